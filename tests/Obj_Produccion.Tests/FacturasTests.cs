/*
 * Exercises the string-taking setters of the invoice model and its line, discount, tax, reference
 * and file objects. Each test checks the typed value a getter returns and the exact message that
 * Error yields when an assignment is refused. Each test builds fresh objects, assigns text,
 * asserts the parsed result, then feeds bad input. Several checks depend on order, because a
 * setter's rules follow what was set earlier on the same object: FormaPago before DiasCredito, and
 * TipoDespacho before the transport fields.
 */
using System;
using dte;
using Xunit;

namespace Obj_Produccion.Tests
{
    public class FacturasTests : Cultura
    {
        /// <summary>
        /// Expected prefix of the DTE getter; the setter adds this declaration when the assigned
        /// XML has none, as the DTE assertion below shows.
        /// </summary>
        private const string Declaracion = "<?xml version=\"1.0\" encoding=\"ISO-8859-1\"?>";

        [Fact]
        public void Factura_EncabezadoFormaDePagoYDiasDeCredito()
        {
            // TipoDT accepts either the description text or the enum-style name, and reads back as
            // the numeric document code, 33 and 34 here.
            Obj_Factura factura = new Obj_Factura();
            factura.TipoDT = "Factura electrónica";
            Assert.Equal(33, factura.TipoDT);
            factura.TipoDT = "FacturaExentaElectronica";
            Assert.Equal(34, factura.TipoDT);
            factura.TipoVenta = "Ventas del giro";
            Assert.Equal(1, factura.TipoVenta);
            // RutCliente and DVCliente are set separately; the number comes back as a decimal
            // without the check digit.
            factura.RutCliente = "12345678";
            factura.DVCliente = "5";
            Assert.Equal(12345678m, factura.RutCliente);

            // DiasCredito is trimmed, so " 30 " reads back as 30, and while FormaPago is Crédito
            // an empty value is refused.
            factura.FormaPago = "Crédito";
            factura.DiasCredito = " 30 ";
            Assert.Equal(Tipos.FormaPago.Crédito, factura.FormaPago);
            Assert.Equal(30, factura.DiasCredito);
            Assert.Equal("Los días de credito de una factura no puede estar vacío.", Error(() => factura.DiasCredito = ""));
            // Switching to "1", which maps to Contado, lifts that rule, so the same empty string
            // is now stored as DBNull; DiasCredito is judged against the FormaPago already set.
            factura.FormaPago = "1";
            factura.DiasCredito = "";
            Assert.Equal(Tipos.FormaPago.Contado, factura.FormaPago);
            Assert.Equal(DBNull.Value, factura.DiasCredito);

            // Each invalid value is refused with a message naming its field; for TipoDT, "31" is
            // numeric but is not one of the listed codes.
            Assert.Equal("La forma de pago no es un valor válido para Tipos.FormaPago.", Error(() => factura.FormaPago = "Cheque"));
            Assert.Equal("El tipo de documento no corresponde a ninguno de los códigos disponibles", Error(() => factura.TipoDT = "31"));
            Assert.Equal("El tipo de venta no corresponde a ninguno de los códigos disponibles", Error(() => factura.TipoVenta = "4"));
            // Dots are not read as thousand separators here: "12.345.678" is taken as a number
            // with decimals and fails the zero-decimal rule.
            Assert.Equal("El rut del cliente no puede tener más de 0 decimales", Error(() => factura.RutCliente = "12.345.678"));

            // With no FormaPago set at all, an empty DiasCredito is accepted as DBNull, as in the
            // Contado case.
            Obj_Factura sinFormaPago = new Obj_Factura();
            sinFormaPago.DiasCredito = "";
            Assert.Equal(DBNull.Value, sinFormaPago.DiasCredito);
        }

