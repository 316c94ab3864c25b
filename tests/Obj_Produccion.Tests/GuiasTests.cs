/*
 * Checks the dispatch-guide model, whose header, transport, detail-line and XML fields all sit on
 * one Obj_GuiaDespacho. It then checks the packing-list, packing-list detail and dispatch objects.
 * Each test assigns strings and compares the parsed values, and the messages Error returns for
 * refused input. As with invoices, the transport checks depend on the TipoDespacho set beforehand.
 * A culture change near the end shows that dates are read day first.
 */
using System;
using dte;
using Xunit;

namespace Obj_Produccion.Tests
{
    public class GuiasTests : Cultura
    {
        [Fact]
        public void Guia_EncabezadoYTransporte()
        {
            // CodGuia comes back as a decimal, while NumeroGuia stays text with its leading zeros
            // removed, so "0001200" reads "1200".
            Obj_GuiaDespacho guia = new Obj_GuiaDespacho();
            guia.CodGuia = "800";
            guia.NumeroGuia = "0001200";
            // "Guía de despacho electrónica" maps to code 52 and "Traslados internos" to TipoGuia
            // 5; TipoDespacho also takes the numeric code, here 3 for Emisor_Otras.
            guia.TipoDT = "Guía de despacho electrónica";
            guia.TipoGuia = "Traslados internos";
            guia.TipoDespacho = "3";
            guia.RutTransportista = "10000013-K";
            // A RUT without a hyphen uses its last digit as the check digit: 76543216 becomes
            // 7.654.321-6, and the modulo-11 sum for 7654321 is 126, 126 mod 11 = 5, 11 − 5 = 6.
            guia.RutChofer = "76543216";
            guia.Patente = "ABCD12";
            guia.FechaSalida = "15-03-2026";
            Assert.Equal(800m, guia.CodGuia);
            Assert.Equal("1200", guia.NumeroGuia);
            Assert.Equal(52, guia.TipoDT);
            Assert.Equal(5, guia.TipoGuia);
            Assert.Equal(Tipos.TipoDespacho.Emisor_Otras, guia.TipoDespacho);
            Assert.Equal("10.000.013-K", guia.RutTransportista);
            Assert.Equal("7.654.321-6", guia.RutChofer);
            Assert.Equal(new DateTime(2026, 3, 15), guia.FechaSalida);
            // Despachador is accepted as a Patente word although it is longer than a plate.
            guia.Patente = "Despachador";
            Assert.Equal("Despachador", guia.Patente);

            // 76543210 has the wrong check digit for 7654321, so it is refused.
            Assert.Equal("El Rut del chofer es incorrecto.", Error(() => guia.RutChofer = "76543210"));
            Assert.Equal("El Rut del transportista no puede estar vacío.", Error(() => guia.RutTransportista = ""));
            // A text TipoDespacho that matches no value gets a shorter message than the invoice's
            // numeric case.
            Assert.Equal("El tipo de guia no corresponde a ninguno de los códigos disponibles", Error(() => guia.TipoGuia = "10"));
            Assert.Equal("El tipo de despacho no es un valor válido.", Error(() => guia.TipoDespacho = "Avión"));
            Assert.Equal("El número de la guía de despacho debe ser numérico", Error(() => guia.NumeroGuia = "12-A"));

            // null is accepted for TipoDespacho without an error, and later fields can still be
            // set.
            guia.TipoDespacho = null;
            guia.FechaSalida = "16-03-2026";
            Assert.Equal(new DateTime(2026, 3, 16), guia.FechaSalida);
        }

        [Fact]
        public void Guia_ConDespachoDelClienteNoPideTransporte()
        {
            Obj_GuiaDespacho guia = new Obj_GuiaDespacho();
            // TipoDespacho also takes the enum value itself; with Cliente_Retira all three
            // transport fields accept empty text as DBNull.
            guia.TipoDespacho = Tipos.TipoDespacho.Cliente_Retira;
            guia.RutTransportista = "";
            guia.Chofer = "";
            guia.RutChofer = "";
            Assert.Equal(DBNull.Value, guia.RutTransportista);
            Assert.Equal(DBNull.Value, guia.Chofer);
            Assert.Equal(DBNull.Value, guia.RutChofer);
        }

