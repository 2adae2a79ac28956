/*
 * Opens the scale and keeps it as a single, lazily created instance built on EbMtArivaBase. The
 * public MtArivaOpen copies the requested protocol and port settings into the instance, logs them,
 * and calls the private MtArivaOpen. That method returns at once if the scale is already open.
 * Otherwise it asks the communication library for the port type and then either only sets the
 * protocol, tries EbMtArivaUsb, or falls back to MtArivaOpenCom. MtArivaOpenCom sets the protocol,
 * initialises the communication library with the stored serial settings and, for Contrans, starts
 * continuous weight output.
 */
using System;
using System.Windows.Forms;
using MILELOR.Cloud.POS.Model;
using MILELOR.Utility;

namespace MILELOR.Cloud.POS.Device
{
    public class EbMtArivaCom : EbMtArivaBase
    {
        /// <summary>
        /// Created on the first access of Instance and kept for the life of the process.
        /// </summary>
        static EbMtArivaCom instance;

        /// <summary>
        /// 串口号
        /// </summary>
        public string ComPort { get; set; } = "COM1";
        /// <summary>
        /// 波特率
        /// </summary>
        public string BaudRate { get; set; } = "9600";
        /// <summary>
        /// 数据位
        /// </summary>
        public int DataBits { get; set; } = 7;
        /// <summary>
        /// 停止位
        /// </summary>
        public ComStopBits StopBits { get; set; } = ComStopBits.One;
        /// <summary>
        /// 奇偶检验
        /// </summary>
        public ComParityType ParityType { get; set; } = ComParityType.Odd;

        /// <summary>
        /// The protocols MtArivaOpen accepts. An iProtocol that matches none of them leaves
        /// protocolType as it was: Contrans by default, or the value from an earlier open.
        /// </summary>
        readonly ArivaProtocolType[] protocolTypes = new ArivaProtocolType[] { ArivaProtocolType.Mt8217, ArivaProtocolType.Dialog06, ArivaProtocolType.Dialog0402, ArivaProtocolType.Dialog06Ex, ArivaProtocolType.Contrans, ArivaProtocolType.PosHid, ArivaProtocolType.IbmHid };

        private EbMtArivaCom()
        {
        }

        public static EbMtArivaCom Instance
        {
            get
            {
                return instance ?? (instance = new EbMtArivaCom());
            }
        }

