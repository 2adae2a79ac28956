    /*
     * Turns a kitchen order into receipt rows and sends them as raw printer bytes over a TCP
     * socket on port 9100. PrintOut loads the order header, desk and printer style, then splits
     * the order lines into tickets according to cookroom_rule. Each ticket is filled by
     * GetPrintText, which walks the configured print fields; for item fields it goes through
     * GetPRowDetail, GetPRowInfo and GetPRowMethod, adding positioned PRows and accumulating
     * totalNum and totalPri. DoPrint writes a PrintObject's rows through the static POS_* helpers,
     * which build command byte arrays and send them with POS_Write. Layout state such as fontsize,
     * nOrgx, nWidthTimes, printStrLen and the running totals lives in instance fields that these
     * methods overwrite in turn. The socket, lasterror and the reconnect helpers are static, so
     * every instance shares one printer connection.
     */
    using MILELOR.Food.Model;
using MILELOR.Food.Model.PrintModel;
using MILELOR.Food.Printer.BLL;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.IO.Ports;
using System.Text;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;


namespace MILELOR.Food.Printer.Device
{
    /// <summary>
    /// DoOpenConn, DoPrint and DoCloseConn are the IprintBase overrides, and PrintOut builds the
    /// content they print. Because mSocket and lasterror are static, two instances pointed at
    /// different addresses still share one connection.
    /// </summary>
    public class IpBWPrinter : IprintBase
    {
        private string PrintIP = string.Empty;
        /// <summary>
        /// The model string handed to printCmd, together with the "02" argument, in IsConn, Close
        /// and PrintOut.
        /// </summary>
        private string PrintModel = "智百威 ZBW325-L";
        private string PrintIP_bak = string.Empty;
        private string PrintModel_bak = "智百威 ZBW325-L";

        /// <summary>
        /// 打印方法所需的变量
        /// </summary>
        private PrintDocument printdoc = new PrintDocument();
        /// <summary>
        /// Tickets built by the latest PrintOut. Each call starts a new list, fills it, logs it as
        /// JSON and then prints it.
        /// </summary>
        private List<PrintObject> listPObj = new List<PrintObject>();
        private PrintObject PrintItem = new PrintObject();
        private PrintCmd printCmd = new PrintCmd();

        //打印机打印所需的变量
        private int softid = SysParam.softId;
        /// <summary>
        /// Order-level values that PrintOut fills before building tickets and that GetPrintText
        /// reads when it prints the matching header field. They keep their values between PrintOut
        /// calls.
        /// </summary>
        private string sheet_no = "";
        private string print_type = "";
        private string flowid = "";
        private string sect = "";
        private string server = "";
        private string operid = "";
        private string opertxt = "";
        private string sheet_type = "";
        /// <summary>
        /// GetPrintText fills this only while it is blank, so the first line printed fixes it in
        /// "MM-dd HH:mm" form. The robot print type sets it directly from GetOperCon. PrintOut
        /// never clears it.
        /// </summary>
        private string oper_date = "";
        /// <summary>
        /// Holds the master oper_date as a string. GetPrintText compares it with each line's
        /// create_date string and appends strTitle to the title when they differ, on the
        /// PrintType.出品单 type only.
        /// </summary>
        private string first_opre_date = "";
        /// <summary>
        /// Defaults to "1". PrintOut replaces it with the headcount from the desk status record or
        /// from the sale desk record.
        /// </summary>
        private string people_nums = "1";
        private string pos_memo = "";

        /// <summary>
        /// getdeskNO encodes this as "tablet@order_type", as "deskName!tablet@order_type", or as a
        /// plain desk name. The brandNum field parses the "@" and "!" parts back out.
        /// </summary>
        private string desk_no = "";
        /// <summary>
        /// Paper settings. The defaults give 32 columns of 12 dots, and 32 × 12 = 384 dots, the
        /// default AreaWidth. PrintOut replaces temp_type and temp_len from the print style and
        /// recomputes AreaWidth as temp_len × chaWidth.
        /// </summary>
        private string temp_type = "58";
        private int temp_len = 32;
        private int AreaWidth = 384;//「ZBW325-L」
        private int chaWidth = 12;
        /// <summary>
        /// Column count and per-character dot width for the current font, recomputed from fontsize
        /// before each field. Wrap tests compare text widths against printStrLen, and right-aligned
        /// x positions subtract width × printStrWidth from AreaWidth.
        /// </summary>
        private int printStrLen = 32;
        private int printStrWidth = 12;
        /// <summary>
        /// Running totals for the ticket being built. PrintOut zeroes them per ticket, GetPRowInfo
        /// adds each line's quantity and amount, GetPRowMethod adds taste surcharges, and
        /// GetPrintText prints them on a ticket's last line.
        /// </summary>
        private decimal totalNum = 0;
        private decimal totalPri = 0;
        /// <summary>
        /// Scratch layout values shared by GetPrintText, GetPrintTag, GetPRowInfo and
        /// GetPRowMethod. Each of these sets them before calling GetPRow, which copies them, along
        /// with fontsize, into the new row.
        /// </summary>
        private int nWidthTimes = 0;
        private int nHeightTimes = 0;
        private int nOrgx = 0;
        private string fontsize = "小号字体";

        private PrintCommon printCom = new PrintCommon();
        private BizOrderManage bizOrder = new BizOrderManage();
        private BizCommand comm = new BizCommand();
        /// <summary>
        /// The twelve-argument GetPrintText sets _ItemGroup on each call. clsName remembers the
        /// class of the last item that got a heading, so GetPRowInfo emits a heading only when the
        /// class changes.
        /// </summary>
        private bool _ItemGroup = false;
        private string clsName = string.Empty;

        /// <summary>
        /// Both are set from PrintOut's arguments. posPrinter.printDetails is the field list from
        /// which every ticket is laid out.
        /// </summary>
        public PosPrinter posPrinter;
        public List<pos_printdetailParam> lstPrint;

        /// <summary>
        /// Static message from the last connection failure. OpenPrintIP and the reconnect helpers
        /// write it, and DoOpenConn returns it as errMsg; a successful open does not reset it.
        /// </summary>
        public static string lasterror = "no error";

        /// <summary>
        /// Opens a blocking TCP connection to sIP on port 9100 and stores it in the shared mSocket.
        /// Failures are not thrown: the message goes to lasterror and the half-made socket is
        /// closed, so callers must check POS_IsOpen afterwards, as DoOpenConn does. A malformed
        /// address fails in IPAddress.Parse and takes the same path.
        /// </summary>
        public static void OpenPrintIP(string sIP)
        {
            try
            {
                IPAddress ip = IPAddress.Parse(sIP);
                IPEndPoint ipe = new IPEndPoint(ip, 9100);
                mSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                mSocket.Connect(ipe);
            }
            catch (SocketException ex)
            {
                lasterror = ex.Message;
                Log.WriteLog(typeof(IpBWPrinter), ex);
                POS_Close();
            }
            catch (Exception ex)
            {
                lasterror = ex.Message;
                Log.WriteLog(typeof(IpBWPrinter), ex);
                POS_Close();
            }
        }


        /// <summary>
        /// The one connection shared by all instances and all static helpers. POS_Write, DoPrint
        /// and DoCloseConn use whichever socket was stored here last.
        /// </summary>
        private static Socket mSocket;
        /// <summary>
        /// True only when a socket exists and Socket.Connected reports true. Connected reflects the
        /// state as of the last I/O operation, so a peer that has gone away can still read as open
        /// until a send fails.
        /// </summary>
        public static bool POS_IsOpen()
        {
            bool flag = false;
            try
            {
                if (mSocket != null && mSocket.Connected)
                    flag = true;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(IpBWPrinter), ex);
            }
            return flag;
        }

        /// <summary>
        /// A connected socket is shut down in both directions and disconnected before it is closed;
        /// an unconnected one is only closed. mSocket keeps referring to the closed socket
        /// afterwards.
        /// </summary>
        public static void POS_Close()
        {
            try
            {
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
                Log.WriteLog(typeof(IpBWPrinter), ex);
            }
        }

        #region 票据打印，需要先设置设备的打印纸张大小
        /// <summary>
        /// Prints one string at dot position nOrgx with the given size multipliers and style.
        /// Out-of-range arguments drop the call silently: nOrgx must be 0–65535, the multipliers
        /// 0–7 and nFontType 0–4. It fills the parameter bytes of the Cmd arrays, concatenates them
        /// with the text bytes and sends everything in one write.
        /// </summary>
        public static void POS_S_TextOut(String pszString, int nOrgx, int nWidthTimes, int nHeightTimes, int nFontType, int nFontStyle)
        {
            if (nOrgx > 65535 | nOrgx < 0 | nWidthTimes > 7 | nWidthTimes < 0 | nHeightTimes > 7 | nHeightTimes < 0 | nFontType < 0 | nFontType > 4)
            {
                return;
            }
            // nOrgx is sent low byte first. For example, 300 gives 300 % 256 = 44 and 300 / 256 =
            // 1.
            Cmd.ESC_dollors_nL_nH[2] = (byte)(nOrgx % 256);
            Cmd.ESC_dollors_nL_nH[3] = (byte)(nOrgx / 256);
            byte[] bWidthTimes = new byte[8] { 0x00, 0x10, 0x20, 0x30, 0x40, 0x50, 0x60, 0x70 };
            byte[] bHeightTimes = new byte[8] { 0x00, 0x01, 0x02, 0x03, 0x04, 0x05, 0x06, 0x07 };
            // The width multiplier goes in the high nibble and the height multiplier in the low
            // nibble. Width 1 and height 2 give 0x10 + 0x02 = 0x12, while 0 and 0 keep normal
            // size.
            Cmd.GS_exclamationmark_n[2] = (byte)(bWidthTimes[nWidthTimes] + bHeightTimes[nHeightTimes]);

            byte[] bFontType = Cmd.ESC_M_n;

            // Only font types 0 and 1 are sent. Types 2 to 4 pass the range check but send no font
            // command, leaving the printer's current font in place.
            if (nFontType == 0 || nFontType == 1)
            {
                bFontType[2] = (byte)nFontType;
            }
            else
            {
                bFontType = new byte[] { };
            }
            // nFontStyle is read as a bit set: bit 3 feeds GS_E_n, bits 7–8 feed ESC_line_n and
            // FS_line_n, and bits 9, 10 and 12 feed the remaining arrays in order. DoPrint always
            // passes 0, which writes 0 into each of these bytes.
            Cmd.GS_E_n[2] = (byte)((nFontStyle >> 3) & 0x01);
            Cmd.ESC_line_n[2] = (byte)((nFontStyle >> 7) & 0x03);
            Cmd.FS_line_n[2] = (byte)((nFontStyle >> 7) & 0x03);
            Cmd.ESC_lbracket_n[2] = (byte)((nFontStyle >> 9) & 0x01);
            Cmd.GS_B_n[2] = (byte)((nFontStyle >> 10) & 0x01);
            Cmd.ESC_V_n[2] = (byte)((nFontStyle >> 12) & 0x01);
            // Encoding.Default is the platform's default code page, so the bytes sent for
            // non-ASCII text depend on the machine running this code.
            Byte[] btData = Encoding.Default.GetBytes(pszString);
            byte[] buffer = byteArraysToBytes(new byte[][] { Cmd.ESC_dollors_nL_nH, Cmd.GS_exclamationmark_n, bFontType, Cmd.GS_E_n, Cmd.ESC_line_n, Cmd.FS_line_n, Cmd.ESC_lbracket_n, Cmd.GS_B_n, Cmd.ESC_V_n, btData });
            POS_Write(buffer);
        }

        /// <summary>
        /// Sends raw text, optionally followed by CR LF. Null or empty text sends nothing, even
        /// when isLine is true.
        /// </summary>
        public static void POS_Print(string text, bool isLine)
        {
            if (string.IsNullOrEmpty(text)) return;
            byte[] btData;
            if (isLine)
            {
                btData = Encoding.Default.GetBytes(text + "\r\n");
            }
            else
            {
                btData = Encoding.Default.GetBytes(text);
            }
            POS_Write(btData);
        }

        /// <summary>
        /// Every send path in this class ends here. When the socket is not open, the buffer is
        /// dropped without an error, so a caller cannot tell a skipped write from a sent one. Send
        /// itself can still throw, and DoPrint catches that.
        /// </summary>
        public static void POS_Write(byte[] buffer)
        {
            if (POS_IsOpen())
            {
                mSocket.Send(buffer, 0, buffer.Length, SocketFlags.None);
            }
        }


