using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using DevComponents.WpfDock;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.Enums;
using Lorrania.BusinessObjects.Utilities;
using Lorrania.Client.AddressDirectory;
using Lorrania.Client.AddWorkOrder;
using Lorrania.Client.CommonDialogs;
using Lorrania.Client.CreateWindows;
using Lorrania.Client.CustomerSummary;
using Lorrania.Client.Documents;
using Lorrania.Client.ImportExport;
using Lorrania.Client.ItemKit;
using Lorrania.Client.ItemSerialNumberDirectory;
using Lorrania.Client.QuickAdd;
using Lorrania.Client.Report;
using Lorrania.Client.Search;
using Lorrania.Client.Security;
using Lorrania.Client.StartupScreen;
using Lorrania.Client.TrainingHelper;
using Lorrania.Client.Util;
using Lorrania.Controls;
using Lorrania.Controls.LorraniaMessageBox;
using Lorrania.Client.Calendar;
using Lorrania.Resources;
using System.Windows.Media.Imaging;
using System.IO;
using Lorrania.Client.InventoryControls;
using Lorrania.Client.Metamation;
using Lorrania.Client.QualityControls;

namespace Lorrania.Client.UIManager
{
    /// <summary>
    /// Class for managing user interface.
    /// </summary>
    public class UIManager
    {
        #region Resource Dictionary

        private static ResourceDictionary _resourceDictionary = null;

        /// <summary>
        /// Gets or sets the current resource dictionary.
        /// </summary>
        public static ResourceDictionary CurrentResourceDictionary
        {
            get
            {
                return _resourceDictionary;
            }
            set { _resourceDictionary = value; }
        }

        #endregion

        #region User

        private static LorraniaUserContext _userContext = new LorraniaUserContext();

        /// <summary>
        /// Gets or sets the current user.
        /// </summary>
        /// <value>The current user.</value>
        public static LorraniaUserContext CurrentUserContext
        {
            get { return _userContext; }
            set { _userContext = value; }
        }

        #endregion

        #region Start up

        private static LorraniaRibbonWindow _mainWindow = null;

        /// <summary>
        /// Gets or sets the main window.
        /// </summary>
        /// <value>The main window.</value>
        public static LorraniaRibbonWindow MainWindow
        {
            get { return _mainWindow; }
            set { _mainWindow = value; }
        }

        private static LorraniaDockWindowGroup _dockWindowGroup = null;

        /// <summary>
        /// Gets or sets the main window dock window group.
        /// </summary>
        /// <value>The dock window group.</value>
        public static LorraniaDockWindowGroup DockWindowGroup
        {
            get { return _dockWindowGroup; }
            set { _dockWindowGroup = value; }
        }

        private static LorraniaDockWindowGroup _rightTopDockWindowGroup = null;

        /// <summary>
        /// Gets or sets the right top dock window group.
        /// </summary>
        /// <value>The right top dock window group.</value>
        public static LorraniaDockWindowGroup RightTopDockWindowGroup
        {
            get { return _rightTopDockWindowGroup; }
            set { _rightTopDockWindowGroup = value; }
        }

        #endregion

        #region Show Form

        /// <summary>
        /// select the window from the dockwindowgroup based on window title
        /// </summary>
        /// <param name="title"></param>
        /// <returns></returns>
        public static bool SelectWindow(string title)
        {
            foreach (LorraniaDockWindow mdw in UIManager.DockWindowGroup.Items)
            {
                if (mdw.Header.Equals(title) && mdw.Visibility == Visibility.Visible)
                {
                    mdw.IsSelected = true;
                    return true;
                }
            }

            return false;
        }

        #region ActivityLog

        /// <summary>
        /// Shows the activity log edit dialog.
        /// </summary>
        /// <param name="activityLog">The activity log.</param>
        /// <returns>The created/edited ActivityLog.</returns>
        public static ActivityLog ShowActivityLogEditDialog(ActivityLog activityLog)
        {
            ActivityLog result = null;

            string showUserControlTitle = LorraniaGUILanguage.GetGUIText("ActivityLogEdit", "Title");

            return result;
        }

        #endregion

        #region Address

        /// <summary>
        /// Shows the address maintenance dialog.
        /// </summary>
        /// <param name="currentAddress">The current address.</param>
        /// <returns>The created/edited address.</returns>
        public static Address ShowAddressMaintenanceDialog(Address currentAddress)
        {
            Address result = null;
            string showUserControlTitle = LorraniaGUILanguage.GetGUIText("AddressMaintenance", "Title"); ;
            AddressMaintenance showUserControl = new AddressMaintenance(currentAddress);
            UIManager.ShowDialog(showUserControlTitle, showUserControl, 925, 400);

            if (showUserControl.DialogResult == System.Windows.Forms.DialogResult.OK)
            {
                result = showUserControl.ReturnData as Address;
            }

            return result;
        }

         #endregion

        #region About

        /// <summary>
        /// Shows the about dialog.
        /// </summary>
        /// <param name="autoClose">if set to <c>true</c> [auto close].</param>
         public static void ShowAboutDialog(bool autoClose, string version, string customer)
        {
            string showUserControlTitle = LorraniaGUILanguage.GetGUIText("Common", "About");
            AboutWindowUserControl showUserControl = new AboutWindowUserControl(autoClose, version, customer);
            showUserControl.UserContext = UIManager.CurrentUserContext;
            UIManager.ShowDialog(showUserControlTitle, showUserControl, 320, 200, ResizeMode.NoResize);
        }

        #endregion

        #region Calendar

        /// <summary>
        /// Shows the get calendar name dialog.
        /// </summary>
        /// <returns>Calendar Name string.</returns>
        public static string ShowGetCalendarNameDialog()
        {
            string result = string.Empty;
            string showUserControlTitle = LorraniaGUILanguage.GetGUIText("SaveCalendarName", "Title");
            GetCalendarName showUserControl = new GetCalendarName();
            UIManager.ShowDialog(showUserControlTitle, showUserControl, 335, 110);

            if (showUserControl.DialogResult == System.Windows.Forms.DialogResult.OK)
            {
                result = showUserControl.ReturnData;
            }

            return result;
        }

        #endregion

        #region ChangePassword

        /// <summary>
        /// Shows the change password dialog.
        /// </summary>
        public static void ShowChangePasswordDialog(User currentUser)
        {
            string showUserControlTitle = LorraniaGUILanguage.GetGUIText("ChangePassword", "Title");
            ChangePassword showUserControl = new ChangePassword(currentUser);
            UIManager.ShowDialog(showUserControlTitle, showUserControl, 200, 150);
        }

        #endregion 

        #region Close

        public static void CloseApplication()
        {
            System.Windows.Forms.Application.Exit();
        }

        #endregion

        #region Dock Window

        /// <summary>
        /// Shows the dock window.
        /// </summary>
        /// <param name="showUserControlTitle">Title of the show user control.</param>
        /// <param name="showUserControl">The show user control.</param>
        public static LorraniaDockWindow ShowDockWindow(string showUserControlTitle, LorraniaUserControl showUserControl)
        {
            LorraniaDebug.StartWatch(1, "Open " + showUserControlTitle);

            LorraniaDockWindow showWindow = new LorraniaDockWindow();
            UIManager.DockWindowGroup.Items.Add(showWindow);
            showWindow.Header = showUserControlTitle;
            showWindow.Content = showUserControl;

            if(showUserControl != null)
            {
                showUserControl.ControlTitle = showUserControlTitle;
                showUserControl.Initialize();
            }

            if (showWindow.IsClosed)
            {
                UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("Common", "CannotAccessDialogMessage"));
            }
            else
            {
                showWindow.IsSelected = true;
                showWindow.FocusContent();

                if (UIManager.DockWindowGroup.Visibility == Visibility.Collapsed)
                {
                    UIManager.DockWindowGroup.Visibility = Visibility.Visible;
                }
                LorraniaSplitPanel splitPanel = UIManager.DockWindowGroup.Parent as LorraniaSplitPanel;
                if (splitPanel != null && splitPanel.Visibility == Visibility.Collapsed)
                {
                    splitPanel.Visibility = Visibility.Visible;
                }

                SplitPanel notDetailSplitpanel = UIManager.DockWindowGroup.Parent as SplitPanel;
                if (notDetailSplitpanel != null)
                {
                    if (notDetailSplitpanel.Visibility == Visibility.Collapsed)
                    {
                        notDetailSplitpanel.Visibility = Visibility.Visible;
                    }
                    LorraniaSplitPanel notDetailLorraniaSplitPanel = notDetailSplitpanel.Parent as LorraniaSplitPanel;
                    if (notDetailLorraniaSplitPanel != null)
                    {
                        if (notDetailLorraniaSplitPanel.Visibility == Visibility.Collapsed)
                        {
                            notDetailLorraniaSplitPanel.Visibility = Visibility.Visible;
                        }
                    }

                }
            }

            LorraniaDebug.StopWatch(1, "Open " + showUserControlTitle);
            return showWindow;
        }

          #region RightTopDockWindow

        /// <summary>
        /// Shows the right top window.
        /// </summary>
        /// <param name="showUserControlTitle">Title of the show user control.</param>
        /// <param name="showUserControl">The show user control.</param>
        public static LorraniaDockWindow ShowRightTopDockWindow(string showUserControlTitle, LorraniaUserControl showUserControl)
        {
            LorraniaDockWindow showWindow;
            showWindow = showWindow = new LorraniaDockWindow();
            showWindow.Header = showUserControlTitle;
            bool isnew = true;
            foreach (LorraniaDockWindow window in UIManager.RightTopDockWindowGroup.Items)
            {
                if (window.Header.Equals(showWindow.Header))
                {
                    isnew = false;
                    showWindow = window;
                    break;
                }
            }

            if (isnew)
            {
                UIManager.RightTopDockWindowGroup.Items.Add(showWindow);
                showWindow.Content = showUserControl;
            }

            if (showUserControl != null)
            {
                showUserControl.ControlTitle = showUserControlTitle;
                showUserControl.Initialize();
            }

            showWindow.IsSelected = true;
            showWindow.FocusContent();

            if (UIManager.RightTopDockWindowGroup.Visibility == Visibility.Collapsed)
            {
                UIManager.RightTopDockWindowGroup.Visibility = Visibility.Visible;
            }
            LorraniaSplitPanel notDetailSplitpanel = UIManager.RightTopDockWindowGroup.Parent as LorraniaSplitPanel;
            if (notDetailSplitpanel != null)
            {
                if (notDetailSplitpanel.Visibility == Visibility.Collapsed)
                {
                    notDetailSplitpanel.Visibility = Visibility.Visible;
                }
            }

            return showWindow;
        }

        #endregion

        private static LorraniaRibbonWindow GetParentWindow(UIElement element)
        {
            LorraniaRibbonWindow window = element as LorraniaRibbonWindow;
            while (window == null && element != null)
            {
                element = System.Windows.Media.VisualTreeHelper.GetParent(element) as UIElement;
                window = element as LorraniaRibbonWindow;
            }
            return window;
        }

        #endregion

        #region Window

        /// <summary>
        /// Create a window and returns it.
        /// </summary>
        /// <param name="userControl"></param>
        /// <param name="Title"></param>
        /// <param name="width"></param>
        /// <param name="height"></param>
        /// <returns></returns>
        public static LorraniaWindow WindowCreate(LorraniaUserControl userControl, string Title, double width, double height)
        {
            return WindowCreate(userControl, Title, width, height, ResizeMode.CanResize, WindowStyle.ThreeDBorderWindow, SizeToContent.Manual);
        }

        /// <summary>
        /// Create a window and returns it.
        /// </summary>
        /// <param name="userControl"></param>
        /// <param name="title"></param>
        /// <returns></returns>
        public static LorraniaWindow WindowCreate(LorraniaUserControl userControl, string title)
        {
            return WindowCreate(userControl, title, 0, 0, ResizeMode.NoResize, WindowStyle.ThreeDBorderWindow, SizeToContent.WidthAndHeight);
        }

        /// <summary>
        /// Create a window and returns it.
        /// </summary>
        /// <param name="userControl"></param>
        /// <param name="Title"></param>
        /// <param name="width"></param>
        /// <param name="height"></param>
        /// <param name="resizeMode"></param>
        /// <param name="windowStyle"></param>
        /// <param name="sizeToContent"></param>
        /// <returns></returns>
        public static LorraniaWindow WindowCreate(LorraniaUserControl userControl, string Title, double width, double height, ResizeMode resizeMode, WindowStyle windowStyle, SizeToContent sizeToContent)
        {
            LorraniaWindow window = new LorraniaWindow();
            window.Title = Title;
            window.Content = userControl;

            window.WindowStartupLocation = WindowStartupLocation.CenterScreen;

            window.Height = height;
            window.Width = width;

            Uri uri = new Uri(@"pack://application:,,,/Lorrania.Resources;Component/Images/logo.png");
            window.Icon = BitmapFrame.Create(uri);


            window.SizeToContent = sizeToContent;
            window.ResizeMode = resizeMode;
            window.WindowStartupLocation = WindowStartupLocation.CenterScreen;
            window.WindowStyle = windowStyle;
            userControl.Initialize();
            return window;
        }

        #endregion

        #region Dialog

        #region ShowDialog

