/*
 * Serves document types. The constructor only stores the DAO from the DaoFactory singleton in the
 * inherited Dao property, and no custom methods are declared.
 */
using Lorrania.Services.Maintenance.Service;
using Lorrania.Persistence.Maintenance.Dao;
using Lorrania.Persistence;
using Lorrania.BusinessObjects;
using Lorrania.Persistence.Maintenance.DaoImpl;
using System.Data.Linq;
using Lorrania.BusinessObjects.LoadOptions;
namespace Lorrania.Services.Maintenance.ServiceImpl
{
    public class DocumentTypeManager : BaseManager<DocumentType>, IDocumentTypeManager
    {
        public DocumentTypeManager()
        {
            Dao = DaoFactory.GetInstance().GetDao<IDocumentTypeDao>();
        }

        #region Common Methods
        #endregion

        /* Custom Methods ...*/
        
    }
}
