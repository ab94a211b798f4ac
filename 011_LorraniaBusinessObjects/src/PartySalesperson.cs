/*
 * Each instance is one row of dbo.PartySalesperson, and LINQ to SQL tracks its changes. Every
 * scalar property setter follows the same steps: it compares the new value with the old one,
 * raises PropertyChanging, stores the value, then raises PropertyChanged. The two Party
 * associations keep the foreign key fields and the inverse collections on the Party objects in
 * step with each other. Once an association has been loaded or assigned, its foreign key can no
 * longer be changed directly, so callers should change the link through the association property
 * instead.
 */
namespace Lorrania.BusinessObjects
{
    using System.Data.Linq;
    using System.Data.Linq.Mapping;
    using System.ComponentModel;
    using System;

    /// <summary>
    /// Represents a row from the 'PartySalesperson' table
    /// </summary>
    [global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.PartySalesperson")]
    public class PartySalesperson : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// The database generates this identity value, and AutoSync.OnInsert copies it back into
		/// this field after an insert.
		/// </summary>
		private int _PartySalespersonPK;

		private System.Nullable<int> _PartyFK;

		private System.Nullable<int> _SalespersonFK;

		private System.Nullable<decimal> _CommissionPercentage;

		private System.Nullable<bool> _DefaultSalesperson;

		/// <summary>
		/// This rowversion is the version column, so LINQ to SQL uses it for the optimistic
		/// concurrency check, and AutoSync.Always refreshes it after every insert and update.
		/// </summary>
		private global::System.Data.Linq.Binary _LastAccess;

		/// <summary>
		/// This reference is tied to PartyFK and to the other party's PartySalespersons collection.
		/// </summary>
		private EntityRef<Party> _Party;

		/// <summary>
		/// This reference is tied to SalespersonFK and to the other party's PartySalespersons1
		/// collection.
		/// </summary>
		private EntityRef<Party> _Party1;

		/// <summary>
		/// One shared instance with an empty name is sent with every changing event, so listeners
		/// cannot tell which property is about to change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

        public override int Id
        {
            // Reads and writes go through PartySalespersonPK, so writing Id raises the same change
            // events as writing the key itself.
            get { return this.PartySalespersonPK; }
            set { this.PartySalespersonPK = value; }
        }

        /// <summary>
        /// allows to get the party source or party 
        /// </summary>
        public Party OtherParty
        {
            get { return this.Party; }
            set { this.Party = value; }
        }

        /// <summary>
        /// an alias to party1
        /// </summary>
        public Party SalesPerson
        {
            get { return this.Party1; }
            // Going through the Party1 setter keeps SalespersonFK and the salesperson's
            // PartySalespersons1 collection in step.
            set { this.Party1 = value; }
        }


        public PartySalesperson()
        {
            // A default EntityRef is neither loaded nor assigned, so the first write to Party or
            // Party1 always runs, even when that write is null.
            this._Party = default(EntityRef<Party>);
            this._Party1 = default(EntityRef<Party>);
        }

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PartySalespersonPK", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
		public int PartySalespersonPK
		{
			get
			{
				return this._PartySalespersonPK;
			}
			set
			{
				// When the value is unchanged, no events are raised and the entity is not marked
				// as changed.
				if ((this._PartySalespersonPK != value))
				{
					this.SendPropertyChanging();
					this._PartySalespersonPK = value;
					this.SendPropertyChanged("PartySalespersonPK");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PartyFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> PartyFK
		{
			get
			{
				return this._PartyFK;
			}
			set
			{
				if ((this._PartyFK != value))
				{
					// For example, after x.Party = p, writing a different value to x.PartyFK
					// throws here, while writing the same value is a no-op because of the equality
					// check above.
					if (this._Party.HasLoadedOrAssignedValue)
					{
						throw new global::System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._PartyFK = value;
					this.SendPropertyChanged("PartyFK");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SalespersonFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> SalespersonFK
		{
			get
			{
				return this._SalespersonFK;
			}
			set
			{
				if ((this._SalespersonFK != value))
				{
					if (this._Party1.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._SalespersonFK = value;
					this.SendPropertyChanged("SalespersonFK");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CommissionPercentage", DbType="Decimal(10,3)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> CommissionPercentage
		{
			get
			{
				return this._CommissionPercentage;
			}
			set
			{
				// Comparing nullable values treats null and 0 as different, so changing null to 0
				// still raises both events.
				if ((this._CommissionPercentage != value))
				{
					this.SendPropertyChanging();
					this._CommissionPercentage = value;
					this.SendPropertyChanged("CommissionPercentage");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DefaultSalesperson", DbType="Bit", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<bool> DefaultSalesperson
		{
			get
			{
				return this._DefaultSalesperson;
			}
			set
			{
				if ((this._DefaultSalesperson != value))
				{
					this.SendPropertyChanging();
					this._DefaultSalesperson = value;
					this.SendPropertyChanged("DefaultSalesperson");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LastAccess", AutoSync=AutoSync.Always, DbType="rowversion", IsDbGenerated=true, IsVersion=true, UpdateCheck=UpdateCheck.Never)]
		public global::System.Data.Linq.Binary LastAccess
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
        /// The party to which this salesperson link belongs.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name = "Party_PartySalesperson", Storage = "_Party", ThisKey = "PartyFK", OtherKey = "PartyPK", IsForeignKey = true, DeleteRule = "CASCADE")]
        public Party Party
        {
            get
            {
                return this._Party.Entity;
            }
            set
            {
                Party previousValue = this._Party.Entity;
                // The setter also runs when the reference has never been loaded or assigned, so
                // assigning null to a fresh object still records the assignment and clears
                // PartyFK.
                if (((previousValue != value)
                            || (this._Party.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        // The reference is cleared before this row is removed from the old party's
                        // collection, so the row is no longer linked to that party while its
                        // collection changes.
                        this._Party.Entity = null;
                        previousValue.PartySalespersons.Remove(this);
                    }
                    this._Party.Entity = value;
                    if ((value != null))
                    {
                        value.PartySalespersons.Add(this);
                        // Writing the backing field directly skips the PartyFK setter, which would
                        // throw now that the reference is assigned, so no separate PartyFK event
                        // is raised.
                        this._PartyFK = value.PartyPK;
                    }
                    else
                    {
                        // Assigning a null party also makes PartyFK null.
                        this._PartyFK = default(Nullable<int>);
                    }
                    this.SendPropertyChanged("Party");
                }
            }
        }

        /// <summary>
        /// The party which is the salesperson of this link.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name = "Party_PartySalesperson1", Storage = "_Party1", ThisKey = "SalespersonFK", OtherKey = "PartyPK", IsForeignKey = true)]
        public Party Party1
        {
            get
            {
                return this._Party1.Entity;
            }
            set
            {
                // This follows the same steps as Party, but through SalespersonFK and
                // PartySalespersons1.
                Party previousValue = this._Party1.Entity;
                if (((previousValue != value)
                            || (this._Party1.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        this._Party1.Entity = null;
                        previousValue.PartySalespersons1.Remove(this);
                    }
                    this._Party1.Entity = value;
                    if ((value != null))
                    {
                        value.PartySalespersons1.Add(this);
                        this._SalespersonFK = value.PartyPK;
                    }
                    else
                    {
                        this._SalespersonFK = default(Nullable<int>);
                    }
                    this.SendPropertyChanged("Party1");
                }
            }
        }

        public event PropertyChangingEventHandler PropertyChanging;

		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// The event is raised before the field changes, so a tracker can still read the old value.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Each call creates new event arguments that carry the changed property's name.
		/// </summary>
		protected virtual void SendPropertyChanged(string propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
