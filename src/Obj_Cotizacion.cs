/*
 * Validates and normalizes one quotation's header fields and one detail line through property
 * setters, each held as object. Getters turn a never-assigned field into DBNull.Value, the value
 * ADO.NET uses for database NULL. Setters reject bad input by throwing Util.S_Excepcion with the
 * code "E" and a Spanish message. Required text fields throw on an empty string, while optional
 * ones store DBNull.Value instead. Integer fields are kept as canonical digit strings, Cantidad
 * and PrecioUnitario as decimal, and Fecha as whatever Util.Utilidades.LeerFecha returns.
 * Validar_Rut is a separate check that callers run once both Rut and Dv hold values.
 */
using System;

namespace Obj_Produccion
{

    public class Obj_Cotizacion
    {
        /// <summary>
        /// This is the current culture's decimal separator, read each time an object is built.
        /// Cantidad and PrecioUnitario rewrite dots to it, so under a comma culture "12.5" becomes
        /// "12,5" before the digits are counted and the text is parsed.
        /// </summary>
        private string separador = System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator;
        /// <summary>
        /// Each backing field stays null until its setter runs, and the getter reports that null as
        /// DBNull.Value. Setters that accept "null", or an empty optional value, store DBNull.Value
        /// directly, so callers cannot tell an unset field from a cleared one.
        /// </summary>
        private object COD_COTIZACION;
        private object CLIENTE;
        private object GIRO;
        private object RUT;
        private object DV;
        private object FECHA;
        private object DIRECCION;
        private object COMUNA;
        private object CIUDAD;
        private object TELEFONO1;
        private object TELEFONO2;
        private object EMAIL;
        private object NETO;
        private object IVA;
        private object OTROS_IMPUESTOS;
        private object TOTAL;
        private object OBSERVACION;
        private object DESCRIPCION;
        private object CANTIDAD;
        private object PRECIO_UNITARIO;
        private object VIGENTE;

        public object CodCotizacion
        {
            get
            {
                if (COD_COTIZACION == null)
                    return DBNull.Value;
                else
                    return COD_COTIZACION;
            }
            set
            {
                // Empty text is rejected before the "null" test, so only the exact word "null"
                // clears the code.
                if (value.Equals(""))
                    throw new Util.S_Excepcion("E", "El código de la cotización no debe estar vacío");
                if (value.Equals("null"))
                {
                    COD_COTIZACION = DBNull.Value;
                }
                else
                {
                    // The 10-character limit is measured on the raw input, so a sign or padding
                    // spaces use up room before the number is parsed.
                    if (value.ToString().Length > 10)
                        throw new Util.S_Excepcion("E", "El código de la cotización no puede tener más de 10 dígitos");
                    try
                    {
                        // long.Parse normalizes the text, so "0042" is stored as "42". Non-numeric
                        // or out-of-range text raises an exception that is translated below.
                        long codigo = long.Parse(value.ToString());

                        if (codigo < 0)
                            throw new Util.S_Excepcion("E", "El código de la cotización no debe ser menor que cero");

                        COD_COTIZACION = codigo.ToString();
                    }
                    catch (Exception ex) when (!(ex is Util.S_Excepcion))
                    {
                        // Only parse failures such as FormatException or OverflowException reach
                        // this line. The filter lets the negative-value S_Excepcion raised above
                        // pass through with its own message.
                        throw new Util.S_Excepcion("E", "El código de la cotización debe ser numérico");
                    }
                }
            }
        }

        public object Cliente
        {
            get
            {
                if (CLIENTE == null)
                    return DBNull.Value;
                else
                    return CLIENTE;
            }
            set
            {
                if (value.Equals(""))
                    throw new Util.S_Excepcion("E", "El nombre cliente no debe estar vacío");
                if (value.ToString().Length > 100)
                    throw new Util.S_Excepcion("E", "El nombre cliente no puede tener más de 100 carácteres");
                // The length limit is checked before Trim, so leading and trailing spaces count
                // toward the 100 characters even though they are not stored.
                CLIENTE = value.ToString().Trim();
            }
        }

        public object Giro
        {
            get
            {
                if (GIRO == null)
                    return DBNull.Value;
                else
                    return GIRO;
            }
            set
            {
                // Giro is optional: an empty string clears it to DBNull.Value instead of throwing,
                // unlike Cliente.
                if (value.Equals(""))
                    GIRO = DBNull.Value;
                else
                {
                    if (value.ToString().Length > 100)
                        throw new Util.S_Excepcion("E", "El giro cliente no puede tener más de 100 carácteres");
                    GIRO = value.ToString().Trim();
                }
            }
        }

