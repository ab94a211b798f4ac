using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using LinqKit;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.LoadOptions;
using Lorrania.Persistence.Invoices.Dao;

using System.Data.Linq;

namespace Lorrania.Persistence.Invoices.DaoImpl
{
    /// <summary>
    /// This is the ManifestLine Data Access Object Implementation.
    /// <para>This object utilizes the <see cref="ManifestLine"/> object as the base class for the <see cref="Lorrania.Persistence.Invoices.Dao.IManifestLineDao"/> interface.</para>
    /// <para>If necessary override methods from the BaseDao class are started with the 'O' prefix that stands for override.</para>	
    /// </summary>
    /// <seealso cref="ManifestLine"/>
    /// <seealso cref="BaseDao"/>
    /// <seealso cref="DaoFactory"/>
    /// <seealso cref="Persistence.Invoices.Dao.IManifestLineDao"/>
    public class ManifestLineDao : BaseDao<ManifestLine>, Persistence.Invoices.Dao.IManifestLineDao
    {
        #region methods

        /// <summary>
        /// Class Constructor
        /// </summary>
        public ManifestLineDao()
        {
            LoadOptions = SetupLoadOptions(null);
        }

        /// <summary>
        /// Method used to set up possible load options used when loading a manifest line entity.
        /// </summary>
        /// <param name="loadOptions">ManifestLine options to be loaded</param>
        /// <returns>DataLoadOptions with all the possible composed options to load</returns>
        public DataLoadOptions SetupLoadOptions(ManifestLineDataLoadOptions loadOptions)
        {
            DataLoadOptions dataLoadOptionsReturn = new DataLoadOptions();

            if (loadOptions != null)
            {
                if (loadOptions.InvoiceLineLoadWithManifestLine)
                {
                    dataLoadOptionsReturn.LoadWith<ManifestLine>(manifestLine1 => manifestLine1.InvoiceLine);
                }
                if (loadOptions.ItemLoadWithManifestLine)
                {
                    dataLoadOptionsReturn.LoadWith<ManifestLine>(manifestLine1 => manifestLine1.Item);
                }
                if (loadOptions.ManifestLoadWithManifestLine)
                {
                    dataLoadOptionsReturn.LoadWith<ManifestLine>(manifestLine1 => manifestLine1.Manifest);
                }
                if (loadOptions.UnitOfMeasureSetLoadWithManifestLine)
                {
                    dataLoadOptionsReturn.LoadWith<ManifestLine>(manifestLine1 => manifestLine1.UnitOfMeasureSet);
                }
            }
            else
            {
                dataLoadOptionsReturn.LoadWith<ManifestLine>(manifestLine1 => manifestLine1.InvoiceLine);
                dataLoadOptionsReturn.LoadWith<ManifestLine>(manifestLine1 => manifestLine1.Item);
                dataLoadOptionsReturn.LoadWith<ManifestLine>(manifestLine1 => manifestLine1.Manifest);
                dataLoadOptionsReturn.LoadWith<ManifestLine>(manifestLine1 => manifestLine1.UnitOfMeasureSet);
            }

            return dataLoadOptionsReturn;
        }

        /// <summary>
        /// This is the FindByItemId method implementation
        /// </summary>
        /// <param name="itemId">Item id</param>
        /// <returns>List of ManifestLine objects that belongs to a item id</returns>
        public List<ManifestLine> FindByItemId(int itemId)
        {
            List<ManifestLine> manifestLinesQueryReturn = null;

            using (LorraniaDataContext dataContext = new LorraniaDataContext())
            {
                dataContext.ObjectTrackingEnabled = false;
                dataContext.LoadOptions = LoadOptions;

                manifestLinesQueryReturn = (from ml1 in dataContext.ManifestLines
                                            where ml1.ItemFK == itemId
                                            select ml1).ToList();
            }
            return manifestLinesQueryReturn;
        }

        /// <summary>
        /// This is the FindByInvoiceLineId method implementation
        /// </summary>
        /// <param name="invoiceLinetId">Invoice line id</param>
        /// <returns>List of ManifestLine objects that belongs to a invoice line id</returns>
        public List<ManifestLine> FindByInvoiceLineId(int invoiceLinetId)
        {
            List<ManifestLine> manifestLinesQueryReturn = null;

            using (LorraniaDataContext dataContext = new LorraniaDataContext())
            {
                dataContext.ObjectTrackingEnabled = false;
                dataContext.LoadOptions = LoadOptions;

                manifestLinesQueryReturn = (from ml1 in dataContext.ManifestLines
                                            where ml1.InvoiceLineFK == invoiceLinetId
                                            select ml1).ToList();
            }
            return manifestLinesQueryReturn;
        }

        /// <summary>
        /// This is the FindByManifestId method implementation
        /// </summary>
        /// <param name="manifestId">Manifest id</param>
        /// <returns>List of ManifestLine objects that belongs to a manifest id</returns>
        public List<ManifestLine> FindByManifestId(int manifestId)
        {
            List<ManifestLine> manifestLinesQueryReturn = null;

            using (LorraniaDataContext dataContext = new LorraniaDataContext())
            {
                dataContext.ObjectTrackingEnabled = false;
                dataContext.LoadOptions = LoadOptions;

                manifestLinesQueryReturn = (from ml1 in dataContext.ManifestLines
                                            where ml1.ManifestFK == manifestId
                                            select ml1).ToList();
            }
            return manifestLinesQueryReturn;
        }

        #endregion methods
    }
}
