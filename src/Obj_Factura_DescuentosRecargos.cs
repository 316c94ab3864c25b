/*
 * Holds one discount or surcharge line of an invoice as loosely typed object properties whose
 * setters check and convert incoming values before storing them. Every property follows the same
 * pattern: a null, DBNull or "null" input becomes DBNull.Value, other input is parsed and
 * range-checked, and a failure throws a plain Exception with a user-facing Spanish message.
 * Getters turn an unset field into DBNull.Value, so callers never see a raw null. Enum-like fields
 * are resolved by number, member name or Description attribute. Amounts are read as decimals after
 * normalizing the decimal separator to the current culture.
 */
using System;
using dte;
using System.Reflection;
using System.ComponentModel;
using System.Text.RegularExpressions;
namespace Obj_Produccion
{
	/// <summary>
	/// Properties are independent of one another, so they can be set in any order; there is no
	/// cross-field validation.
	/// </summary>
	public class Obj_Factura_DescuentosRecargos
	{
		#region Definisiones de variables

		
		 /// <summary>
		 /// Starts as DBNull.Value, so CodFactura's getter, unlike the others, needs no null check.
		 /// </summary>
		 object _CodFactura = System.DBNull.Value;
		object _NumeroLinea;			
		object _TipoMovimiento;			
		object _Glosa;			
		object _TipoValor;			
		object _Valor;			
		object _ValorOtraMoneda;			
		object _IndicadorExencion;			
        /// <summary>
        /// Captured once, when the instance is created, from the culture current at that moment;
        /// the amount setters rewrite every '.' or ',' to this character.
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
                // Any other non-blank value is kept as given, with no type or range check.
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
		/// Número de linea en la tabla de documentos.
		/// </summary>
		public object NumeroLinea
		{
			get 
			{
				// Lazily replaces an unset field with DBNull.Value, so a freshly created object
				// reads as empty, not null.
				if (_NumeroLinea==null)
					_NumeroLinea=System.DBNull.Value;
				return _NumeroLinea; 
			}			
			set 
			{
				int maxCaracteres=5;
				if(value==null)
					_NumeroLinea = System.DBNull.Value;
				else if (value.ToString().Equals("null") || value== System.DBNull.Value)
				{
					_NumeroLinea = System.DBNull.Value;
				}
				else
				{					
					// Only the exact empty string hits this message; whitespace such as "  "
					// passes here and fails the Int16 parse below with the numeric message.
					if(value.ToString()== string.Empty)
						throw new Exception("el número de linea de la tabla no puede estar vacío.");

					short val=0;

					// Int16.TryParse rejects anything outside -32768..32767 and any decimal part,
					// so "12.0" fails while " 12 " parses to 12.
					if (!Int16.TryParse(value.ToString().Trim(), out val))
						throw new Exception("el número de linea de la tabla debe ser numérico, entero y menor a 32000");

					// Zero is accepted; only negative numbers are rejected here.
					if(val<0)
						throw new Exception("el número de linea de la tabla no debe ser menor que cero.");

					// A non-negative short has at most 5 digits, so this check never trips while
					// maxCaracteres is 5.
					if(val.ToString().Length>maxCaracteres)
						throw new Exception("el número de linea de la tabla no puede tener más de "+maxCaracteres +" dígitos.");
					
					// Stored boxed as int, not short, so readers that unbox must use int.
					_NumeroLinea=(int)val;
				}
			}
		} //Fin de Propiedad

