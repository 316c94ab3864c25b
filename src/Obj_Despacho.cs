/*
 * Holds a despacho record: its code, point code, date, TipoDespacho value, Vigente flag and
 * packing lists. Each setter turns null, DBNull.Value or the word "null" into DBNull.Value and
 * throws a plain Exception with a Spanish message for input it cannot accept. Getters replace an
 * unset field with DBNull.Value, or with false for Vigente, the first time it is read. CodPunto is
 * validated by handing it to Obj_PuntoConsumo. TipoDespacho is resolved against the enum imported
 * from Listados by number, member name or Description text.
 */
using static Obj_Produccion.Listados;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace Obj_Produccion
{
    public class Obj_Despacho
    {
        private object _CodDespacho;
        private object _CodPunto;
        private object _FechaDespacho;
        private object _Vigente;
        private object _TipoDespacho;

        public object CodDespacho
        {
            get
            {
                if (_CodDespacho is null)
                    _CodDespacho = DBNull.Value;
                return _CodDespacho;
            }

            set
            {
                // Up to 18 digits fit in a long. "0042" is trimmed, parsed and stored as the long
                // 42, while "-3" fails the sign check.
                int longInt = 18;
                if (value is null)
                    _CodDespacho = DBNull.Value;
                else if (value.ToString().Equals("null") || value == DBNull.Value)
                    _CodDespacho = DBNull.Value;
                else
                {
                    if (value.ToString() == string.Empty)
                        throw new Exception("El código del despacho no puede estar vacío.");
                    long num = 0;
                    if (!long.TryParse(value.ToString().Trim(), out num))
                        throw new Exception("El código del despacho debe ser numérico y entero.");
                    if (num < 0)
                        throw new Exception("El código del despacho no debe ser menor que cero.");
                    if (num.ToString().Length > longInt)
                        throw new Exception("El código del despacho no puede tener más de " + longInt.ToString() + " dígitos.");
                    _CodDespacho = num;
                }
            }
        }

        public object CodPunto
        {
            get
            {
                if (_CodPunto is null)
                    _CodPunto = DBNull.Value;
                return _CodPunto;
            }

            set
            {
                // A temporary Obj_PuntoConsumo applies its own CodPunto rules. Its exceptions
                // propagate unchanged, and the normalized value it reports back is what gets
                // stored.
                Obj_PuntoConsumo p = new Obj_PuntoConsumo();
                p.CodPunto = value;
                _CodPunto = p.CodPunto;
            }
        }

        public object FechaDespacho
        {
            get
            {
                if (_FechaDespacho is null)
                    _FechaDespacho = DBNull.Value;
                return _FechaDespacho;
            }

            set
            {
                if (value is null)
                    _FechaDespacho = DBNull.Value;
                else if (value.ToString().Equals("null") || value == DBNull.Value)
                    _FechaDespacho = DBNull.Value;
                else
                {
                    // Empty text throws here, while null, DBNull.Value and "null" clear the date
                    // above.
                    if (value.ToString() == string.Empty)
                        throw new Exception("La fecha de despacho no puede estar vacía.");
                    // Text typed dd-mm-aaaa is read day first whatever the machine's settings.
                    try { _FechaDespacho = Util.Utilidades.LeerFecha(value); }
                    catch { throw new Exception("La fecha de despacho debe estar en formato dd-mm-aaaa"); }
                }
            }
        }

        public object TipoDespacho
        {
            get
            {
                if (_TipoDespacho is null)
                    _TipoDespacho = DBNull.Value;
                return _TipoDespacho;
            }

            set
            {
                string mensajeVacio = "El tipo de numeración de pallets no puede estar vacío.";
                string mensajeErroneo = "El tipo de numeración de pallets no es un valor válido para la lista disponible.";

                // Here "null" matches in any case, so "NULL" also clears the value.
                // Whitespace-only input trims to empty and throws the empty message.
                if (value is null || value == DBNull.Value || value.ToString().Equals("null", StringComparison.OrdinalIgnoreCase))
                    _TipoDespacho = DBNull.Value;
                else
                {
                    if (value.ToString().Trim() == string.Empty)
                        throw new Exception(mensajeVacio);

                    try
                    {
                        string input = value.ToString().Trim();

                        // Aceptar que llegue directamente el enum
                        if (value is TipoDespacho enumDirecto)
                        {
                            _TipoDespacho = enumDirecto;
                        }
                        else
                        {
                            // Matches are tried in order: integer code, then member name ignoring
                            // case, then Description text ignoring case. The first match wins, so
                            // a Description equal to another member's name never takes effect.
                            object tipoEnvioEncontrado = null;

                            // Intentar parsear a entero y con él el enum.
                            if (int.TryParse(input, out int parsedInt))
                            {
                                // IsDefined guards the conversion, so a number that is not a
                                // member code falls through to the name searches. There it matches
                                // only a member whose name or Description is that same text.
                                if (Enum.IsDefined(typeof(TipoDespacho), parsedInt))
                                    tipoEnvioEncontrado = Enum.ToObject(typeof(TipoDespacho), parsedInt);
                            }

                            // Intentar parsear texto exacto de enum
                            if (tipoEnvioEncontrado == null)
                            {
                                foreach (TipoDespacho tipoEnvio in Enum.GetValues(typeof(TipoDespacho)))
                                {
                                    if (string.Equals(tipoEnvio.ToString(), input, StringComparison.OrdinalIgnoreCase))
                                    {
                                        tipoEnvioEncontrado = tipoEnvio;
                                        break;
                                    }
                                }
                            }

                            // Intentar parsear con el atributo Description
                            if (tipoEnvioEncontrado == null)
                            {
                                foreach (TipoDespacho tipoEnvio in Enum.GetValues(typeof(TipoDespacho)))
                                {
                                    // Each member's field is looked up by name to read its
                                    // DescriptionAttribute; members without one are skipped.
                                    FieldInfo campo = typeof(TipoDespacho).GetField(tipoEnvio.ToString());
                                    if (campo != null)
                                    {
                                        DescriptionAttribute formerlyKnownAs = (DescriptionAttribute)Attribute.GetCustomAttribute(campo, typeof(DescriptionAttribute));
                                        if (formerlyKnownAs != null && string.Equals(formerlyKnownAs.Description, input, StringComparison.OrdinalIgnoreCase))
                                        {
                                            tipoEnvioEncontrado = tipoEnvio;
                                            break;
                                        }
                                    }
                                }
                            }

                            // A match is stored as the TipoDespacho enum value itself, not as its
                            // number.
                            if (tipoEnvioEncontrado != null)
                                _TipoDespacho = (TipoDespacho)tipoEnvioEncontrado;
                            else
                                throw new Exception(mensajeErroneo);
                        }
                    }
                    catch (Exception ex)
                    {
                        // The messages produced here are rethrown as they are. Any other failure,
                        // such as an exception from the enum helpers, is reported with the
                        // invalid-value message.
                        if (ex.Message == mensajeErroneo || ex.Message == mensajeVacio)
                            throw;

                        throw new Exception(mensajeErroneo);
                    }
                }
            }
        }

        public object Vigente
        {
            get
            {
                // An unset Vigente reads as false rather than DBNull, and the first read stores
                // that false.
                if (_Vigente is null)
                    _Vigente = false;
                return _Vigente;
            }

            set
            {
                // Null and empty text both mean false. Anything else must be text bool.Parse
                // accepts, such as "True" or " false ", or the format message is thrown.
                if (value is null)
                    _Vigente = false;
                else if (value.ToString() == string.Empty)
                    _Vigente = false;
                else
                {
                    try { _Vigente = bool.Parse(value.ToString()); }
                    catch { throw new Exception("El formato de la vigencia del despacho es incorrecto."); }
                }
            }
        }

        /// <summary>
        /// The list starts empty so callers can add packing lists without a null check. The
        /// property can still be replaced, including with null.
        /// </summary>
        public List<Obj_PackingList> PackingList { get; set; } = new List<Obj_PackingList>();
    }
}
