/*
 * Delegate and event arguments for reporting progress while frames are read. Totle, CurrentIndex
 * and ReadedCount are set once in the constructor and are read-only afterwards.
 */
using System;

namespace DormeLix.Presenter.Entity
{
    public delegate void FrameReadProgress(FrameReadProgressEventArgs args);

    public class FrameReadProgressEventArgs : EventArgs
    {
        public int Totle { get; private set; }

        public int CurrentIndex { get; private set; }

        public int ReadedCount { get; private set; }

        public FrameReadProgressEventArgs(int totle, int currentIndex, int readedCount)
        {
            this.Totle = totle;
            this.CurrentIndex = currentIndex;
            this.ReadedCount = readedCount;
        }
    }
}
