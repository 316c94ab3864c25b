/*
 * Holds a packing list header and its detail lines, all as object-typed properties. The header has
 * link codes, transport fields such as truck number, plates, RUTs and driver name, dates, counts
 * and two flags. Each setter maps null, DBNull and usually the text "null" to DBNull.Value,
 * validates the rest and stores a typed value, or throws a plain Exception with a Spanish message.
 * Getters give DBNull.Value for unset fields, or false for Eliminar and Vigente. Three link codes
 * are checked by assigning them to a fresh Obj_Despacho, Obj_Pedido or Obj_GuiaDespacho and
 * reading the result back. Obj_DetallePackingList reuses the CodPackingList setter for its own
 * copy of the code.
 */
using System;
using System.Collections.Generic;
using Util;

namespace Obj_Produccion
{
    public class Obj_PackingList
    {
        private object _CodPackingList;
        private object _CodDespacho;
        private object _CodPedido;
        private object _CodGuia;
        private object _OrdenCompra;
        private object _NumeroCamion;
        private object _TotalPallets;
        private object _Estado;
        private object _Eliminar;
        private object _TemperaturaVehiculo;
        private object _Vigente;
        private object _FechaLlegada;
        private object _FechaSalida;
        private object _PatenteCarro;
        private object _Patente;
        private object _RutChofer;
        private object _Chofer;
        private object _RutTransportista;
        private object _Precargas;
        public object CodPackingList
        {
            get
            {
                if (this._CodPackingList == null)
                    this._CodPackingList = DBNull.Value;
                return this._CodPackingList;
            }
            set
            {
                // The 18-digit limit applies to the parsed long, so " 0042" is stored as 42 and
                // passes, while a 19-digit value that fits a long still throws.
                const int maxDigitosEnteroLong = 18;
                if (value == null)
                {
                    this._CodPackingList = DBNull.Value;
                    return;
                }
                if (value.ToString().Equals("null") || value == DBNull.Value)
                {
                    this._CodPackingList = DBNull.Value;
                    return;
                }

                // An empty string is an error here, while null, DBNull and "null" store DBNull.
                // Obj_DetallePackingList.CodPackingList assigns through this setter, so a change
                // here changes both classes.
                if (value.ToString() == string.Empty)
                    throw new Exception("El código del packing list no puede estar vacío.");

                long temp = 0;
                // A whitespace-only string is not empty and becomes "" after Trim, so it fails
                // TryParse with the numeric message rather than the empty one.
                if (!long.TryParse(value.ToString().Trim(), out temp))
                    throw new Exception("El código del packing list debe ser numérico y entero.");

                //Un código no puede ser negativo
                if (temp < 0)
                    throw new Exception("El código del packing list no debe ser menor que cero.");

                if (temp.ToString().Length > maxDigitosEnteroLong)
                    throw new Exception("El código del packing list no puede tener más de " + maxDigitosEnteroLong.ToString() + " dígitos.");

                this._CodPackingList = temp;
            }
        }
        public object CodDespacho
        {
            get
            {
                if (this._CodDespacho == null)
                    this._CodDespacho = DBNull.Value;
                return this._CodDespacho;
            }
            set
            {
                if (value == null)
                {
                    this._CodDespacho = DBNull.Value;
                    return;
                }

                if (value.ToString().Equals("null") || value == DBNull.Value)
                {
                    this._CodDespacho = DBNull.Value;
                    return;
                }

                //Se inserta DBNull solo si todavía no existe su DESPACHO ASOCIADO
                //En los demás casos debe existir el despacho asociado
                if (value.ToString() == string.Empty)
                    this._CodDespacho = DBNull.Value;
                else
                {
                    // Empty text stores DBNull before any delegation; other text goes to
                    // Obj_Despacho's CodDespacho setter. Its exceptions pass through unchanged and
                    // its stored value is copied here.
                    Obj_Despacho oDespacho = new Obj_Despacho { CodDespacho = value };
                    this._CodDespacho = oDespacho.CodDespacho;
                }
            }
        }

