/*
 * Implements the sales screen's item search, single-row discount, switch to return mode, paging of
 * the item and class panels, and background network polling for the main form. SechItem stores its
 * query in itemParam and resets indexPage. The page handlers later reuse both, so a search must
 * run before paging. btnDiscount_Click reprices the first checked row in pnlSaleDetail through
 * BizPrice and recounts totals only when no check stops it. TestNet and TestVipNet loop without
 * end at two-second intervals. They update the shared SysPara network flags and the oldNet state,
 * which decides when to log in again and when to start a data refresh.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using MILELOR.Utility;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Pay;
using MILELOR.Pay;
using MILELOR.Cloud.POS.Device;
using MILELOR.Cloud.POS.Transfer;
using System.Configuration;
using System.Threading;
using MILELOR.Tools;
using MILELOR.Colund.POS.BLL;

namespace MILELOR.Cloud.POS
{
    public partial class FrmMain : FrmBase
    {
        #region 搜索商品
        /// <summary>
        /// 查找显示商品
        /// </summary>
        /// <param name="sechkey"></param>
        private void SechItem(string sechkey, decimal price = 0)
        {
            try
            {
                // These four settings are read on every search. Only the first two get fallback
                // values when the stored setting is empty.
                string elenumStart = BizSystem.GetValue("elenumStart");
                string eleBarcodeType = BizSystem.GetValue("elebarCodeType");
                int elescalageAmt = UtilityHandler.ToIntEx(BizSystem.GetValue("elescalageAmt"));
                int elescalageQty = UtilityHandler.ToIntEx(BizSystem.GetValue("elescalageQty"));

                if (string.IsNullOrEmpty(elenumStart))
                {
                    elenumStart = "25";
                }
                if (string.IsNullOrEmpty(eleBarcodeType))
                {
                    eleBarcodeType = "02";
                }

                // A new search always starts from the first result page. itemInfo_NextPage and
                // itemInfo_PrePage move indexPage from here.
                indexPage = 1;

                bool errBarcode = false;

                decimal? salePrice = 0.00M;
                string operType;
                // An empty key returns at once with a message, so the later Substring(0, 1) on the
                // key can never see an empty string.
                if (string.IsNullOrEmpty(sechkey))
                {
                    lblMsg.Text = "没有输入搜索关键字";
                    return;
                }
                operType = "amt";
                // itemParam is kept in a field so the paging handlers can rebind the same query
                // with a different pageIndex.
                itemParam = new bi_itemparam()
                {
                    pageIndex = indexPage,
                    sechkey = sechkey,
                    queryType = queryType
                };
                itemInfo.BindItemData(pnlItemDetail, itemParam, price, salePrice, operType);
                // A single result is passed straight to itemInfo_ItemInfoChange only when
                // real-time query is off. In real-time mode, results are only listed as the user
                // types.
                if (pnlItemDetail.Controls.Count == 1 && !SysPara.Instance.setupOpSet.IsRealTimeQuery)
                {
                    itemInfo_ItemInfoChange(pnlItemDetail.Controls[0], null, !errBarcode, sechkey);
                }
                else if (pnlItemDetail.Controls.Count == 0 && sechkey != "000000")
                {
                    if (SysPara.Instance.setupOpSet.IsRealTimeQuery)
                    {
                        return;
                    }

                    if (errBarcode)
                    {
                        MessageBoxEx.Show(this, "没有此商品", true);
                        return;
                    }
                    //增加是否允许销售新商品配置
                    string CanSellNoCodeItem = BizSystem.GetValue("CanSellNoCodeItem");
                    //是否连续扫描数字
                    string key = sechkey;
                    bool isNum = true;
                    // A key that starts with "0" and has no decimal point, such as "05", is taken
                    // as a barcode fragment rather than a price. "0.5" still counts as a price.
                    if (key.Substring(0, 1) == "0" && key.IndexOf('.') == -1)
                    {
                        isNum = false;
                    }
                    decimal keyPrice = UtilityHandler.ToDecimal(key);
                    // Worked example: key "12.5" is 4 characters long, does not start with "0" and
                    // gives keyPrice 12.5, which lies in (0, 100]. The code therefore searches
                    // "000000" with price 12.5 and clears the barcode box. The key "150" fails the
                    // upper limit and drops to the create-item branch.
                    if (CanSellNoCodeItem == "1" && isNum && sechkey.Length <= 5 && keyPrice > 0 && keyPrice <= 100)
                    {
                        price = keyPrice;
                        SechItem("000000", price);
                        txtBarcode.Text = "";
                    }
                    else
                    {
                        // Input listening is turned off before any modal prompt below, so scanner
                        // input does not reach the search box while a dialog is open.
                        isListen = false;
                        string CanSellCreateItem = BizSystem.GetValue("CanSellCreateItem");
                        // Offering to create a missing item depends on the CanSellCreateItem
                        // setting. Otherwise the user just sees the not-found message.
                        if (CanSellCreateItem == "1")
                        {
                            DialogResult dr;
                            dr = MessageBoxEx.Show(this, "没有此商品是否新建？", MessageBoxButtons.YesNo, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                            if (dr == DialogResult.Yes)
                            {
                                // Creating an item needs the "BJ" authorization. A refusal ends
                                // the search with no message from this method.
                                bool flag = AuthOper.Authorized("BJ");
                                if (!flag)
                                    return;
                                // A new item can only be created while SysPara.Net is true.
                                if (SysPara.Net)
                                {
                                    FrmNewItemInfo frm = new FrmNewItemInfo(sechkey);
                                    Point location = PointToScreen(btnMore.Location);
                                    location.X += 434;
                                    location.Y -= frm.Height / 2;
                                    frm.Location = location;
                                    frm.TopMost = true;
                                    frm.StartPosition = FormStartPosition.CenterScreen;
                                    // After a new item is saved, the top-level classes are rebound
                                    // from page 1 and the class list is reloaded. The search then
                                    // runs again so the new item can be found under the same key.
                                    if (frm.ShowDialog() == DialogResult.OK)
                                    {
                                        itemCls.BindItemCls(penItemCls, new bi_clsparam() { parentNo = "0", pageIndex = 1 });
                                        LoadItemCls();
                                        SechItem(sechkey);
                                    }
                                }
                                else
                                {
                                    MessageBoxEx.Show(this, "断网模式下无法新建商品", "", false);
                                }
                            }else
                            {
                                // Declining to create an item still reloads the class list.
                                LoadItemCls();
                            }
                        }
                        else
                        {
                            MessageBoxEx.Show(this, "没有此商品", true);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Any exception during the search is logged and swallowed, so the form stays
                // usable.
                Log.WriteLog(typeof(FrmMain), e);
            }
        }
        #endregion

        #region 点击按纽事件
        private void picSechDel_Click(object sender, EventArgs e)
        {
            // Sends a Backspace keystroke to whichever control has focus, which deletes one
            // character from the search text when the barcode box is focused.
            SendKeys.Send("{BACKSPACE}");
        }
        /// <summary>
        /// 付款
        /// </summary>
        private bool IsValidPay()
        {
            return true;
        }
        #endregion

        #region 折扣
        /// <summary>
        /// 折扣
        /// </summary>
        private void btnDiscount_Click(object sender, EventArgs e)
        {
            // The "AA" authorization is checked twice. Once here, with no rate, before the dialog
            // opens, and once after the dialog, with the chosen discount.
            bool flag = AuthOper.Authorized("AA");
            if (!flag)
                return;
            // Pre-check over all checked rows. A special-price bundle row (itemcs_flag "1") or a
            // gift row (sale_amt 0) stops the action before the dialog opens.
            foreach (Control item in pnlSaleDetail.Controls)
            {
                if (item is UserItem)
                {
                    if (((UserItem)item).Checked)
                    {
                        if (((UserItem)item).itemInfo.itemcs_flag == "1")
                        {
                            MessageBoxEx.Show(this, "零售特价打包不允许折扣！", "", false);
                            return;
                        }
                        if (((UserItem)item).sale_amt == 0.00M)
                        {
                            MessageBoxEx.Show(this, "赠送商品不允许折扣！", "", false);
                            return;
                        }
                    }
                }
            }

            using (FrmDiscount d = new FrmDiscount())
            {
                // Input listening is off while the discount dialog is open, so scans are not taken
                // as search keys.
                isListen = false;
                d.TopMost = true;
                d.StartPosition = FormStartPosition.CenterScreen;
                if (d.ShowDialog() == DialogResult.OK)
                {
                    //授权
                    bool f = AuthOper.Authorized("AA", d.Discount);
                    if (!f)
                    {
                        return;
                    }
                    // Only the first checked row in panel order is repriced. The break at the end
                    // of this branch stops the loop after it.
                    foreach (Control ctrl in pnlSaleDetail.Controls)
                    {
                        if (ctrl is UserItem)
                        {
                            if (((UserItem)ctrl).Checked)
                            {
                                // sale_prc holds the row's original price (org_prc), and
                                // sale_price holds its current selling price. So "sale_price <
                                // sale_prc" means the row is already below its original price.
                                decimal sale_prc = ((UserItem)ctrl).org_prc;
                                decimal sale_price = ((UserItem)ctrl).sale_prc;//历史售价
                                // IsMoreDiscount picks the discount base. "1" refuses a second
                                // discount, "2" discounts from the original price, and "0" or any
                                // other value discounts from the current or list price, as shown
                                // below.
                                string isMoreDiscount = BizSystem.GetValue("IsMoreDiscount");
                                #region 折扣时获取进价
                                //判断是否低于进价
                                decimal inPrc = 0.00M;
                                decimal price = 0.00M;
                                int item_id = ((UserItem)ctrl).itemInfo.item_id;
                                // The purchase price is resolved per unit: small-unit rows use
                                // in_prc and big-unit rows use big_inprc, both passed through
                                // GetInPriceOfBranch. For any other unit type inPrc stays 0, so
                                // the below-cost check cannot trigger.
                                var inPriceInfo = BizPrice.GetInPrice(item_id);
                                if (((UserItem)ctrl).unit_type == "A")
                                {
                                    inPrc = BizCommon.GetInPriceOfBranch("A", ((UserItem)ctrl).itemInfo.item_id, inPriceInfo.in_prc);
                                }
                                else if (((UserItem)ctrl).unit_type == "B")
                                {
                                    inPrc = BizCommon.GetInPriceOfBranch("B", ((UserItem)ctrl).itemInfo.item_id, inPriceInfo.big_inprc);
                                }
                                #endregion

                                // Only items whose zk_flag is "1" can be discounted. Other rows
                                // get a "not allowed" message but are still synced to listUserItem
                                // below.
                                if (((UserItem)ctrl).itemInfo.zk_flag == "1")
                                {
                                    if (((UserItem)ctrl).unit_type == "A")//小单位
                                    {
                                        //取消折扣
                                        if (d.isdisCancel)
                                        {
                                            if (((UserItem)ctrl).SpecType == "31") ((UserItem)ctrl).SpecType = "";
                                            //取原始售价
                                            if (((UserItem)ctrl).itemInfo.item_flag == "01" || ((UserItem)ctrl).itemInfo.item_flag == "03")
                                            {
                                                price = ((UserItem)ctrl).org_prc;
                                            }
                                            else
                                            {
                                                var qty = GetMSQty((UserItem)ctrl);
                                                var saleprcres = BizPrice.GetSalePrice(((UserItem)ctrl).itemInfo, "A", vipType, isIntegral, qty, vipInfo);
                                                //取会员价
                                                if (saleprcres.bResult)
                                                    price = saleprcres.Price.Value;
                                                else
                                                    price = ((UserItem)ctrl).itemInfo.sale_prc;
                                            }
                                        }
                                        else
                                        {                                            
                                            // Worked example: original price 10.00, current price
                                            // 8.00 and IsMoreDiscount "1" means the row was
                                            // already discounted, so the action stops. The return
                                            // also skips StatisTotal.
                                            if (sale_price < sale_prc && isMoreDiscount == "1")
                                            {
                                                MessageBoxEx.Show("商品已经折扣，不允许再次折扣", "", false);
                                                return;
                                            }
                                            //不仅仅是会员价。特价，会员价，原价都可以折扣
                                            if (((UserItem)ctrl).itemInfo.item_flag == "01" || ((UserItem)ctrl).itemInfo.item_flag == "03")
                                            {
                                                if (isMoreDiscount == "2")
                                                    price = ((UserItem)ctrl).org_prc * (d.Discount / 100);
                                                else
                                                    price = ((UserItem)ctrl).sale_prc * (d.Discount / 100);
                                            }
                                            else
                                            {
                                                // For other item flags, the base is the current
                                                // price when it is below the list price and
                                                // IsMoreDiscount is "0". It is the original price
                                                // when it is below list and IsMoreDiscount is "2".
                                                // Otherwise the list sale_prc is used.
                                                if (sale_price < ((UserItem)ctrl).itemInfo.sale_prc && isMoreDiscount == "0")
                                                {
                                                    price = sale_price * (d.Discount / 100);
                                                }
                                                else if (sale_price < ((UserItem)ctrl).itemInfo.sale_prc && isMoreDiscount == "2")
                                                {
                                                    price = sale_prc * (d.Discount / 100);
                                                }
                                                else
                                                {
                                                    price = ((UserItem)ctrl).itemInfo.sale_prc * (d.Discount / 100);
                                                }
                                                // When the item's master unit is the big unit, the
                                                // list-based price is brought down to one small
                                                // unit. For example, list price 12.00 at 90% gives
                                                // 10.80, and a unit_factor of 12 gives 0.90.
                                                if (((UserItem)ctrl).itemInfo.unit_type == "B")
                                                {
                                                    price /= ((UserItem)ctrl).itemInfo.unit_factor;
                                                }
                                            }

                                            ((UserItem)ctrl).SpecType = "31";
                                            ((UserItem)ctrl).SpecialType = "31";
                                            ((UserItem)ctrl).EditPrice = price;
                                        }
                                    }
                                    else if (((UserItem)ctrl).unit_type == "B")//大单位
                                    {
                                        //取消折扣
                                        if (d.isdisCancel)
                                        {
                                            if (((UserItem)ctrl).SpecType == "31") ((UserItem)ctrl).SpecType = "";
                                            // A big-unit cancel asks for a member price with
                                            // quantity 0 and falls back to big_saleprc.
                                            var saleprcres = BizPrice.GetSalePrice(((UserItem)ctrl).itemInfo, "B", vipType, isIntegral, 0, vipInfo);
                                            //取会员价
                                            if (saleprcres.bResult)
                                                price = saleprcres.Price.Value;
                                            else  //取原始售价
                                                price = ((UserItem)ctrl).itemInfo.big_saleprc;
                                        }
                                        else
                                        {
                                            if (sale_price < sale_prc && isMoreDiscount == "1")
                                            {
                                                MessageBoxEx.Show("商品已经折扣，不允许再次折扣", "", false);
                                                return;
                                            }
                                            // Big-unit rows always discount from big_saleprc.
                                            // Worked example: 60.00 at a Discount of 90 gives
                                            // 54.00.
                                            price = ((UserItem)ctrl).itemInfo.big_saleprc * (d.Discount / 100);
                                            ((UserItem)ctrl).SpecType = "31";
                                            ((UserItem)ctrl).SpecialType = "31";
                                            ((UserItem)ctrl).EditPrice = price;
                                        }
                                    }
                                    //是否低于进价判断
                                    if (price < inPrc)
                                    {
                                        string isBelowInPrice = BizSystem.GetValue("lessinPrice");
                                        if (string.IsNullOrEmpty(isBelowInPrice) || isBelowInPrice == "0")
                                        {
                                            MessageBoxEx.Show("不能低于进价", "", false);
                                            ((UserItem)ctrl).SpecType = "";
                                            return;
                                        }
                                        else if (isBelowInPrice == "1")
                                        {
                                        }
                                        else if (isBelowInPrice == "2")
                                        {
                                            DialogResult dr;
                                            dr = MessageBoxEx.Show(this, "低于进价销售,是否继续?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                                            if (dr == DialogResult.No)
                                            {
                                                ((UserItem)ctrl).SpecType = "";
                                                return;
                                            }
                                        }
                                    }

                                    // The minimum price is scaled for big-unit rows. Worked
                                    // example: lowsale_prc 2.00 with unit_factor 12 gives a limit
                                    // of 24.00. A limit of 0 means there is no minimum.
                                    decimal lowPrc = 0.00M;//折扣后判断是否低于最低价
                                    if (((UserItem)ctrl).unit_type == "A")
                                        lowPrc = ((UserItem)ctrl).itemInfo.lowsale_prc;
                                    else if (((UserItem)ctrl).unit_type == "B")
                                        lowPrc = ((UserItem)ctrl).itemInfo.lowsale_prc * ((UserItem)ctrl).itemInfo.unit_factor;
                                    if (price < lowPrc && lowPrc > 0)
                                    {
                                        MessageBoxEx.Show("不能低于最低售价", "", false);
                                        // A rejected discount puts the marker fields and EditPrice
                                        // back to the row's current price. A rejected cancel
                                        // leaves the row as it was.
                                        if (!d.isdisCancel)
                                        {
                                            ((UserItem)ctrl).SpecType = "";
                                            ((UserItem)ctrl).SpecialType = "";
                                            ((UserItem)ctrl).EditPrice = sale_price;
                                        }
                                        return;
                                    }
                                    if (!d.isdisCancel)
                                    {
                                        // The log shows the rate in tenths. For example, a
                                        // Discount of 85 is logged as "8.5 折".
                                        string log = "单品折扣：" + (d.Discount / 10).ToString() + " 折";
                                        BizLog.AddLog(new pos_log
                                        {
                                            oper_type = UtilityHandler.ToStringEx(18),
                                            item_id = ((UserItem)ctrl).itemInfo.item_id,
                                            sheet_no = sheetNo,
                                            oper_txt = log
                                        });
                                        //折扣到屏显
                                        if (SysPara.Instance.setupVideoSet.IsVideo)
                                        {
                                            DJVideo video = new DJVideo();
                                            var discountMsg = string.Format("商品,货号({0}),单品折扣:{1} 折", ((UserItem)ctrl).itemInfo.item_subno, d.Discount / 10);
                                            discountMsg = video.PaddingCenter(discountMsg, 40);
                                            List<string> listMsg = new List<string>();
                                            listMsg.Add(discountMsg);
                                            video.SendVideoMsg(UtilityHandler.ToStringEx(18), listMsg);
                                        }
                                    }
                                    else
                                    {
                                        // A cancel is logged and displayed only when the row's
                                        // current price differs from the item's list price.
                                        if (((UserItem)ctrl).sale_prc != ((UserItem)ctrl).itemInfo.sale_prc)
                                        {
                                            string log = "取消折扣";
                                            BizLog.AddLog(new pos_log
                                            {
                                                oper_type = UtilityHandler.ToStringEx(18),
                                                item_id = ((UserItem)ctrl).itemInfo.item_id,
                                                sheet_no = sheetNo,
                                                oper_txt = log
                                            });
                                            //折扣到屏显
                                            if (SysPara.Instance.setupVideoSet.IsVideo)
                                            {
                                                DJVideo video = new DJVideo();
                                                var discountMsg = string.Format("商品,货号({0}),取消折扣", ((UserItem)ctrl).itemInfo.item_subno);
                                                discountMsg = video.PaddingCenter(discountMsg, 40);
                                                List<string> listMsg = new List<string>();
                                                listMsg.Add(discountMsg);
                                                video.SendVideoMsg(UtilityHandler.ToStringEx(18), listMsg);
                                            }
                                        }
                                    }
                                    //修改价格
                                    BizPrice.ChangePrice(((UserItem)ctrl), price, false);
                                }
                                else MessageBoxEx.Show(this, string.Format("[{0}]不允许折扣", ((UserItem)ctrl).itemInfo.item_name), "", false);

                                // The matching entry in listUserItem is found by Order. It is
                                // given the row's SpecType and its SpecSheet is cleared, so the
                                // stored list stays in step with the panel.
                                var item = listUserItem.FirstOrDefault(t => t.Order == ((UserItem)ctrl).Order);
                                if (item != null)
                                {
                                    item.SpecType = ((UserItem)ctrl).SpecType;
                                    item.SpecSheet = "";
                                }

                                break;
                            }
                        }
                    }
                    //重新统计
                    StatisTotal();
                }

            }
        }
        #endregion

        #region 退货
        /// <summary>
        /// 弃用
        /// </summary>
        private void RetrunGs()
        {
            // A sale that is already collecting goods cannot switch to return mode until it is
            // settled.
            if (sellWay == SellWay.Retreat)
            {
                MessageBoxEx.Show(this, "您正在取货，请结算商品后再退货！", "", false);
            }
            else if (sellWay == SellWay.Nomal || sellWay == SellWay.MKsale)
            {
                // Normal and MKsale sales switch to goods-return mode only when no items are on
                // the current sale. The sheet label is then relabelled in red.
                if (isSale())
                {
                    MessageBoxEx.Show(this, "当前有商品在销售，不能变为商品退货", "", false);
                }
                else
                {
                    sellWay = SellWay.GsRet;
                    lblMianSheetno.Text = "退货单:";
                    lblMianSheetno.ForeColor = Color.FromArgb(255, 0, 0);
                }
            }
            else ResetSale();
        }
        #endregion

        #region 清空搜索商品
        private void picSechDel_DoubleClick(object sender, EventArgs e)
        {
            // Double-clicking the delete icon clears the whole search text. A single click deletes
            // one character.
            txtBarcode.Text = string.Empty;
        }
        #endregion

        #region  上下页查询商品明细信息
        /// <summary>
        /// 上切换条目
        /// </summary>
        private void btnPageNext_Click(object sender, EventArgs e)
        {
            // Both handlers pass 0 to the line-paging calls on the sale-detail panel. The handler
            // names are swapped against their comments, and each calls the method that matches its
            // own name.
            itemInfo.ShowNextPageLine(pnlSaleDetail, 0);
        }
        /// <summary>
        /// 下切换条目
        /// </summary>
        private void btnPageUp_Click(object sender, EventArgs e)
        {
            itemInfo.ShowUpPageLine(pnlSaleDetail, 0);
        }
        #endregion

        #region 商品子类切换显示上下页按钮
        /// <summary>
        /// 商品子类小图标
        /// </summary>
        /// <param name="pageSize"></param>
        public void itemCls_ItemSubClsPageSize(int pageSize)
        {
            // Worked example: pageSize 1 disables both sub-class page buttons. With index 3 of 3,
            // only Previous is enabled. With index 2 of 3, both are enabled. With index 1 of 3,
            // only Next is enabled.
            if (pageSize == 1)
            {
                btnSubItemUpPage.Enabled = false;
                btnSubItemNextPage.Enabled = false;
            }
            else if (clsSubIndex == pageSize)
            {
                btnSubItemUpPage.Enabled = true;
                btnSubItemNextPage.Enabled = false;
            }
            else
            {
                if (clsSubIndex == 1)
                {
                    btnSubItemUpPage.Enabled = false;
                }
                if (clsSubIndex > 1)
                {
                    btnSubItemUpPage.Enabled = true;
                }
                if (clsSubIndex < pageSize)
                {
                    btnSubItemNextPage.Enabled = true;
                }
            }
        }
        private void btnSubItemUpPage_Click(object sender, EventArgs e)
        {
            string parentNo = string.Empty;
            // One handler serves both sub-class page buttons. A Tag of "pre" moves back and any
            // other tag moves forward.
            if (((Bntex)sender).Tag.ToStringEx() == "pre")
            {
                clsSubIndex--;
            }
            else
            {
                clsSubIndex++;
            }
            // The index is kept at 1 or above. No upper limit is applied here, and
            // itemCls_ItemSubClsPageSize disables Next at the last page instead.
            if (!(clsSubIndex > 0))
            {
                clsSubIndex = 1;
            }
            // The parent class for the sub-class query is the Tag of the first checked BtnState in
            // the class panel. With none checked, parentNo stays empty.
            foreach (Control item in penItemCls.Controls)
            {
                if (item is BtnState)
                {
                    if (((BtnState)item).Checked)
                    {
                        parentNo = ((BtnState)item).Tag.ToStringEx();
                        break;
                    }
                }
            }
            GetItemSubClsInfo(new bi_clsparam() { pageIndex = clsSubIndex, parentNo = parentNo });
        }
        #endregion
        #region 联网测试

        bool TestBussNet()
        {
            // The main service is tried first. Only when it fails are three more configured
            // service addresses decrypted from app settings and tried through BizCommon.
            bool result = PosProxy.TestNet();
            if (!result)
            {
                string service2 = EncryptUtil.Decrypt(ConfigurationManager.AppSettings["Service2"]);
                string service3 = EncryptUtil.Decrypt(ConfigurationManager.AppSettings["Service3"]);
                string service4 = EncryptUtil.Decrypt(ConfigurationManager.AppSettings["Service4"]);
                result = BizCommon.TestNet(service2, service3, service4);
            }
            return result;
        }

        /// <summary>
        /// 测试网络
        /// </summary>
        void TestNet()
        {
            // bizoper and loginuser are created once and reused on each login attempt in the loop.
            BizSysOper bizoper = new BizSysOper();
            UserInfo loginuser = new UserInfo();
            while (true)
            {
                try
                {
                    // Each probe is wrapped in RunTimeout using SysPara.LostNetTimeout, so a
                    // hanging connection does not hold the loop.
                    bool result = RunTimeout.RunTaskWithTimeout<bool>(TestBussNet, SysPara.LostNetTimeout);
                    if (result)
                    {
                        // While SysPara.LostNet is set, a successful probe changes nothing. The
                        // offline state stays until that flag is cleared.
                        if (!SysPara.LostNet)//强制断网不再测试
                        {
                            if (string.IsNullOrEmpty(SysPara.Key))
                            {
                                // With no session key, a login is tried unless the last state was
                                // NoLogin. After a failed login, no retry happens until the
                                // network is lost and comes back.
                                if (oldNet != NetState.NoLogin)
                                {
                                    loginuser.iSoftid = SysPara.softid;
                                    loginuser.sIsfast = "0";
                                    loginuser.sUserId = SysPara.operId;
                                    loginuser.sUserPwd = SysPara.Pwd;
                                    lblNet.SetText("正在登录...");
                                    LoginUserResult rturnValue = bizoper.LoginSvr(loginuser);
                                    if (rturnValue.bResult)
                                    {
                                        SysPara.Net = true;
                                        SysPara.Key = rturnValue.sKey;
                                        lblNet.SetText("联网");

                                        // A successful login starts a data refresh only when
                                        // coming back from the Lost state.
                                        if (oldNet == NetState.Lost)
                                            UpdateData();
                                        oldNet = NetState.Normal;
                                    }
                                    else
                                    {
                                        // A failed login shows "connected, not logged in", marks
                                        // the POS offline and toggles the manual-connect button
                                        // on.
                                        lblNet.SetText("联网,未登录");
                                        SysPara.Net = false;
                                        ShowHideBntConNet();
                                        oldNet = NetState.NoLogin;
                                    }
                                }
                            }
                            else
                            {
                                // With a session key already held, reachability alone restores the
                                // online state, and any change from a non-Normal state starts a
                                // refresh.
                                SysPara.Net = true;
                                lblNet.SetText("联网");
                                if (oldNet != NetState.Normal)
                                    UpdateData();
                                oldNet = NetState.Normal;
                            }
                        }
                    }
                    else
                    {
                        SysPara.Net = false;
                        lblNet.SetText("断网");
                        // Going offline from NoLogin toggles the manual-connect button again,
                        // which undoes the toggle made when the login failed.
                        if (oldNet == NetState.NoLogin) ShowHideBntConNet();
                        oldNet = NetState.Lost;
                    }
                    //是否有未上传销售
                    int notUpTotal = bizSale.GetNotUpload();
                    if (lblUpdata.InvokeRequired) lblUpdata.Invoke(new ThreadStart(() =>
                    {
                        try
                        {
                            lblUpdata.Update();
                            lblUpdata.Text = UtilityHandler.ToStringEx(notUpTotal);
                        }
                        catch
                        {
                        }
                    }));
                    else lblUpdata.Text = UtilityHandler.ToStringEx(notUpTotal);
                }
                catch (Exception e)
                {
                    Log.WriteLog(typeof(FrmMain), e);
                }
                // The loop has no exit. Each pass, including one that threw, waits two seconds
                // before probing again.
                Thread.Sleep(2000);
            }
        }
        /// <summary>
        /// 卡券使用次数手机端测试
        /// </summary>
        void TestVipNet()
        {
            // Polls the member-service link every two seconds and mirrors the result into
            // SysPara.VipNet. Exceptions are logged and the loop continues.
            while (true)
            {
                try
                {
                    bool result = PosProxy.TestVipNet();

                    if (result)
                    {
                        SysPara.VipNet = true;
                    }
                    else
                    {
                        SysPara.VipNet = false;
                    }
                }
                catch (Exception e)
                {
                    Log.WriteLog(typeof(FrmMain), e);
                }
                Thread.Sleep(2000);
            }
        }
        #endregion
        #region 显示或隐藏手动联网按钮
        /// <summary>
        /// 显示或隐按钮
        /// </summary>
        void ShowHideBntConNet()
        {
            // Runs on the UI thread through Invoke and flips the button's visibility rather than
            // setting it, so callers must pair the calls to keep it in step.
            this.Invoke(new ThreadStart(() =>
            {
                if (!bntConNet.Visible) bntConNet.Visible = true;
                else bntConNet.Visible = false;
            }
                ));
        }
        #endregion
        /// <summary>
        /// 更新数据线程
        /// </summary>
        void UpdateData()
        {
            try
            {
                // The refresh runs BizUpdata.Instance.UpdatePage on a new background thread, so
                // TestNet's loop is not blocked. It only starts when the UpInfo enum has at least
                // one name.
                int num = Enum.GetNames(typeof(UpInfo)).Length;
                if (num > 0)
                {
                    Thread t = new Thread(BizUpdata.Instance.UpdatePage);
                    t.IsBackground = true;
                    t.Start();
                }
            }
            catch (Exception e)
            {
                Log.WriteLog(typeof(FrmMain), e);
            }
        }
        #region 商品绑定下一页事件
        private void itemInfo_PrePage(object sender, EventArgs e)
        {
            // Moving back is clamped at page 1, and the query saved by the last SechItem is
            // rebound with price 0 and an empty operation type.
            indexPage--;
            if (!(indexPage > 0))
                indexPage = 1;
            itemParam.pageIndex = indexPage;
            itemInfo.BindItemData(pnlItemDetail, itemParam, 0, 0, "");
        }
        private void itemInfo_NextPage(object sender, EventArgs e)
        {
            // Moving forward has no upper limit here.
            indexPage++;
            itemParam.pageIndex = indexPage;
            itemInfo.BindItemData(pnlItemDetail, itemParam, 0, 0, "");
        }
        #endregion
        /// <summary>
        /// 判断查询参数前后是否相同,如果不同则查询新的
        /// </summary>
        private bool isChangeQuerParam(bi_itemparam param)
        {
            // Returns true only when both the class and the search key match the stored itemParam,
            // so a true result means the query is unchanged.
            if (itemParam.itemCls != param.itemCls)
                return false;
            else if (itemParam.sechkey != param.sechkey)
                return false;
            return true;
        }
        #region 大类小图标切换上下页查询
        /// <summary>
        /// 切换下一页
        /// </summary>
        private void btnClsNext_Click(object sender, EventArgs e)
        {
            UpNextClsPage(((Bntex)sender).Tag.ToStringEx());
        }
        /// <summary>
        /// 切换上一页
        /// </summary>
        private void btnClsPre_Click(object sender, EventArgs e)
        {
            UpNextClsPage(((Bntex)sender).Tag.ToStringEx());
        }
        private void UpNextClsPage(string btntext)
        {
            string parentNo = string.Empty;
            // Changing the top-level class page always restarts sub-class paging at page 1.
            clsSubIndex = 1;//查询大类清除子类索引,从第一页开始
            if (btntext == "pre")
                clsIndex--;
            else
                clsIndex++;
            if (!(clsIndex > 0))
            {
                clsIndex = 1;
            }
            // Top-level classes are rebound with parentNo "0" at the new page. The sub-class query
            // then uses whichever class button is checked after the rebind.
            itemCls.BindItemCls(penItemCls, new bi_clsparam() { parentNo = "0", pageIndex = clsIndex });
            foreach (Control item in penItemCls.Controls)
            {
                if (item is BtnState && ((BtnState)item).Checked)
                {
                    parentNo = item.Tag.ToStringEx();
                    break;
                }
            }
            GetItemSubClsInfo(new bi_clsparam() { pageIndex = clsSubIndex, parentNo = parentNo });
        }
        /// <summary>
        /// 大类别
        /// </summary>
        /// <param name="pageSize">页数</param>
        void itemCls_ItemClsPageSize(int pageSize)
        {
            // Uses the same button rule as the sub-class pager. For example, with page 2 of 4 both
            // buttons are enabled, and with page 4 of 4 only Previous is.
            if (pageSize == 1)
            {
                btnClsPre.Enabled = false;
                btnClsNext.Enabled = false;
            }
            else if (clsIndex == pageSize)
            {
                btnClsNext.Enabled = false;
                btnClsPre.Enabled = true;
            }
            else
            {
                if (clsIndex == 1)
                {
                    btnClsPre.Enabled = false;
                }
                if (clsIndex > 1)
                {
                    btnClsPre.Enabled = true;
                }
                if (clsIndex < pageSize)
                {
                    btnClsNext.Enabled = true;
                }
            }
        }
        #endregion

        # region 系统关闭
        private void picClose_Click(object sender, EventArgs e)
        {
            // The application closes only when no sale is in progress. Otherwise the user is asked
            // to settle first.
            if (isSale())
                MessageBoxEx.Show(this, "请结算完之后再退出软件！", "", false);
            else Close();
        }
        #endregion
    }
}
