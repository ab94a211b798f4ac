/*
 * Maps one row of dbo.ReportDivision, which joins an optional Report and an optional Division and
 * carries its own description, revision text, binary content and nullable Master and Visible
 * flags. It also owns the ReportDivisionUser rows pointing at it, and two separate tracks hold
 * them. The EntitySet ReportDivisionUsers is what LINQ to SQL loads and saves, and its attach and
 * detach callbacks set or clear each child's back-reference. ReportDivisionUserList and
 * DeletedReportDivisionUserList are plain observable lists for working edits and pending removals.
 * AddReportDivisionUser touches only the working list, while DeleteReportDivisionUser moves an
 * item to the pending list and drops it from the EntitySet only if it has no key yet.
 */
namespace Lorrania.BusinessObjects
{
    using System;
    using System.Data.Linq;
    using System.Data.Linq.Mapping;
    using System.Data;
    using System.Collections.Generic;
    using System.Linq.Expressions;
    using System.ComponentModel;
    using System.Collections.ObjectModel;

    /// <summary>
    /// There are no comments for Lorrania.BusinessObjects.ReportDivision in the schema.
    /// </summary>
    [global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.ReportDivision")]

    public class ReportDivision : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
    {

        /// <summary>
        /// Maps the base class Id onto the identity key; setting it raises ReportDivisionPK's
        /// notifications.
        /// </summary>
        public override int Id
        {
            get
            {
                return ReportDivisionPK;
            }
            set
            {
                ReportDivisionPK = value;
            }
        }

        /// <summary>
        /// Working list of users, independent of the EntitySet. Items placed here are not linked to
        /// this row and do not receive its key.
        /// </summary>
        private ObservableCollection<ReportDivisionUser> _reportDivisionUserList = new ObservableCollection<ReportDivisionUser>();
        /// <summary>
        /// Users taken out through DeleteReportDivisionUser, kept so their removal stays known
        /// after they leave the working list.
        /// </summary>
        private ObservableCollection<ReportDivisionUser> _deletedReportDivisionUserList = new ObservableCollection<ReportDivisionUser>();

        public ObservableCollection<ReportDivisionUser> ReportDivisionUserList
        {
            get { return _reportDivisionUserList; }
            set
            {
                // Replacing the working list starts a fresh, empty deleted list, dropping removals
                // recorded against the old list; assigning null sets the deleted list to null.
                // Example: with 3 users, one deletion leaves 2 in the list and 1 pending;
                // assigning a new list leaves 0 pending.
                _reportDivisionUserList = value;
                if (_reportDivisionUserList != null)
                {
                    _deletedReportDivisionUserList = new ObservableCollection<ReportDivisionUser>();
                }
                else
                {
                    _deletedReportDivisionUserList = null;
                }
            }
        }

        /// <summary>
        /// Read-only; only the ReportDivisionUserList setter replaces it.
        /// </summary>
        public ObservableCollection<ReportDivisionUser> DeletedReportDivisionUserList
        {
            get { return _deletedReportDivisionUserList; }
        }

        public void AddReportDivisionUser(ReportDivisionUser reportDivisionUser)
        {
            // Working list only; ReportDivisionUsers, the user's ReportDivision and its
            // ReportDivisionFK are left as they were.
            this.ReportDivisionUserList.Add(reportDivisionUser);
        }

        public void DeleteReportDivisionUser(ReportDivisionUser reportDivisionUser)
        {
            // Recorded as deleted first, even if the item was not in the working list; Remove then
            // just returns false.
            this.DeletedReportDivisionUserList.Add(reportDivisionUser);
            this.ReportDivisionUserList.Remove(reportDivisionUser);
            // An Id of 0 is the key a new object keeps until an insert writes the generated value
            // back, so such an item has no row and is taken out of the EntitySet. If it was in the
            // set, that runs detach_ReportDivisionUsers, which nulls its ReportDivision and
            // ReportDivisionFK. An item with a nonzero Id stays in ReportDivisionUsers.
            if (reportDivisionUser.Id == 0 && this.ReportDivisionUsers != null)
            {
                this.ReportDivisionUsers.Remove(reportDivisionUser);
            }
        }

        #region Private Fields

        /// <summary>
        /// Identity key, 0 until an insert syncs the generated value back.
        /// </summary>
        private int _ReportDivisionPK;

        /// <summary>
        /// Keys of the related Report and Division; null means no link. Once the matching reference
        /// is loaded or assigned, they only change through the Report or Division property.
        /// </summary>
        private System.Nullable<int> _ReportFK;

        private System.Nullable<int> _DivisionFK;

        private string _Description;

        private string _Revision;

        private Binary _ReportContent;

        /// <summary>
        /// Nullable bits, so null, false and true are three distinct states.
        /// </summary>
        private System.Nullable<bool> _Master;

        private System.Nullable<bool> _Visible;

        private Binary _LastAccess;

        /// <summary>
        /// Child link rows as LINQ to SQL loads and saves them, kept apart from the observable
        /// working lists above.
        /// </summary>
        private EntitySet<ReportDivisionUser> _ReportDivisionUsers;

        private EntityRef<Division> _Division;

        private EntityRef<Report> _Report;

        #endregion





        /// <summary>
        /// Constructor
        /// </summary>
        public ReportDivision()
        {
            // The callbacks run whenever a ReportDivisionUser enters or leaves the set, including
            // through Assign. They keep each child's back-reference and foreign key matching its
            // membership.
            _ReportDivisionUsers = new EntitySet<ReportDivisionUser>(new Action<ReportDivisionUser>(attach_ReportDivisionUsers), new Action<ReportDivisionUser>(detach_ReportDivisionUsers));
            _Division = default(EntityRef<Division>);
            _Report = default(EntityRef<Report>);
        }

        /// <summary>
        /// There are no comments for ReportDivisionPK in the schema.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ReportDivisionPK", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]

        public int ReportDivisionPK
        {
            get
            {
                return this._ReportDivisionPK;
            }
            set
            {
                if ((this._ReportDivisionPK != value))
                {

                    this.SendPropertyChanging();
                    this._ReportDivisionPK = value;
                    this.SendPropertyChanged("ReportDivisionPK");
                }
            }
        }

        /// <summary>
        /// Gets or sets the ReportFK value.
        /// </summary>
        [Column(Storage = "_ReportFK", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
        public System.Nullable<int> ReportFK
        {
            get
            {
                return this._ReportFK;
            }
            set
            {
                System.Nullable<int> local = this._ReportFK;
                System.Nullable<int> value2 = value;
                // Null to 0 is a change because HasValue differs, although GetValueOrDefault gives
                // 0 on both sides.
                if ((((System.Nullable<int>) local).GetValueOrDefault() != value2.GetValueOrDefault()) || 
                    local.HasValue != value2.HasValue)
                {
                    // After Report is loaded or assigned, ReportFK can only follow it.
                    if (this._Report.HasLoadedOrAssignedValue)
                    {
                        throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.SendPropertyChanging();
                    this._ReportFK = value;
                    this.SendPropertyChanged("ReportFK");
                }
            }
        }

        /// <summary>
        /// Gets or sets the DivisionFK value.
        /// </summary>
        [Column(Storage = "_DivisionFK", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
        public System.Nullable<int> DivisionFK
        {
            get
            {
                return this._DivisionFK;
            }
            set
            {
                System.Nullable<int> local = this._DivisionFK;
                System.Nullable<int> value2 = value;
                if ((((System.Nullable<int>) local).GetValueOrDefault() != value2.GetValueOrDefault()) || 
                    local.HasValue != value2.HasValue)
                {
                    // Same guard for Division: a loaded or assigned Division makes a direct
                    // DivisionFK change throw.
                    if (this._Division.HasLoadedOrAssignedValue)
                    {
                        throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.SendPropertyChanging();
                    this._DivisionFK = value;
                    this.SendPropertyChanged("DivisionFK");
                }
            }
        }

        /// <summary>
        /// Gets or sets the Description value.
        /// </summary>
        [Column(Storage = "_Description", DbType = "NVarChar(100)", UpdateCheck = UpdateCheck.Never)]
        public string Description
        {
            get
            {
                return this._Description;
            }
            set
            {
                // String comparison is by value, so equal text raises no events. The 100-character
                // limit comes from the column; the setter does not check length.
                if ((this._Description != value))
                {
                    this.SendPropertyChanging();
                    this._Description = value;
                    this.SendPropertyChanged("Description");
                }
            }
        }

        /// <summary>
        /// Gets or sets the Revision value.
        /// </summary>
        [Column(Storage = "_Revision", DbType = "NVarChar(20)", UpdateCheck = UpdateCheck.Never)]
        public string Revision
        {
            get
            {
                return this._Revision;
            }
            set
            {
                // Stored as NVarChar(20) text; the setter neither checks length nor interprets the
                // value.
                if ((this._Revision != value))
                {
                    this.SendPropertyChanging();
                    this._Revision = value;
                    this.SendPropertyChanged("Revision");
                }
            }
        }

        /// <summary>
        /// Gets or sets the ReportContent value.
        /// </summary>
        [Column(Storage = "_ReportContent", DbType = "Image", UpdateCheck = UpdateCheck.Never)]
        public Binary ReportContent
        {
            get
            {
                return this._ReportContent;
            }
            set
            {
                // Binary compares by content, so reassigning identical bytes raises no events.
                if ((this._ReportContent != value))
                {
                    this.SendPropertyChanging();
                    this._ReportContent = value;
                    this.SendPropertyChanged("ReportContent");
                }
            }
        }

        /// <summary>
        /// There are no comments for Master in the schema.
        /// </summary>
        [Column(Storage = "_Master", DbType = "Bit", UpdateCheck = UpdateCheck.Never)]

        public System.Nullable<bool> Master
        {
            get
            {
                return this._Master;
            }
            set
            {
                System.Nullable<bool> local = this._Master;
                System.Nullable<bool> value2 = value;
                // Null and false both give false from GetValueOrDefault, so the HasValue check is
                // what makes null to false count as a change.
                if ((((System.Nullable<bool>) local).GetValueOrDefault() != value2.GetValueOrDefault()) || 
                    local.HasValue != value2.HasValue)
                {
                    this.SendPropertyChanging();
                    this._Master = value;
                    this.SendPropertyChanged("Master");
                }
            }
        }

        /// <summary>
        /// There are no comments for Visible in the schema.
        /// </summary>
        [Column(Storage = "_Visible", DbType = "Bit", UpdateCheck = UpdateCheck.Never)]

        public System.Nullable<bool> Visible
        {
            get
            {
                return this._Visible;
            }
            set
            {
                System.Nullable<bool> local = this._Visible;
                System.Nullable<bool> value2 = value;
                // Same three-state change test as Master.
                if ((((System.Nullable<bool>) local).GetValueOrDefault() != value2.GetValueOrDefault()) || 
                    local.HasValue != value2.HasValue)
                {
                    this.SendPropertyChanging();
                    this._Visible = value;
                    this.SendPropertyChanged("Visible");
                }
            }
        }

        /// <summary>
        /// There are no comments for LastAccess in the schema.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LastAccess", AutoSync=AutoSync.Always, DbType="rowversion", IsDbGenerated=true, IsVersion=true, UpdateCheck=UpdateCheck.Never)]

        public Binary LastAccess
        {
            get
            {
                return this._LastAccess;
            }
            set
            {
                // Database-generated rowversion, read back after every insert and update
                // (AutoSync.Always), so a value set here does not survive a save.
                if ((this._LastAccess != value))
                {

                    this.SendPropertyChanging();
                    this._LastAccess = value;
                    this.SendPropertyChanged("LastAccess");
                }
            }
        }

        /// <summary>
        /// BusinessObjects.ReportDivisionUser
        /// </summary>
        [Association(Name = "ReportDivision_ReportDivisionUser", Storage = "_ReportDivisionUsers", ThisKey = "ReportDivisionPK", OtherKey = "ReportDivisionFK")]
        public EntitySet<ReportDivisionUser> ReportDivisionUsers
        {
            get
            {
                return this._ReportDivisionUsers;
            }
            set
            {
                // Assign replaces the set's contents. Children leaving go through
                // detach_ReportDivisionUsers and children entering go through
                // attach_ReportDivisionUsers.
                this._ReportDivisionUsers.Assign(value);
            }
        }

        /// <summary>
        /// BusinessObjects.Division
        /// </summary>
        [Association(Name = "Division_ReportDivision", Storage = "_Division", ThisKey = "DivisionFK", OtherKey = "DivisionPK", IsForeignKey = true)]
        public Division Division
        {
            get
            {
                return this._Division.Entity;
            }
            set
            {
                Division local = this._Division.Entity;
                // Also runs when nothing was ever loaded or assigned, which marks the reference as
                // assigned and locks DivisionFK.
                if (((local != value) 
                            || (this._Division.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((local != null))
                    {
                        // Clears the reference first, then unlinks from the old Division's
                        // ReportDivisions, then assigns and links to the new one, so both ends
                        // change together.
                        this._Division.Entity = null;
                        local.ReportDivisions.Remove(this);
                    }
                    this._Division.Entity = value;
                    if ((value != null))
                    {
                        value.ReportDivisions.Add(this);
                        // Copies DivisionPK as it is now; an unsaved Division gives 0.
                        this._DivisionFK = value.DivisionPK;
                    }
                    else
                    {
                        this._DivisionFK = default(Nullable<int>);
                    }
                    this.SendPropertyChanged("Division");
                }
            }
        }

        /// <summary>
        /// BusinessObjects.Report
        /// </summary>
        [Association(Name = "Report_ReportDivision", Storage = "_Report", ThisKey = "ReportFK", OtherKey = "ReportPK", IsForeignKey = true)]
        public Report Report
        {
            get
            {
                return this._Report.Entity;
            }
            set
            {
                Report local = this._Report.Entity;
                // Removing from the old report's set runs Report.detach_ReportDivisions, which
                // sets this property to null, and the field is cleared first so that call changes
                // nothing. Adding to the new report's set runs attach_ReportDivisions after the
                // field already holds value, so that call is also a no-op.
                if (((local != value) 
                            || (this._Report.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((local != null))
                    {
                        this._Report.Entity = null;
                        local.ReportDivisions.Remove(this);
                    }
                    this._Report.Entity = value;
                    if ((value != null))
                    {
                        value.ReportDivisions.Add(this);
                        // A Report with ReportPK 4 gives ReportFK 4; an unsaved Report gives 0.
                        this._ReportFK = value.ReportPK;
                    }
                    else
                    {
                        this._ReportFK = default(Nullable<int>);
                    }
                    this.SendPropertyChanged("Report");
                }
            }
        }

        #region INotifyPropertyChanging Members

        /// <summary>
        /// PropertyChanging
        /// </summary>
        public event PropertyChangingEventHandler PropertyChanging;

        /// <summary>
        /// One shared instance for every changing notification; the event therefore does not name
        /// the property.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

        #endregion

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        /// <summary>
        /// Raised before any field changes, including from the collection callbacks below.
        /// </summary>
        protected virtual void SendPropertyChanging()
        {
            if ((this.PropertyChanging != null))
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }

        protected virtual void SendPropertyChanged(string propertyName)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Called by the EntitySet when a child is added. Pointing the child's ReportDivision here
        /// also sets its ReportDivisionFK to this ReportDivisionPK.
        /// </summary>
        private void attach_ReportDivisionUsers(ReportDivisionUser entity)
        {
            this.SendPropertyChanging();
            entity.ReportDivision = this;
        }

        /// <summary>
        /// Called when a child leaves the set; the child's reference is cleared and its
        /// ReportDivisionFK becomes null.
        /// </summary>
        private void detach_ReportDivisionUsers(ReportDivisionUser entity)
        {
            this.SendPropertyChanging();
            entity.ReportDivision = null;
        }







    }
}
