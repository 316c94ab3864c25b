/*
 * Holds the fields of one additive entry as object-typed values and validates each one when it is
 * assigned. Most setters turn null, DBNull.Value or the text "null" into DBNull.Value. They check
 * the rest against a length, digit-count, sign or parse rule and store a Decimal, an Int32 or a
 * trimmed string. A rejected value throws System.Exception with a Spanish message and leaves the
 * field as it was. Getters replace an unset field with DBNull.Value (false for VigenteAditivo), so
 * they never return null. The properties are independent and need no call order, and CodMaterial
 * and CodDerivado hand their validation to Obj_Producto.
 */
#region using

using System;
using System.Text.RegularExpressions;
using System.Globalization;

#endregion

namespace Obj_Produccion
{
    /// <summary>
    /// The numeric setters share one sequence: strip minus signs, rewrite '.' and ',' to the
    /// culture mark, count characters on each side, then parse with Decimal.Parse. Only CodAditivo
    /// and Merma read permiteValoresVacios.
    /// </summary>
    public class Obj_AditivosReceta
    {
        #region Atributos

        /// <summary>
        /// These stay null until first read or written. A getter then fills them with DBNull.Value,
        /// or false for _VigenteAditivo.
        /// </summary>
        private object _CodAditivo;
        private object _NombreAditivo;
        private object _InstruccionesAditivo;
        private object _VigenteAditivo;
        private object _CodMaterial;
        private object _CodDerivado;
        /// <summary>
        /// Once set, _CodAditivo, _Cantidad, _Participacion and _Merma hold a Decimal, while
        /// _Posicion and _Minutos hold a boxed Int32.
        /// </summary>
        private object _Cantidad;
        private object _Participacion;
        private object _UnidadMedida;
        private object _Observacion;
        private object _Merma;
        private object _Posicion;
        private object _Minutos;

        /// <summary>
        /// Read from the current culture when the instance is created. Decimal.Parse later reads
        /// the text under whatever culture is current at the call.
        /// </summary>
        private string separador =
        NumberFormatInfo.CurrentInfo.NumberDecimalSeparator;
        /// <summary>
        /// When true, an empty string given to CodAditivo or Merma is stored as DBNull.Value
        /// instead of throwing. No other property in this class reads the flag.
        /// </summary>
        private Boolean permiteValoresVacios = false;

        #endregion

        #region Constructores

        /// <summary>
        /// Leaves permiteValoresVacios false, so CodAditivo and Merma reject empty strings.
        /// </summary>
        public Obj_AditivosReceta() 
        {
        }

        /// <summary>
        /// Obj_RecetaCarnes builds an instance with true and uses only its CodAditivo setter and
        /// getter to validate a code.
        /// </summary>
        public Obj_AditivosReceta(Boolean permiteValoresVacios)
        {
            this.permiteValoresVacios = permiteValoresVacios;
        }
        #endregion

        #region Propiedades

        /// <summary>
        /// Obtiene o establece  el Código que caracteriza al Aditivo relacionado con el insumo y la receta
        /// </summary>
        public object CodAditivo
        {
            get 
            {
                // The DBNull.Value is kept in the field, so every later read returns the same
                // marker without rechecking.
                if (_CodAditivo == null) _CodAditivo = DBNull.Value;
                return _CodAditivo;
            }

