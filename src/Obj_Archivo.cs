/*
 * Holds a stored file's path, name, extension and bytes, plus the number, type, date and amount of
 * a document it is attached to. Each text property keeps its value as object so that DBNull.Value
 * can be held. Getters return DBNull.Value while unset; setters turn null, DBNull.Value or the
 * text "null" into DBNull.Value, reject blank text, enforce a length limit and store the trimmed
 * string. The date and the amount are converted through Util.Utilidades before being stored, and
 * RutaCompleta joins the three file parts read back through their getters.
 */
using System;

namespace Obj_Produccion
{
    public class Obj_Archivo
    {
        #region Propiedades para la tabla de Archivos

        private object _Ruta;
        public object Ruta
        {
            get
            {
                if (_Ruta == null) return DBNull.Value; else return _Ruta;
            }
            set
            {
                int largo = 300;
                // null, DBNull.Value and the exact lower-case text "null" all clear the field;
                // "NULL" or "Null" would be stored as text.
                if (value == null) _Ruta = DBNull.Value;
                else if (value.Equals("null") | value == DBNull.Value) _Ruta = DBNull.Value;
                else
                {
                    // Empty or whitespace-only text is rejected.
                    if (value.ToString().Trim().Equals("")) throw new Exception("La ruta del archivo no puede estar vacía.");
                    // The limit is checked on the untrimmed text, so padding counts: a
                    // 299-character path with two trailing spaces is 301 long and is rejected,
                    // even though 299 characters would have been stored.
                    if (value.ToString().Length > largo) throw new Exception("La ruta del archivo no puede tener más de " + largo.ToString() + " carácteres");
                    // The value is stored as a string whatever type was passed in, e.g. an int 5
                    // becomes "5".
                    _Ruta = value.ToString().Trim();
                }
            }
        }

        private object _NombreArchivo;
        public object NombreArchivo
        {
            get
            {
                if (_NombreArchivo == null) return DBNull.Value; else return _NombreArchivo;
            }
            set
            {
                // Same null, blank, length and trim rules as Ruta, with a limit of 200 characters.
                int largo = 200;
                if (value == null) _NombreArchivo = DBNull.Value;
                else if (value.Equals("null") | value == DBNull.Value) _NombreArchivo = DBNull.Value;
                else
                {
                    if (value.ToString().Trim().Equals("")) throw new Exception("El nombre del archivo no puede estar vacío.");
                    if (value.ToString().Length > largo) throw new Exception("El nombre del archivo no puede tener más de " + largo.ToString() + " carácteres");
                    _NombreArchivo = value.ToString().Trim();
                }
            }
        }

        private object _ExtensionArchivo;
        public object ExtensionArchivo
        {
            get
            {
                if (_ExtensionArchivo == null) return DBNull.Value; else return _ExtensionArchivo;
            }
            set
            {
                // Same rules with a limit of 50 characters; RutaCompleta adds the dot itself, so
                // an extension stored as ".pdf" produces a doubled dot.
                int largo = 50;
                if (value == null) _ExtensionArchivo = DBNull.Value;
                else if (value.Equals("null") | value == DBNull.Value) _ExtensionArchivo = DBNull.Value;
                else
                {
                    if (value.ToString().Trim().Equals("")) throw new Exception("La extensión del archivo no puede estar vacía.");
                    if (value.ToString().Length > largo) throw new Exception("La extensión del archivo no puede tener más de " + largo.ToString() + " carácteres");
                    _ExtensionArchivo = value.ToString().Trim();
                }
            }
        }

        public string RutaCompleta
        {
            get
            {
                // No separator is inserted between Ruta and NombreArchivo: "C:\docs\" with
                // "factura" and "pdf" gives "C:\docs\factura.pdf", while "C:\docs" gives
                // "C:\docsfactura.pdf". Unset parts come back as DBNull.Value, whose text is
                // empty, so a new object yields just ".".
                return Ruta.ToString() + NombreArchivo.ToString() + "." + ExtensionArchivo.ToString();
            }
        }

        /// <summary>
        /// Almacena los datos binarios de un archivo. Lo recomendable es
        /// utilizar un VARBINARY(MAX) en SQL SERVER
        /// </summary>
        public byte[] DatosArchivo { get; set; }
        #endregion

        #region Propiedades para la tabla de ArchivosAsociados

