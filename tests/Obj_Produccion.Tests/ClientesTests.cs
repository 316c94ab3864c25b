/*
 * Checks the validating setters of the customer, contact, consumption point, commercial condition,
 * customer list and quotation objects. Each test sets typed text, reads back the normalised value,
 * then feeds rejected input and compares the exact message returned by Error. Because messages are
 * compared word for word, any change to a message text in those setters breaks these tests.
 */
using System;
using Xunit;

namespace Obj_Produccion.Tests
{
    /// <summary>
    /// Deriving from Cultura sets es-CL before each test, and the number and date assertions below
    /// expect that culture.
    /// </summary>
    public class ClientesTests : Cultura
    {
        [Fact]
        public void Cliente_SeparaElRutCompletoYLoValida()
        {
            Obj_Cliente cliente = new Obj_Cliente();
            cliente.RutCompleto = "12.345.678-5";
            // RutCompleto reads back as typed, while Rut and Dv hold its parts: 12345678 as a
            // number and "5" as text.
            Assert.Equal("12.345.678-5", cliente.RutCompleto);
            Assert.Equal(12345678, cliente.Rut);
            Assert.Equal("5", cliente.Dv);
            // Under module 11, the body 12345678 with weights 2,3,4,5,6,7,2,3 from the right sums
            // to 138. 138 mod 11 is 6, and 11 − 6 = 5, so "-5" passes.
            cliente.ValidarRut();

            // Setting a new RutCompleto splits it again. 7654321 sums to 126, 126 mod 11 is 5, and
            // 11 − 5 gives check digit 6.
            cliente.RutCompleto = "7.654.321-6";
            Assert.Equal(7654321, cliente.Rut);
            cliente.ValidarRut();

            // The factor reads "1.25" as 1.25 and allows one digit before the separator, so "12"
            // is rejected.
            cliente.FactorPrecio = "1.25";
            Assert.Equal(1.25m, cliente.FactorPrecio);
            Assert.Equal("El factor de precio no puede tener más de 1 enteros.", Error(() => cliente.FactorPrecio = "12"));
            Assert.Equal("El factor de precio no puede ser menor que cero.", Error(() => cliente.FactorPrecio = "-1"));

            // The body is the same as before but the digit is 9 instead of 5. Assignment is
            // accepted, and only ValidarRut rejects it.
            cliente.RutCompleto = "12.345.678-9";
            Assert.Equal("El Rut del cliente es incorrecto", Error(cliente.ValidarRut));
            Assert.Equal("El rut completo no puede estar vacío.", Error(() => cliente.RutCompleto = ""));
            // "112.345.678-5" has 13 characters, one over the limit of 12.
            Assert.Equal("El rut completo no puede tener más de 12 carácteres", Error(() => cliente.RutCompleto = "112.345.678-5"));
        }

        [Fact]
        public void Cliente_ValidaRutConK()
        {
            Obj_Cliente cliente = new Obj_Cliente();
            // 10000013 sums to 12, 12 mod 11 is 1, and 11 − 1 = 10, which is written K. The test
            // expects a lower-case k to pass.
            cliente.RutCompleto = "10.000.013-k";
            cliente.ValidarRut();
            // Check digit 0 would need remainder 11 from the subtraction, but here it is 10, so 0
            // is wrong.
            cliente.RutCompleto = "10.000.013-0";
            Assert.Equal("El Rut del cliente es incorrecto", Error(cliente.ValidarRut));
        }

