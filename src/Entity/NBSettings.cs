/*
 * Holds settings in a lazily created shared instance. KillInstance drops it, so the next access
 * starts again from defaults, such as Standard for the frame size calculation mode.
 */
namespace DormeLix.Presenter.Entity
{
    public class NBSettings
    {
        private static NBSettings _instance;

        public static NBSettings Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new NBSettings();
                }
                return _instance;
            }
        }

        /// <summary>
        /// 标准图幅尺寸计算方式
        /// </summary>
        public FrameSizeCalcMode StandardFrameSizeCalcMode { get; set; } = FrameSizeCalcMode.Standard;

        public void KillInstance()
        {
            _instance = null;
        }
    }
}
