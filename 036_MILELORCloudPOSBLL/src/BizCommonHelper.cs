/*
 * Provides one shared BizCommonHelper instance, created on first use under double-checked locking.
 * Through it, callers read the czItemUpdateQty system setting as a flag and wrap a key/value pair
 * in an OperHandle.
 */
using System.Data;
using System.Windows.Forms;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.DAL;
using MILELOR.Cloud.POS.Model.Static;
using MILELOR.Utility;
using MILELOR.Cloud.POS.Transfer;
using Newtonsoft.Json.Linq;

namespace MILELOR.Cloud.POS.BLL
{
    /// <summary>
    /// 基础信息 通用类
    /// </summary>
    public class BizCommonHelper
    {
        /// <summary>
        /// Marking the field volatile means a thread that sees it non-null also sees the fully
        /// constructed object, which the unlocked first check relies on.
        /// </summary>
        private static volatile BizCommonHelper _instance;
        private static readonly object m_objLock = new object();
        private BizCommonHelper()
        {
        }
        public static BizCommonHelper Instance
        {
            get
            {
                if (_instance == null)
                {
                    lock (m_objLock)
                    {
                        // The second check inside the lock stops two threads that both passed the
                        // first check from each creating an instance.
                        if (_instance == null)
                        {
                            _instance = new BizCommonHelper();
                        }
                    }
                }
                return _instance;
            }
        }

        #region  新增/修改 商品菜品

        public bool GetCZItemUpdateQty()
        {
            string ret = BizSystem.GetValue(SysIds.czItemUpdateQty, false);
            // Only the exact string "1" yields true, so an empty, missing or other value reads as
            // false.
            return ret == "1" ? true : false;
        }
        #endregion

        #region WEB 通用组件 存取硬件注册表
        public OperHandle SealObject(string key, string value)
        {
            OperHandle oper = new OperHandle();
            oper.key = key;
            oper.value = value;
            return oper;
        }
        #endregion
    }
    /// <summary>
    /// A plain key/value holder with no validation; SealObject fills both properties from its
    /// arguments.
    /// </summary>
    public class OperHandle
    {
        public string key { get; set; }
        public string value { get; set; }
    }
}
