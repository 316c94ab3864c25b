/*
 * Holds one tax or withholding line of an invoice as object properties whose setters validate
 * input and store converted values. As in the discount class, null, DBNull or "null" becomes
 * DBNull.Value, getters replace an unset field with DBNull.Value, and invalid input throws an
 * Exception with a Spanish message. The tax type is a small non-negative integer and the
 * description is a bounded string. The rate is a decimal read after normalizing the separator to
 * the current culture, and the amount must be a whole number.
 */
using System;
using dte;
using System.Text.RegularExpressions;

namespace Obj_Produccion
{
	public class Obj_Factura_ImpuestosRetenciones
	{
		#region Definisiones de variables

		
		 /// <summary>
		 /// Starts as DBNull.Value, so this getter needs no null check.
		 /// </summary>
		 object _CodFactura = System.DBNull.Value;
		object _TipoImpuesto;			
		object _DescripcionImpuesto;			
		object _TasaImpuesto;			
		object _MontoImpuesto;			
        /// <summary>
        /// Taken from the culture current when the instance is created; TasaImpuesto rewrites '.'
        /// and ',' to it.
        /// </summary>
        string separador = System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator;
        #endregion
		#region Definiciones de las propiedades

		/// <summary>
		/// (Campo Obligatorio)
		/// (Valor Mínimo 1)
		/// (Valor Máximo 18.446.744.073.709.551.615)
		/// Identificador interno del registro.
		/// </summary>
		public object CodFactura
		{
			get {return _CodFactura;}
			set 
            {
                // Non-blank values are stored unchanged, with no numeric check.
                if (value == null || string.IsNullOrWhiteSpace(value.ToString()))
                    _CodFactura = System.DBNull.Value;
                else
                {
                    _CodFactura = value;
                }
            }
		} //Fin de Propiedad

		/// <summary>
		/// (Campo Obligatorio)
		/// (Valor Mínimo 1)
		/// (Valor Máximo 32.767)
		/// Tipo de impuesto o retención.
		/// </summary>
		public object TipoImpuesto
		{
			get 
			{
				if (_TipoImpuesto==null)
					_TipoImpuesto=System.DBNull.Value;
				return _TipoImpuesto; 
			}			
			set 
			{
				// Limits the type code to 3 digits, so after the checks below the accepted range
				// is 0..999.
				int maxCaracteres=3;
				if(value==null)
					_TipoImpuesto = System.DBNull.Value;
				else if (value.ToString().Equals("null") || value== System.DBNull.Value)
				{
					_TipoImpuesto = System.DBNull.Value;
				}
				else
				{					
					// Only the exact empty string gets this message; whitespace fails the parse
					// below instead.
					if(value.ToString()== string.Empty)
						throw new Exception("El tipo de impuesto no puede estar vacío.");

					short val=0;

					// Trimmed before parsing, so " 15 " becomes 15; decimals or values beyond the
					// Int16 range fail here.
					if (!Int16.TryParse(value.ToString().Trim(), out val))
						throw new Exception("El tipo de impuesto debe ser numérico, entero y menor a 32000");

					if(val<0)
						throw new Exception("El tipo de impuesto no debe ser menor que cero.");

					// "1000" parses but has 4 digits and is rejected.
					if(val.ToString().Length>maxCaracteres)
						throw new Exception("El tipo de impuesto no puede tener más de "+maxCaracteres +" dígitos.");
					
					// Stored boxed as int.
					_TipoImpuesto=(int)val;
				}
			}
		} //Fin de Propiedad

		/// <summary>
		/// (Campo Obligatorio)
		/// (Longitud Mínima 1)
		/// (Longitud Máxima 80)
		/// Descripción del impuesto o retención.
		/// </summary>
		public object DescripcionImpuesto
		{
			get 
			{
				if (_DescripcionImpuesto==null)
					_DescripcionImpuesto=System.DBNull.Value;
				return _DescripcionImpuesto; 
			}			
			set 
			{
				int maxCaracteres=80;
				
				if(value==null)
					_DescripcionImpuesto = System.DBNull.Value;
				else if (value.ToString().Equals("null") || value== System.DBNull.Value)
				{
					_DescripcionImpuesto = System.DBNull.Value;
				}
				else
				{					
					// The description is required: an empty string throws, unlike TasaImpuesto
					// where it clears the field.
					if(value.ToString()== string.Empty)
						throw new Exception("La descripción del impuesto o rentención no puede estar vacía.");
					
					// Length is measured before trimming, so surrounding spaces count toward the
					// 80-character limit.
					if(value.ToString().Length>maxCaracteres)
						throw new Exception("La descripción del impuesto o rentención no puede tener más de "+maxCaracteres +" carácteres");
					
					_DescripcionImpuesto = value.ToString().Trim();
				}
			} 
		} //Fin de Propiedad

