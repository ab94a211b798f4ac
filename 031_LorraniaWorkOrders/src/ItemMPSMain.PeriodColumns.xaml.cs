/*
 * Builds the columns of the item MPS data grid from a calendar period definition, and supplies the
 * report hooks that the maintenance window base class calls through its overrides.
 * SetupPeriodOption rebuilds the grid from scratch. It adds a Type column, then one decimal column
 * for each non-null period slot, headed with the date that slot starts on, counted forward in
 * weeks from the start date picker. CreateReport picks a report class by the selected report type
 * code. LoadReportData passes the grid to SetupParamters and then returns the grid's current rows
 * for that report. The period columns bind to Period01 to Period26 on each row, so the row objects
 * need those property names for values to appear.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Lorrania.BusinessObjects;
using Lorrania.Client.Controls;
using Lorrania.Controls;
using Lorrania.Resources;
using Lorrania.WorkOrders.Report;
using Lorrania.WorkOrders.Util;
using System.Collections.ObjectModel;

namespace Lorrania.WorkOrders
{
	public partial class ItemMPSMain : LorraniaMaintenanceWindowUserControl
	{
		/// <summary>
		/// Rebuilds every column of mpsDataGrid for the given period layout. Period1 to Period26
		/// are read in order. Each one that is not null adds one column, and its value is the
		/// length of that slot in weeks, which moves the running date forward for the next header.
		/// A null slot adds no column and does not move the date, so the next non-null slot is
		/// headed with the date the skipped one would have shown. Calling it again replaces the
		/// whole column set rather than adding to it.
		/// </summary>
		private void SetupPeriodOption(CalendarPeriod period)
		{
			// Clearing first lets each call start from an empty grid, so the insert positions
			// below, which start at zero, line up with the end of the column list.
			mpsDataGrid.Columns.Clear();
			// Running insert position. It rises only when a column is actually added, so the
			// inserted columns stay contiguous with no gaps for null slots. Because the grid was
			// just cleared, each insert lands at the end, which makes it an append in slot order.
			int iCountColumn = 0;
            
            // The Type column is always present and always first, whatever the period definition
            // holds.
            LorraniaDataGridTextColumn colType = new LorraniaDataGridTextColumn();
            // The Type header text comes from the GUI language table under the Common group, so it
            // follows the user's language, while the period headers below are formatted dates.
            colType.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Type"));
            colType.ColumnMode = ColumnMode.Static;
            colType.Binding = new Binding("Type");
			colType.Width = DataGridLength.Auto;
			mpsDataGrid.Columns.Insert(iCountColumn, colType);
			iCountColumn++;
            
            // The first period column is headed with today's date unless the start date picker
            // holds a value, in which case that value is used instead.
            DateTime currentDate = DateTime.Today;
            if (startDatePicker.Value != null) currentDate = ((DateTime)startDatePicker.Value);

			if (period.Period1 != null)
			{
				LorraniaDataGridDecimalColumn colPeriod1 = new LorraniaDataGridDecimalColumn();
                // The header shows the date this slot begins, formatted with the current culture's
                // short date pattern. It is read before the running date is advanced below.
                colPeriod1.Header = new LorraniaDataGridColumnHeader(currentDate.ToShortDateString());
				colPeriod1.ColumnMode = ColumnMode.Static;
				// Binding paths use two-digit names Period01 to Period09, while the period
				// definition properties are Period1 to Period9 without the leading zero.
				colPeriod1.Binding = new Binding("Period01");
				colPeriod1.Width = DataGridLength.Auto;
				mpsDataGrid.Columns.Insert(iCountColumn, colPeriod1);
				
				// Advances the running date by the slot length in weeks. Example: with start day D
				// and a Period1 of 2, the next column is headed D plus 14 days. A Period2 of 4
				// then puts the third header at D plus 42 days.
				currentDate = currentDate.AddDays((int)period.Period1 * 7);
				iCountColumn++;
			}
			// Each remaining slot repeats the same steps with its own binding name, so a change to
			// header, width or mode has to be made in all twenty-six blocks.
			if (period.Period2 != null)
			{
				LorraniaDataGridDecimalColumn colPeriod2 = new LorraniaDataGridDecimalColumn();
				colPeriod2.Header = new LorraniaDataGridColumnHeader(currentDate.ToShortDateString());
				colPeriod2.ColumnMode = ColumnMode.Static;
				colPeriod2.Binding = new Binding("Period02");
				colPeriod2.Width = DataGridLength.Auto;
				mpsDataGrid.Columns.Insert(iCountColumn, colPeriod2);
				
				currentDate = currentDate.AddDays((int)period.Period2 * 7);
				iCountColumn++;
			}
			if (period.Period3 != null)
			{
				LorraniaDataGridDecimalColumn colPeriod3 = new LorraniaDataGridDecimalColumn();
				colPeriod3.Header = new LorraniaDataGridColumnHeader(currentDate.ToShortDateString());
				colPeriod3.ColumnMode = ColumnMode.Static;
				colPeriod3.Binding = new Binding("Period03");
				colPeriod3.Width = DataGridLength.Auto;
				mpsDataGrid.Columns.Insert(iCountColumn, colPeriod3);
				
				currentDate = currentDate.AddDays((int)period.Period3 * 7);
				iCountColumn++;
			}
			if (period.Period4 != null)
			{
				LorraniaDataGridDecimalColumn colPeriod4 = new LorraniaDataGridDecimalColumn();
				colPeriod4.Header = new LorraniaDataGridColumnHeader(currentDate.ToShortDateString());
				colPeriod4.ColumnMode = ColumnMode.Static;
				colPeriod4.Binding = new Binding("Period04");
				colPeriod4.Width = DataGridLength.Auto;
				mpsDataGrid.Columns.Insert(iCountColumn, colPeriod4);
				
				currentDate = currentDate.AddDays((int)period.Period4 * 7);
				iCountColumn++;
			}
			if (period.Period5 != null)
			{
				LorraniaDataGridDecimalColumn colPeriod5 = new LorraniaDataGridDecimalColumn();
				colPeriod5.Header = new LorraniaDataGridColumnHeader(currentDate.ToShortDateString());
				colPeriod5.ColumnMode = ColumnMode.Static;
				colPeriod5.Binding = new Binding("Period05");
				colPeriod5.Width = DataGridLength.Auto;
				mpsDataGrid.Columns.Insert(iCountColumn, colPeriod5);
				
				currentDate = currentDate.AddDays((int)period.Period5 * 7);
				iCountColumn++;
			}
			if (period.Period6 != null)
			{
				LorraniaDataGridDecimalColumn colPeriod6 = new LorraniaDataGridDecimalColumn();
				colPeriod6.Header = new LorraniaDataGridColumnHeader(currentDate.ToShortDateString());
				colPeriod6.ColumnMode = ColumnMode.Static;
				colPeriod6.Binding = new Binding("Period06");
				colPeriod6.Width = DataGridLength.Auto;
				mpsDataGrid.Columns.Insert(iCountColumn, colPeriod6);

				currentDate = currentDate.AddDays((int)period.Period6 * 7);
                iCountColumn++;
            }
			if (period.Period7 != null)
			{
				LorraniaDataGridDecimalColumn colPeriod7 = new LorraniaDataGridDecimalColumn();
				colPeriod7.Header = new LorraniaDataGridColumnHeader(currentDate.ToShortDateString());
				colPeriod7.ColumnMode = ColumnMode.Static;
				colPeriod7.Binding = new Binding("Period07");
				colPeriod7.Width = DataGridLength.Auto;
				mpsDataGrid.Columns.Insert(iCountColumn, colPeriod7);
				
				currentDate = currentDate.AddDays((int)period.Period7 * 7);
				iCountColumn++;
			}
			if (period.Period8 != null)
			{
				LorraniaDataGridDecimalColumn colPeriod8 = new LorraniaDataGridDecimalColumn();
				colPeriod8.Header = new LorraniaDataGridColumnHeader(currentDate.ToShortDateString());
				colPeriod8.ColumnMode = ColumnMode.Static;
				colPeriod8.Binding = new Binding("Period08");
				colPeriod8.Width = DataGridLength.Auto;
				mpsDataGrid.Columns.Insert(iCountColumn, colPeriod8);
				
				currentDate = currentDate.AddDays((int)period.Period8 * 7);
				iCountColumn++;
			}
			if (period.Period9 != null)
			{
				LorraniaDataGridDecimalColumn colPeriod9 = new LorraniaDataGridDecimalColumn();
				colPeriod9.Header = new LorraniaDataGridColumnHeader(currentDate.ToShortDateString());
				colPeriod9.ColumnMode = ColumnMode.Static;
				colPeriod9.Binding = new Binding("Period09");
				colPeriod9.Width = DataGridLength.Auto;
				mpsDataGrid.Columns.Insert(iCountColumn, colPeriod9);
				
				currentDate = currentDate.AddDays((int)period.Period9 * 7);
				iCountColumn++;
			}
			// From slot ten on, the binding number already has two digits and matches the
			// definition's property number directly.
			if (period.Period10 != null)
			{
				LorraniaDataGridDecimalColumn colPeriod10 = new LorraniaDataGridDecimalColumn();
				colPeriod10.Header = new LorraniaDataGridColumnHeader(currentDate.ToShortDateString());
				colPeriod10.ColumnMode = ColumnMode.Static;
				colPeriod10.Binding = new Binding("Period10");
				colPeriod10.Width = DataGridLength.Auto;
				mpsDataGrid.Columns.Insert(iCountColumn, colPeriod10);
				
				currentDate = currentDate.AddDays((int)period.Period10 * 7);
				iCountColumn++;
			}
			if (period.Period11 != null)
			{
				LorraniaDataGridDecimalColumn colPeriod11 = new LorraniaDataGridDecimalColumn();
				colPeriod11.Header = new LorraniaDataGridColumnHeader(currentDate.ToShortDateString());
				colPeriod11.ColumnMode = ColumnMode.Static;
				colPeriod11.Binding = new Binding("Period11");
				colPeriod11.Width = DataGridLength.Auto;
				mpsDataGrid.Columns.Insert(iCountColumn, colPeriod11);
				
				currentDate = currentDate.AddDays((int)period.Period11 * 7);
				iCountColumn++;
			}
			if (period.Period12 != null)
			{
				LorraniaDataGridDecimalColumn colPeriod12 = new LorraniaDataGridDecimalColumn();
				colPeriod12.Header = new LorraniaDataGridColumnHeader(currentDate.ToShortDateString());
				colPeriod12.ColumnMode = ColumnMode.Static;
				colPeriod12.Binding = new Binding("Period12");
				colPeriod12.Width = DataGridLength.Auto;
				mpsDataGrid.Columns.Insert(iCountColumn, colPeriod12);
				
				currentDate = currentDate.AddDays((int)period.Period12 * 7);
				iCountColumn++;
			}
			if (period.Period13 != null)
			{
				LorraniaDataGridDecimalColumn colPeriod13 = new LorraniaDataGridDecimalColumn();
				colPeriod13.Header = new LorraniaDataGridColumnHeader(currentDate.ToShortDateString());
				colPeriod13.ColumnMode = ColumnMode.Static;
				colPeriod13.Binding = new Binding("Period13");
				colPeriod13.Width = DataGridLength.Auto;
				mpsDataGrid.Columns.Insert(iCountColumn, colPeriod13);
				
				currentDate = currentDate.AddDays((int)period.Period13 * 7);
				iCountColumn++;
			}
			if (period.Period14 != null)
			{
				LorraniaDataGridDecimalColumn colPeriod14 = new LorraniaDataGridDecimalColumn();
				colPeriod14.Header = new LorraniaDataGridColumnHeader(currentDate.ToShortDateString());
				colPeriod14.ColumnMode = ColumnMode.Static;
				colPeriod14.Binding = new Binding("Period14");
				colPeriod14.Width = DataGridLength.Auto;
				mpsDataGrid.Columns.Insert(iCountColumn, colPeriod14);
				
				// The slot value is still multiplied by seven days, but here it is passed to
				// AddDays without the explicit int cast used in the first thirteen slots.
				currentDate = currentDate.AddDays(period.Period14 * 7);
				iCountColumn++;
			}
			if (period.Period15 != null)
			{
				LorraniaDataGridDecimalColumn colPeriod15 = new LorraniaDataGridDecimalColumn();
				colPeriod15.Header = new LorraniaDataGridColumnHeader(currentDate.ToShortDateString());
				colPeriod15.ColumnMode = ColumnMode.Static;
				colPeriod15.Binding = new Binding("Period15");
				colPeriod15.Width = DataGridLength.Auto;
				mpsDataGrid.Columns.Insert(iCountColumn, colPeriod15);
				
				currentDate = currentDate.AddDays(period.Period15 * 7);
				iCountColumn++;
			}
			if (period.Period16 != null)
			{
				LorraniaDataGridDecimalColumn colPeriod16 = new LorraniaDataGridDecimalColumn();
				colPeriod16.Header = new LorraniaDataGridColumnHeader(currentDate.ToShortDateString());
				colPeriod16.ColumnMode = ColumnMode.Static;
				colPeriod16.Binding = new Binding("Period16");
				colPeriod16.Width = DataGridLength.Auto;
				mpsDataGrid.Columns.Insert(iCountColumn, colPeriod16);
				
				currentDate = currentDate.AddDays(period.Period16 * 7);
				iCountColumn++;
			}
			if (period.Period17 != null)
			{
				LorraniaDataGridDecimalColumn colPeriod17 = new LorraniaDataGridDecimalColumn();
				colPeriod17.Header = new LorraniaDataGridColumnHeader(currentDate.ToShortDateString());
				colPeriod17.ColumnMode = ColumnMode.Static;
				colPeriod17.Binding = new Binding("Period17");
				colPeriod17.Width = DataGridLength.Auto;
				mpsDataGrid.Columns.Insert(iCountColumn, colPeriod17);
				
				currentDate = currentDate.AddDays(period.Period17 * 7);
				iCountColumn++;
			}
			if (period.Period18 != null)
			{
				LorraniaDataGridDecimalColumn colPeriod18 = new LorraniaDataGridDecimalColumn();
				colPeriod18.Header = new LorraniaDataGridColumnHeader(currentDate.ToShortDateString());
				colPeriod18.ColumnMode = ColumnMode.Static;
				colPeriod18.Binding = new Binding("Period18");
				colPeriod18.Width = DataGridLength.Auto;
				mpsDataGrid.Columns.Insert(iCountColumn, colPeriod18);
				
				currentDate = currentDate.AddDays(period.Period18 * 7);
				iCountColumn++;
			}
			if (period.Period19 != null)
			{
				LorraniaDataGridDecimalColumn colPeriod19 = new LorraniaDataGridDecimalColumn();
				colPeriod19.Header = new LorraniaDataGridColumnHeader(currentDate.ToShortDateString());
				colPeriod19.ColumnMode = ColumnMode.Static;
				colPeriod19.Binding = new Binding("Period19");
				colPeriod19.Width = DataGridLength.Auto;
				mpsDataGrid.Columns.Insert(iCountColumn, colPeriod19);
				
				currentDate = currentDate.AddDays(period.Period19 * 7);
				iCountColumn++;
			}
			if (period.Period20 != null)
			{
				LorraniaDataGridDecimalColumn colPeriod20 = new LorraniaDataGridDecimalColumn();
				colPeriod20.Header = new LorraniaDataGridColumnHeader(currentDate.ToShortDateString());
				colPeriod20.ColumnMode = ColumnMode.Static;
				colPeriod20.Binding = new Binding("Period20");
				colPeriod20.Width = DataGridLength.Auto;
				mpsDataGrid.Columns.Insert(iCountColumn, colPeriod20);
				
				currentDate = currentDate.AddDays(period.Period20 * 7);
				iCountColumn++;
			}
			if (period.Period21 != null)
			{
				LorraniaDataGridDecimalColumn colPeriod21 = new LorraniaDataGridDecimalColumn();
				colPeriod21.Header = new LorraniaDataGridColumnHeader(currentDate.ToShortDateString());
				colPeriod21.ColumnMode = ColumnMode.Static;
				colPeriod21.Binding = new Binding("Period21");
				colPeriod21.Width = DataGridLength.Auto;
				mpsDataGrid.Columns.Insert(iCountColumn, colPeriod21);
				
				currentDate = currentDate.AddDays(period.Period21 * 7);
				iCountColumn++;
			}
			if (period.Period22 != null)
			{
				LorraniaDataGridDecimalColumn colPeriod22 = new LorraniaDataGridDecimalColumn();
				colPeriod22.Header = new LorraniaDataGridColumnHeader(currentDate.ToShortDateString());
				colPeriod22.ColumnMode = ColumnMode.Static;
				colPeriod22.Binding = new Binding("Period22");
				colPeriod22.Width = DataGridLength.Auto;
				mpsDataGrid.Columns.Insert(iCountColumn, colPeriod22);
				
				currentDate = currentDate.AddDays(period.Period22 * 7);
				iCountColumn++;
			}
			if (period.Period23 != null)
			{
				LorraniaDataGridDecimalColumn colPeriod23 = new LorraniaDataGridDecimalColumn();
				colPeriod23.Header = new LorraniaDataGridColumnHeader(currentDate.ToShortDateString());
				colPeriod23.ColumnMode = ColumnMode.Static;
				colPeriod23.Binding = new Binding("Period23");
				colPeriod23.Width = DataGridLength.Auto;
				mpsDataGrid.Columns.Insert(iCountColumn, colPeriod23);
				
				currentDate = currentDate.AddDays(period.Period23 * 7);
				iCountColumn++;
			}
			if (period.Period24 != null)
			{
				LorraniaDataGridDecimalColumn colPeriod24 = new LorraniaDataGridDecimalColumn();
				colPeriod24.Header = new LorraniaDataGridColumnHeader(currentDate.ToShortDateString());
				colPeriod24.ColumnMode = ColumnMode.Static;
				colPeriod24.Binding = new Binding("Period24");
				colPeriod24.Width = DataGridLength.Auto;
				mpsDataGrid.Columns.Insert(iCountColumn, colPeriod24);
				
				currentDate = currentDate.AddDays(period.Period24 * 7);
				iCountColumn++;
			}
			if (period.Period25 != null)
			{
				LorraniaDataGridDecimalColumn colPeriod25 = new LorraniaDataGridDecimalColumn();
				colPeriod25.Header = new LorraniaDataGridColumnHeader(currentDate.ToShortDateString());
				colPeriod25.ColumnMode = ColumnMode.Static;
				colPeriod25.Binding = new Binding("Period25");
				colPeriod25.Width = DataGridLength.Auto;
				mpsDataGrid.Columns.Insert(iCountColumn, colPeriod25);
				
				currentDate = currentDate.AddDays(period.Period25 * 7);
				iCountColumn++;
			}
			// Period26 is the last slot read, so a definition can produce at most 26 period
			// columns plus the Type column, 27 in all.
			if (period.Period26 != null)
			{
				LorraniaDataGridDecimalColumn colPeriod26 = new LorraniaDataGridDecimalColumn();
				colPeriod26.Header = new LorraniaDataGridColumnHeader(currentDate.ToShortDateString());
				colPeriod26.ColumnMode = ColumnMode.Static;
				colPeriod26.Binding = new Binding("Period26");
				colPeriod26.Width = DataGridLength.Auto;
				mpsDataGrid.Columns.Insert(iCountColumn, colPeriod26);
				
				// The date advanced after the final slot is not read again.
				currentDate = currentDate.AddDays(period.Period26 * 7);
				iCountColumn++;
			}

            // The name and the user preferences are applied only after all columns exist, so
            // LoadUserPreferences acts on the rebuilt column set rather than on the cleared one.
            this.mpsDataGrid.Name = "MPSDataGrid";
            mpsDataGrid.LoadUserPreferences();
		}

		/// <summary>
		/// Maps the chosen report division to a report object. Only two type codes are recognised:
		/// 051001 gives ItemMPSMainReport and 051002 gives MPSMultipleMainReport. A null division,
		/// a division with no report, or any other code returns null.
		/// </summary>
		protected override LorraniaReport CreateReport(ReportDivision reportDivision)
		{
			LorraniaReport lorraniaReport = null;
			// Both the division and its report are checked for null before the type code is read.
			if (reportDivision != null && reportDivision.Report != null)
			{
				if (reportDivision.Report.ReportType.Code == "051001")
					lorraniaReport = new ItemMPSMainReport();
				else if (reportDivision.Report.ReportType.Code == "051002")
					lorraniaReport = new MPSMultipleMainReport();
			}
			// Callers receive null when nothing matched, including for an unrecognised code.
			return lorraniaReport;
		}

        /// <summary>
        /// Supplies the data the report prints, which is the collection the grid is currently
        /// showing.
        /// </summary>
        protected override object LoadReportData()
        {
            // The as cast yields null if the grid has no ItemsSource or is bound to any other
            // collection type, and that null is then what gets returned.
            ObservableCollection<MPSDataByPeriod> mpsCol = mpsDataGrid.ItemsSource as ObservableCollection<MPSDataByPeriod>;
            LorraniaDataGrid lorraniaDataGrid = mpsDataGrid;
            // SetupParamters receives the grid itself, not the rows. It runs before the return, so
            // its work is finished by the time the report gets the data.
            SetupParamters(lorraniaDataGrid);
            // The same collection instance the grid is bound to is returned, so the report works
            // from the rows the grid currently holds.
            return mpsCol;
        }
    }
}
