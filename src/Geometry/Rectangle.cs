/*
 * A rectangle given by its lower-left and upper-right corner points.
 */
namespace DormeLix.Presenter.Geometry
{
    public class Rectangle
    {
        public Point3D LeftBottom { get; set; }

        public Point3D RightTop { get; set; }
    }
}
