/*
 * Holds one minuta record as object properties whose setters validate input and throw S_Excepcion
 * with code "E" and a Spanish message. Getters return DBNull.Value for unset fields without
 * storing it. CodMinuta, Mes, Anio and Alternativa are parsed as integers but kept as their
 * normalized text; CostoGranel is kept as a decimal, Vigente as a bool, and FechaConsumo as
 * whatever Util.Utilidades.LeerFecha returns. Each numeric setter's catch filter lets the
 * S_Excepcion range errors thrown inside its try pass through unchanged, while parse failures
 * become a "must be numeric" message. Mes, Anio, Alternativa and the non-DBNull path of CodMinuta
 * call value.Equals directly, so they need a non-null value.
 */
using System;
using System.Globalization;
using Util;

namespace Obj_Produccion
{
    /// <summary>
    /// No constructor is declared, so every field starts null and reads as DBNull.Value until it is
    /// set.
    /// </summary>
    public class Obj_Minuta
    {
        //CAMPOS CORRESPONDIENTES A UN OBJETO DE LA CAPA OBJETO
        private Object COD_MINUTA;
        private Object MES;
        private Object ANIO;
        private Object FECHA_CONSUMO;
        private Object COSTO_GRANEL;
        private Object TIPO_PLATO;
        private Object ALTERNATIVA;
        private Object TIPO_ALTERNATIVA;
        private Object VIGENTE;

        //Campo usado para determinar que tipo de símbolo separador decimal utiliza el equipo
        private string separador = NumberFormatInfo.CurrentInfo.NumberDecimalSeparator;

