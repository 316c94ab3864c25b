/*
 * Holds one tax or withholding line of a note: a link to the note, a numeric tax type, a
 * description, a rate and a whole-number amount. Each setter maps absent input to DBNull.Value and
 * validates the rest, throwing an Exception with a Spanish message on bad input. The rate rewrites
 * dots and commas into the separator obtained from Utilidades.getSeparadorDecimales before parsing
 * it as a decimal.
 */
using System;
using Util;

namespace Obj_Produccion
{
    public class Obj_Nota_ImpuestosRetenciones
    {
        private object _CodNota, _TipoImpuesto, _DescripcionImpuesto, _TasaImpuesto, _MontoImpuesto;

        /// <summary>
        /// Read once, when the object is built. TasaImpuesto rewrites dots and commas into this
        /// string before calling decimal.Parse.
        /// </summary>
        private string separador = Utilidades.getSeparadorDecimales();

        public object CodNota
        {
            get
            {
                // Unlike the other getters, this one applies no default, so it returns null until
                // CodNota is assigned. The setter maps null or blank input to DBNull.Value and
                // keeps other values unconverted.
                return _CodNota;
            }
            set
            {
                _CodNota = (value == null || String.IsNullOrWhiteSpace(value.ToString()) ? DBNull.Value : value);
            }
        }

        public object TipoImpuesto
        {
            get
            {
                if (_TipoImpuesto == null)
                {
                    _TipoImpuesto = DBNull.Value;
                }
                return _TipoImpuesto;
            }
            set
            {
                int maxlenghtTR = 3;
                if (value == null) _TipoImpuesto = DBNull.Value;
                else if (value.ToString().Equals("null") || value == DBNull.Value) _TipoImpuesto = DBNull.Value;
                else
                {
                    if (value.ToString() == String.Empty) throw new System.Exception("El tipo de impuesto no puede estar vacío.");

                    short valor;
                    // The trimmed text must parse as Int16, then be non-negative with at most 3
                    // digits, so 0 to 999 is accepted and stored as an int.
                    if (!Int16.TryParse(value.ToString().Trim(), out valor)) throw new System.Exception("El tipo de impuesto debe ser numérico, entero y menor a 32000");
                    if (valor < 0) throw new Exception("El tipo de impuesto no debe ser menor que cero.");
                    if (valor.ToString().Length > maxlenghtTR) throw new System.Exception("El tipo de impuesto no puede tener más de " + maxlenghtTR + " dígitos.");
                    _TipoImpuesto = (int)valor;
                }
            }

        }
        public object DescripcionImpuesto
        {
            get
            {
                if (_DescripcionImpuesto == null)
                {
                    _DescripcionImpuesto = DBNull.Value;
                }
                return _DescripcionImpuesto;
            }
            set
            {
                int maxlenghtDI = 80;
                if (value == null) _DescripcionImpuesto = DBNull.Value;
                else if (value.ToString().Equals("null") || value == DBNull.Value) _DescripcionImpuesto = DBNull.Value;
                else
                {
                    // An empty string is an error, while null, DBNull.Value and "null" clear the
                    // value. At most 80 characters are allowed, counted before trimming.
                    if (value.ToString() == String.Empty) throw new System.Exception("La descripción del impuesto o rentención no puede estar vacía.");
                    if (value.ToString().Length > maxlenghtDI) throw new System.Exception("La descripción del impuesto o rentención no puede tener más de " + maxlenghtDI + " carácteres");
                    _DescripcionImpuesto = value.ToString().Trim();
                }
            }
        }
        public object TasaImpuesto
        {
            get
            {
                if (_TasaImpuesto == null)
                {
                    _TasaImpuesto = DBNull.Value;
                }
                return _TasaImpuesto;
            }
            set
            {
                int enteros = 0, decimales = 0;
                // Allows 3 integer digits and 2 decimal digits, not below zero, and an empty
                // string clears the value. With "," as separator, "19.5" becomes "19,5", giving 2
                // and 1 digits and the value 19.5m. "100.125" fails on 3 decimals.
                int maxEnt = 3, maxDec = 2;
                string msg2 = "La tasa del impuesto o rentención no puede tener más de " + maxEnt + " enteros.";
                string msg3 = "La tasa del impuesto o rentención no puede tener más de " + maxDec + " decimales";
                string msg4 = "La tasa del impuesto o rentención debe ser numérica.";
                string msg5 = "La tasa del impuesto o rentención no puede ser menor que cero.";
                if (value == null) _TasaImpuesto = DBNull.Value;
                else if (value.ToString().Equals("null") || value == DBNull.Value) _TasaImpuesto = DBNull.Value;
                else if (value.ToString() == String.Empty) _TasaImpuesto = DBNull.Value;
                else
                {

                    string signo = String.Empty;
                    if (value.ToString().StartsWith("-"))
                    {
                        value = value.ToString().Replace("-", "");
                        signo = "-";
                    }

                    value = System.Text.RegularExpressions.Regex.Replace(value.ToString(), @"[.,]", separador);
                    string[] aux = value.ToString().Split(separador.ToCharArray());
                    if (aux.GetLength(0) > 0)
                    {
                        enteros = aux[0].Length;
                    }
                    if (aux.GetLength(0) > 1)
                    {
                        decimales = aux[1].Length;
                    }

                    if (enteros > maxEnt) throw new System.Exception(msg2);
                    if (decimales > maxDec) throw new System.Exception(msg3);
                    try
                    {
                        decimal preVal = decimal.Parse(signo + value.ToString());
                        // Raised inside the try but not a FormatException, so it passes through
                        // unchanged.
                        if (preVal < 0) throw new Exception(msg5);
                        _TasaImpuesto = preVal;
                    }
                    catch (FormatException)
                    {
                        throw new Exception(msg4);
                    }
                }
            }

        }
        public object MontoImpuesto
        {
            get
            {
                if (_MontoImpuesto == null)
                {
                    _MontoImpuesto = DBNull.Value;
                }
                return _MontoImpuesto;
            }
            set
            {
                int maxlenghtMI = 18;
                if (value == null) _MontoImpuesto = DBNull.Value;
                else if (value.ToString().Equals("null") || value == DBNull.Value) _MontoImpuesto = DBNull.Value;
                else
                {
                    if (value.ToString() == String.Empty) throw new System.Exception("El monto del impuesto o rentención no puede estar vacío.");

                    long valor;
                    // Int64.TryParse rejects a decimal point, so "1500.5" fails. The amount is a
                    // non-negative whole number stored as a long, with at most 18 digits.
                    // 999999999999999999 passes, while 1000000000000000000 parses but fails the
                    // length check.
                    if (!Int64.TryParse(value.ToString().Trim(), out valor)) throw new System.Exception("El monto del impuesto o rentención debe ser numérico y entero.");
                    if (valor < 0) throw new Exception("El monto del impuesto o rentención no debe ser menor que cero.");
                    if (valor.ToString().Length > maxlenghtMI) throw new System.Exception("El monto del impuesto o rentención no puede tener más de " + maxlenghtMI + " dígitos.");
                    _MontoImpuesto = valor;
                }
            }

        }
    }

}
