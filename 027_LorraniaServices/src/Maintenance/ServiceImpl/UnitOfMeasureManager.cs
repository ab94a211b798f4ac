/*
 * Manager for UnitOfMeasure entities whose constructor binds Dao to IUnitOfMeasureDao and which
 * passes load-option setup on to that DAO.
 */
using System.Data.Linq;

using Lorrania.Persistence;
using Lorrania.Persistence.Maintenance.Dao;
using Lorrania.BusinessObjects;
using Lorrania.Services.Maintenance.Service;
using Lorrania.BusinessObjects.LoadOptions;

namespace Lorrania.Services.Maintenance.ServiceImpl
{
    public class UnitOfMeasureManager : BaseManager<UnitOfMeasure>,  IUnitOfMeasureManager
    {

        #region IUnitOfMeasureManager Members

        public UnitOfMeasureManager()
        {
            Dao = DaoFactory.GetInstance().GetDao<IUnitOfMeasureDao>();
        }

        /// <summary>
        /// The LINQ to SQL DataLoadOptions is built inside the DAO from the typed flags; this
        /// method only casts Dao and returns the result.
        /// </summary>
        public DataLoadOptions SetupLoadOptions(UnitOfMeasureDataLoadOptions loadOptions)
        {
            IUnitOfMeasureDao dao = (IUnitOfMeasureDao)Dao;
            DataLoadOptions dlo = dao.SetupLoadOptions(loadOptions);
            return dlo;
        }

        #endregion


    }
}
