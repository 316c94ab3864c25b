/*
 * Holds one invoice's values and checks each as it is set: identifiers, amounts, dates, customer
 * data, payment and dispatch choices, transport details, the electronic document XML and its
 * stamp. It also carries lists of detail lines, references, taxes and discounts or surcharges.
 * Each setter takes a raw object, usually judged by its ToString text, and either stores a
 * normalized value (text, long, int, bool, decimal, enum or a parsed date) or throws with a
 * Spanish message, either S_Excepcion or a plain Exception. Getters report an unset field as
 * DBNull.Value, and many also write that DBNull back into the field. Some setters read other
 * fields, so call order matters: FormaPago before DiasCredito, TipoDespacho before the transport
 * properties, and Electronica before DTE_SinDeclaracion while no DTE has been set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text.RegularExpressions;
using System.Xml;
using System.ComponentModel;
using System.Reflection;
using dte;
using Util;
using System.Globalization;

namespace Obj_Produccion
{
    //Representa a la tabla Factura de la BD
    public class Obj_Factura
    {
        //Atributos
        private object COD_FACTURA;
        /// <summary>
        /// Like COD_FACTURA, this and the other amount fields that go through Int64.Parse hold
        /// normalized digits as text, so an input of "007" is kept as "7". Each field stays null
        /// until its setter runs.
        /// </summary>
        private object NUMERO_FACTURA;
        private object FECHA;
        private object NETO;
        private object IVA;
        private object OTROS_IMPUESTOS;
        private object OTROS_IMPUESTOS_RECUPERABLES;
        private object TOTAL;
        private object FECHA_IMPRESION;
        private object OBSERVACION;
        private object ORDEN_COMPRA;
        /// <summary>
        /// Holds a bool once Electronica is set. DTE_SinDeclaracion casts this field to bool when
        /// _DTE was never set, so Electronica must be assigned before that getter is read.
        /// </summary>
        private object ELECTRONICA;
        private object EXENTA;
        private object VIGENTE;
        private object _TotalExento;
        /// <summary>
        /// Built anew by each TipoDT set and read only by the TipoDT getter; while it is null,
        /// TipoDT reads as DBNull.
        /// </summary>
        private Obj_DatosComunes dc;
        /// <summary>
        /// Holds the document as XML text or DBNull. The DTE getter may rewrite it in place to add
        /// a declaration, and DTE_SinDeclaracion reads it back with that declaration removed.
        /// </summary>
        private object _DTE;
        /// <summary>
        /// Holds the stamp exactly as the caller passed it, once it has been shown to parse as XML.
        /// </summary>
        private object _TED;
        private object _CodEnvioDTE;
        /// <summary>
        /// Holds the text of a parsed Int16, so values from -32768 to 32767 can end up here,
        /// negatives included.
        /// </summary>
        private object AJUSTE_IVA;
        private object _FechaOC;
        private object _NotaPedido;
        private object _FechaNotaPedido;
        /// <summary>
        /// Holds a decimal after a successful set, not text.
        /// </summary>
        private object _RutCliente;
        private object _DVCliente;
        private object _RazónSocialCliente;
        private object _GiroCliente;
        private object _TelefonoCliente;
        private object _DireccionCliente;
        private object _ComunaCliente;

        /// <summary>
        /// Holds an int code of one digit after a successful set.
        /// </summary>
        private object _TipoVenta;
        private object _IvaNoRetenido;
        private object _ValorNetoComision;
        private object _ValorExentoComision;
        private object _IvaComision;
        private object _IndicadorServicio;
        /// <summary>
        /// Holds a dte.Tipos.FormaPago value or DBNull. DiasCredito reads it through the FormaPago
        /// getter.
        /// </summary>
        private object _FormaPago;
        private object _DiasCredito;
        private object _FechaVencimiento;
        /// <summary>
        /// The transport setters read this field directly, not through the property. While it has
        /// never been set or read it is null, Convert.ToInt32(null) yields 0, and their
        /// Cliente_Retira check then compares 0 with that member's code.
        /// </summary>
        private object _TipoDespacho;
        private object _RutTransportista;
        private object _Chofer;
        private object _RutChofer;
        private object _Patente;
        private object _PatenteCarro;
        private object _FechaSalida;
        private object _FechaLlegada;

        /// <summary>
        /// This is read once, from the current culture, when the instance is built. RutCliente uses
        /// it both to mark and to split the dot and comma parts of a rut, so the culture in force at
        /// construction decides how "12.345.678" is split.
        /// </summary>
        private String separador = NumberFormatInfo.CurrentInfo.NumberDecimalSeparator;

        //Propiedades
        public Object CodFactura
        {
            get
            {
                if (COD_FACTURA == null)
                    return DBNull.Value;
                else
                    return COD_FACTURA;

            }
            set
            {
                // The value must not be null, since Equals is called on it. Only the exact string
                // "" is rejected here; text made only of spaces reaches Int64.Parse and fails
                // there as not numeric.
                if (value.Equals(""))
                    throw new S_Excepcion("E", "El código de la factura no debe estar vacío");
                // Only the string "null" clears the code. DBNull.Value is not equal to that
                // string, so it falls through to parsing, where its empty text fails as not
                // numeric.
                if (value.Equals("null"))
                    COD_FACTURA=DBNull.Value;
                else
                {
                    // The limit counts the raw text, signs and spaces included. Eighteen digits
                    // reach at most 999,999,999,999,999,999, which is below Int64.MaxValue, so
                    // digit-only input that passes this check never overflows.
                    if (value.ToString().Length > 18)
                        throw new S_Excepcion("E", "El código de la factura no puede tener más de 18 dígitos"); 
                    // Any parse failure inside this block reaches the caller as the "debe ser
                    // numérico" message; the negative-value exception thrown just below passes
                    // the catch unchanged.
                    try
                    {
                        long longint = Int64.Parse(value.ToString());
                        if (longint < 0)
                            throw new S_Excepcion("E", "El código de la factura no debe ser menor que cero");
                        // Stored as normalized text: "+12" becomes "12", and "-0" passes the
                        // negative check and is stored as "0".
                        COD_FACTURA = longint.ToString();
                    }
                    catch (Exception ex) when (!(ex is S_Excepcion))
                    {
                        throw new S_Excepcion("E", "El código de la factura debe ser numérico");
                    }
                }
            }
        }
        public Object NumeroFactura
        {
            get
            {
                if (NUMERO_FACTURA == null)
                    return DBNull.Value;
                else
                    return NUMERO_FACTURA;

            }
            set
            {
                if (value.Equals(""))
                    throw new S_Excepcion("E", "El número de la factura no debe estar vacío");
                if (value.Equals("null"))
                    NUMERO_FACTURA = DBNull.Value;
                else
                {   
                    // Ten characters allow up to 9,999,999,999, which is more than an int can
                    // hold, so the parse uses a long. As with CodFactura, the count includes
                    // spaces and signs.
                    if (value.ToString().Length > 10)
                        throw new S_Excepcion("E", "El número de la factura no puede tener más de 10 dígitos");
                    try
                    {
                        long longint = Int64.Parse(value.ToString());
                        if (longint < 0)
                            throw new S_Excepcion("E", "El número de la factura no debe ser menor que cero");
                        NUMERO_FACTURA = longint.ToString();
                    }
                    catch (Exception ex) when (!(ex is S_Excepcion))
                    {
                        throw new S_Excepcion("E", "El número de la factura debe ser numérico");
                    }
                }
            }
        }
        public Object Electronica {
            get
            {
                if (ELECTRONICA == null)
                    return DBNull.Value;
                else
                    return ELECTRONICA;

            }
            set
            {
                // Boolean.Parse accepts "True" or "false" in any letter case, with surrounding
                // spaces. A bool argument passes through its own ToString. Any other text throws
                // FormatException directly, not an S_Excepcion.
                ELECTRONICA =Boolean.Parse(value.ToString());
            }
        }
        public Object Fecha
        {
            get
            {
                if (FECHA == null)
                    return DBNull.Value;
                else
                    return FECHA;

            }
            // Text typed dd-mm-aaaa is read day first on any machine; other forms follow the
            // current culture.
            set
            {
                if (value.Equals(""))
                    throw new S_Excepcion("E", "La fecha de la factura no puede estar vacía");
                if (value.Equals("null"))
                    FECHA=DBNull.Value;
                else
                {
                    try
                    {
                        // Every exception from LeerFecha, whatever its kind, is replaced by the
                        // S_Excepcion format message below.
                        FECHA = Util.Utilidades.LeerFecha(value);
                    }
                    catch
                    {
                        throw new S_Excepcion("E", "La fecha de la factura debe estar en formato dd-mm-aaaa");
                    }
                }
            }
        }
        public Object Neto
        {
            get
            {
                if (NETO == null)
                    return DBNull.Value;
                else
                    return NETO;

            }
            set
            {
                if (value.Equals(""))
                    throw new S_Excepcion("E", "El valor neto no debe estar vacío");
                try
                {
                    // There is no length limit and no "null" case here: the text "null" fails the
                    // parse and is reported as not numeric. A value beyond the Int64 range raises
                    // OverflowException, which the filter also turns into the numeric message.
                    long longint = Int64.Parse(value.ToString());
                    if (longint < 0)
                        throw new S_Excepcion("E", "El valor neto no debe ser menor que cero");
                    NETO = longint.ToString();
                }
                catch (Exception ex) when (!(ex is S_Excepcion))
                {
                    throw new S_Excepcion("E", "El valor neto debe ser numérico y entero");
                }
            }
        }
        public Object Iva
        {
            get
            {
                if (IVA == null)
                    return DBNull.Value;
                else
                    return IVA;

            }
            set
            {
                if (value.Equals(""))
                    throw new S_Excepcion("E", "El IVA no puede estar vacío");
                try
                {
                    // Same rules as Neto. Int64.Parse accepts spaces around the digits and the
                    // stored text drops them, so " 19 " is kept as "19".
                    long longint = Int64.Parse(value.ToString());
                    if (longint < 0)
                        throw new S_Excepcion("E", "El IVA no puede ser menor que cero");
                    IVA = longint.ToString();
                }
                catch (Exception ex) when (!(ex is S_Excepcion))
                {
                    throw new S_Excepcion("E", "El IVA debe ser numérico y entero");
                }
            }
        }
        public Object AjusteIva
        {
            get
            {
                if (AJUSTE_IVA == null)
                    return DBNull.Value;
                else
                    return AJUSTE_IVA;
            }
            set
            {
                // Null, DBNull, "null" and empty text all clear the adjustment, so unlike Iva it
                // is optional.
                if (value==null)
                    AJUSTE_IVA = DBNull.Value;
                else if (value.ToString().Equals("null") || value == DBNull.Value)
                    AJUSTE_IVA = DBNull.Value;
                else if (value.ToString().Equals(""))
                    AJUSTE_IVA = DBNull.Value;
                else
                {
                    try
                    {
                        // Int16.Parse takes -32768 to 32767. A value like "-3" is stored as "-3",
                        // and "40000" overflows and ends in the message below.
                        short shortInt = Int16.Parse(value.ToString());
                        AJUSTE_IVA = shortInt.ToString();
                    }
                    catch
                    {
                            // This is a plain Exception, not S_Excepcion, so a handler that
                            // catches only S_Excepcion will not stop it.
                            throw new Exception("El ajuste del iva debe ser numérico, entero y menor a 32000");
                    }
                }
            }
        }
        public Object OtrosImpuestos
        {
            get
            {
                if (OTROS_IMPUESTOS == null)
                    return DBNull.Value;
                else
                    return OTROS_IMPUESTOS;

            }
            set
            {
                // Empty text stores the boxed integer 0, while parsed input is stored as text. A
                // reader may therefore find either an int or a string in this field.
                if (value.Equals(""))
                    OTROS_IMPUESTOS = 0;
                else
                {
                    try
                    {
                        long longint = Int64.Parse(value.ToString());
                        if (longint < 0)
                            throw new S_Excepcion("E", "Otros Impuestos no debe ser menor que cero");
                        OTROS_IMPUESTOS = longint.ToString();
                    }
                    catch (Exception ex) when (!(ex is S_Excepcion))
                    {
                        throw new S_Excepcion("E", "Otros Impuestos debe ser numérico y entero");
                    }
                }
            }
        }
        public Object OtrosImpuestosRecuperables
        {
            get
            {
                if (OTROS_IMPUESTOS_RECUPERABLES == null)
                    return DBNull.Value;
                else
                    return OTROS_IMPUESTOS_RECUPERABLES;

            }
            set
            {
                // Same rules as OtrosImpuestos: empty text stores the integer 0, other input is
                // stored as non-negative text, and "null" fails as not numeric.
                if (value.Equals(""))
                    OTROS_IMPUESTOS_RECUPERABLES = 0;
                else
                {
                    try
                    {
                        long longint = Int64.Parse(value.ToString());
                        if (longint < 0)
                            throw new S_Excepcion("E", "Otros Impuestos Recuperables no debe ser menor que cero");
                        OTROS_IMPUESTOS_RECUPERABLES = longint.ToString();
                    }
                    catch (Exception ex) when (!(ex is S_Excepcion))
                    {
                        throw new S_Excepcion("E", "Otros Impuestos Recuperables debe ser numérico y entero");
                    }
                }
            }
        }
        public Object Total
        {
            get
            {
                if (TOTAL == null)
                    return DBNull.Value;
                else
                    return TOTAL;

            }
            // This is required and must be a non-negative whole number. The negative-value message
            // passes the catch block unchanged.
            set
            {
                if (value.Equals(""))
                    throw new S_Excepcion("E", "El total no puede estar vacío");
                try
                {
                    long longint = Int64.Parse(value.ToString());
                    if (longint < 0)
                        throw new S_Excepcion("E", "El total no puede ser menor que cero");
                    TOTAL = longint.ToString();
                }
                catch (Exception ex) when (!(ex is S_Excepcion))
                {
                    throw new S_Excepcion("E", "El total debe ser numérico y entero");
                }
            }
        }
        public Object Exenta
        {
            get
            {
                if (EXENTA == null)
                    return DBNull.Value;
                else
                    return EXENTA;

            }
            set
            {
                // Same Boolean.Parse rule as Electronica; the resulting bool is stored.
                EXENTA = Boolean.Parse(value.ToString());
            }
        }
        public Object Observacion
        {
            get
            {
                if (OBSERVACION == null)
                    return DBNull.Value;
                else
                    return OBSERVACION;

            }
            set
            {
                // Only the exact string "" clears the note. The text "null" is kept as a
                // four-letter observation.
                if (value.Equals(""))
                    OBSERVACION = DBNull.Value;
                else
                {
                    // The 200-character limit is checked before trimming, so padding counts toward
                    // it. Text made only of spaces passes and is stored as an empty string, not as
                    // DBNull.
                    if (value.ToString().Length > 200) 
                        throw new S_Excepcion("E", "La observación no debe tener más de 200 carácteres");
                    OBSERVACION = value.ToString().Trim();
                }
            }
        }
        public Object FormaPago
        {
            get
            {
                // An unset field is replaced by DBNull on first read. DiasCredito reads through
                // this getter, so checking credit can cause that write.
                if (_FormaPago == null)
                    _FormaPago = DBNull.Value;
                return _FormaPago;
            }
            set
            {
                string dbnull = "La forma de pago no puede estar vacía.";
                string formaPagoInvalid = "La forma de pago no es un valor válido para Tipos.FormaPago.";

                // Null, DBNull and "null" in any letter case clear the choice and return before
                // any other check.
                if (!(value != null && value != DBNull.Value) || value.ToString().Equals("null", StringComparison.OrdinalIgnoreCase))
                {
                    _FormaPago = DBNull.Value;
                    return;
                }

                // Text made only of spaces is an error here, while TipoDespacho treats it as
                // clearing.
                if (value.ToString().Trim() == string.Empty)
                    throw new Exception(dbnull);

                try
                {
                    string input = value.ToString().Trim();
                    // resolved stays null until a step matches, so each later step runs only when
                    // the earlier ones found nothing. A value already of the enum type is taken as
                    // it is, even if it lies outside the declared members.
                    object resolved = null;

                    // 1) Si ya viene siendo del tipo enum, tomamos directo (evita falsos positivos)
                    if (value is dte.Tipos.FormaPago)
                        resolved = value;

                    // 2) ¿Es un número? intentar mapear por valor del enum
                    if (resolved == null)
                    {
                        // A number is taken only when it matches a declared member. An undeclared
                        // number such as "99" falls through to the name and description checks,
                        // which compare text.
                        if (int.TryParse(input, out int ordinal))
                        {
                            if (Enum.IsDefined(typeof(dte.Tipos.FormaPago), ordinal))
                                resolved = Enum.ToObject(typeof(dte.Tipos.FormaPago), ordinal);
                        }
                    }

                    // 3) ¿Coincide con el nombre interno del enum? (case-insensitive)
                    if (resolved == null)
                    {
                        // Example: "CRÉDITO" matches the member Crédito, because OrdinalIgnoreCase
                        // compares the letters without regard to case.
                        foreach (dte.Tipos.FormaPago item in Enum.GetValues(typeof(dte.Tipos.FormaPago)))
                        {
                            if (string.Equals(item.ToString(), input, StringComparison.OrdinalIgnoreCase))
                            {
                                resolved = item;
                                break;
                            }
                        }
                    }

                    // 4) ¿Coincide con la descripción (DescriptionAttribute)? (case-insensitive)
                    if (resolved == null)
                    {
                        foreach (dte.Tipos.FormaPago item in Enum.GetValues(typeof(dte.Tipos.FormaPago)))
                        {
                            // Members without a DescriptionAttribute are skipped. If two members
                            // share a description, the first one Enum.GetValues returns wins.
                            FieldInfo fi = typeof(dte.Tipos.FormaPago).GetField(item.ToString());
                            if (fi != null)
                            {
                                DescriptionAttribute da =
                                    (DescriptionAttribute)Attribute.GetCustomAttribute(fi, typeof(DescriptionAttribute));

                                if (da != null && string.Equals(da.Description, input, StringComparison.OrdinalIgnoreCase))
                                {
                                    resolved = item;
                                    break;
                                }
                            }
                        }
                    }

                    // Si encontramos valor, lo asignamos
                    if (resolved != null)
                    {
                        // The field always ends up holding the enum type, never the input text.
                        // DiasCredito relies on this when it compares the field with Crédito.
                        _FormaPago = (dte.Tipos.FormaPago)resolved;
                        return;
                    }

                    // Si llegamos aquí: intento inválido
                    throw new Exception(formaPagoInvalid);
                }
                catch (Exception ex)
                {
                    // Any other exception raised inside the try block is replaced by the
                    // invalid-value message, so callers see one message for every failure there.
                    if (ex.Message == formaPagoInvalid || ex.Message == dbnull)
                        throw;
                    throw new Exception(formaPagoInvalid);
                }
            }
        }
        public Object DiasCredito
        {
            get
            {
                if (_DiasCredito == null)
                    _DiasCredito = DBNull.Value;
                return _DiasCredito;
            }
            // FormaPago should be set before this property: while it is unset or DBNull, the
            // payment is not taken as credit, so empty text clears the days.
            set
            {
                int columnLength = 5;

                // Checks run in this order: null, DBNull and "null" clear; empty text clears only
                // when FormaPago is not Crédito; every other value must parse. Example: with
                // Crédito set, "" throws and "30" is stored as the int 30.
                if (value == null)
                    _DiasCredito = DBNull.Value;
                else if (value.ToString().Equals("null") || value == DBNull.Value)
                    _DiasCredito = DBNull.Value;
                else if (!dte.Tipos.FormaPago.Crédito.Equals(this.FormaPago) && value.ToString() == string.Empty)
                    _DiasCredito = DBNull.Value;
                else
                {
                    // Empty text gets here only when FormaPago is Crédito, so a credit sale must
                    // carry a number of days.
                    if (value.ToString() == string.Empty)
                        throw new Exception("Los días de credito de una factura no puede estar vacío.");


                    // Si el valor no es numérico o no se pudo convertir a short, lanzar una excepción
                    short valueShort = 0;
                    // TryParse fails for non-digits and for text outside -32768 to 32767, so the
                    // most days accepted is 32767. Spaces are trimmed first, so " 45 " becomes 45.
                    if (!Int16.TryParse(value.ToString().Trim(), out valueShort))
                        throw new Exception("Los días de credito de una factura debe ser numérico, entero y menor a 32000");

                    // El valor se pudo convertir a short, verificar que no sea menor que cero
                    if (valueShort < 0)
                        throw new Exception("Los días de credito de una factura no debe ser menor que cero.");

                    // Verificar que el valor no supere la longitud de la columna
                    if (valueShort.ToString().Length > columnLength)
                        throw new Exception("Los días de credito de una factura no puede tener más de " + columnLength.ToString() + " dígitos.");

                    // El valor es válido, asignarlo a _DiasCredito
                    _DiasCredito = (int)valueShort;
                }
            }
        }
        public Object FechaVencimiento
        {
            get
            {
                if (_FechaVencimiento == null)
                    _FechaVencimiento = DBNull.Value;
                return _FechaVencimiento;
            }
            // Null, DBNull, "null" and empty text all clear the field. Any other value must parse
            // as a date: dd-mm-aaaa, or a form of the current culture.
            set
            {

                if (value == null)
                    _FechaVencimiento = DBNull.Value;
                else
                if (value.ToString().Equals("null") || value == DBNull.Value)
                    _FechaVencimiento = DBNull.Value;
                else
                if (value.ToString() == string.Empty)
                    _FechaVencimiento = DBNull.Value;
                else
                {
                    try
                    {
                        // Any failure inside LeerFecha, not only a bad format, is reported with
                        // the plain Exception below.
                        _FechaVencimiento = Util.Utilidades.LeerFecha(value);

                    }
                    catch
                    {
                        throw new Exception("La fecha de vencimiento debe estar en formato dd-mm-aaaa");

                    }
                }
            }
        }
        public Object OrdenCompra
        {
            get
            {
                if (ORDEN_COMPRA == null)
                    return DBNull.Value;
                else
                    return ORDEN_COMPRA;

            }
            set
            {
                // Only the exact string "" clears the order number. The text "null" is stored as
                // it stands, and the value must not be null, since Equals is called on it.
                if (value.Equals(""))
                   ORDEN_COMPRA = DBNull.Value;
                else
                {
                    // The 20-character limit counts the untrimmed text. The stored value is
                    // trimmed.
                    if (value.ToString().Length > 20)
                        throw new S_Excepcion("E", "La orden de compra no debe tener más de 20 carácteres"); 
                    ORDEN_COMPRA= value.ToString().Trim();
                }
            }
        }
        public Object FechaOC
        {
            get
            {
                if (_FechaOC == null)
                    _FechaOC = DBNull.Value;
                return _FechaOC;
            }
            set
            {
                // Null, empty text, "null" and DBNull all clear the date, so it is optional.
                if (value == null)
                    _FechaOC = DBNull.Value;
                else
               if (value.ToString() == string.Empty)
                    _FechaOC = DBNull.Value;
               else
                if (value.ToString().Equals("null") || value == DBNull.Value)
                    _FechaOC = DBNull.Value;
                else
                {
                    try
                    {
                        // Every exception from LeerFecha is replaced by the plain Exception below.
                        _FechaOC = Util.Utilidades.LeerFecha(value);

                    }
                    catch
                    {
                        throw new Exception("La fecha de la orden de compra debe estar en formato dd-mm-aaaa");

                    }

                }

            }
        }
        public Object NotaPedido
        {
            get
            {
                if (_NotaPedido == null)
                    _NotaPedido = DBNull.Value;
                return _NotaPedido;
            }
            set
            {
                // Optional free text of at most 20 characters. The length is measured before
                // trimming and the stored value is trimmed.
                int columnLength = 20;
                if (value == null)
                    _NotaPedido = DBNull.Value;
                else
               if (value.ToString().Equals("null") || value == DBNull.Value)
                    _NotaPedido = DBNull.Value;
                else
               if (value.ToString() == string.Empty)
                    _NotaPedido = DBNull.Value;
                else
                {
                    if (value.ToString().Length > columnLength)
                        throw new Exception("La nota de pedido no puede tener más de " + columnLength.ToString() + " carácteres"); 
                    _NotaPedido = value.ToString().Trim();
                }

            }
        }
        public Object FechaNotaPedido
        {
            get
            {
                if (_FechaNotaPedido == null)
                    _FechaNotaPedido = DBNull.Value;
                return _FechaNotaPedido;
            }
            set
            {
                if (value == null)
                    _FechaNotaPedido = DBNull.Value;
                else
                if (value.ToString() == string.Empty)
                    _FechaNotaPedido = DBNull.Value;
                else
                  if (value.ToString().Equals("null") || value == DBNull.Value)
                    _FechaNotaPedido = DBNull.Value;
                else
                {
                    try
                    {
                        // Same handling as FechaOC: any parse failure becomes the plain format
                        // Exception.
                        _FechaNotaPedido = Util.Utilidades.LeerFecha(value);

                    }
                    catch
                    {
                        throw new Exception("La fecha de la nota de pedido debe estar en formato dd-mm-aaaa");

                    }

                }

            }
        }
        public Object RutCliente
        {
            get
            {
                if (_RutCliente == null)
                    _RutCliente = DBNull.Value;
                return _RutCliente;
            }
            set
            {
                // enteros and decimales count the characters before and after the first separator.
                // Because maxDecimales is 0, only a whole number of at most ten characters in its
                // first group gets through.
                int enteros=0;
                int decimales=0;
                int maxEnteros = 10;
                int maxDecimales = 0;
                string eEnteros = "El rut del cliente no puede tener más de " + maxEnteros.ToString() + " enteros.";
                string eDecimales = "El rut del cliente no puede tener más de " + maxDecimales.ToString() + " decimales";
                string numeric = "El rut del cliente debe ser numérico.";
                string geZero = "El rut del cliente no puede ser menor que cero.";
                // Null, DBNull, "null" and empty text clear the rut.
                if (value == null)
                    _RutCliente = DBNull.Value;
                else
                  if (value.ToString().Equals("null") || value == DBNull.Value)
                    _RutCliente = DBNull.Value;
                else
                    if (value.ToString() == string.Empty)
                    _RutCliente = DBNull.Value;
                else
                {

                    string negative = string.Empty;

                    // A leading minus is taken off before the dot and comma replacement, so that it is
                    // not turned into a separator, and it is added back for the parse. That way
                    // "-5" reaches the geZero check instead of being split as "" and "5". Any
                    // other minus signs are removed by the Replace.
                    if (value.ToString().StartsWith("-")) {
                        value = value.ToString().Replace("-","");
                        negative = "-";
                    }
                   
                    // Reemplazar cualquier carácter que no sea dígito con el separador decimal
                    value = Regex.Replace(value.ToString(), @"[.,]", separador);
                                        
                    // Only dots and commas become separators. Letters stay in place and later make
                    // Decimal.Parse fail with the numeric message. Example: "12.345.678" becomes
                    // three groups "12", "345" and "678", so enteros is 2 and decimales is 3, and
                    // the decimals check rejects it. "12345678" is one group of 8 and passes.
                    string[] split = value.ToString().Split(separador.ToCharArray());
                                        
                    if (split.GetLength(0) > 0)
                        enteros = split[0].Length;
                    if (split.GetLength(0) > 1)
                        decimales = split[1].Length;
                    


                    // Because maxDecimales is 0, any dot or comma after the first digit causes a
                    // rejection. The 10-digit limit applies to the first group only.
                    if (enteros > maxEnteros)
                        throw new Exception(eEnteros);
                    if (decimales> maxDecimales)
                        throw new Exception(eDecimales);

                    try
                    {
                        // The parse sees text with no separators and with any leading minus put
                        // back. Only FormatException turns into the numeric message; the geZero
                        // exception passes the catch unchanged. "-0" parses to zero and is stored.
                        decimal valueDecimal = Decimal.Parse(negative + value.ToString());
                        if (valueDecimal < 0)
                            throw new Exception(geZero);
                        _RutCliente = valueDecimal;
                    }
                    catch (System.FormatException)
                    {
                        throw new Exception(numeric);
                    }
                    
                }
            }
        }
        public Object DVCliente
        {
            get
            {
                if (_DVCliente == null)
                    _DVCliente = DBNull.Value;
                return _DVCliente;
            }
            set
            {
                // The limit is one character, counted before trimming. "K" is stored, but " K" is
                // rejected, and the letter case is kept as given.
                int columnLength = 1;
                if (value == null)
                    _DVCliente = DBNull.Value;
                else
                if (value.ToString().Equals("null") || value == DBNull.Value)
                    _DVCliente = DBNull.Value;
                else
                if (value.ToString() == string.Empty)
                    _DVCliente = DBNull.Value;
                else
                {
                    if (value.ToString().Length > columnLength)
                        throw new Exception("El DV del cliente no puede tener más de " + columnLength.ToString() + " carácteres"); 
                    _DVCliente = value.ToString().Trim();
                }
            }
        }
        public Object RazónSocialCliente
        {
            get
            {
                if (_RazónSocialCliente == null)
                    _RazónSocialCliente = DBNull.Value;
                return _RazónSocialCliente;
            }
            set
            {
                // Optional, at most 100 characters counted before trimming, and stored trimmed.
                // Null, DBNull, "null" and empty text clear it.
                int columnLength = 100;
                if (value == null)
                    _RazónSocialCliente = DBNull.Value;
                else
                if (value.ToString().Equals("null") || value == DBNull.Value)
                    _RazónSocialCliente = DBNull.Value;
                else
                  if (value.ToString() == string.Empty)
                    _RazónSocialCliente = DBNull.Value;
                else
                {
                    if (value.ToString().Length > columnLength)
                        throw new Exception("La razón social del cliente no puede tener más de " + columnLength.ToString() + " carácteres"); 
                    _RazónSocialCliente = value.ToString().Trim();                   
                }
            }
        }
        public Object GiroCliente
        {
            get
            {
                if (_GiroCliente == null)
                    _GiroCliente = DBNull.Value;
                return _GiroCliente;
            }
            set
            {
                // Same rules as the company name, with the same 100-character limit.
                int columnLength = 100;
                if (value == null)
                    _GiroCliente = DBNull.Value;
                else
                  if (value.ToString().Equals("null") || value == DBNull.Value)
                    _GiroCliente = DBNull.Value;
                else
                  if (value.ToString() == string.Empty)
                    _GiroCliente = DBNull.Value;
                else
                {
                    if (value.ToString().Length > columnLength)
                        throw new Exception("El giro del cliente no puede tener más de " + columnLength.ToString() + " carácteres");
                    _GiroCliente = value.ToString().Trim();
                }
            }
        }
        public Object TelefonoCliente
        {
            get
            {
                if (_TelefonoCliente == null)
                    _TelefonoCliente = DBNull.Value;
                return _TelefonoCliente;
            }
            set
            {
                // Same rules, with a 30-character limit. Any characters are accepted, not only
                // digits.
                int columnLength = 30;

                if (value == null)
                    _TelefonoCliente = DBNull.Value;
                else
                  if (value.ToString().Equals("null") || value == DBNull.Value)
                    _TelefonoCliente = DBNull.Value;
                else
                  if (value.ToString() == string.Empty)
                    _TelefonoCliente = DBNull.Value;
                else
                {
                    if (value.ToString().Length > columnLength)
                        throw new Exception("El teléfono del cliente no puede tener más de " + columnLength.ToString() + " carácteres"); 
                    _TelefonoCliente = value.ToString().Trim();
                }
            }
        }
        public Object DireccionCliente
        {
            get
            {
                if (_DireccionCliente == null)
                    _DireccionCliente = DBNull.Value;
                return _DireccionCliente;
            }
            set
            {
                // Same rules, with a 100-character limit.
                int columnLength = 100;
                if (value == null)
                    _DireccionCliente = DBNull.Value;
                else
                if (value.ToString().Equals("null") || value == DBNull.Value)
                    _DireccionCliente = DBNull.Value;
                else
                   if (value.ToString() == string.Empty)
                    _DireccionCliente = DBNull.Value;
                else
                {
                    if (value.ToString().Length > columnLength)
                        throw new Exception("La dirección del cliente no puede tener más de " + columnLength.ToString() + " carácteres"); 
                    _DireccionCliente = value.ToString().Trim();
                }
            }
        }
        public Object ComunaCliente
        {
            get
            {
                if (_ComunaCliente == null)
                    _ComunaCliente = DBNull.Value;
                return _ComunaCliente;
            }
            set
            {
                // Same rules, with a 50-character limit.
                int columnLength = 50;
                if (value == null)
                    _ComunaCliente = DBNull.Value;
                else
                  if (value.ToString().Equals("null") || value == DBNull.Value)
                    _ComunaCliente = DBNull.Value;
                else
                   if (value.ToString() == string.Empty)
                    _ComunaCliente = DBNull.Value;
                else
                {
                    if (value.ToString().Length > columnLength)
                        throw new Exception("La comuna del cliente no puede tener más de " + columnLength.ToString() + " carácteres"); 
                    _ComunaCliente = value.ToString().Trim();
                }
            }
        }
        public Object TipoVenta
        {
            get
            {
                if (_TipoVenta == null)
                    _TipoVenta = DBNull.Value;
                return _TipoVenta;
            }
            set
            {
                // The stored code must fit in one digit, so only codes 0 to 9 are accepted, even
                // if the enum declares larger ones.
                int columnLength = 1;


                if (value == null)
                    _TipoVenta = DBNull.Value;
                else
                if (value.ToString().Equals("null") ||  value == DBNull.Value)
                    _TipoVenta = DBNull.Value;
                else
                if (value.ToString() == string.Empty)
                    _TipoVenta = DBNull.Value;
                else
                {
                    //Intentar obtener el tipo de venta a partir de su descripción
                    try
                    {
                        // The text is first tried as a TipoTransaccionVenta description. If that
                        // call throws, the error is ignored and value keeps the caller's input for
                        // the checks below.
                        value = Tipos.GetValueFromDescription<Tipos.TipoTransaccionVenta>(value.ToString());

                    }
                    catch
                    {
                    }

                    // When given a string, Enum.IsDefined compares member names, not numbers, so
                    // text made of digits never matches here and goes on to the numeric branch.
                    if (Enum.IsDefined(typeof(Tipos.TipoTransaccionVenta), value.ToString()))
                        value = ((int)(Tipos.TipoTransaccionVenta)value).ToString();
                    else
                    {
                        int valueInt = 0;
                        // For a number, casting it to the enum and taking its name shows whether
                        // it is declared. An undeclared number prints as digits, which is no
                        // member name, so it is rejected.
                        if (int.TryParse(value.ToString(), out valueInt))
                        {
                            if (!Enum.IsDefined(typeof(Tipos.TipoTransaccionVenta), ((Tipos.TipoTransaccionVenta)valueInt).ToString()))
                                throw new Exception("El tipo de venta no corresponde a ninguno de los códigos disponibles");
                        }
                        else
                            throw new Exception("El valor de El tipo de venta proporcionado no es numérico");
                    }

                    // Si el valor no es numérico o no se pudo convertir a short, lanzar una excepción
                    short valueShort = 0;
                    // Example: if 3 is a declared code, "3" parses to 3, has one digit and is
                    // stored as the int 3. A declared code such as 12 would still fail the
                    // one-digit check below.
                    if (!Int16.TryParse(value.ToString().Trim(), out valueShort))
                        throw new Exception("El tipo de venta debe ser numérico, entero y menor a 32000");

                    // El valor se pudo convertir a short, verificar que no sea menor que cero
                    if (valueShort < 0)
                        throw new Exception("El tipo de venta no debe ser menor que cero.");

                    // Verificar que el valor no supere la longitud de la columna
                    if (valueShort.ToString().Length > columnLength)
                        throw new Exception("El tipo de venta no puede tener más de " + columnLength.ToString() + " dígitos.");
                    
                    // El valor es válido, asignarlo a _TipoVenta
                    _TipoVenta = (int)valueShort;
                }
            }
        }
        public Object FechaImpresion
        {
            get
            {
                if (FECHA_IMPRESION == null)
                    return DBNull.Value;
                else
                    return FECHA_IMPRESION;

            }
            set
            {
                // Unlike Fecha, empty text clears the printing date instead of failing. Failures
                // here still throw S_Excepcion.
                if (value.Equals(""))
                    FECHA_IMPRESION = DBNull.Value;
                else
                if (value.Equals("null"))
                    FECHA_IMPRESION=DBNull.Value;
                else
                {
                    try
                    {
                        FECHA_IMPRESION = Util.Utilidades.LeerFecha(value);
                    }
                    catch
                    {
                        throw new S_Excepcion("E", "La fecha de impresión de la factura debe estar en formato dd-mm-aaaa");
                    }
                }
            }
        }
        public Object Vigente
        {
            get
            {
                if (VIGENTE == null)
                    return DBNull.Value;
                else
                    return VIGENTE;

            }
            set
            {
                // Same Boolean.Parse rule as Electronica.
                VIGENTE = Boolean.Parse(value.ToString());
            }
        }
        public Object TotalExento
        {
            get
            {
                if (_TotalExento == null)
                    return DBNull.Value;
                else
                    return _TotalExento;

            }
            set
            {
                // Null, DBNull and "null" clear the value, but empty text is an error. The
                // 18-character limit is checked before the parse, and the value is stored as a
                // long, not as text as Neto is.
                int columnLength = 18;
                if (value == null)
                    _TotalExento = DBNull.Value;
                else if (value.ToString().Equals("null") || value == DBNull.Value)
                    _TotalExento = DBNull.Value;
                else
                {
                    if (value.ToString().Equals(""))
                        throw new Exception("El total exento no puede estar vacío.");
                    if (value.ToString().Length > columnLength)
                        throw new Exception("El total exento no puede tener más de " + columnLength.ToString() + " dígitos.");
                    try
                    {
                        // Example: "1500" is stored as the long 1500, while "1.5" fails the parse
                        // and gets the numeric message.
                        long longint = Int64.Parse(value.ToString());
                        if (longint < 0)
                            throw new Exception("El total exento no debe ser menor que cero.");
                        _TotalExento = longint;
                    }
                    catch (Exception ex) when (ex.GetType() != typeof(Exception))
                    {
                        // Every parse failure in the try block is reported with this message; the
                        // negative-value check keeps its own.
                        throw new Exception("El total exento debe ser numérico y entero.");
                    }

                }
            }
        }
        public Object TipoDT
        {
            get
            {
                // Until TipoDT has been set, dc is null and the type reads as DBNull.
                if (dc == null)
                    return DBNull.Value;
                else
                    return dc.TipoDT;

            }
            set
            {
                // Each set replaces dc with a new Obj_DatosComunes before assigning, so any
                // earlier value is dropped. If the assignment throws, dc still points to the new
                // object.
                dc = new Obj_DatosComunes(false);
                dc.TipoDT = value;
            }
        }
        public Object DTE
        {
            get
            {
                if (_DTE == null || _DTE == DBNull.Value)
                    return DBNull.Value;
                else
                {
                    // Reading this property adds the ISO-8859-1 declaration, unless the document
                    // has one of its own, and writes it back into the field. After the first
                    // read, the stored text always carries a declaration.
                    if (!_DTE.ToString().StartsWith("<?xml"))
                        _DTE = "<?xml version=\"1.0\" encoding=\"ISO-8859-1\"?>" + _DTE.ToString();
                    return _DTE;
                }
            }
            set
            {
                // Null, DBNull, "null" and empty text clear the document.
                if (value == null)
                    _DTE = DBNull.Value;
                else
                if (value.Equals("null") || value == DBNull.Value)
                    _DTE = DBNull.Value;
                else
                if (value.Equals(""))
                    _DTE = DBNull.Value;
                else
                {
                    // PreserveWhitespace keeps the spacing of parsed text, so OuterXml returns the
                    // markup with its original whitespace rather than reformatted.
                    XmlDocument doc = new XmlDocument();

                    doc.PreserveWhitespace = true;

                    // An XmlDocument argument replaces doc, so its own PreserveWhitespace setting
                    // applies instead. Malformed text makes LoadXml throw an XmlException, which
                    // is not caught here and leaves _DTE unchanged.
                    if (value.GetType() == typeof(XmlDocument))
                        doc = (XmlDocument)value;
                    else
                        doc.LoadXml(value.ToString());                   
                    

                    // Only the serialized text is stored. A declaration present in the input stays
                    // in OuterXml, and the getter then does not add another one.
                    _DTE =doc.OuterXml;
                }
            }
        }

        public Object DTE_SinDeclaracion
        {
            get
            {
                // Only a DTE that was never set takes this branch. One cleared to DBNull skips it
                // and reads as DBNull even on an electronic invoice. The cast needs Electronica to
                // have been set.
                if (_DTE == null)
                {
                    if ((bool)this.ELECTRONICA)
                        throw new Exception("Error al obtener el XML DTE, debe establecer el valor de DTE antes de continuar");
                    else
                        _DTE = DBNull.Value;
                }
                // Only this exact ISO-8859-1 declaration is removed, wherever it appears; a
                // declaration with other text, such as another encoding, is kept. When the invoice
                // is not electronic and no DTE was set, _DTE is now DBNull, whose text is empty,
                // so DBNull is returned.
                if (_DTE.ToString().Contains("<?xml version=\"1.0\" encoding=\"ISO-8859-1\"?>"))
                    return _DTE.ToString().Replace("<?xml version=\"1.0\" encoding=\"ISO-8859-1\"?>", "");
                else
                    return _DTE;
            }
        }
        public Object TED
        {
            get
            {
                if (_TED == null)
                    return DBNull.Value;
                else
                    return _TED;

            }
            set
            {
                // Null, DBNull, "null" and empty text clear the stamp.
                if (value == null)
                    _TED = DBNull.Value;
                else
                if (value.Equals("null") || value==DBNull.Value)
                    _TED = DBNull.Value;
                else
                if (value.Equals(""))
                    _TED = DBNull.Value;
                else
                {
                    try
                    {
                        // The XML is parsed only to check that it is well formed. The stored value
                        // is the caller's original object, not doc's output, so its spacing stays
                        // as given.
                        XmlDocument doc = new XmlDocument();

                        doc.PreserveWhitespace = true;

                        if (value.GetType() == typeof(XmlDocument))
                            throw new Exception("Error interno, se esperaba un valor de tipo string y se ha entregado un valor de tipo XmlDocument para la propiedad TED");

                        doc.LoadXml(value.ToString());
                        _TED = value;
                    }
                    catch
                    {
                        // Every failure in the try block, whatever its cause, is reported with
                        // this one message.
                        throw new Exception("El timbre electrónico no esta en formato XML."); 
                    }
                }
            }
        }
        public Object CodEnvioDTE
        {
            get
            {
                if (_CodEnvioDTE == null)
                    _CodEnvioDTE = DBNull.Value;
                return _CodEnvioDTE;
            }
            set
            {
                // Null or empty input leaves the current code as it is; it does not clear it.
                // Otherwise the value is first assigned to a new Obj_EnvioDTE that is then
                // dropped. If that assignment throws, the field is not changed; if it succeeds,
                // the raw value is stored.
                if (value!=null) 
                    if (value.ToString() != string.Empty)
                       {
                            Obj_EnvioDTE eedte=new Obj_EnvioDTE();
                            eedte.CodEnvioDTE = value;
                            _CodEnvioDTE = value;                        
                        }
                    
            }
        }
        public object IvaNoRetenido
        {
            get
            {
                if (_IvaNoRetenido == null)
                    _IvaNoRetenido = DBNull.Value;
                return _IvaNoRetenido;
            }
            set
            {
                int columnLength = 18;

                // Null, DBNull, "null", the exact text "0" and empty text all clear the value.
                // "00" is not matched here: it parses to 0 and is rejected by the zero check
                // below, so only the single character "0" clears.
                if (value == null)
                    _IvaNoRetenido = DBNull.Value;
                else
                if (value.ToString().Equals("null") || value == DBNull.Value)
                    _IvaNoRetenido = DBNull.Value;
                else
                if (value.ToString() == "0")
                    _IvaNoRetenido = DBNull.Value;
                else
                if (value.ToString() == string.Empty)
                    _IvaNoRetenido = DBNull.Value;
                else
                {
                    long valueLong = 0;
                    if (!Int64.TryParse(value.ToString().Trim(), out valueLong))
                        throw new Exception("El IVA no retenido debe ser numérico y entero.");
                    if (valueLong <= 0)
                        throw new Exception("El IVA no retenido no debe ser menor o igual que cero.");
                    // Stored as a long of at most 18 digits. 999,999,999,999,999,999 passes, but a
                    // 19-digit value that still fits Int64 is rejected. Text outside the Int64
                    // range fails TryParse and gets the numeric message.
                    if (valueLong.ToString().Length > columnLength)
                        throw new Exception("El IVA no retenido no puede tener más de " + columnLength.ToString() + " dígitos.");

                    _IvaNoRetenido = valueLong;
                }
            }
        }
        public object ValorNetoComision
        {
            get
            {
                if (_ValorNetoComision == null)
                    _ValorNetoComision = DBNull.Value;
                return _ValorNetoComision;
            }
            set
            {
                int columnLength = 18;

                if (value == null)
                    _ValorNetoComision = DBNull.Value;
                else
                if (value.ToString().Equals("null") || value == DBNull.Value)
                    _ValorNetoComision = DBNull.Value;
                else
                if (value.ToString() == string.Empty)
                    _ValorNetoComision = DBNull.Value;
                else
                {
                    // Unlike IvaNoRetenido, zero is kept: "0" parses and is stored as the long 0.
                    // Spaces around the digits are trimmed before TryParse.
                    long valueLong = 0;
                    if (!Int64.TryParse(value.ToString().Trim(), out valueLong))
                        throw new Exception("El valor neto comision debe ser numérico y entero.");
                    if (valueLong < 0)
                        throw new Exception("El valor neto comision no debe ser menor que cero.");
                    if (valueLong.ToString().Length > columnLength)
                        throw new Exception("El valor neto comision no puede tener más de " + columnLength.ToString() + " dígitos.");

                    _ValorNetoComision = valueLong;
                }
            }
        }
        public object ValorExentoComision
        {
            get
            {
                if (_ValorExentoComision == null)
                    _ValorExentoComision = DBNull.Value;
                return _ValorExentoComision;
            }
            set
            {
                int columnLength = 18;

                if (value == null)
                    _ValorExentoComision = DBNull.Value;
                else
                if (value.ToString().Equals("null") || value == DBNull.Value)
                    _ValorExentoComision = DBNull.Value;
                else
                if (value.ToString() == string.Empty)
                    _ValorExentoComision = DBNull.Value;
                else
                {
                    // Same rules as ValorNetoComision: optional, not negative, at most 18 digits,
                    // and stored as a long.
                    long valueLong = 0;
                    if (!Int64.TryParse(value.ToString().Trim(), out valueLong))
                        throw new Exception("El valor exento de la comision debe ser numérico y entero.");
                    if (valueLong < 0)
                        throw new Exception("El valor exento de la comision no debe ser menor que cero.");
                    if (valueLong.ToString().Length > columnLength)
                        throw new Exception("El valor exento de la comision no puede tener más de " + columnLength.ToString() + " dígitos.");

                    _ValorExentoComision = valueLong;
                }
            }
        }
        public object IvaComision
        {
            get
            {
                if (_IvaComision == null)
                    _IvaComision = DBNull.Value;
                return _IvaComision;
            }
            set
            {
                int columnLength = 18;

                if (value == null)
                    _IvaComision = DBNull.Value;
                else
                if (value.ToString().Equals("null") || value == DBNull.Value)
                    _IvaComision = DBNull.Value;
                else
                if (value.ToString() == string.Empty)
                    _IvaComision = DBNull.Value;
                else
                {
                    // Same rules as ValorNetoComision, applied to the commission's tax.
                    long valueLong = 0;
                    if (!Int64.TryParse(value.ToString().Trim(), out valueLong))
                        throw new Exception("El IVA de la comisión debe ser numérico y entero.");
                    if (valueLong < 0)
                        throw new Exception("El IVA de la comisión no debe ser menor que cero.");
                    if (valueLong.ToString().Length > columnLength)
                        throw new Exception("El IVA de la comisión no puede tener más de " + columnLength.ToString() + " dígitos.");

                    _IvaComision = valueLong;
                }
            }
        }
        public object IndicadorServicio
        {
            get
            {
                if (_IndicadorServicio == null)
                    _IndicadorServicio = DBNull.Value;
                return _IndicadorServicio;
            }
            set
            {
                int columnLength = 1;


                // Empty text and the exact text "0" clear the indicator. "00" is not that exact
                // text, so it parses to 0 and is stored as 0.
                if (value == null)
                    _IndicadorServicio = DBNull.Value;
                else
                if (value.ToString().Equals("null") || value == DBNull.Value)
                    _IndicadorServicio = DBNull.Value;
                else
                if (value.ToString() == string.Empty || value.ToString()=="0")
                    _IndicadorServicio = DBNull.Value;
                else
                {
                    short valueShort = 0;
                    if (!Int16.TryParse(value.ToString().Trim(), out valueShort))
                        throw new Exception("El indicador de servicio debe ser numérico, entero y menor a 32000");
                    if (valueShort < 0)
                        throw new Exception("El indicador de servicio no debe ser menor que cero.");
                    // Only one digit fits, so the codes stored run from 0 to 9. " 5 " is trimmed
                    // and stored as the int 5.
                    if (valueShort.ToString().Length > columnLength)
                        throw new Exception("El indicador de servicio no puede tener más de " + columnLength.ToString() + " dígitos.");

                    _IndicadorServicio = (int)valueShort;
                }
            }
        }
        public object TipoDespacho
        {
            get
            {
                // Reading the property writes DBNull into an unset field. After that, the
                // transport setters see DBNull and skip their Cliente_Retira check; before that
                // read, they see null, which converts to 0.
                if (_TipoDespacho == null)
                    _TipoDespacho = DBNull.Value;
                return _TipoDespacho;
            }
            set
            {
                string tipoDespachoInvalid = "El tipo de despacho no es un valor válido para Tipos.TipoDespacho.";

                // Null, DBNull and "null" in any letter case clear the dispatch type. Unlike
                // FormaPago, text made only of spaces also clears it instead of failing.
                if (!(value != null && value != DBNull.Value) || value.ToString().Equals("null", StringComparison.OrdinalIgnoreCase))
                {
                    _TipoDespacho = DBNull.Value;
                    return;
                }
                if (value.ToString().Trim() == string.Empty)
                {
                    _TipoDespacho = DBNull.Value;
                    return;
                }

                try
                {
                    string input = value.ToString().Trim();
                    object resolved = null;

                    // 1) Si ya viene siendo del tipo correcto, se usa directo
                    if (value is dte.Tipos.TipoDespacho)
                        resolved = value;

                    // 2) ¿Es un número válido del enum? mapear por valor
                    if (resolved == null)
                    {
                        // A declared number is mapped to its member. An undeclared number falls
                        // through to the name and description checks.
                        if (int.TryParse(input, out int ordinal))
                        {
                            if (Enum.IsDefined(typeof(dte.Tipos.TipoDespacho), ordinal))
                                resolved = Enum.ToObject(typeof(dte.Tipos.TipoDespacho), ordinal);
                        }
                    }

                    // 3) ¿Coincide con el nombre interno del enum?
                    if (resolved == null)
                    {
                        foreach (dte.Tipos.TipoDespacho item in Enum.GetValues(typeof(dte.Tipos.TipoDespacho)))
                        {
                            if (string.Equals(item.ToString(), input, StringComparison.OrdinalIgnoreCase))
                            {
                                resolved = item;
                                break;
                            }
                        }
                    }

                    // 4) ¿Coincide con la descripción (DescriptionAttribute)?
                    if (resolved == null)
                    {
                        foreach (dte.Tipos.TipoDespacho item in Enum.GetValues(typeof(dte.Tipos.TipoDespacho)))
                        {
                            FieldInfo fi = typeof(dte.Tipos.TipoDespacho).GetField(item.ToString());
                            if (fi != null)
                            {
                                DescriptionAttribute da =
                                    (DescriptionAttribute)Attribute.GetCustomAttribute(fi, typeof(DescriptionAttribute));

                                if (da != null && string.Equals(da.Description, input, StringComparison.OrdinalIgnoreCase))
                                {
                                    resolved = item;
                                    break;
                                }
                            }
                        }
                    }

                    // Si se logró resolver el valor
                    if (resolved != null)
                    {
                        // The field always holds the enum type or DBNull. The transport setters
                        // convert it with Convert.ToInt32 when it is not DBNull.
                        _TipoDespacho = (dte.Tipos.TipoDespacho)resolved;
                        return;
                    }

                    // Si no se encontró nada válido
                    throw new Exception(tipoDespachoInvalid);
                }
                catch (Exception ex)
                {
                    // Every other exception is replaced by the invalid-value message, so callers
                    // get one message for any failure.
                    if (ex.Message == tipoDespachoInvalid)
                        throw;
                    throw new Exception(tipoDespachoInvalid);
                }
            }
        }
        public object RutTransportista
        {
            get
            {
                if (_RutTransportista == null)
                    _RutTransportista = DBNull.Value;
                return _RutTransportista;
            }
            set
            {
                // The glosa check compares Cuenta_Cliente by its enum name but Cuenta_Facturador
                // by its description. Both comparisons are exact and case-sensitive.
                int columnLength = 15;

                // Checks run in order: null, DBNull and "null" clear; glosa text clears; a
                // Cliente_Retira dispatch clears. Anything else must be a non-empty valid rut of
                // at most 15 characters.
                if (value == null)
                    _RutTransportista = DBNull.Value;
                else
                if (value.ToString().Equals("null") || value == DBNull.Value)
                    _RutTransportista = DBNull.Value;
                else
                if (value.ToString() == Tipos.GlosaTransporte.Cuenta_Cliente.ToString() || value.ToString() == Tipos.GetDescription(Tipos.GlosaTransporte.Cuenta_Facturador))
                    _RutTransportista = DBNull.Value;
                else
                if (this._TipoDespacho != DBNull.Value && Convert.ToInt32(this._TipoDespacho) == (int)Tipos.TipoDespacho.Cliente_Retira)
                    _RutTransportista = DBNull.Value;
                else
                {
                    if (value.ToString() == string.Empty)
                        throw new Exception("El Rut del transportista no puede estar vacío.");
                    if (value.ToString().Length > columnLength)
                        throw new Exception("El Rut del transportista no puede tener más de " + columnLength.ToString() + " carácteres"); 

                    // S_Rut.Validar receives the untrimmed text, while FormatearRut gets the
                    // trimmed text. The stored value is therefore the formatted form, not the
                    // input.
                    S_Rut rutValidator = new S_Rut();
                    if (!rutValidator.Validar(value.ToString()))
                        throw new Exception("El Rut del transportista es incorrecto.");

                    _RutTransportista = Utilidades.FormatearRut(value.ToString().Trim());
                }

            }
        }
        public object Chofer
        {
            get
            {
                if (_Chofer == null)
                    _Chofer = DBNull.Value;
                return _Chofer;
            }
            set
            {

                // Same order as RutTransportista: glosa text or a Cliente_Retira dispatch clears
                // the name. Otherwise it is required and at most 30 characters, measured before
                // trimming.
                int columnLength = 30;
                if (value == null)
                    _Chofer = DBNull.Value;
                else
                if (value.ToString().Equals("null") || value == DBNull.Value)
                    _Chofer = DBNull.Value;
                else
                if (value.ToString() == Tipos.GlosaTransporte.Cuenta_Cliente.ToString() || value.ToString() == Tipos.GetDescription(Tipos.GlosaTransporte.Cuenta_Facturador))
                    _Chofer = DBNull.Value;
                else
                if (this._TipoDespacho != DBNull.Value && Convert.ToInt32(this._TipoDespacho) == (int)Tipos.TipoDespacho.Cliente_Retira)
                    _Chofer = DBNull.Value;
                else
                {
                    if (value.ToString() == string.Empty)
                        throw new Exception("El nombre del chofer no puede estar vacío.");
                    if (value.ToString().Length > columnLength)
                        throw new Exception("El nombre del chofer no puede tener más de " + columnLength.ToString() + " carácteres"); 
                    _Chofer = value.ToString().Trim();

                }
            }
        }
        public object RutChofer
        {
            get
            {
                if (_RutChofer == null)
                    _RutChofer = DBNull.Value;
                return _RutChofer;
            }
            set
            {
                // Same checks as RutTransportista, applied to the driver's rut: at most 15
                // characters, validated with S_Rut, and stored formatted.
                int columnLength = 15;

                if (value == null)
                    _RutChofer = DBNull.Value;
                else
                if (value.ToString().Equals("null") || value == DBNull.Value)
                    _RutChofer = DBNull.Value;
                else
                if (value.ToString() == Tipos.GlosaTransporte.Cuenta_Cliente.ToString() || value.ToString() == Tipos.GetDescription(Tipos.GlosaTransporte.Cuenta_Facturador))
                    _RutChofer = DBNull.Value;
                else
                if (this._TipoDespacho != DBNull.Value && Convert.ToInt32(this._TipoDespacho) == (int)Tipos.TipoDespacho.Cliente_Retira)
                    _RutChofer = DBNull.Value;
                else
                {
                    if (value.ToString() == string.Empty)
                        throw new Exception("El Rut del chofer no puede estar vacío.");
                    if (value.ToString().Length > columnLength)
                        throw new Exception("El Rut del chofer no puede tener más de " + columnLength.ToString() + " carácteres");

                    S_Rut rutValidator = new S_Rut();
                    if (!rutValidator.Validar(value.ToString()))
                        throw new Exception("El Rut del chofer es incorrecto.");

                    _RutChofer = Utilidades.FormatearRut(value.ToString().Trim());
                }
            }
        }
        public object Patente
        {
            get
            {
                if (_Patente == null)
                    _Patente = DBNull.Value;
                return _Patente;
            }
            set
            {
                // Unlike the other transport fields, glosa text is kept: the original value is
                // stored as given, without the 8-character check or trimming. A Cliente_Retira
                // dispatch still clears it.
                int columnLength = 8;

                if (value == null)
                    _Patente = DBNull.Value;
                else
                if (value.ToString().Equals("null") || value == DBNull.Value)
                    _Patente = DBNull.Value;
                else
                if (value.ToString() == Tipos.GlosaTransporte.Cuenta_Cliente.ToString() || value.ToString() == Tipos.GetDescription(Tipos.GlosaTransporte.Cuenta_Facturador))
                    _Patente = value;
                else
                if (this._TipoDespacho != DBNull.Value && Convert.ToInt32(this._TipoDespacho) == (int)Tipos.TipoDespacho.Cliente_Retira)
                    _Patente = DBNull.Value;
                else
                {
                    if (value.ToString() == string.Empty)
                        throw new Exception("La patente del transporte no puede estar vacía.");
                    if (value.ToString().Length > columnLength)
                        throw new Exception("La patente del transporte no puede tener más de " + columnLength.ToString() + " carácteres"); 
                    _Patente = value.ToString().Trim();
                }
            }
        }
        public object PatenteCarro
        {
            get
            {
                if (_PatenteCarro == null)
                    _PatenteCarro = DBNull.Value;
                return _PatenteCarro;
            }
            set
            {
                // Empty text clears this plate, so it is optional. Glosa text is stored as given,
                // as in Patente, and other text may have at most 8 characters, counted before
                // trimming.
                int columnLength = 8;

                if (value == null)
                    _PatenteCarro = DBNull.Value;
                else
                if (value.ToString().Equals("null") || value == DBNull.Value)
                    _PatenteCarro = DBNull.Value;
                else
                if (value.ToString() == string.Empty)
                    _PatenteCarro = DBNull.Value;
                else
                if (value.ToString() == Tipos.GlosaTransporte.Cuenta_Cliente.ToString() || value.ToString() == Tipos.GetDescription(Tipos.GlosaTransporte.Cuenta_Facturador))
                    _PatenteCarro = value;
                else
                if (this._TipoDespacho != DBNull.Value && Convert.ToInt32(this._TipoDespacho) == (int)Tipos.TipoDespacho.Cliente_Retira)
                    _PatenteCarro = DBNull.Value;
                else
                {
                    if (value.ToString().Length > columnLength)
                        throw new Exception("La patente del carro no puede tener más de " + columnLength.ToString() + " carácteres");
                    _PatenteCarro = value.ToString().Trim();

                }
            }
        }
        public object FechaSalida
        {
            get
            {
                if (_FechaSalida == null)
                    _FechaSalida = DBNull.Value;
                return _FechaSalida;
            }
            // Glosa text or a customer pickup clears the date. In every other case the date is
            // required and is read as dd-mm-aaaa or in the current culture.
            set
            {
                if (value == null)
                    _FechaSalida = DBNull.Value;
                else
                if (value.ToString().Equals("null") || value == DBNull.Value)
                    _FechaSalida = DBNull.Value;
                else
                if (value.ToString() == Tipos.GlosaTransporte.Cuenta_Cliente.ToString() || value.ToString() == Tipos.GetDescription(Tipos.GlosaTransporte.Cuenta_Facturador))
                    _FechaSalida = DBNull.Value;
                else
                if (this._TipoDespacho != DBNull.Value && Convert.ToInt32(this._TipoDespacho) == (int)Tipos.TipoDespacho.Cliente_Retira)
                    _FechaSalida = DBNull.Value;
                else
                {
                    if (value.ToString() == string.Empty)
                        throw new Exception("La fecha de salida del transporte no puede estar vacía.");
                    try
                    {
                        // Any exception from LeerFecha becomes the plain format Exception below.
                        _FechaSalida = Util.Utilidades.LeerFecha(value);
                    }
                    catch
                    {
                        throw new Exception("La fecha de salida del transporte debe estar en formato dd-mm-aaaa");
                    }

                }

            }
        }
        public object FechaLlegada
        {
            get
            {
                if (_FechaLlegada == null)
                    _FechaLlegada = DBNull.Value;
                return _FechaLlegada;
            }
            set
            {
                // Same rules as FechaSalida: glosa text or a Cliente_Retira dispatch clears the
                // date. Otherwise it is required and parsed with LeerFecha.
                if (value == null)
                    _FechaLlegada = DBNull.Value;
                else
                if (value.ToString().Equals("null") || value == DBNull.Value)
                    _FechaLlegada = DBNull.Value;
                else
                if (value.ToString() == Tipos.GlosaTransporte.Cuenta_Cliente.ToString() || value.ToString() == Tipos.GetDescription(Tipos.GlosaTransporte.Cuenta_Facturador))
                    _FechaLlegada = DBNull.Value;
                else
                if (this._TipoDespacho != DBNull.Value && Convert.ToInt32(this._TipoDespacho) == (int)Tipos.TipoDespacho.Cliente_Retira)
                    _FechaLlegada = DBNull.Value;
                else
                {
                    if ( value.ToString() == string.Empty)
                        throw new Exception("La fecha de llegada del transporte no puede estar vacía.");
                    try
                    {
                        _FechaLlegada = Util.Utilidades.LeerFecha(value);
                    }
                    catch
                    {
                        throw new Exception("La fecha de llegada del transporte debe estar en formato dd-mm-aaaa");
                    }

                }

            }
        }

        /// <summary>
        /// Each instance starts with its own empty list. The public setter can replace it, even
        /// with null, so a reader cannot assume a list is present.
        /// </summary>
        public List<Obj_Factura_DetalleFactura> DetallesFactura { get; set; } = new List<Obj_Factura_DetalleFactura>();

        /// <summary>
        /// Same rule as DetallesFactura: each instance starts with an empty list that the setter
        /// can replace.
        /// </summary>
        public List<Obj_Factura_DocumentosReferencia> Referencias { get; set; } = new List<Obj_Factura_DocumentosReferencia>();
        /// <summary>
        /// Same rule: an empty list per instance, replaceable through the setter.
        /// </summary>
        public List<Obj_Factura_ImpuestosRetenciones> ImpuestosRetenciones { get; set; } = new List<Obj_Factura_ImpuestosRetenciones>();

        /// <summary>
        /// Same rule: an empty list per instance, replaceable through the setter.
        /// </summary>
        public List<Obj_Factura_DescuentosRecargos> DescuentosRecargos { get; set; } = new List<Obj_Factura_DescuentosRecargos>();
    }
}
