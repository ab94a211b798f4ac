/*
 * Maps one row of dbo.ReportDivisionUser, a link row holding two nullable foreign keys, one to a
 * ReportDivision and one to a User. Each key can be set as a raw number or through its association
 * property. Once the association has been loaded or assigned, only the association may change the
 * key, and that setter keeps the key, the reference and the parent's collection in step. Every
 * setter raises PropertyChanging before and PropertyChanged after a real change, which LINQ to SQL
 * uses for change tracking and bound views use to refresh. LastAccess is a database-generated
 * rowversion used as the concurrency token on updates.
 */
namespace Lorrania.BusinessObjects
{
    using System;
    using System.Data.Linq;
    using System.Data.Linq.Mapping;
    using System.ComponentModel;

    /// <summary>
    /// There are no comments for Lorrania.BusinessObjects.ReportDivisionUser in the schema.
    /// </summary>
    [Table(Name = "dbo.ReportDivisionUser")]

    public class ReportDivisionUser : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
    {


        #region Private Fields

        /// <summary>
        /// Identity key filled by the database; a new object holds 0 here until an insert syncs the
        /// generated value back (AutoSync.OnInsert).
        /// </summary>
        private int _ReportDivisionUserPK;

        private System.Nullable<int> _ReportDivisionFK;

        private System.Nullable<int> _UserFK;

        private Binary _LastAccess;

        /// <summary>
        /// Lazy references to the related rows. Their HasLoadedOrAssignedValue flag decides whether
        /// the matching foreign key may still be set by number.
        /// </summary>
        private EntityRef<ReportDivision> _ReportDivision;

        private EntityRef<User> _User;

        #endregion



        /// <summary>
        /// Constructor
        /// </summary>
        public ReportDivisionUser()
        {
            // A default EntityRef has nothing loaded or assigned, so the foreign key setters
            // accept raw numbers until the related object is read or set.
            _ReportDivision = default(EntityRef<ReportDivision>);
            _User = default(EntityRef<User>);
        }

