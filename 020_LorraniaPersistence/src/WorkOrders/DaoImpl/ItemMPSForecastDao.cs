/*
 * Reads and deletes ItemMPSForecast rows and builds a per-period quantity summary for one item.
 * FindByItemID uses a static compiled Linq to SQL query with the eager-load settings that the
 * constructor stores in LoadOptions. FindForMPS assembles raw SQL: SetSQLSelect uses fiscal
 * periods when a FiscalCalendar is given and calendar periods otherwise, and each period adds one
 * SUM column. The query groups by part number, and its result is filled into a DataTable through a
 * separate SqlConnection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.Common;
using System.Data.Linq;
using System.Windows.Forms;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.Utilities;
using Lorrania.BusinessObjects.LoadOptions;
using Lorrania.Persistence.WorkOrders.Dao;
using System.Reflection;
using System.Linq.Expressions;
using System.Data.SqlClient;

namespace Lorrania.Persistence.WorkOrders.DaoImpl
{
    /// <summary>
    /// This class is used to perform Linq to SQL queries against the ItemMPSForecast table.
    /// </summary>

    public class ItemMPSForecastDao : BaseDao<ItemMPSForecast>, IItemMPSForecastDao
    {
        #region Compiled queries
        /// <summary>
        /// Matches rows on both the item key and the MPS type key.
        /// </summary>
        private static Func<LorraniaDataContext, int, int, IQueryable<ItemMPSForecast>> compiledQueryFindByItemID =
            CompiledQuery.Compile((LorraniaDataContext dataContext2, int itemId, int itemMPSTypeId) =>
                dataContext2.ItemMPSForecasts
                    .Where(itemMPSForecast1 => itemMPSForecast1.ItemFK == itemId && itemMPSForecast1.ItemMPSTypeFK == itemMPSTypeId)
                    .Select(itemMPSForecast => itemMPSForecast));
        #endregion
        #region Constructors
        public ItemMPSForecastDao()
        {
            LoadOptions = SetupLoadOptions(null);
        }
        #endregion
        #region Public functions
        /// <summary>
        /// A null argument loads Item and ItemMPSType, and otherwise the single
        /// ItemLoadWithItemMPSForecast flag switches both associations on or off together.
        /// </summary>
        public DataLoadOptions SetupLoadOptions(ItemMPSForecastDataLoadOptions loadOptions)
        {
            DataLoadOptions dataLoadOptions = new DataLoadOptions();

            if (loadOptions != null)
            {
                if (loadOptions.ItemLoadWithItemMPSForecast == true)
                {
                    dataLoadOptions.LoadWith((ItemMPSForecast ItemMPSForecast1) => ItemMPSForecast1.Item);
                    dataLoadOptions.LoadWith((ItemMPSForecast ItemMPSForecast1) => ItemMPSForecast1.ItemMPSType);
                }
            }
            else
            {
                dataLoadOptions.LoadWith((ItemMPSForecast ItemMPSForecast1) => ItemMPSForecast1.Item);
                dataLoadOptions.LoadWith((ItemMPSForecast ItemMPSForecast1) => ItemMPSForecast1.ItemMPSType);
            }
            return dataLoadOptions;
        }

        public List<ItemMPSForecast> FindByItemID(int itemId, int itemMPSTypeId)
        {
            List<ItemMPSForecast> filteredItemMPSForecasts = null;
            using (LorraniaDataContext dataContext2 = new LorraniaDataContext())
            {
                // Tracking is off, so deferred loading is off too, and only the associations in
                // LoadOptions are filled before the context is disposed.
                dataContext2.ObjectTrackingEnabled = false;
                dataContext2.LoadOptions = LoadOptions;
                filteredItemMPSForecasts = compiledQueryFindByItemID(dataContext2, itemId, itemMPSTypeId).ToList();
            }
            return filteredItemMPSForecasts;
        }
        /// <summary>
        /// Deletes each listed forecast using its own context and SubmitChanges, matching rows by
        /// item, type and date, and returns null on success or the caught exception. Rows deleted
        /// before a failure stay deleted. First throws when no row matches, which ends the loop,
        /// and a null list also comes back as a returned exception.
        /// </summary>
        public Exception DeleteMultipeItemMPSForecast(List<ItemMPSForecast> forecasts)
        {
            try
            {
                for (int i = 0; i < forecasts.Count; i++)
                {
                    using (LorraniaDataContext dataContext = new LorraniaDataContext())
                    {
                        ItemMPSForecast target = forecasts[i];
                        ItemMPSForecast forecast = dataContext.ItemMPSForecasts.Where(imf => imf.ItemFK == target.ItemFK && imf.ItemMPSTypeFK == target.ItemMPSTypeFK && imf.Date == target.Date).First();
                        dataContext.ItemMPSForecasts.DeleteOnSubmit(forecast);
                        dataContext.SubmitChanges();
                    }
                }
                return null;
            }
            catch (Exception ex)
            {
                return ex;
            }
        }
        /// <summary>
        /// Returns one row per part number with one column per period, and if both calendars are
        /// null only PartNumber is selected. On any error the message is shown in a message box and
        /// an empty table is returned instead of throwing.
        /// </summary>
        public DataTable FindForMPS(int itemID, CalendarPeriod calendar, FiscalCalendar fiscal, DateTime startDate, ItemMPSType itemMPSType)
        {
            string sql = string.Empty;
            string sqlSelect = string.Empty;
            string sqlFrom = string.Empty;
            string sqlWhere = " WHERE ";
            List<string> sqlParameterList = new List<string>();
            DataSet ds = new DataSet();
            sqlSelect = SetSQLSelect(startDate, calendar, fiscal, itemID);
            sqlFrom = " FROM ItemMPSForecast ifm LEFT OUTER JOIN Item it ON ifm.ItemFK = it.ItemPK ";
            // The WHERE clause tests columns of both joined tables, so only forecasts with a
            // matching item row and type row contribute.
            sqlFrom += " LEFT OUTER JOIN ItemMPSType imt ON ifm.ItemMPSTypeFK = imt.ItemMPSTypePK ";
            sqlWhere += " it.ItemPK = " + itemID.ToString() ;
            sqlWhere += " AND imt.Code = @ItemMPSTypeCode";
            // A null type code is sent as an empty string so that the parameter always carries a
            // value.
            string itemMPSTypeCode = itemMPSType.Code ?? string.Empty;
            sql = sqlSelect + sqlFrom + sqlWhere + " GROUP BY it.PartNumber";

            using (SqlConnection connection = new SqlConnection(Config.GetDBConnectionString()))
            {
                SqlCommand command = new SqlCommand(sql, connection);
                command.Parameters.AddWithValue("@ItemMPSTypeCode", itemMPSTypeCode);
                SqlDataAdapter dataAdapter = new SqlDataAdapter(command);
                try
                {
                    connection.Open();
                    dataAdapter.Fill(ds);
                    return ds.Tables[0];
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Error retriving data", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    DataTable table = new DataTable();
                    return table;
                }
            }
        }
        #endregion
        #region Private functions
        /// <summary>
        /// Starts the select list with PartNumber, which the outer query groups by, and then
        /// appends the period columns.
        /// </summary>
        private string SetSQLSelect(DateTime startDate, CalendarPeriod calendar, FiscalCalendar fiscal, int itemID)
        {
            string sqlSelect = "SELECT it.PartNumber ";
            if (fiscal != null)
            {
                sqlSelect += this.SetSQLSelectByFiscal(fiscal, itemID);
            }
            else if (calendar != null)
            {
                sqlSelect += this.SetSQLSelectByPeriod(calendar, startDate, itemID);
            }
            return sqlSelect;
        }
        /// <summary>
        /// Walks the fiscal calendar's public properties in the order GetProperties returns them.
        /// The latest non-null string becomes the period name, the first DateTime? after a reset
        /// becomes the start and the next one the end. Once all three are set, one SUM column is
        /// emitted and both dates are reset.
        /// </summary>
        private string SetSQLSelectByFiscal(FiscalCalendar fiscal, int itemID)
        {
            DateTime startDate = DateTime.MinValue;
            DateTime endDate = DateTime.MinValue;
            string sqlSelect = string.Empty;
            PropertyInfo[] properties = fiscal.GetType().GetProperties();
            int periodCounter = 1;
            string periodName = string.Empty;
            foreach (PropertyInfo property in properties)
            {
                if (property != null && (property.PropertyType == typeof(string)))
                {
                    object periodValue = property.GetValue(fiscal, null);
                    if (periodValue != null)
                    {
                        periodName = property.GetValue(fiscal, null).ToString();
                    }
                }
                if (property != null && (property.PropertyType == typeof(DateTime?)))
                {
                    DateTime? tempDateTime = property.GetValue(fiscal, null) as DateTime?;
                    if (startDate == DateTime.MinValue)
                    {
                        // Convert.ToDateTime of a null value yields DateTime.MinValue, so a null
                        // date leaves the start unset and the next date property is taken as the
                        // start instead.
                        startDate = Convert.ToDateTime(tempDateTime);
                    }
                    else
                    {
                        endDate = Convert.ToDateTime(tempDateTime);
                    }
                }
                if (startDate != DateTime.MinValue && endDate != DateTime.MinValue && periodName != string.Empty)
                {
                    sqlSelect += ", SUM(CASE WHEN ifm.Date BETWEEN '";
                    sqlSelect += startDate.ToString("yyyy-MM-dd");
                    sqlSelect += "' AND '";
                    // For a midnight end date, adding a day and then removing a millisecond lands
                    // on the last instant of that day, so the printed bound is the end date itself
                    // and that day is included.
                    sqlSelect += endDate.AddDays(1).AddMilliseconds(-1).ToString("yyyy-MM-dd");
                    // A quantity counts only when ItemFK equals the item. Rows outside the range
                    // give NULL, which SUM ignores, so a period with no rows yields NULL. Single
                    // quotes in the period name are doubled for the column alias.
                    sqlSelect += "' THEN CASE ifm.ItemFK WHEN " +itemID +" THEN ifm.Quantity ELSE 0 END END) AS '" + periodName.Replace("'", "''") +"'";
                    periodCounter = periodCounter + 1;
                    startDate = DateTime.MinValue;
                    endDate = DateTime.MinValue;
                }
            }
            return sqlSelect;
        }
        /// <summary>
        /// Each non-null int? property is a period length in weeks, taken in GetProperties order
        /// and laid end to end from startDate. A null property adds no column and does not move the
        /// start forward.
        /// </summary>
        private string SetSQLSelectByPeriod(CalendarPeriod calendar, DateTime startDate, int itemID)
        {
            DateTime tempStartDate = startDate;
            DateTime tempEndDate = DateTime.MaxValue;
            string sqlSelect = string.Empty;
            PropertyInfo[] properties = calendar.GetType().GetProperties();
            int periodCounter = 1;
            foreach (PropertyInfo property in properties)
            {
                if (property != null && (property.PropertyType == typeof(int?)))
                {
                    int? numberOfWeeksInPeriod = property.GetValue(calendar, null) as int?;
                    if (numberOfWeeksInPeriod.HasValue)
                    {
                        // For example, 4 weeks starting on day D end at D+28, the printed upper
                        // bound is one millisecond earlier, which is day D+27, and the next period
                        // starts at D+28.
                        tempEndDate = tempStartDate.AddDays(numberOfWeeksInPeriod.Value * 7);
                        sqlSelect += ", SUM(CASE WHEN ifm.Date BETWEEN '";
                        sqlSelect += tempStartDate.ToString("yyyy-MM-dd");
                        sqlSelect += "' AND '";
                        sqlSelect += tempEndDate.AddMilliseconds(-1).ToString("yyyy-MM-dd");
                        // The columns are named Period1, Period2 and so on, in the order they are
                        // emitted.
                        sqlSelect += "' THEN CASE ifm.ItemFK WHEN '" + itemID + "' THEN ifm.Quantity ELSE 0 END END) AS 'Period" + periodCounter.ToString() + "'";
                        tempStartDate = tempEndDate;
                        periodCounter = periodCounter + 1;
                    }
                }
            }
            return sqlSelect;


        }
        #endregion
    }
}
