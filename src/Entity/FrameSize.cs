/*
 * Frame sizes A0 through A4, plus Custom fixed at 999.
 */
namespace DormeLix.Presenter.Entity
{
    public enum FrameSize
    {
        A0,
        A1,
        A2,
        A3,
        A4,
        Custom=999,
    }
}
