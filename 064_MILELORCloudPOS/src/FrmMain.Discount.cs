using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Model.Static;
using MILELOR.Cloud.POS.Pay;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Cloud.POS.Transfer;
using MILELOR.Utility;
using MILELOR.Cloud.Service;
using MILELOR.Tools;
using MILELOR.Cloud.POS.Device;

namespace MILELOR.Cloud.POS
{
    public partial class FrmMain : FrmBase
    {
        #region 折扣

        private void btnDiscount_Click(object sender, EventArgs e)
        {
            //根据选择的商品
            string discountItemId = "";
            UserItem uItemDemo = pnlSaleDetail.Controls.OfType<UserItem>().FirstOrDefault(x => x.Checked);
            if (uItemDemo != null)
            {
                discountItemId = uItemDemo.itemInfo.item_id.ToStringEx();
            }
            // The authorisation check runs before the null check on the selected line, so staff
            // may be asked to authorise even when no line is selected; the item id passed is then
            // empty.
            bool rs = AuthOper.Authorized("AA", sheetNo, discountItemId);
            if (rs == false) return;
            // Every rejection below this point returns before any price, log or total is touched,
            // so a refused discount leaves the line exactly as it was.
            if (uItemDemo == null) return;
            if (uItemDemo.zk_barcode.ToStringEx(true) != "")
            {
                MessageBoxEx.Show(this, "已使用折扣码【" + uItemDemo.zk_barcode.ToStringEx() + "】的商品不能折扣");
                return;
            }
            if (!string.IsNullOrWhiteSpace(userId))
            {
                MessageBoxEx.Show(this, "此单为【我店】订单，不允许折扣！");
                return;
            }

            if (uItemDemo.itemInfo.itemcs_flag == "1")
            {
                MessageBoxEx.Show(this, "零售特价打包不允许折扣！");
                return;
            }

            // A line with zero sale amount is treated as a free gift and is never discounted.
            if (uItemDemo.sale_amt == 0)
            {
                MessageBoxEx.Show(this, "赠送商品不允许折扣！");
                return;
            }

            bool isdiscountCancel = false;
            // Discount is a percentage where 100 means full price; it stays 100 only if the dialog
            // is cancelled, and that path returns anyway.
            decimal disCount = 100;
            // p is the original price and s the current selling price of the line; s below p means
            // the line is already discounted, which the IsMoreDiscount rule checks.
            decimal p = uItemDemo.org_prc;
            decimal s = uItemDemo.sale_prc;
            var oldSpecType = uItemDemo.SpecType;
            var oldSpecialType = uItemDemo.SpecialType;
            var oldEditPrice = uItemDemo.EditPrice;
            using (FrmDiscount frm = new FrmDiscount())
            {
                isListen = false;
                frm.TopMost = true;
                frm.StartPosition = FormStartPosition.CenterScreen;
                if (frm.ShowDialog() == DialogResult.OK)//单品折扣
                {
                    disCount = frm.Discount;
                    // The entered rate is authorised a second time, with the rate itself, so
                    // permission can depend on how deep the discount is.
                    bool discountAuthorized = AuthOper.Authorized("AA", disCount, sheetNo, uItemDemo.itemInfo.item_id.ToStringEx());
                    if (!discountAuthorized) return;
                    isdiscountCancel = frm.isdisCancel;
                }
                else
                    return;
            }

            decimal price = 0;

            //整单折扣，单品折扣都适用，1为不许用，
            string IsMoreDiscount = BizSystem.GetValue(SysIds.IsMoreDiscount);
            //不允许低于进价的价格
            decimal InPrice = 0;
            int itemid = uItemDemo.itemInfo.item_id;
            // Cost is looked up per unit type: A uses the small-unit purchase price and B the
            // big-unit one, each adjusted by branch; any other unit type leaves InPrice at 0,
            // which disables the below-cost check.
            ItemPrice model = BizPrice.GetInPrice(itemid);
            if (uItemDemo.unit_type == "A")
            {
                InPrice = BizCommon.GetInPriceOfBranch("A", uItemDemo.itemInfo.item_id, model.in_prc);
            }
            else if (uItemDemo.unit_type == "B")
            {
                InPrice = BizCommon.GetInPriceOfBranch("B", uItemDemo.itemInfo.item_id, model.big_inprc);
            }

            #region 单品折扣

            // Only items whose zk_flag is "1" may be discounted; any other value just shows a
            // message and skips to the shared tail.
            if (uItemDemo.itemInfo.zk_flag == "1")
            {
                if (uItemDemo.unit_type == "A")
                {
                    #region 取消折扣

                    // Cancelling restores the normal price rather than reversing the rate: items
                    // flagged 01 or 03 go back to org_prc, others to the item price or, outside
                    // returns, to the member price for the current quantity.
                    if (isdiscountCancel)
                    {
                        // Type 31 marks a line as manually discounted; it is cleared only when it
                        // was set by this feature.
                        if (uItemDemo.SpecType == "31") uItemDemo.SpecType = "";
                        uItemDemo.power_id = string.Empty;

                        //进零赚
                        if (uItemDemo.itemInfo.item_flag == "01" || uItemDemo.itemInfo.item_flag == "03")
                        {
                            price = uItemDemo.org_prc;
                        }
                        else
                        {
                            //取会员价格
                            price = uItemDemo.itemInfo.sale_prc;
                            // Returns keep the plain item price, so the member price is not worked
                            // out for them.
                            if (sellWay != SellWay.BackGoods)
                            {
                                decimal buyqty = GetMSQty(uItemDemo);
                                SalePriceRet tmp =
                                    BizPrice.GetSalePrice(uItemDemo.itemInfo, sheetNo, "A", vipType, isIntegral,
                                                          buyqty, vipInfo);
                                if (tmp.bResult)
                                    price = tmp.Price.Value;
                            }
                        }
                    }
                        #endregion
                    else
                    {
                        //计算折扣后的价格

                        if (s < p)
                        {
                            // IsMoreDiscount "1" forbids stacking on an already discounted line;
                            // "0" applies the new rate to the current price; "2" applies it to the
                            // original price, but only on cash sales.
                            if (IsMoreDiscount == "1")
                            {
                                MessageBoxEx.Show(this, "商品已经折扣，不允许再次折扣");
                                return;
                            }
                        }
                        // Example: a rate of 85 gives 0.85, so a 20.00 price becomes 17.00.
                        decimal dDiscount = disCount / 100;
                        if (uItemDemo.itemInfo.item_flag == "01" || uItemDemo.itemInfo.item_flag == "03")
                        {
                            if (IsMoreDiscount == "2" && sellWay == SellWay.Cash)//零售单支持再次打折
                                price = uItemDemo.org_prc * dDiscount;
                            else
                                price = uItemDemo.sale_prc * dDiscount;
                        }
                        else
                        {
                            if (s < uItemDemo.itemInfo.sale_prc && IsMoreDiscount == "0")
                            {
                                price = s * dDiscount;
                            }
                            else if (s < uItemDemo.itemInfo.sale_prc && (IsMoreDiscount == "2" && sellWay == SellWay.Cash))
                            {
                                price = p * dDiscount;
                            }
                            else
                            {
                                price = uItemDemo.itemInfo.sale_prc * dDiscount;
                            }
                            // When the item's base unit is B the computed price is divided by
                            // unit_factor to give a per-small-unit price; with factor 12, a 24.00
                            // price becomes 2.00.
                            if (uItemDemo.itemInfo.unit_type == "B")
                            {
                                price = price / uItemDemo.itemInfo.unit_factor;
                            }
                        }
                        // SpecType and SpecialType are both set to 31 before the cost and minimum
                        // checks, so those checks reset SpecType when they reject.
                        uItemDemo.SpecType = "31";
                        uItemDemo.SpecialType = "31";
                        uItemDemo.EditPrice = price;
                    }
                }
                else if (uItemDemo.unit_type == "B")
                {
                    #region 取消折扣
                    if (isdiscountCancel)
                    {
                        if (uItemDemo.SpecType == "31") uItemDemo.SpecType = "";
                        uItemDemo.power_id = string.Empty;
                        price = uItemDemo.itemInfo.big_saleprc;
                        if (sellWay != SellWay.BackGoods)
                        {
                            decimal buyqty = GetMSQty(uItemDemo);
                            SalePriceRet tmp = BizPrice.GetSalePrice(uItemDemo.itemInfo, sheetNo, "B", vipType,
                                                                     isIntegral, buyqty, vipInfo);
                            if (tmp.bResult)
                                price = tmp.Price.Value;
                        }
                    }
                    #endregion
                    else
                    {
                        if (s < p)
                        {
                            if (IsMoreDiscount == "1")
                            {
                                MessageBoxEx.Show(this, "商品已经折扣，不允许再次折扣");
                                return;
                            }
                        }
                        // Big-unit lines are always discounted from the item's big-unit sale
                        // price, whatever the current price is.
                        price = uItemDemo.itemInfo.big_saleprc * (disCount / 100);
                        uItemDemo.SpecType = "31";
                        uItemDemo.SpecialType = "31";
                        uItemDemo.EditPrice = price;
                    }
                }
                //添加不允许低于进价
                if (price < InPrice)
                {
                    // lessinPrice set to empty or "0" blocks below-cost sales, "1" allows them
                    // silently, and "2" asks the cashier; any other value allows them without
                    // asking.
                    string lessinprice = BizSystem.GetValue(SysIds.lessinPrice);
                    if (string.IsNullOrEmpty(lessinprice) || lessinprice == "0")
                    {
                        MessageBoxEx.Show(this, "不能低于进价");

                        uItemDemo.SpecType = "";
                        return;
                    }
                    else if (lessinprice == "1")
                    {
                        // Setting "1" deliberately allows a price below cost with no prompt.
                        ;
                    }
                    else if (lessinprice == "2")
                    {
                        DialogResult dr = MessageBoxEx.Show(this, "低于进价销售,是否继续?", MessageBoxButtons.YesNo,
                                                          MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                        if (dr == DialogResult.No)
                        {
                            uItemDemo.SpecType = "";
                            return;
                        }
                    }
                }

                // The minimum price is stored per small unit, so it is multiplied by unit_factor
                // for big-unit lines; a minimum of 0 means there is no minimum.
                decimal lowprice = 0;
                if (uItemDemo.unit_type == "A")
                    lowprice = uItemDemo.itemInfo.lowsale_prc;
                else if (uItemDemo.unit_type == "B")
                    lowprice = uItemDemo.itemInfo.lowsale_prc * uItemDemo.itemInfo.unit_factor;
                //判断最低售价
                if (price < lowprice && lowprice > 0)
                {
                    // This rejection puts SpecType, SpecialType and EditPrice back to their values
                    // from before the discount was entered.
                    MessageBoxEx.Show(this, "不能低于最低售价");
                    uItemDemo.SpecType = oldSpecType;
                    uItemDemo.SpecialType = oldSpecialType;
                    uItemDemo.EditPrice = oldEditPrice;
                    return;
                }
                //记录日志
                if (isdiscountCancel == false)
                {
                    // The rate is logged divided by 10, in the local "tenths" style: 85 is written
                    // as 8.5.
                    string str = string.Format("单品折扣：{0} 折", disCount / 10);
                    BizLog.AddLog(new pos_log
                    {
                        oper_type = ((int)LogType.Discount).ToStringEx(),
                        item_id = uItemDemo.itemInfo.item_id,
                        sheet_no = sheetNo,
                        oper_txt = str
                    });
                    string str1 = string.Format("商品,货号({0}),单品折扣:{1} 折", uItemDemo.itemInfo.item_subno, disCount / 10);
                    SendMsgToVideo(LogType.Discount, str1);
                }
                else
                {
                    //原价和改后价格不一样是取消折扣
                    if (uItemDemo.sale_prc != uItemDemo.itemInfo.sale_prc)
                    {
                        string str = "取消折扣";
                        BizLog.AddLog(new pos_log
                        {
                            oper_type = ((int)LogType.Discount).ToStringEx(),
                            item_id = uItemDemo.itemInfo.item_id,
                            sheet_no = sheetNo,
                            oper_txt = str
                        });
                        SendMsgToVideo(LogType.Discount, string.Format("商品,货号({0}),取消折扣", uItemDemo.itemInfo.item_subno));
                    }
                }
                // The new price is committed only after every check above has passed.
                BizPrice.ChangePrice(uItemDemo, price, false);

            }
            else
                MessageBoxEx.Show(this, string.Format("[{0}]不允许折扣", uItemDemo.itemInfo.item_name));

            // The entry in listUserItem is matched by Order, and SpecType is copied to it so the
            // list stays in step with the line control; its SpecSheet is cleared at the same time.
            var varItemList = listUserItem.FirstOrDefault(t => t.Order == uItemDemo.Order);
            if (varItemList != null)
            {
                varItemList.SpecType = uItemDemo.SpecType;
                varItemList.SpecSheet = "";
            }

            // The authorising operator id is recorded on the line and then cleared, so it cannot
            // carry over to the next authorised action.
            if (!string.IsNullOrWhiteSpace(AuthOper.AuthOperId))
            {
                if (varItemList != null)
                {
                    varItemList.power_id = AuthOper.AuthOperId;
                }
                AuthOper.AuthOperId = string.Empty;
            }

            // Totals are recalculated on every exit that reaches this point, including the "not
            // allowed" message path.
            StatisTotal(true);
            #endregion
        }

        #endregion
        /// <summary>
        /// Return mode may only be entered from cash or take mode with an empty sale; from any
        /// other mode this call resets the sale.
        /// </summary>
        private void RetrunGs()
        {
            if (sellWay == SellWay.TakewayOut)
            {
                MessageBoxEx.Show(this, "您正在取货，请结算商品后再退货！");
                return;
            }
            if (sellWay == SellWay.Cash || sellWay == SellWay.Take)
            {
                if (isSale())
                {
                    MessageBoxEx.Show(this, "当前有商品在销售，不能变为商品退货");
                    return;
                }
                sellWay = SellWay.BackGoods;
                UIHelper.SetText(lblMianSheetno, "退货单:");
                lblMianSheetno.ForeColor = Color.FromArgb(255, 0, 0);
            }
            else
            {
                ResetSale(0);
            }
        }
        private void picSechDel_DoubleClick(object sender, EventArgs e)
        {
            txtBarcode.SetText(string.Empty);
        }

        #region 翻页键处理

        private void btnPageNext_Click(object sender, EventArgs e)
        {
            itemInfo.ShowNextPageLine(pnlSaleDetail, 0);
        }

        private void btnPageUp_Click(object sender, EventArgs e)
        {
            itemInfo.ShowUpPageLine(pnlSaleDetail, 0);
        }

        /// <summary>
        /// Enables the sub-category and second-level page buttons from the current page indexes;
        /// the first matching case wins, so on a last-page match the other row's buttons are left
        /// as they were.
        /// </summary>
        public void itemCls_ItemSubClsPageSize(int pageSize)
        {
            if (pageSize == 1)
            {
                UIHelper.SetEnabled(btnSubItemUpPage, false);
                UIHelper.SetEnabled(btnTwoClsPre, false);
                UIHelper.SetEnabled(btnSubItemNextPage, false);
                UIHelper.SetEnabled(btnTwoClsNext, false);
            }
            else if (clsSubIndex == pageSize)
            {
                UIHelper.SetEnabled(btnSubItemUpPage, true);
                UIHelper.SetEnabled(btnSubItemNextPage, false);
            }
            else if (twoclsIndex == pageSize)
            {
                UIHelper.SetEnabled(btnTwoClsPre, true);
                UIHelper.SetEnabled(btnTwoClsNext, false);
            }
            else
            {
                if (clsSubIndex == 1)
                {
                    UIHelper.SetEnabled(btnSubItemUpPage, false);
                }
                if (clsSubIndex > 1)
                {
                    UIHelper.SetEnabled(btnSubItemUpPage, true);
                    UIHelper.SetEnabled(btnTwoClsPre, true);
                }
                if (clsSubIndex < pageSize)
                {
                    UIHelper.SetEnabled(btnSubItemNextPage, true);
                    UIHelper.SetEnabled(btnTwoClsNext, true);
                }
                if (twoclsIndex == 1)
                {
                    UIHelper.SetEnabled(btnTwoClsPre, false);
                }
                if (twoclsIndex > 1)
                {
                    UIHelper.SetEnabled(btnTwoClsPre, true);
                }
                if (twoclsIndex < pageSize)
                {
                    UIHelper.SetEnabled(btnTwoClsNext, true);
                }
            }
        }

        private void btnSubItemUpPage_Click(object sender, EventArgs e)
        {
            var tag = string.Empty;

            if (((Bntex)sender).Tag.ToStringEx() == "pre")
            {
                clsSubIndex -= 1;
            }
            else
            {
                clsSubIndex += 1;
            }

            // The page index is kept at 1 or above; there is no upper bound here, and the
            // page-size callback disables Next instead.
            if (clsSubIndex <= 0)
            {
                clsSubIndex = 1;
            }
            var menuButton = GetCheckedItem();
            if (menuButton != null)
            {
                tag = menuButton.Tag.ToStringEx();
            }
            GetItemSubClsInfo(new bi_clsparam
            {
                pageIndex = clsSubIndex
              ,
                parentNo = tag
            });
        }

        #endregion

        #region 检测网络线程

        /// <summary>
        /// 测试联网
        /// </summary>
        private bool TestBussNet()
        {
            // The main service is tried first; only when it fails are the three backup services
            // from the config file tried.
            bool result = PosProxy.TestNetMain();
            if (!result)
            {
                string service2 = EncryptUtil.Decrypt(System.Configuration.ConfigurationManager.AppSettings["Service2"]);
                string service3 = EncryptUtil.Decrypt(System.Configuration.ConfigurationManager.AppSettings["Service3"]);
                string service4 = EncryptUtil.Decrypt(System.Configuration.ConfigurationManager.AppSettings["Service4"]);
                result = BizCommon.TestNetMain(service2, service3, service4);
            }
            return result;
        }

        /// <summary>
        /// 检测网络线程
        /// </summary>
        private void TestNet()
        {
            BizSysOper baseMain = new BizSysOper();
            UserInfo user = new UserInfo();
            string isping = BizSystem.GetValue(SysIds.IsPingNet);

            int i = 0;
            while (true)
            {
                try
                {
                    bool result = false;
                    if (isping == "1")
                    {
                        // With pinging on, a plain ping is used on most ticks and a full service
                        // test roughly every hundred seconds, once the counter passes 100.
                        if (i > 100)
                        {
                            result = TestBussNet();
                        }
                        else
                        {
                            result = BizCommon.NetPing(SysPara.svrAddr);
                        }
                    }
                    else
                    {
                        result = TestBussNet();
                    }

                    if (result == true)
                    {
                        if (SysPara.LostNet == false)
                        {
                            // With no session key it logs in once after the network comes back;
                            // after a failed login, oldNet is Nologin and no retry happens until
                            // the state changes.
                            if (string.IsNullOrEmpty(SysPara.Key))
                            {
                                if (oldNet != NetState.Nologin)
                                {
                                    user.iSoftid = SysPara.softid;
                                    user.sIsfast = "0";
                                    user.sUserId = SysPara.operId;
                                    user.sUserPwd = SysPara.Pwd;
                                    UIHelper.SetText(lblNet, "正在登录...");
                                    LoginUserResult LoginResult = baseMain.LoginSvr(user); //联网登录
                                    if (LoginResult.bResult)
                                    {
                                        SysPara.Net = true;
                                        SysPara.Key = LoginResult.sKey;
                                        UIHelper.SetText(lblNet, "联网");
                                        // Data is refreshed only when the link comes back from
                                        // Lost, not on every successful tick.
                                        if(oldNet==NetState.Lost)
                                            UpdateData();
                                        oldNet = NetState.Work;
                                    }
                                    else
                                    {
                                        UIHelper.SetText(lblNet, "联网,未登录");
                                        SysPara.Net = false;
                                        ShowHideBntConNet();
                                        oldNet = NetState.Nologin;
                                    }
                                }
                            }
                            else
                            {
                                SysPara.Net = true;
                                UIHelper.SetText(lblNet, "联网");
                                if(oldNet!=NetState.Work)
                                    UpdateData();
                                oldNet = NetState.Work;
                            }
                        }

                    }
                    else
                    {
                        SysPara.Net = false;
                        UIHelper.SetText(lblNet, "断网");
                        // The connect button is toggled on every switch between Nologin and Lost,
                        // so the Nologin and Lost paths must stay paired or it shows the wrong
                        // state.
                        if(oldNet==NetState.Nologin)
                            ShowHideBntConNet();
                        oldNet = NetState.Lost;
                    }

                    int uploadCount = bizSale.GetNotUpload();
                    // The label is rewritten only when the unsent count changes; a negative count
                    // is ignored.
                    if (uploadCount >= 0 && uploadCount != lblUpdata.Text.ToIntEx())
                    {
                        UIHelper.SetText(lblUpdata, uploadCount.ToStringEx());
                    }
                }
                catch (Exception ex)
                {
                    Log.WriteLog(typeof(FrmMain), ex);
                }
                // The sleep is outside the try block, so the one-second pace holds even when a
                // check throws.
                Thread.Sleep(1000);
                if (i > 100)
                {
                    i = 0;
                }
                i++;
            }
        }

        /// <summary>
        /// The member-service version of the same loop, with a full test about every fifty seconds
        /// instead of one hundred.
        /// </summary>
        private void TestVipNet()
        {
            string isping = BizSystem.GetValue(SysIds.IsPingNet);
            int i = 0;
            while (true)
            {
                try
                {

                    bool result = false;
                    if (isping == "1")
                    {
                        if (i > 50)
                        {
                            result = PosProxy.TestVipNetMain();
                        }
                        else
                        {
                            result = BizCommon.NetPing(SysPara.vipAddr);
                        }
                    }
                    else
                    {
                        result = PosProxy.TestVipNetMain();
                    }
                    SysPara.VipNet = result;

                }
                catch (Exception ex)
                {
                    Log.WriteLog(typeof(FrmMain), ex);
                }
                Thread.Sleep(1000);
                if (i > 50)
                {
                    i = 0;
                }
                i++;
            }
        }
        #endregion

        private void ShowHideBntConNet()
        {
            // This flips visibility rather than setting it, so callers must call it exactly once
            // for each change of state.
            UIHelper.SetControlVisible(bntConNet, !bntConNet.Visible, false);
        }

        private void UpdateData()
        {
            try
            {
                // Enum.GetNames is always non-empty while UpInfo has members, so in practice the
                // update thread always starts.
                int upinfo = Enum.GetNames(typeof(UpInfo)).Length;
                if (upinfo > 0)
                {
                    Thread thread = new Thread(new ThreadStart(BizUpdata.Instance.UpdatePage)); //更换价格时 引用全局
                    thread.IsBackground = true;
                    thread.Start();
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMain), ex);
            }
        }
#if FRMMAIN_ITEM_SUB_PANEL
        // ItemSelectLine and ItemSelect are called by nothing, and they work a selected-item panel
        // (btnCancel, stxtItemName, stxtPrice, the buy-limit timers, ChangeState, SubItemInfo, ...)
        // that FrmMain's declarations, and every other file, lack; they stay out of the build.
        /// <summary>
        /// 商品选中的那一行
        /// </summary>
        /// <param name="line"></param>
        public void ItemSelectLine(int line)
        {
            List<UserItem> itemList = null;
            if (line > 0)
            {
                itemList = listUserItem.Where(t => t.Line == line).ToList();
            }

            // A line of zero or below, or one with no matching item, clears the selection state
            // and the detail panel.
            if (line <= 0 || itemList == null || itemList.Count == 0)
            {
                ChangeState(false);
                SubItemNullPaneState();
                return;
            }
            UserItem uItem = itemList.First();
            ItemSelect(uItem);
        }
        public void ItemSelect(UserItem uItem)
        {
            btnCancel.Enabled = true;
            if (listUserItem.Count > 0)
            {
                // Only the first list entry is unchecked, so the single-selection rule depends on
                // that entry being the one that was checked.
                listUserItem[0].Checked = false;
                InResetSale();
                //不隐藏前一个商品信息
                ItemSubNotHide();
            }
            if (uItem != null)
            {
                uItem.Checked = true;
                UserItem curItem = GetCurClickItem;
            }
            // uItem is dereferenced here even though the earlier null check suggests it can be
            // null.
            if (uItem.itemInfo != null)
            {
                if (uItem.itemInfo.itemcs_flag == "1")
                    ItemSubSpeical();
                else
                {
                    ItemSubClear();
                    SubItemInfo(uItem.itemInfo, curState, true);
                }
            }
            else
            {
                UIHelper.SetEnabled(btnBuyLimit, false);
                UIHelper.SetEnabled(btnBuyLimitOut, false);
                UIHelper.SetText(tmrBuyLimit, "00:00");
                UIHelper.SetText(tmrBuyLimitOut, "00:00");
                UIHelper.SetText(stxtItemName, "");
                UIHelper.SetText(stxtPrice, "");
                UIHelper.SetText(stxtBarcode, "");
                UIHelper.SetText(stxtBigPrice, "");
                UIHelper.SetText(itemSpec, "");
                UIHelper.SetText(stxtSec, "");
                imgExpire.Visible = false;
                imgZSVisiblecs.Visible = false;
            }
        }
#endif

