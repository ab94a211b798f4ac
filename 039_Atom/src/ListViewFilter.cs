using Atom.TreeUtils;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Shapes;

namespace Atom
{
    /// <summary>
    /// A user control designed to work with a standard ListView object
    /// with a GridView as the ItemsPanel, in order to add a standardized
    /// sorting and filtering UI to the column headers.
    /// </summary>
    /// <remarks>
    /// For list views where preset sorting is needed, we need to call
    /// the sorting command after the Loaded event.  Otherwise, there
    /// will be issues with how the header gets applied.
    /// </remarks>
    public partial class ListViewFilter : UserControl
    {
        public ListViewFilter()
        {
            InitializeComponent();
        }

        #region Attached Properties

        /// <summary>
        /// Sets the bindable sort column.
        /// </summary>
        /// <param name="elem">The DependencyObject to which to apply the SortColumnProperty.</param>
        /// <param name="value">The value to bind.</param>
        public static void SetSortColumn(DependencyObject elem, string value)
        {
            elem.SetValue(SortColumnProperty, value);
        }

        /// <summary>
        /// Gets the bindable sort column.
        /// </summary>
        /// <param name="elem">The DependencyObject to which to apply the SortColumnProperty.</param>
        /// <returns>The sortable value.</returns>
        public static string GetSortColumn(DependencyObject elem)
        {
            return (string)elem.GetValue(SortColumnProperty);
        }

        // Using a DependencyProperty as the backing store for SortColumn.
        // This enables animation, styling, binding, etc...
        public static readonly DependencyProperty SortColumnProperty =
            DependencyProperty.RegisterAttached("SortColumn", typeof(string), typeof(ListViewFilter));

        #endregion

        #region Public Properties
        
        // Using a DependencyProperty as the backing store for EnableSorting.
        // This enables animation, styling, binding, etc...
        public static readonly DependencyProperty EnableSortingProperty =
            DependencyProperty.Register("EnableSorting", typeof(bool), typeof(ListViewFilter), new PropertyMetadata(true));

        /// <summary>
        /// Gets or sets a value indicating whether the sorting
        /// enabled.
        /// </summary>
        public bool EnableSorting
        {
            get { return (bool)GetValue(EnableSortingProperty); }
            set { SetValue(EnableSortingProperty, value); }
        }

        // Using a DependencyProperty as the backing store for EnableFiltering.
        // This enables animation, styling, binding, etc...
        public static readonly DependencyProperty EnableFilteringProperty =
            DependencyProperty.RegisterAttached("EnableFiltering", typeof(bool), typeof(ListViewFilter), new PropertyMetadata(true));

        /// <summary>
        /// Gets or sets a value indicating whether the filtering
        /// is enabled.
        /// </summary>
        public bool EnableFiltering
        {
            get { return (bool)GetValue(EnableFilteringProperty); }
            set { SetValue(EnableFilteringProperty, value); }
        }

        // Using a DependencyProperty as the backing store for IsTouchScreen.
        // This enables animation, styling, binding, etc...
        public static readonly DependencyProperty IsTouchScreenProperty =
            DependencyProperty.Register("IsTouchScreen", typeof(bool), typeof(ListViewFilter), new PropertyMetadata(false));

        /// <summary>
        /// Gets or sets a value indicating whether the UI should
        /// be streched to be used on a touch screen input device.
        /// </summary>
        public bool IsTouchScreen
        {
            get { return (bool)GetValue(IsTouchScreenProperty); }
            set { SetValue(IsTouchScreenProperty, value); }
        }


        // Using a DependencyProperty as the backing store for Owner.
        // This enables animation, styling, binding, etc...
        public static readonly DependencyProperty OwnerProperty =
            DependencyProperty.Register("Owner", typeof(ListView), typeof(ListViewFilter), new PropertyMetadata(OnOwnerChanged));

        /// <summary>
        /// Gets or sets the owner.
        /// </summary>
        public ListView Owner
        {
            get { return (ListView)GetValue(OwnerProperty); }
            set { SetValue(OwnerProperty, value); }
        }

        private static void OnOwnerChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            var control = sender as ListViewFilter;
            if (control == null)
                return;
            var listNew = e.NewValue as ListView;
            var listOld = e.OldValue as ListView;
            if (listNew == null || listNew == listOld)
                return;
            var view = listNew.View as GridView;
            if (view == null)
                return;

            listNew.Loaded += (x, y) =>
            {
                if (control.EnableFiltering)
                    SetHeaderTemplate(listNew, control);
                if (control.miWired == true)
                    return;
                if (control.EnableSorting)
                {
                    listNew.AddHandler(ButtonBase.ClickEvent, new RoutedEventHandler(control.SortByColumnHeader));
                }
                control.miWired = true;
            };

