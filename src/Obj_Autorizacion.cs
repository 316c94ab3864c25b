/*
 * Holds one folio authorization: its code, document type, first and last folio, date, XML and
 * whether it is in force. Setters validate and convert their input, and most of them map null to
 * DBNull.Value. Getters return DBNull.Value while unset, except XML, which throws until it is set.
 * The code setter depends on the separador field, read from Util.Utilidades when the object is
 * created, to count integer and decimal digits. TipoDT is kept in a private Obj_DatosComunes
 * rather than in a field of its own.
 */
using System;
using System.Xml;

namespace Obj_Produccion
{
    /// <summary>
    /// Guarda la información de una autorización de folios, ya sea rango o individual
    /// </summary>
    public class Obj_Autorizacion
    {

        #region Atributos

        private object _CodAutorizacion;
        public object CodAutorizacion
        {
            get
            {
                if (_CodAutorizacion == null)
                    return DBNull.Value;
                else
                    return _CodAutorizacion;
            }
            set
            {
                if (value == null)
                {
                    _CodAutorizacion = DBNull.Value;
                    return;
                }

                // Cuantos enteros y decimales son
                int cantEnteros = 0;
                int cantDecimales = 0;

                // Parámetros de las validaciones
                int max_enteros = 10;
                int max_decimales = 0;

                // Mensajes de Error
                string msgError = "El código de la autorización no puede estar vacío.";
                string msgErrorEnteros = "El código de la autorización no puede tener más de " + max_enteros.ToString() + " enteros.";
                string msgErrorDecimales = "El código de la autorización no puede tener más de " + max_decimales.ToString() + " decimales";
                string msgErrorTipo = "El código de la autorización debe ser numérico.";
                string msgErrorNegativo = "El código de la autorización no puede ser menor que cero.";

                // Formateo y Validación
                value = value.ToString().Replace(".", separador);
                string[] data = value.ToString().Split(separador.ToCharArray());

                // Every character before the separator counts toward the 10 allowed, including a
                // minus sign, so "12345678901" is refused for length before any parse.
                if (data.GetLength(0) > 0)
                    cantEnteros = data[0].Length;
                if (data.GetLength(0) > 1)
                    cantDecimales = data[1].Length;

                if (value.ToString().Equals("null"))
                    _CodAutorizacion = DBNull.Value;
                else
                {
                    // DBNull.Value is not treated like null in this setter: its text is empty, so
                    // assigning it throws the empty-code message.
                    if (value.ToString().Equals("")) throw new Exception(msgError);
                    if (cantEnteros > max_enteros) throw new Exception(msgErrorEnteros);
                    if (cantDecimales > max_decimales) throw new Exception(msgErrorDecimales);

                    try
                    {
                        // Parsed as decimal rather than int, so 10-digit codes beyond int's range,
                        // such as 9999999999, are accepted and stored as decimal.
                        decimal valor = decimal.Parse(value.ToString());
                        // This plain Exception is thrown inside the try but is not caught, since
                        // only FormatException is; it reaches the caller with the negative-value
                        // message.
                        if (valor < 0) throw new Exception(msgErrorNegativo);
                        _CodAutorizacion = valor;
                    }
                    catch (FormatException)
                    {
                        throw new Exception(msgErrorTipo);
                    }
                }
            }
        }

        /// <summary>
        /// El TipoDT se almacena en un Obj_DatosComunes propio de esta instancia
        /// </summary>
        public object TipoDT
        {
            get
            {
                // No Obj_DatosComunes exists until TipoDT is assigned, so DBNull.Value is returned
                // before that.
                if (dc == null)
                    return DBNull.Value;
                else
                    return dc.TipoDT;
            }
            set
            {
                // Each assignment replaces the Obj_DatosComunes instance.
                dc = new Obj_DatosComunes(false);
                // Validation of the value happens in Obj_DatosComunes. The old instance is already
                // replaced before this assignment, so if it throws, the previously set TipoDT is
                // lost.
                dc.TipoDT = value;
            }
        }

        private object _FolioDesde;
        public object FolioDesde
        {
            get
            {
                if (_FolioDesde == null)
                    return DBNull.Value;
                else
                    return _FolioDesde;
            }
            set
            {
                int max_digitos = 10;
                if (value == null)
                    _FolioDesde = DBNull.Value;
                else if (value.ToString().Equals("null") || value == DBNull.Value)
                    _FolioDesde = DBNull.Value;
                else
                {
                    // This check runs after the DBNull test, so DBNull.Value clears the field here
                    // instead of throwing, unlike CodAutorizacion.
                    if (value.ToString().Equals(""))
                        throw new Exception("El folio desde autorizado no puede estar vacío.");
                    // The limit counts characters of the text, so "3000000000" passes with 10
                    // digits and then overflows in int.Parse, producing the numeric message.
                    if (value.ToString().Length > max_digitos) throw new Exception("El folio desde autorizado no puede tener más de " + max_digitos.ToString() + " dígitos.");

                    try
                    {
                        // Validaciones de Valor
                        int valor = int.Parse(value.ToString());

                        // The negative check throws a plain Exception, which the catch filter lets
                        // through unchanged; FormatException and OverflowException from int.Parse
                        // are replaced by the numeric message.
                        if (valor < 0)
                            throw new Exception("El folio desde autorizado no debe ser menor que cero.");

                        _FolioDesde = valor;
                    }
                    catch (Exception ex) when (ex.GetType() != typeof(Exception))
                    {
                        throw new Exception("El folio desde autorizado debe ser numérico, entero y menor a 2147 millones");
                    }
                }
            }
        }