        public object CodPedido
        {
            get
            {
                if (this._CodPedido == null)
                    this._CodPedido = DBNull.Value;
                return this._CodPedido;
            }
            set
            {
                if (value == null)
                {
                    this._CodPedido = DBNull.Value;
                    return;
                }

                if (value.ToString().Equals("null") || value == DBNull.Value)
                {
                    this._CodPedido = DBNull.Value;
                    return;
                }

                //Se inserta DBNull solo si todavía no existe su PEDIDO ASOCIADO
                //En los demás casos debe existir el pedido asociado
                if (value.ToString() == string.Empty)
                    this._CodPedido = DBNull.Value;
                else
                {
                    // Same scheme as CodDespacho: empty text stores DBNull here, anything else is
                    // checked and converted by Obj_Pedido's CodPedido setter.
                    Obj_Pedido oPedido= new Obj_Pedido { CodPedido = value };
                    this._CodPedido = oPedido.CodPedido;
                }
            }
        }

        public object Precargas
        {
            get
            {
                if (this._Precargas == null)
                    this._Precargas = DBNull.Value;
                return this._Precargas;
            }
            set
            {
                // The 500-character limit counts the untrimmed text, so leading and trailing
                // spaces count toward it although the stored value is trimmed.
                const int maxCaracteres = 500;
                if (value == null)
                {
                    this._Precargas = DBNull.Value;
                    return;
                }
                if (value.ToString().Equals("null") || value == DBNull.Value)
                {
                    this._Precargas = DBNull.Value;
                    return;
                }

                //Si no se entrega un valor se inserta un valor null
                if (value.ToString() == string.Empty)
                    this._Precargas = DBNull.Value;
                else
                {
                    //Un texto no puede tener más de 500 caracteres
                    if (value.ToString().Length > maxCaracteres)
                        throw new Exception("El listado de precargas no puede tener más de " + maxCaracteres.ToString() + " carácteres");

                    this._Precargas = value.ToString().Trim();
                }
            }
        }

        public object CodGuia
        {
            get
            {
                if (this._CodGuia == null)
                    this._CodGuia = DBNull.Value;
                return this._CodGuia;
            }
            set
            {
                if (value == null)
                {
                    this._CodGuia = DBNull.Value;
                    return;
                }

                if (value.ToString().Equals("null") || value == DBNull.Value)
                {
                    this._CodGuia = DBNull.Value;
                    return;
                }

                //Se inserta DBNull solo si todavía no existe su GUIA ASOCIADA
                //En los demás casos debe existir la guia asociada
                if (value.ToString() == string.Empty)
                    this._CodGuia = DBNull.Value;
                else
                {
                    // Same scheme as CodDespacho, with Obj_GuiaDespacho's CodGuia setter doing the
                    // checking and conversion.
                    Obj_GuiaDespacho oGuia = new Obj_GuiaDespacho { CodGuia = value };
                    this._CodGuia = oGuia.CodGuia;
                }
            }
        }

        public object OrdenCompra
        {
            get
            {
                if (this._OrdenCompra == null)
                    this._OrdenCompra = DBNull.Value;
                return this._OrdenCompra;
            }
            set
            {
                // Same pattern as Precargas with a limit of 20: length measured before trimming,
                // trimmed text stored, empty text means DBNull.
                const int maxCaracteres = 20;
                if (value == null)
                {
                    this._OrdenCompra = DBNull.Value;
                    return;
                }
                if (value.ToString().Equals("null") || value == DBNull.Value)
                {
                    this._OrdenCompra = DBNull.Value;
                    return;
                }

                //Si no se entrega un valor se inserta un valor null
                if (value.ToString() == string.Empty)
                    this._OrdenCompra = DBNull.Value;
                else
                {
                    //Un texto no puede tener más de 20 caracteres
                    if (value.ToString().Length > maxCaracteres)
                        throw new Exception("La orden de compra no puede tener más de " + maxCaracteres.ToString() + " carácteres");

                    this._OrdenCompra = value.ToString().Trim();
                }
            }
        }

        public object NumeroCamion
        {
            get
            {
                if (this._NumeroCamion == null)
                    this._NumeroCamion = DBNull.Value;
                return this._NumeroCamion;
            }
            set
            {
                const int maxCaracteres = 20;
                if (value == null)
                {
                    this._NumeroCamion = DBNull.Value;
                    return;
                }
                if (value.ToString().Equals("null") || value == DBNull.Value)
                {
                    this._NumeroCamion = DBNull.Value;
                    return;
                }

                // Unlike the other text fields, empty text throws here, while null, DBNull and
                // "null" still store DBNull; whitespace-only text passes both checks and is stored
                // as an empty string after trimming.
                if (value.ToString()==string.Empty)
                    throw new Exception("El número (identificación) de camión no puede estar vacío.");

                //Un texto no puede tener más de 20 caracteres
                if (value.ToString().Length > maxCaracteres)
                    throw new Exception("El número de camión no puede tener más de " + maxCaracteres.ToString() + " carácteres");

                this._NumeroCamion = value.ToString().Trim();
            }
        }

