/*
 * OperationOperationRelation persistence comes entirely from BaseDao. This class adds no load
 * options or queries of its own.
 */
#region

using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.LoadOptions;
using Lorrania.Persistence.Maintenance.Dao;

#endregion


namespace Lorrania.Persistence.Maintenance.DaoImpl 
{
    public class OperationOperationRelationDao : BaseDao<OperationOperationRelation>, IOperationOperationRelationDao
    {
        #region constructors

        public OperationOperationRelationDao()
        {
         
        }

        #endregion
    }
}
