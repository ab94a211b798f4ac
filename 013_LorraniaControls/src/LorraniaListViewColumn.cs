/*
 * A GridView column that builds its own header and cell templates in code from its dependency
 * properties. Changing HeaderAlignment, TextAlignment or Binding does not change what is shown by
 * itself; a caller must then call UpdateTemplate, or one of the two update methods, to replace the
 * VisualTree of the existing or newly created DataTemplate. The header shows the header object as
 * text in a LorraniaTextBlock. Each cell hosts a LorraniaContentControl whose Content comes from
 * Binding and whose horizontal alignment is mapped from TextAlignment, and subclasses can override
 * GenerateElement to build another cell element.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace Lorrania.Controls
{
    public class LorraniaListViewColumn : GridViewColumn
    {
        #region Fields

        /// <summary>
        /// Identifies the HeaderAlignment property
        /// </summary>
        public static readonly DependencyProperty HeaderAlignmentProperty =
            DependencyProperty.Register("HeaderAlignment", typeof(TextAlignment), typeof(LorraniaListViewColumn),
                                        new FrameworkPropertyMetadata(TextAlignment.Center, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnHeaderAlignmentChanged));
        /// <summary>
        /// Identifies the TextAlignment property
        /// </summary>
        public static readonly DependencyProperty TextAlignmentProperty =
            DependencyProperty.Register("TextAlignment", typeof(TextAlignment), typeof(LorraniaListViewColumn),
                                        new FrameworkPropertyMetadata(TextAlignment.Left, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnTextAlignmentChanged));
        /// <summary>
        /// Identifies the Binding property
        /// </summary>
        public static readonly DependencyProperty BindingProperty =
            DependencyProperty.Register("Binding", typeof(Binding), typeof(LorraniaListViewColumn),
                                        new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnBindingChanged));
        /// <summary>
        /// Identifies the AutoExpand property
        /// </summary>
        public static readonly DependencyProperty AutoExpandProperty =
            DependencyProperty.Register("AutoExpand", typeof(bool), typeof(LorraniaListViewColumn),
                                        new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnAutoExpandChanged));
        /// <summary>
        /// Identifies the BindingText property
        /// </summary>
        public static readonly DependencyProperty BindingTextProperty =
            DependencyProperty.Register("BindingText", typeof(string), typeof(LorraniaListViewColumn),
                                        new FrameworkPropertyMetadata("", FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnBindingTextChanged));
        #endregion

        #region Initialization

        public LorraniaListViewColumn()
        {

        }
        
        #endregion

        #region Methods
        public TextAlignment HeaderAlignment
        {
            get { return (TextAlignment)GetValue(HeaderAlignmentProperty); }
            set { SetValue(HeaderAlignmentProperty, value); }
        }

        private static void OnHeaderAlignmentChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {

        }

        public TextAlignment TextAlignment
        {
            get { return (TextAlignment)GetValue(TextAlignmentProperty); }
            set { SetValue(TextAlignmentProperty, value); }
        }

        private static void OnTextAlignmentChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            
        }

        public Binding Binding
        {
            get { return (Binding)GetValue(BindingProperty); }
            set { SetValue(BindingProperty, value); }
        }

        private static void OnBindingChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            
        }

        public bool AutoExpand
        {
            get { return (bool)GetValue(AutoExpandProperty); }
            set { SetValue(AutoExpandProperty, value); }
        }

        private static void OnAutoExpandChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            
        }

        public string BindingText
        {
            get { return (string)GetValue(BindingTextProperty); }
            set { SetValue(BindingTextProperty, value); }
        }

        private static void OnBindingTextChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {

        }

        /// <summary>
        /// Rebuilds both templates from the current property values, header first and then cells;
        /// the two steps are independent, so their order does not affect the result.
        /// </summary>
        public void UpdateTemplate()
        {
            UpdateHeaderTemplate();
            UpdateElementTemplate();
        }

        /// <summary>
        /// An existing HeaderTemplate that is not yet sealed is reused and only its VisualTree is
        /// replaced, so the template instance and any other settings on it are kept.
        /// </summary>
        public void UpdateHeaderTemplate()
        {
            if (HeaderTemplate == null || HeaderTemplate.IsSealed)
                HeaderTemplate = new DataTemplate();

            DataTemplate template = HeaderTemplate;

            FrameworkElementFactory dataTemplate = new FrameworkElementFactory(typeof(LorraniaTextBlock));
            if (dataTemplate != null)
            {
                // The "." path binds to the header object itself, so a string header such as
                // "Name" becomes the block's Text directly.
                dataTemplate.SetBinding(TextBlock.TextProperty, new Binding("."));
                dataTemplate.SetValue(TextBlock.TextAlignmentProperty, HeaderAlignment);
                // A margin of 4 on the left and right keeps the header text away from the column
                // edges.
                dataTemplate.SetValue(FrameworkElement.MarginProperty, new Thickness(4, 0, 4, 0));
            }
            template.VisualTree = dataTemplate;
        }

        /// <summary>
        /// Like the header method, this keeps an existing CellTemplate that is not yet sealed and
        /// only swaps its VisualTree for the factory returned by GenerateElement, which a subclass
        /// may override.
        /// </summary>
        public void UpdateElementTemplate()
        {
            if (CellTemplate == null || CellTemplate.IsSealed)
                CellTemplate = new DataTemplate();

            DataTemplate template = CellTemplate;

            if (template != null)
            {
                template.VisualTree = GenerateElement();
            }
        }

        /// <summary>
        /// Builds the factory for each cell: Content is bound through Binding and the element is
        /// placed by alignment rather than by text alignment, e.g. TextAlignment.Right gives
        /// HorizontalAlignment.Right, so the control sits at the right edge of the cell.
        /// </summary>
        protected virtual FrameworkElementFactory GenerateElement()
        {
            FrameworkElementFactory dataTemplate = null;
            dataTemplate = new FrameworkElementFactory(typeof(LorraniaContentControl));
            dataTemplate.SetBinding(ContentControl.ContentProperty, Binding);
            dataTemplate.SetValue(FrameworkElement.HorizontalAlignmentProperty, GetHorizontalAlignment(this.TextAlignment));

            return dataTemplate;
        }
        /// <summary>
        /// Gets the horizontal alignment that matches the specified text alignment
        /// </summary>
        protected HorizontalAlignment GetHorizontalAlignment(TextAlignment textAlignment)
        {
            // Only Right and Center map to their namesakes; Left, Justify and any other value fall
            // through to HorizontalAlignment.Left.
            switch (textAlignment)
            {
                case TextAlignment.Right:
                    return HorizontalAlignment.Right;
                case TextAlignment.Center:
                    return HorizontalAlignment.Center;
                default:
                    return HorizontalAlignment.Left;
            }
        }
        #endregion

    }
}
