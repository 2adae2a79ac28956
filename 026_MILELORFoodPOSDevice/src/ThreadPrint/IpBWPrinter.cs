/*
 * Turns order lines and a print template into lists of positioned text rows, then sends them to a
 * network receipt printer as raw command bytes over one TCP socket. PrintOut loads the template
 * and builds rows through GetPrintText, which calls GetPrintTag, GetPRowDetail, GetPRowInfo,
 * GetPRowYxj and GetPRowMethod. It packs the rows into one PrintObject per slip and passes each
 * copy to printCmd.Print; DoPrint writes a PrintObject with POS_S_TextOut, line feeds and a cut.
 * The socket is static and shared by all instances. The layout methods share instance fields such
 * as nOrgx, magnification, fontsize and running totals, so they run in sequence after PrintOut has
 * set them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;
using System.Data;
using System.Windows.Forms;
using System.Drawing.Printing;
using MILELOR.Food.Model.PrintModel;
using MILELOR.Food.Model;
using MILELOR.Utility;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace MILELOR.Food.POS.Device.ThreadPrint
{
    /// <summary>
    /// 网口打印机
    /// </summary>
    public class IpBWPrinter : IprintBase
    {
        private string PrintIP = string.Empty;
        #region 字段属性
        /// <summary>
        /// Model name handed to every printCmd call together with the device code "02": in IsConn,
        /// Close and the print loop of PrintOut.
        /// </summary>
        private string PrintModel = "智百威 ZBW325-L";
        private PrintDocument printdoc = new PrintDocument();
        /// <summary>
        /// Set by PrintOut before any layout runs. GetPRowDetail reads its printType to pick the
        /// bill layout or the kitchen layout, so layout before PrintOut throws a
        /// NullReferenceException, which the layout catch blocks log.
        /// </summary>
        public PosPrinter posPrinter;
        /// <summary>
        /// Slips built by the latest PrintOut call, one PrintObject per printed slip. PrintOut
        /// replaces the list at the start of each call, so slips from an earlier call are not sent
        /// again.
        /// </summary>
        private List<PrintObject> listPObj = new List<PrintObject>();
        PrintObject PrintItem = new PrintObject();
        /// <summary>
        /// The order lines of the current PrintOut call; PrintOut stores its argument here.
        /// </summary>
        public List<pos_printdetailParam> lstPrint;
        /// <summary>
        /// Wrapper used to open, close and print; every call in this class passes the device code
        /// "02" and PrintModel.
        /// </summary>
        private PrintCmd printCmd = new PrintCmd();
        /// <summary>
        /// Width in pixels that measured text widths are compared with in the measured branch of
        /// GetPRowMethod and in DrawStringCommon, to decide where a name must wrap.
        /// </summary>
        private float width = 0;
        /// <summary>
        /// Pixel cursor for rows built by the measured GetPRow overload. y grows by each row's
        /// measured height, and x is set to 0 or to a label's width before each group.
        /// </summary>
        private float x = 0.0f, y = 0.0f;
        /// <summary>
        /// Backing bitmap for g; in this class it serves only for measuring text through
        /// g.MeasureString.
        /// </summary>
        Bitmap bmp = new Bitmap(500, 1000);
        /// <summary>
        /// Created from bmp on the first PrintOut call and kept afterwards. GetXWidth, GetCharWidth
        /// and the measured layout paths call g.MeasureString, so they rely on PrintOut having run
        /// first.
        /// </summary>
        Graphics g;

        /// <summary>
        /// Store id passed to SelectPosMaster and GetQtyDou. PrintOut overwrites the static default
        /// with posPrinter.softId on every call.
        /// </summary>
        int softid = SysParam.softId;
        /// <summary>
        /// Order number of the current call, read from posPrinter.sheetNo. It drives the master
        /// lookup, the flow number and the lookup of the return operation.
        /// </summary>
        string sheet_no = "";
        string print_type = "";

        /// <summary>
        /// 流水号
        /// </summary>
        string flowid = "";
        /// <summary>
        /// 部门
        /// </summary>
        string sect = "";
        /// <summary>
        /// 收银员
        /// </summary>
        string server = "";
        /// <summary>
        /// 退菜工号
        /// </summary>
        string operid = "";
        /// <summary>
        /// 操作文本
        /// </summary>
        string opertxt = "";
        string sheet_type = "";
        /// <summary>
        /// Printed under the "operdate" tag. PrintOut sets it to the largest oper_date among the
        /// lines, or to the master's date when there are no lines, and a return-dish slip replaces
        /// it with the date of the return operation.
        /// </summary>
        string oper_date = "";
        /// <summary>
        /// 备注
        /// </summary>
        string pos_memo = "";
        /// <summary>
        /// 翻台
        /// </summary>
        string desk_no = "";

        /// <summary>
        /// 模板类型 58/76/80/82
        /// </summary>
        string temp_type = "58";
        /// <summary>
        /// 模板长度
        /// </summary>
        int temp_len = 32;
        /// <summary>
        /// 58打印纸每行宽度
        /// </summary>
        int AreaWidth = 384;
        /// <summary>
        /// 汉字宽度
        /// </summary>
        int chaWidth = 12;

        /// <summary>
        /// 58纸宽最大可打印32字符
        /// </summary>
        int printStrLen = 32;
        /// <summary>
        /// 每个字符打印宽度
        /// </summary>
        int printStrWidth = 12;
        /// <summary>
        /// 项目总数
        /// </summary>
        decimal totalNum = 0m;
        /// <summary>
        /// 项目总金额
        /// </summary>
        decimal totalPri = 0m;
        /// <summary>
        /// 总原价
        /// </summary>
        decimal totalOrg = 0m;
        /// <summary>
        /// 打印宽度倍数
        /// </summary>
        int nWidthTimes = 0;
        /// <summary>
        /// 打印高度倍数
        /// </summary>
        int nHeightTimes = 0;

        /// <summary>
        /// 打印水平方向起始位置
        /// </summary>
        int nOrgx = 0;
        /// <summary>
        /// 字体大小
        /// </summary>
        string fontsize = "小号字体";
        /// <summary>
        /// 是否截取单号
        /// </summary>
        bool IsCutNum = false;
        /// <summary>
        /// 截取长度
        /// </summary>
        int SheetNoCutNum = 0;

        /// <summary>
        /// Helper that formats quantities (CutQty), finds template entries by tag
        /// (GetPostPrintDetail), loads the template style and resolves the print length.
        /// </summary>
        PrintCommon printCom = new PrintCommon();

        /// <summary>
        /// Local data access: the order master, local settings and the per-taste doubling flag used
        /// when surcharges are added to the totals.
        /// </summary>
        BizOrderManage bizOrder = new BizOrderManage();
        /// <summary>
        /// Converts a font-size name into width and height magnification, characters per line and
        /// character width, and supplies fonts and the flow-number length.
        /// </summary>
        BizCommand comm = new BizCommand();
        /// <summary>
        /// 照菜数量小数位
        /// </summary>
        decimal ZC_qty = 0m;
        #endregion

        #region 打印机方法


        /// <summary>
        /// Shared by all instances and threads. OpenPrintIP and the asynchronous connect helpers
        /// write the latest failure text here, and DoOpenConn returns it as errMsg.
        /// </summary>
        public static string lasterror = "no error";
        /// <summary>
        /// Endpoint used by socket_create_connect and checkSocketState; OpenPrintIP connects to its
        /// own argument instead.
        /// </summary>
        static string remoteHost = "203.0.113.80";
        static int remotePort = 9100;
        /// <summary>
        /// The one printer connection for the whole process. Every write, open, close and state
        /// check goes through this static field, so DoOpenConn for one printer closes the socket
        /// held for any other.
        /// </summary>
        private static Socket mSocket;

        /// <summary>
        /// 初始化 Socket 类
        /// </summary>
        public static void OpenPrintIP(string sIP)
        {
            // Failures are caught rather than thrown, so callers learn the outcome from POS_IsOpen
            // and lasterror, as DoOpenConn does.
            try
            {
                // A malformed address makes Parse throw a FormatException. It lands in the general
                // catch below, which records the message and releases the socket.
                IPAddress ip = IPAddress.Parse(sIP);
                // The port is fixed at 9100 here; the remotePort field is not consulted.
                IPEndPoint ipe = new IPEndPoint(ip, 9100);  //IPAddress IP, int Port

                // A fresh socket replaces the static reference. DoOpenConn closes the previous one
                // first by calling POS_Close, so no earlier connection stays open behind it.
                mSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                // Blocking connect with no timeout of its own. The calling thread waits until the
                // operating system either completes the connection or gives up on it.
                mSocket.Connect(ipe);
            }
            catch (SocketException ex)
            {
                // lasterror is what DoOpenConn returns to its caller. POS_Close afterwards
                // releases the socket.
                lasterror = ex.Message;
                Log.WriteLog(typeof(IpBWPrinter), ex);
                POS_Close();
            }
            catch (Exception ex)
            {
                // Same handling for errors that are not socket errors, such as a bad address
                // string: message recorded, exception logged, socket released.
                lasterror = ex.Message;
                Log.WriteLog(typeof(IpBWPrinter), ex);
                POS_Close();
            }
        }

        /// <summary>
        /// Signalled by connectedCallback when an asynchronous connect finishes, whether or not it
        /// succeeded. Callers reset it before BeginConnect and wait on it for at most 1000 ms.
        /// </summary>
        private static ManualResetEvent TimeoutObject = new ManualResetEvent(false);

        /// <summary>
        /// Result of the most recent asynchronous connect. connectedCallback writes it under
        /// lockObj_IsConnectSuccess, and it is read after TimeoutObject is signalled.
        /// checkSocketState takes true to mean still connected and does not probe the socket.
        /// </summary>
        private static bool IsconnectSuccess = false;
        private static object lockObj_IsConnectSuccess = new object();
        /// <summary>
        /// Receive buffer handed to BeginReceive in StartKeepAlive.
        /// </summary>
        private static byte[] buffer = new byte[1024];

        public static bool POS_IsOpen()
        {
            bool success = false;
            try
            {
                // Socket.Connected reports the state as of the last send or receive. A printer
                // that dropped the link since the last write can still read as open until a write
                // fails.
                if (mSocket != null && mSocket.Connected)
                    success = true;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(IpBWPrinter), ex);
            }
            return success;
        }

        public static void POS_Close()
        {
            try
            {
                // A connected socket is shut down in both directions, disconnected with reuse
                // allowed, then closed. A socket that never connected, or that already reads as
                // not connected, is only closed.
                if (POS_IsOpen())
                {
                    mSocket.Shutdown(SocketShutdown.Both);
                    mSocket.Disconnect(true);
                    mSocket.Close();
                }
                else if (mSocket != null)
                {
                    mSocket.Close();
                }
            }
            catch (Exception ex)
            {
                // Close errors are logged and swallowed. mSocket is not set to null, so later
                // calls still see the old socket object.
                Log.WriteLog(typeof(IpBWPrinter), ex);
            }
        }

        /// <summary>
        /// 打印机打印字符串。若不调用该函数设置打印位置、放大倍数、字体、风格，则采用默认值。
        /// 默认值为：水平方向起始位置=0、宽度放大倍数=1、高度放大倍数=1、标准ASCII码字体(12*24)、正常字体风格。
        /// </summary>
        /// <param name="pszString">准备打印的字符串</param>
        /// <param name="nOrgx">范围(0~65535)，水平方向起始位置</param>
        /// <param name="nWidthTimes">范围(0~7)，宽度放大倍数</param>
        /// <param name="nHeightTimes">范围(0~7)，高度放大倍数</param>
        /// <param name="nFontType">范围(0~1~2~3~4)，0=标准8*16 ASCII字体、1=压缩 8*16 ASCII 字体、2=特殊 16*16 字体、3=特殊 24*24 ASCII字体、4=特殊 32*32 ASCII 字体</param>
        /// <param name="nFontStyle">字体风格 二进制位的组合</param>
        public static void POS_S_TextOut(string pszString, int nOrgx, int nWidthTimes, int nHeightTimes, int nFontType, int nFontStyle)
        {
            // Any argument outside its range drops the whole call, so the text is not printed and
            // no error is raised. The single | evaluates every test but gives the same result as
            // ||.
            if (nOrgx > 65535 | nOrgx < 0 | nWidthTimes > 7 | nWidthTimes < 0 | nHeightTimes > 7 | nHeightTimes < 0 | nFontType < 0 | nFontType > 4)
                return;

            //设置打印位置
            Cmd.ESC_dollors_nL_nH[2] = (byte)(nOrgx % 256);
            // The horizontal start is sent as a 16-bit pair, low byte then high byte; for nOrgx
            // 300 that is 44 and 1.
            Cmd.ESC_dollors_nL_nH[3] = (byte)(nOrgx / 256);

            //放大高度和宽度
            byte[] mulpitchs1 = new byte[8] { 0x00, 0x10, 0x20, 0x30, 0x40, 0x50, 0x60, 0x70 };
            // The width factor goes in the high nibble and the height factor in the low nibble of
            // one byte; width 1 and height 1 give 0x10 + 0x01 = 0x11.
            byte[] mulpitchs2 = new byte[8] { 0x00, 0x01, 0x02, 0x03, 0x04, 0x05, 0x06, 0x07 };
            // This writes into a static array from Cmd, as do the other command fields below. Each
            // call therefore sets every field before sending, and nothing from an earlier call
            // carries over.
            Cmd.GS_exclamationmark_n[2] = (byte)(mulpitchs1[nWidthTimes] + mulpitchs2[nHeightTimes]);

            //设置ASCII字符字体
            byte[] byteFont = Cmd.ESC_M_n;

            // Only fonts 0 and 1 send a font command. For 2, 3 or 4 an empty array takes its
            // place, so the printer keeps whatever font it had. byteFont refers to Cmd.ESC_M_n
            // itself, so setting byte 2 changes that shared array.
            if (nFontType == 0 | nFontType == 1)
                byteFont[2] = (byte)nFontType;
            else
                byteFont = new byte[0];

            //设置字体加粗
            Cmd.GS_E_n[2] = (byte)(nFontStyle >> 3 & 1);

            //设置下划线
            Cmd.ESC_line_n[2] = (byte)(nFontStyle >> 7 & 3);
            // Bits 7 and 8 give the underline mode 0 to 3; a style of 256 gives 2. The same value
            // goes to both underline commands.
            Cmd.FS_line_n[2] = (byte)(nFontStyle >> 7 & 3);

            //设置反显
            Cmd.ESC_lbracket_n[2] = (byte)(nFontStyle >> 9 & 1);

            //设置黑白反显
            Cmd.GS_B_n[2] = (byte)(nFontStyle >> 10 & 1);

            //设置倒置
            Cmd.ESC_V_n[2] = (byte)(nFontStyle >> 12 & 1);

            // Encoding.Default is the system code page on .NET Framework, so Chinese text goes out
            // in the machine's local multi-byte encoding. The printer has to use the same code
            // page.
            byte[] byteStr = Encoding.Default.GetBytes(pszString);

            // All commands and the text are joined into one buffer and sent in a single write. The
            // order is position, magnification, font, bold, both underlines, reverse,
            // black-and-white reverse, rotation, then the text.
            byte[] byteData = byteArraysToBytes(new byte[][]{
            Cmd.ESC_dollors_nL_nH,
            Cmd.GS_exclamationmark_n,
            byteFont, Cmd.GS_E_n,
            Cmd.ESC_line_n,
            Cmd.FS_line_n,
            Cmd.ESC_lbracket_n,
            Cmd.GS_B_n,
            Cmd.ESC_V_n,
            byteStr});

            POS_Write(byteData);
        }

        #region 打印
        /// <summary>
        /// 发打印文字信息
        /// </summary>
        /// <param name="text">发送的文字信息</param>
        public static void POS_Print(string text, bool isLine)
        {
            // Null or empty text sends nothing, even when a line break was requested.
            if (string.IsNullOrEmpty(text))
                return;
            byte[] _bytesOut;
            if (isLine)
            {
                // The CR LF pair is encoded with the text and goes out in the same write.
                _bytesOut = System.Text.Encoding.Default.GetBytes(text + "\r\n");
            }
            else
            {
                _bytesOut = System.Text.Encoding.Default.GetBytes(text);
            }
            POS_Write(_bytesOut);
        }

        public static void POS_Write(byte[] buffer)
        {
            // When the socket does not read as connected, the bytes are dropped without an error.
            // A failed Send throws, and DoPrint catches that and reports failure.
            if (POS_IsOpen())
                mSocket.Send(buffer, 0, buffer.Length, SocketFlags.None);
        }

        /// <summary>
        /// 换行
        /// </summary>
        public static void POS_FeedLine()
        {
            // Sends the shared Cmd.CRLF array; DoPrint calls this after each row whose LineFeed
            // flag is set.
            byte[] byteData = Cmd.CRLF;

            POS_Write(byteData);
        }

        /// <summary>
        /// 蜂鸣报警
        /// </summary>
        public static void POS_Warning()
        {
            // DoPrint sends this beep before every slip that is not a drawer-only slip.
            byte[] byteData = Cmd.ESC_B_n_t;
            POS_Write(byteData);
        }

        /// <summary>
        /// 发开钱箱命令
        /// </summary>
        /// <param name="moneybox_cmd">钱箱命令</param>
        public static void POS_MoneyBoxCmd(string moneybox_cmd)
        {
            try
            {
            Log.WriteLog(typeof(IpBYPrinter), "开始打印");
            byte[] byteData;
            // The configured command string is matched literally, spaces included. All three
            // accepted spellings send the same Cmd.DLE_DC4_n_m_t bytes, and any other string
            // returns without sending anything.
            switch (moneybox_cmd)
            {
                case "27,112,0,128,128":
                    byteData = Cmd.DLE_DC4_n_m_t;
                    break;
                case "0x07,0x1c":
                    byteData = Cmd.DLE_DC4_n_m_t;
                    break;
                case "0x10, 0x14, 0x01, 0x00, 0x01":
                    byteData = Cmd.DLE_DC4_n_m_t;
                    break;
                default:
                    return;
            }
            POS_Write(byteData);
            }
            catch (Exception ex)
            {
                // Errors while sending are logged and swallowed, so DoPrint still reports success
                // for a drawer-only slip.
                Log.WriteLog(typeof(IpBYPrinter),"开钱箱失败:" + ex);
            }

        }

        /// <summary>
        /// 发送切纸命令
        /// </summary>
        /// <param name="cut_cmd">切纸命令</param>
        /// <param name="nDistance">走纸距离(0~255)，取值范围制定受限于打印机类型</param>
        public static void POS_CutPaper(string cut_cmd, int nDistance)
        {
            // An empty command, or a feed distance outside 0 to 255, skips the cut entirely.
            if (cut_cmd == "" | nDistance > 255 | nDistance < 0)
                return;
            byte[] byteData;
            switch (cut_cmd)
            {
                case "0x1d, 0x56, 0x00":
                    byteData = Cmd.GS_V_m;
                    // The plain cut writes 0 into byte 2 of the shared array and ignores
                    // nDistance.
                    byteData[2] = 0; //走纸距离
                    break;
                case "0x1d, 0x56, 0x42, 0x00":
                    byteData = Cmd.GS_V_m_n;
                    // The feed-and-cut form puts nDistance in byte 3; DoPrint passes the slip's
                    // PrintLine here.
                    byteData[3] = (byte)nDistance; //走纸距离
                    break;
                default:
                    // Any other command text sends no cut, including one of these commands written
                    // with different spacing.
                    return;

            }
            POS_Write(byteData);
        }

        /// <summary>
        /// 设定打印区域的宽度
        /// </summary>
        /// <param name="nWidth">范围(0~65535)打印区域的宽度，单位为点(180点/英寸)</param>
        public static void POS_S_SetAreaWidth(int nWidth)
        {
            // Values outside the 16-bit range send nothing, so the printer keeps its previous area
            // width.
            if (nWidth < 0 | nWidth > 65535)
                return;

            byte POS_nWidthL_nWidthH = (byte)(nWidth % 256);
            // Split into low and high bytes: 384 dots gives 128 and 1.
            byte POS_nWidthH_nWidthH = (byte)(nWidth / 256);

            // byteData refers to the shared Cmd array, so the width bytes stay in it after the
            // call.
            byte[] byteData = Cmd.GS_W_nL_nH;
            byteData[2] = POS_nWidthL_nWidthH;
            byteData[3] = POS_nWidthH_nWidthH;

            POS_Write(byteData);
        }

        public static byte[] byteArraysToBytes(byte[][] data)
        {
            // The first pass sums the lengths so the result is allocated once. Empty parts, such
            // as the skipped font command, add nothing.
            int length = 0;
            for (int i = 0; i < data.Length; i++)
                length += data[i].Length;
            byte[] send = new byte[length];
            int k = 0;
            // The second pass copies each part in order, with k walking the output from 0 to
            // length - 1.
            for (int i = 0; i < data.Length; i++)
                for (int j = 0; j < data[i].Length; j++)
                    send[k++] = data[i][j];
            return send;
        }
        #endregion
        #endregion

        public Result IsConn(string sIP)
        {
            // Opens through printCmd with device code "02" and PrintModel; the address is
            // forwarded unchanged.
            return printCmd.OpenConn("02", PrintModel, sIP);
        }
        public Result Close()
        {
            return printCmd.CloseConn("02", PrintModel);
        }

        #region 获取打印模式数据

        /// <summary>
        /// 获取打印文本
        /// </summary>
        protected void GetPrintText(List<PosPrintDetail> listPrintDetail, ref List<PRows> pRows, pos_printdetailParam param, List<vip_infoParam> lstvip_info, string cookroom_rule, int i, bool endPrint)
        {
            // Scale for the whole-bill discount: a rate of 0.85 times 10 prints as 8.5 followed by
            // 折.
            int zhe = 10;

            // Any exception stops the walk over the template. Rows already added stay in pRows, so
            // the slip prints up to the failing entry.
            try
            {
                PRows pr = new PRows();
                string PrintText = string.Empty;
                // Passed as the line-feed flag to GetPrintTag. The opertxt case sets it to false,
                // and it stays false for every later entry of this call.
                bool singleRow = true;
                bool isPrintTitle = true;   //是否打印标题(烹不合时按店打印菜品时)
                // Lets the food column header set magnification only once per call, at the first
                // column entry reached.
                bool isSetWidthHeight = true;   //是否设置大小
                // Under rules "2" and "3" several items share one ticket, so the header tags print
                // only for the first item (i == 0).
                if ((cookroom_rule == "2" || cookroom_rule == "3") & i > 0)
                {
                    isPrintTitle = false;
                }
                Log.WriteDebug("打印：" + JsonHelp.ToString<List<PosPrintDetail>>(listPrintDetail));
                // Template entries are visited in list order, so the order of printDetails decides
                // the order of rows on the slip.
                foreach (var item in listPrintDetail)
                {
                    if (item != null)
                    {
                        if (item.isPrint)
                        {
                            string printTag = item.PrintTag;
                            string printName = item.PrintName;
                            // Each printed entry resets the shared fontsize, per-character width
                            // and characters per line. GetPRow and GetPrintTag read these for the
                            // rows of this entry.
                            fontsize = item.fontSize;
                            printStrWidth = comm.GetCharWidth(chaWidth, fontsize);
                            printStrLen = comm.GetLength(temp_len, fontsize);

                            // Magnification is refreshed from the entry's font only for
                            // header-type tags while headers are printed. Footer tags, separators
                            // and item tags keep the last magnification that was set, and when
                            // isPrintTitle is false nothing is refreshed here.
                            if (isPrintTitle && printTag != "SeparateEnd" && printTag != "SeparateTop" && printTag != "separateTop" && printTag != "separateEnd")
                            {
                                if (printTag!="taste"&&printTag!="num"&&printTag!="Unit" && printTag != "Pri" && printTag != "content")
                                {
                                    if (!printTag.Equals("Number")
                                  && !printTag.Equals("ServiceCharge")
                                  && !printTag.Equals("TeaPositionFee")
                                  && !printTag.Equals("MinimumConsumption")
                                  && !printTag.Equals("OriginalPrice")
                                  && !printTag.Equals("Discount")
                                  && !printTag.Equals("Receivable")
                                  && !printTag.Equals("PaymentMethod")
                                  && !printTag.Equals("NetReceipts")
                                  && !printTag.Equals("GiveChange")
                                  && !printTag.Equals("MemberCard")
                                  && !printTag.Equals("MemberAddress")
                                  && !printTag.Equals("AddIntegral")
                                  && !printTag.Equals("ReduceIntegral")
                                  && !printTag.Equals("TotalConsumption")
                                  && !printTag.Equals("")
                                  && !printTag.Equals("TotalIntegral")
                                  && !printTag.Equals("Balance")
                                  && !printTag.Equals("CheckoutPerson")
                                  && !printTag.Equals("cbx1")
                                  && !printTag.Equals("cbx2")
                                  && !printTag.Equals("Phone")
                                  && !printTag.Equals("cbx3")
                                  && !printTag.Equals("cbx4")
                                  && !printTag.Equals("cbx5")
                                  && !printTag.Equals("cbx6")
                                   && !printTag.Equals("WholeDiscount"))
                                    {
                                        nWidthTimes = comm.GetWidth(fontsize);
                                        nHeightTimes = comm.GetHeight(fontsize);
                                    }
                                }
                           
                            }

                            switch (printTag)
                            {
                                case "title":
                                    if (isPrintTitle)
                                    {
                                        PrintText = printName;
                                        // The title is centred from its length in layout units
                                        // times the character width; that width is halved when no
                                        // width magnification is set.
                                        int strLen = Print.GetSubString(PrintText);
                                        int strWLen = 0;
                                        if (!(nWidthTimes < 1))
                                        { strWLen = strLen * printStrWidth; }
                                        else  strWLen = strLen * printStrWidth/2;

                                        int areaWidth = AreaWidth / 2;
                                        // Example with AreaWidth 384, printStrWidth 12 and length
                                        // 8. With width magnification 1, strWLen is 96 and nOrgx
                                        // is 192 - 96 + 4 = 100; with magnification 0, strWLen is
                                        // 48 and nOrgx is 148.
                                        nOrgx = areaWidth - strWLen;//59mm
                                        // A title wider than half the area starts at the left
                                        // edge.
                                        nOrgx = nOrgx > 0 ? nOrgx + 4 : 0;

                                        pr = GetPRow(PrintText, nOrgx, singleRow, nWidthTimes, nHeightTimes);
                                        pRows.Add(pr);
                                    }

                                    break;
                                case "xpbt1":
                                    if (isPrintTitle)
                                    {
                                        // Header rows are added only while isPrintTitle holds, and
                                        // GetPrintTag wraps long values over several rows.
                                        GetPrintTag(printName, param.printData.xpbt1, singleRow, ref pRows);
                                    }

                                    break;
                                case "xpbt2":
                                    if (isPrintTitle)
                                    {
                                        GetPrintTag(printName, param.printData.xpbt2, singleRow, ref pRows);
                                    }
                                    break;

                                case "WorkNumber":
                                    if (isPrintTitle)
                                    {
                                        GetPrintTag(printName, param.printData.oper_id, singleRow, ref pRows);
                                    }
                                    break;
                                case "MachineNumber":
                                    if (isPrintTitle)
                                    {
                                        GetPrintTag(printName, param.printData.jh_no, singleRow, ref pRows);
                                    }
                                    break;
                                case "Sect":
                                    if (isPrintTitle)
                                    {
                                        GetPrintTag(printName, param.printData.sect_name, singleRow, ref pRows);
                                    }
                                    break;

                                case "Desk":
                                    if (isPrintTitle)
                                    {
                                        GetPrintTag(printName, param.printData.dr_name, singleRow, ref pRows);
                                    }
                                    break;

                                case "Sheet_no":
                                    if (isPrintTitle)
                                    {
                                        string sheetno = param.printData.sheet_no;
                                        // With cutting enabled, only the last SheetNoCutNum
                                        // characters are kept: a 10-character sheet number with a
                                        // cut length of 4 prints its final 4. Shorter or blank
                                        // numbers print whole.
                                        if (IsCutNum && !string.IsNullOrWhiteSpace(sheetno) && sheetno.Length > SheetNoCutNum)
                                            sheetno = sheetno.Substring(sheetno.Length - SheetNoCutNum);
                                        if (IsCutNum)
                                            GetPrintTag(printName, sheetno, singleRow, ref pRows);
                                        else
                                            GetPrintTag(printName, param.printData.sheet_no, singleRow, ref pRows);
                                        //按行业打印牌号
                                        if (SysParam.Trade == PosTrade.POS_45_CTJ && !string.IsNullOrEmpty(param.printData.tablet_no))
                                        {
                                            GetPrintTag("牌号", param.printData.tablet_no, singleRow, ref pRows);
                                        }
                                    }
                                    break;
                                case "OrderTime":
                                    if (isPrintTitle)
                                    {
                                        // A date value that cannot be converted throws here. The
                                        // outer catch logs it, and the rest of the template is not
                                        // laid out.
                                        GetPrintTag(printName, Convert.ToDateTime(param.printData.desk_date).ToString("MM-dd HH:mm:ss"), singleRow, ref pRows);
                                    }
                                    break;
                                case "EndTime":
                                    if (isPrintTitle)
                                    {
                                        GetPrintTag(printName, Convert.ToDateTime(param.printData.settle_date).ToString("MM-dd HH:mm:ss"), singleRow, ref pRows);
                                    }
                                    break;
                                case "FoodName":
                                case "FoodNumber":
                                case "MXOriginalPrice":
                                case "RealPrice":
                                case "SmallPlan":
                                case "Taste":
                                    if (isPrintTitle)
                                    {
                                        if (isSetWidthHeight)
                                        {
                                            nWidthTimes = comm.GetWidth(fontsize);
                                            nHeightTimes = comm.GetHeight(fontsize);
                                            isSetWidthHeight = false;
                                        }
                                        // row counts the column entries in the template, printed
                                        // or not; Taste is not counted. It sets the column spacing
                                        // used by the five-argument GetPrintTag, and with all five
                                        // present the gap divisor is 4.
                                        int row = listPrintDetail.FindAll(x => x.PrintTag == "FoodName" || x.PrintTag == "FoodNumber" || x.PrintTag == "MXOriginalPrice" || x.PrintTag == "RealPrice" || x.PrintTag == "SmallPlan").Count;
                                        // Column headings are laid out without line feeds. Only
                                        // SmallPlan ends the heading line, and the Taste case
                                        // matches no column, so it adds no row.
                                        GetPrintTag(printTag, printName, false, ref pRows, row);
                                    }

                                    break;
                                case "Number":
                                    // Footer entries print only after the last line of a slip;
                                    // PrintOut decides which line is last.
                                    if (endPrint)
                                    {
                                        // A full-width rule of temp_len '=' characters at normal
                                        // size comes first, 32 characters for a 32-wide template,
                                        // then the guest count at the entry's size.
                                        PrintText = "=".PadLeft(temp_len, '=');
                                        nWidthTimes = 0;
                                        nHeightTimes = 0;
                                        GetPrintTag("", PrintText, singleRow, ref pRows);

                                        nWidthTimes = comm.GetWidth(fontsize);
                                        nHeightTimes = comm.GetHeight(fontsize);
                                        GetPrintTag(printName, param.printData.man_nums.ToString(), singleRow, ref pRows);
                                    }

                                    break;
                                case "ServiceCharge":
                                    // Fee rows are skipped when the amount is zero or negative.
                                    if (endPrint && param.printData.service_amt > 0)
                                    {
                                        GetPrintTag(printName, param.printData.service_amt.ToString(), singleRow, ref pRows);
                                    }
                                    break;
                                case "TeaPositionFee":
                                    if (endPrint && param.printData.cover_amt > 0)
                                    {
                                        GetPrintTag(printName, param.printData.cover_amt.ToString(), singleRow, ref pRows);
                                    }
                                    break;
                                case "MinimumConsumption":
                                    if (endPrint && param.printData.mincons_amt > 0)
                                    {
                                        GetPrintTag(printName, param.printData.mincons_amt.ToString(), singleRow, ref pRows);
                                    }
                                    break;
                                case "OverMoneyAmt":
                                    if (endPrint && param.printData.overmoney_amt > 0)
                                    {
                                        GetPrintTag(printName, param.printData.overmoney_amt.ToString(), singleRow, ref pRows);
                                    }
                                    break;
                                case "MemberCard":
                                    if (endPrint)
                                    {
                                        // One name and balance pair is printed per member record.
                                        // The balance is spare_amt plus totalgive_amt, and it
                                        // prints as 0 when formatting gives an empty string.
                                        if (lstvip_info != null && lstvip_info.Count > 0)
                                        {
                                            foreach (var model in lstvip_info)
                                            {
                                                GetPrintTag("会员名字", model.vip_name, singleRow, ref pRows);
                                                decimal balance_amt = Convert.ToDecimal(model.spare_amt) + Convert.ToDecimal(model.totalgive_amt);
                                                GetPrintTag("会员余额", balance_amt.ToStringEx() == "" ? "0" : balance_amt.ToStrForMat("0.00"), singleRow, ref pRows);
                                            }

                                        }

                                        // The member number prints only when the bill carries one;
                                        // the same vip_no test gates the address, points, total
                                        // and balance rows below.
                                        if (param.printData != null && !string.IsNullOrEmpty(param.printData.vip_no))
                                            GetPrintTag(printName, param.printData.vip_no, singleRow, ref pRows);
                                    }
                                    break;
                                case "MemberAddress":
                                    if (endPrint)
                                    {
                                        if (param.printData != null && !string.IsNullOrEmpty(param.printData.vip_no))
                                            GetPrintTag(printName, param.printData.vip_addr, singleRow, ref pRows);
                                    }
                                    break;
                                case "AddIntegral":
                                    if (endPrint)
                                    {
                                        if (param.printData != null && !string.IsNullOrEmpty(param.printData.vip_no))
                                            GetPrintTag(printName, param.printData.vipAddIntegral.ToString(), singleRow, ref pRows);
                                    }
                                    break;
                                case "ReduceIntegral":
                                    if (endPrint)
                                    {
                                        if (param.printData != null && !string.IsNullOrEmpty(param.printData.vip_no))
                                            GetPrintTag(printName, param.printData.vipReduceIntegral.ToString(), singleRow, ref pRows);
                                    }
                                    break;
                                case "TotalConsumption":
                                    if (endPrint)
                                    {
                                        if (param.printData != null && !string.IsNullOrEmpty(param.printData.vip_no))
                                            GetPrintTag(printName, param.printData.vip_totamt.ToString(), singleRow, ref pRows);
                                    }
                                    break;
                                case "TotalIntegral":
                                    if (endPrint)
                                    {
                                        if (param.printData != null && !string.IsNullOrEmpty(param.printData.vip_no))
                                            GetPrintTag(printName, param.printData.vip_integral.ToStringEx() == "" ? "0" : param.printData.vip_integral.ToStrForMat("0.00"), singleRow, ref pRows);
                                    }
                                    break;
                                case "Balance":
                                    if (endPrint)
                                    {
                                        if (param.printData != null && !string.IsNullOrEmpty(param.printData.vip_no))
                                            GetPrintTag(printName, param.printData.spare_amt.ToStringEx() == "" ? "0" : param.printData.spare_amt.ToStrForMat("0.00"), singleRow, ref pRows);
                                    }
                                    break;
                                case "OriginalPrice":
                                    if (endPrint)
                                    {
                                        GetPrintTag(printName, Convert.ToDecimal(param.printData.orgCount_amt).ToString("0.00"), singleRow, ref pRows);
                                    }
                                    break;
                                case "Discount":
                                    if (endPrint)
                                    {
                                        GetPrintTag(printName, Convert.ToDecimal(param.printData.yhCount_amt).ToString("0.00"), singleRow, ref pRows);
                                        if (param.printData.zsCount_amt > 0)
                                        {
                                            // A gift-amount row follows the discount only when the
                                            // gift total is positive.
                                            GetPrintTag("赠送金额", Convert.ToDecimal(param.printData.zsCount_amt).ToString("0.00"), singleRow, ref pRows);
                                        }
                                    }
                                    break;
                                case "WholeDiscount":
                                    if (endPrint)
                                    {
                                        // Only a positive whole-bill rate prints; 0.9 prints as
                                        // 9折.
                                        if (!string.IsNullOrWhiteSpace(Convert.ToString(param.printData.WholeDisCount)) && param.printData.WholeDisCount > 0)
                                        {
                                            GetPrintTag(printName, string.Format("{0:0.##}", param.printData.WholeDisCount * zhe) + "折", singleRow, ref pRows);
                                        }
                                    }
                                    break;
                                case "Receivable":
                                    if (endPrint)
                                    {
                                        // The label depends on the first template entry's name.
                                        // Any name other than the pre-bill title uses the
                                        // receivable label.
                                        if (listPrintDetail[0].PrintName.Equals("预打账单"))
                                        {
                                            PrintText = "总金额:" + Convert.ToDecimal(param.printData.ysCount_amt).ToString("0.00");
                                        }
                                        else
                                        {
                                            PrintText = "应收总金额:" + Convert.ToDecimal(param.printData.ysCount_amt).ToString("0.00");
                                        }
                                        GetPrintTag("", PrintText, singleRow, ref pRows);
                                    }
                                    break;
                                case "PaymentMethod":
                                    if (endPrint)
                                    {
                                        GetPrintTag(printName, param.printData.pay_way, singleRow, ref pRows);
                                    }
                                    break;
                                case "GiveChange":
                                    if (endPrint)
                                    {
                                        // The change amount is printed as its absolute value, so
                                        // its sign never shows.
                                        GetPrintTag(printName, Math.Abs(Convert.ToDecimal(param.printData.zl_amt)).ToString("0.00"), singleRow, ref pRows);
                                    }
                                    break;
                                case "NetReceipts":
                                    if (endPrint)
                                    {
                                        GetPrintTag(printName, Convert.ToDecimal(param.printData.pay_amt).ToString("0.00"), singleRow, ref pRows);
                                    }
                                    break;
                                case "CheckoutPerson":
                                    if (endPrint)
                                    {
                                        GetPrintTag(printName, param.printData.checkoutPerson, singleRow, ref pRows);
                                    }
                                    break;
                                case "cbx1":
                                    if (endPrint)
                                    {
                                        GetPrintTag(printName, param.printData.cbx1, singleRow, ref pRows);
                                    }
                                    break;
                                case "cbx2":
                                    if (endPrint)
                                    {
                                        GetPrintTag(printName, param.printData.cbx2, singleRow, ref pRows);
                                    }
                                    break;
                                case "cbx3":
                                    if (endPrint)
                                    {
                                        GetPrintTag(printName, param.printData.cbx3, singleRow, ref pRows);
                                    }
                                    break;
                                case "cbx4":
                                    if (endPrint)
                                    {
                                        GetPrintTag(printName, param.printData.cbx4, singleRow, ref pRows);
                                    }
                                    break;
                                case "cbx5":
                                    if (endPrint)
                                    {
                                        GetPrintTag(printName, param.printData.cbx5, singleRow, ref pRows);
                                    }
                                    break;
                                case "cbx6":
                                    if (endPrint)
                                    {
                                        GetPrintTag(printName, param.printData.cbx6, singleRow, ref pRows);
                                    }
                                    break;
                                case "Phone":
                                    if (endPrint)
                                    {
                                        GetPrintTag(printName, param.printData.Phone, singleRow, ref pRows);
                                    }
                                    break;
                                case "brandNum":
                                    if (isPrintTitle)
                                    {
                                        // desk_no, built in PrintOut, is the table name with the
                                        // part of dr_no after the underscore appended.
                                        GetPrintTag(printName, desk_no, singleRow, ref pRows);
                                    }
                                    break;
                                case "sheet":
                                    if (isPrintTitle)
                                    {
                                        GetPrintTag(printName, param.sheet_no, singleRow, ref pRows);
                                    }
                                    break;
                                case "flow":
                                    if (isPrintTitle)
                                    {
                                        // flowid holds the trailing characters of the order
                                        // number, cut in PrintOut.
                                        GetPrintTag(printName, flowid, singleRow, ref pRows);
                                    }
                                    break;
                                case "sect":
                                    if (isPrintTitle)
                                    {
                                        GetPrintTag(printName, sect, singleRow, ref pRows);
                                    }
                                    break;
                                case "server":
                                    if (isPrintTitle)
                                    {
                                        GetPrintTag(printName, server, singleRow, ref pRows);
                                    }
                                    break;
                                case "operdate":
                                    if (isPrintTitle)
                                    {
                                        GetPrintTag(printName, oper_date, singleRow, ref pRows);
                                    }
                                    break;
                                case "ordermark":
                                    if (isPrintTitle)
                                    {
                                        GetPrintTag(printName, pos_memo, singleRow, ref pRows);
                                    }
                                    break;
                                case "operid":
                                    if (isPrintTitle)
                                    {
                                        GetPrintTag(printName, operid, singleRow, ref pRows);
                                    }
                                    break;
                                case "opertxt":
                                    if (isPrintTitle)
                                    {
                                        // From here on, every header row of this call is added
                                        // without a line feed.
                                        singleRow = false;
                                        GetPrintTag(printName, opertxt, singleRow, ref pRows);
                                    }
                                    break;
                                case "num":
                                    // The item line for the current order line is laid out where
                                    // the "num" entry sits in the template.
                                    GetPRowDetail(ref pRows, listPrintDetail, item, param, i, cookroom_rule);
                                    break;
                                case "totalNum":
                                    if (endPrint)
                                    {
                                        // totalNum is the running quantity built up by
                                        // GetPRowDetail, formatted with this entry's decimal
                                        // places.
                                        string totalQty = printCom.CutQty(totalNum, item.round);
                                        PrintText = "总数量:" + totalQty;
                                        GetPrintTag("", PrintText, singleRow, ref pRows);
                                    }
                                    break;
                                case "totalPri":
                                    if (endPrint)
                                    {
                                        // totalPri is the running amount added by GetPRowInfo,
                                        // GetPRowYxj and GetPRowMethod, formatted with this
                                        // entry's decimal places.
                                        string totalAmt = printCom.CutQty(totalPri, item.round);
                                        PrintText = "总金额:" + totalAmt;
                                        GetPrintTag("", PrintText, singleRow, ref pRows);
                                    }
                                    break;
                                case "date":
                                    if (endPrint)
                                    {
                                        PrintText = "打印时间:" + DateTimeEx.GetNowLongDate;
                                        GetPrintTag("", PrintText, singleRow, ref pRows);
                                    }
                                    break;
                                case "separateTop":
                                    if (isPrintTitle)
                                    {
                                        // Dash rule of temp_len characters. Magnification is set
                                        // to 0 first and stays 0 for later entries that do not set
                                        // it.
                                        PrintText = "-".PadLeft(temp_len, '-');
                                        nWidthTimes = 0;
                                        nHeightTimes = 0;
                                        GetPrintTag("", PrintText, singleRow, ref pRows);
                                    }
                                    break;
                                case "separateEnd":
                                    if (endPrint)
                                    {
                                        PrintText = "-".PadLeft(temp_len, '-');
                                        nWidthTimes = 0;
                                        nHeightTimes = 0;
                                        GetPrintTag("", PrintText, singleRow, ref pRows);
                                    }
                                    break;
                                case "SeparateTop":
                                    if (isPrintTitle)
                                    {
                                        PrintText = "=".PadLeft(temp_len, '=');
                                        nWidthTimes = 0;
                                        nHeightTimes = 0;
                                        GetPrintTag("", PrintText, singleRow, ref pRows);
                                    }
                                    break;
                                case "SeparateEnd":
                                    if (isPrintTitle)
                                    {
                                        PrintText = "=".PadLeft(temp_len, '=');
                                        nWidthTimes = 0;
                                        nHeightTimes = 0;
                                        GetPrintTag("", PrintText, singleRow, ref pRows);
                                    }
                                    // lp keeps only the column entries, so the layout helpers
                                    // below look up template entries within that subset and not in
                                    // the whole template.
                                    List<PosPrintDetail> lp = listPrintDetail.FindAll(x => x.PrintTag == "FoodName" || x.PrintTag == "FoodNumber" || x.PrintTag == "MXOriginalPrice" || x.PrintTag == "RealPrice" || x.PrintTag == "SmallPlan" || x.PrintTag == "Taste" || x.PrintTag == "ItemcsPrice");
                                    // An xl_flag of "1" marks a banquet package, laid out by
                                    // GetPRowYxj with fixed zero prices; otherwise the normal item
                                    // layout runs. This part runs for every order line, even when
                                    // the separator above is skipped because isPrintTitle is
                                    // false.
                                    if (param.xl_flag == "1")
                                    {
                                        GetPRowYxj(ref pRows, lp, param, isPrintTitle);
                                    }
                                    else
                                    {
                                        GetPRowDetail(ref pRows, lp, item, param, i, cookroom_rule);
                                    }
                                    break;
                                default:
                                    break;
                            }
                        }

                    }

                }
            }
            catch (Exception ex)
            {
                // Only the message is logged and the caller is not told, so PrintOut still prints
                // whatever was laid out.
                Log.WriteLog(typeof(IpBWPrinter), ex.Message);
            }
        }

        /// <summary>
        /// 设置打印内容
        /// </summary>
        private void GetPrintTag(string printName, string strParam, bool lineFeed, ref List<PRows> pRows)
        {
            PRows pr = new PRows();
            string PrintText = "";

            // A non-empty label gets a colon. An empty label lets the value stand alone, as the
            // totals rows use.
            if (printName != "")
            {
                PrintText = printName + ":";
            }
            if (strParam != "")
            {
                PrintText += strParam;
            }
            int strLen = Print.GetSubString(PrintText);
            // Text longer than one line is split into as many rows as it needs.
            if (strLen > printStrLen)
            {
                string str2 = PrintText;
                // Each pass takes the first printStrLen units with Print.GetSubString, emits them
                // at the left margin and drops them from the remainder. With printStrLen 32, a
                // 70-unit text comes out as about 32, 32 and 6 units, depending on where each cut
                // falls.
                while (Print.GetSubString(str2) > printStrLen)
                {
                    string str1 = Print.GetSubString(str2, printStrLen);
                    // An empty slice would leave str2 unchanged, so the loop stops here instead of
                    // repeating without end.
                    if (str1.Length == 0)
                        break;
                    // Every wrapped row starts at 0, and the shared nOrgx field is left at 0
                    // afterwards.
                    nOrgx = 0;
                    pr = GetPRow(str1, nOrgx, lineFeed, nWidthTimes, nHeightTimes);
                    pRows.Add(pr);
                    str2 = str2.Substring(str1.Length);
                }
                nOrgx = 0;
                pr = GetPRow(str2, nOrgx, lineFeed, nWidthTimes, nHeightTimes);
                pRows.Add(pr);
            }
            else
            {
                nOrgx = 0;
                pr = GetPRow(PrintText, nOrgx, lineFeed, nWidthTimes, nHeightTimes);
                pRows.Add(pr);
            }
        }

        /// <summary>
        /// 品名、数量、单价、进度、活动ID
        /// </summary>
        /// <param name="row">总栏数</param>
        private void GetPrintTag(string printTag, string printName, bool lineFeed, ref List<PRows> pRows, int row = 5)
        {
            PRows pr = new PRows();
            if (printTag.Equals("FoodName"))
            {
                // The name heading sits at the left margin.
                nOrgx = 0;
                pr = GetPRow(printName, nOrgx, lineFeed, nWidthTimes, nHeightTimes);
                pRows.Add(pr);
            }
            if (printTag.Equals("FoodNumber"))
            {
                int strLen = Print.GetSubString(printName);
                // Column k starts at (AreaWidth - text width) / (row - 1) * k, with integer
                // division. For AreaWidth 384, width 12, a 4-unit heading and row 5, that is (384
                // - 48) / 4 = 84.
                nOrgx = (AreaWidth - strLen * printStrWidth) / (row - 1);
                pr = GetPRow(printName, nOrgx, lineFeed, nWidthTimes, nHeightTimes);
                pRows.Add(pr);
            }
            if (printTag.Equals("MXOriginalPrice"))
            {
                int strLen = Print.GetSubString(printName);
                // Second column: the same gap times 2, which is 168 in the example above.
                nOrgx = (AreaWidth - strLen * printStrWidth) / (row - 1) * 2;
                pr = GetPRow(printName, nOrgx, lineFeed, nWidthTimes, nHeightTimes);
                pRows.Add(pr);
            }

            if (printTag.Equals("RealPrice"))
            {
                int strLen = Print.GetSubString(printName);
                // Third column: the gap times 3, which is 252 in the example.
                nOrgx = (AreaWidth - strLen * printStrWidth) / (row - 1) * 3;
                pr = GetPRow(printName, nOrgx, lineFeed, nWidthTimes, nHeightTimes);
                pRows.Add(pr);
            }
            if (printTag.Equals("SmallPlan"))
            {
                int strLen = Print.GetSubString(printName);
                nOrgx = (AreaWidth - strLen * printStrWidth) / (row - 1) * 4;
                // Last column, at the gap times 4 (336 in the example). It ends the heading line
                // whatever lineFeed was passed.
                pr = GetPRow(printName, nOrgx, true, nWidthTimes, nHeightTimes);
                pRows.Add(pr);
            }
        }

        /// <summary>
        /// Row positioned in printer dots by nOrgx and sized by magnification factors. The font
        /// name comes from the shared fontsize field, so it is the one set by the most recent
        /// entry.
        /// </summary>
        protected PRows GetPRow(string printText, int nOrgx, bool lineFeed, int nWidth = 0, int nHeight = 0)
        {
            PRows pr = new PRows();
            pr.PrintText = printText;
            pr.FontSize = fontsize;
            pr.LineFeed = lineFeed;
            pr.nOrgx = nOrgx;
            pr.nRowx = 0.0f;
            pr.nRowy = 0.0f;
            pr.nWidthTimes = nWidth;
            pr.nHeightTimes = nHeight;
            return pr;
        }

        /// <summary>
        /// Row positioned in measured pixels x and y, with a named font and no magnification; the
        /// layout that measures text with g uses it.
        /// </summary>
        protected PRows GetPRow(string printText, string fontSize, bool lineFeed, float x = 0.0f, float y = 0.0f, int nOrgx = 0)
        {
            PRows pr = new PRows();
            pr.PrintText = printText;
            pr.FontSize = fontSize;
            pr.LineFeed = lineFeed;
            pr.nOrgx = nOrgx;
            pr.nRowx = x;
            pr.nRowy = y;
            pr.nWidthTimes = 0;
            pr.nHeightTimes = 0;
            return pr;
        }

        protected void GetPRowDetail(ref List<PRows> pRows, List<PosPrintDetail> listPrintDetail, PosPrintDetail printDetail, pos_printdetailParam param, int i, string cookrule)
        {
            // ZC_qty must start at 0, so single items and set-meal main items are totalled by
            // their own quantity; it is set only while children are processed.
            ZC_qty = 0m;
            PRows pr = new PRows();
            string PrintText = string.Empty;
            try
            {

                // Any is_itemcs value other than "0" takes the set-meal path. If such a line has
                // no children, no rows are laid out and its quantity is not counted.
                if (Utils.ToStringEx(param.is_itemcs) != "0")
                {
                    List<pos_printdetailParam> details = param.detailcs;
                    if (details != null && details.Count > 0)
                    {
                        // The quantities of the main line and of every child are all added, so a
                        // set of 1 with three children of 1 each adds 4 to totalNum.
                        totalNum += param.sub_qty.ToDecimal();
                        //添加主项，打印信息
                        if (posPrinter.printType.Equals("预打账单") || posPrinter.printType.Equals("结账单"))
                        {
                            GetPRowInfo(ref pRows, listPrintDetail, printDetail, i, param, true, cookrule);
                        }
                        else
                        {
                            GetPRowInfo(ref pRows, listPrintDetail, printDetail, i, param, true, cookrule, false);
                        }
                        //是套菜时打印子菜
                        foreach (pos_printdetailParam p in details)
                        {
                            totalNum += p.sub_qty.ToDecimal();
                            // Children are totalled by the main line's quantity: with main
                            // quantity 2 and a child price of 5, GetPRowInfo adds 10.
                            ZC_qty = param.sub_qty.ToDecimal();//照菜数量也取主项的数量
                            // The child objects are changed in place to carry the main line's
                            // section and server.
                            p.sect_no = param.sect_no;
                            p.service_man = param.service_man;
                            //添加子项，打印信息
                            if (posPrinter.printType.Equals("预打账单") || posPrinter.printType.Equals("结账单"))
                            {
                                GetPRowInfo(ref pRows, listPrintDetail, printDetail, i, p, false, cookrule);
                            }
                            else
                            {
                                // setTaoCai true marks the line as a child for the kitchen layout,
                                // which then leaves out its column heading when its isprimary is
                                // "0".
                                GetPRowInfo(ref pRows, listPrintDetail, printDetail, i, p, false, cookrule, true);
                            }
                        }
                    }
                }
                else
                {
                    totalNum += param.sub_qty.ToDecimal();
                    //非套菜打印信息
                    if (posPrinter.printType.Equals("预打账单") || posPrinter.printType.Equals("结账单"))
                    {
                        GetPRowInfo(ref pRows, listPrintDetail, printDetail, i, param, true, cookrule);
                    }
                    else
                    {
                        GetPRowInfo(ref pRows, listPrintDetail, printDetail, i, param, true, cookrule, false);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(IpBWPrinter), ex.Message);
            }
        }

        /// <summary>
        /// Lays out one line of a pre-bill or checkout slip: numbered name, quantity, original
        /// price, real price and amount columns, an optional return reason, then method and flavour
        /// rows. Along the way it adds to totalPri and totalOrg.
        /// </summary>
        protected void GetPRowInfo(ref List<PRows> pRows, List<PosPrintDetail> listPrintDetail, PosPrintDetail printDetail, int i, pos_printdetailParam param, bool flag, string cookrule)
        {
            try
            {
                PRows pr = new PRows();

                string PrintText = "";
                //正常售价，实收售价
                //宴席菜品保存的原价是正价，他们那边实收价保存的是0，但是实际是9元，下面逻辑在宴席菜都是0的情况下处理没意义，所以宴席菜要加判断
                decimal real_org_prc = param.org_prc.ToDecimal();
                decimal real_real_prc = param.real_prc.ToDecimal();
                string item_name = param.item_name;
                string ret_memo = param.ret_memo;
                // The sequence number is the line's index plus one; under rule "1" each slip
                // carries one line, so it reads "1.".
                string sx = (i + 1).ToString() + ".";//序号
                if (cookrule == "1")
                {
                    sx = 1.ToString() + ".";
                    //设置 总数量、总价为0重新累加
                    totalNum = 0m;
                    totalPri = 0m;
                    totalOrg = 0m;
                }

                // Lines whose isprimary is "0", the set children, get no sequence number.
                item_name = param.isprimary != null && param.isprimary.Equals("0") ? item_name : (sx + item_name);

                int strLen = Print.GetSubString(item_name);//菜名长度

                if (flag)
                {
                    // Main lines add their stored amount to totalPri, and unit original price
                    // times quantity to totalOrg; price 12 and quantity 2 add 24 to totalOrg.
                    totalPri += param.real_amt; //现打各菜品的原价累计在这计算
                    totalOrg += param.org_prc * param.sub_qty.ToDecimal();
                }
                else        //套菜子菜在这计算
                {
                    // Children add quantity times real price to both totals, using the main line's
                    // quantity when ZC_qty is set, so a child's original price counts as its sale
                    // price.
                    totalPri += (ZC_qty == 0 ? param.sub_qty.ToDecimal() : ZC_qty) * real_real_prc;//累计套菜子项
                    totalOrg += (ZC_qty == 0 ? param.sub_qty.ToDecimal() : ZC_qty) * real_real_prc;//原价 现打账单中套餐子菜的原价是 子菜的售价...
                }
                string unit = param.item_size.ToStringEx();//单位
                if (string.IsNullOrWhiteSpace(unit))
                {
                    unit = param.unit_no.ToStringEx();
                }
                // A non-empty unit is prefixed with a slash, so kg becomes /kg, and is appended to
                // the quantity column.
                unit = string.IsNullOrWhiteSpace(unit) ? unit : "/" + unit;
                int unitLen = Print.GetSubString(unit);//单位长度

                //口味
                printDetail = printCom.GetPostPrintDetail(listPrintDetail, "Taste");
                fontsize = "小号字体";
                int taste_num = 0;
                bool taste_newline = false;
                if (printDetail != null)
                {
                    fontsize = printDetail.fontSize;
                    taste_num = printDetail.round;
                    taste_newline = printDetail.lineFeed;
                }

                // Magnification and line metrics are recomputed from that font, and they stay in
                // the shared fields for the rows after this line too.
                nWidthTimes = comm.GetWidth(fontsize);
                nHeightTimes = comm.GetHeight(fontsize);
                printStrLen = comm.GetLength(temp_len, fontsize);
                printStrWidth = comm.GetCharWidth(chaWidth, fontsize);

                // Lines with zero or negative quantity are left off unless the IsRemItem print
                // setting is on. Their totals have already been added above.
                if (param.sub_qty.ToDecimal() <= 0 && !PosConfig.PosInstance.PrintSetup.IsRemItem)
                {
                    return;
                }

                string foodNumber = printCom.CutQty(param.sub_qty.ToDecimal(), taste_num, 7);
                int foodNumLen = Print.GetSubString(foodNumber);

                int item_cs_prec_num = 1; //小数位例如为1 保留1位小数 
                string item_cs_price = printCom.CutQty(real_org_prc, item_cs_prec_num, 8);
                // Lengths are taken from the raw decimal text, not from the formatted strings.
                // foodPriLen2 is at least 5, so short prices still reserve five units.
                int item_cs_priceLen = Print.GetSubString(real_org_prc.ToString());

                string foodPrice = printCom.CutQty(real_real_prc, item_cs_prec_num, 8);
                int foodPriLen2 = Print.GetSubString(real_real_prc.ToString()) < 5 ? 5 : Print.GetSubString(real_real_prc.ToString());

                // Length of the line amount formatted with 2 decimals; it is used to pull the
                // amount column left.
                int foodPriLen1 = Print.GetSubString(printCom.CutQty(param.real_amt, 2, 8));//价格长度


                // Columns print only when the Taste entry exists and is enabled; otherwise this
                // line gets only its method and flavour rows.
                if (printDetail != null && printDetail.isPrint)
                {
                    // Set children show their prices only when the ItemcsPrice entry is enabled;
                    // otherwise a blank placeholder keeps the column count.
                    if (param.isprimary != null && param.isprimary.Equals("0"))
                    {
                        PosPrintDetail printDetailItemcsprice = listPrintDetail.Find(x => x.PrintTag == "ItemcsPrice");//宴席菜原价列
                        foreach (var detail in listPrintDetail)
                        {
                            if (detail.isPrint && detail.PrintTag.Equals("FoodName"))
                            {
                                // The name gets its own line when twice the summed lengths exceed
                                // the line length. For example, 8 + 3 + 4 + 5 + 5 = 25, and
                                // doubled that is 50, which exceeds 32.
                                if ((strLen + foodNumLen + item_cs_priceLen + foodPriLen2 + foodPriLen1) * 2 > printStrLen)
                                {
                                    // A child name that needs its own line is indented by
                                    // (AreaWidth - 4 * printStrWidth) / 5, which is 67 dots for
                                    // 384 and 12.
                                    pr = GetPRow(item_name, (AreaWidth - 4 * printStrWidth) / 5, true, nWidthTimes, nHeightTimes);
                                }
                                else
                                {
                                    pr = GetPRow(item_name, 0, false, nWidthTimes, nHeightTimes);
                                }

                                pRows.Add(pr);
                            }
                            if (detail.isPrint && detail.PrintTag.Equals("FoodNumber"))
                            {
                                // Quantity column at (AreaWidth - length * width) / 4: one unit at
                                // width 12 on 384 dots gives 93. The raw quantity is printed, not
                                // the formatted foodNumber.
                                pr = GetPRow(param.sub_qty.ToDecimal().ToString() + unit, (AreaWidth - foodNumLen * printStrWidth) / 4, false, nWidthTimes, nHeightTimes);
                                pRows.Add(pr);
                            }
                            if (detail.isPrint && detail.PrintTag.Equals("MXOriginalPrice"))
                            {
                                string str = printDetailItemcsprice != null && printDetailItemcsprice.isPrint ? real_org_prc.ToString() : " ";
                                // Original price at the quarter gap times 2, sized by the raw
                                // original-price length.
                                pr = GetPRow(str, (AreaWidth - item_cs_priceLen * printStrWidth) / 4 * 2, false, nWidthTimes, nHeightTimes);
                                pRows.Add(pr);
                            }
                            if (detail.isPrint && detail.PrintTag.Equals("RealPrice"))
                            {
                                string str = printDetailItemcsprice != null && printDetailItemcsprice.isPrint ? real_real_prc.ToString() : " ";
                                pr = GetPRow(str, (AreaWidth - foodPriLen2 * printStrWidth) / 4 * 3, false, nWidthTimes, nHeightTimes);
                                pRows.Add(pr);
                            }
                            if (detail.isPrint && detail.PrintTag.Equals("SmallPlan"))
                            {
                                string str = printDetailItemcsprice != null && printDetailItemcsprice.isPrint ? param.real_amt.ToString("#0.00") : " ";
                                // The amount column ends the row at (384 - 5 * 12) / 4 * 4 = 324,
                                // less twice the amount length; an amount of 5 units gives 314.
                                pr = GetPRow(str, (AreaWidth - foodPriLen2 * printStrWidth) / 4 * 4 - foodPriLen1 * 2, true, nWidthTimes, nHeightTimes);
                                pRows.Add(pr);
                            }
                        }

                    }
                    else
                    {
                        Log.WriteDebug("打印明细：" + JsonHelp.ToString<List<PosPrintDetail>>(listPrintDetail));
                        foreach (var detail in listPrintDetail)
                        {
                            if (detail.isPrint && detail.PrintTag.Equals("FoodName"))
                            {
                                if ((strLen + foodNumLen + item_cs_priceLen + foodPriLen2 + foodPriLen1) * 2 > printStrLen)
                                {
                                    pr = GetPRow(item_name, 0, true, nWidthTimes, nHeightTimes);
                                }
                                else
                                {
                                    pr = GetPRow(item_name, 0, false, nWidthTimes, nHeightTimes);
                                }
                                pRows.Add(pr);
                            }
                            if (detail.isPrint && detail.PrintTag.Equals("FoodNumber"))
                            {
                                pr = GetPRow(param.sub_qty.ToDecimal().ToString() + unit, (AreaWidth - foodNumLen * printStrWidth) / 4, false, nWidthTimes, nHeightTimes);
                                pRows.Add(pr);
                            }
                            if (detail.isPrint && detail.PrintTag.Equals("MXOriginalPrice"))
                            {
                                pr = GetPRow(real_org_prc.ToString(), (AreaWidth - item_cs_priceLen * printStrWidth) / 4 * 2, false, nWidthTimes, nHeightTimes);
                                pRows.Add(pr);
                            }
                            if (detail.isPrint && detail.PrintTag.Equals("RealPrice"))
                            {
                                pr = GetPRow(real_real_prc.ToString(), (AreaWidth - foodPriLen2 * printStrWidth) / 4 * 3, false, nWidthTimes, nHeightTimes);
                                pRows.Add(pr);
                            }
                            if (detail.isPrint && detail.PrintTag.Equals("SmallPlan"))
                            {
                                pr = GetPRow(param.real_amt.ToString("#0.00"), (AreaWidth - foodPriLen2 * printStrWidth) / 4 * 4 - foodPriLen1 * 2, true, nWidthTimes, nHeightTimes);
                                pRows.Add(pr);
                            }
                        }
                    }

                    // The return-reason row is added whenever the returntxt entry is enabled, even
                    // when the memo is empty.
                    PosPrintDetail posPrintDetailTable = printCom.GetPostPrintDetail(listPrintDetail, "returntxt");
                    if (posPrintDetailTable != null && posPrintDetailTable.isPrint)
                    {
                        PrintText = "退品原因：" + ret_memo;
                        pr = GetPRow(PrintText, 0, true, nWidthTimes, nHeightTimes);
                        pRows.Add(pr);
                    }
                }

                //加做法、口味...
                List<pos_detailtaste> lstTaste = param.lstTaste;
                if (lstTaste != null && lstTaste.Count > 0)
                {
                    // Methods ("01") and then flavours ("02") are laid out in the dot-positioned
                    // form. The quantity length and amount length are passed so their columns line
                    // up with this line.
                    GetPRowMethod(ref pRows, listPrintDetail, lstTaste, true, "01", param.sub_qty.ToDecimal(), foodNumLen, param.sub_qty.ToString(), foodPriLen1);
                    GetPRowMethod(ref pRows, listPrintDetail, lstTaste, true, "02", param.sub_qty.ToDecimal(), foodNumLen, param.sub_qty.ToString(), foodPriLen1);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(IpBWPrinter), ex.Message);
            }
        }

        /// <summary>
        /// Lays out a banquet package line: an optional package header carrying the package price,
        /// then each included dish with its quantity and zero prices.
        /// </summary>
        protected void GetPRowYxj(ref List<PRows> pRows, List<PosPrintDetail> listPrintDetail, pos_printdetailParam param, bool AddTop)
        {
            PRows pr = new PRows();

            string foodUnit = param.item_size.ToStringEx();
            if (string.IsNullOrWhiteSpace(foodUnit))
            {
                foodUnit = param.unit_no.ToStringEx();
            }
            foodUnit = string.IsNullOrWhiteSpace(foodUnit) ? foodUnit : "/" + foodUnit;
            // Magnification comes from the shared fontsize left by the previous entry.
            nWidthTimes = comm.GetWidth(fontsize);
            nHeightTimes = comm.GetHeight(fontsize);

            int foodnameLen = Print.GetSubString(param.item_name);
            int foodPriLen1 = Print.GetSubString(param.yxj_amt.ToString());//价格长度
            // AddTop is isPrintTitle from GetPrintText, so the package price is counted into both
            // totals, and the header printed, only for the first line of a shared slip.
            if (AddTop)
            {
                totalOrg += param.yxj_amt;
                totalPri += param.yxj_amt;

                // A fixed 15 units is added for the other columns in the overflow test. When the
                // doubled sum exceeds printStrLen, the header name ends its row.
                if ((Print.GetSubString("1 宴席菜品") + 15 + foodPriLen1) * 2 > printStrLen)
                {
                    pr = GetPRow("1 宴席菜品", nOrgx, true, nWidthTimes, nHeightTimes);
                }
                else
                {
                    pr = GetPRow("1 宴席菜品", nOrgx, false, nWidthTimes, nHeightTimes);
                }

                pRows.Add(pr);
                // Columns are spaced at (AreaWidth - 5 * printStrWidth) / 4 times 1, 2 and 3,
                // which is 81, 162 and 243 dots for 384 and 12.
                pr = GetPRow("1", (AreaWidth - 5 * printStrWidth) / 4, false, nWidthTimes, nHeightTimes);
                pRows.Add(pr);
                pr = GetPRow("0", (AreaWidth - 5 * printStrWidth) / 4 * 2, false, nWidthTimes, nHeightTimes);
                pRows.Add(pr);
                // No amount column follows the header's price, and the price row has no line feed.
                pr = GetPRow(param.yxj_amt.ToString(), (AreaWidth - 5 * printStrWidth) / 4 * 3, false, nWidthTimes, nHeightTimes);
                pRows.Add(pr);
            }

            foreach (var detail in listPrintDetail)
            {
                if (detail.isPrint && detail.PrintTag.Equals("FoodName"))
                {
                    if ((foodnameLen + 15 + foodPriLen1) * 2 > printStrLen)
                    {
                        // Dish names start at the shared nOrgx value left by earlier rows.
                        pr = GetPRow(param.item_name, nOrgx, true, nWidthTimes, nHeightTimes);
                    }
                    else
                    {
                        pr = GetPRow(param.item_name, nOrgx, false, nWidthTimes, nHeightTimes);
                    }
                    pRows.Add(pr);
                }
                if (detail.isPrint && detail.PrintTag.Equals("FoodNumber"))
                {
                    pr = GetPRow(param.sub_qty.ToDecimal().ToString() + foodUnit, (AreaWidth - 5 * printStrWidth) / 4, false, nWidthTimes, nHeightTimes);
                    pRows.Add(pr);
                }
                if (detail.isPrint && detail.PrintTag.Equals("MXOriginalPrice"))
                {
                    pr = GetPRow("0", (AreaWidth - 5 * printStrWidth) / 4 * 2, false, nWidthTimes, nHeightTimes);
                    pRows.Add(pr);
                }
                if (detail.isPrint && detail.PrintTag.Equals("RealPrice"))
                {
                    pr = GetPRow("0", (AreaWidth - 5 * printStrWidth) / 4 * 3, false, nWidthTimes, nHeightTimes);
                    pRows.Add(pr);
                }
                if (detail.isPrint && detail.PrintTag.Equals("SmallPlan"))
                {
                    // Amount column at 81 * 4 - 8 = 316 in the same example; it ends the dish row.
                    pr = GetPRow("0", (AreaWidth - 5 * printStrWidth) / 4 * 4 - 8, true, nWidthTimes, nHeightTimes);
                    pRows.Add(pr);
                }
            }
        }

        /// <summary>
        /// Lays out one line of a kitchen-style slip: optional column heading, numbered name,
        /// quantity with unit, an optional price, the return reason, then method and flavour rows.
        /// Only totalPri is added to here.
        /// </summary>
        protected void GetPRowInfo(ref List<PRows> pRows, List<PosPrintDetail> listPrintDetail, PosPrintDetail printDetail, int i, pos_printdetailParam param, bool flag, string cookrule, bool setTaoCai)
        {
            try
            {
                PRows pr = new PRows();

                string PrintText = "";

                int sheet_sort = param.sheet_sort;
                decimal sub_qty = param.sub_qty.ToDecimal();
                decimal real_real_price = param.real_prc.ToDecimal();
                int item_id = param.item_id.ToIntEx();
                string item_name = param.item_name;//菜名
                string ret_memo = param.ret_memo;//退菜原因
                string sx = (i + 1).ToString() + ".";//序号
                // Under rule "1" each item is numbered "1."; PrintOut restarts the totals for
                // each ticket.
                if (cookrule == "1")
                {
                    sx = 1.ToString() + ".";
                }

                int sxlen = Print.GetSubString(sx);//序号长度
                int strLen = Print.GetSubString(item_name);//菜名长度

                // totalOrg is not touched in this layout. Children add their quantity, or the main
                // line's quantity, times the real price.
                if (flag)
                {
                    totalPri += param.real_amt; //现打各菜品的原价累计在这计算
                }
                else        //套菜子菜在这计算
                {
                    totalPri += (ZC_qty == 0 ? sub_qty : ZC_qty) * real_real_price;//累计套菜子项
                }
                // Set children are indented and marked with ☆, and their length is measured again
                // after the prefix.
                if (param.isprimary.ToStringEx() == "0")
                {
                    //菜名加标记
                    item_name = "  ☆" + item_name;
                    strLen = Print.GetSubString(item_name);
                }

                // A set-meal main line gets ★ and its sequence number; its length is measured
                // before the number is prepended. Other main lines get only the number, and
                // children get none.
                if (param.is_itemcs.ToStringEx() == "1" && param.isprimary.ToStringEx() == "1")
                {
                    item_name = "★" + item_name;
                    strLen = Print.GetSubString(item_name);
                    item_name = sx + item_name;//序号
                }
                else
                {
                    if (flag)
                    {
                        item_name = sx + item_name;//序号
                    }
                }

                // Column heading rule: under rule "1" before every line, otherwise only before the
                // first line (i == 0). It is left out for a child passed with setTaoCai whose
                // isprimary is "0".
                bool lineTitle = false;
                if (setTaoCai)
                {
                    if (cookrule == "1")
                    {
                        lineTitle = true;
                        if (param.isprimary.ToStringEx() == "0")
                        {
                            lineTitle = false;
                        }
                    }
                    else
                    {
                        if (i == 0)
                        {
                            lineTitle = true;
                        }
                        if (param.isprimary.ToStringEx() == "0")
                        {
                            lineTitle = false;
                        }
                    }
                }
                else
                {
                    if (cookrule == "1")
                    {
                        lineTitle = true;
                    }
                    else
                    {
                        if (i == 0)
                        {
                            lineTitle = true;
                        }
                    }
                }

                string unit = param.item_size.ToStringEx();//单位
                if (string.IsNullOrWhiteSpace(unit))
                {
                    unit = param.unit_no.ToStringEx();
                }
                unit = string.IsNullOrWhiteSpace(unit) ? unit : "/" + unit;

                //口味
                printDetail = printCom.GetPostPrintDetail(listPrintDetail, "taste");
                bool taste_newline = false;
                if (printDetail != null)
                {
                    taste_newline = printDetail.lineFeed;
                }

                int unitLen = Print.GetSubString(unit);//单位长度

                //菜品数量
                printDetail = printCom.GetPostPrintDetail(listPrintDetail, "num");
                fontsize = "小号字体";
                int num = 0;
                if (printDetail != null)
                {
                    fontsize = printDetail.fontSize;
                    num = printDetail.round;
                }

                nWidthTimes = comm.GetWidth(fontsize);
                nHeightTimes = comm.GetHeight(fontsize);
                printStrLen = comm.GetLength(temp_len, fontsize);
                printStrWidth = comm.GetCharWidth(chaWidth, fontsize);

                // price holds the formatted quantity, with the unit appended when the unit entry
                // is enabled; foodNum is the same quantity without a unit.
                string price = printCom.CutQty(sub_qty, num, 7);
                nOrgx = 0;

                string foodNum = printCom.CutQty(sub_qty, num, 7);
                int foodNumLen = Print.GetSubString(foodNum);

                printDetail = printCom.GetPostPrintDetail(listPrintDetail, "unit");
                if (printDetail != null && printDetail.isPrint)
                {
                    price += unit;
                }
                int priceLen = Print.GetSubString(price);//数量长度

                //菜品价格
                printDetail = printCom.GetPostPrintDetail(listPrintDetail, "pri");
                // Price decimals default to 2 when the template has no pri entry. npri2 always
                // uses 2 decimals and positions the quantity column.
                int pri = 2;
                if (printDetail != null)
                {
                    pri = printDetail.round;
                }
                string npri = printCom.CutQty(real_real_price, pri, 8);
                int npriLen = Print.GetSubString(npri);//价格长度

                string npri2 = printCom.CutQty(real_real_price, 2, 8);
                int npriLen2 = Print.GetSubString(npri2);//价格长度

                // The price column exists only when the pri entry is present and enabled.
                if (printDetail != null && printDetail.isPrint)
                {
                    string titleItem = "  菜品";
                    int txt1Len = Print.GetSubString(titleItem);
                    string titleSize = "数量";
                    printDetail = printCom.GetPostPrintDetail(listPrintDetail, "unit");
                    if (printDetail != null && printDetail.isPrint)
                    {
                        titleSize = "  数量";
                    }
                    int txt2Len = Print.GetSubString(titleSize);

                    string titlePri = "价格";
                    int txt3Len = Print.GetSubString(titlePri);

                    if (lineTitle)
                    {
                        nOrgx = 0;
                        pr = GetPRow(titleItem, nOrgx, false, 0, 0);
                        pRows.Add(pr);
                        // The quantity heading is right-aligned before the price, with headings
                        // using chaWidth and no magnification: 384 - 4 * 12 - 4 * 12 = 288 for a
                        // 4-unit heading and a 4-unit price.
                        nOrgx = AreaWidth - txt2Len * chaWidth - npriLen * printStrWidth;
                        pr = GetPRow(titleSize, nOrgx, false, 0, 0);
                        pRows.Add(pr);
                        // The price heading is right-aligned: 384 - 48 = 336 for a 4-unit heading.
                        nOrgx = AreaWidth - txt3Len * chaWidth;
                        pr = GetPRow(titlePri, nOrgx, true, 0, 0);
                        pRows.Add(pr);

                        // A dash rule of temp_len characters follows the heading and leaves nOrgx
                        // at 0 for the name.
                        PrintText = "-".PadLeft(temp_len, '-');
                        nOrgx = 0;
                        pr = GetPRow(PrintText, nOrgx, true, 0, 0);
                        pRows.Add(pr);
                    }

                    // When sequence, name, quantity and price lengths together exceed printStrLen,
                    // quantity and price move to the next line: 2 + 20 + 6 + 6 = 34 exceeds 32.
                    if (sxlen + strLen + priceLen + npriLen > printStrLen)//信息长度超指定长度则换行
                    {
                        pr = GetPRow(item_name, nOrgx, true, nWidthTimes, nHeightTimes);
                        pRows.Add(pr);
                        // Quantity is right-aligned before a price slot sized by the 2-decimal
                        // price: 384 - 5 * 12 - 4 * 12 = 276.
                        pr = GetPRow(price, AreaWidth - priceLen * printStrWidth - npriLen2 * printStrWidth, false, nWidthTimes, nHeightTimes);
                        pRows.Add(pr);
                        // The price is right-aligned to the area edge, ending the row.
                        pr = GetPRow(npri, AreaWidth - npriLen * printStrWidth, true, nWidthTimes, nHeightTimes);
                        pRows.Add(pr);
                    }
                    else
                    {
                        pr = GetPRow(item_name, nOrgx, false, nWidthTimes, nHeightTimes);
                        pRows.Add(pr);
                        pr = GetPRow(price, AreaWidth - priceLen * printStrWidth - npriLen2 * printStrWidth, false, nWidthTimes, nHeightTimes);
                        pRows.Add(pr);
                        pr = GetPRow(npri, AreaWidth - npriLen * printStrWidth, true, nWidthTimes, nHeightTimes);
                        pRows.Add(pr);
                    }

                    PosPrintDetail posPrintDetailTable = printCom.GetPostPrintDetail(listPrintDetail, "returntxt");
                    if (posPrintDetailTable != null && posPrintDetailTable.isPrint)
                    {
                        PrintText = "退品原因：" + ret_memo;
                        pr = GetPRow(PrintText, 0, true, nWidthTimes, nHeightTimes);
                        pRows.Add(pr);
                    }
                }
                else
                {
                    string titleItem = "  菜品";
                    int txt1Len = Print.GetSubString(titleItem);
                    string titleSize = "数量";
                    printDetail = printCom.GetPostPrintDetail(listPrintDetail, "unit");
                    if (printDetail != null && printDetail.isPrint)
                    {
                        titleSize = "  数量";
                    }
                    int txt2Len = Print.GetSubString(titleSize);

                    if (lineTitle)
                    {
                        nOrgx = 0;
                        pr = GetPRow(titleItem, nOrgx, false, 0, 0);
                        pRows.Add(pr);
                        // Without prices, the quantity heading sits at the right edge.
                        nOrgx = AreaWidth - txt2Len * chaWidth;
                        pr = GetPRow(titleSize, nOrgx, true, 0, 0);
                        pRows.Add(pr);

                        PrintText = "-".PadLeft(temp_len, '-');
                        nOrgx = 0;
                        pr = GetPRow(PrintText, nOrgx, true, 0, 0);
                        pRows.Add(pr);
                    }

                    if (sxlen + strLen + priceLen > printStrLen)
                    {
                        pr = GetPRow(item_name, nOrgx, true, nWidthTimes, nHeightTimes);
                        pRows.Add(pr);
                        // Quantity is right-aligned to the edge: a 5-unit value at width 12 on 384
                        // starts at 324.
                        pr = GetPRow(price, AreaWidth - priceLen * printStrWidth, true, nWidthTimes, nHeightTimes);
                        pRows.Add(pr);
                    }
                    else
                    {
                        pr = GetPRow(item_name, nOrgx, false, nWidthTimes, nHeightTimes);
                        pRows.Add(pr);
                        pr = GetPRow(price, AreaWidth - priceLen * printStrWidth, true, nWidthTimes, nHeightTimes);
                        pRows.Add(pr);
                    }

                    PosPrintDetail posPrintDetailTable = printCom.GetPostPrintDetail(listPrintDetail, "returntxt");
                    if (posPrintDetailTable != null && posPrintDetailTable.isPrint)
                    {
                        PrintText = "退品原因：" + ret_memo;
                        pr = GetPRow(PrintText, 0, true, nWidthTimes, nHeightTimes);
                        pRows.Add(pr);
                    }
                }

                //加做法、口味...
                List<pos_detailtaste> lstTaste = param.lstTaste;
                if (lstTaste != null && lstTaste.Count > 0)
                {
                    // Methods, then flavours. The taste entry's line-feed flag chooses dot
                    // positioning (true) or measured layout (false), aligned to this line's
                    // quantity length and 2-decimal price length.
                    GetPRowMethod(ref pRows, listPrintDetail, lstTaste, taste_newline, "01", sub_qty, priceLen, foodNum, npriLen2);
                    GetPRowMethod(ref pRows, listPrintDetail, lstTaste, taste_newline, "02", sub_qty, priceLen, foodNum, npriLen2);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(IpBWPrinter), ex.Message);
            }
        }

        /// <summary>
        /// Adds rows for one taste type ("01" methods, "02" flavours) under a label and adds each
        /// surcharge to totalPri and totalOrg. linefeed picks dot-positioned rows; otherwise
        /// pixel-measured rows are built with g.
        /// </summary>
        protected void GetPRowMethod(ref List<PRows> pRows, List<PosPrintDetail> listPrintDetail, List<pos_detailtaste> lstTaste
            , bool linefeed, string tasteType
            , decimal foodNum, int foodNumLen, string numText, int foodPriLen1)
        {
            try
            {
                PRows pr = new PRows();

                if (linefeed)
                {
                    // Types are matched with Contains, so an entry counts for every code its
                    // taste_type contains.
                    List<pos_detailtaste> l = lstTaste.Where(p => p.taste_type.Contains(tasteType)).ToList();
                    if (l != null && l.Count > 0)
                    {
                        string no = "";
                        string name = "";
                        decimal tstePri = 0m;
                        string strMethod = "  做法:";
                        if (tasteType == "02")
                        {
                            strMethod = "  口味:";
                        }
                        int strMethodLen = Print.GetSubString(strMethod);
                        nOrgx = 0;
                        // The label row sits at the left margin without a line feed, and each name
                        // then starts right after it.
                        pr = GetPRow(strMethod, nOrgx, false, nWidthTimes, nHeightTimes);
                        pRows.Add(pr);
                        foreach (var obj in l)
                        {
                            // The name offset is the label length times chaWidth: a label of 7
                            // units at 12 dots gives 84.
                            nOrgx = (strMethodLen) * chaWidth;
                            no = obj.taste_no.ToStringEx();
                            string isdous = bizOrder.GetQtyDou(softid, no);
                            // When GetQtyDou returns "1", the surcharge is multiplied: by
                            // Main_csqty when that is positive, otherwise by the line quantity.
                            // Quantity 2 with add_range 3 adds 6 to both totals.
                            if (isdous == "1")//按倍数计算
                            {
                                if (obj.Main_csqty > 0)//是套菜主菜
                                {
                                    tstePri = obj.Main_csqty * obj.add_range.ToDecimal();
                                    totalPri += obj.Main_csqty * obj.add_range.ToDecimal();
                                    totalOrg += obj.Main_csqty * obj.add_range.ToDecimal();
                                }
                                else
                                {
                                    tstePri = foodNum * obj.add_range.ToDecimal();
                                    totalPri += foodNum * obj.add_range.ToDecimal();
                                    totalOrg += foodNum * obj.add_range.ToDecimal();
                                }
                            }
                            else
                            {
                                // Otherwise the surcharge counts once per line, and only when the
                                // quantity is positive.
                                if (foodNum > 0)//存在数量的菜
                                {
                                    totalPri += obj.add_range.ToDecimal();
                                    totalOrg += obj.add_range.ToDecimal();
                                    tstePri = obj.add_range.ToDecimal();
                                }
                            }
                            name = obj.taste_name.ToStringEx();
                            int strLen = Print.GetSubString(name);//名称长度
                            PosPrintDetail printDetailMethodPri = printCom.GetPostPrintDetail(listPrintDetail, "pri");
                            int pri = 2;
                            if (printDetailMethodPri != null)
                            {
                                pri = printDetailMethodPri.round;
                            }
                            // The price is formatted from its absolute value with the pri entry's
                            // decimal places, 2 by default.
                            string npri = printCom.CutQty(Math.Abs(tstePri), pri, 8);
                            int npriLen = Print.GetSubString(npri);//价格长度
                            if (printDetailMethodPri != null && printDetailMethodPri.isPrint)
                            {
                                // When label, name, quantity and price together exceed the line
                                // length, quantity and price go onto a row of their own.
                                if (strMethodLen + strLen + foodNumLen + npriLen > printStrLen)
                                {
                                    if (strMethodLen + strLen > printStrLen)
                                    {
                                        // A name longer than the line is split once: the first
                                        // printStrLen units, then all the rest on one row.
                                        string str1 = Print.GetSubString(name, printStrLen);
                                        string str2 = name.Substring(str1.Length);
                                        pr = GetPRow(str1, nOrgx, true, nWidthTimes, nHeightTimes);
                                        pRows.Add(pr);
                                        pr = GetPRow(str2, nOrgx, true, nWidthTimes, nHeightTimes);
                                        pRows.Add(pr);
                                    }
                                    else
                                    {
                                        pr = GetPRow(name, nOrgx, true, nWidthTimes, nHeightTimes);
                                        pRows.Add(pr);
                                    }
                                    // Quantity is placed before the price slot, at AreaWidth -
                                    // (quantity length + amount length) * width, matching the dish
                                    // line above.
                                    pr = GetPRow(numText, AreaWidth - foodNumLen * printStrWidth - foodPriLen1 * printStrWidth, false, nWidthTimes, nHeightTimes);
                                    pRows.Add(pr);
                                    pr = GetPRow(npri, AreaWidth - npriLen * printStrWidth, true, nWidthTimes, nHeightTimes);
                                    pRows.Add(pr);
                                }
                                else
                                {
                                    pr = GetPRow(name, nOrgx, false, nWidthTimes, nHeightTimes);
                                    pRows.Add(pr);
                                    pr = GetPRow(numText, AreaWidth - foodNumLen * printStrWidth - foodPriLen1 * printStrWidth, false, nWidthTimes, nHeightTimes);
                                    pRows.Add(pr);
                                    pr = GetPRow(npri, AreaWidth - npriLen * printStrWidth, true, nWidthTimes, nHeightTimes);
                                    pRows.Add(pr);
                                }
                            }
                            else
                            {
                                if (strMethodLen + strLen + foodNumLen > printStrLen)
                                {
                                    if (strMethodLen + strLen > printStrLen)
                                    {
                                        string str1 = Print.GetSubString(name, printStrLen);
                                        string str2 = name.Substring(str1.Length);
                                        pr = GetPRow(str1, nOrgx, true, nWidthTimes, nHeightTimes);
                                        pRows.Add(pr);
                                        pr = GetPRow(str2, nOrgx, true, nWidthTimes, nHeightTimes);
                                        pRows.Add(pr);
                                    }
                                    else
                                    {
                                        pr = GetPRow(name, nOrgx, true, nWidthTimes, nHeightTimes);
                                        pRows.Add(pr);
                                    }
                                    pr = GetPRow(numText, AreaWidth - foodNumLen * printStrWidth, true, nWidthTimes, nHeightTimes);
                                    pRows.Add(pr);
                                }
                                else
                                {
                                    // On bill slips, recognised by the first row's text, the name
                                    // is right-aligned before " : " and the surcharge. With name 4
                                    // and price 4 at width 12, the name starts at 384 - 120 = 264
                                    // and the price at 384 - 84 = 300. pRows must already hold a
                                    // row here.
                                    if (pRows[0].PrintText.Equals("预打账单") || pRows[0].PrintText.Equals("结账单"))
                                    {
                                        nOrgx = AreaWidth - (Print.GetSubString(name) + npriLen + 2) * printStrWidth;
                                        pr = GetPRow(name, nOrgx, false, nWidthTimes, nHeightTimes);
                                        pRows.Add(pr);
                                        pr = GetPRow(" : " + tstePri.ToString(), AreaWidth - (npriLen + 3) * printStrWidth, true, nWidthTimes, nHeightTimes);
                                        pRows.Add(pr);
                                    }
                                    else
                                    {
                                        pr = GetPRow(name, nOrgx, false, nWidthTimes, nHeightTimes);
                                        pRows.Add(pr);
                                        pr = GetPRow(numText, AreaWidth - foodNumLen * printStrWidth, true, nWidthTimes, nHeightTimes);
                                        pRows.Add(pr);
                                    }

                                }
                            }
                        }
                    }
                }
                else
                {
                    // Measured branch: names from teste_txt are joined with commas, the label goes
                    // at x 0, and the name rows start at the label's measured width on the lines
                    // below it.
                    List<pos_detailtaste> l = lstTaste.Where(p => p.taste_type.Contains(tasteType)).ToList();
                    if (l != null && l.Count > 0)
                    {
                        string name = "";
                        string strMethod = "  做法:";
                        if (tasteType == "02")
                        {
                            strMethod = "  口味:";
                        }
                        int strMethodLen = Print.GetSubString(strMethod);
                        float strMethodLenF = GetXWidth(strMethod);
                        x = 0.0f;
                        pr = GetPRow(strMethod, "小号字体", true, x, y, 0);
                        pRows.Add(pr);
                        // x moves past the label and y down by its height, so every name row sits
                        // below the label and to its right.
                        x = g.MeasureString(strMethod, GetFont("小号字体")).Width;
                        y += g.MeasureString(strMethod, GetFont("小号字体")).Height;
                        foreach (var obj in l)
                        {
                            name = name + obj.teste_txt.ToStringEx() + ",";
                            string isdous = bizOrder.GetQtyDou(softid, obj.taste_no.ToStringEx());
                            if (isdous == "1")//按倍数计算
                            {
                                // Surcharges are added as in the other branch, except that there
                                // is no Main_csqty case.
                                totalPri += foodNum * obj.add_range.ToDecimal();
                                totalOrg += foodNum * obj.add_range.ToDecimal();
                            }
                            else
                            {
                                if (foodNum > 0)//存在数量的菜
                                {
                                    totalPri += obj.add_range.ToDecimal();
                                    totalOrg += obj.add_range.ToDecimal();
                                }
                            }
                        }
                        name = name.TrimEnd(new char[] { ',' });
                        // nl is the number of characters that fit after the label: the line
                        // length less the label's length.
                        int nl = printStrLen - strMethodLen;
                        float nl_1 = GetXWidth(name, fontsize);
                        int nLen = Print.GetSubString(name);//名称长度
                        // pn is the number of pieces rounded up: nl 25 and 60 units give 2 with
                        // remainder 10, so pn is 3.
                        int pn = nLen / nl;
                        int yc = nLen % nl;
                        if (yc > 0)
                        { pn += 1; }
                        if (pn > 1)//名称换行
                        {
                            for (int k = 0; k < pn; k++)
                            {
                                // While the label plus the remaining name is wider than width in
                                // pixels, a piece of nl units is cut off; otherwise the remainder
                                // goes out whole.
                                if (strMethodLenF + nl_1 > width)
                                {
                                    string str1 = Print.GetSubString(name, nl);
                                    name = name.Substring(str1.Length);
                                    nl_1 = GetXWidth(name, fontsize);
                                    pr = GetPRow(str1, fontsize, true, x, y, 0);
                                    pRows.Add(pr);
                                    y += g.MeasureString(str1, GetFont(fontsize)).Height;
                                }
                                else
                                {
                                    pr = GetPRow(name, fontsize, true, x, y, 0);
                                    pRows.Add(pr);
                                    y += g.MeasureString(name, GetFont(fontsize)).Height;
                                }
                            }
                        }
                        else
                        {
                            // A single row gets nOrgx set to twice its measured width.
                            pr = GetPRow(name, fontsize, true, x, y, Convert.ToInt32(nl_1 * 2));
                            pRows.Add(pr);
                            y += g.MeasureString(name, GetFont(fontsize)).Height;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(IpBWPrinter), ex.Message);
            }
        }
        private Font GetFont(string fontSize = "小号字体")
        {
            return comm.GetFont(fontSize);
        }
        private float GetXWidth(string text, string fontSize = "小号字体")
        {
            float len = 0;
            // Measured pixel width of the text in the given font, padding included.
            len = g.MeasureString(text, GetFont(fontSize)).Width;
            return len;
        }
        private float GetCharWidth(string fontSize = "小号字体")
        {
            // The width of "--" minus the width of "-" gives one character's advance, cancelling
            // the fixed padding that MeasureString adds to each measurement.
            float onelen = g.MeasureString("-", GetFont(fontSize)).Width;
            float twolen = g.MeasureString("--", GetFont(fontSize)).Width;
            float twolen1 = twolen - onelen;
            return twolen1;
        }

        /// <summary>
        /// Builds one or two measured rows for a text in its template entry's font, moving y down
        /// by each row's height; x is reset to 0.
        /// </summary>
        private void DrawStringCommon(Graphics g, PosPrintDetail printDetail, string printText, bool isAdd, bool lineFeed
            , ref List<PRows> pRows, ref float x, ref float y)
        {
            PRows pr = new PRows();
            x = 0.0f;

            string s_fontSize = printDetail.fontSize;
            int strLen = Print.GetSubString(printText);
            // Overwrites the shared printStrLen with the number of characters of this font that
            // fit in width.
            printStrLen = (width / GetCharWidth(s_fontSize)).ToIntEx();
            if (strLen > printStrLen)
            {
                string str1 = Print.GetSubString(printText, printStrLen);
                pr = GetPRow(str1, s_fontSize, lineFeed, x, y, 0);
                pRows.Add(pr);
                y += g.MeasureString(str1, GetFont(s_fontSize)).Height;
                // At most two rows are produced even when the text needs more.
                string str2 = printText.Substring(str1.Length);
                pr = GetPRow(str2, s_fontSize, lineFeed, x, y, 0);
                pRows.Add(pr);
                y += g.MeasureString(str2, GetFont(s_fontSize)).Height;
            }
            else
            {
                pr = GetPRow(printText, s_fontSize, lineFeed, x, y, 0);
                pRows.Add(pr);
                y += g.MeasureString(printText, GetFont(s_fontSize)).Height;
            }
        }

        #endregion

        #region 线程打印

        /// <summary>
        /// Main entry. It sets up per-call state, builds slips either from free text (printTexts)
        /// or from the template and order lines, then prints each slip PrintNum times. It returns
        /// false only when an exception is caught inside the try.
        /// </summary>
        public bool PrintOut(List<pos_printdetailParam> lstPrint, PosPrinter posPrinter
            , List<PrintText> printTexts = null
             , List<vip_infoParam> lstvip_info = null)
        {
            Log.WriteDebug("进入打印入口");
            bool isSuccess = true;
            listPObj = new List<PrintObject>();

            // The Graphics object is created once and reused by every later call on this instance.
            if (g == null)
                g = Graphics.FromImage(bmp);
            this.lstPrint = lstPrint;
            this.posPrinter = posPrinter;
            softid = posPrinter.softId.ToIntEx();
            sheet_no = posPrinter.sheetNo.ToStringEx();
            print_type = posPrinter.printType;
            //截取单号设置
            string isCutSheetNo = bizOrder.GetLocalValue("btnIsCutSheetno");
            // Convert.ToBoolean accepts "true" or "false" in any letter case. This parse and the
            // master lookup sit outside the try, so their exceptions reach the caller.
            IsCutNum = !string.IsNullOrWhiteSpace(isCutSheetNo) && Convert.ToBoolean(isCutSheetNo);
            SheetNoCutNum = PosConfig.PosInstance.PrintStyle.SheetNoCutNum;
            //单据基本信息
            if (printTexts == null || !(printTexts.Count > 0))
            {
                pos_master master = new pos_master();
                master = bizOrder.SelectPosMaster(softid, sheet_no);
                if (master != null)
                {
                    sheet_type = master.sheet_type;
                    if (lstPrint != null && lstPrint.Count > 0)
                        oper_date = lstPrint.Max(x => x.oper_date).ToStringEx();
                    else
                        oper_date = master.oper_date.ToStringEx();
                    pos_memo = master.pos_memo;

                    //翻台显示编号设置
                    desk_no = master.dr_name;
                    // A dr_no with an underscore adds its second segment to the table name: dr_no
                    // A01_2 with table name Hall 5 gives Hall 52.
                    if (master.dr_no.IndexOf("_") != -1)
                    {
                        desk_no = master.dr_name + master.dr_no.Split('_')[1];
                    }
                }
                //获取流水的尾号
                int len = comm.GetFlowLength();
                // Keeps the last len characters: with len 4, S00012345 becomes 2345. Shorter
                // numbers are used whole.
                flowid = sheet_no.Length > len ? sheet_no.Substring(sheet_no.Length - len, len) : sheet_no;
            }

            try
            {
                // Free-text path. Copies, feed distance and cut command come from the first order
                // line, so lstPrint must hold at least one line here too.
                if (printTexts != null && printTexts.Count > 0)
                {
                    bool isCashBox = false;

                    PrintObject p = new PrintObject();
                    p.PrintLine = Utils.ToIntEx(lstPrint[0].print_line);
                    // A copy count of 0 is taken as 1.
                    p.PrintNum = Utils.ToIntEx(lstPrint[0].cookroom_num) == 0 ? 1 : Utils.ToIntEx(lstPrint[0].cookroom_num);
                    p.CutCmd = Utils.ToStringEx(lstPrint[0].cut_cmd);

                    bi_printinfoParam m1 = new bi_printinfoParam();
                    m1.softid = SysParam.softId;
                    // The template is the one named by the BillOfAccountsName setting, not the
                    // line's printer number.
                    m1.print_no = PosConfig.PosInstance.PrintSetup.BillOfAccountsName;
                    List<bi_printinfoParam> p2 = BizCookroomManage.SelectPrintStyle(m1);
                    string printText = "";
                    string printStyle = "";
                    if (p2 != null && p2.Count > 0)
                    {
                        printText = Utils.ToStringEx(p2[0].print_text);
                        temp_type = Utils.ToStringEx(p2[0].print_type);
                        temp_len = Utils.ToIntEx(p2[0].print_len);
                        printStyle = p2[0].print_style;
                    }
                    if (printText != "")
                    {
                        string pwd = "<PRINT_TEMPLATE_KEY>";
                        // The stored template text is decoded with IOEDString.Out before LoadStyle
                        // reads it.
                        printText = IOEDString.Out(printText, pwd);
                    }
                    temp_len = printCom.GetPrintLen(temp_type, temp_len);
                    // Area width in dots is characters per line times character width: 32 × 12 =
                    // 384.
                    AreaWidth = temp_len * chaWidth;
                    // LoadStyle receives the posPrinter parameter by ref, and later code reads
                    // printDetails from that parameter.
                    printCom.LoadStyle(printText, ref posPrinter);
                    // Recomputed after LoadStyle; with 384 and 32 it stays 12. chaWidth persists
                    // on the instance, so the next call starts from this value.
                    chaWidth = AreaWidth / temp_len;
                    printStrLen = temp_len;
                    printStrWidth = chaWidth;
                    p.AreaWidth = AreaWidth;
                    #region

                    List<PRows> pRows = new List<PRows>();
                    List<string> lines = new List<string>();
                    for (int j = 0; j < printTexts.Count; j++)
                    {
                        // isBig texts use the medium-size magnification; the others use the small
                        // size.
                        if (printTexts[j].isBig)
                        {
                            nWidthTimes = comm.GetWidth("中号字体");
                            nHeightTimes = comm.GetHeight("中号字体");
                        }
                        else
                        {
                            nWidthTimes = comm.GetWidth("小号字体");
                            nHeightTimes = comm.GetHeight("小号字体");
                        }
                        if (printTexts[j].isCenter)
                        {
                            // Centring uses the length of the whole text, and every line of it
                            // starts at that offset: 384 - 10 × 12 = 264, halved, gives 132.
                            nOrgx = (AreaWidth - Print.GetSubString(printTexts[j].text) * printStrWidth) / 2;
                        }
                        else
                            nOrgx = 0;

                        // Each newline-separated piece becomes its own row ending in a line feed.
                        lines = (printTexts[j].text.Split(new string[] { "\n" }, StringSplitOptions.None)).ToList();

                        for (int l = 0; l < lines.Count; l++)
                        {
                            PRows pr = new PRows();
                            pr = GetPRow(lines[l].ToString(), nOrgx, true, nWidthTimes, nHeightTimes);
                            pRows.Add(pr);
                        }

                        // Only the last text decides isCashBox.
                        isCashBox = printTexts[j].text.Contains("打开钱箱");
                        p.ListPRows = pRows;
                    }
                    // A drawer-only slip needs exactly one row and a last text mentioning the
                    // drawer. DoPrint, given such a PrintObject, sends only the drawer command and
                    // prints none of the rows.
                    if (pRows != null && pRows.Count == 1 && isCashBox)
                    {
                        p.MoneyBoxCmd = PosConfig.PosInstance.MoneyBox.MoneyBoxCmd;
                    }
                    else
                        p.MoneyBoxCmd = string.Empty;
                    listPObj.Add(p);
                    #endregion

                }
                else
                {
                    if (lstPrint != null && lstPrint.Count > 0)
                    {
                        // The rule, copies, feed distance, cut command, template number, section
                        // and server are all taken from the first line.
                        string cookroom_rule = Utils.ToStringEx(lstPrint[0].cookroom_rule);
                        int cookroom_num = Utils.ToIntEx(lstPrint[0].cookroom_num) == 0 ? 1 : Utils.ToIntEx(lstPrint[0].cookroom_num);
                        int print_line = Utils.ToIntEx(lstPrint[0].print_line);
                        string cut_cmd = Utils.ToStringEx(lstPrint[0].cut_cmd);

                        string printno = Utils.ToStringEx(lstPrint[0].print_no);

                        sect = lstPrint[0].sect_no;
                        server = lstPrint[0].service_man;

                        //获取模板
                        bi_printinfoParam m = new bi_printinfoParam();
                        m.softid = SysParam.softId;
                        m.print_no = printno;
                        List<bi_printinfoParam> p = BizCookroomManage.SelectPrintStyle(m);
                        string printText = "";
                        string printStyle = "";
                        if (p != null && p.Count > 0)
                        {
                            printText = Utils.ToStringEx(p[0].print_text);
                            temp_type = Utils.ToStringEx(p[0].print_type);
                            temp_len = Utils.ToIntEx(p[0].print_len);
                            printStyle = p[0].print_style;
                        }
                        if (printText != "")
                        {
                            string pwd = "<PRINT_TEMPLATE_KEY>";
                            printText = IOEDString.Out(printText, pwd);
                        }
                        temp_len = printCom.GetPrintLen(temp_type, temp_len);
                        AreaWidth = temp_len * chaWidth;

                        printCom.LoadStyle(printText, ref posPrinter);
                        chaWidth = AreaWidth / temp_len;
                        printStrLen = temp_len;
                        printStrWidth = chaWidth;
                        // printStyle read as a number maps to PrintType; this slip type forces
                        // rule "2", one slip for all lines.
                        PrintType pType = (PrintType)Enum.ToObject(typeof(PrintType), Utils.ToIntEx(printStyle));
                        if (pType == PrintType.下单连中心2单)
                        {
                            cookroom_rule = "2";
                        }
                        #region

                        if (!string.IsNullOrWhiteSpace(printStyle))
                        {
                            if (pType == PrintType.退菜单)
                            {
                                BizOperManage manage = new BizOperManage();
                                // For return-dish slips, the operator id, text and date of the
                                // return are fetched; they are used only when exactly three values
                                // come back.
                                List<string> contents = manage.GetOperCon(printStyle, sheet_no, 0);
                                if (contents != null && contents.Count == 3)
                                {
                                    operid = contents[0];
                                    opertxt = contents[1];
                                    oper_date = contents[2];
                                }
                            }
                        }
                        // Rule "1": one slip per line, each with its own header and footer
                        // (endPrint true) and its own totals.
                        if (cookroom_rule == "1")
                        {
                            for (int i = 0; i < lstPrint.Count; i++)
                            {
                                totalNum = 0m;
                                totalPri = 0m;
                                PrintObject PrintItem = new PrintObject();
                                PrintItem.PrintLine = print_line;
                                PrintItem.PrintNum = cookroom_num;
                                PrintItem.CutCmd = cut_cmd;
                                PrintItem.AreaWidth = AreaWidth;
                                List<PRows> pRows = new List<PRows>();
                                GetPrintText(posPrinter.printDetails, ref pRows, lstPrint[i], lstvip_info, cookroom_rule, i, true);
                                PrintItem.ListPRows = pRows;
                                listPObj.Add(PrintItem);
                            }
                        }
                        else if (cookroom_rule == "2")
                        {
                            totalNum = 0m;
                            totalPri = 0m;
                            totalOrg = 0m;
                            PrintObject PrintItem = new PrintObject();
                            PrintItem.PrintLine = print_line;
                            PrintItem.PrintNum = cookroom_num;
                            PrintItem.CutCmd = cut_cmd;
                            PrintItem.AreaWidth = AreaWidth;
                            List<PRows> pRows = new List<PRows>();
                            for (int i = 0; i < lstPrint.Count; i++)
                            {
                                bool endPrint = false;
                                if (i == lstPrint.Count - 1)
                                {
                                    endPrint = true;
                                }
                                GetPrintText(posPrinter.printDetails, ref pRows, lstPrint[i], lstvip_info, cookroom_rule, i, endPrint);
                                PrintItem.ListPRows = pRows;
                            }
                            listPObj.Add(PrintItem);
                        }
                        else if (cookroom_rule == "3")
                        {
                            //按厨房分单
                            var dic = lstPrint.GroupBy(c => new { c.cls_no }).Select(b => new { b.Key });
                            foreach (var obj in dic)
                            {
                                string clsno = Utils.ToStringEx(obj.Key.cls_no);
                                // Each line goes only on the ticket of its own class.
                                List<pos_printdetailParam> pLists = lstPrint.Where(d => Utils.ToStringEx(d.cls_no) == clsno).ToList();
                                if (pLists != null && pLists.Count > 0)
                                {
                                    totalNum = 0m;
                                    totalPri = 0m;
                                    PrintObject PrintItem = new PrintObject();
                                    PrintItem.PrintLine = print_line;
                                    PrintItem.PrintNum = cookroom_num;
                                    PrintItem.CutCmd = cut_cmd;
                                    PrintItem.AreaWidth = AreaWidth;
                                    List<PRows> pRows = new List<PRows>();
                                    for (int i = 0; i < pLists.Count; i++)
                                    {
                                        bool endPrint = false;
                                        if (i == pLists.Count - 1)
                                        {
                                            endPrint = true;
                                        }
                                        GetPrintText(posPrinter.printDetails, ref pRows, pLists[i], lstvip_info, cookroom_rule, i, endPrint);
                                        PrintItem.ListPRows = pRows;
                                    }
                                    listPObj.Add(PrintItem);
                                }
                            }
                        }
                        #endregion
                    }
                }


                string str3 = JsonHelp.ToString(listPObj);
                Log.WriteDebug("Contoso网口listPObj:" + str3);
                // Each slip goes to printCmd.Print once per copy. PrintOut still returns true when
                // no slip was built.
                foreach (var item in listPObj)//单子条数
                {
                    for (int i = 0; i < item.PrintNum; i++)//张数
                    {
                        printCmd.Print("02", PrintModel, item);
                    }
                }
            }
            catch (Exception ex)
            {
                isSuccess = false;
                Log.WriteLog(typeof(IpBWPrinter), ex.Message);
            }
            return isSuccess;
        }

        /// <summary>
        /// Renders one PrintObject on the open socket. With no connection, nothing is sent and
        /// bResult stays false with no errMsg.
        /// </summary>
        public override Result DoPrint(PrintObject item)
        {
            Result m = new Result();
            m.bResult = false;
            try
            {
                if (POS_IsOpen())
                {
                    // A drawer command replaces the slip entirely: no area width, beep, text or
                    // cut is sent.
                    if (!string.IsNullOrWhiteSpace(item.MoneyBoxCmd))
                    {
                        POS_MoneyBoxCmd(item.MoneyBoxCmd);
                    }
                    else
                    {
                        // Slip sequence: area width and beep; then each row as positioned text in
                        // font 0 with no style bits, followed by a line feed when the row asks for
                        // one; then the cut, with PrintLine as the feed distance.
                        POS_S_SetAreaWidth(item.AreaWidth);
                        POS_Warning();
                        foreach (var pr in item.ListPRows)
                        {
                            POS_S_TextOut(pr.PrintText, pr.nOrgx, pr.nWidthTimes, pr.nHeightTimes, 0, 0);
                            if (pr.LineFeed)
                            {
                                POS_FeedLine();
                            }
                        }
                        //切纸
                        POS_CutPaper(item.CutCmd, item.PrintLine);//走纸行数
                    }
                    // Success here means every write was attempted; POS_Write skips writes once
                    // the socket stops reading as connected.
                    m.bResult = true;
                }

            }
            catch (Exception ex)
            {
                m.bResult = false;
                m.errMsg = "打印异常";
                Log.WriteLog(typeof(IpBWPrinter), ex.Message);
            }
            return m;
        }

        public override Result DoOpenConn(string sIP)
        {
            Result m = new Result();
            m.bResult = false;
            try
            {
                // Any previous connection is closed before the new one is made, since both use the
                // one static socket.
                POS_Close();
                OpenPrintIP(sIP);
                m.bResult = POS_IsOpen();
                // errMsg is copied from lasterror on every call, including when the connection
                // succeeds.
                m.errMsg = lasterror;
            }
            catch (Exception ex)
            {
                m.bResult = false;
                m.errMsg = "打印机连接异常";
                Log.WriteLog(typeof(IpBWPrinter), ex.Message);
            }
            return m;
        }

        public override Result DoCloseConn()
        {
            Result r = new Result();
            r.bResult = false;
            try
            {
                // Reports true also when no connection was open.
                if (POS_IsOpen())
                {
                    mSocket.Shutdown(SocketShutdown.Both);
                    mSocket.Disconnect(true);
                    mSocket.Close();
                }
                r.bResult = true;
            }
            catch (Exception ex)
            {
                r.bResult = false;
                r.errMsg = "断开打印机连接异常";
                Log.WriteLog(typeof(IpBWPrinter), ex);
            }
            return r;
        }
        #endregion

        #region 网口打印
        #region 断线重连
        // 创建、初始化Socket连接
        private static bool socket_create_connect()
        {
            // Connects to the static remoteHost and remotePort, not to the address used by
            // OpenPrintIP.
            IPAddress ip = IPAddress.Parse(remoteHost);
            IPEndPoint ipe = new IPEndPoint(ip, remotePort);

            mSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            // Sends block for at most 1000 ms before failing.
            mSocket.SendTimeout = 1000;

            //开启keepAlive心跳
            SetXinTiao();
            //Start a new connection
            TimeoutObject.Reset();
            try
            {
                // The event was reset just before, so a signal from an earlier attempt cannot end
                // this wait early; the callback sets it on success and on failure.
                mSocket.BeginConnect(ipe, new AsyncCallback(connectedCallback), mSocket);    //开始异步连接
            }
            catch (Exception ex)
            {
                lasterror = ex.ToString();
                Log.WriteLog(typeof(PrintCommon), ex);
                return false;
            }
            //Wait for the connection
            if (TimeoutObject.WaitOne(1000, false))
            {
                //没有超时，有两种可能：1. 连接成功.  2. 连异常
                if (IsconnectSuccess)
                {
                    // A signal within 1000 ms returns the callback's result.
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                //超时
                lasterror = "Time Out";
                // On timeout the connect keeps running in the background, and a late callback can
                // still set IsconnectSuccess to true.
                return false;
            }
        }

        //开启KEEPAlive心跳
        private static void SetXinTiao()
        {
            byte[] KeepAlive = new byte[] { 1, 0x00, 0x00, 0x00, 0x88, 0x13, 0x00, 0x00, 0xd0, 0x07, 0x00, 0x00 };
            // The fixed keep-alive settings block is applied through IOControl before the connect
            // starts.
            mSocket.IOControl(IOControlCode.KeepAliveValues, KeepAlive, null);
        }
        // Socket异步连接回调函数
        private static void connectedCallback(IAsyncResult iar)
        {
            // The lock serializes writes to IsconnectSuccess.
            lock (lockObj_IsConnectSuccess)
            {
                Socket client = (Socket)iar.AsyncState;
                try
                {
                    //Complete the connection.
                    client.EndConnect(iar);

                    //连接成功
                    IsconnectSuccess = true;
                }
                catch (Exception ex)
                {
                    lasterror = ex.ToString();
                    Log.WriteLog(typeof(PrintCommon), ex);
                    IsconnectSuccess = false;
                }
                finally
                {
                    // Set in finally, so the waiting thread wakes on failure as well as on
                    // success.
                    TimeoutObject.Set();
                }
            }
        }

        // 启动Socket KEEPALIVE 线程
        private static void StartKeepAlive()
        {
            // Starts an asynchronous receive into the shared buffer; OnReceiveCallback runs when
            // it completes.
            mSocket.BeginReceive(buffer, 0, buffer.Length, SocketFlags.None, new AsyncCallback(OnReceiveCallback), mSocket);
        }

        // 异步接收回调
        private static void OnReceiveCallback(IAsyncResult ar)
        {
            try
            {
                if (ar == null)
                    return;
                // A completion on a socket still marked connected calls the disconnect handler,
                // which reconnects, and so does any exception here. EndReceive is not called.
                if (mSocket.Connected)
                {
                    if (socketDisconnected != null)
                    {
                        socketDisconnected();
                    }
                }
            }
            catch (Exception ex)
            {
                //如果抛出异常，认为Socket已经断开，开始进行Reconnect
                Log.WriteLog(typeof(PrintCommon), ex);
                if (socketDisconnected != null)
                {
                    socketDisconnected();
                }
            }
        }

        // KEEPALIVE接收的数据响应处理
        private static void socketDataArrivalHandler(byte[] data)
        {
        }
        //定义套接字数据到达的代理
        private delegate void delSocketDataArrival(byte[] data);
        //定义套接字数据到达的事件回调函数
        private static delSocketDataArrival socketDataArrival = new delSocketDataArrival(socketDataArrivalHandler);

        /// <summary>
        /// Socket断开的回调函数
        /// </summary>
        private static void socketDisconnectedHandler()
        {
            // Reconnect's result is discarded; the outcome shows later in IsconnectSuccess and
            // lasterror.
            Reconnect();
        }
        //定义套接字连接断开的代理
        private delegate void delSocketDisconnected();
        //定义套接字连接断开的事件回调函数
        private static delSocketDisconnected socketDisconnected = new delSocketDisconnected(socketDisconnectedHandler);


        // 断开重新连接
        private static bool Reconnect()
        {
            #region 把这些放到reconnect之前
            // The old socket is shut down, disconnected, flagged as failed and closed before
            // socket_create_connect builds a new one.
            mSocket.Shutdown(SocketShutdown.Both);
            mSocket.Disconnect(true);
            IsconnectSuccess = false;
            mSocket.Close();
            #endregion

            return socket_create_connect();
        }

        // 检测所述Socket是否已经连接, 如果没有连接 -> 开始连接，如果已经连接 -> 检查网络是否正常通讯
        public static bool checkSocketState()
        {
            try
            {
                // No socket yet: create one and connect to remoteHost.
                if (mSocket == null)
                {
                    return socket_create_connect();
                }
                else if (IsconnectSuccess)
                {
                    // A stored success flag is taken at its word without probing the socket.
                    return true;
                }
                else
                {
                    TimeoutObject.Reset();
                    try
                    {
                        IPAddress ip = IPAddress.Parse(remoteHost);
                        IPEndPoint ipe = new IPEndPoint(ip, remotePort);
                        // Otherwise the existing socket is connected again asynchronously, with
                        // the same 1000 ms wait as socket_create_connect.
                        mSocket.BeginConnect(ipe, new AsyncCallback(connectedCallback), mSocket);
                    }
                    catch (Exception ex)
                    {
                        lasterror = ex.ToString();
                        return false;
                    }
                    //Wait for the connection
                    if (TimeoutObject.WaitOne(1000, false))
                    {
                        //没有超时，有两种可能：1. 连接成功.  2. 连异常
                        if (IsconnectSuccess)
                        {
                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        //超时
                        lasterror = "Time Out";
                        return false;
                    }
                }
            }
            catch (SocketException ex)
            {
                // Only SocketException is caught here; other exceptions propagate to the caller.
                lasterror = ex.ToString();
                Log.WriteLog(typeof(PrintCommon), ex);
                return false;
            }
        }
        #endregion
        #endregion
    }
}
