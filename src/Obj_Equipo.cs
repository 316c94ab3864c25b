/*
 * Keeps one equipment code as a boxed int or as DBNull.Value. The setter accepts only a
 * non-negative whole number in the short range, and the getter replaces a never-set null with
 * DBNull.Value.
 */
using System;

namespace Obj_Produccion
{
    /// <summary>
    /// Holds the code of one production equipment.
    /// </summary>
    public class Obj_Equipo
    {
        private object _CodEquipo = null;
        public object CodEquipo
        {
            set
            {
                if (value == null) _CodEquipo = DBNull.Value;
                else if (value.ToString().Equals("null") || value == DBNull.Value) _CodEquipo = DBNull.Value;
                else
                {
                    if (value.ToString() == String.Empty) throw new Exception("El código del equipo no puede estar vacío.");
                    short shValor = 0;
                    // A code outside the short range, such as 40000, fails TryParse and gets this
                    // message. There is no digit-count check.
                    if (!short.TryParse(value.ToString().Trim(), out shValor)) throw new Exception("El código del equipo debe ser numérico, entero y menor a 32000");
                    if (shValor < 0) throw new Exception("El código del equipo no debe ser menor que cero.");
                    // The value is widened to int before boxing, so a reader must unbox it as int,
                    // not short.
                    _CodEquipo = (int)shValor;
                }
            }
            get
            {
                if (_CodEquipo == null) _CodEquipo = DBNull.Value;
                return _CodEquipo;
            }
        }
    }
}
