/*
 * Sales tax manager that adds a lookup by tax code reference and an import routine. The import
 * either inserts a new tax or overwrites an existing one, and it reports the DAO save result as an
 * error string.
 */
using System;
using Lorrania.Persistence;
using Lorrania.BusinessObjects;
using Lorrania.Persistence.Maintenance.Dao;
using Lorrania.Services.Maintenance.Service;
using System.Data.Linq;
using Lorrania.BusinessObjects.LoadOptions;
using Lorrania.BusinessObjects.ImportExport;

namespace Lorrania.Services.Maintenance.ServiceImpl
{
    public class SalesTaxManager : BaseManager<SalesTax>, ISalesTaxManager
    {
        public SalesTaxManager()
        {
            Dao = DaoFactory.GetInstance().GetDao<ISalesTaxDao>();
        }

        /// <summary>
        /// A new overload for the sales-tax options type; the base method taking generic options
        /// stays reachable.
        /// </summary>
        public DataLoadOptions SetupLoadOptions(SalesTaxDataLoadOptions loadOptions)
        {
            return ((ISalesTaxDao)Dao).SetupLoadOptions(loadOptions);
        }
        
        public SalesTax FindByTaxCodeReference(string taxCodeReference)
        {
            return ((ISalesTaxDao)Dao).FindByTaxCodeReference(taxCodeReference);
        }

        /// <summary>
        /// IsDuplicated picks the path. For example, a row with IsDuplicated false creates a new
        /// SalesTax, while a row with IsDuplicated true and Id 7 loads tax 7 and overwrites its
        /// name, rate and reference.
        /// </summary>
        public string ImportSalesTax(ImportTaxCodeItem t)
        {
            if (t.IsDuplicated == false)
            {
                SalesTax st = new SalesTax();
                st.Name = t.Name;
                st.Rate = t.Rate;
                st.TaxCodeReference = t.TaxCodeReference;
                String Save = Dao.Save(st);
                if (Save.Length > 0)
                {
                    return Save;
                }
            }
            else
            {
                SalesTax st = Dao.FindById(t.Id);
                st.Name = t.Name;
                st.Rate = t.Rate;
                st.TaxCodeReference = t.TaxCodeReference;
                // Only the update path sets IsChanged; a new entity goes to Save without it.
                st.IsChanged = true;
                String Save = Dao.Save(st);
                if (Save.Length > 0)
                {
                    return Save;
                }
            }
            // Reached after either path when the save returned an empty string.
            return "";
        }
    }

}
