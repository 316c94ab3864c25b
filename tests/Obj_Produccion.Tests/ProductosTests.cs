/*
 * Tests the validating property setters of the production entity classes. Each fact assigns
 * strings the way a form would and asserts the typed value read back: int, decimal, DateTime,
 * trimmed text or DBNull.Value. It then passes bad input to the Error helper inherited from
 * Cultura and compares the returned message word for word. Two static helpers build a fresh
 * one-row unit conversion table and a minimal product format for the portion-weight check. Every
 * fact creates its own objects, so facts share no state, though later assertions within a fact
 * depend on values set earlier.
 */
using System;
using System.Data;
using Xunit;

namespace Obj_Produccion.Tests
{
    public class ProductosTests : Cultura
    {
        /// <summary>
        /// Builds a conversion table with a single Kg to Gr row and factor 1000. Any other unit
        /// pair, such as Lt to Gr, has no row, and the last check of the gram-remainder fact relies
        /// on that.
        /// </summary>
        private static DataTable Conversiones()
        {
            DataTable tabla = new DataTable();
            tabla.Columns.Add("UNIDAD_ORIGEN");
            tabla.Columns.Add("UNIDAD_DESTINO");
            // The factor column is typed decimal so 1000m stays a number; the two unit columns
            // have no type and hold text.
            tabla.Columns.Add("FACTOR", typeof(decimal));
            tabla.Rows.Add("Kg", "Gr", 1000m);
            return tabla;
        }

        /// <summary>
        /// Sets just the three values that the remainder check is fed in these tests.
        /// </summary>
        private static Obj_Producto Formato(string tamano, string unidad, string pesoRacion)
        {
            Obj_Producto producto = new Obj_Producto();
            producto.Tamano = tamano;
            producto.UnidadMedida = unidad;
            producto.PesoRacion = pesoRacion;
            return producto;
        }

        [Fact]
        public void Producto_GuardaSusCamposYRechazaLosInvalidos()
        {
            Obj_Producto producto = new Obj_Producto();
            producto.CodProducto = "1234";
            producto.Descripcion = " Pollo arvejado ";
            // Both separators appear in these tests: "1250.5" here and "12,5" further down both
            // read as decimals, and "1,234" is rejected for three decimals, so a comma is taken as
            // a decimal point.
            producto.PesoBase = "1250.5";
            producto.UnidadMedida = "Gr";
            // Leading zeros are dropped: "050" is expected back as the string "50", not as a
            // number.
            producto.Proporcion = "050";
            producto.PesoBruto = "12.5";
            Assert.Equal(1234, producto.CodProducto);
            Assert.Equal("Pollo arvejado", producto.Descripcion);
            Assert.Equal(1250.5m, producto.PesoBase);
            Assert.Equal("Gr", producto.UnidadMedida);
            Assert.Equal("50", producto.Proporcion);
            Assert.Equal(12.5m, producto.PesoBruto);

            Assert.Equal("La descripción del producto no puede estar vacía.", Error(() => producto.Descripcion = ""));
            // Nine digits fails, so eight digits is the expected limit for the product code.
            Assert.Equal("El código del producto no puede tener más de 8 dígitos.", Error(() => producto.CodProducto = "123456789"));
            Assert.Equal("La proporcion debe ser numérica entre 0 y 100", Error(() => producto.Proporcion = "101"));
            Assert.Equal("El peso de la receta no puede tener más de 2 decimales", Error(() => producto.PesoBase = "1,234"));
            Assert.Equal("El peso bruto no puede estar vacío.", Error(() => producto.PesoBruto = ""));

            // Assigning null to these fields stores DBNull.Value rather than being rejected.
            producto.PesoBase = null;
            producto.FechaCosto = null;
            producto.FechaHasta = null;
            Assert.Equal(DBNull.Value, producto.PesoBase);
            Assert.Equal(DBNull.Value, producto.FechaCosto);
            Assert.Equal(DBNull.Value, producto.FechaHasta);
        }

        [Fact]
        public void Producto_VaciosDeUnidadYProporcion()
        {
            Obj_Producto producto = new Obj_Producto();
            Assert.Equal("La unidad de medida no puede estar vacía", Error(() => producto.UnidadMedida = ""));
            Assert.Equal("La proporción no puede estar vacía", Error(() => producto.Proporcion = ""));

            // With the unit marked optional through the text "true", an empty unit becomes
            // DBNull.Value instead of an error. PesoBase, never set on this instance, also reads
            // as DBNull.Value.
            producto.UnidadMedidaOpcional = "true";
            producto.UnidadMedida = "Kg";
            producto.UnidadMedida = "";
            Assert.Equal(DBNull.Value, producto.UnidadMedida);
            Assert.Equal(DBNull.Value, producto.PesoBase);
        }

