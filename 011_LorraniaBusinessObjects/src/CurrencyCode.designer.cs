namespace Lorrania.BusinessObjects
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.CurrencyCode")]
	public class CurrencyCode : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _CurrencyCodePK;

		private string _Code;

		private string _Description;

		private System.Nullable<decimal> _ConversionFactorHome;

		private System.Nullable<decimal> _ConversionFactorForeign;

		private System.Data.Linq.Binary _LastAccess;
		
		private EntitySet<Invoice> _Invoices;
		
		private EntitySet<Organization> _Organizations;
		
		private EntitySet<Party> _Parties;
		
		private EntitySet<PurchaseOrder> _PurchaseOrders;
		
		private EntitySet<PurchaseOrderReceiving> _PurchaseOrderReceivings;
		
		private EntitySet<Quote> _Quotes;
		
		private EntitySet<RequestForQuote> _RequestForQuotes;
		
		private EntitySet<SalesOrder> _SalesOrders;

		public CurrencyCode()
		{
			this._Invoices = new EntitySet<Invoice>(new Action<Invoice>(this.attach_Invoices), new Action<Invoice>(this.detach_Invoices));
			this._Organizations = new EntitySet<Organization>(new Action<Organization>(this.attach_Organizations), new Action<Organization>(this.detach_Organizations));
			this._Parties = new EntitySet<Party>(new Action<Party>(this.attach_Parties), new Action<Party>(this.detach_Parties));
			this._PurchaseOrders = new EntitySet<PurchaseOrder>(new Action<PurchaseOrder>(this.attach_PurchaseOrders), new Action<PurchaseOrder>(this.detach_PurchaseOrders));
			this._PurchaseOrderReceivings = new EntitySet<PurchaseOrderReceiving>(new Action<PurchaseOrderReceiving>(this.attach_PurchaseOrderReceivings), new Action<PurchaseOrderReceiving>(this.detach_PurchaseOrderReceivings));
			this._Quotes = new EntitySet<Quote>(new Action<Quote>(this.attach_Quotes), new Action<Quote>(this.detach_Quotes));
			this._RequestForQuotes = new EntitySet<RequestForQuote>(new Action<RequestForQuote>(this.attach_RequestForQuotes), new Action<RequestForQuote>(this.detach_RequestForQuotes));
			this._SalesOrders = new EntitySet<SalesOrder>(new Action<SalesOrder>(this.attach_SalesOrders), new Action<SalesOrder>(this.detach_SalesOrders));
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CurrencyCodePK", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
		public int CurrencyCodePK
		{
			get
			{
				return this._CurrencyCodePK;
			}
			set
			{
				if ((this._CurrencyCodePK != value))
				{
					this.SendPropertyChanging();
					this._CurrencyCodePK = value;
					this.SendPropertyChanged("CurrencyCodePK");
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Description", DbType="NVarChar(100)", UpdateCheck=UpdateCheck.Never)]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ConversionFactorHome", DbType="Decimal(17,5)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> ConversionFactorHome
		{
			get
			{
				return this._ConversionFactorHome;
			}
			set
			{
				if ((this._ConversionFactorHome != value))
				{
					this.SendPropertyChanging();
					this._ConversionFactorHome = value;
					this.SendPropertyChanged("ConversionFactorHome");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ConversionFactorForeign", DbType="Decimal(17,5)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> ConversionFactorForeign
		{
			get
			{
				return this._ConversionFactorForeign;
			}
			set
			{
				if ((this._ConversionFactorForeign != value))
				{
					this.SendPropertyChanging();
					this._ConversionFactorForeign = value;
					this.SendPropertyChanged("ConversionFactorForeign");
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
					this.SendPropertyChanging();
					this._LastAccess = value;
					this.SendPropertyChanged("LastAccess");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="CurrencyCode_Invoice", Storage="_Invoices", ThisKey="CurrencyCodePK", OtherKey="CurrencyCodeFK")]
		public EntitySet<Invoice> Invoices
		{
			get
			{
				return this._Invoices;
			}
			set
			{
				this._Invoices.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="CurrencyCode_Organization", Storage="_Organizations", ThisKey="CurrencyCodePK", OtherKey="HomeCurrencyCodeFK")]
		public EntitySet<Organization> Organizations
		{
			get
			{
				return this._Organizations;
			}
			set
			{
				this._Organizations.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="CurrencyCode_Party", Storage="_Parties", ThisKey="CurrencyCodePK", OtherKey="CurrencyCodeFK")]
		public EntitySet<Party> Parties
		{
			get
			{
				return this._Parties;
			}
			set
			{
				this._Parties.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="CurrencyCode_PurchaseOrder", Storage="_PurchaseOrders", ThisKey="CurrencyCodePK", OtherKey="CurrencyCodeFK")]
		public EntitySet<PurchaseOrder> PurchaseOrders
		{
			get
			{
				return this._PurchaseOrders;
			}
			set
			{
				this._PurchaseOrders.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="CurrencyCode_PurchaseOrderReceiving", Storage="_PurchaseOrderReceivings", ThisKey="CurrencyCodePK", OtherKey="CurrencyCodeFK")]
		public EntitySet<PurchaseOrderReceiving> PurchaseOrderReceivings
		{
			get
			{
				return this._PurchaseOrderReceivings;
			}
			set
			{
				this._PurchaseOrderReceivings.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="CurrencyCode_Quote", Storage="_Quotes", ThisKey="CurrencyCodePK", OtherKey="CurrencyCodeFK")]
		public EntitySet<Quote> Quotes
		{
			get
			{
				return this._Quotes;
			}
			set
			{
				this._Quotes.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="CurrencyCode_RequestForQuote", Storage="_RequestForQuotes", ThisKey="CurrencyCodePK", OtherKey="CurrencyCodeFK")]
		public EntitySet<RequestForQuote> RequestForQuotes
		{
			get
			{
				return this._RequestForQuotes;
			}
			set
			{
				this._RequestForQuotes.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="CurrencyCode_SalesOrder", Storage="_SalesOrders", ThisKey="CurrencyCodePK", OtherKey="CurrencyCodeFK")]
		public EntitySet<SalesOrder> SalesOrders
		{
			get
			{
				return this._SalesOrders;
			}
			set
			{
				this._SalesOrders.Assign(value);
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
		
		protected virtual void SendPropertyChanged( String propertyName )
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		private void attach_Invoices(Invoice entity)
		{
			this.SendPropertyChanging();
			entity.CurrencyCode = this;
		}
		
		private void detach_Invoices(Invoice entity)
		{
			this.SendPropertyChanging();
			entity.CurrencyCode = null;
		}

		private void attach_Organizations(Organization entity)
		{
			this.SendPropertyChanging();
			entity.CurrencyCode = this;
		}
		
		private void detach_Organizations(Organization entity)
		{
			this.SendPropertyChanging();
			entity.CurrencyCode = null;
		}

		private void attach_Parties(Party entity)
		{
			this.SendPropertyChanging();
			entity.CurrencyCode = this;
		}
		
		private void detach_Parties(Party entity)
		{
			this.SendPropertyChanging();
			entity.CurrencyCode = null;
		}

		private void attach_PurchaseOrders(PurchaseOrder entity)
		{
			this.SendPropertyChanging();
			entity.CurrencyCode = this;
		}
		
		private void detach_PurchaseOrders(PurchaseOrder entity)
		{
			this.SendPropertyChanging();
			entity.CurrencyCode = null;
		}

		private void attach_PurchaseOrderReceivings(PurchaseOrderReceiving entity)
		{
			this.SendPropertyChanging();
			entity.CurrencyCode = this;
		}
		
		private void detach_PurchaseOrderReceivings(PurchaseOrderReceiving entity)
		{
			this.SendPropertyChanging();
			entity.CurrencyCode = null;
		}

		private void attach_Quotes(Quote entity)
		{
			this.SendPropertyChanging();
			entity.CurrencyCode = this;
		}
		
		private void detach_Quotes(Quote entity)
		{
			this.SendPropertyChanging();
			entity.CurrencyCode = null;
		}

		private void attach_RequestForQuotes(RequestForQuote entity)
		{
			this.SendPropertyChanging();
			entity.CurrencyCode = this;
		}
		
		private void detach_RequestForQuotes(RequestForQuote entity)
		{
			this.SendPropertyChanging();
			entity.CurrencyCode = null;
		}

		private void attach_SalesOrders(SalesOrder entity)
		{
			this.SendPropertyChanging();
			entity.CurrencyCode = this;
		}
		
		private void detach_SalesOrders(SalesOrder entity)
		{
			this.SendPropertyChanging();
			entity.CurrencyCode = null;
		}


		#region Inherited Members

		#region Member Overrides

		public override int Id
		{
			get
			{
				return _CurrencyCodePK;
			}
			set
			{
				_CurrencyCodePK = value;
			}
		}

		#endregion // Member Overrides

		#endregion // Inherited Members
	}
}
