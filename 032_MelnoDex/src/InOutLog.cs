/*
 * Maps one row of the dbo.InOutLog table of the LorraniaDocs database: its key,
 * handed on as Id.
 */
namespace MelnoDex
{
    using System.Data.Linq;
    using System.Data.Linq.Mapping;
    using System.ComponentModel;
    using System;

    /// <summary>
    /// LINQ to SQL entity for dbo.InOutLog whose only mapped column is the database-generated key.
    /// </summary>
    [global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.InOutLog")]
    public class InOutLog : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
    {
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

        /// <summary>
        /// Backing field that LINQ to SQL writes directly, as named by Storage, when it loads a
        /// row.
        /// </summary>
        private int _InOutLogPK;

        /// <summary>
        /// Id maps onto InOutLogPK, so either name reads and writes the one key.
        /// </summary>
        public override int Id
        {
            get { return InOutLogPK; }
            set { InOutLogPK = value; }
        }

        /// <summary>
        /// UpdateCheck.Never means this column is not compared when an update checks for
        /// conflicting edits.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_InOutLogPK", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
        public int InOutLogPK
        {
            get
            {
                return this._InOutLogPK;
            }
            set
            {
                // Repeating the current value leaves both events unraised.
                if ((this._InOutLogPK != value))
                {
                    this.SendPropertyChanging();
                    this._InOutLogPK = value;
                    this.SendPropertyChanged("InOutLogPK");
                }
            }
        }

        public event PropertyChangingEventHandler PropertyChanging;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Uses the shared empty-name args whenever a handler is attached.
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
