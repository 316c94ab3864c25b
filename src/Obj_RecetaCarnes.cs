/*
 * Holds one recipe item's fields as object-typed values and validates each when it is assigned.
 * Null, DBNull.Value and the text "null" are stored as DBNull.Value. CodProceso, CodMaterial,
 * CodDerivado and CodAditivo pass other input to a new Obj_ProcesoCarnes, Obj_Producto or
 * Obj_AditivosReceta and keep what that object's getter returns, so those classes hold their
 * rules. Quantities are checked for digit counts and sign and stored as Decimal, Posicion, Tiempo
 * and Temperatura become Int32, and text fields are length-checked and trimmed. A rejected value
 * throws System.Exception and leaves the field unchanged, and getters never return null.
 */
using System;
using System.Text.RegularExpressions;
using System.Globalization;

namespace Obj_Produccion
{
    /// <summary>
    /// Unlike Obj_AditivosReceta, most setters here read permiteValoresVacios. Tiempo, Temperatura
    /// and Observacion always treat empty text as DBNull.Value.
    /// </summary>
    public class Obj_RecetaCarnes
    {
        #region Atributos

        private object _CodProceso;
        private object _CodMaterial;
        private object _CodDerivado;
        private object _CodAditivo;
        private object _Posicion;
        private object _Cantidad;
        private object _UnidadMedida;
        private object _Tiempo;        
        private object _Temperatura;
        private object _Participacion;
        private object _Observacion;

        /// <summary>
        /// Captured from the current culture when the instance is created. Cantidad and
        /// Participacion use it to rewrite '.' and ',' before counting digits.
        /// </summary>
        private string separador =
        NumberFormatInfo.CurrentInfo.NumberDecimalSeparator;
        /// <summary>
        /// When true, empty text becomes DBNull.Value in every setter that reads this flag. When
        /// false, the default from the parameterless constructor, those setters either throw or
        /// pass the empty text to their helper object.
        /// </summary>
        private Boolean permiteValoresVacios = false;

        #endregion

        #region Constructores

        public Obj_RecetaCarnes() 
        {
        }

        public Obj_RecetaCarnes(Boolean permiteValoresVacios)
        {
            this.permiteValoresVacios = permiteValoresVacios;
        }
        #endregion

        #region Propiedades

        /// <summary>
        /// Obtiene o establece el Proceso
        /// Busca CodProceso en Obj_ProcesoCarnes
        /// </summary>
        public object CodProceso
        {
            get 
            {
                if (_CodProceso == null) _CodProceso = DBNull.Value;
                return _CodProceso;
            }

            set 
            {
                if (value == null) _CodProceso = DBNull.Value;
                else if (value.ToString().Equals("null") | value == DBNull.Value) _CodProceso = DBNull.Value;
                else if (permiteValoresVacios & value.ToString() == string.Empty) _CodProceso = DBNull.Value;
                else
                    {
                    // The helper is built with true whatever this instance's flag is. An empty
                    // string reaches it only when permiteValoresVacios is false, and the helper's
                    // own handling then decides the result.
                    Obj_ProcesoCarnes proc = new Obj_ProcesoCarnes(true);
                    proc.CodProceso = value;
                    // Keeps the helper's value rather than the input. An exception from the helper
                    // leaves _CodProceso untouched.
                    _CodProceso = proc.CodProceso;
                    }

            }
        }

