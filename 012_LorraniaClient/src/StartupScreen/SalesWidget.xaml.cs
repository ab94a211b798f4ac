/*
 * Startup-screen widget that totals a sales figure from a user-configured SQL query and shows it
 * on a gauge and in a text box. The constructor calls SetupWidget, which reads the widget's
 * parameter XML. It rewrites the stored SQL by substituting or removing the named parameters, and
 * sets the gauge range and the date label. When the control loads, RunQuery executes the prepared
 * SQL and sums the TotalValue column once per distinct LineId, and that sum drives the gauge
 * value. A failure while reading parameters clears the SQL, and a query failure keeps the previous
 * total; both show a warning box.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Xml;

using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.Utilities;
using Lorrania.Client.Controls;
using Lorrania.Client.UIManager;
using Lorrania.Client.Util;

using System.Data;

namespace Lorrania.Client.StartupScreen
{
    public partial class SalesWidget : LorraniaWidgetUserControl
    {
        private UserStartupWidget _userStartupWidget;
        private CircularGauge.CircularGaugeControl _gauge;
        private GaugeValue _gaugeVal;
        /// <summary>
        /// Sum from the last successful RunQuery; it stays 0 when the query is skipped or fails.
        /// </summary>
        private double _total;
        
        public SalesWidget(UserStartupWidget userStartupWidget)
        {
            InitializeComponent();

            _userStartupWidget = userStartupWidget;
            SetupWidget();
        }

        /// <summary>
        /// The gauge value object is bound before the query runs, and the total is copied into it
        /// afterwards.
        /// </summary>
        private void LorraniaWidgetUserControl_Loaded(object sender, RoutedEventArgs e)
        {
            widgetTitleLabel.Content = _userStartupWidget.Title;
            _gaugeVal = new GaugeValue(0);
            gauge.DataContext = this._gaugeVal;

            RunQuery();
            _gaugeVal.Value = _total;
        }

        /// <summary>
        /// SQL after parameter substitution. An empty value or one shorter than 20 characters makes
        /// SetupWidget and RunQuery skip their work.
        /// </summary>
        private string _sql = "";

        /// <summary>
        /// Each Parameter element needs Name and Value children. Names are compared
        /// case-insensitively for the special cases, but the fallback replacement uses the name as
        /// written in the XML, so the placeholder in the SQL must match that case.
        /// </summary>
        private void SetupWidget()
        {
            _sql = _userStartupWidget.SQLQuery;
            if (_sql == null || _sql.Length < 20) return;

            string xml = _userStartupWidget.ParamXML;
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(xml);
                XmlNodeList nl = doc.GetElementsByTagName("Parameter");
                string dateRange = "";
                string fromDate = "";
                string toDate = "";
                string pName, pValue;
                foreach (XmlNode nd in nl)
                {
                    pName = nd["Name"].InnerText.Trim();
                    pValue = nd["Value"].InnerText.Trim();
                    // The #GAUGEMINVALUE and #GAUGEMAXVALUE parameters set the gauge range; a
                    // non-integer value throws and ends in the catch below.
                    if (pName.ToUpper().Equals("#GAUGEMINVALUE"))
                    {
                        gauge.MinValue = int.Parse(nd["Value"].InnerText.Trim());
                    }
                    else if (pName.ToUpper().Equals("#GAUGEMAXVALUE"))
                    {
                        gauge.MaxValue = int.Parse(nd["Value"].InnerText.Trim());
                    }
                    else if (pName.ToUpper().Equals("#DATERANGE"))
                    {
                        dateRange = nd["Value"].InnerText.Trim().ToUpper();
                    }
                    else if (pName.ToUpper().Equals("#FROMDATE"))
                    {
                        fromDate = nd["Value"].InnerText.Trim();
                    }
                    else if (pName.ToUpper().Equals("#TODATE"))
                    {
                        toDate = nd["Value"].InnerText.Trim();
                    }
                    else if (pName.ToUpper().Equals("#STATUSCODE") 
                        && pValue.ToUpper().Equals("001".ToString().ToUpper()))
                    {
                        _sql = StartupWidgetUtil.RemoveSQLCondition(_sql, pName);
                    }
                    else if (pName.ToUpper().Equals("#SALESPERSONID") && pValue.Length == 0)
                    {
                        _sql = StartupWidgetUtil.RemoveSQLCondition(_sql, pName);
                    }
                    else
                    {
                        // Every other parameter replaces all occurrences of its name in the SQL
                        // with its trimmed value.
                        _sql = _sql.Replace(pName, pValue); 
                    }
                }

                //date range correction
                _sql = StartupWidgetUtil.ReplaceFromToDateTime(_sql, dateRange, ref fromDate, ref toDate);

                // fromDate and toDate are passed by ref to ReplaceFromToDateTime, so the label
                // shows their values after that call.
                timeLabel.Content = fromDate + " - " + toDate;
            }
            catch (Exception ex)
            {
                // Clearing the SQL makes RunQuery skip execution, so a bad parameter set leaves
                // the total at 0.
                _sql = "";
                System.Windows.Forms.MessageBox.Show(ex.Message,
                    "Error reading widget parameters",
                    System.Windows.Forms.MessageBoxButtons.OK,
                    System.Windows.Forms.MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Reads only the first result table, whose rows must carry LineId and TotalValue columns.
        /// </summary>
        private void RunQuery()
        {
            if (_sql == null || _sql.Length < 20) return;
            DataSet ds = new DataSet();
            using (System.Data.SqlClient.SqlConnection scon = 
                new System.Data.SqlClient.SqlConnection(Config.CURRENT_CONNECTION_STRING))
            {
                System.Data.SqlClient.SqlCommand cmd = 
                    new System.Data.SqlClient.SqlCommand(_sql, scon);
                System.Data.SqlClient.SqlDataAdapter da = 
                    new System.Data.SqlClient.SqlDataAdapter(cmd);
                try
                {
                    scon.Open();
                    da.Fill(ds);
                    DataTable dt = ds.Tables[0];
                    // lines holds the LineIds already seen, wrapped in pipes, so only the first
                    // row for each LineId is added. Rows with LineId 5 and total 10, LineId 5 and
                    // total 10, and LineId 7 and total 2.5 give 12.5. Empty TotalValue text is
                    // skipped; any other non-numeric text throws and lands in the catch.
                    string lines = "|";
                    double t = 0;
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        if (dt.Rows[i]["TotalValue"] != null)
                        {
                            string salId = dt.Rows[i]["LineId"].ToString();
                            if (lines.IndexOf("|" + salId + "|") < 0)
                            {
                                lines += salId + "|";
                                string v = dt.Rows[i]["TotalValue"].ToString();
                                if (v.Length > 0)
                                {
                                    t += double.Parse(dt.Rows[i]["TotalValue"].ToString());
                                }
                            }
                        }
                    }
                    this.totalTextBox.Text = t.ToString();
                    this._total = t;
                }
                catch (Exception ex)
                {
                    // On failure the text box and _total keep their previous values.
                    System.Windows.Forms.MessageBox.Show(ex.Message,
                        "Error retriving data", 
                        System.Windows.Forms.MessageBoxButtons.OK, 
                        System.Windows.Forms.MessageBoxIcon.Warning);
                }
            }
        }
    }
}
