/*
 * Reloads cached data for the current software id and branch by clearing CookiesData and having
 * DalCookies fill it again. If that fails, the error is logged, the IsAllCookies setup option is
 * turned off, saved to Config.xml and applied again through SysPara.RefreshSetup. Any error in
 * that fallback is ignored.
 */
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Model.Static;
using MILELOR.Cloud.POS.DAL;
using MILELOR.Utility;
using System;
using MILELOR.Cloud.POS.BLL;

namespace MILELOR.Cloud.POS.BLL
{
    public static class BizCookiesData
    {
        public static void LoadCookies()
        {
            try
            {
                CookiesData.ClearCookies();
                DalCookies.LoadCookies(SysPara.softid, SysPara.BranchNo);
            }
            catch (System.Exception ptException)
            {
                MILELOR.Utility.Log.WriteLog(typeof(MILELOR.Cloud.POS.BLL.BizCookiesData), ptException);
                try
                {
                    SysPara.Instance.setupOpSet.IsAllCookies = false;
                    Xml.SaveConfig<SetupSet>(SysPara.Instance, "", "Config.xml");
                    SysPara.RefreshSetup();
                }
                catch
                {
                }
            }
        }
        /// <summary>
        /// Clears the cached data without loading it again.
        /// </summary>
        public static void RemoveCookies()
        {
            CookiesData.ClearCookies();
        }
    }
}
