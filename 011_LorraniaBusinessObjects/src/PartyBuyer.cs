/*
 * Maps one row of the PartyBuyer table, which links a party to a buyer party; both are rows of the
 * same Party type. Each mapped setter ignores unchanged values. On a real change it calls its
 * partial Changing hook, raises PropertyChanging, stores the value, raises PropertyChanged and
 * then calls its Changed hook, which is how change tracking learns of edits. Each Party reference
 * must stay in step with its key column. Once a reference is loaded or assigned, its key changes
 * only through that reference, whose setter also moves this row between the parties' child
 * collections.
 */
using System;
using System.Data;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.ComponentModel;

namespace Lorrania.BusinessObjects
{
	[Table(Name="dbo.PartyBuyer")]
	public partial class PartyBuyer : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// Shared by every instance, so changing events never say which property is about to
		/// change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _PartyBuyerPK;
		
		private System.Nullable<int> _PartyFK;
		
		private System.Nullable<int> _BuyerFK;
		
		private string _Description;
		
		private System.Nullable<bool> _DefaultBuyer;
		
		private System.Data.Linq.Binary _LastAccess;
		
		/// <summary>
		/// Holds the party reached through BuyerFK, exposed as Party and Buyer; _Party1 below is
		/// reached through PartyFK and exposed as Party1 and OtherParty.
		/// </summary>
		private EntityRef<Party> _Party;
		
		private EntityRef<Party> _Party1;
		
    #region Extensibility Method Definitions
    partial void OnCreated();
    partial void OnPartyBuyerPKChanging(int value);
    partial void OnPartyBuyerPKChanged();
    partial void OnPartyFKChanging(System.Nullable<int> value);
    partial void OnPartyFKChanged();
    partial void OnBuyerFKChanging(System.Nullable<int> value);
    partial void OnBuyerFKChanged();
    partial void OnDescriptionChanging(string value);
    partial void OnDescriptionChanged();
    partial void OnDefaultBuyerChanging(System.Nullable<bool> value);
    partial void OnDefaultBuyerChanged();
    partial void OnLastAccessChanging(System.Data.Linq.Binary value);
    partial void OnLastAccessChanged();
    #endregion
		
		public PartyBuyer()
		{
			// Default references are neither loaded nor assigned, so both key setters accept
			// values until a reference is set.
			this._Party = default(EntityRef<Party>);
			this._Party1 = default(EntityRef<Party>);
			OnCreated();
		}

		public override int Id
		{
			get
			{
				return PartyBuyerPK;
			}
			set
			{
				PartyBuyerPK = value;
			}
		}
		
		/// <summary>
		/// Buyer is the BuyerFK side, which is the Party property rather than Party1; using the
		/// wrong one swaps the two roles.
		/// </summary>
		public Party Buyer
		{
			get
			{
				return this.Party;
			}
			set
			{
				this.Party = value;
			}
		}
		
		public Party OtherParty
		{
			get
			{
				return this.Party1;
			}
			set
			{
				this.Party1 = value;
			}
		}

