/*
 * Manages HR certificate entities by taking an IHRCertificateDao from DaoFactory into the
 * inherited Dao property in its constructor; SetupLoadOptions casts Dao back to that interface and
 * returns the DataLoadOptions the DAO builds from the given HRCertificateDataLoadOptions, adding
 * no logic of its own.
 */
using System.ServiceModel;

using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.LoadOptions;
using Lorrania.Services.HumanResource.Service;

using ServiceImpl = Lorrania.Services.HumanResource.ServiceImpl;
using System.Data.Linq;
using Lorrania.Persistence;
using Lorrania.Persistence.HumanResource.Dao;

namespace Lorrania.Services.HumanResource.ServiceImpl
{
    #region HRCertificate Manager
    public class HRCertificateManager : BaseManager<HRCertificate>, IHRCertificateManager
    {
        public HRCertificateManager()
        {
            this.Dao = DaoFactory.GetInstance().GetDao<IHRCertificateDao>();
        }

        public DataLoadOptions SetupLoadOptions(HRCertificateDataLoadOptions loadOptions)
        {
            IHRCertificateDao dao = (IHRCertificateDao)this.Dao;
            return dao.SetupLoadOptions(loadOptions);
        }
    }
    #endregion
}
