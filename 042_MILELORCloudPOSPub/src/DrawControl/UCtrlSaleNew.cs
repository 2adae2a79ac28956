/*
 * A sale screen that shows two rows of category buttons over a panel of item tiles, with a search
 * box and checkout buttons below. Choosing a big category fills the small-category row and loads
 * page 1 of its items. Choosing a small category reloads only the items. Both category rows page
 * with wrap-around, using page counts that ItemClsController reports back through events into the
 * Cls*PageCount properties. The search box keeps the focus. Enter adds an item by the typed code,
 * arrow and plus/minus keys change the selected line's quantity or price, and checkout requests go
 * out through StaticDelegate.
 */
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Model.Control;
using MILELOR.Cloud.POS.Model.Enum;
using MILELOR.Cloud.POS.Model.Static;
using MILELOR.Cloud.POS.Pub.Controller;
using MILELOR.Cloud.POS.ResourcesEx.Properties;
using MILELOR.Cloud.POS.Model;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using MILELOR.Cloud.POS.Model.Item;
using System.Linq;

namespace MILELOR.Cloud.POS.Pub.DrawControl
{
    /// <summary>
    /// 删除左侧画右侧操作区
    /// </summary>
    public partial class UCtrlSaleNew : UserControl
    {

        /// <summary>
        /// DrawControl uses this without a null check, so the owner must assign it before the first
        /// DrawControl call.
        /// </summary>
        public DrawUCControl drawUCControl;
        ItemClsController itemClsController = new ItemClsController();
        ItemController itemController = new ItemController();
        /// <summary>
        /// Page counts come only from the controller's events; they stay 0 until a bind reports
        /// one. The page indexes beside them are 1-based.
        /// </summary>
        private int ClsMaxPageCount { get; set; }
        private int ClsMaxPageIdex { get; set; } = 1;
        private int ClsMinPageCount { get; set; }
        private int ClsMinPageIdex { get; set; } = 1;
        public string FlowNo { get; set; }
        /// <summary>
        /// DrawControl builds the panels only while this is true, and then clears it, so later
        /// DrawControl calls redraw nothing.
        /// </summary>
        public bool IsOne = true;
        /// <summary>
        /// Tags of the selected small and big category. They drive the item query in
        /// DrawUCControl_NextPage and the highlight in ButBorderColor.
        /// </summary>
        public string MinCls_no = string.Empty;
        public string MaxCls_no = string.Empty;

        public UCtrlSaleNew()
        {
            InitializeComponent();
            // Subscribed before any Bind call, so the first Loading already updates the page
            // counts the arrow handlers wrap against.
            itemClsController.ClsMaxPageCount += ItemClsController_ClsMaxPageCount;
            itemClsController.ClsMinPageCount += ItemClsController_ClsMinPageCount;
            this.GotFocus += UCtrlSale_GotFocus;
        }

        private void UCtrlSale_GotFocus(object sender, EventArgs e)
        {
            //掉单时重做会执行到此  活了Trace日志也没有分析出来 暂加此行代码防止此类问题, 欺骗系统自己有焦点
            if (this.Visible) txtUser.Focus();
        }


        /// <summary>
        /// WS_EX_COMPOSITED makes Windows paint this control and all of its children bottom-to-top
        /// in one buffered pass, which cuts flicker when many tile labels are replaced at once.
        /// </summary>
        protected override CreateParams CreateParams
        {   // 重写CreateParams 属性,启动双缓冲
            get
            {
                CreateParams cp = base.CreateParams;
                cp.ExStyle |= 0x02000000;   // Turn on WS_EX_COMPOSITED
                return cp;
            }
        }