		/// <summary>
		/// The identity value is copied back after insert, so a new, unsaved row still holds 0.
		/// </summary>
		[Column(Storage="_PartyBuyerPK", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
		public int PartyBuyerPK
		{
			get
			{
				return this._PartyBuyerPK;
			}
			set
			{
				if ((this._PartyBuyerPK != value))
				{
					this.OnPartyBuyerPKChanging(value);
					this.SendPropertyChanging();
					this._PartyBuyerPK = value;
					this.SendPropertyChanged("PartyBuyerPK");
					this.OnPartyBuyerPKChanged();
				}
			}
		}
		
		[Column(Storage="_PartyFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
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
					// Once Party1 is loaded or assigned, even to null, this key may change only
					// through Party1, so the key and the reference cannot disagree.
					if (this._Party1.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnPartyFKChanging(value);
					this.SendPropertyChanging();
					this._PartyFK = value;
					this.SendPropertyChanged("PartyFK");
					this.OnPartyFKChanged();
				}
			}
		}
		
		[Column(Storage="_BuyerFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> BuyerFK
		{
			get
			{
				return this._BuyerFK;
			}
			set
			{
				if ((this._BuyerFK != value))
				{
					if (this._Party.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnBuyerFKChanging(value);
					this.SendPropertyChanging();
					this._BuyerFK = value;
					this.SendPropertyChanged("BuyerFK");
					this.OnBuyerFKChanged();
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
					this.OnDescriptionChanging(value);
					this.SendPropertyChanging();
					this._Description = value;
					this.SendPropertyChanged("Description");
					this.OnDescriptionChanged();
				}
			}
		}
		
		[Column(Storage="_DefaultBuyer", DbType="Bit", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<bool> DefaultBuyer
		{
			get
			{
				return this._DefaultBuyer;
			}
			set
			{
				if ((this._DefaultBuyer != value))
				{
					this.OnDefaultBuyerChanging(value);
					this.SendPropertyChanging();
					this._DefaultBuyer = value;
					this.SendPropertyChanged("DefaultBuyer");
					this.OnDefaultBuyerChanged();
				}
			}
		}
		
		/// <summary>
		/// The server writes this rowversion and it is read back after every insert and update. As
		/// the version column it is what detects conflicting saves, and every other column is
		/// mapped with UpdateCheck.Never, leaving it the only check.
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
					this.OnLastAccessChanging(value);
					this.SendPropertyChanging();
					this._LastAccess = value;
					this.SendPropertyChanged("LastAccess");
					this.OnLastAccessChanged();
				}
			}
		}
		
		[Association(Name="Party_PartyBuyer", Storage="_Party", ThisKey="BuyerFK", OtherKey="PartyPK", IsForeignKey=true)]
		public Party Party
		{
			get
			{
				return this._Party.Entity;
			}
			set
			{
				// Reading Entity may run the deferred load. The test below lets the first
				// assignment through even when the old and new values are both null, which marks
				// the reference as assigned.
				Party previousValue = this._Party.Entity;
				if (((previousValue != value) 
							|| (this._Party.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// Clearing the reference before Remove means that a re-entrant set to null
						// during Remove finds no change and returns at once.
						this._Party.Entity = null;
						previousValue.PartyBuyers.Remove(this);
					}
					this._Party.Entity = value;
					if ((value != null))
					{
						value.PartyBuyers.Add(this);
						// The field is written directly because the BuyerFK setter would now
						// throw, so no BuyerFK event fires. Example: a party with PartyPK 7 makes
						// BuyerFK 7, and assigning null makes it null.
						this._BuyerFK = value.PartyPK;
					}
					else
					{
						this._BuyerFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("Party");
				}
			}
		}
		
		/// <summary>
		/// Unlike the buyer link, this one declares a cascade delete rule.
		/// </summary>
		[Association(Name="Party_PartyBuyer1", Storage="_Party1", ThisKey="PartyFK", OtherKey="PartyPK", IsForeignKey=true, DeleteRule="CASCADE")]
		public Party Party1
		{
			get
			{
				return this._Party1.Entity;
			}
			set
			{
				Party previousValue = this._Party1.Entity;
				if (((previousValue != value) 
							|| (this._Party1.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Party1.Entity = null;
						// PartyBuyers1 is the party's collection for this link; PartyBuyers pairs
						// with the Party property.
						previousValue.PartyBuyers1.Remove(this);
					}
					this._Party1.Entity = value;
					if ((value != null))
					{
						value.PartyBuyers1.Add(this);
						this._PartyFK = value.PartyPK;
					}
					else
					{
						this._PartyFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("Party1");
				}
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
		
		/// <summary>
		/// The association setters report "Party" or "Party1" here, never the key they change along
		/// with it.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
