/*
 * Holds one product record as boxed Object fields and checks each value when it is assigned. Each
 * setter turns its input into a decimal, an int, a bool, trimmed text or DBNull.Value, or throws
 * with a Spanish message when a rule fails. While a field is unset, its getter returns
 * DBNull.Value, or false for some flags, so callers never receive null. The decimal setters share
 * one routine: they swap the decimal mark for the separator of the culture current when the object
 * was built, count the characters on each side against limits set per property, and then parse.
 * Setters read instance state, so PermitirValoresVacios must be set before the properties it
 * governs, and UnidadMedidaOpcional and PesoBase must be set before UnidadMedida. Two check
 * methods then look across properties that are already set.
 */
using System;
using System.Windows.Forms;

namespace Obj_Produccion
{
    /// <summary>
    /// Every value property is typed Object, so a caller can pass text, a number, a bool, DBNull or
    /// null. Each setter decides for its own property which of these become DBNull.Value, which
    /// become a typed value and which throw. Some setters throw Util.S_Excepcion and others throw
    /// plain System.Exception, so a caller that catches only one of the two types will miss the
    /// other.
    /// </summary>
    public class Obj_Producto
    {
        
        /// <summary>
        /// Defines the four values OpcionFormatoValor accepts, numbered 0 to 3 in the order they
        /// are declared (Insertar is 0, Duracion is 3). OpcionFormatoValor checks membership with
        /// Enum.IsDefined, so adding, removing or reordering members changes which integers and
        /// names it accepts.
        /// </summary>
        public enum OpcionFormato : int
        {
            Insertar,
            Actualizar,
            Precio,
            Duracion
        }

        #region "Atributos"
        /// <summary>
        /// Read at the moment of assignment by the setters of CodProducto, Familia,
        /// InfoRetermalizacion, Uso, Participacion, CodFormato, Porciones, Conservacion,
        /// TallaFormato, Duracion and CodMaterial. When it is false, an empty string makes those
        /// setters throw. Changing it later does not re-check values already stored, so set it
        /// first, either through the constructor or before any of those properties.
        /// </summary>
        public bool PermitirValoresVacios { get; set; } = false;

        /// <summary>
        /// Backing fields whose getters return DBNull.Value while the field is null, without
        /// writing that default back (VIGENTE returns false instead). Some map to properties with
        /// other names: PRODUCTO backs Insumo, COD_TIPO backs CodTipoProducto, MEDIDA_INSUMO backs
        /// UnidadMedidaInsumo and BATCH_TURNO backs BatchPorTurno.
        /// </summary>
        private Object DESCRIPCION, PESO_BASE, UNIDAD_MEDIDA, CLASIFICACION, COSTO_PRODUCTO, IMPUESTO, TIPO_EQUIPO,
            COD_INSUMO, COD_TIPO, TIPO_PRODUCTO, PRODUCTO, TAMANO, VOLUMEN, MERMA, PRECIO, CANTIDAD_INSUMO,
            MEDIDA_INSUMO, FECHA_DESDE, FECHA_HASTA, DESCRIPCION_TIPO_PRODUCTO, FORMATO, PESO_VOLUMETRICO,
            PRECIO_LISTA, PESO_BRUTO, PROPORCION, PESO_RACION, FECHA_COSTO, TIPO_ALTERNATIVA, BATCH_TURNO, OBSERVACION, TIPO_FORMATO, VIGENTE, FIJAR_PESO_RACION;

        /// <summary>
        /// Backing fields whose getters write their default into the field on the first read. The
        /// default is DBNull.Value for most, and false for _UnidadMedidaOpcional, _Premix and
        /// _ParaProductoCompuesto. After any read the field therefore holds that default rather
        /// than null.
        /// </summary>
        private Object _CodMaterial, _CodDerivado, _PosicionInsumo, _TiempoInsumo, _TiempoCoccion, _TemperaturaCoccion,
            _VelocidadAgitacion, _InstruccionesReceta, _ProductoCompuesto, _UnidadMedidaOpcional, _CodSubProducto,
            _Premix, _Envasadora1, _Envasadora2, _CodFormato, _URLInfoNutricional, _InfoAlergenos, _InfoTrazas,
            _Participacion, _Duracion, _OpcionFormatoValor, _Porciones, _TallaFormato, _CodProducto, _Conservación,
            _InfoRetermalizacion, _Familia, _Proteina, _Uso,
            _ConsistometroTemperatura, _ConsistometroTiempo, _ConsistometroDistancia, _ConsistometroMargen, _DiasPreProducción,
            _CantidadSolido, _CantidadLiquido, _CantidadProteina, _HumedadCoccion, _ParaProductoCompuesto, _TipoEtiqueta, _UnidadMedidaComercial;

        // variable de control para control de separador de decimales por cultura
        private string separador = System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator;

        #endregion

        #region "Constructores"
        /// <summary>
        /// Leaves PermitirValoresVacios at false, so every setter that depends on it rejects an
        /// empty string.
        /// </summary>
        public Obj_Producto()
        {
            // constructor por defecto
        }

        // con parametro para indicar si permite o no valores vacíos
        public Obj_Producto(bool permiteValoresVacios)
        {
            // The flag is stored before any property is assigned, so the dependent setters see it
            // from the first assignment on.
            PermitirValoresVacios = permiteValoresVacios;
        }

        #endregion

        #region "Propiedades"

        /// <summary>
        /// Product code, stored as a boxed int from 0 to 99999999 or as DBNull.Value. Null, DBNull,
        /// the text "null", and an empty string when PermitirValoresVacios is true all store
        /// DBNull.Value.
        /// </summary>
        public Object CodProducto
        {
            get
            {
                if (_CodProducto == null)
                    _CodProducto = DBNull.Value;

                return _CodProducto;
            }
            set
            {
                // The length limit is checked on the text of the parsed number, not on the input.
                // Example: "00001234" parses to 1234, whose text has 4 characters, so it passes.
                // "123456789" has 9 characters and is rejected.
                int cantidadDigitos = 8; // destinado para almacenar un código de barra de 8 
                if (value == null)
                    _CodProducto = DBNull.Value;
                else if (value.ToString().Equals("null") | value == DBNull.Value)
                    _CodProducto = DBNull.Value;
                else if ((PermitirValoresVacios) & value.ToString() == String.Empty)
                    _CodProducto = DBNull.Value;
                else
                {
                    // An empty string reaches this line only when PermitirValoresVacios is false,
                    // because the branch above already handled the case where empty input is
                    // allowed.
                    if (!PermitirValoresVacios & value.ToString() == String.Empty)
                        throw new Exception("El código del producto no puede estar vacío.");

                    Int32 valor = 0;
                    // Int32.TryParse with its default style accepts surrounding whitespace and a
                    // leading sign in the current culture. It fails for values above 2147483647,
                    // for fractions such as "12.5" and for letters, and all of these get the same
                    // message.
                    if (Int32.TryParse(value.ToString().Trim(), out valor) == false)
                        throw new Exception("El código del producto debe ser numérico, entero y menor a 2147 millones");

                    // The parse accepts a sign, so negative numbers are caught here. Together with
                    // the 8-character check this keeps codes between 0 and 99999999.
                    if (valor < 0)
                        throw new Exception("El código del producto no debe ser menor que cero.");

                    if ((valor.ToString()).Length > cantidadDigitos)
                        throw new Exception("El código del producto no puede tener más de " + cantidadDigitos.ToString() + " dígitos.");

                    // The trimmed and parsed int is stored, not the original text, so leading
                    // zeros and spaces are gone after assignment.
                    _CodProducto = valor;
                }
            }
        }

        /// <summary>
        /// Same rules as CodProducto, except that an empty string always stores DBNull.Value,
        /// whatever PermitirValoresVacios says.
        /// </summary>
        public Object CodSubProducto
        {
            get
            {
                if (_CodSubProducto == null)
                    _CodSubProducto = DBNull.Value;

                return _CodSubProducto;
            }
            set
            {
                int cantidadDigitos = 8; // destinado para almacenar un código de barra de 8 
                if (value == null)
                    _CodSubProducto = DBNull.Value;
                else if (value.ToString().Equals("null") | value == DBNull.Value)
                    _CodSubProducto = DBNull.Value;
                else if (value.ToString() == String.Empty)
                    _CodSubProducto = DBNull.Value;
                else
                {

                    Int32 valor = 0;
                    if (Int32.TryParse(value.ToString().Trim(), out valor) == false)
                        throw new Exception("El código del subproducto debe ser numérico, entero y menor a 2147 millones");

                    if (valor < 0)
                        throw new Exception("El código del subproducto no debe ser menor que cero.");

                    // Example: "12345678" passes with 8 characters. "123456789" parses as an Int32
                    // but its 9 characters exceed the limit.
                    if ((valor.ToString()).Length > cantidadDigitos)
                        throw new Exception("El código del subproducto no puede tener más de " + cantidadDigitos.ToString() + " dígitos.");

                    _CodSubProducto = valor;
                }
            }
        }

        /// <summary>
        /// Required product description of at most 100 characters. Only the exact empty string is
        /// refused, and the limit is measured before trimming. Example: 99 letters followed by two
        /// spaces (101 characters) is rejected, even though the trimmed text would have 99.
        /// </summary>
        public Object Descripcion
        {
            get
            {
                if (DESCRIPCION == null)
                    return System.DBNull.Value;
                else
                    return DESCRIPCION;
            }
            set
            {
                // Equals here compares the argument with the string "", so only an empty string
                // counts as empty. Any other object goes through ToString to the length check.
                if (value.Equals(""))
                    throw new Util.S_Excepcion("E", "La descripción del producto no puede estar vacía.");

                if (value.ToString().Length > 100)
                    throw new Util.S_Excepcion("E", "La descripción del producto no puede tener más de 100 carácteres");

                // Only the stored copy is trimmed. The checks above ran on the untrimmed text.
                DESCRIPCION = value.ToString().Trim();
            }
        }

        /// <summary>
        /// Optional recipe weight with at most 8 characters before the decimal mark and 2 after.
        /// Null, DBNull, the text "null" and an empty string store DBNull.Value. The UnidadMedida
        /// setter reads this property, so assign it before UnidadMedida.
        /// </summary>
        public Object PesoBase
        {
            get
            {
                if (PESO_BASE == null)
                    return System.DBNull.Value;
                else
                    return PESO_BASE;
            }
            set
            {
                int cantidadEntero = 0;
                int cantidadDecimal = 0;

                int cantidadEnterosMaximo = 8;
                int cantidadDecimalesMaximo = 2;

                string MensajeError1 = "El peso de la receta no puede tener más de " + cantidadEnterosMaximo.ToString() + " enteros.";
                string MensajeError2 = "El peso de la receta no puede tener más de " + cantidadDecimalesMaximo.ToString() + " decimales";
                string MensajeError3 = "El peso de la receta debe ser numérico.";

                // Turns every dot into the culture separator held in separador. Example: "2.5"
                // becomes "2,5" on a culture whose separator is a comma, and then parses as 2.5.
                // On a culture that uses a dot the call changes nothing. The null-conditional
                // operator keeps a null input null for the branch below.
                value = value?.ToString().Replace(".", separador);

                // Convert.ToString turns null into an empty string, so the split yields one empty
                // part and both counts stay at 0. Example: "1234.56" on a dot culture splits into
                // "1234" and "56", which gives 4 integer characters and 2 decimal characters.
                string[] cadena = Convert.ToString(value).Split(separador.ToCharArray());

                // cantidad de caracteres de la parte entera
                if (cadena.GetLength(0) > 0)
                    cantidadEntero = cadena[0].Length;

                // cantidad de caracteres de la parte decimal
                if (cadena.GetLength(0) > 1)
                    cantidadDecimal = cadena[1].Length;

                // The text of DBNull.Value is the empty string, so a DBNull input was already
                // turned into "" at the Replace above and ends in the empty-string branch.
                if (value == null)
                    PESO_BASE = DBNull.Value;
                else if (value.ToString().Equals("null") | value.Equals(DBNull.Value))
                    PESO_BASE = DBNull.Value;
                else if (value.ToString().Equals(""))
                    PESO_BASE = DBNull.Value;
                else
                {
                    // These counts are characters, not digits, so a sign counts as well. Example:
                    // "123456789" (9 characters) fails here before any parse is tried.
                    if (cantidadEntero > cantidadEnterosMaximo)
                        throw new Util.S_Excepcion("E", MensajeError1);

                    if (cantidadDecimal > cantidadDecimalesMaximo)
                        throw new Util.S_Excepcion("E", MensajeError2);

                    // Only a FormatException is turned into the numeric message. Example: "abc"
                    // passes the length checks with 3 integer characters, fails decimal.Parse and
                    // ends here.
                    try
                    {
                        PESO_BASE = decimal.Parse(value.ToString());
                    }
                    catch (FormatException)
                    {
                        throw new Util.S_Excepcion("E", MensajeError3);
                    }
                }
            }
        }

        /// <summary>
        /// Optional flag stored as a bool. Boolean.Parse accepts "true" or "false" in any letter
        /// case, with surrounding whitespace. Any other text, including "1", raises the S_Excepcion
        /// below. verificarTurbojetPesoRacion reads this flag and treats an unset value as false.
        /// </summary>
        public Object FijarPesoRacion
        {
            get
            {
                if (FIJAR_PESO_RACION == null)
                    return DBNull.Value;
                else
                    return FIJAR_PESO_RACION;
            }
            set
            {
                // Null stores DBNull.Value, so after a null assignment the flag reads the same as
                // when it was never set.
                if (value == null)
                    FIJAR_PESO_RACION = DBNull.Value;
                else
                {
                    try
                    {
                        // The value's ToString is parsed, so a boxed bool also works: true has the
                        // text "True".
                        FIJAR_PESO_RACION = Boolean.Parse(value.ToString());
                    }
                    catch
                    {
                        throw new Util.S_Excepcion("E", "El formato de la opción fijar peso racion tipo es incorrecto.");
                    }
                }
            }
        }

        /// <summary>
        /// Flag that lets UnidadMedida stay empty while PesoBase is also empty. The setter stores
        /// either a parsed bool or false, and the getter replaces an unset field with false. The
        /// (bool) cast in UnidadMedida's setter therefore always receives a boxed bool.
        /// </summary>
        public Object UnidadMedidaOpcional
        {
            get
            {
                if (_UnidadMedidaOpcional == null)
                    _UnidadMedidaOpcional = false;

                return _UnidadMedidaOpcional;
            }
            set
            {
                // Null and empty text both store false rather than DBNull.Value, unlike most
                // optional properties here.
                if (value == null)
                    _UnidadMedidaOpcional = false;
                else if (value.ToString() == String.Empty)
                    _UnidadMedidaOpcional = false;
                else
                {
                    try
                    {
                        _UnidadMedidaOpcional = Boolean.Parse(value.ToString());
                    }
                    catch
                    {
                        throw new System.Exception("El formato de la verificacion de la obligatoriedad de la unidad de medida es incorrecto.");
                    }
                }
            }
        }

        /// <summary>
        /// Unit of measure text of up to 20 characters. It becomes DBNull.Value only when
        /// UnidadMedidaOpcional is true and both this value and PesoBase are empty; otherwise empty
        /// text throws. The setter reads those two properties, so assign them first, or their
        /// defaults (false and unset) decide the outcome.
        /// </summary>
        public Object UnidadMedida{
            get
            {
                if (UNIDAD_MEDIDA == null)
                    return System.DBNull.Value;
                else
                    return UNIDAD_MEDIDA;
            }
            set
            {
                // si las dos estan vacias retorno null
                if ((bool)UnidadMedidaOpcional & PesoBase.ToString() == String.Empty & value.ToString() == String.Empty)
                    UNIDAD_MEDIDA = DBNull.Value;
                else
                {
                    // si llegamos aqui alguna de las dos esta vacia retorna excepcion
                    if (value.Equals(""))
                        throw new Util.S_Excepcion("E", "La unidad de medida no puede estar vacía");

                    // The limit applies to the untrimmed text, so trailing spaces count toward the
                    // 20 characters.
                    if (value.ToString().Length > 20)
                        throw new Util.S_Excepcion("E", "La unidad de medida no puede tener más de 20 carácteres");

                    UNIDAD_MEDIDA = value.ToString().Trim();
                }
            }
        }