		/// <summary>
		/// (Campo Obligatorio)
		/// Tipo de movimiento 'D' Descuento o 'R' Recargo.
		/// </summary>
		public object TipoMovimiento
		{
			get 
			{
				if (_TipoMovimiento==null)
					_TipoMovimiento=System.DBNull.Value;
				return _TipoMovimiento; 
			}			
			set 
			{
				var msgEmpty = "El tipo de movimiento (descuento o recargo) no puede estar vacío.";
				var msgWrongType = "El tipo de movimiento (descuento o recargo) no es un valor válido para Tipos.TipoDescuentoRecargo.";

				// Unlike the numeric setters, "null" here is matched case-insensitively, so "NULL"
				// also clears the field.
				if (value == null || value == System.DBNull.Value || value.ToString().Equals("null", StringComparison.OrdinalIgnoreCase))
				{
					_TipoMovimiento = System.DBNull.Value;
				}
				else
				{
					if (value.ToString().Trim() == string.Empty)
						throw new Exception(msgEmpty);

					try
					{
						string rawValue = value.ToString().Trim();
						object parsedEnumValue = null;

						// 1) Si el valor ya es del tipo enum, lo aceptamos directamente
						if (value is Tipos.TipoDescuentoRecargo)
						{
							parsedEnumValue = value;
						}
						else
						{
							// 2) Intentar convertir usando números (es con las que estamos trabajando este momento)
							if (int.TryParse(rawValue, out int intVal))
							{
								// A number is accepted only if it is a defined member value; an
								// undefined number such as 99 falls through to the name and
								// Description checks below.
								if (Enum.IsDefined(typeof(Tipos.TipoDescuentoRecargo), intVal))
									parsedEnumValue = Enum.ToObject(typeof(Tipos.TipoDescuentoRecargo), intVal);
							}

							// 3) Si no se pudo por número, intentar por nombre del miembro enum
							if (parsedEnumValue == null)
							{
								// Name matching ignores case, so "descuento" would match a member
								// named "Descuento".
								foreach (Tipos.TipoDescuentoRecargo td in Enum.GetValues(typeof(Tipos.TipoDescuentoRecargo)))
								{
									if (string.Equals(td.ToString(), rawValue, StringComparison.OrdinalIgnoreCase))
									{
										parsedEnumValue = td;
										break;
									}
								}
							}

							// 4) Como último recurso, comparar con el atributo Description de cada miembro
							if (parsedEnumValue == null)
							{
								foreach (Tipos.TipoDescuentoRecargo td in Enum.GetValues(typeof(Tipos.TipoDescuentoRecargo)))
								{
									// Reads the enum member's field so its DescriptionAttribute
									// text can be compared with the input.
									FieldInfo fi = typeof(Tipos.TipoDescuentoRecargo).GetField(td.ToString());
									if (fi == null) continue;
									DescriptionAttribute desc = (DescriptionAttribute)Attribute.GetCustomAttribute(fi, typeof(DescriptionAttribute));
									if (desc != null && string.Equals(desc.Description, rawValue, StringComparison.OrdinalIgnoreCase))
									{
										parsedEnumValue = td;
										break;
									}
								}
							}
						}

						if (parsedEnumValue != null)
						{
							// Stored as the enum value itself, not as the input string or number.
							_TipoMovimiento = (Tipos.TipoDescuentoRecargo)parsedEnumValue;
							return;
						}

						// Si llegamos aquí, no hubo match válido
						throw new Exception(msgWrongType);
					}
					catch (Exception ex)
					{
						// Any other failure inside the try, such as an error thrown by reflection,
						// is reported with the same invalid-type message, so callers only ever see
						// these two messages.
						if (ex.Message == msgWrongType || ex.Message == msgEmpty)
							throw;
						throw new Exception(msgWrongType);
					}
				}
			}
		} //Fin de Propiedad

		/// <summary>
		/// (Longitud Máxima 45)
		/// Glosa o comentarios del descuento o recargo.
		/// </summary>
		public object Glosa
		{
			get 
			{
				if (_Glosa==null)
					_Glosa=System.DBNull.Value;
				return _Glosa; 
			}			
			set 
			{
				int maxCaracteres=45;
				if(value==null)
					_Glosa = System.DBNull.Value;
				else if (value.ToString().Equals("null") || value== System.DBNull.Value)
				{
					_Glosa = System.DBNull.Value;
				}
				else if (value.ToString()== string.Empty)
				{
						// The gloss is optional: an empty string clears it instead of throwing.
						_Glosa = System.DBNull.Value;
				}
				else
				{					
					// Length is checked before trimming, so a 44-character text padded with two
					// spaces (46) is rejected.
					if(value.ToString().Length>maxCaracteres)
						throw new Exception("La glosa del descuento o recargo no puede tener más de "+maxCaracteres +" carácteres");

					// Whitespace-only input such as "   " passes the checks above and is stored as
					// an empty string, not DBNull.
					_Glosa = value.ToString().Trim();

				}
			} 
		} //Fin de Propiedad

