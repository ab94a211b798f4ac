/*
 * Maps one row of dbo.MRP for LINQ to SQL and raises PropertyChanging and PropertyChanged around
 * each column or association change. The Division reference is kept in step with DivisionFK and
 * with the division's MRPs collection, and the MRPDetails EntitySet sets or clears each detail's
 * MRP back-reference through its callbacks. MRPDetailList is a separate observable working list.
 * AddMRPDetail, ReplaceMRPDetail and DeleteMRPDetail edit it, and DeletedMRPDetailList collects
 * removed details for a caller to process.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data.Linq.Mapping;
using CysaVio;
using System.Data.Linq;

namespace Lorrania.BusinessObjects
{
    [Table(Name = "dbo.MRP")]
    public class MRP : BusinessEntityBase, System.ComponentModel.INotifyPropertyChanging, System.ComponentModel.INotifyPropertyChanged
    {

        private int _MRPPK;
        private System.Nullable<int> _DivisionFK;
        private string _MRPDescription;
        private System.Nullable<System.DateTime> _MRPLastRunTime;
        private System.Data.Linq.Binary _LastAccess;
        private EntitySet<MRPDetail> _MRPDetails;
        private EntityRef<Division> _Division;

        public MRP()
        {
            this._MRPDetails = new EntitySet<MRPDetail>(new Action<MRPDetail>(this.attach_MRPDetails), new Action<MRPDetail>(this.detach_MRPDetails));
            this._Division = default(EntityRef<Division>);
        }

        /// <summary>
        /// Identity key filled by the database and copied back after insert (AutoSync.OnInsert); 0
        /// before the first save.
        /// </summary>
        [Column(Storage = "_MRPPK", AutoSync = AutoSync.OnInsert, DbType = "Int NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true, UpdateCheck = UpdateCheck.Never)]
        public int MRPPK
        {
            get
            {
                return this._MRPPK;
            }
            set
            {
                if ((this._MRPPK != value))
                {
                    this.SendPropertyChanging();
                    this._MRPPK = value;
                    this.SendPropertyChanged("MRPPK");
                }
            }
        }

        [Column(Storage = "_DivisionFK", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
        public System.Nullable<int> DivisionFK
        {
            get
            {
                return this._DivisionFK;
            }
            set
            {
                if ((this._DivisionFK != value))
                {
                    // After Division has been loaded or assigned, the key can only change through
                    // the Division property; a direct set throws
                    // ForeignKeyReferenceAlreadyHasValueException.
                    if (this._Division.HasLoadedOrAssignedValue)
                    {
                        throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.SendPropertyChanging();
                    this._DivisionFK = value;
                    this.SendPropertyChanged("DivisionFK");
                }
            }
        }

        [Column(Storage = "_MRPDescription", DbType = "NVarChar(150)", UpdateCheck = UpdateCheck.Never)]
        public string MRPDescription
        {
            get
            {
                return this._MRPDescription;
            }
            set
            {
                if ((this._MRPDescription != value))
                {
                    this.SendPropertyChanging();
                    this._MRPDescription = value;
                    this.SendPropertyChanged("MRPDescription");
                }
            }
        }

        [Column(Storage = "_MRPLastRunTime", DbType = "DateTime", UpdateCheck = UpdateCheck.Never)]
        public System.Nullable<System.DateTime> MRPLastRunTime
        {
            get
            {
                return this._MRPLastRunTime;
            }
            set
            {
                if ((this._MRPLastRunTime != value))
                {
                    this.SendPropertyChanging();
                    this._MRPLastRunTime = value;
                    this.SendPropertyChanged("MRPLastRunTime");
                }
            }
        }

        /// <summary>
        /// Database row version: LINQ to SQL compares it on update and delete and reloads it after
        /// every save. It is the only column checked for concurrent changes, since all others use
        /// UpdateCheck.Never.
        /// </summary>
        [Column(Storage = "_LastAccess", AutoSync = AutoSync.Always, DbType = "rowversion", IsDbGenerated = true, IsVersion = true, UpdateCheck = UpdateCheck.Never)]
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

        [Association(Name = "MRP_MRPDetail", Storage = "_MRPDetails", ThisKey = "MRPPK", OtherKey = "MRPFK")]
        public EntitySet<MRPDetail> MRPDetails
        {
            get
            {
                return this._MRPDetails;
            }
            set
            {
                // Assign swaps the set's contents, so the detach and attach callbacks run for the
                // affected details.
                this._MRPDetails.Assign(value);
            }
        }

        [Association(Name = "Division_MRP", Storage = "_Division", ThisKey = "DivisionFK", OtherKey = "DivisionPK", IsForeignKey = true)]
        public Division Division
        {
            get
            {
                return this._Division.Entity;
            }
            set
            {
                Division previousValue = this._Division.Entity;
                // Also runs for an equal value when the reference is not yet loaded or assigned,
                // so the assignment marks it assigned.
                if (((previousValue != value)
                            || (this._Division.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        // The reference is cleared before removing from the old division's MRPs,
                        // so a callback that sets Division back on this object sees no change and
                        // does not recurse.
                        this._Division.Entity = null;
                        previousValue.MRPs.Remove(this);
                    }
                    this._Division.Entity = value;
                    if ((value != null))
                    {
                        value.MRPs.Add(this);
                        // The key field is written directly, bypassing the DivisionFK guard that
                        // would throw once the reference is assigned.
                        this._DivisionFK = value.DivisionPK;
                    }
                    else
                    {
                        this._DivisionFK = default(Nullable<int>);
                    }
                    this.SendPropertyChanged("Division");
                }
            }
        }

        //
        // CHANGE NOTIFICATION CODE
        //
        public event System.ComponentModel.PropertyChangingEventHandler PropertyChanging;
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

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
				this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
			}
		}

		private static System.ComponentModel.PropertyChangingEventArgs emptyChangingEventArgs = new System.ComponentModel.PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// Run by the MRPDetails set on add and remove, so each detail's MRP reference follows its
		/// membership.
		/// </summary>
		private void attach_MRPDetails(MRPDetail entity)
		{
			this.SendPropertyChanging();
			entity.MRP = this;
		}
		
		private void detach_MRPDetails(MRPDetail entity)
		{
			this.SendPropertyChanging();
			entity.MRP = null;
		}

        /// <summary>
        /// Maps the base type's Id onto MRPPK, so setting Id raises the MRPPK notifications.
        /// </summary>
        public override int Id
        {
            get
            {
                return this.MRPPK;
            }
            set
            {
                this.MRPPK = value;
            }
        }

        #region Lists and Collections

        private ObservableCollection<MRPDetail> _mrpDetailList = new ObservableCollection<MRPDetail>();
        private ObservableCollection<MRPDetail> _deletedMRPDetailList = new ObservableCollection<MRPDetail>();

        public ObservableCollection<MRPDetail> MRPDetailList
        {
            get { return _mrpDetailList; }
            // A new list resets DeletedMRPDetailList to empty, losing recorded deletions; null
            // nulls both, and the edit methods then throw NullReferenceException.
            set
            {
                _mrpDetailList = value;

                if (_mrpDetailList != null)
                {
                    _deletedMRPDetailList = new ObservableCollection<MRPDetail>();
                }
                else
                {
                    _deletedMRPDetailList = null;
                }
            }
        }

        public ObservableCollection<MRPDetail> DeletedMRPDetailList
        {
            get { return _deletedMRPDetailList; }
        }

        /// <summary>
        /// Changes the working list only, not the MRPDetails EntitySet.
        /// </summary>
        public void AddMRPDetail(MRPDetail mrpDetail)
        {
            MRPDetailList.Add(mrpDetail);
        }

        public void ReplaceMRPDetail(MRPDetail oldMRPDetail, MRPDetail newMRPDetail)
        {
            // oldMRPDetail must be present; IndexOf returns -1 otherwise and RemoveAt throws
            // ArgumentOutOfRangeException. The new detail goes back at the same index.
            var index = MRPDetailList.IndexOf(oldMRPDetail);
            MRPDetailList.RemoveAt(index);

            // A detail whose Id is 0 is also removed from MRPDetails, which clears its MRP through
            // detach_MRPDetails.
            if (oldMRPDetail.Id == 0 && MRPDetails != null)
            {
                MRPDetails.Remove(oldMRPDetail);
            }

            MRPDetailList.Insert(index, newMRPDetail);
        }

        public void DeleteMRPDetail(MRPDetail mrpDetail)
        {
            // The detail is recorded as deleted even if it was not in the working list.
            DeletedMRPDetailList.Add(mrpDetail);
            MRPDetailList.Remove(mrpDetail);

            // As in ReplaceMRPDetail, a detail with Id 0 is also removed from the MRPDetails set,
            // which detaches it from this MRP.
            if (mrpDetail.Id == 0 && MRPDetails != null)
            {
                MRPDetails.Remove(mrpDetail);
            }
        }

        #endregion
    }
}
