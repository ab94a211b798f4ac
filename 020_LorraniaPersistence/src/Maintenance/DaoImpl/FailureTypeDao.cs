using System;
using Lorrania.Persistence.Maintenance.Dao;
using Lorrania.BusinessObjects;

namespace Lorrania.Persistence.Maintenance.DaoImpl
{
    /// <summary>
    /// FailureType Dao Object Implementation
    /// </summary>
    public class FailureTypeDao : BaseDao<FailureType>, IFailureTypeDao
    {
        /// <summary>
        /// Default Constructor
        /// </summary>
        public FailureTypeDao()
        {
        }
    }
}
