/*
 * The constructor stores the full eager-loading set built by SetupLoadOptions(null) as the
 * default.
 */
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.LoadOptions;
using Lorrania.Persistence.HumanResource.Dao;

namespace Lorrania.Persistence.HumanResource.DaoImpl
{
    public partial class HREducationDao : BaseDao<HREducation>, IHREducationDao
    {
        public HREducationDao()
        {
            this.LoadOptions = SetupLoadOptions(null);
        }
    }
}
