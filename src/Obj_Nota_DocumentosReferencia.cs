/*
 * Holds one reference entry of a note: a numeric document type, a folio, a date, a reason, a file
 * name with optional PDF bytes, an SII reference code, and two link values. Each setter turns
 * absent input into DBNull.Value and validates the rest. It throws Exception, or S_Excepcion when
 * a numeric SII code is unknown or the code is not numeric. The SII code setter tries a
 * description lookup, then enum names from dte.Tipos.CodigoReferencia, then numbers. The date
 * setter passes the text to Utilidades.LeerFecha.
 */
using System;
using dte;
using Util;

namespace Obj_Produccion
{
    public class Obj_Nota_DocumentosReferencia
    {
        private object _TipoDTReferencia, _FolioReferencia, _FechaReferencia, _RazonReferencia, _NombreArchivoReferencia,
            _ArchivoPDF, _CodigoReferenciaSII;

        /// <summary>
        /// The link value starts as DBNull.Value. The setter keeps any non-blank value as given,
        /// with no type conversion, and maps null or whitespace to DBNull.Value.
        /// </summary>
        private object _CodFactura = DBNull.Value;
        public object CodFactura
        {
            get { return _CodFactura; }
            set
            {
                _CodFactura = (value == null || String.IsNullOrWhiteSpace(value.ToString()) ? DBNull.Value : value);
            }
        }
        /// <summary>
        /// Follows the same rule as CodFactura.
        /// </summary>
        private object _CodNotaReferencia = DBNull.Value;
        public object CodNotaReferencia
        {
            get { return _CodNotaReferencia; }
            set
            {
                _CodNotaReferencia = (value == null || String.IsNullOrWhiteSpace(value.ToString()) ? DBNull.Value : value);
            }
        }
        public object CodigoReferenciaSII
        {
            get
            {
                // Returns DBNull.Value without storing it when nothing has been assigned.
                if (_CodigoReferenciaSII == null) return DBNull.Value;
                else return _CodigoReferenciaSII;
            }
            set
            {
                if (value == null)
                {
                    _CodigoReferenciaSII = DBNull.Value;
                }
                else if (value.ToString().Equals("null") || value == DBNull.Value)
                {
                    _CodigoReferenciaSII = DBNull.Value;
                }
                else
                {
                    if (value.ToString().Equals("")) throw new System.Exception("El código de referencia del SII no puede estar vacío.");
                    try
                    {
                        // When the description lookup succeeds, its result replaces value. Any
                        // exception it throws is swallowed, and the original text goes on to the
                        // name test below.
                        value = Tipos.GetValueFromDescription<dte.Tipos.CodigoReferencia>(value.ToString());
                    }
                    catch { }
                    // IsDefined checks enum names when given a string and defined members when
                    // given an enum value. A match is turned into its number as text; for example,
                    // a member with value 2 becomes "2".
                    if (Enum.IsDefined(typeof(dte.Tipos.CodigoReferencia), value))
                    {
                        if (value is string)
                            value = Enum.Parse(typeof(dte.Tipos.CodigoReferencia), (string)value);
                        value = ((int)value).ToString();
                    }
                    else
                    {
                        int val;
                        // Digit text is not an enum name, so it arrives here. The number is cast
                        // to the enum and its ToString is tested as a name. An undefined number
                        // fails, because ToString then returns the digits themselves. A defined
                        // number passes, and value stays as the original text.
                        if (int.TryParse(value.ToString(), out val))
                        {
                            if (!Enum.IsDefined(typeof(dte.Tipos.CodigoReferencia),
                                ((Tipos.CodigoReferencia)val).ToString()))
                                throw new S_Excepcion("E", "El código de la referencia no corresponde a ninguno de los códigos disponibles");
                        }
                        else
                            throw new S_Excepcion("E", "El valor de El código de la referencia proporcionado no es numérico");
                    }
                    int maxlenghtCRSII = 1;
                    // Only one character may remain, so only single-digit codes pass; "12" fails
                    // here even if the enum defines 12.
                    if (value.ToString().Length > maxlenghtCRSII) throw new System.Exception("El código de referencia del SII no puede tener más de " + maxlenghtCRSII + " dígitos.");

                    // The filter lets the plain Exception for a negative number pass through
                    // unchanged. FormatException or OverflowException from short.Parse is mapped
                    // to the numeric message.
                    try
                    {
                        int referenciaSII = short.Parse(value.ToString());
                        if (referenciaSII < 0) throw new System.Exception("El código de referencia del SII no debe ser menor que cero.");
                        _CodigoReferenciaSII = referenciaSII;
                    }
                    catch (Exception ex) when (ex.GetType() != typeof(Exception))
                    {
                        throw new System.Exception("El código de referencia del SII debe ser numérico, entero y menor a 32000");
                    }
                }
            }
        }
        public object TipoDTReferencia
        {
            get
            {
                if (_TipoDTReferencia == null)
                {
                    _TipoDTReferencia = DBNull.Value;
                }
                return _TipoDTReferencia;
            }
            set
            {
                int maxlenghtTRS = 3;
                if (value == null) _TipoDTReferencia = DBNull.Value;
                else if (value.ToString().Equals("null") || value == DBNull.Value) _TipoDTReferencia = DBNull.Value;
                else
                {
                    if (value.ToString() == String.Empty) throw new System.Exception("El tipo de documento de referencia no puede estar vacío.");

                    short valor;
                    // The trimmed text must parse as Int16 and then be non-negative with at most 3
                    // digits, so 0 to 999 is accepted and stored as an int. "33" gives 33, "1000"
                    // fails the digit count, and "40000" fails the parse.
                    if (!Int16.TryParse(value.ToString().Trim(), out valor)) throw new System.Exception("El tipo de documento de referencia debe ser numérico, entero y menor a 32000");
                    if (valor < 0) throw new Exception("El tipo de documento de referencia no debe ser menor que cero.");
                    if (valor.ToString().Length > maxlenghtTRS) throw new System.Exception("El tipo de documento de referencia no puede tener más de " + maxlenghtTRS + " dígitos.");
                    _TipoDTReferencia = (int)valor;
                }
            }

        }
        public object FolioReferencia
        {
            get
            {
                if (_FolioReferencia == null)
                {
                    _FolioReferencia = DBNull.Value;
                }
                return _FolioReferencia;
            }
            set
            {
                int maxlenghtFR = 18;
                if (value == null) _FolioReferencia = DBNull.Value;
                else if (value.ToString().Equals("null") || value == DBNull.Value) _FolioReferencia = DBNull.Value;
                else
                {
                    if (value.ToString() == String.Empty) throw new System.Exception("El folio del documento de referencia no puede estar vacío.");
                    // The folio stays text, so leading zeros survive. It may have up to 18
                    // characters, counted before trimming, and an empty string is an error.
                    if (value.ToString().Length > maxlenghtFR) throw new System.Exception("El folio del documento de referencia no puede tener más de " + maxlenghtFR + " carácteres");
                    _FolioReferencia = value.ToString().Trim();
                }
            }

        }
        public object FechaReferencia
        {
            get
            {
                if (_FechaReferencia == null)
                {
                    _FechaReferencia = DBNull.Value;
                }
                return _FechaReferencia;
            }
            set
            {
                if (value == null || value == DBNull.Value) _FechaReferencia = DBNull.Value;
                else
                {
                    // An empty string is rejected before the "null" text check, while null and
                    // DBNull.Value clear the date.
                    if (value.ToString() == String.Empty) throw new System.Exception("La fecha del documento de referencia no puede estar vacía.");
                    if (value.ToString().Equals("null") || value == DBNull.Value) _FechaReferencia = DBNull.Value;
                    else
                    {
                        try
                        {
                            // Text typed dd-mm-aaaa is read day first, whatever the machine.
                            _FechaReferencia = Util.Utilidades.LeerFecha(value);
                        }
                        catch
                        {
                            // Any failure from LeerFecha, whatever its type, becomes this single
                            // message.
                            throw new System.Exception("La fecha del documento de referencia debe estar en formato dd-mm-aaaa");
                        }
                    }
                }
            }

        }
        public object RazonReferencia
        {
            get
            {
                if (_RazonReferencia == null)
                {
                    _RazonReferencia = DBNull.Value;
                }
                return _RazonReferencia;
            }
            set
            {
                // Optional text of up to 90 characters, counted before trimming; empty input
                // clears it.
                int maxlenghtRR = 90;
                if (value == null) _RazonReferencia = DBNull.Value;
                else if (value.ToString().Equals("null") || value == DBNull.Value) _RazonReferencia = DBNull.Value;
                else if (value.ToString() == String.Empty) _RazonReferencia = DBNull.Value;
                else
                {
                    if (value.ToString().Length > maxlenghtRR) throw new System.Exception("La razón del documento de referencia no puede tener más de " + maxlenghtRR + " carácteres");
                    _RazonReferencia = value.ToString().Trim();
                }
            }

        }
        public object NombreArchivoReferencia
        {
            get
            {
                if (_NombreArchivoReferencia == null)
                {
                    _NombreArchivoReferencia = DBNull.Value;
                }
                return _NombreArchivoReferencia;
            }
            set
            {
                // Optional file name of up to 150 characters, counted before trimming; empty input
                // clears it.
                int maxlenghtNA = 150;
                if (value == null) _NombreArchivoReferencia = DBNull.Value;
                else if (value.ToString().Equals("null") || value == DBNull.Value) _NombreArchivoReferencia = DBNull.Value;
                else if (value.ToString() == String.Empty) _NombreArchivoReferencia = DBNull.Value;
                else
                {
                    if (value.ToString().Length > maxlenghtNA) throw new System.Exception("El nombre del archivo de referencia no puede tener más de " + maxlenghtNA + " carácteres");
                    _NombreArchivoReferencia = value.ToString().Trim();
                }
            }

        }
        public object ArchivoPDF
        {
            get
            {
                if (_ArchivoPDF == null)
                {
                    _ArchivoPDF = DBNull.Value;
                }
                return _ArchivoPDF;
            }
            set
            {
                // The limit is 1048576 bytes, which is 1024 × 1024.
                int maxlenghtAPDF = 1048576;

                // A byte array's ToString returns its type name, never empty and never "null". So
                // the text checks below only catch DBNull.Value, the literal text "null" and empty
                // strings.
                if (value == null) _ArchivoPDF = DBNull.Value;
                else if (
                   !(value != DBNull.Value && !value.ToString().Equals("null"))
                    || value.ToString() == string.Empty)
                {
                    _ArchivoPDF = DBNull.Value;
                }
                else
                {
                    // Any other non-empty value, for example a string, is refused.
                    if (!(value is byte[] valor))
                    {
                        throw new Exception("El valor asignado a ArchivoPDF debe ser un arreglo de bytes (byte[]).");
                    }
                    if (valor.Length > maxlenghtAPDF)
                    {
                        throw new Exception("El archivo de referencia supera el límite permitido de 1 MB.\n" +
                                            "Busque Comprimir PDF en google o vaya a www.ilovepdf.com");
                    }

                    // A zero-length array is stored as DBNull.Value, the same as having no file.
                    _ArchivoPDF = (valor.Length == 0) ? DBNull.Value : valor;
                }
            }
        }
    }
}
