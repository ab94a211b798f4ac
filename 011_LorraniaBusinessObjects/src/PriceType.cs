/*
 * Maps rows of dbo.PriceType for LINQ to SQL in the style of the other entities: identity key,
 * notifying setters, rowversion LastAccess and the associations that the other entities declare
 * towards it.
 */
namespace Lorrania.BusinessObjects
{
	using System;
	using System.ComponentModel;
	using System.Data.Linq;
	using System.Data.Linq.Mapping;

	[Table(Name = "dbo.PriceType")]
	public partial class PriceType : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// One instance is shared by all PriceType objects. Its empty name means PropertyChanging
		/// listeners learn only that a change is coming.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private int _PriceTypePK;
		private string _Code;
		private string _Description;
		private Binary _LastAccess;
		/// <summary>
		/// The two collections hold RequestForQuoteLine and RequestForQuoteLineQuantity rows whose
		/// PriceTypeFK equals PriceTypePK.
		/// </summary>
		private EntitySet<RequestForQuoteLine> _RequestForQuoteLines;
		private EntitySet<RequestForQuoteLineQuantity> _RequestForQuoteLineQuantities;

		public PriceType()
		{
			// Each EntitySet is given an attach and a detach delegate. Adding an item runs attach,
			// which points the item's PriceType at this object; removing it runs detach, which
			// clears that reference, so both ends stay in step.
			_RequestForQuoteLines = new EntitySet<RequestForQuoteLine>(new Action<RequestForQuoteLine>(attach_RequestForQuoteLines), new Action<RequestForQuoteLine>(detach_RequestForQuoteLines));
			_RequestForQuoteLineQuantities = new EntitySet<RequestForQuoteLineQuantity>(new Action<RequestForQuoteLineQuantity>(attach_RequestForQuoteLineQuantities), new Action<RequestForQuoteLineQuantity>(detach_RequestForQuoteLineQuantities));
		}

		[Column(Storage = "_PriceTypePK", AutoSync = AutoSync.OnInsert, DbType = "Int NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true, UpdateCheck = UpdateCheck.Never)]
		public int PriceTypePK
		{
			get { return _PriceTypePK; }
			// Equal keys return early. Otherwise PropertyChanging comes before the write and
			// PropertyChanged after it.
			set { if (_PriceTypePK != value) { SendPropertyChanging(); _PriceTypePK = value; SendPropertyChanged("PriceTypePK"); } }
		}

		[Column(Storage = "_Code", DbType = "NVarChar(100)", UpdateCheck = UpdateCheck.Never)]
		public string Code
		{
			get { return _Code; }
			// Strings are compared by value, so an equal code raises no events; null and empty
			// still count as different.
			set { if (_Code != value) { SendPropertyChanging(); _Code = value; SendPropertyChanged("Code"); } }
		}

		[Column(Storage = "_Description", DbType = "NVarChar(100)", UpdateCheck = UpdateCheck.Never)]
		public string Description
		{
			get { return _Description; }
			set { if (_Description != value) { SendPropertyChanging(); _Description = value; SendPropertyChanged("Description"); } }
		}

		/// <summary>
		/// As the version member, this column is compared by LINQ to SQL on update and delete.
		/// AutoSync.Always refreshes it after each insert and update.
		/// </summary>
		[Column(Storage = "_LastAccess", AutoSync = AutoSync.Always, DbType = "rowversion", IsDbGenerated = true, IsVersion = true, UpdateCheck = UpdateCheck.Never)]
		public Binary LastAccess
		{
			get { return _LastAccess; }
			set { if (_LastAccess != value) { SendPropertyChanging(); _LastAccess = value; SendPropertyChanged("LastAccess"); } }
		}

		[Association(Name = "PriceType_RequestForQuoteLine", Storage = "_RequestForQuoteLines", ThisKey = "PriceTypePK", OtherKey = "PriceTypeFK")]
		public EntitySet<RequestForQuoteLine> RequestForQuoteLines
		{
			get { return _RequestForQuoteLines; }
			// Assign replaces the contents of the existing set rather than the set object itself.
			// The attach and detach handlers therefore still run for the incoming and outgoing
			// items.
			set { _RequestForQuoteLines.Assign(value); }
		}

		[Association(Name = "PriceType_RequestForQuoteLineQuantity", Storage = "_RequestForQuoteLineQuantities", ThisKey = "PriceTypePK", OtherKey = "PriceTypeFK")]
		public EntitySet<RequestForQuoteLineQuantity> RequestForQuoteLineQuantities
		{
			get { return _RequestForQuoteLineQuantities; }
			set { _RequestForQuoteLineQuantities.Assign(value); }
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

		private void attach_RequestForQuoteLines(RequestForQuoteLine entity)
		{
			// PropertyChanging is raised before the child's reference changes, so the tracker
			// treats this PriceType as changed too. No PropertyChanged follows.
			SendPropertyChanging();
			entity.PriceType = this;
		}

		private void detach_RequestForQuoteLines(RequestForQuoteLine entity)
		{
			SendPropertyChanging();
			// Removing a line from the set leaves that line with no PriceType; its key handling is
			// left to the line's own PriceType setter.
			entity.PriceType = null;
		}

		private void attach_RequestForQuoteLineQuantities(RequestForQuoteLineQuantity entity)
		{
			SendPropertyChanging();
			entity.PriceType = this;
		}

		private void detach_RequestForQuoteLineQuantities(RequestForQuoteLineQuantity entity)
		{
			SendPropertyChanging();
			entity.PriceType = null;
		}

		/// <summary>
		/// Id maps to PriceTypePK and goes through its setter.
		/// </summary>
		public override int Id
		{
			get { return PriceTypePK; }
			set { PriceTypePK = value; }
		}
	}
}
