/*
 * Holds a production process and the values of one of its tasks as loosely typed objects,
 * validating and converting each value in its setter. Null, DBNull or the text "null" clear a
 * field to DBNull.Value. Accepted text becomes a decimal, int, bool or trimmed string, and bad
 * input raises System.Exception with a Spanish message. The flag passed to the constructor decides
 * whether empty text is allowed for CodProceso, NombreProceso and Merma, while the other setters
 * ignore it. Because only the constructors set the flag, it must be chosen when the instance is
 * created, before any property is assigned.
 */
using System;
using System.Text.RegularExpressions;


namespace Obj_Produccion
{

   public class Obj_ProcesoCarnes
   {
      /// <summary>
      /// Process fields come first. The fields from _Posicion down each hold one task value, so an
      /// instance carries a single task's data at a time.
      /// </summary>
      object _CodProceso;
      object _NombreProceso;
      object _Instrucciones;
      object _Vigente;
      //Tareas
      object _Posicion;
      object _Tarea;
      object _TipoLogistico;
      object _Padre;
      object _Hijo;
      object _Tiempo;
      object _Observacion;
      object _Merma;
      /// <summary>
      /// Captured once per instance from the current culture. The decimal setters rewrite '.' and
      /// ',' to it, so Decimal.Parse, which also reads the current culture, accepts either.
      /// </summary>
      string separador = System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator;
      /// <summary>
      /// False by default, so the parameterless constructor makes CodProceso, NombreProceso and
      /// Merma required.
      /// </summary>
      bool permiteValoresVacios = false;


      public Obj_ProcesoCarnes()
      {

      }

      /// <summary>
      /// Pass true to let empty text clear CodProceso and Merma to DBNull, and to let NombreProceso
      /// store an empty string.
      /// </summary>
      public Obj_ProcesoCarnes(bool permiteValoresVacios)
      {
         this.permiteValoresVacios = permiteValoresVacios;
      }

      #region ### >> Propiedades ###
      public object CodProceso
      {
         // With maxDecimales at 0, any digit after a separator is rejected. "12.0" splits into
         // "12" and "0" and throws the decimals message, and "123456" has six integer digits and
         // throws the integer message. Accepted values are stored as decimal, not as an integer
         // type.
         set
         {
            int decimales = 0, enteros = 0;
            int maxEnteros = 5, maxDecimales = 0;

            string mensaje_obligatorio = "El código del proceso no puede estar vacío.";
            string mensaje_maxEnteros = "El código del proceso no puede tener más de " + maxEnteros.ToString() + " enteros.";
            string mensaje_maxDecimales = "El código del proceso no puede tener más de " + maxDecimales.ToString() + " decimales";
            string mensaje_noesnumerico = "El código del proceso debe ser numérico.";
            string mensaje_menoraCero = "El código del proceso no puede ser menor que cero.";

            if (value == null)
               _CodProceso = DBNull.Value;
            else if (value.ToString().Equals("null") | value == DBNull.Value)
               _CodProceso = DBNull.Value;
            else if (permiteValoresVacios & value.ToString() == string.Empty)
               _CodProceso = DBNull.Value;
            else
            {
               // The branch above already handled empty text when it is allowed, so empty text
               // reaching this point means the value is required.
               if (!permiteValoresVacios & value.ToString() == string.Empty)
                  throw new System.Exception(mensaje_obligatorio);


               string signo = string.Empty;

               if (value.ToString().StartsWith("-"))
               {
                  value = value.ToString().Replace("-", "");
                  signo = "-";
               }

               // The sign is stripped first and every dot or comma then becomes the culture
               // separator. This matches the parsing in Obj_Pedido, so "1,5" and "1.5" are treated
               // alike.
               value = Regex.Replace(value.ToString(), @"[.,]", separador);

               // Example with a comma separator: "1.5" becomes "1,5" and splits into two parts,
               // giving 1 integer and 1 decimal digit. Text with no separator gives a single part
               // and 0 decimals.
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
                  // Negative input such as "-3" parses to -3 and fails the check below. That
                  // exception is not a FormatException, so it keeps its own message. "-0" parses
                  // to zero and is accepted.
                  Decimal parse = Decimal.Parse(signo + value.ToString());

                  if (parse < Decimal.Zero)
                     throw new System.Exception(mensaje_menoraCero);

                  _CodProceso = parse;
               }
               catch (System.FormatException)
               {
                  // Text with letters, such as "12a", passes both digit counts and is only caught
                  // here.
                  throw new System.Exception(mensaje_noesnumerico);
               }
            }


         }
         // Getters in this class write DBNull.Value into an unset field on first read, so later
         // reads return the same value.
         get
         {
            if (_CodProceso == null)
               _CodProceso = DBNull.Value;

            return _CodProceso;
         }
      }