		/// <summary>
		/// (Campo Obligatorio)
		/// (Valor Máximo 999,99)
		/// Tasa que un impuesto o retención se le aplica a cada ítem
		/// </summary>
		public object TasaImpuesto
		{
			get 
			{
				if (_TasaImpuesto==null)
					_TasaImpuesto=System.DBNull.Value;
				return _TasaImpuesto; 
			}			
			set 
			{
				int enteroCont = 0;
				int decimalesCont = 0;
				// Up to 3 integer digits and 2 decimals: "19,5" passes, "1000" and "19,555" do
				// not.
				int maxBytesReferencia=3;  
				int maxCaracteresDespuesDecimal=2;

				string maxBytesReferenciaMsj = "La tasa del impuesto o rentención no puede tener más de "+maxBytesReferencia.ToString()+" enteros.";
				string maxDecimaleserencia = "La tasa del impuesto o rentención no puede tener más de "+maxCaracteresDespuesDecimal.ToString()+" decimales";
				string mgsEntero = "La tasa del impuesto o rentención debe ser numérica.";
				string mgsNegativo ="La tasa del impuesto o rentención no puede ser menor que cero.";
				string signo=String.Empty;
				if(value==null)
					_TasaImpuesto = System.DBNull.Value;
				else if (value.ToString().Equals("null") || value== System.DBNull.Value)
				{
					_TasaImpuesto = System.DBNull.Value;
				}
				else if (value.ToString()== string.Empty)
					_TasaImpuesto = System.DBNull.Value;
				else
				{
					// All '-' characters are stripped before counting and the sign is restored
					// only for parsing.
					if(value.ToString().StartsWith("-"))
					{
						value =value.ToString().Replace("-", "");
						signo ="-";
					}
					//reemplazo en caso de que el valor llegue con otro separador
					value=Regex.Replace(value.ToString(), @"[.,]", separador);

					string [] splitValue=value.ToString().Split(separador.ToCharArray());

					if(splitValue.GetLength(0)>0)
						enteroCont =splitValue[0].Length;

					if(splitValue.GetLength(0)>1)
						decimalesCont =splitValue[1].Length;


					if (enteroCont>maxBytesReferencia)
						throw new Exception(maxBytesReferenciaMsj);

					if (decimalesCont>maxCaracteresDespuesDecimal)
						throw new Exception(maxDecimaleserencia); 

					try
					{
						// Parsed with the current culture; a negative result throws the
						// negative-rate message, which the FormatException catch lets through.
						decimal tempValor= decimal.Parse(signo+value.ToString());

						if(tempValor<0)
							throw new Exception(mgsNegativo); 

						_TasaImpuesto=tempValor;
					}
					catch(FormatException)
					{
						throw new Exception(mgsEntero); 
					}
				}
			} 
		} //Fin de Propiedad

		/// <summary>
		/// (Campo Obligatorio)
		/// (Valor Mínimo 0)
		/// (Valor Máximo 999.999.999.999.999,9999)
		/// Monto que ha sido retenido o se le aplica como impuesto al total de una factura
		/// </summary>
		public object MontoImpuesto
		{
			get 
			{
				if (_MontoImpuesto==null)
					_MontoImpuesto=System.DBNull.Value;
				return _MontoImpuesto; 
			}			
			set 
			{
				
				// Int64 values can have 19 digits, so this 18-digit limit rejects the largest
				// ones.
				int maxCaracteres=18;
				if(value==null)
					_MontoImpuesto = System.DBNull.Value;
				else if (value.ToString().Equals("null") || value== System.DBNull.Value)
				{
					_MontoImpuesto = System.DBNull.Value;
				}
				else
				{					
					if(value.ToString()== string.Empty)
						throw new Exception("El monto del impuesto o rentención no puede estar vacío.");

					Int64 val=0;

					// Only whole numbers parse: "10.5" or "10,5" fails with the numeric message.
					if (!Int64.TryParse(value.ToString().Trim(), out val))
						throw new Exception("El monto del impuesto o rentención debe ser numérico y entero.");

					if(val<0)
						throw new Exception("El monto del impuesto o rentención no debe ser menor que cero.");

					if(val.ToString().Length>maxCaracteres)
						throw new Exception("El monto del impuesto o rentención no puede tener más de "+maxCaracteres +" dígitos.");
					
					// Stored boxed as long.
					_MontoImpuesto=val;
				}
			}			
		} //Fin de Propiedad


		#endregion
	}
	
}
