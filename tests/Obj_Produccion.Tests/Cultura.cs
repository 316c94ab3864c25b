using System;
using System.Globalization;
using System.Threading;
using Xunit;

namespace Obj_Produccion.Tests
{
    /// <summary>
    /// Every test class derives from this one, so each test runs in es-CL, the users' culture.
    /// </summary>
    public abstract class Cultura
    {
        protected Cultura()
        {
            Thread.CurrentThread.CurrentCulture = new CultureInfo("es-CL");
            Thread.CurrentThread.CurrentUICulture = new CultureInfo("es-CL");
        }

        /// <summary>
        /// The message the screen would show for an entry the object rejects.
        /// </summary>
        protected static string Error(Action entrada)
        {
            return Assert.ThrowsAny<Exception>(entrada).Message;
        }
    }
}