        /// <summary>
        /// Shows the dialog.
        /// </summary>
        /// <param name="showUserControlTitle">Title of the show user control.</param>
        /// <param name="showUserControl">The show user control.</param>
        /// <param name="width">The width.</param>
        /// <param name="height">The height.</param>
        public static void ShowResizeDialog(string showUserControlTitle, LorraniaUserControl showUserControl, int width, int height)
        {
            ShowDialog(showUserControlTitle, showUserControl, width, height, ResizeMode.CanResizeWithGrip);
        }

        /// <summary>
        /// Shows the dialog.
        /// </summary>
        /// <param name="showUserControlTitle">Title of the show user control.</param>
        /// <param name="showUserControl">The show user control.</param>
        /// <param name="width">The width.</param>
        /// <param name="height">The height.</param>
        public static void ShowDialog(string showUserControlTitle, LorraniaUserControl showUserControl, int width, int height)
        {
            ShowDialog(showUserControlTitle, showUserControl, width, height, ResizeMode.NoResize);
        }

        /// <summary>
        /// Shows the dialog.
        /// </summary>
        /// <param name="showUserControlTitle">Title of the show user control.</param>
        /// <param name="showUserControl">The show user control.</param>
        /// <param name="width">The width.</param>
        /// <param name="height">The height.</param>
        /// <param name="resizeMode">ResizeMode</param>
        public static void ShowDialog(string showUserControlTitle, LorraniaUserControl showUserControl, int width, int height, ResizeMode resizeMode)
        {
            LorraniaDebug.StartWatch(1, "Open Dialog " + showUserControlTitle);
            LorraniaWindow childWindow = new LorraniaWindow();

            if (UIManager.DockWindowGroup != null)
                {
                childWindow.Owner = GetParentWindow(UIManager.DockWindowGroup.SelectedDockWindow);
            }
            else
            {
                childWindow.Owner = UIManager.MainWindow;
            }

            childWindow.Title = showUserControlTitle;
            childWindow.WindowStyle = WindowStyle.ToolWindow;

            childWindow.ResizeMode = resizeMode;

            if (childWindow.Owner != null)
            {
                childWindow.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            }
            else
            {
                childWindow.WindowStartupLocation = WindowStartupLocation.CenterScreen;
            }

            childWindow.Width = width;
            childWindow.Height = height;
            childWindow.Content = showUserControl;

            if(showUserControl != null)
            {
                if (showUserControl.GetType() == typeof(Logon) ||
                    showUserControl.GetType() == typeof(CompanyInfoSetupPopup) ||
                    showUserControl.GetType() == typeof(ChooseConnectionSetup))
                {
                    childWindow.Topmost = true;
                }

                showUserControl.Initialize();
            }

            if (!childWindow.IsClosed)
            {
                childWindow.ShowDialog();
            }

            childWindow.Content = null;
        }

        #endregion

        #endregion

        #region Page

        /// <summary>
        /// Shows the page.
        /// </summary>
        /// <param name="navigationService">The navigation service.</param>
        /// <param name="showUserControlTitle">Title of the show user control.</param>
        /// <param name="showUserControl">The show user control.</param>
        public static void ShowPage(NavigationService navigationService, string showUserControlTitle, LorraniaUserControl showUserControl)
        {
            ShowPage(navigationService, showUserControlTitle, showUserControl, -1, -1);
        }

        /// <summary>
        /// Shows the page.
        /// </summary>
        /// <param name="navigationService">The navigation service.</param>
        /// <param name="showUserControlTitle">Title of the show user control.</param>
        /// <param name="showUserControl">The show user control.</param>
        /// <param name="width">The width.</param>
        /// <param name="height">The height.</param>
        public static void ShowPage(NavigationService navigationService, string showUserControlTitle,
            LorraniaUserControl showUserControl, int width, int height)
        {
            LorraniaPage showPage = new LorraniaPage();
            showPage.Title = showUserControlTitle;

            if (width > 0 && height > 0)
            {
                showPage.Width = width;
                showPage.Height = height;
            }

            showPage.Content = showUserControl;

            if(showUserControl != null)
            {
                showUserControl.ControlTitle = showUserControlTitle;
                showUserControl.Initialize();
            }

            navigationService.Navigate(showPage);
        }

        #endregion

        #region MessageBox

        /// <summary>
        /// Shows the error message box.
        /// <param name="message">message</param>
        /// </summary>
        public static void ShowErrorMessageBox(string message)
        {
            string caption = LorraniaGUILanguage.GetGUIText("Common", "ErrorDialogTitle");
            MessageBox.Show(message, caption, MessageBoxButton.OK, MessageBoxImage.Error);
        }

        /// <summary>
        /// Shows the warning message box.
        /// <param name="message">message</param>
        /// </summary>
        public static void ShowWarningMessageBox(string message)
        {
            string caption = LorraniaGUILanguage.GetGUIText("Common", "WarningDialogTitle");
            MessageBox.Show(message, caption, MessageBoxButton.OK, MessageBoxImage.Warning);
        }

        /// <summary>
        /// Shows the information message box.
        /// <param name="message">message</param>
        /// </summary>
        public static void ShowInformationMessageBox(string message)
        {
            string caption = LorraniaGUILanguage.GetGUIText("Common", "NoDataDialogTitle");
            MessageBox.Show(message, caption, MessageBoxButton.OK, MessageBoxImage.Information);
        }

