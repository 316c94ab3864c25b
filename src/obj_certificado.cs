/*
 * Holds one certificate record, checking and normalizing each value before storing it and using
 * DBNull for missing values. Most object-typed properties turn null and the literal text "null"
 * into DBNull, reject empty or over-long text with a Spanish-message exception, and return DBNull
 * from the getter when nothing was stored. Numeric, date and boolean properties parse text into
 * typed values, and RutPara strips punctuation, checks the number with S_Rut and stores it
 * hyphenated. The raw bytes, the loaded X509Certificate2 and the password are kept independently,
 * and the password is decrypted only when ContrasenaDescifrada is read.
 */
using System;
using System.Security.Cryptography.X509Certificates;
using Util;

namespace Obj_Produccion
{
    /// <summary>
    /// Every validation failure throws a plain Exception, so callers can show its message directly
    /// but cannot tell failures apart by exception type.
    /// </summary>
    public class Obj_Certificado
    {
        private object _CodCertificado;
        private object _NombreDescriptivo;
        private object _NumeroSerie;
        private object _EmitidoPor;
        private object _EmitidoPara;
        private object _ValidoDesde;
        private object _ValidoHasta;
        private byte[] _Certificado;
        private object _Contrasena;
        private object _Vigente;
        private string separador = Utilidades.getSeparadorDecimales();
        private object _RutPara;