        /// <summary>
        /// There are no comments for ReportDivisionUserPK in the schema.
        /// </summary>
        [Column(Storage = "_ReportDivisionUserPK", AutoSync = AutoSync.OnInsert, DbType = "Int NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true, UpdateCheck = UpdateCheck.Never)]

        public int ReportDivisionUserPK
        {
            get
            {
                return _ReportDivisionUserPK;
            }
            set
            {
                // Assigning the value already held raises no events.
                if ((_ReportDivisionUserPK != value))
                {

                    this.SendPropertyChanging();
                    this._ReportDivisionUserPK = value;
                    this.SendPropertyChanged("ReportDivisionUserPK");
                }
            }
        }

        /// <summary>
        /// Gets or sets the ReportDivisionFK value.
        /// </summary>
        [Column(Storage = "_ReportDivisionFK", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
        public System.Nullable<int> ReportDivisionFK
        {
            get
            {
                return this._ReportDivisionFK;
            }
            set
            {
                System.Nullable<int> local = this._ReportDivisionFK;
                System.Nullable<int> value2 = value;
                // Counts as a change when either the number or its presence differs. From null to
                // 0, GetValueOrDefault gives 0 on both sides, but HasValue is false versus true,
                // so it is still a change. From 5 to 5 nothing happens and no events fire.
                if ((((System.Nullable<int>) local).GetValueOrDefault() != value2.GetValueOrDefault()) || 
                    local.HasValue != value2.HasValue)
                {
                    // Once the ReportDivision reference is loaded or assigned, a key changed by
                    // number would disagree with it. The exception forces such changes through the
                    // ReportDivision property instead.
                    if (this._ReportDivision.HasLoadedOrAssignedValue)
                    {
                        throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.SendPropertyChanging();
                    this._ReportDivisionFK = value;
                    this.SendPropertyChanged("ReportDivisionFK");
                }
            }
        }

        /// <summary>
        /// Gets or sets the UserFK value.
        /// </summary>
        [Column(Storage = "_UserFK", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
        public System.Nullable<int> UserFK
        {
            get
            {
                return this._UserFK;
            }
            set
            {
                System.Nullable<int> local = this._UserFK;
                System.Nullable<int> value2 = value;
                // Same change test as ReportDivisionFK, including null to 0 being a change.
                if ((((System.Nullable<int>) local).GetValueOrDefault() != value2.GetValueOrDefault()) || 
                    local.HasValue != value2.HasValue)
                {
                    // After User is loaded or assigned, UserFK can only follow it, so a direct
                    // change throws.
                    if (this._User.HasLoadedOrAssignedValue)
                    {
                        throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.SendPropertyChanging();
                    this._UserFK = value;
                    this.SendPropertyChanged("UserFK");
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
                // Binary compares by content, so assigning equal bytes raises no events. The
                // database generates this value and it is read back after every insert and update
                // (AutoSync.Always), so anything set here is replaced after a save.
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
        [Association(Name = "ReportDivision_ReportDivisionUser", Storage = "_ReportDivision", ThisKey = "ReportDivisionFK", OtherKey = "ReportDivisionPK", IsForeignKey = true, DeleteRule = "CASCADE")]
        public ReportDivision ReportDivision
        {
            get
            {
                return this._ReportDivision.Entity;
            }
            set
            {
                ReportDivision local = this._ReportDivision.Entity;
                // Runs on a real change, and also when the reference was never loaded or assigned.
                // Even assigning the current null value therefore marks the reference as assigned,
                // which then locks ReportDivisionFK.
                if (((local != value) 
                            || (this._ReportDivision.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((local != null))
                    {
                        // Cleared before removing from the old parent's set, because that removal
                        // calls ReportDivision.detach_ReportDivisionUsers. That callback sets this
                        // property to null again, and with the field already null and assigned,
                        // the nested call finds no change and returns.
                        this._ReportDivision.Entity = null;
                        local.ReportDivisionUsers.Remove(this);
                    }
                    // Assigned before the Add below. The attach callback that Add triggers sets
                    // this property to value, finds it already there and does not recurse.
                    this._ReportDivision.Entity = value;
                    if ((value != null))
                    {
                        value.ReportDivisionUsers.Add(this);
                        // Copies the parent's key as it is now: a parent with ReportDivisionPK 12
                        // gives ReportDivisionFK 12, and a parent not yet inserted gives 0.
                        this._ReportDivisionFK = value.ReportDivisionPK;
                    }
                    else
                    {
                        this._ReportDivisionFK = default(Nullable<int>);
                    }
                    this.SendPropertyChanged("ReportDivision");
                }
            }
        }

        /// <summary>
        /// BusinessObjects.User
        /// </summary>
        [Association(Name = "User_ReportDivisionUser", Storage = "_User", ThisKey = "UserFK", OtherKey = "UserPK", IsForeignKey = true)]
        public User User
        {
            get
            {
                return this._User.Entity;
            }
            set
            {
                User local = this._User.Entity;
                // Same order as the ReportDivision setter. It clears the reference, unlinks from
                // the old user's ReportDivisionUsers, assigns the new one, links to it, then
                // copies UserPK into UserFK, or clears UserFK when value is null.
                if (((local != value) 
                            || (this._User.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((local != null))
                    {
                        this._User.Entity = null;
                        local.ReportDivisionUsers.Remove(this);
                    }
                    this._User.Entity = value;
                    if ((value != null))
                    {
                        value.ReportDivisionUsers.Add(this);
                        this._UserFK = value.UserPK;
                    }
                    else
                    {
                        this._UserFK = default(Nullable<int>);
                    }
                    this.SendPropertyChanged("User");
                }
            }
        }

        #region INotifyPropertyChanging Members

        /// <summary>
        /// PropertyChanging
        /// </summary>
        public event PropertyChangingEventHandler PropertyChanging;

        /// <summary>
        /// One shared instance for every changing notification, so raising the event allocates
        /// nothing, but the event does not name the property.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

        #endregion

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        /// <summary>
        /// Raised before a field is overwritten, so a tracker can capture the old state.
        /// </summary>
        protected virtual void SendPropertyChanging()
        {
            if ((this.PropertyChanging != null))
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }

        /// <summary>
        /// Raised after the field holds its new value, naming the property that changed.
        /// </summary>
        protected virtual void SendPropertyChanged(string propertyName)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Exposes the identity key as the base class Id. Setting Id goes through
        /// ReportDivisionUserPK and raises the same notifications.
        /// </summary>
        public override int Id
        {
            get
            {
                return ReportDivisionUserPK;
            }
            set
            {
                ReportDivisionUserPK = value;
            }
        }
    
    }
}
