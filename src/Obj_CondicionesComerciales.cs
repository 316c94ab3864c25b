/*
 * Validates and normalises the fields of a commercial condition as they are assigned, and reads
 * back DBNull.Value for fields left unset. Setters map null, DBNull and the text "null" to DBNull,
 * except TipoAplicacion, which throws on a real null or DBNull. The other values are parsed into
 * their stored type: long codes, trimmed text, enum members, a decimal, whole-day dates or a
 * boolean. Bad input throws an Exception with a Spanish message, and the constructor flag decides
 * whether blank text is an error or DBNull for several fields. Only FechaHasta compares the two
 * dates, so FechaDesde must be assigned before FechaHasta for the range rule to apply.
 */
using System;
using System.Text.RegularExpressions;
using System.Globalization;
using Util;

namespace Obj_Produccion
{
    public class Obj_CondicionesComerciales
    {
        /// <summary>
        /// Kept as object so each field can hold DBNull.Value as well as a boxed number, string,
        /// enum value, DateTime or bool.
        /// </summary>
        private object _CodCondicion, _Concepto, _CodFormato, _TipoAplicacion, _Valor, _FechaDesde, _FechaHasta, _Vigente, _TipoValor;
        /// <summary>
        /// Read from the current culture when the object is created. Valor rewrites every dot and
        /// comma to this separator, and decimal.Parse reads the result with the same culture.
        /// </summary>
        private string separador = NumberFormatInfo.CurrentInfo.NumberDecimalSeparator;
		/// <summary>
		/// When true, blank or whitespace text becomes DBNull in CodCondicion, Concepto, Valor,
		/// FechaDesde and FechaHasta. When false, those setters throw instead.
		/// </summary>
		private bool permiteValoresVacios = false;
		
		public Obj_CondicionesComerciales() { } // Vacío por defecto permite ingreso de valores nulos
		public Obj_CondicionesComerciales(bool permiteValoresVacios) { this.permiteValoresVacios = permiteValoresVacios; }

        #region "Sub Procedures"
            public object CodCondicion
            {
                // Getters never return null: an unset field is replaced by DBNull.Value on its
                // first read. All getters in this class follow this pattern except Vigente.
                get { if (_CodCondicion == null) _CodCondicion = DBNull.Value; return _CodCondicion; }
                set
                {
                    int maximoPermitido = 10;
                    // The "null" text match ignores case, so "NULL" also clears the field.
                    if ((value == null || value == DBNull.Value) || value.ToString().Equals("null", StringComparison.OrdinalIgnoreCase)) _CodCondicion = DBNull.Value;
                    else if (permiteValoresVacios && value.ToString().Trim() == string.Empty) _CodCondicion = DBNull.Value;
                    else
                    {
                        if (!permiteValoresVacios && value.ToString().Trim() == string.Empty) throw new Exception("El código de la condición comercial no puede estar vacío.");

                        long aux;
                        // The trimmed text must parse as a long, so " 007 " is accepted and stored
                        // as 7.
                        if (!long.TryParse(value.ToString().Trim(), out aux)) throw new Exception("El código de la condición comercial debe ser numérico.");
                        if (aux < 0) throw new Exception("El código de la condición comercial no debe ser menor que cero.");
                        // The digit count is taken from the parsed number, so leading zeros do not
                        // count: 9999999999 passes, 10000000000 fails, and "00000000001" is stored
                        // as 1.
                        if (aux.ToString().Length > maximoPermitido) throw new Exception("El código de la condición comercial no puede tener más de " + maximoPermitido.ToString() + " dígitos.");
                        _CodCondicion = aux;
                    }
                }
            }

            public object Concepto
            {
                get { if (_Concepto == null) _Concepto = DBNull.Value; return _Concepto; }
                set
                {
                    int maximoPermitido = 100;
                    if ((value == null || value == DBNull.Value) || value.ToString().Equals("null", StringComparison.OrdinalIgnoreCase)) _Concepto = DBNull.Value;
                    else if (permiteValoresVacios && value.ToString().Trim() == string.Empty) _Concepto = DBNull.Value;
                    else
                    {
                        if (!permiteValoresVacios && value.ToString().Trim() == string.Empty) throw new Exception("El concepto de la condición comercial no puede estar vacío.");
                        // The 100-character limit is measured after trimming, and the trimmed text
                        // is what gets stored.
                        if (value.ToString().Trim().Length > maximoPermitido) throw new Exception("El concepto de la condición comercial no puede tener más de " + maximoPermitido.ToString() + " caracteres.");
                        _Concepto = value.ToString().Trim();
                    }
                }
            }

