/*
 * Builds kitchen tickets for an order and sends them as printer command bytes over one static TCP
 * socket on port 9100. PrintOut loads the order header and the printer's style. It then uses the
 * first detail row's cookroom rule to make one ticket per dish, one for the whole table, or one
 * per cls_no group. GetPrintText walks the template items in order; its dish item runs through
 * GetPRowDetail, GetPRowInfo and GetPRowMethod, which share instance fields for font size, layout
 * widths and running totals. Each finished ticket is a PrintObject of positioned rows passed to
 * printCmd.Print, and DoPrint writes such an object on an already open socket using the static
 * POS_ helpers.
 */
using MILELOR.Printer.BLL;
using MILELOR.Printer.DAL;
using MILELOR.Printer.Model;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Net;
using System.Net.Sockets;

namespace MILELOR.Printer.Device
{
    /// <summary>
    /// Instance fields hold the layout and totals of the print in progress. The connection and
    /// lasterror are static and shared by every instance.
    /// </summary>
    public class IpBWPrinter : IprintBase
    {
        /// <summary>
        /// Starts from SysPara.softid and is replaced in PrintOut by posPrinter.softId before any
        /// lookup uses it.
        /// </summary>
        private int softid = SysPara.softid;
        private string sheet_no = "";//流水号
        /// <summary>
        /// PrintOut fills this with the last GetFlowLength characters of sheet_no, or the whole
        /// sheet_no when it is not longer than that.
        /// </summary>
        private string flowid = "";//后4位
        /// <summary>
        /// A value of "31" makes the title row read as a return ticket instead of a kitchen ticket.
        /// </summary>
        private string sheet_type = "";//单据类型
        private string oper_date = "";//落单时间
        private string pos_memo = "";//订单备注
        private string desk_no = "";//餐牌编号
        /// <summary>
        /// These size multipliers are set from the active template item's font size before rows are
        /// built, then passed into GetPRow for sized rows.
        /// </summary>
        private int nWidthTimes = 0;
        private int nHeightTimes = 0;
        /// <summary>
        /// Dot offset from the left edge for the row being built; every builder assigns it before
        /// it calls GetPRow.
        /// </summary>
        private int nOrgx = 0;
        /// <summary>
        /// PrintOut sets this to temp_len, and GetPRowInfo recomputes it through GetLength for the
        /// font of the "num" template item; wrap decisions compare measured text against it.
        /// </summary>
        private int printStrLen = 32;//打印一行字符长度
        /// <summary>
        /// Dots per character at the current font; multiplying it by a measured length gives a
        /// column offset for right alignment.
        /// </summary>
        private int printStrWidth = 12;//打印一行字符宽
        /// <summary>
        /// GetPRow copies this field into every row it makes, so it must hold the intended size
        /// before each GetPRow call.
        /// </summary>
        private string fontsize = "小号字体";
        private string temp_type = "58";
        private int temp_len = 32;//模板长度
        /// <summary>
        /// The default 384 equals the default 32 characters times 12 dots; PrintOut recomputes it
        /// from the style's template length.
        /// </summary>
        private int AreaWidth = 384;//打印一行宽度
        private int chaWidth = 12;//打印一行宽度
        /// <summary>
        /// Both totals restart for each ticket in PrintOut, and for each dish under rule "1"; the
        /// totalNum and totalPri template items print them.
        /// </summary>
        private decimal totalNum = 0m;//总菜数
        private decimal totalPri = 0m;//总金额
        /// <summary>
        /// One connection serves all instances; OpenPrintIP closes and replaces it, and POS_Write
        /// sends only while it reports connected.
        /// </summary>
        private static Socket mSocket;

        private BizOrderManage bizOrder = new BizOrderManage();
        private DalSale dalsale = new DalSale();
        /// <summary>
        /// Holds the detail table passed to the latest PrintOut; GetPRowDetail copies its schema
        /// for set-meal lookups, so PrintOut must run first.
        /// </summary>
        private DataTable posdt = null;

        private string PrintIP = string.Empty;
        /// <summary>
        /// Replaced in PrintOut by the print_model column of the first detail row and passed on to
        /// printCmd.Print.
        /// </summary>
        private string PrintModel = "cylevo ZBW325-L";//打印机型号
        /// <summary>
        /// Rebuilt empty at the start of each PrintOut, then filled with one PrintObject per
        /// ticket.
        /// </summary>
        private List<PrintObject> listPObj = new List<PrintObject>();
        private CommonPrinter comPrinter = new CommonPrinter();
        private PrintCmd printCmd = new PrintCmd();
        /// <summary>
        /// Holds the message of the most recent failed connect; a later successful connect does not
        /// reset it.
        /// </summary>
        public static string lasterror = "no error";

        public IpBWPrinter() { }
        #region 打开打印机
        /// <summary>
        /// 打开打印机
        /// </summary>
        public static void OpenPrintIP(string sIP)
        {
            // sIP must be a literal address because IPAddress.Parse does no host lookup; a
            // malformed string throws FormatException, and the general catch below takes it.
            try
            {
                IPAddress oIp = IPAddress.Parse(sIP);
                IPEndPoint LocalIpe = new IPEndPoint(oIp, 9100);
                // Any earlier socket is closed before the field is replaced, so a reconnect does
                // not leave the previous connection open.
                IpBWPrinter.POS_Close();
                // Connect is a synchronous call, so the calling thread waits until the printer
                // accepts the connection or the attempt fails.
                mSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                mSocket.Connect(LocalIpe);
            }
            catch (SocketException skex)
            {
                // On failure the message goes to lasterror and the socket is closed, so POS_IsOpen
                // afterwards reports false.
                lasterror = skex.Message;
                Log.WriteLog(typeof(PrintCommon), skex);
                IpBWPrinter.POS_Close();
            }
            catch (System.Exception ex)
            {
                lasterror = ex.Message;
                Log.WriteLog(typeof(PrintCommon), ex);
                IpBWPrinter.POS_Close();
            }
        }

        #endregion

        #region 是否打开
        /// <summary>
        /// 是否打开
        /// </summary>
        public static bool POS_IsOpen()
        {
            bool bRet = false;
            try
            {
                // Socket.Connected reflects the state at the last connect or send, not a live
                // probe, so a printer that dropped quietly can still read as open.
                if (mSocket != null && mSocket.Connected) bRet = true;
            }
            catch (System.Exception ex)
            {
                Log.WriteLog(typeof(PrintCommon), ex);
            }
            return bRet;
        }
        /// <summary>
        /// 打开
        /// </summary>
        public static bool POS_IsOpen(string sIP)
        {
            bool bRet = false;
            try
            {
                // This overload connects when needed, then returns whether the socket is connected.
                if (mSocket != null && mSocket.Connected)
                    bRet = true;
                else
                {
                    OpenPrintIP(sIP);
                }
                // The result is read again after a connect attempt, so the method returns false
                // when OpenPrintIP failed and only logged.
                bRet = POS_IsOpen();
            }
            catch (System.Exception ex)
            {
                Log.WriteLog(typeof(PrintCommon), ex);
            }
            return bRet;
        }
        #endregion
        #region 关闭打印机
        /// <summary>
        /// 关闭打印机
        /// </summary>
        public static void POS_Close()
        {
            try
            {
                // The closed socket stays in mSocket; later checks then see Connected as false
                // instead of a null field.
                if (null != mSocket)
                    mSocket.Close();
            }
            catch (System.Exception ex)
            {
                Log.WriteLog(typeof(PrintCommon), ex);
            }
        }
        #endregion

