/*
 * Maps one row of the dbo.QuoteProduct table of the LorraniaDocs database: its key,
 * handed on as Id.
 */
namespace MelnoDex
{
    using System.Data.Linq;
    using System.Data.Linq.Mapping;
    using System.ComponentModel;
    using System;

    [global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.QuoteProduct")]
    public class QuoteProduct : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
    {
        /// <summary>
        /// Shared empty-name args: one object serves every PropertyChanging raise of every
        /// QuoteProduct.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

        private int _QuoteProductPK;

        /// <summary>
        /// Base-class Id backed by QuoteProductPK; for example, setting Id to 20 stores 20 in
        /// _QuoteProductPK and raises both events if the field held another value.
        /// </summary>
        public override int Id
        {
            get { return QuoteProductPK; }
            set { QuoteProductPK = value; }
        }

        /// <summary>
        /// Primary key from an IDENTITY column, not compared during updates because of
        /// UpdateCheck.Never.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_QuoteProductPK", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
        public int QuoteProductPK
        {
            get
            {
                return this._QuoteProductPK;
            }
            set
            {
                if ((this._QuoteProductPK != value))
                {
                    this.SendPropertyChanging();
                    this._QuoteProductPK = value;
                    this.SendPropertyChanged("QuoteProductPK");
                }
            }
        }

        public event PropertyChangingEventHandler PropertyChanging;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Overridable raise method that checks for subscribers first, so a change with no
        /// listeners is silent.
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
