/*
 * Dialog control that builds a router from a quote, either as a new router or as a replacement for
 * an existing one passed to the constructor. The user picks a quote directly, or picks an item,
 * which then leads into a quote search for that item's part number. The chosen quote and item are
 * kept in _quote and _item. Validation requires a quote and a customer. Saving first copies the
 * checkbox options into _routerUtilClass. When replacing, it deletes the old router and may keep
 * its work center comments, then refreshes the router fields. It then creates the router through
 * RouterUtil.CreateRouterFromQuoteMethod and writes an activity log.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lorrania.BusinessObjects;
using Lorrania.Client.Controls;
using Lorrania.Resources;
using Lorrania.Services;
using Lorrania.Services.Maintenance.Service;
using Lorrania.Services.WorkOrders.Service;
using Lorrania.Client.UIManager;
using Lorrania.BusinessObjects.Enums;
using Lorrania.Client.Log;
using Lorrania.Client.Util;
using System.ComponentModel;
using Lorrania.Controls.AdvControls;
using Lorrania.Services.Cache;


namespace Lorrania.Client.CreateWindows
{
    public partial class CreateRouterFromQuote : LorraniaMaintenanceDialogUserControl
    {
        private IItemManager _itemManager;
        private IQuoteManager _quoteManager;
        private IRouterManager _routerManager;
        /// <summary>
        /// Current selections, set by SetupControlsForOpenExist or by the searches, and read by
        /// validation and SaveData.
        /// </summary>
        private Item _item;
        private Quote _quote;
        /// <summary>
        /// Seeds the quote search. Its value when the dialog opens also decides the search mode in
        /// SetControlsStatus.
        /// </summary>
        private string _quoteSearchValue = "";
        /// <summary>
        /// Non-null means this dialog replaces an existing router; null means it creates a new one.
        /// Several SaveData branches test this.
        /// </summary>
        private Router _originalRouter;
        private RouterUtilClass _routerUtilClass;
        /// <summary>
        /// Typed view over WorkingData. The as-cast yields null when WorkingData holds no Router.
        /// </summary>
        public Router Router
        {
            get
            {
                return WorkingData as Router;
            }
            set
            {
                WorkingData = value;
            }

        }
        // Used To Detirmine Params For the 2 Part Advanced Search
        QuoteDictionary.QuoteSearchByEnum _quoteSearchBy;
        /// <summary>
        /// Keeps the enum default until a quote search that was started from an item stores the
        /// dialog's choice.
        /// </summary>
        SearchDictionary.SearchAtEnumBasic _quoteSearchAt;

        /// <summary>
        /// router may be null for create-new. itemPartNumber becomes the starting value for the
        /// quote search.
        /// </summary>
        public CreateRouterFromQuote(Router router, string itemPartNumber)
        {
            EditData = router;
            _originalRouter = router;
            _quoteSearchValue = itemPartNumber;
            InitializeComponent();

        }


        /// <summary>
        /// The managers and the util class are set up before base.Initialize runs. GetData returns
        /// null while _routerManager is null.
        /// </summary>
        public override void Initialize()
        {
            _itemManager = ManagerFactory.GetInstance().GetManager<IItemManager>();
            _quoteManager = ManagerFactory.GetInstance().GetManager<IQuoteManager>();
            _routerManager = ManagerFactory.GetInstance().GetManager<IRouterManager>();
             _routerUtilClass = new RouterUtilClass();
            // Previous option state is reset before the current user context is attached.
            _routerUtilClass.ResetAll();

            _routerUtilClass.UserContext = UserContext;

            base.Initialize();
        }

        protected override void LoadControlsData()
        {
            LoadCustomerComboBox();

            base.LoadControlsData();
        }



        private void LoadCustomerComboBox()
        {

            // The combo box is filled from parties of the current division and sorted by Name for
            // display.
            GenericUtil<Party>.LoadCustomerComboBoxCachedData(CachedData.PartyFromCurrentDivisionList, new System.Windows.Controls.ComboBox[] { customerComboBox.ComboBox });
            customerComboBox.ComboBox.Items.SortDescriptions.Add(new SortDescription("Name", ListSortDirection.Ascending));
            customerComboBox.DisplayMemberPath = "Name";
        }

        /// <summary>
        /// Reloads the router by Id. The result is null when existData is not a Router or no
        /// manager is available.
        /// </summary>
        protected override BusinessEntityBase GetData(BusinessEntityBase existData)
        {
            BusinessEntityBase data = null;

            Router router = existData as Router;
            if (router != null && _routerManager != null)
            {
                data = _routerManager.FindById(router.Id);
            }

            return data;
        }


        /// <summary>
        /// For a new router, the engineering-change and keep-comments options are disabled.
        /// Division defaults still apply to the copy options.
        /// </summary>
        protected override void SetupControlsForCreateNew()
        {
            engineeringChangeCheckBoxCheckBox.IsEnabled = false;
            keepWorkCenterCommentsOnReplaceCheckBoxCheckBox.IsEnabled = false;
            // Division defaults apply only when both the division and its parameter object exist.
            if (base.UserContext.CurrentDivision != null && base.UserContext.CurrentDivision.DivisionParameter != null)
            {
                SetCheckBoxDefaults();
            }
        }

        protected override void SetupControlsForOpenExist()
        {
            if (base.UserContext.CurrentDivision != null && base.UserContext.CurrentDivision.DivisionParameter != null)
            {
                SetCheckBoxDefaults();
                // This is a nullable flag. When it is unset, the checkbox keeps its current state.
                if (base.UserContext.CurrentDivision.DivisionParameter.KeepWorkCenterCommentsOnReplace != null)
                {
                    keepWorkCenterCommentsOnReplaceCheckBoxCheckBox.IsChecked = base.UserContext.CurrentDivision.DivisionParameter.KeepWorkCenterCommentsOnReplace;
                }
            }

            // Quote and item are reloaded from the router's stored quote number and item Id, so
            // Router.Item must be non-null here.
            _quote = _quoteManager.FindByQuoteNumber(Router.QuoteNumber);
            _item = _itemManager.FindById(Router.Item.Id);
            quoteNumberTextBox.Text = Router.QuoteNumber;
            partNumberTextBox.Text = Router.PartNumber;
            if (_item != null)
            {
                descriptionTextBox.Text = _item.Description;
            }
            if (Router.Party != null)
            {

                // The party is looked up by Id in the cached list. If there is no match the
                // selection becomes null, which ValidateSaveData later rejects.
                customerComboBox.ComboBox.SelectedItem = CachedData.PartyList.Where(p => p.Id == Router.Party.Id).FirstOrDefault();
            }

        }

        protected override void SetControlsStatus()
        {


            // A null start value also differs from string.Empty, so it picks
            // BySpecifiedPartNumber. Only an empty string picks ByLastPartNumber.
            if (_quoteSearchValue != string.Empty)
            {
                _quoteSearchBy = QuoteDictionary.QuoteSearchByEnum.BySpecifiedPartNumber;
            }
            else
            {
                _quoteSearchBy = QuoteDictionary.QuoteSearchByEnum.ByLastPartNumber;
            }

            base.SetControlsStatus();


        }
        /// <summary>
        /// Each nullable division flag is copied only when set. Unset flags leave the checkbox at
        /// its existing state.
        /// </summary>
        private void SetCheckBoxDefaults()
        {
            if (base.UserContext.CurrentDivision.DivisionParameter.CopyBOMComments != null)
            {
                copyBOMCommentsCheckBoxCheckBox.IsChecked = base.UserContext.CurrentDivision.DivisionParameter.CopyBOMComments;
            }
            if (base.UserContext.CurrentDivision.DivisionParameter.CopyHeaderComments != null)
            {
                copyHeaderCommentsCheckBoxCheckBox.IsChecked = base.UserContext.CurrentDivision.DivisionParameter.CopyHeaderComments;
            }
            if (base.UserContext.CurrentDivision.DivisionParameter.CopyOperationComments != null)
            {
                copyOperationCommentsCheckBoxCheckBox.IsChecked = base.UserContext.CurrentDivision.DivisionParameter.CopyOperationComments;
            }
            if (base.UserContext.CurrentDivision.DivisionParameter.CopyWorkCenterComments != null)
            {
                copyWorkCenterCommentsCheckBoxCheckBox.IsChecked = base.UserContext.CurrentDivision.DivisionParameter.CopyWorkCenterComments;
            }
        }
        protected override bool SaveData()
        {

            // The util class must hold the current checkbox values before deletion and creation
            // read them.
            SetRotuerClass();

            var savedComments = new List<RouterSaveComments>();
            if (_originalRouter != null)
            {
                // When replacing, the old router is deleted first, and the comments it returns can
                // be carried over. A null result aborts the save. A new router keeps the empty
                // list.
                savedComments = RouterUtil.DeleteRouter(Router.Id, UserContext, keepWorkCenterCommentsOnReplaceCheckBoxCheckBox.IsChecked.Value);
            }

            if (savedComments == null)
            {
                return false;
            }

            // When replacing, the existing Router object is refreshed in place. For a new router
            // it is cleared, so the create call receives null.
            if (_originalRouter != null)
            {
                SetUpdatedRouter();
            }
            if (_originalRouter == null)
            {
                Router = null;
            }
            // Saved comments are passed on only when the keep option is checked; otherwise null is
            // passed.
            if (keepWorkCenterCommentsOnReplaceCheckBoxCheckBox.IsChecked == true)
            { Router = RouterUtil.CreateRouterFromQuoteMethod(_routerUtilClass, _quote, _item, Router, savedComments); }
            else { Router = RouterUtil.CreateRouterFromQuoteMethod(_routerUtilClass, _quote, _item, Router, null); }
            // A null result means creation failed, so the dialog reports the save as failed.
            if (Router == null)
            {
                return false;
            }




            // The log entry must come after Router is reassigned, because CreateActivityLog stores
            // this.Router.Id.
            if (engineeringChangeCheckBoxCheckBox.IsChecked.Value)
            {
                CreateActivityLog(CopyRouterType.UpdatedRouterEngineeringChange);
            }
            if (_originalRouter == null)
            {
                CreateActivityLog(CopyRouterType.CopyRouter);
            }
            // Marks the dialog as completed and no longer in edit mode.
            DialogResult = System.Windows.Forms.DialogResult.OK;
            IsEdit = false;
            return true;

        }

        /// <summary>
        /// CopyRouter and every other type write different basic log codes. Only the non-copy entry
        /// gets a comment naming the quote number. The entry is linked to the current Router's Id.
        /// </summary>
        private void CreateActivityLog(CopyRouterType type)
        {
            ActivityLog activity = null;
            if (type == CopyRouterType.CopyRouter)
            {
                activity = LogActivity.CreatedBasicLog("047", String.Empty, String.Empty, String.Empty);

            }
            else
            {
                activity = LogActivity.CreatedBasicLog("035", String.Empty, String.Empty, String.Empty);
                activity.Comment = "Router updated from quote #" + Router.QuoteNumber;
            }
            activity.RouterFK = this.Router.Id;
            LogActivity.SaveActivityLog(activity);
        }


        /// <summary>
        /// Assumes _quote is non-null and a customer is selected, both of which ValidateSaveData
        /// ensures. The header comment is overwritten only when that option is checked.
        /// </summary>
        private void SetUpdatedRouter()
        {
            if (copyHeaderCommentsCheckBoxCheckBox.IsChecked == true)
            {
                Router.Comment = _quote.Comment;
            }
            Router.Customer = CachedData.PartyList.Where(p => p.Id == (customerComboBox.ComboBox.SelectedItem as Party).Id).FirstOrDefault();

            Router.DateStamp = DateTime.Now;

            Router.Division = UserContext.CurrentDivision;

            if (_item != null)
            {
                // The item is reloaded through the manager, and the part number comes from the
                // selected item.
                Router.Item = _itemManager.FindById(_item.Id);
                Router.PartNumber = _item.PartNumber;
            }
            Router.QuoteNumber = _quote.QuoteNumber;
            // Status comes from the cached status list by code. A missing code leaves the status
            // null.
            Router.RouterStatus = CachedData.RouterStatusList.Where(rs => rs.Code == "002").FirstOrDefault();
            Router.RouterType = 0;
            Router.User1 = UserContext.CurrentUser;
            Router.IsChanged = true;
        }

        /// <summary>
        /// The checks run in order: quote chosen, then customer chosen, then a replacement that
        /// keeps its quote number must still find that quote. The first failure shows a warning and
        /// stops.
        /// </summary>
        protected override bool ValidateSaveData()
        {
            if (_quote == null)
            {
                UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("CreateRouterFromQuote", "BlankQuoteValidationMessage"));
                quoteNumberTextBox.Focus();
                return false;
            }
            if (customerComboBox.ComboBox.SelectedItem == null)
            {
                UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("Common", "NoCustomerSelectedDialogMessage"));
                customerComboBox.ComboBox.Focus();
                return false;
            }
            if (_originalRouter != null && _quote.QuoteNumber == Router.QuoteNumber)
            {
                // The quote manager is fetched on demand in case it was not set up yet.
                if (_quoteManager == null)
                {
                    _quoteManager = ManagerFactory.GetInstance().GetManager<IQuoteManager>();
                }
                var quote = _quoteManager.FindByQuoteNumber(Router.QuoteNumber);
                if (quote == null)
                {
                    UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("CreateRouterFromQuote", "QuoteNotValidDialogMessage"));
                    return false;
                }
            }
            return true;

        }

        /// <summary>
        /// Each (bool) cast throws InvalidOperationException if a checkbox IsChecked is null. With
        /// no customer selected, an empty Party is used.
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
            {
                _routerUtilClass.Party = CachedData.PartyList.Where(p => p.Id == (customerComboBox.ComboBox.SelectedItem as Party).Id).FirstOrDefault();
            }
            else { _routerUtilClass.Party = new Party(); }
        }



        #region Event Handlers
        private void SearchQuoteButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {

            SearchQuote(null);
        }


        /// <summary>
        /// When searchByInt is given, item's part number becomes the search value, so item must be
        /// non-null then. From the button, item is null and the stored mode and value are used.
        /// </summary>
        private void SearchQuote(Item item, QuoteDictionary.QuoteSearchByEnum? searchByInt = null)
        {
            var myInt = _quoteSearchBy;
            if (searchByInt != null)
            {

                myInt = (QuoteDictionary.QuoteSearchByEnum)searchByInt;
            }
            var searchAtInt = _quoteSearchAt;
            var value = ((searchByInt != null) ? item.PartNumber : _quoteSearchValue);

            Quote foundQuote = null;
            UIManager.UIManager.ShowQuoteAdvanceSearchDialog(ref myInt, ref searchAtInt, ref value, ref foundQuote, item);
            if (foundQuote != null)
            {

                // The dialog's search-by, search-at and value are remembered only for searches
                // started from an item.
                if (item != null)
                {

                    _quoteSearchBy = myInt;
                    _quoteSearchAt = searchAtInt;
                    _quoteSearchValue = value;
                }

                _quote = foundQuote;
                quoteNumberTextBox.Text = _quote.QuoteNumber;
                partNumberTextBox.Text = _quote.PartNumber;

                // Item and description change only when the quote has an item. Otherwise the
                // earlier _item stays.
                if (_quote.Item != null)
                {
                    _item = _itemManager.FindById(_quote.Item.Id);
                    descriptionTextBox.Text = _item.Description;
                }

                // The quote's own customer object is assigned directly, not looked up by Id as
                // elsewhere.
                customerComboBox.ComboBox.SelectedItem = _quote.Customer;
            }
        }

        /// <summary>
        /// The last item search settings from the base properties pre-fill the dialog, and are
        /// stored again only when an item is found.
        /// </summary>
        private void SearchItemButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            var myInt = ItemSearchType;
            var searchByInt = ItemSearchBy;
            var searchAtInt = ItemSearchAt;
            var value = partNumberTextBox.Text.Trim();
            var includeArchivedInt = ItemIncludeArchive;
            var includeAllDivisionsInt = ItemIncludeAllDivisions;
            Item foundItem = null;
            UIManager.UIManager.ShowItemAdvanceSearchDialog(ref myInt, ref searchByInt, ref searchAtInt, ref value,
             ref includeArchivedInt, ref foundItem,ref includeAllDivisionsInt, false);


            if (foundItem != null)
            {
                ItemSearchType = myInt;
                ItemSearchBy = searchByInt;
                ItemSearchAt = searchAtInt;
                ItemIncludeArchive = includeArchivedInt;
                ItemIncludeAllDivisions = includeAllDivisionsInt;

                _item = foundItem;
                descriptionTextBox.Text = _item.Description;
                partNumberTextBox.Text = _item.PartNumber;
                // A found item chains straight into a quote search on that item's part number.
                SearchQuote(foundItem, QuoteDictionary.QuoteSearchByEnum.BySpecifiedPartNumber);
            }
        }

        #endregion
    }
}
