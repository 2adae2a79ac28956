/*
 * Runs a waiter's queue screen: it takes party sizes and phone numbers, issues queue tickets,
 * shows tables and waiting parties, and calls, seats or skips parties. A background loop started
 * at load reloads call types, tables and queue entries every 20 seconds and rebuilds the dynamic
 * labels through BeginInvoke. User actions call the same refresh methods with false to reload data
 * without redrawing, check it, and then redraw. Call types get a button and a color in colorlist
 * first, and table tiles take their color from it, so SortclsControl must run before
 * DeskRoomControl. The selected table (Csortcls) and the called party (Clocal) are shared state
 * that the call, seat and pass handlers check and clear.
 */
using MILELOR.Food.ControlEx;
using MILELOR.Food.Model;
using MILELOR.Food.Model.RowNumber;
using MILELOR.Food.RowNumber.BLL;
using MILELOR.Food.RowNumber.Properties;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;

namespace MILELOR.Food.RowNumber
{
    public partial class fbWaiterPattern : Form
    {
        #region 变量

        /// <summary>
        /// Win32 ReleaseCapture from user32; panelEx1_MouseDown calls it before sending the move
        /// command, so the window manager tracks the drag instead of this control.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern bool ReleaseCapture();
        /// <summary>
        /// Win32 SendMessage, used only to send the system move command to this form's own handle.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern bool SendMessage(IntPtr hwnd, int wMsg, int wParam, int lParam);

        //叫号类型列表
        private List<pos_sortcls> SortclsList = new List<pos_sortcls>();

        //叫号类型Num列表
        private List<pos_sortcls> sortcls_noList = new List<pos_sortcls>();

        //排队数据列表
        private List<pos_sortdata_local> SortDataList = new List<pos_sortdata_local>();

        //号码类型列表
        private List<int> Numlist = new List<int>();

        //叫号类型管理
        private Sortcls_Manager SortMan = new Sortcls_Manager();

        //桌台排队情况管理
        private SortData_Local_Manager SortDataMan = new SortData_Local_Manager();

        //全局N位数
        private int MainDigit = 3;

        //桌台列表当前页面
        private int SortPageIndex = 1;

        //桌台列表数据当前页面
        private int SortDataPageIndex = 1;

        //桌台列表当前叫号类型
        private string sortcls_no = string.Empty;

        /// <summary>
        /// Width of panel1, captured at load; SortclsControl spreads the call-type buttons across
        /// it.
        /// </summary>
        private int MaxWidth = 0;

        //桌台容器宽度
        private int Pan2Width = 0;

        //桌台容器高度
        private int Pan2Height = 0;

        //排队列表容器宽度
        private int Pan3Width = 0;

        //排队列表容器高度
        private int Pan3Height = 0;

        //当前颜色
        private Color color;

        //叫号类型区配颜色
        private Dictionary<string, Color> colorlist = new Dictionary<string, Color>();

        //当前区配数字
        private int Max = 0;

        /// <summary>
        /// Lower bound of the party-size filter on the queue list; Max and Min are both 0 when no
        /// filter is set, and the paging buttons pass both back into LineUpControl.
        /// </summary>
        private int Min = 0;

        //叫号类型当前选择项
        private System.Windows.Forms.Label lblold = null;

        /// <summary>
        /// Original image of the call-type button held in lblold, kept so it can be put back when
        /// another button is chosen.
        /// </summary>
        private Image img = null;

        //桌台列表当前选择项
        private System.Windows.Forms.Label lbloldzt = null;

        /// <summary>
        /// Starter thread from the Load handler; it only hands LocalRefresh to a delegate
        /// BeginInvoke and then ends.
        /// </summary>
        private Thread th = null;

        /// <summary>
        /// Table the waiter clicked or SetUp.SorRule chose; null blocks calling and seating until a
        /// table is picked.
        /// </summary>
        private pos_sortcls Csortcls = null;

        /// <summary>
        /// Queue entry announced by Station or picStation_Click and waiting for picEat_Click to
        /// seat it; Call clears it together with Csortcls.
        /// </summary>
        private pos_sortdata_local Clocal = null;

        //语音播报线程
        private Thread thjh = null;

        public Dictionary<string, string> ConfigureList;//凭条显示内容
        #endregion 变量

