/*
 * Holds the three keys that tie a client to a consumption point and a commercial condition, each
 * kept as an object that reads back as DBNull.Value when unset. Each setter passes the incoming
 * value to a new Obj_Cliente, Obj_PuntoConsumo or Obj_CondicionesComerciales and keeps what that
 * object's property returns, so validation and normalisation happen in those classes.
 */
using System;

namespace Obj_Produccion
{
    public class Obj_CondicionesCliente
    {
        private object _CodPunto, _CodCondicion, _CodCliente;

        #region Subs
            public object CodCliente
            {
                get { if (_CodCliente == null) _CodCliente = DBNull.Value; return _CodCliente; }
                set
                {
                    if (value == null) _CodCliente = DBNull.Value;
                    else if (value.ToString().Equals("null") || value == DBNull.Value) _CodCliente = DBNull.Value;
                    else if (value.ToString() == string.Empty) _CodCliente = DBNull.Value;
                    else
                    {
                        // Only non-empty input reaches this point, and any exception from the
                        // temporary object goes to the caller.
                        Obj_Cliente obj = new Obj_Cliente();
                        obj.CodCliente = value;
                        _CodCliente = obj.CodCliente;
                    }
                }
            }

            public object CodPunto
            {
                get { if (_CodPunto == null) _CodPunto = DBNull.Value; return _CodPunto; }
                set
                {
                    // The default constructor leaves empty values disallowed, so an empty string
                    // throws there instead of becoming DBNull.
                    Obj_PuntoConsumo obj = new Obj_PuntoConsumo();
                    obj.CodPunto = value;
                    _CodPunto = obj.CodPunto;
                }
            }

            public object CodCondicion
            {
                get { if (_CodCondicion == null) _CodCondicion = DBNull.Value; return _CodCondicion; }
                set
                {
                    // Text such as "0042" comes back as the long 42.
                    Obj_CondicionesComerciales obj = new Obj_CondicionesComerciales();
                    obj.CodCondicion = value;
                    _CodCondicion = obj.CodCondicion;
                }
            }
        #endregion
    }
}
