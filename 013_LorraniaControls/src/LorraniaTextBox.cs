/*
 * The text box of the screens. With ShowEraser set it shows an eraser image at its right edge (on
 * the adorner layer, over the text); a click on it raises Erased, and the screen clears what the box
 * stands for. The image is the eraser.png of Lorrania.Resources, as in LorraniaComboBox.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using CysaVio.Utilities;

namespace Lorrania.Controls
{
    public class LorraniaTextBox : TextBox
    {
        public static readonly DependencyProperty ShowEraserProperty =
            DependencyProperty.Register("ShowEraser", typeof(bool), typeof(LorraniaTextBox), new FrameworkPropertyMetadata(false, OnShowEraserChanged));

        public static readonly RoutedEvent ErasedEvent =
            EventManager.RegisterRoutedEvent("Erased", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(LorraniaTextBox));

        private EraserAdorner _eraser;

        public LorraniaTextBox()
        {
            Loaded += (sender, e) => UpdateEraser();
            Unloaded += (sender, e) => RemoveEraser();
        }

        public bool ShowEraser
        {
            get { return (bool)GetValue(ShowEraserProperty); }
            set { SetValue(ShowEraserProperty, value); }
        }

        public event RoutedEventHandler Erased
        {
            add { AddHandler(ErasedEvent, value); }
            remove { RemoveHandler(ErasedEvent, value); }
        }

        private static void OnShowEraserChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((LorraniaTextBox)d).UpdateEraser();
        }

        /// <summary>
        /// Adds or removes the eraser; before the box is loaded there is no adorner layer, and
        /// Loaded does it then. Unloading takes the eraser away with the box.
        /// </summary>
        private void UpdateEraser()
        {
            AdornerLayer layer = AdornerLayer.GetAdornerLayer(this);
            if (layer == null)
                return;

            if (ShowEraser && _eraser == null)
            {
                _eraser = new EraserAdorner(this);
                layer.Add(_eraser);
            }
            else if (!ShowEraser)
            {
                RemoveEraser();
            }
        }

        private void RemoveEraser()
        {
            if (_eraser == null)
                return;

            AdornerLayer layer = VisualTreeHelper.GetParent(_eraser) as AdornerLayer;
            if (layer != null)
                layer.Remove(_eraser);
            _eraser = null;
        }

        private class EraserAdorner : Adorner
        {
            private readonly Image _image = new Image { Width = 16, Height = 16, Cursor = Cursors.Hand };

            public EraserAdorner(LorraniaTextBox box) : base(box)
            {
                _image.Source = ImageUtil.ImageSourceFromPNG("pack://application:,,,/Lorrania.Resources;component/Images/eraser.png");
                _image.MouseLeftButtonUp += (sender, e) => box.RaiseEvent(new RoutedEventArgs(ErasedEvent, box));
                AddVisualChild(_image);
            }

            protected override int VisualChildrenCount
            {
                get { return 1; }
            }

            protected override Visual GetVisualChild(int index)
            {
                return _image;
            }

            protected override Size ArrangeOverride(Size finalSize)
            {
                _image.Arrange(new Rect(finalSize.Width - 18, (finalSize.Height - 16) / 2, 16, 16));
                return finalSize;
            }
        }
    }
}