            view.Columns.CollectionChanged += (object o, NotifyCollectionChangedEventArgs args) =>
                {
                    if (!control.EnableFiltering)
                        return;
                    SetHeaderTemplate(listNew, control);
                };
            listNew.CommandBindings.Add(new CommandBinding(ShowFilterCommand, control.DoShowFilter));
            
        }
        static void SetHeaderTemplate(ListView listNew, ListViewFilter control)
        {
            // Foreach GridViewColumnHeader try to apply the header if the 
            // the mSortColumn is filled in.
            var headers = VisualTreeUtils.FindVisualChildren<GridViewColumnHeader>(listNew);
            foreach (GridViewColumnHeader header in headers)
            {
                if (header.Column == null) 
                    continue;
                var strSortColumn = GetSortColumn(header.Column);
                if (string.IsNullOrEmpty(strSortColumn)) continue;
                // At this point we have a valid object on which to apply the header
                header.Style = (Style)control.FindResource("FilterableColumn");
                if (control.IsTouchScreen)
                {
                    header.ApplyTemplate(); // need to call it here
                    header.HorizontalContentAlignment = HorizontalAlignment.Left;
                    var grid = (Grid)header.Template.FindName("FilterGrid", header);
                    grid.ColumnDefinitions[1].Width = new GridLength(30, GridUnitType.Pixel);
                    var filterPanel = (StackPanel)header.Template.FindName("PART_FilterPnl", header);
                    filterPanel.Style = null;
                    var rect = (Rectangle)header.Template.FindName("PART_FilterRectangle", header);
                    rect.Visibility = Visibility.Visible;
                    var btn = (Button)header.Template.FindName("PART_FilterBtn", header);
                    btn.Width = btn.Height = 30;
                    btn.Style = (Style)control.FindResource("TouchScreenFilterStyle");
                    btn.HorizontalAlignment = HorizontalAlignment.Center;
                    btn.VerticalAlignment = VerticalAlignment.Center;
                    var theListView = (ListView)header.Template.FindName("mFilterList", header);
                    theListView.ItemContainerStyle = null;
                    theListView.SelectionMode = SelectionMode.Multiple;
                    var stack = (Border)header.Template.FindName("ClearTxtContainer", header);
                    stack.Height = 40;
                }
            }
            
        }


        #endregion

        #region Routed Events and Commands

        /// <summary>
        /// Gets or sets the sort criteria.
        /// </summary>
        public SortDescription SortCriteria
        {
            get { return mSortCriteria; }
            set 
            { 
                mSortCriteria = value;
                RaiseApplyFilterEvent();
            }
        }
              
        /// <summary>
        /// When the header is clicked, sort the data by the underlying binding.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs" /> instance containing the event data.</param>
        private void SortByColumnHeader(object sender, RoutedEventArgs e)
        {
           GridViewColumnHeader header = e.OriginalSource as GridViewColumnHeader;
           if (header == null || header.Column == null) return;
           var strSortColumn = GetSortColumn(header.Column);
           if (string.IsNullOrEmpty(strSortColumn)) return;
           // At this point we have a valid object on which to apply the header
           if (string.IsNullOrEmpty(SortCriteria.PropertyName) || header != mLastHeader)
           {
               SortCriteria = new SortDescription(strSortColumn, ListSortDirection.Ascending);
           }
           else
           {
               var name = SortCriteria.PropertyName;
               var dir = SortCriteria.Direction == ListSortDirection.Ascending ? ListSortDirection.Descending : ListSortDirection.Ascending;
               SortCriteria = new SortDescription(name, dir);
           }
           
           if (SortCriteria.Direction == ListSortDirection.Ascending)
           {
               header.Column.HeaderTemplate = (DataTemplate)this.FindResource("HeaderTemplateArrowUp");
           }
           else
           {
               header.Column.HeaderTemplate = (DataTemplate)this.FindResource("HeaderTemplateArrowDown");
           }
             
           if (mLastHeader != null && mLastHeader != header)
           {
               mLastHeader.Column.HeaderTemplate = null;
           }
           mLastHeader = header;
         }

        /// <summary>
        /// Does the show pre sorted.
        /// </summary>
        /// <param name="strSortColumn">The string sort column.</param>
        /// <param name="direction">The direction.</param>
        public void DoShowPreSorted(string strSortColumn, ListSortDirection direction)
        {
            Loaded += (a, b) =>
            {
                
                var headers = VisualTreeUtils.FindVisualChildren<GridViewColumnHeader>(Owner);
                foreach (GridViewColumnHeader header in headers)
                {
                    if (header.Column == null)
                        continue;
                    if (!string.Equals(GetSortColumn(header.Column), strSortColumn))
                        continue;
                    mLastHeader = header;
                    SortCriteria = new SortDescription(strSortColumn, direction == ListSortDirection.Ascending ? ListSortDirection.Ascending : ListSortDirection.Descending);
                    header.Column.HeaderTemplate = (DataTemplate)this.FindResource(SortCriteria.Direction == ListSortDirection.Ascending ? "HeaderTemplateArrowUp" : "HeaderTemplateArrowDown");
                    break;
                }
                
            };
        }


