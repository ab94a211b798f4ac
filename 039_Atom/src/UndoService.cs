/*
 * Lazily created single instance that maps each registered object to its own UndoStack and lists
 * that object's undo and redo entries as named actions.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Atom
{
	[System.Obsolete("This class is useless, and will be removed soon.")]
	public class UndoService
	{
		public class ActionItem
		{
			public System.Action DoIt;
			public string Name { get; set; }
		}

		private static UndoService _It;
		public static UndoService It
		{
			get
			{
				if (_It == null)
					_It = new UndoService();
				return _It;
			}
		}

		private UndoService() { }


		/// <summary>
		/// Registering an object again replaces its stack and discards its history.
		/// </summary>
		public void Register(object mutableObject)
		{
			UndoMap[mutableObject] = new UndoStack();
		}

		public void Unregister(object mutableObject)
		{
			UndoMap.Remove(mutableObject);
		}

		/// <summary>
		/// Add throws when the key is already present, and the catch then replaces the stack, so
		/// the result is the same as Register.
		/// </summary>
		public void RegisterHack(object mutableObject)
		{
			try
			{
				UndoMap.Add(mutableObject, new UndoStack());
			}
			catch
			{
				UndoMap[mutableObject] = new UndoStack();
			}
		}

		/// <summary>
		/// The object stays registered but gets a fresh, empty stack.
		/// </summary>
		public void UnregisterHack(object mutableObject)
		{
			UndoMap[mutableObject] = new UndoStack();
		}

		/// <summary>
		/// An unregistered object makes this throw KeyNotFoundException.
		/// </summary>
		public UndoStack GetUndoStack(object mutableObject)
		{
			return UndoMap[mutableObject];
		}


		public bool HasRegisteredObjects()
		{
			return UndoMap.Count() != 0;
		}

		/// <summary>
		/// Because this is an iterator, the lookup runs on the first enumeration, not on this call.
		/// All items share one DoIt that performs a single Undo, whatever the item's position in
		/// the list.
		/// </summary>
		public IEnumerable<ActionItem> UndoList(object mutableObject)
		{
			var UndoStack = UndoMap[mutableObject];
			System.Action DoIt = () => UndoStack.Undo();
			for (var i = 0; i < UndoStack.UndoQueueLength; i++)
			{
				yield return new ActionItem
				{
					Name = UndoStack.GetUndoDescription(i),
					DoIt = DoIt,
				};
			}
		}
		public IEnumerable<ActionItem> RedoList(object mutableObject)
		{
			var UndoStack = UndoMap[mutableObject];
			System.Action DoIt = () => UndoStack.Redo();
			for (var i = 0; i < UndoStack.RedoQueueLength; i++)
			{
				yield return new ActionItem
				{
					Name = UndoStack.GetRedoDescription(i),
					DoIt = DoIt,
				};
			}
		}

		private Dictionary<object, UndoStack> _UndoMap;
		private Dictionary<object, UndoStack> UndoMap
		{
			get
			{
				if (_UndoMap == null)
					_UndoMap = new Dictionary<object, UndoStack>();
				return _UndoMap;
			}
		}
	}
}