        public object Rut
        {
            get
            {
                if (RUT == null)
                    return DBNull.Value;
                else
                    return RUT;
            }
            set
            {
                // Here "null" is tested before the empty check: the word "null" clears the RUT,
                // while an empty string is an error.
                if (value.Equals("null"))
                {
                    RUT = DBNull.Value;
                }
                else
                {
                    if (value.Equals(""))
                        throw new Util.S_Excepcion("E", "El rut del cliente no puede estar vacío");
                    if (value.ToString().Length > 9)
                        throw new Util.S_Excepcion("E", "El rut del cliente no puede tener más de 9 dígitos");
                    try
                    {
                        // Nine characters always fit in int. Text with dots or a dash, such as
                        // "12.345.678" or "1234567-8", fails as non-numeric.
                        int numero = int.Parse(value.ToString());

                        if (numero < 0)
                            throw new Util.S_Excepcion("E", "El rut del cliente no puede ser menor que cero");

                        RUT = numero.ToString();
                    }
                    catch (Exception ex) when (!(ex is Util.S_Excepcion))
                    {
                        throw new Util.S_Excepcion("E", "El rut debe ser numérico");
                    }
                }
            }
        }

        public object Dv
        {
            get
            {
                if (DV == null)
                    return DBNull.Value;
                else
                    return DV;
            }
            set
            {
                if (value.Equals(""))
                    throw new Util.S_Excepcion("E", "El dígito verificador no puede estar vacío");
                // The one-character limit applies before Trim and ToUpper, so " k" is rejected
                // while "k" is stored as "K".
                if (value.ToString().Length > 1)
                    throw new Util.S_Excepcion("E", "El dígito verificador no puede tener más de 1 carácter");
                DV = value.ToString().ToUpper().Trim();
            }
        }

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
                // Empty text throws, while the exact word "null" clears the date.
                if (value.Equals(""))
                    throw new Util.S_Excepcion("E", "La fecha de la cotización no puede estar vacía");
                if (value.Equals("null"))
                {
                    FECHA = DBNull.Value;
                }
                else
                {
                    // Only text longer than 10 characters is refused here; shorter text is left
                    // for LeerFecha to accept or reject.
                    if (value.ToString().Length > 10)
                        throw new Util.S_Excepcion("E", "La fecha de la cotización debe tener 8 carácteres en formato dd-mm-aaaa");
                    try
                    {
                        // Text typed dd-mm-aaaa is read day first whatever the machine's settings.
                        // The value is stored as a DateTime, not as text.
                        FECHA = Util.Utilidades.LeerFecha(value);
                    }
                    catch
                    {
                        // Any exception from LeerFecha, whatever its type, is replaced by this
                        // single format message.
                        throw new Util.S_Excepcion("E", "La fecha de la cotización debe estar en formato dd-mm-aaaa");
                    }
                }
            }
        }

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
                if (value.Equals(""))
                    throw new Util.S_Excepcion("E", "La dirección del cliente no debe estar vacía");
                if (value.ToString().Length > 100)
                    throw new Util.S_Excepcion("E", "La dirección del cliente no puede tener más de 100 carácteres");
                DIRECCION = value.ToString().Trim();
            }
        }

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
                // Comuna is required like Direccion but is limited to 50 characters. Its length is
                // also counted before trimming.
                if (value.Equals(""))
                    throw new Util.S_Excepcion("E", "La comuna del cliente no debe estar vacía");
                if (value.ToString().Length > 50)
                    throw new Util.S_Excepcion("E", "La comuna del cliente no puede tener más de 50 carácteres");
                COMUNA = value.ToString().Trim();
            }
        }

        public object Ciudad
        {
            get
            {
                if (CIUDAD == null)
                    return DBNull.Value;
                else
                    return CIUDAD;
            }
            set
            {
                // Ciudad is optional: an empty string clears it to DBNull.Value, and anything else
                // is trimmed and kept if it has at most 50 characters.
                if (value.Equals(""))
                    CIUDAD = DBNull.Value;
                else
                {
                    if (value.ToString().Length > 50)
                        throw new Util.S_Excepcion("E", "La ciudad del cliente no puede tener más de 50 carácteres");
                    CIUDAD = value.ToString().Trim();
                }
            }
        }

        public object Telefono1
        {
            get
            {
                if (TELEFONO1 == null)
                    return DBNull.Value;
                else
                    return TELEFONO1;
            }
            set
            {
                // Phones are kept as trimmed text with only a length check, so any characters up
                // to 20 are accepted. An empty string clears the value, and Telefono2 follows the
                // same rule.
                if (value.Equals(""))
                    TELEFONO1 = DBNull.Value;
                else
                {
                    if (value.ToString().Length > 20)
                        throw new Util.S_Excepcion("E", "El teléfono1 del cliente no puede tener más de 20 carácteres");
                    TELEFONO1 = value.ToString().Trim();
                }
            }
        }

        public object Telefono2
        {
            get
            {
                if (TELEFONO2 == null)
                    return DBNull.Value;
                else
                    return TELEFONO2;
            }
            set
            {
                if (value.Equals(""))
                    TELEFONO2 = DBNull.Value;
                else
                {
                    if (value.ToString().Length > 20)
                        throw new Util.S_Excepcion("E", "El teléfono2 del cliente no puede tener más de 20 carácteres");
                    TELEFONO2 = value.ToString().Trim();
                }
            }
        }

        public object Email
        {
            get
            {
                if (EMAIL == null)
                    return DBNull.Value;
                else
                    return EMAIL;
            }
            set
            {
                // Email gets only a length check before being trimmed and stored; its format is
                // not examined here.
                if (value.Equals(""))
                    EMAIL = DBNull.Value;
                else
                {
                    if (value.ToString().Length > 100)
                        throw new Util.S_Excepcion("E", "El email del cliente no puede tener más de 100 carácteres");
                    EMAIL = value.ToString().Trim();
                }
            }
        }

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
                // Neto, Iva and Total share one rule: required, parsed as int, negatives refused,
                // and stored as the canonical digit string. For example "-5" gets the negative
                // message, while "abc" and "3000000000" (beyond int range) both get the numeric
                // one.
                if (value.Equals(""))
                    throw new Util.S_Excepcion("E", "El neto no debe estar vacío");
                try
                {
                    // int.Parse with default styles refuses decimal points and group separators,
                    // so "1000.5" or "1.000" counts as non-numeric.
                    int numero = int.Parse(value.ToString());

                    if (numero < 0)
                        throw new Util.S_Excepcion("E", "El neto no debe ser menor que cero");

                    NETO = numero.ToString();
                }
                catch (Exception ex) when (!(ex is Util.S_Excepcion))
                {
                    throw new Util.S_Excepcion("E", "El neto debe ser numérico");
                }
            }
        }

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
                    throw new Util.S_Excepcion("E", "El IVA no puede estar vacío");
                try
                {
                    int numero = int.Parse(value.ToString());

                    if (numero < 0)
                        throw new Util.S_Excepcion("E", "El IVA no puede ser menor que cero");

                    IVA = numero.ToString();
                }
                catch (Exception ex) when (!(ex is Util.S_Excepcion))
                {
                    throw new Util.S_Excepcion("E", "El IVA debe ser numérico");
                }
            }
        }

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
                // Unlike Neto, Iva and Total, an empty value clears this field to DBNull.Value.
                // Any other value must be a non-negative int.
                if (value.Equals(""))
                    OTROS_IMPUESTOS = DBNull.Value;
                else
                {
                    try
                    {
                        int numero = int.Parse(value.ToString());

                        if (numero < 0)
                            throw new Util.S_Excepcion("E", "Otros Impuestos no debe ser menor que cero");

                        OTROS_IMPUESTOS = numero.ToString();
                    }
                    catch (Exception ex) when (!(ex is Util.S_Excepcion))
                    {
                        throw new Util.S_Excepcion("E", "Otros Impuestos debe ser numérico");
                    }
                }
            }
        }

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
                // Total is validated on its own; nothing here relates it to Neto, Iva or
                // OtrosImpuestos.
                if (value.Equals(""))
                    throw new Util.S_Excepcion("E", "El total no puede estar vacío");
                try
                {
                    int numero = int.Parse(value.ToString());

                    if (numero < 0)
                        throw new Util.S_Excepcion("E", "El total no puede ser menor que cero");

                    TOTAL = numero.ToString();
                }
                catch (Exception ex) when (!(ex is Util.S_Excepcion))
                {
                    throw new Util.S_Excepcion("E", "El total debe ser numérico");
                }
            }
        }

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
                // Observacion is optional and takes up to 400 characters, counted before trimming.
                if (value.Equals(""))
                    OBSERVACION = DBNull.Value;
                else
                {
                    if (value.ToString().Length > 400)
                        throw new Util.S_Excepcion("E", "La observación no debe tener más de 400 carácteres");
                    OBSERVACION = value.ToString().Trim();
                }
            }
        }

        public object Vigente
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
                // bool.Parse accepts only "true" or "false" in any case, with surrounding spaces
                // allowed, and a bool value passes through its ToString. Other text, including an
                // empty string, raises FormatException rather than S_Excepcion, and the field then
                // holds a bool.
                VIGENTE = bool.Parse(value.ToString());               
            }
        }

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
                // The description is required and limited to 100 characters, counted before
                // trimming. Its empty-value message refers to the quotation's detail.
                if (value.Equals(""))
                    throw new Util.S_Excepcion("E", "Debe indicar una descripción para el detalle de la cotización.");
                if (value.ToString().Length > 100)
                    throw new Util.S_Excepcion("E", "La descripción no debe tener más de 100 carácteres");
                DESCRIPCION = value.ToString().Trim();
            }
        }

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
                // entero and decimales count the characters before and after the decimal
                // separator. A leading minus sign counts toward entero.
                int entero = 0;
                int decimales = 0;

                int maxLongEntero = 8;
                int maxLongDecimal = 2;

                string mensajeVacia = "La cantidad no puede estar vacía";
                string mensajeMaxLongEntero = "La cantidad no puede tener más de " + maxLongEntero.ToString() + " enteros.";
                string mensajeMaxLongDecimal = "La cantidad no puede tener más de " + maxLongDecimal.ToString() + " decimales";
                string mensajeNoNumero = "La cantidad debe ser numérica.";

                // A dot is always taken as the decimal point. Under a comma culture "1.234"
                // becomes "1,234", which parses as 1.234 rather than as one thousand two hundred
                // thirty-four.
                value = value.ToString().Replace(".", separador);
                // Under a comma culture, "1234.567" becomes "1234,567" and splits into "1234" and
                // "567". That gives entero 4 and decimales 3, so the decimals message is thrown
                // before any parse. Only the first two pieces are measured.
                var spstr = value.ToString().Split(separador.ToCharArray());

                if (spstr.GetLength(0) > 0)
                    entero = spstr[0].Length;
                if (spstr.GetLength(0) > 1)
                    decimales = spstr[1].Length;


                // These checks run after the split, so an empty string yields entero 0 and gets
                // the empty message. The word "null" is also refused as empty, unlike in
                // CodCotizacion.
                if ((value == null) | (value.ToString().Equals(string.Empty)))
                    throw new Util.S_Excepcion("E", mensajeVacia);
                else if (value.ToString().Equals("null"))
                    throw new Util.S_Excepcion("E", mensajeVacia);
                else
                {
                    if (entero > maxLongEntero)
                        throw new Util.S_Excepcion("E", mensajeMaxLongEntero);
                    if (decimales > maxLongDecimal)
                        throw new Util.S_Excepcion("E", mensajeMaxLongDecimal);
                    try
                    {
                        // decimal.Parse uses the current culture, matching the separator rewrite
                        // above. The result is stored as a decimal rather than text, and only
                        // FormatException is translated.
                        CANTIDAD = decimal.Parse(value.ToString());
                    }
                    catch (FormatException)
                    {
                        throw new Util.S_Excepcion("E", mensajeNoNumero);
                    }
                }
            }
        }

        public object PrecioUnitario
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
                // PrecioUnitario follows the same rules as Cantidad: at most 8 integer characters
                // and 2 decimals, dots rewritten to the culture separator, and the result stored
                // as decimal. For example "99999999.99" passes, while "123456789" fails the
                // integer limit.
                int entero = 0;
                int decimales = 0;

                int maxLongEntero = 8;
                int maxLongDecimal = 2;

                string mensajeVacia = "El precio unitario no puede estar vacío";
                string mensajeMaxLongEntero = "El precio unitario no puede tener más de " + maxLongEntero.ToString() + " enteros.";
                string mensajeMaxLongDecimal = "El precio unitario no puede tener más de " + maxLongDecimal.ToString() + " decimales";
                string mensajeNoNumero = "El precio unitario debe ser numérico.";

                value = value.ToString().Replace(".", separador);
                var spstr = value.ToString().Split(separador.ToCharArray());

                if (spstr.GetLength(0) > 0)
                    entero = spstr[0].Length;
                if (spstr.GetLength(0) > 1)
                    decimales = spstr[1].Length;


                if ((value == null) | (value.ToString().Equals(string.Empty)))
                    throw new Util.S_Excepcion("E", mensajeVacia);
                else if (value.ToString().Equals("null"))
                    throw new Util.S_Excepcion("E", mensajeVacia);
                else
                {
                    if (entero > maxLongEntero)
                        throw new Util.S_Excepcion("E", mensajeMaxLongEntero);
                    if (decimales > maxLongDecimal)
                        throw new Util.S_Excepcion("E", mensajeMaxLongDecimal);
                    try
                    {
                        PRECIO_UNITARIO = decimal.Parse(value.ToString());
                    }
                    catch (FormatException)
                    {
                        throw new Util.S_Excepcion("E", mensajeNoNumero);
                    }
                }
            }
        }

        public void Validar_Rut()
        {
            // Joins the stored RUT digits and the upper-cased check character, so "12345678" and
            // "K" become "12345678K", and passes that to Util.S_Rut.Validar; a false result
            // throws. The raw fields are read without the getters' DBNull fallback, so Rut and Dv
            // must both be set first.
            Util.S_Rut validador = new Util.S_Rut();
            if (validador.Validar(RUT.ToString() + DV.ToString()) == false)
                throw new Util.S_Excepcion("E", "El Rut del cliente es incorrecto");
        }
    }
}