        private void UCtrlSale_Load(object sender, EventArgs e)
        {
            // The indexes are reset on every Load. The DesignMode check keeps controller calls out
            // of the form designer.
            ClsMaxPageIdex = 1;
            ClsMinPageIdex = 1;
            if (!this.DesignMode)
            {
                LoadQueryType();
                txtUser.Focus();
            }
        }
        /// <summary>
        ///  图文加载商品分类、商品图片、标签
        /// </summary>
        public void DrawControl()
        {
            if (IsOne)
            {
                // The big-category row is drawn with true and the small-category row with false.
                // Both draw into panels whose children later become the category LabelEx tiles.
                drawUCControl.DrawCateforyControl(panlBigCls, true);

                bool isSet = false;
                drawUCControl.DrawCateforyControl(panlCls,false, isSet);
                // The tile template is 168x90. The picture takes X 0 to 50, and the name, stock
                // and price text start at X 50. Price and unit share row Y 62, with the unit drawn
                // from X 68.
                ItemControlConfig itemControlConfig = new ItemControlConfig
                {
                    DockWidth = 168,
                    DockHeight = 90,
                    Dockred = 254,
                    Dockgreen = 254,
                    Dockblue = 255,
                    DockName = "1024*768有图模板",
                    itemInfos = new List<ItemInfo> {
                    new ItemInfo {  //商品名称
                        itemType = ItemType.商品名称, Width = 116, Height = 40,X = 50, Y = 2,
                          FamilyName ="微软雅黑",EmSize = 11,red=0,green=0,blue=0,IsCenter=false
                    },
                    new ItemInfo {  //库存
                        itemType = ItemType.库存, Width = 0, Height = 16,X = 50, Y = 42,
                        FamilyName ="微软雅黑",EmSize = 10,red=64,green=64,blue=64,IsCenter=false
                    },
                    new ItemInfo {  //价格
                        itemType = ItemType.价格, Width = 0, Height = 20,X = 50, Y = 62,
                        FamilyName ="微软雅黑",EmSize = 11,red=0,green=0,blue=0,IsCenter=false
                    },
                    new ItemInfo {  //单位
                        itemType = ItemType.单位, Width = 0, Height = 20,X = 68, Y = 62,
                        FamilyName ="微软雅黑",EmSize = 11,red=0,green=0,blue=0,IsCenter=true
                    },
                    new ItemInfo {  //图片
                        itemType = ItemType.商品, Width = 50, Height = 60,X = 0, Y = 14,
                        FamilyName ="",EmSize =  0,red=0,green=0,blue=0,IsCenter=false
                    }}
                };

                drawUCControl.DrawItemControl(panlFill, itemControlConfig);
            }
            // Set even when the block was skipped, so the layout is built at most once per control
            // instance.
            IsOne = false;
        }

        /// <summary>
        /// Each call moves the bottom bar again, so repeated calls keep shifting it. For one call
        /// with len 20: the query box grows 187 to 207, lblKeyboard moves from X 221 to 250 (len +
        /// 9), lblMore and lblVip move 40, and lblMsg grows 40.
        /// </summary>
        public void AutoShowBottom()
        {
            var len = 20;
            //底部交易功能展示区
            pnlQuery.Width += len;
            txtUser.Width += len;
            lblTS.Width += len;
            lblKeyboard.Location = new Point(lblKeyboard.Location.X + len + 9, lblKeyboard.Location.Y);
            lblMore.Location = new Point(lblMore.Location.X + len * 2, lblMore.Location.Y);
            lblVip.Location = new Point(lblVip.Location.X + len * 2, lblVip.Location.Y);
            lblMsg.Width += len * 2;
        }

