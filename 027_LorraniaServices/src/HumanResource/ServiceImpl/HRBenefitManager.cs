using System.Data.Linq;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.LoadOptions;
using Lorrania.Persistence;
using Lorrania.Persistence.HumanResource.Dao;
using Lorrania.Services.HumanResource.Service;


namespace Lorrania.Services.HumanResource.ServiceImpl
{
    /// <summary>
    /// This service handles all method invocations for HRBenefit .
    /// </summary>
    public class HRBenefitManager : BaseManager<HRBenefit>, IHRBenefitManager
    {
         /// <summary>
        /// This is an empty constructor that just inherits the base CTOR and sets the DAO.
        /// </summary>
        public HRBenefitManager() : base() 
        {
            this.Dao = DaoFactory.GetInstance().GetDao<IHRBenefitDao>();
        }

        #region IHRBenefitService methods

        /// <summary>
        /// Sets up a data load option to support data load options in the future.
        /// </summary>
        /// <param name="loadOptions">Load options that will be setup.</param>
        /// <returns>A configured data load option.</returns>
        public DataLoadOptions SetupLoadOptions(HRBenefitDataLoadOptions loadOptions)
        {
            IHRBenefitDao dao = (IHRBenefitDao)this.Dao;

            return dao.SetupLoadOptions(loadOptions);
        }

        #endregion IHRBenefitService methods

    }
}
