/*
 * Tests sign-in through SessionManagerBase using a test subclass: login and the user data it
 * prepares, auto login from the saved token, logout, the user photo, the app ID lookup and the
 * update notice. The stub session accepts any non-empty token as its user's name and refuses it
 * after Logout, which makes a saved token fail on demand. WaitForPhoto follows each login so the
 * background photo job finishes before the checks run.
 */
using System;
using System.Collections.Concurrent;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

using DormeLix.Presenter.App;
using DormeLix.Presenter.Entity;
using NB.Connection;
using NB.Connection.SoftwareCenter;
using Newtonsoft.Json;
using Xunit;

namespace DormeLix.Presenter.Tests
{
    public class SessionTests : DataFolderTest
    {
        // The plug-in's own session manager, written as the plug-in writes one.
        private class SessionManager : SessionManagerBase
        {
            public string Name { get; set; }

            public bool? UpgradeSilent { get; private set; }

            protected override bool LoginInternal()
            {
                if (string.IsNullOrEmpty(Name))
                {
                    return false;
                }
                // The "-refresh" suffix lets the saved file be searched for the refresh token
                // alone.
                NBSessionContext.SetToken(Name, Name + "-refresh");
                AppHelper.AppInfo.UserInfo.CurrentToken = Name;
                AppHelper.AppInfo.UserInfo.RefreshToken = Name + "-refresh";
                AppHelper.AppInfo.UserInfo.User = AppHelper.Session.GetUser().user;
                AppHelper.SaveAppInfo();
                return true;
            }

            protected override void AutoUpgrade(bool silent)
            {
                // Records the flag instead of updating, so a test can see how the base class
                // called it.
                UpgradeSilent = silent;
            }
        }

        private static string SavedAppInfo()
        {
            return File.ReadAllText(Path.Combine(DataFolder, "AppInfo.json"));
        }

        private static Bitmap ReadPhoto()
        {
            // Reading the bytes first avoids the lock that a Bitmap opened from a path keeps on
            // its file.
            return new Bitmap(new MemoryStream(File.ReadAllBytes(UserHelper.UserPhotoFileName)));
        }

        [Fact]
        public void LoginSignsInThroughLoginInternalAndPreparesTheUser()
        {
            var manager = new SessionManager();
            var changes = 0;
            manager.IsLoginChanged += (sender, e) => changes++;

            // An empty name makes LoginInternal refuse; Login then returns false without raising
            // IsLoginChanged.
            Assert.False(manager.Login());
            Assert.Equal(0, changes);

            manager.Name = "alice";
            Assert.True(manager.Login());
            WaitForPhoto();

            Assert.True(manager.IsLogin);
            Assert.Equal(1, changes);
            // Login calls AutoUpgrade with silent set to true.
            Assert.True(manager.UpgradeSilent);
            Assert.True(File.Exists(UserHelper.UserPhotoFileName));
            // The frames file goes into a folder named after the user ID, which the stub takes
            // from the token.
            Assert.True(File.Exists(Path.Combine(DataFolder, "alice", "Frames.json")));
            // The refresh token never appears as plain text in the file, yet deserializing AppInfo
            // gives it back, so it is stored encoded and decoded on read.
            Assert.DoesNotContain("alice-refresh", SavedAppInfo());
            Assert.Equal("alice-refresh", JsonConvert.DeserializeObject<AppInfo>(SavedAppInfo()).UserInfo.RefreshToken);
        }

        [Fact]
        public void AutoLoginUsesTheSavedTokenAndClearsARefusedOne()
        {
            AppHelper.AppInfo.UserInfo.CurrentToken = null;
            // With no saved token AutoLogin fails and leaves the token null rather than empty.
            Assert.False(new SessionManager().AutoLogin());
            Assert.Null(AppHelper.AppInfo.UserInfo.CurrentToken);

            AppHelper.AppInfo.UserInfo.CurrentToken = "bob";
            var manager = new SessionManager();
            // The saved token alone signs in, loading the user, named bob by the stub, and the 25
            // built-in frames.
            Assert.True(manager.AutoLogin());
            WaitForPhoto();
            Assert.True(manager.IsLogin);
            Assert.Equal("bob", AppHelper.AppInfo.UserInfo.User.trueName);
            Assert.Equal(25, FrameCollection.Instance.Count);

            // Ending the token in the session makes GetUser throw, so the next AutoLogin sees a
            // refused token.
            AppHelper.Session.Logout();
            Assert.False(new SessionManager().AutoLogin());
            // A refused token is cleared to an empty string, not null, and saved as a plain empty
            // value.
            Assert.Equal(string.Empty, AppHelper.AppInfo.UserInfo.CurrentToken);
            Assert.Contains("\"CurrentToken\":\"\"", SavedAppInfo());
        }

