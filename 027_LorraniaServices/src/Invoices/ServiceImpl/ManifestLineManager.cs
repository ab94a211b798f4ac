/*
 * Manages manifest lines through BaseManager and adds three finders. Each casts the inherited Dao,
 * set from DaoFactory in the constructor, to IManifestLineDao and returns its list for an item id,
 * an invoice line id or a manifest id.
 */
#region

using System.Collections.Generic;
using System.Data.Linq;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.LoadOptions;
using Lorrania.Persistence;
using Lorrania.Persistence.Invoices.Dao;
using Lorrania.Services.Invoices.Service;

#endregion

namespace Lorrania.Services.Invoices.ServiceImpl
{   
    public class ManifestLineManager : BaseManager<ManifestLine>, IManifestLineManager
    {
        #region Constructors

        public ManifestLineManager()
        {
            Dao = DaoFactory.GetInstance().GetDao<IManifestLineDao>();
        }

        #endregion

        #region IManifestLineManager Members

        public List<ManifestLine> FindByItemId(int itemId)
        {
            return ((IManifestLineDao)Dao).FindByItemId(itemId);
        }

        public List<ManifestLine> FindByInvoiceLineId(int invoiceLinetId)
        {
            return ((IManifestLineDao)Dao).FindByInvoiceLineId(invoiceLinetId);
        }

        public List<ManifestLine> FindByManifestId(int invoiceId)
        {
            // The parameter named invoiceId is passed on as the manifest id.
            return ((IManifestLineDao)Dao).FindByManifestId(invoiceId);
        }

        #endregion
    }
}
