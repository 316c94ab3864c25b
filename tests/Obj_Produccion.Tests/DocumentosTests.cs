/*
 * Checks the enum lookups, the parameter-table loader, document header fields, folio
 * authorisations and certificate data. Cifrar writes a password in the layout
 * S_Cifrado.Desencriptar reads, so the certificate test can round-trip a real password through the
 * object.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Security.Cryptography;
using System.Text;
using Xunit;

namespace Obj_Produccion.Tests
{
    public class DocumentosTests : Cultura
    {
        /// <summary>
        /// Stores a password as the program does: Base64 of the IV and the AES-CBC ciphertext.
        /// </summary>
        private static string Cifrar(string contrasena)
        {
            // Aes.Create defaults to CBC with PKCS7 padding, the same defaults Desencriptar uses,
            // so only the key and IV have to match.
            using (Aes aes = Aes.Create())
            {
                // This is the key Desencriptar uses; any other key would make the stored text fail
                // with the "no se pudo descifrar" message.
                aes.Key = Util.S_Cifrado.Clave;
                // A fresh random IV is made on each call, so the same password gives different
                // stored text every time. Desencriptar reads the IV back from the first 16 bytes.
                aes.GenerateIV();
                byte[] texto = Encoding.UTF8.GetBytes(contrasena);
                byte[] cifrado = aes.CreateEncryptor().TransformFinalBlock(texto, 0, texto.Length);
                // The IV comes first and the ciphertext after it. "Firma-SII ñandú 2026" is 22
                // UTF-8 bytes, which pad to 32 bytes of ciphertext, 48 bytes in all.
                byte[] datos = new byte[aes.IV.Length + cifrado.Length];
                aes.IV.CopyTo(datos, 0);
                cifrado.CopyTo(datos, aes.IV.Length);
                return Convert.ToBase64String(datos);
            }
        }

        [Fact]
        public void Listados_DescripcionesYValoresDeLosEnums()
        {
            // A member with a Description returns that text, and one without returns null.
            Assert.Equal("Facturas versión corta", Listados.GetDescription(Listados.CentroBusquedas.FacturasCorta));
            Assert.Null(Listados.GetDescription(Listados.Opciones.Insertar));
            Assert.Equal(Listados.CentroBusquedas.Recetas, Listados.GetValueFromDescription<Listados.CentroBusquedas>("Recetas"));
            Assert.Equal(Listados.TipoBusqueda.Cliente, Listados.GetValueFromDescription<Listados.TipoBusqueda>("Cliente"));
            // A name that differs from its Description is not found and raises
            // KeyNotFoundException, the exception Tipos.GetValueFromDescription catches.
            Assert.Throws<KeyNotFoundException>(() => Listados.GetValueFromDescription<Listados.CentroBusquedas>("FacturasCorta"));

            // The call accepts a description in any case, or a number with surrounding spaces, and
            // returns the member's int value.
            Assert.Equal(2, Listados.GetIntFromEnumOrDescription<Listados.EstadoPackingList>("en proceso"));
            Assert.Equal(3, Listados.GetIntFromEnumOrDescription<Listados.EstadoPackingList>(" 3 "));
            Assert.Equal(4, Listados.GetIntFromEnumOrDescription<Listados.EstadoPackingList>("facturado"));
            // A number that matches no member, such as 0, is rejected with the enum's name in the
            // message. DBNull.Value raises ArgumentNullException instead.
            Assert.Equal("No se encontró un valor en el Enum 'EstadoPackingList' que coincida con '0'.",
                Error(() => Listados.GetIntFromEnumOrDescription<Listados.EstadoPackingList>("0")));
            Assert.Throws<ArgumentNullException>(() => Listados.GetIntFromEnumOrDescription<Listados.EstadoPackingList>(DBNull.Value));
        }

        [Fact]
        public void Parametros_SeCarganDesdeLaTablaDeParametros()
        {
            // The loader reads rows by their PARAMETRO name, taking numbers from VALOR_NUMERICO
            // and text from VALOR_TEXTO.
            DataTable parametros = new DataTable();
            parametros.Columns.Add("PARAMETRO");
            parametros.Columns.Add("VALOR_NUMERICO", typeof(decimal));
            parametros.Columns.Add("VALOR_TEXTO");
            // The lower-case name "iva" still fills Iva.
            parametros.Rows.Add("iva", 0.19m, DBNull.Value);
            parametros.Rows.Add("Correo Jefe Ventas", DBNull.Value, "ventas@ejemplo.cl");
            parametros.Rows.Add("Vida util al despacho", 0.75m, DBNull.Value);
            parametros.Rows.Add("Dia Picking Refrigerado", 2m, DBNull.Value);
            Obj_Parametros.setParametros(parametros);
            Assert.Equal(0.19m, Obj_Parametros.Iva);
            Assert.Equal("ventas@ejemplo.cl", Obj_Parametros.CorreoJefeVentas);
            Assert.Equal(0.75m, Obj_Parametros.FactorVidaUtil);
            Assert.Equal(2m, Obj_Parametros.DiaPickingRefrigerado);

            // Clone copies only the columns, so the second load sees just these three rows. The
            // parameters are static, so any value not replaced keeps what the first load set.
            DataTable erroneos = parametros.Clone();
            erroneos.Rows.Add("Dia Picking Refrigerado", 3m, DBNull.Value);
            // The row without a number leaves Iva at 0.19, and 0.5 is not applied to the life
            // factor, which stays 0.75. Only the picking day changes, to 3.
            erroneos.Rows.Add("IVA", DBNull.Value, DBNull.Value);
            erroneos.Rows.Add("Vida util al despacho", 0.5m, DBNull.Value);
            Obj_Parametros.setParametros(erroneos);
            Assert.Equal(3m, Obj_Parametros.DiaPickingRefrigerado);
            Assert.Equal(0.19m, Obj_Parametros.Iva);
            Assert.Equal(0.75m, Obj_Parametros.FactorVidaUtil);
        }

        [Fact]
        public void DatosComunes_TipoDTPorDescripcionNombreONumero()
        {
            // With false, empty text is rejected. The type code may be given as a description, a
            // member name or a number.
            Obj_DatosComunes datos = new Obj_DatosComunes(false);
            datos.TipoDT = "Guía de despacho electrónica";
            Assert.Equal(52, datos.TipoDT);
            datos.TipoDT = "NotaCreditoElectronica";
            Assert.Equal(61, datos.TipoDT);
            datos.TipoDT = "33";
            Assert.Equal(33, datos.TipoDT);
            datos.TipoGuia = "Venta para exportación";
            Assert.Equal(9, datos.TipoGuia);
            // "03" reads back as 3, and DBNull.Value clears the month.
            datos.Mes = "03";
            datos.Anio = "2026";
            Assert.Equal(3, datos.Mes);
            Assert.Equal(2026, datos.Anio);
            datos.Mes = DBNull.Value;
            Assert.Equal(DBNull.Value, datos.Mes);

            // "Boleta" is neither a description nor a name, so it is rejected as non-numeric.
            Assert.Equal("El valor de El tipo de documento proporcionado no es numérico", Error(() => datos.TipoDT = "Boleta"));
            Assert.Equal("El tipo de guía no puede estar vacío.", Error(() => datos.TipoGuia = ""));
            Assert.Equal("El mes no puede tener más de 2 dígitos.", Error(() => datos.Mes = "123"));
            Assert.Equal("El año debe ser numérico, entero y menor a 32000", Error(() => datos.Anio = "2026a"));
            // Reading TipoDT from an object built with true that was never set throws, whereas an
            // unset Obj_Autorizacion.TipoDT reads DBNull.Value.
            Assert.Equal("El código del tipo de documento tributario no puede estar vacío.", Error(() => _ = new Obj_DatosComunes(true).TipoDT));

            // With true, empty text becomes DBNull.Value instead of an error.
            Obj_DatosComunes filtro = new Obj_DatosComunes(true);
            filtro.TipoGuia = "";
            filtro.Mes = "";
            Assert.Equal(DBNull.Value, filtro.TipoGuia);
            Assert.Equal(DBNull.Value, filtro.Mes);
        }

        [Fact]
        public void Autorizacion_TipoFoliosYXml()
        {
            Obj_Autorizacion autorizacion = new Obj_Autorizacion();
            Assert.Equal(DBNull.Value, autorizacion.TipoDT);
            autorizacion.CodAutorizacion = "15";
            autorizacion.TipoDT = "Factura electrónica";
            // Folios are whole ints. "2.000" is rejected even though es-CL writes thousands with a
            // dot.
            autorizacion.FolioDesde = "1001";
            autorizacion.FolioHasta = "2000";
            autorizacion.Fecha = "01-03-2026";
            // The XML is kept as given once it parses. An unclosed element is rejected, and
            // reading XML before it is set throws.
            autorizacion.XML = "<AUTORIZACION><CAF version=\"1.0\"/></AUTORIZACION>";
            // The code is kept as a decimal but may have no decimal places, so "1,5" fails.
            Assert.Equal(15m, autorizacion.CodAutorizacion);
            Assert.Equal(33, autorizacion.TipoDT);
            Assert.Equal(1001, autorizacion.FolioDesde);
            Assert.Equal(2000, autorizacion.FolioHasta);
            Assert.Equal("<AUTORIZACION><CAF version=\"1.0\"/></AUTORIZACION>", autorizacion.XML);

            Assert.Equal("El folio hasta autorizado debe ser numérico, entero y menor a 2147 millones", Error(() => autorizacion.FolioHasta = "2.000"));
            Assert.Equal("El folio desde autorizado no puede estar vacío.", Error(() => autorizacion.FolioDesde = ""));
            Assert.Equal("El documento XML no es válido", Error(() => autorizacion.XML = "<AUTORIZACION>"));
            Assert.Equal("Debe proporcionar un documento XML.", Error(() => _ = new Obj_Autorizacion().XML));
            Assert.Equal("El código de la autorización no puede tener más de 0 decimales", Error(() => autorizacion.CodAutorizacion = "1,5"));
        }

        [Fact]
        public void Certificado_RutContrasenaYVerificacion()
        {
            Obj_Certificado certificado = new Obj_Certificado();
            // The decrypted password cannot be read before Contrasena is set.
            Assert.Equal("Debe proporcionar la contraseña primero", Error(() => _ = certificado.ContrasenaDescifrada));
            // RutPara drops the dots but keeps the dash and the check digit's case: "10.000.013-k"
            // reads back as "10000013-k".
            certificado.RutPara = "10.000.013-k";
            Assert.Equal("10000013-k", certificado.RutPara);
            certificado.RutPara = "12.345.678-5";
            Assert.Equal("12345678-5", certificado.RutPara);
            // The password has non-ASCII characters, so the round trip also checks that both sides
            // use UTF-8.
            certificado.Contrasena = Cifrar("Firma-SII ñandú 2026");
            Assert.Equal("Firma-SII ñandú 2026", certificado.ContrasenaDescifrada);
            // The two entries are compared exactly, so "clave" and "Clave" do not match.
            Assert.True(certificado.VerificarContraseña("clave", "clave"));

            // A wrong check digit gets the numeric message. A 13-character RUT hits the 9-digit
            // limit.
            Assert.Equal("El rut del certificado debe ser numérico, entero y menor a 2147 millones", Error(() => certificado.RutPara = "12.345.678-9"));
            Assert.Equal("El rut del certificado no puede tener más de 9 dígitos.", Error(() => certificado.RutPara = "112.345.678-5"));
            Assert.Equal("Las constraseñas no coinciden", Error(() => certificado.VerificarContraseña("clave", "Clave")));
            // Text that is not Base64 makes Desencriptar fail, and its message reaches the caller
            // when the password is read.
            certificado.Contrasena = "no-es-una-contraseña-cifrada";
            Assert.Equal("La contraseña guardada no se pudo descifrar.", Error(() => _ = certificado.ContrasenaDescifrada));
        }
    }
}
