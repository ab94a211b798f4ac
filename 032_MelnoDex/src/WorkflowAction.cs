/*
 * Maps one row of the dbo.WorkflowAction table of the LorraniaDocs database: its key,
 * handed on as Id.
 */
namespace MelnoDex
{
    using System.Data.Linq;
    using System.Data.Linq.Mapping;
    using System.ComponentModel;
    using System;

    /// <summary>
    /// LINQ to SQL maps WorkflowAction to dbo.WorkflowAction through this attribute, the identity
    /// key being the only column.
    /// </summary>
    [global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.WorkflowAction")]
    public class WorkflowAction : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
    {
        /// <summary>
        /// Created once for the type and handed to every PropertyChanging listener; its empty name
        /// identifies no single property.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

        private int _WorkflowActionPK;

        public override int Id
        {
            get { return WorkflowActionPK; }
            set { WorkflowActionPK = value; }
        }

        /// <summary>
        /// DbType declares an Int NOT NULL IDENTITY key, so the value comes from the database;
        /// AutoSync.OnInsert reloads it into the field when the row is inserted.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WorkflowActionPK", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
        public int WorkflowActionPK
        {
            get
            {
                return this._WorkflowActionPK;
            }
            set
            {
                if ((this._WorkflowActionPK != value))
                {
                    // The notice precedes the write, giving a change tracker the chance to keep
                    // the old key.
                    this.SendPropertyChanging();
                    this._WorkflowActionPK = value;
                    this.SendPropertyChanged("WorkflowActionPK");
                }
            }
        }

        public event PropertyChangingEventHandler PropertyChanging;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Does nothing when no handler is attached; otherwise each handler receives the shared
        /// empty-named argument.
        /// </summary>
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
