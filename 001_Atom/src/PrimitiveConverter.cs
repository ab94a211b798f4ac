/*
 * Maps pairs of runtime types to small conversion functions, so a caller can turn a boxed value of
 * one type into another type chosen at run time. The static constructor fills one list with an
 * entry per supported input/output pair, and GetConverter is the lookup. A string target
 * short-circuits to ToString. Otherwise the list is scanned for an exact match, and two primitive
 * types with no entry fall back to handing the value back as it is. Each conversion unboxes to its
 * exact input type before casting, so a converter only works on values of the type it was looked
 * up for.
 */
using System;
using System.Collections.Generic;

namespace Atom
{
    /// <summary>
    /// Holds no instance state; every member is static, and the only shared data is the lookup list
    /// built once by the static constructor.
    /// </summary>
    static class PrimitiveConverter
    {
        /// <summary>
        /// Works on boxed values in and out, so one delegate type covers every pair; the caller
        /// must unbox or cast the returned object to the output type it asked for.
        /// </summary>
        public delegate object Converter(object v);

        /// <summary>
        /// One row of the lookup table, pairing an input type and an output type with the function
        /// that converts between them; GetConverter matches on both types together.
        /// </summary>
        private struct ConverterEntry
        {
            public Type mInType;
            public Type mOutType;
            public Converter mConv;

            public ConverterEntry(Type i, Type o, Converter c)
            {
                mInType = i;
                mOutType = o;
                mConv = c;
            }
        }

        /// <summary>
        /// Filled only in the static constructor and read only by GetConverter, so its contents are
        /// fixed once the class is first used.
        /// </summary>
        private static List<ConverterEntry> mIndex;

