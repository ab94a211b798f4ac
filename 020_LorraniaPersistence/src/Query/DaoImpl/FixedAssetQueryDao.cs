/*
 * Builds and runs a fixed-asset report query against SQL Server and returns the rows as a
 * DataTable. FindByCondition puts the SQL together in a fixed order. SetSQLSSelect supplies the
 * column list and two computed depreciation columns, and a fixed chain of left joins follows. Then
 * comes a WHERE clause built from whichever criteria are set, and last SetOrderBy, which uses
 * OrderByClause to turn up to three chosen sort keys into an ORDER BY. If opening the connection
 * or filling the table fails, a warning box is shown and an empty table comes back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lorrania.Persistence.Query.Dao;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.Enums;
using System.Data;
using Lorrania.Persistence.QueryParameters;
using System.Data.SqlClient;
using Lorrania.BusinessObjects.Utilities;
using System.Windows.Forms;

namespace Lorrania.Persistence.Query.DaoImpl
{
    public class FixedAssetQueryDao : BaseDao<FixedAsset>, IFixedAssetQueryDao
    {
        public DataTable FindByCondition(FixedAssetReportSearchCriteria criteria)
        {
            string SQLs = string.Empty;
            string SelectAndJoins = string.Empty;
            string joins = " FROM FixedAsset fa ";
            string whereClause = " WHERE ";
            List<string> arrayOfWhereClause = new List<string>();
            List<SqlParameter> paramArrayList = new List<SqlParameter>();

            DataSet ds = new DataSet();

            SelectAndJoins = SetSQLSSelect(criteria);

            // Every row starts from FixedAsset, and LEFT JOIN keeps assets that have no linked
            // machine; for those assets the joined columns come back NULL.
            joins += " LEFT JOIN  Machine ma ON fa.MachineFK = ma.MachinePK ";
            joins += " LEFT JOIN  WorkCenter wc ON ma.WorkCenterFK = wc.WorkCenterPK ";
            // Department is reached through the work center, while division, category, type and
            // site are joined directly from the machine.
            joins += " LEFT JOIN  Department dp ON wc.DepartmentFK = dp.DepartmentPK ";
            joins += " LEFT JOIN  Division di ON ma.DivisionFK = di.DivisionPK ";
            joins += " LEFT JOIN  MachineCategory mc ON ma.MachineCategoryFK = mc.MachineCategoryPK ";
            joins += " LEFT JOIN  MachineType mt ON ma.MachineTypeFK = mt.MachineTypePK ";
            joins += " LEFT JOIN  [Site] st ON ma.SiteFK = st.SitePK ";

            // An Id of zero or less means no filter was chosen for that dimension. A filter on a
            // machine column also drops assets with no machine, because a NULL column never equals
            // the Id.
            if (criteria.WorkCenter.Id > 0)
            {
                arrayOfWhereClause.Add(" ma.WorkCenterFK = " + criteria.WorkCenter.Id);
            }

            if (criteria.Department.Id > 0)
            {
                arrayOfWhereClause.Add(" wc.DepartmentFK = " + criteria.Department.Id);
            }

            if (criteria.Division.Id > 0)
            {
                arrayOfWhereClause.Add(" ma.DivisionFK = " + criteria.Division.Id);
            }

            if (criteria.MachineCategory.Id > 0)
            {
                arrayOfWhereClause.Add(" ma.MachineCategoryFK = " + criteria.MachineCategory.Id);
            }

            if (criteria.MachineType.Id > 0)
            {
                arrayOfWhereClause.Add(" ma.MachineTypeFK = " + criteria.MachineType.Id);
            }

            if (criteria.Site.Id > 0)
            {
                arrayOfWhereClause.Add(" ma.SiteFK = " + criteria.Site.Id);
            }

            // Keeps only assets whose FullDepreciatedDate is today or later; rows whose date is
            // NULL fail the comparison and are dropped as well.
            if (!criteria.IncludeFullyDepreciatedAssets)
            {
                SqlParameter spFromDate = new SqlParameter("fullDepreciatedDate", DateTime.Today);
                spFromDate.SqlDbType = SqlDbType.DateTime;
                paramArrayList.Add(spFromDate);
                arrayOfWhereClause.Add(" fa.FullDepreciatedDate >=  '" + DateTime.Today.ToString("yyyy-MM-dd") + "'");
            }

            // Joins the conditions with AND, and the last entry gets no trailing AND; for example,
            // entries A, B and C give " WHERE A AND B AND C".
            if (arrayOfWhereClause.Count > 0)
            {
                for (int i = 0; i < arrayOfWhereClause.Count; i++)
                {
                    int j = i + 1;
                    if (arrayOfWhereClause[i] != string.Empty)
                    {
                        if (arrayOfWhereClause.Count == j)
                        {
                            whereClause += arrayOfWhereClause[i];
                        }
                        else
                        {
                            whereClause += arrayOfWhereClause[i] + " AND ";
                        }
                    }
                }
            }
            else
            {
                // With no conditions, the WHERE keyword itself is cleared so that the statement
                // stays valid.
                whereClause = string.Empty;
            }

            // The parts must go in this order: SELECT list, FROM and joins, optional WHERE,
            // optional ORDER BY. SetOrderBy returns an empty string when no sort key is chosen.
            SQLs = SelectAndJoins + joins + whereClause + SetOrderBy(criteria);

            SqlConnection cnDB = new SqlConnection(Config.GetDBConnectionString());
            // The finally block disposes the connection on every path: success, a caught failure,
            // or an exception thrown before the inner try.
            try
            {
                SqlCommand SQLcommand = new SqlCommand(SQLs, cnDB);
                SQLcommand.Parameters.AddRange(paramArrayList.ToArray());

                SqlDataAdapter da = new SqlDataAdapter(SQLcommand);

                try
                {
                    cnDB.Open();
                    da.Fill(ds);
                    // Only the first result set is returned; the query produces just one.
                    return ds.Tables[0];
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Error retriving data",
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    // The returned table has no columns, so callers get an empty result instead of
                    // an exception.
                    return new DataTable();
                }
            }
            finally
            {
                if (cnDB != null)
                {
                    cnDB.Dispose();
                }
            }
        }

        /// <summary>
        /// Builds the SELECT list. The column lists for three entities come from DaoUtil, while the
        /// lookup tables are written out by hand. Every alias is prefixed with its table name, such
        /// as Department_Name, so columns with the same name from different tables stay distinct in
        /// the DataTable.
        /// </summary>
        private string SetSQLSSelect(FixedAssetReportSearchCriteria criteria)
        {
            FixedAsset fixAsset = new FixedAsset();
            Department department = new Department();
            Machine machine = new Machine();
            WorkCenter workcenter = new WorkCenter();

            string columnsFA = DaoUtil<FixedAsset>.RetrieveDatabaseColumnNames(fixAsset, "FixedAsset_", "fa");
            string columnsMA = DaoUtil<Machine>.RetrieveDatabaseColumnNames(machine, "Machine_", "ma");
            string columnsWC = DaoUtil<WorkCenter>.RetrieveDatabaseColumnNames(workcenter, "WorkCenter_", "wc");

            //Static
            string columnDP = "dp.DepartmentPK AS Department_DepartmentPK, dp.Name AS Department_Name, dp.Leader AS Department_Leader, ";
            string columnMC = "mc.MachineCategoryPK AS MachineCategory_MachineCategoryPK, mc.Code AS MachineCategory_Code, mc.Description AS MachineCategory_Description, ";
            string columnMT = "mt.MachineTypePK AS MachineType_MachineTypePK, mt.Code AS MachineType_Code, mt.Description AS MachineType_Description, ";
            // This is the only hand-written block without a trailing comma, because derivedColumns
            // starts with the separating comma.
            string columnSt = "st.SitePK AS Site_SitePK, st.Code AS Site_Code, st.Description AS Site_Description ";
            // CONVERT(int, datetime) yields a day number, so the difference is the days in
            // service, integer-divided by 30 to give whole months. For example, a start 95 days
            // before AsOfDate gives 95/30 = 3 months, and a MonthlyDepreciation of 100 then gives
            // an accumulated depreciation of 300. Months are counted up to AsOfDate, not up to
            // today.
            string derivedColumns = ", (CONVERT(int,(CONVERT(datetime,'" + criteria.AsOfDate.ToString("yyyy-MM-dd") + "')) - CONVERT(int,fa.ServiceStartDate))/30) AS FixedAsset_MonthsDepreciated,"
                                        + @"((CONVERT(int,(CONVERT(datetime,'" + criteria.AsOfDate.ToString("yyyy-MM-dd") + "')) - CONVERT(int,fa.ServiceStartDate))/30)* fa.MonthlyDepreciation) AS FixedAsset_AccumulatedDepreciation ";

            return "SELECT " + columnsFA + columnsMA + columnsWC + columnDP + columnMC + columnMT + columnSt + derivedColumns;

        }

        /// <summary>
        /// Produces " ORDER BY a, b, c" from the first, second and third sort choices in that
        /// priority. Any choice set to None, or mapping to no column, is skipped; for example, Site
        /// then Department gives " ORDER BY st.Description, dp.Name".
        /// </summary>
        private string SetOrderBy(FixedAssetReportSearchCriteria criteria)
        {
            string SQLs = " ORDER BY ";
            List<string> arrayOfOrderBy = new List<string>();

            if (criteria.FixedAssestDictionaryOneEnum != MiscellaneousDictionary.FixedAssestDictionaryEnum.None)
            {
                string orderbyTemp = OrderByClause(criteria.FixedAssestDictionaryOneEnum);
                if (orderbyTemp != string.Empty)
                {
                    arrayOfOrderBy.Add(orderbyTemp);
                }
            }

            if (criteria.FixedAssestDictionaryTwoEnum != MiscellaneousDictionary.FixedAssestDictionaryEnum.None)
            {
                string orderbyTemp = OrderByClause(criteria.FixedAssestDictionaryTwoEnum);
                if (orderbyTemp != string.Empty)
                {
                    arrayOfOrderBy.Add(orderbyTemp);
                }
            }

            if (criteria.FixedAssestDictionaryThreeEnum != MiscellaneousDictionary.FixedAssestDictionaryEnum.None)
            {
                string orderbyTemp = OrderByClause(criteria.FixedAssestDictionaryThreeEnum);
                if (orderbyTemp != string.Empty)
                {
                    arrayOfOrderBy.Add(orderbyTemp);
                }
            }

            // Returning an empty string here keeps a bare ORDER BY out of the query.
            if (arrayOfOrderBy.Count == 0)
            {
                return string.Empty;
            }

            for (int i = 0; i < arrayOfOrderBy.Count; i++)
            {
                int j = i + 1;
                if (arrayOfOrderBy.Count == j)
                {
                    SQLs += arrayOfOrderBy[i];
                }
                else
                {
                    SQLs += arrayOfOrderBy[i] + ", ";
                }
            }

            return SQLs;

        }

        /// <summary>
        /// Maps a sort choice to a column of a joined table, using the aliases set in
        /// FindByCondition. None and any value not listed fall to default and return an empty
        /// string, which the caller leaves out.
        /// </summary>
        private string OrderByClause(MiscellaneousDictionary.FixedAssestDictionaryEnum clause)
        {
            string returnClause = string.Empty;
            // We have 'None' as a valid enum value but we will not be including it in SQL
            switch (clause)
            {
                case MiscellaneousDictionary.FixedAssestDictionaryEnum.Department:
                    returnClause = "dp.Name";
                    break;
                case MiscellaneousDictionary.FixedAssestDictionaryEnum.MachineDescription:
                    returnClause = "ma.MachineDescription";
                    break;
                case MiscellaneousDictionary.FixedAssestDictionaryEnum.MachineCategory:
                    returnClause = "mc.Description";
                    break;
                case MiscellaneousDictionary.FixedAssestDictionaryEnum.MachineType:
                    returnClause = "mt.Description";
                    break;
                case MiscellaneousDictionary.FixedAssestDictionaryEnum.Site:
                    returnClause = "st.Description";
                    break;
                case MiscellaneousDictionary.FixedAssestDictionaryEnum.WorkCenter:
                    returnClause = "wc.Description";
                    break;
                default:
                    break;
            }

            return returnClause;
        }

    }
}
