/*
 * Looks up the first DefaultPropertyValue whose ObjectName and PropertyName both equal the given
 * strings, and returns null when none matches. The first overload opens and disposes its own
 * context. The second reuses a caller's IDataContext so the read shares that context, and it
 * creates and disposes a temporary context only when null is passed.
 */
using System;
using System.Linq;
using CysaVio;
using System.Data.Linq;
using Lorrania.BusinessObjects;
using System.Transactions;
using LinqKit;
using Lorrania.BusinessObjects.LoadOptions;
using Lorrania.Persistence.Maintenance.Dao;

namespace Lorrania.Persistence.Maintenance.DaoImpl
{
    /// <summary>
    ///  DefaultPropertyValueDao类实现了IDefaultPropertyValueDao接口
    /// </summary>
    public class DefaultPropertyValueDao : BaseDao<DefaultPropertyValue>, IDefaultPropertyValueDao
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public DefaultPropertyValueDao()
        {            
        }

        /// <summary>
        /// 根据指定的对象名和属性名查找DefaultPropertyValue，无则返回null
        /// </summary>
        /// <param name="objectName">对象名</param>
        /// <param name="propertyName">属性名</param>
        /// <returns>满足条件的DefaultPropertyValue或null</returns>
        public DefaultPropertyValue FindByObjectNameAndPropertyName(string objectName, string propertyName)
        {
            DefaultPropertyValue defaultPropertyValue = null;

            using (LorraniaDataContext dataContext = new LorraniaDataContext())
            {
                // FirstOrDefault yields null when nothing matches; if several rows match, the one
                // returned is not fixed, since no order is applied.
                defaultPropertyValue = dataContext.DefaultPropertyValues
                    .Where(defaultPropertyValue1 => defaultPropertyValue1.ObjectName == objectName && defaultPropertyValue1.PropertyName == propertyName)
                    .Select(defaultPropertyValue2 => defaultPropertyValue2)
                    .FirstOrDefault();
            }

            return defaultPropertyValue;
        }

        public DefaultPropertyValue FindByObjectNameAndPropertyName(IDataContext idct, String one, String pn)
        {
            // The cast throws InvalidCastException if the passed context is not a
            // LorraniaDataContext.
            LorraniaDataContext dataContext = idct != null ? (LorraniaDataContext)idct : new LorraniaDataContext();

            var result = dataContext.DefaultPropertyValues
            .Where(dpv1 => dpv1.ObjectName == one && dpv1.PropertyName == pn)
            .Select(dpv => dpv)
            .FirstOrDefault();

            // Only a context created here is disposed; a caller's context stays open for further
            // use.
            if (idct == null) dataContext.Dispose();

            return result;
        }
    }
}
