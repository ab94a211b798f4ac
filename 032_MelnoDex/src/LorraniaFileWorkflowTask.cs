/*
 * Maps one row of the dbo.LorraniaFileWorkflowTask table of the LorraniaDocs database: its key,
 * handed on as Id.
 */
namespace MelnoDex
{
    using System.Data.Linq;
    using System.Data.Linq.Mapping;
    using System.ComponentModel;
    using System;

    /// <summary>
    /// Maps the class to dbo.LorraniaFileWorkflowTask; the identity key is its single mapped
    /// column.
    /// </summary>
    [global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.LorraniaFileWorkflowTask")]
    public class LorraniaFileWorkflowTask : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
    {
        /// <summary>
        /// Every PropertyChanging raise here shares this instance, whose empty name identifies no
        /// property.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

        private int _LorraniaFileWorkflowTaskPK;

        /// <summary>
        /// Passes Id through to LorraniaFileWorkflowTaskPK, so a write via Id uses the notifying
        /// setter.
        /// </summary>
        public override int Id
        {
            get { return LorraniaFileWorkflowTaskPK; }
            set { LorraniaFileWorkflowTaskPK = value; }
        }

        /// <summary>
        /// The key value comes from the database identity and is synced back after insert, so it
        /// stays 0 on an unsaved task. It is excluded from concurrency checks by UpdateCheck.Never.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LorraniaFileWorkflowTaskPK", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
        public int LorraniaFileWorkflowTaskPK
        {
            get
            {
                return this._LorraniaFileWorkflowTaskPK;
            }
            set
            {
                // Returns without events when the new key equals the current one.
                if ((this._LorraniaFileWorkflowTaskPK != value))
                {
                    // Fired before the assignment so a change tracker can still see the previous
                    // value.
                    this.SendPropertyChanging();
                    this._LorraniaFileWorkflowTaskPK = value;
                    this.SendPropertyChanged("LorraniaFileWorkflowTaskPK");
                }
            }
        }

        public event PropertyChangingEventHandler PropertyChanging;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// A null handler list means there is no one to notify, so nothing happens.
        /// </summary>
        protected virtual void SendPropertyChanging()
        {
            if ((this.PropertyChanging != null))
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }

        /// <summary>
        /// Passes the name of the changed property in a new args object.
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
