/*
 * Maps one row of the dbo.LorraniaFileWorkflowGroup table of the LorraniaDocs database: its key,
 * handed on as Id.
 */
namespace MelnoDex
{
    using System.Data.Linq;
    using System.Data.Linq.Mapping;
    using System.ComponentModel;
    using System;

    /// <summary>
    /// Maps the class to dbo.LorraniaFileWorkflowGroup; only the identity key column is mapped.
    /// </summary>
    [global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.LorraniaFileWorkflowGroup")]
    public class LorraniaFileWorkflowGroup : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
    {
        /// <summary>
        /// This one args instance, with an empty property name, is passed to every PropertyChanging
        /// handler of this type.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

        private int _LorraniaFileWorkflowGroupPK;

        /// <summary>
        /// Id is tied to LorraniaFileWorkflowGroupPK, so setting Id raises the key's change events.
        /// </summary>
        public override int Id
        {
            get { return LorraniaFileWorkflowGroupPK; }
            set { LorraniaFileWorkflowGroupPK = value; }
        }

        /// <summary>
        /// The database generates the key on insert and LINQ to SQL copies it back into the field.
        /// Until then it is 0, and UpdateCheck.Never leaves it out of update conflict checks.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LorraniaFileWorkflowGroupPK", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
        public int LorraniaFileWorkflowGroupPK
        {
            get
            {
                return this._LorraniaFileWorkflowGroupPK;
            }
            set
            {
                // Writing the value the key already holds causes no events and no change.
                if ((this._LorraniaFileWorkflowGroupPK != value))
                {
                    // Announced before the write, so the old key is still present when listeners
                    // run.
                    this.SendPropertyChanging();
                    this._LorraniaFileWorkflowGroupPK = value;
                    this.SendPropertyChanged("LorraniaFileWorkflowGroupPK");
                }
            }
        }

        public event PropertyChangingEventHandler PropertyChanging;

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void SendPropertyChanging()
        {
            // Without subscribers, nothing is raised.
            if ((this.PropertyChanging != null))
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }

        /// <summary>
        /// Each call builds new args naming the property that changed.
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
