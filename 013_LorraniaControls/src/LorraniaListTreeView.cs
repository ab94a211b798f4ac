/*
 * TreeView used as a tree list. It carries a GridViewColumnCollection for its columns, a column
 * reorder switch and four row brushes, all as dependency properties that the control template and
 * the row converters can read. LorraniaListTreeViewBackgroundConverter and
 * LorraniaListTreeViewForegroundConverter return the odd and even brushes for alternating items.
 * Each instance creates its own column collection in the constructor and watches it, so every
 * column added gets this tree as its Owner.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Controls.Primitives;

namespace Lorrania.Controls
{
    public class LorraniaListTreeView : TreeView
    {
        #region Columns Property

        /// <summary>
        /// Registered with a null default, because a collection given as the metadata default would
        /// be one instance shared by every tree; the constructor creates one per instance instead.
        /// </summary>
        public static readonly DependencyProperty ColumnsProperty = DependencyProperty.Register("Columns", typeof(GridViewColumnCollection), typeof(LorraniaListTreeView), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault)); 

        #endregion

        #region AllowColumnReorder Property

        public static readonly DependencyProperty AllowColumnReorderProperty = DependencyProperty.Register("AllowColumnReorder", typeof(bool), typeof(LorraniaListTreeView), new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault)); 

        #endregion

        #region OddRowBackgroundColor Property

        /// <summary>
        /// This brush is created once and serves as the shared default of every tree.
        /// </summary>
        public static readonly DependencyProperty OddRowBackgroundColorProperty = DependencyProperty.Register("OddRowBackgroundColor", typeof(Brush), typeof(LorraniaListTreeView), new FrameworkPropertyMetadata(new SolidColorBrush(Color.FromRgb(196, 220, 255)), FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        #endregion

        #region OddRowForegroundColor Property

        public static readonly DependencyProperty OddRowForegroundColorProperty = DependencyProperty.Register("OddRowForegroundColor", typeof(Brush), typeof(LorraniaListTreeView), new FrameworkPropertyMetadata(Brushes.Black, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault)); 
        #endregion

        #region EvenRowBackgroundColor Property

        public static readonly DependencyProperty EvenRowBackgroundColorProperty = DependencyProperty.Register("EvenRowBackgroundColor", typeof(Brush), typeof(LorraniaListTreeView), new FrameworkPropertyMetadata(Brushes.White, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        #endregion

        #region EvenRowForegroundColor Property

        public static readonly DependencyProperty EvenRowForegroundColorProperty = DependencyProperty.Register("EvenRowForegroundColor", typeof(Brush), typeof(LorraniaListTreeView), new FrameworkPropertyMetadata(Brushes.Black, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault)); 

        #endregion

        static LorraniaListTreeView()
        {
            // Points DefaultStyleKey at this type so the theme style keyed by LorraniaListTreeView
            // applies instead of the plain TreeView style.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(LorraniaListTreeView), new FrameworkPropertyMetadata(typeof(LorraniaListTreeView)));
        }

        public LorraniaListTreeView() : base() 
        {
            Columns = new GridViewColumnCollection();
            // Only the collection created here is watched; a collection assigned later through the
            // Columns setter does not get this handler.
            this.Columns.CollectionChanged += new System.Collections.Specialized.NotifyCollectionChangedEventHandler(Columns_CollectionChanged);
        }

        /// <summary>
        /// Every added column must be a LorraniaListTreeViewColumn: any other type becomes null
        /// here and the Owner assignment throws. Removed columns keep their Owner.
        /// </summary>
        private void Columns_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
            {
                for (int i = 0, max = e.NewItems.Count; i < max; i++)
                {
                    LorraniaListTreeViewColumn col = e.NewItems[i] as LorraniaListTreeViewColumn;
                    col.Owner = this;
                }
            }
        }

        #region Properties

        public GridViewColumnCollection Columns
        {
            get { return (GridViewColumnCollection)GetValue(ColumnsProperty); }
            set { SetValue(ColumnsProperty, value); }
        }

        public bool AllowColumnReorder
        {
            get { return (bool)GetValue(AllowColumnReorderProperty); }
            set { SetValue(AllowColumnReorderProperty, value); }
        }

        public Brush OddRowBackgroundColor
        {
            get { return (Brush)GetValue(OddRowBackgroundColorProperty); }
            set { SetValue(OddRowBackgroundColorProperty, value); }
        }

        public Brush OddRowForegroundColor
        {
            get { return (Brush)GetValue(OddRowForegroundColorProperty); }
            set { SetValue(OddRowForegroundColorProperty, value); }
        }

        public Brush EvenRowBackgroundColor
        {
            get { return (Brush)GetValue(EvenRowBackgroundColorProperty); }
            set { SetValue(EvenRowBackgroundColorProperty, value); }
        }

        public Brush EvenRowForegroundColor
        {
            get { return (Brush)GetValue(EvenRowForegroundColorProperty); }
            set { SetValue(EvenRowForegroundColorProperty, value); }
        }

        #endregion
    }
}
