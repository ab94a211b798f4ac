/*
 * Drives a maintenance dialog that adds or edits a UserStartupWidget: its widget, title, page and
 * column. For gauge widgets it also builds a parameter editor from the widget's ParamXML. SetupGUI
 * reads each Parameter element into a row made of a label and an editor. SaveDataToXML later walks
 * those rows, matching them back to the elements, and rewrites ParamXML with the edited values.
 * Changing the widget or the date range type rebuilds the rows. _currentDateRangeType is shared
 * between both passes and decides whether date pickers are shown.
 */
using System;
using System.Windows;
using Lorrania.BusinessObjects;
using Lorrania.Services;
using Lorrania.Client.Util;
using Lorrania.Services.Maintenance.Service;
using Lorrania.Controls;
using Lorrania.Client.Controls;
using System.Xml;
using System.Collections.Generic;
using Lorrania.Services.Cache;
using System.Linq;

namespace Lorrania.Client.StartupScreen
{
    /// <summary>
    /// Interaction logic for StartupSettingsAddWidgetDialog.xaml
    /// </summary>
    public partial class StartupSettingsAddWidgetDialog : LorraniaMaintenanceDialogUserControl
    {

        #region ======================================= PRIVATE FIELD =====================================
        /// <summary>
        /// Typed view over the base class's WorkingData. It returns null when WorkingData holds
        /// anything other than a UserStartupWidget.
        /// </summary>
        private UserStartupWidget UserStartupWidget
        {
            get
            {
                return WorkingData as UserStartupWidget;
            }
            set
            {
                WorkingData = value;
            }
        }
        private IUserStartupWidgetManager _userStartupWidgetManager;
        private IStartupWidgetManager _startupWidgetManager;
        /// <summary>
        /// The date range type most recently read from or saved into ParamXML. It is compared
        /// case-insensitively with "USERDEFINED" to decide whether the #FROMDATE and #TODATE rows
        /// get date pickers.
        /// </summary>
        private string _currentDateRangeType = "";
        #endregion

        #region ====================================== CONSTRUCTOR ======================================
        public StartupSettingsAddWidgetDialog(UserStartupWidget currentUserStartupWidget)
        {
            // EditData is assigned before InitializeComponent runs.
            EditData = currentUserStartupWidget;
            InitializeComponent();
        }
        #endregion

        #region ======================================= INITIALIZE ======================================
        public override void Initialize()
        {
            // Both managers are resolved before base.Initialize, so they are already available to
            // the overrides below, such as LoadWidgetComboBox and GetData.
            _userStartupWidgetManager = ManagerFactory.GetInstance().GetManager<IUserStartupWidgetManager>();
            _startupWidgetManager = ManagerFactory.GetInstance().GetManager<IStartupWidgetManager>();

            base.Initialize();
        }

        /// <summary>
        /// Pages 1–10 and columns 1–3 are added as strings. Page and Col are bound through the
        /// combo boxes' Text property, not SelectedItem.
        /// </summary>
        protected override void LoadControlsData()
        {
            // Page Combobox
            for (int i = 1; i <= 10; i++)
            {
                pageComboBox.Items.Add(i.ToString());
            }

            // Col Combobox
            for (int i = 1; i <= 3; i++)
            {
                colComboBox.Items.Add(i.ToString());
            }

            // Load Widget
            LoadWidgetComboBox();
            
            base.LoadControlsData();
        }

        private void LoadWidgetComboBox()
        {
            // Items are StartupWidget objects shown by their Code. The selected object itself is
            // bound to UserStartupWidget.StartupWidget.
            widgetComboBox.ItemsSource = _startupWidgetManager.FindAll();
            widgetComboBox.DisplayMemberPath = "Code";
        }

        protected override void CreateData()
        {
            // A new widget starts on page 1, column 1, row 0 with an empty title and no
            // StartupWidget, so IsGaugeWidget is false until one is picked.
            UserStartupWidget = new UserStartupWidget();
            UserStartupWidget.Title = "";
            UserStartupWidget.Page = 1;
            UserStartupWidget.Col = 1;
            UserStartupWidget.Row = 0;
        }

