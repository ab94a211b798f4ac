/*
 * A maintenance dialog for viewing and editing one WorkOrderProgramWorkOrder, built on
 * LorraniaMaintenanceDialogUserControl. Initialize fetches the work order manager from the
 * ManagerFactory and then runs the base initialization. SetBinding ties each text box to one
 * property of the entity by path. GetData reloads the record by its Id through the manager, or
 * falls back to EditData when there is no manager. SaveData only leaves edit mode.
 */
#region Using

using System.Windows;
using System.Windows.Controls;
using DevComponents.WpfDock;
using Lorrania.BusinessObjects;
using Lorrania.Client;
using Lorrania.Client.Controls;
using Lorrania.Controls;
using Lorrania.Resources;
using Lorrania.Services;
using Lorrania.Services.WorkOrders.Service;

#endregion

namespace Lorrania.WorkOrders
{
    /// <summary>
    /// Interaction logic for WorkOrderProgramWorkOrderWindow.xaml.cs
    /// </summary>
    public partial class WorkOrderProgramWorkOrderWindow : LorraniaMaintenanceDialogUserControl
    {
        /// <summary>
        /// BusinessManager var
        /// </summary>
        private IWorkOrderProgramWorkOrderManager _workOrderProgramWorkOrderManager;
        
        /// <summary>
        /// Typed view of WorkingData; the "as" cast gives null when WorkingData holds another type.
        /// </summary>
        public WorkOrderProgramWorkOrder WorkOrderProgramWorkOrder
        {
            get
            {
                return WorkingData as WorkOrderProgramWorkOrder;
            }
            set
            {
                WorkingData = value;
            }
        }

        /// <summary>
        /// EditData is assigned before InitializeComponent, so the entity is already set while the
        /// XAML loads.
        /// </summary>
        public WorkOrderProgramWorkOrderWindow(WorkOrderProgramWorkOrder workOrderProgram)
        {
            EditData = workOrderProgram; 
            InitializeComponent();
        }

        public WorkOrderProgramWorkOrderWindow()
        {
            InitializeComponent();
        }                

        public override void Initialize()
        {
            // If the factory returns null, GetData later falls back to EditData instead of
            // querying.
            _workOrderProgramWorkOrderManager = ManagerFactory.GetInstance().GetManager<IWorkOrderProgramWorkOrderManager>();
            
            base.Initialize();

        }

        protected override void SetBinding()
        {
            // Numeric fields bind LorraniaDecimalTextBox.ValueProperty, while PartNumber and
            // WorkOrderNumber bind plain TextBox.Text; each path must match a property name
            // exactly.
            this.actualHoursTextBox.SetBinding(Lorrania.Controls.LorraniaDecimalTextBox.ValueProperty, "ActualHours");
            this.actualPartQuantityProducedTextBox.SetBinding(Lorrania.Controls.LorraniaDecimalTextBox.ValueProperty, "ActualPartQuantityProduced");
            this.actualPartQuantityScrapTextBox.SetBinding(Lorrania.Controls.LorraniaDecimalTextBox.ValueProperty, "ActualPartQuantityScrap");
            this.estimatedHoursTextBox.SetBinding(Lorrania.Controls.LorraniaDecimalTextBox.ValueProperty, "EstimatedHours");
            this.materialQuantityIssuedTextBox.SetBinding(Lorrania.Controls.LorraniaDecimalTextBox.ValueProperty, "MaterialQuantityIssued");
            this.materialQuantityRequiredTextBox.SetBinding(Lorrania.Controls.LorraniaDecimalTextBox.ValueProperty, "MaterialQuantityRequired");
            this.materialQuantityScrappedTextBox.SetBinding(Lorrania.Controls.LorraniaDecimalTextBox.ValueProperty, "MaterialQuantityScrapped");
            this.partNumberTextBox.SetBinding(System.Windows.Controls.TextBox.TextProperty, "PartNumber");
            this.partQuantityTextBox.SetBinding(Lorrania.Controls.LorraniaDecimalTextBox.ValueProperty, "PartQuantity");
            this.workOrderNumberTextBox.SetBinding(System.Windows.Controls.TextBox.TextProperty, "WorkOrderNumber");
        }
        
        /// <summary>
        /// Returns null when a manager exists but existData is null or not a
        /// WorkOrderProgramWorkOrder.
        /// </summary>
        protected override BusinessEntityBase GetData(BusinessEntityBase existData)
        {
            BusinessEntityBase entity = null;

            if (_workOrderProgramWorkOrderManager != null)
            {
                //// SEGÚN EL TIPO DE DATO SE REALIZA LA OPERACION
                WorkOrderProgramWorkOrder dataTypeCast = existData as WorkOrderProgramWorkOrder;
                if (dataTypeCast != null)
                {
                    // For example, existData with Id 7 yields FindById(7), a fresh copy rather
                    // than the passed instance.
                    entity = _workOrderProgramWorkOrderManager.FindById(dataTypeCast.Id);
                }
            }
            else
            {
                // Here existData is ignored entirely.
                entity = EditData;
            }

            return entity;
        }

        protected override bool SaveData()
        {
            // Only clears the edit flag and reports success; no manager call is made.
            IsEdit = false;
            return true;
        }
    }
}
