using System;
using System.Collections.Generic;
using System.IO.Ports;
using MILELOR.Cloud.POS.Model;
using MILELOR.Utility;

namespace MILELOR.Cloud.POS.Device
{
    /// <summary>
    /// 客显（顾客显示屏）：VC110走华视客显，其余按设置的串口和波特率发送清屏、命令和文字行
    /// </summary>
    public class Display
    {
        public static void SendDis(display_info disInfo)
        {
            if (disInfo == null)
                return;
            SetupMoneyBox set = SysPara.Instance.setupMoneyBox;
            if (set == null || string.IsNullOrWhiteSpace(set.SeledShowDevice) || set.SeledShowDevice.ToLower().Trim() == "none")
                return;
            if (set.SeledShowDevice == "VC110")
            {
                HSDisplay.SendHSDisplay(disInfo);
                return;
            }
            SyncSerialPort serialPort = null;
            try
            {
                // An empty baud-rate setting falls back to 2400.
                int baudRate = string.IsNullOrWhiteSpace(set.GuestBaudRate) ? 2400 : Utils.ToIntEx(set.GuestBaudRate);
                serialPort = new SyncSerialPort(set.SeledShowDevicePort, baudRate, Parity.None, 8, StopBits.One);
                if (serialPort.Open(false))
                {
                    foreach (string item in GetSendLst(set.SeledShowDevice, disInfo))
                    {
                        serialPort.Send(item);
                    }
                }
                serialPort.Close(false);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(Display), ex);
            }
        }

        private static List<string> GetSendLst(string device, display_info disInfo)
        {
            List<string> sendLst = new List<string>();
            // Every message starts with the clear command, then the mode command and the text lines.
            sendLst.Add(GetComd(device, DisCmd.Clear));
            sendLst.Add(GetComd(device, disInfo.disCmd));
            if (disInfo.disText == null)
                return sendLst;
            foreach (string item in disInfo.disText)
            {
                if (!string.IsNullOrWhiteSpace(item))
                {
                    sendLst.Add(GetText(device, item));
                }
            }
            return sendLst;
        }

        private static string GetComd(string device, DisCmd cmd)
        {
            switch (device)
            {
                case "DIY-POS-LED8":
                    if (cmd == DisCmd.Clear) return Convert.ToString(Convert.ToChar(12));
                    if (cmd == DisCmd.Total) return Convert.ToString(Convert.ToChar(27)) + "s4";
                    break;
                case "桑达-PD1800A":
                    if (cmd == DisCmd.Clear) return "CLR";
                    if (cmd == DisCmd.Total) return Convert.ToString(Convert.ToChar(27)) + "s4";
                    break;
            }
            return string.Empty;
        }

        private static string GetText(string device, string item)
        {
            if (device == "DIY-POS-LED8")
            {
                // ESC 'Q' 'A', the text, then a carriage return.
                return Convert.ToString(Convert.ToChar(27)) + "QA" + item + Convert.ToString(Convert.ToChar(13));
            }
            return string.Empty;
        }
    }
}
