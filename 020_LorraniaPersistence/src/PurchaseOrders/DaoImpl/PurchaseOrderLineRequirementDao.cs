/*
 * Reads PurchaseOrderLineRequirement rows through LINQ to SQL, filtered by purchase order line, by
 * work order assembly, or by the purchase order that owns the line. Each finder compiles its query
 * on its first call and keeps it in a static property, so every instance of the class shares it.
 * Two finders also build and cache their own DataLoadOptions on that first call, while the
 * purchase order finder uses the instance options set in the constructor. Each call opens a fresh
 * data context with tracking off, sets load options before the query runs, and turns the results
 * into a list before the context is disposed.
 */
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Linq;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.LoadOptions;
using Lorrania.Persistence.PurchaseOrders.Dao;

namespace Lorrania.Persistence.PurchaseOrders.DaoImpl
{
  public class PurchaseOrderLineRequirementDao : BaseDao<PurchaseOrderLineRequirement>,
                                                 IPurchaseOrderLineRequirementDao
  {
    #region Constructor

    public PurchaseOrderLineRequirementDao()
    {
      // Passing null gives the default options, which eager-load only Item; FindByPurchaseOrderId
      // depends on this.
      LoadOptions = SetupLoadOptions(null);
    }

    #endregion

    #region Load Options

    /// <summary>
    /// Builds the data load options for the requested relationships.
    /// Without options only the item is loaded.
    /// </summary>
    public DataLoadOptions SetupLoadOptions(PurchaseOrderLineRequirementDataLoadOptions loadOptions)
    {
      var dataLoadOptions = new DataLoadOptions();

      // Only a null argument gets the Item default; a non-null options object with every flag
      // false returns empty options, so no relationship is eager loaded.
      if (loadOptions != null)
      {
        //Purchase LineLoadWithPurchase Line Requirement
        if (loadOptions.PurchaseOrderLineLoadWithPurchaseOrderLineRequirement)
        {
          dataLoadOptions.LoadWith<PurchaseOrderLineRequirement>(purchaseOrderLineRequirement1 => purchaseOrderLineRequirement1.PurchaseOrderLine);
        }
        //Purchase LineStatusLoadWithPurchase Line
        if (loadOptions.PurchaseOrderLineStatusLoadWithPurchaseOrderLine)
        {
          // This rule is keyed on PurchaseOrderLine, so statuses arrive with lines only when lines
          // are loaded too, which is why FindByWorkOrderAssemblyID sets this flag together with
          // the line flag.
          dataLoadOptions.LoadWith<PurchaseOrderLine>(purchaseOrderLine1 => purchaseOrderLine1.PurchaseOrderLineStatus);
        }
        //Work OrderAssemblyLoadWithPurchase Line Requirement
        if (loadOptions.WorkOrderAssemblyLoadWithPurchaseOrderLineRequirement)
        {
          dataLoadOptions.LoadWith<PurchaseOrderLineRequirement>(purchaseOrderLineRequirement1 => purchaseOrderLineRequirement1.WorkOrderAssembly);
        }
        //Work OrderLoadWithWork Order Assembly
        if (loadOptions.WorkOrderLoadWithWorkOrderAssembly)
        {
          // As with line status, WorkOrder comes along only when assemblies are loaded, so
          // FindByPurchaseOrderLineId sets both flags.
          dataLoadOptions.LoadWith<WorkOrderAssembly>(workOrderAssembly1 => workOrderAssembly1.WorkOrder);
        }
        //ItemLoadWithPurchase Line Requirement
        if (loadOptions.ItemLoadWithPurchaseOrderLineRequirement)
        {
          dataLoadOptions.LoadWith<PurchaseOrderLineRequirement>(purchaseOrderLineRequirement1 => purchaseOrderLineRequirement1.Item);
        }
        //Item InventoryLoadWithItem
        if (loadOptions.ItemInventoryLoadWithItem)
        {
          // ItemInventory is loaded only for items that are themselves loaded, for example through
          // ItemLoadWithPurchaseOrderLineRequirement.
          dataLoadOptions.LoadWith<Item>(item1 => item1.ItemInventory);
          // This flag also eager-loads WorkOrderAssembly, even when
          // WorkOrderAssemblyLoadWithPurchaseOrderLineRequirement is false.
          dataLoadOptions.LoadWith<PurchaseOrderLineRequirement>(purchaseOrderLineRequirement1 => purchaseOrderLineRequirement1.WorkOrderAssembly);
        }
      }
      else
      {
        dataLoadOptions.LoadWith<PurchaseOrderLineRequirement>(purchaseOrderLineRequirement1 => purchaseOrderLineRequirement1.Item);
      }

      return dataLoadOptions;
    }

    #endregion
    #region Find By Purchase Order Line ID

    /// <summary>
    /// Performance Tuning Q1 2012
    /// Cached and precompiled queries 
    /// </summary>
    public static Func<LorraniaDataContext, int?, IQueryable<PurchaseOrderLineRequirement>> FindByPurchaseOrderLineIDCompiledQuery
    {
      get;
      set;
    }

    /// <summary>
    /// Performance Tuning Q1 2012
    /// Cached Data Load Options 
    /// </summary>
    public static DataLoadOptions FindByPurchaseOrderLineIDCompiledQueryLoadOptions { get; set; }

    public List<PurchaseOrderLineRequirement> FindByPurchaseOrderLineId(int purchaseOrderLineID)
    {
      var returnList = new List<PurchaseOrderLineRequirement>();
      if (FindByPurchaseOrderLineIDCompiledQuery == null)
      {
        var loadOptions = new PurchaseOrderLineRequirementDataLoadOptions();
        loadOptions.WorkOrderAssemblyLoadWithPurchaseOrderLineRequirement = true;
        loadOptions.WorkOrderLoadWithWorkOrderAssembly = true;
        FindByPurchaseOrderLineIDCompiledQueryLoadOptions = SetupLoadOptions(loadOptions);
        // The int argument is widened to the int? parameter, and the Select is an identity
        // projection that leaves each row as it is.
        FindByPurchaseOrderLineIDCompiledQuery = CompiledQuery.Compile<LorraniaDataContext, int?, IQueryable<PurchaseOrderLineRequirement>>(
          (dataContext1, purchaseOrderLineID1) => dataContext1.PurchaseOrderLineRequirements
            .Where(purchaseOrderLineRequirement1 => purchaseOrderLineRequirement1.PurchaseOrderLineFK == purchaseOrderLineID1)
            .Select(purchaseOrderLineRequirement => purchaseOrderLineRequirement));
      }


      using (var dataContext = new LorraniaDataContext())
      {
        // With tracking off, the entities are read-only for this context and deferred loading is
        // off, so only the relations named in the load options are filled.
        dataContext.ObjectTrackingEnabled = false;
        // LINQ to SQL allows LoadOptions to be set only before the context runs a query, so this
        // assignment must come before the call below.
        dataContext.LoadOptions = FindByPurchaseOrderLineIDCompiledQueryLoadOptions;
        // ToList runs the query while the context is still open; a deferred IQueryable would fail
        // after disposal. The empty list made above is replaced here.
        returnList = FindByPurchaseOrderLineIDCompiledQuery(dataContext, purchaseOrderLineID).ToList();
      }
      return returnList;
    }

    #endregion
    #region Find By Work Order Assembly ID

    /// <summary>
    /// Performance Tuning Q1 2012
    /// Cached and precompiled queries 
    /// </summary>
    public static Func<LorraniaDataContext, int?, IQueryable<PurchaseOrderLineRequirement>> FindByWorkOrderAssemblyIDCompiledQuery
    {
      get;
      set;
    }

    /// <summary>
    /// Performance Tuning Q1 2012
    /// Cached Data Load Options 
    /// </summary>
    public static DataLoadOptions FindByWorkOrderAssemblyIDCompiledQueryLoadOptions { get; set; }

    public List<PurchaseOrderLineRequirement> FindByWorkOrderAssemblyID(int workOrderAssemblyID)
    {
      var returnList = new List<PurchaseOrderLineRequirement>();
      if (FindByWorkOrderAssemblyIDCompiledQuery == null)
      {
        var loadOptions = new PurchaseOrderLineRequirementDataLoadOptions();
        loadOptions.PurchaseOrderLineLoadWithPurchaseOrderLineRequirement = true;
        loadOptions.PurchaseOrderLineStatusLoadWithPurchaseOrderLine = true;
        // These options load each requirement's PurchaseOrderLine and that line's status.
        FindByWorkOrderAssemblyIDCompiledQueryLoadOptions = SetupLoadOptions(loadOptions);
        FindByWorkOrderAssemblyIDCompiledQuery = CompiledQuery.Compile<LorraniaDataContext, int?, IQueryable<PurchaseOrderLineRequirement>>(
          (dataContext1, workOrderAssemblyID1) => dataContext1.PurchaseOrderLineRequirements
            .Where(purchaseOrderLineRequirement1 => purchaseOrderLineRequirement1.WorkOrderAssemblyFK == workOrderAssemblyID1)
            .Select(purchaseOrderLineRequirement => purchaseOrderLineRequirement));
      }


      using (var dataContext = new LorraniaDataContext())
      {
        dataContext.ObjectTrackingEnabled = false;
        // As above, the load options must be set before the query runs on this context.
        dataContext.LoadOptions = FindByWorkOrderAssemblyIDCompiledQueryLoadOptions;
        returnList = FindByWorkOrderAssemblyIDCompiledQuery(dataContext, workOrderAssemblyID).ToList();
      }
      return returnList;
    }

    #endregion
    #region Find By Purchase Order Id

    /// <summary>
    /// Performance Tuning Q1 2012
    /// Cached and precompiled queries 
    /// </summary>
    public static Func<LorraniaDataContext, int?, IQueryable<PurchaseOrderLineRequirement>> FindByPurchaseOrderIdCompiledQuery
    {
      get;
      set;
    }

    public List<PurchaseOrderLineRequirement> FindByPurchaseOrderId(int id)
    {
      var returnList = new List<PurchaseOrderLineRequirement>();

      if (FindByPurchaseOrderIdCompiledQuery == null)
      {
        FindByPurchaseOrderIdCompiledQuery = CompiledQuery.Compile<LorraniaDataContext, int?, IQueryable<PurchaseOrderLineRequirement>>(
          (dataContext1, id1) => dataContext1.PurchaseOrderLineRequirements
            .Where(purchaseOrderLineRequirement1 => purchaseOrderLineRequirement1.PurchaseOrderLine.PurchaseOrderFK == id1)
            .Select(purchaseOrderLineRequirement => purchaseOrderLineRequirement));
      }

      using (var dataContext = new LorraniaDataContext())
      {
        dataContext.ObjectTrackingEnabled = false;
        // Unlike the other finders, this one uses the instance options from the constructor, which
        // load only Item, so the purchase order line itself is not filled in.
        dataContext.LoadOptions = LoadOptions;
        returnList = FindByPurchaseOrderIdCompiledQuery(dataContext, id).ToList();
      }
      return returnList;
    }

    #endregion
  }
}
