/*
 * Maps enum values to the text of their System.ComponentModel.DescriptionAttribute and back, and
 * holds the enums used across the system, many tagged so a combo box can show readable text.
 * GetDescription reads the attribute through reflection on the value's own field.
 * GetValueFromDescription and GetIntFromEnumOrDescription walk the enum's fields and return the
 * first whose description or name matches. The two reverse lookups differ: the generic one
 * compares exactly and uses the name only for fields without an attribute, while the int one first
 * accepts a T or a defined number, then compares description and name ignoring case. Nothing is
 * cached; every call reflects afresh.
 */
using System;
using System.Collections.Generic;

namespace Obj_Produccion
{
    /// <summary>
    /// Nested enums are reached as Listados.CentroBusquedas and so on, and the generic helpers take
    /// them as T.
    /// </summary>
    public static class Listados
    {
        #region Obtener la descripción en base al valor de un Enum
        /// <summary>
        /// Extension method, called as CentroBusquedas.FacturasCorta.GetDescription(), which yields
        /// "Facturas versión corta". It returns null, not the member name, when the member has no
        /// DescriptionAttribute, so every member of Opciones, TipoBusqueda or TipoEquipos gives
        /// null.
        /// </summary>
        public static string GetDescription(this Enum value)
        {
            // GetType needs an instance, so calling this on a null Enum fails here.
            Type type = value.GetType();
            // Enum.GetName returns null for a number with no named member, and that case skips
            // straight to the final null.
            string name = Enum.GetName(type, value);
            if (name != null)
            {
                // Each enum member is a public static field of the same name, and that field is
                // where the attribute is attached.
                System.Reflection.FieldInfo field = type.GetField(name);
                if (field != null)
                {
                    // GetCustomAttribute returns null when no DescriptionAttribute is present, and
                    // the as cast keeps that null instead of throwing.
                    System.ComponentModel.DescriptionAttribute attr =
                           Attribute.GetCustomAttribute(field,
                             typeof(System.ComponentModel.DescriptionAttribute)) as System.ComponentModel.DescriptionAttribute;
                    if (attr != null)
                    {
                        return attr.Description;
                    }
                }
            }
            // Reached for unnamed values and for members without a description, so text shown from
            // this call is null in those cases.
            return null;
        }
        /// <summary>
        /// Obtiene el valor de un enum dada una <para>descripcion</para> 
        /// que utiliza el Attribute "DescriptionAttribute"
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="descripcion"></param>
        /// <returns></returns>
        /// <example>
        /// Uso dado un valor que proviene de un combobox:
        /// string descripcionEnComboBox
        /// Obj_Produccion.Listados.AreaDestino valorTipoDespacho =
        /// Obj_Produccion.Listados.GetValueFromDescription <
        /// Obj_Produccion.Listados.AreaDestino>( descripcionEnComboBox)
        /// 
        /// </example>
        public static T GetValueFromDescription<T>(string descripcion)
        {
            Type type = typeof(T);
            // T is unconstrained, so the enum check happens at run time; a non-enum T such as int
            // throws InvalidOperationException before any lookup.
            if (!type.IsEnum) throw new InvalidOperationException();
            // The first field that matches is returned, so if two members shared a description
            // only one of them could ever be found.
            foreach (System.Reflection.FieldInfo field in type.GetFields())
            {
                System.ComponentModel.DescriptionAttribute attribute =
                  Attribute.GetCustomAttribute(field,
                    typeof(System.ComponentModel.DescriptionAttribute)) as System.ComponentModel.DescriptionAttribute;
                // A field with a description is matched only on that text, never on its name: for
                // CentroBusquedas, "Guías de Despacho" returns GuiasDespacho but "GuiasDespacho"
                // finds nothing and ends in the exception.
                if (attribute != null)
                {
                    // The comparison is exact, case-sensitive and untrimmed, so "guías de
                    // despacho" or the same text with a trailing space does not match.
                    if (attribute.Description == descripcion)
                        return (T)field.GetValue(null);
                }
                else
                {
                    // Members without a DescriptionAttribute, as in Opciones, are found by their
                    // exact name, e.g. "Imprimir" gives Opciones.Imprimir.
                    if (field.Name == descripcion)
                        return (T)field.GetValue(null);
                }
            }
            // A null or unmatched description ends here; the message names the enum type but not
            // the text that was searched for.
            throw new KeyNotFoundException("No se encuentra un ítem que contenga la descripción proporcionada (" + typeof(T).ToString() + ")");
        }
        #endregion


