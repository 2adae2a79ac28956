using System.IO.Ports;
using System.Windows.Forms;
using System.ComponentModel;


namespace MILELOR.Cloud.POS.Device
{
    /// <summary>
    /// Kind of scale attached, numbered from 0.
    /// </summary>
    public enum MtScaleType
    {
        NotPosScale = 0,                           // 非 POS 秤
        PosScale,                                  // POS 秤(条码秤)
        IbmScale,                                  // USB IBM 秤
        SerScale                                   // 串口秤
    }

    /// <summary>
    /// Values match the port type the driver reports, where 1 means a serial port.
    /// </summary>
    public enum MtPortType
    {
        USBHID = 0,                                // USB 端口
        [Description("通用异步收发传输器")]
        UART = 1,                                  // UART(COM) 端口
    }

    public enum ComParityType
    {
        [Description("无校验")]
        None = 0,   // 无校验
        [Description("偶校验")]
        Even = 1,   // 偶校验
        [Description("奇校验")]
        Odd = 2,    // 奇校验
    }

    public enum ComStopBits
    {
        [Description("无停止位")]
        None = 0,
        [Description("1停止位")]
        One = 1,
        [Description("2停止位")]
        Two = 2
    }

    /// <summary>
    /// Ariva POS 设备协议定义
    /// </summary>
    public enum ArivaProtocolType
    {
        /// <summary>
        /// Numbers are the protocol codes passed to the driver, so they must not be renumbered.
        /// </summary>
        [Description("MT 8217")]
        Mt8217 = 3,     // MT 8217 协议
        [Description("Dialog 06")]
        Dialog06 = 6,   // Dialog 06 协议
        [Description("Dialog 04/02")]
        Dialog0402 = 9, // Dialog 04 / 02 协议
        [Description("Dialog 06 Ex")]
        Dialog06Ex = 10,    // Dialog 06 Extended 协议
        [Description("MT Contrans")]
        Contrans = 23,                              // MT Contrans 协议
        [Description("USB POS HID")]
        PosHid = 30,    // 条码秤 HID 协议
        [Description("USB IBM HID")]
        IbmHid = 31,    // IBM HID 协议
    }
}
