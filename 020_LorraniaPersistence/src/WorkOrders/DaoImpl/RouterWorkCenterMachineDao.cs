/*
 * Reads and deletes the RouterWorkCenterMachine rows tied to a router work center through LINQ to
 * SQL. The constructor stores load options built from null, so Machine and RouterWorkCenter are
 * fetched with each row. FindByRouterWorkCenterId applies those options to a fresh read-only
 * context. DeleteRouterWorkCenterMachineList opens its own tracked context and removes each entry
 * one at a time.
 */
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Linq;
using Lorrania.BusinessObjects;
using Lorrania.Persistence.WorkOrders.Dao;

namespace Lorrania.Persistence.WorkOrders.DaoImpl
{
    public class RouterWorkCenterMachineDao : BaseDao<RouterWorkCenterMachine>, IRouterWorkCenterMachineDao
    {
        /// <summary>
        ///     編譯過的Linq. 依途程站口ID取得機台集合.
        /// </summary>
        public static Func<LorraniaDataContext, int, IQueryable<RouterWorkCenterMachine>> compiledQueryFindByRouterWorkCenterId =
            CompiledQuery.Compile((LorraniaDataContext dataContext2, int routerWorkCenterId) => dataContext2.RouterWorkCenterMachines
                                                                                                  .Where(routerWorkCenterMachine1 => routerWorkCenterMachine1.RouterWorkCenterFK == routerWorkCenterId)
                                                                                                  .Select(routerWorkCenterMachine => routerWorkCenterMachine));

        /// <summary>
        ///     建構式
        /// </summary>
        public RouterWorkCenterMachineDao()
        {
            LoadOptions = SetupLoadOptions(null);
        }
        
        /// <summary>
        ///     資料載入選項
        /// </summary>
        /// <param name="loadOptions">Load選項</param>
        /// <returns></returns>
        public DataLoadOptions SetupLoadOptions(BusinessObjects.LoadOptions.RouterWorkCenterMachineDataLoadOptions loadOptions)
        {
            DataLoadOptions localLoadOptions = new DataLoadOptions();

            // A null argument loads both relations. Otherwise each flag adds its relation
            // independently.
            if (loadOptions != null)
            {
                if (loadOptions.MachineLoadWithRouterWorkCenterMachine)
                    localLoadOptions.LoadWith<RouterWorkCenterMachine>(routerWorkCenterMachine1 => routerWorkCenterMachine1.Machine);
                if (loadOptions.RouterWorkCenterLoadWithRouterWorkCenterMachine)
                    localLoadOptions.LoadWith<RouterWorkCenterMachine>(routerWorkCenterMachine1 => routerWorkCenterMachine1.RouterWorkCenter);
            }
            else
            {
                localLoadOptions.LoadWith<RouterWorkCenterMachine>(routerWorkCenterMachine1 => routerWorkCenterMachine1.Machine);
                localLoadOptions.LoadWith<RouterWorkCenterMachine>(routerWorkCenterMachine1 => routerWorkCenterMachine1.RouterWorkCenter);
            }

            return localLoadOptions;
        }

        /// <summary>
        ///     依途程站口ID取得機台集合
        /// </summary>
        /// <param name="routerWorkCenterId">途程站口ID</param>
        /// <returns></returns>
        public List<RouterWorkCenterMachine> FindByRouterWorkCenterId(int routerWorkCenterId)
        {
            var routerWorkCenterMachineList = new List<RouterWorkCenterMachine>();

            using (LorraniaDataContext dataContext = new LorraniaDataContext())
            {
                dataContext.ObjectTrackingEnabled = false;
                dataContext.LoadOptions = LoadOptions;

                // The query is deferred until ToList. RouterWorkCenterFK is compared with the
                // given id.
                var by =   dataContext.RouterWorkCenterMachines.Where(routerWorkCenterMachine1 => routerWorkCenterMachine1.RouterWorkCenterFK == routerWorkCenterId);

                var select = by.Select(routerWorkCenterMachine => routerWorkCenterMachine);

                routerWorkCenterMachineList = select.ToList();

                // The list is already built from the database, so returning it from inside the
                // using block is fine.
                return routerWorkCenterMachineList;
            }
        }

        /// <summary>
        ///     刪除途程站口機台集合
        /// </summary>
        /// <param name="routerWorkCenterMachineList">途程站口機台集合</param>
        public void DeleteRouterWorkCenterMachineList(List<RouterWorkCenterMachine> routerWorkCenterMachineList)
        {
            // Tracking stays on here because DeleteOnSubmit needs entities attached to this
            // context. For that reason each row is reloaded by key instead of passing the caller's
            // objects in directly.
            using (LorraniaDataContext dataContext = new LorraniaDataContext())
            {
                // The count is read once. An empty list opens the context but deletes nothing.
                for (int i = 0, length = routerWorkCenterMachineList.Count; i < length; i++)
                {
                    var currentRouterWorkCenterMachine = routerWorkCenterMachineList[i];

                    // Matches RouterWorkCenterMachinePK against the entry's Id. First throws
                    // InvalidOperationException when no row matches, which ends the loop.
                    RouterWorkCenterMachine item = dataContext.RouterWorkCenterMachines.First(routerWorkCenterMachine => routerWorkCenterMachine.RouterWorkCenterMachinePK == currentRouterWorkCenterMachine.Id);
                    dataContext.RouterWorkCenterMachines.DeleteOnSubmit(item);
                    // Each deletion is submitted separately, so rows removed before a failure stay
                    // removed. For example, with three entries and the second missing, the first
                    // is deleted, the second throws, and the third is never reached.
                    dataContext.SubmitChanges();
                }
            }
        }
    }
}
