// Stand-in for NB.Async of the unpublished NB framework: only what DormeLix.Presenter calls.
using System;
using System.Collections.Generic;
using System.Threading;

using NB.Common;

namespace NB.Async
{
    public class AsyncContext
    {
    }

    public class AsyncManager
    {
        private readonly List<Action<AsyncContext>> _running = new List<Action<AsyncContext>>();

        public static AsyncManager Instance { get; } = new AsyncManager();

        public void BeginInvoke(Action<AsyncContext> action)
        {
            lock (_running)
            {
                _running.Add(action);
            }
            var thread = new Thread(() =>
            {
                try
                {
                    action(new AsyncContext());
                }
                catch (Exception ex)
                {
                    Logger.Default.Error("异步任务失败", ex);
                }
                finally
                {
                    lock (_running)
                    {
                        _running.Remove(action);
                    }
                }
            });
            thread.Start();
        }

        public bool IsRunning(Action<AsyncContext> action)
        {
            lock (_running)
            {
                return _running.Contains(action);
            }
        }
    }
}
