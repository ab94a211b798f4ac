/*
 * Loads the WorkCenterEmployee rows of one work center through LINQ to SQL, using a query compiled
 * once and kept in a static property shared by every instance. The constructor fixes load options
 * that eager-load each row's User, and FindByWorkCenterId applies them to a new non-tracking data
 * context on each call. CompileFunction warms the query up by running it once and records the name
 * so it runs only once.
 */
using System.Collections.Generic;
using System.Data.Linq;
using System.Linq;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.LoadOptions;
using Lorrania.Persistence.Maintenance.Dao;

namespace Lorrania.Persistence.Maintenance.DaoImpl
{
	internal class WorkCenterEmployeeDao : BaseDao<WorkCenterEmployee>, IWorkCenterEmployeeDao
	{
		public static System.Func<LorraniaDataContext, int?, IQueryable<WorkCenterEmployee>> FindByWorkCenterIdCompiledQuery { get; set; }

		public WorkCenterEmployeeDao()
		{
			this.LoadOptions = this.SetupLoadOptions(null);
		}

		public override void CompileFunction(string functionName)
		{
			if (CompiledFunctionNameList.Where(functionName1 => functionName1 == functionName).FirstOrDefault() == null)
			{
				// Running the query with -1 forces compilation; its result is discarded.
				if (functionName == "FindByWorkCenterId")
				{
					this.FindByWorkCenterId(-1);
					CompiledFunctionNameList.Add(functionName);
				}
				else
				{
					base.CompileFunction(functionName);
				}
			}
		}

		/// <summary>
		/// A null argument still loads User; a non-null one loads it only when
		/// PartyLoadWithWorkCenterEmployee is set.
		/// </summary>
		public DataLoadOptions SetupLoadOptions( WorkCenterEmployeeDataLoadOptions loadOptions)
		{
			DataLoadOptions dataLoadOptions = new DataLoadOptions();

			if (loadOptions != null)
			{
				if (loadOptions.PartyLoadWithWorkCenterEmployee)
				{
					dataLoadOptions.LoadWith<WorkCenterEmployee>(workCenterEmployee1 => workCenterEmployee1.User);
				}
			}
			else
			{
				dataLoadOptions.LoadWith<WorkCenterEmployee>(workCenterEmployee1 => workCenterEmployee1.User);
			}

			return dataLoadOptions;
		}

		public List<WorkCenterEmployee> FindByWorkCenterId(int id)
		{
			List<WorkCenterEmployee> workCenterEmployeeList = null;

			if (FindByWorkCenterIdCompiledQuery == null)
			{
				FindByWorkCenterIdCompiledQuery = CompiledQuery.Compile((LorraniaDataContext dataContext1, int? id1) =>
					from workCenterEmployee1 in dataContext1.WorkCenterEmployees
					where workCenterEmployee1.WorkCenterFK == id1
					select workCenterEmployee1);
			}

			using (LorraniaDataContext dataContext = new LorraniaDataContext())
			{
				dataContext.ObjectTrackingEnabled = false;
				// Load options have to be set before the context runs any query.
				dataContext.LoadOptions = this.LoadOptions;

				// ToList materializes the rows before the context is disposed.
				workCenterEmployeeList = FindByWorkCenterIdCompiledQuery(dataContext, id).ToList();
			}

			return workCenterEmployeeList;
		}
	}
}