        /// <summary>
        /// Turns a T, a number or a text into the member's int value, throwing instead of returning
        /// a default. The checks run in this order: the value is already a T; its trimmed text
        /// parses as an int that is a defined member; its trimmed text equals a description or a
        /// member name, ignoring case.
        /// </summary>
        public static int GetIntFromEnumOrDescription<T>(object valor) where T : struct, Enum
        {
            // Validar si el objeto en null o DBNull
            if (valor == null || valor == DBNull.Value)
                throw new ArgumentNullException("valor", "El valor proporcionado no puede ser nulo.");

            // A boxed T, e.g. EstadoPackingList.Impreso, returns its underlying number, 3, without
            // any text handling.
            if (valor is T)
                return Convert.ToInt32((T)valor);

            // Validar si el valor es una cadena que representa un número
            int enteroId;
            // Numbers are tried before descriptions, so digit text, or a boxed int whose text is
            // digits, is read as a member value. An int that is not a defined member falls through
            // to the text match below.
            if (int.TryParse(valor.ToString().Trim(), out enteroId))
            {
                // Verifica si este número es un valor válido en el Enum
                if (Enum.IsDefined(typeof(T), enteroId))
                    return enteroId;
            }

            // Validar si el valor es una cadena que representa la descripción del Enum
            string descripcion = valor.ToString().Trim();

            // Recorrer todos los campos del Enum de tipo T y verificar los atributos Description
            Type enumType = typeof(T);
            // Public plus Static limits the walk to the named members and leaves out the enum's
            // instance field that holds the underlying value.
            foreach (System.Reflection.FieldInfo field in enumType.GetFields(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static))
            {
                var attribute = Attribute.GetCustomAttribute(field, typeof(System.ComponentModel.DescriptionAttribute)) as System.ComponentModel.DescriptionAttribute;
                // For each field the description is tried before the name, both ignoring case, so
                // for CentroBusquedas both "guías de despacho" and "guiasdespacho" return 4.
                if (attribute != null && string.Equals(attribute.Description, descripcion, StringComparison.OrdinalIgnoreCase))
                {
                    // GetValue(null) yields the boxed member, which Convert.ToInt32 turns into its
                    // number.
                    return Convert.ToInt32(field.GetValue(null));
                }

                // Comparación alternativa
                if (string.Equals(field.Name, descripcion, StringComparison.OrdinalIgnoreCase))
                {
                    // Unlike GetValueFromDescription, a name match is accepted even when the
                    // member has a description, so "FacturasCorta" returns 3 here but throws
                    // there.
                    return Convert.ToInt32(field.GetValue(null));
                }
            }

            // Si no se encontró, se produce una excepción
            throw new KeyNotFoundException("No se encontró un valor en el Enum '" + typeof(T).Name + "' que coincida con '" + descripcion + "'.");
        }

        #region Acá se guardan los diferentes Enums usados en el sistema

        /// <summary>
        /// Opciones de los formularios de mantención
        /// </summary>
        public enum Opciones
        {
            /// <summary>
            /// These members carry no descriptions and take implicit values from 0 for Insertar to
            /// 11 for XmlUpdate, so GetDescription returns null for all of them and
            /// GetValueFromDescription matches only their exact names.
            /// </summary>
            Insertar,
            Actualizar,
            Eliminar,
            Anular,
            Imprimir,
            Ver,
            Admin,
            Rango,
            FinesSemana,
            Trazabilidad,
            Guardar,
            XmlUpdate,
        }

        /// <summary>
        /// Opciones de la clase de búsquedas
        /// </summary>
        public enum TipoBusqueda
        {
            Cliente,
            Contacto,
            /// <summary>
            /// Cotización and DetalleCotización have accented names; "Cotizacion" does not match
            /// them, even in the case-insensitive lookup, because the accented letter is a
            /// different character.
            /// </summary>
            Cotización,
            DetalleCotización,
            GuiaDespacho,
            DetalleGuia,
            FacturaGuia,
            FacturaManual,
            DetalleFactura,
            FacturaPendienteImpresion,
            Nota,
            DetalleNota,
            PlantillaGuia,
            Pedidos,
            DetallePedido,
            GuiaPedido,
            GuiaPackingList,
            IngresoPT,
            EgresoPT,
            IngresoPTM,
            PreIngresoPT,
            RotulacionCompletar,
            Rotulacion,
        }