        /// <summary>
        /// Ration weight with the same limits as PesoBase: 8 integer characters and 2 decimals.
        /// Empty text and the text "null" store DBNull.Value. verificarRestoTamañoRacion parses
        /// this value back and uses it as the divisor of the product size.
        /// </summary>
        public Object PesoRacion
        {
            get
            {
                if (PESO_RACION == null)
                    return System.DBNull.Value;
                else
                    return PESO_RACION;
            }
            set
            {
                int cantidadEntero = 0;
                int cantidadDecimal = 0;

                int cantidadEnterosMaximo = 8;
                int cantidadDecimalesMaximo = 2;

                string MensajeError1 = "El peso de la ración no puede tener más de " + cantidadEnterosMaximo.ToString() + " enteros.";
                string MensajeError2 = "El peso de la ración no puede tener más de " + cantidadDecimalesMaximo.ToString() + " decimales";
                string MensajeError3 = "El peso de la ración debe ser numérico.";

                // Precondition: the value must not be null, because ToString is called on it here.
                // It is the same dot-to-separator rewrite that PesoBase performs.
                value = value.ToString().Replace(".", separador);

                string[] cadena = value.ToString().Split(separador.ToCharArray());

                // cantidad de caracteres de la parte entera
                if (cadena.GetLength(0) > 0)
                    cantidadEntero = cadena[0].Length;

                // cantidad de caracteres de la parte decimal
                if (cadena.GetLength(0) > 1)
                    cantidadDecimal = cadena[1].Length;

                // A DBNull input arrives here as "", since its text is empty, so it also stores
                // DBNull.Value.
                if (value.ToString().Equals(""))
                {
                    PESO_RACION = DBNull.Value;
                }
                else if (value == null | value.ToString().Equals("null"))
                {
                    PESO_RACION = DBNull.Value;
                }
                else
                {
                    // Example on a comma culture: "250.5" becomes "250,5", counts 3 and 1, and
                    // parses to 250.5. "0.125" has 3 decimals and fails the next check.
                    if (cantidadEntero > cantidadEnterosMaximo)
                        throw new Util.S_Excepcion("E", MensajeError1);

                    if (cantidadDecimal > cantidadDecimalesMaximo)
                        throw new Util.S_Excepcion("E", MensajeError2);

                    try
                    {
                        // decimal.Parse runs in the current culture, which is the culture whose
                        // separator the text was rewritten to, so a correctly rewritten value
                        // parses to the number that was typed.
                        PESO_RACION = decimal.Parse(value.ToString());
                    }
                    catch (FormatException)
                    {
                        throw new Util.S_Excepcion("E", MensajeError3);
                    }
                }
            }
        }

        /// <summary>
        /// Required number of batches per shift. It allows at most 2 integer characters and 1
        /// decimal, and the parsed value must be at least 1, so accepted values run from 1 to 99.9.
        /// Empty text throws. The text "null" stores DBNull.Value.
        /// </summary>
        public Object BatchPorTurno
        {
            get
            {
                if (BATCH_TURNO == null)
                    return System.DBNull.Value;
                else
                    return BATCH_TURNO;
            }
            set
            {
                int cantidadEntero = 0;
                int cantidadDecimal = 0;

                int cantidadEnterosMaximo = 2;
                int cantidadDecimalesMaximo = 1;

                string MensajeError1 = "Debe ingresar la cantidad de batchs por turno.";
                string MensajeError2 = "La cantidad de batchs por turno no puede tener más de " + cantidadEnterosMaximo.ToString() + " enteros.";
                string MensajeError3 = "La cantidad de batchs por turno no puede tener más de " + cantidadDecimalesMaximo.ToString() + " decimales";
                string MensajeError4 = "La cantidad de batchs por turno debe ser numérica.";

                value = value.ToString().Replace(".", separador);
                string[] cadena = value.ToString().Split(separador.ToCharArray());

                // cantidad de caracteres de la parte entera
                if (cadena.GetLength(0) > 0)
                    cantidadEntero = cadena[0].Length;

                // cantidad de caracteres de la parte decimal
                if (cadena.GetLength(0) > 1)
                    cantidadDecimal = cadena[1].Length;

                // Empty input is an error here, unlike in PesoBase and PesoRacion. Because
                // DBNull's text is "", a DBNull value also ends in this throw.
                if (value.ToString().Equals(""))
                    throw new Util.S_Excepcion("E", MensajeError1);
                else if (value == null | value.ToString().Equals("null"))
                {
                    BATCH_TURNO = DBNull.Value;
                }
                else
                {
                    // Example: "100" has 3 integer characters and fails here. "12.5" passes with 2
                    // and 1.
                    if (cantidadEntero > cantidadEnterosMaximo)
                        throw new Util.S_Excepcion("E", MensajeError2);

                    if (cantidadDecimal > cantidadDecimalesMaximo)
                        throw new Util.S_Excepcion("E", MensajeError3);
                    try
                    {
                        // Example: "0.5" passes both length checks but is below 1, so it is
                        // refused. "1" and "99.9" are the smallest and largest values that can be
                        // stored.
                        decimal valor = decimal.Parse(value.ToString());
                        if (valor < 1)
                            throw new Util.S_Excepcion("E", "Los batch x turno no puede ser menor a 1");

                        BATCH_TURNO = valor;
                    }
                    catch (FormatException)
                    {
                        throw new Util.S_Excepcion("E", MensajeError4);
                    }
                }
            }
        }

        /// <summary>
        /// Optional classification text of up to 50 characters. Null, DBNull and the string "null"
        /// store DBNull.Value, while an empty string throws with a prompt to choose or type a
        /// classification.
        /// </summary>
        public Object Clasificacion
        {
            get
            {
                if (CLASIFICACION == null)
                    return System.DBNull.Value;
                else
                    return CLASIFICACION;
            }
            set
            {
                int cantidad = 50;

                // The null check comes first because the next branch calls Equals on the value.
                // There, value.Equals("null") matches only the string "null", and a DBNull
                // argument is caught by the reference comparison with DBNull.Value.
                if (value == null)
                    CLASIFICACION = DBNull.Value;
                else if (value.Equals("null") | value == System.DBNull.Value)
                    CLASIFICACION = DBNull.Value;
                else
                {
                    if (value.Equals(""))
                        throw new Util.S_Excepcion("E", "La clasificación no puede estar vacía.\nSeleccione o ingrese una clasificación.");

                    // Length is measured before trimming. Example: 49 letters plus two spaces (51
                    // characters) is refused.
                    if (value.ToString().Length > cantidad)
                        throw new Util.S_Excepcion("E", "La clasificación no puede tener más de " + cantidad.ToString() + " carácteres");

                    CLASIFICACION = value.ToString().Trim();
                }
            }
        }

        /// <summary>
        /// Optional alternative type of up to 30 characters. Equals is called on the value first,
        /// so it must not be null. The exact empty string stores DBNull.Value.
        /// </summary>
        public Object TipoAlternativa
        {
            get
            {
                if (TIPO_ALTERNATIVA == null)
                    return System.DBNull.Value;
                else
                    return TIPO_ALTERNATIVA;
            }
            set
            {
                if (value.Equals(""))
                    TIPO_ALTERNATIVA = DBNull.Value;
                else
                {
                    // Example: a 30-character text is stored trimmed; a 31-character text throws,
                    // even when its last character is a space.
                    if (value.ToString().Length > 30)
                        throw new Util.S_Excepcion("E", "El tipo de alternativa del producto no puede tener más de 30 carácteres");

                    TIPO_ALTERNATIVA = value.ToString().Trim();
                }
            }
        }

        /// <summary>
        /// Product family, up to 50 characters. Empty text stores DBNull.Value when
        /// PermitirValoresVacios is true and throws System.Exception when it is false.
        /// </summary>
        public Object Familia
        {
            get
            {
                if (_Familia == null)
                    _Familia = DBNull.Value;

                return _Familia;
            }
            set
            {
                int cantidad = 50;
                if (value == null)
                    _Familia = DBNull.Value;
                else if ((PermitirValoresVacios) & value.ToString() == String.Empty)
                    _Familia = DBNull.Value;
                else
                {
                    // Reached with empty text only when PermitirValoresVacios is false, since the
                    // branch above already handled the permitted case.
                    if (!PermitirValoresVacios & value.ToString() == String.Empty)
                        throw new System.Exception("La familia del producto no puede estar vacía.");

                    if (value.ToString().Length > cantidad)
                        throw new System.Exception("La familia del producto no puede tener más de " + cantidad.ToString() + " carácteres");
                    
                    _Familia = value.ToString().Trim();
                }
            }
        }

        /// <summary>
        /// Optional main protein text of up to 50 characters. Null and empty text store
        /// DBNull.Value whatever PermitirValoresVacios says.
        /// </summary>
        public Object Proteina
        {
            get
            {
                if (_Proteina == null)
                    _Proteina = DBNull.Value;

                return _Proteina;
            }
            set
            {
                int cantidad = 50;
                if (value == null)
                    _Proteina = DBNull.Value;
                else if (value.ToString() == String.Empty)
                    _Proteina = DBNull.Value;
                else
                {
                    if (value.ToString().Length > cantidad)
                        throw new System.Exception("La proteina principal del producto no puede tener más de " + cantidad.ToString() + " carácteres");

                    _Proteina = value.ToString().Trim();
                }
            }
        }

        /// <summary>
        /// Optional product cost with up to 8 integer and 2 decimal characters. Empty text,
        /// including DBNull whose text is empty, stores DBNull.Value. Example: "1500.75" is stored
        /// as 1500.75, while "1500.755" fails with 3 decimals.
        /// </summary>
        public Object CostoProducto
        {
            get
            {
                if (COSTO_PRODUCTO == null)
                    return System.DBNull.Value;
                else
                    return COSTO_PRODUCTO;
            }
            set
            {
                int cantidadEntero = 0;
                int cantidadDecimal = 0;

                int cantidadEnterosMaximo = 8;
                int cantidadDecimalesMaximo = 2;

                string MensajeError1 = "El costo producto no puede tener más de " + cantidadEnterosMaximo.ToString() + " enteros.";
                string MensajeError2 = "El costo producto no puede tener más de " + cantidadDecimalesMaximo.ToString() + " decimales";
                string MensajeError3 = "El costo producto debe ser numérico.";
                // Precondition: the value must not be null, because ToString is called before any
                // check. After this line, value holds the rewritten text rather than the caller's
                // object.
                value = value.ToString().Replace(".", separador);
                string[] cadena = value.ToString().Split(separador.ToCharArray());

                // cantidad de caracteres de la parte entera
                if (cadena.GetLength(0) > 0)
                    cantidadEntero = cadena[0].Length;

                // cantidad de caracteres de la parte decimal
                if (cadena.GetLength(0) > 1)
                    cantidadDecimal = cadena[1].Length;

                // The text of DBNull is empty, so it reaches this branch as "" and stores
                // DBNull.Value.
                if (value == null | value.ToString().Equals(""))
                    COSTO_PRODUCTO = DBNull.Value;
                else
                {
                    // Example: "123456789.5" has 9 integer characters and is refused before
                    // parsing.
                    if (cantidadEntero > cantidadEnterosMaximo)
                        throw new Util.S_Excepcion("E", MensajeError1);

                    if (cantidadDecimal > cantidadDecimalesMaximo)
                        throw new Util.S_Excepcion("E", MensajeError2);

                    try
                    {
                        COSTO_PRODUCTO = decimal.Parse(value.ToString());
                    }
                    catch (FormatException)
                    {
                        throw new Util.S_Excepcion("E", MensajeError3);
                    }
                }
            }
        }

        /// <summary>
        /// Optional cost date. Null and empty text store DBNull.Value. Any other value goes through
        /// Util.Utilidades.LeerFecha, and whatever that returns is stored.
        /// </summary>
        public Object FechaCosto
        {
            get
            {
                if (FECHA_COSTO == null)
                    return System.DBNull.Value;
                else
                    return FECHA_COSTO;
            }
            set
            {
                // Text typed dd-mm-aaaa, the format named in the message, is read day first on
                // any machine.
                if (value == null || value.ToString().Equals(""))
                    FECHA_COSTO = System.DBNull.Value;
                else
                {
                    try
                    {
                        FECHA_COSTO = Util.Utilidades.LeerFecha(value);
                    }
                    catch
                    {
                        // Any exception from LeerFecha, whatever its type, is replaced by this one
                        // S_Excepcion, with no inner exception attached.
                        throw new Util.S_Excepcion("E", "La fecha del costo debe estar en formato dd-mm-aaaa");
                    }
                }
            }
        }

        /// <summary>
        /// Equipment type of up to 20 characters; empty text stores DBNull.Value.
        /// verificarTurbojetPesoRacion compares the stored trimmed text, case-sensitively, with
        /// "TurboJet" and "Horno", so the exact spelling stored here decides that check.
        /// </summary>
        public Object TipoEquipo
        {
            get
            {
                if (TIPO_EQUIPO == null)
                    return System.DBNull.Value;
                else
                    return TIPO_EQUIPO;
            }
            set
            {
                if (value.ToString().Equals(""))
                    TIPO_EQUIPO = DBNull.Value;
                else
                {
                    // The length is checked before trimming, so 20 letters plus a trailing space
                    // is refused.
                    if (value.ToString().Length > 20)
                        throw new Util.S_Excepcion("E", "El tipo de equipo no puede tener más de 20 carácteres");

                    TIPO_EQUIPO = value.ToString().Trim();
                }
            }
        }

        /// <summary>
        /// Required tax value. Empty text, DBNull (whose text is "") and the text "null" all throw
        /// the same message. It allows 3 integer and 2 decimal characters, so "19" and "19.5" pass
        /// and "1000" fails.
        /// </summary>
        public Object Impuesto
        {
            get
            {
                if (IMPUESTO == null)
                    return System.DBNull.Value;
                else
                    return IMPUESTO;
            }
            set
            {
                int cantidadEntero = 0;
                int cantidadDecimal = 0;

                int cantidadEnterosMaximo = 3;
                int cantidadDecimalesMaximo = 2;

                string MensajeError1 = "El impuesto no puede estar vacío.";
                string MensajeError2 = "El impuesto no puede tener más de " + cantidadEnterosMaximo.ToString() + " enteros.";
                string MensajeError3 = "El impuesto no puede tener más de " + cantidadDecimalesMaximo.ToString() + " decimales";
                string MensajeError4 = "El impuesto debe ser numérico.";

                // Precondition: the value must not be null, because ToString is called here before
                // the empty checks below.
                value = value.ToString().Replace(".", separador);
                string[] cadena = value.ToString().Split(separador.ToCharArray());

                // cantidad de caracteres de la parte entera
                if (cadena.GetLength(0) > 0)
                    cantidadEntero = cadena[0].Length;

                // cantidad de caracteres de la parte decimal
                if (cadena.GetLength(0) > 1)
                    cantidadDecimal = cadena[1].Length;

                if (value.ToString().Equals(""))
                    throw new Util.S_Excepcion("E", MensajeError1);
                else if (value == null | value.ToString().Equals("null"))
                    throw new Util.S_Excepcion("E", MensajeError1);
                else
                {
                    // A sign counts as one of the three integer characters. Example: "-5" (2
                    // characters) passes and is stored as -5, while "-100" (4 characters) is
                    // refused.
                    if (cantidadEntero > cantidadEnterosMaximo)
                        throw new Util.S_Excepcion("E", MensajeError2);

                    if (cantidadDecimal > cantidadDecimalesMaximo)
                        throw new Util.S_Excepcion("E", MensajeError3);

                    try
                    {
                        IMPUESTO = decimal.Parse(value.ToString());
                    }
                    catch (FormatException)
                    {
                        throw new Util.S_Excepcion("E", MensajeError4);
                    }

                }
            }
        }

