/*
 * Maps one row of the dbo.WorkflowGroup table of the LorraniaDocs database: its key,
 * handed on as Id.
 */
namespace MelnoDex
{
    using System.Data.Linq;
    using System.Data.Linq.Mapping;
    using System.ComponentModel;
    using System;

    /// <summary>
    /// The TableAttribute makes WorkflowGroup the LINQ to SQL mapping for dbo.WorkflowGroup,
    /// holding just the database-generated identity key.
    /// </summary>
    [global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.WorkflowGroup")]
    public class WorkflowGroup : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
    {
        /// <summary>
        /// One argument for all instances; an empty property name signals a change without naming
        /// the member.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

        private int _WorkflowGroupPK;

        /// <summary>
        /// Get and set both route through WorkflowGroupPK, so assigning Id fires the key's change
        /// events when the value differs.
        /// </summary>
        public override int Id
        {
            get { return WorkflowGroupPK; }
            set { WorkflowGroupPK = value; }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WorkflowGroupPK", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
        public int WorkflowGroupPK
        {
            get
            {
                return this._WorkflowGroupPK;
            }
            set
            {
                // If the new key equals the stored one, the setter returns without touching the
                // field or raising events.
                if ((this._WorkflowGroupPK != value))
                {
                    this.SendPropertyChanging();
                    this._WorkflowGroupPK = value;
                    this.SendPropertyChanged("WorkflowGroupPK");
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
        /// A new PropertyChangedEventArgs is made per call because each carries its own name, here
        /// WorkflowGroupPK.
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
