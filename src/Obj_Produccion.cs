/*
 * Holds one production record whose properties take loosely typed input as object, check it, and
 * store a normalized value that can be passed straight to a database parameter. Missing values
 * read back as DBNull.Value, and flag properties read back as false. Numeric setters strip the
 * sign, count digits against the culture's decimal separator held in separador, then parse.
 * Several code and date properties pass their value through a temporary Obj_Producto, Obj_Equipo,
 * Obj_Pedido or Obj_Tiempo and keep whatever that object's getter returns. Setters are independent
 * and need no call order, and every rejected input raises a plain Exception with a Spanish
 * message.
 */
using System;
using System.Data.SqlClient;

namespace Obj_Produccion
{
    public class Obj_Produccion
    {
        
        /// <summary>
        /// Backing fields for properties declared further down. They start as null, and each getter
        /// turns that null into DBNull.Value, or false for the flags, on first read and writes it
        /// back.
        /// </summary>
        private object _Extra = null;
      

        private object _CodFormato = null;


        private object _CodEquipo = null;

  
        private object _CodPedido = null;

        private object _CantidadUnidades = null;



        private object _TemperaturaCoccion = null;

        private object _TiempoCoccion = null;

        private object _FechaDespacho = null;

        private object _FechaConsumo = null;

        
        /// <summary>
        /// Backs BatchNumero, whose setter does its own checks and rejects null, "null",
        /// DBNull.Value and the empty string instead of storing DBNull.Value.
        /// </summary>
        private object _BatchNumero = null;

        private object _Contramuestra = null;

       

        /// <summary>
        /// Holds a boxed long once set, or DBNull.Value.
        /// </summary>
        private object _CodProduccion = null;
        public object CodProduccion  // Codigo primary key
        {
            // Null, the text "null" and DBNull.Value all become DBNull.Value. Anything else must
            // parse as a non-negative long of at most 18 digits.
            set
            {
                int intModriaDecimales = 18;
                if (value == null) _CodProduccion = DBNull.Value;
                else if (value.ToString().Equals("null") || value == DBNull.Value) _CodProduccion = DBNull.Value;
                else
                {
                    // DBNull.Value also prints as an empty string, but it was caught by the branch
                    // above, so only a real empty string reaches this check.
                    if (value.ToString() == String.Empty) throw new Exception("El código de producción no puede estar vacío.");
                    long longValor = 0;
                    if (!long.TryParse(value.ToString().Trim(), out longValor)) throw new Exception("El código de producción debe ser numérico y entero.");
                    if (longValor < 0) throw new Exception("El código de producción no debe ser menor que cero.");
                    // The length is taken from the parsed number, so leading zeros don't count:
                    // "0042" is stored as 42 with 2 digits. A 19-digit value that still fits in a
                    // long is refused here, and anything larger fails TryParse above with the
                    // numeric message.
                    if (longValor.ToString().Length > intModriaDecimales) throw new Exception("El código de producción no puede tener más de " + intModriaDecimales.ToString() + " dígitos.");
                    _CodProduccion = longValor;
                }
            }
            // A property that was never set reads as DBNull.Value rather than null.
            get
            {
                if (_CodProduccion == null) _CodProduccion = DBNull.Value;
                return _CodProduccion;
            }
        }