        /// <summary>
        /// Optional non-negative amount with 1 integer and 3 decimal characters, so valid values
        /// lie between 0 and 9.999. Null, DBNull, the text "null" and empty text store
        /// DBNull.Value. Unlike the dot-only properties above, it accepts either a dot or a comma
        /// as the decimal mark.
        /// </summary>
        public Object CantidadSolido
        {
            get
            {
                if (_CantidadSolido == null)
                    _CantidadSolido = DBNull.Value;

                return _CantidadSolido;
            }
            set
            {
                int cantidadEntero = 0;
                int cantidadDecimal = 0;

                int cantidadEnterosMaximo = 1;
                int cantidadDecimalesMaximo = 3;

                string MensajeError1 = "El porcentaje de solido no puede tener más de " + cantidadEnterosMaximo.ToString() + " enteros.";
                string MensajeError2 = "El porcentaje de solido no puede tener más de " + cantidadDecimalesMaximo.ToString() + " decimales";
                string MensajeError3 = "El porcentaje de solido debe ser numérico.";
                string MensajeError4 = "El porcentaje de solido no puede ser menor que cero.";
                // Null and DBNull are handled before any ToString-based rewrite, so here, unlike
                // in PesoRacion, a null value is stored as DBNull.Value.
                if (value == null)
                    _CantidadSolido = DBNull.Value;
                else if (value.ToString().Equals("null") | value == System.DBNull.Value)
                    _CantidadSolido = DBNull.Value;
                else if (value.ToString() == String.Empty)
                    _CantidadSolido = DBNull.Value;
                else
                {
                    // The leading minus is stripped so it does not count as an integer character,
                    // then put back for the parse, so the check after parsing can report negatives
                    // with their own message. Replace removes every hyphen in the text, not only
                    // the first one.
                    string signo = String.Empty;

                    // valido si es neg
                    if (value.ToString().StartsWith("-") == true)
                    {
                        value = value.ToString().Replace("-", "");
                        signo = "-";
                    }

                    // le hago toda la validacion sin el posible signo
                    value = System.Text.RegularExpressions.Regex.Replace(value.ToString(), @"[.,]", separador);

                    // Both "." and "," have become the culture separator. Example: "0,125" and
                    // "0.125" split alike into "0" and "125", which gives 1 integer character and
                    // 3 decimal characters.
                    string[] cadena = value.ToString().Split(separador.ToCharArray());

                    // cantidad de caracteres de la parte entera
                    if (cadena.GetLength(0) > 0)
                        cantidadEntero = cadena[0].Length;

                    // cantidad de caracteres de la parte decimal
                    if (cadena.GetLength(0) > 1)
                        cantidadDecimal = cadena[1].Length;

                    // Example: "10" has 2 integer characters and fails here, so 9.999 is the
                    // largest value that can be stored.
                    if (cantidadEntero > cantidadEnterosMaximo)
                        throw new System.Exception(MensajeError1);

                    if (cantidadDecimal > cantidadDecimalesMaximo)
                        throw new System.Exception(MensajeError2);

                    try
                    {

                        // Example: "-0.5" is stripped to "0.5", passes both counts, parses back to
                        // -0.5 and is refused by the check below.
                        decimal valor = decimal.Parse(signo + value.ToString());
                        // The exception thrown here is a plain System.Exception, not a
                        // FormatException, so the catch below does not intercept it and the
                        // negative-value message reaches the caller.
                        if (valor < 0)
                            throw new System.Exception(MensajeError4);

                        _CantidadSolido = valor;
                    }
                    catch (FormatException)
                    {
                        throw new System.Exception(MensajeError3);
                    }
                }
            }
        }

        /// <summary>
        /// Same rules and limits as CantidadSolido: values from 0 to 9.999, a dot or a comma as the
        /// decimal mark, the sign stripped before counting, and negatives refused after parsing.
        /// </summary>
        public Object CantidadLiquido
        {
            get
            {
                if (_CantidadLiquido == null)
                    _CantidadLiquido = DBNull.Value;

                return _CantidadLiquido;
            }
            set
            {
                int cantidadEntero = 0;
                int cantidadDecimal = 0;

                int cantidadEnterosMaximo = 1;
                int cantidadDecimalesMaximo = 3;

                string MensajeError1 = "El porcentaje de liquido no puede tener más de " + cantidadEnterosMaximo.ToString() + " enteros.";
                string MensajeError2 = "El porcentaje de liquido no puede tener más de " + cantidadDecimalesMaximo.ToString() + " decimales";
                string MensajeError3 = "El porcentaje de liquido debe ser numérico.";
                string MensajeError4 = "El porcentaje de liquido no puede ser menor que cero.";
                // Null, DBNull, the text "null" and empty text store DBNull.Value before any
                // rewrite takes place.
                if (value == null)
                    _CantidadLiquido = DBNull.Value;
                else if (value.ToString().Equals("null") | value == System.DBNull.Value)
                    _CantidadLiquido = DBNull.Value;
                else if (value.ToString() == String.Empty)
                    _CantidadLiquido = DBNull.Value;
                else
                {
                    string signo = String.Empty;

                    // valido si es neg
                    if (value.ToString().StartsWith("-") == true)
                    {
                        value = value.ToString().Replace("-", "");
                        signo = "-";
                    }

                    // le hago toda la validacion sin el posible signo
                    value = System.Text.RegularExpressions.Regex.Replace(value.ToString(), @"[.,]", separador);

                    // Example: "2,5" on a dot culture becomes "2.5" and splits into "2" and "5" (1
                    // and 1), so it is stored as 2.5.
                    string[] cadena = value.ToString().Split(separador.ToCharArray());

                    // cantidad de caracteres de la parte entera
                    if (cadena.GetLength(0) > 0)
                        cantidadEntero = cadena[0].Length;

                    // cantidad de caracteres de la parte decimal
                    if (cadena.GetLength(0) > 1)
                        cantidadDecimal = cadena[1].Length;

                    if (cantidadEntero > cantidadEnterosMaximo)
                        throw new System.Exception(MensajeError1);

                    if (cantidadDecimal > cantidadDecimalesMaximo)
                        throw new System.Exception(MensajeError2);

                    try
                    {

                        // Example: "0.1234" fails earlier with 4 decimals, and "-0" parses to 0,
                        // which is not below zero, so 0 is stored.
                        decimal valor = decimal.Parse(signo + value.ToString());
                        if (valor < 0)
                            throw new System.Exception(MensajeError4);

                        _CantidadLiquido = valor;
                    }
                    catch (FormatException)
                    {
                        throw new System.Exception(MensajeError3);
                    }
                }
            }
        }

        /// <summary>
        /// Same rules and limits as CantidadSolido: values from 0 to 9.999, a dot or a comma
        /// accepted, the sign stripped before counting, and negatives refused.
        /// </summary>
        public Object CantidadProteina
        {
            get
            {
                if (_CantidadProteina == null)
                    _CantidadProteina = DBNull.Value;

                return _CantidadProteina;
            }
            set
            {
                int cantidadEntero = 0;
                int cantidadDecimal = 0;

                int cantidadEnterosMaximo = 1;
                int cantidadDecimalesMaximo = 3;

                string MensajeError1 = "El porcentaje de proteína no puede tener más de " + cantidadEnterosMaximo.ToString() + " enteros.";
                string MensajeError2 = "El porcentaje de proteína no puede tener más de " + cantidadDecimalesMaximo.ToString() + " decimales";
                string MensajeError3 = "El porcentaje de proteína debe ser numérico.";
                string MensajeError4 = "El porcentaje de proteína no puede ser menor que cero.";
                // Null, DBNull, the text "null" and empty text store DBNull.Value.
                if (value == null)
                    _CantidadProteina = DBNull.Value;
                else if (value.ToString().Equals("null") | value == System.DBNull.Value)
                    _CantidadProteina = DBNull.Value;
                else if (value.ToString() == String.Empty)
                    _CantidadProteina = DBNull.Value;
                else
                {
                    string signo = String.Empty;

                    // valido si es neg
                    if (value.ToString().StartsWith("-") == true)
                    {
                        value = value.ToString().Replace("-", "");
                        signo = "-";
                    }

                    // le hago toda la validacion sin el posible signo
                    value = System.Text.RegularExpressions.Regex.Replace(value.ToString(), @"[.,]", separador);

                    // Example: "1.5" splits into "1" and "5" after the separator rewrite and
                    // parses to 1.5.
                    string[] cadena = value.ToString().Split(separador.ToCharArray());

                    // cantidad de caracteres de la parte entera
                    if (cadena.GetLength(0) > 0)
                        cantidadEntero = cadena[0].Length;

                    // cantidad de caracteres de la parte decimal
                    if (cadena.GetLength(0) > 1)
                        cantidadDecimal = cadena[1].Length;

                    if (cantidadEntero > cantidadEnterosMaximo)
                        throw new System.Exception(MensajeError1);

                    if (cantidadDecimal > cantidadDecimalesMaximo)
                        throw new System.Exception(MensajeError2);

                    try
                    {

                        // Example: "12" is refused before this line with 2 integer characters, and
                        // "-0.2" reaches this parse as -0.2 and is then refused.
                        decimal valor = decimal.Parse(signo + value.ToString());
                        if (valor < 0)
                            throw new System.Exception(MensajeError4);

                        _CantidadProteina = valor;
                    }
                    catch (FormatException)
                    {
                        throw new System.Exception(MensajeError3);
                    }
                }
            }
        }

        /// <summary>
        /// Compound-product flag read with Boolean.Parse. Null and empty text store false, and any
        /// text that is not a true or false spelling throws. Before any assignment the getter
        /// returns DBNull.Value, not false.
        /// </summary>
        public Object ProductoCompuesto
        {
            get
            {
                if (_ProductoCompuesto == null)
                    _ProductoCompuesto = DBNull.Value;
                return _ProductoCompuesto;
            }
            set
            {
                // Null and empty both store false, so after assignment the getter returns a bool.
                if (value == null)
                    _ProductoCompuesto = false;
                else if (value.ToString() == String.Empty)
                    _ProductoCompuesto = false;
                else
                {
                    try
                    {
                        _ProductoCompuesto = Boolean.Parse(value.ToString());
                    }
                    catch
                    {
                        throw new System.Exception("El formato de si el producto es compuesto  o no es incorrecto.");
                    }
                }
            }
        }

        /// <summary>
        /// Optional cooking time read as an Int16, so whole numbers from 0 to 32767 are accepted,
        /// and the value is stored as a boxed int. Null, DBNull, the text "null" and empty text
        /// store DBNull.Value.
        /// </summary>
        public Object TiempoCoccion
        {
            get
            {
                if (_TiempoCoccion == null)
                    _TiempoCoccion = DBNull.Value;

                return _TiempoCoccion;
            }
            set
            {
                // Int16 values have at most 5 digits, which matches this limit.
                int cantidadDigitos = 5;
                if (value == null)
                    _TiempoCoccion = DBNull.Value;
                else if (value.ToString().Equals("null") | value == System.DBNull.Value)
                    _TiempoCoccion = DBNull.Value;
                else if (value.ToString() == String.Empty)
                    _TiempoCoccion = DBNull.Value;
                else
                {

                    Int16 valor = 0;
                    // Int16.TryParse fails above 32767 (for example "40000"), for fractions such
                    // as "10.5" and for letters, and all of these get the same message.
                    // Surrounding whitespace is trimmed before the parse.
                    if (Int16.TryParse(value.ToString().Trim(), out valor) == false)
                        throw new System.Exception("El tiempo de cocción debe ser numérico, entero y menor a 32000");

                    // TryParse accepts a sign, so "-5" parses and is refused here.
                    if (valor < 0)
                        throw new System.Exception("El tiempo de cocción no debe ser menor que cero.");

                    if (valor.ToString().Length > cantidadDigitos)
                        throw new System.Exception("El tiempo de cocción no puede tener más de " + cantidadDigitos.ToString() + " dígitos.");

                    // Convert.ToInt32 widens the Int16, so readers get an int, not a short.
                    _TiempoCoccion = Convert.ToInt32(valor);
                }
            }
        }

        /// <summary>
        /// Same rules as TiempoCoccion: whole numbers from 0 to 32767, stored as an int. Null,
        /// DBNull, the text "null" and empty text store DBNull.Value.
        /// </summary>
        public Object TemperaturaCoccion
        {
            get
            {
                if (_TemperaturaCoccion == null)
                    _TemperaturaCoccion = DBNull.Value;

                return _TemperaturaCoccion;
            }
            set
            {
                int cantidadDigitos = 5;

                if (value == null)
                    _TemperaturaCoccion = DBNull.Value;
                else if (value.ToString().Equals("null") | value == System.DBNull.Value)
                    _TemperaturaCoccion = DBNull.Value;
                else if (value.ToString() == String.Empty)
                    _TemperaturaCoccion = DBNull.Value;
                else
                {

                    Int16 valor = 0;
                    // Example: "180" is stored as 180, "180.5" fails the whole-number parse, and
                    // "-10" passes the parse but is refused below.
                    if (Int16.TryParse(value.ToString().Trim(), out valor) == false)
                        throw new System.Exception("La temperatura de cocción debe ser numérica, entera y menor a 32000");

                    if (valor < 0)
                        throw new System.Exception("La temperatura de cocción no debe ser menor que cero.");

                    if (valor.ToString().Length > cantidadDigitos)
                        throw new System.Exception("La temperatura de cocción no puede tener más de " + cantidadDigitos.ToString() + " dígitos.");

                    _TemperaturaCoccion = Convert.ToInt32(valor);
                }
            }
        }

        /// <summary>
        /// Same rules as TiempoCoccion: whole numbers from 0 to 32767, stored as an int, with null,
        /// DBNull, "null" and empty text stored as DBNull.Value.
        /// </summary>
        public Object HumedadCoccion
        {
            get
            {
                if (_HumedadCoccion == null)
                    _HumedadCoccion = DBNull.Value;
                return _HumedadCoccion;
            }
            set
            {
                int cantidadDigitos = 5;
                if (value == null)
                    _HumedadCoccion = DBNull.Value;
                else if (value.ToString().Equals("null") | value == System.DBNull.Value)
                    _HumedadCoccion = DBNull.Value;
                else if (value.ToString() == String.Empty)
                    _HumedadCoccion = DBNull.Value;
                else
                {
                    Int16 valor = 0;
                    // Example: " 65 " is trimmed and stored as 65, while "65%" fails this parse.
                    if (Int16.TryParse(value.ToString().Trim(), out valor) == false)
                        throw new System.Exception("La humedad a programar debe ser numérica, entero y menor a 32000");

                    if (valor < 0)
                        throw new System.Exception("La humedad a programar no debe ser menor que cero.");

                    if (valor.ToString().Length > cantidadDigitos)
                        throw new System.Exception("La humedad a programar no puede tener más de " + cantidadDigitos.ToString() + " dígitos.");

                    // The stored type is int even though the parse used Int16.
                    _HumedadCoccion = Convert.ToInt32(valor);
                }
            }
        }

        /// <summary>
        /// Same rules as TiempoCoccion: whole numbers from 0 to 32767, stored as an int, with the
        /// usual null, DBNull, "null" and empty cases stored as DBNull.Value.
        /// </summary>
        public Object VelocidadAgitacion
        {
            get
            {
                if (_VelocidadAgitacion == null)
                    _VelocidadAgitacion = DBNull.Value;

                return _VelocidadAgitacion;
            }
            set
            {
                int cantidadDigitos = 5;
                if (value == null)
                    _VelocidadAgitacion = DBNull.Value;
                else if (value.ToString().Equals("null") | value == System.DBNull.Value)
                    _VelocidadAgitacion = DBNull.Value;
                else if (value.ToString() == String.Empty)
                    _VelocidadAgitacion = DBNull.Value;
                else
                {

                    Int16 valor = 0;
                    // Example: "32767" is the largest value that passes. "32768" fails here with
                    // the numeric message.
                    if (Int16.TryParse(value.ToString().Trim(), out valor) == false)
                        throw new System.Exception("La velocidad de agitación debe ser numérica, entera y menor a 32000");

                    if (valor < 0)
                        throw new System.Exception("La velocidad de agitación no debe ser menor que cero.");

                    if (valor.ToString().Length > cantidadDigitos)
                        throw new System.Exception("La velocidad de agitación no puede tener más de " + cantidadDigitos.ToString() + " dígitos.");

                    _VelocidadAgitacion = Convert.ToInt32(valor);
                }
            }
        }

        /// <summary>
        /// Optional recipe instructions of up to 2000 characters, measured before trimming. Null,
        /// DBNull, the text "null" and empty text store DBNull.Value.
        /// </summary>
        public Object InstruccionesReceta
        {
            get
            {
                if (_InstruccionesReceta == null)
                    _InstruccionesReceta = DBNull.Value;

                return _InstruccionesReceta;
            }
            set
            {
                int cantidad = 2000;
                if (value == null)
                    _InstruccionesReceta = DBNull.Value;
                else if (value.ToString().Equals("null") | value == System.DBNull.Value)
                    _InstruccionesReceta = DBNull.Value;
                else if (value.ToString() == String.Empty)
                    _InstruccionesReceta = DBNull.Value;
                else
                {
                    // Example: a text of 2000 characters with leading spaces passes and is stored
                    // trimmed, while 2001 characters are refused.
                    if (value.ToString().Length > cantidad)
                        throw new System.Exception("Las instrucciones de la receta no puede tener más de " + cantidad.ToString() + " carácteres");

                    _InstruccionesReceta = value.ToString().Trim();
                }
            }
        }

