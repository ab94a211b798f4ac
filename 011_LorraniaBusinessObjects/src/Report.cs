/*
 * Maps one row of dbo.Report, holding a description, binary content and an optional ReportType
 * key, and owns the ReportDivision rows pointing at it. It repeats ReportDivision's two-track
 * pattern one level up. The EntitySet ReportDivisions is loaded and saved by LINQ to SQL and keeps
 * each child's Report and ReportFK in step through attach and detach callbacks. ReportDivisionList
 * and DeletedReportDivisionList hold working edits and pending removals. The ReportType
 * association updates ReportTypeFK and the type's Reports collection together, and every setter
 * raises change notifications for tracking and binding.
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
    /// There are no comments for Lorrania.BusinessObjects.Report in the schema.
    /// </summary>
    [Table(Name = "dbo.Report")]

    public class Report : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
    {



        #region Private Fields

        /// <summary>
        /// Identity key, 0 until an insert syncs the generated value back (AutoSync.OnInsert).
        /// </summary>
        private int _ReportPK;

        private System.Nullable<int> _ReportTypeFK;

        private string _Description;

        private Binary _ReportContent;

        private Binary _LastAccess;

        /// <summary>
        /// Child rows as LINQ to SQL loads and saves them, separate from the working lists below.
        /// </summary>
        private EntitySet<ReportDivision> _ReportDivisions;

        /// <summary>
        /// Default reference with nothing loaded or assigned, which lets ReportTypeFK be set by
        /// number until then.
        /// </summary>
        private EntityRef<ReportType> _ReportType;
        /// <summary>
        /// Working list of divisions, independent of ReportDivisions; adding here sets no key on
        /// the child.
        /// </summary>
        private ObservableCollection<ReportDivision> _reportDivisionList = new ObservableCollection<ReportDivision>();
        /// <summary>
        /// Divisions taken out through DeleteReportDivision, kept so the removal stays known after
        /// they leave the working list.
        /// </summary>
        private ObservableCollection<ReportDivision> _deletedReportDivisionList = new ObservableCollection<ReportDivision>();

        #endregion

        /// <summary>
        /// Constructor
        /// </summary>
        public Report()
        {
            // The callbacks run on every add to or removal from the set, including through Assign,
            // and keep each child's Report and ReportFK matching.
            _ReportDivisions = new EntitySet<ReportDivision>(new Action<ReportDivision>(attach_ReportDivisions), new Action<ReportDivision>(detach_ReportDivisions));
            _ReportType = default(EntityRef<ReportType>);
        }

        /// <summary>
        /// There are no comments for ReportPK in the schema.
        /// </summary>
        [Column(Storage = "_ReportPK", AutoSync = AutoSync.OnInsert, DbType = "Int NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true, UpdateCheck = UpdateCheck.Never)]

        public int ReportPK
        {
            get
            {
                return _ReportPK;
            }
            set
            {
                if ((_ReportPK != value))
                {

                    this.SendPropertyChanging();
                    this._ReportPK = value;
                    this.SendPropertyChanged("ReportPK");
                }
            }
        }

        /// <summary>
        /// Gets or sets the ReportTypeFK value.
        /// </summary>
        [Column(Storage = "_ReportTypeFK", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
        public System.Nullable<int> ReportTypeFK
        {
            get
            {
                return this._ReportTypeFK;
            }
            set
            {
                System.Nullable<int> local = this._ReportTypeFK;
                System.Nullable<int> value2 = value;
                // Null to 0 is a change because HasValue differs; 3 to 3 raises nothing.
                if ((((System.Nullable<int>) local).GetValueOrDefault() != value2.GetValueOrDefault()) || 
                    local.HasValue != value2.HasValue)
                {
                    // After ReportType is loaded or assigned, ReportTypeFK can only change through
                    // ReportType.
                    if (this._ReportType.HasLoadedOrAssignedValue)
                    {
                        throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.SendPropertyChanging();
                    this._ReportTypeFK = value;
                    this.SendPropertyChanged("ReportTypeFK");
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
                // Value comparison, so equal text raises no events; the 100-character limit is the
                // column's, not checked here.
                if ((this._Description != value))
                {
                    this.SendPropertyChanging();
                    this._Description = value;
                    this.SendPropertyChanged("Description");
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
                // Binary compares by content, so identical bytes raise no events.
                if ((this._ReportContent != value))
                {
                    this.SendPropertyChanging();
                    this._ReportContent = value;
                    this.SendPropertyChanged("ReportContent");
                }
            }
        }

        /// <summary>
        /// There are no comments for LastAccess in the schema.
        /// </summary>
        [Column(Storage = "_LastAccess", AutoSync = AutoSync.Always, DbType = "rowversion", IsDbGenerated = true, IsVersion = true, UpdateCheck = UpdateCheck.Never)]
        public Binary LastAccess
        {
            get
            {
                return _LastAccess;
            }
            set
            {
                // Database-generated rowversion, refreshed after every insert and update, so a
                // value set here is replaced on save.
                if ((_LastAccess != value))
                {

                    this.SendPropertyChanging();
                    this._LastAccess = value;
                    this.SendPropertyChanged("LastAccess");
                }
            }
        }

        /// <summary>
        /// BusinessObjects.ReportDivision
        /// </summary>
        [Association(Name = "Report_ReportDivision", Storage = "_ReportDivisions", ThisKey = "ReportPK", OtherKey = "ReportFK")]
        public EntitySet<ReportDivision> ReportDivisions
        {
            get
            {
                return this._ReportDivisions;
            }
            set
            {
                // Replaces the set's contents; leaving children go through detach_ReportDivisions
                // and entering ones through attach_ReportDivisions.
                this._ReportDivisions.Assign(value);
            }
        }

        /// <summary>
        /// BusinessObjects.ReportType
        /// </summary>
        [Association(Name = "ReportType_Report", Storage = "_ReportType", ThisKey = "ReportTypeFK", OtherKey = "ReportTypePK", IsForeignKey = true)]
        public ReportType ReportType
        {
            get
            {
                return this._ReportType.Entity;
            }
            set
            {
                ReportType local = this._ReportType.Entity;
                // Also runs when the reference was never loaded or assigned, so assigning null
                // still marks it assigned and locks ReportTypeFK.
                if (((local != value) 
                            || (this._ReportType.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((local != null))
                    {
                        // Same order as ReportDivision's Report setter: clear the field, unlink
                        // from the old type's Reports, assign, then link to the new type.
                        this._ReportType.Entity = null;
                        local.Reports.Remove(this);
                    }
                    this._ReportType.Entity = value;
                    if ((value != null))
                    {
                        value.Reports.Add(this);
                        // Copies ReportTypePK as it is now, or clears the key when value is null.
                        this._ReportTypeFK = value.ReportTypePK;
                    }
                    else
                    {
                        this._ReportTypeFK = default(Nullable<int>);
                    }
                    this.SendPropertyChanged("ReportType");
                }
            }
        }

        #region INotifyPropertyChanging Members

        /// <summary>
        /// PropertyChanging
        /// </summary>
        public event PropertyChangingEventHandler PropertyChanging;

        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

        #endregion

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        /// <summary>
        /// Raised before a field changes, with a shared args object that does not name the
        /// property.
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
        /// Setting the child's Report runs its setter, which unlinks the child from any previous
        /// Report and copies this ReportPK into its ReportFK.
        /// </summary>
        private void attach_ReportDivisions(ReportDivision entity)
        {
            this.SendPropertyChanging();
            entity.Report = this;
        }

        /// <summary>
        /// Clears the child's Report, which also sets its ReportFK to null.
        /// </summary>
        private void detach_ReportDivisions(ReportDivision entity)
        {
            this.SendPropertyChanging();
            entity.Report = null;
        }





        /// <summary>
        /// Maps the base class Id onto ReportPK; setting it raises ReportPK's notifications.
        /// </summary>
        public override int Id
        {
            get
            {
                return ReportPK;
            }
            set
            {
                ReportPK = value;
            }
        }

        public ObservableCollection<ReportDivision> ReportDivisionList
        {
            get { return _reportDivisionList; }
            set
            {
                // A new working list starts an empty deleted list, dropping removals recorded
                // before; null sets the deleted list to null too.
                _reportDivisionList = value;
                if (_reportDivisionList != null)
                {
                    _deletedReportDivisionList = new ObservableCollection<ReportDivision>();
                }
                else
                {
                    _deletedReportDivisionList = null;
                }
            }
        }

        public ObservableCollection<ReportDivision> DeletedReportDivisionList
        {
            get { return _deletedReportDivisionList; }
        }

        public void AddReportDivision(ReportDivision reportDivision)
        {
            // Only the working list changes; ReportDivisions and the child's ReportFK stay as they
            // were.
            this.ReportDivisionList.Add(reportDivision);
        }

        public void DeleteReportDivision(ReportDivision reportDivision)
        {
            // Recorded as deleted even if absent from the working list, where Remove then returns
            // false.
            this.DeletedReportDivisionList.Add(reportDivision);
            this.ReportDivisionList.Remove(reportDivision);
            // A zero Id means no generated key has been written back, so the division has no row
            // and leaves ReportDivisions too, which runs detach_ReportDivisions and clears its
            // Report and ReportFK if it was in the set. A division with a nonzero Id stays in the
            // set.
            if (reportDivision.Id == 0 && this.ReportDivisions != null)
            {
                this.ReportDivisions.Remove(reportDivision);
            }
        }

    }
}
