/*
 * Edits the CAD drawing data of an Item in a dialog. It fills machine-setup and material combo
 * boxes and fills the form from the stored item, then reruns an analysis whenever the user picks a
 * DXF file or changes either selection. AnalayzeNow first tries to construct MetacamTools; if that
 * throws, it falls back to DFXAnalyzerUtil.AnalyzePart. Otherwise it configures the engine, writes
 * a PDG file and a thumbnail into the user's documents folder, and reads the part dimensions back.
 * Results go onto the Item and into a held Picture, which SaveItem persists before the Item. The
 * IsProcessing flag is set around loading and analysis, and the selection handlers return early
 * while it is set.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using Lorrania.BusinessObjects;
using Lorrania.Client;
using Lorrania.Client.Controls;
using Lorrania.Client.Util;
using Lorrania.Controls;
using Lorrania.Resources;
using Lorrania.Services;
using Lorrania.Services.Cache;
using Lorrania.Services.Maintenance.Service;
using Lorrania.Client.UIManager;
using MetamationIntegration;
using System.Text;
using LorraniaDashboardIntegration;

namespace Lorrania.Kios.WorkOrders
{
  public partial class ItemDetailsPopup : LorraniaMaintenanceDialogUserControl
  {
    /// <summary>
    /// Built from the personal folder plus a subfolder; because the PDG and BMP names are fixed,
    /// each successful analysis overwrites the previous files.
    /// </summary>
    public static string DIR_USER_DOCUMENTS = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\LORRANIA Trak\\";
    public static string FILE_PDG = "metamation.pdg";
    public static string FILE_BMP = "metamation.bmp";
    /// <summary>
    /// Shown in the disabled thickness box and used by the analysis whenever Item.Thickness is null
    /// or not positive.
    /// </summary>
    private static double DEFAULT_THICKNESS = 0.125;
    private IItemManager _itemManager;
    private IMachineSetupManager _machineSetupManager;
    private IPictureManager _pictureManager;
    /// <summary>
    /// Loaded from the item's PictureFK when the dialog opens, created or refilled by AnalayzeNow
    /// with the new thumbnail, and written back by SaveItem.
    /// </summary>
    private Picture _picture;
    /// <summary>
    /// Starts false and is set true only after a MetacamTools instance is constructed, so the
    /// stored picture is loaded on open only while no engine analysis has run.
    /// </summary>
    private bool metamationActive;


    #region Properties

    /// <summary>
    /// Returns null when WorkingData holds something other than an Item.
    /// </summary>
    private Item Item
    {
      get { return WorkingData as Item; }
      set { WorkingData = value; }
    }

    #endregion

    #region Constructors

    public ItemDetailsPopup(Item inItem)
    {
      EditData = inItem;
      InitializeComponent();
    }
      
    #endregion

    #region Methods

    #region Base Implementations

    public override void Initialize()
    {     
      _itemManager = ManagerFactory.GetInstance().GetManager<IItemManager>();
      _machineSetupManager = ManagerFactory.GetInstance().GetManager<IMachineSetupManager>();
      _pictureManager = ManagerFactory.GetInstance().GetManager<IPictureManager>();

      // The managers are assigned before base.Initialize runs; GetData returns null while
      // _itemManager is still unset.
      base.Initialize();
    }

    protected override void LoadControlsData()
    {
      LoadMachineComboBoxData();
      LoadMaterialComboBoxData();

      base.LoadControlsData();
      
    }

    private void LoadMachineComboBoxData()
    {
      IsProcessing = true;

      List<MachineSetup> setupList = _machineSetupManager.FindAll();

      ObservableCollection<MachineSetup> setups = new ObservableCollection<MachineSetup>(setupList);
      GenericUtil<MachineSetup>.LoadComboBoxCachedData(setups, new ComboBox[] { machineSetupComboBox.ComboBox });
      machineSetupComboBox.ComboBox.DisplayMemberPath = "Description";
      
      IsProcessing = false;
    }

   

    private void LoadMaterialComboBoxData()
    {
      IsProcessing = true;

      GenericUtil<Commodity>.LoadComboBoxCachedData(CachedData.CommodityList, new ComboBox[] { materialComboBox.ComboBox });
      // Items are sorted by Code but display Description, so the on-screen order follows the
      // codes, not the visible text.
      materialComboBox.ComboBox.Items.SortDescriptions.Add(new SortDescription("Code", ListSortDirection.Ascending));
      materialComboBox.ComboBox.DisplayMemberPath = "Description";
      

      IsProcessing = false;
    }


    /// <summary>
    /// Reloads the item by Id through the manager, giving a fresh copy; returns null when existData
    /// is not an Item.
    /// </summary>
    protected override BusinessEntityBase GetData(BusinessEntityBase existData)
    {
      BusinessEntityBase dataRefreshed = null;
      Item item = existData as Item;
      if (item != null && _itemManager != null)
      {
        dataRefreshed = _itemManager.FindById(item.Id);          
      }

      return dataRefreshed;
    }

    protected override void LoadControlsDataForOpenExist()
    {
      base.LoadControlsDataForOpenExist();
      
    }

    protected override void SetupControlsForOpenExist()
    {
      IsProcessing = true;

      // The analysis reads Item.Thickness, not this box, so the box only shows the default value.
      thicknessTextBox.Text = DEFAULT_THICKNESS.ToString();
      thicknessTextBox.IsEnabled = false;
      // Setup the asked data
      fileTextBox.Clear();

      // The stored specifications are shown only when a CAD file path is present.
      if (Item.CadFile != null && Item.CadFile != string.Empty)
      {
        fileTextBox.Text = Item.CadFile;
        manufacturingDetails.Text = Item.CadSpecifications;
      }
      
      if (!metamationActive)
      {
        if (Item.PictureFK != null)
        {
          _picture = _pictureManager.FindById((int)Item.PictureFK);

          if (_picture != null)
            thumbnailImage.Source = Util.GetImageFromBinary(_picture.Photo);
          else
            thumbnailImage.Source = null;
        }
      }

      // Preselects the entry at index 1, the second one, while IsProcessing is set, so the
      // selection handlers do not start an analysis.
      if ( materialComboBox.ComboBox.Items.Count > 0 )
        materialComboBox.ComboBox.SelectedIndex = 1;

      if ( machineSetupComboBox.ComboBox.Items.Count > 0 )
        machineSetupComboBox.ComboBox.SelectedIndex = 1;

      IsProcessing = false;
    }

    protected override void SetupControls()
    {
      // The path box is read-only, so the path changes only through the browse button.
      fileTextBox.IsReadOnly = true;
      fileTextBox.IsEnabled = true;
      browseButton.IsEnabled = true;

      
    }

    protected override void SetBinding()
    {
      // These bind by property name against the control's data context.
      cutLengthTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "CutLength");
      turrentChangesTextBox.SetBinding(LorraniaIntegerTextBox.ValueProperty, "TurrentChanges");
      piercesTextBox.SetBinding(LorraniaIntegerTextBox.ValueProperty, "Pierces");
      toolsTextBox.SetBinding(LorraniaIntegerTextBox.ValueProperty, "Tools");
    }

    #endregion

    #region Event Handlers

    private void machineSetupComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
      // Skips analysis while the dialog is filling or selecting controls itself.
      if (IsProcessing)
        return;

      if (machineSetupComboBox.ComboBox.SelectedIndex < 0)
        machineSetupComboBox.ComboBox.SelectedIndex = -1;

      AnalayzeNow();
    }

    

    private void materialComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
      if (IsProcessing)
        return;

      if (materialComboBox.ComboBox.SelectedIndex < 0)
        materialComboBox.ComboBox.SelectedIndex = -1;

      AnalayzeNow();
    }

    private void browseButton_Click(object sender, RoutedEventArgs e)
    {
      System.Windows.Forms.OpenFileDialog openFileDialog = new System.Windows.Forms.OpenFileDialog();
      openFileDialog.Filter = "DXF files (*.dxf)|*.dxf|All files (*.*)|*.*";
      openFileDialog.FilterIndex = 1;

      // The DXF check compares the upper-cased name, so "part.dxf" is accepted; a file picked
      // under "All files" without that ending is ignored, and no analysis runs.
      if (openFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK && openFileDialog.FileName.ToUpper().EndsWith("DXF"))
      {
        fileTextBox.Text = openFileDialog.FileName;

        AnalayzeNow();
      }

      // Disposed on both paths, whether or not a file was accepted.
      openFileDialog.Dispose();
    }
    #endregion

    protected override bool SaveData()
    {
      return SaveItem();
    }

    /// <summary>
    /// The Picture is saved and reloaded first so its Id exists before Item.PictureFK points to it.
    /// On any exception the full exception text is shown, false is returned, and IsEdit is left
    /// unchanged.
    /// </summary>
    private bool SaveItem()
    {
      IsProcessing = true;
      try
      {
        if (_picture != null)
        {
          // Flagged as changed so the manager writes it even when only Photo was replaced.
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
        UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableSaveDataErrorDialogMessage", ex.ToString()));
        
        IsProcessing = false;
        return false;
      }
      
      IsProcessing = false;
      IsEdit = false;
      return true;

    }

    #endregion

    /// <summary>
    /// Uses fileTextBox, the two combo selections and Item.Thickness as inputs. On success it
    /// updates the Item and sets ReturnData to it; otherwise ReturnData stays null.
    /// </summary>
    private void AnalayzeNow()
    {
      
      IsProcessing = true;
 
      MetacamTools metamation = null;

      // Clear return data
      ReturnData = null;

      try
      {
        // A throw from this constructor is the only signal for switching to the direct drawing
        // analysis below.
        metamation = new MetacamTools(true);
      }
      catch
      {
        // Unable to initialize Metamation, analyze the drawing file directly
        metamationActive = false;

        if (fileTextBox.Text != null)
        {
          // The fallback sets path, specifications, length and width on the Item, but leaves the
          // thumbnail and _picture untouched.
          var cadData = DFXAnalyzerUtil.AnalyzePart(fileTextBox.Text);

          // Update Item data
          if (cadData != null && cadData.Value.AnalayzedOutput != null)
          {
            Item.CadFile = fileTextBox.Text;
            Item.CadSpecifications = cadData.Value.AnalayzedOutput;
            Item.PartLength = cadData.Value.Length;
            Item.PartWidth = cadData.Value.Width;
            manufacturingDetails.Text = cadData.Value.AnalayzedOutput;

            ReturnData = Item;
          }
        }
        IsProcessing = false;
        return;
      }

      // We have a metamation instance
      metamationActive = true;
      if (metamation != null && fileTextBox.Text != null)
      {
        // Setup the initial settings
        metamation.Thickness = DEFAULT_THICKNESS;

        // Example: an item thickness of 0.25 replaces 0.125, while null or 0 keeps 0.125.
        if (Item.Thickness != null && Item.Thickness > 0)
        {
          metamation.Thickness = (double)Item.Thickness;
        }

        // This default name stays unless a selected Commodity has a non-null Code.
        metamation.MaterialName = "Cr Steel";
        if (materialComboBox != null && materialComboBox.ComboBox != null && materialComboBox.ComboBox.SelectedItem != null)
        {
          Commodity selectedMaterial = (Commodity)materialComboBox.ComboBox.SelectedItem;
          if (selectedMaterial != null && selectedMaterial.Code != null)
          {
            metamation.MaterialName = selectedMaterial.Code;
          }
        }

        // These defaults remain when no machine setup is selected.
        metamation.TypeOfMachine = MetacamTools.MachineType.LASER;
        metamation.MachineId = 3072;

        if (machineSetupComboBox != null && machineSetupComboBox.ComboBox != null && machineSetupComboBox.ComboBox.SelectedItem != null)
        {
          MachineSetup selectedMachineSetup = (MachineSetup)machineSetupComboBox.ComboBox.SelectedItem;
          // Type codes "001", "002" and "003" map to LASER, PUNCH and PRESSBRAKE; any other code
          // keeps LASER.
          if (selectedMachineSetup != null && selectedMachineSetup.MachineSetupType.Code.Equals("001"))
            metamation.TypeOfMachine = MetacamTools.MachineType.LASER;
          else if (selectedMachineSetup != null && selectedMachineSetup.MachineSetupType.Code.Equals("002"))
            metamation.TypeOfMachine = MetacamTools.MachineType.PUNCH;
          else if (selectedMachineSetup != null && selectedMachineSetup.MachineSetupType.Code.Equals("003"))
            metamation.TypeOfMachine = MetacamTools.MachineType.PRESSBRAKE;

          // Without a MachineId on the setup, the default id is kept.
          if (selectedMachineSetup != null && selectedMachineSetup.MachineId != null)
          {
            metamation.MachineId = Int32.Parse(selectedMachineSetup.MachineId);
          }
        }

        string filename = fileTextBox.Text;
        // When the PDG file is not created, nothing on the Item changes and ReturnData stays null.
        if (metamation.CreatePDGFile(filename, DIR_USER_DOCUMENTS + FILE_PDG))
        {
          metamation.CreateThumbnail(DIR_USER_DOCUMENTS + FILE_BMP, 450, 450);
          metamation.OpenPDFFile();

          StringBuilder info = new StringBuilder();
          decimal returnPrecision = 0;

          // Each value is rounded to three decimals with Decimal.Round's default to-even rule, so
          // 12.34567 becomes 12.346 and 1.2345 becomes 1.234.
          returnPrecision = Decimal.Round((decimal)(double)metamation.GetProperties(MetacamTools.MetacamProperty.META_PARTWIDTH), 3);
          info.AppendLine("Part Width : " + returnPrecision.ToString());

          returnPrecision = Decimal.Round((decimal)(double)metamation.GetProperties(MetacamTools.MetacamProperty.META_PARTLENGTH), 3);
          info.AppendLine("Part Length : " + returnPrecision.ToString());

          returnPrecision = Decimal.Round((decimal)(double)metamation.GetProperties(MetacamTools.MetacamProperty.META_PARTAREA), 3);
          info.AppendLine("Part Area : " + returnPrecision.ToString());

          returnPrecision = Decimal.Round((decimal)(double)metamation.GetProperties(MetacamTools.MetacamProperty.META_TOTALLENGTH), 3);
          info.AppendLine("Total Cut Length : " + returnPrecision.ToString());

          returnPrecision = Decimal.Round((decimal)(double)metamation.GetProperties(MetacamTools.MetacamProperty.META_PARTTIME), 3);
          info.AppendLine("Part Run Time : " + returnPrecision.ToString());

          manufacturingDetails.Text = info.ToString();

          if (manufacturingDetails.Text != null)
          {
            Item.CadSpecifications = manufacturingDetails.Text;
          }
          
          // Update Item Data
          Item.PartWidth = Decimal.Round((decimal)(double)metamation.GetProperties(MetacamTools.MetacamProperty.META_PARTWIDTH), 3);
          Item.PartLength = Decimal.Round((decimal)(double)metamation.GetProperties(MetacamTools.MetacamProperty.META_PARTLENGTH), 3);

          Item.CadFile = fileTextBox.Text;
          Item.CadSpecifications = manufacturingDetails.Text;

          metamation.ClosePDFFile();
          // Loads the bitmap just written by CreateThumbnail; its bytes go into _picture, and
          // SaveItem stores them later.
          thumbnailImage.Source = Util.GetImageFromFile(DIR_USER_DOCUMENTS + FILE_BMP);
          if (_picture == null)
            _picture = new Picture();

          if (thumbnailImage.Source != null)
            _picture.Photo = Util.GetBinaryFromImageSource(thumbnailImage.Source);

          
          // ReturnData is set only on this successful path.
          ReturnData = Item;
        }
      }
      
      IsProcessing = false;

      
    }
  }
}
