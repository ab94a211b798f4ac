using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace C1.C1Schedule
{
    /// <summary>
    /// Represents a collection of BasePersistableObjects.
    /// </summary>
    [TypeConverter(typeof(CollectionConverter))]
    public class BaseCollection<T> : C1ObservableKeyedCollection<Guid, T> where T : BasePersistableObject
    {
        [NonSerialized()]
        private readonly object _owner = null;


        #region Event delegation mechanism

        internal event EventHandler<ItemEventArgs<T>> ItemAdded;
        private void OnItemAdded(object sender, ItemEventArgs<T> e)
        {
            if (ItemAdded != null)
            {
                ItemAdded(this, e);
            }
        }

        internal event EventHandler<ItemEventArgs<T>> ItemChanged;
        internal void OnItemChanged(object sender, ItemEventArgs<T> e)
        {
            if (ItemChanged != null)
            {
                ItemChanged(this, e);
            }
        }

        internal event EventHandler<ItemEventArgs<T>> ItemRemoved;
        private void OnItemRemoved(object sender, ItemEventArgs<T> e)
        {
            if (ItemRemoved != null)
            {
                ItemRemoved(this, e);
            }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="C1.C1Schedule.BaseCollection&lt;T&gt;"/> class.
        /// </summary>
        public BaseCollection(object owner)
            : base()
        {
            _owner = owner;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Adds new persistable object into the collection.
        /// </summary>
        /// <param name="item">Item to be added.</param>
        /// <returns>The index of just added item.</returns>
        public int Add(T item)
        {
            if (Contains(item))
            {
                return IndexOf(item);
            }

            base.Add(item);
            return IndexOf(item);
        }

        /// <summary>
        /// Determines whether the collection contains persistable object with specified index.
        /// </summary>
        /// <param name="index">Index of persistable object to locate in the collection.</param>
        /// <returns>True if object with this index exists, false otherwise.</returns>
        public bool Contains(int index)
        {
            foreach (T item in Items)
            {
                if (item.Index == index)
                    return true;
            }
            return false;
        }

        #endregion

        #region Internal Methods

        /// <summary>
        /// Gets the owner of the collection.
        /// </summary>
        internal protected object OwnerInternal
        {
            get
            {
                return _owner;
            }
        }

        internal void RefreshIndexes()
        {
            foreach (T item in Items)
            {
                item.UpdateParentIndex(IndexOf(item)); 
            }
        }
        
        internal T GetItemByIndex(int ind)
        {
            foreach (T item in Items)
            {
                if (item.Index == ind)
                    return item;
            }
            return null;
        }
        
        internal T[] ToItemArray()
        {
            T[] destArray = new T[Items.Count];
            Items.CopyTo(destArray, 0);
            return destArray;
        }

        /// <summary>
        /// Adds all items into the collection, clearing current list.
        /// </summary>
        /// <param name="items"></param>
        public virtual void AddRange(T[] items)
        {
            Clear();
            foreach (T item in items)
            {
                Add(item);
            }
        }

        /// <summary>
        /// Adds all items from an object array into the collection, clearing current list.
        /// </summary>
        /// <param name="items"></param>
        public void AddRange(object[] items)
        {
            T[] typedItems = new T[items.Length];
            Array.Copy(items, typedItems, items.Length);
            AddRange(typedItems);
        }

        #endregion

        protected override void InsertItem(int index, T item)
        {
            if (base.Contains(item.Id))
            {
                return;
            }
            base.InsertItem(index, item);
            ((INotifyPropertyChanged)item).PropertyChanged += new PropertyChangedEventHandler(OnItemPropertyChanged);
            OnItemAdded(this, new ItemEventArgs<T>(item));

        }

        private void OnItemPropertyChanged(object sender, PropertyChangedEventArgs args)
        {
            OnItemChanged(this, new ItemEventArgs<T>((T)sender));
        }

        protected override Guid GetKeyForItem(T item)
        {
            return item.Id;
        }

        #region Virtual changes

        protected override void RemoveItem(int index)
        {
            T removedAppointment = this[index];
            ((INotifyPropertyChanged)removedAppointment).PropertyChanged -= OnItemPropertyChanged;
            base.RemoveItem(index);
            OnItemRemoved(this, new ItemEventArgs<T>(removedAppointment));

        }

        #endregion

    }
}
