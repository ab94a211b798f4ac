/*
 * Base of the "Adv" editors: a horizontal panel that holds an inner editor (added by the derived
 * control) and four 16-pixel images the derived control places beside it: a red star, a red dot, a
 * blue arrow and the eraser of Lorrania.Resources. imgStar is shown while the value is Required;
 * imgError shows the message of the last failed check, set by ShowError and hidden by
 * ResetValidations; imgEraser overlaps the right of the inner editor while ShowEraser is on and the
 * mouse is over it, and a click on it calls imgEraser_MouseUp; imgLookUp is shown once a LookUp
 * handler is attached, and a click on it raises LookUp. The derived controls raise Changed whenever
 * the inner editor's value changes. Required and ShowEraser take "True" or "False".
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using CysaVio.Utilities;

namespace Lorrania.Controls.AdvControls
{
    public class LorraniaAdvBaseControl : StackPanel
    {
        public static readonly RoutedEvent ChangedEvent =
            EventManager.RegisterRoutedEvent("Changed", RoutingStrategy.Bubble, typeof(RoutedPropertyChangedEventHandler<object>), typeof(LorraniaAdvBaseControl));

        public static readonly RoutedEvent LookUpEvent =
            EventManager.RegisterRoutedEvent("LookUp", RoutingStrategy.Bubble, typeof(RoutedPropertyChangedEventHandler<object>), typeof(LorraniaAdvBaseControl));

        protected Image imgError = CreateImage(new EllipseGeometry(new Point(8, 8), 7, 7), Brushes.Red, Visibility.Hidden);
        protected Image imgEraser = CreateImage(null, null, Visibility.Hidden);
        protected Image imgLookUp = CreateImage(Geometry.Parse("M 1,1 L 15,8 1,15 Z"), Brushes.SteelBlue, Visibility.Collapsed);
        protected Image imgStar = CreateImage(Geometry.Parse("M 8,0 L 10,6 16,6 11,10 13,16 8,12 3,16 5,10 0,6 6,6 Z"), Brushes.Red, Visibility.Hidden);

        protected bool required;
        protected bool showEraser;
        protected bool isEraserMouseEnter;

        /// <summary>
        /// The text box the eraser clears; while the mouse is over it or over the eraser, the eraser
        /// stays visible.
        /// </summary>
        protected TextBox RefTextBox;

        public LorraniaAdvBaseControl()
        {
            imgEraser.Margin = new Thickness(-20, 2, 0, 0);
            imgEraser.Cursor = Cursors.Hand;
            imgEraser.MouseUp += imgEraser_MouseUp;
            imgEraser.MouseEnter += (sender, e) => isEraserMouseEnter = true;
            imgEraser.MouseLeave += (sender, e) =>
            {
                isEraserMouseEnter = false;
                if (RefTextBox == null || !RefTextBox.IsMouseOver)
                    imgEraser.Visibility = Visibility.Hidden;
            };

            imgLookUp.Cursor = Cursors.Hand;
            imgLookUp.MouseUp += (sender, e) => RaiseEvent(new RoutedPropertyChangedEventArgs<object>(null, null, LookUpEvent));
        }

        public event RoutedPropertyChangedEventHandler<object> Changed
        {
            add { AddHandler(ChangedEvent, value); }
            remove { RemoveHandler(ChangedEvent, value); }
        }

        public event RoutedPropertyChangedEventHandler<object> LookUp
        {
            add
            {
                AddHandler(LookUpEvent, value);
                imgLookUp.Visibility = Visibility.Visible;
            }
            remove { RemoveHandler(LookUpEvent, value); }
        }

        public string Required
        {
            get { return required.ToString(); }
            set
            {
                bool.TryParse(value, out required);
                imgStar.Visibility = required ? Visibility.Visible : Visibility.Hidden;
            }
        }

        public string ShowEraser
        {
            get { return showEraser.ToString(); }
            set { bool.TryParse(value, out showEraser); }
        }

        /// <summary>
        /// Shows the error image with the message as its tooltip and returns the message.
        /// </summary>
        public string ShowError(string strError)
        {
            imgError.ToolTip = strError;
            imgError.Visibility = Visibility.Visible;
            return strError;
        }

        /// <summary>
        /// Hides the error image of every Adv editor inside parent.
        /// </summary>
        public static void ResetValidations(DependencyObject parent)
        {
            foreach (object child in LogicalTreeHelper.GetChildren(parent))
            {
                LorraniaAdvBaseControl control = child as LorraniaAdvBaseControl;
                if (control != null)
                    control.imgError.Visibility = Visibility.Hidden;

                DependencyObject element = child as DependencyObject;
                if (element != null)
                    ResetValidations(element);
            }
        }

        protected virtual void imgEraser_MouseUp(object sender, MouseButtonEventArgs e)
        {
        }

        /// <summary>
        /// A 16-pixel image of the shape filled with the brush; without a shape, the eraser.png of
        /// Lorrania.Resources, as in LorraniaComboBox.
        /// </summary>
        private static Image CreateImage(Geometry shape, Brush fill, Visibility visibility)
        {
            Image image = new Image { Width = 16, Height = 16, VerticalAlignment = VerticalAlignment.Top, Visibility = visibility };
            image.Source = shape != null
                ? new DrawingImage(new GeometryDrawing(fill, null, shape))
                : ImageUtil.ImageSourceFromPNG("pack://application:,,,/Lorrania.Resources;component/Images/eraser.png");
            return image;
        }
    }
}
