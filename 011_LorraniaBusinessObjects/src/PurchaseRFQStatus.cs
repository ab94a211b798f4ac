/*
 * Maps one row of dbo.PurchaseRFQStatus, a status code with its description, for LINQ to SQL,
 * along with the set of PurchaseRFQ rows that use it. Column setters raise PropertyChanging and
 * PropertyChanged only on real changes. Through its attach and detach callbacks, the PurchaseRFQs
 * set keeps each request's PurchaseRFQStatus reference pointing back here.
 */
namespace Lorrania.BusinessObjects
{
    using System;
    using System.Data.Linq;
    using System.Data.Linq.Mapping;
    using System.Data;
    using System.Linq.Expressions;
    using System.ComponentModel;
    
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.PurchaseRFQStatus")]
    public class PurchaseRFQStatus : BusinessEntityBase, System.ComponentModel.INotifyPropertyChanging, System.ComponentModel.INotifyPropertyChanged
    {
        
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
        
        private int _PurchaseRFQStatusPK;
        
        private string _Code;
        
        private string _Description;
        
        private System.Data.Linq.Binary _LastAccess;
        
        private EntitySet<PurchaseRFQ> _PurchaseRFQs;
		
		#region Property Declarations
		
        /// <summary>
        /// Exposes the identity key as the base class identifier; it reads 0 until the row is
        /// inserted.
        /// </summary>
        public override int Id
        {
            get { return PurchaseRFQStatusPK; }
            set { PurchaseRFQStatusPK = value; }
        }
		#endregion Property Declarations
		
		public PurchaseRFQStatus()
        {
			// Adding a request to PurchaseRFQs calls attach_PurchaseRFQs, and removing one calls
			// detach_PurchaseRFQs.
			this._PurchaseRFQs = new EntitySet<PurchaseRFQ>(new Action<PurchaseRFQ>(this.attach_PurchaseRFQs), new Action<PurchaseRFQ>(this.detach_PurchaseRFQs));
        }
		
		/// <summary>
		/// The database assigns the key, and AutoSync.OnInsert copies it back after insert.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PurchaseRFQStatusPK", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
		public int PurchaseRFQStatusPK
		{
			get
			{
				return this._PurchaseRFQStatusPK;
			}
			set
			{
				if ((this._PurchaseRFQStatusPK != value))
				{
					this.SendPropertyChanging();
					this._PurchaseRFQStatusPK = value;
					this.SendPropertyChanged("PurchaseRFQStatusPK");
				}
			}
		}
		
		/// <summary>
		/// NVarChar(20) caps the stored code at 20 characters in the database; the setter itself
		/// accepts any length.
		/// </summary>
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
		
		/// <summary>
		/// Same as Code, with a 100 character column.
		/// </summary>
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
		/// Row version used by LINQ to SQL as the concurrency check on update and delete;
		/// AutoSync.Always refreshes it after each insert and update.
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="PurchaseRFQStatus_PurchaseRFQ", Storage="_PurchaseRFQs", ThisKey="PurchaseRFQStatusPK", OtherKey="PurchaseRFQStatusFK")]
		public EntitySet<PurchaseRFQ> PurchaseRFQs
		{
			get
			{
				return this._PurchaseRFQs;
			}
			set
			{
				// Assign swaps the contents of the set, running the detach and attach callbacks
				// for requests taken out and put in.
				this._PurchaseRFQs.Assign(value);
			}
		}
		
		public event System.ComponentModel.PropertyChangingEventHandler PropertyChanging;
		
		public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Sends the shared empty-name event args, so listeners learn that something on this status
		/// is about to change, but not what.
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
		
		private void attach_PurchaseRFQs(PurchaseRFQ entity)
		{
			this.SendPropertyChanging();
			// Points the request at this status, after raising PropertyChanging so this status is
			// recorded as changed.
			entity.PurchaseRFQStatus = this;
		}
		
		private void detach_PurchaseRFQs(PurchaseRFQ entity)
		{
			this.SendPropertyChanging();
			// Clears the request's status reference when it leaves the set.
			entity.PurchaseRFQStatus = null;
		}
    }
}