        /// <summary>
        /// Obtiene o establece  el CodMaterial que caracteriza a Producto 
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
                if (value == null) _CodMaterial = DBNull.Value;
                else if (value.ToString().Equals("null") | value == DBNull.Value) _CodMaterial = DBNull.Value;
                else if (permiteValoresVacios & value.ToString() == string.Empty) _CodMaterial = DBNull.Value;
                else
                    {
                    // Obj_Producto is built with true here, whereas Obj_AditivosReceta builds it
                    // with false for the same property. Any exception it throws leaves
                    // _CodMaterial unchanged.
                    Obj_Producto prod = new Obj_Producto(true);
                    prod.CodMaterial = value;
                    
                    _CodMaterial = prod.CodMaterial;
                    }
            }//set
        }

        /// <summary>
        /// Obtiene o establece el CodDerivado que caracteriza a Producto del insumo relacionado con el insumo y la receta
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
                if (value == null) _CodDerivado = DBNull.Value;
                else if (value.ToString().Equals("null") | value == DBNull.Value) _CodDerivado = DBNull.Value;
                else if (permiteValoresVacios & value.ToString() == string.Empty) _CodDerivado = DBNull.Value;
                else
                    {
                    Obj_Producto prod = new Obj_Producto(true);
                    prod.CodDerivado = value;

                    // As with CodMaterial, the stored value is whatever Obj_Producto's getter
                    // returns, and a failure leaves _CodDerivado as it was.
                    _CodDerivado = prod.CodDerivado;
                    }

            }//set
        }
        /// <summary>
        /// Obtiene o establece  el CodAditivo que caracteriza al Aditivo relacionado con la receta
        /// </summary>
        public object CodAditivo
        {
            get 
            {
                if (_CodAditivo == null) _CodAditivo = DBNull.Value;
                return _CodAditivo;
            }

            set 
            {
                if (value == null) _CodAditivo = DBNull.Value;
                else if (value.ToString().Equals("null") | value == DBNull.Value) _CodAditivo = DBNull.Value;
                else if (permiteValoresVacios & value.ToString() == string.Empty) _CodAditivo = DBNull.Value;
                else
                    {
                    // Validation runs through Obj_AditivosReceta.CodAditivo, which allows up to 10
                    // integer digits, no decimals and no negatives and stores a Decimal. Because
                    // that helper is built with true, an empty string arriving here while
                    // permiteValoresVacios is false becomes DBNull.Value instead of an error.
                    Obj_AditivosReceta aditivo = new Obj_AditivosReceta(true);
                    aditivo.CodAditivo = value;
                    _CodAditivo = aditivo.CodAditivo;
                    }             
            }//set
        }

        /// <summary>
        /// Obtiene o establece la Posición del insumo de la receta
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
                else if (permiteValoresVacios & value.ToString() == string.Empty) _Posicion = DBNull.Value;
                else
                {

                    // Empty text gets here only when empty values are not allowed, since the
                    // branch above took the allowed case.
                    if (!permiteValoresVacios & value.ToString() == string.Empty) throw new Exception("La posicion del item no puede estar vacío.");
                    Int16 numero = 0;
                    // TryParse takes whole numbers only, so "7.0" fails. After the sign check
                    // below, 0 to 32767 is the accepted range.
                    if (!Int16.TryParse(value.ToString().Trim(), out numero)) throw new Exception("La posicion del item debe ser numérico, entero y menor a 32000");

                    if (numero < 0) throw new Exception("La posicion del item no debe ser menor que cero.");
                    if (numero.ToString().Length > intLargo) throw new Exception("La posicion del item no puede tener más de " + intLargo.ToString() + " dígitos.");

                    // Stored as a boxed Int32, not the Int16 used for parsing.
                    _Posicion = (Int32)numero;
                 }

            }
        }

        /// <summary>
        /// Obtiene o establece la Cantidad del item Padre en la receta
        /// </summary>
        public object Cantidad
        {
            get 
            {
                if (_Cantidad == null) _Cantidad = DBNull.Value;
                return _Cantidad;
            }

            // Allows 8 integer digits and 2 decimals. A dot or comma is turned into the separator
            // first, so "1.5" and "1,5" are read alike.
            set 
            {
                Int32 intCantidadNumerosIzquierda = 0;
                Int32 intCantidadNumerosDerecha = 0;
                Int32 intMaxNumerosIzquierda = 8;
                Int32 intMaxNumerosDerecha = 2;

                String msgVacio =  "La cantidad" + " no puede estar vacía.";
                String msgMaxEnteros = "La cantidad" + " no puede tener más de " +
                    intMaxNumerosIzquierda.ToString() + " enteros.";
                String msgMaxDecimales = "La cantidad" + " no puede tener más de " +
                    intMaxNumerosDerecha.ToString() + " decimales";
                String msgNumericoInvalido =  "La cantidad" + " debe ser numérica.";
                String msgSigno = "La cantidad" + " no puede ser menor que cero.";

                if (value == null) _Cantidad = DBNull.Value;
                else if (value.ToString().Equals("null") | value == DBNull.Value) _Cantidad = DBNull.Value;
                else if (permiteValoresVacios & value.ToString() == string.Empty) _Cantidad = DBNull.Value;
                else
                    {
                    if (!permiteValoresVacios & value.ToString() == string.Empty) throw new Exception(msgVacio);

                    String signo = string.Empty;
                    // Every minus is removed and re-added only for parsing, so "-5" counts one
                    // integer digit and then fails the sign check with msgSigno.
                    if (value.ToString().StartsWith("-"))
                        {
                        value = value.ToString().Replace("-", "");
                        signo = "-";
                        }

                    value = Regex.Replace(value.ToString(), "[.,]", separador);

                    // With "." as the separator, "1234,567" becomes "1234.567". It splits into 4
                    // and 3 characters and fails on the decimal count.
                    String[] dato = value.ToString().Split(separador.ToCharArray());

                    if (dato.GetLength(0) > 0)intCantidadNumerosIzquierda = dato[0].Length;
                    if (dato.GetLength(0) > 1)intCantidadNumerosDerecha = dato[1].Length;

                    if (intCantidadNumerosIzquierda > intMaxNumerosIzquierda) throw new Exception(msgMaxEnteros);
                    if (intCantidadNumerosDerecha > intMaxNumerosDerecha) throw new Exception(msgMaxDecimales);
                        
                    try
                        {
                        // msgSigno is thrown as a plain Exception inside the try, so it passes the
                        // FormatException handler untouched. Only a real parse failure becomes
                        // msgNumericoInvalido.
                        Decimal dblvalor = Decimal.Parse(signo + value.ToString());
                        if (dblvalor < Decimal.Zero) throw new Exception(msgSigno);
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
        /// Obtiene o establece  la Unidad de Medida del insumo relacionada con la receta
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
                // At most 10 characters, counted before Trim. Empty text is DBNull.Value or an
                // error depending on permiteValoresVacios.
                Int32 intTamagno = 10;

                if (value == null) _UnidadMedida = DBNull.Value;
                else if (value.ToString().Equals("null") | value == DBNull.Value) _UnidadMedida = DBNull.Value;
                else if (permiteValoresVacios & value.ToString() == string.Empty) _UnidadMedida = DBNull.Value;
                else
                {
                    if (!permiteValoresVacios & value.ToString() == string.Empty) throw new Exception("La unidad de medida no puede estar vacía.");
                    if (value.ToString().Length > intTamagno) throw new Exception("La unidad de medida no puede tener más de " + intTamagno.ToString() + " carácteres");

                    _UnidadMedida = value.ToString().Trim();
                }
            }//Set
        } 

        /// <summary>
        /// Obtiene o establece el Tiempo en minutos en el que guarda el producto
        /// </summary>
        public object Tiempo
        {
            get 
            {
                if (_Tiempo == null) _Tiempo = DBNull.Value;
                return _Tiempo;
            }

            set 
            {
                Int32 intLargo = 5;

                if (value == null) _Tiempo = DBNull.Value;
                else if (value.ToString().Equals("null") | value == DBNull.Value) _Tiempo = DBNull.Value;
                else if (value.ToString() == string.Empty) _Tiempo = DBNull.Value;
                else
                {
                    Int16 numero = 0;
                    // Whole numbers only, so "1.5" or "40000" fails. Empty text was already stored
                    // as DBNull.Value above, regardless of permiteValoresVacios.
                    if (!Int16.TryParse(value.ToString().Trim(), out numero)) throw new System.Exception("El tiempo debe ser numérico, entero y menor a 32000");

                    if (numero < 0) throw new System.Exception("El tiempo no debe ser menor que cero.");
                    if (numero.ToString().Length > intLargo) throw new System.Exception("El tiempo no puede tener más de " + intLargo.ToString() + " dígitos.");

                    // Widened to Int32 before storage, as in Posicion and Temperatura.
                    _Tiempo = (Int32) numero;
                }
            }
        }
        /// <summary>
        /// Obtiene o establece la Temperatura en [C] en el que guarda el producto
        /// </summary>
        public object Temperatura
        {
            get 
            {
                if (_Temperatura == null) _Temperatura = DBNull.Value;
                return _Temperatura;
            }

            set 
            {
                Int32 intLargo = 5;

                if (value == null) _Temperatura = DBNull.Value;
                else if (value.ToString().Equals("null") | value == DBNull.Value) _Temperatura = DBNull.Value;
                else if (value.ToString() == string.Empty) _Temperatura = DBNull.Value;
                else
                {
                    Int16 numero = 0;
                    if (!Int16.TryParse(value.ToString().Trim(), out numero)) throw new System.Exception("La temperatura debe ser numérica, entera y menor a 32000");

                    // Negative values are rejected, so the accepted range is 0 to 32767.
                    if (numero < 0) throw new System.Exception("La temperatura no debe ser menor que cero.");
                    if (numero.ToString().Length > intLargo) throw new System.Exception("La temperatura no puede tener más de " + intLargo.ToString() + " dígitos.");

                    _Temperatura = (Int32)numero;
                 }
            }
        }

        /// <summary>
        /// Obtiene o establece la Participación sobre el item Padre en la receta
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
                Int32 intMaxNumerosIzquierda = 3;
                // 3 integer and 2 decimal digits, so the largest accepted value is 999.99. With
                // "." as the separator, "100,5" passes as 100.5.
                Int32 intMaxNumerosDerecha = 2;

                String msgVacio = "La participación" + " no puede estar vacía.";
                String msgMaxEnteros = "La participación" + " no puede tener más de " +
                    intMaxNumerosIzquierda.ToString() + " enteros.";
                String msgMaxDecimales = "La participación" + " no puede tener más de " +
                    intMaxNumerosDerecha.ToString() + " decimales";
                String msgNumericoInvalido = "La participación" + " debe ser numérica.";
                String msgSigno = "La participación" + " no puede ser menor que cero.";

                if (value == null) _Participacion = DBNull.Value;
                else if (value.ToString().Equals("null") | value == DBNull.Value) _Participacion = DBNull.Value;
                else if (permiteValoresVacios & value.ToString() == string.Empty) _Participacion = DBNull.Value;
                else
                    {
                    // Empty text throws msgVacio only when permiteValoresVacios is false. The
                    // allowed case was stored as DBNull.Value above.
                    if (!permiteValoresVacios & value.ToString() == string.Empty) throw new Exception(msgVacio);

                    String signo = string.Empty;
                    if (value.ToString().StartsWith("-"))
                        {
                        value = value.ToString().Replace("-", "");
                        signo = "-";
                        }

                    // A dot or comma becomes the separator, so digit counting and Decimal.Parse
                    // both see one separator character.
                    value = Regex.Replace(value.ToString(), "[.,]", separador);

                    String[] dato = value.ToString().Split(separador.ToCharArray());

                    if (dato.GetLength(0) > 0) intCantidadNumerosIzquierda = dato[0].Length;
                    if (dato.GetLength(0) > 1) intCantidadNumerosDerecha = dato[1].Length;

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
        /// Obtiene o establece  la Observación sobre el item Padre de la receta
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
                    // Empty text was already stored as DBNull.Value. Anything longer than 200
                    // characters, counted before trimming, throws.
                    if (value.ToString().Length > intTamagno) throw new Exception("La observación no puede tener más de " + intTamagno.ToString() + " carácteres");

                    _Observacion = value.ToString().Trim();
                }

            }
        }
        #endregion

    }
}
