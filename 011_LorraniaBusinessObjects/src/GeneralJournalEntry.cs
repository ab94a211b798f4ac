/*
 * Maps one general journal entry row for LINQ to SQL, and adds an in-memory working list of entry
 * lines used for editing and totals. The mapped column setters raise PropertyChanging before they
 * write and PropertyChanged after, so the change tracker and any bound views see each edit. The
 * entity sets and the status reference keep both sides of each relationship in step through attach
 * and detach callbacks and by copying the foreign key. Lines are edited through the add, replace
 * and delete methods, which move removed lines to a separate deleted list for the save step.
 * Recalculate must be called after line edits, because DebitAmount and CreditAmount never update
 * on their own.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace Lorrania.BusinessObjects
{
	/// <summary>
	/// Only members with Column or Association attributes are persisted, so DebitAmount,
	/// CreditAmount and both line lists are never written to the table.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.GeneralJournalEntry")]
	public class GeneralJournalEntry : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private int _GeneralJournalEntryPK;
		
		/// <summary>
		/// Raw foreign key, kept equal to the primary key of _GeneralJournalEntryStatus whenever a
		/// status entity is assigned.
		/// </summary>
		private System.Nullable<int> _GeneralJournalEntryStatusFK;
		
		private System.Nullable<int> _GeneralJournalEntryNumber;
		
		private System.Nullable<System.DateTime> _CreateDate;
		
		private System.Nullable<System.DateTime> _PostDate;
		
		/// <summary>
		/// Row version value that the database generates, used as this row's concurrency token.
		/// </summary>
		private System.Data.Linq.Binary _LastAccess;
		
		private EntitySet<GeneralJournalEntryLine> _GeneralJournalEntryLines;
		
		private EntitySet<GeneralLedgerDetail> _GeneralLedgerDetails;
		
		private EntityRef<GeneralJournalEntryStatus> _GeneralJournalEntryStatus;
		
    /// <summary>
    /// Working list that the editing methods and Recalculate use. It is separate from the mapped
    /// GeneralJournalEntryLines set and starts empty.
    /// </summary>
    private ObservableCollection<GeneralJournalEntryLine> _generalJournalEntryLineList = new ObservableCollection<GeneralJournalEntryLine>();

    /// <summary>
    /// Lines removed through DeleteGeneralJournalEntryLine, held so that a later save can delete
    /// them.
    /// </summary>
    private ObservableCollection<GeneralJournalEntryLine> _deletedGeneralJournalEntryLineList = new ObservableCollection<GeneralJournalEntryLine>();

		public GeneralJournalEntry()
		{
			// The callbacks run when a child is added to or removed from the set, so each child's
			// back-reference is set without extra code.
			_GeneralJournalEntryLines = new EntitySet<GeneralJournalEntryLine>(new Action<GeneralJournalEntryLine>(this.attach_GeneralJournalEntryLines), new Action<GeneralJournalEntryLine>(this.detach_GeneralJournalEntryLines));
			_GeneralLedgerDetails = new EntitySet<GeneralLedgerDetail>(new Action<GeneralLedgerDetail>(this.attach_GeneralLedgerDetails), new Action<GeneralLedgerDetail>(this.detach_GeneralLedgerDetails));
			// An empty reference with nothing loaded or assigned, so the foreign key setter is
			// allowed until a status entity is set.
			_GeneralJournalEntryStatus = default(EntityRef<GeneralJournalEntryStatus>);
		}
		
		/// <summary>
		/// Identity key. It is 0 on a new object until an insert, after which AutoSync.OnInsert
		/// copies the generated value back.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_GeneralJournalEntryPK", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
		public int GeneralJournalEntryPK
		{
			get
			{
				return this._GeneralJournalEntryPK;
			}
			set
			{
				if ((this._GeneralJournalEntryPK != value))
				{
					this.SendPropertyChanging();
					this._GeneralJournalEntryPK = value;
					this.SendPropertyChanged("GeneralJournalEntryPK");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_GeneralJournalEntryStatusFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> GeneralJournalEntryStatusFK
		{
			get
			{
				return this._GeneralJournalEntryStatusFK;
			}
			set
			{
				if ((this._GeneralJournalEntryStatusFK != value))
				{
					// Once a status entity is loaded or assigned, changing the key alone would
					// disagree with that entity, so it throws. Change the status through
					// GeneralJournalEntryStatus instead.
					if (this._GeneralJournalEntryStatus.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._GeneralJournalEntryStatusFK = value;
					this.SendPropertyChanged("GeneralJournalEntryStatusFK");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_GeneralJournalEntryNumber", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> GeneralJournalEntryNumber
		{
			get
			{
				return this._GeneralJournalEntryNumber;
			}
			set
			{
				if ((this._GeneralJournalEntryNumber != value))
				{
					this.SendPropertyChanging();
					this._GeneralJournalEntryNumber = value;
					this.SendPropertyChanged("GeneralJournalEntryNumber");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CreateDate", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> CreateDate
		{
			get
			{
				return this._CreateDate;
			}
			set
			{
				if ((this._CreateDate != value))
				{
					this.SendPropertyChanging();
					this._CreateDate = value;
					this.SendPropertyChanged("CreateDate");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PostDate", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> PostDate
		{
			get
			{
				return this._PostDate;
			}
			set
			{
				if ((this._PostDate != value))
				{
					this.SendPropertyChanging();
					this._PostDate = value;
					this.SendPropertyChanged("PostDate");
				}
			}
		}
		
		/// <summary>
		/// IsVersion makes LINQ to SQL compare this value on update and delete, and AutoSync.Always
		/// reloads it after each write.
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="GeneralJournalEntry_GeneralJournalEntryLine", Storage="_GeneralJournalEntryLines", ThisKey="GeneralJournalEntryPK", OtherKey="GeneralJournalEntryFK")]
		public EntitySet<GeneralJournalEntryLine> GeneralJournalEntryLines
		{
			get
			{
				return this._GeneralJournalEntryLines;
			}
			set
			{
				// Assign replaces the contents of the existing set rather than the set itself, so
				// the attach and detach callbacks still run.
				this._GeneralJournalEntryLines.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="GeneralJournalEntry_GeneralLedgerDetail", Storage="_GeneralLedgerDetails", ThisKey="GeneralJournalEntryPK", OtherKey="GeneralJournalEntryFK")]
		public EntitySet<GeneralLedgerDetail> GeneralLedgerDetails
		{
			get
			{
				return this._GeneralLedgerDetails;
			}
			set
			{
				this._GeneralLedgerDetails.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="GeneralJournalEntryStatus_GeneralJournalEntry", Storage="_GeneralJournalEntryStatus", ThisKey="GeneralJournalEntryStatusFK", OtherKey="GeneralJournalEntryStatusPK", IsForeignKey=true)]
		public GeneralJournalEntryStatus GeneralJournalEntryStatus
		{
			get
			{
				return this._GeneralJournalEntryStatus.Entity;
			}
			set
			{
				GeneralJournalEntryStatus previousValue = this._GeneralJournalEntryStatus.Entity;
				// This also passes when nothing was ever loaded or assigned, so assigning null the
				// first time still counts as an assignment.
				if (((previousValue != value) 
							|| (this._GeneralJournalEntryStatus.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					// Unlink this entry from the old status's collection before linking it to the
					// new one.
					if ((previousValue != null))
					{
						this._GeneralJournalEntryStatus.Entity = null;
						previousValue.GeneralJournalEntries.Remove(this);
					}
					this._GeneralJournalEntryStatus.Entity = value;
					if ((value != null))
					{
						value.GeneralJournalEntries.Add(this);
						// The key follows the entity: a status with primary key 3 sets the foreign
						// key to 3, and null clears it.
						this._GeneralJournalEntryStatusFK = value.GeneralJournalEntryStatusPK;
					}
					else
					{
						this._GeneralJournalEntryStatusFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("GeneralJournalEntryStatus");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				// Reuses one shared args object for every change notification instead of creating
				// a new one each time.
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
		
		private void attach_GeneralJournalEntryLines(GeneralJournalEntryLine entity)
		{
			// Raising changing first lets the tracker record this entry as modified before the
			// child's reference moves.
			this.SendPropertyChanging();
			entity.GeneralJournalEntry = this;
		}
		
		private void detach_GeneralJournalEntryLines(GeneralJournalEntryLine entity)
		{
			this.SendPropertyChanging();
			entity.GeneralJournalEntry = null;
		}
		
		private void attach_GeneralLedgerDetails(GeneralLedgerDetail entity)
		{
			this.SendPropertyChanging();
			entity.GeneralJournalEntry = this;
		}
		
		private void detach_GeneralLedgerDetails(GeneralLedgerDetail entity)
		{
			this.SendPropertyChanging();
			entity.GeneralJournalEntry = null;
		}
    #region Business Properties
    /// <summary>
    /// GeneralJournalEntryPK
    /// </summary>
    public override int Id
    {
      get
      {
        return GeneralJournalEntryPK;
      }
      set
      {
        GeneralJournalEntryPK = value;
      }
    }

    /// <summary>
    /// Calculated total, not a column. It is set only by Recalculate or by direct assignment.
    /// </summary>
    private decimal _DebitAmount;
    public decimal DebitAmount
    {
      get
      {
        return _DebitAmount;
      }
      set
      {
        if (_DebitAmount != value)
        {
          SendPropertyChanging();
          _DebitAmount = value;
          SendPropertyChanged("DebitAmount");
        }
      }
    }

    private decimal _CreditAmount;
    public decimal CreditAmount
    {
      get
      {
        return _CreditAmount;
      }
      set
      {
        if (_CreditAmount != value)
        {
          SendPropertyChanging();
          _CreditAmount = value;
          SendPropertyChanged("CreditAmount");
        }
      }
    }
    #endregion

    #region Children Methods
    public ObservableCollection<GeneralJournalEntryLine> GeneralJournalEntryLineList
    {
      get
      {
        return _generalJournalEntryLineList;
      }
      set
      {
        // Replacing the list also resets the deleted list: a new empty one for a non-null list, or
        // null for null. Deleted lines recorded before the swap are dropped.
        _generalJournalEntryLineList = value;
        if (_generalJournalEntryLineList != null)
        {
          _deletedGeneralJournalEntryLineList = new ObservableCollection<GeneralJournalEntryLine>();
        }
        else
        {
          _deletedGeneralJournalEntryLineList = null;
        }
      }
    }

    public ObservableCollection<GeneralJournalEntryLine> DeletedGeneralJournalEntryLineList
    {
      get
      {
        return _deletedGeneralJournalEntryLineList;
      }
    }

    public void AddGeneralJournalEntryLine(GeneralJournalEntryLine generalJournalEntryLine)
    {
      GeneralJournalEntryLineList.Add(generalJournalEntryLine);
    }

    public void ReplaceGeneralJournalEntryLine(GeneralJournalEntryLine oldGeneralJournalEntryLine, GeneralJournalEntryLine newGeneralJournalEntryLine)
    {
      // The old line must be in the list. If it is not, IndexOf returns -1 and RemoveAt throws.
      // For example, replacing B in [A,B,C] with D gives index 1, then [A,C], then [A,D,C].
      int index = GeneralJournalEntryLineList.IndexOf(oldGeneralJournalEntryLine);
      GeneralJournalEntryLineList.RemoveAt(index);
      // An unsaved line (Id 0) is also taken out of the mapped set so it is not inserted. Saved
      // lines stay in that set.
      if (oldGeneralJournalEntryLine.Id == 0 && GeneralJournalEntryLines != null)
      {
        GeneralJournalEntryLines.Remove(oldGeneralJournalEntryLine);
      }
      GeneralJournalEntryLineList.Insert(index, newGeneralJournalEntryLine);
    }

    public void DeleteGeneralJournalEntryLine(GeneralJournalEntryLine generalJournalEntryLine)
    {
      // Every removed line is recorded, unsaved ones included. Remove returns false without error
      // if the line is not in the working list.
      DeletedGeneralJournalEntryLineList.Add(generalJournalEntryLine);
      GeneralJournalEntryLineList.Remove(generalJournalEntryLine);
      // As in Replace, only a never-saved line is dropped from the mapped set. Saved lines stay
      // there, and the deleted list carries them to the save step.
      if (generalJournalEntryLine.Id == 0 && GeneralJournalEntryLines != null)
      {
        GeneralJournalEntryLines.Remove(generalJournalEntryLine);
      }
    }
    #endregion

    #region Calculating Methods
    public void Recalculate()
    {
      decimal debitAmount = 0;
      decimal creditAmount = 0;
      // The count is read once, so the list must not change while the loop runs.
      for (int i = 0, count = GeneralJournalEntryLineList.Count; i < count; i++)
      {
        GeneralJournalEntryLine generalJournalEntryLine = GeneralJournalEntryLineList[i];
        // Null amounts are skipped. Lines (debit 100, credit null) and (debit null, credit 40)
        // give DebitAmount 100 and CreditAmount 40. Lines in the deleted list are never counted.
        if (generalJournalEntryLine.DebitAmount != null)
        {
          debitAmount += generalJournalEntryLine.DebitAmount.Value;
        }
        if (generalJournalEntryLine.CreditAmount != null)
        {
          creditAmount += generalJournalEntryLine.CreditAmount.Value;
        }
      }
      // The setters raise change events only when a total actually differs from its current value.
      DebitAmount = debitAmount;
      CreditAmount = creditAmount;
    }
    #endregion

    /// <summary>
    /// Shared by SendPropertyChanging, so a changing event never carries a property name.
    /// </summary>
    private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(string.Empty);
	}
}
