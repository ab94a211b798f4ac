/*
 * Represents one picking entry built from a sales order line, kit, work order release or work
 * order assembly, holding its open quantity, unit weight and derived total weight. The sales order
 * line and release constructors also build one child entry per kit or assembly. Setting either
 * Quantity or Weight recomputes TotalWeight, so the total stays current whichever is set. A change
 * to IsSelected raises change events and is pushed down through every descendant. BuildTree lays
 * out top-level entries for display, placing each expanded entry's direct children right after it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Collections.ObjectModel;

using Lorrania.BusinessObjects;

namespace Lorrania.Invoices.PickListControls
{
    public class PickListItemSelection : INotifyPropertyChanging, INotifyPropertyChanged
    {
        #region PropertyChanging event
        /// <summary>
        /// One shared args instance is reused for every changing notification, so no allocation
        /// happens per change, and subscribers cannot tell from it which property is changing.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
        public event PropertyChangingEventHandler PropertyChanging;
        /// <summary>
        /// Only the IsSelected setter calls this, just before the backing field changes.
        /// </summary>
        protected virtual void SendPropertyChanging()
        {
            if ((this.PropertyChanging != null))
            {
                this.PropertyChanging(this, PickListItemSelection.emptyChangingEventArgs);
            }
        }
        #endregion

        #region PropertyChanged event
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Only IsSelected raises this, so changes to Quantity, Weight, TotalWeight or IsExpanded
        /// send no notification to bound views.
        /// </summary>
        protected virtual void SendPropertyChanged(String propertyName)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion
        
        #region Public Properties
        public SalesOrderLine SalesOrderLine { get; set; }
        public Kit Kit { get; set; }
        public WorkOrderRelease WorkOrderRelease { get; set; }
        public WorkOrderAssembly WorkOrderAssembly { get; set; }
        /// <summary>
        /// Each constructor takes this from its wrapped record, and it supplies the part number,
        /// description and unit weight.
        /// </summary>
        public Item Item { get; set; }

        /// <summary>
        /// Gives an empty string when no item is attached, so bindings never see null.
        /// </summary>
        public string PartNumber
        {
            get
            {
                if (Item != null)
                {
                    return Item.PartNumber;
                }
                return "";
            }
        }

        public string Description
        {
            get
            {
                if (Item != null)
                {
                    return Item.Description;
                }
                return "";
            }
        }

        private decimal _quantity = 0;
        public decimal Quantity
        {
            get
            {
                return _quantity;
            }
            set
            {
                // The total follows at once; for example, with Weight 2.5, setting Quantity to 4
                // makes TotalWeight 10.
                _quantity = value;
                CalculateTotalWeight();
            }
        }

        private decimal _weight = 0;
        public decimal Weight
        {
            get
            {
                return _weight;
            }
            set
            {
                _weight = value;
                CalculateTotalWeight();
            }
        }

        /// <summary>
        /// Publicly settable, but the next Quantity or Weight assignment overwrites any value set
        /// here.
        /// </summary>
        public decimal TotalWeight { get; set; }

        /// <summary>
        /// The four Is flags only test which source reference is set; each record constructor sets
        /// exactly one, and the parameterless constructor sets none.
        /// </summary>
        public bool IsSalesOrderLine
        {
            get
            {
                if (SalesOrderLine == null)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
        }

        public bool IsKit
        {
            get
            {
                if (Kit == null)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
        }
        
        public bool IsWorkOrderRelease
        {
            get
            {
                if (WorkOrderRelease == null)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
        }
        
        public bool IsWorkOrderAssembly
        {
            get
            {
                if (WorkOrderAssembly == null)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
        }

        /// <summary>
        /// Read only by BuildTree, which decides from it whether this entry's children are listed.
        /// </summary>
        public bool IsExpanded { get; set; }

        private bool _isSelected;
        public bool IsSelected
        {
            get
            {
                return _isSelected;
            }
            set
            {
                // The equality guard keeps events from firing when nothing changes. It also means
                // reassigning a parent's current value does not reset a child that was toggled on
                // its own.
                if (_isSelected != value)
                {
                    SendPropertyChanging();
                    _isSelected = value;
                    SendPropertyChanged("IsSelected");
                    // Runs after the changed event, so listeners see the parent update before any
                    // child does.
                    OnIsSelectionChanged();
                }
            }
        }

        /// <summary>
        /// Each child's setter calls this again for its own children, so the new value spreads
        /// through the whole subtree.
        /// </summary>
        void OnIsSelectionChanged()
        {
            if (Children != null && Children.Count > 0)
            {
                foreach (PickListItemSelection pli in Children)
                {
                    pli.IsSelected = this.IsSelected;
                }
            }
        }

        public bool HasChildren
        {
            get
            {
                if (Children.Count == 0)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
        }

        /// <summary>
        /// Initialized here so the constructors can add children without creating the list first.
        /// </summary>
        public List<PickListItemSelection> Children = new List<PickListItemSelection>();

        #endregion

        #region Constructors

        public PickListItemSelection()
        {

        }

        /// <summary>
        /// The line is dereferenced without a check, so it must not be null. Weight is set first,
        /// so each later Quantity assignment computes a correct total.
        /// </summary>
        public PickListItemSelection(SalesOrderLine soLine)
        {
            SalesOrderLine = soLine;
            Item = soLine.Item;

            if (Item != null)
            {
                if (Item.Weight != null)
                {
                    this.Weight = (decimal)Item.Weight;
                }
            }
            
            IsExpanded = true;
            // Selected before any children exist, so the cascade reaches nothing here; each child
            // selects itself in its own constructor.
            IsSelected = true;
            
            // Open quantity is ordered minus shipped: ordered 10 and shipped 3 gives 7, while
            // shipped 12 gives −2, which is then clamped to 0. With no ordered quantity it stays
            // 0.
            if (soLine.QuantityOrdered != null)
            {
                this.Quantity = (decimal)soLine.QuantityOrdered;
                if (soLine.QuantityShipped != null)
                {
                    this.Quantity = this.Quantity - (decimal)soLine.QuantityShipped;
                }
            }
            if (this.Quantity < 0)
            {
                this.Quantity = 0;
            }
           
            // Each kit becomes a child entry; kit entries build no children of their own.
            if (soLine.Kits != null && soLine.Kits.Count > 0)
            {
                foreach (Kit kit in soLine.Kits)
                {
                    PickListItemSelection pli = new PickListItemSelection(kit);
                    Children.Add(pli);
                }
            }
        }

        /// <summary>
        /// Same pattern as the sales order line constructor, using the quantity to fabricate in
        /// place of the ordered quantity.
        /// </summary>
        public PickListItemSelection(WorkOrderRelease woRelease)
        {
            WorkOrderRelease = woRelease;
            Item = woRelease.MainItem;

            if (Item != null)
            {
                if (Item.Weight != null)
                {
                    this.Weight = (decimal)Item.Weight;
                }
            }

            IsExpanded = true;
            IsSelected = true;

            // Fabricate 5 with shipped 2 gives 3; a shipped amount above the quantity to fabricate
            // is clamped to 0.
            if (woRelease.QuantityToFabricate != null)
            {
                this.Quantity = (decimal)woRelease.QuantityToFabricate;
                if (woRelease.QuantityShipped != null)
                {
                    this.Quantity = this.Quantity - (decimal)woRelease.QuantityShipped;
                }
            }
            if (this.Quantity < 0)
            {
                this.Quantity = 0;
            }

            if (woRelease.WorkOrderAssemblies != null && woRelease.WorkOrderAssemblies.Count > 0)
            {
                foreach (WorkOrderAssembly woa in woRelease.WorkOrderAssemblies)
                {
                    PickListItemSelection pli = new PickListItemSelection(woa);
                    Children.Add(pli);
                }
            }
        }

        /// <summary>
        /// Kit entries start collapsed. Their quantity is the component quantity as given, with
        /// nothing subtracted for shipments; a zero, negative or missing value leaves it at 0.
        /// </summary>
        public PickListItemSelection(Kit kit)
        {
            Kit = kit;
            Item = kit.Component;

            if (Item != null)
            {
                if (Item.Weight != null)
                {
                    this.Weight = (decimal)Item.Weight;
                }
            }

            IsExpanded = false;
            IsSelected = true;

            if (kit.ComponentQuantity != null)
            {
                if (kit.ComponentQuantity > 0)
                {
                    this.Quantity = (decimal)kit.ComponentQuantity;
                }
            }
        }

        /// <summary>
        /// Mirrors the kit constructor: collapsed, selected, and using the positive quantity to
        /// fabricate directly.
        /// </summary>
        public PickListItemSelection(WorkOrderAssembly woAssembly)
        {
            WorkOrderAssembly = woAssembly;
            Item = woAssembly.CurrentItem;
            
            if (Item != null)
            {
                if (Item.Weight != null)
                {
                    this.Weight = (decimal)Item.Weight;
                }
            }

            IsExpanded = false;
            IsSelected = true;

            if (woAssembly.QuantityToFabricate != null)
            {
                if (woAssembly.QuantityToFabricate > 0)
                {
                    this.Quantity = (decimal)woAssembly.QuantityToFabricate;
                }
            }
        }
        #endregion 


        #region Public Functions

        /// <summary>
        /// TotalWeight is unit weight times quantity, for example 1.5 × 6 = 9; callers may call it
        /// again, but the setters already do.
        /// </summary>
        public void CalculateTotalWeight()
        {
            this.TotalWeight = this.Weight * this.Quantity;
        }
        
        /// <summary>
        /// Lists only one level of children, and only under expanded entries; a child's own
        /// IsExpanded is ignored. For example, A (expanded, with children k1 and k2) and B
        /// (collapsed, with child b1) give A, k1, k2, B. The same instances are added, so selection
        /// changes on them show through.
        /// </summary>
        public static ObservableCollection<PickListItemSelection> BuildTree(List<PickListItemSelection> items)
        {
            ObservableCollection<PickListItemSelection> pickListItems = new ObservableCollection<PickListItemSelection>();

            foreach (PickListItemSelection pli in items)
            {
                pickListItems.Add(pli);
                if (pli.IsExpanded)
                {
                    foreach (PickListItemSelection pliChild in pli.Children)
                    {
                        pickListItems.Add(pliChild);
                    }
                }
            }

            return pickListItems;
        }

        #endregion
    }
}