        [Fact]
        public void Guia_LineaDeDetalleYXml()
        {
            Obj_GuiaDespacho guia = new Obj_GuiaDespacho();
            // The guide carries one detail line directly in its own properties rather than in a
            // list.
            guia.Descripcion = "Lasaña de carne 5 Kg";
            guia.Cantidad = "10";
            guia.CodFormato = "320";
            guia.CodTrazabilidad = "98765";
            guia.NumeroPallet = "3";
            guia.PesoBruto = "12.5";
            Assert.Equal(10m, guia.Cantidad);
            Assert.Equal(98765L, guia.CodTrazabilidad);
            Assert.Equal(3, guia.NumeroPallet);
            Assert.Equal(12.5m, guia.PesoBruto);
            // CodTrazabilidad is optional, so empty text becomes DBNull, but negative values are
            // refused.
            guia.CodTrazabilidad = "";
            Assert.Equal(DBNull.Value, guia.CodTrazabilidad);

            // Guide quantities must be at least 1, so 0,5 is refused, unlike invoice lines, which
            // only forbid negatives.
            Assert.Equal("La cantidad no puede ser menor que 1.", Error(() => guia.Cantidad = "0,5"));
            Assert.Equal("El código del ingreso no debe ser menor que cero.", Error(() => guia.CodTrazabilidad = "-4"));
            // PesoBruto allows two decimals, so three fail.
            Assert.Equal("El peso bruto no puede tener más de 2 decimales", Error(() => guia.PesoBruto = "1,234"));
            Assert.Equal("Debe indicar una descripción para el detalle de la guía.", Error(() => guia.Descripcion = ""));

            // The guide has the invoice's DTE behaviour: reading before setting fails, the setter
            // adds the ISO-8859-1 declaration and a space in self-closing tags, and TED is
            // returned as given.
            Assert.Equal("Error al obtener el XML DTE, debe establecer el valor de DTE antes de continuar", Error(() => _ = guia.DTE_SinDeclaracion));
            guia.DTE = "<DTE><Documento/></DTE>";
            guia.TED = "<TED><DD/></TED>";
            guia.CodEnvioDTE = "12";
            Assert.Equal("<?xml version=\"1.0\" encoding=\"ISO-8859-1\"?><DTE><Documento /></DTE>", guia.DTE);
            Assert.Equal("<DTE><Documento /></DTE>", guia.DTE_SinDeclaracion);
            Assert.Equal("<TED><DD/></TED>", guia.TED);
            // Plain text is not XML, and a negative CodEnvioDTE is refused.
            Assert.Equal("El timbre electrónico no esta en formato XML.", Error(() => guia.TED = "TED"));
            Assert.Equal("El código del envío DTE no debe ser menor que cero.", Error(() => guia.CodEnvioDTE = "-12"));
            // When the assigned XML already has a declaration, that declaration is kept, UTF-8
            // included, instead of being replaced.
            guia.DTE = "<?xml version=\"1.0\" encoding=\"UTF-8\"?><DTE/>";
            Assert.Equal("<?xml version=\"1.0\" encoding=\"UTF-8\"?><DTE />", guia.DTE);
        }

        [Fact]
        public void PackingList_DetalleYDespacho()
        {
            Obj_PackingList packing = new Obj_PackingList();
            // CodDespacho parses as a long, an empty CodPedido is stored as DBNull, and
            // NumeroCamion takes free text.
            packing.CodPackingList = "55";
            packing.CodDespacho = "10";
            packing.CodPedido = "";
            packing.NumeroCamion = "C-12";
            // RUTs already written with dots are accepted too, after trimming and upper-casing the
            // K.
            packing.RutTransportista = " 10.000.013-k ";
            Assert.Equal(10L, packing.CodDespacho);
            Assert.Equal(DBNull.Value, packing.CodPedido);
            Assert.Equal("10.000.013-K", packing.RutTransportista);
            // A one-digit RUT keeps the form 1-9; its check digit is 11 − (1·2 mod 11) = 9.
            packing.RutChofer = "1-9";
            Assert.Equal("1-9", packing.RutChofer);
            // A wrong check digit, dots in the wrong places and a leading word are each refused as
            // an incorrect RUT.
            Assert.Equal("El Rut del transportista es incorrecto.", Error(() => packing.RutTransportista = "10.000.013-1"));
            Assert.Equal("El Rut del transportista es incorrecto.", Error(() => packing.RutTransportista = "1.0000.013-K"));
            Assert.Equal("El Rut del chofer es incorrecto.", Error(() => packing.RutChofer = "RUT 1-9"));
            Assert.Equal("El número (identificación) de camión no puede estar vacío.", Error(() => packing.NumeroCamion = ""));
            Assert.Equal("El código del despacho debe ser numérico y entero.", Error(() => packing.CodDespacho = "D10"));

            Obj_DetallePackingList detalle = new Obj_DetallePackingList();
            // Packing-list lines go into DetallePackingList; CodIngreso is a long of at most 18
            // digits (the refused value has 19), and CantidadUnidades is a decimal read with a
            // comma or a leading space.
            detalle.CodIngreso = "4521";
            detalle.CantidadUnidades = "24,5";
            detalle.NumeroPallet = "2";
            packing.DetallePackingList.Add(detalle);
            Assert.Equal(4521L, packing.DetallePackingList[0].CodIngreso);
            Assert.Equal(24.5m, detalle.CantidadUnidades);
            Assert.Equal("El código del ingreso no puede estar vacío.", Error(() => detalle.CodIngreso = ""));
            Assert.Equal("El código del ingreso no puede tener más de 18 dígitos.", Error(() => detalle.CodIngreso = "1234567890123456789"));
            Assert.Equal("La cantidad de unidades no puede estar vacía.", Error(() => detalle.CantidadUnidades = ""));
            detalle.CantidadUnidades = " 24";
            Assert.Equal(24m, detalle.CantidadUnidades);

            Obj_Despacho despacho = new Obj_Despacho();
            despacho.CodDespacho = "10";
            // Obj_Despacho.TipoDespacho uses the Listados enum, not Tipos: the description
            // Correlativa Global maps to Consolidado, and lower-case separado maps to Separado.
            despacho.TipoDespacho = "Correlativa Global";
            Assert.Equal(Listados.TipoDespacho.Consolidado, despacho.TipoDespacho);
            despacho.TipoDespacho = "separado";
            Assert.Equal(Listados.TipoDespacho.Separado, despacho.TipoDespacho);
            Assert.Equal("El tipo de numeración de pallets no es un valor válido para la lista disponible.", Error(() => despacho.TipoDespacho = "Mixto"));
            Assert.Equal("El tipo de numeración de pallets no puede estar vacío.", Error(() => despacho.TipoDespacho = " "));

            // The thread culture is switched to en-US, which reads dates month first by default,
            // to show that FechaDespacho still reads the first field as the day.
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-US");
            despacho.FechaDespacho = "05-03-2026";
            Assert.Equal(new DateTime(2026, 3, 5), despacho.FechaDespacho);
        }
    }
}
