/*
 * Maps one row of the dbo.Report table of the LorraniaDocs database: its key,
 * handed on as Id.
 */
namespace MelnoDex
{
    using System.Data.Linq;
    using System.Data.Linq.Mapping;
    using System.ComponentModel;
    using System;

    /// <summary>
    /// LINQ to SQL entity mapped only by its IDENTITY key, with events around each change to that
    /// key.
    /// </summary>
    [global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Report")]
    public class Report : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
    {
        /// <summary>
        /// Static empty-name args shared across instances and reused by each changing notice.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

        private int _ReportPK;

        /// <summary>
        /// Gives the base type access to ReportPK under the Id name; the setter path is ReportPK's
        /// own.
        /// </summary>
        public override int Id
        {
            get { return ReportPK; }
            set { ReportPK = value; }
        }

        /// <summary>
        /// The database generates the value on insert and it is copied back afterwards;
        /// UpdateCheck.Never keeps it out of update concurrency checks.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ReportPK", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
        public int ReportPK
        {
            get
            {
                return this._ReportPK;
            }
            set
            {
                if ((this._ReportPK != value))
                {
                    // Order matters: changing is raised before the write and changed after it, so
                    // listeners see the old value, then the new one.
                    this.SendPropertyChanging();
                    this._ReportPK = value;
                    this.SendPropertyChanged("ReportPK");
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
