/*
 * Maps one row of the dbo.ReportGroup table of the LorraniaDocs database: its key,
 * handed on as Id.
 */
namespace MelnoDex
{
    using System.Data.Linq;
    using System.Data.Linq.Mapping;
    using System.ComponentModel;
    using System;

    /// <summary>
    /// Maps the class to dbo.ReportGroup for LINQ to SQL; the key below is its only mapped column,
    /// so only the key is read and written.
    /// </summary>
    [global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.ReportGroup")]
    public class ReportGroup : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
    {
        /// <summary>
        /// A single static args object with an empty property name is shared by every instance, so
        /// raising PropertyChanging allocates nothing.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

        private int _ReportGroupPK;

        /// <summary>
        /// Routes through ReportGroupPK rather than the field, so setting Id raises the same change
        /// events.
        /// </summary>
        public override int Id
        {
            get { return ReportGroupPK; }
            set { ReportGroupPK = value; }
        }

        /// <summary>
        /// The database assigns the identity on insert and AutoSync reads it back through the
        /// Storage field; UpdateCheck.Never keeps the key out of concurrency checks.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ReportGroupPK", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
        public int ReportGroupPK
        {
            get
            {
                return this._ReportGroupPK;
            }
            set
            {
                // Assigning an equal value raises no events.
                if ((this._ReportGroupPK != value))
                {
                    // Raised before the field changes, so listeners see the old value first.
                    this.SendPropertyChanging();
                    this._ReportGroupPK = value;
                    this.SendPropertyChanged("ReportGroupPK");
                }
            }
        }

        public event PropertyChangingEventHandler PropertyChanging;

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void SendPropertyChanging()
        {
            if ((this.PropertyChanging != null))
            {
                // Reports no property name.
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
