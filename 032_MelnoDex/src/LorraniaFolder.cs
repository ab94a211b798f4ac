/*
 * Maps one row of the dbo.LorraniaFolder table of the LorraniaDocs database: its key,
 * handed on as Id.
 */
namespace MelnoDex
{
    using System.Data.Linq;
    using System.Data.Linq.Mapping;
    using System.ComponentModel;
    using System;

    /// <summary>
    /// Maps the class to dbo.LorraniaFolder. Each folder belongs to exactly one LorraniaProject,
    /// linked in both directions through the project's LorraniaFolders collection.
    /// </summary>
    [global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.LorraniaFolder")]
    public class LorraniaFolder : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
    {
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

        /// <summary>
        /// The key field is named FolderPK rather than following the LorraniaFolderPK pattern; Id
        /// maps to it.
        /// </summary>
        private int _FolderPK;

        /// <summary>
        /// Required key of the owning project, matched against ProjectPK through the association
        /// below.
        /// </summary>
        private int _ProjectFK;

        /// <summary>
        /// Holds the owning project for LINQ to SQL; once it is loaded or assigned, ProjectFK
        /// becomes read-only in practice.
        /// </summary>
        private EntityRef<LorraniaProject> _LorraniaProject;

        /// <summary>
        /// Reads and writes FolderPK, so Id changes raise the key's change events.
        /// </summary>
        public override int Id
        {
            get { return FolderPK; }
            set { FolderPK = value; }
        }

        /// <summary>
        /// Leaves the project reference empty and unassigned, so ProjectFK can still be set
        /// directly until the project is touched.
        /// </summary>
        public LorraniaFolder()
        {
            _LorraniaProject = default(EntityRef<LorraniaProject>);
        }

        /// <summary>
        /// Identity key filled in by the database and copied back on insert; it is 0 until then.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FolderPK", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
        public int FolderPK
        {
            get
            {
                return this._FolderPK;
            }
            set
            {
                if ((this._FolderPK != value))
                {
                    this.SendPropertyChanging();
                    this._FolderPK = value;
                    this.SendPropertyChanged("FolderPK");
                }
            }
        }

        /// <summary>
        /// Int NOT NULL, so a folder with no project assigned holds 0 here rather than null.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProjectFK", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
        public int ProjectFK
        {
            get
            {
                return this._ProjectFK;
            }
            set
            {
                if ((this._ProjectFK != value))
                {
                    // Once the project object has been loaded or assigned, a direct key write
                    // throws, to avoid a key that disagrees with the object. Move a folder by
                    // setting LorraniaProject instead.
                    if (this._LorraniaProject.HasLoadedOrAssignedValue)
                    {
                        throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.SendPropertyChanging();
                    this._ProjectFK = value;
                    this.SendPropertyChanged("ProjectFK");
                }
            }
        }

        /// <summary>
        /// IsForeignKey=true places the key on the folder side: ProjectFK here matches ProjectPK on
        /// the project.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="LorraniaProject_LorraniaFolder", Storage="_LorraniaProject", ThisKey="ProjectFK", OtherKey="ProjectPK", IsForeignKey=true)]
        public LorraniaProject LorraniaProject
        {
            get
            {
                return this._LorraniaProject.Entity;
            }
            set
            {
                LorraniaProject previousValue = this._LorraniaProject.Entity;
                // Runs on a real change, and also on the first assignment even when the value is
                // null, so the reference ends up marked as assigned.
                if (((previousValue != value) 
                            || (this._LorraniaProject.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    // The folder is detached from the old project's collection before it joins a
                    // new one, so it never sits in two projects' LorraniaFolders at once.
                    if ((previousValue != null))
                    {
                        // The reference is cleared before Remove runs, so anything reached from
                        // the collection during the removal already sees the folder without a
                        // project.
                        this._LorraniaProject.Entity = null;
                        previousValue.LorraniaFolders.Remove(this);
                    }
                    // The new project is stored before the folder is added to its collection, so
                    // the two sides agree when Add runs.
                    this._LorraniaProject.Entity = value;
                    if ((value != null))
                    {
                        // Example: moving a folder from project 3 to project 5 removes it from
                        // project 3's LorraniaFolders, adds it to project 5's, and sets _ProjectFK
                        // to 5.
                        value.LorraniaFolders.Add(this);
                        this._ProjectFK = value.ProjectPK;
                    }
                    else
                    {
                        // Clearing the project resets the key to 0, because the column cannot hold
                        // null.
                        this._ProjectFK = default(int);
                    }
                    // Only "LorraniaProject" is announced; the direct write to _ProjectFK raises
                    // no "ProjectFK" event.
                    this.SendPropertyChanged("LorraniaProject");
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
    }
}
