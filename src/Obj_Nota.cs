/*
 * Holds the data of a credit or debit note as loosely typed object properties, each setter
 * checking and normalizing its input before storing it in a private field. Fields start as null
 * and every scalar getter reports that as DBNull.Value, while several setters also turn null,
 * DBNull or the literal text "null" into DBNull. Amounts are kept as boxed long or int values, a
 * few codes as their digit text, and the XML in DTE and TED is checked by loading it into an
 * XmlDocument. Invalid input raises S_Excepcion or Exception with a Spanish message. Setters do
 * not depend on each other, but TipoDT must be assigned before it is read, and DTE_SinDeclaracion
 * reads Electronica.
 */
using System;
using System.Collections.Generic;
using Util;
using System.Xml;

namespace Obj_Produccion
{
    /// <summary>
    /// Each property wraps one private field; no setter looks at another field, so values can be
    /// assigned in any order, and no check links amounts to each other.
    /// </summary>
    public class Obj_Nota
    {
        #region propiedades

        /// <summary>
        /// Propiedad relacionada al codigo de la nota
        /// </summary>
        private object COD_NOTA = null;
        /// <summary>
        /// Reads give DBNull.Value until a value is set; a valid code is kept as the decimal text
        /// of the parsed long, not as a number.
        /// </summary>
        public object CodNota
        {
            get
            {
                if (COD_NOTA == null)
                    return DBNull.Value;
                else
                    return COD_NOTA;
            }
            set
            {
                // The empty string is rejected and the literal text "null" clears the code to
                // DBNull. Example: "0042" passes the 10-character check, parses to 42 and is
                // stored as "42"; "12345678901" has 11 characters and fails the length check
                // before any parsing.
                if (value.Equals(""))
                    throw new S_Excepcion("E", "El código de la nota no debe estar vacío");
                else if (value.Equals("null"))
                    COD_NOTA = DBNull.Value;
                else
                {
                    // The length is checked on the raw text before parsing, so at most 10
                    // characters are allowed, including any sign or spaces. Any parse failure inside
                    // the try comes out as the "numérico" message; the negative check keeps its own.
                    if (value.ToString().Length > 10)
                        throw new S_Excepcion("E", "El código de la nota no puede tener más de 10 dígitos");
                    try
                    {
                        // long.Parse accepts leading and trailing spaces, but those spaces have
                        // already counted against the 10-character limit above.
                        long x = long.Parse(value.ToString());
                        if (x < 0)
                            throw new S_Excepcion("E", "El código de la nota no debe ser menor que cero");
                        COD_NOTA = x.ToString();
                    }
                    catch (Exception ex) when (!(ex is S_Excepcion))
                    {
                        throw new S_Excepcion("E", "El código de la nota debe ser numérico");
                    }
                }
            }
        }

        /// <summary>
        /// Propiedad relacionada con el tipo de documento de la nota
        /// </summary>
        public object TipoDT
        {
            // Reading before any assignment throws, because dc is only created by the setter
            // below.
            get
            {
                if (dc == null)
                    throw new Exception("El tipo de documento no puede estar vacío.");
                return dc.TipoDT;
            }
            set
            {
                // Every assignment replaces dc with a new Obj_DatosComunes, so whatever the
                // previous instance held is discarded; any check on the value is left to
                // Obj_DatosComunes.TipoDT.
                dc = new Obj_DatosComunes(false);
                dc.TipoDT = value;
            }
        }
        

