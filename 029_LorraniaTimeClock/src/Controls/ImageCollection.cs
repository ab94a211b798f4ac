/*
 * Supplies WPF ImageSource objects for circle and icon PNGs packed in the Lorrania.Resources
 * assembly. Each static getter passes a fixed pack URI to ImageUtil.ImageSourceFromPNG. Nothing is
 * stored in this class, so every property read calls the loader again.
 */
using System.Windows.Media;
using CysaVio.Utilities;

namespace Lorrania.TimeClock.Controls
{
    public class ImageCollection
    {
        public static ImageSource GreenCircle
        {
            get
            {
                // The application pack URI form with ";component/" resolves the path inside the
                // named referenced assembly, so each PNG must be compiled into Lorrania.Resources
                // as a resource at exactly this path.
                return ImageUtil.ImageSourceFromPNG("pack://application:,,,/Lorrania.Resources;component/Images/circle_green.png");
            }
        }

        public static ImageSource RedCircle
        {
            get
            {
                return ImageUtil.ImageSourceFromPNG("pack://application:,,,/Lorrania.Resources;component/Images/circle_red.png");
            }
        }

        public static ImageSource BlueCircle
        {
            get
            {
                return ImageUtil.ImageSourceFromPNG("pack://application:,,,/Lorrania.Resources;component/Images/circle_blue.png");
            }
        }

        public static ImageSource OrangeCircle
        {
            get
            {
                return ImageUtil.ImageSourceFromPNG("pack://application:,,,/Lorrania.Resources;component/Images/circle_orange.png");
            }
        }

        public static ImageSource QuestionMark
        {
            get
            {
                return ImageUtil.ImageSourceFromPNG("pack://application:,,,/Lorrania.Resources;component/Images/questionmark_48.png");
            }
        }

        public static ImageSource AddressHistoryIcon
        {
            get
            {
                return ImageUtil.ImageSourceFromPNG("pack://application:,,,/Lorrania.Resources;component/Images/AddressHistoryIcon.png");
            }
        }
    }
}
