/*
 * Holds one order line as loosely typed values and validates each value as it is assigned, so
 * callers can pass raw text. Every setter follows one pattern. Null, DBNull or the literal text
 * "null" clear the field to DBNull.Value. Other input is checked and converted to a long, decimal,
 * date, bool or trimmed string, and bad input raises System.Exception with a Spanish message.
 * Getters turn a never-assigned field into DBNull.Value, or false for Vigente, except the three
 * associated properties at the end. Properties do not depend on each other and can be set in any
 * order.
 */
using System.Text.RegularExpressions;
using System;
using System.Data;
using System.Data.Sql;
using System.Data.SqlClient;


namespace Obj_Produccion
{

   public class Obj_Pedido
   {
      /// <summary>
      /// Backing fields are typed object because each can hold either DBNull.Value or the converted
      /// value. A null here means the property was never set, and the getter replaces it with
      /// DBNull.Value on first read.
      /// </summary>
      object _CodPedido;
      object _Cantidad;
      object _AdicionalNumero;
      object _FechaConsumo;
      object _FechaDespacho;
      object _FechaEstimadaProduccion;
      object _Vigente;
      object _PrecioLista;
      object _CodFormato;
      object _PuntoConsumo;
      object _RSCliente;
      object _OrdenCompra;
      /// <summary>
      /// Read from the current culture when the instance is created. The numeric setters turn every
      /// dot or comma into this separator, so parsing follows the thread culture in effect at that
      /// moment.
      /// </summary>
      string separador = System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator;
   


      #region ### Propiedades ###
      /// <summary>
      /// Nothing in this class fills or reads this table, and getDTDetallePedido builds a separate
      /// table instead of assigning it here.
      /// </summary>
      public DataTable DetallePedido { get; set; }

      public object CodPedido
      {
         // Required integer of up to 18 digits. Int64.TryParse accepts a leading sign, so "-5"
         // parses and is then rejected by the negative check. A 19-digit value such as
         // 1234567890123456789 fits in a long but fails the length check. Whitespace-only text is
         // not equal to string.Empty, so it reaches TryParse, fails after trimming and gets the
         // non-numeric message.
         set
         {
            int maxEnteros = 18;

            if (value == null)
               _CodPedido = DBNull.Value;
            else if (value.ToString().Equals("null") || value == DBNull.Value)
               _CodPedido = DBNull.Value;
            else
            {
               if (value.ToString() == string.Empty)
                  throw new System.Exception("El código del pedido no puede estar vacío.");

               long resultado = 0;

               if (!Int64.TryParse(value.ToString().Trim(), out resultado))
                  throw new System.Exception("El código del pedido debe ser numérico y entero.");

               if (resultado < 0)
                  throw new System.Exception("El código del pedido no debe ser menor que cero.");

               // Digits are counted on the parsed number, so leading zeros do not count: "0007"
               // becomes 7, with length 1.
               if (resultado.ToString().Length > maxEnteros)
                  throw new System.Exception("El código del pedido no puede tener más de " + maxEnteros.ToString() + " dígitos.");

               _CodPedido = resultado;
            }

         }
         // Reading an unset property writes DBNull.Value into the field, so later reads return
         // that same value.
         get
         {
            if (_CodPedido == null)
               _CodPedido = DBNull.Value;

            return _CodPedido;
         }
      }

