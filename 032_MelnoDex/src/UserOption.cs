/*
 * Maps one row of the dbo.UserOption table of the LorraniaDocs database: its key,
 * handed on as Id.
 */
namespace MelnoDex
{
    using System.Data.Linq;
    using System.Data.Linq.Mapping;
    using System.ComponentModel;
    using System;

    /// <summary>
    /// LINQ to SQL uses this attribute to bind the class to dbo.UserOption; UserOptionPK is the
    /// only column it maps.
    /// </summary>
    [global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.UserOption")]
    public class UserOption : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
    {
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

        private int _UserOptionPK;

        public override int Id
        {
            get { return UserOptionPK; }
            set { UserOptionPK = value; }
        }

        /// <summary>
        /// IDENTITY plus IsDbGenerated: the database picks the key on insert, and AutoSync.OnInsert
        /// refreshes _UserOptionPK with that number once the row is written; a new object holds 0
        /// until then unless set.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UserOptionPK", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
        public int UserOptionPK
        {
            get
            {
                return this._UserOptionPK;
            }
            set
            {
                if ((this._UserOptionPK != value))
                {
                    // Raised while the field still holds the old key, so a listener can snapshot
                    // the original value before it is lost.
                    this.SendPropertyChanging();
                    this._UserOptionPK = value;
                    this.SendPropertyChanged("UserOptionPK");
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
        /// A fresh argument is built per call because it carries the property name, unlike the
        /// shared changing argument.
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
