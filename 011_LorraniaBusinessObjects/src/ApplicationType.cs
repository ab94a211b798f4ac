/*
 * Maps one row of the application type table and the training help entries that point to it
 * through their ApplicationTypeFK key. Each property setter does nothing when the value is
 * unchanged. Otherwise it raises PropertyChanging before writing the field and PropertyChanged
 * after, so a change-tracking context sees the old value first. The TrainingHelps set calls back
 * into this class whenever an entry is added or removed, so each entry's reference back to its
 * application type follows the collection.
 */
namespace Lorrania.BusinessObjects
{
    using System.Data.Linq;
    using System.Data.Linq.Mapping;
    using System.Data;
    using System.Linq.Expressions;
    using System.ComponentModel;
    using System;

    [global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.ApplicationType")]
    public class ApplicationType : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
    {
		
		/// <summary>
		/// One shared instance serves every PropertyChanging call, so raising the event allocates
		/// nothing, and listeners get no property name from it.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ApplicationTypePK;
		
		private string _Code;
		
		private string _Description;
		
		private string _Program;
		
		private System.Data.Linq.Binary _LastAccess;
		
		/// <summary>
		/// Child rows whose ApplicationTypeFK equals this row's ApplicationTypePK, filled when the
		/// association is loaded or when entries are added.
		/// </summary>
		private EntitySet<TrainingHelp> _TrainingHelps;
		
		public ApplicationType()
		{
			// Passing attach and detach handlers makes Add and Remove on the set also set or clear
			// each entry's ApplicationType reference.
			this._TrainingHelps = new EntitySet<TrainingHelp>(new Action<TrainingHelp>(this.attach_TrainingHelps), new Action<TrainingHelp>(this.detach_TrainingHelps));
		}

		/// <summary>
		/// The database assigns this identity value on insert, and AutoSync.OnInsert copies it
		/// back, so a new entity holds 0 until it is saved.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ApplicationTypePK", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
		public int ApplicationTypePK
		{
			get
			{
				return this._ApplicationTypePK;
			}
			set
			{
				if ((this._ApplicationTypePK != value))
				{
					this.SendPropertyChanging();
					this._ApplicationTypePK = value;
					this.SendPropertyChanged("ApplicationTypePK");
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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Program", DbType="NVarChar(100)", UpdateCheck=UpdateCheck.Never)]
		public string Program
		{
			get
			{
				return this._Program;
			}
			set
			{
				if ((this._Program != value))
				{
					this.SendPropertyChanging();
					this._Program = value;
					this.SendPropertyChanged("Program");
				}
			}
		}

		/// <summary>
		/// The rowversion column is the only one LINQ to SQL checks for concurrency, because every
		/// other column is UpdateCheck.Never, and AutoSync.Always reloads it after each insert or
		/// update.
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ApplicationType_TrainingHelp", Storage="_TrainingHelps", ThisKey="ApplicationTypePK", OtherKey="ApplicationTypeFK")]
		public EntitySet<TrainingHelp> TrainingHelps
		{
			get
			{
				return this._TrainingHelps;
			}
			set
			{
				// Assign replaces the set's contents with the given entries, and each removal and
				// addition passes through the detach and attach handlers below.
				this._TrainingHelps.Assign(value);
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
		
		/// <summary>
		/// Runs when an entry joins TrainingHelps, pointing the entry back at this application
		/// type.
		/// </summary>
		private void attach_TrainingHelps(TrainingHelp entity)
		{
			this.SendPropertyChanging();
			entity.ApplicationType = this;
		}
		
		/// <summary>
		/// Runs when an entry leaves TrainingHelps, clearing its back-reference.
		/// </summary>
		private void detach_TrainingHelps(TrainingHelp entity)
		{
			this.SendPropertyChanging();
			entity.ApplicationType = null;
		}
		
		/// <summary>
		/// Exposes the primary key through the base type's Id, so reading or writing Id goes
		/// straight to ApplicationTypePK and its change events.
		/// </summary>
		public override int Id
		{
			get
			{
				return this.ApplicationTypePK;
			}
			set
			{
				this.ApplicationTypePK = value;
			}
		}
	}
}
#pragma warning restore 1591