            public object CodFormato
            {
                get { if (_CodFormato == null) _CodFormato = DBNull.Value; return _CodFormato; }
                set
                {
                    int maximoPermitido = 10;
                    // Blank text clears the format here whatever permiteValoresVacios says.
                    if ((value == null || value == DBNull.Value) || value.ToString().Equals("null", StringComparison.OrdinalIgnoreCase) || value.ToString().Trim() == string.Empty) _CodFormato = DBNull.Value;
                    else if (value.ToString().Trim() == "0") _CodFormato = DBNull.Value;
                    else
                    {
                        long aux;
                        if (!long.TryParse(value.ToString().Trim(), out aux)) throw new Exception("El código de formato debe ser numérico.");
                        if (aux < 0) throw new Exception("El código de formato no debe ser menor que cero.");
                        if (aux.ToString().Length > maximoPermitido) throw new Exception("El código de formato no puede tener más de " + maximoPermitido.ToString() + " dígitos.");
                        _CodFormato = aux;
                    }
                }
            }

            public object TipoAplicacion
            {
                get { if (_TipoAplicacion == null) _TipoAplicacion = DBNull.Value; return _TipoAplicacion; }
                set
                {
                    string vacioMsg = "El tipo de aplicación no puede estar vacío.";
                    string invalidoMsg = "El tipo de aplicación seleccionado no es válido.";

                    // A real null or DBNull is rejected here, while the text "null" in any case
                    // clears the field.
                    if (value == null || value == DBNull.Value) throw new Exception(vacioMsg);
                    if (value.ToString().Equals("null", StringComparison.OrdinalIgnoreCase)) _TipoAplicacion = DBNull.Value;
                    else
                    {
                        if (value.ToString().Trim() == string.Empty) throw new Exception(vacioMsg);

                        try
                        {
                            string txt = value.ToString().Trim();
                            object en = null;

                            // Input is resolved in this order, and the first match wins: an enum
                            // instance as is, integer text naming a defined member, a member name
                            // in any case, then a member's Description attribute text in any case.
                            if (value is Listados.TipoAplicacionCondicion)
                            {
                                en = value;
                            }
                            else
                            {
                                int num;
                                // An integer that names no member does not fail here; it falls
                                // through to the name and description checks.
                                if (int.TryParse(txt, out num))
                                    if (Enum.IsDefined(typeof(Listados.TipoAplicacionCondicion), num))
                                        en = Enum.ToObject(typeof(Listados.TipoAplicacionCondicion), num);

                                if (en == null)
                                {
                                    foreach (Listados.TipoAplicacionCondicion opcion in Enum.GetValues(typeof(Listados.TipoAplicacionCondicion)))
                                    {
                                        if (string.Equals(opcion.ToString(), txt, StringComparison.OrdinalIgnoreCase))
                                        {
                                            en = opcion;
                                            break;
                                        }
                                    }
                                }

                                if (en == null)
                                {
                                    foreach (Listados.TipoAplicacionCondicion opcion in Enum.GetValues(typeof(Listados.TipoAplicacionCondicion)))
                                    {
                                        // The enum field is looked up by member name so that its
                                        // DescriptionAttribute can be read. Members without the
                                        // attribute are skipped.
                                        System.Reflection.FieldInfo fi = typeof(Listados.TipoAplicacionCondicion).GetField(opcion.ToString());
                                        if (fi != null)
                                        {
                                            System.ComponentModel.DescriptionAttribute desc = (System.ComponentModel.DescriptionAttribute)Attribute.GetCustomAttribute(fi, typeof(System.ComponentModel.DescriptionAttribute));
                                            if (desc != null && string.Equals(desc.Description, txt, StringComparison.OrdinalIgnoreCase))
                                            {
                                                en = opcion;
                                                break;
                                            }
                                        }
                                    }
                                }
                            }

                            if (en != null)
                                _TipoAplicacion = (Listados.TipoAplicacionCondicion)en;
                            else
                                throw new Exception(invalidoMsg);
                        }
                        catch (Exception ex)
                        {
                            // Messages raised by this setter pass through unchanged. Any other
                            // exception thrown inside the try is reported as an invalid choice.
                            if (ex.Message == invalidoMsg || ex.Message == vacioMsg) throw;
                            throw new Exception(invalidoMsg);
                        }
                    }
                }
            }

