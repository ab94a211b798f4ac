#pragma warning disable 1591

namespace Lorrania.WorkOrders {
    using System;
    using Lorrania.Controls;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Media.Animation;
    
    
    /// <summary>
    /// MRPQueryOptions
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
    public partial class MRPQueryOptions : Lorrania.Client.Controls.LorraniaMaintenanceDialogUserControl, System.Windows.Markup.IComponentConnector {
        
        internal Lorrania.WorkOrders.MRPQueryOptions mrpQueryOptionsUserControl;
        
        internal Lorrania.Controls.LorraniaGrid mainGrid;
        
        internal Lorrania.Controls.LorraniaContentControl otherControlsContentControl;
        
        internal Lorrania.Controls.LorraniaGrid otherControlsGrid;
        
        internal Lorrania.Controls.LorraniaGroupBox mrpGroupBox;
        
        internal Lorrania.Controls.LorraniaGrid mrpGrid;
        
        internal Lorrania.Controls.LorraniaLabel mrpLabel;
        
        internal Lorrania.Controls.LorraniaMultiColumnComboBox mrpComboBox;
        
        internal Lorrania.Controls.LorraniaLabel descriptionLabel;
        
        internal Lorrania.Controls.LorraniaAdvTextBox descriptionTextBox;
        
        internal Lorrania.Controls.LorraniaLabel divisionCodeLabel;
        
        internal Lorrania.Controls.LorraniaAdvSearchableComboBox divisionComboBox;
        
        internal Lorrania.Controls.LorraniaGroupBox requeryOptionsGroupBox;
        
        internal Lorrania.Controls.LorraniaGrid requeryOptionsGrid;
        
        internal Lorrania.Controls.LorraniaCheckBox displayForeCastOrdersCheckBox;
        
        internal Lorrania.Controls.LorraniaCheckBox displayPlannedOrdersCheckBox;
        
        internal Lorrania.Controls.LorraniaCheckBox doNotDisplayReworkOrdersCheckBox;
        
        internal Lorrania.Controls.LorraniaCheckBox splitSalesQuantityCheckBox;
        
        internal Lorrania.Controls.LorraniaCheckBox doNotDisplayRMAOrdersCheckBox;
        
        internal Lorrania.Controls.LorraniaCheckBox excludeAllWorkOrdersCheckBox;
        
        internal Lorrania.Controls.LorraniaCheckBox includeWorkOrdersOnlyCheckBox;
        
        internal Lorrania.Controls.LorraniaCheckBox makeComponetEndOnStartDateCheckBox;
        
        internal Lorrania.Controls.LorraniaGrid buttonsGrid;
        
        internal Lorrania.Controls.LorraniaImageButton okButton;
        
        internal Lorrania.Controls.LorraniaImageButton deleteButton;
        
        internal Lorrania.Controls.LorraniaImageButton closeButton;
        
        private bool _contentLoaded;
        