        [Fact]
        public void Producto_VerificaElRestoDelTamanoEnGramos()
        {
            Obj_Producto producto = new Obj_Producto();
            // Worked case: 1 Kg converts to 1000 Gr through the table, and 1000 / 250 = 4 leaves
            // no remainder, so no error. 500 Gr passes without any Gr to Gr row, and 500 / 125 =
            // 4.
            producto.verificarRestoTamañoRacion(Formato("1", "Kg", "250"), Conversiones());
            producto.verificarRestoTamañoRacion(Formato("500", "Gr", "125"), Conversiones());

            // 1000 / 300 leaves a remainder of 100, so the check fails with a two-line message
            // joined by a newline.
            Assert.Equal("El tamaño del formato 1 Kg no es divisible por el peso de la ración tipo.\nEl peso de la ración no tiene nada que ver con el peso de la receta!!",
                Error(() => producto.verificarRestoTamañoRacion(Formato("1", "Kg", "300"), Conversiones())));
            // Lt has no row in the table, so the missing Lt to Gr conversion is the error
            // reported.
            Assert.Equal("No existe una conversión de Lt a Gr.",
                Error(() => producto.verificarRestoTamañoRacion(Formato("1", "Lt", "250"), Conversiones())));
        }

        [Fact]
        public void Producto_TurbojetNoPreguntaSiElPesoEstaFijoOSiEsOtroEquipo()
        {
            Obj_Producto fijo = new Obj_Producto();
            fijo.TipoEquipo = "TurboJet";
            fijo.FijarPesoRacion = "true";
            fijo.verificarTurbojetPesoRacion();

            Obj_Producto otro = new Obj_Producto();
            otro.TipoEquipo = "turbojet";
            otro.verificarTurbojetPesoRacion();

            // FijarPesoRacion accepts the text "true"; "si" is rejected with a format message.
            Assert.Equal("El formato de la opción fijar peso racion tipo es incorrecto.", Error(() => fijo.FijarPesoRacion = "si"));
        }

        [Fact]
        public void ProductoCarnico_PesoUnidadDependeDelPorcionado()
        {
            Obj_ProductoCarnico granel = new Obj_ProductoCarnico();
            granel.CodProducto = "5001";
            granel.Producto = "Posta rosada";
            // The porcionado type is stored as the enum member's name. With Granel, an empty unit
            // weight is allowed and read back as DBNull.Value.
            granel.TipoPorcionado = Listados.TipoPorcionado.Granel.ToString();
            granel.PesoUnidad = "";
            Assert.Equal(5001m, granel.CodProducto);
            Assert.Equal(DBNull.Value, granel.PesoUnidad);

            Obj_ProductoCarnico unidades = new Obj_ProductoCarnico();
            unidades.TipoPorcionado = Listados.TipoPorcionado.Unidades.ToString();
            unidades.PesoUnidad = "0.250";
            Assert.Equal(0.25m, unidades.PesoUnidad);
            // With Unidades the unit weight is required. "0.250" is accepted and read as 0.25, but
            // "123" exceeds the two integer digits allowed.
            Assert.Equal("El peso de la unidad porcionada no puede estar vacío.", Error(() => unidades.PesoUnidad = ""));
            Assert.Equal("El peso de la unidad porcionada no puede tener más de 2 enteros.", Error(() => unidades.PesoUnidad = "123"));
            Assert.Equal("El tipo de porcionado no puede estar vacío.", Error(() => unidades.TipoPorcionado = ""));
            // The cárnico code reads back as a decimal, yet "12.0" fails because no decimal places
            // are allowed.
            Assert.Equal("El código del producto cárnico no puede tener más de 0 decimales", Error(() => unidades.CodProducto = "12.0"));

            // On unidades, which already holds a process, clearing it stores DBNull.Value and
            // leaves PesoUnidad at 0.25. On granel, which never had one, the same empty string is
            // rejected.
            unidades.TipoProceso = "Marinado";
            unidades.TipoProceso = "";
            Assert.Equal(DBNull.Value, unidades.TipoProceso);
            Assert.Equal(0.25m, unidades.PesoUnidad);
            Assert.Equal("El tipo de proceso no puede estar vacío", Error(() => granel.TipoProceso = ""));
        }

