/*
 * Maps one row of the FixedAsset table to an object for LINQ to SQL. The row holds cost, life and
 * depreciation figures and an optional link to a Machine. Each column setter compares the new
 * value with the stored one, and only on a real change raises PropertyChanging before writing the
 * field and PropertyChanged after it, so a change tracker can capture the old state. The Machine
 * property and MachineFK share one foreign key: assigning a Machine writes the key field directly,
 * while writing the key is refused once a Machine is loaded or assigned. Id exposes the primary
 * key to BusinessEntityBase.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.ComponentModel;

namespace Lorrania.BusinessObjects
{
	/// <summary>
	/// Every column here uses UpdateCheck.Never, so on update LINQ to SQL detects conflicting edits
	/// only through the LastAccess row version, not by comparing old column values.
	/// </summary>
	[Table(Name="dbo.FixedAsset")]
	public class FixedAsset : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// One shared instance with an empty property name serves every PropertyChanging raise, so
		/// nothing is allocated per change; listeners learn only that something on this object is
		/// about to change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _FixedAssetPK;
		
		private System.Nullable<int> _MachineFK;
		
		private System.Nullable<bool> _ActiveRepairCostFlag;
		
		private string _Description;
		
		private System.Nullable<System.DateTime> _FullDepreciatedDate;

        private System.Nullable<System.DateTime> _ServiceStartDate;

		private System.Nullable<decimal> _AdditionalCost;
		
		private System.Nullable<decimal> _EconomicLife;
		
		private System.Nullable<decimal> _ResidualValue;
		
		private System.Nullable<decimal> _MonthlyDepreciation;
		
		private System.Nullable<int> _MonthsOfDepreciation;
		
		private System.Nullable<decimal> _PurchasePrice;
		
		private System.Nullable<decimal> _RepairCostTotal;
		
		private string _Comment;
		
		private System.Data.Linq.Binary _LastAccess;
		
		private EntityRef<Machine> _Machine;

		public FixedAsset()
		{
			// Starting with an empty reference, with nothing loaded or assigned, is what lets
			// MachineFK be written freely on a fresh object.
			this._Machine = default(EntityRef<Machine>);
		}
		
		/// <summary>
		/// The key comes from the database identity column, and with AutoSync.OnInsert it is read
		/// back into this field after the row is inserted; until then it holds 0.
		/// </summary>
		[Column(Storage="_FixedAssetPK", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
		public int FixedAssetPK
		{
			get
			{
				return this._FixedAssetPK;
			}
			set
			{
				// Assigning the value already held raises no events, so a no-op write does not
				// mark the entity as modified.
				if ((this._FixedAssetPK != value))
				{
					// PropertyChanging must fire before the field is overwritten so a listener can
					// still read the old value; swapping the order would hand it the new one.
					this.SendPropertyChanging();
					this._FixedAssetPK = value;
					this.SendPropertyChanged("FixedAssetPK");
				}
			}
		}
		
		[Column(Storage="_MachineFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> MachineFK
		{
			get
			{
				return this._MachineFK;
			}
			set
			{
				// The comparison is lifted over nullable values, so null over null counts as equal
				// and is skipped.
				if ((this._MachineFK != value))
				{
					// Once a Machine is loaded or assigned, the key must follow that reference, so
					// this setter throws ForeignKeyReferenceAlreadyHasValueException rather than
					// let the two disagree; callers must set Machine instead.
					if (this._Machine.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._MachineFK = value;
					this.SendPropertyChanged("MachineFK");
				}
			}
		}
		
		[Column(Storage="_ActiveRepairCostFlag", DbType="Bit", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<bool> ActiveRepairCostFlag
		{
			get
			{
				return this._ActiveRepairCostFlag;
			}
			set
			{
				if ((this._ActiveRepairCostFlag != value))
				{
					this.SendPropertyChanging();
					this._ActiveRepairCostFlag = value;
					this.SendPropertyChanged("ActiveRepairCostFlag");
				}
			}
		}
		
		[Column(Storage="_Description", DbType="NVarChar(100)", UpdateCheck=UpdateCheck.Never)]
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
		
		[Column(Storage="_FullDepreciatedDate", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> FullDepreciatedDate
		{
			get
			{
				return this._FullDepreciatedDate;
			}
			set
			{
				if ((this._FullDepreciatedDate != value))
				{
					this.SendPropertyChanging();
					this._FullDepreciatedDate = value;
					this.SendPropertyChanged("FullDepreciatedDate");
				}
			}
		}

        [Column(Storage = "_ServiceStartDate", DbType = "DateTime", UpdateCheck = UpdateCheck.Never)]
        public System.Nullable<System.DateTime> ServiceStartDate
        {
            get
            {
                return this._ServiceStartDate;
            }
            set
            {
                if ((this._ServiceStartDate != value))
                {
                    this.SendPropertyChanging();
                    this._ServiceStartDate = value;
                    this.SendPropertyChanged("ServiceStartDate");
                }
            }
        }
		
		/// <summary>
		/// Decimal(18,5) leaves at most 13 digits before the point and 5 after; the setter itself
		/// checks neither range nor sign, here or in the other decimal columns.
		/// </summary>
		[Column(Storage="_AdditionalCost", DbType="Decimal(18,5)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> AdditionalCost
		{
			get
			{
				return this._AdditionalCost;
			}
			set
			{
				if ((this._AdditionalCost != value))
				{
					this.SendPropertyChanging();
					this._AdditionalCost = value;
					this.SendPropertyChanged("AdditionalCost");
				}
			}
		}
		
		[Column(Storage="_EconomicLife", DbType="Decimal(18,5)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> EconomicLife
		{
			get
			{
				return this._EconomicLife;
			}
			set
			{
				if ((this._EconomicLife != value))
				{
					this.SendPropertyChanging();
					this._EconomicLife = value;
					this.SendPropertyChanged("EconomicLife");
				}
			}
		}
		
		[Column(Storage="_ResidualValue", DbType="Decimal(18,5)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> ResidualValue
		{
			get
			{
				return this._ResidualValue;
			}
			set
			{
				if ((this._ResidualValue != value))
				{
					this.SendPropertyChanging();
					this._ResidualValue = value;
					this.SendPropertyChanged("ResidualValue");
				}
			}
		}
		
		[Column(Storage="_MonthlyDepreciation", DbType="Decimal(18,5)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> MonthlyDepreciation
		{
			get
			{
				return this._MonthlyDepreciation;
			}
			set
			{
				if ((this._MonthlyDepreciation != value))
				{
					this.SendPropertyChanging();
					this._MonthlyDepreciation = value;
					this.SendPropertyChanged("MonthlyDepreciation");
				}
			}
		}
		
		[Column(Storage="_MonthsOfDepreciation", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> MonthsOfDepreciation
		{
			get
			{
				return this._MonthsOfDepreciation;
			}
			set
			{
				if ((this._MonthsOfDepreciation != value))
				{
					this.SendPropertyChanging();
					this._MonthsOfDepreciation = value;
					this.SendPropertyChanged("MonthsOfDepreciation");
				}
			}
		}
		
		[Column(Storage="_PurchasePrice", DbType="Decimal(18,5)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> PurchasePrice
		{
			get
			{
				return this._PurchasePrice;
			}
			set
			{
				if ((this._PurchasePrice != value))
				{
					this.SendPropertyChanging();
					this._PurchasePrice = value;
					this.SendPropertyChanged("PurchasePrice");
				}
			}
		}
		
		[Column(Storage="_RepairCostTotal", DbType="Decimal(18,5)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> RepairCostTotal
		{
			get
			{
				return this._RepairCostTotal;
			}
			set
			{
				if ((this._RepairCostTotal != value))
				{
					this.SendPropertyChanging();
					this._RepairCostTotal = value;
					this.SendPropertyChanged("RepairCostTotal");
				}
			}
		}
		
		[Column(Storage="_Comment", DbType="NVarChar(MAX)", UpdateCheck=UpdateCheck.Never)]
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
		/// The database writes this row version, and AutoSync.Always reloads it after each insert
		/// and update. As the IsVersion column, it is the value compared on update to find that
		/// another writer changed the row.
		/// </summary>
		[Column(Storage="_LastAccess", AutoSync=AutoSync.Always, DbType="rowversion", IsDbGenerated=true, IsVersion=true, UpdateCheck=UpdateCheck.Never)]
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
		
		[Association(Name="Machine_FixedAsset", Storage="_Machine", ThisKey="MachineFK", OtherKey="MachinePK", IsForeignKey=true)]
		public Machine Machine
		{
			get
			{
				return this._Machine.Entity;
			}
			set
			{
				Machine previousValue = this._Machine.Entity;
				// The body runs when the reference changes or when nothing has been loaded yet, so
				// even assigning null to an unloaded reference records an explicit assignment and
				// clears the key.
				if (((previousValue != value) 
							|| (this._Machine.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before the old machine's collection is updated,
						// so code reacting to the removal already sees this asset detached.
						this._Machine.Entity = null;
						previousValue.FixedAssets.Remove(this);
					}
					this._Machine.Entity = value;
					if ((value != null))
					{
						value.FixedAssets.Add(this);
						// The key field is written directly rather than through MachineFK, whose
						// setter would throw now that a value is assigned; for example, a machine
						// with MachinePK 7 leaves MachineFK at 7.
						this._MachineFK = value.MachinePK;
					}
					else
					{
						// Clearing the machine also clears the key, so the row is saved with no
						// machine.
						this._MachineFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("Machine");
				}
			}
		}

		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// With no subscribers nothing is raised, so an object outside any tracking context costs
		/// only the null check.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Unlike the changing event, each raise gets fresh args carrying the exact property name,
		/// so listeners can refresh just that member.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

        #region implementation of base class BusinessEntityBase

        /// <summary>
        /// Id reads and writes FixedAssetPK, so setting Id goes through the same change check and
        /// notifications as setting the key directly.
        /// </summary>
        public override int Id
        {
            get
            {
                return this.FixedAssetPK;
            }
            set
            {
                this.FixedAssetPK = value;
            }
        }

        #endregion
    }
}
