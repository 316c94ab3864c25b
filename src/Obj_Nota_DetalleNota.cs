/*
 * Holds one detail line of a note as object-typed properties. Each property validates what is
 * assigned to it and throws an Exception with a Spanish message when a rule is broken. Absent
 * input is stored as DBNull.Value, or as false for the two flags, so no getter ever returns null.
 * Absent input means null, DBNull.Value, the text "null" and, for some properties, an empty
 * string. Quantities and amounts are parsed to decimal after rewriting dots and commas into the
 * separador field, codes become int, and text is trimmed. The properties do not depend on each
 * other, so they can be set in any order.
 */
using System;

namespace Obj_Produccion
{
    public class Obj_Nota_DetalleNota
    {
        /// <summary>
        /// Every backing field starts as null and is filled lazily by its getter. The setters store
        /// DBNull.Value, trimmed text, a decimal, an int or a bool, never null.
        /// </summary>
        private object _Descripcion, _Cantidad, _PrecioUnitario, _DetalleExento, _UnidadMedida, _IndicadorAgenteRetenedor, _TipoCodigo, _ValorCodigo, _CodigoRetencionItem,
            _SubtotalOtraMoneda, _PrecioOtraMoneda, _CodigoOtraMoneda, _FactorOtraMoneda;

        /// <summary>
        /// Read once, when the object is built, from the culture current at that moment. The
        /// numeric setters rewrite dots and commas into this string, and decimal.Parse then reads
        /// the result with the current culture. They therefore rely on the culture staying the same
        /// between construction and assignment.
        /// </summary>
        private string separador = System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator;

        #region Propiedades

