/*
 * Covers the credit and debit note model: the header with its DTE, TED and send-code fields, then
 * detail lines, surcharges, taxes and referenced documents. Each test sets text values and checks
 * the parsed result and the message Error returns for invalid input. The reference code accepts
 * the description, the name or the number. Several fields take DBNull.Value directly to clear
 * them.
 */
using System;
using dte;
using Xunit;

namespace Obj_Produccion.Tests
{
    public class NotasTests : Cultura
    {
        [Fact]
        public void Nota_EncabezadoXmlYEnvio()
        {
            Obj_Nota nota = new Obj_Nota();
            // TipoDT has no default, so reading it before assignment is refused as empty.
            Assert.Equal("El tipo de documento no puede estar vacío.", Error(() => _ = nota.TipoDT));
            // CodNota stays text without leading zeros, NumeroNota is trimmed and parsed to an
            // int, and DebitoCredito keeps only the letter C.
            nota.CodNota = "0042";
            nota.TipoDT = "Nota de crédito electrónica";
            nota.NumeroNota = " 1500 ";
            nota.DebitoCredito = "Crédito";
            nota.Electronica = "true";
            Assert.Equal("42", nota.CodNota);
            Assert.Equal(61, nota.TipoDT);
            Assert.Equal(1500, nota.NumeroNota);
            Assert.Equal("C", nota.DebitoCredito);
            // The enum-style name works as well as the description: NotaDebitoElectronica gives
            // 56.
            nota.TipoDT = "NotaDebitoElectronica";
            Assert.Equal(56, nota.TipoDT);

            Assert.Equal("Error al obtener el XML DTE, debe establecer el valor de DTE antes de continuar", Error(() => _ = nota.DTE_SinDeclaracion));
            // The DTE rules match invoices: the getter without declaration returns the
            // re-serialized XML, while TED comes back as given.
            nota.DTE = "<DTE><Documento/></DTE>";
            nota.TED = "<TED/>";
            nota.CodEnvioDTE = "77";
            Assert.Equal("<DTE><Documento /></DTE>", nota.DTE_SinDeclaracion);
            Assert.Equal("<TED/>", nota.TED);
            Assert.Equal("77", nota.CodEnvioDTE);

            Assert.Equal("El código de la nota debe ser numérico", Error(() => nota.CodNota = "N-1"));
            Assert.Equal("El número de la nota no puede estar vacío.", Error(() => nota.NumeroNota = ""));
            Assert.Equal("Debe indicar si la nota es de débito o crédito.", Error(() => nota.DebitoCredito = ""));
            // Electronica takes only a boolean text, so si is refused.
            Assert.Equal("El valor de si la nota es electrónica o no tiene un formato incorrecto.", Error(() => nota.Electronica = "si"));
            // A blank CodEnvioDTE is reported as not numeric rather than empty, and the previous
            // value 77 survives.
            Assert.Equal("El código del envío DTE debe ser numérico y entero.", Error(() => nota.CodEnvioDTE = " "));
            Assert.Equal("77", nota.CodEnvioDTE);

            // Assigning null to DTE stores DBNull.
            nota.DTE = null;
            nota.Fecha = DBNull.Value;
            nota.TotalExento = DBNull.Value;
            Assert.Equal(DBNull.Value, nota.DTE);
            Assert.Equal(DBNull.Value, nota.Fecha);
            Assert.Equal(DBNull.Value, nota.TotalExento);
        }