            set 
            {
                Int32 intCantidadNumerosIzquierda = 0;
                Int32 intCantidadNumerosDerecha = 0;
                // Up to 10 integer digits and no decimal digits. "12.5" splits into "12" and "5",
                // and the one digit after the mark fails the decimal count.
                Int32 intMaxNumerosIzquierda = 10;
                Int32 intMaxNumerosDerecha = 0;

                String msgVacio = "El código del aditivo" + " no puede estar vacío.";
                String msgMaxEnteros = "El código del aditivo" + " no puede tener más de " +
                    intMaxNumerosIzquierda.ToString() + " enteros.";
                String msgMaxDecimales = "El código del aditivo" + " no puede tener más de " +
                    intMaxNumerosDerecha.ToString() + " decimales";
                String msgNumericoInvalido = "El código del aditivo" + " debe ser numérico.";
                String msgSigno = "El código del aditivo" + " no puede ser menor que cero.";

                // Null, DBNull.Value and the literal text "null" all mean no value. Past the first
                // test value is non-null, so the non-short-circuit | and & can call ToString
                // safely.
                if (value == null) _CodAditivo = DBNull.Value;
                else if (value.ToString().Equals("null") | value == DBNull.Value) _CodAditivo = DBNull.Value;
                else if (permiteValoresVacios & value.ToString() == string.Empty) _CodAditivo = DBNull.Value;
                else
                    {
                    // Empty text gets here only when empty values are not allowed, because the
                    // branch above already took the allowed case.
                    if (!permiteValoresVacios & value.ToString() == string.Empty) throw new Exception(msgVacio);

                    String signo = string.Empty;
                    // Every minus sign is removed, not only a leading one, and the sign comes back
                    // only for parsing. It therefore never counts as an integer digit: "-42" is
                    // measured as "42" and then rejected as negative.
                    if (value.ToString().StartsWith("-"))
                        {
                        value = value.ToString().Replace("-", "");
                        signo = "-";
                        }

                    // A dot or comma becomes the culture separator. With separator "." the input
                    // "1,5" is read as 1.5, and a letter, as in "12a5", is left for the parse to reject.
                    value = Regex.Replace(value.ToString(), "[.,]", separador);

                    // dato[0] holds the integer part and dato[1] the decimals. A third piece from
                    // a second mark is not counted, but Decimal.Parse later fails on it.
                    String[] dato = value.ToString().Split(separador.ToCharArray());

                    if (dato.GetLength(0) > 0)
                       intCantidadNumerosIzquierda = dato[0].Length;

                    if (dato.GetLength(0) > 1)
                        intCantidadNumerosDerecha = dato[1].Length;

                    // The lengths count every character, not only digits, so a stray letter uses
                    // up a digit slot before the parse rejects it.
                    if (intCantidadNumerosIzquierda > intMaxNumerosIzquierda) throw new Exception(msgMaxEnteros);
                    if (intCantidadNumerosDerecha > intMaxNumerosDerecha) throw new Exception(msgMaxDecimales);

                    try
                        {
                        // msgSigno is thrown as a plain Exception inside the try, so the
                        // FormatException handler below does not catch it and it reaches the
                        // caller unchanged.
                        Decimal dblvalor = Decimal.Parse(signo + value.ToString());
                        if (dblvalor < Decimal.Zero) throw new Exception(msgSigno);
                       _CodAditivo = dblvalor;
                       }
                    catch (FormatException)
                        {
                        // Any FormatException from Decimal.Parse, for example on "1.." (two empty
                        // pieces after the mark), is replaced by msgNumericoInvalido and the
                        // original exception is dropped.
                        throw new Exception(msgNumericoInvalido);
                        }
                    }
            }//set
        }

        /// <summary>
        /// Obtiene o establece el NombreAditivo
        /// </summary>
        public object NombreAditivo
        {
            get 
            {
                if (_NombreAditivo == null) _NombreAditivo = DBNull.Value;
                return _NombreAditivo;
            }

            set 
            {
                // The 50-character limit is checked on the untrimmed text before Trim, so
                // surrounding spaces count toward it.
                Int32 intTamagno = 50;

                    if (value == null) _NombreAditivo = DBNull.Value;
                    else if (value.ToString().Equals("null") | value == DBNull.Value) _NombreAditivo = DBNull.Value;
                    else
                    {
                        // Empty text always throws here, whatever permiteValoresVacios says.
                        if (value.ToString() == string.Empty) throw new Exception("El nombre que describe al aditivo no puede estar vacío.");
                        if (value.ToString().Length > intTamagno) throw new Exception("El nombre que describe al aditivo no puede tener más de " + intTamagno.ToString() + " carácteres");

                        _NombreAditivo = value.ToString().Trim();
                    }
            }
        }

        /// <summary>
        /// Obtiene o establece las instrucciones del aditivo.
        /// </summary>
        public object InstruccionesAditivo
        {
            get
            {
                if (_InstruccionesAditivo == null) _InstruccionesAditivo = DBNull.Value;
                return _InstruccionesAditivo;
            }