        protected override void SetBinding()
        {
            widgetComboBox.SetBinding(Lorrania.Controls.LorraniaComboBox.SelectedItemProperty, "StartupWidget");
            titleTextBox.SetBinding(Lorrania.Controls.LorraniaTextBox.TextProperty, "Title");
            pageComboBox.SetBinding(Lorrania.Controls.LorraniaComboBox.TextProperty, "Page");
            colComboBox.SetBinding(Lorrania.Controls.LorraniaComboBox.TextProperty, "Col");

            // Built right after binding, so the parameter rows and window width match the widget
            // that was loaded.
            SetupGUI();
        }

        private bool IsGaugeWidget()
        {
            // With no widget selected, the dialog is treated as non-gauge.
            if (UserStartupWidget.StartupWidget != null)
            {
                if (UserStartupWidget.StartupWidget.IsGaugeWidget != null)
                {
                    return UserStartupWidget.StartupWidget.IsGaugeWidget;
                }
            }
            return false;
        }

        /// <summary>
        /// The Tag is set to the parameter type, because SaveDataToXML finds combo box rows by
        /// comparing their Tag with each Parameter's Type.
        /// </summary>
        private void AddComboBoxToPanel(LorraniaStackPanel panel, LorraniaComboBox cbo, object cboTag)
        {
            cbo.Width = 120;
            cbo.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            cbo.Tag = cboTag;
            panel.Children.Add(cbo);
        }

