/*
 * Maps one row of the dbo.Party table of the LorraniaDocs database: its key,
 * handed on as Id.
 */
namespace MelnoDex
{
    using System.Data.Linq;
    using System.Data.Linq.Mapping;
    using System.ComponentModel;
    using System;

    /// <summary>
    /// LINQ to SQL entity exposing only its identity key, with change notification on that key.
    /// </summary>
    [global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Party")]
    public class Party : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
    {
        /// <summary>
        /// Because it is static, every Party instance passes this same empty-name args object on
        /// each PropertyChanging raise.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

        private int _PartyPK;

        /// <summary>
        /// Maps the base-class Id onto PartyPK; both the getter and the setter pass straight
        /// through.
        /// </summary>
        public override int Id
        {
            get { return PartyPK; }
            set { PartyPK = value; }
        }

        /// <summary>
        /// Key values come from the database IDENTITY column; UpdateCheck.Never leaves this column
        /// out of the optimistic concurrency comparison on update.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PartyPK", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
        public int PartyPK
        {
            get
            {
                return this._PartyPK;
            }
            set
            {
                if ((this._PartyPK != value))
                {
                    this.SendPropertyChanging();
                    this._PartyPK = value;
                    // Raised only after _PartyPK holds the new value, with a fresh args object
                    // naming PartyPK.
                    this.SendPropertyChanged("PartyPK");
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
