/*
 * Maps the MachineSetupType table to an entity with a required code and description, a row version
 * and a collection of MachineSetup children. Each mapped setter skips an equal value and otherwise
 * raises PropertyChanging, stores the value, then raises PropertyChanged, so LINQ to SQL's change
 * tracker sees every edit. The MachineSetups set calls back into this class whenever a child is
 * added or removed, setting or clearing that child's MachineSetupType.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;


namespace Lorrania.BusinessObjects
{
    #region GENERATED CODE
    [Table(Name = "dbo.MachineSetupType")]
    public class MachineSetupType : BusinessEntityBase, System.ComponentModel.INotifyPropertyChanging, System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// Exposes the key as the base Id; setting Id goes through MachineSetupTypePK and its
        /// notifications.
        /// </summary>
        public override int Id
        {
            get { return MachineSetupTypePK; }
            set { MachineSetupTypePK = value; }
        }

        #region Private Instance Properties

        private int _MachineSetupTypePK;
        private string _Code;
        private string _Description;
        private Binary _LastAccess;

        private EntitySet<MachineSetup> _MachineSetups;
        #endregion

        #region Constructors
        public MachineSetupType()
        {
            // Wires the add and remove callbacks into the child set at construction, before any
            // child can be added.
            _MachineSetups = new EntitySet<MachineSetup>(new Action<MachineSetup>(attach_MachineSetups), new Action<MachineSetup>(detach_MachineSetups));
        }
        #endregion

        #region Table Mappings
        /// <summary>
        /// The database fills this identity key, and AutoSync.OnInsert reads it back after an
        /// insert, so a new object holds 0 until it is submitted.
        /// </summary>
        [Column(Storage = "_MachineSetupTypePK", AutoSync = AutoSync.OnInsert, DbType = "Int NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true, UpdateCheck = UpdateCheck.Never)]
        public int MachineSetupTypePK
        {
            get { return this._MachineSetupTypePK; }
            set
            {
                if (this._MachineSetupTypePK != value)
                {
                    this.SendPropertyChanging();
                    this._MachineSetupTypePK = value;
                    this.SendPropertyChanged("MachineSetupTypePK");
                }
            }
        }

        /// <summary>
        /// Mapped NOT NULL with CanBeNull false, unlike the nullable Code and Description of
        /// WorkOrderStatus; at most 20 characters.
        /// </summary>
        [Column(Storage = "_Code", DbType = "NVarChar(20) NOT NULL", CanBeNull = false, UpdateCheck = UpdateCheck.Never)]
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

        [Column(Storage = "_Description", DbType = "NVarChar(100) NOT NULL", CanBeNull = false, UpdateCheck = UpdateCheck.Never)]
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
        /// The database sets this row version on each write, and it is read back after every insert
        /// and update. All other columns use UpdateCheck.Never, so this value alone decides whether
        /// an update or delete meets a concurrent change.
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

        [Association(Name = "MachineSetupType_MachineSetup", Storage = "_MachineSetups", ThisKey = "MachineSetupTypePK", OtherKey = "MachineSetupTypeFK")]
        public EntitySet<MachineSetup> MachineSetups
        {
            get { return this._MachineSetups; }
            // Assign refills the existing set, so the callbacks wired in the constructor remain
            // attached.
            set { this._MachineSetups.Assign(value); }
        }
        #endregion

        #region Notify Property Changing Logic
        public event System.ComponentModel.PropertyChangingEventHandler PropertyChanging;
        /// <summary>
        /// Raised with a shared empty-name args object before every change, because the tracker
        /// needs notice before the old value is lost.
        /// </summary>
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
        private static System.ComponentModel.PropertyChangingEventArgs emptyChangingEventArgs = new System.ComponentModel.PropertyChangingEventArgs(String.Empty);
        #endregion

        #region Notify Property Changed Logic
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        #endregion

        #region EntitySet Attach/Detach Logic
        private void attach_MachineSetups(MachineSetup entity)
        {
            this.SendPropertyChanging();
            entity.MachineSetupType = this;
        }

        /// <summary>
        /// Removing a setup from MachineSetups sets its MachineSetupType to null, after first
        /// raising PropertyChanging on this parent.
        /// </summary>
        private void detach_MachineSetups(MachineSetup entity)
        {
            this.SendPropertyChanging();
            entity.MachineSetupType = null;
        }
        #endregion
    }
    #endregion
}
