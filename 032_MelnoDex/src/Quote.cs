/*
 * Maps one row of the dbo.Quote table of the LorraniaDocs database: its key,
 * handed on as Id.
 */
namespace MelnoDex
{
    using System.Data.Linq;
    using System.Data.Linq.Mapping;
    using System.ComponentModel;
    using System;

    /// <summary>
    /// LINQ to SQL entity keyed by an IDENTITY column, raising change notices only when the key
    /// really changes.
    /// </summary>
    [global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Quote")]
    public class Quote : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
    {
        /// <summary>
        /// One empty-name args instance for the whole type, reused by SendPropertyChanging instead
        /// of allocating one per change.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

        private int _QuotePK;

        /// <summary>
        /// Maps Id to QuotePK in both directions, so the base-class key and the column key cannot
        /// diverge.
        /// </summary>
        public override int Id
        {
            get { return QuotePK; }
            set { QuotePK = value; }
        }

        /// <summary>
        /// Storage points LINQ to SQL at _QuotePK when rows are loaded; the value itself is
        /// generated by the database and read back after insert.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_QuotePK", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
        public int QuotePK
        {
            get
            {
                return this._QuotePK;
            }
            set
            {
                if ((this._QuotePK != value))
                {
                    this.SendPropertyChanging();
                    this._QuotePK = value;
                    this.SendPropertyChanged("QuotePK");
                }
            }
        }

        /// <summary>
        /// Changing and changed events from the two implemented interfaces; either may have no
        /// subscribers, which the Send methods check.
        /// </summary>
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
