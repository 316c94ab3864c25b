using System;

namespace Obj_Produccion
{
    /// <summary>
    /// Holds a week of the year. Both values are kept as text without leading zeros.
    /// </summary>
    public class Obj_Tiempo
    {
        private object _NumeroSemana = null;
        public object NumeroSemana // string
        {
            set { _NumeroSemana = Validar(value, "El número de semana", 2); }
            get
            {
                if (_NumeroSemana == null) _NumeroSemana = DBNull.Value;
                return _NumeroSemana;
            }
        }

        private object _Anio = null;
        public object Anio // string
        {
            set { _Anio = Validar(value, "El año", 4); }
            get
            {
                if (_Anio == null) _Anio = DBNull.Value;
                return _Anio;
            }
        }

        /// <summary>
        /// The rules both fields share: null, DBNull and "null" give DBNull.Value; otherwise a
        /// non-negative whole number of at most intMaxDigitos digits, returned as text.
        /// </summary>
        private static object Validar(object value, string campo, int intMaxDigitos)
        {
            if (value == null) return DBNull.Value;
            if (value.ToString().Equals("null") || value == DBNull.Value) return DBNull.Value;
            if (value.ToString() == String.Empty) throw new Exception(campo + " no puede estar vacío.");
            short shValor = 0;
            if (!short.TryParse(value.ToString().Trim(), out shValor)) throw new Exception(campo + " debe ser numérico y entero.");
            if (shValor < 0) throw new Exception(campo + " no debe ser menor que cero.");
            if (shValor.ToString().Length > intMaxDigitos) throw new Exception(campo + " no puede tener más de " + intMaxDigitos.ToString() + " dígitos.");
            return shValor.ToString();
        }
    }
}
