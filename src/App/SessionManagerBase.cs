/*
 * Tracks whether the app is logged in, while subclasses supply the actual credential check and the
 * upgrade step. Login and AutoLogin both set IsLogin to true and then run AfterLogin. AfterLogin
 * uploads a one-time login statistics record, starts the user photo build, reloads and saves
 * FrameCollection and runs a silent upgrade. AutoLogin puts the stored tokens into the session
 * context and clears them if anything fails. Logout clears the stored tokens, drops the frame and
 * settings singletons and ends the server session, and it always resets IsLogin. IsLoginChanged
 * fires only when the value actually changes.
 */
using NB.Common;
using DormeLix;
using DormeLix.Presenter.Entity;

using System;

namespace DormeLix.Presenter.App
{
    public abstract class SessionManagerBase
    {
        /// <summary>
        /// Set only after an upload succeeds, so a failed upload is tried again on the next
        /// AfterLogin call for this instance.
        /// </summary>
        private bool _hasUploadStatisticsInfo;

        protected abstract bool LoginInternal();

        protected abstract void AutoUpgrade(bool silent);

        /// <summary>
        /// 是否已登录
        /// </summary>
        private bool _isLogin;

        public bool IsLogin
        {
            get { return _isLogin; }
            private set
            {
                // Because equal values return early, calling Logout while already logged out
                // raises no IsLoginChanged event.
                if (_isLogin == value)
                {
                    return;
                }
                _isLogin = value;
                OnIsLoginChanged();
            }
        }

        public event EventHandler IsLoginChanged;

        public bool Login()
        {
            // An existing login returns true without calling LoginInternal or running AfterLogin
            // again.
            if (IsLogin)
            {
                return true;
            }

            if (LoginInternal())
            {
                IsLogin = true;
                // IsLogin is set first, so IsLoginChanged handlers run before the post-login work
                // starts.
                AfterLogin();
            }

            return IsLogin;
        }

        /// <summary>
        /// 自动登录
        /// </summary>
        /// <returns></returns>
        public bool AutoLogin()
        {
            if (AppHelper.AllowAutoLogin())
            {
                try
                {
                    // The tokens must be in the session context before GetUser is called, so the
                    // user request runs under the stored session.
                    NB.Connection.NBSessionContext.SetToken(AppHelper.AppInfo.UserInfo.CurrentToken, AppHelper.AppInfo.UserInfo.RefreshToken);
                    AppHelper.AppInfo.UserInfo.User = AppHelper.Session.GetUser().user;

                    AppHelper.SaveAppInfo();

                    IsLogin = true;

                    AfterLogin();
                }
                catch (Exception ex)
                {
                    // A failure in SetToken, GetUser or SaveAppInfo empties both the session
                    // context tokens and the saved tokens. AfterLogin catches its own errors, so
                    // it never lands here.
                    NB.Connection.NBSessionContext.SetToken(string.Empty, string.Empty);

                    NB.Common.Logger.Default.Error("自动登录失败", ex);
                    if (AppHelper.AppInfo.UserInfo != null)
                    {
                        AppHelper.AppInfo.UserInfo.CurrentToken = string.Empty;
                        AppHelper.AppInfo.UserInfo.RefreshToken = string.Empty;

                        AppHelper.SaveAppInfo();
                    }
                }
            }

            return IsLogin;
        }

        /// <summary>
        /// 注销
        /// </summary>
        public void Logout()
        {
            try
            {
                if (AppHelper.AppInfo.UserInfo != null)
                {
                    AppHelper.AppInfo.UserInfo.CurrentToken = string.Empty;
                    AppHelper.AppInfo.UserInfo.RefreshToken = string.Empty;

                    AppHelper.SaveAppInfo();
                }

                // These calls are inside the try, so an exception here skips Session.Logout but is
                // only logged.
                FrameCollection.Instance.KillInstance();
                NBSettings.Instance.KillInstance();

                AppHelper.Session.Logout();
            }
            catch (Exception ex)
            {
                NB.Common.Logger.Default.Error("注销时发生异常", ex);
            }
            finally
            {
                // IsLogin still becomes false even when clearing the tokens or the server logout
                // throws.
                IsLogin = false;
            }
        }

        protected virtual void OnIsLoginChanged()
        {
            try
            {
                // Subscriber exceptions are logged and swallowed, so the IsLogin setter never
                // throws because of a handler.
                IsLoginChanged?.Invoke(this, EventArgs.Empty);
            }
            catch (Exception ex)
            {
                NB.Common.Logger.Default.Error("登录状态变更事件抛出异常", ex);
            }
        }

        private void AfterLogin()
        {
            try
            {
                // All steps share one try, so an exception stops the rest; for example, a failing
                // ReadFromFile skips Save and AutoUpgrade.
                UploadStatisticsInfo();

                UserHelper.BuildUserPhoto();

                FrameCollection.Instance.ReadFromFile();
                FrameCollection.Instance.Save();

                AutoUpgrade(true);
            }
            catch (Exception ex)
            {
                NB.Common.Logger.Default.Error("AfterLogin Error", ex);
            }
        }

        private void UploadStatisticsInfo()
        {
            if (_hasUploadStatisticsInfo)
            {
                return;
            }

            try
            {
                var uploadData = new NB.Connection.UploadFrameDataRequest
                {
                    message = new NB.Connection.UploadFrameDataMessage
                    {
                        Name = "Login",
                        Data = AppHelper.AcadInfo,
                    }.SerializeObject()
                };

                NB.Connection.SoftwareCenter.AppCenter.Instance.Session.UploadFrameData(uploadData);

                _hasUploadStatisticsInfo = true;
            }
            catch (Exception ex)
            {
                NB.Common.Logger.Default.Error("UploadStatisticsInfo Error", ex);
            }
        }
    }
}
