/*
 * Validates a document-type code, a guide-type code, a month and a year, each held as object so
 * unset or cleared values can appear as DBNull.Value. The constructor flag permiteValoresVacios
 * decides whether an empty string clears TipoGuia, Mes and Anio to DBNull.Value or is rejected;
 * TipoDT ignores the flag. TipoDT and TipoGuia first pass the input through
 * Tipos.GetValueFromDescription, then accept only codes that are members of Tipos.TipoDT or
 * Tipos.TipoGuia. Setters store an int or DBNull.Value and report failures as plain Exception with
 * a Spanish message.
 */
using System;
using System.Reflection;
using dte;

namespace Obj_Produccion
{
    public class Obj_DatosComunes{
        private object _TipoDT;
        /// <summary>
        /// This flag is set only by the constructor. When it is true, empty text is treated like
        /// "null" by TipoGuia, Mes and Anio.
        /// </summary>
        private bool permiteValoresVacios;
        private object _Mes;
        private object _Anio;
        private object _TipoGuia;

        public Obj_DatosComunes(bool permiteValoresVacios)
        {
            this.permiteValoresVacios = permiteValoresVacios;
        }

        public object TipoDT
        {
            get
            {
                // Unlike the other getters, reading TipoDT before any assignment throws instead of
                // returning DBNull. Once it has been set, even to null or "null", it returns
                // DBNull.Value.
                if (_TipoDT is null) throw new Exception("El código del tipo de documento tributario no puede estar vacío.");
                return _TipoDT;
            }
            set
            {
                // Any failure of the description lookup is swallowed and leaves value as it was,
                // including the exception from calling ToString on null.
                try { value = Tipos.GetValueFromDescription<Tipos.TipoDT>(value.ToString()); }
                catch { }
                if (value != null && Enum.IsDefined(typeof(Tipos.TipoDT), value))
                    value = ((int)(Tipos.TipoDT)value).ToString();
                else if (value != null)
                {
                    // A numeric string is checked by casting the code to the enum and back to
                    // text. A defined code yields a member name that IsDefined finds, while a code
                    // no member has, such as 9999, stays "9999" and fails.
                    if (int.TryParse(value.ToString(), out int codigo))
                    {
                        if (!Enum.IsDefined(typeof(Tipos.TipoDT), ((Tipos.TipoDT)codigo).ToString()))
                            throw new Exception("El tipo de documento no corresponde a ninguno de los códigos disponibles");
                    }
                    else
                        throw new Exception("El valor de El tipo de documento proporcionado no es numérico");
                }
                // By this point value is null, "null", or a numeric string, and the 5-character
                // limit is measured on that text.
                int longInt = 5;
                if (value is null)
                    _TipoDT = DBNull.Value;
                else if (value.ToString().Equals("null"))
                    _TipoDT = DBNull.Value;
                else
                {
                    if (value.ToString().Equals(string.Empty))
                        throw new Exception("El código del tipo de documento tributario no puede estar vacío.");
                    if (value.ToString().Length > longInt)
                        throw new Exception("El código del tipo de documento tributario no puede tener más de " + longInt.ToString() + " dígitos.");

                    try
                    {
                        // short.Parse caps the code at 32767, and its FormatException or
                        // OverflowException is replaced below. The plain Exception for a negative
                        // code passes the type filter unchanged.
                        int codigo = short.Parse(value.ToString());
                        if (codigo < 0)
                            throw new Exception("El código del tipo de documento tributario no debe ser menor que cero.");
                        _TipoDT = codigo;
                    }
                    catch (Exception ex) when (ex.GetType() != typeof(Exception))
                    {
                        throw new Exception("El código del tipo de documento tributario debe ser numérico, entero y menor a 32000");
                    }
                }
            }
        }