        /// <summary>
        /// Opciones del Combo de la ventana de búsqueda
        /// </summary>
        public enum CentroBusquedas
        {
            /// <summary>
            /// Each description is the text shown in the search combo. Values are implicit, from 0
            /// for Clientes to 22 for UltimosDespachos, so inserting a member shifts the numbers of
            /// every member after it.
            /// </summary>
            [System.ComponentModel.Description("Clientes")]
            Clientes,
            [System.ComponentModel.Description("Cotizaciones")]
            Cotizaciones,
            [System.ComponentModel.Description("Facturas")]
            Facturas,
            [System.ComponentModel.Description("Facturas versión corta")]
            FacturasCorta,
            [System.ComponentModel.Description("Guías de Despacho")]
            GuiasDespacho,
            [System.ComponentModel.Description("Listado de Precios")]
            ListadoPrecios,
            [System.ComponentModel.Description("Lista de códigos de cliente")]
            ListaCodigosCliente,
            [System.ComponentModel.Description("Notas de Crédito y Débito")]
            Notas,
            [System.ComponentModel.Description("Notas de Crédito y Débito versión corta")]
            NotasCorta,
            [System.ComponentModel.Description("Pedidos de Clientes")]
            Pedidos,
            [System.ComponentModel.Description("Pedidos de Clientes versión para enviar")]
            PedidosCorto,
            [System.ComponentModel.Description("Productos")]
            Productos,
            [System.ComponentModel.Description("Productos Formato")]
            ProductosFormatos,
            [System.ComponentModel.Description("Productos Vendidos")]
            ProductosVendidos,
            [System.ComponentModel.Description("Recetas")]
            Recetas,
            [System.ComponentModel.Description("Ingresos de producto terminado")]
            IngresoPT,
            [System.ComponentModel.Description("Egresos de producto terminado")]
            EgresoPT,
            [System.ComponentModel.Description("Rotulación de Insumos")]
            Rotulacion,
            [System.ComponentModel.Description("Packing List")]
            PackingList,
            [System.ComponentModel.Description("Trazabilidad de insumos")]
            TrazabilidadInsumos,
            [System.ComponentModel.Description("Insumos materiales y derivados")]
            ProductosMaterialesDerivados,
            [System.ComponentModel.Description("Productos Cárnicos")]
            ProductosCarnicos,
            [System.ComponentModel.Description("Ver últimos despachos")]
            UltimosDespachos,
        }

        /// <summary>
        /// Opciones del Combo del simulador de recetas
        /// </summary>
        public enum OpcionesSimuladorRecetas
        {
            [System.ComponentModel.Description("Receta Actual")]
            RecetaActual,
            [System.ComponentModel.Description("Limpiar Todo")]
            LimpiarTodo,
        }

        /// <summary>
        /// Opciones de tipos de alternativa
        /// </summary>
        public enum TipoAlternativa
        {
            [System.ComponentModel.Description("Dely")]
            Dely,
            [System.ComponentModel.Description("Casino")]
            Casino,
            [System.ComponentModel.Description("Ejecutiva")]
            Ejecutiva,
            [System.ComponentModel.Description("Mineria")]
            Mineria,
            [System.ComponentModel.Description("Retail")]
            Retail
        }
        /// <summary>
        /// Opciones de tipos de platos
        /// </summary>
        public enum TipoPlatos
        {
            [System.ComponentModel.Description("Entrada")]
            Entrada,
            /// <summary>
            /// The name drops the ñ but the description keeps it: GetIntFromEnumOrDescription
            /// accepts both spellings, one by name and one by description, while
            /// GetValueFromDescription accepts only "Acompañamiento".
            /// </summary>
            [System.ComponentModel.Description("Acompañamiento")]
            Acompanamiento,
            [System.ComponentModel.Description("Plato de Fondo")]
            PlatoFondo,
            [System.ComponentModel.Description("Postre")]
            Postre
        }