        /// <summary>
        /// Shows the confirmation message box.
        /// <param name="message">message</param>
        /// </summary>
        public static bool ShowConfirmationMessageBox(string message)
        {
            string caption = LorraniaGUILanguage.GetGUIText("Common", "ConfirmationDialogTitle");
            return (MessageBox.Show(message, caption, MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes);
        }

        /// <summary>
        /// Shows the delete confirmation message box.
        /// </summary>
        /// <returns></returns>
        public static bool ShowDeleteConfirmationMessageBox()
        {
            return ShowConfirmationMessageBox(LorraniaGUILanguage.GetGUIText("Common", "DeleteConfirmationDialogMessage"));
        }

        /// <summary>
        /// Shows the confirmation input message box.
        /// <param name="description">description</param>
        /// </summary>
        public static bool? ShowConfirmationInputMessageBox(string description)
        {
            ConfirmationMessageBox dialog = new ConfirmationMessageBox(description);
            dialog.WindowStartupLocation = WindowStartupLocation.CenterScreen;
            return dialog.ShowDialog();
        }

        /// <summary>
        /// Shows the prompt message box.
        /// <param name="message">message</param>
        /// </summary>
        public static void ShowPromptMessageBox(string message)
        {
            string caption = LorraniaGUILanguage.GetGUIText("Common", "PromptDialogTitle");
            MessageBox.Show(message, caption, MessageBoxButton.OK, MessageBoxImage.Information);
        }

        /// <summary>
        /// Shows the text editor popup.
        /// </summary>
        /// <param name="strInput">The STR input.</param>
        /// <returns></returns>
        public static string ShowTextEditorPopup(string strInput)
        {
            string showUserControlTitle = LorraniaGUILanguage.GetGUIText("TextEditorPopup", "Title");
            TextEditorPopup showUserControl = new TextEditorPopup(strInput);
            UIManager.ShowDialog(showUserControlTitle, showUserControl, 650, 450);

            return showUserControl.ret;
        }

        /// <summary>
        /// Shows the comment editor popup.
        /// </summary>
        /// <param name="commentTypeCode">The comment type code.</param>
        /// <param name="strInput">The STR input.</param>
        /// <returns></returns>
        public static string ShowCommentEditorPopup(string commentTypeCode, string strInput)
        {
            return ShowCommentEditorPopup(commentTypeCode, "", strInput);
        }

        public static string ShowCommentEditorPopup(string commentTypeCode, string filterById, string strInput)
        {
            string showUserControlTitle = LorraniaGUILanguage.GetGUIText("TextEditorPopup", "Title");
            CommentEditorPopup showUserControl = new CommentEditorPopup(commentTypeCode, filterById, strInput);
            UIManager.ShowDialog(showUserControlTitle, showUserControl, 645, 470);

            return showUserControl.ret;
        }

        public static void ShowCommentEditorAddPopup(Comment comment)
        {
            string showUserControlTitle = LorraniaGUILanguage.GetGUIText("TextEditorPopup", "Title");
            CommentEditorAddPopup showUserControl = new CommentEditorAddPopup(comment);
            UIManager.ShowDialog(showUserControlTitle, showUserControl, 400, 260);
        }

        /// <summary>
        /// Shows the comment editor add popup.
        /// </summary>
        /// <param name="setDefaultCommentType">Type of the set default comment.</param>
        /// <param name="strInput">The STR input.</param>
        public static void ShowCommentEditorAddPopup(CommentType setDefaultCommentType, string strInput)
        {
            string showUserControlTitle = LorraniaGUILanguage.GetGUIText("TextEditorPopup", "Title");
            CommentEditorAddPopup showUserControl = new CommentEditorAddPopup(setDefaultCommentType);
            UIManager.ShowDialog(showUserControlTitle, showUserControl, 400, 260);
        }

        /// <summary>
        /// Shows the error message.
        /// <param name="errorMessage">error messsage</param>
        /// </summary>
        public static void ShowErrorWindow(string errorMessage)
        {
            LorraniaMessageWindow.ShowErrorMessage(errorMessage);
        }

        /// <summary>
        /// Shows the success message.
        /// <param name="msg">success messsage</param>
        /// </summary>
        public static void ShowSuccessMessage(string msg)
        {
            LorraniaMessageWindow.ShowSuccessMessage(msg);

        }

        public static bool ShowSaveConfirmationMessage()
        {

            return ShowConfirmationMessageBox(LorraniaGUILanguage.GetGUIText("Common", "DataChangedSaveConfirmation"));
        }

        public static void ShowFailSaveMessageBox()
        {
            ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableToSaveDataMessage"));
        }

        public static void ShowFailDeleteMessageBox()
        {
            ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableToDeleteInUseData"));
        }

        public static void ShowSuccessSaveMessage()
        {
            ShowSuccessMessage(LorraniaGUILanguage.GetGUIText("Common", "SaveCompletedMessage"));
        }

        /// <summary>
        /// Shows the notify popup comment box popup.
        /// </summary>
        /// <param name="strInput">The STR input.</param>
        public static void ShowNotifyPopupCommentBoxPopup(string strInput)
        {
            string showUserControlTitle = LorraniaGUILanguage.GetGUIText("TextEditorPopup", "Title");
            NotifyPopupCommentBox showUserControl = new NotifyPopupCommentBox(strInput);
            UIManager.ShowDialog(showUserControlTitle, showUserControl, 645, 470);

        }

        #endregion

        #region Create Windows

        /// <summary>
        /// Shows the request for quote create sales order dialog.
        /// </summary>
        /// <param name="requestForQuote">The request for quote.</param>
        /// <returns>Sales Order</returns>
        public static SalesOrder ShowRequestForQuoteCreateSalesOrderDialog(RequestForQuote requestForQuote)
        {
            SalesOrder result = null;

            string showUserControlTitle = LorraniaGUILanguage.GetGUIText("RequestForQuoteCreateSalesOrder", "Title"); ;
            RequestForQuoteCreateSalesOrder showUserControl = new RequestForQuoteCreateSalesOrder(requestForQuote);
            UIManager.ShowResizeDialog(showUserControlTitle, showUserControl, 900, 650);

            if (showUserControl.DialogResult == System.Windows.Forms.DialogResult.OK)
            {
                result = showUserControl.ReturnData as SalesOrder;
            }

            return result;
        }

        /// <summary>
        /// Shows the sales order lot dialog.
        /// </summary>
        /// <param name="frqToSalesOrder">The frq to sales order.</param>
        /// <param name="priceIntegrityCheck">if set to <c>true</c> [price integrity check].</param>
        /// <returns></returns>
        public static RFQToSalesOrder ShowSalesOrderLotDialog(RFQToSalesOrder frqToSalesOrder, bool priceIntegrityCheck)
        {
            RFQToSalesOrder result = null;

            string showUserControlTitle = LorraniaGUILanguage.GetGUIText("RequestForQuoteCreateSalesOrder", "Title"); ;
            SalesOrderLot showUserControl = new SalesOrderLot(frqToSalesOrder, priceIntegrityCheck);
            UIManager.ShowDialog(showUserControlTitle, showUserControl, 390, 440);

            if (showUserControl.DialogResult == System.Windows.Forms.DialogResult.OK)
            {
                result = showUserControl.RFQToSalesOrder;
            }

            return result;
        }

        /// <summary>
        /// Shows the customer summary window.
        /// </summary>
        /// <param name="party">The party.</param>
        public static void ShowCustomerSummaryWindow(Party party)
        {
            string showUserControlTitle = LorraniaGUILanguage.GetGUIText("CustomerSummaryWindow", "Title"); ;
            CustomerSummaryWindow showUserControl = new CustomerSummaryWindow(party);
            UIManager.ShowDialog(showUserControlTitle, showUserControl, 635, 495);
        }

        /// <summary>
        /// Choose Connection setup for QB Checkout
        /// </summary>
        /// <returns></returns>
        public static MiscellaneousDictionary.ConnectionSetupEnum? ChooseConnectionSetupDialog()
        {
            string showUserControlTitle = LorraniaGUILanguage.GetGUIText("ChooseConnectionSetup", "Title");
            ChooseConnectionSetup showUserControl = new ChooseConnectionSetup();
            UIManager.ShowDialog(showUserControlTitle, showUserControl, 265, 95);

            return showUserControl.ReturnConnectionSetupEnum;
        }

        /// <summary>
        /// Shows the create pick list window.
        /// </summary>
        /// <param name="order">The order.</param>
        /// <returns></returns>
        public static PickListGroup ShowCreatePickListWindow(SalesOrder order)
        {
            PickListGroup result = null;

            string showUserControlTitle = LorraniaGUILanguage.GetGUIText("CreatePickListWindow", "Title"); ;
            CreatePickListWindow showUserControl = new CreatePickListWindow(order);
            UIManager.ShowDialog(showUserControlTitle, showUserControl, 690, 310);

            if (showUserControl.DialogResult == System.Windows.Forms.DialogResult.OK)
            {
                result = showUserControl.ReturnData as PickListGroup;
            }

            return result;
        }

        /// <summary>
        /// Shows the create PO from work order window.
        /// </summary>
        /// <returns>PO created from the window</returns>
        public static ObservableCollection<PurchaseOrderLine> ShowCreatePOFromWOWindow()
        {
            ObservableCollection<PurchaseOrderLine> result = null;

            string showUserControlTitle = LorraniaGUILanguage.GetGUIText("CreatePOFromWOWindow", "Title"); ;
            CreatePOFromWOWindow showUserControl = new CreatePOFromWOWindow();
            UIManager.ShowResizeDialog(showUserControlTitle, showUserControl, 820, 640);

            if (showUserControl.DialogResult == System.Windows.Forms.DialogResult.OK)
            {
                result = showUserControl.PurchaseOrderCollection;
            }

            return result;
        }

        /// <summary>
        /// Shows the create PO from work order window.
        /// </summary>
        /// <param name="vendor">The vendor.</param>
        /// <returns></returns>
        public static ObservableCollection<PurchaseOrderLine> ShowCreatePOFromWOWindow(Party vendor)
        {
            ObservableCollection<PurchaseOrderLine> result = null;

            string showUserControlTitle = LorraniaGUILanguage.GetGUIText("CreatePOFromWOWindow", "Title"); ;
            CreatePOFromWOWindow showUserControl = new CreatePOFromWOWindow(vendor);
            UIManager.ShowResizeDialog(showUserControlTitle, showUserControl, 820, 640);

            if (showUserControl.DialogResult == System.Windows.Forms.DialogResult.OK)
            {
                result = showUserControl.PurchaseOrderCollection;
            }

            return result;
        }

        /// <summary>
        /// Shows the create PO from work order window from POLine.
        /// </summary>
        /// <param name="line">The line.</param>
        public static void ShowCreatePOFromWOWindow(PurchaseOrderLine line)
        {
            string showUserControlTitle = LorraniaGUILanguage.GetGUIText("CreatePOFromWOWindow", "Title"); ;
            CreatePOFromWOWindow showUserControl = new CreatePOFromWOWindow(line);
            UIManager.ShowResizeDialog(showUserControlTitle, showUserControl, 820, 640);
        }

        /// <summary>
        /// Shows the create Purchase Order PORQ.
        /// </summary>
        /// <param name="request">The request.</param>
        public static void ShowCreatePOFromPORQWindow(List<PurchaseOrderRequest> request)
        {
            string showUserControlTitle = LorraniaGUILanguage.GetGUIText("CreatePOFromPORQ", "Title"); ;
            CreatePOFromPORQWindow showUserControl = new CreatePOFromPORQWindow(request);
            UIManager.ShowResizeDialog(showUserControlTitle, showUserControl, 820, 440);
        }

        #region Document

        /// <summary>
        /// Shows the document window.
        /// </summary>
        /// <param name="document">The document.</param>
        /// <param name="type">The type.</param>
        /// <returns></returns>
        public static Document ShowDocumentWindow(Document document, DocumentType type)
        {
            return ShowDocumentWindow(document, type, string.Empty);
        }

        /// <summary>
        /// Shows the document window.
        /// </summary>
        /// <param name="document">The document.</param>
        /// <param name="type">The type.</param>
        /// <param name="number">The number.</param>
        /// <returns></returns>
        public static Document ShowDocumentWindow(Document document, DocumentType type, string number)
        {
            Document result = null;

            string showUserControlTitle = LorraniaGUILanguage.GetGUIText("DocumentWindow", "Title"); ;
            DocumentWindow showUserControl = new DocumentWindow(document, type, number);
            UIManager.ShowResizeDialog(showUserControlTitle, showUserControl, 570, 390);

            if (showUserControl.DialogResult == System.Windows.Forms.DialogResult.OK)
            {
                result = showUserControl.Document;
            }

            return result;
        }

        /// <summary>
        /// Shows the pick document window.
        /// </summary>
        /// <param name="number">The number.</param>
        /// <param name="type">The type.</param>
        /// <returns></returns>
        public static List<Document> ShowPickDocumentWindow(string number, DocumentType type)
        {
            List<Document> result = null;

            string showUserControlTitle = LorraniaGUILanguage.GetGUIText("DocumentWindow", "Title"); ;
            PickDocumentWindow showUserControl = new PickDocumentWindow(number, type);
            UIManager.ShowResizeDialog(showUserControlTitle, showUserControl, 750, 400);

            if (showUserControl.DialogResult == System.Windows.Forms.DialogResult.OK)
            {
                result = showUserControl.PickDocumentList;
            }

            return result;
        }

        #endregion

        #endregion

        #region CommonDialogs

        /// <summary>
        /// Shows the download message.
        /// </summary>
        /// <param name="projectType">Parameter of type <see cref="int"/> containing the type of project based on the project coding index</param>
        public static void ShowDownloadLatestVersionDialog(int projectType)
        {
            string showUserControlTitle = LorraniaGUILanguage.GetGUIText("DownloadLatestVersionUserControl", "Title");
            DownloadLatestVersionUserControl showUserControl = new DownloadLatestVersionUserControl(projectType);
            showUserControl.UserContext = UIManager.CurrentUserContext;
            UIManager.ShowDialog(showUserControlTitle, showUserControl, 320, 220, ResizeMode.NoResize);
        }

        #endregion

        #region ImportExport

        /// <summary>
        /// Shows the import export dialog.
        /// </summary>
        /// <param name="mode">Import/export mode.</param>
        public static void ShowImportExportDialog(string importExportTypeCode, IEMode mode)
        {
            string showUserControlTitle = LorraniaGUILanguage.GetGUIText("ImportExport", "ImportTitle");
            if (mode == IEMode.Export)
            {
                showUserControlTitle = LorraniaGUILanguage.GetGUIText("ImportExport", "ExportTitle");
            }

            ImportExportDialogUserControl showUserControl = new ImportExportDialogUserControl(importExportTypeCode, mode);
            UIManager.ShowDialog(showUserControlTitle, showUserControl, (int)showUserControl.Width + 20, (int)showUserControl.Height + 50);
        }

        /// <summary>
        /// Shows the import confirm dialog.
        /// </summary>
        /// <param name="type">Import Export Type.</param>
        /// <param name="importData">Import data container.</param>
        public static void ShowImportConfirmDialog(ImportExportType type, List<Object> importData)
        {
            string strTitle = "Confirm Import Data";
            ImportConfirmDialogUserControl importConfirm = new ImportConfirmDialogUserControl(type, importData);
            ShowDialog(strTitle, importConfirm, (int)importConfirm.Width + 20, (int)importConfirm.Height + 50);
        }

        public static void ShowPartyExportDialog(List<Party> listToExport)
        {
            string showUserControlTitle = LorraniaGUILanguage.GetGUIText("ImportExport", "ImportTitle");
            QBSyncPODialogUserControl qbSyncPOConfirm = new QBSyncPODialogUserControl(listToExport);
            ShowDialog(showUserControlTitle, qbSyncPOConfirm, (int)qbSyncPOConfirm.Width + 20, (int)qbSyncPOConfirm.Height + 50);
        }
        #endregion

        #region InventoryControls

        /// <summary>
        /// Shows the inventory adjustment.
        /// </summary>
        /// <param name="inventoryParameter">The inventory parameter.</param>
        /// <param name="mode">The mode.</param>
        public static void ShowInventoryAdjustment(InventoryParameter inventoryParameter, Lorrania.BusinessObjects.Enums.FileMode mode)
        {
            string showUserControlTitle = LorraniaGUILanguage.GetGUIText("InventoryAdjustment", "Title");
            InventoryAdjustment showUserControl = new InventoryAdjustment(inventoryParameter, mode);
            UIManager.ShowResizeDialog(showUserControlTitle, showUserControl, 755, 705);
        }

        /// <summary>
        /// Shows the inventory location transfer.
        /// </summary>
        /// <param name="item">The item.</param>
        public static void ShowInventoryLocationTransfer(Item item)
        {
            string showUserControlTitle = LorraniaGUILanguage.GetGUIText("InventoryAdjustment", "Title");
            InventoryLocationTransfer showUserControl = new InventoryLocationTransfer(item);

            UIManager.ShowDialog(showUserControlTitle, showUserControl, 390, 360);
        }

        /// <summary>
        /// Shows the item inventory location add dialog.
        /// </summary>
        /// <param name="currentItem">The current item.</param>
        /// <returns>ItemInventoryLocation</returns>
        public static ItemInventoryLocation ShowItemInventoryLocationDialog(Item currentItem)
        {
            return ShowItemInventoryLocationDialog(currentItem, null, null);
        }

        public static ItemInventoryLocation ShowWorkOrderItemInventoryLocationDialog(Item currentItem, WorkOrder currentWorkOrder)
        {
            return ShowItemInventoryLocationDialog(currentItem, currentWorkOrder, null);
        }

        /// <summary>
        /// Shows the item inventory location maintenance dialog.
        /// </summary>
        /// <param name="currentItem">The current item.</param>
        /// <param name="currentItemInventoryLocation">The current item inventory location.</param>
        /// <returns>ItemInventoryLocation</returns>
        public static ItemInventoryLocation ShowItemInventoryLocationDialog(Item currentItem, 
            ItemInventoryLocation currentItemInventoryLocation)
        {
            return ShowItemInventoryLocationDialog(currentItem, null, currentItemInventoryLocation);
        }

        /// <summary>
        /// Shows the item inventory location dialog.
        /// </summary>
        /// <param name="currentItem">The current item.</param>
        /// <param name="currentWorkOrder">The current work order.</param>
        /// <param name="currentItemInventoryLocation">The current item inventory location.</param>
        /// <returns></returns>
        public static ItemInventoryLocation ShowItemInventoryLocationDialog(Item currentItem, WorkOrder currentWorkOrder,
            ItemInventoryLocation currentItemInventoryLocation)
        {
            ItemInventoryLocation result = null;
            string showUserControlTitle = LorraniaGUILanguage.GetGUIText("ItemInventoryLocationMaintenance", "Title");
            ItemInventoryLocationMaintenance showUserControl = new ItemInventoryLocationMaintenance(currentItem,
                currentWorkOrder, currentItemInventoryLocation);
            UIManager.ShowDialog(showUserControlTitle, showUserControl, 450, 420);

            if (showUserControl.DialogResult == System.Windows.Forms.DialogResult.OK)
            {
                result = showUserControl.ReturnData as ItemInventoryLocation;
            }

            return result;
        }

        /// <summary>
        /// Shows the item inventory transaction maintenance dialog.
        /// </summary>
        /// <param name="currentItemInventoryAdjustmentType">Type of the current item inventory adjustment.</param>
        /// <param name="currentItem">The current item.</param>
        /// <param name="currentLocation">The current location.</param>
        /// <returns>ItemInventoryAdjustment</returns>
        public static ItemInventoryTransaction ShowItemInventoryTransactionMaintenanceDialog(
            ItemInventoryTransactionType currentItemInventoryAdjustmentType, Item currentItem, Location currentLocation, ItemInventoryLocation itemInventoryLocation)
        {
            ItemInventoryTransaction result = null;

            string showUserControlTitle = string.Empty;

            if (currentItemInventoryAdjustmentType != null && currentItemInventoryAdjustmentType.Code == "012")
            {
                showUserControlTitle = LorraniaGUILanguage.GetGUIText("Common", "ReserveQuantity");
            }

            if (showUserControlTitle == string.Empty)
            {
                showUserControlTitle = LorraniaGUILanguage.GetGUIText("Common", "AdjustInventory");
            }

            ItemInventoryTransactionMaintenance showUserControl = new ItemInventoryTransactionMaintenance(
                currentItemInventoryAdjustmentType, currentItem, currentLocation, itemInventoryLocation);
            UIManager.ShowDialog(showUserControlTitle, showUserControl, 390, 255);

            if (showUserControl.DialogResult == System.Windows.Forms.DialogResult.OK)
            {
                result = showUserControl.ReturnData as ItemInventoryTransaction;
            }

            return result;
        }

        /// <summary>
        /// Shows the location quick add dialog.
        /// </summary>
        /// <param name="divisionId">The division id.</param>
        /// <returns>Location</returns>
        public static Location ShowLocationQuickAddDialog(int? divisionId = null)
        {
            Location result = null;

            string showUserControlTitle = LorraniaGUILanguage.GetGUIText("Common", "Title");
            LocationQuickAdd showUserControl = new LocationQuickAdd(divisionId);
            UIManager.ShowDialog(showUserControlTitle, showUserControl, 400, 170);

            if (showUserControl.DialogResult == System.Windows.Forms.DialogResult.OK)
            {
                result = showUserControl.ReturnData as Location;
            }

            return result;
        }

        /// <summary>
        /// Shows the location search dialog.
        /// </summary>
        /// <param name="searchValue">The search value.</param>
        /// <param name="location">The location.</param>
        public static void ShowLocationSearchDialog(ref string searchValue, ref Location location)
        {
            string showUserControlTitle = LorraniaGUILanguage.GetGUIText("ItemAdvanceSearch", "Title"); ;
            SearchLocation showUserControl = new SearchLocation(searchValue, location);

            UIManager.ShowDialog(showUserControlTitle, showUserControl, 700, 500);

            if(showUserControl.SelectedLocation != null)
            {
                location = showUserControl.SelectedLocation;
                    searchValue = showUserControl.SearchValue;
            }
        }

        #endregion

        #region Item

        /// <summary>
        /// Shows the item stock size quick add dialog.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <returns></returns>
        public static Item ShowItemStockSizeQuickAddDialog(Item item)
        {
            Item result = null;

            string showUserControlTitle = LorraniaGUILanguage.GetGUIText("ItemQuickAdd", "Title");
            ItemStockSizeAdd showUserControl = new ItemStockSizeAdd(item);
            UIManager.ShowDialog(showUserControlTitle, showUserControl, 480, 190);

            if (showUserControl.DialogResult == System.Windows.Forms.DialogResult.OK)
            {
                result = showUserControl.ReturnData as Item;
            }

            return result;
        }

        /// <summary>
        /// Shows the item quick add dialog.
        /// </summary>
        /// <param name="partNumber">The part number.</param>
        /// <param name="defaultPartyOnAdd">The default party on add.</param>
        /// <returns>Item</returns>
        public static Item ShowItemQuickAddDialog(string partNumber, Party defaultPartyOnAdd)
        {
            return ShowItemQuickAddDialog(partNumber, null, defaultPartyOnAdd);
        }

        /// <summary>
        /// Shows the item quick add dialog.
        /// </summary>
        /// <param name="partNumber">The part number.</param>
        /// <returns>Item</returns>
        public static Item ShowItemQuickAddDialog(string partNumber)
        {
            return ShowItemQuickAddDialog(partNumber, null, null);
        }

        /// <summary>
        /// Shows the item quick add dialog.
        /// </summary>
        /// <param name="partNumber">The part number.</param>
        /// <param name="itemType">Type of the item.</param>
        /// <returns>Item</returns>
        public static Item ShowItemQuickAddDialog(string partNumber, int? itemType, Party defaultPartyOnAdd)
        {
            Item result = null;

            string showUserControlTitle = LorraniaGUILanguage.GetGUIText("ItemQuickAdd", "Title");
            ItemQuickAdd showUserControl = new ItemQuickAdd(partNumber, itemType, defaultPartyOnAdd);
            UIManager.ShowDialog(showUserControlTitle, showUserControl, 730, 550);

            if (showUserControl.DialogResult == System.Windows.Forms.DialogResult.OK)
            {
                result = showUserControl.ReturnData as Item;
            }

            return result;
        }

        /// <summary>
        /// Shows the item catalog category maintenance dialog.
        /// </summary>
        /// <param name="currentItemCatalogCategory">The current item catalog category.</param>
        /// <returns>ItemCatalogCategory</returns>
        public static ItemCatalogCategory ShowItemCatalogCategoryMaintenanceDialog(
            ItemCatalogCategory currentItemCatalogCategory)
        {
            ItemCatalogCategory result = null;

            string showUserControlTitle = LorraniaGUILanguage.GetGUIText("ItemCatalogCategoryMaintenance", "Title");
            ItemCatalogCategoryMaintenance showUserControl = new ItemCatalogCategoryMaintenance(currentItemCatalogCategory);
            UIManager.ShowDialog(showUserControlTitle, showUserControl, 325, 130);

            if (showUserControl.DialogResult == System.Windows.Forms.DialogResult.OK)
            {
                result = showUserControl.ReturnData as ItemCatalogCategory;
            }

            return result;
        }


        #endregion

        #region ItemSerialNumberDirectory

        /// <summary>
        /// Shows the item serial number maintenance dialog.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <returns></returns>
        public static ItemSerialNumber ShowItemSerialNumberMaintenanceDialog(Item item)
        {
            ItemSerialNumber result = null;
            string showUserControlTitle = LorraniaGUILanguage.GetGUIText("ItemSerialNumberMaintenance", "Title"); ;
            ItemSerialNumberMaintenance showUserControl = new ItemSerialNumberMaintenance(item);
            UIManager.ShowDialog(showUserControlTitle, showUserControl, 720, 445);

            if (showUserControl.DialogResult == System.Windows.Forms.DialogResult.OK)
            {
                result = showUserControl.ReturnData as ItemSerialNumber;
            }

            return result;

        }

        /// <summary>
        /// Shows the item serial number maintenance dialog.
        /// </summary>
        /// <param name="itemSerialNumber">The item serial number.</param>
        /// <returns></returns>
        public static ItemSerialNumber ShowItemSerialNumberMaintenanceDialog(ItemSerialNumber itemSerialNumber)
        {
            ItemSerialNumber result = null;
            string showUserControlTitle = LorraniaGUILanguage.GetGUIText("ItemSerialNumberMaintenance", "Title"); ;
            ItemSerialNumberMaintenance showUserControl = new ItemSerialNumberMaintenance(itemSerialNumber);
            UIManager.ShowDialog(showUserControlTitle, showUserControl, 720, 445);

            if (showUserControl.DialogResult == System.Windows.Forms.DialogResult.OK)
            {
                result = showUserControl.ReturnData as ItemSerialNumber;
            }

            return result;

        }

        /// <summary>
        /// Shows the serial number add to inventory window.
        /// </summary>
        /// <param name="woCompletion">The wo completion.</param>
        /// <param name="workOrder">The work order.</param>
        /// <param name="lotNumber">The lot number.</param>
        /// <returns></returns>
        public static List<ItemSerialNumber> ShowSerialNumberAddToInventoryWindow(WorkOrderCompletion woCompletion, 
            WorkOrder workOrder, string lotNumber)
        {
            List<ItemSerialNumber> result = null;

            string showUserControlTitle = LorraniaGUILanguage.GetGUIText("AddSerialNumbersToInventoryWindow", "Title"); ;
            AddSerialNumbersToInventoryWindow showUserControl = new AddSerialNumbersToInventoryWindow(woCompletion, workOrder, lotNumber);
            UIManager.ShowDialog(showUserControlTitle, showUserControl, 720, 415);

            if (showUserControl.DialogResult == System.Windows.Forms.DialogResult.OK)
            {
                result = showUserControl.ItemSerialNumberList;
            }

            return result;
        }

        /// <summary>
        /// Shows the serial number selection window.
        /// </summary>
        /// <param name="invoiceLine">The invoice line.</param>
        /// <returns></returns>
        public static List<ItemSerialNumber> ShowSerialNumberSelectionWindow(InvoiceLine invoiceLine)
        {
            List<ItemSerialNumber> result = null;

            string showUserControlTitle = LorraniaGUILanguage.GetGUIText("AddSerialNumbersToInventoryWindow", "Title"); ;
            GetSerialNumbersFromInventoryWindow showUserControl = new GetSerialNumbersFromInventoryWindow(invoiceLine);
            UIManager.ShowDialog(showUserControlTitle, showUserControl, 720, 415);

            if (showUserControl.DialogResult == System.Windows.Forms.DialogResult.OK)
            {
                result = showUserControl.ItemSerialNumberList;
            }

            return result;
        }

        #endregion

        #region ItemKit

        /// <summary>
        /// Shows the modify kit window.
        /// </summary>
        /// <param name="kitInformation">The kit information.</param>
        /// <returns>KitInformation</returns>
        public static KitInformation ShowModifyKitWindow(KitInformation kitInformation, Lorrania.BusinessObjects.Enums.FileMode mode)
        {
            KitInformation result = null;

            string showUserControlTitle = LorraniaGUILanguage.GetGUIText("ModifyKit", "Title");
            ModifyKit showUserControl = new ModifyKit(kitInformation, mode);
            UIManager.ShowDialog(showUserControlTitle, showUserControl, 610, 495);

            if (showUserControl.DialogResult == System.Windows.Forms.DialogResult.OK)
            {
                result = showUserControl.KitInformation;
            }

            return result;
        }

        #endregion

        #region Login

        /// <summary>
        /// Shows the logon dialog.
        /// </summary>
        /// <param name="project">Parameter <see cref="int"/> containing the project type based on the coding index.</param>
        /// <returns>Returns the user context after logging in</returns>
        public static LorraniaUserContext ShowLogonDialog(int project)
        {
            LorraniaUserContext result = null;

            string showUserControlTitle = LorraniaGUILanguage.GetGUIText("Logon", "Title");
            Logon showUserControl = new Logon(project);
            UIManager.ShowDialog(showUserControlTitle, showUserControl, 430, 200, ResizeMode.NoResize);

            if (showUserControl.DialogResult == System.Windows.Forms.DialogResult.OK)
            {
                result = showUserControl.UserContext;
            }

            return result;
        }

        #endregion

        #region Party

        /// <summary>
        /// Shows the party quick add dialog.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="phonefax">The phonefax.</param>
        /// <returns>Party</returns>
        public static Party ShowPartyQuickAddDialog(string name, string phonefax)
        {
            return ShowPartyQuickAddDialog(name, phonefax, null);
        }

        /// <summary>
        /// Shows the party quick add dialog.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="phonefax">The phonefax.</param>
        /// <param name="partyType">Type of the party.</param>
        /// <returns>Party</returns>
        public static Party ShowPartyQuickAddDialog(string name, string phonefax, int? partyType)
        {
            Party result = null;

            string showUserControlTitle = LorraniaGUILanguage.GetGUIText("PartyQuickAdd", "Title");
            PartyQuickAdd showUserControl = new PartyQuickAdd(name, phonefax, partyType);
            UIManager.ShowDialog(showUserControlTitle, showUserControl, 705, 360);

            if (showUserControl.DialogResult == System.Windows.Forms.DialogResult.OK)
            {
                result = showUserControl.ReturnData as Party;
            }

            return result;
        }

        #endregion

        #region PORQ

        /// <summary>
        /// Shows the purchase item history dialog.
        /// </summary>
        /// <param name="item">The item.</param>
        public static void ShowPurchaseItemHistoryDialog(Item item)
        {
            string showUserControlTitle = LorraniaGUILanguage.GetGUIText("PurchaseItemHistorySearch", "Title"); ;
            PurchaseItemHistorySearch showUserControl = new PurchaseItemHistorySearch(item);
            UIManager.ShowDialog(showUserControlTitle, showUserControl, 700, 500);
        }

        /// <summary>
        /// Shows the purchase order advance search dialog.
        /// </summary>
        /// <param name="purchaseOrder">The purchase order.</param>
        public static void ShowPurchaseOrderAdvanceSearchDialog(ref PurchaseOrder purchaseOrder)
        {
            string showUserControlTitle = LorraniaGUILanguage.GetGUIText("PurchaseOrderAdvanceSearch", "Title"); ;
            PurchaseOrderAdvanceSearch showUserControl = new PurchaseOrderAdvanceSearch();
            UIManager.ShowDialog(showUserControlTitle, showUserControl, 700, 500);

            if (showUserControl.DialogResult == System.Windows.Forms.DialogResult.OK)
            {
                purchaseOrder = showUserControl.SelectedPurchaseOrder;
            }
        }

        #endregion

        #region QualityControlWindow

        /// <summary>
        /// shows the Quality Control Documentation Window
        /// </summary>
        /// <param name="item">The item.</param>
        /// <param name="division">The division.</param>
        /// <returns>Reference Item as Quality Control type</returns>
        public static QualityControl ShowQualityControlWindow(Item item, Division division)
        {
            QualityControl result = null;

            string showUserControlTitle = LorraniaGUILanguage.GetGUIText("Common", "QualityControl"); ;
            QualityControlWindow showUserControl = new QualityControlWindow(item, division);
            UIManager.ShowResizeDialog(showUserControlTitle, showUserControl, 930, 720);

            if (showUserControl.DialogResult == System.Windows.Forms.DialogResult.OK)
            {
                result = showUserControl.QualityControl;
            }

            return result;
        }

        /// <summary>
        /// shows the Quality Control Documentation Window
        /// </summary>
        /// <param name="qualityControl">The quality control.</param>
        /// <returns>Reference Item as Quality Control type</returns>
        public static QualityControl ShowQualityControlWindow(QualityControl qualityControl)
        {
            QualityControl result = null;

            string showUserControlTitle = LorraniaGUILanguage.GetGUIText("Common", "QualityControl"); ;
            QualityControlWindow showUserControl = new QualityControlWindow(qualityControl);
            UIManager.ShowResizeDialog(showUserControlTitle, showUserControl, 930, 720);

            if (showUserControl.DialogResult == System.Windows.Forms.DialogResult.OK)
            {
                result = showUserControl.QualityControl;
            }

            return result;
        }

        /// <summary>
        /// shows the Quality Control Documentation Window
        /// </summary>
        /// <param name="salesOrder">The sales order.</param>
        /// <param name="division">The division.</param>
        /// <returns>Reference Item as Quality Control type</returns>
        public static QualityControl ShowQualityControlWindow(SalesOrder salesOrder, Division division)
        {
            QualityControl result = null;

            string showUserControlTitle = LorraniaGUILanguage.GetGUIText("Common", "QualityControl"); ;
            QualityControlWindow showUserControl = new QualityControlWindow(salesOrder, division);
            UIManager.ShowResizeDialog(showUserControlTitle, showUserControl, 930, 720);

            if (showUserControl.DialogResult == System.Windows.Forms.DialogResult.OK)
            {
                result = showUserControl.QualityControl;
            }

            return result;
        }

        /// <summary>
        /// shows the Quality Control Documentation Window
        /// </summary>
        /// <param name="salesOrderLine">The sales order line.</param>
        /// <param name="division">The division.</param>
        /// <returns>Reference Item as Quality Control type</returns>
        public static QualityControl ShowQualityControlWindow(SalesOrderLine salesOrderLine, Division division)
        {
            QualityControl result = null;

            string showUserControlTitle = LorraniaGUILanguage.GetGUIText("Common", "QualityControl"); ;
            QualityControlWindow showUserControl = new QualityControlWindow(salesOrderLine, division);
            UIManager.ShowResizeDialog(showUserControlTitle, showUserControl, 930, 720);

            if (showUserControl.DialogResult == System.Windows.Forms.DialogResult.OK)
            {
                result = showUserControl.QualityControl;
            }

            return result;
        }

        /// <summary>
        /// shows the Quality Control Documentation Window
        /// </summary>
        /// <param name="PurchaseOrderReceiving">The purchased order receiving.</param>
        /// <param name="division">The division.</param>
        /// <returns>Reference Item as Quality Control type</returns>
        public static QualityControl ShowQualityControlWindow(PurchaseOrderReceiving PurchaseOrderReceiving, Division division)
        {
            QualityControl result = null;

            string showUserControlTitle = LorraniaGUILanguage.GetGUIText("Common", "QualityControl"); ;
            QualityControlWindow showUserControl = new QualityControlWindow(PurchaseOrderReceiving, division);
            UIManager.ShowResizeDialog(showUserControlTitle, showUserControl, 930, 720);

            if (showUserControl.DialogResult == System.Windows.Forms.DialogResult.OK)
            {
                result = showUserControl.QualityControl;
            }

            return result;
        }

        /// <summary>
        /// shows the Quality Control Documentation Window
        /// </summary>
        /// <param name="PurchaseOrderReceivingLine">The purchased order receiving line.</param>
        /// <param name="division">The division.</param>
        /// <returns>Reference Item as Quality Control type</returns>
        public static QualityControl ShowQualityControlWindow(PurchaseOrderReceivingLine PurchaseOrderReceivingLine, Division division)
        {
            QualityControl result = null;

            string showUserControlTitle = LorraniaGUILanguage.GetGUIText("Common", "QualityControl"); ;
            QualityControlWindow showUserControl = new QualityControlWindow(PurchaseOrderReceivingLine, division);
            UIManager.ShowResizeDialog(showUserControlTitle, showUserControl, 930, 720);

            if (showUserControl.DialogResult == System.Windows.Forms.DialogResult.OK)
            {
                result = showUserControl.QualityControl;
            }

            return result;
        }

        /// <summary>
        /// shows the Quality Control Documentation Window
        /// </summary>
        /// <param name="workOrder">The work order.</param>
        /// <param name="division">The division.</param>
        /// <returns>Reference Item as Quality Control type</returns>
        public static QualityControl ShowQualityControlWindow(WorkOrder workOrder, Division division)
        {
            QualityControl result = null;

            string showUserControlTitle = LorraniaGUILanguage.GetGUIText("Common", "QualityControl"); ;
            QualityControlWindow showUserControl = new QualityControlWindow(workOrder, division);
            UIManager.ShowResizeDialog(showUserControlTitle, showUserControl, 770, 820);

            if (showUserControl.DialogResult == System.Windows.Forms.DialogResult.OK)
            {
                result = showUserControl.QualityControl;
            }

            return result;
        }

        /// <summary>
        /// shows the Add Quality Control Window
        /// </summary>
        /// <param name="qcTypeEnum">The qc type enum.</param>
        /// <returns>QualityControl doc</returns>
        public static QualityControl ShowADDQualityControlWindow(QualityControlDictionary.QCTypeEnum qcTypeEnum)
        {
            string showUserControlTitle = LorraniaGUILanguage.GetGUIText("AddQualityControl", "Title"); ;
            AddQualityControl showUserControl = new AddQualityControl(qcTypeEnum);
            UIManager.ShowDialog(showUserControlTitle, showUserControl, 435, 435);
            if (showUserControl.DialogResult == System.Windows.Forms.DialogResult.OK)
            {
                return showUserControl.QualityControl;
            }
            else
            {
                return null;
            }

        }

        /// <summary>
        /// shows the Add Quality Control Window for edit purpose
        /// </summary>
        /// <param name="qc">The qc.</param>
        /// <param name="qcTypeEnum">The qc type enum.</param>
        /// <returns>QualityControl doc</returns>
        public static QualityControl ShowADDQualityControlWindow(QualityControl qc, QualityControlDictionary.QCTypeEnum qcTypeEnum)
        {
            string showUserControlTitle = LorraniaGUILanguage.GetGUIText("AddQualityControl", "Title"); ;
            AddQualityControl showUserControl = new AddQualityControl(qc, qcTypeEnum);
            UIManager.ShowDialog(showUserControlTitle, showUserControl, 435, 435);
            if (showUserControl.DialogResult == System.Windows.Forms.DialogResult.OK)
            {
                return showUserControl.QualityControl;
            }
            else
            {
                return null;
            }

        }

        /// <summary>
        /// shows the quality control report window
        /// </summary>
        public static void ShowQualityControlReport()
        {
            string showUserControlTitle = LorraniaGUILanguage.GetGUIText("Common", "QualityControlReport");
            QualityControlReport showUserControl = new QualityControlReport() ;
            UIManager.ShowDockWindow(showUserControlTitle, showUserControl);
        }

            #endregion

        #region Quote

        /// <summary>
        /// Shows the quote quick add dialog.
        /// </summary>
        /// <param name="parentItem">The parent item.</param>
        /// <returns>Quote</returns>
        public static Quote ShowQuoteQuickAddDialog(Item parentItem)
        {
            Quote result = null;

            string showUserControlTitle = LorraniaGUILanguage.GetGUIText("QuoteQuickAdd", "Title");
            QuoteQuickAdd showUserControl = new QuoteQuickAdd(parentItem, null, null);
            UIManager.ShowDialog(showUserControlTitle, showUserControl, 950, 450);

            if (showUserControl.DialogResult == System.Windows.Forms.DialogResult.OK)
            {
                result = showUserControl.ReturnData as Quote;
            }

            return result;
        }

        /// <summary>
        /// Shows the quote quick add dialog.
        /// </summary>
        /// <param name="parentItem">The parent item.</param>
        /// <param name="requestForQuoteLineQuantityList">The request for quote line quantity list.</param>
        /// <param name="customer">The customer.</param>
        /// <returns>Quote</returns>
        public static Quote ShowQuoteQuickAddDialog(Item parentItem, List<RequestForQuoteLineQuantity> requestForQuoteLineQuantityList, Party customer)
        {
            Quote result = null;

            string showUserControlTitle = LorraniaGUILanguage.GetGUIText("QuoteQuickAdd", "Title");
            QuoteQuickAdd showUserControl = new QuoteQuickAdd(parentItem, requestForQuoteLineQuantityList, customer);
            UIManager.ShowDialog(showUserControlTitle, showUserControl, 950, 450);

            if (showUserControl.DialogResult == System.Windows.Forms.DialogResult.OK)
            {
                result = showUserControl.ReturnData as Quote;
            }

            return result;
        }

        #endregion

        #region Report

        /// <summary>
        /// Shows the name maintenance dialog.
        /// </summary>
        /// <returns>Name string</returns>
        public static string ShowNameDialog()
        {
            string result = null;

            string showUserControlTitle = LorraniaGUILanguage.GetGUIText("NameMaintenance", "Title");
            NameMaintenance showUserControl = new NameMaintenance();
            UIManager.ShowDialog(showUserControlTitle, showUserControl, 340, 110);

            if (showUserControl.DialogResult == System.Windows.Forms.DialogResult.OK)
            {
                result = showUserControl.ReturnData;
            }

            return result;
        }

        /// <summary>
        /// Shows the print report option dialog.
        /// </summary>
        /// <param name="reportTypeCode">The report type code.</param>
        /// <param name="reportOutput">The report output.</param>
        /// <param name="reportAction">The report action.</param>
        /// <param name="useDefaultPrinter">if set to <c>true</c> [use default printer].</param>
        public static void ShowPrintReportOptionDialog(string reportTypeCode, ref ReportDivision reportDivision, ref Report.Report.ReportOutput reportOutput,
            ref Report.Report.ReportAction reportAction, ref bool useDefaultPrinter)
        {
            ShowPrintReportOptionDialog(reportTypeCode, ref reportDivision, ref reportOutput, ref reportAction, ref useDefaultPrinter, null);
        }

        public delegate LorraniaReport CreateReportDelegate(ReportDivision reportDivision);

        public static void ShowPrintReportOptionDialog(string reportTypeCode, ref ReportDivision reportDivision, ref Report.Report.ReportOutput reportOutput,
            ref Report.Report.ReportAction reportAction, ref bool useDefaultPrinter, CreateReportDelegate createReportDelegate)
        {
            string showUserControlTitle = LorraniaGUILanguage.GetGUIText("PrintReportOption", "Title");
            PrintReportOption showUserControl = new PrintReportOption(reportTypeCode, createReportDelegate);
            UIManager.ShowDialog(showUserControlTitle, showUserControl, 720, 610);

            if (showUserControl.CurrentReportDivision != null)
            {
                reportOutput = showUserControl.CurrentReportOutput;
                reportAction = showUserControl.CurrentReportAction;
                useDefaultPrinter = showUserControl.UseDefaultPrinter;
                reportDivision = showUserControl.CurrentReportDivision;
            }
        }


        /// <summary>
        /// Shows the report edit.
        /// </summary>
        /// <param name="currentReportDivision">The current report division.</param>
        /// <returns></returns>
        public static ReportDivision ShowReportEdit(ReportDivision currentReportDivision)
        {
            if (currentReportDivision.Master == true)
            {
                UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("ReportEdit", "CannotEditMasterReportMessage"));
                return null;
            }
            else
            {
                ReportDivision result = null;

                string showUserControlTitle = LorraniaGUILanguage.GetGUIText("ReportEdit", "Title");
                ReportEdit showUserControl = new ReportEdit(currentReportDivision, null);
                UIManager.ShowDialog(showUserControlTitle, showUserControl, 380, 165);
                if (showUserControl.DialogResult == System.Windows.Forms.DialogResult.OK)
                {
                    result = showUserControl.ReturnData as ReportDivision;
                }

                return result;
            }
        }

