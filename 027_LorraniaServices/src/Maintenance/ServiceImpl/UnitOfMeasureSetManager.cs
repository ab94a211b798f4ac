/*
 * Serves unit-of-measure sets through a DAO from the DaoFactory singleton. Its one custom method
 * asks that DAO to turn a UnitOfMeasureSetDataLoadOptions into LINQ to SQL DataLoadOptions.
 */
using Lorrania.Services.Maintenance.Service;
using Lorrania.Persistence.Maintenance.Dao;
using Lorrania.Persistence;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.LoadOptions;
using System.Data.Linq;
namespace Lorrania.Services.Maintenance.ServiceImpl
{
    public class UnitOfMeasureSetManager : BaseManager<UnitOfMeasureSet>, IUnitOfMeasureSetManager
    {
        public UnitOfMeasureSetManager()
        {
            Dao = DaoFactory.GetInstance().GetDao<IUnitOfMeasureSetDao>();

        }

        #region Common Methods
        #endregion

        /* Custom Methods ...*/

        public DataLoadOptions SetupLoadOptions(UnitOfMeasureSetDataLoadOptions loadOptions)
        {
            // The options object goes to the DAO untouched, so the DAO decides how null is
            // handled.
            IUnitOfMeasureSetDao dao = (IUnitOfMeasureSetDao)Dao;
            return dao.SetupLoadOptions(loadOptions);
        }
    }
}