            set
            {
                // Unlike NombreAditivo, empty text counts as no value here, and the 2000-character
                // limit is checked before trimming.
                Int32  intTamagno= 2000;

                if (value == null) _InstruccionesAditivo = DBNull.Value;
                else if (value.ToString().Equals("null") | value == DBNull.Value) _InstruccionesAditivo = DBNull.Value;
                else if (value.ToString() == string.Empty) _InstruccionesAditivo = DBNull.Value;
                else
                {
                    if (value.ToString().Length > intTamagno) throw new Exception("Las instrucciones del aditivo no puede tener más de " + intTamagno.ToString() + " carácteres");

                    _InstruccionesAditivo = value.ToString().Trim();
                }
            }
        }

        /// <summary>
        /// Obtiene o establece  la Merma del aditivo relacionado con el insumo y la receta
        /// </summary>
        public object Merma
        {
            get 
            {
                if (_Merma == null) _Merma = DBNull.Value;
                return _Merma;
            }

            set 
            {
                Int32 intCantidadNumerosIzquierda = 0;
                Int32 intCantidadNumerosDerecha = 0;
                // Up to 3 integer and 2 decimal digits. With "." as the separator, "12,75" passes
                // as 12.75, while "1234" fails on the integer count.
                Int32 intMaxNumerosIzquierda = 3;
                Int32 intMaxNumerosDerecha = 2;

                String msgVacio = "La merma del aditivo" + " no puede estar vacía.";
                String msgMaxEnteros = "La merma del aditivo" + " no puede tener más de " +
                    intMaxNumerosIzquierda.ToString() + " enteros.";
                String msgMaxDecimales = "La merma del aditivo" + " no puede tener más de " +
                    intMaxNumerosDerecha.ToString() + " decimales";
                String msgNumericoInvalido = "La merma del aditivo" + " debe ser numérica.";
                String msgSigno = "La merma del aditivo" + " no puede ser menor que cero.";

                if (value == null) _Merma = DBNull.Value;
                else if (value.ToString().Equals("null") | value == DBNull.Value) _Merma = DBNull.Value;
                else if (permiteValoresVacios & value.ToString() == string.Empty) _Merma = DBNull.Value;
                else
                    {
                    if (!permiteValoresVacios & value.ToString() == string.Empty) throw new Exception(msgVacio);

                    String signo = string.Empty;
                    // The sign is set aside, so "-123" counts 3 integer digits, passes the digit
                    // check and is rejected by the sign check.
                    if (value.ToString().StartsWith("-"))
                        {
                        value = value.ToString().Replace("-", "");
                        signo = "-";
                        }

                    // A thousands mark is rewritten too. With "." as the separator, "1,000.5"
                    // becomes "1.000.5", and its 3 characters after the first mark exceed the 2
                    // allowed.
                    value = Regex.Replace(value.ToString(), "[.,]", separador);

                    String[] dato = value.ToString().Split(separador.ToCharArray());

                    if (dato.GetLength(0) > 0)
                       intCantidadNumerosIzquierda = dato[0].Length;

                    if (dato.GetLength(0) > 1)
                        intCantidadNumerosDerecha = dato[1].Length;

                    if (intCantidadNumerosIzquierda > intMaxNumerosIzquierda) throw new Exception(msgMaxEnteros);
                    if (intCantidadNumerosDerecha > intMaxNumerosDerecha) throw new Exception(msgMaxDecimales);

                    try
                        {
                        // Parsed under the current culture. A negative result throws msgSigno past
                        // the FormatException handler.
                        Decimal dblvalor = Decimal.Parse(signo + value.ToString());
                        if (dblvalor < Decimal.Zero) throw new Exception(msgSigno);
                       _Merma = dblvalor;
                       }
                    catch (FormatException)
                        {
                        throw new Exception(msgNumericoInvalido);
                        }
                    }
            }//set
        }

