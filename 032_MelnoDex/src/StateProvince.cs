/*
 * Maps one row of the dbo.StateProvince table of the LorraniaDocs database: its key,
 * handed on as Id.
 */
namespace MelnoDex
{
    using System.Data.Linq;
    using System.Data.Linq.Mapping;
    using System.ComponentModel;
    using System;

    /// <summary>
    /// LINQ to SQL entity exposing its database-generated key, with notification before and after
    /// each change to it.
    /// </summary>
    [global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.StateProvince")]
    public class StateProvince : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
    {
        /// <summary>
        /// Reused static args whose empty property name is passed on every changing notice from any
        /// instance.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

        private int _StateProvincePK;

        /// <summary>
        /// Reads and writes ReportDivision-style through StateProvincePK, so both names always
        /// share _StateProvincePK.
        /// </summary>
        public override int Id
        {
            get { return StateProvincePK; }
            set { StateProvincePK = value; }
        }

        /// <summary>
        /// Storage makes LINQ to SQL load rows into _StateProvincePK directly; the key is generated
        /// by the database and read back after insert.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_StateProvincePK", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
        public int StateProvincePK
        {
            get
            {
                return this._StateProvincePK;
            }
            set
            {
                // Compares old and new keys first; only when they differ are both events raised
                // and the field set.
                if ((this._StateProvincePK != value))
                {
                    this.SendPropertyChanging();
                    this._StateProvincePK = value;
                    this.SendPropertyChanged("StateProvincePK");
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

        /// <summary>
        /// Each call allocates args naming the property; the null check makes raising harmless when
        /// no one listens.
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