        public object CodCertificado
        {
            // Returns DBNull for a never-set field without writing it back, so the backing field
            // stays null until a setter runs.
            get
            {
                if (_CodCertificado == null)
                    return DBNull.Value;
                else
                    return _CodCertificado;
            }
            set
            {
                // The limit applies to the input text before parsing, so leading zeros count:
                // "00012" has 5 characters and is rejected even though it would parse as 12.
                int largo = 4;

                if (value == null)
                    _CodCertificado = System.DBNull.Value;
                else if (value.ToString().Equals("null"))
                    _CodCertificado = System.DBNull.Value;
                else
                {
                    if (value.ToString().Equals(""))
                        throw new Exception("El código del certificado no puede estar vacío.");
                    else if (value.ToString().Length > largo)
                        throw new Exception("El código del certificado no puede tener más de " + largo.ToString() + " dígitos.");
                    else
                    {
                        try
                        {
                            // The code is stored as a boxed int, so readers get either an int or
                            // DBNull.
                            int val = int.Parse(value.ToString());
                            if (val < 0)
                                throw new Exception("El código del certificado no debe ser menor que cero.");
                            _CodCertificado = val;
                        }
                        catch
                        {
                            throw new Exception("El código del certificado debe ser numérico, entero y menor a 2147 millones");
                        }
                    }
                }
            }
            
        }
        public object NombreDescriptivo
        {
            get
            {
                if (_NombreDescriptivo == null)
                    return DBNull.Value;
                else
                    return _NombreDescriptivo;
            }
            set
            {
                // Length is measured before trimming, so surrounding spaces count toward the
                // limit: 99 letters plus two spaces (101 characters) is rejected, although only 99
                // would have been stored.
                int largo = 100;

                if (value == null)
                    _NombreDescriptivo = System.DBNull.Value;
                else if (value.Equals("null") | value == System.DBNull.Value)
                    _NombreDescriptivo = System.DBNull.Value;
                else
                {
                    // This compares the value object itself with "", so only a real empty string
                    // is caught; whitespace-only text passes and is stored trimmed to an empty
                    // string.
                    if (value.Equals(""))
                        throw new Exception("El nombre descriptivo no puede estar vacío.");
                    else if (value.ToString().Length > largo)
                        throw new Exception("El nombre descriptivo no puede tener más de " + largo.ToString() + " carácteres");
                    else
                        _NombreDescriptivo = value.ToString().Trim();
                }
            }
        }
        public object NumeroSerie
        {
            get
            {
                if (_NumeroSerie == null)
                    return System.DBNull.Value;
                else
                    return _NumeroSerie;
            }
            set
            {
                // Same null, "null", empty and untrimmed-length rules as NombreDescriptivo, with a
                // 50-character limit.
                int largo = 50;

                if (value == null)
                    _NumeroSerie = System.DBNull.Value;
                else if (value.Equals("null") | value == System.DBNull.Value)
                    _NumeroSerie = System.DBNull.Value;
                else
                {
                    if (value.Equals(""))
                        throw new Exception("El número de serie no puede estar vacío.");
                     else if (value.ToString().Length > largo)
                        throw new Exception("El número de serie no puede tener más de " + largo.ToString() + " carácteres");
                    else
                        _NumeroSerie = value.ToString().Trim();
                }
            }
        }
        public object EmitidoPor
        {
            get
            {
                if (_EmitidoPor == null)
                    return System.DBNull.Value;
                else
                    return _EmitidoPor;
            }
            set
            {
                // Same rules as NombreDescriptivo, with a 200-character limit.
                int largo = 200;

                if (value == null)
                    _EmitidoPor = System.DBNull.Value;
                else if (value.Equals("null") | value == System.DBNull.Value)
                    _EmitidoPor = System.DBNull.Value;
                else
                {
                    if (value.Equals(""))
                        throw new Exception("Emitido por no puede estar vacío.");
                     else if (value.ToString().Length > largo)
                        throw new Exception("Emitido por no puede tener más de " + largo.ToString() + " carácteres");
                    else
                        _EmitidoPor = value.ToString().Trim();
                }
            }
        }
        public object EmitidoPara
        {
            get
            {
                if (_EmitidoPara == null)
                    return System.DBNull.Value;
                else
                    return _EmitidoPara;
            }
            set
            {
                // Same rules as EmitidoPor, also limited to 200 characters.
                int largo = 200;

                if (value == null)
                    _EmitidoPara = System.DBNull.Value;
                else if (value.Equals("null") | value == System.DBNull.Value)
                    _EmitidoPara = System.DBNull.Value;
                else
                {
                    if (value.Equals(""))
                        throw new Exception("Emitido para no puede estar vacío.");
                     else if (value.ToString().Length > largo)
                        throw new Exception("Emitido para no puede tener más de " + largo.ToString() + " carácteres");
                    else
                        _EmitidoPara = value.ToString().Trim();
                }
            }
        }
        public object RutPara
        {
            get
            {
                if (_RutPara == null)
                    return DBNull.Value;
                else
                    return _RutPara;
            }
            set
            {
                // Cleans the text before any check by removing dots, commas, hyphens and spaces:
                // "12.345.678-5" becomes "123456785". A null value stays null through the ?.
                // operator and is handled by the first branch below.
                value = value?.ToString().Replace(".", "").Replace(",", "").Replace("-", "").Replace(" ", "");

                // The limit applies to the cleaned text, which includes the trailing verifier
                // character: "123456785" has 9 and fits.
                int largo = 9;

                if (value == null)
                    _RutPara = System.DBNull.Value;
                else if (value.ToString().Equals("null"))
                    _RutPara = System.DBNull.Value;
                else
                {
                    if (value.ToString().Equals(""))
                        throw new Exception("El rut del certificado no puede estar vacío.");
                    else if (value.ToString().Length > largo)
                        throw new Exception("El rut del certificado no puede tener más de " + largo.ToString() + " dígitos.");
                    else
                    {
                        try
                        {
                            // The check runs on the cleaned text with its verifier still attached,
                            // before the hyphen is put back.
                            if (!new S_Rut().Validar(value.ToString()))
                                throw new Exception("El rut del certificado esta incorrecto");

                            // Stores a normalized form with one hyphen before the last character:
                            // "123456785" is stored as "12345678-5".
                            _RutPara = value.ToString().Insert(value.ToString().Length - 1, "-");                            
                        }
                        catch
                        {
                            throw new Exception("El rut del certificado debe ser numérico, entero y menor a 2147 millones");
                        }
                    }
                }
            }
        }
        public object ValidoDesde
        { 
            get
            {
                if (_ValidoDesde == null)
                    return DBNull.Value;
                else
                    return _ValidoDesde;
            }
            set { 
                // Null clears the field before any text checks. Below, an empty string throws,
                // while DBNull or the text "null" clears the field.
                if (value == null)
                    _ValidoDesde = System.DBNull.Value;
                else {

                if (value.Equals(""))
                    throw new Exception("La fecha de validez desde no puede estar vacío.");
                else if (value == System.DBNull.Value | value.Equals("null"))
                    _ValidoDesde = System.DBNull.Value;
                else
                {
                    try
                    {
                        // DateTime.Parse reads the text with the current culture, so which day and
                        // month orders are accepted depends on the machine's settings. The result
                        // is stored as a boxed DateTime.
                        _ValidoDesde = System.DateTime.Parse(value.ToString());
                    }
                    catch
                    {
                        throw new Exception("La fecha de validez desde debe estar en formato dd-mm-aaaa");

                    }
                }}
            }
        }
        public object ValidoHasta
        {
            get
            {
                if (_ValidoHasta == null)
                    return System.DBNull.Value;
                else
                    return _ValidoHasta;
            }
            // Same rules as ValidoDesde. The two dates are validated independently and are not
            // compared with each other.
            set
            {
                if (value == null)
                    _ValidoHasta = System.DBNull.Value;
                else
                {

                    if (value.Equals(""))
                        throw new Exception("La fecha de validez hasta no puede estar vacío.");
                    else if (value == System.DBNull.Value | value.Equals("null"))
                        _ValidoHasta = System.DBNull.Value;
                    else
                    {
                        try
                        {
                            _ValidoHasta = System.DateTime.Parse(value.ToString());
                        }
                        catch
                        {
                            throw new Exception("La fecha de validez hasta debe estar en formato dd-mm-aaaa");

                        }
                    }
                }
            }
        }
        /// <summary>
        /// This property has no DBNull mapping: a never-set value reads back as null, a null input
        /// throws, and an empty array is accepted.
        /// </summary>
        public byte[] CertificadoByte
        {
            get
            {
                return _Certificado;
            }
            set
            {
                if (value == null)
                    throw new Exception("El certificado no puede estar vacío.");
                else
                    _Certificado = value;
            }
        }
        public object Contrasena
        {
            get
            {
                if (_Contrasena == null)
                    return System.DBNull.Value;
                else
                    return _Contrasena;
            }  
            set
            {
                // The text is stored as given, only trimmed; nothing here encrypts it.
                // ContrasenaDescifrada passes the stored text to decryption, so callers set the
                // encrypted form.
                int largo = 100;

                if (value == null)
                    _Contrasena = System.DBNull.Value;
                else if (value.Equals("null") | value == System.DBNull.Value)
                    _Contrasena = System.DBNull.Value;
                else
                {
                    if (value.Equals(""))
                        throw new Exception("La contraseña no puede estar vacía.");
                     else if (value.ToString().Length > largo)
                        throw new Exception("La contraseña no puede tener más de " + largo.ToString() + " carácteres");
                    else
                        _Contrasena = value.ToString().Trim();
                }
            }  
        }
        /// <summary>
        /// Decrypts on every read by passing the stored text to S_Cifrado.Desencriptar. It throws
        /// only when Contrasena was never assigned; assigning null stores DBNull, so that check no
        /// longer applies.
        /// </summary>
        public object ContrasenaDescifrada { 
            get
            {
                if (_Contrasena == null)
                    throw new Exception("Debe proporcionar la contraseña primero");
                return new S_Cifrado().Desencriptar(_Contrasena.ToString());
            }           
        }
        /// <summary>
        /// Kept separately from CertificadoByte; nothing in this class builds one from the other,
        /// so callers keep the two in step.
        /// </summary>
        public X509Certificate2 Certificado { get; set; }
        public object Vigente
        {
            get
            {
                if (_Vigente == null)
                    return System.DBNull.Value;
                else
                    return _Vigente;
            }
            // Any non-null value is parsed from its text with bool.Parse, which accepts "true" or
            // "false" in any letter case; other text throws with the vigencia message.
            set
            {
                if (value == null)
                    _Vigente = System.DBNull.Value;
                else
                {
                    try
                    {
                        _Vigente = bool.Parse(value.ToString());
                    }
                    catch 
                    {
                        throw new Exception("El formato de la vigencia es incorrecto.");
                    }
                }
            }
        }

        /// <summary>
        /// Compares the two strings for exact equality, so two nulls also match. The method returns
        /// true on a match and throws otherwise; it never returns false, so callers need not test
        /// the result.
        /// </summary>
        public bool VerificarContraseña(string pass1, string pass2) {
            if (pass1 != pass2)
                throw new Exception("Las constraseñas no coinciden");
            return true;
        }

    }

}
