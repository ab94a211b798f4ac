/*
 * Maps one row of the dbo.Group table of the LorraniaDocs database: its key,
 * handed on as Id.
 */
namespace MelnoDex
{
    using System.Data.Linq;
    using System.Data.Linq.Mapping;
    using System.ComponentModel;
    using System;

    /// <summary>
    /// Maps dbo.Group with its identity key and a one-to-many set of LorraniaProject rows joined on
    /// GroupPK equal to GroupFK.
    /// </summary>
    [global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Group")]
    public class Group : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
    {
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

        private int _GroupPK;

        /// <summary>
        /// Collection of projects; its attach and detach callbacks set each project's Group so both
        /// ends of the link agree.
        /// </summary>
        private EntitySet<LorraniaProject> _LorraniaProjects;

        public override int Id
        {
            get { return GroupPK; }
            set { GroupPK = value; }
        }

        public Group()
        {
            // The callbacks are bound here, once per Group; the setter below keeps this set object
            // and only changes its contents, so the binding stays in place.
            _LorraniaProjects = new EntitySet<LorraniaProject>(attach_LorraniaProjects, detach_LorraniaProjects);
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_GroupPK", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
        public int GroupPK
        {
            get
            {
                return this._GroupPK;
            }
            set
            {
                if ((this._GroupPK != value))
                {
                    this.SendPropertyChanging();
                    this._GroupPK = value;
                    this.SendPropertyChanged("GroupPK");
                }
            }
        }

        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="Group_LorraniaProject", Storage="_LorraniaProjects", ThisKey="GroupPK", OtherKey="GroupFK")]
        public EntitySet<LorraniaProject> LorraniaProjects
        {
            get
            {
                return this._LorraniaProjects;
            }
            set
            {
                // Assign copies the given items into the existing set rather than swapping in the
                // passed object.
                this._LorraniaProjects.Assign(value);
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

        /// <summary>
        /// Runs when a project is added to LorraniaProjects; changing is raised on this Group
        /// first, then the project's Group is pointed here.
        /// </summary>
        private void attach_LorraniaProjects(LorraniaProject entity)
        {
            this.SendPropertyChanging();
            entity.Group = this;
        }

        private void detach_LorraniaProjects(LorraniaProject entity)
        {
            this.SendPropertyChanging();
            // Removing a project from the set clears its Group reference.
            entity.Group = null;
        }
    }
}