        /// <summary>
        /// Obtiene o establece si el aditivo está vigente
        /// </summary>
        public object VigenteAditivo
        {
            get
            {
                // An unset field reads as false, not DBNull.Value, so this property always yields
                // a Boolean.
                if (_VigenteAditivo == null) _VigenteAditivo = false;
                return _VigenteAditivo;
            }

            set
            {
                // DBNull.Value gives an empty string from ToString, so it also lands in the false
                // branch. The text "null" has no branch here and goes to bool.Parse like any other
                // text.
                if (value == null) _VigenteAditivo = false;
                else if (value.ToString() == string.Empty) _VigenteAditivo = false;
                else
                {
                    try
                    {
                        // bool.Parse accepts "true" or "false" in any letter case. Text such as
                        // "1" or "yes" fails, and the bare catch replaces that error with the
                        // Spanish message.
                        _VigenteAditivo = bool.Parse(value.ToString());
                    }
                    catch
                    {
                        throw new Exception("El formato de La vigencia del aditivo es incorrecto.");
                    }
                }
            }
        }

        /// <summary>
        /// Obtiene o establece  el CodMaterial que caracteriza a Producto del insumo del aditivo relacionado con el insumo y la receta
        /// </summary>
        public object CodMaterial
        {
            get
            {
                if (_CodMaterial == null) _CodMaterial = DBNull.Value;
                return _CodMaterial;
            }

            set
            {
                
                    // Validation belongs to Obj_Producto. The value goes unchanged to a new
                    // instance built with false, with no null or "null" handling here, and
                    // whatever its CodMaterial getter returns is stored. An exception from it
                    // propagates and leaves _CodMaterial unchanged.
                    Obj_Producto prod = new Obj_Producto(false);
                    prod.CodMaterial = value;

                    _CodMaterial = prod.CodMaterial;

            }//set
        }

        /// <summary>
        /// Obtiene o establece el CodDerivado que caracteriza a Producto del insumo del aditivo relacionado con el insumo y la receta
        /// </summary>
        public object CodDerivado
        {
            get
            {
                if (_CodDerivado == null) _CodDerivado = DBNull.Value;
                return _CodDerivado;
            }

            set
            {
                
                    // Same delegation as CodMaterial, except that Obj_Producto is built with true
                    // here. A failure leaves _CodDerivado as it was.
                    Obj_Producto prod = new Obj_Producto(true);
                    prod.CodDerivado = value;

                    _CodDerivado = prod.CodDerivado;
 

            }//set
        }

        /// <summary>
        /// Obtiene o establece la Cantidad del insumo relacionado con el aditivo en la receta
        /// </summary>
        public object Cantidad
        {
            get 
            {
                if (_Cantidad == null) _Cantidad = DBNull.Value;
                return _Cantidad;
            }

            set 
            {
                Int32 intCantidadNumerosIzquierda = 0;
                Int32 intCantidadNumerosDerecha = 0;
                // Up to 8 integer and 2 decimal digits. With "." as the separator, "12345678,99"
                // is the longest accepted form and is stored as 12345678.99.
                Int32 intMaxNumerosIzquierda = 8;
                Int32 intMaxNumerosDerecha = 2;

                String msgVacio = "La cantidad de insumo" + " no puede estar vacía.";
                String msgMaxEnteros = "La cantidad de insumo" + " no puede tener más de " +
                    intMaxNumerosIzquierda.ToString() + " enteros.";
                String msgMaxDecimales = "La cantidad de insumo" + " no puede tener más de " +
                    intMaxNumerosDerecha.ToString() + " decimales";
                String msgNumericoInvalido = "La cantidad de insumo" + " debe ser numérica.";
                String msgSigno = "La cantidad de insumo" + " no puede ser menor que cero.";

                if (value == null) _Cantidad = DBNull.Value;
                else if (value.ToString().Equals("null") | value == DBNull.Value) _Cantidad = DBNull.Value;
                else
                    {
                    // permiteValoresVacios is not read in this setter, so an empty string always
                    // throws msgVacio.
                    if (value.ToString() == string.Empty) throw new Exception(msgVacio);

                    String signo = string.Empty;
                    if (value.ToString().StartsWith("-"))
                        {
                        value = value.ToString().Replace("-", "");
                        signo = "-";
                        }

                    value = Regex.Replace(value.ToString(), "[.,]", separador);

                    String[] dato = value.ToString().Split(separador.ToCharArray());

                    if (dato.GetLength(0) > 0)
                       intCantidadNumerosIzquierda = dato[0].Length;

                    if (dato.GetLength(0) > 1)
                        intCantidadNumerosDerecha = dato[1].Length;

                    if (intCantidadNumerosIzquierda > intMaxNumerosIzquierda) throw new Exception(msgMaxEnteros);
                    if (intCantidadNumerosDerecha > intMaxNumerosDerecha) throw new Exception(msgMaxDecimales);

                    try
                        {
                        Decimal dblvalor = Decimal.Parse(signo + value.ToString());
                        if (dblvalor < Decimal.Zero) throw new Exception(msgSigno);
                       // Only a value that passed the digit counts, the parse and the sign check
                       // reaches the field. Any earlier throw keeps the previous Cantidad.
                       _Cantidad = dblvalor;
                       }
                    catch (FormatException)
                        {
                        throw new Exception(msgNumericoInvalido);
                        }
                    }
            }//set
        }

