/*
 * The images that ship inside this assembly (src/LorraniaResources/Images/*.png, embedded as
 * LorraniaResources.<name>.png): the check-out badges laid over file icons, on a black
 * background that the caller makes transparent.
 */
using System.Drawing;

namespace LorraniaResources
{
    public enum LorraniaImages
    {
        CheckOut,
        CheckOutOtherUser
    }

    public static class ImageFinder
    {
        public static Image FindImage(LorraniaImages image)
        {
            // The stream stays open: GDI+ reads from it for the life of the image.
            return Image.FromStream(typeof(ImageFinder).Assembly.GetManifestResourceStream("LorraniaResources." + image + ".png"));
        }
    }
}
