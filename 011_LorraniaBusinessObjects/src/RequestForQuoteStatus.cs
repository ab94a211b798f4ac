/*
 * Maps rows of dbo.RequestForQuoteStatus for LINQ to SQL in the style of the other entities: identity key,
 * notifying setters, rowversion LastAccess and the associations that the other entities declare
 * towards it.
 */
namespace Lorrania.BusinessObjects
{
	using System;
	using System.ComponentModel;
	using System.Data.Linq;
	using System.Data.Linq.Mapping;

	[Table(Name = "dbo.RequestForQuoteStatus")]
	public partial class RequestForQuoteStatus : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// A single empty-named argument is reused for every PropertyChanging event, telling
		/// listeners only that some member is about to change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private int _RequestForQuoteStatusPK;
		private string _Code;
		private string _Description;
		private Binary _LastAccess;
		/// <summary>
		/// Holds the RequestForQuote rows whose RequestForQuoteStatusFK equals this status's key.
		/// </summary>
		private EntitySet<RequestForQuote> _RequestForQuotes;

		public RequestForQuoteStatus()
		{
			// The callbacks keep each RequestForQuote's RequestForQuoteStatus reference in step
			// with its membership in this set.
			_RequestForQuotes = new EntitySet<RequestForQuote>(new Action<RequestForQuote>(attach_RequestForQuotes), new Action<RequestForQuote>(detach_RequestForQuotes));
		}

		/// <summary>
		/// Identity key written by the database. AutoSync.OnInsert reads it back after insert, and
		/// it is 0 on an object not yet saved.
		/// </summary>
		[Column(Storage = "_RequestForQuoteStatusPK", AutoSync = AutoSync.OnInsert, DbType = "Int NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true, UpdateCheck = UpdateCheck.Never)]
		public int RequestForQuoteStatusPK
		{
			get { return _RequestForQuoteStatusPK; }
			// The guard skips events and change tracking when the value is unchanged.
			set { if (_RequestForQuoteStatusPK != value) { SendPropertyChanging(); _RequestForQuoteStatusPK = value; SendPropertyChanged("RequestForQuoteStatusPK"); } }
		}

		/// <summary>
		/// Code here allows 100 characters, while RejectionType.Code allows 50.
		/// </summary>
		[Column(Storage = "_Code", DbType = "NVarChar(100)", UpdateCheck = UpdateCheck.Never)]
		public string Code
		{
			get { return _Code; }
			set { if (_Code != value) { SendPropertyChanging(); _Code = value; SendPropertyChanged("Code"); } }
		}

		[Column(Storage = "_Description", DbType = "NVarChar(100)", UpdateCheck = UpdateCheck.Never)]
		public string Description
		{
			get { return _Description; }
			set { if (_Description != value) { SendPropertyChanging(); _Description = value; SendPropertyChanged("Description"); } }
		}

		/// <summary>
		/// Rowversion compared on update and delete for optimistic concurrency. It is refreshed
		/// after each insert and update because of AutoSync.Always.
		/// </summary>
		[Column(Storage = "_LastAccess", AutoSync = AutoSync.Always, DbType = "rowversion", IsDbGenerated = true, IsVersion = true, UpdateCheck = UpdateCheck.Never)]
		public Binary LastAccess
		{
			get { return _LastAccess; }
			set { if (_LastAccess != value) { SendPropertyChanging(); _LastAccess = value; SendPropertyChanged("LastAccess"); } }
		}

		[Association(Name = "RequestForQuoteStatus_RequestForQuote", Storage = "_RequestForQuotes", ThisKey = "RequestForQuoteStatusPK", OtherKey = "RequestForQuoteStatusFK")]
		public EntitySet<RequestForQuote> RequestForQuotes
		{
			get { return _RequestForQuotes; }
			// Assign swaps in the given rows, and each row added or removed passes through the
			// attach or detach callback.
			set { _RequestForQuotes.Assign(value); }
		}

		public event PropertyChangingEventHandler PropertyChanging;
		public event PropertyChangedEventHandler PropertyChanged;

		protected virtual void SendPropertyChanging()
		{
			if (PropertyChanging != null)
			{
				PropertyChanging(this, emptyChangingEventArgs);
			}
		}

		protected virtual void SendPropertyChanged(string propertyName)
		{
			if (PropertyChanged != null)
			{
				PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		/// <summary>
		/// Runs when a RequestForQuote enters the set. It raises PropertyChanging on this status,
		/// then points the child at this status.
		/// </summary>
		private void attach_RequestForQuotes(RequestForQuote entity)
		{
			SendPropertyChanging();
			entity.RequestForQuoteStatus = this;
		}

		/// <summary>
		/// Runs when a RequestForQuote leaves the set and clears the child's reference to this
		/// status.
		/// </summary>
		private void detach_RequestForQuotes(RequestForQuote entity)
		{
			SendPropertyChanging();
			entity.RequestForQuoteStatus = null;
		}

		/// <summary>
		/// Routes the base Id to RequestForQuoteStatusPK, so writes raise that property's events.
		/// </summary>
		public override int Id
		{
			get { return RequestForQuoteStatusPK; }
			set { RequestForQuoteStatusPK = value; }
		}
	}
}
