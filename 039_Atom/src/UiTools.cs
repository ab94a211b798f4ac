/*
 * Two control subclasses: a ListView that paints alternating row backgrounds when it uses a
 * GridView, and a TreeView that shows the logical or visual tree of any element in a window of its
 * own. The list binds each row's Background to its own RowColor or AltRowColor property, so
 * changing a color updates rows that already exist, while border settings are copied into each
 * container only once. The tree fills lazily: every node starts with a null placeholder child,
 * which is replaced by the real children the first time the node is expanded.
 */
using System;

using System.Windows;
using System.Windows.Controls;
using System.ComponentModel;
using System.Windows.Media;
using System.Windows.Data;

namespace Atom 
{
    public class AlternatingColorListView : System.Windows.Controls.ListView, INotifyPropertyChanged
    {
        public AlternatingColorListView()
        {
            UseBorder = new Thickness(0, 0, 0, 0);
            UseColorBinding = new Binding("RowColor");
            UseAltColorBinding = new Binding("AltRowColor");
            // Both bindings use the list itself as their source, so the change notifications
            // raised by RowColor and AltRowColor reach every row that is already bound.
            UseColorBinding.Source=UseAltColorBinding.Source = this;
        }
        public event PropertyChangedEventHandler PropertyChanged;
        private void NotifyPropertyChanged(String info)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }

        private Brush _RowColor;
        private Brush _AltRowColor;

        public Brush RowColor
        {
            get { return _RowColor; }
            set
            {
                _RowColor = value;
                NotifyPropertyChanged("RowColor");
            }
        }

        public Brush AltRowColor
        {
            get { return _AltRowColor; }
            set
            {
                _AltRowColor = value;
                NotifyPropertyChanged("AltRowColor");
            }
        }

        private Brush _RowBorderColor;
        /// <summary>
        /// There is no change notification here: a new border color or thickness only affects
        /// containers prepared afterwards.
        /// </summary>
        public Brush RowBorderColor
        {
            get => _RowBorderColor;
            set => _RowBorderColor = value;
        }

        public double RowBorderThickness
        {
            get
            {
                return UseBorder.Bottom;
            }
            set
            {
                UseBorder = new Thickness(0,0,0,value);
            }
        }

        private Thickness UseBorder;
        private Binding UseColorBinding;
        private Binding UseAltColorBinding;

        protected override void PrepareContainerForItemOverride(DependencyObject element, object item)
        {
            base.PrepareContainerForItemOverride(element, item);
            //If we want to use Alternating colors with a GradView, set the colors at the PrepareContainer stage.
            if (View is GridView)
            {
                // The parity of the container index picks the brush: index 0 gets RowColor, index
                // 1 gets AltRowColor, and index 2 gets RowColor again.
                int myindex = this.ItemContainerGenerator.IndexFromContainer(element);
                ListViewItem cont = element as ListViewItem;
                cont.BorderThickness = UseBorder;
                cont.HorizontalContentAlignment = HorizontalAlignment.Stretch;
                cont.VerticalContentAlignment = VerticalAlignment.Stretch;
                cont.BorderBrush = RowBorderColor;
                cont.SetBinding(Control.BackgroundProperty, myindex % 2 == 0 ? UseColorBinding : UseAltColorBinding);
            }
        }
    }


    public class WpfTreeViewer : System.Windows.Controls.TreeView
    {
        DependencyObject target;     
        bool iLogicalTree;

        /// <summary>
        /// The constructor is protected, so instances come from Start. The root item is added on
        /// Loaded rather than here.
        /// </summary>
        protected WpfTreeViewer(DependencyObject obj, bool _iLogicalTree)
        {
            iLogicalTree = _iLogicalTree;
            target = obj;
            Loaded += OnLoad;
        }

        void OnLoad(object sender, RoutedEventArgs e)
        {
            TreeViewItem item = GetPackagedItem(target);
            // Only the root item is subscribed. Expanded is a bubbling routed event, so expanding
            // any nested item reaches this handler with that item as e.Source.
            item.Expanded += OnItemExpanding;
            Items.Add(item);
        }

        TreeViewItem GetPackagedItem(object obj)
        {
            TreeViewItem item = new TreeViewItem
            {
                Header = obj.ToString(),
                Tag = obj,
                IsExpanded = false
            };
            item.Items.Add(null);     // force expander 
            return item;
        }

        void OnItemExpanding(object sender, RoutedEventArgs e)
        {
            TreeViewItem item = e.Source as TreeViewItem;
            // A null first child is the placeholder from GetPackagedItem and means the children
            // were never loaded. Once it is replaced, later expansions skip the reload.
            if (item.Items[0] == null)
            {
                item.Items.Clear();
                if (iLogicalTree)
                    AddLogicalChildren(item.Tag, item.Items);
                else
                    AddVisualChildren(item.Tag, item.Items);
            }
        }

        void AddLogicalChildren(object obj, ItemCollection items)
        {
            DependencyObject depObj = obj as DependencyObject;
            // Logical children can be plain objects such as strings. These get a placeholder too,
            // but expanding them adds nothing.
            if (depObj == null)
                return;
            foreach (object child in LogicalTreeHelper.GetChildren(depObj))
                items.Add(GetPackagedItem(child));
        }

        void AddVisualChildren(object _parent, ItemCollection items)
        {
            DependencyObject parent = _parent as DependencyObject;

            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(parent); i++)
            {
                DependencyObject child = VisualTreeHelper.GetChild(parent, i);
                TreeViewItem item = GetPackagedItem(child);
                items.Add(item);
            }
        }

        // Create a modeless child window
        public static void Start(DependencyObject obj, bool iLogicalTree)
        {
           // The title names the kind of tree and the object's ToString, for example "Dump of
           // Visual tree for ...". Show returns at once, and the viewer window stays open beside
           // the others.
           Window win = new Window
            {
                Title = String.Format("Dump of {0} tree for {1} object",
                    iLogicalTree ? "Logical" : "Visual", obj),
                Content = new WpfTreeViewer(obj, iLogicalTree)
            };
            win.Show();
        }
    }
}
