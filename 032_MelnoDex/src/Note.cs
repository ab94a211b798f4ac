/*
 * Maps one row of the dbo.Note table of the LorraniaDocs database: its key,
 * handed on as Id.
 */
namespace MelnoDex
{
    using System.Data.Linq;
    using System.Data.Linq.Mapping;
    using System.ComponentModel;
    using System;

    /// <summary>
    /// LINQ to SQL entity whose setter raises PropertyChanging before, and PropertyChanged after,
    /// each real change to the mapped key.
    /// </summary>
    [global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Note")]
    public class Note : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
    {
        /// <summary>
        /// One static args object with an empty property name, shared by all instances and reused
        /// for every PropertyChanging raise.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

        private int _NotePK;

        /// <summary>
        /// Reads and writes go through NotePK, so setting Id passes the same equality guard and
        /// raises the same notifications.
        /// </summary>
        public override int Id
        {
            get { return NotePK; }
            set { NotePK = value; }
        }

        /// <summary>
        /// The database fills this IDENTITY key on insert, and AutoSync.OnInsert copies it back
        /// into _NotePK; Storage lets rows load straight into the field, bypassing the setter.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NotePK", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
        public int NotePK
        {
            get
            {
                return this._NotePK;
            }
            set
            {
                // Assigning the current value, for example 7 over 7, returns without raising
                // either event.
                if ((this._NotePK != value))
                {
                    this.SendPropertyChanging();
                    this._NotePK = value;
                    this.SendPropertyChanged("NotePK");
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
