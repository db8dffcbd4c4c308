/*
 * Gives plugin-wide static access to the session app id, the assembly version, host CAD info and
 * an AppInfo record stored as JSON in the all-users data folder. AppInfo is loaded on first access
 * and cached. SaveAppInfo writes whatever that in-memory copy holds, and AllowAutoLogin reads the
 * same copy.
 */
using System;
using System.IO;
using System.Reflection;
using NB.Common;
using NB.Connection;
using Newtonsoft.Json;

namespace DormeLix.Presenter.App
{
    public static class AppHelper
    {
        public static string AppId
        {
            get
            {
                // A null AppId, meaning the session context is not set yet, throws. An empty one
                // is replaced with a fixed placeholder id and stored back.
                if (NBSessionContext.AppId == default)
                {
                    throw new Exception("插件会话上下文还未初始化");
                }

                if (NBSessionContext.AppId == string.Empty)
                {
                    NBSessionContext.AppId = "YOUR_APP_ID";
                }
                return NBSessionContext.AppId;
            }
        }

        public static System.Version AppVersion { get; set; } = Assembly.GetAssembly(typeof(AppHelper)).GetName().Version;

        public static AcadInfo AcadInfo { get; set; }

        private static AppInfo _appInfo;

        private static string AppInfoFileName { get { return Path.Combine(PathHelper.AllUsersDataPath, "AppInfo.json"); } }

        public static AppInfo AppInfo
        {
            get
            {
                if (_appInfo == null)
                {
                    // When the file is missing, a fresh AppInfo is used, and nothing is written
                    // until SaveAppInfo is called.
                    _appInfo = File.Exists(AppInfoFileName) ? JsonConvert.DeserializeObject<AppInfo>(File.ReadAllText(AppInfoFileName)) : new AppInfo();
                }
                return _appInfo;
            }
        }

        public static NBSession Session { get { return NB.Connection.SoftwareCenter.AppCenter.Instance.Session; } }

        public static void SaveAppInfo()
        {
            Directory.CreateDirectory(PathHelper.AllUsersDataPath);
            File.WriteAllText(AppInfoFileName, JsonConvert.SerializeObject(AppInfo));
        }

        /// <summary>
        /// 是否保存了可用于自动登录的令牌
        /// </summary>
        public static bool AllowAutoLogin()
        {
            return AppInfo.UserInfo != null && !string.IsNullOrEmpty(AppInfo.UserInfo.CurrentToken);
        }
    }
}
