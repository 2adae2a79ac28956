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
    }
}
