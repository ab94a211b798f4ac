/*
 * Maps each row of dbo.LockedFile to an entity that records a user's lock on one file of a given
 * file type, and reports changes so LINQ to SQL can track them. A real change to a column property
 * raises PropertyChanging before the write and PropertyChanged after it, with partial hooks around
 * both. The two foreign keys follow their association properties. Assigning LockedFileType or User
 * writes the key field and moves this record between the parents' LockedFiles collections. Once an
 * association is loaded or assigned, the matching key setter refuses changes. Concurrency rests on
 * the rowversion column LastAccess alone, because every other column is marked UpdateCheck.Never.
 */
using System;
using System.Data;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq.Expressions;
using System.ComponentModel;
using System.Xml.Serialization;




#pragma warning disable 1591

namespace Lorrania.BusinessObjects
{
	#region LockedFile

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.LockedFile")]
	public partial class LockedFile : Lorrania.BusinessObjects.BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{

		

		/// <summary>
		/// Exposes the primary key through the base class's Id, so setting Id runs the full
		/// LockedFilePK setter with its events and hooks.
		/// </summary>
		public override int Id
        {
		get 
		{
		return this.LockedFilePK;
		}
		set 
		{
		this.LockedFilePK = value;
		}
		}
		
		/// <summary>
		/// Both references start as default EntityRef values. These hold no entity and report no
		/// loaded or assigned value, so FileTypeFK and UserFK stay settable until an association
		/// property is touched.
		/// </summary>
		public LockedFile()
		{
						
			this._LockedFileType = default(EntityRef<LockedFileType>);
			this._User = default(EntityRef<User>);
		}
		private int _LockedFilePK;
		
		private int _FileTypeFK;
		
		private int _UserFK;
		
		/// <summary>
		/// Plain int with no association, so nothing in this class checks that it names an existing
		/// row.
		/// </summary>
		private int _FileId;
		
		private System.DateTime _DateStamp;
		
		private System.Data.Linq.Binary _LastAccess;
		
		private EntityRef<LockedFileType> _LockedFileType;
		
		private EntityRef<User> _User;
		
    #region Extensibility Method Declarations
		
