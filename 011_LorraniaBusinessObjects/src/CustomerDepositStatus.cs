/*
 * Maps the CustomerDepositStatus table to an entity with an identity key, a code, a description
 * and a rowversion, and holds the CustomerDeposit rows whose CustomerDepositStatusFK matches its
 * key. Each column setter compares the values, raises PropertyChanging, stores the new value, then
 * raises PropertyChanged with the property name; this is how LINQ to SQL change tracking and bound
 * views learn of edits. Adding a deposit to CustomerDeposits, or removing one, runs the attach or
 * detach handler, which points that deposit's CustomerDepositStatus at this status or at null.
 */
using System;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;
namespace Lorrania.BusinessObjects
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.CustomerDepositStatus")]
	public class CustomerDepositStatus : global::Lorrania.BusinessObjects.BusinessEntityBase, global::System.ComponentModel.INotifyPropertyChanging, global::System.ComponentModel.INotifyPropertyChanged
	{
		/// <summary>
		/// One shared instance with an empty property name serves every PropertyChanging raise, so
		/// handlers learn that something is about to change but not which property.
		/// </summary>
		private static global::System.ComponentModel.PropertyChangingEventArgs emptyChangingEventArgs = new global::System.ComponentModel.PropertyChangingEventArgs(global::System.String.Empty);
		
		/// <summary>Open (new deposits) and posted.</summary>
		public const string CUSTOMER_DEPOSIT_STATUS_CODE_002 = "002";
		public const string CUSTOMER_DEPOSIT_STATUS_CODE_003 = "003";
		
		private int _CustomerDepositStatusPK;
		
		private string _Code;
		
		private string _Description;
		
		private global::System.Data.Linq.Binary _LastAccess;
		
		private global::System.Data.Linq.EntitySet<global::Lorrania.BusinessObjects.CustomerDeposit> _CustomerDeposits;

		/// <summary>
		/// Maps the base class Id onto the identity key; setting it goes through the key setter, so
		/// it raises the same change events.
		/// </summary>
		public override int Id
		{
			get
			{
				return CustomerDepositStatusPK;
			}
			set
			{
				CustomerDepositStatusPK = value;
			}
		}

		public CustomerDepositStatus()
		{
			_CustomerDeposits = new global::System.Data.Linq.EntitySet<global::Lorrania.BusinessObjects.CustomerDeposit>(new global::System.Action<global::Lorrania.BusinessObjects.CustomerDeposit>(this.attach_CustomerDeposits), new global::System.Action<global::Lorrania.BusinessObjects.CustomerDeposit>(this.detach_CustomerDeposits));
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CustomerDepositStatusPK", AutoSync=global::System.Data.Linq.Mapping.AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=global::System.Data.Linq.Mapping.UpdateCheck.Never)]
		public int CustomerDepositStatusPK
		{
			get
			{
				return _CustomerDepositStatusPK;
			}
			set
			{
				if (_CustomerDepositStatusPK != value)
				{
					SendPropertyChanging();
					_CustomerDepositStatusPK = value;
					SendPropertyChanged("CustomerDepositStatusPK");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Code", DbType="NVarChar(20)", UpdateCheck = UpdateCheck.Never)]
		public string Code
		{
			get
			{
				return _Code;
			}
			set
			{
				if (_Code != value)
				{
					SendPropertyChanging();
					_Code = value;
					SendPropertyChanged("Code");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Description", DbType="NVarChar(100)", UpdateCheck = UpdateCheck.Never)]
		public string Description
		{
			get
			{
				return _Description;
			}
			set
			{
				if (_Description != value)
				{
					SendPropertyChanging();
					_Description = value;
					SendPropertyChanged("Description");
				}
			}
		}
		
		/// <summary>
		/// Rowversion column: IsVersion makes LINQ to SQL use it for optimistic concurrency checks
		/// on update and delete, which is why the other columns set UpdateCheck.Never;
		/// AutoSync.Always refreshes it after each insert and update.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LastAccess", AutoSync=global::System.Data.Linq.Mapping.AutoSync.Always, DbType="rowversion", IsDbGenerated=true, IsVersion=true, UpdateCheck=global::System.Data.Linq.Mapping.UpdateCheck.Never)]
		public global::System.Data.Linq.Binary LastAccess
		{
			get
			{
				return _LastAccess;
			}
			set
			{
				if (_LastAccess != value)
				{
					SendPropertyChanging();
					_LastAccess = value;
					SendPropertyChanged("LastAccess");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="CustomerDepositStatus_CustomerDeposit", Storage="_CustomerDeposits", ThisKey="CustomerDepositStatusPK", OtherKey="CustomerDepositStatusFK")]
		public global::System.Data.Linq.EntitySet<global::Lorrania.BusinessObjects.CustomerDeposit> CustomerDeposits
		{
			get
			{
				return _CustomerDeposits;
			}
			set
			{
				// Assign replaces the set's contents with the given items rather than swapping the
				// set object, so the detach and attach callbacks run for the deposits removed and
				// added.
				_CustomerDeposits.Assign(value);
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
		
		/// <summary>
		/// Called by the CustomerDeposits set when a deposit is added; it raises PropertyChanging
		/// on this status first, then points the deposit at it.
		/// </summary>
		private void attach_CustomerDeposits(global::Lorrania.BusinessObjects.CustomerDeposit entity)
		{
			this.SendPropertyChanging();
			entity.CustomerDepositStatus = this;
		}
		
		private void detach_CustomerDeposits(global::Lorrania.BusinessObjects.CustomerDeposit entity)
		{
			this.SendPropertyChanging();
			entity.CustomerDepositStatus = null;
		}
	}
}