        private object _FolioHasta;
        public object FolioHasta
        {
            get
            {
                if (_FolioHasta == null)
                    return DBNull.Value;
                else
                    return _FolioHasta;
            }
            set
            {
                // Same rules and limits as FolioDesde, with messages that name the upper folio.
                int max_digitos = 10;
                if (value == null)
                    _FolioHasta = DBNull.Value;
                else if (value.ToString().Equals("null") || value == DBNull.Value)
                    _FolioHasta = DBNull.Value;
                else
                {
                    if (value.ToString().Equals(""))
                        throw new Exception("El folio hasta autorizado no puede estar vacío.");
                    if (value.ToString().Length > max_digitos) throw new Exception("El folio hasta autorizado no puede tener más de " + max_digitos.ToString() + " dígitos.");

                    try
                    {
                        // Validaciones de Valor
                        int valor = int.Parse(value.ToString());

                        if (valor < 0)
                            throw new Exception("El folio hasta autorizado no debe ser menor que cero.");

                        _FolioHasta = valor;
                    }
                    catch (Exception ex) when (ex.GetType() != typeof(Exception))
                    {
                        throw new Exception("El folio hasta autorizado debe ser numérico, entero y menor a 2147 millones");
                    }
                }
            }
        }

        private object _Fecha;
        public object Fecha
        {
            get
            {
                if (_Fecha == null)
                    return DBNull.Value;
                else
                    return _Fecha;
            }
            set
            {
                if (value == null)
                    _Fecha = DBNull.Value;
                else
                {
                    // As in Obj_Archivo.FechaDocumento, the untrimmed empty test comes first;
                    // here, however, the LeerFecha result is stored as returned, not as text.
                    if (value.Equals("")) throw new Exception("La fecha de la autorización no puede estar vacía.");
                    if (value == DBNull.Value | value.Equals("null")) _Fecha = DBNull.Value;
                    else
                    {
                        try
                        {
                            _Fecha = Util.Utilidades.LeerFecha(value);
                        }
                        catch
                        {
                            throw new Exception("La fecha de la autorización debe estar en formato dd-mm-aaaa");
                        }
                    }
                }
            }
        }


        private object _XML;
        public object XML
        {
            get
            {
                // Unlike the other getters, reading XML before a successful set throws instead of
                // returning DBNull.Value.
                if (_XML == null)
                    throw new Exception("Debe proporcionar un documento XML.");

                return _XML;
            }
            set
            {
                try
                {
                    XmlDocument cadena = new XmlDocument();
                    // Clearing XmlResolver keeps LoadXml from fetching external resources, such as
                    // a referenced DTD, while it checks the text.
                    cadena.XmlResolver = null;
                    // The text is parsed only to check that it is well-formed; the original value
                    // is stored, not the XmlDocument.
                    cadena.LoadXml(value.ToString());
                    _XML = value;
                }
                catch
                {
                    // Every failure lands here, including a null value whose ToString throws, so
                    // assigning null gives this message and the field cannot return to unset.
                    throw new Exception("El documento XML no es válido");
                }
            }
        }

        private object _Vigente;
        public object Vigente
        {
            get
            {
                if (_Vigente == null)
                    return DBNull.Value;
                else
                    return _Vigente;
            }
            set
            {
                if (value == null)
                    _Vigente = DBNull.Value;
                else
                {
                    try
                    {
                        // bool.Parse accepts only "true" or "false" in any case, with surrounding
                        // spaces. Inputs such as "1" or "si", or DBNull.Value, whose text is
                        // empty, all reach the format message.
                        _Vigente = bool.Parse(value.ToString());
                    }
                    catch
                    {
                        throw new Exception("El formato de la vigencia es incorrecto.");
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Set by the field initializer, before any setter can run. CodAutorizacion uses it both to
        /// replace "." and to split the text.
        /// </summary>
        string separador = Util.Utilidades.getSeparadorDecimales();
        public Obj_Autorizacion() { }

        /// <summary>
        /// Assigned only by the TipoDT setter and null until then.
        /// </summary>
        Obj_DatosComunes dc;
    }
}
