/*
 * Event data telling whether printing one frame block succeeded.
 */
using System;

namespace DormeLix.Presenter.Entity
{
    public class PrintResultArg : EventArgs
    {
        public FrameBlock FrameBlock { get; set; }

        public bool Success { get; set; }
    }
}