        private void AIitemInfo_PrePage(object sender, EventArgs e)
        {
            AIindexPage--;
            if (AIindexPage <= 0) AIindexPage = 1;
            bizItemInfo.BindAIItemData(pnlAIItemDetail, AIindexPage);
        }

        private void AIitemInfo_NextPage(object sender, EventArgs e)
        {
            AIindexPage++;
            bizItemInfo.BindAIItemData(pnlAIItemDetail, AIindexPage);
        }

        #region 添加商品页码切换
        //添加商品页码切换

        private void itemInfo_PrePage(object sender, EventArgs e)
        {
            var isTrue = false;
            // Page indexes start at 1; moving before the first page stays on page 1.
            indexPage--;
            if (indexPage <= 0) indexPage = 1;
            itemParam.pageIndex = indexPage;
            if (!string.IsNullOrEmpty(itemParam.sechkey))
            {
                isTrue = true;
                // During a search the page size goes back to the saved size, when one was saved,
                // before paging.
                if (itemParam.pageSize_old != 0)
                {
                    itemParam.pageSize = itemParam.pageSize_old;
                }
            }
            var panel = pnlItemDetail.Controls.OfType<TableLayoutPanelEx>().FirstOrDefault();
            if (panel == null) return;
            itemInfo.SetDefaultItem(panel);
            itemInfo.BindItemDataNew(panel, itemParam, 0, 0, "", false, isTrue, false, false, false);
            scanBarcode = string.Empty;

        }

