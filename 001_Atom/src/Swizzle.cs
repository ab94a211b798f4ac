/*
 * Serializes an object graph to a stream and reads it back. Reflection describes each type's
 * fields once per stream, and integer IDs are given to types and class instances so that a
 * repeated reference is written as a cross-reference. Write emits a signature and version, then
 * WriteObject walks the graph; WriteTypeDesc writes a type's ID, name, kind and field list the
 * first time that type appears. Read checks the header and mirrors this through ReadObject and
 * GetTypeDesc, which rebuild field mappings and cope with renamed or missing fields and types
 * through Altname attributes, namespace renames and PrimitiveConverter. Both directions share the
 * ID tables, counters and current stream, which Cleanup resets at the start and end of each call,
 * so calls must not overlap on one instance. DeepClone chains Write and Read through memory, and
 * Dump prints a readable tree using the same object-ID table.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Collections;
using System.Reflection;

namespace Atom {
  public class Swizzle {
    // primitives are stored, in order, to these IDs
    private enum PrimType {
      /// <summary>
      /// These numeric values are written to disk as primitive type IDs, so reordering or inserting
      /// members changes the file format; the order must also match the tprim array in the
      /// constructor, since each ID is the array index plus PRIMITIVE_FIRST.
      /// </summary>
      Bool            = 0x8000,
      Double,
      Float,
      Int,
      UInt,
      Short,
      UShort,
      Long,
      ULong,
      String,
      Char,
      Byte,
      SByte,
    }
    /// <summary>
    /// IDs from PRIMITIVE_FIRST through PRIMITIVE_LAST are reserved: GetTypeDesc treats any ID in
    /// this range as an index into mIDPrimitive, so ordinary type IDs handed out by mnNextType have
    /// to stay below it.
    /// </summary>
    private const int PRIMITIVE_FIRST = (int) PrimType.Bool;
    private const int PRIMITIVE_LAST  = PRIMITIVE_FIRST + 255; // more than we need

    // special XREF for cross-referencing previously-written objects
    private const int XREF = PRIMITIVE_LAST + 1;

    // unnamed array, has a fixed empty typedesc
    private const int ARRAY = XREF + 1;

    // type kinds are stored in the file
    // so be careful if you add stuff to this enum
    private enum TypeKind {
      /// <summary>
      /// Each value is written as a ushort right after a new type's name in WriteTypeDesc and read
      /// back in GetTypeDesc, which throws for values it does not handle.
      /// </summary>
      Primitive = 0,
      Class,
      Struct,
      Array,
      Dictionary,
      List,
      Nullable,
    };

    // the type descriptors translate fields+types from .NET data structures
    //    to/from an ID-based format, so that it serializes into disk files
    private class TypeDesc {
      public System.Type                   mType;               // .NET type
      public ushort                        mnID;                // used in disk file
      public System.Reflection.ConstructorInfo mConstructor;    // constructor, if any
      public System.Reflection.MethodInfo  mPostLoad, mPreSave; // handler, if any
      public TypeKind                      mKind;               // kind of type
      public int                           mnRank;              // if array, this is rank
      public TypeDesc                      mElemType, mElemType2; // if array, this is elem type

      /// <summary>
      /// Field order is the order WriteTypeDesc wrote them in; ReadObject reads values in exactly
      /// this order, so it must match the stream.
      /// </summary>
      public List<FieldDesc>               mFields = new List<FieldDesc>();

      /// <summary>
      /// Uses the parameterless constructor found by GetTypeDesc, which may be non-public; when
      /// none was found, for example for a struct, Activator.CreateInstance makes the object
      /// instead.
      /// </summary>
      public object MakeObject() {
        if (mConstructor == null) return System.Activator.CreateInstance(mType);
        else return mConstructor.Invoke(null);
      }
    };

    /// <summary>
    /// Maps one field as stored on disk to a live field: mDiskType is the type the value was
    /// written with, mConverter adapts it when the live field's type differs, and miSkipAssign
    /// marks values that are still read, to keep the stream aligned, but then discarded.
    /// </summary>
    private class FieldDesc {
      public System.Reflection.FieldInfo   mField;
      public TypeDesc                      mDiskType;
      public PrimitiveConverter.Converter mConverter;
      public bool                          miSkipAssign = false;
    };

    // description of a primitive type
    private Dictionary<System.Type, TypeDesc> mPrimitive = new Dictionary<System.Type, TypeDesc>();
    
    /// <summary>
    /// GetFields leaves out fields marked with this, so they are neither written nor read, and
    /// after loading they keep the value the constructor gave them.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class SkipAttribute : Attribute {
      public SkipAttribute() {}
    };
    
    /// <summary>
    /// Lists former names: PickTypeByName compares them with a stored type name, and GetTypeDesc
    /// compares field altnames with a stored field name when no field has that name.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Enum | AttributeTargets.Field)]
    public class AltnameAttribute : Attribute {
      internal readonly string[] Names;
      public AltnameAttribute(params string[] s) {
        Names = s;
      }
    }

    /// <summary>
    /// Maps an old leading namespace segment to a new one; filled by NamespaceRenamed and consulted
    /// by PickTypeByName.
    /// </summary>
    private Dictionary<String, string> mAltNamespace = new Dictionary<string, string>();

    /// <summary>
    /// GetFields compares the level of a class with the levels of its field types and drops fields
    /// whose type has a lower level, unless IgnoreLevel is set.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class LevelAttribute : Attribute {
      internal readonly int Level;
      public LevelAttribute(int n) {
        Level = n;
      }
    }

    /// <summary>
    /// Only DumpObj reads this: marked fields and properties of a nested class object are printed
    /// in parentheses beside its ID.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public class LabelAttribute : Attribute {
      public LabelAttribute() {}
    }

    // these attributes control the operation of classes registered with Swizzle
    [AttributeUsage(AttributeTargets.Method)]
    public class PostLoadAttribute : Attribute {
      public PostLoadAttribute() {}
    }

    /// <summary>
    /// GetTypeDesc finds the PostLoad method and ReadObject calls it once an object's fields are
    /// read; WriteTypeDesc finds the PreSave method and WriteObject calls it before the fields are
    /// written. Either method must take no parameters, or an IOException is thrown.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public class PreSaveAttribute : Attribute {
      public PreSaveAttribute() {}
    }
    
    /// <summary>
    /// Snapshot of the assemblies loaded when this instance is created; PickTypeByName searches
    /// only these.
    /// </summary>
    Assembly[] mAssys = AppDomain.CurrentDomain.GetAssemblies();

    /// <summary>
    /// Indexed by primitive ID minus PRIMITIVE_FIRST, in the same order as tprim.
    /// </summary>
    List<TypeDesc> mIDPrimitive = new List<TypeDesc>();

    // ID arrays: these contain type metadata that supercedes the written
    // version with later versions
    Dictionary<Type, TypeDesc> mTypeID = new Dictionary<Type, TypeDesc>();
    /// <summary>
    /// Indexed by type ID in reading order; Cleanup puts null at index 0 so that type ID 1 lands at
    /// index 1, and ID 0 can mean null.
    /// </summary>
    List<TypeDesc>             mIDType = new List<TypeDesc>();
    // object ID's: these contain the live copy of the data
    // along with xrefs
    Dictionary<object, uint>   mObjID = new Dictionary<object, uint>(new Shifter.ByReference());
    /// <summary>
    /// On read, mIDObj maps object IDs to objects in creation order, the same order in which
    /// WriteObject numbers them, so XREF IDs resolve; mObjID is the writing side's object-to-ID
    /// map, also used by Dump.
    /// </summary>
    Dictionary<uint, object>   mIDObj = new Dictionary<uint, object>();

    // counters for the next object and type IDs
    uint   mnNextObj = 0;
    /// <summary>
    /// Both counters are pre-incremented, so the first object and type IDs are 1.
    /// </summary>
    ushort mnNextType = 0;

    // the actual stream for the file
    private System.IO.Stream    mStm;

    //
    // general modes
    //
    
    private bool mIgnoreLevel;
    /// <summary>
    /// Affects writing and Dump only, by changing which fields GetFields yields; the reader takes
    /// its field list from the stream.
    /// </summary>
    public bool IgnoreLevel {
      get { return mIgnoreLevel; }
      set { mIgnoreLevel = value; }
    }

    // early constructor: set up the primitive mappings
    public Swizzle() {
      // The order must match PrimType: for example int sits at index 3 and gets ID 0x8003.
      Type[] tprim = new Type[] {
        typeof(bool),
        typeof(double),
        typeof(float),
        typeof(int),
        typeof(uint),
        typeof(short),
        typeof(ushort),
        typeof(long),
        typeof(ulong),
        typeof(string),
        typeof(char),
        typeof(byte),
        typeof(sbyte)
      };

      for (int i=0; i < tprim.Length; ++i) {
        TypeDesc td = new TypeDesc();
        td.mType = tprim[i];
        td.mnID = (ushort) (i + PRIMITIVE_FIRST);
        td.mKind = TypeKind.Primitive;
        mPrimitive.Add(tprim[i], td);
        mIDPrimitive.Add(td);
      }
    }

    // cleanup operations returning swizzle to a fresh state
    private void Cleanup() {
      // Called at the start and end of Read and Write, so ID numbering restarts at 1 for each
      // stream and no object references outlive a call.
      mTypeID.Clear();
      mIDType.Clear();
      mObjID.Clear();
      mIDObj.Clear();
      mnNextObj = 0;
      mnNextType = 0;
      mIDType.Add(null);  // make the 0th type invalid, so it can act as 'null'
    }

    // data version: this differs from .atm version
    int mnVersion = 3;

    /// <summary>
    /// The copy follows the file format's rules: Skip and delegate-typed fields get constructor
    /// defaults, PreSave and PostLoad both run, and obj must be a class because Write rejects
    /// anything else.
    /// </summary>
    public object DeepClone(object obj) {
      MemoryStream stm = new MemoryStream();
      Write(stm, obj);
      stm.Position = 0;
      return Read(stm);
    }

    static void Indent(System.IO.TextWriter stm, int n) {
      stm.Write(new string(' ', n));
    }

    /// <summary>
    /// Prints one object, giving each class object an ID in the object tables on first sight. At
    /// indent 0 the object's fields are expanded; a nested class object prints only its ID and
    /// labels, and because it was just added to mIDObj, the loop in Dump expands it later at top
    /// level. Structs are expanded inline at any depth.
    /// </summary>
    void DumpObj(object obj, System.IO.TextWriter stm, int nIndent) {
      if (obj == null) {
        stm.WriteLine("null");
        return;
      }
      if (obj.GetType() == typeof(string)) {
        stm.WriteLine("\"{0}\"", obj);
        return;
      }
      var type = obj.GetType();
      stm.Write("{0} {{ ", type.Name);
      var flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
      if (type.IsClass) {
        uint n;
        if (!mObjID.TryGetValue(obj, out n)) {
          mObjID.Add(obj, ++mnNextObj);
          mIDObj.Add(mnNextObj, obj);
          n = mnNextObj;
        }
        stm.Write("#{0} ", n);
        if (nIndent > 0) {
          foreach (var f in type.GetFields(flags)) {
            var fi = f;
            if (fi.GetCustomAttributes(typeof(LabelAttribute), false).Length > 0)
              stm.Write("({0}) ", fi.GetValue(obj));
          }
          foreach (var p in type.GetProperties(flags))
            if (p.GetCustomAttributes(typeof(LabelAttribute), false).Length > 0)
              stm.Write("({0}) ", p.GetValue(obj, null));
        }
        if (nIndent > 0) {
          stm.WriteLine("}");
          return;
        }
      }
      stm.WriteLine();
      foreach (var f in GetFields(type, IgnoreLevel)) {
        var fi = f;
        var t = fi.FieldType;
        var fv = fi.GetValue(obj);
        var n = fi.Name;
        // Auto-property backing fields are named like '<Size>k__BackingField'; dropping the
        // leading '<' and the 16-character suffix leaves 'Size'.
        if (n.EndsWith(">k__BackingField"))
          n = n.Substring(1, n.Length - 1 - 16);
        Indent(stm, nIndent + 2);
        stm.Write("{0} = ", n);
        // Primitives and strings print as text, arrays and ILists list their elements with
        // indices, and anything else recurses one level deeper.
        if (t.IsPrimitive || t == typeof(string))
          stm.WriteLine(fv);
        else if (t.IsArray && fv != null) {
          stm.WriteLine("Array {");
          var arr = (Array)fv;
          var et = t.GetElementType();
          var si = new int[arr.Rank];
          var n2 = arr.GetElemCount();
          for (var j = 0; j < n2; ++j) {
            // Fills si with the per-dimension indices of element j, which are used both to fetch
            // the element and to print its position.
            arr.GetSplitIndices(j, si);
            var v = arr.GetValue(si);
            Indent(stm, nIndent + 4);
            stm.Write("[");
            for (var k = 0; k < si.Length; ++k) {
              if (k > 0)
                stm.Write(", ");
              stm.Write(si[k]);
            }
            stm.Write("] = ");
            if (et.IsPrimitive)
              stm.WriteLine(v);
            else
              DumpObj(v, stm, nIndent + 4);
          }
          Indent(stm, nIndent + 2);
          stm.WriteLine("}");
        }
        else if (fv is System.Collections.IList) {
          var il = fv as System.Collections.IList;
          stm.WriteLine("IList {");
          var j = 0;
          foreach (var v in il) {
            Indent(stm, nIndent + 4);
            stm.Write("[{0}] = ", j++);
            // Null elements go to DumpObj, which prints "null".
            if (v != null && v.GetType().IsPrimitive)
              stm.WriteLine(v);
            else
              DumpObj(v, stm, nIndent + 4);
          }
          Indent(stm, nIndent + 2);
          stm.WriteLine("}");
        }
        else
          DumpObj(fv, stm, nIndent + 2);
      }
      Indent(stm, nIndent);
      stm.WriteLine("}");
    }

    /// <summary>
    /// Seeds the object table with the root as ID 1, then dumps IDs in order until one is missing.
    /// DumpObj appends each new class object it meets, so each one reached gets printed once, and
    /// shared references show up as repeated IDs rather than repeated bodies.
    /// </summary>
    public void Dump(object seed, TextWriter stm) {
      Cleanup();
      mObjID.Add(seed, ++mnNextObj);
      mIDObj.Add(mnNextObj, seed);
      for (uint n = 1; mIDObj.TryGetValue(n, out object obj); n++)
        DumpObj(obj, stm, 0);
      stm.Flush();
    }

    /// <summary>
    /// Walks up the base types because Type.GetField with instance flags does not return private
    /// fields declared in a base class; the match in the most derived type wins.
    /// </summary>
    private static FieldInfo FindField(System.Type type, string name, System.Reflection.BindingFlags flags) {
      while (type != null) {
        var f = type.GetField(name, flags);
        if (f != null)
          return f;
        type = type.BaseType;
      }
      return null;
    }

    /// <summary>
    /// Yields the fields to serialize: the type's own fields first, then each base class's in turn,
    /// which sets the field order written to the stream. Skip fields, delegate-typed fields and,
    /// unless levels are ignored, fields whose type has a lower Level than the class are left out.
    /// </summary>
    public static IEnumerable<System.Reflection.FieldInfo> GetFields(System.Type type, bool iIgnoreLevel) {
      int iLevel = 0;
      if (!iIgnoreLevel) {
        // The class level comes from its own or an inherited Level attribute; a class without one
        // counts as level 0.
        var obj = type.GetCustomAttributes(typeof(Atom.Swizzle.LevelAttribute), true);
        if (obj.Length > 0)
          iLevel = ((Atom.Swizzle.LevelAttribute)obj[0]).Level;
      }

      System.Type tmd = typeof(MulticastDelegate);
      var flags = System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic
        | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.DeclaredOnly;
      while (type != null) {
        foreach (var fi in type.GetFields(flags)) {
          if (fi.GetCustomAttributes(typeof(Atom.Swizzle.SkipAttribute), false).Length > 0)
            continue;                     
          if (fi.FieldType.BaseType == tmd) // event: doesn't have a constructor that works when doing deserialization + reconstruction
            continue;
          if (!iIgnoreLevel) {
            var obj = fi.FieldType.GetCustomAttributes(typeof(Atom.Swizzle.LevelAttribute), true);
            if (obj.Length > 0) {
              var iLevelOther = ((Atom.Swizzle.LevelAttribute)obj[0]).Level;
              // Example: in a class at Level 2, a field whose type is marked Level 1 is dropped,
              // while one of Level 2 or 3, or of an unmarked type, is kept.
              if (iLevelOther < iLevel)   // fields from base class have lower level
                continue;
            }
          }
          yield return (fi);
        }
        type = type.BaseType;
      }
    }

    /// <summary>
    /// Resolves a type ID read from the stream. Primitive IDs map to fixed descriptors and known
    /// IDs to ones read earlier; any other ID means a full descriptor follows inline (name, kind,
    /// then kind-specific data), which is parsed here, recursing for field and element types.
    /// suggestedType, the live field's type, is used when its full name matches, which skips the
    /// assembly search.
    /// </summary>
    private TypeDesc GetTypeDesc(ushort typeid, Type suggestedType) {
      if (typeid >= PRIMITIVE_FIRST && typeid <= PRIMITIVE_LAST)
        return mIDPrimitive[typeid - PRIMITIVE_FIRST];

      // A new ID is taken to equal mIDType.Count, the index the Add below gives it, because the
      // writer numbers types in the same order it first writes them.
      if (typeid < mIDType.Count)
        return mIDType[typeid];

      string typename = mStm.ReadString();
      System.Type type;
      if (suggestedType != null && suggestedType.FullName == typename)
        type = suggestedType;
      else
        type = PickTypeByName(typename);
      var flags = System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic
        | System.Reflection.BindingFlags.Instance;

      TypeDesc td = new TypeDesc();
      // The descriptor is stored before its fields are read, so a field referring to the same type
      // finds it as known; type may be null when no matching .NET type exists, and the descriptor
      // is still built so its data can be read and skipped.
      td.mType = type; // the .NET type
      mIDType.Add(td); // store for later lookup
      td.mKind = (TypeKind) mStm.ReadUShort(); // the kind of type
      switch (td.mKind) {
        case TypeKind.Class:
        case TypeKind.Struct:
          for (;;) {
            typename = mStm.ReadString();
            // An empty name ends the field list, matching the terminator written by WriteTypeDesc.
            if (typename == "")  // no more fields
              break;

            FieldDesc fd = new FieldDesc();
            fd.mField = FindField(type, typename, flags);
            // When no field has the stored name, a field whose Altname attribute lists that name
            // is used instead.
            if (fd.mField == null && type != null) {
              // see if this is an alt name
              var fields = type.GetFields(flags);
              for (var i = 0; i < fields.Length; ++i) {
                var altfield = fields[i];
                var alts = altfield.GetCustomAttributes(typeof(AltnameAttribute), false);
                if (alts.Length > 0) {
                  AltnameAttribute aaa = (AltnameAttribute)alts[0];
                  foreach (var altname in aaa.Names)
                    if (altname == typename) {
                      fd.mField = altfield;
                      break;
                    }
                }
              }
            }
            // The field's type ID is read even when the field is gone, because it may carry an
            // inline descriptor that later IDs refer to.
            fd.mDiskType = GetTypeDesc(mStm.ReadUShort(), fd.mField != null ? fd.mField.FieldType : null);
            // Skipped fields are still read to keep the stream aligned. If the disk type differs
            // from the field's type, the value is assigned only through a converter that
            // PrimitiveConverter supplies; otherwise it is dropped.
            if (fd.mField == null || fd.mDiskType.mType == null)
              fd.miSkipAssign = true;
            else if (fd.mDiskType.mType != fd.mField.FieldType) {
              fd.mConverter = PrimitiveConverter.GetConverter(fd.mDiskType.mType, fd.mField.FieldType);
              if (fd.mConverter == null)
                fd.miSkipAssign = true;
            }
            td.mFields.Add(fd);
          }
          break;

        case TypeKind.Array:
          // Layout after the kind: the rank as a ushort, then the element type ID.
          td.mnRank = mStm.ReadUShort();
          td.mElemType = GetTypeDesc(mStm.ReadUShort(), null);
          break;

        case TypeKind.List:
          td.mElemType = GetTypeDesc(mStm.ReadUShort(), null);
          break;
        
        case TypeKind.Dictionary:
          td.mElemType = GetTypeDesc(mStm.ReadUShort(), null);
          td.mElemType2 = GetTypeDesc(mStm.ReadUShort(), null);
          break;

        case TypeKind.Nullable:
          td.mElemType = GetTypeDesc(mStm.ReadUShort(), null);
          break;

        default:
          throw new System.NotImplementedException();
      }

      // For an unknown type, constructor and PostLoad lookup are skipped; all its fields have
      // miSkipAssign set, so ReadObject reads their values and discards them.
      if (type == null)
        return td;

      // find the constructor, if any
      foreach (var ci in type.GetConstructors(flags))
        if (ci.GetParameters().Length == 0) {
          td.mConstructor = ci;
          break;
        }

      // find PostLoad, if any
      foreach (var mi in type.GetMethods(flags)) {
        for (int i = 0; i < 2; ++i) // first try non-inherited then try inherited
        if (mi.GetCustomAttributes(typeof(PostLoadAttribute), i==1).Length > 0) {
          if (mi.GetParameters().Length > 0) 
            throw new System.IO.IOException(string.Format("Type {0}: [PostLoad] method should have no parameters", type.FullName));
          td.mPostLoad = mi;
          break;
        }
      }

      return td;
    }

    /// <summary>
    /// Registers that a stored type name whose text up to the first dot is oldname should be
    /// retried with newname. The first mapping for a name wins, and it must be registered before
    /// Read.
    /// </summary>
    public void NamespaceRenamed(string oldname, string newname) {
      if (!mAltNamespace.ContainsKey(oldname))
        mAltNamespace.Add(oldname, newname);
    }
    
    // PickTypeByName: type might not exist or name might have changed
    private Type PickTypeByName(String s) {
      // ss keeps the name exactly as stored, for matching against a type's full Altname.
      var ss = s;
      foreach (var assy in mAssys) {
        // first try exactly as given
        var type = assy.GetType(s);
        if (type != null)
          return type;
      }

      // now try the old->new namespace mapping
      var n = s.IndexOf('.');
      // Example: with 'Old' mapped to 'New', 'Old.Outer+Inner' becomes 'New.Outer+Inner'; only the
      // text before the first dot is looked up.
      if (n != -1) {
        if (mAltNamespace.TryGetValue(s.Substring(0, n), out string newname))
          s = newname + s.Substring(n);
        n = s.IndexOf('.');         // see if this has a namespace
      }

      // pfx is everything up to and including the first dot; with no dot, n is -1, so rest becomes
      // the whole name and pfx stays empty.
      var pfx = "";
      if (n != -1)                  // has a namespace
        pfx = s.Substring(0, n) + ".";
      var rest = s.Substring(n + 1);
      var parts = rest.Split('+');  // split into type and parent(s)

      // now progressively try partial names
      for (var j = 0; j < parts.Length; ++j) {
        // Builds prefixes of the nesting chain: for 'N.Outer+Inner' it tries 'N.Outer', then
        // 'N.Outer+Inner'. The type is returned only for the last part, and a failure at any
        // prefix returns null.
        var typename = pfx;         // start with namespace
        for (var i = 0; i <= j; ++i) {
          if (i > 0)
            typename += "+";
          typename += parts[i];    // add nested types
        }
        Type type = null;
        // first try exactly as given
        foreach (var assy in mAssys) {
          type = assy.GetType(typename);
          if (type != null)
            break;
        }
        if (type == null) {
          // no luck: scan all types looking for an altname attribute
          foreach (var assy in mAssys) {
            foreach (var t in assy.GetTypes()) {
              var aatt = t.GetCustomAttributes(typeof(AltnameAttribute), false);
              if (aatt.Length > 0) {
                AltnameAttribute attb = (AltnameAttribute) aatt[0];
                foreach (var altname in attb.Names) {
                  if (altname == ss)
                    return t;                 // an exact alt name
                  if (parts[j] == altname) {
                    var parent = t.Name.Split('+');
                    parts[j] = parent[parent.Length - 1];
                    type = t;
                    break;
                  }
                }
              }
              if (type != null)
                break;
            }
            if (type != null)
              break;
          }
          if (type == null)
            return null; // give up
        }
        if (j == parts.Length - 1)
          return type;
      }

      // we should never get here, but we need it to make the compiler happy
      return null;
    }

    /// <summary>
    /// Expects the signature and a version int written by Write. The stream's version replaces
    /// mnVersion only while reading and is restored in finally, even if reading throws.
    /// </summary>
    public object Read(System.IO.Stream stm) {
      Cleanup();
      mStm = stm;

      uint signature = stm.ReadUInt();
      if (signature != 0x6154654D ) // 'MeTa'
        throw new System.IO.IOException("Swizzle signature missing");
      int nVersion = mnVersion;
      mnVersion = stm.ReadInt();

      object ret;
      try {
        // A null descriptor makes ReadObject read the root's type ID from the stream.
        ret = ReadObject(null);
      } finally {
        mnVersion = nVersion;
      }

      Cleanup();
      return ret;
    }

    /// <summary>
    /// td is the declared disk type of the slot being read, or null for the root. Primitive and
    /// nullable slots are read inline without a type ID; otherwise a type ID comes first, with 0
    /// meaning null and XREF a back-reference.
    /// </summary>
    private object ReadObject(TypeDesc td) {
      // primitive reading gives us no additional info
      if (td != null && td.mKind == TypeKind.Primitive)
        return ReadPrimitive(td.mnID);

      // The flag is true when a value follows, as written by WriteObject.
      if (td != null && td.mKind == TypeKind.Nullable) {
        bool isnull = mStm.ReadBool();
        if (isnull)
          return ReadObject(td.mElemType);
        return null;
      }
      // read the type descriptor, which tells is the type of the
      // datum and whether it is something like a pointer or
      // otherwise derived from the underlying actual datum
      // e.g. references can be handled using an object ID table.
      if (mnVersion >= 3 || td == null || td.mType.IsClass || td.mType.IsInterface) {
        // Version 3 streams carry a type ID here for every slot; older ones only for class,
        // interface or root slots, so a struct slot reuses td as declared.
        ushort id = mStm.ReadUShort();
        if (id == 0)                  // alwaysnull
          return null;
        if (id == XREF) {
          uint xid = mStm.ReadUInt();
          return mIDObj[xid];
        }

        td = GetTypeDesc(id, null);
      }
      
      // class types are stored in an XREF table by assigning
      // an ID to a .NET object, and then referring to that ID
      // later when it shows up again.
      //
      // we treat primitive types and struct types as always being
      // unique objects, but the values of primitives get written
      // directly rather than having their IDs assigned

      object obj;

      switch (td.mKind) {

        case TypeKind.Class:
        case TypeKind.Struct:
          // For an unknown type, mType is null and the field values are still consumed but
          // discarded.
          obj = td.mType != null ? td.MakeObject() : null;
          // Only class objects take an object ID, matching WriteObject; for an unknown type the
          // stored kind decides. The ID is registered before fields are read, so a field pointing
          // back to this object resolves to it.
          if (td.mType != null ? td.mType.IsClass : td.mKind == TypeKind.Class) {
            uint id = ++mnNextObj;
            mIDObj.Add(id, obj);
          }
          foreach (var fd in td.mFields) {
            object dat = ReadObject(fd.mDiskType);
            if (!fd.miSkipAssign) {
              if (fd.mConverter != null)
                dat = fd.mConverter(dat);
              // A struct is held boxed here, so SetValue changes the boxed copy that is returned.
              fd.mField.SetValue(obj, dat);
            }
          }
          break;

        case TypeKind.Array: {
          // Dimensions come first and n is their product: a 2x3 array reads sizes 2 and 3, then 6
          // elements.
          int n = 1;
          var rank = new int[td.mnRank];
          var tmp = new int[td.mnRank];
          for (int i = 0; i < td.mnRank; ++i) {
            var sz = mStm.ReadInt();
            n *= sz;
            rank[i] = sz;
          }
          System.Array arr = Array.CreateInstance(td.mElemType.mType, rank);
          // Registered before its elements are read, so elements that refer back to the array
          // resolve to it.
          mIDObj.Add(++mnNextObj, arr);
          obj = arr;
          for (int i = 0; i < n; ++i) {
            arr.GetSplitIndices(i, tmp);
            arr.SetValue(ReadObject(td.mElemType), tmp);
          }
          } break;

        case TypeKind.List: {
          obj = td.MakeObject();
          mIDObj.Add(++mnNextObj, obj);
          var lst = (IList) obj;
          // The element count precedes the elements, as written by WriteObject.
          int tmp = mStm.ReadInt();
          for (int i=0; i < tmp; ++i)
            lst.Add(ReadObject(td.mElemType));
          } break;

        case TypeKind.Dictionary: {
          obj = td.MakeObject();
          mIDObj.Add(++mnNextObj, obj);
          var dict = (IDictionary) obj;
          int n = mStm.ReadInt();
          for (int i=0; i < n; ++i) {
            object key = ReadObject(td.mElemType);
            object val = ReadObject(td.mElemType2);
            dict.Add(key, val);
          }
          } break;

        case TypeKind.Nullable: {
          bool isnull = mStm.ReadBool();
          if (isnull)
            obj = ReadObject(td.mElemType);
          else
            obj = null;
          } break;

        case TypeKind.Primitive:
          obj = ReadPrimitive(td.mnID);
          break;

        default:
          throw new System.NotImplementedException();
      }

      // Runs after this object's fields, whose own new objects already ran theirs; objects
      // returned through XREF do not run it again.
      if (td.mPostLoad != null)
        td.mPostLoad.Invoke(obj, null);

      return obj;
    }

    private object ReadPrimitive(int nType) {
      switch ((PrimType) nType) {
        case PrimType.Bool:   return mStm.ReadBool();
        case PrimType.Double: return mStm.ReadDouble();
        case PrimType.Float:  return mStm.ReadFloat();
        case PrimType.Int:    return mStm.ReadInt();
        case PrimType.UInt:   return mStm.ReadUInt();
        case PrimType.Short:  return mStm.ReadShort();
        case PrimType.UShort: return mStm.ReadUShort();
        case PrimType.Long:   return mStm.ReadLong();
        case PrimType.ULong:  return mStm.ReadULong();
        case PrimType.String: return mStm.ReadString();
        case PrimType.Char:   return mStm.ReadChar();
        case PrimType.Byte:   return (byte) mStm.ReadByte();
        case PrimType.SByte:  return (sbyte) mStm.ReadByte();
      }
      throw new System.IO.IOException("Swizzle: Unhandled primitive type");
    }

    /// <summary>
    /// Writes the signature and the current version, then the root with a null descriptor so that
    /// its type ID and full descriptor are written.
    /// </summary>
    public void Write(System.IO.Stream stm, object obj) {
      Cleanup();
      mStm = stm;

      uint signature = 0x6154654D; // 'MeTa'
      stm.Write(signature);

      stm.Write(mnVersion);

      Type type = obj.GetType();
      // Value-type roots are rejected after the header has already been written.
      if (!type.IsClass)
        throw new System.IO.IOException("Swizzle: top level object must be a class");

      WriteObject(obj, null);

      mStm.Flush();

      Cleanup();
    }


    // all other objects are stored with a type descriptor first, which indicates
    // whether they are unique or not, and what their type is

    private void WriteObject(object obj, TypeDesc td) {

      // write data that is stored directly in the type descriptor
      if (td != null) {
        // td is the declared slot type when writing a field or element. Primitive and Nullable
        // slots are written without a type ID; any other value starts with one: 0 for null, XREF
        // plus the object ID for a class object already written, otherwise the ID of the runtime
        // type, which may be a subclass of the declared one.
        switch (td.mKind) {
          case TypeKind.Primitive:
            WritePrimitive(obj, td.mnID);
            return;
          case TypeKind.Nullable:
            // PRIMITIVE_FIRST is the Bool ID; the flag is true when a value follows.
            WritePrimitive(obj != null, PRIMITIVE_FIRST); // bool
            if (obj != null)
              WriteObject(obj, td.mElemType);
            return;
        }
      }

      if (obj == null) {
        mStm.Write((ushort) 0); // alwaysnull
      } else {
        Type type = obj.GetType();          // .NET type

        // Strings are classes but go through the primitive branch, so equal strings are never
        // shared through XREF.
        if (type.IsClass && type != typeof(string)) {
          uint id;
          if (mObjID.TryGetValue(obj, out id)) {
            mStm.Write((ushort) XREF);    // xref
            mStm.Write(id);
            return;
          }
          // The ID is assigned before the descriptor and fields are written, so a cycle back to
          // this object becomes an XREF; numbering matches the reader's creation order.
          mObjID.Add(obj, ++mnNextObj);
        }

        // With false, a primitive writes nothing here; its ID is written in the Primitive case
        // below.
        td = WriteTypeDesc(type, false);
        if (td.mPreSave != null)
          td.mPreSave.Invoke(obj, null);

        switch (td.mKind) {

          case TypeKind.Class:
          case TypeKind.Struct:
            foreach (var fd in td.mFields)
              WriteObject(fd.mField.GetValue(obj), fd.mDiskType);
            break;

          // for arrays, we write out the dimensions before the data
          case TypeKind.Array: {
            var arr = (System.Array) obj;
            // Each dimension's length goes first, so the reader can allocate before reading
            // elements.
            for (int i=0; i < arr.Rank; ++i)
              mStm.Write(arr.GetLength(i));
            int n = arr.GetElemCount();
            var tmp = new int[arr.Rank];
            for (int i=0; i < n; ++i) {
              arr.GetSplitIndices(i, tmp);
              WriteObject(arr.GetValue(tmp), td.mElemType);
            }
            } break;

          // for lists, the count goes before the data
          case TypeKind.List: {
            var lst = (IList) obj;
            mStm.Write(lst.Count);
            foreach (var item in lst)
              WriteObject(item, td.mElemType);
            } break;

          // for dictionaries, the count goes before the data
          case TypeKind.Dictionary: {
            var dict = (IDictionary) obj;
            // The entry count goes first; keys and values then alternate.
            mStm.Write(dict.Count);
            foreach (DictionaryEntry item in dict) {
              WriteObject(item.Key, td.mElemType);
              WriteObject(item.Value, td.mElemType2);
            }
            } break;

          // inline primitives
          case TypeKind.Primitive:
            // A boxed primitive in an untyped slot, such as an int in a List of object, is written
            // as its primitive ID followed by the value.
            WriteTypeDesc(type, true);
            WritePrimitive(obj, td.mnID);
            break;
            
          default:
            throw new System.NotSupportedException();
        }
      }
    }

    private void WritePrimitive(object obj, int nType) {
      switch ((PrimType) nType) {
        case PrimType.Bool:   mStm.Write( (bool)   obj); break;
        case PrimType.Double: mStm.Write( (double) obj); break;
        case PrimType.Float:  mStm.Write( (float)  obj); break;
        case PrimType.Int:    mStm.Write( (int)    obj); break;
        case PrimType.UInt:   mStm.Write( (uint)   obj); break;
        case PrimType.Short:  mStm.Write( (short)  obj); break;
        case PrimType.UShort: mStm.Write( (ushort) obj); break;
        case PrimType.Long:   mStm.Write( (long)   obj); break;
        case PrimType.ULong:  mStm.Write( (ulong)  obj); break;
        case PrimType.String: mStm.Write( (string) obj); break;
        case PrimType.Char:   mStm.Write( (char)   obj); break;
        case PrimType.Byte:   mStm.WriteByte( (byte)   obj); break;
        case PrimType.SByte:  mStm.WriteByte( (byte) (sbyte) obj); break;
        default:
          throw new System.IO.IOException("Swizzle: Unhandled primitive type");
      }
    }


    /// <summary>
    /// Writes the type ID for type and returns its descriptor. A type seen before writes just its
    /// ID; a new one gets the next ID, followed inline by its full name, kind and kind-specific
    /// data, recursing for the types those refer to. Primitives have fixed IDs and are written only
    /// when iAlwaysWrite is set.
    /// </summary>
    private TypeDesc WriteTypeDesc(Type type, bool iAlwaysWrite) {
      TypeDesc td;
      if (mPrimitive.TryGetValue(type, out td)) {
        if (iAlwaysWrite)
          mStm.Write(td.mnID);    // write out primitive type
        return td;
      }

      
      if (type.IsPrimitive) throw new System.IO.IOException(string.Format("Unhandled primitive type {0}", type));
      
      if (mTypeID.TryGetValue(type, out td)) {
        mStm.Write(td.mnID); // write out type ID
        return td;
      }

      ushort id = ++mnNextType;
      mStm.Write(id);   // write out type ID
      td = new TypeDesc();
      td.mType = type;
      td.mnID = id;
      mStm.Write(type.FullName);  // write out type name
      
      // Stored before the fields are described, so a field of the same type writes only its ID
      // instead of recursing without end.
      mTypeID.Add(type, td);

      // classify the type
      td.mKind = type.IsClass ? TypeKind.Class : TypeKind.Struct;
      // Later checks override earlier ones: a class implementing IDictionary becomes Dictionary,
      // an array (which also implements IList) ends as Array, and Nullable overrides all.
      if (type.GetInterface("IList") != null)
        td.mKind = TypeKind.List;
      if (type.GetInterface("IDictionary") != null)
        td.mKind = TypeKind.Dictionary;

      if (type.BaseType == typeof(System.Array))
        td.mKind = TypeKind.Array;
      if (!type.IsArray && type.FullName.StartsWith("System.Nullable`1"))
        td.mKind = TypeKind.Nullable;

      mStm.Write((ushort) td.mKind);

      FieldDesc fd;

      switch (td.mKind) {
        case TypeKind.Class:
        case TypeKind.Struct:
          // This field order fixes the order in which WriteObject writes values and ReadObject
          // reads them back.
          foreach (System.Reflection.FieldInfo fi in GetFields(type, IgnoreLevel)) {
            fd = new FieldDesc();
            fd.mField = fi;
            mStm.Write(fi.Name);
            fd.mDiskType = WriteTypeDesc(fi.FieldType, true);
            td.mFields.Add(fd);
          }
          mStm.Write("");   // terminate list
          break;

        case TypeKind.Array:
          td.mnRank = type.GetArrayRank();
          mStm.Write((ushort) td.mnRank);
          td.mElemType = WriteTypeDesc(type.GetElementType(), true);
          break;

        case TypeKind.List: {
          var elemtype = typeof(System.Object);
          // Non-generic lists fall back to object elements, so each element carries its own type
          // ID.
          if (type.GetInterface("IList`1") != null)
            elemtype = type.GetInterface("IList`1").GetGenericArguments()[0];
          td.mElemType = WriteTypeDesc(elemtype, true);
          } break;

        case TypeKind.Dictionary: {
          var keytype = typeof(System.Object);
          var valtype = typeof(System.Object);
          if (type.GetInterface("IDictionary`2") != null) {
            var pair = type.GetInterface("IDictionary`2").GetGenericArguments();
            keytype = pair[0];
            valtype = pair[1];
          }
          td.mElemType = WriteTypeDesc(keytype, true);
          td.mElemType2 = WriteTypeDesc(valtype, true);
          } break;

        case TypeKind.Nullable:
          td.mElemType = WriteTypeDesc(type.GetGenericArguments()[0], true);
          break;

        default:
          throw new System.NotImplementedException();
      }

      // find PreSave, if any
      var flags = System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic
        | System.Reflection.BindingFlags.Instance;
      // Looked up only when a type is first described; WriteObject reuses the cached result.
      foreach (var mi in type.GetMethods(flags)) {
        for (int i = 0; i < 2; ++i)  // first try non-inherited then try inherited
        if (mi.GetCustomAttributes(typeof(PreSaveAttribute), i==1).Length > 0) {
          if (mi.GetParameters().Length > 0) throw new System.IO.IOException(string.Format("Type {0}: [PreSave] method should have no parameters", type.FullName));
          td.mPreSave = mi;
          break;
        }
      }
      
      return td;
    }
  }
}
