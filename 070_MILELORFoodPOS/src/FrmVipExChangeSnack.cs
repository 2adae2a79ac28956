/*
 * Lets a cashier spend a member's points on gift dishes for the current table's sale. On load the
 * form takes the sheet and member from the desk info it was given, fetches the gift list on a
 * background thread behind a modal wait dialog, and shows it in the grid ten rows per page.
 * Ticking rows adds up each gift's num against the member's balance. The exchange button checks
 * the member, password and ticks, then adds each chosen dish to the caller's shopping cart at zero
 * price, writes a negative points flow, and writes an oo_master sheet with detail rows, all under
 * one sheet number. If the sheet save fails, the points are written back and the cart lines just
 * added are hidden and their sold-out counts reversed. The grid's page and filter lists hold the
 * same gift objects as m_Lstpos_gift, so ticks and quantity changes made through the grid are seen
 * by the totals.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing.Text;
using System.Drawing.Imaging;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using MILELOR.Food.ControlEx;
using MILELOR.Food.Model;
using MILELOR.Food.Model.VipIntegralExChange;
using MILELOR.Food.POS.BLL;
using MILELOR.Food.POS.BLL.BizVipIntegral;
using MILELOR.Food.POS.Base;
using MILELOR.Food.POS.ResourcesEx.Properties;
using MILELOR.Food.Model.Static;
using MILELOR.Utility;

using ThoughtWorks.QRCode.Codec;  

namespace MILELOR.Food.POS
{
    public partial class FrmVipExChangeSnack : FormBase
    {

        /// <summary>
        /// Wait dialog that RefreshExChangeData shows modally while the gift list loads; CloseWait
        /// closes it from the worker thread.
        /// </summary>
        FrmWait frmwait = null;
        /// <summary>
        /// 菜品业务处理类
        /// </summary>
        MILELOR.Food.POS.BLL.BizDesk bizDesk = new MILELOR.Food.POS.BLL.BizDesk();
        /// <summary>
        /// 销售业务处理类
        /// </summary>
        MILELOR.Food.POS.BLL.BizSale bizSale = new MILELOR.Food.POS.BLL.BizSale();
        /// <summary>
        /// 会员流水业务处理类
        /// </summary>
        MILELOR.Food.POS.BLL.BizVipFlow bizFlow = new MILELOR.Food.POS.BLL.BizVipFlow();
        /// <summary>
        /// 菜品信息业务处理类
        /// </summary>
        MILELOR.Food.POS.BLL.BizItem bizItem = new MILELOR.Food.POS.BLL.BizItem();
        /// <summary>
        /// 出入库单头业务处理类
        /// </summary>
        MILELOR.Food.POS.BLL.BizVipIntegral.Bizoo_master bizOoMaster = new MILELOR.Food.POS.BLL.BizVipIntegral.Bizoo_master();

       

        /// <summary>
        /// Set to 'V' on load and to 'A' when a member number is queried or a different one is
        /// picked from the query dialog.
        /// </summary>
        private char Operchar = 'V';

        /// <summary>
        /// 会员信息
        /// </summary>
        private vip_infoParam m_VipinfoParam = null;
        /// <summary>
        /// 会员积分兑换礼品菜品List
        /// </summary>
        List<pos_giftParam> m_Lstpos_gift = null;
        /// <summary>
        /// 业务处理
        /// </summary>
        MILELOR.Food.POS.BLL.BizVipIntegral.BizVipIntegral bizVipIntegral = new MILELOR.Food.POS.BLL.BizVipIntegral.BizVipIntegral();
        /// <summary>
        /// Sale picked through btnConnectSale_Click; ClearControlData sets it to null, and
        /// btnAdd_Click treats a non-null value as work in progress.
        /// </summary>
        PosSaleParam m_posSale = new PosSaleParam();
        /// <summary>
        /// Sheet sequence row fetched in btnExChange_Click; m_SysSheetNo is built from its fields
        /// before anything is saved.
        /// </summary>
        sys_sheet_flowParam m_sys_sheetParam = new sys_sheet_flowParam();
        /// <summary>
        /// Shared by the points flow rows and the oo sheet with its detail rows, so the deduction,
        /// any restore and the sheet all carry the same number.
        /// </summary>
        string m_SysSheetNo = string.Empty;
        #region 菜品相关变量
        /// <summary>
        /// 销售单号
        /// </summary>
        string sheetNo = string.Empty;
        /// <summary>
        /// 一级弹出窗体
        /// </summary>
        FrmMainOpt frmItemOpt = new FrmMainOpt();
        /// <summary>
        /// 销售信息
        /// </summary>
        PosSaleParam posSale = new PosSaleParam();
        /// <summary>
        /// 销售主表
        /// </summary>
        pos_master master = new pos_master();
        /// <summary>
        /// 是否是新单销售
        /// </summary>
        bool isNewOrder = true;
        /// <summary>
        /// 是否保存过销售单
        /// </summary>
        bool IsSave = false;
        /// <summary>
        /// 上单修改过需要保存
        /// </summary>
        bool IsUpdateSave = false;
        #endregion

        #region 分页

        /// <summary>
        /// 页码
        /// </summary>
        public int PageIndex = 1;
        /// <summary>
        /// 总页数
        /// </summary>
        int PageCount = 1;
        /// <summary>
        /// 每页显示条数
        /// </summary>
        int PageSize = 10;
        #endregion

        #region 订单
        /// <summary>
        /// Replaced by the constructor with the caller's cart, so the dishes exchanged here are
        /// added to the caller's order and not to this placeholder.
        /// </summary>
        UCtrlShoppingCart uCtrlShoppingCart = new UCtrlShoppingCart(false);
        UCtrlSale uCtrlSale = new UCtrlSale();
        /// <summary>
        /// Supplies the sheet number, dr_no, sect_no and drtype_no used for cart lines and the sale
        /// master; the constructor replaces this default.
        /// </summary>
        private bi_deskroom_statusParam m_DeskInfo = new bi_deskroom_statusParam();
        #endregion

        /// <summary>
        /// 菜品信息列表
        /// </summary>
        List<UserItemFood> itemInfos = new List<UserItemFood>();
        /// <summary>
        /// 销售菜品List
        /// </summary>
        List<PosSaleItemParam> posSaleList = new List<PosSaleItemParam>();

        /// <summary>
        /// 关闭事件
        /// </summary>
        public event Action EventClosed = null;

        #region 构造函数
        /// <summary>
        /// 带菜品构造函数
        /// </summary>
        public FrmVipExChangeSnack(UCtrlShoppingCart shoppCart, UCtrlSale UCtrlSale, bi_deskroom_statusParam deskInfo, vip_infoParam vip_info)
        {
            // Must run first, because the control fields used by the load handler are created
            // here.
            InitializeComponent();
            // The caller's cart and sale control take the place of the instances made by the field
            // initialisers.
            uCtrlShoppingCart = shoppCart;
            uCtrlSale = UCtrlSale;
            m_DeskInfo = deskInfo;
            // May be null; LoadSaleData reloads this member by number so that the balance shown is
            // current.
            m_VipinfoParam = vip_info;
        }

      

        #endregion

        #region "加载"

        private void FrmVipIntegralExChange_Load(object sender, EventArgs e)
        {
            InitControlDate();
            // Every column ends read-only, so ticking is done by the CellClick handler flipping
            // the model's Checked field and not by editing the cell.
            SetdgvItemEditStatus();
            Operchar = 'V';
            // Must be false before the first binding; otherwise the grid would add a column for
            // each property of pos_giftParam next to the designer columns.
            dgvExChangePosGift.AutoGenerateColumns = false;
            LoadSaleData();

        }
        /// <summary>
        /// 初始化界面数据
        /// </summary>
        private void InitControlDate()
        {

        }
        /// <summary>
        /// 将表格中非修改状态设置为只读焦点定位在修改状态
        /// </summary>
        private void SetdgvItemEditStatus()
        {
            // The list is empty, so no column stays editable; adding a column name here makes that
            // column editable.
            List<string> noOnlyDataCol = new List<string>();//设置非项目状态可编辑列表
            foreach (DataGridViewColumn c in dgvExChangePosGift.Columns)
            {
                if (noOnlyDataCol.Contains(c.Name))
                {
                    c.ReadOnly = false;
                }
                else
                {
                    c.ReadOnly = true;
                }
            }
        }
        #endregion
        #region 事件
        /// <summary>
        /// Asks before discarding when a grid source, member or linked sale is held; OK clears the
        /// form, and any other answer keeps the current state.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            if (dgvExChangePosGift.DataSource != null || m_VipinfoParam != null || m_posSale != null)
            {
                DialogResult dr = MessageBoxEx.ShowQuestion("新增前是否放弃本次兑换？");
                if (dr == DialogResult.OK)
                {
                    ClearControlData();
                }
                else
                {

                    return;
                }
            }
            else
            {
                ClearControlData();
            }

        }
        #region "兑换"
        /// <summary>
        /// Runs the whole exchange: the checks, a new sheet number, the cart lines, the points
        /// deduction and then the stock sheet, undoing the deduction and the cart lines when a
        /// later step fails.
        /// </summary>
        private void btnExChange_Click(object sender, EventArgs e)
        {
            // Member and password come first, so a wrong password stops the exchange before the
            // selection is looked at.
            string result = validate();
            if (!string.IsNullOrEmpty(result))
            {
                MessageBoxEx.Show(this, result + "！");
                return;
            }

            // Returns the first problem with the ticked rows or the balance, or an empty string
            // when they pass.
            string reslut1 = CheckRowsExChangeData();
            if (!string.IsNullOrEmpty(reslut1))
            {
                MessageBoxEx.Show(this, reslut1 + "！");
                return;
            }
            // The grid holds the current page or the filtered list, so only ticked rows in that
            // list are exchanged, while CheckIsEnoughIntegral counts ticks across the whole gift
            // list.
            List<pos_giftParam> dtlst = (List<pos_giftParam>)dgvExChangePosGift.DataSource;
            if (dtlst == null || !(dtlst.Count > 0)) return;
            List<pos_giftParam> lstchecled = dtlst.FindAll(x => x.Checked == 1);
            if (lstchecled == null || !(lstchecled.Count > 0)) return;
            // num is qty × gift_num after a quantity change; for example ticked rows with num 100
            // and 250 show 350 in the question below.
            decimal SumIntegral = Convert.ToDecimal(lstchecled.Sum(x => x.num));
            string strmsg = string.Format("本次兑换使用积分：{0} \n\t 积分兑换的订单不允许反结账，\n菜品不允许改价，赠送，退品，折扣等操作！\n\t是否继续！", SumIntegral);
            DialogResult dr = MessageBoxEx.ShowQuestion(strmsg);
            if (dr != DialogResult.OK) return;
            //出入库单
           sys_sheet_flowParam param=new sys_sheet_flowParam();
           param.sheet_id="OO";
           // No points or cart lines have been touched yet, so a null sequence ends the exchange
           // with nothing to undo.
           m_sys_sheetParam= BizSys_Sheet_flow.GetNewSys_sheet_flowParam(param);
           if (m_sys_sheetParam==null)
           {
               MessageBoxEx.Show(this,"获取兑换单号为空！");
               return;
           }
           // The number joins the sheet id, the branch, the sheet date and the sequence value
           // padded to five digits; a sequence value of 42 ends the number in "00042".
           m_SysSheetNo = m_sys_sheetParam.sheet_id + SysParam.BranchNo + m_sys_sheetParam.sheet_date + Convert.ToString(m_sys_sheetParam.sheet_value).PadLeft(5, '0');
            //菜品列表
           List<bi_itemParam> Lstbi_item = new List<bi_itemParam>();
            // Each ticked gift is looked up in the item master; a gift with no matching item is
            // left out without a message.
            foreach (pos_giftParam GiftParam in lstchecled)
            {
                bi_itemParam dr1 = new bi_itemParam();
                dr1.softid = SysParam.softId;
                dr1.item_id = Convert.ToInt32(GiftParam.item_id);
                dr1.item_name = GiftParam.item_name;
                dr1.branch_no = SysParam.BranchNo;
                List<bi_itemParam> ds = bizItem.GetItemList(dr1,false);
                if (ds!=null  && ds.Count>0)
                {
                    // An item counts only when both item_id and item_name match the gift.
                    bi_itemParam item = ds.Find(x => x.item_id == GiftParam.item_id && x.item_name == GiftParam.item_name);
                
                    if (item!=null)
                    {
                        // For example, with gift_num 50, qty 3 and gift_qty 2 the item carries 150
                        // points and a cart quantity of 6.
                        item.Integral = Convert.ToDecimal(GiftParam.gift_num * GiftParam.qty);
                        item.item_qty = Convert.ToDecimal(GiftParam.qty * GiftParam.gift_qty);
                        Lstbi_item.Add(item);
                    }
                }
            }
            // Only items that the cart accepts add to this total, so it can be lower than the sum
            // shown in the confirmation when items are left out or refused.
            decimal amtIntegral = 0;
            if (Lstbi_item.Count>0)
            {
                List<bi_itemParam> Listnew = new List<bi_itemParam>();
                foreach (bi_itemParam itemInfo in Lstbi_item)
                {
                    // All price fields are zeroed on the item so the cart line carries no charge;
                    // the points are recorded in the line memo instead.
                    itemInfo.sale_prc = 0;
                    itemInfo.org_prc = 0;
                    itemInfo.vipdesk_prc = 0;
                    itemInfo.togo_prc = 0;
                    itemInfo.house_prc = 0;
                    itemInfo.integral_rate = 0;
                    itemInfo.viphouse_prc = 0;
                    itemInfo.dist_prc = 0;
                    // Adds the item to the cart at price 0; true adds its points to the total, and
                    // false marks it to be dropped from the list.
                    if (uCtrlSale_EventItemInfoResult(itemInfo, 0.00m))
                    {
                        amtIntegral += itemInfo.Integral;
                    }
                    else
                    {
                        Listnew.Add(itemInfo);
                    }
                }
                // Refused items are removed after the loop, because a List cannot be changed while
                // it is being enumerated.
                if (Listnew!=null && Listnew.Count>0)
                {
                    foreach (bi_itemParam itemInfo in Listnew)
                    {
                        Lstbi_item.Remove(itemInfo);
                    }
                }
            }
           
            // Ends without a points flow or a sheet when no item was accepted or the accepted
            // items carry no points.
            if (amtIntegral <= 0 || Lstbi_item.Count <= 0)
            {
                return;
            }

            // Points are deducted first as a negative flow; the stock sheet is written only after
            // the deduction succeeds.
            BizResult SaveResult = SaveVipExChangeVip_flow(m_VipinfoParam, -amtIntegral);
                if (SaveResult.bResult)
                {
                    //save出入库单+明细
                    SaveResult = SaveVipoo_master(lstchecled, Lstbi_item);
                    // A failed sheet save triggers a compensating positive flow and removal of the
                    // cart lines.
                    if (SaveResult.bResult)
                    {
                        // Raised before the message and Close so the caller can react while this
                        // form is still open.
                        if (EventClosed != null) EventClosed();
                        string strmsg1 = string.Format("兑换成功！\n\t 本次兑换使用积分：{0} \n", amtIntegral);
                        MessageBoxEx.Show(strmsg1);
                        // Tells the code that called ShowDialog that the exchange went through.
                        DialogResult = DialogResult.OK;
                        this.Close();
                    }
                    else
                    {
                        //恢复积分
                        MessageBoxEx.Show("保存兑换明细失败！");
                        // Writes back the same amount under the same sheet number; the outcome is
                        // only reported, and the cart lines are removed either way.
                        BizResult SaveResult1 = SaveVipExChangeVip_flow(m_VipinfoParam, amtIntegral);
                        if (SaveResult1.bResult)
                        {                            
                            MessageBoxEx.Show("已还原会员积分！" + SaveResult1.errMsg);
                        }
                        else
                        {
                            MessageBoxEx.Show("还原会员积分失败！" + SaveResult1.errMsg);
                        }
                        // The points have been handled, so only the cart lines added in this
                        // exchange are left to undo.
                        RemoveuCtrl_Addbi_item(Lstbi_item);              
                    }
                }
                else
                {
                    // Nothing was deducted, so only the cart lines need undoing.
                    MessageBoxEx.Show("扣减会员积分失败！" + SaveResult.errMsg);
                    RemoveuCtrl_Addbi_item(Lstbi_item);
                }
        }


        /// <summary>
        /// Hides the new cart lines for the given items and hands their quantity back to the
        /// sold-out counts, then pushes the edited list back to the cart.
        /// </summary>
        private void RemoveuCtrl_Addbi_item(List<bi_itemParam> Lstbi_item)
        {
            // The whole cart list is kept so it can be passed back to RefreshSaleLst after lines
            // are hidden.
            List<UserItemFood> lstitem = uCtrlShoppingCart.GetAllDelSale();
            // "40" and isNew are the values uCtrlSale_EventItemInfoResult sets on exchange lines,
            // so any new exchange line with a matching item_id is hidden, including lines from an
            // earlier exchange.
            List<UserItemFood> lstselectitem = lstitem.FindAll(x => x.SpecType == "40" && x.isNew == true);
            if (lstselectitem != null && lstselectitem.Count > 0 && Lstbi_item != null && Lstbi_item.Count > 0)
            {
                List<bi_itemParam> lstupdate = new List<bi_itemParam>();
                foreach (UserItemFood item in lstselectitem)
                {
                    foreach (bi_itemParam bi_item in Lstbi_item)
                    {
                        if (item.itemInfo.item_id == bi_item.item_id )
                        {
                            item.Visible = false;
                        
                            // Items whose itemcs_flag is "1" go through the list overload; others
                            // go through the single overload. Both get a negative quantity, so a
                            // line of 2 returns use_qty -2.
                            if (item.itemInfo.itemcs_flag== "1")
                            { 
                                lstupdate.Add(new bi_itemParam() { item_id = item.itemInfo.item_id, item_name = item.itemInfo.item_name, item_qty=0-item.item_qty });
                            }
                            else
                            {
                                // A negative Num skips the sold-out prompt in CheckItemNothing; a
                                // false result returns at once, skipping the cart refresh below.
                                if (!CheckItemNothing(item.itemInfo, 0-item.item_qty))
                                {
                                    return;
                                }
                            }
                            // Cleared after each update, so the list overload is called with one
                            // item at a time.
                            if (lstupdate.Count>0)
                            { 
                                if (!CheckItemNothing(lstupdate))
                                {
                                    return;
                                }
                                lstupdate.Clear();
                            }
                            
                        }

                    }

                }
                // The hidden lines are applied by handing the edited list back, and then a line is
                // reselected in the cart.
                uCtrlShoppingCart.RefreshSaleLst(lstitem, 1);
                uCtrlShoppingCart.SelectItem();

            }


        }


        #endregion

        #region "关闭"
        /// <summary>
        /// 关闭所有并返回上一界面
        /// </summary>
        private void btnCloseFrm_Click(object sender, EventArgs e)
        {
            // Also wired to the title bar's close button; the caller sees Cancel.
            DialogResult = DialogResult.Cancel;
            this.Close();
        }
        #endregion

        #region "查询会员"
        /// <summary>
        /// Handles Enter only. An empty number opens the member query dialog, whose callback fills
        /// the box and reloads the member. A typed number is loaded directly. Either way the gift
        /// list is reloaded, and exceptions are logged.
        /// </summary>
        private void txtVipNo_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Enter)
                {
                    string vip_no = txtVipNo.Text.Trim();
                    if (string.IsNullOrEmpty(vip_no))
                    {
                        FrmVipQuery fqu = new FrmVipQuery(true);
                        fqu.EventResultVipInfo += new Action<string>(frm_EventResultVipInfo);
                        fqu.ShowDialog();
                        // Runs even when the dialog was closed without a choice; with no member it
                        // clears the grid and asks for a member.
                        RefreshExChangeData();
                    }
                    else
                    {
                        frm_EventResultVipInfo(vip_no);
                        RefreshExChangeData();
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmVipExChangeSnack), ex);
            }
        }

        /// <summary>
        /// A blank filter rebinds the current page. Otherwise the whole gift list is narrowed to
        /// gifts whose item_subno or item_name contains the text, and the result is shown unpaged.
        /// </summary>
        private void txtFilter_TextChanged(object sender, EventArgs e)
        {
            string strFilter = txtFilter.Text.Trim();
            if (string.IsNullOrWhiteSpace(strFilter))
            {
                BindVipPosGiftData(PageIndex);
            }
            else
            {
                if (m_Lstpos_gift != null && m_Lstpos_gift.Count > 0)
                {
                    // string.Contains is ordinal and case-sensitive, so "ab" does not match "AB".
                    List<pos_giftParam> dtlst = m_Lstpos_gift.Where(x => x.item_subno.Contains(strFilter) || x.item_name.Contains(strFilter)).ToList();
                    // Setting null first makes the grid drop its old rows before the new list is
                    // bound.
                    dgvExChangePosGift.DataSource = null;
                    dgvExChangePosGift.DataSource = dtlst;
                    foreach (DataGridViewRow r in dgvExChangePosGift.Rows)
                    {
                        // The Operation image column has no data property, so its image is set
                        // again on every row after each binding.
                        r.Cells["Operation"].Value = Resources.数量;
                    }
                }
                else
                {
                    dgvExChangePosGift.DataSource = null;
                }
            }

        }

        /// <summary>
        /// Links an existing sale chosen in FrmVipIntegralConSale: the form is cleared, the sale is
        /// loaded by sheet number, and the member is taken from the sale's vip_no.
        /// </summary>
        private void btnConnectSale_Click(object sender, EventArgs e)
        {

            FrmVipIntegralConSale frm = new FrmVipIntegralConSale();
            if (frm.ShowDialog() == DialogResult.OK)
            {
                // Clearing happens before the sheet number is checked, so an empty choice still
                // leaves the form cleared.
                ClearControlData();
                string sheet_no = frm.m_sheet_no;
                if (string.IsNullOrWhiteSpace(sheet_no)) return;
                m_posSale = GetPosSaleBySheetNo(sheet_no);
                if (m_posSale != null)
                {
                    // ClearControlData keeps m_VipinfoParam, so a sale without a member keeps the
                    // earlier member object while the number box is empty.
                    if (m_posSale.master!=null && m_posSale.master.vip_no!=null)
                    { 
                     m_VipinfoParam = GetVip_InfoParam(m_posSale.master.vip_no);
                    if (m_VipinfoParam == null)
                    {
                        txtVipNo.Text = string.Empty;
                        lblVipName.Text = string.Empty;
                        lblIntegralSum.Text = "0";
                        lblUseIntegral.Text = "0";
                        this.txtVipPwd.Text = string.Empty;
                        txtVipNo.Focus();
                    }
                    else
                    {
                       
                        txtVipNo.Text = m_VipinfoParam.vip_no;
                        lblVipName.Text = m_VipinfoParam.vip_name;
                        lblIntegralSum.Text = m_VipinfoParam.vip_integral.ToStringEx();
                        lblUseIntegral.Text = "0";
                        this.txtVipPwd.Text = string.Empty;
                        RefreshExChangeData();
                       
                    }
                    }
                    // This sheet number is also stamped on the cart lines that
                    // uCtrlSale_EventItemInfoResult builds.
                    this.lblSheetNo.Text = m_posSale.deskStatus.sheet_no;
                    sheetNo = m_posSale.deskStatus.sheet_no;

                }

               
            }
        }
        /// <summary>
        /// Any change to the number clears the password, including changes made by code such as
        /// RefreshVipInfo writing the loaded number back.
        /// </summary>
        private void txtVipNo_TextChanged(object sender, EventArgs e)
        {
            this.txtVipPwd.Text = "";
            this.txtVipPwd.Enabled = true;
        }

        /// <summary>
        /// Like pressing Enter in the number box, except that a typed number goes straight to
        /// RefreshVipInfo and always sets Operchar to 'A'.
        /// </summary>
        private void btnVipQuery_Click(object sender, EventArgs e)
        {
            string vip_no = txtVipNo.Text.Trim();
            if (string.IsNullOrWhiteSpace(vip_no))
            {
                FrmVipQuery fqu = new FrmVipQuery(true);
                fqu.EventResultVipInfo += new Action<string>(frm_EventResultVipInfo);
                fqu.ShowDialog();
                RefreshExChangeData();
            }
            else
            {
                // Writing the trimmed number back raises TextChanged, which clears the password.
                txtVipNo.Text = vip_no;
                RefreshVipInfo();
                RefreshExChangeData();
                Operchar = 'A';
            }
        }

        /// <summary>
        /// Callback from the member query dialog; both branches load the member, and only a number
        /// that differs from the box sets Operchar to 'A'.
        /// </summary>
        void frm_EventResultVipInfo(string vip_no)
        {

            string strvip1 = txtVipNo.Text;
            if (strvip1 != vip_no)
            {
                txtVipNo.Text = vip_no;
                RefreshVipInfo();
                Operchar = 'A';
            }
            else
            {
                txtVipNo.Text = vip_no;
                RefreshVipInfo();
            }
        }


        /// <summary>
        /// Header clicks (row -1) are ignored. The Operation column opens the quantity dialog, and
        /// any other column toggles the row's tick.
        /// </summary>
        private void dgvExChangePosGift_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex == -1 || dgvExChangePosGift.CurrentCell == null) return;
            if ((e.RowIndex != -1))
            {
                List<pos_giftParam> dtlst = (List<pos_giftParam>)dgvExChangePosGift.DataSource;
                if (dtlst == null) return;
                string dgvname = dgvExChangePosGift.Columns[e.ColumnIndex].Name;
                if (dgvname != "Operation")
                {
                    // The row is matched to a gift by item_subno, and Find returns the first
                    // match, so two gifts with the same item_subno both toggle the first one.
                    string item_subno = Convert.ToString(dgvExChangePosGift.Rows[e.RowIndex].Cells["item_subno"].Value);
                    string Checked = Convert.ToString(dgvExChangePosGift.Rows[e.RowIndex].Cells["Checked"].Value);
                    pos_giftParam param = dtlst.Find(x => x.item_subno == item_subno);
                    if (param != null)
                    {
                        if (param.Checked == 1) param.Checked = 0;
                        else param.Checked = 1;
                    }
                    // Repaints the Checked column from the model values changed above.
                    dgvExChangePosGift.Refresh();
                    // The total covers ticks on every page. When it exceeds the balance, the tick
                    // is undone in the model and the label keeps its earlier total.
                    decimal integral = CheckIsEnoughIntegral();
                    if (integral > Convert.ToDecimal(m_VipinfoParam.vip_integral))
                    {
                        MessageBoxEx.Show("会员积分不足！");
                        param.Checked = 0;
                        return;
                    }
                    lblUseIntegral.Text = Convert.ToString(integral);


                }
                else if (dgvname == "Operation")
                {
                    string item_subno = Convert.ToString(dgvExChangePosGift.Rows[e.RowIndex].Cells["item_subno"].Value);
                    string Checked = Convert.ToString(dgvExChangePosGift.Rows[e.RowIndex].Cells["Checked"].Value);
                    // Convert.ToInt32 rounds the current quantity to a whole number for the
                    // dialog's starting value.
                    int qty = Convert.ToInt32(dgvExChangePosGift.Rows[e.RowIndex].Cells["qty"].Value);

                    FrmItemChangeNum frmWeight = new FrmItemChangeNum("", qty);
                    // The quantity dialog confirms with Yes, not OK.
                    if (frmWeight.ShowDialog() == DialogResult.Yes)
                    {
                        decimal changeNum = frmWeight.Result;


                        pos_giftParam param = dtlst.Find(x => x.item_subno == item_subno);
                        // For example, gift_num 80 and a new quantity of 3 give num 240 and qty 3;
                        // the tick and the used-points label are not recalculated here.
                        param.num = changeNum * param.gift_num;
                        param.qty = changeNum;
                        dgvExChangePosGift.Refresh();

                        // Rebinding through the filter handler keeps an active filter, or shows
                        // the current page when none is set.
                        txtFilter_TextChanged(null, null);
                    }
                }
            }
        }

        /// <summary>
        /// Resets the linked sale, the gift list, the grid and the labels; the member object and
        /// the password box are left as they are.
        /// </summary>
        void ClearControlData()
        {
            
            m_posSale = null;
            m_Lstpos_gift = null;
            dgvExChangePosGift.DataSource = null;
            this.txtVipNo.Text = string.Empty;
            this.lblVipName.Text = string.Empty;
            this.lblIntegralSum.Text = string.Empty;
            this.lblUseIntegral.Text = string.Empty;
            this.lblSheetNo.Text = string.Empty;
            // The sheet label ends as "空" (empty), overriding the empty string set just above.
            this.lblSheetNo.Text = "空";
        }
        #endregion
        #endregion
        #region 方法

        /// <summary>
        /// 检查选择积分总数和用户积分总数
        /// </summary>
        /// <returns></returns>
        decimal CheckIsEnoughIntegral()
        {
            // Adds up num over ticked gifts in the whole list, ignoring page and filter; for
            // example ticks with num 120 and 80 give 200, and no list or no ticks give 0.
            decimal SumIntegral = 0.0m;
            if (m_Lstpos_gift != null && m_Lstpos_gift.Count > 0)
            {
                List<pos_giftParam> dtlst = m_Lstpos_gift.Where(x => x.Checked == 1).ToList();
                SumIntegral = Convert.ToDecimal(dtlst.Sum(x => x.num));
            }
            return SumIntegral;
        }
        /// <summary>
        /// Checks in order: a number is entered, the member was found, the member is valid, and the
        /// password matches. Returns the first failure message, or an empty string when all pass.
        /// </summary>
        private string validate(bool isScan = false)
        {
            bool isValidate = true;
            try
            {
                if (string.IsNullOrWhiteSpace(this.txtVipNo.Text))
                {
                   
                    this.txtVipNo.Focus();
                    return "请输入会员号";
                }

                if (m_VipinfoParam == null)
                {
                    return "查询不到会员";
                }
                if (!m_VipinfoParam.is_valid)
                    return "会员已过期";
                // A member with no stored password skips the password comparison.
                if (string.IsNullOrWhiteSpace(m_VipinfoParam.vip_pass))
                {
                    isValidate = false;
                }
                if (isValidate)
                {
                    string str1 = this.txtVipPwd.Text;
                    // The entered text goes through HashEncode.DePwd and is then compared with the
                    // stored vip_pass.
                    str1 = HashEncode.DePwd(str1);

                    if (str1 != m_VipinfoParam.vip_pass)
                        return "会员密码不正确";
                }
            }
            catch (Exception ex)
            {
                // Any exception during the checks is logged and reported as a wrong password.
                Log.WriteLog(typeof(FrmCmpyVipDebt), ex);
                return "会员密码不正确";
            }
            return string.Empty;
        }
        /// <summary>
        /// 检查数据
        /// </summary>
        string CheckRowsExChangeData()
        {
            // Checks that the grid has rows, a bound list, at least one tick and a member, and
            // that the ticked total is above 0 and within the balance; returns the first failure
            // message.
            try
            {
                if (dgvExChangePosGift.Rows.Count <= 0)
                {
                    return "没有菜品可兑换";
                }


                List<pos_giftParam> dtlst = (List<pos_giftParam>)dgvExChangePosGift.DataSource;
                if (dtlst == null)
                {
                    return "没有菜品可兑换";
                }
                List<pos_giftParam> lstchecled = dtlst.FindAll(x => x.Checked == 1);
                if (lstchecled == null || !(lstchecled.Count > 0))
                {
                    return "请勾选需要兑换的菜品";
                }
                if (m_VipinfoParam == null)
                {
                    return "会员信息为空";
                }
                // Uses the ticked rows of the bound list only; for example a total of 300 against
                // a balance of 250 returns a message showing both numbers.
                decimal SumIntegral = Convert.ToDecimal(lstchecled.Sum(x => x.num));
                if (SumIntegral <= 0)
                {
                    return "兑换积分小于或等于0，请检查兑换菜品";
                }
                if (SumIntegral > m_VipinfoParam.vip_integral)
                {
                    string strmsg = "兑换的菜品所需积分："  + Convert.ToString(SumIntegral) + "  会员积分：" + m_VipinfoParam.vip_integral.ToString();
                    return strmsg;
                }

               
            }
            catch (Exception ex)
            {
                // An exception is logged, and the method goes on to return an empty string.
                Log.WriteLog(typeof(FrmVipIntegralExChange), ex);
            }
            return string.Empty;
        }
        /// <summary>
        /// 是否自动保存订单
        /// </summary>
        /// <returns></returns>
        bool IsAutoSaveOrder()
        {
            // Scans the local settings for sys_id "btnIsAutoSaveOrder"; a failed or empty query
            // gives false.
            bool result = false;
            PageQueryResult<sys_localsystemParam> list = BizSystem.GetListLocalValue();
            if (list.bResult && list.LstResult != null && list.LstResult.Count > 0)
            {
                for (int i = 0; i < list.LstResult.Count; i++)
                {
                    // The value must equal "true" exactly, so "True" does not match.
                    if (list.LstResult[i].sys_id == "btnIsAutoSaveOrder" && list.LstResult[i].sys_value == "true")
                        result = true;
                }
            }
            return result;
        }

        /// <summary>
        ///生成vip_flow实体类 添加或修改vipFlow
        /// </summary>
        /// <param name="VipInfo"></param>
        /// <returns></returns>
        private BizResult SaveVipExChangeVip_flow(vip_infoParam VipInfo, decimal integral)
        {
            // Builds and inserts one points flow row for the member and prints a slip when
            // printing is enabled. A negative amount records the deduction text, and zero or a
            // positive amount records the restore text.
            string Remark = "";
            vip_flowParam vipFlow = new vip_flowParam();
            vipFlow.softid = SysParam.softId;
            vipFlow.vip_no = VipInfo.vip_no;
            vipFlow.branch_no = SysParam.BranchNo;
            vipFlow.oper_id = SysParam.operId;
            vipFlow.jh_no = SysParam.Jh;
            // The sign alone picks the type: 150 gives "10", while -150 and 0 give "20".
            vipFlow.oper_type = integral > 0 ? "10" : "20";
            vipFlow.spare_cash = 0;
            vipFlow.give_cash = 0;
            vipFlow.vip_integral = integral;
            // Carries the exchange sheet number so the deduction and any restore match the oo
            // sheet.
            vipFlow.sheet_no = m_SysSheetNo;
            // For example -150 gives the deduction text ending in "-150", and 150 gives the
            // restore text.
            if (integral < 0)
                Remark = string.Format("前台兑换积分：{0}", integral);
            else
                Remark = string.Format("前台兑换失败还原积分：{0}", integral);
            vipFlow.oper_txt = Remark;
           // Nothing is printed when the insert fails.
           BizResult SaveResult= bizFlow.Insert(vipFlow);
           if (SaveResult.bResult)
           {
               // The slip shows the balance held in VipInfo, loaded before this change, together
               // with the amount of this change.
               if (MILELOR.Food.POS.BLL.LocalConfig.IsPrintVIPIntegral)
               {
                   new MILELOR.Food.POS.BLL.BizPrint().PrintVIPIntegral(vipFlow.vip_no.ToStringEx(),VipInfo.vip_name.ToStringEx(), Convert.ToDecimal(VipInfo.vip_integral), integral,Remark);
               }
           }
            
           return SaveResult;
        }
        /// <summary>
        /// 保存出入库单 和 积分兑换关联
        /// </summary>
        /// <param name="VipInfo"></param>
        /// <returns></returns>
        private BizResult SaveVipoo_master(List<pos_giftParam> lstChecked,  List<bi_itemParam> Lstbi_item)
        {
           
            // Builds the oo_master header under m_SysSheetNo with the total points as its memo,
            // then one detail row per item that matches a ticked gift, and inserts them through
            // bizOoMaster.
            int DiscountRate = 1;
            BizResult SaveResult = new BizResult();
          
            if (!(lstChecked != null && Lstbi_item != null && Lstbi_item.Count > 0))
            {
                SaveResult.bResult = false;
            }
            // The sum of the items' Integral values, stored as text in the header memo.
            string amt=Lstbi_item.Sum(x=>x.Integral).ToStringEx();
            oo_masterParam param = new oo_masterParam();
            param.softid = SysParam.softId;
            param.sheet_no = m_SysSheetNo;
            param.trans_no = "05";
            param.inout_type = -1;
            param.branch_no = SysParam.StockNo;//营销公司
            param.sheet_amt = 0;
            param.oper_id = SysParam.operId;
            param.deal_man = SysParam.operId;
            param.oper_date = DateTime.Now;
            param.approve_date = DateTime.Now;
            param.pay_date = DateTime.Now; ;
            param.approve_flag = "1";
            param.m_memo = amt;
            //循环明细
            List<oo_detailParam> aLstParam = new List<oo_detailParam>();
            for (int i = 0; i < Lstbi_item.Count; i++)
            {
                // Matched by item_id only, taking the first ticked gift with that id.
                pos_giftParam GiftParam = lstChecked.Find(
                   x => x.item_id == Lstbi_item[i].item_id
                   );
                if (GiftParam == null) continue;//没有找到相关数据继续循环
                oo_detailParam oo_dtlParam = new oo_detailParam();
                oo_dtlParam.softid = SysParam.softId;
                oo_dtlParam.sheet_no = m_SysSheetNo;
                // Sort numbers follow the item's list position, so skipping the second of three
                // items gives sort numbers 1 and 3.
                oo_dtlParam.sheet_sort = i + 1;
                oo_dtlParam.item_id = Lstbi_item[i].item_id;
                oo_dtlParam.input_bar = "";
                oo_dtlParam.max_pack = 0;
                oo_dtlParam.max_qty = 0;
                oo_dtlParam.unit_no = "";
                // Both quantities take the gift qty, not the cart quantity qty × gift_qty.
                oo_dtlParam.in_qty = GiftParam.qty;
                oo_dtlParam.sub_qty = GiftParam.qty;
                oo_dtlParam.give_qty = 0;
                oo_dtlParam.org_prc = Lstbi_item[i].org_prc;
                oo_dtlParam.real_prc = 0;
                oo_dtlParam.zk_rate = DiscountRate;
                oo_dtlParam.sub_amt = 0;
                // btnExChange_Click zeroed org_prc on these same items before the cart step, so
                // both price fields written here are 0.
                oo_dtlParam.org_amt = Lstbi_item[i].org_prc;
                oo_dtlParam.valid_date = DateTime.Now;
                // Each detail memo holds that item's own points, so the detail memos add up to the
                // header memo when every item finds a gift.
                oo_dtlParam.m_memo = Convert.ToString(Lstbi_item[i].Integral);
                aLstParam.Add(oo_dtlParam);
            }

            param.Listoo_detail = aLstParam;
            SaveResult = bizOoMaster.Insert(param);
            return SaveResult;
        }


        /// <summary>
        /// 销售生成主表
        /// </summary>
        /// <returns></returns>
        private pos_master GetSaleMaster()
        {
            // Builds a new sale master from the desk info and the current sheet number with all
            // amounts at zero, stores it in the master field and returns it.
            DateTime dtime = DateTime.Now;
            master = new pos_master();

            master.appr_flag = "0";
            master.branch_jg = SysParam.BranchNo;// 配置文件中的分公司编码
            master.cust_addr = string.Empty;
            master.cust_name = string.Empty;
            master.cust_tel = string.Empty;
            master.deal_no = string.Empty;
            master.dr_no = m_DeskInfo.dr_no;
            master.free_amt = 0;
            master.jh_no = SysParam.Jh;//收银机号
            master.ml_amt = 0; //毛利
            master.oper_id = SysParam.operId;//收银员号
            master.order_amt = 0;
            master.order_no = string.Empty;
            master.org_amt = 0;//应收金额
            master.pay_amt = 0;//实收金额
            master.pay_status = "00"; // 支付状态
            master.real_amt = 0;//欠款金额
            master.ret_flag = string.Empty;
            master.sale_type = "00";  //销售状态 
            master.sect_no = m_DeskInfo.sect_no;           
            master.service_amt = 0;//服务费
            master.service_man = m_DeskInfo != null ? m_DeskInfo.oper_id : string.Empty;//服务员信息
            master.sheet_no = sheetNo;//销售单号
            master.sheet_type = "11";
            master.softid = SysParam.softId;
            master.vip_no = string.Empty;//会员卡号
            master.zk_man = string.Empty;
            master.pos_memo = "";
            master.pos_frm = "PC";
            master.pos_ver = 1;
            master.ret_memo = "";
            // Sign time and discount are carried over only when posSale already has a master.
            if (this.posSale.master != null)
            {
                master.sign_time = posSale.master.sign_time;
                master.discount = posSale.master.discount;
            }
            master.order_type = "0";

            return master;
        }


        #region uctrlSale菜品方法
        /// <summary>
        /// Adds one item to the cart as an exchange line at the given price. After a sold-out
        /// check, an add-on item opens the add-on dialog and a multi-spec item opens the spec
        /// dialog, and either adds the main line plus child lines. Any other item is added
        /// directly. Returns true only when the main line was added; a cancelled dialog, a sold-out
        /// refusal or an exception gives false.
        /// </summary>
        bool uCtrlSale_EventItemInfoResult(bi_itemParam itemInfo, decimal sale_prc)
        {
            try
            {
                bool isSaleAdd = true;

                // Runs before the line is built, so a refused item never reaches the cart.
                if (!StaticDelegate._StaCheckItemNothing(itemInfo, 0))
                {
                    return false;
                }
                string strsaleMemo = "";
                PosSaleItemParam posSaleItem = new PosSaleItemParam();
                posSaleItem.item = Utils.CopyValue<bi_itemParam, bi_itemParam>(itemInfo);
                posSaleItem.item.is_integral = false;
                posSaleItem.item.integral_rate = 0;
                posSaleItem.spec_type = "40";
                posSaleItem.salePrc = sale_prc;
                posSaleItem.sheetNo = sheetNo;
                posSaleItem.vipType = m_VipinfoParam.viptype_no;
                posSaleItem.unitType = itemInfo.unit_type;
                posSaleItem.sellType = SellWay.竞品退货;
                posSaleItem.retQty = 0;
                posSaleItem.giveQty = 0;
                posSaleItem.isClick = false;
                posSaleItem.sPrimaryId = string.Empty;
                posSaleItem.isNew = true;
                posSaleItem.sheetSort = -1;

                posSaleItem.retMemo = "";
                posSaleItem.disMemo = "";
                posSaleItem.giveMemo = "";
                posSaleItem.tmpItemFlag = "";
                posSaleItem.tmpItemName = "";

                // The points go in the line memo; an item carrying 150 points gets "积分：-150".
                strsaleMemo = string.Format("积分：-{0}", itemInfo.Integral);

                posSaleItem.saleMemo = strsaleMemo;
                posSaleItem.item_size = itemInfo.item_size;
                // Fixed at 1 and used as the multiplier for child quantities below.
                int qty = 1;
                if (m_DeskInfo != null)
                {
                    posSaleItem.dr_type = m_DeskInfo.drtype_no;
                    // The quantity is at least 1: 6 stays 6, and 0.5 becomes 1; this is set only
                    // when desk info is present.
                    posSaleItem.item_qty = itemInfo.item_qty > 1 ? itemInfo.item_qty : 1;
                    posSaleItem.sjitem_qty = posSaleItem.item_qty;
                }

                // The assignment inside the condition stores the test result in isPrimary and
                // branches on it: itemcs_flag "1" with many_flag not "1".
                if (posSaleItem.item.isPrimary = (posSaleItem.item.itemcs_flag == "1" && posSaleItem.item.many_flag != "1"))
                {
                    #region 加料
                    bi_itemcsParam param = new bi_itemcsParam();
                    param.softid = SysParam.softId;
                    param.item_id = posSaleItem.item.item_id;
                    param.main_name = posSaleItem.item.item_name;
                    FrmItemDetailcs frmDetail = new FrmItemDetailcs(param);
                    // The dialog fills the itemInfos field through this callback before ShowDialog
                    // returns, and the loops below read that field.
                    frmDetail.GetSaleLst += new Action<bool, List<UserItemFood>>(frmDetail_GetSaleLst);
                    frmDetail.ShowDialog();

                    if (frmDetail.DialogResult == DialogResult.OK)
                    {
                        List<bi_itemParam> lstbi_item = new List<bi_itemParam>();
                        // itemInfos is the field set by the callback; when the callback did not
                        // run, it still holds an earlier list.
                        foreach (UserItemFood itemFood in itemInfos)
                        {
                            itemFood.item_qty = itemFood.itemInfo.item_qty * qty;
                            lstbi_item.Add(itemFood.itemInfo);
                        }

                        // The chosen add-ons are checked as a group before anything is added, so
                        // one refused add-on stops the whole item.
                        if (!StaticDelegate._StaTCCheckItemNothing(lstbi_item))
                        {
                            return false;
                        }
                        posSaleItem.sPrimaryId = frmDetail.sPrimaryId;

                        // The main line goes in first; if it is refused, no child lines are added.
                        bool isAdd = uCtrlShoppingCart.AddSaleItem(posSaleItem, false, 0);
                        if (!isAdd) return false;
                        int index = 1;
                        foreach (UserItemFood itemFood in itemInfos)
                        {
                            PosSaleItemParam posSaleItem1 = new PosSaleItemParam();
                            posSaleItem1.item = itemFood.itemInfo;
                            posSaleItem1.sPrimaryId = itemFood.PrimaryId;
                            posSaleItem1.salePrc = sale_prc;
                            posSaleItem1.item.is_integral = false;
                            posSaleItem1.item.integral_rate = 0;
                            posSaleItem1.spec_type = "40";
                            posSaleItem1.sheetNo = sheetNo;
                            posSaleItem1.vipType = m_VipinfoParam.viptype_no;
                            posSaleItem1.unitType = itemFood.unit_type;
                            posSaleItem1.sellType = SellWay.竞品退货;
                            // For example, an add-on with quantity 2 under a main line of 6 gets
                            // 12.
                            posSaleItem1.item_qty = itemFood.item_qty * posSaleItem.item_qty;
                            posSaleItem1.retQty = 0;
                            posSaleItem1.giveQty = 0;
                            posSaleItem1.isClick = false;
                            posSaleItem1.isNew = true;
                            // Child lines get sheetSort -2 and a sheetChildSort counting from 1,
                            // while the main line carries -1.
                            posSaleItem1.sheetSort = -2;
                            posSaleItem1.sheetChildSort = index;
                            posSaleItem1.retMemo = "";
                            posSaleItem1.disMemo = "";
                            posSaleItem1.giveMemo = "";
                            // Every child memo repeats the main item's points, not the child's
                            // own.
                            strsaleMemo = string.Format("积分：-{0}", itemInfo.Integral);

                            posSaleItem1.saleMemo = strsaleMemo;
                            posSaleItem1.tmpItemFlag = "";
                            posSaleItem1.post_flag = "0";
                            posSaleItem1.item_size = itemFood.itemInfo.item_size;
                            posSaleItem1.tmpItemName = "";

                            // Children that have their own sale price are flagged with add_pri
                            // "1".
                            if (itemFood.sale_prc > 0)
                            {
                                itemFood.itemInfo.add_pri = "1";
                            }
                            // The result of adding a child line is not checked.
                            uCtrlShoppingCart.AddSaleItem(posSaleItem1, false, 0);
                            index++;
                        }
                    }
                    else
                    {
                        // A cancelled dialog makes btnExChange_Click drop this item from the
                        // exchange.
                        isSaleAdd = false;
                        return false;
                    }
                    #endregion

                }
                else if (posSaleItem.item.many_flag == "1" && posSaleItem.item.itemcs_flag != "1")
                {
                    #region 单菜品多规格
                    // Multi-spec branch: many_flag "1" with itemcs_flag not "1"; it uses the same
                    // pattern as the add-on branch.
                    FrmItemMany frmMany = new FrmItemMany(posSaleItem.item);
                    frmMany.GetSaleLst += new Action<bool, List<UserItemFood>, decimal>(frmMany_GetSaleLst);
                    frmMany.ShowDialog();
                    if (frmMany.DialogResult == DialogResult.OK)
                    {
                        List<bi_itemParam> lstbi_item = new List<bi_itemParam>();
                        foreach (UserItemFood itemFood in itemInfos)
                        {
                            lstbi_item.Add(itemFood.itemInfo);
                        }

                        if (!StaticDelegate._StaTCCheckItemNothing(lstbi_item))
                        {
                            return false;
                        }

                        //主项
                        posSaleItem.sPrimaryId = frmMany.sPrimaryId;
                        // The main line is marked primary here explicitly, since the condition
                        // above set isPrimary to false for this branch.
                        posSaleItem.item.isPrimary = true;
                        bool isAdd = uCtrlShoppingCart.AddSaleItem(posSaleItem, false, 0);
                        if (!isAdd) return false;
                        //加料
                        int index = 1;
                        foreach (UserItemFood itemFood in itemInfos)
                        {
                            // Child quantity is its own item_qty × 1, then multiplied again by the
                            // main line's quantity below.
                            itemFood.item_qty = itemFood.itemInfo.item_qty * qty;
                            PosSaleItemParam posSaleItem1 = new PosSaleItemParam();
                            posSaleItem1.item = itemFood.itemInfo;

                            posSaleItem1.item_qty = itemFood.item_qty * posSaleItem.item_qty;
                            posSaleItem1.sPrimaryId = itemFood.PrimaryId;
                            posSaleItem1.item.is_integral = false;
                            posSaleItem1.item.integral_rate = 0;
                            posSaleItem1.spec_type = "40";
                            posSaleItem1.salePrc = sale_prc;
                            posSaleItem1.sheetNo = sheetNo;
                            posSaleItem1.vipType = m_VipinfoParam.viptype_no;
                            posSaleItem1.unitType = itemFood.unit_type;
                            posSaleItem1.sellType = SellWay.竞品退货;
                            posSaleItem1.retQty = 0;
                            posSaleItem1.giveQty = 0;
                            posSaleItem1.isClick = false;
                            posSaleItem1.isNew = true;
                            posSaleItem1.sheetSort = -2;
                            posSaleItem1.sheetChildSort = index;
                            posSaleItem1.retMemo = "";
                            posSaleItem1.disMemo = "";
                            posSaleItem1.giveMemo = "";
                            strsaleMemo = string.Format("积分：-{0}", itemInfo.Integral);

                            posSaleItem1.saleMemo = strsaleMemo;
                            posSaleItem1.tmpItemFlag = "";
                            posSaleItem1.tmpItemName = "";
                            if (itemFood.sale_prc > 0)
                            {
                                itemFood.itemInfo.add_pri = "1";
                            }
                            uCtrlShoppingCart.AddSaleItem(posSaleItem1, false, 0);
                            index++;
                        }

                    }
                    else
                    {
                        isSaleAdd = false;
                        return false;
                    }
                    #endregion
                }
                else
                {
                    // Plain item: a single line, and a refusal returns false.
                    bool isAdd = uCtrlShoppingCart.AddSaleItem(posSaleItem, false, 0);
                    if (!isAdd) return false;
                }

                if (isSaleAdd)
                {
                    // Totals are recalculated and a line is selected only after a successful add.
                    uCtrlShoppingCart.StatisTotal();
                    uCtrlShoppingCart.SelectItem();
                }
                return true;
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
                return false;
            }
        }

        /// <summary>
        /// 加料
        /// </summary>
        /// <param name="isContainDetail"></param>
        /// <param name="itemInfos"></param>
        void frmDetail_GetSaleLst(bool isContainDetail, List<UserItemFood> itemInfos)
        {
            // Keeps the add-on list so the branch in uCtrlSale_EventItemInfoResult can read it
            // after ShowDialog returns.
            this.itemInfos = itemInfos;

        }
        /// <summary>
        /// 单品多规格
        /// </summary>
        /// <param name="isContainDetail"></param>
        /// <param name="itemInfos"></param>
        /// <param name="qty"></param>
        void frmMany_GetSaleLst(bool isContainDetail, List<UserItemFood> itemInfos, decimal qty)
        {
            // Keeps the spec list; the qty argument is not stored.
            this.itemInfos = itemInfos;
        }
        #endregion

        #region "弹出数字键盘"
        private void buttonForImage1_Click(object sender, EventArgs e)
        {
            // Acts as a toggle: an open number pad is closed, and otherwise one is opened for the
            // member number box.
            if (Application.OpenForms["FrmNumKeyBoard"] != null)
            {
                Application.OpenForms["FrmNumKeyBoard"].Close();
                return;
            }
            ShowKeyBorard.ShowNum(this, txtVipNo);
        }
        #endregion

        #region "弹出QWE键盘"
        private void buttonForImage2_Click(object sender, EventArgs e)
        {
            // Blocks the UI thread for 300 ms before toggling the keyboard for the password box.
            Thread.Sleep(300);
            if (FrmKeyBorad())
                return;
            ShowKeyBorard.ShowKeyborad(this, txtVipPwd, 0, 8);
        }
        #endregion


        /// <summary>
        /// 判断ＱＷＥ键盘窗口是否加载过并关闭
        /// </summary>
        /// <returns></returns>
        public Boolean FrmKeyBorad()
        {

            // Finds the keyboard by form name; when it is open it is closed and true is returned,
            // so a second click hides it.
            if (Application.OpenForms["FrmKeyBorad"] != null)
            {
                Application.OpenForms["FrmKeyBorad"].Close();
                return true;

            }
            return false;
        }

        #region 分页相关
        private void butPreviousPage_Click(object sender, EventArgs e)
        {
            // Going below page 1 puts the index back to 1 and shows a message without rebinding.
            PageIndex--;
            if (PageIndex < 1)
            {
                PageIndex = 1;
                MessageBoxEx.Show("当前已经是最小页！");
            }
            else
                BindVipPosGiftData(PageIndex);
        }

        private void ButNextPage_Click(object sender, EventArgs e)
        {
            // For example, with 3 pages a click on page 3 makes 4, which is put back to 3 with a
            // message.
            PageIndex++;
            if (PageIndex > PageCount)
            {
                PageIndex = PageCount;

                MessageBoxEx.Show("当前已经是最大页！");
            }
            else
                BindVipPosGiftData(PageIndex);

        }
        //设置 页码/总页数
        private void PageNumberShow()
        {
            try
            {
                // Marshals to the UI thread when called from another thread. A PageCount of 0
                // shows "0/0", and otherwise the label shows the current page over the page count.
                if ((this.labelEx3.InvokeRequired))
                {
                    this.labelEx3.Invoke(new ThreadStart(delegate
                    {
                        if (PageCount == 0)
                        {
                            this.labelEx3.Text = (0).ToString() + "/" + PageCount.ToString();
                        }
                        else
                        {
                            this.labelEx3.Text = PageIndex.ToString() + "/" + PageCount.ToString();
                        }
                    }));
                }
                else
                {
                    if (PageCount == 0)
                    {
                        this.labelEx3.Text = (0).ToString() + "/" + PageCount.ToString();
                    }
                    else
                    {
                        this.labelEx3.Text = PageIndex.ToString() + "/" + PageCount.ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmLogin), ex);
            }

        }

        #endregion
        #region "查询整单菜以及菜品信息"
        /// <summary>
        /// 根据单号查询销售单
        /// </summary>
        /// <returns></returns>
        private PosSaleParam GetPosSaleBySheetNo(string Sheet_no)
        {

            try
            {

                // Returns the loaded sale only when the call succeeded and has a result; any
                // failure or exception gives null without logging.
                PageQueryResult<PosSaleParam> ret = bizSale.GetSale(SysParam.softId, Sheet_no);
                if (ret != null && ret.bResult && ret.Result != null)
                {
                    return ret.Result;
                }
                else
                {
                    return null;
                }

            }
            catch (Exception)
            {
                return null;
            }
        }
        #endregion


        #region "查询会员详情"
        /// <summary>
        /// 会员明细查询
        /// </summary>
        /// <returns></returns>
        private vip_infoParam GetVip_InfoParam(string vip_no)
        {
            // Queries members by number and then keeps only an exact vip_no match, so a result
            // list without the exact number gives null. Exceptions are logged and give null.
            vip_infoParam t = new vip_infoParam();
            try
            {
                BizVipInfo vipInfo = new BizVipInfo();

                t.querType = "query";
                t.querValue = vip_no;
                t.softid = SysParam.softId;
                List<vip_infoParam> lstvipinfo = vipInfo.Select(t).LstResult;
                if (lstvipinfo != null && lstvipinfo.Count > 0)
                {
                    // Find returns the first exact match.
                    vip_infoParam param = lstvipinfo.Find(x => x.vip_no == vip_no);
                    return param;
                }
                return null;
            }
            catch (Exception ex)
            {
                Log.WriteDebug(typeof(FrmVipDebtSettle), ex);
                return null;
            }
        }
        #endregion
        #region "查询会员兑换礼品菜品"

        /// <summary>
        /// 查询会员积分兑换礼品菜品
        /// </summary>
        private List<pos_giftParam> GetListVipPos_gift(pos_giftParam Param)
        {
            // Both date bounds are set to the current time before querying.
            Param.softid = SysParam.softId;
            Param.date_start = DateTime.Now;
            Param.date_end = DateTime.Now;
            PageQueryResult<pos_giftParam> result = bizVipIntegral.GetListVipPos_gift(Param);
            if (result.LstResult != null && result.bResult)
            {
                return result.LstResult;
            }
            else
            {
                // Called from the worker thread in RefreshExChangeData, so this message is shown
                // from that thread; null is returned after it.
                MessageBoxEx.Show(this, "查询会员积分兑换礼品菜品失败！\n\t " + result.errMsg);
                return null;
            }
        }
        #endregion


        #region 加载销售单
        /// <summary>
        /// 加载销售单
        /// </summary>
        private void LoadSaleData()
        {
            // Runs on load: it clears the form, stops when the desk has no sheet, reloads and
            // shows the member, and then shows the section and sheet number.
            ClearControlData();
            string deskSheetNo = m_DeskInfo.sheet_no;
            // Returning here leaves the section label at its designer text and the sheet label at
            // "空".
            if (string.IsNullOrWhiteSpace(deskSheetNo)) return;
            // The member passed in is loaded again so the balance is current. A member that can
            // no longer be found is treated as no member.
            if (m_VipinfoParam != null)
                m_VipinfoParam = GetVip_InfoParam(m_VipinfoParam.vip_no);
            // Without a member the labels read 0 and focus goes to the number box, so the cashier
            // can enter one; the gift list is not loaded.
            if (m_VipinfoParam == null)
            {
                txtVipNo.Text = string.Empty;
                lblVipName.Text = string.Empty;
                lblIntegralSum.Text = "0";
                lblUseIntegral.Text = "0";
                this.txtVipPwd.Text = string.Empty;
                txtVipNo.Focus();
            }
            else
            {

                txtVipNo.Text = m_VipinfoParam.vip_no;
                lblVipName.Text = m_VipinfoParam.vip_name;
                lblIntegralSum.Text = m_VipinfoParam.vip_integral.ToStringEx();
                lblUseIntegral.Text = "0";
                this.txtVipPwd.Text = string.Empty;
                RefreshExChangeData();

            }

            // The section name comes from bizDesk, not from the desk info.
            bi_sectinfoParam bsect = bizDesk.GetSectModel();
            lblSect.Text = bsect.sect_name;
            this.lblSheetNo.Text = m_DeskInfo.sheet_no;
            sheetNo = m_DeskInfo.sheet_no;
        }

        private void RefreshVipInfo()
        {
            // Reloads the member from the trimmed number. When nothing is found the labels are
            // cleared but the typed number stays. When found, writing the number back raises
            // TextChanged, which clears the password.
            string strvipnum = txtVipNo.Text.Trim();
            m_VipinfoParam = GetVip_InfoParam(strvipnum);
            if (m_VipinfoParam == null)
            {
                lblVipName.Text = string.Empty;
                lblIntegralSum.Text = "0";
                lblUseIntegral.Text = "0";
                this.txtVipPwd.Text = string.Empty;
                txtVipNo.Focus();
            }
            else
            {
                txtVipNo.Text = m_VipinfoParam.vip_no;
                lblVipName.Text = m_VipinfoParam.vip_name;
                lblIntegralSum.Text = m_VipinfoParam.vip_integral.ToStringEx();
                lblUseIntegral.Text = "0";
                this.txtVipPwd.Text = string.Empty;
            }
        }
        private void RefreshExChangeData()
        {
            // Without a member the list and grid are cleared and the cashier is asked to look up a
            // member first.
            if (m_VipinfoParam == null)
            {
                m_Lstpos_gift = null;
                dgvExChangePosGift.DataSource = null;
                MessageBoxEx.Show("请查询会员再继续操作！");
                return;
            }
            try
            {

                // Created before the thread starts so that CloseWait from the worker finds it.
                frmwait = new FrmWait("");

                // The worker fetches the list, closes the wait dialog, and binds page 1 through
                // Invoke; the modal loop of the wait dialog on the UI thread keeps serving those
                // calls.
                Thread thread = new Thread(new ThreadStart(delegate
                {
                    try
                    {
                        pos_giftParam param = new pos_giftParam();
                        m_Lstpos_gift = GetListVipPos_gift(param);
                        // An empty list gives a warning but is still bound, which clears the grid.
                        if (m_Lstpos_gift==null || !(m_Lstpos_gift.Count>0))
                        {
                            MessageBoxEx.Show(this,"请先到后台设置兑换的礼品！");
                        }
                            // Every reload starts again at page 1.
                            CloseWait();
                            PageIndex = 1;
                            BindVipPosGiftData(1);
                        
                     
                    }
                    catch (Exception ex)
                    {
                        // A failure here is logged and the wait dialog is closed.
                        Log.WriteLog(GetType(), ex);
                        CloseWait();
                    }
                }));

                // A background thread does not keep the process alive when the form is closed.
                thread.IsBackground = true;
                thread.Start();
                // Blocks the form until CloseWait closes the dialog from the worker.
                frmwait.ShowDialog();
            }
            catch (Exception ex)
            {
                Log.WriteLog(GetType(), ex);
            }
          
        }
        /// <summary>
        /// The parameter hides the field of the same name; callers pass the field. Rows are sorted
        /// by gift_num descending and cut into pages of PageSize. For example 23 gifts give 3
        /// pages, and page 3 shows gifts 21 to 23. An empty list clears the grid but leaves
        /// PageCount and the page label unchanged.
        /// </summary>
        private void BindVipPosGiftData(int PageIndex)
        {
            // Invoke runs the body on the UI thread whether this is called from the worker or from
            // a click.
            this.Invoke(new ThreadStart(delegate()
            {
            if (m_Lstpos_gift != null && m_Lstpos_gift.Count > 0)
                {

                    PageCount = Convert.ToInt32(Math.Ceiling(m_Lstpos_gift.Count / Convert.ToDouble(PageSize)));
                    PageNumberShow();
                    // The sort is recomputed on each call, and LINQ ordering is stable, so gifts
                    // with equal gift_num keep their list order across pages.
                    List<pos_giftParam> dt = m_Lstpos_gift.OrderByDescending(x => x.gift_num).Skip((PageIndex - 1) * PageSize).Take(PageSize).ToList();
                    // Setting null first makes the grid drop its old rows before the new page is
                    // bound.
                    dgvExChangePosGift.DataSource = null;
                    dgvExChangePosGift.DataSource = dt;
                    foreach (DataGridViewRow r in dgvExChangePosGift.Rows)
                    {
                        r.Cells["Operation"].Value = Resources.数量;
                    }
                }
                else
                {
                    dgvExChangePosGift.DataSource = null;
                }
            }));
        }

        #endregion


        private void buttonForImage3_Click(object sender, EventArgs e)
        {
            // Same toggle as the password keyboard, here for the filter box.
            Thread.Sleep(300);
            if (FrmKeyBorad())
                return;
            ShowKeyBorard.ShowKeyborad(this, txtFilter, 0, 8);
        }
        /// <summary>
        /// Toggles between select all ("全选") and clear all ("反选") for the rows currently bound,
        /// which means the page or the filtered list.
        /// </summary>
        private void chxAllelection_Click(object sender, EventArgs e)
        {

            
            if (chxAllelection.Text == "全选")
            {
                List<pos_giftParam> dtlst = (List<pos_giftParam>)dgvExChangePosGift.DataSource;
                if (dtlst == null) return;
                foreach (pos_giftParam param in dtlst)
                {
                    param.Checked = 1;
                }
                dgvExChangePosGift.Refresh();
                decimal integral = CheckIsEnoughIntegral();
                // Over the balance, a warning is shown but the ticks stay and the used-points
                // label keeps its old value.
                if (integral > Convert.ToDecimal(m_VipinfoParam.vip_integral))
                {
                    MessageBoxEx.Show("会员积分不足！");
                }
                else
                    lblUseIntegral.Text = Convert.ToString(integral);
                chxAllelection.Text = "反选";
               
            }
            else if (chxAllelection.Text == "反选")
            {
                // Clearing the bound rows can leave ticks on other pages, so the total can still
                // exceed the balance.
                List<pos_giftParam> dtlst = (List<pos_giftParam>)dgvExChangePosGift.DataSource;
                if (dtlst == null) return;
                foreach (pos_giftParam param in dtlst)
                {
                    param.Checked = 0;
                }
                dgvExChangePosGift.Refresh();
                decimal integral = CheckIsEnoughIntegral();
                if (integral > Convert.ToDecimal(m_VipinfoParam.vip_integral))
                {
                    MessageBoxEx.Show("会员积分不足！");
                }
                else
                    lblUseIntegral.Text = Convert.ToString(integral);
                chxAllelection.Text = "全选";
            }
        }
        #region 关闭等待窗体
        private void CloseWait()
        {
            // Marshals Close to the dialog's thread when called from the worker; a null dialog is
            // skipped.
            if (frmwait != null)
            {
                if (frmwait.InvokeRequired)
                    frmwait.Invoke(new ThreadStart(delegate
                    {
                        frmwait.Close();
                    }));
                else
                    frmwait.Close();
            }

        }
        #endregion
        #region
        /// <summary>
        /// 检查本地菜品是否沽清
        /// </summary>
        /// <param name="itemInfo"></param>
        /// <param name="Num"></param>
        /// <returns></returns>
        bool CheckItemNothing(bi_itemParam itemInfo, decimal Num = 0)
        {
            // Checks the remaining sold-out quantity for one item and records the use. Num 0 uses
            // the item's own quantity, and any other Num is used as given. Items without a
            // sold-out record are neither checked nor updated.
            decimal item_qty = 0;
            bool Validated = true;
            try
            {

                // A negative Num, as sent by RemoveuCtrl_Addbi_item, skips the prompt below and is
                // recorded as a negative use.
                if (Num == 0)
                {
                    item_qty = itemInfo.item_qty;
                }
                else
                {
                    item_qty = Num;
                }
                decimal odd_qty = 0;
                // True only when the item has a sold-out record; odd_qty then holds the remaining
                // quantity.
                if (CheckItemNothing(itemInfo.item_name, itemInfo.item_id, ref odd_qty))
                {
                    if (item_qty > 0)
                    {
                        // For example, 5 wanted with 3 remaining, or anything wanted with 0
                        // remaining, goes to the configured rule.
                        if (odd_qty <= 0 || item_qty > odd_qty)
                        {
                            string mesgType = MILELOR.Food.POS.BLL.LocalConfig.IsItemNothingSale;
                            if (mesgType == "不允许销售")
                            {
                                // "不允许销售" (sale not allowed) blocks with a message showing the
                                // remaining quantity, or a sold-out message when none remains.
                                if (item_qty != 0 && odd_qty > 0)
                                    MessageBoxEx.Show("[" + itemInfo.item_name + "] 今日剩余量为" + odd_qty + "，不允许再添加！");
                                else
                                    MessageBoxEx.Show("[" + itemInfo.item_name + "] 今日已经沽清");
                                return false;

                            }
                            else if (mesgType == "允许销售但提醒")
                            {
                                DialogResult result = DialogResult.None;
                                if (item_qty != 0 && odd_qty > 0)
                                    result = MessageBoxEx.ShowQuestion("[" + itemInfo.item_name + "] 今日剩余数量为" + odd_qty + "，是否继续销售？");
                                else
                                    result = MessageBoxEx.ShowQuestion("[" + itemInfo.item_name + "] 今日已经沽清，是否继续销售？");
                                // Under "允许销售但提醒" (allow but warn) only Cancel stops; any other
                                // answer goes on to record the use.
                                if (result == DialogResult.Cancel)
                                {
                                    return false;
                                }
                            }

                        }
                    }
                    // The use is recorded even when it exceeds the remaining quantity, once the
                    // rule allowed it. An update failure is only logged.
                    bi_itemnothingParam param = new bi_itemnothingParam();
                    param.softid = SysParam.softId;
                    param.branch_jg = SysParam.BranchNo;
                    param.item_id = itemInfo.item_id;
                    param.use_qty = item_qty;

                    BizResult result1 = new MILELOR.Food.POS.BLL.BizItemNothing().Update(param);
                    // An update failure does not change the result; it is logged with the item id
                    // and quantity.
                    if (!result1.bResult)
                    {
                        Utility.Log.WriteLog(this.GetType(), "异常信息未知,更新沽清数量错误，商品id:" + itemInfo.item_id + "  商品数量:" + item_qty + "  " + result1.errMsg + "  本地操作时间：" + DateTime.Now.ToString("yyyy-MM-dd") + "   操作员：" + SysParam.operId);

                    }
                    else
                    {
                        Utility.Log.OperLog("更新沽清数量成功，商品id:" + itemInfo.item_id + "  商品数量:" + item_qty + "  本地操作时间：" + DateTime.Now.ToString("yyyy-MM-dd") + "   操作员：" + SysParam.operId);
                    }




                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }

            return Validated;
        }
        bool CheckItemNothing(List<bi_itemParam> listitemInfo)
        {
            // Applies the same checks to each item with its own quantity, but collects the updates
            // and sends them only after every item passed, so one refusal leaves all counts
            // unchanged.
            List<bi_itemnothingParam> SubLstParam = new List<bi_itemnothingParam>();
            bool Validated = true;
            try
            {
                if (listitemInfo != null && listitemInfo.Count > 0)
                {

                    foreach (bi_itemParam itemInfo in listitemInfo)
                    {
                        decimal item_qty = 0;
                        item_qty = itemInfo.item_qty;
                        decimal odd_qty = 0;
                        // Items without a sold-out record are not added to the update list.
                        if (CheckItemNothing(itemInfo.item_name, itemInfo.item_id, ref odd_qty))
                        {
                            if (item_qty > 0)
                            {
                                if (odd_qty <= 0 || item_qty > odd_qty)
                                {
                                    string mesgType = MILELOR.Food.POS.BLL.LocalConfig.IsItemNothingSale;
                                    if (mesgType == "不允许销售")
                                    {
                                        if (item_qty != 0 && odd_qty > 0)
                                            MessageBoxEx.Show("[" + itemInfo.item_name + "] 今日剩余量为" + odd_qty + "，不允许再添加！");
                                        else
                                            MessageBoxEx.Show("[" + itemInfo.item_name + "] 今日已经沽清");
                                        // Returning here means none of the collected updates are
                                        // sent.
                                        return false;

                                    }
                                    else if (mesgType == "允许销售但提醒")
                                    {
                                        DialogResult result = DialogResult.None;
                                        if (item_qty != 0 && odd_qty > 0)
                                            result = MessageBoxEx.ShowQuestion("[" + itemInfo.item_name + "] 今日剩余数量为" + odd_qty + "，是否继续销售？");
                                        else
                                            result = MessageBoxEx.ShowQuestion("[" + itemInfo.item_name + "] 今日已经沽清，是否继续销售？");
                                        if (result == DialogResult.Cancel)
                                        {
                                            return false;
                                        }
                                    }

                                }
                            }
                            bi_itemnothingParam param = new bi_itemnothingParam();
                            param.softid = SysParam.softId;
                            param.branch_jg = SysParam.BranchNo;
                            param.item_id = itemInfo.item_id;
                            param.use_qty = item_qty;
                            SubLstParam.Add(param);
                        }
                    }
                    // Each update is sent on its own; a failure is logged and the rest still run.
                    foreach (bi_itemnothingParam param in SubLstParam)
                    {
                        BizResult result1 = new MILELOR.Food.POS.BLL.BizItemNothing().Update(param);
                        if (!result1.bResult)
                        {
                            Utility.Log.WriteLog(this.GetType(), "异常信息未知,更新沽清数量错误，商品id:" + param.item_id + "  商品数量:" + param.use_qty + "  " + result1.errMsg + "  本地操作时间：" + DateTime.Now.ToString("yyyy-MM-dd") + "   操作员：" + SysParam.operId);

                        }
                        else
                        {
                            Utility.Log.OperLog("更新沽清数量成功，商品id:" + param.item_id + "  商品数量:" + param.use_qty + "  本地操作时间：" + DateTime.Now.ToString("yyyy-MM-dd") + "   操作员：" + SysParam.operId);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }

            return Validated;
        }
        public bool CheckItemNothing(string item_name, int item_id, ref decimal odd_qty)
        {
            // Returns true when a sold-out record exists, taking odd_qty from the first record;
            // otherwise odd_qty keeps the value the caller passed in.
            bool Validated = false;
            List<bi_itemnothingParam> lst = new MILELOR.Food.POS.BLL.BizItemNothing().GetList(item_id).LstResult;
            if (lst != null && lst.Count > 0)
            {
                odd_qty = Utils.ToDecimal(lst[0].odd_qty);
                Validated = true;
            }
            return Validated;
        }
        #endregion
        #endregion
       
      
     
       
    }
}
