/*
 * Supplies the main sales screen's menu and toolbar behaviour: a polling loop for the member
 * network flag, the reconnect button, and a tag dispatcher that runs an AuthOper check before most
 * actions and then opens the chosen window through trlMore_Button_Click or ShowFrom. Category,
 * subcategory, item and taste panels page through shared counters (clsIndex, clsSubIndex,
 * indexPage1, TastePage) and rebind their panels from those values. Many actions work on the sale
 * line whose UserItemFood control in pnlSaleDetail is Checked. The part also covers payment
 * validation against the amount due, the price change flow with its cost and authorization checks,
 * and the practice-mode watermark drawn on the sale panel.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;

using MILELOR.Pay;
using MILELOR.Utility;


using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.DAL;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Cloud.POS.Pay;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Device;

namespace MILELOR.Cloud.POS.JS
{
    public partial class FrmMainMilkTea : Form
    {

        /// <summary>
        /// Never returns: every two seconds it asks PosProxy whether the member network answers and
        /// writes the answer to SysPara.VipNet, so it must run on a thread of its own. When the
        /// probe throws, the error is logged and the flag keeps its last value.
        /// </summary>
        void TestVipNet()
        {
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
                catch (Exception ex)
                {
                    Log.WriteLog(typeof(FrmMainMilkTea), ex);
                }
                // The sleep follows both success and failure, so a probe that keeps throwing is
                // still retried only every two seconds instead of spinning.
                Thread.Sleep(2000);
            }
        }

        void ShowHideBntConNet()
        {
            // Invoke marshals the toggle onto the UI thread, so callers on worker threads can use
            // it; the caller blocks until the UI thread has run it.
            this.Invoke(new ThreadStart(() =>
            {
                // Flips visibility on each call, so two calls restore the original state.
                if (bntConNet.Visible == false) bntConNet.Visible = true; else bntConNet.Visible = false;
            }));
        }

        /// <summary>
        /// 更新数据
        /// </summary>
        void UpdateData()
        {
            try
            {
                // Counts the names declared in UpInfo; the upload thread starts only when the enum
                // has at least one member.
                int i = Enum.GetNames(typeof(UpInfo)).Length;

                if (i > 0)
                {
                    // A background thread does not keep the process alive on exit. The try block
                    // only covers creating and starting the thread; exceptions raised inside
                    // UpdatePage are not caught here.
                    Thread t = new Thread(BizUpdata.Instance.UpdatePage);
                    t.IsBackground = true;
                    t.Start();
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMainMilkTea), ex);
            }
        }
          
        //当网络恢复时

        private void bntConNet_Click(object sender, EventArgs e)
        {
            // Reconnection: only an OK result from the re-login dialog refreshes the header
            // caption, from parameter p1009 plus the branch name in brackets, marks the label as
            // online, hides this button, records NetState.isNet in oldNet and opens the data
            // download dialog.
            FrmReLogin frmReLogin = new FrmReLogin();
            DialogResult d = frmReLogin.ShowDialog();
            // The dialog is disposed as soon as its result has been read, because the result is
            // held in d.
            frmReLogin.Dispose();
            if (d == DialogResult.OK)
            {
                lblSoftName.Text = BizSysParam.GetValue(Utils.ToStringEx((int)SysParam.p1009)) + " [" + BizBranchInfo.GetBranch_name(SysPara.BranchNo) + "]";
                lblNet.Text = "联网";
                bntConNet.Visible = false;
                oldNet = NetState.isNet;
                //下载数据
                 dialogFrom(new FrmDownData(), true);
            }
        }


        /// <summary>
        ///菜类点击加载处理逻辑
        /// </summary>
        public void LoadBtnMenu()
        {
         }


        /// <summary>
        /// 按菜类回调参数
        /// </summary>
        /// <param name="tag"></param>
        void btnMenuCode_Click(string tag)
        {
            // Maps a button tag to a ShowWindow value passed to trlMore_Button_Click with 0 as its
            // second argument, where the direct button handlers pass -1. Most cases first call
            // AuthOper.Authorized with a code and return silently on refusal; memo, lockscreen,
            // openMgr, downdata and updata skip that check. A tag that matches no case does
            // nothing.
            switch (tag)
            {
                //菜单图片
                case "memo":
                    trlMore_Button_Click((ShowWindow)9, 0, string.Empty);
                    break;
                //按额打折
                case "discount":

                    bool discountAuthResult = AuthOper.Authorized("AA");
                    if (!discountAuthResult) return;
                    trlMore_Button_Click((ShowWindow)10, 0, string.Empty);
                    break;
                //单品折扣
                case "orderDiscount":

                    bool orderDiscount = AuthOper.Authorized("A7");
                    if (!orderDiscount) return;
                    trlMore_Button_Click((ShowWindow)12, 0, string.Empty);
                    break;
                //全单赠送
                case "free":
                    bool freeAuthResult = AuthOper.Authorized("AP");
                    if (!freeAuthResult) return;
                    trlMore_Button_Click((ShowWindow)13, 0, string.Empty);
                    break;

                //系统参数
                case "setup":
                    bool sysParaAuthResult = AuthOper.Authorized("A4");
                    if (!sysParaAuthResult) return;
                    trlMore_Button_Click((ShowWindow)15, 0, string.Empty);
                    break;

                //菜品查询
                case "queryitem":
                    bool queryItem = AuthOper.Authorized("AH"); ;
                    if (!queryItem) return;
                    trlMore_Button_Click((ShowWindow)17, 0, string.Empty);
                    break;

                //打赏
                case "give":
                    bool giveAuthResult = AuthOper.Authorized("AE");
                    if (!giveAuthResult) return;
                    trlMore_Button_Click((ShowWindow)19, 0, string.Empty);
                    break;

                //屏幕锁
                case "lockscreen":
                    trlMore_Button_Click((ShowWindow)20, 0, string.Empty);
                    break;
                //整单清除
                case "allDel":
                    bool delAuthResult = AuthOper.Authorized("AG");
                    if (!delAuthResult) return;
                    trlMore_Button_Click((ShowWindow)22, 0, string.Empty);
                    break;
                //开钱箱
                case "openMgr":
                    trlMore_Button_Click((ShowWindow)23, 0, string.Empty);
                    break;
                //交接班
                case "changeDeal":

                    bool change = AuthOper.Authorized("A3");
                    if (!change) return;
                    trlMore_Button_Click((ShowWindow)5, 0, string.Empty);
                    break;
                //下载数据
                case "downdata":
                    trlMore_Button_Click((ShowWindow)27, 0, string.Empty);
                    break;
                //上传数据
                case "updata":
                    trlMore_Button_Click((ShowWindow)28, 0, string.Empty);
                    break;
                //销售查询
                case "saleQuery":
                    bool saleQuery = AuthOper.Authorized("A5");
                    if (!saleQuery) return;
                    trlMore_Button_Click((ShowWindow)29, 0, string.Empty);
                    break;
                //退货查询
                case "saleret":
                    bool saleRet = AuthOper.Authorized("AD");
                    if (!saleRet) return;
                    trlMore_Button_Click((ShowWindow)30, 0, string.Empty);
                    break;
                //营业员
                case "saleman":
                    bool sale = AuthOper.Authorized("A8");
                    if (!sale) return;
                    trlMore_Button_Click((ShowWindow)18, 0, string.Empty);
                    break;
                case "cashbox":
                    bool cash = AuthOper.Authorized("AB");
                    if (!cash) return;
                    trlMore_Button_Click((ShowWindow)31, 0, string.Empty);
                    break;               
                case "tempItemName":
                    // Renaming needs a checked sale line. The loop does not stop at the first
                    // checked line, so tmpctrl ends up holding the last checked one. A checked
                    // line that is not primary (a set-menu component) shows a message, reopens
                    // window 3 and stops.
                    bool isselect = false;
                    foreach (Control ct in pnlSaleDetail.Controls)
                    {
                        if (ct is UserItemFood)
                            if (((UserItemFood)ct).Checked)
                            {
                                isselect = true;
                                tmpctrl = (UserItemFood)ct;
                                if (!((UserItemFood)ct).itemInfo.isPrimary)
                                {
                                    MessageBoxEx.Show(this, "套菜明细不能菜品改名！", "", false);
                                    ShowFrom((ShowWindow)3, null, null);
                                    return;
                                }
                            }
                    }
                    // With no checked line, a message is shown and window 3 is reopened; otherwise
                    // window 37 opens and uses tmpctrl.
                    if (!isselect)
                    {
                        MessageBoxEx.Show("选择菜品后再进行菜品改名!", "", false);
                        ShowFrom((ShowWindow)3, null, null);
                        return;
                    }
                    else
                        ShowFrom((ShowWindow)37, null, null);
                    break;
            }
        }

        //营业员
        void btnSaleMan_Click(object sender, EventArgs e)
        {
            // A configured Tag routes the button through btnMenuCode_Click, which applies that
            // tag's own authorization. An untagged button opens window 18 directly with -1 and no
            // authorization check.
            Bntex b = (Bntex)sender;
            if (b.Tag != null)
            {
                btnMenuCode_Click(Utils.ToStringEx(b.Tag));
            }
            else
            {
                trlMore_Button_Click((ShowWindow)18, -1, string.Empty);
            }
        }

        //整单折扣
        void btnAllDis_Click(object sender, EventArgs e)
        {
            // When untagged, this button uses ShowFrom with window 12 and not
            // trlMore_Button_Click; the tagged path goes through the dispatcher.
            Bntex b = (Bntex)sender;
            if (b.Tag != null)
            {
                btnMenuCode_Click(Utils.ToStringEx(b.Tag));
            }
            else
            {
                ShowFrom((ShowWindow)12, null, null);
            }
        }

        //赠送
        void btnFreeOrder_Click(object sender, EventArgs e)
        {
            // Untagged, the free-order window 13 opens without the AP check that the "free" tag
            // applies.
            Bntex b = (Bntex)sender;
            if (b.Tag != null)
            {
                btnMenuCode_Click(Utils.ToStringEx(b.Tag));
            }
            else
            {
                trlMore_Button_Click((ShowWindow)13, -1, string.Empty);
            }
        }

        //打开钱箱
        void btnOpenCashBox_Click(object sender, EventArgs e)
        {
            // The untagged path checks code A4 before opening window 31, while the "cashbox" tag
            // checks AB, so the required right depends on whether a Tag is set.
            Bntex b = (Bntex)sender;
            if (b.Tag != null)
            {
                btnMenuCode_Click(Utils.ToStringEx(b.Tag));
            }
            else
            {
                bool authRes = AuthOper.Authorized("A4");
                if (!authRes) return;
                trlMore_Button_Click((ShowWindow)31, -1, string.Empty);
            }

        }

        //销售查询
        void btnSaleQuery_Click(object sender, EventArgs e)
        {
            // The untagged path opens the sales query without the A5 check that the "saleQuery"
            // tag applies.
            Bntex b = (Bntex)sender;
            if (b.Tag != null)
            {
                btnMenuCode_Click(Utils.ToStringEx(b.Tag));
            }
            else
            {
                trlMore_Button_Click((ShowWindow)29, -1, string.Empty);
            }
        }

        //锁屏
        void btnLock_Click(object sender, EventArgs e)
        {
            // Lock screen: neither the tagged nor the untagged path asks for authorization.
            Bntex b = (Bntex)sender;
            if (b.Tag != null)
            {
                btnMenuCode_Click(Utils.ToStringEx(b.Tag));
            }
            else
            {
                trlMore_Button_Click((ShowWindow)20, -1, string.Empty);
            }
        }

        //打赏
        void btnGive_Click(object sender, EventArgs e)
        {
            // The untagged path opens window 19 without the AE check that the "give" tag applies.
            Bntex b = (Bntex)sender;
            if (b.Tag != null)
            {
                btnMenuCode_Click(Utils.ToStringEx(b.Tag));
            }
            else
            {
                trlMore_Button_Click((ShowWindow)19, -1, string.Empty);
            }
        }

        //菜品查询
        void btnQuery_Click(object sender, EventArgs e)
        {
            // As with the cash box button, the untagged path checks A4 where the "queryitem" tag
            // checks AH.
            Bntex bt = (Bntex)sender;
            if (bt.Tag != null)
            {
                btnMenuCode_Click(Utils.ToStringEx(bt.Tag));
            }
            else
            {
                bool sysParaAuthResult = AuthOper.Authorized("A4");
                if (!sysParaAuthResult) return;
                trlMore_Button_Click((ShowWindow)17, -1, string.Empty);
            }
        }

        //挂单功能
        void btnDeskNo_Click(object sender, EventArgs e)
        {
            // Always opens window 32 with -1, whatever the button's Tag, and with no authorization
            // check.
            trlMore_Button_Click((ShowWindow)32, -1, string.Empty);
        }

        //获取returnDeskNo
        void frmDeskNo_ResultDeskNo(string deskNo)
        {
            // Callback from the desk number dialog; it keeps the chosen number in the form's
            // deskNo field for later use.
            this.deskNo = deskNo;
        }

        void lblUpdata_Click(object sender, EventArgs e)
        {
            // The using block disposes the dialog once it closes, whatever its result.
            using (FrmUnUpData frm = new FrmUnUpData())
            {
                frm.ShowDialog();
            }
        }

        #region 菜类

        //菜类下页
        void btnClsNext_Click(object sender, EventArgs e)
        {
            // Moves the top-level category list one page forward; the shared logic is in
            // UpNextClsPage.
            UpNextClsPage("next");
        }


        /// <summary>
        /// Any text other than "pre" moves forward. Changing the category page always resets
        /// clsSubIndex to 1, so the subcategories start on their first page. Example: clsIndex 1
        /// with "pre" becomes 0 and is clamped back to 1. There is no upper clamp here.
        /// </summary>
        void UpNextClsPage(string btntext)
        {
            string tag = string.Empty;
            clsSubIndex = 1;

            if (btntext == "pre")
                clsIndex--;
            else
                clsIndex++;

            if (clsIndex <= 0)
            {
                clsIndex = 1;
            }

            // Top-level categories are bound with parentNo "0". This must happen before the scan
            // below, so that the Checked button found belongs to the newly bound page.
            itemCls.BindItemCls(pnlItemBigCls, new bi_clsparam
            {
                parentNo = "0",
                pageIndex = clsIndex
            });

            // The first checked category button supplies the parent number for the subcategories.
            // If none is checked, tag stays empty and the subcategories are bound with an empty
            // parent.
            foreach (Control ct in pnlItemBigCls.Controls)
            {
                if (ct is BtnState)
                {
                    if (((BtnState)ct).Checked)
                    {
                        tag = Utils.ToStringEx(ct.Tag);
                        break;
                    }
                }
            }

            //绑定子类
            GetItemSubClsInfo(new bi_clsparam
            {
                pageIndex = clsSubIndex,
                parentNo = tag
            }); ;
        }

        //菜类上页
        void btnClsPre_Click(object sender, EventArgs e)
        {
            // Moves the top-level category list one page back, clamped at page 1 inside
            // UpNextClsPage.
            UpNextClsPage("pre");
        }

        #endregion

        #region 次类

        /// <summary>
        /// Called with the total number of subcategory pages; it resets item paging (indexPage1) to
        /// 1 and sets the arrow buttons. Examples: 1 page disables both; page 3 of 3 enables Prev
        /// and disables Next; page 1 of 3 disables Prev and enables Next; page 2 of 3 enables both.
        /// </summary>
        public void itemCls_ItemSubClsPageSize(int pageSize)
        {
            indexPage1 = 1;
            if (pageSize == 1)
            {
                btnSubClsPre.Enabled = false;
                btnSubClsNext.Enabled = false;
            }
            else if (clsSubIndex == pageSize)
            {
                btnSubClsPre.Enabled = true;
                btnSubClsNext.Enabled = false;

            }
            else
            {
                // In this branch Next is only ever enabled, never disabled, so a page count below
                // clsSubIndex leaves Next in whatever state it had before.
                if (clsSubIndex == 1)
                {
                    btnSubClsPre.Enabled = false;
                }

                if (clsSubIndex > 1)
                {
                    btnSubClsPre.Enabled = true;
                }

                if (clsSubIndex < pageSize)
                {
                    btnSubClsNext.Enabled = true;
                }
            }
        }

        //次类上下页
        void btnSubItemUpPage_Click(object sender, EventArgs e)
        {
            // Direction comes from the sender's Tag: "pre" goes back and any other value goes
            // forward. The index is clamped at 1, for example 1 going back stays 1. The parent is
            // the checked top-level category, or empty if none is checked.
            string tag = string.Empty;
            Bntex bt = (Bntex)sender;
            if (Utils.ToStringEx(bt.Tag) == "pre")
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

            foreach (Control ct in pnlItemBigCls.Controls)
            {
                if (ct is BtnState)
                {
                    if (((BtnState)ct).Checked)
                    {
                        tag = Utils.ToStringEx(((BtnState)ct).Tag);
                        break;
                    }
                }
            }

            //绑定子类
            GetItemSubClsInfo(new bi_clsparam
            {
                pageIndex = clsSubIndex,
                parentNo = tag
            });
        }

        void btnSubClsNext_Click(object sender, EventArgs e)
        {
            // Both arrow buttons share one handler, so each button's Tag must be set correctly for
            // it to page the right way.
            btnSubItemUpPage_Click(sender, e);
        }

        void btnSubClsPre_Click(object sender, EventArgs e)
        {
            btnSubItemUpPage_Click(sender, e);
        }

        void picHelp_Click(object sender, EventArgs e)
        {
            // Any failure to start Bw8Client is logged and not shown to the operator.
            try
            {
                //启动Bw8Client
                Bw8Helper.StartBW8Client();
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMainMilkTea), ex);
            }
        }

        void picOpnMgr_Click(object sender, EventArgs e)
        {
            // Opens window 23 directly with no authorization check, the same as the "openMgr" tag.
            ShowFrom((ShowWindow)23, null, null);
        }

        private void bntex23_Click(object sender, EventArgs e)
        {

        }
        #endregion

        //菜品详情翻页处理
        void itemInfo_PrePage(object sender, EventArgs e)
        {
            // Steps the item page back, clamped at 1, and stores it in the shared itemParam, so
            // later rebinds that use itemParam keep this page.
            indexPage1--;
            if (indexPage1 <= 0) indexPage1 = 1;
            itemParam.pageIndex = indexPage1;
            itemInfo.BindItemDataFood(pnlItemInfo, itemParam, 0, 0, "");
        }

        void itemInfo_NextPage(object sender, EventArgs e)
        {
            // Steps forward with no upper clamp in this method and rebinds the item panel from
            // itemParam.
            indexPage1++;
            itemParam.pageIndex = indexPage1;
            itemInfo.BindItemDataFood(pnlItemInfo, itemParam, 0, 0, "");
        }

        void Taste_PrePage(object sender, EventArgs e)
        {
            // Steps the taste page back, clamped at 1, then finds the checked sale line to learn
            // which item's tastes to show.
            TastePage--;
            if (TastePage <= 0) TastePage = 1;

            foreach (Control ct in pnlSaleDetail.Controls)
            {
                if (ct is UserItemFood)
                {
                    if (((UserItemFood)ct).Checked)
                    {
                        // When no line is checked, the item_id field keeps its previous value, so
                        // the tastes of the last selected item are paged.
                        item_id = ((UserItemFood)ct).itemInfo.item_id;
                        break;
                    }
                }
            }

            bizTaste.BindTaste(pnlTaste, item_id, false, "01", "", TastePage, UserItemFood.Style.tomato);
        }

        void Taste_NextPage(object sender, EventArgs e)
        {
            // Steps forward with no clamp here; the item to show is found the same way as in
            // Taste_PrePage.
            TastePage++;
            foreach (Control ct in pnlSaleDetail.Controls)
            {
                if (ct is UserItemFood)
                {
                    if (((UserItemFood)ct).Checked)
                    {
                        item_id = ((UserItemFood)ct).itemInfo.item_id;
                        break;
                    }
                }
            }
            bizTaste.BindTaste(pnlTaste, item_id, false, "01", "", TastePage, UserItemFood.Style.tomato);
        }

        /// <summary>
        /// Starts from a passing result and returns at the first rule that applies. Change is pay
        /// minus dPaidTotal: at least 100 on a retail sale, or at most -100 on a refund, triggers
        /// the refundMoeny setting. Example: due 25, pay "130", change 105. If an exception occurs,
        /// it is logged and the result built so far is returned.
        /// </summary>
        Result validate()
        {
            Result result = new Result();
            result.bResult = true;
            try
            {
                string strval = BizSystem.GetValue("refundMoeny", false);
                if ((Utils.ToDecimal(pay) - dPaidTotal >= new decimal(100) && sellWay == SellWay.retail) || (Utils.ToDecimal(pay) - dPaidTotal <= new decimal(-100) && sellWay == SellWay.refund))
                {
                    // Setting "0" blocks the payment, "1" allows it silently, and "2" allows it
                    // but puts a question in oResult for the caller to confirm. Any other value
                    // returns the result as constructed, with bResult true.
                    if (strval == "0")
                    {
                        result.oResult = "找零不能大于等于100";
                        result.bResult = false;
                    }
                    else if (strval == "1")
                    {
                        result.oResult = null;
                        result.bResult = true;
                    }
                    else if (strval == "2")
                    {
                        result.oResult = "找零大于等于100,是否继续？";
                        result.bResult = true;
                    }
                    return result;
                }

                // Shortfall check, reached only when the change rule did not return. Example: due
                // 50, this payment 30, other payments 10 leaves 10 > 0 on retail, so the payment
                // is rejected. The sign is reversed for refunds.
                if ((dPaidTotal - thisPayAmt - otherAmt > 0 && sellWay == SellWay.retail) || (dPaidTotal - thisPayAmt - otherAmt < 0 && sellWay == SellWay.refund))
                {
                    result.oResult = "付款金额不能小于应付金额";
                    result.bResult = false;
                    return result;
                }

            }
            catch (Exception ex)
            {
                Log.WriteDebug(typeof(FrmMainMilkTea), ex);
            }
            return result;
        }

        void frmItemSize_ResultItemSizeInfo(bi_item itemInfo)
        {
            // The item chosen in the size dialog is changed in place to quantity 1 before it is
            // added with unit "A" and the current sell mode.
            itemInfo.item_qty = 1;
            AddSaleItem(itemInfo, "A", sellWay, false,string.Empty,1);
        }

        //改价
        void btnChangePri_Click(object sender, EventArgs e)
        {
            decimal price;
            decimal beginPrice = 0;
            // First pass over every checked line; the loop does not break, so all of them are
            // validated. Set-menu components, weighed items (flag "01") when elenumChangePrice is
            // "0", and lines with a zero sale amount all stop the flow before any dialog opens.
            foreach (Control ct in pnlSaleDetail.Controls)
            {
                if (ct is UserItemFood)
                {
                    if (((UserItemFood)ct).Checked)
                    {
                        if (!((UserItemFood)ct).itemInfo.isPrimary) { MessageBoxEx.Show(this, "套菜明细不能改价！", "", false); return; }
                        if (((UserItemFood)ct).itemInfo.item_flag == "01")
                        {
                            string vel = BizSystem.GetValue("elenumChangePrice",false);
                            if (vel == "0") { MessageBoxEx.Show("称重产品不允许改价", "",false); return; }
                        }
                        if (((UserItemFood)ct).sale_amt == 0) { MessageBoxEx.Show(this, "赠送商品不允许改价！", "", false); return; }
                    }
                }
            }

            // The edit form's Tag supplies the authorization code, so the form must exist before
            // the check. The finally block disposes it on every return path below.
            FrmItemEdit frm = new FrmItemEdit(OperType.edit, null,"");

            try
            {
                //改价
                bool verify = AuthOper.Authorized(Utils.ToStringEx(frm.Tag));
                if (!verify) return;

                frm.TopMost = true;
                frm.StartPosition = FormStartPosition.CenterScreen;
                if (frm.ShowDialog() == DialogResult.Yes)
                {
                    // Second pass applies the new price only to the first checked line (see the
                    // break below). It re-checks the weighed-item setting because this pass runs
                    // after the dialog.
                    foreach (Control ct in pnlSaleDetail.Controls)
                    {
                        if (ct is UserItemFood)
                        {
                            if (((UserItemFood)ct).Checked)
                            {
                                if (((UserItemFood)ct).itemInfo.item_flag == "01")
                                {
                                   string vel = BizSystem.GetValue("elenumChangePrice",false);
                                   if (vel == "0") { MessageBoxEx.Show("称重产品不允许改价", "",false); return; }
                                }
                                int itemId = ((UserItemFood)ct).itemInfo.item_id;
                                ItemPrice ip = BizPrice.GetInPrice(itemId);
                                //将主辅单位进价转换为用户设置的价格系统进价，主要用于改价判断是否低于进价

                                if (((UserItemFood)ct).unit_type == "A")
                                {
                                    // The floor price is the purchase price converted for the
                                    // line's unit, "A" from in_prc and "B" from big_inprc. Any
                                    // other unit type leaves beginPrice at 0, so the below-cost
                                    // check never fires for a positive price.
                                    beginPrice = BizCommon.GetInPriceOfBranch("A", ((UserItemFood)ct).itemInfo.item_id, ip.in_prc);
                                }
                                else if (((UserItemFood)ct).unit_type == "B")
                                {
                                    beginPrice = BizCommon.GetInPriceOfBranch("B", ((UserItemFood)ct).itemInfo.item_id, ip.big_inprc);
                                }



                                // A new price of 0 requires right AE and skips both the over-10000
                                // prompt and the below-cost check.
                                if (frm.Result == 0)
                                {
                                    //如果改价为0，则进行赠送商品权限验证
                                    bool giveItemAuthResult = AuthOper.Authorized("AE");
                                    if (!giveItemAuthResult) return;
                                }
                                else
                                {
                                    if (frm.Result > 10000)   //改价大于1万则提示是否继续
                                    {
                                        // The confirmation defaults to No (Button2), so pressing
                                        // Enter cancels a price above 10000.
                                        if (MessageBoxEx.Show(this, "修改销售价格大于1万是否继续？", MessageBoxButtons.YesNo,
                                                             MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
                                        {
                                            return;
                                        }
                                    }

                           

                                    // Below cost, the lessinPrice setting decides: empty or "0"
                                    // blocks, "1" allows, and "2" asks with Yes as the default.
                                    // Any other value also allows. Example: cost 8, new price 6,
                                    // setting "2" shows the prompt.
                                    if (frm.Result < beginPrice)
                                    {
                                        string str = BizSystem.GetValue("lessinPrice", false);
                                        if (string.IsNullOrEmpty(str) || str == "0")
                                        {
                                            MessageBoxEx.Show("不能低于进价", "",false);
                                            return;
                                        }
                                        else if (str == "1")
                                        {
                                            //不处理

                                        }
                                        else if (str == "2")
                                        {
                                            DialogResult dr = MessageBoxEx.Show(this, "低于进价销售,是否继续?",
                                                                            MessageBoxButtons.YesNo,
                                                                            MessageBoxIcon.Question,
                                                                            MessageBoxDefaultButton.Button1);
                                            if (dr == DialogResult.No)
                                                return;
                                        }
                                    }

                                    
                                }
                                price = frm.Result;
                                // After ChangePrice, SpecType "30" is set on the line, and the log
                                // records the line's new sale_prc beside the item's original
                                // sale_prc.
                                BizPrice.ChangePrice((UserItemFood)ct, price);
                                ((UserItemFood)ct).SpecType = "30";

                                BizLog.AddLog(new pos_log()
                                {
                                    oper_type = Utils.ToStringEx((int)PosLogType.posItemPrc),
                                    item_id = ((UserItemFood)ct).itemInfo.item_id,
                                    sheet_no = sheetNo,
                                    oper_txt = "改价为：" + (((UserItemFood)ct).sale_prc).ToString() + " ，原价：" + (((UserItemFood)ct).itemInfo.sale_prc).ToString()
                                });
                                break;
                            }
                        }
                    }
                    // Totals are recalculated only after an accepted dialog; every early return
                    // inside the loop skips this.
                    StatisTotal();
                }
            }
            finally
            {
                if (frm != null) frm.Dispose();
            }
        }

        /// <summary>
        /// 画练习收银盛
        /// </summary>
        void pnlSaleDetail_Paint(object sender, PaintEventArgs e)
        {
            // In practice mode, the label is drawn centred at the bottom of the sale panel on
            // every paint. The box sits 2 pixels above the text's position, and the using blocks
            // free the font, brush and pen after each paint.
            if (SysPara.IsExercisePay)
            {
                string text = "练习收银";
                using (var font = new System.Drawing.Font("宋体", 23))
                using (SolidBrush brush = new SolidBrush(Color.FromArgb(50, 50, 50)))
                using (Pen p = new Pen(brush, 1))
                {
                float textW = e.Graphics.MeasureString(text, font).Width;
                float textH = e.Graphics.MeasureString(text, font).Height;

                e.Graphics.DrawRectangle(p, new Rectangle(Utils.ToIntEx((pnlSaleDetail.Width - textW) / 2),
                                                         Utils.ToIntEx((pnlSaleDetail.Height - textH - 2)),
                                                          Utils.ToIntEx(textW),
                                                         Utils.ToIntEx(textH)
                                                 ));
                e.Graphics.DrawString(text, font, brush, (pnlSaleDetail.Width - textW) / 2, pnlSaleDetail.Height - textH);
                }
            }
        }
    }
}
