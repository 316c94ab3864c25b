/*
 * Holds one meat production record as object-typed properties. Their setters validate and
 * normalise incoming values, usually text, and their getters return System.DBNull.Value for
 * anything unset. Most setters take the same path: null, DBNull or the text "null" become DBNull;
 * an empty string becomes DBNull or an exception, depending on the permiteValoresVacios flag fixed
 * at construction; anything else is parsed, range-checked and stored as a boxed long, int,
 * decimal, trimmed string or bool. Dates go through Util.Utilidades.LeerFecha and the product code
 * through Obj_ProductoCarnico, so their rules live in those classes. Failures raised here are
 * plain Exception objects with Spanish messages.
 */
using System;

namespace Obj_Produccion
{
    /// <summary>
    /// A new instance starts with every backing field null. The first read of an unset property
    /// stores DBNull.Value, or false for the two boolean properties, and returns it. No setter
    /// other than CodProducto's stores null, so after any read or write a field holds either that
    /// default or a validated value.
    /// </summary>
    public class Obj_ProduccionCarnes
    {
        #region Atributos


        /// <summary>
        /// Backing fields are typed object because each holds either DBNull.Value or the parsed
        /// value. The boxed type depends on the property: long for _NumeroOperacion, int for the
        /// week, year and count fields, decimal for the weights and string for the text fields.
        /// </summary>
        private object _CodProducto;
        private object _NumeroOperacion;
        private object _Semana;
        private object _Año;
        private object _FechaProduccion;
        private object _FechaEntrega;
        private object _DestinoEntrega;
        private object _PesoBatch;
        private object _PesoTotal;
        private object _UnidadMedida;
        private object _AreaDestino;
        private object _PesoFormato;
        private object _CantidadFormato;
        private object _PostProceso;
        private object _Etiquetado;
        private object _OrigenNecesidad;
        private object _ReferenciaOrigen;
        /// <summary>
        /// _Eliminar and _Etiquetado never hold DBNull. Their getters and setters fall back to
        /// false instead.
        /// </summary>
        private object _Eliminar;
        private object _CantidadBatch;
        private object _FechaLimite;

        
        /// <summary>
        /// The decimal separator of the current culture, captured once when the object is built.
        /// The weight setters rewrite every dot or comma into this separator and then call
        /// decimal.Parse with the same culture, so both steps agree as long as the culture does not
        /// change after construction.
        /// </summary>
        private string separador = System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator;
        /// <summary>
        /// Decides what an empty string does in most setters: true stores DBNull.Value, false
        /// throws the field's "no puede estar vacío" message. NumeroOperacion always turns an empty
        /// string into DBNull, and Etiquetado and Eliminar always turn it into false, whatever this
        /// flag holds. It can only be set through the constructor, so it is fixed for the object's
        /// life.
        /// </summary>
        private bool permiteValoresVacios = false;

        #endregion
        #region Constructores
        /// <summary>
        /// Leaves permiteValoresVacios false, so any flag-aware setter given an empty string
        /// throws.
        /// </summary>
        public Obj_ProduccionCarnes()
        {
        }

        /// <summary>
        /// With true, blank text passed to the flag-aware setters is stored as DBNull.Value instead
        /// of being rejected.
        /// </summary>
        public Obj_ProduccionCarnes(bool permiteValoresVacios)
        {
            this.permiteValoresVacios = permiteValoresVacios;
        }

        #endregion

        #region Propiedades

        public object CodProducto
        {
            // Reading an unset property also writes DBNull.Value into its field, so the getter
            // changes state; every nullable property below does the same.
            get
            {
                if (_CodProducto == null)
                    _CodProducto = System.DBNull.Value;
                return _CodProducto;
            }
            set
            {
                // A temporary Obj_ProductoCarnico does the validation. The value goes through its
                // CodProducto property and whatever that property returns is kept, so the accepted
                // formats and any exception come from that class.
                Obj_ProductoCarnico Obj = new Obj_ProductoCarnico();
                Obj.CodProducto = value;
                _CodProducto = Obj.CodProducto;
            }
        }