        /// <summary>
        /// Opciones de tipos de porcionado
        /// </summary>
        public enum TipoPorcionado
        {
            [System.ComponentModel.Description("Granel")]
            Granel,
            [System.ComponentModel.Description("Unidades")]
            Unidades
        }


        /// <summary>
        /// Enum que indica los tipos de destinos para productos terminados
        /// </summary>
        public enum DestinoEntrega
        {
            [System.ComponentModel.Description("Planta Alimentos")]
            PlantaAlimentos,
            [System.ComponentModel.Description("Despacho")]
            Despacho,
            [System.ComponentModel.Description("Bodega")]
            Bodega
        }


        /// <summary>
        /// Enum que indica los tipos de motivos de ingresos para productos terminados
        /// </summary>
        public enum MotivosIngreso
        {
            [System.ComponentModel.Description("Producto devuelto por cliente")]
            DevueltoCliente,
            [System.ComponentModel.Description("Problemas en la entrega")]
            ProblemaEntrega,
            [System.ComponentModel.Description("Problemas en el traslado")]
            ProblemasTraslado,
            [System.ComponentModel.Description("Despachado por error")]
            DespachadoError,
            [System.ComponentModel.Description("Otro")]
            Otro
        }

        /// <summary>
        /// Enum que indica los tipos de movimiento en inventario para productos terminados
        /// </summary>
        public enum MovimientoInventario
        {
            /// <summary>
            /// No descriptions here, so text lookups use the names Entrada and Salida.
            /// </summary>
            Entrada,
            Salida
        }
        /// <summary>
        /// Aceptación del pre-ingreso del PT
        /// </summary>
        public enum EstadoAceptacion
        {
            Aceptado,
            AceptadoConReparos,
            Rechazado
        }

        /// <summary>
        /// Tipo de equipo que se utiliza para cocinar
        /// </summary>
        public enum TipoEquipos
        {
            Marmita,
            TurboJet,
            Sarten,
            Horno,
            Arroz,
            Fideos,
            NoseCocina,
            Enfriador,
            Otro
        }

        /// <summary>
        /// Tipo de equipo que se utiliza para enfriar
        /// </summary>
        public enum TipoEquiposFrio
        {
            Aire,
            Agua
        }

        public enum EstadoPackingList
        {
            /// <summary>
            /// Values are set explicitly from 1 to 4, so 0, the default of this enum, is not a
            /// named member: GetDescription returns null for it, and GetIntFromEnumOrDescription
            /// rejects "0" because it is undefined and matches no text.
            /// </summary>
            [System.ComponentModel.Description("Creado")]
            Creado = 1,
            [System.ComponentModel.Description("En Proceso")]
            EnProceso = 2, // Tiene movimientos aún
            [System.ComponentModel.Description("Impreso")]
            Impreso = 3,
            [System.ComponentModel.Description("Facturado")]
            Facturado = 4,
        }

        /// <summary>
        /// Familia de un producto terminado
        /// </summary>
        public enum FamiliaPT
        {
            [System.ComponentModel.Description("Salsas")]
            Salsas,
            [System.ComponentModel.Description("Guisos sin carne")]
            Guisos,
            /// <summary>
            /// This member name keeps the ñ, unlike TipoPlatos.Acompanamiento, so lookups by name
            /// need the exact spelling of each enum.
            /// </summary>
            [System.ComponentModel.Description("Acompañamientos")]
            Acompañamientos,
            [System.ComponentModel.Description("Carnes enteras")]
            CarnesEnteras,
            [System.ComponentModel.Description("Carnes porcionadas")]
            CarnesPorcionadas,
            [System.ComponentModel.Description("Carnes picadas")]
            CarnesPicadas,
            [System.ComponentModel.Description("Carnes molidas")]
            CarnesMolidas,
            [System.ComponentModel.Description("Plato Único")]
            PlatoUnico,
            /// <summary>
            /// The description starts with digits but is not a number, so int.TryParse fails on
            /// "100% Vegetal" and GetIntFromEnumOrDescription reaches the description match,
            /// returning 8.
            /// </summary>
            [System.ComponentModel.Description("100% Vegetal")]
            Vegetal_al100,
        }

