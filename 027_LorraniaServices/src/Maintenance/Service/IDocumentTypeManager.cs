/*
 * Gives DocumentType a manager type; its only members come from IBaseManager<DocumentType>.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Services.Maintenance.Service
{
    public interface IDocumentTypeManager : IBaseManager<DocumentType>
    {
    }
}
