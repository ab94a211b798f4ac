/*
 * Generic base for entity managers, in which every operation forwards to one data-access object
 * and returns its result unchanged. A subclass constructor must set that object before any other
 * call, either through the Dao property or directly through the protected field. Because the
 * methods are virtual, a subclass can replace single operations and inherit the rest.
 */
using System.Collections.Generic;
using Lorrania.Persistence;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.LoadOptions;
using System.Data.Linq;

namespace Lorrania.Services
{
    public abstract class BaseManager<T> : IBaseManager<T> where T : BusinessEntityBase
    {
        /// <summary>
        /// Shared with subclasses; some of them assign it directly and keep a second, concretely
        /// typed reference to the same instance.
        /// </summary>
        protected IBaseDao<T> _baseDao;

        protected BaseManager() {}

        public IBaseDao<T> Dao
        {
            get
            {
                return _baseDao;
            }
            set
            {
                _baseDao = value;
            }
        }

        public void CompileFunction(string functionName)
        {
            Dao.CompileFunction(functionName);
        }

        /// <summary>
        /// Subclasses add their own overloads with a more specific options type, and those
        /// overloads hide nothing here, so calls made with the generic type still reach this
        /// method.
        /// </summary>
        public virtual DataLoadOptions SetupLoadOptions(BaseDataLoadOptions<T> loadOptions)
        {
            return Dao.SetupLoadOptions(loadOptions);
        }
        
        /// <summary>
        /// Returns the DAO's string as is; the import methods in this document treat a non-empty
        /// result as an error message and an empty one as success.
        /// </summary>
        public virtual string Save(T e)
        {
            return Dao.Save(e);
        }

        public virtual string Delete(T e)
        {
           return Dao.Delete(e);
        }

        public virtual int CountAll()
        {
            return Dao.CountAll();
        }

        public virtual List<T> FindAll()
        {
            return Dao.FindAll();
        }

        public virtual List<T> FindAllByDivisionId(int id)
        {
            return Dao.FindAllByDivisionId(id);
        }

        public virtual List<T> FindAllByUserId(int id)
        {
            return Dao.FindAllByUserId(id);
        }

        public virtual T FindFirst()
        {
            return Dao.FindFirst();
        }

        public virtual T FindLast()
        {
            return Dao.FindLast();
        }

        public virtual T FindById(int id)
        {
            return Dao.FindById(id);
        }

        public virtual T FindByCode(string code)
        {
            return Dao.FindByCode(code);
        }
    }

}
