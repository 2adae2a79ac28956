/*
 * Sends receipt text to a printer by one of three routes picked from configuration: a driver-based
 * print object, a port opened through LptCom, or a parallel-mode path that dispatches on the
 * configured model string to native wrappers or a SyncSerialPort. All settings are read from the
 * shared SysPara.Instance, so that configuration must be loaded before any Print call. These
 * settings include the printer name, mode, page width, feed-line count, and title and cut command
 * strings. The PrintDelFetchSale overload hands the job to NewDrivePrinter, and the PrintParam
 * overload forwards to the string overload. PrintTest sends plain text through a native
 * cookprn.dll entry point.
 */
using MILELOR.Cloud.POS.Model;
using MILELOR.Utility;
using System;
using System.Data;
using System.Linq;
using System.Text;
using System.Runtime.InteropServices;   //调用非托管API使用函数DLL的函数
using System.IO.Ports;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace MILELOR.Cloud.POS.Device
{
    public class Printer
    {

        /// <summary>
        /// Native entry point in cookprn.dll; both strings are marshalled as ANSI, and PrintTest
        /// treats a positive return value as success.
        /// </summary>
        [DllImportAttribute("cookprn.dll", EntryPoint = "cookprint", CharSet = CharSet.Ansi)]
        public static extern long cookprint(string PrinterName, string sText);

        [DllImportAttribute("cookprn.dll", EntryPoint = "cookprintcomm", CharSet = CharSet.Ansi)]
        public static extern long cookprintcomm(string PrinterName, string sText);

        /// <summary>
        /// 调用中心促猜操作新打印方式
        /// </summary>
        public static bool Print(PrintDelFetchSale param, ref string errMsg)
        {
            // result stays false unless the chosen branch sets it; any exception is logged and its
            // message is passed back through errMsg, so callers get false rather than an
            // exception.
            bool result = false;

            try
            {
                switch (param.printType)
                {
                    case PrintMode.DrivePost:
                        // For DrivePost the whole job is delegated to NewDrivePrinter, and its
                        // errMsg and result fields are read only after Print returns, so they
                        // carry that call's outcome.
                        var currModel = new MILELOR.Cloud.POS.Device.NewDrivePrinter(param);
                        currModel.Print();
                        errMsg = currModel.errMsg;
                        result = currModel.result;
                        break;
                    case PrintMode.SerPost:
                        {
                            result = true;
                        }
                        break;
                    case PrintMode.ParallelPost:
                        {
                            result = true;
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                errMsg = ex.Message;
                Log.WriteLog(typeof(Printer), ex);
            }

            return result;
        }

        /// <summary>
        /// 小票打印: the title, body and image of param, printed as Print(title, text, image) does.
        /// </summary>
        public static bool Print(PrintParam param, ref string errMsg)
        {
            return Print(param.title, param.text, param.image, ref errMsg);
        }

        #region 小票调用设备打印(旧的方式)

        /// <summary>
        /// Prints the title and body, then an optional img, an optional configured logo image and
        /// optional code images, routed by the configured print mode; isDeal true suppresses the
        /// logo image, and errMsg is written only on the LptCom path when an exception is caught.
        /// </summary>
        public static bool Print(string sTitle, string sText, System.Drawing.Image img, ref string errMsg, bool isDeal = false, System.Drawing.Image isPrintBarCode = null, System.Drawing.Image isPrintQrCode = null)
        {
            bool result = false;
            // Conversion happens before routing, so every mode below receives the converted title
            // and body.
            if (SysPara.Instance.setupPrintPageSet.IsTraditional)
            {
                sTitle = Utils.ToTraditionalChinese(sTitle);
                sText = Utils.ToTraditionalChinese(sText);
            }
            Image imgTradit = null;
            // The logo loads only when image printing is on, a path is set and isDeal is false;
            // Path.Combine returns PrintImgUrl unchanged if it is absolute, otherwise resolves it
            // against the startup folder, and Image.FromFile throws if the file is missing, which
            // nothing here catches.
            if (SysPara.Instance.setupPrintPageSet.IsPrintImage && !string.IsNullOrEmpty(SysPara.Instance.setupPrintPageSet.PrintImgUrl) && isDeal == false)
            {
                string _xpath = Application.StartupPath;
                string _spath = Path.Combine(_xpath, SysPara.Instance.setupPrintPageSet.PrintImgUrl);
                imgTradit = Image.FromFile(_spath);
            }
            // Printer name, mode and cut command are copied to locals so the redirect below can
            // replace the first two for this call only.
            string printerName = SysPara.Instance.setupPrintSet.PrinterName;
            var printMode = SysPara.Instance.setupPrintSet.PrintType;
            string cutPaperCmdToIntString = SysPara.Instance.setupPrintPageSet.CutPaperCmd;

            // When _isNormalPrint is false, a title containing 交班单 goes to TDPrintName and is
            // forced through DrivePost whatever the configured mode is.
            if (SysPara.Instance.setupPrintSet._isNormalPrint == false && sTitle.Contains("交班单"))
            {
                printerName = SysPara.Instance.setupPrintSet.TDPrintName;
                printMode = PrintMode.DrivePost;
            }
            switch (printMode)
            {
                case PrintMode.DrivePost:
                    {
                        // The cut command string and logo image are handed to DrivePrint; result
                        // becomes true once Print returns, and an exception from it reaches the
                        // caller because this method has no catch.
                        var drivePrint = new DrivePrint(printerName, sTitle, sText, img, cutPaperCmdToIntString, imgTradit, isPrintBarCode, isPrintQrCode);
                        drivePrint.Print();
                        result = true;
                    }
                    break;
                case PrintMode.SerPost:
                    {
                        // com is closed in finally whether or not Open succeeded; if Open returns
                        // false nothing is written and result stays false.
                        var com = new LptCom();
                        try
                        {
                            if (com.Open(printerName))
                            {
                                // The trailing newline is trimmed first so Split yields no empty
                                // last line; each line gets its newline back before it is padded.
                                string[] stitles = sTitle.TrimEnd('\n').Split('\n');
                                for (int i = 0; i < stitles.Length; i++)
                                {
                                    string message = stitles[i] + "\n";
                                    // Models whose name contains RP-POS58NS-P use a pad divisor of
                                    // 4 and get three control characters written before the first
                                    // title line and three after the last, so those bytes bracket
                                    // the whole title rather than each line.
                                    if (SysPara.Instance.setupPrintSet.PrinterMold.Contains("RP-POS58NS-P"))
                                    {
                                        // PadLeft sets the total width, not the count of added
                                        // spaces: PageWidth 48 and "Sale\n" (length 5) give
                                        // (48-5)/4 = 10, so five spaces are added; a negative
                                        // width makes PadLeft throw.
                                        message = message.PadLeft((SysPara.Instance.setupPrintPageSet.PageWidth - message.Length) / 4, ' ');
                                        if (i == 0)
                                        {
                                            result = com.Write(System.Convert.ToChar(0x1B).ToStringEx(false));
                                            result = com.Write(System.Convert.ToChar(0x21).ToStringEx(false));
                                            result = com.Write(System.Convert.ToChar(0x21).ToStringEx(false));
                                        }
                                        result = com.Write(message);
                                        if (i == stitles.Length - 1)
                                        {
                                            result = com.Write(System.Convert.ToChar(0x1B).ToStringEx(false));
                                            result = com.Write(System.Convert.ToChar(0x21).ToStringEx(false));
                                            result = com.Write(System.Convert.ToChar(0x01).ToStringEx(false));
                                        }
                                    }
                                    else
                                    {
                                        // Same rule with divisor 2: PageWidth 32 and a 6-character
                                        // line give (32-6)/2 = 13, a total width of 13, so seven
                                        // leading spaces.
                                        message = message.PadLeft((SysPara.Instance.setupPrintPageSet.PageWidth - message.Length) / 2, ' ');
                                        result = com.Write(message);
                                    }
                                }
                                // Each assigning Write or PrintImage call overwrites result, so
                                // its final value reflects the last of those calls, not all of
                                // them.
                                result = com.Write(sText);
                                // When img is given it is framed by a dash rule and a prompt above
                                // and a block of notes below, all sent as plain text around the
                                // image.
                                if (img != null)//打印红包二维码
                                {
                                    StringBuilder stringBuilder = new StringBuilder();
                                    // "-".PadLeft(32, '-') pads one dash to width 32, giving a run
                                    // of 32 dashes.
                                    stringBuilder.Append("-".PadLeft(32, '-') + "\n");
                                    stringBuilder.Append("请使用微信APP扫码并点击领取红包\n\n");

                                    result = com.Write(stringBuilder.ToStringEx(false));
                                    result = com.PrintImage(img);

                                    StringBuilder stringBuilder1 = new StringBuilder();
                                    stringBuilder1.Append("-".PadLeft(32, '-') + "\n");
                                    stringBuilder1.Append("注意事项：\n");
                                    stringBuilder1.Append("1、微信找零/充值二维码需要使用微信APP扫；\n");
                                    stringBuilder1.Append("2、微信找零/充值二维码信息72小时内没扫描领取将会失效；\n");
                                    stringBuilder1.Append("3、微信找零/充值小票不记名，找零/充值二维码自动绑定第一个扫描的微信号，其他微信号再次扫描无效；\n");
                                    stringBuilder1.Append("4、每个微信号单日可扫描找零/充值二维码次数为10次，超出限制当日无法再领取，扫描次数统计次日清零；\n");
                                    stringBuilder1.Append("5、若有疑问，请致电客服400-555-0100咨询。\n\n\n");
                                    stringBuilder1.Append("-".PadLeft(32, '-') + "\n");
                                    result = com.Write(stringBuilder1.ToStringEx(false));
                                }
                                // The logo image prints after the body and any img block but
                                // before the invoice QR code.
                                if (imgTradit != null)
                                {
                                    result = com.PrintImage(imgTradit);
                                }
                                // The invoice QR code gets a dash rule and a prompt line before
                                // its image.
                                if (isPrintQrCode != null)//打印电子发票二维码
                                {
                                    StringBuilder stringBuilder = new StringBuilder();
                                    stringBuilder.Append("-".PadLeft(32, '-') + "\n");
                                    stringBuilder.Append("请用微信扫一扫开具电子发票\n");
                                    result = com.Write(stringBuilder.ToStringEx(false));
                                    result = com.PrintImage(isPrintQrCode);
                                }
                                // Each feed is a single 0x0A byte; the count comes from PrintLine,
                                // and zero or negative values write none.
                                if (SysPara.Instance.setupPrintSet.PrintLine > 0)
                                {
                                    for (int i = 0; i < SysPara.Instance.setupPrintSet.PrintLine; i++)
                                    {
                                        com.Write(new byte[] { 0xA });
                                    }
                                }
                                // CutPaperCmd holds comma-separated decimal character codes, each
                                // turned into one char and sent together; for example "1,2,3"
                                // becomes a three-character string with codes 1, 2 and 3.
                                if (!string.IsNullOrWhiteSpace(SysPara.Instance.setupPrintPageSet.CutPaperCmd))
                                {
                                    string str = string.Empty;
                                    string[] strs = SysPara.Instance.setupPrintPageSet.CutPaperCmd.Split(',');
                                    foreach (string item in strs)
                                    {
                                        str += Convert.ToChar(item.ToIntEx()).ToStringEx(false);
                                    }
                                    com.Write(str);
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            // Any exception while opening or writing is logged and reported with a
                            // fixed message and false.
                            Log.WriteLog(typeof(Printer), ex);
                            errMsg = "打开打印机失败！";
                            result = false;
                        }
                        finally
                        {
                            com.Close();
                        }
                    }
                    break;
                case PrintMode.ParallelPost:
                    // The title lines are centered once here and sTitle is rebuilt with a newline
                    // after each line, so every model below gets the same title; PageWidth 32 and
                    // "Total" give width (32-5)/2 = 13, eight leading spaces.
                    string[] titles = sTitle.TrimEnd('\n').Split('\n');
                    sTitle = string.Empty;
                    for (int i = 0; i < titles.Length; i++)
                    {
                        sTitle += titles[i].PadLeft((SysPara.Instance.setupPrintPageSet.PageWidth - titles[i].Length) / 2, ' ') + "\n";
                    }
                    // The configured model string picks the driver; any name not listed falls to
                    // the default serial-port branch.
                    switch (SysPara.Instance.setupPrintSet.PrinterMold)
                    {
                        case "寺岗5800":
                            string sPrint = sTitle + sText;
                            // Carriage returns become newlines before title and body go out in one
                            // call; the extra feed lines follow as separate calls.
                            sPrint = sPrint.Replace("\r", "\n");
                            result = EBShiGang.Print(sPrint, false);
                            for (int i = 0; i < SysPara.Instance.setupPrintSet.PrintLine; i++)
                            {
                                EBShiGang.Print("   \n", false);
                            }
                            break;
                        case "FreshWay-T":
                            // Each status is compared with 240 and the first mismatch returns
                            // false at once, skipping later steps; the blank feed lines go out as
                            // a second job after the first print and close.
                            int iRs = EBFreshWay.OpenPrinter();
                            if (iRs != 240) { return result = false; } //打开端口                            
                            iRs = EBFreshWay.PrintTextByPaperWidth(Encoding.Default.GetBytes(sTitle),32,58); //32
                            if (iRs != 240) { return result = false; }
                            iRs = EBFreshWay.PrintTextByPaperWidth(Encoding.Default.GetBytes(sText),25,58);
                            if (iRs != 240) { return result = false; }
                            iRs = EBFreshWay.BeginPrint(0);   //打印
                            if (iRs != 240) { return result = false; }
                            iRs = EBFreshWay.ClosePrinterEx();
                            if (iRs != 240) { return result = false; }
                            for (int i = 0; i < SysPara.Instance.setupPrintSet.PrintLine; i++)
                            {
                                EBFreshWay.PrintTextByPaperWidth(Encoding.Default.GetBytes("   \n"), 25, 58);
                            }
                            iRs = EBFreshWay.BeginPrint(0);
                            if (iRs != 240) { return result = false; }
                            iRs = EBFreshWay.ClosePrinterEx();
                            if (iRs != 240) { return result = false; }
                            iRs = EBFreshWay.BeginPrint(4);   //切纸
                            if (iRs != 240) { return result = false; }
                            iRs = EBFreshWay.BeginPrint(8);  //开钱箱                                    
                            if (iRs != 240) { return result = false; }
                            result = true;
                            break;
                        case "ACS-S313":
                            // Title and body are passed with second arguments 31 and 0, no return
                            // values are checked, and only the second cash drawer call's return is
                            // logged.
                            EBYingTai.PrintText(sTitle, 31);
                            EBYingTai.PrintText(sText, 0);
                            EBYingTai.BeginPrint();
                            EBYingTai.OpenCashDrawerEx();
                            int ret=EBYingTai.OpenCashDrawerEx();
                            Log.WriteDebug(typeof(Printer), "开钱箱：" + ret);
                            break;
                        case "ACS-S系列":
                            // Feed lines are appended to the body as ".\n" lines so they go out in
                            // the same text call; the cut and cash drawer return values are only
                            // logged.
                            StringBuilder sb = new StringBuilder();
                            sb.Append(sText);
                            for (int i = 0; i < SysPara.Instance.setupPrintSet.PrintLine; i++)
                            {
                                sb.Append(".\n");
                            }
                            iRs = EBYingTaiNew.PrintText_stdcall(sTitle, 31);
                            iRs = EBYingTaiNew.PrintText_stdcall(sb.ToStringEx(false), 0);
                            iRs = EBYingTaiNew.BeginPrint_stdcall();
                            int row = EBYingTaiNew.CutPaper_stdcall(1);
                            int rett = EBYingTaiNew.OpenCashDrawerEx_stdcall();
                            Log.WriteDebug(typeof(Printer), "切纸:" + row.ToString() + "开钱箱：" + rett);
                            break;
                        case "AiBao-T8":
                            // The port is opened at 9600 baud, no parity, 8 data bits and one stop
                            // bit; if Open returns false nothing is sent.
                            SyncSerialPort sport = new SyncSerialPort(printerName, 9600, Parity.None, 8, StopBits.One);//端口 波特率 校验 数据位 停止位
                            if (sport.Open(false))
                            {
                                // BigTItileCmd uses the same comma-separated code format as
                                // CutPaperCmd and is prefixed to the title in the same send, so it
                                // applies only when configured.
                                if (!string.IsNullOrWhiteSpace(SysPara.Instance.setupPrintPageSet.BigTItileCmd))
                                {
                                    string str1 = string.Empty;
                                    string[] strs = SysPara.Instance.setupPrintPageSet.BigTItileCmd.Split(',');
                                    foreach (string item in strs)
                                    {
                                        str1 += Convert.ToChar(item.ToIntEx()).ToStringEx(false);
                                    }
                                    sport.AiBaoSend(str1 + sTitle);
                                }
                                else
                                {
                                    sport.AiBaoSend(sTitle);
                                }
                                sport.AiBaoSend(sText);
                                if (img != null)//打印红包二维码
                                {
                                    sport.Send(img);
                                }
                                if (imgTradit != null)
                                {
                                    sport.Send(imgTradit);
                                }

                                int row1 = SysPara.Instance.setupPrintSet.PrintLine;
                                string _s = string.Empty;
                                // The feed command is built from the fixed codes 27 and 100
                                // followed by PrintLine; PrintLine 4 gives three characters with
                                // codes 27, 100 and 4.
                                string[] strs1 = ("27,100," + row1).Split(',');
                                foreach (string item in strs1)
                                {
                                    _s += Convert.ToChar(item.ToIntEx()).ToStringEx(false);
                                }
                                sport.AiBaoSend(_s);
                                if (!string.IsNullOrWhiteSpace(SysPara.Instance.setupPrintPageSet.CutPaperCmd))
                                {
                                    string str = string.Empty;
                                    string[] strs = SysPara.Instance.setupPrintPageSet.CutPaperCmd.Split(',');
                                    foreach (string item in strs)
                                    {
                                        str += Convert.ToChar(item.ToIntEx()).ToStringEx(false);
                                    }
                                    sport.AiBaoSend(str);
                                }
                                sport.Close(false);
                            }
                            break;
                        case "PT58KM":
                            // The port number is taken from the configured name: "COM3" lowercases
                            // to "com3", loses "com" and parses as 3.
                            int iComNo = SysPara.Instance.setupPrintSet.PrinterName.ToLower().Replace("com", "").ToIntEx();
                            YanKePrint.OpenDevice(iComNo, 9600);
                            StringBuilder szCmd = new StringBuilder(sTitle);
                            StringBuilder szOp = new StringBuilder(sText);
                            YanKePrint.PrintStr(szCmd);
                            // The body is printed with font setting (2, 2, 0), and (1, 1, 0) is
                            // applied after it, before the feed lines.
                            YanKePrint.SetPrintFont(2, 2, 0);
                            YanKePrint.PrintStr(szOp);
                            YanKePrint.SetPrintFont(1, 1, 0);
                            int nFeedLine = SysPara.Instance.setupPrintSet.PrintLine;
                            YanKePrint.YkPrnAndFeedLine(nFeedLine);
                            YanKePrint.YkFeedPaper();
                            YanKePrint.CloseDevice();
                            break;
                        case "寺冈5800II":
                            // Same check-and-return pattern as the other 240-checked branch: a
                            // failed step returns false and leaves later steps unrun, and a second
                            // print-and-close carries the feed lines before the cut call.
                            int iRsSi = EBSiGangII.OpenPrinter();
                            if (iRsSi != 240) { return result = false; } //打开端口                            
                            iRsSi = EBSiGangII.PrintText(Encoding.Default.GetBytes(sTitle), 9);
                            if (iRsSi != 240) { return result = false; }
                            iRsSi = EBSiGangII.PrintText(Encoding.Default.GetBytes(sText), 9);
                            if (iRsSi != 240) { return result = false; }
                            iRsSi = EBSiGangII.BeginPrint();   //打印
                            if (iRsSi != 240) { return result = false; }
                            iRsSi = EBSiGangII.ClosePrinterEx();
                            if (iRsSi != 240) { return result = false; }
                            for (int i = 0; i < SysPara.Instance.setupPrintSet.PrintLine; i++)
                            {
                                EBSiGangII.PrintText(Encoding.Default.GetBytes("   \n"), 9);
                            }
                            iRsSi = EBSiGangII.BeginPrint();
                            if (iRsSi != 240) { return result = false; }
                            iRsSi = EBSiGangII.ClosePrinterEx();
                            if (iRsSi != 240) { return result = false; }
                            iRsSi = EBSiGangII.CutPaper();
                            if (iRsSi != 240) { return result = false; }
                            result = true;
                            break;
                        case "LONGFLY ACS-C6":
                            // Title and body use 36 and 26 as second arguments; no return values
                            // are checked, and only the cash drawer result is logged.
                            EBLongFly.PrintText(sTitle, 36);
                            EBLongFly.PrintText(sText, 26);
                            EBLongFly.BeginPrint();
                            EBLongFly.ClosePrinterEx();
                            int lret = EBLongFly.OpenCashDrawerEx();
                            Log.WriteDebug(typeof(Printer), "开钱箱：" + lret);
                            break;
                        default:
                            // Fallback for any other model, using the same 9600 8N1 setup, then
                            // sending title, body, img, invoice QR with its prompt, logo image,
                            // PrintLine feed lines and the optional cut command in that order
                            // before closing. The title carries the optional BigTItileCmd prefix.
                            SyncSerialPort sport1 = new SyncSerialPort(printerName, 9600, Parity.None, 8, StopBits.One);//端口 波特率 校验 数据位 停止位
                            if (sport1.Open(false))
                            {
                                if (!string.IsNullOrWhiteSpace(SysPara.Instance.setupPrintPageSet.BigTItileCmd))  //设置标题放大格式
                                {
                                    string str1 = string.Empty;
                                    string[] strs = SysPara.Instance.setupPrintPageSet.BigTItileCmd.Split(',');
                                    foreach (string item in strs)
                                    {
                                        str1 += Convert.ToChar(item.ToIntEx()).ToStringEx(false);
                                    }
                                    sport1.Send(str1 + sTitle);
                                }
                                else
                                {
                                    sport1.Send(sTitle);
                                }
                                sport1.Send(sText);
                                if (img != null)//打印红包二维码
                                {
                                    sport1.Send(img);
                                }
                                if (isPrintQrCode != null)//打印电子发票二维码
                                {
                                    sport1.Send("请用微信扫一扫开具电子发票\n");
                                    sport1.Send(isPrintQrCode);
                                }
                                if (imgTradit != null)
                                {
                                    sport1.Send(imgTradit);
                                }
                                if (SysPara.Instance.setupPrintSet.PrintLine > 0)
                                {
                                    for (int i = 0; i < SysPara.Instance.setupPrintSet.PrintLine; i++)
                                    {
                                        string sLine = ".\n";
                                        sport1.Send(sLine);
                                    }
                                }
                                if (!string.IsNullOrWhiteSpace(SysPara.Instance.setupPrintPageSet.CutPaperCmd))
                                {
                                    string str = string.Empty;
                                    string[] strs = SysPara.Instance.setupPrintPageSet.CutPaperCmd.Split(',');
                                    foreach (string item in strs)
                                    {
                                        str += Convert.ToChar(item.ToIntEx()).ToStringEx(false);
                                    }
                                    sport1.Send(str);
                                }
                                sport1.Close(false);
                            }
                            break;
                    }
                    break;
            }
            return result;
        }
        #endregion

        /// <summary>
        /// Test print through cookprint: only the configured printer name and sText are passed, and
        /// any positive return value counts as success.
        /// </summary>
        public static bool PrintTest(string sTitle, string sText, System.Drawing.Image img, ref string errMsg)
        {
            bool result = false;
            string printerName = SysPara.Instance.setupPrintSet.PrinterName;
            long rt = cookprint(printerName, sText);

            if (rt > 0)
            {
                result = true;
            }

            return result;
        }

    }
}