        public object TemperaturaVehiculo
        {
            get
            {
                if (this._TemperaturaVehiculo == null)
                    this._TemperaturaVehiculo = DBNull.Value;
                return this._TemperaturaVehiculo;
            }
            set
            {
                // Same text-based check as CantidadUnidades in the detail class, but with at most
                // 3 integer and 1 decimal digit; empty text means DBNull and negative values are
                // kept.
                int tempDigitosEnteros = 0;
                int tempDigitosDecimales = 0;

                const int digitosEnteros = 3;

                const int digitosDecimales = 1;

                string strDigitosEneterosExc = "La temperatura del vehiculo no puede tener más de " + digitosEnteros.ToString() + " enteros.";

                string strDigitosDecimalesExc = "La temperatura del vehiculo no puede tener más de " + digitosDecimales.ToString() + " decimales";

                const string strFloatExc = "La temperatura del vehiculo debe ser numérica.";

                //*** Ini: Validaciones

                if (value == null)
                {
                    this._TemperaturaVehiculo = DBNull.Value;
                    return;
                }

                if (value.ToString().Equals("null") || value == DBNull.Value)
                {
                    this._TemperaturaVehiculo = DBNull.Value;
                    return;
                }

                if (value.ToString() == string.Empty)
                {
                    this._TemperaturaVehiculo = DBNull.Value;
                    return;
                }

                //Identificador que permite que la función funcione para valores negativos
                string signo = string.Empty;
                // Every '-' is removed and one minus is prefixed again before parsing, so the sign
                // never counts as an integer digit.
                if (value.ToString().StartsWith("-"))
                {
                    //Borramos el signo menos para que la expresión no lo considere y lo almacenamos para agregarlo posteriormente a la expresión a insertar
                    value = value.ToString().Replace("-", "");

                    signo = "-";
                }

                //Reemplazamos el punto o la coma por la separación de decimales
                value = System.Text.RegularExpressions.Regex.Replace(value.ToString(), @"[.,]", this.separador);

                //Expresión con el número y los digitos correspondientes
                string[] strDatosDecimal = (value.ToString()).Split(this.separador.ToCharArray());

                //Parte entero
                if (strDatosDecimal.GetLength(0) > 0)
                    tempDigitosEnteros = strDatosDecimal[0].Length;

                //Parte decimal
                if (strDatosDecimal.GetLength(0) > 1)
                    tempDigitosDecimales = strDatosDecimal[1].Length;


                //Verificamos si tiene más dígitos de los que corresponden y lanzamos una excepción
                if (tempDigitosEnteros > digitosEnteros)
                    throw new Exception(strDigitosEneterosExc);

                // Example: "-18.5" gives parts "18" and "5", 2 and 1 digits, and is stored as
                // -18.5; "-18.25" throws the decimals message and "1000" throws the integer
                // message before parsing.
                if (tempDigitosDecimales > digitosDecimales)
                    throw new Exception(strDigitosDecimalesExc);


                decimal temp = 0;
                //Verificamos que el valor sea decimal
                try
                {
                    // decimal.Parse uses the current culture's number format; only its
                    // FormatException becomes the numeric message.
                    temp = decimal.Parse(signo + value.ToString());
                    this._TemperaturaVehiculo = temp;
                }
                catch (FormatException)
                {
                    throw new Exception(strFloatExc);
                }
            }
        }


