/*
 * Forwards the send request to a new IAppSoapservice on each call and returns its success flag,
 * with the service's reply in ret; if anything throws, ret gets the error text and false is
 * returned.
 */
using System;
using MILELOR.Food.MobleSYUtility.SmsMsg;

namespace MILELOR.Food.MobleSYUtility
{
    public static class SmsMsgUtility
    {
        public static bool Task(string appid, string appkey, string sign, string send_tent, ref string ret)
        {
            bool flag = false;
            try
            {
                IAppSoapservice iAppSoap = new IAppSoapservice();
                flag = iAppSoap.Task(appid, appkey, sign, send_tent, ref ret);
                return flag;
            }
            catch (Exception ex)
            {
                // The exception message is followed by the configured service setting, so the
                // caller sees which setting was in use.
                ret = ex.Message + "   " + Properties.Settings.Default.BW_Food_MobleSYUtility_SmsMsg_IAppSoapservice;
                return flag;
            }
        }        
    }
}
