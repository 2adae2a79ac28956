/*
 * Sets up the main sales form and keeps its product-category and item panels in step with the
 * selected category. InitializeData sizes the weight-panel columns, shrinks and shifts many
 * controls when the primary screen is exactly 800 pixels wide, wires the category, item and static
 * delegate events, binds the first category page, loads the item grid and status texts, and
 * finally labels buttons with their shortcut keys. LoadItemCls and GetItemSubClsInfo both build
 * itemParam from a category number and rebind the first TableLayoutPanelEx inside pnlItemDetail,
 * branching on IsTwoCls between the penTwoItemCls/penTwoCls panels and the
 * pnlSubItemType/pnlLeftSubMeun panels. They share the indexPage, queryType, itemParam and
 * scanBarcode fields.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Model.Static;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Utility;

namespace MILELOR.Cloud.POS
{
    public partial class FrmMain : FrmBase
    {
        private void InitializeData()
        {
            // The weight panel's width minus its status panel is split evenly over four columns,
            // e.g. a 900-pixel panel with a 100-pixel status panel gives four columns of 200
            // pixels each.
            int itemWidth = (this.ucpnlWegiht.Width - ucpnlWegiht.pnlStatus.Width) / 4;
            UIHelper.SetWidth(this.ucpnlWegiht.pnlItemWeight, itemWidth);
            UIHelper.SetWidth(this.ucpnlWegiht.pnlItemPrice, itemWidth);
            UIHelper.SetWidth(this.ucpnlWegiht.pnlItemAmt, itemWidth);
            UIHelper.SetWidth(this.ucpnlWegiht.pnlItemName, itemWidth);

            // Only an exact width of 800 takes the compact layout; widths such as 799 or 1024 keep
            // the designer layout.
            bool isSmall1 = System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width == 800;
            if (isSmall1)
            {
                UIHelper.SetWidth(pnlLeftSubMeun, 80);
                UIHelper.SetWidth(panel3, 200);
                UIHelper.SetWidth(pnlTool, pnlTool.Width - 40);

                // Offset that grows by 9 for each Bntex found, so the first Bntex keeps its Y, the
                // second moves up 9 pixels, the third up 18, and so on. Order follows the Controls
                // collection, and controls that are not Bntex are left alone and do not advance
                // the offset.
                int startLocation = 0;
                foreach (Control control in pnlTool.Controls)
                {
                    bool isBntex = control is Bntex;
                    if (isBntex)
                    {
                        UIHelper.SetWidth(control, control.Width - 10);
                        UIHelper.SetHeight(control, control.Height - 5);
                        // Every Bntex is also pinned to X = 2, so the narrower pnlTool keeps its
                        // buttons against the left edge.
                        UIHelper.SetLocation(control, 2, control.Location.Y - startLocation);

                        startLocation += 9;
                    }
                }

                int width = 0;
                int height = 0;

                // Set after the loop, so this position for bntPay, 53 pixels above the bottom of
                // pnlTool, is the one that holds.
                UIHelper.SetLocation(bntPay, 2, pnlTool.Height - 53);

                width = this.txtBarcode.Width - 30;
                UIHelper.SetWidth(this.txtBarcode, width);

                height = this.panelLine1.Height - 10;
                UIHelper.SetHeight(this.panelLine1, height);
                height = this.panelLine3.Height - 40;
                UIHelper.SetHeight(this.panelLine3, height);

                #region 销售区
                UIHelper.SetFont(this.lblSheetNo, new Font("黑体", 11F));
                // In the compact layout lblMianSheetno is made visible, then moved 5 pixels down
                // and given the smaller shared font below.
                UIHelper.SetControlVisible(this.lblMianSheetno);
                UIHelper.SetLocation(this.lblMianSheetno, 3, this.lblMianSheetno.Location.Y + 5);
                // One Font instance is shared by all the header labels that follow.
                var font = new Font("微软雅黑", 8F);
                UIHelper.SetFont(this.lblMianSheetno, font);

                width = pnlSaleDetail.Width - 70;
                UIHelper.SetWidth(pnlSaleDetail, width);

                UIHelper.SetFont(lblOperId, font);
                UIHelper.SetFont(lblOperIdtitle, font);

                UIHelper.SetFont(lblVipName, font);
                UIHelper.SetFont(lblVipNameTitle, font);

                UIHelper.SetFont(lblVipNo, font);
                UIHelper.SetFont(lblVipNotitle, font);
                UIHelper.SetFont(lblSaleMantitle, font);
                UIHelper.SetFont(lblSaleMan, font);

                // Each label is shifted left by a fixed amount while keeping its Y. Title and
                // value pairs move by different amounts (e.g. lblVipNameTitle by 50, lblVipName by
                // 60), which narrows the gap between them to fit the shorter pnlSaleDetail.
                UIHelper.SetLocation(lblOperId, lblOperId.Location.X - 15, lblOperId.Location.Y);

                UIHelper.SetLocation(lblSaleMantitle, lblSaleMantitle.Location.X - 30, lblSaleMantitle.Location.Y);
                UIHelper.SetLocation(lblSaleMan, lblSaleMan.Location.X - 40, lblSaleMan.Location.Y);

                UIHelper.SetLocation(lblVipNo, lblVipNo.Location.X - 20, lblVipNo.Location.Y);
                UIHelper.SetLocation(lblVipNameTitle, lblVipNameTitle.Location.X - 50, lblVipNameTitle.Location.Y);
                UIHelper.SetLocation(lblVipName, lblVipName.Location.X - 60, lblVipName.Location.Y);
                #endregion

                #region 状态区
                // Status-bar labels are moved left by fixed amounts only; their text and fonts are
                // not changed here.
                UIHelper.SetLocation(label12, label12.Location.X - 30, label12.Location.Y);

                UIHelper.SetLocation(lblSoftId, lblSoftId.Location.X - 30, lblSoftId.Location.Y);

                UIHelper.SetLocation(label17, label17.Location.X - 50, label17.Location.Y);
                UIHelper.SetLocation(lblNetTitle, lblNetTitle.Location.X - 100, lblNetTitle.Location.Y);

                UIHelper.SetLocation(lblUpdata, lblUpdata.Location.X - 50, lblUpdata.Location.Y);
                UIHelper.SetLocation(lblNet, lblNet.Location.X - 100, lblNet.Location.Y);
                #endregion
            }
            // The no-code item button is shown only when the stored value is exactly "1"; any
            // other value, including an empty one, hides it.
            string canSellNoCodeItem = BizSystem.GetValue(SysIds.CanSellNoCodeItem, false);
            UIHelper.SetControlVisible(this.btnZoreCodeItem, canSellNoCodeItem == "1");

            // Category events route top-level and sub-category changes and page-size changes back
            // to this form's handlers.
            itemCls.ItemClsChange += new Action<object, EventArgs>(this.itemCls_ItemClsChange);

            itemCls.ItemSubClsChange += new Action<object, EventArgs>(this.itemSubCls_ItemClsChange);

            itemCls.ItemClsPageSize += new Action<int>(this.itemCls_ItemClsPageSize);

            itemCls.ItemSubClsPageSize += new Action<int>(this.itemCls_ItemSubClsPageSize);

            // 选择商品
            itemInfo.ItemInfoChange += new Action<object, EventArgs>(this.ItemInfo_ClickItemChange);

            itemInfo.EnterChange += new Action<object, EventArgs>(itemInfo_EnterChange);

            // Item clicks and Enter also arrive through StaticDelegateOld, so other code can
            // trigger the same ItemInfo_ClickItemChange and itemInfo_EnterChange handlers that
            // itemInfo's own events use.
            StaticDelegateOld._onClickItem += new StaticDelegateOld.OnClickItem(this.itemInfo_EnterChange);

            StaticDelegateOld._itemInfo_ClickItem += new StaticDelegateOld.ItemInfo_ClickItem(this.ItemInfo_ClickItemChange);

            // StaticDelegate.ResetSale lets other code reset the current sale through this form's
            // ResetSale with an int argument.
            StaticDelegate.ResetSale += new Action<int>(ResetSale);

            itemInfo.NextPage += new Action<object, EventArgs>(itemInfo_NextPage);
            itemInfo.PrePage += new Action<object, EventArgs>(itemInfo_PrePage);

            // bizItemInfo has its own paging events, handled separately from itemInfo's NextPage
            // and PrePage.
            bizItemInfo.AINextPage += new Action<object, EventArgs>(AIitemInfo_NextPage);
            bizItemInfo.AIPrePage += new Action<object, EventArgs>(AIitemInfo_PrePage);

            itemCls.LoadItemClsStyle(penItemCls, penTwoItemCls);
            // Binds the first page of top-level categories, whose parent number is "0".
            itemCls.BindItemClsNew(penItemCls, new bi_clsparam { parentNo = "0", pageIndex = 1 });

            // 是否已经是两层
            bool twoCls = SysPara.Instance.setupOpSet.IsTwoCls;
            if (twoCls)
            {   // 选中第一个商品类别
                // In two-level mode the first category button is selected by calling the change
                // handler directly. A null EventArgs is fine because the handler only reads
                // sender's Tag. If no category buttons exist, nothing is selected.
                BtnState btn = penItemCls.Controls.OfType<BtnState>().FirstOrDefault();
                if (btn != null)
                {
                    this.itemCls_ItemClsChange(btn, null);
                }
            }

            // 如果加载各态，则这个要先运行
            itemInfo.LoadItemStyle(pnlItemDetail, false, true);

            // LoadItemCls looks for the TableLayoutPanelEx that LoadItemStyle builds, so it has to
            // come after it.
            this.LoadItemCls();
            UIHelper.SetEnabled(this.tmrNow, this, false);
            this.tmrNow.Start();

            // The sale is reset only after the item grid and categories are bound.
            this.ResetSale(0);            

            UIHelper.SetControlVisible(this.pnlJS, SysPara.Instance.setupOpSet.IsSetNumFor1);

            // The title shows a system parameter value followed by the branch name in square
            // brackets, e.g. "Name [Branch]".
            UIHelper.SetText(lblSoftName, BizSysParam.GetValue(Utils.ToStringEx(1009)) + " [" + BizBranchInfo.GetBranch_name(SysPara.BranchNo) + "]");
            // The network label reflects SysPara.Net as read at start-up only.
            UIHelper.SetText(lblNet, SysPara.Net ? "联网" : "断网");

            UIHelper.SetText(lblJh, this, string.Format("机号：{0}", SysPara.Jh));

            // Shortcut labels are applied last, after all buttons have their final layout.
            this.SetShutControl();
        }

        /// <summary>
        /// For each known shortcut use, the first matching ShutItem is found and its key text is
        /// added in brackets to the matching button's caption. A use with no entry leaves that
        /// button's designer text unchanged.
        /// </summary>
        private void SetShutControl()
        {
            // Any exception is logged and stops the remaining buttons from being relabelled.
            // Buttons already handled keep their new text.
            try
            {
                ShutItem shutItem = ShutData.ShutLst.Find(p => p.Use == "ChangeNum");
                if (shutItem != null)
                {
                    string shutString = ShutString(shutItem);
                    UIHelper.SetButtonText(this.bntQty, string.Format(@"数量[{0}]", shutString));
                }

                shutItem = ShutData.ShutLst.Find(p => p.Use == "DelItem");
                if (shutItem != null)
                {
                    string shutString = ShutString(shutItem);

                    UIHelper.SetButtonText(this.btnDel, string.Format(@"删除[{0}]", shutString));
                }

                shutItem = ShutData.ShutLst.Find(p => p.Use == "Discount");
                if (shutItem != null)
                {
                    string shutString = ShutString(shutItem);

                    UIHelper.SetButtonText(this.btnDiscount, string.Format(@"折扣[{0}]", shutString));
                }

                shutItem = ShutData.ShutLst.Find(p => p.Use == "ChangePrc");
                if (shutItem != null)
                {
                    string shutString = ShutString(shutItem);

                    UIHelper.SetButtonText(this.btnChange, string.Format(@"改价[{0}]", shutString));
                }

                shutItem = ShutData.ShutLst.Find(p => p.Use == "SaveSale");
                if (shutItem != null)
                {
                    string shutString = ShutString(shutItem);

                    UIHelper.SetButtonText(this.btnSaveSale, string.Format(@"挂单[{0}]", shutString));
                }

                shutItem = ShutData.ShutLst.Find(p => p.Use == "Vip");
                if (shutItem != null)
                {
                    string shutString = ShutString(shutItem);

                    UIHelper.SetButtonText(this.btnVip, string.Format(@"会员[{0}]", shutString));
                }

                shutItem = ShutData.ShutLst.Find(p => p.Use == "Give");
                if (shutItem != null)
                {
                    string shutString = ShutString(shutItem);

                    UIHelper.SetButtonText(this.btnGive, string.Format(@"赠送[{0}]", shutString));
                }

                shutItem = ShutData.ShutLst.Find(p => p.Use == "More");
                if (shutItem != null)
                {
                    string shutString = ShutString(shutItem);

                    UIHelper.SetButtonText(this.btnMore, string.Format(@"更多[{0}]", shutString));
                }

                shutItem = ShutData.ShutLst.Find(p => p.Use == "PYM");
                if (shutItem != null)
                {
                    string shutString = ShutString(shutItem);

                    UIHelper.SetButtonText(this.btnPYM, string.Format(@"拼音码[{0}]", shutString));
                }

                // btnZoreCodeItem is relabelled even when it was hidden earlier by the
                // CanSellNoCodeItem setting.
                shutItem = ShutData.ShutLst.Find(p => p.Use == "ZoreCodeItem");
                if (shutItem != null)
                {
                    string shutString = ShutString(shutItem);

                    UIHelper.SetButtonText(this.btnZoreCodeItem, string.Format(@"无码商品[{0}]", shutString));
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(GetType(), ex);
            }
        }

        /// <summary>
        /// Builds the key text with modifiers in the fixed order Ctrl, Alt, Shift, joined by "+",
        /// then appends KeyCode. For example, Ctrl and Shift with KeyCode "F2" give
        /// "Ctrl+Shift+F2", and no modifiers give just "F2".
        /// </summary>
        private string ShutString(ShutItem shutItem)
        {
            string result = string.Empty;

            if (shutItem.Ctrl)
            {
                result = "Ctrl";
            }

            if (shutItem.Alt)
            {
                if (string.IsNullOrEmpty(result))
                {
                    result = "Alt";
                }
                else
                {
                    result += "+Alt";
                }
            }

            if (shutItem.Shift)
            {
                if (string.IsNullOrEmpty(result))
                {
                    result = "Shift";
                }
                else
                {
                    result += "+Shift";
                }
            }

            if (string.IsNullOrEmpty(result))
            {
                result = shutItem.KeyCode;
            }
            else
            {
                result = result + "+" + shutItem.KeyCode;
            }

            return result;
        }

        /// <summary>
        /// Returns the first checked top-level category button in penItemCls, or null when none is
        /// checked.
        /// </summary>
        private BtnState GetCheckedItem()
        {
            BtnState uc = this.penItemCls.Controls.OfType<BtnState>().FirstOrDefault(x => x.Checked);

            return uc;
        }

        /// <summary>
        /// 加载商品信息(门店时)
        /// </summary>
        private void LoadItemCls()
        {
            // Stays empty when no category is checked, so items are then queried with an empty
            // category number.
            string itemClsNo = string.Empty;

            BtnState obj = this.GetCheckedItem();

            bool isLast = false;
            if (SysPara.Instance.setupOpSet.IsTwoCls)
            {
                if (obj != null)
                {
                    // The top-level button's Tag is the category number used to bind the
                    // second-level buttons.
                    itemClsNo = Utils.ToStringEx(obj.Tag);

                    itemCls.BindTwoSubItemCls(this.penTwoItemCls, new bi_clsparam { parentNo = itemClsNo, pageIndex = 1 });
                }

                // A checked second-level button overrides the top-level number and marks the
                // selection as the last level.
                foreach (var item in this.penTwoItemCls.Controls.OfType<BtnState>())
                {
                    if (item.Checked)
                    {
                        itemClsNo = Utils.ToStringEx(item.Tag);

                        isLast = true;
                        break;
                    }
                }

                // Page index and query type come from the form's current fields and are not reset
                // here.
                this.itemParam = new bi_itemparam { pageIndex = this.indexPage, itemCls = itemClsNo, queryType = this.queryType };

                TableLayoutPanelEx tbItemDetail = this.pnlItemDetail.Controls.OfType<TableLayoutPanelEx>().FirstOrDefault();


                // The grid is rebuilt only when itemInfo's two-level state differs from isLast.
                // Rebuilding replaces the TableLayoutPanelEx, so it is fetched again afterwards;
                // otherwise the existing grid is reset with SetDefaultItem.
                if (this.itemInfo.HasTwoCls != isLast)
                {
                    itemInfo.LoadItemStyle(pnlItemDetail, isLast);
                    tbItemDetail = this.pnlItemDetail.Controls.OfType<TableLayoutPanelEx>().FirstOrDefault();
                }
                else
                {
                    tbItemDetail = this.pnlItemDetail.Controls.OfType<TableLayoutPanelEx>().FirstOrDefault();

                    this.itemInfo.SetDefaultItem(tbItemDetail);
                }

                // Without a grid the method returns early and scanBarcode is not cleared.
                if (tbItemDetail == null)
                {
                    return;
                }

                this.itemInfo.BindItemDataNew(tbItemDetail, this.itemParam, 0M);
            }
            else
            {
                // One-level mode binds sub-categories into pnlSubItemType and never rebuilds the
                // grid style.
                if (obj != null)
                {
                    itemClsNo = Utils.ToStringEx(obj.Tag);

                    itemCls.BindSubItemCls(this.pnlSubItemType, new bi_clsparam { parentNo = itemClsNo, pageIndex = 1 });
                }

                foreach (var item in this.pnlSubItemType.Controls.OfType<BtnState>())
                {
                    if (item.Checked)
                    {
                        itemClsNo = Utils.ToStringEx(item.Tag);

                        isLast = true;
                        break;
                    }
                }

                itemParam = new bi_itemparam { pageIndex = this.indexPage, itemCls = itemClsNo, queryType = this.queryType };
                TableLayoutPanelEx tbItemDetail = this.pnlItemDetail.Controls.OfType<TableLayoutPanelEx>().FirstOrDefault();

                if (tbItemDetail == null)
                {
                    return;
                }
                this.itemInfo.SetDefaultItem(tbItemDetail);
                this.itemInfo.BindItemDataNew(tbItemDetail, this.itemParam, 0M);
            }
            // Cleared only when binding was reached, so a pending scanned barcode does not apply
            // to the newly shown items.
            this.scanBarcode = string.Empty;
        }

        /// <summary>
        /// 加载自动下载计数器
        /// </summary>
        private void LoadAutoLoadTimer()
        {
            // Each timer is stopped before it is reconfigured, so a disabled option leaves it
            // stopped. An enabled one restarts it with the new interval.
            this.tmrAutoDownload.Stop();
            //自动下载是否开启
            if (BizTimeLoadInstance.Instance.setupSet.setupOpSet.IsAutoDownload)
            {
                // AutoDownloadNum is in minutes, e.g. 5 becomes 5 × 60 × 1000 = 300000 ms.
                UIHelper.SetInterval(this.tmrAutoDownload, this,
                                     BizTimeLoadInstance.Instance.setupSet.setupOpSet.AutoDownloadNum * 60 * 1000);
                this.tmrAutoDownload.Start();
            }

            //重启定时器
            this.tmrGetShopOrder.Stop();
            // Shop-order polling runs when notifications are on or a sound path is set. ShopTime
            // is in seconds, e.g. 30 becomes 30000 ms.
            if (BizTimeLoadInstance.Instance.setupSet.setupOpSet.IsAutoShopNotify || !string.IsNullOrWhiteSpace(BizTimeLoadInstance.Instance.setupSet.setupOpSet.SoundPath))
            {
                UIHelper.SetInterval(this.tmrGetShopOrder, this, 1000 * BizTimeLoadInstance.Instance.setupSet.setupOpSet.ShopTime);
                this.tmrGetShopOrder.Start();
            }

            //重启定时器
            this.tmrGetXCXOrder.Stop();
            // This timer is restarted with whatever interval it already has, and its switch comes
            // from SysPara rather than BizTimeLoadInstance.
            if (SysPara.Instance.setupOpSet.IsGetXCXOrder)
            {
                this.tmrGetXCXOrder.Start();
            }
        }

        /// <summary>
        /// 操作员权限
        /// </summary>
        private void OperGrant()
        {
        }

        /// <summary>
        /// Shows the children of the category in param.parentNo and loads its items from page 1.
        /// parent_no is fixed to "0" and the current queryType is kept.
        /// </summary>
        private void GetItemSubClsInfo(bi_clsparam param)
        {
            bool isLast = false;

            if (SysPara.Instance.setupOpSet.IsTwoCls)
            {
                // In two-level mode the one-level sub-category panel is cleared and hidden. Update
                // forces the repaint before the new buttons appear.
                UIHelper.ClearPanel(this.pnlSubItemType);
                this.pnlSubItemType.Update();
                UIHelper.SetControlVisible(this.pnlSubItemType, false);

                this.indexPage = 1;

                // A category with no children hides the second-level panel; otherwise the panel is
                // shown and its buttons are bound for that category.
                if (this.itemCls.GetSubItemClsNum(param) == 0)
                {
                    UIHelper.SetControlVisible(this.penTwoCls, false);
                }
                else
                {
                    UIHelper.SetControlVisible(this.penTwoCls);

                    isLast = true;
                    this.itemCls.BindTwoSubItemCls(this.penTwoItemCls, param);
                }

                this.penTwoCls.Update();
                this.penTwoCls.Refresh();

                itemParam = new bi_itemparam { pageIndex = this.indexPage, itemCls = param.parentNo, parent_no = "0", queryType = this.queryType };

                var tbItemDetail = this.pnlItemDetail.Controls.OfType<TableLayoutPanelEx>().FirstOrDefault();

                if (tbItemDetail == null)
                {
                    return;
                }

                // The existing grid is reset and reused, not rebuilt, before items for the chosen
                // category are bound.
                this.itemInfo.SetDefaultItem(tbItemDetail);

                this.itemInfo.BindItemDataNew(tbItemDetail, this.itemParam, 0M);
            }
            else
            {
                // One-level mode clears and hides the second-level panel so that buttons left over
                // from two-level mode do not remain.
                UIHelper.ClearPanel(this.penTwoCls);
                this.penTwoCls.Update();
                UIHelper.SetControlVisible(this.penTwoCls, false);

                UIHelper.ClearPanel(this.pnlSubItemType);
                this.pnlSubItemType.Update();

                this.indexPage = 1;

                // Here SetDefaultItem receives pnlItemDetail itself, not the TableLayoutPanelEx
                // inside it.
                this.itemInfo.SetDefaultItem(this.pnlItemDetail);

                if (this.itemCls.GetSubItemClsNum(param) == 0)
                {
                    UIHelper.SetControlVisible(this.pnlLeftSubMeun, false);
                }
                else
                {
                    UIHelper.SetControlVisible(this.pnlLeftSubMeun);
                    isLast = true;
                }
                // Sub-categories are bound even when the count is zero; only the visibility of
                // pnlLeftSubMeun depends on the count.
                this.itemCls.BindSubItemCls(this.pnlSubItemType, param);
                this.pnlItemDetail.Update();

                itemParam = new bi_itemparam { pageIndex = this.indexPage, itemCls = param.parentNo, parent_no = "0", queryType = this.queryType };

                TableLayoutPanelEx tbItemDetail = this.pnlItemDetail.Controls.OfType<TableLayoutPanelEx>().FirstOrDefault();

                if (tbItemDetail == null)
                {
                    return;
                }
                this.itemInfo.BindItemDataNew(tbItemDetail, this.itemParam, 0M);
            }

            // Reached only when a grid existed; the early returns above leave scanBarcode
            // unchanged.
            this.scanBarcode = string.Empty;
        }

        /// <summary>
        /// 功能菜单(左侧场景模式)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void itemCls_ItemClsChange(object sender, EventArgs e)
        {
            // Changing the top-level category restarts sub-category paging at 1. sender must be a
            // BtnState whose Tag holds the category number, or the cast throws.
            this.clsSubIndex = 1;

            this.GetItemSubClsInfo(new bi_clsparam
            {
                pageIndex = 1,
                parentNo = Utils.ToStringEx(((BtnState)sender).Tag)
            });
        }
    }
}
