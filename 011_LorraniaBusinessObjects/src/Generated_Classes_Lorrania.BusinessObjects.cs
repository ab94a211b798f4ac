/*
 * Maps one row of the dbo.WorkOrderTotal table to a LINQ to SQL entity whose nullable decimal
 * columns hold actual, rework and estimated figures. On read, it derives variance, percentage and
 * sum values from those figures. Every column setter raises PropertyChanging before storing and
 * PropertyChanged after, and only when the value really differs; this is how a DataContext
 * tracking the object learns it has been modified. Conflict detection rests on the rowversion
 * column LastAccess alone, because every other column is marked UpdateCheck.Never. The constructor
 * creates the WorkOrder child set with attach and detach callbacks that keep each child's
 * back-reference on this row. The calculated properties have no column mapping and treat every
 * null column as zero.
 */
using System;

namespace Lorrania.BusinessObjects
{
/// <summary>
/// Binds the class to dbo.WorkOrderTotal. Only members carrying ColumnAttribute or
/// AssociationAttribute are persisted, so the calculated Variance, Percentage and Total properties
/// further down never reach the database and cannot be used as filters in a query sent to SQL
/// Server.
/// </summary>
[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.WorkOrderTotal")]
public class WorkOrderTotal : BusinessEntityBase, global::System.ComponentModel.INotifyPropertyChanging, global::System.ComponentModel.INotifyPropertyChanged
{
    /// <summary>
    /// Backing store for the identity key. It stays 0 on a newly constructed object until
    /// SubmitChanges inserts the row and the database-generated value is read back into it.
    /// </summary>
    private int _WorkOrderTotalPK;
    /// <summary>
    /// All hour and money fields are nullable, so a NULL column loads as null rather than 0. Every
    /// calculated property below replaces each null with zero before doing arithmetic, and callers
    /// reading these fields directly must handle null themselves.
    /// </summary>
    private System.Nullable<decimal> _TotalActualHours;
    private System.Nullable<decimal> _TotalReworkHours;
    private System.Nullable<decimal> _TotalEstimatedHours;
    private System.Nullable<decimal> _DirectLabor;
    private System.Nullable<decimal> _DirectLaborRework;
    private System.Nullable<decimal> _DirectLaborEstimated;
    private System.Nullable<decimal> _EmployeeOverhead;
    private System.Nullable<decimal> _EmployeeOverheadRework;
    private System.Nullable<decimal> _EmployeeOverheadEstimated;
    private System.Nullable<decimal> _WorkCenterOverhead;
    private System.Nullable<decimal> _WorkCenterOverheadRework;
    private System.Nullable<decimal> _WorkCenterOverheadEstimated;
    /// <summary>
    /// The material and hardware fields are declared interleaved. Mapping goes by the Storage name
    /// in each ColumnAttribute, not by declaration order, so the order has no effect on which
    /// column a field is loaded from.
    /// </summary>
    private System.Nullable<decimal> _MaterialCosts;
    private System.Nullable<decimal> _HardwareCostsRework;
    private System.Nullable<decimal> _MaterialCostsEstimated;
    private System.Nullable<decimal> _HardwareCosts;
    private System.Nullable<decimal> _MaterialCostsRework;
    private System.Nullable<decimal> _HardwareCostsEstimated;
    private System.Nullable<decimal> _OutsideProcessingCosts;
    private System.Nullable<decimal> _OutsideProcessingCostsRework;
    private System.Nullable<decimal> _OutsideProcessingCostsEstimated;
    private System.Nullable<decimal> _ProductCosts;
    private System.Nullable<decimal> _ProductCostsRework;
    private System.Nullable<decimal> _ProductCostsEstimated;
    private System.Nullable<decimal> _SalesCommissions;
    private System.Nullable<decimal> _SalesCommissionsRework;
    private System.Nullable<decimal> _SalesCommissionsEstimated;
    private System.Nullable<decimal> _Profit;
    private System.Nullable<decimal> _ProfitEstimated;
    private System.Nullable<decimal> _ProfitRework;
    /// <summary>
    /// Quantity rather than money, and the only decimal field whose column is Decimal(15,3). It
    /// carries three fractional digits instead of five, and none of the calculated properties read
    /// it.
    /// </summary>
    private System.Nullable<decimal> _QuantityCompleted;
    private System.Nullable<decimal> _SalesRevenues;
    private System.Nullable<decimal> _SalesRevenuesEstimated;
    private System.Nullable<decimal> _SalesRevenuesRework;
    private System.Nullable<decimal> _HoursLeft;
    /// <summary>
    /// The three date fields are stored and passed through only. Nothing in this class compares or
    /// computes with them.
    /// </summary>
    private System.Nullable<System.DateTime> _LastWorkedDate;
    private System.Nullable<System.DateTime> _LastTransactionDate;
    private System.Nullable<System.DateTime> _LastLaborCollectionDate;
    /// <summary>
    /// Row version bytes that SQL Server writes on every insert and update. This value, not the
    /// other columns, is what identifies whether the row changed since this object was loaded.
    /// </summary>
    private System.Data.Linq.Binary _LastAccess;
    /// <summary>
    /// Child WorkOrder rows whose WorkOrderTotalFK equals this row's key. The set object is created
    /// once in the constructor and is never swapped out afterwards; the public setter only refills
    /// it.
    /// </summary>
    private System.Data.Linq.EntitySet<WorkOrder> _WorkOrders;
    /// <summary>
    /// One shared argument object is reused for every PropertyChanging event, so raising the event
    /// allocates nothing. Its property name is empty, so listeners learn only that something on
    /// this entity is about to change, not which member.
    /// </summary>
    private static System.ComponentModel.PropertyChangingEventArgs emptyChangingEventArgs = new System.ComponentModel.PropertyChangingEventArgs(String.Empty);
    
    /// <summary>
    /// IsDbGenerated with AutoSync.OnInsert means LINQ to SQL leaves this column out of the INSERT
    /// and reads the new identity back afterwards. A key assigned by hand on a new entity is
    /// therefore not sent and gets replaced by the generated one.
    /// </summary>
    [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WorkOrderTotalPK", AutoSync=global::System.Data.Linq.Mapping.AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=global::System.Data.Linq.Mapping.UpdateCheck.Never)]
    public int WorkOrderTotalPK
    {
        get
        {
            return this._WorkOrderTotalPK;
        }
        set
        {
            // The inequality guard stops an unchanged assignment from raising events. Reassigning
            // the key that was just loaded therefore neither notifies listeners nor marks the
            // entity as modified.
            if ((this._WorkOrderTotalPK != value))
            {
                // PropertyChanging must fire before the field is written, because the change
                // tracker snapshots the entity's original values at that moment. Raising it after
                // the store would record the new value as the original, and the update would be
                // lost.
                this.SendPropertyChanging();
                this._WorkOrderTotalPK = value;
                this.SendPropertyChanged("WorkOrderTotalPK");
            }
        }
    }
    
    /// <summary>
    /// Decimal(18,5) allows 13 integer digits and 5 fractional ones. UpdateCheck.Never keeps this
    /// column out of the WHERE clause of UPDATE statements, leaving conflict detection to
    /// LastAccess.
    /// </summary>
    [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TotalActualHours", DbType="Decimal(18,5)", UpdateCheck=global::System.Data.Linq.Mapping.UpdateCheck.Never)]
    public System.Nullable<decimal> TotalActualHours
    {
        get
        {
            return this._TotalActualHours;
        }
        set
        {
            // The comparison uses lifted nullable operators, so null against null counts as equal
            // and raises nothing. Null against 0 counts as different, so turning a NULL column
            // into 0 fires both events and is saved as a change.
            if ((this._TotalActualHours != value))
            {
                this.SendPropertyChanging();
                this._TotalActualHours = value;
                this.SendPropertyChanged("TotalActualHours");
            }
        }
    }
    
    /// <summary>
    /// Declared Decimal(17,5), one digit narrower than the actual and estimated hour columns. The
    /// largest rework total the column accepts therefore has 12 integer digits.
    /// </summary>
    [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TotalReworkHours", DbType="Decimal(17,5)", UpdateCheck=global::System.Data.Linq.Mapping.UpdateCheck.Never)]
    public System.Nullable<decimal> TotalReworkHours
    {
        get
        {
            return this._TotalReworkHours;
        }
        set
        {
            if ((this._TotalReworkHours != value))
            {
                this.SendPropertyChanging();
                this._TotalReworkHours = value;
                this.SendPropertyChanged("TotalReworkHours");
            }
        }
    }
    
    [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TotalEstimatedHours", DbType="Decimal(18,5)", UpdateCheck=global::System.Data.Linq.Mapping.UpdateCheck.Never)]
    public System.Nullable<decimal> TotalEstimatedHours
    {
        get
        {
            return this._TotalEstimatedHours;
        }
        set
        {
            if ((this._TotalEstimatedHours != value))
            {
                this.SendPropertyChanging();
                this._TotalEstimatedHours = value;
                this.SendPropertyChanged("TotalEstimatedHours");
            }
        }
    }
    
    /// <summary>
    /// DirectLabor, EmployeeOverhead and WorkCenterOverhead, each with Rework and Estimated
    /// siblings, are the six inputs the three TotalLabor properties add up. Each of those sums
    /// draws from a single kind only (actual, rework or estimated).
    /// </summary>
    [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DirectLabor", DbType="Decimal(17,5)", UpdateCheck=global::System.Data.Linq.Mapping.UpdateCheck.Never)]
    public System.Nullable<decimal> DirectLabor
    {
        get
        {
            return this._DirectLabor;
        }
        set
        {
            if ((this._DirectLabor != value))
            {
                // Same order as every other setter: announce, store, then notify with the
                // property's own name. Reordering these lines in one setter would break change
                // tracking for that column only.
                this.SendPropertyChanging();
                this._DirectLabor = value;
                this.SendPropertyChanged("DirectLabor");
            }
        }
    }
    
    [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DirectLaborRework", DbType="Decimal(17,5)", UpdateCheck=global::System.Data.Linq.Mapping.UpdateCheck.Never)]
    public System.Nullable<decimal> DirectLaborRework
    {
        get
        {
            return this._DirectLaborRework;
        }
        set
        {
            if ((this._DirectLaborRework != value))
            {
                this.SendPropertyChanging();
                this._DirectLaborRework = value;
                this.SendPropertyChanged("DirectLaborRework");
            }
        }
    }
    
    [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DirectLaborEstimated", DbType="Decimal(17,5)", UpdateCheck=global::System.Data.Linq.Mapping.UpdateCheck.Never)]
    public System.Nullable<decimal> DirectLaborEstimated
    {
        get
        {
            return this._DirectLaborEstimated;
        }
        set
        {
            if ((this._DirectLaborEstimated != value))
            {
                this.SendPropertyChanging();
                this._DirectLaborEstimated = value;
                this.SendPropertyChanged("DirectLaborEstimated");
            }
        }
    }
    
    [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EmployeeOverhead", DbType="Decimal(17,5)", UpdateCheck=global::System.Data.Linq.Mapping.UpdateCheck.Never)]
    public System.Nullable<decimal> EmployeeOverhead
    {
        get
        {
            return this._EmployeeOverhead;
        }
        set
        {
            if ((this._EmployeeOverhead != value))
            {
                this.SendPropertyChanging();
                this._EmployeeOverhead = value;
                this.SendPropertyChanged("EmployeeOverhead");
            }
        }
    }
    
    [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EmployeeOverheadRework", DbType="Decimal(17,5)", UpdateCheck=global::System.Data.Linq.Mapping.UpdateCheck.Never)]
    public System.Nullable<decimal> EmployeeOverheadRework
    {
        get
        {
            return this._EmployeeOverheadRework;
        }
        set
        {
            if ((this._EmployeeOverheadRework != value))
            {
                this.SendPropertyChanging();
                this._EmployeeOverheadRework = value;
                this.SendPropertyChanged("EmployeeOverheadRework");
            }
        }
    }
    
    [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EmployeeOverheadEstimated", DbType="Decimal(17,5)", UpdateCheck=global::System.Data.Linq.Mapping.UpdateCheck.Never)]
    public System.Nullable<decimal> EmployeeOverheadEstimated
    {
        get
        {
            return this._EmployeeOverheadEstimated;
        }
        set
        {
            if ((this._EmployeeOverheadEstimated != value))
            {
                this.SendPropertyChanging();
                this._EmployeeOverheadEstimated = value;
                this.SendPropertyChanged("EmployeeOverheadEstimated");
            }
        }
    }
    
    [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WorkCenterOverhead", DbType="Decimal(17,5)", UpdateCheck=global::System.Data.Linq.Mapping.UpdateCheck.Never)]
    public System.Nullable<decimal> WorkCenterOverhead
    {
        get
        {
            return this._WorkCenterOverhead;
        }
        set
        {
            if ((this._WorkCenterOverhead != value))
            {
                this.SendPropertyChanging();
                this._WorkCenterOverhead = value;
                this.SendPropertyChanged("WorkCenterOverhead");
            }
        }
    }
    
    [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WorkCenterOverheadRework", DbType="Decimal(17,5)", UpdateCheck=global::System.Data.Linq.Mapping.UpdateCheck.Never)]
    public System.Nullable<decimal> WorkCenterOverheadRework
    {
        get
        {
            return this._WorkCenterOverheadRework;
        }
        set
        {
            if ((this._WorkCenterOverheadRework != value))
            {
                this.SendPropertyChanging();
                this._WorkCenterOverheadRework = value;
                this.SendPropertyChanged("WorkCenterOverheadRework");
            }
        }
    }
    
    [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WorkCenterOverheadEstimated", DbType="Decimal(17,5)", UpdateCheck=global::System.Data.Linq.Mapping.UpdateCheck.Never)]
    public System.Nullable<decimal> WorkCenterOverheadEstimated
    {
        get
        {
            return this._WorkCenterOverheadEstimated;
        }
        set
        {
            if ((this._WorkCenterOverheadEstimated != value))
            {
                this.SendPropertyChanging();
                this._WorkCenterOverheadEstimated = value;
                this.SendPropertyChanged("WorkCenterOverheadEstimated");
            }
        }
    }
    
    /// <summary>
    /// Material, hardware, outside processing and product costs are the four inputs summed by the
    /// TotalBillOfMaterial properties. Their actual, rework and estimated versions are separate
    /// columns and never appear together in one sum.
    /// </summary>
    [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MaterialCosts", DbType="Decimal(17,5)", UpdateCheck=global::System.Data.Linq.Mapping.UpdateCheck.Never)]
    public System.Nullable<decimal> MaterialCosts
    {
        get
        {
            return this._MaterialCosts;
        }
        set
        {
            if ((this._MaterialCosts != value))
            {
                this.SendPropertyChanging();
                this._MaterialCosts = value;
                this.SendPropertyChanged("MaterialCosts");
            }
        }
    }
    
    [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_HardwareCostsRework", DbType="Decimal(17,5)", UpdateCheck=global::System.Data.Linq.Mapping.UpdateCheck.Never)]
    public System.Nullable<decimal> HardwareCostsRework
    {
        get
        {
            return this._HardwareCostsRework;
        }
        set
        {
            if ((this._HardwareCostsRework != value))
            {
                this.SendPropertyChanging();
                this._HardwareCostsRework = value;
                this.SendPropertyChanged("HardwareCostsRework");
            }
        }
    }
    
    [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MaterialCostsEstimated", DbType="Decimal(17,5)", UpdateCheck=global::System.Data.Linq.Mapping.UpdateCheck.Never)]
    public System.Nullable<decimal> MaterialCostsEstimated
    {
        get
        {
            return this._MaterialCostsEstimated;
        }
        set
        {
            if ((this._MaterialCostsEstimated != value))
            {
                this.SendPropertyChanging();
                this._MaterialCostsEstimated = value;
                this.SendPropertyChanged("MaterialCostsEstimated");
            }
        }
    }
    
    [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_HardwareCosts", DbType="Decimal(17,5)", UpdateCheck=global::System.Data.Linq.Mapping.UpdateCheck.Never)]
    public System.Nullable<decimal> HardwareCosts
    {
        get
        {
            return this._HardwareCosts;
        }
        set
        {
            if ((this._HardwareCosts != value))
            {
                this.SendPropertyChanging();
                this._HardwareCosts = value;
                this.SendPropertyChanged("HardwareCosts");
            }
        }
    }
    
    [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MaterialCostsRework", DbType="Decimal(17,5)", UpdateCheck=global::System.Data.Linq.Mapping.UpdateCheck.Never)]
    public System.Nullable<decimal> MaterialCostsRework
    {
        get
        {
            return this._MaterialCostsRework;
        }
        set
        {
            if ((this._MaterialCostsRework != value))
            {
                this.SendPropertyChanging();
                this._MaterialCostsRework = value;
                this.SendPropertyChanged("MaterialCostsRework");
            }
        }
    }
    
    [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_HardwareCostsEstimated", DbType="Decimal(17,5)", UpdateCheck=global::System.Data.Linq.Mapping.UpdateCheck.Never)]
    public System.Nullable<decimal> HardwareCostsEstimated
    {
        get
        {
            return this._HardwareCostsEstimated;
        }
        set
        {
            if ((this._HardwareCostsEstimated != value))
            {
                this.SendPropertyChanging();
                this._HardwareCostsEstimated = value;
                this.SendPropertyChanged("HardwareCostsEstimated");
            }
        }
    }
    
    [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OutsideProcessingCosts", DbType="Decimal(17,5)", UpdateCheck=global::System.Data.Linq.Mapping.UpdateCheck.Never)]
    public System.Nullable<decimal> OutsideProcessingCosts
    {
        get
        {
            return this._OutsideProcessingCosts;
        }
        set
        {
            if ((this._OutsideProcessingCosts != value))
            {
                this.SendPropertyChanging();
                this._OutsideProcessingCosts = value;
                this.SendPropertyChanged("OutsideProcessingCosts");
            }
        }
    }
    
    [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OutsideProcessingCostsRework", DbType="Decimal(17,5)", UpdateCheck=global::System.Data.Linq.Mapping.UpdateCheck.Never)]
    public System.Nullable<decimal> OutsideProcessingCostsRework
    {
        get
        {
            return this._OutsideProcessingCostsRework;
        }
        set
        {
            if ((this._OutsideProcessingCostsRework != value))
            {
                this.SendPropertyChanging();
                this._OutsideProcessingCostsRework = value;
                this.SendPropertyChanged("OutsideProcessingCostsRework");
            }
        }
    }
    
    [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OutsideProcessingCostsEstimated", DbType="Decimal(17,5)", UpdateCheck=global::System.Data.Linq.Mapping.UpdateCheck.Never)]
    public System.Nullable<decimal> OutsideProcessingCostsEstimated
    {
        get
        {
            return this._OutsideProcessingCostsEstimated;
        }
        set
        {
            if ((this._OutsideProcessingCostsEstimated != value))
            {
                this.SendPropertyChanging();
                this._OutsideProcessingCostsEstimated = value;
                this.SendPropertyChanged("OutsideProcessingCostsEstimated");
            }
        }
    }
    
    [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProductCosts", DbType="Decimal(17,5)", UpdateCheck=global::System.Data.Linq.Mapping.UpdateCheck.Never)]
    public System.Nullable<decimal> ProductCosts
    {
        get
        {
            return this._ProductCosts;
        }
        set
        {
            if ((this._ProductCosts != value))
            {
                this.SendPropertyChanging();
                this._ProductCosts = value;
                this.SendPropertyChanged("ProductCosts");
            }
        }
    }
    
    [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProductCostsRework", DbType="Decimal(17,5)", UpdateCheck=global::System.Data.Linq.Mapping.UpdateCheck.Never)]
    public System.Nullable<decimal> ProductCostsRework
    {
        get
        {
            return this._ProductCostsRework;
        }
        set
        {
            if ((this._ProductCostsRework != value))
            {
                this.SendPropertyChanging();
                this._ProductCostsRework = value;
                this.SendPropertyChanged("ProductCostsRework");
            }
        }
    }
    
    [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProductCostsEstimated", DbType="Decimal(17,5)", UpdateCheck=global::System.Data.Linq.Mapping.UpdateCheck.Never)]
    public System.Nullable<decimal> ProductCostsEstimated
    {
        get
        {
            return this._ProductCostsEstimated;
        }
        set
        {
            if ((this._ProductCostsEstimated != value))
            {
                this.SendPropertyChanging();
                this._ProductCostsEstimated = value;
                this.SendPropertyChanged("ProductCostsEstimated");
            }
        }
    }
    
    /// <summary>
    /// The commission, profit and revenue columns each feed one Variance property and one
    /// Percentage property below. Those calculations compare only the actual column with its
    /// Estimated counterpart.
    /// </summary>
    [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SalesCommissions", DbType="Decimal(17,5)", UpdateCheck=global::System.Data.Linq.Mapping.UpdateCheck.Never)]
    public System.Nullable<decimal> SalesCommissions
    {
        get
        {
            return this._SalesCommissions;
        }
        set
        {
            if ((this._SalesCommissions != value))
            {
                this.SendPropertyChanging();
                this._SalesCommissions = value;
                this.SendPropertyChanged("SalesCommissions");
            }
        }
    }
    
    [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SalesCommissionsRework", DbType="Decimal(17,5)", UpdateCheck=global::System.Data.Linq.Mapping.UpdateCheck.Never)]
    public System.Nullable<decimal> SalesCommissionsRework
    {
        get
        {
            return this._SalesCommissionsRework;
        }
        set
        {
            if ((this._SalesCommissionsRework != value))
            {
                this.SendPropertyChanging();
                this._SalesCommissionsRework = value;
                this.SendPropertyChanged("SalesCommissionsRework");
            }
        }
    }
    
    [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SalesCommissionsEstimated", DbType="Decimal(17,5)", UpdateCheck=global::System.Data.Linq.Mapping.UpdateCheck.Never)]
    public System.Nullable<decimal> SalesCommissionsEstimated
    {
        get
        {
            return this._SalesCommissionsEstimated;
        }
        set
        {
            if ((this._SalesCommissionsEstimated != value))
            {
                this.SendPropertyChanging();
                this._SalesCommissionsEstimated = value;
                this.SendPropertyChanged("SalesCommissionsEstimated");
            }
        }
    }
    
    /// <summary>
    /// Profit is stored as delivered to this object. No property here recomputes it from the
    /// revenue and cost columns.
    /// </summary>
    [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Profit", DbType="Decimal(17,5)", UpdateCheck=global::System.Data.Linq.Mapping.UpdateCheck.Never)]
    public System.Nullable<decimal> Profit
    {
        get
        {
            return this._Profit;
        }
        set
        {
            if ((this._Profit != value))
            {
                this.SendPropertyChanging();
                this._Profit = value;
                this.SendPropertyChanged("Profit");
            }
        }
    }
    
    [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProfitEstimated", DbType="Decimal(17,5)", UpdateCheck=global::System.Data.Linq.Mapping.UpdateCheck.Never)]
    public System.Nullable<decimal> ProfitEstimated
    {
        get
        {
            return this._ProfitEstimated;
        }
        set
        {
            if ((this._ProfitEstimated != value))
            {
                this.SendPropertyChanging();
                this._ProfitEstimated = value;
                this.SendPropertyChanged("ProfitEstimated");
            }
        }
    }
    
    [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProfitRework", DbType="Decimal(17,5)", UpdateCheck=global::System.Data.Linq.Mapping.UpdateCheck.Never)]
    public System.Nullable<decimal> ProfitRework
    {
        get
        {
            return this._ProfitRework;
        }
        set
        {
            if ((this._ProfitRework != value))
            {
                this.SendPropertyChanging();
                this._ProfitRework = value;
                this.SendPropertyChanged("ProfitRework");
            }
        }
    }
    
    /// <summary>
    /// Decimal(15,3) holds up to 12 integer digits with three decimals, unlike the five-decimal
    /// money columns around it.
    /// </summary>
    [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_QuantityCompleted", DbType="Decimal(15,3)", UpdateCheck=global::System.Data.Linq.Mapping.UpdateCheck.Never)]
    public System.Nullable<decimal> QuantityCompleted
    {
        get
        {
            return this._QuantityCompleted;
        }
        set
        {
            if ((this._QuantityCompleted != value))
            {
                this.SendPropertyChanging();
                this._QuantityCompleted = value;
                this.SendPropertyChanged("QuantityCompleted");
            }
        }
    }
    
    [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SalesRevenues", DbType="Decimal(17,5)", UpdateCheck=global::System.Data.Linq.Mapping.UpdateCheck.Never)]
    public System.Nullable<decimal> SalesRevenues
    {
        get
        {
            return this._SalesRevenues;
        }
        set
        {
            if ((this._SalesRevenues != value))
            {
                this.SendPropertyChanging();
                this._SalesRevenues = value;
                this.SendPropertyChanged("SalesRevenues");
            }
        }
    }
    
    [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SalesRevenuesEstimated", DbType="Decimal(17,5)", UpdateCheck=global::System.Data.Linq.Mapping.UpdateCheck.Never)]
    public System.Nullable<decimal> SalesRevenuesEstimated
    {
        get
        {
            return this._SalesRevenuesEstimated;
        }
        set
        {
            if ((this._SalesRevenuesEstimated != value))
            {
                this.SendPropertyChanging();
                this._SalesRevenuesEstimated = value;
                this.SendPropertyChanged("SalesRevenuesEstimated");
            }
        }
    }
    
    [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SalesRevenuesRework", DbType="Decimal(17,5)", UpdateCheck=global::System.Data.Linq.Mapping.UpdateCheck.Never)]
    public System.Nullable<decimal> SalesRevenuesRework
    {
        get
        {
            return this._SalesRevenuesRework;
        }
        set
        {
            if ((this._SalesRevenuesRework != value))
            {
                this.SendPropertyChanging();
                this._SalesRevenuesRework = value;
                this.SendPropertyChanged("SalesRevenuesRework");
            }
        }
    }
    
    /// <summary>
    /// HoursLeft is a stored column. None of the calculated properties here derive it from
    /// estimated and actual hours, and VarianceHours does not read it.
    /// </summary>
    [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_HoursLeft", DbType="Decimal(17,5)", UpdateCheck=global::System.Data.Linq.Mapping.UpdateCheck.Never)]
    public System.Nullable<decimal> HoursLeft
    {
        get
        {
            return this._HoursLeft;
        }
        set
        {
            if ((this._HoursLeft != value))
            {
                this.SendPropertyChanging();
                this._HoursLeft = value;
                this.SendPropertyChanged("HoursLeft");
            }
        }
    }
    
    /// <summary>
    /// Plain SQL Server datetime column, which accepts years from 1753 onward. DateTime.MinValue
    /// cannot be saved into it, so leave the field null when there is no date.
    /// </summary>
    [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LastWorkedDate", DbType="DateTime", UpdateCheck=global::System.Data.Linq.Mapping.UpdateCheck.Never)]
    public System.Nullable<System.DateTime> LastWorkedDate
    {
        get
        {
            return this._LastWorkedDate;
        }
        set
        {
            if ((this._LastWorkedDate != value))
            {
                this.SendPropertyChanging();
                this._LastWorkedDate = value;
                this.SendPropertyChanged("LastWorkedDate");
            }
        }
    }
    
    [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LastTransactionDate", DbType="DateTime", UpdateCheck=global::System.Data.Linq.Mapping.UpdateCheck.Never)]
    public System.Nullable<System.DateTime> LastTransactionDate
    {
        get
        {
            return this._LastTransactionDate;
        }
        set
        {
            if ((this._LastTransactionDate != value))
            {
                this.SendPropertyChanging();
                this._LastTransactionDate = value;
                this.SendPropertyChanged("LastTransactionDate");
            }
        }
    }
    
    [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LastLaborCollectionDate", DbType="DateTime", UpdateCheck=global::System.Data.Linq.Mapping.UpdateCheck.Never)]
    public System.Nullable<System.DateTime> LastLaborCollectionDate
    {
        get
        {
            return this._LastLaborCollectionDate;
        }
        set
        {
            if ((this._LastLaborCollectionDate != value))
            {
                this.SendPropertyChanging();
                this._LastLaborCollectionDate = value;
                this.SendPropertyChanged("LastLaborCollectionDate");
            }
        }
    }
    
    /// <summary>
    /// IsVersion with AutoSync.Always makes this the concurrency token. LINQ to SQL sends the
    /// loaded value in the WHERE clause of every UPDATE and DELETE and refreshes it after each
    /// insert and update. A row changed elsewhere in between makes SubmitChanges raise a change
    /// conflict.
    /// </summary>
    [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LastAccess", AutoSync=global::System.Data.Linq.Mapping.AutoSync.Always, DbType="rowversion", IsDbGenerated=true, IsVersion=true, UpdateCheck=global::System.Data.Linq.Mapping.UpdateCheck.Never)]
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
    
    /// <summary>
    /// ThisKey and OtherKey link this row's WorkOrderTotalPK to WorkOrder.WorkOrderTotalFK, making
    /// this the one side of a one-to-many relation.
    /// </summary>
    [global::System.Data.Linq.Mapping.AssociationAttribute(Name="WorkOrderTotal_WorkOrder", Storage="_WorkOrders", ThisKey="WorkOrderTotalPK", OtherKey="WorkOrderTotalFK")]
    public System.Data.Linq.EntitySet<WorkOrder> WorkOrders
    {
        // Returns the same set instance on every call. When the DataContext uses deferred loading,
        // the first enumeration is what queries the child rows.
        get
        {
            return this._WorkOrders;
        }
        set
        {
            // Assign replaces the set's contents with the given items instead of swapping the
            // collection object. The attach and detach callbacks therefore run for each item that
            // enters or leaves, and the children's back-references follow.
            this._WorkOrders.Assign(value);
        }
    }
    
    /// <summary>
    /// Raised with no property name before any mapped value or the child set changes. LINQ to SQL
    /// subscribes to this event to start tracking the entity's original values.
    /// </summary>
    public event global::System.ComponentModel.PropertyChangingEventHandler PropertyChanging;
    
    public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
    
    /// <summary>
    /// Virtual so a derived class can add behaviour. An override that does not call this base
    /// version would cut the change tracker off from every setter in the class.
    /// </summary>
    protected virtual void SendPropertyChanging()
    {
        if ((this.PropertyChanging != null))
        {
            // Passes the shared empty-name arguments. A listener that needs the name of the
            // changing member has to wait for PropertyChanged.
            this.PropertyChanging(this, emptyChangingEventArgs);
        }
    }
    
    protected virtual void SendPropertyChanged(String propertyName)
    {
        if ((this.PropertyChanged != null))
        {
            // A new argument object is built per call, carrying the literal name passed by the
            // setter. Renaming a property without updating its literal makes bound views miss that
            // property's changes.
            this.PropertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }
    }
    
    private void attach_WorkOrders(WorkOrder entity)
    {
        // Runs when a WorkOrder is added to the set. This entity is announced as changing first,
        // then the child's WorkOrderTotal reference is pointed here so both ends of the relation
        // agree.
        this.SendPropertyChanging();
        entity.WorkOrderTotal = this;
    }
    
    private void detach_WorkOrders(WorkOrder entity)
    {
        // Runs when a WorkOrder leaves the set. After announcing the change, it clears the child's
        // reference to this entity so the child no longer points at a parent that no longer lists
        // it.
        this.SendPropertyChanging();
        entity.WorkOrderTotal = null;
    }

    /// <summary>
    /// Default constructor of WorkOrderTotal
    /// </summary>
    public WorkOrderTotal()
    {
        // The set has to exist before LINQ to SQL materializes rows or callers add children,
        // because the WorkOrders getter returns this field unchecked. The two callbacks passed
        // here are what keep each child's WorkOrderTotal reference in step.
        this._WorkOrders = new System.Data.Linq.EntitySet<WorkOrder>(new Action<WorkOrder>(this.attach_WorkOrders), new Action<WorkOrder>(this.detach_WorkOrders));
    }
    
    /// <summary>
    /// Gets or sets the Id.
    /// </summary>
    /// <value>The Id.</value>
    public override int Id
    {
        get
        {
            // Id forwards to the key property, so reading it on an unsaved entity gives 0. Setting
            // it goes through the key setter, with its equality guard and change events.
            return this.WorkOrderTotalPK;
        }
        set
        {
            this.WorkOrderTotalPK = value;
        }
    }
    
    /// <summary>
    /// Gets the VarianceHours
    /// </summary>
    public decimal VarianceHours
    {
        get
        {
            // Each side is taken as 0 when null, then estimated is subtracted from actual. For
            // example, 42.5 actual and 40 estimated give 2.5, and 42.5 actual with a null estimate
            // gives 42.5. A negative result means fewer hours were booked than estimated.
            decimal actual = new decimal(0);
            if (this.TotalActualHours != null)
            {
                actual = (decimal) this.TotalActualHours;
            }
            decimal estimated = new decimal(0);
            if (this.TotalEstimatedHours != null)
            {
                estimated = (decimal) this.TotalEstimatedHours;
            }
            return (actual - estimated);
        }
    }
    
    /// <summary>
    /// Gets the PercentageDirectLabor
    /// </summary>
    public decimal PercentageDirectLabor
    {
        get
        {
            decimal actual = new decimal(0);
            if (this.DirectLabor != null)
            {
                actual = (decimal) this.DirectLabor;
            }
            decimal estimated = new decimal(0);
            if (this.DirectLaborEstimated != null)
            {
                estimated = (decimal) this.DirectLaborEstimated;
            }
            // The estimate is the divisor, so a null or zero estimate returns 0 instead of
            // throwing DivideByZeroException. A null actual against a real estimate also returns
            // 0, so the result alone cannot tell the two cases apart.
            if (estimated != new decimal(0))
            {
                // new decimal(1000, 0, 0, false, 1) is 1000 with scale 1, that is 100.0, so the
                // result is actual as a percentage of estimate. For example, 150 actual against
                // 120 estimated gives 15000.0 / 120 = 125.0, which is 25 percent over.
                return ((actual * new decimal(1000, 0, 0, false, 1)) / estimated);
            }
            return new decimal(0);
        }
    }
    
    /// <summary>
    /// Gets the VarianceDirectLabor
    /// </summary>
    public decimal VarianceDirectLabor
    {
        get
        {
            // Null columns count as zero before the subtraction. For example, 800 actual and 1000
            // estimated give -200, that is 200 under the estimate.
            decimal actual = new decimal(0);
            if (this.DirectLabor != null)
            {
                actual = (decimal) this.DirectLabor;
            }
            decimal estimated = new decimal(0);
            if (this.DirectLaborEstimated != null)
            {
                estimated = (decimal) this.DirectLaborEstimated;
            }
            return (actual - estimated);
        }
    }
    
    /// <summary>
    /// Gets the PercentageEmployeeOverHead
    /// </summary>
    public decimal PercentageEmployeeOverHead
    {
        get
        {
            decimal actual = new decimal(0);
            if (this.EmployeeOverhead != null)
            {
                actual = (decimal) this.EmployeeOverhead;
            }
            decimal estimated = new decimal(0);
            if (this.EmployeeOverheadEstimated != null)
            {
                estimated = (decimal) this.EmployeeOverheadEstimated;
            }
            // Same zero guard as the other percentages: without it, a work order with no employee
            // overhead estimate would throw on read.
            if (estimated != new decimal(0))
            {
                // Worked case: 90 actual overhead against 120 estimated gives 9000.0 / 120 = 75.0,
                // meaning a quarter of the estimate is still unspent.
                return ((actual * new decimal(1000, 0, 0, false, 1)) / estimated);
            }
            return new decimal(0);
        }
    }
    
    /// <summary>
    /// Gets the VarianceEmployeeOverHead
    /// </summary>
    public decimal VarianceEmployeeOverHead
    {
        get
        {
            // With a null actual and an estimate of 300, the result is -300. A work order with no
            // bookings yet therefore shows its full estimate as a negative variance.
            decimal actual = new decimal(0);
            if (this.EmployeeOverhead != null)
            {
                actual = (decimal) this.EmployeeOverhead;
            }
            decimal estimated = new decimal(0);
            if (this.EmployeeOverheadEstimated != null)
            {
                estimated = (decimal) this.EmployeeOverheadEstimated;
            }
            return (actual - estimated);
        }
    }
    
    /// <summary>
    /// Gets the PercentageWorkCenterOverHead
    /// </summary>
    public decimal PercentageWorkCenterOverHead
    {
        get
        {
            decimal actual = new decimal(0);
            if (this.WorkCenterOverhead != null)
            {
                actual = (decimal) this.WorkCenterOverhead;
            }
            decimal estimated = new decimal(0);
            if (this.WorkCenterOverheadEstimated != null)
            {
                estimated = (decimal) this.WorkCenterOverheadEstimated;
            }
            // Only a non-zero estimate reaches the division. An actual of 0 against an estimate of
            // 50 correctly yields 0.0 here, the same value the guard returns for a missing
            // estimate.
            if (estimated != new decimal(0))
            {
                // Decimal division rounds to at most 28 or 29 significant digits. For example, 100
                // against 300 yields 33.333...3 rather than an exact third, so round before
                // display or comparison.
                return ((actual * new decimal(1000, 0, 0, false, 1)) / estimated);
            }
            return new decimal(0);
        }
    }
    
    /// <summary>
    /// Gets the VarianceWorkCenterOverHead
    /// </summary>
    public decimal VarianceWorkCenterOverHead
    {
        get
        {
            // Mirrors PercentageWorkCenterOverHead but subtracts instead of dividing, so it needs
            // no zero check; both properties read the same two columns.
            decimal actual = new decimal(0);
            if (this.WorkCenterOverhead != null)
            {
                actual = (decimal) this.WorkCenterOverhead;
            }
            decimal estimated = new decimal(0);
            if (this.WorkCenterOverheadEstimated != null)
            {
                estimated = (decimal) this.WorkCenterOverheadEstimated;
            }
            return (actual - estimated);
        }
    }
    
    /// <summary>
    /// Gets the TotalLaborActual
    /// </summary>
    public decimal TotalLaborActual
    {
        get
        {
            // Adds the three actual labour components with nulls as zero. For example, 500 direct,
            // 75 employee overhead and a null work-center overhead total 575. No division is
            // involved, so there is no zero guard.
            decimal directLabor = new decimal(0);
            if (this.DirectLabor != null)
            {
                directLabor = (decimal) this.DirectLabor;
            }
            decimal employeeOverhead = new decimal(0);
            if (this.EmployeeOverhead != null)
            {
                employeeOverhead = (decimal) this.EmployeeOverhead;
            }
            decimal workCenterOverhead = new decimal(0);
            if (this.WorkCenterOverhead != null)
            {
                workCenterOverhead = (decimal) this.WorkCenterOverhead;
            }
            return ((directLabor + employeeOverhead) + workCenterOverhead);
        }
    }
    
    /// <summary>
    /// Gets the TotalLaborRework
    /// </summary>
    public decimal TotalLaborRework
    {
        get
        {
            // Same sum over the Rework columns. TotalLaborActual does not include these, so a
            // figure for actual plus rework labour has to add the two properties.
            decimal directLabor = new decimal(0);
            if (this.DirectLaborRework != null)
            {
                directLabor = (decimal) this.DirectLaborRework;
            }
            decimal employeeOverhead = new decimal(0);
            if (this.EmployeeOverheadRework != null)
            {
                employeeOverhead = (decimal) this.EmployeeOverheadRework;
            }
            decimal workCenterOverhead = new decimal(0);
            if (this.WorkCenterOverheadRework != null)
            {
                workCenterOverhead = (decimal) this.WorkCenterOverheadRework;
            }
            return ((directLabor + employeeOverhead) + workCenterOverhead);
        }
    }
    
    /// <summary>
    /// Gets the TotalLaborEstimated
    /// </summary>
    public decimal TotalLaborEstimated
    {
        get
        {
            // Sum over the Estimated columns, returning 0 when all three are null. It is not
            // itself guarded against being used as a divisor, so check it for zero first.
            decimal directLabor = new decimal(0);
            if (this.DirectLaborEstimated != null)
            {
                directLabor = (decimal) this.DirectLaborEstimated;
            }
            decimal employeeOverhead = new decimal(0);
            if (this.EmployeeOverheadEstimated != null)
            {
                employeeOverhead = (decimal) this.EmployeeOverheadEstimated;
            }
            decimal workCenterOverhead = new decimal(0);
            if (this.WorkCenterOverheadEstimated != null)
            {
                workCenterOverhead = (decimal) this.WorkCenterOverheadEstimated;
            }
            return ((directLabor + employeeOverhead) + workCenterOverhead);
        }
    }
    
    /// <summary>
    /// Gets the PercentageMaterialCosts
    /// </summary>
    public decimal PercentageMaterialCosts
    {
        get
        {
            decimal actual = new decimal(0);
            if (this.MaterialCosts != null)
            {
                actual = (decimal) this.MaterialCosts;
            }
            decimal estimated = new decimal(0);
            if (this.MaterialCostsEstimated != null)
            {
                estimated = (decimal) this.MaterialCostsEstimated;
            }
            // A missing material estimate gives 0 here, while VarianceMaterialCosts still reports
            // the full actual cost as variance.
            if (estimated != new decimal(0))
            {
                // Worked case: 1800 actual against 2400 estimated gives 180000.0 / 2400 = 75.0.
                return ((actual * new decimal(1000, 0, 0, false, 1)) / estimated);
            }
            return new decimal(0);
        }
    }
    
    /// <summary>
    /// Gets the VarianceMaterialCosts
    /// </summary>
    public decimal VarianceMaterialCosts
    {
        get
        {
            // The subtraction runs in the same order as every other variance: actual minus
            // estimate, so overspending is positive. For example, 2600 actual and 2400 estimated
            // give 200.
            decimal actual = new decimal(0);
            if (this.MaterialCosts != null)
            {
                actual = (decimal) this.MaterialCosts;
            }
            decimal estimated = new decimal(0);
            if (this.MaterialCostsEstimated != null)
            {
                estimated = (decimal) this.MaterialCostsEstimated;
            }
            return (actual - estimated);
        }
    }
    
    /// <summary>
    /// Gets the PercentageHardwareCosts
    /// </summary>
    public decimal PercentageHardwareCosts
    {
        get
        {
            decimal actual = new decimal(0);
            if (this.HardwareCosts != null)
            {
                actual = (decimal) this.HardwareCosts;
            }
            decimal estimated = new decimal(0);
            if (this.HardwareCostsEstimated != null)
            {
                estimated = (decimal) this.HardwareCostsEstimated;
            }
            if (estimated != new decimal(0))
            {
                // Worked case: 330 actual hardware against 300 estimated gives 33000.0 / 300 =
                // 110.0.
                return ((actual * new decimal(1000, 0, 0, false, 1)) / estimated);
            }
            return new decimal(0);
        }
    }
    
    /// <summary>
    /// Gets the VarianceHardwareCosts
    /// </summary>
    public decimal VarianceHardwareCosts
    {
        get
        {
            decimal actual = new decimal(0);
            if (this.HardwareCosts != null)
            {
                actual = (decimal) this.HardwareCosts;
            }
            decimal estimated = new decimal(0);
            if (this.HardwareCostsEstimated != null)
            {
                estimated = (decimal) this.HardwareCostsEstimated;
            }
            return (actual - estimated);
        }
    }
    
    /// <summary>
    /// Gets the PercentageOutsideProcessingCosts
    /// </summary>
    public decimal PercentageOutsideProcessingCosts
    {
        get
        {
            decimal actual = new decimal(0);
            if (this.OutsideProcessingCosts != null)
            {
                actual = (decimal) this.OutsideProcessingCosts;
            }
            decimal estimated = new decimal(0);
            if (this.OutsideProcessingCostsEstimated != null)
            {
                estimated = (decimal) this.OutsideProcessingCostsEstimated;
            }
            // Outside processing follows the common percentage rule: a null or zero estimate
            // returns 0 before any division.
            if (estimated != new decimal(0))
            {
                // Worked case: 45 actual against 60 estimated gives 4500.0 / 60 = 75.0.
                return ((actual * new decimal(1000, 0, 0, false, 1)) / estimated);
            }
            return new decimal(0);
        }
    }
    
    /// <summary>
    /// Gets the VarianceOutsideProcessingCosts
    /// </summary>
    public decimal VarianceOutsideProcessingCosts
    {
        get
        {
            // Nulls become zero on both sides, so 60 actual against a null estimate gives 60, and
            // the reverse gives -60.
            decimal actual = new decimal(0);
            if (this.OutsideProcessingCosts != null)
            {
                actual = (decimal) this.OutsideProcessingCosts;
            }
            decimal estimated = new decimal(0);
            if (this.OutsideProcessingCostsEstimated != null)
            {
                estimated = (decimal) this.OutsideProcessingCostsEstimated;
            }
            return (actual - estimated);
        }
    }
    
    /// <summary>
    /// Gets the PercentageProductCosts
    /// </summary>
    public decimal PercentageProductCosts
    {
        get
        {
            decimal actual = new decimal(0);
            if (this.ProductCosts != null)
            {
                actual = (decimal) this.ProductCosts;
            }
            decimal estimated = new decimal(0);
            if (this.ProductCostsEstimated != null)
            {
                estimated = (decimal) this.ProductCostsEstimated;
            }
            // The guard compares by value, so an estimate stored as 0.00000 also counts as zero
            // and returns 0 rather than dividing.
            if (estimated != new decimal(0))
            {
                // Worked case: 1200 actual product cost against 1000 estimated gives 120000.0 /
                // 1000 = 120.0.
                return ((actual * new decimal(1000, 0, 0, false, 1)) / estimated);
            }
            return new decimal(0);
        }
    }
    
    /// <summary>
    /// Gets the VarianceProductCosts
    /// </summary>
    public decimal VarianceProductCosts
    {
        get
        {
            // Returns 0 both when the two columns are equal and when both are null, so a zero
            // variance does not by itself show that any costs were recorded.
            decimal actual = new decimal(0);
            if (this.ProductCosts != null)
            {
                actual = (decimal) this.ProductCosts;
            }
            decimal estimated = new decimal(0);
            if (this.ProductCostsEstimated != null)
            {
                estimated = (decimal) this.ProductCostsEstimated;
            }
            return (actual - estimated);
        }
    }
    
    /// <summary>
    /// Gets the TotalBillOfMaterialActual
    /// </summary>
    public decimal TotalBillOfMaterialActual
    {
        get
        {
            // Adds material, hardware, outside processing and product costs, each null taken as
            // zero. For example, 1000 + 250 + null + 400 gives 1650.
            decimal materialCosts = new decimal(0);
            if (this.MaterialCosts != null)
            {
                materialCosts = (decimal) this.MaterialCosts;
            }
            decimal hardwareCosts = new decimal(0);
            if (this.HardwareCosts != null)
            {
                hardwareCosts = (decimal) this.HardwareCosts;
            }
            decimal outsideProcessingCosts = new decimal(0);
            if (this.OutsideProcessingCosts != null)
            {
                outsideProcessingCosts = (decimal) this.OutsideProcessingCosts;
            }
            decimal productCosts = new decimal(0);
            if (this.ProductCosts != null)
            {
                productCosts = (decimal) this.ProductCosts;
            }
            // Four Decimal(17,5) values, each below 10^12, stay far inside the decimal range of
            // about 7.9e28, so this sum neither overflows nor rounds.
            return (((materialCosts + hardwareCosts) + outsideProcessingCosts) + productCosts);
        }
    }
    
    /// <summary>
    /// Gets the TotalBillOfMaterialRework
    /// </summary>
    public decimal TotalBillOfMaterialRework
    {
        get
        {
            // Same four-way sum over the Rework columns. It is kept separate from
            // TotalBillOfMaterialActual and is not added to it here.
            decimal materialCosts = new decimal(0);
            if (this.MaterialCostsRework != null)
            {
                materialCosts = (decimal) this.MaterialCostsRework;
            }
            decimal hardwareCosts = new decimal(0);
            if (this.HardwareCostsRework != null)
            {
                hardwareCosts = (decimal) this.HardwareCostsRework;
            }
            decimal outsideProcessingCosts = new decimal(0);
            if (this.OutsideProcessingCostsRework != null)
            {
                outsideProcessingCosts = (decimal) this.OutsideProcessingCostsRework;
            }
            decimal productCosts = new decimal(0);
            if (this.ProductCostsRework != null)
            {
                productCosts = (decimal) this.ProductCostsRework;
            }
            return (((materialCosts + hardwareCosts) + outsideProcessingCosts) + productCosts);
        }
    }
    
    /// <summary>
    /// Gets the TotalBillOfMaterialEstimated
    /// </summary>
    public decimal TotalBillOfMaterialEstimated
    {
        get
        {
            // Same four-way sum over the Estimated columns. It returns 0 when none of them is set,
            // so check it before using it as a divisor.
            decimal materialCosts = new decimal(0);
            if (this.MaterialCostsEstimated != null)
            {
                materialCosts = (decimal) this.MaterialCostsEstimated;
            }
            decimal hardwareCosts = new decimal(0);
            if (this.HardwareCostsEstimated != null)
            {
                hardwareCosts = (decimal) this.HardwareCostsEstimated;
            }
            decimal outsideProcessingCosts = new decimal(0);
            if (this.OutsideProcessingCostsEstimated != null)
            {
                outsideProcessingCosts = (decimal) this.OutsideProcessingCostsEstimated;
            }
            decimal productCosts = new decimal(0);
            if (this.ProductCostsEstimated != null)
            {
                productCosts = (decimal) this.ProductCostsEstimated;
            }
            return (((materialCosts + hardwareCosts) + outsideProcessingCosts) + productCosts);
        }
    }
    
    /// <summary>
    /// Gets the PercentageSalesCommisions
    /// </summary>
    public decimal PercentageSalesCommisions
    {
        get
        {
            decimal actual = new decimal(0);
            if (this.SalesCommissions != null)
            {
                actual = (decimal) this.SalesCommissions;
            }
            decimal estimated = new decimal(0);
            if (this.SalesCommissionsEstimated != null)
            {
                estimated = (decimal) this.SalesCommissionsEstimated;
            }
            if (estimated != new decimal(0))
            {
                // Worked case: 50 commission against 40 estimated gives 5000.0 / 40 = 125.0.
                return ((actual * new decimal(1000, 0, 0, false, 1)) / estimated);
            }
            return new decimal(0);
        }
    }
    
    /// <summary>
    /// Gets the VarianceSalesCommisions
    /// </summary>
    public decimal VarianceSalesCommisions
    {
        get
        {
            // For example, 50 actual commission and 40 estimated give 10. A null actual against
            // the same estimate gives -40.
            decimal actual = new decimal(0);
            if (this.SalesCommissions != null)
            {
                actual = (decimal) this.SalesCommissions;
            }
            decimal estimated = new decimal(0);
            if (this.SalesCommissionsEstimated != null)
            {
                estimated = (decimal) this.SalesCommissionsEstimated;
            }
            return (actual - estimated);
        }
    }
    
    /// <summary>
    /// Gets the PercentageProfit
    /// </summary>
    public decimal PercentageProfit
    {
        get
        {
            decimal actual = new decimal(0);
            if (this.Profit != null)
            {
                actual = (decimal) this.Profit;
            }
            decimal estimated = new decimal(0);
            if (this.ProfitEstimated != null)
            {
                estimated = (decimal) this.ProfitEstimated;
            }
            // Profit can be negative, so the sign of the result follows both inputs. A negative
            // estimate flips the sign of the percentage even when actual profit is positive.
            if (estimated != new decimal(0))
            {
                // Worked case: -50 actual profit against 200 estimated gives -5000.0 / 200 =
                // -25.0. Also, 250 against 200 gives 125.0.
                return ((actual * new decimal(1000, 0, 0, false, 1)) / estimated);
            }
            return new decimal(0);
        }
    }
    
    /// <summary>
    /// Gets the VarianceProfit
    /// </summary>
    public decimal VarianceProfit
    {
        get
        {
            // With 150 actual profit and 200 estimated, the result is -50. A negative value here
            // means profit fell short of the estimate.
            decimal actual = new decimal(0);
            if (this.Profit != null)
            {
                actual = (decimal) this.Profit;
            }
            decimal estimated = new decimal(0);
            if (this.ProfitEstimated != null)
            {
                estimated = (decimal) this.ProfitEstimated;
            }
            return (actual - estimated);
        }
    }
    
    /// <summary>
    /// Gets the PercentageSalesRevenues
    /// </summary>
    public decimal PercentageSalesRevenues
    {
        get
        {
            decimal actual = new decimal(0);
            if (this.SalesRevenues != null)
            {
                actual = (decimal) this.SalesRevenues;
            }
            decimal estimated = new decimal(0);
            if (this.SalesRevenuesEstimated != null)
            {
                estimated = (decimal) this.SalesRevenuesEstimated;
            }
            // The divisor is the estimated revenue, so a work order with no revenue estimate
            // reports 0 whatever it actually earned.
            if (estimated != new decimal(0))
            {
                // Worked case: 9000 actual revenue against 10000 estimated gives 900000.0 / 10000
                // = 90.0.
                return ((actual * new decimal(1000, 0, 0, false, 1)) / estimated);
            }
            return new decimal(0);
        }
    }
    
    /// <summary>
    /// Gets the VarianceSalesRevenues
    /// </summary>
    public decimal VarianceSalesRevenues
    {
        get
        {
            // Actual minus estimated revenue with nulls as zero. For example, 9000 against 10000
            // gives -1000, and a null estimate gives the full actual revenue.
            decimal actual = new decimal(0);
            if (this.SalesRevenues != null)
            {
                actual = (decimal) this.SalesRevenues;
            }
            decimal estimated = new decimal(0);
            if (this.SalesRevenuesEstimated != null)
            {
                estimated = (decimal) this.SalesRevenuesEstimated;
            }
            return (actual - estimated);
        }
    }
}
}
