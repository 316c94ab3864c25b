/*
 * Holds and checks one document that an invoice refers to: its type code, folio, date, reason,
 * file name, PDF bytes and a guide code. Setters map null and DBNull to DBNull, check type and
 * length, and throw an Exception with a Spanish message on bad input. Getters turn an unset field
 * into DBNull. The date is converted by Util.Utilidades.LeerFecha, and the PDF must arrive as a
 * byte array of at most 1 MB. No property reads another, so they can be set in any order.
 */
using System;
using System.Data.SqlClient;

namespace Obj_Produccion
{
    public class Obj_Factura_DocumentosReferencia
    {
        private object _CodGuia = DBNull.Value;
        private object _TipoDTReferencia;
        private object _FolioReferencia;
        private object _FechaReferencia;
        private object _RazonReferencia;
        private object _NombreArchivoReferencia;
        private object _ArchivoPDF;

        /// <summary>
        /// Unlike Obj_Factura_DetalleFactura.CodGuia, this setter does no lookup or length check.
        /// Blank text and null become DBNull, and any other value, of any type, is stored as given.
        /// </summary>
        public object CodGuia
        {
            get
            {
                return _CodGuia;
            }
            set
            {
                _CodGuia = value == null || string.IsNullOrWhiteSpace(value.ToString()) ? DBNull.Value : value;
            }
        }
        /// <summary>
        /// Required once given: empty text throws, while null, DBNull and "null" clear the field.
        /// </summary>
        public object TipoDTReferencia
        {
            get
            {
                if (_TipoDTReferencia == null) _TipoDTReferencia = DBNull.Value;
                return _TipoDTReferencia;
            }
            set
            {
                int LargoMaximo = 3;

                if (value == null)
                    _TipoDTReferencia = DBNull.Value;
                else
                    if (value.ToString().Equals("null") | value == DBNull.Value)
                    _TipoDTReferencia = DBNull.Value;
                else
                {
                    if (value.ToString() == string.Empty)
                        throw new Exception("El tipo de documento de referencia no puede estar vacío.");

                    // short.TryParse caps input at 32767, and the 3-digit limit then narrows the
                    // accepted range to 0 through 999. For example, "33" passes and "1000" throws
                    // the digit message.
                    short TipodocReferencia = 0;
                    // Vemos que sean números
                    if (!short.TryParse(value.ToString().Trim(), out TipodocReferencia))
                        throw new Exception("El tipo de documento de referencia debe ser numérico, entero y menor a 32000");

                    // TipoDTReferencia mayor que 0 (cero)
                    if (TipodocReferencia < 0)
                        throw new Exception("El tipo de documento de referencia no debe ser menor que cero.");

                    // TipoDTReferencia menor que "LargoMaximo"            
                    if (TipodocReferencia.ToString().Length > LargoMaximo)
                        throw new Exception("El tipo de documento de referencia no puede tener más de " + LargoMaximo.ToString() + " dígitos.");

                    // The short is widened and stored as a boxed int, so readers have to unbox it
                    // as int, not short.
                    _TipoDTReferencia = (int)TipodocReferencia;
                }
            }
        }
        /// <summary>
        /// The folio is kept as trimmed text rather than a number, so leading zeros survive. Empty
        /// text throws, and the 18-character limit is checked before trimming.
        /// </summary>
        public object FolioReferencia
        {
            get
            {
                if (_FolioReferencia == null) _FolioReferencia = DBNull.Value;
                return _FolioReferencia;
            }
            set
            {
                int LargoMaximo = 18;

                if (value == null)
                    _FolioReferencia = DBNull.Value;
                else
                    if (value.ToString().Equals("null") | value == DBNull.Value)
                    _FolioReferencia = DBNull.Value;
                else
                {
                    if (value.ToString() == string.Empty)
                        throw new Exception("El folio del documento de referencia no puede estar vacío.");
                    else
                        if (value.ToString().Length > LargoMaximo)
                        throw new Exception("El folio del documento de referencia no puede tener más de " + LargoMaximo.ToString() + " carácteres");
                    else
                        _FolioReferencia = value.ToString().Trim();
                }
            }
        }
        /// <summary>
        /// Null and DBNull store DBNull, and so does "null"; empty text throws "no puede estar
        /// vacía".
        /// </summary>
        public object FechaReferencia
        {
            get
            {
                if (_FechaReferencia == null) _FechaReferencia = DBNull.Value;
                return _FechaReferencia;
            }
            set
            {
                if (value == null || value == DBNull.Value)
                    _FechaReferencia = DBNull.Value;
                else
                {
                    if (value.ToString() == string.Empty)
                        throw new Exception("La fecha del documento de referencia no puede estar vacía.");
                    else
                        if (value.ToString().Equals("null") | value == DBNull.Value)
                        _FechaReferencia = DBNull.Value;
                    else
                    {
                        // Any exception from LeerFecha, whatever its cause, is replaced by the
                        // dd-mm-aaaa message. Whatever LeerFecha returns is stored unchanged.
                        try
                        {
                            // The dd-mm-aaaa format named in the message is read day first on any
                            // machine; other forms follow the regional settings.
                            _FechaReferencia = Util.Utilidades.LeerFecha(value);
                        }
                        catch
                        {
                            throw new Exception("La fecha del documento de referencia debe estar en formato dd-mm-aaaa");
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Optional reason text of up to 90 characters, counted before trimming. Empty text clears
        /// it rather than throwing.
        /// </summary>
        public object RazonReferencia
        {
            get
            {
                if (_RazonReferencia == null) _RazonReferencia = DBNull.Value;
                return _RazonReferencia;
            }
            set
            {
                int LargoMaximo = 90;

                if (value == null)
                    _RazonReferencia = DBNull.Value;
                else
                    if (value.ToString().Equals("null") | value == DBNull.Value)
                    _RazonReferencia = DBNull.Value;
                else if (value.ToString() == string.Empty)
                    _RazonReferencia = DBNull.Value;
                else
                {
                    if (value.ToString().Length > LargoMaximo)
                        throw new Exception("La razón del documento de referencia no puede tener más de " + LargoMaximo.ToString() + " carácteres");
                    else
                        _RazonReferencia = value.ToString().Trim();
                }
            }
        }
        /// <summary>
        /// Optional file name of up to 150 characters. Null, DBNull, "null" and empty text clear
        /// it, and the rest is stored trimmed.
        /// </summary>
        public object NombreArchivoReferencia
        {
            get
            {
                if (_NombreArchivoReferencia == null) _NombreArchivoReferencia = DBNull.Value;
                return _NombreArchivoReferencia;
            }
            set
            {
                int LargoMaximo = 150;

                if (value == null)
                    _NombreArchivoReferencia = DBNull.Value;
                else
                    if (value.ToString().Equals("null") | value == DBNull.Value)
                    _NombreArchivoReferencia = DBNull.Value;
                else if (value.ToString() == string.Empty)
                    _NombreArchivoReferencia = DBNull.Value;
                else
                {
                    if (value.ToString().Length > LargoMaximo)
                        throw new Exception("El nombre del archivo de referencia no puede tener más de " + LargoMaximo.ToString() + " carácteres");
                    else
                        _NombreArchivoReferencia = value.ToString().Trim();
                }
            }
        }
        /// <summary>
        /// Only a byte array is accepted. Text and other types throw, except the clearing cases:
        /// null, DBNull, "null" and empty text.
        /// </summary>
        public object ArchivoPDF
        {
            get
            {
                if (_ArchivoPDF == null) _ArchivoPDF = DBNull.Value;
                return _ArchivoPDF;
            }
            set
            {
                // 1048576 bytes is 1024 × 1024, so an array of exactly that length is accepted and
                // one byte more throws.
                int LargoMaximoBytes = 1048576; // 1 MB

                if (value == null)
                {
                    _ArchivoPDF = DBNull.Value;
                    return;
                }

                // Si ya es DBNull o la cadena es "null", nulificar
                if (value == DBNull.Value || value.ToString().Equals("null") || value.ToString() == string.Empty)
                {
                    _ArchivoPDF = DBNull.Value;
                    return;
                }

                // El campo es VARBINARY — debe recibir bytes[], no string
                // Si llega un byte[] válido, calcular longitud
                if (value is byte[] bytes)
                {
                    // The size test runs before the empty test. The array is stored by reference,
                    // so later changes the caller makes to it show in this property.
                    if (bytes.Length > LargoMaximoBytes)
                        throw new Exception("El archivo de referencia supera el límite permitido de 1 MB.\nBusque Comprimir PDF en google o vaya a www.ilovepdf.com");

                    // Si por alguna razón llega un arreglo vacío, tratarlo como NULL
                    if (bytes.Length == 0)
                        _ArchivoPDF = DBNull.Value;
                    else
                        _ArchivoPDF = bytes;
                }
                else
                {
                    // Si llega otro tipo (string, int, etc.), no es válido para un campo varbinary
                    throw new Exception("El valor asignado a ArchivoPDF debe ser un arreglo de bytes (byte[]).");
                }
            }
        }
    }

}
