/*
 * Maps one row of the dbo.LorraniaFileWorkflow table of the LorraniaDocs database: its key,
 * handed on as Id.
 */
namespace MelnoDex
{
    using System.Data.Linq;
    using System.Data.Linq.Mapping;
    using System.ComponentModel;
    using System;

    /// <summary>
    /// Maps the class to dbo.LorraniaFileWorkflow; the identity key is the only column mapped here.
    /// </summary>
    [global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.LorraniaFileWorkflow")]
    public class LorraniaFileWorkflow : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
    {
        /// <summary>
        /// A static, shared args object whose blank name leaves the changing property unnamed for
        /// every listener.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

        private int _LorraniaFileWorkflowPK;

        /// <summary>
        /// Routes Id to LorraniaFileWorkflowPK, so base-type code reads and writes this key and
        /// triggers its notifications.
        /// </summary>
        public override int Id
        {
            get { return LorraniaFileWorkflowPK; }
            set { LorraniaFileWorkflowPK = value; }
        }

        /// <summary>
        /// IsDbGenerated with AutoSync.OnInsert means SQL Server supplies the value on insert and
        /// it is read back, so a new instance shows 0 before submission.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LorraniaFileWorkflowPK", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
        public int LorraniaFileWorkflowPK
        {
            get
            {
                return this._LorraniaFileWorkflowPK;
            }
            set
            {
                // Unchanged values exit early, so neither event is raised.
                if ((this._LorraniaFileWorkflowPK != value))
                {
                    // The changing notice comes first so the pre-change value is still observable.
                    this.SendPropertyChanging();
                    this._LorraniaFileWorkflowPK = value;
                    this.SendPropertyChanged("LorraniaFileWorkflowPK");
                }
            }
        }

        public event PropertyChangingEventHandler PropertyChanging;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Returns silently when no listener exists.
        /// </summary>
        protected virtual void SendPropertyChanging()
        {
            if ((this.PropertyChanging != null))
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }

        /// <summary>
        /// Supplies the property name in a new PropertyChangedEventArgs on every call.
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
