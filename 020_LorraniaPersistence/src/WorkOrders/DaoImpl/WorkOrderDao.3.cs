#region using directives

using Lorrania.BusinessObjects;
using Lorrania.Persistence.WorkOrders.Dao;
using Lorrania.Persistence.WorkOrders.BusinessFacade;
using Lorrania.Persistence.WorkOrdersParameters;
using System.Data.Linq;
using LinqKit;
using System;
using System.Linq.Expressions;
using Lorrania.Resources;
using Lorrania.Security;



#endregion
/// <summary>
/// Name: WorkOrderDao
/// Description: 
/// This class is a Data Access Object for work order. It contains showing current and old 
/// work orders in WorkOrders page.
/// Date: 
/// 01.09.2017
/// </summary>


namespace Lorrania.Persistence.WorkOrders.DaoImpl
{
    public partial class WorkOrderDao : BaseDao<WorkOrder>,IWorkOrderDao
    {
    }
}
