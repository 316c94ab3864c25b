using System.Text.RegularExpressions;

namespace Util
{
    /// <summary>
    /// Checks the module 11 check digit of a Chilean RUT.
    /// </summary>
    public class S_Rut
    {
        /// <summary>
        /// Accepts "12.345.678-5", "12345678-5" or "123456785", with a K in either case and
        /// surrounding spaces. Anything else, or a wrong check digit, returns false.
        /// </summary>
        public bool Validar(string rut)
        {
            if (rut == null)
                return false;
            Match partes = Regex.Match(rut.Trim(), @"^([0-9]{1,3}(?:\.[0-9]{3})+|[0-9]+)-?([0-9kK])$");
            if (!partes.Success)
                return false;

            string cuerpo = partes.Groups[1].Value.Replace(".", "");
            int suma = 0;
            int factor = 2;
            for (int i = cuerpo.Length - 1; i >= 0; i--)
            {
                suma += (cuerpo[i] - '0') * factor;
                factor = factor == 7 ? 2 : factor + 1;
            }
            int resto = 11 - suma % 11;
            string esperado = resto == 11 ? "0" : resto == 10 ? "K" : resto.ToString();
            return partes.Groups[2].Value.ToUpperInvariant() == esperado;
        }
    }
}
