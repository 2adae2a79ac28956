/*
 * Builds spoken messages from templates in SysPara and hands them to BWWinTTSSDK on a background
 * task. Both speak methods need voice switched on and a non-blank SysVoice. ScanItemSpeak also
 * needs IsVoiceSearchItem and falls back to a fixed message, while SpeakAIRealAmt stays silent
 * when its template is empty. DoTTSSpeak returns at once, so callers do not wait for speech.
 */
using System;
using System.Threading.Tasks;
using MILELOR.Cloud.POS.Device;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.ResourcesEx;
using MILELOR.Utility;

namespace MILELOR.Cloud.POS.BLL
{
    public class BizSpeak
    {
        #region 播报语音（简装版）
        /// <summary>
        /// 播报识别成功的商品名称及金额
        /// </summary>
        /// <param name="itemName"></param>
        /// <param name="realAmt"></param>
        public static void SpeakAIRealAmt(string itemName, decimal realAmt)
        {
            if (SysPara.Instance.setupOpSet.IsOpenVoice && !string.IsNullOrWhiteSpace(SysPara.Instance.setupOpSet.SysVoice))
            {
                try
                {
                    if (Utils.ToStringEx(SysPara.Instance.SelScaleShow.AIIdentifySussRealAmtModel, true) != "")
                    {
                        var retString = SysPara.Instance.SelScaleShow.AIIdentifySussRealAmtModel;
                        // Replaces the $itemName$ and $itemAmt$ placeholders; the amount first
                        // goes through Utils.ToDecimalCut with two places.
                        retString = retString.Replace("$itemName$", itemName)
                                             .Replace("$itemAmt$", Utils.ToStringEx(Utils.ToDecimalCut(realAmt, 2), false));
                        DoTTSSpeak(retString);
                    }
                }
                catch (Exception ex)
                {
                    Log.WriteLog(typeof(BizSpeak), ex);
                }
            }
        }
        public static void ScanItemSpeak(string itemName, decimal sale_prc)
        {
            if (SysPara.Instance.setupOpSet.IsOpenVoice && !string.IsNullOrWhiteSpace(SysPara.Instance.setupOpSet.SysVoice) && SysPara.Instance.setupOpSet.IsVoiceSearchItem)
            {
                string retString = "查询成功";
                try
                {
                    // A null, empty or blank template falls back to the fixed 查询成功 message.
                    string codeString = string.IsNullOrEmpty(SysPara.Instance.SelScaleShow.ScanItemSpeak) ? "查询成功" : SysPara.Instance.SelScaleShow.ScanItemSpeak.Trim();
                    if (codeString == "")
                        codeString = "查询成功";
                    // $itemPrc$ uses the F2 format, so a price of 3.5 is spoken as 3.50, with the
                    // current culture's decimal separator.
                    retString = codeString.Replace("$itemName$", itemName)
                        .Replace("$itemPrc$", sale_prc.ToString("F2"));
                }
                catch (Exception ex)
                {
                    Log.WriteLog(typeof(BizSpeak), ex);
                }
                // Speech still happens after an exception, using whatever retString last held.
                DoTTSSpeak(retString);
            }
        }

        public static void DoTTSSpeak(string msg)
        {
            // Each call starts its own task, so two quick calls may speak or log out of order.
            // Exceptions inside the task do not reach the caller.
            Task.Factory.StartNew(() =>
            {
                Log.WriteDebug($"语音播报：{msg}");
                Log.OperLog($"语音播报：{msg}");
                BWWinTTSSDK.BWTTSSpeek(msg);
            });
        }
        #endregion
    }
}
