/*
 * Periodically checks for and applies an upgrade of the running app through a lazily created
 * singleton; Start hands the notifier to AppCenter and starts a timer whose callback stops it once
 * Upgrade returns true.
 */
using System;
using System.Threading;
using NB.Common;
using NB.Connection.SoftwareCenter;


namespace DormeLix.Presenter.App
{
    public class AppAutoUpdate
    {
        Timer _timer;
        Action<string> _notify = null;
        static AppAutoUpdate _instance = null;
        public static AppAutoUpdate Instance
        {
            get
            {
                if (AppAutoUpdate._instance == null)
                    AppAutoUpdate._instance = new AppAutoUpdate();
                return AppAutoUpdate._instance;
 
            }
        }
        private AppAutoUpdate() { }

        void Handler(object state)
        {
            if (AutoUpgrade())
            {
                // Disables all further callbacks once an upgrade succeeds.
                _timer.Change(Timeout.Infinite, Timeout.Infinite);
            }
        }

        public void Start(Action<string> notify)
        {
            // Only the first call takes effect; later calls keep the first notifier.
            if (_timer == null)
            {
                _notify = notify;
                AppCenter.Instance.Notifier = _notify;
 
                // First check fires after 1 ms, then every 1,800,000 ms (30 minutes).
                _timer = new Timer(Handler, null, 1, 1000 * 60 * 30);
            }
        }

        bool AutoUpgrade()
        {
            try
            {

                Logger.Default.Info("Auto upgrade check");
                return AppCenter.Instance.Upgrade(AppHelper.AppId, AppHelper.AppVersion, true);
            }
            catch (Exception ex)
            {
                // Errors count as false, so checks keep repeating.
                Logger.Default.Error("AutoUpgrade", ex);
            }
            return false;
        }
    }
}
