/*
 * Base class for a scale driven through two native libraries: a communication layer (MtArivaComm)
 * and a protocol layer (MtArivaProtocol). It holds the active protocol, the tare flag and the
 * isOpened flag. Every public operation checks isOpened first, and derived code such as
 * EbMtArivaCom sets it. GetStandard reads the weight with the call that fits the protocol. The
 * zero, tare and price commands each send protocol calls, turn the return value into text through
 * GetScaleStatusMsg and dictArivaCode, and show it in a MessageBox. The tare and price commands
 * stop early when IsIbmOrPosHidType reports a USB HID port.
 */
using MILELOR.Cloud.POS.Model;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

namespace MILELOR.Cloud.POS.Device
{
    public class EbMtArivaBase : DeviceBase
    {
        /// <summary>
        /// Both paths are relative and include a folder; every import below binds to one of these
        /// two files.
        /// </summary>
        const string MtArivaCommDll = @"Scales\Tuoliduo-Ariva-S\MtArivaComm.dll";
        const string MtArivaProtocolDll = @"Scales\Tuoliduo-Ariva-S\MtArivaProtocol.dll";

        /// <summary>
        /// 处理结果－成功
        /// </summary>
        public const int MT_PROTOCOL_RET_SUCCESS = 1;
        /// <summary>
        /// 处理结果－失败
        /// </summary>
        public const int MT_PROTOCOL_RET_FAILURE = 0;
        /// <summary>
        /// 获取重量状态成功
        /// </summary>
        public const int WEIGHT_GOOD = 0;
        /// <summary>
        /// 一般错误
        /// </summary>
        public const int GENERAL_ERROR = 1;

        /// <summary>
        /// Chooses which continuous-output command derived open code starts; it is exposed through
        /// IsWeightWithTare.
        /// </summary>
        protected bool isWeightWithTare;
        /// <summary>
        /// Derived classes write this field directly because the IsOpened setter is private to this
        /// class.
        /// </summary>
        protected bool isOpened;

