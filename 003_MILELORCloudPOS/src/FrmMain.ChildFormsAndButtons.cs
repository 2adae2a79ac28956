/*
 * Implements the main POS form's sale-mode lettering, its sale-in-progress test and its button
 * handlers, chiefly the dispatcher that opens every secondary screen picked from the "more" menu.
 * btnMore_Click shows the FrmMore menu and passes the chosen ChildrenFrm value to ShowMoreFrm.
 * ShowMoreFrm runs the permission check, the shift and sale-state guards, and then the dialog for
 * that entry. The cases read and change shared form state: sellWay, the sheet-number label,
 * saleMan, paenEx, vipInfo and the order fields. isSale tells whether a sale is in progress by
 * looking for UserItem rows on pnlSaleDetail, and many cases refuse to run while it returns true.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Device;
using MILELOR.Utility;
using MILELOR.Cloud.POS.Transfer;
using MILELOR.Tools;
using MILELOR.Cloud.POS.ResourcesEx;

namespace MILELOR.Cloud.POS
{
    public partial class FrmMain : FrmBase
    {
        /// <summary>
        /// 不同零售方式的字母
        /// </summary>
        /// <param name="salePrice"></param>
        /// <returns></returns>
        private string GetSell_way(decimal salePrice)
        { 
            // Starts at "A" so that any sellWay other than the two handled below (订货, 提货, 换购 and
            // so on) returns "A" unchanged.
            string sell_way = "A"; 
            switch (sellWay)
            {
                case SellWay.零售:
                    // Only an exact zero counts as a gift: under SellWay.零售 a salePrice of 0 gives
                    // "C", while 12.50 or a negative price gives "A".
                    if (salePrice == 0)
                        sell_way = "C";   //如果金额为零则为赠送
                    else
                        sell_way = "A";
                    break;
                case SellWay.退货:
                    // In return mode the letter is "B" whatever the price, including a price of
                    // zero.
                    sell_way = "B";
                    break;
                default:
                    break;
            }
            return sell_way;
        }

        /// <summary>
        /// 判断是否正在销售
        /// </summary>
        /// <returns></returns>
        private bool isSale()
        {
            // Only direct children of pnlSaleDetail are checked, and a single UserItem row is
            // enough to count as a sale in progress; other control types on the panel are ignored.
            foreach (Control c in pnlSaleDetail.Controls)
            {
                if (c is UserItem)
                    return true;
            }
            return false;
        }
        #region 按钮事件

 /// <summary>
        /// 条码录入框
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnQuery_Click(object sender, EventArgs e)
        {
            // The keyboard is bound to txtBarcode and opened with Show rather than ShowDialog, so
            // it is modeless and the main form stays usable while it is open; the Manual start
            // position places it by its own Location instead of centring it.
            FrmNumKeyBoard numKeyBoard = new FrmNumKeyBoard(txtBarcode);
            numKeyBoard.StartPosition = FormStartPosition.Manual;
            numKeyBoard.Show();
        }
        /// <summary>
        /// 多功能小键盘
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnMore_Click(object sender, EventArgs e)
        {
            // Covers both the menu and the screen it dispatches to, so any exception thrown inside
            // ShowMoreFrm also ends here, with its message shown on lblMsg and written to the log.
            try
            {
                ChildrenFrm childrenfrm = ChildrenFrm.None;
                using (FrmMore frm = new FrmMore())
                {
                    // isListen is cleared before the menu opens, and ShowMoreFrm clears it again;
                    // neither method sets it back to true.
                    isListen = false;
                    frm.TopMost = true;
                    frm.StartPosition = FormStartPosition.CenterScreen;
                    frm.IsActivateShop = IsActivateShop;
                    // Manualnet is subscribed so that the menu can raise a manual network-state
                    // change while it is open.
                    frm.ManualNetstate += Manualnet;
                    // Only an OK result dispatches. ShowMoreFrm runs inside the using block, so
                    // the menu form is disposed only after the chosen screen has closed.
                    if (frm.ShowDialog() == DialogResult.OK)
                    {
                        childrenfrm = frm.childrenfrm;
                        ShowMoreFrm(childrenfrm);
                    }
                }
            }
            catch (Exception ex)
            {
                lblMsg.Text = ex.Message;
                Log.WriteLog(typeof(FrmMain), ex);
            }
        }
        /// <summary>
        /// 弹出其他窗体,整合到一个方法中。以供重载
        /// </summary>
        /// <param name="childrenfrm">传入子窗体编号</param>
        private void ShowMoreFrm(ChildrenFrm childrenfrm)
        {
            // isAuth is reused by every case. Nothing follows the switch, so a return and a break
            // inside a case end the method in the same way.
            bool isAuth = false;   //返回是否有权限操作
            isListen = false;
            //打开销售查询
            switch (childrenfrm)
            {
                #region 销售员
                case ChildrenFrm.FrmSaleMan:
                    using (FrmSaleMan frmsaleman = new FrmSaleMan())
                    {
                        // The permission code is taken from this form's Tag, lower-cased, so the
                        // form is constructed before the check takes place.
                        isAuth = AuthOper.Authorized(frmsaleman.Tag.ToStringEx().ToLower());
                        if (!isAuth) return;
                        frmsaleman.TopMost = true;
                        // If either system value equals "1", the chosen salesperson is attached to
                        // the current item paenEx; otherwise it goes to the sale-wide saleMan
                        // field.
                        string mustInputToItem = BizSystem.GetValue("PosMustInputToItem");
                        string mustInputItemNo = BizSystem.GetValue("PosMustInputItemNo");

                        if (mustInputToItem == "1" || mustInputItemNo == "1")
                        {

                            if (frmsaleman.ShowDialog() == DialogResult.OK)
                            {
                                lblSaleMan.Text = frmsaleman.saleManName;
                                // With no current item the label still shows the name, but nothing
                                // is stored on an item, logged or sent to video.
                                if (paenEx != null)
                                {
                                    paenEx.SaleManName = frmsaleman.saleManName;
                                    paenEx.SaleMan = frmsaleman.saleMan;                                   
                                    // The log names the item by item_subno, but for the 服装 trade a
                                    // non-blank colorcmBar is used in its place.
                                    string qhBar = $"商品货号：{paenEx.itemInfo.item_subno}";

                                    if (SysPara.Trade == PosTrade.服装)
                                    {
                                        if (!string.IsNullOrWhiteSpace(paenEx.colorcmBar))
                                        {
                                            qhBar = $"商品色码：{paenEx.colorcmBar}";
                                        }
                                    }                          
                                    // The operation type is written as the integer value of
                                    // PosOpType.录入销售 in string form, for example "5" if that
                                    // member's value were 5.
                                    BizLog.AddLog(new pos_log() { oper_type = ((int)pos_log.PosOpType.录入销售).ToStringEx(), oper_txt = $"{qhBar}，营业员编号：{frmsaleman.saleMan}，姓名：{frmsaleman.saleManName}" });
                                    //操作视频显示
                                    if(SysPara.Instance.setupVideoSet.IsVideo)
                                    {
                                        DJVideo video = new DJVideo();
                                        string oper = $"{qhBar}，输入营业员,编号:{frmsaleman.saleMan}，姓名:{frmsaleman.saleManName}";
                                        // The video text is centred to width 40 by PaddingCenter
                                        // and sent as a one-element list under the same
                                        // operation-type code as the log entry; the cash-box cases
                                        // below repeat this pattern.
                                        oper = video.PaddingCenter(oper, 40);
                                        List<string> operList = new List<string>();
                                        operList.Add(oper);
                                        video.SendVideoMsg(((int)pos_log.PosOpType.录入销售).ToStringEx(), operList);
                                    }
                                }
                                
                            }

                        }
                        else
                        {
                            if (frmsaleman.ShowDialog() == DialogResult.OK)
                            {
                                lblSaleMan.Text = frmsaleman.saleManName;
                                // Only this branch sets the sale-wide saleMan field, which is
                                // later passed to FrmChangeGoods in the 换购 case.
                                saleMan = frmsaleman.saleMan;
                                BizLog.AddLog(new pos_log() { oper_type = ((int)pos_log.PosOpType.录入销售).ToStringEx(), oper_txt = $"营业员编号：{frmsaleman.saleMan}，姓名：{frmsaleman.saleManName}" });

                                //操作视频显示
                                if (SysPara.Instance.setupVideoSet.IsVideo)
                                {
                                    DJVideo video = new DJVideo();
                                    string oper = $"输入营业员,编号:{frmsaleman.saleMan}，姓名:{frmsaleman.saleManName}";
                                    oper = video.PaddingCenter(oper, 40);
                                    List<string> operList = new List<string>();
                                    operList.Add(oper);
                                    video.SendVideoMsg(((int)pos_log.PosOpType.录入销售).ToStringEx(), operList);
                                }
                            }
                        }

                    }
                    break;
                #endregion
                //库存查询
                case ChildrenFrm.FrmStock:
                    // The 服装 trade gets the clothing stock screen; every other trade gets the
                    // general one. Both are opened through dialogFrom with true.
                    if (SysPara.Trade == PosTrade.服装)
                    {
                        dialogFrom(new FrmClothStockQuery(),true);
                    }
                    else
                    {
                        dialogFrom(new FrmStockQuery(),true);
                    }
                    break;
                //销售查询
                case ChildrenFrm.FrmSlae:
                    dialogFrom(new FrmNewSaleQuery(),true);
                    break;
                //系统设置
                case ChildrenFrm.FrmSetup:
                    // The main form gives up TopMost so that the settings dialog can sit above it;
                    // this case does not set it back.
                    TopMost = false;
                    using (FrmSetup frmsetup = new FrmSetup())
                    {
                        isAuth = AuthOper.Authorized(frmsetup.Tag.ToStringEx().ToLower());
                        if (!isAuth) return;
                        frmsetup.TopMost = true;                        
                        frmsetup.ShowDialog();
                        frmsetup.Dispose();
                        // Config.xml is reloaded after the dialog closes, whatever its result. The
                        // two null fallbacks guarantee that setupPrintSet exists before IsPrint is
                        // read for the print icon.
                        setupSet = Xml.LoadCoinfig<SetupSet>("Config.xml");
                        if (setupSet == null) setupSet = new SetupSet();
                        if (setupSet.setupPrintSet == null) setupSet.setupPrintSet = new SetupPrintSet();
                        if (setupSet != null)
                        {
                            bool b = setupSet.setupPrintSet.IsPrint;
                            if (b)
                                picIsPrint.BackgroundImage = ResourcesEx.Properties.Resources.print;
                            else
                                picIsPrint.BackgroundImage = ResourcesEx.Properties.Resources.noprint1;

                        }
                        // The setup instance is reloaded before LoadAutoLoadTimer is called, in
                        // that order.
                        BizTimeLoadInstance.Instance.LoadSetup();
                        LoadAutoLoadTimer();
                    }
                    break;
                //会员查询
                case ChildrenFrm.FrmVipQuery:
                    // In 订货 mode, once a member has been swiped (vipInfo set), member lookup is
                    // refused.
                    if (sellWay == SellWay.订货 && vipInfo != null)
                    {
                        MessageBoxEx.Show(this, "订货中您已刷了会员，不允许会员查询操作!");
                        break;
                    }
                    using (FrmVipQuery frm = new FrmVipQuery())
                    {
                        frm.TopMost = true;
                        // A member picked in the query screen comes back through frm_GetVipNo.
                        frm.GetVipNo += frm_GetVipNo;
                        frm.ShowDialog();
                    }
                    break;
                //重置销售
                case ChildrenFrm.ResetSale:
                    // The sale is reset only when the permission check passes; otherwise nothing
                    // changes.
                    isAuth = AuthOper.Authorized("AM");
                    if (isAuth)
                    {
                        ResetSale();
                    }
                    break;
                //打开退货
                case ChildrenFrm.FrmReturnGoods:
                    // A return cannot start while any sale row exists or while the form is in 提货
                    // mode.
                    if (isSale())
                    {
                        MessageBoxEx.Show(this, "您正在销售，请结算商品后再退货！");
                        break;
                    }
                    if (sellWay == SellWay.提货)
                    {
                        MessageBoxEx.Show(this, "您正在取货，请结算商品后再退货！");
                        break;
                    }
                    // The system value is copied to SysPara.retsys_val so that other code can read
                    // it; it also chooses which return screen opens.
                    string retMoenyToSheet = BizSystem.GetValue("retMoenyToSheet");
                    SysPara.retsys_val = retMoenyToSheet;
                    //0和1调用线上的退货界面
                    if (retMoenyToSheet == "0" || retMoenyToSheet == "1")
                    {
                        isAuth = AuthOper.Authorized("BA");
                        if (!isAuth) return;
                        // The mode switches to 退货 and the sheet label turns red before the dialog
                        // opens, so the mode is already set while the dialog adds lines through
                        // AddRetItem.
                        sellWay = SellWay.退货;
                        lblMianSheetno.Text = "退货单:";
                        lblMianSheetno.ForeColor = Color.FromArgb(255, 0, 0); 
                        using (FrmReturnGoods frmreturnlist = new FrmReturnGoods(retMoenyToSheet))
                        {
                            frmreturnlist.TopMost = true;
                            frmreturnlist.AddRetItem += AddRetItem;
                            frmreturnlist.ShowDialog();
                            // isNoPayRet and orgSheetNo are copied back after the dialog closes.
                            // When isNoPayRet is true the sale is not reset, so the added return
                            // lines and the 退货 mode remain for settlement.
                            isNoPayRet = frmreturnlist.isNoPayRet;
                            orgsheetNo = frmreturnlist.orgSheetNo;
                            if (!frmreturnlist.isNoPayRet)           //当无付款记录(微店退货)时，不用重置销售
                            {
                                ResetSale();
                            }
                        }
                    }
                    else//其他调用默认的退货界面
                    {
                        // This path leaves sellWay unchanged and always resets the sale after the
                        // default return screen closes.
                        dialogFrom(new FrmReturnGoods(),true);
                        ResetSale();
                    }                 
                    break;
                //立即当班
                case ChildrenFrm.DealNow:
                    isAuth = AuthOper.Authorized("A3");
                    if (isAuth)
                    {
                        // Opening a shift goes through dialogFrom with false, unlike most of the
                        // screens here.
                        dialogFrom(new FrmDealNow(),false);
                    }
                    break;
                // Closing a shift uses the same permission code as opening one. If no shift number
                // is set yet, the shift-open screen is shown instead of the close screen.
                case ChildrenFrm.DealOff:
                    isAuth = AuthOper.Authorized("A3");
                    if (!isAuth) return;
                    if (isSale())
                    {
                        MessageBoxEx.Show("请结算完之后再交班");
                        break;
                    }
                    if (string.IsNullOrWhiteSpace(SysPara.DealNo)) dialogFrom(new FrmDealNow(),false); //还未当班则先当班
                    else
                    {
                        //系统参数，驳单单据是否上传
                        string posInFetchNoExit = BizSystem.GetValue("posInFetchNoExit");
                        // A missing value or "1" turns on the pending-order check, and any count
                        // above zero blocks the shift close; any other value skips the check.
                        if (string.IsNullOrEmpty(posInFetchNoExit) || posInFetchNoExit == "1")
                        {
                            BizSale bizOrder1 = new BizSale();
                            int fCount = bizOrder1.GetFetchCount();
                            if (fCount > 0)
                            {
                                MessageBoxEx.Show("有挂单不能交班");//如果有驳单则不允许交班
                                break;
                            }
                        }
                        if (isSale())
                        {
                            MessageBoxEx.Show(this, "有未结算的数据，不能交班");
                            break;
                        }

                        // When IsUploadData is set, the upload screen runs first and the
                        // shift-close dialog opens after it has closed.
                        if (SysPara.Instance.setupOpSet.IsUploadData) dialogFrom(new FrmUpdata(true),true);   //如果设置了交班开发上传数据则上传，上传数据窗口开启
                        using (FrmDealOff1 frm = new FrmDealOff1())
                        {
                            frm.TopMost = true;
                            // On OK, isShowDialog is cleared before Application.Restart, which
                            // shuts down and relaunches the application.
                            if (frm.ShowDialog() == DialogResult.OK)
                            {
                                isShowDialog = false;
                                Application.Restart();
                            }
                        }
                    }
                    break;
                //锁定系统
                case ChildrenFrm.FrmLock:
                    LockWin();
                    break;
                //补退指定小票
                case ChildrenFrm.FrmReturn:
                    isAuth = AuthOper.Authorized("AD");
                    if (isAuth)
                    {
                        // RetrunGs runs only after the "AD" permission check passes.
                        RetrunGs();
                    }
                    break;
                //下载数据功能
                case ChildrenFrm.DownLoad:
                    // Downloading needs network mode and an empty sale; either guard shows a
                    // message and ends the case.
                    if (!SysPara.Net)
                    {
                        MessageBoxEx.Show(this, "离线模式，无法同步数据");
                        break;
                    }
                    if (isSale())
                    {
                        MessageBoxEx.Show(this, "请结算完之后再下载数据！");
                        break;
                    }

                    // clsIndex is set to 1 before the download screen opens.
                    clsIndex = 1;
                    //以下载方式打开上传下载窗体
                    dialogFrom(new FrmDownData(),true);
                    // After the download the service-layer cache is cleared and the sale is reset.
                    // The top-level categories are then rebuilt from parentNo "0" on page 1, and
                    // the first checked BtnState has its Tag used as the parent number to load
                    // subcategories.
                    BWSimpleCache.DataCache.DelCache("");   //清除服务层的缓存数据
                    ResetSale();                            //下载完成后重置销售
                    itemCls.BindItemCls(penItemCls, new bi_clsparam() { parentNo = "0", pageIndex = 1 });
                    foreach (Control c in penItemCls.Controls)
                    {
                        if (c is BtnState && (c as BtnState).Checked)
                        {
                            GetItemSubClsInfo(new bi_clsparam() { parentNo = c.Tag.ToStringEx(), pageIndex = 1 });
                            break;
                        }
                    }
                    // LoadItemCls runs only in this download case; the price-change case rebuilds
                    // the categories without calling it.
                    LoadItemCls();
                    break;
                //上传数据
                case ChildrenFrm.Updata:
                    //以上传方式打开上传下载窗体
                    dialogFrom(new FrmUpdata(false),true);
                    break;
                //总部后台
                case ChildrenFrm.OpenMgr:
                    // The window-switch handler is called directly with null arguments before the
                    // web console opens at SysPara.webSvrUrl.
                    picChangeWin_Click(null, null);
                    UtilityHandler.OpenWebMgr(SysPara.webSvrUrl);
                    break;
                case ChildrenFrm.ScoeExchange:
                    // A blank SysPara.DealNo means no shift is open; this guard is repeated by the
                    // other shift-dependent cases below.
                    if (string.IsNullOrWhiteSpace(SysPara.DealNo))
                    {
                        MessageBoxEx.Show(this, "还未当班，不能积分兑换！");
                        break;
                    }
                    dialogFrom(new FrmSoreExchange(),true);
                    break;
                //商品信息
                case ChildrenFrm.BiItemInfo:
                    // The form is created before the "AH" check, and items chosen in it come back
                    // through SechItem.
                    using (FrmItemInfo frm = new FrmItemInfo())
                    {
                        isAuth = AuthOper.Authorized("AH");
                        if (!isAuth) return;
                        frm.TopMost = true;
                        frm.SelectItem += SechItem;
                        frm.ShowDialog();
                    }
                    break;
                case ChildrenFrm.OpenMoenyBox:
                    #region 打开钱箱
                    // After the "AB" check, Cashbox.Open reports failure through its return value
                    // and fills msg with the reason. Failure is shown, logged and sent to video,
                    // and the case ends; success is logged and sent to video under the same 打开钱箱
                    // type.
                    isAuth = AuthOper.Authorized("AB");
                    if (!isAuth) break;
                    string msg = string.Empty;
                    if (!Cashbox.Open(ref msg))
                    {
                        MessageBoxEx.Show(this, "打开钱箱失败，失败原因：" + msg);
                        BizLog.AddLog(new pos_log() { oper_type = ((int)pos_log.PosOpType.打开钱箱).ToStringEx(), oper_txt = "打开钱箱失败，失败原因：" + msg });
                        //操作视频显示
                        if (SysPara.Instance.setupVideoSet.IsVideo)
                        {
                            DJVideo video = new DJVideo();
                            string oper = $"打开钱箱失败,失败原因:{msg}";
                            oper = video.PaddingCenter(oper, 40);
                            List<string> operList = new List<string>();
                            operList.Add(oper);
                            video.SendVideoMsg(((int)pos_log.PosOpType.打开钱箱).ToStringEx(), operList);
                        }
                        break;
                    }
                    BizLog.AddLog(new pos_log() { oper_type = ((int)pos_log.PosOpType.打开钱箱).ToStringEx(), oper_txt = "打开钱箱成功" });
                    //操作视频显示
                    if (SysPara.Instance.setupVideoSet.IsVideo)
                    {
                        DJVideo video = new DJVideo();
                        string oper = "打开钱箱成功";
                        oper = video.PaddingCenter(oper, 40);
                        List<string> operList = new List<string>();
                        operList.Add(oper);
                        video.SendVideoMsg(((int)pos_log.PosOpType.打开钱箱).ToStringEx(), operList);
                    }
                    break;
                #endregion

                case ChildrenFrm.ShopOrder:
                    #region 商城订单
                    if (string.IsNullOrWhiteSpace(SysPara.DealNo))
                    {
                        MessageBoxEx.Show(this, "还未当班，不能进行商城订单操作！");
                        break;
                    }
                    // orderDetail holds the form only while its dialog is open and is set back to
                    // null afterwards; a new sale sheet number is then fetched.
                    orderDetail = new FrmOrderDetail();
                    dialogFrom(orderDetail,true);
                    orderDetail = null;
                    GetSaleSheetNo(); //获取单号
                    break;
                #endregion
                case ChildrenFrm.AliRecharge:
                    {
                        // The two recharge screens open the same way and differ only in the form
                        // class.
                        dialogFrom(new FrmCaiYangAli(),true);
                    }
                    break;
                case ChildrenFrm.WeiXinRecharge:
                    {
                        dialogFrom(new FrmCaiYangWeiXin(),true);
                    }
                    break;
                //盘点
                case ChildrenFrm.PanDian:
                    // The stock-check, barcode and label screens each receive the same five
                    // SysPara values: softid, operId, BranchNo, the trade as a string, and Key.
                    // None of them has a permission check.
                    using (FrmCheck frmcheck = new FrmCheck(SysPara.softid, SysPara.operId, SysPara.BranchNo, SysPara.Trade.ToStringEx(), SysPara.Key))
                        frmcheck.ShowDialog();
                    break;
                //条码
                case ChildrenFrm.Barcode:
                    using (FrmPrintbarCode frmprintbarcode = new FrmPrintbarCode(SysPara.softid, SysPara.operId, SysPara.BranchNo, SysPara.Trade.ToStringEx(), SysPara.Key))
                        frmprintbarcode.ShowDialog();
                    break;
                //标签
                case ChildrenFrm.LabelCode:
                    using (FrmPrintLab frmprintlab = new FrmPrintLab(SysPara.softid, SysPara.operId, SysPara.BranchNo, SysPara.Trade.ToStringEx(), SysPara.Key))
                        frmprintlab.ShowDialog();
                    break;
                //称重数据
                case ChildrenFrm.Weight:
                    using (FrmEbDown frmWeight = new FrmEbDown())
                        frmWeight.ShowDialog();
                    break;
                //交班查询
                case ChildrenFrm.DealOffQuery:
                    using (FrmDealOffList frmaoffList = new FrmDealOffList())                        
                    {
                        // The check runs after the form is created. When it fails, the break still
                        // leaves the using block, so the form is disposed.
                        isAuth = AuthOper.Authorized("AQ");
                        if (!isAuth) break;
                        frmaoffList.ShowDialog();
                    }
                    break;
                //储值开通
                case ChildrenFrm.FrmVipStorIns:
                    using (FrmVipStorInsNew frmVipIns = new FrmVipStorInsNew())                        
                    {
                        isAuth = AuthOper.Authorized("AZ");
                        if (!isAuth) break;
                        frmVipIns.ShowDialog();
                    }
                    break;
                //取货
                case ChildrenFrm.FrmVipStorOut:
                    // The guards run in order: permission, open shift, not 提货, not 换购, and finally
                    // not a retail sale that already has rows. Rows in other modes, such as 订货, do
                    // not block this case.
                    isAuth = AuthOper.Authorized("AX");
                    if (!isAuth)
                        break;
                    if (string.IsNullOrWhiteSpace(SysPara.DealNo))
                    {
                        MessageBoxEx.Show(this, "还未当班，不能换购！");
                        break;
                    }
                    if (sellWay == SellWay.提货)
                    {
                        MessageBoxEx.Show(this, "您正在提货，请结算商品后再取货！");
                        break;
                    }
                    if (sellWay == SellWay.换购)
                    {
                        MessageBoxEx.Show(this, "您正在换购，请结算商品后再取货！");
                        break;
                    }
                    if (isSale() && sellWay == SellWay.零售)
                    {
                        MessageBoxEx.Show(this, "您正在销售，请结算商品后再取货！");
                        break;
                    }

                    using (FrmVipStorOut frmVipOut = new FrmVipStorOut())
                    {
                        frmVipOut.ShowDialog();
                        // The sale is reset after this dialog closes, whatever its result.
                        ResetSale();
                    }
                    break;
                //订货
                case ChildrenFrm.FrmOrderGoods:
                    isAuth = AuthOper.Authorized("BC");
                    if (!isAuth) break;
                    if (sellWay == SellWay.提货)
                    {
                        MessageBoxEx.Show(this, "您正在取货，请结算商品后再订货！");
                        break;
                    }
                    if (isSale())
                    {
                        MessageBoxEx.Show(this, "您正在销售，请结算商品后再订货！");
                        break;
                    }
                    if (!SysPara.Net)
                    {
                        MessageBoxEx.Show(this, "断网模式下不能订货,请知悉！");
                        break;
                    }
                    // Choosing the order entry again while already in 订货 mode keeps the current
                    // order sheet number; only the first switch fetches a new one through
                    // GetYDSheetNo.
                    if (sellWay != SellWay.订货)
                    {
                        sellWay = SellWay.订货;
                        GetYDSheetNo();
                        lblMianSheetno.Text = "订货单:";
                        lblMianSheetno.ForeColor = Color.FromArgb(255, 0, 0); 
                    }
                   
                    break;
                //提货
                case ChildrenFrm.FrmPickUpGoods:
                    isAuth = AuthOper.Authorized("BD");
                    if (!isAuth)
                        break;
                    if (string.IsNullOrWhiteSpace(SysPara.DealNo))
                    {
                        MessageBoxEx.Show(this, "还未当班，不能提货！");
                        break;
                    }
                    if (isSale())
                    {
                        MessageBoxEx.Show(this, "您正在销售，请结算商品后再提货！");
                        break;
                    }
                    if (!SysPara.Net)
                    {
                        MessageBoxEx.Show(this, "断网模式下不能提货,请知悉！");
                        break;
                    }
                    // The mode switches to 提货 before the dialog opens, and the dialog receives the
                    // current sheetNo; picked lines arrive through AddOrderItem.
                    if (sellWay != SellWay.提货)
                    {
                        sellWay = SellWay.提货;
                        lblMianSheetno.Text = "提货单:";
                        lblMianSheetno.ForeColor = Color.FromArgb(255, 0, 0); 
                    }
                    using (FrmPickUpGoods frm = new FrmPickUpGoods(sheetNo))
                    {
                        frm.TopMost = true;
                        frm.AddOrderItem += AddOrderItem;
                        // Both OK and isPickUpOrder are needed to keep the pickup; any other
                        // outcome resets the sale and so leaves the 提货 mode.
                        if (frm.ShowDialog() == DialogResult.OK && isPickUpOrder)
                        {
                            // An edited order turns the sale back into 订货 under the original order
                            // number, which is shown as the sheet number; otherwise orgSheetNo is
                            // kept as the source order for the pickup.
                            if (frm.isEdit)
                            {
                                ydSheetNo = frm.orgSheetNo;
                                sellWay = SellWay.订货;
                                lblMianSheetno.Text = "订货单:";
                                lblSheetNo.SetText(ydSheetNo);
                                
                            }
                            else
                            {
                                orgsheetNo = frm.orgSheetNo;
                            }
                            // payList is copied from the dialog in both branches.
                            payList = frm.payList;
                        }
                        else
                        {
                            ResetSale();
                        }
                    }
                    break;
                //换购
                case ChildrenFrm.FrmChangeGoods:
                    isAuth = AuthOper.Authorized("BE");
                    if (!isAuth)
                        break;
                    if (string.IsNullOrWhiteSpace(SysPara.DealNo))
                    {
                        MessageBoxEx.Show(this, "还未当班，不能换购！");
                        break;
                    }
                    if (sellWay == SellWay.提货)
                    {
                        MessageBoxEx.Show(this, "您正在取货，请结算商品后再换购！");
                        break;
                    }
                    if (sellWay == SellWay.换购)
                    {
                        MessageBoxEx.Show(this, "您正在换购，请结算商品后再换购！");
                        break;
                    }
                    if (isSale() && sellWay == SellWay.零售)
                    {
                        MessageBoxEx.Show(this, "您正在销售，请结算商品后再换购！");
                        break;
                    }
                    // The exchange dialog receives the current sheet number and the sale-wide
                    // salesperson.
                    using (FrmChangeGoods frm = new FrmChangeGoods(sheetNo, saleMan))
                    {
                        if (frm.ShowDialog() == DialogResult.OK)
                        {
                            // Unlike 提货, the mode switches to 换购 only after the dialog returns OK.
                            if(sellWay != SellWay.换购)
                            {
                                sellWay = SellWay.换购;
                                lblMianSheetno.Text = "换购单:";
                                lblMianSheetno.ForeColor = Color.FromArgb(255, 0, 0);
                            }
                            // When the source order has a member number, it is looked up with an
                            // exact "vipNoEqual" query. The JSON result is parsed and the first
                            // match is applied through SetVipInfo; if nothing matches, the current
                            // member stays as it is.
                            if (!string.IsNullOrWhiteSpace(frm.OrgOrderVipNo))
                            {
                                vip_infoResult newVip = null;
                                BizVipInfo bll = new BizVipInfo();
                                //查询会员信息
                                Result res = bll.Select(new SechParam()
                                {
                                    softid = SysPara.softid,
                                    querType = "vipNoEqual",
                                    querValue = frm.OrgOrderVipNo,
                                });
                                //会员存在
                                if (res.bResult && res.oResult != null)
                                {
                                    var list = JsonHelp.ToObject<List<vip_infoResult>>(res.oResult.ToStringEx());
                                    if (list != null) newVip = list.FirstOrDefault();
                                }
                                if (newVip != null)
                                {
                                    SetVipInfo(newVip);
                                }
                            }

                            // The exchange lines, their total and the source order number are
                            // taken from the dialog for the coming settlement.
                            cPosDetail = frm.changeItem;
                            totalAmt = frm.totalAmt;
                            orgsheetNo = frm.orgSheetNo;
                        }
                    }
                    break;
                    //预约流水
                case ChildrenFrm.FrmOrderFlow:
                    if (string.IsNullOrWhiteSpace(SysPara.DealNo))
                    {
                        MessageBoxEx.Show(this, "还未当班，不能进行预约操作！");
                        break;
                    }
                    // vipInfo is passed as it currently stands, which may be null if no member is
                    // set.
                    dialogFrom(new FrmOrderFlow(vipInfo),true);
                    break;
                //调价
                case ChildrenFrm.FrmChangePrice:
                    // Unlike most cases, the sale-in-progress guard runs before the "BB"
                    // permission check.
                    if (isSale())
                    {
                        MessageBoxEx.Show(this, "请结算完之后再进行商品调价！");
                        break;
                    }
                    isAuth = AuthOper.Authorized("BB");
                    if (!isAuth)
                        break;
                    using (FrmAdjustPrice frmaPrice = new FrmAdjustPrice())
                    if (frmaPrice.ShowDialog() == DialogResult.OK)
                    {
                        // After an accepted price change the cache is cleared and the categories
                        // are rebuilt as in the download case, but the sale is not reset.
                        BWSimpleCache.DataCache.DelCache("");   //清除服务层的缓存数据
                        itemCls.BindItemCls(penItemCls, new bi_clsparam() { parentNo = "0", pageIndex = 1 });
                        foreach (Control c in penItemCls.Controls)
                        {
                            if (c is BtnState && (c as BtnState).Checked)
                            {
                                GetItemSubClsInfo(new bi_clsparam() { parentNo = c.Tag.ToStringEx(), pageIndex = 1 });
                                break;
                            }
                        }
                    }
                    break;
                    //新品
                case ChildrenFrm.FrmNewGoods:
                    // A failed "BJ" check returns before the new-goods form is created.
                    isAuth = AuthOper.Authorized("BJ");
                    if (!isAuth) return;
                    using (FrmNewGoods frm = new FrmNewGoods())
                    {
                        frm.ShowDialog();
                    }
                    break;
            }
        }
        #endregion
    }
}
