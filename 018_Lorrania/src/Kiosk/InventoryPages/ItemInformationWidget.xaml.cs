/*
 * A kiosk user control that builds its layout from XAML and sends item inquiry button clicks to
 * the item main page through UIManager navigation.
 */
using System.Windows;
using System.Windows.Controls;
using Lorrania.BusinessObjects;
using Lorrania.Client;
using Lorrania.Kiosk.UIManager;

namespace Lorrania.Kiosk.InventoryPages
{
    #region Documentation

    /// <summary>
    /// Interaction logic for ItemInformationWidget.xaml
    /// </summary>

    #endregion

    public partial class ItemInformationWidget : UserControl
    {
        public ItemInformationWidget()
        {
            InitializeComponent();
        }

        private void ItemInquiryButton_Click( object sender, RoutedEventArgs e )
        {
            UIManager.UIManager.NavigateItemMainPage();
        }
    }
}