        #region MtArivaComm.dll
        /// <summary>
        /// Init takes a numeric port, baud rate, data bits, stop bits and parity as ints;
        /// EbMtArivaCom treats only MT_PROTOCOL_RET_SUCCESS as an opened port.
        /// </summary>
        [DllImport(MtArivaCommDll, CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern int MtArivaComm_Init(int port, int baudRate, int dataBits, int stopBit, int Parity);
        [DllImport(MtArivaCommDll, CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern void MtArivaComm_Cleanup();
        [DllImport(MtArivaCommDll, CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern void MtArivaComm_TrigerLog(int logon);
        [DllImport(MtArivaCommDll, CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern int MtArivaComm_GetPortType();
        [DllImport(MtArivaCommDll, CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern int MtArivaComm_GetUsbHidType();
        /// <summary>
        /// The version text is written into a caller-supplied StringBuilder with Unicode
        /// marshalling.
        /// </summary>
        [DllImport(MtArivaCommDll, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern void MtArivaComm_GetVersion(StringBuilder outVerStr);
        [DllImport(MtArivaCommDll, CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern int MtArivaComm_GetRxStatisticCount();
        [DllImport(MtArivaCommDll, CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern int MtArivaComm_GetTxStatisticCount();
        [DllImport(MtArivaCommDll, CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern void MtArivaComm_ClearRxTxStatisticCount();
        #endregion

        #region MtArivaProtocol.dll
        /// <summary>
        /// Protocol calls return ints that callers compare with MT_PROTOCOL_RET_SUCCESS or pass to
        /// GetScaleStatusMsg.
        /// </summary>
        [DllImport(MtArivaProtocolDll, CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern int MtProtocol_GetProtocolType();
        [DllImport(MtArivaProtocolDll, CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern void MtProtocol_SetProtocolType(int type);
        [DllImport(MtArivaProtocolDll, CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern int MtProtocol_SetPrice(int price);
        [DllImport(MtArivaProtocolDll, CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern int MtProtocol_SetPriceTare(int price, int tare);
        [DllImport(MtArivaProtocolDll, CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern int MtProtocol_StartContinueOutputScaleWgtInfo();
        [DllImport(MtArivaProtocolDll, CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern int MtProtocol_StartContinueOutputScaleWgtTareInfo();
        [DllImport(MtArivaProtocolDll, CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern int MtProtocol_StopContinueOutputScaleWgtInfo();
        [DllImport(MtArivaProtocolDll, CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern int MtProtocol_DoScaleZero();
        [DllImport(MtArivaProtocolDll, CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern int MtProtocol_DoScalePushbuttonTare();
        [DllImport(MtArivaProtocolDll, CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern int MtProtocol_DoScalePresetTare(int intare);
        [DllImport(MtArivaProtocolDll, CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern int MtProtocol_DoScaleClearPresetTare();
        [DllImport(MtArivaProtocolDll, CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern int MtProtocol_GetScaleStatusCode(ref int pStatus);
        /// <summary>
        /// Status, weight, tare and prices come back through the ref arguments as plain ints.
        /// </summary>
        [DllImport(MtArivaProtocolDll, CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern int MtProtocol_GetWgtPriceInfoData(ref int pStatus, ref int pWgt, ref int pTare, ref int pUnitPrice, ref int pTotalPrice);
        [DllImport(MtArivaProtocolDll, CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern int MtProtocol_GetWgtInfoData(ref int pStatus, ref int pWgt, ref int pTare);
        #endregion

        /// <summary>
        /// Maps scale status codes to display text; a code missing from the table is shown with its
        /// number and a generic unknown-error text.
        /// </summary>
        protected Dictionary<int, string> dictArivaCode = new Dictionary<int, string>()
        {
            {0,"成功"},
            {1, "一般错误"},
            {2, "数据校准错误"},
            {10, "命令号错误"},
            {11, "无效单价参数"},
            {12, "无效皮重参数"},
            {13, "商品描述错误"},
            {20, "重量不稳定"},
            {21, "重量无变化"},
            {22, "无可用商品描述"},
            {30, "重量太小于设定值"},
            {31, "重量欠载"},
            {32, "重量超载"},
            {33, "总价数据溢出"},
            {34, "重量数据无效"}
        };

        /// <summary>
        /// Defaults to Contrans. GetStandard uses it to choose between the price read and the plain
        /// weight read, and SetProtocolType updates it.
        /// </summary>
        protected ArivaProtocolType protocolType = ArivaProtocolType.Contrans;
        public ArivaProtocolType ProtocolType
        {
            get { return protocolType; }
            set { protocolType = value; }
        }

        /// <summary>
        /// 是否带皮重
        /// </summary>
        public bool IsWeightWithTare
        {
            get { return isWeightWithTare; }
            set { isWeightWithTare = value; }
        }
        public bool IsOpened
        {
            get { return isOpened; }
            private set { isOpened = value; }
        }

        /// <summary>
        /// 秤名
        /// </summary>
        protected string scaleName
        {
            get
            {
                // Read from the settings on every access and used only in log and message texts.
                return setupSet.SelScaleShow.scalgeName;
            }
        }

        /// <summary>
        /// 设置Ariva协议
        /// </summary>
        /// <param name="protocol"></param>
        /// <returns></returns>
        protected bool SetProtocolType(ArivaProtocolType protocol)
        {
            string sName = setupSet.SelScaleShow.scalgeName;
            try
            {
                Log.Debug(sName + " 设置协议。");
                // The int returned by the native call is ignored, so only an exception makes this
                // method return false. The field is updated only after the call returns.
                MtProtocol_SetProtocolType((int)protocol);
                this.protocolType = protocol;
            }
            catch (Exception ex)
            {
                // A failure shows a blocking message box before logging and returning false.
                MessageBox.Show(string.Format("{0} 设置协议出错。{1}\n{2}", sName, protocol, ex.Message));
                Log.Error(string.Format("{0} 设置协议出错。{1}", sName, protocol), ex);
                return false;
            }
            return true;
        }

        /// <summary>
        /// 关闭
        /// </summary>
        public void MtArivaClose()
        {
            try
            {
                Log.Debug(scaleName + " 关闭。");
                // Errors are logged and swallowed, so callers get no result. isOpened is not
                // changed here.
                EbMtArivaBase.MtArivaComm_Cleanup();
            }
            catch (Exception ex)
            {
                Log.Error(scaleName + " 关闭出错。", ex);
            }
        }

        /// <summary>
        /// 获取dll的版本号
        /// </summary>
        /// <returns></returns>
        public string Version()
        {
            // If the native call throws, the method returns an empty string; otherwise it returns
            // the trimmed text the library wrote.
            StringBuilder sbVer = new StringBuilder(20);
            try
            {
                MtArivaComm_GetVersion(sbVer);
            }
            catch (Exception ex)
            {
                Log.Error(scaleName + " 获取dll版本出错。", ex);
            }
            return sbVer.ToString().Trim();
        }

        /// <summary>
        /// Every output is reset first. When the port is not open, the method returns false with a
        /// message and does no native call.
        /// </summary>
        public bool GetStandard(ref bool bState, ref decimal weight, ref string errMsg)
        {
            bState = false;
            weight = 0;
            errMsg = string.Empty;

            if (!isOpened)
            {
                errMsg = scaleName + " 秤未打开";
                return false;
            }

            int wgt = 0;
            int tare = 0;
            int unitPrice = 0;
            int totalPrice = 0;
            int status = -1;

            try
            {
                int success;
                // Contrans uses the read that also returns unit and total price; other protocols
                // read only weight and tare. Tare and prices are discarded afterwards.
                if (protocolType == ArivaProtocolType.Contrans)
                {
                    success = MtProtocol_GetWgtPriceInfoData(ref status, ref wgt, ref tare, ref unitPrice, ref totalPrice);
                }
                else
                {
                    success = MtProtocol_GetWgtInfoData(ref status, ref wgt, ref tare);
                }
                // Set before the check so that a failed read reports it; on success it is
                // overwritten with the status text.
                errMsg = "没有数据";
                if (success != MT_PROTOCOL_RET_SUCCESS)
                {
                    return false;
                }

                // The raw integer from the library is copied without scaling, e.g. 1250 stays
                // 1250.
                weight = wgt;
                string strCode;
                // On a successful read errMsg always carries status text, even "0,成功" for a good
                // reading, so an empty errMsg cannot be taken to mean no error. Status 20 gives
                // "20,重量不稳定" with bState false.
                dictArivaCode.TryGetValue(status, out strCode);
                if (string.IsNullOrEmpty(strCode))
                {
                    errMsg = string.Format("{0},未知错误", status);
                }
                else
                {
                    errMsg = string.Format("{0},{1}", status, strCode);
                }

                // bState is true only for status 0 (WEIGHT_GOOD). Any other known or unknown
                // status still returns true with the weight filled in.
                bState = (status == WEIGHT_GOOD);

                return true;
            }
            catch (Exception ex)
            {
                // The message includes the full exception text from ToString, not just Message.
                errMsg = scaleName + " 获取重量出错。\n" + ex;
                Log.Error(scaleName + " 获取重量出错。", ex);
                return false;
            }

        }

        /// <summary>
        /// 清零
        /// </summary>
        public void DoScaleZero()
        {
            string sName = scaleName;
            string strMsg;
            // Unlike the tare and price commands, zeroing does not check for a HID port and shows
            // a message box when the port is closed.
            if (!isOpened)
            {
                strMsg = sName + " 端口未打开，不能进行清零操作，请检查设置是否正确";
                Log.Debug(strMsg);
                MessageBox.Show(strMsg);
                return;
            }

            try
            {
                int ret = MtProtocol_DoScaleZero();
                // An empty message from GetScaleStatusMsg means success, so the default success
                // text replaces it.
                strMsg = GetScaleStatusMsg(ret);
                if (string.IsNullOrEmpty(strMsg))
                {
                    strMsg = sName + " 清零成功";
                }
                MessageBox.Show(strMsg);
            }
            catch (Exception ex)
            {
                strMsg = sName + " 清零出错。" + ex.Message;
                Log.Error(sName + " 清零出错。", ex);
                MessageBox.Show(strMsg);
            }


        }

        /// <summary>
        /// Returns an empty string, meaning success, when ret is nonzero. Only ret 0
        /// (MT_PROTOCOL_RET_FAILURE) makes it query the scale status and format it, e.g. ret 0 with
        /// status 32 gives "32,重量超载". If the status query itself fails, it returns a general-error
        /// text.
        /// </summary>
        protected string GetScaleStatusMsg(int ret)
        {
            string retMsg = string.Empty;
            if (ret != 0)
            {
                return retMsg;
            }
            try
            {
                // Starts at GENERAL_ERROR's value, so the status stays 1 if the library does not
                // write it.
                int status = 1;
                ret = MtProtocol_GetScaleStatusCode(ref status);
                if (ret != MT_PROTOCOL_RET_SUCCESS)
                {
                    retMsg = "一般错误。";
                    return retMsg;
                }

                string strCode;
                dictArivaCode.TryGetValue(status, out strCode);
                if (string.IsNullOrEmpty(strCode))
                {
                    retMsg = string.Format("{0},未知错误", status);
                }
                else
                {
                    retMsg = string.Format("{0},{1}", status, strCode);
                }
                return retMsg;
            }
            catch (Exception ex)
            {
                retMsg = "获取秤状态出错。\n" + ex.Message;
                Log.Error("获取秤状态出错。", ex);
                return retMsg;
            }
        }

        /// <summary>
        /// True only when the port type is 0 and the USB HID type is 1 or 2. An exception gives
        /// false, so the callers go on and send their command.
        /// </summary>
        protected bool IsIbmOrPosHidType()
        {
            try
            {
                int usbPortType = MtArivaComm_GetPortType();
                if (usbPortType != 0) return false;

                int hidType = EbMtArivaBase.MtArivaComm_GetUsbHidType();
                return (hidType == 2 || hidType == 1);

            }
            catch (Exception ex)
            {
                Log.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// 秤台去皮
        /// </summary>
        public void DoPushButtonTare()
        {
            // Returns without a message box when the port is closed; it only logs.
            if (!isOpened)
            {
                Log.Debug("端口未打开，不能进行清零操作，请检查设置是否正确");
                return;
            }
            try
            {
                // HID ports get a "not supported" message box and no tare command.
                if (IsIbmOrPosHidType())
                {
                    MessageBox.Show("不支持秤台去皮功能！");
                    return;
                }
                int ret = MtProtocol_DoScalePushbuttonTare();
                string retMsg = GetScaleStatusMsg(ret);
                if (string.IsNullOrEmpty(retMsg))
                {
                    retMsg = "秤台去皮成功";
                }
                MessageBox.Show(retMsg);
            }
            catch (Exception ex)
            {
                // Exceptions are logged only, with no message box, unlike the other commands.
                Log.Error("秤台去皮出错。", ex);
            }
        }

        /// <summary>
        /// 设置Ariva皮重
        /// </summary>
        /// <param name="iTare"></param>
        public void DoScaleTare(int iTare = 0)
        {
            // An iTare of 0, the default, does nothing, before the open check even runs.
            if (iTare == 0)
            {
                return;
            }
            string sName = scaleName;
            string strMsg;
            if (!isOpened)
            {
                strMsg = "端口未打开，不能进行去皮操作，请检查设置是否正确";
                Log.Debug(strMsg);
                MessageBox.Show(strMsg);
                return;
            }

            try
            {
                if (IsIbmOrPosHidType())
                {
                    MessageBox.Show(sName + " 不支持去皮功能！");
                    return;
                }
                // First sets the preset tare. Only if that succeeds does it clear the preset tare
                // again, and it shows a message only after that second step. A failed first step
                // shows an error and stops.
                int ret = MtProtocol_DoScalePresetTare(iTare);
                strMsg = GetScaleStatusMsg(ret);
                if (string.IsNullOrEmpty(strMsg))
                {
                    strMsg = string.Format("{0} 设置皮重({1})成功", sName, iTare);
                    Log.Debug(strMsg);
                }
                else
                {
                    strMsg = string.Format("{0} 设置皮重({1})出错。{2}", sName, iTare, strMsg);
                    Log.Debug(strMsg);
                    MessageBox.Show(strMsg);
                    return;
                }
                ret = MtProtocol_DoScaleClearPresetTare();
                strMsg = GetScaleStatusMsg(ret);
                if (string.IsNullOrEmpty(strMsg))
                {
                    strMsg = sName + " 去皮成功";
                }
                MessageBox.Show(strMsg);
            }
            catch (Exception ex)
            {
                strMsg = sName + " 去皮出错。" + ex.Message;
                Log.Error(sName + " 去皮出错。", ex);
                MessageBox.Show(strMsg);
            }
        }

        /// <summary>
        /// 设置Ariva预置皮重
        /// </summary>
        /// <param name="iTare"></param>
        public void DoScalePresetTare(int iTare)
        {
            if (!isOpened)
            {
                Log.Debug("端口未打开，不能进行预置皮重操作，请检查设置是否正确");
                return;
            }

            string sName = scaleName;
            try
            {
                if (IsIbmOrPosHidType())
                {
                    MessageBox.Show(sName + " 不支持预置皮重功能！");
                    return;
                }
                // Unlike DoScaleTare, the preset tare is left on the scale after it is set.
                int ret = MtProtocol_DoScalePresetTare(iTare);
                string strMsg = GetScaleStatusMsg(ret);
                if (string.IsNullOrEmpty(strMsg))
                {
                    strMsg = string.Format("{0} 预置皮重成功。{1}", sName, iTare);
                }

                MessageBox.Show(strMsg);
            }
            catch (Exception ex)
            {
                string strMsg = sName + " 预置皮重出错。\n" + ex.Message;
                Log.Error(sName + " 预置皮重出错。", ex);
                MessageBox.Show(strMsg);
            }
        }

        /// <summary>
        /// 设置秤价格
        /// </summary>
        /// <param name="iPrice">价格。从真实价格乘以100后的值</param>
        public void SetPrice(int iPrice)
        {
            if (!isOpened)
            {
                Log.Debug("端口未打开，不能进行设定价格操作，请检查设置是否正确");
                return;
            }

            string sName = scaleName;
            try
            {
                if (IsIbmOrPosHidType())
                {
                    MessageBox.Show(sName + " 不支持价格操作功能！");
                    return;
                }
                // The value is sent as given, e.g. 12.50 is passed as 1250.
                int ret = MtProtocol_SetPrice(iPrice);
                string strMsg = GetScaleStatusMsg(ret);
                if (string.IsNullOrEmpty(strMsg))
                {
                    strMsg = string.Format("{0} 设定价格成功。{1}", sName, iPrice);
                }

                MessageBox.Show(strMsg);
            }
            catch (Exception ex)
            {
                string strMsg = string.Format("{0} 设定价格出错。{1}。{2}", sName, iPrice, ex.Message);
                Log.Error(string.Format("{0} 设定价格出错。{1}。", sName, iPrice), ex);
                MessageBox.Show(strMsg);
            }
        }
    }
}
