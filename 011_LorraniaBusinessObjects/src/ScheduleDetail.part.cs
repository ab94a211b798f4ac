/*
 * Adds change marking, the base-class Id, a derived finish time, a BOM text chosen by SortingBOM,
 * and in-memory predecessor and successor lists to ScheduleDetail. Callers edit links through the
 * Add, Replace and Delete methods. These keep a parallel list of deleted links and also drop links
 * with Id 0 from the mapped link sets.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lorrania.BusinessObjects.Enums;
using System.Collections.ObjectModel;

namespace Lorrania.BusinessObjects
{
	partial class ScheduleDetail
	{
		private static global::System.ComponentModel.PropertyChangingEventArgs emptyChangingEventArgs = new global::System.ComponentModel.PropertyChangingEventArgs(String.Empty);

		/// <summary>
		/// Called from the constructor; from then on every PropertyChanged sets IsChanged.
		/// </summary>
		private void OnCreated()
		{
			this.PropertyChanged += this.ScheduleDetail_PropertyChanged;
		}

		#region INotifyPropertyChanged Members

		private void ScheduleDetail_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			this.IsChanged = true;
		}

		#endregion

		/// <summary>
		/// Maps the base class's Id onto the identity key, so Id is 0 until the row has been
		/// inserted.
		/// </summary>
		public override int Id
		{
			get { return this.ScheduleDetailPK; }
			set { this.ScheduleDetailPK = value; }
		}

		/// <summary>
		/// Example: a StartTime of 08:00 with EffortMinutes 90 gives 09:30. The value is not stored
		/// and raises no PropertyChanged of its own when either input changes.
		/// </summary>
		public DateTime FinishTime
		{
			get
			{
				return this.StartTime.AddMinutes(this.EffortMinutes);
			}
		}

		public BOMSorting? SortingBOM { get; set; }

		/// <summary>
		/// Returns the description that SortingBOM selects, or an empty string when SortingBOM is
		/// unset or holds any other value.
		/// </summary>
		public string Material
		{
			get
			{
				if (!this.SortingBOM.HasValue)
					return "";
				switch (this.SortingBOM.Value)
				{
					case BOMSorting.Material:
						return this.MaterialDescription;
					case BOMSorting.Hardware:
						return this.HardwareDescription;
					case BOMSorting.OutsideProcessing:
						return this.OutsideProcessingDescription;
					default:
						return "";
				}
			}
		}


		#region Predecessors

		public ObservableCollection<ScheduleDetailPredecessor> PredecessorList
		{
			get { return this._predecessorList; }
			// Assigning a list starts a fresh, empty deleted list; assigning null sets the deleted
			// list to null as well, so DeletePredecessor needs a non-null list to have been
			// assigned.
			set
			{
				this._predecessorList = value;
				if (this._predecessorList != null)
				{
					this._deletedPredecessorList = new ObservableCollection<ScheduleDetailPredecessor>();
				}
				else
				{
					this._deletedPredecessorList = null;
				}
			}
		}

		public ObservableCollection<ScheduleDetailPredecessor> DeletedPredecessorList
		{
			get { return this._deletedPredecessorList; }
		}

		public void AddPredecessor(ScheduleDetailPredecessor scheduleDetailPredecessor)
		{
			this.PredecessorList.Add(scheduleDetailPredecessor);
		}
		
		/// <summary>
		/// Keeps order: with [A, B, C], replacing B with D finds index 1, removes B and inserts D
		/// there, giving [A, D, C]. If the old link is absent, IndexOf gives -1 and RemoveAt throws
		/// before anything changes.
		/// </summary>
		public void ReplacePredecessor(ScheduleDetailPredecessor oldScheduleDetailPredecessor, ScheduleDetailPredecessor newScheduleDetailPredecessor)
		{
			int position = this.PredecessorList.IndexOf(oldScheduleDetailPredecessor);
			this.PredecessorList.RemoveAt(position);

			// Remove the just-deleted predecessor from SP1 if it is newly added
			if (oldScheduleDetailPredecessor.Id == 0 && this.ScheduleDetailPredecessors1 != null)
			{
				this.ScheduleDetailPredecessors1.Remove(oldScheduleDetailPredecessor);
			}

			this.PredecessorList.Insert(position, newScheduleDetailPredecessor);
		}

		/// <summary>
		/// The link is recorded as deleted even if it was not in PredecessorList, since Remove just
		/// returns false then.
		/// </summary>
		public void DeletePredecessor(ScheduleDetailPredecessor scheduleDetailPredecessor)
		{
			this.DeletedPredecessorList.Add(scheduleDetailPredecessor);
			this.PredecessorList.Remove(scheduleDetailPredecessor);

			// Remove the just-deleted predecessor from SP1 if it is newly added
			if (scheduleDetailPredecessor.Id == 0 && this.ScheduleDetailPredecessors1 != null)
			{
				this.ScheduleDetailPredecessors1.Remove(scheduleDetailPredecessor);
			}
		}

		#endregion

		#region Successors

		public ObservableCollection<ScheduleDetailPredecessor> SuccessorList
		{
			get { return this._successorList; }
			set
			{
				this._successorList = value;
				if (this._successorList != null)
				{
					this._deletedSuccessorList = new ObservableCollection<ScheduleDetailPredecessor>();
				}
				else
				{
					this._deletedSuccessorList = null;
				}
			}
		}

		public ObservableCollection<ScheduleDetailPredecessor> DeletedSuccessorList
		{
			get { return this._deletedSuccessorList; }
		}

		public void AddSuccessor(ScheduleDetailPredecessor scheduleDetailSuccessor)
		{
			this.SuccessorList.Add(scheduleDetailSuccessor);
		}

		/// <summary>
		/// Same steps as ReplacePredecessor, applied to SuccessorList, with links of Id 0 dropped
		/// from ScheduleDetailPredecessors.
		/// </summary>
		public void ReplaceSuccessor(ScheduleDetailPredecessor oldScheduleDetailPredecessor, ScheduleDetailPredecessor newScheduleDetailPredecessor)
		{
			int position = this.SuccessorList.IndexOf(oldScheduleDetailPredecessor);
			this.SuccessorList.RemoveAt(position);

			// Remove the just-deleted predecessor from SP if it is newly added
			if (oldScheduleDetailPredecessor.Id == 0 && this.ScheduleDetailPredecessors != null)
			{
				this.ScheduleDetailPredecessors.Remove(oldScheduleDetailPredecessor);
			}

			this.SuccessorList.Insert(position, newScheduleDetailPredecessor);
		}

		public void DeleteSuccessor(ScheduleDetailPredecessor scheduleDetailSuccessor)
		{
			this.DeletedSuccessorList.Add(scheduleDetailSuccessor);
			this.SuccessorList.Remove(scheduleDetailSuccessor);

			// Remove the just-deleted predecessor from SP if it is newly added
			if (scheduleDetailSuccessor.Id == 0 && this.ScheduleDetailPredecessors != null)
			{
				this.ScheduleDetailPredecessors.Remove(scheduleDetailSuccessor);
			}
		}

		#endregion
	}
}