        /// <summary>
        /// Operation number: an optional non-negative whole number of at most 18 digits, stored as
        /// a boxed long.
        /// </summary>
        public object NumeroOperacion
        {
            get
            {
                if (_NumeroOperacion == null)
                    _NumeroOperacion = System.DBNull.Value;
                return _NumeroOperacion;
            }
            set
            {
                // tamaño limits the digits of the parsed number's own text, not of the raw input,
                // so leading zeros and spaces do not count.
                int tamaño = 18;
                // Unlike most setters, this one ignores permiteValoresVacios: null, DBNull, the
                // text "null" and "" all become DBNull.Value.
                if (value == null)
                    _NumeroOperacion = System.DBNull.Value;
                else if (value.ToString().Equals("null") | value == System.DBNull.Value)
                    _NumeroOperacion = System.DBNull.Value;
                else if (value.ToString() == string.Empty)
                    _NumeroOperacion = System.DBNull.Value;
                else
                {
                    long numeroOperacion = 0;
                    
                    // long.TryParse after Trim accepts an optional sign, so "+7" and " 007 " both
                    // become 7. "12.0", "1e3" and spaces-only text fail here, because the trimmed
                    // text is not a plain integer.
                    if (!long.TryParse(value.ToString().Trim(), out numeroOperacion))
                        throw new Exception("El número de operación debe ser numérico y entero.");

                    // A negative input such as "-3" parses successfully and is rejected here
                    // rather than by TryParse.
                    if (numeroOperacion < 0)
                        throw new Exception("El número de operación no debe ser menor que cero.");

                    // Example: "1234567890123456789" has 19 digits and fits in a long, but 19 >
                    // 18, so it throws; any 18-digit value is kept.
                    if (numeroOperacion.ToString().Length > tamaño)
                        throw new Exception("El número de operación no puede tener más de " + tamaño.ToString() + " dígitos.");
                    else
                        _NumeroOperacion = numeroOperacion;
                }
            }
        }

        /// <summary>
        /// Production week: a non-negative whole number that must fit in a short, stored widened to
        /// int.
        /// </summary>
        public object Semana
        {
            get
            {
                if (_Semana == null)
                    _Semana = System.DBNull.Value;
                return _Semana;
            }
            set
            {
                // tamaño caps the digits of the parsed week's text at 5.
                int tamaño = 5;
                if (value == null)
                    _Semana = System.DBNull.Value;
                else if (value.ToString().Equals("null") | value == System.DBNull.Value)
                    _Semana = System.DBNull.Value;
                else if (permiteValoresVacios & value.ToString() == string.Empty)
                    _Semana = System.DBNull.Value;
                else
                {
                    // Here the empty check runs only when empty values are not allowed; when they
                    // are, an empty string was turned into DBNull above.
                    if (!permiteValoresVacios & value.ToString() == string.Empty)
                        throw new Exception("La semana de produccion no puede estar vacía.");

                    short semana = 0;
                    // short.TryParse caps the value at 32767 after trimming. For example, " 12 "
                    // gives 12, while "12.5" or "40000" fail and raise the numeric message.
                    if (!short.TryParse(value.ToString().Trim(), out semana))
                        throw new Exception("La semana de produccion debe ser numérica, entera y menor a 32000");
                    if (semana < 0)
                        throw new Exception("La semana de produccion no debe ser menor que cero.");

                    // The value is stored as a boxed int, not a short. Code that unboxes the
                    // property must cast to int, or it gets an InvalidCastException.
                    if (semana.ToString().Length > tamaño)
                        throw new Exception("La semana de produccion no puede tener más de " + tamaño.ToString() + " dígitos.");
                    else
                        _Semana = (int)semana;
                }
            }
        }

