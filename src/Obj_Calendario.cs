/*
 * Holds one or more non-working days: an optional description, a from date and a to date, and a
 * flag that marks the date as important. Description and date errors are raised as S_Excepcion
 * with "E", while the flag's format error is a plain Exception. Getters return DBNull.Value while
 * unset, except Importante, which defaults to false.
 */
using System;
using Util;

namespace Obj_Produccion
{
    /// <summary>
    /// Almacena la información de un día o días en que la empresa no trabaja
    /// </summary>
    public class Obj_Calendario
    {
        #region Atributos

        object DESCRIPCION;
        public object Descripcion
        {
            get
            {
                if (DESCRIPCION == null)
                    return DBNull.Value;
                else
                    return DESCRIPCION;
            }
            set
            {
                // A null or empty description clears the value.
                if (value == null || value.Equals("")) DESCRIPCION = DBNull.Value;
                else
                {
                    // Length is counted before trimming. Text of only spaces passes, and so does
                    // DBNull.Value, since it does not equal ""; both are stored as an empty
                    // string, not as DBNull.Value.
                    if (value.ToString().Length > 100) throw new S_Excepcion("E", "La descripción de la fecha inhábil no puede tener más de 100 carácteres");
                    DESCRIPCION = value.ToString().Trim();
                }
            }
        }

        object FECHA_DESDE;
        public object FechaDesde
        {
            get
            {
                if (FECHA_DESDE == null)
                    return DBNull.Value;
                else
                    return FECHA_DESDE;
            }
            // A null value makes value.Equals throw NullReferenceException outside the try, so it
            // reaches the caller without the S_Excepcion message.
            set
            {
                // Unlike the other classes, DBNull or "null" is not accepted and fails in
                // the date parse with the format message.
                if (value.Equals("")) throw new S_Excepcion("E", "Debe seleccionar una fecha inhábil.");

                try
                {
                    FECHA_DESDE = Util.Utilidades.LeerFecha(value);
                }
                catch
                {
                    throw new S_Excepcion("E", "La fecha inhábil debe estar en formato dd-mm-aaaa");
                }
            }
        }

        object FECHA_HASTA;
        public object FechaHasta
        {
            get
            {
                if (FECHA_HASTA == null)
                    return DBNull.Value;
                else
                    return FECHA_HASTA;
            }
            set
            {
                // Same rules and messages as FechaDesde, so the error text does not say which of
                // the two dates failed.
                if (value.Equals("")) throw new S_Excepcion("E", "Debe seleccionar una fecha inhábil.");

                try
                {
                    FECHA_HASTA = Util.Utilidades.LeerFecha(value);
                }
                catch
                {
                    throw new S_Excepcion("E", "La fecha inhábil debe estar en formato dd-mm-aaaa");
                }
            }
        }

        object _Importante;
        public object Importante
        {
            get
            {
                // The getter stores false on first read, so an unset flag reads as false and never
                // as DBNull.Value.
                if (_Importante == null) _Importante = false;
                return _Importante;
            }
            set
            {
                if (value == null) _Importante = false;
                else if (value.ToString() == string.Empty)
                    _Importante = false;
                else
                {
                    try
                    {
                        // Null and empty text already mean false above; any other text must be
                        // "true" or "false" in any case.
                        _Importante = bool.Parse(value.ToString());
                    }
                    catch
                    {
                        throw new Exception("El formato de la condición de fecha importante es incorrecto.");
                    }
                }
            }
        }
        #endregion

        public Obj_Calendario() { }
    }
}