        [Fact]
        public void Cliente_ExtranjeroSinRutExigeLaGlosaEnCualquierOrden()
        {
            // 55.555.555-5 has a valid check digit (sum 160, remainder 6, digit 5). The test
            // expects it to demand the foreign-company glosa in RazonSocial once validated.
            Obj_Cliente primeroRut = new Obj_Cliente();
            primeroRut.RutCompleto = "55.555.555-5";
            primeroRut.ValidarRut();
            Assert.Equal("La Razon social de una empresa extranjera debe incluir la glosa: Extranjero sin RUT",
                Error(() => primeroRut.RazonSocial = "Foods Inc."));
            primeroRut.RazonSocial = "Foods Inc. Extranjero sin RUT";

            // In the reverse order the same rule applies: with the name already set, assigning the
            // Rut body raises the same message.
            Obj_Cliente primeroRazon = new Obj_Cliente();
            primeroRazon.RazonSocial = "Foods Inc.";
            Assert.Equal("La Razon social de una empresa extranjera debe incluir la glosa: Extranjero sin RUT",
                Error(() => primeroRazon.Rut = "55555555"));
        }

        [Fact]
        public void Cliente_PermiteVaciosSoloCuandoSeLePide()
        {
            // The constructor given true turns empty code and name into DBNull.Value instead of an
            // error.
            Obj_Cliente filtro = new Obj_Cliente(true);
            filtro.CodCliente = "";
            filtro.RazonSocial = "";
            Assert.Equal(DBNull.Value, filtro.CodCliente);
            Assert.Equal(DBNull.Value, filtro.RazonSocial);

            Obj_Cliente cliente = new Obj_Cliente();
            // "007" is stored as the number 7, and "40000" is rejected as outside the range.
            cliente.CodCliente = "007";
            Assert.Equal(7, cliente.CodCliente);
            Assert.Equal("El código del cliente no puede estar vacío.", Error(() => cliente.CodCliente = ""));
            Assert.Equal("El código del cliente debe ser numérico, entero y menor a 32000", Error(() => cliente.CodCliente = "40000"));
        }

        [Fact]
        public void Contacto_GuardaLoEscritoYVaciaLosOpcionales()
        {
            // The contact code stays text with spaces and leading zeros removed, so " 007" gives
            // "7", unlike the customer's numeric code.
            Obj_Contacto contacto = new Obj_Contacto();
            contacto.CodContacto = " 007";
            contacto.NombreContacto = "  María Pérez ";
            // An empty optional field becomes DBNull.Value, while the phone is kept exactly as
            // typed, with its plus sign and spaces.
            contacto.Direccion = "";
            contacto.Telefono1 = "+56 2 2345 6789";
            Assert.Equal("7", contacto.CodContacto);
            Assert.Equal("María Pérez", contacto.NombreContacto);
            Assert.Equal(DBNull.Value, contacto.Direccion);
            Assert.Equal("+56 2 2345 6789", contacto.Telefono1);

            Assert.Equal("El nombre del contacto no debe estar vacío", Error(() => contacto.NombreContacto = ""));
            Assert.Equal("El código del contacto no debe ser menor que cero", Error(() => contacto.CodContacto = "-5"));
            Assert.Equal("El código del contacto debe ser numérico", Error(() => contacto.CodContacto = "12a"));
            // The rejection is a Util.S_Excepcion, so a caller catching that type also receives
            // these messages.
            Assert.IsType<Util.S_Excepcion>(Assert.ThrowsAny<Exception>(() => contacto.CodContacto = "12a"));
        }

        [Fact]
        public void PuntoConsumo_ValidaCodigoNombreYDias()
        {
            Obj_PuntoConsumo punto = new Obj_PuntoConsumo();
            punto.CodPunto = "12";
            punto.NombrePunto = "Casino Planta Norte";
            // Retiro takes the text "true" and reads back a bool; "si" is rejected.
            punto.Retiro = "true";
            punto.DiasMargenVencimientoConsumo = "3";
            Assert.Equal(12, punto.CodPunto);
            Assert.Equal("Casino Planta Norte", punto.NombrePunto);
            Assert.Equal(true, punto.Retiro);
            Assert.Equal(3, punto.DiasMargenVencimientoConsumo);

            Assert.Equal("El código del punto de consumo no puede estar vacío.", Error(() => punto.CodPunto = ""));
            Assert.Equal("El nombre del punto de consumo no debe estar vacío", Error(() => punto.NombrePunto = ""));
            Assert.Equal("El formato de El indicador de retiro es incorrecto.", Error(() => punto.Retiro = "si"));
            // DBNull.Value and null both leave optional fields as DBNull.Value.
            punto.Vigente = DBNull.Value;
            punto.Direccion = null;
            punto.Comuna = null;
            Assert.Equal(DBNull.Value, punto.Vigente);
            Assert.Equal(DBNull.Value, punto.Direccion);
            Assert.Equal(DBNull.Value, punto.Comuna);

            // With the true constructor, the code that is required above may be empty.
            Obj_PuntoConsumo filtro = new Obj_PuntoConsumo(true);
            filtro.CodPunto = "";
            Assert.Equal(DBNull.Value, filtro.CodPunto);
        }

