/*
 * The buttons of the screens. A LorraniaButton with an ImageSource shows the image beside its
 * content, the text on the right unless TextOnLeft is set, the image sized by ImageWidth and
 * ImageHeight (its own size while they are NaN). Without an image it is a plain button.
 * LorraniaImageButton also takes the image as a URI string, its tooltip from a GUI text id, and
 * its caption from ButtonType, the name of a GUI text of the "Common" section.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Lorrania.Resources;

namespace Lorrania.Controls
{
    public class LorraniaButton : Button
    {
        public static readonly DependencyProperty ImageSourceProperty =
            DependencyProperty.Register("ImageSource", typeof(ImageSource), typeof(LorraniaButton), new FrameworkPropertyMetadata(null, OnImageLayoutChanged));

        public static readonly DependencyProperty ImageWidthProperty =
            DependencyProperty.Register("ImageWidth", typeof(double), typeof(LorraniaButton), new FrameworkPropertyMetadata(double.NaN, OnImageLayoutChanged));

        public static readonly DependencyProperty ImageHeightProperty =
            DependencyProperty.Register("ImageHeight", typeof(double), typeof(LorraniaButton), new FrameworkPropertyMetadata(double.NaN, OnImageLayoutChanged));

        public static readonly DependencyProperty TextOnLeftProperty =
            DependencyProperty.Register("TextOnLeft", typeof(bool), typeof(LorraniaButton), new FrameworkPropertyMetadata(false, OnImageLayoutChanged));

        public ImageSource ImageSource
        {
            get { return (ImageSource)GetValue(ImageSourceProperty); }
            set { SetValue(ImageSourceProperty, value); }
        }

        public double ImageWidth
        {
            get { return (double)GetValue(ImageWidthProperty); }
            set { SetValue(ImageWidthProperty, value); }
        }

        public double ImageHeight
        {
            get { return (double)GetValue(ImageHeightProperty); }
            set { SetValue(ImageHeightProperty, value); }
        }

        public bool TextOnLeft
        {
            get { return (bool)GetValue(TextOnLeftProperty); }
            set { SetValue(TextOnLeftProperty, value); }
        }

        /// <summary>
        /// Rebuilds the content template from the current image settings: a horizontal panel of the
        /// image and the content, or no template when there is no image.
        /// </summary>
        private static void OnImageLayoutChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            LorraniaButton button = (LorraniaButton)d;
            if (button.ImageSource == null)
            {
                button.ContentTemplate = null;
                return;
            }

            FrameworkElementFactory panel = new FrameworkElementFactory(typeof(StackPanel));
            panel.SetValue(StackPanel.OrientationProperty, Orientation.Horizontal);

            FrameworkElementFactory image = new FrameworkElementFactory(typeof(Image));
            image.SetValue(Image.SourceProperty, button.ImageSource);
            image.SetValue(FrameworkElement.WidthProperty, button.ImageWidth);
            image.SetValue(FrameworkElement.HeightProperty, button.ImageHeight);

            FrameworkElementFactory content = new FrameworkElementFactory(typeof(ContentPresenter));
            content.SetValue(FrameworkElement.VerticalAlignmentProperty, VerticalAlignment.Center);
            content.SetValue(FrameworkElement.MarginProperty, new Thickness(3, 0, 3, 0));

            panel.AppendChild(button.TextOnLeft ? content : image);
            panel.AppendChild(button.TextOnLeft ? image : content);

            button.ContentTemplate = new DataTemplate { VisualTree = panel };
        }
    }

    public class LorraniaImageButton : LorraniaButton
    {
        public static readonly DependencyProperty ImageUriProperty =
            DependencyProperty.Register("ImageUri", typeof(string), typeof(LorraniaImageButton), new FrameworkPropertyMetadata(null, OnImageUriChanged));

        public static readonly DependencyProperty ToolTipTextIDProperty =
            DependencyProperty.Register("ToolTipTextID", typeof(string), typeof(LorraniaImageButton), new FrameworkPropertyMetadata(null, OnToolTipTextIDChanged));

        public static readonly DependencyProperty ButtonTypeProperty =
            DependencyProperty.Register("ButtonType", typeof(string), typeof(LorraniaImageButton), new FrameworkPropertyMetadata(null, OnButtonTypeChanged));

        /// <summary>
        /// A pack or relative URI of the image, e.g. "/Lorrania.Maintenance;component/images/save.png".
        /// </summary>
        public string ImageUri
        {
            get { return (string)GetValue(ImageUriProperty); }
            set { SetValue(ImageUriProperty, value); }
        }

        public string ToolTipTextID
        {
            get { return (string)GetValue(ToolTipTextIDProperty); }
            set { SetValue(ToolTipTextIDProperty, value); }
        }

        public string ButtonType
        {
            get { return (string)GetValue(ButtonTypeProperty); }
            set { SetValue(ButtonTypeProperty, value); }
        }

        private static void OnImageUriChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            string uri = (string)e.NewValue;
            ((LorraniaImageButton)d).ImageSource = string.IsNullOrEmpty(uri) ? null : new BitmapImage(new Uri(uri, UriKind.RelativeOrAbsolute));
        }

        private static void OnToolTipTextIDChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (e.NewValue != null)
                ((LorraniaImageButton)d).ToolTip = LorraniaGUILanguage.GetGUIText("Common", (string)e.NewValue);
        }

        private static void OnButtonTypeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (e.NewValue != null)
                ((LorraniaImageButton)d).Content = LorraniaGUILanguage.GetGUIText("Common", (string)e.NewValue);
        }
    }
}