        /// <summary>
        /// Does the show filter.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Windows.Input.ExecutedRoutedEventArgs" /> instance containing the event data.</param>
        private void DoShowFilter(object sender, ExecutedRoutedEventArgs e)
        {
            var button = e.OriginalSource as Button;
            var header = VisualTreeUtils.FindVisualParent<GridViewColumnHeader>(button);
            if (header == null || header.Column == null) return;
            var strSortColumn = GetSortColumn(header.Column);
            if (string.IsNullOrEmpty(strSortColumn)) return;
            var popup = VisualTreeUtils.FindVisualChild<Popup>(header);
            if (popup != null)
            {
                var filterArgs = new DisplayFiltersEventArgs(strSortColumn)
                {
                    Source = this
                };
                RaiseEvent(filterArgs);
                if (filterArgs.Filters != null && filterArgs.Filters.Count > 0)
                {
                    popup.DataContext = filterArgs.Filters;

                    var optionsList = LogicalTreeUtils.FindLogicalChild<ListView>(popup);
                    if (!filterArgs.IsMultiSelectionFilter)
                    {
                        optionsList.SelectionMode = SelectionMode.Single;
                    }
                    else
                    {
                        optionsList.SelectionMode = IsTouchScreen ? SelectionMode.Multiple : SelectionMode.Extended;
                    }
                    CollectionViewSource.GetDefaultView(filterArgs.Filters).Refresh();
                    if (popup.CommandBindings.Count == 0)
                    {
                        button.CommandBindings.Add(new CommandBinding(ApplicationCommands.Close, KillFilterWindow));
                        button.InputBindings.Add(new InputBinding(ApplicationCommands.Close, new KeyGesture(Key.Escape)));
                        popup.CommandBindings.Add(new CommandBinding(ApplicationCommands.Close, KillFilterWindow));
                        popup.InputBindings.Add(new InputBinding(ApplicationCommands.Close, new KeyGesture(Key.Escape)));
                        optionsList.SelectionChanged += RunFilter;
                        popup.Closed += (a, b) => 
                        {
                            if (mActiveFilter == popup)
                                mActiveFilter = null;
                        };
                        popup.Opened += (a, b) =>
                            {
                                if (!IsTouchScreen)
                                    return;
                                if (optionsList.ActualHeight < Owner.ActualHeight)
                                    return;
                                optionsList.Height = Owner.ActualHeight - 5;
                            };
                    }
                    popup.IsOpen = true;
                    mActiveFilter = popup;
                }
            }


        }

        #endregion


        #region Commands
        /// <summary>
        /// Identifies the ShowFilter command.
        /// </summary>
        public static readonly RoutedCommand ShowFilterCommand = new RoutedCommand("ShowFilter", typeof(ListViewFilter));

        /// <summary>
        /// Kills the filter window.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Windows.Input.ExecutedRoutedEventArgs" /> instance containing the event data.</param>
        private void KillFilterWindow(object sender, ExecutedRoutedEventArgs e)
        {
            if (mActiveFilter != null)
            {
                mActiveFilter.IsOpen = false;
            }
        }

        private void RunFilter(object sender, SelectionChangedEventArgs e)
        {
            var lv = sender as ListView;
            if (lv == null)
                return;
            var popup = LogicalTreeUtils.FindLogicalParent<Popup>(lv);
            if (popup == null)
                return;
            var newFilters = lv.SelectedItems.Cast<KeyValuePair<string, string>>().Select(x => x.Value).ToArray();
            // This code runs on the current header, which has the current filter.
            // We have to get the right sort column to which this filter applies and then
            // raise the filter event with that sort column.
            var header = VisualTreeUtils.FindVisualParent<GridViewColumnHeader>(popup);
            if (header == null || header.Column == null)
                return;
            var strSortColumn = GetSortColumn(header.Column);
            mCurFilters[strSortColumn] = newFilters;
            if (newFilters.Length == 0)
                mCurFilters.Remove(strSortColumn);
            RaiseApplyFilterEvent();
        }
        #endregion

        #region Routed Events and Helpers

        /// <summary>
        /// Identifies the ApplyFilter routed event.
        /// </summary>
        public static readonly RoutedEvent ApplyFilterEvent =
            EventManager.RegisterRoutedEvent("ApplyFilter", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(ListViewFilter));

