/*
 * Nine numbered extent values, plus Custom fixed at 999.
 */
namespace DormeLix.Presenter.Entity
{
    public enum FrameExtent
    {
        Zero,
        One,
        Two,
        Three,
        Four,
        Five,
        Six,
        Seven,
        Eight,
        Custom=999,
    }
}
