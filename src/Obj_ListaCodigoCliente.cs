/*
 * Holds one entry of a client's product code list as loosely typed object properties, where each
 * setter normalizes its input and each getter turns an unset field into DBNull.Value. Null,
 * DBNull.Value and the text "null" become DBNull.Value, and so does empty text, except for the two
 * fields governed by permiteValoresVacios. Other input is checked against a length or digit limit
 * and stored trimmed or as a decimal; breaking a limit throws an Exception with a Spanish message.
 * The permiteValoresVacios flag, fixed at construction, decides whether an empty CodListaCliente
 * or NombreLista is stored as DBNull.Value or rejected. CodPunto, CodCliente and CodFormato are
 * not checked here: each is handed to a new Obj_PuntoConsumo, Obj_Cliente or Obj_Producto built
 * with true, and that object's resulting property is kept.
 */
using System;
using System.Globalization;
using System.Text.RegularExpressions;

namespace Obj_Produccion
{
    public class Obj_ListaCodigoCliente
    {
        /// <summary>
        /// Every backing field starts null. Its getter writes DBNull.Value into it on first read
        /// (false for _Vigente), so callers never receive null.
        /// </summary>
        private object _CodListaCliente;
        private object _NombreLista;
        private object _Vigente;
        private object _CodPunto;
        private object _CodCliente;
        private object _CodFormato;
        private object _CodigoCliente;
        private object _NombreCliente;
        private object _CodigoBarras;
        private object _LeyendaEtiqueta;

        /// <summary>
        /// Read once when the object is built, so a later culture change does not affect it.
        /// CodListaCliente uses it to split and parse numbers.
        /// </summary>
        private string separador = NumberFormatInfo.CurrentInfo.NumberDecimalSeparator;
        /// <summary>
        /// With the default of false, an empty CodListaCliente or NombreLista throws instead of
        /// being cleared, unless the second constructor passes true.
        /// </summary>
        private bool permiteValoresVacios = false;

        public Obj_ListaCodigoCliente()
        {
        }
        public Obj_ListaCodigoCliente(bool permiteValoresVacios)
        {
            this.permiteValoresVacios = permiteValoresVacios;
        }

