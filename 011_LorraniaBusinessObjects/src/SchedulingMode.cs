/*
 * Maps one scheduling mode row (a code and description with a row version) and the machines that
 * use it. The machines are held in an entity set whose callbacks point each added machine at this
 * mode and clear that reference on removal. Setters notify before and after each real change, so a
 * tracking DataContext records edits.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data;
using System.Linq.Expressions;
using System.ComponentModel;

namespace Lorrania.BusinessObjects
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.SchedulingMode")]
    public class SchedulingMode : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _SchedulingModePK;
		
		private string _Code;
		
		private string _Description;
		
		private System.Data.Linq.Binary _LastAccess;
		
		private EntitySet<Machine> _Machines;
          
        
        /// <summary>
        /// Id reads and writes SchedulingModePK directly, so setting Id raises the same change
        /// events as setting the key.
        /// </summary>
        public override int Id
        {
            get
            {
                return SchedulingModePK;
            }
            set
            {
                SchedulingModePK = value;
            }
        }
		
		public SchedulingMode()
		{
			this._Machines = new EntitySet<Machine>(new Action<Machine>(this.attach_Machines), new Action<Machine>(this.detach_Machines));
		}
		
		/// <summary>
		/// Unlike the other keys here this one is not database generated, having no IDENTITY or
		/// IsDbGenerated, so the value held on the object, 0 by default, is what gets inserted.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SchedulingModePK", DbType="Int NOT NULL", IsPrimaryKey=true, UpdateCheck=UpdateCheck.Never)]
		public int SchedulingModePK
		{
			get
			{
				return this._SchedulingModePK;
			}
			set
			{
				if ((this._SchedulingModePK != value))
				{
					this.SendPropertyChanging();
					this._SchedulingModePK = value;
					this.SendPropertyChanged("SchedulingModePK");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Code", DbType="NVarChar(50)", UpdateCheck=UpdateCheck.Never)]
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
		
		/// <summary>
		/// Row version compared on update and delete in place of the other columns, which use
		/// UpdateCheck.Never; AutoSync.Always reloads it after each write.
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
		
		/// <summary>
		/// Machines whose SchedulingModeFK matches this key.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="SchedulingMode_Machine", Storage="_Machines", ThisKey="SchedulingModePK", OtherKey="SchedulingModeFK")]
		public EntitySet<Machine> Machines
		{
			get
			{
				return this._Machines;
			}
			set
			{
				this._Machines.Assign(value);
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Uses the shared empty-named args, so listeners learn only that something on this object
		/// is about to change.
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
		/// Runs whenever a machine enters Machines, including through Assign; the reverse happens
		/// in detach_Machines.
		/// </summary>
		private void attach_Machines(Machine entity)
		{
			this.SendPropertyChanging();
			entity.SchedulingMode = this;
		}
		
		private void detach_Machines(Machine entity)
		{
			this.SendPropertyChanging();
			entity.SchedulingMode = null;
		}
	}
}
