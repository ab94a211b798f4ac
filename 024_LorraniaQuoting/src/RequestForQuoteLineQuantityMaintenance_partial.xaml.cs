/*
 * Holds the state the dialog's partial class shares. The managers are resolved in Initialize, the
 * customer, item and quote come from the constructor, and the item-vendor record is found while
 * loading.
 */
#region

using System.Windows;
using Lorrania.BusinessObjects;
using Lorrania.Controls;
using Lorrania.Services.Maintenance.Service;

#endregion

namespace Lorrania.Quoting {
    /// <summary>
    /// Interaction logic for RequestForQuoteLineQuantityMaintenance.xaml
    /// </summary>
    public partial class RequestForQuoteLineQuantityMaintenance {
        #region field

        private IRequestForQuoteLineQuantityManager _requestForQuoteLineQuantityManager;
        private IItemVendorManager _itemVendorManager;
        private IQuoteManager _quoteManager;
        private IQuoteAssemblyManager _quoteAssemblyManager;
        private IQuoteAssemblyFormulaVariableManager _quoteAssemblyFormulaVariableManager;

        private Party _customer;
        private Item _item;
        private Lorrania.BusinessObjects.Quote _quote;
        private ItemVendor _itemVendor;

        #endregion
    }
}