		/// <summary>
		/// (Campo Obligatorio)
		/// '%' o '$'
		/// Tipo o Unidad en que se expresa el valor del descuento o recargo. '%' Porcentaje, '$' pesos (Del presupuesto).
		/// </summary>
		public object TipoValor
		{
			get 
			{
				if (_TipoValor==null)
					_TipoValor=System.DBNull.Value;
				return _TipoValor; 
			}			
			set 
			{
				var msgEmpty = "El tipo de valor (Porcentaje o Peso) no puede estar vacío.";
				var msgWrongType = "El tipo de valor (Porcentaje o Peso) no es un valor válido para Tipos.TipoValor.";

				// Resolves the value through the same four steps as TipoMovimiento (enum instance,
				// defined number, member name, Description), but against Tipos.TipoValor.
				if (value == null || value == System.DBNull.Value || value.ToString().Equals("null", StringComparison.OrdinalIgnoreCase))
				{
					_TipoValor = System.DBNull.Value;
				}
				else
				{
					if (value.ToString().Trim() == string.Empty)
						throw new Exception(msgEmpty);

					try
					{
						string rawValue = value.ToString().Trim();
						object parsedEnumValue = null;

						if (value is Tipos.TipoValor)
						{
							parsedEnumValue = value;
						}
						else
						{
							if (int.TryParse(rawValue, out int intVal))
							{
								if (Enum.IsDefined(typeof(Tipos.TipoValor), intVal))
									parsedEnumValue = Enum.ToObject(typeof(Tipos.TipoValor), intVal);
							}

							if (parsedEnumValue == null)
							{
								foreach (Tipos.TipoValor tv in Enum.GetValues(typeof(Tipos.TipoValor)))
								{
									if (string.Equals(tv.ToString(), rawValue, StringComparison.OrdinalIgnoreCase))
									{
										parsedEnumValue = tv;
										break;
									}
								}
							}

							if (parsedEnumValue == null)
							{
								foreach (Tipos.TipoValor tv in Enum.GetValues(typeof(Tipos.TipoValor)))
								{
									FieldInfo fi = typeof(Tipos.TipoValor).GetField(tv.ToString());
									if (fi == null) continue;
									DescriptionAttribute desc = (DescriptionAttribute)Attribute.GetCustomAttribute(fi, typeof(DescriptionAttribute));
									if (desc != null && string.Equals(desc.Description, rawValue, StringComparison.OrdinalIgnoreCase))
									{
										parsedEnumValue = tv;
										break;
									}
								}
							}
						}

						if (parsedEnumValue != null)
						{
							_TipoValor = (Tipos.TipoValor)parsedEnumValue;
							return;
						}

						throw new Exception(msgWrongType);
					}
					catch (Exception ex)
					{
						// Exceptions other than the two known messages are turned into the
						// invalid-type message.
						if (ex.Message == msgWrongType || ex.Message == msgEmpty)
							throw;
						throw new Exception(msgWrongType);
					}
				}
			}
		} //Fin de Propiedad

