/*
 * Holds one operator record as objects that read DBNull.Value when unset, except the active flag,
 * which reads false. Each setter validates and converts its input and throws an Exception with a
 * Spanish message when it does not fit. Unlike Obj_Nutrientes, there is no option to accept empty
 * text, so an empty code, name or password always throws.
 */
using System;

namespace Obj_Produccion
{
    public class Obj_Operario
    {
        private Object _CodOperario;
        private Object _NombreCompleto;
        private Object _Contraseña;
        private Object _Vigente;
        /// <summary>
        /// Decimal separator of the current culture at construction. CodOperario uses it to split
        /// digits before parsing.
        /// </summary>
        string separador = System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator;

        public Obj_Operario() { }

        public Object CodOperario
        {
            get { if (_CodOperario == null) _CodOperario = System.DBNull.Value; return _CodOperario; }
            set
            {
                int cant_int_digits = 0;
                int cant_dec_digits = 0;
                // The code allows up to 4 integer digits and no decimals. "0125" counts 4 digits
                // and is stored as the decimal 125, while "12345" is rejected.
                int max_int_digits = 4;
                int max_dec_digits = 0;

                string emptyCOD_exceptionStr = "El código del operario no puede estar vacío.";
                string intOverflowCOD_exceptionStr = "El código del operario no puede tener más de " + max_int_digits.ToString() + " enteros.";
                string decOverflowCOD_exceptionStr = "El código del operario no puede tener más de " + max_dec_digits.ToString() + " decimales";
                string invalidCOD_exceptionStr = "El código del operario debe ser numérico.";
                string invalidCODLessThanZero_exceptionStr = "El código del operario no puede ser menor que cero.";

                if (value == null) _CodOperario = System.DBNull.Value; else if (value.ToString().Equals("null") | value == System.DBNull.Value) _CodOperario = System.DBNull.Value; else
                {
                    // Empty text throws. Null, DBNull.Value and case-sensitive "null" clear the
                    // code instead.
                    if (value.ToString() == string.Empty) throw new Exception(emptyCOD_exceptionStr);

                    string neg = string.Empty;
                    // Every dash is stripped and one is put back before parsing, so negative codes
                    // end with the less-than-zero message.
                    if (value.ToString().StartsWith("-"))
                    {
                        value = value.ToString().Replace("-", "");
                        neg = "-";
                    }

                    // A dot or comma becomes a separator, and max_dec_digits is 0, so "12.5" is
                    // rejected as having too many decimals rather than being rounded.
                    value = System.Text.RegularExpressions.Regex.Replace(value.ToString(), @"[.,]", separador);//reemplazo el delimitador de decimales correspondiente
                    string[] temp = value.ToString().Split(separador.ToCharArray());
                    if (temp.GetLength(0) > 0) cant_int_digits = temp[0].Length;
                    if (temp.GetLength(0) > 1) cant_dec_digits = temp[1].Length;

                    if (cant_int_digits > max_int_digits) throw new Exception(intOverflowCOD_exceptionStr);
                    if (cant_dec_digits > max_dec_digits) throw new Exception(decOverflowCOD_exceptionStr);

                    try
                    {
                        // The code is stored as a boxed decimal, not an integer.
                        decimal d = decimal.Parse(neg + value.ToString());
                        if (d < decimal.Zero) throw new Exception(invalidCODLessThanZero_exceptionStr);
                        _CodOperario = d;
                    }
                    catch (FormatException) { throw new Exception(invalidCOD_exceptionStr); }
                }
            }
        }

        public Object NombreCompleto
        {
            get { if (_NombreCompleto == null) _NombreCompleto = System.DBNull.Value; return _NombreCompleto; }
            set
            {
                int max_int_digits = 50;

                if (value == null) _NombreCompleto = System.DBNull.Value; else if (value.ToString().Equals("null") | value == System.DBNull.Value) _NombreCompleto = System.DBNull.Value; else
                {
                    if (value.ToString() == string.Empty) throw new Exception("El nombre completo del operario no puede estar vacío.");
                    // Length is checked before trimming, so surrounding spaces count toward the
                    // 50-character limit.
                    if (value.ToString().Length > max_int_digits) throw new Exception("El nombre completo del operario no puede tener más de " + max_int_digits.ToString() + " carácteres");
                    this._NombreCompleto = value.ToString().Trim();
                }
            }
        }

        public Object Contraseña
        {
            get { if (_Contraseña == null) _Contraseña = System.DBNull.Value; return _Contraseña; }
            set
            {
                int max_int_digits = 100;

                if (value == null) _Contraseña = System.DBNull.Value; else if (value.ToString().Equals("null") | value == System.DBNull.Value) _Contraseña = System.DBNull.Value; else
                {
                    if (value.ToString() == string.Empty) throw new Exception("La contraseña no puede estar vacía.");
                    // Length is checked before trimming. The stored value is the trimmed text, so
                    // leading and trailing spaces are not kept.
                    if (value.ToString().Length > max_int_digits) throw new Exception("La contraseña no puede tener más de " + max_int_digits.ToString() + " carácteres");
                    this._Contraseña = value.ToString().Trim();
                }
            }
        }

        public Object Vigente
        {
            get { if (_Vigente == null) _Vigente = false; return _Vigente; }
            set
            {
                if (value == null) _Vigente = false; else if (value.ToString() == string.Empty) _Vigente = false; else
                {
                    // Boolean.Parse accepts only "true" or "false", in any case. Null and empty
                    // text give false before parsing.
                    try { _Vigente = Boolean.Parse(value.ToString()); }
                    catch { throw new Exception("El formato de la vigencia del operario es incorrecto."); }
                }
            }
        }
    }
}
