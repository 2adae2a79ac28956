/*
 * Drives the item-selection side of the main sale form: it labels buttons with their shortcut
 * keys, browses categories and sub-categories to rebind the item panel, sets up the polling
 * timers, and turns a clicked or picked item into a sale line. Click handlers all funnel into an
 * itemInfo_ItemInfoChange overload. That overload holds the objAddItem lock, checks that a deal
 * number exists and that the sale is not a return by receipt, and may reprice the item from an AI
 * lookup. It then resolves colour and size for the clothing trade or passes the item to
 * itemInfo_LS. Browsing methods share indexPage, itemParam, queryType and scanBarcode with the
 * rest of the form, and each rebind clears scanBarcode.
 */
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.DAL;
using MILELOR.Cloud.POS.Device;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Pay;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Cloud.POS.Transfer;
using MILELOR.Utility;
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace MILELOR.Cloud.POS
{
    public partial class FrmMainAI : FrmBase
    {
        /// <summary>
        /// 设置快键
        /// </summary>
        private void SetShutControl()
        {
            // Each block finds the first shortcut whose Use matches a fixed key and appends its
            // key text to the button caption. A missing entry leaves that button's caption as it
            // was, and any exception is only logged.
            try
            {
                ShutItem shutItem = null;
                string txtValue = string.Empty;
                shutItem = ShutData.ShutLst.Find(p => p.Use == "ChangeNum");
                if (shutItem != null)
                {
                    txtValue = ShutString(shutItem);
                    UIHelper.SetButtonText(bntQty, "数量[" + txtValue + "]");
                }
                shutItem = ShutData.ShutLst.Find(p => p.Use == "DelItem");
                if (shutItem != null)
                {
                    txtValue = ShutString(shutItem);
                    UIHelper.SetButtonText(btnDel, "删除[" + txtValue + "]");
                }
              
                shutItem = ShutData.ShutLst.Find(p => p.Use == "Discount");
                if (shutItem != null)
                {
                    txtValue = ShutString(shutItem);
                    UIHelper.SetButtonText(btnDiscount, "折扣[" + txtValue + "]");
                }
                shutItem = ShutData.ShutLst.Find(p => p.Use == "ChangePrc");
                if (shutItem != null)
                {
                    txtValue = ShutString(shutItem);
                    UIHelper.SetButtonText(btnChange, "改价[" + txtValue + "]");
                }

                shutItem = ShutData.ShutLst.Find(p => p.Use == "SaveSale");
                if (shutItem != null)
                {
                    txtValue = ShutString(shutItem);
                    UIHelper.SetButtonText(btnSaveSale, "挂单[" + txtValue + "]");
                }
           
                shutItem = ShutData.ShutLst.Find(p => p.Use == "Vip");
                if (shutItem != null)
                {
                    txtValue = ShutString(shutItem);
                    UIHelper.SetButtonText(btnVip, "会员[" + txtValue + "]");
                }
        
                shutItem = ShutData.ShutLst.Find(p => p.Use == "Give");
                if (shutItem != null)
                {
                    txtValue = ShutString(shutItem);
                    UIHelper.SetButtonText(btnGive, "赠送[" + txtValue + "]");
                }
               
                shutItem = ShutData.ShutLst.Find(p => p.Use == "More");
                if (shutItem != null)
                {
                    txtValue = ShutString(shutItem);
                    UIHelper.SetButtonText(btnMore, "更多[" + txtValue + "]");
                }
                shutItem = ShutData.ShutLst.Find(p => p.Use == "PYM");
                if (shutItem != null)
                {
                    txtValue = ShutString(shutItem);
                    UIHelper.SetButtonText(btnPYM, "拼音码[" + txtValue + "]");
                }
                shutItem = ShutData.ShutLst.Find(p => p.Use == "ZoreCodeItem");
                if (shutItem != null)
                {
                    txtValue = ShutString(shutItem);
                    UIHelper.SetButtonText(btnZoreCodeItem, "无码商品[" + txtValue + "]");
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
        }

        /// <summary>
        /// Builds the modifier prefix in the fixed order Ctrl, Alt, Shift, joined by "+", then adds
        /// KeyCode. For example, Ctrl and Shift set with KeyCode "F5" gives "Ctrl+Shift+F5", and no
        /// modifiers gives just "F5".
        /// </summary>
        private string ShutString(ShutItem shutItem)
        {
            string txtValue = string.Empty;

            if (shutItem.Ctrl)
            {
                txtValue = "Ctrl";
            }
            if (shutItem.Alt)
            {
                if (string.IsNullOrEmpty(txtValue))
                {
                    txtValue = "Alt";
                }
                else
                {
                    txtValue += "+Alt";
                }
            }
            if (shutItem.Shift)
            {
                if (string.IsNullOrEmpty(txtValue))
                {
                    txtValue = "Shift";
                }
                else
                {
                    txtValue += "+Shift";
                }
            }
            if (string.IsNullOrEmpty(txtValue))
            {
                txtValue = shutItem.KeyCode;
            }
            else
            {
                txtValue = txtValue + "+" + shutItem.KeyCode;
            }
            return txtValue;
        }

        /// <summary>
        /// 获取选中分类btnls
        /// </summary>
        private BtnState GetCheckedItem()
        {
            // Returns the first checked top-level category button, or null when none is checked.
            BtnState btnParentCls = penItemCls.Controls.OfType<BtnState>().FirstOrDefault(x => x.Checked);
            return btnParentCls;
        }
        #region 商品明细操作


        /// <summary>
        /// 加载项目分类列表PanelLine
        /// </summary>
        private void LoadItemCls()
        {
            // Stays empty if neither a parent nor a sub-category is checked, so the item query
            // then runs with an empty category.
            string searchKey = string.Empty;
            //绑定父级
            BtnState btnParentCls = GetCheckedItem();
            if (btnParentCls != null)
            {
                searchKey = btnParentCls.Tag.ToStringEx();
                // Sub-categories are rebound at page 1 before the loop below reads their Checked
                // state, so the loop sees the freshly bound buttons.
                itemCls.BindSubItemCls(pnlSubItemType, new bi_clsparam() { parentNo = searchKey, pageIndex = 1 });
            }
            //绑定子类
            foreach (BtnState item in pnlSubItemType.Controls.OfType<BtnState>())
            {
                // A checked sub-category overrides the parent key, so items are filtered by the
                // most specific selection.
                if (item.Checked)
                {
                    //Tag 类别编号
                    searchKey = item.Tag.ToStringEx();
                    break;
                }
            }
            itemParam = new bi_itemparam() { pageIndex = this.indexPage, itemCls = searchKey, queryType = queryType };
            itemInfo.BindItemData(pnlItemDetail, itemParam);
            scanBarcode = string.Empty;
        }

        /// <summary>
        /// 加载自动下载
        /// </summary>
        private void LoadAutoLoadTimer()
        {
            // Every timer is stopped first so that calling this again after a settings change
            // restarts each timer cleanly or leaves it off.
            tmrAutoDownload.Stop();
            if (SysPara.Instance.setupOpSet.IsAutoDownload)
            {
                // The interval is AutoDownloadNum × 60 × 1000 ms, so a value of 5 gives 300000 ms,
                // which is five minutes.
                UIHelper.SetInterval(tmrAutoDownload, this, SysPara.Instance.setupOpSet.AutoDownloadNum * 60 * 1000);//秒
                tmrAutoDownload.Start();
            }
            //是否支持自动接收商城订单
            tmrGetShopOrder.Stop();
            // Shop-order polling runs when auto notify is on or when a sound path is set. Its
            // interval is ShopTime × 1000 ms, so 10 gives 10 seconds.
            if (SysPara.Instance.setupOpSet.IsAutoShopNotify || !string.IsNullOrWhiteSpace(SysPara.Instance.setupOpSet.SoundPath))
            {
                UIHelper.SetInterval(tmrGetShopOrder, this, 1000 * (SysPara.Instance.setupOpSet.ShopTime));//秒
                tmrGetShopOrder.Start();
            }
            tmrGetXCXOrder.Stop();
            if (SysPara.Instance.setupOpSet.IsGetXCXOrder)
            {
                // No interval is set here, so this timer keeps whatever interval it already has.
                tmrGetXCXOrder.Start();
            }
        }

        private void OperGrant()
        {
            string errInfo = string.Empty;
        }
        #endregion

        /// <summary>
        /// 项目分类_一级切换改变事件
        /// </summary>
        private void itemCls_ItemClsChange(object sender, EventArgs e)
        {
            // Switching the top-level category resets sub-category paging to page 1.
            clsSubIndex = 1;
            GetItemSubClsInfo(new bi_clsparam() { pageIndex = 1, parentNo = ((BtnState)sender).Tag.ToStringEx() });
        }

        /// <summary>
        /// 获取点击分类的列表
        /// </summary>
        private void GetItemSubClsInfo(bi_clsparam param)
        {
            // Update forces the cleared panel to repaint before the slower rebinding below.
            UIHelper.ClearPanel(pnlSubItemType);
            pnlSubItemType.Update();
            this.indexPage = 1;
            // The sub-category menu is shown only when the new parent has at least one child
            // category.
            if (itemCls.GetSubItemClsNum(param) == 0)
            {
                UIHelper.SetControlVisible(pnlLeftSubMeun, false);
            }
            else
            {
                UIHelper.SetControlVisible(pnlLeftSubMeun, true);
            }
            itemCls.BindSubItemCls(pnlSubItemType, param);

            // The item list height minus 40 is split equally between the two detail panels using
            // integer division. For example, a height of 640 gives 300 each, and 641 also gives
            // 300 each.
            int newPanelHight = pnlItemLst.Height - 40;
            UIHelper.SetHeight(pnlItemDetail, newPanelHight / 2);
            UIHelper.SetHeight(pnlAIItemDetail, newPanelHight / 2);
            pnlItemDetail.Update();
            UIHelper.ClearPanel(pnlItemDetail);
            // Items are queried by the parent category itself with parent_no "0", starting from
            // page 1.
            itemParam = new bi_itemparam() { pageIndex = this.indexPage, itemCls = param.parentNo, parent_no = "0", queryType = queryType };
            itemInfo.BindItemData(pnlItemDetail, itemParam);
            scanBarcode = string.Empty;
        }
        /// <summary>
        ///子项目分类改变
        /// </summary>
        private void itemSubCls_ItemClsChange(object sender, EventArgs e)
        {
            // Paging is reset before the parameter is built, so the comparison and the new query
            // both use page 1.
            indexPage = 1;
            // When isChangeQuerParam returns true, the method stops here and the item panel is not
            // rebound.
            if (isChangeQuerParam(new bi_itemparam() { pageIndex = this.indexPage, itemCls = ((BtnState)sender).Tag.TryStr(), queryType = queryType })) return;
            itemParam = new bi_itemparam() { pageIndex = this.indexPage, itemCls = ((BtnState)sender).Tag.TryStr(), queryType = queryType };
            itemInfo.BindItemData(pnlItemDetail, itemParam);
            scanBarcode = string.Empty;
        }

        #region 商品选择事件
        /// <summary>
        /// This single-argument form resolves to the object/EventArgs overload with its defaults:
        /// isClick and isAIClick true, isAutoItem and isAI false.
        /// </summary>
        private void ItemInfo_ClickItemChange(object sender)
        {
            if (SysPara.Instance.setupOpSet.IsRealTimeQuery)
            {
                txtBarcode.SetText("");
            }
            //图片点击
            itemInfo_ItemInfoChange(sender, null);
        }

        /// <summary>
        /// 商品单击-商品双击（Layout）-控件修改
        /// </summary>
        private void ItemInfo_ClickItemChange(object sender, EventArgs e)
        {
            // When real-time query is on, the barcode box is cleared so its text does not filter
            // or repeat the selection.
            if (SysPara.Instance.setupOpSet.IsRealTimeQuery)
            {
                txtBarcode.SetText("");
            }
            // A null EventArgs marks a picture click, which is passed on as isAutoItem = true.
            if (e == null)
                itemInfo_ItemInfoChange(sender, e, true, "", "", false, true);  //图片点击
            else
                itemInfo_ItemInfoChange(sender, e, true, "", "", false);
        }

        private void ItemInfo_ClickItemChange_AI(object sender, EventArgs e)
        {
            if (SysPara.Instance.setupOpSet.IsRealTimeQuery)
            {
                txtBarcode.SetText("");
            }
            // Same as the plain handler, except isAI is true for both kinds of click, and
            // isAutoItem is true only for picture clicks.
            if (e == null)
                itemInfo_ItemInfoChange(sender, e, true, "", "", false, true, true);  //图片点击
            else
                itemInfo_ItemInfoChange(sender, e, true, "", "", false, false, true);
        }



        /// <summary>
        /// 选择被商品项
        /// </summary>
        private void itemInfo_ItemInfoChange(UserItem uItem, SaleItemParam param)
        {
            // This variant takes every option from a SaleItemParam instead of optional arguments,
            // and it also writes the derived bItemFlag and isWeight back into that parameter.
            try
            {
                // Serialises item adds on objAddItem. Exit in the finally block releases the lock
                // even on the early returns below.
                System.Threading.Monitor.Enter(objAddItem);
                if (!CheckBeforeItemInfoChange())
                    return;

                //判断是否允许销售
                if (uItem.itemInfo.sale_flag != "1")
                {
                    MessageBoxEx.Show(this, "【" + uItem.itemInfo.item_name + "】商品不允许销售");
                    return;
                }
                // May replace price, unit and quantity from the AI lookup before the item is
                // added.
                SetUserItemByAI(uItem, param.isAIClick);

                // Records the scanned key on the item info so the sale line can carry it.
                uItem.itemInfo.scan_barcode = param.tmpKey;

                string[] code = new string[] { "01", "02", "03" };
                // bItemFlag is true for any item_flag other than "01", "02" and "03". isWeight is
                // true only for "01" and "02".
                bool bItemFlag = !code.Contains(uItem.itemInfo.item_flag);
                bool isWeight = uItem.itemInfo.item_flag == "01" || uItem.itemInfo.item_flag == "02";
                if (SysPara.Trade == PosTrade.SelectCloth)
                {
                    if (!CheckClothItem(uItem))
                        return;

                    bi_itemcolorcm modelColorCm = BindItemColorCm(uItem, param.searchKey);
                    if (modelColorCm != null)
                    {
                        // The clothing path always passes isAI = false here, unlike the other
                        // overload.
                        itemInfo_FZ(uItem, bItemFlag, modelColorCm, param.isClick, false);

                        // Clearing colorcm_bar stops the next selection of the same item from
                        // taking the cached colour/size shortcut in GetItemColorCm, so colour and
                        // size are resolved again.
                        uItem.itemInfo.colorcm_bar = string.Empty;
                    }
                }
                else
                {
                    param.bItemFlag = bItemFlag;
                    param.isWeight = isWeight;
                    itemInfo_LS(uItem, param);
                }
                // After an add, the pinyin keyboard closes and the AI item panel is shown again
                // when auto-close is ticked. The input is cleared and refocused when auto-clear is
                // ticked.
                if (pnlPYM.Visible && keyboardPYM1.chkIsAutoClose.Checked)
                {
                    UIHelper.SetControlVisible(pnlAIItemDetail, true);
                    UIHelper.SetControlVisible(pnlPYM, false);
                    UIHelper.SetControlVisible(keyboardPYM1, false);
                    UIHelper.SetText(keyboardPYM1.textBox1, "");
                }
                if (pnlPYM.Visible && keyboardPYM1.chkIsClear.Checked)
                {
                    keyboardPYM1.textBox1.Focus();
                    UIHelper.SetText(keyboardPYM1.textBox1, "");
                }
            }
            catch (Exception e)
            {
                Log.WriteLog(typeof(FrmMainAI), e);
            }
            finally
            {
                System.Threading.Monitor.Exit(objAddItem);
            }
        }

        /// <summary>
        /// 选择产品 添加销售项
        /// </summary>
        private void itemInfo_ItemInfoChange(object sender, EventArgs e, bool isClick = true, string searchKey = "", string tmpKey = "", bool isAIClick = true, bool isAutoItem = false, bool isAI = false)
        {

            // Same flow as the SaleItemParam overload, with options supplied as optional arguments
            // and isAI forwarded to both the clothing and the standard add.
            try
            {
                System.Threading.Monitor.Enter(objAddItem);
                if (!CheckBeforeItemInfoChange())
                    return;

                //判断是否允许销售
                UserItem uItem = (UserItem)sender;
                // Only items with sale_flag "1" can be sold. Any other value shows a message and
                // adds nothing.
                if (uItem.itemInfo.sale_flag != "1")
                {
                    MessageBoxEx.Show(this, "【" + uItem.itemInfo.item_name + "】商品不允许销售");
                    return;
                }
                SetUserItemByAI(uItem, isAIClick);
                uItem.itemInfo.scan_barcode = tmpKey;


                string[] code = new string[] { "01", "02", "03" };
                bool bItemFlag = !code.Contains(uItem.itemInfo.item_flag);
                if (SysPara.Trade == PosTrade.SelectCloth)
                {
                    if (!CheckClothItem(uItem))
                        return;

                    bi_itemcolorcm modelColorCm = BindItemColorCm(uItem, searchKey);
                    if (modelColorCm != null)
                    {
                        itemInfo_FZ(uItem, bItemFlag, modelColorCm, isClick, isAI);

                        uItem.itemInfo.colorcm_bar = string.Empty;
                    }
                }
                else
                {
                    // Weight is derived only on this branch, because the clothing path does not
                    // use it.
                    bool isWeight = uItem.itemInfo.item_flag == "01" || uItem.itemInfo.item_flag == "02";
                    itemInfo_LS(uItem, bItemFlag, isClick, isWeight, isAutoItem, isAI);
                }
                if (pnlPYM.Visible && keyboardPYM1.chkIsAutoClose.Checked)
                {
                    UIHelper.SetControlVisible(pnlAIItemDetail, true);
                    UIHelper.SetControlVisible(pnlPYM, false);
                    UIHelper.SetControlVisible(keyboardPYM1, false);
                    UIHelper.SetText(keyboardPYM1.textBox1, "");
                }
                if (pnlPYM.Visible && keyboardPYM1.chkIsClear.Checked)
                {
                    keyboardPYM1.textBox1.Focus();
                    UIHelper.SetText(keyboardPYM1.textBox1, "");
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMainAI), ex);
            }
            finally
            {
                System.Threading.Monitor.Exit(objAddItem);
            }
        }

        /// <summary>
        /// Returns true when an item may be added. With no deal number, it opens the DealNow child
        /// form and checks again once that form returns, refusing if the number is still blank.
        /// </summary>
        private bool CheckBeforeItemInfoChange()
        {
            if (string.IsNullOrWhiteSpace(SysPara.DealNo))
            {
                ShowMoreFrm(ChildrenFrm.DealNow);
                if (string.IsNullOrWhiteSpace(SysPara.DealNo))
                {
                    return false;
                }
            }
            // Adding items is refused while returning goods by original receipt.
            if (sellWay == SellWay.NOPayRet && isNoPayRet)
            {
                MessageBoxEx.Show(this, "按单退货不允许添加商品！");
                return false;
            }
            return true;
        }
        /// <summary>
        /// Changes the item only for an AI click in the BalanceSale trade, with IsAIChoiceCodeType
        /// enabled and the UserItem flagged IsAI. Otherwise it leaves uItem untouched.
        /// </summary>
        private void SetUserItemByAI(UserItem uItem, bool isAIClick)
        {
            if (uItem != null && uItem.itemInfo != null && isAIClick)
            {
                if (SysPara.Instance.setupOpSet.IsAIChoiceCodeType && SysPara.Trade == PosTrade.BalanceSale && uItem.IsAI)
                {
                    // Prefers item_subno as the lookup code and falls back to item_barcode when
                    // item_subno is blank.
                    string item_barcode = string.IsNullOrWhiteSpace(uItem.itemInfo.item_subno) ? uItem.itemInfo.item_barcode : uItem.itemInfo.item_subno;
                    bi_item modelItem = SechItemAIByChoiceCodeType(item_barcode);
                    // A result with item_id 0 is treated as not found, so the item keeps its own
                    // price and unit.
                    if (modelItem != null && modelItem.item_id != 0)
                    {
                        uItem.sale_prc = modelItem.sale_prc;
                        uItem.unit = modelItem.unit_no;
                        uItem.unit_type = modelItem.unit_type;
                        if (uItem.itemInfo.item_flag == "01")  //生鲜
                        {
                            // For item_flag "01", the quantity is taken from the weight shown on
                            // the scale panel label and is set on both the UserItem and its item
                            // info.
                            uItem.item_qty = uItem.itemInfo.item_qty = MILELOR.Utility.Utils.ToDecimal(ucpnlWegiht.lblWeight.Text);
                        }
                    }
                }
            }
        }

        #endregion

        #region 服装选择

        /// <summary>
        /// Prices the item for the current sheet, VIP type, integral mode and quantity. It refuses
        /// the sale when the price is zero, unless item_flag is "03".
        /// </summary>
        private bool CheckClothItem(UserItem uItem)
        {
            decimal qty = GetMSQty(uItem);

            SalePriceRet modelPrice = BizPrice.GetSalePrice(uItem.itemInfo, sheetNo, uItem.unit_type, vipType, isIntegral, qty, vipInfo);
            if (modelPrice.Price.Value == 0 && uItem.itemInfo.item_flag != "03")
            {
                MessageBoxEx.Show(this, "价格未录入,不能销售！");
                return false;
            }
            return true;
        }

        /// <param name="uItem"></param>
        /// <param name="searchKey">扫描条码</param>
        private bi_itemcolorcm BindItemColorCm(UserItem uItem, string searchKey)
        {
            // A null result covers both no active colour/size rows and a cancelled picker dialog,
            // and both show the same message.
            bi_itemcolorcm modelColorCm = GetItemColorCm(uItem, searchKey);
            if (modelColorCm == null)
            {
                MessageBoxEx.Show(this, "颜色尺码全部停用,不能销售！");
                return null;
            }
            else
            {

                // Copies the chosen colour, size and their barcode into both the UserItem and its
                // item info, so later steps can read either one.
                uItem.colorId = uItem.itemInfo.color_id = modelColorCm.color_id;
                uItem.colorName = uItem.itemInfo.color_name = modelColorCm.color_name;
                uItem.cmId = uItem.itemInfo.cm_id = modelColorCm.cm_id;
                uItem.cmName = uItem.itemInfo.cm_name = modelColorCm.cm_name;

                uItem.colorcmBar = uItem.itemInfo.colorcm_bar = modelColorCm.colorcm_bar;
                return modelColorCm;
            }
        }

        /// <param name="uItem"></param>
        /// <param name="searchKey">扫描条码</param>
        private bi_itemcolorcm GetItemColorCm(UserItem uItem, string searchKey)
        {
            // A colour/size barcode already on the item info is used as is, with no database query
            // or dialog.
            if (!string.IsNullOrWhiteSpace(uItem.itemInfo.colorcm_bar))
            {
                bi_itemcolorcm modelColorCm = new bi_itemcolorcm();
                modelColorCm.color_id = uItem.itemInfo.color_id;
                modelColorCm.color_name = uItem.itemInfo.color_name;
                modelColorCm.cm_id = uItem.itemInfo.cm_id;
                modelColorCm.cm_name = uItem.itemInfo.cm_name;
                modelColorCm.colorcm_bar = uItem.itemInfo.colorcm_bar;
                return modelColorCm;
            }
            else
            {
                int itemid = uItem.itemInfo.item_id;
                int softid = SysPara.softid;
                BizClothColorCm bll = new BizClothColorCm();
                DataTable dt = bll.SelectColorCm(softid, itemid, searchKey);
                // No colour/size rows means nothing can be sold, so null is returned.
                if (dt == null || dt.Rows.Count <= 0)
                {
                    return null;
                }
                else if (dt.Rows.Count == 1)
                {
                    bi_itemcolorcm modelColorCm = new bi_itemcolorcm();

                    DataRow dr = dt.Rows[0];
                    modelColorCm.color_id = MILELOR.Utility.Utils.ToIntEx(dr["color_id"]);
                    modelColorCm.color_name = MILELOR.Utility.Utils.ToStringEx(dr["color_name"]);
                    modelColorCm.cm_id = MILELOR.Utility.Utils.ToIntEx(dr["cm_id"]);
                    modelColorCm.cm_name = MILELOR.Utility.Utils.ToStringEx(dr["cm_name"]);

                    // The barcode is read from the row matching softid, item, colour and size, and
                    // it stays unset if no row matches.
                    DataRow[] drRows = dt.Select(string.Format("softid ={0} and item_id={1} and color_id={2} and cm_id={3}", softid, itemid, modelColorCm.color_id, modelColorCm.cm_id));
                    if (drRows != null && drRows.Length > 0)
                    {
                        modelColorCm.colorcm_bar = MILELOR.Utility.Utils.ToStringEx(drRows[0]["colorcm_bar"]);
                    }
                    return modelColorCm;
                }
                else
                {
                    // With several rows, the user picks one in a modal dialog. Cancelling returns
                    // null.
                    using (FrmColorCm frmcc = new FrmColorCm(itemid, dt, sellWay))
                    {
                        // The dialog sits to the right of the sale detail and tool panels and
                        // below the title and category bars. For example, a title origin at screen
                        // (0,0), widths 400 + 80 and heights 60 + 50 place it at (480,110).
                        Point location = PointToScreen(pnlTitle.Location);
                        location.X = location.X + (pnlSaleDetail.Size.Width + pnlTool.Size.Width);
                        location.Y = location.Y + (pnlTitle.Size.Height + penItemCls.Size.Height);
                        frmcc.Location = location;
                        frmcc.Size = panel1.Size;
                        frmcc.TopMost = true;
                        frmcc.StartPosition = FormStartPosition.Manual;
                        if (DialogResult.OK != frmcc.ShowDialog())
                        {
                            return null;
                        }
                        bi_itemcolorcm dr = new bi_itemcolorcm();
                        dr.color_id = frmcc.color_id;
                        dr.color_name = frmcc.color_name;
                        dr.cm_id = frmcc.cm_id;
                        dr.cm_name = frmcc.cm_name;
                        dr.colorcm_bar = frmcc.colorcmbar;
                        return dr;
                    }
                }
            }
        }
        #endregion

    }
}