		/// <summary>
		/// (Campo Obligatorio)
		/// (Valor Máximo 999.999.999.999.999,99)
		/// Porcentaje o monto del Recargo o Descuento.
		/// </summary>
		public object Valor
		{
			get 
			{
				if (_Valor==null)
					_Valor=System.DBNull.Value;
				return _Valor; 
			}			
			set 
			{
				// Digit counts for the integer and decimal parts of the input, as written.
				int enteroCont = 0;
				int decimalesCont = 0;
				int maxBytesReferencia=16;
				int maxCaracteresDespuesDecimal=2;

				string maxBytesReferenciaMsj = "El valor del descuento o recargo no puede tener más de "+maxBytesReferencia.ToString()+" enteros.";
				string maxmgsDecimal = "El valor del descuento o recargo no puede tener más de "+maxCaracteresDespuesDecimal.ToString()+" decimales";
				string mgsRequerido="El valor del descuento o recargo no puede estar vacío.";
				string mgsEntero = "El valor del descuento o recargo debe ser numérico.";
				string mgsNegativo ="El valor del descuento o recargo no puede ser menor que cero.";
				string signo=String.Empty;
				
				// Empty input throws below, so unlike ValorOtraMoneda this amount cannot be
				// cleared with an empty string.
				if(value==null)
					_Valor = System.DBNull.Value;
				else if (value.ToString().Equals("null") || value== System.DBNull.Value)
				{
					_Valor = System.DBNull.Value;
				}
				else
				{	
				
					if(value.ToString()== string.Empty)
						throw new Exception(mgsRequerido); 

					// Every '-' is removed and the sign is kept aside, so the digit counts below
					// ignore it; the sign is reattached only for parsing.
					if(value.ToString().StartsWith("-"))
					{
						value =value.ToString().Replace("-", "");
						signo ="-";
					}
					//reemplazo en caso de que el valor llegue con otro separador
					value=Regex.Replace(value.ToString(), @"[.,]", separador);

					// With the separator normalized, "12.5" on a ',' culture becomes "12,5" and
					// splits into ["12","5"]: 2 integer digits and 1 decimal digit.
					string [] splitValue=value.ToString().Split(separador.ToCharArray());

					if(splitValue.GetLength(0)>0)
						enteroCont =splitValue[0].Length;
					// Only the first two pieces are counted; with grouping such as "1.234,5" all
					// marks become separators, giving ["1","234","5"], so 3 decimals and a
					// rejection.
					if(splitValue.GetLength(0)>1)
						decimalesCont =splitValue[1].Length;


					// Allows up to 16 integer digits and 2 decimals, e.g. "12,345" fails with 3
					// decimals.
					if (enteroCont>maxBytesReferencia)
						throw new Exception(maxBytesReferenciaMsj);

					if (decimalesCont>maxCaracteresDespuesDecimal)
						throw new Exception(maxmgsDecimal); 

					try
					{
						// Parsed with the current culture after the sign is put back, so "-3"
						// becomes -3 and is rejected as negative; that exception is not a
						// FormatException and passes through the catch.
						decimal tempValor= decimal.Parse(signo+value.ToString());

						if(tempValor<0)
							throw new Exception(mgsNegativo); 

						_Valor=tempValor;
					}
					catch(FormatException)
					{
						throw new Exception(mgsEntero); 
					}
				}
			} 
		} //Fin de Propiedad

		/// <summary>
		/// (Valor Máximo 99.999.999.999.999,9999)
		/// Valor en otra moneda.
		/// </summary>
		public object ValorOtraMoneda
		{
			get 
			{
				if (_ValorOtraMoneda==null)
					_ValorOtraMoneda=System.DBNull.Value;
				return _ValorOtraMoneda; 
			}			
			set 
			{
				int enteroCont = 0;
				int decimalesCont = 0;
				// Allows 14 integer digits and 4 decimals, e.g. "10,1234" is accepted and
				// "10,12345" is not.
				int maxBytesReferencia=14; 
				int maxCaracteresDespuesDecimal=4;

				string maxBytesReferenciaMsj = "El valor del descuento o recargo en otra moneda no puede tener más de "+maxBytesReferencia.ToString()+" enteros.";
				string maxmgsDecimal = "El valor del descuento o recargo en otra moneda no puede tener más de "+maxCaracteresDespuesDecimal.ToString()+" decimales";
				string mgsEntero = "El valor del descuento o recargo en otra moneda debe ser numérico.";
				string mgsNegativo ="El valor del descuento o recargo en otra moneda no puede ser menor que cero.";
				string signo=String.Empty;
				// This amount is optional, so null, "null", DBNull and the empty string all clear
				// it.
				if(value==null)
					_ValorOtraMoneda = System.DBNull.Value;
				else if (value.ToString().Equals("null") || value== System.DBNull.Value)
				{
					_ValorOtraMoneda = System.DBNull.Value;
				}
				else if (value.ToString()== string.Empty)
					_ValorOtraMoneda = System.DBNull.Value;
				else
				{
					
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
						throw new Exception(maxmgsDecimal); 

					try
					{
						// Parsed the same way as Valor: sign reattached, current culture,
						// negatives rejected after parsing.
						decimal tempValor= decimal.Parse(signo+value.ToString());

						if(tempValor<0)
							throw new Exception(mgsNegativo); 

						_ValorOtraMoneda=tempValor;
					}
					catch(FormatException)
					{
						throw new Exception(mgsEntero); 
					}
				}
			} 
		} //Fin de Propiedad

