/*
 * Holds configuration values for the whole process in static fields, filled from a parameter
 * table. setParametros must run before the getters return loaded values. Until then the decimals
 * read 0 and the sales manager's email reads as an empty string. Rows are matched on the PARAMETRO
 * column, and their value is taken from VALOR_NUMERICO or VALOR_TEXTO.
 */
using System;
using System.Data;

namespace Obj_Produccion
{
    public static class Obj_Parametros
    {
        private static decimal _Iva;

        public static decimal Iva
        {
            get { return _Iva; }
        }

        private static string _CorreoJefeVentas;

        public static string CorreoJefeVentas
        {
            get
            {
                // An email that was never loaded reads as an empty string rather than null.
                if (_CorreoJefeVentas == null) return string.Empty;
                return _CorreoJefeVentas;
            }
        }

        private static decimal _FactorVidaUtil;

        public static decimal FactorVidaUtil
        {
            get
            {
                return _FactorVidaUtil;
            }
        }

        private static decimal _DiaPickingRefrigerado;

        public static decimal DiaPickingRefrigerado
        {
            get
            {
                return _DiaPickingRefrigerado;
            }
        }

        private static decimal _DiaPickingCongelado;

        public static decimal DiaPickingCongelado
        {
            get
            {
                return _DiaPickingCongelado;
            }
        }

        /// <summary>
        /// Later rows with the same parameter name overwrite earlier ones. If an exception occurs,
        /// the empty catch ends the loop: values from earlier rows stay set and later rows are not
        /// read.
        /// </summary>
        public static void setParametros(System.Data.DataTable param)
        {
            try
            {
                foreach (System.Data.DataRow row in param.Rows)
                {
                    // IVA and the email are matched ignoring case through ToUpper. The three rows
                    // below need an exact-case match.
                    if (row["PARAMETRO"].ToString().ToUpper() == "IVA")
                        _Iva = (decimal)row["VALOR_NUMERICO"];

                    if (row["PARAMETRO"].ToString().ToUpper() == "CORREO JEFE VENTAS")
                        _CorreoJefeVentas = row["VALOR_TEXTO"].ToString();

                    // Vida util al despacho, Dia Picking Refrigerado and Dia Picking Congelado
                    // must match exactly, in case and spacing, or their fields stay at 0.
                    if (row["PARAMETRO"].ToString() == "Vida util al despacho") _FactorVidaUtil = (decimal)row["VALOR_NUMERICO"];
                    if (row["PARAMETRO"].ToString() == "Dia Picking Refrigerado") _DiaPickingRefrigerado = (decimal)row["VALOR_NUMERICO"];
                    if (row["PARAMETRO"].ToString() == "Dia Picking Congelado") _DiaPickingCongelado = (decimal)row["VALOR_NUMERICO"];
                }
            }
            catch { }
        }
    }
}