        private object _CantidadKilos = null;
        /// <summary>
        /// Takes up to 8 integer digits and 2 decimals, and stores a boxed decimal or DBNull.Value.
        /// </summary>
        public object CantidadKilos // Cantidad decimal
        {
            set
            {
                int intNumEnteros = 0;
                int intNumDecimales = 0;

                int intModriaEnteros = 8;
                int intModriaDecimales = 2;

                string strMessabeEmpty = "La cantidad de kilos no puede estar vacía.";
                string strMessageMaxEnteros = "La cantidad de kilos no puede tener más de " + intModriaEnteros.ToString() + " enteros.";
                string strMessageMaxDecimales = "La cantidad de kilos no puede tener más de " + intModriaDecimales.ToString() + " decimales";
                string strMessageNotNum = "La cantidad de kilos debe ser numérica.";
                string strMessageNotZero = "La cantidad de kilos no puede ser menor que cero.";

                // The text "null" is treated like a real null, so string input from a form can
                // clear the value.
                if (value == null) _CantidadKilos = DBNull.Value;
                else if (value.ToString().Equals("null") || value == DBNull.Value) _CantidadKilos = DBNull.Value;
                else
                {
                    if (value.ToString() == String.Empty) throw new Exception(strMessabeEmpty);
                    string strSigno = string.Empty;
                    // The minus is removed before counting so it is not counted as an integer
                    // digit, and added back for parsing so negatives still reach the value check.
                    // Every minus is removed, so "--5" is parsed as -5.
                    if (value.ToString().StartsWith("-"))
                    {
                        value = value.ToString().Replace("-", "");
                        strSigno = "-";
                    }
                    // Every dot or comma, a thousands separator included, becomes the culture's
                    // decimal separator. So
                    // "1.234,5" under a comma culture becomes "1,234,5", and the part after the
                    // second separator is never counted.
                    value = System.Text.RegularExpressions.Regex.Replace(value.ToString(), @"[.,]", separador);
                    // Only the first two pieces are measured: the integer digits and the decimal
                    // digits. Extra pieces from several dots or commas are left to
                    // decimal.Parse to accept or reject.
                    string[] strValores = value.ToString().Split(separador.ToCharArray());
                    // For "1234.567" on a culture using a dot, the pieces are "1234" and "567",
                    // giving 4 integer digits and 3 decimals, so the decimal limit throws before
                    // any parse.
                    if (strValores.GetLength(0) > 0) intNumEnteros = strValores[0].Length;
                    if (strValores.GetLength(0) > 1) intNumDecimales = strValores[1].Length;
                    if (intNumEnteros > intModriaEnteros) throw new Exception(strMessageMaxEnteros);
                    if (intNumDecimales > intModriaDecimales) throw new Exception(strMessageMaxDecimales);
                    try
                    {
                        // With "-3,75" the sign was held back, the text becomes "3" separator
                        // "75", the parse gives -3.75 and the negative check throws. That
                        // exception is not a FormatException, so it passes through the catch with
                        // its own message.
                        decimal decValor = decimal.Parse(strSigno + value.ToString());
                        if (decValor < 0) throw new Exception(strMessageNotZero);
                        _CantidadKilos = decValor;
                    }
                    catch (FormatException)
                    {
                        throw new Exception(strMessageNotNum);
                    }
                }
            }
            get
            {
                if (_CantidadKilos == null) _CantidadKilos = DBNull.Value;
                return _CantidadKilos;
            }

        }

