using System;
using System.Globalization;
using System.Threading;
using Obj_Produccion;

// What an invoice screen does with what the user typed: each setter checks the text and keeps
// the normalised value, or throws an exception whose message is shown to the user.
class Program
{
    static void Main()
    {
        Thread.CurrentThread.CurrentCulture = new CultureInfo("es-CL");

        Obj_Cliente cliente = new Obj_Cliente();
        cliente.RazonSocial = "Alimentos del Sur Ltda.";
        cliente.RutCompleto = "12.345.678-5";
        cliente.ValidarRut();
        Console.WriteLine("Cliente: " + cliente.RazonSocial + ", RUT " + cliente.Rut + "-" + cliente.Dv);

        Obj_Factura factura = new Obj_Factura();
        factura.TipoDT = "Factura electrónica";
        factura.FormaPago = "Crédito";
        factura.DiasCredito = "30";
        factura.TipoDespacho = "1";
        Obj_Factura_DetalleFactura linea = new Obj_Factura_DetalleFactura();
        linea.Descripcion = "Pollo asado 1 Kg";
        linea.Cantidad = "12,5";
        linea.PrecioUnitarioNeto = "3990";
        factura.DetallesFactura.Add(linea);
        Console.WriteLine("Factura: tipo " + factura.TipoDT + ", " + factura.FormaPago + " a " + factura.DiasCredito
            + " días, despacho " + factura.TipoDespacho);
        Console.WriteLine("Detalle: " + linea.Cantidad + " x " + linea.Descripcion + " a $" + linea.PrecioUnitarioNeto);

        try
        {
            linea.Descripcion = "";
        }
        catch (Exception ex)
        {
            Console.WriteLine("Entrada rechazada: " + ex.Message);
        }
    }
}