        private object _NumeroDocumento;
        public object NumeroDocumento
        {
            get
            {
                if (_NumeroDocumento == null) return DBNull.Value; else return _NumeroDocumento;
            }
            set
            {
                // Document number and type take the same rules with 50 characters each, and the
                // type's description takes 200.
                int largo = 50;
                if (value == null) _NumeroDocumento = DBNull.Value;
                else if (value.Equals("null") | value == DBNull.Value) _NumeroDocumento = DBNull.Value;
                else
                {
                    if (value.ToString().Trim().Equals("")) throw new Exception("El número de documento no puede estar vacío.");
                    if (value.ToString().Length > largo) throw new Exception("El número de documento no puede tener más de " + largo.ToString() + " carácteres");
                    _NumeroDocumento = value.ToString().Trim();
                }
            }
        }

        private object _TipoDocumento;
        public object TipoDocumento
        {
            get
            {
                if (_TipoDocumento == null) return DBNull.Value; else return _TipoDocumento;
            }
            set
            {
                int largo = 50;
                if (value == null) _TipoDocumento = DBNull.Value;
                else if (value.Equals("null") | value == DBNull.Value) _TipoDocumento = DBNull.Value;
                else
                {
                    if (value.ToString().Trim().Equals("")) throw new Exception("El tipo de documento no puede estar vacío.");
                    if (value.ToString().Length > largo) throw new Exception("El tipo de documento no puede tener más de " + largo.ToString() + " carácteres");
                    _TipoDocumento = value.ToString().Trim();
                }
            }
        }

        private object _DescripcionTipoDocumento;
        public object DescripcionTipoDocumento
        {
            get
            {
                if (_DescripcionTipoDocumento == null) return DBNull.Value; else return _DescripcionTipoDocumento;
            }
            set
            {
                int largo = 200;
                if (value == null) _DescripcionTipoDocumento = DBNull.Value;
                else if (value.Equals("null") | value == DBNull.Value) _DescripcionTipoDocumento = DBNull.Value;
                else
                {
                    if (value.ToString().Trim().Equals("")) throw new Exception("La descripción del tipo de documento no puede estar vacía.");
                    if (value.ToString().Length > largo) throw new Exception("La descripción del tipo de documento no puede tener más de " + largo.ToString() + " carácteres");
                    _DescripcionTipoDocumento = value.ToString().Trim();
                }
            }
        }

        private object _FechaDocumento;
        public object FechaDocumento
        {
            get
            {
                if (_FechaDocumento == null)
                    return DBNull.Value;
                else
                    return _FechaDocumento;
            }
            set
            {
                if (value == null)
                    _FechaDocumento = DBNull.Value;
                else
                {
                    // Here the empty-string test runs before the DBNull and "null" tests and is
                    // not trimmed, so "" throws while "  " goes on to the date parse.
                    if (value.Equals("")) throw new Exception("La fecha del documento no puede estar vacía.");
                    if (value == DBNull.Value | value.Equals("null")) _FechaDocumento = DBNull.Value;
                    else
                    {
                        try
                        {
                            // Any failure inside LeerFecha is replaced by the dd-mm-aaaa message.
                            // On success the field keeps the date as its short date string in the
                            // current culture, not as a date value.
                            _FechaDocumento = Util.Utilidades.LeerFecha(value).ToShortDateString();
                        }
                        catch
                        {
                            throw new Exception("La fecha del documento debe estar en formato dd-mm-aaaa");
                        }
                    }
                }
            }
        }

        private object _MontoTotal;
        public object MontoTotal
        {
            get
            {
                if (_MontoTotal == null) return DBNull.Value; else return _MontoTotal;
            }
            set
            {
                int largo = 50;
                if (value == null) _MontoTotal = DBNull.Value;
                else if (value.Equals("null") | value == DBNull.Value) _MontoTotal = DBNull.Value;
                else
                {
                    // Only the exact empty string is refused here. The trimmed text is passed to
                    // ConvertirAMoneda and its result is stored, so the getter returns that result
                    // rather than the text that was given.
                    if (value.Equals("")) throw new Exception("El monto total no puede estar vacío.");
                    if (value.ToString().Length > largo) throw new Exception("El monto total no puede tener más de " + largo.ToString() + " carácteres");
                    _MontoTotal = Util.Utilidades.ConvertirAMoneda(value.ToString().Trim());
                }
            }
        }
        #endregion

        public Obj_Archivo() { }

        /// <summary>
        /// Assigns through the property setters, so the same validation runs and an invalid part
        /// throws from the constructor; DatosArchivo and the document fields stay unset.
        /// </summary>
        public Obj_Archivo(object Ruta, object NombreArchivo, object ExtensionArchivo)
        {
            this.Ruta = Ruta;
            this.NombreArchivo = NombreArchivo;
            this.ExtensionArchivo = ExtensionArchivo;
        }

    }
}