        public fbWaiterPattern()
        {
            InitializeComponent();
            // In the constructor thjh is always null, so each form starts one voice thread running
            // SetUp.VoiceAnnouncements; as a background thread it does not keep the process alive.
            if (thjh == null)
            {
                thjh = new Thread(new ThreadStart(SetUp.VoiceAnnouncements));
                thjh.IsBackground = true;
                thjh.Start();
            }
        }

        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                // 0x02000000 is WS_EX_COMPOSITED, which makes Windows paint the form and all its
                // children in one double-buffered pass; the label grids rebuilt on every refresh
                // would otherwise repaint control by control.
                cp.ExStyle |= 0x02000000; //解决闪烁
                return cp;
            }
        }

        private void panelEx1_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                ReleaseCapture();
                // 0x112 is WM_SYSCOMMAND and 0xF012 a move command with the caption hit-test, so
                // pressing on the header panel drags the window even though FormBorderStyle is
                // None.
                SendMessage(this.Handle, 0x112, 0xF012, 0);
            }
            catch
            {
            }
        }

        #region 组件刷新

        /// <summary>
        /// 20秒刷新一次数据
        /// </summary>
        private void LocalRefresh()
        {
            // Runs on a thread-pool thread for the life of the process, with no exit condition.
            // Each pass reloads call types and tables, then queue entries, and redraws both lists,
            // which also resets the page numbers, the call-type filter and the queue filter every
            // 20 seconds.
            while (true)
            {
                RefreshData(true);

                RefreshSortData();

                System.Threading.Thread.Sleep(20000);
            }
        }

        #region 刷新桌台列表与叫号类型

        /// <summary>
        /// 刷新桌台列表与叫号类型
        /// </summary>
        private void RefreshData(bool FInd = true)
        {
            try
            {
                lock (SortclsList)
                {
                    // The first query, with IsFind true, returns the call types; the second, with
                    // IsFind false, returns the tables. FInd false reloads both lists but skips
                    // redrawing panel1 and panel2; the call handlers use that to check for fresh
                    // data before they act.
                    pos_sortcls model = new pos_sortcls();
                    model.softid = SysParam.softId;
                    model.sheetNo = SysParam.BranchNo;
                    model.IsFind = true;
                    var result = SortMan.GetPageLst(model); ;
                    if (result.bResult && result.LstResult != null)
                    {
                        sortcls_noList = result.LstResult;
                        // Numlist holds every call type's man_nums, sorted ascending by sort(), so
                        // each type's lower bound is one above the next smaller type's number.
                        // Example: man_nums 2, 4 and 8 give Min_nums 1, 3 and 5, so a party of 4
                        // falls only in the 3–4 type.
                        this.Numlist.Clear();
                        for (int i = 0; i < sortcls_noList.Count; i++)
                        {
                            this.Numlist.Add(sortcls_noList[i].man_nums);
                        }
                        sort();
                        for (int i = 0; i < sortcls_noList.Count; i++)
                        {
                            // FindIndex returns the first match, so types that share a man_nums
                            // all take the lower bound of the first copy; man_nums 4 and 4 both
                            // get Min_nums 1.
                            int zindex = this.Numlist.FindIndex(x => x == sortcls_noList[i].man_nums);
                            if (zindex == 0)
                            {
                                sortcls_noList[i].Min_nums = 1;
                            }
                            else if (this.Numlist[zindex - 1] + 1 <= sortcls_noList[i].man_nums)
                            {
                                sortcls_noList[i].Min_nums = this.Numlist[zindex - 1] + 1;
                            }
                            else
                            {
                                sortcls_noList[i].Min_nums = sortcls_noList[i].man_nums;
                            }
                        }
                        if (FInd)
                        {
                            // From the refresh thread this is posted to the UI thread ahead of
                            // DeskRoomControl below, so colorlist is filled before the table tiles
                            // read their colors.
                            SortclsControl();
                        }
                    }
                    model.IsFind = false;
                    result = SortMan.GetPageLst(model);
                    if (result.bResult && result.LstResult != null)
                    {
                        string abs = string.Empty;
                        SortclsList = result.LstResult;
                        for (int i = 0; i < SortclsList.Count; i++)
                        {
                            // Tables whose desk_status is "JH" are collected into the scrolling
                            // banner text, separated by full-width commas.
                            if (SortclsList[i].desk_status == "JH")
                            {
                                abs += "前台叫号桌台:" + SortclsList[i].dr_name + "，";
                            }
                            // Tables get Min_nums from the same sorted Numlist, so a table whose
                            // man_nums equals a call type's number gets that type's range.
                            int index = this.Numlist.FindIndex(x => x == SortclsList[i].man_nums);
                            if (index == 0)
                            {
                                SortclsList[i].Min_nums = 1;
                            }
                            else if (Numlist[index - 1] + 1 <= SortclsList[i].man_nums)
                            {
                                SortclsList[i].Min_nums = Numlist[index - 1] + 1;
                            }
                            else
                            {
                                SortclsList[i].Min_nums = SortclsList[i].man_nums;
                            }
                        }
                        // The banner text is set on label5's UI thread. A non-empty text loses its
                        // trailing comma and restarts timer1 so the scroll runs; an empty text is
                        // left for timer1_Tick, which then stops the scroll.
                        label5.BeginInvoke(new ThreadStart(delegate
                        {
                            if (!string.IsNullOrEmpty(abs))
                            {
                                abs = abs.Substring(0, abs.Length - 1);
                                timer1.Stop();
                                timer1.Start();
                            }

                            label5.Text = abs;
                        }));
                        // Clears the call-type filter for tables; with FInd the table grid redraws
                        // from page 1 with all tables.
                        sortcls_no = string.Empty;
                        if (FInd)
                        {
                            SortPageIndex = 1;
                            DeskRoomControl(string.Empty);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
        }

        /// <summary>
        /// 冒泡算法
        /// </summary>
        private void sort()
        {
            // In-place ascending bubble sort over Numlist: n-1 full passes of adjacent swaps,
            // enough for any order, so Numlist[0] ends as the smallest man_nums.
            for (int i = 0; i < Numlist.Count - 1; i++)
            {
                for (int j = 0; j < Numlist.Count - 1; j++)
                {
                    if (Numlist[j] > Numlist[j + 1])
                    {
                        int cenum = Numlist[j];
                        Numlist[j] = Numlist[j + 1];
                        Numlist[j + 1] = cenum;
                    }
                }
            }
        }

        #endregion 刷新桌台列表与叫号类型

        #region 刷新排队数据

        /// <summary>
        /// 刷新排队数据表
        /// </summary>
        private void RefreshSortData(bool Find = true)
        {
            lock (SortDataList)
            {
                try
                {
                    // A failed or empty fetch keeps the previous SortDataList. With Find, the
                    // party-size filter and the page reset and the queue list redraws unfiltered
                    // from page 1; without it only the data is reloaded.
                    var result = SortDataMan.GetPageLst();
                    if (result.bResult && result.LstResult != null)
                    {
                        SortDataList = result.LstResult;
                    }
                    if (Find)
                    {
                        Max = 0;
                        Min = 0;
                        SortDataPageIndex = 1;
                        LineUpControl();
                    }
                }
                catch (Exception ex)
                {
                    Log.WriteLog(this.GetType(), ex);
                }
            }
        }

        #endregion 刷新排队数据

        #region 获取叫号类型

        private List<pos_sortcls> GetSortcls_noInfo(string sortcls_no)
        {
            List<pos_sortcls> Sortcls = new List<pos_sortcls>();
            if (SortclsList.Count > 0)
            {
                // Tables whose sortcls_no matches; an empty list when nothing matches or no tables
                // are loaded.
                Sortcls = SortclsList.FindAll(x => x.sortcls_no == sortcls_no);
            }
            return Sortcls;
        }

        #endregion 获取叫号类型

        #region 获取排队数据

        private List<pos_sortdata_local> Get_SortData(int Max, int Min)
        {
            List<pos_sortdata_local> Sortdata = new List<pos_sortdata_local>();
            if (SortDataList.Count > 0)
            {
                // Inclusive range on party size: with Min 3 and Max 4 only parties of 3 or 4 are
                // kept.
                Sortdata = SortDataList.FindAll(x => x.man_nums >= Min && x.man_nums <= Max);
            }
            return Sortdata;
        }

        #endregion 获取排队数据

        #region 动态创建数据

        /// <summary>
        /// 动态创建排队类型数据
        /// </summary>
        private void SortclsControl()
        {
            // Called from the refresh thread, so the body posts itself to the UI thread before it
            // touches panel1.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new ThreadStart(delegate { SortclsControl(); }));
            }
            else
            {
                try
                {
                    // Because colorlist is cleared here, every redraw assigns colors again by
                    // button position from SetUp.PointList.
                    panel1.Controls.Clear();
                    colorlist.Clear();
                    int Width = 194;
                    int sortclswidth = 0;
                    if (sortcls_noList.Count < 10)
                    {
                        // With n types under 10, the width left after n+1 slots of 93 pixels is
                        // split into min(n+2, 10) gaps. Example: width 1024 and n = 3 give 1024 -
                        // 4*93 = 652 and 652/5 = 130, which puts buttons at 130, 353 and 576 and
                        // 全部 at 799. The integer division runs before Math.Floor, so the floor
                        // changes nothing.
                        Width = MaxWidth - (sortcls_noList.Count + 1) * 93;
                        int count = sortcls_noList.Count + 2 < 10 ? sortcls_noList.Count + 2 : 10;
                        sortclswidth = Convert.ToInt32(Math.Floor(Convert.ToDecimal(Width / count)));
                    }
                    else
                    {
                        // With 10 or more types, the gap is the width left after ten 93-pixel
                        // slots, divided by ten; the loop below draws only the first nine types.
                        Width = MaxWidth - 930;
                        sortclswidth = Convert.ToInt32(Math.Floor(Convert.ToDecimal(Width / 10)));
                    }
                    for (int i = 0; i < sortcls_noList.Count; i++)
                    {
                        if (i < sortcls_noList.Count && i < 9)
                        {
                            int width = sortclswidth * (i + 1) + 93 * i;
                            GenControl(width, 10, "lblsortcls" + i.ToString(), sortcls_noList[i].sortcls_name, sortcls_noList[i].sortcls_no, i, sortcls_noList[i].sortcls_bef);
                        }
                        else
                        {
                            break;
                        }
                    }
                    int DefWidth = sortclswidth * (sortcls_noList.Count + 1) + 93 * sortcls_noList.Count;
                    // The 全部 button has an empty tag and index 9, so colorlist maps the empty key
                    // to PointList[9] and the button uses ImgList[9]; labelLX_Click treats the
                    // empty tag as no filter.
                    GenControl(DefWidth, 10, "lblsortcls" + (sortcls_noList.Count - 1).ToString(), "全部", "", 9, "");
                }
                catch (Exception ex)
                {
                    Log.WriteLog(this.GetType(), ex);
                }
            }
        }

        private void GenControl(int X, int Y, string lblName, string lblText, string sortcls_no, int i, string bef)
        {
            System.Windows.Forms.Label lbl = new System.Windows.Forms.Label();
            // The first color registered for a sortcls_no wins; a repeated number keeps its
            // earlier color.
            if (!colorlist.ContainsKey(sortcls_no))
            {
                colorlist.Add(sortcls_no, SetUp.PointList[i]);
            }
            panel1.Controls.Add(lbl);
            // ImgList and PointList are indexed by button position, which reaches 9, so both need
            // at least ten entries.
            lbl.Image = (Image)SetUp.ImgList[i];
            lbl.Location = new Point(X, Y);
            lbl.Name = lblName;
            lbl.ForeColor = Color.White;
            lbl.Size = new Size(83, 83);
            lbl.Tag = sortcls_no;
            if (lblText == "全部")
                lbl.Text = lblText;
            else
                lbl.Text = bef + "-" + lblText;
            lbl.Click += new EventHandler(labelLX_Click);
            lbl.TextAlign = ContentAlignment.MiddleCenter;
        }

        /// <summary>
        /// 动态创建桌台数据
        /// </summary>
        private void DeskRoomControl(string sortcls_no, int PageIndex = 1)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new ThreadStart(delegate { DeskRoomControl(sortcls_no, PageIndex); }));
            }
            else
            {
                try
                {
                    lock (panel2)
                    {
                        int X = 10;
                        int Y = 10;
                        // Grid size comes from the panel size captured at load: each tile is
                        // 115×75 plus a 10-pixel gap. Example: 510×360 gives XSplit 4 and YSplit
                        // 4, so 16 tiles per page.
                        int XSplit = Convert.ToInt32(Math.Floor(Convert.ToDecimal(Pan2Width) / (115 + X)));

                        int YSplit = Convert.ToInt32(Math.Floor(Convert.ToDecimal(Pan2Height) / (75 + Y)));

                        int count = XSplit * YSplit;
                        List<pos_sortcls> Data = SortclsList;
                        if (!string.IsNullOrEmpty(sortcls_no))
                        {
                            Data = GetSortcls_noInfo(sortcls_no);
                        }
                        // A page past the last one falls back to page 1. Coming from page 2, it
                        // only resets the index and returns without redrawing; from any other
                        // page, it redraws page 1. With no tables the total is 0, so an empty page
                        // 1 is drawn and the label reads 1/0.
                        if (PageIndex > Math.Ceiling(Convert.ToDecimal(Data.Count) / count))
                        {
                            if (PageIndex == 2)
                            {
                                PageIndex = 1;
                                SortPageIndex = 1;
                                return;
                            }
                            else
                            {
                                SortPageIndex = 1;
                                PageIndex = 1;
                            }
                        }
                        if (PageIndex < 1)
                        {
                            PageIndex = 1;
                            SortPageIndex = 1;
                            return;
                        }
                        panel2.Controls.Clear();
                        // Leftover width and height are spread as equal margins. Example: width
                        // 510 with 4 columns leaves 10 pixels, so xwidth = 10 + 10/5 = 12 and
                        // columns start at 12, 139, 266 and 393; height 360 gives height 14 and
                        // rows at 14, 103, 192 and 281.
                        int xwidth = X + Convert.ToInt32(Math.Floor((Convert.ToDecimal(Pan2Width) - XSplit * (115 + X)) / (XSplit + 1)));
                        int height = Y + Convert.ToInt32(Math.Floor((Convert.ToDecimal(Pan2Height) - YSplit * (75 + Y)) / (YSplit + 1)));
                        Y = height;
                        int num = 1;

                        for (int i = (PageIndex - 1) * count; i < Data.Count; i++)
                        {
                            if (i < PageIndex * count)
                            {
                                if (num == 1)
                                {
                                    X = xwidth;
                                }
                                else
                                {
                                    X = X + xwidth + 115;
                                }

                                // These arguments bind to the all-string overload of GenControl:
                                // sortcls_no picks the color, dr_name is the text, and dr_no
                                // becomes the tag that label_Click looks up.
                                GenControl(X, Y, Data[i].sortcls_no, "lblsor" + i.ToString(), Data[i].dr_name, Data[i].dr_no, Data[i].desk_status);
                            }
                            else
                            {
                                break;
                            }
                            num++;
                            if (num > XSplit)
                            {
                                Y = height + Y + 75;
                                num = 1;
                            }
                        }
                        // ButNextPage_Click reads the total after the slash, so this text limits
                        // forward paging.
                        labelEx21.Text = PageIndex.ToString() + "/" + Math.Ceiling(Convert.ToDecimal(Data.Count) / count).ToString();
                    }
                }
                catch (Exception ex)
                {
                    Log.WriteLog(this.GetType(), ex);
                }
            }
        }

        private void GenControl(int X, int Y, string sortcls_no, string lblName, string lblText, string dr_no, string desk_status)
        {
            System.Windows.Forms.Label lbl = new System.Windows.Forms.Label();
            panel2.Controls.Add(lbl);
            lbl.Location = new Point(X, Y);
            lbl.Name = lblName;
            lbl.ForeColor = Color.White;
            // colorlist must already hold this table's sortcls_no, which SortclsControl sets up;
            // First throws otherwise.
            lbl.BackColor = colorlist.First(x => x.Key == sortcls_no).Value;

            lbl.Size = new Size(115, 75);
            lbl.Tag = dr_no;
            lbl.Text = lblText;

            lbl.Click += new EventHandler(label_Click);
            lbl.TextAlign = ContentAlignment.MiddleCenter;
            // A redraw keeps the selected table highlighted and rebinds lbloldzt and color to the
            // new label, so label_Click can later restore the tile's call-type color.
            if (Csortcls != null && dr_no == Csortcls.dr_no)
            {
                lbl.BringToFront();
                lbl.BackColor = Color.White;
                lbl.BorderStyle = BorderStyle.FixedSingle;
                lbl.ForeColor = Color.FromArgb(243, 136, 61);
                lbloldzt = lbl;
                color = colorlist.First(x => x.Key == sortcls_no).Value;
            }
        }

        /// <summary>
        /// 动态创建排队数字
        /// </summary>
        /// <param name="max"></param>
        /// <param name="min"></param>
        private void LineUpControl(int max = 0, int min = 0, int PageIndex = 1)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new ThreadStart(delegate { LineUpControl(max, min, PageIndex); }));
            }
            else
            {
                try
                {
                    lock (panel3)
                    {
                        // Both bounds must be non-zero to filter; 全部 and the refresh loop set both
                        // to 0, which shows every queue entry.
                        List<pos_sortdata_local> TempData = SortDataList;
                        if (max != 0 && min != 0)
                        {
                            TempData = Get_SortData(max, min);
                        }
                        // Rows per page from the captured panel height in steps of 75, so 360
                        // gives 4; the rows themselves are placed 72 pixels apart.
                        int count = Convert.ToInt32(Math.Floor(Convert.ToDecimal(Pan3Height / 75)));
                        if (PageIndex > Math.Ceiling(Convert.ToDecimal(TempData.Count) / count))
                        {
                            if (PageIndex == 2)
                            {
                                PageIndex = 1;
                                SortDataPageIndex = 1;
                                return;
                            }
                            else
                            {
                                PageIndex = 1;
                                SortDataPageIndex = 1;
                            }
                        }
                        if (PageIndex < 1)
                        {
                            PageIndex = 1;
                            SortDataPageIndex = 1;
                            return;
                        }

                        // The total shown is at least 1, so an empty queue reads 1/1 and the
                        // next-page button stays on page 1.
                        labelEx22.Text = PageIndex.ToString() + "/" + (Math.Ceiling(Convert.ToDecimal(TempData.Count) / count) > 0 ? Math.Ceiling(Convert.ToDecimal(TempData.Count) / count) : 1).ToString();

                        panel3.Controls.Clear();
                        labelEx23.Text = TempData.Count.ToString() + "人";
                        int numy = 0;
                        for (int i = (PageIndex - 1) * count; i < TempData.Count; i++)
                        {
                            if (i < PageIndex * count)
                            {
                                // Each row gets this form's Call and Station as callbacks, so
                                // actions raised by a row go through the checks in those methods
                                // below.
                                LineUp line = new LineUp(TempData[i], Pan3Width);
                                line.call_ = Call;
                                line.Station_ = Station;
                                line.Location = new System.Drawing.Point(0, numy * 72);
                                panel3.Controls.Add(line);
                            }
                            else
                            {
                                break;
                            }
                            numy++;
                        }
                    }
                }
                catch (Exception ex)
                {
                    Log.WriteLog(this.GetType(), ex);
                }
            }
        }

        #endregion 动态创建数据

        #endregion 组件刷新

        #region 用户操作事件

        #region 叫号类型Click事件

        private void labelLX_Click(object sender, EventArgs e)
        {
            // Shared handler for every call-type button. The previous selection gets its saved
            // image and 83-pixel size back, and the clicked one grows to 92 pixels with the
            // selected image.
            Label lbl = (Label)sender;
            if (lblold != null)
            {
                if (lblold != lbl)
                {
                    lblold.Image = img;
                    lblold.Width = 83;
                    lblold.Height = 83;
                    lblold.ForeColor = Color.White;
                }
            }
            if (lblold != lbl)
            {
                lblold = lbl;
                // Saved before the image is replaced below, so img holds the button's own image;
                // clicking the same button again keeps the image saved earlier.
                img = lbl.Image;
            }
            lbl.Width = 92;
            lbl.Height = 92;
            lbl.Image = (Image)Resources.选中;
            lbl.ForeColor = Color.FromArgb(243, 136, 61);

            if (lbl != null && lbl.Tag != null)
            {
                // The filter applies to whichever list is showing: tables by call type, queue
                // entries by the type's party-size range. The empty tag of 全部 shows all tables and
                // matches no type, so the queue filter is cleared.
                if (panel2.Visible)
                {
                    SortPageIndex = 1;
                    sortcls_no = lbl.Tag.ToString();
                    DeskRoomControl(lbl.Tag.ToString());
                }
                else
                {
                    pos_sortcls model = sortcls_noList.Find(x => x.sortcls_no == lbl.Tag.ToString());
                    SortDataPageIndex = 1;
                    if (model != null)
                    {
                        // Stored so that paging redraws with the same range.
                        Max = model.man_nums;
                        Min = model.Min_nums;
                        LineUpControl(Max, Min);
                    }
                    else
                    {
                        Max = 0;
                        Min = 0;
                        LineUpControl();
                    }
                }
            }
        }

        #endregion 叫号类型Click事件

        #region 桌台列表Click事件

        private void label_Click(object sender, EventArgs e)
        {
            Label lbl = (Label)sender;
            if (lbl != null && lbl.Tag != null)
            {
                // Clicking the table that is already selected does nothing.
                if (Csortcls != null)
                {
                    if (Csortcls.dr_no == lbl.Tag.ToString())
                    {
                        return;
                    }
                }
                if (lbloldzt != null)
                {
                    if (lbloldzt != lbl)
                    {
                        // color holds the previous tile's own background, saved when it was
                        // selected, so the tile returns to its call-type color.
                        lbloldzt.ForeColor = Color.White;
                        lbloldzt.BackColor = color;
                        lbloldzt.BorderStyle = System.Windows.Forms.BorderStyle.None;
                    }
                }
                if (lbloldzt != lbl)
                {
                    lbloldzt = lbl;
                    color = lbl.BackColor;
                }
                lbl.BackColor = Color.White;
                lbl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
                lbl.ForeColor = Color.FromArgb(243, 136, 61);
                // Csortcls is looked up in the current SortclsList by dr_no; if the table has left
                // the list it becomes null and the name label is cleared.
                Csortcls = SortclsList.Find(x => x.dr_no == lbl.Tag.ToString());
                labelEx20.Text = Csortcls == null ? string.Empty : Csortcls.dr_name;
                lbl.Refresh();
            }
        }

        #endregion 桌台列表Click事件

        #region 叫号

        #region 电话号码/餐台名字叫号

        private void Call(pos_sortdata_local posinfo, pos_sortcls sortclsinfo, bool Find = true)
        {
            // Find false means passing over the party instead of seating it. The waiter must
            // confirm, and cancelling clears the called-number label.
            if (!Find)
            {
                if (MessageBoxEx.ShowQuestion("是否需要过号？") == DialogResult.Cancel)
                {
                    labelEx19.Text = string.Empty;
                    return;
                }
            }
            bool HaveData = true;
            // Reloads without redrawing, then checks that the queue entry and, when seating, the
            // table still exist, so nothing is written for data that changed since the lists were
            // drawn.
            RefreshData(false);
            RefreshSortData(false);
            if (SortDataList.Find(x => x.rownum_no == posinfo.rownum_no) != null)
            {
                if (Find)
                {
                    if (SortclsList.Find(x => x.dr_no == sortclsinfo.dr_no) != null)
                    {
                        pos_sortcls cosortcls = new pos_sortcls();
                        cosortcls.softid = SysParam.softId;
                        cosortcls.sheetNo = SysParam.BranchNo;
                        cosortcls.dr_no = sortclsinfo.dr_no;
                        // Seating writes status "JC", the party size as nums, and the selected
                        // table's status_softid for this dr_no.
                        cosortcls.desk_status = "JC";
                        cosortcls.nums = posinfo.man_nums;
                        cosortcls.status_softid = sortclsinfo.status_softid;
                        SortMan.Sortcls_Update(cosortcls);
                    }
                    else
                    {
                        HaveData = false;
                        MessageBoxEx.Show("当前桌台数据已经发生变化，请重新叫号！");
                    }
                }
                if (HaveData)
                {
                    pos_sortdata_local cosortdata = new pos_sortdata_local();
                    cosortdata.rownum_no = posinfo.rownum_no;
                    cosortdata.sortcls_no = posinfo.sortcls_no;
                    // Seating and passing write the same queue update: is_use "1" and is_up "0"
                    // for this rownum_no and sortcls_no.
                    cosortdata.is_up = "0";
                    cosortdata.is_use = "1";
                    SortDataMan.SortData_Local_Update(cosortdata);
                    MessageBoxEx.Show("操作成功！");
                    //消息通知
                    Thread thMessage = new Thread(new ThreadStart(SendMessages));
                    thMessage.IsBackground = true;
                    // SendMessages runs on a background thread so the notification does not hold
                    // up the UI.
                    thMessage.Start();
                }
            }
            else
            {
                MessageBoxEx.Show("当前叫号数据已经发生变化，请重新叫号！");
            }
            // Every path past the confirmation ends with a full redraw and a cleared selection, so
            // after a failed check the waiter must pick the table and party again.
            RefreshData();
            RefreshSortData();
            Csortcls = null;
            Clocal = null;
            labelEx20.Text = string.Empty;
            labelEx19.Text = string.Empty;
        }

        private void SendMessages()
        {
            SetUp.SendMessages(SortDataList, SortclsList, SysParam.branch_name, SysParam.branch_addr);
        }

        /// <summary>
        /// Entry point used by queue rows. With Find it confirms replacing an already called party,
        /// requires a selected table and shows the number before seating; without Find it goes
        /// straight to the pass confirmation.
        /// </summary>
        private void Call(pos_sortdata_local posinfo, bool Find = true)
        {
            if (Find)
            {
                if (Clocal != null)
                {
                    if (Clocal.rownum_no != posinfo.rownum_no)
                    {
                        if (MessageBoxEx.ShowQuestion("是否需要重选当前就餐用户信息？") == DialogResult.Cancel)
                        {
                            return;
                        }
                    }
                }

                if (Csortcls == null & Find)
                {
                    MessageBoxEx.Show("请先选择桌台信息！");
                    return;
                }

                labelEx19.Text = posinfo.rownum_no;
            }

            Call(posinfo, Csortcls, Find);
        }

        #region 次区服务员叫号

        /// <summary>
        /// Announces a party without seating it. After the checks and a fresh reload, it queues a
        /// spoken message in SetUp.list and keeps the party in Clocal for picEat_Click to seat.
        /// </summary>
        private void Station(pos_sortdata_local posinfo)
        {
            if (Csortcls == null)
            {
                MessageBoxEx.Show("请先选择桌台信息！");
                return;
            }
            if (Clocal != null)
            {
                if (Clocal.rownum_no != posinfo.rownum_no)
                {
                    if (MessageBoxEx.ShowQuestion("当前已有叫号数据，是否需要重新叫号？") == DialogResult.Cancel)
                    {
                        return;
                    }
                }
            }
            if (posinfo == null)
            {
                return;
            }
            Clocal = posinfo;

            RefreshData(false);
            RefreshSortData(false);
            if (SortDataList.Find(x => x.rownum_no == Clocal.rownum_no) != null)
            {
                if (SortclsList.Find(x => x.dr_no == Csortcls.dr_no) != null)
                {
                    // SetUp.list is shared with other threads, so every add takes its lock.
                    lock (SetUp.list) SetUp.list.Add("请，" + Clocal.rownum_no + "，顾客到前台就餐！");
                    labelEx19.Text = Clocal.rownum_no;
                }
                else
                {
                    MessageBoxEx.Show("当前桌台数据已经发生变化，请重新叫号！");
                    RefreshData();
                    RefreshSortData();
                }
            }
            else
            {
                MessageBoxEx.Show("当前叫号数据已经发生变化，请重新叫号！");
                RefreshData();
                RefreshSortData();
            }
        }

        #endregion 次区服务员叫号

        #endregion 电话号码/餐台名字叫号

        #endregion 叫号

        #region 排号

        #region 微信排号Url拼接

        public string Url(string No, string Sortcls_no)
        {
            string day = System.DateTime.Now.ToString("dd");
            // The check code is the first 5 characters of the uppercase MD5 over the same fields
            // with the "MILELOR" prefix. The day is the two-digit day of the month, so a code
            // matches only on the day it was issued. Any reader recomputing the code has to keep
            // this field order.
            string code = "MILELOR" + SysParam.softId.ToString() + "," + SysParam.BranchNo + "," + No + "," + Sortcls_no + "," + day;
            code = Common.GetMD5(code).ToUpper().Substring(0, 5);
            // The query value is the same five fields plus the code, comma-separated, without the
            // prefix.
            string param = SysParam.softId.ToString() + "," + SysParam.BranchNo + "," + No + "," + Sortcls_no + "," + day + "," + code;
            string url = "http://queue.example/PH.aspx?p=" + param;
            return url;
        }

        #endregion 微信排号Url拼接

        #region 排号

        /// <summary>
        /// Adds a party to the queue with Digit from MainDigit (3), then prints a ticket that
        /// carries a QR code of the link built by Url.
        /// </summary>
        private void StartRowNumber(string Name, int Num, string Phone)
        {
            pos_sortdata_local model = new pos_sortdata_local();
            model.man_nums = Num;
            model.Digit = MainDigit;
            model.cust_tel = Phone;
            model.cust_name = Name;
            var result = SortDataMan.SortData_Local_Insert(model);
            if (result.bResult)
            {
                // oResult is a '|'-separated string: part 0 goes into the link as the call type,
                // part 1 is printed and linked as the queue number, and part 2 replaces [序号] in
                // the configured ticket text.
                string[] listx = result.oResult.ToString().Split('|');
                Image img = SetUp.QRCode(Url(listx[1], listx[0]), 4);
                string text = string.Empty;
                if (ConfigureList != null)
                {
                    if (ConfigureList.ContainsKey("textBox1"))
                    {
                        text = ConfigureList.First(x => x.Key == "textBox1").Value;
                        if (text.Contains("[序号]"))
                        {
                            text = text.Replace("[序号]", listx[2]);
                        }
                    }
                }
                // SetUp.PrintFormat picks one of two print routines; both get the branch name and
                // address, phone, party size, number, QR image and text.
                if (SetUp.PrintFormat)
                {
                    SetUp.StaPrinters(SysParam.branch_name, SysParam.branch_addr, Phone, Num, listx[1], img, text);
                }
                else
                {
                    SetUp.StaPrinter(SysParam.branch_name, SysParam.branch_addr, Phone, Num, listx[1], img, text);
                }

                MessageBoxEx.Show("排号成功，请取走小票!");
                textBoxEx1.Text = string.Empty;
                textBoxEx2.Text = string.Empty;
                // Only the queue list is reloaded and redrawn; the input boxes are cleared for the
                // next party.
                RefreshSortData();
            }
            else
            {
                MessageBoxEx.Show("排号失败，请重新排号！失败原因：" + result.errMsg);
            }
        }

        #endregion 排号

        #endregion 排号

        #region 右侧选择键盘

        private void pictureBoxEx4_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(this.textBoxEx1.Text.Trim()))
            {
                MessageBoxEx.Show("人数必须输入！");
                return;
            }
            else
            {
                try
                {
                    // Party size must parse as an integer from 1 to 100; text that is not a number
                    // or is too large throws and shows the same message. From this screen the name
                    // is always empty.
                    int num = Convert.ToInt32(this.textBoxEx1.Text.Trim());
                    if (num < 1 || num > 100)
                    {
                        MessageBoxEx.Show("请输入正常的人数1-100！");
                        return;
                    }
                }
                catch (Exception)
                {
                    MessageBoxEx.Show("请输入正常的人数1-100！");
                    return;
                }
                StartRowNumber(string.Empty, Convert.ToInt32(textBoxEx1.Text.Trim()), textBoxEx2.Text.Trim().ToString());
                textBoxEx1.Select();
            }
        }

        private void labelEx13_Click(object sender, EventArgs e)
        {
            // Shared by all keypad labels. For 清空, SetUp.GetActivity picks the control to clear;
            // the other keys go through SendKeys to whatever has focus, which the Leave handlers
            // keep on one of the two text boxes.
            LabelEx lblex = (LabelEx)sender;
            if (lblex != null)
            {
                System.Windows.Forms.Control ctr = SetUp.GetActivity(this.Controls);
                if (lblex.Text == "清空")
                {
                    ctr.Text = string.Empty;
                }
                else if (lblex.Text == "X")
                {
                    SendKeys.Send("{BACKSPACE}");
                }
                else
                {
                    SendKeys.Send(lblex.Text);
                }
            }
        }

        #endregion 右侧选择键盘

        #region 切换排队列表与桌台列表

        private void label2_Click(object sender, EventArgs e)
        {
            // Shows the table grid with its page label labelEx21; the paging buttons use
            // panel3.Visible to decide which list to page.
            panel2.Visible = true;
            panel3.Visible = false;
            label2.BackColor = Color.FromArgb(243, 136, 61);
            label1.BackColor = Color.White;
            label1.ForeColor = Color.Black;
            label2.ForeColor = Color.White;
            labelEx21.Visible = true;
            labelEx22.Visible = false;
        }

        private void label1_Click(object sender, EventArgs e)
        {
            panel2.Visible = false;
            panel3.Visible = true;
            label1.BackColor = Color.FromArgb(243, 136, 61);
            label2.BackColor = Color.White;
            label2.ForeColor = Color.Black;

            label1.ForeColor = Color.White;
            labelEx21.Visible = false;
            labelEx22.Visible = true;
        }

        #endregion 切换排队列表与桌台列表

        #region 下方选择键盘

        private void picStation_Click(object sender, EventArgs e)
        {
            // Automatic call: SetUp.SorRule picks the party and the table, returning the table
            // through Csortcls. The same reload and checks as in Station follow before the
            // announcement.
            if (Clocal != null)
            {
                if (MessageBoxEx.ShowQuestion("当前已有叫号数据，是否需要重新叫号？") == DialogResult.Cancel)
                {
                    return;
                }
            }

            Clocal = SetUp.SorRule(SortDataList, SortclsList, Clocal, out Csortcls);
            if (Clocal == null && Csortcls == null)
            {
                MessageBoxEx.Show("当前没有匹配的数据！");
                labelEx20.Text = string.Empty;
                labelEx19.Text = string.Empty;
                return;
            }

            RefreshData(false);
            RefreshSortData(false);
            if (SortDataList.Find(x => x.rownum_no == Clocal.rownum_no) != null)
            {
                if (SortclsList.Find(x => x.dr_no == Csortcls.dr_no) != null)
                {
                    lock (SetUp.list) SetUp.list.Add("请，" + Clocal.rownum_no + "，顾客到前台就餐！");
                    labelEx20.Text = Csortcls.dr_name;
                    labelEx19.Text = Clocal.rownum_no;
                }
                else
                {
                    MessageBoxEx.Show("当前桌台数据已经发生变化，请重新叫号！");
                    RefreshData();
                    RefreshSortData();
                }
            }
            else
            {
                MessageBoxEx.Show("当前叫号数据已经发生变化，请重新叫号！");
                RefreshData();
                RefreshSortData();
            }
        }

        private void picEat_Click(object sender, EventArgs e)
        {
            // Seats the party announced by Station or picStation_Click at the selected table; Find
            // true makes Call update the table.
            if (Csortcls != null && Clocal != null)
            {
                Call(Clocal, Csortcls, true);
            }
            else
            {
                MessageBoxEx.Show("当前没有已叫号数据，请先叫号！");
            }
        }

        private void picNo_Click(object sender, EventArgs e)
        {
            // Passes over the first entry in SortDataList order; the null table is never read,
            // because Find false skips the table update.
            if (SortDataList.Count > 0)
            {
                labelEx19.Text = SortDataList[0].rownum_no;
                Call(SortDataList[0], null, false);
            }
            else
            {
                MessageBoxEx.Show("当前没有排队人数!");
            }
        }

        #endregion 下方选择键盘

        #region 上一页/下一页

        private void butPreviousPage_Click(object sender, EventArgs e)
        {
            if (panel3.Visible)
            {
                // Page numbers live in SortDataPageIndex and SortPageIndex, and the stored filter
                // (Max and Min, or sortcls_no) is applied again on every page.
                if (SortDataPageIndex > 1)
                {
                    SortDataPageIndex--;
                    LineUpControl(Max, Min, SortDataPageIndex);
                }
                else
                    MessageBoxEx.Show("当前已经是最小页！");
            }
            else
            {
                if (SortPageIndex > 1)
                {
                    SortPageIndex--;
                    DeskRoomControl(sortcls_no, SortPageIndex);
                }
                else
                    MessageBoxEx.Show("当前已经是最小页！");
            }
        }

        private void ButNextPage_Click(object sender, EventArgs e)
        {
            int count = 1;
            if (panel3.Visible)
            {
                // The last page number is parsed from the label text written by LineUpControl, and
                // below from the one written by DeskRoomControl.
                count = Convert.ToInt32(labelEx22.Text.Split('/')[1]);
                if (SortDataPageIndex < count)
                {
                    SortDataPageIndex++;
                    LineUpControl(Max, Min, SortDataPageIndex);
                }
                else
                    MessageBoxEx.Show("当前已经是最大页！");
            }
            else
            {
                count = Convert.ToInt32(labelEx21.Text.Split('/')[1]);
                if (SortPageIndex < count)
                {
                    SortPageIndex++;
                    DeskRoomControl(sortcls_no, SortPageIndex);
                }
                else
                    MessageBoxEx.Show("当前已经是最大页！");
            }
        }

        #endregion 上一页/下一页

        #region 切换电话号码与名称Text

        private void textBoxEx1_Leave(object sender, EventArgs e)
        {
            // Focus may move from the party-size box to the phone box. Leaving for anywhere else
            // pulls it back, so the on-screen keypad keeps a target. Mono raises Leave before the phone box
            // holds the focus (it is already the form's active control), .NET after.
            if (!textBoxEx2.Focused && ActiveControl != textBoxEx2)
            {
                textBoxEx1.Select();
            }
        }

        private void textBoxEx2_Leave(object sender, EventArgs e)
        {
            // Leaving the phone box always sends focus back to the party-size box.
            textBoxEx1.Select();
        }

        #endregion 切换电话号码与名称Text

        #region 事件

        #region 关闭操作

        private void WaiterPattern_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            if (MessageBoxEx.ShowQuestion("是否需要退出系统？") == DialogResult.Cancel)
            {
                return;
            }
            // Kill ends the process at once after ExitThread and Exit, so the endless refresh loop
            // and the voice thread cannot keep it open.
            Application.ExitThread();
            Application.Exit();
            System.Diagnostics.Process.GetCurrentProcess().Kill();
        }

        #endregion 关闭操作

        #region 窗口加载读取数据

        private void WaiterPatterm_Load(object sender, EventArgs e)
        {
            // label5 starts just past the right edge of panel4, so the banner scrolls in from the
            // right.
            label5.Location = new Point(panel4.Width, 0);
            label5.Text = "";
            lblVer.Text = "Ver:" + Common.GetLocalVer();
            textBoxEx1.Select();
            // Panel sizes are captured once here; SortclsControl, DeskRoomControl and
            // LineUpControl lay out from these values, not from the live sizes.
            MaxWidth = panel1.Width;
            Pan2Width = panel2.Width;
            Pan2Height = panel2.Height;
            Pan3Width = panel3.Width;
            Pan3Height = panel3.Height;
            lblModel.Text = SysParam.IsCloudModel ? "模式：云端" : "模式：本地";
            // The starter thread hands LocalRefresh to BeginInvoke on an Action, which runs it on
            // a thread-pool thread, and then ends.
            th = new Thread(new ThreadStart(delegate
                  {
                      Action act = new Action(LocalRefresh);
                      act.BeginInvoke(null, null);
                  }));
            th.IsBackground = true;
            th.Start();
        }

        #endregion 窗口加载读取数据

        private void buttonForImage1_Click(object sender, EventArgs e)
        {
            this.WindowState = FormWindowState.Minimized;
        }

        private void panelEx3_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            using (Pen pen = new Pen(Color.Black))
            {
                // Draws the divider 70 pixels above the bottom edge; at the designer height of 498
                // that is y 428, just above the paging buttons at 438.
                g.DrawLine(pen, new Point(0, this.panelEx3.Height - 70), new Point(this.panelEx3.Width, this.panelEx3.Height - 70));
            }
        }

        //time函数
        private void timer1_Tick(object sender, EventArgs e)
        {
            // Stopping does not end this tick: the code below still moves the label one pixel left
            // of the right edge.
            if (string.IsNullOrEmpty(label5.Text))
            {
                label5.Location = new System.Drawing.Point(panel4.Width, 0);
                timer1.Stop();
            }
            // The local x holds the vertical position and y the horizontal one. timer1 keeps its
            // default interval of 100 ms, so the banner moves one pixel per tick and wraps to the
            // right edge once its right end passes the left edge.
            int x = label5.Location.Y;
            int y = label5.Location.X;
            if (y + label5.Width - 1 < 0)
            {
                y = panel4.Width;
            }
            label5.Location = new Point(y - 1, x);
        }
        #endregion 事件

        #endregion 用户操作事件
    }
}
