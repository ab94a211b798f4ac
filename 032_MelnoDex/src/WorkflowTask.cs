/*
 * Maps one row of the dbo.WorkflowTask table of the LorraniaDocs database: its key,
 * handed on as Id.
 */
namespace MelnoDex
{
    using System.Data.Linq;
    using System.Data.Linq.Mapping;
    using System.ComponentModel;
    using System;

    /// <summary>
    /// Bound by LINQ to SQL to dbo.WorkflowTask; the mapping covers only the identity key.
    /// </summary>
    [global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.WorkflowTask")]
    public class WorkflowTask : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
    {
        /// <summary>
        /// Every PropertyChanging event of this type passes this one argument, whose empty name
        /// marks a change to an unnamed member.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

        private int _WorkflowTaskPK;

        public override int Id
        {
            get { return WorkflowTaskPK; }
            set { WorkflowTaskPK = value; }
        }

        /// <summary>
        /// The database generates the key on insert; AutoSync.OnInsert copies it into
        /// _WorkflowTaskPK afterwards, and UpdateCheck.Never leaves it out of update conflict
        /// checks.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WorkflowTaskPK", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
        public int WorkflowTaskPK
        {
            get
            {
                return this._WorkflowTaskPK;
            }
            set
            {
                if ((this._WorkflowTaskPK != value))
                {
                    // Sent while the old key is still in place, so a change tracker can record the
                    // original before the write.
                    this.SendPropertyChanging();
                    this._WorkflowTaskPK = value;
                    this.SendPropertyChanged("WorkflowTaskPK");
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

        /// <summary>
        /// Runs after the write, naming WorkflowTaskPK to any subscriber; with none attached,
        /// nothing is raised.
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
