/*
 * Dispatches the main POS window's menu commands, most of which check an operator permission code
 * through AuthOper.Authorized and then open a child dialog. The static sellWay field records which
 * kind of sheet the screen is building. Several commands switch it to return, order, pick-up or
 * exchange mode, turn the sheet label red, and refuse to start while another sale or mode is under
 * way. The open shift number in SysPara.DealNo and the network flag SysPara.Net gate many
 * commands. The member methods at the end put a member's details on the labels and customer
 * display, and keep vipData in step with the chosen member.
 */
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Device;
using MILELOR.Cloud.POS.Device.card;
using MILELOR.Cloud.POS.Device.print;
using MILELOR.Cloud.POS.Pay;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Cloud.POS.ResourcesEx.Properties;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Model.Static;
using MILELOR.Colund.POS.BLL;
using MILELOR.Tools;
using MILELOR.Utility;
using MILELOR.Utility.BWSimpleCache;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.IO.Ports;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
namespace MILELOR.Cloud.POS
{
    // 菜单类型
    public enum ChildrenFrm { FrmSaleMan, FrmStock, FrmSale, FrmSetup, FrmVipQuery, FrmReturnGoods, DealNow, DealOff, FrmLock, FrmReturn, DownLoad, Updata, OpenMgr, CreditsExchange, BiItemInfo, OpenMoenyBox, IDCard, ShopOrder, AliRecharge, WeiXinRecharge, PanDian, Barcode, LabelCode, Weight, DealOffQuery, FrmVipStorIns, FrmVipStorOut, FrmOrderGoods, FrmPickUpGoods, FrmChangeGoods, FrmStockOut, FrmSupplyChain, FrmSupplyChainManage, FrmOrderFlow, IDPhoto, FrmRecetuer, FrmChangePrice, FrmShop, FrmSearchOrder, FrmModifyPrice, FrmModifyMaCode, FrmModifyPriceCode, FrmPushMessage, FrmModifyMaCode1, FrmItemWmsCheck, FrmNewPickUpGoods, FrmNewSaleQuery, SyncItem, FrmGdNoDealQuery, Self, FrmNewGoods, ResetSale }
    public partial class FrmMain : FrmBase
    {
        #region 字段列表
        /// <summary>
        /// Sheet mode shared by every FrmMain instance because it is static; it starts as Normal.
        /// The command cases below compare it before letting a new mode begin and assign it when
        /// one starts.
        /// </summary>
        public static SellWay sellWay = SellWay.Normal;
        #endregion
        /// <summary>
        /// Runs one menu command. Listening is switched off first and the current member is read
        /// once into currentVip, so later member changes inside a case do not affect that value. No
        /// code follows the switch, so break and return end the method the same way; in cases that
        /// use a using block, break also disposes the dialog.
        /// </summary>
        private void ShowMoreFrm(ChildrenFrm childrenfrm)
        {
           
            isListen = false;
            vip_infoResult currentVip = vipData.VipInfo;
            switch (childrenfrm)
            {
                case ChildrenFrm.FrmSaleMan: //选择营业员
                    {
                        string saleManName;
                        string saleManNo;
                        // Both salesman values are assigned only after the dialog returns OK; a
                        // refused permission or a cancel breaks out before the label or any log
                        // entry is touched.
                        using (FrmSaleMan objFrm = new FrmSaleMan())
                        {
                            bool isCanOpen = AuthOper.Authorized(objFrm.Tag.ToStringEx().ToLower(), "", "");
                            if (!isCanOpen)
                            {
                                break;
                            }
                            objFrm.TopMost = true;
                            if (objFrm.ShowDialog() != DialogResult.OK)
                            {
                                break;
                            }
                            saleManName = objFrm.saleManName;
                            saleManNo = objFrm.saleMan;
                        }
                        // The salesman label is updated before the mode check, so it shows the
                        // chosen name even when the method returns early because paenEx is null.
                        lblSaleMan.Text = saleManName;
                        string mustInputToItem = BizSystem.GetValue(SysIds.PosMustInputToItem, false);
                        string mustInputItemNo = BizSystem.GetValue(SysIds.PosMustInputItemNo, false);
                        // If either system setting is "1", the salesman is attached to the current
                        // item held in paenEx rather than to the whole sale. Otherwise the branch
                        // below stores it in the form-level saleMan field.
                        if (mustInputToItem == "1" || mustInputItemNo == "1")
                        {
                            if (paenEx == null)
                                return;
                            paenEx.SaleManName = saleManName;
                            paenEx.SaleMan = saleManNo;
                            string itemText = "商品货号：" + paenEx.itemInfo.item_subno;
                            // In the clothing trade the colour-and-size barcode identifies the
                            // item better than the sub number, but only when it is not blank.
                            if (SysPara.Trade == PosTrade.Cloth)
                            {
                                if (!String.IsNullOrWhiteSpace(paenEx.colorcmBar))
                                    itemText = "商品色码：" + paenEx.colorcmBar;
                            }
                            BizLog.AddLog(new pos_log
                            {
                                oper_type = ((int)LogType.SaleMan).ToStringEx(),
                                oper_txt = itemText + "，营业员编号：" + saleManNo + "，姓名：" + saleManName
                            });
                            DJVideo.SendVideoMsg(LogType.SaleMan, itemText + "，输入营业员,编号:" + saleManNo + "，姓名:" + saleManName,
                                              HorizontalAlign.Center);
                        }
                        else
                        {
                            // Whole-sale salesman: later sale lines read this field, and the log
                            // entry carries no item text.
                            saleMan = saleManNo;
                            BizLog.AddLog(new pos_log
                            {
                                oper_type = ((int)LogType.SaleMan).ToStringEx(),
                                oper_txt = "营业员编号：" + saleManNo + "，姓名：" + saleManName
                            });
                            DJVideo.SendVideoMsg(LogType.SaleMan, "输入营业员,编号:" + saleManNo + "，姓名:" + saleManName,
                                              HorizontalAlign.Center);
                        }
                        break;
                    }
                case ChildrenFrm.FrmStock:
                    if (SysPara.Trade == PosTrade.Cloth)
                        dialogFrom(new FrmClothStockQuery());
                    else
                        dialogFrom(new FrmStockQuery());
                    break;
                case ChildrenFrm.FrmSale:
                    dialogFrom(new FrmNewSaleQuery());
                    break;
                case ChildrenFrm.FrmSetup://系统设置
                    // The main window gives up TopMost so the settings dialog, which is made
                    // TopMost itself, can sit above it.
                    TopMost = false;
                    using (FrmSetup objFrm = new FrmSetup())
                    {
                        bool isCanOpen = AuthOper.Authorized(objFrm.Tag.ToStringEx().ToLower(), "", "");
                        if (!isCanOpen)
                        {
                            break;
                        }
                        objFrm.TopMost = true;
                        objFrm.ShowDialog();
                        // Settings are reloaded after the dialog closes so the print icon and the
                        // timers below reflect any change; the null check guards the icon update
                        // when setupSet is not populated.
                        SetupSet.Reload();

                        if (setupSet != null)
                        {
                            bool isPrint = setupSet.setupPrintSet.IsPrint;
                                if (isPrint)
                                picIsPrint.BackgroundImage = Resources.print;
                            else
                                picIsPrint.BackgroundImage = Resources.noprint1;
                        }

                        BizTimeLoadInstance.Instance.LoadSetup();
                        LoadAutoLoadTimer();
                    }
                    break;
                case ChildrenFrm.FrmVipQuery:
                    // While an order sheet already has a member attached, member lookup is refused
                    // so the order's member cannot be swapped.
                    if (sellWay == SellWay.Order && currentVip != null)
                    {
                        MessageBoxEx.Show(this, "订货中您已刷了会员，不允许会员查询操作!", "");
                        break;
                    }
                    using (FrmVipQuery objFrm = new FrmVipQuery())
                    {
                        objFrm.TopMost = true;
                        // The query dialog reports the selected member number back through this
                        // event while it is open.
                        objFrm.GetVipNo += frm_GetVipNo;
                        objFrm.ShowDialog();
                        break;
                    }
                case ChildrenFrm.ResetSale:
                    {
                        // Resetting the current sale needs permission AM; a refusal is silent.
                        bool isCanOpen = AuthOper.Authorized("AM");
                        if (isCanOpen)
                        {
                            ResetSale();
                        }
                    }
                    break;
                case ChildrenFrm.FrmReturnGoods:
                    // Returns are refused while a normal sale has lines or a pick-up is in
                    // progress, so a return sheet never mixes with another sheet.
                    if (isSale())
                    {
                        MessageBoxEx.Show(this, "您正在销售，请结算商品后再退货！", "");
                        return;
                    }

                    if (sellWay == SellWay.Take)
                    {
                        MessageBoxEx.Show(this, "您正在取货，请结算商品后再退货！", "");
                        return;
                    }
                    // The return setting is also copied to SysPara so other code can read it. The
                    // values "0" and "1" use the permission-checked return flow, and any other
                    // value opens the plain return form and resets the sale afterwards.
                    string retsys_val = BizSystem.GetValue(SysIds.retMoenyToSheet, false);
                    SysPara.retsys_val = retsys_val;
                    if (retsys_val == "0" || retsys_val =="1")
                    {
                        bool isCanOpen = AuthOper.Authorized("BA");//退货

                        if (!isCanOpen)
                        {
                            break;
                        }
                        // The mode and red "return sheet" label are set before the dialog opens,
                        // so items that AddRetItem adds during the dialog land on a return sheet.
                        sellWay = SellWay.ReturnGoods;
                        lblMianSheetno.Text = "退货单:";
                        lblMianSheetno.ForeColor = Color.FromArgb(255, 0, 0);
                        using (FrmReturnGoods objFrm = new FrmReturnGoods(retsys_val))
                        {
                            objFrm.TopMost = true;
                            objFrm.AddRetItem += AddRetItem;
                            objFrm.ShowDialog();
                            isNoPayRet = objFrm.isNoPayRet;
                            orgsheetNo = objFrm.orgSheetNo;
                            // When the dialog's isNoPayRet flag is set, the return stays on screen
                            // for payment using orgsheetNo. Otherwise the sale is reset at once.
                            if (!objFrm.isNoPayRet)
                            {
                                ResetSale();
                            }
                        }
                    }
                    else
                    {
                        dialogFrom(new FrmReturnGoods()); ResetSale();
                    }
                    break;
                case ChildrenFrm.DealNow:
                    {
                        bool isCanOpen = AuthOper.Authorized("A3");
                        if (isCanOpen)
                        {
                            // Shift start uses permission A3; the second argument to dialogFrom is
                            // false here, unlike most other calls.
                            dialogFrom(new FrmDealNow(), false);
                        }
                        
                        break;
                    }
                case ChildrenFrm.DealOff:
                    {
                        // Ending a shift uses the same A3 permission as starting one. If no shift
                        // number exists yet, the shift-start form opens instead.
                        bool isCanOpen = AuthOper.Authorized("A3"); //交班
                        if (isCanOpen)
                        {
                            if (isSale())
                            {
                                MessageBoxEx.Show("请结算完之后再交班", "");
                                break;
                            }

                            if (String.IsNullOrWhiteSpace(SysPara.DealNo))
                                dialogFrom(new FrmDealNow(), false);
                            else
                            {
                                // The hung-up sheet check is queried once and reused by both
                                // settings below. For example, HasGdNoDeal "1" with a hung sheet
                                // refuses the shift end, and posInFetchNoExit blank or "1" with a
                                // hung sheet refuses it too.
                                bool isHas = bizSale.HasHangUpSheet();
                                string hasGdNoDeal = BizSystem.GetValue(SysIds.HasGdNoDeal, false);
                                if (hasGdNoDeal == "1")
                                {
                                    if (isHas)
                                    {
                                        MessageBoxEx.Show("有挂单不能交班", "");
                                        break;
                                    }
                                }

                                string posInFetchNoExit = BizSystem.GetValue(SysIds.posInFetchNoExit, false);
                                if (String.IsNullOrEmpty(posInFetchNoExit) || posInFetchNoExit == "1")
                                {
                                    if (isHas)
                                    {
                                        MessageBoxEx.Show("有挂单不能退出系统", "");
                                        break;
                                    }
                                }
                                if (isSale())
                                {
                                    MessageBoxEx.Show(this, "有未结算的数据，不能交班", "");
                                    break;
                                }

                                // When upload is enabled in the setup, pending data is uploaded
                                // before the shift-end dialog opens.
                                if (setupSet.setupOpSet.IsUploadData)
                                    dialogFrom(new FrmUpdata(true));

                                using (FrmDealOff1 objFrm = new FrmDealOff1())
                                {
                                    objFrm.TopMost = true;
                                    if (objFrm.ShowDialog() == DialogResult.OK)
                                    {
                                        // After a confirmed shift end the whole application
                                        // restarts; isShowDialog is cleared first.
                                        isShowDialog = false;
                                        Application.Restart();
                                    }
                                }
                            }
                        }
                    }
                    break;
                case ChildrenFrm.FrmLock:
                    LockWin();
                    break;
                case ChildrenFrm.FrmReturn:
                    {
                        bool isCanOpen = AuthOper.Authorized("AD"); //退出
                        if (isCanOpen)
                        {
                            RetrunGs();
                        }
                        break;
                    }
                case ChildrenFrm.DownLoad:
                    // Offline mode cannot download, and a sale in progress must be settled first.
                    // Both refusals end the method without changing any state.
                    if (!SysPara.Net)
                    {
                        MessageBoxEx.Show(this, "离线模式，无法同步数据", "");
                        return;
                    }
                    if (isSale())
                    {
                        MessageBoxEx.Show(this, "请结算完之后再下载数据！", "");
                        break;
                    }
                    else
                    {
                        // After the download, the cache is cleared with an empty key, operators
                        // and payment settings are reloaded, and the sale is reset. Then the
                        // category panel is rebuilt from the root (parentNo "0", page 1), so the
                        // screen shows the new data.
                        clsIndex = 1;
                        dialogFrom(new FrmDownData(), true);
                        BWSimpleCache.DataCache.DelCache("");
                        BizSysOper.LoadOperList();//更新操作员
                        SysPara.VPayInfo = BizPay.GetPayInfo(true);
                        ResetSale();

                        itemCls.BindItemCls(this.penItemCls, new bi_clsparam()
                        {
                            parentNo = "0",
                            pageIndex = 1
                        });
                        // Only the first checked category button has its sub-categories loaded,
                        // and the loop stops there. If no button is checked, no sub-category page
                        // is loaded.
                        foreach (BtnState item in penItemCls.Controls.OfType<BtnState>())
                        {
                            if (item.Checked)
                            {
                                GetItemSubClsInfo(new bi_clsparam()
                                {
                                    parentNo = item.Tag.ToStringEx(),
                                    pageIndex = 1
                                });
                                break;
                            }
                        }
                        LoadItemCls();
                        break;
                    }
                case ChildrenFrm.Updata:
                    dialogFrom(new FrmUpdata(false), true);
                    break;
                case ChildrenFrm.OpenMgr://门店管理
                    // The window-switch click handler runs with null arguments before the store
                    // management web page opens at SysPara.webSvrUrl.
                    picChangeWin_Click(null, null);
                    UtilityHandler.OpenWebMgr(SysPara.webSvrUrl);
                    break;
                case ChildrenFrm.CreditsExchange://门店兑换
                    // Points exchange needs an open shift, shown by a non-blank DealNo.
                    if (string.IsNullOrWhiteSpace(SysPara.DealNo))
                    {
                        MessageBoxEx.Show(this, "还未当班，不能积分兑换！", "");
                    }
                    else
                        dialogFrom(new FrmSoreExchange());
                    break;
                case ChildrenFrm.BiItemInfo://商品资料
                    using (FrmItemInfo objFrm = new FrmItemInfo())
                    {
                        bool isCanOpen = AuthOper.Authorized("AH");
                        if (!isCanOpen)
                        {
                            break;
                        }

                        objFrm.TopMost = true;
                        // Choosing an item in the item-info dialog calls SechItem through this
                        // event while the dialog is open.
                        objFrm.SelectItem += SechItem;
                        objFrm.ShowDialog();
                        break;
                    }

                case ChildrenFrm.OpenMoenyBox:
                    {
                        bool isCanOpen = AuthOper.Authorized("AB");
                        if (!isCanOpen)
                        {
                            break;
                        }

                        string errorMsg = String.Empty;
                        // Opening the cash drawer needs permission AB. Success and failure are
                        // both written to the POS log and to the video overlay, and a failure also
                        // shows the reason returned in errorMsg.
                        if (!Cashbox.Open(ref errorMsg))
                        {
                            MessageBoxEx.Show(this, "打开钱箱失败，失败原因：" + errorMsg, "");
                            BizLog.AddLog(new pos_log
                            {
                                oper_type = ((int)LogType.OpenCashBox).ToStringEx(),
                                oper_txt = "打开钱箱失败，失败原因：" + errorMsg
                            });
                            DJVideo.SendVideoMsg(LogType.OpenCashBox, "打开钱箱失败,失败原因:" + errorMsg,
                                              HorizontalAlign.Center);
                        }
                        else
                        {
                            BizLog.AddLog(new pos_log
                            {
                                oper_type = ((int)LogType.OpenCashBox).ToStringEx(),
                                oper_txt = "打开钱箱成功"
                            });
                            DJVideo.SendVideoMsg(LogType.OpenCashBox, "打开钱箱成功",
                                              HorizontalAlign.Center);
                        }
                        break;
                    }
                case ChildrenFrm.ShopOrder:
                    if (String.IsNullOrWhiteSpace(SysPara.DealNo))
                    {
                        MessageBoxEx.Show(this, "还未当班，不能进行商城订单操作！", "");
                        return;
                    }
                    // The order-detail dialog is kept in the orderDetail field only while it is
                    // shown, then cleared. A new sale sheet number is fetched afterwards.
                    orderDetail = new FrmOrderDetail();
                    dialogFrom(orderDetail, true);
                    orderDetail = null;
                    GetSaleSheetNo();
                    break;
                case ChildrenFrm.AliRecharge:
                    dialogFrom(new FrmCaiYangAli(), true);
                    break;
                case ChildrenFrm.WeiXinRecharge:
                    dialogFrom(new FrmCaiYangWeiXin(), true);
                    break;
                case ChildrenFrm.PanDian:
                    // The stocktake, barcode and label forms receive the session values directly:
                    // soft id, operator, branch, trade as a string, and key.
                    using (FrmCheck frmCheck = new FrmCheck(SysPara.softid, SysPara.operId, SysPara.BranchNo, SysPara.Trade.ToStringEx(), SysPara.Key))
                    frmCheck.ShowDialog();
                    break;
                case ChildrenFrm.Barcode:
                    using (FrmPrintbarCode frmPrintbarCode = new FrmPrintbarCode(SysPara.softid, SysPara.operId, SysPara.BranchNo, SysPara.Trade.ToStringEx(), SysPara.Key))
                    frmPrintbarCode.ShowDialog();
                    break;
                case ChildrenFrm.LabelCode:
                    using (FrmPrintLab frmPrintLab = new FrmPrintLab(SysPara.softid, SysPara.operId, SysPara.BranchNo, SysPara.Trade.ToStringEx(), SysPara.Key))
                    frmPrintLab.ShowDialog();
                    break;
                case ChildrenFrm.Weight:
                    using (FrmEbDown ebDown = new FrmEbDown())
                    ebDown.ShowDialog();
                    break;
                case ChildrenFrm.DealOffQuery://查看交班
                    using (FrmDealOffList objFrm = new FrmDealOffList())
                    {
                        // Viewing past shift records needs permission AQ.
                        bool isCanOpen = AuthOper.Authorized("AQ");
                        if (!isCanOpen)
                        {
                            break;
                        }
                        objFrm.ShowDialog();
                        break;
                    }

                case ChildrenFrm.FrmVipStorIns:
                    {
                        bool isCanOpen = AuthOper.Authorized("AZ");
                        if (!isCanOpen)
                        {
                            break;
                        }

                        // With permission AZ, a member-bound deposit form is used when
                        // EnableNotForSaleGoods() is true and a member is present. Otherwise the
                        // general deposit form opens.
                        if (EnableNotForSaleGoods() && currentVip != null)
                        {
                            using (FrmVipGoodsIn objFrm = new FrmVipGoodsIn(currentVip))
                            {
                                objFrm.ShowDialog(this);
                            }
                            break;
                        }

                        using (FrmVipStorInsNew objFrm = new FrmVipStorInsNew())
                        {
                            objFrm.ShowDialog();
                        }
                        break;
                    }
                case ChildrenFrm.FrmVipStorOut:
                    {
                        bool isCanOpen = AuthOper.Authorized("AX");
                        if (!isCanOpen)
                        {
                            break;
                        }

                        if (EnableNotForSaleGoods() && currentVip != null)
                        {
                            using (FrmVipStoreOut objFrm = new FrmVipStoreOut(currentVip))
                            {
                                objFrm.ShowDialog();
                            }
                            break;
                        }

                        // The general withdrawal form also needs an open shift and no pick-up,
                        // exchange or normal sale in progress. The sale is reset after it closes.
                        if (String.IsNullOrWhiteSpace(SysPara.DealNo))
                        {
                            MessageBoxEx.Show(this, "还未当班，不能换购！", "");
                        }
                        else if (sellWay == SellWay.Take)
                        {
                            MessageBoxEx.Show(this, "您正在提货，请结算商品后再取货！", "");
                        }
                        else if (sellWay == SellWay.Change)
                        {
                            MessageBoxEx.Show(this, "您正在换购，请结算商品后再取货！", "");
                        }
                        else if (isSale() && sellWay == SellWay.Normal)
                        {
                            MessageBoxEx.Show(this, "您正在销售，请结算商品后再取货！", "");
                        }
                        else
                            using (FrmVipStoreOut objFrm = new FrmVipStoreOut())
                            {
                                objFrm.ShowDialog();
                                ResetSale();
                            }
                        break;
                    }
                case ChildrenFrm.FrmOrderGoods:
                    // The NFC clear flag is set before any check, so it stays set even when the
                    // command is then refused.
                    isClearNfc = true;
                    if(SysPara.IsExercisePay)
                    {
                        MessageBoxEx.Show(this, "练习模式，不允许操作！", "");
                        return;
                    }
                    {
                        bool isCanOpen = AuthOper.Authorized("BC");
                        if (!isCanOpen)
                        {
                            break;
                        }

                        if (sellWay == SellWay.Take)
                        {
                            MessageBoxEx.Show(this, "您正在取货，请结算商品后再订货！", "");
                            return;
                        }

                        if (isSale())
                        {
                            MessageBoxEx.Show(this, "您正在销售，请结算商品后再订货！", "");
                            return;
                        }

                        if (!SysPara.Net)
                        {
                            MessageBoxEx.Show(this, "断网模式下不能订货,请知悉！", "");
                            return;
                        }

                        // Order mode is entered only once. Choosing the command again while
                        // already ordering keeps the existing order sheet number and does not call
                        // GetYDSheetNo again.
                        if (sellWay != SellWay.Order)
                        {
                            sellWay = SellWay.Order;
                            GetYDSheetNo();
                            lblMianSheetno.Text = "订货单:";
                            lblMianSheetno.ForeColor = Color.FromArgb(255, 0, 0);
                        }
                        break;
                    }
                case ChildrenFrm.FrmPickUpGoods:
                    {
                        bool isCanOpen = AuthOper.Authorized("BD");
                        if (!isCanOpen)
                        {
                            break;
                        }


                        if (String.IsNullOrWhiteSpace(SysPara.DealNo))
                        {
                            MessageBoxEx.Show(this, "还未当班，不能提货！", "");
                            return;
                        }
                        if (isSale())
                        {
                            MessageBoxEx.Show(this, "您正在销售，请结算商品后再提货！", "");
                            return;
                        }

                        if (!SysPara.Net)
                        {
                            MessageBoxEx.Show(this, "断网模式下不能提货,请知悉！", "");
                            return;
                        }

                        // Pick-up mode and its red label are set before the dialog opens, so items
                        // added through AddOrderItem belong to a pick-up sheet. The dialog also
                        // receives the current sheet number.
                        if (sellWay != SellWay.Take)
                        {
                            sellWay = SellWay.Take;
                            lblMianSheetno.Text = "提货单:";
                            lblMianSheetno.ForeColor = Color.FromArgb(255, 0, 0);
                        }

                        using (FrmPickUpGoods objFrm = new FrmPickUpGoods(sheetNo))
                        {
                            objFrm.TopMost = true;
                            objFrm.AddOrderItem += AddOrderItem;
                            // A confirmed pick-up is kept only when isPickUpOrder is also set. An
                            // edit turns the screen into order mode on the original order number,
                            // and a plain pick-up keeps that number as the source sheet. Either
                            // way the dialog's payments are carried over, and any other outcome
                            // resets the sale.
                            if (objFrm.ShowDialog() == DialogResult.OK && isPickUpOrder)
                            {
                                if (objFrm.isEdit)
                                {
                                    ydSheetNo = objFrm.orgSheetNo;
                                    sellWay = SellWay.Order;
                                    lblMianSheetno.Text = "订货单:";
                                    lblSheetNo.SetText(ydSheetNo);
                                }
                                else
                                {
                                    orgsheetNo = objFrm.orgSheetNo;
                                }
                                payList = objFrm.payList;
                            }
                            else
                            {
                                ResetSale();
                            }
                            break;
                        }
                    }
                case ChildrenFrm.FrmChangeGoods:
                    {
                        bool isCanOpen = AuthOper.Authorized("BE");
                        if (!isCanOpen)
                        {
                            break;
                        }

                        if (String.IsNullOrWhiteSpace(SysPara.DealNo))
                        {
                            MessageBoxEx.Show(this, "还未当班，不能换购！", "");
                            return;
                        }
                        if (sellWay == SellWay.Take)
                        {
                            MessageBoxEx.Show(this, "您正在取货，请结算商品后再换购！", "");
                            return;
                        }

                        if (sellWay == SellWay.Change)
                        {
                            MessageBoxEx.Show(this, "您正在换购，请结算商品后再换购！", "");
                            return;
                        }

                        // A normal sale with lines blocks exchange, but an order or return sheet
                        // already in progress does not.
                        if (isSale() && sellWay == SellWay.Normal)
                        {
                            MessageBoxEx.Show(this, "您正在销售，请结算商品后再换购！", "");
                            return;
                        }
                        using (FrmChangeGoods objFrm = new FrmChangeGoods(sheetNo, saleMan))
                        {
                            if (objFrm.ShowDialog() == DialogResult.OK)
                            {
                                if (sellWay != SellWay.Change)
                                {
                                    sellWay = SellWay.Change;
                                    lblMianSheetno.Text = "换购单:";
                                    lblMianSheetno.ForeColor = Color.FromArgb(255, 0, 0);
                                }

                                // If the original order had a member, that member is looked up by
                                // exact number. The result is a serialised list, and its first
                                // entry becomes the current member; a failed or empty lookup
                                // leaves the member unchanged.
                                if (!String.IsNullOrWhiteSpace(objFrm.OrgOrderVipNo))
                                {
                                    vip_infoResult vipInfo = null;
                                    BizVipInfo bizVipInfo = new BizVipInfo();
                                    var r1 = bizVipInfo.Select(new SechParam()
                                    {
                                        softid = SysPara.softid,
                                        querType = "vipNoEqual",
                                        querValue = objFrm.OrgOrderVipNo
                                    });
                                    if (r1.bResult && r1.oResult != null)
                                    {
                                        var vipInfos = r1.oResult.ToStringEx().ToObject<List<vip_infoResult>>();
                                        if (vipInfos != null)
                                            vipInfo = vipInfos.FirstOrDefault();
                                    }
                                    if (vipInfo != null)
                                    {
                                        SetVipInfo(vipInfo);
                                    }
                                }
                                // The exchange line, its total and the source sheet number come
                                // from the dialog and are used when the exchange is settled.
                                cPosDetail = objFrm.changeItem;
                                totalAmt = objFrm.totalAmt;
                                orgsheetNo = objFrm.orgSheetNo;
                            }
                        }

                        break;
                    }
                case ChildrenFrm.FrmOrderFlow:
                    if (String.IsNullOrWhiteSpace(SysPara.DealNo))
                    {
                        MessageBoxEx.Show(this, "还未当班，不能进行预约操作！", "");
                        return;
                    }
                    // The booking form receives the member captured at the start of the command,
                    // which may be null.
                    dialogFrom(new FrmOrderFlow(currentVip));
                    break;
                case ChildrenFrm.FrmChangePrice://商品调价单
                    if (isSale())
                    {
                        MessageBoxEx.Show(this, "请结算完之后再进行商品调价！", "");
                        break;
                    }

                    {
                        bool isCanOpen = AuthOper.Authorized("BB");
                        if (!isCanOpen)
                        {
                            break;
                        }
                        using (FrmAdjustPrice objFrm = new FrmAdjustPrice())
                        if (objFrm.ShowDialog() == DialogResult.OK)
                        {
                            // After a confirmed price adjustment, the cache is cleared and the
                            // categories are rebuilt as after a download, so prices shown on item
                            // buttons are reloaded. LoadItemCls is not called in this path.
                            BWSimpleCache.DataCache.DelCache("");
                            itemCls.BindItemCls(this.penItemCls, new bi_clsparam()
                            {
                                parentNo = "0",
                                pageIndex = 1
                            });
                            foreach (BtnState item in penItemCls.Controls.OfType<BtnState>())
                            {
                                if (item.Checked)
                                {
                                    GetItemSubClsInfo(new bi_clsparam()
                                    {
                                        parentNo = item.Tag.ToStringEx(),
                                        pageIndex = 1
                                    });
                                    break;
                                }
                            }
                        }
                        break;
                    }
                case ChildrenFrm.FrmNewGoods:
                    {
                        // Without permission BJ the command returns without opening the new-goods
                        // form.
                        bool isCanOpen = AuthOper.Authorized("BJ");
                        if (!isCanOpen)
                            return;
                        using (FrmNewGoods objFrm = new FrmNewGoods())
                        {
                            objFrm.ShowDialog();
                        }

                        break;
                    }
            }
        }