        #region 指定位置打印文本
        ///<summary>
        ///指定位置打印文本
        ///</summary>
        ///<param name="pszString">将要打印的文本</param>
        ///<param name="nOrgx">文本相对打印纸左侧的偏移量，单位是英寸的1/60。</param>
        ///<param name="nWidthTimes">字符的宽度</param>
        ///<param name="nHeightTimes">字符的高度</param>
        ///<param name="nFontType">字体类型</param>
        ///<param name="nFontStyle">字体风格，粗体，下划线等等</param>
        public static void POS_S_TextOut(string pszString, int nOrgx, int nWidthTimes, int nHeightTimes, int nFontType, int nFontStyle)
        {
            // Out-of-range arguments drop the whole call silently and nothing is sent. DoPrint
            // always passes font type 0 and style 0.
            if (nOrgx > 65535 || nOrgx < 0 || nWidthTimes > 7 || nWidthTimes < 0 || nHeightTimes > 7 || nHeightTimes < 0 || nFontType < 0 || nFontType > 4)
                return;
            //计算放大倍数
            Cmd.ESC_dollors_nL_nH[2] = (byte)(nOrgx % 256);
            // The offset is split into low and high bytes; for example, 300 gives 300 % 256 = 44
            // and 300 / 256 = 1.
            Cmd.ESC_dollors_nL_nH[3] = (byte)(nOrgx / 256);

            // Width goes in the high nibble and height in the low nibble of one byte; width 2 and
            // height 1 give 0x20 + 0x01 = 0x21.
            byte[] Widths = new byte[] { 0x00, 0x10, 0x20, 0x30, 0x40, 0x50, 0x60, 0x70 };
            byte[] Heights = new byte[] { 0x00, 0x01, 0x02, 0x03, 0x04, 0x05, 0x06, 0x07 };
            Cmd.GS_exclamationmark_n[2] = (byte)(Widths[nWidthTimes] + Heights[nHeightTimes]);
            // Font types 0 and 1 are written into byte index 2 of the font command; types 2 to 4
            // pass the range check but send no font command, because Fonts becomes empty.
            byte[] Fonts = Cmd.ESC_M_n;
            if ((nFontType == 0) || (nFontType == 1))
                Fonts[2] = (byte)nFontType;
            else
                Fonts = new byte[0];
            // Single bits of nFontStyle fill the style commands: bit 3 fills GS_E_n, bits 7 and 8
            // fill both line commands, bit 9 fills ESC_lbracket_n, bit 10 fills GS_B_n, and bit 12
            // fills ESC_V_n. A style of 0 writes 0 into every one of them.
            Cmd.GS_E_n[2] = (byte)((nFontStyle >> 3) & 0x1);
            Cmd.ESC_line_n[2] = (byte)((nFontStyle >> 7) & 0x03);
            Cmd.FS_line_n[2] = (byte)((nFontStyle >> 7) & 0x03);
            Cmd.ESC_lbracket_n[2] = (byte)((nFontStyle >> 9) & 0x01);
            Cmd.GS_B_n[2] = (byte)((nFontStyle >> 10) & 0x01);
            Cmd.ESC_V_n[2] = (byte)((nFontStyle >> 12) & 0x01);
            //将字符串转换成byte数组
            byte[] text = System.Text.Encoding.Default.GetBytes(pszString);
            // Position, size, font and style commands come before the text, so they apply to it,
            // and the whole sequence goes out in one send.
            byte[] buffer = byteArraysToBytes(new byte[][]
       {
           Cmd.ESC_dollors_nL_nH,
           Cmd.GS_exclamationmark_n,
           Fonts,
           Cmd.GS_E_n,
           Cmd.ESC_line_n,
           Cmd.FS_line_n,
           Cmd.ESC_lbracket_n,
           Cmd.GS_B_n,
           Cmd.ESC_V_n,
           text

       });
            POS_Write(buffer);

        }
        #endregion

        #region 打印文本
        /// <summary>
        /// 打印文本
        /// </summary>
        public static void POS_Print(string text, bool isLine)
        {

            // Null or empty text sends nothing, not even the line break that isLine would add.
            if (string.IsNullOrEmpty(text))
                return;
            byte[] buffer;
            if (isLine)
            {
                buffer = System.Text.Encoding.Default.GetBytes(text + "\r\n");
            }
            else
            {
                buffer = System.Text.Encoding.Default.GetBytes(text);
            }
            POS_Write(buffer);

        }
        #endregion

        #region 打印输出
        ///<summary>
        /// 打印输出
        ///</summary>
        public static void POS_Write(byte[] buffer)
        {
            // Data is dropped without an error when no connection is open. A send on a broken
            // connection throws SocketException, which callers such as DoPrint catch.
            if (mSocket != null && mSocket.Connected)
                mSocket.Send(buffer, 0, buffer.Length, SocketFlags.None);
        }

        #endregion

        #region 打印换行命令
        ///<summary>
        ///打印换行命令
        ///</summary>
        public static void POS_FeedLine()
        {
            // DoPrint sends this after every row whose LineFeed is set; rows without it keep the
            // printer on the same line for the next positioned text.
            byte[] buffer = Cmd.CRLF;
            POS_Write(buffer);
        }
        #endregion

        #region 蜂鸣器命令
        ///<summary>
        ///蜂鸣器命令
        ///</summary>
        public static void POS_Warning()
        {
            byte[] buffer = Cmd.ESC_B_n_t;
            POS_Write(buffer);
        }
        #endregion

        #region 切纸
        ///<summary>
        ///切纸
        ///</summary>
        public static void POS_CutPaper(string cut_cmd, int nDistance)
        {
            // An empty command or a distance outside 0 to 255 sends nothing, because the distance
            // must fit in one byte.
            if ((cut_cmd == "") || (nDistance > 255 || nDistance < 0))
                return;
            byte[] buffer;
            // The configured cut_cmd text is compared literally against these two strings, spacing
            // included; any other spelling sends nothing.
            switch (cut_cmd)
            {
                case "0x1d, 0x56, 0x00":
                    buffer = Cmd.GS_V_m;
                    // The first form takes no distance, so its mode byte is always set to 0.
                    buffer[2] = 0;
                    break;
                case "0x1d, 0x56, 0x42, 0x00":
                    buffer = Cmd.GS_V_m_n;
                    // The second form carries the distance as its last byte; DoPrint passes
                    // PrintObject.PrintLine here.
                    buffer[3] = (byte)nDistance;
                    break;
                default: return;
            }
            POS_Write(buffer);
        }
        #endregion
        ///<summary>
        ///设定打印区域宽度
        ///</summary>
        ///<param name="nWidth">宽度。单位为点</param>


