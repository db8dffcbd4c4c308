/*
 * A line segment given by its start and end points.
 */
namespace DormeLix.Presenter.Geometry
{
    public class Line3D
    {
        public Point3D StartPoint { get; set; }

        public Point3D EndPoint { get; set; }
    }
}