        private void itemInfo_NextPage(object sender, EventArgs e)
        {
            var isTrue = false;
            indexPage++;
            itemParam.pageIndex = indexPage;
            if (!string.IsNullOrEmpty(itemParam.sechkey))
            {
                isTrue = true;
                if (itemParam.pageSize_old != 0)
                {
                    itemParam.pageSize = itemParam.pageSize_old;
                }
            }
            var panel = pnlItemDetail.Controls.OfType<TableLayoutPanelEx>().FirstOrDefault();
            if (panel == null) return;
            itemInfo.SetDefaultItem(panel);
            itemInfo.BindItemDataNew(panel, itemParam, 0, 0, "", false, isTrue, false, false, false);
            scanBarcode = string.Empty;

        }

        /// <summary>
        /// Despite the name, true means the category and search key are both unchanged.
        /// </summary>
        private bool isChangeQuerParam(bi_itemparam param)
        {
            if (itemParam.itemCls != param.itemCls) return false;
            if (itemParam.sechkey != param.sechkey) return false;
            return true;
        }

        #endregion

        private void btnClsNext_Click(object sender, EventArgs e)
        {
            UpNextClsPage(((Bntex)sender).Tag.ToStringEx());
        }

        private void btnClsPre_Click(object sender, EventArgs e)
        {
            UpNextClsPage(((Bntex)sender).Tag.ToStringEx());

        }

