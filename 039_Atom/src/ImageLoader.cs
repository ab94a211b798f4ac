/*
 * Multi-binding converter that builds an Image element from a source and an enabled flag. value[0]
 * is either a Uri or a value formatted into an application pack URI, value[1] must be a bool, and
 * an optional boxed double parameter sets both width and height. When the flag is false, the
 * bitmap is converted to grayscale.
 */
using System;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows;

namespace Atom
{
    public class ImageLoader : IMultiValueConverter
    {
        public object Convert(object[] value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            bool enabled = (bool)value[1];
            Image image = new Image();
            if (parameter != null)
            {
                image.Width = image.Height = (double)parameter;
            }
            if (value[0] is Uri)
            {
                image.Source = new BitmapImage((Uri)value[0]);
                if (!enabled)
                    image.Opacity = 0.5;
            }
            else
            {
                if (value[0] == null)
                    return null;
                image.Source = new BitmapImage(new Uri(string.Format("pack://application:,,,/{0}", value[0])));
            }

            if (!enabled)
            { 
                FormatConvertedBitmap results = new FormatConvertedBitmap();
                results.BeginInit();
                results.Source = (BitmapImage)image.Source;
                results.DestinationFormat = PixelFormats.Gray32Float;
                results.EndInit();
                image.Source = results;
                // Gray32Float has no alpha channel, so the original color bitmap serves as an
                // opacity mask that keeps the image's transparent areas transparent.
                image.OpacityMask = new ImageBrush(results.Source);
            }
            image.Stretch = Stretch.Uniform;
            return image;
        }

        public object[] ConvertBack(object value, Type[] targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }

    }
}
