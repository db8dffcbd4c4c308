/*
 * Interactive picking: drag a sized, rotated, scaled rectangle or select a window, each returning
 * the rectangle through an out parameter.
 */
using DormeLix.Presenter.Geometry;
using DormeLix.Presenter.Entity;

namespace DormeLix.Presenter.Interface
{
    public enum JiggerStatus
    {
        Finish,
        Cancel,
        Error
    }

    public interface IJigger
    {
        JiggerStatus DragRectangle(Point3D startPt,double width, double height, Rotation rotation, double scale, Frame frame, out Rectangle rect);

        bool SelectWindow(out Rectangle rect);
    }
}