      public object Cantidad
      {
         // Required: unlike PrecioLista, empty text throws instead of clearing the field. The
         // limits are 8 integer and 2 decimal digits, counted on the raw text before parsing, so
         // leading zeros and leading spaces count toward the integer limit.
         set
         {

            int decimales = 0, enteros = 0;
            int maxEnteros = 8, maxDecimales = 2;

            string mensaje_obligatorio = "La cantidad no puede estar vacía.";
            string mensaje_maxEnteros = "La cantidad no puede tener más de " + maxEnteros.ToString() + " enteros.";
            string mensaje_maxDecimales = "La cantidad no puede tener más de " + maxDecimales.ToString() + " decimales";
            string mensaje_noesnumerico = "La cantidad debe ser numérica.";
            string mensaje_menoraCero = "La cantidad no puede ser menor que cero.";

            if (value == null)
               _Cantidad = DBNull.Value;
            else if (value.ToString().Equals("null") || value == DBNull.Value)
               _Cantidad = DBNull.Value;
            else
            {
               if (value.ToString() == string.Empty)
                  throw new System.Exception(mensaje_obligatorio);


               // Every '-' in the text is removed, not just the first, so the digit counts measure
               // only digits. The sign is added back for parsing, so negative input reaches the
               // below-zero check instead of silently becoming positive.
               string signo = string.Empty;

               if (value.ToString().StartsWith("-"))
               {
                  value = value.ToString().Replace("-", "");
                  signo = "-";
               }

               // A '.' or ',' becomes the culture separator, so
               // "1.5" and "1,5" are read the same way. With two or more separators, Decimal.Parse
               // raises a FormatException, which is reported as non-numeric.
               value = Regex.Replace(value.ToString(), @"[.,]", separador);

               // Example with a comma separator: "1234.567" becomes "1234,567" and splits into
               // "1234" and "567". That gives 4 integer and 3 decimal digits, so the decimal limit
               // throws before any parse.
               string[] resultado = value.ToString().Split(separador.ToCharArray());

               if (resultado.GetLength(0) > 0)
                  enteros = resultado[0].Length;

               if (resultado.GetLength(0) > 1)
                  decimales = resultado[1].Length;

               if (enteros > maxEnteros)
                  throw new System.Exception(mensaje_maxEnteros);

               if (decimales > maxDecimales)
                  throw new System.Exception(mensaje_maxDecimales);

               try
               {
                  // Decimal.Parse uses the current culture, which matches the separator inserted
                  // above. "-0" parses to zero and is accepted, since zero is not below zero.
                  Decimal parse = Decimal.Parse(signo + value.ToString());

                  // This exception is not a FormatException, so it passes through the catch below
                  // and keeps its own message.
                  if (parse < Decimal.Zero)
                     throw new System.Exception(mensaje_menoraCero);

                  _Cantidad = parse;
               }
               catch (System.FormatException)
               {
                  throw new System.Exception(mensaje_noesnumerico);
               }
            }


         }
         get
         {
            if (_Cantidad == null)
               _Cantidad = DBNull.Value;

            return _Cantidad;
         }
      }

      /// <summary>
      /// Both DBNull and a parsed DateTime can be stored. Text typed dd-mm-aaaa is read day first;
      /// other forms the current culture reads are accepted too.
      /// </summary>
      public object FechaConsumo
      {
         // Empty text throws rather than clearing the field. Any exception from
         // Util.Utilidades.LeerFecha is replaced by the format message, so its original cause is
         // not passed on. The stored value is whatever LeerFecha returns.
         set
         {
            if (value == null)
               _FechaConsumo = DBNull.Value;
            else if (value.ToString().Equals("null") || value == DBNull.Value)
               _FechaConsumo = DBNull.Value;
            else
            {
               if (value.ToString() == string.Empty)
                  throw new System.Exception("La fecha de consumo no puede estar vacía.");

               try
               {
                  _FechaConsumo = Util.Utilidades.LeerFecha(value);
               }
               catch
               {
                  throw new System.Exception("La fecha de consumo debe estar en formato dd-mm-aaaa");
               }

            }
         }
         get
         {
            if (_FechaConsumo == null)
               _FechaConsumo = DBNull.Value;

            return _FechaConsumo;
         }
      }

      /// <summary>
      /// Same rules as FechaConsumo: null, DBNull or "null" clear the field, empty text throws, and
      /// any failure in Util.Utilidades.LeerFecha becomes the format message.
      /// </summary>
      public object FechaDespacho
      {
         set
         {
            if (value == null)
               _FechaDespacho = DBNull.Value;
            else if (value.ToString().Equals("null") || value == DBNull.Value)
               _FechaDespacho = DBNull.Value;
            else
            {
               if (value.ToString() == string.Empty)
                  throw new System.Exception("La fecha de despacho no puede estar vacía.");

               try
               {
                  _FechaDespacho = Util.Utilidades.LeerFecha(value);
               }
               catch
               {
                  throw new System.Exception("La fecha de despacho debe estar en formato dd-mm-aaaa");
               }

            }
         }
         get
         {
            if (_FechaDespacho == null)
               _FechaDespacho = DBNull.Value;

            return _FechaDespacho;
         }
      }