    /// <summary>
    /// Partial hooks; a call to one that no other part of the class implements is removed at
    /// compile time, so it costs nothing by default.
    /// </summary>
    partial void OnLockedFilePKChanging(int value);
    partial void OnLockedFilePKChanged();

		
    partial void OnLockedFileTypeChanging(LockedFile instance, Lorrania.BusinessObjects.LockedFileType value);
    partial void OnLockedFileTypeChanged(LockedFile instance);
    partial void OnLockedFileTypeFKChanging(int value);
    partial void OnLockedFileTypeFKChanged();

		
    partial void OnUserChanging(LockedFile instance, Lorrania.BusinessObjects.User value);
    partial void OnUserChanged(LockedFile instance);
    partial void OnUserFKChanging(int value);
    partial void OnUserFKChanged();

		
    partial void OnFileIdChanging(int value);
    partial void OnFileIdChanged();

		
    partial void OnDateStampChanging(System.DateTime value);
    partial void OnDateStampChanged();

		
    partial void OnLastAccessChanging(System.Data.Linq.Binary value);
    partial void OnLastAccessChanged();
    #endregion
		
		
		/// <summary>
		/// Filled by the database identity on insert and copied back because of AutoSync.OnInsert,
		/// so a new, unsaved LockedFile reads 0.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LockedFilePK", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
		public int LockedFilePK
		{
			get
			{
				return this._LockedFilePK;
			}
			set
			{
				// Assigning the current value returns early, so no event or hook fires.
				if ((this._LockedFilePK != value))
				{
					this.OnLockedFilePKChanging(value);
					this.SendPropertyChanging();
					this._LockedFilePK = value;
					this.SendPropertyChanged("LockedFilePK");
					this.OnLockedFilePKChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FileTypeFK", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public int FileTypeFK
		{
			get
			{
				return this._FileTypeFK;
			}
			set
			{
				if ((this._FileTypeFK != value))
				{
					// Once LockedFileType has been loaded or assigned, the key may change only
					// through that association. Changing it here throws
					// ForeignKeyReferenceAlreadyHasValueException before any event fires.
					// Re-assigning the same key never reaches this check.
					if (this._LockedFileType.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnLockedFileTypeFKChanging(value);
					this.SendPropertyChanging();
					this._FileTypeFK = value;
					this.SendPropertyChanged("FileTypeFK");
					this.OnLockedFileTypeFKChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UserFK", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public int UserFK
		{
			get
			{
				return this._UserFK;
			}
			set
			{
				if ((this._UserFK != value))
				{
					// The same guard, tied to the User reference: after User is loaded or
					// assigned, change the user through the User property instead.
					if (this._User.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnUserFKChanging(value);
					this.SendPropertyChanging();
					this._UserFK = value;
					this.SendPropertyChanged("UserFK");
					this.OnUserFKChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FileId", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public int FileId
		{
			get
			{
				return this._FileId;
			}
			set
			{
				if ((this._FileId != value))
				{
					this.OnFileIdChanging(value);
					this.SendPropertyChanging();
					this._FileId = value;
					this.SendPropertyChanged("FileId");
					this.OnFileIdChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DateStamp", DbType="DateTime NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public System.DateTime DateStamp
		{
			get
			{
				return this._DateStamp;
			}
			set
			{
				if ((this._DateStamp != value))
				{
					this.OnDateStampChanging(value);
					this.SendPropertyChanging();
					this._DateStamp = value;
					this.SendPropertyChanged("DateStamp");
					this.OnDateStampChanged();
				}
			}
		}
		
		/// <summary>
		/// Database-managed rowversion marked as the version column, so LINQ to SQL compares it on
		/// update and delete. AutoSync.Always reloads the new value after every insert or update.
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
					this.OnLastAccessChanging(value);
					this.SendPropertyChanging();
					this._LastAccess = value;
					this.SendPropertyChanged("LastAccess");
					this.OnLastAccessChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="LockedFileType_LockedFile", Storage="_LockedFileType", ThisKey="FileTypeFK", OtherKey="LockFileTypePK", IsForeignKey=true)]
		public LockedFileType LockedFileType
		{
			get
			{
				return this._LockedFileType.Entity;
			}
			set
			{
				LockedFileType previousValue = this._LockedFileType.Entity;
				// Proceeds when the entity differs, or when nothing is loaded or assigned yet. In
				// the second case even assigning null to an unloaded reference runs, marks it
				// assigned and sets FileTypeFK to 0.
				if (((previousValue != value) 
							|| (this._LockedFileType.HasLoadedOrAssignedValue == false)))
				{
					this.OnLockedFileTypeChanging(this, value);
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before the record is removed from the old
						// parent's collection. If that removal calls back into this setter with
						// null, the check above finds null already assigned and stops, so the
						// setter does not recurse.
						this._LockedFileType.Entity = null;
						previousValue.LockedFiles.Remove(this);
					}
					this._LockedFileType.Entity = value;
					if ((value != null))
					{
						value.LockedFiles.Add(this);
						// Writes the field directly, bypassing the FileTypeFK setter and its
						// guard, so only a LockedFileType change event is raised. For example,
						// assigning a type whose LockFileTypePK is 4 leaves FileTypeFK at 4.
						this._FileTypeFK = value.LockFileTypePK;
					}
					else
					{
						// Clearing the reference stores 0 in the NOT NULL key rather than leaving
						// the old value.
						this._FileTypeFK = default(int);
					}
					this.SendPropertyChanged("LockedFileType");
					this.OnLockedFileTypeChanged(this);
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="User_LockedFile", Storage="_User", ThisKey="UserFK", OtherKey="UserPK", IsForeignKey=true)]
		public User User
		{
			get
			{
				return this._User.Entity;
			}
			set
			{
				// Follows the same steps as LockedFileType. It detaches from the old user's
				// LockedFiles and attaches to the new one, then copies UserPK into UserFK, or
				// stores 0 when set to null.
				User previousValue = this._User.Entity;
				if (((previousValue != value) 
							|| (this._User.HasLoadedOrAssignedValue == false)))
				{
					this.OnUserChanging(this, value);
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._User.Entity = null;
						previousValue.LockedFiles.Remove(this);
					}
					this._User.Entity = value;
					if ((value != null))
					{
						value.LockedFiles.Add(this);
						this._UserFK = value.UserPK;
					}
					else
					{
						this._UserFK = default(int);
					}
					this.SendPropertyChanged("User");
					this.OnUserChanged(this);
				}
			}
		}

		#region INotifyPropertyChanging Members

        /// <summary>
        /// Occurs when [property changing].
        /// </summary>
		[global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		public event PropertyChangingEventHandler PropertyChanging;

        /// <summary>
        /// Sends the property changing.
        /// </summary>
		protected virtual void SendPropertyChanging() 
        {
			// Every property sends the same args object with an empty name, so a listener learns
			// that this entity is about to change but not which property.
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		#endregion
		#region INotifyPropertyChanged Members

        /// <summary>
        /// Occurs when [property changed].
        /// </summary>
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Sends the property changed.
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
		protected virtual void SendPropertyChanged(String propertyName)
        {
			if ((this.PropertyChanged != null))
			{
				// A new args object per call carries the property name, unlike the changing
				// notification.
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		#endregion
		

		
		
		/// <summary>
		/// Created once for the type and reused by every SendPropertyChanging call.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
	}

	#endregion
}
#pragma warning restore 1591
