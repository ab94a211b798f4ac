/*
 * Maps each row of dbo.TransactionLog to a tracked object for one log entry: an optional module, a
 * type byte, a time stamp, a reference key and a short comment. Every setter raises
 * PropertyChanging and PropertyChanged around a real change so a data context can track edits. The
 * module link is held twice, as the ModuleFK column and as the Module reference. The Module setter
 * keeps both, plus the module's TransactionLogs collection, in step, while ModuleFK refuses direct
 * edits once the reference is loaded or assigned.
 */
namespace Lorrania.BusinessObjects
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Reflection;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.TransactionLog")]
	public class TransactionLog : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _TransactionLogPK;
		
		private System.Nullable<int> _ModuleFK;
		
		private System.Nullable<byte> _TransactionType;
		
		private System.Nullable<System.DateTime> _DateStamp;
		
		private System.Nullable<int> _ReferenceFK;
		
		private string _Comment;
		
		private System.Data.Linq.Binary _LastAccess;
		
		private EntityRef<Module> _Module;

		public TransactionLog()
		{
			// A default EntityRef has neither loaded nor assigned a module, so ModuleFK may still
			// be set directly until the reference gets a value.
			this._Module = default(EntityRef<Module>);
		}

		#region Columns

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TransactionLogPK", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
		public int TransactionLogPK
		{
			get
			{
				return this._TransactionLogPK;
			}
			set
			{
				if ((this._TransactionLogPK != value))
				{
					this.SendPropertyChanging();
					this._TransactionLogPK = value;
					this.SendPropertyChanged("TransactionLogPK");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ModuleFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> ModuleFK
		{
			get
			{
				return this._ModuleFK;
			}
			set
			{
				if ((this._ModuleFK != value))
				{
					// Once the reference holds a module, changing the raw key would leave the two
					// out of step, so it throws; change Module instead, which updates the key
					// itself.
					if (this._Module.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._ModuleFK = value;
					this.SendPropertyChanged("ModuleFK");
				}
			}
		}
		
		/// <summary>
		/// Nullable tiny integer; the setter accepts any byte from 0 to 255, or null, without
		/// checking.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TransactionType", DbType="TinyInt", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<byte> TransactionType
		{
			get
			{
				return this._TransactionType;
			}
			set
			{
				if ((this._TransactionType != value))
				{
					this.SendPropertyChanging();
					this._TransactionType = value;
					this.SendPropertyChanged("TransactionType");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DateStamp", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> DateStamp
		{
			get
			{
				return this._DateStamp;
			}
			set
			{
				if ((this._DateStamp != value))
				{
					this.SendPropertyChanging();
					this._DateStamp = value;
					this.SendPropertyChanged("DateStamp");
				}
			}
		}
		
		/// <summary>
		/// Plain nullable int with no association mapped in this class, so nothing here checks that
		/// it matches an existing row.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ReferenceFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> ReferenceFK
		{
			get
			{
				return this._ReferenceFK;
			}
			set
			{
				if ((this._ReferenceFK != value))
				{
					this.SendPropertyChanging();
					this._ReferenceFK = value;
					this.SendPropertyChanged("ReferenceFK");
				}
			}
		}
		
		/// <summary>
		/// The column holds at most 100 characters; the setter does not check the length.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Comment", DbType="NVarChar(100)", UpdateCheck=UpdateCheck.Never)]
		public string Comment
		{
			get
			{
				return this._Comment;
			}
			set
			{
				if ((this._Comment != value))
				{
					this.SendPropertyChanging();
					this._Comment = value;
					this.SendPropertyChanged("Comment");
				}
			}
		}
		
		/// <summary>
		/// Database-set row version that LINQ to SQL compares on update and delete to detect
		/// concurrent edits; AutoSync.Always reloads it after each write.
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
		#endregion
		
		#region Parents
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Module_TransactionLog", Storage="_Module", ThisKey="ModuleFK", OtherKey="ModulePK", IsForeignKey=true)]
		public Module Module
		{
			get
			{
				return this._Module.Entity;
			}
			set
			{
				Module previousValue = this._Module.Entity;
				// The second test lets an assignment run even when it equals the current value,
				// for example setting null on a new entry, so the reference becomes marked as
				// assigned.
				if (((previousValue != value) 
							|| (this._Module.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					// The reference is cleared before this entry is removed from the old module's
					// collection, so a re-entrant set to null during that Remove sees both values
					// null with the reference already assigned and does nothing.
					if ((previousValue != null))
					{
						this._Module.Entity = null;
						previousValue.TransactionLogs.Remove(this);
					}
					this._Module.Entity = value;
					if ((value != null))
					{
						value.TransactionLogs.Add(this);
						// Assigning a module whose ModulePK is 7 sets ModuleFK to 7, and assigning
						// null sets it to null. Writing the field directly bypasses the ModuleFK
						// setter, which would throw now that the reference has a value.
						this._ModuleFK = value.ModulePK;
					}
					else
					{
						this._ModuleFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("Module");
				}
			}
		}
		#endregion
		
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
		public override Int32 Id
		{
			// Exposes the primary key through the base class's Id, with the same change events.
			get { return this.TransactionLogPK; }
			set { this.TransactionLogPK = value; }
		}
	}
}
