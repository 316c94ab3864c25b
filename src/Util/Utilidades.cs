using System;
using System.Globalization;

namespace Util
{
    /// <summary>
    /// Formatting helpers shared by the business objects.
    /// </summary>
    public static class Utilidades
    {
        /// <summary>
        /// Writes a RUT that S_Rut accepted as "12.345.678-K": dots, dash and an upper-case K.
        /// </summary>
        public static string FormatearRut(string rut)
        {
            string limpio = rut.Trim().Replace(".", "").Replace("-", "").ToUpperInvariant();
            long cuerpo = long.Parse(limpio.Substring(0, limpio.Length - 1));
            return cuerpo.ToString("#,0", CultureInfo.InvariantCulture).Replace(",", ".") + "-" + limpio.Substring(limpio.Length - 1);
        }

        /// <summary>
        /// The decimal separator of the current culture.
        /// </summary>
        public static string getSeparadorDecimales()
        {
            return NumberFormatInfo.CurrentInfo.NumberDecimalSeparator;
        }

        /// <summary>
        /// Reads an amount typed as "$ 1.234.567", "1234567" or "12,5" in the current culture.
        /// </summary>
        public static decimal ConvertirAMoneda(string monto)
        {
            NumberFormatInfo formato = NumberFormatInfo.CurrentInfo;
            string texto = monto.Replace(formato.CurrencySymbol, "").Trim();
            decimal valor;
            if (!decimal.TryParse(texto, NumberStyles.Number, formato, out valor))
                throw new Exception("El monto \"" + monto + "\" no es un valor monetario válido.");
            return valor;
        }

        /// <summary>
        /// Reads a date typed dd-mm-aaaa as day, month and year whatever the culture; any other
        /// text, such as a DateTime's own, is read in the current culture.
        /// </summary>
        public static DateTime LeerFecha(object fecha)
        {
            DateTime valor;
            if (DateTime.TryParseExact(fecha.ToString().Trim(), "d-M-yyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out valor))
                return valor;
            return DateTime.Parse(fecha.ToString());
        }
    }
}
