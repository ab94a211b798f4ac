/*
 * Builds SQL Server query text over WorkOrderCollection for two labor reports, runs it and hands
 * back the first result table. FindByCondition produces a detail listing: SetSQLSSelect supplies
 * the column list, a fixed chain of LEFT JOINs adds related tables, optional WHERE filters come
 * from the criteria, and SetOrderBy with OrderByClause appends up to three sort keys.
 * FindLaborEfficiencyReportByCondition produces a grouped summary whose joins, grouping columns
 * and hour-type filters follow flags in the criteria; the calendar helpers it enables then append
 * SUM(CASE ...) column groups per date bucket. Each public call opens its own connection, and any
 * exception becomes a message box plus an empty DataTable.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

using Lorrania.BusinessObjects;
using static Lorrania.BusinessObjects.Enums.LaborCollectionDictionary;
using Lorrania.BusinessObjects.Utilities;
using Lorrania.Persistence.Query.Dao;
using Lorrania.Persistence.QueryParameters;

namespace Lorrania.Persistence.Query.DaoImpl
{
	/// <summary>
	/// Holds no fields; every query is assembled from method locals, so one instance can serve any
	/// number of calls.
	/// </summary>
	public class LaborCollectionQuery : BaseDao<WorkOrderCollection>, ILaborCollectionQueryDao
	{
		#region Public Methods

		/// <summary>
		/// A filter is skipped when its Id is 0 or less, MeetEstimatedHoursFrom is 0,
		/// ReworkOptionsEnum is null or DateRangeFrom is DateTime.MinValue. Criteria with nothing
		/// set therefore return every collection row, ordered only if a sort option is set.
		/// Department, Employee, WorkOrderTypeOfHour and WorkCenter are read without null checks,
		/// so they must be objects.
		/// </summary>
		public DataTable FindByCondition(LaborCollectionReportSearchCriteria criteria)
		{
			string sqlSelect = string.Empty;
			string sqlSelect1 = string.Empty;
			// The woc alias, and the wc, rt, dp, it, ma, tc, em, sh and th aliases joined below,
			// must match the names used by SetSQLSSelect and OrderByClause.
			string sqlFrom = " FROM WorkOrderCollection woc ";
			// This bare text doubles as the "no conditions" marker: the final assembly compares
			// against it and drops WHERE entirely when nothing was appended.
			string sqlWhere = " WHERE ";
			List<string> whereParameters = new List<string>();

			DataSet dataSet = new DataSet();

			sqlSelect1 = SetSQLSSelect();

			// Join order matters: dp joins through wc, it through rt and sh through em, so each
			// must follow the table it hangs on. LEFT JOINs keep collection rows whose references
			// have no match, with NULLs in those columns.
			sqlFrom += " LEFT JOIN  WorkCenter wc ON woc.WorkCenterFK = wc.WorkCenterPK ";
			sqlFrom += " LEFT JOIN  Router rt ON woc.RouterFK = rt.RouterPK ";
			sqlFrom += " LEFT JOIN  Department dp ON wc.DepartmentFK = dp.DepartmentPK ";
			sqlFrom += " LEFT JOIN  Item it ON rt.ItemFK = it.ItemPK ";
			sqlFrom += " LEFT JOIN  Machine ma ON woc.MachineFK = ma.MachinePK ";
			sqlFrom += " LEFT JOIN  TrackingComment tc ON woc.TrackingCommentFK = tc.TrackingCommentPK ";
			sqlFrom += " LEFT JOIN  [User] em ON woc.EmployeeFK = em.UserPK ";
			sqlFrom += " LEFT JOIN  Shift sh ON em.ShiftFK = sh.ShiftPK ";
			sqlFrom += " LEFT JOIN  WorkOrderTypeOfHour th ON woc.WorkOrderTypeOfHourFK = th.WorkOrderTypeOfHourPK ";

			if(criteria.Department.Id > 0)
			{ whereParameters.Add(" wc.DepartmentFK = " + criteria.Department.Id); }

			if(criteria.Employee.Id > 0)
			{ whereParameters.Add(" woc.EmployeeFK = " + criteria.Employee.Id); }

			if(criteria.WorkOrderTypeOfHour.Id > 0)
			{ whereParameters.Add(" woc.WorkOrderTypeOfHourFK = " + criteria.WorkOrderTypeOfHour.Id); }

			//work centers
			if(criteria.WorkCenter.Id > 0)
			{ whereParameters.Add(" woc.WorkCenterFK = " + criteria.WorkCenter.Id); }

			// Remaining hours are estimated run plus setup minus logged hours, with NULLs counted
			// as 0. Example: run 5, setup 1, hours 3 gives 3; with From 2 and To 0 the row passes
			// (3 >= 2), and with To 4 it passes the inclusive 2..4 range. A From of 0 disables the
			// filter even if To is set.
			if(criteria.MeetEstimatedHoursFrom != 0)
			{
				if(criteria.MeetEstimatedHoursTo == 0)
				{
					whereParameters.Add("(ISNULL(woc.EstimatedRunTime,0) + ISNULL(woc.EstimatedSetupTime,0)) - ISNULL(woc.Hours,0) >= " + criteria.MeetEstimatedHoursFrom + " ");
				}
				else
				{
					whereParameters.Add("((ISNULL(woc.EstimatedRunTime,0) + ISNULL(woc.EstimatedSetupTime,0)) - ISNULL(woc.Hours,0) >= " + criteria.
						MeetEstimatedHoursFrom + " AND (ISNULL(woc.EstimatedRunTime,0) + ISNULL(woc.EstimatedSetupTime,0) - ISNULL(woc.Hours,0) <= " + criteria.MeetEstimatedHoursTo + "))");
				}
			}

			// Only No and Yes add a condition; any other value of the enum leaves rework
			// unfiltered.
			if(criteria.ReworkOptionsEnum != null)
			{
				switch(criteria.ReworkOptionsEnum.GetValueOrDefault())
				{
					case ReworkOptionsEnum.No:
						whereParameters.Add(" woc.Rework = 0");
						break;
					case ReworkOptionsEnum.Yes:
						whereParameters.Add(" woc.Rework = 1");
						break;
				}
			}

			// Dates are sent as yyyy-MM-dd literals, so the time of day in the criteria is
			// dropped. Without a To date the stamp must equal the From day; with one, both ends
			// are inclusive.
			if(criteria.DateRangeFrom != DateTime.MinValue)
			{
				if(criteria.DateRangeTo == DateTime.MinValue)
				{
					whereParameters.Add(" woc.DateStamp =  '" + criteria.DateRangeFrom.ToString("yyyy-MM-dd") + "'");
				}
				else
				{
					whereParameters.Add(" woc.DateStamp >=  '" + criteria.DateRangeFrom.ToString("yyyy-MM-dd") + "' AND woc.DateStamp <=  '" + criteria.DateRangeTo.ToString(
						"yyyy-MM-dd") + "' ");
				}
			}

			//generate the WHERE statement
			for(int counter = 0; counter < whereParameters.Count; counter++)
			{
				// Conditions are joined with AND; only the last one gets no trailing AND.
				int sqlCounter = counter + 1;

				if(whereParameters[counter] != string.Empty)
				{
					if(whereParameters.Count == sqlCounter)
					{ sqlWhere += whereParameters[counter]; }
					else
					{ sqlWhere += whereParameters[counter] + " AND "; }
				}
			}

			//the search SQL command
			sqlSelect = sqlSelect1 + sqlFrom + (sqlWhere == " WHERE " ? string.Empty : sqlWhere) + SetOrderBy(criteria);

			//returns view selectecd
			using(SqlConnection dbConnection = new SqlConnection(Config.GetDBConnectionString()))
			{
				// The query is plain text with values already embedded, so the command carries no
				// parameters.
				SqlCommand dbCommand = new SqlCommand(sqlSelect, dbConnection);
				SqlDataAdapter dbAdapter = new SqlDataAdapter(dbCommand);

				try
				{
					// The using block disposes the connection on both the return and the catch
					// paths.
					dbConnection.Open();
					dbAdapter.Fill(dataSet);

					// A single SELECT yields one result table, which is returned detached from the
					// disposed connection.
					return dataSet.Tables[0];
				}
				catch(Exception e)
				{
					// Any failure, including a database error from the generated text, shows a
					// modal box and returns an empty DataTable with no columns, so callers never
					// see an exception.
					MessageBox.Show(e.Message, "Error retriving data", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					return new DataTable();
				}
			}
		}

		/// <summary>
		/// Returns "SELECT " plus the column list for the detail query. The concatenation adds no
		/// separators, so every piece except the last must end with its own ", ".
		/// </summary>
		private string SetSQLSSelect()
		{
			WorkCenter woWorkCenter = new WorkCenter();
			WorkOrderCollection woCollection = new WorkOrderCollection();
			Item woItem = new Item();
			Router woRouter = new Router();
			Shift woShift = new Shift();
			Machine woMachine = new Machine();

			// Each call gets a fresh instance, a column prefix such as WorkCollection_ and the
			// table alias used in FindByCondition's FROM clause.
			string woColumns = DaoUtil<WorkOrderCollection>.RetrieveDatabaseColumnNames(woCollection, "WorkOrderCollection_", "woc");
			string wcColumns = DaoUtil<WorkCenter>.RetrieveDatabaseColumnNames(woWorkCenter, "WorkCenter_", "wc");
			string itColumns = DaoUtil<Item>.RetrieveDatabaseColumnNames(woItem, "Item_", "it");
			string maColumns = DaoUtil<Machine>.RetrieveDatabaseColumnNames(woMachine, "Machine_", "ma");
			string rtColumns = DaoUtil<Router>.RetrieveDatabaseColumnNames(woRouter, "Router_", "rt");
			string shColumns = DaoUtil<Shift>.RetrieveDatabaseColumnNames(woShift, "Shift_", "sh");
			//foreign keys
			string dpColumns = "dp.DepartmentPK AS Department_DepartmentPK, dp.Name AS Department_Name, dp.Leader AS Department_Leader, ";
			// Hand-written columns for joined tables use prefixed aliases so same-named columns,
			// such as the Code of tc and th, stay distinct in the DataTable.
			string emColumns = "em.UserPK AS Employee_UserPK, em.FirstName AS Employee_FirstName, em.LastName AS Employee_LastName, ";
			string tcColumns = "tc.TrackingCommentPK AS TrackingComment_TrackingCommentPK, tc.Code AS TrackingComment_Code, tc.Description AS TrackingComment_Description, ";
			// No trailing comma here because this piece ends the column list before the FROM text.
			string thColumns = "th.WorkOrderTypeOfHourPK AS TypeOfHours_WorkOrderTypeOfHourPK, th.Code AS TypeOfHours_Code, th.Description AS TypeOfHours_Description";

			return "SELECT " + woColumns + wcColumns + itColumns + maColumns + rtColumns + dpColumns + emColumns + tcColumns + thColumns;
		}

		/// <summary>
		/// Collects the first, second and third sort options in that order, dropping null ones and
		/// any that map to no column. Example: One = Employee, Two = null, Three = Date gives "
		/// ORDER BY em.LastName, woc.DateStamp". All keys sort ascending.
		/// </summary>
		private string SetOrderBy(LaborCollectionReportSearchCriteria criteria)
		{
			string sqlOrderBy = " ORDER BY ";
			List<string> sqlOptions = new List<string>();
			string optionOne;
			string optionTwo;
			string optionThree;

			if(criteria.SortOptionsOneEnum != null)
			{
				//retrieve options
				optionOne = OrderByClause(criteria.SortOptionsOneEnum.Value);

				if(optionOne != string.Empty)
				{ sqlOptions.Add(optionOne); }
			}

			if(criteria.SortOptionsTwoEnum != null)
			{
				//retrieve options
				optionTwo = OrderByClause(criteria.SortOptionsTwoEnum.Value);

				if(optionTwo != string.Empty)
				{ sqlOptions.Add(optionTwo); }
			}

			if(criteria.SortOptionsThreeEnum != null)
			{
				//retrieve options
				optionThree = OrderByClause(criteria.SortOptionsThreeEnum.Value);

				if(optionThree != string.Empty)
				{ sqlOptions.Add(optionThree); }
			}

			// Returning an empty string rather than a bare " ORDER BY " keeps the statement valid
			// when no sort is chosen.
			if(sqlOptions.Count == 0)
			{
				return string.Empty;
			}
			else
			{
				for(int counter = 0; counter < sqlOptions.Count; counter++)
				{
					int sqlCounter = counter + 1;

					if(sqlOptions.Count == sqlCounter)
					{ sqlOrderBy += sqlOptions[counter]; }
					else
					{ sqlOrderBy += sqlOptions[counter] + ", "; }
				}

				return sqlOrderBy;
			}
		}

		/// <summary>
		/// Maps a sort option to a column through the aliases joined in FindByCondition. Any enum
		/// value not listed yields an empty string, which SetOrderBy discards.
		/// </summary>
		private string OrderByClause(LaborCollectionOptionsEnum SortOptionsEnum)
		{
			string orderByOption = string.Empty;

			switch(SortOptionsEnum)
			{
				case LaborCollectionOptionsEnum.Employee:
					orderByOption = "em.LastName";
					break;
				case LaborCollectionOptionsEnum.WorkCenter:
					orderByOption = "wc.Code";
					break;
				case LaborCollectionOptionsEnum.Department:
					orderByOption = "dp.Name";
					break;
				case LaborCollectionOptionsEnum.Date:
					orderByOption = "woc.DateStamp";
					break;
				case LaborCollectionOptionsEnum.TimeOff:
					orderByOption = "woc.TimeOff";
					break;
				case LaborCollectionOptionsEnum.TimeOn:
					orderByOption = "woc.TimeOn";
					break;
				case LaborCollectionOptionsEnum.Hours:
					orderByOption = "woc.Hours";
					break;
				case LaborCollectionOptionsEnum.Overtime:
					orderByOption = "woc.OverTimeHours";
					break;
				case LaborCollectionOptionsEnum.WorkOrderNumber:
					orderByOption = "woc.WorkOrderNumber";
					break;
				case LaborCollectionOptionsEnum.RouterNumber:
					orderByOption = "rt.RouterNumber";
					break;
				case LaborCollectionOptionsEnum.Shift:
					orderByOption = "sh.ShiftPK";
					break;
				case LaborCollectionOptionsEnum.MachineNumber:
					orderByOption = "ma.MachineNumber";
					break;
			}

			return orderByOption;
		}

		/// <summary>
		/// Builds a grouped summary: each SearchBy flag adds its join, a grouping column and an
		/// optional Id filter, the hour-type flags add a type join and an OR filter, and the
		/// calendar flags append summed columns per date bucket. Department, UserFrom and
		/// WorkCenter are dereferenced only inside their own flag blocks.
		/// </summary>
		public DataTable FindLaborEfficiencyReportByCondition(SearchCriteria criteria)
		{
			string sqlSelect = string.Empty;
			string sqlSelect1 = "SELECT ";
			string sqlFrom = " FROM WorkOrderCollection woc ";
			string sqlWhere = " WHERE ";
			string sqlGroupBy = " GROUP BY ";
			List<string> whereParameters = new List<string>();
			List<string> hoursTypeOptions = new List<string>();

			DataSet dataSet = new DataSet();

			// Department grouping needs both wc and dp, because the department is reached through
			// the work center.
			if(criteria.SearchByDepartment)
			{
				sqlFrom += " LEFT JOIN  WorkCenter wc ON woc.WorkCenterFK = wc.WorkCenterPK ";
				sqlFrom += " LEFT JOIN  Department dp ON wc.DepartmentFK = dp.DepartmentPK ";

				sqlSelect1 += " dp.Name AS Department_Name ";
				sqlGroupBy += " dp.Name ";

				if(criteria.Department.Id > 0)
				{ whereParameters.Add(" wc.DepartmentFK = " + criteria.Department.Id); }
			}

			// The employee filter reads UserFrom, not an Employee property, and groups by last
			// name before first name.
			if(criteria.SearchByEmployee)
			{
				sqlFrom += " LEFT JOIN  [User] em ON woc.EmployeeFK = em.UserPK ";

				sqlSelect1 += " em.FirstName AS Employee_FirstName, em.LastName AS Employee_LastName ";
				sqlGroupBy += " em.LastName, em.FirstName ";

				if(criteria.UserFrom.Id > 0)
				{ whereParameters.Add(" woc.EmployeeFK = " + criteria.UserFrom.Id); }
			}

			if(criteria.SearchByWorkCenter)
			{
				sqlFrom += " LEFT JOIN  WorkCenter wc ON woc.WorkCenterFK = wc.WorkCenterPK ";

				sqlSelect1 += " wc.Description AS WorkCenter_Description ";
				sqlGroupBy += " wc.Description ";

				if(criteria.WorkCenter.Id > 0)
				{ whereParameters.Add(" woc.WorkCenterFK = " + criteria.WorkCenter.Id); }
			}



			//select options
			string typeOfHoursSelect = string.Empty;


			// Each of the eight hour-type flags adds its own fixed WorkOrderTypeOfHourFK value to
			// hoursTypeOptions. Only the first flag that is set adds the type join, description
			// column and group-by entry, since typeOfHoursSelect is no longer empty afterwards.
			// Example: Inspect and Run give keys 1 and 4 with a single join.
			if(criteria.Inspect)
			{
				if(typeOfHoursSelect == string.Empty)
				{
					sqlFrom += " LEFT JOIN  WorkOrderTypeOfHour wt ON woc.WorkOrderTypeOfHourFK = wt.WorkOrderTypeOfHourPK ";
					typeOfHoursSelect += ", wt.Description AS WorkOrderTypeOfHour_Description ";
					sqlGroupBy += ", wt.Description ";
				}

				hoursTypeOptions.Add(" woc.WorkOrderTypeOfHourFK = " + 1.ToString());
			}

			if(criteria.Maintenance)
			{
				if(typeOfHoursSelect == string.Empty)
				{
					sqlFrom += " LEFT JOIN  WorkOrderTypeOfHour wt ON woc.WorkOrderTypeOfHourFK = wt.WorkOrderTypeOfHourPK ";
					typeOfHoursSelect += ", wt.Description AS WorkOrderTypeOfHour_Description ";
					sqlGroupBy += ", wt.Description ";
				}

				hoursTypeOptions.Add(" woc.WorkOrderTypeOfHourFK = " + 2.ToString());
			}

			if(criteria.Miscellaneous)
			{
				if(typeOfHoursSelect == string.Empty)
				{
					sqlFrom += " LEFT JOIN  WorkOrderTypeOfHour wt ON woc.WorkOrderTypeOfHourFK = wt.WorkOrderTypeOfHourPK ";
					typeOfHoursSelect += ", wt.Description AS WorkOrderTypeOfHour_Description ";
					sqlGroupBy += ", wt.Description ";
				}

				hoursTypeOptions.Add(" woc.WorkOrderTypeOfHourFK = " + 3.ToString());
			}

			if(criteria.Run)
			{
				if(typeOfHoursSelect == string.Empty)
				{
					sqlFrom += " LEFT JOIN  WorkOrderTypeOfHour wt ON woc.WorkOrderTypeOfHourFK = wt.WorkOrderTypeOfHourPK ";
					typeOfHoursSelect += ", wt.Description AS WorkOrderTypeOfHour_Description ";
					sqlGroupBy += ", wt.Description ";
				}

				hoursTypeOptions.Add(" woc.WorkOrderTypeOfHourFK = " + 4.ToString());
			}

			if(criteria.Setup)
			{
				if(typeOfHoursSelect == string.Empty)
				{
					sqlFrom += " LEFT JOIN  WorkOrderTypeOfHour wt ON woc.WorkOrderTypeOfHourFK = wt.WorkOrderTypeOfHourPK ";
					typeOfHoursSelect += ", wt.Description AS WorkOrderTypeOfHour_Description ";
					sqlGroupBy += ", wt.Description ";
				}

				hoursTypeOptions.Add(" woc.WorkOrderTypeOfHourFK = " + 5.ToString());
			}

			if(criteria.Staging)
			{
				if(typeOfHoursSelect == string.Empty)
				{
					sqlFrom += " LEFT JOIN  WorkOrderTypeOfHour wt ON woc.WorkOrderTypeOfHourFK = wt.WorkOrderTypeOfHourPK ";
					typeOfHoursSelect += ", wt.Description AS WorkOrderTypeOfHour_Description ";
					sqlGroupBy += ", wt.Description ";
				}

				hoursTypeOptions.Add(" woc.WorkOrderTypeOfHourFK = " + 6.ToString());
			}

			if(criteria.TearDown)
			{
				if(typeOfHoursSelect == string.Empty)
				{
					sqlFrom += " LEFT JOIN  WorkOrderTypeOfHour wt ON woc.WorkOrderTypeOfHourFK = wt.WorkOrderTypeOfHourPK ";
					typeOfHoursSelect += ", wt.Description AS WorkOrderTypeOfHour_Description ";
					sqlGroupBy += ", wt.Description ";
				}

				hoursTypeOptions.Add(" woc.WorkOrderTypeOfHourFK = " + 7.ToString());
			}

			if(criteria.Transit)
			{
				if(typeOfHoursSelect == string.Empty)
				{
					sqlFrom += " LEFT JOIN  WorkOrderTypeOfHour wt ON woc.WorkOrderTypeOfHourFK = wt.WorkOrderTypeOfHourPK ";
					typeOfHoursSelect += ", wt.Description AS WorkOrderTypeOfHour_Description ";
					sqlGroupBy += ", wt.Description ";
				}

				hoursTypeOptions.Add(" woc.WorkOrderTypeOfHourFK = " + 8.ToString());
			}

			// The type description follows the grouping column, hence the leading comma in
			// typeOfHoursSelect.
			if(typeOfHoursSelect != string.Empty)
			{ sqlSelect1 += typeOfHoursSelect; }



			//date range calendar options
			if(criteria.CalendarOptionsFiscal == true)
			{ sqlSelect1 = SetSQLSelectByFiscal(sqlSelect1, criteria); }

			// Each enabled calendar helper appends its column groups to the running select, so
			// enabling several puts fiscal columns first, then period, then daily.
			if(criteria.CalendarOptionsPeriod == true)
			{ sqlSelect1 = SetSQLSelectByPeriod(sqlSelect1, criteria); }

			if(criteria.Daily == true)
			{ sqlSelect1 = SetSQLSelectByDaily(sqlSelect1, criteria); }



			//generate the WHERE statement
			for(int counter = 0; counter < whereParameters.Count; counter++)
			{
				int sqlCounter = counter + 1;

				if(whereParameters[counter] != string.Empty)
				{
					if(whereParameters.Count == sqlCounter)
					{ sqlWhere += whereParameters[counter]; }
					else
					{ sqlWhere += whereParameters[counter] + " AND "; }
				}
			}

			// The variable is reused as a buffer for the hour-type condition; clearing it keeps
			// the select text already copied into sqlSelect1 out of the WHERE clause.
			typeOfHoursSelect = string.Empty;
			// to check hourt type options
			switch(hoursTypeOptions.Count)
			{
				// One option is appended bare, with AND only if Id filters already exist. Two or
				// more are wrapped in parentheses and joined with OR so they do not bind to the
				// AND filters. Example: department 3 plus Inspect and Run gives " WHERE
				// wc.DepartmentFK = 3 AND ( ...FK = 1 OR  ...FK = 4)".
				case 1:
					if(sqlWhere == " WHERE ")
					{ sqlWhere += hoursTypeOptions[0]; }
					else
					{ sqlWhere += " AND " + hoursTypeOptions[0]; }
					break;
				case 0:
					break;
				default:
					for(int counter = 0; counter < hoursTypeOptions.Count; counter++)
					{
						int sqlCounter = counter + 1;

						if(hoursTypeOptions[counter] != string.Empty)
						{
							if(counter == 0)
							{
								if(sqlWhere == " WHERE ")
								{ typeOfHoursSelect += "(" + hoursTypeOptions[0] + " OR "; }
								else
								{ typeOfHoursSelect += " AND (" + hoursTypeOptions[0] + " OR "; }
							}
							else
							{
								if(hoursTypeOptions.Count == sqlCounter)
								{
									if(sqlWhere != " WHERE ")
									{ typeOfHoursSelect += hoursTypeOptions[counter] + ")"; }
									else
									{ typeOfHoursSelect += hoursTypeOptions[counter] + ")"; }
								}
								else
								{ typeOfHoursSelect += hoursTypeOptions[counter] + " OR "; }
							}
						}
					}
					break;
			}

			// Department reports always exclude rows with no department name. The right side reads
			// sqlWhere before the append, so AND is added only when some condition precedes it.
			if(criteria.SearchByDepartment)
			{ sqlWhere += typeOfHoursSelect + (sqlWhere + typeOfHoursSelect == " WHERE " ? " " : " AND ") + "dp.Name IS NOT NULL "; }
			else
			{ sqlWhere += typeOfHoursSelect; }

			// With no conditions at all, the bare marker is removed so the statement stays valid.
			if(sqlWhere == " WHERE ")
			{ sqlWhere = string.Empty; }

			//the search SQL command also some options may be used
			sqlSelect = sqlSelect1 + sqlFrom + sqlWhere + sqlGroupBy;

			//returns view selectecd
			using(SqlConnection dbConnection = new SqlConnection(Config.GetDBConnectionString()))
			{
				SqlCommand dbCommand = new SqlCommand(sqlSelect, dbConnection);
				SqlDataAdapter dbAdapter = new SqlDataAdapter(dbCommand);

				try
				{
					dbConnection.Open();
					dbAdapter.Fill(dataSet);

					// As in FindByCondition, the first table is returned and failures surface only
					// as a message box and an empty table.
					return dataSet.Tables[0];
				}
				catch(Exception e)
				{
					MessageBox.Show(e.Message, "Error retriving data", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					return new DataTable();
				}
			}
		}

		/// <summary>
		/// Appends PeriodLentgh consecutive one-day buckets starting at midnight of DateRangeTo.
		/// Example: a length of 3 gives [D, D+1), [D+1, D+2) and [D+2, D+3). A length of 0 or less
		/// appends nothing.
		/// </summary>
		private string SetSQLSelectByDaily(string sqlSelect1, SearchCriteria criteria)
		{
			DateTime RangeFrom = DateTime.MinValue;
			DateTime RangeTo = DateTime.MaxValue;
			string newSQLSelect = sqlSelect1;

			for(int counter = 0; counter < criteria.PeriodLentgh; counter++)
			{
				// MinValue marks the first pass; later passes start where the previous bucket
				// ended, so buckets never overlap or leave gaps.
				if(RangeFrom == DateTime.MinValue)
				{
					// Round-tripping through the short date string truncates the time to midnight
					// in the current culture's format.
					string strFrom = criteria.DateRangeTo.ToShortDateString() + " 00:00:00.000";
					RangeFrom = Convert.ToDateTime(strFrom);
					RangeTo = RangeFrom.AddDays(1);
				}
				else
				{
					RangeFrom = RangeTo;
					RangeTo = RangeFrom.AddDays(1);
				}

				newSQLSelect += ", SUM(CASE WHEN woc.DateStamp >= '" + RangeFrom.ToString("yyyy-MM-dd") + "' AND woc.DateStamp < '" + RangeTo.ToString("yyyy-MM-dd");
				newSQLSelect += "' THEN woc.Hours  END) AS 'Hours'";
				newSQLSelect += ", SUM(CASE WHEN woc.DateStamp >= '" + RangeFrom.ToString("yyyy-MM-dd") + "' AND woc.DateStamp < '" + RangeTo.ToString("yyyy-MM-dd");
				newSQLSelect += "' THEN woc.EstimatedRunTime  END) AS 'EstRunTime'";
				newSQLSelect += ", SUM(CASE WHEN woc.DateStamp >= '" + RangeFrom.ToString("yyyy-MM-dd") + "' AND woc.DateStamp < '" + RangeTo.ToString("yyyy-MM-dd");
				newSQLSelect += "' THEN woc.EstimatedSetupTime  END) AS 'EstSetupTime'";
				newSQLSelect += ", SUM(CASE WHEN woc.DateStamp >= '" + RangeFrom.ToString("yyyy-MM-dd") + "' AND woc.DateStamp < '" + RangeTo.ToString("yyyy-MM-dd");
				// NULLIF turns a zero estimate into NULL, so that row's ratio is NULL and SUM
				// ignores it instead of dividing by zero. Example: hours 6 with run 4 plus setup 1
				// gives 1.2.
				newSQLSelect += "' THEN (woc.Hours / NULLIF(woc.EstimatedRunTime + woc.EstimatedSetupTime, 0)) END) AS 'Pecentage'";
				newSQLSelect += ", SUM(CASE WHEN woc.DateStamp >= '" + RangeFrom.ToString("yyyy-MM-dd") + "' AND woc.DateStamp < '" + RangeTo.ToString("yyyy-MM-dd");
				// This column sums 0 when the bucket has rows and is NULL when it has none; its
				// alias, the bucket's start date, labels the preceding four columns.
				newSQLSelect += "' THEN 0 END) AS '" + RangeFrom.ToString("yyyy-MM-dd") + "'";
			}

			return newSQLSelect;
		}

		/// <summary>
		/// Walks FiscalCalendar's public properties in the order reflection returns them and pairs
		/// them up. A string property sets the current label, the first DateTime? sets the start
		/// and the next sets the end. When start, end and label are all set, one bucket is emitted
		/// covering start through end inclusive.
		/// </summary>
		private string SetSQLSelectByFiscal(string sqlSelect1, SearchCriteria criteria)
		{
			DateTime RangeFrom = DateTime.MinValue;
			DateTime RangeTo = DateTime.MinValue;
			string newSQLSelect = sqlSelect1;
			System.Reflection.PropertyInfo[] PropertyCollection = criteria.FiscalCalendar.GetType().GetProperties();
			int counter = 1;
			string fielName = string.Empty;

			foreach(System.Reflection.PropertyInfo pi in PropertyCollection)
			{
				if(pi != null)
				{
					if(pi.PropertyType == typeof(string))
					{
						object objectValueString = pi.GetValue(criteria.FiscalCalendar, null);

						if(objectValueString != null)
						{ fielName = pi.GetValue(criteria.FiscalCalendar, null).ToString(); }
					}
				}

				if(pi != null)
				{
					if(pi.PropertyType == typeof(DateTime?))
					{
						DateTime? objectValueDate = (pi.GetValue(criteria.FiscalCalendar, null) as DateTime?);

						// Convert.ToDateTime of a null value gives MinValue, so a missing start
						// leaves the slot open and the next date fills it instead.
						if(RangeFrom == DateTime.MinValue)
						{ RangeFrom = Convert.ToDateTime(objectValueDate); }
						else
						{ RangeTo = Convert.ToDateTime(objectValueDate); }
					}
				}

				if(RangeFrom != DateTime.MinValue && RangeTo != DateTime.MinValue && fielName != string.Empty)
				{
					newSQLSelect += ", SUM(CASE WHEN woc.DateStamp >= '" + RangeFrom.ToString("yyyy-MM-dd") + "' AND woc.DateStamp < '" + RangeTo.AddDays(1).ToString("yyyy-MM-dd");
					newSQLSelect += "' THEN woc.Hours  END) AS 'Hours'";
					newSQLSelect += ", SUM(CASE WHEN woc.DateStamp >= '" + RangeFrom.ToString("yyyy-MM-dd") + "' AND woc.DateStamp < '" + RangeTo.AddDays(1).ToString("yyyy-MM-dd");
					newSQLSelect += "' THEN woc.EstimatedRunTime  END) AS 'EstRunTime'";
					newSQLSelect += ", SUM(CASE WHEN woc.DateStamp >= '" + RangeFrom.ToString("yyyy-MM-dd") + "' AND woc.DateStamp < '" + RangeTo.AddDays(1).ToString("yyyy-MM-dd");
					newSQLSelect += "' THEN woc.EstimatedSetupTime  END) AS 'EstSetupTime'";
					newSQLSelect += ", SUM(CASE WHEN woc.DateStamp >= '" + RangeFrom.ToString("yyyy-MM-dd") + "' AND woc.DateStamp < '" + RangeTo.AddDays(1).ToString("yyyy-MM-dd");
					newSQLSelect += "' THEN (woc.Hours / NULLIF(woc.EstimatedRunTime + woc.EstimatedSetupTime, 0)) END) AS 'Pecentage'";
					newSQLSelect += ", SUM(CASE WHEN woc.DateStamp >= '" + RangeFrom.ToString("yyyy-MM-dd") + "' AND woc.DateStamp < '" + RangeTo.AddDays(1).ToString("yyyy-MM-dd");
					// Apostrophes in the label are doubled so the quoted column alias remains a
					// single SQL literal.
					newSQLSelect += "' THEN 0 END) AS '" + fielName.Replace("'", "''") + "'";

					counter++;
					// Only the dates reset after a bucket; the label carries over until another
					// string property replaces it.
					RangeFrom = DateTime.MinValue;
					RangeTo = DateTime.MinValue;
				}
			}

			return newSQLSelect;
		}

		/// <summary>
		/// Each int? property with a value is a bucket length in weeks, chained from midnight of
		/// DateRangeTo. Example: values 4 and 5 give [D, D+28) and [D+28, D+63). Null properties
		/// are skipped without breaking the chain.
		/// </summary>
		private string SetSQLSelectByPeriod(string sqlSelect1, SearchCriteria criteria)
		{
			DateTime RangeFrom = DateTime.MinValue;
			DateTime RangeTo = DateTime.MaxValue;
			string newSQLSelect = sqlSelect1;
			System.Reflection.PropertyInfo[] PropertyCollection = criteria.CalendarPeriod.GetType().GetProperties();
			int counter = 1;

			foreach(System.Reflection.PropertyInfo pi in PropertyCollection)
			{
				if(pi != null)
				{
					if(pi.PropertyType == typeof(int?))
					{
						int? objectValue = (pi.GetValue(criteria.CalendarPeriod, null) as int?);

						if(objectValue != null)
						{
							if(RangeFrom == DateTime.MinValue)
							{
								string strFrom = criteria.DateRangeTo.ToShortDateString() + " 00:00:00.000";
								RangeFrom = Convert.ToDateTime(strFrom);
								RangeTo = RangeFrom.AddDays(objectValue.Value * 7);
							}
							else
							{
								RangeFrom = RangeTo;
								RangeTo = RangeFrom.AddDays(objectValue.Value * 7);
							}

							newSQLSelect += ", SUM(CASE WHEN woc.DateStamp >= '" + RangeFrom.ToString("yyyy-MM-dd") + "' AND woc.DateStamp < '" + RangeTo.ToString("yyyy-MM-dd");
							newSQLSelect += "' THEN woc.Hours  END) AS 'Hours'";
							newSQLSelect += ", SUM(CASE WHEN woc.DateStamp >= '" + RangeFrom.ToString("yyyy-MM-dd") + "' AND woc.DateStamp < '" + RangeTo.ToString("yyyy-MM-dd");
							newSQLSelect += "' THEN woc.EstimatedRunTime  END) AS 'EstRunTime'";
							newSQLSelect += ", SUM(CASE WHEN woc.DateStamp >= '" + RangeFrom.ToString("yyyy-MM-dd") + "' AND woc.DateStamp < '" + RangeTo.ToString("yyyy-MM-dd");
							newSQLSelect += "' THEN woc.EstimatedSetupTime  END) AS 'EstSetupTime'";
							newSQLSelect += ", SUM(CASE WHEN woc.DateStamp >= '" + RangeFrom.ToString("yyyy-MM-dd") + "' AND woc.DateStamp < '" + RangeTo.ToString("yyyy-MM-dd");
							newSQLSelect += "' THEN (woc.Hours / NULLIF(woc.EstimatedRunTime + woc.EstimatedSetupTime, 0)) END) AS 'Pecentage'";
							newSQLSelect += ", SUM(CASE WHEN woc.DateStamp >= '" + RangeFrom.ToString("yyyy-MM-dd") + "' AND woc.DateStamp < '" + RangeTo.ToString("yyyy-MM-dd");
							// The label shows the bucket's start and its exclusive end date.
							newSQLSelect += "' THEN 0 END) AS 'From " + RangeFrom.ToString("yyyy-MM-dd") + " to " + RangeTo.ToString("yyyy-MM-dd") + "'";

							counter++;
						}
					}
				}
			}

			return newSQLSelect;
		}
		#endregion
	}

}
