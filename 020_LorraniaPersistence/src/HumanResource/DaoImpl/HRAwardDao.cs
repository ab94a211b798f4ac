/*
 * Builds the LINQ to SQL eager-loading rules that HRAward queries run with. The constructor stores
 * the rule set from SetupLoadOptions(null) in the inherited LoadOptions, and callers can build
 * narrower sets from flags.
 */
using CysaVio;
using System.Data.Linq;
using Lorrania.BusinessObjects;
using System.Transactions;
using Lorrania.BusinessObjects.LoadOptions;
using Lorrania.Persistence.HumanResource.Dao;

namespace Lorrania.Persistence.HumanResource.DaoImpl
{
    /// <summary>
    ///  HRAwardDao类实现了IHRAwardDao接口
    /// </summary>
    public class HRAwardDao : BaseDao<HRAward>, IHRAwardDao
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public HRAwardDao()
        {
            // Passing null takes the default branch, so the stored options fetch both User and
            // UserCodeItem with every HRAward.
            LoadOptions = SetupLoadOptions(null);
        }
     
        /// <summary>
        /// 根据加载选项来设置相应的数据加载选项
        /// </summary>
        /// <param name="loadOptions">加载选项</param>
        /// <returns>DataLoadOptions</returns>
        public DataLoadOptions SetupLoadOptions(HRAwardDataLoadOptions loadOptions)
        {
            DataLoadOptions dlo = new DataLoadOptions();

            if (loadOptions != null)
            {
                // Each flag adds one association on its own; with both flags false the returned
                // options hold no LoadWith rules.
                if (loadOptions.HRAwardLoadWithUser)
                {
                    dlo.LoadWith<HRAward>(obj => obj.User);
                }
                if (loadOptions.HRAwardLoadWithUserCodeItem)
                {
                    dlo.LoadWith<HRAward>(obj => obj.UserCodeItem);
                }
            }
            else
            {
                // With no flags given, both related objects are loaded together with each HRAward.
                dlo.LoadWith<HRAward>(obj => obj.User);
                dlo.LoadWith<HRAward>(obj => obj.UserCodeItem);
            }

            return dlo;
        }
    }
}
