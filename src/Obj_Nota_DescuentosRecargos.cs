/*
 * Holds one discount or surcharge line of a debit or credit note. Every column is kept as an
 * object, so each one holds either a validated typed value or DBNull.Value. Most setters turn
 * null, DBNull.Value and the text "null" into DBNull.Value, and validate and convert any other
 * input. When input does not fit, they throw an Exception whose Spanish message is the only signal
 * the caller gets. The three enum setters resolve input in a fixed order: an enum instance, then
 * its number, then its member name, then its Description attribute. The two amount setters
 * normalize "." and "," to the culture separator held in separador before counting digits and
 * parsing.
 */
using System;
using System.ComponentModel;
using dte;

namespace Obj_Produccion
{
    /// <summary>
    /// Objeto que representa la tabla de descuentos/recargos de una nota de debito/crédito
    /// </summary>
    public class Obj_Nota_DescuentosRecargos
    {
        /// <summary>
        /// Decimal separator of the culture that is current when the object is built. Valor and
        /// ValorOtraMoneda rewrite every "." and "," into it, so "12.5" and "12,5" are counted and
        /// parsed alike.
        /// </summary>
        private string separador = System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator;
        /// <summary>
        /// Starts as DBNull.Value, so CodNota reads as a database null before anything is assigned.
        /// </summary>
        private Object _CodNota = System.DBNull.Value;

        /// <summary>
        /// Seteo el código de la nota
        /// </summary>
        public Object CodNota
        {
            get { return this._CodNota; }
            // Null, empty or whitespace-only input is stored as DBNull.Value. Any other value is
            // kept exactly as given, with no type or length check: 15 stays the boxed int 15 and "
            // 7 " keeps its spaces.
            set { this._CodNota = value != null && !string.IsNullOrWhiteSpace(value.ToString()) ? value : System.DBNull.Value; }
        }

        private Object _NumeroLinea;

        /// <summary>
        /// seteo el numero de linea dentro de la tabla
        /// </summary>
        public Object NumeroLinea
        {
            get
            {
                // An unset line number reads as DBNull.Value, and the field is set to it on first
                // read.
                if (_NumeroLinea == null) _NumeroLinea = System.DBNull.Value; return _NumeroLinea;
            }
            set
            {
                int max_int_digits = 5;
                // The "null" text test is case-sensitive here, so "NULL" goes on to the numeric
                // parse and is rejected as non-numeric. The single | evaluates both sides; for
                // DBNull.Value, ToString() gives an empty string, so the left side is simply
                // false.
                if (value == null) _NumeroLinea = System.DBNull.Value; else if (value.ToString().Equals("null") | value == System.DBNull.Value) _NumeroLinea = System.DBNull.Value; else
                {
                    // Only the exact empty string gets this message. Whitespace-only text passes
                    // this test and then fails the parse below with the numeric message.
                    if (value.ToString() == string.Empty) throw new Exception("el número de linea de la tabla no puede estar vacío.");
                    Int16 n = 0;
                    // Parsing as Int16 limits input to -32768..32767 with no decimals, so "40000"
                    // and "3.5" both end here with the same message.
                    if (!Int16.TryParse(value.ToString().Trim(), out n)) throw new Exception("el número de linea de la tabla debe ser numérico, entero y menor a 32000");
                    // Negative numbers are refused after parsing. An accepted number is widened
                    // and stored as a boxed Int32, so " 12 " becomes 12.
                    if (n < 0) throw new Exception("el número de linea de la tabla no debe ser menor que cero."); if (n.ToString().Length > max_int_digits) throw new Exception("el número de linea de la tabla no puede tener más de " + max_int_digits.ToString() + " dígitos."); this._NumeroLinea = (Int32)n;
                }
            }
        }

        private Object _TipoMovimiento;

