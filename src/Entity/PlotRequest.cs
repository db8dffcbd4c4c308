/*
 * Pairs a frame block with the output path it is plotted to.
 */
namespace DormeLix.Presenter.Entity
{
    public class PlotRequest
    {
        public FrameBlock FrameBlock { get; set; }

        public string OutPath { get; set; }
    }
}