        /// <summary>
        /// Holds null until set, then either the boxed int 0 for empty input or the text of a
        /// non-negative int.
        /// </summary>
        private object OTROS_IMPUESTOS = null;
        /// <summary>
        /// Obtiene o establece otros impuestos válidos en NOTAS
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
                // Empty input stores the integer 0 while parsed input stores text, so readers can
                // get either an int or a string. The literal "null" is not special here and fails
                // parsing with the numeric message.
                if (value.Equals(""))
                    OTROS_IMPUESTOS = 0;
                else
                {
                    try
                    {
                        // A value is limited to the int range. Exceptions from parsing end in the
                        // catch below; the sign check's own exception passes it.
                        int r = int.Parse(value.ToString());
                        // Example: "2147483648" overflows int and is reported as not numeric; "-3"
                        // parses and is rejected here; " 15 " is stored as "15".
                        if (r < 0)
                            throw new S_Excepcion("E", "Otros Impuestos no debe ser menor que cero");
                        OTROS_IMPUESTOS = r.ToString();
                    }
                    catch (Exception ex) when (!(ex is S_Excepcion))
                    {
                        throw new S_Excepcion("E", "Otros Impuestos debe ser numérico");
                    }
                }
            }
        }

        /// <summary>
        /// Holds the same shapes as OTROS_IMPUESTOS: null, the boxed int 0, or digit text.
        /// </summary>
        private object OTROS_IMPUESTOS_RECUPERABLES = null;
        /// <summary>
        /// Obtiene o establece otros impuestos recuperables válidos en facturas afectas
        /// </summary>
        public object OtrosImpuestosRecuperables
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
                if (value.Equals(""))
                    OTROS_IMPUESTOS_RECUPERABLES = 0;
                else
                {
                    try
                    {
                        // Same rules as OtrosImpuestos: empty gives integer 0, a valid value is
                        // stored as its text form, and every parse failure gives the "numérico" message.
                        int r = int.Parse(value.ToString());
                        if (r < 0)
                            throw new S_Excepcion("E", "Otros Impuestos Recuperables no debe ser menor que cero");
                        // The stored text drops leading zeros and spaces, so "007" becomes "7".
                        OTROS_IMPUESTOS_RECUPERABLES = r.ToString();
                    }
                    catch (Exception ex) when (!(ex is S_Excepcion))
                    {
                        throw new S_Excepcion("E", "Otros Impuestos Recuperables debe ser numérico");
                    }
                }
            }
        }

        /// <summary>
        /// Propiedad relacionada con el numero de la nota
        /// </summary>
        private object _NumeroNota = null;
        /// <summary>
        /// The getter writes DBNull.Value into the field the first time it finds null, so after one
        /// read the field is never null again.
        /// </summary>
        public object NumeroNota
        {
            get
            {
                if (_NumeroNota == null)
                    _NumeroNota = DBNull.Value;
                return _NumeroNota;
            }
            set { AsignaNumeroNota(value); }
        }

        /// <summary>
        /// Null, DBNull or the text "null" clear the number; anything else must be a non-negative
        /// int of at most 9 digits and is stored as a boxed int.
        /// </summary>
        private void AsignaNumeroNota(object Numero)
        {
            int longitud = 9;
            if (Numero == null) { _NumeroNota = DBNull.Value; }
            else if (Numero.ToString().Equals("null") | Numero == DBNull.Value) { _NumeroNota = DBNull.Value; }
            else
            {
                // This runs before trimming, so a string of spaces gets past it and then fails
                // TryParse with the numeric message.
                if (Numero.ToString() == string.Empty)
                    throw new Exception("El número de la nota no puede estar vacío.");
                int numero = 0;
                // The trim lets " 123 " through; values above int.MaxValue fail here rather than
                // at the length check.
                if (!int.TryParse(Numero.ToString().Trim(), out numero))
                    throw new Exception("El número de la nota debe ser numérico, entero y menor a 2147 millones");
                if (numero < 0)
                    throw new Exception("El número de la nota no debe ser menor que cero.");
                // Digits are counted on the parsed number, so leading zeros do not count:
                // "000000123" has 3 digits and is accepted, while "1234567890" fits an int but has
                // 10 digits and is rejected.
                if (numero.ToString().Length > longitud)
                    throw new Exception("El número de la nota no puede tener más de " + longitud.ToString() + " dígitos.");
                _NumeroNota = numero;
            }
        }


        /// <summary>
        /// Null until set or read; afterwards DBNull or a boxed int.
        /// </summary>
        private object _NumeroDesignado = null;
        /// <summary>
        /// Propiedad relacionada con el número designado
        /// </summary>
        public object NumeroDesignado
        {
            get
            {
                if (_NumeroDesignado == null)
                    _NumeroDesignado = DBNull.Value;
                return _NumeroDesignado;
            }
            set { AsignaNumeroDesignado(value); }
        }

        /// <summary>
        /// Same checks as AsignaNumeroNota, including the 9-digit limit on the parsed value, except
        /// that an empty string clears the value instead of throwing.
        /// </summary>
        private void AsignaNumeroDesignado(object NumeroDesignado)
        {
            int longitud = 9;
            if (NumeroDesignado == null) { _NumeroDesignado = DBNull.Value; }
            else if (NumeroDesignado.ToString().Equals("null") | NumeroDesignado == DBNull.Value) { _NumeroDesignado = DBNull.Value; }
            else if (NumeroDesignado.ToString() == string.Empty) { _NumeroDesignado = DBNull.Value; }
            else
            {
                int numero = 0;
                if (!int.TryParse(NumeroDesignado.ToString().Trim(), out numero))
                    throw new Exception("El número designado debe ser numérico, entero y menor a 2147 millones");
                if (numero < 0)
                    throw new Exception("El número designado no debe ser menor que cero.");
                if (numero.ToString().Length > longitud)
                    throw new Exception("El número designado no puede tener más de " + longitud.ToString() + " dígitos.");
                _NumeroDesignado = numero;
            }
        }

        /// <summary>
        /// Null until set, then a boxed bool; there is no way back to DBNull through the setter.
        /// </summary>
        private object NOTA_ELECTRONICA = null;
        /// <summary>
        /// Propiedad booleana que indica si la nota es electronica o papel
        /// </summary>
        public object Electronica
        {
            get
            {
                if (NOTA_ELECTRONICA == null)
                    return System.DBNull.Value;
                else
                    return NOTA_ELECTRONICA;
            }
            set
            {
                try
                {
                    // bool.Parse accepts "true" or "false" in any letter case with surrounding
                    // spaces. Anything else ends in the format message, including DBNull, whose
                    // text is empty, and null, whose ToString call fails inside the try.
                    NOTA_ELECTRONICA = bool.Parse(value.ToString());
                }
                catch
                {
                    throw new S_Excepcion("E", "El valor de si la nota es electrónica o no tiene un formato incorrecto.");
                }
            }
        }

        private object EXENTA = null;
        public object Exenta
        {
            get
            {
                if (EXENTA == null)
                    return System.DBNull.Value;
                else
                    return EXENTA;
            }
            set
            {
                try
                {
                    // Same parsing as Electronica: only true/false text in any letter case, and
                    // once set the value cannot be cleared.
                    EXENTA = bool.Parse(value.ToString());
                }
                catch
                {
                    throw new S_Excepcion("E", "El valor exenta tiene un formato incorrecto.");
                }
            }
        }

        private object VIGENTE = null;
        public object Vigente
        {
            get
            {
                if (VIGENTE == null)
                    return System.DBNull.Value;
                else
                    return VIGENTE;
            }
            set
            {
                try
                {
                    // Same parsing as Electronica and Exenta, with its own message.
                    VIGENTE = bool.Parse(value.ToString());
                }
                catch
                {
                    throw new S_Excepcion("E", "El valor de vigente tiene un formato incorrecto.");
                }
            }
        }

        /// <summary>
        /// Propiedad relacionada con el obj datos de la nota
        /// </summary>
        private Obj_DatosComunes dc = null;
       
        /// <summary>
        /// Null until set, then DBNull or a boxed long.
        /// </summary>
        private object _TotalExento = null;
        /// <summary>
        /// Propiedad que representa el total exento de la nota de credito o débito
        /// </summary>
        public object TotalExento
        {
            get
            {
                if (_TotalExento == null)
                    return System.DBNull.Value;
                else
                    return _TotalExento;
            }
            set
            {
                int longitud = 18;
                // This setter measures length on the raw text and parses with long.Parse in a try
                // block, so the 18-character limit counts any sign, spaces or leading zeros.
                if (value == null) { _TotalExento = System.DBNull.Value; }
                else if (value.ToString().Equals("null") || value == System.DBNull.Value) { _TotalExento = System.DBNull.Value; }
                else
                {
                    if (value.ToString().Equals(""))
                        throw new Exception("El total exento de la nota no puede estar vacío.");
                    // Example: "0000000000000000001" has 19 characters and is rejected here
                    // although its value is 1; 18 digits always fit in a long, so overflow cannot
                    // reach the parse.
                    if (value.ToString().Length > longitud)
                        throw new Exception("El total exento de la nota no puede tener más de " + longitud.ToString() + " dígitos.");
                    try
                    {
                        // Every parse failure in this block is reported with the "numérico y entero"
                        // message; the negative-value check keeps its own.
                        long exento = long.Parse(value.ToString());
                        if (exento < 0)
                            throw new Exception("El total exento de la nota no debe ser menor que cero.");
                        // Stored as a boxed long, unlike the text form kept by CodNota.
                        _TotalExento = exento;
                    }
                    catch (Exception ex) when (ex.GetType() != typeof(Exception))
                    {
                        throw new Exception("El total exento de la nota debe ser numérico y entero.");
                    }
                }
            }
        }

        /// <summary>
        /// Null until set or read; the getter stores DBNull on first read.
        /// </summary>
        private object _Neto = null;
        /// <summary>
        /// Propiedad relacionada con el valor neto de la nota
        /// </summary>
        public object Neto
        {
            get
            {
                if (_Neto == null)
                    _Neto = DBNull.Value;
                return _Neto;
            }
            set { AsignaNeto(value); }
        }

        /// <summary>
        /// Null, DBNull or "null" clear the value, empty text is rejected, and anything else must
        /// be a non-negative long of at most 18 digits. Example: "1000000000000000000" is in long
        /// range but has 19 digits and fails the length check; "99999999999999999999" is outside
        /// long range and fails TryParse.
        /// </summary>
        private void AsignaNeto(object Neto)
        {
            int longitud = 18;
            if (Neto == null) { _Neto = DBNull.Value; }
            else if (Neto.ToString().Equals("null") | Neto == DBNull.Value) { _Neto = DBNull.Value; }
            else
            {
                if (Neto.ToString() == string.Empty)
                    throw new Exception("El valor neto no puede estar vacío.");
                long neto = 0;
                if (!long.TryParse(Neto.ToString().Trim(), out neto))
                    throw new Exception("El valor neto debe ser numérico y entero.");
                if (neto < 0)
                    throw new Exception("El valor neto no debe ser menor que cero.");
                // Leading zeros and spaces are removed by parsing, so only significant digits
                // count toward the limit.
                if (neto.ToString().Length > longitud)
                    throw new Exception("El valor neto no puede tener más de " + longitud.ToString() + " dígitos.");
                _Neto = neto;
            }
        }


        private object _Iva = null;
        /// <summary>
        /// Propiedad relacionada con el iva de la nota
        /// </summary>
        public object Iva
        {
            get
            {
                if (_Iva == null)
                    _Iva = DBNull.Value;
                return _Iva;
            }
            set { AsignaIva(value); }
        }

        /// <summary>
        /// Same checks and 18-digit limit as AsignaNeto, with IVA messages; IVA is not compared
        /// with Neto here.
        /// </summary>
        private void AsignaIva(object Iva)
        {
            int longitud = 18;
            if (Iva == null) { _Iva = DBNull.Value; }
            else if (Iva.ToString().Equals("null") | Iva == DBNull.Value) { _Iva = DBNull.Value; }
            else
            {
                if (Iva.ToString() == string.Empty)
                    throw new Exception("El IVA no puede estar vacío.");
                long iva = 0;
                if (!long.TryParse(Iva.ToString().Trim(), out iva))
                    throw new Exception("El IVA debe ser numérico y entero.");
                if (iva < 0)
                    throw new Exception("El IVA no debe ser menor que cero.");
                if (iva.ToString().Length > longitud)
                    throw new Exception("El IVA no puede tener más de " + longitud.ToString() + " dígitos.");
                _Iva = iva;
            }
        }

        private object _IvaNoRetenido = null;
        /// <summary>
        /// Propiedad relacionada con el valor Iva No Retenido de la nota
        /// </summary>
        public object IvaNoRetenido
        {
            get
            {
                if (_IvaNoRetenido == null)
                    _IvaNoRetenido = DBNull.Value;
                return _IvaNoRetenido;
            }
            set { AsignaIvaNoRetenido(value); }
        }

        /// <summary>
        /// Same as AsignaIva except that an empty string clears the value instead of throwing.
        /// </summary>
        private void AsignaIvaNoRetenido(object IvaNoRetenido)
        {
            int longitud = 18;
            if (IvaNoRetenido == null) { _IvaNoRetenido = DBNull.Value; }
            else if (IvaNoRetenido.ToString().Equals("null") | IvaNoRetenido == DBNull.Value) { _IvaNoRetenido = DBNull.Value; }
            else if (IvaNoRetenido.ToString() == string.Empty) { _IvaNoRetenido = DBNull.Value; }
            else
            {
                long iva = 0;
                if (!long.TryParse(IvaNoRetenido.ToString().Trim(), out iva))
                    throw new Exception("El IVA No Retenido debe ser numérico y entero.");
                if (iva < 0)
                    throw new Exception("El IVA No Retenido no debe ser menor que cero.");
                if (iva.ToString().Length > longitud)
                    throw new Exception("El IVA No Retenido no puede tener más de " + longitud.ToString() + " dígitos.");
                _IvaNoRetenido = iva;
            }
        }

        /// <summary>
        /// Null until set, then DBNull or the text of a short.
        /// </summary>
        private object AJUSTE_IVA = null;
        /// <summary>
        /// Obtiene o establece el ajuste del IVA
        /// </summary>
        public object AjusteIva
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
                // Null, DBNull, "null" and empty text all clear the adjustment.
                if (value == null) { AJUSTE_IVA = System.DBNull.Value; }
                else if (value.ToString().Equals("null") | value == System.DBNull.Value) { AJUSTE_IVA = System.DBNull.Value; }
                else if (value.ToString().Equals("")) { AJUSTE_IVA = System.DBNull.Value; }
                else
                {
                    try
                    {
                        // short.Parse allows a sign, so negative adjustments are accepted; values
                        // outside -32768 to 32767 or not whole numbers end in the catch. Example:
                        // "-120" is stored as the text "-120".
                        short iva = short.Parse(value.ToString());
                        AJUSTE_IVA = iva.ToString();
                    }
                    catch
                    {
                        throw new Exception("El ajuste del iva debe ser numérico, entero y menor a 32000");
                    }
                }
            }
        }

        private object _Total = null;
        /// <summary>
        /// Propiedad relacionada con el total de la nota
        /// </summary>
        public object Total
        {
            get
            {
                if (_Total == null)
                    _Total = DBNull.Value;
                return _Total;
            }
            set { AsignaTotal(value); }
        }

        /// <summary>
        /// Same rules as AsignaNeto; Total is not compared with Neto, Iva or TotalExento here.
        /// </summary>
        private void AsignaTotal(object Total)
        {
            int longitud = 18;
            if (Total == null) { _Total = System.DBNull.Value; }
            else if (Total.ToString().Equals("null") | Total == System.DBNull.Value) { _Total = System.DBNull.Value; }
            else
            {
                if (Total.ToString() == string.Empty)
                    throw new Exception("El total no puede estar vacío.");
                long total = 0;
                if (!long.TryParse(Total.ToString().Trim(), out total))
                    throw new Exception("El total debe ser numérico y entero.");
                if (total < 0)
                    throw new Exception("El total no debe ser menor que cero.");
                if (total.ToString().Length > longitud)
                    throw new Exception("El total no puede tener más de " + longitud.ToString() + " dígitos.");
                _Total = total;
            }
        }

        /// <summary>
        /// Null until set, then DBNull or trimmed text.
        /// </summary>
        private object DIRECCION = null;
        /// <summary>
        /// Propiedad relacionada con la dirección de la nota
        /// </summary>
        public object Direccion
        {
            get
            {
                if (DIRECCION == null)
                    return DBNull.Value;
                else
                    return DIRECCION;
            }
            set
            {
                // Equals("null") compares the object itself rather than its ToString text, so for
                // a string argument only the exact text "null" clears the address.
                if (value == null) { DIRECCION = System.DBNull.Value; }
                else if (value.Equals("null") | value == System.DBNull.Value) { DIRECCION = System.DBNull.Value; }
                else
                {
                    if (value.Equals(""))
                        throw new Exception("La dirección no puede estar vacía.");
                    // Length is counted before trimming, so surrounding spaces count toward the
                    // 100 characters even though the stored text is trimmed.
                    if (value.ToString().Length > 100)
                        throw new Exception("La dirección no puede tener más de 100 carácteres");
                    DIRECCION = value.ToString().Trim();
                }
            }
        }

        private object COMUNA = null;
        /// <summary>
        /// Propiedad relacionada la comuna de la nota
        /// </summary>
        public object Comuna
        {
            get
            {
                if (COMUNA == null)
                    return DBNull.Value;
                else
                    return COMUNA;
            }
            set
            {
                // Same handling as Direccion: null, DBNull or "null" clear the value and empty
                // text is rejected.
                if (value == null) { COMUNA = System.DBNull.Value; }
                else if (value.Equals("null") | value == System.DBNull.Value) { COMUNA = System.DBNull.Value; }
                else
                {
                    if (value.Equals(""))
                        throw new Exception("La comuna de la nota no puede estar vacía.");
                    // The 50-character limit is counted before the trim below.
                    if (value.ToString().Length > 50)
                        throw new Exception("La comuna de la nota no puede tener más de 50 carácteres");
                    COMUNA = value.ToString().Trim();
                }
            }
        }

        private object _Fecha = null;
        /// <summary>
        /// Propiedad relacionada con la fecha de la nota
        /// </summary>
        public object Fecha
        {
            get
            {
                if (_Fecha == null)
                    _Fecha = DBNull.Value;
                return _Fecha;
            }
            set { AsignaFecha(value); }
        }

        /// <summary>
        /// Null and DBNull clear the date before any text check; empty text is rejected and "null"
        /// clears it. Whatever Utilidades.LeerFecha returns is stored unchanged, and any exception
        /// it raises is replaced by the format message.
        /// </summary>
        private void AsignaFecha(object Fecha)
        {
            if (Fecha == null || Fecha == DBNull.Value) { _Fecha = DBNull.Value; }
            else
            {
                if (Fecha.ToString() == string.Empty)
                    throw new Exception("la fecha de la Nota no puede estar vacía.");

                if (Fecha.ToString().Equals("null") | Fecha == DBNull.Value) { _Fecha = DBNull.Value; }
                else
                {
                    try
                    {
                        // The dd-mm-aaaa form named in the message is read day first in any
                        // culture.
                        _Fecha = Util.Utilidades.LeerFecha(Fecha);
                    }
                    catch
                    {
                        throw new Exception("la fecha de la Nota debe estar en formato dd-mm-aaaa");
                    }
                }
            }
        }

        private object OBSERVACION = null;
        /// <summary>
        /// Propiedad relacionada con la observación de la nota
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
            // Only the empty string clears the observation; there is no null or "null" handling,
            // so the text "null" is stored literally.
            set
            {
                if (value.Equals(""))
                    OBSERVACION = DBNull.Value;
                else
                {
                    // The 200-character limit is counted before trimming and raises S_Excepcion,
                    // not Exception.
                    if (value.ToString().Length > 200)
                        throw new S_Excepcion("E", "La observación no debe tener más de 200 carácteres");
                    OBSERVACION = value.ToString().Trim();
                }
            }
        }

        private object OBSERVACION_ANULACION = null;
        /// <summary>
        /// Propiedad relacionada con la observación de la anulacion
        /// </summary>
        public object ObservacionAnulacion
        {
            get
            {
                if (OBSERVACION_ANULACION == null)
                    return DBNull.Value;
                else
                    return OBSERVACION_ANULACION;
            }
            set
            {
                // Null, DBNull, "null" and empty text all clear the value.
                if (value == null) { OBSERVACION_ANULACION = System.DBNull.Value; }
                else if (value.Equals("null") | value == System.DBNull.Value) { OBSERVACION_ANULACION = System.DBNull.Value; }
                else if (value.Equals("")) { OBSERVACION_ANULACION = System.DBNull.Value; }
                else
                {
                    // The 50-character limit is counted before the trim below.
                    if (value.ToString().Length > 50)
                        throw new Exception("La observación de anulación no puede tener más de 50 carácteres");
                    OBSERVACION_ANULACION = value.ToString().Trim();
                }
            }
        }

        private object DEBITO_CREDITO = null;
        /// <summary>
        /// Obtiene o establece si la NOTA es de débito o crédito
        /// </summary>
        public object DebitoCredito
        {
            get 
            {
                if (DEBITO_CREDITO == null)
                    return DBNull.Value;
                else
                    return DEBITO_CREDITO;
            }
            set
            {
                // Input that is empty after trimming is rejected; otherwise only the first
                // character is kept, in its own case, with no check on which character it is.
                // Example: " Debito" stores "D" and "credito" stores "c".
                if (value.ToString().Trim().Equals(""))
                    throw new S_Excepcion("E", "Debe indicar si la nota es de débito o crédito.");
                else
                    DEBITO_CREDITO = value.ToString().Trim().Substring(0, 1);
            }
        }

        /// <summary>
        /// Propiedad relacionada con el codigo de envio del DTE
        /// </summary>
        private object _CodEnvioDTE = null;
        public object CodEnvioDTE
        {
            get
            {
                if (_CodEnvioDTE == null)
                    _CodEnvioDTE = DBNull.Value;
                return _CodEnvioDTE;
            }
            set
            {
                // Null or empty input leaves the current value as it is rather than clearing it;
                // DBNull counts as empty here because its text is empty.
                if (value != null)
                    if (value.ToString() != string.Empty)
                    {
                        // The value is first assigned to a temporary Obj_EnvioDTE, so any
                        // exception from that class's setter reaches the caller and this field
                        // keeps its previous value; the temporary object is then dropped.
                        Obj_EnvioDTE nenviodte = new Obj_EnvioDTE();
                        nenviodte.CodEnvioDTE = value;
                        _CodEnvioDTE = value;
                    }
            }
        }

        private object _ValorNetoComision = null;
        /// <summary>
        /// Propiedad relacionada con el valor neto de la comision
        /// </summary>
        public object ValorNetoComision
        {
            get
            {
                if (_ValorNetoComision == null)
                    _ValorNetoComision = System.DBNull.Value;
                return _ValorNetoComision;
            }
            set { AsignaValorNetoComision(value); }
        }

        /// <summary>
        /// Null, DBNull, "null" or empty text clear the value; otherwise a non-negative long of at
        /// most 18 digits, stored as a boxed long.
        /// </summary>
        private void AsignaValorNetoComision(object ValorNetoComision)
        {
           int longitud = 18;
            if (ValorNetoComision == null) { _ValorNetoComision = System.DBNull.Value; }
            else if (ValorNetoComision.ToString().Equals("null") | ValorNetoComision == System.DBNull.Value) { _ValorNetoComision = System.DBNull.Value; }
            else if (ValorNetoComision.ToString() == string.Empty) { _ValorNetoComision = System.DBNull.Value; }
            else
            {
                long vncom = 0;
                if (!long.TryParse(ValorNetoComision.ToString().Trim(), out vncom))
                    throw new Exception("El valor neto comision debe ser numérico y entero.");
                if (vncom < 0)
                    throw new Exception("El valor neto comision no debe ser menor que cero.");
                if (vncom.ToString().Length > longitud)
                    throw new Exception("El valor neto comision no puede tener más de " + longitud.ToString() + " dígitos.");
                _ValorNetoComision = vncom;
            }
        }

        private object _ValorExentoComision= null;
        /// <summary>
        /// Propiedad relacionada con el valor exento en la comision
        /// </summary>
        public object ValorExentoComision
        {
            get
            {
                if (_ValorExentoComision == null)
                    _ValorExentoComision = System.DBNull.Value;
                return _ValorExentoComision;
            }
            set { AsignaValorExentoComision(value); }
        }

        /// <summary>
        /// Same rules as AsignaValorNetoComision, with exento messages.
        /// </summary>
        private void AsignaValorExentoComision(object ValorExentoComision)
        {
            int longitud = 18;
            if (ValorExentoComision == null) { _ValorExentoComision = System.DBNull.Value; }
            else if (ValorExentoComision.ToString().Equals("null") | ValorExentoComision == System.DBNull.Value) { _ValorExentoComision = System.DBNull.Value; }
            else if (ValorExentoComision.ToString() == string.Empty) { _ValorExentoComision = System.DBNull.Value; }
            else
            {
                long vecom = 0;
                if (!long.TryParse(ValorExentoComision.ToString().Trim(), out vecom))
                    throw new Exception("El valor exento de la comision debe ser numérico y entero.");
                if (vecom < 0)
                    throw new Exception("El valor exento de la comision no debe ser menor que cero.");
                if (vecom.ToString().Length > longitud)
                    throw new Exception("El valor exento de la comision no puede tener más de " + longitud.ToString() + " dígitos.");
                _ValorExentoComision = vecom;
            }
        }

        private object _IvaComision = null;
        /// <summary>
        /// Propiedad relacionada con el Iva de la comisión
        /// </summary>
        public object IvaComision
        {
            get
            {
                if (_IvaComision == null)
                    _IvaComision = System.DBNull.Value;
                return _IvaComision;
            }
            set { AsignaIvaComision(value); }
        }

        /// <summary>
        /// Same rules as AsignaValorNetoComision, with IVA messages.
        /// </summary>
        private void AsignaIvaComision(object IvaComision)
        {
            int longitud = 18;
            if (IvaComision == null) { _IvaComision = System.DBNull.Value; }
            else if (IvaComision.ToString().Equals("null") | IvaComision == System.DBNull.Value) { _IvaComision = System.DBNull.Value; }
            else if (IvaComision.ToString() == string.Empty) { _IvaComision = System.DBNull.Value; }
            else
            {
                long ivatot = 0;
                if (!long.TryParse(IvaComision.ToString().Trim(), out ivatot))
                    throw new Exception("El IVA de la comisión debe ser numérico y entero.");
                if (ivatot < 0)
                    throw new Exception("El IVA de la comisión no debe ser menor que cero.");
                if (ivatot.ToString().Length > longitud)
                    throw new Exception("El IVA de la comisión no puede tener más de " + longitud.ToString() + " dígitos.");
                _IvaComision = ivatot;
            }
        }

        /// <summary>
        /// Propiedad relacionada el XMLDocument de la nota
        /// </summary>
        private object _DTE = null;
        public object DTE
        {
            get
            {
                if (_DTE == null || _DTE == DBNull.Value)
                    return DBNull.Value;
                else
                {
                    // The getter prepends the ISO-8859-1 XML declaration when the stored text
                    // lacks a declaration and writes the result back to the field. Every later
                    // read therefore returns the declared form.
                    if (!_DTE.ToString().StartsWith("<?xml"))
                        _DTE = "<?xml version=\"1.0\" encoding=\"ISO-8859-1\"?>" + _DTE.ToString();
                    return _DTE;
                }
            }
            set
            {
                // Null, DBNull, "null" and empty text clear the XML.
                if (value == null) { _DTE = System.DBNull.Value; }
                else if (value.Equals("null") | value == System.DBNull.Value) { _DTE = System.DBNull.Value; }
                else if (value.Equals("")) { _DTE = System.DBNull.Value; }
                else
                {
                    XmlDocument nXMLDocument = new XmlDocument();
                    nXMLDocument.PreserveWhitespace = true;
                    // An XmlDocument argument replaces the local document outright, so the new
                    // instance above is discarded and the argument's own whitespace setting
                    // applies. Any other value is parsed from its text with whitespace preserved,
                    // and LoadXml errors reach the caller uncaught.
                    if(value.GetType() == typeof(XmlDocument))
                        nXMLDocument = (XmlDocument)value;
                    else nXMLDocument.LoadXml(value.ToString());//si lanza excepción es que no es xml
                    // Only the serialized text is kept, never the document, so later changes to a
                    // passed XmlDocument do not affect this note. OuterXml keeps any declaration
                    // the input had.
                    _DTE = nXMLDocument.OuterXml;
                }
            }
        }

        /// <summary>
        /// Propiedad relacionada con el xml de la nota sin sección de encoding
        /// </summary>
        public object DTE_SinDeclaracion
        {
            // When no DTE was ever set, Electronica is cast to bool, so it must be set first:
            // unset it reads as DBNull and the cast fails. An electronic note without DTE throws;
            // a paper note gets DBNull stored in _DTE.
            get
            {
                if (_DTE == null)
                {
                    if ((bool)Electronica) throw new Exception("Error al obtener el XML DTE, debe establecer el valor de DTE antes de continuar");
                    _DTE = System.DBNull.Value;
                }
                // Only this exact ISO-8859-1 declaration is removed; another declaration, such as
                // one naming UTF-8, is returned unchanged. DBNull has empty text and is returned
                // as DBNull. After DTE has been read once, the stored text starts with this
                // declaration, so this returns the XML without it.
                if (_DTE.ToString().Contains("<?xml version=\"1.0\" encoding=\"ISO-8859-1\"?>"))
                    return _DTE.ToString().Replace("<?xml version=\"1.0\" encoding=\"ISO-8859-1\"?>", "");
                else
                    return _DTE;
            }
        }

        /// <summary>
        /// Propiedad relacionada con el xml timbre electrónico de la nota
        /// </summary>
        private object _TED = null;
        public object TED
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
                if (value == null) { _TED = System.DBNull.Value; }
                else if (value.Equals("null") | value == System.DBNull.Value) { _TED = System.DBNull.Value; }
                else if (value.Equals("")) { _TED = System.DBNull.Value; }
                else
                {
                    try
                    {
                        XmlDocument nXMLDocument = new XmlDocument();
                        nXMLDocument.PreserveWhitespace = true;
                        // This throw sits inside the try, so the caller receives the format
                        // message from the catch below instead of this one.
                        if (value.GetType() == typeof(XmlDocument))
                            throw new Exception("Error interno, se esperaba un valor de tipo string y se ha entregado un valor de tipo XmlDocument para la propiedad TED");
                        // LoadXml only checks that the text is well-formed XML; the original value
                        // is stored, not a reserialized form, so its whitespace and formatting
                        // stay as given.
                        nXMLDocument.LoadXml(value.ToString());//si lanza excepción es que no es xml
                        _TED = value;//puro string o Innerxml
                    }
                    catch
                    {
                        throw new Exception("El timbre electrónico no esta en formato XML.");
                    }
                }
            }
        }

        /// <summary>
        /// Propiedad relacionada con el detalle de la nota
        /// </summary>
        public List<Obj_Nota_DetalleNota> DetalleNotas { get; set; } = new List<Obj_Nota_DetalleNota>();

        /// <summary>
        /// Propiedad relacionada con los documemtnos de referencia
        /// </summary>
        public List<Obj_Nota_DocumentosReferencia> DocumentosReferencia { get; set; } = new List<Obj_Nota_DocumentosReferencia>();

        // Propiedad relacionada con los impuestos y retenciones de la nota
        public List<Obj_Nota_ImpuestosRetenciones> ImpuestosRetenciones { get; set; } = new List<Obj_Nota_ImpuestosRetenciones>();

        /// <summary>
        /// Propiedad relacionada con los descuentos y recargos de la nota
        /// </summary>
        public List<Obj_Nota_DescuentosRecargos> DescuentosRecargos { get; set; } = new List<Obj_Nota_DescuentosRecargos>();

        /// <summary>
        /// Propiedad relacionada con la fecha de impresión del la nota
        /// </summary>
        private object _FechaImpresion = null;
        public object FechaImpresion
        {
            get
            {
                if (_FechaImpresion == null)
                    return DBNull.Value;
                else
                    return _FechaImpresion;
            }
            set
            {
                if (value == null) { _FechaImpresion = System.DBNull.Value; }
                else
                {
                    // Empty text is tested before DBNull and "null", which both clear the date;
                    // exceptions from LeerFecha are replaced by the format message.
                    if (value.Equals(""))
                        throw new Exception("La fecha de impresión no puede estar vacía.");
                    else if (value == System.DBNull.Value | value.Equals("null")) { _FechaImpresion = System.DBNull.Value; }
                    else
                    {
                        try
                        {
                            _FechaImpresion = Util.Utilidades.LeerFecha(value);
                        }
                        catch
                        {
                            throw new Exception("La fecha de impresión debe estar en formato dd-mm-aaaa");
                        }
                    }
                }
            }
        }
        #endregion propiedades

        /// <summary>
        /// Sets nothing, so every scalar property reads as DBNull.Value and the four lists start
        /// empty; only TipoDT throws if read before it is assigned.
        /// </summary>
        public Obj_Nota()
        {
        }
    }
}
