/*
 * Maps rows of dbo.Operation for LINQ to SQL in the style of the other entities: identity key,
 * notifying setters, rowversion LastAccess and the associations that the other entities declare
 * towards it.
 */
namespace Lorrania.BusinessObjects
{
	using System;
	using System.ComponentModel;
	using System.Data.Linq;
	using System.Data.Linq.Mapping;

	[Table(Name = "dbo.Operation")]
	public partial class Operation : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// Shared by every PropertyChanging raise on any Operation; its empty property name means
		/// listeners learn only that something is about to change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private int _OperationPK;
		/// <summary>
		/// Each of these four nullable keys is guarded by an EntityRef below; null means the
		/// operation has no related row of that kind.
		/// </summary>
		private int? _DivisionFK;
		private int? _WorkCenterFK;
		/// <summary>
		/// Both formula keys point at OperationFormula rows: RunFormulaFK is paired with
		/// _OperationFormula and SetupFormulaFK with _OperationFormula1, which is why two
		/// references of the same type exist.
		/// </summary>
		private int? _RunFormulaFK;
		private int? _SetupFormulaFK;
		private string _Name;
		private bool? _UnattendedOperation;
		private int? _RunEmployees;
		private int? _SetupEmployees;
		/// <summary>
		/// The Run and Setup fields form parallel groups; the Calculate methods below read a base
		/// employee and profit rate plus Expedite, Production and Prototype variants of each, with
		/// one operation overhead rate and one employee overhead rate per group shared by all
		/// variants.
		/// </summary>
		private decimal? _RunEmployeeRate;
		private decimal? _RunOperationProfitRate;
		private decimal? _SetupEmployeeRate;
		private decimal? _SetupOperationProfitRate;
		private decimal? _UnattendedPercentage;
		private string _Code;
		/// <summary>
		/// Enabled is the only non-nullable mapped column besides the key, so a new Operation
		/// starts with false until it is set.
		/// </summary>
		private bool _Enabled;
		private decimal? _RunEmployeeOverHeadRate;
		private decimal? _RunEmployeeRateExpedite;
		private decimal? _RunEmployeeRateProduction;
		private decimal? _RunEmployeeRatePrototype;
		private decimal? _RunMarkupPercentage;
		private decimal? _RunOperationOverHeadRate;
		private decimal? _RunOperationProfitRateExpedite;
		private decimal? _RunOperationProfitRateProduction;
		private decimal? _RunOperationProfitRatePrototype;
		private decimal? _SetupEmployeeOverHeadRate;
		private decimal? _SetupEmployeeRateExpedite;
		private decimal? _SetupEmployeeRateProduction;
		private decimal? _SetupEmployeeRatePrototype;
		private decimal? _SetupMarkupPercentage;
		private decimal? _SetupOperationOverHeadRate;
		private decimal? _SetupOperationProfitRateExpedite;
		private decimal? _SetupOperationProfitRateProduction;
		private decimal? _SetupOperationProfitRatePrototype;
		private string _Description;
		private string _ExternalReferenceNumber;
		private Binary _LastAccess;
		private EntityRef<Division> _Division;
		private EntityRef<WorkCenter> _WorkCenter;
		private EntityRef<OperationFormula> _OperationFormula;
		private EntityRef<OperationFormula> _OperationFormula1;
		/// <summary>
		/// Work centers whose DefaultOperationFK is this operation; this differs from _WorkCenter,
		/// which follows this operation's own WorkCenterFK.
		/// </summary>
		private EntitySet<WorkCenter> _WorkCenters;
		private EntitySet<WorkOrderAssembly> _WorkOrderAssemblies;
		private EntitySet<QuoteAssembly> _QuoteAssemblies;
		/// <summary>
		/// Both sets hold OperationOperationRelation rows: the first matches on OperationFromFK and
		/// the second on OperationToFK, so a relation can appear in one operation's first set and
		/// another's second.
		/// </summary>
		private EntitySet<OperationOperationRelation> _OperationOperationRelations;
		private EntitySet<OperationOperationRelation> _OperationOperationRelations1;
		private EntitySet<RouterWorkCenter> _RouterWorkCenters;