        private void btnTwoClsNext_Click(object sender, EventArgs e)
        {
            UpNextTwoClsPage(((Bntex)sender).Tag.ToStringEx());
        }

        private void btnTwoClsPre_Click(object sender, EventArgs e)
        {
            UpNextTwoClsPage(((Bntex)sender).Tag.ToStringEx());
        }

        private void UpNextTwoClsPage(string btntext)
        {
            if (btntext == "pre")
                twoclsIndex--;
            else
                twoclsIndex++;

            if (twoclsIndex <= 0)
            {
                twoclsIndex = 1;
            }
            var tag = string.Empty;
            var menuButton = GetCheckedItem();
            if (menuButton != null)
            {
                tag = menuButton.Tag.ToStringEx();
                GetItemSubClsInfo(new bi_clsparam { pageIndex = twoclsIndex, parentNo = tag });
            }
            else
            {
                itemCls.BindTwoSubItemCls(penTwoItemCls, new bi_clsparam { parentNo = "0", pageIndex = twoclsIndex });
            }
        }

        private void UpNextClsPage(string btntext)
        {
            string tag = string.Empty;
            // Changing the top-level category page always resets the sub-category page to 1.
            clsSubIndex = 1;
            if (btntext == "pre")
                clsIndex--;
            else
                clsIndex++;

            if (clsIndex <= 0)
            {
                clsIndex = 1;
            }
            itemCls.BindItemCls(penItemCls, new bi_clsparam
                {
                    parentNo = "0",
                    pageIndex = clsIndex
                });
            var menuButton = GetCheckedItem();
            if (menuButton != null)
            {
                tag = menuButton.Tag.ToStringEx();
            }
            GetItemSubClsInfo(new bi_clsparam
            {
                pageIndex = clsSubIndex,
                parentNo = tag
            });
        }

