/*
 * Three orientation options: normal, landscape, or portrait.
 */
namespace DormeLix.Presenter.Entity
{
    public enum DirectionMode
    {
        Normal,
        Landscape,
        Portrait
    }
}