        public object RutTransportista
        {
            get
            {
                if (this._RutTransportista == null)
                    this._RutTransportista = DBNull.Value;
                return this._RutTransportista;
            }
            set
            {
                // These setters trim before testing, so " NULL " and whitespace-only text both
                // clear the field, unlike the older setters here that compare untrimmed text
                // case-sensitively.
                const int maxCaracteres = 20;

                // Caso 1: Entrega un objeto nulo o es un objeto nulo de la base de datos
                if (value == null || value == DBNull.Value)
                {
                    this._RutTransportista = DBNull.Value;
                    return;
                }

                // Caso 2: Entregan "null" como string
                if (value.ToString().Trim().Equals("null", StringComparison.OrdinalIgnoreCase))
                {
                    this._RutTransportista = DBNull.Value;
                    return;
                }

                // Caso 3: Entregan un string vacío o lleno de espacios en blanco
                if (string.IsNullOrWhiteSpace(value.ToString()))
                {
                    this._RutTransportista = DBNull.Value;
                    return;
                }

                // Caso 4: Entregan un Rut como string
                string rutAValidar = value.ToString().Trim();

                // Validar longitud antes de la validación más costosa

                if (rutAValidar.Length > maxCaracteres)
                {

                    // The length limit is applied to the trimmed text before S_Rut is asked to
                    // validate it.
                    throw new Exception("El Rut del transportista no puede tener más de " + maxCaracteres.ToString() + " caracteres.");

                }

                // Si el rut es incorrecto lanzamos una excepción

                S_Rut objRut = new S_Rut();

                // If S_Rut.Validar returns false the setter throws. Otherwise the field gets
                // Utilidades.FormatearRut's result, so the stored text can differ in form from
                // what the caller passed.
                if (!objRut.Validar(rutAValidar))

                {

                    throw new Exception("El Rut del transportista es incorrecto.");

                }

                // Formatear y asignar el Rut válido

                this._RutTransportista = Utilidades.FormatearRut(rutAValidar);
            }
        }


        public object Chofer
        {
            get
            {
                if (this._Chofer == null)
                    this._Chofer = DBNull.Value;
                return this._Chofer;
            }
            set
            {
                const int maxCaracteres = 100;

                // Caso 1: Entrega un objeto nulo o es un objeto nulo de la base de datos
                if (value == null || value == DBNull.Value)
                {
                    this._Chofer = DBNull.Value;
                    return;
                }

                // Caso 2: Entregan "null" como string
                if (value.ToString().Trim().Equals("null", StringComparison.OrdinalIgnoreCase))
                {
                    this._Chofer = DBNull.Value;
                    return;
                }

                // Caso 3: Entregan un string vacío o lleno de espacios en blanco
                if (string.IsNullOrWhiteSpace(value.ToString()))
                {
                    this._Chofer = DBNull.Value;
                    return;
                }

                // The 100-character limit is measured after trimming, so surrounding spaces never
                // cause a refusal; Precargas, OrdenCompra, PatenteCarro and Estado measure before
                // trimming instead.
                if (value.ToString().Trim().Length > maxCaracteres)
                {

                    throw new Exception("El nombre del chofer no puede tener más de " + maxCaracteres.ToString() + " caracteres.");

                }



                this._Chofer = value.ToString().Trim();
            }
        }

        public object RutChofer
        {
            get
            {
                if (this._RutChofer == null)
                    this._RutChofer = DBNull.Value;
                return this._RutChofer;
            }
            set
            {
                // Same sequence as RutTransportista: null forms and blank text clear the field,
                // then a 20-character check on the trimmed text, S_Rut validation and storage of
                // the FormatearRut result.
                const int maxCaracteres = 20;

                // Caso 1: Entrega un objeto nulo o es un objeto nulo de la base de datos
                if (value == null || value == DBNull.Value)
                {
                    this._RutChofer = DBNull.Value;
                    return;
                }

                // Caso 2: Entregan "null" como string
                if (value.ToString().Trim().Equals("null", StringComparison.OrdinalIgnoreCase))
                {
                    this._RutChofer = DBNull.Value;
                    return;
                }

                // Caso 3: Entregan un string vacío o lleno de espacios en blanco
                if (string.IsNullOrWhiteSpace(value.ToString()))
                {
                    this._RutChofer = DBNull.Value;
                    return;
                }

                // Caso 4: Entregan un Rut como string
                string rutAValidar = value.ToString().Trim();

                // Validar longitud antes de la validación más costosa

                if (rutAValidar.Length > maxCaracteres)
                {

                    throw new Exception("El Rut del chofer no puede tener más de " + maxCaracteres.ToString() + " caracteres.");

                }

                // Si el rut es incorrecto lanzamos una excepción

                S_Rut objRut = new S_Rut();

                if (!objRut.Validar(rutAValidar))

                {

                    throw new Exception("El Rut del chofer es incorrecto.");

                }

                // Formatear y asignar el Rut válido

                this._RutChofer = Utilidades.FormatearRut(rutAValidar);

            }
        }


