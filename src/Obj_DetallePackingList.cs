/*
 * Holds one detail line of a packing list as object-typed properties. Each setter turns loose
 * input into either DBNull.Value or a validated typed value, and throws a plain Exception with a
 * Spanish message when the input breaks a rule. Getters never return null: unset fields read as
 * DBNull.Value, except Eliminar, which reads as false. Three code properties do no checking of
 * their own. They assign the value to a fresh Obj_PackingList, Obj_Producto or Obj_InvIngreso and
 * read back what that setter stored, so their rules live in those classes. Obj_PackingList keeps
 * these objects in its DetallePackingList list.
 */
using System;
using Util;

namespace Obj_Produccion
{
    public class Obj_DetallePackingList
    {
        /// <summary>
        /// Every backing field starts as null and changes only when its getter or setter runs, so a
        /// new instance reads as all DBNull with Eliminar false.
        /// </summary>
        private object _IdDetallePackingList;
        private object _CodPackingList;
        private object _CodFormato;
        private object _CodIngreso;
        private object _LoteManual;
        private object _CantidadUnidades;
        private object _CantidadCajas;
        private object _UnidadesSueltas;
        private object _NumeroPallet;
        private object _FechaElaboracion;
        private object _FechaVencimiento;
        private object _Eliminar;
        public object IdDetallePackingList
        {
            get
            {
                // The getter writes DBNull.Value into the field the first time it finds null, so
                // later reads return the same stored value; every getter here except Eliminar
                // works this way.
                if (this._IdDetallePackingList == null)
                    this._IdDetallePackingList = DBNull.Value;
                return this._IdDetallePackingList;
            }
            set
            {
                // The 18-digit limit is applied to the parsed number, so leading zeros and spaces
                // do not count: " 007" parses to 7 and passes, while a 19-digit value that still
                // fits a long parses and is then refused.
                const int maxDigitosEnteroLong = 18;
                if (value == null)
                {
                    this._IdDetallePackingList = DBNull.Value;
                    return;
                }
                // DBNull.Value.ToString() is an empty string, so DBNull would also reach the empty
                // branch below; the text "null" is compared case-sensitively, so "NULL" goes on to
                // parsing and fails as non-numeric.
                if (value.ToString().Equals("null") || value == DBNull.Value)
                {
                    this._IdDetallePackingList = DBNull.Value;
                    return;
                }

                //Si no se entrega un valor se inserta un valor null
                if (value.ToString() == string.Empty)
                {
                    this._IdDetallePackingList = DBNull.Value;
                    return;
                }

                // Only an exactly empty string means DBNull; a string of spaces is not empty,
                // becomes "" after Trim and makes TryParse fail with the numeric message.
                long temp = 0;
                // TryParse with default integer rules rejects decimal points and group separators,
                // so "12.0" throws instead of being truncated.
                if (!long.TryParse(value.ToString().Trim(), out temp))
                    throw new Exception("El ID del detalle del packing list debe ser numérico y entero.");

                //Un código no puede ser negativo
                if (temp < 0)
                    throw new Exception("El ID del detalle del packing list no debe ser menor que cero.");

                if (temp.ToString().Length > maxDigitosEnteroLong)
                    throw new Exception("El ID del detalle del packing list no puede tener más de " + maxDigitosEnteroLong.ToString() + " dígitos.");

                this._IdDetallePackingList = temp;
            }
        }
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
                // Rules come from Obj_PackingList.CodPackingList: null, "null" and DBNull store
                // DBNull, but an empty string throws "El código del packing list no puede estar
                // vacío.", unlike IdDetallePackingList where empty means DBNull. Changing that
                // setter changes this property too.
                Obj_PackingList oPacking = new Obj_PackingList { CodPackingList = value };
                this._CodPackingList = oPacking.CodPackingList;
            }
        }
        public object CodFormato
        {
            get
            {
                if (this._CodFormato == null)
                    this._CodFormato = DBNull.Value;
                return this._CodFormato;
            }
            set
            {
                // Obj_Producto's CodFormato setter decides what is accepted and stored; there is
                // no try here, so any exception it throws reaches the caller unchanged, and the
                // same holds for CodIngreso with Obj_InvIngreso.
                Obj_Producto oProducto = new Obj_Producto { CodFormato = value };
                this._CodFormato = oProducto.CodFormato;
            }
        }
        public object CodIngreso
        {
            get
            {
                if (this._CodIngreso == null)
                    this._CodIngreso = DBNull.Value;
                return this._CodIngreso;
            }
            set
            {
                Obj_InvIngreso oIngreso = new Obj_InvIngreso { CodIngreso = value };
                this._CodIngreso = oIngreso.CodIngreso;
            }
        }
        public object LoteManual
        {
            get
            {
                if (this._LoteManual == null)
                    this._LoteManual = DBNull.Value;
                return this._LoteManual;
            }
            set
            {
                // The 50-character limit is checked on the untrimmed text while the trimmed text
                // is stored, so a 48-character lot with three trailing spaces is refused even
                // though 48 characters would be kept.
                const int maxCaracteres = 50;
                if (value == null)
                {
                    this._LoteManual = DBNull.Value;
                    return;
                }
                if (value.ToString().Equals("null") || value == DBNull.Value)
                {
                    this._LoteManual = DBNull.Value;
                    return;
                }

                //Si no se entrega un valor se inserta un valor null
                if (value.ToString() == string.Empty)
                    this._LoteManual = DBNull.Value;
                else
                {
                    //Un texto no puede tener más de 50 caracteres
                    if (value.ToString().Length > maxCaracteres)
                        throw new Exception("El número de lote manual no puede tener más de " + maxCaracteres.ToString() + " carácteres");

                    this._LoteManual = value.ToString().Trim();
                }
            }
        }

        public object CantidadUnidades
        {
            get
            {
                if (this._CantidadUnidades == null)
                    this._CantidadUnidades = DBNull.Value;
                return this._CantidadUnidades;
            }
            set
            {
                // Validation works on the text: the sign is set aside, the decimal mark is
                // normalized, digits before and after it are counted against 7 and 3, and only
                // then is the text parsed as decimal with the sign put back.
                int tempDigitosEnteros = 0;
                int tempDigitosDecimales = 0;

                const int digitosEnteros = 7;

                const int digitosDecimales = 3;

                // Unlike the other numeric fields, an empty string throws this message instead of
                // becoming DBNull; null, "null" and DBNull still clear the field.
                const string strCantUnidadesExc = "La cantidad de unidades no puede estar vacía.";

                string strDigitosEneterosExc = "La cantidad de unidades no puede tener más de " + digitosEnteros.ToString() + " enteros.";

                string strDigitosDecimalesExc = "La cantidad de unidades no puede tener más de " + digitosDecimales.ToString() + " decimales";

                const string strFloatExc = "La cantidad de unidades debe ser numérica.";

                const string strNegativoExc = "La cantidad de unidades no puede ser menor que cero.";

                //*** Ini: Validaciones

                if (value == null)
                {
                    this._CantidadUnidades = DBNull.Value;
                    return;
                }

                if (value.ToString().Equals("null") || value == DBNull.Value)
                {
                    this._CantidadUnidades = DBNull.Value;
                    return;
                }

                //La cantidad de unidades es obligatoria
                if (value.ToString() == string.Empty)
                    throw new Exception(strCantUnidadesExc);

                //Identificador que permite que la función funcione para valores negativos
                string signo = string.Empty;
                // Replace removes every '-' in the text, not only the leading one, and the sign is
                // prefixed again right before parsing, which keeps the minus out of the integer
                // digit count.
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

                // Example: "1234567.125" splits into "1234567" and "125", 7 and 3 digits, and
                // passes; "12345678" has 8 integer digits and throws before any parse. Counts are
                // plain string lengths, so spaces or letters inside a part count as digits.
                if (tempDigitosDecimales > digitosDecimales)
                    throw new Exception(strDigitosDecimalesExc);


                // Because both '.' and ',' become the separator, "1.000,5" splits into three parts
                // and only the first two are counted; how decimal.Parse then reads it depends on
                // the current culture.
                decimal temp = 0;
                //Verificamos que el valor sea decimal
                try
                {
                    // decimal.Parse reads the text with the current culture's number format.
                    // Example: "-3.25" passes the digit checks, parses to -3.25 and then throws
                    // the negative-value message.
                    temp = decimal.Parse(signo + value.ToString());

                    //No puede ser un número negativo
                    if (temp < 0)
                        throw new Exception(strNegativoExc);

                    this._CantidadUnidades = temp;
                }
                catch (FormatException)
                {
                    // Only FormatException is turned into the numeric message; the negative-value
                    // Exception thrown inside the try is not a FormatException, so it leaves with
                    // its own message.
                    throw new Exception(strFloatExc);
                }
            }
        }

        public object CantidadCajas
        {
            get
            {
                if (this._CantidadCajas == null)
                    this._CantidadCajas = DBNull.Value;
                return this._CantidadCajas;
            }
            set
            {
                // short.TryParse accepts up to 32767, and with negatives refused below the stored
                // range is 0 to 32767; a larger number, a decimal or text throws the first
                // message.
                const int maxDigitosEnteroLong = 5;
                if (value == null)
                {
                    this._CantidadCajas = DBNull.Value;
                    return;
                }
                if (value.ToString().Equals("null") || value == DBNull.Value)
                {
                    this._CantidadCajas = DBNull.Value;
                    return;
                }

                //Si no se entrega un valor se inserta un valor null
                if (value.ToString() == string.Empty)
                {
                    this._CantidadCajas = DBNull.Value;
                    return;
                }

                short temp = 0;
                if (!short.TryParse(value.ToString().Trim(), out temp))
                    throw new Exception("La cantidad de cajas debe ser numérica, entera y menor a 32000");

                //La cantidad de cajas no puede ser negativa
                if (temp < 0)
                    throw new Exception("La cantidad de cajas no debe ser menor que cero.");

                if (temp.ToString().Length > maxDigitosEnteroLong)
                    throw new Exception("La cantidad de cajas no puede tener más de " + maxDigitosEnteroLong.ToString() + " dígitos.");

                // The short is widened to int before boxing, so code that unboxes this property
                // must cast to int, not short.
                this._CantidadCajas = (int)temp;
            }
        }

        public object UnidadesSueltas
        {
            get
            {
                if (this._UnidadesSueltas == null)
                    this._UnidadesSueltas = DBNull.Value;
                return this._UnidadesSueltas;
            }
            set
            {
                // Same rules as CantidadCajas: empty text means DBNull, whitespace-only text
                // throws the numeric message, range 0 to 32767, stored as a boxed int.
                const int maxDigitosEnteroLong = 5;
                if (value == null)
                {
                    this._UnidadesSueltas = DBNull.Value;
                    return;
                }
                if (value.ToString().Equals("null") || value == DBNull.Value)
                {
                    this._UnidadesSueltas = DBNull.Value;
                    return;
                }

                //Si no se entrega un valor se inserta un valor null
                if (value.ToString() == string.Empty)
                {
                    this._UnidadesSueltas = DBNull.Value;
                    return;
                }

                short temp = 0;
                if (!short.TryParse(value.ToString().Trim(), out temp))
                    throw new Exception("La cantidad de unidades sueltas debe ser numérica, entera y menor a 32000");

                //La cantidad de unidades sueltas no puede ser negativa
                if (temp < 0)
                    throw new Exception("La cantidad de unidades sueltas no debe ser menor que cero.");

                if (temp.ToString().Length > maxDigitosEnteroLong)
                    throw new Exception("La cantidad de unidades sueltas no puede tener más de " + maxDigitosEnteroLong.ToString() + " dígitos.");

                this._UnidadesSueltas = (int)temp;
            }
        }

        public object NumeroPallet
        {
            get
            {
                if (this._NumeroPallet == null)
                    this._NumeroPallet = DBNull.Value;
                return this._NumeroPallet;
            }
            set
            {
                // Same parsing, range and int boxing as CantidadCajas; nothing here relates the
                // pallet number to any pallet total.
                const int maxDigitosEnteroLong = 5;
                if (value == null)
                {
                    this._NumeroPallet = DBNull.Value;
                    return;
                }
                if (value.ToString().Equals("null") || value == DBNull.Value)
                {
                    this._NumeroPallet = DBNull.Value;
                    return;
                }

                //Si no se entrega un valor se inserta un valor null
                if (value.ToString() == string.Empty)
                {
                    this._NumeroPallet = DBNull.Value;
                    return;
                }

                short temp = 0;
                if (!short.TryParse(value.ToString().Trim(), out temp))
                    throw new Exception("El número de pallet debe ser numérico, entero y menor a 32000");

                //El número de pallets no puede ser negativo
                if (temp < 0)
                    throw new Exception("El número de pallet no debe ser menor que cero.");

                if (temp.ToString().Length > maxDigitosEnteroLong)
                    throw new Exception("El número de pallet no puede tener más de " + maxDigitosEnteroLong.ToString() + " dígitos.");

                this._NumeroPallet = (int)temp;
            }
        }
        /// <summary>
        /// Read dd-mm-aaaa day first, other text in the current culture. No check here compares it with
        /// FechaVencimiento.
        /// </summary>
        public object FechaElaboracion
        {
            get
            {
                if (this._FechaElaboracion == null)
                    this._FechaElaboracion = DBNull.Value;
                return this._FechaElaboracion;
            }
            set
            {
                if (value == null)
                {
                    this._FechaElaboracion = DBNull.Value;
                    return;
                }

                if (value.ToString().Equals("null") || value == DBNull.Value)
                {
                    this._FechaElaboracion = DBNull.Value;
                    return;
                }

                //Si no se entrega un valor se inserta un valor null
                if (value.ToString() == string.Empty)
                    this._FechaElaboracion = DBNull.Value;
                else
                {
                    // Any exception from Utilidades.LeerFecha, whatever its cause, is replaced by
                    // the format message, so the original error detail is lost.
                    try
                    {
                        // The field keeps LeerFecha's return value, not the text passed in.
                        this._FechaElaboracion = Util.Utilidades.LeerFecha(value);
                    }
                    catch
                    {
                        throw new Exception("La fecha de elaboración debe estar en formato dd-mm-aaaa");
                    }
                }
            }
        }
        public object FechaVencimiento
        {
            get
            {
                if (this._FechaVencimiento == null)
                    this._FechaVencimiento = DBNull.Value;
                return this._FechaVencimiento;
            }
            set
            {
                if (value == null)
                {
                    this._FechaVencimiento = DBNull.Value;
                    return;
                }
                if (value.ToString().Equals("null") || value == DBNull.Value)
                {
                    this._FechaVencimiento = DBNull.Value;
                    return;
                }

                //Si no se entrega un valor se inserta un valor null
                if (value.ToString() == string.Empty)
                    this._FechaVencimiento = DBNull.Value;
                else
                {
                    try
                    {
                        // Same handling as FechaElaboracion: LeerFecha's result is stored and any
                        // exception it throws becomes the expiry-date message.
                        this._FechaVencimiento = Util.Utilidades.LeerFecha(value);
                    }
                    catch
                    {
                        throw new Exception("La fecha de vencimiento debe estar en formato dd-mm-aaaa");
                    }
                }
            }
        }

        public object Eliminar
        {
            get
            {
                // An unset Eliminar reads as false rather than DBNull.
                if (this._Eliminar == null)
                    this._Eliminar = false;
                return this._Eliminar;
            }
            set
            {
                //Si no se entrega un valor se inserta un valor false
                bool temp = false;
                // No "null" text check exists here: DBNull.Value.ToString() is empty, so DBNull
                // becomes false through the empty branch, while the text "null" reaches bool.Parse
                // and throws.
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
                    // bool.Parse accepts only "true" or "false" in any letter case, ignoring
                    // surrounding white space, so "1" or "si" throw; a bool value works because
                    // its ToString gives "True" or "False".
                    temp = bool.Parse(value.ToString());
                    this._Eliminar = temp;
                }
                catch
                {
                    throw new Exception("El formato de El indicador de eliminacion del detalle del packing list es incorrecto.");
                }
            }
        }

        /// <summary>
        /// Field initializers run when the instance is created, before any object-initializer
        /// assignment, so separador is already set when CantidadUnidades is assigned even though it
        /// is declared last.
        /// </summary>
        private string separador = Utilidades.getSeparadorDecimales();
    }
}