        /// <summary>
        /// Used for any input type whenever the target is string, so it must accept any object; a
        /// null argument makes the ToString call throw NullReferenceException.
        /// </summary>
        private static object XToString(object v)
        {
            return v.ToString();
        }
        /// <summary>
        /// Identity fallback: returns the same boxed object, still of its original type, for
        /// primitive pairs with no table entry, such as int to int.
        /// </summary>
        private static object XToX(object v)
        {
            return v;
        }
        /// <summary>
        /// The bool conversions map true to 1 and false to 0 in the target type, so BoolToChar
        /// yields the character with code 1, not the digit '1'. Each one unboxes with (bool)v,
        /// which throws InvalidCastException if the boxed value is any other type.
        /// </summary>
        private static object BoolToDouble(object v)
        {
            return (bool)v ? 1d : 0d;
        }
        private static object BoolToFloat(object v)
        {
            return (bool)v ? 1f : 0f;
        }
        private static object BoolToInt(object v)
        {
            return (bool)v ? 1 : 0;
        }
        private static object BoolToUInt(object v)
        {
            return (uint)((bool)v ? 1 : 0);
        }
        private static object BoolToShort(object v)
        {
            return (short)((bool)v ? 1 : 0);
        }
        private static object BoolToUShort(object v)
        {
            return (ushort)((bool)v ? 1 : 0);
        }
        private static object BoolToLong(object v)
        {
            return (long)((bool)v ? 1 : 0);
        }
        private static object BoolToULong(object v)
        {
            return (ulong)((bool)v ? 1 : 0);
        }
        private static object BoolToChar(object v)
        {
            return (char)((bool)v ? 1 : 0);
        }
        private static object BoolToByte(object v)
        {
            return (byte)((bool)v ? 1 : 0);
        }
        private static object BoolToSByte(object v)
        {
            return (sbyte)((bool)v ? 1 : 0);
        }
        /// <summary>
        /// Any non-zero value gives true, and NaN also gives true because NaN != 0 holds; only 0.0
        /// and -0.0 give false.
        /// </summary>
        private static object DoubleToBool(object v)
        {
            return (double)v != 0;
        }
        private static object DoubleToFloat(object v)
        {
            return (float)(double)v;
        }
        /// <summary>
        /// The cast truncates toward zero, so 2.7 becomes 2 and -2.7 becomes -2; in the default
        /// unchecked context no range check is made on the result.
        /// </summary>
        private static object DoubleToInt(object v)
        {
            return (int)(double)v;
        }
        private static object DoubleToUInt(object v)
        {
            return (uint)(double)v;
        }
        private static object DoubleToShort(object v)
        {
            return (short)(double)v;
        }
        private static object DoubleToUShort(object v)
        {
            return (ushort)(double)v;
        }
        private static object DoubleToLong(object v)
        {
            return (long)(double)v;
        }
        private static object DoubleToULong(object v)
        {
            return (ulong)(double)v;
        }
        private static object DoubleToChar(object v)
        {
            return (char)(double)v;
        }
        private static object DoubleToByte(object v)
        {
            return (byte)(double)v;
        }
        private static object DoubleToSByte(object v)
        {
            return (sbyte)(double)v;
        }
        /// <summary>
        /// Follows the same rule as DoubleToBool: NaN and every non-zero float give true.
        /// </summary>
        private static object FloatToBool(object v)
        {
            return (float)v != 0;
        }
        /// <summary>
        /// Unboxes as float, not double, so a boxed double passed here throws InvalidCastException
        /// even though DoubleToInt would accept it.
        /// </summary>
        private static object FloatToInt(object v)
        {
            return (int)(float)v;
        }
        private static object FloatToUInt(object v)
        {
            return (uint)(float)v;
        }
        private static object FloatToShort(object v)
        {
            return (short)(float)v;
        }
        private static object FloatToUShort(object v)
        {
            return (ushort)(float)v;
        }
        private static object FloatToLong(object v)
        {
            return (long)(float)v;
        }
        private static object FloatToULong(object v)
        {
            return (ulong)(float)v;
        }
        private static object FloatToChar(object v)
        {
            return (char)(float)v;
        }
        private static object FloatToByte(object v)
        {
            return (byte)(float)v;
        }
        private static object FloatToSByte(object v)
        {
            return (sbyte)(float)v;
        }
        private static object IntToBool(object v)
        {
            return (int)v != 0;
        }
        private static object IntToUInt(object v)
        {
            return (uint)(int)v;
        }
        /// <summary>
        /// Narrowing keeps only the low 16 bits in an unchecked context, so 70000 becomes 70000 -
        /// 65536 = 4464 and 40000 becomes -25536.
        /// </summary>
        private static object IntToShort(object v)
        {
            return (short)(int)v;
        }
        private static object IntToUShort(object v)
        {
            return (ushort)(int)v;
        }
        /// <summary>
        /// The int is sign-extended before reinterpretation, so -1 becomes 18446744073709551615
        /// rather than failing.
        /// </summary>
        private static object IntToULong(object v)
        {
            return (ulong)(int)v;
        }
        private static object IntToLong(object v)
        {
            return (long)(int)v;
        }
        private static object IntToChar(object v)
        {
            return (char)(int)v;
        }
        /// <summary>
        /// Keeps only the low 8 bits in an unchecked context, so 300 becomes 300 - 256 = 44.
        /// </summary>
        private static object IntToByte(object v)
        {
            return (byte)(int)v;
        }
        private static object IntToSByte(object v)
        {
            return (sbyte)(int)v;
        }
        private static object UIntToBool(object v)
        {
            return (uint)v != 0;
        }
        /// <summary>
        /// Reinterprets the bits, so values above int.MaxValue wrap to negatives: 4294967295
        /// becomes -1.
        /// </summary>
        private static object UIntToInt(object v)
        {
            return (int)(uint)v;
        }
        private static object UIntToShort(object v)
        {
            return (short)(uint)v;
        }
        private static object UIntToUShort(object v)
        {
            return (ushort)(uint)v;
        }
        private static object UIntToChar(object v)
        {
            return (char)(uint)v;
        }
        private static object UIntToByte(object v)
        {
            return (byte)(uint)v;
        }
        private static object UIntToSByte(object v)
        {
            return (sbyte)(uint)v;
        }
        private static object ShortToBool(object v)
        {
            return (short)v != 0;
        }
        private static object ShortToUInt(object v)
        {
            return (uint)(short)v;
        }
        private static object ShortToUShort(object v)
        {
            return (ushort)(short)v;
        }
        private static object ShortToULong(object v)
        {
            return (ulong)(short)v;
        }
        private static object ShortToChar(object v)
        {
            return (char)(short)v;
        }
        private static object ShortToByte(object v)
        {
            return (byte)(short)v;
        }
        private static object ShortToSByte(object v)
        {
            return (sbyte)(short)v;
        }
        private static object UShortToBool(object v)
        {
            return (ushort)v != 0;
        }
        /// <summary>
        /// Values above 32767 wrap negative, so 65535 becomes -1 and 32768 becomes -32768.
        /// </summary>
        private static object UShortToShort(object v)
        {
            return (short)(ushort)v;
        }
        /// <summary>
        /// Keeps the low byte, so 0x1234 (4660) becomes 0x34 (52).
        /// </summary>
        private static object UShortToByte(object v)
        {
            return (byte)(ushort)v;
        }
        private static object UShortToSByte(object v)
        {
            return (sbyte)(ushort)v;
        }
        private static object LongToBool(object v)
        {
            return (long)v != 0;
        }
        private static object LongToInt(object v)
        {
            return (int)(long)v;
        }
        private static object LongToUInt(object v)
        {
            return (uint)(long)v;
        }
        private static object LongToShort(object v)
        {
            return (short)(long)v;
        }
        private static object LongToUShort(object v)
        {
            return (ushort)(long)v;
        }
        private static object LongToULong(object v)
        {
            return (ulong)(long)v;
        }
        private static object LongToChar(object v)
        {
            return (char)(long)v;
        }
        private static object LongToByte(object v)
        {
            return (byte)(long)v;
        }
        private static object LongToSByte(object v)
        {
            return (sbyte)(long)v;
        }
        private static object ULongToBool(object v)
        {
            return (ulong)v != 0;
        }
        private static object ULongToInt(object v)
        {
            return (int)(ulong)v;
        }
        private static object ULongToUInt(object v)
        {
            return (uint)(ulong)v;
        }
        private static object ULongToShort(object v)
        {
            return (short)(ulong)v;
        }
        private static object ULongToUShort(object v)
        {
            return (ushort)(ulong)v;
        }
        /// <summary>
        /// Values above long.MaxValue come out negative in an unchecked context; ulong.MaxValue
        /// becomes -1.
        /// </summary>
        private static object ULongToLong(object v)
        {
            return (long)(ulong)v;
        }
        private static object ULongToChar(object v)
        {
            return (char)(ulong)v;
        }
        private static object ULongToByte(object v)
        {
            return (byte)(ulong)v;
        }
        private static object ULongToSByte(object v)
        {
            return (sbyte)(ulong)v;
        }
        /// <summary>
        /// Only the character with code 0 gives false; '0' has code 48 and so gives true.
        /// </summary>
        private static object CharToBool(object v)
        {
            return (char)v != 0;
        }
        private static object CharToShort(object v)
        {
            return (short)(char)v;
        }
        private static object CharToByte(object v)
        {
            return (byte)(char)v;
        }
        private static object CharToSByte(object v)
        {
            return (sbyte)(char)v;
        }
        private static object ByteToBool(object v)
        {
            return (byte)v != 0;
        }
        /// <summary>
        /// Bytes above 127 wrap negative, so 200 becomes 200 - 256 = -56.
        /// </summary>
        private static object ByteToSByte(object v)
        {
            return (sbyte)(byte)v;
        }
        private static object SByteToBool(object v)
        {
            return (sbyte)v != 0;
        }
        private static object SByteToByte(object v)
        {
            return (byte)(sbyte)v;
        }
        /// <summary>
        /// Sign extension makes negative inputs large, so -1 becomes 4294967295 and -128 becomes
        /// 4294967168.
        /// </summary>
        private static object SByteToUInt(object v)
        {
            return (uint)(sbyte)v;
        }
        private static object SByteToUShort(object v)
        {
            return (ushort)(sbyte)v;
        }
        private static object SByteToULong(object v)
        {
            return (ulong)(sbyte)v;
        }
        private static object SByteToChar(object v)
        {
            return (char)(sbyte)v;
        }

