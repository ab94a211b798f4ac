/*
 * Builds the SQL text for an invoice gauge widget from the query and parameter XML stored on its
 * UserStartupWidget. The constructor runs SetupWidget, which sends each XML parameter to the gauge
 * range, the date range or the SQL text. The Loaded handler then sets the title, binds a
 * GaugeValue to the gauge and assigns _total to it. Both stages share _sql and skip their work
 * when it is null or under 20 characters.
 */
using System;
using System.Data;
using System.Windows;
using System.Windows.Controls;
using System.Xml;
using CircularGauge;
using Lorrania.BusinessObjects;
using Lorrania.Client.Controls;
using Lorrania.Client.Util;

namespace Lorrania.Client.StartupScreen
{
    /// <summary>
    /// Interaction logic for InvoiceWidget.xaml
    /// </summary>
    public partial class InvoiceWidget : LorraniaWidgetUserControl 
    {
        private string _sql = ""; 
        private UserStartupWidget _userStartupWidget;
        private CircularGaugeControl _gauge;
        private GaugeValue _gaugeVal;

        private double _total = 0;
        
        public InvoiceWidget(UserStartupWidget userStartupWidget)
        {
            // Must run before SetupWidget, which writes to the gauge and timeLabel elements
            // created here.
            InitializeComponent();

            _userStartupWidget = userStartupWidget;
            SetupWidget(); 
        }

        private void LorraniaWidgetUserControl_Loaded(object sender, RoutedEventArgs e)
        {
            widgetTitleLabel.Content = _userStartupWidget.Title; 
            // The bound value starts at 0 until it is assigned below.
            _gaugeVal = new GaugeValue(0);
            gauge.DataContext = _gaugeVal;

            RunQuery();
            _gaugeVal.Value = _total;
        }

        private void SetupWidget()
        {
            _sql = _userStartupWidget.SQLQuery;
            if (null == _sql || _sql.Length < 20) return;
            string xml = _userStartupWidget.ParamXML;

            try
            {
                String dateRange = "";
                String fromDate = "";
                String toDate = "";
                XmlDocument xDoc = new XmlDocument();
                // Any exception in this block, such as malformed XML, a parameter missing its Name
                // or Value element, or a non-integer gauge bound, ends the loop; the catch shows
                // its message and keeps the replacements already made.
                xDoc.LoadXml(xml);
                XmlNodeList xNodeList = xDoc.GetElementsByTagName("Parameter");
                foreach (XmlNode xNode in xNodeList)
                {
                    String name = xNode["Name"].InnerText.Trim();
                    String Value = xNode["Value"].InnerText.Trim();

                    if (name.ToUpper().Equals("#GAUGEMINVALUE"))
                    {
                        gauge.MinValue = int.Parse(xNode["Value"].InnerText.Trim());
                    } 
                    else if (name.ToUpper().Equals("#GAUGEMAXVALUE"))
                    {
                        gauge.MaxValue = int.Parse(xNode["Value"].InnerText.Trim());
                    } 
                    else if (name.ToUpper().Equals("#DATERANGE"))
                    {
                        dateRange = xNode["Value"].InnerText.Trim().ToUpper();
                    }
                    else if (name.ToUpper().Equals("#FROMDATE"))
                    {
                        fromDate = xNode["Value"].InnerText.Trim();
                    }
                    else if (name.ToUpper().Equals("#TODATE"))
                    {
                        toDate = xNode["Value"].InnerText.Trim();
                    }
                    else if (name.ToUpper().Equals("#INVOICESTATUS") && Value.ToUpper().Equals("001".ToUpper()))
                    {
                        _sql = StartupWidgetUtil.RemoveSQLCondition(_sql, name);
                    }
                    else
                    {
                        // Replaces every occurrence of the name as text, e.g. Name #CUSTOMER with
                        // Value 42 turns "ID = #CUSTOMER" into "ID = 42".
                        _sql = _sql.Replace(name, Value);
                    }
                }

                // The dates go by ref, so the label shows them as the helper leaves them.
                _sql = StartupWidgetUtil.ReplaceFromToDateTime(_sql, dateRange, ref fromDate, ref toDate);
                timeLabel.Content = fromDate + " - " + toDate;

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void RunQuery()
        {
            if (null == _sql || _sql.Length < 20) return;
            DataSet ds = new DataSet();
        }

    }
}