        /// <summary>
        /// Reads TipoEquipo and FijarPesoRacion, so both must be assigned before it is called. When
        /// the equipment is exactly "TurboJet" or "Horno" and the ration weight is not marked as
        /// fixed, it asks through S_Excepcion.Pregunta and throws if the answer is DialogResult.No.
        /// Any other answer, any other equipment, or a fixed ration weight returns without effect.
        /// </summary>
        public void verificarTurbojetPesoRacion()
        {
            bool fija;
            // The TryParse result is ignored. An unset flag reads as DBNull, whose text "" fails
            // to parse, so fija stays false, the same as an explicit false.
            Boolean.TryParse(FijarPesoRacion.ToString(), out fija);
            
            // TipoEquipo returns an object, so Equals matches only when a string with exactly that
            // spelling and letter case is stored. DBNull never matches.
            if ((TipoEquipo.Equals("TurboJet") | TipoEquipo.Equals("Horno")) & fija == false)
            {               
                // Only a DialogResult.No answer stops the flow, by throwing a plain
                // System.Exception with fixed text. Any other answer lets the caller carry on.
                if(new Util.S_Excepcion().Pregunta("El producto usa un tipo de equipo que sugiere que el peso de la ración podría ser fijo en ASP.\n¿Desea continuar de todas formas?", "¿Desea continuar?") == DialogResult.No)
                    throw new System.Exception("hay que fijar la racion");
             }
        }

        /// <summary>
        /// Reheating information of up to 300 characters. Empty text stores DBNull.Value when
        /// PermitirValoresVacios is true and throws System.Exception when it is false.
        /// </summary>
        public Object InfoRetermalizacion
        {
            get
            {
                if (_InfoRetermalizacion == null)
                    _InfoRetermalizacion = DBNull.Value;

                return _InfoRetermalizacion;
            }
            set
            {
                int cantidad = 300;
                // The null check comes first because the next condition calls ToString on the
                // value.
                if (value == null)
                    _InfoRetermalizacion = DBNull.Value;
                else if ((PermitirValoresVacios) & value.ToString() == String.Empty)
                    _InfoRetermalizacion = DBNull.Value;
                else
                {
                    // Reached with empty text only when PermitirValoresVacios is false.
                    if (!PermitirValoresVacios & value.ToString() == String.Empty)
                        throw new System.Exception("La información de retermalización no puede estar vacía.");

                    if (value.ToString().Length > cantidad)
                        throw new System.Exception("La información de retermalización no puede tener más de " + cantidad.ToString() + " carácteres");

                    _InfoRetermalizacion = value.ToString().Trim();
                }
            }
        }

        /// <summary>
        /// Optional allergen text of up to 160 characters, measured before trimming. Null, DBNull,
        /// the text "null" and empty text store DBNull.Value.
        /// </summary>
        public Object InfoAlergenos
        {
            get
            {
                if (_InfoAlergenos == null)
                    _InfoAlergenos = DBNull.Value;

                return _InfoAlergenos;
            }
            set
            {
                int cantidad = 160;
                if (value == null)
                    _InfoAlergenos = DBNull.Value;
                else if (value.ToString().Equals("null") | value == System.DBNull.Value)
                    _InfoAlergenos = DBNull.Value;
                else if (value.ToString() == String.Empty)
                    _InfoAlergenos = DBNull.Value;
                else
                {
                    // Example: 160 characters pass and 161 are refused, even when the extra
                    // character is a trailing space.
                    if (value.ToString().Length > cantidad)
                        throw new System.Exception("La información de los alérgenos no puede tener más de " + cantidad.ToString() + " carácteres");

                    _InfoAlergenos = value.ToString().Trim();
                }
            }
        }

        /// <summary>
        /// Optional traces text, with the same 160-character rule and the same null, DBNull, "null"
        /// and empty handling as InfoAlergenos.
        /// </summary>
        public Object InfoTrazas
        {
            get
            {
                if (_InfoTrazas == null)
                    _InfoTrazas = DBNull.Value;

                return _InfoTrazas;
            }
            set
            {
                int cantidad = 160;
                if (value == null)
                    _InfoTrazas = DBNull.Value;
                else if (value.ToString().Equals("null") | value == System.DBNull.Value)
                    _InfoTrazas = DBNull.Value;
                else if (value.ToString() == String.Empty)
                    _InfoTrazas = DBNull.Value;
                else
                {
                    // The limit is measured before the Trim below.
                    if (value.ToString().Length > cantidad)
                        throw new System.Exception("La información de las trazas no puede tener más de " + cantidad.ToString() + " carácteres");

                    _InfoTrazas = value.ToString().Trim();
                }
            }
        }

        /// <summary>
        /// Product destination text of up to 50 characters. Empty text stores DBNull.Value when
        /// PermitirValoresVacios is true and throws when it is false.
        /// </summary>
        public Object Uso
        {
            get
            {
                if (_Uso == null)
                    _Uso = DBNull.Value;

                return _Uso;
            }
            set
            {
                int cantidad = 50;
                if (value == null)
                    _Uso = DBNull.Value;
                else if ((PermitirValoresVacios) & value.ToString() == String.Empty)
                    _Uso = DBNull.Value;
                else
                {
                    // Reached with empty text only when PermitirValoresVacios is false.
                    if (!PermitirValoresVacios & value.ToString() == String.Empty)
                        throw new System.Exception("El destino del producto no puede estar vacío.");

                    if (value.ToString().Length > cantidad)
                        throw new System.Exception("El destino del producto no puede tener más de " + cantidad.ToString() + " carácteres");

                    _Uso = value.ToString().Trim();
                }
            }
        }

        /// <summary>
        /// Non-negative temperature with 3 integer and 1 decimal characters, so values from 0 to
        /// 999.9. A dot or a comma is accepted as the decimal mark. Null, DBNull, the text "null"
        /// and empty text store DBNull.Value.
        /// </summary>
        public Object ConsistometroTemperatura
        {
            get
            {
                if (_ConsistometroTemperatura == null)
                    _ConsistometroTemperatura = DBNull.Value;
                return _ConsistometroTemperatura;
            }
            set
            {
                int cantidadEntero = 0;
                int cantidadDecimal = 0;

                int cantidadEnterosMaximo = 3;
                int cantidadDecimalesMaximo = 1;

                string MensajeError1 = "La temperatura para la medicion del consistometro no puede tener más de " + cantidadEnterosMaximo.ToString() + " enteros.";
                string MensajeError2 = "La temperatura para la medicion del consistometro no puede tener más de " + cantidadDecimalesMaximo.ToString() + " decimales";
                string MensajeError3 = "La temperatura para la medicion del consistometro debe ser numérica.";
                string MensajeError4 = "La temperatura para la medicion del consistometro no puede ser menor que cero.";
                if (value == null)
                    _ConsistometroTemperatura = DBNull.Value;
                else if (value.ToString().Equals("null") | value == System.DBNull.Value)
                    _ConsistometroTemperatura = DBNull.Value;
                else if (value.ToString() == String.Empty)
                    _ConsistometroTemperatura = DBNull.Value;
                else
                {
                    string signo = String.Empty;

                    // valido si es neg
                    if (value.ToString().StartsWith("-") == true)
                    {
                        value = value.ToString().Replace("-", "");
                        signo = "-";
                    }

                    // le hago toda la validacion sin el posible signo
                    value = System.Text.RegularExpressions.Regex.Replace(value.ToString(), @"[.,]", separador);

                    // Example: "85,5" becomes "85.5" on a dot culture and splits into "85" and
                    // "5", which gives 2 and 1, so it passes.
                    string[] cadena = value.ToString().Split(separador.ToCharArray());

                    // cantidad de caracteres de la parte entera
                    if (cadena.GetLength(0) > 0)
                        cantidadEntero = cadena[0].Length;

                    // cantidad de caracteres de la parte decimal
                    if (cadena.GetLength(0) > 1)
                        cantidadDecimal = cadena[1].Length;

                    if (cantidadEntero > cantidadEnterosMaximo)
                        throw new System.Exception(MensajeError1);

                    if (cantidadDecimal > cantidadDecimalesMaximo)
                        throw new System.Exception(MensajeError2);

                    try
                    {

                        // Example: "-20" is stripped to "20", passes the counts, parses back to
                        // -20 and is refused. "1000" never gets here because it has 4 integer
                        // characters.
                        decimal valor = decimal.Parse(signo + value.ToString());
                        if (valor < 0)
                            throw new System.Exception(MensajeError4);

                        _ConsistometroTemperatura = valor;
                    }
                    catch (FormatException)
                    {
                        throw new System.Exception(MensajeError3);
                    }
                }
            }
        }

        /// <summary>
        /// Whole number read as an Int16, so 0 to 32767, stored as an int. Null, DBNull, the text
        /// "null" and empty text store DBNull.Value.
        /// </summary>
        public Object ConsistometroTiempo
        {
            get
            {
                if (_ConsistometroTiempo == null)
                    _ConsistometroTiempo = DBNull.Value;
                return _ConsistometroTiempo;
            }
            set
            {
                int cantidadDigitos = 5;
                if (value == null)
                    _ConsistometroTiempo = DBNull.Value;
                else if (value.ToString().Equals("null") | value == System.DBNull.Value)
                    _ConsistometroTiempo = DBNull.Value;
                else if (value.ToString() == String.Empty)
                    _ConsistometroTiempo = DBNull.Value;
                else
                {

                    Int16 valor = 0;
                    // Example: "30" is stored as 30, "30.5" fails this parse, and "-30" passes it
                    // but is refused below.
                    if (Int16.TryParse(value.ToString().Trim(), out valor) == false)
                        throw new System.Exception("El tiempo para la medicion del consistometro debe ser numérico, entero y menor a 32000");

                    if (valor < 0)
                        throw new System.Exception("El tiempo para la medicion del consistometro no debe ser menor que cero.");

                    if (valor.ToString().Length > cantidadDigitos)
                        throw new System.Exception("El tiempo para la medicion del consistometro no puede tener más de " + cantidadDigitos.ToString() + " dígitos.");

                    _ConsistometroTiempo = Convert.ToInt32(valor);
                }
            }
        }

        /// <summary>
        /// Non-negative distance with 2 integer and 1 decimal characters, so values from 0 to 99.9,
        /// with a dot or a comma accepted. Null, DBNull, the text "null" and empty text store
        /// DBNull.Value.
        /// </summary>
        public Object ConsistometroDistancia
        {
            get
            {
                if (_ConsistometroDistancia == null)
                    _ConsistometroDistancia = DBNull.Value;
                return _ConsistometroDistancia;
            }
            set
            {
                int cantidadEntero = 0;
                int cantidadDecimal = 0;

                int cantidadEnterosMaximo = 2;
                int cantidadDecimalesMaximo = 1;

                string MensajeError1 = "La distancia del consistometro no puede tener más de " + cantidadEnterosMaximo.ToString() + " enteros.";
                string MensajeError2 = "La distancia del consistometro no puede tener más de " + cantidadDecimalesMaximo.ToString() + " decimales";
                string MensajeError3 = "La distancia del consistometro debe ser numérica.";
                string MensajeError4 = "La distancia del consistometro no puede ser menor que cero.";
                if (value == null)
                    _ConsistometroDistancia = DBNull.Value;
                else if (value.ToString().Equals("null") | value == System.DBNull.Value)
                    _ConsistometroDistancia = DBNull.Value;
                else if (value.ToString() == String.Empty)
                    _ConsistometroDistancia = DBNull.Value;
                else
                {
                    string signo = String.Empty;

                    // valido si es neg
                    if (value.ToString().StartsWith("-") == true)
                    {
                        value = value.ToString().Replace("-", "");
                        signo = "-";
                    }

                    // le hago toda la validacion sin el posible signo
                    value = System.Text.RegularExpressions.Regex.Replace(value.ToString(), @"[.,]", separador);

                    // Example: "12,5" splits into "12" and "5" after the rewrite and passes. "100"
                    // has 3 integer characters and is refused.
                    string[] cadena = value.ToString().Split(separador.ToCharArray());

                    // cantidad de caracteres de la parte entera
                    if (cadena.GetLength(0) > 0)
                        cantidadEntero = cadena[0].Length;

                    // cantidad de caracteres de la parte decimal
                    if (cadena.GetLength(0) > 1)
                        cantidadDecimal = cadena[1].Length;

                    if (cantidadEntero > cantidadEnterosMaximo)
                        throw new System.Exception(MensajeError1);

                    if (cantidadDecimal > cantidadDecimalesMaximo)
                        throw new System.Exception(MensajeError2);

                    try
                    {

                        // Example: "-1.5" is refused after parsing because it is below zero.
                        // "9.75" is refused earlier with 2 decimals.
                        decimal valor = decimal.Parse(signo + value.ToString());
                        if (valor < 0)
                            throw new System.Exception(MensajeError4);

                        _ConsistometroDistancia = valor;
                    }
                    catch (FormatException)
                    {
                        throw new System.Exception(MensajeError3);
                    }
                }
            }
        }

        /// <summary>
        /// Same limits as ConsistometroDistancia: 0 to 99.9, a dot or a comma accepted, negatives
        /// refused, and null, DBNull, "null" and empty stored as DBNull.Value.
        /// </summary>
        public Object ConsistometroMargen
        {
            get
            {
                if (_ConsistometroMargen == null)
                    _ConsistometroMargen = DBNull.Value;
                return _ConsistometroMargen;
            }
            set
            {
                int cantidadEntero = 0;
                int cantidadDecimal = 0;

                int cantidadEnterosMaximo = 2;
                int cantidadDecimalesMaximo = 1;

                string MensajeError1 = "El margen de la distancia del consistometro no puede tener más de " + cantidadEnterosMaximo.ToString() + " enteros.";
                string MensajeError2 = "El margen de la distancia del consistometro no puede tener más de " + cantidadDecimalesMaximo.ToString() + " decimales";
                string MensajeError3 = "El margen de la distancia del consistometro debe ser numérica.";
                string MensajeError4 = "El margen de la distancia del consistometro no puede ser menor que cero.";
                if (value == null)
                    _ConsistometroMargen = DBNull.Value;
                else if (value.ToString().Equals("null") | value == System.DBNull.Value)
                    _ConsistometroMargen = DBNull.Value;
                else if (value.ToString() == String.Empty)
                    _ConsistometroMargen = DBNull.Value;
                else
                {
                    string signo = String.Empty;

                    // valido si es neg
                    if (value.ToString().StartsWith("-") == true)
                    {
                        value = value.ToString().Replace("-", "");
                        signo = "-";
                    }

                    // le hago toda la validacion sin el posible signo
                    value = System.Text.RegularExpressions.Regex.Replace(value.ToString(), @"[.,]", separador);

                    string[] cadena = value.ToString().Split(separador.ToCharArray());

                    // cantidad de caracteres de la parte entera
                    if (cadena.GetLength(0) > 0)
                        cantidadEntero = cadena[0].Length;

                    // cantidad de caracteres de la parte decimal
                    if (cadena.GetLength(0) > 1)
                        cantidadDecimal = cadena[1].Length;

                    if (cantidadEntero > cantidadEnterosMaximo)
                        throw new System.Exception(MensajeError1);

                    if (cantidadDecimal > cantidadDecimalesMaximo)
                        throw new System.Exception(MensajeError2);

                    try
                    {

                        // Example: "2.5" is stored as 2.5, while "-2.5" parses to -2.5 and is
                        // refused by the check below.
                        decimal valor = decimal.Parse(signo + value.ToString());
                        if (valor < 0)
                            throw new System.Exception(MensajeError4);

                        _ConsistometroMargen = valor;
                    }
                    catch (FormatException)
                    {
                        throw new System.Exception(MensajeError3);
                    }
                }
            }
        }

