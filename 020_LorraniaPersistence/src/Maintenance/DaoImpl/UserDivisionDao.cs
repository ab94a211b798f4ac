/*
 * Reads and saves UserDivision rows, which link users to divisions, through LINQ to SQL. Like
 * SecurityGroupModulePermissionDao, the constructor stores the eager-loading options from
 * SetupLoadOptions(null) in LoadOptions. Each finder runs one untracked query on a fresh
 * LorraniaDataContext that is disposed before returning. Save runs the inherited save and then,
 * inside one LorraniaTransaction, clears the default flag on the user's other rows whenever the
 * saved row is marked default.
 */
using System.Data.Linq;
using System.Linq;
using System.Transactions;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.LoadOptions;
using Lorrania.Persistence.Maintenance.Dao;

namespace Lorrania.Persistence.Maintenance.DaoImpl
{
    /// <summary>
    /// .Net wrapper for Database Table UserDivision.
    /// </summary>
    public class UserDivisionDao : BaseDao<UserDivision>, IUserDivisionDao
    {
        public UserDivisionDao()
        {
            LoadOptions = SetupLoadOptions(null);
        }

        /// <summary>
        /// Setup LoadOptions, according to UserDivisionDataLoadOptions
        /// </summary>
        /// <param name="loadOptions"></param>
        /// <returns></returns>
        public DataLoadOptions SetupLoadOptions(UserDivisionDataLoadOptions loadOptions)
        {
            var returnDataLoadOptions = new DataLoadOptions();

            // The flags can request only Division and User. The SecurityGroup relation is
            // eager-loaded only in the null, load-all branch that the constructor uses.
            if (loadOptions != null)
            {
                if (loadOptions.DivisionLoadWithUserDivision)
                {
                    /* Eager Loading Option: Division */
                    returnDataLoadOptions.LoadWith<UserDivision>(userDivision => userDivision.Division);
                }
                if (loadOptions.UserLoadWithUserDivision)
                {
                    /* Eager Loading Option: User */
                    returnDataLoadOptions.LoadWith<UserDivision>(userDivision => userDivision.User);
                }
            }
            else
            {
                /* Eager Loading All */
                returnDataLoadOptions.LoadWith<UserDivision>(userDivision => userDivision.User);
                returnDataLoadOptions.LoadWith<UserDivision>(userDivision => userDivision.Division);
                returnDataLoadOptions.LoadWith<UserDivision>(userDivision => userDivision.SecurityGroup);
            }

            return returnDataLoadOptions;
        }


        /// <summary>
        /// Find UserDivision with given userId (UserFK)
        /// </summary>
        /// <param name="id">"userFK"</param>
        /// <returns>UserDivision List</returns>
        public System.Collections.Generic.List<UserDivision> FindByUserId(int id)
        {
            System.Collections.Generic.List<UserDivision> returnUserDivisionList = null;

            using (var dataContext = new LorraniaDataContext())
            {
                // With tracking off there is no deferred loading, so navigation properties on the
                // returned rows hold only what LoadOptions fetched. Both settings must come before
                // the first query.
                dataContext.ObjectTrackingEnabled = false;
                dataContext.LoadOptions = LoadOptions;

                // Returns every division link of the user, or an empty list when there are none.
                returnUserDivisionList = dataContext.UserDivisions.Where(userDivision => userDivision.UserFK == id).Select(userDivision => 
                                                userDivision).ToList();
            }
            


            return returnUserDivisionList;
        }
        /// <summary>
        /// Find UserDivision with given userId (UserFK) and divisionId (DivisionFK)
        /// </summary>
        /// <param name="userId">"userFK"</param>
        /// <param name="divisionId">"divisionFK"</param>
        /// <returns>UserDivision</returns>
        public UserDivision FindByUserIdAndDivisionId(int userId, int divisionId)
        {
            UserDivision returnUserDivision = null;

            using (var dataContext = new LorraniaDataContext())
            {
                dataContext.ObjectTrackingEnabled = false;
                dataContext.LoadOptions = LoadOptions;

                // FirstOrDefault gives null when the user has no link to that division.
                returnUserDivision = dataContext.UserDivisions.Where(userDivision => ((userDivision.UserFK == userId) && (userDivision.DivisionFK == divisionId))).Select(userDivision =>
                                                userDivision).FirstOrDefault();
            }



            return returnUserDivision;
        }

        public override string Save(UserDivision e)
        {
            using (var ts = new LorraniaTransaction())
            {
                using (var dataContext = ts.DataContext)
                {
                    // This runs before the cleanup. The loop below relies on e.UserDivisionPK
                    // identifying the saved row, so that row keeps its flag.
                    base.Save(e);

                    // Make sure only one IsDefault row is recorded in the database
                    // If new record is set to IsDefault, others must be set to False
                    if (e.IsDefault == true) 
                    {
                        // Loads all rows of the same user through the transaction's context. That
                        // context must track them for SubmitChanges to write the changed flags.
                        var otherUserDivisions = dataContext.UserDivisions.Where(ud => ud.UserFK == e.UserFK).ToList();
                        foreach (var otherUserDivision in otherUserDivisions)
                        {
                            // Example: user 7 has row 1 (default) and row 2. Saving row 2 as
                            // default sets row 1 to false and leaves row 2 alone.
                            if (otherUserDivision.UserDivisionPK != e.UserDivisionPK)
                            {
                                otherUserDivision.IsDefault = false;
                            }
                        }
                        // Writes only the flags changed in the loop. When IsDefault is not true,
                        // the other rows are left as they are and nothing is submitted here.
                        dataContext.SubmitChanges();
                    }

                    // Reached only if both the inherited save and SubmitChanges return without
                    // throwing.
                    ts.Complete();
                }
            }

            return "";
        }
    }
}
