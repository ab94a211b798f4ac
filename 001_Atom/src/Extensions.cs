/*
 * Extension methods of AtomHi. Values go to and from any Stream in little-endian binary, as the
 * Swizzle, Shifter and ZIP formats write them; a string is its UTF-8 byte count (-1 for null) and
 * its bytes. Arrays of any rank are walked by one running index split into per-dimension indices,
 * the last dimension fastest. TryGet and IndexOf are also called as plain statics.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace Atom
{
	public static class Extensions
	{
		// Exactly count bytes, or EndOfStreamException.
		internal static byte[] ReadBlock(this Stream stm, int count)
		{
			if (count < 0 || (stm.CanSeek && count > stm.Length - stm.Position))
				throw new EndOfStreamException();
			var buf = new byte[count];
			for (int n = 0, got; n < count; n += got)
				if ((got = stm.Read(buf, n, count - n)) <= 0)
					throw new EndOfStreamException();
			return buf;
		}

		// The rest of the stream.
		public static byte[] ReadAll(this Stream stm)
		{
			using (var mem = new MemoryStream())
			{
				stm.CopyTo(mem);
				return mem.ToArray();
			}
		}

		public static bool ReadBool(this Stream stm) { return stm.ReadBlock(1)[0] != 0; }
		public static char ReadChar(this Stream stm) { return BitConverter.ToChar(stm.ReadBlock(2), 0); }
		public static short ReadShort(this Stream stm) { return BitConverter.ToInt16(stm.ReadBlock(2), 0); }
		public static ushort ReadUShort(this Stream stm) { return BitConverter.ToUInt16(stm.ReadBlock(2), 0); }
		public static int ReadInt(this Stream stm) { return BitConverter.ToInt32(stm.ReadBlock(4), 0); }
		public static uint ReadUInt(this Stream stm) { return BitConverter.ToUInt32(stm.ReadBlock(4), 0); }
		public static long ReadLong(this Stream stm) { return BitConverter.ToInt64(stm.ReadBlock(8), 0); }
		public static ulong ReadULong(this Stream stm) { return BitConverter.ToUInt64(stm.ReadBlock(8), 0); }
		public static float ReadFloat(this Stream stm) { return BitConverter.ToSingle(stm.ReadBlock(4), 0); }
		public static double ReadDouble(this Stream stm) { return BitConverter.ToDouble(stm.ReadBlock(8), 0); }

		public static string ReadString(this Stream stm)
		{
			int n = stm.ReadInt();
			return n < 0 ? null : Encoding.UTF8.GetString(stm.ReadBlock(n));
		}

		static void Put(Stream stm, byte[] data) { stm.Write(data, 0, data.Length); }
		public static void Write(this Stream stm, bool v) { Put(stm, BitConverter.GetBytes(v)); }
		public static void Write(this Stream stm, char v) { Put(stm, BitConverter.GetBytes(v)); }
		public static void Write(this Stream stm, short v) { Put(stm, BitConverter.GetBytes(v)); }
		public static void Write(this Stream stm, ushort v) { Put(stm, BitConverter.GetBytes(v)); }
		public static void Write(this Stream stm, int v) { Put(stm, BitConverter.GetBytes(v)); }
		public static void Write(this Stream stm, uint v) { Put(stm, BitConverter.GetBytes(v)); }
		public static void Write(this Stream stm, long v) { Put(stm, BitConverter.GetBytes(v)); }
		public static void Write(this Stream stm, ulong v) { Put(stm, BitConverter.GetBytes(v)); }
		public static void Write(this Stream stm, float v) { Put(stm, BitConverter.GetBytes(v)); }
		public static void Write(this Stream stm, double v) { Put(stm, BitConverter.GetBytes(v)); }

		public static void Write(this Stream stm, string v)
		{
			if (v == null)
			{
				stm.Write(-1);
				return;
			}
			var data = Encoding.UTF8.GetBytes(v);
			stm.Write(data.Length);
			Put(stm, data);
		}

		public static int GetElemCount(this Array arr)
		{
			return arr.Length;
		}

		public static void GetSplitIndices(this Array arr, int index, int[] indices)
		{
			for (int d = arr.Rank - 1; d >= 0; --d)
			{
				int len = arr.GetLength(d);
				indices[d] = arr.GetLowerBound(d) + index % len;
				index /= len;
			}
		}

		public static void RemoveLast<T>(this List<T> list)
		{
			list.RemoveAt(list.Count - 1);
		}

		public static void ForEach<T>(this IEnumerable<T> items, Action<T> action)
		{
			foreach (var item in items)
				action(item);
		}

		public static string ToCSV<T>(this IEnumerable<T> items, string separator = ",")
		{
			return string.Join(separator, items);
		}

		public static IEnumerable<T> NoNull<T>(this IEnumerable<T> items) where T : class
		{
			return items.Where(x => x != null);
		}

		public static int IndexOf<T>(this T[] array, T item)
		{
			return Array.IndexOf(array, item);
		}

		// True when the key is there; its value is converted to T by Converter.
		public static bool TryGet<K, V, T>(IDictionary<K, V> dict, K key, out T value)
		{
			V found;
			value = default(T);
			if (!dict.TryGetValue(key, out found))
				return false;
			if (found != null)
				value = (T)Converter.Convert(found, typeof(T));
			return true;
		}
	}
}
