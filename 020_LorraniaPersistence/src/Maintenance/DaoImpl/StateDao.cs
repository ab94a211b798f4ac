/*
 * Supplies State lookups through the inherited base DAO and decides which related data comes with
 * them. The constructor takes the default from SetupLoadOptions, which eager-loads each state's
 * Country. Passing a StateDataLoadOptions instead loads Country only when CountryLoadWithState is
 * set, and otherwise loads nothing.
 */
#region User Defined Namespaces
using Lorrania.BusinessObjects;
using System.Data.Linq;
using LinqKit;
using Lorrania.BusinessObjects.LoadOptions;
using Lorrania.Persistence.Maintenance.Dao;
#endregion

namespace Lorrania.Persistence.Maintenance.DaoImpl
{
    public class StateDao : BaseDao<State>, IStateDao
    {

        #region Constructors

        public StateDao() 
        {
            LoadOptions = SetupLoadOptions(null);
        }
        #endregion


        public DataLoadOptions SetupLoadOptions(StateDataLoadOptions loadOptions)
        {

            DataLoadOptions option = new DataLoadOptions();
            if (loadOptions != null)
            {
                if (loadOptions.CountryLoadWithState)
                {
                    option.LoadWith<State>(State => State.Country);
                }
            }
            else //Default if load options were not specified
            {
                option.LoadWith<State>(State => State.Country);
            }

            return option;
        }
    }
}
