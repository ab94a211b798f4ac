/*
 * Supplies data access for DocumentType rows, with no finders of its own and no eager loading of
 * related entities.
 */
using System.Data.Linq;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.LoadOptions;
using Lorrania.Persistence.Maintenance.Dao;

namespace Lorrania.Persistence.Maintenance.DaoImpl
{
    public class DocumentTypeDao : BaseDao<DocumentType>, IDocumentTypeDao
    {
        public DocumentTypeDao()
        {
            LoadOptions = SetupLoadOptions(null);
        }

        /// <summary>
        /// The argument is ignored, and every call returns empty options.
        /// </summary>
        public DataLoadOptions SetupLoadOptions(DocumentTypeDataLoadOptions loadOptions)
        {
            var dlo = new DataLoadOptions();

            return dlo;
        }
    }
}
