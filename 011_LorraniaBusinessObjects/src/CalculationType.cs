/*
 * Maps one row of the dbo.CalculationType table to an object that LINQ to SQL can query, track and
 * save. The record is the parent end of eight one-to-many links and the child end of one. Six of
 * the parent links go to DivisionParameter, each through a different foreign-key column, and the
 * other two go to Items and QuoteAssemblies. The child link goes to ItemType. Each collection is
 * an EntitySet whose attach and detach callbacks set the child's back-reference. The ItemType
 * setter keeps the reference, the ItemTypeFK column and the parent's CalculationTypes set in step.
 * Every setter raises PropertyChanging before writing and PropertyChanged after, which is how the
 * change tracker learns what to update.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.ComponentModel;
using System.Data.Common;

namespace Lorrania.BusinessObjects
{
	[Table(Name="dbo.CalculationType")]
	public class CalculationType : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// Identity key; stays 0 on a new record until SubmitChanges inserts it and
		/// AutoSync.OnInsert copies the generated value back.
		/// </summary>
		private int _CalculationTypePK;

		private string _Code;

		private string _Description;

		private System.Nullable<int> _ItemTypeFK;

		/// <summary>
		/// Row version for optimistic concurrency; since every other column has UpdateCheck.Never,
		/// this is the only value compared when an update or delete is submitted.
		/// </summary>
		private System.Data.Linq.Binary _LastAccess;

		/// <summary>
		/// The six DivisionParameter sets differ only in which foreign-key column they follow; each
		/// is paired with one back-reference on DivisionParameter (CalculationType, then
		/// CalculationType1 to CalculationType5), and that pairing must match the attach and detach
		/// callbacks below.
		/// </summary>
		private EntitySet<DivisionParameter> _DivisionParameters;

		private EntitySet<DivisionParameter> _DivisionParameters1;

		private EntitySet<DivisionParameter> _DivisionParameters2;

		private EntitySet<DivisionParameter> _DivisionParameters3;

		private EntitySet<DivisionParameter> _DivisionParameters4;

		private EntitySet<DivisionParameter> _DivisionParameters5;

		private EntitySet<Item> _Items;

		private EntitySet<QuoteAssembly> _QuoteAssemblies;

		/// <summary>
		/// Unassigned until loaded or set, which is what allows ItemTypeFK to be written directly;
		/// see the guard in its setter.
		/// </summary>
		private EntityRef<ItemType> _ItemType;

		/// <summary>
		/// One shared instance with an empty property name serves every PropertyChanging event, so
		/// no allocation is made per change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		/// <summary>
		/// Exposes the primary key through the base class's Id, so writing Id goes through the
		/// CalculationTypePK setter and raises its events.
		/// </summary>
		public override int Id
		{
			get
			{
				return CalculationTypePK;
			}
			set
			{
				CalculationTypePK = value;
			}
		}

		public CalculationType()
		{
			// Each set gets its own attach and detach callbacks, run whenever an entity is added
			// to or removed from it, including through Assign.
			this._DivisionParameters = new EntitySet<DivisionParameter>(new Action<DivisionParameter>(this.attach_DivisionParameters), new Action<DivisionParameter>(this.detach_DivisionParameters));
			this._DivisionParameters1 = new EntitySet<DivisionParameter>(new Action<DivisionParameter>(this.attach_DivisionParameters1), new Action<DivisionParameter>(this.detach_DivisionParameters1));
			this._DivisionParameters2 = new EntitySet<DivisionParameter>(new Action<DivisionParameter>(this.attach_DivisionParameters2), new Action<DivisionParameter>(this.detach_DivisionParameters2));
			this._DivisionParameters3 = new EntitySet<DivisionParameter>(new Action<DivisionParameter>(this.attach_DivisionParameters3), new Action<DivisionParameter>(this.detach_DivisionParameters3));
			this._DivisionParameters4 = new EntitySet<DivisionParameter>(new Action<DivisionParameter>(this.attach_DivisionParameters4), new Action<DivisionParameter>(this.detach_DivisionParameters4));
			this._DivisionParameters5 = new EntitySet<DivisionParameter>(new Action<DivisionParameter>(this.attach_DivisionParameters5), new Action<DivisionParameter>(this.detach_DivisionParameters5));
			this._Items = new EntitySet<Item>(new Action<Item>(this.attach_Items), new Action<Item>(this.detach_Items));
			this._QuoteAssemblies = new EntitySet<QuoteAssembly>(new Action<QuoteAssembly>(this.attach_QuoteAssemblies), new Action<QuoteAssembly>(this.detach_QuoteAssemblies));
			// A default EntityRef has no loaded or assigned value, so ItemTypeFK may be set freely
			// on a fresh record.
			this._ItemType = default(EntityRef<ItemType>);
		}

		[Column(Storage="_CalculationTypePK", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
		public int CalculationTypePK
		{
			get
			{
				return this._CalculationTypePK;
			}
			set
			{
				// Equal values return early, so no change events fire and the record is not marked
				// as changed.
				if ((this._CalculationTypePK != value))
				{
					this.SendPropertyChanging();
					this._CalculationTypePK = value;
					this.SendPropertyChanged("CalculationTypePK");
				}
			}
		}

		[Column(Storage="_Code", DbType="NVarChar(20)", UpdateCheck=UpdateCheck.Never)]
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

		[Column(Storage="_ItemTypeFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> ItemTypeFK
		{
			get
			{
				return this._ItemTypeFK;
			}
			set
			{
				if ((this._ItemTypeFK != value))
				{
					// Once the ItemType reference has been loaded or assigned, the key may change
					// only through the ItemType property, since writing it here would let the key
					// disagree with the referenced object.
					if (this._ItemType.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._ItemTypeFK = value;
					this.SendPropertyChanged("ItemTypeFK");
				}
			}
		}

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

		/// <summary>
		/// Each of these six sets holds the DivisionParameter rows whose named column points at
		/// this record: HardwareCalculationTypeFK here, then Kit, Material, Miscellaneous,
		/// OutsideProcessing and Standard for sets 1 to 5.
		/// </summary>
		[Association(Name="CalculationType_DivisionParameter", Storage="_DivisionParameters", ThisKey="CalculationTypePK", OtherKey="HardwareCalculationTypeFK")]
		public EntitySet<DivisionParameter> DivisionParameters
		{
			get
			{
				return this._DivisionParameters;
			}
			set
			{
				// Assign replaces the contents of the existing set, running detach for removed
				// entries and attach for new ones, instead of swapping the instance, so the
				// callbacks stay wired.
				this._DivisionParameters.Assign(value);
			}
		}

		[Association(Name="CalculationType_DivisionParameter1", Storage="_DivisionParameters1", ThisKey="CalculationTypePK", OtherKey="KitCalculationTypeFK")]
		public EntitySet<DivisionParameter> DivisionParameters1
		{
			get
			{
				return this._DivisionParameters1;
			}
			set
			{
				this._DivisionParameters1.Assign(value);
			}
		}

		[Association(Name="CalculationType_DivisionParameter2", Storage="_DivisionParameters2", ThisKey="CalculationTypePK", OtherKey="MaterialCalculationTypeFK")]
		public EntitySet<DivisionParameter> DivisionParameters2
		{
			get
			{
				return this._DivisionParameters2;
			}
			set
			{
				this._DivisionParameters2.Assign(value);
			}
		}

		[Association(Name="CalculationType_DivisionParameter3", Storage="_DivisionParameters3", ThisKey="CalculationTypePK", OtherKey="MiscellaneousCalculationTypeFK")]
		public EntitySet<DivisionParameter> DivisionParameters3
		{
			get
			{
				return this._DivisionParameters3;
			}
			set
			{
				this._DivisionParameters3.Assign(value);
			}
		}

		[Association(Name="CalculationType_DivisionParameter4", Storage="_DivisionParameters4", ThisKey="CalculationTypePK", OtherKey="OutsideProcessingCalculationTypeFK")]
		public EntitySet<DivisionParameter> DivisionParameters4
		{
			get
			{
				return this._DivisionParameters4;
			}
			set
			{
				this._DivisionParameters4.Assign(value);
			}
		}

		[Association(Name="CalculationType_DivisionParameter5", Storage="_DivisionParameters5", ThisKey="CalculationTypePK", OtherKey="StandardCalculationTypeFK")]
		public EntitySet<DivisionParameter> DivisionParameters5
		{
			get
			{
				return this._DivisionParameters5;
			}
			set
			{
				this._DivisionParameters5.Assign(value);
			}
		}

		[Association(Name="CalculationType_Item", Storage="_Items", ThisKey="CalculationTypePK", OtherKey="CalculationTypeFK")]
		public EntitySet<Item> Items
		{
			get
			{
				return this._Items;
			}
			set
			{
				this._Items.Assign(value);
			}
		}

		[Association(Name="CalculationType_QuoteAssembly", Storage="_QuoteAssemblies", ThisKey="CalculationTypePK", OtherKey="CalculationTypeFK")]
		public EntitySet<QuoteAssembly> QuoteAssemblies
		{
			get
			{
				return this._QuoteAssemblies;
			}
			set
			{
				this._QuoteAssemblies.Assign(value);
			}
		}

		[Association(Name="ItemType_CalculationType", Storage="_ItemType", ThisKey="ItemTypeFK", OtherKey="ItemTypePK", IsForeignKey=true)]
		public ItemType ItemType
		{
			get
			{
				return this._ItemType.Entity;
			}
			set
			{
				// Reading Entity may load the current parent when the record came from a
				// DataContext with deferred loading.
				ItemType previousValue = this._ItemType.Entity;
				// The second test lets an assignment proceed on a never-loaded reference even when
				// both sides are null: a new record with ItemTypeFK set to 5 and then ItemType set
				// to null ends with ItemTypeFK null and the reference marked assigned.
				if (((previousValue != value) 
							|| (this._ItemType.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// Clearing the reference before removing this record from the old parent's
						// set means any reassignment of this property made during that removal
						// finds the value already null and stops at the check above.
						this._ItemType.Entity = null;
						previousValue.CalculationTypes.Remove(this);
					}
					this._ItemType.Entity = value;
					if ((value != null))
					{
						// Adding to the new parent's set only after the reference is stored means
						// any reassignment from that side finds the same value and does nothing.
						value.CalculationTypes.Add(this);
						this._ItemTypeFK = value.ItemTypePK;
					}
					else
					{
						// Clearing the reference also clears the stored key, written to the field
						// directly so the ItemTypeFK guard is not tripped.
						this._ItemTypeFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("ItemType");
				}
			}
		}

		public event PropertyChangingEventHandler PropertyChanging;

		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Raised before the field is written so the change tracker can capture original values;
		/// subscribers receive no property name.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}

		/// <summary>
		/// A new argument object is built per call because it carries the property name.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		/// <summary>
		/// Runs when a DivisionParameter is added to DivisionParameters; it announces a change on
		/// this record and points the child's matching back-reference here.
		/// </summary>
		private void attach_DivisionParameters(DivisionParameter entity)
		{
			this.SendPropertyChanging();
			entity.CalculationType = this;
		}

		/// <summary>
		/// Runs on removal and only clears the child's back-reference for this role.
		/// </summary>
		private void detach_DivisionParameters(DivisionParameter entity)
		{
			this.SendPropertyChanging();
			entity.CalculationType = null;
		}

		/// <summary>
		/// Sets 1 to 5, Items and QuoteAssemblies follow the same pattern, each writing the
		/// back-reference that matches its own association.
		/// </summary>
		private void attach_DivisionParameters1(DivisionParameter entity)
		{
			this.SendPropertyChanging();
			entity.CalculationType1 = this;
		}

		private void detach_DivisionParameters1(DivisionParameter entity)
		{
			this.SendPropertyChanging();
			entity.CalculationType1 = null;
		}

		private void attach_DivisionParameters2(DivisionParameter entity)
		{
			this.SendPropertyChanging();
			entity.CalculationType2 = this;
		}

		private void detach_DivisionParameters2(DivisionParameter entity)
		{
			this.SendPropertyChanging();
			entity.CalculationType2 = null;
		}

		private void attach_DivisionParameters3(DivisionParameter entity)
		{
			this.SendPropertyChanging();
			entity.CalculationType3 = this;
		}

		private void detach_DivisionParameters3(DivisionParameter entity)
		{
			this.SendPropertyChanging();
			entity.CalculationType3 = null;
		}

		private void attach_DivisionParameters4(DivisionParameter entity)
		{
			this.SendPropertyChanging();
			entity.CalculationType4 = this;
		}

		private void detach_DivisionParameters4(DivisionParameter entity)
		{
			this.SendPropertyChanging();
			entity.CalculationType4 = null;
		}

		private void attach_DivisionParameters5(DivisionParameter entity)
		{
			this.SendPropertyChanging();
			entity.CalculationType5 = this;
		}

		private void detach_DivisionParameters5(DivisionParameter entity)
		{
			this.SendPropertyChanging();
			entity.CalculationType5 = null;
		}

		private void attach_Items(Item entity)
		{
			this.SendPropertyChanging();
			entity.CalculationType = this;
		}

		private void detach_Items(Item entity)
		{
			this.SendPropertyChanging();
			entity.CalculationType = null;
		}

		private void attach_QuoteAssemblies(QuoteAssembly entity)
		{
			this.SendPropertyChanging();
			entity.CalculationType = this;
		}

		private void detach_QuoteAssemblies(QuoteAssembly entity)
		{
			this.SendPropertyChanging();
			entity.CalculationType = null;
		}
	}
}