        /// <summary>
        /// 加载单页商品
        /// </summary>
        /// <param name="PageIndex"></param>
        public void DrawUCControl_NextPage(int PageIndex)
        {
            try
            {
                // Queries by both MinCls_no and MaxCls_no. The page size passed is the fill
                // panel's child count minus one, the same divisor ShowItemInfos hands to SumPage.
                itemController.BandItem(panlFill,MinCls_no,MaxCls_no, PageIndex, panlFill.Controls.Count - 1, true);
            }
            catch (CustomErrorException e)
            {
                // CustomErrorException with code "9999" is swallowed silently. Other custom errors
                // are shown, and unexpected ones are logged as well as shown.
                if (e.MessageCode != "9999") MessageBoxEx.Show(this.ParentForm, "商品加载失败：" + e.Message);
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), "商品加载失败：" + ex.ToString());
                MessageBoxEx.Show(this.ParentForm, "商品加载失败：" + ex.Message);
            }
        }
        public void Loading()
        {
            try
            {
                // The final true is also passed when small categories load after a big-category
                // click. The arrow handlers call without it.
                itemClsController.BandMaxItemCls(panlBigCls, ClsMaxPageIdex, panlBigCls.Controls.Count, true);
            }
            catch (CustomErrorException e)
            {
                if (e.MessageCode != "9999") MessageBoxEx.Show("商品销售界面初始化数据异常：" + e.Message);
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex.Message);
                MessageBoxEx.Show("商品销售界面初始化数据异常:" + ex.Message);
            }
        }

        /// <summary>
        /// 加载单页有图商品分类
        /// </summary>
        public void DrawUCControl_Catefory_Click(object sender, EventArgs e)
        {
            try
            {
                // A sender that is not a LabelEx throws here and falls to the outer catch.
                var LabCtrol = (LabelEx)sender;
                // A tag of length 2 or "特价打包" on a tile whose parent has the big panel's name is
                // treated as a big category. For example, tag "01" in panlBigCls takes this
                // branch, while "0101" in panlCls goes to the else branch and only reloads items.
                if ((LabCtrol.Tag.ToStringEx().Length == 2 || LabCtrol.Tag.ToStringEx() == "特价打包") && LabCtrol.Parent.Name == panlBigCls.Name)
                {
                    MaxCls_no = LabCtrol.Tag.ToStringEx();
                    ButBorderColor("MaxCls", LabCtrol);
                    // Both small-paging labels get the big category's tag. The paging handlers
                    // pass it as the parent code and refuse to page when it is "SP".
                    ClsMinPageIdex = 1;
                    lblClsPre.Tag = btnClsNext.Tag = LabCtrol.Tag;
                    try
                    {
                        itemClsController.BandMinItemCls((Panel)panlCls, ClsMinPageIdex, panlCls.Controls.Count, LabCtrol.Tag.ToStringEx(), true);
                        // MinCls_no is set only after BandMinItemCls returns. If the bind fails,
                        // the previous small selection stays, although MaxCls_no has already
                        // changed. The big tag is used, so page 1 lists items for the whole big
                        // category.
                        MinCls_no = LabCtrol.Tag.ToStringEx();
                        // LabCtrol lives in panlBigCls, so nothing in panlCls matches it by
                        // reference. Any highlight comes from a tile whose tag equals MinCls_no.
                        ButBorderColor("MinCls", LabCtrol);
                        itemController.ClearTmpItemList();
                        DrawUCControl_NextPage(1);
                    }
                    catch (CustomErrorException ex)
                    {
                        if (ex.MessageCode != "9999") MessageBoxEx.Show(this.ParentForm, "商品类别加载失败：" + ex.Message);
                    }
                    catch (Exception ex)
                    {
                        Log.WriteLog(this.GetType(), "商品类别加载失败：" + ex.ToString());
                        MessageBoxEx.Show(this.ParentForm, "商品类别加载失败：" + ex.Message);
                    }
                }
                else
                {
                    // Only the small category changes. MaxCls_no keeps the big category chosen
                    // earlier.
                    MinCls_no = LabCtrol.Tag.ToStringEx();
                    ButBorderColor("MinCls", LabCtrol);
                    itemController.ClearTmpItemList();
                    DrawUCControl_NextPage(1);
                }
            }
            catch (CustomErrorException ex)
            {
                if (ex.MessageCode != "9999") MessageBoxEx.Show("商品类别加载失败：" + ex.Message);
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), "商品类别加载失败：" + ex.ToString());
                MessageBoxEx.Show("商品类别加载失败：" + ex.Message);
            }
        }

        private void lblBigClsPre_Click(object sender, EventArgs e)
        {
            try
            {
                // Wraps backwards. On page 1 of 3 this goes to page 3. If no count has been
                // reported yet, the index becomes 0.
                ClsMaxPageIdex--;
                if (ClsMaxPageIdex < 1) ClsMaxPageIdex = ClsMaxPageCount;
                itemClsController.BandMaxItemCls(panlBigCls, ClsMaxPageIdex, panlBigCls.Controls.Count);
                // Passing null re-highlights only by MaxCls_no, so the selected big category stays
                // marked if it appears on the new page.
                ButBorderColor("MaxCls", null);
            }
            catch (CustomErrorException ex)
            {
                 if(ex.MessageCode != "9999") MessageBoxEx.Show("翻页失败：" +ex.Message);
            }
            catch (Exception ex)
            {
                MessageBoxEx.Show("翻页失败:" + ex.Message);
            }
        }
        private void lblBigClsNext_Click(object sender, EventArgs e)
        {
            try
            {
                // Wraps forwards. On page 3 of 3 this returns to page 1.
                ClsMaxPageIdex++;
                if (ClsMaxPageIdex > ClsMaxPageCount) ClsMaxPageIdex = 1;
                itemClsController.BandMaxItemCls(panlBigCls, ClsMaxPageIdex, panlBigCls.Controls.Count);
                ButBorderColor("MaxCls", null);
            }
            catch (CustomErrorException ex)
            {
                if (ex.MessageCode != "9999") MessageBoxEx.Show("翻页失败：" + ex.Message);
            }
            catch (Exception ex)
            {
                MessageBoxEx.Show("翻页失败:" + ex.Message);
            }
        }
        /// <summary>
        /// Event handlers that store the totals reported by ItemClsController after each bind.
        /// </summary>
        private void ItemClsController_ClsMinPageCount(int obj) => ClsMinPageCount = obj;

        private void ItemClsController_ClsMaxPageCount(int obj) => ClsMaxPageCount = obj;

        private void lblClsPre_Click(object sender, EventArgs e)
        {
            try
            {
                LabelEx lab = (LabelEx)sender;
                //特价打包当选择了商品未打包前  不让翻页
                if (lab.Tag.ToStringEx() == "SP") return;
                ClsMinPageIdex--;
                // Same wrap rule as the big row, using the small-category count.
                if (ClsMinPageIdex < 1) ClsMinPageIdex = ClsMinPageCount;
                itemClsController.BandMinItemCls((Panel)panlCls, ClsMinPageIdex, panlCls.Controls.Count, lab.Tag.ToStringEx());
                ButBorderColor("MinCls", null);
            }
            catch (CustomErrorException ex)
            {
                if (ex.MessageCode != "9999") MessageBoxEx.Show("翻页失败：" + ex.Message);
            }
            catch (Exception ex)
            {
                MessageBoxEx.Show("翻页失败:" + ex.Message);
            }
        }

        private void btnClsNext_Click(object sender, EventArgs e)
        {
            try
            {
                LabelEx lab = (LabelEx)sender;
                // Same "SP" guard as lblClsPre_Click. The tag was set when a big category was
                // chosen.
                if (lab.Tag.ToStringEx() == "SP") return;
                ClsMinPageIdex++;
                if (ClsMinPageIdex > ClsMinPageCount) ClsMinPageIdex = 1;
                itemClsController.BandMinItemCls((Panel)panlCls, ClsMinPageIdex, panlCls.Controls.Count, lab.Tag.ToStringEx());
                ButBorderColor("MinCls", null);
            }
            catch (CustomErrorException ex)
            {
                if (ex.MessageCode != "9999") MessageBoxEx.Show("翻页失败：" + ex.Message);
            }
            catch (Exception ex)
            {
                MessageBoxEx.Show("翻页失败:" + ex.Message);
            }
        }

        /// <summary>
        /// 按钮编辑
        /// </summary>
        /// <param name="buttonEx"></param>
        private void ButBorderColor(string Type, LabelEx buttonEx)
        {
            if (Type == "MaxCls")
            {
                foreach (LabelEx rbf in panlBigCls.Controls)
                {
                    if (buttonEx == rbf || rbf.Tag.ToStringEx() == MaxCls_no)
                    {
                        // Selected big tile gets blue text and a 2-pixel blue bottom border.
                        // Unselected tiles get black text, a fresh 12pt font and no border.
                        rbf.ForeColor = Color.FromArgb(73, 170, 242);
                        rbf.BorderWidth = 2;
                        rbf.BorderColor = Color.FromArgb(73, 170, 242);
                        rbf.BorderType = DockStyle.Bottom;
                    }
                    else
                    {
                        rbf.ForeColor = Color.FromArgb(0, 0, 0);
                        rbf.Font = new Font("微软雅黑", 12F);
                        rbf.BorderType = DockStyle.None;
                    }
                }
            }
            else
            {
                foreach (LabelEx rbf in panlCls.Controls)
                {
                    if (buttonEx == rbf || rbf.Tag.ToStringEx() == MinCls_no)
                    {
                        // In the small row, selection is shown by a blue background with white
                        // text instead of a border.
                        rbf.BackColor = Color.FromArgb(73, 170, 242);
                        rbf.ForeColor = Color.White;
                    }
                    else
                    {
                        rbf.BackColor = Color.Transparent;
                        rbf.ForeColor = Color.FromArgb(0, 0, 0);
                    }
                }
            }
        }
        #region 查询框操作区

        #region 查询框操作
        /// <summary>
        /// 离开输入框事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void txtUser_Leave(object sender, EventArgs e)
        {
            // Pulls focus back while the control is visible, so scanner input always lands in the
            // box. GetOrLostFocus detaches this handler when another screen needs the keyboard.
            if (this.Visible) txtUser.Focus();
        }

        /// <summary>
        /// 查询输入框Key_Down事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtUser_KeyDown(object sender, KeyEventArgs e)
        {
            // Blank or whitespace input is ignored. Otherwise the trimmed code is added with false
            // and the box is cleared for the next scan.
            if (e.KeyCode == Keys.Enter && !string.IsNullOrEmpty(txtUser.Text.Trim()))
            {
                FormMainControll.AddSelectItem(txtUser.Text.Trim(), false);
                txtUser.Text = string.Empty;
                txtUser.Focus();
            }
            // Only the arrow keys reach ChangeQtyPrice from here. Plus and minus arrive through
            // MainkeyOpertion.
            if (e.KeyCode == Keys.Left || e.KeyCode == Keys.Right) ChangeQtyPrice(e);
            // Refocuses after every key, including keys not handled above.
            lblTS_Click(null, null);
        }
        #endregion

        /// <summary>
        /// 改价格和数量
        /// </summary>
        /// <param name="e"></param>
        private void ChangeQtyPrice(KeyEventArgs e)
        {
            string txtQueryValue = txtUser.Text.Trim();  //输入框输的值
            //选中商品时 改个参数 可以改数量和价格
            if (string.IsNullOrWhiteSpace(txtQueryValue) && e.KeyCode == Keys.Left) StaticDelegate._SetLblMsg("改价格请输入：价格+ ←");
            if (string.IsNullOrWhiteSpace(txtQueryValue) && e.KeyCode == Keys.Right) StaticDelegate._SetLblMsg("改数量请输入：数量+ →");
            if (string.IsNullOrWhiteSpace(txtQueryValue) && (e.KeyCode == Keys.Left || e.KeyCode == Keys.Right)) return;
            switch (e.KeyCode)
            {
                case Keys.Right:
                    // Non-numeric input becomes -1 and then fails the range check below.
                    // The value is formatted for weighed or counted goods before the check. The
                    // accepted quantity is above 0 and at most 10000.
                    decimal priceQty = txtQueryValue.ToStringEx().TryDecimal(-1);
                    bool isJian = ShoppingCatController.GetOrderItem()?.bi_T_Item_Info?.item_flag == "01" || ShoppingCatController.GetOrderItem()?.bi_T_Item_Info?.item_flag == "02";//是否称重商品
                    priceQty = MILELOR.Cloud.POS.Model.Static.CommonStatic.FormatNum(priceQty, isJian);
                    if (priceQty <= 0 || priceQty > 10000)
                    {
                        StaticDelegate._SetLblMsg("请输入正确的数量！");
                        return;
                    }
                    ShoppingCatController.SaleQtyNum(false, "", priceQty);
                    break;

                case Keys.Left:
                    // Text that does not parse becomes -1 and fails the check. After FormatPrice,
                    // a price is accepted only above 0 and at most 1000000; "12.5" then Left sets
                    // price 12.5.
                    decimal priceStatus = txtQueryValue.ToStringEx().TryDecimal(-1);
                    priceStatus = Model.Static.CommonStatic.FormatPrice(priceStatus);  //格式化金额
                    if (priceStatus <= 0 || priceStatus > 1000000)
                    {
                        StaticDelegate._SetLblMsg("请输入正确的价格！");
                        return;
                    }
                    ShoppingCatController.SalePrice(priceStatus);
                    break;
                case Keys.Oemplus:
                    // The main-keyboard '=' key counts as '+' only while Shift alone is held.
                    if (ModifierKeys == Keys.Shift)
                    {
                        ShoppingCatController.SaleQtyNum(true, "+");
                    }
                    break;
                case Keys.Add:
                    ShoppingCatController.SaleQtyNum(true, "+");
                    break;
                case Keys.Subtract:
                case Keys.OemMinus:
                    ShoppingCatController.SaleQtyNum(true, "-");
                    break;
            }
            // Cleared only when the switch completes. A failed range check returns earlier and
            // leaves the text for correction.
            txtUser.Text = string.Empty;
        }

        /// <summary>
        /// 获取选中的商品信息
        /// </summary>
        /// <param name="item_Infos"></param>
        /// <param name="GUID"></param>
        /// <returns></returns>
        public bi_item GetItemInfos(List<bi_item> item_Infos, string GUID = "")
        {
            // Shows a modal picker over the candidates. The returned item is the one at the
            // dialog's selected index, and null on cancel. The dialog is disposed on exit either
            // way.
            using (FrmSaleSelItem SaleItem = new FrmSaleSelItem(item_Infos))
            {
                if (SaleItem.ShowDialog().DialogResultIsOK())
                {
                    return item_Infos[SaleItem.iSelItemId];
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        ///  这里是通过外层查询调的
        /// </summary>
        /// <param name="itemQueryParam"></param>
        /// <param name="item_Infos"></param>
        public void ShowItemInfos(ItemQueryParam itemQueryParam, List<bi_item> item_Infos)
        {
            // Control.Invoke runs the body on the UI thread and blocks the caller until it
            // finishes, so this can be called from a query thread.
            this.Invoke(new ThreadStart(delegate
            {
                if (item_Infos == null || item_Infos.Count == 0)
                {
                    itemController.CheckCreateNewItem(itemQueryParam);
                }
                else
                {
                    //默认查询列表样式 表格是RetrievalItem 里自动默认走的表格
                    if (Model.Static.CommonStatic.IsChoiceFormStyle(EnumFormStyle.Four))
                    {
                        // Style Four lists the results on the tile panel starting at page 1. With
                        // exactly one result, the block below also adds it to the sale.
                        itemController.BindPanelItem(panlFill, new bi_item() { iPageCount = itemController.SumPage(item_Infos.Count, panlFill.Controls.Count - 1), iPageIndex = 1 }, item_Infos, itemQueryParam);
                    }
                    else if (Model.Static.CommonStatic.IsFormStyle_List() && item_Infos.Count > 1)
                    {
                        // In list style with several matches, the cashier picks one. Cancel stops
                        // without adding anything.
                        bi_item item_Info = GetItemInfos(item_Infos, "");
                        if (item_Info == null) return;
                        item_Infos = new List<bi_item> { item_Info };
                    }
                    if (item_Infos.Count == 1)
                    {
                        bi_item item_Info = item_Infos.FirstOrDefault();
                        item_Info.scan_barcode = itemQueryParam.Contition; //保存显示条码 防止是商品条码，下单时会出现找不到的状态
                        itemController.AddCheckItem(item_Info);
                    }
                }
            }));
        }

        /// <summary>
        /// 结账按钮
        /// </summary>
        private void lblAccount_Click(object sender, EventArgs e)
        {

            SettleAccountsParmeter settleAccounts = new SettleAccountsParmeter();
            // A real click passes a control, so the cast gives null. A caller can pass a pay-code
            // type string instead.
            var payCodeType = sender as string;
            if (payCodeType != null)
            {
                settleAccounts.PayCodeType = payCodeType;
            }
            StaticDelegate._SettleAccounts(settleAccounts);  //委托到Form
        }

        private void txtUser_TextChanged(object sender, EventArgs e)
        {
            // lblTS acts as a placeholder and is shown only while the box is empty.
            if (string.IsNullOrEmpty(txtUser.Text)) lblTS.Visible = true;
            else lblTS.Visible = false;
        }

        /// <summary>
        /// Returns true after closing an open form named "FrmKeyBorad", and false when none was
        /// open.
        /// </summary>
        public bool FrmKeyBorad()
        {
            if (Application.OpenForms["FrmKeyBorad"] != null)
            {
                Application.OpenForms["FrmKeyBorad"].Close();
                return true;
            }
            return false;
        }
        //全键盘
        FrmKeyboardCommon keyboard = null;
        private void lblKeyboard_Click(object sender, EventArgs e)
        {
            // Style 0 toggles one tracked keyboard form, closing it and clearing the static IsShow
            // on the second click. Other styles open the numeric pad on every click.
            if (SysPara.Instance.setupOpSet.PosMainKeyboardStyle == 0)
            {
                if (keyboard != null)
                {
                    keyboard.Close();
                    FrmKeyboardCommon.IsShow = false;
                    keyboard = null;
                }
                else
                    keyboard = (FrmKeyboardCommon)ShowKeyBorard.ShowKeyboradNum(this.FindForm(), txtUser);
            }
            else
            {
                ShowKeyBorard.ShowNum(this.FindForm(), txtUser);
            }
        }
        #endregion
        public void SetLblMsg(string text)
        {
            // Messages are shown only in style Four. Empty text clears the label, and other text
            // gets the "提示：" prefix.
            if (!Model.Static.CommonStatic.IsChoiceFormStyle(EnumFormStyle.Four)) return;
            if (string.IsNullOrEmpty(text))
                lblMsg.Text = text;
            else
                lblMsg.Text = "提示：" + text;
        }
        private void btnPYCode_Click(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// The hint label sits over the text box, so clicking it must hand focus to the box.
        /// </summary>
        public void lblTS_Click(object sender, EventArgs e)
        {
            if (this.Visible) txtUser.Focus();
        }

        /// <summary>
        /// Removing before adding keeps exactly one subscription, even though InitializeComponent
        /// already attached both handlers and this may run repeatedly.
        /// </summary>
        public void GetOrLostFocus(bool bFocus)
        {
            if (bFocus)
            {
                txtUser.Leave -= txtUser_Leave;
                txtUser.Leave += txtUser_Leave;
                txtUser.KeyDown -= txtUser_KeyDown;
                txtUser.KeyDown += txtUser_KeyDown;
            }            
            else
            {
                txtUser.KeyDown -= txtUser_KeyDown;
                txtUser.Leave -= txtUser_Leave;
            }
        }

        private void txtUser_KeyPress(object sender, KeyPressEventArgs e)
        {
             // Codes 43, 45 and 13 are '+', '-' and carriage return. KeyDown still sees them, but
             // they never become text.
             if((e.KeyChar==43||e.KeyChar==45)|| e.KeyChar == Convert.ToChar(13))
            {//输入加号、减号或回车键时不写入输入框
                e.Handled = true;
            }

        }

        private void lblVPay_Click(object sender, EventArgs e)
        {
            SettleAccountsParmeter settleAccounts = new SettleAccountsParmeter();
            // Fixed pay code type "WZF". When called with a string sender, it is carried along as
            // the pay code.
            settleAccounts.PayCodeType = "WZF";
            if (sender is string) settleAccounts.pay_code = (string)sender;
            StaticDelegate._SettleAccounts(settleAccounts);  //委托到Form
        }

        private void btnQueryType_Click(object sender, EventArgs e)
        {
            itemController.ChangeQueryType(btnQueryType);
        }

        /// <summary>
        /// 加载查询类型
        /// </summary>
        public void LoadQueryType()
        {
            itemController.LoadQueryType(btnQueryType);
        }

        /// <summary>
        /// Add and Cut share ChangeQtyPrice, which chooses increment or decrement from e.KeyCode.
        /// "PYCode" and unknown types do nothing.
        /// </summary>
        public void MainkeyOpertion(string Type, KeyEventArgs e)
        {
            switch (Type)
            {
                case "Add":
                    ChangeQtyPrice(e);
                    break;
                case "Cut":
                    ChangeQtyPrice(e);
                    break;
                case "QueryType":
                    btnQueryType_Click(null, null);
                    break;
                case "PYCode":
                    break;
                case "VPay":
                    lblVPay_Click(null, null);
                    break;
                case "Enter":
                    // Enter settles only when the box is blank. Enter with text is left to
                    // txtUser_KeyDown to add an item.
                    if (string.IsNullOrWhiteSpace(txtUser.Text)) lblAccount_Click(null, null);
                    break;

            }
        }

        private void lblVip_Click(object sender, EventArgs e)
        {
            ShoppingCatController.ChoiceVip();
        }

        private void lblMore_Click(object sender, EventArgs e)
        {
            // Does nothing when no handler is registered on the delegate.
            StaticDelegate._showMoreFrm?.Invoke(EnumChildrenFrm.FrmMore);
        }
    }
}
