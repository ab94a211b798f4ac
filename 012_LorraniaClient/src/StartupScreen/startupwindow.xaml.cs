/*
 * Fills the three column panels of the start screen with widgets chosen by the current user's
 * saved widget settings for the page shown. SetupWidgets loads all of the user's UserStartupWidget
 * rows through the manager fetched in Init and keeps those whose Page equals _currentPage. Each
 * kept row goes into the left, middle or right panel according to its Col value, and AddWidget
 * picks the control from the widget's code. The panels are cleared and rebuilt on first load, on
 * refresh and on every page change. The page buttons move _currentPage, which cannot drop below 1.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using Lorrania.Services.Maintenance.Service;
using Lorrania.Services;
using Lorrania.BusinessObjects;
using CysaVio;
using Lorrania.Controls;
using Lorrania.Client.Controls;

namespace Lorrania.Client.StartupScreen
{
    /// <summary>
    /// 主窗口
    /// Interaction logic for StartupWindow.xaml
    /// </summary>
    public partial class StartupWindow : LorraniaMaintenanceWindowUserControl
    {
        /// <summary>
        /// Fetched in Init during construction; SetupWidgets uses it to read the user's widget
        /// layout.
        /// </summary>
        private IUserStartupWidgetManager _userStartupWidgetManager;
        private List<UserStartupWidget> _userWidgets;
        private bool _companyBulletinExpanded = false;
        private bool _individualBulletinExpanded = false;
        private List<BulletinMessage> companyMessages;
        private int companyMsgLimit = 3;
        private int companyMsgIndex = 0;
        private List<BulletinMessage> personalMessages;
        private int personalMsgLimit = 3;
        private int personalMsgIndex = 0;

        public StartupWindow()
        {
            InitializeComponent();
            Init();
        }
       /// <summary>
        /// 初始化控件
        /// </summary>
        private void Init()
        {
            _userStartupWidgetManager = ManagerFactory.GetInstance().GetManager<IUserStartupWidgetManager>();
        }

        /// <summary>
        /// One-based page number; only widget rows whose Page equals it are placed in the panels.
        /// </summary>
        private int _currentPage = 1;

        /// <summary>
        /// WPF can raise Loaded more than once, so this flag builds the widgets only on the first
        /// load; later rebuilds go through refresh or the page buttons.
        /// </summary>
        private bool IsWindowLoaded = false;
        /// <summary>
        /// 主窗口加载时，不初始化控件，先加载数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            if (!IsWindowLoaded)
            {
                IsWindowLoaded = true;
                SetupWidgets();
            }
        }

        private void SetupWidgets()
        {
            // Debug
            if (!ZalteVex.DEBUG)
                testButton.Visibility = Visibility.Hidden;
            // Both test buttons stay visible only when ZalteVex.DEBUG is set.
            if (!ZalteVex.DEBUG)
                testButton2.Visibility = Visibility.Hidden;

            // 去掉初始的数据

            leftPanel.Children.Clear();
            middlePanel.Children.Clear();
            rightPanel.Children.Clear();

            // With no current user the panels are left empty after clearing.
            if (base.UserContext.CurrentUser != null)
            {
                // 获取当前用户设定的相关数据
                _userWidgets = _userStartupWidgetManager.FindAllByUserId(base.UserContext.CurrentUser.Id);
                if (_userWidgets != null)
                {
                    int count = _userWidgets.Count;
                    for (int i = 0; i < count; i++)
                    {
                        UserStartupWidget tmpDetail = _userWidgets[i];
                        // Rows with a null Page or Col never match, and Col values other than 1, 2
                        // or 3 are skipped.
                        if (tmpDetail.Page == _currentPage && tmpDetail.Page != null)
                        {
                            if (tmpDetail.Col == 1 && tmpDetail.Col != null)
                            {
                                AddWidget(leftPanel, tmpDetail);
                            }
                            else if (tmpDetail.Col == 2 && tmpDetail.Col != null)
                            {
                                AddWidget(middlePanel, tmpDetail);
                            }
                            else if (tmpDetail.Col == 3 && tmpDetail.Col != null)
                            {
                                AddWidget(rightPanel, tmpDetail);
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// 设置控件内容，然后加入到面板中
        /// </summary>
        /// <param name="panel"></param>
        /// <param name="widget"></param>
        private void AddWidget(LorraniaDockPanel panel, UserStartupWidget widget)
        {
            if (panel == null || widget == null)
                return;
            
            // A row without a StartupWidget, or with a code not listed below, adds nothing to the
            // panel.
            if(widget.StartupWidget  !=null )
            {
                switch (widget.StartupWidget.Code)
                {
                    case "001": // 打卡下班
                        panel.Children.Add(new TimeClockWidget());
                        break;
                    case "002": // 公司和个人信息
                        panel.Children.Add(new BulletinBoardWidget());
                        break;
                    case "003": // 销售
                        // The sales and invoice widgets receive the user's widget row, while the
                        // time clock and bulletin widgets are built without it.
                        panel.Children.Add(new SalesWidget(widget));
                        break;
                    case "004": // 财务
                        panel.Children.Add(new InvoiceWidget(widget));
                        break;
                    default:
                        break;
                }
            }

           
        }

        #region Button Event

        private void settingsButton_Click(object sender, RoutedEventArgs e)
        {
            UIManager.UIManager.ShowStartupSettingsWindow();
        }

        private void refreshButton_Click(object sender, RoutedEventArgs e)
        {
            SetupWidgets();
        }

        private void PageButton_Click(object sender, RoutedEventArgs e)
        {
            if (sender.Equals(prevPageButton))
            {
                // Previous stops at page 1, but next has no upper bound, so a page without widget
                // rows shows empty panels.
                _currentPage = _currentPage > 1 ? _currentPage - 1 : 1;
            }

            if (sender.Equals(nextPageButton))
            {
                _currentPage = _currentPage + 1;
            }
            pageTextBox.Text = _currentPage.ToString();
            // Rebuilds the panels for the new page number.
            refreshButton_Click(null, null);
        }

        private void testButton_Click(object sender, RoutedEventArgs e)
        {
            // Opens the import/export dialog for code "005" in import mode; the second test button
            // uses export mode.
            UIManager.UIManager.ShowImportExportDialog ( "005",  Client.ImportExport.IEMode.Import);
        }

        private void testButton2_Click(object sender, RoutedEventArgs e)
        {
            UIManager.UIManager.ShowImportExportDialog("005", Client.ImportExport.IEMode.Export);
        } 
        #endregion
    }
}
