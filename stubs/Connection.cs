// Stand-in for NB.Connection of the unpublished NB framework, the sign-in service included:
// only what DormeLix.Presenter calls. A token names its account; no server is asked.
using System;
using System.Collections.Generic;

using NB.Common;

namespace NB.Connection
{
    public static class NBSessionContext
    {
        public static string AppId { get; set; }

        public static string Token { get; private set; }

        public static void SetToken(string token, string refreshToken)
        {
            Token = token;
        }
    }

    public class User
    {
        public string userId { get; set; }

        public string trueName { get; set; }

        public string userPhoto { get; set; }
    }

    public class GetUserResponse
    {
        public User user { get; set; }
    }

    public class UploadFrameDataRequest
    {
        public string message { get; set; }
    }

    public class UploadFrameDataMessage
    {
        public string Name { get; set; }

        public object Data { get; set; }
    }

    public class NBSession
    {
        private readonly HashSet<string> _endedTokens = new HashSet<string>();

        public GetUserResponse GetUser()
        {
            var token = NBSessionContext.Token;
            if (string.IsNullOrEmpty(token) || _endedTokens.Contains(token))
            {
                throw new InvalidOperationException("令牌无效");
            }
            return new GetUserResponse { user = new User { userId = token, trueName = token } };
        }

        public void Logout()
        {
            if (!string.IsNullOrEmpty(NBSessionContext.Token))
            {
                _endedTokens.Add(NBSessionContext.Token);
            }
        }

        public void UploadFrameData(UploadFrameDataRequest request)
        {
            Logger.Default.Info(request.message);
        }
    }
}

namespace NB.Connection.SoftwareCenter
{
    public class AppCenter
    {
        public static AppCenter Instance { get; } = new AppCenter();

        public NBSession Session { get; } = new NBSession();

        public Action<string> Notifier { get; set; }

        // Setting: the newest version published; null when nothing newer is published.
        public Version LatestVersion { get; set; }

        public bool Upgrade(string appId, Version version, bool silent)
        {
            if (LatestVersion == null || LatestVersion <= version)
            {
                return false;
            }
            Notifier?.Invoke($"{appId} 有新版本：{LatestVersion}");
            return true;
        }
    }
}