        /// <summary>
        /// seteo el tipo de movimiento del descuento o recargo
        /// </summary>
        public Object TipoMovimiento
        {
            get
            {
                // An unset movement type reads as DBNull.Value.
                if (_TipoMovimiento == null) _TipoMovimiento = System.DBNull.Value; return _TipoMovimiento;
            }
            set
            {
                string emptyTDR_exceptionStr = "El tipo de movimiento (descuento o recargo) no puede estar vacío.";
                string invalidTDR_exceptionStr = "El tipo de movimiento (descuento o recargo) no es un valor válido para Tipos.TipoDescuentoRecargo.";

                // The "null" text is matched ignoring case here. Whitespace-only text also becomes
                // DBNull.Value in the next branch, whereas TipoValor and IndicadorExencion throw
                // on it.
                if (value == null || value == System.DBNull.Value || value.ToString().Equals("null", StringComparison.OrdinalIgnoreCase))
                    _TipoMovimiento = System.DBNull.Value;
                else if (value.ToString().Trim() == string.Empty)
                    _TipoMovimiento = System.DBNull.Value;
                else
                {
                    if (value.ToString().Trim() == string.Empty)
                        throw new Exception(emptyTDR_exceptionStr);

                    // The whole lookup sits inside the try, so any failure during conversion or
                    // reflection reaches the catch below and is reported as an invalid value.
                    try
                    {
                        string strVal = value.ToString().Trim();
                        object resolved = null;

                        // If it's already a TipoDescuentoRecargo
                        if (value is dte.Tipos.TipoDescuentoRecargo)
                        {
                            // An argument that is already of the enum type is kept as it is,
                            // without checking it against the defined members.
                            resolved = value;
                        }
                        else
                        {
                            // Try parse as numeric enum value
                            int intVal;
                            // Numeric text such as "1" resolves only if that number is a defined
                            // member. An undefined number falls through to the name and
                            // description searches, and if nothing matches it ends as invalid.
                            if (int.TryParse(strVal, out intVal))
                            {
                                if (Enum.IsDefined(typeof(dte.Tipos.TipoDescuentoRecargo), intVal))
                                    resolved = Enum.ToObject(typeof(dte.Tipos.TipoDescuentoRecargo), intVal);
                            }

                            // Try match enum name (ignore case)
                            if (resolved == null)
                            {
                                // Member names are compared ignoring case, so the name of any
                                // member is accepted whatever its letter case.
                                foreach (dte.Tipos.TipoDescuentoRecargo enumVal in Enum.GetValues(typeof(dte.Tipos.TipoDescuentoRecargo)))
                                {
                                    if (string.Equals(enumVal.ToString(), strVal, StringComparison.OrdinalIgnoreCase))
                                    {
                                        resolved = enumVal;
                                        break;
                                    }
                                }
                            }

                            // Try match Description attributes (ignore case)
                            if (resolved == null)
                            {
                                // Last attempt: the text is compared, ignoring case, with each
                                // member's DescriptionAttribute, looked up by field name. Members
                                // without the attribute are skipped.
                                foreach (dte.Tipos.TipoDescuentoRecargo enumVal in Enum.GetValues(typeof(dte.Tipos.TipoDescuentoRecargo)))
                                {
                                    var fi = typeof(dte.Tipos.TipoDescuentoRecargo).GetField(enumVal.ToString());
                                    if (fi != null)
                                    {
                                        var attr = Attribute.GetCustomAttribute(fi, typeof(DescriptionAttribute)) as DescriptionAttribute;
                                        if (attr != null && string.Equals(attr.Description, strVal, StringComparison.OrdinalIgnoreCase))
                                        {
                                            resolved = enumVal;
                                            break;
                                        }
                                    }
                                }
                            }
                        }

                        // Only a resolved value is stored, always as the typed enum. Reaching here
                        // with nothing resolved means none of the three searches matched.
                        if (resolved != null)
                        {
                            _TipoMovimiento = (dte.Tipos.TipoDescuentoRecargo)resolved;
                        }
                        else
                        {
                            // invalid value
                            throw new Exception(invalidTDR_exceptionStr);
                        }
                    }
                    catch (Exception ex)
                    {
                        // The catch filters by message text. The two messages built above pass
                        // through unchanged, and every other exception is replaced by the
                        // invalid-value message, so callers only ever see one of these two Spanish
                        // messages.
                        if (ex.Message == invalidTDR_exceptionStr || ex.Message == emptyTDR_exceptionStr)
                            throw;
                        throw new Exception(invalidTDR_exceptionStr);
                    }
                }
            }
        }

