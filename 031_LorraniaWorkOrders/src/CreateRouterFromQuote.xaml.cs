/*
 * Lets the user build a router from a quote, either as a new router or by replacing the router
 * passed to the constructor. The user picks a quote directly, or first picks an item, which then
 * opens the quote search for that item's part number. Both paths fill the text boxes, _quote,
 * _item and the customer selection. SaveData copies the check box states into _routerUtilClass.
 * For an existing router it deletes that router through RouterUtil, collecting comments to carry
 * over, and refreshes its header fields. It then hands quote, item and router to
 * RouterUtil.CreateRouterFromQuoteMethod and writes an activity log. A null _originalRouter
 * selects the create path throughout.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using Lorrania.Services.Maintenance.Service;
using Lorrania.BusinessObjects;
using System.Windows.Forms;
using Lorrania.Services.WorkOrders.Service;
using Lorrania.Client.Util;
using Lorrania.Client.Controls;
using Lorrania.Client.Log;

namespace Lorrania.WorkOrders
{
    public partial class CreateRouterFromQuote : LorraniaMaintenanceDialogUserControl
    {
        #region Private Member Variables

        //Service
        private IItemManager _itemManager;
        /// <summary>
        /// Fetched from ManagerFactory in Initialize; ValidateSaveData fetches the quote manager
        /// again if it is still null.
        /// </summary>
        private IQuoteManager _quoteManager;
        private IRouterManager _routerManager;

        //Busness Objects
        private Item _item;
        /// <summary>
        /// The quote and item chosen through the search dialogs or loaded from the existing router;
        /// SaveData passes both to RouterUtil.
        /// </summary>
        private Quote _quote;
        /// <summary>
        /// Router handed to the constructor; null means a new router is being created, non-null
        /// means it will be deleted and replaced on save.
        /// </summary>
        private Router _originalRouter;

        /// <summary>
        /// Carries the check box options and customer into RouterUtil.CreateRouterFromQuoteMethod;
        /// SetRotuerClass fills it just before each save.
        /// </summary>
        private RouterUtilClass _routerUtilClass;

        /// <summary>
        /// Last quote search settings, kept so a later plain quote search reopens with them;
        /// SearchQuote only updates them after a search started from an item.
        /// </summary>
        private string _quoteSearchValue = "";
        private int _quoteSearchBy = 0;
        private int _quoteSearchAt = 0;

        #endregion


        #region Public Properties

        /// <summary>
        /// Typed view of the base WorkingData; SaveData replaces it with the router returned by
        /// RouterUtil, and sets it to null before creating a new one.
        /// </summary>
        public Router Router
        {

            get
            {
                return base.WorkingData as Router;
            }
            set
            {
                base.WorkingData = value;
            }
        }

        #endregion


        #region Constructor

        /// <summary>
        /// Stores the router both as the base EditData and as _originalRouter, so passing null puts
        /// the dialog in create mode.
        /// </summary>
        public CreateRouterFromQuote(Router router)
        {
            base.EditData = router;

            _originalRouter = router;
            InitializeComponent();

        }

        #endregion


        #region Overridden Public Method

        /// <summary>
        /// Overridden method for the Initialize method of Generic Maintenance User Control.
        /// This method is used to Initialize the Controls on the Generic Maintenance dialog.
        /// </summary>
        public override void Initialize()
        {
            _itemManager = Lorrania.Services.ManagerFactory.GetInstance().GetManager<IItemManager>();
            _quoteManager = Lorrania.Services.ManagerFactory.GetInstance().GetManager<IQuoteManager>();
            _routerManager = Lorrania.Services.ManagerFactory.GetInstance().GetManager<IRouterManager>();
            // ResetAll runs before UserContext is set on the helper; SetRotuerClass sets the
            // remaining options on it at save time.
            _routerUtilClass = new RouterUtilClass();
            _routerUtilClass.ResetAll();
            _routerUtilClass.UserContext = base.UserContext;
            
            base.Initialize();
        }

        /// <summary>
        /// This method is used to Load the values to the controls on this Dialog.
        /// </summary>
        protected override void LoadControlsData()
        {
            LoadCustomerComboBox();
            base.LoadControlsData();
        }

        /// <summary>
        /// This method is used to Load the CustomerName ComboBox on the User Control.
        /// </summary>
        private void LoadCustomerComboBox()
        {

            // Customers come from the cached party list for the current division, sorted and
            // displayed by Name.
            GenericUtil<Lorrania.BusinessObjects.Party>.LoadCustomerComboBoxCachedData(Lorrania.Services.Cache.CachedData.PartyFromCurrentDivisionList, customerComboBox.ComboBox);

            customerComboBox.ComboBox.Items.SortDescriptions.Add(new System.ComponentModel.SortDescription("Name", System.ComponentModel.ListSortDirection.Ascending));
            customerComboBox.DisplayMemberPath = "Name";

        }

        #endregion


        #region Overriden Protected Methods

        /// <summary>
        /// Reloads the router by Id through the router manager; returns null if the data is not a
        /// Router or the manager has not been created yet.
        /// </summary>
        protected override BusinessEntityBase GetData(BusinessEntityBase existData)
        {
            BusinessEntityBase retVal = null;

            Router router = existData as Router;
            if (router != null && _routerManager != null)
            {
                retVal = _routerManager.FindById(router.Id);
            }

            return retVal;
        }

        /// <summary>
        /// A new router has nothing to replace, so the engineering-change and keep-comments options
        /// are disabled; comment-copy defaults still come from the division parameters when
        /// present.
        /// </summary>
        protected override void SetupControlsForCreateNew()
        {
            engineeringChangeCheckBoxCheckBox.IsEnabled = false;
            keepWorkCenterCommentsOnReplaceCheckBoxCheckBox.IsEnabled = false;
            if (base.UserContext.CurrentDivision != null && base.UserContext.CurrentDivision.DivisionParameter != null)
            {
                SetCheckBoxDefaults();
            }
        }

        /// <summary>
        /// For an existing router, loads the quote by the router's quote number and the item by its
        /// Id, fills the text boxes and selects the customer by matching Party Id in the cached
        /// party list. _quote stays null if no quote has that number, and ValidateSaveData then
        /// rejects the save.
        /// </summary>
        protected override void SetupControlsForOpenExist()
        {
            if (base.UserContext.CurrentDivision != null && base.UserContext.CurrentDivision.DivisionParameter != null)
            {
                SetCheckBoxDefaults();
                if (base.UserContext.CurrentDivision.DivisionParameter.KeepWorkCenterCommentsOnReplace != null)
                    keepWorkCenterCommentsOnReplaceCheckBoxCheckBox.IsChecked = (bool)base.UserContext.CurrentDivision.DivisionParameter.KeepWorkCenterCommentsOnReplace;
            }
            _quote = _quoteManager.FindByQuoteNumber(Router.QuoteNumber);

            _item = _itemManager.FindById(Router.Item.Id);
            quoteNumberTextBox.Text = Router.QuoteNumber;
            partNumberTextBox.Text = Router.PartNumber;
            if(_item != null)
                descriptionTextBox.Text = _item.Description;
            
            if (Router.Party != null)
            {
                customerComboBox.ComboBox.SelectedItem = Lorrania.Services.Cache.CachedData.PartyList.Where(p => p.Id == Router.Party.Id).FirstOrDefault();
            }
            
            
        }

        /// <summary>
        /// A null division parameter leaves its check box unchanged.
        /// </summary>
        private void SetCheckBoxDefaults()
        {
            if (base.UserContext.CurrentDivision.DivisionParameter.CopyBOMComments != null)
                copyBOMCommentsCheckBoxCheckBox.IsChecked = (bool)base.UserContext.CurrentDivision.DivisionParameter.CopyBOMComments;
            if (base.UserContext.CurrentDivision.DivisionParameter.CopyHeaderComments != null)
                copyHeaderCommentsCheckBoxCheckBox.IsChecked = (bool)base.UserContext.CurrentDivision.DivisionParameter.CopyHeaderComments;
            if (base.UserContext.CurrentDivision.DivisionParameter.CopyOperationComments != null)
                copyOperationCommentsCheckBoxCheckBox.IsChecked = (bool)base.UserContext.CurrentDivision.DivisionParameter.CopyOperationComments;
            if (base.UserContext.CurrentDivision.DivisionParameter.CopyWorkCenterComments != null)
                copyWorkCenterCommentsCheckBoxCheckBox.IsChecked = (bool)base.UserContext.CurrentDivision.DivisionParameter.CopyWorkCenterComments;

        }

        protected override bool SaveData()
        {
            // Option states must reach _routerUtilClass before the create call below.
            SetRotuerClass();

            // Stays an empty list in create mode; a null result from DeleteRouter stops the save
            // before anything is created.
            List<RouterSaveComments> comment = new List<RouterSaveComments>();
            // remove router and set up to save new router
            if (_originalRouter != null)
               comment = RouterUtil.DeleteRouter(Router.Id, base.UserContext, (bool)keepWorkCenterCommentsOnReplaceCheckBoxCheckBox.IsChecked);
            
            if (comment == null)
                return false;
            // The existing router object gets new header fields and is then passed to
            // CreateRouterFromQuoteMethod.
            if (_originalRouter != null)
                SetUpdatedRouter();

            // In create mode the helper receives no router object.
            if (_originalRouter == null)
                Router = null;

            // Comments saved from the deleted router are only passed on when the keep-comments
            // option is checked.
            if ((bool)keepWorkCenterCommentsOnReplaceCheckBoxCheckBox.IsChecked)
                Router = RouterUtil.CreateRouterFromQuoteMethod(_routerUtilClass, _quote, _item, Router, comment);
            else
                Router = RouterUtil.CreateRouterFromQuoteMethod(_routerUtilClass, _quote, _item, Router, null);
            if (Router == null)
                return false;

            // An existing router with the engineering-change option gets an update log, and a new
            // router gets a copy log; a replaced router without that option gets no log.
            if ((bool)engineeringChangeCheckBoxCheckBox.IsChecked)
                CreateActivityLog(CopyRouterType.UpdatedRouterEngineeringChange);
            if (_originalRouter == null)
                CreateActivityLog(CopyRouterType.CopyRouter);

            // Marks the dialog as finished with OK and leaves edit mode once the router is saved.
            base.DialogResult = DialogResult.OK;
            base.IsEdit = false;
            return true;
        }

        /// <summary>
        /// The type picks the activity code, and only the update log carries a comment naming the
        /// quote number. The log references the Id of the Router returned by the create call, so it
        /// must run after that call.
        /// </summary>
        private void CreateActivityLog(CopyRouterType type)
        {
            //activity log
            ActivityLog log = null;
            if (type == CopyRouterType.CopyRouter)
                log = LogActivity.CreatedBasicLog("047",
                                                                    string.Empty, string.Empty, string.Empty);
            else
            {
                log = LogActivity.CreatedBasicLog("035",
                                                                    string.Empty, string.Empty, string.Empty);
                log.Comment = "Router updated from quote #" + Router.QuoteNumber;
            }
            // set the references
            log.RouterFK = Router.Id;
            LogActivity.SaveActivityLog(log);
        }

        /// <summary>
        /// Copies the quote, customer, division, item and user onto the existing router before it
        /// is recreated. The customer is resolved by Id from the cached party list, and
        /// ValidateSaveData has already ensured a selection exists. The status is looked up by code
        /// in the cached status list, and IsChanged flags the object as modified.
        /// </summary>
        private void SetUpdatedRouter()
        {
            if ((bool)copyHeaderCommentsCheckBoxCheckBox.IsChecked)
                Router.Comment = _quote.Comment;

            Router.Customer = Lorrania.Services.Cache.CachedData.PartyList.Where(p => p.Id == (customerComboBox.ComboBox.SelectedItem as Party).Id).FirstOrDefault();
            Router.DateStamp = DateTime.Now;
            Router.Division = base.UserContext.CurrentDivision;
            if (_item != null)
            {
                Router.Item = _itemManager.FindById(_item.Id);
                Router.PartNumber = _item.PartNumber;
            }
            Router.QuoteNumber = _quote.QuoteNumber;
            Router.RouterStatus = Lorrania.Services.Cache.CachedData.RouterStatusList.Where(rs => rs.Code == "002").FirstOrDefault();
            Router.RouterType = 0;
            Router.User1 = base.UserContext.CurrentUser;
            Router.IsChanged = true;
        }


        /// <summary>
        /// Blocks saving until a quote and a customer are chosen, focusing the missing field. For
        /// an existing router whose quote number is unchanged, it checks again that a quote with
        /// that number still exists.
        /// </summary>
        protected override bool ValidateSaveData()
        {
            
            if (_quote == null)
            {
                Lorrania.Client.UIManager.UIManager.ShowWarningMessageBox(Lorrania.Resources.LorraniaGUILanguage.GetGUIText("CreateRouterFromQuote", "BlankQuoteValidationMessage"));
                quoteNumberTextBox.Focus();
                return false;
            }
            
            if (customerComboBox.ComboBox.SelectedItem == null)
            {
                Lorrania.Client.UIManager.UIManager.ShowWarningMessageBox(Lorrania.Resources.LorraniaGUILanguage.GetGUIText("Common", "NoCustomerSelectedDialogMessage"));
                customerComboBox.ComboBox.Focus();
                return false;
            }
            if (_originalRouter != null)
            {
                if (_quote.QuoteNumber == Router.QuoteNumber)
                {
                    if (_quoteManager == null)
                    {
                        _quoteManager = Lorrania.Services.ManagerFactory.GetInstance().GetManager<IQuoteManager>();
                        
                    }
                    Quote quote = _quoteManager.FindByQuoteNumber(Router.QuoteNumber);

                    if (quote == null)
                    {
                        Lorrania.Client.UIManager.UIManager.ShowWarningMessageBox(Lorrania.Resources.LorraniaGUILanguage.GetGUIText("CreateRouterFromQuote", "QuoteNotValidDialogMessage"));

                        return false;
                    }
                }
            }
            return true;
        }


        /// <summary>
        /// Copies each check box into the helper; the customer is the cached Party with the
        /// selected item's Id, or an empty Party when nothing is selected.
        /// </summary>
        private void SetRotuerClass()
        {
            _routerUtilClass.CopyBOMComments = (bool)copyBOMCommentsCheckBoxCheckBox.IsChecked;
            _routerUtilClass.CopyHeaderComments = (bool)copyHeaderCommentsCheckBoxCheckBox.IsChecked;
            _routerUtilClass.CopyOperationComments = (bool)copyOperationCommentsCheckBoxCheckBox.IsChecked;
            _routerUtilClass.CopyWorkComments = (bool)copyWorkCenterCommentsCheckBoxCheckBox.IsChecked;
            _routerUtilClass.EngineeringChanage = (bool)engineeringChangeCheckBoxCheckBox.IsChecked;
            _routerUtilClass.KeepWorkCommentsOnReplace = (bool)keepWorkCenterCommentsOnReplaceCheckBoxCheckBox.IsChecked;
            if (customerComboBox.ComboBox.SelectedItem != null)
                _routerUtilClass.Party = Lorrania.Services.Cache.CachedData.PartyList.Where(p => p.Id == (customerComboBox.ComboBox.SelectedItem as Party).Id).FirstOrDefault();
            else
                _routerUtilClass.Party = new Party();
        }

        #endregion


        /// <summary>
        /// A plain search starts from the remembered settings rather than from an item.
        /// </summary>
        private void SearchQuoteButton_Click(object sender, RoutedEventArgs e)
        {
            SearchQuote(null, null);
        }

        /// <summary>
        /// When searchByInt is given, the dialog opens with that search-by value and the item's
        /// part number, so item must not be null then; otherwise the remembered settings are used.
        /// SearchItemButton_Click, for example, calls it with the chosen item and 1. If the user
        /// picks a quote, its number, part number, item description and customer fill the form; if
        /// no quote is picked, nothing changes.
        /// </summary>
        private void SearchQuote(Item item, int? searchByInt)
        {
            var searchBy = (Lorrania.BusinessObjects.Enums.QuoteDictionary.QuoteSearchByEnum)((searchByInt.HasValue) ? (int)searchByInt : _quoteSearchBy);
            var searchAt = (Lorrania.BusinessObjects.Enums.SearchDictionary.SearchAtEnumBasic)_quoteSearchAt;
            string searchValue = (searchByInt.HasValue) ? item.PartNumber : _quoteSearchValue;

            Quote qt = null;

            Lorrania.Client.UIManager.UIManager.ShowQuoteAdvanceSearchDialog(ref searchBy, ref searchAt, ref searchValue, ref qt, item);

            if (qt != null)
            {
                if (item != null)
                {
                    _quoteSearchBy = (int)searchBy;
                    _quoteSearchAt = (int)searchAt;
                    _quoteSearchValue = searchValue;
                }

                _quote = qt;
                quoteNumberTextBox.Text = _quote.QuoteNumber;
                partNumberTextBox.Text = _quote.PartNumber;
                if (_quote.Item != null)
                {
                    // The item is reloaded by Id through the item manager rather than taken from
                    // the quote.
                    _item = _itemManager.FindById(_quote.Item.Id);
                    descriptionTextBox.Text = _item.Description;
                }
                customerComboBox.ComboBox.SelectedItem = _quote.Customer;
            }
        }

        

        /// <summary>
        /// Opens the item search with the remembered item search settings from the base control and
        /// the trimmed part number. When an item is picked, it saves those settings back, fills the
        /// item fields and goes straight on to a quote search for that item.
        /// </summary>
        private void SearchItemButton_Click(object sender, RoutedEventArgs e)
        {
            int searchType = base.ItemSearchType;
            int searchBy = base.ItemSearchBy;
            int searchAt = base.ItemSearchAt;
            string searchValue = partNumberTextBox.Text.Trim();
            bool includeArchive = base.ItemIncludeArchive;
            bool includeAllDivisions = base.ItemIncludeAllDivisions;

            Item item = null;

            Lorrania.Client.UIManager.UIManager.ShowItemAdvanceSearchDialog(ref searchType, ref searchBy, ref searchAt,
                        ref searchValue,  ref includeArchive, ref item,
                        ref includeAllDivisions, false);

            if (item != null)
            {
                base.ItemSearchType = searchType;
                base.ItemSearchBy = searchBy;
                base.ItemSearchAt = searchAt;
                base.ItemIncludeArchive = includeArchive;
                base.ItemIncludeAllDivisions = includeAllDivisions;

                _item = item;
                descriptionTextBox.Text = _item.Description;
                partNumberTextBox.Text = _item.PartNumber;
                SearchQuote(item, 1);
            }
 

        }

        private void replaceRouterCheckBoxCheckBox_Checked(object sender, RoutedEventArgs e)
        {
        }

    }
}
