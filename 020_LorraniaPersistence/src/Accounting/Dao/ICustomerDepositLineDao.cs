/*
 * Declares data access for CustomerDepositLine records with the IBaseDao<T> members plus one
 * int-keyed list lookup.
 */
using System.Collections.Generic;

using Lorrania.Persistence;

using Lorrania.BusinessObjects;

namespace Lorrania.Persistence.Accounting.Dao
{
    public interface ICustomerDepositLineDao : IBaseDao<CustomerDepositLine>
    {
        List<CustomerDepositLine> FindByCustomerDepositId(int id);
    }//end ICustomerDepositLineDao
}
