/*
 * Maps one row of the dbo.WorkOrderProgramWorkOrder table to an object that the LINQ to SQL data
 * layer can load, track and save. Each mapped property setter compares the new value with the
 * stored one and does nothing if they are equal. On a real change it raises PropertyChanging
 * before writing the field and PropertyChanged after it, so a tracking context can keep the
 * original value and later send only the edit. The WorkOrderProgram reference and the
 * WorkOrderProgramFK field are kept in step, and each parent program's child collection is updated
 * to match. The LastAccess row version drives the concurrency check when changes are submitted.
 */
namespace Lorrania.BusinessObjects
{
	using System;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System.Data;
	using System.Data.Linq;
	using System.Data.Linq.Mapping;

    [global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.WorkOrderProgramWorkOrder")]
    public class WorkOrderProgramWorkOrder : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
    {
        /// <summary>
        /// One shared instance with an empty property name is reused for every PropertyChanging
        /// event, so listeners are told only that some property is about to change, not which one.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
        
        private int _WorkOrderProgramWorkOrderPK;
        
        private System.Nullable<int> _WorkOrderProgramFK;
        
        private System.Nullable<int> _WorkOrderAssemblyNumber;
        
        private System.Nullable<int> _WorkOrderNumber;
        
        private string _PartNumber;
        
        private System.Nullable<decimal> _ActualHours;
        
        private System.Nullable<decimal> _ActualPartQuantityProduced;
        
        private System.Nullable<decimal> _ActualPartQuantityScrap;
        
        private System.Nullable<decimal> _EstimatedHours;
        
        private System.Nullable<decimal> _PartQuantity;
        
        private System.Nullable<decimal> _MaterialQuantityIssued;
        
        private System.Nullable<decimal> _MaterialQuantityRequired;
        
        private System.Nullable<decimal> _MaterialQuantityScrapped;
        
        private System.Data.Linq.Binary _LastAccess;
        
        private EntityRef<WorkOrderProgram> _WorkOrderProgram;

        /// <summary>
        /// Id reads and writes the primary key through its property, so setting Id raises the same
        /// change events as setting WorkOrderProgramWorkOrderPK.
        /// </summary>
        public override int Id { get { return WorkOrderProgramWorkOrderPK; } set { WorkOrderProgramWorkOrderPK = value; } }
        
        /// <summary>
        /// WorkOrder and WorkOrderAssembly have no column or association attribute, so they are
        /// neither loaded nor saved by the mapping and raise no change events; they hold only what
        /// the code assigns.
        /// </summary>
        public WorkOrder WorkOrder { get; set; }
        
        public WorkOrderAssembly WorkOrderAssembly { get; set; }

        public WorkOrderProgramWorkOrder()
        {
            // A default EntityRef has no loaded or assigned value, which is what lets
            // WorkOrderProgramFK be set directly until the WorkOrderProgram reference is first
            // touched.
            this._WorkOrderProgram = default(EntityRef<WorkOrderProgram>);
        }
        
        /// <summary>
        /// The database fills this identity key on insert, and AutoSync.OnInsert copies the new
        /// value back into the object after the insert is submitted.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WorkOrderProgramWorkOrderPK", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
        public int WorkOrderProgramWorkOrderPK
        {
            get
            {
                return this._WorkOrderProgramWorkOrderPK;
            }
            set
            {
                // Skipping equal values means a repeated assignment raises no events and does not
                // mark the entity as changed.
                if ((this._WorkOrderProgramWorkOrderPK != value))
                {
                    this.SendPropertyChanging();
                    this._WorkOrderProgramWorkOrderPK = value;
                    this.SendPropertyChanged("WorkOrderProgramWorkOrderPK");
                }
            }
        }
        
        /// <summary>
        /// UpdateCheck.Never on this and the other columns leaves conflict detection on update to
        /// the LastAccess row version alone.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WorkOrderProgramFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
        public System.Nullable<int> WorkOrderProgramFK
        {
            get
            {
                return this._WorkOrderProgramFK;
            }
            set
            {
                if ((this._WorkOrderProgramFK != value))
                {
                    // Once the WorkOrderProgram reference has been loaded or assigned, the key can
                    // only be changed by setting WorkOrderProgram; writing the key directly then
                    // throws, which keeps the two from disagreeing.
                    if (this._WorkOrderProgram.HasLoadedOrAssignedValue)
                    {
                        throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.SendPropertyChanging();
                    this._WorkOrderProgramFK = value;
                    this.SendPropertyChanged("WorkOrderProgramFK");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WorkOrderAssemblyNumber", DbType="Int", UpdateCheck=UpdateCheck.Never)]
        public System.Nullable<int> WorkOrderAssemblyNumber
        {
            get
            {
                return this._WorkOrderAssemblyNumber;
            }
            set
            {
                if ((this._WorkOrderAssemblyNumber != value))
                {
                    this.SendPropertyChanging();
                    this._WorkOrderAssemblyNumber = value;
                    this.SendPropertyChanged("WorkOrderAssemblyNumber");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WorkOrderNumber", DbType="Int", UpdateCheck=UpdateCheck.Never)]
        public System.Nullable<int> WorkOrderNumber
        {
            get
            {
                return this._WorkOrderNumber;
            }
            set
            {
                if ((this._WorkOrderNumber != value))
                {
                    this.SendPropertyChanging();
                    this._WorkOrderNumber = value;
                    this.SendPropertyChanged("WorkOrderNumber");
                }
            }
        }
        
        /// <summary>
        /// The column holds at most 100 characters; string != compares by content, so assigning an
        /// equal string raises no events.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PartNumber", DbType="NVarChar(100)", UpdateCheck=UpdateCheck.Never)]
        public string PartNumber
        {
            get
            {
                return this._PartNumber;
            }
            set
            {
                if ((this._PartNumber != value))
                {
                    this.SendPropertyChanging();
                    this._PartNumber = value;
                    this.SendPropertyChanged("PartNumber");
                }
            }
        }
        
        /// <summary>
        /// Decimal(15,3) allows up to 12 digits before the decimal point and 3 after it, and the
        /// same column type is used for every hours and quantity field below.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ActualHours", DbType="Decimal(15,3)", UpdateCheck=UpdateCheck.Never)]
        public System.Nullable<decimal> ActualHours
        {
            get
            {
                return this._ActualHours;
            }
            set
            {
                // The lifted != on nullable decimals treats two nulls as equal and null as
                // different from 0, so setting null over null does nothing, while setting 0 over
                // null raises both events.
                if ((this._ActualHours != value))
                {
                    this.SendPropertyChanging();
                    this._ActualHours = value;
                    this.SendPropertyChanged("ActualHours");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ActualPartQuantityProduced", DbType="Decimal(15,3)", UpdateCheck=UpdateCheck.Never)]
        public System.Nullable<decimal> ActualPartQuantityProduced
        {
            get
            {
                return this._ActualPartQuantityProduced;
            }
            set
            {
                if ((this._ActualPartQuantityProduced != value))
                {
                    this.SendPropertyChanging();
                    this._ActualPartQuantityProduced = value;
                    this.SendPropertyChanged("ActualPartQuantityProduced");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ActualPartQuantityScrap", DbType="Decimal(15,3)", UpdateCheck=UpdateCheck.Never)]
        public System.Nullable<decimal> ActualPartQuantityScrap
        {
            get
            {
                return this._ActualPartQuantityScrap;
            }
            set
            {
                if ((this._ActualPartQuantityScrap != value))
                {
                    this.SendPropertyChanging();
                    this._ActualPartQuantityScrap = value;
                    this.SendPropertyChanged("ActualPartQuantityScrap");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EstimatedHours", DbType="Decimal(15,3)", UpdateCheck=UpdateCheck.Never)]
        public System.Nullable<decimal> EstimatedHours
        {
            get
            {
                return this._EstimatedHours;
            }
            set
            {
                if ((this._EstimatedHours != value))
                {
                    this.SendPropertyChanging();
                    this._EstimatedHours = value;
                    this.SendPropertyChanged("EstimatedHours");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PartQuantity", DbType="Decimal(15,3)", UpdateCheck=UpdateCheck.Never)]
        public System.Nullable<decimal> PartQuantity
        {
            get
            {
                return this._PartQuantity;
            }
            set
            {
                if ((this._PartQuantity != value))
                {
                    this.SendPropertyChanging();
                    this._PartQuantity = value;
                    this.SendPropertyChanged("PartQuantity");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MaterialQuantityIssued", DbType="Decimal(15,3)", UpdateCheck=UpdateCheck.Never)]
        public System.Nullable<decimal> MaterialQuantityIssued
        {
            get
            {
                return this._MaterialQuantityIssued;
            }
            set
            {
                if ((this._MaterialQuantityIssued != value))
                {
                    this.SendPropertyChanging();
                    this._MaterialQuantityIssued = value;
                    this.SendPropertyChanged("MaterialQuantityIssued");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MaterialQuantityRequired", DbType="Decimal(15,3)", UpdateCheck=UpdateCheck.Never)]
        public System.Nullable<decimal> MaterialQuantityRequired
        {
            get
            {
                return this._MaterialQuantityRequired;
            }
            set
            {
                if ((this._MaterialQuantityRequired != value))
                {
                    this.SendPropertyChanging();
                    this._MaterialQuantityRequired = value;
                    this.SendPropertyChanged("MaterialQuantityRequired");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MaterialQuantityScrapped", DbType="Decimal(15,3)", UpdateCheck=UpdateCheck.Never)]
        public System.Nullable<decimal> MaterialQuantityScrapped
        {
            get
            {
                return this._MaterialQuantityScrapped;
            }
            set
            {
                if ((this._MaterialQuantityScrapped != value))
                {
                    this.SendPropertyChanging();
                    this._MaterialQuantityScrapped = value;
                    this.SendPropertyChanged("MaterialQuantityScrapped");
                }
            }
        }
        
        /// <summary>
        /// The database generates this rowversion, and AutoSync.Always refreshes it after every
        /// insert and update. Because it is the version column, a submit fails with a change
        /// conflict if the stored row version no longer matches the one this object holds.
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
        /// The association ties WorkOrderProgramFK to the parent's WorkOrderProgramPK and records a
        /// cascading delete rule for the relationship.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="WorkOrderProgram_WorkOrderProgramWorkOrder", Storage="_WorkOrderProgram", ThisKey="WorkOrderProgramFK", OtherKey="WorkOrderProgramPK", IsForeignKey=true, DeleteRule="CASCADE")]
        public WorkOrderProgram WorkOrderProgram
        {
            get
            {
                return this._WorkOrderProgram.Entity;
            }
            set
            {
                WorkOrderProgram previousValue = this._WorkOrderProgram.Entity;
                // The setter runs when the entity differs or when the reference has never been
                // loaded or assigned, so even assigning null on a fresh object marks the reference
                // as assigned and locks out direct writes to WorkOrderProgramFK.
                if (((previousValue != value) 
                            || (this._WorkOrderProgram.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        // The reference is cleared before the row is removed from the old
                        // program's collection, so any call back into this setter during Remove
                        // finds it already null with an assigned value, and returns without doing
                        // anything more.
                        this._WorkOrderProgram.Entity = null;
                        previousValue.WorkOrderProgramWorkOrders.Remove(this);
                    }
                    this._WorkOrderProgram.Entity = value;
                    if ((value != null))
                    {
                        // Adding to the new parent's collection keeps both sides of the
                        // relationship consistent in memory without a reload.
                        value.WorkOrderProgramWorkOrders.Add(this);
                        // The key is copied once, at assignment, so it holds whatever
                        // WorkOrderProgramPK contains at that moment; for example, a program with
                        // key 42 sets WorkOrderProgramFK to 42.
                        this._WorkOrderProgramFK = value.WorkOrderProgramPK;
                    }
                    else
                    {
                        // The field is written directly rather than through WorkOrderProgramFK,
                        // whose setter would throw here because the reference has just been
                        // assigned.
                        this._WorkOrderProgramFK = default(Nullable<int>);
                    }
                    this.SendPropertyChanged("WorkOrderProgram");
                }
            }
        }
        
        public event PropertyChangingEventHandler PropertyChanging;
        
        public event PropertyChangedEventHandler PropertyChanged;
        
        /// <summary>
        /// Raised before a field is overwritten, so a context listening to PropertyChanging can
        /// capture the original values before they are lost; nothing is raised when there are no
        /// subscribers.
        /// </summary>
        protected virtual void SendPropertyChanging()
        {
            if ((this.PropertyChanging != null))
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }
        
        /// <summary>
        /// Unlike the changing event, this one names the property and allocates new event arguments
        /// on each call.
        /// </summary>
        protected virtual void SendPropertyChanged(String propertyName)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
#pragma warning restore 1591