		/// <summary>
		/// The four EntityRef fields start empty and unloaded, which the foreign key setters depend
		/// on, and each EntitySet gets callbacks that keep the child's reference in step with
		/// membership.
		/// </summary>
		public Operation()
		{
			_Division = default(EntityRef<Division>);
			_WorkCenter = default(EntityRef<WorkCenter>);
			_OperationFormula = default(EntityRef<OperationFormula>);
			_OperationFormula1 = default(EntityRef<OperationFormula>);
			_WorkCenters = new EntitySet<WorkCenter>(new Action<WorkCenter>(attach_WorkCenters), new Action<WorkCenter>(detach_WorkCenters));
			_WorkOrderAssemblies = new EntitySet<WorkOrderAssembly>(new Action<WorkOrderAssembly>(attach_WorkOrderAssemblies), new Action<WorkOrderAssembly>(detach_WorkOrderAssemblies));
			_QuoteAssemblies = new EntitySet<QuoteAssembly>(new Action<QuoteAssembly>(attach_QuoteAssemblies), new Action<QuoteAssembly>(detach_QuoteAssemblies));
			_OperationOperationRelations = new EntitySet<OperationOperationRelation>(new Action<OperationOperationRelation>(attach_OperationOperationRelations), new Action<OperationOperationRelation>(detach_OperationOperationRelations));
			_OperationOperationRelations1 = new EntitySet<OperationOperationRelation>(new Action<OperationOperationRelation>(attach_OperationOperationRelations1), new Action<OperationOperationRelation>(detach_OperationOperationRelations1));
			_RouterWorkCenters = new EntitySet<RouterWorkCenter>(new Action<RouterWorkCenter>(attach_RouterWorkCenters), new Action<RouterWorkCenter>(detach_RouterWorkCenters));
		}

