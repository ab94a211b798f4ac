/*
 * Maps one row of the dbo.LorraniaProject table to an object that LINQ to SQL can load, track and save.
 * Each column property keeps a private backing field, and its setter raises PropertyChanging
 * before a change and PropertyChanged after it, and only when the value really differs. The
 * integer keys CreatedByFK and GroupFK are kept in step with the User and Group references:
 * setting a reference rewrites its key field, and once a reference is loaded or assigned, setting
 * the key directly throws. The folder collection's add and remove callbacks keep each folder's
 * back reference to its project.
 */
namespace MelnoDex
{
    using System.Data.Linq;
    using System.Data.Linq.Mapping;
    using System.Data;
    using System.Collections.Generic;
    using System.Linq.Expressions;
    using System.ComponentModel;
    using System;

    [global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.LorraniaProject")]
    public class LorraniaProject : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
    {
        /// <summary>
        /// One shared instance is passed for every changing event, so a listener never learns which
        /// property is about to change, only that one is.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

        private int _ProjectPK;

        private string _Name;

        private int _CreatedByFK;

        private System.DateTime _CreatedTime;

        private int _GroupFK;

        /// <summary>
        /// Holds the row version stamp that LINQ to SQL uses to detect that the row was changed by
        /// someone else since it was read.
        /// </summary>
        private System.Data.Linq.Binary _LastAccess;

        private bool _StoreFileExternally;

        private string _FileServerIP;

        private string _FileServerPort;

        private bool _MapDriveProject;

        private string _MapDrivePath;

        private EntitySet<LorraniaFolder> _LorraniaFolders;

        private EntityRef<Group> _Group;

        private EntityRef<User> _User;

        /// <summary>
        /// Returns Name, so the result is null until a name has been set or loaded.
        /// </summary>
        public override string ToString()
        {
            return Name;
        }

        /// <summary>
        /// Reads and writes go through ProjectPK, so setting Id raises the same change events as
        /// setting the key.
        /// </summary>
        public override int Id
        {
            get { return ProjectPK; }
            set { ProjectPK = value; }
        }

        /// <summary>
        /// Reads the User reference, which may load the creator's row from the database on first
        /// access if deferred loading is on.
        /// </summary>
        public User GetProjectCreatedUser()
        {
            return User;
        }

        public Group GetGroup()
        {
            return Group;
        }

        public LorraniaProject()
        {
            // The two callbacks run whenever a folder is added to or removed from the set, which
            // is what keeps each folder's LorraniaProject pointing at this project or at nothing.
            _LorraniaFolders = new EntitySet<LorraniaFolder>(attach_LorraniaFolders, detach_LorraniaFolders);
            // A default reference counts as neither loaded nor assigned, so the GroupFK and
            // CreatedByFK setters accept values until the Group or User reference is touched.
            _Group = default(EntityRef<Group>);
            _User = default(EntityRef<User>);
        }

        /// <summary>
        /// The key comes from an identity column, so it stays 0 on a new object until insert, when
        /// AutoSync copies the generated value back.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProjectPK", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
        public int ProjectPK
        {
            get
            {
                return this._ProjectPK;
            }
            set
            {
                // Assigning the same value raises no events, so the object is not marked as
                // changed.
                if ((this._ProjectPK != value))
                {
                    this.SendPropertyChanging();
                    this._ProjectPK = value;
                    this.SendPropertyChanged("ProjectPK");
                }
            }
        }

        /// <summary>
        /// The column holds at most 50 characters and may not be null.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Name", DbType="NVarChar(50) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
        public string Name
        {
            get
            {
                return this._Name;
            }
            set
            {
                if ((this._Name != value))
                {
                    this.SendPropertyChanging();
                    this._Name = value;
                    this.SendPropertyChanged("Name");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CreatedByFK", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
        public int CreatedByFK
        {
            get
            {
                return this._CreatedByFK;
            }
            set
            {
                if ((this._CreatedByFK != value))
                {
                    // Once User is loaded or assigned, the key must be changed through User
                    // instead, or the two would disagree; for example, loading a project and then
                    // setting CreatedByFK to 5 throws.
                    if (this._User.HasLoadedOrAssignedValue)
                    {
                        throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.SendPropertyChanging();
                    this._CreatedByFK = value;
                    this.SendPropertyChanged("CreatedByFK");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CreatedTime", DbType="DateTime NOT NULL", UpdateCheck=UpdateCheck.Never)]
        public System.DateTime CreatedTime
        {
            get
            {
                return this._CreatedTime;
            }
            set
            {
                if ((this._CreatedTime != value))
                {
                    this.SendPropertyChanging();
                    this._CreatedTime = value;
                    this.SendPropertyChanged("CreatedTime");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_GroupFK", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
        public int GroupFK
        {
            get
            {
                return this._GroupFK;
            }
            set
            {
                if ((this._GroupFK != value))
                {
                    // Same rule as CreatedByFK: after Group is loaded or assigned, change the
                    // group through the Group property.
                    if (this._Group.HasLoadedOrAssignedValue)
                    {
                        throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.SendPropertyChanging();
                    this._GroupFK = value;
                    this.SendPropertyChanged("GroupFK");
                }
            }
        }

        /// <summary>
        /// Marked as the version column, so LINQ to SQL checks it when updating or deleting, and
        /// AutoSync refreshes it from the database after every insert and update.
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

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_StoreFileExternally", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
        public bool StoreFileExternally
        {
            get
            {
                return this._StoreFileExternally;
            }
            set
            {
                if ((this._StoreFileExternally != value))
                {
                    this.SendPropertyChanging();
                    this._StoreFileExternally = value;
                    this.SendPropertyChanged("StoreFileExternally");
                }
            }
        }

        /// <summary>
        /// Nullable column, so a project with no file server can leave it empty.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FileServerIP", DbType="NVarChar(200)", UpdateCheck=UpdateCheck.Never)]
        public string FileServerIP
        {
            get
            {
                return this._FileServerIP;
            }
            set
            {
                if ((this._FileServerIP != value))
                {
                    this.SendPropertyChanging();
                    this._FileServerIP = value;
                    this.SendPropertyChanged("FileServerIP");
                }
            }
        }

        /// <summary>
        /// The port is stored as text of up to 200 characters, not as a number.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FileServerPort", DbType="NVarChar(200)", UpdateCheck=UpdateCheck.Never)]
        public string FileServerPort
        {
            get
            {
                return this._FileServerPort;
            }
            set
            {
                if ((this._FileServerPort != value))
                {
                    this.SendPropertyChanging();
                    this._FileServerPort = value;
                    this.SendPropertyChanged("FileServerPort");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MapDriveProject", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
        public bool MapDriveProject
        {
            get
            {
                return this._MapDriveProject;
            }
            set
            {
                if ((this._MapDriveProject != value))
                {
                    this.SendPropertyChanging();
                    this._MapDriveProject = value;
                    this.SendPropertyChanged("MapDriveProject");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MapDrivePath", DbType="NVarChar(500)", UpdateCheck=UpdateCheck.Never)]
        public string MapDrivePath
        {
            get
            {
                return this._MapDrivePath;
            }
            set
            {
                if ((this._MapDrivePath != value))
                {
                    this.SendPropertyChanging();
                    this._MapDrivePath = value;
                    this.SendPropertyChanged("MapDrivePath");
                }
            }
        }

        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="LorraniaProject_LorraniaFolder", Storage="_LorraniaFolders", ThisKey="ProjectPK", OtherKey="ProjectFK")]
        public EntitySet<LorraniaFolder> LorraniaFolders
        {
            get
            {
                return this._LorraniaFolders;
            }
            set
            {
                // Assign replaces the whole contents, so the attach and detach callbacks run for
                // each folder that is added or removed.
                this._LorraniaFolders.Assign(value);
            }
        }

        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="Group_LorraniaProject", Storage="_Group", ThisKey="GroupFK", OtherKey="GroupPK", IsForeignKey=true)]
        public Group Group
        {
            get
            {
                return this._Group.Entity;
            }
            set
            {
                Group previousValue = this._Group.Entity;
                // The second test lets the very first assignment go through even when the value
                // equals the current null entity, so the reference becomes assigned and the key is
                // set.
                if (((previousValue != value) 
                            || (this._Group.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        // The reference is cleared before the old group's list drops this project,
                        // so any code run by that removal sees this project with no group.
                        this._Group.Entity = null;
                        previousValue.LorraniaProjects.Remove(this);
                    }
                    this._Group.Entity = value;
                    if ((value != null))
                    {
                        value.LorraniaProjects.Add(this);
                        // The key is written to the field, not through GroupFK, which would throw
                        // now that the reference is assigned; for example, a group with GroupPK 7
                        // sets GroupFK to 7 and only a "Group" changed event is raised.
                        this._GroupFK = value.GroupPK;
                    }
                    else
                    {
                        // Clearing the group sets the key to 0, which the NOT NULL column accepts
                        // but which points at no group.
                        this._GroupFK = default(int);
                    }
                    this.SendPropertyChanged("Group");
                }
            }
        }

        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="User_LorraniaProject", Storage="_User", ThisKey="CreatedByFK", OtherKey="UserPK", IsForeignKey=true)]
        public User User
        {
            get
            {
                return this._User.Entity;
            }
            set
            {
                // Same steps as the Group setter, applied to the creator and CreatedByFK.
                User previousValue = this._User.Entity;
                if (((previousValue != value) 
                            || (this._User.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        this._User.Entity = null;
                        previousValue.LorraniaProjects.Remove(this);
                    }
                    this._User.Entity = value;
                    if ((value != null))
                    {
                        value.LorraniaProjects.Add(this);
                        // For example, a user with UserPK 12 sets CreatedByFK to 12 without
                        // raising a CreatedByFK event.
                        this._CreatedByFK = value.UserPK;
                    }
                    else
                    {
                        // Clearing the creator sets the key to 0.
                        this._CreatedByFK = default(int);
                    }
                    this.SendPropertyChanged("User");
                }
            }
        }

        public event PropertyChangingEventHandler PropertyChanging;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Virtual, so a subclass can change or add to how the changing event is raised.
        /// </summary>
        protected virtual void SendPropertyChanging()
        {
            if ((this.PropertyChanging != null))
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }

        /// <summary>
        /// A new argument object carries the property name each time, unlike the shared one used
        /// for changing events.
        /// </summary>
        protected virtual void SendPropertyChanged(String propertyName)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Raising PropertyChanging first lets change tracking record this project as modified
        /// before the folder's back reference is moved here.
        /// </summary>
        private void attach_LorraniaFolders(LorraniaFolder entity)
        {
            this.SendPropertyChanging();
            entity.LorraniaProject = this;
        }

        /// <summary>
        /// Removing a folder from the set leaves it with no project.
        /// </summary>
        private void detach_LorraniaFolders(LorraniaFolder entity)
        {
            this.SendPropertyChanging();
            entity.LorraniaProject = null;
        }
    }
}
