/*
 * Turns a single frame block into its analysis data.
 */
using DormeLix.Presenter.Entity;

namespace DormeLix.Presenter.Interface
{
    public interface IFrameAnalyzer
    {
        FrameAnalysisData Analyze(FrameBlock frameBlock);
    }
}
