/*
 * Holds one nutrient record. Each column is an object that reads as DBNull.Value when unset,
 * except the two flags, which read false. The permiteValoresVacios flag, fixed at construction,
 * decides how several setters treat empty text. When it is true, empty text becomes DBNull.Value
 * for the code, category and quantity, and an empty string for the description and unit. When it
 * is false, an empty code, description, unit or quantity throws, while an empty category is stored
 * as an empty string. Text lengths are checked before trimming. getDTComposicionNutricional does
 * not read any field and only returns an empty table layout.
 */
using System;
using System.Data;

namespace Obj_Produccion
{
    public class Obj_Nutrientes
    {
        /// <summary>
        /// Decimal separator of the current culture at construction. Cantidad rewrites "." and ","
        /// into it before counting digits.
        /// </summary>
        string separador = System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator;

        private Object _CodNutriente;
        private Object _Nutriente;
        private Object _UnidadMedida;
        private Object _Categoria;
        private Object _Vigente;
        private Object _Cantidad;
        private Object _NombreUSDA;
        private Object _Imprimir;
        /// <summary>
        /// False unless the second constructor sets it. It changes how CodNutriente, Nutriente,
        /// UnidadMedida, Categoria and Cantidad treat empty text.
        /// </summary>
        bool permiteValoresVacios = false;

        public Obj_Nutrientes() { }
        public Obj_Nutrientes(bool permiteValoresVacios)
        {
            this.permiteValoresVacios = permiteValoresVacios;
        }

        public Object CodNutriente
        {
            get { if (_CodNutriente == null) _CodNutriente = System.DBNull.Value; return _CodNutriente; }
            set
            {
                int max_int_digits = 5;

                // With permiteValoresVacios set, empty text clears the code instead of throwing.
                if (value == null) _CodNutriente = System.DBNull.Value; else if (value.ToString().Equals("null") | value == System.DBNull.Value) _CodNutriente = System.DBNull.Value; else if (permiteValoresVacios & value.ToString() == string.Empty) _CodNutriente = System.DBNull.Value; else
                {
                    // Without the flag, empty text throws. Whitespace-only text reaches the parse
                    // and fails with the numeric message.
                    if (!permiteValoresVacios & value.ToString() == string.Empty) throw new Exception("El código del nutriente no puede estar vacío."); Int16 n = 0;
                    if (!Int16.TryParse(value.ToString().Trim(), out n)) throw new Exception("El código del nutriente debe ser numérico, entero y menor a 32000");
                    // As in the note line number, negatives are refused and an accepted code is
                    // stored as a boxed Int32.
                    if (n < 0) throw new Exception("El código del nutriente no debe ser menor que cero."); if (n.ToString().Length > max_int_digits) throw new Exception("El código del nutriente no puede tener más de " + max_int_digits.ToString() + " dígitos."); this._CodNutriente = (Int32)n;
                }
            }
        }

        public Object Nutriente
        {
            get { if (_Nutriente == null) _Nutriente = System.DBNull.Value; return _Nutriente; }
            set
            {
                int max_int_digits = 100;

                // There is no branch here that turns empty text into DBNull.Value.
                if (value == null) _Nutriente = System.DBNull.Value; else if (value.ToString().Equals("null") | value == System.DBNull.Value) _Nutriente = System.DBNull.Value; else
                {
                    // With permiteValoresVacios set, empty text passes and is stored as an empty
                    // string.
                    if (!permiteValoresVacios & value.ToString() == string.Empty) throw new Exception("La descripción del nutriente no puede estar vacía.");
                    if (value.ToString().Length > max_int_digits) throw new Exception("La descripción del nutriente no puede tener más de " + max_int_digits.ToString() + " carácteres");
                    this._Nutriente = value.ToString().Trim();
                }
            }
        }

        public Object UnidadMedida
        {
            get { if (_UnidadMedida == null) _UnidadMedida = System.DBNull.Value; return _UnidadMedida; }
            set
            {
                int max_int_digits = 20;

                if (value == null) _UnidadMedida = System.DBNull.Value; else if (value.ToString().Equals("null") | value == System.DBNull.Value) _UnidadMedida = System.DBNull.Value; else
                {
                    // With permiteValoresVacios set, an empty unit is stored as an empty string,
                    // as in Nutriente.
                    if (!permiteValoresVacios & value.ToString() == string.Empty) throw new Exception("La unidad de medida no puede estar vacía.");
                    if (value.ToString().Length > max_int_digits) throw new Exception("La unidad de medida no puede tener más de " + max_int_digits.ToString() + " carácteres");
                    this._UnidadMedida = value.ToString().Trim();
                }
            }
        }

        public Object NombreUSDA
        {
            get { if (_NombreUSDA == null) _NombreUSDA = System.DBNull.Value; return _NombreUSDA; }
            set
            {
                int max_int_digits = 100;

                // An empty USDA name always becomes DBNull.Value, whatever the flag says.
                if (value == null) _NombreUSDA = System.DBNull.Value; else if (value.ToString().Equals("null") | value == System.DBNull.Value) _NombreUSDA = System.DBNull.Value; else if (value.ToString() == string.Empty) _NombreUSDA = System.DBNull.Value; else
                {
                    if (value.ToString().Length > max_int_digits) throw new Exception("El nombre de USDA no puede tener más de " + max_int_digits.ToString() + " carácteres");
                    this._NombreUSDA = value.ToString().Trim();
                }
            }
        }

