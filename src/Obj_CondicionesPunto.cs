using System;
using System.Windows.Forms;
using Util;

namespace Obj_Produccion
{
    public class Obj_CondicionesPunto
    {
        private Object _CodPunto;
        /// <summary>
        /// Propiedad que obtiene o asigna el Codigo de Punto en la tabla tbl_CondicionesPunto
        /// </summary>
        public Object CodPunto
        {
            get
            {
                // An unset code is returned as DBNull.Value, so the value can go straight into a
                // query parameter.
                if (_CodPunto == null)
                    _CodPunto = System.DBNull.Value;
                return _CodPunto;
            }
            set
            {
                // The value passes through an Obj_PuntoConsumo so its own CodPunto setter handles
                // it; what that setter returns is stored here.
                Obj_PuntoConsumo CodPto = new Obj_PuntoConsumo();
                CodPto.CodPunto = value;
                _CodPunto = CodPto.CodPunto;
            }
        }

        private Object _CodCondicion;
        /// <summary>
        /// Propiedad que obtiene o asigna el Codigo de Condición en la tabla tbl_CondicionesPunto
        /// </summary>
        public Object CodCondicion
        {
            get
            {
                if (_CodCondicion == null)
                    _CodCondicion = System.DBNull.Value;
                return _CodCondicion;
            }
            set
            {
                // The value is routed through Obj_CondicionesComerciales, and whatever its
                // CodCondicion returns is what gets stored.
                Obj_CondicionesComerciales CodCond = new Obj_CondicionesComerciales();
                CodCond.CodCondicion = value;
                _CodCondicion = CodCond.CodCondicion;
            }
        }
    }
}
