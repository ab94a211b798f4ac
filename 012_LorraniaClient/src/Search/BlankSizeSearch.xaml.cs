/*
 * Works out a blank size that fits a whole number of rectangular parts. Trims and spacing come
 * from the chosen machine setup, or are 0 when none is chosen, and the user may edit them. From
 * these values two grids are filled with candidate blank widths and lengths, one row per part
 * count. Picking a row in each grid fills the width, length and parts-per-blank boxes, and
 * SelectData stores those values and closes the window. Code that changes controls sets
 * IsProcessing, so the event handlers return early and do not re-enter LoadSizeData or Search.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Lorrania.Client.Controls;
using Lorrania.Controls;
using Lorrania.Services.Cache;
using Lorrania.BusinessObjects;
using Lorrania.Client.Util;
using System.Collections.ObjectModel;
using Lorrania.Services;

namespace Lorrania.Client.Search
{
    /// <summary>
    /// Interaction logic for BlankSizeSearch.xaml
    /// </summary>
    public partial class BlankSizeSearch : LorraniaSearchDialogUserControl
    {
        /// <summary>
        /// Only SelectData assigns this, and only when all three result boxes parse, so it stays
        /// null if the window closes any other way.
        /// </summary>
        private decimal? _blankWidth= null;
        public decimal? SelectedBlankWidth
        {
            get
            {
                return _blankWidth;
            }
        }

        private decimal? _blankLength = null;
        public decimal? SelectedBlankLength
        {
            get
            {
                return _blankLength;
            }
        }

        private int? _partsPerBlank = null;
        public int? SelectedPartsPerBlank
        {
            get
            {
                return _partsPerBlank;
            }
        }

        /// <summary>
        /// Multiplied by the part count in the width list; the parameterless constructor leaves it
        /// at 0, so each row then holds only trims and spacing.
        /// </summary>
        public decimal PartWidth { get; set; }

        public decimal PartLength { get; set; }
        private MachineSetup _machineSetup;

        public BlankSizeSearch()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Stores the part size the candidate lists multiply by, before the XAML controls are
        /// built.
        /// </summary>
        public BlankSizeSearch(decimal partWidth, decimal partLength)
        {
            this.PartWidth = partWidth;
            this.PartLength = partLength;

            InitializeComponent();
        }

        protected override void LoadControlsData()
        {
            // The combo box is filled before the base class continues its own loading.
            this.LoadMachineSetupComboBoxData();

            base.LoadControlsData();
        }

        private void LoadMachineSetupComboBoxData()
        {
            this.IsProcessing = true;

            GenericUtil<MachineSetup>.LoadComboBoxCachedData(
                CachedData.MachineSetupList,
                new ComboBox[] { this.machineSetupComboBox.ComboBox });

            // Shows each MachineSetup item by its Description rather than by its type name.
            this.machineSetupComboBox.ComboBox.SetValue(ComboBox.DisplayMemberPathProperty, "Description");

            this.IsProcessing = false;
        }

        protected override void SetupControls()
        {
            this.IsProcessing = true;
            // Clears the selection while IsProcessing is set, so the combo box SelectionChanged
            // handler returns early; with no setup chosen, LoadMachineData writes zeros.
            this.machineSetupComboBox.ComboBox.SelectedIndex = -1;
            this._machineSetup = null;
            this.IsProcessing = false;

            this.LoadMachineData();
            this.LoadSizeData();

            // Both grids have just lost their selection, so this empties the three result boxes.
            this.Search();

            this.machineSetupComboBox.Focus();
        }

        public override void Search()
        {
            this.CalculateBlankSize();
        }

        private void LoadMachineData()
        {
            this.IsProcessing = true;

            // The setup's values are copied once into editable boxes; the lists read the boxes
            // afterwards, so user edits win over the setup.
            if (this._machineSetup != null)
            {
                //Do not load trim and spacing from database because Use have right to change it by yourself.
                this.bottomTrimTextBox.Value = this._machineSetup.BottomTrim;
                this.leftTrimTextBox.Value = this._machineSetup.LeftTrim;
                this.partsSpacingTextBox.Value = this._machineSetup.PartsSpacing;
                this.rightTrimTextBox.Value = this._machineSetup.RightTrim;
                this.topTrimTextBox.Value = this._machineSetup.TopTrim;
            }
            else
            {
                //Initialise trim and spacing value with 0.
                this.bottomTrimTextBox.Value = 0;
                this.leftTrimTextBox.Value = 0;
                this.partsSpacingTextBox.Value = 0;
                this.rightTrimTextBox.Value = 0;
                this.topTrimTextBox.Value = 0;
            }

            this.IsProcessing = false;
        }

        private void LoadSizeData()
        {
            // Each Load method resets IsProcessing to false when it ends. It is set to true again
            // before each SelectedIndex change so that grid SelectionChanged does not run Search
            // partway through. Clearing both selections means any change to trims, spacing or
            // setup discards the rows the user picked.
            this.LoadWidthListDataGridData();
            this.IsProcessing = true;
            this.widthListDataGrid.SelectedIndex = -1;
            this.IsProcessing = true;
            this.LoadLengthListDataGridData();
            this.IsProcessing = true;
            this.lengthListDataGrid.SelectedIndex = -1;
            this.IsProcessing = false;
        }

        private void LoadWidthListDataGridData()
        {
            this.IsProcessing = true;
            this.widthListDataGrid.ItemsSource = null;

            decimal topTrim = 0;
            decimal bottomTrim = 0;
            decimal partsSpacing = 0;
            // All three boxes must be non-null and parse as decimals; otherwise the grid stays
            // empty, though its column is still rebuilt.
            if (this.topTrimTextBox.Value != null
                && this.bottomTrimTextBox.Value != null
                && this.partsSpacingTextBox.Value != null
                && Decimal.TryParse(this.topTrimTextBox.Value.ToString(), out topTrim)
                && Decimal.TryParse(this.bottomTrimTextBox.Value.ToString(), out bottomTrim)
                && Decimal.TryParse(this.partsSpacingTextBox.Value.ToString(), out partsSpacing)
                )
            {
                ObservableCollection<decimal> topList = new ObservableCollection<decimal>();

                // Row i - 1 holds the width for i parts across. For example, with top trim 5,
                // bottom trim 5, part width 20 and spacing 2, i = 3 gives 5 + 5 + 60 + 4 = 74,
                // shown in row 2.
                for (int i = 1; i <= 200; i++)
                {
                    decimal value = topTrim + bottomTrim + (this.PartWidth * i) + ((i - 1) * partsSpacing);

                    topList.Add(value);
                }

                this.widthListDataGrid.ItemsSource = topList;
            }
            this.SetupWidthListDataGrid();
            this.widthListDataGrid.UpdateLayout();

            this.IsProcessing = false;
        }

        private void SetupWidthListDataGrid()
        {
            this.widthListDataGrid.Columns.Clear();

            LorraniaDataGridMeasureColumn column = new LorraniaDataGridMeasureColumn();
            column.CanUserSort = false;
            column.ColumnMode = ColumnMode.Fill;
            // The "." path binds to the decimal row item itself.
            column.Binding = new Binding(".");
            column.Width = DataGridLength.Auto;

            this.widthListDataGrid.Columns.Insert(0, column);
        }

        private void LoadLengthListDataGridData()
        {
            this.IsProcessing = true;
            this.lengthListDataGrid.ItemsSource = null;

            decimal leftTrim = 0;
            decimal rightTrim = 0;
            decimal partsSpacing = 0;
            // Same rule as the width list, but it uses the left and right trims together with the
            // part length.
            if (this.leftTrimTextBox.Value != null
                && this.rightTrimTextBox.Value != null
                && this.partsSpacingTextBox.Value != null
                && Decimal.TryParse(this.leftTrimTextBox.Value.ToString(), out leftTrim)
                && Decimal.TryParse(this.rightTrimTextBox.Value.ToString(), out rightTrim)
                && Decimal.TryParse(this.partsSpacingTextBox.Value.ToString(), out partsSpacing)
                )
            {
                ObservableCollection<decimal> leftList = new ObservableCollection<decimal>();

                // Row i - 1 holds the length for i parts along the blank, with the same spacing
                // count i - 1.
                for (int i = 1; i <= 200; i++)
                {
                    decimal value = leftTrim + rightTrim + (this.PartLength * i) + ((i - 1) * partsSpacing);

                    leftList.Add(value);
                }

                this.lengthListDataGrid.ItemsSource = leftList;
            }
            this.SetupLengthListDataGrid();
            this.lengthListDataGrid.UpdateLayout();

            this.IsProcessing = false;
        }

        private void SetupLengthListDataGrid()
        {
            this.lengthListDataGrid.Columns.Clear();

            LorraniaDataGridMeasureColumn column = new LorraniaDataGridMeasureColumn();
            column.CanUserSort = false;
            column.ColumnMode = ColumnMode.Fill;
            column.Binding = new Binding(".");
            column.Width = DataGridLength.Auto;

            this.lengthListDataGrid.Columns.Insert(0, column);
        }

        private void CalculateBlankSize()
        {
            this.IsProcessing = true;

            // Both grids need a selected row; otherwise the result boxes are cleared, so
            // SelectData will do nothing.
            if (this.widthListDataGrid.SelectedIndex != -1
                && this.lengthListDataGrid.SelectedIndex != -1)
            {
                int selectedWidthIndex = this.widthListDataGrid.SelectedIndex;
                int selectedLengthIndex = this.lengthListDataGrid.SelectedIndex;

                // The cast relies on the grids holding only decimals, which is all the load
                // methods put in them.
                decimal selectedWidthValue = (decimal)this.widthListDataGrid.Items[selectedWidthIndex];
                decimal selectedLengthValue = (decimal)this.lengthListDataGrid.Items[selectedLengthIndex];

                this.widthTextBox.Value = selectedWidthValue;
                this.lengthTextBox.Value = selectedLengthValue;

                // A row index n means n + 1 parts on that side, so the total is the product; for
                // example, width row 2 and length row 4 give 3 * 5 = 15 parts.
                this.partsPerBlankTextBox.Value = (selectedWidthIndex + 1) * (selectedLengthIndex + 1);
            }
            else
            {
                this.widthTextBox.Value = null;
                this.lengthTextBox.Value = null;
                this.partsPerBlankTextBox.Value = null;
            }

            this.IsProcessing = false;
        }

        protected override void SelectData()
        {
            decimal blankWidth = 0;
            decimal blankLength = 0;
            int partsPerBlank = 0;

            // The result boxes are parsed again rather than trusted. If any box is null or fails
            // to parse, nothing is stored and the window stays open.
            if (this.widthTextBox.Value != null
                && this.lengthTextBox.Value != null
                && this.partsPerBlankTextBox.Value != null
                && Decimal.TryParse(this.widthTextBox.Value.ToString(), out blankWidth)
                && Decimal.TryParse(this.lengthTextBox.Value.ToString(), out blankLength)
                && int.TryParse(this.partsPerBlankTextBox.Value.ToString(), out partsPerBlank))
            {
                _blankWidth = blankWidth;
                _blankLength = blankLength;
                _partsPerBlank = partsPerBlank;

                this.CloseWindow();
            }
        }


        #region Ui Control Methods

        private void MachineSetupComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (this.IsProcessing)
                return;
            // If the selected item is not a MachineSetup, for example when nothing is selected,
            // this becomes null and the trims fall back to 0.
            this._machineSetup = this.machineSetupComboBox.ComboBox.SelectedItem as MachineSetup;
            this.LoadMachineData();
            this.LoadSizeData();
            
            this.Search();
        }

        private void TextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (this.IsProcessing)
                return;
            // Rebuilds both lists from the current box values. The rebuild clears both grid
            // selections, so the following Search empties the result boxes.
            this.LoadSizeData();
            this.Search();
        }

        private void WidthListDataGrid_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (this.IsProcessing)
                return;
            // A newly picked width row only fills the result boxes if a length row is also
            // selected.
            this.Search();
        }

        private void LengthListDataGrid_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (this.IsProcessing)
                return;
            // Mirrors the width grid: a new length row recomputes the result boxes, which are
            // filled only when both grids have a selection.
            this.Search();
        }


        #endregion


    }
}