        /// <summary>
        /// Obtiene o establece  la Unidad de Medida del insumo del aditivo relacionada con la receta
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
                // Up to 10 characters, counted before trimming. Empty text throws regardless of
                // permiteValoresVacios.
                Int32 intTamagno = 10;

                if (value == null) _UnidadMedida = DBNull.Value;
                else if (value.ToString().Equals("null") | value == DBNull.Value) _UnidadMedida = DBNull.Value;
                else
                {
                    if (value.ToString() == string.Empty) throw new Exception("La unidad de medida del insumo del aditivo no puede estar vacía.");
                    if (value.ToString().Length > intTamagno) throw new Exception("La unidad de medida del insumo del aditivo no puede tener más de " + intTamagno.ToString() + " carácteres");

                    _UnidadMedida = value.ToString().Trim();
                }

            }
        }

        /// <summary>
        /// Obtiene o establece la Participación del aditivo sobre el insumo en la receta
        /// </summary>
        public object Participacion
        {
            get 
            {
                if (_Participacion == null) _Participacion = DBNull.Value;
                return _Participacion;
            }

            set 
            {
                Int32 intCantidadNumerosIzquierda = 0;
                Int32 intCantidadNumerosDerecha = 0;
                // Same 3-integer, 2-decimal limit as Merma, so the largest accepted value is
                // 999.99. As with Cantidad, empty text always throws.
                Int32 intMaxNumerosIzquierda = 3;
                Int32 intMaxNumerosDerecha = 2;

                String msgVacio = "La participación del insumo en la receta" + " no puede estar vacía.";
                String msgMaxEnteros = "La participación del insumo en la receta" + " no puede tener más de " +
                    intMaxNumerosIzquierda.ToString() + " enteros.";
                String msgMaxDecimales = "La participación del insumo en la receta" + " no puede tener más de " +
                    intMaxNumerosDerecha.ToString() + " decimales";
                String msgNumericoInvalido = "La participación del insumo en la receta" + " debe ser numérica.";
                String msgSigno = "La participación del insumo en la receta" + " no puede ser menor que cero.";

                if (value == null) _Participacion = DBNull.Value;
                else if (value.ToString().Equals("null") | value == DBNull.Value) _Participacion = DBNull.Value;
                else
                    {
                    if (value.ToString() == string.Empty) throw new Exception(msgVacio);

                    String signo = string.Empty;
                    if (value.ToString().StartsWith("-"))
                        {
                        value = value.ToString().Replace("-", "");
                        signo = "-";
                        }

                    value = Regex.Replace(value.ToString(), "[.,]", separador);

                    String[] dato = value.ToString().Split(separador.ToCharArray());

                    if (dato.GetLength(0) > 0)
                       intCantidadNumerosIzquierda = dato[0].Length;

                    if (dato.GetLength(0) > 1)
                        intCantidadNumerosDerecha = dato[1].Length;

                    if (intCantidadNumerosIzquierda > intMaxNumerosIzquierda) throw new Exception(msgMaxEnteros);
                    if (intCantidadNumerosDerecha > intMaxNumerosDerecha) throw new Exception(msgMaxDecimales);

                    try
                        {
                        Decimal dblvalor = Decimal.Parse(signo + value.ToString());
                        if (dblvalor < Decimal.Zero) throw new Exception(msgSigno);
                       _Participacion = dblvalor;
                       }
                    catch (FormatException)
                        {
                        throw new Exception(msgNumericoInvalido);
                        }
                    }
            }//set
        }

        /// <summary>
        /// Obtiene o establece  la Observación sobre el aditivo relacionado con el insumo y la receta
        /// </summary>
        public object Observacion
        {
            get 
            {
                if (_Observacion == null) _Observacion = DBNull.Value;
                return _Observacion;
            }

            set 
            {
                Int32 intTamagno = 200;

                if (value == null) _Observacion = DBNull.Value;
                else if (value.ToString().Equals("null") | value == DBNull.Value) _Observacion = DBNull.Value;
                else if (value.ToString() == string.Empty) _Observacion = DBNull.Value;
                else
                {
                    if (value.ToString().Length > intTamagno) throw new Exception("La observación no puede tener más de " + intTamagno.ToString() + " carácteres");

                    _Observacion = value.ToString().Trim();
                }

            }
        }

        /// <summary>
        /// Obtiene o establece la Posición del aditivo relacionado con la receta
        /// </summary>
        public object Posicion
        {
            get 
            {
                if (_Posicion == null) _Posicion = DBNull.Value;
                return _Posicion;
            }

            set 
            {
                Int32 intLargo = 5;

                if (value == null) _Posicion = DBNull.Value;
                else if (value.ToString().Equals("null") | value == DBNull.Value) _Posicion = DBNull.Value;
                else
                {
                    // Empty text always throws here. Minutos follows the same steps but stores
                    // DBNull.Value instead.
                    if (value.ToString() == string.Empty) throw new System.Exception("La posicion del insumo no puede estar vacía.");
                    Int16 numero = 0;
                    // Int16.TryParse on the trimmed text accepts only whole numbers from -32768 to
                    // 32767 in the current culture, so "3.5" and "40000" both get this message.
                    if (!Int16.TryParse(value.ToString().Trim(), out numero)) throw new System.Exception("La posicion del insumo debe ser numérica, entera y menor a 32000");

                    if (numero < 0) throw new System.Exception("La posicion del insumo no debe ser menor que cero.");
                    if (numero.ToString().Length > intLargo) throw new System.Exception("La posicion del insumo no puede tener más de " + intLargo.ToString() + " dígitos.");

                    // Widened to Int32 before boxing, so readers get an Int32 rather than an
                    // Int16.
                    _Posicion = (Int32)numero;
                }
            }
        }

        /// <summary>
        /// Obtiene o establece el Tiempo en minutos en el que guarda el producto
        /// </summary> 
        public object Minutos
        {
            get
            {
                if (_Minutos == null) _Minutos = DBNull.Value;
                return _Minutos;
            }

            set
            {
                Int32 intLargo = 5;

                if (value == null) _Minutos = DBNull.Value;
                else if (value.ToString().Equals("null") | value == DBNull.Value) _Minutos = DBNull.Value;
                else if (value.ToString() == string.Empty) _Minutos = DBNull.Value;
                else
                {
                    Int16 numero = 0;
                    if (!Int16.TryParse(value.ToString().Trim(), out numero)) throw new System.Exception("La cantidad de minutos debe ser numérica, entera y menor a 32000");

                    if (numero < 0) throw new System.Exception("La cantidad de minutos no debe ser menor que cero.");
                    if (numero.ToString().Length > intLargo) throw new System.Exception("La cantidad de minutos no puede tener más de " + intLargo.ToString() + " dígitos.");

                    // Stored as a boxed Int32, as in Posicion. The accepted range is 0 to 32767
                    // once negatives are rejected.
                    _Minutos = (Int32)numero;
                }
            }
        }
        #endregion

    }
}
