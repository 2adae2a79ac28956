using MILELOR.Cloud.POS.Model;

namespace MILELOR.Cloud.POS.BLL
{
    /// <summary>
    /// 前台定时任务的单例, written from its callers (the sale screens of 075, 064, 055, 003): it
    /// holds the front-desk settings (setupSet) that the timed jobs read, which the sale screens
    /// refresh with ChangeInstanceState after each visit to the settings window.
    /// </summary>
    public class BizTimeLoadInstance
    {
        private static readonly BizTimeLoadInstance instance = new BizTimeLoadInstance();

        public static BizTimeLoadInstance Instance
        {
            get { return instance; }
        }

        /// <summary>
        /// 前台参数配置 as last loaded
        /// </summary>
        public SetupSet setupSet { get; private set; }

        private BizTimeLoadInstance()
        {
            setupSet = SetupSet.Instance;
        }

        /// <summary>
        /// 设置改变后重新读取前台参数配置
        /// </summary>
        public void ChangeInstanceState()
        {
            setupSet = SetupSet.Instance;
        }

        /// <summary>
        /// 播放新订单提示音
        /// </summary>
        private System.Media.SoundPlayer player;

        /// <summary>
        /// 定时下载是否开启 (the sale screens' auto-download timer reloads the local data when it is)
        /// </summary>
        public bool OpenDownloadTimer()
        {
            return setupSet.setupOpSet.IsAutoDownload;
        }

        /// <summary>
        /// 播放新订单提示音 (setupOpSet.SoundPath); false when no sound file is set or it cannot be played
        /// </summary>
        public bool PlayMediaSound()
        {
            try
            {
                string path = setupSet.setupOpSet.SoundPath;
                if (string.IsNullOrWhiteSpace(path) || !System.IO.File.Exists(path)) return false;
                if (player == null) player = new System.Media.SoundPlayer();
                player.SoundLocation = path;
                player.Play();
                return true;
            }
            catch (System.Exception ex)
            {
                MILELOR.Utility.Log.WriteLog(typeof(BizTimeLoadInstance), ex);
                return false;
            }
        }

        /// <summary>
        /// 退出时释放提示音
        /// </summary>
        public void ReleaseAllSource()
        {
            if (player != null)
            {
                player.Stop();
                player.Dispose();
                player = null;
            }
        }
    }
}
