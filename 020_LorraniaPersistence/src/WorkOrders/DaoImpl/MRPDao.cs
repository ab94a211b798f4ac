using System.Data.Linq;
using System.Linq;
using System.Linq.Expressions;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.LoadOptions;
using Lorrania.Persistence.WorkOrders.Dao;


namespace Lorrania.Persistence.WorkOrders.DaoImpl
{
    /// <summary>
    /// Summary description for MRPDao
    /// </summary>
    public class MRPDao : BaseDao<MRP>, IMRPDao
    {
        public MRPDao()
        {
            LoadOptions = SetupLoadOptions(null);
        }

        public DataLoadOptions SetupLoadOptions(MRPDataLoadOptions loadOptions)
        {
            var lo = new DataLoadOptions();
            if (loadOptions != null)
            {
                //Set Load With options for all from one-to-one relationships for which you need full Child objects, not just the Foreign Key Ids.
                if (loadOptions.DividionLoadWithMRP)
                {
                    lo.LoadWith<MRP>(mrp => mrp.Division);
                }
            }
            else
            {
                //if no load options passed in, load everything
                lo.LoadWith<MRP>(mrp => mrp.Division);
            }

            return lo;
        } 
    }
}
