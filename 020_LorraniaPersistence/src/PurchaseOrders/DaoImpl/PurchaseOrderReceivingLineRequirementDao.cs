using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Linq;
using Lorrania.Persistence.PurchaseOrders.Dao;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.LoadOptions;

namespace Lorrania.Persistence.PurchaseOrders.DaoImpl
{
    /// <summary>
    /// <para>
    /// PurchaseOrderReceivingLineRequirementDao class is a data access object for PurchaseOrderReceivingLineRequirement object. It encapsulates all code for persistence services implementation.
    /// </para>
    /// </summary>
	public class PurchaseOrderReceivingLineRequirementDao : BaseDao<PurchaseOrderReceivingLineRequirement>, IPurchaseOrderReceivingLineRequirementDao
    {
        #region Constructors...
        public PurchaseOrderReceivingLineRequirementDao()
            : base()
        {
            //Initialize the data context options
            LoadOptions = SetupLoadOptions(null);
        }
        #endregion

        #region IDao Members
        public DataLoadOptions SetupLoadOptions(PurchaseOrderReceivingLineRequirementDataLoadOptions loadOptions)
        {
            // The order you specify LoadWith clauses matters. 
            // You should define LoadWith clauses from parent to child. 
            // Failure to follow this order will result in an Exception.
            DataLoadOptions dataLoadOptions = new DataLoadOptions();

            //Perform join with PurchaseOrderReceivingLineRequirement
            if (loadOptions != null)
            {
                if (loadOptions.ItemLoadWithPurchaseOrderReceivingLineRequirement)
                {
                    dataLoadOptions.LoadWith<PurchaseOrderReceivingLineRequirement>(purchaseOrderReceivingLineRequirement => purchaseOrderReceivingLineRequirement.Item);                                       
                }
                if (loadOptions.ItemInventoryLoadWithItem)
                {
                    dataLoadOptions.LoadWith<Item>(item => item.ItemInventory);
                }
            }
            else
            {
                dataLoadOptions.LoadWith<PurchaseOrderReceivingLineRequirement>(purchaseOrderReceivingLineRequirement => purchaseOrderReceivingLineRequirement.Item);
            }
          
            return dataLoadOptions;
        }

        /// <summary>
        /// Find all PurchaseOrderReceivingLineRequirement by PurchaseOrderReceivingLineID
        /// </summary>
        /// <returns>List of PurchaseOrderReceivingLineRequirement</returns>
        public List<PurchaseOrderReceivingLineRequirement> FindByPurchaseOrderReceivingLineID(Int32 purchaseOrderReceivingLineID)
        {
            List<PurchaseOrderReceivingLineRequirement> result = null;    

            using (LorraniaDataContext dataContext = new LorraniaDataContext())
            {
                // Set tracking to false for performance improvement
                dataContext.ObjectTrackingEnabled = false;
                dataContext.LoadOptions = LoadOptions;
                result = compiledQueryFindByPurchaseOrderReceivingLineID(dataContext, purchaseOrderReceivingLineID).ToList();
            }

            return result;
        }
        #endregion

        #region Compiled Queries
        static private Func<LorraniaDataContext, Int32, IQueryable<PurchaseOrderReceivingLineRequirement>> compiledQueryFindByPurchaseOrderReceivingLineID = CompiledQuery.Compile((LorraniaDataContext dataContext2, Int32 purchaseOrderReceivingLineID) => from purchaseOrderReceivingLineRequirement in dataContext2.PurchaseOrderReceivingLineRequirements
                                                                                                         where purchaseOrderReceivingLineRequirement.PurchaseOrderReceivingLineFK == purchaseOrderReceivingLineID
                                                                                             select purchaseOrderReceivingLineRequirement);
        #endregion
    }
}