        //MÉTODO DE VALIDACIÓN DEL CAMPO COD_MINUTA
        public Object CodMinuta
        {
            get
            {
                if (COD_MINUTA == null) return DBNull.Value; else return COD_MINUTA;
            }
            set
            {
                // DBNull.Value is tested first; any other value must not be null because
                // value.Equals is called next.
                if (value == DBNull.Value)
                    COD_MINUTA = DBNull.Value;
                else
                {
                    // Only the string "" matches here. Text made of spaces goes on to Int32.Parse,
                    // fails, and is reported as non-numeric.
                    if (value.Equals(""))
                        throw new S_Excepcion("E", "El código de la minuta no puede estar vacío");
                    if (value.Equals("null"))
                        COD_MINUTA = DBNull.Value;
                    else
                    {
                        // The length is checked before parsing and counts a sign too. "00000042"
                        // passes and is stored as "42", because the round trip through Int32 drops
                        // leading zeros.
                        if (value.ToString().Length > 8)
                            throw new S_Excepcion("E", "El código de la minuta no puede tener más de 8 dígitos.");
                        try
                        {
                            Int32 s = Int32.Parse(value.ToString());
                            if (s < 0) throw new S_Excepcion("E", "El código de la minuta no puede ser menor que cero");
                            COD_MINUTA = s.ToString();
                        }
                        catch (Exception ex) when (!(ex is S_Excepcion))
                        {
                            // Parse failures such as FormatException or OverflowException end
                            // here, while the negative-value S_Excepcion above skips this catch
                            // because of the filter.
                            throw new S_Excepcion("E", "El código de la minuta debe ser numérico");
                        }
                    }
                }
            }

        }
        //METODO DE VALIDACIÓN DEL CAMPO MES
        public Object Mes
        {
            get
            {
                if (MES == null) return DBNull.Value; else return MES;
            }
            set
            {
                // There is no null or DBNull.Value path, so a month cannot be cleared once it is
                // set. DBNull.Value reaches Int16.Parse as empty text and is reported as
                // non-numeric.
                if (value.Equals(""))
                    throw new S_Excepcion("E", "El mes de la minuta no puede estar vacío");
                // The month must be a number from 0 to 12.
                if (value.ToString().Length > 2) throw new S_Excepcion("E", "El mes de la minuta no puede tener más de 2 dígitos.");
                try
                {
                    // "07" is stored as "7", "-1" parses and then fails the negative check, and
                    // "13" fails the upper bound.
                    Int16 s = Int16.Parse(value.ToString());
                    if (s < 0) throw new S_Excepcion("E", "El mes de la minuta no puede ser menor que cero");
                    if (s > 12) throw new S_Excepcion("E", "El mes de la minuta no puede ser mayor que 12");
                    MES = s.ToString();
                }
                catch (Exception ex) when (!(ex is S_Excepcion))
                {
                    throw new S_Excepcion("E", "El mes de la minuta debe ser numérico");
                }
            }

        }
        //METODO DE VALIDACION DEL CAMPO ANIO
        public Object Anio
        {
            get
            {
                if (ANIO == null) return DBNull.Value; else return ANIO;
            }
            set
            {
                if (value.Equals(""))
                    throw new S_Excepcion("E", "El año de la minuta no puede estar vacío");
                // Four characters fit well inside Int16, so parsing never overflows here. "-999"
                // parses and is then rejected as negative.
                if (value.ToString().Length > 4)
                    throw new S_Excepcion("E", "El año de la minuta no puede tener más de 4 dígitos.");
                try
                {
                    Int16 s = Int16.Parse(value.ToString());
                    if (s < 0) throw new S_Excepcion("E", "El año de la minuta no puede ser menor que cero");
                    ANIO = s.ToString();
                }
                catch (Exception ex) when (!(ex is S_Excepcion))
                {
                    throw new S_Excepcion("E", "El año de la minuta debe ser numérico.");
                }
            }
        }
        //METODO DE VALIDACIÓN DEL CAMPO FECHA CONSUMO
        public Object FechaConsumo
        {
            get
            {
                if (FECHA_CONSUMO == null) return DBNull.Value; else return FECHA_CONSUMO;
            }
            set
            {
                // Null and empty text clear the date. Every other value, including the text
                // "null", is handed to LeerFecha.
                if (value == null || value.Equals(""))
                    FECHA_CONSUMO = DBNull.Value;
                else
                {
                    // The bare catch replaces whatever LeerFecha throws with the single format
                    // message.
                    try
                    {
                        // A text such as "03-04-2024" is read day first on any machine.
                        FECHA_CONSUMO = Util.Utilidades.LeerFecha(value);
                    }
                    catch
                    {
                        throw new S_Excepcion("E", "La fecha del consumo debe estar en formato dd-mm-aaaa");
                    }
                }
            }
        }
        //METODO DE VALIDACIÓN DEL CAMPO COSTO_GRANEL
        public Object CostoGranel
        {
            get
            {
                if (COSTO_GRANEL == null) return DBNull.Value; else return COSTO_GRANEL;
            }
            set
            {
                // Eight integer digits and two decimals: "12345678.99" passes, and "1.999" fails
                // the decimal check because 3 > 2.
                int cantidadDecimal = 0;
                int cantidadEntera = 0;
                int enteros = 8;
                int decimales = 2;
                string mensajeCantidadEntera = "El costo de la ración no puede tener más de " + enteros.ToString() + " enteros.";
                string mensajeCantidadDecimal = "El costo de la ración no puede tener más de " + decimales.ToString() + " decimales";
                string mensajeNoNumerico = "El costo de la ración debe ser numérico.";
                // Convert.ToString turns null into "", so null ends in the empty branch below.
                // Only "." is rewritten; a "," in the input is left as it is.
                value = Convert.ToString(value).Replace(".", separador);
                // The digits are counted before the empty test, so empty input yields zero counts
                // and throws nothing. A leading minus counts as an integer digit, and negative
                // costs are not rejected.
                string[] numeros = value.ToString().Split(separador.ToCharArray());
                if (numeros.GetLength(0) > 0) cantidadEntera = numeros[0].Length;
                if (numeros.GetLength(0) > 1) cantidadDecimal = numeros[1].Length;
                if (value == null | value.ToString().Equals(""))
                    COSTO_GRANEL = DBNull.Value;
                else if (value.ToString().Equals("null"))
                    COSTO_GRANEL = DBNull.Value;
                else
                {
                    if (cantidadEntera > enteros) throw new S_Excepcion("E", mensajeCantidadEntera);
                    if (cantidadDecimal > decimales) throw new S_Excepcion("E", mensajeCantidadDecimal);
                    try
                    {
                        // Parsing uses the current culture, which matches the separator that "."
                        // was rewritten to above.
                        COSTO_GRANEL = Decimal.Parse(value.ToString());
                    }
                    catch (FormatException)
                    {
                        // Only FormatException is converted; any other exception from
                        // Decimal.Parse reaches the caller as it is.
                        throw new S_Excepcion("E", mensajeNoNumerico);
                    }

                }
            }
        }
        //METODO DE VALIDACIÓN DEL CAMPO TIPO_PLATO
        public Object TipoPlato
        {
            get
            {
                if (TIPO_PLATO == null) return DBNull.Value; else return TIPO_PLATO;
            }
            set
            {
                // Required: null and empty text throw. Accepted values are stored as given,
                // neither converted to string nor trimmed.
                if (value == null || value.Equals(""))
                    throw new S_Excepcion("E", "Debe ingresar un valor para el tipo de plato.");
                if (value.ToString().Length > 20) throw new S_Excepcion("E", "El tipo de plato no puede tener más de 20 carácteres.");
                TIPO_PLATO = value;
            }
        }
        //METODO DE VALIDACION DEL CAMPO TIPO_ALTERNATIVA
        public Object TipoAlternativa
        {
            get
            {
                if (TIPO_ALTERNATIVA == null) return DBNull.Value; else return TIPO_ALTERNATIVA;
            }
            set
            {
                // Same rules as TipoPlato, with a 30-character limit.
                if (value == null || value.Equals(""))
                    throw new S_Excepcion("E", "Debe ingresar un valor para el tipo de alternativa.");
                if (value.ToString().Length > 30) throw new S_Excepcion("E", "El tipo de alternativa no puede tener más de 30 carácteres.");
                TIPO_ALTERNATIVA = value;
            }
        }

