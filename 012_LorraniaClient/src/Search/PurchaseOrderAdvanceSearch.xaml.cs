/*
 * Shows purchase orders in a search dialog grid, filtered by a creation-date range and a fixed
 * status code. Initialize gets the purchase order manager from the factory and registers the grid
 * as the main list control. SetupControls then defaults the range to the past year and runs an
 * initial search. SearchData returns either null or an ObservableCollection of orders, and
 * LoadMainListControlData binds only that collection type and rebuilds the grid columns on every
 * load.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Lorrania.Services;
using Lorrania.Resources;
using Lorrania.Controls;
using Lorrania.Client.Controls;

using Lorrania.Services.PurchaseOrders.Service;
using Lorrania.BusinessObjects;

namespace Lorrania.Client.Search
{
    /// <summary>
    /// Tela de pesquisa a Pedidos de Compra
    /// </summary>
    public partial class PurchaseOrderAdvanceSearch : LorraniaSearchDialogUserControl
    {
        #region Local Fields

        /// <summary>
        /// Set only in Initialize, and SearchData calls it without a null check, so Initialize has
        /// to run before any search.
        /// </summary>
        private IPurchaseOrderManager _purchaseOrderManager;
        #endregion

        #region Public Properties

        /// <summary>
        /// Typed view over the base SelectedData; the getter uses an "as" cast, so it returns null
        /// when SelectedData holds anything other than a PurchaseOrder.
        /// </summary>
        public PurchaseOrder SelectedPurchaseOrder
        {
            get
            {
                return this.SelectedData as PurchaseOrder;
            }
            set
            {
                this.SelectedData = value;
            }
        }

        #endregion

        #region Constructors
        /// <summary>
        /// Construtor da Classe
        /// </summary>
        public PurchaseOrderAdvanceSearch()
        {
            InitializeComponent();
        }
        #endregion

        #region  Overrided Methods

        public override void Initialize()
        {
            // The manager and MainListControl are both assigned before base.Initialize() runs, so
            // they are already in place when the base implementation executes.
            this._purchaseOrderManager = ManagerFactory.GetInstance().GetManager<IPurchaseOrderManager>();
            this.MainListControl = this.purchaseOrdersDataGrid;
            base.Initialize();
        }

        /// <summary>
        /// Ajusta os controles da tela
        /// </summary>
        protected override void SetupControls()
        {

            // IsProcessing stays true only while the filter defaults are written, and is cleared
            // before the search starts.
            this.IsProcessing = true;

            //-----------------------------------------------------------------------------
            // inicializar os filtros
            //-----------------------------------------------------------------------------

            this.createDateDateRangePicker.StartDate = DateTime.Today.Date.AddYears(-1);
            // The range spans from the same calendar day one year back through today, with both
            // ends taken as date-only values.
            this.createDateDateRangePicker.EndDate = DateTime.Today.Date;
            //-----------------------------------------------------------------------------


            this.IsProcessing = false;

            // realiza a pesquisa, para carregar os dados ao abrir a tela
            this.Search();

            // Focus moves to the date picker only after the initial search has been issued.
            this.createDateDateRangePicker.Focus();
        }


        /// <summary>
        /// Método responsável recuperar os dados
        /// </summary>
        protected override object SearchData()
        {
            // por enquanto esta fixo abaixo o status 2
            object searchResult = null;
            List<PurchaseOrder> result;
        
            // StartDate and EndDate are nullable; if either is empty, no query runs and null is
            // returned, which leaves the grid empty.
            if(this.createDateDateRangePicker.StartDate != null && this.createDateDateRangePicker.EndDate != null)
            {
                // The casts to DateTime rely on the null check above.
                result = this._purchaseOrderManager.FindByStatusAndDates("002", (DateTime)this.createDateDateRangePicker.StartDate, (DateTime)this.createDateDateRangePicker.EndDate);
                if (result != null)
                {
                    // The list is wrapped in an ObservableCollection because
                    // LoadMainListControlData accepts only that type through its "as" cast; a
                    // plain List would be dropped and the grid would show nothing.
                    searchResult = new ObservableCollection<PurchaseOrder>(result);
                }
            }
            return searchResult;
        }

        /// <summary>
        /// Método responsável em carrgar os dados no controle principal
        /// </summary>
        /// <param name="resultData">Array Collection contendo os dados</param>
        protected override void LoadMainListControlData(object resultData)
        {            
            this.IsProcessing = true;
            // ItemsSource is cleared first, so a null or unexpected result gives an empty grid
            // instead of keeping the previous rows.
            this.purchaseOrdersDataGrid.ItemsSource = null;

            ObservableCollection<PurchaseOrder> searchResult = resultData as ObservableCollection<PurchaseOrder>;            

            if (searchResult != null)
            {
                this.purchaseOrdersDataGrid.ItemsSource = searchResult;
            }
            // Columns are rebuilt on every load, including when the result is empty.
            this.SetupMainListControl();
            this.IsProcessing = false;
        }        
     

        /// <summary>
        /// Responsável em definir a configuração do controle 
        /// de pesquisa datagrid
        /// </summary>
        void SetupMainListControl()
        {
            // The existing columns are removed because this method runs on each load; without
            // this, every search would append another set of the three columns.
            this.purchaseOrdersDataGrid.Columns.Clear();

            // The index goes up after each insert, so the columns appear in the order number,
            // supplier, date.
            Int32 index = 0;

            #region Number

            LorraniaDataGridIntegerColumn purchaseOrderNumberColumn = new LorraniaDataGridIntegerColumn();
            purchaseOrderNumberColumn.Header = new LorraniaDataGridColumnHeader(
                    LorraniaGUILanguage.GetGUIText("Common", "PurchaseOrderNumberShort")
                );
            purchaseOrderNumberColumn.ColumnMode = ColumnMode.Data;
            purchaseOrderNumberColumn.Binding = new System.Windows.Data.Binding("PurchaseOrderNumber");
            purchaseOrderNumberColumn.Width = System.Windows.Controls.DataGridLength.Auto;

            this.purchaseOrdersDataGrid.Columns.Insert(index, purchaseOrderNumberColumn);

            index += 1;

            #endregion            

            #region Supplier

            LorraniaDataGridTextColumn partyNameColumn = new LorraniaDataGridTextColumn();
            partyNameColumn.Header = new LorraniaDataGridColumnHeader(
                    LorraniaGUILanguage.GetGUIText("Common", "Supplier")
                );
            partyNameColumn.ColumnMode = ColumnMode.Data;
            // Nested path: each order's Party1 object is read and its Name is displayed.
            partyNameColumn.Binding = new System.Windows.Data.Binding("Party1.Name");
            partyNameColumn.Width = System.Windows.Controls.DataGridLength.Auto;

            this.purchaseOrdersDataGrid.Columns.Insert(index, partyNameColumn);

            index += 1;

            #endregion            

            #region Date

            LorraniaDataGridDateColumn dateColumn = new LorraniaDataGridDateColumn();
            dateColumn.Header = new LorraniaDataGridColumnHeader(
                    LorraniaGUILanguage.GetGUIText("Common", "Date")
                );
            dateColumn.ColumnMode = ColumnMode.Data;
            dateColumn.Binding = new System.Windows.Data.Binding("CreateDate");
            dateColumn.Width = System.Windows.Controls.DataGridLength.Auto;

            this.purchaseOrdersDataGrid.Columns.Insert(index, dateColumn);

            index += 1;


            #endregion

            //-----------------------------------------------------------------
            // Ajustar visibilidade
            //-----------------------------------------------------------------
            this.purchaseOrdersDataGrid.LoadUserPreferences();
        }
        #endregion
    }
}
