/*
 * Maps rows of dbo.InvoiceLineItemType for LINQ to SQL in the style of the other entities: identity key,
 * notifying setters, rowversion LastAccess and the associations that the other entities declare
 * towards it.
 */
namespace Lorrania.BusinessObjects
{
	using System;
	using System.ComponentModel;
	using System.Data.Linq;
	using System.Data.Linq.Mapping;

	[Table(Name = "dbo.InvoiceLineItemType")]
	public partial class InvoiceLineItemType : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// Single empty-name args object reused for every PropertyChanging raise.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private int _InvoiceLineItemTypePK;
		private string _Code;
		private string _Description;
		private Binary _LastAccess;
		/// <summary>
		/// Child invoice lines whose InvoiceLineItemTypeFK equals this row's key, per the
		/// association below.
		/// </summary>
		private EntitySet<InvoiceLine> _InvoiceLines;

		public InvoiceLineItemType()
		{
			// The set is built with attach and detach callbacks. Adding or removing a line runs
			// them, so each line's own reference follows the collection.
			_InvoiceLines = new EntitySet<InvoiceLine>(new Action<InvoiceLine>(attach_InvoiceLines), new Action<InvoiceLine>(detach_InvoiceLines));
		}

		[Column(Storage = "_InvoiceLineItemTypePK", AutoSync = AutoSync.OnInsert, DbType = "Int NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true, UpdateCheck = UpdateCheck.Never)]
		public int InvoiceLineItemTypePK
		{
			get { return _InvoiceLineItemTypePK; }
			set { if (_InvoiceLineItemTypePK != value) { SendPropertyChanging(); _InvoiceLineItemTypePK = value; SendPropertyChanged("InvoiceLineItemTypePK"); } }
		}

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

		[Column(Storage = "_LastAccess", AutoSync = AutoSync.Always, DbType = "rowversion", IsDbGenerated = true, IsVersion = true, UpdateCheck = UpdateCheck.Never)]
		public Binary LastAccess
		{
			get { return _LastAccess; }
			set { if (_LastAccess != value) { SendPropertyChanging(); _LastAccess = value; SendPropertyChanged("LastAccess"); } }
		}

		[Association(Name = "InvoiceLineItemType_InvoiceLine", Storage = "_InvoiceLines", ThisKey = "InvoiceLineItemTypePK", OtherKey = "InvoiceLineItemTypeFK")]
		public EntitySet<InvoiceLine> InvoiceLines
		{
			get { return _InvoiceLines; }
			// Assign replaces the contents of the existing set instead of swapping the object. The
			// attach and detach callbacks therefore run for each line that is added or removed.
			set { _InvoiceLines.Assign(value); }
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
		/// Runs when a line enters InvoiceLines. It raises PropertyChanging on this type first, so
		/// change tracking sees the parent as changing.
		/// </summary>
		private void attach_InvoiceLines(InvoiceLine entity)
		{
			SendPropertyChanging();
			// Points the added line at this type, so that the line's reference agrees with the set
			// it was added to.
			entity.InvoiceLineItemType = this;
		}

		private void detach_InvoiceLines(InvoiceLine entity)
		{
			SendPropertyChanging();
			// Runs when a line leaves InvoiceLines and clears the line's reference to its type.
			entity.InvoiceLineItemType = null;
		}

		/// <summary>
		/// Exposes InvoiceLineItemTypePK as the base-class Id. Writes go through the notifying key
		/// setter.
		/// </summary>
		public override int Id
		{
			get { return InvoiceLineItemTypePK; }
			set { InvoiceLineItemTypePK = value; }
		}
	}
}
