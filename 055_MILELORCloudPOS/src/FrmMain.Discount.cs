/*
 * Implements part of the main till form: a manual discount on one sale line, switching an empty
 * sale into return mode, paging for the category, item and sale-line panels, and two endless loops
 * that probe the business and member-card links. The discount handler checks the selected line and
 * asks for authorisation twice. It then takes a percentage from a dialog and derives a new unit
 * price. Prices under the lowest allowed price or the purchase price are stopped. Accepted prices
 * are logged and applied, and totals are recomputed. The network loops write shared SysPara flags
 * and status labels, and start a background update thread when the link comes back. The paging
 * methods share the counters clsIndex, clsSubIndex and indexPage and the list listPageItems, and
 * keep each counter at least 1.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Cloud.POS.Device;
using System.Configuration;
using MILELOR.Utility;
using System.Diagnostics;

namespace MILELOR.Cloud.POS
{
    public partial class FrmMain : MILELOR.Cloud.POS.Pub.FrmBase
    {
        #region 折扣

        /// <summary>
        /// 折扣
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDiscount_Click(object sender, EventArgs e)
        {
            try
            {
                // A null return means no sale line is selected, and the handler leaves without any
                // prompt.
                UserItem itemChecked = GetCheckedSaleItem();
                if (itemChecked == null)
                {
                    return;
                }

                //授权
                bool authed = AuthOper.Authorized("AA");
                if (!authed) return;

                // Only items whose zk_flag is exactly "1" may be discounted. Any other value,
                // including null, stops here with a message.
                if (itemChecked.itemInfo.zk_flag != "1")
                {
                    MessageBoxEx.Show(this, "[" + itemChecked.itemInfo.item_name + "]不允许折扣", "", false);
                    return;
                }

                if (itemChecked.itemInfo.itemcs_flag == "1")
                {
                    MessageBoxEx.Show(this, "零售特价打包不允许折扣！", "", false);
                    return;
                }

                // A line whose sale_amt is zero is treated as a gift and cannot be discounted.
                if (itemChecked.sale_amt == 0)
                {
                    MessageBoxEx.Show(this, "赠送商品不允许折扣！", "", false);
                    return;
                }

                // These defaults (no cancel, 100 meaning no reduction) are only used if the dialog
                // returns OK. Any other dialog result leaves the handler.
                bool disCancel = false;//取消折扣
                decimal discountValue = 100;//所打折扣
                using (FrmDiscount frmDiscount = new FrmDiscount())
                {
                    isListen = false;
                    frmDiscount.TopMost = true;
                    frmDiscount.StartPosition = FormStartPosition.CenterScreen;
                    if (frmDiscount.ShowDialog() == DialogResult.OK)
                    {
                        disCancel = frmDiscount.isdisCancel;
                        discountValue = frmDiscount.Discount;
                    }
                    else
                    {
                        return;
                    }
                }
                //授权
                authed = MILELOR.Cloud.POS.Pub.AuthOper.Authorized("AA", discountValue);
                if (!authed) return;

                decimal org_prc = itemChecked.org_prc;//打折前的原价
                decimal sale_prc = itemChecked.sale_prc;
                // The IsMoreDiscount setting decides two things: "1" refuses a second discount on
                // an already reduced line, and for the price base "0" discounts the current price
                // while "2" discounts the saved original price.
                string isMoreDiscount = BizSystem.GetValue(MILELOR.Cloud.POS.Model.SysIds.IsMoreDiscount, false);//是否允许二次折扣        
                if (!disCancel)//不是取消折扣的情况，
                {
                    // A current price below org_prc means the line already carries a reduction. A
                    // cancel skips this check entirely.
                    if (sale_prc < org_prc)//已经折扣过
                    {
                        if (isMoreDiscount == "1")
                        {
                            MessageBoxEx.Show("商品已经折扣，不允许再次折扣", "", false);
                            return;
                        }
                    }
                }

                // Stays zero if unit_type is neither "A" nor "B". That zero then goes on into the
                // lowest-price and purchase-price checks.
                decimal salePrice = 0;//折扣的价格
                if (itemChecked.unit_type == "A")
                {
                    if (disCancel)
                    {
                        if (itemChecked.SpecType == "31") itemChecked.SpecType = "";
                        // On cancel, items with item_flag "01" or "03" go back to the saved
                        // org_prc. Other items get a fresh price from BizPrice using the line
                        // quantity and the current member context, and fall back to the catalogue
                        // sale_prc if pricing fails.
                        if (itemChecked.itemInfo.item_flag == "01" || itemChecked.itemInfo.item_flag == "03")
                        {
                            salePrice = itemChecked.org_prc;
                        }
                        else
                        {
                            decimal qty = GetMSQty(itemChecked);
                            SalePriceRet priceRet = BizPrice.GetSalePrice(itemChecked.itemInfo, "A", vipType, isIntegral, qty, vipInfo, decimal.Zero);
                            if (priceRet.bResult) salePrice = priceRet.Price.Value;
                            else salePrice = itemChecked.itemInfo.sale_prc;
                        }
                        // IsChangeTotalPrice is set only on the cancel path for unit "A" lines.
                        itemChecked.IsChangeTotalPrice = true;
                    }
                    else
                    {
                        if (itemChecked.itemInfo.item_flag == "01" || itemChecked.itemInfo.item_flag == "03")
                        {
                            // Example: sale_prc 20.00 and discountValue 85 give 20.00 * 0.85 =
                            // 17.00. With the setting "2" and org_prc 25.00 the result is 25.00 *
                            // 0.85 = 21.25 instead.
                            if (isMoreDiscount == "0" || isMoreDiscount == "1") salePrice = itemChecked.sale_prc * (discountValue / 100);
                            else if (isMoreDiscount == "2") salePrice = itemChecked.org_prc * (discountValue / 100);
                        }
                        else
                        {
                            // For other items, a line already below the catalogue price is
                            // discounted from its current price under "0" or from org_prc under
                            // "2". In every other case the catalogue sale_prc is the base.
                            if (sale_prc < itemChecked.itemInfo.sale_prc && isMoreDiscount == "0")
                            {
                                salePrice = sale_prc * (discountValue / 100);
                            }
                            else if (sale_prc < itemChecked.itemInfo.sale_prc && isMoreDiscount == "2")
                            {
                                salePrice = org_prc * (discountValue / 100);
                            }
                            else
                            {
                                salePrice = itemChecked.itemInfo.sale_prc * (discountValue / 100);
                            }
                            // When the catalogue record's unit_type is "B", the result is divided
                            // by unit_factor. For example, a base of 120.00 at 90 gives 108.00,
                            // and a factor of 12 turns that into 9.00.
                            if (itemChecked.itemInfo.unit_type == "B")
                            {
                                salePrice /= itemChecked.itemInfo.unit_factor;
                            }
                        }
                        // Type "31" plus EditPrice marks the line as manually priced. The
                        // purchase-price refusals below clear SpecType again.
                        itemChecked.SpecType = "31";
                        itemChecked.SpecialType = "31";
                        itemChecked.EditPrice = salePrice;
                    }
                }
                else if (itemChecked.unit_type == "B")
                {
                    // For unit "B" lines, the cancel price comes from BizPrice for "B" and falls
                    // back to big_saleprc. A new discount always uses big_saleprc as its base,
                    // whatever the base rule of IsMoreDiscount says.
                    if (disCancel)
                    {
                        if (itemChecked.SpecType == "31") itemChecked.SpecType = "";
                        decimal qty = GetMSQty(itemChecked);
                        SalePriceRet priceRet = BizPrice.GetSalePrice(itemChecked.itemInfo, "B", vipType, isIntegral, qty, vipInfo, decimal.Zero);
                        if (priceRet.bResult) salePrice = priceRet.Price.Value;
                        else salePrice = itemChecked.itemInfo.big_saleprc;
                    }
                    else
                    {
                        salePrice = itemChecked.itemInfo.big_saleprc * (discountValue / 100);
                        itemChecked.SpecType = "31";
                        itemChecked.SpecialType = "31";
                        itemChecked.EditPrice = salePrice;
                    }
                }

                // When FrmCommon.IsLowestSalePrice returns true, the handler leaves before logging
                // or repricing.
                if (FrmCommon.IsLowestSalePrice(itemChecked.itemInfo, itemChecked.unit_type, salePrice))//最低价调价
                    return;
                #region 进货折扣判断
                decimal inPrice = decimal.Zero;//数据库中存储商品进价
                int item_id = itemChecked.itemInfo.item_id;//商品ID
                // BizPrice supplies the stored in_prc and big_inprc. BizCommon.GetInPriceOfBranch
                // then returns the purchase price for the unit type, taking the stored value as
                // input.
                ItemPrice item_P = BizPrice.GetInPrice(item_id);
                if (itemChecked.unit_type == "A")
                {
                    inPrice = BizCommon.GetInPriceOfBranch("A", itemChecked.itemInfo.item_id, item_P.in_prc);
                }
                else if (itemChecked.unit_type == "B")
                {
                    inPrice = BizCommon.GetInPriceOfBranch("B", itemChecked.itemInfo.item_id, item_P.big_inprc);
                }
                // The lessinPrice setting decides sales below purchase price: empty or "0"
                // refuses, "1" lets the price through unchanged, and "2" asks the cashier. A
                // refusal clears SpecType and returns before the log entry or price change.
                if (salePrice < inPrice)//低于进价
                {
                    string LessInPrice = BizSystem.GetValue(MILELOR.Cloud.POS.Model.SysIds.lessinPrice, false);
                    if (string.IsNullOrEmpty(LessInPrice) || LessInPrice == "0")//不允许低于进价销售
                    {
                        MessageBoxEx.Show("不能低于进价", "", false);
                        itemChecked.SpecType = "";
                        return;
                    }
                    else if (LessInPrice == "1")//可以低于进价销售
                    {

                    }
                    else if (LessInPrice == "2")//警告后也可低于进价销售
                    {
                        DialogResult rst = MessageBoxEx.Show(this, "低于进价销售,是否继续?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, false);
                        if (rst == DialogResult.No)
                        {
                            itemChecked.SpecType = "";
                            return;
                        }
                    }
                }
                #endregion

                string Desc = "取消折扣";
                if (!disCancel)
                {
                    // Example: discountValue 85 produces "单品折扣：8.5 折", because the text shows the
                    // percentage divided by ten.
                    Desc = string.Format("单品折扣：{0} 折", discountValue / 10);
                }
                else if (itemChecked.sale_prc != itemChecked.itemInfo.sale_prc)
                {
                    Desc = "取消折扣";
                }
                // Discounts and cancels alike are logged against the current sheetNo and sent
                // through DJVideo before the price itself is changed.
                MILELOR.Cloud.POS.BLL.BizLog.AddLog(new MILELOR.Cloud.POS.Model.pos_log
                {
                    oper_type = ((int)MILELOR.Cloud.POS.Model.LogType.Discount).ToStringEx(),
                    item_id = itemChecked.itemInfo.item_id,
                    sheet_no = sheetNo,
                    oper_txt = Desc
                });
                DJVideo.SendVideoMsg(LogType.Discount, "商品,货号(" + itemChecked.itemInfo.item_subno + ")," + Desc, HorizontalAlign.Center, 40);
                //给折扣商品附加备注信息
                string strValue = itemChecked.itemInfo.sale_memo;
                // The memo marker is added only once: a discount appends "手动折扣", comma-separated
                // if a memo already exists. A cancel removes both the comma-prefixed and the bare
                // form.
                if (disCancel)
                {
                    if (!string.IsNullOrEmpty(strValue))
                    {
                        itemChecked.itemInfo.sale_memo = strValue.Replace(",手动折扣", "").Replace("手动折扣", "");
                    }
                }
                else
                {
                    if (string.IsNullOrEmpty(strValue))
                    {
                        itemChecked.itemInfo.sale_memo = "手动折扣";
                    }
                    else
                    {
                        if (!strValue.Contains("手动折扣"))
                        {
                            itemChecked.itemInfo.sale_memo = strValue + ",手动折扣";
                        }
                    }
                }

                //更改商品价格
                BizPrice.ChangePrice(itemChecked, salePrice, false);

                // The entry in listUserItem with the same Order takes over the line's SpecType,
                // and its SpecSheet is cleared. StatisTotal then recomputes the sale totals from
                // the new price.
                var item = listUserItem.FirstOrDefault(t => t.Order == itemChecked.Order);
                if (item != null)
                {
                    item.SpecType = itemChecked.SpecType;
                    item.SpecSheet = "";
                }
                StatisTotal();
            }
            catch (Exception ex)
            {
                // Any exception is only logged, and the cashier sees no message.
                MILELOR.Utility.Log.Error(ex);
            }

        }
        #endregion

        #region 退货变商品

        /// <summary>
        /// Return mode can be entered only from the None or Guar sell way, and only with no lines
        /// on the sale. GetGoods is refused with a message.
        /// </summary>
        private void RetrunGs() { 
            if (sellWay == MILELOR.Cloud.POS.Model.SellWay.GetGoods) {
                MessageBoxEx.Show(this, "您正在取货，请结算商品后再退货！", "", false);
                return;
            }
            if (sellWay == MILELOR.Cloud.POS.Model.SellWay.None || sellWay == MILELOR.Cloud.POS.Model.SellWay.Guar)
            {
                if (isSale())
                {
                    MessageBoxEx.Show(this, "当前有商品在销售，不能变为商品退货", "", false);
                    return;
                }
                else
                {
                    // The return way together with the red "退货单" label marks the till as being in
                    // return mode.
                    sellWay = MILELOR.Cloud.POS.Model.SellWay.ReturnGds;
                    lblMianSheetno.Text = "退货单:";
                    lblMianSheetno.ForeColor = Color.FromArgb(255, 0, 0);
                }
            }
            else
            {
                // Any other sell way, ReturnGds included, goes to ResetSale instead.
                ResetSale();
            }
        }
        #endregion

        private void picSechDel_DoubleClick(object sender, EventArgs e)
        {
            txtBarcode.Text = string.Empty;
        } 

        /// <summary>
        /// Sets the sub-category page buttons from the total page count and clsSubIndex. One page
        /// disables both buttons, and the last page allows only going back. Otherwise Previous is
        /// enabled past page 1 and Next below the last page; for example, pageSize 3 with
        /// clsSubIndex 2 enables both.
        /// </summary>
        public void itemCls_ItemSubClsPageSize(int pageSize)
        {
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
            // One handler serves both sub-category buttons. The Tag "pre" steps back and any other
            // tag steps forward. The index is clamped to at least 1 here, while the upper bound is
            // left to the button state.
            if (((Bntex)sender).Tag.ToStringEx() == "pre")
            {
                clsSubIndex--;
            }
            else
            {
                clsSubIndex++;
            }
            if (clsSubIndex <= 0)
            {
                clsSubIndex = 1;
            }
            // The reload uses the currently checked main category as the parent.
            string parentNo = GetCheckedItemClsTag();
            GetItemSubClsInfo(new MILELOR.Cloud.POS.Model.bi_clsparam { pageIndex = clsSubIndex, parentNo = parentNo });
        }


        #region 网络测试
        /// <summary>
        /// 测试业务站点，中心站点接口连通性。
        /// </summary>
        /// <returns></returns>
        private bool TestBussNet()
        {

            // The PosProxy test runs first. Only if it fails are the Service2 to Service4 app
            // settings decrypted and passed to BizCommon for a second test.
            bool rcode = PosProxy.TestNetMain();
            if (!rcode)
            {
                string Service2 = EncryptUtil.Decrypt(ConfigurationManager.AppSettings["Service2"]);
                string Service3 = EncryptUtil.Decrypt(ConfigurationManager.AppSettings["Service3"]);
                string Service4 = EncryptUtil.Decrypt(ConfigurationManager.AppSettings["Service4"]);
                rcode = BizCommon.TestNetMain(Service2, Service3, Service4);
            }
            return rcode;
        }

        /// <summary>
        /// 测试网络通断
        /// </summary>
        private void TestNet()
        {
            // Runs forever, so it has to run on its own thread. Each pass probes the link, updates
            // SysPara flags and the status label, refreshes the count of sales not yet uploaded,
            // and waits two seconds.
            var userSysOper = new BizSysOper();
            UserInfo user = new UserInfo();
            // With IsPingNet "1", most passes only ping svrAddr, and the full service test runs
            // when the counter passes 100, about once every 101 passes. With any other value every
            // pass runs the full test.
            string ispingnet = BizSystem.GetValue(MILELOR.Cloud.POS.Model.SysIds.IsPingNet, false);
            int i = 0;
            while (true)
            {
                try
                {
                    //测试拼联网
                    bool rcode;
                    if (ispingnet == "1")
                    {
                        if (i > 100)
                        {
                            rcode = TestBussNet();
                        }
                        else
                        {
                            rcode = BizCommon.NetPing(SysPara.svrAddr);
                        }
                    }
                    else
                    {
                        rcode = TestBussNet();
                    }
                    if (rcode) //网络正常
                    {
                        // While SysPara.LostNet is set, a successful probe changes nothing.
                        if (!SysPara.LostNet)
                        {
                            // With no session key, login is tried once per outage. oldNet Login
                            // marks a failed attempt so it is not repeated until the link breaks
                            // again, and a successful login right after a Break starts UpdateData.
                            if (string.IsNullOrEmpty(SysPara.Key))
                            {
                                if (oldNet != NetState.Login)
                                {
                                    user.sUserPwd = SysPara.Pwd;
                                    lblNet.Text = "正在登录...";
                                    LoginUserResult r = userSysOper.LoginSvr(user);
                                    if (r.bResult)
                                    {
                                        SysPara.Net = SysPara.VipNet = true;
                                        SysPara.Key = r.sKey;
                                        lblNet.Text = "联网";
                                        if (oldNet == NetState.Break) UpdateData();
                                        oldNet = NetState.Normal;
                                    }
                                    else
                                    {
                                        lblNet.Text = "联网,未登录";
                                        SysPara.Net = SysPara.VipNet = false;
                                        ShowHideBntConNet();
                                        oldNet = NetState.Login;
                                    }
                                }
                            }
                            else
                            {
                                // With a key already held, any return from another state to Normal
                                // starts UpdateData once.
                                SysPara.Net = SysPara.VipNet = true;
                                lblNet.Text = "联网";
                                if (oldNet != NetState.Normal)
                                    UpdateData();
                                oldNet = NetState.Normal;
                            }
                        }
                    }
                    else //断网
                    {

                        // A break that follows a failed login toggles the connect button again,
                        // reversing the toggle made when that login failed.
                        SysPara.Net = SysPara.VipNet = false;
                        lblNet.Text = "断网";
                        if (oldNet == NetState.Login)
                            ShowHideBntConNet();
                        oldNet = NetState.Break;
                    }
                    // The count is read on this thread and written to lblUpdata through
                    // SafeInvoke.
                    int notUpTotal = bizSale.GetNotUpload();

                    this.SafeInvoke(lblUpdata, () =>
                    {
                        lblUpdata.Text = notUpTotal.ToStringEx();
                    });
                    Thread.Sleep(2000);
                }
                catch (Exception ex)
                {
                    MILELOR.Utility.Log.Error(ex);
                }
                if (i > 100)
                {
                    i = 0;
                }
                i++;
            }
        }
        /// <summary>
        /// 测试会员卡网络通断
        /// </summary>
        private void TestVipNet()
        {
            // Uses the same probing pattern for the member-card link, but pings vipAddr until the
            // counter passes 50 and waits five seconds between passes. It writes only
            // SysPara.VipNet, which TestNet also writes. The sleep is outside the try, so a
            // failing pass still waits.
            string ispingnet = BizSystem.GetValue(MILELOR.Cloud.POS.Model.SysIds.IsPingNet, false);
            int i = 0;
            while (true)
            {
                try
                {
                    //测试拼联网
                    bool rcode;
                    if (ispingnet == "1")
                    {
                        if (i > 50)
                        {
                            rcode = PosProxy.TestVipNetMain();
                        }
                        else
                        {
                            rcode = BizCommon.NetPing(SysPara.vipAddr);
                        }
                    }
                    else
                    {
                        rcode = PosProxy.TestVipNetMain();
                    }
                    SysPara.VipNet = rcode;
                }
                catch (Exception ex)
                {
                    MILELOR.Utility.Log.Error(ex);
                }
                Thread.Sleep(5000);
                if (i > 50)
                {
                    i = 0;
                }
                i++;
            }
        }

        private void ShowHideBntConNet()
        {
            // Invoke runs the change on the UI thread, because TestNet calls this from its loop.
            // It flips visibility rather than setting it, so the show and hide calls have to stay
            // paired.
            Invoke(new ThreadStart(
                delegate
                {
                    bntConNet.Visible = !bntConNet.Visible;
                }
            ));
        }
        #endregion

        #region 更新数据
        /// <summary>
        /// 断网数据更新
        /// </summary>
        private void UpdateData()
        {
            try
            {
                // UpdatePage runs on a new background thread whenever UpInfo has any names, and
                // IsBackground keeps that thread from holding the process open.
                int colCount = Enum.GetNames(typeof(MILELOR.Cloud.POS.Model.UpInfo)).Length;
                if (colCount > 0)
                {
                    Thread up = new Thread(MILELOR.Cloud.POS.BLL.BizUpdata.Instance.UpdatePage);
                    up.IsBackground = true;
                    up.Start();
                }
            }
            catch (Exception ex)
            {
                MILELOR.Utility.Log.Error(ex);
            }
        }
        #endregion

        #region 选择商品
        /// <summary>
        /// 上一页
        /// </summary>
        void itemInfo_PrePage(object sender, EventArgs e)
        {
            // Steps the item page back with wrap-around. From page 1 it jumps to the last page
            // reported by the panel's UserPage, so sizePage 5 gives 6 - 1 = 5. Without a UserPage
            // the index simply stays clamped at 1.
            bool selectedSubitemCls = false;
            bool sechItemInfo = false;
            UserPage up = pnlItemDetail.Controls.OfType<UserPage>().ToList().FirstOrDefault();
            if (up != null)
            {
                if (indexPage <= 1)
                {
                    indexPage = up.sizePage + 1;
                }
            }
            indexPage -= 1;
            if (indexPage <= 0) indexPage = 1;
            itemParam.pageIndex = indexPage;
            // With a search key set, the page is bound as a search result, and pageSize_old is
            // restored when one was saved.
            if (!string.IsNullOrEmpty(itemParam.sechkey))
            {
                selectedSubitemCls = true;
                sechItemInfo = true;
                if (itemParam.pageSize_old != 0)
                {
                    itemParam.pageSize = itemParam.pageSize_old;
                }
            }
            itemInfo.BindItemData(pnlItemDetail, itemParam, sechItemInfo, decimal.Zero, decimal.Zero, "", false, selectedSubitemCls, false, decimal.Zero);
        }

        /// <summary>
        /// 下一页
        /// </summary>
        void itemInfo_NextPage(object sender, EventArgs e)
        {
            bool selectedSubitemCls = false;
            bool sechItemInfo = false;

            // Wraps forward: once indexPage reaches the UserPage's sizePage it restarts at 1.
            // Without a UserPage the index keeps rising.
            UserPage up = pnlItemDetail.Controls.OfType<UserPage>().ToList().FirstOrDefault();
            if (up != null)
            {
                if (indexPage >= up.sizePage)
                {
                    indexPage = 0;
                }
            }
            indexPage += 1;

            itemParam.pageIndex = indexPage;
            if (!string.IsNullOrEmpty(itemParam.sechkey))
            {
                selectedSubitemCls = true;
                sechItemInfo = true;
                if (itemParam.pageSize_old != 0)
                {
                    itemParam.pageSize = itemParam.pageSize_old;
                }
            }

            itemInfo.BindItemData(pnlItemDetail, itemParam, sechItemInfo, decimal.Zero, decimal.Zero, "", false, selectedSubitemCls, false, decimal.Zero);
        }

        /// <summary>
        /// 检查是否改变查询条件
        /// </summary>
        /// <returns>true:没有改变 false：改变</returns>
        private bool isChangeQuerParam(MILELOR.Cloud.POS.Model.bi_itemparam param)
        {
            // Returns true when the query is unchanged. Only itemCls and sechkey are compared, so
            // a different page index or page size still counts as the same query.
            if (itemParam.itemCls != param.itemCls) return false;
            if (itemParam.sechkey != param.sechkey) return false;
            return true;
        }
        /// <summary>
        /// 下一页
        /// </summary>
        private void btnClsNext_Click(object sender, EventArgs e)
        {
            // Both main-category buttons pass their Tag, so the Tag rather than the button decides
            // the direction.
            UpNextClsPage(((Bntex)sender).Tag.ToStringEx());
        }

        /// <summary>
        /// 上页
        /// </summary>
        private void btnClsPre_Click(object sender, EventArgs e)
        {
            UpNextClsPage(((Bntex)sender).Tag.ToStringEx());
        }

        /// <summary>
        /// 翻页
        /// </summary>
        private void UpNextClsPage(string btntext)
        {
            // Changing the main-category page resets the sub-category page to 1 and rebinds the
            // top-level categories with parentNo "0". Sub-categories then load for the category
            // checked after that rebind, so the two steps must stay in this order.
            clsSubIndex = 1;
            if (btntext == "pre")
                clsIndex -= 1;
            else
                clsIndex += 1;
            if (clsIndex <= 0)
            {
                clsIndex = 1;
            }
            itemCls.BindItemCls(penItemCls, new MILELOR.Cloud.POS.Model.bi_clsparam { parentNo = "0", pageIndex = clsIndex });
            string parentNo = GetCheckedItemClsTag();
            GetItemSubClsInfo(new MILELOR.Cloud.POS.Model.bi_clsparam { pageIndex = clsSubIndex, parentNo = parentNo });
        }
        /// <summary>
        /// 主大类最大值
        /// </summary>
        /// <param name="pageSize">总页数</param>
        void itemCls_ItemClsPageSize(int pageSize)
        {
            // Same enabling rule as the sub-category buttons, applied to clsIndex and the
            // main-category buttons.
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


        #region 按钮,鼠标事件
        private void picClose_Click(object sender, EventArgs e)     //关闭
        {
            // The program cannot be closed while a sale is in progress.
            if (!isSale())
            {
                Close();
            }
            else MessageBoxEx.Show(this, "请结算完之后再退出软件！", "", false);

        }

        /// <summary>
        /// 鼠标滚轮
        /// </summary>
        private void FrmMain_MouseWheel(object sender, MouseEventArgs e)
        {
            try
            {
                // The wheel position is offset by the form location and tested against each
                // panel's screen rectangle. Any of the three panels leads to the same sale-line
                // paging, where a positive Delta pages up.
                Point p = new Point(e.X, e.Y);//计算鼠标坐标
                PanelLine pnlLine = null;
                p.Offset(this.Location.X, this.Location.Y);
                if (pnlSubItemType.RectangleToScreen(pnlSubItemType.DisplayRectangle).Contains(p))
                {
                    pnlLine = pnlSubItemType;
                }
                else if (pnlSaleDetail.RectangleToScreen(pnlSaleDetail.DisplayRectangle).Contains(p))
                {
                    pnlLine = pnlSaleDetail;
                }
                else if (penItemCls.RectangleToScreen(penItemCls.DisplayRectangle).Contains(p))
                {
                    pnlLine = penItemCls as PanelLine;
                }

                if (pnlLine != null)
                {
                    if (e.Delta > 0)
                    {
                        ShowUpPageLine();
                    }
                    else
                    {
                        ShowNextPageLine();
                    }
                }
            }
            catch (Exception ex)
            {
                MILELOR.Utility.Log.Error(ex);
            }
        }

        private void tmrPageNextUp_Tick(object sender, EventArgs e)
        {
            // Repeats sale-line paging in the direction stored in paneLineType by the mouse-down
            // handlers.
            if (paneLineType == "up")
            {
                itemInfo.WeightShowUpPageLine(listUserItem, ShowGoodsCount);
            }
            else if (paneLineType == "next")
            {
                itemInfo.WeightShowNextPageLine(listUserItem, ShowGoodsCount);
            }
        }

        private void btnPageUp_MouseDown(object sender, MouseEventArgs e)
        {
            // Records the direction for the repeat timer, and the timer stays disabled here.
            paneLineType = "up";
            tmrPageNextUp.Enabled = false;
        }

        private void btnPageUp_MouseUp(object sender, MouseEventArgs e)
        {
            tmrPageNextUp.Enabled = false;
        }

        private void btnPageNext_MouseDown(object sender, MouseEventArgs e)
        {
            paneLineType = "next";
            tmrPageNextUp.Enabled = false;
        }

        private void btnPageNext_MouseUp(object sender, MouseEventArgs e)
        {
            tmrPageNextUp.Enabled = false;
        }
        #endregion

        #region 向下翻页
        /// <summary>
        /// 向下翻页
        /// </summary>
        private void btnPageNext_Click(object sender, EventArgs e)
        {
            try
            {
                try
                {
                    // The button is disabled while paging runs so clicks cannot overlap, and the
                    // finally block re-enables it whatever happens.
                    btnPageNext.Enabled = false;
                    ShowNextPageLine();
                }
                catch (Exception ex)
                {
                    MILELOR.Utility.Log.Error("向下翻页出错。", ex);
                }
            }
            finally
            {
                btnPageNext.Enabled = true;
            }
        }
        #endregion

        #region 向上翻页
        /// <summary>
        /// 向上翻页
        /// </summary>
        private void btnPageUp_Click(object sender, EventArgs e)
        {
            try
            {
                try
                {
                    // Same guard as the Next button, around ShowUpPageLine.
                    btnPageUp.Enabled = false;
                    ShowUpPageLine();
                }
                catch (Exception ex)
                {
                    MILELOR.Utility.Log.Error("向上翻页出错。", ex);
                }
            }
            finally
            {
                btnPageUp.Enabled = true;
            }
        }


        /// <summary>
        ///  向下翻页
        /// </summary>
        private void ShowNextPageLine()
        {
            // pageCount is how many lines of paenEx's height fit in pnlSaleDetail. Lines whose
            // Order lies above the highest tracked Order, up to that Order plus pageCount, become
            // visible. Example: a panel of 400 and a line of 50 give 8 per page. With orders 1-8
            // tracked and 20 controls, orders 9-16 show. With 12 controls the start is capped at
            // 12 - 8 = 4, so orders 5-12 show.
            if (paenEx == null) return;
            if (listPageItems == null)
            {
                listPageItems = new List<MILELOR.Cloud.POS.ControlEx.UserItem>();
            }
            int pageCount = pnlSaleDetail.Height / paenEx.Height;//一页显示商品数
            // With nothing tracked and paenEx at or beyond the last line, the tracked set starts
            // as the last pageCount entries of listUserItem.
            if (!listPageItems.Any() && paenEx.Order >= listUserItem.Count)
            {
                listPageItems = listUserItem.Skip(listUserItem.Count - pageCount)
                    .Take(pageCount).ToList();
            }
            // Otherwise the visible controls seed the set, and this cast requires every control in
            // pnlSaleDetail to be a UserItem.
            if (!listPageItems.Any())
            {//初始化选中Panel,
                foreach (Control control in pnlSaleDetail.Controls)
                {
                    if (control.Visible)
                    {
                        listPageItems.Add((MILELOR.Cloud.POS.ControlEx.UserItem)control);
                    }
                }
            }
            if (!listPageItems.Any())
            {
                listPageItems = pnlSaleDetail.Controls.OfType<UserItem>().Where(x => (x as Control).Visible).ToList();
            }
            // With no visible lines there is nothing to page, and the method returns without
            // changes.
            if (!listPageItems.Any()) return;
            int iMaxOrder = listPageItems.Max(x => x.Order);
            int ctrCount = pnlSaleDetail.Controls.Count;

            if (iMaxOrder + pageCount > ctrCount)
            {
                iMaxOrder = (ctrCount - pageCount);
            }

            Trace.TraceInformation(string.Format("iMaxOrder {0}", iMaxOrder));
            // The tracked set is rebuilt from the newly visible controls, so the next call
            // continues from this page.
            listPageItems.Clear();
            var listControl = pnlSaleDetail.Controls.OfType<UserItem>().ToList();
            foreach (var item in listControl)
            {
                bool isVisible = (item.Order > iMaxOrder && item.Order <= (iMaxOrder + pageCount));
                Trace.TraceInformation(string.Format("{0} {1}", item.Order, isVisible));
                (item as Control).Visible = isVisible;
                if (isVisible)
                {
                    listPageItems.Add(item);
                }
            }
        }
        #endregion
    }
}
