/*
 * Shows the kitchen's desk tiles page by page, with paging, filtering, a text search, periodic
 * refresh and scan-to-mark dishes ("划菜"). GetDeskList starts a background thread that runs
 * RefreshData. RefreshData queries DeskManager under deskLock, replaces DeskList and computes
 * PageCount, then calls Initialization, which marshals onto the UI thread and rebuilds one PanelEx
 * tile per desk. Tiles keep their DeskModel in Tag, so the paint, hover and click handlers read it
 * back from there. Auto-refresh runs until autoStop is set in OnClosing, and paging, filtering and
 * searching all go through GetDeskList.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.Drawing;
using BLL = MILELOR.Food.DesignatedDishes.BLL;
using MILELOR.Food.ControlEx;
using PrintModel = MILELOR.Food.Model.PrintModel;
using MILELOR.Utility;
using MILELOR.Food.Model;
using HCModel = MILELOR.Food.Model.HCModel;
using MILELOR.Food.DesignatedDishes.BLL;
namespace MILELOR.Food.DesignatedDishes
{

    public partial class FrmDesk : System.Windows.Forms.Form
    {
        /// <summary>
        /// Adds an extended window style bit to the parameters used to create this form's window,
        /// on top of whatever the base form already requests.
        /// </summary>
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams paras = base.CreateParams;
                paras.ExStyle |= 0x02000000;
                return paras;
            }
        }
        /// <summary>
        /// Replaced as a whole by RefreshData while it holds deskLock, and read by Initialization
        /// to build the current page of tiles.
        /// </summary>
        List<HCModel.DeskModel> DeskList = new List<HCModel.DeskModel>();
        /// <summary>
        /// Serializes RefreshData runs, so background loads started close together run one after
        /// another instead of interleaving their DeskList and PageCount updates.
        /// </summary>
        private readonly object deskLock = new object();
        BLL.DeskManager deskmanager = new BLL.DeskManager();
        #region UI界面
        /// <summary>
        /// 初始化界面
        /// </summary>
        private void Initialization(int PageIndex)
        {
            // Called from the loader thread, so the whole rebuild is re-entered on panelEx4's UI
            // thread through a synchronous Invoke before any control is touched.
            if (panelEx4.InvokeRequired)
            {
                panelEx4.Invoke(new ThreadStart(() =>
                {
                    Initialization(PageIndex);
                }));
            }
            else 
            { 
            // The old tiles are copied to a list before Clear because Clear only detaches
            // controls; each detached tile is then disposed so its window handle and handlers are
            // released.
            List<Control> oldTiles = panelEx4.Controls.Cast<Control>().ToList();
            panelEx4.Controls.Clear();
            foreach (Control oldTile in oldTiles)
            {
                oldTile.Dispose();
            }
            //Panel 所有宽度 = （x轴Panel个数 * Panel宽度）+（x轴Panel左边距 * x轴Pane个数）+ 右边距
            //x轴左边距
            int x_SpaceLeft = 12;
            //y轴间距
            int x_SpaceRight = 10;
            //横排个数
            int x_count = Utils.ToIntEx(Math.Floor(Convert.ToDecimal(panelEx4.Width) / (110 + x_SpaceLeft)));
            //纵排个数
            int y_count = Utils.ToIntEx(Math.Floor(Convert.ToDecimal(panelEx4.Height) / (100 + x_SpaceRight)));
            //显示个数

            int scount = x_count * y_count;
            //重新计算x轴坐标
            int old_x = x_SpaceLeft + Utils.ToIntEx(Math.Floor((Convert.ToDecimal(panelEx4.Width) - (Convert.ToDecimal(x_count) * (110 + x_SpaceLeft)))
                / (x_count + 1)));
            // With the designer size 863×564: x_count = floor(863/122) = 7, y_count =
            // floor(564/110) = 5, scount = 35, old_x = 12 + floor((863 − 854)/8) = 13, and old_y =
            // 10 + floor((564 − 550)/6) = 12, which also becomes the first row's top.
            int old_y = x_SpaceRight + Utils.ToIntEx(Math.Floor((Convert.ToDecimal(panelEx4.Height)
                      - (Convert.ToDecimal(y_count) * (100 + x_SpaceRight))) / (y_count + 1)));
            //重新计算y轴坐标
            x_SpaceRight = x_SpaceRight + Utils.ToIntEx(Math.Floor((Convert.ToDecimal(panelEx4.Height) - (Convert.ToDecimal(y_count) * (100 + x_SpaceRight))) / (y_count + 1)));
            // Column counter from 1 to x_count; it decides whether the next tile starts a row or
            // steps right.
            int X = 1;

            List<HCModel.DeskModel> SelLst = new List<HCModel.DeskModel>();
            // Orders desks by Min, largest first, then takes the page-sized slice locally, for
            // example page 2 of 35 skips 35 and takes up to 35.
            SelLst = DeskList.OrderByDescending(x => x.Min).Skip((PageIndex - 1) * scount).Take(scount).ToList();
            for (int i = 0; i < SelLst.Count; i++)
                {
                    if (X == 1)
                    {
                        x_SpaceLeft = old_x;
                    }
                    else
                    {
                        // Each following tile moves 110 px (tile width) plus the old_x gap to the
                        // right, for example 13, 136, 259 and so on.
                        x_SpaceLeft = x_SpaceLeft + old_x + 110;
                    }

                    GenControl(new Point(x_SpaceLeft, x_SpaceRight), "pan" + i.ToString(), SelLst[i]);
                    X++;
                    if (X > x_count)
                    {
                        // After x_count tiles the top moves down by one tile height (100) plus
                        // old_y, for example from 12 to 124, and the column counter resets.
                        x_SpaceRight = old_y + x_SpaceRight + 100;
                        X = 1;
                    }
                }
                // Focus goes back to the scan box so a scanner's input lands there after every
                // reload.
                txthc_no.Select();
            }
            // Reached after either branch; PageNumberShow uses Invoke itself, so it works from the
            // worker thread as well as the UI thread.
            PageNumberShow();
        }
        /// <summary>
        /// 生成UI控件
        /// </summary>
        /// <param name="point"></param>
        /// <param name="Name"></param>
        private void GenControl(Point point, string Name, HCModel.DeskModel desk)
        {
            // Default tile colour; status "3" and status "1" replace it, and any other status
            // keeps this one.
            Color Content_Login = Color.FromArgb(70, 189, 160);
            switch (desk.Static)
            {
                case "3":
                    Content_Login = Color.FromArgb(253, 84, 53);
                    break;
                case "1"://占用
                    Content_Login = Color.FromArgb(44, 165, 237);
                    break;
            }

            // The tile is added to panelEx4 before its properties are set.
            PanelEx panEx = new PanelEx();
            this.panelEx4.Controls.Add(panEx);
            //控件属性赋值
            if (desk.Static != "2")//非起叫
            {


                panEx.BackColor = Content_Login;
                panEx.BorderColor = Content_Login;
            }
            else//起叫
            {
                panEx.BackgroundImage = MILELOR.Food.DesignatedDishes.Properties.Resources.起叫;
            }
            panEx.BorderType = DockStyle.None;
            panEx.Location = point;
            panEx.Name = Name;
            panEx.Size = new System.Drawing.Size(110, 100);
            // The DeskModel kept in Tag is what pan_Paint, pan_Click and the hover handlers cast
            // back to read the desk's data.
            panEx.Tag = desk;
            panEx.MouseLeave += new EventHandler(pan_MouseLeave);
            panEx.MouseMove += new MouseEventHandler(pan_MouseMove);
            panEx.Click += new EventHandler(pan_Click);
            panEx.Paint += new System.Windows.Forms.PaintEventHandler(this.pan_Paint);
        }
        /// <summary>
        /// 绘制panel的内容
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pan_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            // The font, format and brush are created and disposed on every paint, so nothing is
            // kept between repaints.
            using (Font font = new Font("微软雅黑", 12F, FontStyle.Regular))
            using (StringFormat format = new StringFormat())
            using (SolidBrush brush = new SolidBrush(Color.White))
            {
            Graphics G = e.Graphics;
            HCModel.DeskModel desk = (HCModel.DeskModel)((Control)sender).Tag;
            // Text sizes are measured first so each drawing rectangle is sized to its string, with
            // 5 px of slack added to the width.
            SizeF kjsizeTime = new SizeF(G.MeasureString(desk.dr_name + "-" + desk.dr_No, font));
            SizeF kjsizeState = new SizeF(G.MeasureString(desk.AlreadyNum.ToString() + "/" + desk.SumNum.ToString(), font));
            SizeF kjTime = new SizeF(G.MeasureString(desk.Min.ToString() + "分钟", font));
            SizeF kQi = new SizeF(G.MeasureString("起", font));
            format.LineAlignment = StringAlignment.Near;
            format.Alignment = StringAlignment.Near;

            Rectangle rectkjTime = new Rectangle(5, 10, Utils.ToIntEx(kjsizeTime.Width) + 5, Utils.ToIntEx(kjsizeTime.Height));
            G.DrawString(desk.dr_name + "-" + desk.dr_No, font, brush, rectkjTime, format);


            Rectangle rectkjState = new Rectangle(35, 40, Utils.ToIntEx(kjsizeState.Width) + 5, Utils.ToIntEx(kjsizeState.Height));
            G.DrawString(desk.AlreadyNum.ToString() + "/" + desk.SumNum.ToString(), font, brush, rectkjState, format);


            // The minutes text is right-aligned by starting it at the tile width minus its
            // measured width minus 5, for example 110 − 50 − 5 = 55 for a 50 px string.
            Rectangle rectUsedTime = new Rectangle(((Control)sender).Width - Utils.ToIntEx(kjTime.Width) - 5,
                70, Utils.ToIntEx(kjTime.Width) + 5, Utils.ToIntEx(kjTime.Height));
            G.DrawString(desk.Min.ToString() + "分钟", font, brush, rectUsedTime, format);

            // Only tiles with status "2" get the extra "起" mark near the bottom-left corner.
            if (desk.Static == "2")
            {//起叫显示起
                Rectangle rectQi = new Rectangle(1, 80, Utils.ToIntEx(kQi.Width) + 5, Utils.ToIntEx(kQi.Height));
                G.DrawString("起", font, brush, rectQi, format);
            }
            }
        }
        #endregion
        /// <summary>
        /// 点击panel事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pan_Click(object sender, EventArgs e)
        {
            Control pan = (Control)sender;
            HCModel.DeskModel deskinfo = (HCModel.DeskModel)pan.Tag;

            // Passes the clicked desk's number, sheet number and name to the delegate held in
            // SetUp._ShowDeskInfo.
            SetUp._ShowDeskInfo.Invoke(deskinfo.dr_No, deskinfo.Sheet_No, deskinfo.dr_name);

        }
        /// <summary>
        /// panel上显示的桌台背景色根据状态颜色进行分类
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pan_MouseMove(object sender, MouseEventArgs e)
        {
            Control pan = (Control)sender;
            if (pan != null)
            {
                if (pan.Tag != null)
                {
                    try
                    {
                        // Hover colours are separate values from those in GenControl and
                        // pan_MouseLeave, chosen by the same status switch.
                        Color Content_Login = Color.FromArgb(81, 214, 182);
                        switch (((HCModel.DeskModel)pan.Tag).Static)
                        {
                            case "3":
                                Content_Login = Color.FromArgb(239, 63, 30);
                                break;
                            case "1"://占用
                                Content_Login = Color.FromArgb(34, 143, 228);
                                break;
                        }
                        if (pan is PanelEx)
                        {
                            // Status "2" tiles have a background image instead of a colour, so
                            // hovering swaps in the selected image.
                            if (((HCModel.DeskModel)pan.Tag).Static != "2")//非起叫
                            {
                                ((PanelEx)pan).BackColor = Content_Login;
                                ((PanelEx)pan).BorderColor = Content_Login;
                            }
                            else//起叫
                            {
                                ((PanelEx)pan).BackgroundImage = MILELOR.Food.DesignatedDishes.Properties.Resources.起叫选中;
                            }
                        }
                    }
                    catch (Exception)
                    {
                        // Any failure while recolouring, such as a Tag that is not a DeskModel, is
                        // ignored and the tile keeps its look.
                        return;
                    }
                }
            }
        }
        /// <summary>
        ///离开panel恢复原色 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pan_MouseLeave(object sender, EventArgs e)
        {
            Control pan = (Control)sender;
            // MouseLeave is ignored while the cursor is still inside the tile's screen rectangle;
            // only a real exit restores the normal look.
            if (pan.RectangleToScreen(pan.ClientRectangle).Contains(Control.MousePosition))
            {
            }
            else
            {
                if (pan != null)
                {
                    if (pan.Tag != null)
                    {
                        try
                        {
                            // These are the same base colours GenControl uses, so a tile looks as
                            // it did when built once the mouse leaves.
                            Color Content_Login = Color.FromArgb(70, 189, 160);
                            switch (((HCModel.DeskModel)pan.Tag).Static)
                            {
                                case "3":
                                    Content_Login = Color.FromArgb(253, 84, 53);
                                    break;
                                case "1"://占用
                                    Content_Login = Color.FromArgb(44, 165, 237);
                                    break;
                            }
                            if (pan is PanelEx)
                            {

                                if (((HCModel.DeskModel)pan.Tag).Static != "2")//非起叫
                                {
                                    ((PanelEx)pan).BackColor = Content_Login;
                                    ((PanelEx)pan).BorderColor = Content_Login;
                                }
                                else
                                {
                                    ((PanelEx)pan).BackgroundImage = MILELOR.Food.DesignatedDishes.Properties.Resources.起叫;
                                }
                            }
                        }
                        catch (Exception)
                        {
                            // As in pan_MouseMove, an exception leaves the tile as it is.
                            return;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// 文本框获得焦点
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txthc_no_Enter(object sender, EventArgs e)
        {
            // Focus events while the form is hidden are ignored, so placeholders are not cleared
            // on a form nobody sees.
            if (!Visible)
            {
                return;
            }
            TextBoxEx txtbox = (TextBoxEx)sender;
            // The two text boxes share this handler and are told apart by Name; each clears only
            // its own placeholder text.
            if (txtbox.Name == "txthc_no")
            {
                if (txtbox.Text == "请扫描划菜码")
                {
                    txtbox.Text = string.Empty;
                }
            }
            else
            {
                if (txtbox.Text == "桌台名称/桌台编号")
                {
                    txtbox.Text = string.Empty;
                }
            }
            txtbox.ForeColor = Color.Black;
        }
        /// <summary>
        /// 文本框离开
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txthc_no_Leave(object sender, EventArgs e)
        {
            if (!Visible)
            {
                return;
            }
            TextBoxEx txtbox = (TextBoxEx)sender;
            // Blank or whitespace-only text brings back that box's placeholder in grey; the scan
            // box shows "请扫描划菜码" only after it has been left empty once, as the designer gives it
            // no starting text.
            if (string.IsNullOrEmpty(txtbox.Text.Trim()))
            {
                txtbox.ForeColor = Color.FromArgb(183, 181, 180);
                if (txtbox.Name == "txthc_no")
                {
                    txtbox.Text = "请扫描划菜码";
                }
                else
                {
                    txtbox.Text = "桌台名称/桌台编号";
                }
            }
            // Focus is pulled back to the scan box unless the user has just moved into the desk
            // search box.
            if (!txtSheet_no.Focused)
            {
                txthc_no.Select();
            }
        }
        /// <summary>
        /// 离开图标变色
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lblScreen_MouseLeave(object sender, EventArgs e)
        {
            LabelEx lbl = (LabelEx)sender;
            if (lbl != null)
            {
                // lblScreen and lblRefresh share this handler; any label not named lblScreen gets
                // the refresh image.
                if (lbl.Name == "lblScreen")
                {
                    lbl.Image = MILELOR.Food.DesignatedDishes.Properties.Resources.筛选;
                }
                else
                {
                    lbl.Image = MILELOR.Food.DesignatedDishes.Properties.Resources.刷新;
                }
            }
        }
        /// <summary>
        /// 鼠标移入图标变色
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lblScreen_MouseMove(object sender, MouseEventArgs e)
        {
            LabelEx lbl = (LabelEx)sender;
            if (lbl != null)
            {
                // Same name test as the MouseLeave handler, but it sets the selected images.
                if (lbl.Name == "lblScreen")
                {
                    lbl.Image = MILELOR.Food.DesignatedDishes.Properties.Resources.筛选选中;
                }
                else
                {
                    lbl.Image = MILELOR.Food.DesignatedDishes.Properties.Resources.刷新选中;
                }
            }
        }
        /// <summary>
        /// "-1" means no filter: RefreshData adds the region and status to the query only when they
        /// differ from "-1".
        /// </summary>
        public string RegionID = "-1";
        public string Static = "-1";
        /// <summary>
        /// 构造函数
        /// </summary>
        public FrmDesk(int width, int height)
        {
            // The size passed in is applied after InitializeComponent, and the anchored panelEx4
            // stretches with it, so the tile counts are worked out from the final size.
            InitializeComponent();
            this.Width = width;
            this.Height = height;
        }

        /// <summary>
        /// This thread only starts AutoRefresh through the delegate's BeginInvoke and then ends;
        /// the refresh loop itself runs on a thread-pool thread.
        /// </summary>
        Thread thAuto = null;
        /// <summary>
        /// Set in OnClosing; AutoRefresh's timed wait returns true as soon as it is set, which ends
        /// the loop.
        /// </summary>
        private readonly ManualResetEvent autoStop = new ManualResetEvent(false);
        /// <summary>
        /// 窗体加载
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmDesk_Load(object sender, EventArgs e)
        {

            // The first load starts before the auto-refresh loop, so the grid fills without
            // waiting one full interval.
            GetDeskList();
            thAuto = new Thread(new ThreadStart(() =>
            {
                Action d = new Action(AutoRefresh);
                d.BeginInvoke(null, null);
            }));
            thAuto.IsBackground = true;
            thAuto.Start();
        }
        private void AutoRefresh()
        {
            try
            {               
                // The loop ends when autoStop is signalled, or when an exception reaches the outer
                // catch, which silently ends auto-refresh.
                while (true)
                {
                    // SetUp.AutoRefresh is read in minutes. For example, 2 gives a 120000 ms wait
                    // between refreshes.
                    if (autoStop.WaitOne(SetUp.AutoRefresh * 1000*60))
                    {
                        break;
                    }
                    // Hidden forms skip the reload; a refresh goes through lblRefresh_Click, which
                    // also resets to page 1.
                    if (this.Visible)
                    { 
                        lblRefresh_Click(null, null);
                    }
                }
            }
            catch (Exception)
            { }
        }
        Thread thDesk = null;
        /// <summary>
        /// Each call starts a new background thread, and thDesk keeps only the latest; the lambda
        /// reads the PageIndex field when the thread runs, not when GetDeskList is called.
        /// </summary>
        public void GetDeskList()
        {
            thDesk = new Thread(new ThreadStart(() =>
            {
                RefreshData(PageIndex);
            }));
            thDesk.IsBackground = true;
            thDesk.Start();
        }
        private void PageNumberShow()
        {

            // The label is always updated through Invoke; when PageCount is 0 it shows "0/0"
            // instead of the current page.
            labelEx3.Invoke(new ThreadStart(() =>
            {
                if (PageCount == 0)
                {
                    labelEx3.Text = 0.ToString() + "/" + PageCount.ToString();
                }
                else
                {
                    labelEx3.Text = PageIndex.ToString() + "/" + PageCount.ToString();
                }
            }));

        }
        /// <summary>
        /// Starts at 1; paging buttons, refresh, search and the loader all read or change it, and
        /// it is sent to the server as the page index.
        /// </summary>
        public int PageIndex = 1;
        private int PageCount = 1;
        /// <summary>
        /// Sent as the only cookroom entry in every desk query.
        /// </summary>
        public string Cb_No=string.Empty;
        /// <summary>
        /// 刷新数据
        /// </summary>
        /// <param name="PageIndex"></param>
        private void RefreshData(object PageIndex)
        {
            try
            {
                // Layout counts, the query and the DeskList and PageCount updates all happen under
                // the lock, including the Invoke into Initialization.
                lock (deskLock)
                {
                    //Panel 所有宽度 = （x轴Panel个数 * Panel宽度）+（x轴Panel左边距 * x轴Pane个数）+ 右边距
                    //横排个数
                    int x_count = Utils.ToIntEx(Math.Floor(Convert.ToDecimal(panelEx4.Width) / (110 + 12)));
                    //纵排个数
                    int y_count = Utils.ToIntEx(Math.Floor(Convert.ToDecimal(panelEx4.Height) / 110));
                    //显示个数
                    int scount = x_count * y_count;
                    //db-->获取数据
                    HCModel.pos_hcflow queryModel = new HCModel.pos_hcflow();
                    // The page size uses the same tile pitch as Initialization (122 by 110), so a
                    // page here holds exactly the tiles Initialization can place, for example 35
                    // at 863×564.
                    queryModel.iPageIndex = Convert.ToInt32(PageIndex);
                    queryModel.iPageSize = scount;
                    queryModel.softid = SysParam.softId;
                    queryModel.branch_jg = SysParam.BranchNo;
                    queryModel.HCList = new List<PrintModel.bi_cookroomParam>();
                    // The single HCList entry carries Cb_No; an empty Cb_No is still sent as an
                    // entry.
                    queryModel.HCList.Add(new PrintModel.bi_cookroomParam() { cb_no=Cb_No});
                    if (RegionID != "-1")
                    {
                        queryModel.drtype_no = RegionID;
                    }
                    if (Static != "-1")
                    {
                        queryModel.cook_status = Static;
                    }
                    // The search box text is ignored when it is blank or still shows its
                    // placeholder; otherwise the same text is sent as both desk number and desk
                    // name.
                    if (!string.IsNullOrEmpty(txtSheet_no.Text.Trim()) && txtSheet_no.Text.Trim() != "桌台名称/桌台编号")
                    {
                        queryModel.dr_no = txtSheet_no.Text.Trim();
                        queryModel.dr_Name = txtSheet_no.Text.Trim();
                    }

                    //db-->获取数据 

                    PageQueryResult<HCModel.pos_hcflow> result = deskmanager.GetPageLst(queryModel);
                    // On success with a null LstResult, DeskList keeps its previous contents,
                    // while PageCount is still recomputed from it.
                    if (result.bResult)
                    {
                        if (result.LstResult != null)
                        {
                            // Only a result with exactly one row is used; any other count leaves
                            // an empty desk list.
                            if (result.LstResult.Count ==1)
                            {
                                // Minutes since midnight; at 10:30 it is 630, so only desks with
                                // Min below 1440 − 630 = 810 are kept.
                                int nowData = DateTime.Now.Hour * 60 + DateTime.Now.Minute;
                                DeskList = result.LstResult[0].DeskList.FindAll(x =>x.Min<1440-nowData);
                            }
                            else DeskList = new List<HCModel.DeskModel>();
                        }

                        // Rounds up, for example 40 desks at 35 per page gives 2 pages and an
                        // empty list gives 0, which PageNumberShow shows as 0/0.
                        PageCount = Convert.ToInt32(Math.Ceiling(Utils.ToDecimal(DeskList.Count) / scount));
                        // The object parameter shadows the PageIndex field, so Initialization gets
                        // the page index the thread was started with.
                        Initialization(Utils.ToIntEx(PageIndex));

                    }
                    else
                    {
                        // A failed query reported by the service leaves DeskList, PageCount and
                        // the tiles as they were.
                        MessageBoxEx.Show("数据查询失败! 错误原因：" + result.errMsg);
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged and shown, so the background thread ends without throwing.
                MILELOR.Utility.Log.WriteLog(this.GetType(), ex);
                MessageBoxEx.ShowNo("数据查询失败,错误原因：" + ex.Message);
            }

        }
        /// <summary>
        /// 上一页
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void butPreviousPage_Click(object sender, EventArgs e)
        {
            // Going below 1 resets to 1 and shows a message without reloading; otherwise the
            // previous page is loaded.
            PageIndex = PageIndex - 1;
            if (PageIndex < 1)
            {
                PageIndex = 1;
                MessageBoxEx.Show("当前已经是最小页！");
            }
            else
            {
                // Paging loads on a worker thread through GetDeskList like a refresh: RefreshData
                // holds deskLock while it waits in Invoke for the UI thread.
                GetDeskList();
            }
        }
        /// <summary>
        /// 下一页
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ButNextPage_Click(object sender, EventArgs e)
        {
            PageIndex = PageIndex + 1;
            // Going past PageCount clamps to it and skips the reload; when PageCount is 0 this
            // sets PageIndex to 0 until another load resets it.
            if (PageIndex > PageCount)
            {
                PageIndex = PageCount;
                MessageBoxEx.Show("当前已经是最大页！");
            }
            else
            {
                GetDeskList();
            }
        }
        private void lblScreen_Click(object sender, EventArgs e)
        {
            // The dialog starts with the current region and status, and its choices are applied
            // only when it reports Find.
            FrmScreen frm = new FrmScreen(RegionID, Static);
            frm.ShowDialog();
            // A confirmed filter updates both labels and reloads, keeping the current PageIndex.
            if (frm.Find)
            {
                RegionID = frm.RegionId;
                Static = frm.Static;
                labelEx4.Text = "区域：" + frm.RegionName;
                labelEx5.Text = "状态：" + frm.StaticName;
                GetDeskList();
            }
        }
        /// <summary>
        /// 刷新桌台
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lblRefresh_Click(object sender, EventArgs e)
        {
            
           
            // Refresh always returns to page 1; the auto-refresh loop and the search icon
            // (labelEx1) both use this handler.
            PageIndex = 1;
            GetDeskList();
        }
       
        private void txtSheet_no_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter in the desk search box starts a new search from page 1 with the text typed.
            if (e.KeyCode == Keys.Enter)
            {
                PageIndex = 1;
                GetDeskList();
            }
        }

        private void txthc_no_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // Enter in the scan box, like a click on labelEx2, marks the scanned dish as
                // served.
                HC();
            }
        }
        private void HC()
        {
           

            // Whitespace is trimmed first, so a box holding only spaces gets the prompt and
            // nothing is sent.
            if (string.IsNullOrEmpty(txthc_no.Text.Trim()))
            {
                MessageBoxEx.Show("请先扫描划菜码，或者输入划菜序号");
                return;
            }

         
            // Accepts digits only with at least one non-zero digit: "0012" passes, while "000", ""
            // and "12a" are rejected.
            if (Regex.IsMatch(txthc_no.Text.Trim(), "^[0-9]*[1-9][0-9]*$"))
            {
                HCModel.pos_hcflow queyModel = new HCModel.pos_hcflow();
                queyModel.hc_no = txthc_no.Text.Trim();
                try
                {
                    // The text is kept in hc_no as typed; flow_id gets the numeric value, or −1
                    // when the text does not fit an Int32, for example "99999999999".
                    queyModel.flow_id = Convert.ToInt32(txthc_no.Text.Trim());
                }
                catch (Exception)
                {
                    queyModel.flow_id = -1;
                }
                queyModel.hc_oper = SysParam.operId;
                queyModel.hc_time = DateTime.Now;
                queyModel.hc_status = "1";
                // Status "1" with the current operator and time is written through HC_Update,
                // which runs synchronously on the UI thread.
                queyModel.ISFind_No = true;
                //划菜
                BizResult result = deskmanager.HC_Update(queyModel);
                if (result.bResult)
                {
                    // The slip is printed only when normal printing is on and a print type is set;
                    // a failed or empty GetHCInfo result skips printing but still counts as
                    // success.
                    if (PosConfig.PosInstance.PrintSetup.IsNormalPrint&&PosConfig.PosInstance.PrintSetup.PrintType!=PrintMode.None)
                    {

                        PageQueryResult<HCModel.pos_hcflow> ResultHc = deskmanager.GetHCInfo(queyModel);
                        if (ResultHc.bResult)
                        {
                            if (ResultHc.LstResult != null && ResultHc.LstResult.Count > 0)
                            {
                                HCModel.pos_hcflow PrintModel = ResultHc.LstResult[0];
                                string item_name = PrintModel.item_name;
                                // A non-empty tmpitem_name is printed in place of item_name.
                                if (!string.IsNullOrEmpty(PrintModel.tmpitem_name))
                                {
                                    item_name = PrintModel.tmpitem_name;
                                }
                                // SetUp.PrintFormat chooses between the two print routines, which
                                // take the same arguments.
                                if (SetUp.PrintFormat)
                                {
                                    SetUp.StaPrinters(PrintModel.dr_Name, Utils.ToIntEx(PrintModel.man_nums), item_name,
                                       Convert.ToDecimal(PrintModel.sub_qty), Utils.ToStringEx(PrintModel.teste_txt), PrintModel.pos_memo);
                                }
                                else
                                {
                                    SetUp.StaPrinter(PrintModel.dr_Name, Utils.ToIntEx(PrintModel.man_nums), item_name,
                                       Convert.ToDecimal(PrintModel.sub_qty), Utils.ToStringEx(PrintModel.teste_txt), PrintModel.pos_memo);
                                }
                            }

                        }
                    }
                    // After success the scan box is cleared and the grid is reloaded on the
                    // current page to show the new counts.
                    MessageBoxEx.Show("划菜成功！");
                    txthc_no.Text = string.Empty;
                    GetDeskList();
                }
                else
                {

                    // The failure message comes from oResult if it has text, then from errMsg, and
                    // otherwise a generic check-your-code prompt is shown.
                    if (string.IsNullOrEmpty(Utils.ToStringEx(result.oResult)))
                    {
                        if (string.IsNullOrEmpty(result.errMsg))
                        {
                            MessageBoxEx.Show("划菜失败,请确认划菜码或者划菜序号是否正确！");
                            return;
                        }
                        MessageBoxEx.Show("划菜失败！ 错误原因：" + result.errMsg);
                    }
                    else
                    {
                        MessageBoxEx.Show("划菜失败," + Utils.ToStringEx(result.oResult));
                    }
                }
            }
            else
            {
                MessageBoxEx.Show("请输入正确的划菜码或者划菜序号");
            }
        }

        private void labelEx2_Click(object sender, EventArgs e)
        {
            HC();
        }

        private void buttonForImage1_Click(object sender, EventArgs e)
        {
            // The short pause comes before checking whether an on-screen numeric keyboard is
            // already open; when that check returns true, no new one is shown.
            Thread.Sleep(300);
            if (Common.FrmNumKeyBoardClose())
                return;
            ShowKeyBorard.ShowNum(this, this.txthc_no, 0, 8);
        }

        private void buttonForImage2_Click(object sender, EventArgs e)
        {
            Thread.Sleep(300);
            // Same pattern for the full keyboard on the desk search box.
            if (Common.FrmKeyBorad()) return;
            ShowKeyBorard.ShowKeyborad(this, this.txtSheet_no, 0, 8);
        }
        /// <summary>
        /// Closing stops auto-refresh: the starter thread is aborted if it is still running, and
        /// autoStop is signalled after the base handlers run.
        /// </summary>
        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            if (thAuto != null)
            { 
                if (thAuto.IsAlive)
                { 
                    thAuto.Abort();             
                }
            }

            base.OnClosing(e);
            // autoStop is set only when no handler cancelled the close, so a cancelled close keeps
            // the auto-refresh loop running.
            if (!e.Cancel)
            {
                autoStop.Set();
            }
        }
    }
}