        /// <summary>
        /// Si el producto es para uso interno o a venta
        /// </summary>
        public enum UsoPT
        {
            Interno,
            Venta
        }

        /// <summary>
        /// Clasificar un producto terminado
        /// </summary>
        public enum ClasificacionProductos
        {
            [System.ComponentModel.Description("Plato Individual")]
            PlatoIndividual,
            /// <summary>
            /// "Granel" also describes TipoPorcionado.Granel, but each lookup searches only one
            /// enum type, so the shared text does not collide.
            /// </summary>
            [System.ComponentModel.Description("Granel")]
            Granel,
            [System.ComponentModel.Description("Masas Rellenas")]
            MasasRellenas,
            [System.ComponentModel.Description("Plato Colectivo")]
            PlatoColectivo,
            [System.ComponentModel.Description("Porción Individual")]
            PorcionIndividual,
            [System.ComponentModel.Description("Otro")]
            Otro
        }

        /// <summary>
        /// Tipo de formato
        /// </summary>
        public enum TipoFormato
        {
            Bolsa,
            Bandeja
        }

        /// <summary>
        /// Tipos de postproceso
        /// </summary>
        public enum PostProceso
        {
            [System.ComponentModel.Description("Caja Plástica Granel")]
            CajaPlastica,
            [System.ComponentModel.Description("Bolsa Cook and Chill sin sellar")]
            BolsaCookchill,
            [System.ComponentModel.Description("Bolsa sellada")]
            BolsaSellada,
            [System.ComponentModel.Description("Manga")]
            Manga,
        }

        /// <summary>
        /// Orígen que está solicitando la producción
        /// </summary>
        public enum OrigenNecesidad
        {
            /// <summary>
            /// Description and name can differ by a letter: "Generar Stock" is the description of
            /// GeneraStock, so GetValueFromDescription needs the description text.
            /// </summary>
            [System.ComponentModel.Description("Planta Alimentos")]
            PlantaAlimentos,
            [System.ComponentModel.Description("Pedido Cliente")]
            PedidoCliente,
            [System.ComponentModel.Description("Generar Stock")]
            GeneraStock,
            [System.ComponentModel.Description("Reposición")]
            Reposicion
        }

        /// <summary>
        /// Proteínas más utilizadas en productos terminados
        /// </summary>
        public enum ProteinaPT
        {
            [System.ComponentModel.Description("Vacuno")]
            Vacuno,
            [System.ComponentModel.Description("Cerdo")]
            Cerdo,
            [System.ComponentModel.Description("Pollo")]
            Pollo,
            [System.ComponentModel.Description("Pavo")]
            Pavo,
            [System.ComponentModel.Description("Pescado")]
            Pescado,
            [System.ComponentModel.Description("Marisco")]
            Marisco,
            [System.ComponentModel.Description("Legumbre")]
            Legumbre,
            [System.ComponentModel.Description("Huevo")]
            Huevo,
            [System.ComponentModel.Description("Queso")]
            Queso,
            [System.ComponentModel.Description("Mix Carnes")]
            MixCarnes,
        }

        /// <summary>
        /// Tamaños de proceso de carnes
        /// </summary>
        public enum TamanoProcesoCarnes
        {
            /// <summary>
            /// The names spell out position words while the descriptions give sizes in mm, and the
            /// implicit values run from 0 to 13. GetIntFromEnumOrDescription therefore reads "10"
            /// as the member value 10, which is TreintaySeis ("36 mm"), while "10 mm" fails to
            /// parse and matches Diez's description, returning 5.
            /// </summary>
            [System.ComponentModel.Description("1 mm")]
            Uno,
            [System.ComponentModel.Description("3 mm")]
            Tres,
            [System.ComponentModel.Description("5 mm")]
            Cinco,
            [System.ComponentModel.Description("6 mm")]
            Seis,
            [System.ComponentModel.Description("8 mm")]
            Ocho,
            [System.ComponentModel.Description("10 mm")]
            Diez,
            [System.ComponentModel.Description("12 mm")]
            Doce,
            [System.ComponentModel.Description("18 mm")]
            Dieciocho,
            [System.ComponentModel.Description("24 mm")]
            Venticuatro,
            [System.ComponentModel.Description("30 mm")]
            Treinta,
            [System.ComponentModel.Description("36 mm")]
            TreintaySeis,
            [System.ComponentModel.Description("40 mm")]
            Cuarenta,
            [System.ComponentModel.Description("50 mm")]
            Cincuenta,
            [System.ComponentModel.Description("60 mm")]
            Sesenta
        }