        private void itemCls_ItemClsPageSize(int pageSize)
        {
            if (pageSize == 1)
            {
                UIHelper.SetEnabled(btnClsPre, false);
                UIHelper.SetEnabled(btnClsNext, false);
            }
            else if (clsIndex == pageSize)
            {
                UIHelper.SetEnabled(btnClsNext, false);
                UIHelper.SetEnabled(btnClsPre, true);
            }
            else
            {
                if (clsIndex == 1)
                {
                    UIHelper.SetEnabled(btnClsPre, false);
                }
                if (clsIndex > 1)
                {
                    UIHelper.SetEnabled(btnClsPre, true);
                }
                if (clsIndex < pageSize)
                {
                    UIHelper.SetEnabled(btnClsNext, true);
                }
            }
        }

        private void picClose_Click(object sender, EventArgs e)
        {
            if (!isSale())
            {
                Close();
            }
            else
                MessageBoxEx.Show(this, "请结算完之后再退出软件！");
        }
        #region 鼠标事件
        private void FrmMain_MouseWheel(object sender, MouseEventArgs e)
        {
            try
            {
                Point pPoint = new Point(e.X, e.Y);
                PanelLine lineSale = null;
                // The wheel position is taken relative to the form and shifted by the form's
                // location to compare against screen rectangles.
                pPoint.Offset(this.Location.X, this.Location.Y);

                if (pnlSubItemType.RectangleToScreen(pnlSubItemType.DisplayRectangle).Contains(pPoint))
                {
                    lineSale = pnlSubItemType;
                    paneStyleTyle = 0;
                }
                else if (pnlSaleDetail.RectangleToScreen(pnlSaleDetail.DisplayRectangle).Contains(pPoint))
                {
                    lineSale = pnlSaleDetail;
                    paneStyleTyle = 0;
                }
                else if (penItemCls.RectangleToScreen(penItemCls.DisplayRectangle).Contains(pPoint))
                {
                    lineSale = penItemCls;
                    paneStyleTyle = 1;
                }
                if (lineSale != null)
                {
                    if (e.Delta > 0)
                    {
                        itemInfo.ShowUpPageLine(lineSale, 0);
                    }
                    else
                    {
                        itemInfo.ShowNextPageLine(lineSale, 0);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMain), ex);
            }

        }
        #endregion

        private void tmrPageNextUp_Tick(object sender, EventArgs e)
        {
            if (paneLineType == "up")
            {
                itemInfo.ShowUpPageLine(pnlSaleDetail, 0);
            }
            else if (paneLineType == "next")
            {
                itemInfo.ShowNextPageLine(pnlSaleDetail, 0);
            }
        }
    }
}