        /// <summary>
        /// Works exactly like CantidadKilos except that the decimal limit is 0, so the value must
        /// be a whole number of at most 8 digits.
        /// </summary>
        public object CantidadUnidades // Cantidad decimal
        {
            set
            {
                int intNumEnteros = 0;
                int intNumDecimales = 0;

                int intModriaEnteros = 8;
                int intModriaDecimales = 0;

                string strMessabeEmpty = "La cantidad de unidades no puede estar vacía.";
                string strMessageMaxEnteros = "La cantidad de unidades no puede tener más de " + intModriaEnteros.ToString() + " enteros.";
                string strMessageMaxDecimales = "La cantidad de unidades no puede tener más de " + intModriaDecimales.ToString() + " decimales";
                string strMessageNotNum = "La cantidad de unidades debe ser numérica.";
                string strMessageNotZero = "La cantidad de unidades no puede ser menor que cero.";

                if (value == null) _CantidadUnidades = DBNull.Value;
                else if (value.ToString().Equals("null") | value == DBNull.Value) _CantidadUnidades = DBNull.Value;
                else
                {
                    if (value.ToString() == String.Empty) throw new Exception(strMessabeEmpty);
                    string strSigno = string.Empty;
                    if (value.ToString().StartsWith("-"))
                    {
                        value = value.ToString().Replace("-", "");
                        strSigno = "-";
                    }
                    value = System.Text.RegularExpressions.Regex.Replace(value.ToString(), @"[.,]", separador);
                    string[] strValores = value.ToString().Split(separador.ToCharArray());
                    if (strValores.GetLength(0) > 0) intNumEnteros = strValores[0].Length;
                    if (strValores.GetLength(0) > 1) intNumDecimales = strValores[1].Length;
                    if (intNumEnteros > intModriaEnteros) throw new Exception(strMessageMaxEnteros);
                    // Any digits after the separator fail here: "5.0" counts 1 decimal and throws,
                    // while "5" is stored as 5m.
                    if (intNumDecimales > intModriaDecimales) throw new Exception(strMessageMaxDecimales);
                    try
                    {
                        decimal decValor = decimal.Parse(strSigno + value.ToString());
                        if (decValor < 0) throw new Exception(strMessageNotZero);
                        _CantidadUnidades = decValor;
                    }
                    catch (FormatException)
                    {
                        throw new Exception(strMessageNotNum);
                    }
                }
            }
            get
            {
                if (_CantidadUnidades == null) _CantidadUnidades = DBNull.Value;
                return _CantidadUnidades;
            }

        }

      
        private object _FechaProduccion = null;
        /// <summary>
        /// Stores whatever Util.Utilidades.LeerFecha returns for the input, or DBNull.Value for
        /// null, "null" or DBNull.Value.
        /// </summary>
        public object FechaProduccion // DateTime
        {
            set
            {
                if (value == null) _FechaProduccion = DBNull.Value;
                else if (value.ToString().Equals("null") | value == DBNull.Value) _FechaProduccion = DBNull.Value;
                else
                {
                    if (value.ToString() == String.Empty) throw new Exception("La fecha de producción no puede estar vacía.");
                    try
                    {
                        // The dd-mm-aaaa format given in the error message is read day first on
                        // any machine. Any other format the culture accepts is stored.
                        _FechaProduccion = Util.Utilidades.LeerFecha(value);
                    }
                    catch
                    {
                        // Any failure inside LeerFecha, whatever its type, is replaced by this
                        // single format message.
                        throw new Exception("La fecha de producción debe estar en formato dd-mm-aaaa");
                    }
                }
            }
            get
            {
                if (_FechaProduccion == null) _FechaProduccion = DBNull.Value;
                return _FechaProduccion;
            }
        }

        private object _Batch = null;
        /// <summary>
        /// Same checks as CantidadKilos, with 8 integer digits and 2 decimals, for the batch
        /// quantity.
        /// </summary>
        public object Batch // Cantidad decimal
        {
            set
            {
                int intNumEnteros = 0;
                int intNumDecimales = 0;

                int intModriaEnteros = 8;
                int intModriaDecimales = 2;

                string strMessabeEmpty = "La cantidad de batchs no puede estar vacía.";
                string strMessageMaxEnteros = "La cantidad de batchs no puede tener más de " + intModriaEnteros.ToString() + " enteros.";
                string strMessageMaxDecimales = "La cantidad de batchs no puede tener más de " + intModriaDecimales.ToString() + " decimales";
                string strMessageNotNum = "La cantidad de batchs debe ser numérica.";
                string strMessageNotZero = "La cantidad de batchs no puede ser menor que cero.";

                if (value == null) _Batch = DBNull.Value;
                else if (value.ToString().Equals("null") | value == DBNull.Value) _Batch = DBNull.Value;
                else
                {
                    if (value.ToString() == String.Empty) throw new Exception(strMessabeEmpty);
                    string strSigno = string.Empty;
                    if (value.ToString().StartsWith("-"))
                    {
                        value = value.ToString().Replace("-", "");
                        strSigno = "-";
                    }
                    value = System.Text.RegularExpressions.Regex.Replace(value.ToString(), @"[.,]", separador);
                    string[] strValores = value.ToString().Split(separador.ToCharArray());
                    if (strValores.GetLength(0) > 0) intNumEnteros = strValores[0].Length;
                    if (strValores.GetLength(0) > 1) intNumDecimales = strValores[1].Length;
                    if (intNumEnteros > intModriaEnteros) throw new Exception(strMessageMaxEnteros);
                    if (intNumDecimales > intModriaDecimales) throw new Exception(strMessageMaxDecimales);
                    try
                    {
                        decimal decValor = decimal.Parse(strSigno + value.ToString());
                        if (decValor < 0) throw new Exception(strMessageNotZero);
                        _Batch = decValor;
                    }
                    catch (FormatException)
                    {
                        throw new Exception(strMessageNotNum);
                    }
                }
            }
            get
            {
                if (_Batch == null) _Batch = DBNull.Value;
                return _Batch;
            }

        }