      /// <summary>
      /// Same rules as FechaConsumo. Its column in getDTDetallePedido is named "Fecha Producción".
      /// </summary>
      public object FechaEstimadaProduccion
      {
         set
         {
            if (value == null)
               _FechaEstimadaProduccion = DBNull.Value;
            else if (value.ToString().Equals("null") || value == DBNull.Value)
               _FechaEstimadaProduccion = DBNull.Value;
            else
            {
               if (value.ToString() == string.Empty)
                  throw new System.Exception("La fecha estimada de producción no puede estar vacía.");

               try
               {
                  _FechaEstimadaProduccion = Util.Utilidades.LeerFecha(value);
               }
               catch
               {
                  throw new System.Exception("La fecha estimada de producción debe estar en formato dd-mm-aaaa");
               }

            }
         }
         get
         {
            if (_FechaEstimadaProduccion == null)
               _FechaEstimadaProduccion = DBNull.Value;

            return _FechaEstimadaProduccion;
         }
      }

      public object Vigente
      {
         // Null and empty text give false rather than DBNull. DBNull.Value has an empty ToString,
         // so it also becomes false, while the text "null" reaches bool.Parse and throws.
         // bool.Parse ignores case and surrounding spaces, so " TRUE " is accepted but "1" is not.
         set
         {
            if (value == null)
               _Vigente = false;
            else if (value.ToString() == string.Empty)
               _Vigente = false;
            else
            {
               try
               {
                  _Vigente = bool.Parse(value.ToString());
               }
               catch
               {
                  throw new System.Exception("El formato de El formato de la vigencia es incorrecto.");
               }
            }

         }
         get
         {
            if (_Vigente == null)
               _Vigente = false;

            return _Vigente;
         }
      }

      public object PrecioLista
      {
         // Same sign handling, separator rewrite and 8 integer plus 2 decimal digit limits as
         // Cantidad, but optional: empty text clears the field to DBNull instead of throwing.
         // Example: "12345678.99" passes, while "123456789" fails the integer limit.
         set
         {
            int decimales = 0, enteros = 0;
            int maxEnteros = 8, maxDecimales = 2;

            string mensaje_maxEnteros = "El precio de lista no puede tener más de " + maxEnteros.ToString() + " enteros.";
            string mensaje_maxDecimales = "El precio de lista no puede tener más de " + maxDecimales.ToString() + " decimales";
            string mensaje_noesnumerico = "El precio de lista debe ser numérico.";
            string mensaje_menoraCero = "El precio de lista no puede ser menor que cero.";

            if (value == null)
               _PrecioLista = DBNull.Value;
            else if (value.ToString().Equals("null") || value == DBNull.Value)
               _PrecioLista = DBNull.Value;
            else if (value.ToString() == string.Empty)
               _PrecioLista = DBNull.Value;
            else
            {
               string signo = string.Empty;

               if (value.ToString().StartsWith("-"))
               {
                  value = value.ToString().Replace("-", "");
                  signo = "-";
               }

               value = Regex.Replace(value.ToString(), @"[.,]", separador);

               string[] resultado = value.ToString().Split(separador.ToCharArray());

               if (resultado.GetLength(0) > 0)
                  enteros = resultado[0].Length;

               if (resultado.GetLength(0) > 1)
                  decimales = resultado[1].Length;

               if (enteros > maxEnteros)
                  throw new System.Exception(mensaje_maxEnteros);

               if (decimales > maxDecimales)
                  throw new System.Exception(mensaje_maxDecimales);

               try
               {
                  Decimal parse = Decimal.Parse(signo + value.ToString());

                  if (parse < Decimal.Zero)
                     throw new System.Exception(mensaje_menoraCero);

                  _PrecioLista = parse;
               }
               catch (System.FormatException)
               {
                  throw new System.Exception(mensaje_noesnumerico);
               }
            }
         }
         get
         {
            if (_PrecioLista == null)
               _PrecioLista = DBNull.Value;

            return _PrecioLista;
         }
      }

