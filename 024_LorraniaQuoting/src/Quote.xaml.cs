/*
 * Loads a quote together with its item, assemblies, formula variables and quantities, and shows
 * them in a WPF user control. The constructor only stores the quote it is given. Initialize then
 * gets the service managers from the factory, builds the tree images and fills the division combo
 * box, and only after base.Initialize does it open the item and the quote. OpenExistParentQuote
 * needs those managers and replaces the shared _masterQuote with a fresh copy from the managers.
 * It fills the quote's assembly and quantity lists and refreshes each view. It then records the
 * quote in the cached recently-viewed list.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.Enums;
using Lorrania.Client.Log;
using Lorrania.Client.Security;
using Lorrania.Client.UIManager;
using Lorrania.Client.Util;
using Lorrania.Controls;
using Lorrania.Services.Cache;
using Lorrania.Services.Maintenance.Service;
using Lorrania.Quoting.UIManager;
using Lorrania.Client.Controls;
using System.Collections.Generic;
using Lorrania.Resources;
using Lorrania.Client.Report;
using DevComponents.WpfRibbon;

namespace Lorrania.Quoting
{
    #region Quote
    public partial class Quote : LorraniaWindowUserControl
    {
        #region Fields
        private const int _maximunDepthLevel = 5;
        private string _itemSearchValue = "";
        private string _quoteSearchValue = "";
        /// <summary>
        /// The setter assigns only when the new value differs by string equality from the current
        /// one. Initialize sets it once, to "015".
        /// </summary>
        public string ReportGroupCode 
        {
            get { return _reportGroupCode; }
            set 
            {
                if (!_reportGroupCode.Equals(value))
                {
                    _reportGroupCode = value;
                }
            }
        }
        /// <summary>
        /// Starts as an empty string rather than null, so the setter's first Equals call has an
        /// instance to run on.
        /// </summary>
        private string _reportGroupCode = "";
        /// <summary>
        /// The managers stay null until Initialize fills them from the factory.
        /// OpenExistParentQuote checks three of them for null before doing any work.
        /// </summary>
        private IActivityLogManager _activityLogManager;
        private IDocumentManager _documentManager;
        private IItemManager _itemManager;
        private IPartyManager _partyManager;
        private IQuoteManager _quoteManager;
        private IQuoteAssemblyManager _quoteAssemblyManager;
        private IQuoteAssemblyFormulaVariableManager _quoteAssemblyFormulaVariableManager;
        private IQuoteQuantityManager _quoteQuantityManager;
        private IOperationManager _operationManager;
        private IItemVendorManager _itemVendorManager;
        /// <summary>
        /// Created empty in Initialize; it is not filled by any code in this class.
        /// </summary>
        private List<ActivityLog> _activityLogs;
        private BusinessObjects.Quote _childQuote;
        /// <summary>
        /// Set in the constructor to the caller's quote. OpenExistParentQuote then replaces it with
        /// a copy loaded through the quote manager, or with null.
        /// </summary>
        private BusinessObjects.Quote _masterQuote;
        /// <summary>
        /// Always a copy reloaded by Id in OpenExistItem, never the object the caller passed in.
        /// </summary>
        private Item _item;
        private decimal? _orignalSalespersonCommisionPercentage = null;
        /// <summary>
        /// Filled by LoadSecurityPermissions from the current user and division.
        /// </summary>
        private SecurityGroupModulePermission _maintenancePermission;
        private SecurityGroupModulePermission _copyQuotePermission;
        private SecurityGroupModulePermission _updateRatesPermission;
        private SecurityGroupModulePermission _documentPermission;

        /// <summary>
        /// Built once in Initialize from resource URIs.
        /// </summary>
        private BitmapImage _imageBillOfMaterialHeader;
        private BitmapImage _imageBillOfMaterialItem;
        private BitmapImage _imageBillOfMaterialItemTooling;
        private BitmapImage _imageBillOfMaterialItemQuote;
        private BitmapImage _imageHome;
        private BitmapImage _imageOperationHeader;
        private BitmapImage _imageOperationItem;

        private IPictureManager _pictureManager;
        private Picture _picture;
        private Picture _pictureDetail;
        /// <summary>
        /// SetItemBinding recomputes this on every item load, based on the current division's
        /// parameters.
        /// </summary>
        private bool _itemIncludeArchive = false;
        private bool _itemIncludeAllDivisions = false;
        private int _itemSearchAt;
        private int _itemSearchBy;
        private int _itemSearchType;
        private QuoteDictionary.QuoteSearchByEnum _quoteSearchBy;
        private SearchDictionary.SearchAtEnumBasic _quoteSearchAt;
        private Point _lastMousePosition;
        #endregion Fields
        #region Constructors
        /// <summary>
        /// Only the quote is stored here; no manager exists yet, so all loading waits for
        /// Initialize.
        /// </summary>
        public Quote(BusinessObjects.Quote currentQuote) 
            : base(Client.UIManager.UIManager.CurrentUserContext)
        {
            _masterQuote = currentQuote;
            InitializeComponent();
        }
        #endregion Constructors
        #region Methods
        /// <summary>
        /// Order matters here: managers must be assigned before the quote is opened. Otherwise
        /// OpenExistParentQuote returns early and LoadAssembliesData would call a null manager.
        /// </summary>
        public override void Initialize()
        {
            _activityLogManager = Services.ManagerFactory.GetInstance().GetManager<IActivityLogManager>();
            _documentManager = Services.ManagerFactory.GetInstance().GetManager<IDocumentManager>();
            _itemManager = Services.ManagerFactory.GetInstance().GetManager<IItemManager>();
            _partyManager = Services.ManagerFactory.GetInstance().GetManager<IPartyManager>();
            _quoteManager = Services.ManagerFactory.GetInstance().GetManager<IQuoteManager>();
            _quoteAssemblyManager = Services.ManagerFactory.GetInstance().GetManager<IQuoteAssemblyManager>();
            _quoteAssemblyFormulaVariableManager = Services.ManagerFactory
                .GetInstance().GetManager<IQuoteAssemblyFormulaVariableManager>();
            _quoteQuantityManager = Services.ManagerFactory.GetInstance().GetManager<IQuoteQuantityManager>();
            _operationManager = Services.ManagerFactory.GetInstance().GetManager<IOperationManager>();
            _itemVendorManager = Services.ManagerFactory.GetInstance().GetManager<IItemVendorManager>();

            _pictureManager = Services.ManagerFactory.GetInstance().GetManager<IPictureManager>();

            _imageHome = CreateBitmapImage("/Lorrania.Resources;component/Images/home.png");
            _imageOperationHeader = CreateBitmapImage("/Lorrania.Resources;component/Images/operationheader.png");
            _imageOperationItem = CreateBitmapImage("/Lorrania.Resources;component/Images/operationitem.png");
            _imageBillOfMaterialHeader = CreateBitmapImage("/Lorrania.Resources;component/Images/billofmaterialheader.png");
            _imageBillOfMaterialItem = CreateBitmapImage("/Lorrania.Resources;component/Images/billofmaterialitem.png");
            _imageBillOfMaterialItemTooling = CreateBitmapImage("/Lorrania.Resources;component/Images/billofmaterialitemtooling.png");
            _imageBillOfMaterialItemQuote = CreateBitmapImage("/Lorrania.Resources;component/Images/billofmaterialitemquote.png");

            ReportGroupCode = "015";

            _activityLogs = new List<ActivityLog>();

            LoadDivisionComboBoxData();
            CachedData.LoadLatestCachedTableList();

            // Runs after the managers, images and division list are ready and before any item or
            // quote is opened.
            base.Initialize();

            // With no starting quote, both views are cleared through the null paths. Otherwise the
            // quote's own Item becomes the item shown beside it.
            if (_masterQuote == null)
            {
                OpenExistItem(null);
                OpenExistParentQuote(null, true);
            }
            else
            {
                OpenExistItem(_masterQuote.Item);
                OpenExistParentQuote(_masterQuote, true);
            }
        }

        /// <summary>
        /// Returns four actions, and each one calls CompileFunction with a named query. The second
        /// action groups the assembly manager's two queries into one action.
        /// </summary>
        protected override List<Action> CreateActionList()
        {
            return new List<Action>
                             	{
                             		() => _quoteManager.CompileFunction("FindById"), 
                             		() =>
                             			{
                             				_quoteAssemblyManager.CompileFunction("FindById");
                             				_quoteAssemblyManager.CompileFunction("FindByQuoteId");
                             			}, 
									() => _quoteQuantityManager.CompileFunction("FindByQuoteId"),
                             		() => _itemManager.CompileFunction("FindById")
                             	};
        }

        private void LoadDivisionComboBoxData()
        {
            // IsProcessing is raised for the duration of the combo box load and lowered
            // afterwards.
            IsProcessing = true;
            GenericUtil<Division>.LoadComboBoxCachedData(CachedData.DivisionList,
                                                         divisionComboBox.ComboBox);
            // The combo box both sorts and displays by the Name property of each Division.
            divisionComboBox.ComboBox.Items.SortDescriptions.Add(new SortDescription("Name", ListSortDirection.Ascending));
            divisionComboBox.ComboBox.DisplayMemberPath = "Name";
            IsProcessing = false;
        }

        /// <summary>
        /// BitmapImage properties must be set between BeginInit and EndInit. The URI is relative,
        /// so it resolves against the application, for example to the home icon in the resources
        /// assembly.
        /// </summary>
        public BitmapImage CreateBitmapImage(string fileName)
        {
            BitmapImage _result = new BitmapImage();

            _result.BeginInit();
            _result.UriSource = new Uri(fileName, UriKind.Relative);
            _result.EndInit();

            return _result;
        }

        protected override void LoadSecurityPermissions()
        {
            // Three permissions come from module "201", the same code CreateQuoteViewLog passes
            // for the view log. The document permission comes from a separate module.
            _maintenancePermission = Security.GetPermission(UserContext.CurrentUser,
                                                            UserContext.CurrentDivision, "201", "201001");
            _copyQuotePermission = Security.GetPermission(UserContext.CurrentUser,
                                                          UserContext.CurrentDivision, "201", "201002");
            _updateRatesPermission = Security.GetPermission(UserContext.CurrentUser,
                                                            UserContext.CurrentDivision, "201", "201003");
            _documentPermission = Security.GetPermission(UserContext.CurrentUser,
                                                         UserContext.CurrentDivision, "049", "049001");
            base.LoadSecurityPermissions();
        }

        /// <summary>
        /// Opens the item first and then the quote. OpenExistParentQuote can then also look up the
        /// latest quote for an item.
        /// </summary>
        public void OpenExistingQuote(Item existItem, BusinessObjects.Quote quote, bool load)
        {
            OpenExistItem(existItem);
            OpenExistParentQuote(quote, load);
        }

        /// <summary>
        /// Reloading by Id means later edits act on the manager's copy. A null item clears _item,
        /// and the controls and buttons are refreshed in both cases.
        /// </summary>
        public void OpenExistItem(Item existItem)
        {
            if (existItem != null)
            {
                _item = _itemManager.FindById(existItem.Id);
            }
            else
            {
                _item = null;
            }
            LoadItemData();
            SetControlsStatus();
            SetMainButtonsStatus();
        }

        public void LoadItemData()
        {
            IsProcessing = true;
            // Clearing first means a null _item leaves the grid with no data context rather than
            // still showing the previous item.
            itemInformationGrid.DataContext = null;
            if (_item != null)
            {
                itemInformationGrid.DataContext = _item;
            }
            SetItemBinding();
            IsProcessing = false;
        }

        /// <summary>
        /// The part number box is written directly. The other boxes are bound by property path
        /// against their DataContext, so they update once the grid's context is set.
        /// </summary>
        public void SetItemBinding()
        {
            if (_item != null)
            {
                searchPartNumberTextBox.Text = _item.PartNumber;
            }
            else
            {
                searchPartNumberTextBox.Text = "";
            }
            searchRevisionTextBox.SetBinding(TextBox.TextProperty, "Revision");
            searchDescriptionTextBox.SetBinding(TextBox.TextProperty, "Description");
            searchOtherDescriptionTextBox.SetBinding(TextBox.TextProperty, "OtherDescription");
            searchDrawingNumberTextBox.SetBinding(TextBox.TextProperty, "DrawingNumber");
            searchDrawingRevisionTextBox.SetBinding(TextBox.TextProperty, "DrawingRevision");
            searchCustomerTextBox.SetBinding(TextBox.TextProperty, "Party.Name");
            searchItemNumberTextBox.SetBinding(TextBox.TextProperty, "ItemNumber.Name");
            searchClassTextBox.SetBinding(TextBox.TextProperty, "ItemClass.Name");
            searchUserDefinedTextBox.SetBinding(TextBox.TextProperty, "UserDefined1");

            // No DivisionParameter, or a ShowAllItemsAcrossDivisions of false, gives false. A null
            // value or true gives true. For example, a division whose flag is null still searches
            // items across all divisions.
            if (UserContext.CurrentDivision.DivisionParameter != null)
            {
                if (!UserContext.CurrentDivision.DivisionParameter.ShowAllItemsAcrossDivisions.HasValue ||
                    UserContext.CurrentDivision.DivisionParameter.ShowAllItemsAcrossDivisions == true)
                {
                    _itemIncludeAllDivisions = true;
                    return;
                }
            }
            _itemIncludeAllDivisions = false;
        }

        /// <summary>
        /// existValue is checked by exact runtime type. A Quote is reloaded by its own Id, while an
        /// Item yields the last quote for that item Id. Any other type leaves _masterQuote null, so
        /// the two loaders that follow return at once.
        /// </summary>
        public void OpenExistParentQuote(BusinessEntityBase existValue, bool load)
        {
            // Called before Initialize, the managers are null, so the method returns without
            // clearing or loading anything.
            if (_quoteManager == null || _quoteAssemblyManager == null || _quoteQuantityManager == null)
            {
                return;
            }
            _masterQuote = null;
            if (existValue != null)
            {
                if (existValue.GetType() == typeof(BusinessObjects.Quote))
                {
                    _masterQuote = _quoteManager.FindById(existValue.Id);
                }
                else if (existValue.GetType() == typeof(Item))
                {
                    _masterQuote = _quoteManager.FindLastByItemId(existValue.Id);
                }

                // Stopwatch ids 2 and 3 time the assembly load and the quantity load separately.
                LorraniaDebug.StartWatch(2, "- LoadAssembliesData");
                LoadAssembliesData();
                LorraniaDebug.StopWatch(2, "- LoadAssembliesData");

                LorraniaDebug.StartWatch(3, "- LoadQuantitiesData");
                LoadQuantitiesData();
                LorraniaDebug.StopWatch(3, "- LoadQuantitiesData");
            }
            // Runs even when _masterQuote is null, so the views below are refreshed for a cleared
            // quote as well.
            RecalculateAll(_masterQuote);
            // The load flag only controls whether the quote search data is reloaded. All the other
            // views below refresh either way.
            if (load)
            {
                LoadSearchQuoteData();
            }

            LoadQuoteData();
            LoadQuoteQuantitiesDataGridData();
            LoadQuoteTreeData();
            // Freshly loaded data starts outside edit mode.
            IsEdit = false;

            LoadDocumentAmount();

            // The child quote is opened from the master quote just loaded, which may be null.
            OpenExistChildQuote(_masterQuote);
            CreateQuoteViewLog();
            if (_masterQuote != null)
            {
                // The weight is recalculated last, after the view log is written, and only when a
                // quote exists.
                _masterQuote.RecalculateQuoteWeight();
            }
        }

        /// <summary>
        /// Fetched assemblies replace the quote's list. If the fetch returns null, an existing list
        /// is kept, or an empty one is created so later code can rely on a non-null list.
        /// </summary>
        private void LoadAssembliesData()
        {
            if (_masterQuote == null)
            {
                return;
            }
            #region Load All Quote Assembly
            List<QuoteAssembly> quoteAssemblyList = _quoteAssemblyManager.FindByQuoteId(_masterQuote.Id);

            if (quoteAssemblyList != null)
            {
                _masterQuote.QuoteAssemblyList = new ObservableCollection<QuoteAssembly>(quoteAssemblyList);
            }
            if (_masterQuote.QuoteAssemblyList == null)
            {
                _masterQuote.QuoteAssemblyList = new ObservableCollection<QuoteAssembly>();
            }
            #endregion Load All Quote Assembly

            #region Load All Formula Variables
            // Every variable for the quote comes back in one call and is then split per assembly.
            // Variables whose FormulaType is true go to the run list, and those whose type is
            // false go to the setup list. For example, assembly 7 with variables of FK 7 and types
            // true, false, true gets two run variables and one setup variable.
            List<QuoteAssemblyFormulaVariable> quoteAssemblyFormulaVariableList =
                _quoteAssemblyFormulaVariableManager.FindByQuoteId(_masterQuote.Id);

            // If no variable list comes back, each assembly keeps whatever run and setup lists it
            // already had.
            if(quoteAssemblyFormulaVariableList != null)
            {
                // The count is read once. The loop only reads the list, and its size does not
                // change during the loop.
                int length = _masterQuote.QuoteAssemblyList.Count;

                for(int i = 0; i < length; i++)
                {
                    QuoteAssembly currentQuoteAssembly = _masterQuote.QuoteAssemblyList[i];
                    List<QuoteAssemblyFormulaVariable> tempQuoteAssemblyFormulaVariableList =
                            quoteAssemblyFormulaVariableList.Where(delegate(QuoteAssemblyFormulaVariable quoteAssemblyFormulaVariable1)
                            {
                                return (quoteAssemblyFormulaVariable1.QuoteAssemblyFK == currentQuoteAssembly.Id &&
                                        quoteAssemblyFormulaVariable1.FormulaType == true);
                            }).ToList();
                    if (tempQuoteAssemblyFormulaVariableList != null)
                    {
                        currentQuoteAssembly.RunQuoteAssemblyFormulaVariableList = 
                            new ObservableCollection<QuoteAssemblyFormulaVariable>(tempQuoteAssemblyFormulaVariableList);
                    }
                    if (currentQuoteAssembly.RunQuoteAssemblyFormulaVariableList == null)
                    {
                        currentQuoteAssembly.RunQuoteAssemblyFormulaVariableList = new ObservableCollection<QuoteAssemblyFormulaVariable>();
                    }

                    tempQuoteAssemblyFormulaVariableList =
                            quoteAssemblyFormulaVariableList.Where(delegate(QuoteAssemblyFormulaVariable quoteAssemblyFormulaVariable1)
                            {
                                return (quoteAssemblyFormulaVariable1.QuoteAssemblyFK == currentQuoteAssembly.Id &&
                                        quoteAssemblyFormulaVariable1.FormulaType == false);
                            }).ToList();
                    if(tempQuoteAssemblyFormulaVariableList != null)
                    {
                        currentQuoteAssembly.SetupQuoteAssemblyFormulaVariableList =
                            new ObservableCollection<QuoteAssemblyFormulaVariable>(tempQuoteAssemblyFormulaVariableList);
                    }
                    if(currentQuoteAssembly.SetupQuoteAssemblyFormulaVariableList == null)
                    {
                        currentQuoteAssembly.SetupQuoteAssemblyFormulaVariableList = new ObservableCollection<QuoteAssemblyFormulaVariable>();
                    }
                }
            }
            #endregion
        }

        /// <summary>
        /// Same pattern as the assembly load: a fetched list replaces the quote's list, and
        /// otherwise an existing or new empty list is kept.
        /// </summary>
        private void LoadQuantitiesData()
        {
            if (_masterQuote == null)
            {
                return;
            }
            if (_quoteQuantityManager != null)
            {
                List<BusinessObjects.QuoteQuantity> quoteQuantityList = _quoteQuantityManager.FindByQuoteId(_masterQuote.Id);
                if (quoteQuantityList != null)
                {
                    _masterQuote.QuoteQuantityList = new ObservableCollection<BusinessObjects.QuoteQuantity>(quoteQuantityList);
                }
                if (_masterQuote.QuoteQuantityList == null)
                {
                    _masterQuote.QuoteQuantityList = new ObservableCollection<BusinessObjects.QuoteQuantity>();
                }
            }
        }
		
		/// <summary>
		/// With no quote, no log is written, but the recently-viewed window is still shown.
		/// </summary>
		private void CreateQuoteViewLog()
		{
            if (_masterQuote == null)
            {
                UIManager.UIManager.ShowQuoteRecentViewWindow();
                return;
            }

			// The item field of the log is the part number, or empty when the quote has no item.
			string item = string.Empty;

			if(_masterQuote.Item != null)
			{
				item = _masterQuote.Item.PartNumber;
			}

			// If the cached list is null, no log is recorded, but the window below is still shown.
			if (CachedData.QuoteRecentlyViewed != null)
			{
                BusinessObjects.ViewLog viewLog = Client.Log.ViewLog.CreateViewLog(
					UserContext.CurrentUser, "201", _masterQuote.QuoteNumber, item);

                // The first entry with the same quote number is removed before the new entry is
                // appended. Reopening a quote therefore moves it to the end instead of adding a
                // second entry.
                BusinessObjects.ViewLog viewLog1 = CachedData.QuoteRecentlyViewed.Where(v => v.ViewId == _masterQuote.QuoteNumber).FirstOrDefault();
				if (viewLog1 != null)
				{
					CachedData.QuoteRecentlyViewed.Remove(viewLog1);
				}
				CachedData.QuoteRecentlyViewed.Add(viewLog);
			}
            UIManager.UIManager.ShowQuoteRecentViewWindow();
		}
        #endregion Methods
    }
    #endregion Quote
}