        /// <summary>
        /// Runs once before the first call to GetConverter, so the list is complete before any
        /// lookup reads it.
        /// </summary>
        static PrimitiveConverter()
        {
            mIndex = new List<ConverterEntry>();
            // Each entry's delegate must unbox the same type given as the entry's input type, or
            // calls through it throw InvalidCastException; new pairs should keep the two in step.
            mIndex.Add(new ConverterEntry(typeof(bool), typeof(double), BoolToDouble));
            mIndex.Add(new ConverterEntry(typeof(bool), typeof(float), BoolToFloat));
            mIndex.Add(new ConverterEntry(typeof(bool), typeof(int), BoolToInt));
            mIndex.Add(new ConverterEntry(typeof(bool), typeof(uint), BoolToUInt));
            mIndex.Add(new ConverterEntry(typeof(bool), typeof(short), BoolToShort));
            mIndex.Add(new ConverterEntry(typeof(bool), typeof(ushort), BoolToUShort));
            mIndex.Add(new ConverterEntry(typeof(bool), typeof(long), BoolToLong));
            mIndex.Add(new ConverterEntry(typeof(bool), typeof(ulong), BoolToULong));
            mIndex.Add(new ConverterEntry(typeof(bool), typeof(char), BoolToChar));
            mIndex.Add(new ConverterEntry(typeof(bool), typeof(byte), BoolToByte));
            mIndex.Add(new ConverterEntry(typeof(bool), typeof(sbyte), BoolToSByte));
            // Entries are checked in list order and the first match wins, so adding a pair already
            // listed here leaves the earlier delegate in effect.
            mIndex.Add(new ConverterEntry(typeof(double), typeof(bool), DoubleToBool));
            mIndex.Add(new ConverterEntry(typeof(double), typeof(float), DoubleToFloat));
            mIndex.Add(new ConverterEntry(typeof(double), typeof(int), DoubleToInt));
            mIndex.Add(new ConverterEntry(typeof(double), typeof(uint), DoubleToUInt));
            mIndex.Add(new ConverterEntry(typeof(double), typeof(short), DoubleToShort));
            mIndex.Add(new ConverterEntry(typeof(double), typeof(ushort), DoubleToUShort));
            mIndex.Add(new ConverterEntry(typeof(double), typeof(long), DoubleToLong));
            mIndex.Add(new ConverterEntry(typeof(double), typeof(ulong), DoubleToULong));
            mIndex.Add(new ConverterEntry(typeof(double), typeof(char), DoubleToChar));
            mIndex.Add(new ConverterEntry(typeof(double), typeof(byte), DoubleToByte));
            mIndex.Add(new ConverterEntry(typeof(double), typeof(sbyte), DoubleToSByte));
            mIndex.Add(new ConverterEntry(typeof(float), typeof(bool), FloatToBool));
            mIndex.Add(new ConverterEntry(typeof(float), typeof(int), FloatToInt));
            mIndex.Add(new ConverterEntry(typeof(float), typeof(uint), FloatToUInt));
            mIndex.Add(new ConverterEntry(typeof(float), typeof(short), FloatToShort));
            mIndex.Add(new ConverterEntry(typeof(float), typeof(ushort), FloatToUShort));
            mIndex.Add(new ConverterEntry(typeof(float), typeof(long), FloatToLong));
            mIndex.Add(new ConverterEntry(typeof(float), typeof(ulong), FloatToULong));
            mIndex.Add(new ConverterEntry(typeof(float), typeof(char), FloatToChar));
            mIndex.Add(new ConverterEntry(typeof(float), typeof(byte), FloatToByte));
            mIndex.Add(new ConverterEntry(typeof(float), typeof(sbyte), FloatToSByte));
            mIndex.Add(new ConverterEntry(typeof(int), typeof(bool), IntToBool));
            mIndex.Add(new ConverterEntry(typeof(int), typeof(uint), IntToUInt));
            mIndex.Add(new ConverterEntry(typeof(int), typeof(short), IntToShort));
            mIndex.Add(new ConverterEntry(typeof(int), typeof(ushort), IntToUShort));
            mIndex.Add(new ConverterEntry(typeof(int), typeof(ulong), IntToULong));
            mIndex.Add(new ConverterEntry(typeof(int), typeof(long), IntToLong));
            mIndex.Add(new ConverterEntry(typeof(int), typeof(char), IntToChar));
            mIndex.Add(new ConverterEntry(typeof(int), typeof(byte), IntToByte));
            mIndex.Add(new ConverterEntry(typeof(int), typeof(sbyte), IntToSByte));
            mIndex.Add(new ConverterEntry(typeof(uint), typeof(bool), UIntToBool));
            mIndex.Add(new ConverterEntry(typeof(uint), typeof(int), UIntToInt));
            mIndex.Add(new ConverterEntry(typeof(uint), typeof(short), UIntToShort));
            mIndex.Add(new ConverterEntry(typeof(uint), typeof(ushort), UIntToUShort));
            mIndex.Add(new ConverterEntry(typeof(uint), typeof(char), UIntToChar));
            mIndex.Add(new ConverterEntry(typeof(uint), typeof(byte), UIntToByte));
            mIndex.Add(new ConverterEntry(typeof(uint), typeof(sbyte), UIntToSByte));
            mIndex.Add(new ConverterEntry(typeof(short), typeof(bool), ShortToBool));
            mIndex.Add(new ConverterEntry(typeof(short), typeof(uint), ShortToUInt));
            mIndex.Add(new ConverterEntry(typeof(short), typeof(ushort), ShortToUShort));
            mIndex.Add(new ConverterEntry(typeof(short), typeof(ulong), ShortToULong));
            mIndex.Add(new ConverterEntry(typeof(short), typeof(char), ShortToChar));
            mIndex.Add(new ConverterEntry(typeof(short), typeof(byte), ShortToByte));
            mIndex.Add(new ConverterEntry(typeof(short), typeof(sbyte), ShortToSByte));
            mIndex.Add(new ConverterEntry(typeof(ushort), typeof(bool), UShortToBool));
            mIndex.Add(new ConverterEntry(typeof(ushort), typeof(short), UShortToShort));
            mIndex.Add(new ConverterEntry(typeof(ushort), typeof(byte), UShortToByte));
            mIndex.Add(new ConverterEntry(typeof(ushort), typeof(sbyte), UShortToSByte));
            mIndex.Add(new ConverterEntry(typeof(long), typeof(bool), LongToBool));
            mIndex.Add(new ConverterEntry(typeof(long), typeof(int), LongToInt));
            mIndex.Add(new ConverterEntry(typeof(long), typeof(uint), LongToUInt));
            mIndex.Add(new ConverterEntry(typeof(long), typeof(short), LongToShort));
            mIndex.Add(new ConverterEntry(typeof(long), typeof(ushort), LongToUShort));
            mIndex.Add(new ConverterEntry(typeof(long), typeof(ulong), LongToULong));
            mIndex.Add(new ConverterEntry(typeof(long), typeof(char), LongToChar));
            mIndex.Add(new ConverterEntry(typeof(long), typeof(byte), LongToByte));
            mIndex.Add(new ConverterEntry(typeof(long), typeof(sbyte), LongToSByte));
            mIndex.Add(new ConverterEntry(typeof(ulong), typeof(bool), ULongToBool));
            mIndex.Add(new ConverterEntry(typeof(ulong), typeof(int), ULongToInt));
            mIndex.Add(new ConverterEntry(typeof(ulong), typeof(uint), ULongToUInt));
            mIndex.Add(new ConverterEntry(typeof(ulong), typeof(short), ULongToShort));
            mIndex.Add(new ConverterEntry(typeof(ulong), typeof(ushort), ULongToUShort));
            mIndex.Add(new ConverterEntry(typeof(ulong), typeof(long), ULongToLong));
            mIndex.Add(new ConverterEntry(typeof(ulong), typeof(char), ULongToChar));
            mIndex.Add(new ConverterEntry(typeof(ulong), typeof(byte), ULongToByte));
            mIndex.Add(new ConverterEntry(typeof(ulong), typeof(sbyte), ULongToSByte));
            mIndex.Add(new ConverterEntry(typeof(char), typeof(bool), CharToBool));
            mIndex.Add(new ConverterEntry(typeof(char), typeof(short), CharToShort));
            mIndex.Add(new ConverterEntry(typeof(char), typeof(byte), CharToByte));
            mIndex.Add(new ConverterEntry(typeof(char), typeof(sbyte), CharToSByte));
            mIndex.Add(new ConverterEntry(typeof(byte), typeof(bool), ByteToBool));
            mIndex.Add(new ConverterEntry(typeof(byte), typeof(sbyte), ByteToSByte));
            mIndex.Add(new ConverterEntry(typeof(sbyte), typeof(bool), SByteToBool));
            mIndex.Add(new ConverterEntry(typeof(sbyte), typeof(byte), SByteToByte));
            mIndex.Add(new ConverterEntry(typeof(sbyte), typeof(uint), SByteToUInt));
            mIndex.Add(new ConverterEntry(typeof(sbyte), typeof(ulong), SByteToULong));
            mIndex.Add(new ConverterEntry(typeof(sbyte), typeof(ushort), SByteToUShort));
            mIndex.Add(new ConverterEntry(typeof(sbyte), typeof(char), SByteToChar));
        }

