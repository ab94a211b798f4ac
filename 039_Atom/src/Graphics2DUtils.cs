/*
 * Fits a rectangle to a target width-to-height ratio by changing one side only. The inscribed
 * versions shrink the too-long side so the result lies inside the original, and the circumscribed
 * version grows the too-short side so the result encloses it; each can keep the centre instead of
 * the corner.
 */
using System.Windows;

namespace Atom
{
    public static class Graphics2DUtils
    {
        /// <summary>
        /// Rect is a struct, so rc is a copy and the caller's rectangle is unchanged. Example: 200
        /// by 100 with ratio 1 has aspect 2, which is above 1, so the width becomes 100, and
        /// centring moves Left by (200 - 100) / 2 = 50.
        /// </summary>
        public static Rect AlignToAspectInscribed(this Rect rc, double fDesiredAspect, bool iCenterAlign)
        {
            // resizes the rectangle so that it has the desired aspect ratio, and so that it fits inside
            // the original rectangle(one would be an inscribed polygon of the other), preserving the top left corner
            // in the new rectangle
            double fAspect = rc.Width / rc.Height;
            double fOldl = rc.Width;
            double fOldw = rc.Height;

            if (fAspect > fDesiredAspect) // it's too wide, convert to a bar
                rc.Width = rc.Height * fDesiredAspect;
            else rc.Height = rc.Width / fDesiredAspect;

            if (iCenterAlign) // align centres
                rc.Location = new Point(rc.Left + (fOldl - rc.Width) / 2, rc.Top + (fOldw - rc.Height) / 2);
            return rc;
        }

        /// <summary>
        /// Rectang keeps Y upward, so without centring the result is built from Left and Bottom and
        /// keeps the lower left corner; with centring it is built around MidPoint.
        /// </summary>
        public static Rectang AlignToAspectInscribed(this Rectang rc, double fDesiredAspect, bool iCenterAlign)
        {
            // resizes the rectangle so that it has the desired aspect ratio, and so that it fits inside
            // the original rectangle(one would be an inscribed polygon of the other), preserving the bottom left corner
            // in the new rectangle
            double fAspect = rc.Width / rc.Height; 
            double fOldl = rc.Width, fOldw = rc.Height;
            double nl = rc.Width, nw = rc.Height;

            if (fAspect > fDesiredAspect) // it's too wide, convert to a bar
                nl = rc.Height * fDesiredAspect;
            else nw = rc.Width / fDesiredAspect;

            if (iCenterAlign) // align centres
            {
                Point pt = rc.MidPoint;
                return new Rectang(pt.X - nl / 2, pt.X + nl / 2, pt.Y + nw / 2, pt.Y - nw / 2);
            }
            else return new Rectang(rc.Left, rc.Left + nl, rc.Bottom + nw, rc.Bottom);
        }

        /// <summary>
        /// Example: 200 by 100 with ratio 1 is not narrower than 1, so the height grows to 200, and
        /// centring moves the top by (100 - 200) / 2 = -50, spreading the growth evenly past both
        /// edges.
        /// </summary>
        public static Rect AlignToAspectCircumscribed(this Rect rc, double fDesiredAspect, bool iCenterAlign)
        {
            // resizes the rectangle so that it has the desired aspect ratio, and so that it fits outside
            // the original rectangle(one would be an circumscribed polygon of the other), preserving the top left corner
            // in the new rectangle
            double fAspect = rc.Width / rc.Height;
            double fOldl = rc.Width;
            double fOldw = rc.Height;

            if (fAspect < fDesiredAspect) // it's too narrow, convert to a bar
                rc.Width = rc.Height * fDesiredAspect;
            else rc.Height = rc.Width / fDesiredAspect;

            if (iCenterAlign) // align centres
                rc.Location = new Point(rc.Left + (fOldl - rc.Width) / 2, rc.Top + (fOldw - rc.Height) / 2);
            return rc;
        }
    }
}
