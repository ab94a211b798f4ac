/*
 * Rebuilds the columns of mpsDataGrid from a FiscalCalendar each time it is called. It first
 * clears the grid and adds a read-only text column bound to Type. It then adds up to thirteen
 * read-only decimal columns bound to Period01 through Period13, one for each period whose start
 * date is set. Each header is either the plain month name, when the period description matches
 * that month exactly (periods 1 to 12 only), or a "from - to" short-date range. Once every column
 * is in place, the grid is renamed and LoadUserPreferences runs against the finished column set.
 */
using System;
using System.Windows;
using Lorrania.BusinessObjects;
using Lorrania.Controls;
using Lorrania.Client;
using Lorrania.Client.Controls;
using Lorrania.Resources;

namespace Lorrania.WorkOrders {
    /// <summary>
    /// Interaction logic for ItemMPSMain.xaml
    /// </summary>
    public partial class ItemMPSMain : LorraniaMaintenanceWindowUserControl
    {
        /// <summary>
        /// Builds the whole column layout in one pass from the given calendar, so it can be called
        /// again whenever the calendar changes. The period argument is dereferenced in every block
        /// with no null check, so it must not be null. Periods are visited in fixed order 1 to 13,
        /// and that order becomes the left-to-right column order.
        /// </summary>
        private void SetupFiscalOption(FiscalCalendar period)
        {
            // Removes whatever columns the grid already has, so columns from an earlier call don't
            // pile up next to the new ones.
            this.mpsDataGrid.Columns.Clear();
            // Running insert position, bumped after every column that is actually added. For
            // example, if periods 1, 2 and 4 are set and period 3 is not, Type lands at 0,
            // Period01 at 1, Period02 at 2 and Period04 at 3, with no gap.
            int seq = 0;
            #region Type
            // The variable named lotNumber holds the Type column, which is always added and always
            // sits first, at index 0.
            LorraniaDataGridTextColumn lotNumber = new LorraniaDataGridTextColumn();
            // This header text comes from the GUI language lookup, unlike the period headers,
            // which are built from calendar data.
            lotNumber.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Type"));
            lotNumber.ColumnMode = Lorrania.Controls.ColumnMode.ReadOnly;
            lotNumber.Binding = new System.Windows.Data.Binding("Type");
            // Auto width lets the column size itself to the wider of its header and its cells.
            lotNumber.Width = System.Windows.Controls.DataGridLength.Auto;
            mpsDataGrid.Columns.Insert(seq, lotNumber);
            seq++;
            #endregion
            // One header string is shared by all period blocks. Each block assigns it before using
            // it, so text from a previous period never leaks into the next header.
            string headertext = string.Empty;
            #region Period 1
            // A period with no start date gets no column and leaves seq unchanged, so every later
            // column shifts one place left.
            if (period.Period1DateFrom != null)
            {
                // This is exact, case-sensitive string equality. A description such as "january"
                // or a translated month name fails the test, and the header becomes a date range
                // instead.
                if (period.Period1Description == "January")
                {
                    headertext = "January";
                }
                else
                {
                    // Both dates are formatted with ToShortDateString, which follows the current
                    // culture. The header reads as the start date, then " - ", then the end date,
                    // so the same calendar can look different on machines with different regional
                    // settings.
                    headertext = Convert.ToDateTime(period.Period1DateFrom).ToShortDateString() + " - " + Convert.ToDateTime(period.Period1DateTo).ToShortDateString();
                }

                //Column 1
                LorraniaDataGridDecimalColumn column1 = new LorraniaDataGridDecimalColumn();
                // The header object wraps whichever text the branch above picked, either a month
                // name or a date range.
                column1.Header = new LorraniaDataGridColumnHeader(headertext);
                // ReadOnly mode keeps the period figures display-only in this grid.
                column1.ColumnMode = Lorrania.Controls.ColumnMode.ReadOnly;
                // The binding path is looked up by name on each row object when the grid runs. If
                // no property is called Period01, WPF leaves the cells empty rather than throwing.
                column1.Binding = new System.Windows.Data.Binding("Period01");
                column1.Width = System.Windows.Controls.DataGridLength.Auto;

                // Since seq always equals the current column count, this insert appends the column
                // at the end.
                mpsDataGrid.Columns.Insert(seq, column1);
                seq++;

            }
            #endregion
            #region Period 2
            // Period 2 follows the same pattern: a month-name header only for an exact "February"
            // description, otherwise a date range, bound to Period02.
            if (period.Period2DateFrom != null)
            {
                if (period.Period2Description == "February")
                {
                    headertext = "February";
                }
                else
                {
                    headertext = Convert.ToDateTime(period.Period2DateFrom).ToShortDateString() + " - " + Convert.ToDateTime(period.Period2DateTo).ToShortDateString();
                }

                //Column 1
                LorraniaDataGridDecimalColumn column1 = new LorraniaDataGridDecimalColumn();
                column1.Header = new LorraniaDataGridColumnHeader(headertext);
                column1.ColumnMode = Lorrania.Controls.ColumnMode.ReadOnly;
                column1.Binding = new System.Windows.Data.Binding("Period02");
                column1.Width = System.Windows.Controls.DataGridLength.Auto;

                mpsDataGrid.Columns.Insert(seq, column1);
                seq++;

            }
            #endregion
            #region Period 3
            // Period 3 is skipped when its start date is null; otherwise its column goes right
            // after the last column added, whichever that was.
            if (period.Period3DateFrom != null)
            {
                if (period.Period3Description == "March")
                {
                    headertext = "March";
                }
                else
                {
                    headertext = Convert.ToDateTime(period.Period3DateFrom).ToShortDateString() + " - " + Convert.ToDateTime(period.Period3DateTo).ToShortDateString();
                }

                //Column 1
                LorraniaDataGridDecimalColumn column1 = new LorraniaDataGridDecimalColumn();
                column1.Header = new LorraniaDataGridColumnHeader(headertext);
                column1.ColumnMode = Lorrania.Controls.ColumnMode.ReadOnly;
                column1.Binding = new System.Windows.Data.Binding("Period03");
                column1.Width = System.Windows.Controls.DataGridLength.Auto;

                mpsDataGrid.Columns.Insert(seq, column1);
                seq++;

            }
            #endregion
            #region Period 4
            // Period 4 builds its header and column the same way, bound to Period04.
            if (period.Period4DateFrom != null)
            {
                if (period.Period4Description == "April")
                {
                    headertext = "April";
                }
                else
                {
                    headertext = Convert.ToDateTime(period.Period4DateFrom).ToShortDateString() + " - " + Convert.ToDateTime(period.Period4DateTo).ToShortDateString();
                }

                //Column 1
                LorraniaDataGridDecimalColumn column1 = new LorraniaDataGridDecimalColumn();
                column1.Header = new LorraniaDataGridColumnHeader(headertext);
                column1.ColumnMode = Lorrania.Controls.ColumnMode.ReadOnly;
                column1.Binding = new System.Windows.Data.Binding("Period04");
                column1.Width = System.Windows.Controls.DataGridLength.Auto;

                mpsDataGrid.Columns.Insert(seq, column1);
                seq++;

            }
            #endregion
            #region Period 5
            // Period 5 is built the same way; binding paths keep two-digit numbering (Period05),
            // which matters when the row properties are renamed.
            if (period.Period5DateFrom != null)
            {
                if (period.Period5Description == "May")
                {
                    headertext = "May";
                }
                else
                {
                    headertext = Convert.ToDateTime(period.Period5DateFrom).ToShortDateString() + " - " + Convert.ToDateTime(period.Period5DateTo).ToShortDateString();
                }

                //Column 1
                LorraniaDataGridDecimalColumn column1 = new LorraniaDataGridDecimalColumn();
                column1.Header = new LorraniaDataGridColumnHeader(headertext);
                column1.ColumnMode = Lorrania.Controls.ColumnMode.ReadOnly;
                column1.Binding = new System.Windows.Data.Binding("Period05");
                column1.Width = System.Windows.Controls.DataGridLength.Auto;

                mpsDataGrid.Columns.Insert(seq, column1);
                seq++;

            }
            #endregion
            #region Period 6
            // Period 6 is built the same way, bound to Period06.
            if (period.Period6DateFrom != null)
            {
                if (period.Period6Description == "June")
                {
                    headertext = "June";
                }
                else
                {
                    headertext = Convert.ToDateTime(period.Period6DateFrom).ToShortDateString() + " - " + Convert.ToDateTime(period.Period6DateTo).ToShortDateString();
                }

                //Column 1
                LorraniaDataGridDecimalColumn column1 = new LorraniaDataGridDecimalColumn();
                column1.Header = new LorraniaDataGridColumnHeader(headertext);
                column1.ColumnMode = Lorrania.Controls.ColumnMode.ReadOnly;
                column1.Binding = new System.Windows.Data.Binding("Period06");
                column1.Width = System.Windows.Controls.DataGridLength.Auto;

                mpsDataGrid.Columns.Insert(seq, column1);
                seq++;

            }
            #endregion
            #region Period 7
            // Period 7 is built the same way, bound to Period07.
            if (period.Period7DateFrom != null)
            {
                if (period.Period7Description == "July")
                {
                    headertext = "July";
                }
                else
                {
                    headertext = Convert.ToDateTime(period.Period7DateFrom).ToShortDateString() + " - " + Convert.ToDateTime(period.Period7DateTo).ToShortDateString();
                }

                //Column 1
                LorraniaDataGridDecimalColumn column1 = new LorraniaDataGridDecimalColumn();
                column1.Header = new LorraniaDataGridColumnHeader(headertext);
                column1.ColumnMode = Lorrania.Controls.ColumnMode.ReadOnly;
                column1.Binding = new System.Windows.Data.Binding("Period07");
                column1.Width = System.Windows.Controls.DataGridLength.Auto;

                mpsDataGrid.Columns.Insert(seq, column1);
                seq++;

            }
            #endregion
            #region Period 8
            // Period 8 is built the same way, bound to Period08.
            if (period.Period8DateFrom != null)
            {
                if (period.Period8Description == "August")
                {
                    headertext = "August";
                }
                else
                {
                    headertext = Convert.ToDateTime(period.Period8DateFrom).ToShortDateString() + " - " + Convert.ToDateTime(period.Period8DateTo).ToShortDateString();
                }

                //Column 1
                LorraniaDataGridDecimalColumn column1 = new LorraniaDataGridDecimalColumn();
                column1.Header = new LorraniaDataGridColumnHeader(headertext);
                column1.ColumnMode = Lorrania.Controls.ColumnMode.ReadOnly;
                column1.Binding = new System.Windows.Data.Binding("Period08");
                column1.Width = System.Windows.Controls.DataGridLength.Auto;

                mpsDataGrid.Columns.Insert(seq, column1);
                seq++;

            }
            #endregion
            #region Period 9
            // Period 9 is the last period whose binding path needs a leading zero (Period09).
            if (period.Period9DateFrom != null)
            {
                if (period.Period9Description == "September")
                {
                    headertext = "September";
                }
                else
                {
                    headertext = Convert.ToDateTime(period.Period9DateFrom).ToShortDateString() + " - " + Convert.ToDateTime(period.Period9DateTo).ToShortDateString();
                }

                //Column 1
                LorraniaDataGridDecimalColumn column1 = new LorraniaDataGridDecimalColumn();
                column1.Header = new LorraniaDataGridColumnHeader(headertext);
                column1.ColumnMode = Lorrania.Controls.ColumnMode.ReadOnly;
                column1.Binding = new System.Windows.Data.Binding("Period09");
                column1.Width = System.Windows.Controls.DataGridLength.Auto;

                mpsDataGrid.Columns.Insert(seq, column1);
                seq++;

            }
            #endregion
            #region Period 10
            // From period 10 on, binding paths have no padding (Period10), since the number
            // already has two digits.
            if (period.Period10DateFrom != null)
            {
                if (period.Period10Description == "October")
                {
                    headertext = "October";
                }
                else
                {
                    headertext = Convert.ToDateTime(period.Period10DateFrom).ToShortDateString() + " - " + Convert.ToDateTime(period.Period10DateTo).ToShortDateString();
                }

                //Column 1
                LorraniaDataGridDecimalColumn column1 = new LorraniaDataGridDecimalColumn();
                column1.Header = new LorraniaDataGridColumnHeader(headertext);
                column1.ColumnMode = Lorrania.Controls.ColumnMode.ReadOnly;
                column1.Binding = new System.Windows.Data.Binding("Period10");
                column1.Width = System.Windows.Controls.DataGridLength.Auto;

                mpsDataGrid.Columns.Insert(seq, column1);
                seq++;

            }
            #endregion
            #region Period 11
            // Period 11 is built the same way, bound to Period11.
            if (period.Period11DateFrom != null)
            {
                if (period.Period11Description == "November")
                {
                    headertext = "November";
                }
                else
                {
                    headertext = Convert.ToDateTime(period.Period11DateFrom).ToShortDateString() + " - " + Convert.ToDateTime(period.Period11DateTo).ToShortDateString();
                }

                //Column 1
                LorraniaDataGridDecimalColumn column1 = new LorraniaDataGridDecimalColumn();
                column1.Header = new LorraniaDataGridColumnHeader(headertext);
                column1.ColumnMode = Lorrania.Controls.ColumnMode.ReadOnly;
                column1.Binding = new System.Windows.Data.Binding("Period11");
                column1.Width = System.Windows.Controls.DataGridLength.Auto;

                mpsDataGrid.Columns.Insert(seq, column1);
                seq++;

            }
            #endregion
            #region Period 12
            // Period 12 is the last period that checks for a month name, here "December".
            if (period.Period12DateFrom != null)
            {
                if (period.Period12Description == "December")
                {
                    headertext = "December";
                }
                else
                {
                    headertext = Convert.ToDateTime(period.Period12DateFrom).ToShortDateString() + " - " + Convert.ToDateTime(period.Period12DateTo).ToShortDateString();
                }

                //Column 1
                LorraniaDataGridDecimalColumn column1 = new LorraniaDataGridDecimalColumn();
                column1.Header = new LorraniaDataGridColumnHeader(headertext);
                column1.ColumnMode = Lorrania.Controls.ColumnMode.ReadOnly;
                column1.Binding = new System.Windows.Data.Binding("Period12");
                column1.Width = System.Windows.Controls.DataGridLength.Auto;

                mpsDataGrid.Columns.Insert(seq, column1);
                seq++;

            }
            #endregion
            #region Period 13
            // Period 13 has no month-name check, so when present its header is always the date
            // range.
            if (period.Period13DateFrom != null)
            {
                // A description on period 13 has no effect on the header text.
                headertext = Convert.ToDateTime(period.Period13DateFrom).ToShortDateString() + " - " + Convert.ToDateTime(period.Period13DateTo).ToShortDateString();
                //Column 1
                LorraniaDataGridDecimalColumn column1 = new LorraniaDataGridDecimalColumn();
                column1.Header = new LorraniaDataGridColumnHeader(headertext);
                column1.ColumnMode = Lorrania.Controls.ColumnMode.ReadOnly;
                column1.Binding = new System.Windows.Data.Binding("Period13");
                column1.Width = System.Windows.Controls.DataGridLength.Auto;

                // With all thirteen periods present, this column sits at index 13, making fourteen
                // columns in total with Type.
                mpsDataGrid.Columns.Insert(seq, column1);
                seq++;

            }
            #endregion
            #region Final Setting
            // The grid is given a fixed name just before preferences are loaded, so that call
            // always sees this name, whatever the grid was called before.
            this.mpsDataGrid.Name = "MPSDataGrid";
            // This runs only after every column has been inserted, so whatever it applies acts on
            // the final, rebuilt set of columns rather than on a partial or cleared grid.
            this.mpsDataGrid.LoadUserPreferences();
            #endregion
        }
    }
}