        /// <summary>
        /// Tipo de corte dependiendo del proceso
        /// </summary>
        public enum TipoCorte
        {
            /// <summary>
            /// These descriptions repeat texts from FamiliaPT; lookups are per type, so the
            /// repetition does not cause a wrong match.
            /// </summary>
            [System.ComponentModel.Description("Carnes enteras")]
            CarnesEnteras,
            [System.ComponentModel.Description("Carnes picadas")]
            CarnesPicadas,
            [System.ComponentModel.Description("Carnes molidas")]
            CarnesMolidas
        }

        /// <summary>
        /// Grandes secciones de productos cárnicos.
        /// </summary>
        public enum TipoProcesoCarne
        {
            [System.ComponentModel.Description("Entero")]
            Entero,
            [System.ComponentModel.Description("Molido")]
            Molido,
            [System.ComponentModel.Description("Cubeteado")]
            Cubeteado,
            [System.ComponentModel.Description("Tiras")]
            Tiras
        }

        public enum TipoEtiqueta
        {
            Textil,
            Autoadhesiva,
        }

        public enum CategoriasNutrientes
        {
            [System.ComponentModel.Description("Resumen")]
            Resumen = 0,            // Siempre debe ser el primero ya que ahí se mostraran los primeros 4 nutrientes.
            [System.ComponentModel.Description("Minerales")]
            Minerales,
            [System.ComponentModel.Description("Vitaminas")]
            Vitaminas,
            [System.ComponentModel.Description("Lípidos")]
            Lipidos,
            [System.ComponentModel.Description("Amino Ácidos")]
            AminoAcidos,
            [System.ComponentModel.Description("Otros")]
            Otros
        }

        public enum AreaDestino
        {
            [System.ComponentModel.Description("Cocina Caliente")]
            CocinaCaliente,
            [System.ComponentModel.Description("Escala Menor")]
            EscalaMenor,
            [System.ComponentModel.Description("Sous Vide")]
            SousVide,
            [System.ComponentModel.Description("Platos Individuales")]
            PlatosIndividuales,
            [System.ComponentModel.Description("Horeca")]
            Horeca,
            /// <summary>
            /// "Camara -5" is the description of Camara5, whose name drops the space and the minus
            /// sign, so only GetIntFromEnumOrDescription also accepts "camara5".
            /// </summary>
            [System.ComponentModel.Description("Camara -5")]
            Camara5,
            [System.ComponentModel.Description("Camara Congelado")]
            CamaraCongelado
        }

        public enum TipoDespacho
        {
            /// <summary>
            /// The descriptions do not resemble the names: "Individual por PL" is Separado (0) and
            /// "Correlativa Global" is Consolidado (1).
            /// </summary>
            [System.ComponentModel.Description("Individual por PL")]
            Separado,
            [System.ComponentModel.Description("Correlativa Global")]
            Consolidado
        }


        /// <summary>
        /// Tipo de condición a añadir a una lista
        /// </summary>
        public enum TipoValor
        {
            Descuento,
            Recargo,
            Otro
        }


        /// <summary>
        /// Tipo de Aplicación de los descuentos y recargos.
        /// </summary>
        public enum TipoAplicacionCondicion
        {
            /// <summary>
            /// Names are upper case with underscores; GetIntFromEnumOrDescription matches "por_kg"
            /// ignoring case, while GetValueFromDescription needs the full "Por Kilo ($/Kg)".
            /// </summary>
            [System.ComponentModel.Description("Por Kilo ($/Kg)")]
            POR_KG,
            [System.ComponentModel.Description("Por Unidad ($/Unid)")]
            POR_UNIDAD,
            [System.ComponentModel.Description("Porcentaje (%)")]
            PORCENTAJE,
            [System.ComponentModel.Description("Porcentaje Rappel (%)")]
            PORCENTAJE_RAPPEL,
        }

        #endregion

    }
}