		/// <summary>
		/// The database issues this IDENTITY key, and AutoSync.OnInsert copies it back once
		/// inserted; until then it holds the default 0.
		/// </summary>
		[Column(Storage = "_OperationPK", AutoSync = AutoSync.OnInsert, DbType = "Int NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true, UpdateCheck = UpdateCheck.Never)]
		public int OperationPK
		{
			get { return _OperationPK; }
			set { if (_OperationPK != value) { SendPropertyChanging(); _OperationPK = value; SendPropertyChanged("OperationPK"); } }
		}

		[Column(Storage = "_DivisionFK", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
		public int? DivisionFK
		{
			get { return _DivisionFK; }
			// Once Division has been read or assigned, changing DivisionFK throws
			// ForeignKeyReferenceAlreadyHasValueException, so from then on the link has to move
			// through the Division property; writing the same value never throws.
			set { if (_DivisionFK != value) { if (_Division.HasLoadedOrAssignedValue) throw new ForeignKeyReferenceAlreadyHasValueException(); SendPropertyChanging(); _DivisionFK = value; SendPropertyChanged("DivisionFK"); } }
		}

		[Column(Storage = "_WorkCenterFK", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
		public int? WorkCenterFK
		{
			get { return _WorkCenterFK; }
			set { if (_WorkCenterFK != value) { if (_WorkCenter.HasLoadedOrAssignedValue) throw new ForeignKeyReferenceAlreadyHasValueException(); SendPropertyChanging(); _WorkCenterFK = value; SendPropertyChanged("WorkCenterFK"); } }
		}

		[Column(Storage = "_RunFormulaFK", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
		public int? RunFormulaFK
		{
			get { return _RunFormulaFK; }
			// RunFormulaFK is guarded by _OperationFormula, the reference behind both
			// OperationFormula and RunOperationFormula.
			set { if (_RunFormulaFK != value) { if (_OperationFormula.HasLoadedOrAssignedValue) throw new ForeignKeyReferenceAlreadyHasValueException(); SendPropertyChanging(); _RunFormulaFK = value; SendPropertyChanged("RunFormulaFK"); } }
		}

		[Column(Storage = "_SetupFormulaFK", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
		public int? SetupFormulaFK
		{
			get { return _SetupFormulaFK; }
			// SetupFormulaFK is guarded by _OperationFormula1, the reference behind both
			// OperationFormula1 and SetupOperationFormula.
			set { if (_SetupFormulaFK != value) { if (_OperationFormula1.HasLoadedOrAssignedValue) throw new ForeignKeyReferenceAlreadyHasValueException(); SendPropertyChanging(); _SetupFormulaFK = value; SendPropertyChanged("SetupFormulaFK"); } }
		}

		[Column(Storage = "_Name", DbType = "NVarChar(100)", UpdateCheck = UpdateCheck.Never)]
		public string Name
		{
			get { return _Name; }
			set { if (_Name != value) { SendPropertyChanging(); _Name = value; SendPropertyChanged("Name"); } }
		}

		[Column(Storage = "_UnattendedOperation", DbType = "Bit", UpdateCheck = UpdateCheck.Never)]
		public bool? UnattendedOperation
		{
			get { return _UnattendedOperation; }
			set { if (_UnattendedOperation != value) { SendPropertyChanging(); _UnattendedOperation = value; SendPropertyChanged("UnattendedOperation"); } }
		}

		[Column(Storage = "_RunEmployees", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
		public int? RunEmployees
		{
			get { return _RunEmployees; }
			set { if (_RunEmployees != value) { SendPropertyChanging(); _RunEmployees = value; SendPropertyChanged("RunEmployees"); } }
		}

		[Column(Storage = "_SetupEmployees", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
		public int? SetupEmployees
		{
			get { return _SetupEmployees; }
			set { if (_SetupEmployees != value) { SendPropertyChanging(); _SetupEmployees = value; SendPropertyChanged("SetupEmployees"); } }
		}

		/// <summary>
		/// Every Decimal(17,5) rate column holds up to 12 digits before the point and 5 after it;
		/// the setters do not round or check the values.
		/// </summary>
		[Column(Storage = "_RunEmployeeRate", DbType = "Decimal(17,5)", UpdateCheck = UpdateCheck.Never)]
		public decimal? RunEmployeeRate
		{
			get { return _RunEmployeeRate; }
			set { if (_RunEmployeeRate != value) { SendPropertyChanging(); _RunEmployeeRate = value; SendPropertyChanged("RunEmployeeRate"); } }
		}

		[Column(Storage = "_RunOperationProfitRate", DbType = "Decimal(17,5)", UpdateCheck = UpdateCheck.Never)]
		public decimal? RunOperationProfitRate
		{
			get { return _RunOperationProfitRate; }
			set { if (_RunOperationProfitRate != value) { SendPropertyChanging(); _RunOperationProfitRate = value; SendPropertyChanged("RunOperationProfitRate"); } }
		}

		[Column(Storage = "_SetupEmployeeRate", DbType = "Decimal(17,5)", UpdateCheck = UpdateCheck.Never)]
		public decimal? SetupEmployeeRate
		{
			get { return _SetupEmployeeRate; }
			set { if (_SetupEmployeeRate != value) { SendPropertyChanging(); _SetupEmployeeRate = value; SendPropertyChanged("SetupEmployeeRate"); } }
		}

		[Column(Storage = "_SetupOperationProfitRate", DbType = "Decimal(17,5)", UpdateCheck = UpdateCheck.Never)]
		public decimal? SetupOperationProfitRate
		{
			get { return _SetupOperationProfitRate; }
			set { if (_SetupOperationProfitRate != value) { SendPropertyChanging(); _SetupOperationProfitRate = value; SendPropertyChanged("SetupOperationProfitRate"); } }
		}

		[Column(Storage = "_UnattendedPercentage", DbType = "Decimal(17,5)", UpdateCheck = UpdateCheck.Never)]
		public decimal? UnattendedPercentage
		{
			get { return _UnattendedPercentage; }
			set { if (_UnattendedPercentage != value) { SendPropertyChanging(); _UnattendedPercentage = value; SendPropertyChanged("UnattendedPercentage"); } }
		}

		[Column(Storage = "_Code", DbType = "NVarChar(100)", UpdateCheck = UpdateCheck.Never)]
		public string Code
		{
			get { return _Code; }
			set { if (_Code != value) { SendPropertyChanging(); _Code = value; SendPropertyChanged("Code"); } }
		}

		/// <summary>
		/// CanBeNull = false together with the non-nullable bool means this column is always saved
		/// as true or false.
		/// </summary>
		[Column(Storage = "_Enabled", DbType = "Bit NOT NULL", CanBeNull = false, UpdateCheck = UpdateCheck.Never)]
		public bool Enabled
		{
			get { return _Enabled; }
			set { if (_Enabled != value) { SendPropertyChanging(); _Enabled = value; SendPropertyChanged("Enabled"); } }
		}

		[Column(Storage = "_RunEmployeeOverHeadRate", DbType = "Decimal(17,5)", UpdateCheck = UpdateCheck.Never)]
		public decimal? RunEmployeeOverHeadRate
		{
			get { return _RunEmployeeOverHeadRate; }
			set { if (_RunEmployeeOverHeadRate != value) { SendPropertyChanging(); _RunEmployeeOverHeadRate = value; SendPropertyChanged("RunEmployeeOverHeadRate"); } }
		}

		[Column(Storage = "_RunEmployeeRateExpedite", DbType = "Decimal(17,5)", UpdateCheck = UpdateCheck.Never)]
		public decimal? RunEmployeeRateExpedite
		{
			get { return _RunEmployeeRateExpedite; }
			set { if (_RunEmployeeRateExpedite != value) { SendPropertyChanging(); _RunEmployeeRateExpedite = value; SendPropertyChanged("RunEmployeeRateExpedite"); } }
		}

		[Column(Storage = "_RunEmployeeRateProduction", DbType = "Decimal(17,5)", UpdateCheck = UpdateCheck.Never)]
		public decimal? RunEmployeeRateProduction
		{
			get { return _RunEmployeeRateProduction; }
			set { if (_RunEmployeeRateProduction != value) { SendPropertyChanging(); _RunEmployeeRateProduction = value; SendPropertyChanged("RunEmployeeRateProduction"); } }
		}

		[Column(Storage = "_RunEmployeeRatePrototype", DbType = "Decimal(17,5)", UpdateCheck = UpdateCheck.Never)]
		public decimal? RunEmployeeRatePrototype
		{
			get { return _RunEmployeeRatePrototype; }
			set { if (_RunEmployeeRatePrototype != value) { SendPropertyChanging(); _RunEmployeeRatePrototype = value; SendPropertyChanged("RunEmployeeRatePrototype"); } }
		}

		[Column(Storage = "_RunMarkupPercentage", DbType = "Decimal(17,5)", UpdateCheck = UpdateCheck.Never)]
		public decimal? RunMarkupPercentage
		{
			get { return _RunMarkupPercentage; }
			set { if (_RunMarkupPercentage != value) { SendPropertyChanging(); _RunMarkupPercentage = value; SendPropertyChanged("RunMarkupPercentage"); } }
		}

		[Column(Storage = "_RunOperationOverHeadRate", DbType = "Decimal(17,5)", UpdateCheck = UpdateCheck.Never)]
		public decimal? RunOperationOverHeadRate
		{
			get { return _RunOperationOverHeadRate; }
			set { if (_RunOperationOverHeadRate != value) { SendPropertyChanging(); _RunOperationOverHeadRate = value; SendPropertyChanged("RunOperationOverHeadRate"); } }
		}

		[Column(Storage = "_RunOperationProfitRateExpedite", DbType = "Decimal(17,5)", UpdateCheck = UpdateCheck.Never)]
		public decimal? RunOperationProfitRateExpedite
		{
			get { return _RunOperationProfitRateExpedite; }
			set { if (_RunOperationProfitRateExpedite != value) { SendPropertyChanging(); _RunOperationProfitRateExpedite = value; SendPropertyChanged("RunOperationProfitRateExpedite"); } }
		}

		[Column(Storage = "_RunOperationProfitRateProduction", DbType = "Decimal(17,5)", UpdateCheck = UpdateCheck.Never)]
		public decimal? RunOperationProfitRateProduction
		{
			get { return _RunOperationProfitRateProduction; }
			set { if (_RunOperationProfitRateProduction != value) { SendPropertyChanging(); _RunOperationProfitRateProduction = value; SendPropertyChanged("RunOperationProfitRateProduction"); } }
		}

		[Column(Storage = "_RunOperationProfitRatePrototype", DbType = "Decimal(17,5)", UpdateCheck = UpdateCheck.Never)]
		public decimal? RunOperationProfitRatePrototype
		{
			get { return _RunOperationProfitRatePrototype; }
			set { if (_RunOperationProfitRatePrototype != value) { SendPropertyChanging(); _RunOperationProfitRatePrototype = value; SendPropertyChanged("RunOperationProfitRatePrototype"); } }
		}

		[Column(Storage = "_SetupEmployeeOverHeadRate", DbType = "Decimal(17,5)", UpdateCheck = UpdateCheck.Never)]
		public decimal? SetupEmployeeOverHeadRate
		{
			get { return _SetupEmployeeOverHeadRate; }
			set { if (_SetupEmployeeOverHeadRate != value) { SendPropertyChanging(); _SetupEmployeeOverHeadRate = value; SendPropertyChanged("SetupEmployeeOverHeadRate"); } }
		}

		[Column(Storage = "_SetupEmployeeRateExpedite", DbType = "Decimal(17,5)", UpdateCheck = UpdateCheck.Never)]
		public decimal? SetupEmployeeRateExpedite
		{
			get { return _SetupEmployeeRateExpedite; }
			set { if (_SetupEmployeeRateExpedite != value) { SendPropertyChanging(); _SetupEmployeeRateExpedite = value; SendPropertyChanged("SetupEmployeeRateExpedite"); } }
		}

		[Column(Storage = "_SetupEmployeeRateProduction", DbType = "Decimal(17,5)", UpdateCheck = UpdateCheck.Never)]
		public decimal? SetupEmployeeRateProduction
		{
			get { return _SetupEmployeeRateProduction; }
			set { if (_SetupEmployeeRateProduction != value) { SendPropertyChanging(); _SetupEmployeeRateProduction = value; SendPropertyChanged("SetupEmployeeRateProduction"); } }
		}

		[Column(Storage = "_SetupEmployeeRatePrototype", DbType = "Decimal(17,5)", UpdateCheck = UpdateCheck.Never)]
		public decimal? SetupEmployeeRatePrototype
		{
			get { return _SetupEmployeeRatePrototype; }
			set { if (_SetupEmployeeRatePrototype != value) { SendPropertyChanging(); _SetupEmployeeRatePrototype = value; SendPropertyChanged("SetupEmployeeRatePrototype"); } }
		}

		[Column(Storage = "_SetupMarkupPercentage", DbType = "Decimal(17,5)", UpdateCheck = UpdateCheck.Never)]
		public decimal? SetupMarkupPercentage
		{
			get { return _SetupMarkupPercentage; }
			set { if (_SetupMarkupPercentage != value) { SendPropertyChanging(); _SetupMarkupPercentage = value; SendPropertyChanged("SetupMarkupPercentage"); } }
		}

		[Column(Storage = "_SetupOperationOverHeadRate", DbType = "Decimal(17,5)", UpdateCheck = UpdateCheck.Never)]
		public decimal? SetupOperationOverHeadRate
		{
			get { return _SetupOperationOverHeadRate; }
			set { if (_SetupOperationOverHeadRate != value) { SendPropertyChanging(); _SetupOperationOverHeadRate = value; SendPropertyChanged("SetupOperationOverHeadRate"); } }
		}

		[Column(Storage = "_SetupOperationProfitRateExpedite", DbType = "Decimal(17,5)", UpdateCheck = UpdateCheck.Never)]
		public decimal? SetupOperationProfitRateExpedite
		{
			get { return _SetupOperationProfitRateExpedite; }
			set { if (_SetupOperationProfitRateExpedite != value) { SendPropertyChanging(); _SetupOperationProfitRateExpedite = value; SendPropertyChanged("SetupOperationProfitRateExpedite"); } }
		}

		[Column(Storage = "_SetupOperationProfitRateProduction", DbType = "Decimal(17,5)", UpdateCheck = UpdateCheck.Never)]
		public decimal? SetupOperationProfitRateProduction
		{
			get { return _SetupOperationProfitRateProduction; }
			set { if (_SetupOperationProfitRateProduction != value) { SendPropertyChanging(); _SetupOperationProfitRateProduction = value; SendPropertyChanged("SetupOperationProfitRateProduction"); } }
		}

		[Column(Storage = "_SetupOperationProfitRatePrototype", DbType = "Decimal(17,5)", UpdateCheck = UpdateCheck.Never)]
		public decimal? SetupOperationProfitRatePrototype
		{
			get { return _SetupOperationProfitRatePrototype; }
			set { if (_SetupOperationProfitRatePrototype != value) { SendPropertyChanging(); _SetupOperationProfitRatePrototype = value; SendPropertyChanged("SetupOperationProfitRatePrototype"); } }
		}

		[Column(Storage = "_Description", DbType = "NVarChar(100)", UpdateCheck = UpdateCheck.Never)]
		public string Description
		{
			get { return _Description; }
			set { if (_Description != value) { SendPropertyChanging(); _Description = value; SendPropertyChanged("Description"); } }
		}

		[Column(Storage = "_ExternalReferenceNumber", DbType = "NVarChar(50)", UpdateCheck = UpdateCheck.Never)]
		public string ExternalReferenceNumber
		{
			get { return _ExternalReferenceNumber; }
			set { if (_ExternalReferenceNumber != value) { SendPropertyChanging(); _ExternalReferenceNumber = value; SendPropertyChanged("ExternalReferenceNumber"); } }
		}

		/// <summary>
		/// The rowversion is the only value checked for concurrency, since every other column is
		/// UpdateCheck.Never; AutoSync.Always reloads it after each insert and update.
		/// </summary>
		[Column(Storage = "_LastAccess", AutoSync = AutoSync.Always, DbType = "rowversion", IsDbGenerated = true, IsVersion = true, UpdateCheck = UpdateCheck.Never)]
		public Binary LastAccess
		{
			get { return _LastAccess; }
			set { if (_LastAccess != value) { SendPropertyChanging(); _LastAccess = value; SendPropertyChanged("LastAccess"); } }
		}

		[Association(Name = "Division_Operation", Storage = "_Division", ThisKey = "DivisionFK", OtherKey = "DivisionPK", IsForeignKey = true)]
		public Division Division
		{
			get { return _Division.Entity; }
			set
			{
				// When this operation is tracked by a DataContext, reading Entity may load the
				// current division on demand.
				Division previousValue = _Division.Entity;
				// The body is skipped only when the same division is assigned again to a reference
				// that is already loaded or assigned; assigning to an unloaded reference always
				// runs and marks it as assigned.
				if (previousValue != value || _Division.HasLoadedOrAssignedValue == false)
				{
					SendPropertyChanging();
					if (previousValue != null)
					{
						// The reference is cleared before Remove, so a detach callback on the
						// division's side that sets this property to null sees nothing left to
						// change.
						_Division.Entity = null;
						previousValue.Operations.Remove(this);
					}
					_Division.Entity = value;
					if (value != null)
					{
						// _Division already holds the new value here, so an attach callback that
						// sets Division back to this division returns at once without looping.
						value.Operations.Add(this);
						// The key is copied as the division has it now; a division with DivisionPK
						// 4 leaves DivisionFK at 4, and no DivisionFK notification is raised.
						_DivisionFK = value.DivisionPK;
					}
					else
					{
						// Assigning null clears DivisionFK too, so the operation is saved with no
						// division.
						_DivisionFK = default(int?);
					}
					SendPropertyChanged("Division");
				}
			}
		}

		[Association(Name = "WorkCenter_Operation", Storage = "_WorkCenter", ThisKey = "WorkCenterFK", OtherKey = "WorkCenterPK", IsForeignKey = true)]
		public WorkCenter WorkCenter
		{
			get { return _WorkCenter.Entity; }
			set
			{
				// The same ordering as Division applies here: old link removed, new reference
				// stored, then this operation added to the work center's Operations and
				// WorkCenterFK copied.
				WorkCenter previousValue = _WorkCenter.Entity;
				if (previousValue != value || _WorkCenter.HasLoadedOrAssignedValue == false)
				{
					SendPropertyChanging();
					if (previousValue != null)
					{
						_WorkCenter.Entity = null;
						previousValue.Operations.Remove(this);
					}
					_WorkCenter.Entity = value;
					if (value != null)
					{
						value.Operations.Add(this);
						_WorkCenterFK = value.WorkCenterPK;
					}
					else
					{
						_WorkCenterFK = default(int?);
					}
					SendPropertyChanged("WorkCenter");
				}
			}
		}

		[Association(Name = "OperationFormula_Operation", Storage = "_OperationFormula", ThisKey = "RunFormulaFK", OtherKey = "OperationFormulaPK", IsForeignKey = true)]
		public OperationFormula OperationFormula
		{
			get { return _OperationFormula.Entity; }
			set
			{
				OperationFormula previousValue = _OperationFormula.Entity;
				if (previousValue != value || _OperationFormula.HasLoadedOrAssignedValue == false)
				{
					SendPropertyChanging();
					if (previousValue != null)
					{
						_OperationFormula.Entity = null;
						// The run formula keeps its operations in Operations, and the setup
						// formula below uses Operations1, so one formula row can hold this
						// operation in either set.
						previousValue.Operations.Remove(this);
					}
					_OperationFormula.Entity = value;
					if (value != null)
					{
						value.Operations.Add(this);
						// For example, a formula with OperationFormulaPK 12 assigned here sets
						// RunFormulaFK to 12 and leaves SetupFormulaFK as it was.
						_RunFormulaFK = value.OperationFormulaPK;
					}
					else
					{
						_RunFormulaFK = default(int?);
					}
					SendPropertyChanged("OperationFormula");
				}
			}
		}

		[Association(Name = "OperationFormula_Operation1", Storage = "_OperationFormula1", ThisKey = "SetupFormulaFK", OtherKey = "OperationFormulaPK", IsForeignKey = true)]
		public OperationFormula OperationFormula1
		{
			get { return _OperationFormula1.Entity; }
			set
			{
				OperationFormula previousValue = _OperationFormula1.Entity;
				if (previousValue != value || _OperationFormula1.HasLoadedOrAssignedValue == false)
				{
					SendPropertyChanging();
					if (previousValue != null)
					{
						_OperationFormula1.Entity = null;
						// The setup reference works on Operations1 of the formula, matching the
						// SetupFormulaFK association.
						previousValue.Operations1.Remove(this);
					}
					_OperationFormula1.Entity = value;
					if (value != null)
					{
						value.Operations1.Add(this);
						// The setup key is copied from the formula and no SetupFormulaFK
						// notification is raised.
						_SetupFormulaFK = value.OperationFormulaPK;
					}
					else
					{
						_SetupFormulaFK = default(int?);
					}
					SendPropertyChanged("OperationFormula1");
				}
			}
		}

		[Association(Name = "Operation_WorkCenter", Storage = "_WorkCenters", ThisKey = "OperationPK", OtherKey = "DefaultOperationFK")]
		public EntitySet<WorkCenter> WorkCenters
		{
			get { return _WorkCenters; }
			// Assign refills each existing set rather than replacing it, so the callbacks set in
			// the constructor stay wired.
			set { _WorkCenters.Assign(value); }
		}

		[Association(Name = "Operation_WorkOrderAssembly", Storage = "_WorkOrderAssemblies", ThisKey = "OperationPK", OtherKey = "OperationFK")]
		public EntitySet<WorkOrderAssembly> WorkOrderAssemblies
		{
			get { return _WorkOrderAssemblies; }
			set { _WorkOrderAssemblies.Assign(value); }
		}

		[Association(Name = "Operation_QuoteAssembly", Storage = "_QuoteAssemblies", ThisKey = "OperationPK", OtherKey = "OperationFK")]
		public EntitySet<QuoteAssembly> QuoteAssemblies
		{
			get { return _QuoteAssemblies; }
			set { _QuoteAssemblies.Assign(value); }
		}

		/// <summary>
		/// Relations where this operation is the from side; attach_OperationOperationRelations sets
		/// the relation's Operation property.
		/// </summary>
		[Association(Name = "Operation_OperationOperationRelation", Storage = "_OperationOperationRelations", ThisKey = "OperationPK", OtherKey = "OperationFromFK")]
		public EntitySet<OperationOperationRelation> OperationOperationRelations
		{
			get { return _OperationOperationRelations; }
			set { _OperationOperationRelations.Assign(value); }
		}

		/// <summary>
		/// Relations where this operation is the to side; its callbacks set Operation1 on the
		/// relation instead.
		/// </summary>
		[Association(Name = "Operation_OperationOperationRelation1", Storage = "_OperationOperationRelations1", ThisKey = "OperationPK", OtherKey = "OperationToFK")]
		public EntitySet<OperationOperationRelation> OperationOperationRelations1
		{
			get { return _OperationOperationRelations1; }
			set { _OperationOperationRelations1.Assign(value); }
		}

		[Association(Name = "Operation_RouterWorkCenter", Storage = "_RouterWorkCenters", ThisKey = "OperationPK", OtherKey = "OperationFK")]
		public EntitySet<RouterWorkCenter> RouterWorkCenters
		{
			get { return _RouterWorkCenters; }
			set { _RouterWorkCenters.Assign(value); }
		}

		/// <summary>
		/// An alias for OperationFormula: reads and writes go through the RunFormulaFK reference,
		/// with all its notifications and key updates.
		/// </summary>
		public OperationFormula RunOperationFormula
		{
			get { return OperationFormula; }
			set { OperationFormula = value; }
		}

		/// <summary>
		/// An alias for OperationFormula1, the reference tied to SetupFormulaFK.
		/// </summary>
		public OperationFormula SetupOperationFormula
		{
			get { return OperationFormula1; }
			set { OperationFormula1 = value; }
		}

		/// <summary>
		/// These sell rates have no Column mapping and raise no notifications; they are not saved
		/// and stay at 0 until the matching Calculate method is called, and they do not update when
		/// the rates they come from change.
		/// </summary>
		public decimal SetupOperationSellRate { get; set; }
		public decimal SetupOperationSellRateExpedite { get; set; }
		public decimal SetupOperationSellRateProduction { get; set; }
		public decimal SetupOperationSellRatePrototype { get; set; }
		public decimal RunOperationSellRate { get; set; }
		public decimal RunOperationSellRateExpedite { get; set; }
		public decimal RunOperationSellRateProduction { get; set; }
		public decimal RunOperationSellRatePrototype { get; set; }

		/// <summary>
		/// Sell rate per hour as QuoteAssembly figures it: profit rate plus operation overhead plus
		/// the crew's employee and employee overhead rates; null rates count as zero.
		/// </summary>
		private static decimal SellRate(decimal? profitRate, decimal? overHeadRate, int? employees, decimal? employeeRate, decimal? employeeOverHeadRate)
		{
			// Example: profit 10, overhead 5, 2 employees, employee rate 20 and employee overhead
			// 3 give 10 + 5 + 2 × (20 + 3) = 61; with no employee count the result is just 15.
			return (profitRate ?? 0) + (overHeadRate ?? 0) + (employees ?? 0) * ((employeeRate ?? 0) + (employeeOverHeadRate ?? 0));
		}

		public void CalculateSetupOperationSellRate()
		{
			// The base setup rate combines the setup profit, overhead, employee count, employee
			// rate and employee overhead.
			SetupOperationSellRate = SellRate(SetupOperationProfitRate, SetupOperationOverHeadRate, SetupEmployees, SetupEmployeeRate, SetupEmployeeOverHeadRate);
		}

		public void CalculateSetupOperationSellRateExpedite()
		{
			// Only the profit and employee rates change for Expedite; the overhead rates and
			// SetupEmployees are the same ones used by the base calculation.
			SetupOperationSellRateExpedite = SellRate(SetupOperationProfitRateExpedite, SetupOperationOverHeadRate, SetupEmployees, SetupEmployeeRateExpedite, SetupEmployeeOverHeadRate);
		}

		public void CalculateSetupOperationSellRateProduction()
		{
			// The Production variant swaps in only the Production profit and employee rates.
			SetupOperationSellRateProduction = SellRate(SetupOperationProfitRateProduction, SetupOperationOverHeadRate, SetupEmployees, SetupEmployeeRateProduction, SetupEmployeeOverHeadRate);
		}

		public void CalculateSetupOperationSellRatePrototype()
		{
			// The Prototype variant likewise swaps in only the Prototype profit and employee
			// rates.
			SetupOperationSellRatePrototype = SellRate(SetupOperationProfitRatePrototype, SetupOperationOverHeadRate, SetupEmployees, SetupEmployeeRatePrototype, SetupEmployeeOverHeadRate);
		}

		public void CalculateRunOperationSellRate()
		{
			// The run rates follow the same pattern, using RunEmployees and the run overhead rates
			// for the base and for every variant.
			RunOperationSellRate = SellRate(RunOperationProfitRate, RunOperationOverHeadRate, RunEmployees, RunEmployeeRate, RunEmployeeOverHeadRate);
		}

		public void CalculateRunOperationSellRateExpedite()
		{
			RunOperationSellRateExpedite = SellRate(RunOperationProfitRateExpedite, RunOperationOverHeadRate, RunEmployees, RunEmployeeRateExpedite, RunEmployeeOverHeadRate);
		}

		public void CalculateRunOperationSellRateProduction()
		{
			RunOperationSellRateProduction = SellRate(RunOperationProfitRateProduction, RunOperationOverHeadRate, RunEmployees, RunEmployeeRateProduction, RunEmployeeOverHeadRate);
		}

		public void CalculateRunOperationSellRatePrototype()
		{
			// Each Calculate method fills only its own property, so each of the eight must be
			// called for all sell rates to be current.
			RunOperationSellRatePrototype = SellRate(RunOperationProfitRatePrototype, RunOperationOverHeadRate, RunEmployees, RunEmployeeRatePrototype, RunEmployeeOverHeadRate);
		}

		public event PropertyChangingEventHandler PropertyChanging;
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// The changing event is raised before a mapped field is written, and the changed event
		/// after it, in every setter above.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if (PropertyChanging != null)
			{
				PropertyChanging(this, emptyChangingEventArgs);
			}
		}

		protected virtual void SendPropertyChanged(string propertyName)
		{
			if (PropertyChanged != null)
			{
				PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		private void attach_WorkCenters(WorkCenter entity)
		{
			SendPropertyChanging();
			// The work center's Operation property takes over the link once this operation has
			// raised its own changing notification.
			entity.Operation = this;
		}

		private void detach_WorkCenters(WorkCenter entity)
		{
			SendPropertyChanging();
			entity.Operation = null;
		}

		private void attach_WorkOrderAssemblies(WorkOrderAssembly entity)
		{
			SendPropertyChanging();
			// Assembly rows added to WorkOrderAssemblies point their Operation back at this one,
			// and detach clears it again.
			entity.Operation = this;
		}

		private void detach_WorkOrderAssemblies(WorkOrderAssembly entity)
		{
			SendPropertyChanging();
			entity.Operation = null;
		}

		private void attach_QuoteAssemblies(QuoteAssembly entity)
		{
			SendPropertyChanging();
			entity.Operation = this;
		}

		private void detach_QuoteAssemblies(QuoteAssembly entity)
		{
			SendPropertyChanging();
			entity.Operation = null;
		}

		private void attach_OperationOperationRelations(OperationOperationRelation entity)
		{
			SendPropertyChanging();
			// The from-side set assigns Operation on the relation.
			entity.Operation = this;
		}

		private void detach_OperationOperationRelations(OperationOperationRelation entity)
		{
			SendPropertyChanging();
			entity.Operation = null;
		}

		private void attach_OperationOperationRelations1(OperationOperationRelation entity)
		{
			SendPropertyChanging();
			// The to-side set assigns Operation1, keeping the two roles apart on the same relation
			// row.
			entity.Operation1 = this;
		}

		private void detach_OperationOperationRelations1(OperationOperationRelation entity)
		{
			SendPropertyChanging();
			entity.Operation1 = null;
		}

		private void attach_RouterWorkCenters(RouterWorkCenter entity)
		{
			SendPropertyChanging();
			// A router work center added to the set is pointed at this operation; the detach below
			// clears that reference.
			entity.Operation = this;
		}

		private void detach_RouterWorkCenters(RouterWorkCenter entity)
		{
			SendPropertyChanging();
			entity.Operation = null;
		}

		public override int Id
		{
			// Id forwards to OperationPK, so writes through the base class raise the same
			// notifications as the key setter.
			get { return OperationPK; }
			set { OperationPK = value; }
		}
	}
}
