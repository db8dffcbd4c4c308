/*
 * Builds the per-user file paths under the all-users data folder and makes sure a profile picture
 * file exists. UserDataPath requires a non-empty current token and caches the folder by user id.
 * UserPhotoFileName caches the picture path and rebuilds it when that folder changes.
 * BuildUserPhoto starts a background job, skipped while one is already running, that downloads the
 * picture from the user's URL through a temp file. If no picture file exists afterwards, the job
 * draws a gray 500x500 placeholder showing one character.
 */
using NB.Common;
using System;
using System.IO;

namespace DormeLix.Presenter.App
{
    public static class UserHelper
    {
        //用户照片
        public const string CNS_UserPhotoFileName = "user.png";

        /// <summary>
        /// 当前用户信息GUID
        /// </summary>
        private static string _userId;

        /// <summary>
        /// 用户数据路径
        /// </summary>
        private static string _userDataPath;

        /// <summary>
        /// 用户头像文件的完整路径
        /// </summary>
        private static string _userPhotoFileName;

        public static string UserDataPath
        {
            get
            {
                // Login is judged only by a non-empty CurrentToken; a missing AppInfo, UserInfo or
                // token throws before any path is built.
                if (AppHelper.AppInfo == null || AppHelper.AppInfo.UserInfo == null || string.IsNullOrEmpty(AppHelper.AppInfo.UserInfo.CurrentToken))
                {
                    throw new Exception("未登录");
                }

                // The folder is rebuilt whenever the user id changes; for example, a switch to
                // user id "B" gives AllUsersDataPath combined with "B".
                if (_userDataPath == null || _userId != AppHelper.AppInfo.UserInfo.User.userId)
                {
                    _userId = AppHelper.AppInfo.UserInfo.User.userId;

                    _userDataPath = Path.Combine(PathHelper.AllUsersDataPath, AppHelper.AppInfo.UserInfo.User.userId);
                }

                return _userDataPath;
            }
        }

        /// <summary>
        /// 用户头像文件
        /// </summary>
        public static string UserPhotoFileName
        {
            get
            {
                var userDataPath = UserDataPath;
                // Comparing the cached file's directory with the current user folder rebuilds the
                // path after a user switch.
                if (_userPhotoFileName == null || Path.GetDirectoryName(_userPhotoFileName) != userDataPath)
                {
                    _userPhotoFileName = Path.Combine(userDataPath, CNS_UserPhotoFileName);
                }

                return _userPhotoFileName;
            }
        }

        /// <summary>
        /// 确保头像文件存在
        /// </summary>
        public static void BuildUserPhoto()
        {
            // Passing the same method to IsRunning keeps only one build in flight, so a second
            // call during a download returns at once.
            if (NB.Async.AsyncManager.Instance.IsRunning(BuildUserPhotoInternal))
            {
                return;
            }

            NB.Async.AsyncManager.Instance.BeginInvoke(BuildUserPhotoInternal);
        }

        private static void BuildUserPhotoInternal(NB.Async.AsyncContext context)
        {
            if (!StringHelper.IsNullOrWhiteSpace(AppHelper.AppInfo.UserInfo.User.userPhoto))
            {
                // The download goes to a unique temp name and is copied over the final file only
                // after DownloadFile returns, so a failed download leaves any existing picture in
                // place.
                var tempFile = Path.Combine(PathHelper.TempDownloadPath, $"{Guid.NewGuid()}.png");
                try
                {
                    using (System.Net.WebClient wc = new System.Net.WebClient())
                    {
                        wc.DownloadFile(AppHelper.AppInfo.UserInfo.User.userPhoto, tempFile);
                    }

                    var photoDirectory = Path.GetDirectoryName(UserPhotoFileName);
                    if (!Directory.Exists(photoDirectory))
                    {
                        Directory.CreateDirectory(photoDirectory);
                    }
                    File.Copy(tempFile, UserPhotoFileName, true);
                }
                catch (Exception ex)
                {
                    NB.Common.Logger.Default.ErrorFormat("下载用户头像失败，路径：{0}，错误：{1}", AppHelper.AppInfo.UserInfo.User.userPhoto, ex);
                }
                finally
                {
                    // The temp file is removed whether or not the download worked.
                    File.Delete(tempFile);
                }
            }

            // This check also runs when the URL is blank or the download failed, and an existing
            // picture from earlier is kept.
            if (!File.Exists(UserPhotoFileName))
            {
                var width = 500;
                var height = 500;
                using (System.Drawing.Bitmap dImage = new System.Drawing.Bitmap(width, height))
                {
                    using (System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(dImage))
                    {
                        g.Clear(System.Drawing.Color.Gray);

                        string text = AppHelper.AppInfo.UserInfo.User.trueName;
                        // The first character of trueName is drawn, for example "A" for "Alice",
                        // or a fixed fallback text when the name is blank.
                        text = StringHelper.IsNullOrWhiteSpace(text) ? "无" : text.Substring(0, 1);
                        // The font height is half the image height (250 px for 500), and halving
                        // the leftover width and height after MeasureString centres the text.
                        using (System.Drawing.Font font = new System.Drawing.Font("微软雅黑", dImage.Height / 2, System.Drawing.GraphicsUnit.Pixel))
                        {
                            var textSize = g.MeasureString(text, font);
                            g.DrawString(text, font, System.Drawing.Brushes.White, new System.Drawing.PointF((dImage.Width - textSize.Width) / 2, (dImage.Height - textSize.Height) / 2));
                        }
                    }
                    var directory = Path.GetDirectoryName(UserPhotoFileName);
                    if (!Directory.Exists(directory))
                    {
                        Directory.CreateDirectory(directory);
                    }
                    dImage.Save(UserPhotoFileName);
                }
            }
        }
    }
}
