/*
 * Validates and normalises the fields of a meat product record so they can be stored as field
 * values. Each setter turns its input into one of four things: DBNull.Value for an absent value, a
 * trimmed string, a non-negative decimal, or a bool. A value it cannot accept raises
 * System.Exception with a Spanish message ready to show to the user. Getters never return null.
 * TipoProceso and PesoUnidad read TipoPorcionado to decide how to treat empty input, so
 * TipoPorcionado must be assigned before them. CodMaterial and CodDerivado hand their validation
 * to a fresh Obj_Producto.
 */
using System;
using System.Windows.Forms;

namespace Obj_Produccion
{
    /// <summary>
    /// Every property follows the same shape: a private object field, a getter that swaps null for
    /// a default, and a setter that treats C# null, DBNull.Value and the literal string "null"
    /// alike as "no value" before any check runs. So a product name typed as "null" is stored as
    /// DBNull.Value, not as text.
    /// </summary>
    public class Obj_ProductoCarnico
    {
        /// <summary>
        /// permiteValoresVacios stays false here, so the properties that consult it reject empty
        /// input.
        /// </summary>
        public Obj_ProductoCarnico()
        {
        }

        /// <summary>
        /// The flag is read only by CodProducto, Producto, TipoCorte, TipoProteina and
        /// TipoPorcionado. The other properties apply their own fixed empty-value rule whatever it
        /// is set to.
        /// </summary>
        public Obj_ProductoCarnico(bool permiteValoresVacios)
        {
            this.permiteValoresVacios = permiteValoresVacios;
        }

        /// <summary>
        /// Read once from the current culture when the instance is created. The numeric setters
        /// write it into the text and Decimal.Parse reads the text with the current culture, so the
        /// two agree unless the culture changes after construction.
        /// </summary>
        string separador = System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator;
        bool permiteValoresVacios = false;

        object _CodProducto;
        /// <summary>
        /// Accepts up to ten integer digits and no decimal part. For example, "0012345" passes and
        /// is stored as the decimal 12345. "12.5" fails the decimals check because its one decimal
        /// digit exceeds the limit of zero.
        /// </summary>
        public object CodProducto
        {
            get
            {
                // The getter writes DBNull.Value back into the field, so an unset property reads
                // as DBNull.Value rather than null from then on.
                if (_CodProducto == null) _CodProducto = DBNull.Value;
                return _CodProducto;
            }
            set
            {
                int enterosIntroducidos = 0;
                int decimalesIntroducidos = 0;

                int maximoEnteros = 10;
                int maximoDecimales = 0;

                string mensajeValorVacio = "El código del producto cárnico no puede estar vacío.";
                string mensajeEnteros = "El código del producto cárnico no puede tener más de " + maximoEnteros.ToString() + " enteros.";
                string mensajeDecimales = "El código del producto cárnico no puede tener más de " + maximoDecimales.ToString() + " decimales";
                string mensajeCaracteresNoNumericos = "El código del producto cárnico debe ser numérico.";
                string mensajeMenorQueCero = "El código del producto cárnico no puede ser menor que cero.";

                // The string "null" and DBNull.Value are tested before any emptiness rule, so they
                // clear the field even when empty values are not allowed.
                if (value == null) _CodProducto = DBNull.Value;
                else if (value.ToString().Equals("null") | value == DBNull.Value) _CodProducto = DBNull.Value;
                else if (permiteValoresVacios & value.ToString() == string.Empty) _CodProducto = DBNull.Value;
                else
                {
                    // Only empty input with the flag off gets here, because empty input with the
                    // flag on was cleared by the branch above.
                    if (!permiteValoresVacios & value.ToString() == string.Empty) throw new Exception(mensajeValorVacio);
                    string signo = string.Empty;
                    // The minus sign is taken off before the digits are counted, so it is never
                    // counted as an integer digit. It is added back only for the parse, which lets
                    // a negative number reach the clearer "menor que cero" message. Replace
                    // removes every dash, so "--5" still parses as -5.
                    if (value.ToString().StartsWith("-"))
                    {
                        value = value.ToString().Replace("-", "");
                        signo = "-";
                    }

                    // A dot or comma becomes the culture's decimal separator. With a comma
                    // separator, "12.5" and "12,5" both become "12,5"; a letter, as in "1a2", is
                    // left for Parse to reject.
                    value = System.Text.RegularExpressions.Regex.Replace(value.ToString(), @"[.,]", separador);

                    // The split gives the integer part and, if there is one, the decimal part.
                    // With a comma culture, "1234.50" becomes "1234,50" and splits into ["1234",
                    // "50"]: four integer digits and two decimal digits.
                    string[] valueSplitted = value.ToString().Split(separador.ToCharArray());

                    if (valueSplitted.GetLength(0) > 0) enterosIntroducidos = valueSplitted[0].Length;
                    if (valueSplitted.GetLength(0) > 1) decimalesIntroducidos = valueSplitted[1].Length;

                    if (enterosIntroducidos > maximoEnteros) throw new Exception(mensajeEnteros);
                    if (decimalesIntroducidos > maximoDecimales) throw new Exception(mensajeDecimales);

                    try
                    {
                        // The negative-value exception is thrown inside the try, but the catch
                        // handles only FormatException, so that message reaches the caller
                        // unchanged. Text such as "1a2" fails the parse and is reported with the
                        // "debe ser numérico" message instead.
                        Decimal cantidadNumerica = System.Decimal.Parse(signo + value.ToString());
                        if (cantidadNumerica < 0) throw new System.Exception(mensajeMenorQueCero);
                        else _CodProducto = cantidadNumerica;
                    }
                    catch (FormatException)
                    {
                        throw new Exception(mensajeCaracteresNoNumericos);
                    }
                }
            }
        }