        private bool EnableNotForSaleGoods()
        {
            return false;
        }

        private void ShowVipInfo(vip_infoResult objVip)
        {
            // Routes the member display update through SafeInvoke with this form as the target;
            // the update itself is in ShowVipInfoEx.
            SafeInvoke(this, () => ShowVipInfoEx(objVip));
        }

        /// <summary>
        /// Writes one member's details to the four labels and the customer display. Null clears all
        /// labels to empty strings and sends null to the display.
        /// </summary>
        private void ShowVipInfoEx(vip_infoResult objVip)
        {
            string vipNo = String.Empty;
            string vipIntegral = String.Empty;
            string vipMoeny = String.Empty;
            string vipName = String.Empty;
            if (objVip == null)
            {
                lblVipNo.Text = vipNo;
                lblvipIntegral.Text = vipIntegral;
                lblvipMoeny.Text = vipMoeny;
                lblVipName.Text = vipName;
                ShowDisplay.ShowDisVipInfo(null);
            }
            else
            {
                lblVipNo.Text = objVip.vip_no;
                // A missing points or balance value shows as "0.00", and present values use two
                // decimals. For example, a balance of 12.5 shows as "12.50".
                lblvipIntegral.Text = (!objVip.vip_integral.HasValue) ? "0.00" : objVip.vip_integral.Value.ToString("0.00");
                lblvipMoeny.Text = (!objVip.spare_amt.HasValue) ? "0.00" : objVip.spare_amt.Value.ToString("0.00");
                lblVipName.Text = objVip.vip_name;
                ShowDisplay.ShowDisVipInfo(objVip);
            }

        }