            public object Valor
            {
                get { if (_Valor == null) _Valor = DBNull.Value; return _Valor; }
                set
                {
                    int maximoEnteros = 10;
                    int maximoDecimales = 2;
                    string msgVacio = "El valor no puede estar vacío.";
                    string msgEnteros = "El valor no puede tener más de " + maximoEnteros.ToString() + " enteros.";
                    string msgDecimales = "El valor no puede tener más de " + maximoDecimales.ToString() + " decimales.";
                    string msgInvalido = "El valor debe ser un número válido.";
                    string msgNegativo = "El valor no puede ser menor que cero.";

                    // A null, DBNull or "null" input clears the value whatever
                    // permiteValoresVacios says.
                    if ((value == null || value == DBNull.Value) || value.ToString().Equals("null", StringComparison.OrdinalIgnoreCase)) _Valor = DBNull.Value;
                    else if (permiteValoresVacios && value.ToString().Trim() == string.Empty) _Valor = DBNull.Value;
                    else
                    {
                        if (!permiteValoresVacios && value.ToString().Trim() == string.Empty) throw new Exception(msgVacio);

                        string vstr = value.ToString().Trim();
                        string sign = string.Empty;
                        // The sign is held apart so the digit counts below see only digits and
                        // separators. For example, "-12" gives vstr "12" and sign "-".
                        if (vstr.StartsWith("-"))
                        {
                            vstr = vstr.Replace("-", "");
                            sign = "-";
                        }
                        // A dot or comma becomes the culture's separator. On an es-CL
                        // machine ("," separator), "1.234,5" becomes "1,234,5": the integer part
                        // has 1 digit and the decimal part has 3, so the input is rejected for
                        // having too many decimals.
                        vstr = Regex.Replace(vstr, @"[.,]", separador);
                        // Only the first two pieces are measured. On a "." culture, "1234567.89"
                        // has 7 integer and 2 decimal digits and passes, while "12.345" has 3
                        // decimals and is rejected. A third piece, as in "1.2.3", is left for
                        // decimal.Parse to refuse.
                        string[] part = vstr.Split(separador.ToCharArray());
                        int lenInt = 0;
                        int lenDec = 0;
                        if (part.GetLength(0) > 0) lenInt = part[0].Length;
                        if (part.GetLength(0) > 1) lenDec = part[1].Length;
                        // Leading zeros count as integer digits here, so "00000000001" (11
                        // characters) is rejected.
                        if (lenInt > maximoEnteros) throw new Exception(msgEnteros);
                        if (lenDec > maximoDecimales) throw new Exception(msgDecimales);
                        try
                        {
                            // Any FormatException becomes msgInvalido. msgNegativo is thrown
                            // inside the try but still reaches the caller, because only
                            // FormatException is caught. For example, "-5" parses to -5 and is
                            // rejected, while "-0" parses to 0 and is stored.
                            decimal dVal = decimal.Parse(sign + vstr);
                            if (dVal < 0) throw new Exception(msgNegativo);
                            _Valor = dVal;
                        }
                        catch (FormatException) { throw new Exception(msgInvalido); }
                    }
                }
            }

            public object TipoValor
            {
                get { if (_TipoValor == null) _TipoValor = DBNull.Value; return _TipoValor; }
                set
                {
                    string vacioMsg = "El tipo de valor no puede estar vacío.";
                    string invalidoMsg = "El tipo de valor no es un valor válido para TipoValor.";

                    // Unlike TipoAplicacion, null and DBNull clear the value here instead of
                    // throwing.
                    if ((value == null || value == DBNull.Value) || value.ToString().Equals("null", StringComparison.OrdinalIgnoreCase)) _TipoValor = DBNull.Value;
                    else
                    {
                        if (value.ToString().Trim() == string.Empty) throw new Exception(vacioMsg);
                        try
                        {
                            string txt = value.ToString().Trim();
                            object en = null;

                            // Uses the same resolution order as TipoAplicacion: an enum instance,
                            // a defined integer, a member name, then Description text, each match
                            // ignoring case.
                            if (value is Listados.TipoValor)
                            {
                                en = value;
                            }
                            else
                            {
                                int num;
                                if (int.TryParse(txt, out num))
                                    if (Enum.IsDefined(typeof(Listados.TipoValor), num))
                                        en = Enum.ToObject(typeof(Listados.TipoValor), num);

                                if (en == null)
                                {
                                    foreach (Listados.TipoValor opcion in Enum.GetValues(typeof(Listados.TipoValor)))
                                    {
                                        if (string.Equals(opcion.ToString(), txt, StringComparison.OrdinalIgnoreCase))
                                        {
                                            en = opcion;
                                            break;
                                        }
                                    }
                                }

                                if (en == null)
                                {
                                    foreach (Listados.TipoValor opcion in Enum.GetValues(typeof(Listados.TipoValor)))
                                    {
                                        System.Reflection.FieldInfo fi = typeof(Listados.TipoValor).GetField(opcion.ToString());
                                        if (fi != null)
                                        {
                                            System.ComponentModel.DescriptionAttribute desc = (System.ComponentModel.DescriptionAttribute)Attribute.GetCustomAttribute(fi, typeof(System.ComponentModel.DescriptionAttribute));
                                            if (desc != null && string.Equals(desc.Description, txt, StringComparison.OrdinalIgnoreCase))
                                            {
                                                en = opcion;
                                                break;
                                            }
                                        }
                                    }
                                }
                            }

                            if (en != null)
                                _TipoValor = (Listados.TipoValor)en;
                            else
                                throw new Exception(invalidoMsg);
                        }
                        catch (Exception ex)
                        {
                            // Messages raised by this setter pass through unchanged. Anything else
                            // thrown inside the try becomes invalidoMsg.
                            if (ex.Message == invalidoMsg || ex.Message == vacioMsg) throw;
                            throw new Exception(invalidoMsg);
                        }
                    }
                }
            }

