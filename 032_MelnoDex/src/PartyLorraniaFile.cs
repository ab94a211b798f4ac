/*
 * Maps one row of the dbo.PartyLorraniaFile table of the LorraniaDocs database: its key,
 * handed on as Id.
 */
namespace MelnoDex
{
    using System.Data.Linq;
    using System.Data.Linq.Mapping;
    using System.ComponentModel;
    using System;

    /// <summary>
    /// LINQ to SQL entity mapping only its key, and announcing changes to that key through
    /// INotifyPropertyChanging and INotifyPropertyChanged.
    /// </summary>
    [global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.PartyLorraniaFile")]
    public class PartyLorraniaFile : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
    {
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

        private int _PartyLorraniaFilePK;

        /// <summary>
        /// Setting Id to 12 sets PartyLorraniaFilePK to 12, raising the two events unless the key
        /// was already 12.
        /// </summary>
        public override int Id
        {
            get { return PartyLorraniaFilePK; }
            set { PartyLorraniaFilePK = value; }
        }

        /// <summary>
        /// Storage names the backing field, so LINQ to SQL writes _PartyLorraniaFilePK directly
        /// when loading rows, and no events fire then.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PartyLorraniaFilePK", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
        public int PartyLorraniaFilePK
        {
            get
            {
                return this._PartyLorraniaFilePK;
            }
            set
            {
                if ((this._PartyLorraniaFilePK != value))
                {
                    this.SendPropertyChanging();
                    this._PartyLorraniaFilePK = value;
                    this.SendPropertyChanged("PartyLorraniaFilePK");
                }
            }
        }

        public event PropertyChangingEventHandler PropertyChanging;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Protected and virtual so a subclass can change how the changing notice is raised; it
        /// does nothing when no handler is attached.
        /// </summary>
        protected virtual void SendPropertyChanging()
        {
            if ((this.PropertyChanging != null))
            {
                // Passes the shared empty-name args, so handlers cannot tell from them which
                // property is about to change.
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