        /// <summary>
        /// Required input code, stored as the text of the parsed int, or as DBNull.Value for the
        /// text "null". An empty string is refused.
        /// </summary>
        public Object CodInsumo
        {
            get
            {
                if (COD_INSUMO == null)
                    return System.DBNull.Value;
                else
                    return COD_INSUMO;
            }
            set
            {
                // Equals is called on the value, so it must not be null. Only the exact empty
                // string matches here.
                if (value.Equals(""))
                    throw new Util.S_Excepcion("E", "El código del insumo no puede estar vacío");

                // Only the string "null" matches. Any other value goes on to Int32.Parse through
                // its text.
                if (value.Equals("null"))
                    COD_INSUMO = DBNull.Value;
                else
                {
                    // The below-zero exception passes the catch, so a negative code gets its own
                    // message.
                    try
                    {
                        int valor = Int32.Parse(value.ToString());
                        if (valor < 0)
                            throw new Util.S_Excepcion("E", "El código del insumo no puede ser menor que cero");

                        // The text of the parsed int is stored, not the input. Example: " 0042" is
                        // trimmed by Int32.Parse and stored as "42".
                        COD_INSUMO = valor.ToString();
                    }
                    catch (Exception ex) when (!(ex is Util.S_Excepcion))
                    {
                        throw new Util.S_Excepcion("E", "El código del insumo debe ser numérico");
                    }
                }
            }
        }

        /// <summary>
        /// Required product-type code, stored as the text of the parsed int. An empty string is
        /// refused, and the text "null" stores DBNull.Value.
        /// </summary>
        public Object CodTipoProducto
        {
            get
            {
                if (COD_TIPO == null)
                    return System.DBNull.Value;
                else
                    return COD_TIPO;
            }
            set
            {
                // Equals is called on the value, so it must not be null.
                if (value.Equals(""))
                    throw new Util.S_Excepcion("E", "El código del tipo de producto o clasificación no puede estar vacío");

                // The raw text is measured before parsing. Example: "000001" (6 characters) is
                // refused even though its value is 1, while "00007" is stored as "7".
                if (value.Equals("null"))
                    COD_TIPO = DBNull.Value;
                else
                {
                    // no puede contener más de 5 digitos, ya que en tbl.Productos esta definido el tamaño
                    // del campo como tinyint.
                    if (value.ToString().Length > 5)
                        throw new Util.S_Excepcion("E", "El código del tipo de producto o clasificación no puede tener más de 5 dígitos.");

                    try
                    {
                        // A parse failure gets the numeric message. The below-zero S_Excepcion is
                        // excluded by the exception filter and keeps its own text. Example: "-1"
                        // (2 characters) parses and is refused as negative.
                        int valor = Int32.Parse(value.ToString());
                        if (valor < 0)
                            throw new Util.S_Excepcion("E", "El código del tipo de producto o clasificación no puede ser menor que cero");

                        COD_TIPO = valor.ToString();
                    }
                    catch (Exception ex) when (!(ex is Util.S_Excepcion))
                    {
                        throw new Util.S_Excepcion("E", "El código del tipo de producto o clasificación debe ser numérico");
                    }
                }
            }
        }

        /// <summary>
        /// Required product-type text of up to 20 characters. The empty string throws, and the text
        /// "null" stores DBNull.Value.
        /// </summary>
        public Object TipoProducto
        {
            get
            {
                if (TIPO_PRODUCTO == null)
                    return System.DBNull.Value;
                else
                    return TIPO_PRODUCTO;
            }
            set
            {
                if (value.Equals(""))
                    throw new Util.S_Excepcion("E", "La clasificación o tipo de producto no puede estar vacío");

                // Only the string "null" matches, so a DBNull argument goes on to the length check
                // and is stored as its text.
                if (value.Equals("null"))
                    TIPO_PRODUCTO = DBNull.Value;
                else
                {

                    // Example: a 20-character text passes and is stored trimmed, while 21
                    // characters are refused.
                    if (value.ToString().Length > 20)
                        throw new Util.S_Excepcion("E", "La clasificación o tipo de producto no puede tener más de 20 carácteres");

                    TIPO_PRODUCTO = value.ToString().Trim();
                }
            }
        }

        /// <summary>
        /// Optional product-type description of up to 50 characters. The empty string stores
        /// DBNull.Value. Equals is called on the value, so it must not be null.
        /// </summary>
        public Object DescripcionTipoProducto
        {
            get
            {
                if (DESCRIPCION_TIPO_PRODUCTO == null)
                    return System.DBNull.Value;
                else
                    return DESCRIPCION_TIPO_PRODUCTO;
            }
            set
            {
                // Example: "" stores DBNull.Value, and a 51-character text throws.
                if (value.Equals(""))
                    DESCRIPCION_TIPO_PRODUCTO = DBNull.Value;
                else
                {
                    if (value.ToString().Length > 50)
                        throw new Util.S_Excepcion("E", "La descripción tipo de producto no puede tener más de 50 carácteres");

                    DESCRIPCION_TIPO_PRODUCTO = value.ToString().Trim();
                }
            }
        }

        /// <summary>
        /// Writes into the PRODUCTO field. Required name text of up to 100 characters, where only
        /// the exact empty string counts as empty.
        /// </summary>
        public Object Insumo
        {
            get
            {
                if (PRODUCTO == null)
                    return System.DBNull.Value;
                else
                    return PRODUCTO;
            }
            set
            {
                if (value.Equals(""))
                    throw new Util.S_Excepcion("E", "El nombre del producto no puede estar vacío");

                if (value.ToString().Length > 100)
                    throw new Util.S_Excepcion("E", "El nombre del producto no puede tener más de 100 carácteres");

                // Trimming happens after the checks, so the 100-character limit counts surrounding
                // spaces.
                PRODUCTO = value.ToString().Trim();
            }
        }

        /// <summary>
        /// Optional remark of up to 100 characters. The empty string stores DBNull.Value, and
        /// longer text throws S_Excepcion.
        /// </summary>
        public Object Observacion
        {
            get
            {
                if (OBSERVACION == null)
                    return System.DBNull.Value;
                else
                    return OBSERVACION;
            }
            set
            {
                if (value.Equals(""))
                    OBSERVACION = DBNull.Value;
                else
                {
                    if (value.ToString().Length > 100)
                        throw new Util.S_Excepcion("E", "La observación no puede tener más de 100 carácteres");

                    OBSERVACION = value.ToString().Trim();
                }
            }
        }

        /// <summary>
        /// Premix flag that reads false when unset. The setter stores false for null or empty text
        /// and otherwise parses the text with Boolean.Parse.
        /// </summary>
        public Object Premix
        {
            get
            {
                if (_Premix == null)
                    _Premix = false;
                return _Premix;
            }
            set
            {
                // Null and empty text both store false, so the getter returns a bool after any
                // successful assignment.
                if (value == null)
                    _Premix = false;
                else if (value.ToString() == String.Empty)
                    _Premix = false;
                else
                {
                    try
                    {
                        // Example: "True", " false " and a boxed false all parse, while "1" or
                        // "sí" throw the format message.
                        _Premix = Boolean.Parse(value.ToString());
                    }
                    catch
                    {
                        throw new System.Exception("El formato de el indicador de premix es incorrecto.");
                    }
                }
            }
        }

        /// <summary>
        /// Non-negative weight share with 1 integer and up to 4 decimal characters, so values from
        /// 0 to 9.9999, with a dot or a comma accepted. Null, DBNull and the text "null" store
        /// DBNull.Value. Empty text throws when PermitirValoresVacios is false.
        /// </summary>
        public Object Participacion
        {
            get
            {
                if (_Participacion == null)
                    _Participacion = DBNull.Value;

                return _Participacion;
            }
            set
            {
                int cantidadEntero = 0;
                int cantidadDecimal = 0;

                int cantidadEnterosMaximo = 1;
                int cantidadDecimalesMaximo = 4;

                string MensajeError1 = "La participación del peso no puede estar vacía.";
                string MensajeError2 = "La participación del peso no puede tener más de " + cantidadEnterosMaximo.ToString() + " enteros.";
                string MensajeError3 = "La participación del peso no puede tener más de " + cantidadDecimalesMaximo.ToString() + " decimales";
                string MensajeError4 = "La participación del peso debe ser numérica.";
                string MensajeError5 = "La participación del peso no puede ser menor que cero.";
                if (value == null)
                    _Participacion = DBNull.Value;
                else if (value.ToString().Equals("null") | value == System.DBNull.Value)
                    _Participacion = DBNull.Value;
                else
                {
                    // This is the only empty check here. Null, DBNull and "null" were already
                    // handled above, so any other value goes on to the digit counts.
                    if (!PermitirValoresVacios & value.ToString() == String.Empty)
                        throw new System.Exception(MensajeError1);

                    string signo = String.Empty;

                    // valido si es neg
                    if (value.ToString().StartsWith("-") == true)
                    {
                        value = value.ToString().Replace("-", "");
                        signo = "-";
                    }

                    // le hago toda la validacion sin el posible signo
                    value = System.Text.RegularExpressions.Regex.Replace(value.ToString(), @"[.,]", separador);

                    // Example: "0,3333" becomes "0.3333" on a dot culture and splits into "0" and
                    // "3333", which gives 1 and 4.
                    string[] cadena = value.ToString().Split(separador.ToCharArray());

                    // cantidad de caracteres de la parte entera
                    if (cadena.GetLength(0) > 0)
                        cantidadEntero = cadena[0].Length;

                    // cantidad de caracteres de la parte decimal
                    if (cadena.GetLength(0) > 1)
                        cantidadDecimal = cadena[1].Length;

                    if (cantidadEntero > cantidadEnterosMaximo)
                        throw new System.Exception(MensajeError2);

                    if (cantidadDecimal > cantidadDecimalesMaximo)
                        throw new System.Exception(MensajeError3);

                    try
                    {

                        // Example: "0.3333" is stored as 0.3333, "0.33333" fails earlier with 5
                        // decimals, and "-0.25" parses to -0.25 and is refused below.
                        decimal valor = decimal.Parse(signo + value.ToString());
                        if (valor < 0)
                            throw new System.Exception(MensajeError5);

                        _Participacion = valor;
                    }
                    catch (FormatException)
                    {
                        throw new System.Exception(MensajeError4);
                    }
                }
            }
        }

        /// <summary>
        /// Optional number of pre-production days from 0 to 5, read as an Int16 and stored as an
        /// int. Null, DBNull, the text "null" and empty text store DBNull.Value.
        /// </summary>
        public Object DiasPreProducción
        {
            get
            {
                if (_DiasPreProducción == null)
                    _DiasPreProducción = DBNull.Value;

                return _DiasPreProducción;
            }
            set
            {
                int cantidadDigitos = 5;
                if (value == null)
                    _DiasPreProducción = DBNull.Value;
                else if (value.ToString().Equals("null") | value == System.DBNull.Value)
                    _DiasPreProducción = DBNull.Value;
                else if (value.ToString() == String.Empty)
                    _DiasPreProducción = DBNull.Value;
                else
                {
                    Int16 valor = 0;
                    // Example: " 3 " is trimmed and parses to 3, while "2.5" fails here with the
                    // numeric message.
                    if (Int16.TryParse(value.ToString().Trim(), out valor) == false)
                        throw new System.Exception("Los días de preproducción debe ser numérico, entero y menor a 32000");

                    if (valor < 0)
                        throw new System.Exception("Los días de preproducción no debe ser menor que cero.");

                    // Example: "6" is refused here, "-1" was refused by the check above, and "5"
                    // is the largest value that can be stored.
                    if(valor > 5)
                        throw new System.Exception("Los días de preproducción no pueden ser mayor que 5");

                    if (valor.ToString().Length > cantidadDigitos)
                        throw new System.Exception("Los días de preproducción no puede tener más de " + cantidadDigitos.ToString() + " dígitos.");

                    _DiasPreProducción = Convert.ToInt32(valor);
                }
            }
        }

        /// <summary>
        /// Required product size. Empty text, DBNull and the text "null" throw. It allows up to 7
        /// integer and 3 decimal characters, so "1000" and "0.250" pass while "12345678" does not.
        /// verificarRestoTamañoRacion reads this value together with UnidadMedida.
        /// </summary>
        public Object Tamano
        {
            get
            {
                if (TAMANO == null)
                    return System.DBNull.Value;
                else
                    return TAMANO;
            }
            set
            {
                int cantidadEntero = 0;
                int cantidadDecimal = 0;

                int cantidadEnterosMaximo = 7;
                int cantidadDecimalesMaximo = 3;

                string MensajeError1 = "El tamaño del producto no puede estar vacío.";
                string MensajeError2 = "El tamaño del producto no puede tener más de " + cantidadEnterosMaximo.ToString() + " enteros.";
                string MensajeError3 = "El tamaño del producto no puede tener más de " + cantidadDecimalesMaximo.ToString() + " decimales";
                string MensajeError4 = "El tamaño del producto debe ser numérico.";
                value = value.ToString().Replace(".", separador);
                string[] cadena = value.ToString().Split(separador.ToCharArray());

                // cantidad de caracteres de la parte entera
                if (cadena.GetLength(0) > 0)
                    cantidadEntero = cadena[0].Length;

                // cantidad de caracteres de la parte decimal
                if (cadena.GetLength(0) > 1)
                    cantidadDecimal = cadena[1].Length;

                // DBNull's text is "", so a DBNull value is refused by this first test.
                if (value.ToString().Equals(""))
                    throw new Util.S_Excepcion("E", MensajeError1);
                else if (value == null | value.ToString().Equals("null"))
                    throw new Util.S_Excepcion("E", MensajeError1);
                else
                {
                    // A sign counts as an integer character here, just like a digit.
                    if (cantidadEntero > cantidadEnterosMaximo)
                        throw new Util.S_Excepcion("E", MensajeError2);

                    if (cantidadDecimal > cantidadDecimalesMaximo)
                        throw new Util.S_Excepcion("E", MensajeError3);

                    try
                    {
                        // Example on a comma culture: "0.250" was rewritten to "0,250" and parses
                        // to 0.250, keeping its 3 decimal places.
                        TAMANO = decimal.Parse(value.ToString());
                    }
                    catch (FormatException)
                    {
                        throw new Util.S_Excepcion("E", MensajeError4);
                    }
                }
            }
        }

        /// <summary>
        /// Optional nutrition-information link of up to 500 characters. Only the length is checked,
        /// not the form of the text. Null, DBNull, the text "null" and empty text store
        /// DBNull.Value.
        /// </summary>
        public Object URLInfoNutricional
        {
            get
            {
                if (_URLInfoNutricional == null)
                    _URLInfoNutricional = DBNull.Value;

                return _URLInfoNutricional;
            }
            set
            {
                int cantidad = 500;
                if (value == null)
                    _URLInfoNutricional = DBNull.Value;
                else if (value.ToString().Equals("null") | value == System.DBNull.Value)
                    _URLInfoNutricional = DBNull.Value;
                else if (value.ToString() == String.Empty)
                    _URLInfoNutricional = DBNull.Value;
                else
                {
                    if (value.ToString().Length > cantidad)
                        throw new System.Exception("La URL de la información nutricional no puede tener más de " + cantidad.ToString() + " carácteres");

                    _URLInfoNutricional = value.ToString().Trim();
                }
            }
        }

        /// <summary>
        /// Optional volume with up to 8 integer and 2 decimal characters. Empty text, DBNull (whose
        /// text is "") and the text "null" store DBNull.Value.
        /// </summary>
        public Object Volumen
        {
            get
            {
                if (VOLUMEN == null)
                    return System.DBNull.Value;
                else
                    return VOLUMEN;
            }
            set
            {
                int cantidadEntero = 0;
                int cantidadDecimal = 0;

                int cantidadEnterosMaximo = 8;
                int cantidadDecimalesMaximo = 2;

                string MensajeError1 = "El volumen no puede tener más de " + cantidadEnterosMaximo.ToString() + " enteros.";
                string MensajeError2 = "El volumen no puede tener más de " + cantidadDecimalesMaximo.ToString() + " decimales";
                string MensajeError3 = "El volumen debe ser numérico.";
                value = value.ToString().Replace(".", separador);
                string[] cadena = value.ToString().Split(separador.ToCharArray());

                // cantidad de caracteres de la parte entera
                if (cadena.GetLength(0) > 0)
                    cantidadEntero = cadena[0].Length;

                // cantidad de caracteres de la parte decimal
                if (cadena.GetLength(0) > 1)
                    cantidadDecimal = cadena[1].Length;

                // DBNull was turned into "" by the rewrite above, so it stores DBNull.Value
                // through this branch.
                if (value.ToString().Equals(""))
                    VOLUMEN = DBNull.Value;
                else if (value == null | value.ToString().Equals("null"))
                    VOLUMEN = DBNull.Value;
                else
                {
                    if (cantidadEntero > cantidadEnterosMaximo)
                        throw new Util.S_Excepcion("E", MensajeError1);

                    if (cantidadDecimal > cantidadDecimalesMaximo)
                        throw new Util.S_Excepcion("E", MensajeError2);

                    try
                    {
                        VOLUMEN = decimal.Parse(value.ToString());
                    }
                    catch (FormatException)
                    {
                        throw new Util.S_Excepcion("E", MensajeError3);
                    }
                }
            }
        }