        public object Patente
        {
            get
            {
                if (this._Patente == null)
                    this._Patente = DBNull.Value;
                return this._Patente;
            }
            set
            {
                // The limit of 20 applies after trimming, and the stored text is upper-cased with
                // ToUpper, which follows the current culture.
                const int maxCaracteres = 20;

                // Caso 1: Entregan null o DBNull
                if (value == null || value == DBNull.Value)
                {
                    this._Patente = DBNull.Value;
                    return;
                }

                // Caso 2: Entregan "null" como string
                if (value.ToString().Trim().Equals("null", StringComparison.OrdinalIgnoreCase))
                {
                    this._Patente = DBNull.Value;
                    return;
                }

                // Caso 3: Entregan un string vacío o lleno de espacios en blanco
                if (string.IsNullOrWhiteSpace(value.ToString()))
                {
                    this._Patente = DBNull.Value;
                    return;
                }

                // Caso 4: Entregan un string válido (después de trim)
                if (value.ToString().Trim().Length > maxCaracteres)
                {
                    throw new Exception("La patente del transporte no puede tener más de " + maxCaracteres.ToString() + " caracteres.");
                }

                // Si todos los chequeos pasan, asignamos el string con mayúsculas
                this._Patente = value.ToString().Trim().ToUpper();
            }
        }


        public object PatenteCarro
        {
            get
            {
                if (this._PatenteCarro == null)
                    this._PatenteCarro = DBNull.Value;
                return this._PatenteCarro;
            }
            set
            {
                // The older pattern with a limit of 8: "null" is matched case-sensitively, length
                // is counted before trimming, and letters are not upper-cased as in Patente; " abc
                // " has 5 characters, passes and is stored as "abc".
                const int maxCaracteres = 8;
                if (value == null)
                {
                    this._PatenteCarro = DBNull.Value;
                    return;
                }
                if (value.ToString().Equals("null") || value == DBNull.Value)
                {
                    this._PatenteCarro = DBNull.Value;
                    return;
                }

                //Si no se entrega un valor se inserta un valor null
                if (value.ToString() == string.Empty)
                    this._PatenteCarro = DBNull.Value;
                else
                {
                    //Un texto no puede tener más de 8 caracteres
                    if (value.ToString().Length > maxCaracteres)
                        throw new Exception("La patente del carro no puede tener más de " + maxCaracteres.ToString() + " carácteres");

                    this._PatenteCarro = value.ToString().Trim();
                }
            }
        }

        /// <summary>
        /// The dd-mm-aaaa in the message is read day first in any culture. Any parse failure is
        /// reported with that message.
        /// </summary>
        public object FechaSalida
        {
            get
            {
                if (this._FechaSalida == null)
                    this._FechaSalida = DBNull.Value;
                return this._FechaSalida;
            }
            set
            {
                if (value == null)
                {
                    this._FechaSalida = DBNull.Value;
                    return;
                }

                if (value.ToString().Equals("null") || value == DBNull.Value)
                {
                    this._FechaSalida = DBNull.Value;
                    return;
                }

                //Si no se entrega un valor se inserta un valor null
                if (value.ToString() == string.Empty)
                    this._FechaSalida = DBNull.Value;
                else
                {
                    try
                    {
                        // The stored object is LeerFecha's return value; nothing here compares it
                        // with FechaLlegada.
                        this._FechaSalida = Util.Utilidades.LeerFecha(value);
                    }
                    catch
                    {
                        throw new Exception("La fecha de salida del transporte debe estar en formato dd-mm-aaaa");
                    }
                }
            }
        }

        public object FechaLlegada
        {
            get
            {
                if (this._FechaLlegada == null)
                    this._FechaLlegada = DBNull.Value;
                return this._FechaLlegada;
            }
            set
            {
                if (value == null)
                {
                    this._FechaLlegada = DBNull.Value;
                    return;
                }
                if (value.ToString().Equals("null") || value == DBNull.Value)
                {
                    this._FechaLlegada = DBNull.Value;
                    return;
                }

                //Si no se entrega un valor se inserta un valor null
                if (value.ToString() == string.Empty)
                    this._FechaLlegada = DBNull.Value;
                else
                {
                    try
                    {
                        // Same handling as FechaSalida; any exception from LeerFecha is replaced
                        // by the arrival-date message.
                        this._FechaLlegada = Util.Utilidades.LeerFecha(value);
                    }
                    catch
                    {
                        throw new Exception("La fecha de llegada del transporte debe estar en formato dd-mm-aaaa");
                    }
                }
            }
        }

