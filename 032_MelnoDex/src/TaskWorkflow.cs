/*
 * Maps one row of the dbo.TaskWorkflow table of the LorraniaDocs database: its key,
 * handed on as Id.
 */
namespace MelnoDex
{
    using System.Data.Linq;
    using System.Data.Linq.Mapping;
    using System.ComponentModel;
    using System;

    [global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.TaskWorkflow")]
    public class TaskWorkflow : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
    {
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

        private int _TaskWorkflowPK;

        public override int Id
        {
            // Reads and writes pass through TaskWorkflowPK, so assigning Id raises the same two
            // change events as assigning the key itself.
            get { return TaskWorkflowPK; }
            set { TaskWorkflowPK = value; }
        }

        /// <summary>
        /// IsDbGenerated with an IDENTITY column means inserts take the key from the database, and
        /// AutoSync.OnInsert writes that generated number back into the field afterwards.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TaskWorkflowPK", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
        public int TaskWorkflowPK
        {
            get
            {
                return this._TaskWorkflowPK;
            }
            set
            {
                // Assigning the value already held does nothing, so repeated writes of one key
                // never report a change.
                if ((this._TaskWorkflowPK != value))
                {
                    // The old value is still in place when PropertyChanging fires, which lets a
                    // listener such as a LINQ to SQL change tracker copy the original state first.
                    this.SendPropertyChanging();
                    this._TaskWorkflowPK = value;
                    this.SendPropertyChanged("TaskWorkflowPK");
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