        [Fact]
        public void Factura_TransporteSegunElTipoDeDespacho()
        {
            Obj_Factura factura = new Obj_Factura();
            // Setting an emisor-side dispatch type first makes the transport fields required and
            // checked.
            factura.TipoDespacho = "Despacho por cuenta del emisor a instalaciones del cliente";
            Assert.Equal(Tipos.TipoDespacho.Emisor_Cliente, factura.TipoDespacho);
            // RUTs are trimmed, upper-cased and regrouped with dots; the K fits the usual
            // modulo-11 check digit for 10000013: 3·2 + 1·3 + 1·3 = 12, 12 mod 11 = 1, 11 − 1 =
            // 10, written K.
            factura.RutTransportista = " 10000013-k ";
            factura.RutChofer = "7654321-6";
            factura.Chofer = "Pedro Rojas";
            factura.Patente = "ABCD12";
            factura.FechaSalida = "15-03-2026";
            Assert.Equal("10.000.013-K", factura.RutTransportista);
            Assert.Equal("7.654.321-6", factura.RutChofer);
            Assert.Equal("Pedro Rojas", factura.Chofer);
            Assert.Equal(new DateTime(2026, 3, 15), factura.FechaSalida);
            // Assigning the description of GlosaTransporte.Cuenta_Facturador instead of a RUT
            // clears the transporter RUT to DBNull.
            factura.RutTransportista = Tipos.GetDescription(Tipos.GlosaTransporte.Cuenta_Facturador);
            // Patente keeps this word as given, even though it is longer than the 8-character
            // limit that ABCD123456 fails below.
            factura.Patente = "Cuenta_Cliente";
            Assert.Equal(DBNull.Value, factura.RutTransportista);
            Assert.Equal("Cuenta_Cliente", factura.Patente);

            // A wrong check digit (0 instead of K) and an empty value both fail while the dispatch
            // type still requires transport data.
            Assert.Equal("El Rut del transportista es incorrecto.", Error(() => factura.RutTransportista = "10000013-0"));
            Assert.Equal("El Rut del transportista no puede estar vacío.", Error(() => factura.RutTransportista = ""));
            Assert.Equal("La patente del transporte no puede tener más de 8 carácteres", Error(() => factura.Patente = "ABCD123456"));
            Assert.Equal("El tipo de despacho no es un valor válido para Tipos.TipoDespacho.", Error(() => factura.TipoDespacho = "4"));

            // With Cliente_Retira the transporter RUT and driver name become optional, so empty
            // strings are stored as DBNull.
            factura.TipoDespacho = "Cliente_Retira";
            factura.RutTransportista = "";
            factura.Chofer = "";
            Assert.Equal(DBNull.Value, factura.RutTransportista);
            Assert.Equal(DBNull.Value, factura.Chofer);

            // An empty TipoDespacho is accepted, and a driver name can still be set afterwards.
            factura.TipoDespacho = "";
            factura.Chofer = "Ana Soto";
            Assert.Equal("Ana Soto", factura.Chofer);
        }

        [Fact]
        public void Factura_XmlDelDteTimbreYEnvio()
        {
            Obj_Factura factura = new Obj_Factura();
            factura.Electronica = "true";
            // Reading DTE_SinDeclaracion before any DTE is assigned is refused with an error
            // instead of returning empty text.
            Assert.Equal("Error al obtener el XML DTE, debe establecer el valor de DTE antes de continuar", Error(() => _ = factura.DTE_SinDeclaracion));
            // The XML is re-serialized on assignment: the self-closing tag gains a space before
            // "/>" and the declaration is prepended, while DTE_SinDeclaracion returns the same
            // text without it.
            factura.DTE = "<DTE version=\"1.0\"><Documento ID=\"F33T1\"/></DTE>";
            Assert.Equal(Declaracion + "<DTE version=\"1.0\"><Documento ID=\"F33T1\" /></DTE>", factura.DTE);
            Assert.Equal("<DTE version=\"1.0\"><Documento ID=\"F33T1\" /></DTE>", factura.DTE_SinDeclaracion);
            // TED, unlike DTE, is returned as given, keeping "<DD/>" without the added space; only
            // well-formedness is checked, so the unclosed "<TED>" fails.
            factura.TED = "<TED version=\"1.0\"><DD/></TED>";
            Assert.Equal("<TED version=\"1.0\"><DD/></TED>", factura.TED);
            factura.CodEnvioDTE = "4567";
            Assert.Equal("4567", factura.CodEnvioDTE);

            Assert.Equal("El timbre electrónico no esta en formato XML.", Error(() => factura.TED = "<TED>"));
            // CodEnvioDTE must be an integer of at most 18 digits; the refused value has 19.
            Assert.Equal("El código del envío DTE debe ser numérico y entero.", Error(() => factura.CodEnvioDTE = "E-1"));
            Assert.Equal("El código del envío DTE no puede tener más de 18 dígitos.", Error(() => factura.CodEnvioDTE = "1234567890123456789"));
            // A refused assignment leaves the earlier value in place.
            Assert.Equal("4567", factura.CodEnvioDTE);
        }