        /// <summary>
        /// Optional shrinkage value with up to 6 integer and 4 decimal characters. Empty text,
        /// DBNull and the text "null" store DBNull.Value.
        /// </summary>
        public Object Merma
        {
            get
            {
                if (MERMA == null)
                    return System.DBNull.Value;
                else
                    return MERMA;
            }
            set
            {
                int cantidadEntero = 0;
                int cantidadDecimal = 0;

                int cantidadEnterosMaximo = 6;
                int cantidadDecimalesMaximo = 4;

                string MensajeError1 = "La merma no puede tener más de " + cantidadEnterosMaximo.ToString() + " enteros.";
                string MensajeError2 = "La merma no puede tener más de " + cantidadDecimalesMaximo.ToString() + " decimales";
                string MensajeError3 = "La merma debe ser numérica.";
                value = value.ToString().Replace(".", separador);
                string[] cadena = value.ToString().Split(separador.ToCharArray());

                // cantidad de caracteres de la parte entera
                if (cadena.GetLength(0) > 0)
                    cantidadEntero = cadena[0].Length;

                // cantidad de caracteres de la parte decimal
                if (cadena.GetLength(0) > 1)
                    cantidadDecimal = cadena[1].Length;

                if (value.ToString().Equals(""))
                    MERMA = DBNull.Value;
                else if (value == null | value.ToString().Equals("null"))
                    MERMA = DBNull.Value;
                else
                {
                    // Example: "12.3456" passes with 2 and 4, "1234567" fails with 7 integer
                    // characters, and "0.12345" fails with 5 decimals.
                    if (cantidadEntero > cantidadEnterosMaximo)
                        throw new Util.S_Excepcion("E", MensajeError1);

                    if (cantidadDecimal > cantidadDecimalesMaximo)
                        throw new Util.S_Excepcion("E", MensajeError2);

                    try
                    {
                        MERMA = decimal.Parse(value.ToString());
                    }
                    catch (FormatException)
                    {
                        throw new Util.S_Excepcion("E", MensajeError3);
                    }
                }
            }
        }

        /// <summary>
        /// Optional input price with up to 8 integer and 2 decimal characters. Empty text, DBNull
        /// and the text "null" store DBNull.Value.
        /// </summary>
        public Object Precio
        {
            get
            {
                if (PRECIO == null)
                    return System.DBNull.Value;
                else
                    return PRECIO;
            }
            set
            {
                int cantidadEntero = 0;
                int cantidadDecimal = 0;

                int cantidadEnterosMaximo = 8;
                int cantidadDecimalesMaximo = 2;

                string MensajeError1 = "El precio del insumo no puede tener más de " + cantidadEnterosMaximo.ToString() + " enteros.";
                string MensajeError2 = "El precio del insumo no puede tener más de " + cantidadDecimalesMaximo.ToString() + " decimales";
                string MensajeError3 = "El precio del insumo debe ser numérico.";
                value = value.ToString().Replace(".", separador);
                string[] cadena = value.ToString().Split(separador.ToCharArray());

                // cantidad de caracteres de la parte entera
                if (cadena.GetLength(0) > 0)
                    cantidadEntero = cadena[0].Length;

                // cantidad de caracteres de la parte decimal
                if (cadena.GetLength(0) > 1)
                    cantidadDecimal = cadena[1].Length;

                // Example: "" stores DBNull.Value, "990.90" is stored as 990.90, and "99.999"
                // fails the decimal count below.
                if (value.ToString().Equals(""))
                    PRECIO = DBNull.Value;
                else if (value == null | value.ToString().Equals("null"))
                    PRECIO = DBNull.Value;
                else
                {
                    if (cantidadEntero > cantidadEnterosMaximo)
                        throw new Util.S_Excepcion("E", MensajeError1);

                    if (cantidadDecimal > cantidadDecimalesMaximo)
                        throw new Util.S_Excepcion("E", MensajeError2);

                    try
                    {
                        PRECIO = decimal.Parse(value.ToString());
                    }
                    catch (FormatException)
                    {
                        throw new Util.S_Excepcion("E", MensajeError3);
                    }
                }
            }
        }

