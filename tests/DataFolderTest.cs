/*
 * Base class that points the NB data path at a temporary folder, signs a user in by writing
 * AppInfo directly, and waits for the background photo job. The assembly attribute turns off
 * parallel test runs because all tests share that static state.
 */
using System;
using System.IO;
using System.Reflection;
using System.Threading;

using DormeLix.Presenter.App;
using NB.Async;
using NB.Common;
using NB.Connection;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DormeLix.Presenter.Tests
{
    // AppHelper, UserHelper and the singletons are static: every test runs on one fresh data folder.
    public abstract class DataFolderTest
    {
        /// <summary>
        /// Static, so the GUID folder is picked once per test run and every test class shares it.
        /// </summary>
        protected static readonly string DataFolder = Path.Combine(Path.GetTempPath(), "DormeLix.Tests", Guid.NewGuid().ToString());

        protected DataFolderTest()
        {
            // xUnit builds a new instance for every test, so this runs before each one.
            PathHelper.AllUsersDataPath = DataFolder;
        }

        protected static void SignIn(string userId, string trueName = null, string userPhoto = null)
        {
            // Skips the session manager: the token is simply the user ID, and NBSessionContext is
            // left untouched.
            AppHelper.AppInfo.UserInfo.User = new User { userId = userId, trueName = trueName, userPhoto = userPhoto };
            AppHelper.AppInfo.UserInfo.CurrentToken = userId;
        }

        protected static void WaitForPhoto()
        {
            // Delegates to the same static method compare equal, so IsRunning finds the job that
            // UserHelper queued, provided it queued this method.
            var build = (Action<AsyncContext>)Delegate.CreateDelegate(typeof(Action<AsyncContext>),
                typeof(UserHelper).GetMethod("BuildUserPhotoInternal", BindingFlags.NonPublic | BindingFlags.Static));
            // Polls at most 200 × 50 ms = 10 s, then returns quietly even if the job is still
            // running.
            for (var i = 0; i < 200 && AsyncManager.Instance.IsRunning(build); i++)
            {
                Thread.Sleep(50);
            }
        }
    }
}
