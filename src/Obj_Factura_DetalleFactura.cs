/*
 * Holds and checks one invoice line item. Each public property is typed as object, and its setter
 * turns text or boxed values into either a checked value or DBNull. When input breaks a length,
 * digit, sign or format rule, the setter throws an Exception with a Spanish message. Getters turn
 * an unset field into DBNull, or into false for the retention flag, so a read never yields a null
 * reference. Decimal amounts all follow one path: strip a leading minus, turn dots and commas into
 * the culture separator, count integer and decimal digits, then parse. Format, size, unit and
 * guide codes are passed to Obj_Producto or Obj_GuiaDespacho setters and read back, and no
 * property reads another, so setters can run in any order.
 */
using System;
using System.Text.RegularExpressions;
using System.Globalization;
using System.Windows.Forms;
using Util;

namespace Obj_Produccion
{
    public class Obj_Factura_DetalleFactura
    {
        /// <summary>
        /// The decimal separator of the current culture. The decimal setters turn every dot or comma
        /// into this character, so the same text can validate differently on machines with
        /// different regional settings.
        /// </summary>
        private string separador = System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator;

        /// <summary>
        /// Every field is typed as object so it can hold DBNull. CodGuia, CodFormato, Tamano and
        /// UnidadMedida start as DBNull. The rest start as null until their getter or setter
        /// replaces them.
        /// </summary>
        private object _PrecioReferencia;
        private object _CodGuia = DBNull.Value;
        private object _CantidadReferencia;
        private object _UnidadMedidaReferencia;
        private object _Cantidad;
        private object _DescuentoItem;
        private object _RecargoItem;
        private object _IndicadorAgenteRetenedor;
        private object _TipoCodigo;
        private object _ValorCodigo;
        private object _CodigoRetencionItem;
        private object _DetalleExento;
        private object _PrecioUnitarioNeto;
        private object _Descripcion;
        private object _PrecioLista;
        private object _Subtotal;
        private object _CodFormato = DBNull.Value;
        private object _PrecioOtraMoneda;
        private object _Tamano = DBNull.Value;
        private object _CodigoOtraMoneda;
        private object _UnidadMedida = DBNull.Value;
        private object _FactorOtraMoneda;
        private object _SubtotalOtraMoneda;

