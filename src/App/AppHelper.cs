using System;
using System.Reflection;
using NB.Connection;

namespace DormeLix.Presenter.App
{
    public static class AppHelper
    {
        public static string AppId
        {
            get
            {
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
    }
}