        /// <summary>
        /// The only numeric setter here that makes the value mandatory. Every empty form throws the
        /// same message.
        /// </summary>
        public object BatchNumero // Cantidad int
        {
            set
            {
                int intModria = 5;
                if (value == null) throw new Exception("El número de batch no puede estar vacío.");
                if (value.ToString().Equals("null") | value == DBNull.Value) throw new Exception("El número de batch no puede estar vacío.");
                if (value.ToString() == String.Empty) throw new Exception("El número de batch no puede estar vacío.");
                short shValor = 0;
                // TryParse on a short fails for anything outside -32768 to 32767 or with decimals,
                // so the upper bound is the short range. Trim lets surrounding spaces pass.
                if (!short.TryParse(value.ToString().Trim(), out shValor)) throw new Exception("El número de batch debe ser numérico, entero y menor a 32000");
                if (shValor < 0) throw new Exception("El número de batch no debe ser menor que cero.");
                if (shValor.ToString().Length > intModria) throw new Exception("El número de batch no puede tener más de " + intModria.ToString() + " dígitos.");
                // Widened to int before boxing, so readers get an int and not a short.
                _BatchNumero = (int)shValor;
            }
            get
            {
                if (_BatchNumero == null) _BatchNumero = DBNull.Value;
                return _BatchNumero;
            }
        }


        private object _Vigente = null;
        /// <summary>
        /// Null or empty gives false. DBNull.Value also gives false, because it prints as an empty
        /// string.
        /// </summary>
        public object Vigente
        {
            set
            {
                if (value == null) _Vigente = false;
                else if (value.ToString() == string.Empty) _Vigente = false;
                else
                {
                    try
                    {
                        // bool.Parse accepts only "True" or "False" in any letter case, with
                        // surrounding spaces allowed. "1", "si" and the text "null" all throw.
                        _Vigente = bool.Parse(value.ToString());
                    }
                    catch
                    {
                        throw new Exception("El formato de la vigencia es incorrecto.");
                    }
                }
            }
            get
            {
                if (_Vigente == null) _Vigente = false;
                return _Vigente;
            }
        }
        
        private object _CalculoManual = null;
        /// <summary>
        /// Same parsing and false default as Vigente.
        /// </summary>
        public object CalculoManual // bool
        {
            set
            {
                if (value == null) _CalculoManual = false;
                else if (value.ToString() == string.Empty) _CalculoManual = false;
                else
                {
                    try
                    {
                        _CalculoManual = bool.Parse(value.ToString());
                    }
                    catch
                    {
                        throw new Exception("El formato de el calculo manual es incorrecto.");
                    }
                }
            }
            get
            {
                if (_CalculoManual == null) _CalculoManual = false;
                return _CalculoManual;
            }
        }

        /// <summary>
        /// Same parsing and false default as Vigente, stored in the _Contramuestra field declared
        /// above.
        /// </summary>
        public object Contramuestra // bool
        {
            set
            {
                if (value == null) _Contramuestra = false;
                else if (value.ToString() == string.Empty) _Contramuestra = false;
                else
                {
                    try
                    {
                        _Contramuestra = bool.Parse(value.ToString());
                    }
                    catch
                    {
                        throw new Exception("El formato de el indicador de contramuestra es incorrecto.");
                    }
                }
            }
            get
            {
                if (_Contramuestra == null) _Contramuestra = false;
                return _Contramuestra;
            }
        }

