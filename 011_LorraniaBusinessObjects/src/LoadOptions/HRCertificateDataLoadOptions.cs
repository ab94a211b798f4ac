/*
 * Two boolean flags choose related data to load with an HRCertificate; both start false.
 */
using CysaVio;
using System.Linq.Expressions;

namespace Lorrania.BusinessObjects.LoadOptions
{
    public class HRCertificateDataLoadOptions : BaseDataLoadOptions<HRCertificate>
    {
        public bool HRCertificateLoadWithUser { get; set; }
        public bool HRCertificateLoadWithUserCodeItem { get; set; }
    }
}
