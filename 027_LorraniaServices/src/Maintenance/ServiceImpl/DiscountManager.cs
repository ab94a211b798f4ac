/*
 * Serves discounts through a DAO from the DaoFactory singleton and adds one lookup of a single
 * discount by name, which that DAO answers.
 */
using System;
using Lorrania.Services.Maintenance.Service;
using Lorrania.Persistence.Maintenance.Dao;
using Lorrania.Persistence;
using Lorrania.BusinessObjects;
namespace Lorrania.Services.Maintenance.ServiceImpl
{
    public class DiscountManager : BaseManager<Discount>, IDiscountManager
    {
        public DiscountManager()
        {
            Dao = DaoFactory.GetInstance().GetDao<IDiscountDao>();
        }

        #region Common Methods
        #endregion

        public Discount FindByDiscountName(String discountName)
        {
            // The local is always overwritten by the DAO call, so the caller gets exactly what the
            // DAO returns for the name.
            Discount discount = null;
            IDiscountDao dao = (IDiscountDao)Dao;
            discount = dao.FindByDiscountName(discountName);
            return discount;
        }

    }
}
