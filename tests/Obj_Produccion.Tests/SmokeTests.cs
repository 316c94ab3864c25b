using System.Globalization;
using Util;
using Xunit;

namespace Obj_Produccion.Tests
{
    public class SmokeTests : Cultura
    {
        [Fact]
        public void Cultura()
        {
            Assert.Equal(",", NumberFormatInfo.CurrentInfo.NumberDecimalSeparator);
            Assert.Equal(".", NumberFormatInfo.CurrentInfo.NumberGroupSeparator);
            Assert.Equal("$", NumberFormatInfo.CurrentInfo.CurrencySymbol);
            Assert.Equal(1234567.5m, Utilidades.ConvertirAMoneda("$ 1.234.567,5"));
        }
    }
}
