/*
 * A waiter-side queue screen. Staff enter a party size and phone number on an on-screen keypad to
 * issue a ticket, which is inserted through SortData_Local_Manager, printed with a QR link and
 * added to the waiting list. Two in-memory lists are drawn as paged label grids: tables,
 * colour-coded by the category strip above them, and waiting tickets. Staff pick a table and a
 * ticket, announce the ticket, then seat it, which updates both records; the first ticket in the
 * queue can also be skipped. A background thread reloads both lists every 20 seconds, and the
 * announce, seat and skip paths reload first and check that the chosen ticket, and table where one
 * is used, still exist.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using MILELOR.Food.RowNumber.BLL;
using MILELOR.Food.Model;
using MILELOR.Food.ControlEx;
using System.Threading;
using System.Media;
using System.Drawing.Imaging;
using System.Drawing;
using ThoughtWorks.QRCode.Codec;
using System.Web;
using System.Data;
using MILELOR.Food.Model.RowNumber;
using MILELOR.Utility;
namespace MILELOR.Food.RowNumber
{
    public partial class WaiterPattern : Form
    {
        #region 字段属性

        /// <summary>
        /// Public and assigned from outside this form. Only the "textBox1" entry is read, as the
        /// ticket text template in StartRowNumber; when the field is null no extra text is printed.
        /// </summary>
        public Dictionary<string, string> ConfigureList;
        /// <summary>
        /// 桌台列表
        /// </summary>
        List<pos_sortcls> SortclsList = new List<pos_sortcls>();
        /// <summary>
        /// 当前显示叫号分类桌台列表
        /// </summary>
        List<pos_sortcls> sortcls_noList = new List<pos_sortcls>();
        /// <summary>
        /// 叫号列表
        /// </summary>
        List<pos_sortdata_local> SortDataList = new List<pos_sortdata_local>();
        /// <summary>
        /// 叫号分类管理
        /// </summary>
        Sortcls_Manager SortMan = new Sortcls_Manager();
        /// <summary>
        /// 叫号列表管理
        /// </summary>
        SortData_Local_Manager SortDataMan = new SortData_Local_Manager();
        /// <summary>
        /// 排队号的位数
        /// </summary>
        int MainDigit = 3;
        /// <summary>
        /// 桌台分页索引
        /// </summary>
        int SortPageIndex = 1;
        /// <summary>
        /// 排队分页索引
        /// </summary>
        int SortDataPageIndex = 1;
        /// <summary>
        /// 当前叫号分类
        /// </summary>
        string sortcls_no = string.Empty;
        /// <summary>
        /// Maps a category number to the colour taken from SetUp.PointList at that category's
        /// position in the strip. The table grid looks colours up here, so the strip must be built
        /// before the grid.
        /// </summary>
        Dictionary<string, Color> colorlist = new Dictionary<string, Color>();
        /// <summary>
        /// Runs LocalRefresh; it is started in the Load handler.
        /// </summary>
        Thread th = null;
        /// <summary>
        /// The table chosen by the waiter, set by label_Click or picStation_Click and cleared after
        /// Call. It is required before a ticket can be announced through Station or seated.
        /// </summary>
        pos_sortcls Csortcls = null;
        /// <summary>
        /// The ticket that has been announced, set by Station or picStation_Click and cleared after
        /// Call. A non-null value makes the next announce ask for confirmation before replacing it.
        /// </summary>
        pos_sortdata_local Clocal = null;
        /// <summary>
        /// Thread running SetUp.VoiceAnnouncements, started once per form instance in the
        /// constructor.
        /// </summary>
        Thread thjh = null;
        #endregion

        /// <summary>
        /// Builds the designer controls first, then starts the announcement thread as a background
        /// thread so it does not keep the process alive after the form closes.
        /// </summary>
        public WaiterPattern()
        {
            InitializeComponent();


            if (thjh == null)
            {
                thjh = new Thread(SetUp.VoiceAnnouncements);
                thjh.IsBackground = true;
                thjh.Start();
            }
        }

        /// <summary>
        /// Runs on the thread started in Load and never returns. Every 20 seconds it reloads and
        /// redraws both lists; the drawing methods marshal themselves onto the UI thread. Because
        /// it redraws with page 1, any page the waiter had turned to is reset on each cycle.
        /// </summary>
        void LocalRefresh()
        {
            while (true)
            {
                RefreshData(true);
                RefreshSortData(true);
                Thread.Sleep(20000);
            }
        }

        #region 数据赋值

        /// <summary>
        /// 刷新数据
        /// </summary>
        void RefreshData(bool FInd = true)
        {
            // Failures from either query are logged and leave the previous lists in place.
            try
            {
                lock (SortclsList)
                {
                    // One query object is reused twice. With IsFind true it returns the category
                    // strip, and with IsFind false it returns the full table list.
                    pos_sortcls Query = new pos_sortcls();
                    Query.softid = SysParam.softId;
                    Query.sheetNo = SysParam.BranchNo;
                    Query.IsFind = true;
                    var M_result = this.SortMan.GetPageLst(Query);
                    if (M_result.bResult && M_result.LstResult != null)
                    {
                        this.sortcls_noList = M_result.LstResult;
                        // With FInd false the data is refreshed without redrawing. Call, Station
                        // and picStation_Click use this mode to recheck their selection against
                        // current data.
                        if (FInd)
                        {
                            SortclsControl();
                        }
                    }

                    Query.IsFind = false;
                    M_result = this.SortMan.GetPageLst(Query);
                    if (M_result.bResult && M_result.LstResult != null)
                    {
                        this.SortclsList = M_result.LstResult;
                        // The category filter is cleared whenever the table list reloads, even
                        // with FInd false. Later paging then shows all tables, not only the
                        // category the waiter had chosen.
                        sortcls_no = string.Empty;
                        if (FInd)
                        {
                            // SortclsControl runs before this when both redraws happen. Queued
                            // with BeginInvoke from the refresh thread, they run in the same order
                            // on the UI thread, so colorlist is filled before the table labels
                            // read it.
                            this.SortPageIndex = 1;
                            DeskRoomControl(string.Empty, 1);
                        }
                    }
                }

            }
            catch (Exception err)
            {
                Log.WriteLog(this.GetType(), err);
            }
        }

        /// <summary>
        /// Reloads the waiting tickets. If the query fails, the old list is kept, but with Find
        /// true the grid is still redrawn at page 1.
        /// </summary>
        void RefreshSortData(bool Find = true)
        {
            lock (this.SortDataList)
            {
                try
                {
                    var M_result = this.SortDataMan.GetPageLst();
                    if (M_result.bResult && M_result.LstResult != null)
                    {
                        this.SortDataList = M_result.LstResult;
                    }
                    if (Find)
                    {
                        this.SortDataPageIndex = 1;
                        LineUpControl(1);
                    }
                }
                catch (Exception err)
                {
                    Log.WriteLog(this.GetType(), err);
                }
            }
        }

        /// <summary>
        /// Filters the current table list by category number. It returns an empty list, never null,
        /// when there are no tables or no match.
        /// </summary>
        List<pos_sortcls> GetSortcls_noInfo(string sortcls_no)
        {
            List<pos_sortcls> result = new List<pos_sortcls>();
            if (SortclsList.Count > 0)
            {
                result = SortclsList.FindAll(x => x.sortcls_no == sortcls_no);
            }
            return result;
        }
        /// <summary>
        /// Shared end step for seating and skipping. Find true seats the ticket at sortclsinfo.
        /// Find false is the skip path from picNo_Click; it asks for confirmation and passes a null
        /// table.
        /// </summary>
        void Call(pos_sortdata_local posinfo, pos_sortcls sortclsinfo, bool Find = true)
        {
            if (Find == false)
            {
                // Cancelling the skip clears the ticket number that picNo_Click has just shown in
                // labelEx19.
                if (MessageBoxEx.ShowQuestion("是否需要过号？") == DialogResult.Cancel)
                {
                    labelEx19.Text = string.Empty;
                    return;
                }
            }
            bool Show = true;
            // Reload without redrawing, so the existence checks below see current data rather than
            // what was on screen when the waiter clicked.
            RefreshData(false);
            RefreshSortData(false);
            if (SortDataList.Find(x => x.rownum_no == posinfo.rownum_no) != null)
            {
                if (Find)
                {
                    // The table is matched by dr_no against the freshly loaded list. If it is
                    // gone, Show becomes false and neither record is updated.
                    if (SortclsList.Find(x => x.dr_no == sortclsinfo.dr_no) != null)
                    {
                        pos_sortcls Update = new pos_sortcls();
                        Update.softid = SysParam.softId;
                        Update.sheetNo = SysParam.BranchNo;
                        Update.dr_no = sortclsinfo.dr_no;
                        // Marks the table with status "JC". status_softid is copied from the
                        // selected table record.
                        Update.desk_status = "JC";
                        Update.status_softid = sortclsinfo.status_softid;
                        SortMan.Sortcls_Update(Update);
                    }
                    else
                    {
                        Show = false;
                        MessageBoxEx.Show("当前桌台数据已经发生变化，请重新叫号！");
                    }
                }
                if (Show)
                {
                    pos_sortdata_local UpdateLocal = new pos_sortdata_local();
                    UpdateLocal.rownum_no = posinfo.rownum_no;
                    UpdateLocal.sortcls_no = posinfo.sortcls_no;
                    // The ticket record is written with is_use "1" and is_up "0", both for a
                    // seated ticket and for a skipped one.
                    UpdateLocal.is_up = "0";
                    UpdateLocal.is_use = "1";
                    SortDataMan.SortData_Local_Update(UpdateLocal);
                    
                    MessageBoxEx.Show("操作成功！");

                    // Messages are sent on a background thread so the UI does not wait.
                    // SendMessages reads the form's lists when it runs, not when the thread is
                    // created.
                    Thread th = new Thread(SendMessages);
                    th.IsBackground = true;
                    th.Start();
                    
                }
            }
            else
            {
                MessageBoxEx.Show("当前叫号数据已经发生变化，请重新叫号！");
            }
            // Whatever the outcome, both grids are redrawn and the selection and the two status
            // labels are cleared. The waiter has to pick a table and ticket again afterwards.
            RefreshData(true);
            RefreshSortData(true);
            Csortcls = null;
            Clocal = null;

            labelEx20.Text = string.Empty;
            labelEx19.Text = string.Empty;
        }

        /// <summary>
        /// Thread body for the notification step. It passes the current ticket and table lists plus
        /// the branch name and address to SetUp.SendMessages.
        /// </summary>
        void SendMessages()
        {
            SetUp.SendMessages(SortDataList, SortclsList, SysParam.branch_name, SysParam.branch_addr);
        }

        /// <summary>
        /// Entry point bound to each LineUp row's call delegate. With Find true it requires a
        /// selected table, confirms when a different ticket was already announced, and shows this
        /// ticket's number before delegating. It does not set Clocal.
        /// </summary>
        void Call(pos_sortdata_local posinfo, bool Find = true)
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
                // Only reached with Find true. Without a chosen table there is nothing to seat the
                // party at, so the call stops here.
                if (Csortcls == null & Find)
                {
                    MessageBoxEx.Show("请先选择桌台信息！");
                    return;
                }
                labelEx19.Text = posinfo.rownum_no;
            }
            Call(posinfo, Csortcls, Find);
        }

        /// <summary>
        /// Bound to each LineUp row's Station delegate. It announces a ticket for the selected
        /// table without changing any stored record. Seating happens later through picEat_Click.
        /// </summary>
        void Station(pos_sortdata_local posinfo)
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
            // Clocal is set before the recheck. If the ticket or table turns out to be gone, the
            // grids are redrawn but Clocal keeps this ticket.
            Clocal = posinfo;
            RefreshData(false);
            RefreshSortData(false);
            if (SortDataList.Find(x => x.rownum_no == Clocal.rownum_no) != null)
            {
                if (SortclsList.Find(x => x.dr_no == Csortcls.dr_no) != null)
                {
                    // Queues the spoken text on the shared SetUp.list, locking on the list itself
                    // while adding.
                    lock (SetUp.list) SetUp.list.Add("请，" + Clocal.rownum_no + "，顾客到前台就餐！");
                    labelEx19.Text = Clocal.rownum_no;
                }
                else
                {
                    MessageBoxEx.Show("当前桌台数据已经发生变化，请重新叫号！");
                    RefreshData(true);
                    RefreshSortData(true);
                }
            }
            else
            {
                MessageBoxEx.Show("当前叫号数据已经发生变化，请重新叫号！");
                RefreshData(true);
                RefreshSortData(true);
            }
        }

        /// <summary>
        /// Builds the link placed in the ticket's QR code from the software id, branch number,
        /// ticket number, category number and day of month, followed by a check code.
        /// </summary>
        public string Url(string No, string Sortcls_no)
        {
            // Two-digit day of month, for example "07" on the 7th, so the check code changes
            // daily.
            string day = DateTime.Now.ToString("dd");
            string mdmsg = "MILELOR" + SysParam.softId + "," + SysParam.BranchNo + "," + No + "," + Sortcls_no + "," + day;

            // The check code is the first five characters, upper-cased, of Common.GetMD5 over the
            // same fields prefixed with "MILELOR". Because the day is part of the input, the same
            // ticket and type give a different code on another day of the month.
            mdmsg = Common.GetMD5(mdmsg).ToUpper().Substring(0, 5);

            // The query value repeats the hashed fields without the prefix and appends the
            // five-character code. Example shape: softId,branch,ticket,category,07,ABCDE.
            string parname = SysParam.softId + "," + SysParam.BranchNo + "," + No + "," + Sortcls_no + "," + day + "," + mdmsg;

            string url = "http://queue.example/PH.aspx?p=" + parname;

            return url;
        }

        /// <summary>
        /// 生产排队号
        /// </summary>
        void StartRowNumber(string Name, int Num, string Phone)
        {
            // Name is always empty from the only caller shown. MainDigit, which is 3, is passed as
            // Digit with the size and phone.
            pos_sortdata_local Query = new pos_sortdata_local();
            Query.man_nums = Num;
            Query.Digit = MainDigit;
            Query.cust_tel = Phone;
            Query.cust_name = Name;
            var M_result = SortDataMan.SortData_Local_Insert(Query);
            if (M_result.bResult)
            {
                // On success oResult is split on '|'. Index 0 is used as the category number for
                // the link, index 1 as the printed ticket number, and index 2 fills the "[序号]"
                // placeholder in the ticket text.
                string[] values = M_result.oResult.ToString().Split('|');
                // The QR image for the ticket link, built by SetUp.QRCode with 4 as its second
                // argument.
                Image img = SetUp.QRCode(Url(values[1], values[0]), 4);
                string txtlog = string.Empty;
                if (ConfigureList != null)
                {
                    if (ConfigureList.ContainsKey("textBox1"))
                    {
                        // The template is read from the configured key "textBox1". When it has no
                        // placeholder it is printed unchanged.
                        txtlog = ConfigureList.First(x => x.Key == "textBox1").Value;
                        if (txtlog.Contains("[序号]"))
                        {
                            txtlog = txtlog.Replace("[序号]", values[2]);
                        }
                    }
                }
                // SetUp.PrintFormat picks between the two printer routines; both receive the same
                // arguments.
                if (SetUp.PrintFormat)
                {
                    SetUp.StaPrinters(SysParam.branch_name, SysParam.branch_addr, Phone, Num, values[1], img, txtlog);
                }
                else
                {
                    SetUp.StaPrinter(SysParam.branch_name, SysParam.branch_addr, Phone, Num, values[1], img, txtlog);
                }
                MessageBoxEx.Show("排号成功，请取走小票!");

                textBoxEx1.Text = string.Empty;
                textBoxEx2.Text = string.Empty;

                // Only the queue grid is redrawn after issuing a ticket, because the table list
                // does not change.
                RefreshSortData(true);
            }
            else
            {
                MessageBoxEx.Show("排号失败，请重新排号！");
            }
        }

        #endregion

        #region 控制事件

        /// <summary>
        /// Asks before closing. FormClosing then runs SetUp.BWTTS_Free.
        /// </summary>
        void btnClose_Click(object sender, EventArgs e)
        {
            if (MessageBoxEx.ShowQuestion("是否需要退出系统？") == DialogResult.Cancel)
            {

                return;
            }
            this.Close();
        }

        /// <summary>
        /// 桌台分类创建放法
        /// </summary>
        void SortclsControl()
        {
            // This is also called from the refresh thread; BeginInvoke queues it to run on the UI
            // thread.
            if (this.InvokeRequired)
            {
                // BeginInvoke returns at once, so a refresh-thread caller continues before the
                // strip is rebuilt.
                this.BeginInvoke(new ThreadStart(() => { SortclsControl(); }));
            }
            else
            {
                try
                {
                    panel1.Controls.Clear();
                    colorlist.Clear();
                    // Buttons are 83 px wide. Below 10 categories, the free width is split into
                    // count+1 equal gaps. Example with the 1024 px panel and 3 categories: space
                    // is 1024-249 = 775, each gap is 775/4 = 193 in integer division, and x is
                    // 193, 469 and 745. From 10 categories on, 194 px is shared, giving gaps of 17
                    // px for 10.
                    int space = 194;
                    if (sortcls_noList.Count < 10)
                    {
                        space = panel1.Width - sortcls_noList.Count * 83;
                    }
                    for (int i = 0; i < sortcls_noList.Count; i++)
                    {
                        // Always true inside this loop, so every category gets a button.
                        if (i < sortcls_noList.Count)
                        {
                            int x = space / (sortcls_noList.Count + 1) * (i + 1) + 83 * i;
                            GenControl(x, 15, "lblsortcls" + i.ToString(), sortcls_noList[i].sortcls_name, sortcls_noList[i].sortcls_no, i, sortcls_noList[i].sortcls_bef);
                        }
                        else
                        {
                            break;
                        }
                    }
                }
                catch (Exception err)
                {
                    Log.WriteLog(this.GetType(), err);
                }
            }
        }

        /// <summary>
        /// Creates one category button in panel1. Its colour and image are taken from
        /// SetUp.PointList and SetUp.ImgList by position i, so both lists need at least as many
        /// entries as there are categories. The Tag carries the category number used by
        /// labelLX_Click.
        /// </summary>
        void GenControl(int X, int Y, string lblName, string lblText, string sortcls_no, int i, string bef)
        {
            Label lbl = new Label();
            // Guards against a duplicate key in colorlist, where Add would throw. With a repeated
            // category number, the first position's colour is kept.
            if (!colorlist.ContainsKey(sortcls_no))
            {
                colorlist.Add(sortcls_no, SetUp.PointList[i]);
            }
            panel1.Controls.Add(lbl);
            lbl.Image = SetUp.ImgList[i];
            lbl.Location = new Point(X, Y);
            lbl.Name = lblName;
            lbl.ForeColor = Color.White;
            lbl.Size = new Size(83, 83);
            lbl.Tag = sortcls_no;
            lbl.Text = bef + "-" + lblText;
            lbl.Click += new EventHandler(labelLX_Click);
            lbl.TextAlign = ContentAlignment.MiddleCenter;
        }

        /// <summary>
        /// 桌台列表
        /// </summary>
        void DeskRoomControl(string sortcls_no, int PageIndex = 1)
        {
            // Draws one page of tables, 16 per page in rows of 4, filtered by category when one is
            // given.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new ThreadStart(() => { DeskRoomControl(sortcls_no, PageIndex); }));
            }
            else
            {
                try
                {
                    lock (panel2)
                    {
                        List<pos_sortcls> RootList = SortclsList;
                        if (!string.IsNullOrEmpty(sortcls_no))
                        {
                            RootList = GetSortcls_noInfo(sortcls_no);
                        }
                        // When the requested page is past the end, it resets to page 1. The case
                        // of page 2 returns without redrawing, leaving the panel as it was.
                        // Example with 20 tables: ceiling(20/16) = 2 pages, and page 2 shows items
                        // 16 to 19. With no tables there are 0 pages; page 1 passes through, the
                        // panel is cleared and the label reads "1/0".
                        if (PageIndex > System.Math.Ceiling((Convert.ToDecimal(RootList.Count) / 16)))
                        {
                            if (PageIndex == 2)
                            {
                                PageIndex = 1;
                                this.SortPageIndex = 1;
                                return;
                            }
                            this.SortPageIndex = 1;
                            PageIndex = 1;
                        }
                        // Page numbers below 1 only reset the index and leave the panel unchanged.
                        if (PageIndex < 1)
                        {
                            PageIndex = 1;
                            this.SortPageIndex = 1;
                            return;
                        }
                        panel2.Controls.Clear();
                        int x = 10;
                        int y = 10;
                        int k = 1;
                        for (int i = (PageIndex - 1) * 16; i < RootList.Count; i++)
                        {
                            if (i < (PageIndex * 16))
                            {
                                if (k == 1)
                                {
                                    x = 10;
                                }
                                else
                                {
                                    // Cells are 115 px wide with 10 px spacing, so the 4 columns
                                    // start at x = 10, 135, 260 and 385. Rows advance by 85 px: 75
                                    // px tall plus 10 px spacing.
                                    x = x + 10 + 115;
                                }
                                GenControl(x, y, RootList[i].sortcls_no, "lblsor" + i.ToString(), RootList[i].dr_name, RootList[i].dr_no, RootList[i].desk_status);
                            }
                            else
                            {
                                break;
                            }
                            k++;
                            if (k > 4)
                            {
                                y = 10 + y + 75;
                                k = 1;
                            }
                        }
                        // ButNextPage_Click parses the page count back from the text after '/', so
                        // this "page/total" format must be kept.
                        labelEx21.Text = PageIndex.ToString() + "/" + System.Math.Ceiling((Convert.ToDecimal(RootList.Count) / 16)).ToString();
                    }
                }
                catch (Exception err)
                {
                    Log.WriteLog(this.GetType(), err);
                }
            }
        }

        /// <summary>
        /// Creates one table cell in panel2, coloured by its category from colorlist. First throws
        /// when the category has no colour entry; that exception is caught and logged by
        /// DeskRoomControl, and the rest of the page is not drawn. The Tag is the table number,
        /// which label_Click uses to find the table record.
        /// </summary>
        void GenControl(int X, int Y, string sortcls_no, string lblName, string lblText, string dr_no, string desk_status)
        {
            Label lbl = new Label();
            panel2.Controls.Add(lbl);
            lbl.Location = new Point(X, Y);
            lbl.Name = lblName;
            lbl.ForeColor = Color.White;
            lbl.BackColor = colorlist.First(x => x.Key == sortcls_no).Value;
            lbl.Size = new Size(115, 75);
            lbl.Tag = dr_no;
            lbl.Text = lblText;
            lbl.Click += new EventHandler(label_Click);
            lbl.TextAlign = ContentAlignment.MiddleCenter;
            // Tables with status "JH" get a 25 px strip over the bottom of the cell. It carries
            // the same Tag and click handler, so clicking the strip selects the same table.
            if (desk_status == "JH")
            {
                Label lbl1 = new Label();
                panel2.Controls.Add(lbl1);
                lbl1.Location = new Point(X, Y + 50);
                lbl1.Name = lblName + "1";
                lbl1.ForeColor = Color.Black;
                lbl1.BackColor = colorlist.First(x => x.Key == sortcls_no).Value;
                lbl1.Size = new Size(115, 25);
                lbl1.Tag = dr_no;

                lbl1.Text = "后台叫号桌台";
                lbl1.Click += new EventHandler(label_Click);
                lbl1.TextAlign = ContentAlignment.MiddleCenter;


                lbl1.BringToFront();
            }
        }

        /// <summary>
        /// 排队列表
        /// </summary>
        void LineUpControl(int PageIndex = 1)
        {
            // Draws one page of the waiting list, 5 tickets per page, each a LineUp row 72 px
            // below the previous one. The page rules match DeskRoomControl, but with 5 items per
            // page.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new ThreadStart(() => { LineUpControl(PageIndex); }));
            }
            else
            {
                try
                {
                    lock (panel3)
                    {
                        if (PageIndex > System.Math.Ceiling((Convert.ToDecimal(SortDataList.Count) / 5)))
                        {
                            if (PageIndex == 2)
                            {
                                PageIndex = 1;
                                this.SortDataPageIndex = 1;
                                return;
                            }
                            PageIndex = 1;
                            this.SortDataPageIndex = 1;
                        }
                        if (PageIndex < 1)
                        {
                            PageIndex = 1;
                            this.SortDataPageIndex = 1;
                            return;
                        }
                        labelEx22.Text = PageIndex.ToString() + "/" + System.Math.Ceiling((Convert.ToDecimal(SortDataList.Count) / 5)).ToString();
                        panel3.Controls.Clear();
                        // The total queue size is shown, not the size of the current page.
                        labelEx23.Text = SortDataList.Count.ToString() + "人";
                        int y = 0;
                        for (int i = (PageIndex - 1) * 5; i < SortDataList.Count; i++)
                        {
                            if (i < (PageIndex * 5))
                            {
                                LineUp LinePanel = new LineUp(SortDataList[i], panel3.Width);
                                // Each row's buttons call back into this form: Call seats the
                                // ticket at the selected table, and Station announces it.
                                LinePanel.call_ = new LineUp.Call(Call);
                                LinePanel.Station_ = new LineUp.Station(Station);
                                LinePanel.Location = new Point(0, ((y) * 72));
                                panel3.Controls.Add(LinePanel);
                            }
                            else
                            {
                                break;
                            }
                            y++;
                        }
                    }
                }
                catch (Exception err)
                {
                    Log.WriteLog(this.GetType(), err);
                }
            }
        }
        #endregion

        #region 事件方法
        /// <summary>
        /// Category button handler. It stores the category as the paging filter and draws page 1 of
        /// that category's tables.
        /// </summary>
        void labelLX_Click(object sender, EventArgs e)
        {
            Label lbl = (Label)sender;
            if (lbl != null && lbl.Tag != null)
            {
                this.sortcls_no = lbl.Tag.ToString();
                this.SortPageIndex = 1;
                DeskRoomControl(lbl.Tag.ToString());
            }
        }

        /// <summary>
        /// Table cell handler. Clicking the already selected table does nothing; choosing another
        /// one asks for confirmation. The record is looked up in the current list, and if it is not
        /// found the selection becomes null and the label is cleared.
        /// </summary>
        void label_Click(object sender, EventArgs e)
        {
            Label lbl = (Label)sender;
            if (lbl != null && lbl.Tag != null)
            {
                if (Csortcls != null)
                {
                    if (Csortcls.dr_no == lbl.Tag.ToString())
                    {
                        return;
                    }
                    if (MessageBoxEx.ShowQuestion("是否需要重选当前桌台信息？") == DialogResult.Cancel)
                    {
                        return;
                    }
                }
                Csortcls = SortclsList.Find(x => x.dr_no == lbl.Tag.ToString());
                labelEx20.Text = Csortcls == null ? string.Empty : Csortcls.dr_name;
            }
        }

        /// <summary>
        /// Starts the 20-second refresh loop after the form loads, so the first drawing of both
        /// grids comes from that thread.
        /// </summary>
        void WaiterPatterm_Load(object sender, EventArgs e)
        {
            lblVer.Text = "Ver:" + Common.GetLocalVer();
            this.textBoxEx1.Select();
            th = new Thread(LocalRefresh);
            th.IsBackground = true;
            th.Start();
        }

        private void WaiterPattern_FormClosing(object sender, FormClosingEventArgs e)
        {
            SetUp.BWTTS_Free();
        }

        /// <summary>
        /// "Take number" handler. The party size must be an integer from 1 to 100. Text that is not
        /// a number or overflows Int32 raises an exception inside Convert.ToInt32, which is caught
        /// and shown as the same range message. The phone number is not checked.
        /// </summary>
        private void pictureBoxEx4_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(textBoxEx1.Text.Trim()))
            {
                MessageBoxEx.Show("人数必须输入！");
                return;
            }
            else
            {
                try
                {
                    int i = Convert.ToInt32(textBoxEx1.Text.Trim());
                    if (i < 1 || i > 100)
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

        /// <summary>
        /// Shared by all 13 keypad labels. Labels cannot take focus, so SendKeys types into
        /// whichever text box has it. "清空" clears the control returned by SetUp.GetActivity, "X"
        /// sends a backspace, and any other key sends its own text.
        /// </summary>
        private void labelEx13_Click(object sender, EventArgs e)
        {
            LabelEx lbl = (LabelEx)sender;
            if (lbl != null)
            {
                Control ctl = SetUp.GetActivity(this.Controls);
                if (lbl.Text == "清空")
                {
                    ctl.Text = string.Empty;
                }
                else if (lbl.Text == "X")
                {
                    SendKeys.Send("{BACKSPACE}");
                }
                else
                {
                    SendKeys.Send(lbl.Text);
                }
            }
        }

        /// <summary>
        /// Switches to the table tab. The page label and the paging buttons follow whichever of
        /// panel2 and panel3 is visible.
        /// </summary>
        void label2_Click(object sender, EventArgs e)
        {
            this.panel2.Visible = true;
            this.panel3.Visible = false;
            label2.BackColor = Color.FromArgb(243, 136, 61);
            label1.BackColor = Color.White;
            label1.ForeColor = Color.Black;
            label2.ForeColor = Color.White;
            labelEx21.Visible = true;
            labelEx22.Visible = false;
        }
        /// <summary>
        /// 显示排队管理
        /// </summary>
        void label1_Click(object sender, EventArgs e)
        {
            this.panel2.Visible = false;
            this.panel3.Visible = true;
            label1.BackColor = Color.FromArgb(243, 136, 61);
            label2.BackColor = Color.White;
            label2.ForeColor = Color.Black;
            label1.ForeColor = Color.White;
            labelEx21.Visible = false;
            labelEx22.Visible = true;

        }

        /// <summary>
        /// Automatic pick. SetUp.SorRule is given both lists and the current ticket, and it returns
        /// a ticket plus, through the out parameter, a table. Both are then rechecked against
        /// freshly loaded data before the announcement is queued.
        /// </summary>
        private void picStation_Click(object sender, EventArgs e)
        {
            if (Clocal != null)
            {
                if (MessageBoxEx.ShowQuestion("当前已有叫号数据，是否需要重新叫号？") == DialogResult.Cancel)
                {
                    return;
                }
            }
            this.Clocal = SetUp.SorRule(SortDataList, SortclsList, Clocal, out Csortcls);

            // The "no match" message is only shown when both results are null.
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
                    RefreshData(true);
                    RefreshSortData(true);
                }
            }
            else
            {
                MessageBoxEx.Show("当前叫号数据已经发生变化，请重新叫号！");
                RefreshData(true);
                RefreshSortData(true);
            }
        }

        /// <summary>
        /// Seats the announced ticket at the selected table. Both must already be chosen;
        /// announcing alone does not fill the table selection.
        /// </summary>
        private void picEat_Click(object sender, EventArgs e)
        {
            if (Csortcls != null && Clocal != null)
            {
                this.Call(Clocal, Csortcls, true);
            }
            else
            {
                MessageBoxEx.Show("当前没有已叫号数据，请先叫号！");
            }
        }

        /// <summary>
        /// Skips the ticket at the head of the list as last loaded. Its number is shown before Call
        /// asks for confirmation.
        /// </summary>
        private void picNo_Click(object sender, EventArgs e)
        {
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

        #endregion

        #region 翻页
        /// <summary>
        /// 上一页
        /// </summary>
        private void butPreviousPage_Click(object sender, EventArgs e)
        {
            // A page change for the queue list happens only while panel3 is visible; otherwise the
            // table list is paged with the current category filter.
            if (panel3.Visible)
            {
                if (this.SortDataPageIndex > 1)
                {
                    this.SortDataPageIndex--;
                    LineUpControl(this.SortDataPageIndex);
                }
                else
                    MessageBoxEx.Show("当前已经是最小页！");
            }
            else
            {
                if (this.SortPageIndex > 1)
                {
                    this.SortPageIndex--;
                    DeskRoomControl(sortcls_no, this.SortPageIndex);
                }
                else
                    MessageBoxEx.Show("当前已经是最小页！");
            }
        }

        private void ButNextPage_Click(object sender, EventArgs e)
        {
            int PageCount = 1;
            if (panel3.Visible)
            {
                // The page count is taken from the label text, so it reflects the last drawing of
                // that grid.
                PageCount = Convert.ToInt32(labelEx22.Text.Split('/')[1]);
                if (this.SortDataPageIndex < PageCount)
                {
                    this.SortDataPageIndex++;
                    LineUpControl(this.SortDataPageIndex);
                }
                else
                    MessageBoxEx.Show("当前已经是最大页！");
            }
            else
            {
                PageCount = Convert.ToInt32(labelEx21.Text.Split('/')[1]);
                if (this.SortPageIndex < PageCount)
                {
                    this.SortPageIndex++;
                    DeskRoomControl(sortcls_no, this.SortPageIndex);
                }
                else
                    MessageBoxEx.Show("当前已经是最大页！");
            }
        }
        #endregion

        /// <summary>
        /// Keeps focus in the two input boxes so keypad presses always have a target. Leaving box 1
        /// pulls focus back unless it moved to box 2.
        /// </summary>
        private void textBoxEx1_Leave(object sender, EventArgs e)
        {
            if (!textBoxEx2.Focused)
            {
                textBoxEx1.Select();
            }
        }

        /// <summary>
        /// Leaving the phone box always returns focus to the party-size box.
        /// </summary>
        private void textBoxEx2_Leave(object sender, EventArgs e)
        {
            textBoxEx1.Select();
        }

        /// <summary>
        /// Minimises the borderless form, which has no title bar of its own.
        /// </summary>
        private void buttonForImage1_Click(object sender, EventArgs e)
        {
            this.WindowState = FormWindowState.Minimized;
        }
    }
}
