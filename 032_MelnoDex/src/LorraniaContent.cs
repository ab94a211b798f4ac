/*
 * Maps one row of the dbo.LorraniaContent table of the LorraniaDocs database: its key,
 * handed on as Id.
 */
namespace MelnoDex
{
    using System.Data.Linq;
    using System.Data.Linq.Mapping;
    using System.ComponentModel;
    using System;

    /// <summary>
    /// Maps the class to dbo.LorraniaContent; only the identity key column is mapped here.
    /// </summary>
    [global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.LorraniaContent")]
    public class LorraniaContent : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
    {
        /// <summary>
        /// One static args object with an empty name is shared by every PropertyChanging raise in
        /// this type.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

        private int _LorraniaContentPK;

        /// <summary>
        /// Id is a pass-through to LorraniaContentPK, so code that works on the base type can read
        /// and set the key.
        /// </summary>
        public override int Id
        {
            get { return LorraniaContentPK; }
            set { LorraniaContentPK = value; }
        }

        /// <summary>
        /// The database assigns this identity value, and it is copied back after the insert
        /// (AutoSync.OnInsert). Until then the field keeps its default of 0.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LorraniaContentPK", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
        public int LorraniaContentPK
        {
            get
            {
                return this._LorraniaContentPK;
            }
            set
            {
                // Equal values return early, so neither event fires.
                if ((this._LorraniaContentPK != value))
                {
                    this.SendPropertyChanging();
                    this._LorraniaContentPK = value;
                    this.SendPropertyChanged("LorraniaContentPK");
                }
            }
        }

        public event PropertyChangingEventHandler PropertyChanging;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises nothing when no handler is attached.
        /// </summary>
        protected virtual void SendPropertyChanging()
        {
            if ((this.PropertyChanging != null))
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }

        /// <summary>
        /// Receivers get the exact property name, for example "LorraniaContentPK".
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
