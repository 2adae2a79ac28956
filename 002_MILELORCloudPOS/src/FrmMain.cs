/*
 * Adds a product to the current sale from the main form. A category button reloads the item grid
 * at page 1. An item click or scan goes through a path, locked on FrmMain.objAddItem, that checks
 * the deal number and return mode, applies AI price lookup and then branches on SysPara.Trade.
 * Clothing items pass a price check and get a colour/size (a fixed placeholder, a preset bar code,
 * the only matching row, or a choice in FrmColorCm) before itemInfo_FZ. Other trades go to
 * itemInfo_LS with a SaleItemParam. Afterwards the pnlPYM keyboard panel may be closed or cleared,
 * depending on its two check boxes.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;
using System.Collections.Generic;
using MILELOR.Cloud.POS.Model.Resources;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.BLL.ShopMall;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Cloud.POS.Device;
using MILELOR.Cloud.POS.Transfer;
using MILELOR.Cloud.POS.Pay;
using MILELOR.Utility;
using MILELOR.Tools;

namespace MILELOR.Cloud.POS
{
    public partial class FrmMain : FrmBase
    {
        #region 按钮

        /// <summary>
        /// Builds a page-1 query for the clicked button's Tag; if isChangeQuerParam returns true
        /// for it, the handler stops before anything is rebound.
        /// </summary>
        private void itemSubCls_ItemClsChange(object sender, EventArgs e)
        {
            // A category switch always starts again at the first page, so an old page index is not
            // carried into the new category.
            indexPage = 1;
            bi_itemparam tmp = new bi_itemparam
            {
                pageIndex = indexPage,
                itemCls = ((BtnState)sender).Tag.TryStr()
            };
            if (isChangeQuerParam(tmp))
                return;

            // Only the first TableLayoutPanelEx in pnlItemDetail is rebound; if the panel holds
            // none, the handler exits and itemParam keeps its previous value.
            TableLayoutPanelEx tlpLast = pnlItemDetail.Controls.OfType<TableLayoutPanelEx>().FirstOrDefault();
            if (tlpLast == null)
                return;
            itemInfo.SetDefaultItem(tlpLast);
            // The query is kept in the itemParam field as the current grid query, separate from
            // the temporary one tested above.
            itemParam = new bi_itemparam
            {
                pageIndex = indexPage,
                itemCls = ((BtnState)sender).Tag.TryStr()
            };
            itemInfo.BindItemDataNew(tlpLast, itemParam, 0, 0,
              "", false, false, false, false, false, 0, false);
            // Clears any pending scanned code so it is not applied to the newly loaded category.
            scanBarcode = string.Empty;
        }

        #endregion

        #region 每行信息 

        /// <summary>
        /// One-argument overload: forwards with isClick true and the defaults, i.e. isAIClick true,
        /// isAutoItem false and isAI false; the barcode box is cleared first only when real-time
        /// query is enabled.
        /// </summary>
        void ItemInfo_ClickItemChange(object sender)
        {
            if (SysPara.Instance.setupOpSet.IsRealTimeQuery)
            {
                txtBarcode.Text = "";
            }
            itemInfo_ItemInfoChange(sender, null, true);
        }

        /// <summary>
        /// Calls with a null e are treated as automatic adds (isAutoItem true), and real events as
        /// manual ones; both pass isAIClick false, so SetUserItemByAI does nothing on this path.
        /// </summary>
        void ItemInfo_ClickItemChange(object sender, EventArgs e)
        {
            if (SysPara.Instance.setupOpSet.IsRealTimeQuery)
            {
                txtBarcode.SetText("");
            }
            if (e == null)
                itemInfo_ItemInfoChange(sender, e, true, "", "", false, true);
            else
                itemInfo_ItemInfoChange(sender, e, true, "", "", false, false);
        }

        /// <summary>
        /// Same as the handler above but passes isAI true, which reaches itemInfo_FZ or
        /// itemInfo_LS.
        /// </summary>
        void ItemInfo_ClickItemChange_AI(object sender, EventArgs e)
        {
            if (SysPara.Instance.setupOpSet.IsRealTimeQuery)
            {
                txtBarcode.SetText("");
            }
            if (e == null)
                itemInfo_ItemInfoChange(sender, e, true, "", "", false, true, true);
            else
                itemInfo_ItemInfoChange(sender, e, true, "", "", false, false, true);
        }

        /// <summary>
        /// 是否有颜色尺码
        /// </summary>
        /// <param name="item_id"></param>
        /// <returns></returns>
        public bool HasCmColor(int item_id, out string errMsg)
        {
            // Result is true only when every pack-detail component of item_id has at least one
            // colour/size record; an empty or null pack list leaves the list empty, so the result
            // is true.
            bool bResult = false;
            errMsg = string.Empty;
            List<string> list = new List<string>();
            try
            {
                List<bi_item> lstBiItem2 = new BizSpecPackDetail().GetPackDetailModels(item_id);
                if (lstBiItem2?.Count > 0)
                {
                    foreach (var biItem in lstBiItem2)
                    {
                        var lstColorCm = bizClothColorCm.GetItemcolorcm(biItem.item_id);
                        if (lstColorCm == null || lstColorCm.Count == 0)
                        {
                            // Each component without records is collected as "[name]"; the names
                            // are joined one per line into errMsg for the caller's message box.
                            list.Add("[" + biItem.item_name + "]");
                        }
                    }
                }
                bResult = list?.Count == 0;
                errMsg = string.Join(Environment.NewLine, list);
            }
            catch (Exception ex)
            {
                // On an exception the method returns false, and errMsg stays empty if the failure
                // came before the join.
                Log.WriteLog(GetType(), ex);
            }
            return bResult;
        }
        #endregion

        #region 单行节点

        /// <summary>
        /// Overload for callers that already hold a SaleItemParam: tmpKey, searchKey, isClick,
        /// isAIClick and IsAI are read from it, while bItemFlag and isWeight are overwritten here
        /// before itemInfo_LS.
        /// </summary>
        private void itemInfo_ItemInfoChange(UserItem uItem, SaleItemParam param)
        {
            try
            {
                // The static lock makes adds from different threads run one at a time; Monitor
                // locks are re-entrant, so the same UI thread is not blocked if it re-enters while
                // a dialog is open.
                lock (FrmMain.objAddItem)
                {
                    if (!CheckBeforeItemInfoChange())
                        return;

                    // Only items whose sale_flag is exactly "1" may be sold; any other value,
                    // including null, is rejected with a message.
                    if (uItem.itemInfo.sale_flag != "1")
                    {
                        MessageBoxEx.Show(this, "【" + uItem.itemInfo.item_name + "】商品不允许销售", "", false);
                        return;
                    }


                    SetUserItemByAI(uItem, param.isAIClick);

                    // The typed or scanned key travels with the item so the later add steps can
                    // see which code selected it.
                    uItem.itemInfo.scan_barcode = param.tmpKey;

                    ///1	称重	精确到分
                    ///2	计量	精确到厘
                    ///3	计数
                    string[] itemFlags = { "01", "02", "03" };
                    // bItemFlag is true for items outside the three listed kinds; for example
                    // item_flag "02" gives false and "04" gives true.
                    bool bItemFlag = !itemFlags.Contains(uItem.itemInfo.item_flag);
                    if (SysPara.Trade == PosTrade.Cloth)
                    {
                        #region 服装处理
                        if (!CheckClothItem(uItem))
                            return;
                        bi_itemcolorcm colorCm = null;
                        // When itemcs_flag is "1", the item is sold with a placeholder colour and
                        // size coded "000", so the bar becomes the sub-number followed by "000000"
                        // (for example "A12" gives "A12000000"), and no selection dialog appears.
                        if (uItem.itemInfo.itemcs_flag == "1")
                        {
                            string errMsg = string.Empty;
                            // The sale is refused when any pack component lacks colour/size
                            // records; errMsg names those components.
                            if (!HasCmColor(uItem.itemInfo.item_id, out errMsg))
                            {
                                MessageBoxEx.Show(this, errMsg + Environment.NewLine + "颜色尺码全部停用,不能销售！", "", false);
                                return;
                            }
                            uItem.itemInfo.colorcm_bar = uItem.itemInfo.item_subno + "000" + "000";
                            uItem.itemInfo.color_id = 0;
                            uItem.itemInfo.color_name = "不定";
                            uItem.itemInfo.cm_id = 0;
                            uItem.itemInfo.cm_name = "无";
                            colorCm = new bi_itemcolorcm()
                            {
                                cm_id = 0,
                                cm_name = "无",
                                cm_no = "000",
                                colorcm_bar = uItem.itemInfo.ItemSubno + "000" + "000",
                                color_id = 0,
                                color_name = "不定",
                                color_no = "000",
                                item_id = uItem.itemInfo.item_id,
                                item_qty = 1,
                                softid = SysPara.softid
                            };
                        }
                        else
                        {
                            colorCm = BindItemColorCm(uItem, param.searchKey);
                        }
                        // A null colorCm means no rows, a cancelled dialog or a failed lookup, and
                        // then nothing is added.
                        if (colorCm != null)
                        {
                            itemInfo_FZ(uItem, bItemFlag, colorCm, param.isClick, false, param.IsAI);
                            // colorcm_bar is cleared after adding because GetItemColorCm reuses
                            // any non-empty bar; without this, the next add of the same item would
                            // skip the choice and repeat this colour/size.
                            uItem.itemInfo.colorcm_bar = string.Empty;
                        }
                        #endregion
                    }
                    else
                    {
                        #region 肉菜 流水处理
                        // Items flagged "01" or "02" are treated as weighed for itemInfo_LS.
                        bool isWeight = uItem.itemInfo.item_flag == "01" || uItem.itemInfo.item_flag == "02";
                        param.bItemFlag = bItemFlag;
                        param.isWeight = isWeight;
                        itemInfo_LS(uItem, param);
                        #endregion
                    }

                    #region 买手
                    // Both checks read pnlPYM.Visible, so once auto-close has hidden the panel the
                    // clear-and-focus block normally does not run; it mainly applies when
                    // auto-close is off.
                    if (pnlPYM.Visible && keyboardPYM1.chkIsAutoClose.Checked)
                    {
                        UIHelper.SetControlVisible(pnlPYM, false, false);
                        UIHelper.SetControlVisible(keyboardPYM1, false, false);
                        UIHelper.SetText(keyboardPYM1.textBox1, "");
                    }

                    if (pnlPYM.Visible && keyboardPYM1.chkIsClear.Checked)
                    {
                        keyboardPYM1.textBox1.Focus();
                        UIHelper.SetText(keyboardPYM1.textBox1, "");
                    }
                    #endregion
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged and swallowed, so a failure partway through can leave
                // uItem partly updated with no message to the user.
                Log.WriteLog(typeof(FrmMain), ex);
            }
        }

        /// <summary>
        /// 每行信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <param name="isClick">点击还是回车</param>
        private void itemInfo_ItemInfoChange(object sender, EventArgs e,
            bool isClick = true, string searchKey = "",
            string tmpKey = "", bool isAIClick = true, bool isAutoItem = false, bool isAI = false)
        {
            try
            {
                lock (FrmMain.objAddItem)
                {
                    if (!CheckBeforeItemInfoChange())
                        return;

                    // sender must be a UserItem; any other type throws inside the try and is only
                    // logged.
                    UserItem uItem = (UserItem)sender;
                    if (uItem.itemInfo.sale_flag != "1")
                    {
                        MessageBoxEx.Show(this, "【" + uItem.itemInfo.item_name + "】商品不允许销售", "", false);
                        return;
                    }

                    // The AI lookup runs before scan_barcode is set, and only when isAIClick is
                    // true.
                    SetUserItemByAI(uItem, isAIClick);

                    uItem.itemInfo.scan_barcode = tmpKey;

                    string[] itemFlags = { "01", "02", "03" };
                    bool bItemFlag = !itemFlags.Contains(uItem.itemInfo.item_flag);

                    if (SysPara.Trade == PosTrade.Cloth)
                    {
                        #region 服装处理
                        if (!CheckClothItem(uItem))
                            return;
                        bi_itemcolorcm colorCm = null;
                        if (uItem.itemInfo.itemcs_flag == "1")
                        {
                            string errMsg = string.Empty;
                            if (!HasCmColor(uItem.itemInfo.item_id, out errMsg))
                            {
                                MessageBoxEx.Show(this, errMsg + Environment.NewLine + "颜色尺码全部停用,不能销售！", "", false);
                                return;
                            }
                            uItem.itemInfo.colorcm_bar = uItem.itemInfo.item_subno + "000" + "000";
                            uItem.itemInfo.color_id = 0;
                            uItem.itemInfo.color_name = "不定";
                            uItem.itemInfo.cm_id = 0;
                            uItem.itemInfo.cm_name = "无";
                            colorCm = new bi_itemcolorcm()
                            {
                                cm_id = 0,
                                cm_name = "无",
                                cm_no = "000",
                                colorcm_bar = uItem.itemInfo.ItemSubno + "000" + "000",
                                color_id = 0,
                                color_name = "不定",
                                color_no = "000",
                                item_id = uItem.itemInfo.item_id,
                                item_qty = 1,
                                softid = SysPara.softid
                            };
                        }
                        else
                        {
                            colorCm = BindItemColorCm(uItem, searchKey);
                        }
                        if (colorCm != null)
                        {
                            itemInfo_FZ(uItem, bItemFlag, colorCm, isClick, false, isAI);
                            uItem.itemInfo.colorcm_bar = string.Empty;
                        }
                        #endregion
                    }
                    else
                    {
                        #region 流水处理

                        bool isWeight = uItem.itemInfo.item_flag == "01" || uItem.itemInfo.item_flag == "02";
                        // A fresh SaleItemParam is built here; only bItemFlag, isClick, isWeight,
                        // isAutoItem and IsAI are filled, so searchKey and tmpKey are not copied
                        // into it.
                        SaleItemParam param = new SaleItemParam();
                        param.bItemFlag = bItemFlag;
                        param.isClick = isClick;
                        param.isWeight = isWeight;
                        param.isAutoItem = isAutoItem;
                        param.IsAI = isAI;

                        itemInfo_LS(uItem, param);
                        #endregion
                    }

                    #region 买手

                    if (pnlPYM.Visible && keyboardPYM1.chkIsAutoClose.Checked)
                    {
                        UIHelper.SetControlVisible(pnlPYM, false, false);
                        UIHelper.SetControlVisible(keyboardPYM1, false, false);
                        UIHelper.SetText(keyboardPYM1.textBox1, "");
                    }

                    if (pnlPYM.Visible && keyboardPYM1.chkIsClear.Checked)
                    {
                        keyboardPYM1.textBox1.Focus();
                        UIHelper.SetText(keyboardPYM1.textBox1, "");
                    }
                    #endregion
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMain), ex);
            }
        }

        /// <summary>
        /// Returns false when no deal number exists even after the DealNow form has been shown, or
        /// when the form is in recycled sell mode with isNoPayRet set.
        /// </summary>
        private bool CheckBeforeItemInfoChange()
        {
            if (string.IsNullOrWhiteSpace(SysPara.DealNo))
            {
                // The DealNow form gets one chance to set SysPara.DealNo; the value is checked
                // again afterwards instead of relying on the form's result.
                ShowMoreFrm(ChildrenFrm.DealNow);
                if (string.IsNullOrWhiteSpace(SysPara.DealNo))
                {
                    return false;
                }
            }
            if (sellWay == SellWay.Recycled && isNoPayRet)
            {
                MessageBoxEx.Show(this, "按单退货不允许添加商品！", "", false);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Replaces price and unit with an AI code-type lookup, but only when isAIClick is true,
        /// the setting is on, the trade is Basics and the item is marked IsAI; a null result or an
        /// item_id of 0 leaves the item unchanged.
        /// </summary>
        private void SetUserItemByAI(UserItem uItem, bool isAIClick)
        {
            if (uItem != null && uItem.itemInfo != null && isAIClick)
            {
                if (SysPara.Instance.setupOpSet.IsAIChoiceCodeType && SysPara.Trade == PosTrade.Basics && uItem.IsAI == true)
                {
                    // The lookup code is the sub-number, or the barcode when the sub-number is
                    // blank or whitespace.
                    string code_ai = string.IsNullOrWhiteSpace(uItem.itemInfo.item_subno) ? uItem.itemInfo.item_barcode : uItem.itemInfo.item_subno;

                    bi_item query = SechItemAIByChoiceCodeType(code_ai);

                    if (query == null) return;

                    if (query.item_id != 0)
                    {
                        uItem.sale_prc = query.sale_prc;
                        uItem.unit = query.unit_no;
                        uItem.unit_type = query.unit_type;
                        if (uItem.itemInfo.item_flag == "01")
                        {
                            // For "01" items the quantity is taken from the scale label text and
                            // written to both the UserItem and its itemInfo.
                            uItem.item_qty = ((FunctionButtons)ucpnlWegiht.lblWeight).Text.ToDecimal();
                            uItem.itemInfo.item_qty = ((FunctionButtons)ucpnlWegiht.lblWeight).Text.ToDecimal();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 检测是否加入服装的商品资料
        /// </summary>
        /// <param name="uItem"></param>
        /// <returns></returns>
        private bool CheckClothItem(UserItem uItem)
        {
            // Prices the item with the current sheet, VIP type, integral flag and quantity, and no
            // edited price; a zero price blocks the sale except for items flagged "03".
            decimal decQty = GetMSQty(uItem);


            CalcuParam calcuParam = new CalcuParam()
            {
                sheetNo = this.sheetNo,
                item = uItem.itemInfo,
                unitType = uItem.unit_type,
                viptype_no = vipType,
                isIntegral = isIntegral,
                qtyValue = decQty,
                vipInfo = vipInfo,
                isEighteen = false,
                EditPrice = 0
            };
            var salPriceRet = BizPrice.GetSalePrice(calcuParam);
            if (salPriceRet.Price.Value == 0 && uItem.itemInfo.item_flag != "03")
            {
                MessageBoxEx.Show(this, "价格未录入,不能销售！", "", false);
                return false;
            }
            return true;
        }

        /// <summary>
        /// 绑定颜色尺码
        /// </summary>
        /// <param name="uItem"></param>
        /// <param name="searchKey"></param>
        /// <returns></returns>
        private bi_itemcolorcm BindItemColorCm(UserItem uItem, string searchKey)
        {
            // Returns null without a message when the lookup found nothing or the dialog was
            // cancelled; otherwise copies the chosen colour, size and bar onto both uItem and its
            // itemInfo before returning it.
            bi_itemcolorcm bi_itemcolorcm = null;
            var bizResultPlus = GetItemColorCm(uItem, searchKey);
            if (bizResultPlus == null)
                return null;
            bi_itemcolorcm = bizResultPlus.Single;
            if (bi_itemcolorcm == null && bizResultPlus.bResult)
            {
                MessageBoxEx.Show(this, "颜色尺码全部停用,不能销售！", "", false);
                return null;
            }
            if (!bizResultPlus.bResult)
                return null;

            uItem.itemInfo.color_id = uItem.colorId = bi_itemcolorcm.color_id;
            uItem.itemInfo.color_name = uItem.colorName = bi_itemcolorcm.color_name;
            uItem.itemInfo.cm_id = uItem.cmId = bi_itemcolorcm.cm_id;
            uItem.itemInfo.cm_name = uItem.cmName = bi_itemcolorcm.cm_name;
            uItem.itemInfo.colorcm_bar = uItem.colorcmBar = bi_itemcolorcm.colorcm_bar;
            return bi_itemcolorcm;
        }

        /// <summary>
        /// Resolves the colour/size in three ways. An existing colorcm_bar on the item is reused as
        /// is. A single database row is taken directly. Several rows open FrmColorCm. A null table
        /// or zero rows returns null.
        /// </summary>
        private BizResultPlus<bi_itemcolorcm> GetItemColorCm(UserItem uItem, string searchKey)
        {
            var result = new BizResultPlus<bi_itemcolorcm>();
            result.bResult = false;
            if (!string.IsNullOrWhiteSpace(uItem.itemInfo.colorcm_bar))
            {
                var item = new bi_itemcolorcm()
                {
                    color_id = uItem.itemInfo.color_id,
                    color_name = uItem.itemInfo.color_name,
                    cm_id = uItem.itemInfo.cm_id,
                    cm_name = uItem.itemInfo.cm_name,
                    colorcm_bar = uItem.itemInfo.colorcm_bar
                };
                result.Single = item;
                result.bResult = true;
                return result;
            }
            int item_id = uItem.itemInfo.item_id;
            int softid = SysPara.softid;
            BizClothColorCm bizClothColorCm = new BizClothColorCm();
            DataTable dataTable = bizClothColorCm.SelectColorCm(softid, item_id, searchKey);
            if (dataTable == null)
                return null;

            if (dataTable.Rows.Count > 0)
            {
                if (dataTable.Rows.Count == 1)
                {
                    bi_itemcolorcm bi_itemcolorcm = new bi_itemcolorcm();
                    DataRow dataRow = dataTable.Rows[0];
                    bi_itemcolorcm.color_id = dataRow["color_id"].ToIntEx();
                    bi_itemcolorcm.color_name = dataRow["color_name"].ToStringEx();
                    bi_itemcolorcm.cm_id = dataRow["cm_id"].ToIntEx();
                    bi_itemcolorcm.cm_name = dataRow["cm_name"].ToStringEx();
                    // The filter re-finds the single row only if its softid and item_id match the
                    // current ones; if it does not match, colorcm_bar stays unset on the result.
                    var rows = dataTable.Select(string.Format("softid ={0} and item_id={1} and color_id={2} and cm_id={3}",
                     softid, item_id, bi_itemcolorcm.color_id, bi_itemcolorcm.cm_id));
                    if (rows != null && rows.Length > 0)
                    {
                        bi_itemcolorcm.colorcm_bar = rows[0]["colorcm_bar"].ToStringEx();
                    }
                    result.Single = bi_itemcolorcm;
                    result.bResult = true;
                    return result;
                }
                // The picker is placed by hand: right of pnlSaleDetail and pnlTool, below pnlTitle
                // and penItemCls, sized like panel1 and kept on top; the using block disposes it
                // after the choice is read.
                using (FrmColorCm frmColorCm = new FrmColorCm(item_id, dataTable, sellWay))
                {
                    Point point = base.PointToScreen(this.pnlTitle.Location);
                    point.X += this.pnlSaleDetail.Size.Width + this.pnlTool.Size.Width;
                    point.Y += this.pnlTitle.Size.Height + this.penItemCls.Size.Height;
                    frmColorCm.Location = point;
                    frmColorCm.Size = this.panel1.Size;
                    frmColorCm.TopMost = true;
                    frmColorCm.StartPosition = FormStartPosition.Manual;
                    // Any result other than OK, including closing the window, returns bResult
                    // false with no selection.
                    if (frmColorCm.ShowDialog() != DialogResult.OK)
                    {
                        result.Single = null;
                        result.bResult = false;
                        return result;
                    }
                    bi_itemcolorcm bi_itemcolorcm = new bi_itemcolorcm();
                    bi_itemcolorcm.color_id = frmColorCm.color_id;
                    bi_itemcolorcm.color_name = frmColorCm.color_name;
                    bi_itemcolorcm.cm_id = frmColorCm.cm_id;
                    bi_itemcolorcm.cm_name = frmColorCm.cm_name;
                    bi_itemcolorcm.colorcm_bar = frmColorCm.colorcmbar;
                    result.Single = bi_itemcolorcm;
                    result.bResult = true;
                    return result;
                }
            }
            // Reached only when the query returned zero rows, so the caller adds nothing and shows
            // no message.
            return null;
        }
        #endregion
    }
}
