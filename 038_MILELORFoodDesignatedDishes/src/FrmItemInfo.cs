/*
 * Lists dish records for one kitchen code (Cb_No) in a paged grid and lets the user mark dishes as
 * served, either by typing or scanning a number into txthc_no or by clicking a row's action image.
 * GetDeskInfoList starts a worker that runs RefreshData, which queries deskmanager, stores the
 * whole result in posHcflowList and hands a page to ShowposHcflow, which fills the grid through
 * Invoke. The warn, timeout and add-food buttons copy a subset into m_ListposHcflow and set
 * Operchar, which decides whether the paging buttons page the full list or that subset. A
 * background loop reloads every SetUp.AutoRefresh minutes, and a one-second timer flashes the
 * timeout button while overdue records exist.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using MILELOR.Food.Model;
using MILELOR.Food.ControlEx;
using MILELOR.Food.DesignatedDishes.BLL;
using MILELOR.Food.Model.HCModel;
using MILELOR.Utility;
using MILELOR.Food.Model.PrintModel;
using System.Threading;
namespace MILELOR.Food.DesignatedDishes
{
    public partial class FrmItemInfo : Form
    {
        /// <summary>
        /// Sent as the cb_no of the single bi_cookroomParam in every query that RefreshData builds;
        /// an empty value is sent as it is.
        /// </summary>
        public string Cb_No = string.Empty;
        #region 变量

        /// <summary>
        /// Every query, every HC_Update call and the IsPayUp check go through this one instance.
        /// </summary>
        private DeskManager deskmanager = new DeskManager();
        /// <summary>
        /// This is the 1-based current page. GetDeskInfoList reads it when its worker thread runs,
        /// not when GetDeskInfoList is called, and passes it boxed to RefreshData.
        /// </summary>
        public int PageIndex = 1;
        /// <summary>
        /// 总页码
        /// </summary>
        private int PageCount = 1;
        /// <summary>
        /// Holds the full result of the last successful query. It is replaced as a whole, never
        /// edited, and is read by paging, the filter buttons and timer1_Tick.
        /// </summary>
        private List<pos_hcflow> posHcflowList = new List<pos_hcflow>();

        PosSaleAll sale = new PosSaleAll();
        /// <summary>
        ///自动刷新菜单线程
        /// </summary>
        private System.Threading.Thread thAuto = null;
        /// <summary>
        /// 是否执行按钮功能操作标识【V原始画面 W预警 T超时  A加菜】
        /// </summary>
        private char Operchar = 'V';
        /// <summary>
        /// Holds the subset chosen by the last filter button. The paging buttons page it instead of
        /// posHcflowList whenever Operchar is not 'V'.
        /// </summary>
        private List<pos_hcflow> m_ListposHcflow = new List<pos_hcflow>();
        ///   <summary>
        ///   预警分钟数
        ///   </summary>
        private int iWarnMinute = 20;
        ///   <summary>
        ///   超时分钟数
        ///   </summary>
        private int iTimeOutMinute = 30;
        /// <summary>
        /// Copied from SetUp.bChangColor at load. When false, ChangeDgvRowColor paints every row
        /// white and the filter buttons stay hidden.
        /// </summary>
        private bool bChangeColor = false;
        /// <summary>
        /// 是否同名划菜
        /// </summary>
        private bool bSameName=false;
        /// <summary>
        /// 菜品名称
        /// </summary>
        private string TheDishes = string.Empty;
        /// <summary>
        /// 刷新数据锁
        /// </summary>
        private readonly object refreshLock = new object();
        /// <summary>
        /// 自动刷新停止标记
        /// </summary>
        private CancellationTokenSource ctsAuto = null;
        /// <summary>
        /// This is a hover latch shared by the two image columns. CellMouseMove swaps in the
        /// highlighted image only while it is true, so the cell value is set once per entry instead
        /// of on every mouse move. CellMouseLeave sets it back to true.
        /// </summary>
        private bool Find8 = true; 
        #endregion
        /// <summary>
        /// The size is applied after InitializeComponent so the anchored grid stretches with the
        /// form. The grid height then fixes the rows per page, since every page-size calculation
        /// uses (grid height - 50) / 52.
        /// </summary>
        public FrmItemInfo(int width, int height)
        {
            InitializeComponent();
            this.Width = width;
            this.Height = height;
        }
        /// <summary>
        /// With the composited style the form and its child controls are painted together in one
        /// buffered pass, which reduces flicker when the grid's rows are cleared and re-added.
        /// </summary>
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                cp.ExStyle |= 0x02000000;   // Turn on WS_EX_COMPOSITED
                return cp;
            }
        }

        #region 事件
        /// <summary>
        /// 划菜码进入
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txthc_no_Enter(object sender, EventArgs e)
        {
            // This handler and its Leave counterpart serve both search boxes and tell them apart
            // by Name. The Visible check ignores focus events while the form is hidden.
            if (!this.Visible) return;
            TextBoxEx txt = (TextBoxEx)sender;
            // Only the exact placeholder is cleared ("请扫描划菜码" for the code box, "菜品名称/菜品编号" for
            // the name box), so text the user has already typed survives re-entry.
            if (txt.Name == "txthc_no")
            {
                if (txt.Text == "请扫描划菜码") txt.Text = string.Empty;
            }
            else
            {
                if (txt.Text == "菜品名称/菜品编号") txt.Text = string.Empty;
            }
            txt.ForeColor = Color.Black;
        }
        /// <summary>
        /// 划菜码离开
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txthc_no_Leave(object sender, EventArgs e)
        {
            if (!this.Visible) return;
            TextBoxEx txt = (TextBoxEx)sender;
            // A box that is empty or only spaces gets its placeholder back in the same grey
            // (183,181,180) the designer uses, and RefreshData treats that placeholder as "no
            // filter".
            if (string.IsNullOrEmpty(txt.Text.Trim()))
            {
                txt.ForeColor = Color.FromArgb(183, 181, 180);
                if (txt.Name == "txthc_no")
                {
                    txt.Text = "请扫描划菜码";
                }
                else
                {
                    txt.Text = "菜品名称/菜品编号";
                }
            }
            // Unless txtItem has focus, the code box is selected again so the next keystrokes land
            // in txthc_no.
            if (!txtItem.Focused)
            {
                txthc_no.Select(); //保证有默认光标
            }
        }
        /// <summary>
        /// The two mouse handlers swap the refresh label between its normal and highlighted images.
        /// </summary>
        private void lblScreen_MouseLeave(object sender, EventArgs e)
        {
            LabelEx lbl = (LabelEx)sender;
            if (lbl != null)
            {
                lbl.Image = Properties.Resources.刷新;
            }
        }

        /// <summary>
        /// 鼠标移入
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lblScreen_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            LabelEx lbl = (LabelEx)sender;
            if (lbl != null)
            {
                lbl.Image = Properties.Resources.刷新选中;
            }
        }

        /// <summary>
        /// 搜索文本按键
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txthc_no_KeyDown(object sender, KeyEventArgs e)
        {
            // HC is called with no argument, so it reads the code from txthc_no itself.
            if (e.KeyCode == Keys.Enter)
            {
                HC();
            }
        }

        /// <summary>
        /// 划菜事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void labelEx2_Click(object sender, EventArgs e)
        {
            HC();
        }

        /// <summary>
        /// 刷新选中事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lblRefresh_Click(object sender, EventArgs e)
        {
            // Returns to the unfiltered view at page 1 and reloads. The search image label and
            // AutoRefresh (from a pool thread, with null arguments) call this handler too.
            // bSameName is cleared here, so row marks no longer reapply the same-name filter.
            Operchar = 'V';
            PageIndex = 1;
            GetDeskInfoList();
            bSameName = false;
        }

        /// <summary>
        /// Unlike lblRefresh_Click this keeps bSameName. Because TheDishes is empty here,
        /// RefreshData takes the name filter from txtItem's text.
        /// </summary>
        private void txtItem_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                Operchar = 'V';
                PageIndex = 1;
                GetDeskInfoList();
            }
        }

        /// <summary>
        /// 往前翻一页
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void butPreviousPage_Click(object sender, EventArgs e)
        {
            // Steps back and clamps at 1. Both paging paths run synchronously on the UI thread;
            // the Invoke calls inside them run inline there. The grid is then recoloured.
            PageIndex--;
            if (PageIndex < 1)
            {
                PageIndex = 1;
                MessageBoxEx.Show("当前已经是最小页！");
            }
            else
            {
                if (Operchar == 'V') ShowposHcflow(PageIndex);
                else BindposHcflow(PageIndex, m_ListposHcflow);
                ChangeDgvRowColor();
            }
        }

        /// <summary>
        /// 往后翻一页
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ButNextPage_Click(object sender, EventArgs e)
        {
            // Clamps at PageCount. For example, 25 records at 9 rows per page give PageCount 3, so
            // pressing next on page 3 moves to 4, is reset to 3 and shows the message. With an
            // empty result PageCount is 0, so this branch sets PageIndex to 0.
            PageIndex++;
            if (PageIndex > PageCount)
            {
                PageIndex = PageCount;
                MessageBoxEx.Show("当前已经是最大页！");
            }
            else
            {
                if (Operchar == 'V') ShowposHcflow(PageIndex);
                else BindposHcflow(PageIndex, m_ListposHcflow);
                ChangeDgvRowColor();
            }
        }

        /// <summary>
        /// 启动自动
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmItemInfo_Load(object sender, EventArgs e)
        {
            // Thresholds and colours are read from SetUp before the first load, so the first
            // colouring and the filters use them. The legend labels only get their colours here;
            // the designer leaves them hidden.
            iWarnMinute = SetUp.AutoWarn;
            iTimeOutMinute = SetUp.AutoTimeOut; 
            bChangeColor = SetUp.bChangColor;
            btnWarning.Visible = btnTimeOut.Visible = btnAddFood.Visible = SetUp.bChangColor;
            lbxWarnColor.BackColor = SetUp._WarnColor;
            lbxTimeOutColor.BackColor = SetUp._TimeOutColor;
            lbxAddFoodColor.BackColor = SetUp._AddFoodColor;
            // The first load starts before the auto-refresh loop. ctsAuto has to exist before the
            // thread starts, because AutoRefresh reads it as soon as it runs.
            GetDeskInfoList();
            //启动刷新线程
            ctsAuto = new CancellationTokenSource();
            // This thread only starts AutoRefresh as an asynchronous delegate call, so the refresh
            // loop itself runs on a thread-pool thread.
            thAuto = new Thread(() =>
            {
                Action act = new Action(AutoRefresh);
                act.BeginInvoke(null, null);
            });
            thAuto.IsBackground = true;
            thAuto.Start();
        }
        #endregion

        #region 方法
        /// <summary>
        /// 自动刷新单子
        /// </summary>
        private void AutoRefresh()
        {
                // The loop waits on the token's handle, which returns true as soon as the token is
                // cancelled and ends the loop. Otherwise it times out after SetUp.AutoRefresh
                // minutes (for example 2 gives 120000 ms) and reloads if the form is visible. Any
                // exception ends the loop silently.
                var cts = ctsAuto;
                try
                {
                    while (!cts.IsCancellationRequested)
                    {
                        //按设置的分钟数自动刷新数据
                        if (cts.Token.WaitHandle.WaitOne(SetUp.AutoRefresh * 1000 * 60)) break;
                        if (this.Visible)
                        {
                            // This is called from the pool thread. lblRefresh_Click only sets
                            // fields and starts another worker, so no control is touched directly
                            // from here.
                            lblRefresh_Click(null, null);
                        }
                    }
                }
                catch (Exception)
                {
                }
        }
        #region 划菜
        /// <summary>
        /// The code must be all digits with at least one non-zero digit: "007" and "15" pass, while
        /// "0", "000", "-5" and "12a" get the input message. flow_id falls back to -1 when the
        /// digits overflow Int32 (for example an 11-digit code), but hc_no always keeps the full
        /// string.
        /// </summary>
        private void HC(string no = "")
        {
            if (string.IsNullOrEmpty(no))
            {
                no = txthc_no.Text.Trim();
            }
            if (string.IsNullOrEmpty(no))
            {
                MessageBoxEx.Show("请先扫描划菜码，或者输入划菜序号");
                return;
            }
            if (System.Text.RegularExpressions.Regex.IsMatch(no, @"^[0-9]*[1-9][0-9]*$"))
            {//整数
                var model = new pos_hcflow();
                model.hc_no = no;
                try { model.flow_id = Convert.ToInt32(no); }
                catch { model.flow_id = -1; }
                model.hc_oper = SysParam.operId;
                model.hc_time = System.DateTime.Now;
                model.hc_status = "1";
                //是否通过序号查找
                model.ISFind_No = true;
                // On success a ticket is printed only when normal printing is on and the print
                // type is not Front. The first record from GetHCInfo supplies the details,
                // tmpitem_name is preferred over item_name, and SetUp.PrintFormat chooses between
                // the two printer calls, which take the same arguments.
                var result = deskmanager.HC_Update(model);
                if (result.bResult)
                {
                    if (Model.PosConfig.PosInstance.PrintSetup.IsNormalPrint
                                        && Model.PosConfig.PosInstance.PrintSetup.PrintType != PrintMode.Front)
                    {
                        //打印小票
                        var data = deskmanager.GetHCInfo(model);
                        if (data.bResult)
                        {
                            if (data.LstResult != null && data.LstResult.Count > 0)
                            {
                                var item = data.LstResult[0];
                                //获取菜名
                                var _item_name = item.item_name;
                                if (!string.IsNullOrEmpty(item.tmpitem_name))
                                {
                                    _item_name = item.tmpitem_name;
                                }

                                if (SetUp.PrintFormat)
                                {
                                    SetUp.StaPrinters(item.dr_Name,
                                                     item.man_nums.ToIntEx(),
                                                     _item_name,
                                                     Convert.ToDecimal(item.sub_qty),
                                                     item.teste_txt.ToStringEx(), item.pos_memo);
                                }
                                else
                                {
                                    SetUp.StaPrinter(item.dr_Name,
                                                      item.man_nums.ToIntEx(),
                                                      _item_name,
                                                      Convert.ToDecimal(item.sub_qty),
                                                      item.teste_txt.ToStringEx(), item.pos_memo);
                                }
                            }
                        }
                    }
                    // The code box is cleared only on success. On failure an empty oResult leads
                    // to errMsg, or to a generic message when errMsg is empty too; a non-empty
                    // oResult is shown as the failure reason.
                    MessageBoxEx.Show("划菜成功！");
                    this.txthc_no.Text = string.Empty;
                }
                else if (string.IsNullOrEmpty(result.oResult.ToStringEx()))
                {
                    if (string.IsNullOrEmpty(result.errMsg))
                    {
                        MessageBoxEx.Show("划菜失败,请确认划菜码或者划菜序号是否正确！");
                    }
                    else
                        MessageBoxEx.Show("划菜失败！ 错误原因：" + result.errMsg);
                }
                else
                {
                    MessageBoxEx.Show("划菜失败," + result.oResult.ToStringEx());
                }
            }
            else
            {
                MessageBoxEx.Show("请输入正确的划菜码或者划菜序号");
            }

            // The list reloads at the current PageIndex whatever the outcome, including rejected
            // input.
            GetDeskInfoList();
        }
        #endregion


        #region 查询划菜记录
        /// <summary>
        /// 查询已划菜列表
        /// </summary>
        public void GetDeskInfoList()
        {
            // Returns at once. A background thread dispatches RefreshData to the pool, so every
            // control access inside RefreshData goes through Invoke, and refreshLock keeps
            // overlapping worker loads in sequence.
            Thread th = new Thread(() =>
            {
                Action<object> action = new Action<object>(RefreshData);
                action.BeginInvoke(PageIndex, null, null);
            });
            th.IsBackground = true;
            th.Start();
        }
        /// <summary>
        /// 显示页码
        /// </summary>
        private void PageNumberShow()
        {
            //显示页码
            labelEx3.Invoke(new ThreadStart(() =>
            {
                // An empty result shows "0/0"; otherwise the label shows the page and the total,
                // for example "2/3". The update goes through Invoke, so it can be called from
                // either thread.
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
        /// 刷新Data
        /// </summary>
        private void RefreshData(object PageIndex)
        {
            // The PageIndex parameter hides the field, so the page shown is the value passed in.
            // Workers pass the field's value, while the filter handlers call this directly on the
            // UI thread with 0.
            try
            {
                // Only worker threads take the lock: a worker holding it waits in Invoke for the
                // UI thread, where the filter buttons load.
                lock (dataGridViewEx1.InvokeRequired ? refreshLock : new object())
                {

                    //一个页面显示几行
                    int showline = (int)Math.Floor(Convert.ToDecimal(dataGridViewEx1.Height - 50) / 52);

                    // Page index and size go into the query, but PageCount below comes from the
                    // number of records returned, and ShowposHcflow slices that list itself. For
                    // example, a grid 534 high gives floor(484 / 52) = 9 rows per page.
                    var model = new pos_hcflow();
                    model.iPageIndex = Convert.ToInt32(PageIndex);
                    model.iPageSize = showline;
                    model.softid = SysParam.softId;
                    model.branch_jg = SysParam.BranchNo;
                    model.HCList = new List<bi_cookroomParam>();
                    model.HCList.Add(new bi_cookroomParam { cb_no = Cb_No });
                    model.hc_status = "0";
                    // TheDishes works as a one-shot filter: a same-name click fills it in advance,
                    // and otherwise the name box is read through Invoke, which runs inline on the
                    // UI thread.
                    if (string.IsNullOrEmpty(TheDishes))
                    {
                        TheDishes = (string)txtItem.Invoke(new Func<string>(() => txtItem.Text.Trim()));
                    }

                    // One filter text serves as both number and name. "105" sends item_id 105 and
                    // item_name "105", while "鱼" sends item_id -1 and item_name "鱼". The
                    // placeholder or an empty box adds no filter.
                    if (!string.IsNullOrEmpty(TheDishes) && TheDishes != "菜品名称/菜品编号")
                    {
                        try { model.item_id = Convert.ToInt32(TheDishes); }
                        catch { model.item_id = -1; }
                        model.item_name = TheDishes;
                    }

                    
                    #region
                    // A null or empty result becomes an empty list, so the later counts and Exists
                    // calls work. PageCount rounds up: 19 records at 9 rows give 3. The requested
                    // page is then shown and the grid recoloured on the UI thread. A failed query
                    // keeps the previous list.
                    var data = deskmanager.Select_HCInfoDate(model);
                    if (data.bResult)
                    {
                        if (data.LstResult != null && data.LstResult.Count > 0)
                        {
                            posHcflowList = data.LstResult;
                        }
                        else
                        {
                            posHcflowList = new List<pos_hcflow>();
                        }

                        PageCount = Convert.ToInt32(
                            Math.Ceiling(posHcflowList.Count.ToDecimal() /
                            showline));
                        ShowposHcflow(Convert.ToInt32(PageIndex));
                        dataGridViewEx1.Invoke(new ThreadStart(ChangeDgvRowColor));
                    }
                    else
                    {
                        MessageBoxEx.Show("数据查询失败! 错误原因：" + data.errMsg);
                    }  
                    #endregion
                    // Clearing this after every query, in the catch as well, confines a same-name
                    // filter to a single load; later loads go back to txtItem's text.
                    TheDishes = string.Empty;
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged and shown, and the previous list and page count stay as
                // they were.
                TheDishes = string.Empty;
                Log.WriteLog(this.GetType(), ex);
                MessageBoxEx.ShowNo("数据查询失败,错误原因："+ex.Message);
            }
        }

        /// <summary>
        /// 显示数据
        /// </summary>
        private void ShowposHcflow(int pageIndex)
        {
            //一个页面显示几行
            int showline = (int)Math.Floor(Convert.ToDecimal(dataGridViewEx1.Height - 50) / 52);
            // Rows are sorted by Min, highest first, so the longest-waiting dishes lead, and then
            // the page is cut out: page 2 at 9 rows skips 9 and takes 9. A page past the end gives
            // an empty grid, and 0 gives the first page because Skip treats a negative count as 0.
            List<pos_hcflow> list = new List<pos_hcflow>();
            list = posHcflowList.OrderByDescending(x=>x.Min).Skip((pageIndex - 1) * showline).Take(showline).ToList();
            dataGridViewEx1.Invoke(new ThreadStart(() =>
            {
                // Rows are rebuilt, not updated. The Rows.Add values are positional and must
                // follow the designer's 16 columns in order; indexes 10 and 11 are the two image
                // columns the mouse and click handlers test for.
                dataGridViewEx1.Rows.Clear();
                if (list != null && list.Count > 0)
                {
                    for (int i = 0; i < list.Count; i++)
                    {
                        // cook_status "1" maps to 叫起, "2" to 起叫, "3" to 催菜 and "4" to 部分退菜; any
                        // other value, null included, maps to 正常. CellClick compares this text in
                        // the hc_status column against "叫起".
                        string cook_status = "正常";
                        if (list[i].cook_status == "1")
                        {
                            cook_status = "叫起";
                        }
                        else if (list[i].cook_status == "3")
                        {
                            cook_status = "催菜";
                        }
                        else if (list[i].cook_status == "2")
                        {
                            cook_status = "起叫";
                        }
                        else if (list[i].cook_status == "4")
                        {
                            cook_status = "部分退菜";
                        }

                        //套菜加标识
                        string flags = string.Empty;
                        //套菜加标识
                        if (list[i].sheet_sort > 9999)
                        {
                            // A sheet_sort above 9999 marks a set-meal line: 10000 gets the "[套]"
                            // prefix, 9999 does not.
                            flags = "[套]";
                        }

                        //获取菜名
                        var _item_name = list[i].item_name;
                        // A non-empty tmpitem_name replaces item_name both on screen and in the
                        // hidden name column.
                        if (!string.IsNullOrEmpty(list[i].tmpitem_name))
                        {
                            _item_name = list[i].tmpitem_name;
                        }

                        #region 菜品规格
                        // The size is added in parentheses only when it is not blank. The visible
                        // name column gets prefix, name and size, while Item_Name_back gets prefix
                        // and name only; that value feeds the same-name filter and the quantity
                        // dialog.
                        var _item_size = string.IsNullOrWhiteSpace(list[i].item_size) ? "" : "(" + list[i].item_size + ")";
                        #endregion

                        // The taste column shows teste_txt followed directly by item_memo.
                        dataGridViewEx1.Rows.Add(
                           list[i].dr_no,
                           list[i].dr_Name,
                           cook_status,
                           flags + _item_name + _item_size,
                           list[i].teste_txt + list[i].item_memo,
                           list[i].sub_qty,
                           list[i].hc_qty,
                           list[i].Min,
                           list[i].hc_no,
                           list[i].pos_memo,
                           global::MILELOR.Food.DesignatedDishes.Properties.Resources.搜同名,
                           global::MILELOR.Food.DesignatedDishes.Properties.Resources.划菜,
                           flags + _item_name,
                           list[i].item_memo,
                           list[i].addfood_flag,
                           list[i].sheet_no);
                    }
                }
            }));

            // The page label is updated after the grid, from the current PageIndex and PageCount
            // fields.
            PageNumberShow();
        }



        /// <summary>
        /// 标识鼠标进入
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataGridViewEx1_CellMouseMove(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Header rows (index -1) are ignored. Only the same-name column (10) and the mark
            // column (11) react, and the Find8 latch means each entry sets the highlighted image
            // once.
            dataGridViewEx1.EndEdit();
            if (e.RowIndex < 0) return;
            if (e.ColumnIndex == 10 && Find8)
            {
                Find8 = false;
                dataGridViewEx1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = Properties.Resources.搜同名选中;
            }
            else if (e.ColumnIndex == 11 && Find8)
            {
                Find8 = false;
                dataGridViewEx1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = Properties.Resources.划菜选中;
            }
        }

        /// <summary>
        /// 鼠标离开
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataGridViewEx1_CellMouseLeave(object sender, DataGridViewCellEventArgs e)
        {
            // Leaving either image column restores its normal image and resets the latch.
            dataGridViewEx1.EndEdit();
            if (e.RowIndex < 0) return;
            if (e.ColumnIndex == 10)
            {
                Find8 = true;
                dataGridViewEx1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = Properties.Resources.搜同名;
            }
            else if (e.ColumnIndex == 11)
            {
                Find8 = true;
                dataGridViewEx1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = Properties.Resources.划菜;
            }
        }

        /// <summary>
        /// 菜品管理单元格点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataGridViewEx1_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Column 10 reloads page 1 filtered to this row's name and sets bSameName, so later
            // marks from this view reload the same filter. Operchar is not changed.
            dataGridViewEx1.EndEdit();
            if (e.RowIndex < 0) return;
            if (e.ColumnIndex == 10)
            {
                TheDishes = dataGridViewEx1.Rows[e.RowIndex].Cells["Item_Name_back"].Value.ToString();
                PageIndex = 1;
                GetDeskInfoList();
                bSameName = true;
            }
            else if (e.ColumnIndex == 11)
            {
                //判断划菜状态，如果叫起状态不能划菜
                if (dataGridViewEx1.Rows[e.RowIndex].Cells["hc_status"].Value.ToString() == "叫起"
                    && !deskmanager.IsPayUp(dataGridViewEx1.Rows[e.RowIndex].Cells["sheetNo"].Value.ToString()))
                {
                    // A row is refused only when its status text is 叫起 and IsPayUp returns false
                    // for its sheet; when IsPayUp returns true, a 叫起 row can still be marked.
                    MessageBoxEx.Show("当前菜品是叫起状态，不能划菜！");
                }
                else
                {
                    // The remaining quantity is sub_qty minus hc_qty, and iStatus becomes "2" when
                    // a smaller part is chosen. For example, with sub 5 and hc 2 the dialog opens
                    // with 3; choosing 1 sends bc_qty 1 and status "2". A remaining quantity of
                    // exactly 1, or a fraction such as 0.5, is sent without the dialog and with
                    // status "1".
                    string iStatus = "1";
                    //数量大于1是弹出
                    decimal iQty = dataGridViewEx1.Rows[e.RowIndex].Cells["sub_qty"].Value.ToDecimal() - dataGridViewEx1.Rows[e.RowIndex].Cells["hc_qty"].Value.ToDecimal();
                    // When nothing is left to mark, the handler shows the message and returns
                    // without an update or a reload.
                    if (iQty <= 0)
                    {
                        MessageBoxEx.Show("当前菜品没有可划菜数量，不能划菜！");
                    }
                    else
                    {
                        if (iQty > 1)
                        {
                            // The dialog is disposed by the using block. Any result other than Yes
                            // returns without an update or a reload.
                            using (FrmItemNothingAdd frm = new FrmItemNothingAdd(dataGridViewEx1.Rows[e.RowIndex].Cells["Item_Name_back"].Value.ToStringEx()))
                            {
                            frm.Find = true;
                            frm.Qty = iQty;
                            frm.ShowDialog();
                            if (frm.DialogResult == DialogResult.Yes)
                            {
                                if (frm.Result != iQty) iStatus = "2";
                                iQty = frm.Result;
                            }
                            else
                            {
                                return;
                            }
                            }
                        }
                        // The row is identified by its hc_no and sheet_no. flow_id is fixed at -1
                        // here, whereas HC parses it from the typed number.
                        var model = new pos_hcflow
                        {
                            hc_no = dataGridViewEx1.Rows[e.RowIndex].Cells["hcNo"].Value.ToString(),
                            sheet_no = dataGridViewEx1.Rows[e.RowIndex].Cells["sheetNo"].Value.ToString(),
                            flow_id = -1,
                            hc_oper = SysParam.operId,
                            hc_time = System.DateTime.Now,
                            bc_qty = iQty,
                            hc_status = iStatus
                        };

                        // Printing uses the same conditions as HC, but the printed quantity is the
                        // amount just marked, not the record's sub_qty, and the taste text has
                        // item_memo added.
                        var result = deskmanager.HC_Update(model);
                        if (result.bResult)
                        {
                            if (Model.PosConfig.PosInstance.PrintSetup.IsNormalPrint
                                    && Model.PosConfig.PosInstance.PrintSetup.PrintType != PrintMode.Front)
                            {
                                //打印小票
                                var data = deskmanager.GetHCInfo(model);
                                if (data.bResult)
                                {
                                    if (data.LstResult != null && data.LstResult.Count > 0)
                                    {
                                        var item = data.LstResult[0];
                                        //获取菜名
                                        var _item_name = item.item_name;
                                        // The grid's displayed name, with set prefix and size,
                                        // replaces the record's item_name; a non-empty
                                        // tmpitem_name still overrides it.
                                        _item_name = Convert.ToString(dataGridViewEx1.Rows[e.RowIndex].Cells["item_name"].Value);
                                        if (!string.IsNullOrEmpty(item.tmpitem_name))
                                        {
                                            _item_name = item.tmpitem_name;
                                        }

                                        if (SetUp.PrintFormat)
                                        {
                                            SetUp.StaPrinters(item.dr_Name,
                                                           item.man_nums.ToIntEx(),
                                                           _item_name,
                                                           iQty,
                                                           item.teste_txt.ToStringEx() + item.item_memo, item.pos_memo);
                                        }
                                        else
                                        {
                                            SetUp.StaPrinter(item.dr_Name,
                                                              item.man_nums.ToIntEx(),
                                                              _item_name,
                                                              iQty,
                                                              item.teste_txt.ToStringEx() + item.item_memo, item.pos_memo);
                                        }
                                    }
                                }
                            }
                            MessageBoxEx.Show("划菜成功！");
                            this.txthc_no.Text = string.Empty;
                        }
                        else if (string.IsNullOrEmpty(result.oResult.ToStringEx()))
                        {
                            // Unlike HC, this message always shows errMsg, even when it is empty.
                            MessageBoxEx.Show("划菜失败！ 错误原因：" + result.errMsg);
                        }
                        else
                        {
                            MessageBoxEx.Show("划菜失败," + result.oResult.ToStringEx());
                        }

                        // In same-name mode the filter is read again from the clicked row, which
                        // is still there because the reload has not run yet, and the page goes
                        // back to 1; otherwise the current page reloads.
                        if (bSameName)
                        {
                            TheDishes = dataGridViewEx1.Rows[e.RowIndex].Cells["Item_Name_back"].Value.ToString();
                            PageIndex = 1;
                            GetDeskInfoList();
                        }
                        else GetDeskInfoList();
                    }
                }
            }
        }

        /// <summary>
        /// 双击复制到剪切板
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataGridViewEx1_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Double-clicking column 3 copies the displayed dish name, with prefix and size, to
            // the clipboard.
            dataGridViewEx1.EndEdit();
            if (e.RowIndex < 0) return;
            if (e.ColumnIndex == 3)
            {
                Clipboard.SetText(dataGridViewEx1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToStringEx());
                MessageBoxEx.Show("划菜码复制成功！");
            }
        }

        #endregion

        /// <summary>
        /// 键盘按钮事件数字键盘 划菜画面
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonForImage2_Click(object sender, EventArgs e)
        {
            // After a short pause, a true result from the helper stops here; otherwise the numeric
            // keyboard opens for txthc_no. buttonForImage1_Click does the same with the full
            // keyboard for txtItem.
            System.Threading.Thread.Sleep(300);
            if (Common.FrmNumKeyBoardClose()) return;
            ShowKeyBorard.ShowNum(this, this.txthc_no, 0, 8);
        }
        /// <summary>
        /// 键盘按钮事件 划菜画面
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonForImage1_Click(object sender, EventArgs e)
        {
            System.Threading.Thread.Sleep(300);
            if (Common.FrmKeyBorad()) return;
            ShowKeyBorard.ShowKeyborad(this, this.txtItem, 0, 8);
        }
        ///<summary>  
        /// 释放资源  
        /// </summary>  
        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            // Closing stops the refresh loop through ctsAuto, whose cancellation makes WaitOne in
            // AutoRefresh return true.
            if (thAuto != null)
            {
                if (thAuto.IsAlive)
                {
                    thAuto.Abort();
                }
            }
            base.OnClosing(e);
            // ctsAuto is cancelled only after base.OnClosing has left e.Cancel false, so a close
            // that is cancelled does not stop auto-refresh.
            if (!e.Cancel && ctsAuto != null) ctsAuto.Cancel();
        }
        #region 按钮点击事件
        /// <summary>
        /// 加菜事件
        /// </summary>
        private void btnAddFood_Click(object sender, EventArgs e)
        {
            // RefreshData runs synchronously on the UI thread with page 0, which shows the first
            // page of the reloaded list. If the reload has records, the subset is bound from page
            // 1 and the mode changes to 'A'; an empty reload leaves Operchar as it was.
            RefreshData(0);
            if (posHcflowList != null && posHcflowList.Count > 0)
            {
                Operchar = 'A';
                // Add-food rows are those whose addfood_flag is exactly "1".
                m_ListposHcflow = posHcflowList.FindAll(x => x.addfood_flag == "1");
                BindposHcflow(0, m_ListposHcflow);
                ChangeDgvRowColor();
            }
        }
        /// <summary>
        /// 预警事件
        /// </summary>
        private void btnWarning_Click(object sender, EventArgs e)
        {
            RefreshData(0);
            if (posHcflowList != null && posHcflowList.Count > 0)
            {
                Operchar = 'W';
                // The warn window is Min from iWarnMinute up to but not including iTimeOutMinute.
                // With 20 and 30, 20 to 29 minutes count as warn and 30 or more as timeout, the
                // same bounds ChangeDgvRowColor uses.
                m_ListposHcflow = posHcflowList.FindAll(x => x.Min >= iWarnMinute && x.Min < iTimeOutMinute);
                BindposHcflow(0, m_ListposHcflow);
                ChangeDgvRowColor();
            }
        }
        /// <summary>
        /// 超时事件
        /// </summary>
        private void btnTimeOut_Click(object sender, EventArgs e)
        {
            RefreshData(0);
            if (posHcflowList != null && posHcflowList.Count > 0)
            {
                Operchar = 'T';
                // Timeout rows are those at or above iTimeOutMinute; this is the same test that
                // makes timer1 flash the timeout button.
                m_ListposHcflow = posHcflowList.FindAll(x => x.Min >= iTimeOutMinute);
                BindposHcflow(0, m_ListposHcflow);
                ChangeDgvRowColor();
            }
        }

        /// <summary>
        /// 改变行颜色
        /// </summary>
        private void ChangeDgvRowColor()
        {
            // Each row is checked in order: timeout first, then warn, then add-food, then white. A
            // row at 35 minutes that was also added food gets the timeout colour. The values come
            // from the min and addfood_flag cells by name, and an empty min cell converts to 0.
            // This method must run on the UI thread, which is why RefreshData calls it through
            // Invoke.
            if (dataGridViewEx1.Rows.Count > 0)
            {
                if (!bChangeColor)
                {
                    foreach (DataGridViewRow row in dataGridViewEx1.Rows)
                    {
                        row.DefaultCellStyle.BackColor = Color.White;
                    }
                }
                else
                {
                    foreach (DataGridViewRow row in dataGridViewEx1.Rows)
                    {
                        var minvalue = Convert.ToInt32(row.Cells["min"].Value);
                        var value = Convert.ToString(row.Cells["addfood_flag"].Value);
                        if (minvalue >= iTimeOutMinute)
                        {
                            row.DefaultCellStyle.BackColor = SetUp._TimeOutColor;
                        }
                        else if (minvalue >= iWarnMinute && minvalue < iTimeOutMinute)
                        {
                            row.DefaultCellStyle.BackColor = SetUp._WarnColor;
                        }
                        else if (value == "1")
                        {
                            row.DefaultCellStyle.BackColor = SetUp._AddFoodColor;
                        }
                        else
                        {
                            row.DefaultCellStyle.BackColor = Color.White;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// 按超时、预警、加菜查询列表
        /// </summary>
        /// <param name="pageIndex"></param>
        private void BindposHcflow(int pageIndex, List<pos_hcflow> LstposHcflow = null)
        {
            // A pageIndex of 0 means "first page" and resets the PageIndex field to 1; any other
            // value leaves the field alone, since callers pass PageIndex itself. The slice below
            // uses the parameter, and Skip treats 0's negative offset as 0.
            PageIndex = pageIndex == 0 ? 1 : PageIndex;
            if (LstposHcflow == null || LstposHcflow.Count <= 0)
            {
                // An empty subset clears the grid and fixes PageCount and PageIndex at 1, so the
                // label shows "1/1" and the paging buttons stay on that page.
                dataGridViewEx1.Invoke(new ThreadStart(() =>
                {
                    dataGridViewEx1.Rows.Clear();
                    dataGridViewEx1.Refresh();
                }));
                PageCount = 1;
                PageIndex = 1;
                PageNumberShow();
            }
            else
            {
                //一个页面显示几行
                int showline = (int)Math.Floor(Convert.ToDecimal(dataGridViewEx1.Height - 50) / 52);
                // The page count comes from the subset's size, so the paging buttons stay within
                // the filtered pages.
                PageCount = Convert.ToInt32(
                        Math.Ceiling(LstposHcflow.Count.ToDecimal() /
                        showline));
                List<pos_hcflow> list = new List<pos_hcflow>();
                // The ordering and the positional row layout repeat ShowposHcflow, so a change to
                // the columns must be made in both places.
                list = LstposHcflow.OrderByDescending(x => x.Min).Skip((pageIndex - 1) * showline).Take(showline).ToList();
                dataGridViewEx1.Invoke(new ThreadStart(() =>
                {
                    dataGridViewEx1.Rows.Clear();
                    if (list != null && list.Count > 0)
                    {
                        for (int i = 0; i < list.Count; i++)
                        {
                            string cook_status = "正常";
                            if (list[i].cook_status == "1")
                            {
                                cook_status = "叫起";
                            }
                            else if (list[i].cook_status == "3")
                            {
                                cook_status = "催菜";
                            }
                            else if (list[i].cook_status == "2")
                            {
                                cook_status = "起叫";
                            }
                            else if (list[i].cook_status == "4")
                            {
                                cook_status = "部分退菜";
                            }
                            //套菜加标识
                            string flags = string.Empty;
                            //套菜加标识
                            if (list[i].sheet_sort > 9999)
                            {
                                flags = "[套]";
                            }

                            //获取菜名
                            var _item_name = list[i].item_name;
                            if (!string.IsNullOrEmpty(list[i].tmpitem_name))
                            {
                                _item_name = list[i].tmpitem_name;
                            }

                            #region 菜品规格
                            //获取菜品规格
                            var _item_size = string.IsNullOrWhiteSpace(list[i].item_size) ? "" : "(" + list[i].item_size + ")";
                            #endregion

                            dataGridViewEx1.Rows.Add(
                                    list[i].dr_no,
                                    list[i].dr_Name,
                                    cook_status,
                                    flags + _item_name + _item_size,
                                    list[i].teste_txt + list[i].item_memo,
                                    list[i].sub_qty,
                                    list[i].hc_qty,
                                    list[i].Min,
                                    list[i].hc_no,
                                    list[i].pos_memo,
                                    global::MILELOR.Food.DesignatedDishes.Properties.Resources.搜同名,
                                    global::MILELOR.Food.DesignatedDishes.Properties.Resources.划菜,
                                    flags + _item_name,
                                    list[i].item_memo,
                                    list[i].addfood_flag,
                                    list[i].sheet_no
                                    );
                        }
                    }
                }));

                PageNumberShow();
            }
        }
        /// <summary>
        /// 预警点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lbxWarnColor_Click(object sender, EventArgs e)
        {
            // The hidden legend labels repeat the warn button's behaviour; each label and its text
            // share this handler.
            RefreshData(0);
            if (posHcflowList != null && posHcflowList.Count > 0)
            {
                Operchar = 'W';
                m_ListposHcflow = posHcflowList.FindAll(x => x.Min >= iWarnMinute && x.Min < iTimeOutMinute);
                BindposHcflow(0, m_ListposHcflow);
                ChangeDgvRowColor();
            }
        }
        /// <summary>
        /// 超时点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lbxTimeOutColor_Click(object sender, EventArgs e)
        {
            // The hidden timeout legend labels repeat btnTimeOut_Click.
            RefreshData(0);
            if (posHcflowList != null && posHcflowList.Count > 0)
            {
                Operchar = 'T';
                m_ListposHcflow = posHcflowList.FindAll(x => x.Min >= iTimeOutMinute);
                BindposHcflow(0, m_ListposHcflow);
                ChangeDgvRowColor();
            }
        }
        /// <summary>
        /// 加菜点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lbxAddFoodColor_Click(object sender, EventArgs e)
        {
            // The hidden add-food legend labels repeat btnAddFood_Click.
            RefreshData(0);
            if (posHcflowList != null && posHcflowList.Count > 0)
            {
                Operchar = 'A';
                m_ListposHcflow = posHcflowList.FindAll(x => x.addfood_flag == "1");
                BindposHcflow(0, m_ListposHcflow);
                ChangeDgvRowColor();
            }
        }
        #endregion 按钮点击事件
        #region 定时器闪烁事件
        /// <summary>
        /// 定时器事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void timer1_Tick(object sender, EventArgs e)
        {
            // With the designer's 1000 ms interval, btnTimeOut switches between Flash and Normal
            // each second while any record in the full list is at or over the timeout and the
            // timeout filter is not active; otherwise it rests at Normal.
            if (posHcflowList != null && posHcflowList.Count > 0)
            {
                if (Operchar != 'T'
                    && posHcflowList.Exists(x => x.Min >= iTimeOutMinute))
                {
                    if (btnTimeOut.BtnStyle == ControlEx.ButtonEx.ButtonStyle.Flash)
                    {
                        btnTimeOut.BtnStyle = ControlEx.ButtonEx.ButtonStyle.Normal;
                    }
                    else
                    {
                        btnTimeOut.BtnStyle = ControlEx.ButtonEx.ButtonStyle.Flash;
                    }
                }
                else
                {
                    btnTimeOut.BtnStyle = ControlEx.ButtonEx.ButtonStyle.Normal;
                }
            }
            else
            {
                btnTimeOut.BtnStyle = ControlEx.ButtonEx.ButtonStyle.Normal;
            }
            // The button is repainted every tick so the style change shows at once.
            btnTimeOut.Refresh();
        }
        #endregion
        #endregion
    }
}
