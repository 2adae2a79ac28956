/*
 * Serves as a launcher for back-office actions. Most button handlers pass the button's Tag string
 * as the permission code to AuthOper.Authorized and stop if it returns false; otherwise they open
 * a modal dialog. The constructor takes the caller's current desk, shopping cart and desk control,
 * plus optional member data, and the feast handlers read or change these shared objects. Load
 * enables the three feast buttons only for a non-null desk whose main_flag is "2" or "3", and sets
 * the kitchen-print badge from iPrintNum. The feast add-desk path collects the chosen desks into
 * dr_nos and saves them in one OpenDesk call. The feast item-desk path sets the quantity of each
 * unsent cart line to the number of chosen desks. Results go back to the caller through
 * DialogResult.OK and the SelItem, RetVipInfo and RetZDVipInfo events.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using MILELOR.Food.ControlEx;
using MILELOR.Food.POS.Base;
using MILELOR.Food.POS.BLL;
using MILELOR.Food.POS.Device;
using MILELOR.Utility;
using MILELOR.Food.Model;
using MILELOR.Food.Model.ShopMall;

namespace MILELOR.Food.POS
{
    /// <summary>
    /// 更多操作
    /// </summary>
    public partial class FrmManageMore : FormBase
    {
        /// <summary>
        /// Used by the three feast handlers to check, before changing anything, whether the sheet
        /// is locked by another terminal.
        /// </summary>
        private BizSale bizSale = new BizSale();
        /// <summary>
        /// The constructor replaces this initializer's cart with the caller's cart, so the feast
        /// handlers read and change the caller's cart lines.
        /// </summary>
        UCtrlShoppingCart uCtrlShoppingCart =new UCtrlShoppingCart(false);
        UCtrlDesk uCtrlDesk = new UCtrlDesk();

        /// <summary>
        /// Number of pending kitchen prints shown on the lbxCookPrint badge; it is read only in
        /// Load, so the caller must set it after construction and before the form is shown.
        /// </summary>
        public int iPrintNum=0;

        /// <summary>
        /// Passed unchanged to FrmFeastPrice together with zdvip_info and signTime; nothing else in
        /// this form reads them.
        /// </summary>
        vip_infoParam vip_info = null;
        ZDVipInfo zdvip_info = null;

        string signTime = string.Empty;

        /// <summary>
        /// InitializeComponent runs first so the controls exist before Load. deskInfo may be null;
        /// the feast buttons that use it start disabled and Load enables them only when it is
        /// non-null.
        /// </summary>
        public FrmManageMore(bi_deskroom_statusParam deskInfo, UCtrlShoppingCart shoppCart, UCtrlDesk UCtrlDesk, string signTime = "", vip_infoParam vipInfo = null, ZDVipInfo zdvipInfo = null)
        {
            InitializeComponent();

            deskinfo = deskInfo;
            uCtrlShoppingCart = shoppCart;
            uCtrlDesk = UCtrlDesk;
            this.signTime = signTime;
            this.vip_info = vipInfo;
            this.zdvip_info = zdvipInfo;
        }

        #region 事件

        #region 营业

        /// <summary>
        /// 公司挂账结算
        /// </summary>
        private void btnCmpy_Click(object sender, EventArgs e)
        {
            //权限验证
            string TipInfo = string.Empty;
            // The Tag value, here "Cmpy", is the permission code; a false result aborts the click,
            // and TipInfo receives text that this handler does not display.
            if (!AuthOper.Authorized(Utils.ToStringEx(this.btnCmpy.Tag), ref TipInfo))
            {
                return;
            }

            FrmCmpy carryOver = new FrmCmpy();
            carryOver.ShowDialog();
        }
        #endregion
        #region 会员

        /// <summary>
        ///  会员查询
        /// </summary>
        private void btnSelVip_Click(object sender, EventArgs e)
        {
            //权限验证
            string TipInfo = string.Empty;
            if (!AuthOper.Authorized(Utils.ToStringEx(this.btnSelVip.Tag), ref TipInfo))
            {
                return;
            }

            FrmVipQuery vipQue = new FrmVipQuery(false);
            vipQue.ShowDialog(); 
        }
        #endregion
        #region 当交班

        /// <summary>
        /// 当班
        /// </summary>
        private void btnDealOn_Click(object sender, EventArgs e)
        {
            // An empty SysParam.DealNo means no shift is open, and only in that case is the
            // permission checked and the shift-start dialog shown.
            if (string.IsNullOrWhiteSpace(SysParam.DealNo))
            {
                //权限验证
                string TipInfo = string.Empty;
                if (!AuthOper.Authorized(Utils.ToStringEx(this.btnDealOn.Tag), ref TipInfo))
                {
                    return;
                }

                FrmDealNow frm = new FrmDealNow();
                frm.ShowDialog();
            }
            else
            {
                // With a shift already open, the current shift records are scanned. The first one
                // owned by a different operator stops the handler with a message naming that
                // operator. If all belong to the current operator, or the list is null, the user
                // is told the shift is already open.
                List<pos_deal> dealLst = bizDeal.GetDealNow().LstResult;
                if (dealLst != null)
                {
                    foreach (pos_deal item in dealLst)
                    {
                        if (item.oper_id != SysParam.operId)
                        {
                            MessageBoxEx.Show(this, string.Format("操作员[{0}]还未交班，必须交班以后才允许当班", item.oper_id));
                            return;
                        }
                    }
                }
                MessageBoxEx.Show("已为当班状态，请不要重复当班！");
            }
        }

        /// <summary>
        /// 交班
        /// </summary>
        private void btnDealOff_Click(object sender, EventArgs e)
        {
            // Ending a shift is refused outright when no shift number is set.
            if (string.IsNullOrWhiteSpace(SysParam.DealNo))
            {
                MessageBoxEx.Show("未当班，无需交班");
                return;
            }
            else
            {
                // The other-operator check runs before the permission check, so an open shift of
                // another operator blocks the action without any authorization step.
                List<pos_deal> dealLst = bizDeal.GetDealNow().LstResult;
                if (dealLst != null)
                {
                    foreach (pos_deal item in dealLst)
                    {
                        if (item.oper_id != SysParam.operId)
                        {
                            MessageBoxEx.Show(this, string.Format("操作员[{0}]还未交班，请先完成交班", item.oper_id));
                            return;
                        }
                    }
                }
                //权限验证
                string TipInfo = string.Empty;
                if (!AuthOper.Authorized(Utils.ToStringEx(this.btnDealOff.Tag), ref TipInfo))
                {
                    return;
                }

                FrmDealOff frm = new FrmDealOff();
                frm.ShowDialog();
            }
        }
        #endregion
        #region 系统

        /// <summary>
        /// 参数设置
        /// </summary>
        private void btnSetUp_Click(object sender, EventArgs e)
        {
            //权限验证
            string TipInfo = string.Empty;
            if (!AuthOper.Authorized(Utils.ToStringEx(this.btnSetUp.Tag), ref TipInfo))
            {
                return;
            }

            MILELOR.Food.POS.Base.FrmSetupNew form = new MILELOR.Food.POS.Base.FrmSetupNew();
            form.ShowDialog();
            // Reloads the local configuration after the settings dialog closes so that any changes
            // take effect in the running terminal.
            LocalConfig.Refresh();
        }

        #endregion
        #region 开钱箱

        /// <summary>
        /// 开钱箱
        /// </summary>
        private void btnOpenMoneyBox_Click(object sender, EventArgs e)
        {
            // The form is hidden while authorization runs and shown again only after it succeeds.
            base.Hide();
            string error = string.Empty;

            //权限验证
            string TipInfo = string.Empty;
            if (!AuthOper.Authorized(Utils.ToStringEx(this.btnOpenMoneyBox.Tag), ref TipInfo))
            {
                return;
            }
            base.Show();

            // When the print setup type is None and the drawer is wired through the printer, the
            // drawer is triggered by sending a one-line print job; the form stays open in this
            // branch. With type None and no printer wiring, nothing happens.
            if (PosConfig.PosInstance.PrintSetup.PrintType == PrintMode.None)
            {
                if (PosConfig.PosInstance.MoneyBox.IsConPrinter)
                {
                    string MoneyBoxCmd = string.Empty;   //钱箱指令
                    MoneyBoxCmd = PosConfig.PosInstance.MoneyBox.MoneyBoxCmd;

                    // The drawer command from configuration is only logged here; the print job
                    // sent below carries just the text line.
                    Log.WriteDebug("开钱箱指令：" + MoneyBoxCmd); 

                    List<PrintText> lstText = new List<PrintText>();
                    lstText.Add(new PrintText()
                    {
                        isBig = false,
                        isCenter = false,
                        text = "打开钱箱"
                    });

                    // The print runs on a background thread so the UI does not wait for the
                    // printer, and IsBackground keeps the thread from holding the process open at
                    // exit.
                    System.Threading.Thread th = new System.Threading.Thread(new System.Threading.ParameterizedThreadStart(new BizPrint().RunIpPubPrint));
                    th.IsBackground = true;
                    th.Start(lstText);
                }
            }
            else if (Cashbox.Open(ref error) == false)
            {
                MessageBoxEx.Show(this, "打开钱箱失败，失败原因：" + error);
                return;
            }
            else
            {
                this.Close();
            }
        }

        #endregion

        #region 库存查询

        private void btnStockQuery_Click(object sender, EventArgs e)
        {
            //权限验证
            string TipInfo = string.Empty;
            if (!AuthOper.Authorized(Utils.ToStringEx(this.btnStockQuery.Tag), ref TipInfo))
            {
                return;
            }

            FrmStockQuery query = new FrmStockQuery();
            query.ShowDialog();
        }

        #endregion

        #region 菜品资料查询
        /// <summary>
        /// 菜品资料查询
        /// </summary>
        private void btnSelItem_Click(object sender, EventArgs e)
        {
            //权限验证
            string TipInfo = string.Empty;
            if (!AuthOper.Authorized(Utils.ToStringEx(this.btnSelItem.Tag), ref TipInfo))
            {
                return;
            }

            FrmItemInfo frm = new FrmItemInfo();
            // The item dialog's SelectItem is forwarded through SechItem, and this form closes too
            // when that dialog ends with OK.
            frm.SelectItem += SechItem;
            frm.ShowDialog();
            if(frm.DialogResult== DialogResult.OK)
                this.Close();
        }

        /// <summary>
        /// Raised with an item code and a price; the caller must subscribe before an item is chosen
        /// in the item dialog.
        /// </summary>
        public event Action<string, decimal> SelItem;
        /// <summary>
        /// 菜品查询，详情
        /// </summary>
        /// <param name="subno"></param>
        /// <param name="price"></param>
        public void SechItem(string subno, decimal price)
        {
            // The price from the item dialog is dropped, and the caller receives 0 as the price.
            SelItem(subno, 0);
        }
        #endregion

        #region 非营业收支

        /// <summary>
        /// 非营业收支
        /// </summary>
        private void btnUnBusine_Click(object sender, EventArgs e)
        {
            //权限验证
            string TipInfo = string.Empty;
            if (!AuthOper.Authorized(Utils.ToStringEx(this.btnUnBusiness.Tag), ref TipInfo))
            {
                return;
            }

            FrmUnBusine qframe = new FrmUnBusine();
            qframe.ShowDialog();
        }

        #endregion

        #region 沽清品项

        private void btnSelOutOfStock_Click(object sender, EventArgs e)
        {
            //权限验证
            string TipInfo = string.Empty;
            if (!AuthOper.Authorized(Utils.ToStringEx(this.btnSelOutOfStock.Tag), ref TipInfo))
            {
                return;
            }
            FrmItemNothing frist = new FrmItemNothing();
            frist.ShowDialog();
        }

        #endregion

        #region 厨打监控

        private void btnKitchen_Click(object sender, EventArgs e)
        {
            FrmKitchenMonitory pFrm = new FrmKitchenMonitory();
            // The monitor receives the badge's current visibility; this button has no permission
            // check.
            pFrm.bVisible = this.lbxCookPrint.Visible;
            pFrm.ShowDialog();
        }

        #endregion

        #endregion

        private void FrmManageMore_Load(object sender, EventArgs e)
        {
            // The three feast buttons are disabled in the designer, so they stay unusable unless a
            // desk was passed and its main_flag is "2" or "3". OpenDesk below creates added desks
            // with main_flag "3".
            if (deskinfo != null)
            {
                if (deskinfo.main_flag == "2" || deskinfo.main_flag == "3")
                {
                    btnFeastDesk.Enabled = true;
                    btnFeastItemDesk.Enabled = true;
                    btnFeastPrice.Enabled = true;
                }
            }
            // With the tip option off, the badge is hidden whatever the count. With it on, a count
            // of 3 shows "3" and a count of 0 hides the badge.
            if (PosConfig.PosInstance.setupOpSet.IsCookPrintTip)
            {
                this.lbxCookPrint.Visible = iPrintNum > 0;
                this.lbxCookPrint.Text = Utils.ToStringEx(iPrintNum);
            }
            else
            {
                this.lbxCookPrint.Visible = false;
            }
        }

        /// <summary>
        /// 会员详情
        /// </summary>
        public event Action<vip_infoParam> RetVipInfo;
        private void btnVip_Click(object sender, EventArgs e)
        {
            //权限验证
            string TipInfo = string.Empty;
            if (!AuthOper.Authorized(Utils.ToStringEx(this.btnVip.Tag), ref TipInfo))
            {
                return;
            }
            FrmVipInfo info = new FrmVipInfo();
            // Member details chosen in FrmVipInfo are forwarded to this form's RetVipInfo
            // subscribers.
            info.RetVipInfo += frm_RetVipInfo;
            info.ShowDialog();
        }

        private void frm_RetVipInfo(vip_infoParam param)
        {
            RetVipInfo(param);
        }

        /// <summary>
        /// 钟点会员详情
        /// </summary>
        public event Action<ZDVipInfo> RetZDVipInfo;
        private void btnZDVip_Click(object sender, EventArgs e)
        {
            //权限验证
            string TipInfo = string.Empty;
            // This handler checks the same permission code as the member button, btnVip.Tag.
            if (!AuthOper.Authorized(Utils.ToStringEx(this.btnVip.Tag), ref TipInfo))
            {
                return;
            }
            FrmZDVipInfo info = new FrmZDVipInfo();
            // The C# compiler selects the frm_RetVipInfo overload that takes ZDVipInfo to match
            // this event's type.
            info.RetZDVipInfo+= frm_RetVipInfo;
            info.ShowDialog();
        }

        private void frm_RetVipInfo(ZDVipInfo param)
        {
            RetZDVipInfo(param);
        }

        private void btnDealQuery_Click(object sender, EventArgs e)
        {
            //权限验证
            string TipInfo = string.Empty;
            if (!AuthOper.Authorized(Utils.ToStringEx(this.btnDealQuery.Tag), ref TipInfo))
            {
                return;
            }
            FrmDealOffList form = new FrmDealOffList();
            form.ShowDialog();
        }

        private void btnDealQuery_MouseEnter(object sender, EventArgs e)
        {
            // Each mouse entry attaches the tooltip text to the shift-query button.
            ToolTip t = new ToolTip();
            t.BackColor = Color.WhiteSmoke;
            t.ShowAlways = true;
            t.SetToolTip(btnDealQuery, "查询所有交班单数据");
        }



        private void btnFeastDesk_Click(object sender, EventArgs e)
        {
            //权限验证
            string TipInfo = string.Empty;
            if (!AuthOper.Authorized(Utils.ToStringEx(this.btnFeastDesk.Tag), ref TipInfo))
            {
                return;
            }

            // Desk numbers containing "_A" are refused with the message shown.
            if (deskinfo.dr_no.Contains("_A"))
            {
                MessageBoxEx.Show("反结账不允许操作宴席加台");
                return;
            }

            // When the sheet reports a lock (bResult true) whose holder in oResult is a different
            // terminal than SysParam.Jh, the lock message is shown and the handler stops. With no
            // lock, or a lock held by this terminal, it continues.
            BizResult oReq = bizSale.IsOrderLock(deskinfo.sheet_no);
            if (oReq != null && oReq.bResult)
            {
                if (Utils.ToStringEx(oReq.oResult) != SysParam.Jh)
                {
                    MessageBoxEx.Show(oReq.errMsg);
                    return;
                }
            }
            // The desk picker opens in add mode for the current desk, and its selection comes back
            // in frm.list.
            FrmChangeDesk frm = new FrmChangeDesk(deskinfo, ControlMethod.add.ToString(), true);
            frm.deskNo = deskinfo.dr_no;
            frm.sheetNo = deskinfo.sheet_no;
            frm.deskName = deskinfo.dr_name;

            frm.ShowDialog();
            if (frm.DialogResult == DialogResult.OK)
            {
                // dr_nos is a field that is never cleared, so a desk number already present is
                // skipped rather than added twice.
                list = frm.list;
                foreach (bi_deskroom_statusParam item in list)
                {
                    if (dr_nos.Contains(item.dr_no))
                        continue;
                    else
                        dr_nos.Add(item.dr_no);
                }
                OpenDesk();
            }

        }

        bi_deskroom_statusParam deskinfo = null;
        BizDeal bizDeal = new BizDeal();
        BizDesk bizDesk = new BizDesk();
        /// <summary>
        /// Desk numbers to add as feast desks, with no duplicates; OpenDesk takes each name from
        /// list by the same position.
        /// </summary>
        List<string> dr_nos = new List<string>();
        List<bi_deskroom_statusParam> list = null;
        private void OpenDesk()
        {
            try
            {
                BizResult oReqMain = new BizResult();
                // The desk row is read again so that its current status, lock, order amount and
                // people count are copied into deskinfo before saving; the terminal, branch,
                // operator and time fields are stamped from SysParam.
                bi_deskroom_statusParam deskInfo = bizDesk.GetDeskInfo(deskinfo.dr_no);

                deskinfo.branch_jg = SysParam.BranchNo;
                deskinfo.jh_no = SysParam.Jh;
                deskinfo.softid = SysParam.softId;
                deskinfo.oper_id = SysParam.operId;
                deskinfo.oper_txt = DateTimeEx.GetNowDate;

                deskinfo.desk_status = deskInfo.desk_status;
                deskinfo.dr_lock = deskInfo.dr_lock;
                deskinfo.order_amt = deskInfo.order_amt;
                deskinfo.man_nums = deskInfo.man_nums;
                //批量新增宴席子台
                if (dr_nos != null && dr_nos.Count > 0)
                {
                    // Each added desk becomes a bi_deskroomcs with main_flag "3". Its maindr_no is
                    // the current desk's own main desk when maindr_no is non-empty, and otherwise
                    // the current desk itself, so desks added from an added desk still link to the
                    // same main desk.
                    List<bi_deskroomcs> deskCs = new List<bi_deskroomcs>();
                    int i = 0;
                    foreach (string item in dr_nos)
                    {
                        bi_deskroomcs deskroomInfo = new bi_deskroomcs
                       {
                           softid = deskinfo.softid,
                           oper_id = deskinfo.oper_id,
                           man_nums = deskInfo.man_nums,
                           woman_nums = 0, //女性人员
                           child_nums = 0, //小孩人员
                           desk_date = deskInfo.desk_date,
                           main_flag = "3",
                           dr_memo = deskInfo.dr_name,
                           maindr_no = deskinfo.maindr_no == "" ? deskinfo.dr_no : deskinfo.maindr_no,
                           dr_no = item,
                           desk_status = deskInfo.desk_status,
                           dr_name = list[i].dr_name,
                           people_nums = deskInfo.people_nums,
                           dr_lock = deskInfo.dr_lock,
                           branch_jg = deskinfo.branch_jg,
                           jh_no = deskinfo.jh_no,
                           oper_txt = deskInfo.oper_txt,
                           sheet_no = deskinfo.sheet_no,
                           sect_no=deskinfo.sect_no,
                           sect_name=deskinfo.sect_name
                       };
                        deskCs.Add(deskroomInfo);
                        i++;
                    }
                    deskinfo.deskInfos = deskCs;
                }
                // The main desk and all added desks are saved in one call through deskInfos.
                oReqMain = bizDesk.OpenDesk(deskinfo);

                if (oReqMain != null && oReqMain.bResult)
                {
                    int i = 1;
                    if (dr_nos != null && dr_nos.Count > 0)
                    {
                        // On success desk_qty grows by the number of added desks. For example, 1
                        // plus two new desks gives 3; with no added desks it is set to 1.
                        i = Utils.ToIntEx(deskinfo.desk_qty) + dr_nos.Count;
                    }
                    deskinfo.desk_qty = i;
                    // DialogResult OK tells the caller that desks were opened and the view must be
                    // refreshed.
                    this.DialogResult = DialogResult.OK;
                    this.Close();
                }
                else
                {
                    // On failure the error message is shown and the form closes without OK.
                    MessageBoxEx.Show("开台失败:" + oReqMain.errMsg);
                    this.Close();
                }
            }
            catch (Exception ex)
            {
                // Exceptions are only logged; the form stays open with no message.
                Log.WriteLog(this.GetType(), ex);
            }
        }

        private void btnFeastItemDesk_Click(object sender, EventArgs e)
        {
            //权限验证
            string TipInfo = string.Empty;
            if (!AuthOper.Authorized(Utils.ToStringEx(this.btnFeastItemDesk.Tag), ref TipInfo))
            {
                return;
            }

            // Same lock rule as the add-desk handler: only a lock held by another terminal blocks
            // the action.
            BizResult oReq = bizSale.IsOrderLock(deskinfo.sheet_no);
            if (oReq != null && oReq.bResult)
            {
                if (Utils.ToStringEx(oReq.oResult) != SysParam.Jh)
                {
                    MessageBoxEx.Show(oReq.errMsg);
                    return;
                }
            }

            FrmFoodChooseDesk frm = new FrmFoodChooseDesk(true);
            frm.deskinfo = deskinfo;
            // Only cart lines still marked isNew are offered; if there are none a message is shown
            // and the desk dialog is not opened.
            frm.list = uCtrlShoppingCart.saleLst.Where(p => p.isNew).ToList();
            if (frm.list == null || frm.list.Count == 0)
            {
                MessageBoxEx.Show("没有未落单的席品");
            }
            else
            {
                frm.ShowDialog();
                if (frm.DialogResult == DialogResult.OK)
                {
                    // Qty is the number of chosen desks, and deskRoom joins their names with ";",
                    // giving for example "A1;A2". With zero desks the form still closes with OK
                    // and no quantity changes.
                    int Qty = frm.deskList.Count;
                    string deskRoom = string.Join(";", frm.deskList.Select(t => t.dr_name));
                    if (Qty > 0)
                    {
                        List<UserItemFood> uFoodLst = uCtrlShoppingCart.saleLst.Where(p => p.isNew).ToList();

                        ChangeQty(uFoodLst, deskRoom, Qty);
                    }
                    DialogResult = DialogResult.OK;
                    Close();
                }
            }
        }

        /// <summary>
        /// Sets each given line's quantity to qnty, the desk count, and writes the desk names into
        /// its memo. Every stock check runs before that line's change, and any failed check returns
        /// at once without refreshing the cart.
        /// </summary>
        private void ChangeQty(List<UserItemFood> uFoodLst, string deskRoom, decimal qnty = 0)
        {
            string prime_id = string.Empty;
            foreach (MILELOR.Food.ControlEx.UserItemFood uFoood in uFoodLst)
            {
                prime_id = uFoood.PrimaryId;
                //主菜先校验所属子菜
                if (uFoood.itemInfo.isPrimary)
                {
                    foreach (MILELOR.Food.ControlEx.UserItemFood itemFood in uFoodLst)
                    {
                        if (!itemFood.itemInfo.isPrimary && itemFood.PrimaryId == prime_id)
                        {
                            if (!FrmCommon.CheckQty(itemFood, qnty, SellWay.OpDesk))
                                return;
                        }
                    }
                }

                //主菜，提前把子菜校验库存
                if (uFoood.itemInfo.isPrimary && (uFoood.itemInfo.itemcs_flag == "1" || uFoood.itemInfo.many_flag == "1"))
                {
                    List<bi_itemParam> subItemLst = new List<bi_itemParam>();
                    //主菜编号
                    foreach (Control ctrl in uCtrlShoppingCart.saleLst)
                    {
                        if (ctrl is UserItemFood)
                        {
                            if (!(ctrl as UserItemFood).itemInfo.isPrimary && (ctrl as UserItemFood).PrimaryId == prime_id)
                            {
                                subItemLst.Add(new bi_itemParam
                                {
                                    item_id = (ctrl as UserItemFood).itemInfo.item_id,
                                    item_name = (ctrl as UserItemFood).itemInfo.item_name,
                                    item_qty = qnty - (ctrl as UserItemFood).item_qty
                                });
                            }
                        }
                    }
                    if (subItemLst.Count > 0)
                    {
                        if (!MILELOR.Food.Model.Static.StaticDelegate._StaTCCheckItemNothing(subItemLst))
                        {
                            return;
                        }
                    }
                }
                else
                {

                    // Other lines are checked only for the increase. For example, a line of 1 with
                    // 3 desks asks for 2 more.
                    if (!MILELOR.Food.Model.Static.StaticDelegate._StaCheckItemNothing(uFoood.itemInfo, qnty - uFoood.item_qty))
                    {
                        return;
                    }
                }

                // For a primary item every cart line with the same PrimaryId is changed: the
                // primary to qnty, and each child to qnty times the child's per-set quantity. For
                // example, 3 desks times 2 per set gives 6. Each change is logged as an order
                // amendment.
                if (uFoood.itemInfo.isPrimary)
                {
                    foreach (Control ctrl in uCtrlShoppingCart.saleLst)
                    {
                        if (ctrl is UserItemFood)
                        {
                            if ((ctrl as UserItemFood).PrimaryId == prime_id)
                            {
                                if ((ctrl as UserItemFood).itemInfo.isPrimary)
                                {

                                    FrmCommon.ChangQty((ctrl as UserItemFood), qnty, SellWay.OpDesk);
                                }
                                else
                                {
                                    FrmCommon.ChangQty((ctrl as UserItemFood), qnty * (ctrl as UserItemFood).itemInfo.item_qty, SellWay.OpDesk);
                                }
                                BizLog.AddOperLog(new pos_log { oper_type = Utils.ToStringEx((int)OpLogType.Order_Im_Amend), item_id = (ctrl as UserItemFood).itemInfo.item_id });
                            }
                        }
                    }
                }
                else
                {
                    FrmCommon.ChangQty(uFoood, qnty, SellWay.OpDesk);
                    BizLog.AddOperLog(new pos_log { oper_type = Utils.ToStringEx((int)OpLogType.Order_Im_Amend), item_id = uFoood.itemInfo.item_id });
                }
                uFoood.SaleMemo = deskRoom;
            }
            // The cart is redrawn once after all lines are changed.
            uCtrlShoppingCart.RefreshSaleLst(false);
        }

        private void btnFeastPrice_Click(object sender, EventArgs e)
        {
            //权限验证
            string TipInfo = string.Empty;
            if (!AuthOper.Authorized(Utils.ToStringEx(this.btnFeastPrice.Tag), ref TipInfo))
            {
                return;
            }

            BizResult oReq = bizSale.IsOrderLock(deskinfo.sheet_no);
            if (oReq != null && oReq.bResult)
            {
                if (Utils.ToStringEx(oReq.oResult) != SysParam.Jh)
                {
                    MessageBoxEx.Show(oReq.errMsg);
                    return;
                }
            }

            // The feast-price dialog receives the caller's cart, the desk, the sign time and both
            // member objects.
            FrmFeastPrice frm = new FrmFeastPrice(uCtrlShoppingCart, deskinfo, signTime, vip_info, zdvip_info);
            frm.ShowDialog();

            if (frm.DialogResult == DialogResult.OK)
            {
                // When the cart has no unsent lines, the sale detail is reloaded from the sheet so
                // that the new prices show.
                if (!uCtrlShoppingCart.IsNew())
                    uCtrlShoppingCart.LoadingSaleDetail(deskinfo.sheet_no, deskinfo, null, null, false);
                DialogResult = DialogResult.OK;
                Close();
            }
        }

        private void btnToken_Click(object sender, EventArgs e)
        {
            // When StaticModel.IsWMVip is set, the gift-voucher function is refused before any
            // permission check.
            if (MILELOR.Food.Model.Static.StaticModel.IsWMVip)
            {
                MessageBoxEx.Show("微盟会员未实现此功能！");
                return;
            }
            //权限验证
            string TipInfo = string.Empty;
            if (!AuthOper.Authorized(Utils.ToStringEx(this.btnToken.Tag), ref TipInfo))
            {
                return;
            }

            FrmGiftVoucher frm = new FrmGiftVoucher();
            frm.ShowDialog();
        }


        private void btnExchang_Click(object sender, EventArgs e)
        {
            //权限验证
            string TipInfo = string.Empty;
            if (!AuthOper.Authorized(Utils.ToStringEx(this.btnToken.Tag), ref TipInfo))
            {
                return;
            }

            FrmVipIntegralExChange frm = new FrmVipIntegralExChange(uCtrlShoppingCart, uCtrlDesk, deskinfo);
            frm.ShowDialog();
        }

        private void btnvipDebt_Click(object sender, EventArgs e)
        {
            if (MILELOR.Food.Model.Static.StaticModel.IsWMVip)
            {
                MessageBoxEx.Show("微盟会员未实现此功能！");
                return;
            }
            //权限验证
            string TipInfo = string.Empty;
            if (!AuthOper.Authorized(Utils.ToStringEx(this.btnToken.Tag), ref TipInfo))
            {
                return;
            }

            FrmVipDebtSettle FrmVipDebt = new FrmVipDebtSettle();
            FrmVipDebt.ShowDialog();
        }

        private void btnRfidManage_Click(object sender, EventArgs e)
        {
            //权限验证
            string TipInfo = string.Empty;
            if (!AuthOper.Authorized(Utils.ToStringEx(this.btnToken.Tag), ref TipInfo))
            {
                return;
            }
            FrmReaderSmartCard frmReader = new FrmReaderSmartCard();
            frmReader.ShowDialog();

        }

        private void btnStorage_Click(object sender, EventArgs e)
        {
            // The storage window has only the IsWMVip gate and no permission check.
            if(MILELOR.Food.Model.Static.StaticModel.IsWMVip)
            {
                MessageBoxEx.Show("微盟会员未实现此功能！");
                return;
            }
            Storage.FrmStorageMain frm = new POS.Storage.FrmStorageMain();
            frm.ShowDialog();
        }

        private void btnSaleReport_Click(object sender, EventArgs e)
        {
            // This handler and the next three open their windows without any permission check.
            SimpleSaleReport.FrmReportMain frm = new SimpleSaleReport.FrmReportMain();
            frm.ShowDialog();
        }

        private void btnInStockSheet_Click(object sender, EventArgs e)
        {
            StockManager.FrmInStockSheet frm = new StockManager.FrmInStockSheet();
            frm.ShowDialog();
        }

        private void butRepaymentSettlement_Click(object sender, EventArgs e)
        {
            Bookkeeping.FrmRepaymentSettlement frm = new Bookkeeping.FrmRepaymentSettlement();
            frm.ShowDialog();
        }

        private void btnDesignBarcodePrint_Click(object sender, EventArgs e)
        {
            MILELOR.Food.Tools.FrmPrintbarCode frm = new MILELOR.Food.Tools.FrmPrintbarCode();
            frm.ShowDialog();
        }

        private void btnDownLoadData_Click(object sender, EventArgs e)
        {
            try
            {
                BizDownData downData = new BizDownData();

                // IsDownLoad reports whether data is available for this terminal's soft id and
                // branch. If none is available, a message says so.
                BizResult reBool = downData.IsDownLoad(SysParam.softId, SysParam.BranchNo);
                if (reBool.bResult)
                {
                    FrmDownData frm = new FrmDownData();
                    DialogResult flg = frm.ShowDialog();
                    // If the download dialog returns No, the handler exits silently; any other
                    // result is reported as a successful download. Exceptions are only logged.
                    if (flg == DialogResult.No) { return; }

                    MessageBoxEx.Show("下载数据成功");
                }
                else
                {
                    MessageBoxEx.Show("没有数据下载");
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
        }

        private void pnlOpenWeb_Paint(object sender, PaintEventArgs e)
        {

        }

        private void btntotCash_Click(object sender, EventArgs e)
        {
            // The cash summary and password windows open without a permission check.
            FrmTotCash form = new FrmTotCash();
            form.ShowDialog();
        }

        private void btnchgpass_Click(object sender, EventArgs e)
        {
            FrmChangedPass form = new FrmChangedPass();
            form.ShowDialog();
        }
    }
}