        [Fact]
        public void LogoutClearsTheTokensAndRenewsTheUsersState()
        {
            var manager = new SessionManager { Name = "dave" };
            var changes = 0;
            manager.IsLoginChanged += (sender, e) => changes++;
            manager.Login();
            WaitForPhoto();
            var frames = FrameCollection.Instance;
            var settings = NBSettings.Instance;

            manager.Logout();

            Assert.False(manager.IsLogin);
            // One change is raised by Login and one by Logout.
            Assert.Equal(2, changes);
            // Logout replaces the frame and settings singletons, so the next user starts from
            // fresh state.
            Assert.NotSame(frames, FrameCollection.Instance);
            Assert.NotSame(settings, NBSettings.Instance);
            // Both tokens are saved as empty strings, in this order.
            Assert.Contains("\"CurrentToken\":\"\",\"RefreshToken\":\"\"", SavedAppInfo());
            Assert.Throws<InvalidOperationException>(() => AppHelper.Session.GetUser());
            // Assert.Throws matches the exact type, so UserDataPath must throw a plain Exception
            // once no one is signed in.
            Assert.Throws<Exception>(() => UserHelper.UserDataPath);
        }

        [Fact]
        public void BuildUserPhotoCopiesThePhotoOrDrawsThePlaceholder()
        {
            // Erin has no photo URL, so the build draws a 500-pixel-wide placeholder whose corner
            // pixel is gray.
            SignIn("erin", "Erin");
            UserHelper.BuildUserPhoto();
            WaitForPhoto();
            using (var photo = ReadPhoto())
            {
                Assert.Equal(500, photo.Width);
                Assert.Equal(Color.Gray.ToArgb(), photo.GetPixel(0, 0).ToArgb());
            }

            var source = Path.Combine(DataFolder, "source.png");
            using (var image = new Bitmap(8, 8))
            {
                image.Save(source, ImageFormat.Png);
            }
            // A file URI to an 8 × 8 PNG makes the build copy that image instead.
            SignIn("frank", "Frank", new Uri(source).AbsoluteUri);
            UserHelper.BuildUserPhoto();
            WaitForPhoto();
            using (var photo = ReadPhoto())
            {
                Assert.Equal(8, photo.Width);
            }
        }

        [Fact]
        public void AppIdNeedsTheSessionContext()
        {
            // A null app ID throws a plain Exception, while an empty one falls back to
            // YOUR_APP_ID.
            NBSessionContext.AppId = null;
            Assert.Throws<Exception>(() => AppHelper.AppId);

            NBSessionContext.AppId = string.Empty;
            Assert.Equal("YOUR_APP_ID", AppHelper.AppId);
        }

        [Fact]
        public void AutoUpdateNotifiesWhenANewerVersionIsPublished()
        {
            NBSessionContext.AppId = "dormelix";
            // Any installed version is older than 99.0, so the app center reports an upgrade
            // through the notifier.
            AppCenter.Instance.LatestVersion = new Version(99, 0);
            var notes = new BlockingCollection<string>();
            try
            {
                AppAutoUpdate.Instance.Start(notes.Add);

                // The wait of up to 10 s allows for the notice arriving after Start has returned.
                Assert.True(notes.TryTake(out var note, 10000));
                Assert.Contains("dormelix", note);
                Assert.Contains("99.0", note);
            }
            finally
            {
                // Reset so that later tests see nothing newer published.
                AppCenter.Instance.LatestVersion = null;
            }
        }
    }
}
