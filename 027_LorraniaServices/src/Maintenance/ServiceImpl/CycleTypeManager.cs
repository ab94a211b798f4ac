using System.ServiceModel;

using Lorrania.BusinessObjects;
using Lib;
using Lib.Wcf;
using Lib.Persistence;
using Lib.Persistence.Criterias;
using Lorrania.Services.Maintenance.Service;

using ServiceImpl = Lorrania.Services.Maintenance.ServiceImpl;

using Lorrania.Persistence;
using Lorrania.Persistence.Maintenance.Dao;
using Lorrania.Persistence.Criterias;
using Lorrania.Persistence.Util;

namespace Lorrania.Services.Maintenance.ServiceImpl
{
    #region CycleType Manager
    public class CycleTypeManager : BaseManager<CycleType>, ICycleTypeManager
    {
        public CycleTypeManager()
        {
            this.Dao = DaoFactory.GetInstance().GetDao<ICycleTypeDao>();
        }
    }
    #endregion
}
