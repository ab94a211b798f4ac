/*
 * Builds LINQ to SQL eager-load settings for HRAdditionalInfo rows, deciding whether their User
 * and HRAdditionalInfoType relations come back with them. The constructor stores the full set in
 * LoadOptions.
 */
#region

using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.LoadOptions;
using Lorrania.Persistence.HumanResource.Dao;
using System.Data.Linq;
using System.Linq.Expressions;

#endregion

namespace Lorrania.Persistence.HumanResource.DaoImpl
{
    #region HRAdditionalInfoDao
    public class HRAdditionalInfoDao : BaseDao<HRAdditionalInfo>, IHRAdditionalInfoDao
    {
        #region Constructor / Destructor

        public HRAdditionalInfoDao()
        {
            //do not use CompiledQuery for this constructor because this constructor is used to instantiate object explicitly

            LoadOptions = SetupLoadOptions(null); 
        }

        #endregion

        #region Setup DataLoadOption / CompileFunction
        /// <summary>
        /// A null argument loads both relations. A non-null one loads only those whose flag is
        /// true, so an options object with both flags false loads neither.
        /// </summary>
        public DataLoadOptions SetupLoadOptions(HRAdditionalInfoDataLoadOptions loadOptions)
        {
            DataLoadOptions loadOps = new DataLoadOptions();

            if (loadOptions != null)
            {
                if (loadOptions.HRAdditionalInfo_HRAdditionalInfoType)
                {
                    loadOps.LoadWith<HRAdditionalInfo>(obj => obj.HRAdditionalInfoType);
                }

                if (loadOptions.HRAdditionalInfo_User)
                {
                    loadOps.LoadWith<HRAdditionalInfo>(obj => obj.User);
                }
            }
            else
            {
                // Same two relations as the flagged branch; only the order of registration
                // differs.
                loadOps.LoadWith<HRAdditionalInfo>(obj => obj.User);
                loadOps.LoadWith<HRAdditionalInfo>(obj => obj.HRAdditionalInfoType);
            }

            return loadOps;
        }

        #endregion
    }
    #endregion
}
