/*
 * Maps rows of dbo.InvoiceStatus for LINQ to SQL in the style of the other entities: identity key,
 * notifying setters, rowversion LastAccess and the associations that the other entities declare
 * towards it.
 */
namespace Lorrania.BusinessObjects
{
	using System;
	using System.ComponentModel;
	using System.Data.Linq;
	using System.Data.Linq.Mapping;

	[Table(Name = "dbo.InvoiceStatus")]
	public partial class InvoiceStatus : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// One static instance with an empty property name serves every change on every
		/// InvoiceStatus, so PropertyChanging listeners learn only that this entity is about to
		/// change, not which member will change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private int _InvoiceStatusPK;
		private string _Code;
		private string _Description;
		private Binary _LastAccess;
		private EntitySet<Invoice> _Invoices;

		public InvoiceStatus()
		{
			// The two callbacks keep both ends of the link in step: adding an Invoice to this set
			// runs attach_Invoices, which points the invoice at this status, and removing one runs
			// detach_Invoices, which clears that reference.
			_Invoices = new EntitySet<Invoice>(new Action<Invoice>(attach_Invoices), new Action<Invoice>(detach_Invoices));
		}

		/// <summary>
		/// The database identity generates the key, and AutoSync.OnInsert reads it back after
		/// insert; until then a new instance holds 0.
		/// </summary>
		[Column(Storage = "_InvoiceStatusPK", AutoSync = AutoSync.OnInsert, DbType = "Int NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true, UpdateCheck = UpdateCheck.Never)]
		public int InvoiceStatusPK
		{
			get { return _InvoiceStatusPK; }
			set { if (_InvoiceStatusPK != value) { SendPropertyChanging(); _InvoiceStatusPK = value; SendPropertyChanged("InvoiceStatusPK"); } }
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

		/// <summary>
		/// LINQ to SQL refreshes this rowversion after every insert and update. As the version
		/// member it is the only concurrency check, because every other column opts out with
		/// UpdateCheck.Never.
		/// </summary>
		[Column(Storage = "_LastAccess", AutoSync = AutoSync.Always, DbType = "rowversion", IsDbGenerated = true, IsVersion = true, UpdateCheck = UpdateCheck.Never)]
		public Binary LastAccess
		{
			get { return _LastAccess; }
			set { if (_LastAccess != value) { SendPropertyChanging(); _LastAccess = value; SendPropertyChanged("LastAccess"); } }
		}

		[Association(Name = "InvoiceStatus_Invoice", Storage = "_Invoices", ThisKey = "InvoiceStatusPK", OtherKey = "InvoiceStatusFK")]
		public EntitySet<Invoice> Invoices
		{
			get { return _Invoices; }
			// Assign replaces the whole contents of the set, so the detach callback runs for each
			// invoice that leaves and the attach callback for each one that joins.
			set { _Invoices.Assign(value); }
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

		private void attach_Invoices(Invoice entity)
		{
			// The changing notice for this status goes out before the invoice's reference is
			// moved, so a change tracker sees both sides change.
			SendPropertyChanging();
			entity.InvoiceStatus = this;
		}

		private void detach_Invoices(Invoice entity)
		{
			SendPropertyChanging();
			entity.InvoiceStatus = null;
		}

		/// <summary>
		/// Id is the base-class name for the identity key, so setting Id goes through the notifying
		/// InvoiceStatusPK setter.
		/// </summary>
		public override int Id
		{
			get { return InvoiceStatusPK; }
			set { InvoiceStatusPK = value; }
		}
	}
}
