/*
 * Printing contract: print one frame block to an output path, or print or preview a list of plot
 * requests on a device with a style sheet. OnPrindEnd and OnBatchPrintEnd carry the completion
 * notices.
 */
using DormeLix.Presenter.Entity;
using System;
using System.Collections.Generic;

namespace DormeLix.Presenter.Interface
{
    public interface IPrinter
    {
        event OnPrintEndEventHandler OnPrindEnd;

        event EventHandler<EventArgs> OnBatchPrintEnd;

        void Print(FrameBlock frameBlock, string deviceName, string styleSheet,string outPath);

        void Print(List<PlotRequest> frameBlock, string deviceName, string styleSheet);

        void Preview(List<PlotRequest> frameBlock, string deviceName, string styleSheet);
    }
    public delegate void OnPrintEndEventHandler(object sender, PrintResultArg arg);
}
