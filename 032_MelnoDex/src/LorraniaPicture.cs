/*
 * Maps one row of the dbo.LorraniaPicture table of the LorraniaDocs database: its key,
 * handed on as Id.
 */
namespace MelnoDex
{
    using System.Data.Linq;
    using System.Data.Linq.Mapping;
    using System.ComponentModel;
    using System;

    /// <summary>
    /// Maps the class to dbo.LorraniaPicture; the identity key is the only mapped column.
    /// </summary>
    [global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.LorraniaPicture")]
    public class LorraniaPicture : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
    {
        /// <summary>
        /// One static args object with a blank name is shared by all changing notices of this type.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

        private int _LorraniaPicturePK;

        /// <summary>
        /// Id mirrors LorraniaPicturePK, so setting Id goes through the notifying key setter.
        /// </summary>
        public override int Id
        {
            get { return LorraniaPicturePK; }
            set { LorraniaPicturePK = value; }
        }

        /// <summary>
        /// The database assigns this identity on insert and AutoSync.OnInsert copies it into the
        /// field; before that it is 0.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LorraniaPicturePK", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
        public int LorraniaPicturePK
        {
            get
            {
                return this._LorraniaPicturePK;
            }
            set
            {
                // A value equal to the current key changes nothing and raises no events.
                if ((this._LorraniaPicturePK != value))
                {
                    this.SendPropertyChanging();
                    this._LorraniaPicturePK = value;
                    this.SendPropertyChanged("LorraniaPicturePK");
                }
            }
        }

        public event PropertyChangingEventHandler PropertyChanging;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Nothing is raised if no handler has subscribed.
        /// </summary>
        protected virtual void SendPropertyChanging()
        {
            if ((this.PropertyChanging != null))
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }

        /// <summary>
        /// Gives receivers the name of the changed property in a new args instance.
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
