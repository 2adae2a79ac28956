/*
 * Reads printer status and job counts, lists installed printers with their highest DPI, and
 * measures, wraps and trims text for narrow printed pages. One group opens the printer named in
 * printerName through winspool, reads the PRINTER_INFO_2 status and counts jobs with EnumJobs. A
 * second group reads the default queue through System.Printing and reduces its flags to codes 1 to
 * 8. Each reader's codes go with their own checker and message method: CheckIsEnable and
 * GetPrinterStatusMessage for the first group, the methods ending in 2 for the second. Init fills
 * DPILst from GetPrinterLst and GetMaxDPI, and the Graphics extensions split or cut strings by
 * their GDI+ measured width.
 */
using log4net;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Printing;
using System.Runtime.InteropServices;
using System.Management;
using System.Printing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;

namespace MILELOR.Utility
{
    /// <summary>
    /// 打印机助手类
    /// </summary>
    public static class PrinterHelper
    {
        /// <summary>
        /// Set once, when the class is first used. Every winspool method below opens this name, so
        /// a default printer changed later is not picked up by them.
        /// </summary>
        private static string printerName = new PrinterSettings().PrinterName; // the default printer, as LocalPrintServer gives it (System.Printing is not in Mono)
        /// <summary>
        /// Each successful call hands back a handle that has to be released with ClosePrinter. A
        /// null pDefault requests the caller's default access.
        /// </summary>
        [DllImport("winspool.drv", EntryPoint = "OpenPrinter", SetLastError = true, CharSet = CharSet.Auto)]
        private static extern bool OpenPrinter(string pPrinterName, out IntPtr hPrinter, IntPtr pDefault);

        [DllImport("winspool.drv", EntryPoint = "ClosePrinter", SetLastError = true)]
        private static extern bool ClosePrinter(IntPtr hPrinter);

