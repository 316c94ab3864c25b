/*
 * Holds a customer record whose setters check and normalize every value, storing DBNull for
 * missing ones; most getters also write DBNull into a never-set field on first read. The
 * permiteValoresVacios flag, fixed at construction, decides whether empty text in the required
 * fields becomes DBNull or throws, while optional fields such as phone, email and city always turn
 * empty text into DBNull. Several setters depend on others. RutCompleto splits into Rut and Dv
 * through their setters, and Rut and RazonSocial cross-check a fixed foreign-customer number.
 * CodFormato, CodPunto and CodigoBarras hand validation to other record classes, and ValidarRut
 * checks number and verifier only when called.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;
using Util;

namespace Obj_Produccion
{
    /// <summary>
    /// All validation failures throw a plain Exception with a Spanish message, so callers show the
    /// text rather than catch specific types.
    /// </summary>
    public class Obj_Cliente
    {
        private object _CodCliente;
        private object _RazonSocial;
        private object _Giro;
        private object _NombreFantasia;
        private object _Rut;
        private object _Dv;
        private object _DireccionFacturacion;
        private object _ComunaFacturacion;
        private object _CiudadFacturacion;
        private object _Telefono;
        private object _Email;
        private object _FactorPrecio;
        private object _Observacion;
        private object _Vigente;
        private object _CodProductoCliente;
        private object _CodFormato;
        private object _NombreProductoCliente;
        private object _CodPunto;
        private object _RutCompleto;
        private object _CodigoBarras;
        private object _LeyendaEtiqueta;
        private object _NumeroID;
        private object _CodNacionalidad;
        private object _Nacionalidad;
        private object _TipoID;
        /// <summary>
        /// Decimal separator of the current culture, read once when the object is created;
        /// FactorPrecio rewrites dots and commas to it before splitting and parsing.
        /// </summary>
        private string separador = NumberFormatInfo.CurrentInfo.NumberDecimalSeparator;
        /// <summary>
        /// False unless the one-argument constructor passes true. Only the required-field setters
        /// read it: codes, names, Rut, Dv, RutCompleto, address, comuna and FactorPrecio.
        /// </summary>
        private bool permiteValoresVacios = false;

        /// <summary>
        /// Starts empty; this class neither fills nor validates its entries.
        /// </summary>
        public List<Obj_CondicionesCliente> CondicionesCliente = new List<Obj_CondicionesCliente>();

        public Obj_Cliente()
        {
        }

        /// <summary>
        /// Pass true when a record may be saved with blank required fields; those fields then store
        /// DBNull for empty text instead of throwing.
        /// </summary>
        public Obj_Cliente(bool permiteValoresVacios)
        {
            this.permiteValoresVacios = permiteValoresVacios;
        }

        public object CodCliente 
        {
            // Writes DBNull into the field on first read, so later reads and the cross-field
            // checks see DBNull rather than null.
            get
            {
                if (_CodCliente == null)
                    _CodCliente = DBNull.Value;
                return _CodCliente;
            }
            set
            {
                int largo = 5;

                if (value == null)
                    _CodCliente = System.DBNull.Value;
                else if (value.ToString().Equals("null") | value == System.DBNull.Value)
                    _CodCliente = System.DBNull.Value;
                else if (permiteValoresVacios && value.ToString() == string.Empty)
                    _CodCliente = System.DBNull.Value;
                else
                {
                    // The string.Empty tests compare untrimmed text, so "  " is not treated as
                    // empty; it is trimmed to "", fails TryParse and gets the numeric message.
                    if (!permiteValoresVacios && value.ToString() == string.Empty)
                        throw new Exception("El código del cliente no puede estar vacío.");

                    short val = 0;
                    // short.TryParse caps the code at 32767 and accepts leading zeros after
                    // trimming: " 00042 " stores 42. The value is widened to int before storing,
                    // so readers get an int.
                    if (!short.TryParse(value.ToString().Trim(), out val))
                        throw new Exception("El código del cliente debe ser numérico, entero y menor a 32000");
                    if (val < 0)
                        throw new Exception("El código del cliente no debe ser menor que cero.");
                    if (val.ToString().Length > largo)
                        throw new Exception("El código del cliente no puede tener más de " + largo.ToString() + " dígitos.");
                    _CodCliente = (int)val;
                }
            }
        }
        public object RazonSocial 
        {
            get
            {
                if (_RazonSocial == null)
                    _RazonSocial = DBNull.Value;
                return _RazonSocial;
            }
            set
            {
                int largo = 100;

                if (value == null)
                    _RazonSocial = System.DBNull.Value;
                else if (value.ToString().Equals("null") | value == System.DBNull.Value)
                    _RazonSocial = System.DBNull.Value;
                else if (permiteValoresVacios && value.ToString() == string.Empty)
                    _RazonSocial = System.DBNull.Value;
                else
                {
                    if (!permiteValoresVacios && value.ToString() == string.Empty)
                        throw new Exception("La razón social del cliente no puede estar vacía.");
                    if (value.ToString().Length > largo)
                        throw new Exception("La razón social del cliente no puede tener más de " + largo.ToString() + " carácteres");
                    
                    // Cross-check with Rut: if a Rut is already stored and equals 55555555, this
                    // text must contain "Extranjero sin RUT", matched case-sensitively. The Rut
                    // setter runs the mirror check, so the rule holds whichever of the two is set
                    // last. A DBNull Rut has empty text and skips the check.
                    if (!string.IsNullOrEmpty(_Rut?.ToString()))
                        if (Convert.ToInt32(_Rut) == 55555555 && !value.ToString().Contains("Extranjero sin RUT"))
                            throw new Exception("La Razon social de una empresa extranjera debe incluir la glosa: Extranjero sin RUT");

                    // The length was checked on the untrimmed text, but the trimmed text is what
                    // is stored.
                    _RazonSocial = value.ToString().Trim();
                    
                }
            }
        }
        public object Giro 
        {
            get
            {
                if (_Giro == null)
                    _Giro = DBNull.Value;
                return _Giro;
            }
            set
            {
                int largo = 100;

                if (value == null)
                    _Giro = System.DBNull.Value;
                else if (value.ToString().Equals("null") | value == System.DBNull.Value)
                    _Giro = System.DBNull.Value;
                else if (permiteValoresVacios && value.ToString() == string.Empty)
                    _Giro = System.DBNull.Value;
                else
                {
                    if (!permiteValoresVacios && value.ToString() == string.Empty)
                        throw new Exception("El giro del cliente no puede estar vacío.");
                    if (value.ToString().Length > largo)
                        throw new Exception("El giro del cliente no puede tener más de " + largo.ToString() + " carácteres");
                    _Giro = value.ToString().Trim();
                }
            }
        }
        public object NombreFantasia 
        {
            get
            {
                if (_NombreFantasia == null)
                    _NombreFantasia = DBNull.Value;
                return _NombreFantasia;
            }
            set
            {
                int largo = 100;

                if (value == null)
                    _NombreFantasia = System.DBNull.Value;
                else if (value.ToString().Equals("null") | value == System.DBNull.Value)
                    _NombreFantasia = System.DBNull.Value;
                else if (permiteValoresVacios && value.ToString() == string.Empty)
                    _NombreFantasia = System.DBNull.Value;
                else
                {
                    if (!permiteValoresVacios && value.ToString() == string.Empty)
                        throw new Exception("El nombre de fantasía del cliente no puede estar vacío.");
                    if (value.ToString().Length > largo)
                        throw new Exception("El nombre de fantasía del cliente no puede tener más de " + largo.ToString() + " carácteres");
                    _NombreFantasia = value.ToString().Trim();
                }
            }
        }
        public object Rut
        {
            get
            {
                if (_Rut == null)
                    _Rut = DBNull.Value;
                return _Rut;
            }
            set
            {
                int largo = 9;

                if (value == null)
                    _Rut = System.DBNull.Value;
                else if (value.ToString().Equals("null") | value == System.DBNull.Value)
                    _Rut = System.DBNull.Value;
                else if (permiteValoresVacios && value.ToString() == string.Empty)
                    _Rut = System.DBNull.Value;
                else
                {
                    if (!permiteValoresVacios && value.ToString() == string.Empty)
                        throw new Exception("El rut del cliente no puede estar vacío.");

                    int val = 0;
                    // Parsed as int from trimmed text; the digit limit then applies to the parsed
                    // number, so "012345678" is stored as 12345678.
                    if (!int.TryParse(value.ToString().Trim(), out val))
                        throw new Exception("El rut del cliente debe ser numérico, entero y menor a 2147 millones");
                    if (val < 0)
                        throw new Exception("El rut del cliente no debe ser menor que cero.");
                    if (val.ToString().Length > largo)
                        throw new Exception("El rut del cliente no puede tener más de " + largo.ToString() + " dígitos.");


                    // Mirror of the check in RazonSocial: setting 55555555 fails if a stored
                    // RazonSocial lacks the foreign-customer text.
                    if (!string.IsNullOrEmpty(_RazonSocial?.ToString()))
                        if (val == 55555555 && !_RazonSocial.ToString().Contains("Extranjero sin RUT"))
                            throw new Exception("La Razon social de una empresa extranjera debe incluir la glosa: Extranjero sin RUT");

                    _Rut = val;
                }
            }
        }
        public object Dv
        {
            get
            {
                if (_Dv == null)
                    _Dv = DBNull.Value;
                return _Dv;
            }
            set
            {
                // The one-character limit is checked on untrimmed text, so " 5" is rejected. The
                // verifier is stored as text, so a non-digit character is kept as given.
                int largo = 1;

                if (value == null)
                    _Dv = System.DBNull.Value;
                else if (value.ToString().Equals("null") | value == System.DBNull.Value)
                    _Dv = System.DBNull.Value;
                else if (permiteValoresVacios && value.ToString() == string.Empty)
                    _Dv = System.DBNull.Value;
                else
                {
                    if (!permiteValoresVacios && value.ToString() == string.Empty)
                        throw new Exception("El dígito verificador no puede estar vacío.");
                    if (value.ToString().Length > largo)
                        throw new Exception("El dígito verificador no puede tener más de " + largo.ToString() + " carácteres");
                    _Dv = value.ToString().Trim();
                }
            }
        }
        public object RutCompleto
        {
            get
            {
                if (_RutCompleto == null)
                    _RutCompleto = DBNull.Value;
                return _RutCompleto;
            }
            set
            {
                // The limit counts the formatted text, dots and hyphen included, so "12.345.678-5"
                // (12 characters) fits.
                int largo = 12;

                if (value == null)
                    _RutCompleto = System.DBNull.Value;
                else if (value.ToString().Equals("null") | value == System.DBNull.Value)
                    _RutCompleto = System.DBNull.Value;
                else if (permiteValoresVacios && value.ToString() == string.Empty)
                    _RutCompleto = System.DBNull.Value;
                else
                {
                    if (!permiteValoresVacios && value.ToString() == string.Empty)
                        throw new Exception("El rut completo no puede estar vacío.");
                    if (value.ToString().Length > largo)
                        throw new Exception("El rut completo no puede tener más de " + largo.ToString() + " carácteres");

                    // The formatted text is stored as entered, only trimmed, before Rut and Dv are
                    // derived from it.
                    _RutCompleto = value.ToString().Trim();
                    
                    // Removes dots, commas, hyphens, slashes and underscores, then splits off the
                    // last character as Dv and the rest as Rut: "12.345.678-5" gives Rut
                    // "12345678" and Dv "5". Going through the Rut and Dv setters applies their
                    // parsing, limits and the foreign-customer cross-check.
                    string RutCompleto = value.ToString().Trim().Replace(".", "").Replace(",", "").Replace("-", "").Replace("/", "").Replace("_", "");

                    this.Rut = RutCompleto.Substring(0, RutCompleto.Length - 1);
                    this.Dv = RutCompleto.Substring(RutCompleto.Length - 1, 1);
                }
            }
        }
        public object DireccionFacturacion 
        {
            get
            {
                if (_DireccionFacturacion == null)
                    _DireccionFacturacion = DBNull.Value;
                return _DireccionFacturacion;
            }
            set
            {
                int largo = 100;

                if (value == null)
                    _DireccionFacturacion = System.DBNull.Value;
                else if (value.ToString().Equals("null") | value == System.DBNull.Value)
                    _DireccionFacturacion = System.DBNull.Value;
                else if (permiteValoresVacios && value.ToString() == string.Empty)
                    _DireccionFacturacion = System.DBNull.Value;
                else
                {
                    if (!permiteValoresVacios && value.ToString() == string.Empty)
                        throw new Exception("La dirección de facturación no puede estar vacía.");
                    if (value.ToString().Length > largo)
                        throw new Exception("La dirección de facturación no puede tener más de " + largo.ToString() + " carácteres");
                    _DireccionFacturacion = value.ToString().Trim();
                }
            }
        }
        public object ComunaFacturacion 
        {
            get
            {
                if (_ComunaFacturacion == null)
                    _ComunaFacturacion = DBNull.Value;
                return _ComunaFacturacion;
            }
            set
            {
                int largo = 50;

                if (value == null)
                    _ComunaFacturacion = System.DBNull.Value;
                else if (value.ToString().Equals("null") | value == System.DBNull.Value)
                    _ComunaFacturacion = System.DBNull.Value;
                else if (permiteValoresVacios && value.ToString() == string.Empty)
                    _ComunaFacturacion = System.DBNull.Value;
                else
                {
                    if (!permiteValoresVacios && value.ToString() == string.Empty)
                        throw new Exception("La comuna de facturación no puede estar vacía.");
                    if (value.ToString().Length > largo)
                        throw new Exception("La comuna de facturación no puede tener más de " + largo.ToString() + " carácteres");
                    _ComunaFacturacion = value.ToString().Trim();
                }
            }
        }
        public object CiudadFacturacion 
        {
            get
            {
                if (_CiudadFacturacion == null)
                    _CiudadFacturacion = DBNull.Value;
                return _CiudadFacturacion;
            }
            set
            {
                int largo = 50;

                // Optional whatever permiteValoresVacios says: empty text always becomes DBNull,
                // and only the length is checked.
                if (value == null)
                    _CiudadFacturacion = System.DBNull.Value;
                else if (value.ToString().Equals("null") | value == System.DBNull.Value)
                    _CiudadFacturacion = System.DBNull.Value;
                else if (value.ToString() == string.Empty)
                    _CiudadFacturacion = System.DBNull.Value;
                else
                {
                    if (value.ToString().Length > largo)
                        throw new Exception("La ciudad de facturación no puede tener más de " + largo.ToString() + " carácteres");
                    _CiudadFacturacion = value.ToString().Trim();
                }
            }
        }
        public object Telefono 
        {
            get
            {
                if (_Telefono== null)
                    _Telefono = DBNull.Value;
                return _Telefono;
            }
            set
            {
                int largo = 20;

                // Optional like CiudadFacturacion; the text is stored without any check on its
                // characters, only on its 20-character length.
                if (value == null)
                    _Telefono = System.DBNull.Value;
                else if (value.ToString().Equals("null") | value == System.DBNull.Value)
                    _Telefono = System.DBNull.Value;
                else if (value.ToString() == string.Empty)
                    _Telefono = System.DBNull.Value;
                else
                {
                    if (value.ToString().Length > largo)
                        throw new Exception("El teléfono del cliente no puede tener más de " + largo.ToString() + " carácteres");
                    _Telefono = value.ToString().Trim();
                }
            }
        }
        public object Email 
        {
            get
            {
                if (_Email == null)
                    _Email = DBNull.Value;
                return _Email;
            }
            set
            {
                int largo = 100;

                // Optional; only the length is checked, not the address format.
                if (value == null)
                    _Email = System.DBNull.Value;
                else if (value.ToString().Equals("null") | value == System.DBNull.Value)
                    _Email = System.DBNull.Value;
                else if (value.ToString() == string.Empty)
                    _Email = System.DBNull.Value;
                else
                {
                    if (value.ToString().Length > largo)
                        throw new Exception("El email del cliente no puede tener más de " + largo.ToString() + " carácteres");
                    _Email = value.ToString().Trim();
                }

                    
            }
        }
        public object FactorPrecio
        {

            get
            {
                if (_FactorPrecio == null)
                    _FactorPrecio = DBNull.Value;
                return _FactorPrecio;
            }
            set
            {
                // Count the characters found before and after the separator, which are then
                // compared with the limits of 1 integer digit and 3 decimal digits.
                int largoEntero = 0;
                int largoDecimal = 0;
                int largoEnteroP = 1;
                int largoDecimalP = 3;
                string mensajeFP = "El factor de precio no puede estar vacío.";
                string mensajeEnt = "El factor de precio no puede tener más de " + largoEnteroP.ToString() + " enteros.";
                string mensajeDec = "El factor de precio no puede tener más de " + largoDecimalP.ToString() + " decimales";
                string mensajeFPN = "El factor de precio debe ser numérico.";
                string mensajeMenor = "El factor de precio no puede ser menor que cero.";

                if (value == null)
                    _FactorPrecio = System.DBNull.Value;
                else if (value.ToString().Equals("null") | value == System.DBNull.Value)
                    _FactorPrecio = System.DBNull.Value;
                else if (permiteValoresVacios && value.ToString() == string.Empty)
                    _FactorPrecio = System.DBNull.Value;
                else
                {
                    if (!permiteValoresVacios && value.ToString() == string.Empty)
                        throw new Exception(mensajeFP);

                    string sign = string.Empty;
                    // The minus sign is removed before the dot and comma replacement so it is not
                    // turned into a separator. It is added back for parsing, and a negative result
                    // is then rejected.
                    if (value.ToString().StartsWith("-"))
                    {
                        value = value.ToString().Replace("-", "");
                        sign = "-";
                    }

                    // A dot or comma becomes the culture separator, so with a comma culture,
                    // "1.25" becomes "1,25" and parses as 1.25. Letters are left as they
                    // are, for the format check to reject.
                    value = Regex.Replace(value.ToString(), @"[.,]", separador);

                    // Split on the culture separator: with a comma culture, "1.250" has become
                    // "1,250" and splits into "1" and "250", giving counts 1 and 3, both within
                    // limits.
                    string[] arrDecimal = value.ToString().Split(separador.ToCharArray());

                    if (arrDecimal.GetLength(0) > 0) { largoEntero = arrDecimal[0].Length; }
                    if (arrDecimal.GetLength(0) > 1) { largoDecimal = arrDecimal[1].Length; }

                    // Example: "12.5" has 2 integer characters and is rejected here. Text such as
                    // "1.2.3" passes these counts because only the first two parts are measured,
                    // then fails parsing and gets the numeric message.
                    if (largoEntero > largoEnteroP)
                        throw new Exception(mensajeEnt);

                    if (largoDecimal > largoDecimalP)
                        throw new Exception(mensajeDec);

                    try
                    {
                        // Only FormatException is translated, so the negative-value exception
                        // thrown inside the try keeps its own message. Example with a comma
                        // culture: "-0.5" becomes "0,5", parses as -0.5 and is rejected, while
                        // "-0" parses as 0 and is stored.
                        decimal valor = decimal.Parse(sign + value.ToString());
                        if (valor < 0)
                            throw new Exception(mensajeMenor);
                        _FactorPrecio = valor;
                    }
                    catch (FormatException)
                    {
                        throw new Exception(mensajeFPN);
                    }
                }
            }
        }
        public object Observacion 
        {
            get
            {
                if (_Observacion == null)
                    _Observacion = DBNull.Value;
                return _Observacion;
            }
            set
            {
                // Optional free text up to 200 characters; empty text becomes DBNull.
                int largo = 200;

                if (value == null)
                    _Observacion = System.DBNull.Value;
                else if (value.ToString().Equals("null") | value == System.DBNull.Value)
                    _Observacion = System.DBNull.Value;
                else if (value.ToString() == string.Empty)
                    _Observacion = System.DBNull.Value;
                else
                {
                    if (value.ToString().Length > largo)
                        throw new Exception("La observación no puede tener más de " + largo.ToString() + " carácteres");
                    _Observacion = value.ToString().Trim();
                }
            }

        }
        public object NumeroID
        {
            get
            {
                if (_NumeroID == null)
                    _NumeroID = DBNull.Value;
                return _NumeroID;
            }
            set
            {
                // Optional identifier kept as text, so letters and leading zeros are preserved.
                int largo = 20;

                if (value == null)
                    _NumeroID = System.DBNull.Value;
                else if (value.ToString().Equals("null") | value == System.DBNull.Value)
                    _NumeroID = System.DBNull.Value;
                else if (value.ToString() == string.Empty)
                    _NumeroID = System.DBNull.Value;
                else
                {
                    if (value.ToString().Length > largo)
                        throw new Exception("El número del ID extranjero no puede tener más de " + largo.ToString() + " carácteres");
                    _NumeroID = value.ToString().Trim();
                }
            }

        }
        public object CodNacionalidad
        {
            get
            {
                if (_CodNacionalidad == null)
                    _CodNacionalidad = DBNull.Value;
                return _CodNacionalidad;
            }
            set
            {
                int largo = 3;

                if (value == null)
                    _CodNacionalidad = System.DBNull.Value;
                else if (value.ToString().Equals("null") | value == System.DBNull.Value)
                    _CodNacionalidad = System.DBNull.Value;
                else if (value.ToString() == string.Empty)
                    _CodNacionalidad = System.DBNull.Value;
                else
                {
                    // After parsing, the 3-digit limit allows 0 to 999, and leading zeros do not
                    // count: "007" stores 7 as an int.
                    short val = 0;
                    if (!short.TryParse(value.ToString().Trim(), out val))
                        throw new Exception("El código de la nacionalidad extranjera debe ser numérico, entero y menor a 32000");
                    if (val < 0)
                        throw new Exception("El código de la nacionalidad extranjera no debe ser menor que cero.");
                    if (val.ToString().Length > largo)
                        throw new Exception("El código de la nacionalidad extranjera no puede tener más de " + largo.ToString() + " dígitos.");
                    _CodNacionalidad = (int)val;
                }
            }

        }
        public object Nacionalidad
        {
            get
            {
                if (_Nacionalidad == null)
                    _Nacionalidad = DBNull.Value;
                return _Nacionalidad;
            }
            set
            {
                int largo = 100;

                if (value == null)
                    _Nacionalidad = System.DBNull.Value;
                else if (value.ToString().Equals("null") | value == System.DBNull.Value)
                    _Nacionalidad = System.DBNull.Value;
                else if (value.ToString() == string.Empty)
                    _Nacionalidad = System.DBNull.Value;
                else
                {
                    if (value.ToString().Length > largo)
                        throw new Exception("La nacionalidad no puede tener más de " + largo.ToString() + " carácteres");
                    _Nacionalidad = value.ToString().Trim();
                }
            }

        }
        public object TipoID
        {
            get
            {
                if (_TipoID == null)
                    _TipoID = DBNull.Value;
                return _TipoID;
            }
            set
            {
                int largo = 1;

                if (value == null)
                    _TipoID = System.DBNull.Value;
                else if (value.ToString().Equals("null") | value == System.DBNull.Value)
                    _TipoID = System.DBNull.Value;
                else if (value.ToString() == string.Empty)
                    _TipoID = System.DBNull.Value;
                else
                {
                    // The 1-digit limit after parsing allows only 0 to 9; "05" parses to 5 and is
                    // accepted.
                    short val = 0;
                    if (!short.TryParse(value.ToString().Trim(), out val))
                        throw new Exception("El tipo de ID extranjero debe ser numérico, entero y menor a 32000");
                    if (val < 0)
                        throw new Exception("El tipo de ID extranjero no debe ser menor que cero.");
                    if (val.ToString().Length > largo)
                        throw new Exception("El tipo de ID extranjero no puede tener más de " + largo.ToString() + " dígitos.");
                    _TipoID = (int)val;
                }
            }

        }
        public object Vigente
        {
            get
            {
                // This field defaults to false, not DBNull, so readers always get a bool.
                if (_Vigente == null)
                    _Vigente = false;
                return _Vigente;
            }
            set
            {
                // Null, empty text and DBNull, whose text is empty, all become false. Other text
                // goes to bool.Parse, which accepts "true" or "false" in any letter case.
                if (value == null)
                    _Vigente = false;
                else if (value.ToString() == string.Empty)
                    _Vigente = false;
                else
                {
                    try
                    {
                        _Vigente = bool.Parse(value.ToString());
                    }
                    catch 
                    {
                        throw new Exception("El formato de la vigencia del cliente es incorrecto.");
                    }
                }
            }
        }

        /// <summary>
        /// Checks the stored number and verifier together by appending Dv's text to Rut's: 12345678
        /// and "5" give "123456785". Setting Rut, Dv or RutCompleto does not run this check, so
        /// callers invoke it after both are assigned.
        /// </summary>
        public void ValidarRut()
        {
            if (!new S_Rut().Validar(this._Rut.ToString() + this._Dv.ToString()))
                throw new Exception("El Rut del cliente es incorrecto");
        }

        public object CodProductoCliente
        {
            get
            {
                if (_CodProductoCliente == null)
                    _CodProductoCliente = DBNull.Value;
                return _CodProductoCliente;
            }
            set
            {
                // Optional text up to 50 characters; empty text becomes DBNull.
                int largo = 50;

                if (value == null)
                    _CodProductoCliente = System.DBNull.Value;
                else if (value.ToString().Equals("null") | value == System.DBNull.Value)
                    _CodProductoCliente = System.DBNull.Value;
                else if (value.ToString() == string.Empty)
                    _CodProductoCliente = System.DBNull.Value;
                else
                {
                    if (value.ToString().Length > largo)
                        throw new Exception("El código de producto del cliente no puede tener más de " + largo.ToString() + " carácteres");
                    _CodProductoCliente = value.ToString().Trim();
                }
            }
        }
        public object CodFormato
        {
            get
            {
                if (_CodFormato == null)
                    _CodFormato = DBNull.Value;
                return _CodFormato;
            }
            set
            {
                // Validation is handed to a temporary Obj_Producto: its CodFormato setter checks
                // and normalizes the value and the result is copied back. This property therefore
                // follows that class's rules, and its exceptions reach the caller unchanged.
                Obj_Producto c = new Obj_Producto();
                c.CodFormato = value;
                _CodFormato = c.CodFormato;
            }
        }
        public object NombreProductoCliente
        {
            get
            {
                if (_NombreProductoCliente == null)
                    _NombreProductoCliente = DBNull.Value;
                return _NombreProductoCliente;
            }
            set
            {
                int largo = 200;

                if (value == null)
                    _NombreProductoCliente = System.DBNull.Value;
                else if (value.ToString().Equals("null") | value == System.DBNull.Value)
                    _NombreProductoCliente = System.DBNull.Value;
                else if (value.ToString() == string.Empty)
                    _NombreProductoCliente = System.DBNull.Value;
                else
                {
                    if (value.ToString().Length > largo)
                        throw new Exception("El nombre del producto establecido por el cliente no puede tener más de " + largo.ToString() + " carácteres");
                    _NombreProductoCliente = value.ToString().Trim();
                }
            }
        }
        public object CodPunto
        {
            get
            {
                if (_CodPunto == null)
                    _CodPunto = DBNull.Value;
                return _CodPunto;
            }
            set
            
            {
                // Same delegation pattern as CodFormato, using a temporary Obj_PuntoConsumo
                // constructed with true, whose CodPunto setter decides what is stored.
                Obj_PuntoConsumo c = new Obj_PuntoConsumo(true);
                c.CodPunto = value;
                _CodPunto = c.CodPunto;
            }
        }
        public object CodigoBarras
        {
            get
            {
                if (_CodigoBarras == null)
                    _CodigoBarras = DBNull.Value;
                return _CodigoBarras;
            }
            set
            {
                // Same delegation pattern: Obj_ListaCodigoCliente's CodigoBarras setter validates
                // and normalizes the code before it is copied here.
                Obj_ListaCodigoCliente cCodClie = new Obj_ListaCodigoCliente();
                cCodClie.CodigoBarras = value;
                _CodigoBarras = cCodClie.CodigoBarras;
            }
        }
        public object LeyendaEtiqueta
        {
            get
            {
                if (_LeyendaEtiqueta == null)
                    _LeyendaEtiqueta = DBNull.Value;
                return _LeyendaEtiqueta;
            }
            set
            {
                // Optional label text up to 50 characters, measured before trimming.
                int largo = 50;

                if (value == null)
                    _LeyendaEtiqueta = System.DBNull.Value;
                else if (value.ToString().Equals("null") | value == System.DBNull.Value)
                    _LeyendaEtiqueta = System.DBNull.Value;
                else if (value.ToString() == string.Empty)
                    _LeyendaEtiqueta = System.DBNull.Value;
                else
                {
                    if (value.ToString().Length > largo)
                        throw new Exception("La leyenda para la etiqueta no puede tener más de " + largo.ToString() + " carácteres");
                    _LeyendaEtiqueta = value.ToString().Trim();
                }
            }
        }
    }
}
