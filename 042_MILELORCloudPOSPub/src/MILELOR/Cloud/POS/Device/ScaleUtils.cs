/*
 * Maps a configured scale model name to zero and tare commands. EnableZero and EnableTare report
 * whether the name is in a fixed list. DoScaleZero and DoScaleTare branch on the exact name: one
 * model gets a fixed byte frame written to the caller's serial port, and the others call
 * per-vendor wrapper classes. Each branch reports the result in a message box except the last one.
 * The serial port is used only by the first branch, and it is never opened or closed here. Every
 * name in the list has a branch in both Do methods, so a new model needs entries in all four
 * places.
 */
using MILELOR.Cloud.POS.Model;
using MILELOR.Utility;
using System;
using System.IO.Ports;
using System.Linq;

namespace MILELOR.Cloud.POS.Device
{
    public class ScaleUtils
    {
        public static bool EnableZero(string strEbName)
        {
            string[] arrScale = new string[]
            {
               "PBX-OS2X",
               "PBX-OS2系列",
               "佰伦斯PC秤",
               "映拓-ENTOAM",
               "顶尖PBX(OS2)",
               "麟罗ACS-PC",
               "托利多Ariva-S"
            };

            // string.Equals is ordinal and case-sensitive, with no trimming. A null name matches
            // nothing and returns false.
            return arrScale.Any(x => x.Equals(strEbName));
        }

        public static bool EnableTare(string strEbName)
        {
            string[] arrScale = new string[]
            {
               "PBX-OS2X",
               "PBX-OS2系列",
               "佰伦斯PC秤",
               "映拓-ENTOAM",
               "顶尖PBX(OS2)",
               "麟罗ACS-PC",
               "托利多Ariva-S"
            };

            // This list is the same as the one in EnableZero but kept separately, so a change to
            // one must be repeated in the other.
            return arrScale.Any(x => x.Equals(strEbName));
        }

        public static void DoScaleZero(string strEbName, SerialPort serialPort)
        {
            if (strEbName == "麟罗ACS-PC")
            {
                #region 麟罗ACS-PC

                // The port must be non-null and already open. Otherwise failure is shown and
                // nothing is written.
                if (serialPort != null && serialPort.IsOpen)
                {
                    try
                    {
                        //置零
                        byte[] reset ={
                              0x01,0x02,0x5A,0x03,0x04
                            }; // send 

                        // Clearing both buffers drops stale incoming bytes and any unsent output,
                        // so the frame goes out alone.
                        serialPort.DiscardInBuffer();
                        serialPort.DiscardOutBuffer();
                        serialPort.Write(reset, 0, reset.Length);
                        // Success means only that Write returned. No reply is read from the scale.
                        MessageBoxEx.Show("置零成功");
                    }
                    catch
                    {
                        // Any exception is swallowed here without its message, whereas the tare
                        // branch appends ex.Message.
                        MessageBoxEx.Show("置零失败");
                    }
                }
                else
                    MessageBoxEx.Show("置零失败");

                #endregion
            }
            else if (strEbName == "顶尖PBX(OS2)")
            {
                #region 顶尖PBX(OS2)

                int iStatus = EBPBXOS2.__uCleart();
                // Only a status of exactly 1 counts as success; any other value is reported as
                // failure.
                if (iStatus == 1)
                    MessageBoxEx.Show("置零成功");
                else
                    MessageBoxEx.Show("置零失败");
                #endregion
            }
            else if (strEbName == "PBX-OS2系列" || strEbName == "PBX-OS2X")
            {
                #region PBX-OS2系列

                int iStatus = EBPBXOS2New.__uCleart();
                if (iStatus == 1)
                    MessageBoxEx.Show("置零成功");
                else
                    MessageBoxEx.Show("置零失败");
                #endregion
            }
            else if (strEbName == "映拓-ENTOAM")
            {
                #region 映拓-ENTOAM
                if (EBYingTuo.ClearZero())
                    MessageBoxEx.Show("置零成功");
                else
                    MessageBoxEx.Show("置零失败");
                #endregion
            }
            else if (strEbName == "佰伦斯PC秤")
            {
                #region 佰伦斯PC秤
                if (EBBLS_PC.zero_set_command())
                    MessageBoxEx.Show("置零成功");
                else
                    MessageBoxEx.Show("置零失败");
                #endregion
            }
            else if (strEbName == "托利多Ariva-S")
            {
                #region 托利多ARIVA-S
                // This branch shows no message of its own, so any user feedback depends on
                // EbMtArivaCom.
                EbMtArivaCom.Instance.DoScaleZero();
                #endregion
            }
            else
            {
                MessageBoxEx.Show("当前秤暂未对接置零");
            }
        }

        public static void DoScaleTare(string strEbName, SerialPort serialPort, decimal tareWeight = 0)
        {
            if (strEbName == "麟罗ACS-PC")
            {
                #region 麟罗ACS-PC秤

                if (serialPort != null && serialPort.IsOpen)
                {
                    try
                    {
                        //去皮
                        byte[] tare = new byte[]{
                               0x01,0x02,0x54,0x03,0x04
                        };

                        serialPort.DiscardInBuffer();
                        serialPort.DiscardOutBuffer();
                        serialPort.Write(tare, 0, tare.Length);
                        MessageBoxEx.Show("去皮成功");

                    }
                    catch (Exception ex)
                    {
                        MessageBoxEx.Show("去皮失败。" + ex.Message);
                    }
                }
                else
                    MessageBoxEx.Show("去皮失败");

                #endregion
            }
            else if (strEbName == "顶尖PBX(OS2)")
            {
                #region 顶尖PBX(OS2)
                int iStatus = EBPBXOS2.__udeTare();
                if (iStatus == 1)
                    MessageBoxEx.Show("去皮成功");
                else
                    MessageBoxEx.Show("去皮失败");
                #endregion
            }
            else if (strEbName == "PBX-OS2系列" || strEbName == "PBX-OS2X")
            {
                #region PBX-OS2系列秤
                int iStatus = EBPBXOS2New.__udeTare();
                if (iStatus == 1)
                    MessageBoxEx.Show("去皮成功");
                else
                    MessageBoxEx.Show("去皮失败");
                #endregion
            }
            else if (strEbName == "映拓-ENTOAM")
            {
                #region 映拓-ENTOAM

                if (EBYingTuo.Pcs_send_tareclose())
                    MessageBoxEx.Show("去皮成功");
                else
                    MessageBoxEx.Show("去皮失败");

                #endregion
            }
            else if (strEbName == "佰伦斯PC秤")
            {
                #region 佰伦斯PC秤

                if (EBBLS_PC.shelling_command())
                    MessageBoxEx.Show("去皮成功");
                else
                    MessageBoxEx.Show("去皮失败");
                #endregion
            }
            else if (strEbName == "托利多Ariva-S")
            {
                #region 托利多ARIVA-S
                // Scaling by 1000 and casting truncates toward zero. For example, 0.1255 becomes
                // 125.5 and then 125, and the default of 0 sends 0. A value outside the int range
                // after scaling throws OverflowException, which this method does not catch.
                int iWeight = (int)(tareWeight * 1000);
                EbMtArivaCom.Instance.DoScaleTare(iWeight);
                #endregion
            }
            else
            {
                // Reached for any name not matched above, including null.
                MessageBoxEx.Show("当前秤暂未对接去皮");
            }
        }
    }
}