        /// <summary>
        /// Level 2 selects the PRINTER_INFO_2 layout. The caller supplies the buffer and its size
        /// in cbBuf, and pcbNeeded reports the size actually required.
        /// </summary>
        [DllImport("winspool.drv", EntryPoint = "GetPrinter", SetLastError = true)]
        private static extern bool GetPrinter(IntPtr hPrinter, int dwLevel, IntPtr pPrinter, int cbBuf, out int pcbNeeded);
        /// <summary>
        /// Used with the same two-call sizing as GetPrinter. pcReturned counts the job records
        /// written, at most NoJobs of them.
        /// </summary>
        [DllImport("winspool.drv", CharSet = CharSet.Auto)]
        public static extern int EnumJobs(IntPtr hPrinter,
          int FirstJob, int NoJobs,
          int Level, IntPtr pInfo, int cdBuf,
          out int pcbNeeded, out int pcReturned);
        #region 3
        /// <summary>
        /// 获取打印机状态码
        /// </summary>
        /// <returns>打印机状态码</returns>
        public static int GetPrinterStatusCodeInt()  //    这里获取目前打印机的状态码 
        {
            // Stays 0 when the printer cannot be opened or read. GetPrinterStatusMessage reports 0
            // as ready.
            int iStatusCodeValue = 0;

            IntPtr hPrinter;   //   打印机句柄 

            if (OpenPrinter(printerName, out hPrinter, IntPtr.Zero))  //打开一个打印机 
            {
                int pcbNeeded = 0;
                // With a null buffer and size 0 this call returns false and only reports the
                // needed byte count in pcbNeeded. b is overwritten by the second call.
                bool b = GetPrinter(hPrinter, 2, IntPtr.Zero, 0, out pcbNeeded);
                if (pcbNeeded > 0)   //这里就可以看出上面函数两个参数的作用 了 ,意思就是我读取了 PRINTER_INFO_2类型 的信息 
                {
                    // The block is sized to the reported need and is freed below whether or not
                    // the second read succeeds.
                    IntPtr pAddr = Marshal.AllocHGlobal(pcbNeeded); //分配了一段内存 

                    b = GetPrinter(hPrinter, 2, pAddr, pcbNeeded, out pcbNeeded);  //也正是读取了信息进到指针 pAddr了（我们分配的那段内存段） 

                    if (b)
                    {
                        PRINTER_INFO_2 pinfo2 = new PRINTER_INFO_2();
                        // PtrToStructure copies the fields in declaration order from the start of
                        // the block, which is why PRINTER_INFO_2 must mirror the native layout.
                        pinfo2 = (PRINTER_INFO_2)Marshal.PtrToStructure(pAddr, typeof(PRINTER_INFO_2));   //读取指针pAddr里面的结构 

                        // Convert.ToInt32 on a uint throws OverflowException above int.MaxValue;
                        // the codes listed in GetPrinterStatusMessage all fit. The status is a bit
                        // set, so several conditions can arrive added together.
                        iStatusCodeValue = Convert.ToInt32(pinfo2.Status);     //打印机状态码 

                    }
                    Marshal.FreeHGlobal(pAddr);


                }
                // Reached only after a successful OpenPrinter, which is the only case where a
                // handle exists to close.
                ClosePrinter(hPrinter);  //关闭打印机 
            }
            return iStatusCodeValue;     //返回 迄今 状态码 
        }
        /// <summary>
        /// Field order, count and types must stay as they are, because PtrToStructure lays them one
        /// by one over the record that GetPrinter writes at level 2. Only Status is read from it
        /// here.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct PRINTER_INFO_2
        {
            public string pServerName;
            public string pPrinterName;
            public string pShareName;
            public string pPortName;
            public string pDriverName;
            public string pComment;
            public string pLocation;
            public IntPtr pDevMode; //需要打印机驱动
            public string pSepFile;
            public string pPrintProcessor;
            public string pDatatype;
            public string pParameters;
            public IntPtr pSecurityDescriptor;
            public uint Attributes; //读取的相关属性   
            public uint Priority;
            public uint DefaultPriority;
            public uint StartTime;
            public uint UntilTime;
            public uint Status; //打印机当前的状态 
            public uint cJobs;
            public uint AveragePPM;
        }
        /// <summary>
        /// An empty queue wins over the status: with zero jobs the code is never examined.
        /// Otherwise only 1024, 16384 and 32768 count as usable; GetPrinterStatusMessage names
        /// these printing, processing and initializing. A ready code of 0 with jobs queued
        /// therefore returns false. The -1 that GetTaskNumber returns for a printer it cannot open
        /// also falls through to the status check.
        /// </summary>
        public static bool CheckIsEnable(int intStatusCodeValue)
        {
            bool bIsEnable = false;
            #region 没有打印任务直接返回可用  
            if (GetTaskNumber() == 0)
                return true;
            #endregion  
            // Only single exact values match. For example, 0x4400, which is printing plus
            // processing together, hits no case and gives false.
            switch (intStatusCodeValue)
            {

                case 32768: bIsEnable = true; break;//初始化(Initializing） 
                case 1024: bIsEnable = true; break;//正在打印（Printing） 
                case 16384: bIsEnable = true; break;//正在处理（Processing） 
            }
            if (bIsEnable == true)
            { return true; }
            return bIsEnable;
        }
        /// <summary>
        /// 根据返回的状态码信息 返回对应意思---大多情况下 如果不是准备就绪 则为有问题
        /// </summary>
        /// <param name="intStatusCodeValue"></param>
        /// <returns></returns>
        public static string GetPrinterStatusMessage(int intStatusCodeValue)
        {
            string StatusMessage = string.Empty;
            // Each case is one exact value, so a status carrying two bits at once, such as 0x480
            // (printing plus offline), falls to the unknown message.
            switch (intStatusCodeValue)
            {
                case 0x000000: StatusMessage = "准备就绪（Ready）"; break;//准备就绪 
                case 0x00200: StatusMessage = "忙(Busy）"; break;//打印机在打印
                case 0x400000: StatusMessage = "被打开（Printer Door Open）"; break;//提醒你 打印机打开着了 
                case 0x000002: StatusMessage = "错误(Printer Error）"; break;//发生系统错误 
                case 0x008000: StatusMessage = "初始化(Initializing）"; break;//打印机正在初始化 
                case 0x000100: StatusMessage = "正在输入,输出（I/O Active）"; break;//正在输出是输入数据 
                case 0x000020: StatusMessage = "手工送纸（Manual Feed）"; break;//有文件打印并且手工送纸
                case 0x040000: StatusMessage = "无墨粉（No Toner）"; break;//墨粉用完 
                case 0x001000: StatusMessage = "不可用（Not Available）"; break;//当前没文件有打印 
                case 0x000080: StatusMessage = "脱机（Off Line）"; break;//打印机离线 
                case 0x200000: StatusMessage = "内存溢出（Out of Memory）"; break;//打印机内存不够 
                case 0x000800: StatusMessage = "输出口已满（Output Bin Full）"; break;//打印机输出口那部分满了 
                case 0x080000: StatusMessage = "当前页无法打印（Page Punt）"; break;//该页面无法打印 
                case 0x000008: StatusMessage = "塞纸（Paper Jam）"; break;
                case 0x000010: StatusMessage = "打印纸用完（Paper Out）"; break;
                case 0x000040: StatusMessage = "纸张问题（Page Problem）"; break;
                case 0x000001: StatusMessage = "暂停（Paused）"; break;
                case 0x000004: StatusMessage = "正在删除（Pending Deletion）"; break;
                case 0x000400: StatusMessage = "正在打印（Printing）"; break;
                case 0x004000: StatusMessage = "正在处理（Processing）"; break;
                case 0x020000: StatusMessage = "墨粉不足（Toner Low）"; break;
                case 0x100000: StatusMessage = "需要用户干预（User Intervention）"; break;//可能是缺纸或塞纸 
                case 0x002000: StatusMessage = "等待（Waiting）"; break;
                case 0x010000: StatusMessage = "热机中（Warming Up）"; break;//打印机启动状态 
                default: StatusMessage = "未知状态（Unknown Status）"; break;//未知状态 
            }
            return StatusMessage;
        }
        /// <summary>
        /// Returns -1 when the printer cannot be opened. Otherwise it returns the number of level-1
        /// job records that EnumJobs wrote, starting from the first job and requesting at most 127.
        /// </summary>
        public static int GetTaskNumber()
        {
            IntPtr hPrinter;
            int FirstJob = 0, NoJobs = 127;
            int cbNeeded, cJobsReturned;
            if (!OpenPrinter(printerName, out hPrinter, IntPtr.Zero))
                return -1;
            // With no buffer, this first call only sizes the job records into cbNeeded.
            EnumJobs(hPrinter, FirstJob, NoJobs, 1, IntPtr.Zero, 0,
              out cbNeeded, out cJobsReturned);
            IntPtr pJobStorage = Marshal.AllocHGlobal(cbNeeded);
            // The records themselves are never read. Only cJobsReturned from this second call is
            // used, and the block is freed straight after.
            EnumJobs(hPrinter, FirstJob, NoJobs, 1, pJobStorage, cbNeeded,
              out cbNeeded, out cJobsReturned);
            Marshal.FreeHGlobal(pJobStorage);
            if (hPrinter != IntPtr.Zero)
                ClosePrinter(hPrinter);

            return cJobsReturned;

        }
        #endregion

