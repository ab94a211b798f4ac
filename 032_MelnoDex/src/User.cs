/*
 * Maps one row of the dbo.User table of the LorraniaDocs database: its key,
 * handed on as Id.
 */
namespace MelnoDex
{
    using System.Data.Linq;
    using System.Data.Linq.Mapping;
    using System.ComponentModel;
    using System;

    /// <summary>
    /// LINQ to SQL maps this class to dbo.User; besides the identity key it carries five text
    /// columns, a nullable organization key and two associations.
    /// </summary>
    [global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.User")]
    public class User : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
    {
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

        private int _UserPK;

        private string _FirstName;

        private string _LastName;

        private string _Email;

        private string _Phone1;

        private string _SecurityLevel;

        /// <summary>
        /// Holds the raw organization key; it is kept in step with _Organization and is null when
        /// the user has no organization.
        /// </summary>
        private int? _OrganizationFK;

        /// <summary>
        /// Projects whose CreatedByFK equals this user's UserPK; the set calls
        /// attach_LorraniaProjects and detach_LorraniaProjects as members are added and removed.
        /// </summary>
        private EntitySet<LorraniaProject> _LorraniaProjects;

        private EntityRef<Organization> _Organization;

        public override int Id
        {
            get { return UserPK; }
            set { UserPK = value; }
        }

        /// <summary>
        /// Returns the same entity as the Organization getter, so reading it can trigger the same
        /// deferred load.
        /// </summary>
        public Organization GetOrganiaztion()
        {
            return Organization;
        }

        public User()
        {
            // The callbacks passed here keep each project's User reference matching its membership
            // in this set.
            _LorraniaProjects = new EntitySet<LorraniaProject>(attach_LorraniaProjects, detach_LorraniaProjects);
            // A default EntityRef holds no entity and reports no loaded or assigned value until a
            // DataContext loads it or the Organization setter assigns one.
            _Organization = default(EntityRef<Organization>);
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UserPK", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
        public int UserPK
        {
            get
            {
                return this._UserPK;
            }
            set
            {
                if ((this._UserPK != value))
                {
                    this.SendPropertyChanging();
                    this._UserPK = value;
                    this.SendPropertyChanged("UserPK");
                }
            }
        }

        /// <summary>
        /// The DbType has no NOT NULL, so this column and the other text columns accept null;
        /// NVarChar(100) caps the stored length at 100 characters.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FirstName", DbType="NVarChar(100)", UpdateCheck=UpdateCheck.Never)]
        public string FirstName
        {
            get
            {
                return this._FirstName;
            }
            set
            {
                if ((this._FirstName != value))
                {
                    this.SendPropertyChanging();
                    this._FirstName = value;
                    this.SendPropertyChanged("FirstName");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LastName", DbType="NVarChar(100)", UpdateCheck=UpdateCheck.Never)]
        public string LastName
        {
            get
            {
                return this._LastName;
            }
            set
            {
                if ((this._LastName != value))
                {
                    this.SendPropertyChanging();
                    this._LastName = value;
                    this.SendPropertyChanged("LastName");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Email", DbType="NVarChar(255)", UpdateCheck=UpdateCheck.Never)]
        public string Email
        {
            get
            {
                return this._Email;
            }
            set
            {
                if ((this._Email != value))
                {
                    this.SendPropertyChanging();
                    this._Email = value;
                    this.SendPropertyChanged("Email");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Phone1", DbType="NVarChar(50)", UpdateCheck=UpdateCheck.Never)]
        public string Phone1
        {
            get
            {
                return this._Phone1;
            }
            set
            {
                if ((this._Phone1 != value))
                {
                    this.SendPropertyChanging();
                    this._Phone1 = value;
                    this.SendPropertyChanged("Phone1");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SecurityLevel", DbType="NVarChar(50)", UpdateCheck=UpdateCheck.Never)]
        public string SecurityLevel
        {
            get
            {
                return this._SecurityLevel;
            }
            set
            {
                if ((this._SecurityLevel != value))
                {
                    this.SendPropertyChanging();
                    this._SecurityLevel = value;
                    this.SendPropertyChanged("SecurityLevel");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OrganizationFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
        public int? OrganizationFK
        {
            get
            {
                return this._OrganizationFK;
            }
            set
            {
                if ((this._OrganizationFK != value))
                {
                    // Once the Organization reference is loaded or assigned, the key can no longer
                    // be set directly and this throws; change the organization through the
                    // Organization property so that key and reference cannot disagree.
                    if (this._Organization.HasLoadedOrAssignedValue)
                    {
                        throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.SendPropertyChanging();
                    this._OrganizationFK = value;
                    this.SendPropertyChanged("OrganizationFK");
                }
            }
        }

        /// <summary>
        /// ThisKey and OtherKey pair this user's UserPK with LorraniaProject.CreatedByFK; there is
        /// no IsForeignKey, so the key lives on the project side.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="User_LorraniaProject", Storage="_LorraniaProjects", ThisKey="UserPK", OtherKey="CreatedByFK")]
        public EntitySet<LorraniaProject> LorraniaProjects
        {
            get
            {
                return this._LorraniaProjects;
            }
            set
            {
                // Assign replaces the set's contents with the given projects rather than swapping
                // the set object, so the attach and detach callbacks still run.
                this._LorraniaProjects.Assign(value);
            }
        }

        /// <summary>
        /// IsForeignKey marks this side as holding the key: OrganizationFK here refers to
        /// OrganizationPK on the organization row.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="Organization_User", Storage="_Organization", ThisKey="OrganizationFK", OtherKey="OrganizationPK", IsForeignKey=true)]
        public Organization Organization
        {
            get
            {
                return this._Organization.Entity;
            }
            set
            {
                Organization previousValue = this._Organization.Entity;
                // Besides a real change, an assignment also goes through while the reference has
                // never been loaded or assigned, so the first assignment marks it as set even when
                // the value is null.
                if (((previousValue != value) 
                            || (this._Organization.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    this._Organization.Entity = value;
                    if ((value != null))
                    {
                        // The key is copied straight into the field, bypassing the OrganizationFK
                        // setter and its exception; for example, an organization whose
                        // OrganizationPK is 7 leaves OrganizationFK at 7.
                        this._OrganizationFK = value.OrganizationPK;
                    }
                    else
                    {
                        // Clearing the organization also clears the key, so the column becomes
                        // null when changes are saved.
                        this._OrganizationFK = default(int?);
                    }
                    // Only an Organization change is reported; no separate event names
                    // OrganizationFK, though its value changed too.
                    this.SendPropertyChanged("Organization");
                }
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

        private void attach_LorraniaProjects(LorraniaProject entity)
        {
            // The user is reported as changing before the project's User reference is rewritten.
            this.SendPropertyChanging();
            // Adding a project to LorraniaProjects points that project's User at this user.
            entity.User = this;
        }

        private void detach_LorraniaProjects(LorraniaProject entity)
        {
            this.SendPropertyChanging();
            // Removing a project from the set clears its User reference to null.
            entity.User = null;
        }
    }
}