        [Fact]
        public void Nota_DetalleDescuentosImpuestosYReferencias()
        {
            Obj_Nota nota = new Obj_Nota();
            Obj_Nota_DetalleNota linea = new Obj_Nota_DetalleNota();
            linea.Descripcion = "Devolución pollo asado";
            // The note line parses a dot decimal and allows at most 7 integer digits; 12345678 has
            // 8.
            linea.Cantidad = "2.5";
            linea.PrecioUnitario = "3990";
            nota.DetalleNotas.Add(linea);
            Assert.Equal(2.5m, nota.DetalleNotas[0].Cantidad);
            Assert.Equal(3990m, linea.PrecioUnitario);
            Assert.Equal("la descripción de la nota no puede estar vacío.", Error(() => linea.Descripcion = ""));
            Assert.Equal("La cantidad no puede tener más de 7 enteros.", Error(() => linea.Cantidad = "12345678"));

            Obj_Nota_DescuentosRecargos recargo = new Obj_Nota_DescuentosRecargos();
            // R and $ map to R and Peso; Afecto, like 0 on the invoice side, is stored as
            // string.Empty, while 2 gives NoFacturable.
            recargo.TipoMovimiento = "R";
            recargo.TipoValor = "$";
            recargo.Valor = "1500";
            recargo.IndicadorExencion = "Afecto";
            Assert.Equal(Tipos.TipoDescuentoRecargo.R, recargo.TipoMovimiento);
            Assert.Equal(Tipos.TipoValor.Peso, recargo.TipoValor);
            Assert.Equal(1500m, recargo.Valor);
            Assert.Equal(string.Empty, recargo.IndicadorExencion);
            recargo.IndicadorExencion = "2";
            Assert.Equal(Tipos.IndicadorExencion.NoFacturable, recargo.IndicadorExencion);
            Assert.Equal("El tipo de valor (Porcentaje o Peso) no es un valor válido para Tipos.TipoValor.", Error(() => recargo.TipoValor = "€"));
            Assert.Equal("El valor del descuento o recargo no puede estar vacío.", Error(() => recargo.Valor = ""));
            // A leading plus sign and a leading space are both accepted.
            recargo.Valor = "+12";
            recargo.ValorOtraMoneda = " 12";
            Assert.Equal(12m, recargo.Valor);
            Assert.Equal(12m, recargo.ValorOtraMoneda);

            Obj_Nota_ImpuestosRetenciones impuesto = new Obj_Nota_ImpuestosRetenciones();
            impuesto.TipoImpuesto = "27";
            // TasaImpuesto reads 10,5 as 10.5 and refuses negatives.
            impuesto.TasaImpuesto = "10,5";
            Assert.Equal(27, impuesto.TipoImpuesto);
            Assert.Equal(10.5m, impuesto.TasaImpuesto);
            Assert.Equal("La tasa del impuesto o rentención no puede ser menor que cero.", Error(() => impuesto.TasaImpuesto = "-1"));

            Obj_Nota_DocumentosReferencia referencia = new Obj_Nota_DocumentosReferencia();
            // CodigoReferenciaSII accepts the description, the enum name or the number: Corrige
            // montos is 3 and AnulaDocumento is 1.
            referencia.CodigoReferenciaSII = "Corrige montos";
            Assert.Equal(3, referencia.CodigoReferenciaSII);
            referencia.CodigoReferenciaSII = "AnulaDocumento";
            Assert.Equal(1, referencia.CodigoReferenciaSII);
            referencia.CodigoReferenciaSII = "2";
            Assert.Equal(2, referencia.CodigoReferenciaSII);
            referencia.TipoDTReferencia = "33";
            referencia.FolioReferencia = "1200";
            Assert.Equal(33, referencia.TipoDTReferencia);
            // 4 is numeric but outside the codes, while Anula matches no name and then fails as a
            // number, which gives a different message.
            Assert.Equal("El código de la referencia no corresponde a ninguno de los códigos disponibles", Error(() => referencia.CodigoReferenciaSII = "4"));
            Assert.Equal("El valor de El código de la referencia proporcionado no es numérico", Error(() => referencia.CodigoReferenciaSII = "Anula"));
            Assert.Equal("El código de referencia del SII no puede estar vacío.", Error(() => referencia.CodigoReferenciaSII = ""));
            // DBNull.Value clears both the code and the date.
            referencia.CodigoReferenciaSII = DBNull.Value;
            referencia.FechaReferencia = DBNull.Value;
            Assert.Equal(DBNull.Value, referencia.CodigoReferenciaSII);
            Assert.Equal(DBNull.Value, referencia.FechaReferencia);
        }
    }
}