        #region PrintQueue
        /// <summary>
        /// 获取打印机状态码
        /// </summary>
        /// <returns>打印机状态码</returns>
        public static int GetPrinterStatusCodeInt2()
        {
            int iStatusCodeValue = 0;
            #region 准备就绪状态      
            // Reads the local server's default queue rather than printerName. The if chain is the
            // body of both using statements, so the queue and the server are disposed as soon as a
            // branch returns.
            using (var printServer = new LocalPrintServer())
            using (PrintQueue pq = printServer.DefaultPrintQueue)//本地windows服务打印端口默认


            if (pq.IsNotAvailable == true)
            {
                // Flags are tested in this order and the first true one wins: a queue that is both
                // offline and paused yields 5, not 8.
                iStatusCodeValue = 1;
                return iStatusCodeValue;
            }
            else if (pq.IsOutOfPaper == true)
            {
                iStatusCodeValue = 2;
                return iStatusCodeValue;

            }
            else if (pq.IsBusy == true)
            {
                iStatusCodeValue = 3;
                return iStatusCodeValue;

            }
            else if (pq.IsInError == true)
            {
                iStatusCodeValue = 4;
                return iStatusCodeValue;

            }
            else if (pq.IsOffline == true)
            {
                iStatusCodeValue = 5;
                return iStatusCodeValue;

            }
            else if (pq.IsOutOfMemory == true)
            {
                iStatusCodeValue = 6;
                return iStatusCodeValue;

            }
            else if (pq.HasPaperProblem == true)
            {
                iStatusCodeValue = 7;
                return iStatusCodeValue;

            }
            else if (pq.IsPaused == true)
            {
                iStatusCodeValue = 8;
                return iStatusCodeValue;

            }
            #endregion
            // 0 means none of the eight flags is set. CheckIsEnable2 accepts only this value.
            return iStatusCodeValue;     //返回 迄今 状态码 
        }
        /// <summary>
        /// True only for code 0 from GetPrinterStatusCodeInt2. Unlike CheckIsEnable, it does not
        /// look at the job count.
        /// </summary>
        public static bool CheckIsEnable2(int intStatusCodeValue)
        {
            bool bIsEnable = false;

            if (intStatusCodeValue == 0)
                return true;
            return bIsEnable;
        }
        /// <summary>
        /// Maps codes 1 to 8 from GetPrinterStatusCodeInt2 to text. Code 0 has no entry of its own
        /// and gets the unknown message.
        /// </summary>
        public static string GetPrinterStatusMessage2(int intStatusCodeValue)
        {
            string StatusMessage = string.Empty;
            switch (intStatusCodeValue)
            {
                case 1: StatusMessage = "打印机不可用"; break;
                case 2: StatusMessage = "打印机缺纸"; break;
                case 3: StatusMessage = "打印机正忙"; break;
                case 4: StatusMessage = "打印机正在处于错误状态"; break;
                case 5: StatusMessage = "打印机处于脱机状态"; break;
                case 6: StatusMessage = "打印机内存溢出"; break;
                case 7: StatusMessage = "遇到了未指定的纸张错误"; break;
                case 8: StatusMessage = "打印机打印队列暂停了"; break;
                default: StatusMessage = "未知状态（Unknown Status）"; break;//未知状态 
            }
            return StatusMessage;
        }
        /// <summary>
        /// Counts jobs through the default queue's NumberOfJobs instead of EnumJobs. There is no -1
        /// result and no catch here, so exceptions from System.Printing reach the caller.
        /// </summary>
        public static int GetTaskNumber2()
        {
            using (var printServer = new LocalPrintServer())
            using (PrintQueue pq = printServer.DefaultPrintQueue)//本地windows服务打印端口默认
                return pq.NumberOfJobs;

        }
        #endregion
        /// <summary>
        /// Maps each printer name to the largest horizontal DPI that GetMaxDPI found for it. It is
        /// filled only by Init, and printers whose lookup returned -1 are absent.
        /// </summary>
        public static Dictionary<string, int> DPILst = new Dictionary<string, int>(); //DPI
        public static void Init()
        {
            try
            {
                // Clearing first makes a repeated Init rebuild the map instead of adding to it.
                DPILst.Clear();
                List<string> lstPrinter = GetPrinterLst();
                int dpipx = 203;
                foreach (string p in lstPrinter)
                {
                    dpipx = GetMaxDPI(p); //获取DPI
                    if (dpipx == -1)
                        continue;
                    // Add throws on a name already present. The catch then logs and ends the loop,
                    // leaving only the printers handled so far in the map.
                    DPILst.Add(p, dpipx);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(PrinterHelper), ex);
            }
        }
        /// <summary>
        /// Returns the Name of each Win32_Printer that WMI yields, in the order WMI gives them. On
        /// an exception it logs and returns whatever names were collected up to then, possibly
        /// none.
        /// </summary>
        public static List<string> GetPrinterLst()
        {
            List<string> PrinterLst = new List<string>();
            try
            {
                string sWMI = "SELECT * FROM Win32_Printer";
                using (ManagementObjectSearcher query = new ManagementObjectSearcher(sWMI))
                using (ManagementObjectCollection pObjectCol = query.Get())
                {
                if (pObjectCol == null) return PrinterLst;
                string sPrinterName = string.Empty;
                // Each ManagementObject is disposed once its name has been read.
                foreach (ManagementObject pObject in pObjectCol)
                using (pObject)
                {
                    sPrinterName = pObject["Name"].ToStringEx(); //获取每个指定打印机的参数 
                    PrinterLst.Add(sPrinterName);
                }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(PrinterHelper), ex);
            }
            return PrinterLst;
        }
        /// <summary>
        /// There are 25.4 mm to the inch, so dividing by 25.4 gives inches and multiplying by dpi
        /// gives dots. For 80 mm at 203 dpi: 80 / 25.4 = 3.1496, times 203 = 639.37, rounded to
        /// 639. Math.Round sends exact halves to the even neighbour.
        /// </summary>
        public static int MMToPX(float mmLength, int dpi)
        {
            return (int)Math.Round((double)(mmLength / 25.4f * dpi));
        }
        /// <summary>
        /// Finds the default printer's resolutions, sorts them by X and then by Y, both descending,
        /// and returns the X of the first. Named resolution kinds such as draft report negative X
        /// values, so they sort behind real DPI figures. An empty list makes First throw, which is
        /// logged and gives -1.
        /// </summary>
        public static int GetMaxDPI()
        {
            int dpipx = -1;
            try
            {
                PrinterSettings printerSettings = new PrinterSettings();
                PrinterResolution maxRes = printerSettings.PrinterResolutions
                                      .OfType<PrinterResolution>()
                                      .OrderByDescending(r => r.X)
                                      .ThenByDescending(r => r.Y)
                                      .First();
                dpipx = maxRes.X;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(PrinterHelper), ex);
            }
            return dpipx;
        }
        /// <summary>
        /// Runs the same search as GetMaxDPI() for the printer named here. A printer with no listed
        /// resolution, or any exception while reading its settings, yields -1 after logging.
        /// </summary>
        public static int GetMaxDPI(string PrinterName)
        {
            int dpipx = -1;
            try
            {
                PrinterSettings printerSettings = new PrinterSettings();
                printerSettings.PrinterName = PrinterName;
                PrinterResolution maxRes = printerSettings.PrinterResolutions
                                      .OfType<PrinterResolution>()
                                      .OrderByDescending(r => r.X)
                                      .ThenByDescending(r => r.Y)
                                      .First();
                dpipx = maxRes.X;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(PrinterHelper), ex);
            }
            return dpipx;
        }
        /// <summary>
        /// Gives the printable width in device dots, with zero margins requested. For a width of
        /// 283 hundredths of an inch at 203 DPI: 283 × 203 / 100 = 574.49. There is no catch, so
        /// exceptions from the printer settings reach the caller.
        /// </summary>
        public static float AreaWidthPx(string PrinterName)
        {
            PrinterSettings printerSettings = new PrinterSettings();
            printerSettings.PrinterName = PrinterName;
            PageSettings pageSettings = new PageSettings(printerSettings);
            pageSettings.Margins = new Margins(0, 0, 0, 0);
            // PrintableArea is in hundredths of an inch, so it is divided by 100 here;
            // GetMaxDPI can return -1, which makes the result negative.
            return pageSettings.PrintableArea.Width * GetMaxDPI(PrinterName) / 100;
        }
        /// <summary>
        /// Works like AreaWidthPx but takes the DPI from the printer's default page settings first.
        /// A named resolution kind reports a non-positive X, so GetMaxDPI is tried next. If both
        /// fail, the result stays at 283, which is also what comes back after any exception.
        /// </summary>
        public static float PageWidthF(string PrinterName)
        {
            float pagewidthpx = 283;
            try
            {
                PrinterSettings printerSettings = new PrinterSettings();
                printerSettings.PrinterName = PrinterName;
                PaperSize paperSize = printerSettings.DefaultPageSettings.PaperSize;
            int DPI = printerSettings.DefaultPageSettings.PrinterResolution.X * 1; //DPI
                if (DPI <= 0) DPI = GetMaxDPI(PrinterName);
                PageSettings pageSettings = new PageSettings(printerSettings);
                pageSettings.Margins = new Margins(0, 0, 0, 0);
                // Hundredths of an inch times DPI over 100 gives dots: 300 × 200 / 100 = 600.
                if (DPI > 0) pagewidthpx = pageSettings.PrintableArea.Width * DPI / 100;
               
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(PrinterHelper), ex);
            }
            return pagewidthpx;
        }
        /// <summary>
        /// Returns the printable width itself, in hundredths of an inch rather than dots, capped at
        /// 283.74384. The value 283 is kept if reading the settings throws.
        /// </summary>
        public static float AreaWidthF(string PrinterName)
        {
            float pagewidthpx = 283;
            try
            {
                PrinterSettings printerSettings = new PrinterSettings();
                printerSettings.PrinterName = PrinterName;
                PageSettings pageSettings = new PageSettings(printerSettings);
                pageSettings.Margins = new Margins(0, 0, 0, 0);
                pagewidthpx = pageSettings.PrintableArea.Width;
                // Mono leaves PrintableArea empty for every printer: the page's bounds stand in for it.
                if (pagewidthpx == 0) pagewidthpx = pageSettings.Bounds.Width;
                if (pagewidthpx > 283.74384f) pagewidthpx = 283.74384f;

            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(PrinterHelper), ex);
            }
            return pagewidthpx;
        }
        /// <summary>
        /// Uses the whole page width from Bounds, in hundredths of an inch, rather than the
        /// printable area. It is truncated to an int and capped at 283, so a page of 315.0 returns
        /// 283.
        /// </summary>
        public static int AreaWidth(string PrinterName)
        {
            int pagewidthpx = 283;
            try
            {
                PrinterSettings printerSettings = new PrinterSettings();
                printerSettings.PrinterName = PrinterName;
                PageSettings pageSettings = new PageSettings(printerSettings);
                pageSettings.Margins = new Margins(0, 0, 0, 0);
                pagewidthpx = (int)pageSettings.Bounds.Width;
                if (pagewidthpx > 283) pagewidthpx = 283;

            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(PrinterHelper), ex);
            }
            return pagewidthpx;
        }
        /// <summary>
        /// Measures the width of text as g would draw it. GenericTypographic drops the padding GDI+
        /// adds by default, MeasureTrailingSpaces makes trailing spaces count, and a layout width
        /// of 0 keeps the text on one unwrapped line.
        /// </summary>
        public static float GetPx(this Graphics g, string text, Font font)
        {
            float px = 0f;
            using (StringFormat format = new StringFormat(StringFormat.GenericTypographic)) //格式化字符串
            {
                format.FormatFlags |= StringFormatFlags.MeasureTrailingSpaces;
                px = g.MeasureString(text, font, 0, format).Width; //测量字符串在这个画布的显示宽度
            }
            return px;
        }
        /// <summary>
        /// Height counterpart of GetPx, using the same format settings. A string containing line
        /// breaks reports the height of all its lines.
        /// </summary>
        public static float GetPy(this Graphics g, string text, Font font)
        {
            float py = 0f;
            StringFormat format = new StringFormat(StringFormat.GenericTypographic); //格式化字符串
            format.FormatFlags |= StringFormatFlags.MeasureTrailingSpaces;
            py = g.MeasureString(text, font, 0, format).Height; //测量字符串在这个画布的显示高度
            return py;
        }
        /// <summary>
        /// Buckets a width into three paper names: up to 189 gives 58mm, 190 to 260 gives 76mm, and
        /// anything above 260 gives 80mm. For example, a width of 200 gives 76mm.
        /// </summary>
        public static string GetPageSize(int widthpx)
        {
            string pagessize = "80mm";
            if (widthpx <= 189)
                pagessize = "58mm";
            else  if (widthpx > 189 && widthpx <= 260)
                pagessize = "76mm";
            else  if (widthpx > 260 && widthpx <= 283)
                pagessize = "80mm"; 
            return pagessize;
        }
        #region 打印字符串按指定宽度折行
        /// <summary>
        /// The first switch picks the vertical LineAlignment from the row (top, middle, bottom) and
        /// the second picks the horizontal Alignment from the column, so MiddleRight gives Center
        /// and Far. A value outside the nine leaves both at the StringFormat defaults. The returned
        /// StringFormat is new and disposable, and the caller owns it.
        /// </summary>
        public static StringFormat StringFormatAlignment(ContentAlignment textalign)
        {
            StringFormat format = new StringFormat();
            switch (textalign)
            {
                case ContentAlignment.TopLeft:
                case ContentAlignment.TopCenter:
                case ContentAlignment.TopRight:
                    format.LineAlignment = StringAlignment.Near;
                    break;
                case ContentAlignment.MiddleLeft:
                case ContentAlignment.MiddleCenter:
                case ContentAlignment.MiddleRight:
                    format.LineAlignment = StringAlignment.Center;
                    break;
                case ContentAlignment.BottomLeft:
                case ContentAlignment.BottomCenter:
                case ContentAlignment.BottomRight:
                    format.LineAlignment = StringAlignment.Far;
                    break;
            }
            switch (textalign)
            {
                case ContentAlignment.TopLeft:
                case ContentAlignment.MiddleLeft:
                case ContentAlignment.BottomLeft:
                    format.Alignment = StringAlignment.Near;
                    break;
                case ContentAlignment.TopCenter:
                case ContentAlignment.MiddleCenter:
                case ContentAlignment.BottomCenter:
                    format.Alignment = StringAlignment.Center;
                    break;
                case ContentAlignment.TopRight:
                case ContentAlignment.MiddleRight:
                case ContentAlignment.BottomRight:
                    format.Alignment = StringAlignment.Far;
                    break;
            }
            return format;
        }
        /// <summary>
        /// Breaks txt into rows, where the first row has preWidth of room and each later row has
        /// pageWidth. If the whole text plus 2 fits in preWidth, it stays as one row. Otherwise
        /// characters are added one at a time, and a row ends once its width plus one reference
        /// glyph (two on later rows) plus 1 reaches the limit. Exceptions are logged and the rows
        /// built so far are returned.
        /// </summary>
        public static List<string> SplitRow(this Graphics g, Font font, string txt, float pageWidth, float preWidth)
        {
            List<string> broadcast = new List<string>();
            try
            {
                StringFormat format = new StringFormat(StringFormat.GenericTypographic); //格式化字符串
                format.FormatFlags |= StringFormatFlags.MeasureTrailingSpaces;
                // An empty txt measures 0, so it becomes one empty row when preWidth is at least
                // 2, and no rows otherwise.
                SizeF sizeF = g.MeasureString(txt, font, 0, format); //测量字符串在这个画布的显示信息

                float px = sizeF.Width + 2; //加2防止部分机型非常小的误差问题导致不能在一行输出
                if (preWidth >= px)//判断这一行是否为指定宽度至少可容纳指定字符串长度
                {
                    broadcast.Add(txt);
                }
                else
                {
                    string tempRow = string.Empty;
                    string tempRow2 = string.Empty;
                    bool isfirst = true;
                    // The measured width of this glyph is the margin kept free for the next
                    // character.
                    float px2 = g.GetPx("智", font); //取一个字符的宽度
                    foreach (char c in txt)
                    {//遍历字符  
                        tempRow = tempRow + c; //存储可以打印出的字符串
                        // tempRow2 collects every character seen so far, so it equals txt only at
                        // the last character; that is the signal to emit the remainder.
                        tempRow2 = tempRow2 + c; //存储可以打印出的字符串
                        float px3 = g.GetPx(tempRow, font);//获取字符串宽度
                        // Example: with every character 10 wide, preWidth 35 and pageWidth 50, six
                        // characters split 2, 3, 1. The third trips 35 ≤ floor(30 + 10) + 1 and
                        // starts row two, the fifth trips 50 ≤ floor(30 + 20) + 1 and ends it, and
                        // the sixth is emitted as the last character.
                        if (isfirst)
                        {//是第一行
                            if (preWidth <= Math.Floor(px3 + px2) + 1)//这一行是否能容纳指定字符串长度
                            {
                                // Drops the character just added, which then starts the next row.
                                // If the very first character trips the test, the first row is an
                                // empty string.
                                broadcast.Add(tempRow.Substring(0, tempRow.Length - 1));
                                tempRow = c.ToString(); //加入集合后清空存储的可打印出来的字符串
                                isfirst = false; //不是第一行
                                // When the break happens on the last character, that character
                                // alone becomes the final row.
                                if (tempRow2 == txt) broadcast.Add(tempRow);
                            }
                            else if (tempRow2 == txt)
                            {
                                broadcast.Add(tempRow);
                                tempRow = string.Empty;
                                isfirst = false; //不是第一行

                            }
                        }
                        else
                        {
                            if (pageWidth <= Math.Floor(px3 + px2 * 2) + 1)
                            {
                                // Unlike on the first row, the character that tripped the test
                                // stays on this row, and the next row starts empty.
                                broadcast.Add(tempRow);
                                tempRow = string.Empty;
                            }
                            else if (tempRow2 == txt)
                            {
                                broadcast.Add(tempRow);
                                tempRow = string.Empty;
                                isfirst = false; //不是第一行

                            }
                        }


                    }
                }

            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(PrinterHelper), ex);
            }
            return broadcast;
        }
        /// <summary>
        /// Repeats txt while the current width plus two more single copies stays below px. With one
        /// copy 10 wide and px 45: 45 &gt; 30 adds a copy, 45 &gt; 40 adds another, and 45 &gt; 50
        /// fails, so three copies come back. An empty txt measures 0 and is returned unchanged.
        /// </summary>
        public static string SplitString(this Graphics g, Font font, string txt, float px)
        {
            string tmptxt = txt;
            float px1 = 0f;
            StringFormat format = new StringFormat(StringFormat.GenericTypographic); //格式化字符串
            format.FormatFlags |= StringFormatFlags.MeasureTrailingSpaces;
            var len = px1 = g.MeasureString(tmptxt, font, 0, format).Width;
            while (px1 > 0 && px > len + px1 + px1)
            {//判断是否可以再追加字符
                tmptxt = tmptxt + txt;
                len = g.MeasureString(tmptxt, font, 0, format).Width;
            }
            return tmptxt;
        }
        /// <summary>
        /// Drops characters from the end until the measured width fits maxPx or nothing is left;
        /// with 10-wide characters and maxPx 32, ABCDE (50) becomes ABC (30). The first width comes
        /// from txttmp, the later ones from the shortened tempRow. An empty tempRow, or a maxPx of
        /// 0 or less, returns tempRow untouched.
        /// </summary>
        public static string GetSubString(this Graphics g, string txttmp, Font font, float maxPx)
        {
            string tempRow = txttmp.ToStringEx(true);
            if (tempRow != "" && maxPx > 0)
            {
                StringFormat format = new StringFormat(StringFormat.GenericTypographic); //格式化字符串
                format.FormatFlags |= StringFormatFlags.MeasureTrailingSpaces;
                SizeF sizeF = g.MeasureString(txttmp, font, 0, format); //测量字符串在这个画布的显示信息
                if (sizeF.Width > maxPx)
                {
                    float lngpx = sizeF.Width;
                    while (lngpx > maxPx && tempRow.Length > 0)
                    {
                        tempRow = tempRow.Substring(0, tempRow.Length - 1);
                        sizeF = g.MeasureString(tempRow, font, 0, format);
                        lngpx = sizeF.Width;
                    }
                }
            }
            return tempRow;
        }
        #endregion
    }
}
