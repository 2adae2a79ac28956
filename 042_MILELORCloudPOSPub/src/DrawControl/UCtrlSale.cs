/*
 * Runs the sale screen: a paged strip of big categories, a paged strip of small categories, a grid
 * of item tiles, an entry box for codes, and settle and pay buttons. DrawControl builds the three
 * panels once through drawUCControl, and Loading then fills the big-category page. Clicking a
 * category button fills the small categories and the item grid. The prev and next labels wrap
 * around, using page counts that ItemClsController reports through two events hooked in the
 * constructor. Typing goes through txtUser: Enter adds an item by code, and Left or Right change
 * the price or quantity of the current cart line. Focus is pulled back to txtUser whenever the
 * control is visible.
 */
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Model.Control;
using MILELOR.Cloud.POS.Model.Static;
using MILELOR.Cloud.POS.Pub.Controller;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace MILELOR.Cloud.POS.Pub.DrawControl
{
    /// <summary>
    /// 商品销售
    /// </summary>
    public partial class UCtrlSale : UserControl
    {
        /// <summary>
        /// Must be assigned by the owner before DrawControl runs, because DrawControl calls it
        /// unconditionally.
        /// </summary>
        public DrawUCControl drawUCControl;
        /// <summary>
        /// 大类页数
        /// </summary>
        int ClsMaxPageCount { get; set; }
        /// <summary>
        /// 小类页数
        /// </summary>
        int ClsMinPageCount { get; set; }
        /// <summary>
        /// 大类当前页码
        /// </summary>
        int ClsMaxPageIdex { get; set; } = 1;
        /// <summary>
        /// 小类当前页码
        /// </summary>
        int ClsMinPageIdex { get; set; } = 1;
        /// <summary>
        /// 是否第一次加载商品销售界面，重用UControl
        /// </summary>
        public bool IsOne = true;
        /// <summary>
        /// 流水号
        /// </summary>
        public string FlowNo { get; set; }
        /// <summary>
        /// 商品类别控制器
        /// </summary>
        ItemClsController itemClsController = new ItemClsController();
        /// <summary>
        /// 商品控制器
        /// </summary>
        ItemController itemController = new ItemController();
        /// <summary>
        /// 所选小类 类别号
        /// </summary>
        public string MinCls_no = string.Empty;
        /// <summary>
        /// 所选大类 类别号
        /// </summary>
        public string MaxCls_no = string.Empty;
        /// <summary>
        /// 小类页数改变的委托 ；同时将赋值小类页数(ClsMinPageCount)记录下来
        /// </summary>
        /// <param name="obj">小类页数</param>
        private void ItemClsController_ClsMinPageCount(int obj)
        {
            // Stores the small-category page count, which lblClsPre_Click and btnClsNext_Click use
            // as the wrap-around bound.
            ClsMinPageCount = obj;
        }
        /// <summary>
        /// 大类页数改变的委托 ；同时将赋值大类页数(ClsMaxPageCount)记录下来
        /// </summary>
        /// <param name="obj">大类页数</param>
        private void ItemClsController_ClsMaxPageCount(int obj)
        {
            // Stores the big-category page count, which the big-category prev and next handlers
            // use to wrap.
            ClsMaxPageCount = obj;
        }

        public UCtrlSale()
        {
            // The two page-count handlers are attached here, before any Band call, so every count
            // the controller reports is captured.
            InitializeComponent();
            //初始化获取商品类别的页数
            itemClsController.ClsMaxPageCount += ItemClsController_ClsMaxPageCount;
            //初始化获取商品类别的页数
            itemClsController.ClsMinPageCount += ItemClsController_ClsMinPageCount;

            // When this control gets focus, the focus is passed on to txtUser.
            this.GotFocus += UCtrlSale_GotFocus;
        }

        /// <summary>
        /// 捕获焦点
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UCtrlSale_GotFocus(object sender, EventArgs e)
        {
            // Moves focus into the entry box so scanner and keyboard input land there; this is
            // skipped while the control is hidden.
            if (this.Visible) { txtUser.Focus(); }
        }

        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                // WS_EX_COMPOSITED makes Windows paint this control and its children in one
                // double-buffered pass, which cuts flicker when many category and item buttons
                // redraw at once.
                cp.ExStyle |= 0x02000000;  // Turn on WS_EX_COMPOSITED         
                return cp;
            }
        }
        private void UCtrlSale_Load(object sender, EventArgs e)
        {
            // Both page indices go back to 1 on every Load, so a reloaded control starts on the
            // first page of each strip.
            this.ClsMaxPageIdex = 1;
            this.ClsMinPageIdex = 1;
            txtUser.BackColor = this.BackColor;
            // In the designer, loading the query type through the controller is skipped.
            if (!this.DesignMode)
            {

                LoadQueryType();

            }
        }

        /// <summary>
        /// Builds the panels only on the first call, guarded by IsOne. Later calls just leave IsOne
        /// false, so the layout and the buttons are reused.
        /// </summary>
        public void DrawControl()
        {
            if (IsOne)
            {
                drawUCControl.DrawCateforyControl(this.panlBigCls, true, false);
                // For the fashion trade the small-category strip turns into a vertical column on
                // the left.
                bool isLine = SysPara.Trade == PosTrade.POST_PUB_Fashion;
                if (isLine)
                {
                    // Dock is cleared first so that Width and Height can be set. The height
                    // becomes panlFill plus the strip's own height, for example 458 + 60 = 518
                    // with the designer sizes, and then the strip docks left with prev at the top
                    // and next at the bottom.
                    this.panlTop2.Dock = DockStyle.None;
                    this.panlTop2.Width = this.lblClsPre.Width;
                    this.panlTop2.Height = this.panlFill.Height + this.panlTop2.Height;
                    this.panlTop2.Dock = DockStyle.Left;
                    this.lblClsPre.Dock = DockStyle.Top;
                    this.btnClsNext.Dock = DockStyle.Bottom;

                    this.lblClsPre.Image = ResourcesEx.Properties.Resources.上;
                    this.btnClsNext.Image = ResourcesEx.Properties.Resources.下;
                }
                // isLine is passed on to DrawCateforyControl, so the small-category buttons are
                // drawn knowing whether the strip was switched to the vertical column.
                drawUCControl.DrawCateforyControl(this.panlCls, false, isLine);

                // Tile template of 168x85 with a 244,247,255 background. Each ItemInfo places one
                // field at its X,Y: the image takes 50x60 at (0,14), the text fields start at X=50
                // beside it, and price and buyer share Y=62.
                ItemControlConfig itemControlConfig = new ItemControlConfig()
                {
                    DockWidth = 168,
                    DockHeight = 85,
                    Dockred = 244,
                    Dockgreen = 247,
                    Dockblue = 255,
                    DockName = "1024*768有图模板",
                    itemInfos = new List<ItemInfo>
                {
                    new ItemInfo {itemType=ItemType.item_No,Width=0,Height=16 ,X=50,Y=2,FamilyName="微软雅黑",EmSize=11,red=0,green=0,blue=0,IsCenter=false},
                    new ItemInfo {itemType=ItemType.itme_Name,Width=116,Height=40,X=50,Y=24 ,FamilyName="微软雅黑",EmSize=10,red=0,green=0,blue=0,IsCenter=false},
                    new ItemInfo {itemType=ItemType.item_Price,Width=0,Height=20 ,X=50,Y=62,FamilyName="微软雅黑",EmSize=11,red=0,green=0,blue=0,IsCenter=false },                    
                    new ItemInfo {itemType=ItemType.item_Buyer,Width=0,Height=20 ,X=68,Y=62,FamilyName="微软雅黑",EmSize=11,red=0,green=0,blue=0,IsCenter=true },
                    new ItemInfo {itemType=ItemType.imgItem,Width=50,Height=60,X=0,Y=14 ,FamilyName="",EmSize=0,red=0,green=0,blue=0,IsCenter=false},

                },
                };
                drawUCControl.DrawItemControl(this.panlFill, itemControlConfig);
            }
            // Set on every call, so only the very first call draws.
            IsOne = false;
        }
        #region 切换商品

        /// <summary>
        /// 商品页面的翻页
        /// </summary>
        /// <param name="PageIndex">页数</param>
        public void DrawUCControl_NextPage(int PageIndex)
        {
            try
            {
                // Passes the tile count minus one as the last argument. ShowItemInfos feeds the
                // same formula to SumPage, so the two must stay in step.
                itemController.BandItem(panlFill, MinCls_no, MaxCls_no, PageIndex, panlFill.Controls.Count - 1);
            }
            catch (CustomErrorException ex)
            {
                // A CustomErrorException with code 9999 is swallowed silently; any other code
                // shows the message to the user.
                if (ex.MessageCode != "9999")
                    MessageBoxEx.Show(this.ParentForm, "商品加载失败：" + ex.Message, "");
            }
            catch (Exception ex)
            {
                // Unexpected errors are logged with the full ToString before the short message is
                // shown.
                Log.WriteLog(this.GetType(), "商品加载失败：" + ex.ToString());
                MessageBoxEx.Show(this.ParentForm, "商品加载失败：" + ex.Message, "");
            }
        }
        #endregion
        /// <summary>
        /// Binds the current big-category page into panlBigCls, passing the number of buttons the
        /// panel already holds. That number is only nonzero after DrawControl has drawn them.
        /// </summary>
        public void Loading()
        {
            try
            {

                itemClsController.BandMaxItemCls(this.panlBigCls, ClsMaxPageIdex, this.panlBigCls.Controls.Count);
            }
            catch (CustomErrorException ex)
            {
                if (ex.MessageCode != "9999")
                    MessageBoxEx.Show("商品销售界面初始化数据异常：" + ex.Message, "");
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex.Message);
                MessageBoxEx.Show("商品销售界面初始化数据异常:" + ex.Message, "");
            }
        }
        /// <summary>
        /// 小类绑定
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void DrawUCControl_Catefory_Click(object sender, EventArgs e)
        {
            try
            {
                ButtonEx buttonEx = (ButtonEx)sender;
                // This is the big-category path only when the tag is two characters long or the
                // special-pack text, and the button sits in panlBigCls. For example, tag "01" in
                // panlBigCls goes here, while tag "0101", or "01" in panlCls, takes the else path.
                if ((Utils.ToStringEx(buttonEx.Tag).Length == 2 || Utils.ToStringEx(buttonEx.Tag) == "特价打包") && buttonEx.Parent.Name == "panlBigCls")
                {
                    MaxCls_no = Utils.ToStringEx(buttonEx.Tag);
                    ButBorderColor("MaxCls", buttonEx);
                    ClsMinPageIdex = 1;
                    // The selected big category is stored on both small-category pager labels, so
                    // that paging rebinds small categories for this parent.
                    this.lblClsPre.Tag = this.btnClsNext.Tag = buttonEx.Tag;
                    //小类
                    try
                    {

                        // Loads small-category page 1 of this big category. MinCls_no is then set
                        // to the big category's tag, so the items loaded for page 1 are keyed by
                        // the big category.
                        itemClsController.BandMinItemCls(this.panlCls, ClsMinPageIdex, this.panlCls.Controls.Count, Utils.ToStringEx(buttonEx.Tag));
                        MinCls_no = Utils.ToStringEx(buttonEx.Tag);
                        // Passes the big-category button, which is not in panlCls, so in the small
                        // strip only a button whose tag equals MinCls_no turns green.
                        ButBorderColor("MinCls", buttonEx);
                        // The temporary item list is cleared before items are shown for the new
                        // category.
                        itemController.ClearTmpItemList();
                        //商品
                        DrawUCControl_NextPage(1);
                    }
                    catch (CustomErrorException ex)
                    {
                        // Errors in this inner block use ParentForm as the owner of the message
                        // box; the outer catch does not.
                        if (ex.MessageCode != "9999")
                            MessageBoxEx.Show(this.ParentForm, "商品类别加载失败：" + ex.Message, "");
                    }
                    catch (Exception ex)
                    {
                        Log.WriteLog(this.GetType(), "商品类别加载失败：" + ex.ToString());
                        MessageBoxEx.Show(this.ParentForm, "商品类别加载失败：" + ex.Message, "");
                    }
                }
                else
                {
                    // Small-category path: the tag becomes the item filter, the button is
                    // highlighted, and item page 1 is shown.
                    MinCls_no = Utils.ToStringEx(buttonEx.Tag);
                    ButBorderColor("MinCls", buttonEx);
                    itemController.ClearTmpItemList();
                    //商品
                    DrawUCControl_NextPage(1);
                }
            }
            catch (CustomErrorException ex)
            {
                if (ex.MessageCode != "9999")
                    MessageBoxEx.Show("商品类别加载失败：" + ex.Message, "");
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), "商品类别加载失败：" + ex.ToString());
                MessageBoxEx.Show("商品类别加载失败：" + ex.Message, "");
            }
        }

        private void lblBigClsPre_Click(object sender, EventArgs e)
        {
            try
            {
                // Wraps from the first page to the last. For example, with a count of 3 the index
                // goes from 1 to 0 and then to 3. If no count was reported, ClsMaxPageCount is 0
                // and the index becomes 0.
                ClsMaxPageIdex--;
                if (ClsMaxPageIdex < 1)
                    ClsMaxPageIdex = ClsMaxPageCount;
                itemClsController.BandMaxItemCls(this.panlBigCls, ClsMaxPageIdex, this.panlBigCls.Controls.Count, false);
                // A null button makes the highlight follow MaxCls_no alone, so the selected big
                // category stays green only if it appears on the new page.
                ButBorderColor("MaxCls", null);
            }
            catch (CustomErrorException ex)
            {
                if (ex.MessageCode != "9999")
                    MessageBoxEx.Show("翻页失败：" + ex.Message, "");
            }
            catch (Exception ex)
            {
                MessageBoxEx.Show("翻页失败:" + ex.Message, "");
            }
        }

        private void lblBigClsNext_Click(object sender, EventArgs e)
        {
            try
            {
                // Wraps past the last page back to page 1. For example, with a count of 3 the
                // index goes from 3 to 4 and then to 1.
                ClsMaxPageIdex++;
                if (ClsMaxPageIdex > ClsMaxPageCount)
                {
                    ClsMaxPageIdex = 1;
                }
                itemClsController.BandMaxItemCls(this.panlBigCls, ClsMaxPageIdex, this.panlBigCls.Controls.Count, false);
                ButBorderColor("MaxCls", null);
            }
            catch (CustomErrorException ex)
            {
                if (ex.MessageCode != "9999")
                    MessageBoxEx.Show("翻页失败：" + ex.Message, "");
            }
            catch (Exception ex)
            {
                MessageBoxEx.Show("翻页失败:" + ex.Message, "");
            }
        }

        private void lblClsPre_Click(object sender, EventArgs e)
        {
            try
            {
                LabelEx lblEx = (LabelEx)sender;
                // Paging is skipped when the label's tag is "SP". Otherwise the tag holds the big
                // category set in DrawUCControl_Catefory_Click and is passed on as the parent.
                if (Utils.ToStringEx(lblEx.Tag) == "SP")
                    return;
                // Same wrap rule as the big strip, bounded by ClsMinPageCount.
                ClsMinPageIdex--;
                if (ClsMinPageIdex < 1)
                    ClsMinPageIdex = ClsMinPageCount;
                itemClsController.BandMinItemCls(this.panlCls, ClsMinPageIdex, this.panlCls.Controls.Count, Utils.ToStringEx(lblEx.Tag), false);
                ButBorderColor("MinCls", null);
            }
            catch (CustomErrorException ex)
            {
                if (ex.MessageCode != "9999")
                    MessageBoxEx.Show("翻页失败：" + ex.Message, "");
            }
            catch (Exception ex)
            {
                MessageBoxEx.Show("翻页失败:" + ex.Message, "");
            }
        }

        private void btnClsNext_Click(object sender, EventArgs e)
        {
            try
            {
                LabelEx lblEx = (LabelEx)sender;
                if (Utils.ToStringEx(lblEx.Tag) == "SP")
                    return;
                // Moves forward, wrapping past ClsMinPageCount back to 1.
                ClsMinPageIdex++;
                if (ClsMinPageIdex > ClsMinPageCount)
                    ClsMinPageIdex = 1;
                itemClsController.BandMinItemCls(this.panlCls, ClsMinPageIdex, this.panlCls.Controls.Count, Utils.ToStringEx(lblEx.Tag), false);
                ButBorderColor("MinCls", null);
            }
            catch (CustomErrorException ex)
            {
                if (ex.MessageCode != "9999")
                    MessageBoxEx.Show("翻页失败：" + ex.Message, "");
            }
            catch (Exception ex)
            {
                MessageBoxEx.Show("翻页失败:" + ex.Message, "");
            }
        }
        /// <summary>
        /// Recolors every button in the chosen strip. The selected button, or any button whose tag
        /// matches the stored class number, turns green; the rest turn the strip's blue, which
        /// differs slightly between the big and small strips. The typed foreach casts each child,
        /// so any non-ButtonEx control in these panels throws InvalidCastException.
        /// </summary>
        private void ButBorderColor(string Type, ButtonEx buttonEx)
        {
            if (Type == "MaxCls")
            {
                foreach (ButtonEx btn in this.panlBigCls.Controls)
                {
                    if (buttonEx == btn || Utils.ToStringEx(btn.Tag) == MaxCls_no)
                    {
                        btn.ButtonLostColor = Color.FromArgb(51, 188, 113);
                        btn.ButtonGotColor = Color.FromArgb(51, 188, 113);
                        btn.BorderColor = Color.FromArgb(51, 188, 113);
                    }
                    else
                    {
                        btn.ButtonLostColor = Color.FromArgb(79, 116, 222);
                        btn.ButtonGotColor = Color.FromArgb(79, 116, 222);
                        btn.BorderColor = Color.FromArgb(79, 116, 222);
                    }
                }
            }
            else
            {
                foreach (ButtonEx btn in this.panlCls.Controls)
                {
                    if (buttonEx == btn || Utils.ToStringEx(btn.Tag) == MinCls_no)
                    {
                        btn.ButtonLostColor = Color.FromArgb(51, 188, 113);
                        btn.ButtonGotColor = Color.FromArgb(51, 188, 113);
                        btn.BorderColor = Color.FromArgb(51, 188, 113);
                    }
                    else
                    {
                        btn.ButtonLostColor = Color.FromArgb(79, 146, 222);
                        btn.ButtonGotColor = Color.FromArgb(79, 146, 222);
                        btn.BorderColor = Color.FromArgb(79, 146, 222);
                    }
                }
            }

        }

        /// <summary>
        /// Keeps focus in the entry box while the control is visible. GetOrLostFocus detaches this
        /// handler when other controls need to take focus.
        /// </summary>
        public void txtUser_Leave(object sender, EventArgs e)
        {
            if (this.Visible)
                txtUser.Focus();
        }
        /// <summary>
        /// 输入商品号后监听回车键，搜索商品
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtUser_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter with non-empty trimmed text adds the item by that code and clears the box.
            // Enter on an empty box does nothing here; MainkeyOpertion's Enter case settles in
            // that situation.
            if (e.KeyCode == Keys.Return)
            {
                if (!string.IsNullOrEmpty(txtUser.Text.Trim()))
                {
                    FormMainControll.AddSelectItem(txtUser.Text.Trim(), false);
                    txtUser.Text = String.Empty;
                    txtUser.Focus();
                }
            }
            if (e.KeyCode == Keys.Left || e.KeyCode == Keys.Right)
            {
                ChangeQtyPrice(e);
            }
            // Every key, handled or not, ends by refocusing the entry box.
            lblTS_Click(null, null);
        }
        /// <summary>
        /// 调整数量价格
        /// </summary>
        /// <param name="e"></param>
        private void ChangeQtyPrice(KeyEventArgs e)
        {
            // Reads the box as an argument: Left sets a price, Right sets a quantity, and the plus
            // and minus keys step the quantity without needing text.
            string strTxt = txtUser.Text.Trim();
            if (string.IsNullOrWhiteSpace(strTxt))
            {
                // An empty box with Left or Right only shows a usage hint and returns. Empty text
                // with plus or minus still reaches the switch.
                if (e.KeyCode == Keys.Left)
                    StaticDelegate._SetLblMsg("改价格请输入：价格+ ←");
                if (e.KeyCode == Keys.Right)
                    StaticDelegate._SetLblMsg("改数量请输入：数量+ →");
                if (e.KeyCode == Keys.Left || e.KeyCode == Keys.Right)
                    return;
            }
            switch (e.KeyCode)
            {
                case Keys.Right:
                    // Unparsable text becomes -1 and fails the range check. The item_flag "01" or
                    // "02" of the current cart line decides how FormatNum rounds.
                    decimal qty = Utils.TryDecimal(strTxt, -1);
                    bool b = (ShoppingCatController.GetOrderItem()?.bi_T_Item_Info?.item_flag == "01") || (ShoppingCatController.GetOrderItem()?.bi_T_Item_Info?.item_flag == "02");
                    qty = qty.FormatNum(b);
                    // Accepts only 0 < qty <= 10000. For example, "3" passes, while "0", "abc" and
                    // "20000" show an error and keep the text in the box.
                    if (qty <= 0 || qty > 10000)
                    {
                        StaticDelegate._SetLblMsg("请输入正确的数量！");
                        return;
                    }
                    ShoppingCatController.SaleQtyNum(false, "", qty);
                    break;
                case Keys.Left:
                    decimal price = Utils.TryDecimal(strTxt, -1);
                    price = price.FormatPrice();
                    // Accepts only 0 < price <= 1000000 after FormatPrice.
                    if (price <= 0 || price > 1000000)
                    {
                        StaticDelegate._SetLblMsg("请输入正确的价格！");
                        return;
                    }
                    ShoppingCatController.SalePrice(price);
                    break;
                case Keys.Oemplus:
                    // Requires exactly Shift, so Ctrl+Shift+= does not step the quantity.
                    if (Control.ModifierKeys == Keys.Shift)//数量+1
                    {
                        ShoppingCatController.SaleQtyNum(true, "+", 0);
                    }
                    break;
                case Keys.Add:
                    ShoppingCatController.SaleQtyNum(true, "+", 0);
                    break;
                case Keys.Subtract:
                case Keys.OemMinus:
                    ShoppingCatController.SaleQtyNum(true, "-", 0);
                    break;
            }
            // The box is cleared after any switch case, including keys that matched nothing, but
            // not after the early error returns.
            txtUser.Text = string.Empty;
        }

        /// <summary>
        /// 销售界面显示多个商品后选择，根据用户选择返回单个商品
        /// </summary>
        /// <param name="item_Infos"></param>
        /// <returns></returns>
        public bi_item GetItemInfos(List<bi_item> item_Infos, string GUID = "")
        {
            // Shows a modal list of the matches. OK returns the entry at the dialog's selected
            // index; any other result returns null.
            using (FrmSaleSelItem customerinfo = new MILELOR.Cloud.POS.Pub.FrmSaleSelItem(item_Infos))
            {
                if (customerinfo.ShowDialog().DialogResultIsOK())
                {
                    return item_Infos[customerinfo.iSelItemId];
                }
                else
                {
                    return null;
                }
            }

        }

        public void ShowItemInfos(Model.Item.ItemQueryParam itemQueryParam, List<bi_item> item_Infos)
        {
            // Invoke runs the body on the UI thread and blocks the caller until it finishes, so
            // this method can be called from a worker thread.
            this.Invoke(new System.Threading.ThreadStart(() =>
            {
                // No match hands the query to CheckCreateNewItem.
                if (item_Infos == null || item_Infos.Count == 0)
                {
                    itemController.CheckCreateNewItem(itemQueryParam);
                }
                else
                {
                    // In the all-display style every match is bound into the item grid starting at
                    // page 1. The page count comes from SumPage with the same tile-count-minus-one
                    // size as DrawUCControl_NextPage.
                    if (CommonStatic.IsChoiceFormStyle(Model.Enum.EnumFormStyle.全部显示))
                    {
                        itemController.BindPanelItem(this.panlFill, new bi_item()
                        {
                            iPageCount = itemController.SumPage(item_Infos.Count, this.panlFill.Controls.Count - 1),
                            iPageIndex = 1
                        }, item_Infos, itemQueryParam);
                    }
                    else if (CommonStatic.IsFormStyle_List() && item_Infos.Count > 1)
                    {
                        //之前列表窗口
                        bi_item item = GetItemInfos(item_Infos);
                        // Cancelling the selection dialog adds nothing.
                        if (item == null) return;
                        item_Infos = new List<bi_item>() { item };
                    }
                    // Exactly one result, found directly or picked, is added to the sale. The
                    // scanned text is recorded on it as scan_barcode.
                    if (item_Infos.Count == 1)
                    {
                        var item = item_Infos.FirstOrDefault();
                        item.scan_barcode = itemQueryParam.Contition;
                        itemController.AddCheckItem(item);
                    }
                }
            }));
        }
        private void lblAccount_Click(object sender, EventArgs e)
        {

            SettleAccountsParmeter settleAccountsParmeter = new SettleAccountsParmeter();
            // A string passed as sender becomes the pay code type. Clicks and MainkeyOpertion pass
            // non-strings, so the default parameter is used.
            if (sender is string PayCodeType)
            {
                settleAccountsParmeter.PayCodeType = PayCodeType;
            }
            StaticDelegate._SettleAccounts(settleAccountsParmeter);
        }

        private void txtUser_TextChanged(object sender, EventArgs e)
        {
            // Shows the placeholder label only while the box is empty.
            if (string.IsNullOrEmpty(txtUser.Text))
                lblTS.Visible = true;
            else
                lblTS.Visible = false;
        }
        public bool FrmKeyBorad()
        {
            // Closes the open form named FrmKeyBorad and reports whether there was one.
            if (Application.OpenForms["FrmKeyBorad"] != null)
            {
                Application.OpenForms["FrmKeyBorad"].Close();
                return true;
            }
            return false;
        }
        FrmKeyboardCommon keyboard = null;
        private void lblKeyboard_Click(object sender, EventArgs e)
        {
            // Style 0 opens the numeric keyboard form and keeps a reference to it in keyboard; any
            // other style shows a keyboard without keeping one.
            if (SysPara.Instance.setupOpSet.PosMainKeyboardStyle == 0)
            {
                keyboard = (FrmKeyboardCommon)ShowKeyBorard.ShowKeyboradNum(this.FindForm(), txtUser);
            }
            else
            {
                ShowKeyBorard.ShowNum(this.FindForm(), txtUser);
            }
        }

        public void SetLblMsg(string text)
        {
            // Messages are shown only in the all-display form style. An empty text clears the
            // label without the prefix.
            if (!CommonStatic.IsChoiceFormStyle(Model.Enum.EnumFormStyle.全部显示))
                return;

            if (string.IsNullOrEmpty(text))
                this.lblMsg.Text = text;
            else
                this.lblMsg.Text = "提示：" + text;
        }


        private void btnPYCode_Click(object sender, EventArgs e)
        {
        }

        public void lblTS_Click(object sender, EventArgs e)
        {
            if (this.Visible)
                txtUser.Focus();
        }

        #region 主键映射方法
        /// <summary>
        /// Maps main-key names to actions. Add and Cut both go through ChangeQtyPrice, so e.KeyCode
        /// decides between plus and minus.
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
                    btnPYCode.PerformClick();
                    break;
                case "VPay":
                    lblVPay_Click(null, null);
                    break;
                case "Enter":
                    // Settles only when the box is empty. Non-empty text is left for
                    // txtUser_KeyDown to add as an item.
                    if (string.IsNullOrWhiteSpace(txtUser.Text))
                        lblAccount_Click(null, null);
                    break;
            }

        }
        #endregion



        private void lblVPay_Click(object sender, EventArgs e)
        {
            SettleAccountsParmeter settleAccountsParmeter = new SettleAccountsParmeter();
            // The WZF pay type is always set. A string sender also supplies the pay code itself.
            settleAccountsParmeter.PayCodeType = "WZF";
            if (sender is string)
                settleAccountsParmeter.pay_code = (string)sender;
            StaticDelegate._SettleAccounts(settleAccountsParmeter);
        }

        private void btnQueryType_Click(object sender, EventArgs e)
        {
            itemController.ChangeQueryType(btnQueryType);
        }

        public void LoadQueryType()
        {
            itemController.LoadQueryType(btnQueryType);
        }

        private void txtUser_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Marks plus and minus as handled so these characters never reach the entry text.
            // Quantity steps for these keys go through MainkeyOpertion.
            if (e.KeyChar == '+' || e.KeyChar == '-')
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Attaching true first removes, then adds, each handler. Removing a handler that is not
        /// attached does nothing, so it never runs twice. Passing false detaches both, which stops
        /// refocusing and code entry.
        /// </summary>
        public void GetOrLostFocus(bool bFocus)
        {
            if (bFocus)
            {
                this.txtUser.Leave -= new System.EventHandler(this.txtUser_Leave);
                this.txtUser.Leave += new System.EventHandler(this.txtUser_Leave);
                this.txtUser.KeyDown -= new System.Windows.Forms.KeyEventHandler(this.txtUser_KeyDown);
                this.txtUser.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtUser_KeyDown);
            }
            else
            {
                this.txtUser.KeyDown -= new System.Windows.Forms.KeyEventHandler(this.txtUser_KeyDown);
                this.txtUser.Leave -= new System.EventHandler(this.txtUser_Leave);
            }
        }
    }
}