        [Fact]
        public void ProduccionCarnes_ValidaLaOrdenDeProduccion()
        {
            Obj_ProduccionCarnes orden = new Obj_ProduccionCarnes();
            orden.CodProducto = "5001";
            // An empty operation number is accepted as DBNull.Value, unlike the required fields
            // checked below.
            orden.NumeroOperacion = "";
            orden.Semana = "12";
            orden.Año = "2026";
            // The date is given as day-month-year with dashes and read as 16 March 2026.
            orden.FechaProduccion = "16-03-2026";
            orden.PesoBatch = "120.5";
            orden.DestinoEntrega = "Despacho";
            Assert.Equal(5001m, orden.CodProducto);
            Assert.Equal(DBNull.Value, orden.NumeroOperacion);
            // Semana and Año come back as int, while codes and weights on these classes come back
            // as decimal.
            Assert.Equal(12, orden.Semana);
            Assert.Equal(2026, orden.Año);
            Assert.Equal(new DateTime(2026, 3, 16), orden.FechaProduccion);
            Assert.Equal(120.5m, orden.PesoBatch);

            Assert.Equal("La fecha de producción no puede estar vacía.", Error(() => orden.FechaProduccion = ""));
            Assert.Equal("El peso del batch no puede ser menor que cero.", Error(() => orden.PesoBatch = "-5"));
            Assert.Equal("La semana de produccion debe ser numérica, entera y menor a 32000", Error(() => orden.Semana = "doce"));
            Assert.Equal("El código del producto cárnico no puede estar vacío.", Error(() => orden.CodProducto = ""));
            // A leading space is accepted, and the value reads back as 12.
            orden.PesoBatch = " 12";
            // The date setters take DBNull.Value directly, although an empty string is rejected
            // for FechaProduccion on this instance.
            orden.FechaProduccion = DBNull.Value;
            orden.FechaEntrega = DBNull.Value;
            orden.FechaLimite = DBNull.Value;
            Assert.Equal(12m, orden.PesoBatch);
            Assert.Equal(DBNull.Value, orden.FechaProduccion);
            Assert.Equal(DBNull.Value, orden.FechaEntrega);
            Assert.Equal(DBNull.Value, orden.FechaLimite);

            // Built with true, the order accepts an empty production date as DBNull.Value, which
            // the default constructor refused above.
            Obj_ProduccionCarnes borrador = new Obj_ProduccionCarnes(true);
            borrador.FechaProduccion = "";
            Assert.Equal(DBNull.Value, borrador.FechaProduccion);
        }

        [Fact]
        public void ProcesoRecetaYAditivos_ValidanCodigosYCantidades()
        {
            Obj_ProcesoCarnes proceso = new Obj_ProcesoCarnes();
            proceso.CodProceso = "12";
            proceso.NombreProceso = "Marinado";
            proceso.Posicion = "1";
            Assert.Equal(12m, proceso.CodProceso);
            Assert.Equal("Marinado", proceso.NombreProceso);
            Assert.Equal("El código del proceso no puede estar vacío.", Error(() => proceso.CodProceso = ""));
            // Six integer digits fails; five is the stated maximum.
            Assert.Equal("El código del proceso no puede tener más de 5 enteros.", Error(() => proceso.CodProceso = "123456"));

            Obj_RecetaCarnes receta = new Obj_RecetaCarnes();
            receta.CodProceso = "12";
            receta.CodMaterial = "300";
            receta.CodAditivo = "7";
            receta.Cantidad = "2.5";
            // Given with a comma, Participacion reads back as 12.5, the same as the dot form used
            // for Cantidad.
            receta.Participacion = "12,5";
            Assert.Equal(12m, receta.CodProceso);
            Assert.Equal(300m, receta.CodMaterial);
            Assert.Equal(7m, receta.CodAditivo);
            Assert.Equal(2.5m, receta.Cantidad);
            Assert.Equal(12.5m, receta.Participacion);
            Assert.Equal("La participación no puede tener más de 2 decimales", Error(() => receta.Participacion = "12.345"));
            Assert.Equal("La cantidad no puede estar vacía.", Error(() => receta.Cantidad = ""));
            Assert.Equal("El código del aditivo no puede tener más de 0 decimales", Error(() => receta.CodAditivo = "7.5"));

            Obj_AditivosReceta aditivo = new Obj_AditivosReceta();
            aditivo.CodAditivo = "7";
            aditivo.NombreAditivo = "Sal nitrificada";
            aditivo.Merma = "1.5";
            aditivo.CodMaterial = "300";
            aditivo.Cantidad = "0,75";
            aditivo.UnidadMedida = "Kg";
            Assert.Equal(7m, aditivo.CodAditivo);
            Assert.Equal(1.5m, aditivo.Merma);
            Assert.Equal(300m, aditivo.CodMaterial);
            Assert.Equal(0.75m, aditivo.Cantidad);
            Assert.Equal("El nombre que describe al aditivo no puede estar vacío.", Error(() => aditivo.NombreAditivo = ""));
            // Merma allows three integer digits, so 1000 is the first whole value rejected.
            Assert.Equal("La merma del aditivo no puede tener más de 3 enteros.", Error(() => aditivo.Merma = "1000"));
            Assert.Equal("El código del material no puede estar vacío.", Error(() => aditivo.CodMaterial = ""));
        }
    }
}
