/*
 * Records undo history for arbitrary object graphs through reflection. Watch serializes every
 * object reachable from the given roots into a Snapshot: each object gets a numeric id, primitive
 * fields become raw bytes, references become ids and structs are written inline. Commit walks the
 * same objects in the same order and compares the live values with the snapshot bytes. It keeps
 * only the changed fields in a DiffAction, which is pushed onto a list with a cursor for undo and
 * redo. Undo and Redo both swap stored values with live ones, so each call restores the other
 * side, while type layouts are cached per instance in TypeDesc objects shared by all these passes.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace Atom
{
	// *************************************************************************
	public class UndoStack
	{
		public static UndoStack Current;

		/// <summary>
		/// Fields carrying this attribute get no FieldDesc, so they are never snapshotted, compared
		/// or swapped.
		/// </summary>
		[AttributeUsage(AttributeTargets.Field)]
		public class SkipAttribute : Attribute
		{
			// default constructor
		}

		/// <summary>
		/// Types listed here get an empty field list; entries must be added before the type's
		/// TypeDesc is first built, since descriptors are cached in mTypeDescs and never rebuilt.
		/// </summary>
		public static List<Type>	mSkipTypes = new List<Type>();

		/// <summary>
		/// Decides how a value is serialized: Class, Array and Interface values become object ids
		/// except at the top of a walk, Struct values are expanded field by field, Primitive values
		/// become raw bytes.
		/// </summary>
		enum TypeKind { Class, Struct, Array, Primitive, Interface }
		// =====================================================================
		private class Snapshot
		{
			/// <summary>
			/// Ids start at 1 and id n belongs to mObjList[n - 1]; id 0 stands for null.
			/// RefComparer matches reference types by identity but boxed values and strings by
			/// value, so equal boxed numbers share one id.
			/// </summary>
			internal Dictionary<Object, Int32>	mObjID		= new Dictionary<Object, Int32>(new RefComparer());
			internal List<Object>				mObjList	= new List<Object>();
			/// <summary>
			/// One flat byte stream for all objects in serialization order; DoDiff reads it back
			/// with a running offset, so both walks must visit fields in exactly the same order.
			/// </summary>
			internal BytesArray					mBytes		= new BytesArray();

			private UndoStack mStack;
			/// <summary>
			/// Last id handed out; it is pre-incremented, so the first object gets 1.
			/// </summary>
			private Int32 midNext = 0;

			// -----------------------------------------------------------------
			public Snapshot(UndoStack stack)
			{
				mStack = stack;
			}
			// -----------------------------------------------------------------
			internal void Snap(Object root)
			{
				// A root already reached from an earlier root was serialized then, so it is not
				// added twice.
				if (!mObjID.ContainsKey(root))
				{
					Int32 mnInitial = mObjList.Count;
					mObjID.Add(root, ++midNext);
					mObjList.Add(root);

					// mObjList doubles as a work queue: SnapObj appends every newly found
					// reference and this loop runs until no new entries appear, giving a
					// breadth-first walk. Starting at mnInitial lets a second Watch call serialize
					// only the objects it adds.
					for (Int32 i = mnInitial; i < mObjList.Count; i++)
						SnapObj(mObjList[i], null, false);
				}
			}
			// -----------------------------------------------------------------
			private void SnapObj(Object obj, TypeDesc td, bool recursive)
			{
				// With no declared type (a queued object) or a reference-typed declaration, the
				// runtime type is used, so a field declared as a base class still lists the
				// derived fields. A field declared as Object that holds a boxed struct or
				// primitive keeps the Object descriptor and is stored as an id, not inline.
				if ((td == null) ||
					(td.mKind == TypeKind.Class) || (td.mKind == TypeKind.Interface))
					if (obj != null)
					{
						TypeDesc tdObj = mStack.GetTypeDesc(obj.GetType());
						if ((td == null) ||
							(td.mType != typeof(Object)) ||
							(tdObj.mKind == TypeKind.Class) || (tdObj.mKind == TypeKind.Array))
							td = tdObj;
					}

				switch (td.mKind)
				{
					case TypeKind.Struct:
					case TypeKind.Array:
					case TypeKind.Class:
					case TypeKind.Interface:
						// Nested references are written as an id, never inline; an object seen for
						// the first time gets the next id and is queued so the loop in Snap
						// serializes its contents later. Example: the first new object found under
						// a single root gets id 2.
						if (recursive && ((td.mKind == TypeKind.Class) || (td.mKind == TypeKind.Array) || (td.mKind == TypeKind.Interface)))
						{
							Int32 id;
							if (obj == null)
								id = 0;
							else if (!mObjID.TryGetValue(obj, out id))
							{
								mObjID.Add(obj, ++midNext);
								mObjList.Add(obj);
								id = midNext;
							}
							// Ids go through the Int32 descriptor, so each reference costs four
							// bytes of mBytes.
							SnapObj(id, mStack.mIntType, true);
						}
						else
						{
							// Reached only for top-level objects (recursive false) and for
							// structs, which are expanded in place.
							if (td.mKind == TypeKind.Array)
							{
								Array arr = (Array)obj;
								Int32[] dims = new Int32[arr.Rank];
								Int32 nArrLen = arr.GetElemCount();
								// Elements are visited by a flat index from 0 to the element
								// count; GetSplitIndices fills dims for GetValue, so
								// multi-dimensional arrays are walked the same way.
								for (Int32 i = 0; i < nArrLen; i++)
								{
									arr.GetSplitIndices(i, dims);
									Object elem = arr.GetValue(dims);
									// Nullable<T> values are boxed into the private Nullable
									// wrapper, whose single Object field is then written as an id
									// like any reference.
									if (td.mElemType.miNullable)
										SnapObj(new Nullable() { mValue = elem }, mStack.GetTypeDesc(typeof(Nullable)), true);
									else
										SnapObj(elem, td.mElemType, true);
								}
							}
							else
							{
								// The field list already includes base-class fields and excludes
								// skipped ones; DoDiff and SwapField use the same list in the same
								// order.
								foreach (FieldDesc fd in td.mFields)
								{
									Object f = fd.mField.GetValue(obj);
									if (fd.mFieldType.miNullable)
										SnapObj(new Nullable() { mValue = f }, mStack.GetTypeDesc(typeof(Nullable)), true);
									else
										SnapObj(f, fd.mFieldType, true);
								}
							}
						}
						break;

					case TypeKind.Primitive:
						mBytes.Add(GetPrimitiveBytes(obj, td.mnPrimID));
						break;
				}
			}
		}

		/// <summary>
		/// nType is the type's position in mPrimitives, so this table and GetPrimitiveObject must
		/// follow that order. SByte has no BitConverter overload and is widened to Int16, giving
		/// two bytes.
		/// </summary>
		private static byte[] GetPrimitiveBytes(Object obj, int nType)
		{
			switch (nType)
			{
				case 0: return BitConverter.GetBytes((Boolean)obj);
				case 1: return BitConverter.GetBytes((Double) obj);
				case 2: return BitConverter.GetBytes((Single) obj);
				case 3: return BitConverter.GetBytes((Int32)  obj);
				case 4: return BitConverter.GetBytes((UInt32) obj);
				case 5: return BitConverter.GetBytes((Int16)  obj);
				case 6: return BitConverter.GetBytes((UInt16) obj);
				case 7: return BitConverter.GetBytes((Int64)  obj);
				case 8: return BitConverter.GetBytes((UInt64) obj);
				case 9: return BitConverter.GetBytes((Char)   obj);
				case 10:return BitConverter.GetBytes((SByte)obj);
				case 11:return new byte[]{(Byte)obj};
			}
			throw new ArgumentException();
		}
		/// <summary>
		/// Reads the value at nIdx and moves nIdx past it by the widths GetPrimitiveBytes writes;
		/// for SByte two bytes are skipped and only the first is read.
		/// </summary>
		private static Object GetPrimitiveObject(byte[] bytes, ref int nIdx, int nType)
		{
			int nOldIdx = nIdx;
			switch (nType)
			{
				case 0: nIdx += 1; return BitConverter.ToBoolean(bytes, nOldIdx);
				case 1: nIdx += 8; return BitConverter.ToDouble(bytes, nOldIdx);
				case 2: nIdx += 4; return BitConverter.ToSingle(bytes, nOldIdx);
				case 3: nIdx += 4; return BitConverter.ToInt32(bytes, nOldIdx);
				case 4: nIdx += 4; return BitConverter.ToUInt32(bytes, nOldIdx);
				case 5: nIdx += 2; return BitConverter.ToInt16(bytes, nOldIdx);
				case 6: nIdx += 2; return BitConverter.ToUInt16(bytes, nOldIdx);
				case 7: nIdx += 8; return BitConverter.ToInt64(bytes, nOldIdx);
				case 8: nIdx += 8; return BitConverter.ToUInt64(bytes, nOldIdx);
				case 9: nIdx += 2; return BitConverter.ToChar(bytes, nOldIdx);
				case 10:nIdx += 2; return (SByte)bytes[nOldIdx];
				case 11:nIdx += 1; return bytes[nOldIdx];
			}
			throw new ArgumentException();
		}
		// =====================================================================
		private struct Nullable { public Object mValue; }
		// =====================================================================
		private class RefComparer : IEqualityComparer<Object>
		{
			/// <summary>
			/// Value types and strings compare by value, all else by identity;
			/// RuntimeHelpers.GetHashCode ignores any overridden GetHashCode, so objects keep a
			/// stable hash while their fields change.
			/// </summary>
			Boolean IEqualityComparer<Object>.Equals(Object a, Object b) { return (a is ValueType || a is String) ? Object.Equals(a, b) : Object.ReferenceEquals(a, b); }
			Int32 IEqualityComparer<Object>.GetHashCode(Object obj) { return (obj is ValueType || obj is String) ? obj.GetHashCode() : RuntimeHelpers.GetHashCode(obj); }
		}
		// =====================================================================
		private class TypeDesc
		{
			public Type  mType;
			/// <summary>
			/// Element type for arrays, or T for Nullable&lt;T&gt;.
			/// </summary>
			public TypeDesc mElemType	= null;
			/// <summary>
			/// Index into mPrimitives, or -1 for non-primitive types.
			/// </summary>
			public Int32 mnPrimID		= 0;

			public TypeKind mKind;
			public Boolean	miNullable;

			/// <summary>
			/// Instance fields of the type and its base classes, most derived first; a field's
			/// position here is what DoDiff stores in the path.
			/// </summary>
			public List<FieldDesc>	mFields	= new List<FieldDesc>();
			// -----------------------------------------------------------------
			public TypeDesc(UndoStack stack, Type type)
			{
				this.mType = type;
				Int32 nLevel = 0;
				// A Swizzle.LevelAttribute on the type sets its level, and fields whose own type
				// declares a lower level are dropped below. Example: a type at level 2 keeps
				// fields of level-2 or unmarked types but drops a field whose type is level 1.
				Object[] attribs = type.GetCustomAttributes(typeof(Swizzle.LevelAttribute), false);
				if (attribs.Length > 0)
					nLevel = ((Swizzle.LevelAttribute)attribs[0]).Level;

				// Registered before any element or field descriptor is built, so a type that
				// refers to itself finds this unfinished descriptor instead of recursing forever.
				stack.mTypeDescs.Add(type, this);

				// Later checks override earlier ones: array beats class, interface beats struct,
				// primitive beats struct.
				mKind = TypeKind.Struct;

				if (type.IsClass)
					mKind = TypeKind.Class;

				if (type.IsArray)
				{
					mKind = TypeKind.Array;
					mElemType = stack.GetTypeDesc(type.GetElementType());
				}

				if (type.IsInterface)
					mKind = TypeKind.Interface;

				// Nullable<T> is matched by name; its fields are then taken from the private
				// Nullable wrapper, matching the wrapping done in SnapObj, DoDiff and SwapField.
				if (!type.IsArray && type.FullName.StartsWith("System.Nullable`1"))
				{
					miNullable = true;
					mElemType = stack.GetTypeDesc(type.GetGenericArguments()[0]);
				}

				mnPrimID = stack.mPrimitives.IndexOf(type);
				if (mnPrimID != -1)
					mKind = TypeKind.Primitive;

				if (miNullable)
					type = typeof(Nullable);

				// Delegates and types in mSkipTypes keep an empty field list.
				if (type.BaseType != typeof(MulticastDelegate) &&
					!mSkipTypes.Contains(type))
				{
					// DeclaredOnly plus the walk up BaseType also collects private fields of base
					// classes, which GetFields on the derived type would not return.
					for (; type != null; type = type.BaseType)
					{
						if ((mKind == TypeKind.Class) || (mKind == TypeKind.Struct))
						{
							BindingFlags bf = BindingFlags.Instance | BindingFlags.DeclaredOnly |
								BindingFlags.Public | BindingFlags.NonPublic;
							foreach (FieldInfo fi in type.GetFields(bf))
							{
								attribs = fi.FieldType.GetCustomAttributes(typeof(Swizzle.LevelAttribute), false);
								if (attribs.Length > 0)
								{
									Int32 n = ((Swizzle.LevelAttribute)attribs[0]).Level;
									if (n < nLevel) continue;
								}

								if (fi.GetCustomAttributes(typeof(SkipAttribute), false).Length > 0)
									continue;

								mFields.Add(new FieldDesc(stack, fi));
							}
						}
					}
				}
			}
		}
		// =====================================================================
		private class FieldDesc
		{
			public FieldInfo mField;
			public TypeDesc  mFieldType;
			// -----------------------------------------------------------------
			public FieldDesc(UndoStack stack, FieldInfo fi)
			{
				mField = fi;
				mFieldType = stack.GetTypeDesc(fi.FieldType);
			}
		}
		// =====================================================================
		private Dictionary<Type, TypeDesc> mTypeDescs = new Dictionary<Type,TypeDesc>();
		private List<Type> mPrimitives = new List<Type>();
		private UndoStack.Snapshot mCurrentSnap;
		/// <summary>
		/// Descriptor used to write object ids as four-byte Int32 values.
		/// </summary>
		private TypeDesc mIntType;
		// -----------------------------------------------------------------
		public UndoStack()
		{
			// This order fixes the primitive ids used by GetPrimitiveBytes and GetPrimitiveObject:
			// Boolean is 0, Int32 is 3, Byte is 11.
			Type[] types = { typeof(Boolean), typeof(Double), typeof(Single), typeof(Int32), typeof(UInt32),
							 typeof(Int16),   typeof(UInt16), typeof(Int64),  typeof(UInt64),
							 typeof(Char), typeof(SByte), typeof(Byte) };
			foreach (Type type in types)
				mPrimitives.Add(type);

			mIntType = GetTypeDesc(typeof(Int32));
		}
		// -----------------------------------------------------------------
		public void Commit(String desc, UndoRedoWatcher watcher)
		{
			// Without a prior Watch there is nothing to compare.
			if (mCurrentSnap == null) return;

			DiffAction act = new DiffAction(this, mCurrentSnap, desc, watcher);
			// The snapshot is dropped whether or not anything changed, so the next Watch starts
			// afresh; an action with no differences is not pushed.
			mCurrentSnap = null;
			if (!act.Empty)
				Push(act);
		}
		public void Commit(String desc) { Commit(desc, null); }
		// -----------------------------------------------------------------
		public void RevertWatch(UndoRedoWatcher watcher)
		{
			if (mCurrentSnap == null) return;

			// Builds the same diff as Commit but applies it at once instead of keeping it, putting
			// watched objects back to their snapshot state without touching the history.
			DiffAction act = new DiffAction(this, mCurrentSnap, String.Empty, watcher);
			mCurrentSnap = null;
			if (!act.Empty)
			{
				if (act.Watcher != null)
					act.Watcher(UndoRedoPhase.PreUndo);
				act.Undo();
				if (act.Watcher != null)
					act.Watcher(UndoRedoPhase.PostUndo);
			}
		}
		// -----------------------------------------------------------------
		public void Flush()
		{
			mActions.Clear();
			// Zero for both means a freshly flushed stack counts as unmodified.
			mnStackPos = mnSavedMark = 0;
		}
		// -----------------------------------------------------------------
		public Boolean IsWatching { get { return mCurrentSnap != null; } }
		// -----------------------------------------------------------------
		public void ResetHead()
		{
			// Drops the redo part above the cursor.
			if (mnStackPos < mActions.Count)
				mActions.RemoveRange(mnStackPos, mActions.Count - mnStackPos);
		}
		// -----------------------------------------------------------------
		private TypeDesc GetTypeDesc(Type type)
		{
			TypeDesc td;
			if (mTypeDescs.TryGetValue(type, out td))
				return td;

			return new TypeDesc(this, type);
		}
		// -----------------------------------------------------------------
		public String GetRedoDescription(Int32 n)
		{
			// n counts up from the cursor: 0 is the action Redo would apply next.
			return mActions[mnStackPos + n].Description;
		}
		// -----------------------------------------------------------------
		public String GetUndoDescription(Int32 n)
		{
			// 0 is the action Undo would revert next. Example: with mnStackPos 3, n 0 reads index
			// 2 and n 2 reads index 0.
			return mActions[mnStackPos - n - 1].Description;
		}
		// -----------------------------------------------------------------
		public void Push(IAction action)
		{
			// If the saved state lies in the redo part about to be discarded it can never be
			// reached again; -1 matches no cursor value, so IsInModifiedState stays true until
			// MarkAsSaved.
			if (mnStackPos < mnSavedMark)
				mnSavedMark = -1;

			// Pushing after undos discards every action that could still have been redone.
			mActions.RemoveRange(mnStackPos, mActions.Count - mnStackPos);
			mActions.Add(action);
			mnStackPos++;
		}
		// -----------------------------------------------------------------
		public Int32 RedoQueueLength
		{
			get
			{
				return mActions.Count - mnStackPos;
			}
		}
		// -----------------------------------------------------------------
		public void Redo()
		{
			if (RedoQueueLength > 0)
			{
				// The cursor moves before the action runs, so the watcher already sees the new
				// position.
				IAction act = mActions[mnStackPos++];
				if (act.Watcher != null)
					act.Watcher(UndoRedoPhase.PreRedo);
				act.Redo();
				if (act.Watcher != null)
					act.Watcher(UndoRedoPhase.PostRedo);
			}
		}
		// -----------------------------------------------------------------
		public Int32 UndoQueueLength
		{
			get
			{
				return mnStackPos;
			}
		}
		// -----------------------------------------------------------------
		public void Undo()
		{
			if (UndoQueueLength > 0)
			{
				// Pre-decrement: the action just below the cursor is reverted.
				IAction act = mActions[--mnStackPos];
				if (act.Watcher != null)
					act.Watcher(UndoRedoPhase.PreUndo);
				act.Undo();
				if (act.Watcher != null)
					act.Watcher(UndoRedoPhase.PostUndo);
			}
		}
		// -----------------------------------------------------------------
		private List<IAction>	mActions	= new List<IAction>();
		/// <summary>
		/// Number of actions currently applied; entries from here to the end are redo actions.
		/// </summary>
		private Int32			mnStackPos	= 0;
		// -----------------------------------------------------------------
		// -----------------------------------------------------------------
		private Int32 mnSavedMark = 0;

		public void MarkAsSaved()
		{
			mnSavedMark = mnStackPos;
		}
		// -----------------------------------------------------------------
		public Boolean IsInModifiedState
		{
			get
			{
				// Example: marked at 2, one Undo moves the cursor to 1 and the state reads
				// modified; a Redo back to 2 clears it.
				return mnSavedMark != mnStackPos;
			}
		}
		// -----------------------------------------------------------------
		// -----------------------------------------------------------------
		public UndoStack Watch(Object obj)
		{
			// Several Watch calls before a Commit add roots to the same snapshot; state is
			// captured now, so changes must come after this call. Returns the stack for chaining.
			if (mCurrentSnap == null)
				mCurrentSnap = new Snapshot(this);
			mCurrentSnap.Snap(obj);
			return this;
		}
		// ----------------------------------------------------------------
		public void AbandonWatch()
		{
			// Discards the snapshot without building or applying a diff.
			mCurrentSnap = null;
		}
		// =====================================================================
		private class DiffAction : IAction
		{
			// -----------------------------------------------------------------
			public DiffAction(UndoStack stack, Snapshot snap, String desc, UndoRedoWatcher watcher)
			{
				mStack = stack;
				Watcher = watcher;
				Description = desc;

				// Walks the snapshot's objects in the order SnapObj wrote them, consuming mBytes
				// through mnSnapIdx; objects created since Watch are not queued, so only changes
				// inside already known objects are found. mPath holds field or element indices
				// from mTopObj to the current value.
				DiffStuff ds = new DiffStuff() { mSnap = snap, mnSnapIdx = 0,
					mPath = new List<Int32>() };
				foreach (Object obj in snap.mObjList)
				{
					ds.mTopObj = obj;
					DoDiff(obj, null, ds);
				}

				// The diff stays in the history, so spare list capacity is released.
				mDiffObj.TrimExcess();
				mDiffPath.TrimExcess();
				mDiffData.TrimExcess();
			}
			// -----------------------------------------------------------------
			private class DiffStuff
			{
				public Snapshot   mSnap;
				public Int32	  mnSnapIdx;
				public Object	  mTopObj;
				public List<Int32> mPath;
			}
			// -----------------------------------------------------------------
			private void DoDiff(Object obj, TypeDesc td, DiffStuff stuff)
			{
				Snapshot snap = stuff.mSnap;
				// Interface-typed and top-level values take their runtime descriptor; class-typed
				// fields keep the declared one, which still lands in the Class branch.
				if ((obj != null) && ((td == null) || (td.mKind == TypeKind.Interface)))
					td = mStack.GetTypeDesc(obj.GetType());

				switch (td.mKind)
				{
					case TypeKind.Class:
					case TypeKind.Interface:
						// An empty path means obj is a top object: its fields are compared, as
						// SnapObj serialized them, rather than its id.
						if (stuff.mPath.Count == 0)
							goto case TypeKind.Struct;

						// The stored id maps back to the object referenced at snapshot time; id 0
						// is null.
						Int32 oldID = BitConverter.ToInt32(snap.mBytes.Data, stuff.mnSnapIdx);
						stuff.mnSnapIdx += 4;
						Object oldO = (oldID == 0) ? null : snap.mObjList[oldID - 1];
						if (!Object.ReferenceEquals(obj, oldO))
						{
							// GetValue boxes value types anew on each call, so boxed values and
							// equal strings are compared by value to avoid reporting a change.
							if (obj is String && Object.Equals(obj, oldO))
								break;

							if (obj is Double && Object.Equals(obj, oldO))
								break;

							if (obj is ValueType && Object.Equals(obj, oldO))
								break;

							// Anchors are this action's own id table, independent of the snapshot;
							// slot 0 is null so id 0 keeps meaning null.
							if (mAnchors == null)
							{
								mAnchors = new List<Object>();
								mAnchors.Add(null);
								mAnchorID = new Dictionary<Object, Int32>(new RefComparer());
							}

							if (oldO != null)
							{
								if (!mAnchorID.TryGetValue(oldO, out oldID))
								{
									oldID = mAnchors.Count;
									mAnchors.Add(oldO);
									mAnchorID.Add(oldO, oldID);
								}
							}

							Int32 newID;
							if (obj != null)
							{
								// The live value is registered too, so SwapField can later find
								// its id through mAnchorID.
								if (!mAnchorID.TryGetValue(obj, out newID))
								{
									newID = mAnchors.Count;
									mAnchors.Add(obj);
									mAnchorID.Add(obj, newID);
								}
							}

							// A record is the top object, its path entries appended to the shared
							// path list, and the old anchor id as four bytes; path lengths are not
							// stored, since SwapField finds a path's end by descending through the
							// types.
							mDiffObj.Add(stuff.mTopObj);
							mDiffPath.AddRange(stuff.mPath);
							mDiffData.Add(BitConverter.GetBytes(oldID));
						}
						break;

					case TypeKind.Struct:
						// One slot is added for this level and overwritten with each field index
						// in turn.
						stuff.mPath.Add(0);
						for (Int32 i = 0; i < td.mFields.Count; i++)
						{
							stuff.mPath[stuff.mPath.Count - 1] = i;
							FieldDesc fd = td.mFields[i];
							Object f =  fd.mField.GetValue(obj);
							if (fd.mFieldType.miNullable)
							{
								f = new Nullable() { mValue = f };
								DoDiff(f, mStack.GetTypeDesc(typeof(Nullable)), stuff);
							}
							else
							DoDiff(f, fd.mFieldType, stuff);
						}
						stuff.mPath.RemoveLast();
						break;

					case TypeKind.Array:
						// A nested array is a reference and is compared by id; only a top-level
						// array is compared element by element.
						if (stuff.mPath.Count != 0)
							goto case TypeKind.Class;

						stuff.mPath.Add(0);
						Array arr = (Array)obj;
						TypeDesc elemType = td.mElemType;
						Int32[] dims = new Int32[arr.Rank];
						Int32 nArrLen = arr.GetElemCount();
						for (Int32 i = 0; i < nArrLen; i++)
						{
							stuff.mPath[stuff.mPath.Count - 1] = i;
							arr.GetSplitIndices(i, dims);
							Object elem = arr.GetValue(dims);
							if (elemType.miNullable)
								DoDiff(new Nullable() { mValue = elem }, mStack.GetTypeDesc(typeof(Nullable)), stuff);
							else
								DoDiff(elem, elemType, stuff);
						}
						stuff.mPath.RemoveLast();
						break;

					case TypeKind.Primitive:
						Boolean miDifferent = false;
						// The live bytes are compared with the same span of the snapshot.
						Byte[] nData = GetPrimitiveBytes(obj, td.mnPrimID);
						for (Int32 i = 0; i < nData.Length; i++)
							if (nData[i] != snap.mBytes.Data[stuff.mnSnapIdx + i])
							{
								miDifferent = true;
								break;
							}
						if (miDifferent)
						{
							mDiffObj.Add(stuff.mTopObj);
							mDiffPath.AddRange(stuff.mPath);
							// nData is reused to hold the old bytes, which become the record's
							// data.
							for (Int32 i = 0; i < nData.Length; i++)
								nData[i] = snap.mBytes.Data[stuff.mnSnapIdx + i];
							mDiffData.Add(nData);
						}
						// The offset advances whether or not a difference was found, keeping later
						// fields aligned.
						stuff.mnSnapIdx += nData.Length;
						break;
				}
			}
			// =================================================================
			public UndoRedoWatcher Watcher { get; set; }
			// -----------------------------------------------------------------
			public Boolean Empty { get {	return mDiffObj.Count == 0;	} }
			// -----------------------------------------------------------------
			public void Redo()
			{
				// Redo and Undo run the same swap: each exchanges stored values with live ones, so
				// the stored data always holds the side not currently applied.
				SwapData();
			}
			// -----------------------------------------------------------------
			public void Undo()
			{
				SwapData();
			}
			// -----------------------------------------------------------------
			private void SwapData()
			{
				// Records are replayed in the order they were added, sharing one cursor into
				// mDiffPath and one into mDiffData.
				Int32 idxPath = 0, idxData = 0;
				foreach (Object obj in mDiffObj)
					SwapField(obj, null, ref idxPath, ref idxData);
			}
			// -----------------------------------------------------------------
			private void SwapField(Object obj, TypeDesc td, ref Int32 idxPath, ref Int32 idxData)
			{
				if (td == null)
					td = mStack.GetTypeDesc(obj.GetType());

				switch (td.mKind)
				{
					case TypeKind.Class:
					case TypeKind.Struct:
						// Each path entry is consumed as a field index; a struct field recurses
						// and consumes further entries until a primitive or reference is reached.
						FieldDesc fd = td.mFields[mDiffPath[idxPath++]];
						TypeDesc newTD = fd.mFieldType;
						Object val = fd.mField.GetValue(obj);
						switch (newTD.mKind)
						{
							case TypeKind.Class:
							case TypeKind.Array:
							case TypeKind.Interface:
								// Reference swap: the stored anchor id is read, the live value's
								// anchor id is written in its place, and the field is set to the
								// anchored object.
								Int32 newIdx = BitConverter.ToInt32(mDiffData.Data, idxData);
								Int32 oldIdx = (val == null) ? 0 : mAnchorID[val];
								// TypeKind.Primitive has the value 3, the Int32 slot in
								// mPrimitives, so this writes the id as four bytes.
								GetPrimitiveBytes(oldIdx, (Int32)TypeKind.Primitive).CopyTo(mDiffData.Data, idxData);
								fd.mField.SetValue(obj, mAnchors[newIdx]);
								idxData += 4;
								break;

							case TypeKind.Primitive:
								Int32 nByteIdx = idxData;
								// The stored bytes are decoded first, then overwritten by the live
								// value's bytes at the same offset; idxData has already moved past
								// them.
								Object newObj = GetPrimitiveObject(mDiffData.Data, ref idxData, newTD.mnPrimID);
								GetPrimitiveBytes(val, newTD.mnPrimID).CopyTo(mDiffData.Data, nByteIdx);
								fd.mField.SetValue(obj, newObj);
								break;

							case TypeKind.Struct:
								// GetValue returns a boxed copy of a struct, so the copy is
								// changed through reflection and written back to the field;
								// Nullable<T> is wrapped as it was during the diff.
								if (newTD.miNullable)
									val = new Nullable() { mValue = val };

								SwapField(val, newTD, ref idxPath, ref idxData);

								if (newTD.miNullable)
									val = ((Nullable)val).mValue;
								fd.mField.SetValue(obj, val);
								break;
						}
						break;

					case TypeKind.Array:
						Array arr = (Array)obj;
						Int32[] dims = new Int32[arr.Rank];
						// For a top-level array the path entry is a flat element index.
						arr.GetSplitIndices(mDiffPath[idxPath++], dims);
						TypeDesc eleType = td.mElemType;
						Object elem = arr.GetValue(dims);
						switch (eleType.mKind)
						{
							case TypeKind.Primitive:
								Int32 nByteIdx = idxData;
								Object newObj = GetPrimitiveObject(mDiffData.Data, ref idxData, eleType.mnPrimID);
								GetPrimitiveBytes(elem, eleType.mnPrimID).CopyTo(mDiffData.Data, nByteIdx);
								arr.SetValue(newObj, dims);
								break;

							case TypeKind.Class:
							case TypeKind.Array:
							case TypeKind.Interface:
								Int32 newIdx = BitConverter.ToInt32(mDiffData.Data, idxData);
								Int32 oldIdx = (elem == null) ? 0 : mAnchorID[elem];

								GetPrimitiveBytes(oldIdx, (Int32)TypeKind.Primitive).CopyTo(mDiffData.Data, idxData);
								idxData += 4;

								arr.SetValue(mAnchors[newIdx], dims);
								break; 

							case TypeKind.Struct:
								if (eleType.miNullable)
									elem = new Nullable() { mValue = elem };

								SwapField(elem, eleType, ref idxPath, ref idxData);

								if (eleType.miNullable)
									elem = ((Nullable)elem).mValue;
								arr.SetValue(elem, dims);
								break;
						}
						break;
				}
			}
			// ----------------------------------------------------------------
			private UndoStack mStack;
			/// <summary>
			/// Objects taking part in this action's reference changes, indexed by anchor id;
			/// created on the first reference change, so actions with only primitive changes leave
			/// it null.
			/// </summary>
			private List<Object>   mAnchors;
			private Dictionary<Object, Int32> mAnchorID;
			// ----------------------------------------------------------------
			// diff descriptor
			private List<Object> mDiffObj	= new List<Object>();
			/// <summary>
			/// Path entries of all records back to back.
			/// </summary>
			private List<Int32>  mDiffPath	= new List<Int32>();
			/// <summary>
			/// Per record, either old primitive bytes or a four-byte anchor id; after each swap it
			/// holds the other side's values.
			/// </summary>
			private BytesArray  mDiffData	= new BytesArray();
			// ----------------------------------------------------------------
			public String Description { get; set; }
		}
	}
}
