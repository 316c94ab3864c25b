/*
 * Validates a consumption point's fields as they are assigned. Numeric codes become ints, text is
 * length-checked and stored trimmed, flags are parsed with bool.Parse, and unset values read back
 * as DBNull.Value, or false for Retiro. Obj_CondicionesCliente sends its CodPunto through this
 * class using the default constructor. Only CodPunto consults permiteValoresVacios; the other
 * setters each handle blank text in a fixed way. Some setters throw a plain Exception and others a
 * Util.S_Excepcion.
 */
using System;

namespace Obj_Produccion
{
    public class Obj_PuntoConsumo
    {
        private object NOMBRE, DIRECCION, COMUNA, OBSERVACION, VIGENTE, _CodPunto, _IDPuntoCliente, _Retiro, _DiasMargenVencimientoConsumo;
		private bool permiteValoresVacios = false;
		
		public Obj_PuntoConsumo() { } // Vacío por defecto permite ingreso de valores nulos
		public Obj_PuntoConsumo(bool permiteValoresVacios) { this.permiteValoresVacios = permiteValoresVacios; }

        public object CodPunto
        {
            get { if (_CodPunto == null) _CodPunto = DBNull.Value; return _CodPunto; }
            set
            {
                int maximoPermitido = 5;
                // Null, DBNull and the exact text "null" clear the code. The | and & operators
                // evaluate both sides, and value is non-null on each of these branches.
                if (value == null) _CodPunto = DBNull.Value;
				else if (value.ToString().Equals("null") | value == DBNull.Value) _CodPunto = DBNull.Value;
				else if (permiteValoresVacios & value.ToString() == string.Empty) _CodPunto = DBNull.Value;
				else
                {
	                // The empty check uses the untrimmed text, so "  " passes it and is then
	                // refused by the numeric parse.
	                if (!permiteValoresVacios & value.ToString() == string.Empty) throw new Exception("El código del punto de consumo no puede estar vacío.");
	                
	                Int16 aux;
	                // Int16.TryParse limits input to -32768..32767. For example, " 12 " becomes
	                // 12, while "40000" fails with the numeric message.
	                if (!Int16.TryParse(value.ToString().Trim(), out aux)) throw new Exception("El código del punto de consumo debe ser numérico, entero y menor a 32000");
	                if (aux < 0) throw new Exception("El código del punto de consumo no debe ser menor que cero.");
	                if (aux.ToString().Length > maximoPermitido) throw new Exception("El código del punto de consumo no puede tener más de " + maximoPermitido.ToString() + " dígitos.");
	                // The code is stored widened to int, not as Int16.
	                _CodPunto = (int)aux;
                }
            }
        }
		
