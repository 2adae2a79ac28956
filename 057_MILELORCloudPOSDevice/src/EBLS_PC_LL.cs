/*
 * Reads weight from a native scale SDK through P/Invoke and turns its JSON reply into a decimal
 * weight, with thin wrappers for zeroing and taring. Each native call fills caller-allocated
 * StringBuilder buffers with reply text and an error message, and returns an int that is zero on
 * success. GetStandard deserializes the reply into ResponseDta and scales its integer net weight
 * by the decimalPlace field. ResponseDta and Meterageresult mirror that JSON by property name.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using MILELOR.Utility;

namespace MILELOR.Cloud.POS.Device
{
    public class EBBLS_PC
    {

        [DllImport("sdm-ai-sdk.dll", CharSet = CharSet.Ansi, EntryPoint = "term_init")]
        public static extern int term_init(StringBuilder errMsg);


        /// <summary>
        ///  读取称重硬件AD信息
        /// </summary>
        [DllImport("sdm-ai-sdk.dll", CharSet = CharSet.Ansi, EntryPoint = "get_term_weight_ad_call_back_data", ExactSpelling = true, SetLastError = true)]
        public static extern int get_term_weight_ad_call_back_data(StringBuilder callBackDataInfo, StringBuilder errMsg);

        /// <summary>
        /// 去皮
        /// </summary>
        [DllImport("sdm-ai-sdk.dll", CharSet = CharSet.Ansi, EntryPoint = "shelling_command")]
        public static extern int shelling_command(StringBuilder responseData, StringBuilder errMsg);

        /// <summary>
        /// 置零
        /// </summary>
        [DllImport("sdm-ai-sdk.dll", CharSet = CharSet.Ansi, EntryPoint = "zero_set_command")]
        public static extern int zero_set_command(StringBuilder responseData, StringBuilder errMsg);

        [DllImport("sdm-ai-sdk.dll", CharSet = CharSet.Ansi, EntryPoint = "close_term_init")]
        public static extern int close_term_init(StringBuilder errMsg);

        public static bool GetStandard( ref bool bstate, ref decimal weight, ref string errMsgs)
        {
            bool iRes=false;

            try
            {
                Log.WriteDebug("佰伦斯PC秤 开始称重");

                // The native side writes into these buffers, so their capacity of 1024 bounds the
                // reply and error text it can hand back.
                StringBuilder responseData = new StringBuilder(1024);
                StringBuilder errMsg = new StringBuilder(1024);

                Log.WriteDebug("佰伦斯PC秤 开始调用get_term_weight_ad_call_back_data");

                int i = get_term_weight_ad_call_back_data(responseData, errMsg);

                string result = string.Format("获取佰伦斯PC秤重量 weightStatus为{0}，callBackDataInfo为{1}，errMsg为{2}", i, responseData.ToStringEx(), errMsg.ToStringEx());

                Log.WriteDebug(result);

                if (i == 0)
                {
                    ResponseDta responseDta = JsonHelp.ToObject<ResponseDta>(responseData.ToStringEx());

                    // If deserialization yields null, iRes stays false, and bstate, weight and
                    // errMsgs keep their incoming values.
                    if (responseDta != null)
                    {
                        iRes = true;

                        // Builds the divisor 10^decimalPlace as text: decimalPlace 3 pads "1" to
                        // "1000", so a symbolsSuttleWeight of 12345 becomes 12.345, while
                        // decimalPlace 0 leaves "1" and the value unscaled.
                        string num = "1".PadRight(responseDta.decimalPlace + 1, '0');

                        Log.WriteDebug("num：" + num);

                        weight = (responseDta.symbolsSuttleWeight.ToDecimal() / num.ToDecimal()).ToDecimal();

                        Log.WriteDebug("weight：" + weight.ToString());

                        bstate = true;
                    }
                }
                else
                {
                    // On a nonzero return code the native errMsg is passed back in errMsgs.
                    errMsgs = errMsg.ToStringEx();
                    iRes = false;
                    bstate = false;
                }
            }
            catch (System.Exception ex)
            {
                errMsgs = ex.Message;
                Log.WriteLog(typeof(EBBLS_PC), ex);
                iRes = false;
            }

            return iRes;
        }

        //置零
        public static bool zero_set_command() 
        {
            // This parameterless overload shares its name with the native import and is told apart
            // by its signature. Only the native return code decides the result; responseData goes
            // to the debug log and errMsg is not reported.
            StringBuilder responseData = new StringBuilder(1024);
            StringBuilder errMsg = new StringBuilder(512);
            int i = zero_set_command(responseData, errMsg);

            Log.WriteDebug(String.Format("置零 i为{0}，responseData为{1}", i, responseData));
            if (i == 0) return true;
            else return false;
        }

        //去皮
        public static bool shelling_command() 
        {
            // Same pattern as the zeroing wrapper, calling the native tare command instead.
            StringBuilder responseData = new StringBuilder(1024);
            StringBuilder errMsg = new StringBuilder(512);
            int i = shelling_command(responseData, errMsg);

            Log.WriteDebug(String.Format("去皮 i为{0}，responseData为{1}", i, responseData));
            if (i == 0) return true;
            else return false;
        }
    }

    /// <summary>
    /// Property names match the JSON keys of the weight reply; symbolsSuttleWeight is an integer
    /// count that GetStandard divides by 10^decimalPlace.
    /// </summary>
    public class ResponseDta
    {
        public int decimalPlace { get; set; }

        public Meterageresult meterageResult { get; set; }

        public int symbolsSuttleWeight { get; set; }

        public int symbolsTare { get; set; }

        public int unit { get; set; }

        public int voltage { get; set; }
    }

    /// <summary>
    /// Maps the nested meterageResult object of the reply, one int per state flag.
    /// </summary>
    public class Meterageresult
    {
        public int bootMakeZeroState { get; set; }

        public int stableState { get; set; }

        public int weightLessThanMinWeightRangeState { get; set; }

        public int weightLessThan_20dState { get; set; }

        public int weightMakeZeroState { get; set; }

        public int weightOverflowState { get; set; }
    }
}
