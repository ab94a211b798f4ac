/*
 * A LINQ to SQL entity for the dbo.ItemInventoryWorkSheet table, holding a worksheet's dates,
 * texts and row version, with its items reached through an EntitySet keyed by the primary key.
 * Each mapped setter raises PropertyChanging before it stores a new value and PropertyChanged
 * after, and does nothing when the value is unchanged. Beside the mapped association, an unmapped
 * observable list and a deleted list let callers edit items through the Add and Delete methods, so
 * removals are remembered until something later acts on them. Assigning a new list resets the
 * deleted list, so pending deletions are dropped.
 */
namespace Lorrania.BusinessObjects
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	/// <summary>
	/// Mapped to dbo.ItemInventoryWorkSheet; the two notification interfaces are implemented by
	/// hand further down, with lock-free event accessors.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.ItemInventoryWorkSheet")]
	public class ItemInventoryWorkSheet : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{

		/// <summary>
		/// Backing field shared by Id and ItemInventoryWorkSheetPK; it stays 0 until the database
		/// assigns the identity.
		/// </summary>
		private int _ItemInventoryWorkSheetPK;
		
		private System.Nullable<System.DateTime> _CreateDate;
		
		private System.Nullable<System.DateTime> _LastActivityDate;
		
		private System.Nullable<System.DateTime> _ProcessDate;
		
		private string _Description;
		
		private string _Comment;
		
		private System.Data.Linq.Binary _LastAccess;
		
		private EntitySet<ItemInventoryWorkSheetItem> _ItemInventoryWorkSheetItems;

        /// <summary>
        /// Reads and writes the key field directly, so setting it here raises neither
        /// PropertyChanging nor PropertyChanged, unlike the ItemInventoryWorkSheetPK setter.
        /// </summary>
        public override int Id
        {
            get
            {
                return _ItemInventoryWorkSheetPK;
            }
            set
            {
                _ItemInventoryWorkSheetPK = value;
            }
        }



        //   1. ItemInventoryWorkSheetItemList is not mapped with database.
        //   2. ItemInventoryWorkSheetItemList contain all the records for the parent object.
        //   3. The deleted records are stored in and tracked in DeletedItemInventoryWorkSheetItemList property.
        //   4. To Add or delete the ItemInventoryWorkSheetItem entity, should use the AddItemItemInventoryWorkSheetItem 
        //      or DeleteItemItemInventoryWorkSheetItem method of this class.

        public System.Collections.ObjectModel.ObservableCollection<ItemInventoryWorkSheetItem> ItemInventoryWorkSheetItemList
        {
            get
            {
                return _itemInventoryWorkSheetItemList;
            }
            // Replacing the list always starts a fresh, empty deleted list, so deletions recorded
            // against the old list are lost; a null list makes the deleted list null as well, and
            // the Add and Delete methods then throw NullReferenceException.
            set
            {
                _itemInventoryWorkSheetItemList = value;

                if (_itemInventoryWorkSheetItemList != null)
                {
                    _deletedItemInventoryWorkSheetItemList = new System.Collections.ObjectModel.ObservableCollection<ItemInventoryWorkSheetItem>();
                }
                else
                {
                    _deletedItemInventoryWorkSheetItemList = null;
                }
            }
        }

        public System.Collections.ObjectModel.ObservableCollection<ItemInventoryWorkSheetItem> DeletedItemInventoryWorkSheetItemList
        {
            get
            {
                return _deletedItemInventoryWorkSheetItemList;
            }
        }

        /// <summary>
        /// Adds only to the unmapped list, not to the EntitySet association.
        /// </summary>
        public void AddItemItemInventoryWorkSheetItem(ItemInventoryWorkSheetItem itemItemInventoryWorkSheetItem)
        {
            this.ItemInventoryWorkSheetItemList.Add(itemItemInventoryWorkSheetItem);
        }

        /// <summary>
        /// The item is recorded in the deleted list before it leaves the visible list, so it is
        /// tracked even when Remove finds nothing to remove.
        /// </summary>
        public void DeleteItemItemInventoryWorkSheetItem(ItemInventoryWorkSheetItem itemItemInventoryWorkSheetItem)
        {
            this.DeletedItemInventoryWorkSheetItemList.Add(itemItemInventoryWorkSheetItem);

            this.ItemInventoryWorkSheetItemList.Remove(itemItemInventoryWorkSheetItem);

            // An Id of 0 marks an item that was never saved, so it is also taken out of the
            // EntitySet, which runs detach_ItemInventoryWorkSheetItems and clears its
            // back-reference; a saved item, for example Id 42, stays in the EntitySet and is only
            // listed as deleted.
            if (itemItemInventoryWorkSheetItem.Id == 0 && this.ItemInventoryWorkSheetItems != null)
            {
                this.ItemInventoryWorkSheetItems.Remove(itemItemInventoryWorkSheetItem);
            }
        }

        /// <summary>
        /// Starts empty rather than null, so a new worksheet can take items without calling the
        /// list setter first.
        /// </summary>
        private System.Collections.ObjectModel.ObservableCollection<ItemInventoryWorkSheetItem> _itemInventoryWorkSheetItemList = new System.Collections.ObjectModel.ObservableCollection<ItemInventoryWorkSheetItem>();

        /// <summary>
        /// Starts empty to match the list above; only the list setter replaces it.
        /// </summary>
        private System.Collections.ObjectModel.ObservableCollection<ItemInventoryWorkSheetItem> _deletedItemInventoryWorkSheetItemList = new System.Collections.ObjectModel.ObservableCollection<ItemInventoryWorkSheetItem>();

		public ItemInventoryWorkSheet()
        {
            // The EntitySet calls attach when an item is added to it and detach when one is
            // removed, which keeps each item's ItemInventoryWorkSheet back-reference in step with
            // the set.
            this._ItemInventoryWorkSheetItems = new EntitySet<ItemInventoryWorkSheetItem>(new Action<ItemInventoryWorkSheetItem>(this.attach_ItemInventoryWorkSheetItems), new Action<ItemInventoryWorkSheetItem>(this.detach_ItemInventoryWorkSheetItems));
        }
        
		/// <summary>
		/// An IDENTITY key generated by the database; AutoSync.OnInsert copies the new value back
		/// into the entity after insert.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ItemInventoryWorkSheetPK", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
		public int ItemInventoryWorkSheetPK
		{
			get
			{
				return this._ItemInventoryWorkSheetPK;
			}
			set
			{
				// Skipping equal values keeps unchanged assignments from raising events.
				if ((this._ItemInventoryWorkSheetPK != value))
				{
					// PropertyChanging must fire before the field changes, and PropertyChanged
					// after it; all mapped setters keep this order.
					this.SendPropertyChanging();
					this._ItemInventoryWorkSheetPK = value;
					this.SendPropertyChanged("ItemInventoryWorkSheetPK");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CreateDate", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> CreateDate
		{
			get
			{
				return this._CreateDate;
			}
			set
			{
				if ((this._CreateDate != value))
				{
					this.SendPropertyChanging();
					this._CreateDate = value;
					this.SendPropertyChanged("CreateDate");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LastActivityDate", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> LastActivityDate
		{
			get
			{
				return this._LastActivityDate;
			}
			set
			{
				if ((this._LastActivityDate != value))
				{
					this.SendPropertyChanging();
					this._LastActivityDate = value;
					this.SendPropertyChanged("LastActivityDate");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProcessDate", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> ProcessDate
		{
			get
			{
				return this._ProcessDate;
			}
			set
			{
				if ((this._ProcessDate != value))
				{
					this.SendPropertyChanging();
					this._ProcessDate = value;
					this.SendPropertyChanged("ProcessDate");
				}
			}
		}
		
		/// <summary>
		/// The column holds at most 100 characters; the setter does not check the length.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Description", DbType="NVarChar(100)", UpdateCheck=UpdateCheck.Never)]
		public string Description
		{
			get
			{
				return this._Description;
			}
			set
			{
				if ((this._Description != value))
				{
					this.SendPropertyChanging();
					this._Description = value;
					this.SendPropertyChanged("Description");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Comment", DbType="NVarChar(MAX)", UpdateCheck=UpdateCheck.Never)]
		public string Comment
		{
			get
			{
				return this._Comment;
			}
			set
			{
				if ((this._Comment != value))
				{
					this.SendPropertyChanging();
					this._Comment = value;
					this.SendPropertyChanged("Comment");
				}
			}
		}
		
		/// <summary>
		/// A rowversion column that the database sets on every write; AutoSync.Always reads it back
		/// after insert and update, and LINQ to SQL uses a version member like this for its
		/// optimistic concurrency check.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LastAccess", AutoSync=AutoSync.Always, DbType="rowversion", IsDbGenerated=true, IsVersion=true, UpdateCheck=UpdateCheck.Never)]
		public System.Data.Linq.Binary LastAccess
		{
			get
			{
				return this._LastAccess;
			}
			set
			{
				if ((this._LastAccess != value))
				{
					this.SendPropertyChanging();
					this._LastAccess = value;
					this.SendPropertyChanged("LastAccess");
				}
			}
		}
		
		/// <summary>
		/// Joins this worksheet's ItemInventoryWorkSheetPK to each item's ItemInventoryWorkSheetFK.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ItemInventoryWorkSheet_ItemInventoryWorkSheetItem", Storage="_ItemInventoryWorkSheetItems", ThisKey="ItemInventoryWorkSheetPK", OtherKey="ItemInventoryWorkSheetFK")]
		public EntitySet<ItemInventoryWorkSheetItem> ItemInventoryWorkSheetItems
		{
			get
			{
				return this._ItemInventoryWorkSheetItems;
			}
			set
			{
				// Assign copies the given items into the existing set instead of replacing the
				// reference, so the attach and detach callbacks stay wired.
				this._ItemInventoryWorkSheetItems.Assign(value);
			}
		}

        #region INotifyPropertyChanging Members

        private PropertyChangingEventHandler PropertyChangingEvent;

        /// <summary>
        /// One shared instance with an empty property name, reused for every PropertyChanging event
        /// this class raises.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		/// <summary>
		/// Each accessor reads the current delegate, builds a combined one, and installs it with
		/// CompareExchange only if the field still holds what was read; if another thread changed
		/// it in between, the loop retries with the newer value.
		/// </summary>
		public event PropertyChangingEventHandler PropertyChanging
		{
			add
			{
				PropertyChangingEventHandler h1;
				PropertyChangingEventHandler h2 = PropertyChangingEvent;
				do
				{
					h1 = h2;
					PropertyChangingEventHandler h3 = (PropertyChangingEventHandler)Delegate.Combine(h1, value);
					h2 = System.Threading.Interlocked.CompareExchange(ref PropertyChangingEvent, h3, h1);
				}
				while (h2 != h1);
			}
			remove
			{
				PropertyChangingEventHandler h1;
				PropertyChangingEventHandler h2 = PropertyChangingEvent;
				do
				{
					h1 = h2;
					PropertyChangingEventHandler h3 = (PropertyChangingEventHandler)Delegate.Remove(h1, value);
					h2 = System.Threading.Interlocked.CompareExchange(ref PropertyChangingEvent, h3, h1);
				}
				while (h2 != h1);
			}
		}

		/// <summary>
		/// Always reports an empty property name, so handlers cannot tell from the event which
		/// property is about to change.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
            if ((this.PropertyChangingEvent != null)) 
            {
				this.PropertyChangingEvent(this, emptyChangingEventArgs);
			}
		}
        #endregion

		#region INotifyPropertyChanged Members

		private PropertyChangedEventHandler PropertyChangedEvent;

		public event PropertyChangedEventHandler PropertyChanged
		{
			add
			{
				PropertyChangedEventHandler h1;
				PropertyChangedEventHandler h2 = PropertyChangedEvent;
				do
				{
					h1 = h2;
					PropertyChangedEventHandler h3 = (PropertyChangedEventHandler)Delegate.Combine(h1, value);
					h2 = System.Threading.Interlocked.CompareExchange(ref PropertyChangedEvent, h3, h1);
				}
				while (h2 != h1);
			}
			remove
			{
				PropertyChangedEventHandler h1;
				PropertyChangedEventHandler h2 = PropertyChangedEvent;
				do
				{
					h1 = h2;
					PropertyChangedEventHandler h3 = (PropertyChangedEventHandler)Delegate.Remove(h1, value);
					h2 = System.Threading.Interlocked.CompareExchange(ref PropertyChangedEvent, h3, h1);
				}
				while (h2 != h1);
			}
		}
		
		/// <summary>
		/// Unlike SendPropertyChanging, this creates new arguments on each call carrying the
		/// changed property's name.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
            if ((this.PropertyChangedEvent != null)) 
            {
				this.PropertyChangedEvent(this, new PropertyChangedEventArgs(propertyName));
			}
		}

        /// <summary>
        /// Run by the EntitySet when an item joins it; the worksheet signals a change, then the
        /// item's back-reference is pointed at this worksheet.
        /// </summary>
        private void attach_ItemInventoryWorkSheetItems(ItemInventoryWorkSheetItem entity)
        {
            this.SendPropertyChanging();
            entity.ItemInventoryWorkSheet = this;
        }

        /// <summary>
        /// Run by the EntitySet when an item leaves it; the item's back-reference is cleared after
        /// the change is signalled.
        /// </summary>
        private void detach_ItemInventoryWorkSheetItems(ItemInventoryWorkSheetItem entity)
        {
            this.SendPropertyChanging();
            entity.ItemInventoryWorkSheet = null;
        }

		#endregion
	}
}
