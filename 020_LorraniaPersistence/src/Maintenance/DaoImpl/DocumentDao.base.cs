using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Data.SqlClient;
using System.Linq;
using System.Linq.Expressions;
using Lorrania.Persistence;
using Lorrania.BusinessObjects.LoadOptions;
using Lorrania.BusinessObjects;
using Lorrania.Persistence.Maintenance.Dao;

namespace Lorrania.Persistence.Maintenance.DaoImpl {
    /// <summary>
    /// Partial class for connection between BusinessObjects and Database.  
    /// Cannot be regenerated, changes will be written to DocumentDao.cs
    /// </summary>
    public partial class DocumentDao : BaseDao<Document>, IDocumentDao {
        /// <summary>
        /// LINQ Query to search for the Document based on active PurchaseOrderReceivingId foreign key value(s)
        /// i.e. non-deleted
        /// </summary>
        public static Func<LorraniaDataContext, int?, IQueryable<Document>>
            FindByActivePurchaseOrderReceivingIdCompiledQuery { get; set; }
        /// <summary>
        /// LINQ Query to search for the Document based on the PurchaseOrderReceivingId foreign key value(s)
        /// </summary>
        public static Func<LorraniaDataContext, int?, IQueryable<Document>>
            FindByPurchaseOrderReceivingIdCompiledQuery { get; set; }

        /// <summary>
        /// Constructor that sets the default DataLoadOptions
        /// </summary>
        public DocumentDao() { 
            LoadOptions = SetupLoadOptions(null);
        }

        /// <summary>
        /// Method to setup the DataLoadOptions for the query (combining the DataLoadOptions parameter with the
        /// default DataLoadOptions)
        /// Setup for LingToSql
        /// </summary>
        /// <param name="loadOptions">List of objects to load with the main query</param>
        /// <returns>Updated LingToSql DataLoadOptions based on the incoming DocumentDataLoadOptions</returns>
        public DataLoadOptions SetupLoadOptions(DocumentDataLoadOptions loadOptions) { 
            var retVal = new DataLoadOptions();

            if (loadOptions != null) { 
                if (loadOptions.ApprivedByLoadWithDocument) { 
                    retVal.LoadWith<Document>(document => document.User); 
                }
                if (loadOptions.EmployeeLoadWithDocument) { 
                    retVal.LoadWith<Document>(document => document.User1); 
                }
                if (loadOptions.DocumentTypeByLoadWithDocument) { 
                    retVal.LoadWith<Document>(document => document.DocumentType); 
                }
                if (loadOptions.InvoiceLoadWithDocument) { 
                    retVal.LoadWith<Document>(document => document.Invoice); 
                }
                if (loadOptions.ItemLoadWithDocument) { 
                    retVal.LoadWith<Document>(document => document.Item); 
                }
                if (loadOptions.ItemInventoryLoadWithItem) {
                    retVal.LoadWith<Item>(item => item.ItemInventory);
                }
                if (loadOptions.MachineMaintenanceScheduleLoadWithDocument) { 
                    retVal.LoadWith<Document>(document => document.MachineMaintenanceSchedule); 
                }  
                if (loadOptions.PurchaseOrderLoadWithDocument) { 
                    retVal.LoadWith<Document>(document => document.PurchaseOrder); 
                }  
                if (loadOptions.QuoteLoadWithDocument) { 
                    retVal.LoadWith<Document>(document => document.Quote); 
                }  
                if (loadOptions.RequestForQuoteLoadWithDocument) { 
                    retVal.LoadWith<Document>(document => document.RequestForQuote); 
                }  
                if (loadOptions.RouterLoadWithDocument) { 
                    retVal.LoadWith<Document>(document => document.Router); 
                }  
                if (loadOptions.RouterWorkCenterLoadWithDocument) { 
                    retVal.LoadWith<Document>(document => document.RouterWorkCenter); 
                }  
                if (loadOptions.SalesOrderLoadWithDocument) { 
                    retVal.LoadWith<Document>(document => document.SalesOrder); 
                }  
                if (loadOptions.WorkOrderLoadWithDocument) { 
                    retVal.LoadWith<Document>(document => document.WorkOrder); 
                }  
                if (loadOptions.WorkOrderNestLoadWithDocument) { 
                    retVal.LoadWith<Document>(document => document.WorkOrderNest); 
                }  
            } else {
                //NOTE: THESE NEED TO MATCH THE DEFAULTS
                retVal.LoadWith<Document>(document => document.User);
                retVal.LoadWith<Document>(document => document.User1);
                retVal.LoadWith<Document>(document => document.DocumentType);
                retVal.LoadWith<Document>(document => document.Item);
            }
            return retVal;
        }
    }
}
