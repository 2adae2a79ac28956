/*
 * Handles the main food-sale form's top "more" menu, its action checks and its first load.
 * trlMore_Button_Click takes one ShowWindow action, checks the operator's rights through
 * AuthOper.Authorized, and opens the matching dialog. Most branches then call ShowFrom to go back
 * to the commodity view. CheckShowWind decides whether an action may go ahead, based on whether a
 * sale is in progress and which sale line is checked in pnlSaleDetail. On form load,
 * FrmMainCatering_Load calls LoadComponent, which fills the labels, starts background threads,
 * builds the menus and opens the devices named in the settings.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Device;
using System.Threading;
using System.IO;
using MILELOR.Utility;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Cloud.POS.ResourcesEx;
using MILELOR.Cloud.POS.Pay;
using MILELOR.Pay;
using MILELOR.Tools;


namespace MILELOR.Cloud.POS.JS
{
    public partial class FrmMainFood : Form
    {
        #region 顶部功能菜单行为

        /// <summary>
        /// Runs one menu action. The fields it changes (disType, sellWay, saleMan, tmpctrl,
        /// clsIndex, isNoPayRet, orgsheetNo) are shared with the rest of the form. A failed
        /// permission check usually ends the method with no view change. Branches that finish
        /// normally mostly call ShowFrom(ShowWindow.ShowCommodity) to return to the item grid.
        /// itemId plays no part in any branch.
        /// </summary>
        private void trlMore_Button_Click(ShowWindow action, int itemId = 0, string context = null)
        {
            bool bResult = false;
            // Any exception from any branch is caught below and written to the log. The operator
            // sees no message, and any ShowFrom call after the failing step does not run.
            try
            {
                // disType is set before the switch, so it is already in place when the default
                // branch passes context on to ShowFrom. Any other context leaves disType as it
                // was.
                if (context == "alldiscount")
                {
                    disType = "alldiscount";
                }
                switch (action)
                {
                    case ShowWindow.SystemSetting: //系统设置              
                        FrmSetupNew form = new FrmSetupNew();
                        // The permission code is taken from the settings form's Tag, lower-cased.
                        // A second FrmSetupNew is then created for display, so this instance only
                        // supplies the code.
                        bResult = AuthOper.Authorized(form.Tag.ToStringEx().ToLower());
                        if (!bResult)
                            return;
                        dialogFrom(new FrmSetupNew());
                        // Config.xml is read again after the settings dialog closes, so the print
                        // icon shows any change made in that dialog rather than the value held
                        // before it opened.
                        setupSet = Xml.LoadCoinfig<SetupSet>("Config.xml");
                        // These two fallbacks let the IsPrint read below work when the file is
                        // missing or has no print section.
                        if (setupSet == null) setupSet = new SetupSet();
                        if (setupSet.setupPrintSet == null) setupSet.setupPrintSet = new SetupPrintSet();
                        if (setupSet != null)
                        {
                            bool bResult1 = setupSet.setupPrintSet.IsPrint;

                            if (bResult1)
                                picIsPrint.BackgroundImage = MILELOR.Cloud.POS.ResourcesEx.Properties.Resources.print;
                            else
                                picIsPrint.BackgroundImage = MILELOR.Cloud.POS.ResourcesEx.Properties.Resources.noprint1;
                        }
                        ShowFrom(ShowWindow.ShowCommodity, null, null);
                        break;
                    case ShowWindow.AddItem:
                        bResult = AuthOper.Authorized("AH");
                        if (!bResult)
                            return;
                        FrmItemInfo frmItem = new FrmItemInfo();
                        // Items chosen in FrmItemInfo reach SechItem1 as a list of strings, a
                        // decimal and an int while the dialog is open.
                        frmItem.SelectItem1 += new Action<List<string>,decimal,int>(SechItem1);
                        dialogFrom(frmItem, true);
                        ShowFrom(ShowWindow.ShowCommodity, null, null);
                        break;
                    case ShowWindow.DealLater: //挂单
                        bResult = AuthOper.Authorized("A3");
                        if (bResult)
                        {
                            dialogFrom(new FrmDealNow());
                        }
                        break;
                    // Shift hand-over. In order: no open sale, then a shift number, then no held
                    // orders, then an optional cash count, then FrmDealOff1. A successful
                    // hand-over restarts the program.
                    case ShowWindow.DealOff:  //交班 1:弹出窗口
                        bResult = AuthOper.Authorized("A3");
                        if (bResult)
                        {   
                            //解决已经结算之前，进行会员管理，保存会员信息后，回到 结算窗口显示上次结算金额
                            if (isSale())
                            {
                                MessageBoxEx.Show("请结算完之后再交班", "", false);
                                return;
                            }

                            // When SysPara.DealNo is blank, FrmDealNow is shown instead of the
                            // hand-over steps.
                            if (string.IsNullOrWhiteSpace(SysPara.DealNo))
                                dialogFrom(new FrmDealNow());
                            else
                            {
                                string posInFetchNoExit = BizSystem.GetValue("posInFetchNoExit");
                                // Held orders block the hand-over when posInFetchNoExit is empty
                                // or "1". With "0", for example, GetFetchCount is not called at
                                // all.
                                if (string.IsNullOrEmpty(posInFetchNoExit) || posInFetchNoExit == "1")
                                {
                                    BizSale _bizSale = new BizSale();
                                    int fetchCount = _bizSale.GetFetchCount();
                                    if (fetchCount > 0)
                                    {
                                        MessageBoxEx.Show("有挂单不能交班", "", false);
                                        return;
                                    }
                                }
                                if (isSale())
                                {
                                    MessageBoxEx.Show(this, "有未结算的数据，不能交班", "", false);
                                    return;
                                }
                                // Only the value "1" turns on the cash count. Otherwise workAmt
                                // stays 0m and that zero is passed to FrmDealOff1.
                                string Is_inputoffamt = BizSystem.GetValue("IsPOSMangJiaoBan");//交班是否录入钱箱金额															
                                decimal workAmt = 0m;
                                if (Is_inputoffamt == "1")
                                {
                                    //弹窗清点备用金
                                    try
                                    {
                                        // The AB right only decides whether the cash box is
                                        // opened. FrmInputCash below is shown whether or not AB
                                        // was granted.
                                        bResult = AuthOper.Authorized("AB");
                                        if (bResult)
                                        {
                                            string msg = "";
                                            //调用类库打开钱箱
                                            if (!Cashbox.Open(ref msg))
                                            {
                                                BizLog.AddLog(new pos_log() { oper_type = ((int)EnumDesc.POS_LOG.OTHER).ToStringEx(), oper_txt = "打开钱箱失败，失败原因：" + msg });
                                                MessageBoxEx.Show(this, "打开钱箱失败，失败原因：" + msg, "", false);
                                            }
                                        }

                                        FrmInputCash FrmCash = new FrmInputCash();
                                        // Cancelling the count ends the whole hand-over. OK copies
                                        // the counted amount into workAmt.
                                        if (FrmCash.ShowDialog() == DialogResult.OK)
                                        {
                                            workAmt = FrmCash.workAmt;

                                        }
                                        else
                                        {
                                            return;
                                        }
                                    }
                                    catch (Exception exs)
                                    {
                                        Log.WriteLog(GetType(), exs);
                                    }
                                    //弹窗清点备用金end
                                }
                                using (FrmDealOff1 frm = new FrmDealOff1(workAmt))
                                {
                                    frm.TopMost = true;
                                    // isShowDialog is cleared before Application.Restart, which
                                    // closes this instance and starts the program again.
                                    if (frm.ShowDialog() == DialogResult.OK)
                                    {
                                        isShowDialog = false;
                                        Application.Restart();
                                    }
                                }
                            }
                        }
                        break;
                    case ShowWindow.Lock:
                        LockWin();
                        ShowFrom(ShowWindow.ShowCommodity, null, null);
                        break;
                    // With right AM, ResetSale drops the current sale. Without it, nothing
                    // changes, not even the view.
                    case ShowWindow.DealClear:
                        bResult = AuthOper.Authorized("AM");
                        if (bResult)
                        {
                            ResetSale();
                            ShowFrom(ShowWindow.ShowCommodity, null, null);
                        }
                        break;
                    case ShowWindow.SaleMan: //营业员选择
                        // FrmSaleMan is both the source of its own permission code (its Tag,
                        // lower-cased) and the dialog that is shown. The using block disposes it
                        // after use.
                        using (FrmSaleMan frm = new FrmSaleMan())
                        {
                            bResult = AuthOper.Authorized(frm.Tag.ToStringEx().ToLower());
                            if (!bResult)
                            {
                                return;
                            }
                            // The dialog is placed by btnMore's screen point, shifted 434 px right
                            // and up by half the dialog's height, so it sits centred on the
                            // button's top edge. Example: button at screen (100, 600), dialog 300
                            // px high gives (534, 450).
                            Point pt = this.PointToScreen(btnMore.Location);
                            pt.X = pt.X + 434;
                            pt.Y = pt.Y - frm.Height / 2;
                            frm.Location = pt;
                            frm.TopMost = true;
                            if (frm.ShowDialog() == DialogResult.OK)
                            {
                                string PosMustInputToItem = BizSystem.GetValue("PosMustInputToItem");//录入营业员后，自动该商品营业员
                                string PosMustInputItemNo = BizSystem.GetValue("PosMustInputItemNo");
                                // When either parameter is "1", the salesperson is stored on the
                                // current line control paenEx rather than on the whole sale. If no
                                // line is selected yet, the user is asked to select one.
                                if (PosMustInputToItem == "1" || PosMustInputItemNo == "1")
                                {
                                    //赋值给控件
                                    UserItemFood c_control = paenEx;
                                    if (c_control == null)
                                    {
                                        MessageBoxEx.Show(this, "选择菜品后再选择营业员!", "", false);
                                    }
                                    else
                                    {
                                    // The chained assignment first gives both SaleMan and
                                    // SaleManName the salesperson code. The next line then
                                    // replaces SaleManName with the display name and copies that
                                    // name to lblSaleMan.
                                    c_control.SaleManName = c_control.SaleMan = frm.saleMan;
                                    lblSaleMan.Text = c_control.SaleManName = frm.saleManName;
                                    }
                                }
                                else
                                {
                                    // In this mode the salesperson is kept in the form-wide
                                    // saleMan field, not on a sale line.
                                    saleMan = frm.saleMan;
                                    lblSaleMan.Text = frm.saleManName;
                                }
                            }
                        }
                        // Also runs when the salesperson dialog is cancelled.
                        ShowFrom(ShowWindow.ShowCommodity, null, null);
                        break;
                    case ShowWindow.QuerySale:
                        bResult = AuthOper.Authorized("A5");
                        if (!bResult)
                            return;
                        // The query form gets whether a sale is open and the current sellWay. When
                        // it returns with isreturn "1", the current sale is reset.
                        FrmSaleQuery fsq = new FrmSaleQuery(isSale(), sellWay);
                        dialogFrom(fsq, true);
                        if (fsq.isreturn == "1")
                            ResetSale();
                        ShowFrom(ShowWindow.ShowCommodity, null, null);
                        break;
                    case ShowWindow.DataShujuTongbu:
                        // In offline mode the main menu is shown rather than the commodity view.
                        if (!SysPara.Net)
                        {
                            MessageBoxEx.Show(this, "离线模式，无法同步数据", "", false);
                            ShowFrom(ShowWindow.ShowMainMenu, null, null);
                        }
                        else
                        {
                            dialogFrom(new FrmUpdata(false));
                            ShowFrom(ShowWindow.ShowCommodity, null, null);
                        }
                        break;
                    case ShowWindow.DataShujuXiazai: //数据下载
                        if (!SysPara.Net)
                        {
                            MessageBoxEx.Show(this, "离线模式，无法同步数据", "", false);
                            ShowFrom(ShowWindow.ShowMainMenu, null, null);
                        }
                        else
                        {
                            if (isSale())
                            {
                                MessageBoxEx.Show(this, "请结算完之后再下载数据！", "", false);
                                return;
                            }
                            // clsIndex goes back to 1 before the download. After the download the
                            // sale is reset and the top-level categories are bound again from
                            // parentNo "0", page 1, so the grid is built from the new data.
                            clsIndex = 1;
                            dialogFrom(new FrmDownData());
                            ShowFrom(ShowWindow.ShowCommodity, null, null);

                            ResetSale();
                            itemCls.BindItemCls(pnlItemBigCls, new bi_clsparam { parentNo = "0", pageIndex = 1 });
                            LoadItemCls();

                            MILELOR.Utility.BWSimpleCache.DataCache.DelCache("");
                        }
                        break;
                    case ShowWindow.ShopMall:
                        //商城管理
                        UtilityHandler.OpenWebMgr(SysPara.webSvrUrl);
                        break;
                    case ShowWindow.OpenMoneyBox:
                        bResult = AuthOper.Authorized("AB");
                        if (!bResult)
                            return;
                        string msg1 = string.Empty;
                        // Both outcomes return to the commodity view. A failure only adds the
                        // message with the reason.
                        if (!Cashbox.Open(ref msg1))
                        {
                            MessageBoxEx.Show(this, "打开钱箱失败，失败原因：" + msg1, "", false);
                            ShowFrom(ShowWindow.ShowCommodity, null, null);
                        }
                        else
                            ShowFrom(ShowWindow.ShowCommodity, null, null);
                        break;
                    case ShowWindow.Printf: //补打
                        bResult = AuthOper.Authorized("AD");
                        if (!bResult)
                            return;                      
                        RetrunGs();
                        break;
                    case ShowWindow.NoPay:
                        bResult = AuthOper.Authorized("AP");
                        if (!bResult)
                            return;
                        // Any checked UserItemFood line is enough. The loop does not stop at the
                        // first one, and it ignores controls of other types.
                        bool isSele = false;
                        foreach (Control item in pnlSaleDetail.Controls)
                        {
                            if (item is UserItemFood)
                            {
                                if (((UserItemFood)item).Checked)
                                {
                                    isSele = true;
                                }
                            }
                        }

                        if (!isSele)
                        {
                            MessageBoxEx.Show(this, "没有销售不能免单！", "", false);
                            return;
                        }
                        // Free-of-charge is opened only for a normal sale. In return mode the
                        // operator gets a message instead.
                        if (sellWay == SellWay.Sell) ShowFrom(action, null, null); else MessageBoxEx.Show("销售退货不允许免单", "", false);
                        break;
                    case ShowWindow.Give:
                        bResult = AuthOper.Authorized("AE");
                        if (!bResult)
                            return;
                        // GiveItem runs only when ShowFrom returns true for the Give view.
                        if (ShowFrom(action, null, null))
                            GiveItem();
                        break;
                    case ShowWindow.checkParticulars:
                        bResult = AuthOper.Authorized("AQ");
                        if (!bResult)
                            return;
                        FrmDealOffList frm1 = new FrmDealOffList();
                        dialogFrom(frm1);
                        ShowFrom(ShowWindow.ShowCommodity, null, null);
                        break;
                    // Rename. Every checked line is visited, and tmpctrl ends up holding the last
                    // checked line found.
                    case ShowWindow.Action:  //改名调用方法
                        bool isSelItem = false;
                        foreach (Control item in pnlSaleDetail.Controls)
                        {
                            if (item is UserItemFood)
                            {
                                if (((UserItemFood)item).Checked)
                                {
                                     isSelItem = true;
                                     tmpctrl = (UserItemFood)item;
                                     // A checked line that is not the primary line of a set meal
                                     // stops the rename. tmpctrl has already been set to that line
                                     // by then.
                                     if (!((UserItemFood)item).itemInfo.isPrimary)
                                      {
                                            MessageBoxEx.Show(this, "套菜明细不能菜品改名！", "", false); ShowFrom(ShowWindow.ShowCommodity, null, null);
                                            return;
                                      }
                                }
                            }
                        }

                        if (!isSelItem)
                        {
                            MessageBoxEx.Show("选择菜品后再进行菜品改名!", "", false);
                            ShowFrom(ShowWindow.ShowCommodity, null, null);
                            return;
                        }
                        // ShowFrom opens the rename view once a suitable line has been stored in
                        // tmpctrl.
                        ShowFrom(action, null, null);
                        break;
                    case ShowWindow.RetGoods://退货
                        if (isSale())
                        {
                            MessageBoxEx.Show(this, "您正在销售，请结算商品后再退货！", "", false);
                            return;
                        }

                        // Only "0" starts a separate return sheet. Any other value, including an
                        // empty one, takes the else branch, where items are returned onto the
                        // original sheet.
                        string retMoenyToSheet = BizSystem.GetValue("retMoenyToSheet");
                        if (retMoenyToSheet == "0")
                        {
                            bResult = AuthOper.Authorized("BA");
                            if (!bResult)
                                return;
                            // The form switches to return mode and the order label turns red
                            // before the return dialog opens, so goods added through AddRetItem
                            // land in a return sale.
                            sellWay = SellWay.Return;
                            //退货单
                            lblOrder.Text = "退货单:";
                            lblOrder.ForeColor = Color.FromArgb(255, 0, 0);

                            using (FrmReturnGoods frm = new FrmReturnGoods(retMoenyToSheet))
                            {
                                frm.TopMost = true;
                                // Only details and vip are passed to AddRetItem. The third event
                                // argument is dropped.
                                frm.AddRetItem += (details, vip, user) => AddRetItem(details, vip);
                                frm.ShowDialog();
                                // The no-pay flag and original sheet number are kept for the later
                                // settlement. When the return is not no-pay, the sale is reset
                                // right away.
                                isNoPayRet = frm.isNoPayRet;
                                orgsheetNo = frm.orgSheetNo;
                                if (!frm.isNoPayRet)
                                {
                                    ResetSale();
                                }
                            }
                        }
                        else //退货时，直接退货菜品到原单上
                        {
                            dialogFrom(new FrmReturnGoods(), true);
                            ResetSale();
                        }
                        break;
                    case ShowWindow.VipInfo://会员
                        // Member lookup is refused during an order (SellWay.Give) that already has
                        // a member attached.
                        if (sellWay == SellWay.Give && vipInfo != null)
                        {
                            MessageBoxEx.Show(this, "订货中您已刷了会员，不允许会员查询操作!", "", false);
                            return;
                        }
                        using (FrmVipQuery frm = new FrmVipQuery())
                        {
                            frm.TopMost = true;
                            // A member picked in the query form reaches frm_GetVipNo while the
                            // dialog is open.
                            frm.GetVipNo += new Action<vip_infoResult>(frm_GetVipNo);
                            frm.ShowDialog();
                        }
                        break;
                    case ShowWindow.AddGoods:
                        bResult = AuthOper.Authorized("BJ");
                        if (!bResult) return;
                        using (FrmNewGoods frm = new FrmNewGoods())
                        {
                            frm.ShowDialog();
                        }
                        break;
                    case ShowWindow.FrmStockQuery:
                        bResult = AuthOper.Authorized("AF");
                        if (!bResult) return;
                        dialogFrom(new FrmStockQuery(), true);
                        break;
                    //工具调用
                    case ShowWindow.FrmCheck:
                        //商品盘点
                        FrmCheckNew ffrmCheck = new FrmCheckNew(SysPara.softid, SysPara.operId,
                            SysPara.BranchNo, Utils.ToStringEx(SysPara.Trade), SysPara.Key);
                        ffrmCheck.ShowDialog();
                        break;
                    case ShowWindow.FrmPrintbarCode:
                        //条码打印
                        FrmPrintbarCode ffrmPrintbarCode = new FrmPrintbarCode(SysPara.softid, SysPara.operId,
                         SysPara.BranchNo, Utils.ToStringEx(SysPara.Trade), SysPara.Key);
                        ffrmPrintbarCode.ShowDialog();
                        break;
                    case ShowWindow.FrmPrintLab:
                        //标签打印
                        FrmPrintLabNew ffrmPrintLab = new FrmPrintLabNew(SysPara.softid, SysPara.operId,
                         SysPara.BranchNo, Utils.ToStringEx(SysPara.Trade), SysPara.Key);
                        ffrmPrintLab.ShowDialog();
                        break;
                    case ShowWindow.DownEB:
                       //下载称重商品
                        FrmEbDown frmFrmEbDown=new FrmEbDown();
                        frmFrmEbDown.ShowDialog();
                        break;
                    // These three actions end here and do not reach ShowFrom in the default
                    // branch.
                    case ShowWindow.ItemMessage:
                        break;
                    case ShowWindow.ItemTaste:
                        break;
                    case ShowWindow.ItemClsManage:
                        break;
                    default:
                        // Any action not listed above goes straight to ShowFrom, which receives
                        // context. That is the path the "alldiscount" context takes.
                        ShowFrom(action, null, context);
                        break;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMainFood), ex);
            }
        }

        #endregion

        #region 按钮状态改变处理

        /// <summary>
        /// Enables or disables all fourteen sale-screen buttons together, so one call locks or
        /// unlocks the whole toolbar.
        /// </summary>
        private void ShowButton(bool flag)
        {
            btnReset.Enabled = flag;
            btnDetailcs.Enabled = flag;
            btnAdd.Enabled = flag;
            btnSub.Enabled = flag;
            btnQty.Enabled = flag;
            btnDel.Enabled = flag;
            btnChangePri.Enabled = flag;
            btnTaste.Enabled = flag;
            btnChange.Enabled = flag;
            btnSaveSale.Enabled = flag;
            btnVipInfo.Enabled = flag;
            btnMore.Enabled = flag;
            btnUp.Enabled = flag;
            btnNext.Enabled = flag;
        }

        /// <summary>
        /// Returns a Result whose bResult is true unless a rule below rejects the action, in which
        /// case errMsg holds the operator message. Actions without a case pass unchecked.
        /// </summary>
        private Result CheckShowWind(ShowWindow actionName)
        {
            Result result = new Result();
            result.bResult = true;
            switch (actionName)
            {
                case ShowWindow.Discount:
                    if (!isSale())
                    {
                        result.bResult = false;
                        result.errMsg = "没有销售不能折扣！";
                        return result;
                    }
                    //增加套菜判断只允许折扣包头菜品的判断
                    foreach (Control p in pnlSaleDetail.Controls)
                    {
                        if (p is UserItemFood)
                        {
                            if (((UserItemFood)p).Checked)
                            {
                                // This check comes before the flag checks, so a zero-amount line
                                // is refused even if it is a set-meal primary line.
                                if (((UserItemFood)p).sale_amt == 0)
                                {
                                    result.bResult = false;
                                    result.errMsg = "赠送商品不允许折扣！";
                                    return result;
                                }
                                if (((UserItemFood)p).itemInfo.itemcs_flag == "0")
                                {
                                    result.bResult = true;
                                    return result;
                                }
                                if (((UserItemFood)p).itemInfo.itemcs_flag == "1")
                                {//套菜，判断是否为圈套标志
                                    if (((UserItemFood)p).itemInfo.isPrimary)
                                    {
                                        result.bResult = true;
                                        return result;
                                    }
                                    else
                                    {
                                        result.bResult = false;
                                        result.errMsg = "明细菜品不能折扣！";
                                        return result;
                                    }
                                }
                            }
                        }
                    }
                    break;
                case ShowWindow.AlLWholeDis:
                    if (!isSale())
                    {
                        result.bResult = false;
                        result.errMsg = "没有销售不能折扣！";
                        return result;
                    }
                    result.bResult = true;
                    break;
                case ShowWindow.Change:
                    // operateFlag is set before the sale check, so it reads "change" even when the
                    // check below rejects the action.
                    operateFlag = "change";
                    if (!isSale())
                    {
                        result.bResult = false;
                        result.errMsg = "必须销售之后才允许换菜。";
                        return result;
                    }
                    string a = string.Empty;
                    result.bResult = true;
                    // Unlike Discount and Give, every checked line is scanned. Any checked primary
                    // line of a set meal rejects the swap. Plain dishes and set-meal detail lines
                    // pass.
                    foreach (Control p in pnlSaleDetail.Controls)
                    {
                        if (p is UserItemFood)
                        {
                            if (((UserItemFood)p).Checked)
                            {
                                a = ((UserItemFood)p).itemInfo.itemcs_flag;
                                if (a == "1")//套菜，判断是否为圈套标志
                                {
                                    if (((UserItemFood)p).itemInfo.isPrimary)
                                    {
                                        result.bResult = false;
                                        result.errMsg = "主菜不允许换菜！";
                                        return result;
                                    }
                                }
                            }
                        }
                    }
                    break;
                case ShowWindow.Give:
                    if (!isSale())
                    {
                        result.bResult = false;
                        result.errMsg = "没有销售不能赠送！";
                        return result;
                    }
                    // Same rule as Discount, without the zero-amount check. A plain dish or
                    // set-meal primary line passes, and a set-meal detail line is refused.
                    foreach (Control p in pnlSaleDetail.Controls)
                    {
                        if (p is UserItemFood)
                        {
                            if (((UserItemFood)p).Checked)
                            {
                                if (((UserItemFood)p).itemInfo.itemcs_flag == "0")
                                {
                                    result.bResult = true;
                                    return result;
                                }
                                if (((UserItemFood)p).itemInfo.itemcs_flag == "1")
                                {//套菜，判断是否为圈套标志
                                    if (((UserItemFood)p).itemInfo.isPrimary)
                                    {
                                        result.bResult = true;
                                        return result;
                                    }
                                    else
                                    {
                                        result.bResult = false;
                                        result.errMsg = "明细菜品不能赠送！";
                                        return result;
                                    }
                                }

                            }
                        }
                    }
                    break;
                // Paying by another method only needs an open sale. No line check is made.
                case ShowWindow.Pay:
                    if (!isSale())
                    {
                        result.bResult = false;
                        result.errMsg = "没有销售不能选择其他支付方式!";
                        return result;
                    }
                    break;
                default:
                    result.bResult = true;
                    break;
            }
            return result;
        }
        #endregion

        #region 第一次加载事件，加载数据信息
        /// <summary>
        /// 加载数据信息
        /// </summary>
        private void LoadComponent()
        {
            // The steps run in order inside one try. An exception logs and skips every later step,
            // including device setup.
            try
            {
                lblBranchName.Text = SysPara.ShopName;
                lblSoftId.Text = Utils.ToStringEx(SysPara.softid);
                // The trade type is forced to Retail on every load, whatever value SysPara held
                // before.
                SysPara.Trade = PosTrade.Retail;
                // A blank operator id is shown as "0001". Only the label uses that substitute.
                label7.Text = "操作员：" + (string.IsNullOrWhiteSpace(MILELOR.Cloud.POS.Model.SysPara.operId) ? "0001" : MILELOR.Cloud.POS.Model.SysPara.operId);
                //班次修改=》记录签到时间  
                MILELOR.Cloud.POS.BLL.BizSysOper.AddLoginTime();

                lockTime = BizCommon.GetLockTime();

                lblVer.Text = BizUpdateApp.BizGetLocalVer();
                lblJhNo.Text = SysPara.Jh;
                string proc = BizSysParam.GetValue(Utils.ToStringEx((int)EnumDesc.SysParaEnum.StorageBin));

                // Both network checks run on background threads, which do not keep the process
                // alive once the main form closes.
                Thread t = new Thread(new ThreadStart(TestNet));
                t.IsBackground = true;
                t.Start();
                //增加会员服务器ping
                Thread tv = new Thread(new ThreadStart(TestVipNet));
                tv.IsBackground = true;
                tv.Start();

                // The label text is the BarcodeLength parameter's value followed by the branch
                // name in square brackets.
                lblSoftName.Text = BizSysParam.GetValue(Utils.ToStringEx((int)EnumDesc.SysParaEnum.BarcodeLength)) + " [" + BizBranchInfo.GetBranch_name(SysPara.BranchNo) + "]";
                //初始化显示屏
                InitializeData();
                LoadBtnMenu();
                LoadItemCls();
                ResetSale();
                bizPosUser = new BizPosUser();
                bizPosUser.UserLogin();

                // The print icon here follows SysPara.Instance rather than a fresh read of
                // Config.xml, which the settings branch above does.
                isprint = MILELOR.Cloud.POS.Model.SysPara.Instance.setupPrintSet.IsPrint;
                if (isprint)
                    picIsPrint.BackgroundImage = MILELOR.Cloud.POS.ResourcesEx.Properties.Resources.print;
                else
                    picIsPrint.BackgroundImage = MILELOR.Cloud.POS.ResourcesEx.Properties.Resources.noprint1;

                // The cmbc payment setup runs only for this one software id, on its own background
                // thread, so the form does not wait for it.
                if (MILELOR.Cloud.POS.Model.SysPara.softid == 108203)
                {
                    Thread CmbcThread = new Thread(new ThreadStart(BwCmbcInit));
                    CmbcThread.IsBackground = true;
                    CmbcThread.Start();
                }

                string cbSelScale = SysPara.Instance.SelScaleShow.scalgeName;
                // The scale port is opened only for the two named scale models. The customer
                // display port is opened only when VC110 is the chosen display device.
                if (cbSelScale == "PS1XD" || cbSelScale == "PS1X6")
                {
                    EBDingJianNew.CreateComm();
                }
                if (SysPara.Instance.setupMoneyBox.SeledShowDevice == "VC110")
                {
                    HSDisplay.OpenHSCom();
                }
                ShowDisplay.Show();
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMainFood), ex);
            }
        }

        /// <summary>
        /// 民生银行初始化
        /// </summary>
        private void BwCmbcInit()
        {
            // Runs on a background thread. The outcome is kept in FrmCommon.StaBwCmbcInit. When a
            // file is missing or an exception occurs, that field is left as it was and only the
            // log shows why.
            try
            {
                // If GetPayInfo returns null, the next line throws. The catch below logs that as a
                // start-up failure with the exception message.
                SetupPayInfo SetPayInfo = BizPay.GetPayInfo();

                string aMrchNo = SetPayInfo.aMrchNo;
                // The paths come from the program folder, so the file checks below do not depend
                // on the working directory the till was started from.
                string aCmbcCerFile = Application.StartupPath + "\\CMBCCert\\cmbcTest.cer";
                string aMrchCerFile = Application.StartupPath + "\\CMBCCert\\cust0001.cer";
                string aMrchSm2File = Application.StartupPath + "\\CMBCCert\\A00012017060000000691.sm2";
                string aMrchPassword = SetPayInfo.aMrchPassword;

                // The three files are checked in turn. The first missing one is logged and ends
                // the method before the payment library is called.
                if (!System.IO.File.Exists(aCmbcCerFile))
                {
                    Log.WriteLog(typeof(FrmMainFood), "民生银行，接口初始化失败！错误：不存在文件" + aCmbcCerFile);
                    return;
                }
                if (!System.IO.File.Exists(aMrchCerFile))
                {
                    Log.WriteLog(typeof(FrmMainFood), "民生银行，接口初始化失败！错误：不存在文件" + aMrchCerFile);
                    return;
                }
                if (!System.IO.File.Exists(aMrchSm2File))
                {
                    Log.WriteLog(typeof(FrmMainFood), "民生银行，接口初始化失败！错误：不存在文件" + aMrchSm2File);
                    return;
                }

                // The password is written as asterisks, so the debug log records the merchant
                // number and file paths but not the password.
                Log.WriteDebug(typeof(FrmMainFood), "aMrchNo:" + aMrchNo + "\r\naMrchPassword:******" + "\r\naCmbcCerFile:" + aCmbcCerFile + "\r\naMrchCerFile:" + aMrchCerFile + "\r\naMrchSm2File:" + aMrchSm2File);

                FrmCommon.StaBwCmbcInit = cmbc.BwCmbcInit(aMrchNo, aCmbcCerFile, aMrchCerFile, aMrchSm2File, aMrchPassword);

                if (FrmCommon.StaBwCmbcInit.bResult)
                {
                    Log.WriteLog(typeof(FrmMainFood), "民生银行，接口初始化成功！");
                }
                else
                {
                    // The failure line joins the library's status text and its message, each
                    // followed by "---".
                    Log.WriteLog(typeof(FrmMainFood), "民生银行，接口初始化失败！,错误：" + FrmCommon.StaBwCmbcInit.statusChinese() + @"---" + FrmCommon.StaBwCmbcInit.msg + "---");
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMainFood), "民生银行，接口初始化失败！错误：" + ex.Message);
            }
        }

        #region 界面控件初始化
        /// <summary>
        /// Load handler for the form. It adjusts the buttons first, then does all data and device
        /// setup through LoadComponent.
        /// </summary>
        private void FrmMainCatering_Load(object sender, EventArgs e)
        {
            // Turning this off lets controls be touched from threads other than the UI thread
            // without InvalidOperationException. The background threads started in LoadComponent
            // rely on this only if they touch controls.
            Control.CheckForIllegalCrossThreadCalls = false;
            // btnToken's position is saved before it is hidden. For any branch number other than
            // "0000", btnMore moves into that spot so no gap is left.
            Point pt = btnToken.Location;
            if (SysPara.BranchNo != "0000")
            {
                btnToken.Visible = false;
                this.btnMore.Location = pt;
            }
            LoadComponent();
        }
        #endregion

        #endregion
    }
}
