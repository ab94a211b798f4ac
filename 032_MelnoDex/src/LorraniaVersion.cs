/*
 * Maps one row of the dbo.LorraniaVersion table of the LorraniaDocs database: its key,
 * handed on as Id.
 */
namespace MelnoDex
{
    using System.Data.Linq;
    using System.Data.Linq.Mapping;
    using System.ComponentModel;
    using System;

    /// <summary>
    /// Maps the class to dbo.LorraniaVersion. LorraniaFile points at a row here through its
    /// CurrentVersionFK, which matches LorraniaVersionPK.
    /// </summary>
    [global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.LorraniaVersion")]
    public class LorraniaVersion : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
    {
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

        private int _LorraniaVersionPK;

        /// <summary>
        /// Nullable version number, so a version row may carry no number.
        /// </summary>
        private decimal? _VersionNumber;

        /// <summary>
        /// Exposes LorraniaVersionPK as the base type's Id, reading and writing through the key
        /// property.
        /// </summary>
        public override int Id
        {
            get { return LorraniaVersionPK; }
            set { LorraniaVersionPK = value; }
        }

        /// <summary>
        /// Identity key generated by the database and copied back after insert; it reads 0 until
        /// the row is saved. This is the value LorraniaFile stores as its current-version key.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LorraniaVersionPK", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
        public int LorraniaVersionPK
        {
            get
            {
                return this._LorraniaVersionPK;
            }
            set
            {
                if ((this._LorraniaVersionPK != value))
                {
                    this.SendPropertyChanging();
                    this._LorraniaVersionPK = value;
                    this.SendPropertyChanged("LorraniaVersionPK");
                }
            }
        }

        /// <summary>
        /// Decimal(18,2) holds up to 18 digits, two of them after the point, for example 12.50.
        /// Null is allowed.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_VersionNumber", DbType="Decimal(18,2)", UpdateCheck=UpdateCheck.Never)]
        public decimal? VersionNumber
        {
            get
            {
                return this._VersionNumber;
            }
            set
            {
                // The nullable comparison treats null and null as equal and null and 0 as
                // different, so clearing a value of 0 to null raises events.
                if ((this._VersionNumber != value))
                {
                    this.SendPropertyChanging();
                    this._VersionNumber = value;
                    this.SendPropertyChanged("VersionNumber");
                }
            }
        }

        public event PropertyChangingEventHandler PropertyChanging;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Skips raising when no handler is attached.
        /// </summary>
        protected virtual void SendPropertyChanging()
        {
            if ((this.PropertyChanging != null))
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }

        /// <summary>
        /// Creates new args naming the changed property, for example "VersionNumber".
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
