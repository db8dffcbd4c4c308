/*
 * Inserts frames with progress callbacks, returning a SortedList from decimal keys to ints.
 */
using System.Collections.Generic;
using DormeLix.Presenter.Entity;

namespace DormeLix.Presenter.Interface
{
    public interface ISmartFrame
    {
        SortedList<decimal, int> SmartInsertFrame(FrameReadProgress onFrameReadProgress);
    }
}
