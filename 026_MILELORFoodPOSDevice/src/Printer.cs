/*
 * Sends receipt lines to the printer named in the shared PosConfig.PosInstance.PrintSetup,
 * switching on PrintType between a DrivePrint job, a parallel port through LptCom, a serial port
 * through SyncSerialPort, or one of three vendor libraries chosen by the PrinterMold string. The
 * three static Print overloads repeat that same switch. They differ in the line type they take,
 * NewPrintText or PrintText, and in which flags choose centring, line skipping and the large-text
 * prefix. The LPT, COM and FreshWay routes open and close their device within one call, so nothing
 * stays connected between calls. The bool result reports success, and errMsg is filled only on
 * some failure paths.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Runtime.InteropServices;
using System.IO.Ports;
using System.Drawing;
using System.Windows.Forms;

using MILELOR.Food.Model;
using MILELOR.Utility;

namespace MILELOR.Food.POS.Device
{
    /// <summary>
    /// Settings for one template item. The third Print overload hands a list of these to DrivePrint
    /// when newprinlist is given, and Printer itself reads none of its members.
    /// </summary>
    public class NewPrintTmplate
    {
        public string Name { get; set; }

        public string PrintName { get; set; }

        public int Type { get; set; }

        public bool IsPrint { get; set; }

        public string Url { get; set; }

        public int X { get; set; }
        public Font font { get; set; }

        public float Width { get; set; }

    }
    /// <summary>
    /// 打印机
    /// </summary>
    public class Printer
    {
        #region 星网COOK打印机
        [DllImport("cookprn.dll")]
        public static extern long cookprint(string PrinterName, string sText);
        [DllImport("cookprn.dll")]
        public static extern long cookprintcomm(string PrinterName, string sText);
        #endregion

        #region 打印
        /// <summary>
        /// 打印
        /// </summary>
        public static bool Print(List<NewPrintText> NewprintLstTop, List<NewPrintText> NewprintLstDetail, List<NewPrintText> NewprintLstBottom, ref string errMsg, int PayPrint_len = 32)
        {
            // Stays false unless a route reaches its success line. The no-printer case, an unknown
            // PrinterMold, and a port that fails to open all return it unchanged.
            bool result = false;
            // Used as the device name by the window and COM routes; the LPT route replaces it with
            // LptPost.
            string printerName = PosConfig.PosInstance.PrintSetup.PrinterName;
            switch (PosConfig.PosInstance.PrintSetup.PrintType)
            {
                case PrintMode.窗口打印:
                    // Only this route sees the detail and bottom lists and PayPrint_len. The LPT,
                    // COM and driver routes below print NewprintLstTop alone.
                    DrivePrint dp = new DrivePrint(printerName, NewprintLstTop, NewprintLstDetail, NewprintLstBottom, PayPrint_len);
                    dp.Print();
                    // Success is reported once DrivePrint.Print returns. This overload has no
                    // outer try, so an exception thrown there reaches the caller.
                    result = true;
                    break;
                case PrintMode.LPT打印:
                    // Opened, written and closed inside this case, and the finally block closes it
                    // even when Open failed or a write threw.
                    LptCom com = new LptCom();
                    printerName = PosConfig.PosInstance.PrintSetup.LptPost;
                    try
                    {
                        // Page width in characters, used by the centring pad below.
                        int pWidth = PosConfig.PosInstance.PrintStyle.PageWidth;
                        // If Open returns false, nothing is written, result stays false and errMsg
                        // keeps whatever the caller passed in.
                        if (com.Open(printerName))
                        {
                            // When the configured LPT name contains this model string, each
                            // printed line gets a three-byte prefix and is centred with a divisor
                            // of 6. Every other printer gets no prefix and a divisor of 4.
                            if (PosConfig.PosInstance.PrintSetup.LptPostName.Contains("RP-POS58NS-P"))
                            {
                                string printText = string.Empty;
                                foreach (NewPrintText ent in NewprintLstTop)
                                {
                                    // On this model, lines with IsPrint false are skipped; the
                                    // other branch prints every line.
                                    if (ent.IsPrint == true)
                                    {
                                        // result is overwritten by each Write, so after the loop
                                        // it holds only the outcome of the last text write.
                                        result = com.Write((char)0x1B + "");
                                        result = com.Write((char)0x21 + "");
                                        result = com.Write((char)0x21 + "");
                                        // X == -1 marks a centred line.
                                        if (ent.X == -1)
                                        {
                                            // PadLeft takes a total width, not a count of spaces.
                                            // With pWidth 48 and a 6-character line, (48-6)/6 = 7
                                            // gives one leading space, and a line of 7 or more
                                            // characters gets none. A line at least 6 characters
                                            // longer than pWidth gives a negative width, PadLeft
                                            // throws, and the catch reports the open-failure
                                            // message.
                                            printText = ent.text.PadLeft((pWidth - ent.text.Length) / 6, ' ');
                                            result = com.Write(printText);
                                        }
                                        else
                                        {
                                            printText = ent.text;
                                            result = com.Write(printText);
                                        }
                                    }
                                }
                            }
                            else
                            {
                                string printText = string.Empty;
                                foreach (NewPrintText ent in NewprintLstTop)
                                {
                                    // Same centring with a divisor of 4. For pWidth 32, a
                                    // 2-character line gets (32-2)/4 = 7, so five spaces, while a
                                    // 10-character line gets 5, which is shorter than the line, so
                                    // nothing is added.
                                    if (ent.X == -1)
                                        printText = ent.text.PadLeft((pWidth - ent.text.Length) / 4, ' ');
                                    else
                                        printText = ent.text;
                                    // Lines are written as they stand, with no separator added
                                    // here.
                                    result = com.Write(printText);
                                }
                            }

                            // CutPaperCmd is a comma-separated list of numbers, each turned into
                            // one character. For example, "10,20" becomes two characters with
                            // codes 10 and 20, sent as one string after all lines.
                            if (!string.IsNullOrWhiteSpace(PosConfig.PosInstance.PrintSetup.CutPaperCmd))
                            {
                                string printCmd = string.Empty;
                                string[] arrStr = PosConfig.PosInstance.PrintSetup.CutPaperCmd.Split(',');
                                foreach (string s in arrStr)
                                {
                                    // Builds the command one character per comma-separated part,
                                    // through ToIntEx and a char cast.
                                    printCmd += (char)s.ToIntEx();
                                }
                                // The return value is dropped, so result still reflects the last
                                // text write.
                                com.Write(printCmd);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Any exception while opening or writing, including one from PadLeft, is
                        // logged and reported with the fixed open-failure message.
                        Log.WriteLog(typeof(Printer), ex);
                        errMsg = "打开打印机失败！";
                        result = false;
                    }
                    finally
                    {
                        // Runs whether Open succeeded or not.
                        com.Close();
                    }
                    break;
                case PrintMode.COM打印:
                    // Opens PrinterName at 9600 baud, no parity, 8 data bits and one stop bit.
                    SyncSerialPort ssp = new SyncSerialPort(printerName, 9600, Parity.None, 8, StopBits.One);
                    // If the port will not open, the case ends with result false and errMsg
                    // untouched.
                    if (ssp.Open(false))
                    {
                        // When BigTItileCmd is set, its characters go in front of each line in the
                        // same Send, and only lines with IsPrint true are sent. Otherwise every
                        // line goes out unchanged.
                        if (!string.IsNullOrWhiteSpace(PosConfig.PosInstance.PrintSetup.BigTItileCmd))
                        {
                            if (!string.IsNullOrWhiteSpace(PosConfig.PosInstance.PrintSetup.BigTItileCmd))
                            {
                                string printCmd = string.Empty;
                                // Decoded the same way as CutPaperCmd, one character per
                                // comma-separated number.
                                string[] arrStr = PosConfig.PosInstance.PrintSetup.BigTItileCmd.Split(',');
                                foreach (string s in arrStr)
                                {
                                    printCmd += (char)s.ToIntEx();
                                }
                                foreach (NewPrintText entpt in NewprintLstTop)
                                {
                                    if (entpt.IsPrint)
                                        ssp.Send(printCmd + entpt.text);
                                }
                            }
                        }
                        else
                        {
                            // Without a title command, IsPrint is not consulted.
                            foreach (NewPrintText entpt in NewprintLstTop)
                            {

                                ssp.Send(entpt.text);
                            }
                        }

                        // The cut command is sent last, after every line, and only when
                        // configured.
                        if (!string.IsNullOrWhiteSpace(PosConfig.PosInstance.PrintSetup.CutPaperCmd))
                        {
                            string printCmd = string.Empty;
                            string[] arrStr = PosConfig.PosInstance.PrintSetup.CutPaperCmd.Split(',');
                            foreach (string s in arrStr)
                            {
                                printCmd += (char)s.ToIntEx();
                            }
                            ssp.Send(printCmd);
                        }

                        // Success is reported after closing, and the results of Send are not
                        // checked.
                        ssp.Close(false);
                        result = true;
                    }
                    break;
                case PrintMode.驱动打印机:
                    // PrinterMold picks the vendor library by exact name. A value matching none of
                    // the three cases leaves result false with no errMsg.
                    switch (PosConfig.PosInstance.PrintSetup.PrinterMold)
                    {
                        case "寺岗5800":
                            // Joins the string forms of the list elements with newlines into one
                            // job.
                            string printStrip = string.Join("\n", NewprintLstTop);
                            // Only this call's outcome becomes the result.
                            result = EBShiGang.Print(printStrip, false);
                            // Sends PrintLine extra blank-line jobs and ignores their results. A
                            // count of zero or less adds none.
                            for (int i = 0; i < PosConfig.PosInstance.PrintSetup.PrintLine; i++)
                                EBShiGang.Print("   \n", false);
                            break;
                        case "FreshWay-T":
                            int isSuccess;
                            isSuccess = EBFreshWay.OpenPrinter();
                            // Every library call in this branch must return 240 to continue. Any
                            // other value returns false at once, skipping the remaining calls
                            // except closing a printer that is still open.
                            if (isSuccess == 240)
                            {
                                foreach (NewPrintText nro in NewprintLstTop)
                                {
                                    // Text is converted with Encoding.Default before it reaches
                                    // the library. Centred lines pass 32 and other lines pass 25,
                                    // with 58 on both.
                                    if (nro.X == -1)
                                        isSuccess = EBFreshWay.PrintTextByPaperWidth(System.Text.Encoding.Default.GetBytes(nro.text), 32, 58);
                                    else
                                        isSuccess = EBFreshWay.PrintTextByPaperWidth(System.Text.Encoding.Default.GetBytes(nro.text), 25, 58);
                                    if (isSuccess != 240)
                                        break;
                                }
                                // The loop stops at the first failed line, whose status is
                                // checked here. An empty list leaves the status from
                                // OpenPrinter.
                                if (isSuccess != 240)
                                {
                                    EBFreshWay.ClosePrinterEx();
                                    return result = false;
                                }

                                // Runs after all lines are queued and while the printer is still
                                // open, so a failure here still closes it.
                                isSuccess = EBFreshWay.BeginPrint(0);
                                if (isSuccess != 240)
                                {
                                    EBFreshWay.ClosePrinterEx();
                                    return result = false;
                                }
                                // The close comes before BeginPrint(4) and BeginPrint(8), so a
                                // failure in either of those returns false without another close.
                                isSuccess = EBFreshWay.ClosePrinterEx();
                                if (isSuccess != 240)
                                    return result = false;

                                isSuccess = EBFreshWay.BeginPrint(4);
                                if (isSuccess != 240)
                                    return result = false;

                                isSuccess = EBFreshWay.BeginPrint(8);
                                if (isSuccess != 240)
                                    return result = false;

                                // Reached only when the open, every line, and all four calls after
                                // the loop returned 240.
                                result = true;
                            }
                            else
                                return result = false;
                            break;
                        case "ACS-S313":
                            foreach (NewPrintText nro in NewprintLstTop)
                            {
                                // Centred lines pass 31 and others pass 0. BeginPrint runs once
                                // after all lines are queued, and neither call's result is
                                // checked.
                                if (nro.X == -1)
                                    EBYingTai.PrintText(nro.text, 31);
                                else
                                    EBYingTai.PrintText(nro.text, 0);
                            }
                            EBYingTai.BeginPrint();
                            // Success is reported whatever the library returned, and an empty list
                            // still calls BeginPrint.
                            result = true;
                            break;
                    }
                    break;
                case PrintMode.无打印机:
                    // Leaves result false. Apart from the LPT catch, this is the only place this
                    // overload sets errMsg.
                    errMsg = "没有设置打印机！";
                    break;
            }
            return result;
        }
        //重载
        /// <summary>
        /// 打印
        /// </summary>
        public static bool Print(List<NewPrintText> printLst, ref string errMsg)
        {
            // Same routing as the first overload but for one list. Here the whole switch sits in a
            // try, so an exception from any route is logged and its message is returned in errMsg.
            bool result = false;
            string printerName = PosConfig.PosInstance.PrintSetup.PrinterName;
            try
            {
                switch (PosConfig.PosInstance.PrintSetup.PrintType)
                {
                    case PrintMode.窗口打印:
                        // DrivePrint gets only the printer name and the list.
                        DrivePrint dp = new DrivePrint(printerName, printLst);
                        dp.Print();
                        result = true;
                        break;
                    case PrintMode.LPT打印:
                        LptCom com = new LptCom();
                        printerName = PosConfig.PosInstance.PrintSetup.LptPost;
                        try
                        {
                            // The LPT handling matches the first overload: a prefix and a divisor
                            // of 6 for the matching model, a divisor of 4 otherwise, and the cut
                            // command last.
                            int pWidth = PosConfig.PosInstance.PrintStyle.PageWidth;
                            if (com.Open(printerName))
                            {
                                if (PosConfig.PosInstance.PrintSetup.LptPostName.Contains("RP-POS58NS-P"))
                                {
                                    string printText = string.Empty;
                                    foreach (NewPrintText ent in printLst)
                                    {
                                        // Lines with IsPrint false are skipped on this model only.
                                        if (ent.IsPrint == true)
                                        {
                                            result = com.Write((char)0x1B + "");
                                            result = com.Write((char)0x21 + "");
                                            result = com.Write((char)0x21 + "");
                                            if (ent.X == -1)
                                            {
                                                // For example, pWidth 48 and a 10-character line
                                                // give (48-10)/6 = 6, which is under the line
                                                // length, so no spaces are added; a 4-character line
                                                // gets (48-4)/6 = 7, so three spaces.
                                                printText = ent.text.PadLeft((pWidth - ent.text.Length) / 6, ' ');
                                                result = com.Write(printText);
                                            }
                                            else
                                            {
                                                printText = ent.text;
                                                result = com.Write(printText);
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    string printText = string.Empty;
                                    foreach (NewPrintText ent in printLst)
                                    {
                                        // pWidth 40 and a 4-character line give (40-4)/4 = 9, so
                                        // five spaces; a 12-character line gives 7 and stays
                                        // unpadded.
                                        if (ent.X == -1)
                                            printText = ent.text.PadLeft((pWidth - ent.text.Length) / 4, ' ');
                                        else
                                            printText = ent.text;
                                        result = com.Write(printText);
                                    }
                                }

                                if (!string.IsNullOrWhiteSpace(PosConfig.PosInstance.PrintSetup.CutPaperCmd))
                                {
                                    string printCmd = string.Empty;
                                    string[] arrStr = PosConfig.PosInstance.PrintSetup.CutPaperCmd.Split(',');
                                    foreach (string s in arrStr)
                                    {
                                        printCmd += (char)s.ToIntEx();
                                    }
                                    // Written after all lines, and its result is dropped.
                                    com.Write(printCmd);
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            // This inner catch handles LPT failures first, so they get the fixed
                            // open-failure message rather than the exception text the outer catch
                            // would set.
                            Log.WriteLog(typeof(Printer), ex);
                            errMsg = "打开打印机失败！";
                            result = false;
                        }
                        finally
                        {
                            com.Close();
                        }
                        break;
                    case PrintMode.COM打印:
                        // Uses the same serial settings as the first overload.
                        SyncSerialPort ssp = new SyncSerialPort(printerName, 9600, Parity.None, 8, StopBits.One);
                        if (ssp.Open(false))
                        {
                            // With a title command, only IsPrint lines are sent, each in one Send
                            // behind the decoded prefix.
                            if (!string.IsNullOrWhiteSpace(PosConfig.PosInstance.PrintSetup.BigTItileCmd))
                            {
                                if (!string.IsNullOrWhiteSpace(PosConfig.PosInstance.PrintSetup.BigTItileCmd))
                                {
                                    string printCmd = string.Empty;
                                    string[] arrStr = PosConfig.PosInstance.PrintSetup.BigTItileCmd.Split(',');
                                    foreach (string s in arrStr)
                                    {
                                        printCmd += (char)s.ToIntEx();
                                    }
                                    foreach (NewPrintText entpt in printLst)
                                    {
                                        if (entpt.IsPrint)
                                            ssp.Send(printCmd + entpt.text);
                                    }
                                }
                            }
                            else
                            {
                                // Every line goes out unchanged, and IsPrint is ignored.
                                foreach(NewPrintText entpt in printLst)
                                {
                                   
                                    ssp.Send(entpt.text);
                                }
                            }

                            if (!string.IsNullOrWhiteSpace(PosConfig.PosInstance.PrintSetup.CutPaperCmd))
                            {
                                string printCmd = string.Empty;
                                string[] arrStr = PosConfig.PosInstance.PrintSetup.CutPaperCmd.Split(',');
                                foreach (string s in arrStr)
                                {
                                    printCmd += (char)s.ToIntEx();
                                }
                                ssp.Send(printCmd);
                            }

                            // result becomes true once the port is closed, whatever Send returned.
                            ssp.Close(false);
                            result = true;
                        }
                        break;
                    case PrintMode.驱动打印机:
                        switch (PosConfig.PosInstance.PrintSetup.PrinterMold)
                        {
                            case "寺岗5800":
                                // Each element's string form, separated by newlines.
                                string printStrip = string.Join("\n", printLst);
                                result = EBShiGang.Print(printStrip, false);
                                for (int i = 0; i < PosConfig.PosInstance.PrintSetup.PrintLine; i++)
                                    EBShiGang.Print("   \n", false);
                                break;
                            case "FreshWay-T":
                                int isSuccess;
                                // Same FreshWay sequence as the first overload: any status other
                                // than 240 returns false, with a close only before ClosePrinterEx
                                // has run.
                                isSuccess = EBFreshWay.OpenPrinter();
                                if (isSuccess == 240)
                                {
                                    foreach (NewPrintText nro in printLst)
                                    {
                                        if (nro.X == -1)
                                            isSuccess = EBFreshWay.PrintTextByPaperWidth(System.Text.Encoding.Default.GetBytes(nro.text), 32, 58);
                                        else
                                            isSuccess = EBFreshWay.PrintTextByPaperWidth(System.Text.Encoding.Default.GetBytes(nro.text), 25, 58);
                                        if (isSuccess != 240)
                                            break;
                                    }
                                    // An empty list leaves isSuccess at OpenPrinter's 240, so
                                    // printing goes on.
                                    if (isSuccess != 240)
                                    {
                                        EBFreshWay.ClosePrinterEx();
                                        return result = false;
                                    }

                                    isSuccess = EBFreshWay.BeginPrint(0);
                                    if (isSuccess != 240)
                                    {
                                        EBFreshWay.ClosePrinterEx();
                                        return result = false;
                                    }
                                    isSuccess = EBFreshWay.ClosePrinterEx();
                                    if (isSuccess != 240)
                                        return result = false;

                                    isSuccess = EBFreshWay.BeginPrint(4);
                                    if (isSuccess != 240)
                                        return result = false;

                                    isSuccess = EBFreshWay.BeginPrint(8);
                                    if (isSuccess != 240)
                                        return result = false;

                                    result = true;
                                }
                                else
                                    return result = false;
                                break;
                            case "ACS-S313":
                                foreach (NewPrintText nro in printLst)
                                {
                                    // 31 for centred lines, 0 otherwise; the statuses are not
                                    // read.
                                    if (nro.X == -1)
                                        EBYingTai.PrintText(nro.text, 31);
                                    else
                                        EBYingTai.PrintText(nro.text, 0);
                                }
                                EBYingTai.BeginPrint();
                                result = true;
                                break;
                        }
                        break;
                    case PrintMode.无打印机:
                        // Leaves result false.
                        errMsg = "没有设置打印机！";
                        break;
                }
            }
            catch(Exception ex)
            {
                // Catches what the inner LPT catch does not, such as exceptions from DrivePrint,
                // the serial port or a vendor library. result keeps whatever value it had when the
                // exception was thrown.
                Log.WriteLog(typeof(Printer), ex);
                // errMsg gets the raw exception message, unlike the fixed text set by the LPT
                // catch.
                errMsg = ex.Message;
            }
            return result;
        }
        //重载   
        /// <summary>
        /// 打印
        /// </summary>
        public static bool Print(List<PrintText> printLst, Image img, ref string errMsg, List<NewPrintText> newprinlist = null, List<NewPrintTmplate> list = null, List<NewPrintText> listTop = null, int PrintWidth = 0, MILELOR.Food.Model.PrintModel.PayPrintModel payParam = null, bool isPayPrint = false, int showDetailColNum = 4, bool isNewLineDetailCol = false)
        {
            // PrintText lines use isCenter and isBig where the other overloads use X and IsPrint.
            // Most optional arguments reach the printer only through DrivePrint, while PrintWidth
            // only overrides the LPT page width.
            bool result = false;
            string printerName = PosConfig.PosInstance.PrintSetup.PrinterName;
            switch (PosConfig.PosInstance.PrintSetup.PrintType)
            {
                case PrintMode.窗口打印:
                    // A null newprinlist picks the DrivePrint that prints printLst with the image.
                    // Otherwise newprinlist is printed with the template, top-list and pay
                    // settings, and printLst is not passed.
                    if (newprinlist == null)
                    {
                        // The cut command is passed to DrivePrint as the raw configured string.
                        DrivePrint dp = new DrivePrint(printerName, printLst, img, PosConfig.PosInstance.PrintSetup.CutPaperCmd);
                        dp.Print();
                    }
                    else
                    {
                        DrivePrint dp = new DrivePrint(printerName, newprinlist, img, PosConfig.PosInstance.PrintSetup.CutPaperCmd, list, listTop, payParam, isPayPrint, showDetailColNum, isNewLineDetailCol);
                        dp.Print();
                    }
                    // Set once Print returns. Because this overload has no outer try, an exception
                    // from DrivePrint reaches the caller.
                    result = true;
                    break;
                case PrintMode.LPT打印:
                    LptCom com = new LptCom();
                    printerName = PosConfig.PosInstance.PrintSetup.LptPost;
                    try
                    {
                        // A PrintWidth of 0 or less falls back to the configured page width;
                        // PrintWidth 42, for example, centres against 42 instead.
                        int pWidth = PrintWidth > 0 ? PrintWidth : PosConfig.PosInstance.PrintStyle.PageWidth;
                        if (com.Open(printerName))
                        {
                            if (PosConfig.PosInstance.PrintSetup.LptPostName.Contains("RP-POS58NS-P"))
                            {
                                string printText = string.Empty;
                                foreach (PrintText ent in printLst)
                                {
                                    // On the matching model, only isBig lines get the three-byte
                                    // prefix. After their text comes a second three-byte sequence
                                    // whose last byte is 0x01 rather than 0x21. No line is skipped
                                    // here.
                                    if (ent.isBig)
                                    {
                                        result = com.Write((char)0x1B + "");
                                        result = com.Write((char)0x21 + "");
                                        result = com.Write((char)0x21 + "");
                                    }
                                    if (ent.isCenter)
                                    {
                                        // Same divisor-6 centring, chosen by isCenter instead of
                                        // X.
                                        printText = ent.text.PadLeft((pWidth - ent.text.Length) / 6, ' ');
                                        result = com.Write(printText);
                                    }
                                    else
                                    {
                                        printText = ent.text;
                                        result = com.Write(printText);
                                    }
                                    if (ent.isBig)
                                    {
                                        result = com.Write((char)0x1B + "");
                                        result = com.Write((char)0x21 + "");
                                        result = com.Write((char)0x01 + "");
                                    }
                                }
                            }
                            else
                            {
                                string printText = string.Empty;
                                foreach (PrintText ent in printLst)
                                {
                                    // isCenter lines use the divisor of 4. For example, pWidth 42
                                    // and a 6-character line give (42-6)/4 = 9, so three spaces.
                                    if (ent.isCenter)
                                        printText = ent.text.PadLeft((pWidth - ent.text.Length) / 4, ' ');
                                    else
                                        printText = ent.text;
                                    result = com.Write(printText);
                                }
                            }

                            // The cut command is decoded and sent after the text, as in the other
                            // overloads.
                            if (!string.IsNullOrWhiteSpace(PosConfig.PosInstance.PrintSetup.CutPaperCmd))
                            {
                                string printCmd = string.Empty;
                                string[] arrStr = PosConfig.PosInstance.PrintSetup.CutPaperCmd.Split(',');
                                foreach (string s in arrStr)
                                {
                                    printCmd += (char)s.ToIntEx();
                                }
                                com.Write(printCmd);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        Log.WriteLog(typeof(Printer), ex);
                        errMsg = "打开打印机失败！";
                        result = false;
                    }
                    finally
                    {
                        com.Close();
                    }
                    break;
                case PrintMode.COM打印:
                    SyncSerialPort ssp = new SyncSerialPort(printerName, 9600, Parity.None, 8, StopBits.One);
                    if (ssp.Open(false))
                    {
                        // With a title command set, isBig lines are sent with it in front and
                        // other lines are sent plain, so every line is printed.
                        if (!string.IsNullOrWhiteSpace(PosConfig.PosInstance.PrintSetup.BigTItileCmd))
                        {
                            if (!string.IsNullOrWhiteSpace(PosConfig.PosInstance.PrintSetup.BigTItileCmd))
                            {
                                string printCmd = string.Empty;
                                string[] arrStr = PosConfig.PosInstance.PrintSetup.BigTItileCmd.Split(',');
                                foreach (string s in arrStr)
                                {
                                    printCmd += (char)s.ToIntEx();
                                }
                                foreach (PrintText ent in printLst)
                                {
                                    if (ent.isBig)
                                        ssp.Send(printCmd + ent.text);
                                    else
                                        ssp.Send(ent.text);
                                }
                            }
                        }
                        else
                        {
                            // Without a title command, every line is sent unchanged.
                            foreach (PrintText ent in printLst)
                            {

                                ssp.Send(ent.text);
                            }
                        }

                        if (!string.IsNullOrWhiteSpace(PosConfig.PosInstance.PrintSetup.CutPaperCmd))
                        {
                            string printCmd = string.Empty;
                            string[] arrStr = PosConfig.PosInstance.PrintSetup.CutPaperCmd.Split(',');
                            foreach (string s in arrStr)
                            {
                                printCmd += (char)s.ToIntEx();
                            }
                            ssp.Send(printCmd);
                        }

                        // result becomes true after closing, whatever Send returned.
                        ssp.Close(false);
                        result = true;
                    }
                    break;
                case PrintMode.驱动打印机:
                    switch (PosConfig.PosInstance.PrintSetup.PrinterMold)
                    {
                        case "寺岗5800":
                            // The PrintText items are joined by their string forms.
                            string printStrip = string.Join("\n", printLst);
                            result = EBShiGang.Print(printStrip, false);
                            for (int i = 0; i < PosConfig.PosInstance.PrintSetup.PrintLine; i++)
                                EBShiGang.Print("   \n", false);

                            break;
                        case "FreshWay-T":
                            // The open, line, BeginPrint and close sequence matches the other
                            // overloads, with every status compared against 240.
                            int isSuccess = EBFreshWay.OpenPrinter();
                            if (isSuccess == 240)
                            {

                                // The loop stops at the first failed line, as in the other versions.
                                foreach (PrintText pt in printLst)
                                {
                                    // isCenter chooses 32 over 25 here.
                                    if (pt.isCenter)
                                        isSuccess = EBFreshWay.PrintTextByPaperWidth(System.Text.Encoding.Default.GetBytes(pt.text), 32, 58);
                                    else
                                        isSuccess = EBFreshWay.PrintTextByPaperWidth(System.Text.Encoding.Default.GetBytes(pt.text), 25, 58);
                                    if (isSuccess != 240)
                                        break;
                                }
                                // An empty list leaves isSuccess at OpenPrinter's 240.
                                if (isSuccess != 240)
                                {
                                    EBFreshWay.ClosePrinterEx();
                                    return result = false;
                                }

                                isSuccess = EBFreshWay.BeginPrint(0);
                                if (isSuccess != 240)
                                {
                                    EBFreshWay.ClosePrinterEx();
                                    return result = false;
                                }
                                isSuccess = EBFreshWay.ClosePrinterEx();
                                if (isSuccess != 240)
                                    return result = false;


                                isSuccess = EBFreshWay.BeginPrint(4);
                                if (isSuccess != 240)
                                    return result = false;

                                isSuccess = EBFreshWay.BeginPrint(8);
                                if (isSuccess != 240)
                                    return result = false;

                                result = true;
                            }
                            else
                                return result = false;
                            break;
                        case "ACS-S313":
                            foreach (PrintText pt in printLst)
                            {
                                // isCenter chooses 31 over 0, and the statuses are not read.
                                if (pt.isCenter)
                                    EBYingTai.PrintText(pt.text, 31);
                                else
                                    EBYingTai.PrintText(pt.text, 0);
                            }
                            EBYingTai.BeginPrint();
                            // Reported as success whatever the library returned.
                            result = true;
                            break;
                    }
                    break;
                case PrintMode.无打印机:
                    // Leaves result false.
                    errMsg = "没有设置打印机！";
                    break;
            }
            return result;

        }
        #endregion
    }
}