        private Object _Glosa;

        /// <summary>
        /// seteo la glosa del descuento o recargo
        /// </summary>
        public Object Glosa
        {
            // An unset glosa reads as DBNull.Value.
            get { if (_Glosa == null) _Glosa = System.DBNull.Value; return _Glosa; }
            set
            {
                int max_int_digits = 45;

                // Null, DBNull.Value, case-sensitive "null" and exactly empty text all become
                // DBNull.Value, so the glosa is optional.
                if (value == null) _Glosa = System.DBNull.Value; else if (value.ToString().Equals("null") | value == System.DBNull.Value) _Glosa = System.DBNull.Value; else if (value.ToString() == string.Empty) _Glosa = System.DBNull.Value; else
                {
                    // Length is checked before trimming. A 45-character text with one trailing
                    // space is therefore rejected, even though it would fit once trimmed.
                    if (value.ToString().Length > max_int_digits) throw new Exception("La glosa del descuento o recargo no puede tener más de " + max_int_digits.ToString() + " carácteres");
                    // Whitespace-only text passes the length check and is stored as an empty
                    // string, not as DBNull.Value.
                    this._Glosa = value.ToString().Trim();
                }
            }
        }

        private Object _TipoValor;

        /// <summary>
        /// seteo el tipo de valor (procentaje o peso) del descuento/recargo
        /// </summary>
        public Object TipoValor
        {
            // An unset value type reads as DBNull.Value.
            get { if (_TipoValor == null) _TipoValor = System.DBNull.Value; return _TipoValor; }
            set
            {
                string emptyTV_exceptionStr = "El tipo de valor (Porcentaje o Peso) no puede estar vacío.";
                string InvalidTV_exceptionStr = "El tipo de valor (Porcentaje o Peso) no es un valor válido para Tipos.TipoValor.";

                // Null, DBNull.Value and "null" in any case are the only inputs that clear the
                // field.
                if (value == null || value == System.DBNull.Value || value.ToString().Equals("null", StringComparison.OrdinalIgnoreCase))
                    _TipoValor = System.DBNull.Value;
                else
                {
                    // Unlike TipoMovimiento, blank or whitespace-only text here is an error rather
                    // than a database null.
                    if (value.ToString().Trim() == string.Empty)
                        throw new Exception(emptyTV_exceptionStr);

                    // Input is resolved in the same order as in TipoMovimiento: enum instance,
                    // defined number, member name ignoring case, then Description text ignoring
                    // case.
                    try
                    {
                        string strVal = value.ToString().Trim();
                        object resolved = null;

                        // If it's already a TipoValor
                        if (value is dte.Tipos.TipoValor)
                        {
                            resolved = value;
                        }
                        else
                        {
                            // Try parse as numeric enum value
                            int intVal;
                            // A number is accepted only if it is a defined member of
                            // dte.Tipos.TipoValor. Any other number falls through to the text
                            // searches.
                            if (int.TryParse(strVal, out intVal))
                            {
                                if (Enum.IsDefined(typeof(dte.Tipos.TipoValor), intVal))
                                    resolved = Enum.ToObject(typeof(dte.Tipos.TipoValor), intVal);
                            }

                            // Try match enum name (ignore case)
                            if (resolved == null)
                            {
                                foreach (dte.Tipos.TipoValor enumVal in Enum.GetValues(typeof(dte.Tipos.TipoValor)))
                                {
                                    if (string.Equals(enumVal.ToString(), strVal, StringComparison.OrdinalIgnoreCase))
                                    {
                                        resolved = enumVal;
                                        break;
                                    }
                                }
                            }

                            // Try match Description attributes (ignore case)
                            if (resolved == null)
                            {
                                // Matches the DescriptionAttribute text, ignoring case, against
                                // the trimmed input. Members with no attribute never match.
                                foreach (dte.Tipos.TipoValor enumVal in Enum.GetValues(typeof(dte.Tipos.TipoValor)))
                                {
                                    var fi = typeof(dte.Tipos.TipoValor).GetField(enumVal.ToString());
                                    if (fi != null)
                                    {
                                        var attr = Attribute.GetCustomAttribute(fi, typeof(DescriptionAttribute)) as DescriptionAttribute;
                                        if (attr != null && string.Equals(attr.Description, strVal, StringComparison.OrdinalIgnoreCase))
                                        {
                                            resolved = enumVal;
                                            break;
                                        }
                                    }
                                }
                            }
                        }

                        if (resolved != null)
                        {
                            _TipoValor = (dte.Tipos.TipoValor)resolved;
                        }
                        else
                        {
                            throw new Exception(InvalidTV_exceptionStr);
                        }
                    }
                    catch (Exception ex)
                    {
                        // As in TipoMovimiento, only the two local messages propagate as they are;
                        // any other failure is reported with the invalid-value message.
                        if (ex.Message == InvalidTV_exceptionStr || ex.Message == emptyTV_exceptionStr)
                            throw;
                        throw new Exception(InvalidTV_exceptionStr);
                    }
                }
            }
        }


