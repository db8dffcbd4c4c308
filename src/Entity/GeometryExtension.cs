/*
 * Converts points between world coordinates and fractions of a rectangle's width and height
 * measured from its LeftBottom corner. The two methods are inverses and set Z to 0. In a rectangle
 * from (100,0) to (520,297), (310,0) corresponds to (0.5,0).
 */
using System;

using DormeLix.Presenter.Geometry;

namespace DormeLix.Presenter.Entity
{
    public static class GeometryExtension
    {
        public static Point3D WCSToRelative(this Point3D pt, Rectangle rect)
        {
            return new Point3D((pt.X - rect.LeftBottom.X) / Math.Abs(rect.RightTop.X - rect.LeftBottom.X),
                               (pt.Y - rect.LeftBottom.Y) / Math.Abs(rect.RightTop.Y - rect.LeftBottom.Y), 0);
        }

        public static Point3D RelativeToWCS(this Point3D pt, Rectangle rect)
        {
            return new Point3D(pt.X * Math.Abs(rect.RightTop.X - rect.LeftBottom.X) + rect.LeftBottom.X,
                pt.Y * Math.Abs(rect.RightTop.Y - rect.LeftBottom.Y) + rect.LeftBottom.Y, 0);
        }
    }
}
