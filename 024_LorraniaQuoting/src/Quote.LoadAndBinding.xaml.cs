/*
 * Pushes the quote held in _masterQuote into the window's controls: the search box text, the quote
 * grid's data context with its property bindings, and the quantities grid's item source. Each
 * loader raises IsProcessing on entry and lowers it when done. LoadQuoteData clears and reassigns
 * the grid's context, then calls SetQuoteBinding. SetQuoteBinding binds controls by property path
 * and, when both _masterQuote and _item are set, fills missing quote values from the item, the
 * user context or fixed defaults.
 */
namespace Lorrania.Quoting
{
    using System.Linq;
    using System.Linq.Expressions;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;

    using DevExpress.XtraPrinting;
    using Lorrania.BusinessObjects;
    using Lorrania.Client;
    using Lorrania.Controls;
    using Lorrania.Maintenance;
    using Lorrania.Resources.Properties;
    using Lorrania.Services;

    using UIControls = Lorrania.Controls;

    /// <summary>
    /// Interaction logic for Quote.xaml
    /// </summary>
    public partial class Quote : LorraniaWindowUserControl
    {
        private void LoadSearchQuoteData()
        {
            base.IsProcessing = true;

            if (this._masterQuote != null)
            {
                this.searchQuoteNumberTextBox.Text = this._masterQuote.QuoteNumber;
            }
            else
            {
                this.searchQuoteNumberTextBox.Text = "";
            }

            base.IsProcessing = false;
        }

        private void LoadQuoteData()
        {
            base.IsProcessing = true;

            // Clearing first means a null _masterQuote leaves the grid with no context instead of
            // still showing the previously loaded quote.
            this.quoteGrid.DataContext = null;

            if (this._masterQuote != null)
            {
                this.quoteGrid.DataContext = this._masterQuote;
            }

            SetQuoteBinding();

            base.IsProcessing = false;
        }

        private void SetQuoteBinding()
        {
            // Each string path is resolved against the control's DataContext; dotted paths such as
            // Party.Name read through the quote's related objects, and Party1 supplies the
            // salesperson.
            this.quoteNumberTextBox.SetBinding(TextBox.TextProperty, "QuoteNumber");
            this.customerTextBox.SetBinding(TextBox.TextProperty, "Party.Name");
            this.phoneTextBox.SetBinding(TextBox.TextProperty, "Party.Phone");
            this.cellPhoneTextBox.SetBinding(TextBox.TextProperty, "Party.CellPhone");
            this.faxTextBox.SetBinding(TextBox.TextProperty, "Party.Fax");
            this.emailTextBox.SetBinding(TextBox.TextProperty, "Party.Email");
            this.partNumberTextBox.SetBinding(TextBox.TextProperty, "PartNumber");
            this.revisionTextBox.SetBinding(TextBox.TextProperty, "Revision");

            this.salespersonTextBox.SetBinding(TextBox.TextProperty, "Party1.Name");
            this.salespersonCommissionPercentageTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "SalespersonCommissionPercentage");

            this.externalReferenceNumberTextBox.SetBinding(TextBox.TextProperty, "ExternalReferenceNumber");
            this.lockCheckBox.SetBinding(CheckBox.IsCheckedProperty, "Lock");

            this.divisionComboBox.ComboBox.SetBinding(ComboBox.SelectedItemProperty, "Division");
            this.quotePurposeTextBox.SetBinding(TextBox.TextProperty, "QuotePurpose");
            this.quoteWeightTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "QuoteWeight");
            this.commentTextBox.SetBinding(TextBox.TextProperty, "Comment");            

            // The checks below run after the bindings so they can read what the bindings just
            // placed in the controls. For example, a quote whose Revision shows as empty gets
            // _item.Revision copied into it.
            if (this._masterQuote != null && this._item != null)
            {
                // A null IsChecked is the indeterminate state, such as a missing Lock value; it is
                // replaced with false.
                if (!this.lockCheckBox.IsChecked.HasValue)
                {
                    //
                    // If Edit or View Mode, and user do not check/uncheck Lock checkbox
                    //
                    this._masterQuote.Lock = false;
                }
                // Only an exactly empty string triggers the copy; whitespace is kept as the
                // revision.
                if (this.revisionTextBox.Text == string.Empty)
                {
                    //
                    // Since no revision number is defined, copy from item revision number
                    //
                    this._masterQuote.Revision = this._item.Revision;
                }
                if (this.partNumberTextBox.Text == string.Empty)
                {
                    //
                    // Since no part number is defined, copy from item part number
                    //
                    this._masterQuote.PartNumber = this._item.PartNumber;
                }
                if (this.divisionComboBox.ComboBox.SelectedItem == null)
                {
                    //
                    // Default the division to current user's division
                    //
                    this._masterQuote.Division = base.UserContext.CurrentDivision;
                }
                // Unlike the checks above, this one tests the quote's property directly rather
                // than a control.
                if (this._masterQuote.User == null)
                {
                    //
                    // Set the current user
                    //
                    this._masterQuote.User = base.UserContext.CurrentUser;
                }
            }
        }        

        private void LoadQuoteQuantitiesDataGridData()
        {
            base.IsProcessing = true;

            // Reset so a null _masterQuote shows an empty grid rather than the previous quote's
            // quantities.
            this.quoteQuantitiesDataGrid.ItemsSource = null;

            if (this._masterQuote != null)
            {
                this.quoteQuantitiesDataGrid.ItemsSource = this._masterQuote.QuoteQuantityList;
            }

            // Runs whether or not a source was assigned, so the grid is set up even when empty.
            SetupQuoteQuantitiesDataGrid();

            base.IsProcessing = false;
        }
    }
}
