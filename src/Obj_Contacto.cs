/*
 * Validates a contact's code, name, address, phones, fax, email and Vigente flag as they are
 * assigned, keeping each as an object. Getters return DBNull.Value while a field is still null but
 * do not store it. Text setters check length and keep the trimmed string. Errors are raised as
 * Util.S_Excepcion with "E" and a Spanish message, except the Vigente parse failure, which escapes
 * as the exception bool.Parse throws.
 */
using System;

namespace Obj_Produccion
{
    public class Obj_Contacto
    {
        private object COD_CONTACTO, NOMBRE_CONTACTO, DIRECCION, COMUNA, TELEFONO1, TELEFONO2, FAX, EMAIL, VIGENTE;

        #region "Sub Procedures"
        public object CodContacto
        {
            get
            {
                if (COD_CONTACTO == null)
                    return DBNull.Value;
                else
                    return COD_CONTACTO;
            }
            set
            {
                // Only the empty string is rejected. The exact lowercase text "null" clears the
                // code to DBNull.
                if (value.Equals(""))
                    throw new Util.S_Excepcion("E", "El código del contacto no debe estar vacío");
                else if (value.Equals("null"))
                    COD_CONTACTO = DBNull.Value;
                else
                {
                    // The 6-character limit applies to the raw text before parsing. So "0000042"
                    // is refused although it is 42, and "-12345" passes this check only to fail
                    // the sign check.
                    if (value.ToString().Length > 6)
                        throw new Util.S_Excepcion("E", "El código del contacto no puede tener más de 6 dígitos");
                    else
                    {
                        try
                        {
                            // The code is stored as the text of the parsed int, so "0042" is
                            // stored as "42".
                            int aux = int.Parse(value.ToString());
                            if (aux < 0)
                                throw new Util.S_Excepcion("E", "El código del contacto no debe ser menor que cero");
                            else
                                COD_CONTACTO = aux.ToString();
                        }
                        catch (Util.S_Excepcion)
                        {
                            // The sign error is already an S_Excepcion and is rethrown as is. The
                            // filter below keeps it out of the generic handler, which turns parse
                            // failures into the numeric message.
                            throw;
                        }
                        catch (Exception ex) when (!(ex is Util.S_Excepcion))
                        {
                            throw new Util.S_Excepcion("E", "El código del contacto debe ser numérico");
                        }
                    }
                }
            }
        }
        public object NombreContacto
        {
            get
            {
                if (NOMBRE_CONTACTO == null)
                    return DBNull.Value;
                else
                    return NOMBRE_CONTACTO;
            }
            set
            {
                // Unlike CodContacto, the text "null" gets no special handling here and is stored
                // as a name.
                if (value.Equals(""))
                    throw new Util.S_Excepcion("E", "El nombre del contacto no debe estar vacío");
                else
                {
                    // The limit is measured before trimming, so surrounding spaces count toward
                    // the 100 characters even though the stored value is trimmed.
                    if (value.ToString().Length > 100)
                        throw new Util.S_Excepcion("E", "El nombre del contacto no puede tener más de 100 carácteres");
                    else
                        NOMBRE_CONTACTO = value.ToString().Trim();
                }
            }
        }

        public object Direccion
        {
            get
            {
                if (DIRECCION == null) return DBNull.Value;
                else return DIRECCION;
            }
            set
            {
				// 20150305 - Asignar nulo si es que viene un atributo vacio
				if (value.Equals("")) DIRECCION = DBNull.Value;
                else
                {
                    // As with the name, the length is checked on the untrimmed text, and the
                    // trimmed text is stored.
                    if (value.ToString().Length > 100)
                        throw new Util.S_Excepcion("E", "La dirección del contacto no puede tener más de 100 carácteres");
                    else
                        DIRECCION = value.ToString().Trim();
                }
            }
        }

        public object Comuna
        {
            get
            {
                if (COMUNA == null) return DBNull.Value;
                else return COMUNA;
            }
            set
            {
				// 20150305 - Asignar nulo si es que viene un atributo vacio
				if (value.Equals("")) COMUNA = DBNull.Value;
                else
                {
                    // Comuna allows 50 characters, counted before trimming.
                    if (value.ToString().Length > 50)
                        throw new Util.S_Excepcion("E", "La comuna del contacto no debe tener más de 50 carácteres");
                    else
                        COMUNA = value.ToString().Trim();
                }
            }
        }

        public object Telefono1
        {
            get
            {
                if (TELEFONO1 == null) return DBNull.Value;
                else return TELEFONO1;
            }
            set
            {
				// 20150305 - Asignar nulo si es que viene un atributo vacio
				if (value.Equals("")) TELEFONO1 = DBNull.Value;
                else
                {
                    // Telefono1, Telefono2 and Fax share the same 20-character limit on untrimmed
                    // text.
                    if (value.ToString().Length > 20)
                        throw new Util.S_Excepcion("E", "El teléfono1 del contacto no debe tener más de 20 carácteres");
                    else
                        TELEFONO1 = value.ToString().Trim();
                }
            }
        }

        public object Telefono2
        {
            get
            {
                if (TELEFONO2 == null) return DBNull.Value;
                else return TELEFONO2;
            }
            set
            {
				// 20150305 - Asignar nulo si es que viene un atributo vacio
				if (value.Equals("")) TELEFONO2 = DBNull.Value;
                else
                {
                    if (value.ToString().Length > 20)
                        throw new Util.S_Excepcion("E", "El teléfono2 del contacto no debe tener más de 20 carácteres");
                    else
                        TELEFONO2 = value.ToString().Trim();
                }
            }
        }

        public object Fax
        {
            get
            {
                if (FAX == null) return DBNull.Value;
                else return FAX;
            }
            set
            {
				// 20150305 - Asignar nulo si es que viene un atributo vacio
				if (value.Equals("")) FAX = DBNull.Value;
                else
                {
                    if (value.ToString().Length > 20)
                        throw new Util.S_Excepcion("E", "El fax del contacto no debe tener más de 20 carácteres");
                    else
                        FAX = value.ToString().Trim();
                }
            }
        }

        public object Email
        {
            get
            {
                if (EMAIL == null) return DBNull.Value;
                else return EMAIL;
            }
            set
            {
				// 20150305 - Asignar nulo si es que viene un atributo vacio
				if (value.Equals("")) EMAIL = DBNull.Value;
                else
                {
                    // The email text is not checked for format, only for a length of up to 100
                    // characters.
                    if (value.ToString().Length > 100)
                        throw new Util.S_Excepcion("E", "El email del contacto no debe tener más de 100 carácteres");
                    else
                        EMAIL = value.ToString().Trim();
                }
            }
        }

        public object Vigente
        {
            get
            {
                if (VIGENTE == null)
                    return DBNull.Value;
                else
                    return VIGENTE;
            }
            set
            {
                // bool.Parse takes "true" or "false" in any case, so the stored value is a boxed
                // bool. Other text throws FormatException directly.
                VIGENTE = bool.Parse(value.ToString());
            }
        }
        #endregion
    }
}
