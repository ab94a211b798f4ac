/*
 * Connects kit types to the DAO taken from the shared factory. Apart from the constructor, all
 * behaviour is inherited from BaseManager.
 */
using Lorrania.Services.Maintenance.Service;
using Lorrania.BusinessObjects;
using System.Data.Linq;
using Lorrania.Persistence;
using Lorrania.Persistence.Maintenance.Dao;

namespace Lorrania.Services.Maintenance.ServiceImpl
{
    public class KitTypeManager : BaseManager<KitType>, IKitTypeManager
    {
        #region Constructors

        public KitTypeManager()
        {
            this.Dao = DaoFactory.GetInstance().GetDao<IKitTypeDao>();
        }
	
        #endregion
    }
}
