/*
 * Maps rows of the dbo.QuoteStatus table to trackable objects, each holding a code, a description
 * and the Quote rows linked to it through QuoteStatusFK. Setters raise PropertyChanging before and
 * PropertyChanged after a write, and only when the value actually differs, so the data context
 * notices the edit. The Quotes set's callbacks keep each quote's QuoteStatus back-reference
 * aligned with its membership in the set.
 */
namespace Lorrania.BusinessObjects
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.QuoteStatus")]
	public class QuoteStatus : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// This single empty-name instance is reused for every PropertyChanging event raised by any
		/// QuoteStatus.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _QuoteStatusPK;
		
		private string _Code;
		
		private string _Description;
		
		private System.Data.Linq.Binary _LastAccess;
		
		private EntitySet<Quote> _Quotes;
		
		public QuoteStatus()
		{
			// The attach and detach delegates are wired here so that adding a quote to Quotes, or
			// removing one, updates that quote's QuoteStatus reference.
			this._Quotes = new EntitySet<Quote>(new Action<Quote>(this.attach_Quotes), new Action<Quote>(this.detach_Quotes));
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_QuoteStatusPK", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
		public int QuoteStatusPK
		{
			get
			{
				return this._QuoteStatusPK;
			}
			set
			{
				if ((this._QuoteStatusPK != value))
				{
					this.SendPropertyChanging();
					this._QuoteStatusPK = value;
					this.SendPropertyChanged("QuoteStatusPK");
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
		
		/// <summary>
		/// This rowversion is the only concurrency check for the row, and it is refreshed after
		/// each insert and update.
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="QuoteStatus_Quote", Storage="_Quotes", ThisKey="QuoteStatusPK", OtherKey="QuoteStatusFK")]
		public EntitySet<Quote> Quotes
		{
			get
			{
				return this._Quotes;
			}
			set
			{
				// Assign swaps the collection's contents, firing detach for dropped quotes and
				// attach for new ones, so the field itself is never replaced.
				this._Quotes.Assign(value);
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
		
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
		private void attach_Quotes(Quote entity)
		{
			this.SendPropertyChanging();
			// Sets the quote's back-reference to this status after first signalling
			// PropertyChanging on this object.
			entity.QuoteStatus = this;
		}
		
		private void detach_Quotes(Quote entity)
		{
			this.SendPropertyChanging();
			// Clears the quote's status reference when the quote leaves the set.
			entity.QuoteStatus = null;
		}

		public override int Id
		{
			get { return QuoteStatusPK; }
			// Unlike a direct field write, this goes through the QuoteStatusPK property, so
			// changing Id raises both change events when the value differs.
			set { QuoteStatusPK = value; }
		}

		
	}
}