        object _Producto;
        /// <summary>
        /// Empty input is cleared when the flag is on and rejected when it is off. Whitespace-only
        /// input counts as non-empty, so it passes and is stored as an empty string after Trim.
        /// </summary>
        public object Producto
        {
            get
            {
                if (_Producto == null) _Producto = DBNull.Value;
                return _Producto;
            }
            set
            {
                int maximoCaracteres = 100;

                if (value == null) _Producto = DBNull.Value;
                else if (value.ToString().Equals("null") | value == DBNull.Value) _Producto = DBNull.Value;
                else if (permiteValoresVacios & value.ToString() == string.Empty) _Producto = DBNull.Value;
                else
                {
                    if (!permiteValoresVacios & value.ToString() == string.Empty) throw new Exception("El nombre del producto cárnico no puede estar vacío.");
                    // The limit is checked before Trim, so leading and trailing spaces count
                    // toward the 100 characters.
                    if (value.ToString().Length > maximoCaracteres) throw new Exception("El nombre del producto cárnico no puede tener más de " + maximoCaracteres.ToString() + " carácteres");
                    _Producto = value.ToString().Trim();
                }
            }
        }

        object _InstruccionesReceta;
        /// <summary>
        /// Empty input always becomes DBNull.Value here, whatever permiteValoresVacios says. The
        /// limit is 2000 characters.
        /// </summary>
        public object InstruccionesReceta
        {
            get
            {
                if (_InstruccionesReceta == null) _InstruccionesReceta = DBNull.Value;
                return _InstruccionesReceta;
            }
            set
            {
                int maximoCaracteres = 2000;

                if (value == null) _InstruccionesReceta = DBNull.Value;
                else if (value.ToString().Equals("null") | value == DBNull.Value) _InstruccionesReceta = DBNull.Value;
                else if (value.ToString() == string.Empty) _InstruccionesReceta = DBNull.Value;
                else
                {
                    if (value.ToString().Length > maximoCaracteres) throw new Exception("Las instrucciones de la receta no puede tener más de " + maximoCaracteres.ToString() + " carácteres");
                    // Trim runs after the length check. Input of only spaces is therefore kept as
                    // an empty string, not DBNull.Value.
                    _InstruccionesReceta = value.ToString().Trim();
                }
            }
        }

