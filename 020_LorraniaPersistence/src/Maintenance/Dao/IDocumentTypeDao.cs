/*
 * Typed DAO contract for DocumentType, adding no members to IBaseDao.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Persistence.Maintenance.Dao
{
    public interface IDocumentTypeDao : IBaseDao<DocumentType>
    {
    }
}
