/*
 * Maps one row of the dbo.ReportDivision table of the LorraniaDocs database: its key,
 * handed on as Id.
 */
namespace MelnoDex
{
    using System.Data.Linq;
    using System.Data.Linq.Mapping;
    using System.ComponentModel;
    using System;

    /// <summary>
    /// LINQ to SQL entity mapping one generated key, with change events raised around each edit to
    /// it.
    /// </summary>
    [global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.ReportDivision")]
    public class ReportDivision : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
    {
        /// <summary>
        /// A single args object with an empty name, shared by every instance for the changing
        /// notice.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

        private int _ReportDivisionPK;

        /// <summary>
        /// Forwards to ReportDivisionPK, so a write to Id is checked and announced exactly as a
        /// write to the key is.
        /// </summary>
        public override int Id
        {
            get { return ReportDivisionPK; }
            set { ReportDivisionPK = value; }
        }

        /// <summary>
        /// IDENTITY column: the server picks the key on insert and AutoSync.OnInsert stores it in
        /// _ReportDivisionPK; the column is excluded from update checks.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ReportDivisionPK", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
        public int ReportDivisionPK
        {
            get
            {
                return this._ReportDivisionPK;
            }
            set
            {
                // Writing 9 when the key is already 9 skips the block, so neither event fires.
                if ((this._ReportDivisionPK != value))
                {
                    this.SendPropertyChanging();
                    this._ReportDivisionPK = value;
                    this.SendPropertyChanged("ReportDivisionPK");
                }
            }
        }

        public event PropertyChangingEventHandler PropertyChanging;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises the shared empty-name notice if any handler is attached; otherwise it returns
        /// without effect.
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