        object _Alergenos;
        /// <summary>
        /// Same rules as InstruccionesReceta, with a limit of 1000 characters.
        /// </summary>
        public object Alergenos
        {
            get
            {
                if (_Alergenos == null) _Alergenos = DBNull.Value;
                return _Alergenos;
            }
            set
            {
                int maximoCaracteres = 1000;

                if (value == null) _Alergenos = DBNull.Value;
                else if (value.ToString().Equals("null") | value == DBNull.Value) _Alergenos = DBNull.Value;
                else if (value.ToString() == string.Empty) _Alergenos = DBNull.Value;
                else
                {
                    if (value.ToString().Length > maximoCaracteres) throw new Exception("La información sobre los alérgenos no puede tener más de " + maximoCaracteres.ToString() + " carácteres");
                    _Alergenos = value.ToString().Trim();
                }
            }
        }

        object _Trazas;
        /// <summary>
        /// Same rules as Alergenos: empty input is cleared, and the 1000-character limit is
        /// measured before trimming.
        /// </summary>
        public object Trazas
        {
            get
            {
                if (_Trazas == null) _Trazas = DBNull.Value;
                return _Trazas;
            }
            set
            {
                int maximoCaracteres = 1000;

                if (value == null) _Trazas = DBNull.Value;
                else if (value.ToString().Equals("null") | value == DBNull.Value) _Trazas = DBNull.Value;
                else if (value.ToString() == string.Empty) _Trazas = DBNull.Value;
                else
                {
                    if (value.ToString().Length > maximoCaracteres) throw new Exception("La información sobre las trazas no puede tener más de " + maximoCaracteres.ToString() + " carácteres");
                    _Trazas = value.ToString().Trim();
                }
            }
        }

        object _TipoLinea;
        /// <summary>
        /// Empty input is cleared whatever the flag says. The limit is 50 characters, counted
        /// before Trim.
        /// </summary>
        public object TipoLinea
        {
            get
            {
                if (_TipoLinea == null) _TipoLinea = DBNull.Value;
                return _TipoLinea;
            }
            set
            {
                int maximoCaracteres = 50;

                if (value == null) _TipoLinea = DBNull.Value;
                else if (value.ToString().Equals("null") | value == DBNull.Value) _TipoLinea = DBNull.Value;
                else if (value.ToString() == string.Empty) _TipoLinea = DBNull.Value;
                else
                {
                    if (value.ToString().Length > maximoCaracteres) throw new Exception("El tipo de linea no puede tener más de " + maximoCaracteres.ToString() + " carácteres");
                    _TipoLinea = value.ToString().Trim();
                }
            }
        }

        object _TipoCorte;
        /// <summary>
        /// When permiteValoresVacios is true, empty or blank input is not cleared. It passes
        /// through and is stored as an empty string after Trim.
        /// </summary>
        public object TipoCorte
        {
            get
            {
                if (_TipoCorte == null) _TipoCorte = DBNull.Value;
                return _TipoCorte;
            }
            set
            {
                int maximoCaracteres = 50;

                if (value == null) _TipoCorte = DBNull.Value;
                else if (value.ToString().Equals("null") | value == DBNull.Value) _TipoCorte = DBNull.Value;
                else
                {
                    // Empty or whitespace-only input throws.
                    if (!permiteValoresVacios & value.ToString().Trim() == string.Empty) throw new Exception("El tipo de corte no puede estar vacío.");
                    // The trim in the check above is only for the emptiness test. The length is
                    // measured on the untrimmed input.
                    if (value.ToString().Length > maximoCaracteres) throw new Exception("El tipo de corte no puede tener más de " + maximoCaracteres.ToString() + " carácteres");
                    _TipoCorte = value.ToString().Trim();
                }
            }
        }

        object _TipoProteina;
        /// <summary>
        /// Unlike Producto, there is no branch that clears empty input when the flag is on, so ""
        /// is stored as an empty string rather than DBNull.Value. When the flag is off, only a
        /// truly empty string throws: "  " passes and is trimmed to "".
        /// </summary>
        public object TipoProteina
        {
            get
            {
                if (_TipoProteina == null) _TipoProteina = DBNull.Value;
                return _TipoProteina;
            }
            set
            {
                int maximoCaracteres = 50;

                if (value == null) _TipoProteina = DBNull.Value;
                else if (value.ToString().Equals("null") | value == DBNull.Value) _TipoProteina = DBNull.Value;
                else
                {
                    if (!permiteValoresVacios & value.ToString() == string.Empty) throw new Exception("El tipo de proteina no puede estar vacío.");
                    if (value.ToString().Length > maximoCaracteres) throw new Exception("El tipo de proteina no puede tener más de " + maximoCaracteres.ToString() + " carácteres");
                    _TipoProteina = value.ToString().Trim();
                }
            }
        }

