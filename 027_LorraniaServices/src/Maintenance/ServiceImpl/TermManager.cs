/*
 * Imports payment terms. An ImportTerm either creates a new Term or updates the stored one with
 * the same Id, chosen by its IsDuplicated flag, and the result is saved through the TermDao
 * obtained from DaoFactory. In both branches the due type and discount type are set to the cached
 * term type whose Code is "001", so import rows cannot choose them.
 */
using System.Linq;
using Lorrania.Services.Maintenance.Service;
using Lorrania.Persistence;
using Lorrania.Persistence.Maintenance.DaoImpl;
using Lorrania.Persistence.Maintenance.Dao;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.ImportExport;
using Lorrania.Services.Cache;

namespace Lorrania.Services.Maintenance.ServiceImpl
{
    /// <summary>
    /// Summary description for TermManager
    /// </summary>
    public class TermManager : BaseManager<Term>, ITermManager
    {
        public TermManager()
        {
            this.Dao = Lorrania.Persistence.DaoFactory.GetInstance().GetDao<ITermDao>();
        }

        #region Import

        /// <summary>
        /// This function returns a empty string if the import finishes successfully; otherwise returns the exception message..
        /// </summary>
        /// <returns></returns>
        public string ImportTerm(ImportTerm s)
        {
            // Add a new record
            if (!s.IsDuplicated)
            {
                // Direct cast to the concrete TermDao; any other ITermDao implementation from the
                // factory would throw InvalidCastException.
                TermDao dao = (TermDao)Dao;
                Term item = new Term();

                // A new term's Code is copied from the import Description; the update branch
                // leaves an existing Code untouched.
                item.Code = s.Description;
                item.Description = s.Description;
                item.DueDays = s.DueDays;
                // FirstOrDefault yields null if the cached list has no type with that code.
                item.DueType = CachedData.TermTypeList.Where(termType1 => termType1.Code == "001").FirstOrDefault();
                item.DiscountDays = s.DiscountDays;
                item.DiscountPercentage = s.DiscountPercentage;
                item.DiscountType = CachedData.TermTypeList.Where(termType1 => termType1.Code == "001").FirstOrDefault();

                string itemSaveResult = dao.Save(item);
                if (itemSaveResult.Length > 0)
                {
                    return itemSaveResult;
                }
            }
            // Update an existing record
            else
            {
                TermDao dao = (TermDao)Dao;
                Term item = dao.FindById(s.Id);

                item.Description = s.Description;
                item.DueDays = s.DueDays;
                item.DiscountDays = s.DiscountDays;
                item.DiscountPercentage = s.DiscountPercentage;
                item.DueType = CachedData.TermTypeList.Where(termType1 => termType1.Code == "001").FirstOrDefault();
                item.DiscountType = CachedData.TermTypeList.Where(termType1 => termType1.Code == "001").FirstOrDefault();

                // Marks the fetched record as changed; the insert branch does not set this flag
                // before Save.
                item.IsChanged = true;
                string itemSaveResult = dao.Save(item);
                if (itemSaveResult.Length > 0)
                {
                    return itemSaveResult;
                }
            }

            return "";
        }

        #endregion
    }
}