        //METODO DE VALIDACIÓN DEL CAMPO ALTERNATIVA
        public Object Alternativa
        {
            get
            {
                if (ALTERNATIVA == null) return DBNull.Value; else return ALTERNATIVA;
            }
            set
            {
                // Empty text clears the field, but value must not be null. The text "null" fails
                // Int16.Parse and gets the numeric message.
                if (value.Equals(""))
                    ALTERNATIVA = DBNull.Value;
                else
                {
                    try
                    {
                        // Values beyond Int16's range, such as "40000", throw OverflowException,
                        // which the filtered catch turns into the S_Excepcion below.
                        Int16 s = Int16.Parse(value.ToString());
                        if (s < 0) throw new S_Excepcion("E", "La Alternativa no puede ser menor que cero");
                        ALTERNATIVA = s.ToString();
                    }
                    catch (Exception ex) when (!(ex is S_Excepcion))
                    {
                        throw new S_Excepcion("E", "La Alternativa debe ser numérica o menor a 32000");
                    }
                }
            }
        }

        //METODO DE VALIDACIÓN DEL CAMPO VIGENTE
        public Object Vigente
        {
            get
            {
                if (VIGENTE == null) return DBNull.Value; else return VIGENTE;
            }
            set
            {
                // Everything goes through Boolean.Parse inside the try, so every failure is
                // reported with the format message, including null (from ToString) and empty text.
                // This differs from Obj_ListaCodigoCliente.Vigente, which maps those to false.
                try
                {
                    VIGENTE = Boolean.Parse(value.ToString());
                }
                catch
                {
                    throw new S_Excepcion("E", "La vigencia no tiene el formato correcto.");
                }
            }
        }
    }
}
