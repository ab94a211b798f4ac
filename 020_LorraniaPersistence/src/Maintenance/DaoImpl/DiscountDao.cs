/*
 * Looks up one Discount by matching its Code column, using a fresh LINQ to SQL context per call
 * with object tracking off and load options that eagerly fetch nothing.
 */
using System.Linq;
using System.Data.Linq;
using Lorrania.BusinessObjects;
using Lorrania.Persistence.Maintenance.Dao;
using LoadOptions = Lorrania.BusinessObjects.LoadOptions;

namespace Lorrania.Persistence.Maintenance.DaoImpl
{
    public class DiscountDao : BaseDao<Discount>
        , IDiscountDao
    {
        #region Constructors

        public DiscountDao()
        {
            LoadOptions = SetupLoadOptions(null);
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// The argument is ignored and an empty DataLoadOptions is returned, so no related entities
        /// of a Discount are eagerly loaded.
        /// </summary>
        public DataLoadOptions SetupLoadOptions(LoadOptions.DiscountDataLoadOptions loadOptions)
        {
            DataLoadOptions dataLoadOptions = new DataLoadOptions();
            return dataLoadOptions;
        }

        public Discount FindByDiscountName(string discountName)
        {
            Discount discount = null;

            using (LorraniaDataContext lorraniaDataContext = new LorraniaDataContext())
            {
                lorraniaDataContext.ObjectTrackingEnabled = false;
                lorraniaDataContext.LoadOptions = LoadOptions;
                var discounts = from discount1 in lorraniaDataContext.Discounts
                                where discount1.Code == discountName
                                select discount1;

                // FirstOrDefault runs the query while the context is still open, and yields null
                // when no Code equals discountName.
                discount = discounts.FirstOrDefault();
            }
                
            return discount;
        }

        #endregion Methods
    }
}
