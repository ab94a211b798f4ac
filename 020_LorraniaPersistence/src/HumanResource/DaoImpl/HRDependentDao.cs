/*
 * Stores HR dependent records through the generic base DAO and builds the LINQ to SQL load options
 * used when reading them. The constructor applies the default set, which loads each dependent's
 * user and its two UserCodeItem associations with it.
 */
using System.Data.Linq;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.LoadOptions;
using Lorrania.Persistence.HumanResource.Dao;
using Lorrania.Resources;

namespace Lorrania.Persistence.HumanResource.DaoImpl
{
    public class HRDependentDao : BaseDao<HRDependent>, IHRDependentDao
    {

        public HRDependentDao()
        {
            LoadOptions = SetupLoadOptions(null);
        }

        /// <summary>
        /// Sets up the DataLoadOptions properties
        /// </summary>
        public DataLoadOptions SetupLoadOptions(HRDependentDataLoadOptions loadOptions)
        {

            DataLoadOptions myLoadOptions = new DataLoadOptions();
            // Null loads all three associations. Otherwise the dependent flag maps to UserCodeItem
            // and the relationship flag maps to UserCodeItem1, and each association is loaded only
            // when its flag is set.
            if (loadOptions == null)
            {
                myLoadOptions.LoadWith<HRDependent>(obj => obj.User);
                myLoadOptions.LoadWith<HRDependent>(obj => obj.UserCodeItem);
                myLoadOptions.LoadWith<HRDependent>(obj => obj.UserCodeItem1);
            }
            else
            {
                if (loadOptions.HRDependentLoadWithUser) myLoadOptions.LoadWith<HRDependent>(obj => obj.User);
                if (loadOptions.HRDependentLoadWithDependent) myLoadOptions.LoadWith<HRDependent>(obj => obj.UserCodeItem);
                if (loadOptions.HRDependentLoadWithRelationship) myLoadOptions.LoadWith<HRDependent>(obj => obj.UserCodeItem1);
            }
            return myLoadOptions;
        }

    }
}
