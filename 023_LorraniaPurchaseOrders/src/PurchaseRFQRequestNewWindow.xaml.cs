using System;
using System.CodeDom.Compiler;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;

using Lorrania.Client.Controls;
using Lorrania.Services;
using Lorrania.Persistence;
using Lorrania.Services.PurchaseOrders.Service;
using Lorrania.Resources;
using Lorrania.BusinessObjects;
using Lorrania.Client.UIManager;
using Lorrania.Services.Maintenance.Service;

namespace Lorrania.PurchaseOrders
{
	/// <summary>
	/// Interaction logic for PurchaseRFQRequestNewWindow.xaml
	/// </summary>
    [GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
    public partial class PurchaseRFQRequestNewWindow : LorraniaMaintenanceDialogUserControl, IComponentConnector
	{
        private IPurchaseRFQLineManager _purchaseRFQLineManager = null;
        private IItemManager _itemManager = null;

        #region common fields

        public PurchaseRFQLine PurchaseRFQLine
        {
            get
            {
                return WorkingData as PurchaseRFQLine;
            }
            set
            {
                WorkingData = value;
            }
        }

        #endregion

        #region constructor

        public PurchaseRFQRequestNewWindow( PurchaseRFQLine request )
        {
            this.EditData = request;

            InitializeComponent();
        }

        public override void Initialize()
        {
            _purchaseRFQLineManager = ManagerFactory.GetInstance().GetManager<IPurchaseRFQLineManager>();
            _itemManager = ManagerFactory.GetInstance().GetManager<IItemManager>();

            base.Initialize();
        }

        protected override void LoadControlsData()
        {
            base.LoadControlsData();
        }

        protected override void CreateData()
        {            
			PurchaseRFQLine = new PurchaseRFQLine();

			base.CreateData();
        }

		protected override void SetBinding()
		{
            partNumberTextBox.SetBinding( TextBox.TextProperty, "PartNumber" );
            descriptionTextBox.SetBinding( TextBox.TextProperty, "Description" );
            revisionTextBox.SetBinding( TextBox.TextProperty, "Revision" );
            stockWidthTextBox.SetBinding( TextBox.TextProperty, "StockWidth" );
			stockLengthTextBox.SetBinding( TextBox.TextProperty, "StockLength" );
            quantityRequested1TextBox.SetBinding( TextBox.TextProperty, "Quantity1" );
            quantityRequested2TextBox.SetBinding( TextBox.TextProperty, "Quantity2" );
            quantityRequested3TextBox.SetBinding( TextBox.TextProperty, "Quantity3" );
            quantityRequested4TextBox.SetBinding( TextBox.TextProperty, "Quantity4" );
            quantityRequested5TextBox.SetBinding( TextBox.TextProperty, "Quantity5" );
            quantityRequested6TextBox.SetBinding( TextBox.TextProperty, "Quantity6" );
            quantityRequested7TextBox.SetBinding( TextBox.TextProperty, "Quantity7" );
            quantityRequested8TextBox.SetBinding( TextBox.TextProperty, "Quantity8" );
            notesTextBox.SetBinding( TextBox.TextProperty, "Notes" );

			base.SetBinding();
		}

    	protected override BusinessEntityBase GetData( BusinessEntityBase existData )
		{
			BusinessEntityBase retValue = null;

			PurchaseRFQLine request = existData as PurchaseRFQLine;

			if ( request != null )
			{
				if ( request.IsNew )
				{
					PurchaseRFQLine newData = new PurchaseRFQLine();
					newData.CopyIncludeChildrenFrom( request );
					retValue = newData;
				}
				else if ( _purchaseRFQLineManager != null )
				{
                    retValue = _purchaseRFQLineManager.FindById( request.Id );
				}
			}

			return retValue;
		}

		protected override void SetMainButtonsStatus()
		{
			this.okButton.IsEnabled = IsEdit ? true : false;

			base.SetMainButtonsStatus();
		}

		#endregion

        private void SearchItemButton_Click( object sender, RoutedEventArgs e )
        {
            SearchItem();
        }

        private void SearchItem()
        {
            int itemType = 0;
            int priorityItemType = 0;
            int maxNumItems = 0;
            string searchText = partNumberTextBox.Text.Trim();
            bool canEditPriority = false;
            bool resultFlag = false;
            
            // Search Item.
            Item selectedItem = null;
            UIManager.UIManager.ShowItemAdvanceSearchDialog( ref itemType, ref priorityItemType, ref maxNumItems, ref searchText, ref canEditPriority, ref selectedItem, ref resultFlag, false );

            if ( selectedItem != null )
            {
                PurchaseRFQLine.Item = _itemManager.FindById( selectedItem.Id );
            }
        }

        private void PartNumberTextBox_KeyDown( object sender, System.Windows.Input.KeyEventArgs e )
        {
            if ( e.Key == Key.Return || e.Key == Key.Return )
            {
                string partNumber = partNumberTextBox.Text.Trim();

                // Search Item.
                if ( partNumber.Length > 0 )
                {
                    Item foundItem = _itemManager.FindByPartNumber( partNumber );
                    if ( foundItem == null )
                    {
                        SearchItemButton_Click( null, null );
                    }
                    else
                    {
                        PurchaseRFQLine.Item = _itemManager.FindById( foundItem.Id );
                    }
                }
                else
                {
                    PurchaseRFQLine.Item = null;
                }
            }
        }

        #region save data

        protected override bool SaveData()
        {
            if ( PurchaseRFQLine != null && _purchaseRFQLineManager != null )
            {
                IsProcessing = true;
                try
                {
                    _purchaseRFQLineManager.Save( PurchaseRFQLine );
                    IsEdit = false;
                }
                catch ( Exception e )
                {
                    UIManager.UIManager.ShowErrorMessageBox( LorraniaGUILanguage.GetGUIText( "Common", "UnableSaveDataErrorDialogMessage", e.ToString() ) );
                    IsProcessing = false;

                    return false;
                }
                IsProcessing = false;
            }

            return true;
        }

        protected override void EndSaveData()
        {
            ReturnData = PurchaseRFQLine;
            base.EndSaveData();
        }

		#endregion

        private void AddItemButton_Click( object sender, RoutedEventArgs e )
        {
            Item addedItem = UIManager.UIManager.ShowItemQuickAddDialog( partNumberTextBox.Text.Trim() );
            if ( addedItem != null )
            {
                PurchaseRFQLine.Item = _itemManager.FindById( addedItem.Id );
            }
        }
	}
}
