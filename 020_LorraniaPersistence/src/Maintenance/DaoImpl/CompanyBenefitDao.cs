/*
 * Data access object for CompanyBenefit records; the constructor passes null to SetupLoadOptions,
 * which selects the default eager loading.
 */
namespace Lorrania.Persistence.Maintenance.DaoImpl
{
    using System.Data.Linq;
    using Lorrania.BusinessObjects;
    using Lorrania.Persistence.Maintenance.Dao;

    public class CompanyBenefitDao : BaseDao<CompanyBenefit>, ICompanyBenefitDao
    {
        public CompanyBenefitDao()
        {
            LoadOptions = SetupLoadOptions(null);
        }

        public DataLoadOptions SetupLoadOptions(BusinessObjects.LoadOptions.CompanyBenefitDataLoadOptions loadOptions)
        {
            var dataLoadOptions = new DataLoadOptions();

            // Only null adds LoadWith rules, fetching CycleType and CycleType1 with each
            // CompanyBenefit; any non-null options object yields no eager loading.
            if (loadOptions == null)
            {
                dataLoadOptions.LoadWith<CompanyBenefit>(cb => cb.CycleType);
                dataLoadOptions.LoadWith<CompanyBenefit>(cb => cb.CycleType1);
            }

            return dataLoadOptions;
        }
    }
}