        /// <summary>
        /// Shows the member first, then updates vipData. Null replaces the member data with a fresh
        /// VipData.
        /// </summary>
        private void SetVipInfo(vip_infoResult objVip)
        {
            ShowVipInfo(objVip);
            if (objVip == null)
            {
                _vipData = new VipData();
                return;
            }

            string viptypeNo = objVip.viptype_no;
            // The member type is looked up and vipData replaced only when the member number or
            // type differs from the stored one. Passing the same member again updates the labels
            // but keeps the earlier VipInfo object, makes no type lookup and writes no log.
            if (vipData.vip_no != objVip.vip_no || vipData.viptype_no != objVip.viptype_no)
            {
                BizVipInfo bizVip = new BizVipInfo();
                vip_typeinfoResult vipType = bizVip.SelectVipTypeInfo(SysPara.softid, viptypeNo);
                vipData.VipInfo = objVip;
                vipData.VipType = vipType;

                // The log records the member number and the balance before spending, tied to the
                // current sheet number.
                BizLog.AddLog(new pos_log
                {
                    oper_type = ((int)UploadDataState.SearchVip).ToStringEx(),
                    sheet_no = sheetNo,
                    oper_txt = string.Format("会员号：{0},消费前金额：{1}", objVip.vip_no, objVip.spare_amt)
                });
            }
        }
    }
}
