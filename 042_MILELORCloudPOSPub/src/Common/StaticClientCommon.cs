using MILELOR.Cloud.POS.Device;
using MILELOR.Cloud.POS.Model;
using MILELOR.Utility;
using System;

namespace MILELOR.Cloud.POS.Pub.Common
{
    /// <summary>
    /// 客户端公共方法, written from its callers (064 FormMain's FrmMainChange and FrmMoreControll):
    /// saving the front-desk settings and sending a line to the video recorder's overlay.
    /// </summary>
    public static class StaticClientCommon
    {
        /// <summary>
        /// 保存前台参数配置（Config.xml）
        /// </summary>
        public static void SaveConfig(SetupSet setupSet)
        {
            try
            {
                setupSet.Save();
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(StaticClientCommon), ex);
            }
        }

        /// <summary>
        /// 把操作发到录像机的叠加字幕（DJVideo）
        /// </summary>
        public static void DJVideo(string msg, LogType type)
        {
            MILELOR.Cloud.POS.Device.DJVideo.SendVideoMsg(type, msg);
        }
    }
}
