/*
 * A popup for one Item's CAD data. The user picks a DXF or image file, and a DXF file or a change
 * of material or machine starts AnalayzeNow. AnalayzeNow builds a MetacamTools instance to produce
 * a PDG file, a thumbnail and measurements; if that constructor throws, it falls back to
 * DFXAnalyzerUtil. The results are written onto Item (held in WorkingData) and shown in the text
 * box and the thumbnail. The IsProcessing flag makes the selection handlers return early while
 * controls are filled from code. Saving stores _picture first so that its Id can be linked to the
 * item through PictureFK before the item is saved.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;

using Lorrania.Services;
using Lorrania.Services.Maintenance.Service;
using Lorrania.BusinessObjects;
using Lorrania.Client.Util;
using Lorrania.Client.UIManager;
using Lorrania.Resources;
using Lorrania.Client.Controls;
using Lorrania.Services.Cache;

using MetamationIntegration;

using System.IO;

namespace Lorrania.Client.Metamation
{
    /// <summary>
    /// Interaction logic for ItemDetailsPopup.xaml
    /// </summary>
    public partial class ItemDetailsPopup : LorraniaMaintenanceDialogUserControl
    {
        /// <summary>
        /// Output files are named by plain concatenation with this folder, so it has to end with a
        /// separator; each analysis overwrites the same fixed file names.
        /// </summary>
        public static string DIR_USER_DOCUMENTS = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) + @"\LORRANIA Trak\";
        public static string FILE_PDG = @"metamation.pdg";
        public static string FILE_BMP = @"metamation.bmp";
        public static string FILE_LAYOUT = @"layout.lyt";
        public static string LAYOUT_FILE_BMP = @"layout.bmp";

        /// <summary>
        /// Typed view of WorkingData; the getter returns null when WorkingData holds something
        /// other than an Item.
        /// </summary>
        private Item Item
        {
            get { return WorkingData as Item; }
            set { WorkingData = value; }
        }
        private IItemManager _itemManager;
        private IMachineSetupManager _machineSetupManager;
        private IPictureManager _pictureManager;

        /// <summary>
        /// Picture whose Photo bytes hold the current thumbnail; SaveItem persists it and links it
        /// to the item only when it is non-null.
        /// </summary>
        private Picture _picture;

        /// <summary>
        /// Set to true when a MetacamTools instance could be constructed and false when the
        /// fallback ran; while false, opening an existing item loads its stored picture.
        /// </summary>
        private bool metamationActive = false;
        /// <summary>
        /// Fallback thickness, used when the item has no positive Thickness and shown in the
        /// disabled thickness box.
        /// </summary>
        private static double DEFAULT_THICKNESS = 0.125;

        public ItemDetailsPopup(Item inItem)
        {
            EditData = inItem;
            InitializeComponent();
        }

        /// <summary>
        /// The three managers are fetched before the base initialization, so the load, save and
        /// analysis overrides below can use them.
        /// </summary>
        public override void Initialize()
        {
            _itemManager = ManagerFactory.GetInstance().GetManager<IItemManager>();
            _machineSetupManager = ManagerFactory.GetInstance().GetManager<IMachineSetupManager>();
            _pictureManager = ManagerFactory.GetInstance().GetManager<IPictureManager>();

            base.Initialize();
        }

        protected override void LoadControlsData()
        {
            LoadMachineComboBoxData();
            LoadMaterialComboBoxData();
            base.LoadControlsData();
        }

        void LoadMachineComboBoxData()
        {
            // Raising IsProcessing while the combo is filled makes the SelectionChanged handlers
            // return early instead of starting an analysis.
            IsProcessing = true;

            List<MachineSetup> list = _machineSetupManager.FindAll();
            ObservableCollection<MachineSetup> data = new ObservableCollection<MachineSetup>(list);
            GenericUtil<MachineSetup>.LoadComboBoxCachedData(data, new ComboBox[] { machineSetupComboBox.ComboBox });

            machineSetupComboBox.ComboBox.DisplayMemberPath = "Description";

            IsProcessing = false;
        }

        void LoadMaterialComboBoxData()
        {
            IsProcessing = true;

            // Commodities come from the shared CachedData list rather than from a manager call,
            // and the sort below orders them by Code while Description is what the user sees.
            GenericUtil<Commodity>.LoadComboBoxCachedData(CachedData.CommodityList, new ComboBox[] { materialComboBox.ComboBox });

            materialComboBox.ComboBox.Items.SortDescriptions.Add(new System.ComponentModel.SortDescription("Code", System.ComponentModel.ListSortDirection.Ascending));
            materialComboBox.ComboBox.DisplayMemberPath = "Description";

            IsProcessing = false;
        }

        /// <summary>
        /// Reloads the item by Id so that the dialog edits the stored state. The result is null
        /// when the passed entity is not an Item or when no item manager has been set.
        /// </summary>
        protected override BusinessEntityBase GetData(BusinessEntityBase existData)
        {
            BusinessEntityBase result = null;
            Item inItem = existData as Item;

            if (inItem != null && _itemManager != null)
            {
                result = _itemManager.FindById(inItem.Id);
            }

            return result;
        }

        protected override void LoadControlsDataForOpenExist()
        {
            base.LoadControlsDataForOpenExist();
        }


        protected override void SetupControlsForOpenExist()
        {
            // Raised for the whole setup so that the selection changes made below do not start
            // AnalayzeNow.
            IsProcessing = true;

            thicknessTextBox.Text = DEFAULT_THICKNESS.ToString();

            thicknessTextBox.IsEnabled = false;


            fileTextBox.Clear();

            // The file path and the specification text are shown only when CadFile is non-empty;
            // otherwise the file box stays cleared and the details text keeps its previous value.
            if (Item.CadFile != null && Item.CadFile != string.Empty)
            {
                fileTextBox.Text = Item.CadFile;
                manufacturingDetails.Text = Item.CadSpecifications;
            }

            // Before any MetacamTools analysis has run in this dialog, the thumbnail comes from
            // the item's stored picture. A PictureFK that finds no picture clears the image.
            if (metamationActive == false)
            {
                if (Item.PictureFK != null)
                {
                    _picture = _pictureManager.FindById((int)Item.PictureFK);
                    if (_picture != null)
                        thumbnailImage.Source = Lorrania.Client.Util.Util.GetImageFromBinary(_picture.Photo);
                    else
                        thumbnailImage.Source = null;
                }
            }

            if (materialComboBox.ComboBox.Items.Count > 0)
                materialComboBox.ComboBox.SelectedIndex = 1;

            if (machineSetupComboBox.ComboBox.Items.Count > 0)
                machineSetupComboBox.ComboBox.SelectedIndex = 1;

            IsProcessing = false;

        }

        protected override void SetupControls()
        {
            // The path can only be set through the browse button, because the box is read-only but
            // still enabled so the full path can be selected and scrolled.
            fileTextBox.IsReadOnly = true;
            fileTextBox.IsEnabled = true;
            browseButton.IsEnabled = true;

        }

        protected override void SetBinding()
        {
            // These bindings name a property only and give no Source, so they read from the
            // DataContext the controls inherit. Their paths match the Item properties that
            // AnalayzeNow fills.
            cutLengthTextBox.SetBinding(Lorrania.Controls.LorraniaDecimalTextBox.ValueProperty, new Binding("CutLength"));
            turrentChangesTextBox.SetBinding(Lorrania.Controls.LorraniaIntegerTextBox.ValueProperty, new Binding("TurrentChanges"));
            piercesTextBox.SetBinding(Lorrania.Controls.LorraniaIntegerTextBox.ValueProperty, new Binding("Pierces"));
            toolsTextBox.SetBinding(Lorrania.Controls.LorraniaIntegerTextBox.ValueProperty, new Binding("Tools"));
            cutTimeTextBox.SetBinding(Lorrania.Controls.LorraniaDecimalTextBox.ValueProperty, new Binding("CutTime"));
            partAreaTextBox.SetBinding(Lorrania.Controls.LorraniaDecimalTextBox.ValueProperty, new Binding("PartArea"));
        }


        private void machineSetupComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Changes made from code during loading or analysis are ignored, while any user change
            // reruns the analysis with the new machine.
            if (IsProcessing)
                return;

            if (machineSetupComboBox.ComboBox.SelectedIndex < 0)
            {
                machineSetupComboBox.ComboBox.SelectedIndex = -1;
            }

            AnalayzeNow();
        }

        private void materialComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Same guard as the machine handler: only a user selection reruns the analysis, using
            // the new material code.
            if (IsProcessing)
                return;

            if (materialComboBox.ComboBox.SelectedIndex < 0)
            {
                materialComboBox.ComboBox.SelectedIndex = -1;
            }

            AnalayzeNow();

        }

        private void browseButton_Click(object sender, RoutedEventArgs e)
        {
            System.Windows.Forms.OpenFileDialog openFileDialog = new System.Windows.Forms.OpenFileDialog();
            openFileDialog.Filter = "DXF files (*.dxf)|*.dxf|All files (*.*)|*.*";
            openFileDialog.FilterIndex = 1;

            if (openFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // The match is on the upper-cased suffix, so "part.dxf" and "PART.DXF" both take
                // this branch. A DXF path is only stored in the box here, and AnalayzeNow copies
                // it to the item.
                if (openFileDialog.FileName.ToUpper().EndsWith("DXF"))
                {
                    fileTextBox.Text = openFileDialog.FileName;
                    AnalayzeNow();
                }
                else if (openFileDialog.FileName.ToUpper().EndsWith("PNG") || openFileDialog.FileName.ToUpper().EndsWith("JPG") || openFileDialog.FileName.ToUpper().EndsWith("BMP") || openFileDialog.FileName.ToUpper().EndsWith("JPEG"))
                {
                    // An image file is not analysed. Its path becomes CadFile directly, and its
                    // bytes go into _picture so that SaveItem stores them as the item's picture.
                    // Any other extension changes nothing.
                    fileTextBox.Text = openFileDialog.FileName;

                    Item.CadFile = fileTextBox.Text;

                    thumbnailImage.Source = Lorrania.Client.Util.Util.GetImageFromFile(fileTextBox.Text);

                    if (_picture == null)
                        _picture = new Picture();

                    // When the image cannot be loaded, the Source stays null and _picture keeps
                    // whatever Photo it already had.
                    if (thumbnailImage.Source != null)
                    {
                        _picture.Photo = Lorrania.Client.Util.Util.GetBinaryFromImageSource(thumbnailImage.Source);
                    }
                }
            }
            // Dispose is reached whether or not the user confirmed the dialog, but an exception
            // thrown above would skip it.
            openFileDialog.Dispose();
        }
        protected override bool SaveData()
        {
            return SaveItem();
        }

        private bool SaveItem()
        {
            IsProcessing = true;

            try
            {
                // The picture is saved and then read back by Id, so Item.PictureFK takes the
                // stored record's Id before the item itself is saved.
                if (_picture != null)
                {
                    _picture.IsChanged = true;
                    _pictureManager.Save(_picture);
                    _picture = _pictureManager.FindById(_picture.Id);
                    Item.PictureFK = _picture.Id;
                }

                _itemManager.Save(Item);

                IsProcessing = false;
            }
            catch (Exception ex)
            {
                // Any exception from either save shows its full text and returns false. IsEdit
                // then stays set, so the dialog still counts as having unsaved changes.
                UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableSaveDataErrorDialogMessage", new string[] { ex.ToString() }));
                IsProcessing = false;
                return false;
            }

            IsProcessing = false;
            // Cleared only after both saves succeed.
            IsEdit = false;

            return true;
        }

        /// <summary>
        /// Runs the full analysis for the file in fileTextBox with the selected material and
        /// machine. Item and ReturnData are updated only when the chosen path produces results.
        /// </summary>
        private void AnalayzeNow()
        {
            IsProcessing = true;

            MetamationIntegration.MetacamTools mt = null;

            // Cleared first, so a caller only gets the item back when one of the paths below
            // completes.
            ReturnData = null;

            try
            {
                // When this constructor throws, the catch block below runs the DXF-only fallback
                // and returns, so none of the MetacamTools steps run.
                mt = new MetamationIntegration.MetacamTools(true);
            }
            catch
            {
                metamationActive = false;

                ////Analyze Dxf

                if (fileTextBox.Text != null)
                {
                    // The result is a nullable struct. Only a non-null result with non-null
                    // AnalayzedOutput updates the item, and this path sets just the file, the
                    // specifications, the length and the width.
                    DFXAnalyzerUtil.DFXData? result = DFXAnalyzerUtil.AnalyzePart(fileTextBox.Text);

                    if (result != null && result.Value.AnalayzedOutput != null)
                    {
                        Item.CadFile = fileTextBox.Text;
                        Item.CadSpecifications = result.Value.AnalayzedOutput;
                        Item.PartLength = result.Value.Length;
                        Item.PartWidth = result.Value.Width;

                        manufacturingDetails.Text = result.Value.AnalayzedOutput;

                        ReturnData = Item;
                    }
                }
                IsProcessing = false;
                return;
            }

            metamationActive = true;

            if (mt != null && fileTextBox.Text != null)
            {

                // For example, an item with Thickness 0 or null is analysed at 0.125, while one
                // with 0.25 is analysed at 0.25.
                mt.Thickness = DEFAULT_THICKNESS;

                if (Item.Thickness != null && Item.Thickness > 0)
                mt.Thickness = (double)Item.Thickness.Value;

                // Default material name, replaced by the Code of the selected commodity when there
                // is one.
                mt.MaterialName = "Cr Steel";

                if (materialComboBox != null && materialComboBox.ComboBox != null && materialComboBox.ComboBox.SelectedItem != null)
                {
                    Commodity commodity = (Commodity)materialComboBox.ComboBox.SelectedItem;
                    if (commodity != null && commodity.Code != null)
                        mt.MaterialName = commodity.Code;
                }

                // Default machine type and MachineId, used when no machine setup is selected or
                // the selected one has no MachineSetupType.
                mt.TypeOfMachine = MetamationIntegration.MetacamTools.MachineType.Plasma;
                mt.MachineId = 3072;

                if (machineSetupComboBox != null && machineSetupComboBox.ComboBox != null && machineSetupComboBox.ComboBox.SelectedItem != null)
                {
                    MachineSetup machine = (MachineSetup)machineSetupComboBox.ComboBox.SelectedItem;
                    if (machine != null && machine.MachineSetupType != null)
                    {
                        // A type code that matches none of the three keeps the Plasma default set
                        // above.
                        if (machine.MachineSetupType.Code.Equals("001"))//Plasma
                            mt.TypeOfMachine = MetamationIntegration.MetacamTools.MachineType.Plasma;
                        else if (machine.MachineSetupType.Code.Equals("002"))//Laser
                            mt.TypeOfMachine = MetamationIntegration.MetacamTools.MachineType.Laser;
                        else if (machine.MachineSetupType.Code.Equals("003"))//Waterjet
                            mt.TypeOfMachine = MetamationIntegration.MetacamTools.MachineType.WaterJet;

                        // MachineId must be numeric text, because int.Parse throws for anything
                        // else and nothing in this method catches it.
                        if (machine.MachineId != null)
                            mt.MachineId = int.Parse(machine.MachineId);
                    }
                }

                string dxfName = fileTextBox.Text;
                // A false return skips all property reads, so the item, the text and the thumbnail
                // are left unchanged.
                Boolean ret = mt.CreatePDGFile(dxfName, DIR_USER_DOCUMENTS + FILE_PDG); //Create the PDG file

                if (ret == true)
                {
                    // A 450 by 450 bitmap written to the fixed BMP path and loaded back further
                    // down. Its return value is not checked before that load.
                    ret = mt.CreateThumbnail(DIR_USER_DOCUMENTS + FILE_BMP, 450, 450); //Create the Thumbnail

                    mt.OpenPDFFile();

                    StringBuilder strBuilder = new StringBuilder();
                    decimal value = 0;

                    //DWIDTH
                    double val = 0;
                    // Each reading is cast to decimal and rounded to three places using
                    // Decimal.Round's default to-even rule. For example, 12.34567 becomes 12.346
                    // and 2.0005 becomes 2.000. A NaN or out-of-range double would make the cast
                    // throw.
                    val = mt.GetProperties(MetacamTools.MetacamProperty.DWIDTH);
                    value = Decimal.Round((decimal)val, 3);
                    strBuilder.AppendLine("Part Width : " + value.ToString());

                    //DHEIGHT
                    val = 0;
                    val = mt.GetProperties(MetacamTools.MetacamProperty.DHEIGHT);
                    value = Decimal.Round((decimal)val, 3);
                    strBuilder.AppendLine("Part Length : " + value.ToString());

                    //DAREA
                    val = 0;
                    val = mt.GetProperties(MetacamTools.MetacamProperty.DAREA);
                    value = Decimal.Round((decimal)val, 3);
                    strBuilder.AppendLine("Part Area : " + value.ToString());

                    //RUNLENGTH
                    val = 0;
                    val = mt.GetProperties(MetacamTools.MetacamProperty.RUNLENGTH);
                    value = Decimal.Round((decimal)val, 3);
                    strBuilder.AppendLine("Total Cut Length : " + value.ToString());

                    //RUNTIME
                    val = 0;
                    val = mt.GetProperties(MetacamTools.MetacamProperty.RUNTIME);
                    value = Decimal.Round((decimal)val, 3);
                    strBuilder.AppendLine("Part Run Time : " + value.ToString());

                    // The five labelled lines become the shown specification text and are stored
                    // on the item as CadSpecifications.
                    manufacturingDetails.Text = strBuilder.ToString();

                    if (manufacturingDetails.Text != null)
                        Item.CadSpecifications = manufacturingDetails.Text;

                    // The properties are read again rather than reusing the values above. Width
                    // and height map to PartWidth and PartLength, matching the labels in the text.
                    Item.PartWidth = Decimal.Round((decimal)mt.GetProperties(MetacamTools.MetacamProperty.DWIDTH), 3);
                    Item.PartLength = Decimal.Round((decimal)mt.GetProperties(MetacamTools.MetacamProperty.DHEIGHT), 3);
                    Item.CutLength = Decimal.Round((decimal)mt.GetProperties(MetacamTools.MetacamProperty.RUNLENGTH), 3);
                    Item.CutTime = Decimal.Round((decimal)mt.GetProperties(MetacamTools.MetacamProperty.RUNTIME), 3);
                    Item.PartArea = Decimal.Round((decimal)mt.GetProperties(MetacamTools.MetacamProperty.DAREA), 3);
                    // Casting a double to int truncates toward zero, so a reading of 4.9 gives 4.
                    Item.Pierces = (int)mt.GetProperties(MetacamTools.MetacamProperty.NUMPIERCES);
                    Item.Tools = (int)mt.GetProperties(MetacamTools.MetacamProperty.NTOOLS);
                    Item.TurrentChanges = (int)mt.GetProperties(MetacamTools.MetacamProperty.NTOOLS);

                    Item.CadFile = fileTextBox.Text;
                    Item.CadSpecifications = manufacturingDetails.Text;

                    // Closed only after every property read above has been made.
                    mt.ClosePDFFile();

                    // The bitmap written by CreateThumbnail is loaded back for display and copied
                    // into _picture, so the next save stores it as the item's picture.
                    thumbnailImage.Source = Lorrania.Client.Util.Util.GetImageFromFile(DIR_USER_DOCUMENTS + FILE_BMP);

                    if (_picture == null)
                        _picture = new Picture();

                    if (thumbnailImage.Source != null)
                    {
                        _picture.Photo = Lorrania.Client.Util.Util.GetBinaryFromImageSource(thumbnailImage.Source);
                    }

                    // Set only on the path where the PDG file was created successfully.
                    ReturnData = Item;

                    //local storage result path
                    if (mt.validLayout)
                    {
                        FileInfo fileInfo = new FileInfo(DIR_USER_DOCUMENTS + LAYOUT_FILE_BMP);

                        if (fileInfo.Exists)
                        {
                            try
                            {
                                System.Diagnostics.Process.Start(DIR_USER_DOCUMENTS + LAYOUT_FILE_BMP);
                            }
                            catch (Exception ex)
                            {
                                UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("PickDocumentWindow", "UnableToOpenDocumentErrorDialogMessage", new string[] { ex.ToString() }));
                            }
                        }
                        else
                        {
                            UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("PickDocumentWindow", "FileNotFoundDialogMessage"));
                        }
                    }
                }

                // IsProcessing is cleared only when the outer condition held.
                IsProcessing = false;
            }

        }

        /// <summary>
        /// Runs the same thickness, material and machine setup as AnalayzeNow, then writes a layout
        /// file and a 1024 by 1024 layout bitmap to the user folder. It does not change the item,
        /// the controls or _picture.
        /// </summary>
        private void AnalayzeNestNow()
        {

            IsProcessing = true;

            MetamationIntegration.MetacamTools mt = null;

            ReturnData = null;

            // The whole sequence is in one try block, so an exception at any step, including
            // int.Parse, ends it without any message.
            try
            {
                mt = new MetamationIntegration.MetacamTools(true);

                if (mt != null && fileTextBox.Text != null)
                {

                    mt.Thickness = DEFAULT_THICKNESS;

                    if (Item.Thickness != null && Item.Thickness > 0)
                        mt.Thickness = (double)Item.Thickness.Value;

                    mt.MaterialName = "Cr Steel";

                    if (materialComboBox != null && materialComboBox.ComboBox != null && materialComboBox.ComboBox.SelectedItem != null)
                    {
                        Commodity commodity = (Commodity)materialComboBox.ComboBox.SelectedItem;
                        if (commodity != null && commodity.Code != null)
                            mt.MaterialName = commodity.Code;
                    }

                    mt.TypeOfMachine = MetamationIntegration.MetacamTools.MachineType.Plasma;
                    mt.MachineId = 3072;

                    if (machineSetupComboBox != null && machineSetupComboBox.ComboBox != null && machineSetupComboBox.ComboBox.SelectedItem != null)
                    {
                        MachineSetup machine = (MachineSetup)machineSetupComboBox.ComboBox.SelectedItem;
                        if (machine != null && machine.MachineSetupType.Code.Equals("001"))//Plasma
                            mt.TypeOfMachine = MetamationIntegration.MetacamTools.MachineType.Plasma;
                        else if (machine != null && machine.MachineSetupType.Code.Equals("002"))//Laser
                            mt.TypeOfMachine = MetamationIntegration.MetacamTools.MachineType.Laser;
                        else if (machine != null && machine.MachineSetupType.Code.Equals("003"))//Waterjet
                            mt.TypeOfMachine = MetamationIntegration.MetacamTools.MachineType.WaterJet;

                        if (machine != null && machine.MachineId != null)
                            mt.MachineId = int.Parse(machine.MachineId);
                    }

                    string dxfName = fileTextBox.Text;
                    Boolean ret = mt.CreatePDGFile(dxfName, DIR_USER_DOCUMENTS + FILE_PDG); //Create the PDG file

                    if (ret == true)
                    {
                        // The layout and its bitmap are created only after the PDG file was
                        // produced, while the file is open, and before it is closed.
                        mt.OpenPDFFile();

                        mt.CreateLayout(DIR_USER_DOCUMENTS + FILE_LAYOUT);
                        mt.CreateThumbnailLayout(DIR_USER_DOCUMENTS + LAYOUT_FILE_BMP, 1024, 1024);

                        ////CLOSE MT FILE
                        mt.ClosePDFFile();
                    }
                }
            }
            catch
            {
            }

            // Reached whether or not an exception was caught, so IsProcessing is always cleared
            // here.
            IsProcessing = false;
        }
    }
}
