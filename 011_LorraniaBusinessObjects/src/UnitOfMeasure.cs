/*
 * Maps each row of the dbo.UnitOfMeasure table to an object that LINQ to SQL can track and save.
 * Scalar properties raise PropertyChanging before and PropertyChanged after each real change, so a
 * data context can snapshot old values and bound views can refresh. Five child collections link
 * this unit to the unit sets that name it, each in a different foreign key column. Adding or
 * removing a set through a collection fires a callback that rewrites the matching back-reference
 * on that set. The Id override exposes the primary key through the shared base class.
 */
namespace Lorrania.BusinessObjects
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.UnitOfMeasure")]
	public class UnitOfMeasure : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared args instance with an empty property name serves every PropertyChanging
		/// event, so no allocation happens per change; listeners learn only that something on this
		/// object is about to change, not which property.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _UnitOfMeasurePK;
		
		private string _Code;
		
		private string _Name;
		
		private System.Data.Linq.Binary _LastAccess;
		
		/// <summary>
		/// Backing store for the five associations; each is wired in the constructor to its own
		/// attach and detach pair, so every collection must stay paired with the callbacks of the
		/// same number below.
		/// </summary>
		private EntitySet<UnitOfMeasureSet> _UnitOfMeasureSets;
		
		private EntitySet<UnitOfMeasureSet> _UnitOfMeasureSets1;
		
		private EntitySet<UnitOfMeasureSet> _UnitOfMeasureSets2;
		
		private EntitySet<UnitOfMeasureSet> _UnitOfMeasureSets3;
		
		private EntitySet<UnitOfMeasureSet> _UnitOfMeasureSets4;
		
		public UnitOfMeasure()
		{
			// An EntitySet calls the first callback when an item is added and the second when one
			// is removed; this is how collection edits keep each child's reference to this unit in
			// step.
			this._UnitOfMeasureSets = new EntitySet<UnitOfMeasureSet>(new Action<UnitOfMeasureSet>(this.attach_UnitOfMeasureSets), new Action<UnitOfMeasureSet>(this.detach_UnitOfMeasureSets));
			this._UnitOfMeasureSets1 = new EntitySet<UnitOfMeasureSet>(new Action<UnitOfMeasureSet>(this.attach_UnitOfMeasureSets1), new Action<UnitOfMeasureSet>(this.detach_UnitOfMeasureSets1));
			this._UnitOfMeasureSets2 = new EntitySet<UnitOfMeasureSet>(new Action<UnitOfMeasureSet>(this.attach_UnitOfMeasureSets2), new Action<UnitOfMeasureSet>(this.detach_UnitOfMeasureSets2));
			this._UnitOfMeasureSets3 = new EntitySet<UnitOfMeasureSet>(new Action<UnitOfMeasureSet>(this.attach_UnitOfMeasureSets3), new Action<UnitOfMeasureSet>(this.detach_UnitOfMeasureSets3));
			this._UnitOfMeasureSets4 = new EntitySet<UnitOfMeasureSet>(new Action<UnitOfMeasureSet>(this.attach_UnitOfMeasureSets4), new Action<UnitOfMeasureSet>(this.detach_UnitOfMeasureSets4));
		}

		#region Columns

		/// <summary>
		/// Identity key filled by the database; AutoSync.OnInsert reads the new value back after an
		/// insert, so a new object keeps 0 here until its changes are submitted.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UnitOfMeasurePK", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
		public int UnitOfMeasurePK
		{
			get
			{
				return this._UnitOfMeasurePK;
			}
			set
			{
				// The equality check means assigning the current value raises no events and marks
				// nothing as changed; every setter in this class follows the same rule.
				if ((this._UnitOfMeasurePK != value))
				{
					this.SendPropertyChanging();
					this._UnitOfMeasurePK = value;
					this.SendPropertyChanged("UnitOfMeasurePK");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Code", DbType="NVarChar(20)", UpdateCheck=UpdateCheck.Never)]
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
		
		/// <summary>
		/// The column is NOT NULL and holds at most 50 characters; the setter checks neither.
		/// </summary>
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
					this.SendPropertyChanging();
					this._Name = value;
					this.SendPropertyChanged("Name");
				}
			}
		}
		
		/// <summary>
		/// Row version written by the database on every change. IsVersion makes LINQ to SQL compare
		/// it in updates and deletes to detect a row altered since loading, and AutoSync.Always
		/// reloads it after each write. That is why the other columns can use UpdateCheck.Never.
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
		#endregion
		
		#region Children
		
		/// <summary>
		/// Unit sets whose BaseUnitOfMeasureFK equals this key. The setter replaces the
		/// collection's contents through Assign rather than swapping the instance, so the attach
		/// and detach callbacks still run for each item.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="UnitOfMeasure_UnitOfMeasureSet", Storage="_UnitOfMeasureSets", ThisKey="UnitOfMeasurePK", OtherKey="BaseUnitOfMeasureFK")]
		public EntitySet<UnitOfMeasureSet> UnitOfMeasureSets
		{
			get
			{
				return this._UnitOfMeasureSets;
			}
			set
			{
				this._UnitOfMeasureSets.Assign(value);
			}
		}
		
		/// <summary>
		/// Same pattern for InventoryUnitOfMeasureFK; the suffix 1 pairs with UnitOfMeasure1 on the
		/// child set.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="UnitOfMeasure_UnitOfMeasureSet1", Storage="_UnitOfMeasureSets1", ThisKey="UnitOfMeasurePK", OtherKey="InventoryUnitOfMeasureFK")]
		public EntitySet<UnitOfMeasureSet> UnitOfMeasureSets1
		{
			get
			{
				return this._UnitOfMeasureSets1;
			}
			set
			{
				this._UnitOfMeasureSets1.Assign(value);
			}
		}
		
		/// <summary>
		/// Same pattern for PurchaseUnitOfMeasureFK, paired with UnitOfMeasure2 on the child set.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="UnitOfMeasure_UnitOfMeasureSet2", Storage="_UnitOfMeasureSets2", ThisKey="UnitOfMeasurePK", OtherKey="PurchaseUnitOfMeasureFK")]
		public EntitySet<UnitOfMeasureSet> UnitOfMeasureSets2
		{
			get
			{
				return this._UnitOfMeasureSets2;
			}
			set
			{
				this._UnitOfMeasureSets2.Assign(value);
			}
		}
		
		/// <summary>
		/// Same pattern for QuotingUnitOfMeasureFK, paired with UnitOfMeasure3 on the child set.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="UnitOfMeasure_UnitOfMeasureSet3", Storage="_UnitOfMeasureSets3", ThisKey="UnitOfMeasurePK", OtherKey="QuotingUnitOfMeasureFK")]
		public EntitySet<UnitOfMeasureSet> UnitOfMeasureSets3
		{
			get
			{
				return this._UnitOfMeasureSets3;
			}
			set
			{
				this._UnitOfMeasureSets3.Assign(value);
			}
		}
		
		/// <summary>
		/// Same pattern for ShippingUnitOfMeasureFK, paired with UnitOfMeasure4 on the child set.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="UnitOfMeasure_UnitOfMeasureSet4", Storage="_UnitOfMeasureSets4", ThisKey="UnitOfMeasurePK", OtherKey="ShippingUnitOfMeasureFK")]
		public EntitySet<UnitOfMeasureSet> UnitOfMeasureSets4
		{
			get
			{
				return this._UnitOfMeasureSets4;
			}
			set
			{
				this._UnitOfMeasureSets4.Assign(value);
			}
		}
		#endregion
		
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
		
		private void attach_UnitOfMeasureSets(UnitOfMeasureSet entity)
		{
			// Raising PropertyChanging first lets the change tracker record this unit as modified
			// before the child's reference is rewritten.
			this.SendPropertyChanging();
			entity.UnitOfMeasure = this;
		}
		
		private void detach_UnitOfMeasureSets(UnitOfMeasureSet entity)
		{
			this.SendPropertyChanging();
			// Removal clears only this one reference on the child; its other four unit references
			// stay as they are.
			entity.UnitOfMeasure = null;
		}
		
		/// <summary>
		/// Each numbered pair below repeats this logic for one of the other four links and writes
		/// only the child property with the same number.
		/// </summary>
		private void attach_UnitOfMeasureSets1(UnitOfMeasureSet entity)
		{
			this.SendPropertyChanging();
			entity.UnitOfMeasure1 = this;
		}
		
		private void detach_UnitOfMeasureSets1(UnitOfMeasureSet entity)
		{
			this.SendPropertyChanging();
			entity.UnitOfMeasure1 = null;
		}
		
		private void attach_UnitOfMeasureSets2(UnitOfMeasureSet entity)
		{
			this.SendPropertyChanging();
			entity.UnitOfMeasure2 = this;
		}
		
		private void detach_UnitOfMeasureSets2(UnitOfMeasureSet entity)
		{
			this.SendPropertyChanging();
			entity.UnitOfMeasure2 = null;
		}
		
		private void attach_UnitOfMeasureSets3(UnitOfMeasureSet entity)
		{
			this.SendPropertyChanging();
			entity.UnitOfMeasure3 = this;
		}
		
		private void detach_UnitOfMeasureSets3(UnitOfMeasureSet entity)
		{
			this.SendPropertyChanging();
			entity.UnitOfMeasure3 = null;
		}
		
		private void attach_UnitOfMeasureSets4(UnitOfMeasureSet entity)
		{
			this.SendPropertyChanging();
			entity.UnitOfMeasure4 = this;
		}
		
		private void detach_UnitOfMeasureSets4(UnitOfMeasureSet entity)
		{
			this.SendPropertyChanging();
			entity.UnitOfMeasure4 = null;
		}

		public override Int32 Id
		{
			// Lets code that works through the base class read and write the primary key, with the
			// same change events as the key's own setter.
			get { return this.UnitOfMeasurePK; }
			set { this.UnitOfMeasurePK = value; }
		}
	}
}
