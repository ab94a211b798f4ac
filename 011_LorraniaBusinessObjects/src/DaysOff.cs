/*
 * Maps a row of dbo.DaysOff, which holds a named one-off or yearly day off with optional credit
 * hours, and its set of division links. The EntitySet's attach and detach hooks point each
 * DaysOffDivision's reference at this record or clear it, which keeps both sides of the
 * association consistent. IsOffDay scans every stored day off to decide whether a date is free. A
 * second, observable list of links, together with a list of deleted ones, lets a caller edit links
 * and later see which stored rows were taken out.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.ComponentModel;


namespace Lorrania.BusinessObjects
{
    [global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.DaysOff")]
	public class DaysOff : global::Lorrania.BusinessObjects.BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{	
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _DaysOffPK;
		
		private string _Name;
		
		private System.DateTime _Date;
		
		private bool _Yearly;
		
		private System.Nullable<double> _CreditHours;
		
		private string _Comment;
		
		private System.Data.Linq.Binary _LastAccess;

		private EntitySet<DaysOffDivision> _DaysOffDivisions;

        public DaysOff()
		{
			// The hooks run whenever a link enters or leaves the set, so a link added through the
			// collection gets its DaysOff reference and key set.
			this._DaysOffDivisions = new EntitySet<DaysOffDivision>(new Action<DaysOffDivision>(this.attach_DaysOffDivisions), new Action<DaysOffDivision>(this.detach_DaysOffDivisions));
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DaysOffPK", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
		public int DaysOffPK
		{
			get
			{
				return this._DaysOffPK;
			}
			set
			{
				if ((this._DaysOffPK != value))
				{
					this.SendPropertyChanging();
					this._DaysOffPK = value;
					this.SendPropertyChanged("DaysOffPK");
				}
			}
		}
		
		/// <summary>
		/// Required column of at most 50 characters.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Name", DbType="NVarChar(50) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
		public string Name
		{
			get
			{
				return this._Name;
			}
			set
			{
				if ((this._Name != value))
				{
					this.SendPropertyChanging();
					this._Name = value;
					this.SendPropertyChanged("Name");
				}
			}
		}
		
		/// <summary>
		/// For a yearly entry only the day and month of this value count, and for a one-off entry
		/// the whole calendar date counts; IsOffDay ignores the time of day in both cases.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Date", DbType="DateTime NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public System.DateTime Date
		{
			get
			{
				return this._Date;
			}
			set
			{
				if ((this._Date != value))
				{
					this.SendPropertyChanging();
					this._Date = value;
					this.SendPropertyChanged("Date");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Yearly", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool Yearly
		{
			get
			{
				return this._Yearly;
			}
			set
			{
				if ((this._Yearly != value))
				{
					this.SendPropertyChanging();
					this._Yearly = value;
					this.SendPropertyChanged("Yearly");
				}
			}
		}
		
		/// <summary>
		/// Nullable, so a day off may carry no credit hours.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CreditHours", DbType="Float", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<double> CreditHours
		{
			get
			{
				return this._CreditHours;
			}
			set
			{
				if ((this._CreditHours != value))
				{
					this.SendPropertyChanging();
					this._CreditHours = value;
					this.SendPropertyChanged("CreditHours");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Comment", DbType="NVarChar(MAX)", UpdateCheck=UpdateCheck.Never)]
		public string Comment
		{
			get
			{
				return this._Comment;
			}
			set
			{
				if ((this._Comment != value))
				{
					this.SendPropertyChanging();
					this._Comment = value;
					this.SendPropertyChanged("Comment");
				}
			}
		}
		
		/// <summary>
		/// Concurrency token, refreshed from the database after each insert and update.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LastAccess", AutoSync=AutoSync.Always, DbType="rowversion", IsDbGenerated=true, IsVersion=true, UpdateCheck=UpdateCheck.Never)]
		public System.Data.Linq.Binary LastAccess
		{
			get
			{
				return this._LastAccess;
			}
			set
			{
				if ((this._LastAccess != value))
				{
					this.SendPropertyChanging();
					this._LastAccess = value;
					this.SendPropertyChanged("LastAccess");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="DaysOff_DaysOffDivision", Storage="_DaysOffDivisions", ThisKey="DaysOffPK", OtherKey="DaysOffFK")]
		public EntitySet<DaysOffDivision> DaysOffDivisions
		{
			get
			{
				return this._DaysOffDivisions;
			}
			set
			{
				// Assign replaces the set's contents with the given links, firing the detach hook
				// for links that leave and the attach hook for links that enter.
				this._DaysOffDivisions.Assign(value);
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

		/// <summary>
		/// The EntitySet calls this when a link is added; setting the link's DaysOff makes the link
		/// copy this record's key into DaysOffFK.
		/// </summary>
		private void attach_DaysOffDivisions(DaysOffDivision entity)
		{
			this.SendPropertyChanging();
			entity.DaysOff = this;
		}
		
		/// <summary>
		/// Called on removal; clearing the reference also nulls the link's DaysOffFK.
		/// </summary>
		private void detach_DaysOffDivisions(DaysOffDivision entity)
		{
			this.SendPropertyChanging();
			entity.DaysOff = null;
		}

        #region Implementation
        public override int Id
        {
            // The getter reads the field directly, while the setter goes through DaysOffPK so that
            // change notices still fire.
            get { return _DaysOffPK; }
            set { DaysOffPK = value; }
        }

        /// <summary>
        /// Opens a new data context, walks every DaysOff row and returns true on the first match. A
        /// yearly entry matches the same day and month in any year, whatever year it was stored
        /// with. A one-off entry matches only its own calendar date. With no rows, the result is
        /// false.
        /// </summary>
        public static bool IsOffDay(DateTime dt)
        {
            LorraniaDataContext dal = new LorraniaDataContext();

            foreach (DaysOff dayOff in dal.DaysOffs)
            {
                DateTime date = dayOff.Date;
                if (dayOff.Yearly)
                {
                    if (dt.Day == date.Day && dt.Month == date.Month)
                        return true;
                }
                else
                {
                    if (dt.Date == date.Date)
                        return true;
                }
            }

            return false;
        }
        #endregion

        #region Extension
        /// <summary>
        /// Working copy of the links that a caller edits; it is kept apart from DaysOffDivisions,
        /// which LINQ to SQL tracks.
        /// </summary>
        private ObservableCollection<DaysOffDivision> _daysOffDivisionList = new ObservableCollection<DaysOffDivision>();
        public ObservableCollection<DaysOffDivision> DaysOffDivisionList
        {
            get { return _daysOffDivisionList; }
            set
            {
                // Setting a new list starts a fresh, empty deleted list, so deletions recorded
                // against the previous list are dropped; setting null makes the deleted list null
                // too.
                _daysOffDivisionList = value;
                if (_daysOffDivisionList != null)
                    _deletedDaysOffDivisionList = new ObservableCollection<DaysOffDivision>();
                else
                    _deletedDaysOffDivisionList = null;
            }
        }
        /// <summary>
        /// Holds links taken out through DeleteDaysOffDivision, so a caller can still reach stored
        /// rows that were removed from the working list.
        /// </summary>
        private ObservableCollection<DaysOffDivision> _deletedDaysOffDivisionList = new ObservableCollection<DaysOffDivision>();
        public ObservableCollection<DaysOffDivision> DeletedDaysOffDivisionList
        {
            get { return _deletedDaysOffDivisionList; }
        }

        public void AddDaysOffDivision(DaysOffDivision daysOffDivision)
        {
            this.DaysOffDivisionList.Add(daysOffDivision);
        }

        /// <summary>
        /// The old link must be in the list, because otherwise IndexOf gives -1 and RemoveAt
        /// throws. The new link takes the same position, so replacing item 2 of 4 leaves the new
        /// link at index 2.
        /// </summary>
        public void ReplaceDaysOffDivision(DaysOffDivision oldDaysOffDivision, DaysOffDivision newDaysOffDivision)
        {
            int index = this.DaysOffDivisionList.IndexOf(oldDaysOffDivision);
            this.DaysOffDivisionList.RemoveAt(index);

            // A link with Id 0 was never inserted, so it is also dropped from the tracked set. A
            // stored link stays there and is not added to the deleted list.
            if (oldDaysOffDivision.Id == 0 && this.DaysOffDivisions != null)
                this.DaysOffDivisions.Remove(oldDaysOffDivision);

            this.DaysOffDivisionList.Insert(index, newDaysOffDivision);
        }

        public void DeleteDaysOffDivision(DaysOffDivision daysOffDivision)
        {
            // The link is recorded as deleted even if it was never stored, and only then removed
            // from the working list.
            this.DeletedDaysOffDivisionList.Add(daysOffDivision);

            this.DaysOffDivisionList.Remove(daysOffDivision);

            // Only an unsaved link with Id 0 is pulled from the tracked set, which detaches it
            // from this day off. A stored link remains there and is known as removed only through
            // DeletedDaysOffDivisionList.
            if (daysOffDivision.Id == 0 && this.DaysOffDivisions != null)
                this.DaysOffDivisions.Remove(daysOffDivision);
        }
        #endregion
    }
}