        private object _CodLinea = null;
        /// <summary>
        /// Parsed as a short and then limited to 2 digits, so accepted codes run from 0 to 99 and
        /// are stored as an int.
        /// </summary>
        public object CodLinea // Cantidad int
        {
            set
            {
                int intModria = 2;
                if (value == null) _CodLinea = DBNull.Value;
                else if (value.ToString().Equals("null") || value == DBNull.Value) _CodLinea = DBNull.Value;
                else
                {
                    if (value.ToString() == String.Empty) throw new Exception("El código de la línea de producción no puede estar vacío.");
                    short shValor = 0;
                    if (!short.TryParse(value.ToString().Trim(), out shValor)) throw new Exception("El código de la línea de producción debe ser numérico, entero y menor a 32000");
                    if (shValor < 0) throw new Exception("El código de la línea de producción no debe ser menor que cero.");
                    // "7" and " 07 " are stored as 7, "100" has 3 digits and throws, and "-1" is
                    // caught by the negative check first.
                    if (shValor.ToString().Length > intModria) throw new Exception("El código de la línea de producción no puede tener más de " + intModria.ToString() + " dígitos.");
                    _CodLinea = (int)shValor;
                }
            }
            get
            {
                if (_CodLinea == null) _CodLinea = DBNull.Value;
                return _CodLinea;
            }
        }

        private object _LineaProduccion = null;
        /// <summary>
        /// Free text of up to 100 characters, stored trimmed, or DBNull.Value.
        /// </summary>
        public object LineaProduccion // String
        {
            set
            {
                int intMaxCarac = 100;
                if (value == null) _LineaProduccion= DBNull.Value;
                else if (value.ToString().Equals("null") || value == DBNull.Value) _LineaProduccion = DBNull.Value;
                else
                {
                    if (value.ToString() == String.Empty) throw new Exception("La linea de producción no puede estar vacía.");
                    // Length and emptiness are checked on the untrimmed text. Spaces count toward
                    // the 100, and input made only of spaces passes both checks and is stored as
                    // an empty string.
                    if (value.ToString().Length > intMaxCarac) throw new Exception("La linea de producción no puede tener más de " + intMaxCarac.ToString() + " carácteres");
                    _LineaProduccion = value.ToString().Trim();
                }
            }
            get
            {
                if (_LineaProduccion == null) _LineaProduccion = DBNull.Value;
                return _LineaProduccion;
            }
        }

        /// <summary>
        /// Same parsing and false default as Vigente.
        /// </summary>
        public object Extra // bool
        {
            set
            {
                if (value == null) _Extra = false;
                else if (value.ToString() == string.Empty) _Extra = false;
                else
                {
                    try
                    {
                        _Extra = bool.Parse(value.ToString());
                    }
                    catch
                    {
                        throw new Exception("El formato de si el producto es extra a lo programado es incorrecto.");
                    }
                }
            }
            get
            {
                if (_Extra == null) _Extra = false;
                return _Extra;
            }
        }

        /// <summary>
        /// Uses a throwaway Obj_Producto to run its CodFormato setter and stores what its getter
        /// returns. Any exception from that setter reaches the caller unchanged.
        /// </summary>
        public object CodFormato
        {
            set
            {
                Obj_Producto objProducto = new Obj_Producto();
                objProducto.CodFormato = value;
                _CodFormato = objProducto.CodFormato;
            }
            get
            {
                if (_CodFormato == null) _CodFormato = DBNull.Value;
                return _CodFormato;
            }
        }

        /// <summary>
        /// Uses a throwaway Obj_Equipo to check the value and keeps that object's normalized
        /// CodEquipo.
        /// </summary>
        public object CodEquipo
        {
            set
            {
                Obj_Equipo objEquipo = new Obj_Equipo();
                objEquipo.CodEquipo = value;
                _CodEquipo = objEquipo.CodEquipo;
            }
            get
            {
                if (_CodEquipo == null) _CodEquipo = DBNull.Value;
                return _CodEquipo;
            }
        }

        /// <summary>
        /// Uses a throwaway Obj_Pedido to check the value and keeps that object's normalized
        /// CodPedido.
        /// </summary>
        public object CodPedido
        {
            set
            {
                Obj_Pedido objPedido = new Obj_Pedido();
                objPedido.CodPedido = value;
                _CodPedido = objPedido.CodPedido;
            }
            get
            {
                if (_CodPedido == null) _CodPedido = DBNull.Value;
                return _CodPedido;
            }
        }

