/*
 * Lays out the left tool buttons, applies company branding, binds the product category and product
 * tile panels, and turns a tapped product tile into a sale line. InitializeData wires the category
 * and product controls' events and binds the top-level categories. LoadItemCls then reads
 * whichever parent and sub category button is checked and binds the first page of products.
 * Clicking a category rebuilds the sub category panel and the product list. Clicking a product
 * runs itemInfo_ItemInfoChange, which under a lock checks the deal, the sale flag and the return
 * mode, then either hands the item to itemInfo_LS or, in the clothing trade, resolves colour and
 * size through BindColorCm (and a batch dialog when enabled) before calling itemInfo_FZ. The form
 * fields indexPage, queryType, itemParam and sellWay are shared across these steps.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Data;
using System.IO;

using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Utility;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Cloud.POS.Pay;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Device;
using MILELOR.Cloud.POS.Transfer;
using MILELOR.Cloud.POS.Transfer.LocalHost;
using MILELOR.Cloud.POS.Transfer.LocalHost.Request;
using MILELOR.Cloud.POS.DAL;

namespace MILELOR.Cloud.POS
{
    public partial class FrmMain : FrmBase
    {
        /// <summary>
        /// 设置按钮位置
        /// </summary>
        private void SetButtonLocation()
        {
            //左侧按钮总高度   
            int menuHeight = pnlTool.Height;
            //第一个按钮位置
            int buttonX = btnAdd.Location.X;
            int buttonY = btnAdd.Location.Y;
            //按钮高度
            int buttonHeight = btnAdd.Height;
            //按钮宽度
            int buttonWidth = btnAdd.Width;
            //每个按钮间隔
            int interva = 1;
            //求出每个按钮的高度
            int everyBtn = (menuHeight - interva * 12 - 58) / 11;
            //备注 退出 默认高度
            btnMore.Height = btnToken.Height = everyBtn;

            // everyBtn splits what is left of pnlTool, after 12 one-pixel gaps and the 58-pixel
            // pay button, among 11 buttons using integer division. For a 620-pixel panel: (620 -
            // 12 - 58) / 11 = 50, so each of the eleven upper buttons, including btnMore and
            // btnToken above, is 50 high.
            btnAdd.Height = btnSub.Height = bntQty.Height = btnDel.Height = btnDiscount.Height = btnChange.Height = btnSaveSale.Height = btnVip.Height = btnGive.Height = everyBtn;
            //结算按钮高度
            bntPay.Height = 58;

            // Button n, counting from 1, sits at y = n gaps + (n - 1) button heights, so each
            // starts one pixel below the previous one. With everyBtn = 50, btnAdd is at 1, btnSub
            // at 52 and btnMore at 511, ending at 561.
            btnAdd.Location = new Point(2, interva);
            btnSub.Location = new Point(2, interva * 2 + everyBtn);
            bntQty.Location = new Point(2, interva * 3 + everyBtn * 2);
            btnDel.Location = new Point(2, interva * 4 + everyBtn * 3);
            btnDiscount.Location = new Point(2, interva * 5 + everyBtn * 4);
            btnChange.Location = new Point(2, interva * 6 + everyBtn * 5);
            btnSaveSale.Location = new Point(2, interva * 7 + everyBtn * 6);
            btnVip.Location = new Point(2, interva * 8 + everyBtn * 7);
            btnGive.Location = new Point(2, interva * 9 + everyBtn * 8);
            btnToken.Location = new Point(2, interva * 10 + everyBtn * 9);
            btnMore.Location = new Point(2, interva * 11 + everyBtn * 10);
            // The pay button is anchored to the panel bottom rather than stacked: 620 - 59 = 561,
            // directly under btnMore in the example. When the division leaves a remainder, the
            // spare pixels show as a gap above this button; 625 gives 50 with 5 left over, so the
            // gap is 5 pixels.
            bntPay.Location = new Point(2, menuHeight - 59);
        }       

        /// <summary>
        /// 显示背景图片
        /// </summary>
        private void ShowBackImage()
        {
            // Uses an image compiled into the resources assembly, so no file on disk is read here.
            pnlTitle.BackgroundImage = global::MILELOR.Cloud.POS.ResourcesEx.Properties.Resources.mainTopMY;
            this.Text = "星河POS母婴-触屏版";
        }

        /// <summary>
        /// 初始化公司信息
        /// </summary>
        private void LoadCompanyInfo()
        {
            // Any exception is logged and swallowed, so labels assigned before it keep their new
            // text and the later steps are skipped.
            try
            {
                // Appends rather than replaces, so lblMsg keeps its designer text as a prefix, and
                // a second call would append the product name again.
                lblMsg.Text += SysPara.Company.ProName;
                //资源软件
                tslInc.Text = SysPara.Company.Inc;
                //加载电话号码
                if (!string.IsNullOrWhiteSpace(SysPara.Company.Tel))
                    tslTel.Text = "电话：" + SysPara.Company.Tel;
                // In OEM mode the logo is an optional PNG in the application folder named after
                // the product name plus ".png"; if the file is absent the designer logo stays.
                if (SysPara.Oem)
                {
                    string logoPath = Path.Combine(Xml.AppPath, SysPara.Company.ProName + ".png");
                    // Image.FromFile keeps the file open while the image is in use, so the PNG
                    // cannot be replaced while the form shows it.
                    if (System.IO.File.Exists(logoPath))
                        picLog.BackgroundImage = Image.FromFile(logoPath);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMain), ex);
            }
        }

        /// <summary>
        /// 数据初始化
        /// </summary>
        private void InitializeData()
        {
            string itemType;
            //计算当前分辨率
            Rectangle scrRect = Screen.PrimaryScreen.Bounds;
            // Only a primary screen width of exactly 800 pixels triggers this compact layout; any
            // other width keeps the designer layout.
            if (scrRect.Width == 800)
            {
                pnlLeftSubMeun.Width = 80;
                panel3.Width = 200;
                // The panel shrinks by 40 pixels here, while each button inside it shrinks by 10
                // in the loop below.
                pnlTool.Width = pnlTool.Width - 40;
                int deptMove = 0;
                // Each Bntex is made 5 pixels shorter and shifted up by 9 pixels more than the one
                // before, in Controls order: first 0, second 9, third 18. The buttons only stay in
                // order if Controls lists them from top to bottom.
                foreach (Control item in pnlTool.Controls)
                {
                    if (item is Bntex)
                    {
                        item.Width = item.Width - 10;
                        item.Height = item.Height - 5;
                        item.Location = new Point(2, item.Location.Y - deptMove);
                        deptMove = deptMove + 9;
                    }
                }
                // Set after the loop so the pay button lands 53 pixels above the panel bottom,
                // whatever shift the loop applied to it.
                bntPay.Location = new Point(2, pnlTool.Height - 53);
                txtBarcode.Width = txtBarcode.Width - 30;
                panelLine1.Height = panelLine1.Height - 10;
                panelLine3.Height = panelLine3.Height - 40;
                // Each font and offset below is a fixed amount applied to the current position, so
                // running this block twice would shift the labels twice.
                lblSheetNo.Font = new Font("黑体", 11);
                // lblMianSheetno is shown only in this compact layout, nudged 5 pixels down.
                lblMianSheetno.Visible = true;
                lblMianSheetno.Location = new Point(3, lblMianSheetno.Location.Y + 5);
                // One Font instance is shared by all the operator, member and salesman labels.
                Font fontMember = new Font("微软雅黑", 8);
                lblMianSheetno.Font = fontMember;
                pnlSaleDetail.Width = pnlSaleDetail.Width - 70;
                lblOperId.Font = fontMember;
                lblOperIdtitle.Font = fontMember;
                lblVipName.Font = fontMember;
                lblVipNameTitle.Font = fontMember;
                lblVipNo.Font = fontMember;
                lblVipNotitle.Font = fontMember;
                lblSaleMantitle.Font = fontMember;
                lblSaleMan.Font = fontMember;
                lblOperId.Location = new Point(lblOperId.Location.X - 15, lblOperId.Location.Y);
                lblSaleMantitle.Location = new Point(lblSaleMantitle.Location.X-30, lblSaleMantitle.Location.Y);
                lblSaleMan.Location = new Point(lblSaleMan.Location.X - 40, lblSaleMan.Location.Y);
                lblVipNo.Location = new Point(lblVipNo.Location.X-20, lblVipNo.Location.Y);
                lblVipNameTitle.Location = new Point(lblVipNameTitle.Location.X - 50, lblVipNameTitle.Location.Y);
                lblVipName.Location = new Point(lblVipName.Location.X - 60, lblVipName.Location.Y);
                label12.Location = new Point(label12.Location.X - 30, label12.Location.Y);
                lblSoftId.Location = new Point(lblSoftId.Location.X-30, lblSoftId.Location.Y);
                label17.Location = new Point(label17.Location.X-50, label17.Location.Y);

                lblNetTitle.Location = new Point(lblNetTitle.Location.X-100, lblNetTitle.Location.Y);
                lblUpdata.Location = new Point(lblUpdata.Location.X - 50, lblUpdata.Location.Y);
                lblNet.Location = new Point(lblNet.Location.X - 100, lblNet.Location.Y);
            }
            itemType = string.Empty;
            // Each call to InitializeData adds another subscription with +=, so calling it twice
            // would run each handler twice per event.
            itemCls.ItemClsChange += new Action<object, EventArgs>(itemCls_ItemClsChange);
            itemCls.ItemSubClsChange += new Action<object, EventArgs>(itemSubCls_ItemClsChange);
            itemCls.ItemClsPageSize += new Action<int>(itemCls_ItemClsPageSize);
            itemCls.ItemSubClsPageSize += new Action<int>(itemCls_ItemSubClsPageSize);
            itemInfo.ItemInfoChange += new Action<object, EventArgs>(ItemInfo_ClickItemChange);
            itemInfo.EnterChange += new Action<object, EventArgs>(itemInfo_EnterChange);
            itemInfo.NextPage += new Action<object, EventArgs>(itemInfo_NextPage);
            itemInfo.PrePage += new Action<object, EventArgs>(itemInfo_PrePage);
            // Binds the top-level categories (parent "0", first page) into penItemCls. This must
            // come before LoadItemCls, which scans that panel for the checked button.
            itemCls.BindItemCls(penItemCls, new bi_clsparam() { parentNo = "0", pageIndex = 1 });
            LoadItemCls();
            // Start sets Enabled back to true, so the clock timer ends up running; disabling it
            // first restarts the interval if it was already running.
            tmrNow.Enabled = false;
            tmrNow.Start();
            ResetSale();
            // The title shows the system parameter stored under key 1009, followed by the branch
            // name in square brackets.
            lblSoftName.Text = BizSysParam.GetValue(1009.ToStringEx()) + " [" + BizBranchInfo.GetBranch_name(SysPara.BranchNo) + "]";
            lblNet.Text = SysPara.Net ? "联网" : "断网";
            lblJh.Text = string.Format("机号：{0}", SysPara.Jh);
        }

        /// <summary>
        /// 绑定商品类别信息
        /// </summary>
        private void LoadItemCls()
        {
            // itemType ends as the checked sub category's tag if there is one, otherwise the
            // checked parent's tag, otherwise empty; that value is the category filter for the
            // product query.
            string itemType = string.Empty;
            //查询所有的父类   
            foreach (Control item in penItemCls.Controls)
            {
                // Only the first checked parent is used. Its sub categories are bound from page 1,
                // and that must happen before the second loop reads pnlSubItemType.
                if (item is BtnState && ((BtnState)item).Checked)
                {
                    itemType = item.Tag.ToStringEx();
                    itemCls.BindSubItemCls(pnlSubItemType, new bi_clsparam()
                    {
                        parentNo = item.Tag.ToStringEx(),
                        pageIndex = 1
                    });
                    break;
                }
            }
            foreach (Control item in pnlSubItemType.Controls)
            {
                if (item is BtnState && ((BtnState)item).Checked)
                {
                    itemType = item.Tag.ToStringEx();
                    break;
                }
            }
            // indexPage and queryType are form fields, so this query keeps the current page and
            // query type; itemParam is a field that the click handlers below also replace.
            itemParam = new bi_itemparam() { pageIndex = indexPage, itemCls = itemType, queryType = queryType };

            itemInfo.BindItemData(pnlItemDetail, itemParam, 0, 0);
        }

        #region 排序断定

        private void LoadAutoLoadTimer()
        {
            // Stopping first makes a changed ShopTime take effect on reload, and leaves the timer
            // off when auto notify is off and no sound path is set.
            tmrGetShopOrder.Stop();
            //如果活动自动获取单据打开,声音提示打开
            if (BizTimeLoadInstance.Instance.setupSet.setupOpSet.IsAutoShopNotify ||
                !string.IsNullOrWhiteSpace(BizTimeLoadInstance.Instance.setupSet.setupOpSet.SoundPath))
            {
                // ShopTime is multiplied by 1000, so a value of 30 gives an Interval of 30000.
                tmrGetShopOrder.Interval = 1000 * BizTimeLoadInstance.Instance.setupSet.setupOpSet.ShopTime;
                tmrGetShopOrder.Start();
            }
        }

        private void OperGrant()
        {
            string menuStr = string.Empty;
        }

        #endregion

        #region 加载类别

        /// <summary>
        /// 点击主类
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void itemCls_ItemClsChange(object sender, EventArgs e)
        {
            // Switching parent resets the sub category page to 1 and loads the first page of the
            // clicked parent's sub categories. The sender must be a BtnState whose Tag holds the
            // parent number.
            clsSubIndex = 1;
            GetItemSubClsInfo(new bi_clsparam()
            {
                pageIndex = 1,
                parentNo = ((BtnState)sender).Tag.ToStringEx()
            });
        }

        /// <summary>
        /// 根据大、小类编号加载类别信息
        /// </summary>
        /// <param name="param"></param>
        private void GetItemSubClsInfo(bi_clsparam param)
        {
            string itemType = string.Empty;
            // The old sub buttons are copied out so they can be disposed after Clear.
            // Controls.Clear removes them without disposing them, and disposing a control while
            // iterating the live collection would remove it from under the loop.
            Control[] oldSubButtons = new Control[pnlSubItemType.Controls.Count];
            pnlSubItemType.Controls.CopyTo(oldSubButtons, 0);
            pnlSubItemType.Controls.Clear();
            foreach (Control oldButton in oldSubButtons)
                oldButton.Dispose();
            // Update repaints the now empty panel before the new buttons are bound.
            pnlSubItemType.Update();
            // A new parent always starts the product list on page 1.
            indexPage = 1;
            // The left sub menu is hidden when the parent has no sub categories.
            if (itemCls.GetSubItemClsNum(param) == 0)
            {
                pnlLeftSubMeun.Visible = false;
            }
            else
            {
                pnlLeftSubMeun.Visible = true;
            }
            itemCls.BindSubItemCls(pnlSubItemType, param);
            //默认选中第一个
            foreach (Control item in pnlSubItemType.Controls)
            {
                if (item is BtnState && ((BtnState)item).Checked)
                {
                    itemType = item.Tag.ToStringEx();
                    break;
                }
            }
            pnlItemDetail.Update();
            pnlItemDetail.Controls.Clear();
            // Products are queried by the clicked parent's number, with parent_no set to "0".
            itemParam = new bi_itemparam() { pageIndex = indexPage, itemCls = param.parentNo, parent_no = "0", queryType = queryType };

            itemInfo.BindItemData(pnlItemDetail, itemParam, 0, 0);
        }

        /// <summary>
        /// 小类点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void itemSubCls_ItemClsChange(object sender, EventArgs e)
        {
            // A sub category click always resets to page 1. When isChangeQuerParam returns true
            // for the new parameters, the method stops without rebinding the product panel.
            indexPage = 1;
            if (isChangeQuerParam(new bi_itemparam()
            {
                pageIndex = indexPage,
                itemCls = ((BtnState)sender).Tag.TryStr()
            }))
                return;

            // This itemParam sets only the page and the category, so queryType and parent_no keep
            // bi_itemparam's defaults.
            itemParam = new bi_itemparam() { pageIndex = indexPage, itemCls = ((BtnState)sender).Tag.TryStr() };
            itemInfo.BindItemData(pnlItemDetail, itemParam, 0, 0);
        }

        #endregion

        #region 商品点击事件

        void ItemInfo_ClickItemChange(object sender, EventArgs e)
        {
            // With real-time query on, the barcode box is cleared before the product is added, so
            // typed search text does not stay after a tap.
            if (SysPara.Instance.setupOpSet.IsRealTimeQuery)
            {
                txtBarcode.Text = "";
            }
            // A tap always passes isClick = true and an empty search key.
            itemInfo_ItemInfoChange(sender, e);
        }

        private void itemInfo_ItemInfoChange(object sender, EventArgs e, bool isClick = true, string searchKey = "")
        {
            // objAddItem serializes additions, so two taps or scans cannot build sale lines at the
            // same time.
            lock (objAddItem)
            {
                try
                {
                    // qty is passed on to the add methods; it becomes false when item_flag is "01"
                    // or "02".
                    bool qty = true;
                    // With no open deal, the deal form is shown; if there is still no deal number
                    // afterwards, the product is dropped without a message.
                    if (string.IsNullOrWhiteSpace(SysPara.DealNo))
                    {
                        ShowMoreFrm(ChildrenFrm.DealNow);
                    }

                    if (string.IsNullOrWhiteSpace(SysPara.DealNo))
                    {
                        return;
                    }
                    // sender must be a UserItem; any other type throws, and the catch below logs
                    // it.
                    UserItem uItem = (UserItem)sender;
                    if (uItem.itemInfo.item_flag == "01" || uItem.itemInfo.item_flag == "02")
                    {
                        qty = false;
                    }

                    // Only sale_flag "1" is sellable; any other value, including null, shows a
                    // message and stops.
                    if (uItem.itemInfo.sale_flag != "1")
                    {
                        MessageBoxEx.Show(this, string.Format("【{0}】商品不允许销售", ((UserItem)sender).itemInfo.item_name));
                        return;
                    }
                    // In order-based return mode with isNoPayRet set, no products may be added.
                    if (sellWay == SellWay.按单退货 && isNoPayRet)
                    {
                        MessageBoxEx.Show(this, "按单退货不允许添加商品！");
                        return;
                    }
                    if (SysPara.Trade == PosTrade.服装行业)
                    {
                        bi_itemcolorcm itemColorCm = new bi_itemcolorcm();
                        bool isCancle = false;
                        // The assignment stores whether itemcs_flag is "1" in isPrimary and
                        // branches on that value. Such an item is a pack: each member returned by
                        // GetPackDetailModels is added as its own line, named with the pack name
                        // in brackets in front (pack A with member B gives [A]B), and its
                        // master_id is set to the pack's id.
                        if (uItem.itemInfo.isPrimary = uItem.itemInfo.itemcs_flag == "1")
                        {
                            BizSpecPackDetail specPackDetail = new BizSpecPackDetail();
                            List<bi_item> packList = specPackDetail.GetPackDetailModels(uItem.itemInfo.item_id);
                            // Per member: a null colour/size with isCancle true (picker cancelled)
                            // skips only that member, a null without a cancel stops the whole pack
                            // with a message, and cancelling the batch dialog stops the rest of
                            // the pack. Members already added stay in the sale.
                            for (int i = 0; i < packList.Count; i++)
                            {
                                packList[i].item_name = string.Format("[{0}]{1}", uItem.itemInfo.item_name, packList[i].item_name);
                                packList[i].master_id = uItem.itemInfo.item_id;
                                // The colour/size lookup and the batch dialog below both use
                                // the member's id.
                                itemColorCm = BindColorCm(uItem, searchKey, ref isCancle, packList[i].item_id.ToStringEx());
                                if (itemColorCm != null)
                                {
                                    // The batch picker appears only when the member has valid_flag
                                    // "1" and the system setting IsPosSalePC is "1". Its choice is
                                    // stored on the tapped UserItem and on its itemInfo.
                                    if (packList[i].valid_flag == "1" && BizSystem.GetValue("IsPosSalePC", false) == "1")
                                    {
                                        using (FrmSelPCNo frmPC = new FrmSelPCNo(SysPara.StockNo, packList[i].item_id, itemColorCm.color_id, itemColorCm.cm_id))
                                        {
                                            frmPC.TopMost = true;
                                            frmPC.StartPosition = FormStartPosition.CenterScreen;
                                            if (frmPC.ShowDialog() == DialogResult.OK)
                                            {
                                                uItem.itemInfo.pcNo = uItem.pcNo = frmPC.pcNo;
                                                uItem.itemInfo.birthDate = uItem.birthDate = frmPC.birthDate;
                                                uItem.itemInfo.validDate = uItem.validDate = frmPC.validDate;
                                            }
                                            else
                                            {
                                                return;
                                            }
                                        }
                                    }
                                    // The chosen colour and size are copied onto both uItem and
                                    // its itemInfo before itemInfo_FZ builds the line, so each
                                    // member overwrites the previous member's values.
                                    uItem.itemInfo.color_id = uItem.colorId = itemColorCm.color_id;
                                    uItem.itemInfo.color_name = uItem.colorName = itemColorCm.color_name;

                                    uItem.itemInfo.cm_id = uItem.cmId = itemColorCm.cm_id;
                                    uItem.itemInfo.cm_name = uItem.cmName = itemColorCm.cm_name;
                                    uItem.itemInfo.colorcm_bar = uItem.colorcmBar = itemColorCm.colorcm_bar;
                                    itemInfo_FZ(uItem, qty, itemColorCm, isClick, packList[i]);
                                    // The bar code is cleared after each add because a non-empty
                                    // colorcm_bar on a later tap would skip colour and size
                                    // selection in the branch below.
                                    uItem.itemInfo.colorcm_bar = string.Empty;
                                }
                                else
                                {
                                    if (!isCancle)
                                    {
                                        MessageBoxEx.Show(this, "颜色尺码全部停用,不能销售！");
                                        return;
                                    }
                                }
                            }
                            // The pack itself is never added as a line; once its members are done,
                            // the method returns.
                            return;
                        }
                        else
                        {
                            SalePriceRet salePriceRet = new SalePriceRet();
                            // The price comes from the item, its unit type and the current member
                            // settings. A price of 0 blocks the sale unless item_flag is "03".
                            salePriceRet = BizPrice.GetSalePrice(uItem.itemInfo, uItem.unit_type, vipType, isIntegral, 0, vipInfo, 0);
                            if (salePriceRet.Price.Value == 0 && uItem.itemInfo.item_flag != "03")
                            {
                                MessageBoxEx.Show(this, "价格未录入,不能销售！");
                                return;
                            }
                            // A colorcm_bar already on the item means colour and size are known,
                            // so the picker is skipped and the item's own values are reused.
                            if (!string.IsNullOrWhiteSpace(uItem.itemInfo.colorcm_bar))
                            {
                                itemColorCm.color_id = uItem.itemInfo.color_id;
                                itemColorCm.color_name = uItem.itemInfo.color_name;
                                itemColorCm.cm_id = uItem.itemInfo.cm_id;
                                itemColorCm.cm_name = uItem.itemInfo.cm_name;
                                itemColorCm.colorcm_bar = uItem.itemInfo.colorcm_bar;
                            }
                            else
                            {
                                // Otherwise BindColorCm either picks the only combination or asks
                                // the user to choose.
                                itemColorCm = BindColorCm(uItem, searchKey, ref isCancle);
                            }
                            if (itemColorCm != null)
                            {
                                // Same batch rule as for pack members, but using the item's own
                                // id; cancelling the dialog drops the item.
                                if (uItem.itemInfo.valid_flag == "1" && BizSystem.GetValue("IsPosSalePC", false) == "1")
                                {
                                    using (FrmSelPCNo frmPC = new FrmSelPCNo(SysPara.StockNo, uItem.itemInfo.item_id, itemColorCm.color_id, itemColorCm.cm_id))
                                    {
                                        frmPC.TopMost = true;
                                        frmPC.StartPosition = FormStartPosition.CenterScreen;
                                        if (frmPC.ShowDialog() == DialogResult.OK)
                                        {
                                            uItem.itemInfo.pcNo = uItem.pcNo = frmPC.pcNo;
                                            uItem.itemInfo.birthDate = uItem.birthDate = frmPC.birthDate;
                                            uItem.itemInfo.validDate = uItem.validDate = frmPC.validDate;
                                        }
                                        else
                                        {
                                            return;
                                        }
                                    }
                                }
                                uItem.itemInfo.color_id = uItem.colorId = itemColorCm.color_id;
                                uItem.itemInfo.color_name = uItem.colorName = itemColorCm.color_name;

                                uItem.itemInfo.cm_id = uItem.cmId = itemColorCm.cm_id;
                                uItem.itemInfo.cm_name = uItem.cmName = itemColorCm.cm_name;
                                uItem.itemInfo.colorcm_bar = uItem.colorcmBar = itemColorCm.colorcm_bar;
                                itemInfo_FZ(uItem, qty, itemColorCm, isClick);
                                uItem.itemInfo.colorcm_bar = string.Empty;
                            }
                            else
                            {
                                // A cancelled picker returns silently; only a null without a
                                // cancel means no active combination was found.
                                if (!isCancle)
                                {
                                    MessageBoxEx.Show(this, "颜色尺码全部停用,不能销售！");
                                    return;
                                }
                            }
                        }

                    }
                    else
                    {
                        // Outside the clothing trade, colour and size are not involved and the
                        // item goes straight to itemInfo_LS.
                        itemInfo_LS(uItem, qty, isClick);
                    }
                }
                catch (Exception ex)
                {
                    Log.WriteLog(typeof(FrmMain), ex);
                }
            }
        }

        /// <summary>
        /// Returns the colour/size combination to sell for an item, or null. isCancle is true only
        /// when the user closed the picker without choosing; null with isCancle false means the
        /// lookup returned no rows or a null table.
        /// </summary>
        private bi_itemcolorcm BindColorCm(UserItem uItem, string searchKey, ref bool isCancle, string itemId = "")
        {
            isCancle = false;
            bi_itemcolorcm itemColorCm = null;
            List<bi_color> addColors = new List<bi_color>();
            // A non-empty itemId, passed for pack members, overrides the tapped item's id; it must
            // be numeric text for ToIntEx.
            int itemIdF = uItem.itemInfo.item_id;
            if (!string.IsNullOrEmpty(itemId))
                itemIdF = itemId.ToIntEx();
            int softId = SysPara.softid;
            BizClothColorCm clothColorCm = new BizClothColorCm();
            // searchKey is passed through to SelectColorCm unchanged; taps pass an empty key.
            DataTable dtColorCm = clothColorCm.SelectColorCm(softId, itemIdF, searchKey);
            if (dtColorCm != null && dtColorCm.Rows.Count > 0)
            {
                // Exactly one row is used without asking the user.
                if (dtColorCm.Rows.Count == 1)
                {
                    itemColorCm = new bi_itemcolorcm();
                    itemColorCm.color_id = UtilityHandler.ToIntEx(dtColorCm.Rows[0]["color_id"]);
                    itemColorCm.color_name = UtilityHandler.ToStringEx(dtColorCm.Rows[0]["color_name"]);
                    itemColorCm.cm_id = UtilityHandler.ToIntEx(dtColorCm.Rows[0]["cm_id"]);
                    itemColorCm.cm_name = UtilityHandler.ToStringEx(dtColorCm.Rows[0]["cm_name"]);
                    // The bar code is looked up by filtering the same table on softid, item_id,
                    // color_id and cm_id, so the table must carry those columns; with no matching
                    // row, colorcm_bar stays unset.
                    DataRow[] dr = dtColorCm.Select("softid =" + SysPara.softid + " and item_id=" + itemIdF.ToString() + " and color_id=" + itemColorCm.color_id.ToString() + " and cm_id=" + itemColorCm.cm_id.ToStringEx());
                    if (dr != null && dr.Length > 0)
                    {
                        itemColorCm.colorcm_bar = UtilityHandler.ToStringEx(dr[0]["colorcm_bar"]);
                    }
                }
                else
                {
                    // Two or more rows open the picker, placed to the right of the sale detail and
                    // tool panels, below the title and category bars, and sized like panel1.
                    // Manual StartPosition makes the form keep that Location.
                    using (FrmColorCm frmFZ = new FrmColorCm(itemIdF, dtColorCm, sellWay))
                    {
                        Point pCenter = PointToScreen(pnlTitle.Location);
                        pCenter.X += (pnlSaleDetail.Size.Width + pnlTool.Size.Width);
                        pCenter.Y += (pnlTitle.Size.Height + penItemCls.Size.Height);
                        frmFZ.Location = pCenter;
                        frmFZ.Size = panel1.Size;
                        frmFZ.TopMost = true;
                        frmFZ.StartPosition = FormStartPosition.Manual;
                        if (frmFZ.ShowDialog() == DialogResult.OK)
                        {
                            itemColorCm = new bi_itemcolorcm();
                            itemColorCm.color_id = frmFZ.color_id;
                            itemColorCm.color_name = frmFZ.color_name;
                            itemColorCm.cm_id = frmFZ.cm_id;
                            itemColorCm.cm_name = frmFZ.cm_name;
                            itemColorCm.colorcm_bar = frmFZ.colorcmbar;
                        }
                        else
                        {
                            isCancle = true;
                            return null;
                        }
                    }
                }
            }
            return itemColorCm;
        }
        #endregion
    }
}
