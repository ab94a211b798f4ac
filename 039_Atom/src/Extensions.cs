/*
 * Builds matrices that map drawing coordinates to the screen: fitting a model box into a viewport,
 * a fixed millimetre scale, and a match of two points onto two others. The Rectang zoom overload
 * goes through Extensions.SetZoomExtents, which calls the point-and-size overload with Y flipped,
 * because Rectang keeps Y upward while screen Y runs down. Comparisons use MagNos.Epsilon.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Media;
using Media3D = System.Windows.Media.Media3D;

namespace Atom
{
    public static class Utils
    {
        /// <summary>
        /// The rows are, in order: ptOnX as a vector, the cross of the normal with ptOnX, the
        /// normal (ptOnX cross ptTowardsY), and ptOrg as the translation. Both points are read as
        /// vectors from the coordinate origin, and no row is normalised.
        /// </summary>
        public static Media3D.Matrix3D ComposeTransform(Media3D.Point3D ptOrg, Media3D.Point3D ptOnX, Media3D.Point3D ptTowardsY)
        {
            Media3D.Vector3D ptOrg2 = new(ptOnX.X, ptOnX.Y, ptOnX.Z);
            Media3D.Vector3D vec2 = new(ptTowardsY.X, ptTowardsY.Y, ptTowardsY.Z);

            Media3D.Vector3D vecCross = Media3D.Vector3D.CrossProduct(ptOrg2, vec2);
            vec2 = Media3D.Vector3D.CrossProduct(vecCross, ptOrg2);

            return new Media3D.Matrix3D(ptOrg2.X, ptOrg2.Y, ptOrg2.Z, 0, vec2.X, vec2.Y, vec2.Z, 0,
                    vecCross.X, vecCross.Y, vecCross.Z, 0, ptOrg.X, ptOrg.Y, ptOrg.Z, 1);
        }

        public static Matrix ZoomExtentsMatrix(Rectang rcModel, Rect rcViewport)
        {
            // composes a transformation to fit the model rect in the given view port
            // the resulting transformation will preserve the aspect ratio
            MatrixTransform tr = new();
            tr.SetZoomExtents(rcModel, rcViewport);
            return tr.Matrix;
        }

        public static Matrix ZoomExtentsMatrix(Point dwgCenter, Size dwgSize, Rect ViewportRect, bool MapUpsideDown)
        {
            // The smaller ratio wins, so the whole drawing fits: a 400 by 100 drawing in an 800 by
            // 600 viewport gives min(2, 6) = 2. The shift is then worked out from the scaled
            // drawing centre to the viewport middle.
            double factor = Math.Min(ViewportRect.Width / dwgSize.Width, ViewportRect.Height / dwgSize.Height);
            Matrix trans = Matrix.Identity;
            trans.Scale(factor, MapUpsideDown ? -factor : factor);
            Point displaypt = trans.Transform(dwgCenter);
            Point midvp = ViewportRect.MidPoint();
            trans.Translate(midvp.X - displaypt.X, midvp.Y - displaypt.Y);
            return trans;
        }
        public static Matrix ZoomToScaleMatrix(Point dwgCenter, Point viewCenter)
        {
            // 96dpi / 25.4mm in an inch = 3.77952755906 device independent pixels per mm
            const double PIXELS_PER_MM = 96 / 25.4;
            Matrix trans = Matrix.Identity;
            // The negative Y scale makes drawing Y run upward on screen, and one drawing unit
            // becomes one millimetre.
            trans.Scale(PIXELS_PER_MM, -PIXELS_PER_MM);
            dwgCenter = trans.Transform(dwgCenter);
            trans.Translate(viewCenter.X - dwgCenter.X, viewCenter.Y - dwgCenter.Y);
            return trans;
        }
        public static Matrix ComposeMatrix(Point pt, Point pt2, Point targetPt, Point targetPt2, bool ComposeForViewspace)
        {
            Matrix trans = Matrix.Identity;
            // performs transform to be applied on the object
            // so matrix must *not* be inversed when the transform is applied.
            Vector newRay = targetPt2 - targetPt;
            Vector oldRay = pt2 - pt;
            // perform the opposite on the object...
            double scaleFactor = newRay.Length / oldRay.Length;
            // AngleBetween gives the degrees from newRay to oldRay, so rotating by -dAngle turns
            // oldRay onto newRay. Example with ComposeForViewspace true: pt (0,0) and pt2 (1,0)
            // onto (5,5) and (5,7) give scale 2 and dAngle -90, hence a rotation of +90 and a
            // (5,5) shift, which maps pt2 to (5,7).
            double dAngle = Vector.AngleBetween(newRay, oldRay);
            trans.Scale(scaleFactor, scaleFactor);
            trans.Rotate(ComposeForViewspace ? -dAngle : dAngle);

            Point newMidPt = trans.Transform(pt);
            trans.Translate(targetPt.X - newMidPt.X, targetPt.Y - newMidPt.Y);
            return trans;
        }

        public static bool EpsEquals(this Matrix mat, Matrix other)
        {
            if (!mat.M11.EpsEqual(other.M11)) return false;
            if (!mat.M12.EpsEqual(other.M12)) return false;
            if (!mat.M21.EpsEqual(other.M21)) return false;
            if (!mat.M22.EpsEqual(other.M22)) return false;
            if (!mat.OffsetX.EpsEqual(other.OffsetX)) return false;
            if (!mat.OffsetY.EpsEqual(other.OffsetY)) return false;
            return true;
        }
    }

    public static class Extensions
    {
        public static Point MidPoint(this Rect rc) => new(rc.Left + rc.Width / 2, rc.Top + rc.Height / 2);

        public static void SetZoomExtents(this MatrixTransform self, Rectang rcModel, Rect rcViewport)
        {
            // composes a transformation to fit the model rect in the given view port
            // the resulting transformation will preserve the aspect ratio
            self.Matrix = Utils.ZoomExtentsMatrix(rcModel.MidPoint, new Size(rcModel.Width, rcModel.Height), rcViewport, true);
        }

        /// <summary>
        /// Measures a horizontal segment after the transform, and the translation cancels out; a
        /// scale of 2 in X and 3 in Y turns 5 into 10.
        /// </summary>
        public static double TransformLength(this Matrix trans, double length)
        {
            Point pt1 = trans.Transform(new Point(0, 0));
            Point pt2 = trans.Transform(new Point(length, 0));
            return (pt1 - pt2).Length;
        }

        public static void RemoveAll<T>(this ObservableCollection<T> collection)
        {
            // Removing from the end means no remaining item shifts index, and each removal raises
            // its own Remove notification instead of the single Reset that Clear raises.
            for (int n = collection.Count; n != 0; )
                collection.RemoveAt(--n);
        }
    }
}