        /// <summary>
        /// Converts a bitmap into bands 24 dots high. Each band is a header carrying the width,
        /// then three bytes per pixel column, then CR LF, and one more CR LF ends the image. There
        /// are Height / 24 + 1 bands, so a 100 × 50 image gives h = 3 and 2 + 2·3 + 3·100 = 308
        /// pieces. Band 0 uses indices 1–102, band 1 uses 103–204, band 2 uses 205–306, and the
        /// closing CR LF sits at 307.
        /// </summary>
        public static byte[] bmpToByte(System.Drawing.Bitmap bmp)
        {
            int h = (int)(bmp.Height / 24) + 1;
            int w = (int)bmp.Width;
            byte[][] list = new byte[2 + 2 * h + h * w][];
            // A fixed prefix sent once, before the first band.
            list[0] = new byte[] { 0x1b, 0x33, 0x00 };
            for (int i = 0; i < h; i++)
            {
                // 每行开头指定打印的位置（LF不会清除开头的指定）
                list[i * (w + 2) + 1] = new byte[] { 0x1b, 0x2a, 33, (byte)(w % 256), (byte)(w / 256) };

                // 装载每一行
                for (int j = 0; j < w; j++)
                {
                    // The 24 dots of a column pack into three bytes from the top down: dot k sets
                    // bit 7 − k % 8 of byte k / 8. So dot 0 is 0x80 of byte 0 and dot 23 is 0x01
                    // of byte 2. Dots below the image bottom in the last band stay 0.
                    byte[] temp = new byte[3];
                    for (int k = 0; k < 24; k++)
                    {
                        if (i * 24 + k < bmp.Height) // 图片数据未溢出时
                        {
                            System.Drawing.Color c = bmp.GetPixel(j, i * 24 + k);
                            // A dot is printed when the pixel's red component is 0; green and blue
                            // are not checked.
                            if (c.R == 0)
                            { // 顺序是R G B
                                temp[k / 8] += (byte)(0x80 >> (k % 8));
                            }
                        }
                    }
                    list[i * (w + 2) + j + 2] = temp;
                }

                // 每行结尾打印换行
                list[(i + 1) * (w + 2)] = Cmd.CRLF;
            }
            // 最后结尾打印换行
            list[h * (w + 2) + 1] = Cmd.CRLF;
            return byteMerger(list);
        }
        /// <summary>
        /// Concatenates the pieces in order into one array sized by their total length. A null
        /// piece would throw here, and bmpToByte fills every slot before calling it.
        /// </summary>
        public static byte[] byteMerger(byte[][] byteList)
        {
            int lie = 0;
            //先获取总的行列数
            for (int i = 0; i < byteList.Length; i++)
            {
                lie += byteList[i].Length;
            }

            //声明数组
            byte[] newArray = new byte[lie];

            int copyLie = 0;
            //遍历数组复制
            for (int i = 0; i < byteList.Length; i++)
            {
                byte[] arr = byteList[i];
                for (int j = 0; j < byteList[i].Length; j++)
                {
                    newArray[copyLie] = arr[j];
                    copyLie++;
                }
            }

            //返回结果
            return newArray;
        }
        /// <summary>
        /// Sends Cmd.CRLF. DoPrint uses it to end rows whose LineFeed is set and for the trailing
        /// blank lines.
        /// </summary>
        public static void POS_FeedLine()
        {
            byte[] buffer = Cmd.CRLF;
            POS_Write(buffer);
        }

        /// <summary>
        /// Sends Cmd.LF on its own.
        /// </summary>
        public static void POS_PrintAndFeedLine()
        {
            byte[] buffer = Cmd.LF;
            POS_Write(buffer);
        }

