/*
 * Maps one row of dbo.MachineSetup to a LINQ to SQL entity: a description, four edge trims, part
 * spacing, a free-text specification and an optional link to a MachineSetupType. As in the status
 * record, every setter raises PropertyChanging and PropertyChanged only when the value really
 * changes, which feeds change tracking. The type link is held twice, as the raw MachineSetupTypeFK
 * and as the MachineSetupType reference. Once the reference is loaded or assigned, only the
 * reference may be changed, and its setter rewrites the key and moves this setup between the old
 * and new type's MachineSetups collections.
 */
#pragma warning disable 1591

namespace Lorrania.BusinessObjects
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.MachineSetup")]
	public class MachineSetup : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _MachineSetupPK;
		
		private System.Nullable<int> _MachineSetupTypeFK;
		
		private string _MachineId;
		
		private string _Description;
		
		private decimal _TopTrim;
		
		private decimal _BottomTrim;
		
		private decimal _LeftTrim;
		
		private decimal _RightTrim;
		
		private decimal _PartsSpacing;
		
		private string _ManufacturingDetailSpecification;
		
		private Binary _LastAccess;
		
		private EntityRef<MachineSetupType> _MachineSetupType;

        public MachineSetup()
		{
			// An EntityRef is a struct, so its default holds no loaded or assigned value; that
			// state lets the key setter accept changes and makes the first reference assignment
			// always run.
			this._MachineSetupType = default(EntityRef<MachineSetupType>);
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MachineSetupPK", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
		public int MachineSetupPK
		{
			get
			{
				return this._MachineSetupPK;
			}
			set
			{
				if ((this._MachineSetupPK != value))
				{
					this.SendPropertyChanging();
					this._MachineSetupPK = value;
					this.SendPropertyChanged("MachineSetupPK");
				}
			}
		}
		
		/// <summary>
		/// Null means the setup has no type; the column is a plain nullable Int.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MachineSetupTypeFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> MachineSetupTypeFK
		{
			get
			{
				return this._MachineSetupTypeFK;
			}
			set
			{
				if ((this._MachineSetupTypeFK != value))
				{
					// Once the reference holds an entity, changing only the key would leave the
					// two disagreeing, so the write is refused; change MachineSetupType instead.
					if (this._MachineSetupType.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._MachineSetupTypeFK = value;
					this.SendPropertyChanged("MachineSetupTypeFK");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MachineId", DbType="NVarChar(50)", UpdateCheck=UpdateCheck.Never)]
		public string MachineId
		{
			get
			{
				return this._MachineId;
			}
			set
			{
				if ((this._MachineId != value))
				{
					this.SendPropertyChanging();
					this._MachineId = value;
					this.SendPropertyChanged("MachineId");
				}
			}
		}
		
		/// <summary>
		/// The column is NOT NULL, so a Description left null here fails when the row is saved even
		/// though this setter accepts it.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Description", DbType="NVarChar(100) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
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
		
		/// <summary>
		/// Decimal(7,4) keeps four decimal places and at most three digits before the point, so
		/// 999.9999 is the largest value that fits.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TopTrim", DbType="Decimal(7,4) NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public decimal TopTrim
		{
			get
			{
				return this._TopTrim;
			}
			set
			{
				if ((this._TopTrim != value))
				{
					this.SendPropertyChanging();
					this._TopTrim = value;
					this.SendPropertyChanged("TopTrim");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BottomTrim", DbType="Decimal(7,4) NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public decimal BottomTrim
		{
			get
			{
				return this._BottomTrim;
			}
			set
			{
				if ((this._BottomTrim != value))
				{
					this.SendPropertyChanging();
					this._BottomTrim = value;
					this.SendPropertyChanged("BottomTrim");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LeftTrim", DbType="Decimal(7,4) NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public decimal LeftTrim
		{
			get
			{
				return this._LeftTrim;
			}
			set
			{
				if ((this._LeftTrim != value))
				{
					this.SendPropertyChanging();
					this._LeftTrim = value;
					this.SendPropertyChanged("LeftTrim");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RightTrim", DbType="Decimal(7,4) NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public decimal RightTrim
		{
			get
			{
				return this._RightTrim;
			}
			set
			{
				if ((this._RightTrim != value))
				{
					this.SendPropertyChanging();
					this._RightTrim = value;
					this.SendPropertyChanged("RightTrim");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PartsSpacing", DbType="Decimal(7,4) NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public decimal PartsSpacing
		{
			get
			{
				return this._PartsSpacing;
			}
			set
			{
				if ((this._PartsSpacing != value))
				{
					this.SendPropertyChanging();
					this._PartsSpacing = value;
					this.SendPropertyChanged("PartsSpacing");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ManufacturingDetailSpecification", DbType="NVarChar(MAX)", UpdateCheck=UpdateCheck.Never)]
		public string ManufacturingDetailSpecification
		{
			get
			{
				return this._ManufacturingDetailSpecification;
			}
			set
			{
				if ((this._ManufacturingDetailSpecification != value))
				{
					this.SendPropertyChanging();
					this._ManufacturingDetailSpecification = value;
					this.SendPropertyChanged("ManufacturingDetailSpecification");
				}
			}
		}
		
		/// <summary>
		/// Same rowversion concurrency token as in MachineStatus: checked on update and delete and
		/// refreshed after every insert and update.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LastAccess", AutoSync=AutoSync.Always, DbType="rowversion", IsDbGenerated=true, IsVersion=true, UpdateCheck=UpdateCheck.Never)]
		public Binary LastAccess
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
		
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name = "MachineSetupType_MachineSetup", Storage = "_MachineSetupType", ThisKey = "MachineSetupTypeFK", OtherKey = "MachineSetupTypePK", IsForeignKey = true)]
        public MachineSetupType MachineSetupType
		{
			get
			{
				return this._MachineSetupType.Entity;
			}
			set
			{
				MachineSetupType previousValue = this._MachineSetupType.Entity;
				// The second test forces the first assignment through even when it equals the
				// current entity, for example null on a fresh setup, so the reference becomes
				// marked as assigned.
				if (((previousValue != value) 
							|| (this._MachineSetupType.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before the old type's collection is touched, so
						// a call back into this setter with null during Remove finds nothing left
						// to change and does not recurse.
						this._MachineSetupType.Entity = null;
						previousValue.MachineSetups.Remove(this);
					}
					this._MachineSetupType.Entity = value;
					if ((value != null))
					{
						value.MachineSetups.Add(this);
						// The key is copied from the new type so the FK column and the reference
						// agree when the row is saved.
						this._MachineSetupTypeFK = value.MachineSetupTypePK;
					}
					else
					{
						// Unlinking also sets the key to null, so the saved row refers to no type.
						this._MachineSetupTypeFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("MachineSetupType");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				// One shared, nameless argument object is sent for every property, as in
				// MachineStatus.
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
		/// Exposes the key under the base class's Id name; writes go through the MachineSetupPK
		/// setter, so they raise the same notifications.
		/// </summary>
		public override int Id
		{
            get { return this.MachineSetupPK; }
            set { this.MachineSetupPK = value; }
		}
	}
}
#pragma warning restore 1591