        [Fact]
        public void CondicionesComerciales_TipoAplicacionYRangoDeFechas()
        {
            Obj_CondicionesComerciales condicion = new Obj_CondicionesComerciales();
            condicion.CodCondicion = "15";
            condicion.Concepto = "Descuento por volumen";
            // The application type is matched by its description text, in any letter case, so
            // "porcentaje" gives PORCENTAJE.
            condicion.TipoAplicacion = "Por Kilo ($/Kg)";
            Assert.Equal(Listados.TipoAplicacionCondicion.POR_KG, condicion.TipoAplicacion);
            condicion.TipoAplicacion = "porcentaje";
            Assert.Equal(Listados.TipoAplicacionCondicion.PORCENTAJE, condicion.TipoAplicacion);
            // "12,5" uses the es-CL decimal comma. Later, "+12" is also read as 12.
            condicion.Valor = "12,5";
            Assert.Equal(12.5m, condicion.Valor);
            // Dates are typed day-month-year. FechaHasta is compared with the FechaDesde already
            // set, so 28-02-2026 is rejected against 01-03-2026.
            condicion.FechaDesde = "01-03-2026";
            condicion.FechaHasta = "31-03-2026";
            Assert.Equal(new DateTime(2026, 3, 31), condicion.FechaHasta);

            Assert.Equal("La fecha hasta no puede ser menor que la fecha desde.", Error(() => condicion.FechaHasta = "28-02-2026"));
            Assert.Equal("El formato de la fecha hasta es incorrecto.", Error(() => condicion.FechaHasta = "31/13/2026"));
            Assert.Equal("El tipo de aplicación seleccionado no es válido.", Error(() => condicion.TipoAplicacion = "Por litro"));
            Assert.Equal("El tipo de aplicación no puede estar vacío.", Error(() => condicion.TipoAplicacion = ""));
            Assert.Equal("El valor no puede tener más de 2 decimales.", Error(() => condicion.Valor = "1.234,5"));
            condicion.Valor = "+12";
            Assert.Equal(12m, condicion.Valor);
        }

        [Fact]
        public void CondicionesDeClienteYPunto_UsanLasReglasDeSusDuenos()
        {
            // These links reuse their owners' rules. The customer code accepts empty as
            // DBNull.Value, the point code rejects empty, and the condition code is stored as long
            // (15L), not int.
            Obj_CondicionesCliente delCliente = new Obj_CondicionesCliente();
            delCliente.CodCliente = "25";
            delCliente.CodPunto = "3";
            delCliente.CodCondicion = "15";
            Assert.Equal(25, delCliente.CodCliente);
            Assert.Equal(3, delCliente.CodPunto);
            Assert.Equal(15L, delCliente.CodCondicion);
            delCliente.CodCliente = "";
            Assert.Equal(DBNull.Value, delCliente.CodCliente);
            Assert.Equal("El código del punto de consumo no puede estar vacío.", Error(() => delCliente.CodPunto = ""));

            Obj_CondicionesPunto delPunto = new Obj_CondicionesPunto();
            delPunto.CodPunto = "4";
            delPunto.CodCondicion = "16";
            Assert.Equal(4, delPunto.CodPunto);
            Assert.Equal(16L, delPunto.CodCondicion);
            Assert.Equal("El código de la condición comercial debe ser numérico.", Error(() => delPunto.CodCondicion = "x"));
        }

