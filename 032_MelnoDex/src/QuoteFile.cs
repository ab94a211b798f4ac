/*
 * Maps one row of the dbo.QuoteFile table of the LorraniaDocs database: its key,
 * handed on as Id.
 */
namespace MelnoDex
{
    using System.Data.Linq;
    using System.Data.Linq.Mapping;
    using System.ComponentModel;
    using System;

    /// <summary>
    /// LINQ to SQL entity holding a single generated key; its setter wraps every real change in a
    /// changing notice and a changed notice.
    /// </summary>
    [global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.QuoteFile")]
    public class QuoteFile : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
    {
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

        private int _QuoteFilePK;

        /// <summary>
        /// Reads return QuoteFilePK and writes go to QuoteFilePK's setter, so the same equality
        /// check applies.
        /// </summary>
        public override int Id
        {
            get { return QuoteFilePK; }
            set { QuoteFilePK = value; }
        }

        /// <summary>
        /// The database's IDENTITY column supplies this value, and AutoSync.OnInsert refreshes
        /// _QuoteFilePK after the insert completes.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_QuoteFilePK", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
        public int QuoteFilePK
        {
            get
            {
                return this._QuoteFilePK;
            }
            set
            {
                // Value-equality guard: there are no events and no write when the new key equals
                // the stored one.
                if ((this._QuoteFilePK != value))
                {
                    // Sent while the old key is still stored; then the field is updated, then the
                    // changed notice names QuoteFilePK.
                    this.SendPropertyChanging();
                    this._QuoteFilePK = value;
                    this.SendPropertyChanged("QuoteFilePK");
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