        public object TipoGuia
        {
            get
            {
                // The first read of an unset field stores DBNull.Value into it.
                if (_TipoGuia is null)
                    _TipoGuia = DBNull.Value;
                return _TipoGuia;
            }
            set
            {
                if (value is null)
                    _TipoGuia = DBNull.Value;
                else if (value.ToString().Equals("null") | value == DBNull.Value)
                    _TipoGuia = DBNull.Value;
                else if (permiteValoresVacios & value.ToString() == string.Empty)
                    _TipoGuia = DBNull.Value;
                else
                {
                    // With permiteValoresVacios false an empty string reaches this throw; with
                    // true it was already cleared above.
                    if (!permiteValoresVacios & value.ToString() == string.Empty)
                        throw new Exception("El tipo de guía no puede estar vacío.");
                    try { value = Tipos.GetValueFromDescription<Tipos.TipoGuia>(value.ToString()); }
                    catch { }
                    // Here IsDefined tests the text as a member name. A boxed Tipos.TipoGuia
                    // member passes by its name and is turned into its numeric code string.
                    if (Enum.IsDefined(typeof(Tipos.TipoGuia), value.ToString()))
                        value = ((int)(Tipos.TipoGuia)value).ToString();
                    else
                    {          
                        if (int.TryParse(value.ToString(), out int codigo)) {
                            if (!Enum.IsDefined(typeof(Tipos.TipoGuia), ((Tipos.TipoGuia)codigo).ToString()))
                                throw new Exception("El tipo de guia no corresponde a ninguno de los códigos disponibles");
                        }
                        else
                            throw new Exception("El valor de El tipo de guia proporcionado no es numérico");
                    }
                    int longInt = 5;
                    Int16 num = 0;
                    // After the membership test the code is parsed again as Int16, so it is stored
                    // as an int.
                    if (!Int16.TryParse(value.ToString().Trim(), out num))
                        throw new Exception("El tipo de guía debe ser numérico, entero y menor a 32000");
                    if (num < 0)
                        throw new Exception("El tipo de guía no debe ser menor que cero.");
                    if (num.ToString().Length > longInt)
                        throw new Exception("El tipo de guía no puede tener más de " + longInt.ToString() + " dígitos.");
                    _TipoGuia = (int)num;
                }
            }
        }
        public object Mes
        {
            get
            {
                if (_Mes is null) 
                    return DBNull.Value;
                else
                    return _Mes;
            }

            set
            {
                // Mes accepts any integer from 0 to 99, since only two digits are checked and no
                // month range is applied. "13" is stored, "100" fails the length check and "-1"
                // fails the sign check.
                int longInt = 2;
                if (value is null)
                    _Mes = DBNull.Value;
                else if (value.ToString().Equals("null") | value == DBNull.Value)
                    _Mes = DBNull.Value;
                else if (permiteValoresVacios & value.ToString() == string.Empty)
                    _Mes = DBNull.Value;
                else
                {
                    if (!permiteValoresVacios & value.ToString().Equals(string.Empty))
                        throw new Exception("El mes no puede estar vacío.");
                    Int16 num = 0;
                    if (!Int16.TryParse(value.ToString().Trim(), out num))
                        throw new Exception("El mes debe ser numérico, entero y menor a 32000");
                    if (num < 0)
                        throw new Exception("El mes no debe ser menor que cero.");
                    if (num.ToString().Length > longInt)
                        throw new Exception("El mes no puede tener más de " + longInt.ToString() + " dígitos.");
                    _Mes = (int)num;
                }
            }
        }

        public object Anio
        {
            get
            {
                // Like TipoGuia, this getter stores DBNull.Value into the field on first read,
                // whereas Mes returns it without storing.
                if (_Anio is null)
                    _Anio = DBNull.Value;
                return _Anio;
            }

            set
            {
                // Anio accepts 0 to 9999. "10000" parses as Int16 but fails the four-digit check,
                // while "40000" overflows Int16 and gets the numeric message.
                int longInt = 4;
                if (value is null)
                    _Anio = DBNull.Value;
                else if (value.ToString().Equals("null") | value == DBNull.Value)
                    _Anio = DBNull.Value;
                else if (permiteValoresVacios & value.ToString() == string.Empty)
                    _Anio = DBNull.Value;
                else
                {
                    if (!permiteValoresVacios & value.ToString() == string.Empty)
                        throw new Exception("El año no puede estar vacío.");

                    Int16 num = 0;
                    if (!Int16.TryParse(value.ToString().Trim(), out num))
                        throw new Exception("El año debe ser numérico, entero y menor a 32000");
                    if (num < 0)
                        throw new Exception("El año no debe ser menor que cero.");
                    if (num.ToString().Length > longInt)
                        throw new Exception("El año no puede tener más de " + longInt.ToString() + " dígitos.");
                    _Anio = (int)num;
                }
            }
        }
    }
}