        /// <summary>
        /// Production year, with the same rules as Semana. There is no calendar range, so "0" and
        /// "32767" are both accepted and stored as int.
        /// </summary>
        public object Año
        {
            get
            {
                if (_Año == null)
                    _Año = System.DBNull.Value;
                return _Año;
            }
            set
            {
                // tamaño caps the digits of the parsed year's text at 5.
                int tamaño = 5;
                if (value == null)
                    _Año = System.DBNull.Value;
                else if (value.ToString().Equals("null") | value == System.DBNull.Value)
                    _Año = System.DBNull.Value;
                else if (permiteValoresVacios & value.ToString() == string.Empty)
                    _Año = System.DBNull.Value;
                else
                {
                    // Reached with an empty string only when empty values are not allowed; with
                    // the flag set, "" was already mapped to DBNull.
                    if (!permiteValoresVacios & value.ToString() == string.Empty)
                        throw new Exception("El año de producción no puede estar vacío.");

                    short año = 0;
                    if (!short.TryParse(value.ToString().Trim(), out año))
                        throw new Exception("El año de producción debe ser numérico, entero y menor a 32000");

                    if (año < 0)
                        throw new Exception("El año de producción no debe ser menor que cero.");

                    if (año.ToString().Length > tamaño)
                        throw new Exception("El año de producción no puede tener más de " + tamaño.ToString() + " dígitos.");
                    else
                        _Año = (int)año;
                }
            }
        }

