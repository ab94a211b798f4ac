/*
 * Builds LINQ to SQL DataLoadOptions for HR dependents: SetupLoadOptions casts the inherited Dao,
 * set in the constructor from the DAO factory, to IHRDependentDao and lets it translate the
 * caller's HRDependentDataLoadOptions.
 */
using System.Data.Linq;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.LoadOptions;
using Lorrania.Persistence;
using Lorrania.Persistence.HumanResource.Dao;
using Lorrania.Services.HumanResource.Service;

namespace Lorrania.Services.HumanResource.ServiceImpl
{
    public class HRDependentManager : BaseManager<HRDependent>, IHRDependentManager
    {
        public HRDependentManager()
        {
            Dao = DaoFactory.GetInstance().GetDao<IHRDependentDao>();
        }

        public DataLoadOptions SetupLoadOptions(HRDependentDataLoadOptions loadOptions)
        {
            return (Dao as IHRDependentDao).SetupLoadOptions(loadOptions);
        }
    }
}
