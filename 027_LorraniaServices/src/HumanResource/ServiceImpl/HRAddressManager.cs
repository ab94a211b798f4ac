/*
 * Manager for HRAddress records; the constructor binds the inherited Dao to the IHRAddressDao from
 * the DaoFactory singleton. SetupLoadOptions hands an HRAddressDataLoadOptions to that DAO and
 * returns the LINQ to SQL DataLoadOptions it builds, for use on a DataContext.
 */
using System.Data.Linq;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.LoadOptions;
using Lorrania.Persistence;
using Lorrania.Persistence.HumanResource.Dao;
using Lorrania.Services.HumanResource.Service;

namespace Lorrania.Services.HumanResource.ServiceImpl
{
    public class HRAddressManager : BaseManager<HRAddress>, IHRAddressManager
    {
        #region Constructors
        public HRAddressManager()
            : base()
        {
            this.Dao = Persistence.DaoFactory.GetInstance().GetDao<IHRAddressDao>();
        }

        public DataLoadOptions SetupLoadOptions(HRAddressDataLoadOptions loadOptions)
        {
            var dao = (IHRAddressDao)this.Dao;
            return dao.SetupLoadOptions(loadOptions);
        }
        #endregion
        #region HRAddress Logic

        #endregion
    }
}
