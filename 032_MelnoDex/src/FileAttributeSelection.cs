/*
 * Maps one preset value row that belongs to a single attribute type. It keeps the AttributeTypeFK
 * key and the FileAttributeType reference in step. Once the reference has been loaded or assigned,
 * the key can only change through the reference. The reference setter also updates the type's
 * FileAttributeSelections collection, and the attach and detach callbacks in FileAttributeType
 * call back into that setter.
 */
#pragma warning disable 1591

namespace MelnoDex {
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.FileAttributeSelection")]
	public partial class FileAttributeSelection : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged {
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _AttributeSelectionPK;
		
		private int _AttributeTypeFK;
		
		private string _Selection;
		
		private System.Data.Linq.Binary _LastAccess;
		
		private EntityRef<FileAttributeType> _FileAttributeType;

		#region Extensibility Method Definitions
		partial void OnCreated();
		partial void OnAttributeSelectionPKChanging(int value);
		partial void OnAttributeSelectionPKChanged();
		partial void OnAttributeTypeFKChanging(int value);
		partial void OnAttributeTypeFKChanged();
		partial void OnSelectionChanging(string value);
		partial void OnSelectionChanged();
		partial void OnLastAccessChanging(System.Data.Linq.Binary value);
		partial void OnLastAccessChanged();
		#endregion

		/// <summary>
		/// Gives the same result as the FileAttributeType property, in method form.
		/// </summary>
		public FileAttributeType GetFileAttributeType()
		{
			return FileAttributeType;
		}

		public override string ToString()
		{
			return Selection;
		}

		public override int Id
		{
			get { return AttributeSelectionPK; }
			set { AttributeSelectionPK = value; }
		}

		/// <summary>
		/// A default EntityRef has no value loaded or assigned, which is what lets AttributeTypeFK
		/// be set directly on a new object.
		/// </summary>
		public FileAttributeSelection()
		{
			this._FileAttributeType = default(EntityRef<FileAttributeType>);
			OnCreated();
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AttributeSelectionPK", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
		public int AttributeSelectionPK
		{
			get
			{
				return this._AttributeSelectionPK;
			}
			set
			{
				if ((this._AttributeSelectionPK != value))
				{
					this.OnAttributeSelectionPKChanging(value);
					this.SendPropertyChanging();
					this._AttributeSelectionPK = value;
					this.SendPropertyChanged("AttributeSelectionPK");
					this.OnAttributeSelectionPKChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AttributeTypeFK", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public int AttributeTypeFK
		{
			get
			{
				return this._AttributeTypeFK;
			}
			set
			{
				if ((this._AttributeTypeFK != value))
				{
					// After the reference has been loaded or assigned, changing the key alone
					// would leave it pointing at a different type than the reference, so this
					// throws; change FileAttributeType instead.
					if (this._FileAttributeType.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnAttributeTypeFKChanging(value);
					this.SendPropertyChanging();
					this._AttributeTypeFK = value;
					this.SendPropertyChanged("AttributeTypeFK");
					this.OnAttributeTypeFKChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Selection", DbType="NVarChar(50) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
		public string Selection
		{
			get
			{
				return this._Selection;
			}
			set
			{
				if ((this._Selection != value))
				{
					this.OnSelectionChanging(value);
					this.SendPropertyChanging();
					this._Selection = value;
					this.SendPropertyChanged("Selection");
					this.OnSelectionChanged();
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
					this.OnLastAccessChanging(value);
					this.SendPropertyChanging();
					this._LastAccess = value;
					this.SendPropertyChanged("LastAccess");
					this.OnLastAccessChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FileAttributeType_FileAttributeSelection", Storage="_FileAttributeType", ThisKey="AttributeTypeFK", OtherKey="AttributeTypePK", IsForeignKey=true)]
		public FileAttributeType FileAttributeType
		{
			get
			{
				return this._FileAttributeType.Entity;
			}
			set
			{
				FileAttributeType previousValue = this._FileAttributeType.Entity;
				// The second test lets the first assignment of null go through, which marks the
				// reference as assigned even though the value does not change.
				if (((previousValue != value) 
							|| (this._FileAttributeType.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before Remove. Remove calls detach, which sets
						// this property to null again; that nested call sees null equal to null
						// with a value already assigned, so it does nothing instead of recursing.
						this._FileAttributeType.Entity = null;
						previousValue.FileAttributeSelections.Remove(this);
					}
					// The new value is stored before Add for the same reason. Add's attach
					// callback sets this property to value, finds it equal and already assigned,
					// and returns at once.
					this._FileAttributeType.Entity = value;
					if ((value != null))
					{
						value.FileAttributeSelections.Add(this);
						// The key is copied from the type's current AttributeTypePK, so a type
						// whose key is still 0 gives 0 here. The field is written directly, which
						// skips the guard in the AttributeTypeFK setter and raises no event for
						// AttributeTypeFK.
						this._AttributeTypeFK = value.AttributeTypePK;
					}
					else
					{
						// With no type, the key falls back to 0, because the column allows no
						// nulls.
						this._AttributeTypeFK = default(int);
					}
					this.SendPropertyChanged("FileAttributeType");
				}
			}
		}

		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Like the type's version, this uses the shared empty-name event arguments, so one
		/// notification covers changes to the key, the reference or the text alike.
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
	}
}
#pragma warning restore 1591
