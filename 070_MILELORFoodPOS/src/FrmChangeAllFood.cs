/*
 * Lets the user pick a replacement dish from a touch grid and hands it back through the
 * GetChangeItem event. The Load handler sizes the class rows and the dish grid from the panel
 * sizes, caches every sellable dish in LstAll, then binds the big-class row, the sub classes of
 * its first class and that class's dishes. Class rows are queried one page at a time through the
 * business layer or PosProxy, while dishes are filtered in memory from LstAll into Lst and paged
 * by pageSize. Clicking a tile sets CheckedFood; OK stamps ids and flags on it, raises
 * GetChangeItem and closes the form.
 */
using MILELOR.Food.ControlEx;
using MILELOR.Food.Model;
using MILELOR.Food.POS.BLL;
using MILELOR.SrvProxy;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace MILELOR.Food.POS
{
    public partial class FrmChangeAllFood : MILELOR.Food.POS.Base.FormBase
    {
        public FrmChangeAllFood()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Supplies the hidden-class list that Loading reads once into resultHideen.
        /// </summary>
        BizCls bizCls = new BizCls();
        /// <summary>
        /// Number of big-class pages, recomputed by BindBigItemCls from the query total;
        /// btnBigClsNext_Click stops at this value.
        /// </summary>
        int bigClsPageSize { get; set; }
        /// <summary>
        /// Number of sub-class pages for the current big class, set by BindItemCls and used as the
        /// limit in btnClsNext_Click.
        /// </summary>
        int ItemClsPageSize { get; set; }

        /// <summary>
        /// 客户类别
        /// </summary>
        private string vipType = string.Empty;
        /// <summary>
        /// Copied from param in Loading and passed unchanged to GetChangeItem when OK is pressed.
        /// </summary>
        private string dr_type = string.Empty;
        /// <summary>
        /// 当前类索引
        /// </summary>
        private int clsPageIndex { get; set; } = 1;

        /// <summary>
        /// 1-based page of the big-class row; the Pre and Next handlers keep it between 1 and
        /// bigClsPageSize.
        /// </summary>
        private int bigClsPageIndex = 1;
        /// <summary>
        /// Page count of the dish grid, ceil(Lst.Count / pageSize) from the last BindItemInfo call;
        /// zero when no dish matches.
        /// </summary>
        private int pageCount = 1;
        /// <summary>
        /// Class buttons per row page. The default of 6 is replaced in the Load handler by the
        /// number of 80-pixel button slots that fit in the row.
        /// </summary>
        private int iclsPageSize = 6;
        /// <summary>
        /// Selected big class number; BindBigItemCls writes it through its ref parameter with the
        /// first class on the page, and BtnBigCls_Click overwrites it with the clicked one.
        /// </summary>
        string bigClsNo = string.Empty;
        /// <summary>
        /// Selected sub class; empty means dishes are shown for the whole big class, which
        /// BindCurrentPage checks to pick the number to filter by.
        /// </summary>
        string clsNo { get; set; }
        /// <summary>
        /// Classes to hide from both rows: entries whose parent_no is "0" are removed from the
        /// big-class row, all others from the sub-class row.
        /// </summary>
        private List<bi_clsParam> resultHideen = new List<bi_clsParam>();
        bi_deskroom_typeParam prcType = null;
        /// <summary>
        /// Holds the tile most recently created by BindItemInfo; each new tile replaces it.
        /// </summary>
        UserItemFood userItem = null;
        /// <summary>
        /// Grid positions from BizItemDetail.GetCtrlPoint, indexed by isort when tiles are placed.
        /// </summary>
        List<PointEx> pointExs = new List<PointEx>();
        /// <summary>
        /// Must be set by the caller before the form loads: the Load handler reads ItemId from it,
        /// and BindItemInfo and btnOK_Click read ChildId and the backup prices.
        /// </summary>
        public ChangeParam param = null;
        /// <summary>
        /// 当前选中的菜
        /// </summary>
        UserItemFood CheckedFood = null;

        /// <summary>
        /// Closes without raising GetChangeItem, so the caller receives no replacement.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        /// <summary>
        /// 窗体加载
        /// </summary>
        private void FrmChangeAllFood_Load(object sender, EventArgs e)
        {
            // masterid is stamped as main_id on the chosen dish in btnOK_Click.
            masterid = param.ItemId;
            int iWidth = pnlBigClsDetail.Width - pnlPageLeft1.Width - pnlPageRight1.Width;
            // With the designer sizes, 1020 - 85 - 85 = 850 pixels lie between the paging buttons,
            // and 850 / 80 = 10 class buttons fit, each 75 wide plus a 5-pixel gap.
            iclsPageSize = iWidth / 80;       
            // FormatGrid must run first because it sets pageSize and the tile positions that
            // BindItemInfo uses, and LoadFood must fill LstAll before Loading binds the first
            // class's dishes.
            FormatGrid();
            LoadFood();
            Loading();
        }
        /// <summary>
        /// 格式化
        /// </summary>
        private void FormatGrid()
        {
            // Asks BizItemDetail how many rows and columns of tiles fit in the dish panel;
            // pageSize is their product, e.g. 5 rows by 6 columns gives 30 tiles per page.
            bizItemDetail.GetItemAddNum(this.pnlItemInfo, out iRow, out iCols);
            pointExs = bizItemDetail.GetCtrlPoint(iRow, iCols);
            pageSize = iRow * iCols;
            // Fewer items than one row gives a single 80-pixel row plus the gap; otherwise every
            // started row counts, e.g. 13 items in 6 columns is 13 / 6 = 2 plus 1 for the
            // remainder, so 3 * (60 + itemGap) + 20.
            if (Lst.Count < iCols)
            {
                height = 80 + bizItemDetail.itemGap;
            }
            else
            {
                if (Lst.Count % iCols == 0)
                {
                    height = (Lst.Count / iCols) * (60 + bizItemDetail.itemGap) + 20;
                }
                else height = ((Lst.Count / iCols) + 1) * (60 + bizItemDetail.itemGap) + 20;
            }
        }
        /// <summary>
        /// 窗体完成后的事件
        /// </summary>
        private void FrmChangeAllFood_Shown(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// 加载
        /// </summary>
        private void Loading()
        {
            try
            {
                // vipType and dr_type are only forwarded to GetChangeItem.
                vipType = param.vipType;
                dr_type = param.dr_type;

                // Read once here and reused by every later class rebind and page change.
                resultHideen = bizCls.GetHiddenItemCls();
                //绑定大类
                BindBigItemCls(bigClsPageIndex, iclsPageSize, ref bigClsNo, resultHideen);
                //绑定类
                if (!string.IsNullOrWhiteSpace(bigClsNo))
                {
                    // Skipped when the big-class query returned no classes, which leaves bigClsNo
                    // empty.
                    BindItemCls(clsPageIndex, iclsPageSize, bigClsNo, resultHideen);
                }
                //绑定菜
                if (!string.IsNullOrWhiteSpace(bigClsNo))
                {
                    // Shows page 1 of the first big class; BindItemInfo's prefix match makes it
                    // include dishes filed under that class's sub classes when none sit directly
                    // in it.
                    BindItemInfo(this.bigClsNo, string.Empty, 1, GetCls_falg(), false,null);
                }
            }
            catch (Exception ex)
            {
                // Errors are only logged, so the form stays open with whatever rows were bound
                // before the failure.
                MILELOR.Utility.Log.WriteLog(this.GetType(), ex);
            }
        }
        private void Clear(PanelEx panel)
        {
            try
            {
                // Control changes are marshalled onto the thread that owns the panel; Invoke
                // blocks until the clearing is done.
                if (panel.InvokeRequired)
                {
                    panel.Invoke(new ThreadStart(() =>
                    {
                        ClearControls(panel);
                    }));
                }
                else
                {
                    ClearControls(panel);
                }
            }
            catch (Exception ex)
            {
                MILELOR.Utility.Log.WriteLog(this.GetType(), ex);
            }
        }
        private void ClearControls(PanelEx panel)
        {
            // Copied first so the controls can still be disposed after Clear empties the
            // collection.
            Control[] removed = panel.Controls.Cast<Control>().ToArray();
            panel.Controls.Clear();
            foreach (Control control in removed)
            {
                // Class buttons get a new Font each time they are built, so the font is read
                // before the button is disposed and then released as well; dish tiles are not
                // BtnState and their fonts are left alone.
                Font font = control is BtnState ? control.Font : null;
                control.Dispose();
                font?.Dispose();
            }
        }
        private void Add(PanelEx panel, BtnState button)
        {
            // Same marshalling as Clear, so buttons are added on the thread that owns the panel.
            if (panel.InvokeRequired)
                panel.Invoke(new ThreadStart(() =>
                {
                    panel.Controls.Add(button);
                }));
            else
                panel.Controls.Add(button);
        }
        /// <summary>
        /// 绑定大类
        /// </summary>
        private void BindBigItemCls(int pageIndex, int pageSize, ref string selClsNo, List<bi_clsParam> resultHideen = null)
        {
            bi_clsParam condition = new bi_clsParam();
            // With a POS menu configured, classes are read from that menu; otherwise the plain
            // dish-class list is used.
            if (!string.IsNullOrEmpty(SysParam.NewPosMenu))
            {
                condition.bizType = BizType.DishPosMenuCls;
                condition.pos_menu = SysParam.NewPosMenu;
            }
            else
            {
                condition.bizType = BizType.DishCls;
            }
            int defaultTakeCount = pageSize;
            // parent_no "0" selects top-level classes.
            condition.parent_no = "0";
            condition.iPageIndex = pageIndex;
            condition.iPageSize = defaultTakeCount;
            condition.softid = SysParam.softId;
            condition.branch_no = SysParam.BranchNo;
            //修改获取条件
            condition.output_flag = "1";
            //条件过滤
            int left = 0;
            // Only the first button built on a page starts checked and becomes the selected big
            // class.
            bool isSelected = true;
            try
            {
                // The row is emptied before querying, so a null result leaves it blank.
                Clear(pnlBigCls);
                PageQueryResult<bi_clsParam> result = null;
                // Cloud mode calls the business layer directly; otherwise the query goes through
                // PosProxy.
                if (SysParam.IsCloudModel)
                {
                    if (!string.IsNullOrEmpty(SysParam.NewPosMenu))
                    {
                        result = new MILELOR.Food.BLL.BizItemCls().GetPosMenuLst(condition);
                    }
                    else
                    {
                        result = new MILELOR.Food.BLL.BizItemCls().GetPageLst(condition);
                    }
                }
                else
                {
                    result = PosProxy.WebRequestQuery<bi_clsParam>(pubQueryModel.ItemCls, condition);
                }
                // Returning here keeps bigClsNo and bigClsPageSize from the previous call.
                if (result.LstResult == null) return;
                if (!LocalConfig.ShowDefaultCls)
                {
                    // Drops the default class by its name unless LocalConfig.ShowDefaultCls is
                    // set.
                    result.LstResult = result.LstResult?.FindAll(x => x.cls_name != "预置类");
                }
                if (resultHideen?.Count > 0 && result.LstResult != null)
                {
                    foreach (var itemcls in resultHideen.Where(p => p.parent_no == "0"))
                    {
                        // FirstOrDefault yields null when the hidden class is not in the list;
                        // List.Remove then finds nothing and the list is unchanged.
                        result.LstResult.Remove(result.LstResult.Where(p => p.cls_no == itemcls.cls_no).FirstOrDefault());
                    }
                }
                //分页处理
                result.LstResult = result.LstResult.Skip((pageIndex - 1) * defaultTakeCount).Take(defaultTakeCount).ToList();

                // The page was cut locally after filtering: page 2 with 10 per page keeps entries
                // 10 to 19 of the filtered list.
                foreach (var item in result.LstResult)
                {
                    condition.bizType = BizType.DishItem;
                    condition.cls_no = item.cls_no;
                    BtnState button = new BtnState();
                    button.ButtonText = item.cls_name;
                    button.Tag = item.cls_no;
                    button.BorderType = DockStyle.None;
                    button.Grp = 0;
                    button.Font = new Font("微软雅黑", 10.5F);
                    button.BorderColor = Color.FromArgb(255, 255, 255);
                    button.ButtonLostColor = button.BackColor = Color.FromArgb(248, 123, 54);
                    button.ForeColor = Color.White;
                    button.ButtonGotColor = Color.FromArgb(252, 155, 101);
                    button.Height = pnlBigCls.Height - 10;
                    button.Location = new Point(left, 5);
                    button.Width = 75;
                    // Buttons are laid out left to right in 80-pixel steps: x = 0, 80, 160 and so
                    // on.
                    left = left + button.Width + 5;
                    if (isSelected)
                    {
                        button.Checked = true;
                        // Writes the caller's variable through ref; when the page has no classes
                        // it keeps its old value.
                        selClsNo = item.cls_no;
                    }

                    button.Click += new EventHandler(BtnBigCls_Click);
                    Add(pnlBigCls, button);
                    isSelected = false;
                }
                // Ceiling division of result.iPageSize by the page size gives the page count, e.g.
                // 23 / 10 leaves 3, so 2 + 1 = 3 pages.
                if (result.iPageSize % defaultTakeCount == 0)
                    bigClsPageSize = result.iPageSize / defaultTakeCount;
                else
                    bigClsPageSize = result.iPageSize / defaultTakeCount + 1;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmChangeAllFood), ex);
            }
        }
        /// <summary>
        /// 上一页
        /// </summary>
        private void btnBigClsPre_Click(object sender, EventArgs e)
        {
            bigClsPageIndex -= 1;
            // From page 1 the index drops to 0 and is put back to 1 with no rebind, so the row is
            // not reloaded.
            if (bigClsPageIndex <= 0)
            {
                bigClsPageIndex = 1;
            }
            else
            {
                this.BindBigItemCls(bigClsPageIndex, this.iclsPageSize, ref bigClsNo, resultHideen);
                RebindAfterBigClsPage();
            }
        }

        private void btnBigClsNext_Click(object sender, EventArgs e)
        {
            bigClsPageIndex += 1;
            // Past the last page the increment is undone and nothing is rebound.
            if (bigClsPageIndex > bigClsPageSize)
            {
                bigClsPageIndex -= 1;
            }
            else
            {
                this.BindBigItemCls(bigClsPageIndex, this.iclsPageSize, ref bigClsNo, resultHideen);
                RebindAfterBigClsPage();
            }
        }

        /// <summary>
        /// After the big-class row changes page, bigClsNo already holds the first class of the new
        /// page, so sub-class paging, the sub-class selection and the dish page all restart for it.
        /// </summary>
        private void RebindAfterBigClsPage()
        {
            clsPageIndex = 1;
            clsNo = "";
            pageIndex = 1;
            this.BindItemCls(clsPageIndex, this.iclsPageSize, bigClsNo, resultHideen);
            this.BindItemInfo(this.bigClsNo, string.Empty, 1, GetCls_falg(), false, prcType);
        }

        private void BtnBigCls_Click(object sender, EventArgs e)
        {
            clsPageIndex = 1;
            pageIndex = 1;
            // The class number is read from the button Tag set in BindBigItemCls.
            bigClsNo = ((BtnState)sender).Tag.ToStringEx();
            clsNo = "";
            this.BindItemCls(clsPageIndex, this.iclsPageSize, bigClsNo, resultHideen);
            // Uses the clicked button's cls_flag directly rather than GetCls_falg, which reads
            // whichever button is checked.
            this.BindItemInfo(this.bigClsNo, string.Empty, 1, ((BtnState)sender).cls_flag, false, prcType);
        }
        #region 绑定菜品类
        /// <summary>
        /// 绑定类
        /// </summary>
        /// 
        private void BindItemCls(int pageIndex, int pageSize, string bigClsNo, List<bi_clsParam> resultHideen = null)
        {
            bi_clsParam condition = new bi_clsParam();
            if (!string.IsNullOrEmpty(SysParam.NewPosMenu))
            {
                condition.bizType = BizType.DishPosMenuCls;
                condition.pos_menu = SysParam.NewPosMenu;
            }
            else
            {
                condition.bizType = BizType.DishCls;
            }
            int defaultTakeCount = pageSize;
            // Only children of the given big class are requested.
            condition.parent_no = bigClsNo;
            condition.iPageIndex = pageIndex;
            condition.iPageSize = defaultTakeCount;
            condition.softid = SysParam.softId;
            condition.output_flag = "1";
            condition.branch_no = SysParam.BranchNo;
            //条件过滤
            int left = 0;
            try
            {
                Clear(pnlCls);
                PageQueryResult<bi_clsParam> result = null;
                if (SysParam.IsCloudModel)
                {
                    if (!string.IsNullOrEmpty(SysParam.NewPosMenu))
                    {
                        result = new MILELOR.Food.BLL.BizItemCls().GetPosMenuLst(condition);
                    }
                    else
                    {
                        result = new MILELOR.Food.BLL.BizItemCls().GetPageLst(condition);
                    }
                }
                else
                {
                    result = PosProxy.WebRequestQuery<bi_clsParam>(pubQueryModel.ItemCls, condition);
                }
                if (result.LstResult == null) return;
                // Removes hidden entries whose parent is not "0", the complement of the big-class
                // filter.
                if (resultHideen?.Count > 0)
                {
                    foreach (var itemcls in resultHideen.Where(p => p.parent_no != "0"))
                    {
                        result.LstResult.Remove(result.LstResult.Where(p => p.cls_no == itemcls.cls_no).FirstOrDefault());
                    }
                }
                #region 自定义条件编写
                //分页处理
                result.LstResult = result.LstResult.Skip((pageIndex - 1) * defaultTakeCount).Take(defaultTakeCount).ToList();
                #endregion
                // Sub-class buttons use the same 80-pixel layout, but none starts checked, so no
                // sub class is selected until one is clicked.
                foreach (var item in result.LstResult)
                {
                    BtnState button = new BtnState();
                    button.ButtonText = item.cls_name;
                    button.Tag = item.cls_no;
                    button.BorderType = DockStyle.None;
                    button.Grp = 0;
                    button.Font = new Font("微软雅黑", 10.5F);
                    button.BorderColor = Color.FromArgb(255, 255, 255);
                    button.ButtonLostColor = button.BackColor = Color.FromArgb(236, 162, 81);
                    button.ForeColor = Color.White;
                    button.ButtonGotColor = Color.FromArgb(246, 188, 121);
                    button.Height = pnlCls.Height - 10;
                    button.Location = new Point(left, 5);
                    button.Width = 75;
                    left = left + button.Width + 5;
                    button.Click += new EventHandler(BtnCls_Click);
                    Add(pnlCls, button);
                }
                // Same ceiling division as the big-class row, stored in ItemClsPageSize for
                // btnClsNext_Click.
                if (result.iPageSize % defaultTakeCount == 0)
                    ItemClsPageSize = result.iPageSize / defaultTakeCount;
                else
                {
                    ItemClsPageSize = result.iPageSize / defaultTakeCount + 1;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmChangeAllFood), ex);
            }
        }

        private void BtnCls_Click(object sender, EventArgs e)
        {
            // Dishes of the clicked sub class replace the grid at page 1; bigClsNo is left as is,
            // so the sub-class row still belongs to it.
            clsNo = ((BtnState)sender).Tag.ToStringEx();
            pageIndex = 1;
            this.BindItemInfo(this.clsNo, string.Empty, 1, GetCls_falg(), false,prcType);
        }
        /// <summary>
        /// 取cls_flag
        /// </summary>
        /// <returns></returns>
        public string GetCls_falg()
        {
            string cls_flag = string.Empty;
            // Returns the cls_flag of the first checked class button in the big-class row, or an
            // empty string when none is checked or the row is empty.
            foreach (Control control in this.pnlBigCls.Controls)
            {
                if (control is BtnState)
                {
                    if (((BtnState)control).Checked)
                    {
                        cls_flag = ((BtnState)control).cls_flag;
                        break;
                    }
                }
            }
            return cls_flag;
        }
        private void btnClsPre_Click(object sender, EventArgs e)
        {
            this.clsPageIndex -= 1;
            // From page 1 the index is restored to 1 and the sub-class row is not reloaded.
            if (this.clsPageIndex <= 0)
            {
                clsPageIndex = 1;
            }
            else
                this.BindItemCls(clsPageIndex, this.iclsPageSize, bigClsNo, resultHideen);
        }

        private void btnClsNext_Click(object sender, EventArgs e)
        {
            this.clsPageIndex += 1;
            // Past the last sub-class page the increment is undone and nothing is rebound.
            if (this.clsPageIndex > ItemClsPageSize)
            {
                this.clsPageIndex -= 1;
            }
            else
                this.BindItemCls(clsPageIndex, this.iclsPageSize, bigClsNo, resultHideen);
        }
        #endregion
        #region 绑定菜
        /// <summary>
        /// 绑定菜品信息
        /// </summary>
        /// <param name="clsNo"></param>
        /// <param name="sKey"></param>
        /// <param name="iPageIndex"></param>

        private void BindItemInfo(string clsNo, string sKey, int iPageIndex, string cls_falg, bool isItemNothing,bi_deskroom_typeParam prc_type=null)
        {
            try
            {
                #region 清空菜品列表
                // Old tiles are disposed and Lst is rebuilt on every call, so each page change
                // filters LstAll again.
                Clear(pnlItemInfo);
                #endregion
                Lst.Clear();
                List<bi_itemParam> tmpLst = new List<bi_itemParam>();
                //判断是由于分类还是输入代码、拼音、名称进行查询反馈菜品列表
                sKey = string.IsNullOrEmpty(sKey) ? "" : sKey.Trim();
                // An empty key filters by class; any other key searches all dishes regardless of
                // class.
                if (sKey == "")
                {
                    string pos_menu = string.IsNullOrEmpty(SysParam.NewPosMenu) ? "" : SysParam.NewPosMenu.Trim();
                    if (pos_menu == "")
                    {
                        // Exact class match first; if nothing matches, a prefix match is used, so
                        // class 01 also takes dishes filed under 0101. An empty class number
                        // matches nothing exactly, and StartsWith with an empty string is true for
                        // every string, so all dishes are listed.
                        tmpLst = LstAll.FindAll(p => p.cls_no == clsNo);
                        if(tmpLst.Count<=0)
                        {
                            tmpLst = LstAll.FindAll(p => p.cls_no.StartsWith(clsNo));
                        }
                    }
                    else
                    {
                        // With a POS menu the menu class number is matched instead, with the same
                        // exact-then-prefix fallback.
                        tmpLst = LstAll.FindAll(p => p.menu_cls_no == clsNo);
                        if (tmpLst.Count <= 0)
                        {
                            tmpLst = LstAll.FindAll(p => p.menu_cls_no.StartsWith(clsNo));
                        }
                    }
                }
                else
                {
                    // Name, sub number and barcode are searched case-sensitively with the trimmed
                    // key; the pinyin code is compared with the upper-cased key.
                    tmpLst = LstAll.FindAll(p => p.item_name.Contains(sKey) || p.py_code.Contains(sKey.ToUpper()) || p.item_subno.Contains(sKey) || p.item_barcode.Contains(sKey));
                }
               
                bi_itemParam result = null;
                foreach (var item in tmpLst)
                {
                    result = Utils.CopyValue<bi_itemParam, bi_itemParam>(item);
                    if (result != null)
                    {
                        Lst.Add(result);
                    }
                }                                      
                // Ordered by item_id so page boundaries stay the same between calls.
                Lst = Lst.OrderBy(p => p.item_id).ToList();
                // E.g. 25 dishes with pageSize 12 gives Math.Ceiling(2.08) = 3 pages; no dishes
                // gives 0 and the label reads 0/0.
                pageCount = Convert.ToInt32(Math.Ceiling(Lst.Count / Convert.ToDouble(pageSize)));
                SetPageInfo(iPageIndex, pageCount);
                // The previous selection is dropped because its tile has just been disposed.
                CheckedFood = null;
                isort = 0;
                // Page iPageIndex holds entries from (iPageIndex - 1) * pageSize, at most pageSize
                // of them.
                var resItems=Lst.Skip((iPageIndex-1) * pageSize).Take(pageSize);
                if (resItems != null && resItems.Count() > 0)
                {
                    foreach (var res in resItems)
                    {
                        // Every shown dish carries the ids of the dish being replaced, taken from
                        // param.
                        res.child_id = param.ChildId;
                        res.main_id = param.ItemId;
                        res.sale_prc_bak = res.sale_prc;
                        // The real price is kept in sale_prc_bak before sale_prc is zeroed when
                        // prices are hidden; btnOK_Click picks sale_prc or sale_prc_bak by the
                        // same setting.
                        if (LocalConfig.ShowcsPri==false)
                        {
                            res.sale_prc = 0;
                        }
                        res.showShowSalePriBak = LocalConfig.ShowcsPri;
                        userItem = new UserItemFood(UserItemFood.Style.Name, res);
                        userItem.ShowItemCsPri = LocalConfig.ShowcsPri;
                        userItem.Click += new EventHandler(DoItemDetailClick);
                        userItem.Size = new System.Drawing.Size(bizItemDetail.iItemWeight, bizItemDetail.iItemHeight);
                        // A zero quantity is shown as 1 on the tile.
                        userItem.item_qty = res.item_qty == 0 ? 1 : res.item_qty;
                        userItem.ButtonGotColor = System.Drawing.Color.FromArgb(204, 187, 184);
                        userItem.BorderColor = System.Drawing.Color.Gray;
                        // isort starts at 0 for each page and runs at most to pageSize - 1, taking
                        // the grid slots in order.
                        userItem.Location = new Point(pointExs[isort].x, pointExs[isort].y);
                        Add(userItem);
                        isort++;
                    }
                }
            }
            catch (Exception ex)
            {
                MILELOR.Utility.Log.WriteLog(this.GetType(), ex);
            }
        }
        /// <summary>
        /// Every sellable dish, filled once by LoadFood and read by BindItemInfo.
        /// </summary>
        public List<bi_itemParam> LstAll = new List<bi_itemParam>();
        /// <summary>
        /// Dishes matching the current class or key, sorted by item_id; BindItemInfo rebuilds it
        /// and FormatGrid reads its count.
        /// </summary>
        public List<bi_itemParam> Lst = new List<bi_itemParam>();
        /// <summary>
        /// 获取全部菜品
        /// </summary>
        private void LoadFood()
        {
            try
            {
                // Without a POS menu the whole cached dish list is used, otherwise only dishes of
                // the configured menu.
                string pos_menu = string.IsNullOrEmpty(SysParam.NewPosMenu) ? "" : SysParam.NewPosMenu.Trim();
                if (pos_menu == "")
                {                    
                    // The shared cache is loaded on first use; if it is still empty afterwards,
                    // LstAll stays empty.
                    if (LastingData.AllFood == null || LastingData.AllFood.Count <= 0)
                    {
                        bizLastingData.LoadAllFood();
                    }
                    if (LastingData.AllFood?.Count > 0)
                    {
                        bi_itemParam tmpItem = null;
                        foreach (var item in LastingData.AllFood)
                        {
                            #region 自定义代码编写
                            //当前菜品属于套餐或多单位，过滤
                            if (item.itemcs_flag == "1" || item.many_flag == "1" || item.is_tmpfood == "1")
                                continue;
                            #endregion
                            // Set meals, multi-unit dishes and temporary dishes were skipped
                            // above, so they cannot be picked as a replacement.
                            tmpItem = Utils.CopyValue<bi_itemParam, bi_itemParam>(item);
                            if (tmpItem != null)
                            {
                                // LstAll is appended to, not cleared, so LoadFood runs once per
                                // form, from the Load handler.
                                this.LstAll.Add(tmpItem);
                            }
                        }
                    }
                }
                else
                {                  
                    if (LastingData.AllMenuFood == null || LastingData.AllMenuFood.Count <= 0)
                    {
                        bizLastingData.LoadAllMenuFood();
                    }
                    if (LastingData.AllMenuFood?.Count > 0)
                    {
                        bi_itemParam tmpItem = null;
                        // menu_no is compared with the trimmed menu number.
                        foreach (var item in LastingData.AllMenuFood.FindAll(p => p.menu_no == pos_menu))
                        {
                            #region 自定义代码编写                          
                            //当前菜品属于套餐或多单位，过滤
                            if (item.itemcs_flag == "1" || item.many_flag == "1" || item.is_tmpfood == "1")
                                continue;
                            #endregion
                            tmpItem = Utils.CopyValue<bi_itemParam, bi_itemParam>(item);
                            if (tmpItem != null)
                            {
                                this.LstAll.Add(tmpItem);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MILELOR.Utility.Log.WriteLog(this.GetType(), ex);
            }
        }
        #endregion
        /// <summary>
        /// 搜索编码
        /// </summary>     
        private void txtCode_TextChanged(object sender, EventArgs e)
        {
            string key = txtCode.Text;
            key = string.IsNullOrEmpty(key) ? "" : key.Trim();
            // Each keystroke rebuilds the grid; any text searches from page 1.
            if (key == "")
            {
                // An empty box goes back to bigClsNo at the current dish page, even when a sub
                // class was selected; BindCurrentPage, by contrast, prefers clsNo.
                BindItemInfo(this.bigClsNo, string.Empty, this.pageIndex, GetCls_falg(), false);
            }
            else
            {
                pageIndex = 1;
                BindItemInfo(string.Empty, key, 1, GetCls_falg(), false);
            }
           
       }
        /// <summary>
        /// 获取大品条码菜品
        /// </summary>
        /// <param name="code"></param>
        private void AddBigFood(string code, ref List<bi_itemParam> tmpLst)
        {
            try
            {
                // Takes the first cached dish whose big-unit barcode equals the code exactly and
                // adds a big-unit entry for it to tmpLst.
                bi_itemParam tmpItem = this.LstAll.Find(p => p.big_barcode == code);
                if (tmpItem != null)
                {
                    bi_itemParam resItem = Utils.CopyValue<bi_itemParam, bi_itemParam>(tmpItem);
                    resItem.showShowSalePriBak = LocalConfig.ShowcsPri;
                    resItem.unitType = UnitType.Big;
                    // A positive big-unit price wins; otherwise the unit price is scaled by
                    // unit_factor, e.g. 3.5 times 12 gives 42.
                    if (Utils.ToDecimal(resItem.big_saleprc) > 0)
                    {
                        resItem.sale_prc = Utils.ToDecimal(resItem.big_saleprc);
                    }
                    else
                    {
                        resItem.sale_prc = Utils.ToDecimal(resItem.sale_prc) * Utils.ToDecimal(resItem.unit_factor);
                    }
                    // sale_prc_bak is set only when prices are shown.
                    if (LocalConfig.ShowcsPri)
                    {
                        resItem.sale_prc_bak = resItem.sale_prc;
                    }
                    string maxunit_no = string.IsNullOrEmpty(resItem.maxunit_no) ? "" : resItem.maxunit_no.Trim();
                    if (maxunit_no != "")
                    {
                        // The max unit is appended in brackets, e.g. a maxunit_no of box gives
                        // name(box).
                        resItem.item_name = resItem.item_name + "(" + maxunit_no + ")";
                    }
                    tmpLst.Add(resItem);
                }
            }
            catch (Exception ex)
            {
                MILELOR.Utility.Log.WriteLog(this.GetType(), ex);
            }
        }
        private void Add(UserItemFood userItemFood)
        {
            try
            {
                // Marshals onto the form's UI thread before adding the tile to the dish panel.
                if (this.InvokeRequired)
                {
                    this.Invoke(new ThreadStart(() =>
                    {
                        this.pnlItemInfo.Controls.Add(userItemFood);
                    }));
                }
                else
                {
                    pnlItemInfo.Controls.Add(userItemFood);
                }
            }
            catch (Exception ex)
            {
                MILELOR.Utility.Log.WriteLog(this.GetType(), ex);
            }
        }
        BizLastingData bizLastingData= new BizLastingData();
        BizItemDetail bizItemDetail = new BizItemDetail();
        int pageIndex = 1;
        private void SetPageInfo(int pageIndex, int pageCount)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new ThreadStart(() =>
                {
                    // Shows 0/0 when there are no pages, otherwise current/total, e.g. 2/3.
                    if (pageCount == 0)
                    {
                        lblPageInfo.Text = "0/" + pageCount;
                    }
                    else
                    {
                        lblPageInfo.Text = pageIndex + "/" + pageCount;
                    }
                }));
            }
            else
            {
                if (pageCount == 0)
                {
                    lblPageInfo.Text = "0/" + pageCount;
                }
                else
                    lblPageInfo.Text = pageIndex + "/" + pageCount;
            }
        }
        /// <summary>
        /// 菜品详细之点击
        /// </summary>
        private void DoItemDetailClick(object sender, EventArgs e)
        {
            // Subscribers to ItemDetailChange run before CheckedFood is updated, so during their
            // call it still refers to the previously chosen tile.
            if (ItemDetailChange != null)
            {
                ItemDetailChange(sender, e);
            }
            CheckedFood = (UserItemFood)sender;
        }
        /// <summary>
        /// 换菜
        /// </summary>
        public event Action<bi_itemParam, string, string, decimal, decimal, decimal, decimal> GetChangeItem;
        public event Action<object, EventArgs> ItemDetailChange;
        /// <summary>
        /// 确定
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            if (sender != null)
            {
                UserItemFood item = sender as UserItemFood ?? CheckedFood;
                // The status check runs on the sender when it is a dish tile, otherwise on the
                // selected tile. Any dish whose status is not "01" is refused, and its tile is unchecked.
                if (item!=null&&item.itemInfo?.item_status != "01")
                {
                    MILELOR.Food.ControlEx.MessageBoxEx.Show("【" + item.itemInfo?.item_name + "】已停用或已只销，无法换此菜");

                    item.Checked =false;
                    return;
                }
            }
            if (CheckedFood == null)
            {
                MILELOR.Food.ControlEx.MessageBoxEx.Show("请选择菜品");
                return;
            }
            // res is the tile's own item object, so the ids and flags set below are written onto
            // it before it is handed to GetChangeItem.
            bi_itemParam res = CheckedFood.itemInfo;
            // The quantity comes from the item itself, not from the tile's item_qty, which
            // BindItemInfo shows as 1 when the item's is 0.
            decimal qty = CheckedFood.itemInfo.item_qty;
            decimal salePrice = Utils.ToDecimal(CheckedFood.itemInfo.sale_prc);
            // With prices hidden, sale_prc was zeroed in BindItemInfo, so 0 is sent; with prices
            // shown, sale_prc_bak equals the original sale_prc.
            if (LocalConfig.ShowcsPri)
            {
                salePrice = Utils.ToDecimal(CheckedFood.itemInfo.sale_prc_bak);
            }
            res.child_id = param.ChildId;
            res.main_id = masterid;
            // child_id was just set from param.ChildId, so this branch depends on that id: a
            // non-primary item with ChildId above 0 is marked as set-meal content with add_pri
            // "1".
            if (!CheckedFood.itemInfo.isPrimary && CheckedFood.itemInfo.child_id > 0)
            {
                res.itemcs_flag = "1"; res.add_pri = "1";
            }
            else
            {
                res.itemcs_flag = "0";
            }
            // Raised without a null check, so a caller must subscribe before OK is pressed; it
            // receives the item, vipType, dr_type, quantity, price and the two backup prices from
            // param.
            GetChangeItem(res, vipType, dr_type, qty, salePrice, param.salePriceBak,param.salePriceBak1);           
            this.Close();
        }

        private void butPreviousPage_Click(object sender, EventArgs e)
        {
            if (pageIndex > 1)
                pageIndex--;
            // Page 1 stays on page 1 and is reloaded. This check restores page 1 after
            // ButNextPage_Click has set the index to 0 when there are no pages.
            if (pageIndex <= 0)
                pageIndex = 1;
            BindCurrentPage();

        }
        /// <summary>
        /// Set by FormatGrid from the dish count and the column count.
        /// </summary>
        int height = 0;
        /// <summary>
        /// Next free grid slot while BindItemInfo lays out a page.
        /// </summary>
        int isort = 0;
        int iRow = 0;
        int iCols = 0;
        /// <summary>
        /// -1 until the Load handler copies param.ItemId.
        /// </summary>
        int masterid = -1;
        private void ButNextPage_Click(object sender, EventArgs e)
        {
            pageIndex++;
            // With pageCount 0 the index is clamped to 0, which butPreviousPage_Click later puts
            // back to 1.
            if (pageIndex > pageCount)
            {
                pageIndex = pageCount;
                MessageBoxEx.Show("当前已经是最大页！");
            }
            else
                BindCurrentPage();
        }
        /// <summary>
        /// Rebinds the current dish page from the same source BindItemInfo last used: the search
        /// key if the box has text, else the selected sub class, else the big class.
        /// </summary>
        private void BindCurrentPage()
        {
            string key = string.IsNullOrEmpty(txtCode.Text) ? "" : txtCode.Text.Trim();
            if (key != "")
                BindItemInfo(string.Empty, key, pageIndex, GetCls_falg(), false, null);
            else
                BindItemInfo(string.IsNullOrEmpty(this.clsNo) ? this.bigClsNo : this.clsNo, string.Empty, pageIndex, GetCls_falg(), false, null);
        }
        /// <summary>
        /// Static, so the tiles-per-page value is shared by all instances of this form; it stays 1
        /// until FormatGrid runs.
        /// </summary>
        static int pageSize = 1;
    }
}