        #region 设定打印区域宽度
        public static void POS_S_SetAreaWidth(int nWidth)
        {
            // Widths that do not fit in two bytes are ignored without sending anything.
            if (nWidth < 0 || nWidth > 65535)
                return;
            // The dot width is sent low byte first; 384 gives nL = 128 and nH = 1.
            byte nL = (byte)(nWidth % 256);
            byte nH = (byte)(nWidth / 256);
            byte[] buffer = Cmd.GS_W_nL_nH;
            buffer[2] = nL;
            buffer[3] = nH;
            POS_Write(buffer);
        }

        #endregion

        #region 合并字节数组
        public static byte[] byteArraysToBytes(byte[][] data)
        {
            // The first pass sums the lengths so the result is allocated once; the second pass
            // copies each array in order. A null inner array throws when its Length is read.
            int length = 0;
            for (int i = 0; i < data.Length; i++)
                length += data[i].Length;
            byte[] buffer = new byte[length];
            int index = 0;

            for (int i = 0; i < data.Length; i++)
            {
                for (int j = 0; j < data[i].Length; j++)
                    buffer[index++] = data[i][j];
            }
            return buffer;
        }
        #endregion

        /// <summary>
        /// 设置打印机连接
        /// </summary>
        public static bool IsConn(string sIP)
        {
            // The current connection is always dropped first, so calling this on a working printer
            // still reconnects it.
            IpBWPrinter.POS_Close();
            IpBWPrinter.OpenPrintIP(sIP);
            return POS_IsOpen();
        }

        /// <summary>
        /// 关闭打印机
        /// </summary>
        public static void Close()
        {
            IpBWPrinter.POS_Close();
        }