		/// <summary>
		/// Indica exención de la aplicación del descuento o recargo. Operado automáticamente por el sistema.
		/// </summary>
		public object IndicadorExencion
		{
			get 
			{
				if (_IndicadorExencion==null)
					_IndicadorExencion=System.DBNull.Value;
				return _IndicadorExencion; 
			}			
			set 
			{
				var msgRequerido="El indicador de exencion no puede estar vacío.";
				var msgWrongType = "El indicador de exencion no es un valor válido para Tipos.IndicadorExencion.";

				// A blank string is not cleared here; it throws the required message just below.
				if (value == null || value == System.DBNull.Value || value.ToString().Equals("null", StringComparison.OrdinalIgnoreCase))
				{
					_IndicadorExencion = System.DBNull.Value;
				}
				else
				{
					if (value.ToString().Trim() == string.Empty)
						throw new Exception(msgRequerido);

					try
					{
						string rawValue = value?.ToString().Trim();
						object parsedEnumValue = null;

						// Only these three members are accepted, even if the enum defines more.
						var validValues = new[] { Tipos.IndicadorExencion.NoExencion, Tipos.IndicadorExencion.ExencionOpcional, Tipos.IndicadorExencion.ExentoSinDerechoACredito };

						// 1) Si ya es del tipo enum y está entre los válidos
						if (value is Tipos.IndicadorExencion valEnum && Array.Exists(validValues, x => x == valEnum))
						{
							parsedEnumValue = valEnum;
						}
						else if (!string.IsNullOrEmpty(rawValue))
						{
							// 2) Intentar con valor numérico
							if (int.TryParse(rawValue, out int intVal))
							{
								// Numbers must lie in 0..2 and be defined members; 3 is rejected
								// even if defined.
								if (intVal >= 0 && intVal <= 2 && Enum.IsDefined(typeof(Tipos.IndicadorExencion), intVal))
									parsedEnumValue = Enum.ToObject(typeof(Tipos.IndicadorExencion), intVal);
							}

							// 3) Intentar por nombre del miembro
							if (parsedEnumValue == null)
							{
								foreach (Tipos.IndicadorExencion ie in validValues)
								{
									if (string.Equals(ie.ToString(), rawValue, StringComparison.OrdinalIgnoreCase))
									{
										parsedEnumValue = ie;
										break;
									}
								}
							}

							// 4) Intentar por Description
							if (parsedEnumValue == null)
							{
								foreach (Tipos.IndicadorExencion ie in validValues)
								{
									FieldInfo fi = typeof(Tipos.IndicadorExencion).GetField(ie.ToString());
									if (fi == null) continue;
									DescriptionAttribute desc = (DescriptionAttribute)Attribute.GetCustomAttribute(fi, typeof(DescriptionAttribute));
									if (desc != null && string.Equals(desc.Description, rawValue, StringComparison.OrdinalIgnoreCase))
									{
										parsedEnumValue = ie;
										break;
									}
								}
							}
						}

						if (parsedEnumValue != null)
						{
							var tmp = (Tipos.IndicadorExencion)parsedEnumValue;
							// NoExencion is stored as an empty string, so the getter returns ""
							// for it and an enum value for the other two.
							_IndicadorExencion = tmp == Tipos.IndicadorExencion.NoExencion ? (object)string.Empty : tmp;
						}
						else
						{
							throw new Exception(msgWrongType);
						}
					}
					catch (Exception e)
					{
						// Other exceptions are reported with the invalid-type message.
						if (e.Message == msgWrongType || e.Message == msgRequerido)
							throw;
						throw new Exception(msgWrongType);
					}
				}
			}
		} //Fin de Propiedad


		#endregion
	}
	
}