        /// <summary>
        /// 初始化DLL、打开端口
        /// </summary>
        /// <returns></returns>
        bool Init()
        {
            string sName = scaleName;

            try
            {
                // Strips a case-insensitive "com" prefix, e.g. "COM3" gives 3. A name that leaves
                // no number throws FormatException, which the catch below turns into a message box
                // and false.
                int comPort = int.Parse(ComPort.ToLower().Replace("com", ""));
                int baudRate = int.Parse(BaudRate);
                // The stop-bit and parity enums are passed to the native call as their underlying
                // ints.
                int comStopBits = (int)this.StopBits;
                int comParityType = (int)this.ParityType;
                int success = MtArivaComm_Init(comPort, baudRate, DataBits, 
                    comStopBits, comParityType);
                if (success != MT_PROTOCOL_RET_SUCCESS)
                {
                    Log.Debug(sName + " 打开串口失败。");
                    MessageBox.Show(sName + " 打开串口失败。");
                    return false;
                }
                Log.Debug(sName + " 打开串口成功。");
            }
            catch (Exception ex)
            {
                Log.Error(sName + " 打开串口出错。", ex);
                MessageBox.Show(sName + " 打开串口出错。" + ex.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// 打开ARIVA设备
        /// </summary>
        /// <param name="iProtocol">指定要用的协议值</param>
        /// <param name="sComPort">串口端口号</param>
        /// <param name="iBaudRate">波特率</param>
        /// <param name="iDataBits">数据位</param>
        /// <param name="comStopBits">停止位</param>
        /// <param name="comParityType">奇偶检验</param>
        /// <param name="bWithTare">秤是否带皮重</param>
        /// <returns></returns>
        public bool MtArivaOpen(int iProtocol, string sComPort = "COM1", 
            int iBaudRate = 9600, int iDataBits = 7, int comStopBits = 1, int comParityType = 2, bool bWithTare = false)
        {
            for (int i = 0; i < protocolTypes.Length; i++)
            {
                if ((int)protocolTypes[i] != iProtocol)
                    continue;
                this.protocolType = protocolTypes[i];
                break;
            }
            ComPort = sComPort;
            BaudRate = string.Format("{0}", iBaudRate);
            DataBits = iDataBits;
            // Stop bits 0, 1 and 2 map to None, One and Two; any other value keeps the previous
            // StopBits.
            if (comStopBits == 0)
            {
                StopBits = ComStopBits.None;
            }
            else if (1 == comStopBits)
            {
                StopBits = ComStopBits.One;
            }
            else if (2 == comStopBits)
            {
                StopBits = ComStopBits.Two;
            }
            // Parity 1 maps to Even and 2 to Odd, so the default of 2 means odd parity; any value
            // other than 0 to 2 keeps the previous ParityType.
            if (comParityType == 0)
            {
                ParityType = ComParityType.None;
            }
            else if (1 == comParityType)
            {
                ParityType = ComParityType.Even;
            }
            else if (2 == comParityType)
            {
                ParityType = ComParityType.Odd;
            }
            this.isWeightWithTare = bWithTare;
            // Used only in the log line: Contrans is named as such, and every other protocol is
            // logged as "MT 8217".
            string strProtocol = "MT 8217";
            if (protocolType == ArivaProtocolType.Contrans)
            {
                strProtocol = "MT Contrans";
            }

            string strInfo = string.Format("{0} 协议:{1} {2},{3},{4},{5},{6} 是否带皮重：{7}", scaleName, strProtocol,
                this.ComPort, this.BaudRate, this.DataBits, this.StopBits, this.ParityType, isWeightWithTare);
            Log.Debug(strInfo);
            return MtArivaOpen();
        }

        bool MtArivaOpen()
        {
            try
            {
                // An already open scale returns true without applying the settings just stored, so
                // a later call's settings show up only in the log.
                if (isOpened)
                {
                    return true;
                }

                isOpened = false;
                // Port type 0 only sets the protocol and marks the scale open, without calling
                // Init. Type -1 tries USB. Any other value, or a failed USB open, falls through to
                // MtArivaOpenCom.
                int usbPortType = MtArivaComm_GetPortType();
                if (usbPortType == 0)
                {
                    if (!SetProtocolType(protocolType))
                        return false;
                    isOpened = true;

                    return true;
                }
                else if (usbPortType == -1)
                {
                    isOpened = EbMtArivaUsb.Instance.MtArivaOpenUsb(protocolType);
                }

                if (!isOpened)
                {
                    isOpened = MtArivaOpenCom();
                }
                return isOpened;
            }
            catch (Exception ex)
            {
                Log.Error(scaleName + " 打开设备出错。", ex);
                return false;
            }
        }

        /// <summary>
        /// 初始化ARIVA通讯
        /// </summary>
        /// <returns></returns>
        bool MtArivaOpenCom()
        {
            string sName = scaleName;
            try
            {
                // The protocol must be set before Init opens the serial port and before continuous
                // output is started.
                if (!SetProtocolType(protocolType))
                    return false;
                if (!Init())
                    return false;

                int success = 0;
                // Continuous output starts only for Contrans, using the tare variant when
                // isWeightWithTare is set.
                if (protocolType == ArivaProtocolType.Contrans)
                {
                    if (!isWeightWithTare)
                    {
                        success = MtProtocol_StartContinueOutputScaleWgtInfo();
                    }
                    else
                    {
                        success = MtProtocol_StartContinueOutputScaleWgtTareInfo();
                    }
                }
                bool bSuccess = (success == MT_PROTOCOL_RET_SUCCESS);
                if (!bSuccess)
                {
                    // A failed start cleans up the communication library through MtArivaClose, and
                    // isOpened stays false.
                    MtArivaClose();
                }
                return bSuccess;
            }
            catch (Exception ex)
            {
                // The error log and message box both carry the full protocol and serial settings
                // used in the attempt.
                string strInfo = string.Format("{0} 协议:{1} {2},{3},{4},{5},{6} 是否带皮重：{7}", sName, protocolType,
                    this.ComPort, this.BaudRate, this.DataBits, this.StopBits, this.ParityType, isWeightWithTare);
                Log.Error(sName + " 初始化出错。" + strInfo, ex);
                MessageBox.Show("初始化出错。\n" + strInfo + "\n" + ex.Message);
                return false;
            }
        }
    }
}
