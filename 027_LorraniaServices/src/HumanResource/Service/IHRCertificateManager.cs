/*
 * Gives HRCertificate a manager type; its only members come from IBaseManager<HRCertificate>.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Services.HumanResource.Service
{
    public interface IHRCertificateManager : IBaseManager<HRCertificate>
    {
    }
}