        private Object _Valor;

        /// <summary>
        /// seteo el valor del descuento o recargo (coincidente con los valores de la tabla; expresado en peso o %)
        /// </summary>
        public Object Valor
        {
            // An unset amount reads as DBNull.Value.
            get { if (_Valor == null) _Valor = System.DBNull.Value; return _Valor; }
            set
            {
                int cant_int_digits = 0;
                int cant_dec_digits = 0;

                // Limits are 16 integer digits and 2 decimals, counted on the text before parsing,
                // not on the parsed number.
                int max_int_digits = 16;
                int max_dec_digits = 2;

                string emptyVal_exceptionStr = "El valor del descuento o recargo no puede estar vacío.";
                string intOverflow_exceptionStr = "El valor del descuento o recargo no puede tener más de " + max_int_digits.ToString() + " enteros.";
                string decOverflow_exceptionStr = "El valor del descuento o recargo no puede tener más de " + max_dec_digits.ToString() + " decimales";
                string invalidVal_exceptionStr = "El valor del descuento o recargo debe ser numérico.";
                string invalidValLessThanZero_exceptionStr = "El valor del descuento o recargo no puede ser menor que cero.";

                // Null, DBNull.Value and case-sensitive "null" clear the amount. Any other input
                // must parse as a non-negative decimal.
                if (value == null) _Valor = System.DBNull.Value; else if (value.ToString().Equals("null") | value == System.DBNull.Value) _Valor = System.DBNull.Value; else
                {
                    // Empty text is an error for this amount, while ValorOtraMoneda stores it as
                    // DBNull.Value.
                    if (value.ToString() == string.Empty) throw new Exception(emptyVal_exceptionStr);

                    string neg = string.Empty;
                    // The sign is removed before counting so it does not count as a digit. Every
                    // dash in the text is removed, and a single "-" is put back before parsing. As
                    // a result, any negative input ends with the less-than-zero message, and "-0"
                    // parses to zero and is accepted.
                    if (value.ToString().StartsWith("-"))
                    {
                        value = value.ToString().Replace("-", "");
                        neg = "-";
                    }

                    // A "," or "." is turned into the culture separator.
                    // Example with "," as separator: "1.234,56" becomes "1,234,56", which splits
                    // into ["1","234","56"]; only the first two parts are counted, and the parse
                    // then reads the extra separator as a group separator or fails.
                    value = System.Text.RegularExpressions.Regex.Replace(value.ToString(), @"[.,]", separador);
                    string[] temp = value.ToString().Split(separador.ToCharArray());

                    // Digits are counted from the first two parts of the split. With "," as the
                    // separator, "1234.56" gives 4 and 2 and passes, while "1.234" gives 1 and 3
                    // and fails the decimal limit.
                    if (temp.GetLength(0) > 0) cant_int_digits = temp[0].Length;
                    if (temp.GetLength(0) > 1) cant_dec_digits = temp[1].Length;

                    if (cant_int_digits > max_int_digits) throw new Exception(intOverflow_exceptionStr);
                    if (cant_dec_digits > max_dec_digits) throw new Exception(decOverflow_exceptionStr);

                    try
                    {
                        // Parsing uses the current culture. The less-than-zero exception is not a
                        // FormatException, so it escapes the catch unchanged. A lone "-" leaves
                        // empty text, so parsing "-" fails and ends with the numeric message.
                        decimal v = decimal.Parse(neg + value.ToString());
                        if (v < decimal.Zero) throw new Exception(invalidValLessThanZero_exceptionStr);
                        _Valor = v;
                    }
                    catch (FormatException) { throw new Exception(invalidVal_exceptionStr); }
                }
            }
        }

