using System;
using System.Data;

namespace Util
{
    /// <summary>
    /// Converts amounts between units of measure with a conversion table of columns
    /// UNIDAD_ORIGEN, UNIDAD_DESTINO and FACTOR: the row ("Kg", "Gr", 1000) means 1 Kg = 1000 Gr.
    /// </summary>
    public class S_Convertir
    {
        public decimal convertirUnidadMedida(DataTable conversiones, string cantidad, string unidadOrigen, string unidadDestino)
        {
            decimal valor = decimal.Parse(cantidad);
            if (unidadOrigen == unidadDestino)
                return valor;
            foreach (DataRow fila in conversiones.Rows)
            {
                if (fila["UNIDAD_ORIGEN"].ToString() == unidadOrigen && fila["UNIDAD_DESTINO"].ToString() == unidadDestino)
                    return valor * Convert.ToDecimal(fila["FACTOR"]);
            }
            throw new Exception("No existe una conversión de " + unidadOrigen + " a " + unidadDestino + ".");
        }
    }
}
