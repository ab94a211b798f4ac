/*
 * Declares the generic data-access contract that the other DAO interfaces extend, limited to
 * BusinessEntityBase types: load-option setup, string-returning Save and Delete, counting, lookups
 * by id, code, division, user, first and last, and two members that copy values into a ref
 * destination.
 */
using System.Collections.Generic;
using System.Data.Linq;
using System.Data.Common;
using System.Data.Linq.Mapping;

using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.Enums;
using System.Linq.Expressions;
using Lorrania.BusinessObjects.LoadOptions;

namespace Lorrania.Persistence
{
    public interface IBaseDao<T> where T: BusinessEntityBase
    {
        void CompileFunction(string functionName);
        DataLoadOptions SetupLoadOptions(BaseDataLoadOptions<T> loadOptions);

        string Save(T e);
        string Delete(T e);

        int CountAll();
        List<T> FindAll();
        List<T> FindAllByDivisionId(int id);
        List<T> FindAllByUserId(int id);
        T FindFirst();
        T FindLast();
        T FindById(int id);
        T FindByCode(string code);

        void CloneObjectWithReflection(ref T dest, T p);
        void CopyColumns(ref T destination, T source);
    }
}