        private Object _ValorOtraMoneda;

        /// <summary>
        /// seteo el valor del descuento o recargo en otra monedad (coincidente con los valores tablas; expresado en peso u/o %)
        /// </summary>
        public Object ValorOtraMoneda
        {
            // An unset amount in the other currency reads as DBNull.Value.
            get { if (_ValorOtraMoneda == null) _ValorOtraMoneda = System.DBNull.Value; return _ValorOtraMoneda; }
            set
            {
                int cant_int_digits = 0;
                int cant_dec_digits = 0;

                // This amount allows up to 14 integer digits and 4 decimals, checked the same way
                // as Valor.
                int max_int_digits = 14;
                int max_dec_digits = 4;

                string intOverflow_exceptionStr = "El valor del descuento o recargo en otra moneda no puede tener más de " + max_int_digits.ToString() + " enteros.";
                string decOverflow_exceptionStr = "El valor del descuento o recargo en otra moneda no puede tener más de " + max_dec_digits.ToString() + " decimales";
                string invalidVal_exceptionStr = "El valor del descuento o recargo en otra moneda debe ser numérico.";
                string invalidValLessThanZero_exceptionStr = "El valor del descuento o recargo en otra moneda no puede ser menor que cero.";

                // Here empty text also becomes DBNull.Value, so this amount is optional where
                // Valor requires a value.
                if (value == null) _ValorOtraMoneda = System.DBNull.Value; else if (value.ToString().Equals("null") | value == System.DBNull.Value) _ValorOtraMoneda = System.DBNull.Value; else if (value.ToString() == string.Empty) _ValorOtraMoneda = System.DBNull.Value; else
                {
                    // The sign is handled as in Valor, so any negative input ends with the
                    // less-than-zero message.
                    string neg = string.Empty;
                    if (value.ToString().StartsWith("-"))
                    {
                        value = value.ToString().Replace("-", "");
                        neg = "-";
                    }

                    // The separator is normalized, split and counted as in Valor. With "," as the
                    // separator, "10.1234" gives 2 and 4 and passes, while "10.12345" fails the
                    // decimal limit.
                    value = System.Text.RegularExpressions.Regex.Replace(value.ToString(), @"[.,]", separador);
                    string[] temp = value.ToString().Split(separador.ToCharArray());

                    if (temp.GetLength(0) > 0) cant_int_digits = temp[0].Length;
                    if (temp.GetLength(0) > 1) cant_dec_digits = temp[1].Length;

                    if (cant_int_digits > max_int_digits) throw new Exception(intOverflow_exceptionStr);
                    if (cant_dec_digits > max_dec_digits) throw new Exception(decOverflow_exceptionStr);

                    try
                    {
                        decimal v = decimal.Parse(neg + value.ToString());
                        if (v < decimal.Zero) throw new Exception(invalidValLessThanZero_exceptionStr);
                        _ValorOtraMoneda = v;
                    }
                    catch (FormatException) { throw new Exception(invalidVal_exceptionStr); }
                }
            }
        }

        private Object _IndicadorExencion;

