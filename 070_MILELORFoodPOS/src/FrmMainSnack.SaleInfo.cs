/*
 * Runs the sale screen of a snack-mode point-of-sale form. It applies taste and size changes to
 * the selected cart lines, tracks which member card is attached, holds and recalls pending sheets,
 * checks shift status before checkout, and resets the screen after a hold or payment. The
 * shopping-cart control uCtrlShoppingCart is the source of the sale lines. GetPosSale combines
 * those lines with the header from GetSaleMaster into the shared posSale field, which is then used
 * by member re-pricing, holding a sale and the checkout control. Member state lives in vipInfo,
 * zdvipInfo, vipType and SysParam.vip_no/vip_type, and each card handler sets one member object
 * while clearing the other. After cart edits the optional StaticDelegate._StaRefreshShoppingCart
 * callback receives the current lines and page.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

using MILELOR.Food.ControlEx;
using MILELOR.Food.Model;
using static MILELOR.Food.Model.Enums;
using MILELOR.Food.Model.ShopMall;
using MILELOR.Food.Model.Static;
using MILELOR.Food.POS.BLL;
using MILELOR.Food.POS.Device;
using MILELOR.Food.POS.FrmDelivery;
using MILELOR.Utility;
using MILELOR.SrvProxy;
using MILELOR.Food.POS.Pay;
using MILELOR.Food.POS.Base;
using MILELOR.Utility.Extensions;
namespace MILELOR.Food.POS
{
    public partial class FrmMainSnack : Form
    {
        /// <summary>
        /// Applies a chosen taste to the currently selected cart lines through a fresh
        /// FrmMainTasteEx. Only the first selected line is checked: if it is a primary dish that
        /// also carries a PrimaryId, a warning is shown and nothing is added.
        /// </summary>
        private void uCtrlSale_EventItemTasteResult(bi_tasteParam tasteInfo)
        {
            // org_range is overwritten with add_range on every call, including when the taste is
            // then rejected, because the caller's object is modified in place.
            tasteInfo.org_range = tasteInfo.add_range;
            uFoodLst = uCtrlShoppingCart.GetSelectedSale();
            frmItemTaste = new FrmMainTasteEx(uFoodLst, uCtrlShoppingCart);

            if (uFoodLst != null && uFoodLst.Count > 0 && uFoodLst[0].itemInfo.isPrimary && !string.IsNullOrWhiteSpace(uFoodLst[0].PrimaryId))
            {
                MessageBoxEx.Show("套餐或者一品多吃主菜,不允许添加口味做法！");
            }
            else
            {
                frmItemTaste.AddTaste(tasteInfo);

                // Totals are recomputed before the callback runs, so any external cart view
                // receives lines that already include the taste change.
                uCtrlShoppingCart.StatisTotal();
                if (StaticDelegate._StaRefreshShoppingCart != null)
                    StaticDelegate._StaRefreshShoppingCart(uCtrlShoppingCart.GetSaleLst, saleIndexPage);
            }
        }

        /// <summary>
        /// Removes tastes from the selected lines. Unlike the add path there is no primary-dish
        /// check. Totals are then recomputed and the external cart view is refreshed in the same
        /// order as when adding.
        /// </summary>
        private void uCtrlSale_EventItemTasteDel()
        {
            uFoodLst = uCtrlShoppingCart.GetSelectedSale();
            frmItemTaste = new FrmMainTasteEx(uFoodLst, uCtrlShoppingCart);
            frmItemTaste.DelTaste();

            uCtrlShoppingCart.StatisTotal();
            if (StaticDelegate._StaRefreshShoppingCart != null)
                StaticDelegate._StaRefreshShoppingCart(uCtrlShoppingCart.GetSaleLst, saleIndexPage);
        }

        /// <summary>
        /// Changes the size of the selected lines. The first selected line decides the outcome, and
        /// the checks run in order. Any PrimaryId blocks the change, as does a SpecType of "40".
        /// Only a line still flagged isNew is updated. A line that passes both checks but is not
        /// new is left unchanged, with no message.
        /// </summary>
        private void uCtrlSale_EventSizeInfoResult(bi_sizeParam sizeInfo)
        {
            uFoodLst = uCtrlShoppingCart.GetSelectedSale();
            frmMainSize = new FrmMainSize(uFoodLst);

            if (uFoodLst != null && uFoodLst.Count > 0 && !string.IsNullOrWhiteSpace(uFoodLst[0].PrimaryId))
            {
                MessageBoxEx.Show("套餐子菜或者一品多吃不允许修改规格！");
            }
            //积分换菜不允许修改规格
            else if (uFoodLst != null && uFoodLst.Count > 0 && uFoodLst[0].SpecType == "40")
            {
                MessageBoxEx.Show("积分换菜不允许修改规格！");
            }
            else if (uFoodLst != null && uFoodLst.Count > 0 && uFoodLst[0].isNew)
            {
                // The current member type, desk status and member object are passed along with the
                // chosen size. The cart is then refreshed with RefreshSaleLst(true), where the
                // taste handlers use StatisTotal.
                frmMainSize.UpdateSize(sizeInfo, vipType, deskInfo, vipInfo);

                uCtrlShoppingCart.RefreshSaleLst(true);
                if (StaticDelegate._StaRefreshShoppingCart != null)
                {
                    StaticDelegate._StaRefreshShoppingCart(uCtrlShoppingCart.GetSaleLst, saleIndexPage);
                }
            }
        }

        /// <summary>
        /// Callback from a detail form: it only stores the returned food list in itemInfos. The
        /// variant below also stores the chosen quantity in many_qty.
        /// </summary>
        void frmDetail_GetSaleLst(bool isContainDetail, List<UserItemFood> itemInfos)
        {
            this.itemInfos = itemInfos;
        }

        void frmMany_GetSaleLst(bool isContainDetail, List<UserItemFood> itemInfos, decimal qty)
        {
            this.itemInfos = itemInfos;
            many_qty = qty;
        }

        /// <summary>
        /// Fills the four member labels. The external member callback is notified first, with both
        /// arguments unchanged. If both arguments are non-null, the ZDVipInfo values are written
        /// last, so they are the ones shown.
        /// </summary>
        void ShowVipInfo(vip_infoParam param, ZDVipInfo vipInfo)
        {
            if (StaticDelegate._StaRefreshVip != null)
            {
                StaticDelegate._StaRefreshVip(param, vipInfo);
            }

            if (param != null)
            {
                lblVipNo.Text = "会员:" + param.vip_no;
                lblVipName.Text = "名称:" + param.vip_name;
                lblVipIntegral.Text = "积分:" + Utils.ToStringEx(param.vip_integral);
                // The balance shown for a regular member is spare_amt plus totalgive_amt. For
                // example, 80 and 20 display as a balance of 100.
                lblVipSpare.Text = "余额:" + Utils.ToStringEx(Convert.ToDecimal(param.spare_amt) + Convert.ToDecimal(param.totalgive_amt));
            }

            if (vipInfo != null)
            {
                lblVipNo.Text = "会员:" + vipInfo.card_id;
                lblVipName.Text = "名称:" + vipInfo.vip_name;
                lblVipIntegral.Text = "积分:" + Utils.ToStringAmtEx(vipInfo.vip_integral);
                lblVipSpare.Text = "余额:" + Utils.ToStringAmtEx(vipInfo.spare_cash);
            }
        }

        /// <summary>
        /// Detaches any member: it notifies the callback with nulls, then clears the member type,
        /// member number, both member objects and all four labels.
        /// </summary>
        void DisVipInfo()
        {            
            if (StaticDelegate._StaRefreshVip != null)
                StaticDelegate._StaRefreshVip(null, null);
            // The chained assignment runs right to left, so SysParam.vip_no, SysParam.vip_type and
            // vipType all end up as string.Empty.
            vipType = SysParam.vip_type = SysParam.vip_no = string.Empty;
            vipInfo = null;
            zdvipInfo = null;
            lblVipNo.Text = lblVipName.Text = lblVipIntegral.Text = lblVipSpare.Text = string.Empty;
        }

        /// <summary>
        /// Builds two strings from the chosen remarks: strReMark holds only the values, for
        /// display, and memo holds key,value pairs. For example, {"A":"less salt","B":"no ice"}
        /// gives the label "less salt;no ice" and the memo "A,less salt;B,no ice;". If remarks is
        /// null, the loop throws after the fields were already reset; the exception is logged and
        /// the label keeps its old text.
        /// </summary>
        void frmRemark_ResultRemark(Dictionary<string, string> remarks)
        {
            try
            {
                // The dictionary reference is kept so that frmRemark_SetRemarkEvent can hand the
                // same selection back.
                this.remarks = remarks;
                strReMark = string.Empty;
                memo = string.Empty;

                foreach (KeyValuePair<string, string> item in remarks)
                {
                    strReMark += (item.Value + ";");
                    memo += (item.Key + "," + item.Value + ";");
                }
                //显示销售时选择的备注
                lblRemart.Visible = true;
                lblRemarts.Text = strReMark.TrimEnd(';');
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMain), ex);
            }
        }

        Dictionary<string, string> frmRemark_SetRemarkEvent()
        {
            // Returns whatever dictionary frmRemark_ResultRemark stored last.
            return remarks;
        }

        /// <summary>
        /// 智鼎会员类型
        /// </summary>
        /// <param name="vipType"></param>
        /// <returns></returns>
        private string ZDVipTypeToCTX(string vipType)
        {
            // Returns "000" whatever card type is passed in, so every ZD card sets vipType and
            // SysParam.vip_type to "000".
            return "000";
        }
        /// <summary>
        /// 智鼎会员读卡返回事件
        /// </summary>
        /// <param name="param"></param>
        void frm_RetZDVipInfo(ZDVipInfo param)
        {
            // Handles a ZD card read. The member number gets a fixed text prefix, and the regular
            // member is dropped. A null card detaches all member state. If the cart has lines,
            // posSale is rebuilt; no re-pricing call is made, unlike the regular-card handler.
            if (param != null)
            {
                #region 赋值
                SysParam.vip_no = "智鼎:" + param.card_id;
                vipType = SysParam.vip_type = ZDVipTypeToCTX(param.card_type);
                vipInfo = null;
                zdvipInfo = param;
                this.ShowVipInfo(null, param);
                #endregion
            }
            else
            {
                this.DisVipInfo();
            }
            if (IsSale())
            {
                this.GetPosSale();
            }
        }
        /// <summary>
        /// 读卡返回事件
        /// </summary>
        /// <param name="param"></param>
        void frm_RetVipInfo(vip_infoParam param)
        {
            // Handles a regular card read. It stores the member and drops any ZD member, or
            // detaches everything on null. If the cart has lines, it rebuilds posSale and asks
            // frmItemOpt.btnVip_Click to re-price it for this member.
            if (param != null)
            {
                #region 赋值
                SysParam.vip_no = param.vip_no;
                vipType = SysParam.vip_type = param.viptype_no;
                vipInfo = param;
                zdvipInfo = null;
                ShowVipInfo(param, null);
                #endregion
            }
            else
            {
                this.DisVipInfo();
            }

            if (IsSale())
            {
                this.GetPosSale();
                BizResult bizResult = frmItemOpt.btnVip_Click(vipInfo, zdvipInfo, posSale);
                if (bizResult.bResult)
                {
                    // oResult is turned into a string and deserialized as JSON, so posSale becomes
                    // a new PosSaleParam built from the re-priced result.
                    posSale = JsonHelp.ToObject<PosSaleParam>(Utils.ToStringEx(bizResult.oResult));

                    // Each returned detail gets its item object back from the cart line with the
                    // same Sort. The only lines that qualify are set-meal mains, non-set lines
                    // without a PrimaryId, and multi-way mains. For example, detail sheet_sort 3
                    // takes the itemInfo of the first qualifying cart line with Sort 3. Details
                    // with no match keep their item as returned.
                    uFoodLst = uCtrlShoppingCart.GetAllSale();
                    for (int i = 0; i < posSale.details.Count; i++)
                    {
                        UserItemFood userItemFood = uFoodLst.Find(x => x.Sort == posSale.details[i].sheet_sort
                                            && ((x.itemInfo.itemcs_flag == "1" && x.itemInfo.isPrimary)
                                            || (x.itemInfo.itemcs_flag == "0" && string.IsNullOrWhiteSpace(x.PrimaryId))
                                            || (x.itemInfo.many_flag == "1" && x.itemInfo.isPrimary)));
                        if (userItemFood != null)
                        {
                            posSale.details[i].item = userItemFood.itemInfo;
                        }
                    }

                    // The cart is rebuilt from the re-priced sale before the external view is
                    // refreshed, so the view shows the member prices.
                    uCtrlShoppingCart.SnackLoadingSaleDetail(posSale);
                    if (StaticDelegate._StaRefreshShoppingCart != null)
                        StaticDelegate._StaRefreshShoppingCart(uCtrlShoppingCart.GetSaleLst, saleIndexPage);
                }
                else
                {
                    // If re-pricing fails, posSale is set to null and the member that was just
                    // attached is detached again.
                    posSale = null;
                    DisVipInfo();
                }
            }
        }

        /// <summary>
        /// 获取销售信息
        /// </summary>
        private void GetPosSale()
        {
            // Rebuilds posSale from scratch on every call. The header comes from GetSaleMaster.
            // Details come either from the single optional-mode line or from the cart, and the
            // cart path also fills the tastes list. The desk record is a new empty pos_saledesk,
            // and the desk status is the current deskInfo.
            posSale = new PosSaleParam();
            posSale.master = GetSaleMaster();
            // tastes starts as null and is filled only through the ref argument of GetSaleDetail,
            // so in optional mode posTastes stays null.
            List<pos_detailtaste> tastes = null;

            if (ISOptionalMode)
            {
                posSale.details = getListPos_detail();
            }
            else
            {
                posSale.details = uCtrlShoppingCart.GetSaleDetail(sheetNo, deskNo, vipInfo, zdvipInfo, ref tastes, false);
            }
            posSale.posTastes = tastes;
            posSale.isNew = true;
            posSale.saleDesk = new pos_saledesk();
            posSale.deskStatus = deskInfo;
            posSale.softid = SysParam.softId;
            posSale.sheetNo = sheetNo;
            posSale.BranchNo = SysParam.BranchNo;
            posSale.IsSave = true;
        }


        /// <summary>
        /// 快餐挂单
        /// </summary>
        private void FetchSale()
        {
            //检查是否已当班
            if (string.IsNullOrWhiteSpace(SysParam.DealNo))
            {
                // Works as a hold/recall toggle. It refuses when no shift number is set or a ZD
                // member is attached. If the cart has lines, it saves them as a held sheet;
                // otherwise it opens the recall dialog.
                MessageBoxEx.Show("还未当班，不能挂单！");
            }
            else if (zdvipInfo != null)
            {
                MessageBoxEx.Show("智鼎会员，不能挂单！");
            }
            //检查是否售出菜品
            else if (IsSale())
            {
                GetPosSale();
                SaveFetchSheet(posSale);
            }//检查是否已挂单菜品
            else
            {
                using (FrmFetchSale frm = new FrmFetchSale())
                {
                    // Loading a recalled sheet happens in frm_SetFetchSale1 when the dialog raises
                    // this event, not from the dialog result.
                    frm.SetFetchSale1 += new Action<PosSaleParam, string, vip_infoParam, ZDVipInfo, string, string, string, decimal, decimal, string>(frm_SetFetchSale1);

                    Point frmPoint = new Point();
                    Rectangle rect = Screen.PrimaryScreen.Bounds;
                    // Centres the dialog on the primary screen. For example, a 600x400 form on a
                    // 1920x1080 screen is placed at 660,340. StartPosition is Manual so that this
                    // Location is used.
                    frmPoint.X = rect.Width / 2 - frm.Width / 2;
                    frmPoint.Y = rect.Height / 2 - frm.Height / 2;
                    frm.Location = frmPoint;
                    frm.StartPosition = FormStartPosition.Manual;

                    if (frm.ShowDialog() == DialogResult.OK)
                    {
                    }
                }
            }
        }

        /// <summary>
        /// Saves a sale as a held sheet by changing its header in place and sending it through
        /// bizSale.QuickPay. On success the screen is reset and a hold entry is logged. On failure
        /// the cart is kept and the error text is shown, and exceptions are shown by message.
        /// </summary>
        private void SaveFetchSheet(PosSaleParam posSale)
        {
            try
            {
                // This initial false result is always replaced by the one QuickPay returns.
                BizResult bizResult = new BizResult()
                {
                   bResult = false
                };
                posSale.master.sheet_type = "31"; //31挂单
                // Held sheets are stored with an empty shift number.
                posSale.master.deal_no = string.Empty;
                bizResult = bizSale.QuickPay(posSale);
                if (bizResult.bResult)
                {
                    ResetSale();
                    // The parameter posSale still refers to the held sale after ResetSale replaces
                    // the field, so the log entry records the held sheet's number.
                    BizLog.AddOperLog(new pos_log()
                    {
                        oper_type = Utils.ToStringEx((int)PosLog.挂单),
                        sheet_no = posSale.master.sheet_no,
                        oper_txt = "挂单"
                    });
                }
                else
                {

                    MessageBoxEx.Show(bizResult.errMsg);
                }
            }
            catch (Exception ex)
            {
                MessageBoxEx.Show(ex.Message);
            }
        }

        /// <summary>
        /// 快餐取单
        /// </summary>
        void frm_SetFetchSale1(PosSaleParam posParam, string FetchSaleno, vip_infoParam vipObj, ZDVipInfo zdvipObj, string sale_man, string org_sheet, string tablet_no, decimal freeamt, decimal discount, string memo)
        {
            // Recall handler; every step runs inside Invoke on the form's UI thread. It restores
            // the tablet number, discount, free amount, original sheet number, memo and member. It
            // then loads the held lines, logs the recall and deletes the held sheet. An exception
            // thrown through Invoke is logged and a generic error is shown.
            try
            {
                this.Invoke(new System.Threading.ThreadStart(delegate
                {
                    this.tablet_no = tablet_no;
                    // The tablet label is updated only for a non-empty number; otherwise its
                    // earlier text stays.
                    if (!string.IsNullOrEmpty(tablet_no))
                    {
                        lbltablet_no.Text = "牌号：" + tablet_no;
                    }
                    this.DZDiscount = discount; // 智鼎折扣
                    this.FreeAmt = freeamt; // 免单金额
                    lblFreeAmt.Text = "免  单：" + FreeAmt.ToString();
                    BizSale bizSale = new BizSale();

                    //检查原销售单号
                    if (!string.IsNullOrWhiteSpace(org_sheet) && org_sheet.Length == 17)
                    {
                        sheetNo = org_sheet;
                        Utils.SetText(lblSheetNo, org_sheet);
                    }
                    if (!string.IsNullOrEmpty(memo))
                    {
                        //销售备注
                        lblRemart.Visible = true;
                        lblRemarts.Text = memo;
                    }
                    // A regular member takes precedence over a ZD member; with neither present,
                    // all member state is cleared.
                    if (vipObj != null)
                    {
                        ////vip消费
                        SysParam.vip_no = vipObj.vip_no;
                        vipType = SysParam.vip_type = vipObj.viptype_no;
                        this.vipInfo = vipObj;
                        this.zdvipInfo = null;
                        this.ShowVipInfo(vipObj, null);
                    }
                    else if (zdvipObj != null)
                    {
                        //vip消费
                        SysParam.vip_no = zdvipObj.card_id;
                        vipType = SysParam.vip_type = this.ZDVipTypeToCTX(zdvipObj.card_type);
                        this.vipInfo = null;
                        this.zdvipInfo = zdvipObj;
                        this.ShowVipInfo(null, zdvipObj);
                    }
                    else
                    {
                        this.DisVipInfo();
                    }
                    DateTime nowtime = DateTime.Now;
                    // Lines are loaded by the held sheet's number FetchSaleno, not by sheetNo.
                    uCtrlShoppingCart.LoadingSaleDetail(FetchSaleno, null, null, null, false);
                    //操作日志维护
                    BizLog.AddOperLog(new pos_log()
                    {
                        oper_type = Utils.ToStringEx((int)PosLog.取单),
                        sheet_no = FetchSaleno,
                        oper_txt = "取单"
                    });
                    //已取订单变为删除状态
                    this.bizSale.DelFetch(FetchSaleno);
                }));


            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMain), ex);
                MessageBoxEx.Show("取单错误！");
            }
        }

        #region 销售
        /// <summary>
        /// 是否已销售
        /// </summary>
        /// <returns></returns>
        public bool isSale()
        {
            // Reports a sale when the detail panel holds at least one UserItemFood control. This
            // reads the panel, whereas IsSale reads the cart's list.
            foreach (Control control in pnlSaleDetail.Controls)
            {
                if (control is UserItemFood)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// 检查是否已经销售
        /// </summary>
        /// <returns></returns>
        public bool IsSale()
        {
            // True when the cart holds at least one line. Callers use it to choose between hold
            // and recall, to decide whether to rebuild posSale and to allow checkout.
            if (uCtrlShoppingCart.GetSaleLst.Count == 0)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 检查是否可以销售 
        /// </summary>
        /// <returns></returns>
        private bool uCtrlSale_EventCheckSale()
        {
            // 是否存在有没有交班的班次
            if (String.IsNullOrWhiteSpace(SysParam.DealNo))
            {
                // Gates checkout, and returning false blocks it. With no local shift number, the
                // first open shift decides: another operator's shift blocks, the current
                // operator's shift is adopted, and no open shift opens the shift-start dialog.
                // With a shift number already set, another operator's first open shift still
                // blocks.
                List<pos_deal> dealList = bizDeal.GetDealNow().LstResult;
                if (dealList != null && dealList.Count > 0)
                {
                    // Both branches leave the loop, so only the first open shift is examined. With
                    // shifts [other operator, current operator], checkout is blocked by the first.
                    foreach (pos_deal deal in dealList)
                    {
                        if (deal.oper_id != SysParam.operId)
                        {
                            MessageBoxEx.Show(string.Format("操作员[{0}]还未交班，必须交班以后才允许结账", deal.oper_id));
                            return false;
                        }
                        else
                        {
                            SysParam.DealNo = deal.deal_no;
                            break;
                        }
                    }
                }
                else
                {
                    // The dialog's result is not read here; the shift-number check below decides
                    // whether checkout continues.
                    FrmDealNow frm = new FrmDealNow();
                    frm.ShowDialog();

                }
            }
            else
            {
                List<pos_deal> dealList = bizDeal.GetDealNow().LstResult;
                if (dealList != null && dealList.Count > 0)
                {
                    foreach (pos_deal deal in dealList)
                    {
                        if (deal.oper_id != SysParam.operId)
                        {
                            MessageBoxEx.Show(string.Format("操作员[{0}]还未交班，必须交班以后才允许结账", deal.oper_id));
                            return false;
                        }
                        break;
                    }
                }

            }
            // 检查是否当班
            if (String.IsNullOrWhiteSpace(SysParam.DealNo))
            {
                MessageBoxEx.Show(string.Format("操作员[{0}]还未当班，必须当班以后才允许结账", SysParam.operId));
                return false;
            }


            // When configuration requires a tablet number and none is set, the tablet window is
            // opened. The value is checked again afterwards because the window can close without
            // setting one.
            if (LocalConfig.IsEntertablet_no && string.IsNullOrWhiteSpace(tablet_no))
            {
                ShowMainFrom(ShowWindow.牌号, "PH");
                if (string.IsNullOrWhiteSpace(tablet_no))
                {
                    MessageBoxEx.Show("请先输入牌号");
                    return false;
                }
            }

            if (ISOptionalMode)
            {
                // Optional mode skips the cart check and pays the typed amount, passing zero for
                // free, special, gift and discount amounts and no payment list.
                uCtrlSale.SetQuickPay(frmOptional.Amt, sheetNo, 0, 0, getListPos_detail(), 0, 0, null);
            }
            else
            {
                // 检查是否已销售
                if (!IsSale())
                {
                    MessageBoxEx.Show("请先选择品项！");
                    return false;
                }
                // 设置结账信息给结账结件
                List<pos_detailtaste> tastes = new List<pos_detailtaste>();
                // Normal mode hands the cart details and every accumulated deduction to the
                // checkout control, including the free amount, special free amount, gift payment,
                // discount amount and payment list.
                List<pos_detail> details = uCtrlShoppingCart.GetSaleDetail(sheetNo, deskNo, vipInfo, zdvipInfo, ref tastes, false);
                uCtrlSale.SetQuickPay(dPayAmt, sheetNo, FreeAmt, spec_amtfree, details, GiftPay, mlAmt, m_ListPay);
            }
            return true;
        }

        /// <summary>
        /// 销售主信息
        /// </summary>
        /// <returns></returns>
        private pos_master GetSaleMaster()
        {
            // Builds the sheet header and stores it in the master field. Amounts start at zero.
            // The shift, operator, desk, sheet number and memo are taken from the current state,
            // and the memo comes from the remark label text.
            DateTime dtServerTime = DateTime.Now;

            master = new pos_master
            {
                appr_flag = "0",
                branch_jg = SysParam.BranchNo,
                cust_addr = string.Empty,
                cust_name = string.Empty,
                cust_tel = string.Empty,
                deal_no = SysParam.DealNo,
                dr_no = this.deskNo,
                jh_no = SysParam.Jh,
                ml_amt = 0,
                oper_id = SysParam.operId,
                order_amt = 0,
                order_no = string.Empty,
                org_amt = 0,
                pay_amt = 0,
                pay_status = "00",
                real_amt = 0,
                ret_flag = string.Empty,
                sale_type = "00",
                sect_no = deskInfo.sect_no,
                service_amt = 0,
                service_man = SysParam.operId,
                sheet_no = this.sheetNo,
                sheet_type = "11",
                softid = SysParam.softId,
                vip_no = string.Empty,
                zk_man = string.Empty,
                pos_memo = this.lblRemarts.Text,
                pos_frm = "PC",
                pos_ver = 1,
                ret_memo = string.Empty,
            };
            // Only a regular member sets vip_no; a ZD member leaves it empty.
            if (vipInfo != null)
            {
                master.vip_no = vipInfo.vip_no;
            }
            // posSale is dereferenced here, so it must not be null. In GetPosSale it has just been
            // replaced by a new PosSaleParam before this call.
            if (posSale.master != null)
            {
                master.sign_time = posSale.master.sign_time;
                master.discount = posSale.master.discount;
            }

            // order_type is "1" for takeaway pickup and "2" for delivery, and it is left unset for
            // other trades.
            if (SysParam.Trade == PosTrade.外卖自取)
            {
                master.order_type = "1";
            }
            else if (SysParam.Trade == PosTrade.外卖配送)
            {
                master.order_type = "2";
            }

            master.tablet_no = this.tablet_no;
            // discount is assigned DZDiscount, replacing any value copied from posSale.master
            // above.
            master.discount = this.DZDiscount; // 智鼎折扣
            master.free_amt = this.FreeAmt; // 免单金额


            return master;
        }

        /// <summary>
        /// 清空销售界面
        /// </summary>
        private void ResetSale()
        {
            // Prepares the screen for the next sale. It clears the cart, the labels and every
            // accumulated amount and member. It also clears voucher selections and the customer
            // display, and obtains a new sheet number and desk status.
            dPayAmt = 0;

            uCtrlShoppingCart.ClearShoppingCart();

            uCtrlSale.GetItems("");
            lblSheetNo.Text = string.Empty;
            lblRemarts.Text = string.Empty;
            lblPayAmt.Text = "0.00";
            lblQty.Text = "0";
            // The new sheet number must exist before deskInfo is built below, because
            // deskInfo.sheet_no copies it.
            this.GetSaleSheetNo();
            bi_sectinfoParam sectParam = bizDesk.GetSectModel();
            // The desk status is rebuilt from the section model for one person, and deskNo is used
            // both as the desk number and as the desk type.
            deskInfo = new bi_deskroom_statusParam
            {
                dr_no = deskNo,
                sect_no = Utils.ToStringEx(sectParam.sect_no),
                people_nums = 1,
                sheet_no = sheetNo,
                drtype_no = deskNo
            };

            lblSect.Text = sectParam.sect_name;
            this.FreeAmt = 0;
            lblFreeAmt.Text = "免  单：0";
            this.VipAmt = 0;
            lbxVipAmt.Text = "会  员：0";
            m_ListPay.Clear();

            SysParam.vip_no = string.Empty;
            SysParam.vip_type = string.Empty;
            lblVipNo.Text = lblVipName.Text = lblVipIntegral.Text = lblVipSpare.Text = string.Empty;
            posSale = new PosSaleParam();
            DZDiscount = 0; // 智鼎折扣
            tablet_no = lbltablet_no.Text = string.Empty;
            lblQTAmt.Text = string.Empty;
            this.DisVipInfo();
            GiftPay = 0;
            spec_amtfree = 0;
            lblQTAmt.Text = "券/促：0";
            mlAmt = 0;

            // The voucher and stamp selections are reset by passing empty dictionaries to each
            // callback and to GetdicGiftVoucherPay.
            StaticDelegate._GiftVoucherPay(new Dictionary<string, decimal>());
            StaticDelegate._NoNumGiftVoucherPay?.Invoke(new Dictionary<string, decimal>());
            StaticDelegate._ZDStampPay?.Invoke(new Dictionary<string, decimal>());
            GetdicGiftVoucherPay(new Dictionary<string, decimal>(), new Dictionary<string, decimal>(), new Dictionary<string, decimal>(), false);

            if (StaticDelegate._StaClearDisplay != null)
                StaticDelegate._StaClearDisplay();
            // A missing device setting is treated as an empty string. The customer display is
            // cleared unless the setting, after trimming, is blank or equal to "none" in any case.
            string SeledShowDevice = string.IsNullOrEmpty(MILELOR.Food.Model.PosConfig.PosInstance.MoneyBox.SeledShowDevice) ? "" : MILELOR.Food.Model.PosConfig.PosInstance.MoneyBox.SeledShowDevice;
            if (SeledShowDevice.Trim() != "" && SeledShowDevice.ToLower().Trim() != "none")
            {
                display_info disInfo = new display_info();
                disInfo.disCmd = DisCmd.清屏;
                disInfo.disText = new string[] { string.Empty };
                Display.SendDis(disInfo);
            }
        }

        /// <summary>
        /// 计算免费后的金额
        /// </summary>
        /// <param name="freeAmt"></param>
        public void freeOrder_ResultFreeAmt(decimal freeAmt)
        {
            // Stores the free amount that GetSaleMaster writes as free_amt and that checkout
            // passes on, and shows it on the label.
            FreeAmt = freeAmt;
            lblFreeAmt.Text = "免  单：" + FreeAmt.ToString();
        }

        /// <summary>
        /// Supplies the sale to the checkout control. If building fails, the error is logged and
        /// shown, and the posSale set so far is still returned; it may be a partly filled new
        /// object, because GetPosSale assigns it first.
        /// </summary>
        private PosSaleParam uCtrlSale_GetPosSaleParamEvent()
        {
            try
            {
                this.GetPosSale();
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMain), ex);
                MessageBoxEx.Show("获取销售信息失败：" + ex.Message);
            }

            return posSale;
        }
        private void uCtrlSale_EventQuickPayResult(string payInfo)
        {
            // After payment the screen is reset and the optional-amount form is cleared. In cloud
            // mode a "SnackVipPay:" message carrying sheetNo is then sent over the socket.
            ResetSale();
            if (frmOptional != null)
            {
                frmOptional.AllClear();
            }


            if (SysParam.IsCloudModel)
            {
                socket.Send("SnackVipPay:" + sheetNo);
            }
        }


        #endregion

        private string GetSheet_no()
        {
            // Returns the current value of the sheetNo field.
            return sheetNo;
        }

        private void btnCall_Click(object sender, EventArgs e)
        {
            // The announcement thread is started at most once, guarded by thjh being null. It is a
            // background thread, so it does not keep the process alive.
            if (thjh == null)
            {
                thjh = new Thread(new ThreadStart(SetUp.VoiceAnnouncements));
                thjh.IsBackground = true;
                thjh.Start();
            }
            FrmGrade frm = new FrmGrade();
            frm.StartPosition = FormStartPosition.CenterScreen;
            if (frm.ShowDialog() == DialogResult.OK)
            {
                // On OK, appends a pickup announcement naming the deskNo chosen in the dialog to
                // SetUp.list.
                MILELOR.Food.POS.Base.SetUp.list.Add("请，" + frm.deskNo + "，顾客，到取餐区取餐！");
            }
        }

        /* 自选菜品*/
        private List<pos_detail> getListPos_detail()
        {
            // Builds a one-line detail list for optional mode. The single line carries the amount
            // typed into frmOptional as its original price, original amount, real price and real
            // amount; for example, 25.5 sets all four to 25.5. It has quantity 1, sort 1, item_id
            // -5 and a fixed item name and class. A new list is created on each call.
            int i = 1;
            List<pos_detail> ll = new List<pos_detail>();
            ll.Add(new pos_detail() { 
                order_jh = SysParam.Jh,
                order_man = SysParam.operId,
                selforder_flag = 0,
                ret_qty = 0,
                give_qty = 0,
                orgsale_qty = 1,
                sub_qty = i,
                give_flag = 0,
                ml_amt = 0,
                real_amt = frmOptional.Amt,
                ret_memo = "",
                dis_memo = "",
                give_memo = "",
                sale_memo = "",
                post_flag = "",
                post_time = null,
                tmpitem_flag = "",
                tmpitem_name = "",
                input_bar = "00000E",
                item_id = -5,
                is_print = "",
                org_prc = frmOptional.Amt,
                org_amt = frmOptional.Amt,
                real_prc = frmOptional.Amt,
                sell_way = "A",
                sheet_no = sheetNo,
                sheet_sort = i,
                softid = SysParam.softId,
                spec_type = "",
                spec_sheet ="",
                is_itemcs = "0",
                item_size = "",
                cook_man = "",
                cookprn_flag = "0",
                cost_amt = 0,
                cost_prc = 0,
                isNew = true,
                item_name = "自选菜品",
                dr_no = this.deskNo,
                oper_date = DateTime.Now,
                sale_man = "",
                hasten_nums = 0,
                hasten_time = null,
                org_sort = 1,
                isEdit = false,
                isHCEdit = false,
                sale_status = "2",
                item_flag="04",
                unit_no = "",
                unit_pack = i,
                unit_type ="A",
                vip_integral = 0,
                branch_no = BizBranch.GetBranchNo("00", -5),
                cls_no = "00",
                cls_name ="预置类",
                add_amt =0,
                zk_flag ="0",
                discount =0
            });
            return ll;
        }

    }
}
