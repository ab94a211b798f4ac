/*
 * Maps rows of dbo.FreightCode for LINQ to SQL in the style of the other entities: identity key,
 * notifying setters, rowversion LastAccess and the associations that the other entities declare
 * towards it.
 */
namespace Lorrania.BusinessObjects
{
	using System;
	using System.ComponentModel;
	using System.Data.Linq;
	using System.Data.Linq.Mapping;

	[Table(Name = "dbo.FreightCode")]
	public partial class FreightCode : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// One shared instance is passed on every PropertyChanging raise, so no object is allocated
		/// per change. Its empty name means the event announces that the entity is about to change
		/// without naming the property.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private int _FreightCodePK;
		private string _Description;
		private Binary _LastAccess;
		private EntitySet<Invoice> _Invoices;
		private EntitySet<PurchaseOrder> _PurchaseOrders;
		private EntitySet<Manifest> _Manifests;

		/// <summary>
		/// Each set gets attach and detach callbacks, so adding an entity to a collection or
		/// removing it from one also sets or clears that child's FreightCode reference.
		/// </summary>
		public FreightCode()
		{
			_Invoices = new EntitySet<Invoice>(new Action<Invoice>(attach_Invoices), new Action<Invoice>(detach_Invoices));
			_PurchaseOrders = new EntitySet<PurchaseOrder>(new Action<PurchaseOrder>(attach_PurchaseOrders), new Action<PurchaseOrder>(detach_PurchaseOrders));
			_Manifests = new EntitySet<Manifest>(new Action<Manifest>(attach_Manifests), new Action<Manifest>(detach_Manifests));
		}

		/// <summary>
		/// The database assigns the key. AutoSync.OnInsert reads it back after the insert, so a new
		/// FreightCode keeps 0 until changes are submitted.
		/// </summary>
		[Column(Storage = "_FreightCodePK", AutoSync = AutoSync.OnInsert, DbType = "Int NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true, UpdateCheck = UpdateCheck.Never)]
		public int FreightCodePK
		{
			get { return _FreightCodePK; }
			// Nothing is raised when the value is unchanged. Changing is raised before the field
			// is written and Changed after it, which lets a change tracker see the old state
			// first.
			set { if (_FreightCodePK != value) { SendPropertyChanging(); _FreightCodePK = value; SendPropertyChanged("FreightCodePK"); } }
		}

		[Column(Storage = "_Description", DbType = "NVarChar(100)", UpdateCheck = UpdateCheck.Never)]
		public string Description
		{
			get { return _Description; }
			set { if (_Description != value) { SendPropertyChanging(); _Description = value; SendPropertyChanged("Description"); } }
		}

		/// <summary>
		/// This rowversion is the only concurrency check, because every other column says
		/// UpdateCheck.Never. An update with a stale LastAccess raises a ChangeConflictException,
		/// and AutoSync.Always refreshes the value after each insert and update.
		/// </summary>
		[Column(Storage = "_LastAccess", AutoSync = AutoSync.Always, DbType = "rowversion", IsDbGenerated = true, IsVersion = true, UpdateCheck = UpdateCheck.Never)]
		public Binary LastAccess
		{
			get { return _LastAccess; }
			set { if (_LastAccess != value) { SendPropertyChanging(); _LastAccess = value; SendPropertyChanged("LastAccess"); } }
		}

		[Association(Name = "FreightCode_Invoice", Storage = "_Invoices", ThisKey = "FreightCodePK", OtherKey = "FreightCodeFK")]
		public EntitySet<Invoice> Invoices
		{
			get { return _Invoices; }
			// Assign replaces the contents of the existing set rather than the set itself, so the
			// attach and detach callbacks run for the entities it adds and removes.
			set { _Invoices.Assign(value); }
		}

		[Association(Name = "FreightCode_PurchaseOrder", Storage = "_PurchaseOrders", ThisKey = "FreightCodePK", OtherKey = "FreightCodeFK")]
		public EntitySet<PurchaseOrder> PurchaseOrders
		{
			get { return _PurchaseOrders; }
			set { _PurchaseOrders.Assign(value); }
		}

		[Association(Name = "FreightCode_Manifest", Storage = "_Manifests", ThisKey = "FreightCodePK", OtherKey = "FreightCodeFK")]
		public EntitySet<Manifest> Manifests
		{
			get { return _Manifests; }
			set { _Manifests.Assign(value); }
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
		/// Sets the child's FreightCode back to this entity once it has entered Invoices; the
		/// detach callback below clears it the same way.
		/// </summary>
		private void attach_Invoices(Invoice entity)
		{
			SendPropertyChanging();
			entity.FreightCode = this;
		}

		private void detach_Invoices(Invoice entity)
		{
			SendPropertyChanging();
			entity.FreightCode = null;
		}

		private void attach_PurchaseOrders(PurchaseOrder entity)
		{
			SendPropertyChanging();
			entity.FreightCode = this;
		}

		private void detach_PurchaseOrders(PurchaseOrder entity)
		{
			SendPropertyChanging();
			entity.FreightCode = null;
		}

		private void attach_Manifests(Manifest entity)
		{
			SendPropertyChanging();
			entity.FreightCode = this;
		}

		private void detach_Manifests(Manifest entity)
		{
			SendPropertyChanging();
			entity.FreightCode = null;
		}

		/// <summary>
		/// Maps BusinessEntityBase's Id onto the identity key; a set goes through FreightCodePK, so
		/// it notifies like any other change.
		/// </summary>
		public override int Id
		{
			get { return FreightCodePK; }
			set { FreightCodePK = value; }
		}
	}
}
