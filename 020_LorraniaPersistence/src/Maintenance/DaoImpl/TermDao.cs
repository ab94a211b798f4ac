/*
 * Creates the LINQ to SQL eager-loading rules for Term queries, and the constructor stores the
 * null-argument defaults in the inherited LoadOptions.
 */
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.LoadOptions;
using Lorrania.Persistence.Maintenance.Dao;
using System.Data.Linq;
using System.Data.SqlClient;
using System.Linq.Expressions;
using System.Transactions;

namespace Lorrania.Persistence.Maintenance.DaoImpl
{
    public class TermDao : BaseDao<Term>, ITermDao
    {
        #region Constructors

        // constructors
        public TermDao()
        {
            LoadOptions = SetupLoadOptions(null);
        }

        #endregion

        #region Implementation of ITermDao

        #endregion

        public DataLoadOptions SetupLoadOptions(TermDataLoadOptions loadOptions)
        {
            DataLoadOptions dataLoadOptions = new DataLoadOptions();

            // A null argument, as the constructor passes, selects both relations.
            if (loadOptions != null)
            {
                // The discount flag controls the TermType association and the due flag controls
                // TermType1, so with both false each Term is loaded without either.
                if (loadOptions.DiscountTypeLoadWithTerm)
                    dataLoadOptions.LoadWith<Term>(term1 => term1.TermType);

                if (loadOptions.DueTypeLoadWithTerm)
                    dataLoadOptions.LoadWith<Term>(term1 => term1.TermType1);

            }
            else
            {
                // default load options
                dataLoadOptions.LoadWith<Term>(term1 => term1.TermType);
                dataLoadOptions.LoadWith<Term>(term1 => term1.TermType1);
            }


            return dataLoadOptions;
        }
    }
}
