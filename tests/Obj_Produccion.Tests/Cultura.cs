using System.Globalization;
using System.Threading;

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
    }
}
