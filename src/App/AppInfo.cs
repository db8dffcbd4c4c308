/*
 * Holds the app version string and the current user's session data, both filled in when
 * constructed.
 */
using DormeLix.Presenter.Entity;

using System;

namespace DormeLix.Presenter.App
{
    public class AppInfo
    {
        public string Version { get; set; } = AppHelper.AppVersion.ToString();

        public UserInfo UserInfo { get; set; } = new UserInfo();
    }
}
