/*
 * Holds a process-wide flag taken from the system setting SysIds.NotDealChangYYY, which is true
 * only when the stored value is exactly "1". ReLoad sets the flag to false before calling Load, so
 * a failed read leaves it false rather than keeping the old value.
 */
using MILELOR.Cloud.POS.Model.Static;
using MILELOR.Utility;
using System;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.Model;

namespace MILELOR.Cloud.POS.BLL
{
    /// <summary>
    /// 程序公共参数
    /// </summary>
    public static class BizCommonParam
    {
        public static bool bCanChangeOper { get; set; }

        /// <summary>
        /// 加载参数
        /// </summary>
        public static void Load()
        {
            try
            {
                string strV = string.Empty;
                strV = BizSystem.GetValue(SysIds.NotDealChangYYY, false);
                MILELOR.Cloud.POS.BLL.BizCommonParam.bCanChangeOper = (strV == "1");
            }
            catch (System.Exception ptException)
            {
                // Any failure in reading the setting is logged and swallowed, and the flag keeps
                // its previous value.
                MILELOR.Utility.Log.WriteLog(typeof(MILELOR.Cloud.POS.BLL.BizCommonParam), ptException);
            }
        }

        /// <summary>
        /// 重新加载参数
        /// </summary>
        public static void ReLoad()
        {
            MILELOR.Cloud.POS.BLL.BizCommonParam.bCanChangeOper = false;
            MILELOR.Cloud.POS.BLL.BizCommonParam.Load();
        }

    }
}