        /// <summary>
        /// Gauge widgets widen the parent window to 720 and get one row per Parameter element.
        /// Other widgets get width 400. The cast assumes the dialog is hosted directly in a
        /// LorraniaWindow.
        /// </summary>
        private void SetupGUI()
        {
            if (IsGaugeWidget())
            {
                ((this.Parent as LorraniaWindow).Width) = 720;
                paramPanel.Children.Clear();

                // Parameter panel customize
                string xmlParam = UserStartupWidget.ParamXML;
                // Parameter values the user saved take priority. When none exist, the selected
                // widget's ParamXML is used as the template.
                if (xmlParam == null || xmlParam.Length == 0)
                    xmlParam = UserStartupWidget.StartupWidget.ParamXML;

                // XML of 20 characters or fewer is not parsed, and the parameter panel is left
                // empty after the clear above.
                if (xmlParam != null && xmlParam.Length > 20)
                {
                    try
                    {
                        XmlDocument xmldocument = new XmlDocument();
                        xmldocument.LoadXml(xmlParam);

                        XmlNodeList node = xmldocument.GetElementsByTagName("Parameter");

                        if (node != null && node.Count > 0)
                        {
                            // Every Parameter element is expected to have Type, Title, Name and
                            // Value children. A missing child makes the indexer return null, and
                            // the resulting exception is shown by the catch below, leaving only
                            // the rows built before it.
                            foreach (var objItem in node)
                            {
                                XmlNode childNode = objItem as XmlNode;

                                // Rows built here hold a label plus one editor. SaveDataToXML only
                                // reads rows with exactly two children, so a row left empty keeps
                                // its XML value unchanged.
                                LorraniaStackPanel sPanel = new LorraniaStackPanel();
                                sPanel.Orientation = System.Windows.Controls.Orientation.Horizontal;

                                // Only the type is upper-cased, so Type matching ignores case
                                // while Name and Value keep their original case.
                                string nodeType = childNode["Type"].InnerText.Trim().ToUpper();
                                string nodeTitle = childNode["Title"].InnerText.Trim();
                                string nodeName = childNode["Name"].InnerText.Trim();
                                string nodeValue = childNode["Value"].InnerText.Trim();

                                #region Date Range List
                                LorraniaComboBox cbo = new LorraniaComboBox();
                                if (nodeType.Equals("DATERANGELIST"))
                                {
                                    sPanel.Children.Add(CreateLabel(nodeTitle));

                                    // IsProcessing stays true while the combo box is filled and
                                    // its Text is set. This keeps
                                    // dateRangeComboBox_SelectionChanged from saving and
                                    // rebuilding in the middle of construction.
                                    IsProcessing = true;

                                    cbo.Width = 120;
                                    cbo.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                                    cbo.Tag = nodeType;
                                    cbo.SelectionChanged += new System.Windows.Controls.SelectionChangedEventHandler(dateRangeComboBox_SelectionChanged);

                                    // The options are the names of the WidgetDateRangeType enum
                                    // members, stored as plain strings, so the saved value is the
                                    // member name.
                                    foreach (WidgetDateRangeType element in Enum.GetValues(typeof(WidgetDateRangeType)))
                                    {
                                        cbo.Items.Add(element.ToString());
                                    }
                                    cbo.Text = nodeValue;

                                    // Later DATE elements read this value in the same pass. A DATE
                                    // parameter therefore sees the new range type only if it
                                    // appears after the DATERANGELIST parameter in the XML.
                                    _currentDateRangeType = nodeValue;

                                    sPanel.Children.Add(cbo);
                                    IsProcessing = false;
                                }
                                #endregion

                                #region Number
                                else if (nodeType.Equals("NUMBER"))
                                {
                                    sPanel.Children.Add(CreateLabel(nodeTitle));

                                    LorraniaTextBox tb = new LorraniaTextBox();
                                    tb.Width = 80;
                                    tb.Height = 23;
                                    tb.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                                    // Text boxes are tagged with the raw Name text. SaveDataToXML
                                    // matches them by that name, unlike combo boxes, which are
                                    // matched by type.
                                    tb.Tag = childNode["Name"].InnerText;
                                    sPanel.Children.Add(tb);

                                    if (nodeValue.Length > 0)
                                    {
                                        tb.Text = nodeValue;
                                    }
                                }
                                #endregion

                                #region String
                                    else if (nodeType.Equals("STRING"))
                                    {
                                        sPanel.Children.Add(CreateLabel(nodeTitle));

                                        LorraniaTextBox tb = new LorraniaTextBox();
                                        tb.Width = 80;
                                        tb.Height = 23;
                                        tb.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                                        tb.Tag = childNode["Name"].InnerText;
                                        sPanel.Children.Add(tb);

                                        if (nodeValue.Length > 0)
                                        {
                                            tb.Text = nodeValue;
                                        }
                                    }
                                    #endregion

                                #region Date
                                else if (nodeType.Equals("DATE"))
                                    {
                                        // Date pickers are created only for #FROMDATE and #TODATE
                                        // while the range type is USERDEFINED. Otherwise the row
                                        // stays empty, is skipped on save, and its stored date is
                                        // kept.
                                        if (
                                            _currentDateRangeType.ToUpper().Equals("USERDEFINED") &&
                                            (nodeName.ToUpper().Equals("#FROMDATE") || nodeName.ToUpper().Equals("#TODATE"))
                                            )
                                        {
                                            sPanel.Children.Add(CreateLabel(nodeTitle));

                                            LorraniaDatePicker tb = new LorraniaDatePicker();
                                            tb.Width = 120;                                            
                                            tb.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                                            tb.Tag = childNode["Name"].InnerText;
                                            DateTime dateValue;
                                            // A value that does not parse leaves the picker empty,
                                            // and saving it then writes an empty string.
                                            if (DateTime.TryParse(nodeValue, out dateValue))
                                                tb.Value = dateValue;
                                            sPanel.Children.Add(tb);
                                        }
                                    }
                                    #endregion

                                #region SalesOrderDateFieldList
                                else if (nodeType.Equals("SALESORDERDATEFIELDLIST"))
                                    {
                                        sPanel.Children.Add(CreateLabel(nodeTitle));

                                        LorraniaComboBox tb = new LorraniaComboBox();
                                        // The stored value is the chosen string itself.
                                        tb.Items.Add("DueDate");
                                        tb.Items.Add("DateStamp");
                                        tb.Text = nodeValue;
                                        AddComboBoxToPanel(sPanel, tb, nodeType);
                                    }
                                    #endregion

                                #region SalesOrderStatusList
                                else if (nodeType.Equals("SALESORDERSTATUSLIST"))
                                    {
                                        sPanel.Children.Add(CreateLabel(nodeTitle));
                                        LorraniaComboBox tb = new LorraniaComboBox();
                                        // The items are SalesOrderStatus objects shown by
                                        // Description. The stored value is the Code, so the Code
                                        // in XML is mapped back to its Description to preselect
                                        // the item.
                                        tb.ItemsSource = CachedData.SalesOrderStatusList.ToList();
                                        tb.DisplayMemberPath = "Description";
                                        tb.Sort("Description", System.ComponentModel.ListSortDirection.Ascending);
                                        SalesOrderStatus orderStatus = CachedData.SalesOrderStatusList.Where(s => s.Code == nodeValue).FirstOrDefault();
                                        tb.Text = orderStatus != null ? orderStatus.Description : "";
                                        AddComboBoxToPanel(sPanel, tb, nodeType);
                                    }
                                    #endregion

                                #region SalespersonList
                                else if (nodeType.Equals("SALESPERSONLIST"))
                                    {
                                        sPanel.Children.Add(CreateLabel(nodeTitle));

                                        LorraniaAdvComboBox tb = new LorraniaAdvComboBox();
                                        tb.ShowEraser = "True";
                                        // Only parties flagged as salespeople are listed, before
                                        // the shared helper is applied to the combo box. The
                                        // stored value is the Party Id.
                                        tb.ComboBox.ItemsSource = CachedData.PartyList.Where(p => p.Salesperson == true).ToList();
                                        Util.GenericUtil<Party>.LoadSalespersonComboBoxCachedData(CachedData.PartyFromCurrentDivisionList, tb.ComboBox);
                                        tb.ComboBox.Items.SortDescriptions.Add(new System.ComponentModel.SortDescription("Name", System.ComponentModel.ListSortDirection.Ascending));
                                        tb.ComboBox.DisplayMemberPath = "Name";
                                        tb.Width = 120;
                                        tb.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                                        tb.Tag = nodeType;

                                        tb.ComboBox.Text = "";
                                        if (nodeValue.Length > 0)
                                        {
                                            // A non-numeric stored value makes int.Parse throw,
                                            // and the catch below reports it. An unknown Id leaves
                                            // the text empty.
                                            Party party = CachedData.PartyList.Where(s => s.Id == int.Parse(nodeValue)).FirstOrDefault();
                                            tb.ComboBox.Text = party != null ? party.Name : "";
                                        } 
                                        sPanel.Children.Add(tb);
                                    }
                                    #endregion

                                #region InvoiceStatusList
                                else if (nodeType.Equals("INVOICESTATUSLIST"))
                                    {
                                        sPanel.Children.Add(CreateLabel(nodeTitle));
                                        LorraniaComboBox tb = new LorraniaComboBox();
                                        tb.ItemsSource = CachedData.InvoiceStatusList.ToList();
                                        tb.DisplayMemberPath = "Description";
                                        tb.Sort("Description", System.ComponentModel.ListSortDirection.Ascending);
                                        InvoiceStatus invoiceStatus = CachedData.InvoiceStatusList.Where(s => s.Code == nodeValue).FirstOrDefault();
                                        tb.Text = invoiceStatus != null ? invoiceStatus.Description : "";
                                        AddComboBoxToPanel(sPanel, tb, nodeType);
                                    }
                                    #endregion

                                paramPanel.Margin = new Thickness(0, 5, 0, 0);
                                // Unrecognised parameter types still add an empty row, which the
                                // save pass ignores.
                                paramPanel.Children.Add(sPanel);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Parse and lookup errors are shown to the user instead of being thrown,
                        // and the rows built so far stay in place.
                        MessageBox.Show(ex.Message);
                    }
                }
            }
            else
            {
                (this.Parent as LorraniaWindow).Width = 400;
            }
        }
        
        private LorraniaLabel CreateLabel(string content)
        {
            LorraniaLabel label = new LorraniaLabel();
            label.Width = 150;
            label.Content = content;
            return label;
        }

        protected override void SetupControlsForCreateNew()
        {
            widgetComboBox.Focus();
            base.SetupControlsForCreateNew();
        }


        /// <summary>
        /// Returns the same object for a widget that is not yet saved, and reloads a saved widget
        /// by Id. Returns null when the input is not a UserStartupWidget or the manager has not
        /// been resolved.
        /// </summary>
        protected override BusinessEntityBase GetData(BusinessEntityBase existData)
        {
            BusinessEntityBase workingData = null;
            if (existData as UserStartupWidget != null)
            {
                UserStartupWidget data = existData as UserStartupWidget;
                if (data.IsNew)
                {
                    workingData = data;
                }
                else if (_userStartupWidgetManager != null)
                {
                    workingData = _userStartupWidgetManager.FindById(data.Id);
                }
            }

            return workingData;
        }
        #endregion

        #region ======================================= EVENT ==========================================
        #region ========================= WIDGET COMBOBOX ==========================
        private void widgetComboBox_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            // RemovedItems is empty on the first selection, so a loaded widget keeps its saved
            // parameters. Switching to another widget replaces SQLQuery and ParamXML with the new
            // widget's template, discarding the values entered earlier.
            if (!IsProcessing && e.RemovedItems.Count > 0 && UserStartupWidget.StartupWidget != null)
            {
                UserStartupWidget.SQLQuery = UserStartupWidget.StartupWidget.SQLQuery;
                UserStartupWidget.ParamXML = UserStartupWidget.StartupWidget.ParamXML;
            }
            // Rebuilt in every case so that the rows and window width follow the newly selected
            // widget.
            SetupGUI();
        }
        #endregion

        #region ======================================== COMMON COMPONENT ========================================
        /// <summary>
        /// Before saving, the values in the parameter editors are written back into ParamXML.
        /// </summary>
        protected override void CorrectSaveData()
        {
            SaveDataToXML();
        }

        private void SaveDataToXML()
        {
            if (IsGaugeWidget())
            {
                // Copies the selected widget's template when nothing has been stored yet, so a new
                // gauge widget is saved with its SQLQuery and filled-in parameters.
                if (UserStartupWidget.ParamXML == null || UserStartupWidget.ParamXML.Length == 0)
                {
                    UserStartupWidget.SQLQuery = UserStartupWidget.StartupWidget.SQLQuery;
                    UserStartupWidget.ParamXML = UserStartupWidget.StartupWidget.ParamXML;
                }

                // The same 20-character threshold as SetupGUI applies, so XML that was never shown
                // as rows is not rewritten either.
                if (UserStartupWidget.ParamXML != null && UserStartupWidget.ParamXML.Length > 20)
                {
                    try
                    {
                        XmlDocument xmldocument = new XmlDocument();
                        xmldocument.LoadXml(UserStartupWidget.ParamXML);
                        XmlNodeList node = xmldocument.GetElementsByTagName("Parameter");

                        if (node != null && node.Count > 0)
                        {
                            foreach (var objItem in node)
                            {
                                XmlNode childNode = objItem as XmlNode;
                                string nodeType = childNode["Type"].InnerText.Trim().ToUpper();

                                // Every row is scanned for each Parameter element. A row either
                                // supplies the value and ends the scan with break, or does not
                                // match and is passed over with continue.
                                IEnumerable<LorraniaStackPanel> tbs = from tb in paramPanel.Children.OfType<LorraniaStackPanel>()
                                                                 select tb;

                                foreach (var sp in tbs)
                                {
                                    // Only label-plus-editor rows are used. Child index 1 is
                                    // always the editor.
                                    if (sp.Children.Count == 2)
                                    {
                                        // The comparison is on the exact type, so an editor of a
                                        // derived type would match none of these branches.
                                        Type type = sp.Children[1].GetType();
                                        if (type == typeof(LorraniaTextBox))
                                        {
                                            LorraniaTextBox tb = sp.Children[1] as LorraniaTextBox;
                                            // Text boxes are matched by the parameter Name, so
                                            // several NUMBER or STRING parameters each find their
                                            // own row.
                                            if (!tb.Tag.Equals(childNode["Name"].InnerText))
                                                continue;
                                            childNode["Value"].InnerText = tb.Text.Trim();
                                            break;
                                        }
                                        else if (type == typeof(LorraniaComboBox))
                                        {
                                            LorraniaComboBox tb = sp.Children[1] as LorraniaComboBox;
                                            // Combo boxes are matched by Type, so the first row
                                            // whose Tag equals the element's Type supplies the
                                            // value.
                                            if (!tb.Tag.Equals(nodeType))
                                                continue;
                                            // With nothing selected, the scan stops and the
                                            // element keeps its previous Value.
                                            if (tb.SelectedItem == null)
                                                break;
                                            string value = tb.SelectedItem.ToString().Trim();
                                            // The chosen range name is saved and also recorded, so
                                            // the SetupGUI that follows decides on the date
                                            // pickers from it.
                                            if (tb.Tag.Equals("DATERANGELIST"))
                                            {
                                                _currentDateRangeType = tb.SelectedItem.ToString().Trim();
                                            }
                                            else if (tb.Tag.Equals("SALESORDERDATEFIELDLIST"))
                                            {
                                                value = tb.SelectedItem.ToString();
                                            }
                                            else if (tb.Tag.Equals("SALESORDERSTATUSLIST"))
                                            {
                                                // Status combo boxes hold status objects, so the
                                                // Code is stored instead of the displayed
                                                // Description, matching how SetupGUI looks the item
                                                // up.
                                                value = (tb.SelectedItem as SalesOrderStatus).Code.Trim();
                                            }
                                            else if (tb.Tag.Equals("INVOICESTATUSLIST"))
                                            {
                                                value = (tb.SelectedItem as InvoiceStatus).Code.Trim();
                                            }
                                            childNode["Value"].InnerText = value;
                                            break;
                                        }
                                        else if (type == typeof(LorraniaAdvComboBox))
                                        {
                                            LorraniaAdvComboBox tb = sp.Children[1] as LorraniaAdvComboBox;
                                            if (!tb.Tag.Equals(nodeType))
                                                continue;
                                            string value = "";
                                            if (tb.Tag.Equals("SALESPERSONLIST"))
                                            {
                                                // An empty selection, for example after using the
                                                // eraser, stores an empty string.
                                                value = tb.ComboBox.SelectedItem != null ? (tb.ComboBox.SelectedItem as Party).Id.ToString() : "";
                                            }
                                            childNode["Value"].InnerText = value;
                                            break;
                                        }
                                        else if (type == typeof(LorraniaDatePicker))
                                        {
                                            LorraniaDatePicker tb = sp.Children[1] as LorraniaDatePicker;
                                            if (!tb.Tag.Equals(childNode["Name"].InnerText))
                                                continue;
                                            // Dates are written with ToShortDateString, which
                                            // follows the current culture, and are read back in
                                            // SetupGUI with DateTime.TryParse.
                                            childNode["Value"].InnerText = tb.Value.HasValue ? tb.Value.Value.ToShortDateString() : "";
                                            break;
                                        }
                                    }
                                }
                            }
                        }

                        // ParamXML is replaced only when the whole pass succeeds. Any exception is
                        // swallowed, leaving the previous ParamXML unchanged.
                        UserStartupWidget.ParamXML = xmldocument.InnerXml;
                    }
                    catch
                    { }
                }
            }
        }

        /// <summary>
        /// Handles changes to the date range combo box built in SetupGUI.
        /// </summary>
        private void dateRangeComboBox_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            // Suppressed while SetupGUI is filling the combo box.
            if (IsProcessing)
                return;

            // Saving before rebuilding keeps the values typed into other rows, and writes the new
            // range type into the XML that SetupGUI reads. For example, choosing USERDEFINED makes
            // the rebuild add the #FROMDATE and #TODATE pickers. Rebuilding first would lose those
            // edits and still use the old type.
            SaveDataToXML();
            SetupGUI();
        }
        #endregion
        #endregion
    }
}