        object _TipoPorcionado;
        /// <summary>
        /// Same empty-value rules as TipoProteina. Its string form is compared with the Unidades
        /// and Granel members of Listados.TipoPorcionado by TipoProceso and PesoUnidad.
        /// </summary>
        public object TipoPorcionado
        {
            get
            {
                if (_TipoPorcionado == null) _TipoPorcionado = DBNull.Value;
                return _TipoPorcionado;
            }
            set
            {
                int maximoCaracteres = 50;

                if (value == null) _TipoPorcionado = DBNull.Value;
                else if (value.ToString().Equals("null") | value == DBNull.Value) _TipoPorcionado = DBNull.Value;
                else
                {
                    if (!permiteValoresVacios & value.ToString() == string.Empty) throw new Exception("El tipo de porcionado no puede estar vacío.");
                    if (value.ToString().Length > maximoCaracteres) throw new Exception("El tipo de porcionado no puede tener más de " + maximoCaracteres.ToString() + " carácteres");
                    _TipoPorcionado = value.ToString().Trim();
                }
            }
        }

        object _TipoProceso;
        public object TipoProceso
        {
            get
            {
                if (_TipoProceso == null) _TipoProceso = DBNull.Value;
                return _TipoProceso;
            }
            set
            {
                int maximoCaracteres = 50;

                // The empty-value rules below depend on TipoPorcionado: empty is cleared for
                // Unidades and rejected for Granel, so TipoPorcionado should be assigned first.
                if (value == null) _TipoProceso = DBNull.Value;
                else if (value.ToString().Equals("null") | value == DBNull.Value) _TipoProceso = DBNull.Value;
                else if (Listados.TipoPorcionado.Unidades.ToString() == TipoPorcionado.ToString() & value.ToString() == string.Empty) _TipoProceso = DBNull.Value;
                else
                {
                    // If TipoPorcionado is still unset, its DBNull.Value reads as an empty string
                    // and matches neither member. Empty input then neither clears nor throws; it
                    // is stored as an empty string.
                    if (Listados.TipoPorcionado.Granel.ToString() == TipoPorcionado.ToString() & value.ToString() == string.Empty) throw new Exception("El tipo de proceso no puede estar vacío");
                    if (value.ToString().Length > maximoCaracteres) throw new Exception("El tipo de proceso no puede tener más de " + maximoCaracteres.ToString() + " carácteres");
                    _TipoProceso = value.ToString().Trim();
                }
            }
        }

        object _Tamaño1;
        /// <summary>
        /// Tamaño1, Tamaño2 and Tamaño3 share the same rules: empty input is cleared, and the text
        /// is limited to 10 characters before trimming.
        /// </summary>
        public object Tamaño1
        {
            get
            {
                if (_Tamaño1 == null) _Tamaño1 = DBNull.Value;
                return _Tamaño1;
            }
            set
            {
                int maximoCaracteres = 10;

                if (value == null) _Tamaño1 = DBNull.Value;
                else if (value.ToString().Equals("null") | value == DBNull.Value) _Tamaño1 = DBNull.Value;
                else if (value.ToString() == string.Empty) _Tamaño1 = DBNull.Value;
                else
                {
                    if (value.ToString().Length > maximoCaracteres) throw new Exception("El tamaño 1 del proceso no puede tener más de " + maximoCaracteres.ToString() + " carácteres");
                    _Tamaño1 = value.ToString().Trim();
                }
            }
        }

        object _Tamaño2;
        public object Tamaño2
        {
            get
            {
                if (_Tamaño2 == null) _Tamaño2 = DBNull.Value;
                return _Tamaño2;
            }
            set
            {
                int maximoCaracteres = 10;

                if (value == null) _Tamaño2 = DBNull.Value;
                else if (value.ToString().Equals("null") | value == DBNull.Value) _Tamaño2 = DBNull.Value;
                else if (value.ToString() == string.Empty) _Tamaño2 = DBNull.Value;
                else
                {
                    if (value.ToString().Length > maximoCaracteres) throw new Exception("El tamaño 2 del proceso no puede tener más de " + maximoCaracteres.ToString() + " carácteres");
                    _Tamaño2 = value.ToString().Trim();
                }
            }
        }

