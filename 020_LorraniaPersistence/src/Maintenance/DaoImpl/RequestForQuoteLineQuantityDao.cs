using System.Collections.Generic;
using System.Data.Linq;
using System.Linq;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.LoadOptions;
using Lorrania.Persistence.Maintenance.Dao;

namespace Lorrania.Persistence.Maintenance.DaoImpl
{
    public class RequestForQuoteLineQuantityDao : BaseDao<RequestForQuoteLineQuantity>, IRequestForQuoteLineQuantityDao
    {
        /// <summary>
        /// Default Customstructor, just sets up default DataLoadOptions for the Dao
        /// </summary>
        public RequestForQuoteLineQuantityDao()
        {
            this.LoadOptions = SetupLoadOptions(null);
        }
        /// <summary>
        /// Overriddent to handle any Methods that aren't Generated in the DataContext
        /// </summary>
        /// <param name="functionName">The function name as originally defined in the data context</param>
        public override void CompileFunction(string functionName)
        {
            string foundFunctionName = (from functionName1 in CompiledFunctionNameList where functionName1 == functionName select functionName1).FirstOrDefault();

            if (foundFunctionName == null)
            {
                if (functionName == "FindByRequestForQuoteLineId")
                {
                    FindByRequestForQuoteLineId(-1);
                    CompiledFunctionNameList.Add(functionName);
                    return;
                }

                if (functionName == "FindByRequestForQuoteId")
                {
                    FindByRequestForQuoteId(-1);
                    CompiledFunctionNameList.Add(functionName);
                    return;
                }

                base.CompileFunction(functionName);
            }
        }

        /// <summary>
        /// This method could use a better name - it is what we use to create the default data load options
        /// </summary>
        /// <param name="loadOptions">An object of type type RequestForQuoteLineQuantityDataLoadOptions 
        /// that defines what the default behavior of the Request For Quote Line Quantity Dao
        /// should be</param>
        /// <returns>A linqy DataLoadOptions class to be used as the default data load options
        /// setup for any database queries</returns>
        public DataLoadOptions SetupLoadOptions(RequestForQuoteLineQuantityDataLoadOptions loadOptions)
        {
            var dataLoadOptions = new DataLoadOptions();

            if (loadOptions != null)
            {
                if (loadOptions.PriceTypeLoadWithRequestForQuoteLine == true)
                {
                    dataLoadOptions.LoadWith<RequestForQuoteLineQuantity>(requestForQuoteLineQuantity1 => requestForQuoteLineQuantity1.PriceType);
                }

                if (loadOptions.UnitOfMeasureSetLoadWithRequestForQuoteLine == true)
                {
                    dataLoadOptions.LoadWith<RequestForQuoteLineQuantity>(requestForQuoteLineQuantity1 => requestForQuoteLineQuantity1.UnitOfMeasureSet);
                }
            }
            else
            {
                dataLoadOptions.LoadWith<RequestForQuoteLineQuantity>(requestForQuoteLineQuantity1 => requestForQuoteLineQuantity1.PriceType);
                dataLoadOptions.LoadWith<RequestForQuoteLineQuantity>(requestForQuoteLineQuantity1 => requestForQuoteLineQuantity1.UnitOfMeasureSet);
            }

            return dataLoadOptions;
        }

        /// <summary>
        /// Find the quantities of a request for quote line, ordered by quantity
        /// </summary>
        /// <param name="id">The id of the request for quote line</param>
        /// <returns>The quantities of the request for quote line with the specified ID</returns>
        public List<RequestForQuoteLineQuantity> FindByRequestForQuoteLineId(int id)
        {
            List<RequestForQuoteLineQuantity> requestForQuoteLineQuantity = null;

            using (var dataContext = new LorraniaDataContext())
            {
                dataContext.ObjectTrackingEnabled = false;
                dataContext.LoadOptions = LoadOptions;

                var requestForQuoteLineQuantities = from requestForQuoteLineQuantity1 in dataContext.RequestForQuoteLineQuantities
                                                    where requestForQuoteLineQuantity1.RequestForQuoteLineFK == id
                                                    select requestForQuoteLineQuantity1;

                requestForQuoteLineQuantity = (from requestForQuoteLineQuantity1 in requestForQuoteLineQuantities
                                               select requestForQuoteLineQuantity1).OrderBy(requestForQuoteLineQuantity1 => requestForQuoteLineQuantity1.Quantity).ToList();
            }

            return requestForQuoteLineQuantity;
        }

        public List<RequestForQuoteLineQuantity> FindByRequestForQuoteId(int id)
        {
            List<RequestForQuoteLineQuantity> requestForQuoteLineQuantity = null;

            using (var dataContext = new LorraniaDataContext())
            {
                dataContext.ObjectTrackingEnabled = false;
                RequestForQuoteLineQuantityDataLoadOptions loadOptions = new RequestForQuoteLineQuantityDataLoadOptions();
                dataContext.LoadOptions = SetupLoadOptions(loadOptions);

                var requestForQuoteLineQuantities = from requestForQuoteLineQuantity1 in dataContext.RequestForQuoteLineQuantities
                                                    where requestForQuoteLineQuantity1.RequestForQuoteLine.RequestForQuoteFK == id
                                                    select requestForQuoteLineQuantity1;
                requestForQuoteLineQuantity = (from requestForQuoteLineQuantity1 in requestForQuoteLineQuantities
                                               select requestForQuoteLineQuantity1).OrderBy(requestForQuoteLineQuantity1 => requestForQuoteLineQuantity1.RequestForQuoteLineFK).
                                                                                   ThenBy(requestForQuoteLineQuantity1 => requestForQuoteLineQuantity1.Quantity).ToList();
            }

            return requestForQuoteLineQuantity;
        }

        public void UpdateSurchargeByRequestForQuoteId(int id, decimal freighPerPound)
        {
            using (var dataContext = new LorraniaDataContext())
            {
                
            }

        }
    }
}