        /// <summary>
        /// Holds text of up to 100 characters. Null, DBNull.Value or the literal text "null" clear
        /// it to DBNull.Value, but an empty string is rejected rather than cleared.
        /// </summary>
        public object Descripcion
        {
            get
            {
                // On first read the getter writes DBNull.Value into the field, so a property that
                // was never assigned reads as DBNull.Value instead of null.
                if (_Descripcion == null)
                {
                    _Descripcion = DBNull.Value;
                }
                return _Descripcion;
            }
            set
            {
                int MaxlenghtDescripcion = 100;
                // DBNull.Value.ToString() returns an empty string, so the DBNull test must run
                // before the empty check below. Otherwise a DBNull assignment would be rejected as
                // empty.
                if (value == null) _Descripcion = DBNull.Value;
                else if (value.ToString().Equals("null") || value == DBNull.Value) _Descripcion = DBNull.Value;
                else
                {
                    if (value.ToString() == String.Empty) throw new Exception("la descripción de la nota no puede estar vacío.");
                    // Length is measured before Trim, so surrounding spaces count toward the limit
                    // even though the stored text drops them: 99 letters plus two spaces fail.
                    if (value.ToString().Length > MaxlenghtDescripcion) throw new Exception("la descripción de la nota no puede tener más de " + MaxlenghtDescripcion + " carácteres");
                    _Descripcion = value.ToString().Trim();
                }
            }
        }
        public object Cantidad
        {
            get
            {
                if (_Cantidad == null)
                {
                    _Cantidad = DBNull.Value;
                }
                return _Cantidad;
            }
            set
            {

                // Shared pattern of the numeric setters: strip the sign, turn every dot or comma into
                // the decimal separator, count digits on each side, then parse. With "," as
                // separator, "1234.5" becomes "1234,5", giving 4 integer digits and 1 decimal.
                int enteros = 0, decimales = 0;
                // Accepts at most 7 integer digits and 3 decimal digits, and no value below zero.
                // Unlike the optional amounts further down, an empty string is an error here, not
                // a clear.
                int maxEnt = 7, maxDec = 3;
                string msg1 = "La cantidad no puede estar vacía.";
                string msg2 = "La cantidad no puede tener más de " + maxEnt + " enteros.";
                string msg3 = "La cantidad no puede tener más de " + maxDec + " decimales";
                string msg4 = "La cantidad debe ser numérica.";
                string msg5 = "La cantidad no puede ser menor que cero.";

                if (value == null) _Cantidad = DBNull.Value;
                else if (value.ToString().Equals("null") || value == DBNull.Value) _Cantidad = DBNull.Value;
                else
                {
                    if (value.ToString() == String.Empty) throw new System.Exception(msg1);
                    string signo = String.Empty;
                    if (value.ToString().StartsWith("-"))
                    {
                        // Replace removes every hyphen, not only the leading one. The sign is put
                        // back only for the parse, so the digit counts never include it.
                        value = value.ToString().Replace("-", "");
                        signo = "-";
                    }

                    // A dot or comma, including a thousands separator, becomes a decimal separator.
                    // "1.234,5" turns into three parts; only the first two are counted, and the
                    // final parse decides whether the text is accepted.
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

                    // Limits are checked on the normalized text before parsing. "12345678" fails
                    // the integer count even though it is a valid number, and "1.2345" fails with
                    // 4 decimals.
                    if (enteros > maxEnt) throw new System.Exception(msg2);
                    if (decimales > maxDec) throw new System.Exception(msg3);

                    try
                    {
                        decimal preVal = decimal.Parse(signo + value.ToString());
                        // This Exception is not a FormatException, so it passes through the catch
                        // unchanged. Trace with "," as separator: "-1234.567" loses its sign and
                        // becomes "1234,567", with 4 and 3 digits, both within limits. It then
                        // parses as -1234.567 and is rejected here.
                        if (preVal < 0) throw new Exception(msg5);
                        _Cantidad = preVal;
                    }
                    catch (FormatException)
                    {
                        // Only format errors are mapped to the numeric message; text such as "12a"
                        // ends up here.
                        throw new Exception(msg4);
                    }

                }
            }
        }
        /// <summary>
        /// Allows up to 14 integer digits and 2 decimal digits, and an empty string is rejected. No
        /// lower bound is checked, so "-5" is stored as -5m after the sign is restored.
        /// </summary>
        public object PrecioUnitario
        {
            get
            {
                if (_PrecioUnitario == null)
                {
                    _PrecioUnitario = DBNull.Value;
                }
                return _PrecioUnitario;
            }
            set
            {

                int enteros = 0, decimales = 0;
                int maxEnt = 14, maxDec = 2;
                string msg1 = "El precio unitario no puede estar vacío.";
                string msg2 = "El precio unitario no puede tener más de " + maxEnt + " enteros.";
                string msg3 = "El precio unitario no puede tener más de " + maxDec + " decimales";
                string msg4 = "El precio unitario debe ser numérico.";

                if (value == null) _PrecioUnitario = DBNull.Value;
                else if (value.ToString().Equals("null") || value == DBNull.Value) _PrecioUnitario = DBNull.Value;
                else
                {

                    if (value.ToString() == String.Empty) throw new System.Exception(msg1);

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
                        _PrecioUnitario = preVal;
                    }
                    catch (FormatException)
                    {
                        throw new Exception(msg4);
                    }
                }
            }
        }
        /// <summary>
        /// A flag that defaults to false. Null, DBNull.Value (whose text is empty) and an empty
        /// string all store false.
        /// </summary>
        public object DetalleExento
        {
            get
            {
                if (_DetalleExento == null)
                {
                    _DetalleExento = false;
                }
                return _DetalleExento;
            }
            set
            {
                if (value == null) _DetalleExento = false;
                else if (value.ToString() == String.Empty) _DetalleExento = false;
                else
                {
                    try
                    {
                        // Convert.ToBoolean on the text accepts "True" or "false" in any letter
                        // case. "1", "si" or the text "null" throw, and the error is replaced by
                        // the format message below.
                        _DetalleExento = Convert.ToBoolean(value.ToString());
                    }
                    catch { throw new Exception("El formato de si el detalle de la nota es exento es incorrecto."); }
                }
            }

        }
        /// <summary>
        /// Optional text of up to 50 characters, counted before trimming. Null, DBNull.Value,
        /// "null" and an empty string all clear it to DBNull.Value.
        /// </summary>
        public object UnidadMedida
        {
            get
            {
                if (_UnidadMedida == null)
                {
                    _UnidadMedida = DBNull.Value;
                }
                return _UnidadMedida;
            }
            set
            {
                int maxlenghtUM = 50;
                if (value == null) _UnidadMedida = DBNull.Value;
                else if (value.ToString().Equals("null") || value == DBNull.Value) _UnidadMedida = DBNull.Value;
                else if (value.ToString() == String.Empty) _UnidadMedida = DBNull.Value;
                else
                {
                    if (value.ToString().Length > maxlenghtUM) throw new System.Exception("La unidad de medida no puede tener más de " + maxlenghtUM + " carácteres");
                    _UnidadMedida = value.ToString().Trim();
                }
            }

        }
        /// <summary>
        /// Uses the same conversion rules as DetalleExento; its value is also read by
        /// IndicadorAgenteRetenedorChar.
        /// </summary>
        public object IndicadorAgenteRetenedor
        {
            get
            {
                if (_IndicadorAgenteRetenedor == null)
                {
                    _IndicadorAgenteRetenedor = false;
                }
                return _IndicadorAgenteRetenedor;
            }
            set
            {
                if (value == null) _IndicadorAgenteRetenedor = false;
                else if (value.ToString() == String.Empty) _IndicadorAgenteRetenedor = false;
                else
                {
                    try
                    {
                        _IndicadorAgenteRetenedor = Convert.ToBoolean(value.ToString());
                    }
                    catch { throw new Exception("El formato de El indicador de agente retenedor es incorrecto."); }
                }
            }
        }
        public object IndicadorAgenteRetenedorChar
        {
            get
            {
                // The flag getter always yields a bool, so the cast cannot fail. When the flag is
                // set the result is "R"; otherwise it is DBNull.Value.ToString(), an empty string,
                // so this property never returns DBNull.Value itself.
                return ((bool)IndicadorAgenteRetenedor ? "R" : DBNull.Value.ToString());
            }
        }
        /// <summary>
        /// Optional code text of at most 10 characters, counted before trimming; empty input clears
        /// it.
        /// </summary>
        public object TipoCodigo
        {
            get
            {
                if (_TipoCodigo == null)
                {
                    _TipoCodigo = DBNull.Value;
                }
                return _TipoCodigo;
            }
            set
            {
                int maxlenghtTC = 10;
                if (value == null) _TipoCodigo = DBNull.Value;
                else if (value.ToString().Equals("null") || value == DBNull.Value) _TipoCodigo = DBNull.Value;
                else if (value.ToString() == String.Empty) _TipoCodigo = DBNull.Value;
                else
                {
                    if (value.ToString().Length > maxlenghtTC) throw new System.Exception("El tipo de codigo no puede tener más de " + maxlenghtTC + " carácteres");
                    _TipoCodigo = value.ToString().Trim();
                }
            }

        }
        /// <summary>
        /// Optional text of at most 35 characters, counted before trimming; empty input clears it.
        /// </summary>
        public object ValorCodigo
        {
            get
            {
                if (_ValorCodigo == null)
                {
                    _ValorCodigo = DBNull.Value;
                }
                return _ValorCodigo;
            }
            set
            {
                int maxlenghtVC = 35;
                if (value == null) _ValorCodigo = DBNull.Value;
                else if (value.ToString().Equals("null") || value == DBNull.Value) _ValorCodigo = DBNull.Value;
                else if (value.ToString() == String.Empty) _ValorCodigo = DBNull.Value;
                else
                {
                    if (value.ToString().Length > maxlenghtVC) throw new System.Exception("El valor del codigo no puede tener más de " + maxlenghtVC + " carácteres");
                    _ValorCodigo = value.ToString().Trim();
                }
            }

        }
        public object CodigoRetencionItem
        {
            get
            {
                if (_CodigoRetencionItem == null)
                {
                    _CodigoRetencionItem = DBNull.Value;
                }
                return _CodigoRetencionItem;
            }
            set
            {
                int maxlenghtCR = 9;
                if (value == null) _CodigoRetencionItem = DBNull.Value;
                else if (value.ToString().Equals("null") || value == DBNull.Value) _CodigoRetencionItem = DBNull.Value;
                else if (value.ToString() == String.Empty) _CodigoRetencionItem = DBNull.Value;
                else
                {
                    int valor;
                    // Int32.TryParse on the trimmed text rejects decimals and values outside int
                    // range. A negative number is refused next. A number with more than 9 digits,
                    // such as 1234567890, fails the length check even though it fits in an int.
                    // The result is stored as an int, not as text.
                    if (!Int32.TryParse(value.ToString().Trim(), out valor)) throw new System.Exception("El código de retencion del item debe ser numérico, entero y menor a 2147 millones");
                    if (valor < 0) throw new Exception("El código de retencion del item no debe ser menor que cero.");
                    if (valor.ToString().Length > maxlenghtCR) throw new System.Exception("El código de retencion del item no puede tener más de " + maxlenghtCR + " dígitos.");
                    _CodigoRetencionItem = valor;
                }
            }
        }
        /// <summary>
        /// Allows up to 14 integer digits and 4 decimal digits, and the value must not be below
        /// zero. Unlike PrecioUnitario, an empty string clears the value instead of failing.
        /// </summary>
        public object PrecioOtraMoneda
        {
            get
            {
                if (_PrecioOtraMoneda == null)
                {
                    _PrecioOtraMoneda = DBNull.Value;
                }
                return _PrecioOtraMoneda;
            }
            set
            {
                int enteros = 0, decimales = 0;
                int maxEnt = 14, maxDec = 4;
                string msg2 = "El precio de otra moneda no puede tener más de " + maxEnt + " enteros.";
                string msg3 = "El precio de otra moneda no puede tener más de " + maxDec + " decimales";
                string msg4 = "El precio de otra moneda debe ser numérico.";
                string msg5 = "El precio de otra moneda no puede ser menor que cero.";
                if (value == null) _PrecioOtraMoneda = DBNull.Value;
                else if (value.ToString().Equals("null") || value == DBNull.Value) _PrecioOtraMoneda = DBNull.Value;
                else if (value.ToString() == String.Empty) _PrecioOtraMoneda = DBNull.Value;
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
                        // Raised inside the try but not caught, since only FormatException is
                        // handled.
                        if (preVal < 0) throw new Exception(msg5);
                        _PrecioOtraMoneda = preVal;
                    }
                    catch (FormatException)
                    {
                        throw new Exception(msg4);
                    }
                }
            }
        }

        /// <summary>
        /// Optional code of at most 3 characters, counted before trimming.
        /// </summary>
        public object CodigoOtraMoneda
        {
            get
            {
                if (_CodigoOtraMoneda == null)
                {
                    _CodigoOtraMoneda = DBNull.Value;
                }
                return _CodigoOtraMoneda;
            }
            set
            {
                int maxlenghtCOM = 3;
                if (value == null) _CodigoOtraMoneda = DBNull.Value;
                else if (value.ToString().Equals("null") || value == DBNull.Value) _CodigoOtraMoneda = DBNull.Value;
                else if (value.ToString() == String.Empty) _CodigoOtraMoneda = DBNull.Value;
                else
                {
                    if (value.ToString().Length > maxlenghtCOM) throw new System.Exception("El código de otra moneda no puede tener más de " + maxlenghtCOM + " carácteres");
                    _CodigoOtraMoneda = value.ToString().Trim();
                }
            }

        }
        /// <summary>
        /// Allows up to 12 integer digits and 4 decimal digits, with the same sign and empty rules
        /// as PrecioOtraMoneda. "0.0001" gives 1 and 4 digits and is accepted, while "0.00001"
        /// fails on 5 decimals.
        /// </summary>
        public object FactorOtraMoneda
        {
            get
            {
                if (_FactorOtraMoneda == null)
                {
                    _FactorOtraMoneda = DBNull.Value;
                }
                return _FactorOtraMoneda;
            }
            set
            {
                int enteros = 0, decimales = 0;
                int maxEnt = 12, maxDec = 4;
                string msg2 = "El factor de conversion de otra moneda no puede tener más de " + maxEnt + " enteros.";
                string msg3 = "El factor de conversion de otra moneda no puede tener más de " + maxDec + " decimales";
                string msg4 = "El factor de conversion de otra moneda debe ser numérico.";
                string msg5 = "El factor de conversion de otra moneda no puede ser menor que cero.";
                if (value == null) _FactorOtraMoneda = DBNull.Value;
                else if (value.ToString().Equals("null") || value == DBNull.Value) _FactorOtraMoneda = DBNull.Value;
                else if (value.ToString() == String.Empty) _FactorOtraMoneda = DBNull.Value;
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
                        if (preVal < 0) throw new Exception(msg5);
                        _FactorOtraMoneda = preVal;
                    }
                    catch (FormatException)
                    {
                        throw new Exception(msg4);
                    }
                }
            }
        }
        /// <summary>
        /// Follows PrecioOtraMoneda's rules: 14 integer digits and 4 decimal digits, not below
        /// zero, and an empty string clears the value.
        /// </summary>
        public object SubtotalOtraMoneda
        {
            get
            {
                if (_SubtotalOtraMoneda == null)
                {
                    _SubtotalOtraMoneda = DBNull.Value;
                }
                return _SubtotalOtraMoneda;
            }
            set
            {
                int enteros = 0, decimales = 0;
                int maxEnt = 14, maxDec = 4;
                string msg2 = "El subtotal de la otra moneda no puede tener más de " + maxEnt + " enteros.";
                string msg3 = "El subtotal de la otra moneda no puede tener más de " + maxDec + " decimales";
                string msg4 = "El subtotal de la otra moneda debe ser numérico.";
                string msg5 = "El subtotal de la otra moneda no puede ser menor que cero.";
                if (value == null) _SubtotalOtraMoneda = DBNull.Value;
                else if (value.ToString().Equals("null") || value == DBNull.Value) _SubtotalOtraMoneda = DBNull.Value;
                else if (value.ToString() == String.Empty) _SubtotalOtraMoneda = DBNull.Value;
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
                        if (preVal < 0) throw new Exception(msg5);
                        _SubtotalOtraMoneda = preVal;
                    }
                    catch (FormatException)
                    {
                        throw new Exception(msg4);
                    }
                }
            }
        }
        #endregion Propiedades
    }
}