        /// <summary>
        /// Price start date. Null, DBNull and the text "null" store DBNull.Value, but the empty
        /// string throws, unlike FechaHasta where empty text is allowed. Any other value goes
        /// through Util.Utilidades.LeerFecha.
        /// </summary>
        public Object FechaDesde
        {
            get
            {
                if (FECHA_DESDE == null)
                    return System.DBNull.Value;
                else
                    return FECHA_DESDE;
            }
            set
            {
                if (value == null)
                    FECHA_DESDE = DBNull.Value;
                else
                {
                    // The empty-string check runs before the DBNull branch, so "" is refused while
                    // DBNull is accepted as no date.
                    if (value.Equals(""))
                        throw new Util.S_Excepcion("E", "La fecha desde del precio no puede estar vacía.");

                    if (value == System.DBNull.Value | value.Equals("null"))
                        FECHA_DESDE = DBNull.Value;
                    else
                    {
                        try
                        {
                            // Any exception from LeerFecha is replaced by the dd-mm-aaaa message,
                            // with no inner exception attached.
                            FECHA_DESDE = Util.Utilidades.LeerFecha(value);
                        }
                        catch
                        {
                            throw new Util.S_Excepcion("E", "La fecha desde del precio debe estar en formato dd-mm-aaaa");
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Optional price end date. Null and the empty string store DBNull.Value, and any other
        /// value goes through Util.Utilidades.LeerFecha.
        /// </summary>
        public Object FechaHasta
        {
            get
            {
                if (FECHA_HASTA == null)
                    return System.DBNull.Value;
                else
                    return FECHA_HASTA;
            }
            set
            {
                // The short-circuit || keeps Equals from being called on null.
                if (value == null || value.Equals(""))
                    FECHA_HASTA = System.DBNull.Value;
                else
                {
                    try
                    {
                        FECHA_HASTA = Util.Utilidades.LeerFecha(value);
                    }
                    catch
                    {
                        throw new Util.S_Excepcion("E", "La fecha hasta del precio debe estar en formato dd-mm-aaaa");
                    }
                }
            }
        }

        /// <summary>
        /// Required input quantity with up to 8 integer and 2 decimal characters. Empty text,
        /// DBNull and the text "null" all throw the same empty-value message.
        /// </summary>
        public Object CantidadInsumo
        {
            get
            {
                if (CANTIDAD_INSUMO == null)
                    return System.DBNull.Value;
                else
                    return CANTIDAD_INSUMO;
            }
            set
            {
                int cantidadEntero = 0;
                int cantidadDecimal = 0;

                int cantidadEnterosMaximo = 8;
                int cantidadDecimalesMaximo = 2;

                string MensajeError1 = "La cantidad no puede estar vacía.";
                string MensajeError2 = "La cantidad no puede tener más de " + cantidadEnterosMaximo.ToString() + " enteros.";
                string MensajeError3 = "La cantidad no puede tener más de " + cantidadDecimalesMaximo.ToString() + " decimales";
                string MensajeError4 = "La cantidad debe ser numérica.";
                value = value.ToString().Replace(".", separador);
                string[] cadena = value.ToString().Split(separador.ToCharArray());

                // cantidad de caracteres de la parte entera
                if (cadena.GetLength(0) > 0)
                    cantidadEntero = cadena[0].Length;

                // cantidad de caracteres de la parte decimal
                if (cadena.GetLength(0) > 1)
                    cantidadDecimal = cadena[1].Length;

                // Example: "" and DBNull both end here, "2.5" is stored as 2.5, and "2.555" fails
                // the decimal count.
                if (value.ToString().Equals(""))
                    throw new Util.S_Excepcion("E", MensajeError1);
                else if (value == null | value.ToString().Equals("null"))
                    throw new Util.S_Excepcion("E", MensajeError1);
                else
                {
                    if (cantidadEntero > cantidadEnterosMaximo)
                        throw new Util.S_Excepcion("E", MensajeError2);

                    if (cantidadDecimal > cantidadDecimalesMaximo)
                        throw new Util.S_Excepcion("E", MensajeError3);

                    try
                    {
                        CANTIDAD_INSUMO = decimal.Parse(value.ToString());
                    }
                    catch (FormatException)
                    {
                        throw new Util.S_Excepcion("E", MensajeError4);
                    }
                }
            }
        }

        /// <summary>
        /// Required unit of measure for the input, up to 20 characters. Only the exact empty string
        /// is refused, and the length is measured before trimming.
        /// </summary>
        public Object UnidadMedidaInsumo
        {
            get
            {
                if (MEDIDA_INSUMO == null)
                    return System.DBNull.Value;
                else
                    return MEDIDA_INSUMO;
            }
            set
            {
                if (value.Equals(""))
                    throw new Util.S_Excepcion("E", "La unidad de medida del insumo no puede estar vacía");

                if (value.ToString().Length > 20)
                    throw new Util.S_Excepcion("E", "La unidad de medida del insumo no puede tener más de 20 carácteres");

                MEDIDA_INSUMO = value.ToString().Trim();
            }
        }

        /// <summary>
        /// Non-negative filler measure with 3 integer and 1 decimal characters, so values from 0 to
        /// 999.9, with a dot or a comma accepted. Null, DBNull, the text "null" and empty text
        /// store DBNull.Value.
        /// </summary>
        public Object Envasadora1
        {
            get
            {
                if (_Envasadora1 == null)
                    _Envasadora1 = DBNull.Value;
                return _Envasadora1;
            }
            set
            {
                int cantidadEntero = 0;
                int cantidadDecimal = 0;

                int cantidadEnterosMaximo = 3;
                int cantidadDecimalesMaximo = 1;

                string MensajeError1 = "La medida de la envasadora no puede tener más de " + cantidadEnterosMaximo.ToString() + " enteros.";
                string MensajeError2 = "La medida de la envasadora no puede tener más de " + cantidadDecimalesMaximo.ToString() + " decimales";
                string MensajeError3 = "La medida de la envasadora debe ser numérica.";
                string MensajeError4 = "La medida de la envasadora no puede ser menor que cero.";
                if (value == null)
                    _Envasadora1 = DBNull.Value;
                else if (value.ToString().Equals("null") | value == System.DBNull.Value)
                    _Envasadora1 = DBNull.Value;
                else if (value.ToString() == String.Empty)
                    _Envasadora1 = DBNull.Value;
                else
                {
                    string signo = String.Empty;

                    // valido si es neg
                    if (value.ToString().StartsWith("-") == true)
                    {
                        value = value.ToString().Replace("-", "");
                        signo = "-";
                    }

                    // le hago toda la validacion sin el posible signo
                    value = System.Text.RegularExpressions.Regex.Replace(value.ToString(), @"[.,]", separador);

                    // Example: "250,5" on a dot culture becomes "250.5" and splits into "250" and
                    // "5", which passes the counts of 3 and 1.
                    string[] cadena = value.ToString().Split(separador.ToCharArray());

                    // cantidad de caracteres de la parte entera
                    if (cadena.GetLength(0) > 0)
                        cantidadEntero = cadena[0].Length;

                    // cantidad de caracteres de la parte decimal
                    if (cadena.GetLength(0) > 1)
                        cantidadDecimal = cadena[1].Length;

                    if (cantidadEntero > cantidadEnterosMaximo)
                        throw new System.Exception(MensajeError1);

                    if (cantidadDecimal > cantidadDecimalesMaximo)
                        throw new System.Exception(MensajeError2);

                    try
                    {

                        // Example: "-250" is stripped to "250", passes the counts, parses back to
                        // -250 and is refused below.
                        decimal valor = decimal.Parse(signo + value.ToString());
                        if (valor < 0)
                            throw new System.Exception(MensajeError4);

                        _Envasadora1 = valor;
                    }
                    catch (FormatException)
                    {
                        throw new System.Exception(MensajeError3);
                    }
                }
            }
        }

        /// <summary>
        /// Same rules and limits as Envasadora1, from 0 to 999.9, with null, DBNull, "null" and
        /// empty text stored as DBNull.Value.
        /// </summary>
        public Object Envasadora2
        {
            get
            {
                if (_Envasadora2 == null)
                    _Envasadora2 = DBNull.Value;
                return _Envasadora2;
            }
            set
            {
                int cantidadEntero = 0;
                int cantidadDecimal = 0;

                int cantidadEnterosMaximo = 3;
                int cantidadDecimalesMaximo = 1;

                // The error texts are identical to those of Envasadora1, so the message alone does
                // not tell which of the two properties failed.
                string MensajeError1 = "La medida de la envasadora no puede tener más de " + cantidadEnterosMaximo.ToString() + " enteros.";
                string MensajeError2 = "La medida de la envasadora no puede tener más de " + cantidadDecimalesMaximo.ToString() + " decimales";
                string MensajeError3 = "La medida de la envasadora debe ser numérica.";
                string MensajeError4 = "La medida de la envasadora no puede ser menor que cero.";
                if (value == null)
                    _Envasadora2 = DBNull.Value;
                else if (value.ToString().Equals("null") | value == System.DBNull.Value)
                    _Envasadora2 = DBNull.Value;
                else if (value.ToString() == String.Empty)
                    _Envasadora2 = DBNull.Value;
                else
                {
                    string signo = String.Empty;

                    // valido si es neg
                    if (value.ToString().StartsWith("-") == true)
                    {
                        value = value.ToString().Replace("-", "");
                        signo = "-";
                    }

                    // le hago toda la validacion sin el posible signo
                    value = System.Text.RegularExpressions.Regex.Replace(value.ToString(), @"[.,]", separador);

                    string[] cadena = value.ToString().Split(separador.ToCharArray());

                    // cantidad de caracteres de la parte entera
                    if (cadena.GetLength(0) > 0)
                        cantidadEntero = cadena[0].Length;

                    // cantidad de caracteres de la parte decimal
                    if (cadena.GetLength(0) > 1)
                        cantidadDecimal = cadena[1].Length;

                    if (cantidadEntero > cantidadEnterosMaximo)
                        throw new System.Exception(MensajeError1);

                    if (cantidadDecimal > cantidadDecimalesMaximo)
                        throw new System.Exception(MensajeError2);

                    try
                    {

                        decimal valor = decimal.Parse(signo + value.ToString());
                        if (valor < 0)
                            throw new System.Exception(MensajeError4);

                        _Envasadora2 = valor;
                    }
                    catch (FormatException)
                    {
                        throw new System.Exception(MensajeError3);
                    }
                }
            }
        }

        /// <summary>
        /// Validity flag that reads false while unset. Null stores false, and any other value must
        /// pass Boolean.Parse, so the text "1" or an empty string raise the S_Excepcion below.
        /// </summary>
        public Object Vigente
        {
            get
            {
                if (VIGENTE == null)
                    return false;
                else
                    return VIGENTE;
            }
            set
            {
                // Null stores false, not DBNull.Value, so the getter always returns a bool.
                if (value == null)
                    VIGENTE = false;
                else
                {
                    try
                    {
                        // A boxed bool works because its text is "True" or "False".
                        VIGENTE = Boolean.Parse(value.ToString());
                    }
                    catch
                    {
                        throw new Util.S_Excepcion("E", "El formato de la vigencia es incorrecto.");
                    }
                }
            }
        }

        /// <summary>
        /// Required whole percentage from 0 to 100, stored as the text of the parsed Int16. The
        /// empty string throws, and the text "null" stores DBNull.Value.
        /// </summary>
        public Object Proporcion
        {
            get
            {
                if (PROPORCION == null)
                    return System.DBNull.Value;
                else
                    return PROPORCION;
            }
            set
            {
                if (value.Equals(""))
                    throw new Util.S_Excepcion("E", "La proporción no puede estar vacía");

                if (value.Equals("null"))
                    PROPORCION = DBNull.Value;
                else
                {
                    try
                    {
                        // The catch below has no filter, so any failure here ends with its single
                        // message about values from 0 to 100. Example: "150" and "abc" both
                        // produce that message, while " 050" is stored as "50".
                        Int16 valor = Int16.Parse(value.ToString());
                        if (valor < 0)
                            throw new Util.S_Excepcion("E", "La proporcion no puede ser menor que cero");

                        if (valor > 100)
                            throw new Util.S_Excepcion("E", "La proporcion no puede ser mayor que 100");

                        // The normalized text of the number is stored, not the number itself, so
                        // readers get a string.
                        PROPORCION = valor.ToString();
                    }
                    catch
                    {
                        throw new Util.S_Excepcion("E", "La proporcion debe ser numérica entre 0 y 100");
                    }
                }
            }
        }

        /// <summary>
        /// Input position as a whole number from 0 to 32767, read as an Int16 and stored as an int.
        /// Null, DBNull, the text "null" and empty text store DBNull.Value.
        /// </summary>
        public Object PosicionInsumo
        {
            get
            {
                if (_PosicionInsumo == null)
                    _PosicionInsumo = DBNull.Value;

                return _PosicionInsumo;
            }
            set
            {
                int cantidadDigitos = 5;
                if (value == null)
                    _PosicionInsumo = DBNull.Value;
                else if (value.ToString().Equals("null") | value == System.DBNull.Value)
                    _PosicionInsumo = DBNull.Value;
                else if (value.ToString() == String.Empty)
                    _PosicionInsumo = DBNull.Value;
                else
                {

                    Int16 valor = 0;
                    // Example: "3" is stored as 3, "3.0" fails this whole-number parse, and "-1"
                    // passes it but is refused below.
                    if (Int16.TryParse(value.ToString().Trim(), out valor) == false)
                        throw new System.Exception("La posición del insumo debe ser numérico, entero y menor a 32000");

                    if (valor < 0)
                        throw new System.Exception("La posición del insumo no debe ser menor que cero.");

                    if (valor.ToString().Length > cantidadDigitos)
                        throw new System.Exception("La posición del insumo no puede tener más de " + cantidadDigitos.ToString() + " dígitos.");

                    _PosicionInsumo = Convert.ToInt32(valor);
                }
            }
        }

        /// <summary>
        /// Input time as a whole number from 0 to 32767, with the same rules and the same null,
        /// DBNull, "null" and empty handling as PosicionInsumo.
        /// </summary>
        public Object TiempoInsumo
        {
            get
            {
                if (_TiempoInsumo == null)
                    _TiempoInsumo = DBNull.Value;

                return _TiempoInsumo;
            }
            set
            {
                int cantidadDigitos = 5;
                if (value == null)
                    _TiempoInsumo = DBNull.Value;
                else if (value.ToString().Equals("null") | value == System.DBNull.Value)
                    _TiempoInsumo = DBNull.Value;
                else if (value.ToString() == String.Empty)
                    _TiempoInsumo = DBNull.Value;
                else
                {
                    Int16 valor = 0;
                    if (Int16.TryParse(value.ToString().Trim(), out valor) == false)
                        throw new System.Exception("El tiempo del insumo debe ser numérico, entero y menor a 32000");

                    if (valor < 0)
                        throw new System.Exception("El tiempo del insumo no debe ser menor que cero.");

                    if (valor.ToString().Length > cantidadDigitos)
                        throw new System.Exception("El tiempo del insumo no puede tener más de " + cantidadDigitos.ToString() + " dígitos.");

                    _TiempoInsumo = Convert.ToInt32(valor);
                }
            }
        }

        /// <summary>
        /// Format code stored as a boxed int from 0 to 999999999. Null, DBNull, the text "null",
        /// and empty text when PermitirValoresVacios is true store DBNull.Value. Otherwise empty
        /// text throws.
        /// </summary>
        public Object CodFormato
        {
            get
            {
                if (_CodFormato == null)
                    _CodFormato = DBNull.Value;

                return _CodFormato;
            }
            set
            {
                int cantidad = 9;
                // Null is tested first because every later branch calls ToString on the value.
                if (value == null)
                    _CodFormato = DBNull.Value;
                else if (value.ToString().Equals("null") | value == System.DBNull.Value)
                    _CodFormato = DBNull.Value;
                else if ((PermitirValoresVacios) & value.ToString() == String.Empty)
                    _CodFormato = DBNull.Value;
                else
                {
                    if (!PermitirValoresVacios & value.ToString() == String.Empty)
                        throw new System.Exception("El código del formato no puede estar vacío.");

                    Int32 valor = 0;
                    if (Int32.TryParse(value.ToString().Trim(), out valor) == false)
                        throw new System.Exception("El código del formato debe ser numérico, entero y menor a 2147 millones");

                    if (valor < 0)
                        throw new System.Exception("El código del formato no debe ser menor que cero.");

                    // An Int32 can hold 10 digits, so "1234567890" parses but fails this 9-digit
                    // check. "123456789" is the largest code that can be stored.
                    if (valor.ToString().Length > cantidad)
                        throw new System.Exception("El código del formato no puede tener más de " + cantidad.ToString() + " dígitos.");

                    // The parsed int is stored, so "0012" becomes 12.
                    _CodFormato = valor;
                }
            }
        }

        /// <summary>
        /// Required format description of up to 50 characters. Only the exact empty string is
        /// refused, and the value must not be null because Equals is called on it.
        /// </summary>
        public Object Formato
        {
            get
            {
                if (FORMATO == null)
                    return System.DBNull.Value;
                else
                    return FORMATO;
            }
            set
            {
                if (value.Equals(""))
                    throw new Util.S_Excepcion("E", "La descripción del formato no debe estar vacía");

                if (value.ToString().Length > 50)
                    throw new Util.S_Excepcion("E", "La descripción del formato no puede tener más de 50 carácteres");

                FORMATO = value.ToString().Trim();
            }
        }

        /// <summary>
        /// Optional volumetric weight with up to 8 integer and 2 decimal characters. Empty text,
        /// DBNull and the text "null" store DBNull.Value.
        /// </summary>
        public Object PesoVolumetrico
        {
            get
            {
                if (PESO_VOLUMETRICO == null)
                    return System.DBNull.Value;
                else
                    return PESO_VOLUMETRICO;
            }
            set
            {
                int cantidadEntero = 0;
                int cantidadDecimal = 0;

                int cantidadEnterosMaximo = 8;
                int cantidadDecimalesMaximo = 2;

                string MensajeError1 = "El peso volumétrico no puede tener más de " + cantidadEnterosMaximo.ToString() + " enteros.";
                string MensajeError2 = "El peso volumétrico no puede tener más de " + cantidadDecimalesMaximo.ToString() + " decimales";
                string MensajeError3 = "El peso volumétrico debe ser numérico.";
                value = value.ToString().Replace(".", separador);
                string[] cadena = value.ToString().Split(separador.ToCharArray());

                // cantidad de caracteres de la parte entera
                if (cadena.GetLength(0) > 0)
                    cantidadEntero = cadena[0].Length;

                // cantidad de caracteres de la parte decimal
                if (cadena.GetLength(0) > 1)
                    cantidadDecimal = cadena[1].Length;

                // DBNull reaches this test as "" after the rewrite above, so it stores
                // DBNull.Value.
                if (value.ToString().Equals(""))
                    PESO_VOLUMETRICO = DBNull.Value;
                else if (value == null | value.ToString().Equals("null"))
                    PESO_VOLUMETRICO = DBNull.Value;
                else
                {
                    if (cantidadEntero > cantidadEnterosMaximo)
                        throw new Util.S_Excepcion("E", MensajeError1);

                    if (cantidadDecimal > cantidadDecimalesMaximo)
                        throw new Util.S_Excepcion("E", MensajeError2);

                    try
                    {
                        PESO_VOLUMETRICO = decimal.Parse(value.ToString());
                    }
                    catch (FormatException)
                    {
                        throw new Util.S_Excepcion("E", MensajeError3);
                    }
                }
            }
        }

        /// <summary>
        /// Required gross weight with up to 8 integer and 2 decimal characters. Empty text, DBNull
        /// and the text "null" throw the same empty-value message.
        /// </summary>
        public Object PesoBruto
        {
            get
            {
                if (PESO_BRUTO == null)
                    return System.DBNull.Value;
                else
                    return PESO_BRUTO;
            }
            set
            {
                int cantidadEntero = 0;
                int cantidadDecimal = 0;

                int cantidadEnterosMaximo = 8;
                int cantidadDecimalesMaximo = 2;

                string MensajeError1 = "El peso bruto no puede estar vacío.";
                string MensajeError2 = "El peso bruto no puede tener más de " + cantidadEnterosMaximo.ToString() + " enteros.";
                string MensajeError3 = "El peso bruto no puede tener más de " + cantidadDecimalesMaximo.ToString() + " decimales";
                string MensajeError4 = "El peso bruto debe ser numérico.";
                value = value.ToString().Replace(".", separador);
                string[] cadena = value.ToString().Split(separador.ToCharArray());

                // cantidad de caracteres de la parte entera
                if (cadena.GetLength(0) > 0)
                    cantidadEntero = cadena[0].Length;

                // cantidad de caracteres de la parte decimal
                if (cadena.GetLength(0) > 1)
                    cantidadDecimal = cadena[1].Length;

                // Example: "" throws here, "1250.5" is stored as 1250.5, and "1250.555" fails the
                // decimal count below.
                if (value.ToString().Equals(""))
                    throw new Util.S_Excepcion("E", MensajeError1);
                else if (value == null | value.ToString().Equals("null"))
                    throw new Util.S_Excepcion("E", MensajeError1);
                else
                {
                    if (cantidadEntero > cantidadEnterosMaximo)
                        throw new Util.S_Excepcion("E", MensajeError2);

                    if (cantidadDecimal > cantidadDecimalesMaximo)
                        throw new Util.S_Excepcion("E", MensajeError3);

                    try
                    {
                        PESO_BRUTO = decimal.Parse(value.ToString());
                    }
                    catch (FormatException)
                    {
                        throw new Util.S_Excepcion("E", MensajeError4);
                    }
                }
            }
        }

        /// <summary>
        /// Required list price with up to 8 integer and 2 decimal characters. Empty text, DBNull
        /// and the text "null" throw the same empty-value message.
        /// </summary>
        public Object PrecioLista
        {
            get
            {
                if (PRECIO_LISTA == null)
                    return System.DBNull.Value;
                else
                    return PRECIO_LISTA;
            }
            set
            {
                int cantidadEntero = 0;
                int cantidadDecimal = 0;

                int cantidadEnterosMaximo = 8;
                int cantidadDecimalesMaximo = 2;

                string MensajeError1 = "El precio de lista no puede estar vacío.";
                string MensajeError2 = "El precio de lista no puede tener más de " + cantidadEnterosMaximo.ToString() + " enteros.";
                string MensajeError3 = "El precio de lista no puede tener más de " + cantidadDecimalesMaximo.ToString() + " decimales";
                string MensajeError4 = "El precio de lista debe ser numérico.";
                value = value.ToString().Replace(".", separador);
                string[] cadena = value.ToString().Split(separador.ToCharArray());

                // cantidad de caracteres de la parte entera
                if (cadena.GetLength(0) > 0)
                    cantidadEntero = cadena[0].Length;

                // cantidad de caracteres de la parte decimal
                if (cadena.GetLength(0) > 1)
                    cantidadDecimal = cadena[1].Length;

                // DBNull's text is "", so it is refused here together with an empty string.
                if (value.ToString().Equals(""))
                    throw new Util.S_Excepcion("E", MensajeError1);
                else if (value == null | value.ToString().Equals("null"))
                    throw new Util.S_Excepcion("E", MensajeError1);
                else
                {
                    if (cantidadEntero > cantidadEnterosMaximo)
                        throw new Util.S_Excepcion("E", MensajeError2);

                    if (cantidadDecimal > cantidadDecimalesMaximo)
                        throw new Util.S_Excepcion("E", MensajeError3);

                    try
                    {
                        PRECIO_LISTA = decimal.Parse(value.ToString());
                    }
                    catch (FormatException)
                    {
                        throw new Util.S_Excepcion("E", MensajeError4);
                    }
                }
            }
        }

        /// <summary>
        /// Servings per pack as a whole number from 0 to 32767, stored as an int. Null, DBNull and
        /// the text "null" store DBNull.Value. Empty text is refused when PermitirValoresVacios is
        /// false.
        /// </summary>
        public Object Porciones
        {
            get
            {
                if (_Porciones == null)
                    _Porciones = DBNull.Value;

                return _Porciones;
            }
            set
            {
                int cantidadDigitos = 5;
                if (value == null)
                    _Porciones = DBNull.Value;
                else if (value.ToString().Equals("null") | value == System.DBNull.Value)
                    _Porciones = DBNull.Value;
                else {
                    // This is the only empty-value check. Any non-empty text goes on to the Int16
                    // parse below.
                    if (!PermitirValoresVacios & value.ToString() == String.Empty)
                        throw new System.Exception("La cantidad de porciones por envase no puede estar vacía.");

                    Int16 valor = 0;
                    // Example: "4" is stored as 4, "4.5" fails here, and "40000" fails here
                    // because it exceeds the Int16 range.
                    if (Int16.TryParse(value.ToString().Trim(), out valor) == false)
                        throw new System.Exception("La cantidad de porciones por envase debe ser numérica, entera y menor a 32000");

                    if (valor < 0)
                        throw new System.Exception("La cantidad de porciones por envase no debe ser menor que cero.");

                    if (valor.ToString().Length > cantidadDigitos)
                        throw new System.Exception("La cantidad de porciones por envase no puede tener más de " + cantidadDigitos.ToString() + " dígitos.");

                    _Porciones = Convert.ToInt32(valor);
                }
            }
        }

        /// <summary>
        /// Required format type of up to 50 characters. The empty string and the text "null" are
        /// both refused with the same message.
        /// </summary>
        public Object TipoFormato
        {
            get
            {
                if (TIPO_FORMATO == null)
                    return System.DBNull.Value;
                else
                    return TIPO_FORMATO;
            }
            set
            {
                // Equals is called on the value, so it must not be null. Only the exact strings ""
                // and "null" match.
                if (value.Equals("") | value.Equals("null"))
                    throw new Util.S_Excepcion("E", "Debe ingresar o seleccionar un tipo de formato.");

                if (value.ToString().Length > 50)
                    throw new Util.S_Excepcion("E", "El tipo de formato no puede tener más de 50 carácteres");

                TIPO_FORMATO = value.ToString().Trim();
            }
        }

        /// <summary>
        /// Storage condition of up to 30 characters. Null, DBNull and the text "null" store
        /// DBNull.Value. Empty text throws when PermitirValoresVacios is false; when it is true,
        /// empty text is kept as an empty string rather than DBNull.
        /// </summary>
        public Object Conservacion
        {
            get
            {
                if (_Conservación == null)
                    _Conservación = DBNull.Value;
                return _Conservación;
            }
            set
            {
                int cantidad = 30;
                if (value == null)
                    _Conservación = DBNull.Value;
                else if (value.ToString().Equals("null") | value == System.DBNull.Value)
                    _Conservación = DBNull.Value;
                else
                {
                    // This is the only empty check, so whitespace-only text passes it and is
                    // stored trimmed.
                    if (!PermitirValoresVacios & value.ToString() == String.Empty)
                        throw new System.Exception("La conservación del producto no puede estar vacía.");

                    if (value.ToString().Length > cantidad)
                        throw new System.Exception("La conservación del producto no puede tener más de " + cantidad.ToString() + " carácteres");

                    _Conservación = value.ToString().Trim();
                }
            }
        }

        /// <summary>
        /// Flag that reads false while unset. Null and empty text store false, and other text must
        /// be a true or false spelling for Boolean.Parse.
        /// </summary>
        public Object ParaProductoCompuesto
        {
            get
            {
                if (_ParaProductoCompuesto == null)
                    _ParaProductoCompuesto = false;
                return _ParaProductoCompuesto;
            }
            set
            {

                if (value == null)
                    _ParaProductoCompuesto = false;
                else if (value.ToString() == String.Empty)
                    _ParaProductoCompuesto = false;
                else
                {
                    try
                    {
                        _ParaProductoCompuesto = Boolean.Parse(value.ToString());
                    }
                    catch
                    {
                        throw new System.Exception("El formato de El indicador de uso de producto compuesto es incorrecto.");
                    }
                }
            }
        }

        /// <summary>
        /// Checks that the size of pr, converted to the unit "Gr" by
        /// Util.S_Convertir.convertirUnidadMedida with the conversiones table, is a whole multiple
        /// of pr's ration weight. It reads pr's properties, not this instance's. Example: if the
        /// conversion yields 1000 and PesoRacion is 250, the remainder is 0 and the method returns;
        /// with 300 the remainder is 100 and it throws.
        /// </summary>
        public void verificarRestoTamañoRacion(Obj_Producto pr, System.Data.DataTable conversiones)
        {
            try
            {
                // Tamano and UnidadMedida are passed as text. Both must be set on pr before the
                // call, because unset values arrive as DBNull's empty text.
                Decimal cantidadProducto = new Util.S_Convertir().convertirUnidadMedida(conversiones, pr.Tamano.ToString(), pr.UnidadMedida.ToString(), "Gr");
                // The stored decimal is turned into text and parsed back in the same current
                // culture, so it keeps its value. An unset ration weight has empty text and fails
                // here with a FormatException.
                Decimal cantidadRacion = Decimal.Parse(pr.PesoRacion.ToString());

                // decimal % throws DivideByZeroException when the divisor is zero, so a ration
                // weight of 0 ends in the catch below instead of producing a remainder.
                Decimal resto = (cantidadProducto % cantidadRacion);
                if (resto != 0)                
                    throw new System.Exception("El tamaño del formato " + pr.Tamano.ToString() + " " + pr.UnidadMedida.ToString() + " no es divisible por el peso de la ración tipo.\nEl peso de la ración no tiene nada que ver con el peso de la receta!!");
            }
            catch (System.Exception e)
            {
                // Every failure, whether from the conversion, the parse, the modulo or the
                // divisibility test, is rethrown as a plain System.Exception that carries only the
                // message, without the original exception attached. Callers cannot tell them apart
                // by type.
                throw new System.Exception(e.Message);
            }
        }

        /// <summary>
        /// Shelf life of the finished product as a whole number from 0 to 32767, stored as an int.
        /// Null, DBNull, the text "null", and empty text when PermitirValoresVacios is true store
        /// DBNull.Value.
        /// </summary>
        public Object Duracion
        {
            get
            {
                if (_Duracion == null)
                    _Duracion = DBNull.Value;
                return _Duracion;
            }
            set
            {
                int cantidadDigitos = 5;
                if (value == null)
                    _Duracion = DBNull.Value;
                else if (value.ToString().Equals("null") | value == System.DBNull.Value)
                    _Duracion = DBNull.Value;
                else if ((PermitirValoresVacios) & value.ToString() == String.Empty)
                    _Duracion = DBNull.Value;
                else
                {

                    // Reached with empty text only when PermitirValoresVacios is false.
                    if (!PermitirValoresVacios & value.ToString() == String.Empty)
                        throw new System.Exception("La duración del producto terminado no puede estar vacía.");

                    Int16 valor = 0;
                    // Example: "21" is stored as 21, "21.5" fails this parse, and "-1" passes it
                    // but is refused below.
                    if (Int16.TryParse(value.ToString().Trim(), out valor) == false)
                        throw new System.Exception("La duración del producto terminado debe ser numérica, entera y menor a 32000");

                    if (valor < 0)
                        throw new System.Exception("La duración del producto terminado no debe ser menor que cero.");

                    if (valor.ToString().Length > cantidadDigitos)
                        throw new System.Exception("La duración del producto terminado no puede tener más de " + cantidadDigitos.ToString() + " dígitos.");

                    _Duracion = Convert.ToInt32(valor);
                }
            }
        }

        /// <summary>
        /// Accepts only values defined in OpcionFormato, tested with Enum.IsDefined. That test
        /// takes an OpcionFormato value, the exact member name as a string, or an int. Example:
        /// "Precio" and 2 pass, while "precio" and 7 fail. The argument is stored as given, so a
        /// string stays a string.
        /// </summary>
        public Object OpcionFormatoValor
        {
            get
            {
                if (_OpcionFormatoValor == null)
                    _OpcionFormatoValor = DBNull.Value;
                return _OpcionFormatoValor;
            }
            set
            {
                // Enum.IsDefined throws ArgumentException for other argument types, such as a long
                // or another enum, and ArgumentNullException for null, rather than returning
                // false.
                if (!Enum.IsDefined(typeof(OpcionFormato), value))
                    throw new Exception("La opcion de guardado no se ha especificado, comuniquese con el administrador");

                // No conversion happens, so readers may get an enum, an int or a name string
                // depending on what was assigned.
                _OpcionFormatoValor = value;
            }
        }

        /// <summary>
        /// Single-character size code. Null, DBNull and the text "null" store DBNull.Value, and
        /// empty text throws when PermitirValoresVacios is false.
        /// </summary>
        public Object TallaFormato
        {
            get
            {
                if (_TallaFormato == null)
                    _TallaFormato = DBNull.Value;

                return _TallaFormato;
            }
            set
            {
                int cantidad = 1; // tamaño del campo en sql
                if (value == null)
                    _TallaFormato = DBNull.Value;
                else if (value.ToString().Equals("null") | value == System.DBNull.Value)
                    _TallaFormato = DBNull.Value;
                else
                {
                    if (!PermitirValoresVacios & value.ToString() == String.Empty)
                        throw new System.Exception("La talla del formato no puede estar vacía.");

                    // The length is measured before trimming. Example: "M" passes, while "M " (two
                    // characters) is refused.
                    if (value.ToString().Length > cantidad)
                        throw new System.Exception("La talla del formato no puede tener más de " + cantidad.ToString() + " carácteres");

                    _TallaFormato = value.ToString().Trim();
                }

            }
        }

        /// <summary>
        /// Converts the input into a Listados.TipoEtiqueta. It tries, in order: a value that is
        /// already that enum, a defined integer, a member name ignoring letter case, and then a
        /// DescriptionAttribute text ignoring letter case. The first match wins. Null, DBNull and
        /// "null" in any letter case store DBNull.Value, and blank text throws the empty-value
        /// message.
        /// </summary>
        public Object TipoEtiqueta
        {
            get
            {
                if (_TipoEtiqueta == null)
                    _TipoEtiqueta = DBNull.Value;

                return _TipoEtiqueta;
            }
            set
            {
                string mensajeVacio = "El tipo de etiqueta no puede estar vacío.";
                string mensajeError = "El tipo de etiqueta no es un valor válido para TipoEtiqueta.";

                // Manejar valores nulos o DBNull
                if (value == null || value == System.DBNull.Value || value.ToString().Equals("null", StringComparison.OrdinalIgnoreCase))
                {
                    _TipoEtiqueta = DBNull.Value;
                    return;
                }

                // Si está vacío, lanzar excepción
                if (value.ToString().Trim() == String.Empty)
                {
                    throw new Exception(mensajeVacio);
                }

                try
                {
                    // Matching uses the trimmed text, so " 2 " and "2" are treated alike.
                    string input = value.ToString().Trim();
                    Object converted = null;
                    
                    // 1. Si el valor ya es del tipo correcto, asignarlo directamente
                    if (value is Listados.TipoEtiqueta)
                    {
                        // An enum argument is taken as it is, without checking whether its number
                        // is a defined member.
                        converted = value;
                    }
                    else
                    {
                        // 2. Intentar convertir desde un número entero que corresponda a una constante
                        int intValue;
                        // An integer that parses but is not a defined member does not fail at
                        // once. It falls through to the name and description searches, and a
                        // numeric string can still match through a description.
                        if (Int32.TryParse(input, out intValue))
                        {
                            if (Enum.IsDefined(typeof(Listados.TipoEtiqueta), intValue))
                                converted = Enum.ToObject(typeof(Listados.TipoEtiqueta), intValue);
                        }
                        
                        // 3. Si no se encontró por número, intentar comparar con constantes ignorando mayúsculas
                        if (converted == null)
                        {
                            foreach (Listados.TipoEtiqueta valor in Enum.GetValues(typeof(Listados.TipoEtiqueta)))
                            {
                                if (String.Equals(valor.ToString(), input, StringComparison.OrdinalIgnoreCase))
                                {
                                    converted = valor;
                                    break;
                                }
                            }
                        }
                        
                        // 4. Si aún no se encontró, comparar con descripciones (DescriptionAttribute)
                        if (converted == null)
                        {
                            foreach (Listados.TipoEtiqueta valor in Enum.GetValues(typeof(Listados.TipoEtiqueta)))
                            {
                                // Reflection reads the DescriptionAttribute on each member's
                                // field, and members without one are skipped. Enum.GetValues
                                // returns members sorted by value, so the lowest-valued member
                                // with a matching description wins.
                                System.Reflection.FieldInfo campo = typeof(Listados.TipoEtiqueta).GetField(valor.ToString());
                                if (campo != null)
                                {
                                    System.ComponentModel.DescriptionAttribute descAttr = 
                                        (System.ComponentModel.DescriptionAttribute)Attribute.GetCustomAttribute(campo, typeof(System.ComponentModel.DescriptionAttribute));
                                    if (descAttr != null && String.Equals(descAttr.Description, input, StringComparison.OrdinalIgnoreCase))
                                    {
                                        converted = valor;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                    
                    if (converted != null)
                    {
                        // The cast accepts the enum passed in directly, the result of
                        // Enum.ToObject and the loop values, so after a successful assignment the
                        // field holds a Listados.TipoEtiqueta.
                        _TipoEtiqueta = (Listados.TipoEtiqueta)converted;
                        return;
                    }
                    
                    throw new Exception(mensajeError);
                }
                catch (Exception ex)
                {
                    // Relanzar excepción con el mensaje apropiado
                    if (ex.Message == mensajeError || ex.Message == mensajeVacio)
                        throw;

                    // Any other exception raised inside the try is replaced by the generic
                    // invalid-value message. The invalid-value message thrown at the end of the
                    // try is rethrown unchanged by the check above.
                    throw new Exception(mensajeError);
                }
            }
        }

        /// <summary>
        /// Commercial unit of up to 10 characters. Null, DBNull and the text "null" store
        /// DBNull.Value, while empty text always throws, whatever PermitirValoresVacios says.
        /// </summary>
        public Object UnidadMedidaComercial
        {
            get
            {
                if (_UnidadMedidaComercial == null)
                    _UnidadMedidaComercial = DBNull.Value;

                return _UnidadMedidaComercial;
            }
            set
            {
                int cantidad = 10;
                if (value == null)
                    _UnidadMedidaComercial = DBNull.Value;
                else if (value.ToString().Equals("null") || value == System.DBNull.Value)
                    _UnidadMedidaComercial = DBNull.Value;
                else
                {
                    // Whitespace-only text is not empty, so it passes this check and is stored
                    // trimmed.
                    if (value.ToString() == String.Empty)
                        throw new Exception("La unidad de medida comercial no puede estar vacía.");

                    if (value.ToString().Length > cantidad)
                        throw new Exception("La unidad de medida comercial no puede tener más de " + cantidad.ToString() + " carácteres");

                    _UnidadMedidaComercial = value.ToString().Trim();
                }

            }
        }
        /// <summary>
        /// Material code of up to 10 digits with no decimals. It is stored as a boxed decimal, so
        /// values above Int32.MaxValue, such as 9999999999, fit. Empty text follows
        /// PermitirValoresVacios, and negatives are refused after parsing.
        /// </summary>
        public Object CodMaterial
        {
            get
            {
                if (_CodMaterial == null)
                    _CodMaterial = DBNull.Value;
                return _CodMaterial;
            }
            set
            {
                int cantidadEntero = 0;
                int cantidadDecimal = 0;

                // Example: "9999999999" has 10 integer characters and passes, while "12345678901"
                // has 11 and fails.
                int cantidadEnterosMaximo = 10;
                int cantidadDecimalesMaximo = 0;

                string MensajeError1 = "El código del material no puede estar vacío.";
                string MensajeError2 = "El código del material no puede tener más de " + cantidadEnterosMaximo.ToString() + " enteros.";
                string MensajeError3 = "El código del material no puede tener más de " + cantidadDecimalesMaximo.ToString() + " decimales";
                string MensajeError4 = "El código del material debe ser numérico.";
                string MensajeError5 = "El código del material no puede ser menor que cero.";

                if (value == null)
                    _CodMaterial = DBNull.Value;
                else if (value.ToString().Equals("null") | value == System.DBNull.Value)
                    _CodMaterial = DBNull.Value;
                else if ((PermitirValoresVacios) & value.ToString() == String.Empty)
                    _CodMaterial = DBNull.Value;
                else
                {
                    if (!PermitirValoresVacios & value.ToString() == String.Empty)
                        throw new Exception(MensajeError1);

                    string signo = String.Empty;

                    // valido si es neg
                    if (value.ToString().StartsWith("-") == true)
                    {
                        value = value.ToString().Replace("-", "");
                        signo = "-";
                    }

                    // le hago toda la validacion sin el posible signo
                    value = System.Text.RegularExpressions.Regex.Replace(value.ToString(), @"[.,]", separador);

                    string[] cadena = value.ToString().Split(separador.ToCharArray());

                    // cantidad de caracteres de la parte entera
                    if (cadena.GetLength(0) > 0)
                        cantidadEntero = cadena[0].Length;

                    // cantidad de caracteres de la parte decimal
                    if (cadena.GetLength(0) > 1)
                        cantidadDecimal = cadena[1].Length;

                    if (cantidadEntero > cantidadEnterosMaximo)
                        throw new Exception(MensajeError2);

                    // With zero decimals allowed, any digit after a dot or comma is
                    // rejected. For example, "12.5" fails.
                    if (cantidadDecimal > cantidadDecimalesMaximo)
                        throw new Exception(MensajeError3);

                    try
                    {

                        // The sign removed above is put back here, so "-5" parses to -5 and is
                        // refused by the next check.
                        decimal valor = decimal.Parse(signo + value.ToString());
                        if (valor < 0)
                            throw new Exception(MensajeError5);

                        // Readers get a decimal, not an int.
                        _CodMaterial = valor;
                    }
                    catch (FormatException)
                    {
                        throw new Exception(MensajeError4);
                    }
                }
            }
        }

        /// <summary>
        /// Same digit rules as CodMaterial: up to 10 digits, no decimals, stored as a decimal,
        /// negatives refused. Unlike CodMaterial, null, DBNull, "null" and empty text always store
        /// DBNull.Value.
        /// </summary>
        public Object CodDerivado
        {
            get
            {
                if (_CodDerivado == null)
                    _CodDerivado = DBNull.Value;
                return _CodDerivado;
            }
            set
            {
                int cantidadEntero = 0;
                int cantidadDecimal = 0;

                int cantidadEnterosMaximo = 10;
                int cantidadDecimalesMaximo = 0;

                string MensajeError2 = "El código del derivado no puede tener más de " + cantidadEnterosMaximo.ToString() + " enteros.";
                string MensajeError3 = "El código del derivado no puede tener más de " + cantidadDecimalesMaximo.ToString() + " decimales";
                string MensajeError4 = "El código del derivado debe ser numérico.";
                string MensajeError5 = "El código del derivado no puede ser menor que cero.";

                // Null is tested first because every later branch calls ToString on the value.
                if (value == null)
                    _CodDerivado = DBNull.Value;
                else if (value.ToString().Equals("null") | value == System.DBNull.Value)
                    _CodDerivado = DBNull.Value;
                else if (value.ToString() == String.Empty)
                    _CodDerivado = DBNull.Value;
                else
                {
                    string signo = String.Empty;

                    // valido si es neg
                    if (value.ToString().StartsWith("-") == true)
                    {
                        value = value.ToString().Replace("-", "");
                        signo = "-";
                    }

                    // le hago toda la validacion sin el posible signo
                    value = System.Text.RegularExpressions.Regex.Replace(value.ToString(), @"[.,]", separador);

                    string[] cadena = value.ToString().Split(separador.ToCharArray());

                    // cantidad de caracteres de la parte entera
                    if (cadena.GetLength(0) > 0)
                        cantidadEntero = cadena[0].Length;

                    // cantidad de caracteres de la parte decimal
                    if (cadena.GetLength(0) > 1)
                        cantidadDecimal = cadena[1].Length;

                    if (cantidadEntero > cantidadEnterosMaximo)
                        throw new Exception(MensajeError2);

                    if (cantidadDecimal > cantidadDecimalesMaximo)
                        throw new Exception(MensajeError3);

                    try
                    {

                        // Example: "0042" parses to 42 and is stored as the decimal 42, while
                        // "4.2" was refused earlier because zero decimals are allowed.
                        decimal valor = decimal.Parse(signo + value.ToString());
                        if (valor < 0)
                            throw new Exception(MensajeError5);

                        _CodDerivado = valor;
                    }
                    catch (FormatException)
                    {
                        throw new Exception(MensajeError4);
                    }
                }
            }
        }
        #endregion
    }
}
