/*
 * Handles the sales screen's menu and toolbar clicks, category, item and taste paging, line price
 * changes, payment validation, holding and fetching orders, and the practice-mode watermark. When
 * a toolbar button carries a Tag, its handler passes the tag to btnMenuCode_Click, which may check
 * an operator permission code with AuthOper.Authorized and then opens a window through
 * trlMore_Button_Click with 0. Without a Tag, the handler opens a fixed window, usually with -1.
 * Paging uses the form fields clsIndex, clsSubIndex, indexPage1 and TastePage, and each decrement
 * clamps them to at least 1. Several handlers find the selected sale line by scanning
 * pnlSaleDetail for a checked UserItemFood.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Collections.Generic;
using MILELOR.Utility;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Device;


namespace MILELOR.Cloud.POS.Food
{
    public partial class FrmMainMilkTea : Form
    {

        #region "点击事件"
       
        /// <summary>
        /// 菜单类按钮事件
        /// </summary>
        /// <param name="tag"></param>
        private void btnMenuCode_Click(string tag)
        {
            // The tag string picks the action, and an unknown tag falls to default and does
            // nothing. Guarded cases return as soon as the permission check fails, so no window
            // opens. The memo, lockscreen, openMgr, downdata, updata and dealDown cases open their
            // windows without any check.
            switch (tag)
            {
                case "memo":
                    trlMore_Button_Click(ShowWindow.MemoBox, 0, String.Empty);
                    break;
                case "discount":
                    // This r is declared in the switch's shared scope, so the later cases assign
                    // to the same variable rather than declare their own.
                    bool r = AuthOper.Authorized("AA");     //商品折扣
                    if (!r)
                    {
                        return;
                    }
                    trlMore_Button_Click(ShowWindow.ItemDiscount, 0, String.Empty);
                    break;
                case "orderDiscount":
                    r = AuthOper.Authorized("A7");  //整单折扣
                    if (!r)
                    {
                        return;
                    }
                    trlMore_Button_Click(ShowWindow.TotalDiscount, 0, String.Empty);
                    break;
                case "free":
                    r = AuthOper.Authorized("AP");//整单赠送
                    if (!r)
                    {
                        return;
                    }
                    trlMore_Button_Click(ShowWindow.TotalFree, 0, String.Empty);
                    break;
                case "setup":
                    r = AuthOper.Authorized("A4");//参数设置
                    if (!r)
                    {
                        return;
                    }
                    trlMore_Button_Click(ShowWindow.Setup, 0, String.Empty);
                    break;
                case "queryitem":
                    r = AuthOper.Authorized("AH");  //商品查询
                    if (!r)
                    {
                        return;
                    }
                    trlMore_Button_Click(ShowWindow.QueryItem, 0, String.Empty);
                    break;
                case "give":
                    r = AuthOper.Authorized("AE");  //手工赠送
                    if (!r)
                    {
                        return;
                    }
                    trlMore_Button_Click(ShowWindow.Give, 0, String.Empty);
                    break;
                case "lockscreen":  //锁屏
                    trlMore_Button_Click(ShowWindow.Lock, 0, String.Empty);
                    break;

                // This case is gated by an open shift (a non-blank SysPara.DealNo) instead of a
                // permission code. It uses break, not return, after the message, so the method
                // simply ends.
                case "integralexchange":    
                    if (String.IsNullOrWhiteSpace(SysPara.DealNo))
                    {
                        MessageBoxEx.Show("还未当班，不能积分兑换！", "", false);
                        break;
                    }
                    trlMore_Button_Click(ShowWindow.Integral, 0, String.Empty);
                    break;
                case "allDel":
                    r = AuthOper.Authorized("AG");      //整单删除
                    if (!r)
                    {
                        return;
                    }
                    trlMore_Button_Click(ShowWindow.AllDel, 0, String.Empty);
                    break;
                case "openMgr":
                    trlMore_Button_Click(ShowWindow.OpenMgr, 0, String.Empty);
                    break;
                case "changeDeal":
                    r = AuthOper.Authorized("A3");          //交班
                    if (!r)
                    {
                        return;
                    }
                    trlMore_Button_Click(ShowWindow.TransDealClicked, 0, String.Empty);    //A3为交班权限
                    break;
                case "downdata":
                    trlMore_Button_Click(ShowWindow.Downdate, 0, String.Empty);//下载数据
                    break;
                case "updata":
                    trlMore_Button_Click(ShowWindow.Updata, 0, String.Empty);   //上传数据
                    break;
                case "saleQuery":
                    r = AuthOper.Authorized("A5");      //销售查询
                    if (!r)
                    {
                        return;
                    }
                    trlMore_Button_Click(ShowWindow.SaleQuery, 0, String.Empty);
                    break;
                case "saleret":
                    r = AuthOper.Authorized("AD");     //销售退货
                    if (!r)
                    {
                        return;
                    }
                    trlMore_Button_Click(ShowWindow.SaleRet, 0, String.Empty);
                    break;
                case "saleman":
                    r = AuthOper.Authorized("A8");      //当班管理员
                    if (!r)
                    {
                        return;
                    }
                    trlMore_Button_Click(ShowWindow.SaleMan, 0, String.Empty);
                    break;
                case "cashbox":
                    r = AuthOper.Authorized("AB");    //钱箱
                    if (!r)
                    {
                        return;
                    }
                    trlMore_Button_Click(ShowWindow.CashBox, 0, String.Empty);
                    break;
                // Every checked line is scanned with no early exit, so tmpctrl ends up as the last
                // checked line. Any checked line that is not primary (a set-meal detail) aborts
                // the rename, shows the message and returns to the main window.
                case "tempItemName":
                    bool checkOne = false;
                    foreach (Control cla in pnlSaleDetail.Controls)
                    {
                        if (cla is UserItemFood)
                        {
                            if (((UserItemFood)cla).Checked)
                            {
                                checkOne = true;
                                tmpctrl = ((UserItemFood)cla);
                                if (!((UserItemFood)cla).itemInfo.isPrimary)
                                {
                                    MessageBoxEx.Show(this, "套菜明细不能菜品改名！", "", false);
                                    ShowFrom(ShowWindow.Main, null, null);
                                    return;
                                }
                            }
                        }
                    }
                    // With nothing checked, the main window is shown again. Otherwise the rename
                    // window opens through ShowFrom directly, not through trlMore_Button_Click.
                    if (!checkOne)
                    {
                        MessageBoxEx.Show("选择菜品后再进行菜品改名!", "", false);
                        ShowFrom(ShowWindow.Main, null, null);
                        break;
                    }

                    ShowFrom(ShowWindow.TempItemName, null, null);

                    break;
                case "dealDown":
                    trlMore_Button_Click(ShowWindow.DealDown, 0, String.Empty);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// 顶部菜单 员工功能
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSaleMan_Click(object sender, EventArgs e)
        {
            // sender must be a Bntex, because the cast throws InvalidCastException otherwise. A
            // non-null Tag overrides the button's fixed action, so any toolbar button can be
            // rebound to any menu tag without code changes.
            Bntex btnSaleMan = (Bntex)sender;
            if (btnSaleMan.Tag != null)
            {
                btnMenuCode_Click(Utils.ToStringEx(btnSaleMan.Tag));
            }
            else
            {
                // The untagged path passes -1 where btnMenuCode_Click passes 0, and it opens the
                // window without the A8 check that the saleman tag performs.
                trlMore_Button_Click(ShowWindow.SaleMan, -1, String.Empty);
            }
        }

        private void btnAllDis_Click(object sender, EventArgs e)
        {
            Bntex btnDiscount = (Bntex)sender;
            if (btnDiscount.Tag != null)
            {
                btnMenuCode_Click(Utils.ToStringEx(btnDiscount.Tag));
            }
            else
            {
                // The untagged fallback calls ShowFrom directly instead of trlMore_Button_Click,
                // with no permission check.
                ShowFrom(ShowWindow.TotalDiscount, null, null);
            }

        }

        private void btnFreeOrder_Click(object sender, EventArgs e)
        {
            Bntex btnFreeOrder = (Bntex)sender;
            if (btnFreeOrder.Tag != null)
            {
                btnMenuCode_Click(Utils.ToStringEx(btnFreeOrder.Tag));
            }
            else
            {
                // The untagged fallback opens the whole-order free window with -1 and no AP check.
                trlMore_Button_Click(ShowWindow.TotalFree, -1, String.Empty);
            }
        }



        /// <summary>
        /// 钱箱管理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOpenCashBox_Click(object sender, EventArgs e)
        {
            Bntex btnSalesQuery = (Bntex)sender;
            if (btnSalesQuery.Tag != null)
            {
                btnMenuCode_Click(Utils.ToStringEx(btnSalesQuery.Tag));
            }
            else
            {
                // This untagged fallback repeats the AB check itself, so both paths to the cash
                // box require the same permission.
                bool r = AuthOper.Authorized("AB");//钱箱
                if (!r)
                {
                    return;
                }
                trlMore_Button_Click(ShowWindow.CashBox, -1, String.Empty);
            }
        }

        private void btnSaleQuery_Click(object sender, EventArgs e)
        {
            Bntex btnSalesQuery = (Bntex)sender;
            if (btnSalesQuery.Tag != null)
            {
                btnMenuCode_Click(Utils.ToStringEx(btnSalesQuery.Tag));
            }
            else
            {
                // The untagged fallback opens sales query with -1 and skips the A5 check used by
                // the saleQuery tag.
                trlMore_Button_Click(ShowWindow.SaleQuery, -1, String.Empty);
            }
        }
        private void btnLock_Click(object sender, EventArgs e)
        {
            Bntex btnLock = (Bntex)sender;
            if (btnLock.Tag != null)
            {
                btnMenuCode_Click(Utils.ToStringEx(btnLock.Tag));
            }
            else
            {
                // The untagged fallback locks the screen with -1. The lockscreen tag has no
                // permission check either.
                trlMore_Button_Click(ShowWindow.Lock, -1, String.Empty);
            }
        }
        private void btnGive_Click(object sender, EventArgs e)
        {
            Bntex btnGive = (Bntex)sender;
            if (btnGive.Tag != null)
            {
                btnMenuCode_Click(Utils.ToStringEx(btnGive.Tag));
            }
            else
            {
                // The untagged fallback opens manual give with -1 and skips the AE check used by
                // the give tag.
                trlMore_Button_Click(ShowWindow.Give, -1, String.Empty);
            }
        }
        private void btnQuery_Click(object sender, EventArgs e)
        {
            Bntex btnQuery = (Bntex)sender;
            if (btnQuery.Tag != null)
            {
                btnMenuCode_Click(Utils.ToStringEx(btnQuery.Tag));
            }
            else
            {
                // Like the cash box, the untagged query path checks AH itself, matching the
                // queryitem tag.
                bool r = AuthOper.Authorized("AH");//商品查询
                if (!r)
                {
                    return;
                }
                trlMore_Button_Click(ShowWindow.QueryItem, -1, String.Empty);
            }
        }
        #endregion

        /// <summary>
        /// 外卖牌号
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDeskNo_Click(object sender, EventArgs e)
        {

            // Opens the desk number window. The chosen number comes back through
            // frmDeskNo_ResultDeskNo.
            trlMore_Button_Click(ShowWindow.DeskNo, -1, String.Empty);
        }
        /// <summary> 外卖牌号 </summary> 
        void frmDeskNo_ResultDeskNo(string deskNo)
        {
            // Only stores the number in the form's deskNo field. Other code reads it later.
            this.deskNo = deskNo;
        }

        /// <summary>
        /// 未数据上传
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lblUpdata_Click(object sender, EventArgs e)
        {
            // The modal dialog is disposed by the using block once it closes.
            using (FrmUnUpData f = new FrmUnUpData())
            {
                f.ShowDialog();
            }
        }


        #region "类别"
        private void btnClsNext_Click(object sender, EventArgs e)
        {
            UpNextClsPage("next");

        }

        /// <summary>
        /// Moves the top-level category page. Any value other than "pre" counts as next, and the
        /// sub-category page always restarts at 1. For example, clsIndex 1 with "pre" becomes 0 and
        /// is clamped back to 1, so the first page is rebound.
        /// </summary>
        private void UpNextClsPage(string btntext)
        {
            string parentNo = string.Empty;
            clsSubIndex = 1;
            if (btntext == "pre")
                clsIndex -= 1;
            else
                clsIndex += 1;

            if (clsIndex <= 0)
            {
                clsIndex = 1;
            }

            // Rebinds the root categories (parentNo "0") for the new page, then reads which
            // category button is checked to find the parent for sub-categories. If none is
            // checked, parentNo stays an empty string.
            itemCls.BindItemCls(this.pnlItemBigCls, new bi_clsparam { parentNo = "0", pageIndex = clsIndex });

            foreach (Control c in pnlItemBigCls.Controls)
            {
                if (c is BtnState && ((BtnState)c).Checked)
                {
                    parentNo = Utils.ToStringEx(c.Tag);
                    break;
                }
            }
            GetItemSubClsInfo(new bi_clsparam { pageIndex = clsSubIndex, parentNo = parentNo });
        }

        private void btnClsPre_Click(object sender, EventArgs e)
        {
            UpNextClsPage("pre");
        }

        /// <summary>
        /// Receives the sub-category page count and sets the paging buttons for clsSubIndex. It
        /// also resets the item page to 1. With pageSize 3: clsSubIndex 3 enables only pre, 2
        /// enables both, and 1 disables pre and enables next. A button that no branch touches keeps
        /// its previous Enabled state, for example next when pageSize is 0.
        /// </summary>
        public void itemCls_ItemSubClsPageSize(int pageSize)
        {

            indexPage1 = 1;
            if (pageSize == 1)
            {
                this.btnSubClsPre.Enabled = false;
                this.btnSubClsNext.Enabled = false;
            }
            else if (this.clsSubIndex == pageSize)
            {
                this.btnSubClsPre.Enabled = true;
                this.btnSubClsNext.Enabled = false;
            }
            else
            {
                if (clsSubIndex == 1)
                {
                    this.btnSubClsPre.Enabled = false;
                }
                if (clsSubIndex > 1)
                {
                    this.btnSubClsPre.Enabled = true;
                }
                if (clsSubIndex < pageSize)
                {
                    this.btnSubClsNext.Enabled = true;
                }
            }
        }
        #endregion


        /// <summary>
        /// The direction comes from the sender's Tag, not from which handler fired: "pre"
        /// decrements and anything else increments. The result is clamped to at least 1. The parent
        /// is re-read from the checked root category, and is empty if none is checked.
        /// </summary>
        private void btnSubItemUpPage_Click(object sender, EventArgs e)
        {
            string parentNo_ = string.Empty;
            if (Utils.ToStringEx(((Bntex)sender).Tag) == "pre")
            {
                clsSubIndex -= 1;
            }
            else
            {
                clsSubIndex += 1;
            }
            if (clsSubIndex <= 0)
            {
                clsSubIndex = 1;
            }

            foreach (Control c in pnlItemBigCls.Controls)
            {
                if (c is BtnState)
                {
                    if (((BtnState)c).Checked)
                    {
                        parentNo_ = Utils.ToStringEx(((BtnState)c).Tag);
                        break;
                    }
                }
            }

            GetItemSubClsInfo(new bi_clsparam { pageIndex = clsSubIndex, parentNo = parentNo_ });
        }

        private void btnSubClsNext_Click(object sender, EventArgs e)
        {
            // Both sub-category buttons share one routine, so their Tag values must be set for
            // paging to move in the right direction.
            btnSubItemUpPage_Click(sender, e);
        }

        private void btnSubClsPre_Click(object sender, EventArgs e)
        {
            btnSubItemUpPage_Click(sender, e);
        }


        #region  "帮助"
        private void picHelp_Click(object sender, EventArgs e)
        {
            try
            {
                // A failure to start the help client is only logged. The user sees no message.
                Bw8Helper.StartBW8Client();
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMainMilkTea), ex);
            }
        }
        #endregion

        #region "钱箱"
        private void picOpnMgr_Click(object sender, EventArgs e)
        {
            // Opens the window directly through ShowFrom, with no permission check.
            ShowFrom(ShowWindow.OpenMgr, null, null);
        }
        #endregion

        private void bntex23_Click(object sender, EventArgs e)
        {

        }

        void itemInfo_PrePage(object sender, EventArgs e)
        {
            // Steps the item page back, clamped at 1. The page is written into the shared
            // itemParam, so later rebinds that reuse itemParam stay on this page.
            indexPage1--;
            if (indexPage1 <= 0) indexPage1 = 1;
            itemParam.pageIndex = indexPage1;
            itemInfo.BindItemDataFood(this.pnlItemInfo, itemParam, decimal.Zero, 0, "", false, 0);

        }

        void itemInfo_NextPage(object sender, EventArgs e)
        {
            // Increments the page with no count check here. The value goes to BindItemDataFood
            // unchanged, together with the same fixed extra arguments as the previous-page
            // handler.
            indexPage1++;
            itemParam.pageIndex = indexPage1;
            itemInfo.BindItemDataFood(this.pnlItemInfo, itemParam, decimal.Zero, 0, "", false, 0);
        }

        /// <summary> 口味翻页事件 </summary>
        void Taste_PrePage(object sender, EventArgs e)
        {
            // Steps the taste page back, clamped at 1. item_id comes from the first checked line,
            // and with no checked line it keeps its earlier value, so tastes for the previously
            // selected item are shown.
            TastePage--;
            if (TastePage <= 0) TastePage = 1;
            foreach (Control c in pnlSaleDetail.Controls)
            {
                if (c is UserItemFood)
                {
                    if (((UserItemFood)c).Checked)
                    {
                        item_id = ((UserItemFood)c).itemInfo.item_id;
                        break;
                    }
                }
            }
            bizTaste.BindTaste(this.pnlTaste, item_id, false, "01", "", this.TastePage, UserItemFood.Style.Menu);

        }

        /// <summary> 口味翻页事件 </summary>
        void Taste_NextPage(object sender, EventArgs e)
        {
            // Advances the taste page and re-reads item_id the same way as the previous-page
            // handler before rebinding pnlTaste.
            TastePage++;
            foreach (Control c in pnlSaleDetail.Controls)
            {
                if (c is UserItemFood)
                {
                    if (((UserItemFood)c).Checked)
                    {
                        item_id = ((UserItemFood)c).itemInfo.item_id;
                        break;
                    }
                }
            }
            bizTaste.BindTaste(this.pnlTaste, item_id, false, "01", "", this.TastePage, UserItemFood.Style.Menu);
        }

        /// <summary>
        /// Returns bResult (whether payment may go on) and oResult (a message, or null). The change
        /// check runs first, and when it triggers it returns at once, skipping the shortfall check.
        /// Any exception is logged at debug level and leaves the default true result.
        /// </summary>
        private Result validate()
        {
            Result res = new Result();
            res.bResult = true;
            try
            {
                string refundMoeny = BizSystem.GetValue("refundMoeny");
                //是否大于等于100或是否小于等于-100
                if ((Utils.ToDecimal(pay) - dPaidTotal >= 100 && sellWay == SellWay.TheSaleWay) || (Utils.ToDecimal(pay) - dPaidTotal <= -100 && sellWay == SellWay.TheSaleRetWay))
                {
                    // Example: a sale with pay 200 and dPaidTotal 80 gives change 120, which is at
                    // least 100. Setting "0" blocks it, "1" allows it silently and "2" allows it
                    // with a question text. Any other setting value returns true with no message.
                    if (refundMoeny == "0")
                    {
                        res.oResult = "找零不能大于等于100";
                        res.bResult = false;
                    }
                    else if (refundMoeny == "1")
                    {
                        res.oResult = null;
                        res.bResult = true;
                    }
                    else if (refundMoeny == "2")
                    {
                        res.oResult = "找零大于等于100,是否继续？";
                        res.bResult = true;
                    }
                    return res;
                }
                // For a sale, this fails when dPaidTotal exceeds thisPayAmt plus otherAmt.
                // Example: 50 − 30 − 10 = 10, which is more than 0, so it is rejected. For a
                // return the sign is reversed, so a negative remainder fails.
                if ((dPaidTotal - thisPayAmt - otherAmt > 0 && sellWay == SellWay.TheSaleWay) || (dPaidTotal - thisPayAmt - otherAmt < 0 && sellWay == SellWay.TheSaleRetWay))
                {
                    res.oResult = "付款金额不能小于应付金额";
                    res.bResult = false;
                    return res;
                }
            }
            catch (Exception ex)
            {
                Log.WriteDebug(typeof(FrmMainMilkTea), ex);
            }
            return res;
        }

        private void frmItemSize_ResultItemSizeInfo(bi_item itemInfo)
        {
            // The chosen size is always added as quantity 1 with unit type "A" under the current
            // sellWay.
            itemInfo.item_qty = 1;
            AddSaleItem(itemInfo, "A", sellWay, false, String.Empty, 1);

        }
        private void btnChangePri_Click(object sender, EventArgs e)
        {
            // changePrice starts at 0 and stays 0 if the line's unit type is neither "A" nor "B".
            // In that case no floor price applies.
            decimal changePrice = 0;
            //先判断选中的菜品中是否存在不是主子菜品的
            foreach (Control cla in pnlSaleDetail.Controls)
            {
                // This pre-pass rejects the whole change before any dialog if any checked line is
                // a set-meal detail. It also rejects a checked line with item_flag "01" while
                // elenumChangePrice is "0", and a checked line with sale_amt 0, which the code
                // treats as a free item.
                if (cla is UserItemFood)
                {
                    if (((UserItemFood)cla).Checked)
                    {
                        if (!((UserItemFood)cla).itemInfo.isPrimary)
                        {
                            MessageBoxEx.Show(this, "套菜明细不能改价！", "", false);
                            return;
                        }
                        if (((UserItemFood)cla).itemInfo.item_flag == "01")
                        {
                            string elenumChangePrice = BizSystem.GetValue("elenumChangePrice");
                            if (elenumChangePrice == "0")
                            {
                                MessageBoxEx.Show("称重产品不允许改价", "", false);
                                return;
                            }
                        }
                        //赠送商品不让修改金额  
                        if (((UserItemFood)cla).sale_amt == 0)
                        {
                            MessageBoxEx.Show(this, "赠送商品不允许改价！", "", false);
                            return;
                        }
                    }
                }
            }

            // The edit form's Tag holds the permission code checked before it is shown. The
            // finally block disposes the form on every path, including early returns.
            FrmItemEdit frm = new FrmItemEdit(OperType.消费修改价格, null);
            try
            {
                bool r = AuthOper.Authorized(Utils.ToStringEx(frm.Tag));
                if (!r)
                {
                    return;
                }
                frm.TopMost = true;
                //设置该页面显示位置，在屏幕最中间
                frm.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
                //若验证信息正确
                if (frm.ShowDialog() == DialogResult.Yes)
                {
                    // Only the first checked line is changed, because the loop breaks right after
                    // updating and logging it.
                    foreach (Control cla in pnlSaleDetail.Controls)
                    {
                        if (cla is UserItemFood)
                        {
                            if (((UserItemFood)cla).Checked)
                            {
                                if (((UserItemFood)cla).itemInfo.item_flag == "01")
                                {
                                    string elenumChangePrice = BizSystem.GetValue("elenumChangePrice");
                                    if (elenumChangePrice == "0")
                                    {
                                        MessageBoxEx.Show("称重产品不允许改价", "", false);
                                        return;
                                    }
                                }
                                int item_id = ((UserItemFood)cla).itemInfo.item_id;
                                //获取当前商品进价
                                ItemPrice price = BizPrice.GetInPrice(item_id);
                                if (((UserItemFood)cla).unit_type == "A")
                                {
                                    changePrice = BizCommon.GetInPriceOfBranch("A", ((UserItemFood)cla).itemInfo.item_id, price.in_prc);
                                }
                                else if (((UserItemFood)cla).unit_type == "B")
                                {
                                    changePrice = BizCommon.GetInPriceOfBranch("B", ((UserItemFood)cla).itemInfo.item_id, price.big_inprc);
                                }

                                // A new price of 0 needs the AE permission and skips the
                                // high-price and floor checks. Any other price above 10000 needs a
                                // confirmation that defaults to No.
                                if (frm.Result == 0)
                                {
                                    //修改金额为0需要授权码                                   
                                    bool r1 = AuthOper.Authorized("AE");
                                    if (!r1)
                                    {
                                        return;
                                    }


                                }
                                else
                                {
                                    //价格大于10000需要提示 继续提示
                                    if (frm.Result > 10000)
                                    {
                                        if (MessageBoxEx.Show(this, "修改销售价格大于1万是否继续？", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, false) == DialogResult.No)
                                        {
                                            return;
                                        }
                                    }

                                    //判断销售价是否低于需要进价（当前商品进价）
                                    if (frm.Result < changePrice)
                                    {

                                        string lessinPrice = BizSystem.GetValue("lessinPrice");
                                        if (string.IsNullOrEmpty(lessinPrice) || lessinPrice == "0")
                                        {
                                            MessageBoxEx.Show("不能低于进价", "", false);
                                            return;
                                        }
                                        if (lessinPrice == "1")
                                        {
                                        }
                                        else if (lessinPrice == "2")
                                        {
                                            DialogResult dResult = MessageBoxEx.Show(this, "低于进价销售,是否继续?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, false);
                                            if (dResult == DialogResult.No)
                                            {
                                                return;
                                            }
                                        }
                                    }
                                }
                                // After the price is applied, the line's SpecType is set to "30".
                                // The log entry, type 21, records the line's new sale_prc against
                                // the item's own sale_prc.
                                changePrice = frm.Result;
                                //价格未大于10000修改价格                            
                                BizPrice.ChangePrice((UserItemFood)cla, changePrice);
                                ((UserItemFood)cla).SpecType = "30";
                                //日志增加改价信息
                                BizLog.AddLog(new pos_log
                                {
                                    oper_type = Utils.ToStringEx(21),
                                    item_id = ((UserItemFood)cla).itemInfo.item_id,
                                    sheet_no = sheetNo,
                                    oper_txt = "改价为：" + ((UserItemFood)cla).sale_prc.ToString()
                                    + " ，原价：" + ((UserItemFood)cla).itemInfo.sale_prc.ToString()
                                }); break;
                            }
                        }
                    }
                    // Totals are recomputed only when the dialog returns Yes and no check returned
                    // early inside the loop.
                    StatisTotal();
                }
            }
            finally
            {
                if (frm != null)
                    frm.Dispose();
            }
        }

        private void pnlSaleDetail_Paint(object sender, PaintEventArgs e)
        {
            // In practice mode, draws the watermark text centered horizontally at the bottom of
            // the panel, with an outline 2 pixels higher. Example: panel width 400 and text width
            // 100 give x = 150.
            if (SysPara.IsExercisePay)
            {
                string strDraw = "练习收银";
                using (Font fontDraw = new Font("宋体", 23))
                using (SolidBrush brushDraw = new SolidBrush(Color.FromArgb(50, 50, 50)))
                using (Pen p = new Pen(brushDraw, 1))
                {
                    float drawStringWidth = e.Graphics.MeasureString(strDraw, fontDraw).Width;
                    float drawStringHeigth = e.Graphics.MeasureString(strDraw, fontDraw).Height;
                    Graphics g = e.Graphics;
                    g.DrawRectangle(p, new Rectangle(Utils.ToIntEx((pnlSaleDetail.Width - drawStringWidth) / 2), Utils.ToIntEx(pnlSaleDetail.Height - drawStringHeigth - 2), Utils.ToIntEx(drawStringWidth), Utils.ToIntEx(drawStringHeigth)));
                    g.DrawString(strDraw, fontDraw, brushDraw, new PointF((pnlSaleDetail.Width - drawStringWidth) / 2, pnlSaleDetail.Height - drawStringHeigth));
                }
            }
        }

        #region "保存"
        private void btnSaveSale_Click(object sender, EventArgs e)
        {
            try
            {
                // Requires an open shift, sale mode, the AC permission and an enabled button, in
                // that order. The permission prompt therefore appears before the Enabled check.
                if (String.IsNullOrWhiteSpace(SysPara.DealNo))
                {
                    MessageBoxEx.Show(this, "还未当班，不能挂单！", "", false);
                    return;
                }
                if (sellWay == SellWay.TheSaleRetWay)
                {
                    MessageBoxEx.Show("退货时不能挂单！", "", false);
                    return;
                }
                bool r = AuthOper.Authorized("AC");
                if (!r)
                {
                    return;
                }
                if (!btnSaveSale.Enabled) return;
                // If isSale() is true, the current order is held. When posInFetchInputNo is "1", a
                // number is asked for first, and cancelling or leaving it empty holds nothing.
                // Otherwise the fetch dialog restores a held order.
                if (isSale())
                {
                    string posInFetchInputNo = BizSystem.GetValue("posInFetchInputNo");
                    if (posInFetchInputNo == "1")
                    {
                        using (FrmFatchSheetNo f = new FrmFatchSheetNo())
                        {
                            if (f.ShowDialog() == DialogResult.OK)
                            {
                                if (!string.IsNullOrEmpty(f.sheet_no))
                                {
                                    SaveFatchSheet(f.sheet_no);
                                }
                            }
                        }
                    }
                    else
                    {
                        SaveFatchSheet("");
                    }
                }
                else
                {
                    using (FrmFetchSale frm = new FrmFetchSale())
                    {
                        // The fetched order arrives through frm_SetFetchSale while the dialog is
                        // open, so the dialog's own result is not used.
                        frm.SetFetchSale += new Action<List<bi_item>, string, vip_infoResult, string, string, string>(frm_SetFetchSale);

                        // Centers the dialog on the primary screen by hand and sets StartPosition
                        // to Manual so this location is kept.
                        System.Drawing.Point location;
                        location = default(System.Drawing.Point);
                        System.Drawing.Rectangle screen = System.Windows.Forms.Screen.PrimaryScreen.Bounds;
                        location.X = screen.Width / 2 - frm.Width / 2;
                        location.Y = screen.Height / 2 - frm.Height / 2;
                        frm.Location = location;

                        frm.TopMost = true;
                        frm.StartPosition = System.Windows.Forms.FormStartPosition.Manual;  //开启固定坐标  设置设备最大兼容
                        if (frm.ShowDialog() == DialogResult.OK)
                        {

                        }
                    }
                    //设置焦点
                    for (int i = 0; i < listUserItemFood.Count; i++)
                    {
                        //从后往前拿对象
                        if (listUserItemFood[(listUserItemFood.Count - 1) - i].itemInfo.itemcs_flag == "0"
                            || listUserItemFood[(listUserItemFood.Count - 1) - i].itemInfo.itemcs_flag == "1" && listUserItemFood[(listUserItemFood.Count - 1) - i].itemInfo.isPrimary)
                        {
                            // Walking back from the last sale line, the first standalone line
                            // (itemcs_flag "0") or primary set line ("1") gets checked. Tastes
                            // load at page 1 unless item_flag is "00", and the size panel is shown
                            // only for standalone lines that have sizes.
                            listUserItemFood[(listUserItemFood.Count - 1) - i].Checked = true;
                            if (listUserItemFood[(listUserItemFood.Count - 1) - i].itemInfo.item_flag != "00")
                                bizTaste.BindTaste(this.pnlTaste, listUserItemFood[(listUserItemFood.Count - 1) - i].itemInfo.item_id
                                    , false, "01", "", 1, UserItemFood.Style.Menu);
                            if (listUserItemFood[(listUserItemFood.Count - 1) - i].itemInfo.itemcs_flag == "0")
                            {
                                List<bi_item> lstitem_size = bizItemSize.GetItemSizeLst(listUserItemFood[(listUserItemFood.Count - 1) - i].itemInfo.item_id);
                                if (lstitem_size != null && lstitem_size.Count > 0)
                                {
                                    this.pnlSize.Visible = true;
                                    bizItemSize.BindItemSize(this.pnlSize, lstitem_size);
                                }
                                else
                                {
                                    this.pnlSize.Visible = false;
                                }
                            }
                            // Paging shows when line count times the first control's height
                            // exceeds the panel. Example: 8 × 60 = 480 > 400. This casts
                            // Controls[0] to UserItemFood, so it throws if that control is
                            // anything else.
                            if (listUserItemFood.Count * ((UserItemFood)pnlSaleDetail.Controls[0]).Height > pnlSaleDetail.Height)
                            {
                                pnlPage.Visible = true;
                            }
                            else
                            {
                                pnlPage.Visible = false;
                            }
                            // The loop stops after the first match, so at most one line is
                            // selected.
                            break;
                        }
                    }
                }
            }
            catch (Exception ex) { Log.WriteDebug(typeof(FrmMainMilkTea), ex); }

        }
        #endregion
    }
}