        public object CodListaCliente
        {
            get
            {
                if (_CodListaCliente == null) _CodListaCliente = DBNull.Value;
                return _CodListaCliente;
            }
            set
            {
                // With five integer digits and zero decimals, only whole numbers up to five digits
                // pass. "12345" passes, "123456" fails the integer check, and "12.5" fails the
                // decimal check because 1 > 0.
                int cantidadDecimal = 0;
                int cantidadEntera = 0;
                int enteros = 5;
                int decimales = 0;
                string mensajeNuloEmpty = "El código de la lista de productos del cliente no puede estar vacío.";
                string mensajeCantidadEntera = "El código de la lista de productos del cliente no puede tener más de " + enteros.ToString() + " enteros.";
                string mensajeCantidadDecimal = "El código de la lista de productos del cliente no puede tener más de " + decimales.ToString() + " decimales";
                string mensajeNoNumerico = "El código de la lista de productos del cliente debe ser numérico.";
                string mensajeNumeroNegativo = "El código de la lista de productos del cliente no puede ser menor que cero.";

                // Null is tested first so ToString is never called on it. The later tests then map
                // DBNull.Value and the literal text "null" to DBNull.Value.
                if (value == null)
                    _CodListaCliente = DBNull.Value;
                else if (value.ToString().Equals("null") | value == DBNull.Value)
                    _CodListaCliente = DBNull.Value;
                else if (permiteValoresVacios & value.ToString() == String.Empty)
                    _CodListaCliente = DBNull.Value;
                else
                {
                    // This branch is reached only when empty values are not allowed, since the
                    // allowed case was handled above.
                    if (!permiteValoresVacios & value.ToString() == String.Empty) throw new Exception(mensajeNuloEmpty);
                    // The sign is taken off before counting so the dash is not counted as a digit,
                    // then put back for parsing so negatives reach the range check. For example,
                    // "-12" counts 2 digits, parses to -12 and is rejected as negative.
                    string signo = string.Empty;
                    if (value.ToString().StartsWith("-"))
                    {
                        value = value.ToString().Replace("-", "");
                        signo = "-";
                    }
                    // A dot or comma becomes the culture's decimal separator, so "12.5"
                    // and "12,5" both split into an integer part and a fraction part. For example,
                    // "123.45" under a "," culture becomes "123,45", which gives 3 integer digits
                    // and 2 decimal digits.
                    value = Regex.Replace(value.ToString(), @"[.,]", separador);
                    // Splitting only on the current separator means "1.2.3" turns into three
                    // parts. Just the first two are counted against the limits.
                    string[] numeros = value.ToString().Split(separador.ToCharArray());
                    // An empty first part gives 0 integer digits, so ",5" is judged only by its
                    // one decimal digit.
                    if (numeros.GetLength(0) > 0) cantidadEntera = numeros[0].Length;
                    if (numeros.GetLength(0) > 1) cantidadDecimal = numeros[1].Length;
                    if (cantidadEntera > enteros) throw new Exception(mensajeCantidadEntera);
                    if (cantidadDecimal > decimales) throw new Exception(mensajeCantidadDecimal);
                    try
                    {
                        // Decimal.Parse uses the current culture, which matches the separator the
                        // text was normalized to. "00123" is stored as the decimal 123.
                        decimal monto = Decimal.Parse(signo + value.ToString());
                        // This Exception is not a FormatException, so the catch below lets it
                        // reach the caller with its own message.
                        if (monto < 0) throw new Exception(mensajeNumeroNegativo);
                        _CodListaCliente = monto;
                    }
                    catch (FormatException)
                    {
                        throw new Exception(mensajeNoNumerico);
                    }

                }
            }
        }
        public object NombreLista
        {
            get
            {
                if (_NombreLista == null) _NombreLista = DBNull.Value;
                return _NombreLista;
            }
            set
            {
                // The limit is checked against the untrimmed text, so surrounding spaces count
                // toward the 100 characters.
                int maxCaracteres = 100;
                if (value == null)
                    _NombreLista = DBNull.Value;
                else if (value.ToString().Equals("null") | value == DBNull.Value)
                    _NombreLista = DBNull.Value;
                else if (permiteValoresVacios & value.ToString() == String.Empty)
                    _NombreLista = DBNull.Value;
                else
                {
                    if (!permiteValoresVacios & value.ToString() == String.Empty) throw new Exception("El nombre de lista de productos del cliente no puede estar vacío.");
                    if (value.ToString().Length > maxCaracteres) throw new Exception("El nombre de lista de productos del cliente no puede tener más de " + maxCaracteres.ToString() + " carácteres");
                    // Text made only of spaces passes the checks above and is stored as an empty
                    // string, not DBNull.Value.
                    _NombreLista = value.ToString().Trim();
                }

            }
        }
        public object CodigoBarras
        {
            get
            {
                if (_CodigoBarras == null) _CodigoBarras = DBNull.Value;
                return _CodigoBarras;
            }
            set
            {
                // Unlike the list code and name, empty text is always cleared to DBNull.Value
                // here, whatever permiteValoresVacios says.
                int maxCaracteres = 10;
                if (value == null)
                    _CodigoBarras = DBNull.Value;
                else if (value.ToString().Equals("null") | value == DBNull.Value)
                    _CodigoBarras = DBNull.Value;
                else if (value.ToString() == String.Empty)
                    _CodigoBarras = DBNull.Value;
                else
                {
                    // Length is measured before trimming, so " 1234567890" (11 characters) is
                    // rejected even though it trims to 10.
                    if (value.ToString().Length > maxCaracteres) throw new Exception("El tipo de codigos de barras que usa el cliente no puede tener más de " + maxCaracteres.ToString() + " carácteres");
                    _CodigoBarras = value.ToString().Trim();
                }

            }
        }
        public object LeyendaEtiqueta
        {
            get
            {
                if (_LeyendaEtiqueta == null) _LeyendaEtiqueta = DBNull.Value;
                return _LeyendaEtiqueta;
            }
            set
            {
                // Same null/empty handling as CodigoBarras, with a 50-character limit measured
                // before trimming.
                int maxCaracteres = 50;
                if (value == null)
                    _LeyendaEtiqueta = DBNull.Value;
                else if (value.ToString().Equals("null") | value == DBNull.Value)
                    _LeyendaEtiqueta = DBNull.Value;
                else if (value.ToString() == String.Empty)
                    _LeyendaEtiqueta = DBNull.Value;
                else
                {
                    if (value.ToString().Length > maxCaracteres) throw new Exception("La leyenda para la etiqueta no puede tener más de " + maxCaracteres.ToString() + " carácteres");
                    _LeyendaEtiqueta = value.ToString().Trim();
                }

            }
        }