        public Object Categoria
        {
            get { if (_Categoria == null) _Categoria = System.DBNull.Value; return _Categoria; }
            set
            {
                int max_int_digits = 50;

                // With the flag set, empty text becomes DBNull.Value. Without it, empty text
                // passes the length check and is stored as an empty string.
                if (value == null) _Categoria = System.DBNull.Value; else if (value.ToString().Equals("null") | value == System.DBNull.Value) _Categoria = System.DBNull.Value; else if (permiteValoresVacios & value.ToString() == string.Empty) _Categoria = System.DBNull.Value; else
                {
                    if (value.ToString().Length > max_int_digits) throw new Exception("La categoría del nutriente no puede tener más de " + max_int_digits.ToString() + " carácteres");
                    this._Categoria = value.ToString().Trim();
                }
            }
        }
        public Object Vigente
        {
            // An unset flag reads as false, not DBNull.Value.
            get { if (_Vigente == null) _Vigente = false; return _Vigente; }
            set
            {
                // Null and empty text give false. DBNull.Value also gives false, because its
                // ToString() is empty.
                if (value == null) _Vigente = false; else if (value.ToString() == string.Empty) _Vigente = false; else
                {
                    // Boolean.Parse accepts "true" or "false" in any case. Text such as "1" or
                    // "si" throws and is reported with the format message.
                    try { _Vigente = Boolean.Parse(value.ToString()); }
                    catch { throw new Exception("El formato de la vigencia del nutriente es incorrecto."); }
                }
            }
        }

        public Object Cantidad
        {
            get { if (_Cantidad == null) _Cantidad = System.DBNull.Value; return _Cantidad; }
            set
            {
                int cant_int_digits = 0;
                int cant_dec_digits = 0;

                // Quantity allows up to 12 integer digits and 6 decimals. With "," as the
                // separator, "0.000125" gives 1 and 6 and passes, while a seventh decimal is
                // rejected.
                int max_int_digits = 12;
                int max_dec_digits = 6;

                string emptyCantidad_exceptionStr = "La cantidad de nutrientes no puede estar vacía.";
                string intOverflow_exceptionStr = "La cantidad de nutrientes no puede tener más de " + max_int_digits.ToString() + " enteros.";
                string decOverflow_exceptionStr = "La cantidad de nutrientes no puede tener más de " + max_dec_digits.ToString() + " decimales";
                string invalidCantidad_exceptionStr = "La cantidad de nutrientes debe ser numérica.";
                string invalidCantidadLessThanZero_exceptionStr = "La cantidad de nutrientes no puede ser menor que cero.";

                // With the flag set, empty text clears the quantity. Otherwise the next line
                // throws on it.
                if (value == null) _Cantidad = System.DBNull.Value; else if (value.ToString().Equals("null") | value == System.DBNull.Value) _Cantidad = System.DBNull.Value; else if (permiteValoresVacios & value.ToString() == string.Empty) _Cantidad = System.DBNull.Value; else
                {
                    if (!permiteValoresVacios & value.ToString() == string.Empty) throw new Exception(emptyCantidad_exceptionStr);

                    // Every dash is removed and one is put back before parsing, so any negative
                    // input ends with the less-than-zero message.
                    string neg = string.Empty;
                    if (value.ToString().StartsWith("-"))
                    {
                        value = value.ToString().Replace("-", "");
                        neg = "-";
                    }

                    value = System.Text.RegularExpressions.Regex.Replace(value.ToString(), @"[.,]", separador);//reemplazo el delimitador de decimales correspondiente
                    string[] temp = value.ToString().Split(separador.ToCharArray());
                    if (temp.GetLength(0) > 0) cant_int_digits = temp[0].Length;
                    if (temp.GetLength(0) > 1) cant_dec_digits = temp[1].Length;

                    if (cant_int_digits > max_int_digits) throw new Exception(intOverflow_exceptionStr);
                    if (cant_dec_digits > max_dec_digits) throw new Exception(decOverflow_exceptionStr);

                    try
                    {
                        // The less-than-zero exception is not a FormatException, so it escapes the
                        // catch unchanged.
                        decimal d = decimal.Parse(neg + value.ToString());
                        if (d < decimal.Zero) throw new Exception(invalidCantidadLessThanZero_exceptionStr);
                        _Cantidad = d;
                    }
                    catch (FormatException) { throw new Exception(invalidCantidad_exceptionStr); }
                }
            }
        }

        public Object Imprimir
        {
            // An unset print flag reads as false.
            get { if (_Imprimir == null) _Imprimir = false; return _Imprimir; }
            set
            {
                if (value == null) _Imprimir = false; else if (value.ToString() == string.Empty) _Imprimir = false; else
                {
                    // Same parsing as Vigente: only "true" or "false" in any case are accepted.
                    try { _Imprimir = Boolean.Parse(value.ToString()); }
                    catch { throw new Exception("El formato de del indicador de impresión es incorrecto."); }
                }
            }
        }

        /// <summary>
        /// Builds a new table on each call, with nine string columns and no rows. It takes nothing
        /// from this object's fields, so the caller must fill it.
        /// </summary>
        public DataTable getDTComposicionNutricional()
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("Código Material", typeof(string));
            dt.Columns.Add("Código Derivado", typeof(string));
            dt.Columns.Add("Código Producto", typeof(string));
            dt.Columns.Add("Producto", typeof(string));
            dt.Columns.Add("Código Nutriente", typeof(string));
            dt.Columns.Add("Nutriente", typeof(string));
            dt.Columns.Add("Unidad Medida", typeof(string));
            dt.Columns.Add("Cantidad", typeof(string));
            dt.Columns.Add("URL Info Nutricional", typeof(string));
            return dt;
        }
    }
}
