/*
 * Maps one row of the dbo.Workflow table of the LorraniaDocs database: its key,
 * handed on as Id.
 */
namespace MelnoDex
{
    using System.Data.Linq;
    using System.Data.Linq.Mapping;
    using System.ComponentModel;
    using System;

    /// <summary>
    /// This attribute tells LINQ to SQL to store Workflow objects in dbo.Workflow, with WorkflowPK
    /// as the single mapped column.
    /// </summary>
    [global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Workflow")]
    public class Workflow : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
    {
        /// <summary>
        /// Shared by every change notice of every Workflow; the empty property name stands for an
        /// unspecified member.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

        private int _WorkflowPK;

        /// <summary>
        /// Id delegates to WorkflowPK in both directions, so code that works through the base type
        /// reaches this key.
        /// </summary>
        public override int Id
        {
            get { return WorkflowPK; }
            set { WorkflowPK = value; }
        }

        /// <summary>
        /// On insert the database generates the key and AutoSync.OnInsert writes it back;
        /// UpdateCheck.Never keeps it out of conflict checks on update.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WorkflowPK", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
        public int WorkflowPK
        {
            get
            {
                return this._WorkflowPK;
            }
            set
            {
                // Only a different key passes, so no events are raised for an unchanged value.
                if ((this._WorkflowPK != value))
                {
                    this.SendPropertyChanging();
                    this._WorkflowPK = value;
                    this.SendPropertyChanged("WorkflowPK");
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
