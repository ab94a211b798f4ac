/*
 * Maps one row of the attribute type table to an object that reports each property change and
 * keeps its three child collections linked back to it. Every column setter follows the same order:
 * it runs a partial hook, raises PropertyChanging, stores the value, raises PropertyChanged, then
 * runs the second hook. The constructor gives each collection attach and detach callbacks. Adding
 * a child to a collection therefore also sets that child's FileAttributeType to this object, and
 * removing it clears that reference.
 */
#pragma warning disable 1591

namespace MelnoDex {
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.FileAttributeType")]
	public partial class FileAttributeType : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged {
		
		/// <summary>
		/// One shared instance with an empty property name serves every PropertyChanging event, so
		/// listeners learn that the object is about to change but not which property.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _AttributeTypePK;
		
		private string _Type;
		
		private string _Name;
		
		private System.Data.Linq.Binary _LastAccess;
		
		private EntitySet<FileAttribute> _FileAttributes;
		
		private EntitySet<FileAttributeSelection> _FileAttributeSelections;
		
		private EntitySet<FileTypeAttribute> _FileTypeAttributes;

		#region Extensibility Method Definitions
		/// <summary>
		/// These partial hooks are called from the setters and the constructor; any hook that no
		/// part of the class implements is removed by the compiler, so its call costs nothing.
		/// </summary>
		partial void OnCreated();
		partial void OnAttributeTypePKChanging(int value);
		partial void OnAttributeTypePKChanged();
		partial void OnTypeChanging(string value);
		partial void OnTypeChanged();
		partial void OnNameChanging(string value);
		partial void OnNameChanged();
		partial void OnLastAccessChanging(System.Data.Linq.Binary value);
		partial void OnLastAccessChanged();
		#endregion

		/// <summary>
		/// Returns null while Name has not been set.
		/// </summary>
		public override string ToString()
		{
			return Name;
		}

		/// <summary>
		/// Passes the generic Id straight through to the database key, so setting Id goes through
		/// the same change notifications as setting AttributeTypePK.
		/// </summary>
		public override int Id
		{
			get { return AttributeTypePK; }
			set { AttributeTypePK = value; }
		}
	

		public FileAttributeType()
		{
			// The callbacks must be wired before OnCreated runs, so that any children a hook adds
			// are already linked back to this type.
			this._FileAttributes = new EntitySet<FileAttribute>(new Action<FileAttribute>(this.attach_FileAttributes), new Action<FileAttribute>(this.detach_FileAttributes));
			this._FileAttributeSelections = new EntitySet<FileAttributeSelection>(new Action<FileAttributeSelection>(this.attach_FileAttributeSelections), new Action<FileAttributeSelection>(this.detach_FileAttributeSelections));
			this._FileTypeAttributes = new EntitySet<FileTypeAttribute>(new Action<FileTypeAttribute>(this.attach_FileTypeAttributes), new Action<FileTypeAttribute>(this.detach_FileTypeAttributes));
			OnCreated();
		}
		
		/// <summary>
		/// The database assigns this identity value. It stays 0 until the row is inserted and is
		/// read back only on insert (AutoSync.OnInsert).
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AttributeTypePK", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
		public int AttributeTypePK
		{
			get
			{
				return this._AttributeTypePK;
			}
			set
			{
				// The equality guard means assigning the current value raises no events and marks
				// nothing as changed.
				if ((this._AttributeTypePK != value))
				{
					this.OnAttributeTypePKChanging(value);
					this.SendPropertyChanging();
					this._AttributeTypePK = value;
					this.SendPropertyChanged("AttributeTypePK");
					this.OnAttributeTypePKChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Type", DbType="NVarChar(50) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
		public string Type
		{
			get
			{
				return this._Type;
			}
			set
			{
				if ((this._Type != value))
				{
					this.OnTypeChanging(value);
					this.SendPropertyChanging();
					this._Type = value;
					this.SendPropertyChanged("Type");
					this.OnTypeChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Name", DbType="NVarChar(50) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
		public string Name
		{
			get
			{
				return this._Name;
			}
			set
			{
				if ((this._Name != value))
				{
					this.OnNameChanging(value);
					this.SendPropertyChanging();
					this._Name = value;
					this.SendPropertyChanged("Name");
					this.OnNameChanged();
				}
			}
		}
		
		/// <summary>
		/// A rowversion that the database changes on every write; IsVersion makes LINQ to SQL use
		/// it for optimistic concurrency, and AutoSync.Always refreshes it after each insert and
		/// update.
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
		
		/// <summary>
		/// Children are matched by their AttributeTypeFK equalling this AttributeTypePK; the two
		/// other associations join the same way through their own foreign-key columns.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FileAttributeType_FileAttribute", Storage="_FileAttributes", ThisKey="AttributeTypePK", OtherKey="AttributeTypeFK")]
		public EntitySet<FileAttribute> FileAttributes
		{
			get
			{
				return this._FileAttributes;
			}
			set
			{
				// Assign replaces the set's contents with the given items rather than swapping the
				// set object, so the attach and detach callbacks still fire for each item.
				this._FileAttributes.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FileAttributeType_FileAttributeSelection", Storage="_FileAttributeSelections", ThisKey="AttributeTypePK", OtherKey="AttributeTypeFK")]
		public EntitySet<FileAttributeSelection> FileAttributeSelections
		{
			get
			{
				return this._FileAttributeSelections;
			}
			set
			{
				this._FileAttributeSelections.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FileAttributeType_FileTypeAttribute", Storage="_FileTypeAttributes", ThisKey="AttributeTypePK", OtherKey="FileAttributeTypeFK")]
		public EntitySet<FileTypeAttribute> FileTypeAttributes
		{
			get
			{
				return this._FileTypeAttributes;
			}
			set
			{
				this._FileTypeAttributes.Assign(value);
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Raised before any field changes, so a change tracker can record the old state first.
		/// </summary>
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
		
		/// <summary>
		/// Called when an item is added to FileAttributes. For a FileAttributeSelection, the
		/// matching setter also copies this type's AttributeTypePK into the child's
		/// AttributeTypeFK.
		/// </summary>
		private void attach_FileAttributes(FileAttribute entity)
		{
			this.SendPropertyChanging();
			entity.FileAttributeType = this;
		}
		
		/// <summary>
		/// Called on removal; setting the child's reference to null lets that child's own setter
		/// clear its foreign key.
		/// </summary>
		private void detach_FileAttributes(FileAttribute entity)
		{
			this.SendPropertyChanging();
			entity.FileAttributeType = null;
		}
		
		private void attach_FileAttributeSelections(FileAttributeSelection entity)
		{
			this.SendPropertyChanging();
			entity.FileAttributeType = this;
		}
		
		private void detach_FileAttributeSelections(FileAttributeSelection entity)
		{
			this.SendPropertyChanging();
			entity.FileAttributeType = null;
		}
		
		private void attach_FileTypeAttributes(FileTypeAttribute entity)
		{
			this.SendPropertyChanging();
			entity.FileAttributeType = this;
		}
		
		private void detach_FileTypeAttributes(FileTypeAttribute entity)
		{
			this.SendPropertyChanging();
			entity.FileAttributeType = null;
		}
	}
}
#pragma warning restore 1591