        /// <summary>
        /// shows a report edit dialog that contains more data on how to create the report
        /// </summary>
        /// <param name="currentReportDivision">The current report division.</param>
        /// <param name="createReportDelegate">delegate object or method pointer to be able to pass the information that will be used to create the report</param>
        /// <returns></returns>
        public static ReportDivision ShowReportEdit(ReportDivision currentReportDivision, CreateReportDelegate createReportDelegate)
        {
            if (currentReportDivision.Master == true)
            {
                UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("ReportEdit", "CannotEditMasterReportMessage"));
                return null;
            }
            else
            {
                ReportDivision result = null;

                string showUserControlTitle = LorraniaGUILanguage.GetGUIText("ReportEdit", "Title");
                ReportEdit showUserControl = new ReportEdit(currentReportDivision, createReportDelegate);
                UIManager.ShowDialog(showUserControlTitle, showUserControl, 380, 165);
                if (showUserControl.DialogResult == System.Windows.Forms.DialogResult.OK)
                {
                    result = showUserControl.ReturnData as ReportDivision;
                }

                return result;
            }
        }

        /// <summary>
        /// Shows the report assign user.
        /// </summary>
        /// <param name="currentReportDivision">The current report division.</param>
        public static void ShowReportAssignUser(ReportDivision currentReportDivision)
        {
            string showUserControlTitle = LorraniaGUILanguage.GetGUIText("ReportAssignUser", "Title");
            ReportAssignUser showUserControl = new ReportAssignUser(currentReportDivision);
            UIManager.ShowDialog(showUserControlTitle, showUserControl, 500, 430);
        }

        #endregion

        #region Search

        /// <summary>
        /// Shows the user advance search dialog.
        /// </summary>
        /// <param name="currentDepartment">The current department.</param>
        /// <param name="searchBy">The search by.</param>
        /// <param name="searchAt">The search at.</param>
        /// <param name="searchValue">The search value.</param>
        /// <param name="resultCollection">The result collection.</param>
        public static void ShowUserAdvanceSearchDialog(ref Department currentDepartment,
            ref int searchBy, ref int searchAt, ref string searchValue,
            ref ObservableCollection<User> resultCollection)
        {
            string showUserControlTitle = LorraniaGUILanguage.GetGUIText("UserAdvanceSearch", "Title"); ;
            UserAdvanceSearch showUserControl = new UserAdvanceSearch(currentDepartment, searchBy, searchAt, searchValue, true);
            UIManager.ShowDialog(showUserControlTitle, showUserControl, 700, 500);

            if (showUserControl.SelectedUsers != null)
            {
                currentDepartment = showUserControl.Department;
                searchBy = showUserControl.SearchBy;
                searchAt = showUserControl.SearchAt;
                searchValue = showUserControl.SearchValue;
                resultCollection = showUserControl.SelectedUsers;
            }
        }

        /// <summary>
        /// Shows the user advance search dialog.
        /// </summary>
        /// <param name="currentDepartment">The current department.</param>
        /// <param name="searchBy">The search by.</param>
        /// <param name="searchAt">The search at.</param>
        /// <param name="searchValue">The search value.</param>
        /// <param name="resultUser">The result user.</param>
        public static void ShowUserAdvanceSearchDialog(ref Department currentDepartment,
            ref int searchBy, ref int searchAt, ref string searchValue,
            ref User resultUser)
        {
            string showUserControlTitle = LorraniaGUILanguage.GetGUIText("UserAdvanceSearch", "Title"); ;
            UserAdvanceSearch showUserControl = new UserAdvanceSearch(currentDepartment, searchBy, searchAt, searchValue, false);
            UIManager.ShowDialog(showUserControlTitle, showUserControl, 700, 500);

            if (showUserControl.SelectedUser != null)
            {
                currentDepartment = showUserControl.Department;
                searchBy = showUserControl.SearchBy;
                searchAt = showUserControl.SearchAt;
                searchValue = showUserControl.SearchValue;
                resultUser = showUserControl.SelectedUser;
            }
        }

        #endregion

        #region System

        #region System.Logs

        /// <summary>
        /// Shows the system logs window.
        /// </summary>
        public static void ShowSystemLogsWindow()
        {
            string showUserControlTitle = LorraniaGUILanguage.GetGUIText("Common", "SystemLogsButton");

            if (LorraniaDebug.DebugWindow != null)
            {
                return;
            }
            else
            {
                LorraniaDebugWindow showWindow = new LorraniaDebugWindow(showUserControlTitle);
                showWindow.EnableLogging = true;

                LorraniaDebug.DebugWindow = showWindow;

                UIManager.RightTopDockWindowGroup.Items.Add(showWindow);
                showWindow.OnApplyTemplate();

                showWindow.IsSelected = true;
                showWindow.FocusContent();
                RightTopDockWindowGroup.UpdateVisibility();
            }
        }

        #endregion

        #region System.StartupScreen

        /// <summary>
        /// Shows the startup window.
        /// </summary>
        public static void ShowStartupWindow()
        {
            string showUserControlTitle = LorraniaGUILanguage.GetGUIText("StartupWindow", "Title"); ;
            StartupWindow showUserControl = new StartupWindow();
            UIManager.ShowDockWindow(showUserControlTitle, showUserControl);
        }

        /// <summary>
        /// Shows the startup settings window.
        /// </summary>
        public static void ShowStartupSettingsWindow()
        {
            string showUserControlTitle = "Startup Settings";

            if (SelectWindow(showUserControlTitle))
            {
                return;
            }

            StartupSettingsWindow showUserControl = new StartupSettingsWindow();
            UIManager.ShowDockWindow(showUserControlTitle, showUserControl);
        }

        /// <summary>
        /// Shows the startup settings add widget dialog.
        /// </summary>
        /// <param name="currentUserStartupWidget">The current user startup widget.</param>
        /// <returns>UserStartupWidget</returns>
        public static UserStartupWidget ShowStartupSettingsAddWidgetDialog(UserStartupWidget currentUserStartupWidget)
        {
            UserStartupWidget result = null;
            string showUserControlTitle = "Startup Widgets";
            StartupSettingsAddWidgetDialog showUserControl = new StartupSettingsAddWidgetDialog(currentUserStartupWidget);
            UIManager.ShowDialog(showUserControlTitle, showUserControl, (int)showUserControl.Width + 20, (int)showUserControl.Height + 50, ResizeMode.NoResize);

            if (showUserControl.DialogResult == System.Windows.Forms.DialogResult.OK)
            {
                result = showUserControl.ReturnData as UserStartupWidget;
            }

            return result;
        }

        #endregion

        #endregion

        #region MiscParams
        public static void ShowBlankSizeSearchDialog(decimal partWidth, decimal partLength, 
            ref decimal? blankWidth, ref decimal? blankLength, ref int? partsPerBlank)
        {
            string showUserControlTitle = LorraniaGUILanguage.GetGUIText("BlankSizeSearch", "Title"); ;
            BlankSizeSearch showUserControl = new BlankSizeSearch(partWidth, partLength);
            UIManager.ShowDialog(showUserControlTitle, showUserControl, 440, 490);

            if (showUserControl.DialogResult == System.Windows.Forms.DialogResult.OK)
            {
                blankWidth = showUserControl.SelectedBlankWidth;
                blankLength = showUserControl.SelectedBlankLength;
                partsPerBlank = showUserControl.SelectedPartsPerBlank;
            }
        }
        #endregion

        #region Item

        /// <summary>
        /// Shows the item advance search dialog.
        /// </summary>
        /// <param name="searchType">Type of the search.</param>
        /// <param name="searchBy">The search by.</param>
        /// <param name="searchAt">The search at.</param>
        /// <param name="searchValue">The search value.</param>
        /// <param name="includeArchive">if set to <c>true</c> [include archive].</param>
        /// <param name="resultCollection">The result collection.</param>
        /// <param name="includeAllDivisions">if set to <c>true</c> [include all divisions].</param>
        /// <param name="showMPSItem">if set to <c>true</c> [show MPS item].</param>
        public static void ShowItemAdvanceSearchDialog(ref int searchType, ref int searchBy, ref int searchAt, ref string searchValue,
            ref bool includeArchive, ref ObservableCollection<Item> resultCollection, ref bool includeAllDivisions, bool showMPSItem)
        {
            string showUserControlTitle = LorraniaGUILanguage.GetGUIText("ItemAdvanceSearch", "Title"); ;
            ItemAdvanceSearch showUserControl = new ItemAdvanceSearch(searchType, searchBy, searchAt, searchValue, includeArchive, true,
                includeAllDivisions, showMPSItem);
            UIManager.ShowDialog(showUserControlTitle, showUserControl, 700, 500);

            if (showUserControl.SelectedItems != null)
            {
                searchType = showUserControl.SearchType;
                searchBy = showUserControl.SearchBy;
                searchAt = showUserControl.SearchAt;
                searchValue = showUserControl.SearchValue;
                resultCollection = showUserControl.SelectedItems;
                includeAllDivisions = showUserControl.IncludeAllDivisions;
            }
        }

        /// <summary>
        /// Shows the item advance search dialog.
        /// </summary>
        /// <param name="searchType">Type of the search.</param>
        /// <param name="searchBy">The search by.</param>
        /// <param name="searchAt">The search at.</param>
        /// <param name="searchValue">The search value.</param>
        /// <param name="includeArchive">if set to <c>true</c> [include archive].</param>
        /// <param name="resultItem">The result item.</param>
        /// <param name="includeAllDivisions">if set to <c>true</c> [include all divisions].</param>
        /// <param name="showMPSItem">if set to <c>true</c> [show MPS item].</param>
        /// <param name="defaultPartyOnAdd">The default party on add.</param>
        public static void ShowItemAdvanceSearchDialog(ref int searchType, ref int searchBy, ref int searchAt, ref string searchValue,
            ref bool includeArchive, ref Item resultItem, ref bool includeAllDivisions, bool showMPSItem, Party defaultPartyOnAdd)
        {
            string showUserControlTitle = LorraniaGUILanguage.GetGUIText("ItemAdvanceSearch", "Title"); ;
            ItemAdvanceSearch showUserControl = new ItemAdvanceSearch(searchType, searchBy, searchAt,
                searchValue, includeArchive, false, includeAllDivisions, showMPSItem, defaultPartyOnAdd);
            UIManager.ShowDialog(showUserControlTitle, showUserControl, 700, 500);

            if (showUserControl.SelectedItem != null)
            {
                searchType = showUserControl.SearchType;
                searchBy = showUserControl.SearchBy;
                searchAt = showUserControl.SearchAt;
                searchValue = showUserControl.SearchValue;
                resultItem = showUserControl.SelectedItem;
                includeAllDivisions = showUserControl.IncludeAllDivisions;
            }
        }

        /// <summary>
        /// Shows the item advance search dialog.
        /// </summary>
        /// <param name="searchType">Type of the search.</param>
        /// <param name="searchBy">The search by.</param>
        /// <param name="searchAt">The search at.</param>
        /// <param name="searchValue">The search value.</param>
        /// <param name="includeArchive">if set to <c>true</c> [include archive].</param>
        /// <param name="resultItem">The result item.</param>
        /// <param name="includeAllDivisions">if set to <c>true</c> [include all divisions].</param>
        /// <param name="showMPSItem">if set to <c>true</c> [show MPS item].</param>
        public static void ShowItemAdvanceSearchDialog(ref int searchType, ref int searchBy, ref int searchAt, ref string searchValue,
            ref bool includeArchive, ref Item resultItem, ref bool includeAllDivisions, bool showMPSItem)
        {
            string showUserControlTitle = LorraniaGUILanguage.GetGUIText("ItemAdvanceSearch", "Title");
            ItemAdvanceSearch showUserControl = new ItemAdvanceSearch(searchType, searchBy, searchAt,
                searchValue, includeArchive, false, includeAllDivisions, showMPSItem);
            UIManager.ShowDialog(showUserControlTitle, showUserControl, 700, 500);

            if (showUserControl.SelectedItem != null)
            {
                searchType = showUserControl.SearchType;
                searchBy = showUserControl.SearchBy;
                searchAt = showUserControl.SearchAt;
                searchValue = showUserControl.SearchValue;
                resultItem = showUserControl.SelectedItem;
                includeAllDivisions = showUserControl.IncludeAllDivisions;
            }
        }

        /// <summary>
        /// Shows the item advance search dialog.
        /// </summary>
        /// <param name="searchType">Type of the search.</param>
        /// <param name="searchBy">The search by.</param>
        /// <param name="searchAt">The search at.</param>
        /// <param name="searchValue">The search value.</param>
        /// <param name="resultItem">The result item.</param>
        /// <param name="divisionId">The division id.</param>
        public static void ShowItemAdvanceSearchDialog(ref int searchType, ref int searchBy, ref int searchAt, ref string searchValue,
            ref Item resultItem, int divisionId)
        {
            string showUserControlTitle = LorraniaGUILanguage.GetGUIText("ItemAdvanceSearch", "Title");
            ItemAdvanceSearch showUserControl = new ItemAdvanceSearch(searchType, searchBy, searchAt,
                searchValue, divisionId);
            UIManager.ShowDialog(showUserControlTitle, showUserControl, 700, 500);

            if (showUserControl.SelectedItem != null)
            {
                searchType = showUserControl.SearchType;
                searchBy = showUserControl.SearchBy;
                searchAt = showUserControl.SearchAt;
                searchValue = showUserControl.SearchValue;
                resultItem = showUserControl.SelectedItem;
            }
        }

        /// <summary>
        /// Shows the item advance search dialog.
        /// </summary>
        /// <param name="searchType">Type of the search.</param>
        /// <param name="searchBy">The search by.</param>
        /// <param name="searchAt">The search at.</param>
        /// <param name="searchValue">The search value.</param>
        /// <param name="resultItem">The result item.</param>
        public static void ShowItemAdvanceSearchDialog(ref int searchType, ref int searchBy, ref int searchAt, ref string searchValue, ref Item resultItem)
        {
            string showUserControlTitle = LorraniaGUILanguage.GetGUIText("ItemAdvanceSearch", "Title");
            ItemAdvanceSearch showUserControl = new ItemAdvanceSearch(searchType, searchBy, searchAt,
                searchValue, false, false, false, false);
            UIManager.ShowDialog(showUserControlTitle, showUserControl, 700, 500);

            resultItem = showUserControl.SelectedItem;

            if (showUserControl.SelectedItem != null)
            {
                searchType = showUserControl.SearchType;
                searchBy = showUserControl.SearchBy;
                searchAt = showUserControl.SearchAt;
                searchValue = showUserControl.SearchValue;
            }
        }

        /// <summary>
        /// Shows the item advance search dialog.
        /// </summary>
        /// <param name="searchType">Type of the search.</param>
        /// <param name="searchBy">The search by.</param>
        /// <param name="searchAt">The search at.</param>
        /// <param name="searchValue">The search value.</param>
        /// <param name="includeArchive">if set to <c>true</c> [include archive].</param>
        /// <param name="resultItem">The result item.</param>
        /// <param name="includeAllDivisions">if set to <c>true</c> [include all divisions].</param>
        /// <param name="currentItem">The current item.</param>
        public static void ShowItemAdvanceSearchDialog(ref int searchType, ref int searchBy, ref int searchAt, ref string searchValue,
            ref bool includeArchive, ref Item resultItem, ref bool includeAllDivisions, ref Item currentItem)
        {
            string showUserControlTitle = LorraniaGUILanguage.GetGUIText("ItemAdvanceSearch", "Title");
            ItemAdvanceSearch showUserControl = new ItemAdvanceSearch(searchType, searchBy, searchAt, searchValue,
                includeArchive, false, includeAllDivisions, currentItem);
            UIManager.ShowDialog(showUserControlTitle, showUserControl, 700, 500);

            if (showUserControl.SelectedItem != null)
            {
                searchType = showUserControl.SearchType;
                searchBy = showUserControl.SearchBy;
                searchAt = showUserControl.SearchAt;
                searchValue = showUserControl.SearchValue;
                resultItem = showUserControl.SelectedItem;
                includeAllDivisions = showUserControl.IncludeAllDivisions;
            }
        }

        /// <summary>
        /// Shows the item category search dialog.
        /// </summary>
        /// <param name="searchIncludeArchive">if set to <c>true</c> [search include archive].</param>
        /// <param name="searchCatalog">The search catalog.</param>
        /// <param name="searchCatalogCategory">The search catalog category.</param>
        /// <param name="resultCollection">The result collection.</param>
        /// <param name="searchCatalogType">Type of the search catalog.</param>
        /// <param name="mpsItem">if set to <c>true</c> [MPS item].</param>
        public static void ShowItemCategorySearchDialog(ref bool searchIncludeArchive,
            ref Catalog searchCatalog, ref CatalogCategory searchCatalogCategory, ref ObservableCollection<Item> resultCollection,
             ref CatalogType searchCatalogType, bool mpsItem)
        {
            string showUserControlTitle = LorraniaGUILanguage.GetGUIText("ItemCategorySearch", "Title");
            ItemCategorySearch showUserControl = new ItemCategorySearch(searchIncludeArchive, searchCatalog,
                searchCatalogCategory, searchCatalogType, mpsItem);
            UIManager.ShowDialog(showUserControlTitle, showUserControl, 651, 650);

            if (showUserControl.SelectedItems != null)
            {
                searchIncludeArchive = showUserControl.SearchIncludeArchive;
                searchCatalog = showUserControl.SearchCatalog;
                searchCatalogCategory = showUserControl.SearchCatalogCategory;
                searchCatalogType = showUserControl.SearchCatalogType;
                resultCollection = showUserControl.SelectedItems;
            }
        }

        /// <summary>
        /// Shows the item inventory location search dialog.
        /// </summary>
        /// <param name="currentItem">The current item.</param>
        /// <param name="currentItemInventoryLocation">The current item inventory location.</param>
        /// <returns></returns>
        public static ItemInventoryLocation ShowItemInventoryLocationSearchDialog(Item currentItem,
            ItemInventoryLocation currentItemInventoryLocation)
        {
            ItemInventoryLocation result = null;
            string showUserControlTitle = LorraniaGUILanguage.GetGUIText("ItemInventoryLocationSearch", "Title"); ;
            ItemInventoryLocationSearch showUserControl = new ItemInventoryLocationSearch(currentItem,
                currentItemInventoryLocation);
            UIManager.ShowResizeDialog(showUserControlTitle, showUserControl, 700, 400);

            if (showUserControl.DialogResult == System.Windows.Forms.DialogResult.OK)
            {
                result = showUserControl.SelectedItemInventoryLocation;
            }

            return result;
        }

        /// <summary>
        /// Shows the item price search dialog.
        /// </summary>
        /// <param name="currentItem">The current item.</param>
        /// <param name="breakOut">The break out.</param>
        /// <returns></returns>
        public static System.Windows.Forms.DialogResult ShowItemPriceSearchDialog(Item currentItem, out BreakOut breakOut)
        {
            string showUserControlTitle = LorraniaGUILanguage.GetGUIText("ItemPriceSearch", "Title");
            ItemPriceSearch showUserControl = new ItemPriceSearch(currentItem);
            UIManager.ShowDialog(showUserControlTitle, showUserControl, 785, 600);

            breakOut = showUserControl.SelectedBreakOut;
            return showUserControl.DialogResult;
        }



        #endregion

        #region ItemVendor

        /// <summary>
        /// Shows the item vendor maintenance dialog.
        /// </summary>
        /// <param name="currentItemVendor">The current item vendor.</param>
        /// <returns>ItemVendor</returns>
        public static ItemVendor ShowItemPartyMaintenanceDialog(ItemVendor currentItemVendor, ItemType type, Item item)
        {
            ItemVendor result = null;

            string showUserControlTitle = LorraniaGUILanguage.GetGUIText("ItemVendorMaintenance", "Title");
            ItemPartyMaintenance showUserControl = new ItemPartyMaintenance(currentItemVendor, type, item);
            UIManager.ShowDialog(showUserControlTitle, showUserControl, 360, 365);

            if (showUserControl.DialogResult == System.Windows.Forms.DialogResult.OK)
            {
                result = showUserControl.ReturnData as ItemVendor;
            }

            return result;
        }
        /// <summary>
        /// Shows the item vendor search dialog.
        /// </summary>
        /// <param name="currentItem">The current item.</param>
        /// <returns></returns>
        public static ItemVendor ShowItemVendorSearchDialog(Item currentItem, bool? outsideProcessing)
        {
            ItemVendor result = null;

            string showUserControlTitle = LorraniaGUILanguage.GetGUIText("ItemVendorSearch", "Title");
            ItemVendorSearch showUserControl = new ItemVendorSearch(currentItem, outsideProcessing);
            UIManager.ShowDialog(showUserControlTitle, showUserControl, 785, 600);

            if (showUserControl.DialogResult == System.Windows.Forms.DialogResult.OK)
            {
                result = showUserControl.SelectedItemVendor;
            }

            return result;
        }

        #endregion

        #region Party

        /// <summary>
        /// Shows the party advance search dialog.
        /// </summary>
        /// <param name="searchType">Type of the search.</param>
        /// <param name="searchBy">The search by.</param>
        /// <param name="searchAt">The search at.</param>
        /// <param name="searchValue">The search value.</param>
        /// <param name="parentParty">The parent party.</param>
        /// <param name="lockSearchType">if set to <c>true</c> [lock search type].</param>
        /// <param name="resultCollection">The result collection.</param>
        /// <param name="partySearchEnum">The party search enum.</param>
        public static void ShowPartyAdvanceSearchDialog(ref int searchType,
            ref int searchBy, ref int searchAt, ref string searchValue,
            Party parentParty, bool lockSearchType, ref ObservableCollection<Party> resultCollection,
            PartySearchEnum partySearchEnum, bool showInactive)
        {
            string showUserControlTitle = LorraniaGUILanguage.GetGUIText("PartyAdvanceSearch", "Title"); ;
            PartyAdvanceSearch showUserControl = new PartyAdvanceSearch(searchType, searchBy, searchAt, searchValue,
                true, parentParty, lockSearchType, partySearchEnum, showInactive);
            UIManager.ShowDialog(showUserControlTitle, showUserControl, 700, 500);

            if (showUserControl.SelectedParties != null)
            {
                searchType = showUserControl.SearchType;
                searchBy = showUserControl.SearchBy;
                searchAt = showUserControl.SearchAt;
                searchValue = showUserControl.SearchValue;
                resultCollection = showUserControl.SelectedParties;
            }
        }

        /// <summary>
        /// Shows the party advance search dialog.
        /// </summary>
        /// <param name="searchType">Type of the search.</param>
        /// <param name="searchBy">The search by.</param>
        /// <param name="searchAt">The search at.</param>
        /// <param name="searchValue">The search value.</param>
        /// <param name="parent">The parent.</param>
        /// <param name="lockSearchType">if set to <c>true</c> [lock search type].</param>
        /// <param name="resultItem">The result item.</param>
        /// <param name="partySearchEnum">The party search enum.</param>
        public static void ShowPartyAdvanceSearchDialog(ref int searchType, ref int searchBy, ref int searchAt, ref string searchValue,
            BusinessEntityBase parent, bool lockSearchType, ref Party resultItem, PartySearchEnum partySearchEnum, bool showInactive)
        {
            string showUserControlTitle = LorraniaGUILanguage.GetGUIText("PartyAdvanceSearch", "Title");

            PartyAdvanceSearch showUserControl = null;
            Party showUserControlAsParty = parent as Party;
            Item showUserControlAsItem = parent as Item;

            if (showUserControlAsItem != null)
            {
                showUserControl = new PartyAdvanceSearch(searchType, searchBy, searchAt, searchValue,
                    false, showUserControlAsItem, lockSearchType, partySearchEnum, showInactive);
            }
            else
            {
                showUserControl = new PartyAdvanceSearch(searchType, searchBy, searchAt, searchValue,
                    false, showUserControlAsParty, lockSearchType, partySearchEnum, showInactive);
            }
            UIManager.ShowDialog(showUserControlTitle, showUserControl, 700, 500);

            if (showUserControl.SelectedParty != null)
            {
                searchType = showUserControl.SearchType;
                searchBy = showUserControl.SearchBy;
                searchAt = showUserControl.SearchAt;
                searchValue = showUserControl.SearchValue;
                resultItem = showUserControl.SelectedParty;
            }
        }

        #endregion

        #region Quote

        /// <summary>
        /// Shows the quote advance search dialog.
        /// </summary>
        /// <param name="searchBy">The search by.</param>
        /// <param name="searchAt">The search at.</param>
        /// <param name="searchValue">The search value.</param>
        /// <param name="resultCollection">The result collection.</param>
        /// <param name="parentItem">The parent item.</param>
        public static void ShowQuoteAdvanceSearchDialog(ref QuoteDictionary.QuoteSearchByEnum searchBy, ref SearchDictionary.SearchAtEnumBasic searchAt,
            ref string searchValue, ref ObservableCollection<Quote> resultCollection, Item parentItem)
        {
            string showUserControlTitle = LorraniaGUILanguage.GetGUIText("QuoteAdvanceSearch", "Title");
            QuoteAdvanceSearch showUserControl = new QuoteAdvanceSearch(searchBy, searchAt, searchValue, true, parentItem, null, null);
            UIManager.ShowDialog(showUserControlTitle, showUserControl, 700, 500);

            if (showUserControl.SelectedQuotes != null)
            {
                searchBy = showUserControl.QuoteSearchBy;
                searchAt = showUserControl.SearchAtEnumBasic;
                searchValue = showUserControl.SearchValue;
                resultCollection = showUserControl.SelectedQuotes;
            }
        }

        /// <summary>
        /// Shows the quote advance search dialog.
        /// </summary>
        /// <param name="searchBy">The search by.</param>
        /// <param name="searchAt">The search at.</param>
        /// <param name="searchValue">The search value.</param>
        /// <param name="resultQuote">The result quote.</param>
        /// <param name="parentItem">The parent item.</param>
        public static void ShowQuoteAdvanceSearchDialog(ref QuoteDictionary.QuoteSearchByEnum searchBy, ref SearchDictionary.SearchAtEnumBasic searchAt,
            ref string searchValue, ref Quote resultQuote, Item parentItem)
        {
            string showUserControlTitle = LorraniaGUILanguage.GetGUIText("QuoteAdvanceSearch", "Title");
            QuoteAdvanceSearch showUserControl = new QuoteAdvanceSearch(searchBy, searchAt, searchValue, false, parentItem, null, null);
            UIManager.ShowDialog(showUserControlTitle, showUserControl, 700, 500);

            if (showUserControl.SelectedQuote != null)
            {
                searchBy = showUserControl.QuoteSearchBy;
                searchAt = showUserControl.SearchAtEnumBasic;
                searchValue = showUserControl.SearchValue;
                resultQuote = showUserControl.SelectedQuote;
            }
        }

        /// <summary>
        /// Shows the quote advance search dialog.
        /// </summary>
        /// <param name="searchBy">The search by.</param>
        /// <param name="searchAt">The search at.</param>
        /// <param name="searchValue">The search value.</param>
        /// <param name="resultQuote">The result quote.</param>
        /// <param name="parentItem">The parent item.</param>
        /// <param name="customer">The customer.</param>
        public static void ShowQuoteAdvanceSearchDialog(ref QuoteDictionary.QuoteSearchByEnum searchBy, ref SearchDictionary.SearchAtEnumBasic searchAt,
            ref string searchValue, ref Quote resultQuote, Item parentItem, Party customer)
        {
            string showUserControlTitle = LorraniaGUILanguage.GetGUIText("QuoteAdvanceSearch", "Title");
            QuoteAdvanceSearch showUserControl = new QuoteAdvanceSearch(searchBy, searchAt, searchValue, false, parentItem, null, customer);
            UIManager.ShowDialog(showUserControlTitle, showUserControl, 700, 500);

            if (showUserControl.SelectedQuote != null)
            {
                searchBy = showUserControl.QuoteSearchBy;
                searchAt = showUserControl.SearchAtEnumBasic;
                searchValue = showUserControl.SearchValue;
                resultQuote = showUserControl.SelectedQuote;
            }
        }

        /// <summary>
        /// Shows the quote advance search dialog.
        /// </summary>
        /// <param name="searchBy">The search by.</param>
        /// <param name="searchAt">The search at.</param>
        /// <param name="searchValue">The search value.</param>
        /// <param name="resultQuote">The result quote.</param>
        /// <param name="parentItem">The parent item.</param>
        /// <param name="requestForQuoteLineQuantityList">The request for quote line quantity list.</param>
        public static void ShowQuoteAdvanceSearchDialog(ref QuoteDictionary.QuoteSearchByEnum searchBy, ref SearchDictionary.SearchAtEnumBasic searchAt,
            ref string searchValue, ref Quote resultQuote, Item parentItem, List<RequestForQuoteLineQuantity> requestForQuoteLineQuantityList)
        {
            string showUserControlTitle = LorraniaGUILanguage.GetGUIText("QuoteAdvanceSearch", "Title");
            QuoteAdvanceSearch showUserControl = new QuoteAdvanceSearch(searchBy, searchAt, searchValue, false, parentItem, requestForQuoteLineQuantityList, null);
            UIManager.ShowDialog(showUserControlTitle, showUserControl, 700, 500);

            if (showUserControl.SelectedQuote != null)
            {
                searchBy = showUserControl.QuoteSearchBy;
                searchAt = showUserControl.SearchAtEnumBasic;
                searchValue = showUserControl.SearchValue;
                resultQuote = showUserControl.SelectedQuote;
            }
        }

        #endregion

        #region Router

        /// <summary>
        /// Shows the router advance search dialog.
        /// </summary>
        /// <param name="searchBy">The search by.</param>
        /// <param name="searchAt">The search at.</param>
        /// <param name="searchValue">The search value.</param>
        /// <param name="resultCollection">The result collection.</param>
        /// <param name="parentItem">The parent item.</param>
        public static void ShowRouterAdvanceSearchDialog(ref RouterDictionary.RouterSearchByEnum searchBy, ref SearchDictionary.SearchAtEnumAdv searchAt,
            ref string searchValue, ref ObservableCollection<Router> resultCollection, Item parentItem)
        {
            string showUserControlTitle = LorraniaGUILanguage.GetGUIText("RouterAdvanceSearch", "Title");
            RouterAdvanceSearch showUserControl = new RouterAdvanceSearch(searchBy, searchAt, searchValue, true, parentItem, true);
            UIManager.ShowDialog(showUserControlTitle, showUserControl, 700, 500);

            if (showUserControl.SelectedRouters != null)
            {
                searchBy = showUserControl.RouterSearchBy;
                searchAt = showUserControl.SearchAtEnum;
                searchValue = showUserControl.SearchValue;
                resultCollection = showUserControl.SelectedRouters;
            }
        }

        /// <summary>
        /// Shows the router advance search dialog.
        /// </summary>
        /// <param name="searchBy">The search by.</param>
        /// <param name="searchAt">The search at.</param>
        /// <param name="searchValue">The search value.</param>
        /// <param name="resultRouter">The result router.</param>
        /// <param name="parentItem">The parent item.</param>
        public static void ShowRouterAdvanceSearchDialog(ref RouterDictionary.RouterSearchByEnum searchBy, ref SearchDictionary.SearchAtEnumAdv searchAt,
            ref string searchValue, ref Router resultRouter, Item parentItem, bool enableControls)
        {
            string showUserControlTitle = LorraniaGUILanguage.GetGUIText("RouterAdvanceSearch", "Title");
            RouterAdvanceSearch showUserControl = new RouterAdvanceSearch(searchBy, searchAt, searchValue, false, parentItem, enableControls);
            UIManager.ShowDialog(showUserControlTitle, showUserControl, 700, 500);

            if (showUserControl.SelectedRouter != null)
            {
                searchBy = showUserControl.RouterSearchBy;
                searchAt = showUserControl.SearchAtEnum;
                searchValue = showUserControl.SearchValue;
                resultRouter = showUserControl.SelectedRouter;
            }
        }

        /// <summary>
        /// Shows the create router window.
        /// </summary>
        /// <param name="router">The router.</param>
        /// <param name="partNumber">The part number.</param>
        /// <returns></returns>
        public static Router ShowCreateRouterFromQuote(Router router, string partNumber)
        {
            string title = LorraniaGUILanguage.GetGUIText("CreateRouterFromQuote", "Title");
            CreateRouterFromQuote userControl = new CreateRouterFromQuote(router, partNumber);
            UIManager.ShowDialog(title, userControl, 630, 270);
            return userControl.Router;
        }

        #endregion

        #region Stock Size

        /// <summary>
        /// Shows the stock size search dialog.
        /// </summary>
        /// <param name="partNumber">The part number.</param>
        /// <param name="assemblyBlankWidth">Width of the assembly blank.</param>
        /// <param name="assemblyBlankLength">Length of the assembly blank.</param>
        /// <param name="assemblySafetyStockWidth">Width of the assembly safety stock.</param>
        /// <param name="assemblySafetyStockLength">Length of the assembly safety stock.</param>
        /// <param name="assemblyPartsPerBlank">The assembly parts per blank.</param>
        /// <returns></returns>
        public static Item ShowStockSizeSearchDialog(string partNumber, decimal? assemblyBlankWidth, decimal? assemblyBlankLength,
            decimal? assemblySafetyStockWidth, decimal? assemblySafetyStockLength, decimal? assemblyPartsPerBlank)
        {
            Item result = null;

            string showUserControlTitle = LorraniaGUILanguage.GetGUIText("StockSizeSearch", "Title");
            StockSizeSearch showUserControl = new StockSizeSearch(partNumber, assemblyBlankWidth,
                    assemblyBlankLength, assemblySafetyStockWidth, assemblySafetyStockLength, assemblyPartsPerBlank);
            UIManager.ShowDialog(showUserControlTitle, showUserControl, 835, 500);

            if (showUserControl.DialogResult == System.Windows.Forms.DialogResult.OK)
            {
                result = showUserControl.SelectedItem;
            }

            return result;
        }

        #endregion

        #region Select Vendor

        /// <summary>
        /// Shows the select vendor work order window.
        /// </summary>
        /// <param name="result">Work orders to utilize in generating PO</param>
        /// <param name="createPOParameter">All inclusive container of criteria used to generate PO</param>
        /// <returns>List contianing edited work orders</returns>
        public static List<WorkOrderAssembly> ShowSelectVendorForPOWindow(List<WorkOrderAssembly> result, CreatePOParameter createPOParameter)
        {
            List<WorkOrderAssembly> returnResult = null;
            string title = LorraniaGUILanguage.GetGUIText("CreatePOFromWOWindow", "Title");
            SelectVendorForPOWindow userControl = new SelectVendorForPOWindow(result, createPOParameter);
            UIManager.ShowResizeDialog(title, userControl, 820, 400);
            if (userControl.DialogResult == System.Windows.Forms.DialogResult.OK)
            {
                returnResult = userControl.WorkOrderAssemblyList;
            }

            return returnResult;
        }

        #endregion

        #region CompanyInfoSetup
        public static void ShowLicenseTrakPopup()
        {
            string showUserControlTitle = LorraniaGUILanguage.GetGUIText("License", "LicenseTrakTitle");
            LicenseTrakPopup showUserControl = new LicenseTrakPopup();
            UIManager.ShowDialog(showUserControlTitle, showUserControl, 500, 470, ResizeMode.NoResize);
        }

        /// <summary>
        /// Shows Company Info Setup Form
        /// </summary>
        /// <param name="projectCode">indicator of what project</param>
        /// <param name="checkFirstTimeRun">indicator to show or show not if first time run, true to able to trigger desired value ie. (IsFirstTimeRun()), else meaning not</param>
        /// <returns></returns>
        public static System.Windows.Forms.DialogResult ShowCompanyInfoSetupPopup(int projectCode, bool checkFirstTimeRun)
        {
            var isTrial = Config.CONNECTION_IS_TRIAL;

            string showUserControlTitle = LorraniaGUILanguage.GetGUIText("CompanyInfoSetup", "CompanyInfoSetupTitle");
            CompanyInfoSetupPopup showUserControl = new CompanyInfoSetupPopup(projectCode, isTrial);

            // dynamically choose which to use based on passed value
            if (checkFirstTimeRun && !isTrial)
            {
                if (showUserControl.IsFirstTimeRun())
                {
                    UIManager.ShowDialog(showUserControlTitle, showUserControl, 460, 570, ResizeMode.NoResize);
                }
            }
            else
            {
                UIManager.ShowDialog(showUserControlTitle, showUserControl, 460, 570, ResizeMode.NoResize);
            }

            if (showUserControl.DialogResult == System.Windows.Forms.DialogResult.None)
                showUserControl.DialogResult = System.Windows.Forms.DialogResult.OK;

            return showUserControl.DialogResult;
        }

        /// <summary>
        /// Shows the concurrent users popup.
        /// </summary>
        public static void ShowConcurrentUsersPopup()
        {
            string showUserControlTitle = LorraniaGUILanguage.GetGUIText("License", "ConcurrentUsersTitle");
            ConcurrentUsersPopup showUserControl = new ConcurrentUsersPopup();
            UIManager.ShowDialog(showUserControlTitle, showUserControl, 420, 330);
        }
        #endregion

        #region TeamViewer

        public static void ShowTeamViewer()
        {
            string fileName = Path.GetDirectoryName(System.Reflection.Assembly.GetEntryAssembly().Location) + "\\TeamViewerQS.exe";
            if (!File.Exists(fileName))
            {
                MessageBox.Show("TeamViewerQS.exe not found!", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            System.Diagnostics.Process.Start(fileName);
        }

        #endregion

        #region Lorrania Query Builder

        public static void ShowLorraniaQueryBuilder()
        {
            string fileName = Path.GetDirectoryName(System.Reflection.Assembly.GetEntryAssembly().Location) + @"\LorraniaQueryBuilder\VisualQueryBuilder.exe";
            if (!File.Exists(fileName))
            {
                MessageBox.Show("LorraniaQueryBuilder\\VisualQueryBuilder.exe not found!", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            System.Diagnostics.Process.Start(fileName);
        }

        #endregion

        #region Substitute Item

        public static Item ShowSubstituteItemWindows(Item item)
        {
            Item result = null;

            string showUserControlTitle = LorraniaGUILanguage.GetGUIText("ModifyKit", "Title");
            SubstituteItem showUserControl = new SubstituteItem(item);
            UIManager.ShowDialog(showUserControlTitle, showUserControl, 335, 310);

            if (showUserControl.DialogResult == System.Windows.Forms.DialogResult.OK)
            {
                result = showUserControl.ItemSubstitute;
            }
            return result;
        }

        #endregion

        #region System

        /// <summary>
        /// Show the training help window with the specified module name.
        /// </summary>
        /// <param name="moduleCode">The module code.</param>
        public static void ShowTrainingHelpWindow(string moduleCode)
        {
            string title = LorraniaGUILanguage.GetGUIText("TrainingHelpWindow", "Title");
            TrainingHelpWindow userControl = new TrainingHelpWindow(moduleCode);
            UIManager.ShowResizeDialog(title,userControl,455,400);
        }


        #endregion

        #region Work Order Multi-Line
        /// <summary>
        /// Shows the specified WorkOrder by specifying what Item the work order will be created from
        /// </summary>
        /// <param name="workOrder">The work order.</param>
        /// <returns>List contianing all created WorkOrders</returns>
        public static List<WorkOrder> ShowWorkOrderNewAdd(WorkOrder workOrder, List<JobNumberQuery> jobNumberQueryList)
        {
            string title = LorraniaGUILanguage.GetGUIText("WorkOrderNewAdd", "Title");
            WorkOrderNewAdd userControl = new WorkOrderNewAdd(workOrder, jobNumberQueryList);
            UIManager.ShowResizeDialog(title, userControl, 1150, 650);
            return userControl.WorkOrderList;
        }

        /// <summary>
        /// Shows the specified WorkOrder by specifying what Item the work order will be created from.
        /// </summary>
        /// <param name="workOrder">The work order.</param>
        /// <returns>WorkOrder</returns>
        public static WorkOrder ShowWorkOrderNewAdd(WorkOrder workOrder)
        {
            string title = LorraniaGUILanguage.GetGUIText("WorkOrderNewAdd", "Title");
            WorkOrderNewAdd userControl = new WorkOrderNewAdd(workOrder, null);
            UIManager.ShowResizeDialog(title, userControl, 1150, 650);
            return userControl.ReturnData as WorkOrder;
        }

        /// <summary>
        /// Shows the work order new add.
        /// </summary>
        public static void ShowWorkOrderNewAdd()
        {
            string title = LorraniaGUILanguage.GetGUIText("WorkOrderNewAdd", "Title");
            WorkOrderNewAdd userControl = new WorkOrderNewAdd(null, null);
            UIManager.ShowResizeDialog(title, userControl, 1150, 650);
        }

        public static void ShowWorkOrderNewAdd(SalesOrder salesOrder)
        {
            string title = LorraniaGUILanguage.GetGUIText("WorkOrderNewAdd", "Title");
            WorkOrderNewAdd userControl = new WorkOrderNewAdd(salesOrder);
            UIManager.ShowResizeDialog(title, userControl, 1150, 650);
        }


        /// <summary>
        /// Shows the check multiple WorkOrders window.
        /// </summary>
        /// <param name="workOrder">The list of work orders created prior.</param>
        /// <returns>List of created WorkOrders</returns>
        public static List<WorkOrder> ShowCheckMultipleWorkOrders(List<WorkOrder> workOrder)
        {
            string title = LorraniaGUILanguage.GetGUIText("CheckMultipleWorkOrders", "Title");
            CheckMultipleWorkOrders userControl = new CheckMultipleWorkOrders(workOrder);
            UIManager.ShowResizeDialog(title, userControl, 800, 300);
            return userControl.WorkOrderList;
        }

         #endregion

        #region Metamation

        /// <summary>
        /// function to show metamation details window
        /// </summary>
        /// <param name="currentItem">The item details to be updated in metamation and in database</param>
        /// <returns></returns>
        public static bool ShowMetamationItemDetailsWindow(Item currentItem)
        {
            var result = false;

            string showUserControlTitle = LorraniaGUILanguage.GetGUIText("ItemMaintenance", "CadCamDetails");
            ItemDetailsPopup showUserControl = new ItemDetailsPopup(currentItem);
            UIManager.ShowDialog(showUserControlTitle, showUserControl, 800, 650, ResizeMode.CanResize);

            if (showUserControl.ReturnData != null)
            {
               result = true;
            }
            return result;
        }

        #endregion
        #endregion
    }
}
