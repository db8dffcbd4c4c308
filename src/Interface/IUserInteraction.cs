/*
 * Disposable interaction object, created by IDatabase for a control, exposing SwitchToACAD.
 */
using System;

namespace DormeLix.Presenter.Interface
{
    public interface IUserInteraction : IDisposable
    {
        void SwitchToACAD();
    }
}
