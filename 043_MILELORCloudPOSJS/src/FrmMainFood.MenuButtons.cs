/*
 * Runs the food-sale main form's side tasks: a network probe loop, an update launcher, the
 * configurable bottom-left menu buttons, big- and sub-category paging, item paging, price change,
 * payment checks, a practice-mode watermark, and holding or fetching orders. LoadBtnMenu writes
 * menu-code keys into button Tags. The eight menu-button handlers pass a non-null Tag to
 * btnMenuCode_Click, which maps the key to a window, some keys only after AuthOper.Authorized
 * passes. Paging shares clsIndex, clsSubIndex and indexPage1: moving the big-category page resets
 * the sub page to 1, and a new sub-category page count resets item paging to 1.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Threading;
using System.Data;

using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Device;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Pay;
using MILELOR.Cloud.POS.Transfer;  
using MILELOR.Cloud.POS.Pub;
using MILELOR.Tools;

using MILELOR.Utility; 

namespace MILELOR.Cloud.POS.JS
{
    public partial class FrmMainFood : System.Windows.Forms.Form
    {  

        #region 网络 

        /// <summary>
        /// 测试vip网络
        /// </summary>
        private void TestVipNet()
        {
            // The loop has no exit, so calling this on the UI thread would freeze the form; it has
            // to run on its own thread. SysPara.VipNet then holds the result of the latest probe,
            // refreshed roughly every two seconds plus however long the probe itself takes.
            while (true)
            {

                // If the probe throws, the exception is logged, VipNet keeps its previous value
                // and the loop carries on after the sleep.
                try
                {
                    bool b = PosProxy.TestVipNet();
                    if (b)
                    {
                        Model.SysPara.VipNet = true;
                    }
                    else
                    {
                        Model.SysPara.VipNet = false;
                    }
                }
                catch (Exception ex)
                {
                    Log.WriteLog(typeof(FrmMainFood), ex);
                }
                //每2秒钟测试1次
                Thread.Sleep(2000);
            }
        }
       
       
        /// <summary>
        /// 显示断网按键
        /// </summary>
        private void ShowHideBntConNet()
        {
            // Invoke runs the toggle on the form's UI thread, so this can be called from a
            // background thread; the caller blocks until the toggle finishes. Each call flips
            // visibility, so two calls in a row restore the original state.
            this.Invoke(new ThreadStart(() =>
            {
                if (!bntConNet.Visible)
                    bntConNet.Visible = true;
                else
                    bntConNet.Visible = false;
            }));
        }
       

        
       
        #endregion
        #region 升级

        private void UpdateData()
        {
            try
            {
                // The count comes from the UpInfo enum definition rather than from runtime data.
                int count = Enum.GetNames(typeof(UpInfo)).Length;
                if (count > 0)//更新页面和数据
                {
                    // UpdatePage runs on a background thread so the form stays responsive, and
                    // IsBackground lets the process exit without waiting for it. The surrounding
                    // try only covers creating and starting the thread; exceptions thrown inside
                    // UpdatePage happen on that thread and are not caught here.
                    Thread th = new Thread(BizUpdata.Instance.UpdatePage);//更新
                    th.IsBackground = true;
                    th.Start();
                }
            }
            catch(Exception ex)
            {
                Log.WriteLog(typeof(FrmMainFood), ex);
            }
        }
       

        #endregion

        #region 按钮点击 

        #region  其它设置

        /// <summary>
        /// 重连网络
        /// </summary> 
        private void bntConNet_Click(object sender, EventArgs e)
        {
            FrmReLogin frm = new FrmReLogin();
            // The result is captured before Dispose, so the dialog can be released right away
            // while its outcome is still used below.
            DialogResult dialogResult = frm.ShowDialog();
            frm.Dispose();
            if (dialogResult == DialogResult.OK)
            {
                //登录成功，系统参数重新获取
                lblSoftName.Text = BizSysParam.GetValue(Utils.ToStringEx(SiritParam.SOFTNAMELOCAL))
                    + " [" + BizBranchInfo.GetBranch_name(SysPara.BranchNo) + "]";
                
                lblNet.Text = "联网";
                
                bntConNet.Visible = false;
                // oldNet is set after the label and button are updated. FrmDownData is then opened
                // through dialogFrom to pull data once the connection is back.
                oldNet = NetState.离线模式;
                dialogFrom(new FrmDownData(), true);
               
            }
        }
        /// <summary>
        /// 首页左下角按钮绑定事件
        /// </summary> 
        public void LoadBtnMenu()
        {
            // Buttons are matched to records by position, and the loop stops at the shorter of the
            // two lists. For example, with only five records returned, btnSaleMan through
            // btnFreeOrder are relabelled, while btnSaleQuery, btnQuery and btnOpenCashBox keep
            // whatever text and Tag they already had.
            Bntex[] bnts = new Bntex[] { btnSaleMan, btnGive, btnAllDis,  btnLock, btnFreeOrder, btnSaleQuery, btnQuery, btnOpenCashBox };
            BizMenuCode bc = new BizMenuCode();
            List<sys_menu_code> list = bc.GetModelsNum(8, "10");
            for (int i = 0; i < bnts.Length && i < list.Count; i++)
            {
                bnts[i].ButtonText = list[i].code_name;
                // code_key is the string that the click handlers later pass to btnMenuCode_Click.
                bnts[i].Tag = list[i].code_key;
            }

        }
        /// <summary>
        /// Dispatches a menu key to its window. Keys that match no case do nothing. Windows opened
        /// through this path get 0 as the second argument of trlMore_Button_Click, while the direct
        /// fallbacks in the button handlers pass -1.
        /// </summary>
        private void btnMenuCode_Click(string tag)
        {
            switch (tag)
            {
                case "memo":
                    trlMore_Button_Click(ShowWindow.备注菜, 0, string.Empty);
                    break;
                case "discount":
                    // isAutmemo is declared in this case and only assigned in later cases, because
                    // all sections of a switch share one scope. A refused authorization returns
                    // without opening anything.
                    bool isAutmemo = AuthOper.Authorized("AA");
                    if (!isAutmemo)
                    {
                        return;
                    }
                    trlMore_Button_Click(ShowWindow.菜品折扣, 0, string.Empty);
                    break;
                case "orderDiscount":
                    isAutmemo = AuthOper.Authorized("A7");
                    if (!isAutmemo)
                    {
                        return;
                    } 
                    trlMore_Button_Click(ShowWindow.订单折扣, 0, string.Empty);
                    break;
                case "free":
                    trlMore_Button_Click(ShowWindow.免单, 0, string.Empty);
                    break;
                case "setup":
                    trlMore_Button_Click(ShowWindow.设置, 0, string.Empty);
                    break;
                case "queryitem":
                    trlMore_Button_Click(ShowWindow.查价, 0, string.Empty);
                    break;
                case "give":
                    trlMore_Button_Click(ShowWindow.赠送, 0, string.Empty);
                    break;
                case "lockscreen":
                    trlMore_Button_Click(ShowWindow.锁定, 0, string.Empty);
                    break;
                case "allDel":
                    trlMore_Button_Click(ShowWindow.全单删除, 0, string.Empty);
                    break;
                case "openMgr":
                    trlMore_Button_Click(ShowWindow.开台管理, 0, string.Empty);
                    break;
                case "changeDeal":
                    isAutmemo = AuthOper.Authorized("A3");
                    if (!isAutmemo)
                    {
                        return;
                    }
                    trlMore_Button_Click(ShowWindow.交班, 0, string.Empty);
                    break;
                case "downdata":
                    trlMore_Button_Click(ShowWindow.下载, 0, string.Empty);
                    break;
                case "updata":
                    trlMore_Button_Click(ShowWindow.升级, 0, string.Empty);
                    break;
                case "saleQuery":
                    trlMore_Button_Click(ShowWindow.销售查询, 0, string.Empty);
                    break;
                case "saleret":
                    trlMore_Button_Click(ShowWindow.销售退货, 0, string.Empty);
                    break;
                case "saleman":
                    trlMore_Button_Click(ShowWindow.营业员, 0, string.Empty);
                    break;
                case "cashbox":
                    isAutmemo = AuthOper.Authorized("AB");
                    if (!isAutmemo)
                    {
                        return;
                    }
                    trlMore_Button_Click(ShowWindow.现金箱管理, 0, string.Empty);
                    break;
                case "tempItemName":
                    // Every line in the sale detail panel is scanned without breaking out early,
                    // so tmpctrl ends up as the last checked line. Any checked set-meal detail
                    // line aborts the whole rename.
                    bool isSelected = false;//是否有菜品选中
                    foreach (Control ctrl in pnlSaleDetail.Controls)
                    {
                        if (ctrl is UserItemFood)
                        {
                            if (((UserItemFood)ctrl).Checked)
                            {
                                isSelected = true;
                                tmpctrl = ((UserItemFood)ctrl);
                                if (!((UserItemFood)ctrl).itemInfo.isPrimary)
                                {
                                    MessageBoxEx.Show(this, "套菜明细不能菜品改名！", "", false);
                                    // After either refusal the draft window is shown instead of
                                    // the rename window.
                                    ShowFrom(Model.ShowWindow.草稿, null, null);
                                    return;
                                }
                            }
                        }
                    }
                    if (!isSelected)
                    {
                        MessageBoxEx.Show("选择菜品后再进行菜品改名!", "", false);
                        ShowFrom(Model.ShowWindow.草稿, null, null);
                        return;
                    }
                    ShowFrom(Model.ShowWindow.菜品改名, null, null);
                    break;
                case "orderRet":
                    ShowFrom(Model.ShowWindow.整单退, null, null);
                    break;
            }
        }
        private void btnSaleMan_Click(object sender, EventArgs e)
        {
            // The Tag set by LoadBtnMenu takes priority. Only a button that never received a menu
            // record falls back to its fixed window, which is opened with -1.
            Bntex bn = (Bntex)sender;
            if (bn.Tag != null)
            {
                btnMenuCode_Click(Utils.ToStringEx(bn.Tag));
            }
            else
            {
                trlMore_Button_Click(ShowWindow.营业员, -1, string.Empty);
            }
        }

        private void btnAllDis_Click(object sender, EventArgs e)
        {
            Bntex bn = (Bntex)sender;
            if (bn.Tag != null)
            {
                btnMenuCode_Click(Utils.ToStringEx(bn.Tag));
            }
            else
            {
                // Unlike the other fallbacks, this one opens the order-discount window directly
                // through ShowFrom, with no authorization step.
                ShowFrom(Model.ShowWindow.订单折扣, null, null);
            }
        }

        private void btnFreeOrder_Click(object sender, EventArgs e)
        {
            Bntex bn = (Bntex)sender;
            if (bn.Tag != null)
            {
                btnMenuCode_Click(Utils.ToStringEx(bn.Tag));
            }
            else
            {
                trlMore_Button_Click(ShowWindow.免单, -1, string.Empty);
            }
        }
        private void btnOpenCashBox_Click(object sender, EventArgs e)
        {
            Bntex bn = (Bntex)sender;
            if (bn.Tag != null)
            {
                btnMenuCode_Click(Utils.ToStringEx(bn.Tag));
            }
            else
            {
                trlMore_Button_Click(ShowWindow.现金箱管理, -1, string.Empty);
            }
        }

        private void btnSaleQuery_Click(object sender, EventArgs e)
        {
            Bntex bn = (Bntex)sender;
            if (bn.Tag != null)
            {
                btnMenuCode_Click(Utils.ToStringEx(bn.Tag));
            }
            else
            {
                trlMore_Button_Click(ShowWindow.销售查询, -1, string.Empty);
            }
        }

        private void btnLock_Click(object sender, EventArgs e)
        {
            Bntex bn = (Bntex)sender;
            if (bn.Tag != null)
            {
                btnMenuCode_Click(Utils.ToStringEx(bn.Tag));
            }
            else
            {
                trlMore_Button_Click(ShowWindow.锁定, -1, string.Empty);
            }
        }

        private void btnGive_Click(object sender, EventArgs e)
        {
            Bntex bn = (Bntex)sender;
            if (bn.Tag != null)
            {
                btnMenuCode_Click(Utils.ToStringEx(bn.Tag));
            }
            else
            {
                trlMore_Button_Click(ShowWindow.赠送, -1, string.Empty);
            }
        }

        private void btnQuery_Click(object sender, EventArgs e)
        {
            Bntex bn = (Bntex)sender;
            if (bn.Tag != null)
            {
                btnMenuCode_Click(Utils.ToStringEx(bn.Tag));
            }
            else
            {
                //权限验证
                bool isAutmemo = AuthOper.Authorized("A4");
                if (!isAutmemo)
                {
                    return;
                }
                trlMore_Button_Click(ShowWindow.查价, -1, string.Empty);
            }
        }

        /// <summary>
        /// 桌台号点击
        /// </summary> 
        private void btnDeskNo_Click(object sender, EventArgs e)
        {
            trlMore_Button_Click(ShowWindow.桌台号, -1, string.Empty);
        }
        private void frmDeskNo_ResultDeskNo(string deskNo)
        {
            // Only stores the chosen desk number in the field; nothing else is refreshed here.
            this.deskNo = deskNo;
        }
        #endregion

        #region 分类页面控制
        private void lblUpdata_Click(object sender, EventArgs e)
        {
            FrmUnUpData frmUnUpData = new FrmUnUpData();
            // Opens the update-info form modally; control returns here only after it closes.
            frmUnUpData.ShowDialog();
        }
       
        //商品大类
        //下一页
        private void btnClsNext_Click(object sender, EventArgs e)
        {
            UpNextClsPage("next");
        }
        /// <summary>
        /// "pre" moves back one big-category page and any other text moves forward. The index is
        /// clamped at 1 from below only, so pressing previous on page 1 goes to 0 and back to 1.
        /// Any upper limit is left to BindItemCls.
        /// </summary>
        private void UpNextClsPage(string btntext)
        {
            //首先必须是小类第一页。然后再给大类的菜品分组加载菜品
            string parentNo = string.Empty;
            // The sub-category page is reset before binding, so a new big-category page always
            // starts at its first page of sub-categories.
            clsSubIndex = 1;
            if (btntext == "pre")
                clsIndex--;
            else
                clsIndex++;
            if (clsIndex <= 0)
            {
                clsIndex = 1;
            }

            //分组菜品大类
            itemCls.BindItemCls(pnlItemBigCls, new Model.bi_clsparam()
            {
                parentNo = "0", //加载的菜品分类
                pageIndex = clsIndex
            } );
            
            // The parent number is taken from whichever BtnState is checked after binding. If none
            // is checked, parentNo stays empty and the sub-categories are requested with an empty
            // parent.
            foreach (Control c in pnlItemBigCls.Controls)
            {
                if (c is BtnState && ((BtnState)c).Checked==true)
                {
                    parentNo = Utils.ToStringEx(c.Tag);
                    break;
                }
            }
            //再绑定菜品大类下的小类 
            GetItemSubClsInfo(new Model.bi_clsparam()
                {
                    pageIndex = clsSubIndex,
                    parentNo = parentNo
                });
        }
        //上一页
        private void btnClsPre_Click(object sender, EventArgs e)
        {
            UpNextClsPage("pre");
        }
        /// <summary>
        /// 返回小类当前页数和总页数
        /// </summary>
        /// <param name="pageSize"></param>
        /// 
        public void itemCls_ItemSubClsPageSize(int pageSize)
        {
            // Sets the sub-category paging buttons from the page count and the current sub page.
            // Examples with pageSize 3: sub page 1 disables previous and enables next, page 2
            // enables both, and page 3 enables previous and disables next. With pageSize 0 and sub
            // page 1, previous is disabled and next keeps its old state, because no branch touches
            // it.
            indexPage1 = 1;//菜品分页。每次显示器更换下次从第一页开始
            if (pageSize == 1)
            {
                btnSubClsPre.Enabled = false;
                btnSubClsNext.Enabled = false;
            }
            else if (clsSubIndex == pageSize) //最后一页
            {
                btnSubClsPre.Enabled = true;
                btnSubClsNext.Enabled = false;

            }
            else
            {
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

        /// <summary>
        /// 小分类页面加页切换
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSubItemUpPage_Click(object sender, EventArgs e)
        {
            string parentNo = string.Empty;
            // The direction comes from the sender's Tag and not from which handler fired: "pre"
            // goes back and any other value goes forward. Both sub-page buttons therefore depend
            // on their Tags being set.
            string btnTag = Utils.ToStringEx(((Bntex)sender).Tag);
            if (btnTag == "pre")
            {
                clsSubIndex--;
            }
            else
            {
                clsSubIndex++;
            }
            // Clamped at 1 from below only; forward moves rely on itemCls_ItemSubClsPageSize
            // disabling the next button on the last page.
            if (clsSubIndex <= 0)
            {
                clsSubIndex = 1;
            }

            //取得父项值，为了重新给菜品汇总项产生单击事件
            foreach (Control c in pnlItemBigCls.Controls)
            {
                if (c is BtnState)
                {
                    if (((BtnState)c).Checked == true)
                    {
                        parentNo = Utils.ToStringEx(((BtnState)c).Tag);

                        break;
                    }
                }
            }

            GetItemSubClsInfo(new Model.bi_clsparam()
                {
                    pageIndex = clsSubIndex,
                    parentNo = parentNo
                });
        }

        private void btnSubClsNext_Click(object sender, EventArgs e)
        {
            // Both sub-page handlers share one implementation; the button's Tag decides the
            // direction.
            btnSubItemUpPage_Click(sender, e);
        }

        private void btnSubClsPre_Click(object sender, EventArgs e)
        {
            btnSubItemUpPage_Click(sender, e);
        }
        #endregion
        #region 顶部右侧
        /// <summary>
        /// 帮助
        /// </summary> 
        private void picHelp_Click(object sender, EventArgs e)
        {
            try
            {
                // A failure to start the client is logged and otherwise ignored, so the help icon
                // never raises an error to the user.
                Bw8Helper.StartBW8Client();
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMainFood), ex);
            }
        }

        private void picOpnMgr_Click(object sender, EventArgs e)
        {
            ShowFrom(Model.ShowWindow.开台管理, null, null);
        }
        #endregion
        #region 收付款

        #endregion

        /// <summary>
        /// 数字
        /// </summary> 
        private void bntex23_Click(object sender, EventArgs e)
        {
            // Replaces the whole payment text with the button's caption instead of appending a
            // digit.
            txtPay.Text = ((Bntex)sender).ButtonText;
        }

        private void itemInfo_PrePage(object sender, EventArgs e)
        {
            // itemParam is a shared object whose pageIndex is changed before rebinding. Previous
            // is clamped at 1, while next has no upper clamp here.
            indexPage1--;
            if (indexPage1 <= 0)
                indexPage1 = 1;
            itemParam.pageIndex = indexPage1;
            itemInfo.BindItemDataFood(pnlItemInfo, itemParam, 0, 0, "");
        }

        private void itemInfo_NextPage(object sender, EventArgs e)
        {
            indexPage1++;
            itemParam.pageIndex = indexPage1;
            itemInfo.BindItemDataFood(pnlItemInfo, itemParam, 0, 0, "");
        }


        /// <summary>
        /// 支付校验
        /// </summary>
        /// <returns></returns>
        private Result validate()
        {
            // Checks run in order, change first and short payment second, and the first one that
            // matches returns. The result starts as passing, so a setting value that matches no
            // branch, or an exception, which is only logged, still lets payment proceed.
            Result res = new Result();
            res.bResult = true;
            try
            {
                string strRe = BizSystem.GetValue("refundMoeny", false);
                string payTimes = BizSystem.GetValue("posReceiptTimes", false);
                // An empty receipt-times setting is treated as "0", the strict value that blocks
                // short payment. An empty refund setting matches no branch and passes.
                if (string.IsNullOrEmpty(payTimes))
                {
                    payTimes = "0";
                }
                //找零
                if ((Utils.ToDecimal(txtPay.Text) - dPaidTotal >= 100 && sellWay == Model.SellWay.销售) || (((Utils.ToDecimal(txtPay.Text) - dPaidTotal <= -100))) && sellWay == Model.SellWay.退货)
                {
                    // "0" blocks, "1" passes silently with no message, and "2" passes but returns
                    // a question for the caller to show.
                    if (strRe == "0")
                    {
                        res.oResult = "找零不能大于等于100";
                        res.bResult = false;
                    }
                    else if (strRe == "1")
                    {
                        res.oResult = null;
                        res.bResult = true;
                    }
                    else if (strRe == "2")
                    {
                        res.oResult = "找零大于等于100,是否继续？";
                        res.bResult = true;
                    }
                    return res;
                }

                //应收-支付（其他支付方式）-本次支付
                //收款
                if ((dPaidTotal - thisPayAmt - otherAmt > 0 && sellWay == Model.SellWay.销售) || (((dPaidTotal - thisPayAmt - otherAmt < 0))) && sellWay == Model.SellWay.退货)
                {
                    if (payTimes == "0")
                    {
                        res.oResult = "付款金额不能小于应付金额";
                        res.bResult = false;
                    }
                    else if (payTimes == "2")
                    {
                        res.oResult = "多次收款,是否继续？";
                        res.bResult = true;
                    }
                    return res;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMainFood), ex);
            }
            return res;
        }
        #region 菜品切换页面
        private void frmItemSize_ResultItemSizeInfo(bi_item itemInfo)
        {
            // The chosen size is always added as one unit of type "A", whatever quantity the item
            // carried before.
            itemInfo.item_qty = 1;
            AddSaleItem(itemInfo, "A", sellWay, false, string.Empty, 1);
        }
        #endregion

       
        #endregion 

        #region 菜品操作
        /// <summary>
        /// 改价
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnChangePri_Click(object sender, EventArgs e)
        {
            decimal changePrice, inPrice;
            inPrice = 0;

            // The first pass checks every selected line and aborts on the first one that may not
            // be repriced. This happens before authorization or the dialog, so a failing line
            // stops the change without any prompt.
            bool isSelected = false;//是否有菜品选中
            foreach (Control c in pnlSaleDetail.Controls)
            {
                if (c is UserItemFood)
                {
                    if (((UserItemFood)c).Checked)
                    {
                        if (sellWay == Model.SellWay.退货 && isNoPayRet)
                        {
                            MessageBoxEx.Show(this, "按单退货不能改价！", "", false);
                            return;
                        }
                        if (!((UserItemFood)c).itemInfo.isPrimary)
                        {
                            MessageBoxEx.Show(this, "套菜明细不能改价！", "", false);
                            return;
                        }
                        if (((UserItemFood)c).itemInfo.item_flag == "01")//称重产品不允许改价
                        {
                            string elenumChangePrice = BizSystem.GetValue("elenumChangePrice", false);
                            if (elenumChangePrice == "0")
                            {
                                MessageBoxEx.Show("称重产品不允许改价", "", false);
                                return;
                            }
                        }
                        if (((UserItemFood)c).sale_amt == 0)
                        {
                            MessageBoxEx.Show(this, "赠送商品不允许改价！", "", false);
                            return;
                        }
                        isSelected = true;
                    }
                }
            }
           if (!isSelected)
            {
                MessageBoxEx.Show(this, "没有销售不能修改价格！", "", false);
                return;
            }
            FrmItemEdit frmItemEdit = new FrmItemEdit(OperType.改价, null, "");
            try
            {
                // The authorization code is read from the new dialog's Tag, so it is whatever
                // FrmItemEdit holds right after construction.
                string AName = Utils.ToStringEx(frmItemEdit.Tag);
                bool isAutmemo = AuthOper.Authorized(AName);
                if (!isAutmemo)
                {
                    return;
                }

                frmItemEdit.TopMost = true;
                frmItemEdit.StartPosition = FormStartPosition.CenterScreen;
                if (frmItemEdit.ShowDialog() == DialogResult.Yes)
                {
                    foreach (Control c in pnlSaleDetail.Controls)
                    {
                        if (c is UserItemFood)
                        {
                            if (((UserItemFood)c).Checked)
                            {
                                // The weighed-item setting is read again after the dialog closes,
                                // so a change to it made while the dialog was open still applies.
                                if (((UserItemFood)c).itemInfo.item_flag == "01")//称重产品不允许改价
                                {
                                    string elenumChangePrice = BizSystem.GetValue("elenumChangePrice", false);
                                    if (elenumChangePrice == "0")
                                    {
                                        MessageBoxEx.Show("称重产品不允许改价", "", false);
                                        return;
                                    }
                                }
                                //进价
                                int itemID = ((UserItemFood)c).itemInfo.item_id;
                                ItemPrice priceItemInfo = BizPrice.GetInPrice(itemID);

                                // The cost price depends on the line's unit type. For a type other
                                // than "A" or "B", inPrice stays at its starting 0 and the
                                // below-cost check never triggers.
                                if (((UserItemFood)c).unit_type == "A")
                                {
                                    inPrice = BizCommon.GetInPriceOfBranch("A", ((UserItemFood)c).itemInfo.item_id, priceItemInfo.in_prc);
                                }
                                else if (((UserItemFood)c).unit_type == "B")
                                {
                                    inPrice = BizCommon.GetInPriceOfBranch("B", ((UserItemFood)c).itemInfo.item_id, priceItemInfo.big_inprc);
                                }

                                //判断低价
                                //验证 
                                if (frmItemEdit.Result == 0)
                                {
                                    bool edit = AuthOper.Authorized("AE");
                                    if (!edit)
                                    {
                                        return;
                                    }
                                }
                                else
                                {
                                    if (frmItemEdit.Result > 10000)
                                    {
                                        // The confirmation defaults to No, so accepting the
                                        // default keeps a price above 10000 from being applied.
                                        if (MessageBoxEx.Show(this, "修改销售价格大于1万是否继续？", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
                                        { return; }
                                    }

                                    if (frmItemEdit.Result < inPrice)
                                    {
                                        string lessInPrice = BizSystem.GetValue("lessinPrice", false);
                                        // An empty setting or "0" blocks the below-cost price, "1"
                                        // allows it silently, and "2" asks with Yes as the
                                        // default.
                                        if (string.IsNullOrEmpty(lessInPrice) || lessInPrice == "0")
                                        {
                                            MessageBoxEx.Show("不能低于进价", "", false);
                                            return;
                                        }
                                        else if (lessInPrice == "1")
                                        {
                                        }
                                        else if (lessInPrice == "2")
                                        {
                                            DialogResult dr = MessageBoxEx.Show(this, "低于进价销售,是否继续?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                                            if (dr == DialogResult.No)
                                            {
                                                return;
                                            }
                                        }
                                    }

                                    //按单退退货不能改价高于原售价
                                    if (sellWay == Model.SellWay.退货 && isNoPayRet && Math.Abs(frmItemEdit.Result) > Math.Abs(((UserItemFood)c).itemInfo.sale_prc))
                                    {
                                        MessageBoxEx.Show(this, "按单退货价格不能大于原销售价格！", "", false);
                                        return;
                                    }
                                }


                                // Only the first checked line is repriced, because of the break
                                // below. Other selected lines passed the first-pass checks but
                                // stay unchanged.
                                changePrice = frmItemEdit.Result;
                                BizPrice.ChangePrice((UserItemFood)c, changePrice);
                                ((UserItemFood)c).SpecType = "30";
                                // The log records the line's price after ChangePrice next to the
                                // item's original price.
                                BizLog.AddLog(new Model.pos_log()
                                {
                                    oper_type = Utils.ToStringEx((int)SiritParam.CHANGEPRICE),
                                    item_id = ((UserItemFood)c).itemInfo.item_id,
                                    sheet_no = sheetNo,
                                    oper_txt = "改价为：" + (((UserItemFood)c)).sale_prc.ToString() + " ，原价：" + ((UserItemFood)c).itemInfo.sale_prc.ToString()
                                });
                                break;
                            }
                        }
                    }
                    // Totals are recalculated only when the change went through. Every early
                    // return skips this, but the finally block still disposes the dialog.
                    StatisTotal();
                }
            }
            finally
            {
                if (frmItemEdit != null)
                    frmItemEdit.Dispose();
            }
        }

        /// <summary>
        /// 出现练习收银
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pnlSaleDetail_Paint(object sender, PaintEventArgs e)
        {
            // Draws the practice-mode label centred along the bottom edge of the sale panel. The
            // frame's top sits at height minus text height minus 2 and the text at height minus
            // text height, so the frame is drawn two pixels above the text.
            if (Model.SysPara.IsExercisePay)
            {
                string txt = "练习收银";
                Font f = new Font("宋体", 23);
                float w = e.Graphics.MeasureString(txt, f).Width;
                float h = e.Graphics.MeasureString(txt, f).Height;
                Pen p = new Pen(Color.FromArgb(50, 50, 50), 1);
                e.Graphics.DrawRectangle(p, new Rectangle(Utils.ToIntEx((pnlSaleDetail.Width - w) / 2), Utils.ToIntEx(pnlSaleDetail.Height - h - 2), Utils.ToIntEx(w), Utils.ToIntEx(h)));
                SolidBrush b = new SolidBrush(Color.FromArgb(50, 50, 50));
                e.Graphics.DrawString(txt, f, b, new PointF((float)((float)(pnlSaleDetail.Width - w) / 2), (float)((float)pnlSaleDetail.Height - h)));
                b.Dispose();
                p.Dispose();
                f.Dispose();
            }
        }
      
        #endregion

        #region 挂单 菜品信息
        private void btnSaveSale_Click(object sender, EventArgs e)
        {
            try
            {
                // The checks run in a fixed order: an open shift, not in return mode,
                // authorization, and the button being enabled. Only then does isSale() decide
                // between holding the current sale and fetching a held one.
                if (string.IsNullOrWhiteSpace(SysPara.DealNo))
                {
                    MessageBoxEx.Show(this, "还未当班，不能挂单！", "", false);
                    return; 
                }
                if (sellWay == SellWay.退货)
                {
                    MessageBoxEx.Show("退货时不能挂单！", "", false); 
                    return;
                }
                //权限验证
                bool isAutmemo = AuthOper.Authorized("AC");
                if (!isAutmemo)
                {
                    return;
                }

                if (!btnSaveSale.Enabled) return;

                if (isSale())
                {
                    //修改为流水单弹出方式
                    string takeNoType = BizSystem.GetValue("posInFetchInputNo", false);
                    // With "1" the operator is asked for a number, and an empty or cancelled
                    // number saves nothing. Any other setting value holds the sale with an empty
                    // number.
                    if (takeNoType == "1")
                    {
                        FrmFatchSheetNo frmItemBackup = new FrmFatchSheetNo();
                        if (frmItemBackup.ShowDialog() == DialogResult.OK)
                        {
                            if (!String.IsNullOrEmpty(frmItemBackup.sheet_no))
                            {
                                SaveFatchSheet(frmItemBackup.sheet_no);
                            }

                        }
                        frmItemBackup.Dispose();
                    }
                    else
                    {
                        SaveFatchSheet("");
                    }


                }
                else
                {
                    // The fetch form is placed by hand at the centre of the primary screen, which
                    // is why StartPosition is Manual. The using block disposes it after the modal
                    // call, and the fetched sale comes back through frm_SetFetchSale and not
                    // through the dialog result.
                    using (FrmFetchSale from = new FrmFetchSale())
                    {
                        from.SetFetchSale += new Action<List<bi_item>, string, Model.vip_infoResult, string, string, string>(frm_SetFetchSale);
                        Point p = new Point(); //定义一个坐标
                        Rectangle ScreenArea = System.Windows.Forms.Screen.PrimaryScreen.Bounds;
                        p.X = ScreenArea.Width / 2 - from.Width / 2;
                        p.Y = ScreenArea.Height / 2 - from.Height / 2;
                        from.Location = p;
                        from.TopMost = true;
                        from.StartPosition = FormStartPosition.Manual;
                        if (from.ShowDialog() == DialogResult.OK)
                        {

                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors here are written with WriteDebug, unlike the WriteLog calls used
                // elsewhere in this form.
                Log.WriteDebug(typeof(FrmMainFood), ex);
            }
        }

        #endregion
     }
}
