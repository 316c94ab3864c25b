/*
 * Keeps one submission code as a boxed long or as DBNull.Value, so a reader never gets null. The
 * setter turns null, DBNull.Value and the text "null" into DBNull.Value, and rejects anything else
 * that is not a non-negative whole number of at most 18 digits.
 */
using System;

namespace Obj_Produccion
{
    /// <summary>
    /// Holds the code of one DTE submission to the SII.
    /// </summary>
    public class Obj_EnvioDTE
    {
        private object _CodEnvioDTE;

        public object CodEnvioDTE
        {
            get
            {
                if (_CodEnvioDTE is null)
                    _CodEnvioDTE = DBNull.Value;
                return _CodEnvioDTE;
            }

            set
            {
                // A long can have 19 digits, so a 19-digit code parses but still fails the length
                // check.
                int longInt = 18;
                if (value is null)
                    _CodEnvioDTE = DBNull.Value;
                else if (value.ToString().Equals("null") || value == DBNull.Value)
                    _CodEnvioDTE = DBNull.Value;
                else
                {
                    // DBNull.Value.ToString() is empty, which is why the DBNull test above must
                    // come first. Text of only spaces is not empty here, so it reaches TryParse
                    // and fails as non-numeric.
                    if (value.ToString() == string.Empty)
                        throw new Exception("El código del envío DTE no puede estar vacío.");
                    long num = 0;
                    if (!long.TryParse(value.ToString().Trim(), out num))
                        throw new Exception("El código del envío DTE debe ser numérico y entero.");
                    if (num < 0)
                        throw new Exception("El código del envío DTE no debe ser menor que cero.");
                    if (num.ToString().Length > longInt)
                        throw new Exception("El código del envío DTE no puede tener más de " + longInt.ToString() + " dígitos.");
                    // "0042" is stored as 42L.
                    _CodEnvioDTE = num;
                }
            }
        }
    }
}
