/*
 * Declares data access for UserCodeItem records with two FindByUserCodeCategory overloads, one
 * taking an int id and one a string code.
 */
using System.Collections.Generic;

using Lorrania.Persistence;

using Lorrania.BusinessObjects;

namespace Lorrania.Persistence.HumanResource.Dao
{
    public interface IUserCodeItemDao : IBaseDao<UserCodeItem>
    {
        List<UserCodeItem> FindByUserCodeCategory(int userCodeCategoryID);
        List<UserCodeItem> FindByUserCodeCategory(string code);
    }//end IUserCodeItemDao
}//end Lorrania.Persistence.HumanResource.Dao