        /// <summary>
        /// Production date: optional, with parsing done by Util.Utilidades.LeerFecha, whose return
        /// value is stored as is.
        /// </summary>
        public object FechaProduccion
        {
            get
            {
                if (_FechaProduccion == null)
                    _FechaProduccion = System.DBNull.Value;
                return _FechaProduccion;
            }
            set
            {
                // In the date setters null and DBNull are taken first; the empty-string test comes
                // before the "null" test. Because the operators do not short-circuit,
                // value.ToString() is evaluated in each condition.
                if (value == null | value == System.DBNull.Value)
                    _FechaProduccion = System.DBNull.Value;
                else if (permiteValoresVacios & value.ToString() == string.Empty)
                    _FechaProduccion = System.DBNull.Value;
                else
                {
                    if (!permiteValoresVacios & value.ToString() == string.Empty)
                        throw new Exception("La fecha de producción no puede estar vacía.");

                    // The text "null" is tested only here, after the empty-string rules, so "null"
                    // still becomes DBNull.Value when empty values are not allowed.
                    if (value.ToString().Equals("null") | value == System.DBNull.Value)
                        _FechaProduccion = System.DBNull.Value;
                    else
                    {
                        // The bare catch below swallows any exception from LeerFecha, whatever its
                        // type, and replaces it with the format message, so the original detail is
                        // lost.
                        try
                        {
                            // The dd-mm-aaaa format named in the error message is read day first
                            // on any machine; any other date the culture can read is accepted,
                            // and the time part is kept.
                            _FechaProduccion = Util.Utilidades.LeerFecha(value);
                        }
                        catch
                        {
                            throw new Exception("La fecha de producción debe estar en formato dd-mm-aaaa");
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Delivery date: the same branches, parser and error handling as FechaProduccion, with its
        /// own messages.
        /// </summary>
        public object FechaEntrega
        {
            get
            {
                if (_FechaEntrega == null)
                    _FechaEntrega = System.DBNull.Value;
                return _FechaEntrega;
            }
            set
            {
                if (value == null | value == System.DBNull.Value)
                    _FechaEntrega = System.DBNull.Value;
                else if (permiteValoresVacios & value.ToString() == string.Empty)
                    _FechaEntrega = System.DBNull.Value;
                else
                {
                    if (!permiteValoresVacios & value.ToString() == string.Empty)
                        throw new Exception("La fecha de entrega no puede estar vacía.");
                    // As in FechaProduccion, "null" is only recognised after the empty-string
                    // checks.
                    if (value.ToString().Equals("null") | value == System.DBNull.Value)
                        _FechaEntrega = System.DBNull.Value;
                    else
                    {
                        try
                        {
                            _FechaEntrega = Util.Utilidades.LeerFecha(value);
                        }
                        catch
                        {
                            throw new Exception("La fecha de entrega debe estar en formato dd-mm-aaaa");
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Delivery destination: free text of at most 100 characters, stored trimmed.
        /// </summary>
        public object DestinoEntrega
        {
            get
            {
                if (_DestinoEntrega == null)
                    _DestinoEntrega = System.DBNull.Value;
                return _DestinoEntrega;
            }
            set
            {
                int tamaño = 100;
                if (value == null)
                    _DestinoEntrega = System.DBNull.Value;
                else if (value.ToString().Equals("null") | value == System.DBNull.Value)
                    _DestinoEntrega = System.DBNull.Value;
                else if (permiteValoresVacios & value.ToString() == string.Empty)
                    _DestinoEntrega = System.DBNull.Value;
                else
                {
                    if (!permiteValoresVacios & value.ToString() == string.Empty)
                        throw new Exception("El destino de la entrega no puede estar vacío.");

                    // The length is measured before trimming. For example, 98 characters plus
                    // three trailing spaces (101) is rejected even though the trimmed text would
                    // fit. Text made only of spaces is not empty, so it passes and is stored as
                    // "".
                    if (value.ToString().Length > tamaño)
                        throw new Exception("El destino de la entrega no puede tener más de " + tamaño.ToString() + " carácteres");
                    
                    else
                        _DestinoEntrega = value.ToString().Trim();
                }

            }
        }

        /// <summary>
        /// Deadline date: the same branches, parser and error handling as FechaProduccion.
        /// </summary>
        public object FechaLimite
        {
            get
            {
                if (_FechaLimite == null)
                    _FechaLimite = System.DBNull.Value;
                return _FechaLimite;
            }
            set
            {
                if (value == null | value == System.DBNull.Value)
                    _FechaLimite = System.DBNull.Value;
                else if (permiteValoresVacios & value.ToString() == string.Empty)
                    _FechaLimite = System.DBNull.Value;
                else
                {
                    if (!permiteValoresVacios & value.ToString() == string.Empty)
                        throw new Exception("La fecha limite no puede estar vacía.");

                    if (value.ToString().Equals("null") | value == System.DBNull.Value)
                        _FechaLimite = System.DBNull.Value;
                    else
                    {
                        try
                        {
                            _FechaLimite = Util.Utilidades.LeerFecha(value);
                        }
                        catch
                        {
                            throw new Exception("La fecha limite debe estar en formato dd-mm-aaaa");
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Number of batches: the same rules as Semana, with a non-negative short range of 0 to
        /// 32767, and the value stored as int.
        /// </summary>
        public object CantidadBatch
        {
            get
            {
                if (_CantidadBatch == null)
                    _CantidadBatch = System.DBNull.Value;
                return _CantidadBatch;
            }
            set
            {
                int tamaño = 5;
                if (value == null)
                    _CantidadBatch = System.DBNull.Value;
                else if (value.ToString().Equals("null") | value == System.DBNull.Value)
                    _CantidadBatch = System.DBNull.Value;
                else if (permiteValoresVacios & value.ToString() == string.Empty)
                    _CantidadBatch = System.DBNull.Value;
                else
                {
                    if (!permiteValoresVacios & value.ToString() == string.Empty)
                        throw new Exception("La cantidad de batchs no puede estar vacía.");

                    short Batchs = 0;
                    // Example: " 3 " is trimmed and parses to 3, which is stored as (int)3; "3.0"
                    // fails because short.TryParse does not accept a decimal point.
                    if (!short.TryParse(value.ToString().Trim(), out Batchs))
                        throw new Exception("La cantidad de batchs debe ser numérica, entera y menor a 32000");

                    if (Batchs < 0)
                        throw new Exception("La cantidad de batchs no debe ser menor que cero.");

                    if (Batchs.ToString().Length > tamaño)
                        throw new Exception("La cantidad de batchs no puede tener más de " + tamaño.ToString() + " dígitos.");
                    else
                        _CantidadBatch = (int)Batchs;
                }
            }
        }

        /// <summary>
        /// Batch weight: a non-negative decimal with at most 8 integer and 2 decimal characters.
        /// Either dot or comma is accepted as the decimal mark.
        /// </summary>
        public object PesoBatch
        {
            get
            {
                if (_PesoBatch == null)
                    _PesoBatch = System.DBNull.Value;
                return _PesoBatch;
            }
            set
            {
                // The two length counters stay 0 when the matching part is missing, so "15" counts
                // 2 integer characters and 0 decimals.
                int largoenteros = 0;
                int largodecimales = 0;
                int largoenterosvalido = 8;
                int largodecimalesvalido = 2;
                string mensajeobligatorio = "El peso del batch no puede estar vacío.";
                string mensajeenteros = "El peso del batch no puede tener más de " + largoenterosvalido.ToString() + " enteros.";
                string mensajedecimales = "El peso del batch no puede tener más de " + largodecimalesvalido.ToString() + " decimales";
                string mensajenumerico = "El peso del batch debe ser numérico.";
                string mensajenegativo = "El peso del batch no puede ser menor que cero.";

                if (value == null)
                    _PesoBatch = System.DBNull.Value;
                else if (value.ToString().Equals("null") | value == System.DBNull.Value)
                    _PesoBatch = System.DBNull.Value;
                else if (permiteValoresVacios & value.ToString() == string.Empty)
                    _PesoBatch = System.DBNull.Value;
                else
                {
                    if (!permiteValoresVacios & value.ToString() == string.Empty)
                        throw new Exception(mensajeobligatorio);

                    string signo = string.Empty;
                    
                    // Every hyphen is removed, not just the first, and the sign is put back only
                    // for parsing. It is kept out of the length count, so "-12.5" counts 2 integer
                    // characters. "-0.5" parses to -0.5 and hits the negative check, while "-0"
                    // parses to 0 and is accepted.
                    if (value.ToString().StartsWith("-"))
                    {
                        value = value.ToString().Replace("-", "");
                        signo = "-";
                    }
                    

                    // A dot or comma becomes the culture separator. For example, with "," as
                    // the separator, "12.5" becomes "12,5", and a stray "kg" suffix is left for
                    // decimal.Parse to reject.
                    value = System.Text.RegularExpressions.Regex.Replace(value.ToString(), @"[.,]", separador);

                    // Example with "," as the separator: "1234.567" has become "1234,567" and
                    // splits into "1234" and "567". The 3 decimals exceed 2, so it throws. "1.2.3"
                    // gives three parts: only the first two are measured, and decimal.Parse
                    // rejects the text later.
                    string[] arr = value.ToString().Split(separador.ToCharArray());

                    if (arr.GetLength(0) > 0)
                        largoenteros = arr[0].Length;

                    if (arr.GetLength(0) > 1)
                        largodecimales = arr[1].Length;

                    // Lengths count raw characters, so spaces or letters count too. For example,
                    // "123456789" has 9 > 8 integer characters and throws before any parsing.
                    if (largoenteros > largoenterosvalido)
                        throw new Exception(mensajeenteros);

                    if (largodecimales > largodecimalesvalido)
                        throw new Exception(mensajedecimales);

                    // Only FormatException is translated to the numeric message. The
                    // negative-value Exception thrown inside this try is not a FormatException, so
                    // it passes through unchanged.
                    try
                    {
                        // decimal.Parse uses the current culture, the same one separador was read
                        // from. The scale of the input is kept, so "12,50" is stored as 12.50m.
                        Decimal result = decimal.Parse(signo + value.ToString());
                        
                        if (result < 0)
                            throw new Exception(mensajenegativo);
                        
                        _PesoBatch = result;
                    }
                    catch (FormatException)
                    {
                        throw new Exception(mensajenumerico);
                    }
                }
            }
        }

        /// <summary>
        /// Total weight: the same sign handling, separator mapping, 8-integer and 2-decimal limits,
        /// parsing and negative check as PesoBatch, with its own messages.
        /// </summary>
        public object PesoTotal
        {
            get
            {
                if (_PesoTotal == null)
                    _PesoTotal = System.DBNull.Value;
                return _PesoTotal;
            }
            set
            {
                int largoenteros = 0;
                int largodecimales = 0;
                int largoenterosvalido = 8;
                int largodecimalesvalido = 2;
                string mensajeobligatorio = "El peso total no puede estar vacío.";
                string mensajeenteros = "El peso total no puede tener más de " + largoenterosvalido.ToString() + " enteros.";
                string mensajedecimales = "El peso total no puede tener más de " + largodecimalesvalido.ToString() + " decimales";
                string mensajenumerico = "El peso total debe ser numérico.";
                string mensajenegativo = "El peso total no puede ser menor que cero.";

                if (value == null)
                    _PesoTotal = System.DBNull.Value;
                else if (value.ToString().Equals("null") | value == System.DBNull.Value)
                    _PesoTotal = System.DBNull.Value;
                else if (permiteValoresVacios & value.ToString() == string.Empty)
                    _PesoTotal = System.DBNull.Value;
                else
                {
                    if (!permiteValoresVacios & value.ToString() == string.Empty)
                        throw new Exception(mensajeobligatorio);

                    string signo = string.Empty;

                    if (value.ToString().StartsWith("-"))
                    {
                        value = value.ToString().Replace("-", "");
                        signo = "-";
                    }

                    // The dot or comma is mapped to the culture separator before splitting, so
                    // both "7.25" and "7,25" count 1 integer and 2 decimal characters.
                    value = System.Text.RegularExpressions.Regex.Replace(value.ToString(), @"[.,]", separador);

                    string[] arr = value.ToString().Split(separador.ToCharArray());

                    if (arr.GetLength(0) > 0)
                        largoenteros = arr[0].Length;

                    if (arr.GetLength(0) > 1)
                        largodecimales = arr[1].Length;

                    if (largoenteros > largoenterosvalido)
                        throw new Exception(mensajeenteros);

                    if (largodecimales > largodecimalesvalido)
                        throw new Exception(mensajedecimales);

                    try
                    {
                        // Negative results are rejected just below; the sign prefix exists only so
                        // that such inputs reach that message.
                        Decimal result = decimal.Parse(signo + value.ToString());

                        if (result < 0)
                            throw new Exception(mensajenegativo);

                        _PesoTotal = result;
                    }
                    catch (FormatException)
                    {
                        throw new Exception(mensajenumerico);
                    }
                }
            }
        }


        /// <summary>
        /// Unit of measure: free text of at most 20 characters, measured before trimming and stored
        /// trimmed.
        /// </summary>
        public object UnidadMedida
        {
            get
            {
                if (_UnidadMedida == null)
                    _UnidadMedida = System.DBNull.Value;
                return _UnidadMedida;
            }
            set
            {
                int tamaño = 20;
                if (value == null)
                    _UnidadMedida = System.DBNull.Value;
                else if (value.ToString().Equals("null") | value == System.DBNull.Value)
                    _UnidadMedida = System.DBNull.Value;
                else if (permiteValoresVacios & value.ToString() == string.Empty)
                    _UnidadMedida = System.DBNull.Value;
                else
                {
                    if (!permiteValoresVacios & value.ToString() == string.Empty)
                        throw new Exception("La unidad de medida no puede estar vacía.");

                    if (value.ToString().Length > tamaño)
                        throw new Exception("La unidad de medida no puede tener más de " + tamaño.ToString() + " carácteres");
                    else
                        _UnidadMedida = value.ToString().Trim();
                }
            }
        }

        /// <summary>
        /// Destination area: free text of at most 50 characters, measured before trimming and
        /// stored trimmed.
        /// </summary>
        public object AreaDestino
        {
            get
            {
                if (_AreaDestino == null)
                    _AreaDestino = System.DBNull.Value;
                return _AreaDestino;
            }
            set
            {
                int tamaño = 50;
                if (value == null)
                    _AreaDestino = System.DBNull.Value;
                else if (value.ToString().Equals("null") | value == System.DBNull.Value)
                    _AreaDestino = System.DBNull.Value;
                else if (permiteValoresVacios & value.ToString() == string.Empty)
                    _AreaDestino = System.DBNull.Value;
                else
                {
                    if (!permiteValoresVacios & value.ToString() == string.Empty)
                        throw new Exception("El area de destino no puede estar vacío.");

                    if (value.ToString().Length > tamaño)
                        throw new Exception("El área de destino no puede tener más de " + tamaño.ToString() + " carácteres");
                    else
                        _AreaDestino = value.ToString().Trim();
                }
            }
        }

        /// <summary>
        /// Format weight: the same rules and limits as PesoBatch, with its own messages.
        /// </summary>
        public object PesoFormato
        {
            get
            {
                if (_PesoFormato == null)
                    _PesoFormato = System.DBNull.Value;
                return _PesoFormato;
            }
            set
            {
                int largoenteros = 0;
                int largodecimales = 0;
                int largoenterosvalido = 8;
                int largodecimalesvalido = 2;
                string mensajeobligatorio = "El peso del formato no puede estar vacío.";
                string mensajeenteros = "El peso del formato no puede tener más de " + largoenterosvalido.ToString() + " enteros.";
                string mensajedecimales = "El peso del formato no puede tener más de " + largodecimalesvalido.ToString() + " decimales";
                string mensajenumerico = "El peso del formato debe ser numérico.";
                string mensajenegativo = "El peso del formato no puede ser menor que cero.";

                if (value == null)
                    _PesoFormato = System.DBNull.Value;
                else if (value.ToString().Equals("null") | value == System.DBNull.Value)
                    _PesoFormato = System.DBNull.Value;
                else if (permiteValoresVacios & value.ToString() == string.Empty)
                    _PesoFormato = System.DBNull.Value;
                else
                {
                    if (!permiteValoresVacios & value.ToString() == string.Empty)
                        throw new Exception(mensajeobligatorio);

                    string signo = string.Empty;

                    if (value.ToString().StartsWith("-"))
                    {
                        value = value.ToString().Replace("-", "");
                        signo = "-";
                    }

                    // The same mapping of dot or comma to the culture separator as in PesoBatch,
                    // applied after the sign has been removed.
                    value = System.Text.RegularExpressions.Regex.Replace(value.ToString(), @"[.,]", separador);

                    string[] arr = value.ToString().Split(separador.ToCharArray());

                    if (arr.GetLength(0) > 0)
                        largoenteros = arr[0].Length;

                    if (arr.GetLength(0) > 1)
                        largodecimales = arr[1].Length;

                    if (largoenteros > largoenterosvalido)
                        throw new Exception(mensajeenteros);

                    if (largodecimales > largodecimalesvalido)
                        throw new Exception(mensajedecimales);

                    try
                    {
                        // Any FormatException from this parse becomes the numeric message. Other
                        // exceptions, including the negative check, propagate unchanged.
                        Decimal result = decimal.Parse(signo + value.ToString());

                        if (result < 0)
                            throw new Exception(mensajenegativo);

                        _PesoFormato = result;
                    }
                    catch (FormatException)
                    {
                        throw new Exception(mensajenumerico);
                    }
                }
            }
        }

        /// <summary>
        /// Number of formats: the same rules as Semana, with a non-negative short range of 0 to
        /// 32767, and the value stored as int.
        /// </summary>
        public object CantidadFormato
        {
            get
            {
                if (_CantidadFormato == null)
                    _CantidadFormato = System.DBNull.Value;
                return _CantidadFormato;
            }
            set
            {
                int tamaño = 5;
                if (value == null)
                    _CantidadFormato = System.DBNull.Value;
                else if (value.ToString().Equals("null") | value == System.DBNull.Value)
                    _CantidadFormato = System.DBNull.Value;
                else if (permiteValoresVacios & value.ToString() == string.Empty)
                    _CantidadFormato = System.DBNull.Value;
                else
                {
                    if (!permiteValoresVacios & value.ToString() == string.Empty)
                        throw new Exception("La cantidad de formatos no puede estar vacía.");

                    short Cantidad = 0;
                    // Example: "25" becomes (int)25; "2,5" and "32768" fail this parse and raise
                    // the numeric message.
                    if (!short.TryParse(value.ToString().Trim(), out Cantidad))
                        throw new Exception("La cantidad de formatos debe ser numérica, entera y menor a 32000");

                    if (Cantidad < 0)
                        throw new Exception("La cantidad de formatos no debe ser menor que cero.");

                    if (Cantidad.ToString().Length > tamaño)
                        throw new Exception("La cantidad de formatos no puede tener más de " + tamaño.ToString() + " dígitos.");
                    else
                        _CantidadFormato = (int)Cantidad;
                }
            }
        }

        /// <summary>
        /// Post-process: free text of at most 50 characters, measured before trimming and stored
        /// trimmed.
        /// </summary>
        public object PostProceso
        {
            get
            {
                if (_PostProceso == null)
                    _PostProceso = System.DBNull.Value;
                return _PostProceso;
            }
            set
            {
                int tamaño = 50;
                if (value == null)
                    _PostProceso = System.DBNull.Value;
                else if (value.ToString().Equals("null") | value == System.DBNull.Value)
                    _PostProceso = System.DBNull.Value;
                else if (permiteValoresVacios & value.ToString() == string.Empty)
                    _PostProceso = System.DBNull.Value;
                else
                {
                    if (!permiteValoresVacios & value.ToString() == string.Empty)
                        throw new Exception("El post proceso no puede estar vacío.");

                    if (value.ToString().Length > tamaño)
                        throw new Exception("El post proceso no puede tener más de " + tamaño.ToString() + " carácteres");
                    else
                        _PostProceso = value.ToString().Trim();
                }
            }
        }

        /// <summary>
        /// Labelling flag: defaults to false when unset, and never holds DBNull.
        /// </summary>
        public object Etiquetado
        {
            get
            {
                if (_Etiquetado == null)
                    _Etiquetado = false ;
                return _Etiquetado;
            }
            set
            {
                // Null and empty text both give false. DBNull.Value's text is empty, so DBNull
                // also gives false, whatever permiteValoresVacios holds.
                if (value == null)
                    _Etiquetado = false;
                else if (value.ToString() == string.Empty)
                    _Etiquetado = false;
                else
                {
                    try
                    {
                        // bool.Parse accepts "true" or "false" in any letter case. "1", "si" and
                        // the text "null" all fail and raise the message below.
                        _Etiquetado = bool.Parse(value.ToString());
                    }
                    catch
                    {
                        throw new Exception("El formato de El tipo de etiquetado es incorrecto.");
                    }
                }
            }
        }

        /// <summary>
        /// Need origin: free text of at most 50 characters, measured before trimming and stored
        /// trimmed.
        /// </summary>
        public object OrigenNecesidad
        {
            get
            {
                if (_OrigenNecesidad == null)
                    _OrigenNecesidad = System.DBNull.Value;
                return _OrigenNecesidad;
            }
            set
            {
                int tamaño = 50;
                if (value == null)
                    _OrigenNecesidad = System.DBNull.Value;
                else if (value.ToString().Equals("null") | value == System.DBNull.Value)
                    _OrigenNecesidad = System.DBNull.Value;
                else if (permiteValoresVacios & value.ToString() == string.Empty)
                    _OrigenNecesidad = System.DBNull.Value;
                else
                {
                    if (!permiteValoresVacios & value.ToString() == string.Empty)
                        throw new Exception("El origen de la necesidad no puede estar vacío.");

                    if (value.ToString().Length > tamaño)
                        throw new Exception("El origen de la necesidad no puede tener más de " + tamaño.ToString() + " carácteres");
                    else
                        _OrigenNecesidad = value.ToString().Trim();
                }
            }
        }

        /// <summary>
        /// Origin reference: free text of at most 50 characters, measured before trimming and
        /// stored trimmed.
        /// </summary>
        public object ReferenciaOrigen
        {
            get
            {
                if (_ReferenciaOrigen == null)
                    _ReferenciaOrigen = System.DBNull.Value;
                return _ReferenciaOrigen;
            }
            set
            {
                int tamaño = 50;
                if (value == null)
                    _ReferenciaOrigen = System.DBNull.Value;
                else if (value.ToString().Equals("null") | value == System.DBNull.Value)
                    _ReferenciaOrigen = System.DBNull.Value;
                else if (permiteValoresVacios & value.ToString() == string.Empty)
                    _ReferenciaOrigen = System.DBNull.Value;
                else
                {
                    if (!permiteValoresVacios & value.ToString() == string.Empty)
                        throw new Exception("La referencia del origen de la necesidad no puede estar vacía.");

                    if (value.ToString().Length > tamaño)
                        throw new Exception("La referencia del origen de la necesidad no puede tener más de " + tamaño.ToString() + " carácteres");
                    else
                        _ReferenciaOrigen = value.ToString().Trim();
                }
            }
        }

        /// <summary>
        /// Row-deletion mark: follows the same rules as Etiquetado, defaulting to false and never
        /// holding DBNull.
        /// </summary>
        public object Eliminar
        {
            get
            {
                if (_Eliminar == null)
                    _Eliminar = false;
                return _Eliminar;
            }
            set
            {
                if (value == null)
                    _Eliminar = false;
                else if (value.ToString() == string.Empty)
                    _Eliminar = false;
                else
                {
                    try
                    {
                        // Only text that bool.Parse accepts gets through, so "0" or "null" throw
                        // instead of clearing the mark.
                        _Eliminar = bool.Parse(value.ToString());
                    }
                    catch
                    {
                        throw new Exception("El formato de Una marca de eliminacion de fila es incorrecto.");
                    }
                }
            }
        }
        #endregion
    }
}
