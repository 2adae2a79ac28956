/*
 * Provides one shared helper object, created on first use, that reads a system setting as a yes/no
 * flag and packs a key and a value into an OperHandle.
 */
namespace MILELOR.Cloud.POS.BLL.Singleton
{
	 public class BizCommonHelper
	{
        #region 单例模式
        /// <summary>
        /// volatile together with the second null check inside the lock lets threads skip the lock
        /// once the instance exists.
        /// </summary>
        private static volatile BizCommonHelper _instance = null;
        private static readonly object _lockObj = new object();
        private BizCommonHelper()
        {

        }
        public static BizCommonHelper Instance
        {
            get
            {
                // The lock object is shared by all calls, so it keeps two threads from each
                // creating an instance.
                if (_instance == null)
                {
                    object obj = _lockObj;
                    lock (obj)
                    {
                        if (_instance == null)
                            _instance = new BizCommonHelper();
                    }
                }
                return _instance;
            }
        }
        public bool GetCZItemUpdateQty()
        {
            string value = BizSystem.GetValue(MILELOR.Cloud.POS.Model.SysIds.czItemUpdateQty);
            // Only the exact text "1" counts as enabled; any other value gives false.
            return value == "1";
        }
        #endregion
        public OperHandle SealObject(string key, string value)
        {
            // Returns a new OperHandle on every call.
            return new OperHandle { key = key, value = value };
        }
	}
    public class OperHandle
    {
        public  string key { get; set; }
        public  string value { get; set;}

    }
}
