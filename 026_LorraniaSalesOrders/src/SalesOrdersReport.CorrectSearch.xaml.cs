/*
 * Adjusts the report's filter controls into a consistent set of choices by reading and writing the
 * controls themselves, so the corrected selections are what the window then shows. For the item
 * class, customer and location ranges, an empty upper end takes the lower end's value and reversed
 * ends are swapped. Unselected status, release, date and view choices fall back to enumeration
 * defaults, and an early start date is raised. The upper part number is cleared when only one
 * value is meant. The four sort choices are moved up to fill gaps, padded with index 0, and later
 * repeats are cleared.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using Lorrania.Client.Controls;
using Lorrania.Client;
using Lorrania.BusinessObjects;
using DevExpress.XtraReports.UI;
using DevExpress.XtraPrinting;
using Lorrania.Controls;
using Lorrania.BusinessObjects.Enums;

namespace Lorrania.SalesOrders
{
    /// <summary>
    /// Interaction logic for SalesOrdersReport.xaml
    /// </summary>
    public partial class SalesOrdersReport : LorraniaQueryWindowUserControl
    {
        /// <summary>
        /// Corrects the search data.
        /// </summary>
        protected override void CorrectSearchData()
        {
            //Fill region Sort Explication
            if (this.itemClassRangeToComboBox.ComboBox.SelectedIndex == -1)
            {
                // An empty upper bound takes the lower bound's index, so the range covers a single
                // item class; if the lower bound is also -1, both stay unselected.
                this.itemClassRangeToComboBox.ComboBox.SelectedIndex = this.itemClassRangeFromComboBox.ComboBox.SelectedIndex;
            }

            // Reversed bounds are swapped, e.g. From 5 and To 2 become From 2 and To 5; an
            // unselected From (-1) never triggers a swap because any selected To is larger.
            if (this.itemClassRangeToComboBox.ComboBox.SelectedIndex < this.itemClassRangeFromComboBox.ComboBox.SelectedIndex)
            {
                var lowerValue = this.itemClassRangeToComboBox.ComboBox.SelectedIndex;
                this.itemClassRangeToComboBox.ComboBox.SelectedIndex = this.itemClassRangeFromComboBox.ComboBox.SelectedIndex;
                this.itemClassRangeFromComboBox.ComboBox.SelectedIndex = lowerValue;
            }

            //Fill region Print Range
            if (this.customerRangeToComboBox.ComboBox.SelectedIndex == -1)
            {
                // Same rule as the item class range: a missing upper customer bound collapses the
                // range to the lower bound.
                this.customerRangeToComboBox.ComboBox.SelectedIndex = this.customerRangeFromComboBox.ComboBox.SelectedIndex;
            }

            // Swaps reversed customer bounds so the lower index is always in the From box.
            if (this.customerRangeToComboBox.ComboBox.SelectedIndex < this.customerRangeFromComboBox.ComboBox.SelectedIndex)
            {
                var lowerValue1 = this.customerRangeToComboBox.ComboBox.SelectedIndex;
                this.customerRangeToComboBox.ComboBox.SelectedIndex = this.customerRangeFromComboBox.ComboBox.SelectedIndex;
                this.customerRangeFromComboBox.ComboBox.SelectedIndex = lowerValue1;
            }

            //Fill region Sort Explication
            if (this.locationRangeToComboBox.ComboBox.SelectedIndex == -1)
            {
                // Same single-value fallback for the location range.
                this.locationRangeToComboBox.ComboBox.SelectedIndex = this.locationRangeFromComboBox.ComboBox.SelectedIndex;
            }

            if (this.locationRangeToComboBox.ComboBox.SelectedIndex < this.locationRangeFromComboBox.ComboBox.SelectedIndex)
            {
                var lowerValue2 = this.locationRangeToComboBox.ComboBox.SelectedIndex;
                this.locationRangeToComboBox.ComboBox.SelectedIndex = this.locationRangeFromComboBox.ComboBox.SelectedIndex;
                this.locationRangeFromComboBox.ComboBox.SelectedIndex = lowerValue2;
            }

            //Fill region POStatus Explication
            if (this.poStatusComboBox.ComboBox.SelectedItem == null)
            {
                // The fallback is set through SelectedValue, so it only takes effect if the
                // combo's items expose these enumeration values as their values.
                this.poStatusComboBox.ComboBox.SelectedValue = SalesOrderDictionary.POStatusOptionsEnum.All;
            }

            //Fill region Order Release Explication
            if (this.orderReleaseStatusComboBox.ComboBox.SelectedItem == null)
            {
                this.orderReleaseStatusComboBox.ComboBox.SelectedValue = SalesOrderDictionary.WorkOrderReleasedOptionsEnum.All;
            }

            //Fill region Date Options
            if (this.dateOptionsComboBox.ComboBox.SelectedItem==null)
            {
                this.dateOptionsComboBox.ComboBox.SelectedValue = SalesOrderDictionary.SalesOrderDateRangeOptionsEnum.None;
            }

            if (this.dateRangePicker.StartDate == DateTime.MinValue)
            {
                // DateTime.MinValue is earlier than any date SqlDateTime can hold, so an unset
                // start date is raised to SqlDateTime's lowest value.
                this.dateRangePicker.StartDate = System.Data.SqlTypes.SqlDateTime.MinValue.Value;
            }

            //Fill region View Options
            if (this.viewOptionsComboBox.ComboBox.SelectedItem==null)
            {
                this.viewOptionsComboBox.ComboBox.SelectedValue = SalesOrderDictionary.SalesOrderViewOptionsEnum.All;
            }

            //Fill region Search Part Number Options
            if (this.searchPartNumberFromTextBox.Text == string.Empty || this.searchPartNumberFromTextBox.Text == this.searchPartNumberToTextBox.Text || this.exactMatchCheckBox.IsChecked == true)
            {
                // With an empty lower value, identical bounds or exact match checked, the search
                // is for one part number (or none), so the upper bound is dropped.
                this.searchPartNumberToTextBox.Text=string.Empty;
            }

            // Gathers the selected sort indices in box order, skipping unselected boxes so gaps
            // close up: box1=2, box2 unset, box3=5, box4 unset gives [2, 5].
            List<int> headerList = new List<int>();
            if (this.sortByComboBox1.ComboBox.SelectedIndex > -1)
            {
                headerList.Add(this.sortByComboBox1.ComboBox.SelectedIndex);
            }

            if (this.sortByComboBox2.ComboBox.SelectedIndex > -1)
            {
                headerList.Add(this.sortByComboBox2.ComboBox.SelectedIndex);
            }

            if (this.sortByComboBox3.ComboBox.SelectedIndex > -1)
            {
                headerList.Add(this.sortByComboBox3.ComboBox.SelectedIndex);
            }

            if (this.sortByComboBox4.ComboBox.SelectedIndex > -1)
            {
                headerList.Add(this.sortByComboBox4.ComboBox.SelectedIndex);
            }

            if (headerList.Count < 4)
            {
                // Pads with index 0 until there are four entries, so [2, 5] becomes [2, 5, 0, 0];
                // the break stops the loop as soon as the count reaches four.
                for (var i = 0; i < 4; i++)
                {
                    headerList.Add(0);
                    if (headerList.Count == 4)
                    {
                        break;
                    }
                }

                // Writes the compacted list back to boxes 1 to 4 in order; this only runs when
                // some box was unselected, so a full set of four choices is left as chosen.
                for (var i = 0; i < (headerList.Count); i++)
                {
                    switch (i)
                    {
                        case 0:
                            this.sortByComboBox1.ComboBox.SelectedIndex = headerList[i];
                            break;
                        case 1:
                            this.sortByComboBox2.ComboBox.SelectedIndex = headerList[i];
                            break;
                        case 2:
                            this.sortByComboBox3.ComboBox.SelectedIndex = headerList[i];
                            break;
                        case 3:
                            this.sortByComboBox4.ComboBox.SelectedIndex = headerList[i];
                            break;
                        default:
                            break;
                    }
                }
            }

            // Repeats are cleared from the last box backwards, each box compared only with the
            // boxes before it, so the earliest occurrence of a sort key wins. With [2, 5, 0, 0],
            // box 4 equals box 3 and is set to None.
            if (this.sortByComboBox4.ComboBox.SelectedIndex == this.sortByComboBox3.ComboBox.SelectedIndex || this.sortByComboBox4.ComboBox.SelectedIndex == this.sortByComboBox2.ComboBox.SelectedIndex || this.sortByComboBox4.ComboBox.SelectedIndex == this.sortByComboBox1.ComboBox.SelectedIndex)
            {
                this.sortByComboBox4.ComboBox.SelectedValue = SalesOrderDictionary.SalesOrderSortOptionsEnum.None;
            }

            // Box 3 is compared only with boxes 1 and 2, so in the [2, 5, 0, 0] example it keeps
            // index 0.
            if (this.sortByComboBox3.ComboBox.SelectedIndex == this.sortByComboBox2.ComboBox.SelectedIndex || this.sortByComboBox3.ComboBox.SelectedIndex == this.sortByComboBox1.ComboBox.SelectedIndex)
            {
                this.sortByComboBox3.ComboBox.SelectedValue = SalesOrderDictionary.SalesOrderSortOptionsEnum.None;
            }

            // Box 1 is never cleared; only box 2 can lose its choice here.
            if (this.sortByComboBox2.ComboBox.SelectedIndex == this.sortByComboBox1.ComboBox.SelectedIndex)
            {
                this.sortByComboBox2.ComboBox.SelectedValue = SalesOrderDictionary.SalesOrderSortOptionsEnum.None;
            }

        }
    }
}