        /// <summary>
        /// seteo el indicador de exención del descuento o recargo
        /// </summary>
        public Object IndicadorExencion
        {
            // An unset indicator reads as DBNull.Value. After Afecto is assigned, it reads as an
            // empty string instead.
            get { if (_IndicadorExencion == null) _IndicadorExencion = System.DBNull.Value; return _IndicadorExencion; }
            set
            {
                string emptyIE_exceptionStr = "El indicador de exencion no puede estar vacío.";
                string InvalidTV_exceptionStr = "El indicador de exencion no es un valor válido para Tipos.IndicadorExencion.";

                // Null, DBNull.Value and "null" in any case clear the indicator. Blank text is an
                // error below.
                if (value == null || value == System.DBNull.Value || value.ToString().Equals("null", StringComparison.OrdinalIgnoreCase))
                    _IndicadorExencion = System.DBNull.Value;
                else
                {
                    if (value.ToString().Trim() == string.Empty)
                        throw new Exception(emptyIE_exceptionStr);

                    try
                    {
                        string strVal = value?.ToString().Trim();
                        object resolved = null;

                        // defined values 
                        var definedValues = new dte.Tipos.IndicadorExencion[]
                        {
                        dte.Tipos.IndicadorExencion.Afecto,
                        dte.Tipos.IndicadorExencion.Exento,
                        dte.Tipos.IndicadorExencion.NoFacturable
                        };

                        // If it's already a defined enum value
                        if (value is dte.Tipos.IndicadorExencion && Array.Exists(definedValues, x => x == (dte.Tipos.IndicadorExencion)value))
                        {
                            // An enum instance is accepted only if it is one of the three members
                            // listed in definedValues. Any other instance falls to the branch
                            // below, where its text form is tried.
                            resolved = (dte.Tipos.IndicadorExencion)value;
                        }
                        else if (!string.IsNullOrEmpty(strVal))
                        {
                            // Try numeric -> enum
                            int intVal;
                            if (int.TryParse(strVal, out intVal))
                            {
                                // A number is accepted only in the range 0 to 2, and only if the
                                // enum defines that number.
                                if (intVal >= 0 && intVal <= 2 && Enum.IsDefined(typeof(dte.Tipos.IndicadorExencion), intVal))
                                    resolved = (dte.Tipos.IndicadorExencion)intVal;
                            }

                            // Try enum name (case-insensitive)
                            if (resolved == null)
                            {
                                // The name and Description searches consider only the three
                                // members in definedValues, not every member the enum may have.
                                foreach (var d in definedValues)
                                {
                                    if (string.Equals(d.ToString(), strVal, StringComparison.OrdinalIgnoreCase))
                                    {
                                        resolved = d;
                                        break;
                                    }
                                }
                            }

                            // Try Description attribute match (case-insensitive)
                            if (resolved == null)
                            {
                                foreach (var d in definedValues)
                                {
                                    System.Reflection.FieldInfo fi = typeof(dte.Tipos.IndicadorExencion).GetField(d.ToString());
                                    if (fi != null)
                                    {
                                        var attr = Attribute.GetCustomAttribute(fi, typeof(DescriptionAttribute)) as DescriptionAttribute;
                                        if (attr != null && string.Equals(attr.Description, strVal, StringComparison.OrdinalIgnoreCase))
                                        {
                                            resolved = d;
                                            break;
                                        }
                                    }
                                }
                            }
                        }

                        if (resolved != null)
                        {
                            // Afecto is stored as string.Empty, while Exento and NoFacturable are
                            // stored as enum values. Code that reads this property must therefore
                            // handle both a string and an enum.
                            var valEnum = (dte.Tipos.IndicadorExencion)resolved;
                            // Afecto -> string.Empty, otherwise store the enum
                            if (valEnum == dte.Tipos.IndicadorExencion.Afecto)
                                _IndicadorExencion = string.Empty;
                            else
                                _IndicadorExencion = valEnum;
                        }
                        else
                        {
                            // invalid value
                            throw new Exception(InvalidTV_exceptionStr);
                        }
                    }
                    catch (Exception ex)
                    {
                        // rethrow invalid/empty messages, otherwise invalid message
                        if (ex.Message == InvalidTV_exceptionStr || ex.Message == emptyIE_exceptionStr)
                            throw;
                        // Any exception other than the two local messages is reported as an
                        // invalid value.
                        throw new Exception(InvalidTV_exceptionStr);
                    }
                }
            }
        }
    }
}