        public object FechaDesde
        {
            get { if (_FechaDesde == null) _FechaDesde = DBNull.Value; return _FechaDesde; }
            set
            {
                if (value == null || value == DBNull.Value || value.ToString().Equals("null", StringComparison.OrdinalIgnoreCase)) _FechaDesde = DBNull.Value;
                else if (permiteValoresVacios && value.ToString().Trim() == string.Empty) _FechaDesde = DBNull.Value;
                else
                {
                    // Blank text gets its own message here, before any parsing is attempted.
                    if (!permiteValoresVacios && value.ToString().Trim() == string.Empty) throw new Exception("La fecha desde no puede estar vacía.");
                    // Text typed dd-mm-aaaa is read day first in any culture. .Date drops the
                    // time part, so the range comparison works on whole days.
                    try { _FechaDesde = Util.Utilidades.LeerFecha(value).Date; }
                    catch { throw new Exception("El formato de la fecha desde es incorrecto."); }
                }
            }
        }

        public object FechaHasta
        {
            get { if (_FechaHasta == null) _FechaHasta = DBNull.Value; return _FechaHasta; }
            set
            {
                if (value == null || value == DBNull.Value || value.ToString().Equals("null", StringComparison.OrdinalIgnoreCase)) _FechaHasta = DBNull.Value;
                else if (permiteValoresVacios && value.ToString().Trim() == string.Empty) _FechaHasta = DBNull.Value;
                else
                {
                    if (!permiteValoresVacios && value.ToString().Trim() == string.Empty) throw new Exception("La fecha hasta no puede estar vacía.");
                    try
                    {
                        // Both dates are cut to midnight. A hasta on the same day as desde is
                        // therefore accepted, and a hasta one day earlier throws.
                        DateTime fh = Util.Utilidades.LeerFecha(value).Date;
                        // The comparison runs only if FechaDesde already holds a date; otherwise
                        // any parseable hasta is stored.
                        if (_FechaDesde != null && _FechaDesde != DBNull.Value)
                        {
                            DateTime fd = Convert.ToDateTime(_FechaDesde).Date;
                            if (fh < fd) throw new Exception("La fecha hasta no puede ser menor que la fecha desde.");
                        }
                        _FechaHasta = fh;
                    }
                    catch (Exception ex)
                    {
                        // The range error is recognised by part of its message and rethrown
                        // unchanged. Every other failure, including LeerFecha and
                        // Convert.ToDateTime errors, becomes the format message.
                        if (ex.Message.Contains("menor que la fecha desde")) throw;
                        throw new Exception("El formato de la fecha hasta es incorrecto.");
                    }
                }
            }
        }

        public object Vigente
        {
            // An unset field reads as true, but assigning null, DBNull or blank text stores false.
            // DBNull.Value.ToString() is empty, so blank text and DBNull take the same branch.
            get { if (_Vigente == null) _Vigente = true; return _Vigente; }
            set
            {
                if (value == null || value == DBNull.Value || value.ToString().Trim() == string.Empty) _Vigente = false;
                else
                {
                    // bool.Parse accepts only "true" or "false", in any case and with surrounding
                    // spaces. Text such as "1" or "si" raises the format error.
                    try { _Vigente = bool.Parse(value.ToString()); }
                    catch { throw new Exception("El formato de vigencia es incorrecto."); }
                }
            }
        }
        #endregion
    }
}
