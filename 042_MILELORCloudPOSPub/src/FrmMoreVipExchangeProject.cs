/*
 * Shows a dialog of recharge plan tiles built from the list passed to the constructor, and returns
 * the chosen plan through CurrProject with DialogResult.OK. When the form is first shown,
 * CreateStyle sizes a grid to the panel, adds one hidden VipExchangeItem per grid cell and sets
 * PageSize to the cell count. LoadData then binds the first PageSize plans to those tiles and
 * shows them. A click stores a tile's plan, a double click also closes with OK, and the confirm
 * button or F10 closes with OK only once a plan is set. Left and Right move the selection between
 * visible tiles.
 */
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.Pub.Common;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace MILELOR.Cloud.POS.Pub {
    public partial class FrmMoreVipExchangeProject : FrmBaseNew {
        /// <summary>
        /// 当前方案
        /// </summary>
        public vip_fullgiveResult CurrProject { get; set; }


        /// <summary>
        /// 优惠方案列表
        /// </summary>
        List<vip_fullgiveResult> FullgiveResults = new List<vip_fullgiveResult>();

        /// <summary>
        /// 第一页
        /// </summary>
        int PageIndex = 1;
        /// <summary>
        /// 显示项目数
        /// </summary>
        int PageSize = 20;
        #region 初始化菜单项目

        public FrmMoreVipExchangeProject(List<vip_fullgiveResult> fullgiveResults) {
            InitializeComponent();
            // The list is kept as given; a null or empty list only means the Shown handler builds
            // no tiles.
            this.FullgiveResults = fullgiveResults;
            // The panel gets the same key handler as the form, so arrow keys, F10 and Esc also
            // work while focus is inside the tile area.
            this.pnlIDetail.KeyDown += new KeyEventHandler(FrmMoreVipExchangeProject_KeyDown);
        }
        #endregion
        #region 项目处理

        // 窗体显示
        private void FrmMoreVipExchangeProject_Shown(object sender, EventArgs e) {
            try {
                // For a null or empty list the ?. comparison is false and the panel stays empty,
                // so confirm keeps asking for a plan unless the caller preset CurrProject.
                if (FullgiveResults?.Count > 0) {
                    // CreateStyle must run first because it creates the tiles and sets PageSize,
                    // which LoadData uses to slice the list.
                    CreateStyle();
                    LoadData();
                }
            }
            catch (Exception ex) {
                // Failures are logged and the form stays open.
                Log.WriteLog(this.GetType(), ex);
            }
        }

        #endregion
        #region 加载玩法
        /// <summary>
        /// 加载玩法
        /// </summary>
        private void LoadData(int pageIndex = 1) {
            try {
                // 清空项目
                ClearData();
                // Page slice: with PageSize 30 and pageIndex 2 this skips 30 and takes up to 30; a
                // Skip past the end gives an empty list and leaves every tile hidden.
                List<vip_fullgiveResult> fullgiveResults = FullgiveResults.Skip((pageIndex - 1) * PageSize).Take(PageSize).ToList();
                var j = 0;
                var count = fullgiveResults.Count;
                // Tiles are visited in panel child order, the order AddPro added them, so plans
                // fill the grid left to right, row by row.
                foreach (var vipExchangeItem in this.pnlIDetail.Controls.OfType<VipExchangeItem>()) {
                    /*给玩法项目赋值*/
                    if (j <= count - 1) {
                        vipExchangeItem.Visible = true;
                        vipExchangeItem.FullgiveResult = fullgiveResults[j];
                        // ClearData removed each tile's handlers, so subscribing here leaves
                        // exactly one Click and one double click handler per filled tile, even
                        // across repeated loads.
                        vipExchangeItem.Click += vipExchangeItem_Click;
                        vipExchangeItem.MouseDoubleClick += vipExchangeItem_MouseDoubleClick;
                        if (j == 0) {
                            // The first tile of the page takes focus so keyboard navigation starts
                            // there.
                            vipExchangeItem.Focus();
                        }
                        vipExchangeItem.Update();
                    }
                    else {
                        // The remaining tiles keep the hidden, unbound state set by ClearData.
                        break;
                    }
                    j++;
                }
                this.pnlIDetail.Update();
            }
            catch (Exception ex) {
                Log.WriteLog(this.GetType(), ex);
            }
        }
        #endregion
        #region 清空数据
        /// <summary>
        /// 清空玩法
        /// </summary>
        void ClearData() {
            try {
                foreach (var vipExchangeItem in this.pnlIDetail.Controls.OfType<VipExchangeItem>()) {
                    // Every tile, used or not, is reset so a shorter page leaves no stale plan
                    // behind.
                    vipExchangeItem.FullgiveResult = null;
                    vipExchangeItem.Visible = false;
                    vipExchangeItem.Click -= vipExchangeItem_Click;
                    vipExchangeItem.MouseDoubleClick -= vipExchangeItem_MouseDoubleClick;
                    vipExchangeItem.Update();
                }
                this.pnlIDetail.Update();
            }
            catch (Exception ex) {
                // Failures reach the caller; LoadData catches and logs them.
                throw ex;
            }

        }
        #endregion
        #region Vip充值商品项目单击事件
        /// <summary>
        /// Vip充值商品项目单击事件。</summary>
        /// <param name="sender">"输入参数:按钮单击"。</param>
        /// <param name="e">"输入参数:按钮参数。"。</param>
        void vipExchangeItem_Click(object sender, System.EventArgs e) {
            var ctrl = sender as VipExchangeItem;
            if (ctrl != null) {
                // A click only records the plan; the dialog stays open until confirm, F10 or a
                // double click.
                CurrProject = ctrl.FullgiveResult;
            }
        }
        #endregion  
        #region Vip充值商品项目双击事件
        /// <summary>
        /// Vip充值商品项目双击事件
        /// </summary>
        /// <param name="sender">"输入参数:按钮单击"。</param>
        /// <param name="e">"输入参数:按钮参数。"。</param>
        void vipExchangeItem_MouseDoubleClick(object sender, System.Windows.Forms.MouseEventArgs e) {
            var ctrl = sender as VipExchangeItem;
            if (ctrl != null) {
                CurrProject = ctrl.FullgiveResult;
                // Double click acts as select plus confirm, so it sets OK without the null check
                // that btnOper_Click makes.
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }
        #endregion
        #region 动态创建商品按钮

        /// <summary>
        /// 动态创建玩法
        /// </summary>
        void CreateStyle() {
            try {
                int itemGap = 5;
                int iCol = 4;
                int pointGap = 5;

                // The panel is split into five slots with 5-pixel gaps: for the designer width of
                // 796, (796 - 5) / 5 - 5 = 153.
                int ctrlWidth = (this.pnlIDetail.Width - pointGap) / itemGap - pointGap;

                // iCol is passed by ref and comes back holding the row count from GetItemHeight,
                // not a column count.
                int ctrlHeigth = GetItemHeight(this.pnlIDetail, pointGap, ctrlWidth, ref iCol);

                //获取每个项目的坐标
                List<PointEx> points = GetCtrlPoint(this.pnlIDetail, ctrlWidth, ctrlHeigth, iCol, itemGap, pointGap);

                // By position, GetCtrlPoint gets the row count as iRow, itemGap (5) as its column
                // count and pointGap as its gap, so the grid is five wide; for a 796 by 487 panel
                // this gives 6 × 5 = 30 cells, and a page holds exactly that many plans.
                PageSize = points.Count;

                foreach (var point in points) {
                    // Tiles start empty and hidden; LoadData binds plans and shows them later.
                    var fullgive = new VipExchangeItem(null, false);
                    fullgive.Location = new Point(point.x, point.y);
                    fullgive.Width = ctrlWidth;
                    fullgive.Height = ctrlHeigth;
                    fullgive.Visible = false;
                    fullgive.Click += vipExchangeItem_Click;
                    fullgive.MouseDoubleClick += vipExchangeItem_MouseDoubleClick;
                    fullgive.Update();
                    AddPro(fullgive);
                }
            }
            catch (Exception ex) {
                throw ex;
            }
        }

        /// <summary>
        /// 计算项目高度
        /// </summary>
        /// <param name="pnlItemDetail"></param>
        /// <param name="ItemWeigth"></param>
        /// <returns></returns>
        public int GetItemHeight(Panel pnlItemDetail, int itemGap, int ItemWeigth, ref int iRow) {
            /*根据项目计算行数，并平分Y轴*/
            int ctrlHeight = Utils.ToIntEx(ItemWeigth * 0.48);
            try {
                // Rows are how many tiles of the base height plus gap fit: width 153 gives about
                // 73, and 487 / 78 = 6 rows.
                iRow = pnlItemDetail.Height / (ctrlHeight + itemGap);
                int h = iRow * (ctrlHeight + itemGap);
                if (pnlItemDetail.Height - h == 0) {
                    return ctrlHeight;
                }
                //补小数
                else if (pnlItemDetail.Height - h > 0) {
                    // Leftover height is shared across rows by integer division: 487 - 6 × 78 =
                    // 19, and 19 / 6 = 3, so the height becomes 76. When no row fits, iRow is 0,
                    // this division throws, and the base height is returned.
                    ctrlHeight = ctrlHeight + (pnlItemDetail.Height - h) / iRow;
                }
                return ctrlHeight;
            }
            catch (Exception) {
            }
            return ctrlHeight;
        }

        /// <summary>
        /// 根据容器坐标，控件宽、高、行列及间隔计算排列坐标并返回
        /// </summary>
        /// <param name="pnlItemDetail">容器(这里是Panel)</param>
        /// <param name="ctrlWidth">控件宽度</param>
        /// <param name="ctrlHeight">控件高度</param>
        /// <param name="iRow">行数</param>
        /// <param name="iCol">列数</param>
        /// <param name="itemGap">控件四周的间隔</param>
        /// <returns></returns>
        public List<PointEx> GetCtrlPoint(Panel pnlItemDetail, int ctrlWidth, int ctrlHeight, int iRow, int iCol, int itemGap = 5) {
            List<PointEx> points = new List<PointEx>();
            //x,y即为排列每排第一列的坐标(容器相对坐标)
            int x = 0;
            int y = 0;

            try {
                PointEx point;
                for (int i = 1; i <= iRow; i++) {
                    for (int j = 1; j <= iCol; j++) {
                        // The point is built before x advances, so x then holds this tile's right
                        // edge plus one gap. A tile whose edge plus gap passes the panel width
                        // ends the row; with width 153, the fifth tile reaches 790 and still fits
                        // in 796.
                        point = new PointEx(itemGap + x, itemGap + y, false);
                        x += ctrlWidth + itemGap;
                        //如果超出容器范围，放不下了，就终止该行的排列
                        if (x > pnlItemDetail.Width) break;
                        points.Add(point);
                    }
                    //换下一行
                    x = 0;
                    // Before the next row starts, the loop stops if that row's bottom, counted
                    // without its top gap, would pass the panel height.
                    y += ctrlHeight + itemGap;
                    //放不下了，终止
                    if (y + ctrlHeight > pnlItemDetail.Height) break;
                }
            }
            catch (Exception ex) {
                // Points gathered before a failure are still returned.
                Log.WriteLog(this.GetType(), ex);
            }
            return points;
        }

        /// <summary>
        /// 项目添加到Panel容器中
        /// </summary>
        /// <param name="item"></param>
        void AddPro(VipExchangeItem item) {
            // Controls must be added on the thread that owns the panel; Invoke runs the add there
            // and waits for it.
            if (this.pnlIDetail.InvokeRequired) {
                // 当一个控件的InvokeRequired属性值为真时，说明有一个创建它以外的线程想访问它 
                this.pnlIDetail.Invoke(new System.Threading.ThreadStart(() => {
                    this.pnlIDetail.Controls.Add(item);
                }));
            }
            else {
                // 这是pnlIDetail控件的线程安全的调用方式 
                this.pnlIDetail.Controls.Add(item);
            }
        }
        #endregion

        #region  事件处理
        /// <summary>
        /// 取消
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e) {
            // Close without setting DialogResult, so the caller does not see OK.
            this.Close();
        }
        /// <summary>
        /// 确定按钮事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOper_Click(object sender, EventArgs e) {
            // CurrProject is public, so a plan preset by the caller lets confirm succeed without a
            // tile click.
            if (CurrProject == null) {
                MessageBoxEx.Show("请先选择充值方案");
            }
            else {
                this.DialogResult = System.Windows.Forms.DialogResult.OK;
                this.Close();
            }
        }

        #endregion

        #region  按键控制
        /// <summary>
        /// 处理充值方案项目键盘消息
        /// </summary>
        /// <param name="sender">输入</param>
        /// <param name="e">输入</param>
        private void FrmMoreVipExchangeProject_KeyDown(object sender, KeyEventArgs e) {
            //处理按键消息
            if (e.KeyCode == Keys.F10) {
                // F10 goes through the same plan check as the confirm button.
                this.btnOper_Click(sender, e);
            }
            else if (e.KeyCode == Keys.Escape) {
                this.Close();
            }
            else if (e.KeyCode == Keys.Left) {
                // The list keeps panel order, so an index here matches a tile's place in the grid.
                var list = pnlIDetail.Controls.OfType<VipExchangeItem>().ToList();
                if (list.Count > 0) {
                    int j = 0;
                    // 当前选中顶
                    foreach (var item in list) {
                        // j stops at the first visible, checked tile; when none is checked, j
                        // equals the tile count, so Left then goes to the last tile, but only if
                        // it is visible.
                        if (item.Visible && item.Checked) {
                            break;
                        }
                        j++;
                    }
                    // At the first tile Left does nothing. Only a visible tile is selected.
                    if (j > 0) {
                        // 下个选中顶
                        var start = j - 1;
                        // j is reused as a running index to find the tile just before the selected
                        // one.
                        j = 0;
                        foreach (var item in list) {
                            if ((start) == j) {
                                if (item.Visible) {
                                    item.OnSelect();
                                }
                            }
                            j++;
                        }
                    }
                }
            }
            else if (e.KeyCode == Keys.Right) {
                var list = pnlIDetail.Controls.OfType<VipExchangeItem>().ToList();
                if (list.Count > 0) {
                    int j = 0;
                    // 当前选中顶
                    foreach (var item in list) {
                        if (item.Visible && item.Checked) {
                            break;
                        }
                        j++;
                    }
                    // The panel holds only tiles added by AddPro, so this bound is the tile count;
                    // both the last tile and having no checked tile leave Right with nothing to
                    // do.
                    if (j < pnlIDetail.Controls.Count - 1) {
                        // 下个选中顶
                        var start = j + 1;
                        j = 0;
                        foreach (var item in list) {
                            if ((start) == j) {
                                // Tiles fill in order, so a hidden neighbour means the selection
                                // is already the last filled tile, and Right stops there.
                                if (item.Visible) {
                                    item.OnSelect();
                                }
                                break;
                            }
                            j++;
                        }
                    }
                }
            }
        }

        #endregion
    }
}