      public object AdicionalNumero
      {
         // Optional text of up to 50 characters. The length is checked before trimming, so
         // surrounding spaces count toward the limit, and the stored value is the trimmed text.
         set
         {
            int maxCaracteres = 50;

            if (value == null)
               _AdicionalNumero = DBNull.Value;
            else if (value.ToString().Equals("null") | value == DBNull.Value)
               _AdicionalNumero = DBNull.Value;
            else if (value.ToString() == string.Empty)
               _AdicionalNumero = DBNull.Value;
            else
            {
               if (value.ToString().Length > maxCaracteres)
                  throw new System.Exception("El número del adicional no puede tener más de " + maxCaracteres.ToString() + " carácteres");

               _AdicionalNumero = value.ToString().Trim();
            }
         }
         get
         {
            if (_AdicionalNumero == null)
               _AdicionalNumero = DBNull.Value;

            return _AdicionalNumero;
         }
      }

      public object OrdenCompra
      {
         // Same rules as AdicionalNumero, with a 20-character limit.
         set
         {

            int maxCaracteres = 20;

            if (value == null)
               _OrdenCompra = DBNull.Value;
            else if (value.ToString().Equals("null") || value == DBNull.Value)
               _OrdenCompra = DBNull.Value;
            else if (value.ToString() == string.Empty)
               _OrdenCompra = DBNull.Value;
            else
            {
               if (value.ToString().Length > maxCaracteres)
                  throw new System.Exception("La orden de compra no puede tener más de " + maxCaracteres.ToString() + " carácteres");

               _OrdenCompra = value.ToString().Trim();
            }
         }
         get
         {
            if (_OrdenCompra == null)
               _OrdenCompra = DBNull.Value;

            return _OrdenCompra;
         }
      }
      #endregion

      /// <summary>
      /// Returns a new, empty table with ten columns. Columns.Add with only a name makes each
      /// column string-typed, so none of the setters' conversion rules apply to rows added to it.
      /// The headers follow this class's properties plus an "Equipo" column that has no property
      /// here. The table is not stored in DetallePedido.
      /// </summary>
      public DataTable getDTDetallePedido()
      {
         DataTable dtDetallePedido = new DataTable();

         dtDetallePedido.Columns.Add("Código Formato");
         dtDetallePedido.Columns.Add("Código Pedido");
         dtDetallePedido.Columns.Add("Equipo");
         dtDetallePedido.Columns.Add("Cantidad");
         dtDetallePedido.Columns.Add("Fecha Consumo");
         dtDetallePedido.Columns.Add("Fecha Despacho");
         dtDetallePedido.Columns.Add("Fecha Producción");
         dtDetallePedido.Columns.Add("Precio Lista");
         dtDetallePedido.Columns.Add("Adicional Número");
         dtDetallePedido.Columns.Add("Orden Compra");

         return dtDetallePedido;
      }

      #region ### Propiedades Asociadas - Encapsulan Objetos ###
      /// <summary>
      /// The value is assigned to a throwaway Obj_Producto and read back, so validation and
      /// conversion come from that class's CodFormato property, and any exception it throws
      /// propagates unchanged. Unlike the properties above, the getter does not substitute DBNull,
      /// so it returns null until the property is set.
      /// </summary>
      public object CodFormato
      {
         set
         {
            Obj_Producto prod = new Obj_Producto();
            prod.CodFormato = value;
            _CodFormato = prod.CodFormato;
         }
         get
         {
            return _CodFormato;
         }
      }

      /// <summary>
      /// Same delegation as CodFormato, here through Obj_PuntoConsumo.NombrePunto. The getter
      /// returns null until the property is set.
      /// </summary>
      public object PuntoConsumo
      {
         set
         {
            Obj_PuntoConsumo pw = new Obj_PuntoConsumo();
            pw.NombrePunto = value;
            _PuntoConsumo = pw.NombrePunto;
         }
         get
         {
            return _PuntoConsumo;
         }
      }

      /// <summary>
      /// Same delegation as CodFormato, here through Obj_Cliente.RazonSocial. The getter returns
      /// null until the property is set.
      /// </summary>
      public object RSCliente
      {
         set
         {
            Obj_Cliente cli = new Obj_Cliente();
            cli.RazonSocial = value;
            _RSCliente = cli.RazonSocial;
         }
         get
         {
            return _RSCliente;
         }
      }
      #endregion
   }
}
