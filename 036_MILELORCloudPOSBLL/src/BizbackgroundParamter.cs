/*
 * Refreshes the static values held in BackgroundParamter. With NotDealChangYYY true, LoadCookies
 * only resets CanChangeOper; otherwise it also clears DataCache and reloads PosInFetchNoExit from
 * the system setting. Each method logs and swallows its own exceptions, so one failing step does
 * not stop the caller.
 */
using MILELOR.Cloud.POS.Model.Static;
using MILELOR.Utility.BWSimpleCache;
using System;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Utility;
using MILELOR.Cloud.POS.Model;

namespace MILELOR.Cloud.POS.BLL
{
    public static class BizbackgroundParamter
    {
        public static void LoadCookies(bool NotDealChangYYY = false)
        {
            try
            {
                if (NotDealChangYYY)
                {
                    BizbackgroundParamter.LoadCanChangeOper();
                    return;
                }
                // DataCache is cleared only on the full path, before the parameters are loaded
                // again.
                DataCache.DelCache("");
                BizbackgroundParamter.LoadCanChangeOper();
                BizbackgroundParamter.LoadPosInFetchNoExit();
            }
            catch (System.Exception ptException)
            {
                MILELOR.Utility.Log.WriteLog(typeof(MILELOR.Cloud.POS.BLL.BizbackgroundParamter), ptException);
            }
        }
        public static void LoadCanChangeOper()
        {
            try
            {
                // CanChangeOper is always set to false here; no setting is read.
                MILELOR.Cloud.POS.Model.Static.BackgroundParamter.CanChangeOper = false;
            }
            catch (System.Exception ptException)
            {
                MILELOR.Utility.Log.WriteLog(typeof(MILELOR.Cloud.POS.BLL.BizbackgroundParamter), ptException);
            }
        }
        public static void LoadPosInFetchNoExit()
        {
            try
            {
                string strV = BizSystem.GetValue(SysIds.posInFetchNoExit, false);
                MILELOR.Cloud.POS.Model.Static.BackgroundParamter.PosInFetchNoExit = BizbackgroundParamter.ValueToBool(strV);
            }
            catch (System.Exception ptException)
            {
                MILELOR.Utility.Log.WriteLog(typeof(MILELOR.Cloud.POS.BLL.BizbackgroundParamter), ptException);
            }
        }
        private static bool ValueToBool(string str)
        {
            // Only exactly "1", compared ordinally, gives true; null, empty or any other text
            // gives false.
            return Utils.ToStringEx(str).Equals("1", System.StringComparison.Ordinal);
        }
    }
}