        /// <summary>
        /// Appends the rows for one detail row to pRows, driven by the order of the template items
        /// in listPrintDetail. i is the row's position within the current ticket, and endPrint
        /// marks the last row, which gets the closing items.
        /// </summary>
        protected void GetPrintText(List<PosPrintDetail> listPrintDetail, ref List<PRows> pRows, DataRow dr, string cookroom_rule, int i, bool endPrint)
        {
            try
            {
                PRows pItem = new PRows();
                string str = string.Empty;
                foreach (var item in listPrintDetail)
                {
                    // Every header row built here ends with a line feed, so each field prints on
                    // its own line.
                    bool flag = true;
                    bool name = true;
                    // Only rule "2" suppresses the header fields after the first row; rules "1"
                    // and "3" pass i values that leave name true for every row.
                    if (cookroom_rule == "2") //按桌全部菜品
                    {
                        if (i > 0)//标题只打印1次
                        {
                            name = false;
                        }
                    }
                    if (item != null && item.isPrint)
                    {
                        string PrintName = item.PrintName;
                        // The font fields change for every printable template item, even items
                        // that add no row for this call, so later builders see the last item's
                        // font.
                        fontsize = item.fontSize;
                        nWidthTimes = comPrinter.GetWidth(fontsize);
                        nHeightTimes = comPrinter.GetHeight(fontsize);
                        printStrWidth = comPrinter.GetCharWidth(chaWidth, fontsize);

                        // A PrintName that matches no case adds nothing.
                        switch (PrintName)
                        {
                            case "title":
                                {
                                    if (name)
                                    {
                                        str = "厨 打 单";
                                        if (sheet_type == "31")
                                        {
                                            str = "退 菜 单";
                                        }
                                        int len = Utility.Print.GetSubString(str);
                                        // The title is centred by halving the space left over; if
                                        // GetSubString gives 8 for the title at 12 dots each on a
                                        // 384-dot line, nOrgx = (384 - 96) / 2 = 144.
                                        nOrgx = (AreaWidth - len * printStrWidth) / 2;
                                        pItem = GetPRow(str, nOrgx, flag, nWidthTimes, nHeightTimes);
                                        pRows.Add(pItem);
                                    }
                                }
                                break;
                            case "brandNum":
                                {
                                    if (name)
                                    {
                                        str = "餐牌:";
                                        // An empty desk_no still prints the label on its own.
                                        if (desk_no != "")
                                        {
                                            str += desk_no;
                                        }
                                        nOrgx = 0;
                                        pItem = GetPRow(str, nOrgx, flag, nWidthTimes, nHeightTimes);
                                        pRows.Add(pItem);
                                    }
                                }
                                break;
                            case "sheet":
                                if (name)
                                {
                                    str = "单号:";
                                    if (sheet_no != "")
                                    {
                                        str += sheet_no;
                                    }
                                    nOrgx = 0;
                                    pItem = GetPRow(str, nOrgx, flag, nWidthTimes, nHeightTimes);
                                    pRows.Add(pItem);
                                }
                                break;
                            case "flow":
                                if (name)
                                {
                                    str = "流水号:";
                                    if (flowid != "")
                                    {
                                        str += flowid;
                                    }
                                    nOrgx = 0;
                                    pItem = GetPRow(str, nOrgx, flag, nWidthTimes, nHeightTimes);
                                    pRows.Add(pItem);
                                }
                                break;
                            case "operdate":
                                {
                                    if (name)
                                    {
                                        str = "落单时间:";
                                        if (oper_date != "")
                                        {
                                            // The stored order time is reformatted as yyyy-MM-dd
                                            // HH:mm:ss, with DateTime.Now passed as the fallback
                                            // argument to ToDateTime.
                                            str += UtilityHandler.ToDateTime(oper_date, DateTime.Now).Value.ToString("yyyy-MM-dd HH:mm:ss");
                                        }
                                        var len = Utility.Print.GetSubString(str);
                                        // A time label longer than the line is split into two
                                        // left-aligned rows: the cut piece, then what is left.
                                        if (len > printStrLen)
                                        {
                                            var str1 = Utility.Print.GetSubString(str, printStrLen);
                                            nOrgx = 0;
                                            pItem = GetPRow(str1, nOrgx, flag, nWidthTimes, nHeightTimes);
                                            pRows.Add(pItem);
                                            // The second row is formed by replacing the cut piece
                                            // with an empty string in the full text.
                                            var str2 = str.Replace(str1, "");
                                            nOrgx = 0;
                                            pItem = GetPRow(str2, nOrgx, flag, nWidthTimes, nHeightTimes);
                                            pRows.Add(pItem);
                                        }
                                        else
                                        {
                                            nOrgx = 0;
                                            pItem = GetPRow(str, nOrgx, flag, nWidthTimes, nHeightTimes);
                                            pRows.Add(pItem);
                                        }
                                    }
                                }
                                break;
                            case "ordermark":
                                if (name)
                                {
                                    str = "单注:";
                                    if (pos_memo != "")
                                    {
                                        str += pos_memo;
                                    }
                                    nOrgx = 0;
                                    pItem = GetPRow(str, nOrgx, flag, nWidthTimes, nHeightTimes);
                                    pRows.Add(pItem);
                                }
                                break;
                            case "num":
                                // The dish item produces the dish row, the set-meal parts and the
                                // option rows, all through GetPRowDetail.
                                GetPRowDetail(ref pRows, listPrintDetail, item, dr, i, cookroom_rule);
                                break;
                            case "totalNum":
                                // The totals, print time and closing separator are added only for
                                // the ticket's last row, after all dishes have added to the
                                // totals.
                                if (endPrint)
                                {
                                    // Quantities are formatted with the template item's round
                                    // setting through PrintCommon.CutQty.
                                    string num = PrintCommon.CutQty(totalNum, item.round);
                                    str = "总数量:" + num;
                                    nOrgx = 0;
                                    pItem = GetPRow(str, nOrgx, flag, nWidthTimes, nHeightTimes);
                                    pRows.Add(pItem);
                                }
                                break;
                            case "totalPri":
                                if (endPrint)
                                {
                                    string pri = PrintCommon.CutQty(totalPri, item.round);
                                    str = "总金额:" + pri;
                                    nOrgx = 0;
                                    pItem = GetPRow(str, nOrgx, flag, nWidthTimes, nHeightTimes);
                                    pRows.Add(pItem);
                                }
                                break;
                            case "date":
                                if (endPrint)
                                {
                                    str = "打印时间:" + DateTimeEx.GetNowLongDate;
                                    nOrgx = 0;
                                    pItem = GetPRow(str, nOrgx, flag, nWidthTimes, nHeightTimes);
                                    pRows.Add(pItem);
                                }
                                break;
                            case "separateTop":
                                if (name)
                                {
                                    // Separators are temp_len dashes. Calling GetPRow without
                                    // sizes gives them multipliers of 0.
                                    str = "-".PadLeft(temp_len, '-');
                                    nOrgx = 0;
                                    pItem = GetPRow(str, nOrgx, flag);
                                    pRows.Add(pItem);
                                }
                                break;
                            case "separateEnd":
                                if (endPrint)
                                {
                                    str = "-".PadLeft(temp_len, '-');
                                    nOrgx = 0;
                                    pItem = GetPRow(str, nOrgx, flag);
                                    pRows.Add(pItem);
                                }
                                break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Only the message is logged; rows added before the failure stay in pRows and are
                // still printed.
                Log.WriteLog(typeof(IpBWPrinter), ex.Message);
            }
        }

        /// <summary>
        /// The current fontsize field is captured when the row is made; the size multipliers
        /// default to 0 for rows built without explicit sizes.
        /// </summary>
        protected PRows GetPRow(string printText, int nOrgx, bool lineFeed, int nWidth = 0, int nHeight = 0)
        {
            return new PRows
            {
                PrintText = printText,
                FontSize = fontsize,
                LineFeed = lineFeed,
                nOrgx = nOrgx,
                nRowx = 0,
                nRowy = 0,
                nWidthTimes = nWidth,
                nHeightTimes = nHeight
            };
        }

        /// <summary>
        /// Chooses between printing the row as one dish and expanding a set meal into its parts.
        /// Set-meal handling needs both the global SysPara.setTaoCai switch and an is_itemcs value
        /// of "1" on the row.
        /// </summary>
        protected void GetPRowDetail(ref List<PRows> pRows, List<PosPrintDetail> listPrintDetail, PosPrintDetail printDetail, DataRow dr, int i, string cookrule)
        {
            PRows pItem = new PRows();
            string str = string.Empty;
            try
            {
                if (SysPara.setTaoCai == 1)//启用套菜
                {
                    if (UtilityHandler.ToStringEx(dr["is_itemcs"]) == "1")//是否套菜商品（是→执行部分代码）
                    {
                        // Copy followed by clearing the rows keeps posdt's columns, so the one-row
                        // table matches what GetPosDetailcs is given.
                        DataTable ordercs = posdt.Copy();
                        ordercs.Rows.Clear();
                        ordercs.ImportRow(dr);
                        // Each row returned for the set is printed without a number prefix (flag
                        // false) and as a set part (setTaoCai true), so under rule "1" the totals
                        // add up across the set instead of restarting.
                        ordercs = bizOrder.GetPosDetailcs(UtilityHandler.ToStringEx(softid), sheet_no, ordercs);
                        for (int j = 0; j < ordercs.Rows.Count; j++)
                        {
                            GetPRowInfo(ref pRows, listPrintDetail, printDetail, i, ordercs.Rows[j], false, cookrule, true);
                        }
                    }
                    else
                    {
                        // A row that is not a set meal prints as one numbered dish.
                        GetPRowInfo(ref pRows, listPrintDetail, printDetail, i, dr, true, cookrule, false);
                    }
                }
                else
                {
                    GetPRowInfo(ref pRows, listPrintDetail, printDetail, i, dr, true, cookrule, false);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(IpBWPrinter), ex.Message);
            }
        }

        /// <summary>
        /// Adds rows for the options of one dish whose taste_type equals tasteType: "01" gives a 做法
        /// label and "02" gives a 口味 label. When linefeed is true, each option gets its own row
        /// with quantity and surcharge columns; otherwise the names are joined and wrapped under
        /// the label.
        /// </summary>
        protected void GetPRowMethod(ref List<PRows> pRows, List<PosPrintDetail> listPrintDetail, DataTable dtMethodTaste, bool linefeed, string tasteType, decimal foodNum, int foodNumLen, string numText, int foodPriLen1)
        {
            try
            {
                PRows pItem = new PRows();
                if (linefeed)
                {
                    #region 单独换行
                    // When no option of this type exists, the method adds nothing, not even the
                    // label.
                    DataRow[] drs = dtMethodTaste.Select("taste_type =" + tasteType);
                    if (drs != null && drs.Length > 0)
                    {
                        string type_no = "";//做法类型编号
                        string type_name = "";//做法名称
                        decimal add_rate = 0;//做法增加价格
                        string str = "  做法:";
                        if (tasteType == "02")
                        {
                            str = "  口味:";
                        }
                        int len1 = Utility.Print.GetSubString(str);
                        nOrgx = 0;
                        // The label row has no line feed, so the first option name prints on the
                        // same line after it.
                        pItem = GetPRow(str, nOrgx, false);
                        pRows.Add(pItem);
                        // Option names start just past the label, measured in base-size dots
                        // (chaWidth) rather than the current font's printStrWidth.
                        nOrgx = len1 * chaWidth;
                        foreach (DataRow dr in drs)
                        {
                            // Option rows do not add to the total count; the dish quantity is
                            // counted once in GetPRowInfo.
                            type_no = UtilityHandler.ToStringEx(dr["taste_no"]);
                            add_rate = UtilityHandler.ToDecimal(UtilityHandler.ToStringEx(dr["add_range"]));
                            string setQtyDou = dalsale.GetQtyDou(softid, type_no);
                            // When GetQtyDou returns "1", the stored surcharge is a line amount:
                            // with add_range 6 and foodNum 3, the printed value is 2 and totalPri
                            // grows by 3 × 2 = 6. A quantity of 0 is treated as 1 to avoid
                            // division by zero.
                            if (setQtyDou == "1")
                            {
                                add_rate = add_rate / (foodNum == 0 ? 1 : foodNum);
                                totalPri = totalPri + (foodNum * add_rate);
                            }
                            else
                            {
                                totalPri = totalPri + add_rate;
                            }
                            type_name = UtilityHandler.ToStringEx(dr["taste_name"]);
                            var len2 = Utility.Print.GetSubString(type_name);
                            // The "pri" template item sets both the decimal places (2 when the
                            // item is missing) and whether a price column is printed.
                            var printdetaill = PrintCommon.GetPostPrintDetail(listPrintDetail, "pri");
                            int round = 2;
                            if (printdetaill != null)
                            {
                                round = printdetaill.round;
                            }
                            // The absolute value is shown, so a negative surcharge prints without
                            // its sign while totalPri still subtracts it.
                            string addRate = PrintCommon.CutQty(Math.Abs(add_rate), round, 8);
                            var subQtyLen = Utility.Print.GetSubString(addRate);
                            if (printdetaill != null && printdetaill.isPrint)
                            {
                                // When the label, name, quantity and price together exceed the
                                // line, the name goes on its own line or lines, and the quantity
                                // and price follow on a new line.
                                if (len1 + len2 + foodNumLen + subQtyLen > printStrLen)
                                {
                                    if (len1 + len2 > printStrLen)
                                    {
                                        // A name longer than the line after the label is cut once
                                        // into two rows; anything past the second row is not cut
                                        // further.
                                        var type_name1 = Utility.Print.GetSubString(type_name, printStrLen);
                                        var type_name2 = type_name.Replace(type_name1, "");
                                        pItem = GetPRow(type_name1, nOrgx, true, nWidthTimes, nHeightTimes);
                                        pRows.Add(pItem);
                                        pItem = GetPRow(type_name2, nOrgx, true, nWidthTimes, nHeightTimes);
                                        pRows.Add(pItem);
                                    }
                                    else
                                    {
                                        pItem = GetPRow(type_name, nOrgx, true, nWidthTimes, nHeightTimes);
                                        pRows.Add(pItem);
                                    }
                                    // The quantity and price use the same offsets as the dish row
                                    // in GetPRowInfo, so the values line up in the dish's columns.
                                    pItem = GetPRow(numText, AreaWidth - (foodNumLen * printStrWidth) - (foodPriLen1 * printStrWidth), false, nWidthTimes, nHeightTimes);
                                    pRows.Add(pItem);
                                    pItem = GetPRow(addRate, AreaWidth - (subQtyLen * printStrWidth), true, nWidthTimes, nHeightTimes);
                                    pRows.Add(pItem);
                                }
                                else
                                {
                                    pItem = GetPRow(type_name, nOrgx, false, nWidthTimes, nHeightTimes);
                                    pRows.Add(pItem);
                                    pItem = GetPRow(numText, AreaWidth - (foodNumLen * printStrWidth) - (foodPriLen1 * printStrWidth), false, nWidthTimes, nHeightTimes);
                                    pRows.Add(pItem);
                                    pItem = GetPRow(addRate, AreaWidth - (subQtyLen * printStrWidth), true, nWidthTimes, nHeightTimes);
                                    pRows.Add(pItem);
                                }
                            }
                            else
                            {
                                // Without a price column, only the quantity is right-aligned after
                                // the option name.
                                if (len1 + len2 + foodNumLen > printStrLen)
                                {
                                    if (len1 + len2 > printStrLen)
                                    {
                                        var type_name1 = Utility.Print.GetSubString(type_name, printStrLen);
                                        var type_name2 = type_name.Replace(type_name1, "");
                                        pItem = GetPRow(type_name1, nOrgx, true, nWidthTimes, nHeightTimes);
                                        pRows.Add(pItem);
                                        pItem = GetPRow(type_name2, nOrgx, true, nWidthTimes, nHeightTimes);
                                        pRows.Add(pItem);
                                    }
                                    else
                                    {
                                        pItem = GetPRow(type_name, nOrgx, true, nWidthTimes, nHeightTimes);
                                        pRows.Add(pItem);
                                    }
                                    pItem = GetPRow(numText, AreaWidth - (foodNumLen * printStrWidth), true, nWidthTimes, nHeightTimes);
                                    pRows.Add(pItem);
                                }
                                else
                                {
                                    pItem = GetPRow(type_name, nOrgx, false, nWidthTimes, nHeightTimes);
                                    pRows.Add(pItem);
                                    pItem = GetPRow(numText, AreaWidth - (foodNumLen * printStrWidth), true, nWidthTimes, nHeightTimes);
                                    pRows.Add(pItem);
                                }
                            }
                        }
                    }
                    #endregion
                }
                else
                {
                    #region 不换行 
                    // Here the label gets its own row, and all option names of this type are
                    // joined with commas and wrapped at the indent after the label.
                    DataRow[] drs = dtMethodTaste.Select("taste_type =" + tasteType);
                    if (drs != null && drs.Length > 0)
                    {
                        string type_name = "";//做法名称
                        string str = "  做法:";
                        if (tasteType == "02")
                        {
                            str = "  口味:";
                        }
                        nOrgx = 0;
                        int len1 = Utility.Print.GetSubString(str);
                        pItem = GetPRow(str, nOrgx, true);
                        pRows.Add(pItem);
                        nOrgx = len1 * chaWidth;
                        foreach (DataRow dr in drs)
                        {
                            type_name = type_name + UtilityHandler.ToStringEx(dr["taste_name"]) + ",";
                        }
                        // TrimEnd removes the trailing comma added after the last name.
                        type_name = type_name.TrimEnd(',');
                        var len2 = Utility.Print.GetSubString(type_name);
                        // x counts full lines of width printStrLen - len1 and y is the remainder.
                        // With printStrLen 32, len1 8 and len2 50, x = 2 and y = 2: two cut rows
                        // are printed, then the rest.
                        int x = len2 / (printStrLen - len1);
                        int y = len2 % (printStrLen - len1);
                        if (x < 1)
                        {
                            pItem = GetPRow(type_name, nOrgx, true, nWidthTimes, nHeightTimes);
                            pRows.Add(pItem);
                        }
                        else
                        {
                            for (int j = 0; j < x; j++)
                            {
                                // Width is checked in dots so the name is cut only while it still
                                // overflows. In the example, 8 × 12 + 50 × 12 = 696 exceeds 32 ×
                                // 12 = 384, so 24 units are cut.
                                if ((len1 * chaWidth + len2 * printStrWidth) > printStrLen * printStrWidth)
                                {
                                    var str1 = Utility.Print.GetSubString(type_name, printStrLen - len1);
                                    type_name = type_name.Replace(str1, "");
                                    len2 = Utility.Print.GetSubString(type_name);
                                    pItem = GetPRow(str1, nOrgx, true, nWidthTimes, nHeightTimes);
                                    pRows.Add(pItem);
                                }
                                else
                                {
                                    pItem = GetPRow(type_name, nOrgx, true, nWidthTimes, nHeightTimes);
                                    pRows.Add(pItem);
                                }
                            }
                            // A remainder prints as a final row; with y equal to 0, the loop has
                            // already printed everything.
                            if (y > 0)
                            {
                                pItem = GetPRow(type_name, nOrgx, true, nWidthTimes, nHeightTimes);
                                pRows.Add(pItem);
                            }
                        }
                    }
                    #endregion
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(IpBWPrinter), ex.Message);
            }
        }

        /// <summary>
        /// Adds the dish row for one detail row: an optional column header, then name, quantity
        /// with optional unit, and optional price, then its options through GetPRowMethod. flag
        /// controls the number prefix, and setTaoCai marks a set-meal part.
        /// </summary>
        protected void GetPRowInfo(ref List<PRows> pRows, List<PosPrintDetail> listPrintDetail, PosPrintDetail printDetail, int i, DataRow dr, bool flag, string cookrule, bool setTaoCai)
        {
            try
            {
                PRows pItem = new PRows();
                string str = "";
                int sheet_sort = UtilityHandler.ToIntEx(UtilityHandler.ToStringEx(dr["sheet_sort"]));
                decimal sub_qty = UtilityHandler.ToDecimal(UtilityHandler.ToStringEx(dr["sub_qty"]));
                decimal real_prc = UtilityHandler.ToDecimal(UtilityHandler.ToStringEx(dr["real_prc"]));
                int item_id = UtilityHandler.ToIntEx(UtilityHandler.ToStringEx(dr["item_id"]));
                string item_name = UtilityHandler.ToStringEx(dr["item_name"]);
                // Dishes are numbered by their position in the ticket, so the third row reads
                // "3.".
                string str2 = (i + 1).ToString() + ".";
                // Under rule "1" each dish is its own ticket. The index is always "1." and the
                // totals restart here, except for set-meal part rows, which add to their dish.
                if (cookrule == "1")
                {
                    str2 = 1.ToString() + ".";
                    if (!setTaoCai)
                    {
                        totalNum = 0;
                        totalPri = 0;
                    }
                }
                int i2 = Utility.Print.GetSubString(str2);
                int str4_len = Utility.Print.GetSubString(item_name);
                // Both totals are added before any option rows. Option surcharges are then added
                // in GetPRowMethod.
                totalNum += UtilityHandler.ToDecimal(UtilityHandler.ToStringEx(dr["sub_qty"]));
                totalPri += sub_qty * real_prc;
                // A side dish (isPrimary "0") is indented and marked with ☆, and the length is
                // measured again to include the marker.
                if (UtilityHandler.ToStringEx(dr["isPrimary"]) == "0")
                {
                    item_name = "  ☆" + item_name;
                    str4_len = Utility.Print.GetSubString(item_name);
                }
                    // A set-meal main dish always gets ★ and the number, even though GetPRowDetail
                    // passes flag false for set rows. str4_len is measured before the number is
                    // added, because i2 counts the number separately.
                    if (UtilityHandler.ToStringEx(dr["is_itemcs"]) == "1" && UtilityHandler.ToStringEx(dr["isPrimary"]) == "1")//套菜主商品
                    {
                        item_name = "★" + item_name;
                        str4_len = Utility.Print.GetSubString(item_name);
                        item_name = str2 + item_name;
                    }
                    else
                    { 
                        if (flag)
                        {
                            item_name = str2 + item_name;
                        } 
                    }
                // setLinefeed decides whether the column header and a separator come before this
                // dish. Under rule "1" each main dish gets one; under other rules only the
                // ticket's first row gets one. Set-meal side dishes never do.
                bool setLinefeed = false;
                if (setTaoCai)//启用套菜
                {
                    if (cookrule == "1")
                    {
                        setLinefeed = true;
                        if (UtilityHandler.ToStringEx(dr["isPrimary"]) == "0")//0副菜/1主菜
                        {
                            setLinefeed = false;
                        }
                    }
                    else
                    {
                        if (i == 0)
                        {
                            setLinefeed = true;
                        }
                        if (UtilityHandler.ToStringEx(dr["isPrimary"]) == "0")//0副菜/1主菜
                        {
                            setLinefeed = false;
                        }
                    }
                }
                else
                {
                    if (cookrule == "1")
                    {
                        setLinefeed = true;
                    }
                    else
                    {
                        if (i == 0)
                        {
                            setLinefeed = true;
                        }
                    }
                }
                string unit = UtilityHandler.ToStringEx(dr["unit_no"]);
                // Only the lineFeed setting of the "taste" template item is kept here; it later
                // selects the option layout in GetPRowMethod.
                printDetail = PrintCommon.GetPostPrintDetail(listPrintDetail, "taste");
                bool lineFeed1 = false;
                if (printDetail != null)
                {
                    lineFeed1 = printDetail.lineFeed;
                }
                int unit_len = Utility.Print.GetSubString(unit);
                printDetail = PrintCommon.GetPostPrintDetail(listPrintDetail, "num");
                // The dish row uses the font of the "num" template item, or 小号字体 when that item is
                // missing. The line length and character width are recomputed for it.
                fontsize = "小号字体";
                int round = 0;
                if (printDetail != null)
                {
                    fontsize = printDetail.fontSize;
                    round = printDetail.round;
                }
                nWidthTimes = comPrinter.GetWidth(fontsize);
                nHeightTimes = comPrinter.GetHeight(fontsize);
                printStrLen = comPrinter.GetLength(temp_len, fontsize);
                printStrWidth = comPrinter.GetCharWidth(chaWidth, fontsize);
                // sub_qty1 is the shown quantity and may get the unit appended; num stays bare and
                // is reused for option rows.
                string sub_qty1 = PrintCommon.CutQty(sub_qty, round, 7);
                nOrgx = 0;
                string num = PrintCommon.CutQty(sub_qty, round, 7);
                var numLen = Utility.Print.GetSubString(num);
                printDetail = PrintCommon.GetPostPrintDetail(listPrintDetail, "unit");
                if (printDetail != null && printDetail.isPrint)
                {
                    sub_qty1 = sub_qty1 + unit;
                }
                var sub_qtyunit_len = Utility.Print.GetSubString(sub_qty1);
                printDetail = PrintCommon.GetPostPrintDetail(listPrintDetail, "pri");
                int round1 = 2;
                if (printDetail != null)
                {
                    round1 = printDetail.round;
                }
                // str5 is the printed price with the template's decimals. str4 always has two
                // decimals and only sets the width reserved for the price when the quantity column
                // is positioned.
                string str5 = PrintCommon.CutQty(real_prc, round1, 8);
                int str5_len = Utility.Print.GetSubString(str5);
                string str4 = PrintCommon.CutQty(real_prc, 2, 8);
                int str4_len1 = Utility.Print.GetSubString(str4);
                // Two layouts follow, chosen by whether the "pri" template item is printable: with
                // a price column, or with quantity only.
                if (printDetail != null && printDetail.isPrint)
                {
                    string str1 = "  菜品";
                    int len1 = Utility.Print.GetSubString(str1);
                    string str2_name = "数量";
                    printDetail = PrintCommon.GetPostPrintDetail(listPrintDetail, "unit");
                    if (printDetail != null && printDetail.isPrint)
                    {
                        str2_name = "数量/单位";
                    }
                    int str2_len = Utility.Print.GetSubString(str2_name);
                    string str3_name = "价格";
                    int str3_len = Utility.Print.GetSubString(str3_name);
                    if (setLinefeed)
                    {
                        nOrgx = 0;
                        pItem = GetPRow(str1, nOrgx, false);
                        pRows.Add(pItem);
                        // Header columns are right-aligned: 数量 ends where the price column starts,
                        // and 价格 ends at the right edge.
                        nOrgx = AreaWidth - (str2_len * chaWidth) - (str5_len * printStrWidth);
                        pItem = GetPRow(str2_name, nOrgx, false);
                        pRows.Add(pItem);
                        nOrgx = AreaWidth - (str3_len * chaWidth);
                        pItem = GetPRow(str3_name, nOrgx, true);
                        pRows.Add(pItem);
                        str = "-".PadLeft(temp_len, '-');
                        nOrgx = 0;
                        pItem = GetPRow(str, nOrgx, true);
                        pRows.Add(pItem);
                    }
                    // If the number, name, quantity and price do not fit on one line, the name
                    // gets its own row and the quantity and price move to the next line.
                    if (i2 + str4_len + sub_qtyunit_len + str5_len > printStrLen)
                    {
                        pItem = GetPRow(item_name, nOrgx, true, nWidthTimes, nHeightTimes);
                        pRows.Add(pItem);
                        // On a 384-dot line with 12-dot characters, a quantity measured at 3 and a
                        // two-decimal price measured at 5 start at 384 - 36 - 60 = 288, and the
                        // price starts at 384 - 60 = 324.
                        pItem = GetPRow(sub_qty1, AreaWidth - (sub_qtyunit_len * printStrWidth) - (str4_len1 * printStrWidth), false, nWidthTimes, nHeightTimes);
                        pRows.Add(pItem);
                        pItem = GetPRow(str5, AreaWidth - (str5_len * printStrWidth), true, nWidthTimes, nHeightTimes);
                        pRows.Add(pItem);
                    }
                    else
                    {
                        pItem = GetPRow(item_name, nOrgx, false, nWidthTimes, nHeightTimes);
                        pRows.Add(pItem);
                        pItem = GetPRow(sub_qty1, AreaWidth - (sub_qtyunit_len * printStrWidth) - (str4_len1 * printStrWidth), false, nWidthTimes, nHeightTimes);
                        pRows.Add(pItem);
                        pItem = GetPRow(str5, AreaWidth - (str5_len * printStrWidth), true, nWidthTimes, nHeightTimes);
                        pRows.Add(pItem);
                    }
                }
                else
                {
                    string str1 = "  菜品";
                    int len1 = Utility.Print.GetSubString(str1);
                    string str2_name = "数量";
                    printDetail = PrintCommon.GetPostPrintDetail(listPrintDetail, "unit");
                    if (printDetail != null && printDetail.isPrint)
                    {
                        str2_name = "数量/单位";
                    }
                    int str2_len = Utility.Print.GetSubString(str2_name);
                    if (setLinefeed)
                    {
                        nOrgx = 0;
                        pItem = GetPRow(str1, nOrgx, false);
                        pRows.Add(pItem);
                        nOrgx = AreaWidth - (str2_len * chaWidth);
                        pItem = GetPRow(str2_name, nOrgx, true);
                        pRows.Add(pItem);
                        str = "-".PadLeft(temp_len, '-');
                        nOrgx = 0;
                        pItem = GetPRow(str, nOrgx, true);
                        pRows.Add(pItem);
                    }
                    // Without a price column, the quantity is right-aligned to the edge itself.
                    if (i2 + str4_len + sub_qtyunit_len > printStrLen)
                    {
                        pItem = GetPRow(item_name, nOrgx, true, nWidthTimes, nHeightTimes);
                        pRows.Add(pItem);
                        pItem = GetPRow(sub_qty1, AreaWidth - (sub_qtyunit_len * printStrWidth), true, nWidthTimes, nHeightTimes);
                        pRows.Add(pItem);
                    }
                    else
                    {
                        pItem = GetPRow(item_name, nOrgx, false, nWidthTimes, nHeightTimes);
                        pRows.Add(pItem);
                        pItem = GetPRow(sub_qty1, AreaWidth - (sub_qtyunit_len * printStrWidth), true, nWidthTimes, nHeightTimes);
                        pRows.Add(pItem);
                    }
                }
                // Options are looked up per order line by sheet_no, sheet_sort and item_id. 做法
                // rows always come before 口味 rows.
                DataTable dtMethodTaste = dalsale.SelectDetailTaste(UtilityHandler.ToStringEx(softid), sheet_no, sheet_sort, item_id);
                if (dtMethodTaste != null && dtMethodTaste.Rows.Count > 0)
                {
                    GetPRowMethod(ref pRows, listPrintDetail, dtMethodTaste, lineFeed1, "01", sub_qty, sub_qtyunit_len, num, str4_len1);
                    GetPRowMethod(ref pRows, listPrintDetail, dtMethodTaste, lineFeed1, "02", sub_qty, sub_qtyunit_len, num, str4_len1);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(IpBWPrinter), ex.Message);
            }
        }

        /// <summary>
        /// 点菜单打印
        /// </summary>
        public bool PrintOut(DataTable dt, PosPrinter posPrinter)
        {
            // Returns false only when an exception escapes building or sending; an empty dt still
            // returns true with nothing printed.
            bool isSuccess = true;
            listPObj = new List<PrintObject>();
            posdt = dt;
            DalSale dalsale = new DalSale();
            softid = UtilityHandler.ToIntEx(posPrinter.softId);
            sheet_no = UtilityHandler.ToStringEx(posPrinter.sheetNo);
            DataTable dtmain = new DataTable();
            // When no master row is found, sheet_type, oper_date, pos_memo and desk_no keep the
            // values from an earlier call on this instance.
            dtmain = dalsale.SelectPosMaster(UtilityHandler.ToStringEx(softid), sheet_no);
            if (dtmain != null && dtmain.Rows.Count > 0)
            {
                sheet_type = UtilityHandler.ToStringEx(dtmain.Rows[0]["sheet_type"]);
                oper_date = UtilityHandler.ToStringEx(dtmain.Rows[0]["oper_date"]);
                pos_memo = UtilityHandler.ToStringEx(dtmain.Rows[0]["pos_memo"]);
                desk_no = UtilityHandler.ToStringEx(dtmain.Rows[0]["desk_no"]);
            }
            int flowLen = comPrinter.GetFlowLength();
            // For example, sheet_no "A00012345" with a flow length of 4 gives flowid "2345".
            flowid = sheet_no.Length > flowLen ? sheet_no.Substring(sheet_no.Length - flowLen, flowLen) : sheet_no;
            try
            {
                if (dt != null && dt.Rows.Count > 0)
                {
                    // Printer settings, cookroom rule, copies and cut command all come from the
                    // first detail row and apply to every ticket built here.
                    PrintIP = UtilityHandler.ToStringEx(dt.Rows[0]["print_id"]);
                    PrintModel = UtilityHandler.ToStringEx(dt.Rows[0]["print_model"]);
                    var cookroom_rule = UtilityHandler.ToStringEx(dt.Rows[0]["cookroom_rule"]);
                    // A print_num of 0 is treated as one copy.
                    var prnum = UtilityHandler.ToIntEx(dt.Rows[0]["print_num"]) == 0 ? 1 : UtilityHandler.ToIntEx(dt.Rows[0]["print_num"]);
                    var prline = UtilityHandler.ToIntEx(dt.Rows[0]["print_line"]);
                    var cut = UtilityHandler.ToStringEx(dt.Rows[0]["cut_cmd"]);
                    string print_no = UtilityHandler.ToStringEx(dt.Rows[0]["print_no"]);
                    DataTable dtpstyle = BizCookroomManage.SelectPrintStyle(softid, print_no);
                    string print_text = "";
                    if (dtpstyle != null && dtpstyle.Rows.Count > 0)
                    {
                        print_text = UtilityHandler.ToStringEx(dtpstyle.Rows[0]["print_text"]);
                        temp_type = UtilityHandler.ToStringEx(dtpstyle.Rows[0]["temp_type"]);
                        temp_len = UtilityHandler.ToIntEx(dtpstyle.Rows[0]["temp_len"]);
                    }
                    // A non-empty stored style text is passed through IOEDString.Out before
                    // LoadStyle reads it.
                    if (print_text != "")
                    {
                        string skey = "<STYLE_DECRYPT_KEY>";
                        print_text = IOEDString.Out(print_text, skey);
                    }
                    // Width in dots is characters times dots per character; with temp_len 32 and
                    // chaWidth 12, AreaWidth = 384.
                    temp_len = comPrinter.GetPrintLen(temp_type, temp_len);
                    AreaWidth = temp_len * chaWidth;
                    PrintCommon.LoadStyle(print_text, ref posPrinter);
                    // This gives back the same chaWidth whenever temp_len is non-zero. A temp_len
                    // of 0 throws DivideByZeroException here, so the call returns false and prints
                    // nothing.
                    chaWidth = AreaWidth / temp_len;
                    printStrLen = temp_len;
                    printStrWidth = chaWidth;
                    if (cookroom_rule == "1")//逐个菜品出单
                    {
                        // Rule "1": every detail row becomes its own ticket with fresh totals, and
                        // endPrint is always true, so each ticket ends with totals and print time.
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            totalNum = 0;
                            totalPri = 0;
                            PrintObject m = new PrintObject();
                            m.PrintLine = prline;
                            m.PrintNum = prnum;
                            m.CutCmd = cut;
                            m.AreaWidth = AreaWidth;
                            List<PRows> PR = new List<PRows>();
                            GetPrintText(posPrinter.printDetails, ref PR, dt.Rows[i], cookroom_rule, i, true);
                            m.ListPRows = PR;
                            listPObj.Add(m);
                        }
                    }
                    else if (cookroom_rule == "2")//按桌全部菜品
                    {
                        totalNum = 0;
                        totalPri = 0;
                        PrintObject m = new PrintObject();
                        m.PrintLine = prline;
                        m.PrintNum = prnum;
                        m.CutCmd = cut;
                        m.AreaWidth = AreaWidth;
                        List<PRows> PR = new List<PRows>();
                        // Rule "2": all rows go into one ticket. Only the last row is flagged
                        // endPrint, so totals are printed once after every dish has been added.
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            bool endPrint = false;
                            if (i == dt.Rows.Count - 1)
                            {
                                endPrint = true;
                            }
                            GetPrintText(posPrinter.printDetails, ref PR, dt.Rows[i], cookroom_rule, i, endPrint);
                            m.ListPRows = PR;
                        }
                        listPObj.Add(m);
                    }
                    else if (cookroom_rule == "3")//按档口出单
                    {
                        // Dishes are grouped by station code, and each station gets its own
                        // ticket. The Select filter quotes the code, so it compares as text.
                        var GroupResult = dt.AsEnumerable().GroupBy(t => new { cls_no = t.Field<string>("cls_no") }).Select(m => new { m.Key.cls_no });
                        foreach (var sitem in GroupResult)
                        {
                            string cls_no = UtilityHandler.ToStringEx(sitem.cls_no);
                            var drs = dt.Select("cls_no = '" + cls_no.Replace("'", "''") + "'");
                            if (drs != null && drs.Length > 0)
                            {
                                // Copy followed by clearing the rows keeps dt's columns. Each
                                // station's rows are imported into the table, and i restarts from
                                // 0 for each station.
                                DataTable dtPart = dt.Copy();
                                dtPart.Rows.Clear();
                                foreach (DataRow dr in drs)
                                {
                                    dtPart.ImportRow(dr);
                                }
                                if (dtPart != null && dtPart.Rows.Count > 0)
                                {
                                    totalNum = 0;
                                    totalPri = 0;
                                    PrintObject m = new PrintObject();
                                    m.PrintLine = prline;
                                    m.PrintNum = prnum;
                                    m.CutCmd = cut;
                                    m.AreaWidth = AreaWidth;
                                    List<PRows> PR = new List<PRows>();
                                    for (int i = 0; i < dtPart.Rows.Count; i++)
                                    {
                                        bool endPrint = false;
                                        if (i == dtPart.Rows.Count - 1)
                                        {
                                            endPrint = true;
                                        }
                                        GetPrintText(posPrinter.printDetails, ref PR, dtPart.Rows[i], cookroom_rule, i, endPrint);
                                        m.ListPRows = PR;
                                    }
                                    listPObj.Add(m);
                                }
                            }
                        }
                    }
                }
                // Every ticket is sent PrintNum times through printCmd.Print with the "02"
                // argument and the configured model.
                foreach (var item in listPObj)
                {
                    for (int i = 0; i < item.PrintNum; i++)
                    {
                        printCmd.Print("02", PrintModel, item);
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception here stops any remaining tickets from being sent, and the call
                // reports failure.
                isSuccess = false;
                Log.WriteLog(typeof(IpBWPrinter), ex.Message);
            }
            return isSuccess;
        }


        /// <summary>
        /// Writes one ticket on the current connection and never opens one itself. When the socket
        /// is not open, the result is false with no errMsg set.
        /// </summary>
        public override Result DoPrint(PrintObject item)
        {
            Result ret = new Result();
            ret.bResult = false;
            try
            {
                if (POS_IsOpen())
                {
                    // The print area width is sent before the beep and any text, so rows are
                    // positioned within the ticket's AreaWidth.
                    POS_S_SetAreaWidth(item.AreaWidth);
                    POS_Warning();//打印蜂鸣
                    foreach (var j in item.ListPRows)
                    {
                        // Each row's text goes out at its stored offset and size with font type 0
                        // and style 0, so bold and underline bits are always cleared.
                        POS_S_TextOut(j.PrintText, j.nOrgx, j.nWidthTimes, j.nHeightTimes, 0, 0);
                        if (j.LineFeed)
                        {
                            POS_FeedLine();//打印换行
                        }
                    }
                    // The ticket's PrintLine is used as the feed distance, and it applies only to
                    // the second cut form.
                    POS_CutPaper(item.CutCmd, item.PrintLine);//切纸
                    ret.bResult = true;
                }
            }
            catch (Exception ex)
            {
                ret.bResult = false;
                ret.errMsg = "打印异常";
                Log.WriteLog(typeof(IpBWPrinter), ex.Message);
            }
            return ret;
        }
    }
}