        public object NombrePunto
        {
            get
            {
                if (NOMBRE == null) return DBNull.Value;
                else return NOMBRE;
            }
            set
            {
                // An empty name is rejected, while null and the literal "null" become DBNull.
                if (value != null && value.Equals("")) throw new Util.S_Excepcion("E", "El nombre del punto de consumo no debe estar vacío");
                else if (value == null || value.Equals("null")) NOMBRE = DBNull.Value;
                else
                {
                    // The length is counted before trimming, and the stored name is trimmed.
                    if (value.ToString().Length > 100)
                        throw new Util.S_Excepcion("E", "El nombre del punto de consumo no puede tener más de 100 carácteres");
                    else
                        NOMBRE = value.ToString().Trim();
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
				if (value == null || value.Equals("")) DIRECCION = DBNull.Value;
                else
                {
                    if (value.ToString().Length > 100)
                        throw new Util.S_Excepcion("E", "La dirección del punto de consumo no puede tener más de 100 carácteres");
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
				if (value == null || value.Equals("")) COMUNA = DBNull.Value;
                else
                {
                    if (value.ToString().Length > 50)
                        throw new Util.S_Excepcion("E", "La comuna del punto de consumo no debe tener más de 50 carácteres");
                    else
                        COMUNA = value.ToString().Trim();
                }
            }
         }

        public object Retiro
        {
            // An unset indicator reads as false.
            get { if (_Retiro == null) _Retiro = false; return _Retiro; }
            set
            {
                // DBNull.Value.ToString() is empty, so DBNull also takes the false branch. Any
                // other text must be "true" or "false" in any case.
                if (value == null) _Retiro = false;
                else if (value.ToString() == string.Empty) _Retiro = false;
				else
                {
                    try { _Retiro = bool.Parse(value.ToString()); }
                    catch { throw new Exception("El formato de El indicador de retiro es incorrecto."); }
                }
            }
        }		

        public object IDPuntoCliente
        {
            get { if (_IDPuntoCliente == null) _IDPuntoCliente = DBNull.Value; return _IDPuntoCliente; }
            set
            {
                int maximoPermitido = 50;
                // Null, DBNull, the exact text "null" and empty text all clear the ID. Other text,
                // up to 50 characters counted before trimming, is stored trimmed.
                if (value == null) _IDPuntoCliente = DBNull.Value;
				else if (value.ToString().Equals("null") | value == DBNull.Value) _IDPuntoCliente = DBNull.Value;
				else if (value.ToString() == string.Empty) _IDPuntoCliente = DBNull.Value;
				else
                {
					if (value.ToString().Length > maximoPermitido) throw new Exception("El ID que el cliente le asigna al punto de consumo no puede tener más de " + maximoPermitido.ToString() + " carácteres");
					_IDPuntoCliente = value.ToString().Trim();
                }
            }
        }		

        public object DiasMargenVencimientoConsumo
        {
            get { if (_DiasMargenVencimientoConsumo == null) _DiasMargenVencimientoConsumo = DBNull.Value; return _DiasMargenVencimientoConsumo; }
            set
            {
                int maximoPermitido = 5;
                if (value == null) _DiasMargenVencimientoConsumo = DBNull.Value;
				else if (value.ToString().Equals("null") || value == DBNull.Value) _DiasMargenVencimientoConsumo = DBNull.Value;
				else if (value.ToString() == string.Empty || value.ToString() == "0") _DiasMargenVencimientoConsumo = DBNull.Value;
				else
                {
	                Int16 result;
	                // Int16 bounds apply, so the margin must be 1 to 32767 days; "15" is stored as
	                // the int 15.
	                if (!Int16.TryParse(value.ToString().Trim(), out result)) throw new Exception("Los dias de margen entre el vencimiento y el consumo debe ser numérico, entero y menor a 32000");
	                if (result < 0) throw new Exception("Los dias de margen entre el vencimiento y el consumo no debe ser menor que cero.");
	                if (result.ToString().Length > maximoPermitido) throw new Exception("Los dias de margen entre el vencimiento y el consumo no puede tener más de " + maximoPermitido.ToString() + " dígitos.");
	                _DiasMargenVencimientoConsumo = (int)result;
                }
            }
        }

        public object Observacion
        {
            get
            {
                if (OBSERVACION == null) return DBNull.Value;
                else return OBSERVACION;
                }
            set
            {
                int maximoPermitido = 200;
                // Null, DBNull, the exact text "null" and empty text clear the note. Other text,
                // up to 200 characters counted before trimming, is stored trimmed.
                if (value == null) OBSERVACION  = DBNull.Value;
				else if (value.Equals("null") | value == DBNull.Value) OBSERVACION = DBNull.Value;
                else if (value.Equals("")) OBSERVACION = DBNull.Value;
                else
                {
                    if (value.ToString().Length > maximoPermitido)
                        throw new Util.S_Excepcion("E", "La observación no puede tener más de " + maximoPermitido.ToString() + " carácteres");
                    else
                        OBSERVACION = value.ToString().Trim();
                    }
            }
        }

        public object Vigente
        {
            get
            {
                if (VIGENTE == null) return DBNull.Value;
                else return VIGENTE;
                }
            set
            {
                // Unlike Retiro, null and DBNull leave Vigente as DBNull. Any text bool.Parse
                // refuses becomes an S_Excepcion.
                if (value == null || value == DBNull.Value) VIGENTE = DBNull.Value;
                else
                {
                    try { VIGENTE = bool.Parse(value.ToString()); }
                    catch { throw new Util.S_Excepcion("E", "El formato de la vigencia es incorrecto."); }
                    }
                }
            }
        }
}