        /// <summary>
        /// Identifies the DisplayFilters routed event.
        /// </summary>
        public static readonly RoutedEvent DisplayFiltersEvent =
            EventManager.RegisterRoutedEvent("DisplayFilters", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(ListViewFilter));

        /// <summary>
        /// Occurs when we need to apply the filter or sort.
        /// </summary>
        public event RoutedEventHandler ApplyFilter
        {
            add { AddHandler(ApplyFilterEvent, value); }
            remove { RemoveHandler(ApplyFilterEvent, value); }
        }

        /// <summary>
        /// Occurs when the UI needs the filter options. 
        /// </summary>
        public event RoutedEventHandler DisplayFilters
        {
            add { AddHandler(DisplayFiltersEvent, value); }
            remove { RemoveHandler(DisplayFiltersEvent, value); }
        }

        /// <summary>
        /// Gets or sets the filters.
        /// </summary>
        public Dictionary<string, IEnumerable<string>> Filters
        {
            get { return mCurFilters; }
            set
            {
                if (value.Count() == 0)
                {
                    var headers = VisualTreeUtils.FindVisualChildren<GridViewColumnHeader>(Owner);
                    foreach (GridViewColumnHeader header in headers)
                    {
                        if (header.Column == null)
                            continue;

                        var strSortColumn = GetSortColumn(header.Column);
                        if (strSortColumn == null)
                            continue;
                        mCurFilters.Remove(strSortColumn);
                        var theListView = header.Template.FindName("mFilterList", header) as ListView;
                        if (theListView != null)
                            theListView.SelectedIndex = -1;
                    }
                }
                mCurFilters = value;
                RaiseApplyFilterEvent();
            }
        }

        /// <summary>
        /// Raises the apply filter event.
        /// </summary>
        void RaiseApplyFilterEvent()
        {
            var evtArgs = new ApplyFilterEventArgs()
            {
                Source = this,
                Filters = mCurFilters,
                SortCriteria = SortCriteria
            };
            RaiseEvent(evtArgs);
        }

        /// <summary>
        /// Clears the clicked.  Deselects the filter.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Windows.Input.MouseButtonEventArgs" /> instance containing the event data.</param>
        private void Clear_Clicked(object sender, MouseButtonEventArgs e)
        {
            var popup = LogicalTreeUtils.FindLogicalParent<Popup>(sender as TextBlock);
            if (popup == null)
                return;
            var optionsList = LogicalTreeUtils.FindLogicalChild<ListView>(popup);
            optionsList.SelectedIndex = -1;
        }
        #endregion

        #region Variables
        private bool miWired = false;
        private GridViewColumnHeader mLastHeader = null;
        private Popup mActiveFilter = null;
        SortDescription mSortCriteria;
        Dictionary<string, IEnumerable<string>> mCurFilters = new Dictionary<string, IEnumerable<string>>();
        #endregion

    }

    /// <summary>
    /// Event arguments used when raising an apply filter event.
    /// </summary>
    public class ApplyFilterEventArgs : RoutedEventArgs
    {
        public ApplyFilterEventArgs()
        {
            this.RoutedEvent = ListViewFilter.ApplyFilterEvent;
        }
        /// <summary>
        /// Gets or sets the sort criteria.  Probably only the Sort
        /// column and direction will be relevant.
        /// </summary>
        public SortDescription SortCriteria { get; set; }
        /// <summary>
        /// Gets or sets the filters.  First string is the data
        /// column to filter, the second is the value of the
        /// data column on which to filter.
        /// Could be multiple values for the filter.
        /// </summary>
        public Dictionary<string, IEnumerable<string>> Filters { get; set; }
    }

    /// <summary>
    /// Event arguments used when requesting a filter
    /// source.  The event handler must fill the Filters
    /// property for the given data column.
    /// </summary>
    public class DisplayFiltersEventArgs : RoutedEventArgs
    {
        public DisplayFiltersEventArgs(string strSortColumn)
        {
            this.SortColumn = strSortColumn;
            this.RoutedEvent = ListViewFilter.DisplayFiltersEvent;
            this.IsMultiSelectionFilter = true;
        }

        /// <summary>
        /// Gets or sets the currently selected column.
        /// </summary>
        public string SortColumn { get; private set; }
        /// <summary>
        /// Gets or sets a value indicating whether this instance
        /// has a multi selection filter.  The method that consumes
        /// this even will be able to use the filters in different
        /// ways depending on this flag.
        /// </summary>
        public bool IsMultiSelectionFilter { get; set; }

        /// <summary>
        /// Gets or sets the filters.  
        /// <remarks>
        /// The KeyValuePair is a key-value pairing of 'display string - filter value'.
        /// </remarks>
        /// </summary>
        public Dictionary<string, string> Filters { get; set; }
    }
   
}