        /// <summary>
        /// Returns a delegate to apply to boxed values of intype, or null when no route exists. A
        /// string target always wins. Next comes a listed pair. Then the identity fallback applies
        /// when both types are primitive. For example, (int, short) finds IntToShort, (int, int)
        /// gets XToX, and (decimal, int) returns null because decimal is not a primitive type to
        /// IsPrimitive.
        /// </summary>
        public static Converter GetConverter(Type intype, Type outtype)
        {
            // Checked before the table, so a string target never reaches the scan and never
            // returns null, even when intype is null or a non-primitive type.
            if (outtype==typeof(string))
                return XToString;
            // Linear scan over the whole list on each call; callers doing many conversions of the
            // same pair can keep the returned delegate rather than looking it up again.
            foreach (ConverterEntry e in mIndex)
            {
                // Type equality is exact, so a base type, an interface or a nullable wrapper such
                // as int? never matches the entry for int.
                if (e.mInType == intype && e.mOutType == outtype)
                    return e.mConv;
            }
            // Reached for any primitive pair not in the table, including same-type pairs, and the
            // returned value keeps its input type. If intype is null and outtype is not string,
            // this access throws NullReferenceException.
            if (intype.IsPrimitive && outtype.IsPrimitive)
                return XToX;
            // Null means no conversion is known, for example when either type is a class, an enum
            // or decimal; callers must test for it before invoking.
            return null;
        }
    }
}
