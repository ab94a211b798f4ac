/*
 * Builds LINQ to SQL DataLoadOptions for HR awards by passing the caller's HRAwardDataLoadOptions
 * to the HR award DAO, which the constructor obtains from the DAO factory and stores in the
 * inherited Dao.
 */
using System.Data.Linq;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.LoadOptions;
using Lorrania.Persistence;
using Lorrania.Persistence.HumanResource.Dao;
using Lorrania.Services.HumanResource.Service;

namespace Lorrania.Services.HumanResource.ServiceImpl
{
    public class HRAwardManager : BaseManager<HRAward>, IHRAwardManager
    {
        public HRAwardManager()
        {
            Dao = DaoFactory.GetInstance().GetDao<IHRAwardDao>();
        }

        public DataLoadOptions SetupLoadOptions(HRAwardDataLoadOptions loadOptions)
        {
            return (Dao as IHRAwardDao).SetupLoadOptions(loadOptions);
        }
    }
}