        /// <summary>
        /// Uses a throwaway Obj_Producto to check the value and keeps that object's normalized
        /// TemperaturaCoccion.
        /// </summary>
        public object TemperaturaCoccion // int
        {
            set
            {
                Obj_Producto objProducto = new Obj_Producto();
                objProducto.TemperaturaCoccion = value;
                _TemperaturaCoccion = objProducto.TemperaturaCoccion;
            }
            get
            {
                if (_TemperaturaCoccion == null) _TemperaturaCoccion = DBNull.Value;
                return _TemperaturaCoccion;
            }
        }

        /// <summary>
        /// Uses a throwaway Obj_Producto to check the value and keeps that object's normalized
        /// TiempoCoccion.
        /// </summary>
        public object TiempoCoccion // string
        {
            set
            {
                Obj_Producto objProducto = new Obj_Producto();
                objProducto.TiempoCoccion = value;
                _TiempoCoccion = objProducto.TiempoCoccion;
            }
            get
            {
                if (_TiempoCoccion == null) _TiempoCoccion = DBNull.Value;
                return _TiempoCoccion;
            }
        }

        /// <summary>
        /// Uses a throwaway Obj_Pedido to check the date and keeps that object's normalized
        /// FechaDespacho.
        /// </summary>
        public object FechaDespacho // date
        {
            set
            {
                Obj_Pedido objPedido = new Obj_Pedido();
                objPedido.FechaDespacho = value;
                _FechaDespacho = objPedido.FechaDespacho;

            }
            get
            {
                if (_FechaDespacho == null) _FechaDespacho = DBNull.Value;
                return _FechaDespacho;
            }
        }

        /// <summary>
        /// Uses a throwaway Obj_Pedido to check the date and keeps that object's normalized
        /// FechaConsumo.
        /// </summary>
        public object FechaConsumo // date
        {
            set
            {
                Obj_Pedido objPedido = new Obj_Pedido();
                objPedido.FechaConsumo = value;
                _FechaConsumo = objPedido.FechaConsumo;

            }
            get
            {
                if (_FechaConsumo == null) _FechaConsumo = DBNull.Value;
                return _FechaConsumo;
            }
        }

        private object _CodProducto = null;
        /// <summary>
        /// Uses a throwaway Obj_Producto to check the value and keeps that object's normalized
        /// CodProducto.
        /// </summary>
        public object CodProducto
        {
            set
            {
                Obj_Producto objProducto = new Obj_Producto();
                objProducto.CodProducto = value;

                _CodProducto = objProducto.CodProducto;
            }
            get
            {
                if (_CodProducto == null) _CodProducto = DBNull.Value;
                return _CodProducto;
            }

        }

        private object _NumeroSemana = null;
        /// <summary>
        /// Uses a throwaway Obj_Tiempo to check the value and keeps that object's normalized
        /// NumeroSemana.
        /// </summary>
        public object NumeroSemana // string
        { 
            set
            {
                Obj_Tiempo objTiempo = new Obj_Tiempo();
                objTiempo.NumeroSemana = value;
                _NumeroSemana = objTiempo.NumeroSemana;
            }
            get
            {
                if (_NumeroSemana == null) _NumeroSemana = DBNull.Value;
                return _NumeroSemana;
            }
        }

        private object _Anio = null;
        /// <summary>
        /// Uses a throwaway Obj_Tiempo to check the value and keeps that object's normalized Anio.
        /// </summary>
        public object Anio // string
        { 
            set
            {
                Obj_Tiempo objTiempo = new Obj_Tiempo();
                objTiempo.Anio = value;
                _Anio = objTiempo.Anio;
            }
            get
            {
                if (_Anio == null) _Anio = DBNull.Value;
                return _Anio;
            }
        }

        /// <summary>
        /// Field initializers run when the instance is created, so this holds the decimal separator
        /// of the culture current at construction. Every numeric setter both rewrites input to it
        /// and splits on it, so the digit counts and decimal.Parse agree on one separator.
        /// </summary>
        private string separador = System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator;
    }
}