        /// <summary>
        /// InitializeComponent
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void InitializeComponent() {
            if (_contentLoaded) {
                return;
            }
            _contentLoaded = true;
            System.Uri resourceLocater = new System.Uri("/Lorrania.WorkOrders;component/mrpqueryoptions.xaml", System.UriKind.Relative);
            
            #line 1 "..\..\..\MRP\MRPQueryOptions.xaml"
            System.Windows.Application.LoadComponent(this, resourceLocater);
            
            #line default
            #line hidden
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target) {
            switch (connectionId)
            {
            case 1:
            this.mrpQueryOptionsUserControl = ((Lorrania.WorkOrders.MRPQueryOptions)(target));
            return;
            case 2:
            
            #line 78 "..\..\..\MRP\MRPQueryOptions.xaml"
            this.mainGrid = ((Lorrania.Controls.LorraniaGrid)(target));
            
            #line default
            #line hidden
            return;
            case 3:
            this.otherControlsContentControl = ((Lorrania.Controls.LorraniaContentControl)(target));
            return;
            case 4:
            
            #line 130 "..\..\..\MRP\MRPQueryOptions.xaml"
            this.otherControlsGrid = ((Lorrania.Controls.LorraniaGrid)(target));
            
            #line default
            #line hidden
            return;
            case 5:
            
            #line 136 "..\..\..\MRP\MRPQueryOptions.xaml"
            this.mrpGroupBox = ((Lorrania.Controls.LorraniaGroupBox)(target));
            
            #line default
            #line hidden
            return;
            case 6:
            
            #line 168 "..\..\..\MRP\MRPQueryOptions.xaml"
            this.mrpGrid = ((Lorrania.Controls.LorraniaGrid)(target));
            
            #line default
            #line hidden
            return;
            case 7:
            this.mrpLabel = ((Lorrania.Controls.LorraniaLabel)(target));
            return;
            case 8:
            this.mrpComboBox = ((Lorrania.Controls.LorraniaMultiColumnComboBox)(target));
            
            #line 177 "..\..\..\MRP\MRPQueryOptions.xaml"
            this.mrpComboBox.SelectionChanged += new System.Windows.Controls.SelectionChangedEventHandler(this.MRPComboBox_SelectionChanged);
            
            #line default
            #line hidden
            return;
            case 9:
            this.descriptionLabel = ((Lorrania.Controls.LorraniaLabel)(target));
            return;
            case 10:
            this.descriptionTextBox = ((Lorrania.Controls.LorraniaAdvTextBox)(target));
            return;
            case 11:
            this.divisionCodeLabel = ((Lorrania.Controls.LorraniaLabel)(target));
            return;
            case 12:
            this.divisionComboBox = ((Lorrania.Controls.LorraniaAdvSearchableComboBox)(target));
            return;
            case 13:
            
            #line 220 "..\..\..\MRP\MRPQueryOptions.xaml"
            this.requeryOptionsGroupBox = ((Lorrania.Controls.LorraniaGroupBox)(target));
            
            #line default
            #line hidden
            return;
            case 14:
            
            #line 230 "..\..\..\MRP\MRPQueryOptions.xaml"
            this.requeryOptionsGrid = ((Lorrania.Controls.LorraniaGrid)(target));
            
            #line default
            #line hidden
            return;
            case 15:
            this.displayForeCastOrdersCheckBox = ((Lorrania.Controls.LorraniaCheckBox)(target));
            return;
            case 16:
            this.displayPlannedOrdersCheckBox = ((Lorrania.Controls.LorraniaCheckBox)(target));
            return;
            case 17:
            this.doNotDisplayReworkOrdersCheckBox = ((Lorrania.Controls.LorraniaCheckBox)(target));
            return;
            case 18:
            this.splitSalesQuantityCheckBox = ((Lorrania.Controls.LorraniaCheckBox)(target));
            return;
            case 19:
            this.doNotDisplayRMAOrdersCheckBox = ((Lorrania.Controls.LorraniaCheckBox)(target));
            return;
            case 20:
            this.excludeAllWorkOrdersCheckBox = ((Lorrania.Controls.LorraniaCheckBox)(target));
            return;
            case 21:
            this.includeWorkOrdersOnlyCheckBox = ((Lorrania.Controls.LorraniaCheckBox)(target));
            return;
            case 22:
            this.makeComponetEndOnStartDateCheckBox = ((Lorrania.Controls.LorraniaCheckBox)(target));
            return;
            case 23:
            this.buttonsGrid = ((Lorrania.Controls.LorraniaGrid)(target));
            return;
            case 24:
            this.okButton = ((Lorrania.Controls.LorraniaImageButton)(target));
            
            #line 262 "..\..\..\MRP\MRPQueryOptions.xaml"
            this.okButton.Click += new System.Windows.RoutedEventHandler(this.SaveButton_Click);
            
            #line default
            #line hidden
            return;
            case 25:
            this.deleteButton = ((Lorrania.Controls.LorraniaImageButton)(target));
            
            #line 273 "..\..\..\MRP\MRPQueryOptions.xaml"
            this.deleteButton.Click += new System.Windows.RoutedEventHandler(this.DeleteButton_Click);
            
            #line default
            #line hidden
            return;
            case 26:
            this.closeButton = ((Lorrania.Controls.LorraniaImageButton)(target));
            
            #line 284 "..\..\..\MRP\MRPQueryOptions.xaml"
            this.closeButton.Click += new System.Windows.RoutedEventHandler(this.CloseButton_Click);
            
            #line default
            #line hidden
            return;
            }
            this._contentLoaded = true;
        }
    }
}

#pragma warning restore 1591
