/*
 * Tests the production-side models: orders, production runs, menus, nutrients, operators and
 * calendar days. Each test assigns strings and checks the type each getter returns, whether long,
 * int, decimal, DateTime, string or DBNull. It also checks the message Error returns for refused
 * input. The order and nutrient tests also check the column layout of the empty DataTable their
 * methods return.
 */
using System;
using System.Data;
using System.Linq;
using Xunit;

namespace Obj_Produccion.Tests
{
    public class ProduccionTests : Cultura
    {
        [Fact]
        public void Pedido_GuardaLaLineaYDaLaTablaDelDetalle()
        {
            // CodPedido parses as a long and CodFormato as an int, and an empty PrecioLista is
            // stored as DBNull.
            Obj_Pedido pedido = new Obj_Pedido();
            pedido.CodPedido = "1500";
            pedido.CodFormato = "320";
            pedido.Cantidad = "25.5";
            pedido.FechaDespacho = "10-04-2026";
            pedido.PrecioLista = "";
            pedido.PuntoConsumo = "Casino Planta Norte";
            pedido.RSCliente = "Alimentos del Sur Ltda.";
            Assert.Equal(1500L, pedido.CodPedido);
            Assert.Equal(320, pedido.CodFormato);
            Assert.Equal(25.5m, pedido.Cantidad);
            Assert.Equal(new DateTime(2026, 4, 10), pedido.FechaDespacho);
            Assert.Equal(DBNull.Value, pedido.PrecioLista);
            Assert.Equal("Casino Planta Norte", pedido.PuntoConsumo);

            // Cantidad is required and must not be negative; a leading space and a plus sign are
            // accepted.
            Assert.Equal("La cantidad no puede estar vacía.", Error(() => pedido.Cantidad = ""));
            Assert.Equal("La cantidad no puede ser menor que cero.", Error(() => pedido.Cantidad = "-3"));
            pedido.Cantidad = " 5";
            pedido.PrecioLista = "+990";
            Assert.Equal(5m, pedido.Cantidad);
            Assert.Equal(990m, pedido.PrecioLista);
            // 31-02 has the right shape but no such day exists, so it is refused with the format
            // message.
            Assert.Equal("La fecha de despacho debe estar en formato dd-mm-aaaa", Error(() => pedido.FechaDespacho = "31-02-2026"));
            // CodFormato must fit an int, as the message's bound of 2147 million shows.
            Assert.Equal("El código del formato debe ser numérico, entero y menor a 2147 millones", Error(() => pedido.CodFormato = "A1"));
            Assert.Equal("La razón social del cliente no puede estar vacía.", Error(() => pedido.RSCliente = ""));

            // The table has these ten columns in this order and no rows, although the order's
            // fields were set, so these assignments do not add rows.
            DataTable detalle = pedido.getDTDetallePedido();
            Assert.Equal(new[] { "Código Formato", "Código Pedido", "Equipo", "Cantidad", "Fecha Consumo", "Fecha Despacho",
                "Fecha Producción", "Precio Lista", "Adicional Número", "Orden Compra" },
                detalle.Columns.Cast<DataColumn>().Select(c => c.ColumnName));
            Assert.Equal(0, detalle.Rows.Count);
        }

        [Fact]
        public void Produccion_UsaLasReglasDeEquipoSemanaPedidoYFormato()
        {
            Obj_Produccion produccion = new Obj_Produccion();
            // CodEquipo is trimmed and parsed; the literal text null stores DBNull, while an empty
            // string is refused.
            produccion.CodEquipo = " 12 ";
            // NumeroSemana and Anio come back as strings without leading zeros, so 07 reads 7.
            produccion.NumeroSemana = "07";
            produccion.Anio = "2026";
            produccion.CodPedido = "1500";
            produccion.CodFormato = "320";
            produccion.CantidadKilos = "150,25";
            Assert.Equal(12, produccion.CodEquipo);
            Assert.Equal("7", produccion.NumeroSemana);
            Assert.Equal("2026", produccion.Anio);
            Assert.Equal(1500L, produccion.CodPedido);
            Assert.Equal(320, produccion.CodFormato);
            Assert.Equal(150.25m, produccion.CantidadKilos);
            produccion.CodEquipo = "null";
            produccion.NumeroSemana = DBNull.Value;
            Assert.Equal(DBNull.Value, produccion.CodEquipo);
            Assert.Equal(DBNull.Value, produccion.NumeroSemana);

            Assert.Equal("El código del equipo no puede estar vacío.", Error(() => produccion.CodEquipo = ""));
            Assert.Equal("El código del equipo debe ser numérico, entero y menor a 32000", Error(() => produccion.CodEquipo = "A"));
            Assert.Equal("El código del equipo no debe ser menor que cero.", Error(() => produccion.CodEquipo = "-1"));
            // The week allows two digits and the year four, and a negative week is refused too.
            Assert.Equal("El número de semana no puede tener más de 2 dígitos.", Error(() => produccion.NumeroSemana = "123"));
            Assert.Equal("El número de semana no debe ser menor que cero.", Error(() => produccion.NumeroSemana = "-1"));
            Assert.Equal("El año no puede estar vacío.", Error(() => produccion.Anio = ""));
            Assert.Equal("El año debe ser numérico y entero.", Error(() => produccion.Anio = "dos mil"));
            Assert.Equal("El año no puede tener más de 4 dígitos.", Error(() => produccion.Anio = "20260"));
            Assert.Equal("El código del pedido debe ser numérico y entero.", Error(() => produccion.CodPedido = "P-1"));
            // CantidadKilos allows two decimals with a comma separator; Batch is a decimal read
            // after trimming.
            Assert.Equal("La cantidad de kilos no puede tener más de 2 decimales", Error(() => produccion.CantidadKilos = "1,234"));
            produccion.CantidadKilos = "+150";
            produccion.Batch = " 3";
            Assert.Equal(150m, produccion.CantidadKilos);
            Assert.Equal(3m, produccion.Batch);
        }