        object _Tamaño3;
        public object Tamaño3
        {
            get
            {
                if (_Tamaño3 == null) _Tamaño3 = DBNull.Value;
                return _Tamaño3;
            }
            set
            {
                int maximoCaracteres = 10;

                if (value == null) _Tamaño3 = DBNull.Value;
                else if (value.ToString().Equals("null") | value == DBNull.Value) _Tamaño3 = DBNull.Value;
                else if (value.ToString() == string.Empty) _Tamaño3 = DBNull.Value;
                else
                {
                    if (value.ToString().Length > maximoCaracteres) throw new Exception("El tamaño 3 del proceso no puede tener más de " + maximoCaracteres.ToString() + " carácteres");
                    _Tamaño3 = value.ToString().Trim();
                }
            }
        }

        object _PesoUnidad;
        /// <summary>
        /// Allows two integer digits and three decimal digits. With a comma culture, "1.250"
        /// becomes "1,250", counts one integer digit and three decimal digits, and is stored as
        /// 1.250. "123.4" has three integer digits and throws. "-0.5" gets through both counts and
        /// then fails the not-below-zero check.
        /// </summary>
        public object PesoUnidad
        {
            get
            {
                if (_PesoUnidad == null) _PesoUnidad = DBNull.Value;
                return _PesoUnidad;
            }
            set
            {
                int enterosIntroducidos = 0;
                int decimalesIntroducidos = 0;

                int maximoEnteros = 2;
                int maximoDecimales = 3;

                string mensajeValorVacio = "El peso de la unidad porcionada no puede estar vacío.";
                string mensajeEnteros = "El peso de la unidad porcionada no puede tener más de " + maximoEnteros.ToString() + " enteros.";
                string mensajeDecimales = "El peso de la unidad porcionada no puede tener más de " + maximoDecimales.ToString() + " decimales";
                string mensajeCaracteresNoNumericos = "El peso de la unidad porcionada debe ser numérico.";
                string mensajeMenorQueCero = "El peso de la unidad porcionada no puede ser menor que cero.";

                if (value == null) _PesoUnidad = DBNull.Value;
                else if (value.ToString().Equals("null") | value == DBNull.Value) _PesoUnidad = DBNull.Value;
                else if (Listados.TipoPorcionado.Granel.ToString() == TipoPorcionado.ToString() & value.ToString() == string.Empty) _PesoUnidad = DBNull.Value;
                else
                {
                    // When TipoPorcionado is neither Unidades nor Granel, empty input gets past
                    // this check. It splits into [""], counts zero digits, and then fails
                    // Decimal.Parse, so it is reported with the "debe ser numérico" message.
                    if (Listados.TipoPorcionado.Unidades.ToString() == TipoPorcionado.ToString() & value.ToString() == string.Empty) throw new Exception(mensajeValorVacio);
                    string signo = string.Empty;
                    if (value.ToString().StartsWith("-"))
                    {
                        value = value.ToString().Replace("-", "");
                        signo = "-";
                    }

                    value = System.Text.RegularExpressions.Regex.Replace(value.ToString(), @"[.,]", separador);

                    string[] valueSplitted = value.ToString().Split(separador.ToCharArray());

                    if (valueSplitted.GetLength(0) > 0) enterosIntroducidos = valueSplitted[0].Length;
                    if (valueSplitted.GetLength(0) > 1) decimalesIntroducidos = valueSplitted[1].Length;

                    if (enterosIntroducidos > maximoEnteros) throw new Exception(mensajeEnteros);
                    if (decimalesIntroducidos > maximoDecimales) throw new Exception(mensajeDecimales);

                    try
                    {
                        Decimal cantidadNumerica = System.Decimal.Parse(signo + value.ToString());
                        if (cantidadNumerica < 0) throw new System.Exception(mensajeMenorQueCero);
                        else _PesoUnidad = cantidadNumerica;
                    }
                    catch (FormatException)
                    {
                        throw new Exception(mensajeCaracteresNoNumericos);
                    }
                }
            }
        }