        /// <summary>
        /// An unset field and empty text read as false rather than DBNull.Value. DBNull.Value also
        /// becomes false, because its ToString is empty.
        /// </summary>
        public object Vigente
        {
            get
            {
                if (_Vigente == null) _Vigente = false;
                return _Vigente;
            }
            set
            {
                if (value == null)
                    _Vigente = false;
                else
                    if (value.ToString() == String.Empty)
                    _Vigente = false;
                else
                {
                    try
                    {
                        // Boolean.Parse accepts "true" or "false" in any letter case, with
                        // surrounding spaces. Values such as "1" or "si" are rethrown with the
                        // format message.
                        _Vigente = Boolean.Parse(value.ToString());
                    }
                    catch
                    {
                        throw new Exception("El formato de La vigencia de la lista de productos del cliente es incorrecto.");
                    }
                }
            }

        }
        public object CodPunto
        {
            get
            {
                if (_CodPunto == null) _CodPunto = DBNull.Value;
                return _CodPunto;
            }
            set
            {
                // A new Obj_PuntoConsumo is built on every set only to apply its CodPunto rules.
                // Nothing is caught here, so its exceptions reach the caller unchanged.
                Obj_PuntoConsumo objPunto = new Obj_PuntoConsumo(true);
                objPunto.CodPunto = value;
                _CodPunto = objPunto.CodPunto;
            }

        }
        public object CodCliente
        {
            get
            {
                if (_CodCliente == null) _CodCliente = DBNull.Value;
                return _CodCliente;
            }
            set
            {
                // Same delegation as CodPunto, using Obj_Cliente's CodCliente rules; only the
                // resulting value is kept.
                Obj_Cliente objCliente = new Obj_Cliente(true);
                objCliente.CodCliente = value;
                _CodCliente = objCliente.CodCliente;
            }

        }


        public object CodFormato
        {
            get
            {
                if (_CodFormato == null) _CodFormato = DBNull.Value;
                return _CodFormato;
            }
            set
            {
                // The format code is checked by Obj_Producto's CodFormato setter and then read
                // back from it.
                Obj_Producto objProducto = new Obj_Producto(true);
                objProducto.CodFormato = value;
                _CodFormato = objProducto.CodFormato;
            }

        }


        public object CodigoCliente
        {
            get
            {
                if (_CodigoCliente == null) _CodigoCliente = DBNull.Value;
                return _CodigoCliente;
            }
            set
            {
                // The client's own product code is optional: null, "null" and empty text all clear
                // it, and otherwise it is limited to 50 characters before trimming.
                int maxCaracteres = 50;
                if (value == null)
                    _CodigoCliente = DBNull.Value;
                else if (value.ToString().Equals("null") | value == DBNull.Value)
                    _CodigoCliente = DBNull.Value;
                else if (value.ToString() == String.Empty)
                    _CodigoCliente = DBNull.Value;
                else
                {
                    if (value.ToString().Length > maxCaracteres) throw new Exception("El código del producto del cliente no puede tener más de " + maxCaracteres.ToString() + " carácteres");
                    _CodigoCliente = value.ToString().Trim();
                }

            }
        }


        public object NombreCliente
        {
            get
            {
                if (_NombreCliente == null) _NombreCliente = DBNull.Value;
                return _NombreCliente;
            }
            set
            {
                // Same handling as CodigoCliente, but with a 200-character limit.
                int maxCaracteres = 200;
                if (value == null)
                    _NombreCliente = DBNull.Value;
                else if (value.ToString().Equals("null") | value == DBNull.Value)
                    _NombreCliente = DBNull.Value;
                else if (value.ToString() == String.Empty)
                    _NombreCliente = DBNull.Value;
                else
                {
                    if (value.ToString().Length > maxCaracteres) throw new Exception("El nombre del producto del cliente no puede tener más de " + maxCaracteres.ToString() + " carácteres");
                    _NombreCliente = value.ToString().Trim();
                }

            }
        }

    }
}
