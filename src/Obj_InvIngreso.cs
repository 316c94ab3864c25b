/*
 * Keeps one inventory-entry code as a boxed long or as DBNull.Value. The flag is fixed at
 * construction and decides whether empty text is rejected or stored as DBNull.Value. Null,
 * DBNull.Value and the text "null" always clear the code. Any other text must be a non-negative
 * whole number of at most 18 digits.
 */
using System;

namespace Obj_Produccion
{
    /// <summary>
    /// Holds the code of one inventory entry. With permiteValoresVacios an empty code is stored
    /// as DBNull.Value instead of being rejected.
    /// </summary>
    public class Obj_InvIngreso
    {
        private object _CodIngreso;
        /// <summary>
        /// Only the constructor sets this flag. The parameterless constructor leaves it false, so
        /// empty text throws.
        /// </summary>
        private bool permiteValoresVacios = false;

        public Obj_InvIngreso() { }
        public Obj_InvIngreso(bool permiteValoresVacios) { this.permiteValoresVacios = permiteValoresVacios; }

        public object CodIngreso
        {
            get
            {
                if (_CodIngreso is null)
                    _CodIngreso = DBNull.Value;
                return _CodIngreso;
            }

            set
            {
                int longInt = 18;
                if (value is null)
                    _CodIngreso = DBNull.Value;
                else if (value.ToString().Equals("null") || value == DBNull.Value)
                    _CodIngreso = DBNull.Value;
                else if (permiteValoresVacios && value.ToString() == string.Empty)
                    _CodIngreso = DBNull.Value;
                else
                {
                    if (value.ToString() == string.Empty)
                        throw new Exception("El código del ingreso no puede estar vacío.");
                    long num = 0;
                    if (!long.TryParse(value.ToString().Trim(), out num))
                        throw new Exception("El código del ingreso debe ser numérico y entero.");
                    if (num < 0)
                        throw new Exception("El código del ingreso no debe ser menor que cero.");
                    // A 19-digit value that fits in a long still throws here.
                    if (num.ToString().Length > longInt)
                        throw new Exception("El código del ingreso no puede tener más de " + longInt.ToString() + " dígitos.");
                    _CodIngreso = num;
                }
            }
        }
    }
}