        [Fact]
        public void ListaCodigoCliente_GuardaLaListaYSusCodigos()
        {
            Obj_ListaCodigoCliente lista = new Obj_ListaCodigoCliente();
            // The list code is a decimal that allows no decimal places: 120 reads back as 120m and
            // "12.0" fails.
            lista.CodListaCliente = "120";
            lista.NombreLista = "Lista Casino Norte";
            lista.CodCliente = "25";
            lista.CodPunto = "";
            lista.CodigoCliente = "SKU-001";
            // Empty Vigente reads back as false, not DBNull.Value, while empty CodPunto becomes
            // DBNull.Value.
            lista.Vigente = "";
            Assert.Equal(120m, lista.CodListaCliente);
            Assert.Equal("Lista Casino Norte", lista.NombreLista);
            Assert.Equal(25, lista.CodCliente);
            Assert.Equal(DBNull.Value, lista.CodPunto);
            Assert.Equal("SKU-001", lista.CodigoCliente);
            Assert.Equal(false, lista.Vigente);

            Assert.Equal("El código de la lista de productos del cliente no puede tener más de 0 decimales", Error(() => lista.CodListaCliente = "12.0"));
            Assert.Equal("El código de la lista de productos del cliente no puede estar vacío.", Error(() => lista.CodListaCliente = ""));
            Assert.Equal("El nombre de lista de productos del cliente no puede estar vacío.", Error(() => lista.NombreLista = ""));
        }

        [Fact]
        public void Cotizacion_ValidaElRutYLosMontosDelDetalle()
        {
            Obj_Cotizacion cotizacion = new Obj_Cotizacion();
            cotizacion.Cliente = "Alimentos del Sur Ltda.";
            cotizacion.Rut = "10000013";
            // A lower-case check digit is stored upper-case, and Validar_Rut accepts K for body
            // 10000013.
            cotizacion.Dv = "k";
            Assert.Equal("K", cotizacion.Dv);
            cotizacion.Validar_Rut();
            cotizacion.Fecha = "15-03-2026";
            Assert.Equal(new DateTime(2026, 3, 15), cotizacion.Fecha);
            // Quantity reads "12.5" as 12.5 and rejects "1,234" for having three decimals.
            cotizacion.Cantidad = "12.5";
            cotizacion.PrecioUnitario = "3990";
            Assert.Equal(12.5m, cotizacion.Cantidad);
            Assert.Equal(3990m, cotizacion.PrecioUnitario);

            cotizacion.Dv = "5";
            Assert.Equal("El Rut del cliente es incorrecto", Error(cotizacion.Validar_Rut));
            // The Rut field holds only the digits of the body, so text with dots is rejected.
            Assert.Equal("El rut debe ser numérico", Error(() => cotizacion.Rut = "12.345"));
            Assert.Equal("La cantidad no puede tener más de 2 decimales", Error(() => cotizacion.Cantidad = "1,234"));
        }

        [Fact]
        public void Cotizacion_RechazaCantidadYPrecioVacios()
        {
            Obj_Cotizacion cotizacion = new Obj_Cotizacion();
            // Unlike setters that turn the text "null" into DBNull.Value, quantity and price treat
            // it as empty and reject it.
            Assert.Equal("La cantidad no puede estar vacía", Error(() => cotizacion.Cantidad = ""));
            Assert.Equal("La cantidad no puede estar vacía", Error(() => cotizacion.Cantidad = "null"));
            Assert.Equal("El precio unitario no puede estar vacío", Error(() => cotizacion.PrecioUnitario = ""));
            Assert.Equal("El precio unitario no puede estar vacío", Error(() => cotizacion.PrecioUnitario = "null"));
        }
    }
}
