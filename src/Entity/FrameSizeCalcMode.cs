/*
 * Choices for how a frame size is computed: rounding, up, down, standard.
 */
namespace DormeLix.Presenter.Entity
{
    public enum FrameSizeCalcMode
    {
        Rounding,
        RoundUp,
        RoundDown,
        Standard
    }
}
