/*
 * Maps one row of the dbo.ReportType table of the LorraniaDocs database: its key,
 * handed on as Id.
 */
namespace MelnoDex
{
    using System.Data.Linq;
    using System.Data.Linq.Mapping;
    using System.ComponentModel;
    using System;

    /// <summary>
    /// LINQ to SQL maps the class to dbo.ReportType; the key below is its only mapped column.
    /// </summary>
    [global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.ReportType")]
    public class ReportType : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
    {
        /// <summary>
        /// Static, so every ReportType shares one empty-named args object and PropertyChanging
        /// allocates nothing.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

        private int _ReportTypePK;

        /// <summary>
        /// Delegates to ReportTypePK instead of the field, so Id writes also notify listeners.
        /// </summary>
        public override int Id
        {
            get { return ReportTypePK; }
            set { ReportTypePK = value; }
        }

        /// <summary>
        /// IsDbGenerated with AutoSync.OnInsert: after insert the generated identity is written
        /// back into _ReportTypePK; the key never takes part in update checks.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ReportTypePK", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
        public int ReportTypePK
        {
            get
            {
                return this._ReportTypePK;
            }
            set
            {
                // Same-value writes are ignored without notification.
                if ((this._ReportTypePK != value))
                {
                    // Fires before assignment so a tracker can capture the prior value.
                    this.SendPropertyChanging();
                    this._ReportTypePK = value;
                    this.SendPropertyChanged("ReportTypePK");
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
                // Unlike PropertyChanging, each call allocates fresh args carrying the property
                // name.
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