        /// <summary>
        /// Sends Cmd.ESC_B_n_t. DoPrint calls this once at the start of each ticket.
        /// </summary>
        public static void POS_Warning()
        {
            byte[] buffer = Cmd.ESC_B_n_t;//蜂鸣
            POS_Write(buffer);
        }
        /// <summary>
        /// Parses a comma-separated list of byte values and sends them as one write; values with a
        /// 0x prefix are read as hexadecimal, all others as decimal. A value that does not parse or
        /// exceeds 255 throws, and the exception is swallowed. In that case nothing at all is sent,
        /// because the write comes after the loop.
        /// </summary>
        public static void POS_Add_cmd(string add_cmd)
        {
            try
            {
                if (add_cmd == "") return;
                string[] cmds = add_cmd.Split(',');
                if (cmds == null || cmds.Length == 0) return;
                byte[] cmdArray = new byte[cmds.Length];
                for (int i = 0; i < cmds.Length; i++)
                {
                    string cmd = cmds[i].Trim();
                    if (cmd.StartsWith("0x"))
                    {
                        // For "0x1b", TrimStart('0') leaves "x1b" and TrimStart('x') leaves "1b",
                        // which parses as 27. For "0x00" the result is "00", which parses as 0.
                        cmd = cmd.TrimStart('0');
                        cmd = cmd.TrimStart('x');
                        cmdArray[i] = Convert.ToByte(cmd, 16);
                    }
                    else
                        cmdArray[i] = Convert.ToByte(cmd, 10);
                }
                POS_Write(cmdArray);
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// Sends one of two cut commands. An empty cut_cmd, or an nDistance outside 0–255, sends
        /// nothing. The first form ignores nDistance, and the second puts it in the last byte.
        /// DoPrint passes PrintLine as nDistance.
        /// </summary>
        public static void POS_CutPaper(string cut_cmd, int nDistance)
        {
            if (cut_cmd == "" | nDistance > 255 | nDistance < 0) return;
            byte[] buffer;
            switch (cut_cmd)
            {
                // cut_cmd must equal a case label character for character, spaces included. For
                // example, "0x1d,0x56,0x00" without spaces falls to default, and no cut is sent.
                case "0x1d, 0x56, 0x00":
                    buffer = Cmd.GS_V_m;
                    buffer[2] = 0x00;
                    break;
                case "0x1d, 0x56, 0x42, 0x00":
                    buffer = Cmd.GS_V_m_n;
                    buffer[3] = (byte)nDistance;
                    break;
                default:
                    return;
            }
            POS_Write(buffer);
        }
        #endregion

        #region 设置可打印的宽度
        /// <summary>
        /// 设置区域宽度
        /// </summary>
        /// <param name="nWidth"></param>
        public static void POS_S_SetAreaWidth(int nWidth)
        {
            // A width outside 0–65535 is ignored. A width of 384 is sent as low byte 128 and high
            // byte 1.
            if (nWidth < 0 | nWidth > 65535) return;
            byte bL = (byte)(nWidth % 256);
            byte bH = (byte)(nWidth / 256);
            byte[] GS_W_nL_nH = Cmd.GS_W_nL_nH;
            GS_W_nL_nH[2] = bL;
            GS_W_nL_nH[3] = bH;
            POS_Write(GS_W_nL_nH);
        }

        /// <summary>
        /// Concatenates the arrays in order. POS_S_TextOut relies on empty arrays, such as the
        /// dropped font command, adding no bytes.
        /// </summary>
        public static byte[] byteArraysToBytes(byte[][] data)
        {
            int length = 0;
            for (int i = 0; i < data.Length; i++)
                length += data[i].Length;
            byte[] send = new byte[length];
            int k = 0;
            for (int i = 0; i < data.Length; i++)
                for (int j = 0; j < data[i].Length; j++)
                    send[k++] = data[i][j];
            return send;
        }
        #endregion




        /// <summary>
        /// Delegates to printCmd with "02", PrintModel and the address; the returned Result comes
        /// from PrintCmd.
        /// </summary>
        public Result IsConn(string sIP)
        {
            return printCmd.OpenConn("02", this.PrintModel, sIP);
        }


        /// <summary>
        /// 关闭连接
        /// </summary>
        public Result Close()
        {
            // Delegates the close to printCmd with the same "02" argument and model string that
            // IsConn uses.
            return printCmd.CloseConn("02", this.PrintModel);
        }



        /// <summary>
        /// Appends the rows for one order line to pRows by walking listPrintDetail in order. Each
        /// enabled entry's PrintTag picks what is written, and entries with an unknown tag are
        /// skipped. Header fields print only while isPrint holds, and item rows print for every
        /// line. Totals, print time and the closing separator print only when endPrint marks the
        /// ticket's last line. Errors are logged and swallowed, so the rows already added stay in
        /// pRows.
        /// </summary>
        protected void GetPrintText(PrintType printType, List<PosPrintDetail> listPrintDetail, ref List<PRows> pRows, pos_printdetailParam param, string cookroom_rule, int i, bool endPrint, string deskName, bool ItemGroup = false, bool isPrintDetail = true, bool ItemNameNoLineFeed = false, bool kcordertablet_no = true)
        {
            try
            {
                 _ItemGroup = ItemGroup;
                string strTitle = string.Empty;


                //加菜标志
                if (string.IsNullOrWhiteSpace(oper_date))
                {
                    // The first line printed fixes oper_date, and later calls keep it. When
                    // create_date is null, the ToStringEx text stays in place.
                    oper_date = param.create_date.ToStringEx();
                    if (param.create_date != null)
                    {
                        oper_date = Convert.ToDateTime(param.create_date).ToString("MM-dd HH:mm");
                    }
                }
                string sheetDate = param.create_date.ToStringEx();
                // A line counts as an added dish when its create_date string differs from the
                // master oper_date string. Only the PrintType.出品单 type marks it, by appending
                // strTitle to the title.
                if (first_opre_date != sheetDate && printType == PrintType.出品单)
                {
                    strTitle = "[加菜]";
                }
                PRows pRow = new PRows();
                string printText = string.Empty;
                bool lineFeed = true;

                bool isPrint = true;
                // Under rules 2 and 3, several lines share one ticket, so header fields go only
                // with the first line (i = 0). Under rule 1, each line is its own ticket and
                // always gets them.
                if (cookroom_rule == "2" && i > 0)
                {
                    isPrint = false;
                }
                if (cookroom_rule == "3" && i > 0)
                {
                    isPrint = false;
                }
                int diffMinute = 0;
                // The wait time is only worked out when some configured field name starts with the
                // call-up prefix. It counts the whole span in minutes.
                if (listPrintDetail != null && listPrintDetail.Exists(x => !string.IsNullOrWhiteSpace(x.PrintName) && x.PrintName.StartsWith("叫起单")))
                {
                    // The difference is truncated to whole minutes and kept only when positive.
                    // For example, create 12:00:00 and post 12:14:30 give 14.5 minutes, so
                    // diffMinute is 14, and the brandNum field later shows 15.
                    TimeSpan ts = Convert.ToDateTime(param.post_time) - Convert.ToDateTime(param.create_date);
                    if ((int)ts.TotalMinutes > 0)
                        diffMinute = (int)ts.TotalMinutes;
                }

                foreach (PosPrintDetail detail in listPrintDetail)
                {
                    if (detail != null && detail.isPrint)
                    {
                        #region 获取打印字段信息
                        string printTag = detail.PrintTag;
                        string printName = detail.PrintName;
                        // Each enabled entry sets the font and recomputes the multipliers, column
                        // count and character width from it, so every field can use its own font.
                        // GetPRow also copies fontsize into the row.
                        fontsize = detail.fontSize;
                        nWidthTimes = comm.GetWidth(fontsize);
                        nHeightTimes = comm.GetHeight(fontsize);
                        printStrWidth = comm.GetCharWidth(chaWidth, fontsize);
                        printStrLen = comm.GetLength(temp_len, fontsize);
                        #endregion
                        switch (printTag)
                        {
                            case "title":
                                if (isPrint)
                                {
                                    printText = printName;
                                    if (!string.IsNullOrWhiteSpace(strTitle))
                                    {
                                        printText += strTitle;
                                    }
                                    int len = Print.GetSubString(printText);
                                    // The title is centred. With AreaWidth 384, a title width of
                                    // 10 and printStrWidth 12, nOrgx = (384 − 120) / 2 = 132. A
                                    // title wider than the line gives a negative x, and
                                    // POS_S_TextOut then drops that row.
                                    nOrgx = (AreaWidth - len * printStrWidth) / 2;
                                    pRow = GetPRow(printText, nOrgx, lineFeed, nWidthTimes, nHeightTimes);
                                    pRows.Add(pRow);
                                }
                                break;
                            case "brandNum":
                                // A desk_no containing "@" comes from getdeskNO's tablet form, and
                                // only order_type "1" prints. "Hall!12@1" splits into desk "Hall"
                                // and tablet "12", and kcordertablet_no decides whether the tablet
                                // part is included.
                                if (desk_no.Contains("@"))
                                {
                                    string[] deskStrs = desk_no.Split('@');
                                    if (deskStrs.Length == 2)
                                    {
                                        if (deskStrs[1] == "1")
                                        {
                                            if (deskStrs[0].IndexOf("!") != -1)
                                            {
                                                string[] sArray = deskStrs[0].Split('!');
                                                if (kcordertablet_no)
                                                {
                                                    printText = "桌台号：" + sArray[0] + "  牌号:" + sArray[1];
                                                }
                                                else
                                                {
                                                    printText = "桌台号：" + sArray[0];
                                                }
                                            }
                                            else
                                                printText = "牌号:" + deskStrs[0];

                                            GetPrintTag("牌号", printText, lineFeed, ref pRows);
                                        }
                                    }
                                }
                                else
                                {
                                    // Plain desk names print deskName, the desk that PrintOut
                                    // passes for this ticket, so each slave desk's ticket shows
                                    // its own name.
                                    if (isPrint)
                                    {
                                        if (diffMinute > 0)
                                        {
                                            diffMinute = diffMinute + 1;
                                            desk_no = desk_no + "(叫起 " + diffMinute.ToString() + "分)";
                                        }
                                        GetPrintTag(printName, deskName, lineFeed, ref pRows);
                                    }
                                }
                                break;
                            case "sheet":
                                if (isPrint)
                                {
                                    GetPrintTag(printName, sheet_no, lineFeed, ref pRows);
                                }
                                break;
                            case "flow":
                                if (isPrint)
                                {
                                    GetPrintTag(printName, flowid, lineFeed, ref pRows);
                                }
                                break;
                            case "sect":
                                if (isPrint)
                                {
                                    GetPrintTag(printName, sect, lineFeed, ref pRows);
                                }
                                break;
                            case "server":
                                if (isPrint)
                                {
                                    GetPrintTag(printName, server, lineFeed, ref pRows);
                                }
                                break;
                            case "operdate":
                                if (isPrint)
                                {
                                    GetPrintTag(printName, oper_date, lineFeed, ref pRows);
                                }
                                break;
                            case "ordermark":
                                if (isPrint)
                                {
                                    GetPrintTag(printName, pos_memo, lineFeed, ref pRows);
                                }
                                break;
                            case "people_nums":
                                if (isPrint)
                                {
                                    GetPrintTag(printName, people_nums, lineFeed, ref pRows);
                                }
                                break;
                            case "operid":
                                if (isPrint)
                                {
                                    GetPrintTag(printName, operid, lineFeed, ref pRows);
                                }
                                break;
                            case "opertxt":
                                if (isPrint)
                                {
                                    GetPrintTag(printName, opertxt, lineFeed, ref pRows);
                                }
                                break;
                            case "hc_no":
                                // The hc_no field prints only when the line has an hc_no. It is
                                // passed as a barcode row, so DoPrint draws the value as a barcode
                                // after its label.
                                if (!string.IsNullOrWhiteSpace(param.hc_no))
                                {
                                    GetPrintTag(printName, param.hc_no, lineFeed, ref pRows, true);
                                    nHeightTimes += 70;
                                }
                                break;
                            case "hcflow_id":
                                // The flow id is printed only when the line also has an hc_no.
                                if (!string.IsNullOrWhiteSpace(param.hc_no))
                                {
                                    GetPrintTag(printName, Convert.ToString(param.flow_id), lineFeed, ref pRows);
                                }
                                break;
                            case "num":
                                // Item rows ignore isPrint, so every line of a ticket contributes
                                // them.
                                GetPRowDetail(ref pRows, listPrintDetail, detail, param, i, cookroom_rule);//菜品
                                break;

                            case "totalNum":
                                // Totals are read when this entry is reached. The last line's
                                // quantity and amount are therefore included only if the "num"
                                // entry comes before "totalNum" and "totalPri" in listPrintDetail.
                                if (endPrint)
                                {
                                    string num = printCom.CutQty(totalNum, detail.round);
                                    printText = "总数量:" + num;
                                    GetPrintTag("", printText, lineFeed, ref pRows);
                                }
                                break;
                            case "totalPri":
                                if (endPrint)
                                {
                                    string pri = printCom.CutQty(totalPri, detail.round);
                                    printText = "总金额:" + pri;
                                    GetPrintTag("", printText, lineFeed, ref pRows);
                                }
                                break;
                            case "date":
                                if (endPrint)
                                {
                                    printText = "打印时间:" + MILELOR.Utility.DateTimeEx.GetNowLongDate;
                                    GetPrintTag("", printText, lineFeed, ref pRows);
                                }
                                break;
                            case "separateTop":
                                if (isPrint)
                                {
                                    // Padding a single "-" to temp_len gives a full run of dashes,
                                    // 32 for the default width. Width and height are reset, so the
                                    // separator is not scaled by the entry's font.
                                    printText = "-".PadLeft(temp_len, '-');
                                    nWidthTimes = 0;
                                    nHeightTimes = 0;
                                    GetPrintTag("", printText, lineFeed, ref pRows);
                                }
                                break;
                            case "separateEnd":
                                if (endPrint)
                                {
                                    printText = "-".PadLeft(temp_len, '-');
                                    nWidthTimes = 0;
                                    nHeightTimes = 0;
                                    GetPrintTag("", printText, lineFeed, ref pRows);
                                }
                                break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(IpBWPrinter), ex.Message);
            }
        }

        /// <summary>
        /// Seven-argument variant, used for the long-sheet_sort tickets of rule 3. It differs from
        /// the other overload in three ways. It leaves _ItemGroup at the value from the previous
        /// call. It prints the part before "@" without splitting it on "!". It prints the desk_no
        /// field rather than a per-desk name, so merged-desk lists do not change the text.
        /// </summary>
        protected void GetPrintText(PrintType printType, List<PosPrintDetail> listPrintDetail, ref List<PRows> pRows, pos_printdetailParam param, string cookroom_rule, int i, bool endPrint)
        {
            try
            {
                string strTitle = string.Empty;


                //加菜标志
                if (string.IsNullOrWhiteSpace(oper_date))
                {
                    oper_date = param.create_date.ToStringEx();
                    if (param.create_date != null)
                    {
                        oper_date = Convert.ToDateTime(param.create_date).ToString("MM-dd HH:mm");
                    }
                }
                string sheetDate = param.create_date.ToStringEx();
                if (first_opre_date != sheetDate && printType == PrintType.出品单)
                {
                    strTitle = "[加菜]";
                }
                PRows pRow = new PRows();
                string printText = string.Empty;
                bool lineFeed = true;

                bool isPrint = true;
                if (cookroom_rule == "2" && i > 0)
                {
                    isPrint = false;
                }
                if (cookroom_rule == "3" && i > 0)
                {
                    isPrint = false;
                }
                int diffMinute = 0;
                if (listPrintDetail != null && listPrintDetail.Exists(x => !string.IsNullOrWhiteSpace(x.PrintName) && x.PrintName.StartsWith("叫起单")))
                {
                    TimeSpan ts = Convert.ToDateTime(param.post_time) - Convert.ToDateTime(param.create_date);
                    if ((int)ts.TotalMinutes > 0)
                        diffMinute = (int)ts.TotalMinutes;
                }

                foreach (PosPrintDetail detail in listPrintDetail)
                {
                    if (detail != null && detail.isPrint)
                    {
                        #region 获取打印字段信息
                        string printTag = detail.PrintTag;
                        string printName = detail.PrintName;
                        fontsize = detail.fontSize;
                        nWidthTimes = comm.GetWidth(fontsize);
                        nHeightTimes = comm.GetHeight(fontsize);
                        printStrWidth = comm.GetCharWidth(chaWidth, fontsize);
                        printStrLen = comm.GetLength(temp_len, fontsize);
                        #endregion
                        switch (printTag)
                        {
                            case "title":
                                if (isPrint)
                                {
                                    printText = printName;
                                    if (!string.IsNullOrWhiteSpace(strTitle))
                                    {
                                        printText += strTitle;
                                    }
                                    int len = Print.GetSubString(printText);
                                    nOrgx = (AreaWidth - len * printStrWidth) / 2;
                                    pRow = GetPRow(printText, nOrgx, lineFeed, nWidthTimes, nHeightTimes);
                                    pRows.Add(pRow);
                                }
                                break;
                            case "brandNum":
                                if (desk_no.Contains("@"))
                                {
                                    string[] deskStrs = desk_no.Split('@');
                                    if (deskStrs.Length == 2)
                                    {
                                        if (deskStrs[1] == "1")
                                        {
                                            // The whole text before "@" is printed, so a value
                                            // like "Hall!12" appears with its "!" separator.
                                            GetPrintTag("牌号", deskStrs[0], lineFeed, ref pRows);
                                        }
                                    }
                                }
                                else
                                {
                                    if (isPrint)
                                    {
                                        if (diffMinute > 0)
                                        {
                                            diffMinute = diffMinute + 1;
                                            // The call-up suffix is appended to the desk_no field
                                            // itself, and the printed value carries it.
                                            desk_no = desk_no + "(叫起 " + diffMinute.ToString() + "分)";
                                        }
                                        GetPrintTag(printName, desk_no, lineFeed, ref pRows);
                                    }
                                }
                                break;
                            case "sheet":
                                if (isPrint)
                                {
                                    GetPrintTag(printName, sheet_no, lineFeed, ref pRows);
                                }
                                break;
                            case "flow":
                                if (isPrint)
                                {
                                    GetPrintTag(printName, flowid, lineFeed, ref pRows);
                                }
                                break;
                            case "sect":
                                if (isPrint)
                                {
                                    GetPrintTag(printName, sect, lineFeed, ref pRows);
                                }
                                break;
                            case "server":
                                if (isPrint)
                                {
                                    GetPrintTag(printName, server, lineFeed, ref pRows);
                                }
                                break;
                            case "operdate":
                                if (isPrint)
                                {
                                    GetPrintTag(printName, oper_date, lineFeed, ref pRows);
                                }
                                break;
                            case "ordermark":
                                if (isPrint)
                                {
                                    GetPrintTag(printName, pos_memo, lineFeed, ref pRows);
                                }
                                break;
                            case "people_nums":
                                if (isPrint)
                                {
                                    GetPrintTag(printName, people_nums, lineFeed, ref pRows);
                                }
                                break;
                            case "operid":
                                if (isPrint)
                                {
                                    GetPrintTag(printName, operid, lineFeed, ref pRows);
                                }
                                break;
                            case "opertxt":
                                if (isPrint)
                                {
                                    GetPrintTag(printName, opertxt, lineFeed, ref pRows);
                                }
                                break;
                            case "hc_no":
                                if (!string.IsNullOrWhiteSpace(param.hc_no))
                                {
                                    GetPrintTag(printName, param.hc_no, lineFeed, ref pRows, true);
                                    nHeightTimes += 70;
                                }
                                break;
                            case "hcflow_id":
                                if (!string.IsNullOrWhiteSpace(param.hc_no))
                                {
                                    GetPrintTag(printName, Convert.ToString(param.flow_id), lineFeed, ref pRows);
                                }
                                break;
                            case "num":
                                GetPRowDetail(ref pRows, listPrintDetail, detail, param, i, cookroom_rule);//菜品
                                break;

                            case "totalNum":
                                if (endPrint)
                                {
                                    string num = printCom.CutQty(totalNum, detail.round);
                                    printText = "总数量:" + num;
                                    GetPrintTag("", printText, lineFeed, ref pRows);
                                }
                                break;
                            case "totalPri":
                                if (endPrint)
                                {
                                    string pri = printCom.CutQty(totalPri, detail.round);
                                    printText = "总金额:" + pri;
                                    GetPrintTag("", printText, lineFeed, ref pRows);
                                }
                                break;
                            case "date":
                                if (endPrint)
                                {
                                    printText = "打印时间:" + MILELOR.Utility.DateTimeEx.GetNowLongDate;
                                    GetPrintTag("", printText, lineFeed, ref pRows);
                                }
                                break;
                            case "separateTop":
                                if (isPrint)
                                {
                                    printText = "-".PadLeft(temp_len, '-');
                                    nWidthTimes = 0;
                                    nHeightTimes = 0;
                                    GetPrintTag("", printText, lineFeed, ref pRows);
                                }
                                break;
                            case "separateEnd":
                                if (endPrint)
                                {
                                    printText = "-".PadLeft(temp_len, '-');
                                    nWidthTimes = 0;
                                    nHeightTimes = 0;
                                    GetPrintTag("", printText, lineFeed, ref pRows);
                                }
                                break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(IpBWPrinter), ex.Message);
            }
        }

        /// <summary>
        /// Writes "name:value" at the left margin. When this is longer than printStrLen it is split
        /// into as many rows as it needs. Barcode rows are never split.
        /// </summary>
        private void GetPrintTag(string printName, string strParam, bool lineFeed, ref List<PRows> pRows, bool IsBarcode = false)
        {
            PRows pRow = new PRows();
            string printText = "";
            // An empty name drops the colon as well; totals and separators therefore pass their
            // whole text as strParam.
            if (printName != "")
            {
                printText = printName + ":";
            }
            if (strParam != "")
            {
                printText += strParam;
            }
            int strLen = Print.GetSubString(printText);
            // Each pass takes the prefix that Print.GetSubString fits into printStrLen and cuts it
            // off by character count. With printStrLen 32 and a text 70 units wide at one unit per
            // character, this yields rows of 32, 32 and 6. Text that needs splitting goes out as
            // plain rows even when IsBarcode is set.
            if (strLen > printStrLen)
            {
                string printText2 = printText;
                while (Print.GetSubString(printText2) > printStrLen)
                {
                    string printText1 = Print.GetSubString(printText2, printStrLen);
                    // Stops when no character fits, which would otherwise loop forever; the
                    // remainder then goes out as a single row.
                    if (printText1.Length == 0)
                        break;
                    // All rows start at the left margin, which leaves the shared nOrgx field at 0.
                    nOrgx = 0;
                    pRow = GetPRow(printText1, nOrgx, lineFeed, nWidthTimes, nHeightTimes);
                    pRows.Add(pRow);
                    printText2 = printText2.Substring(printText1.Length);
                }
                nOrgx = 0;
                pRow = GetPRow(printText2, nOrgx, lineFeed, nWidthTimes, nHeightTimes);
                pRows.Add(pRow);
            }
            else
            {
                nOrgx = 0;
                pRow = GetPRow(printText, nOrgx, lineFeed, nWidthTimes, nHeightTimes, IsBarcode);
                pRows.Add(pRow);
            }
        }

        /// <summary>
        /// Builds one row from the text, x position and size multipliers, taking the font label
        /// from the fontsize field rather than from a parameter. A row with lineFeed false lets the
        /// next row continue on the same printed line, which is how the item, quantity and price
        /// columns share a line. Omitted multipliers default to 0, normal size.
        /// </summary>
        protected PRows GetPRow(string printText, int nOrgx, bool lineFeed, int nWidth = 0, int nHeight = 0, bool IsBarcode = false)
        {
            PRows pRow = new PRows();
            pRow.PrintText = printText;
            pRow.FontSize = fontsize;
           
            pRow.LineFeed = lineFeed;
            pRow.nOrgx = nOrgx;
            pRow.nRowx = 0;
            pRow.nRowy = 0;
            pRow.nWidthTimes = nWidth;
            pRow.nHeightTimes = nHeight;
            // A barcode row keeps "label:" as its text and moves the part after the first colon to
            // BarCodeNum, so "No:12345" gives "No:" and "12345". Anything after a second colon is
            // dropped. Without a colon, BarCodeNum stays unset, and DoPrint then prints nothing
            // for the row.
            if (IsBarcode)
            {
                string[] code = printText.Split(':');
                if (code != null && code.Length > 1)
                {
                    pRow.PrintText = code[0] + ":";
                    pRow.BarCodeNum = code[1];
                }
                pRow.IsPrintBar = IsBarcode;
            }
            return pRow;
        }

        /// <summary>
        /// Routes one order line to GetPRowInfo. A set meal (is_itemcs "1") is expanded by querying
        /// its components with the same sheet, print id, sheet_sort and cb_no. Each component
        /// inherits the section and server and gets real_amt = parent sub_qty × component real_prc,
        /// so quantity 2 of a component priced 8 gives 16. Components print without a sort number
        /// and as set parts. Other lines compute their own real_amt and print with a number. An
        /// empty component query prints nothing for the set.
        /// </summary>
        protected void GetPRowDetail(ref List<PRows> pRows, List<PosPrintDetail> listPrintDetail, PosPrintDetail printDetail, pos_printdetailParam param, int i, string cookrule)
        {
            PRows pRow = new PRows();
            string printText = string.Empty;
            try
            {
                if (param.is_itemcs.ToStringEx() == "1")
                {

                    //套菜类型
                    pos_printdetailParam searchParam = new pos_printdetailParam();
                    searchParam.softid = SysParam.softId;
                    searchParam.sheet_no = param.sheet_no;
                    searchParam.print_id = param.print_id;
                    searchParam.sheet_sort = param.sheet_sort;
                    searchParam.cb_no = param.cb_no;
                    searchParam.bizType = BizType.打印单据;
                    List<pos_printdetailParam> lstCBItems = BizOrderManage.SelectPrintDetail(searchParam);
                    if (lstCBItems != null && lstCBItems.Count > 0)
                    {
                        foreach (pos_printdetailParam cbmodel in lstCBItems)
                        {
                            cbmodel.sect_no = param.sect_no;
                            cbmodel.service_man = param.service_man;
                            cbmodel.real_amt = (param.sub_qty * cbmodel.real_prc).ToDecimal();
                            GetPRowInfo(ref pRows, listPrintDetail, printDetail, i, cbmodel, false, cookrule, true);
                        }
                    }
                }
                else
                {
                    param.real_amt = (param.sub_qty * param.real_prc).ToDecimal();
                    GetPRowInfo(ref pRows, listPrintDetail, printDetail, i, param, true, cookrule, false);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(IpBWPrinter), ex.Message);
            }
        }


        /// <summary>
        /// Lays out one item in this order: optional column header, optional class heading, the
        /// name with quantity and price columns, return reason, line memo, and then its tastes
        /// through GetPRowMethod. It adds the line to totalNum and totalPri. Its positions depend
        /// on the "num", "unit", "pri", "taste" and "tasteprint" entries found in listPrintDetail.
        /// Errors are logged and swallowed.
        /// </summary>
        protected void GetPRowInfo(ref List<PRows> pRows, List<PosPrintDetail> listPrintDetail, PosPrintDetail printDetail, int i, pos_printdetailParam param, bool flag, string cookrule, bool setTaoCai)
        {
            try
            {
                PRows pRow = new PRows();
                string printText = "";
                int unitLen = 0;
                int itemCls = param.sheet_sort;
                decimal subQty = param.sub_qty.ToDecimal();
                decimal subPrice = param.real_prc.ToDecimal();
                int itemNo = param.item_id.ToIntEx();
                string itemName = param.item_name;
                string itemBackMemo = param.ret_memo;
                string orderMark = param.sale_memo;
                // Items are numbered from i. Under rule 1 each item is its own ticket, so the
                // number is always 1 and the totals restart, except between set-meal components.
                string itemsortNo = (i + 1) + ".";
                if (cookrule == "1")
                {
                    itemsortNo = 1 + ".";
                    if (!setTaoCai)
                    {
                        totalNum = 0;
                        totalPri = 0;
                    }
                }
                // The number and the bare name are measured separately, and the width test below
                // adds nosrtLen and nameLen together.
                int nosrtLen = Print.GetSubString(itemsortNo);
                int nameLen = Print.GetSubString(itemName);
                // real_amt must already be set, which GetPRowDetail does before calling this
                // method.
                totalNum += param.sub_qty.ToDecimal();
                totalPri += param.real_amt;
                // Lines with isprimary "0" are indented with a marker. The set's main line gets a
                // different marker and always a number, while other lines get a number only when
                // flag is true.
                if (param.isprimary.ToStringEx() == "0")
                {
                    itemName = "  ☆" + itemName;
                    nameLen = Print.GetSubString(itemName);
                }
                if (param.is_itemcs.ToStringEx() == "1" && param.isprimary.ToStringEx() == "1")
                {
                    itemName = "★" + itemName;
                    nameLen = Print.GetSubString(itemName);
                    itemName = itemsortNo + itemName;
                }
                else
                {
                    if (flag)
                    {
                        itemName = itemsortNo + itemName;
                    }
                }
                // flag2 decides whether the column header goes before this item. Outside a set,
                // rule 1 prints it for every item and the other rules only for i = 0. Inside a set
                // the same holds, except that components with isprimary "0" never get it, so under
                // rule 1 each of the other components repeats the header.
                bool flag2 = false;
                if (setTaoCai)
                {
                    if (cookrule == "1")
                    {
                        flag2 = true;
                        ///当点到套餐口味时不打表头
                        if (param.isprimary.ToStringEx() == "0")
                        {
                            flag2 = false;
                        }
                    }
                    else
                    {
                        if (i == 0)
                        {
                            flag2 = true;
                        }
                        if (param.isprimary.ToStringEx() == "0")
                        {
                            flag2 = false;
                        }
                    }
                }
                else
                {
                    if (cookrule == "1")
                    {
                        flag2 = true;
                    }
                    else
                    {
                        if (i == 0)
                        {
                            flag2 = true;
                        }
                    }
                }


                // The size text is preferred as the unit, and unit_no is used when it is blank.
                string unitNo = param.item_size.ToStringEx();
                if (string.IsNullOrWhiteSpace(unitNo))
                {
                    unitNo = param.unit_no.ToStringEx();
                }

                #region 口味处理
                printDetail = printCom.GetPostPrintDetail(listPrintDetail, "taste");
                // tasteFeedLine is the "taste" entry's lineFeed flag. It chooses GetPRowMethod's
                // one-row-per-taste layout over the comma-joined one.
                bool tasteFeedLine = false;
                if (printDetail != null)
                {
                    tasteFeedLine = printDetail.lineFeed;
                }
                #endregion

                int unitNoLen = Print.GetSubString(unitNo);
                printDetail = printCom.GetPostPrintDetail(listPrintDetail, "num");
                // Item rows use the "num" entry's font and rounding, or the default font and 0
                // decimals when that entry is missing.
                fontsize = "小号字体";
                int round = 0;
                if (printDetail != null)
                {
                    fontsize = printDetail.fontSize;
                    round = printDetail.round;
                }
                nWidthTimes = comm.GetWidth(fontsize);
                nHeightTimes = comm.GetHeight(fontsize);
                printStrLen = comm.GetLength(temp_len, fontsize);
                printStrWidth = comm.GetCharWidth(chaWidth, fontsize);
                // scbNum is the quantity with the unit appended when the "unit" entry prints, so 2
                // and "kg" give "2kg". subNum stays the bare quantity and is what the taste rows
                // repeat.
                string scbNum = printCom.CutQty(subQty, round);
                nOrgx = 0;
                string subNum = printCom.CutQty(subQty, round);
                int subNumLen = Print.GetSubString(subNum);
                printDetail = printCom.GetPostPrintDetail(listPrintDetail, "unit");
                if (printDetail != null && printDetail.isPrint)
                {
                    scbNum += unitNo;
                }
                int ucbNumLen = Print.GetSubString(scbNum);
                printDetail = printCom.GetPostPrintDetail(listPrintDetail, "pri");
                // Price rounding comes from the "pri" entry and defaults to 2. printDetail still
                // points at that entry for the price test below.
                int priRound = 2;
                if (printDetail != null)
                {
                    priRound = printDetail.round;
                }
                string semPrice = printCom.CutQty(subPrice, priRound);
                int semPriceLen = Print.GetSubString(semPrice);
                string subPricetext = printCom.CutQty(subPrice, 2);
                int subPriceLen = Print.GetSubString(subPricetext);

                // The priced layout has three columns. Quantity starts at AreaWidth − unitLen ×
                // chaWidth − semPriceLen × printStrWidth, and the price is right-aligned at
                // AreaWidth − semPriceLen × printStrWidth. With 384, a header width of 9, 12-dot
                // characters and "12.00" (width 5), these are 384 − 108 − 60 = 216 and 384 − 60 =
                // 324.
                if (printDetail != null && printDetail.isPrint)//打印价格时
                {
                    string colText1 = "  菜品";
                    int colText1Width = Print.GetSubString(colText1);
                    string colText2 = "数量";
                    printDetail = printCom.GetPostPrintDetail(listPrintDetail, "unit");
                    if (printDetail != null && printDetail.isPrint)
                    {
                        colText2 = "数量/单位";
                    }
                    unitLen = Print.GetSubString(colText2);
                    string colText3 = "价格";
                    int colText3Width = Print.GetSubString(colText3);
                    if (flag2)
                    {
                        //表头
                        nOrgx = 0;
                        pRow = GetPRow(colText1, nOrgx, false);
                        pRows.Add(pRow);
                        // The header's quantity position uses this item's price width, so it lines
                        // up with the item it is printed above.
                        nOrgx = AreaWidth - (unitLen * chaWidth) - semPriceLen * printStrWidth;
                        pRow = GetPRow(colText2, nOrgx, false);
                        pRows.Add(pRow);
                        nOrgx = AreaWidth - colText3Width * chaWidth;
                        pRow = GetPRow(colText3, nOrgx, true);
                        pRows.Add(pRow);
                        printText = "-".PadLeft(temp_len, '-');
                        nOrgx = 0;
                        pRow = GetPRow(printText, nOrgx, true);
                        pRows.Add(pRow);
                    }

                    // With grouping on, a class change adds a centred "(class)" heading, preceded
                    // by a separator unless it is the first heading. clsName carries the last
                    // class from one call to the next.
                    if (_ItemGroup && clsName != param.cls_name)
                    {
                        if (!string.IsNullOrEmpty(clsName))
                        {
                            printText = "-".PadLeft(temp_len, '-');
                            nOrgx = 0;
                            pRow = GetPRow(printText, nOrgx, true);
                            pRows.Add(pRow);
                        }

                        clsName = param.cls_name;

                        printText = "(" + clsName + ")";
                        int len = Print.GetSubString(printText);
                        nOrgx = (AreaWidth - len * printStrWidth) / 2;
                        pRow = GetPRow(printText, nOrgx, true);
                        pRows.Add(pRow);
                    }

                    // If number, name, quantity and price together exceed printStrLen, the name
                    // gets its own line and quantity and price go on the next. Otherwise the name
                    // row has no line feed, and all three share one line.
                    if ((nosrtLen + nameLen + ucbNumLen + semPriceLen) > printStrLen)
                    {
                        pRow = GetPRow(itemName, nOrgx, true, nWidthTimes, nHeightTimes);
                        pRows.Add(pRow);
                        pRow = GetPRow(scbNum, (AreaWidth - (unitLen * chaWidth) - semPriceLen * printStrWidth), false, nWidthTimes, nHeightTimes);
                        pRows.Add(pRow);
                        pRow = GetPRow(semPrice, AreaWidth - semPriceLen * printStrWidth, true, nWidthTimes, nHeightTimes);
                        pRows.Add(pRow);
                    }
                    else
                    {
                        pRow = GetPRow(itemName, nOrgx, false, nWidthTimes, nHeightTimes);
                        pRows.Add(pRow);
                        pRow = GetPRow(scbNum, (AreaWidth - (unitLen * chaWidth) - semPriceLen * printStrWidth), false, nWidthTimes, nHeightTimes);
                        pRows.Add(pRow);
                        pRow = GetPRow(semPrice, AreaWidth - semPriceLen * printStrWidth, true, nWidthTimes, nHeightTimes);
                        pRows.Add(pRow);
                    }

                    PosPrintDetail rDetail = printCom.GetPostPrintDetail(listPrintDetail, "returntxt");
                    // The return reason row is added whenever the returntxt entry is enabled, even
                    // when ret_memo is empty.
                    if (rDetail != null && rDetail.isPrint)
                    {
                        printText = "退品原因：" + itemBackMemo;
                        pRow = GetPRow(printText, 0, true, nWidthTimes, nHeightTimes);
                        pRows.Add(pRow);
                    }


                    //单项备注信息
                    PosPrintDetail salememoDetail = printCom.GetPostPrintDetail(listPrintDetail, "salememo");
                    if (salememoDetail != null && salememoDetail.isPrint)
                    {
                        string salepre = salememoDetail.PrintName;
                        if (!string.IsNullOrWhiteSpace(salepre))
                        {
                            salepre += ":";
                        }
                        if (!string.IsNullOrWhiteSpace(orderMark))
                        {
                            printText = salepre + orderMark;
                            int printtextLen = Print.GetSubString(printText);
                            // The memo is split only once: the first row holds what fits in
                            // printStrLen, and the second holds everything else, however wide.
                            if (printtextLen > printStrLen)
                            {
                                string printText1 = Print.GetSubString(printText, printStrLen);
                                pRow = GetPRow(printText1, 0, true, nWidthTimes, nHeightTimes);
                                pRows.Add(pRow);
                                // The second part is what is left after the first part.
                                string printText2 = printText.Substring(printText1.Length);
                                pRow = GetPRow(printText2, 0, true, nWidthTimes, nHeightTimes);
                                pRows.Add(pRow);

                            }
                            else
                            {
                                pRow = GetPRow(printText, 0, true, nWidthTimes, nHeightTimes);
                                pRows.Add(pRow);
                            }
                        }
                    }

                }
                else  //不打印价格时
                {
                    string colText1 = "  菜品";
                    int  colText1Width = Print.GetSubString(colText1);
                    string colText2 = "数量";
                    printDetail = printCom.GetPostPrintDetail(listPrintDetail, "unit");
                    if (printDetail != null && printDetail.isPrint)
                    {
                        colText2 = "数量/单位";
                    }
                    unitLen = Print.GetSubString(colText2);
                    if (flag2)
                    {
                        //表头
                        nOrgx = 0;
                        pRow = GetPRow(colText1, nOrgx, false);
                        pRows.Add(pRow);
                        // Without prices, quantity is right-aligned against the header width
                        // alone, for example 384 − 9 × 12 = 276 for a header of width 9. The item
                        // rows below use the same x.
                        nOrgx = AreaWidth - (unitLen * chaWidth);
                        pRow = GetPRow(colText2, nOrgx, true);
                        pRows.Add(pRow);
                        printText = "-".PadLeft(temp_len, '-');
                        nOrgx = 0;
                        pRow = GetPRow(printText, nOrgx, true);
                        pRows.Add(pRow);
                    }

                    if (_ItemGroup && clsName != param.cls_name)
                    {
                        if (!string.IsNullOrEmpty(clsName))
                        {
                            printText = "-".PadLeft(temp_len, '-');
                            nOrgx = 0;
                            pRow = GetPRow(printText, nOrgx, true);
                            pRows.Add(pRow);
                        }
                        clsName = param.cls_name;
                        printText = "(" + clsName + ")";
                        int len = Print.GetSubString(printText);
                        nOrgx = (AreaWidth - len * printStrWidth) / 2;
                        pRow = GetPRow(printText, nOrgx, true);
                        pRows.Add(pRow);
                    }

                    // Same wrap rule as the priced layout, without the price width.
                    if ((nosrtLen + nameLen + ucbNumLen) > printStrLen)
                    {
                        pRow = GetPRow(itemName, nOrgx, true, nWidthTimes, nHeightTimes);
                        pRows.Add(pRow);
                        pRow = GetPRow(scbNum, (AreaWidth - (unitLen * chaWidth)), true, nWidthTimes, nHeightTimes);
                        pRows.Add(pRow);
                    }
                    else
                    {
                        pRow = GetPRow(itemName, nOrgx, false, nWidthTimes, nHeightTimes);
                        pRows.Add(pRow);
                        pRow = GetPRow(scbNum, (AreaWidth - (unitLen * chaWidth)), true, nWidthTimes, nHeightTimes);
                        pRows.Add(pRow);
                    }
                    PosPrintDetail rDetail = printCom.GetPostPrintDetail(listPrintDetail, "returntxt");
                    if (rDetail != null && rDetail.isPrint)
                    {
                        printText = "退品原因：" + itemBackMemo;
                        pRow = GetPRow(printText, 0, true, nWidthTimes, nHeightTimes);
                        pRows.Add(pRow);
                    }
                    //单项备注信息
                    PosPrintDetail salememoDetail = printCom.GetPostPrintDetail(listPrintDetail, "salememo");
                    if (salememoDetail != null && salememoDetail.isPrint)
                    {
                        string salepre = salememoDetail.PrintName;
                        if (!string.IsNullOrWhiteSpace(salepre))
                        {
                            salepre += ":";
                        }
                        if (!string.IsNullOrWhiteSpace(orderMark))
                        {
                            printText = salepre + orderMark;
                            int printtextLen = Print.GetSubString(printText);
                            if (printtextLen > printStrLen)
                            {
                                string printText1 = Print.GetSubString(printText, printStrLen);
                                pRow = GetPRow(printText1, 0, true, nWidthTimes, nHeightTimes);
                                pRows.Add(pRow);
                                string printText2 = printText.Substring(printText1.Length);
                                pRow = GetPRow(printText2, 0, true, nWidthTimes, nHeightTimes);
                                pRows.Add(pRow);

                            }
                            else
                            {
                                pRow = GetPRow(printText, 0, true, nWidthTimes, nHeightTimes);
                                pRows.Add(pRow);
                            }
                        }
                    }
                }
                //做法

                List<pos_detailtaste> lstDetailTaste = bizOrder.SelectPrintDetailTaste(softid, sheet_no, itemCls);
                // Tastes for the line are looked up by soft id, sheet number and sheet_sort. They
                // print only when the "tasteprint" entry is enabled, with the "01" entries first
                // and then "02".
                PosPrintDetail tastePrintDetail = printCom.GetPostPrintDetail(listPrintDetail, "tasteprint");
                if (lstDetailTaste != null && lstDetailTaste.Count > 0 && tastePrintDetail != null && tastePrintDetail.isPrint)
                {
                    GetPRowMethod(ref pRows, listPrintDetail, lstDetailTaste, tasteFeedLine, "01", subQty, ucbNumLen, subNum, semPriceLen, unitLen);
                    GetPRowMethod(ref pRows, listPrintDetail, lstDetailTaste, tasteFeedLine, "02", subQty, ucbNumLen, subNum, semPriceLen, unitLen);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(IpBWPrinter), ex.Message);
            }
        }

        /// <summary>
        /// 打印做法口味
        /// </summary>
        /// <param name="pRows"></param>
        /// <param name="listPrintDetail"></param>
        /// <param name="lstTaste"></param>
        /// <param name="linefeed"></param>
        /// <param name="tasteType"></param>
        /// <param name="foodNum"></param>
        /// <param name="foodNumLen"></param>
        /// <param name="numText"></param>
        /// <param name="foodPriLen"></param>
        /// <param name="pronumLen"></param>
        protected void GetPRowMethod(ref List<PRows> pRows, List<PosPrintDetail> listPrintDetail, List<pos_detailtaste> lstTaste, bool linefeed, string tasteType, decimal foodNum, int foodNumLen, string numText, int foodPriLen, int pronumLen)
        {
            try
            {
                // Adds the rows for one taste type and adds each taste's surcharge to totalPri.
                // When GetQtyDou returns "1", the surcharge is multiplied by the dish quantity: a
                // surcharge of 3 on 2 dishes adds 6, otherwise it adds 3. linefeed picks the
                // layout. Either each taste gets its own row repeating the dish quantity and its
                // surcharge, or a title row is followed by all tastes joined with commas.
                PRows pRow = new PRows();
                PosPrintDetail priPrintDetail = printCom.GetPostPrintDetail(listPrintDetail, "pri");
                if (linefeed)//换行
                {
                    // Contains is a substring test, so a taste_type string that holds both codes
                    // is listed in both the "01" and "02" passes.
                    List<pos_detailtaste> lstTasteNew = lstTaste.Where(p => p.taste_type.Contains(tasteType)).ToList();
                    if (lstTasteNew != null && lstTasteNew.Count > 0)
                    {
                        string tasteNo = "";
                        string tasteRages = "";
                        decimal tasteRageNum = 0;
                        //  做法:
                        string tastetitle = "  做法:";
                        if (tasteType == "02")
                        {
                            tastetitle = "  口味:";
                        }
                        int tasteLen = Print.GetSubString(tastetitle);
                        nOrgx = 0;
                        pRow = GetPRow(tastetitle, nOrgx, false);
                        pRows.Add(pRow);

                        foreach (pos_detailtaste taste in lstTasteNew)
                        {
                            // Taste text is indented past the title width; a title of width 7 at
                            // 12 dots starts tastes at x = 84. The title row has no line feed, so
                            // the first taste follows it on the same line.
                            nOrgx = tasteLen * chaWidth;
                            tasteNo = taste.taste_no.ToStringEx();
                            tasteRageNum = taste.add_range.ToDecimal();
                            string isqty = bizOrder.GetQtyDou(softid, tasteNo);
                            if (isqty == "1")
                            {
                                totalPri += foodNum * tasteRageNum;
                            }
                            else
                            {
                                totalPri += tasteRageNum;
                            }

                            tasteRages = taste.teste_txt.ToStringEx();
                            int tasteRagesLen = Print.GetSubString(tasteRages);
                            int priround = 2;
                            if (priPrintDetail != null)
                            {
                                priround = priPrintDetail.round;
                            }
                            // The displayed surcharge is the absolute value, so a negative
                            // add_range shows without its sign while totalPri still receives the
                            // negative amount.
                            string stasteRage = printCom.CutQty(Math.Abs(tasteRageNum), priround, 8);
                            int stasteRageLen = Print.GetSubString(stasteRage);


                            if (priPrintDetail != null && priPrintDetail.isPrint)
                            {
                                // Same wrap rule as the item row. If taste, quantity and surcharge
                                // do not fit, the taste goes on its own line (split once if it is
                                // wider than the line), and quantity and surcharge go on the next.
                                if ((tasteLen + tasteRagesLen + foodNumLen + stasteRageLen) > printStrLen)//做法+数量+单价 太长
                                {
                                    if ((tasteLen + tasteRagesLen) > printStrLen)//做法太长单独打印一行
                                    {
                                        string printText1 = Print.GetSubString(tasteRages, printStrLen);
                                        string printText2 = tasteRages.Substring(printText1.Length);
                                        //第一行
                                        pRow = GetPRow(printText1, nOrgx, true, nWidthTimes, nHeightTimes);
                                        pRows.Add(pRow);
                                        pRow = GetPRow(printText2, nOrgx, true, nWidthTimes, nHeightTimes);
                                        pRows.Add(pRow);
                                    }
                                    else
                                    {
                                        pRow = GetPRow(tasteRages, nOrgx, true, nWidthTimes, nHeightTimes);
                                        pRows.Add(pRow);
                                    }
                                    // Quantity and surcharge reuse the item row's column formula:
                                    // pronumLen is the header width and foodPriLen is the item's
                                    // price width. The surcharge itself is right-aligned by its
                                    // own width.
                                    pRow = GetPRow(numText, AreaWidth - (pronumLen * chaWidth) - (foodPriLen * printStrWidth), false, nWidthTimes, nHeightTimes);
                                    pRows.Add(pRow);
                                    pRow = GetPRow(stasteRage, AreaWidth - (stasteRageLen * printStrWidth), true, nWidthTimes, nHeightTimes);
                                    pRows.Add(pRow);
                                }
                                else
                                {
                                    pRow = GetPRow(tasteRages, nOrgx, false, nWidthTimes, nHeightTimes);
                                    pRows.Add(pRow);
                                    pRow = GetPRow(numText, AreaWidth - (pronumLen * chaWidth) - (foodPriLen * printStrWidth), false, nWidthTimes, nHeightTimes);
                                    pRows.Add(pRow);
                                    pRow = GetPRow(stasteRage, AreaWidth - (stasteRageLen * printStrWidth), true, nWidthTimes, nHeightTimes);
                                    pRows.Add(pRow);
                                }
                            }
                            else
                            {
                                if ((tasteLen + tasteRagesLen + foodNumLen) > printStrLen)//做法+数量 太长
                                {
                                    if ((tasteLen + tasteRagesLen) > printStrLen)//做法太长单独打印一行
                                    {
                                        string printText1 = Print.GetSubString(tasteRages, printStrLen);
                                        string printText2 = tasteRages.Substring(printText1.Length);
                                        pRow = GetPRow(printText1, nOrgx, true, nWidthTimes, nHeightTimes);
                                        pRows.Add(pRow);
                                        pRow = GetPRow(printText2, nOrgx, true, nWidthTimes, nHeightTimes);
                                        pRows.Add(pRow);
                                    }
                                    else
                                    {
                                        pRow = GetPRow(tasteRages, nOrgx, true, nWidthTimes, nHeightTimes);
                                        pRows.Add(pRow);
                                    }
                                    // Without prices, the quantity is right-aligned by foodNumLen,
                                    // the width of the quantity-with-unit text, rather than by the
                                    // header width.
                                    pRow = GetPRow(numText, AreaWidth - (foodNumLen * printStrWidth), true, nWidthTimes, nHeightTimes);
                                    pRows.Add(pRow);
                                }
                                else
                                {
                                    pRow = GetPRow(tasteRages, nOrgx, false, nWidthTimes, nHeightTimes);
                                    pRows.Add(pRow);
                                    pRow = GetPRow(numText, AreaWidth - (foodNumLen * printStrWidth), true, nWidthTimes, nHeightTimes);
                                    pRows.Add(pRow);
                                }
                            }
                        }
                    }
                }
                else//不换行
                {

                    List<pos_detailtaste> lstTasteNew = lstTaste.Where(p => p.taste_type.Contains(tasteType)).ToList();
                    if (lstTasteNew != null && lstTasteNew.Count > 0)
                    {
                        string tastes = "";
                        string tastetitle = "  做法:";
                        if (tasteType == "02")
                        {
                            tastetitle = "  口味:";
                        }
                        nOrgx = 0;
                        int tasteLen = Print.GetSubString(tastetitle);
                        // Here the title row ends its line, so the joined tastes start on the next
                        // line at the title's indent.
                        pRow = GetPRow(tastetitle, nOrgx, true);
                        pRows.Add(pRow);
                        nOrgx = tasteLen * chaWidth;
                        string taste;
                        decimal tastePri = 0;
                        foreach (pos_detailtaste taste1 in lstTasteNew)
                        {
                            taste = taste1.taste_no.ToStringEx();
                            tastePri = taste1.add_range.ToDecimal();
                            string isqty = bizOrder.GetQtyDou(softid, taste);
                            if (isqty == "1")
                            {
                                tastePri = foodNum * tastePri;
                            }
                            totalPri += tastePri;
                            // A positive surcharge is shown in brackets when prices print. For
                            // example, taste A at 2 per unit on 3 dishes and taste B at 0 give
                            // "A(6.00),B" with 2 decimals. Zero and negative surcharges show the
                            // name only, and the trailing comma is trimmed below.
                            if (tastePri > 0)
                            {
                                int priround = 2;
                                if (priPrintDetail != null && priPrintDetail.isPrint)
                                {
                                    priround = priPrintDetail.round;
                                    string stasteRage = printCom.CutQty(Math.Abs(tastePri), priround);
                                    tastes = tastes + taste1.teste_txt.ToStringEx() + "(" + stasteRage + "),";
                                }
                                else
                                {
                                    tastes = tastes + taste1.teste_txt.ToStringEx() + ",";
                                }
                            }
                            else
                            {
                                tastes = tastes + taste1.teste_txt.ToStringEx() + ",";
                            }
                        }
                        tastes = tastes.TrimEnd(',');
                        pRow = GetPRow(tastes, nOrgx, true, nWidthTimes, nHeightTimes);
                        pRows.Add(pRow);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(IpBWPrinter), ex.Message);
            }
        }

        /// <summary>
        /// Builds the desk text that brandNum decodes. For order_type "1" with a tablet number, it
        /// gives "deskName!tablet@1" when kc_dr_no names a desk, otherwise "tablet@1". In all other
        /// cases it gives the desk name plus the second "_"-separated part of dr_no: dr_name "Hall"
        /// with dr_no "A_2" gives "Hall2". A null dr_no throws here, and the exception reaches
        /// PrintOut's caller.
        /// </summary>
        private string getdeskNO(pos_master master)
        {
            string deskNo = "";
            if (master.order_type == "1" && !string.IsNullOrEmpty(master.tablet_no))
            {
                ///点餐宝标记订单+ 台号
                if (!string.IsNullOrEmpty(master.kc_dr_no) && master.kc_dr_no.Trim() != "")
                {
                    string kcDeskNo = string.IsNullOrEmpty(master.kc_dr_no) ? "" : master.kc_dr_no.Trim();
                    if (kcDeskNo != "")
                    {
                        string deskName = new BizDeskManage().GetDeskName(kcDeskNo);
                        deskNo = deskName + "!" + master.tablet_no + "@" + master.order_type;
                    }
                    else
                        deskNo = master.tablet_no + "@" + master.order_type;
                }
                else
                    deskNo = master.tablet_no + "@" + master.order_type;
            }
            else
            {
                deskNo = master.dr_name;
                if (master.dr_no.IndexOf("_") != -1)
                {
                    deskNo = master.dr_name + master.dr_no.Split('_')[1];
                }
            }
            return deskNo;
        }
        #region 打印内容
        /// <summary>
        /// Builds and prints every ticket for one order on one printer. It loads the master, desk
        /// and headcount for the sheet and reads the printer style. It then splits lstPrint into
        /// PrintObjects by cookroom_rule, fills each with GetPrintText, and sends each one PrintNum
        /// times through printCmd. Exceptions inside the main try make it return false, while the
        /// loading steps before that try throw to the caller. A rule other than "1", "2" or "3"
        /// builds no ticket and still returns true.
        /// </summary>
        public bool PrintOut(List<pos_printdetailParam> lstPrint, PosPrinter posPrinter)
        {
            bool rr = true;
            listPObj = new List<PrintObject>();
            this.lstPrint = lstPrint;
            this.posPrinter = posPrinter;
            softid = posPrinter.softId.ToIntEx();
            sheet_no = posPrinter.sheetNo.ToStringEx();
            print_type = posPrinter.printType;
            pos_master master = new pos_master();
            // Header fields come from the master record when it exists. If it does not,
            // sheet_type, first_opre_date, pos_memo and desk_no keep their values from an earlier
            // call.
            master = bizOrder.SelectPosMaster(softid, sheet_no);
            if (master != null)
            {
                sheet_type = master.sheet_type;
                first_opre_date = master.oper_date.ToStringEx();
                pos_memo = master.pos_memo;
                desk_no = getdeskNO(master);
            }
            //插入桌号
            List<string> deskList = new List<string>();
            // Each name in deskList gets its own copy of every ticket; normally the list holds
            // only desk_no.
            deskList.Add(desk_no);
            //人数
            bi_deskroom_statusParam member2 = bizOrder.SelectDeskStatus(softid, sheet_no);
            // Headcount comes from the desk status record, or from the sale desk record when there
            // is none; otherwise the previous value stays.
            if (member2 != null)
            {
                people_nums = Convert.ToString(member2.people_nums);
                if (member2.main_flag == "2" || member2.main_flag == "3")
                {
                    // Merged desks (main_flag "2" or "3") with moredeskmorebill replace the list
                    // with the slave desk names. lstPrint[0] is read here before the emptiness
                    // check further down, so this path needs at least one line.
                    if (lstPrint[0].moredeskmorebill)
                    {
                        List<bi_deskroom_statusParam> lstMemeber = bizOrder.SelectSlaveDesk(softid, sheet_no, member2.dr_no);
                        if (lstMemeber != null && lstMemeber.Count > 0)
                        {
                            deskList.Clear();
                            foreach (bi_deskroom_statusParam mem in lstMemeber)
                            {
                                deskList.Add(mem.dr_name);
                            }
                        }
                    }
                }
            }
            else
            {
                pos_saledesk member1 = bizOrder.SelectSaleDesk(softid, sheet_no);
                if (member1 != null)
                    people_nums = Convert.ToString(member1.man_nums);
            }

            int flowLen = comm.GetFlowLength();
            // The flow number is the last flowLen characters of sheet_no; flowLen 4 and "AB123456"
            // give "3456". Shorter sheet numbers are used whole.
            flowid = sheet_no.Length > flowLen ? sheet_no.Substring(sheet_no.Length - flowLen, flowLen) : sheet_no;

            try
            {
                if (lstPrint != null && lstPrint.Count > 0)
                {
                    // Rule, copy count, feed lines and the cut and extra commands all come from
                    // the first line and apply to every ticket of this call.
                    string cookroom_rule = lstPrint[0].cookroom_rule.ToStringEx();
                    // A copy count of 0 becomes 1.
                    int cookroom_num = lstPrint[0].cookroom_num.ToIntEx() == 0 ? 1 : lstPrint[0].cookroom_num.ToIntEx();
                    int print_line = lstPrint[0].print_line.ToIntEx();
                    string cut_cmd = lstPrint[0].cut_cmd.ToStringEx();

                    string cut_cmd_bak = lstPrint[0].cut_cmd_bak.ToStringEx();
                    string add_cmd = lstPrint[0].add_cmd.ToStringEx();
                    string print_no = lstPrint[0].print_no.ToStringEx();
                    // Section and server come from the first line and appear on every ticket.
                    sect = lstPrint[0].sect_no;
                    server = lstPrint[0].service_man;
                    bi_printinfoParam printInfoPreParam = new bi_printinfoParam();
                    printInfoPreParam.softid = SysParam.softId;
                    printInfoPreParam.branch_jg = SysParam.BranchNo;
                    printInfoPreParam.print_no = print_no;

                    List<bi_printinfoParam> lstPrintInfo = BizCookroomManage.SelectPrintStyle(printInfoPreParam);
                    string printstyle = "";
                    string print_style = "";
                    bool ItemGroup = false;
                    bool isPrintDetail = true;
                    bool ItemNameNoLineFeed = false;
                    bool kcordertablet_no = false;
                    bool PrintBealoneoper = false;
                    // Only the first style record is used. Without one, the defaults set just
                    // above and the current temp_type and temp_len stay in place.
                    if (lstPrintInfo != null && lstPrintInfo.Count > 0)
                    {
                        printstyle = lstPrintInfo[0].print_text.ToStringEx();
                        temp_type = lstPrintInfo[0].print_type.ToStringEx();
                        temp_len = lstPrintInfo[0].print_len.ToIntEx();
                        print_style = lstPrintInfo[0].print_style;
                        ItemGroup = lstPrintInfo[0].ItemGroup;
                        isPrintDetail = lstPrintInfo[0].PrintDetail;
                        ItemNameNoLineFeed = lstPrintInfo[0].ItemNameNoLineFeed;
                        kcordertablet_no = lstPrintInfo[0].KCOrdertablet_no;
                        PrintBealoneoper = lstPrintInfo[0].PrintBealoneoper;
                    }

                    if (PrintBealoneoper)
                    {
                        // With PrintBealoneoper set, the first line's operator id replaces the
                        // server text when it is not blank.
                        if(lstPrint?.Count>0)
                        {
                            string opertxt2 = lstPrint.FirstOrDefault()?.oper_id;
                            opertxt2 = string.IsNullOrEmpty(opertxt2) ? "" : opertxt2.Trim();
                            if(opertxt2!="")
                            {
                                server = opertxt2;
                            }
                        }
                    }

                    //打印样式解密
                    if (printstyle != "")
                    {
                        // The stored style text is passed through IOEDString.Out before LoadStyle
                        // reads it; an empty style skips this step.
                        string _key = "<print-style-key>";
                        printstyle = IOEDString.Out(printstyle, _key);
                    }

                    //读取打印机配置属性

                    temp_len = printCom.GetPrintLen(temp_type, temp_len);
                    // temp_len 32 with 12-dot characters gives AreaWidth 384, and chaWidth below
                    // is then 384 / 32 = 12. printStrLen and printStrWidth restart from these
                    // plain values. A temp_len of 0 would throw in that division and end in the
                    // catch.
                    AreaWidth = temp_len * chaWidth;

                    printCom.LoadStyle(printstyle, ref posPrinter);
                    chaWidth = AreaWidth / temp_len;
                    printStrLen = temp_len;
                    printStrWidth = chaWidth;

                    PrintType printType = (PrintType)Enum.ToObject(typeof(PrintType), print_style.ToIntEx());
                    // The call-up print type always uses rule 2, whatever the line says.
                    if (printType == PrintType.打印叫起单)
                    {
                        cookroom_rule = "2";
                    }

                    //厨打单和叫起单的备注内容
                    if (!string.IsNullOrWhiteSpace(print_style))
                    {
                        // For this print type, GetOperCon must return exactly three strings, which
                        // become operid, opertxt and oper_date. Any other result leaves them
                        // unchanged.
                        if (printType == PrintType.单点机器人)
                        {
                            BizOperManage bzper=new BizOperManage();
                            var myopers = bzper.GetOperCon(print_style, sheet_no, 0);
                            if (myopers != null && myopers.Count==3)
                            {
                                operid = myopers[0];
                                opertxt = myopers[1];
                                oper_date = myopers[2];
                            }
                        }
                    }


                    // Rule 1 builds one ticket per line per desk, each with endPrint true, so
                    // every ticket carries its own totals. ItemGroup is passed as false, so these
                    // tickets carry no class headings.
                    if (cookroom_rule == "1")
                    {
                        //同一單单据按照加菜时间打印
                        for (int i = 0; i < lstPrint.Count; i++)
                        {
                            foreach (string deskName in deskList)
                            {
                                totalNum = 0;
                                totalPri = 0;
                                PrintObject printObject = new PrintObject();
                                printObject.PrintLine = print_line;
                                printObject.PrintNum = cookroom_num;
                                printObject.CutCmd = cut_cmd;
                                printObject.CutCmd_bak = cut_cmd_bak;
                                printObject.add_cmd = add_cmd;
                                printObject.Isback = lstPrint[0].Isback;
                                printObject.AreaWidth = AreaWidth;
                                List<PRows> pRows = new List<PRows>();
                                GetPrintText(printType, posPrinter.printDetails, ref pRows, lstPrint[i], cookroom_rule, i, true, deskName, false, isPrintDetail, ItemNameNoLineFeed, kcordertablet_no);
                                printObject.ListPRows = pRows;
                                listPObj.Add(printObject);
                            }
                        }
                    }
                    else if (cookroom_rule == "2")
                    {
                        //按照 印刷傳票序號從小到大、级别分类码号、做法口味
                        List<pos_printdetailParam> allfoods = null;
                        if (ItemGroup)
                        {
                            // Rule 2 builds one ticket per desk holding all lines. With ItemGroup,
                            // the lines are sorted by class name and then class number, so each
                            // class heading appears once.
                            allfoods = lstPrint.OrderBy(p => p.cls_name).ThenBy(p => p.cls_no).ToList();
                        }
                        else
                        {
                            allfoods = lstPrint;
                        }
                        foreach (string name in deskList)
                        {
                            totalNum = 0;
                            totalPri = 0;
                            PrintObject printObject = new PrintObject();
                            printObject.PrintLine = print_line;
                            printObject.PrintNum = cookroom_num;
                            printObject.CutCmd = cut_cmd;
                            printObject.CutCmd_bak = cut_cmd_bak;
                            printObject.add_cmd = add_cmd;
                            printObject.Isback = lstPrint[0].Isback;
                            printObject.AreaWidth = AreaWidth;
                            List<PRows> pRows = new List<PRows>();
                            for (int i = 0; i < allfoods.Count; i++)
                            {
                                bool endPrint = false;
                                // The last line sets endPrint, so totals, print time and the
                                // closing separator follow it.
                                if (i == allfoods.Count - 1)
                                {
                                    endPrint = true;
                                }
                                // Rule 2 passes fixed values for isPrintDetail (true),
                                // ItemNameNoLineFeed (false) and kcordertablet_no (true) instead
                                // of the style's values.
                                GetPrintText(printType, posPrinter.printDetails, ref pRows, allfoods[i], cookroom_rule, i, endPrint, name, ItemGroup, true, false, true);
                                printObject.ListPRows = pRows;
                            }
                            listPObj.Add(printObject);
                        }
                    }
                    else if (cookroom_rule == "3")
                    {
                        //按照 印刷傳票序號从小到大分单首項菜品，之后的冷菜加起來按照 級別分類碼號从小到大 排序，最下面顯示合計數量跟合計金額
                        List<pos_printdetailParam> listFirst = lstPrint.FindAll(x => Convert.ToString(x.sheet_sort).Length > 4);
                        List<pos_printdetailParam> lstTmp = lstPrint.FindAll(x => Convert.ToString(x.sheet_sort).Length <= 4);
                        if (lstTmp != null && lstTmp.Count > 0)
                        {
                            // Short-sort lines give one ticket per cls_no per desk, in the order
                            // the classes first appear. These tickets come before the listFirst
                            // ones.
                            var groupBClas = lstTmp.GroupBy(c => new { c.cls_no }).Select(b => new { b.Key });
                            foreach (var type in groupBClas)
                            {
                                string clsno = type.Key.cls_no.ToStringEx();
                                List<pos_printdetailParam> listel = new List<pos_printdetailParam>();
                                // Each line goes only on the ticket of its own category.
                                listel = lstTmp.Where(p => p.cls_no.ToStringEx() == clsno && !(Convert.ToString(p.sheet_sort).Length > 4)).ToList();
                                if (listel != null && listel.Count > 0)
                                {
                                    foreach (string name in deskList)
                                    {
                                        totalNum = 0;
                                        totalPri = 0;
                                        PrintObject printObject = new PrintObject();
                                        printObject.PrintLine = print_line;
                                        printObject.PrintNum = cookroom_num;
                                        printObject.CutCmd = cut_cmd;
                                        printObject.CutCmd_bak = cut_cmd_bak;
                                        printObject.add_cmd = add_cmd;
                                        printObject.Isback = lstPrint[0].Isback;
                                        printObject.AreaWidth = AreaWidth;
                                        List<PRows> pRows = new List<PRows>();
                                        for (int i = 0; i < listel.Count; i++)
                                        {
                                            bool endPrint = false;
                                            if (i == listel.Count - 1)
                                            {
                                                endPrint = true;
                                            }
                                            GetPrintText(printType, posPrinter.printDetails, ref pRows, listel[i], cookroom_rule, i, endPrint, name, ItemGroup, isPrintDetail, ItemNameNoLineFeed, kcordertablet_no);
                                            printObject.ListPRows = pRows;
                                        }
                                        listPObj.Add(printObject);
                                    }
                                }
                            }
                        }
                        if (listFirst != null && listFirst.Count > 0)
                        {
                            // Long-sort lines give one ticket per group_sort per desk. They are
                            // laid out by the seven-argument GetPrintText, which prints desk_no
                            // instead of the loop's desk name.
                            var group = listFirst.GroupBy(c => new { c.group_sort }).Select(b => new { b.Key });
                            foreach (var type in group)
                            {
                                string group_sort = type.Key.group_sort.ToStringEx();
                                List<pos_printdetailParam> listel = new List<pos_printdetailParam>();
                                listel = lstPrint.Where(p => p.group_sort.ToStringEx() == group_sort && Convert.ToString(p.sheet_sort).Length > 4).ToList();
                                if (listel != null && listel.Count > 0)
                                {
                                    foreach (string name in deskList)
                                    {
                                        totalNum = 0;
                                        totalPri = 0;
                                        PrintObject printObject = new PrintObject();
                                        printObject.PrintLine = print_line;
                                        printObject.PrintNum = cookroom_num;
                                        printObject.CutCmd = cut_cmd;
                                        printObject.CutCmd_bak = cut_cmd_bak;
                                        printObject.add_cmd = add_cmd;
                                        printObject.Isback = lstPrint[0].Isback;
                                        printObject.AreaWidth = AreaWidth;
                                        List<PRows> pRows = new List<PRows>();
                                        for (int i = 0; i < listel.Count; i++)
                                        {
                                            bool endPrint = false;
                                            if (i == listel.Count - 1)
                                            {
                                                endPrint = true;
                                            }
                                            GetPrintText(printType, posPrinter.printDetails, ref pRows, listel[i], cookroom_rule, i, endPrint);
                                            printObject.ListPRows = pRows;
                                        }
                                        listPObj.Add(printObject);
                                    }
                                }
                            }
                        }
                    }
                }
                // The whole ticket list is written to the debug log before printing starts.
                string upText = JsonHelp.ToString(listPObj);
                Log.WriteDebug("示例网口listPObj:" + upText);

                foreach (PrintObject item in listPObj)
                {
                    // Each ticket is sent PrintNum times in a row before the next ticket starts.
                    for (int i = 0; i < item.PrintNum; i++)
                    {
                        printCmd.Print("02", this.PrintModel, item);
                    }
                }
            }
            catch (Exception ex)
            {
                rr = false;
                Log.WriteLog(typeof(IpBWPrinter), ex.Message);
            }

            return rr;
        }
        #endregion

        #region 打印方式
        /// <summary>
        /// Writes one PrintObject to the shared socket. When no connection is open, it returns
        /// bResult false with no errMsg and sends nothing. Otherwise it sets the print width, sends
        /// the ESC_B_n_t command and writes each row at its x position and size. It then feeds
        /// PrintLine blank lines, cuts with the back or main cut command, and sends add_cmd last.
        /// bResult becomes true before add_cmd is sent, and POS_Add_cmd swallows its failures.
        /// </summary>
        public override Result DoPrint(PrintObject item)
        {
            Result rr = new Result();
            rr.bResult = false;
            System.Drawing.Image temp = null;
            try
            {
                if (POS_IsOpen())
                {
                    POS_S_SetAreaWidth(item.AreaWidth);
                    POS_Warning();
                    foreach (PRows pRow in item.ListPRows)
                    {
                        if (!pRow.IsPrintBar)
                        {
                            // Font type and style are always 0 here. A row without LineFeed leaves
                            // the print position on the same line, so the next row's x places it
                            // in the next column.
                            POS_S_TextOut(pRow.PrintText, pRow.nOrgx, pRow.nWidthTimes, pRow.nHeightTimes, 0, 0);
                            if (pRow.LineFeed)
                            {
                                POS_FeedLine();
                            }
                        }
                        else
                        {
                            // A barcode row whose BarCodeNum is blank prints nothing, not even its
                            // label.
                            if (!string.IsNullOrWhiteSpace(pRow.BarCodeNum))
                            {

                                POS_S_TextOut(pRow.PrintText, pRow.nOrgx, pRow.nWidthTimes, pRow.nHeightTimes, 0, 0);

                                System.Drawing.Font fonto = new System.Drawing.Font("微软雅黑", 25);
                                int wx = 140;
                                int hx = 365;
                                // The image size and caption font are fixed here, and the image
                                // used is the one returned through temp. When no image comes back,
                                // only the label is printed.
                                byte[] codeByte = BizPrintContent.GetBarcode(wx, hx, 27, pRow.BarCodeNum, out temp, fonto);

                                if (temp != null)
                                {
                                    System.Drawing.Bitmap bitmap2 = new System.Drawing.Bitmap(temp);
                                    // The image is re-encoded as 24-dot bands and sent after two
                                    // blank lines.
                                    byte[] arry = bmpToByte(bitmap2);//转换为打印机适用的数据源
                                    POS_FeedLine();
                                    POS_FeedLine();
                                    POS_Write(arry);
                                }
                                if (pRow.LineFeed)
                                {
                                    POS_FeedLine();
                                }
                            }
                        }
                    }

                    // PrintLine is used both for the blank lines before the cut and as the cut
                    // distance. A value above 255 still feeds the lines but skips the cut.
                    if (item.PrintLine > 0)
                    {
                        for (int i = 0; i < item.PrintLine; i++)
                            POS_FeedLine();
                    }
                    ///主切割单或副切割单
                    if (item.Isback)
                        POS_CutPaper(item.CutCmd_bak, item.PrintLine);
                    else
                        POS_CutPaper(item.CutCmd, item.PrintLine);

                    rr.bResult = true;
                    if (!string.IsNullOrWhiteSpace(item.add_cmd))
                        POS_Add_cmd(item.add_cmd);
                }

            }
            catch (Exception ex)
            {
                rr.bResult = false;
                rr.errMsg = "打印异常";
                Log.WriteLog(typeof(IpBWPrinter), ex.Message);
            }
            return rr;
        }
        #endregion


        #region 打印机连接
        /// <summary>
        /// Replaces any existing connection with a new one to sIP. Success is whatever POS_IsOpen
        /// reports afterwards. errMsg is lasterror, which OpenPrintIP writes only on failure, so
        /// after a success it still holds the last earlier error or "no error".
        /// </summary>
        public override Result DoOpenConn(string sIP)
        {
            Result rr = new Result();
            rr.bResult = false;
            try
            {
                POS_Close();
                OpenPrintIP(sIP);
                rr.bResult = POS_IsOpen();
                rr.errMsg = lasterror;
            }
            catch (Exception ex)
            {
                rr.bResult = false;
                rr.errMsg = "打印机连接异常";
                Log.WriteLog(typeof(IpBWPrinter), ex.Message);
            }
            return rr;
        }

        /// <summary>
        /// Closes the connection if it is open, and reports true even when nothing was open. Unlike
        /// POS_Close, it leaves an unconnected socket as it is.
        /// </summary>
        public override Result DoCloseConn()
        {
            Result rr = new Result();
            rr.bResult = false;
            try
            {
                if (POS_IsOpen())
                {
                    mSocket.Shutdown(SocketShutdown.Both);
                    mSocket.Disconnect(true);
                    mSocket.Close();
                }
                rr.bResult = true;
            }
            catch (Exception ex)
            {
                rr.bResult = false;
                rr.errMsg = "断开打印机连接异常";
                Log.WriteLog(typeof(IpBWPrinter), ex);
            }
            return rr;
        }
        #endregion



        #region 检测断线
        //设置主机地址
        private static string remoteHost = "203.0.113.80";

        /// <summary>
        /// Host and port for the keepalive connection path. This path does not use the address
        /// given to OpenPrintIP.
        /// </summary>
        private static int remotePort = 9100;

        //定义接收超时对象
        private static System.Threading.ManualResetEvent TimeoutObject = new
        System.Threading.ManualResetEvent(false);
        //定义连接是否成功
        private static bool IsconnectSuccess = false;
        /// <summary>
        /// TimeoutObject is reset before each connect attempt and set by connectedCallback, which
        /// lets the caller wait for the result. IsconnectSuccess holds the outcome of the latest
        /// attempt; connectedCallback writes it under lockObj_IsConnectSuccess.
        /// </summary>
        private static object lockObj_IsConnectSuccess = new object();




        //定义委托，用于触发数据接收事件
        private delegate void delSocketDataArrival(byte[] data);
        //定义委托，用于触发连接断开事件
        private delegate void delSocketDisconnected();



        //socket连接断开时候的回调函数
        private static IpBWPrinter.delSocketDisconnected socketDisconnected = new IpBWPrinter.delSocketDisconnected(socketDisconnectedHandler);
        //Socket接收到数据是候的回调函数
        private static IpBWPrinter.delSocketDataArrival socketDataArrival = new IpBWPrinter.delSocketDataArrival(socketDataArrivalHandler);

        private static byte[] buffer = new byte[1024];


        /// <summary>
        /// Creates a new socket to remoteHost:remotePort, stores it in the shared mSocket, enables
        /// keepalive and starts an asynchronous connect. It then waits up to 1000 ms for
        /// connectedCallback and returns true only when the callback fired in time and reported
        /// success. On a timeout, lasterror becomes "Time Out", and the attempt can still complete
        /// later and set IsconnectSuccess.
        /// </summary>
        private static bool socket_create_connect()
        {
            //创建一个socket连接
            //创建打印机的IP以及端口
            IPAddress ip = IPAddress.Parse(remoteHost);
            IPEndPoint ipe = new IPEndPoint(ip, remotePort);
            //创建一个套接字（打印机与上位机之间的连接通道）。
            mSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream,
            ProtocolType.Tcp);

            //设置发送超时为1000毫秒。
            mSocket.SendTimeout = 1000;
            // Keepalive is applied to the new socket before connecting, so it covers this
            // connection.
            SetXinTiao();
            //初始化TimeoutObject
            TimeoutObject.Reset();
            //开始连接
            try
            {
                mSocket.BeginConnect(ipe, new AsyncCallback(connectedCallback), mSocket);
            }
            catch (Exception ex)
            {
                lasterror = ex.ToString();
                Log.WriteLog(typeof(PrintCommon), ex);
                return false;
            }
            if (TimeoutObject.WaitOne(1000, false))
            {
                if (IsconnectSuccess)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else//超时
            {
                lasterror = "Time Out";
                return false;
            }
        }

        /// <summary>
        /// Applies the keepalive settings to the current mSocket, so it must run after mSocket has
        /// been assigned; socket_create_connect calls it right after creating the socket.
        /// </summary>
        private static void SetXinTiao()
        {
            //设置连接断开检测时间;该设置会使系统每隔一段时间发送信息到打印机，如两次发送都无响应，打印机则执行断开操作
            //设置发送心跳包
            byte[] inValue = new byte[] {
                1, 00, 00, 00,   // 开启
                136, 19, 00, 00, // 首次探测前的空闲时间 5000毫秒
                208, 7, 00, 00,  // 探测间隔 2000毫秒
            };
            mSocket.IOControl(IOControlCode.KeepAliveValues, inValue, null);
        }

        /// <summary>
        /// Finishes the asynchronous connect and records the result. It uses the socket passed as
        /// state, which hides the static field, so a late callback still completes the attempt that
        /// started it. The finally block always sets TimeoutObject, so a failed connect wakes the
        /// waiter at once instead of after the 1000 ms timeout.
        /// </summary>
        private static void connectedCallback(IAsyncResult iar)
        {
            lock (lockObj_IsConnectSuccess)
            {
                Socket mSocket = (Socket)iar.AsyncState;
                try
                {
                    //告诉套接字，可以连接
                    mSocket.EndConnect(iar);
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
                    TimeoutObject.Set();
                }
            }
        }

        /// <summary>
        /// Starts one asynchronous receive on mSocket into buffer; OnReceiveCallback runs when it
        /// completes.
        /// </summary>
        private static void StartKeepAlive()
        {
            //上位机主动接收打印机反馈的数据
            mSocket.BeginReceive(buffer, 0, buffer.Length, System.Net.Sockets.SocketFlags.None, new AsyncCallback(OnReceiveCallback), mSocket);
        }

        /// <summary>
        /// On completion, it runs socketDisconnected, which reconnects, when mSocket is no longer
        /// connected. An exception while checking also triggers a reconnect.
        /// </summary>
        private static void OnReceiveCallback(IAsyncResult ar)
        {
            try
            {
                if (ar == null) return;
                //检测连接
                if (!mSocket.Connected)
                {
                    if (null != socketDisconnected)
                    {
                        socketDisconnected();
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(PrintCommon), ex);
                if (null != socketDisconnected)
                {
                    socketDisconnected();
                }
            }
        }


        private static void socketDataArrivalHandler(byte[] data)
        {
        }

        /// <summary>
        /// Handles a disconnect by reconnecting fully.
        /// </summary>
        private static void socketDisconnectedHandler()
        {
            Reconnect();
        }

        /// <summary>
        /// Tears down the current socket, builds a fresh one with socket_create_connect and returns
        /// that result. If Shutdown or Disconnect throws because the socket is already gone, the
        /// exception reaches the caller before IsconnectSuccess is cleared.
        /// </summary>
        private static bool Reconnect()
        {
            mSocket.Shutdown(SocketShutdown.Both);
            mSocket.Disconnect(true);
            IsconnectSuccess = false;
            mSocket.Close();
            return socket_create_connect();
        }

        /// <summary>
        /// Reports whether the keepalive connection is usable, connecting on demand. With no
        /// socket, it creates one. If the last attempt succeeded, it returns true without touching
        /// the socket; otherwise it retries BeginConnect on the existing socket with the same 1000
        /// ms wait. Only connectedCallback and Reconnect write IsconnectSuccess, so connections
        /// made by OpenPrintIP do not count here. Only SocketException is caught at this level.
        /// </summary>
        public static bool checkSocketState()
        {
            try
            {
                if (null == mSocket)
                {
                    return socket_create_connect();
                }
                else
                {
                    if (IsconnectSuccess)
                    {
                        return true;
                    }
                    else
                    {
                        //初始化TimeoutObject
                        TimeoutObject.Reset();
                        //开始重连
                        try
                        {
                            IPAddress ip = IPAddress.Parse(remoteHost);
                            IPEndPoint ipe = new IPEndPoint(ip, remotePort);
                            mSocket.BeginConnect(ipe, new AsyncCallback(connectedCallback), mSocket);
                        }
                        catch (Exception ex)
                        {
                            lasterror = ex.ToString();
                            return false;
                        }
                        if (TimeoutObject.WaitOne(1000, false))
                        {
                            if (IsconnectSuccess)
                            {
                                return true;
                            }
                            else
                            {
                                return false;
                            }
                        }
                        else//超时
                        {
                            lasterror = "Time Out";
                            return false;
                        }
                    }
                }
            }
            catch (SocketException ex)
            {
                lasterror = ex.ToString();
                Log.WriteLog(typeof(PrintCommon), ex);
                return false;
            }
        }
        #endregion

    }
}