        [Fact]
        public void Factura_DetalleDescuentosImpuestosYReferencias()
        {
            Obj_Factura factura = new Obj_Factura();
            // Detail lines are added to the DetallesFactura list and read back through it.
            Obj_Factura_DetalleFactura linea = new Obj_Factura_DetalleFactura();
            linea.Descripcion = "Pollo asado 1 Kg";
            // Both dot and comma act as the decimal separator for Cantidad: "12.5" gives 12.5, and
            // "1,2345" fails because four decimals exceed the limit of three.
            linea.Cantidad = "12.5";
            linea.PrecioUnitarioNeto = "3990";
            factura.DetallesFactura.Add(linea);
            Assert.Equal(12.5m, factura.DetallesFactura[0].Cantidad);
            Assert.Equal(3990m, linea.PrecioUnitarioNeto);
            Assert.Equal("La cantidad no puede ser menor que cero.", Error(() => linea.Cantidad = "-1"));
            Assert.Equal("La cantidad no puede tener más de 3 decimales", Error(() => linea.Cantidad = "1,2345"));
            Assert.Equal("La cantidad debe ser numérica.", Error(() => linea.Cantidad = "12a5"));
            // An inner space is not stripped, so "3 990" is not numeric, while the leading space
            // in " 4500" is trimmed.
            Assert.Equal("El precio unitario neto debe ser numérico.", Error(() => linea.PrecioUnitarioNeto = "3 990"));
            linea.PrecioLista = " 4500";
            // DBNull.Value can be assigned directly and is kept as is.
            linea.DetalleExento = DBNull.Value;
            Assert.Equal(4500m, linea.PrecioLista);
            Assert.Equal(DBNull.Value, linea.DetalleExento);

            Obj_Factura_DescuentosRecargos descuento = new Obj_Factura_DescuentosRecargos();
            // Movement and value type take words or symbols: "Descuento" maps to D and "%" to
            // Porcentaje, and "10,5" becomes 10.5.
            descuento.TipoMovimiento = "Descuento";
            descuento.TipoValor = "%";
            descuento.Valor = "10,5";
            // "0" for IndicadorExencion is stored as string.Empty rather than an enum value, while
            // "Exento" maps to ExencionOpcional and "3" is refused.
            descuento.IndicadorExencion = "0";
            Assert.Equal(Tipos.TipoDescuentoRecargo.D, descuento.TipoMovimiento);
            Assert.Equal(Tipos.TipoValor.Porcentaje, descuento.TipoValor);
            Assert.Equal(10.5m, descuento.Valor);
            Assert.Equal(string.Empty, descuento.IndicadorExencion);
            // Lower-case "r" is accepted as R, and a blank string counts as empty.
            descuento.TipoMovimiento = "r";
            descuento.IndicadorExencion = "Exento";
            Assert.Equal(Tipos.TipoDescuentoRecargo.R, descuento.TipoMovimiento);
            Assert.Equal(Tipos.IndicadorExencion.ExencionOpcional, descuento.IndicadorExencion);
            Assert.Equal("El tipo de movimiento (descuento o recargo) no puede estar vacío.", Error(() => descuento.TipoMovimiento = " "));
            Assert.Equal("El indicador de exencion no es un valor válido para Tipos.IndicadorExencion.", Error(() => descuento.IndicadorExencion = "3"));

            Obj_Factura_ImpuestosRetenciones impuesto = new Obj_Factura_ImpuestosRetenciones();
            // TipoImpuesto allows at most 3 digits, so 1500 fails.
            impuesto.TipoImpuesto = "15";
            impuesto.TasaImpuesto = "19";
            Assert.Equal(15, impuesto.TipoImpuesto);
            Assert.Equal(19m, impuesto.TasaImpuesto);
            Assert.Equal("El tipo de impuesto no puede tener más de 3 dígitos.", Error(() => impuesto.TipoImpuesto = "1500"));

            Obj_Factura_DocumentosReferencia referencia = new Obj_Factura_DocumentosReferencia();
            referencia.TipoDTReferencia = "52";
            // FolioReferencia stays a string and is trimmed.
            referencia.FolioReferencia = " 1200 ";
            referencia.FechaReferencia = "14-03-2026";
            // Four bytes are enough to check that the array is stored and its length kept.
            referencia.ArchivoPDF = new byte[] { 37, 80, 68, 70 };
            Assert.Equal(52, referencia.TipoDTReferencia);
            Assert.Equal("1200", referencia.FolioReferencia);
            Assert.Equal(4, ((byte[])referencia.ArchivoPDF).Length);
            referencia.FechaReferencia = DBNull.Value;
            Assert.Equal(DBNull.Value, referencia.FechaReferencia);
            // 1048577 is one byte over 1 MB (1024 × 1024 = 1048576), so the check runs just past
            // the limit.
            Assert.Equal("El archivo de referencia supera el límite permitido de 1 MB.\nBusque Comprimir PDF en google o vaya a www.ilovepdf.com",
                Error(() => referencia.ArchivoPDF = new byte[1048577]));
            Assert.Equal("El folio del documento de referencia no puede estar vacío.", Error(() => referencia.FolioReferencia = ""));
        }

        [Fact]
        public void Archivo_RutaCompletaYMontoEnPesos()
        {
            // The constructor takes folder, file name and extension; the name is trimmed, and
            // RutaCompleta joins the three with a dot before the extension.
            Obj_Archivo archivo = new Obj_Archivo("/docs/facturas/", " F33-1200 ", "pdf");
            // MontoTotal reads "$ 1.234.567" as 1234567, dropping the currency sign and treating
            // dots as thousand separators, unlike RutCliente above; a comma is still a decimal
            // separator.
            archivo.MontoTotal = "$ 1.234.567";
            Assert.Equal("/docs/facturas/F33-1200.pdf", archivo.RutaCompleta);
            Assert.Equal(1234567m, archivo.MontoTotal);
            archivo.MontoTotal = "12,5";
            Assert.Equal(12.5m, archivo.MontoTotal);

            // Non-numeric text is refused with a message that quotes the input.
            Assert.Equal("El monto \"doce\" no es un valor monetario válido.", Error(() => archivo.MontoTotal = "doce"));
            Assert.Equal("El monto total no puede estar vacío.", Error(() => archivo.MontoTotal = ""));
            Assert.Equal("La extensión del archivo no puede estar vacía.", Error(() => archivo.ExtensionArchivo = ""));
        }
    }
}