        [Fact]
        public void Minuta_GuardaMesAnioYCosto()
        {
            Obj_Minuta minuta = new Obj_Minuta();
            // CodMinuta and Mes come back as strings without leading zeros.
            minuta.CodMinuta = "007";
            minuta.Mes = "03";
            minuta.Anio = "2026";
            // Here the dot is a decimal separator: 1234.56 is accepted, and 1.234 fails for having
            // three decimals.
            minuta.CostoGranel = "1234.56";
            // Alternativa is optional and stores DBNull when empty, while TipoPlato is required.
            minuta.Alternativa = "";
            minuta.TipoPlato = "Fondo";
            Assert.Equal("7", minuta.CodMinuta);
            Assert.Equal("3", minuta.Mes);
            Assert.Equal("2026", minuta.Anio);
            Assert.Equal(1234.56m, minuta.CostoGranel);
            Assert.Equal(DBNull.Value, minuta.Alternativa);

            Assert.Equal("El mes de la minuta no puede estar vacío", Error(() => minuta.Mes = ""));
            Assert.Equal("El mes de la minuta debe ser numérico", Error(() => minuta.Mes = "ab"));
            Assert.Equal("El costo de la ración no puede tener más de 2 decimales", Error(() => minuta.CostoGranel = "1.234"));
            Assert.Equal("Debe ingresar un valor para el tipo de plato.", Error(() => minuta.TipoPlato = ""));
        }

        [Fact]
        public void Nutrientes_ValidanYDanLaTablaDeComposicion()
        {
            Obj_Nutrientes nutriente = new Obj_Nutrientes();
            nutriente.CodNutriente = "208";
            nutriente.Nutriente = "Energía";
            nutriente.UnidadMedida = "kcal";
            // Cantidad keeps up to six decimals: 123,456789 passes, and a seventh decimal fails.
            nutriente.Cantidad = "123,456789";
            // NombreUSDA is optional, so empty text becomes DBNull.
            nutriente.NombreUSDA = "";
            Assert.Equal(208, nutriente.CodNutriente);
            Assert.Equal("Energía", nutriente.Nutriente);
            Assert.Equal(123.456789m, nutriente.Cantidad);
            Assert.Equal(DBNull.Value, nutriente.NombreUSDA);

            Assert.Equal("La cantidad de nutrientes no puede tener más de 6 decimales", Error(() => nutriente.Cantidad = "1,1234567"));
            Assert.Equal("La descripción del nutriente no puede estar vacía.", Error(() => nutriente.Nutriente = ""));
            Assert.Equal("El código del nutriente debe ser numérico, entero y menor a 32000", Error(() => nutriente.CodNutriente = "N1"));

            // The composition table has nine columns; this test fixes the total and the names at
            // the two checked positions.
            DataTable composicion = nutriente.getDTComposicionNutricional();
            Assert.Equal(9, composicion.Columns.Count);
            Assert.Equal("Código Nutriente", composicion.Columns[4].ColumnName);
            Assert.Equal("URL Info Nutricional", composicion.Columns[8].ColumnName);
        }

        [Fact]
        public void Operario_ValidaCodigoNombreYClave()
        {
            Obj_Operario operario = new Obj_Operario();
            // CodOperario is a decimal with no decimals and at most four integer digits.
            operario.CodOperario = "42";
            operario.NombreCompleto = " Juan Soto ";
            // The password loses its trailing space on assignment, and an empty Vigente reads as
            // false.
            operario.Contraseña = "clave123 ";
            operario.Vigente = "";
            Assert.Equal(42m, operario.CodOperario);
            Assert.Equal("Juan Soto", operario.NombreCompleto);
            Assert.Equal("clave123", operario.Contraseña);
            Assert.Equal(false, operario.Vigente);

            Assert.Equal("El código del operario no puede tener más de 0 decimales", Error(() => operario.CodOperario = "12.5"));
            Assert.Equal("El código del operario no puede tener más de 4 enteros.", Error(() => operario.CodOperario = "12345"));
            Assert.Equal("La contraseña no puede estar vacía.", Error(() => operario.Contraseña = ""));
        }

        [Fact]
        public void Calendario_GuardaLaFechaInhabil()
        {
            Obj_Calendario feriado = new Obj_Calendario();
            // The description is trimmed, and both dates are read day first.
            feriado.Descripcion = " Fiestas Patrias ";
            feriado.FechaDesde = "18-09-2026";
            feriado.FechaHasta = "19-09-2026";
            feriado.Importante = "true";
            Assert.Equal("Fiestas Patrias", feriado.Descripcion);
            Assert.Equal(new DateTime(2026, 9, 18), feriado.FechaDesde);
            Assert.Equal(new DateTime(2026, 9, 19), feriado.FechaHasta);
            Assert.Equal(true, feriado.Importante);

            // FechaDesde is required, a day 32 fails the dd-mm-aaaa check, and Importante takes
            // only a boolean text.
            Assert.Equal("Debe seleccionar una fecha inhábil.", Error(() => feriado.FechaDesde = ""));
            Assert.Equal("La fecha inhábil debe estar en formato dd-mm-aaaa", Error(() => feriado.FechaHasta = "32-09-2026"));
            Assert.Equal("El formato de la condición de fecha importante es incorrecto.", Error(() => feriado.Importante = "si"));
        }
    }
}
