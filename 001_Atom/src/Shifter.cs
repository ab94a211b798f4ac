/*
 * Shifter reads or writes IShiftable object graphs in one pass through the same Shift code:
 * report files, cached thumbnails, and deep clones (Clone writes to memory and reads it back).
 * A file starts with its signature and file version. Every value then carries a one-byte tag:
 * a primitive or string is its TypeCode and its bytes; an object already shifted is a reference
 * to its number, so shared and circular references come back as they were. An IShiftable is its
 * [Shiftable] signature and version and whatever its Shift method shifts, with Version giving the
 * object's own stored version while it runs. Types with a registered callback shift through it;
 * lists and dictionaries shift their items; any other value shifts its fields.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;

namespace Atom
{
	[AttributeUsage(AttributeTargets.Class)]
	public class ShiftableAttribute : Attribute
	{
		public string Signature { get; private set; }
		public int Version { get; private set; }

		public ShiftableAttribute(string signature, int version)
		{
			Signature = signature;
			Version = version;
		}
	}

	public sealed class Shifter : IDisposable
	{
		enum Tag : byte { Null = 0, Ref = 1, Enum = 2, Bytes = 20, Shiftable, Callback, Dictionary, List, Fields }

		internal class ByReference : IEqualityComparer<object>
		{
			public new bool Equals(object a, object b) { return ReferenceEquals(a, b); }
			public int GetHashCode(object obj) { return RuntimeHelpers.GetHashCode(obj); }
		}

		static readonly Dictionary<Type, Func<Shifter, object, object>> sCallbacks = new Dictionary<Type, Func<Shifter, object, object>>();
		static readonly Dictionary<string, Type> sShiftables = new Dictionary<string, Type>();

		readonly Dictionary<object, int> mIDs = new Dictionary<object, int>(new ByReference());
		readonly List<object> mObjs = new List<object>();
		readonly bool mOwnsStream;

		public bool Reading { get; private set; }
		public bool Cloning { get; private set; }
		public int Version { get; private set; }
		public Stream Stm { get; private set; }

		public Shifter(string file, ShiftMode mode, string signature, int version)
		{
			Reading = mode == ShiftMode.Read;
			Stm = Reading ? new FileStream(file, FileMode.Open, FileAccess.Read) : new FileStream(file, FileMode.Create);
			mOwnsStream = true;
			Version = version;
			if (!Reading)
			{
				Stm.Write(signature);
				Stm.Write(version);
				return;
			}
			try
			{
				if (Stm.ReadString() != signature || (Version = Stm.ReadInt()) > version)
					throw new ShifterException("Header", "{0} is not a {1} file of version {2} or older", file, signature, version);
			}
			catch
			{
				Stm.Dispose();
				throw;
			}
		}

		Shifter(Stream stm, bool reading)
		{
			Stm = stm;
			Reading = reading;
			Cloning = true;
		}

		public void Dispose()
		{
			if (mOwnsStream)
				Stm.Dispose();
		}

		public static object Clone(object obj)
		{
			var stm = new MemoryStream();
			new Shifter(stm, false).ShiftRaw(ref obj);
			stm.Position = 0;
			object copy = null;
			new Shifter(stm, true).ShiftRaw(ref copy);
			return copy;
		}

		// The callback writes obj and returns it, or (reading, obj null) reads and returns a new value.
		public static void RegisterCB(Type type, Func<Shifter, object, object> cb)
		{
			lock (sCallbacks)
				sCallbacks[type] = cb;
		}

		public Shifter Shift<T>(ref T value)
		{
			object obj = value;
			ShiftRaw(ref obj);
			value = (T)obj;
			return this;
		}

		// The items of a list; reading replaces them.
		public Shifter Shift(IList list)
		{
			if (Reading)
			{
				list.Clear();
				for (int n = Stm.ReadInt(); n > 0; --n)
					list.Add(Read());
			}
			else
			{
				Stm.Write(list.Count);
				foreach (var item in list)
					Write(item);
			}
			return this;
		}

		public void ShiftRaw(ref object obj)
		{
			if (Reading)
				obj = Read();
			else
				Write(obj);
		}

		static Func<Shifter, object, object> FindCB(Type type)
		{
			lock (sCallbacks)
				for (Func<Shifter, object, object> cb; type != null; type = type.BaseType)
					if (sCallbacks.TryGetValue(type, out cb))
						return cb;
			return null;
		}

		static Type FindShiftable(string signature)
		{
			lock (sShiftables)
			{
				Type type;
				if (!sShiftables.TryGetValue(signature, out type))
				{
					foreach (var assy in AppDomain.CurrentDomain.GetAssemblies())
					{
						Type[] types;
						try { types = assy.GetTypes(); }
						catch (ReflectionTypeLoadException ex) { types = ex.Types.Where(t => t != null).ToArray(); }
						foreach (var t in types)
						{
							ShiftableAttribute att;
							try { att = t.GetCustomAttribute<ShiftableAttribute>(false); }
							catch (System.IO.FileNotFoundException) { continue; }	// attributes of a type from a host not present here
							if (att != null)
								sShiftables[att.Signature] = t;
						}
					}
					if (!sShiftables.TryGetValue(signature, out type))
						throw new ShifterException("Type", "No [Shiftable(\"{0}\")] class is loaded", signature);
				}
				return type;
			}
		}

		static IEnumerable<FieldInfo> Fields(Type type)
		{
			const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
			for (; type != null; type = type.BaseType)
				foreach (var f in type.GetFields(flags))
					yield return f;
		}

		void ShiftObject(IShiftable obj, int version)
		{
			int outer = Version;
			Version = version;
			obj.Shift(this);
			Version = outer;
		}

		void Write(object obj)
		{
			if (obj == null)
			{
				Stm.WriteByte((byte)Tag.Null);
				return;
			}
			var type = obj.GetType();
			if (type.IsEnum)
			{
				Stm.WriteByte((byte)Tag.Enum);
				Stm.Write(type.AssemblyQualifiedName);
				Stm.Write(Convert.ToInt64(obj));
				return;
			}
			if (type.IsPrimitive || obj is string)
			{
				var code = Type.GetTypeCode(type);
				Stm.WriteByte((byte)code);
				switch (code)
				{
					case TypeCode.Boolean: Stm.Write((bool)obj); break;
					case TypeCode.Char: Stm.Write((char)obj); break;
					case TypeCode.SByte: Stm.WriteByte((byte)(sbyte)obj); break;
					case TypeCode.Byte: Stm.WriteByte((byte)obj); break;
					case TypeCode.Int16: Stm.Write((short)obj); break;
					case TypeCode.UInt16: Stm.Write((ushort)obj); break;
					case TypeCode.Int32: Stm.Write((int)obj); break;
					case TypeCode.UInt32: Stm.Write((uint)obj); break;
					case TypeCode.Int64: Stm.Write((long)obj); break;
					case TypeCode.UInt64: Stm.Write((ulong)obj); break;
					case TypeCode.Single: Stm.Write((float)obj); break;
					case TypeCode.Double: Stm.Write((double)obj); break;
					case TypeCode.String: Stm.Write((string)obj); break;
					default: throw new ShifterException("Type", "Cannot shift {0}", type);
				}
				return;
			}
			if (!type.IsValueType)
			{
				int id;
				if (mIDs.TryGetValue(obj, out id))
				{
					Stm.WriteByte((byte)Tag.Ref);
					Stm.Write(id);
					return;
				}
				mIDs.Add(obj, mIDs.Count);
			}
			var cb = FindCB(type);
			var bytes = obj as byte[];
			var shiftable = obj as IShiftable;
			if (cb != null)
			{
				Stm.WriteByte((byte)Tag.Callback);
				Stm.Write(type.AssemblyQualifiedName);
				cb(this, obj);
			}
			else if (bytes != null)
			{
				Stm.WriteByte((byte)Tag.Bytes);
				Stm.Write(bytes.Length);
				Stm.Write(bytes, 0, bytes.Length);
			}
			else if (shiftable != null)
			{
				var att = type.GetCustomAttribute<ShiftableAttribute>(true);
				if (att == null)
					throw new ShifterException("Type", "{0} has no [Shiftable] attribute", type);
				Stm.WriteByte((byte)Tag.Shiftable);
				Stm.Write(att.Signature);
				Stm.Write(att.Version);
				ShiftObject(shiftable, att.Version);
			}
			else if (obj is IDictionary)
			{
				var dict = (IDictionary)obj;
				Stm.WriteByte((byte)Tag.Dictionary);
				Stm.Write(type.AssemblyQualifiedName);
				Stm.Write(dict.Count);
				foreach (DictionaryEntry e in dict)
				{
					Write(e.Key);
					Write(e.Value);
				}
			}
			else if (obj is IList && !type.IsArray)
			{
				Stm.WriteByte((byte)Tag.List);
				Stm.Write(type.AssemblyQualifiedName);
				Shift((IList)obj);
			}
			else
			{
				Stm.WriteByte((byte)Tag.Fields);
				Stm.Write(type.AssemblyQualifiedName);
				foreach (var f in Fields(type))
					Write(f.GetValue(obj));
			}
		}

		Type ReadType()
		{
			var name = Stm.ReadString();
			var type = Type.GetType(name);
			if (type == null)
				throw new ShifterException("Type", "Type {0} is not loaded", name);
			return type;
		}

		// Numbers objects in the order Write met them: before their contents are read.
		object Keep(object obj)
		{
			if (obj != null && !obj.GetType().IsValueType)
				mObjs.Add(obj);
			return obj;
		}

		object Read()
		{
			int tag = Stm.ReadByte();
			switch ((Tag)tag)
			{
				case Tag.Null: return null;
				case Tag.Ref: return mObjs[Stm.ReadInt()];
				case Tag.Enum:
				{
					var type = ReadType();
					return Enum.ToObject(type, Stm.ReadLong());
				}
				case Tag.Bytes: return Keep(Stm.ReadBlock(Stm.ReadInt()));
				case Tag.Shiftable:
				{
					var type = FindShiftable(Stm.ReadString());
					int version = Stm.ReadInt();
					var obj = (IShiftable)Keep(Activator.CreateInstance(type, true));
					ShiftObject(obj, version);
					return obj;
				}
				case Tag.Callback:
				{
					var type = ReadType();
					int slot = mObjs.Count;
					if (!type.IsValueType)
						mObjs.Add(null);
					var obj = FindCB(type)(this, null);
					if (!type.IsValueType)
						mObjs[slot] = obj;
					return obj;
				}
				case Tag.Dictionary:
				{
					var dict = (IDictionary)Keep(Activator.CreateInstance(ReadType(), true));
					for (int n = Stm.ReadInt(); n > 0; --n)
					{
						var key = Read();
						dict[key] = Read();
					}
					return dict;
				}
				case Tag.List:
				{
					var list = (IList)Keep(Activator.CreateInstance(ReadType(), true));
					Shift(list);
					return list;
				}
				case Tag.Fields:
				{
					var type = ReadType();
					var obj = Keep(FormatterServices.GetUninitializedObject(type));
					foreach (var f in Fields(type))
						f.SetValue(obj, Read());
					return obj;
				}
			}
			switch ((TypeCode)tag)
			{
				case TypeCode.Boolean: return Stm.ReadBool();
				case TypeCode.Char: return Stm.ReadChar();
				case TypeCode.SByte: return (sbyte)Stm.ReadBlock(1)[0];
				case TypeCode.Byte: return Stm.ReadBlock(1)[0];
				case TypeCode.Int16: return Stm.ReadShort();
				case TypeCode.UInt16: return Stm.ReadUShort();
				case TypeCode.Int32: return Stm.ReadInt();
				case TypeCode.UInt32: return Stm.ReadUInt();
				case TypeCode.Int64: return Stm.ReadLong();
				case TypeCode.UInt64: return Stm.ReadULong();
				case TypeCode.Single: return Stm.ReadFloat();
				case TypeCode.Double: return Stm.ReadDouble();
				case TypeCode.String: return Stm.ReadString();
			}
			throw new ShifterException("Format", "Unknown tag {0} in the shifted stream", tag);
		}
	}
}
