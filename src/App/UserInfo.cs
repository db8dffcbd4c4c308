using NB.Common;

using Newtonsoft.Json;


namespace DormeLix.Presenter.App
{
    public class UserInfo
    {
        public NB.Connection.User User { get; set; }

        public string CurrentToken { get; set; }

        public string RefreshToken { get; set; }
    }
}
