/*
 * Drives a serial customer-facing display for the POS. SendDis passes a display_info to DoSendDis,
 * which opens the port named in the MoneyBox configuration, builds the strings through GetSendLst
 * and sends them in order. GetSendLst always puts the clear command first, then the requested
 * command, then one framed string per non-blank text line. The command strings and text framing
 * depend on the configured device name, which is read afresh on every call, so a configuration
 * change takes effect on the next send.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using MILELOR.Utility;
using MILELOR.Food.Model;

using MILELOR.SrvProxy;
namespace MILELOR.Food.POS.Device
{
    public class Display
    {
        /// <summary>
        /// Runs synchronously on the caller's thread; a null argument is ignored.
        /// </summary>
        public static void SendDis(display_info disInfo)
        {
            DoSendDis(disInfo);
        }

        private static void DoSendDis(object param)
        {
            if (param == null)
                return;

            SyncSerialPort serialPort = null;
            string dataSend = string.Empty;
            try
            {
                // A param of any other type throws here, and the catch below logs it instead of
                // passing it on.
                display_info disInfo = (display_info)param;

                // An empty configured rate falls back to 2400; any other value goes through
                // ToIntEx.
                int baudRate = PosConfig.PosInstance.MoneyBox.SeledGuestBaudRate == "" ? 2400 : Utils.ToIntEx(PosConfig.PosInstance.MoneyBox.SeledGuestBaudRate);
                serialPort = new SyncSerialPort(PosConfig.PosInstance.MoneyBox.SeledShowDevicePort, baudRate, Parity.None, 8, StopBits.One);
                List<string> sendLst = GetSendLst(disInfo);
                // If the port fails to open, nothing is sent, but Close is still called below.
                if (serialPort.Open(false))
                {
                    foreach (string item in sendLst)
                    {
                        serialPort.Send(item);
                    }

                }
                serialPort.Close(false);
            }
            catch (Exception ex)
            {
                // Errors are logged and swallowed, so callers never learn that a display update
                // failed.
                Log.WriteLog(typeof(Display), ex);
            }
        }

        /// <summary>
        /// Example: disCmd disAmount with disText {"12.50", " "} on DIY-POS-LED8 gives three
        /// entries: clear, amount, and the framed "12.50"; the blank line is dropped.
        /// </summary>
        private static List<string> GetSendLst(display_info disInfo)
        {
            List<string> sendLst = new List<string>();
            sendLst.Add(GetComd(0));
            sendLst.Add(GetComd(disInfo.disCmd));
            if (disInfo.disText == null)
                return sendLst;

            foreach (string item in disInfo.disText)
            {
                if (!String.IsNullOrWhiteSpace(item))
                {
                    sendLst.Add(GetText(item));
                }
            }
            return sendLst;

        }



        //disCmd:0-clear as initial;1-displays the total amounts of the consumption;2-Thanks;3-welcome
        private static string GetComd(DisCmd distype)
        {
            // Stays empty when the device has no entry for distype, and that empty string is still
            // queued and sent.
            string rt = string.Empty;
            Dictionary<DisCmd, string> disComdLst = GetDisCmdLst();

            foreach (var item in disComdLst)
            {
                if (item.Key == distype)
                {
                    rt = item.Value;
                    break;
                }
            }
            return rt;
        }


        /// <summary>
        /// Rebuilt on every lookup, so one display update builds it twice, once for the clear
        /// command and once for disCmd.
        /// </summary>
        private static Dictionary<DisCmd, string> GetDisCmdLst()
        {
            Dictionary<DisCmd, string> disComdLst = new Dictionary<DisCmd, string>();
            var tprint = PosConfig.PosInstance.MoneyBox.SeledShowDevice;
            switch (tprint)
            {
                case "DIY-POS-LED8":
                    disComdLst.Add(0, Convert.ToString(Convert.ToChar(12)));
                    disComdLst.Add(DisCmd.disAmount, Convert.ToString(Convert.ToChar(27)) + "s4");
                    disComdLst.Add(DisCmd.disThanks, Convert.ToString(Convert.ToChar(27)) + "\u001B\u001B\u001B\u001Bs1");
                    disComdLst.Add(DisCmd.disWelcome, Convert.ToString(Convert.ToChar(27)) + "s2");
                    break;
                case "桑达-PD1800A":
                    disComdLst.Add(0, "CLR");
                    disComdLst.Add(DisCmd.disAmount, Convert.ToString(Convert.ToChar(27)) + "s4");
                    disComdLst.Add(DisCmd.disThanks, Convert.ToString(Convert.ToChar(27)) + "\u001B\u001B\u001B\u001Bs1");
                    disComdLst.Add(DisCmd.disWelcome, Convert.ToString(Convert.ToChar(27)) + "s2");
                    break;
                default:
                    break;
            }

            return disComdLst;
        }

        /// <summary>
        /// Only DIY-POS-LED8 gets a frame of leading control characters, the text and a trailing
        /// control character; every other device, including the second one listed in GetDisCmdLst,
        /// gets an empty string.
        /// </summary>
        private static string GetText(string item)
        {
            string rt = string.Empty;
            var tprint = PosConfig.PosInstance.MoneyBox.SeledShowDevice;
            switch (tprint)
            {
                case "DIY-POS-LED8":
                    rt = Convert.ToString(Convert.ToChar(27)) + Convert.ToString(Convert.ToChar(81)) + Convert.ToString(Convert.ToChar(65)) + item + Convert.ToString(Convert.ToChar(13));
                    break;
                default:
                    break;
            }
            return rt;
        }




    }
}