      public object NombreProceso
      {
         // Empty text is only checked against the flag and is not turned into DBNull, so with
         // empty values allowed the field stores an empty string. The 50-character limit is
         // measured before trimming.
         set
         {
            int maxCaracteres = 50;

            if (value == null)
               _NombreProceso = DBNull.Value;
            else if (value.ToString().Equals("null") | value == DBNull.Value)
               _NombreProceso = DBNull.Value;
            else
            {
               if (!permiteValoresVacios & value.ToString() == string.Empty)
                  throw new System.Exception("El nombre del proceso no puede estar vacío.");

               if (value.ToString().Length > maxCaracteres)
                  throw new System.Exception("El nombre del proceso no puede tener más de " + maxCaracteres.ToString() + " carácteres");

               _NombreProceso = value.ToString().Trim();
            }


         }
         get
         {
            if (_NombreProceso == null)
               _NombreProceso = DBNull.Value;

            return _NombreProceso;
         }
      }

      public object Merma
      {
         // Allows 4 integer and 4 decimal digits, and empty text follows the constructor flag as
         // in CodProceso. Example: "12.34567" leaves 5 digits after the separator and throws.
         // "-1.5" gets its sign back for parsing, becomes -1.5 and fails the below-zero check.
         set
         {
            int decimales = 0, enteros = 0;
            int maxEnteros = 4, maxDecimales = 4;

            string mensaje_obligatorio = "La merma del proceso no puede estar vacía.";
            string mensaje_maxEnteros = "La merma del proceso no puede tener más de " + maxEnteros.ToString() + " enteros.";
            string mensaje_maxDecimales = "La merma del proceso no puede tener más de " + maxDecimales.ToString() + " decimales";
            string mensaje_noesnumerico = "La merma del proceso debe ser numérica.";
            string mensaje_menoraCero = "La merma del proceso no puede ser menor que cero.";

            if (value == null)
               _Merma = DBNull.Value;
            else if (value.ToString().Equals("null") | value == DBNull.Value)
               _Merma = DBNull.Value;
            else if (permiteValoresVacios & value.ToString() == string.Empty)
               _Merma = DBNull.Value;
            else
            {
               if (!permiteValoresVacios & value.ToString() == string.Empty)
                  throw new System.Exception(mensaje_obligatorio);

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

                  _Merma = parse;
               }
               catch (System.FormatException)
               {
                  // Text with two separators, such as "1.2.3", passes the digit counts (1 integer,
                  // 1 decimal) but fails Decimal.Parse and gets the non-numeric message.
                  throw new System.Exception(mensaje_noesnumerico);
               }
            }


         }
         get
         {
            if (_Merma == null)
               _Merma = DBNull.Value;

            return _Merma;
         }
      }

      public object Instrucciones
      {
         // Optional whatever the flag: empty text clears it to DBNull. Up to 2000 characters,
         // counted before trimming.
         set
         {
            int maxCaracteres = 2000;

            if (value == null)
               _Instrucciones = DBNull.Value;
            else if (value.ToString().Equals("null") | value == DBNull.Value)
               _Instrucciones = DBNull.Value;
            else if (value.ToString() == string.Empty)
               _Instrucciones = DBNull.Value;
            else
            {
               if (value.ToString().Length > maxCaracteres)
                  throw new System.Exception("Las instrucciones del proceso no puede tener más de " + maxCaracteres.ToString() + " carácteres");

               _Instrucciones = value.ToString().Trim();
            }
         }
         get
         {
            if (_Instrucciones == null)
               _Instrucciones = DBNull.Value;

            return _Instrucciones;
         }
      }


      public object Vigente
      {
         // Null, empty text and DBNull (whose text is empty) give false, and the text "null"
         // throws. bool.Parse accepts "true" or "false" in any case, with surrounding spaces.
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
                  throw new System.Exception("El formato de la vigencia del proceso es incorrecto.");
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

      //Tareas
      public object Posicion
      {
         // Required even when empty values are allowed, because this setter does not read the
         // flag. short.TryParse limits input to -32768 through 32767, so "40000" fails with the
         // non-numeric message. The result is boxed as int, so callers must unbox it as int, not
         // short.
         set
         {
            int maxEnteros = 5;

            if (value == null)
               _Posicion = DBNull.Value;
            else if (value.ToString().Equals("null") | value == DBNull.Value)
               _Posicion = DBNull.Value;
            else
            {
               if (value.ToString() == string.Empty)
                  throw new System.Exception("La posicion de la tarea no puede estar vacía.");


               short resultado = 0;

               if (!short.TryParse(value.ToString().Trim(), out resultado))
                  throw new System.Exception("La posicion de la tarea debe ser numérica, entera y menor a 32000");

               // TryParse accepts a leading minus, so "-1" parses and is rejected here.
               if (resultado < 0)
                  throw new System.Exception("La posicion de la tarea no debe ser menor que cero.");

               if (resultado.ToString().Length > maxEnteros)
                  throw new System.Exception("La posicion de la tarea no puede tener más de " + maxEnteros.ToString() + " dígitos.");

               _Posicion = (int)resultado;
            }

         }
         get
         {
            if (_Posicion == null)
               _Posicion = DBNull.Value;

            return _Posicion;
         }
      }

      //Tareas
      public object Tarea
      {
         // Required task text, independent of the flag. Up to 1000 characters, counted before
         // trimming.
         set
         {
            int maxCaracteres = 1000;

            if (value == null)
               _Tarea = DBNull.Value;
            else if (value.ToString().Equals("null") | value == DBNull.Value)
               _Tarea = DBNull.Value;
            else
            {
               if (value.ToString() == string.Empty)
                  throw new System.Exception("La descripción de la tarea no puede estar vacía.");

               if (value.ToString().Length > maxCaracteres)
                  throw new System.Exception("La descripción de la tarea no puede tener más de " + maxCaracteres.ToString() + " carácteres");

               _Tarea = value.ToString().Trim();
            }


         }
         get
         {
            if (_Tarea == null)
               _Tarea = DBNull.Value;

            return _Tarea;
         }
      }

      //Tareas
      public object TipoLogistico
      {
         // Optional: empty text clears it to DBNull. Up to 50 characters, checked before trimming.
         set
         {
            int maxCaracteres = 50;

            if (value == null)
               _TipoLogistico = DBNull.Value;
            else if (value.ToString().Equals("null") | value == DBNull.Value)
               _TipoLogistico = DBNull.Value;
            else if (value.ToString() == string.Empty)
               _TipoLogistico = DBNull.Value;
            else
            {
               if (value.ToString().Length > maxCaracteres)
                  throw new System.Exception("El tipo logistico de la tarea no puede tener más de " + maxCaracteres.ToString() + " carácteres");

               _TipoLogistico = value.ToString().Trim();
            }


         }
         get
         {
            if (_TipoLogistico == null)
               _TipoLogistico = DBNull.Value;

            return _TipoLogistico;
         }
      }

      //Tareas
      public object Padre
      {
         // Parsed like Posicion, as a short that is stored as int, but optional: empty text gives
         // DBNull. Input such as " 12 " is trimmed before parsing and stored as 12.
         set
         {
            int maxEnteros = 5;

            if (value == null)
               _Padre = DBNull.Value;
            else if (value.ToString().Equals("null") | value == DBNull.Value)
               _Padre = DBNull.Value;
            else if (value.ToString() == string.Empty)
               _Padre = DBNull.Value;
            else
            {
               short resultado = 0;

               if (!short.TryParse(value.ToString().Trim(), out resultado))
                  throw new System.Exception("El padre de la tarea debe ser numérico, entero y menor a 32000");

               if (resultado < 0)
                  throw new System.Exception("El padre de la tarea no debe ser menor que cero.");

               if (resultado.ToString().Length > maxEnteros)
                  throw new System.Exception("El padre de la tarea no puede tener más de " + maxEnteros.ToString() + " dígitos.");

               _Padre = (int)resultado;
            }

         }
         get
         {
            if (_Padre == null)
               _Padre = DBNull.Value;

            return _Padre;
         }
      }

      //Tareas
      public object Hijo
      {
         // Same rules as Padre: optional, non-negative, at most 32767, stored as int.
         set
         {
            int maxEnteros = 5;

            if (value == null)
               _Hijo = DBNull.Value;
            else if (value.ToString().Equals("null") | value == DBNull.Value)
               _Hijo = DBNull.Value;
            else if (value.ToString() == string.Empty)
               _Hijo = DBNull.Value;
            else
            {
               short resultado = 0;

               if (!short.TryParse(value.ToString().Trim(), out resultado))
                  throw new System.Exception("El hijo de la tarea debe ser numérico, entero y menor a 32000");

               if (resultado < 0)
                  throw new System.Exception("El hijo de la tarea no debe ser menor que cero.");

               if (resultado.ToString().Length > maxEnteros)
                  throw new System.Exception("El hijo de la tarea no puede tener más de " + maxEnteros.ToString() + " dígitos.");

               _Hijo = (int)resultado;
            }

         }
         get
         {
            if (_Hijo == null)
               _Hijo = DBNull.Value;

            return _Hijo;
         }
      }

      //Tareas
      public object Tiempo
      {
         // Same parsing as Padre: optional, non-negative, at most 32767, stored as int.
         set
         {
            int maxEnteros = 5;

            if (value == null)
               _Tiempo = DBNull.Value;
            else if (value.ToString().Equals("null") | value == DBNull.Value)
               _Tiempo = DBNull.Value;
            else if (value.ToString() == string.Empty)
               _Tiempo = DBNull.Value;
            else
            {
               short resultado = 0;

               if (!short.TryParse(value.ToString().Trim(), out resultado))
                  throw new System.Exception("Los tiempos de las tareas debe ser numéricos, enteros y menor a 32000");

               if (resultado < 0)
                  throw new System.Exception("Los tiempos de las tareas no debe ser menor que cero.");

               if (resultado.ToString().Length > maxEnteros)
                  throw new System.Exception("Los tiempos de las tareas no puede tener más de " + maxEnteros.ToString() + " dígitos.");

               _Tiempo = (int)resultado;
            }

         }
         get
         {
            if (_Tiempo == null)
               _Tiempo = DBNull.Value;

            return _Tiempo;
         }
      }

      //Tareas
      public object Observacion
      {
         // Optional text of up to 200 characters, checked before trimming. Empty text gives
         // DBNull.
         set
         {
            int maxCaracteres = 200;

            if (value == null)
               _Observacion = DBNull.Value;
            else if (value.ToString().Equals("null") | value == DBNull.Value)
               _Observacion = DBNull.Value;
            else if (value.ToString() == string.Empty)
               _Observacion = DBNull.Value;
            else
            {
               if (value.ToString().Length > maxCaracteres)
                  throw new System.Exception("La observación de la tarea no puede tener más de " + maxCaracteres.ToString() + " carácteres");

               _Observacion = value.ToString().Trim();
            }
         }
         get
         {
            if (_Observacion == null)
               _Observacion = DBNull.Value;

            return _Observacion;
         }
      }
      #endregion


   }
}
