using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace Lorrania.BusinessObjects
{
    [global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.QuoteBuyer")]
	public partial class QuoteBuyer : BusinessEntityBase, global::System.ComponentModel.INotifyPropertyChanging, global::System.ComponentModel.INotifyPropertyChanged
	{
		private static global::System.ComponentModel.PropertyChangingEventArgs emptyChangingEventArgs = new global::System.ComponentModel.PropertyChangingEventArgs(String.Empty);

        private int _QuoteBuyerPK;
		
		private System.Nullable<int> _QuoteFK;
		
		private System.Nullable<int> _BuyerFK;
		
		private System.Data.Linq.Binary _LastAccess;
		
		private EntityRef<Party> _Party;
		
		private EntityRef<Quote> _Quote;

    #region Extensibility Method Definitions
    partial void OnCreated();
    partial void OnQuoteBuyerPKChanging(int value);
    partial void OnQuoteBuyerPKChanged();
    partial void OnQuoteFKChanging(System.Nullable<int> value);
    partial void OnQuoteFKChanged();
    partial void OnBuyerFKChanging(System.Nullable<int> value);
    partial void OnBuyerFKChanged();
    partial void OnLastAccessChanging(System.Data.Linq.Binary value);
    partial void OnLastAccessChanged();
    #endregion

        public override int Id { get { return QuoteBuyerPK; } set { QuoteBuyerPK = value; } }
		
		public QuoteBuyer()
		{
			this._Party = default(EntityRef<Party>);
			this._Quote = default(EntityRef<Quote>);
			OnCreated();
		}

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_QuoteBuyerPK", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
		public int QuoteBuyerPK
		{
			get
			{
				return this._QuoteBuyerPK;
			}
			set
			{
                if ((this._QuoteBuyerPK != value))
				{
					this.OnQuoteBuyerPKChanging(value);
					this.SendPropertyChanging();
                    this._QuoteBuyerPK = value;
					this.SendPropertyChanged("QuoteBuyerPK");
					this.OnQuoteBuyerPKChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_QuoteFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> QuoteFK
		{
			get
			{
				return this._QuoteFK;
			}
			set
			{
				if ((this._QuoteFK != value))
				{
					if (this._Quote.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnQuoteFKChanging(value);
					this.SendPropertyChanging();
					this._QuoteFK = value;
					this.SendPropertyChanged("QuoteFK");
					this.OnQuoteFKChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BuyerFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Party_QuoteBuyer", Storage="_Party", ThisKey="BuyerFK", OtherKey="PartyPK", IsForeignKey=true)]
		public Party Party
		{
			get
			{
				return this._Party.Entity;
			}
			set
			{
                var previousValue = this._Party.Entity;
				if (((previousValue != value) 
							|| (this._Party.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Party.Entity = null;
						previousValue.QuoteBuyers.Remove(this);
					}
					this._Party.Entity = value;
					if ((value != null))
					{
						value.QuoteBuyers.Add(this);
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Quote_QuoteBuyer", Storage="_Quote", ThisKey="QuoteFK", OtherKey="QuotePK", IsForeignKey=true, DeleteRule="CASCADE")]
		public Quote Quote
		{
			get
			{
				return this._Quote.Entity;
			}
			set
			{
                var previousValue = this._Quote.Entity;
				if (((previousValue != value) 
							|| (this._Quote.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Quote.Entity = null;
						previousValue.QuoteBuyers.Remove(this);
					}
					this._Quote.Entity = value;
					if ((value != null))
					{
						value.QuoteBuyers.Add(this);
						this._QuoteFK = value.QuotePK;
					}
					else
					{
						this._QuoteFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("Quote");
				}
			}
		}
		
		public event global::System.ComponentModel.PropertyChangingEventHandler PropertyChanging;
		
		public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
		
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
				this.PropertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
#pragma warning restore 1591
