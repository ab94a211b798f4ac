/*
 * Maps one row of dbo.ConfirmingStatement, a code and description that purchase orders point to.
 * Scalar setters raise PropertyChanging with an empty name, store the value and raise
 * PropertyChanged, but only when the value really changes. The PurchaseOrders collection is wired
 * at construction to two callbacks. Adding an order to it points that order back at this
 * statement, and removing one clears that link.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Security.Permissions;
using System.ComponentModel;

namespace Lorrania.BusinessObjects
{
	[Table(Name="dbo.ConfirmingStatement")]
	public class ConfirmingStatement : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ConfirmingStatementPK;
		
		private string _Code;
		
		private string _Description;
		
		private Binary _LastAccess;
		
		/// <summary>
		/// Created once in the constructor and never replaced; the PurchaseOrders setter copies
		/// into it instead.
		/// </summary>
		private EntitySet<PurchaseOrder> _PurchaseOrders;

		#region Base Framework requirements - overriden
		public override int Id
		{
			get { return ConfirmingStatementPK; }
			set { this.ConfirmingStatementPK = value; }
		}
		#endregion
		
		public ConfirmingStatement()
		{
			// The attach and detach callbacks run whenever an order is added to or removed from
			// the set.
			this._PurchaseOrders = new EntitySet<PurchaseOrder>(new Action<PurchaseOrder>(this.attach_PurchaseOrders), new Action<PurchaseOrder>(this.detach_PurchaseOrders));
		}

		[Column(Storage="_ConfirmingStatementPK", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
		public int ConfirmingStatementPK
		{
			get
			{
				return this._ConfirmingStatementPK;
			}
			set
			{
				if ((this._ConfirmingStatementPK != value))
				{
					this.SendPropertyChanging();
					this._ConfirmingStatementPK = value;
					this.SendPropertyChanged("ConfirmingStatementPK");
				}
			}
		}
		
		/// <summary>
		/// Nullable and at most 20 characters in the database; the setter does not check the
		/// length.
		/// </summary>
		[Column(Storage="_Code", DbType="NVarChar(20)", UpdateCheck=UpdateCheck.Never)]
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
					this.SendPropertyChanging();
					this._Description = value;
					this.SendPropertyChanged("Description");
				}
			}
		}
		
		/// <summary>
		/// Server-set row version, re-read after every insert and update; it is the only column
		/// checked for concurrency conflicts on update.
		/// </summary>
		[Column(Storage="_LastAccess", AutoSync=AutoSync.Always, DbType="rowversion", IsDbGenerated=true, IsVersion=true, UpdateCheck=UpdateCheck.Never)]
		public Binary LastAccess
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
		
		[Association(Name="ConfirmingStatement_PurchaseOrder", Storage="_PurchaseOrders", ThisKey="ConfirmingStatementPK", OtherKey="ConfirmingStatementFK")]
		public EntitySet<PurchaseOrder> PurchaseOrders
		{
			get
			{
				return this._PurchaseOrders;
			}
			set
			{
				// Assign replaces the contents of the existing set, so the attach and detach
				// callbacks stay in force.
				this._PurchaseOrders.Assign(value);
			}
		}

		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Takes no property name, so the shared empty event args are sent for every property.
		/// </summary>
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

		/// <summary>
		/// The statement reports a change because its set gained a member; the order then points
		/// back here so both sides agree.
		/// </summary>
		private void attach_PurchaseOrders(PurchaseOrder entity)
		{
			this.SendPropertyChanging();
			entity.ConfirmingStatement = this;
		}

		private void detach_PurchaseOrders(PurchaseOrder entity)
		{
			this.SendPropertyChanging();
			entity.ConfirmingStatement = null;
		}
	}
}
