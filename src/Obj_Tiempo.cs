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
            set
            {
                int intMaxDigitos = 2;
                if (value == null) _NumeroSemana = DBNull.Value;
                else if (value.ToString().Equals("null") || value == DBNull.Value) _NumeroSemana = DBNull.Value;
                else
                {
                    if (value.ToString() == String.Empty) throw new Exception("El número de semana no puede estar vacío.");
                    short shValor = 0;
                    if (!short.TryParse(value.ToString().Trim(), out shValor)) throw new Exception("El número de semana debe ser numérico y entero.");
                    if (shValor < 0) throw new Exception("El número de semana no debe ser menor que cero.");
                    if (shValor.ToString().Length > intMaxDigitos) throw new Exception("El número de semana no puede tener más de " + intMaxDigitos.ToString() + " dígitos.");
                    _NumeroSemana = shValor.ToString();
                }
            }
            get
            {
                if (_NumeroSemana == null) _NumeroSemana = DBNull.Value;
                return _NumeroSemana;
            }
        }

        private object _Anio = null;
        public object Anio // string
        {
            set
            {
                int intMaxDigitos = 4;
                if (value == null) _Anio = DBNull.Value;
                else if (value.ToString().Equals("null") || value == DBNull.Value) _Anio = DBNull.Value;
                else
                {
                    if (value.ToString() == String.Empty) throw new Exception("El año no puede estar vacío.");
                    short shValor = 0;
                    if (!short.TryParse(value.ToString().Trim(), out shValor)) throw new Exception("El año debe ser numérico y entero.");
                    if (shValor < 0) throw new Exception("El año no debe ser menor que cero.");
                    if (shValor.ToString().Length > intMaxDigitos) throw new Exception("El año no puede tener más de " + intMaxDigitos.ToString() + " dígitos.");
                    _Anio = shValor.ToString();
                }
            }
            get
            {
                if (_Anio == null) _Anio = DBNull.Value;
                return _Anio;
            }
        }
    }
}
