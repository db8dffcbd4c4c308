/*
 * Carries the logged-in user and the two session tokens, which JSON serialization routes through
 * ProtectedTokenConverter.
 */
using NB.Common;

using Newtonsoft.Json;


namespace DormeLix.Presenter.App
{
    public class UserInfo
    {
        public NB.Connection.User User { get; set; }

        [JsonConverter(typeof(ProtectedTokenConverter))]
        public string CurrentToken { get; set; }

        [JsonConverter(typeof(ProtectedTokenConverter))]
        public string RefreshToken { get; set; }
    }
}
