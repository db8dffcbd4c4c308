/*
 * Four quarter-turn rotations, which TextDataHelper.RotateBack undoes on positions.
 */
namespace DormeLix.Presenter.Entity
{
    public enum Rotation
    {
        Rotation0,
        Rotation90,
        Rotation180,
        Rotation270
    }
}