        /// <summary>
        /// Required text of up to 100 characters. Null, DBNull and the literal text "null" clear
        /// it, but empty text throws rather than clearing.
        /// </summary>
        public object Descripcion
        {
            // An unset field is replaced by DBNull on its first read, so this getter never returns
            // null. The other nullable members use the same pattern.
            get
            {
                if (_Descripcion == null) _Descripcion = DBNull.Value;
                return _Descripcion;
            }
            set
            {
                int LargoMaximo = 100;

                // The "null" text is compared exactly and case-sensitively, so "NULL" or " null"
                // is kept as a real description.
                if (value == null)
                    _Descripcion = DBNull.Value;
                else
                    if (value.ToString().Equals("null") | value == DBNull.Value)
                    _Descripcion = DBNull.Value;
                else
                {
                    // The empty and length tests run on the untrimmed text, so surrounding spaces
                    // count toward the 100 characters. A value made only of spaces passes both
                    // tests and is stored trimmed.
                    if (value.ToString() == string.Empty)
                        throw new Exception("La descripción del detalle de la factura no puede estar vacío.");
                    else
                        if (value.ToString().Length > LargoMaximo)
                        throw new Exception("La descripción del detalle de la factura no puede tener más de " + LargoMaximo.ToString() + " carácteres");
                    else
                        _Descripcion = value.ToString().Trim();
                }
            }
        }
        /// <summary>
        /// Required decimal with up to 7 integer and 3 decimal digits. Negatives and empty text
        /// throw, and a valid value is stored as a boxed decimal.
        /// </summary>
        public object Cantidad
        {
            get
            {
                if (_Cantidad == null) _Cantidad = DBNull.Value;
                return _Cantidad;
            }
            set
            {
                // idp and ipd hold the digit counts to the left and right of the separator. Each
                // stays 0 when that part is missing, so "25" gives 2 and 0.
                int idp = 0;
                int ipd = 0;
                int LargoEntero = 7;
                int LargoDecimal = 3;

                // The messages are built on every set, before the input is checked. mensaje2 and
                // mensaje3 read the limits above, so changing LargoEntero or LargoDecimal updates
                // both the check and its text.
                string mensaje1 = "La cantidad no puede estar vacía.";
                string mensaje2 = "La cantidad no puede tener más de " + LargoEntero.ToString() + " enteros.";
                string mensaje3 = "La cantidad no puede tener más de " + LargoDecimal.ToString() + " decimales";
                string mensaje4 = "La cantidad debe ser numérica.";
                string mensaje5 = "La cantidad no puede ser menor que cero.";

                if (value == null)
                    _Cantidad = DBNull.Value;
                else
                    if (value.ToString().Equals("null") | value == DBNull.Value)
                    _Cantidad = DBNull.Value;
                else
                {
                    if (value.ToString() == string.Empty)
                        throw new Exception(mensaje1);
                    // The minus is removed before counting so it does not use up an integer digit,
                    // then put back for the parse. For example, "-12,5" counts 2 integer digits
                    // and 1 decimal digit and parses as -12.5.
                    string signo = string.Empty;
                    if (value.ToString().StartsWith("-"))
                    {
                        value = value.ToString().Replace("-", "");
                        signo = "-";
                    }
                    // A '.' or ',' becomes the culture separator; a letter is left for the parse to reject.
                    // For example, "1234.5" with a ',' separator becomes "1234,5", giving 4
                    // integer digits and 1 decimal digit.
                    value = Regex.Replace(value.ToString(), @"[.,]", separador);

                    // Splitting gives the integer part first and the decimals second. A value with
                    // two separators, such as "1.2.3", gives three parts, passes the counts and
                    // then fails the parse as non-numeric.
                    String[] split = value.ToString().Split(separador.ToCharArray());
                    if (split.GetLength(0) > 0) idp = split[0].Length;
                    if (split.GetLength(0) > 1) ipd = split[1].Length;

                    // Validamos el largo del entero
                    if (idp > LargoEntero) throw new Exception(mensaje2);
                    // Validamos el largo del decimal
                    if (ipd > LargoDecimal) throw new Exception(mensaje3);
                    // Worked case: "0,125" passes the counts (1 and 3) and parses to 0.125. "-3"
                    // parses to -3 and then throws mensaje5.
                    try
                    {
                        // Parse uses the current culture, the same one separador comes from, so
                        // the text is read the same way its digits were counted.
                        decimal res = decimal.Parse(signo + value.ToString());
                        if (res < 0) throw new Exception(mensaje5);
                        _Cantidad = res;
                    }
                    catch (FormatException)
                    {
                        // Only FormatException is translated here. The negative-value exception
                        // thrown inside the try is not a FormatException, so it reaches the caller
                        // with its own message.
                        throw new Exception(mensaje4);
                    }
                }
            }
        }
        /// <summary>
        /// Up to 8 integer and 2 decimal digits. Unlike Cantidad there is no sign check, so "-10.5"
        /// is stored as -10.5.
        /// </summary>
        public object PrecioUnitarioNeto
        {
            get
            {
                if (_PrecioUnitarioNeto == null) _PrecioUnitarioNeto = DBNull.Value;
                return _PrecioUnitarioNeto;
            }
            set
            {
                int idp = 0;
                int ipd = 0;
                int LargoEntero = 8;
                int LargoDecimal = 2;

                string mensaje1 = "El precio unitario neto no puede estar vacío.";
                string mensaje2 = "El precio unitario neto no puede tener más de " + LargoEntero.ToString() + " enteros.";
                string mensaje3 = "El precio unitario neto no puede tener más de " + LargoDecimal.ToString() + " decimales";
                string mensaje4 = "El precio unitario neto debe ser numérico.";


                if (value == null)
                    _PrecioUnitarioNeto = DBNull.Value;
                else
                    if (value.ToString().Equals("null") | value == DBNull.Value)
                    _PrecioUnitarioNeto = DBNull.Value;
                else
                {
                    // Empty text throws here rather than clearing, as in Cantidad and PrecioLista.
                    if (value.ToString() == string.Empty)
                        throw new Exception(mensaje1);

                    string signo = string.Empty;
                    if (value.ToString().StartsWith("-"))
                    {
                        value = value.ToString().Replace("-", "");
                        signo = "-";
                    }
                    // Same normalisation as Cantidad: every dot or comma becomes the culture
                    // separator before the digit count.
                    value = Regex.Replace(value.ToString(), @"[.,]", separador);
                    // For example, "12345678,99" gives 8 and 2 digits and is accepted, while
                    // "123456789" gives 9 integer digits and throws mensaje2.
                    String[] split = value.ToString().Split(separador.ToCharArray());
                    if (split.GetLength(0) > 0) idp = split[0].Length;
                    if (split.GetLength(0) > 1) ipd = split[1].Length;

                    // Validamos el largo del entero
                    if (idp > LargoEntero) throw new Exception(mensaje2);
                    // Validamos el largo del decimal
                    if (ipd > LargoDecimal) throw new Exception(mensaje3);
                    try
                    {
                        // Any letter left in the text makes this parse fail, and the catch turns
                        // that into mensaje4.
                        decimal res = decimal.Parse(signo + value.ToString());
                        _PrecioUnitarioNeto = res;
                    }
                    catch (FormatException)
                    {
                        throw new Exception(mensaje4);
                    }
                }
            }
        }
        /// <summary>
        /// Whole numbers only. Empty text clears the field instead of throwing, and the stored
        /// value is a boxed long, not a decimal like the price members.
        /// </summary>
        public object Subtotal
        {
            get
            {
                if (_Subtotal == null) _Subtotal = DBNull.Value;
                return _Subtotal;
            }
            set
            {
                int LargoMaximo = 18;

                if (value == null)
                    _Subtotal = DBNull.Value;
                else
                    if (value.ToString().Equals("null") | value == DBNull.Value)
                    _Subtotal = DBNull.Value;
                else if (value.ToString() == string.Empty)
                    _Subtotal = DBNull.Value;
                else
                {
                    // TryParse on the trimmed text rejects decimals such as "10.5" and anything
                    // outside the long range, both with the same message. A long holds at most 19
                    // digits, so the 18-digit limit rejects only 19-digit values such as
                    // 1000000000000000000. Negatives are rejected first, so a minus never counts
                    // toward the length.
                    long Subtotal = 0;
                    // Vemos que sean números
                    if (!long.TryParse(value.ToString().Trim(), out Subtotal))
                        throw new Exception("El subtotal del detalle de la factura debe ser numérico y entero.");

                    // Subtotal mayor que 0 (cero)
                    if (Subtotal < 0)
                        throw new Exception("El subtotal del detalle de la factura no debe ser menor que cero.");

                    // Subtotal menor que "LargoMaximo"            
                    if (Subtotal.ToString().Length > LargoMaximo)
                        throw new Exception("El subtotal del detalle de la factura no puede tener más de " + LargoMaximo.ToString() + " dígitos.");

                    // The parsed long is stored, not the input text, so padding and leading zeros
                    // are lost: " 007" is stored as 7.
                    _Subtotal = Subtotal;
                }
            }
        }
        /// <summary>
        /// Same decimal path as Cantidad, with 8 integer and 2 decimal digits. Empty text throws,
        /// and negatives throw mensaje5.
        /// </summary>
        public object PrecioLista
        {
            get
            {
                if (_PrecioLista == null) _PrecioLista = DBNull.Value;
                return _PrecioLista;
            }
            set
            {
                int idp = 0;
                int ipd = 0;
                int LargoEntero = 8;
                int LargoDecimal = 2;

                string mensaje1 = "El precio de lista no puede estar vacío.";
                string mensaje2 = "El precio de lista no puede tener más de " + LargoEntero.ToString() + " enteros.";
                string mensaje3 = "El precio de lista no puede tener más de " + LargoDecimal.ToString() + " decimales";
                string mensaje4 = "El precio de lista debe ser numérico.";
                string mensaje5 = "El precio de lista no puede ser menor que cero.";


                if (value == null)
                    _PrecioLista = DBNull.Value;
                else
                    if (value.ToString().Equals("null") | value == DBNull.Value)
                    _PrecioLista = DBNull.Value;
                else
                {
                    if (value.ToString() == string.Empty)
                        throw new Exception(mensaje1);

                    string signo = string.Empty;
                    if (value.ToString().StartsWith("-"))
                    {
                        value = value.ToString().Replace("-", "");
                        signo = "-";
                    }
                    // Normalising before the split makes "99.5" and "99,5" count the same way, 2
                    // integer digits and 1 decimal, whatever the machine's separator.
                    value = Regex.Replace(value.ToString(), @"[.,]", separador);

                    String[] split = value.ToString().Split(separador.ToCharArray());
                    if (split.GetLength(0) > 0) idp = split[0].Length;
                    if (split.GetLength(0) > 1) ipd = split[1].Length;

                    // Validamos el largo del entero
                    if (idp > LargoEntero) throw new Exception(mensaje2);
                    // Validamos el largo del decimal
                    if (ipd > LargoDecimal) throw new Exception(mensaje3);
                    try
                    {
                        // For example, "1234,567" never reaches this parse: its 3 decimals exceed
                        // the limit of 2 and throw mensaje3 first.
                        decimal res = decimal.Parse(signo + value.ToString());
                        if (res < 0) throw new Exception(mensaje5);
                        _PrecioLista = res;
                    }
                    catch (FormatException)
                    {
                        throw new Exception(mensaje4);
                    }
                }
            }
        }
        /// <summary>
        /// Blank, null or DBNull input clears the code. Any other value goes as text to the
        /// CodFormato setter of a new Obj_Producto, and whatever that property then returns is
        /// stored, so that setter's rules and exceptions apply here.
        /// </summary>
        public object CodFormato
        {
            // No null check is needed: the field starts as DBNull and the setter never stores
            // null.
            get
            {
                return _CodFormato;
            }
            set
            {
                if (value == null || value == DBNull.Value || string.IsNullOrWhiteSpace(value.ToString()))
                {
                    _CodFormato = DBNull.Value;
                }
                else
                {
                    // A fresh Obj_Producto is built on every assignment and then dropped; only its
                    // property value is kept.
                    Obj_Producto prod = new Obj_Producto(true);
                    prod.CodFormato = value.ToString();
                    _CodFormato = prod.CodFormato;
                }
            }
        }
        /// <summary>
        /// Same delegation as CodFormato, this time through Obj_Producto.Tamano; blank input clears
        /// the field.
        /// </summary>
        public object Tamano
        {
            get
            {
                return _Tamano;
            }
            set
            {
                if (value == null || value == DBNull.Value || string.IsNullOrWhiteSpace(value.ToString()))
                {
                    _Tamano = DBNull.Value;
                }
                else
                {
                    Obj_Producto prod = new Obj_Producto(true);
                    prod.Tamano = value.ToString();
                    _Tamano = prod.Tamano;
                }
            }
        }
        /// <summary>
        /// Same delegation as CodFormato, through Obj_Producto.UnidadMedida; blank input clears the
        /// field.
        /// </summary>
        public object UnidadMedida
        {
            get
            {
                return _UnidadMedida;
            }
            set
            {
                if (value == null || value == DBNull.Value || string.IsNullOrWhiteSpace(value.ToString()))
                {
                    _UnidadMedida = DBNull.Value;
                }
                else
                {
                    Obj_Producto prod = new Obj_Producto(true);
                    prod.UnidadMedida = value.ToString();
                    _UnidadMedida = prod.UnidadMedida;
                }
            }
        }
        /// <summary>
        /// Non-blank input goes through the CodGuia setter of a new Obj_GuiaDespacho, and the value
        /// that object returns is stored. Blank, null or DBNull input clears the field.
        /// </summary>
        public object CodGuia
        {
            get
            {
                return _CodGuia;
            }
            set
            {
                if (value == null || value == DBNull.Value || string.IsNullOrWhiteSpace(value.ToString()))
                {
                    _CodGuia = DBNull.Value;
                }
                else
                {
                    Obj_GuiaDespacho guia = new Obj_GuiaDespacho(true);
                    guia.CodGuia = value.ToString();
                    _CodGuia = guia.CodGuia;
                }
            }
        }
        /// <summary>
        /// Null and DBNull map to DBNull here. Accepted text is "true" or "false" in any case.
        /// </summary>
        public object DetalleExento
        {
            // An unset field reads as DBNull, but unlike the other getters this one leaves the
            // field itself null.
            get
            {
                if (_DetalleExento == null) return DBNull.Value;
                else return _DetalleExento;
            }
            // There is no branch for "null" or empty text: both reach bool.Parse, fail, and throw
            // the format message.
            set
            {
                if (value == null || value == DBNull.Value) _DetalleExento = DBNull.Value;
                else
                {
                    try
                    {
                        // The stored value is a boxed bool, so code that casts it to bool has to
                        // test for DBNull first.
                        _DetalleExento = bool.Parse(value.ToString());
                    }
                    catch
                    {
                        throw new Exception("El formato de la exención del item la factura es incorrecto.");
                    }
                }
            }
        }
        /// <summary>
        /// Optional text of up to 20 characters. Null, DBNull, "null" and empty text clear it, and
        /// longer text throws. Otherwise the text is stored trimmed, with the limit checked before
        /// trimming.
        /// </summary>
        public object UnidadMedidaReferencia
        {
            get
            {
                if (_UnidadMedidaReferencia == null) _UnidadMedidaReferencia = DBNull.Value;
                return _UnidadMedidaReferencia;
            }
            set
            {
                int LargoMaximo = 20;

                if (value == null)
                    _UnidadMedidaReferencia = DBNull.Value;
                else
                    if (value.ToString().Equals("null") | value == DBNull.Value)
                    _UnidadMedidaReferencia = DBNull.Value;
                else if (value.ToString() == string.Empty)
                    _UnidadMedidaReferencia = DBNull.Value;
                else
                {
                    if (value.ToString().Length > LargoMaximo)
                        throw new Exception("La unidad de medida de referencia no puede tener más de " + LargoMaximo.ToString() + " carácteres");
                    else
                        _UnidadMedidaReferencia = value.ToString().Trim();
                }
            }
        }
        /// <summary>
        /// Optional decimal with 8 integer and 2 decimal digits. Unlike Cantidad, empty text clears
        /// the field rather than throwing, while negatives still throw mensaje5.
        /// </summary>
        public object CantidadReferencia
        {
            get
            {
                if (_CantidadReferencia == null) _CantidadReferencia = DBNull.Value;
                return _CantidadReferencia;
            }
            set
            {
                int idp = 0;
                int ipd = 0;
                int LargoEntero = 8;
                int LargoDecimal = 2;

                string mensaje2 = "La cantidad de referencia no puede tener más de " + LargoEntero.ToString() + " enteros.";
                string mensaje3 = "La cantidad de referencia no puede tener más de " + LargoDecimal.ToString() + " decimales";
                string mensaje4 = "La cantidad de referencia debe ser numérica.";
                string mensaje5 = "La cantidad de referencia no puede ser menor que cero.";

                if (value == null)
                    _CantidadReferencia = DBNull.Value;
                else
                    if (value.ToString().Equals("null") | value == DBNull.Value)
                    _CantidadReferencia = DBNull.Value;
                else if (value.ToString() == string.Empty)
                    _CantidadReferencia = DBNull.Value;
                else
                {
                    // For example, "2,50" gives 1 and 2 digits, and decimal.Parse keeps the scale,
                    // so 2.50 is stored.
                    string signo = string.Empty;
                    if (value.ToString().StartsWith("-"))
                    {
                        value = value.ToString().Replace("-", "");
                        signo = "-";
                    }
                    value = Regex.Replace(value.ToString(), @"[.,]", separador);

                    String[] split = value.ToString().Split(separador.ToCharArray());
                    if (split.GetLength(0) > 0) idp = split[0].Length;
                    if (split.GetLength(0) > 1) ipd = split[1].Length;

                    // Validamos el largo del entero
                    if (idp > LargoEntero) throw new Exception(mensaje2);
                    // Validamos el largo del decimal
                    if (ipd > LargoDecimal) throw new Exception(mensaje3);
                    try
                    {
                        // A negative passes the digit counts because its sign was removed earlier;
                        // it is caught only here, after the parse.
                        decimal res = decimal.Parse(signo + value.ToString());
                        if (res < 0) throw new Exception(mensaje5);
                        _CantidadReferencia = res;
                    }
                    catch (FormatException)
                    {
                        throw new Exception(mensaje4);
                    }
                }
            }
        }
        /// <summary>
        /// Optional decimal with 12 integer and 4 decimal digits. Empty text clears it, and, as
        /// with PrecioUnitarioNeto, a negative value is accepted.
        /// </summary>
        public object PrecioReferencia
        {
            get
            {
                if (_PrecioReferencia == null) _PrecioReferencia = DBNull.Value;
                return _PrecioReferencia;
            }
            set
            {
                int idp = 0;
                int ipd = 0;
                int LargoEntero = 12;
                int LargoDecimal = 4;

                string mensaje2 = "El precio de referencia no puede tener más de " + LargoEntero.ToString() + " enteros.";
                string mensaje3 = "El precio de referencia no puede tener más de " + LargoDecimal.ToString() + " decimales";
                string mensaje4 = "El precio de referencia debe ser numérico.";

                if (value == null)
                    _PrecioReferencia = DBNull.Value;
                else
                    if (value.ToString().Equals("null") | value == DBNull.Value)
                    _PrecioReferencia = DBNull.Value;
                else if (value.ToString() == string.Empty)
                    _PrecioReferencia = DBNull.Value;
                else
                {

                    string signo = string.Empty;
                    if (value.ToString().StartsWith("-"))
                    {
                        value = value.ToString().Replace("-", "");
                        signo = "-";
                    }
                    value = Regex.Replace(value.ToString(), @"[.,]", separador);

                    // For example, "123456789012.1234" gives 12 and 4 digits and is accepted,
                    // while a fifth decimal throws mensaje3.
                    String[] split = value.ToString().Split(separador.ToCharArray());
                    if (split.GetLength(0) > 0) idp = split[0].Length;
                    if (split.GetLength(0) > 1) ipd = split[1].Length;

                    // Validamos el largo del entero
                    if (idp > LargoEntero) throw new Exception(mensaje2);
                    // Validamos el largo del decimal
                    if (ipd > LargoDecimal) throw new Exception(mensaje3);
                    try
                    {
                        decimal res = decimal.Parse(signo + value.ToString());
                        _PrecioReferencia = res;
                    }
                    catch (FormatException)
                    {
                        throw new Exception(mensaje4);
                    }
                }
            }
        }
        /// <summary>
        /// Boolean flag that defaults to false rather than DBNull. An unset field, null and empty
        /// text all read back as false. Any other text must parse as true or false, or the format
        /// message is thrown.
        /// </summary>
        public object IndicadorAgenteRetenedor
        {
            get
            {
                // The getter and setter store only bool values here, so the cast in
                // IndicadorAgenteRetenedorChar always finds a bool.
                if (_IndicadorAgenteRetenedor == null) _IndicadorAgenteRetenedor = false;
                return _IndicadorAgenteRetenedor;
            }
            set
            {
                if (value == null)
                    _IndicadorAgenteRetenedor = false;
                else 
                    if(value.ToString() == string.Empty)
                    _IndicadorAgenteRetenedor = false;
                else
                {
                    try
                    {
                        _IndicadorAgenteRetenedor = bool.Parse(value.ToString());
                    }
                    catch
                    {
                        throw new Exception("El formato de El indicador de agente retenedor es incorrecto.");
                    }
                }
            }
        }
        /// <summary>
        /// Read-only text form of the flag: "R" when it is true, otherwise the string form of
        /// DBNull. The result is therefore always a string, never DBNull itself.
        /// </summary>
        public object IndicadorAgenteRetenedorChar
        {
            get
            {
                return (bool)IndicadorAgenteRetenedor == true ? "R" : DBNull.Value.ToString();
            }
        }
        /// <summary>
        /// Optional code-type text of at most 10 characters, counted before trimming. Its clearing
        /// rules match UnidadMedidaReferencia.
        /// </summary>
        public object TipoCodigo
        {
            get
            {
                if (_TipoCodigo == null) _TipoCodigo = DBNull.Value;
                return _TipoCodigo;
            }
            set
            {
                int LargoMaximo = 10;

                if (value == null)
                    _TipoCodigo = DBNull.Value;
                else
                    if (value.ToString().Equals("null") | value == DBNull.Value)
                    _TipoCodigo = DBNull.Value;
                else if (value.ToString() == string.Empty)
                    _TipoCodigo = DBNull.Value;
                else
                {
                    if (value.ToString().Length > LargoMaximo)
                        throw new Exception("El tipo de codigo no puede tener más de " + LargoMaximo.ToString() + " carácteres");
                    else
                        _TipoCodigo = value.ToString().Trim();
                }
            }
        }
        /// <summary>
        /// Optional code-value text of up to 35 characters, with the same clear, length and trim
        /// rules as TipoCodigo.
        /// </summary>
        public object ValorCodigo
        {
            get
            {
                if (_ValorCodigo == null) _ValorCodigo = DBNull.Value;
                return _ValorCodigo;
            }
            set
            {
                int LargoMaximo = 35;

                if (value == null)
                    _ValorCodigo = DBNull.Value;
                else
                    if (value.ToString().Equals("null") | value == DBNull.Value)
                    _ValorCodigo = DBNull.Value;
                else if (value.ToString() == string.Empty)
                    _ValorCodigo = DBNull.Value;
                else
                {
                    if (value.ToString().Length > LargoMaximo)
                        throw new Exception("El valor del codigo no puede tener más de " + LargoMaximo.ToString() + " carácteres");
                    else
                        _ValorCodigo = value.ToString().Trim();
                }
            }
        }
        /// <summary>
        /// Optional non-negative whole number, stored as a boxed int. Empty text clears it instead
        /// of throwing.
        /// </summary>
        public object CodigoRetencionItem
        {
            get
            {
                if (_CodigoRetencionItem == null) _CodigoRetencionItem = DBNull.Value;
                return _CodigoRetencionItem;
            }
            set
            {
                int LargoMaximo = 9;

                if (value == null)
                    _CodigoRetencionItem = DBNull.Value;
                else
                    if (value.ToString().Equals("null") | value == DBNull.Value)
                    _CodigoRetencionItem = DBNull.Value;
                else if (value.ToString() == string.Empty)
                    _CodigoRetencionItem = DBNull.Value;
                else
                {
                    // int.TryParse fails for decimals and for anything above 2147483647.
                    // int.MaxValue has 10 digits, so the 9-digit limit also rejects 1000000000
                    // through 2147483647, making 999999999 the largest accepted value.
                    int CodigoRetencionItem = 0;
                    // Vemos que sean números
                    if (!int.TryParse(value.ToString().Trim(), out CodigoRetencionItem))
                        throw new Exception("El código de retencion del item debe ser numérico, entero y menor a 2147 millones");

                    // CodigoRetencionItem mayor que 0 (cero)
                    if (CodigoRetencionItem < 0)
                        throw new Exception("El código de retencion del item no debe ser menor que cero.");

                    // CodigoRetencionItem menor que "LargoMaximo"            
                    if (CodigoRetencionItem.ToString().Length > LargoMaximo)
                        throw new Exception("El código de retencion del item no puede tener más de " + LargoMaximo.ToString() + " dígitos.");

                    _CodigoRetencionItem = CodigoRetencionItem;
                }
            }
        }
        /// <summary>
        /// Backed by _DescuentoItem and follows the Subtotal rules exactly: optional, whole,
        /// non-negative, at most 18 digits, stored as a boxed long.
        /// </summary>
        public object MontoDescuentoItem
        {
            get
            {
                if (_DescuentoItem == null) _DescuentoItem = DBNull.Value;
                return _DescuentoItem;
            }
            set
            {
                int LargoMaximo = 18;

                if (value == null)
                    _DescuentoItem = DBNull.Value;
                else
                    if (value.ToString().Equals("null") | value == DBNull.Value)
                    _DescuentoItem = DBNull.Value;
                else if (value.ToString() == string.Empty)
                    _DescuentoItem = DBNull.Value;
                else
                {
                    long DescuentoItem = 0;
                    // Vemos que sean números
                    if (!long.TryParse(value.ToString().Trim(), out DescuentoItem))
                        throw new Exception("El monto del descuento del item debe ser numérico y entero.");

                    // DescuentoItem mayor que 0 (cero)
                    if (DescuentoItem < 0)
                        throw new Exception("El monto del descuento del item no debe ser menor que cero.");

                    // DescuentoItem menor que "LargoMaximo"            
                    if (DescuentoItem.ToString().Length > LargoMaximo)
                        throw new Exception("El monto del descuento del item no puede tener más de " + LargoMaximo.ToString() + " dígitos.");

                    _DescuentoItem = DescuentoItem;
                }
            }
        }
        /// <summary>
        /// Backed by _RecargoItem, with the same optional, whole, non-negative, 18-digit rules as
        /// Subtotal and MontoDescuentoItem.
        /// </summary>
        public object MontoRecargoItem
        {
            get
            {
                if (_RecargoItem == null) _RecargoItem = DBNull.Value;
                return _RecargoItem;
            }
            set
            {
                int LargoMaximo = 18;

                if (value == null)
                    _RecargoItem = DBNull.Value;
                else
                    if (value.ToString().Equals("null") | value == DBNull.Value)
                    _RecargoItem = DBNull.Value;
                else if (value.ToString() == string.Empty)
                    _RecargoItem = DBNull.Value;
                else
                {
                    // For example, " 1500 " is trimmed, parsed and stored as the long 1500, while
                    // "-1" parses and then throws the non-negative message.
                    long RecargoItem = 0;
                    // Vemos que sean números
                    if (!long.TryParse(value.ToString().Trim(), out RecargoItem))
                        throw new Exception("El monto del recargo del item debe ser numérico y entero.");

                    // RecargoItem mayor que 0 (cero)
                    if (RecargoItem < 0)
                        throw new Exception("El monto del recargo del item no debe ser menor que cero.");

                    // RecargoItem menor que "LargoMaximo"            
                    if (RecargoItem.ToString().Length > LargoMaximo)
                        throw new Exception("El monto del recargo del item no puede tener más de " + LargoMaximo.ToString() + " dígitos.");

                    _RecargoItem = RecargoItem;
                }
            }
        }
        /// <summary>
        /// Optional decimal with up to 14 integer and 4 decimal digits. Empty text clears it, and
        /// negatives throw mensaje5.
        /// </summary>
        public object PrecioOtraMoneda
        {
            get
            {
                if (_PrecioOtraMoneda == null) _PrecioOtraMoneda = DBNull.Value;
                return _PrecioOtraMoneda;
            }
            set
            {
                int idp = 0;
                int ipd = 0;
                int LargoEntero = 14;
                int LargoDecimal = 4;

                string mensaje2 = "El precio de otra moneda no puede tener más de " + LargoEntero.ToString() + " enteros.";
                string mensaje3 = "El precio de otra moneda no puede tener más de " + LargoDecimal.ToString() + " decimales";
                string mensaje4 = "El precio de otra moneda debe ser numérico.";
                string mensaje5 = "El precio de otra moneda no puede ser menor que cero.";

                if (value == null)
                    _PrecioOtraMoneda = DBNull.Value;
                else
                    if (value.ToString().Equals("null") | value == DBNull.Value)
                    _PrecioOtraMoneda = DBNull.Value;
                else if (value.ToString() == string.Empty)
                    _PrecioOtraMoneda = DBNull.Value;
                else
                {
                    string signo = string.Empty;
                    if (value.ToString().StartsWith("-"))
                    {
                        value = value.ToString().Replace("-", "");
                        signo = "-";
                    }
                    // Digit grouping is never accepted: "1.234,5" becomes text with two
                    // separators, passes the counts (1 and 3) and then fails the parse with
                    // mensaje4.
                    value = Regex.Replace(value.ToString(), @"[.,]", separador);

                    String[] split = value.ToString().Split(separador.ToCharArray());
                    if (split.GetLength(0) > 0) idp = split[0].Length;
                    if (split.GetLength(0) > 1) ipd = split[1].Length;

                    // Validamos el largo del entero
                    if (idp > LargoEntero) throw new Exception(mensaje2);
                    // Validamos el largo del decimal
                    if (ipd > LargoDecimal) throw new Exception(mensaje3);
                    try
                    {
                        decimal res = decimal.Parse(signo + value.ToString());
                        if (res < 0) throw new Exception(mensaje5);
                        _PrecioOtraMoneda = res;
                    }
                    catch (FormatException)
                    {
                        throw new Exception(mensaje4);
                    }
                }
            }
        }
        /// <summary>
        /// Optional code of at most 3 characters, counted before trimming and stored trimmed.
        /// </summary>
        public object CodigoOtraMoneda
        {
            get
            {
                if (_CodigoOtraMoneda == null) _CodigoOtraMoneda = DBNull.Value;
                return _CodigoOtraMoneda;
            }
            set
            {
                int LargoMaximo = 3;

                if (value == null)
                    _CodigoOtraMoneda = DBNull.Value;
                else
                    if (value.ToString().Equals("null") | value == DBNull.Value)
                    _CodigoOtraMoneda = DBNull.Value;
                else if (value.ToString() == string.Empty)
                    _CodigoOtraMoneda = DBNull.Value;
                else
                {
                    if (value.ToString().Length > LargoMaximo)
                        throw new Exception("El código de otra moneda no puede tener más de " + LargoMaximo.ToString() + " carácteres");
                    else
                        _CodigoOtraMoneda = value.ToString().Trim();
                }
            }
        }
        /// <summary>
        /// Optional decimal with 12 integer and 4 decimal digits. Empty text clears it, negatives
        /// throw mensaje5, and zero is accepted.
        /// </summary>
        public object FactorOtraMoneda
        {
            get
            {
                if (_FactorOtraMoneda == null) _FactorOtraMoneda = DBNull.Value;
                return _FactorOtraMoneda;
            }
            set
            {
                int idp = 0;
                int ipd = 0;
                int LargoEntero = 12;
                int LargoDecimal = 4;

                string mensaje2 = "El factor de conversion de otra moneda no puede tener más de " + LargoEntero.ToString() + " enteros.";
                string mensaje3 = "El factor de conversion de otra moneda no puede tener más de " + LargoDecimal.ToString() + " decimales";
                string mensaje4 = "El factor de conversion de otra moneda debe ser numérico.";
                string mensaje5 = "El factor de conversion de otra moneda no puede ser menor que cero.";

                if (value == null)
                    _FactorOtraMoneda = DBNull.Value;
                else
                    if (value.ToString().Equals("null") | value == DBNull.Value)
                    _FactorOtraMoneda = DBNull.Value;
                else if (value.ToString() == string.Empty)
                    _FactorOtraMoneda = DBNull.Value;
                else
                {
                    string signo = string.Empty;
                    if (value.ToString().StartsWith("-"))
                    {
                        value = value.ToString().Replace("-", "");
                        signo = "-";
                    }
                    value = Regex.Replace(value.ToString(), @"[.,]", separador);

                    String[] split = value.ToString().Split(separador.ToCharArray());
                    if (split.GetLength(0) > 0) idp = split[0].Length;
                    if (split.GetLength(0) > 1) ipd = split[1].Length;

                    // Validamos el largo del entero
                    if (idp > LargoEntero) throw new Exception(mensaje2);
                    // Validamos el largo del decimal
                    if (ipd > LargoDecimal) throw new Exception(mensaje3);
                    try
                    {
                        // For example, "950,2537" gives 3 and 4 digits and is stored as 950.2537.
                        decimal res = decimal.Parse(signo + value.ToString());
                        if (res < 0) throw new Exception(mensaje5);
                        _FactorOtraMoneda = res;
                    }
                    catch (FormatException)
                    {
                        throw new Exception(mensaje4);
                    }
                }
            }
        }
        /// <summary>
        /// Optional decimal with 14 integer and 4 decimal digits, stored as a boxed decimal, unlike
        /// Subtotal, which holds a whole long.
        /// </summary>
        public object SubtotalOtraMoneda
        {
            get
            {
                if (_SubtotalOtraMoneda == null) _SubtotalOtraMoneda = DBNull.Value;
                return _SubtotalOtraMoneda;
            }
            set
            {
                int idp = 0;
                int ipd = 0;
                int LargoEntero = 14;
                int LargoDecimal = 4;

                string mensaje2 = "El subtotal de la otra moneda no puede tener más de " + LargoEntero.ToString() + " enteros.";
                string mensaje3 = "El subtotal de la otra moneda no puede tener más de " + LargoDecimal.ToString() + " decimales";
                string mensaje4 = "El subtotal de la otra moneda debe ser numérico.";
                string mensaje5 = "El subtotal de la otra moneda no puede ser menor que cero.";

                if (value == null)
                    _SubtotalOtraMoneda = DBNull.Value;
                else
                    if (value.ToString().Equals("null") | value == DBNull.Value)
                    _SubtotalOtraMoneda = DBNull.Value;
                else if (value.ToString() == string.Empty)
                    _SubtotalOtraMoneda = DBNull.Value;
                else
                {
                    string signo = string.Empty;
                    if (value.ToString().StartsWith("-"))
                    {
                        value = value.ToString().Replace("-", "");
                        signo = "-";
                    }
                    value = Regex.Replace(value.ToString(), @"[.,]", separador);

                    String[] split = value.ToString().Split(separador.ToCharArray());
                    if (split.GetLength(0) > 0) idp = split[0].Length;
                    if (split.GetLength(0) > 1) ipd = split[1].Length;

                    // Validamos el largo del entero
                    if (idp > LargoEntero) throw new Exception(mensaje2);
                    // Validamos el largo del decimal
                    if (ipd > LargoDecimal) throw new Exception(mensaje3);
                    try
                    {
                        // Input made only of a separator, such as ",", counts 0 and 0 digits and
                        // then fails here as non-numeric.
                        decimal res = decimal.Parse(signo + value.ToString());
                        if (res < 0) throw new Exception(mensaje5);
                        _SubtotalOtraMoneda = res;
                    }
                    catch (FormatException)
                    {
                        throw new Exception(mensaje4);
                    }
                }
            }
        }
    }
}
