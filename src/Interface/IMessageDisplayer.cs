/*
 * Writes formatted messages to a console, with params arguments.
 */
using System;

namespace DormeLix.Presenter.Interface
{
    public interface IMessageDisplayer
    {
        void Console(string message, params object[] args);
    }
}
