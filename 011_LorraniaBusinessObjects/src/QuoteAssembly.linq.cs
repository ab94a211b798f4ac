/*
 * Maps one row of a quote assembly table onto a LINQ to SQL entity. Each property is a nullable
 * column whose setter compares the incoming value with the stored field and, only on a real
 * change, runs a Changing hook, a notification before the field write, the write, a notification
 * naming the property, and a Changed hook. Three integer key columns also refuse a new value once
 * their related object has been loaded or assigned, so the key and that object cannot disagree.
 * Every column is declared with UpdateCheck.Never, so none takes part in optimistic concurrency
 * checks. The hook declarations at the end may be given bodies in another part of the class.
 */
namespace Lorrania.BusinessObjects
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	public partial class QuoteAssembly : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// Storage names the private field that LINQ to SQL reads and writes directly when it fills
		/// an entity from a row. Loading a row therefore bypasses this setter, including its key
		/// guard and hooks. UpdateCheck.Never keeps the column's original value out of the WHERE
		/// clause of generated UPDATE and DELETE statements, so a concurrent edit to this column
		/// alone is not detected as a conflict.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UnitOfMeasureSetFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> UnitOfMeasureSetFK
		{
			get
			{
				// Returns the field exactly as the setter or row loading left it, with no default
				// substituted. A NULL in the database comes back as null, not 0.
				return this._UnitOfMeasureSetFK;
			}
			set
			{
				// The comparison is lifted over nullable ints. Stored null and incoming null are
				// equal, so nothing happens. Stored 7 and incoming null differ, so the change
				// proceeds. Stored 7 and incoming 7 skip every step below, including the guard.
				if ((this._UnitOfMeasureSetFK != value))
				{
					// Once the related object for this key has been loaded or assigned, the key
					// can no longer be set directly, because the two would then point at different
					// rows. The check runs only on a real change, so re-assigning the current key
					// with the object loaded is silently accepted.
					if (this._UnitOfMeasureSet.HasLoadedOrAssignedValue)
					{
						// Throwing here happens before any hook or notification, so the field
						// keeps its old value and no listener sees a partial change. A caller that
						// needs a different related row must change the related object, not this
						// key.
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					// The order matters. The Changing hook sees the incoming value while the field
					// still holds the old one, and can reject it by throwing before anything is
					// notified. The notification before the write lets listeners capture the old
					// value. The notification after it and the Changed hook then observe the new
					// one.
					this.OnUnitOfMeasureSetFKChanging(value);
					this.SendPropertyChanging();
					this._UnitOfMeasureSetFK = value;
					this.SendPropertyChanged("UnitOfMeasureSetFK");
					this.OnUnitOfMeasureSetFKChanged();
				}
			}
		}
		
		/// <summary>
		/// Same pattern as UnitOfMeasureSetFK: a nullable Int key guarded by its own association
		/// field, _CalculationType, which is independent of the other two guards.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CalculationTypeFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> CalculationTypeFK
		{
			get
			{
				return this._CalculationTypeFK;
			}
			set
			{
				if ((this._CalculationTypeFK != value))
				{
					// Only this key's association is consulted. A loaded unit-of-measure set or
					// quote line does not block changing this key.
					if (this._CalculationType.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnCalculationTypeFKChanging(value);
					this.SendPropertyChanging();
					this._CalculationTypeFK = value;
					this.SendPropertyChanged("CalculationTypeFK");
					this.OnCalculationTypeFKChanged();
				}
			}
		}

		/// <summary>
		/// The third guarded key. Like the others, the setter checks only whether the association
		/// is populated, not whether the new key exists in the database; any such failure surfaces
		/// only when changes are submitted.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RequestForQuoteLineFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> RequestForQuoteLineFK
		{
			get
			{
				return this._RequestForQuoteLineFK;
			}
			set
			{
				if ((this._RequestForQuoteLineFK != value))
				{
					// A populated _RequestForQuoteLine blocks the change even when the incoming
					// value is null, so a loaded quote line cannot be detached through the key.
					if (this._RequestForQuoteLine.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnRequestForQuoteLineFKChanging(value);
					this.SendPropertyChanging();
					this._RequestForQuoteLineFK = value;
					this.SendPropertyChanged("RequestForQuoteLineFK");
					this.OnRequestForQuoteLineFKChanged();
				}
			}
		}
		
		/// <summary>
		/// A Bit column surfaced as a three-state bool?. Null, false and true are distinct values
		/// here, so code reading it must decide how to treat null.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Tool", DbType="Bit", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<bool> Tool
		{
			get
			{
				return this._Tool;
			}
			set
			{
				// Lifted bool? comparison: going from null to false counts as a change and fires
				// both notifications and both hooks, even though both might read as "off" to a
				// caller.
				if ((this._Tool != value))
				{
					this.OnToolChanging(value);
					this.SendPropertyChanging();
					this._Tool = value;
					this.SendPropertyChanged("Tool");
					this.OnToolChanged();
				}
			}
		}
		
		/// <summary>
		/// An Int column. The setter does not check that sequence numbers are unique or contiguous
		/// among assemblies.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SequenceNumber", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> SequenceNumber
		{
			get
			{
				return this._SequenceNumber;
			}
			set
			{
				if ((this._SequenceNumber != value))
				{
					this.OnSequenceNumberChanging(value);
					this.SendPropertyChanging();
					this._SequenceNumber = value;
					this.SendPropertyChanged("SequenceNumber");
					this.OnSequenceNumberChanged();
				}
			}
		}
		
		/// <summary>
		/// Decimal(15,3) allows 15 digits with 3 after the point, so at most 999999999999.999. The
		/// setter accepts any C# decimal; nothing here checks the value against that range.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BatchSize", DbType="Decimal(15,3)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> BatchSize
		{
			get
			{
				return this._BatchSize;
			}
			set
			{
				// Decimal equality is by value, not scale. With 2.5 stored, assigning 2.500 counts
				// as equal, so the field keeps 2.5 and no notification fires.
				if ((this._BatchSize != value))
				{
					this.OnBatchSizeChanging(value);
					this.SendPropertyChanging();
					this._BatchSize = value;
					this.SendPropertyChanged("BatchSize");
					this.OnBatchSizeChanged();
				}
			}
		}
		
		/// <summary>
		/// Decimal(17,5) gives 12 integer digits and 5 fractional digits, so at most
		/// 999999999999.99999. The same precision is used by all the setup and run cost, price and
		/// charge columns below.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SetupTime", DbType="Decimal(17,5)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> SetupTime
		{
			get
			{
				return this._SetupTime;
			}
			set
			{
				if ((this._SetupTime != value))
				{
					this.OnSetupTimeChanging(value);
					this.SendPropertyChanging();
					this._SetupTime = value;
					this.SendPropertyChanged("SetupTime");
					this.OnSetupTimeChanged();
				}
			}
		}
		
		/// <summary>
		/// The setup money columns (labor cost, equipment charge, cost, price) are stored
		/// independently. No setter here derives one from the others, so each must be written
		/// explicitly by whoever computes it.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SetupLaborCost", DbType="Decimal(17,5)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> SetupLaborCost
		{
			get
			{
				return this._SetupLaborCost;
			}
			set
			{
				if ((this._SetupLaborCost != value))
				{
					this.OnSetupLaborCostChanging(value);
					this.SendPropertyChanging();
					this._SetupLaborCost = value;
					this.SendPropertyChanged("SetupLaborCost");
					this.OnSetupLaborCostChanged();
				}
			}
		}
		
		/// <summary>
		/// Assigning this value does not update SetupCost or SetupPrice; those keep whatever was
		/// last written to them.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SetupEquipmentCharge", DbType="Decimal(17,5)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> SetupEquipmentCharge
		{
			get
			{
				return this._SetupEquipmentCharge;
			}
			set
			{
				if ((this._SetupEquipmentCharge != value))
				{
					this.OnSetupEquipmentChargeChanging(value);
					this.SendPropertyChanging();
					this._SetupEquipmentCharge = value;
					this.SendPropertyChanged("SetupEquipmentCharge");
					this.OnSetupEquipmentChargeChanged();
				}
			}
		}
		
		/// <summary>
		/// Stored, not computed. Reading it returns the last assigned or loaded value, even if the
		/// labor or equipment columns have changed since.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SetupCost", DbType="Decimal(17,5)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> SetupCost
		{
			get
			{
				return this._SetupCost;
			}
			set
			{
				if ((this._SetupCost != value))
				{
					this.OnSetupCostChanging(value);
					this.SendPropertyChanging();
					this._SetupCost = value;
					this.SendPropertyChanged("SetupCost");
					this.OnSetupCostChanged();
				}
			}
		}
		
		/// <summary>
		/// Like SetupCost, this holds only what was last assigned; changing markup or rates does
		/// not refresh it.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SetupPrice", DbType="Decimal(17,5)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> SetupPrice
		{
			get
			{
				return this._SetupPrice;
			}
			set
			{
				if ((this._SetupPrice != value))
				{
					this.OnSetupPriceChanging(value);
					this.SendPropertyChanging();
					this._SetupPrice = value;
					this.SendPropertyChanged("SetupPrice");
					this.OnSetupPriceChanged();
				}
			}
		}
		
		/// <summary>
		/// Rate columns use Decimal(15,3), 12 integer and 3 fractional digits. Whether a rate is
		/// held as a fraction or a percentage is not fixed by this code.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SetupOperationProfitRate", DbType="Decimal(15,3)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> SetupOperationProfitRate
		{
			get
			{
				return this._SetupOperationProfitRate;
			}
			set
			{
				if ((this._SetupOperationProfitRate != value))
				{
					this.OnSetupOperationProfitRateChanging(value);
					this.SendPropertyChanging();
					this._SetupOperationProfitRate = value;
					this.SendPropertyChanged("SetupOperationProfitRate");
					this.OnSetupOperationProfitRateChanged();
				}
			}
		}
		
		/// <summary>
		/// Independent of the profit rate; the setter writes only its own field and raises only its
		/// own property name.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SetupOperationOverHeadRate", DbType="Decimal(15,3)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> SetupOperationOverHeadRate
		{
			get
			{
				return this._SetupOperationOverHeadRate;
			}
			set
			{
				if ((this._SetupOperationOverHeadRate != value))
				{
					this.OnSetupOperationOverHeadRateChanging(value);
					this.SendPropertyChanging();
					this._SetupOperationOverHeadRate = value;
					this.SendPropertyChanged("SetupOperationOverHeadRate");
					this.OnSetupOperationOverHeadRateChanged();
				}
			}
		}
		
		/// <summary>
		/// Int column with no lower bound enforced here; zero and negative values pass through the
		/// setter unchanged.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SetupEmployees", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> SetupEmployees
		{
			get
			{
				return this._SetupEmployees;
			}
			set
			{
				if ((this._SetupEmployees != value))
				{
					this.OnSetupEmployeesChanging(value);
					this.SendPropertyChanging();
					this._SetupEmployees = value;
					this.SendPropertyChanged("SetupEmployees");
					this.OnSetupEmployeesChanged();
				}
			}
		}
		
		/// <summary>
		/// Decimal(15,3), like the other rate columns.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SetupEmployeeRate", DbType="Decimal(15,3)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> SetupEmployeeRate
		{
			get
			{
				return this._SetupEmployeeRate;
			}
			set
			{
				if ((this._SetupEmployeeRate != value))
				{
					this.OnSetupEmployeeRateChanging(value);
					this.SendPropertyChanging();
					this._SetupEmployeeRate = value;
					this.SendPropertyChanged("SetupEmployeeRate");
					this.OnSetupEmployeeRateChanged();
				}
			}
		}
		
		/// <summary>
		/// Setting this does not touch SetupEmployeeRate; the two are separate fields and separate
		/// notifications.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SetupEmployeeOverHeadRate", DbType="Decimal(15,3)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> SetupEmployeeOverHeadRate
		{
			get
			{
				return this._SetupEmployeeOverHeadRate;
			}
			set
			{
				if ((this._SetupEmployeeOverHeadRate != value))
				{
					this.OnSetupEmployeeOverHeadRateChanging(value);
					this.SendPropertyChanging();
					this._SetupEmployeeOverHeadRate = value;
					this.SendPropertyChanged("SetupEmployeeOverHeadRate");
					this.OnSetupEmployeeOverHeadRateChanged();
				}
			}
		}
		
		/// <summary>
		/// Decimal(9,3) leaves 6 integer digits, so the largest storable value is 999999.999, a
		/// narrower range than the cost columns.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SetupMarkupPercentage", DbType="Decimal(9,3)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> SetupMarkupPercentage
		{
			get
			{
				return this._SetupMarkupPercentage;
			}
			set
			{
				if ((this._SetupMarkupPercentage != value))
				{
					this.OnSetupMarkupPercentageChanging(value);
					this.SendPropertyChanging();
					this._SetupMarkupPercentage = value;
					this.SendPropertyChanged("SetupMarkupPercentage");
					this.OnSetupMarkupPercentageChanged();
				}
			}
		}
		
		/// <summary>
		/// NVarChar(MAX) holds unbounded Unicode text. The setter stores the string as given and
		/// does not parse or validate it as a formula.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SetupFormula", DbType="NVarChar(MAX)", UpdateCheck=UpdateCheck.Never)]
		public string SetupFormula
		{
			get
			{
				return this._SetupFormula;
			}
			set
			{
				// String != compares contents ordinally, not references. Assigning a different
				// string instance with identical characters is no change. Differences in case or
				// whitespace count as changes. Null versus an empty string also counts as a
				// change.
				if ((this._SetupFormula != value))
				{
					this.OnSetupFormulaChanging(value);
					this.SendPropertyChanging();
					this._SetupFormula = value;
					this.SendPropertyChanged("SetupFormula");
					this.OnSetupFormulaChanged();
				}
			}
		}
		
		/// <summary>
		/// The run group mirrors the setup group column for column, with the same precisions. The
		/// two groups share no fields, so editing one never alters the other.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RunTime", DbType="Decimal(17,5)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> RunTime
		{
			get
			{
				return this._RunTime;
			}
			set
			{
				if ((this._RunTime != value))
				{
					this.OnRunTimeChanging(value);
					this.SendPropertyChanging();
					this._RunTime = value;
					this.SendPropertyChanged("RunTime");
					this.OnRunTimeChanged();
				}
			}
		}
		
		/// <summary>
		/// Decimal(17,5), matching SetupLaborCost.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RunLaborCost", DbType="Decimal(17,5)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> RunLaborCost
		{
			get
			{
				return this._RunLaborCost;
			}
			set
			{
				if ((this._RunLaborCost != value))
				{
					this.OnRunLaborCostChanging(value);
					this.SendPropertyChanging();
					this._RunLaborCost = value;
					this.SendPropertyChanged("RunLaborCost");
					this.OnRunLaborCostChanged();
				}
			}
		}
		
		/// <summary>
		/// Independent of RunLaborCost and RunCost; only this field and its own notification
		/// change.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RunEquipmentCharge", DbType="Decimal(17,5)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> RunEquipmentCharge
		{
			get
			{
				return this._RunEquipmentCharge;
			}
			set
			{
				if ((this._RunEquipmentCharge != value))
				{
					this.OnRunEquipmentChargeChanging(value);
					this.SendPropertyChanging();
					this._RunEquipmentCharge = value;
					this.SendPropertyChanged("RunEquipmentCharge");
					this.OnRunEquipmentChargeChanged();
				}
			}
		}
		
		/// <summary>
		/// Stored rather than derived. Changing RunLaborCost or RunEquipmentCharge leaves this
		/// value as it was.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RunCost", DbType="Decimal(17,5)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> RunCost
		{
			get
			{
				return this._RunCost;
			}
			set
			{
				if ((this._RunCost != value))
				{
					this.OnRunCostChanging(value);
					this.SendPropertyChanging();
					this._RunCost = value;
					this.SendPropertyChanged("RunCost");
					this.OnRunCostChanged();
				}
			}
		}
		
		/// <summary>
		/// Holds the last assigned or loaded price; no markup or rate is applied when it is read.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RunPrice", DbType="Decimal(17,5)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> RunPrice
		{
			get
			{
				return this._RunPrice;
			}
			set
			{
				if ((this._RunPrice != value))
				{
					this.OnRunPriceChanging(value);
					this.SendPropertyChanging();
					this._RunPrice = value;
					this.SendPropertyChanged("RunPrice");
					this.OnRunPriceChanged();
				}
			}
		}
		
		/// <summary>
		/// Decimal(15,3), like the setup profit rate.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RunOperationProfitRate", DbType="Decimal(15,3)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> RunOperationProfitRate
		{
			get
			{
				return this._RunOperationProfitRate;
			}
			set
			{
				if ((this._RunOperationProfitRate != value))
				{
					this.OnRunOperationProfitRateChanging(value);
					this.SendPropertyChanging();
					this._RunOperationProfitRate = value;
					this.SendPropertyChanged("RunOperationProfitRate");
					this.OnRunOperationProfitRateChanged();
				}
			}
		}
		
		/// <summary>
		/// Decimal(15,3), like the setup overhead rate.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RunOperationOverHeadRate", DbType="Decimal(15,3)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> RunOperationOverHeadRate
		{
			get
			{
				return this._RunOperationOverHeadRate;
			}
			set
			{
				if ((this._RunOperationOverHeadRate != value))
				{
					this.OnRunOperationOverHeadRateChanging(value);
					this.SendPropertyChanging();
					this._RunOperationOverHeadRate = value;
					this.SendPropertyChanged("RunOperationOverHeadRate");
					this.OnRunOperationOverHeadRateChanged();
				}
			}
		}
		
		/// <summary>
		/// Like SetupEmployees, no range check is made here.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RunEmployees", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> RunEmployees
		{
			get
			{
				return this._RunEmployees;
			}
			set
			{
				if ((this._RunEmployees != value))
				{
					this.OnRunEmployeesChanging(value);
					this.SendPropertyChanging();
					this._RunEmployees = value;
					this.SendPropertyChanged("RunEmployees");
					this.OnRunEmployeesChanged();
				}
			}
		}
		
		/// <summary>
		/// Decimal(15,3) rate, set independently of RunEmployees.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RunEmployeeRate", DbType="Decimal(15,3)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> RunEmployeeRate
		{
			get
			{
				return this._RunEmployeeRate;
			}
			set
			{
				if ((this._RunEmployeeRate != value))
				{
					this.OnRunEmployeeRateChanging(value);
					this.SendPropertyChanging();
					this._RunEmployeeRate = value;
					this.SendPropertyChanged("RunEmployeeRate");
					this.OnRunEmployeeRateChanged();
				}
			}
		}
		
		/// <summary>
		/// Decimal(15,3), stored independently of RunEmployeeRate.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RunEmployeeOverHeadRate", DbType="Decimal(15,3)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> RunEmployeeOverHeadRate
		{
			get
			{
				return this._RunEmployeeOverHeadRate;
			}
			set
			{
				if ((this._RunEmployeeOverHeadRate != value))
				{
					this.OnRunEmployeeOverHeadRateChanging(value);
					this.SendPropertyChanging();
					this._RunEmployeeOverHeadRate = value;
					this.SendPropertyChanged("RunEmployeeOverHeadRate");
					this.OnRunEmployeeOverHeadRateChanged();
				}
			}
		}
		
		/// <summary>
		/// Decimal(9,3), capped at 999999.999 like SetupMarkupPercentage.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RunMarkupPercentage", DbType="Decimal(9,3)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> RunMarkupPercentage
		{
			get
			{
				return this._RunMarkupPercentage;
			}
			set
			{
				if ((this._RunMarkupPercentage != value))
				{
					this.OnRunMarkupPercentageChanging(value);
					this.SendPropertyChanging();
					this._RunMarkupPercentage = value;
					this.SendPropertyChanged("RunMarkupPercentage");
					this.OnRunMarkupPercentageChanged();
				}
			}
		}
		
		/// <summary>
		/// Unbounded text stored verbatim, with the same ordinal equality rule as SetupFormula.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RunFormula", DbType="NVarChar(MAX)", UpdateCheck=UpdateCheck.Never)]
		public string RunFormula
		{
			get
			{
				return this._RunFormula;
			}
			set
			{
				if ((this._RunFormula != value))
				{
					this.OnRunFormulaChanging(value);
					this.SendPropertyChanging();
					this._RunFormula = value;
					this.SendPropertyChanged("RunFormula");
					this.OnRunFormulaChanged();
				}
			}
		}
		
		/// <summary>
		/// A bool? flag stored separately from UnattendedPercentage. Setting either one does not
		/// change the other, so false here with a nonzero percentage is possible.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UnattendedOperation", DbType="Bit", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<bool> UnattendedOperation
		{
			get
			{
				return this._UnattendedOperation;
			}
			set
			{
				if ((this._UnattendedOperation != value))
				{
					this.OnUnattendedOperationChanging(value);
					this.SendPropertyChanging();
					this._UnattendedOperation = value;
					this.SendPropertyChanged("UnattendedOperation");
					this.OnUnattendedOperationChanged();
				}
			}
		}
		
		/// <summary>
		/// Decimal(9,3), at most 999999.999. Nothing here restricts it to 0 through 100.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UnattendedPercentage", DbType="Decimal(9,3)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> UnattendedPercentage
		{
			get
			{
				return this._UnattendedPercentage;
			}
			set
			{
				if ((this._UnattendedPercentage != value))
				{
					this.OnUnattendedPercentageChanging(value);
					this.SendPropertyChanging();
					this._UnattendedPercentage = value;
					this.SendPropertyChanged("UnattendedPercentage");
					this.OnUnattendedPercentageChanged();
				}
			}
		}
		
		/// <summary>
		/// Another three-state Bit column; null is a distinct value, not treated as false by the
		/// setter.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DoNotUseDeliverySchedule", DbType="Bit", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<bool> DoNotUseDeliverySchedule
		{
			get
			{
				return this._DoNotUseDeliverySchedule;
			}
			set
			{
				if ((this._DoNotUseDeliverySchedule != value))
				{
					this.OnDoNotUseDeliveryScheduleChanging(value);
					this.SendPropertyChanging();
					this._DoNotUseDeliverySchedule = value;
					this.SendPropertyChanged("DoNotUseDeliverySchedule");
					this.OnDoNotUseDeliveryScheduleChanged();
				}
			}
		}
		
		/// <summary>
		/// Decimal(20,8) gives 12 integer and 8 fractional digits, the finest scale among these
		/// money-like columns apart from WeightFactor.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_VendorUnit", DbType="Decimal(20,8)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> VendorUnit
		{
			get
			{
				return this._VendorUnit;
			}
			set
			{
				if ((this._VendorUnit != value))
				{
					this.OnVendorUnitChanging(value);
					this.SendPropertyChanging();
					this._VendorUnit = value;
					this.SendPropertyChanged("VendorUnit");
					this.OnVendorUnitChanged();
				}
			}
		}
		
		/// <summary>
		/// NVarChar(50). The setter does not check length, so a longer string is accepted here.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DrawingNumber", DbType="NVarChar(50)", UpdateCheck=UpdateCheck.Never)]
		public string DrawingNumber
		{
			get
			{
				return this._DrawingNumber;
			}
			set
			{
				if ((this._DrawingNumber != value))
				{
					this.OnDrawingNumberChanging(value);
					this.SendPropertyChanging();
					this._DrawingNumber = value;
					this.SendPropertyChanged("DrawingNumber");
					this.OnDrawingNumberChanged();
				}
			}
		}
		
		/// <summary>
		/// NVarChar(50) text, compared ordinally like DrawingNumber, with no trimming or case
		/// folding.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MarkNumber", DbType="NVarChar(50)", UpdateCheck=UpdateCheck.Never)]
		public string MarkNumber
		{
			get
			{
				return this._MarkNumber;
			}
			set
			{
				if ((this._MarkNumber != value))
				{
					this.OnMarkNumberChanging(value);
					this.SendPropertyChanging();
					this._MarkNumber = value;
					this.SendPropertyChanged("MarkNumber");
					this.OnMarkNumberChanged();
				}
			}
		}
		
		/// <summary>
		/// A Bit column held as bool?, with null distinct from false.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_GrainDirection", DbType="Bit", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<bool> GrainDirection
		{
			get
			{
				return this._GrainDirection;
			}
			set
			{
				if ((this._GrainDirection != value))
				{
					this.OnGrainDirectionChanging(value);
					this.SendPropertyChanging();
					this._GrainDirection = value;
					this.SendPropertyChanged("GrainDirection");
					this.OnGrainDirectionChanged();
				}
			}
		}
		
		/// <summary>
		/// Decimal(15,5) leaves 10 integer digits and 5 fractional digits, the precision shared by
		/// all the dimension columns.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Thickness", DbType="Decimal(15,5)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> Thickness
		{
			get
			{
				return this._Thickness;
			}
			set
			{
				if ((this._Thickness != value))
				{
					this.OnThicknessChanging(value);
					this.SendPropertyChanging();
					this._Thickness = value;
					this.SendPropertyChanged("Thickness");
					this.OnThicknessChanged();
				}
			}
		}
		
		/// <summary>
		/// Decimal(15,5). The setter does not check that the value is non-negative.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Tolerance", DbType="Decimal(15,5)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> Tolerance
		{
			get
			{
				return this._Tolerance;
			}
			set
			{
				if ((this._Tolerance != value))
				{
					this.OnToleranceChanging(value);
					this.SendPropertyChanging();
					this._Tolerance = value;
					this.SendPropertyChanged("Tolerance");
					this.OnToleranceChanged();
				}
			}
		}
		
		/// <summary>
		/// Decimal(15,9) leaves only 6 integer digits, so the largest storable value is
		/// 999999.999999999, traded for nine decimal places.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WeightFactor", DbType="Decimal(15,9)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> WeightFactor
		{
			get
			{
				return this._WeightFactor;
			}
			set
			{
				if ((this._WeightFactor != value))
				{
					this.OnWeightFactorChanging(value);
					this.SendPropertyChanging();
					this._WeightFactor = value;
					this.SendPropertyChanged("WeightFactor");
					this.OnWeightFactorChanged();
				}
			}
		}
		
		/// <summary>
		/// Stock dimensions are independent of PartWidth and PartLength. Nothing here checks that a
		/// part fits the stock.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_StockWidth", DbType="Decimal(15,5)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> StockWidth
		{
			get
			{
				return this._StockWidth;
			}
			set
			{
				if ((this._StockWidth != value))
				{
					this.OnStockWidthChanging(value);
					this.SendPropertyChanging();
					this._StockWidth = value;
					this.SendPropertyChanged("StockWidth");
					this.OnStockWidthChanged();
				}
			}
		}
		
		/// <summary>
		/// Decimal(15,5), stored without reference to StockWidth or the part dimensions.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_StockLength", DbType="Decimal(15,5)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> StockLength
		{
			get
			{
				return this._StockLength;
			}
			set
			{
				if ((this._StockLength != value))
				{
					this.OnStockLengthChanging(value);
					this.SendPropertyChanging();
					this._StockLength = value;
					this.SendPropertyChanged("StockLength");
					this.OnStockLengthChanged();
				}
			}
		}
		
		/// <summary>
		/// Int column. The unit of the value is not fixed by this code, and no bound is enforced.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LeadTime", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> LeadTime
		{
			get
			{
				return this._LeadTime;
			}
			set
			{
				if ((this._LeadTime != value))
				{
					this.OnLeadTimeChanging(value);
					this.SendPropertyChanging();
					this._LeadTime = value;
					this.SendPropertyChanged("LeadTime");
					this.OnLeadTimeChanged();
				}
			}
		}

		/// <summary>
		/// A separate Decimal(17,5) column from SetupCost and SetupPrice. Writing any one of the
		/// three leaves the other two unchanged.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SetupCharge", DbType="Decimal(17,5)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> SetupCharge
		{
			get
			{
				return this._SetupCharge;
			}
			set
			{
				if ((this._SetupCharge != value))
				{
					this.OnSetupChargeChanging(value);
					this.SendPropertyChanging();
					this._SetupCharge = value;
					this.SendPropertyChanged("SetupCharge");
					this.OnSetupChargeChanged();
				}
			}
		}
		
		/// <summary>
		/// Stored only. No setter or getter here applies it as a floor to RunPrice, SetupPrice or
		/// any other value.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MinimumCharge", DbType="Decimal(17,5)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> MinimumCharge
		{
			get
			{
				return this._MinimumCharge;
			}
			set
			{
				if ((this._MinimumCharge != value))
				{
					this.OnMinimumChargeChanging(value);
					this.SendPropertyChanging();
					this._MinimumCharge = value;
					this.SendPropertyChanged("MinimumCharge");
					this.OnMinimumChargeChanged();
				}
			}
		}
		
		/// <summary>
		/// Decimal(15,5), independent of StockWidth.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PartWidth", DbType="Decimal(15,5)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> PartWidth
		{
			get
			{
				return this._PartWidth;
			}
			set
			{
				if ((this._PartWidth != value))
				{
					this.OnPartWidthChanging(value);
					this.SendPropertyChanging();
					this._PartWidth = value;
					this.SendPropertyChanged("PartWidth");
					this.OnPartWidthChanged();
				}
			}
		}
		
		/// <summary>
		/// Last mapped column, Decimal(15,5), following the same compare, hook, notify, write,
		/// notify, hook order as every other property.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PartLength", DbType="Decimal(15,5)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> PartLength
		{
			get
			{
				return this._PartLength;
			}
			set
			{
				if ((this._PartLength != value))
				{
					this.OnPartLengthChanging(value);
					this.SendPropertyChanging();
					this._PartLength = value;
					this.SendPropertyChanged("PartLength");
					this.OnPartLengthChanged();
				}
			}
		}
	
		#region Extensibility Method Definitions
		/// <summary>
		/// Declaration-only partial methods. If no other part of the class supplies a body, the
		/// call and the evaluation of its argument are dropped entirely, so hooks cost nothing
		/// unless implemented. Each Changing hook receives the proposed value while the field still
		/// holds the old one, and can throw to veto the change before any notification.
		/// </summary>
		partial void OnUnitOfMeasureSetFKChanging(System.Nullable<int> value);
		/// <summary>
		/// Changed hooks take no argument and run last, after the field is written and the change
		/// is announced; read the property to get the new value.
		/// </summary>
		partial void OnUnitOfMeasureSetFKChanged();
		partial void OnCalculationTypeFKChanging(System.Nullable<int> value);
		partial void OnCalculationTypeFKChanged();
		partial void OnRequestForQuoteLineFKChanging(System.Nullable<int> value);
		partial void OnRequestForQuoteLineFKChanged();
		partial void OnToolChanging(System.Nullable<bool> value);
		partial void OnToolChanged();
		partial void OnSequenceNumberChanging(System.Nullable<int> value);
		partial void OnSequenceNumberChanged();
		partial void OnBatchSizeChanging(System.Nullable<decimal> value);
		partial void OnBatchSizeChanged();
		partial void OnSetupTimeChanging(System.Nullable<decimal> value);
		partial void OnSetupTimeChanged();
		partial void OnSetupLaborCostChanging(System.Nullable<decimal> value);
		partial void OnSetupLaborCostChanged();
		partial void OnSetupEquipmentChargeChanging(System.Nullable<decimal> value);
		partial void OnSetupEquipmentChargeChanged();
		partial void OnSetupCostChanging(System.Nullable<decimal> value);
		partial void OnSetupCostChanged();
		partial void OnSetupPriceChanging(System.Nullable<decimal> value);
		partial void OnSetupPriceChanged();
		partial void OnSetupOperationProfitRateChanging(System.Nullable<decimal> value);
		partial void OnSetupOperationProfitRateChanged();
		partial void OnSetupOperationOverHeadRateChanging(System.Nullable<decimal> value);
		partial void OnSetupOperationOverHeadRateChanged();
		partial void OnSetupEmployeesChanging(System.Nullable<int> value);
		partial void OnSetupEmployeesChanged();
		partial void OnSetupEmployeeRateChanging(System.Nullable<decimal> value);
		partial void OnSetupEmployeeRateChanged();
		partial void OnSetupEmployeeOverHeadRateChanging(System.Nullable<decimal> value);
		partial void OnSetupEmployeeOverHeadRateChanged();
		partial void OnSetupMarkupPercentageChanging(System.Nullable<decimal> value);
		partial void OnSetupMarkupPercentageChanged();
		/// <summary>
		/// Receives the incoming string, which may be null.
		/// </summary>
		partial void OnSetupFormulaChanging(string value);
		partial void OnSetupFormulaChanged();
		partial void OnRunTimeChanging(System.Nullable<decimal> value);
		partial void OnRunTimeChanged();
		partial void OnRunLaborCostChanging(System.Nullable<decimal> value);
		partial void OnRunLaborCostChanged();
		partial void OnRunEquipmentChargeChanging(System.Nullable<decimal> value);
		partial void OnRunEquipmentChargeChanged();
		partial void OnRunCostChanging(System.Nullable<decimal> value);
		partial void OnRunCostChanged();
		partial void OnRunPriceChanging(System.Nullable<decimal> value);
		partial void OnRunPriceChanged();
		partial void OnRunOperationProfitRateChanging(System.Nullable<decimal> value);
		partial void OnRunOperationProfitRateChanged();
		partial void OnRunOperationOverHeadRateChanging(System.Nullable<decimal> value);
		partial void OnRunOperationOverHeadRateChanged();
		partial void OnRunEmployeesChanging(System.Nullable<int> value);
		partial void OnRunEmployeesChanged();
		partial void OnRunEmployeeRateChanging(System.Nullable<decimal> value);
		partial void OnRunEmployeeRateChanged();
		partial void OnRunEmployeeOverHeadRateChanging(System.Nullable<decimal> value);
		partial void OnRunEmployeeOverHeadRateChanged();
		partial void OnRunMarkupPercentageChanging(System.Nullable<decimal> value);
		partial void OnRunMarkupPercentageChanged();
		partial void OnRunFormulaChanging(string value);
		partial void OnRunFormulaChanged();
		partial void OnUnattendedOperationChanging(System.Nullable<bool> value);
		partial void OnUnattendedOperationChanged();
		partial void OnUnattendedPercentageChanging(System.Nullable<decimal> value);
		partial void OnUnattendedPercentageChanged();
		partial void OnDoNotUseDeliveryScheduleChanging(System.Nullable<bool> value);
		partial void OnDoNotUseDeliveryScheduleChanged();
		partial void OnVendorUnitChanging(System.Nullable<decimal> value);
		partial void OnVendorUnitChanged();
		partial void OnDrawingNumberChanging(string value);
		partial void OnDrawingNumberChanged();
		partial void OnMarkNumberChanging(string value);
		partial void OnMarkNumberChanged();
		partial void OnGrainDirectionChanging(System.Nullable<bool> value);
		partial void OnGrainDirectionChanged();
		partial void OnThicknessChanging(System.Nullable<decimal> value);
		partial void OnThicknessChanged();
		partial void OnToleranceChanging(System.Nullable<decimal> value);
		partial void OnToleranceChanged();
		partial void OnWeightFactorChanging(System.Nullable<decimal> value);
		partial void OnWeightFactorChanged();
		partial void OnStockWidthChanging(System.Nullable<decimal> value);
		partial void OnStockWidthChanged();
		partial void OnStockLengthChanging(System.Nullable<decimal> value);
		partial void OnStockLengthChanged();
		partial void OnLeadTimeChanging(System.Nullable<int> value);
		partial void OnLeadTimeChanged();
		partial void OnSetupChargeChanging(System.Nullable<decimal> value);
		partial void OnSetupChargeChanged();
		partial void OnMinimumChargeChanging(System.Nullable<decimal> value);
		partial void OnMinimumChargeChanged();
		partial void OnPartWidthChanging(System.Nullable<decimal> value);
		partial void OnPartWidthChanged();
		partial void OnPartLengthChanging(System.Nullable<decimal> value);
		/// <summary>
		/// Runs after PartLength is written and its notification sent. Like every Changed hook, it
		/// does not run when the assigned value equals the stored one.
		/// </summary>
		partial void OnPartLengthChanged();
		#endregion
	}
}
