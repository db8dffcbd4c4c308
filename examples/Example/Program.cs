/*
 * Console example of signing a plug-in in with a user name from the command line, which serves as
 * both token and refresh token. Main sets the app ID, tries the saved token first and falls back
 * to Login. It then prints the user, the photo path and the frame list, and logs out only when the
 * second argument is logout.
 */
using System;

using DormeLix.Presenter.App;
using DormeLix.Presenter.Entity;
using NB.Connection;

namespace DormeLix.Presenter.Example
{
    /// <summary>
    /// 插件的会话管理：以命令行给出的名字登录
    /// </summary>
    public class SessionManager : SessionManagerBase
    {
        private readonly string _name;

        public SessionManager(string name)
        {
            _name = name;
        }

        protected override bool LoginInternal()
        {
            // With no name given, LoginInternal refuses, and Main reports the failure and exits
            // with code 1.
            if (string.IsNullOrEmpty(_name))
            {
                return false;
            }

            // The context token is set before GetUser so that the session call runs under this
            // name.
            NBSessionContext.SetToken(_name, _name);
            AppHelper.AppInfo.UserInfo.CurrentToken = _name;
            AppHelper.AppInfo.UserInfo.RefreshToken = _name;
            AppHelper.AppInfo.UserInfo.User = AppHelper.Session.GetUser().user;
            // Saving the tokens is what lets a later run sign in through AutoLogin without a name.
            AppHelper.SaveAppInfo();
            return true;
        }

        protected override void AutoUpgrade(bool silent)
        {
            // The silent flag is ignored; every update message goes to the console.
            AppAutoUpdate.Instance.Start(message => Console.WriteLine(message));
        }
    }

    public static class Program
    {
        public static int Main(string[] args)
        {
            // Set before any login, since the tests show AppHelper.AppId throwing when the context
            // app ID is null.
            NBSessionContext.AppId = "DormeLix.Presenter.Example";

            var manager = new SessionManager(args.Length > 0 ? args[0] : string.Empty);
            manager.IsLoginChanged += (sender, e) => Console.WriteLine($"IsLogin: {manager.IsLogin}");

            // The command-line name is used only when the saved token does not sign in.
            if (manager.AutoLogin())
            {
                Console.WriteLine("已用保存的令牌自动登录");
            }
            else if (!manager.Login())
            {
                Console.WriteLine("登录失败：请在命令行给出用户名");
                return 1;
            }

            Console.WriteLine($"用户：{AppHelper.AppInfo.UserInfo.User.trueName}");
            Console.WriteLine($"头像：{UserHelper.UserPhotoFileName}");
            foreach (var frame in FrameCollection.Instance)
            {
                Console.WriteLine(frame);
            }

            // Without this argument the saved token stays, and the next run signs in
            // automatically.
            if (args.Length > 1 && args[1] == "logout")
            {
                manager.Logout();
            }
            return 0;
        }
    }
}