        public object TotalPallets
        {
            get
            {
                if (this._TotalPallets == null)
                    this._TotalPallets = DBNull.Value;
                return this._TotalPallets;
            }
            set
            {
                // short.TryParse plus the negative check allow 0 to 32767, and the value is boxed
                // as int; nothing compares it with the detail lines or their NumeroPallet values.
                const int maxDigitosEnteroLong = 5;
                if (value == null)
                {
                    this._TotalPallets = DBNull.Value;
                    return;
                }
                if (value.ToString().Equals("null") || value == DBNull.Value)
                {
                    this._TotalPallets = DBNull.Value;
                    return;
                }

                //Si no se entrega un valor se inserta un valor null
                if (value.ToString() == string.Empty)
                {
                    this._TotalPallets = DBNull.Value;
                    return;
                }

                short temp = 0;
                if (!short.TryParse(value.ToString().Trim(), out temp))
                    throw new Exception("El total de pallets debe ser numérico, entero y menor a 32000");

                //El número de pallets no puede ser negativo
                if (temp < 0)
                    throw new Exception("El total de pallets no debe ser menor que cero.");

                if (temp.ToString().Length > maxDigitosEnteroLong)
                    throw new Exception("El total de pallets no puede tener más de " + maxDigitosEnteroLong.ToString() + " dígitos.");

                this._TotalPallets = (int)temp;
            }
        }

        public object Estado
        {
            get
            {
                if (this._Estado == null)
                    this._Estado = DBNull.Value;
                return this._Estado;
            }
            set
            {
                // Any text up to 20 characters, counted before trimming, is accepted; no list of
                // allowed states is checked here.
                const int maxCaracteres = 20;
                if (value == null)
                {
                    this._Estado = DBNull.Value;
                    return;
                }
                if (value.ToString().Equals("null") || value == DBNull.Value)
                {
                    this._Estado = DBNull.Value;
                    return;
                }

                //Si no se entrega un valor se inserta un valor null
                if (value.ToString() == string.Empty)
                    this._Estado = DBNull.Value;
                else
                {
                    //Un texto no puede tener más de 20 caracteres
                    if (value.ToString().Length > maxCaracteres)
                        throw new Exception("El estado de un packing list no puede tener más de " + maxCaracteres.ToString() + " carácteres");

                    this._Estado = value.ToString().Trim();
                }
            }
        }

        /// <summary>
        /// Initialized when the instance is created, before any object-initializer assignment, so
        /// TemperaturaVehiculo can use it even though it is declared after that property.
        /// </summary>
        private string separador = Utilidades.getSeparadorDecimales();

        /// <summary>
        /// Starts as an empty list, so detail lines can be added without a null check; the setter
        /// takes any list, including null, and nothing ties each detail's CodPackingList to this
        /// header's code.
        /// </summary>
        public List<Obj_DetallePackingList> DetallePackingList { get; set; } = new List<Obj_DetallePackingList>();

        public object Eliminar
        {
            get
            {
                if (this._Eliminar == null)
                    this._Eliminar = false;
                return this._Eliminar;
            }
            set
            {
                //Si no se entrega un valor se inserta un valor false
                bool temp = false;
                // As in the detail class, null, empty text and DBNull, whose ToString is empty,
                // become false, while the text "null" reaches bool.Parse and throws.
                if (value == null)
                {
                    this._Eliminar = false;
                    return;
                }
                if (value.ToString() == string.Empty)
                {
                    this._Eliminar = false;
                    return;
                }
                try
                {
                    // bool.Parse takes "true" or "false" in any case with surrounding white space
                    // ignored; any other text ends in the catch below.
                    temp = bool.Parse(value.ToString());
                    this._Eliminar = temp;
                }
                catch
                {
                    throw new Exception("El formato de el indicador de eliminacion del packing list es incorrecto.");
                }
            }
        }


        public object Vigente
        {
            get
            {
                // An unset Vigente reads as false, not DBNull, so a new packing list is not
                // vigente until true is assigned.
                if (this._Vigente == null)
                    this._Vigente = false;
                return this._Vigente;
            }
            set
            {
                //Si no se entrega un valor se inserta un valor false
                bool temp = false;
                // Same rules as Eliminar: null, empty text and DBNull give false, and only "true"
                // or "false" text or a bool are accepted.
                if (value == null)
                {
                    this._Vigente = false;
                    return;
                }
                if (value.ToString() == string.Empty)
                {
                    this._Vigente = false;
                    return;
                }
                try
                {
                    temp = bool.Parse(value.ToString());
                    this._Vigente = temp;
                }
                catch
                {
                    throw new Exception("El formato de la vigencia del packing list es incorrecto.");
                }
            }
        }


    }
}
