/*
 * Handles the main sales form's per-line manual discount, the switch into refund mode, the paging
 * of sale lines, product categories and products, and two endless connectivity-polling loops. The
 * discount handler runs as a gated pipeline: selection, permission, item eligibility, dialog, a
 * second permission check on the chosen rate, price calculation, floor checks, then logging, memo
 * tagging, repricing and re-totalling. Sale-line paging shows and hides UserItem controls in
 * pnlSaleDetail by their Order, sizing a page from the height of the reference line paenEx, and
 * keeps the visible rows in listPageItems. Category and product paging move clsIndex, clsSubIndex
 * and indexPage and rebind the panels. The polling loops never return, sleep between rounds, and
 * update SysPara flags, the status labels and the oldNet state, which drives re-login and data
 * refresh.
 */
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Device;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Colund.POS.BLL;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Model.Static;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Utility;
using System.Diagnostics;

namespace MILELOR.Cloud.POS
{
    public partial class FrmMain : MILELOR.Cloud.POS.Pub.FrmBase
    {    
        #region Method
        /// <summary>
        /// 上架折扣
        /// </summary>
        private void btnDiscount_Click(object sender, EventArgs e)
        {
            // Nothing happens unless a sale line is selected; the first permission check runs
            // before any item rule so an unauthorised operator never sees the dialog.
            UserItem itemObj = GetCheckedSaleItem();
            if (itemObj == null)
                return;

            //销售状态下上架折扣权限
            bool isGrant = MILELOR.Cloud.POS.Pub.AuthOper.Authorized("AA", "", "");
            if (!isGrant)
                return;

            // The item must carry zk_flag "1", must not have itemcs_flag "1", and must not be a
            // zero-amount line; any of these stops the handler with a message.
            if (itemObj.itemInfo.zk_flag != "1")
            {
                MessageBoxEx.Show(this, "[" + itemObj.itemInfo.item_name + "]不允许折扣", "", false);
                return;
            }
            if (itemObj.itemInfo.itemcs_flag == "1")
            {
                MessageBoxEx.Show(this, "零售特价打包不允许折扣！", "", false);
                return;
            }
            if (itemObj.sale_amt == 0)
            {
                MessageBoxEx.Show(this, "赠送商品不允许折扣！", "", false);
                return;
            }      
            decimal v_discount;
            bool disCancel;
            using (FrmDiscount frmDiscount = new FrmDiscount())
            {
                // Keyboard listening is switched off before the modal dialog opens; a non-OK
                // dialog result ends the handler with no change.
                isListen = false;//键盘监听
                frmDiscount.TopMost = true;
                frmDiscount.StartPosition = FormStartPosition.CenterScreen;
                if (frmDiscount.ShowDialog() != DialogResult.OK) return;
                // Discount is a percentage (80 means 80 % of the price), and isdisCancel reports
                // that the operator chose to remove the discount instead of setting one.
                v_discount = frmDiscount.Discount;
                disCancel = frmDiscount.isdisCancel;
            }
            //当前折扣权限
            bool flag = MILELOR.Cloud.POS.Pub.AuthOper.Authorized("AA", v_discount);
            if (!flag)
            {
                return;
            }
            //下楼原价
            decimal org_prc = itemObj.org_prc;
            decimal sale_prc = itemObj.sale_prc;

            // The IsMoreDiscount setting steers the calculation: "1" blocks stacking on an already
            // reduced line, "2" bases the new price on the line's org_prc, and "0" bases it on the
            // current sale_prc when that is below the catalog price.
            string Type = BizSystem.GetValue(SysIds.IsMoreDiscount, false);
            if (!disCancel)
            {
                // A line counts as already discounted when its sale price is below its original
                // price; for example org_prc 10 and sale_prc 9 is blocked when the setting is "1".
                if (sale_prc < org_prc)
                {
                    if (Type == "1")
                    {
                        MessageBoxEx.Show("商品已经折扣，不允许再次折扣", "", false);
                        return;
                    }
                }
            }
            decimal menuitemprice = 0;

            // Unit type A and B are priced separately; any other unit type leaves menuitemprice at
            // zero and carries on to the floor checks.
            if (itemObj.unit_type == "A")
            {
                if (disCancel)//取消折扣
                {
                    // When cancelling, items with item_flag "01" or "03" go straight back to the
                    // line's original price, while others get a fresh price from BizPrice with the
                    // current member data and the quantity from GetMSQty, falling back to the
                    // catalog sale price if that lookup fails.
                    if (itemObj.itemInfo.item_flag == "01" || itemObj.itemInfo.item_flag == "03")
                    {
                        menuitemprice = itemObj.org_prc;//以非计件商品计算 
                    }
                    else
                    {
                        decimal discountqty = GetMSQty(itemObj);
                        SalePriceRet t = BizPrice.GetSalePrice(itemObj.itemInfo, "A", vipData, discountqty, 0);
                        if (t.bResult)
                            menuitemprice = t.Price.Value;
                        else
                            menuitemprice = itemObj.itemInfo.sale_prc;
                    }
                }
                else
                {
                    // For item_flag "01" or "03" the percentage is applied to org_prc when the
                    // setting is "2" and to the line's sale_prc otherwise; for example sale_prc 12
                    // at 90 gives 10.8.
                    if (itemObj.itemInfo.item_flag == "01" || itemObj.itemInfo.item_flag == "03")
                    {
                        if (Type == "2")
                            menuitemprice = itemObj.org_prc * (v_discount / 100);//将含会员折扣的价格作为原价折扣
                        else
                            menuitemprice = itemObj.sale_prc * (v_discount / 100);
                    }
                    else//以会员计算上架价格
                    {
                        // For other items, the member-reduced line price or org_prc is used only
                        // when it is below the catalog price and the setting is "0" or "2"; in
                        // every other case the catalog sale price is the base.
                        if (sale_prc < itemObj.itemInfo.sale_prc && Type == "0")
                        {
                            menuitemprice = sale_prc * (v_discount / 100);
                        }
                        else if (sale_prc < itemObj.itemInfo.sale_prc && Type == "2")
                        {
                            menuitemprice = org_prc * (v_discount / 100);
                        }
                        else
                        {
                            menuitemprice = itemObj.itemInfo.sale_prc * (v_discount / 100);
                        }
                        //计件商品折扣
                        if (itemObj.itemInfo.unit_type == "B")
                        {
                            menuitemprice /= itemObj.itemInfo.unit_factor;
                        }

                    }
                }
            }
            else if (itemObj.unit_type == "B")
            {
                // Unit type B lines work from big_saleprc: cancelling asks BizPrice for the type B
                // price with member data and falls back to big_saleprc, and applying takes the
                // percentage of big_saleprc, so 50 at 80 gives 40.
                if (disCancel)
                {
                    SalePriceRet t = BizPrice.GetSalePrice(itemObj.itemInfo, "B", vipData, 0, 0);
                    if (t.bResult)
                        menuitemprice = t.Price.Value;
                    else
                        menuitemprice = itemObj.itemInfo.big_saleprc;
                }
                else
                {
                    menuitemprice = itemObj.itemInfo.big_saleprc * (v_discount / 100);
                }

            }

            // The special-type code is "31" when a discount is applied and empty when one is
            // cancelled, but a line that already holds "31" is reset to empty; discounting an
            // already marked line therefore clears the mark.
            string SpecType = disCancel ? "" : "31";
            //如果已标记打折且折扣发生变化则先去掉上次标记
            if (itemObj.SpecType == "31")
                SpecType = "";
            itemObj.SpecType = SpecType;
            itemObj.SpecialType = SpecType;
            // SpecType, SpecialType and EditPrice are written before the price floor checks, so
            // the lowest-price return leaves them as set, while the below-cost returns reset only
            // SpecType.
            itemObj.EditPrice = menuitemprice;

            // When FrmCommon reports that the new price breaks the lowest allowed sale price, the
            // handler stops without repricing.
            if (FrmCommon.IsLowestSalePrice(itemObj.itemInfo, itemObj.unit_type, menuitemprice))
                return;

            
            decimal inPrice = 0;
            int item_id = itemObj.itemInfo.item_id;
            // The cost price compared against depends on the unit: in_prc for unit A and big_inprc
            // for unit B, each passed through the branch-level lookup; any other unit keeps a cost
            // of zero.
            ItemPrice param = BizPrice.GetInPrice(item_id);
            if (itemObj.unit_type == "A")
            {
                inPrice = BizCommon.GetInPriceOfBranch("A", itemObj.itemInfo.item_id, param.in_prc);
            }
            else if (itemObj.unit_type == "B")
            {
                inPrice = BizCommon.GetInPriceOfBranch("B", itemObj.itemInfo.item_id, param.big_inprc);
            }
            if (menuitemprice < inPrice)
            {
                // The lessinPrice setting decides what happens below cost: empty or "0" refuses,
                // "1" allows silently, "2" asks for confirmation, and any other value falls
                // through and allows the price.
                string type = BizSystem.GetValue(SysIds.lessinPrice, false);
                if (string.IsNullOrEmpty(type) || type == "0")
                {
                    MessageBoxEx.Show("不能低于进价", "", false);
                    itemObj.SpecType = "";
                    return;
                }
                else if (type == "1")
                {
                }
                else if (type == "2")
                {

                    if (MessageBoxEx.Show(this, "低于进价销售,是否继续?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.No)
                    {
                        itemObj.SpecType = "";
                        return;
                    }
                }
            }

            // The log and customer-display text is either the cancel text or the rate in tenths,
            // so a Discount of 85 is shown as 8.5.
            string strshow = "取消折扣";
            if (!disCancel)
            {
                strshow = string.Format("单品折扣：{0} 折", v_discount / 10);
            }
            else
            {
                if (itemObj.sale_prc != itemObj.itemInfo.sale_prc)
                {
                    strshow = "取消折扣";
                }
            }


            // The discount is logged against the current sheet number and pushed to the video
            // display before the price itself is changed.
            BizLog.AddLog(new Model.pos_log()
            {
                oper_type = ((int)LogType.Discount).ToStringEx(),
                item_id = itemObj.itemInfo.item_id,
                sheet_no = sheetNo,
                oper_txt = strshow,
            });
            string text = "商品,货号(" + itemObj.itemInfo.item_subno + ")," + strshow;
            DJVideo.SendVideoMsg(LogType.Discount, text, HorizontalAlign.Center, 40);
            // The manual-discount marker in item_memo is removed on cancel, including its leading
            // comma, and on apply is appended once with a comma separator, or set on its own when
            // the memo is empty.
            string item_memo = itemObj.itemInfo.item_memo;
            if (disCancel)
            {
                if (!string.IsNullOrEmpty(item_memo))
                {
                    itemObj.itemInfo.item_memo = item_memo.Replace(",手动折扣", "").Replace("手动折扣", "");
                }
            }
            else
            {
                if (string.IsNullOrEmpty(item_memo))
                {
                    itemObj.itemInfo.item_memo = "手动折扣";
                }
                else
                {
                    if (!item_memo.Contains("手动折扣"))
                    {
                        itemObj.itemInfo.item_memo = item_memo + ",手动折扣";
                    };
                }
            }
            // Repricing goes through BizPrice.ChangePrice; the matching row in listUserItem, found
            // by the same Order, then copies the special type, its SpecSheet is cleared, and
            // StatisTotal recalculates the totals.
            BizPrice.ChangePrice(itemObj, menuitemprice, false);
            //更新另一列表行项目
            var otherItem = listUserItem.FirstOrDefault(t => t.Order == itemObj.Order);
            if (otherItem != null)
            {
                otherItem.SpecType = itemObj.SpecType;
                otherItem.SpecSheet = "";
            }
            StatisTotal();
        }

        /// <summary>
        /// 变为商品退货
        /// </summary>
        void RetrunGs()
        {
            // Refund mode is refused while goods are being collected and, in sale or no-item mode,
            // while any item is on the sheet; from any other mode, including refund, the sale is
            // reset instead.
            if (sellWay == SellWay.Takegoods)
            {
                MessageBoxEx.Show(this, "您正在取货，请结算商品后再退货！", "", false);
                return;
            }
            else if (sellWay == SellWay.Sale || sellWay == SellWay.NonItem)//销售模式
            {
                if (isSale())
                {
                    MessageBoxEx.Show(this, "当前有商品在销售，不能变为商品退货", "", false);
                }
                else
                {
                    // Entering refund mode relabels the sheet-number caption and colours it red so
                    // the mode is visible on screen.
                    sellWay = SellWay.Refund;
                    lblMianSheetno.Text = "退货单:";
                    lblMianSheetno.ForeColor = Color.FromArgb(255, 0, 0);
                }
            }
            else
            {
                ResetSale();
            }
        }
        #endregion

        #region 手动检索
        /// <summary>
        /// 双击清空
        /// </summary>
        private void picSechDel_DoubleClick(object sender, EventArgs e)
        {
            txtBarcode.Text = string.Empty;
        }
        #endregion

        #region 向下、上翻页

        /// <summary>
        /// 向下翻页
        /// </summary>
        private void btnPageNext_Click(object sender, EventArgs e)
        {
            // The button is disabled for the duration of the page move so repeated clicks cannot
            // run it twice, and the finally block re-enables it even when paging throws; errors
            // are only logged.
            try
            {
                btnPageNext.Enabled = false;
                ShowNextPageLine();
            }
            catch (Exception ex)
            {
                MILELOR.Utility.Log.Error("向下翻页出错。", ex);
            }
            finally
            {
                btnPageNext.Enabled = true;
            }
        }
        /// <summary>
        /// 向上翻页
        /// </summary>
        private void btnPageUp_Click(object sender, EventArgs e)
        {
            // Same guard as the next-page button: disable, page, log any error, and re-enable in
            // finally.
            try
            {
                btnPageUp.Enabled = false;
                ShowUpPageLine();
            }
            catch (Exception ex)
            {
                MILELOR.Utility.Log.Error("向上翻页出错。", ex);
            }
            finally
            {
                btnPageUp.Enabled = true;
            }


        }
        /// <summary>
        /// 显示当前一页商品记录，下一页
        /// </summary>
        private void ShowNextPageLine()
        {
            // Without a reference line there is no row height to size a page from, so paging is
            // skipped.
            if (paenEx == null) return;
            if (listPageItems == null)
            {
                listPageItems = new List<UserItem>();
            }

            // Rows per page are found by integer division of the panel height by one line's
            // height; for example 400 / 50 gives 8, and a line height of zero would throw, which
            // the click handlers log.
            int num = pnlSaleDetail.Height / paenEx.Height;

            //获取当前页，如果翻页查询没有数据
            if (!listPageItems.Any())
            {
                // When no current page is recorded and the reference line's Order is at or past
                // the item count, the last page's worth of items is taken; if there are fewer
                // items than a page, a negative Skip skips nothing.
                if (paenEx.Order >= listUserItem.Count)
                {
                    listPageItems = listUserItem.Skip(listUserItem.Count - num).Take(num).ToList();
                }
            }
            // Otherwise the current page is rebuilt from the controls that are visible now; the
            // LINQ query after it repeats the same lookup with OfType.
            if (!listPageItems.Any())
            {
                foreach (Control item in pnlSaleDetail.Controls)
                {
                    if (item.Visible)
                    {
                        listPageItems.Add(item as UserItem);
                    }
                }
            }
            if (!listPageItems.Any())
            {
                listPageItems = pnlSaleDetail.Controls.OfType<UserItem>().Where(x => x.Visible).ToList();
            }

            if (!listPageItems.Any())
                return;
            // The next page starts after the highest visible Order and is clamped so it does not
            // run past the last control; with 8 rows per page and 20 controls, a page ending at 8
            // moves to 9 to 16, while one ending at 16 clamps to start at 12 and shows 13 to 20.
            int iMaxOrder = listPageItems.Max(x => x.Order);
            int iShowLine = pnlSaleDetail.Controls.Count;
            if (iMaxOrder + num > iShowLine)
            {
                iMaxOrder = iShowLine - num;
            }
            Trace.TraceInformation(string.Format("iMaxOrder {0}", iMaxOrder));
            listPageItems.Clear();
            // Every control in the panel is treated as a UserItem; each row is shown only when its
            // Order falls inside the new window, and the visible rows become the new
            // listPageItems.
            foreach (Control item in pnlSaleDetail.Controls)
            {
                UserItem ue = item as UserItem;

                bool visible = ue.Order > iMaxOrder && ue.Order <= iMaxOrder + num;
                Trace.TraceInformation(string.Format("{0} {1}", ue.Order, visible));
                ue.Visible = visible;
                item.Visible = visible;
                if (visible)
                {
                    listPageItems.Add(ue);
                }
            }

        }
        /// <summary>
        /// 显示当前一页商品记录，上一页
        /// </summary>
        private void ShowUpPageLine()
        {
            if (paenEx == null) return;

            // The previous page is always worked out from the rows visible right now rather than
            // the stored list.
            listPageItems = new List<UserItem>();
            foreach (Control item in pnlSaleDetail.Controls)
            {
                if (item.Visible)
                {
                    listPageItems.Add(item as UserItem);
                }
            }
            if (!listPageItems.Any())
            {
                listPageItems = pnlSaleDetail.Controls.OfType<UserItem>().Where(x => x.Visible).ToList();
            }

            if (!listPageItems.Any())
            {
                return;
            }
            // An Order of 1 or less means the first row is already shown, so there is nothing
            // above to move to.
            int iMinOrder = listPageItems.Min(x => x.Order);
            if (iMinOrder <= 1)
            {
                return;
            }
            int num = pnlSaleDetail.Height / paenEx.Height;

            //向上一页，记录行数太小
            listPageItems.Clear();
            foreach (Control item in pnlSaleDetail.Controls)
            {
                UserItem ue = item as UserItem;
                bool visible;
                // Near the top the window snaps to orders 1 to num; otherwise it is the num rows
                // just before the current first row, so with 8 rows per page a first row of 13
                // gives 5 to 12, and a first row of 5 gives 1 to 8.
                if (iMinOrder <= num)
                    visible = ue.Order <= num;
                else
                    visible = ue.Order >= iMinOrder - num && ue.Order < Math.Max(iMinOrder, num);
                ue.Visible = visible;
                item.Visible = visible;
                if (visible)
                {
                    listPageItems.Add(ue);
                }
            }

        }
        /// <summary>
        /// 设置销售单翻页可见性
        /// </summary>
        /// <param name="iCount"></param>
        private void ShowLeftPagePanel(int iCount)
        {
            // The paging panel is shown when there is no reference line to measure with, and
            // otherwise only when the item count is more than fits on one page; with 8 rows per
            // page, 9 items show it.
            if (paenEx == null)
            {
                pnlPage.Visible = true;
                return;
            }

            int num = pnlSaleDetail.Height / paenEx.Height;
            pnlPage.Visible = iCount > num;
        }
        #endregion
        /// <summary>
        /// 调整左侧子类翻页按钮的高度和宽度
        /// </summary>
        private void ResetLeftUpNextPage()
        {
            // Only screens 1024 pixels wide or less get the adjustment, which matches the
            // subcategory paging buttons to the panel width and to the height of the first
            // category button, if one exists.
            if (screenWidth > 1024) return;
            btnSubItemNextPage.Width = pnlLeftSubMeun.Width;
            btnSubItemUpPage.Width = pnlLeftSubMeun.Width;
            BtnState ctrl = pnlSubItemType.Controls.OfType<BtnState>().FirstOrDefault();
            if (ctrl != null)
            {
                btnSubItemNextPage.Height = ctrl.Height;
                btnSubItemUpPage.Height = ctrl.Height;
            }
            btnSubItemNextPage.BackgroundImageLayout = ImageLayout.Stretch;
            btnSubItemUpPage.BackgroundImageLayout = ImageLayout.Stretch;
        }
        /// <summary>
        /// 子类页码
        /// </summary>
        /// <param name="pageSize"></param>
        public void itemCls_ItemSubClsPageSize(int pageSize)
        {

            // With one page both buttons are off; on the last page only "next" is off; otherwise
            // "previous" follows whether clsSubIndex is past 1 and "next" is turned on while
            // clsSubIndex is below the page count.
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
                { btnSubItemNextPage.Enabled = true; }
            }
        }
        /// <summary>
        /// 类别（子）上下翻页
        /// </summary>
        private void btnSubItemUpPage_Click(object sender, EventArgs e)
        {
            string itemCodeT = string.Empty;
            // The button's Tag "pre" means go back; anything else moves forward, and the index is
            // clamped at 1 from below only.
            if (((Bntex)sender).Tag.ToStringEx() == "pre")
            {
                clsSubIndex--;
            }
            else
            {
                clsSubIndex++;
            }
            if (!(clsSubIndex > 0))
            {
                clsSubIndex = 1;
            }

            //重新获取左侧大类父类集合，清除子类选项信息
            foreach (var item in penItemCls.Controls.OfType<BtnState>())
            {
                if (item.Checked)
                {
                    itemCodeT = item.Tag.ToStringEx();
                    break;
                }
            }
            GetItemSubClsInfo(new Model.bi_clsparam()
            {
                pageIndex = clsSubIndex,
                parentNo = itemCodeT
            });
        }
        #region 服务一直检测流程
        /// <summary>
        /// 检测网络
        /// </summary>
        private bool TestBussNet()
        {
            // The main check runs first; the three backup services are read from app settings and
            // decrypted only when it fails, and the result is true if any check succeeds.
            bool bResult = PosProxy.TestNetMain();
            if (!bResult)
            {
                string service2 = EncryptUtil.Decrypt(System.Configuration.ConfigurationManager.AppSettings["Service2"]);
                string service3 = EncryptUtil.Decrypt(System.Configuration.ConfigurationManager.AppSettings["Service3"]);
                string service4 = EncryptUtil.Decrypt(System.Configuration.ConfigurationManager.AppSettings["Service4"]);

                bResult = BizCommon.TestNetMain(service2, service3, service4);
            }
            return bResult;
        }
        /// <summary>
        /// 定时检测网络
        /// </summary>
        private void TestNet()
        {
            // The loop never returns and runs every 2 seconds, so it has to be started on its own
            // thread; an exception in one round is logged and the loop carries on.
            BizSysOper posSysAction = new BizSysOper();
            UserInfo userPar = new UserInfo();

            string type = BizSystem.GetValue(SysIds.IsPingNet, false);
            int num = 0;
            while (true)
            {
                try
                {
                    bool bResult;
                    // In ping mode ("1") a plain ping to the server address is used, and the full
                    // business check replaces it only once num passes 100, which works out to
                    // about one round in 101, roughly every 200 seconds; in any other mode the
                    // business check runs every round.
                    if (type == "1")
                    {
                        if (num > 100)
                        {
                            bResult = TestBussNet();
                        }
                        else
                            bResult = BizCommon.NetPing(SysPara.svrAddr);
                    }
                    else
                        bResult = TestBussNet();

                    // SysPara.LostNet suppresses all online state changes while it is set, even
                    // when the network answers.
                    if (bResult)
                    {
                        //不是离线状态
                        if (!SysPara.LostNet)
                        {
                            //如果token为空，重新登录
                            if (string.IsNullOrEmpty(SysPara.Key))
                            {
                                if (oldNet != NetState.LinkNoLogin)
                                {

                                    userPar.iSoftid = SysPara.softid;
                                    userPar.sIsfast = "0";
                                    userPar.sUserId = SysPara.operId;
                                    userPar.sUserPwd = SysPara.Pwd;
                                    lblNet.SetText("正在登录...");
                                    //登录系统
                                    LoginUserResult loginResult = posSysAction.LoginSvr(userPar);
                                    if (loginResult.bResult)//成功
                                    {
                                        SysPara.Net = true;
                                        SysPara.Key = loginResult.sKey;
                                        lblNet.SetText("联网");
                                        // After a successful login, data is refreshed only when
                                        // the previous state was Offline.
                                        if (oldNet == NetState.Offline)
                                            UpdateData();
                                        oldNet = NetState.Link;
                                    }
                                    else//失败
                                    {
                                        lblNet.SetText("联网,未登录");
                                        SysPara.Net = false;
                                        // A failed login, and a later network loss from that
                                        // state, each toggle the reconnect button, so its
                                        // visibility flips between the two events.
                                        ShowHideBntConNet();
                                        oldNet = NetState.LinkNoLogin;
                                    }
                                }
                            }
                            else
                            {
                                // With a key already held, a move into Link from any other state
                                // triggers one data refresh, and staying in Link does not.
                                SysPara.Net = true;
                                lblNet.SetText("联网");
                                if (oldNet != NetState.Link)
                                    UpdateData();
                                oldNet = NetState.Link;
                            }
                        }
                    }
                    else
                    {
                        SysPara.Net = false;
                        lblNet.SetText("断网");
                        if (oldNet == NetState.LinkNoLogin)
                            ShowHideBntConNet();

                        oldNet = NetState.Offline;
                    }


                    // The count of sales not yet uploaded is shown on every round; the label is
                    // set through Invoke when the loop is off the UI thread.
                    int notUpTotal = bizSale.GetNotUpload();
                    if (lblUpdata.InvokeRequired)
                    {
                        lblUpdata.Invoke(new ThreadStart(() =>
                        {
                            try
                            {
                                lblUpdata.Update();
                                lblUpdata.Text = notUpTotal.ToStringEx();
                            }
                            catch (Exception ex)
                            {
                                Log.Error(ex);
                            }
                        }));
                    }
                    else
                    {
                        lblUpdata.Text = notUpTotal.ToStringEx();
                    }
                }
                catch (Exception ex)
                {
                    Log.Error(ex);
                }
                Thread.Sleep(2000);
                // The counter wraps after passing 100, so the next round starts again at 1.
                if (num > 100)
                    num = 0;

                num++;
            }
        }

        /// <summary>
        /// The member-service check runs in a loop like TestNet, but every 5 seconds with a
        /// threshold of 50, and it only updates SysPara.VipNet.
        /// </summary>
        private void TestVipNet()
        {
            string type = BizSystem.GetValue(SysIds.IsPingNet, false);
            int num = 0;
            while (true)
            {

                try
                {
                    bool bResult;
                    if (type == "1")//Ping方式
                    {
                        if (num > 50)
                        {
                            bResult = MILELOR.Cloud.POS.BLL.PosProxy.TestVipNetMain();
                        }
                        else
                            bResult = BizCommon.NetPing(SysPara.vipAddr);
                    }
                    else
                        bResult = MILELOR.Cloud.POS.BLL.PosProxy.TestVipNetMain();

                    SysPara.VipNet = bResult;
                }
                catch (Exception ex)
                {
                    Log.Error(ex);
                }
                Thread.Sleep(5000);
                if (num > 50)
                    num = 0;

                num++;

            }
        }


        private void ShowHideBntConNet()
        {
            // The visibility flip is marshalled onto the UI thread with Invoke, because it is
            // called from the polling loop.
            this.Invoke(new ThreadStart(delegate()
            {
                bntConNet.Visible = !bntConNet.Visible;
            }));
        }
        /// <summary>
        /// 刷新数据
        /// </summary>
        private void UpdateData()
        {
            try
            {
                // Refresh work runs on a background thread so it cannot keep the process alive; it
                // starts only when the UpInfo enum defines at least one name.
                var types = Enum.GetNames(typeof(UpInfo));
                if (types.Length > 0)
                {
                    System.Threading.Thread thDown = new System.Threading.Thread(BizUpdata.Instance.UpdatePage);
                    thDown.IsBackground = true;
                    thDown.Start();
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }
        }
        #endregion

        #region 商品翻页
        /// <summary>
        /// 上一页商品
        /// </summary>
        private void itemInfo_PrePage(object sender, EventArgs e)
        {
            // Paging back from page 1 wraps to the last page when a UserPage control exists: with
            // sizePage 5, indexPage 1 becomes 6 and is then decremented to 5; without one it is
            // clamped to 1.
            UserPage userPage = pnlItemDetail.Controls.OfType<UserPage>().ToList().FirstOrDefault();
            if (userPage != null)
            {
                if (indexPage <= 1)
                {
                    indexPage = userPage.sizePage + 1;
                }
            }
            indexPage--;
            if (!(indexPage > 0))
                indexPage = 1;
            itemParam.pageIndex = indexPage;
            itemInfo.BindItemData(pnlItemDetail, itemParam, 0, 0, "");
        }
        /// <summary>
        /// 下一页商品
        /// </summary>
        private void itemInfo_NextPage(object sender, EventArgs e)
        {
            // Paging forward from the last page wraps to page 1: with sizePage 5, indexPage 5 is
            // reset to 0 and then incremented to 1; with no UserPage it keeps increasing.
            UserPage userPage = pnlItemDetail.Controls.OfType<UserPage>().ToList().FirstOrDefault();
            if (userPage != null)
            {
                if (indexPage >= userPage.sizePage)
                {
                    indexPage = 0;
                }
            }
            indexPage++;
            itemParam.pageIndex = indexPage;
            itemInfo.BindItemData(pnlItemDetail, itemParam, 0, 0, "");
        }


        #endregion
        #region 重置参数
        /// <summary>
        /// 是否一致
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        private bool isChangeQuerParam(Model.bi_itemparam param)
        {
            // The result is true when both the category and the search key match the stored query
            // parameters.
            return itemParam.itemCls == param.itemCls && itemParam.sechkey == param.sechkey;
        }
        #endregion
        #region 大类翻页
        private void btnClsNext_Click(object sender, EventArgs e)
        {
            // The button Tag tells UpNextClsPage which way to move.
            UpNextClsPage(((Bntex)sender).Tag.ToStringEx());
        }

        private void btnClsPre_Click(object sender, EventArgs e)
        {
            UpNextClsPage(((Bntex)sender).Tag.ToStringEx());
        }
        /// <summary>
        /// 大类翻页
        /// </summary>
        /// <param name="btntext"></param>
        private void UpNextClsPage(string btntext)
        {
            string itemCodeT = string.Empty;
            // Moving to another page of top-level categories always sends the subcategory index
            // back to 1, before the categories are rebound with parent "0".
            clsSubIndex = 1;
            if (btntext == "pre")
                clsIndex--;
            else
                clsIndex++;

            if (!(clsIndex > 0))
            {
                clsIndex = 1;
            }

            itemCls.BindItemCls(penItemCls, new Model.bi_clsparam()
            {
                parentNo = "0",
                pageIndex = clsIndex
            });
            //itemCode获取 item 子类别，按钮累计加亮
            foreach (var item in penItemCls.Controls.OfType<BtnState>())
            {
                // The subcategories shown come from the first checked category on the new page, or
                // from an empty parent if none is checked.
                if (item.Checked)
                {
                    itemCodeT = item.Tag.ToStringEx();
                    break;
                }
            }
            GetItemSubClsInfo(new Model.bi_clsparam()
            {
                pageIndex = clsSubIndex,
                parentNo = itemCodeT
            });
        }
        /// <summary>
        /// 大类页码
        /// </summary>
        /// <param name="pageSize"></param>
        private void itemCls_ItemClsPageSize(int pageSize)
        {

            // Works like the subcategory page handler, using clsIndex and the top-level category
            // buttons.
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
                { btnClsNext.Enabled = true; }
            }
        }
        #endregion
        #region 关闭
        private void picClose_Click(object sender, EventArgs e)
        {
            // The application closes only when nothing is on the current sale.
            if (!isSale())
            {
                this.Close();
            }
            else
                MessageBoxEx.Show(this, "请结算完之后再退出软件！", "", false);
        }
        /// <summary>
        /// 鼠标滚动
        /// </summary>
        private void FrmMain_MouseWheel(object sender, MouseEventArgs e)
        {
            try
            {
                // The wheel position is made relative to the screen by adding the form's location,
                // then checked against each panel's on-screen rectangle.
                Point mousePoint = new Point(e.X, e.Y);
                PanelLine panelLine = null;

                mousePoint.Offset(Location.X, Location.Y);
                if (pnlSubItemType.RectangleToScreen(pnlSubItemType.DisplayRectangle).Contains(mousePoint))
                {
                    panelLine = pnlSubItemType;
                }
                else if (pnlSaleDetail.RectangleToScreen(pnlSaleDetail.DisplayRectangle).Contains(mousePoint))
                {
                    panelLine = pnlSaleDetail;
                }
                else if (penItemCls.RectangleToScreen(penItemCls.DisplayRectangle).Contains(mousePoint))
                {
                    panelLine = penItemCls;
                }
                // Over any of the three panels, the wheel pages the sale-detail lines, since both
                // paging methods work only on pnlSaleDetail; a positive delta moves up, and errors
                // are logged.
                if (panelLine != null)
                {
                    if (e.Delta > 0)
                    {
                        //Up Page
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
                Log.Error(ex);
            }
        }
        #endregion
    }
}
