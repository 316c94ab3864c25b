/*
 * Holds the header, transport and line-item data of a dispatch guide in object-typed properties.
 * Their setters check and normalise each incoming value, which mostly arrives as text, and their
 * getters return DBNull.Value for anything unset. Many setters treat null, DBNull and the text
 * "null" as a clear, enforce a length or digit limit, and reject bad input with an S_Excepcion or
 * Exception carrying a Spanish message. Several setters hand the value to another object
 * (Obj_DatosComunes, Obj_Producto, Obj_InvIngreso, Obj_EnvioDTE, S_Rut) and keep what it accepts.
 * The transport setters read the stored dispatch type, so TipoDespacho must be assigned before
 * them for the Cliente_Retira rule to apply.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using dte;
using Util;

namespace Obj_Produccion
{
    /// <summary>
    /// Clase que almacena los atributos referentes a las guías de despacho.
    /// </summary>
    public class Obj_GuiaDespacho
    {
        /// <summary>
        /// Each backing field is typed object so it can hold a parsed value, DBNull.Value once
        /// cleared, or null while never assigned. Every getter reports null as DBNull.Value, but
        /// only some write DBNull.Value back into the field, and that difference matters where
        /// other setters compare a field with DBNull.Value.
        /// </summary>
        private object NUMERO_GUIA,
        FECHA,
        DIRECCION_DESPACHO,
        COMUNA_DESPACHO,
        NETO,
        IVA,
        OTROS_IMPUESTOS,
        TOTAL,
        TIPO_GUIA,
        FECHA_IMPRESION,
        OBSERVACION,
        DESCRIPCION,
        CANTIDAD,
        PRECIO_UNITARIO,
        PRECIO_LISTA,
        ELECTRONICA,
        VIGENTE,
        TRASPASO,
        FECHA_DEVOLUCION,
        MOTIVO_DEVOLUCION,
        _TemperaturaVehiculo,
        _HoraSalida,
        _EmpresaVendedora,
        _NumeroFacturaVendedora,
        _CodFormato,
        _CodTrazabilidad,
        _TemperaturaDespacho;
        /// <summary>
        /// Shared helper that is replaced on every TipoDT or TipoGuia assignment; the TipoDT getter
        /// also tests it, so it is part of that property's state as well as a validator.
        /// </summary>
        Obj_DatosComunes dc;
        object _Pendiente;
        object _TemperaturaCliente;
        object _TipoDespacho;
        /// <summary>
        /// Holds the guide's XML as text once assigned. The DTE getter may rewrite it with a
        /// declaration, which changes what DTE_SinDeclaracion later returns.
        /// </summary>
        object _DTE;
        object _TED;
        object _CodEnvioDTE;
        object _PrecioReferencia;
        object _CantidadReferencia;
        object _UnidadMedidaReferencia;
        object _FechaNotaPedido;
        object _NotaPedido;
        object _FechaOC;
        object _OrdenCompra;
        object _Tamano;
        object _UnidadMedida;
        object _PesoBruto;
        object _Impuesto;
        object _TipoDT;
        object _Chofer;
        object _NumeroPallet;
        object _Cajas;
        object _CodGuia;
        object _FechaSalida;       
        object _FechaLlegada;
        object _RutTransportista;
        object _RutChofer;
        object _Patente;
        object _PatenteCarro;

        /// <summary>
        /// Captured once from the current culture when the object is created. The numeric setters
        /// rewrite "." (and in some setters also ",") into this separator before splitting and
        /// parsing, so decimal.Parse, which also reads the current culture, sees text in the form
        /// it expects.
        /// </summary>
        string separador = System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator;
        /// <summary>
        /// Defaults to false. It is read by the CodGuia, FechaLlegada and Patente setters to let
        /// empty text through instead of throwing, and passed on to Obj_DatosComunes by TipoDT;
        /// nothing outside the constructor assigns it.
        /// </summary>
        bool permiteValoresVacios = false;

        /// <summary>
        /// An object built this way rejects empty text wherever permiteValoresVacios is checked.
        /// </summary>
        public Obj_GuiaDespacho()
        {
            // constructor por defecto.
        }

        /// <summary>
        /// Passing true relaxes the empty-text checks for the lifetime of the object, since the
        /// flag is set only here.
        /// </summary>
        public Obj_GuiaDespacho(bool permiteValoresVacios)
        {
            this.permiteValoresVacios = permiteValoresVacios;
        }

        #region Propiedades

        /// <summary>
        /// Obtiene o establece el código único de la guía de despacho (rut + el código único auto correlativo)
        /// </summary>
        public object CodGuia
        {
            // An unset code is written back as DBNull.Value on first read, so the field is never
            // null after the getter has run once.
            get
            {
                if (_CodGuia == null) _CodGuia = DBNull.Value;
                return _CodGuia;
            }

            set
            {
                // The code must be a whole number of at most 18 digits; 18 digits fit in the
                // decimal it is stored as, and any decimal part, even ".0", fails the
                // zero-decimals limit.
                const int maxEnteros = 18;
                const int maxDecimales = 0;
                const string excepcionVacia = "El código de la guía de despacho no puede estar vacío.";
                string excepcionMaxEnteros = "El código de la guía de despacho no puede tener más de " + maxEnteros + " enteros.";
                string excepcionMaxDecimales = "El código de la guía de despacho no puede tener más de " + maxDecimales + " decimales";
                const string excepcionNumerico = "El código de la guía de despacho debe ser numérico.";
                const string excepcionCero = "El código de la guía de despacho no puede ser menor que cero.";

                int maxEnterosActual = 0;
                int maxDecimalesActual = 0;

                // null, DBNull.Value and the text "null" always clear the code, while an empty
                // string clears it only when permiteValoresVacios is true. The non-short-circuit |
                // and & evaluate both sides, so value.ToString() runs even for DBNull, whose text
                // is empty.
                if (value == null) _CodGuia = DBNull.Value;
                else if (value.ToString().Equals("null") | value == DBNull.Value)
                    _CodGuia = DBNull.Value;
                else if (permiteValoresVacios & value.ToString() == string.Empty)
                    _CodGuia = DBNull.Value;
                else
                {
                    // Reached with an empty string only when empty values are not allowed, because
                    // the branch above already handled the allowed case.
                    if (!permiteValoresVacios & value.ToString() == string.Empty) throw new Exception(excepcionVacia);

                    string negativo = string.Empty;
                    // The minus sign is removed before the digits are counted, so it never counts
                    // as an integer digit, and is restored for parsing: "-5" counts 1 digit,
                    // parses to -5 and is then rejected by the negative check.
                    if (value.ToString().StartsWith("-"))
                    {
                        value = value.ToString().Replace("-", "");
                        negativo = "-";
                    }
                    // A dot or comma becomes the separator. For example, with "," as separator,
                    // "1.000" becomes "1,000", which is split into "1" and "000": 1 integer digit
                    // and 3 decimals, which is more than the 0 allowed here.
                    value = System.Text.RegularExpressions.Regex.Replace(value.ToString(), @"[.,]", separador);
                    string[] temp = value.ToString().Split(separador.ToCharArray());
                    // Only the first two pieces are measured: piece 0 is the integer part, piece 1
                    // the decimal part. Text with no separator gives one piece, so the decimal
                    // count stays 0.
                    if (temp.GetLength(0) > 0) maxEnterosActual = temp[0].Length;
                    if (temp.GetLength(0) > 1) maxDecimalesActual = temp[1].Length;

                    if (maxEnterosActual > maxEnteros) throw new Exception(excepcionMaxEnteros);
                    if (maxDecimalesActual > maxDecimales) throw new Exception(excepcionMaxDecimales);
                    try
                    {
                        // decimal.Parse reads the current culture, whose separator the text was
                        // converted to above; "000123" parses to 123, so leading zeros are dropped
                        // from the stored value.
                        decimal cod = decimal.Parse(negativo + value.ToString());
                        // This Exception is not a FormatException, so the catch below lets it
                        // through with the negative-value message instead of replacing it with the
                        // numeric one.
                        if (cod < 0) throw new Exception(excepcionCero);
                        _CodGuia = cod;
                    }
                    catch (FormatException)
                    {
                        // Text that passes the digit counts but is not a number, such as "12a",
                        // ends here and is reported as not numeric.
                        throw new Exception(excepcionNumerico);
                    }
                }
            }
        }

        /// <summary>
        /// Obtiene o asigna el número de la guía de despacho
        /// </summary>
        public object NumeroGuia
        {
            get
            {
                // Unlike CodGuia, this getter returns DBNull.Value without storing it, so the
                // field stays null until a value is assigned.
                if (NUMERO_GUIA == null)
                    return DBNull.Value;
                else
                    return NUMERO_GUIA;
            }
            set
            {
                // Only the exact strings "" and "null" are special here: an empty string is an
                // error and "null" clears the number.
                if (value.Equals(""))
                    throw new S_Excepcion("E", "El número de la guía de despacho no debe estar vacío");
                else if (value.Equals("null"))
                    NUMERO_GUIA = DBNull.Value;
                else
                {
                    // The limit is applied to the raw text before parsing. A 10-digit value above
                    // int.MaxValue, such as 3000000000, passes this check, overflows in int.Parse
                    // and is reported as not numeric by the catch below.
                    if (value.ToString().Length > 10)
                        throw new S_Excepcion("E", "El número de la guía de despacho no puede tener más de 10 dígitos");
                    try
                    {
                        int numeroGuia = int.Parse(value.ToString());
                        if (numeroGuia < 0)
                            throw new S_Excepcion("E", "El número de la guía de despacho no debe ser menor que cero");
                        // The number is stored as the text of the parsed int, so "0042" is kept as
                        // "42" and surrounding spaces accepted by int.Parse are dropped.
                        NUMERO_GUIA = numeroGuia.ToString();
                    }
                    catch (Exception ex) when (!(ex is S_Excepcion))
                    {
                        // The exception filter lets S_Excepcion pass untouched, so the
                        // negative-number message survives; format and overflow failures from
                        // int.Parse are the ones converted here.
                        throw new S_Excepcion("E", "El número de la guía de despacho debe ser numérico");
                    }
                }
            }
        }

        /// <summary>
        /// Obtiene o establece el Tipo de Documento Tributario (TipoDT)
        /// </summary>
        public object TipoDT
        {
            get
            {
                // Both dc and _TipoDT must be set. Assigning TipoGuia also creates dc but leaves
                // _TipoDT null, so this getter still returns DBNull.Value until TipoDT itself is
                // assigned.
                if (dc == null || _TipoDT == null)
                    return DBNull.Value;
                else
                    return _TipoDT;
            }
            set
            {
                // Each assignment builds a new Obj_DatosComunes, which checks and normalises the
                // type using this object's permiteValoresVacios. The getter returns DBNull until
                // a type is assigned.
                dc = new Obj_DatosComunes(permiteValoresVacios);
                dc.TipoDT = value;
                _TipoDT = dc.TipoDT;
            }
        }

        /// <summary>
        /// Obtiene o establece el tipo de guía
        /// </summary>
        public object TipoGuia
        {
            get
            {
                if (TIPO_GUIA == null)
                    return DBNull.Value;
                else
                    return TIPO_GUIA;
            }
            set
            {
                // This passes false whatever this object's own permiteValoresVacios is, so the
                // guide type is always checked as if empty values were not allowed; it also
                // replaces the dc that a TipoDT assignment created.
                dc = new Obj_DatosComunes(false);
                dc.TipoGuia = value;
                TIPO_GUIA = dc.TipoGuia;
            }
        }

        /// <summary>
        /// Obtiene o establece el tipo de despacho
        /// </summary>
        public object TipoDespacho
        {
            get
            {
                // Writing DBNull.Value back matters: the transport setters test _TipoDespacho
                // against DBNull.Value, and once this getter has run an unset type no longer
                // reaches Convert.ToInt32 as null.
                if (_TipoDespacho == null) _TipoDespacho = DBNull.Value;
                return _TipoDespacho;
            }
            set
            {
                const string excepcionVacia = "El tipo de despacho no puede estar vacío.";
                const string excepcionDesconocida = "El tipo de despacho no es un valor válido.";

                // null, DBNull and "null" in any letter case clear the type and return before any
                // lookup.
                if (value == null || value == DBNull.Value || value.ToString().Equals("null", StringComparison.OrdinalIgnoreCase))
                {
                    _TipoDespacho = DBNull.Value;
                    return;
                }

                // This test sits outside the try, so whitespace-only text fails with the
                // empty-value message rather than the unknown-value one.
                if (value.ToString().Trim() == string.Empty) throw new Exception(excepcionVacia);

                try
                {
                    string nombreOValorS = value.ToString().Trim();
                    object encontrado = null;

                    // Lookup order is: an enum value passed directly, a defined integer value, the
                    // member name ignoring case, and finally the text of a member's Description
                    // attribute. The first match wins, so text that is a defined number never
                    // reaches the name or description searches.
                    if (value is dte.Tipos.TipoDespacho)
                    {
                        encontrado = value;
                    }
                    else
                    {
                        // Intentar convertir a valor numérico
                        int valorInt;
                        // An integer that is not a defined value leaves encontrado null. Enum
                        // member names cannot be digits, so such text can then still match only
                        // through a Description attribute.
                        if (int.TryParse(nombreOValorS, out valorInt))
                        {
                            if (Enum.IsDefined(typeof(dte.Tipos.TipoDespacho), valorInt))
                                encontrado = Enum.ToObject(typeof(dte.Tipos.TipoDespacho), valorInt);
                        }

                        if (encontrado == null)
                        {
                            // Buscar por nombre exacto
                            foreach (dte.Tipos.TipoDespacho td in Enum.GetValues(typeof(dte.Tipos.TipoDespacho)))
                            {
                                if (string.Equals(td.ToString(), nombreOValorS, StringComparison.OrdinalIgnoreCase))
                                {
                                    encontrado = td;
                                    break;
                                }
                            }
                        }

                        if (encontrado == null)
                        {
                            // Buscar por la descripción (Description) del campo
                            foreach (dte.Tipos.TipoDespacho td in Enum.GetValues(typeof(dte.Tipos.TipoDespacho)))
                            {
                                // GetField looks the member up by name to read its attributes;
                                // members with no Description attribute are skipped.
                                var fi = typeof(dte.Tipos.TipoDespacho).GetField(td.ToString());
                                if (fi != null)
                                {
                                    var desc = (System.ComponentModel.DescriptionAttribute)Attribute.GetCustomAttribute(fi, typeof(System.ComponentModel.DescriptionAttribute));
                                    if (desc != null && string.Equals(desc.Description, nombreOValorS, StringComparison.OrdinalIgnoreCase))
                                    {
                                        encontrado = td;
                                        break;
                                    }
                                }
                            }
                        }
                    }

                    // encontrado holds a boxed enum in every found case, so the cast stores a
                    // typed dte.Tipos.TipoDespacho; the transport setters later turn it back into
                    // a number with Convert.ToInt32.
                    if (encontrado != null)
                        _TipoDespacho = (dte.Tipos.TipoDespacho)encontrado;
                    else
                        throw new Exception(excepcionDesconocida);
                }
                catch (Exception ex)
                {
                    // Only the two known messages are rethrown unchanged; any other failure inside
                    // the try, such as one from reflection, is reported as an unknown type.
                    if (ex.Message == excepcionDesconocida || ex.Message == excepcionVacia)
                        throw;
                    throw new Exception(excepcionDesconocida);
                }
            }
        }

        /// <summary>
        /// Obtiene o establece el indicador de guía electrónica.
        /// </summary>
        public object Electronica
        {
            get
            {
                if (ELECTRONICA == null) return DBNull.Value;
                else return ELECTRONICA;
            }
            set
            {
                // Boolean.Parse accepts only "True" or "False" in any letter case, with
                // surrounding spaces. A bool value works through its ToString, while "1", "" or
                // DBNull.Value, whose text is empty, throw FormatException.
                ELECTRONICA = Boolean.Parse(value.ToString());
            }
        }

        /// <summary>
        /// Obtiene o asigna la fecha de la guía de despacho
        /// </summary>
        public object Fecha
        {
            get
            {
                if (FECHA == null)
                    return DBNull.Value;
                else
                    return FECHA;
            }
            set
            {
                // An empty string is rejected and "null" clears the date. Every other value goes
                // to Utilidades.LeerFecha, and any exception it raises is replaced by the format
                // message below.
                if (value.Equals(""))
                    throw new S_Excepcion("E", "La fecha de la guía de despacho no puede estar vacía");
                else if (value.Equals("null"))
                    FECHA = DBNull.Value;
                else
                {
                    try
                    {
                        // The dd-mm-aaaa format in the message is read day first in any culture;
                        // other forms follow the current culture.
                        FECHA = Util.Utilidades.LeerFecha(value);
                    }
                    catch
                    {
                        throw new S_Excepcion("E", "La fecha de la guía de despacho debe estar en formato dd-mm-aaaa");
                    }
                }
            }
        }

        /// <summary>
        /// Obtiene o asigna la dirección de despacho de la guía.
        /// </summary>
        public object DireccionDespacho
        {
            get
            {
                if (DIRECCION_DESPACHO == null)
                    return DBNull.Value;
                else
                    return DIRECCION_DESPACHO;
            }
            set
            {
                if (value.Equals(""))
                    throw new S_Excepcion("E", "La dirección de la guía de despacho no debe estar vacía");
                else if (value.Equals("null"))
                    DIRECCION_DESPACHO = DBNull.Value;
                else
                {
                    // Length is measured before trimming, so 100 letters plus one trailing space
                    // (101 characters) is rejected even though the trimmed text would fit.
                    if (value.ToString().Length > 100)
                        throw new S_Excepcion("E", "La dirección de la guía de despacho no puede tener más de 100 carácteres");
                    // The address is stored trimmed, so leading and trailing spaces never reach
                    // the stored value.
                    DIRECCION_DESPACHO = value.ToString().Trim();
                }
            }
        }

        /// <summary>
        /// Obtiene o asigna la comuna de despacho de la guía.
        /// </summary>
        public object ComunaDespacho
        {
            get
            {
                if (COMUNA_DESPACHO == null)
                    return DBNull.Value;
                else
                    return COMUNA_DESPACHO;
            }
            set
            {
                if (value.Equals(""))
                    throw new S_Excepcion("E", "La comuna de la guía de despacho no debe estar vacía");
                else if (value.Equals("null"))
                    COMUNA_DESPACHO = DBNull.Value;
                else
                {
                    // As with the address, the 50-character limit applies to the untrimmed text
                    // and the stored value is trimmed.
                    if (value.ToString().Length > 50)
                        throw new S_Excepcion("E", "La comuna de la guía de despacho no puede tener más de 50 carácteres");
                    COMUNA_DESPACHO = value.ToString().Trim();
                }
            }
        }

        /// <summary>
        /// Obtiene o asigna la fecha de salida del transporte
        /// </summary>
        public object FechaSalida
        {
            get
            {
                if (_FechaSalida == null)
                    _FechaSalida = DBNull.Value;
                return _FechaSalida;
            }
            set
            {
                // The date is cleared, not checked, for null, "null", DBNull, the Despachador
                // glosa name, the Cliente glosa description, or a Cliente_Retira dispatch type. If
                // TipoDespacho was never set or read, the field is still null, and
                // Convert.ToInt32(null) yields 0 for that comparison.
                if (value == null) _FechaSalida = DBNull.Value;
                else if (value.ToString().Equals("null") || value == DBNull.Value)
                    _FechaSalida = DBNull.Value;
                else if (value.ToString() == Tipos.GlosaTransporte.Despachador.ToString() || value.ToString() == dte.Tipos.GetDescription(Tipos.GlosaTransporte.Cliente))
                    _FechaSalida = DBNull.Value;
                else if (_TipoDespacho != DBNull.Value && Convert.ToInt32(_TipoDespacho) == (int)Tipos.TipoDespacho.Cliente_Retira) // Si es venta el valor es nulo
                    _FechaSalida = DBNull.Value;
                else
                {
                    // Empty text is rejected here whatever permiteValoresVacios says, unlike
                    // FechaLlegada, which lets it through when empty values are permitted.
                    if (value.ToString() == string.Empty) throw new Exception("La fecha de salida del transporte no puede estar vacía.");
                    try
                    {
                        // Any failure inside LeerFecha, whatever its exception type, is reported
                        // with the dd-mm-aaaa message.
                        _FechaSalida = Util.Utilidades.LeerFecha(value);
                    }
                    catch
                    {
                        throw new Exception("La fecha de salida del transporte debe estar en formato dd-mm-aaaa");
                    }
                }
            }
        }

        /// <summary>
        /// Obtiene o asigna la fecha de llegada del transporte
        /// </summary>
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
                // Same clearing rules as FechaSalida, including the Cliente_Retira test on
                // _TipoDespacho, so TipoDespacho must be assigned before this property for that
                // rule to take effect.
                if (value == null) _FechaLlegada = DBNull.Value;
                else if (value.ToString().Equals("null") || value == DBNull.Value)
                    _FechaLlegada = DBNull.Value;
                else if (value.ToString() == Tipos.GlosaTransporte.Despachador.ToString() || value.ToString() == dte.Tipos.GetDescription(Tipos.GlosaTransporte.Cliente))
                    _FechaLlegada = DBNull.Value;
                else if (_TipoDespacho != DBNull.Value && Convert.ToInt32(_TipoDespacho) == (int)Tipos.TipoDespacho.Cliente_Retira)
                    _FechaLlegada = DBNull.Value;
                else
                {
                    // With permiteValoresVacios true, an empty string is not stopped here and goes
                    // on to LeerFecha, so the result then depends on how that method handles empty
                    // text.
                    if (!permiteValoresVacios && value.ToString() == string.Empty) throw new Exception("La fecha de llegada del transporte no puede estar vacía.");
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
        /// Obtiene o asigna el neto de la guía de despacho
        /// </summary>
        public object Neto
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
                // Empty text is rejected. Unlike most setters here, "null" has no branch of its
                // own: it fails parsing and gets the not-numeric message.
                if (value.Equals(""))
                    throw new S_Excepcion("E", "El neto no debe estar vacío");
                try
                {
                    // Int64.Parse uses integer style, which allows no group or decimal separator,
                    // so "1.000" or "10,5" is reported as not numeric; only whole amounts are
                    // accepted.
                    long neto = Int64.Parse(value.ToString());
                    if (neto < 0)
                        throw new S_Excepcion("E", "El neto no debe ser menor que cero");
                    // The amount is stored as the text of the parsed number, so "007" becomes "7".
                    NETO = neto.ToString();
                }
                catch (Exception ex) when (!(ex is S_Excepcion))
                {
                    throw new S_Excepcion("E", "El neto debe ser numérico");
                }
            }
        }

        /// <summary>
        /// Obtiene o asigna el IVA de la guía de despacho
        /// </summary>
        public object Iva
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
                    // Same whole, non-negative rule as Neto: "19" is stored as "19", while "-1"
                    // keeps its negative message through the exception filter.
                    long iva = Int64.Parse(value.ToString());
                    if (iva < 0)
                        throw new S_Excepcion("E", "El IVA no puede ser menor que cero");
                    // Stored as text like Neto, so callers reading Iva get a string, not a number.
                    IVA = iva.ToString();
                }
                catch (Exception ex) when (!(ex is S_Excepcion))
                {
                    throw new S_Excepcion("E", "El IVA debe ser numérico");
                }
            }
        }

        /// <summary>
        /// Obtiene o asigna el total de la guía de despacho
        /// </summary>
        public object Total
        {
            get
            {
                if (TOTAL == null)
                    return DBNull.Value;
                else
                    return TOTAL;
            }
            set
            {
                if (value.Equals(""))
                    throw new S_Excepcion("E", "El total no puede estar vacío");
                try
                {
                    // Total follows the same parsing as Neto and Iva; nothing here checks that it
                    // equals Neto plus Iva plus OtrosImpuestos.
                    long total = Int64.Parse(value.ToString());
                    if (total < 0)
                        throw new S_Excepcion("E", "El total no puede ser menor que cero");
                    // Stored as the text of the parsed long, so leading zeros and surrounding
                    // spaces are dropped.
                    TOTAL = total.ToString();
                }
                catch (Exception ex) when (!(ex is S_Excepcion))
                {
                    throw new S_Excepcion("E", "El total debe ser numérico");
                }
            }
        }

        /// <summary>
        /// Obtiene o asigna el total de los impuestos especiales de la guía de despacho.
        /// </summary>
        public object OtrosImpuestos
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
                // An empty string clears the amount instead of failing. Any other text, including
                // "null", must parse as a non-negative whole number.
                if (value.Equals("")) OTROS_IMPUESTOS = DBNull.Value;
                else
                {
                    try
                    {
                        // Int64.Parse rejects separators here too, so "1.500" is reported as not
                        // numeric.
                        long otrosimp = Int64.Parse(value.ToString());
                        if (otrosimp < 0)
                            throw new S_Excepcion("E", "Otros impuestos no debe ser menor que cero");
                        OTROS_IMPUESTOS = otrosimp.ToString();
                    }
                    catch (Exception ex) when (!(ex is S_Excepcion))
                    {
                        throw new S_Excepcion("E", "Otros impuestos debe ser numérico");
                    }
                }
            }
        }

        /// <summary>
        /// Obtiene o asigna la fecha en que se imprime la guía de despacho.
        /// </summary>
        public object FechaImpresion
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
                // Both an empty string and "null" clear the print date, so the date is optional.
                if (value.Equals(""))
                    FECHA_IMPRESION = DBNull.Value;
                else if (value.Equals("null"))
                    FECHA_IMPRESION = DBNull.Value;
                else
                {
                    try
                    {
                        FECHA_IMPRESION = Util.Utilidades.LeerFecha(value);
                    }
                    catch
                    {
                        throw new S_Excepcion("E", "La fecha de impresión de la guía de despacho debe estar en formato dd-mm-aaaa");
                    }
                }
            }
        }

        /// <summary>
        /// Obtiene o asigna las observaciones de la guía.
        /// </summary>
        public object Observacion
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
                // Only the empty string clears the observation. The text "null" has no special
                // meaning here and is kept as given.
                if (value.Equals(""))
                    OBSERVACION = DBNull.Value;
                else
                {
                    // The 200-character limit is applied before trimming, so trailing spaces count
                    // toward it.
                    if (value.ToString().Length > 200)
                        throw new S_Excepcion("E", "La observación no debe tener más de 200 carácteres");
                    OBSERVACION = value.ToString().Trim();
                }
            }
        }

        /// <summary>
        /// Obtiene o establece el Rut del transportista encargado de llevar la mercancía.
        /// </summary>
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
                const int maxCaracteres = 15;
                // null, "null", DBNull and the two glosa texts clear the RUT. This is the only
                // transport setter that also checks _TipoDespacho for null, so here an unset
                // dispatch type never reaches Convert.ToInt32.
                if (value == null) _RutTransportista = DBNull.Value;
                else if (value.ToString().Equals("null") || value == DBNull.Value)
                    _RutTransportista = DBNull.Value;
                else if (value.ToString() == Tipos.GlosaTransporte.Despachador.ToString() || value.ToString() == dte.Tipos.GetDescription(Tipos.GlosaTransporte.Cliente))
                    _RutTransportista = DBNull.Value;
                else {
                    // Si el tipo de despacho es venta (1), no se requiere rut de transportista
                    if (_TipoDespacho != null && _TipoDespacho != DBNull.Value && Convert.ToInt32(_TipoDespacho) == (int)Tipos.TipoDespacho.Cliente_Retira)
                    {
                        _RutTransportista = DBNull.Value;
                    }
                    else
                    {
                        // Empty text is rejected whatever permiteValoresVacios says, once the
                        // dispatch type is known not to be Cliente_Retira.
                        if (value.ToString() == string.Empty) throw new Exception("El Rut del transportista no puede estar vacío.");
                        // The 15-character limit and S_Rut.Validar both see the untrimmed text;
                        // only the trimmed text is passed to FormatearRut.
                        if (value.ToString().Length > maxCaracteres)
                            throw new Exception("El Rut del transportista no puede tener más de " + maxCaracteres + " carácteres");
                        S_Rut rut = new S_Rut();
                        // A RUT of valid length is still rejected when S_Rut.Validar returns false
                        // for it.
                        if (!rut.Validar(value.ToString())) throw new Exception("El Rut del transportista es incorrecto.");
                        // What is stored is the output of Utilidades.FormatearRut, so the stored
                        // text follows that helper's format rather than the caller's.
                        _RutTransportista = Utilidades.FormatearRut(value.ToString().Trim());
                    }
                }
            }
        }

        /// <summary>
        /// Obtiene o establece el nombre del chofer encargado de llevar la mercancía.
        /// </summary>
        public object Chofer
        {
            get
            {
                if (_Chofer == null) _Chofer = DBNull.Value;
                return _Chofer;
            }
            set
            {
                const int maxCaracteres = 30;
                // Same clearing rules as the other transport setters: null, "null", DBNull, either
                // glosa text, or a Cliente_Retira dispatch type leave the driver empty.
                if (value == null) _Chofer = DBNull.Value;
                else if (value.ToString().Equals("null") || value == DBNull.Value)
                    _Chofer = DBNull.Value;
                else if (value.ToString() == Tipos.GlosaTransporte.Despachador.ToString() || value.ToString() == dte.Tipos.GetDescription(Tipos.GlosaTransporte.Cliente))
                    _Chofer = DBNull.Value;
                else if (_TipoDespacho != DBNull.Value && Convert.ToInt32(_TipoDespacho) == (int)Tipos.TipoDespacho.Cliente_Retira) // Si es venta el valor es nulo
                    _Chofer = DBNull.Value;
                else
                {
                    // An empty name is an error once transport data is required; the 30-character
                    // limit counts untrimmed text.
                    if (value.ToString() == string.Empty) throw new Exception("El nombre del chofer no puede estar vacío.");
                    if (value.ToString().Length > maxCaracteres)
                        throw new Exception("El nombre del chofer no puede tener más de " + maxCaracteres + " carácteres");
                    // The name is stored trimmed, with no further checks on its content.
                    _Chofer = value.ToString().Trim();
                }
            }
        }

        /// <summary>
        /// Obtiene o establece el Rut del chofer encargado de llevar la mercancía.
        /// </summary>
        public object RutChofer
        {
            get
            {
                if (_RutChofer == null) _RutChofer = DBNull.Value;
                return _RutChofer;
            }
            set
            {
                const int maxCaracteres = 15;
                // Clearing follows the same order as Chofer, so a glosa text or a Cliente_Retira
                // dispatch type clears the RUT before any validation runs.
                if (value == null) _RutChofer = DBNull.Value;
                else if (value.ToString().Equals("null") || value == DBNull.Value)
                    _RutChofer = DBNull.Value;
                else if (value.ToString() == Tipos.GlosaTransporte.Despachador.ToString() || value.ToString() == dte.Tipos.GetDescription(Tipos.GlosaTransporte.Cliente))
                    _RutChofer = DBNull.Value;
                else if (_TipoDespacho != DBNull.Value && Convert.ToInt32(_TipoDespacho) == (int)Tipos.TipoDespacho.Cliente_Retira) // Si es venta el valor es nulo
                    _RutChofer = DBNull.Value;
                else
                {
                    if (value.ToString() == string.Empty) throw new Exception("El Rut del chofer no puede estar vacío.");
                    if (value.ToString().Length > maxCaracteres)
                        throw new Exception("El Rut del chofer no puede tener más de " + maxCaracteres + " carácteres");
                    // The driver's RUT goes through the same S_Rut.Validar and FormatearRut steps
                    // as the carrier's, after the empty and 15-character checks.
                    S_Rut rut = new S_Rut();
                    if (!rut.Validar(value.ToString())) throw new Exception("El Rut del chofer es incorrecto.");
                    // Stored in the formatted form returned by FormatearRut, not as typed.
                    _RutChofer = Utilidades.FormatearRut(value.ToString().Trim());
                }
            }
        }

        /// <summary>
        /// Obtiene o establece la patente del vehículo que transporta la mercancía.
        /// </summary>
        public object Patente
        {
            get
            {
                if (_Patente == null) _Patente = DBNull.Value;
                return _Patente;
            }
            set
            {
                const int maxCaracteres = 8;
                // Unlike the other transport setters, the Despachador and Cliente glosa texts are
                // stored as given rather than cleared, so Patente can carry that glosa instead of
                // a plate.
                if (value == null) _Patente = DBNull.Value;
                else if (value.ToString().Equals("null") || value == DBNull.Value)
                    _Patente = DBNull.Value;
                else if (value.ToString() == Tipos.GlosaTransporte.Despachador.ToString() || value.ToString() == dte.Tipos.GetDescription(Tipos.GlosaTransporte.Cliente))
                    _Patente = value;
                else if (_TipoDespacho != DBNull.Value && Convert.ToInt32(_TipoDespacho) == (int)Tipos.TipoDespacho.Cliente_Retira) // Si es venta el valor es nulo
                    _Patente = DBNull.Value;
                else
                {
                    // When empty values are allowed, an empty string passes and is stored as ""
                    // rather than DBNull.Value.
                    if (!permiteValoresVacios && value.ToString() == string.Empty) throw new Exception("La patente del transporte no puede estar vacía.");
                    if (value.ToString().Length > maxCaracteres)
                        throw new Exception("La patente del transporte no puede tener más de " + maxCaracteres + " carácteres");
                    _Patente = value.ToString().Trim();
                }
            }
        }

        /// <summary>
        /// Obtiene o establece la patente del carro que remolca al vehículo que trasnporta la mercancía.
        /// </summary>
        public object PatenteCarro
        {
            get
            {
                if (_PatenteCarro == null) _PatenteCarro = DBNull.Value;
                return _PatenteCarro;
            }
            set
            {
                const int maxCaracteres = 8;
                // An empty string clears the trailer plate before any other test, so this plate is
                // optional even when permiteValoresVacios is false; the glosa texts are stored as
                // given, as in Patente.
                if (value == null) _PatenteCarro = DBNull.Value;
                else if (value.ToString().Equals("null") || value == DBNull.Value)
                    _PatenteCarro = DBNull.Value;
                else if (value.ToString() == string.Empty)
                    _PatenteCarro = DBNull.Value;
                else if (value.ToString() == Tipos.GlosaTransporte.Despachador.ToString() || value.ToString() == dte.Tipos.GetDescription(Tipos.GlosaTransporte.Cliente))
                    _PatenteCarro = value;
                else if (_TipoDespacho != DBNull.Value && Convert.ToInt32(_TipoDespacho) == (int)Tipos.TipoDespacho.Cliente_Retira) // Si es venta el valor es nulo
                    _PatenteCarro = DBNull.Value;
                else
                {
                    // The 8-character limit counts the untrimmed text, so "AB 12 34 " with its
                    // trailing space (9 characters) is rejected.
                    if (value.ToString().Length > maxCaracteres)
                        throw new Exception("La patente del carro no puede tener más de " + maxCaracteres + " carácteres");
                    _PatenteCarro = value.ToString().Trim();
                }
            }
        }

        /// <summary>
        /// Obtiene o establece el indicador de que la guía fue traspasada a la venta.
        /// </summary>
        public object Traspaso
        {
            get
            {
                if (TRASPASO == null) return DBNull.Value;
                else return TRASPASO;
            }
            set
            {
                // Boolean.Parse accepts only "True" or "False" in any letter case; anything else,
                // including an empty string, throws FormatException with no message of this class.
                TRASPASO = Boolean.Parse(value.ToString());
            }
        }

        /// <summary>
        /// Obtiene o establece la temperatura del vehículo que despacho la mercancía.
        /// </summary>
        public object TemperaturaVehiculo
        {
            get
            {
                if (_TemperaturaVehiculo == null) _TemperaturaVehiculo = DBNull.Value;
                return _TemperaturaVehiculo;
            }
            set
            {
                // Three integer digits and two decimals, sign not counted. Because "." and "," are
                // both turned into the separator, "-12.55" and "-12,55" are read alike, while
                // "1.234" has three decimals and fails.
                const int maxEnteros = 3;
                const int maxDecimales = 2;
                string excepcionMaxEnteros = "La temperatura del vehículo no puede tener más de " + maxEnteros + " enteros.";
                string excepcionMaxDecimales = "La temperatura del vehículo no puede tener más de " + maxDecimales + " decimales";
                const string excepcionNumerico = "La temperatura del vehículo debe ser numérica.";

                int maxEnterosActual = 0;
                int maxDecimalesActual = 0;

                if (value == null) _TemperaturaVehiculo = DBNull.Value;
                else if (value.ToString().Equals("null") | value == DBNull.Value)
                    _TemperaturaVehiculo = DBNull.Value;
                else if (value.ToString() == string.Empty)
                    _TemperaturaVehiculo = DBNull.Value;
                else
                {
                    // The sign is stripped before counting, so "-100" counts 3 integers, and
                    // restored for parsing; negative temperatures are accepted here.
                    string negativo = string.Empty;
                    if (value.ToString().StartsWith("-"))
                    {
                        value = value.ToString().Replace("-", "");
                        negativo = "-";
                    }
                    value = System.Text.RegularExpressions.Regex.Replace(value.ToString(), @"[.,]", separador);
                    string[] temp = value.ToString().Split(separador.ToCharArray());
                    if (temp.GetLength(0) > 0) maxEnterosActual = temp[0].Length;
                    if (temp.GetLength(0) > 1) maxDecimalesActual = temp[1].Length;

                    if (maxEnterosActual > maxEnteros) throw new Exception(excepcionMaxEnteros);
                    if (maxDecimalesActual > maxDecimales) throw new Exception(excepcionMaxDecimales);
                    try
                    {
                        // Text with more than one separator, such as "1.2.3", passes the counts
                        // (only the first two pieces are measured) and then fails here as not
                        // numeric.
                        decimal temperatura = decimal.Parse(negativo + value.ToString());
                        _TemperaturaVehiculo = temperatura;
                    }
                    catch (FormatException)
                    {
                        throw new Exception(excepcionNumerico);
                    }
                }
            }
        }

        /// <summary>
        /// Obtiene o establece la hora de salida de la mercancía.
        /// </summary>
        public object HoraSalida
        {
            get
            {
                if (_HoraSalida == null) _HoraSalida = DBNull.Value;
                return _HoraSalida;
            }
            set
            {
                // null, empty text, "null" and DBNull all clear the time; DBNull already falls in
                // the empty-text branch, since its text is empty.
                if (value == null)
                    _HoraSalida = DBNull.Value;
                else if (value.ToString() == string.Empty)
                    _HoraSalida = DBNull.Value;
                else if (value.ToString().Equals("null") | value == DBNull.Value)
                    _HoraSalida = DBNull.Value;
                else
                {
                    try
                    {
                        // DateTime.Parse follows the current culture rather than LeerFecha;
                        // time-only text such as "14:30" gives today's date at that time.
                        _HoraSalida = DateTime.Parse(value.ToString());
                    }
                    catch
                    {
                        throw new Exception("La hora de salida debe estar en formato dd-mm-aaaa");
                    }
                }
            }
        }

        /// <summary>
        /// Obtiene o establece la temperatura de la mercancía al momento de ser despachada al cliente.
        /// </summary>
        public object TemperaturaCliente
        {
            get
            {
                if (_TemperaturaCliente == null) _TemperaturaCliente = DBNull.Value;
                return _TemperaturaCliente;
            }
            set
            {
                const int maxEnteros = 3;
                // Only one decimal is allowed here, so "4,25" fails the decimal count before it is
                // ever parsed.
                const int maxDecimales = 1;
                string excepcionMaxEnteros = "La temperatura del cliente no puede tener más de " + maxEnteros + " enteros.";
                string excepcionMaxDecimales = "La temperatura del cliente no puede tener más de " + maxDecimales + " decimales";
                const string excepcionNumerico = "La temperatura del cliente debe ser numérica.";
                const string excepcionCero = "La temperatura del cliente no puede ser menor que cero.";

                int maxEnterosActual = 0;
                int maxDecimalesActual = 0;

                if (value == null) _TemperaturaCliente = DBNull.Value;
                else if (value.ToString().Equals("null") | value == DBNull.Value)
                    _TemperaturaCliente = DBNull.Value;
                else if (value.ToString() == string.Empty)
                    _TemperaturaCliente = DBNull.Value;
                else
                {
                    string negativo = string.Empty;
                    if (value.ToString().StartsWith("-"))
                    {
                        value = value.ToString().Replace("-", "");
                        negativo = "-";
                    }
                    value = System.Text.RegularExpressions.Regex.Replace(value.ToString(), @"[.,]", separador);
                    string[] temp = value.ToString().Split(separador.ToCharArray());
                    if (temp.GetLength(0) > 0) maxEnterosActual = temp[0].Length;
                    if (temp.GetLength(0) > 1) maxDecimalesActual = temp[1].Length;

                    if (maxEnterosActual > maxEnteros) throw new Exception(excepcionMaxEnteros);
                    if (maxDecimalesActual > maxDecimales) throw new Exception(excepcionMaxDecimales);
                    try
                    {
                        decimal temperatura = decimal.Parse(negativo + value.ToString());
                        // A negative reading is rejected, so "-0.5" fails here although the same
                        // text is valid for TemperaturaVehiculo; the exception is not a
                        // FormatException and escapes the catch below.
                        if (temperatura < 0) throw new Exception(excepcionCero);
                        _TemperaturaCliente = temperatura;
                    }
                    catch (FormatException)
                    {
                        throw new Exception(excepcionNumerico);
                    }
                }
            }
        }

        /// <summary>
        /// Obtiene o establece el nombre de la empresa que realiza la venta final al camabiar de vehículos.
        /// </summary>
        public object EmpresaVendedora
        {
            get
            {
                if (_EmpresaVendedora == null) _EmpresaVendedora = DBNull.Value;
                return _EmpresaVendedora;
            }
            set
            {
                const int maxCaracteres = 100;

                if (value == null) _EmpresaVendedora = DBNull.Value;
                else if (value.ToString().Equals("null") | value == DBNull.Value)
                    _EmpresaVendedora = DBNull.Value;
                else if (value.ToString() == string.Empty)
                    _EmpresaVendedora = DBNull.Value;
                else
                {
                    // The 100-character limit counts the untrimmed text; the stored name is
                    // trimmed.
                    if (value.ToString().Length > maxCaracteres)
                        throw new Exception("La empresa que realiza la venta final no puede tener más de " + maxCaracteres + " carácteres");
                    _EmpresaVendedora = value.ToString().Trim();
                }
            }
        }

        /// <summary>
        /// Obtiene o establece el número de la factura de la empresa que realiza la venta final.
        /// </summary>
        public object NumeroFacturaVendedora
        {
            get
            {
                if (_NumeroFacturaVendedora == null) _NumeroFacturaVendedora = DBNull.Value;
                return _NumeroFacturaVendedora;
            }
            set
            {
                const int maxEnteros = 18;
                const int maxDecimales = 0;
                string excepcionMaxEnteros = "El número de la factura de la empresa vendedora no puede tener más de " + maxEnteros + " enteros.";
                string excepcionMaxDecimales = "El número de la factura de la empresa vendedora no puede tener más de " + maxDecimales + " decimales";
                const string excepcionNumerico = "El número de la factura de la empresa vendedora debe ser numérico.";
                const string excepcionCero = "El número de la factura de la empresa vendedora no puede ser menor que cero.";

                int maxEnterosActual = 0;
                int maxDecimalesActual = 0;

                // null, "null", DBNull and empty text all clear the invoice number, so it is
                // optional.
                if (value == null) _NumeroFacturaVendedora = DBNull.Value;
                else if (value.ToString().Equals("null") | value == DBNull.Value)
                    _NumeroFacturaVendedora = DBNull.Value;
                else if (value.ToString() == string.Empty)
                    _NumeroFacturaVendedora = DBNull.Value;
                else
                {
                    string negativo = string.Empty;
                    if (value.ToString().StartsWith("-"))
                    {
                        value = value.ToString().Replace("-", "");
                        negativo = "-";
                    }
                    value = System.Text.RegularExpressions.Regex.Replace(value.ToString(), @"[.,]", separador);
                    string[] temp = value.ToString().Split(separador.ToCharArray());
                    if (temp.GetLength(0) > 0) maxEnterosActual = temp[0].Length;
                    if (temp.GetLength(0) > 1) maxDecimalesActual = temp[1].Length;

                    // A seller invoice number allows 18 integer digits and no decimals. Because
                    // a dot or comma becomes a separator, "12.345" has 3 decimals and is rejected.
                    if (maxEnterosActual > maxEnteros) throw new Exception(excepcionMaxEnteros);
                    if (maxDecimalesActual > maxDecimales) throw new Exception(excepcionMaxDecimales);
                    try
                    {
                        // The negative check after parsing rejects "-5" even though its digit
                        // count passes, because the sign was stripped before counting.
                        decimal nroFactura = decimal.Parse(negativo + value.ToString());
                        if (nroFactura < 0) throw new Exception(excepcionCero);
                        _NumeroFacturaVendedora = nroFactura;
                    }
                    catch (FormatException)
                    {
                        throw new Exception(excepcionNumerico);
                    }
                }
            }
        }

        /// <summary>
        /// Obtiene o establece el DTE de la guía de despacho.
        /// </summary>
        public object DTE
        {
            get
            {
                if (_DTE == null || _DTE == DBNull.Value) return DBNull.Value;
                else
                {
                    // A missing declaration is prepended and written back into the field, so the
                    // first read also changes what DTE_SinDeclaracion returns later. A document that
                    // already has a declaration of its own keeps it.
                    if (!_DTE.ToString().StartsWith("<?xml"))
                        _DTE = "<?xml version=\"1.0\" encoding=\"ISO-8859-1\"?>" + _DTE.ToString();
                    return _DTE;
                }
            }
            set
            {
                // null, "null", DBNull and the empty string all clear the XML. value.Equals
                // compares by type, so only a string "null" or "" matches those tests.
                if (value == null) _DTE = DBNull.Value;
                else if (value.Equals("null") | value == DBNull.Value)
                    _DTE = DBNull.Value;
                else if (value.Equals(""))
                    _DTE = DBNull.Value;
                else
                {
                    // A string is parsed with whitespace preserved. Malformed XML makes LoadXml
                    // throw XmlException, which is not caught here and reaches the caller with the
                    // field unchanged.
                    XmlDocument doc = new XmlDocument();
                    // A passed XmlDocument replaces this new one, so its own PreserveWhitespace
                    // setting decides the whitespace kept in the stored OuterXml.
                    doc.PreserveWhitespace = true;
                    // Validamos que el Xml se cargue sin problemas
                    if (value.GetType() == typeof(XmlDocument)) doc = (XmlDocument)value;
                    else doc.LoadXml(value.ToString());
                    // Guardamos el XmlDocument completo
                    _DTE = doc.OuterXml;
                }
            }
        }

        /// <summary>
        /// Obtiene el DTE de la guía sin la declaración XML.
        /// </summary>
        public object DTE_SinDeclaracion
        {
            get
            {
                // Only a never-assigned field throws. After a clearing assignment the field is
                // DBNull.Value, whose text is empty and contains no declaration, so DBNull.Value
                // itself is returned.
                if (_DTE == null) throw new Exception("Error al obtener el XML DTE, debe establecer el valor de DTE antes de continuar");
                // Only this exact ISO-8859-1 declaration is removed, every occurrence of it; a
                // declaration with other attributes, such as another encoding, stays in the
                // returned text.
                if (_DTE.ToString().Contains("<?xml version=\"1.0\" encoding=\"ISO-8859-1\"?>"))
                    return _DTE.ToString().Replace("<?xml version=\"1.0\" encoding=\"ISO-8859-1\"?>", "");
                else
                    return _DTE;
            }
        }

        /// <summary>
        /// Obtiene o establece el timbre electrónico de la guía de despacho.
        /// </summary>
        public object TED
        {
            get
            {
                if (_TED == null) return DBNull.Value;
                else return _TED;
            }
            set
            {
                // Same clearing rules as DTE: null, "null", DBNull and the empty string store
                // DBNull.Value.
                if (value == null) _TED = DBNull.Value;
                else if (value.Equals("null") | value == DBNull.Value)
                    _TED = DBNull.Value;
                else if (value.Equals(""))
                    _TED = DBNull.Value;
                else
                {
                    try
                    {
                        XmlDocument docTed = new XmlDocument();
                        docTed.PreserveWhitespace = true;
                        // This throw is inside the try, so the catch replaces it and the caller
                        // sees the general XML-format message instead.
                        if (value.GetType() == typeof(XmlDocument)) throw new Exception("Error interno, se esperaba un valor de tipo string y se ha entregado un valor de tipo XmlDocument para la propiedad TED");
                        docTed.LoadXml(value.ToString());
                        // The original value, not the parsed document, is stored, so the text is
                        // kept exactly as given, including any declaration or whitespace.
                        _TED = value;
                    }
                    catch
                    {
                        throw new Exception("El timbre electrónico no esta en formato XML.");
                    }
                }
            }
        }

        /// <summary>
        /// Obtiene o establece el código del envío de los DTE's al SII.
        /// </summary>
        public object CodEnvioDTE
        {
            get
            {
                if (_CodEnvioDTE == null) _CodEnvioDTE = DBNull.Value;
                return _CodEnvioDTE;
            }
            set
            {
                // null or an empty string leaves the previous code untouched rather than clearing
                // it, so once set this code can only be replaced by another non-empty value.
                if (value != null)
                    if (value.ToString() != string.Empty)
                    {
                        // A throwaway Obj_EnvioDTE runs its own CodEnvioDTE setter on the value,
                        // so any check there applies here; that object is then discarded and the
                        // raw value is stored.
                        Obj_EnvioDTE objEnvioDTE = new Obj_EnvioDTE();
                        objEnvioDTE.CodEnvioDTE = value;
                        _CodEnvioDTE = value;
                    }
            }
        }

        /// <summary>
        /// Obtiene o establece si la guía está vigente (es decir, si no ha sido objeto de nota de crédito)
        /// </summary>
        public object Vigente
        {
            get
            {
                if (VIGENTE == null) return DBNull.Value;
                else return VIGENTE;
            }
            set
            {
                // Same parsing as Electronica and Traspaso: only "True" or "False" text is
                // accepted, and anything else throws FormatException.
                VIGENTE = bool.Parse(value.ToString());
            }
        }

        /// <summary>
        /// Obtiene o establece el número de la orden de compra.
        /// </summary>
        public object OrdenCompra
        {
            get
            {
                if (_OrdenCompra == null) return DBNull.Value;
                else return _OrdenCompra;
            }
            set
            {
                // null, "null", DBNull and the empty string clear the purchase order number, so it
                // is optional.
                if (value == null) _OrdenCompra = DBNull.Value;
                else if (value.Equals("null") | value == DBNull.Value)
                    _OrdenCompra = DBNull.Value;
                else if (value.Equals(""))
                    _OrdenCompra = DBNull.Value;
                else
                {
                    // The limit is 20 characters of untrimmed text; the number is kept as text, so
                    // letters and dashes are allowed.
                    if (value.ToString().Length > 20)
                        throw new Exception("La orden de compra no puede tener más de 20 carácteres");
                    _OrdenCompra = value.ToString().Trim();
                }
            }
        }

        /// <summary>
        /// Obtiene o establece la fecha de la orden de compra.
        /// </summary>
        public object FechaOC
        {
            get
            {
                if (_FechaOC == null) _FechaOC = DBNull.Value;
                return _FechaOC;
            }
            set
            {
                // An empty string is tested before "null" and DBNull; all of them clear the date,
                // and any other value must be read by LeerFecha.
                if (value == null) _FechaOC = DBNull.Value;
                else if (value.ToString() == string.Empty) _FechaOC = DBNull.Value;
                else if (value.ToString().Equals("null") | value == DBNull.Value)
                    _FechaOC = DBNull.Value;
                else
                {
                    try
                    {
                        // Any exception from LeerFecha is replaced by the dd-mm-aaaa message
                        // below.
                        _FechaOC = Util.Utilidades.LeerFecha(value);
                    }
                    catch
                    {
                        throw new Exception("la fecha de la OC debe estar en formato dd-mm-aaaa");
                    }
                }
            }
        }

        /// <summary>
        /// Obtiene o establece el número o descripción de la nota de pedido.
        /// </summary>
        public object NotaPedido
        {
            get
            {
                if (_NotaPedido == null) _NotaPedido = DBNull.Value;
                return _NotaPedido;
            }
            set
            {
                // The order note is free text of at most 18 characters, measured before trimming;
                // empty text clears it.
                const int maxCaracteres = 18;
                if (value == null) _NotaPedido = DBNull.Value;
                else if (value.ToString().Equals("null") | value == DBNull.Value)
                    _NotaPedido = DBNull.Value;
                else if (value.ToString() == string.Empty)
                    _NotaPedido = DBNull.Value;
                else
                {
                    // Text exactly 18 characters long is accepted; 19 is rejected even if the
                    // extra character is a trailing space.
                    if (value.ToString().Length > maxCaracteres)
                        throw new Exception("La nota de pedido no puede tener más de " + maxCaracteres + " carácteres");
                    _NotaPedido = value.ToString().Trim();
                }
            }
        }

        /// <summary>
        /// Obtiene o establece la fecha de la nota de pedido.
        /// </summary>
        public object FechaNotaPedido
        {
            get
            {
                if (_FechaNotaPedido == null) _FechaNotaPedido = DBNull.Value;
                return _FechaNotaPedido;
            }
            set
            {
                // Same rules as FechaOC: empty text, null, "null" and DBNull clear the date, other
                // values go through LeerFecha.
                if (value == null) _FechaNotaPedido = DBNull.Value;
                else if (value.ToString() == string.Empty) _FechaNotaPedido = DBNull.Value;
                else if (value.ToString().Equals("null") | value == DBNull.Value)
                    _FechaNotaPedido = DBNull.Value;
                else
                {
                    try
                    {
                        _FechaNotaPedido = Util.Utilidades.LeerFecha(value);
                    }
                    catch
                    {
                        throw new Exception("La fecha de la nota de pedido debe estar en formato dd-mm-aaaa");
                    }
                }
            }
        }

        /// <summary>
        /// Obtiene o establece la descripción item de detalle de la guía.
        /// </summary>
        public object Descripcion
        {
            get
            {
                if (DESCRIPCION == null)
                    return DBNull.Value;
                else
                    return DESCRIPCION;
            }
            set
            {
                // Empty text is an error, since a detail line needs a description. The text "null"
                // has no special meaning here and would be stored as given.
                if (value.Equals(""))
                    throw new S_Excepcion("E", "Debe indicar una descripción para el detalle de la guía.");
                else
                {
                    // The 200-character limit counts the untrimmed text; the stored description is
                    // trimmed.
                    if (value.ToString().Length > 200)
                        throw new S_Excepcion("E", "La descripción del detalle de la guía no debe tener más de 200 carácteres");
                    DESCRIPCION = value.ToString().Trim();
                }
            }
        }

        /// <summary>
        /// Obtiene o asigna la cantidad del item
        /// </summary>
        public object Cantidad
        {
            get
            {
                if (CANTIDAD == null)
                    return DBNull.Value;
                else
                    return CANTIDAD;
            }
            set
            {
                // Eight integer digits and two decimals. Here, unlike the temperature setters, the
                // minus sign is not stripped before counting, but negative values fail the minimum
                // check anyway.
                const int maxEnteros = 8;
                const int maxDecimales = 2;
                const string excepcionVacia = "La cantidad no puede estar vacía.";
                string excepcionMaxEnteros = "La cantidad no puede tener más de " + maxEnteros + " enteros.";
                string excepcionMaxDecimales = "La cantidad no puede tener más de " + maxDecimales + " decimales";
                const string excepcionNumerico = "La cantidad debe ser numérica.";
                const string excepcionMinimo = "La cantidad no puede ser menor que 1.";

                // Before the split, "." is replaced by the culture separator. With "," as
                // separator, "3.5" becomes "3,5": 1 integer digit and 1 decimal, stored as 3.5.
                // A comma is left as it is, unlike the temperature setters.
                value = value?.ToString().Replace(".", separador);
                // Convert.ToString turns a null value into an empty string, so the split and digit
                // count can run before the null check without failing.
                string[] temp = Convert.ToString(value).Split(separador.ToCharArray());
                int maxEnterosActual = 0;
                int maxDecimalesActual = 0;
                if (temp.GetLength(0) > 0) maxEnterosActual = temp[0].Length;
                if (temp.GetLength(0) > 1) maxDecimalesActual = temp[1].Length;

                if (value == null)
                    CANTIDAD = DBNull.Value;
                else if (value.ToString().Equals("null") | value == DBNull.Value)
                    CANTIDAD = DBNull.Value;
                else
                {
                    // An empty string is rejected with its own message before the digit limits are
                    // applied.
                    if (value.ToString().Equals("")) throw new S_Excepcion("E", excepcionVacia);
                    if (maxEnterosActual > maxEnteros)
                        throw new S_Excepcion("E", excepcionMaxEnteros);
                    if (maxDecimalesActual > maxDecimales)
                        throw new S_Excepcion("E", excepcionMaxDecimales);
                    try
                    {
                        decimal cantidad = decimal.Parse(value.ToString());
                        // The minimum is 1, so a quantity of 0.5 is rejected although two decimals
                        // are allowed. This S_Excepcion is not a FormatException and escapes the
                        // catch below.
                        if (cantidad < 1) throw new S_Excepcion("E", excepcionMinimo);
                        CANTIDAD = cantidad;
                    }
                    catch (FormatException)
                    {
                        throw new S_Excepcion("E", excepcionNumerico);
                    }
                }
            }
        }

        /// <summary>
        /// Obtiene o asigna el precio unitario neto del item
        /// </summary>
        public object PrecioUnitarioNeto
        {
            get
            {
                if (PRECIO_UNITARIO == null)
                    return DBNull.Value;
                else
                    return PRECIO_UNITARIO;
            }
            set
            {
                // Eight integer digits and two decimals; unlike Cantidad, there is no lower bound,
                // so zero and negative prices are accepted.
                const int maxEnteros = 8;
                const int maxDecimales = 2;
                const string excepcionVacia = "El precio unitario neto no puede estar vacío.";
                string excepcionMaxEnteros = "El precio unitario neto no puede tener más de " + maxEnteros + " enteros.";
                string excepcionMaxDecimales = "El precio unitario neto no puede tener más de " + maxDecimales + " decimales";
                const string excepcionNumerico = "El precio unitario neto debe ser numérico.";

                // Only "." is replaced and the sign is not stripped, so a minus counts toward the
                // eight integer digits: "-12345678" has 9 characters in piece 0 and is rejected.
                value = value.ToString().Replace(".", separador);
                string[] temp = value.ToString().Split(separador.ToCharArray());
                int maxEnterosActual = 0;
                int maxDecimalesActual = 0;
                if (temp.GetLength(0) > 0) maxEnterosActual = temp[0].Length;
                if (temp.GetLength(0) > 1) maxDecimalesActual = temp[1].Length;

                // Empty text and "null" both fail with the empty-value message, so the price is
                // always required.
                if (value == null | value.ToString().Equals("")) throw new S_Excepcion("E", excepcionVacia);
                if (value.ToString().Equals("null")) throw new S_Excepcion("E", excepcionVacia);
                if (maxEnterosActual > maxEnteros) throw new S_Excepcion("E", excepcionMaxEnteros);
                if (maxDecimalesActual > maxDecimales) throw new S_Excepcion("E", excepcionMaxDecimales);

                try
                {
                    // The price is stored as a decimal, not as text as Neto is.
                    PRECIO_UNITARIO = decimal.Parse(value.ToString());
                }
                catch (FormatException)
                {
                    throw new S_Excepcion("E", excepcionNumerico);
                }
            }
        }

        /// <summary>
        /// Obtiene o asigna el precio de lista del item
        /// </summary>
        public object PrecioLista
        {
            get
            {
                if (PRECIO_LISTA == null)
                    return DBNull.Value;
                else
                    return PRECIO_LISTA;
            }
            set
            {
                // The list price follows the same rules as PrecioUnitarioNeto: eight integers, two
                // decimals, required, and no range check on the value.
                const int maxEnteros = 8;
                const int maxDecimales = 2;
                const string excepcionVacia = "El precio de lista no puede estar vacío.";
                string excepcionMaxEnteros = "El precio de lista no puede tener más de " + maxEnteros + " enteros.";
                string excepcionMaxDecimales = "El precio de lista no puede tener más de " + maxDecimales + " decimales";
                const string excepcionNumerico = "El precio de lista debe ser numérico.";

                // With "," as the culture separator, "1500.5" becomes "1500,5": 4 integers and 1
                // decimal, stored as 1500.5.
                value = value.ToString().Replace(".", separador);
                string[] temp = value.ToString().Split(separador.ToCharArray());
                int maxEnterosActual = 0;
                int maxDecimalesActual = 0;
                if (temp.GetLength(0) > 0) maxEnterosActual = temp[0].Length;
                if (temp.GetLength(0) > 1) maxDecimalesActual = temp[1].Length;

                // A separator-only text such as "." becomes two empty pieces, passes the counts
                // and then fails parsing as not numeric.
                if (value == null | value.ToString().Equals("")) throw new S_Excepcion("E", excepcionVacia);
                if (value.ToString().Equals("null")) throw new S_Excepcion("E", excepcionVacia);
                if (maxEnterosActual > maxEnteros) throw new S_Excepcion("E", excepcionMaxEnteros);
                if (maxDecimalesActual > maxDecimales) throw new S_Excepcion("E", excepcionMaxDecimales);
                try
                {
                    PRECIO_LISTA = decimal.Parse(value.ToString());
                }
                catch (FormatException)
                {
                    throw new S_Excepcion("E", excepcionNumerico);
                }
            }
        }

        /// <summary>
        /// Obtiene o establece el tamaño del producto.
        /// </summary>
        public object Tamano
        {
            get
            {
                if (_Tamano == null) _Tamano = DBNull.Value;
                return _Tamano;
            }
            set
            {
                // A fresh Obj_Producto runs its own Tamano setter and only the value its getter
                // returns is kept; the product object is discarded, so every size rule comes from
                // that class.
                Obj_Producto objProducto = new Obj_Producto();
                objProducto.Tamano = value;
                _Tamano = objProducto.Tamano;
            }
        }

        /// <summary>
        /// Obtiene o establece la unidad de medida del producto.
        /// </summary>
        public object UnidadMedida
        {
            get
            {
                if (_UnidadMedida == null) _UnidadMedida = DBNull.Value;
                return _UnidadMedida;
            }
            set
            {
                // The unit of measure is checked and normalised by Obj_Producto the same way, and
                // only its returned value is stored.
                Obj_Producto objProducto = new Obj_Producto();
                objProducto.UnidadMedida = value;
                _UnidadMedida = objProducto.UnidadMedida;
            }
        }

        /// <summary>
        /// Obtiene o establece el código del formato del producto.
        /// </summary>
        public object CodFormato
        {
            get
            {
                if (_CodFormato == null) _CodFormato = DBNull.Value;
                return _CodFormato;
            }
            set 
            {
                // The format code is also delegated to a throwaway Obj_Producto; an exception from
                // its setter reaches the caller and leaves this field unchanged.
                Obj_Producto objProducto = new Obj_Producto();
                objProducto.CodFormato = value;
                _CodFormato = objProducto.CodFormato;
            }
        }

        /// <summary>
        /// Obtiene o establece el código de trazabilidad (ingreso).
        /// </summary>
        public object CodTrazabilidad
        {
            get
            {
                if (_CodTrazabilidad == null) _CodTrazabilidad = DBNull.Value;
                return _CodTrazabilidad;
            }
            set
            {
                // Obj_InvIngreso is built with true, independent of this object's
                // permiteValoresVacios, and its CodIngreso setter decides what is accepted; the
                // value its getter returns is stored.
                Obj_InvIngreso objIngreso = new Obj_InvIngreso(true);
                objIngreso.CodIngreso = value;
                _CodTrazabilidad = objIngreso.CodIngreso;
            }
        }

        /// <summary>
        /// Obtiene o establece la temperatura de los productos perecibles al ser despachados al vehículo transportador.
        /// </summary>
        public object TemperaturaDespacho
        {
            get
            {
                if (_TemperaturaDespacho == null) _TemperaturaDespacho = DBNull.Value;
                return _TemperaturaDespacho;
            }
            set
            {
                // Three integer digits and two decimals like TemperaturaVehiculo, with the sign
                // not counted and negative readings allowed.
                const int maxEnteros = 3;
                const int maxDecimales = 2;
                string excepcionMaxEnteros = "La temperatura de despacho no puede tener más de " + maxEnteros + " enteros.";
                string excepcionMaxDecimales = "La temperatura de despacho no puede tener más de " + maxDecimales + " decimales";
                const string excepcionNumerico = "La temperatura de despacho debe ser numérica.";

                int maxEnterosActual = 0;
                int maxDecimalesActual = 0;

                // null, "null", DBNull and empty text all clear the reading, so it is optional.
                if (value == null) _TemperaturaDespacho = DBNull.Value;
                else if (value.ToString().Equals("null") | value == DBNull.Value)
                    _TemperaturaDespacho = DBNull.Value;
                else if (value.ToString() == string.Empty)
                    _TemperaturaDespacho = DBNull.Value;
                else
                {
                    string negativo = string.Empty;
                    if (value.ToString().StartsWith("-"))
                    {
                        value = value.ToString().Replace("-", "");
                        negativo = "-";
                    }
                    value = System.Text.RegularExpressions.Regex.Replace(value.ToString(), @"[.,]", separador);
                    string[] temp = value.ToString().Split(separador.ToCharArray());
                    if (temp.GetLength(0) > 0) maxEnterosActual = temp[0].Length;
                    if (temp.GetLength(0) > 1) maxDecimalesActual = temp[1].Length;

                    if (maxEnterosActual > maxEnteros) throw new Exception(excepcionMaxEnteros);
                    if (maxDecimalesActual > maxDecimales) throw new Exception(excepcionMaxDecimales);
                    try
                    {
                        // "-5.25" parses to -5.25 and is kept, because this setter has no negative
                        // check.
                        decimal temperatura = decimal.Parse(negativo + value.ToString());
                        _TemperaturaDespacho = temperatura;
                    }
                    catch (FormatException)
                    {
                        throw new Exception(excepcionNumerico);
                    }
                }
            }
        }

        /// <summary>
        /// Obtiene o establece si el item es un producto pendiente, lo que implica que al imprimir la guía se imprimirá junto al código o la descripción del producto 
        /// la palabra pendiente en negrita.
        /// </summary>
        public object Pendiente
        {
            get
            {
                // Unlike the other getters, this one defaults to false rather than DBNull.Value
                // and stores it, so Pendiente always reads as a bool.
                if (_Pendiente == null) _Pendiente = false;
                return _Pendiente;
            }
            set
            {
                // null and empty text mean false; DBNull.Value also ends here, because its text is
                // empty.
                if (value == null) _Pendiente = false;
                else if (value.ToString() == string.Empty) _Pendiente = false;
                else
                {
                    try
                    {
                        // Boolean.Parse accepts only the words true or false, so "1" or "si" raise
                        // the format message below.
                        _Pendiente = Boolean.Parse(value.ToString());
                    }
                    catch
                    {
                        throw new Exception("El formato de el indicador de producto pendiente es incorrecto.");
                    }
                }
            }
        }

        /// <summary>
        /// Obtiene o establece el número de pallet al que pertenecen los productos
        /// </summary>
        public object NumeroPallet
        {
            get
            {
                if (_NumeroPallet == null) _NumeroPallet = DBNull.Value;
                return _NumeroPallet;
            }
            set
            {
                // The pallet number must be a whole number from 0 up to the Int16 limit of 32767.
                const int maxDigitos = 5;
                if (value == null) _NumeroPallet = DBNull.Value;
                else if (value.ToString().Equals("null") | value == DBNull.Value)
                    _NumeroPallet = DBNull.Value;
                else if (value.ToString() == string.Empty)
                    _NumeroPallet = DBNull.Value;
                else
                {
                    short numeroPallet = 0;
                    // Int16.TryParse fails for numbers above 32767 and for decimals such as
                    // "12.5"; leading zeros are accepted, so "007" becomes 7.
                    if (!Int16.TryParse(value.ToString().Trim(), out numeroPallet))
                        throw new Exception("El número de pallet debe ser numérico, entero y menor a 32000");
                    if (numeroPallet < 0)
                        throw new Exception("El número de pallet no debe ser menor que cero.");
                    if (numeroPallet.ToString().Length > maxDigitos)
                        throw new Exception("El número de pallet no puede tener más de " + maxDigitos + " dígitos.");
                    // The short is widened to int before boxing, so readers of NumeroPallet get an
                    // int, not a short.
                    _NumeroPallet = (int)numeroPallet;
                }
            }
        }

        /// <summary>
        /// Obtiene o establece la cantidad de cajas del pallet al que pertenecen los productos
        /// </summary>
        public object Cajas
        {
            get
            {
                if (_Cajas == null) _Cajas = DBNull.Value;
                return _Cajas;
            }
            set
            {
                const int maxDigitos = 5;
                if (value == null) _Cajas = DBNull.Value;
                else if (value.ToString().Equals("null") | value == DBNull.Value)
                    _Cajas = DBNull.Value;
                else if (value.ToString() == string.Empty)
                    _Cajas = DBNull.Value;
                else
                {
                    short cajas = 0;
                    // Same parsing as NumeroPallet: 40000 boxes or "3.5" fail TryParse and get the
                    // numeric message.
                    if (!Int16.TryParse(value.ToString().Trim(), out cajas))
                        throw new Exception("La cantidad de cajas debe ser numérica, entera y menor a 32000");
                    if (cajas < 0)
                        throw new Exception("La cantidad de cajas no debe ser menor que cero.");
                    if (cajas.ToString().Length > maxDigitos)
                        throw new Exception("La cantidad de cajas no puede tener más de " + maxDigitos + " dígitos.");
                    // Stored as a boxed int, so readers of Cajas get an int.
                    _Cajas = (int)cajas;
                }
            }
        }

        /// <summary>
        /// Obtiene o establece el peso bruto del producto.
        /// </summary>
        public object PesoBruto
        {
            get
            {
                if (_PesoBruto == null) _PesoBruto = DBNull.Value;
                return _PesoBruto;
            }
            set
            {
                // Gross weight is delegated to a throwaway Obj_Producto; only the value its getter
                // returns after its setter ran is kept.
                Obj_Producto objProducto = new Obj_Producto();
                objProducto.PesoBruto = value;
                _PesoBruto = objProducto.PesoBruto;                
            }
        }

        /// <summary>
        /// Obtiene o establece el indicador de cobro de impuestos del producto.
        /// </summary>
        public object Impuesto
        {
            get
            {
                if (_Impuesto == null) _Impuesto = DBNull.Value;
                return _Impuesto;
            }
            set
            {
                // The tax indicator is also delegated to Obj_Producto, so its accepted values and
                // form come from that class.
                Obj_Producto objProducto = new Obj_Producto();
                objProducto.Impuesto = value;
                _Impuesto = objProducto.Impuesto;
            }
        }

        /// <summary>
        /// Obtiene o establece la unidad de medida de referencia.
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
                const int maxCaracteres = 20;
                if (value == null) _UnidadMedidaReferencia = DBNull.Value;
                else if (value.ToString().Equals("null") | value == DBNull.Value)
                    _UnidadMedidaReferencia = DBNull.Value;
                else if (value.ToString() == string.Empty)
                    _UnidadMedidaReferencia = DBNull.Value;
                else
                {
                    // The reference unit is free text of at most 20 characters, counted before
                    // trimming; empty text clears it.
                    if (value.ToString().Length > maxCaracteres)
                        throw new Exception("La unidad de medida de referencia no puede tener más de " + maxCaracteres + " carácteres");
                    _UnidadMedidaReferencia = value.ToString().Trim();
                }
            }
        }

        /// <summary>
        /// Obtiene o establece la cantidad de referencia.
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
                // Eight integer digits and two decimals with the sign stripped before counting,
                // then a negative check after parsing.
                const int maxEnteros = 8;
                const int maxDecimales = 2;
                string excepcionMaxEnteros = "La cantidad de referencia no puede tener más de " + maxEnteros + " enteros.";
                string excepcionMaxDecimales = "La cantidad de referencia no puede tener más de " + maxDecimales + " decimales";
                const string excepcionNumerico = "La cantidad de referencia debe ser numérica.";
                const string excepcionCero = "La cantidad de referencia no puede ser menor que cero.";

                int maxEnterosActual = 0;
                int maxDecimalesActual = 0;

                if (value == null) _CantidadReferencia = DBNull.Value;
                else if (value.ToString().Equals("null") | value == DBNull.Value)
                    _CantidadReferencia = DBNull.Value;
                else if (value.ToString() == string.Empty)
                    _CantidadReferencia = DBNull.Value;
                else
                {
                    string negativo = string.Empty;
                    if (value.ToString().StartsWith("-"))
                    {
                        value = value.ToString().Replace("-", "");
                        negativo = "-";
                    }
                    value = System.Text.RegularExpressions.Regex.Replace(value.ToString(), @"[.,]", separador);
                    string[] temp = value.ToString().Split(separador.ToCharArray());
                    if (temp.GetLength(0) > 0) maxEnterosActual = temp[0].Length;
                    if (temp.GetLength(0) > 1) maxDecimalesActual = temp[1].Length;

                    if (maxEnterosActual > maxEnteros) throw new Exception(excepcionMaxEnteros);
                    if (maxDecimalesActual > maxDecimales) throw new Exception(excepcionMaxDecimales);
                    try
                    {
                        decimal cnt = decimal.Parse(negativo + value.ToString());
                        // A negative value passes the digit counts but is rejected here; zero is
                        // accepted, unlike Cantidad, whose minimum is 1.
                        if (cnt < 0) throw new Exception(excepcionCero);
                        _CantidadReferencia = cnt;
                    }
                    catch (FormatException)
                    {
                        throw new Exception(excepcionNumerico);
                    }
                }
            }
        }

        /// <summary>
        /// Obtiene o establece el precio de referencia.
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
                // Twelve integer digits and four decimals, with the sign stripped before counting
                // and negative values accepted: "-123,4567" counts 3 integers and 4 decimals and
                // is stored as -123.4567.
                const int maxEnteros = 12;
                const int maxDecimales = 4;
                string excepcionMaxEnteros = "El precio de referencia no puede tener más de " + maxEnteros + " enteros.";
                string excepcionMaxDecimales = "El precio de referencia no puede tener más de " + maxDecimales + " decimales";
                const string excepcionNumerico = "El precio de referencia debe ser numérico.";

                int maxEnterosActual = 0;
                int maxDecimalesActual = 0;

                if (value == null) _PrecioReferencia = DBNull.Value;
                else if (value.ToString().Equals("null") | value == DBNull.Value)
                    _PrecioReferencia = DBNull.Value;
                else if (value.ToString() == string.Empty)
                    _PrecioReferencia = DBNull.Value;
                else
                {
                    string negativo = string.Empty;
                    if (value.ToString().StartsWith("-"))
                    {
                        value = value.ToString().Replace("-", "");
                        negativo = "-";
                    }
                    value = System.Text.RegularExpressions.Regex.Replace(value.ToString(), @"[.,]", separador);
                    string[] temp = value.ToString().Split(separador.ToCharArray());
                    if (temp.GetLength(0) > 0) maxEnterosActual = temp[0].Length;
                    if (temp.GetLength(0) > 1) maxDecimalesActual = temp[1].Length;

                    if (maxEnterosActual > maxEnteros) throw new Exception(excepcionMaxEnteros);
                    if (maxDecimalesActual > maxDecimales) throw new Exception(excepcionMaxDecimales);
                    try
                    {
                        decimal prc = decimal.Parse(negativo + value.ToString());
                        // Stored as a decimal; no range check follows, so zero and negative
                        // reference prices are kept.
                        _PrecioReferencia = prc;
                    }
                    catch (FormatException)
                    {
                        throw new Exception(excepcionNumerico);
                    }
                }
            }
        }

        /// <summary>
        /// Detail lines are objects of this same class, filled through its item properties such as
        /// Descripcion, Cantidad and the prices; the list is null until a caller assigns it.
        /// </summary>
        public List<Obj_GuiaDespacho> Detalle { get; set; }

        /// <summary>
        /// obtiene o establece la fecha de devolución
        /// </summary>
        public object FechaDevolucion
        {
            get
            {
                if (FECHA_DEVOLUCION == null)
                    return DBNull.Value;
                else
                    return FECHA_DEVOLUCION;
            }
            set
            {
                // An empty value or "null" clears the return date. Any other text must parse as
                // dd-mm-aaaa or with the current culture.
                if (value.Equals(""))
                    FECHA_DEVOLUCION = DBNull.Value;
                else if (value.Equals("null"))
                    FECHA_DEVOLUCION = DBNull.Value;
                else
                {
                    try
                    {
                        // Any exception from LeerFecha becomes an S_Excepcion, the same type the
                        // header date setters use.
                        FECHA_DEVOLUCION = Util.Utilidades.LeerFecha(value);
                    }
                    catch
                    {
                        throw new S_Excepcion("E", "La fecha de devolución de la guía de despacho debe estar en formato dd-mm-aaaa");
                    }
                }
            }
        }

        /// <summary>
        /// obtiene o establece el motivo de la devolución
        /// </summary>
        public object Motivo
        {
            get
            {
                if (MOTIVO_DEVOLUCION == null)
                    return DBNull.Value;
                else
                    return MOTIVO_DEVOLUCION;
            }
            set
            {
                // Only the empty string clears the reason; the text "null" is kept as given.
                if (value.Equals(""))
                    MOTIVO_DEVOLUCION = DBNull.Value;
                else
                {
                    // The limit of 500 characters is measured before trimming; the stored reason
                    // is trimmed.
                    if (value.ToString().Length > 500)
                        throw new S_Excepcion("E", "El motivo de la devolución no debe tener más de 500 carácteres");
                    MOTIVO_DEVOLUCION = value.ToString().Trim();
                }
            }
        }
        #endregion
    }
}
