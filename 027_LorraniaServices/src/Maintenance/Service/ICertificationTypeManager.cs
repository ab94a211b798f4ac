/*
 * Gives CertificationType a manager type, adding nothing beyond the inherited IBaseManager
 * members.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Services.Maintenance.Service
{
    public interface ICertificationTypeManager : IBaseManager<CertificationType>
    {
    }
}
