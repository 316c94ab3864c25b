/*
 * Groups the SII document enums with the Description texts the screens show, and maps between
 * members and texts through Listados. GetValueFromDescription adds a fallback to the member's own
 * name, so either the shown text or the code name converts to the same member.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Obj_Produccion;

namespace dte
{
    /// <summary>
    /// Codes of the SII's electronic tax document (DTE) format, with the texts the screens show.
    /// </summary>
    public class Tipos
    {
        /// <summary>
        /// Delegates entirely to Listados. For a member without a Description attribute, the tests
        /// show Listados returns null.
        /// </summary>
        public static string GetDescription(Enum value)
        {
            return Listados.GetDescription(value);
        }

        /// <summary>
        /// The member whose Description or whose name equals the text; throws when none does.
        /// </summary>
        public static T GetValueFromDescription<T>(string descripcion)
        {
            // Listados reports an unmatched text with KeyNotFoundException, as its tests show for
            // a name such as "FacturasCorta". Only that exception leads to the name lookup; any
            // other exception propagates.
            try
            {
                return Listados.GetValueFromDescription<T>(descripcion);
            }
            catch (KeyNotFoundException)
            {
                // The name match is exact and case-sensitive: "FacturaElectronica" gives 33, while
                // "facturaelectronica" rethrows.
                if (Enum.GetNames(typeof(T)).Contains(descripcion))
                    return (T)Enum.Parse(typeof(T), descripcion);
                // A bare throw keeps the original KeyNotFoundException and its stack trace.
                throw;
            }
        }

        /// <summary>
        /// Each member's int value is its document type code, so "Factura electrónica" and
        /// "FacturaElectronica" both give 33.
        /// </summary>
        public enum TipoDT
        {
            [Description("Factura")]
            Factura = 30,
            [Description("Factura exenta")]
            FacturaExenta = 32,
            [Description("Factura electrónica")]
            FacturaElectronica = 33,
            [Description("Factura no afecta o exenta electrónica")]
            FacturaExentaElectronica = 34,
            [Description("Guía de despacho")]
            GuiaDespacho = 50,
            [Description("Guía de despacho electrónica")]
            GuiaDespachoElectronica = 52,
            [Description("Nota de débito")]
            NotaDebito = 55,
            [Description("Nota de débito electrónica")]
            NotaDebitoElectronica = 56,
            [Description("Nota de crédito")]
            NotaCredito = 60,
            [Description("Nota de crédito electrónica")]
            NotaCreditoElectronica = 61,
        }

        /// <summary>
        /// Indicador de traslado de la guía de despacho.
        /// </summary>
        public enum TipoGuia
        {
            /// <summary>
            /// "Venta para exportación" converts to 9. Descriptions and values both run from 1 to 9
            /// with no gaps.
            /// </summary>
            [Description("Operación constituye venta")]
            Venta = 1,
            [Description("Ventas por efectuar")]
            VentaPorEfectuar = 2,
            [Description("Consignaciones")]
            Consignacion = 3,
            [Description("Entrega gratuita")]
            EntregaGratuita = 4,
            [Description("Traslados internos")]
            TrasladoInterno = 5,
            [Description("Otros traslados no venta")]
            OtroTraslado = 6,
            [Description("Guía de devolución")]
            Devolucion = 7,
            [Description("Traslado para exportación")]
            TrasladoExportacion = 8,
            [Description("Venta para exportación")]
            VentaExportacion = 9,
        }

        public enum TipoTransaccionVenta
        {
            [Description("Ventas del giro")]
            VentaGiro = 1,
            [Description("Venta activo fijo")]
            VentaActivoFijo = 2,
            [Description("Venta bien raíz")]
            VentaBienRaiz = 3,
        }

        public enum CodigoReferencia
        {
            [Description("Anula documento de referencia")]
            AnulaDocumento = 1,
            [Description("Corrige texto")]
            CorrigeTexto = 2,
            [Description("Corrige montos")]
            CorrigeMontos = 3,
        }

        /// <summary>
        /// The member name Crédito carries an accent, so the name fallback needs the accented
        /// spelling, the same text as its Description.
        /// </summary>
        public enum FormaPago
        {
            [Description("Contado")]
            Contado = 1,
            [Description("Crédito")]
            Crédito = 2,
            [Description("Sin costo")]
            SinCosto = 3,
        }

        /// <summary>
        /// The underscore names never equal their Descriptions. Either text is accepted, the name
        /// only through the fallback.
        /// </summary>
        public enum TipoDespacho
        {
            [Description("Despacho por cuenta del receptor")]
            Cliente_Retira = 1,
            [Description("Despacho por cuenta del emisor a instalaciones del cliente")]
            Emisor_Cliente = 2,
            [Description("Despacho por cuenta del emisor a otras instalaciones")]
            Emisor_Otras = 3,
        }

        /// <summary>
        /// Texts that may stand in the transport fields instead of a carrier's data.
        /// </summary>
        public enum GlosaTransporte
        {
            [Description("Retira el cliente")]
            Cliente = 1,
            [Description("Por cuenta del cliente")]
            Cuenta_Cliente = 2,
            [Description("Por cuenta del facturador")]
            Cuenta_Facturador = 3,
            [Description("Despachador")]
            Despachador = 4,
        }

        /// <summary>
        /// Description lookup needs "Descuento" or "Recargo"; the single letters are matched only
        /// by the name fallback.
        /// </summary>
        public enum TipoDescuentoRecargo
        {
            [Description("Descuento")]
            D = 1,
            [Description("Recargo")]
            R = 2,
        }

        /// <summary>
        /// The Descriptions are the bare symbols "%" and "$", so a text lookup must receive exactly
        /// that symbol.
        /// </summary>
        public enum TipoValor
        {
            [Description("%")]
            Porcentaje = 1,
            [Description("$")]
            Peso = 2,
        }

        /// <summary>
        /// Each value has two names: those of Obj_Factura_DescuentosRecargos and those of
        /// Obj_Nota_DescuentosRecargos.
        /// </summary>
        public enum IndicadorExencion
        {
            /// <summary>
            /// Each value has two names that share one Description. A lookup by "Afecto" returns 0
            /// whichever member matches, but turning the value 0 back into a name may give either
            /// one.
            /// </summary>
            [Description("Afecto")]
            NoExencion = 0,
            [Description("Afecto")]
            Afecto = 0,
            [Description("Exento")]
            ExencionOpcional = 1,
            [Description("Exento")]
            Exento = 1,
            [Description("No facturable")]
            ExentoSinDerechoACredito = 2,
            [Description("No facturable")]
            NoFacturable = 2,
        }
    }
}
