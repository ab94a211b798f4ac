/*
 * Maps a category of user codes and its child items for LINQ to SQL, alongside two in-memory
 * working lists used while editing. The UserCodeItems EntitySet is wired to attach and detach
 * handlers that set or clear each item's back-reference whenever the set gains or loses an item.
 * UserCodeItemList holds the items being edited. DeleteUserCodeItem moves an item into
 * DeletedUserCodeItemList, and ReplaceUserCodeItem swaps one item for another at the same
 * position. An item whose Id is 0 is also taken out of the EntitySet by these methods.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Data.Linq;
using System.Data.Linq.Mapping;
namespace Lorrania.BusinessObjects
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.UserCodeCategory")]
    public class UserCodeCategory : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		private int _UserCodeCategoryPK;
		
		private string _Code;
		
		private string _Description;
		
		private System.Data.Linq.Binary _LastAccess;
		
		private EntitySet<UserCodeItem> _UserCodeItems;

        #region Lists

        /// <summary>
        /// Both lists start empty, and nothing here fills them from UserCodeItems.
        /// </summary>
        private ObservableCollection<UserCodeItem> _userCodeItemList = new ObservableCollection<UserCodeItem>();
        private ObservableCollection<UserCodeItem> _deletedUserCodeItemList = new ObservableCollection<UserCodeItem>();
        #endregion

        public UserCodeCategory()
		{
			// Passing the handlers makes each addition or removal through the set update the
			// item's own UserCodeCategory reference.
			this._UserCodeItems = new EntitySet<UserCodeItem>(new Action<UserCodeItem>(this.attach_UserCodeItems), new Action<UserCodeItem>(this.detach_UserCodeItems));
		}

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UserCodeCategoryPK", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
		public int UserCodeCategoryPK
		{
			get
			{
				return this._UserCodeCategoryPK;
			}
			set
			{
				if ((this._UserCodeCategoryPK != value))
				{
					this.SendPropertyChanging();
					this._UserCodeCategoryPK = value;
					this.SendPropertyChanged("UserCodeCategoryPK");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Code", DbType="NVarChar(50) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
		public string Code
		{
			get
			{
				return this._Code;
			}
			set
			{
				if ((this._Code != value))
				{
					this.SendPropertyChanging();
					this._Code = value;
					this.SendPropertyChanged("Code");
				}
			}
		}
		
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="UserCodeCategory_UserCodeItem", Storage="_UserCodeItems", ThisKey="UserCodeCategoryPK", OtherKey="UserCodeCategoryFK")]
		public EntitySet<UserCodeItem> UserCodeItems
		{
			get
			{
				return this._UserCodeItems;
			}
			set
			{
				// Assign replaces the contents of the existing set rather than the set itself, so
				// the attach and detach handlers stay wired.
				this._UserCodeItems.Assign(value);
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
        protected virtual void SendPropertyChanging()
        {
            if ((this.PropertyChanging != null))
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }
		
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

        private void attach_UserCodeItems(UserCodeItem entity)
        {
            this.SendPropertyChanging();
            entity.UserCodeCategory = this;
        }
		
		private void detach_UserCodeItems(UserCodeItem entity)
		{
			this.SendPropertyChanging();
			entity.UserCodeCategory = null;
        }
        public override int Id
        {
            get { return this.UserCodeCategoryPK; }
            set { this.UserCodeCategoryPK = value; }
        }

        #region Properties

        public ObservableCollection<UserCodeItem> UserCodeItemList
        {
            get { return _userCodeItemList; }
            set
            {
                _userCodeItemList = value;
                // Replacing the working list resets the deleted list: it becomes empty for a
                // non-null list and null for a null one.
                _deletedUserCodeItemList = _userCodeItemList != null ? new ObservableCollection<UserCodeItem>() : null;
            }
        }

        public ObservableCollection<UserCodeItem> DeletedUserCodeItemList
        {
            get { return _deletedUserCodeItemList; }
        }
        #endregion

        public void AddUserCodeItem(UserCodeItem userDivision)
        {
            this.UserCodeItemList.Add(userDivision);
        }

        public void ReplaceUserCodeItem(UserCodeItem oldUserCodeItem, UserCodeItem newUserCodeItem)
        {
            // If the old item is missing, IndexOf returns -1 and RemoveAt throws before anything
            // changes. For example, replacing B with D in [A,B,C] gives i=1, then [A,C], then
            // [A,D,C].
            var i = this.UserCodeItemList.IndexOf(oldUserCodeItem);
            this.UserCodeItemList.RemoveAt(i);
            // An Id of 0 marks an item that was never saved, so it is also removed from the
            // EntitySet, which runs detach_UserCodeItems. The new item is not added to the set
            // here.
            if ((oldUserCodeItem.Id == 0))
            {
                if ((UserCodeItems != null)) UserCodeItems.Remove(oldUserCodeItem);
            }
            this.UserCodeItemList.Insert(i, newUserCodeItem);
        }

        public void DeleteUserCodeItem(UserCodeItem usercodeItem)
        {
            // The item is recorded as deleted even if it was not in the working list, because
            // Remove on a missing item just returns false.
            this.DeletedUserCodeItemList.Add(usercodeItem);
            this.UserCodeItemList.Remove(usercodeItem);
            if ((usercodeItem.Id == 0))
            {
                if ((UserCodeItems != null)) UserCodeItems.Remove(usercodeItem);
            }
        }
        /// <summary>
        /// Shared by every PropertyChanging event, since it carries no property name.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
	}
}
