/*
 * Maps one row of the dbo.ZalteVex table of the LorraniaDocs database: its key,
 * handed on as Id.
 */
namespace MelnoDex
{
    using System.Data.Linq;
    using System.Data.Linq.Mapping;
    using System.ComponentModel;
    using System;

    /// <summary>
    /// LINQ to SQL reads and writes ZalteVex objects as dbo.ZalteVex rows through this attribute;
    /// the key is the only mapped column.
    /// </summary>
    [global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.ZalteVex")]
    public class ZalteVex : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
    {
        /// <summary>
        /// Shared across instances and reused for each PropertyChanging call; its empty name does
        /// not point at a specific member.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

        private int _ZalteVexPK;

        /// <summary>
        /// Id goes through ZalteVexPK both ways, so its changes pass the same equality check and
        /// events.
        /// </summary>
        public override int Id
        {
            get { return ZalteVexPK; }
            set { ZalteVexPK = value; }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ZalteVexPK", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
        public int ZalteVexPK
        {
            get
            {
                return this._ZalteVexPK;
            }
            set
            {
                // Equal values are ignored, so no event fires and the entity does not appear
                // modified.
                if ((this._ZalteVexPK != value))
                {
                    this.SendPropertyChanging();
                    this._ZalteVexPK = value;
                    this.SendPropertyChanged("ZalteVexPK");
                }
            }
        }

        public event PropertyChangingEventHandler PropertyChanging;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Fires before the field changes so a listener can copy the previous key; skipped with no
        /// subscribers.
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