        object _ToleranciaPeso;
        /// <summary>
        /// Empty input is always cleared. The limits are one integer digit and two decimal digits.
        /// For example, "0.05" is stored as 0.05, while "10" has two integer digits and throws the
        /// enteros message.
        /// </summary>
        public object ToleranciaPeso
        {
            get
            {
                if (_ToleranciaPeso == null) _ToleranciaPeso = DBNull.Value;
                return _ToleranciaPeso;
            }
            set
            {
                int enterosIntroducidos = 0;
                int decimalesIntroducidos = 0;

                int maximoEnteros = 1;
                int maximoDecimales = 2;

                string mensajeEnteros = "La tolerancia del peso no puede tener más de " + maximoEnteros.ToString() + " enteros.";
                string mensajeDecimales = "La tolerancia del peso no puede tener más de " + maximoDecimales.ToString() + " decimales";
                string mensajeCaracteresNoNumericos = "La tolerancia del peso debe ser numérico.";
                string mensajeMenorQueCero = "La tolerancia del peso no puede ser menor que cero.";

                if (value == null) _ToleranciaPeso = DBNull.Value;
                else if (value.ToString().Equals("null") | value == DBNull.Value) _ToleranciaPeso = DBNull.Value;
                else if (value.ToString() == string.Empty) _ToleranciaPeso = DBNull.Value;
                else
                {
                    string signo = string.Empty;
                    if (value.ToString().StartsWith("-"))
                    {
                        value = value.ToString().Replace("-", "");
                        signo = "-";
                    }

                    value = System.Text.RegularExpressions.Regex.Replace(value.ToString(), @"[.,]", separador);

                    string[] valueSplitted = value.ToString().Split(separador.ToCharArray());

                    if (valueSplitted.GetLength(0) > 0) enterosIntroducidos = valueSplitted[0].Length;
                    if (valueSplitted.GetLength(0) > 1) decimalesIntroducidos = valueSplitted[1].Length;

                    if (enterosIntroducidos > maximoEnteros) throw new Exception(mensajeEnteros);
                    if (decimalesIntroducidos > maximoDecimales) throw new Exception(mensajeDecimales);

                    try
                    {
                        Decimal cantidadNumerica = System.Decimal.Parse(signo + value.ToString());
                        if (cantidadNumerica < 0) throw new System.Exception(mensajeMenorQueCero);
                        else _ToleranciaPeso = cantidadNumerica;
                    }
                    catch (FormatException)
                    {
                        throw new Exception(mensajeCaracteresNoNumericos);
                    }
                }
            }
        }

        object _Vigente;
        /// <summary>
        /// The only property whose default is false rather than DBNull.Value, both in the getter
        /// and for null or empty input. DBNull.Value returns an empty string from ToString, so it
        /// also ends up as false.
        /// </summary>
        public object Vigente
        {
            get
            {
                if (_Vigente == null) _Vigente = false;
                return _Vigente;
            }
            set
            {
                if (value == null) _Vigente = false;
                else if (value.ToString() == string.Empty) _Vigente = false;
                else
                {
                    try
                    {
                        // bool.Parse accepts "true" or "false" in any letter case, with
                        // surrounding whitespace. Values such as "1" or "sí" fail.
                        _Vigente = bool.Parse(value.ToString());
                    }
                    catch
                    {
                        // The catch has no type filter, so any failure from the parse is replaced
                        // by this single message.
                        throw new System.Exception("El formato de La vigencia del producto cárnico es incorrecto.");
                    }
                }
            }
        }

        object _CodMaterial;
        /// <summary>
        /// A new Obj_Producto, built with false, is created on every assignment and validates the
        /// value with its own CodMaterial rules. Whatever its getter then returns is kept here, and
        /// any exception it throws passes straight to the caller. This instance's
        /// permiteValoresVacios plays no part.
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
                Obj_Producto objProducto = new Obj_Producto(false);
                objProducto.CodMaterial = value;
                _CodMaterial = objProducto.CodMaterial;
            }
        }
        object _CodDerivado;
        /// <summary>
        /// Works like CodMaterial, but the temporary Obj_Producto is built with true and its
        /// CodDerivado property is used.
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
                Obj_Producto objProducto = new Obj_Producto(true);
                objProducto.CodDerivado = value;
                _CodDerivado = objProducto.CodDerivado;
            }
        }

    }
}
