/*
 * Maps the WorkOrderStatus table to an entity holding a code, a description, a row version and the
 * WorkOrder rows that refer to it. Each mapped setter ignores an equal value and otherwise raises
 * PropertyChanging, stores the value, then raises PropertyChanged, which is how LINQ to SQL's
 * change tracker learns of edits. Adding to or removing from WorkOrders runs the attach and detach
 * callbacks, which set or clear each WorkOrder's WorkOrderStatus.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;


namespace Lorrania.BusinessObjects
{
    #region GENERATED CODE
    [Table(Name = "dbo.WorkOrderStatus")]
    public class WorkOrderStatus : BusinessEntityBase, System.ComponentModel.INotifyPropertyChanging, System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// Routes the base Id through WorkOrderStatusPK, so writing Id raises the same change
        /// events as writing the key.
        /// </summary>
        public override int Id
        {
            get { return WorkOrderStatusPK; }
            set { WorkOrderStatusPK = value; }
        }

        #region Private Instance Properties

        private int _WorkOrderStatusPK;
        private string _Code;
        private string _Description;
        private Binary _LastAccess;

        private EntitySet<WorkOrder> _WorkOrders;
        #endregion

        #region Constructors
        public WorkOrderStatus()
        {
            // The set is built with the attach and detach callbacks, so every add or remove on
            // WorkOrders fires them.
            _WorkOrders = new EntitySet<WorkOrder>(new Action<WorkOrder>(attach_WorkOrders), new Action<WorkOrder>(detach_WorkOrders));
        }
        #endregion

        #region Table Mappings
        /// <summary>
        /// The database sets this identity key, and AutoSync.OnInsert copies it back after an
        /// insert, so a new object reads 0 until it is submitted.
        /// </summary>
        [Column(Storage = "_WorkOrderStatusPK", AutoSync = AutoSync.OnInsert, DbType = "Int NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true, UpdateCheck = UpdateCheck.Never)]
        public int WorkOrderStatusPK
        {
            get { return this._WorkOrderStatusPK; }
            set
            {
                if (this._WorkOrderStatusPK != value)
                {
                    // Raised before the field changes so the tracker can keep the old value;
                    // without it the edit would not be seen on submit.
                    this.SendPropertyChanging();
                    this._WorkOrderStatusPK = value;
                    this.SendPropertyChanged("WorkOrderStatusPK");
                }
            }
        }

        /// <summary>
        /// Nullable, with at most 20 characters.
        /// </summary>
        [Column(Storage = "_Code", DbType = "NVarChar(20)", UpdateCheck = UpdateCheck.Never)]
        public string Code
        {
            get { return this._Code; }
            set
            {
                if (this._Code != value)
                {
                    this.SendPropertyChanging();
                    this._Code = value;
                    this.SendPropertyChanged("Code");
                }
            }
        }

        [Column(Storage = "_Description", DbType = "NVarChar(100)", UpdateCheck = UpdateCheck.Never)]
        public string Description
        {
            get { return this._Description; }
            set
            {
                if (this._Description != value)
                {
                    this.SendPropertyChanging();
                    this._Description = value;
                    this.SendPropertyChanged("Description");
                }
            }
        }

        /// <summary>
        /// The database sets this version column on every write, and AutoSync.Always reads it back
        /// after each insert and update. Every other column has UpdateCheck.Never, so updates and
        /// deletes compare only this value to detect a concurrent edit.
        /// </summary>
        [Column(Storage = "_LastAccess", AutoSync = AutoSync.Always, DbType = "rowversion", IsDbGenerated = true, IsVersion = true, UpdateCheck = UpdateCheck.Never)]
        public Binary LastAccess
        {
            get { return this._LastAccess; }
            set
            {
                if (this._LastAccess != value)
                {
                    this.SendPropertyChanging();
                    this._LastAccess = value;
                    this.SendPropertyChanged("LastAccess");
                }
            }
        }

        [Association(Name = "WorkOrderStatus_WorkOrder", Storage = "_WorkOrders", ThisKey = "WorkOrderStatusPK", OtherKey = "WorkOrderStatusFK")]
        public EntitySet<WorkOrder> WorkOrders
        {
            get { return this._WorkOrders; }
            // Assign refills the existing set rather than swapping the object, so the callbacks
            // from the constructor stay attached.
            set { this._WorkOrders.Assign(value); }
        }
        #endregion

        #region Notify Property Changing Logic
        public event System.ComponentModel.PropertyChangingEventHandler PropertyChanging;
        protected virtual void SendPropertyChanging()
        {
            if (PropertyChanging != null)
                PropertyChanging(this, emptyChangingEventArgs);
        }
        protected virtual void SendPropertyChanged(String propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }
        /// <summary>
        /// One shared args object with an empty property name serves every PropertyChanging event.
        /// </summary>
        private static System.ComponentModel.PropertyChangingEventArgs emptyChangingEventArgs = new System.ComponentModel.PropertyChangingEventArgs(String.Empty);
        #endregion

        #region Notify Property Changed Logic
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        #endregion

        #region EntitySet Attach/Detach Logic
        private void attach_WorkOrders(WorkOrder entity)
        {
            this.SendPropertyChanging();
            entity.WorkOrderStatus = this;
        }

        private void detach_WorkOrders(WorkOrder entity)
        {
            this.SendPropertyChanging();
            entity.WorkOrderStatus = null;
        }
        #endregion
    }
    #endregion
}
