/*
 * Converts a value to a requested type using conversion functions cached by source and target
 * type. The first call for a pair picks a strategy in a fixed order and stores it, and later calls
 * reuse it. The order is: string target, then same or assignable type, then primitive to
 * primitive, then string source through the target's TypeConverter. Register can add or replace a
 * function for any pair. StringConverterExists separately caches whether a type declares its own
 * TypeConverterAttribute.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;

namespace Atom
{
   public class Converter
   {
      /// <summary>
      /// Maps each type to whether it declares its own TypeConverterAttribute;
      /// StringConverterExists fills it the first time a type is asked about.
      /// </summary>
      static Dictionary<Type, bool> sStringConverterExists = new Dictionary<Type, bool>();
      /// <summary>
      /// Maps a (source type, target type) pair to its conversion function; Convert resolves each
      /// pair once and reuses the result, and Register can set an entry directly.
      /// </summary>
      static Dictionary<KeyValuePair<Type, Type>, Func<object, Type, object>> sConvFuncs = new Dictionary<KeyValuePair<Type, Type>, Func<object, Type, object>>();

      public static object Convert(object value, Type targetType)
      {
         // Null passes through unchanged for any target type.
         if (value == null)
            return value;
         Func<object, Type, object> func;
         KeyValuePair<Type, Type> types = new KeyValuePair<Type, Type>(value.GetType(), targetType);
         if (sConvFuncs.TryGetValue(types, out func))
            return func(value, targetType);

         Type srcType = value.GetType();
         // The string-target check runs before the identity check, so even a string-to-string
         // conversion goes through the string type's TypeConverter.
         if (targetType == typeof(string))
         {
            TypeConverter typeConv = TypeDescriptor.GetConverter(srcType);
            if (typeConv != null)
            {
               TypeConverterWrap tw = new TypeConverterWrap(typeConv);
               sConvFuncs.Add(types, func = tw.ConvertBack);
               return func(value, targetType);
            }
            else
            {
               sConvFuncs.Add(types, func = Stringer);
               return func(value, targetType);
            }
         }
         if (srcType == targetType || targetType.IsAssignableFrom(srcType))
         {  //either the types are same or src type is inherited from target type
            sConvFuncs.Add(types, func = Identity);
            return func(value, targetType);
         }
         // Primitive pairs go through Convert.ChangeType; for example, int 5 to double gives 5.0.
         if (srcType.IsPrimitive && targetType.IsPrimitive)
         {
            sConvFuncs.Add(types, func = UseConverter);
            return func(value, targetType);
         }
         // For example, "42" to int matches no earlier branch, so the Int32 converter parses it to
         // 42, and that function is cached for (string, int).
         if (srcType == typeof(string))
         {
            TypeConverter typeConv = TypeDescriptor.GetConverter(targetType);
            if (typeConv != null)
            {
               TypeConverterWrap tw = new TypeConverterWrap(typeConv);
               sConvFuncs.Add(types, func = tw.Convert);
               return func(value, targetType);
            }
         }
         // Pairs that match no branch are not cached, so each call re-examines them and throws
         // again.
         throw new Exception(string.Format("Cannot convert {0} to {1}", srcType.Name, targetType.Name));
      }

      private static object Stringer(object value, Type target)
      {
         return value.ToString();
      }

      private static object Identity(object value, Type target)
      {
         return value;
      }

      private static object UseConverter(object value, Type target)
      {
         return System.Convert.ChangeType(value, target);
      }

      public static bool StringConverterExists(Type type)
      {
         bool found = false;
         if (!sStringConverterExists.TryGetValue(type, out found))
         {
            // Only attributes declared on the type itself count, because inherit is false.
            if (type.GetCustomAttributes(typeof(TypeConverterAttribute), false).Length > 0)
               found = true;
            sStringConverterExists.Add(type, found);
         }
         return found;
      }

      private class TypeConverterWrap
      {
         TypeConverter mConv;
         internal TypeConverterWrap(TypeConverter conv)
         {
            mConv = conv;
         }

         internal object Convert(object v, Type t)
         {
            return mConv.ConvertFromString((string)v);
         }
         internal object ConvertBack(object v, Type t)
         {
            return mConv.ConvertToString(v);
         }
      }
      public static T Convert<T>(object value)
      {
         return (T)Converter.Convert(value, typeof(T));
      }
      /// <summary>
      /// Any exception from the conversion, including the cast in Convert&lt;T&gt;, gives false
      /// with result set to default(T).
      /// </summary>
      public static bool TryConvert<T>(object value, out T result)
      {
         try
         {
            result = Converter.Convert<T>(value);
            return true;
         }
         catch (Exception)
         {
            result = default(T);
         }
         return false;
      }
      /// <summary>
      /// Overwrites any cached or registered function for the pair, so it can replace a strategy
      /// that Convert chose earlier.
      /// </summary>
      public static void Register(Type input, Type output, Func<object, Type, object> func)
      {
         sConvFuncs[new KeyValuePair<Type, Type>(input, output)] = func;
      }
   }
}
