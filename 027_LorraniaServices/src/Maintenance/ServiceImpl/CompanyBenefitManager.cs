using Lorrania.BusinessObjects;
using Lorrania.Persistence;
using Lorrania.Persistence.Maintenance.Dao;
using Lorrania.Persistence.Maintenance.DaoImpl;
using Lorrania.Services.Maintenance.Service;

namespace Lorrania.Services.Maintenance.ServiceImpl
{
    /// <summary>
    /// Description: Contain all the object methods for working with CompanyBenefit object.
    /// </summary>
    public class CompanyBenefitManager : BaseManager<CompanyBenefit>, ICompanyBenefitManager
    {
        #region Constructor
        public CompanyBenefitManager()
        {
            _dao = (CompanyBenefitDao)DaoFactory.GetInstance().GetDao<ICompanyBenefitDao>();
            _baseDao = _dao;
        }
        #endregion

        #region Private Variables
        /// <summary>
        /// Instantiate the data access class.
        /// </summary>
        CompanyBenefitDao _dao;
        #endregion

    }
}
