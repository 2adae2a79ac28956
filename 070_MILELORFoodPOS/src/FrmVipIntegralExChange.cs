/*
 * Runs a member points-for-gifts exchange against one dining table's sale sheet. Loading fills the
 * sheet header, member and gift grid, and the gift list is fetched on a background thread behind a
 * wait dialog, then paged into the grid on the UI thread. Ticking rows and setting portion counts
 * keeps a running points total that is checked against the member's balance. The exchange writes a
 * negative points flow, adds zero-priced lines to the caller's shopping cart and saves an exchange
 * order. If a later step fails, it credits the points back and reverses the cart lines and stock
 * counts.
 */
using MILELOR.Food.ControlEx;
using MILELOR.Food.Model;
using MILELOR.Food.Model.Static;
using MILELOR.Food.Model.VipDebt;
using MILELOR.Food.Model.VipIntegralExChange;
using MILELOR.Food.POS.Base;
using MILELOR.Food.POS.BLL;
using MILELOR.Food.POS.BLL.BizVipIntegral;
using MILELOR.Food.POS.ResourcesEx.Properties;
using MILELOR.Food.Model;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization;
using System.Windows.Forms.DataVisualization.Charting;
using MILELOR.Food.POS.BLL.BizVipIntegral;

namespace MILELOR.Food.POS
{
    public partial class FrmVipIntegralExChange : FormBase
    {
        /// <summary>
        /// Wait dialog shown modally by RefreshExChangeData while its worker thread loads gifts;
        /// CloseWait closes it from that thread.
        /// </summary>
        FrmWait frmwait = null;


        #region 成员变量


        /// <summary>
        /// Raised after a successful exchange, just before the form closes. The argument is false
        /// when this form saved the sale order itself, and true when the exchanged lines were only
        /// added to the cart.
        /// </summary>
        public event Action<bool > EventClosed = null;
        /// <summary>
        /// Used only by SaveOrder, to release the table lock after a successful save.
        /// </summary>
        BizDesk bizDesk = new BizDesk();
        BizSale bizSale = new BizSale();
        BizVipFlow bizFlow = new BizVipFlow();
        /// <summary>
        /// Looks up catalogue items by id and name so each ticked gift can be turned into a cart
        /// line.
        /// </summary>
        BizItem bizItem = new BizItem();
        /// <summary>
        /// 积分兑换的订单，业务逻辑层实例
        /// </summary>
        BLL.BizVipIntegral.Bizoo_master bizOoMaster = new BLL.BizVipIntegral.Bizoo_master();
        /// <summary>
        /// 新增/编辑
        /// </summary>
        char Operchar = 'V';
        /// <summary>
        /// 会员信息实体
        /// </summary>
        vip_infoParam m_VipinfoParam = null;
        /// <summary>
        /// 获取会员积分兑换菜品信息列表
        /// </summary>
        List<MILELOR.Food.Model.VipIntegralExChange.pos_giftParam> m_Lstpos_gift = null;

        /// <summary>
        /// 会员积分兑换，业务逻辑层实例
        /// </summary>
        BLL.BizVipIntegral.BizVipIntegral bizVipIntegral = new BLL.BizVipIntegral.BizVipIntegral();

        //获取销售单实体数据
        PosSaleParam m_posSale = new PosSaleParam();
        //系统单号实体数据
        sys_sheet_flowParam m_sys_sheetParam = new sys_sheet_flowParam();

        /// <summary>
        /// Exchange sheet number built in btnExChange_Click; it is stamped on the points flow and
        /// on the exchange order master and details, which ties them together.
        /// </summary>
        string m_SysSheetNo = string.Empty;
        /// <summary>
        /// Sale sheet number of the table. It is used for the new cart lines, the lock and paid
        /// checks, and the saved order; LoadSaleData and btnConnectSale_Click set it.
        /// </summary>
        string sheetNo = string.Empty;

        /// <summary>
        /// 当前页
        /// </summary>
        public int PageIndex = 1;
        /// <summary>
        /// 总页数
        /// </summary>
        int PageCount = 1;
        /// <summary>
        /// 每页条数
        /// </summary>
        int PageSize = 10;

        /// <summary>
        /// These defaults are replaced in the constructor by the caller's cart, desk control and
        /// desk status. The form writes straight into those shared objects.
        /// </summary>
        UCtrlShoppingCart uCtrlShoppingCart = new UCtrlShoppingCart(false);
        UCtrlDesk uCtrlDesk = new UCtrlDesk();
        bi_deskroom_statusParam m_DeskInfo = new bi_deskroom_statusParam();
        List<PosSaleItemParam> posSaleList = new List<PosSaleItemParam>();
        #endregion 成员变量

        /// <summary>
        /// Keeps references to the caller's cart, desk control and desk status rather than copies,
        /// so exchanged lines appear in the caller's cart directly.
        /// </summary>
        public FrmVipIntegralExChange(UCtrlShoppingCart shoppCart, UCtrlDesk UCtrlDesk, bi_deskroom_statusParam deskInfo)
        {
            InitializeComponent();
            uCtrlShoppingCart = shoppCart;
            uCtrlDesk = UCtrlDesk;
            m_DeskInfo = deskInfo;
        }

        #region 事件

        /// <summary>
        /// Order matters: the columns are locked before LoadSaleData binds any gift rows, and
        /// AutoGenerateColumns is turned off so binding uses only the designer columns.
        /// </summary>
        private void FrmVipIntegralExChange_Load(object sender, EventArgs e)
        {

            // Has an empty body.
            InitControlDate();
            SetdgvItemEditStatus();
            Operchar = 'V';
            dgvExChangePosGift.AutoGenerateColumns = false;
            // Fills the header, the member and the gift list from the table's sale sheet passed to
            // the constructor.
            LoadSaleData();
        }

        /// <summary>
        /// 初始化控件数据
        /// </summary>
        private void InitControlDate()
        {
        }

        /// <summary>
        /// 设置dataGridView菜品列的编辑状态，不在可编辑列表中的列均不可编辑
        /// </summary>
        private void SetdgvItemEditStatus()
        {
            // With this list empty, every grid column is set read-only; adding a column name here
            // would make that column editable.
            List<string> lit = new List<string>();

            foreach (DataGridViewColumn dc in dgvExChangePosGift.Columns)
            {
                if (lit.Contains(dc.Name))
                {
                    dc.ReadOnly = false;
                }
                else { dc.ReadOnly = true; }

            }


        }


        /// <summary>
        /// Resets the form to a blank exchange. It asks first when any state from a previous lookup
        /// is still held.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            // m_posSale starts as a new PosSaleParam, so the question is shown until
            // ClearControlData has set it to null.
            if ((null != dgvExChangePosGift.DataSource || null != m_VipinfoParam) || null != m_posSale)
            {
                DialogResult dResult = MessageBoxEx.ShowQuestion("新增前是否放弃本次兑换？");
                if (dResult == DialogResult.OK)
                {
                    ClearControlData();
                }
                else { return; }
            }
            else
            {
                ClearControlData();
            }



        }

        /// <summary>
        /// Runs the whole exchange. It validates the member and the ticked rows, confirms with the
        /// user, takes a new exchange sheet number, and builds catalogue items with points and
        /// quantities. It adds them to the cart, deducts points, and saves the exchange order, then
        /// saves the sale order or hands it back to the caller. Each failure after the deduction
        /// credits the points back and reverses the cart lines.
        /// </summary>
        private void btnExChange_Click(object sender, EventArgs e)
        {
            // The member number, a member lookup, validity and, when the member has one, the
            // password must pass before the rows are checked.
            string strMeg = validate();
            if (!string.IsNullOrEmpty(strMeg))
            {
                MILELOR.Food.ControlEx.MessageBoxEx.Show(this, strMeg + "！");
                return;
            }

            // Makes sure at least one row is ticked, the total is above zero and the total fits
            // the member's balance.
            string strMegRoewsData = CheckRowsExChangeData();
            if (!string.IsNullOrEmpty(strMegRoewsData))
            {
                MILELOR.Food.ControlEx.MessageBoxEx.Show(this, strMegRoewsData + "！");
                return;
            }

            //获取兑换礼品数据
            List<pos_giftParam> m_Lstpos_gift = (List<pos_giftParam>)dgvExChangePosGift.DataSource;
            // This local hides the field of the same name and holds only the rows now bound to the
            // grid, that is the current page or the filter result.
            if (null == m_Lstpos_gift || m_Lstpos_gift.Count <= 0) { return; }
            List<pos_giftParam> m_ExChangePosGift = m_Lstpos_gift.FindAll(x => x.Checked == 1);
            if (null == m_ExChangePosGift || m_ExChangePosGift.Count <= 0) { return; }
            // This total is shown in the prompt only; the amount actually deducted is integral1,
            // computed below from the lines the cart accepted.
            decimal integralSum = Convert.ToDecimal(m_ExChangePosGift.Sum(x => x.num));


            string mexg = string.Format("本次兑换使用积分：{0} \n\r 积分兑换的订单不允许反结账，\r\n菜品不允许改价，赠送，退品，折扣等操作！\n\r是否继续！", integralSum);

            DialogResult dResult = MILELOR.Food.ControlEx.MessageBoxEx.ShowQuestion(mexg);
            if (dResult != DialogResult.OK) { return; }


            //获取系统单号
            sys_sheet_flowParam param = new sys_sheet_flowParam() { sheet_id = "OO" };
            // Fetches the next number for sheet type "OO"; a null result stops the exchange before
            // anything is written.
            m_sys_sheetParam = MILELOR.Food.POS.BLL.BizSys_Sheet_flow.GetNewSys_sheet_flowParam(param);
            if (null == m_sys_sheetParam)
            {
                MILELOR.Food.ControlEx.MessageBoxEx.Show(this, "获取兑换单号为空！");
                return;
            }

            // The number is the sheet id, the branch number, the sheet date and the counter padded
            // to five digits. For example, a counter of 37 gives "00037" after the date. PadLeft
            // never shortens, so counters over 99999 make a longer number.
            m_SysSheetNo = m_sys_sheetParam.sheet_id + SysParam.BranchNo + m_sys_sheetParam.sheet_date + Convert.ToString(m_sys_sheetParam.sheet_value).PadLeft(5, '0');

            #region 返回菜品数据，用于在ucSalecard控件添加数据
            //根据菜品和份数更新积分到菜品实体数据 并生成返回bi_itemParam集合  赠送菜品 用于在ucSalecard控件添加数据
            List<bi_itemParam> Lstbi_item = new List<bi_itemParam>();
            //遍历兑换的菜品信息
            foreach (pos_giftParam GiftParam in m_ExChangePosGift)
            {
                // The query uses the gift's item id and name together with the software id and
                // branch.
                bi_itemParam dr = new bi_itemParam();
                dr.softid = SysParam.softId;
                dr.item_id = (int)(Convert.ToInt32(GiftParam.item_id));
                dr.item_name = GiftParam.item_name;
                dr.branch_no = SysParam.BranchNo;

                List<bi_itemParam> ListDataitem = bizItem.GetItemList(dr);

                if (null != ListDataitem && ListDataitem.Count > 0)
                {
                    // Only an exact id-and-name match is used. A gift with no match is dropped
                    // silently and adds no points.
                    bi_itemParam biItemParam = ListDataitem.Find(x => (int)(x.item_id) == GiftParam.item_id && x.item_name == GiftParam.item_name);
                    if (null != biItemParam)
                    {
                        // Points for the line are the per-portion points times the portions. For
                        // example, gift_num 50 × qty 2 = 100.
                        biItemParam.Integral = Convert.ToDecimal(GiftParam.gift_num * GiftParam.qty);//积分赋值，用于计算
                        // Cart quantity is portions × items per portion. For example, qty 2 ×
                        // gift_qty 3 = 6 items.
                        biItemParam.item_qty = Convert.ToDecimal(GiftParam.qty * GiftParam.gift_qty);

                        Lstbi_item.Add(biItemParam);

                    }
                }
            }
            // Sum of the points of the lines the cart accepted. This is the amount deducted and
            // recorded.
            decimal integral1 = 0.0m;
            if (Lstbi_item.Count > 0)
            {
                // Lines the cart rejects are collected here and removed after the loop, so the
                // list is not changed while it is being enumerated.
                List<bi_itemParam> isnotAdds = new List<bi_itemParam>();
                foreach (var item in Lstbi_item)
                {
                    // Every price field is zeroed before the line enters the cart, so exchanged
                    // lines add nothing to the bill. It also means the order details saved later
                    // carry an org_prc of 0.
                    item.sale_prc = default(decimal);
                    item.org_prc = default(decimal);
                    item.vipdesk_prc = default(decimal);
                    item.togo_prc = default(decimal);
                    item.house_prc = default(decimal);
                    item.integral_rate = default(decimal);
                    item.viphouse_prc = default(decimal);
                    item.dist_prc = default(decimal);
                    // Adds the line to the cart at a sale price of 0. It returns false on a stock
                    // refusal, a cancelled set-meal or spec dialog, or an exception.
                    if (uCtrlSale_EventItemInfoResult(item, 0.00M))
                    {
                        integral1 += item.Integral;
                    }
                    else
                    {
                        isnotAdds.Add(item);
                    }
                }

                if (isnotAdds != null && isnotAdds.Count > 0)
                {
                    foreach (var item in isnotAdds)
                    {
                        Lstbi_item.Remove(item);
                    }
                }
            }


            #endregion
            // Nothing was accepted or the points come to zero, so the method stops before writing
            // any points flow.
            if (integral1 <= 0.00M || Lstbi_item.Count <= 0)
            {
                return;
            }

            //2.插入会员流水表（vip_flow）积分兑换为负数
            BizResult result = SaveVipExChangeVip_flow(m_VipinfoParam, -integral1);
            // Points are deducted first as a negative amount. Every later failure credits the same
            // integral1 back with a positive flow.
            if (result.bResult)
            {
                //3.插入订单主表(oo_master)->插入订单明细表（oo_detail）保存兑换的菜品数据
                result = SaveVipoo_master(m_ExChangePosGift, Lstbi_item);
                // The exchange order master and details are written only after the deduction has
                // succeeded.
                if (result.bResult)
                {
                    //4.判断 如果是“自动保存销售单”或是吧台工作模式 落单保存数据，反之 返回数据，由销售卡片保存
                    if (LocalConfig.IsAutoSaveOrder || PosConfig.PosInstance.itemSetup.isBar)
                    {
                        //落单保存菜品
                        if (!SaveExChangeOrder())
                        {
                            // The sale order save failed after points were deducted and the
                            // exchange order was written. The steps below credit the points back
                            // and take the lines out of the cart; the exchange order itself stays.
                            MILELOR.Food.ControlEx.MessageBoxEx.Show("保存兑换明细失败！");

                            //如果保存兑换失败 - 还原会员积分
                            BizResult result1 = SaveVipExChangeVip_flow(m_VipinfoParam, integral1);
                            if (result1.bResult)
                            {
                                MILELOR.Food.ControlEx.MessageBoxEx.Show("已还原会员积分！" + result1.errMsg);
                            }
                            else
                            {
                                MILELOR.Food.ControlEx.MessageBoxEx.Show("还原会员积分失败！" + result1.errMsg);
                            }
                            // Hides the exchanged cart lines and returns their stock quantities
                            // before the form stays open for another try.
                            RemoveuCtrl_Addbi_item(Lstbi_item);


                            return;
                        }
                        else
                        {
                            // False tells the caller that the order has already been saved here.
                            if (null != EventClosed)
                                EventClosed(false);
                            string exchangeMag = string.Format("兑换成功！\n\t 本次兑换使用积分：{0} \n", integral1);
                            MILELOR.Food.ControlEx.MessageBoxEx.Show(exchangeMag);
                            // The form closes with OK only after every step has succeeded.
                            this.DialogResult = DialogResult.OK;
                            this.Close();
                        }
                    }
                    else
                    {
                        //发送事件 - 关闭父窗体
                        if (null != EventClosed)
                            EventClosed(true);
                        // In this branch the exchanged lines are left in the cart unsaved, for the
                        // caller to save.
                        string exchangeMag = string.Format("兑换成功！\n\t 本次兑换使用积分：{0} \n", integral1);
                        MILELOR.Food.ControlEx.MessageBoxEx.Show(exchangeMag);
                        this.DialogResult = DialogResult.OK;
                        this.Close();
                    }
                }
                else
                {
                    // The exchange order failed to save, so the points are restored and the cart
                    // lines removed; no sale order was attempted.
                    MILELOR.Food.ControlEx.MessageBoxEx.Show("保存兑换明细失败！");

                    //如果保存兑换失败 - 还原会员积分
                    BizResult result2 = SaveVipExChangeVip_flow(m_VipinfoParam, integral1);
                    if (result2.bResult)
                    {
                        MILELOR.Food.ControlEx.MessageBoxEx.Show("已还原会员积分！" + result2.errMsg);
                    }
                    else
                    {
                        MILELOR.Food.ControlEx.MessageBoxEx.Show("还原会员积分失败！" + result2.errMsg);
                    }

                    //删除添加的数据-菜品
                    RemoveuCtrl_Addbi_item(Lstbi_item);
                }

            }
            else
            {
                // Nothing was deducted here, but the lines were already added to the cart, so they
                // are still taken out.
                MILELOR.Food.ControlEx.MessageBoxEx.Show("扣减会员积分失败！" + result.errMsg);

                //删除添加的数据-菜品
                RemoveuCtrl_Addbi_item(Lstbi_item);
            }

        }
        /// <summary>
        /// 删除积分菜品-Ucshopping控件
        /// </summary>
        /// <param name="Lstbi_item"></param>
        private void RemoveuCtrl_Addbi_item(List<bi_itemParam> Lstbi_item)
        {
            // Works on every cart line, including ones already marked deleted, so the refreshed
            // list keeps all of them.
            List<UserItemFood> lstUserItemFood = uCtrlShoppingCart.GetAllDelSale();
            // Selects the lines uCtrlSale_EventItemInfoResult adds: its items carry spec_type "40"
            // and isNew true.
            List<UserItemFood> lstResult = lstUserItemFood.FindAll(x => x.SpecType == "40" && x.isNew == true);
            // Nothing is done unless there are both exchanged cart lines and items to reverse.
            if (lstResult != null && lstResult.Count > 0 && Lstbi_item != null && Lstbi_item.Count > 0)
            {
                List<bi_itemParam> list = new List<bi_itemParam>();
                foreach (var item in lstResult)
                {
                    foreach (var itemMaster in Lstbi_item)
                    {
                        // Matches on item id only. Every new exchanged line with that id is
                        // hidden, including one left from an earlier exchange in the same cart.
                        if (item.itemInfo.item_id == itemMaster.item_id)
                        {
                            // The line is hidden rather than removed, and the refresh below pushes
                            // the change to the cart display.
                            item.Visible = false;
                            // A set-meal main line is queued in a list; any other line has its
                            // stock returned at once. The negative quantity is what makes
                            // CheckItemNothing give the stock back.
                            if (item.itemInfo.itemcs_flag == "1")
                            {
                                //套菜
                                list.Add(new bi_itemParam() { item_id = item.itemInfo.item_id, item_name = item.itemInfo.item_name, item_qty = -item.item_qty });
                            }
                            else
                            {
                                // With a negative quantity the shortage prompt is skipped and
                                // use_qty is written as negative. For example, 2 items give
                                // use_qty -2. If the check returns false, the method returns
                                // without the refresh below.
                                if (!CheckItemNothing(item.itemInfo, -item.item_qty)) { return; }
                            }
                            #region 菜品 - 减少剩余 -用于还原数据
                            // The queued set-meal line is processed in the same pass and the list
                            // is cleared, so each line is reversed only once.
                            if (list.Count > 0)
                            {
                                if (!CheckItemNothing(list))
                                {
                                    return;
                                }
                                list.Clear();
                            }
                            #endregion
                        }

                    }
                }
                // Rebinds the cart with the changed Visible flags and reselects a line so the cart
                // totals and display match.
                uCtrlShoppingCart.RefreshSaleLst(lstUserItemFood, 1);
                uCtrlShoppingCart.SelectItem();

            }
        }
        /// <summary>
        /// 关闭当前窗体
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCloseFrm_Click(object sender, EventArgs e)
        {
            // Cancel tells the caller that no exchange took place.
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// 查询会员信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtVipNo_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Only Enter triggers a lookup; other keys are ignored.
                if (e.KeyCode == Keys.Enter)
                {
                    // An empty number opens the member search dialog. Its EventResultVipInfo
                    // callback loads the chosen member through frm_EventResultVipInfo.
                    string vip_no = this.txtVipNo.Text.Trim();
                    if (string.IsNullOrEmpty(vip_no))
                    {
                        FrmVipQuery frm = new FrmVipQuery(true);
                        frm.EventResultVipInfo += new Action<string>(frm_EventResultVipInfo);
                        frm.ShowDialog();

                        // The gift list is reloaded after the dialog closes. If no member was
                        // chosen, RefreshExChangeData only shows its "query a member first"
                        // message.
                        RefreshExChangeData();
                    }
                    else
                    {
                        // The typed number goes through the same path as a number chosen in the
                        // dialog.
                        frm_EventResultVipInfo(vip_no);

                        RefreshExChangeData();

                    }
                }
            }
            catch (Exception ex)
            {
                // Lookup errors are only logged and do not reach the user.
                Log.WriteLog(typeof(FrmVipIntegralExChange), ex);
            }
        }

        private void txtFilter_TextChanged(object sender, EventArgs e)
        {
            // A blank filter restores the current page. Any other text searches the whole gift
            // list, not just the page shown.
            string strFilter = txtFilter.Text.Trim();
            if (string.IsNullOrWhiteSpace(strFilter))
            {
                // PageIndex is the field, so the page that was showing before filtering comes
                // back.
                BindVipPosGiftData(PageIndex);
            }
            else
            {
                if (null != m_Lstpos_gift && m_Lstpos_gift.Count > 0)
                {
                    // Matches the text within the item number or the name. string.Contains is
                    // case-sensitive, so "ab" does not match "AB". The pager label is not updated
                    // for the filtered rows.
                    List<pos_giftParam> ldr = m_Lstpos_gift.Where(x => x.item_subno.Contains(strFilter) || x.item_name.Contains(strFilter)).ToList();
                    // Setting the source to null first makes the grid drop its old rows before the
                    // new list is bound.
                    dgvExChangePosGift.DataSource = null;
                    dgvExChangePosGift.DataSource = ldr;

                    foreach (DataGridViewRow dr in dgvExChangePosGift.Rows)
                    {
                        // Each rebinding clears the image cells, so the quantity icon of the
                        // Operation column is set again on every row.
                        dr.Cells["Operation"].Value = Resources.数量;
                    }
                }
                else { dgvExChangePosGift.DataSource = null; }

            }
        }

        /// <summary>
        /// 连接销售单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnConnectSale_Click(object sender, EventArgs e)
        {
            // Lets the user pick another sale sheet and rebuilds the form around it in the same
            // way as LoadSaleData.
            FrmVipIntegralConSale frm = new FrmVipIntegralConSale();
            if (frm.ShowDialog() == DialogResult.OK)
            {

                // The previous member, sale and grid are cleared before the chosen sheet is
                // loaded. If the sheet cannot be read, the form stays blank and sheetNo keeps its
                // old value.
                ClearControlData();

                string sheet_no = frm.m_sheet_no;
                if (string.IsNullOrWhiteSpace(sheet_no)) return;
                // A null result means the sale could not be read, and nothing below runs.
                m_posSale = GetPosSaleBySheetNo(sheet_no);
                if (null != m_posSale)
                {
                    // Only a non-null member number on the sale triggers a member lookup; an empty
                    // string still goes to the lookup.
                    if (null != m_posSale.master && null != m_posSale.master.vip_no)
                    {
                        m_VipinfoParam = GetVip_InfoParam(m_posSale.master.vip_no);

                        // The sale names a member that cannot be found, so the member fields are
                        // blanked and focus moves to the number box for manual entry.
                        if (null == m_VipinfoParam)
                        {
                            this.txtVipNo.Text = string.Empty;
                            this.lblVipName.Text = string.Empty;
                            this.lblIntegralSum.Text = "0";
                            this.lblUseIntegral.Text = "0";
                            txtVipPwd.Text = string.Empty;
                            txtVipNo.Focus();
                        }
                        else
                        {
                            this.txtVipNo.Text = m_VipinfoParam.vip_no;
                            this.lblVipName.Text = m_VipinfoParam.vip_name;
                            this.lblIntegralSum.Text = m_VipinfoParam.vip_integral.ToStringEx();
                            this.lblUseIntegral.Text = "0";
                            txtVipPwd.Text = string.Empty;
                            RefreshExChangeData();

                        }

                    }
                    // The section name still comes from the table passed to the constructor; the
                    // other header labels come from the chosen sale's desk status.
                    lblSect.Text = m_DeskInfo.sect_name;
                    this.lbldr_no.Text = m_posSale.deskStatus.dr_no;
                    this.lblDeskNo.Text = m_posSale.deskStatus.dr_no + string.Format("({0})", m_posSale.deskStatus.dr_name);
                    this.lblOpenTime.Text = Convert.ToDateTime(m_posSale.deskStatus.open_time).ToString("MM月dd日HH:mm");
                    this.lblSheetNo.Text = m_posSale.deskStatus.sheet_no;
                    // Later cart lines, lock checks and the order save now use the chosen sheet.
                    sheetNo = m_posSale.deskStatus.sheet_no;


                }
            }

        }

        /// <summary>
        /// 取消关联
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCanelConnect_Click(object sender, EventArgs e)
        {
            bi_itemParam where = new bi_itemParam();
            where.softid = SysParam.softId;
            where.item_id = Convert.ToInt32(9);
            where.item_name = "A";
            where.branch_no = SysParam.BranchNo;


            List<bi_itemParam> LstbidataSource = bizItem.GetItemList(where);
        }

        /// <summary>
        /// VipNo Change Value
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtVipNo_TextChanged(object sender, EventArgs e)
        {
            // Any change to the member number clears the password. Code that sets txtVipNo.Text to
            // a different value therefore also wipes the password box.
            txtVipPwd.Text = "";
            txtVipPwd.Enabled = true;
        }

        /// <summary>
        /// 查询会员
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnVipQuery_Click(object sender, EventArgs e)
        {

            // An empty number opens the search dialog; otherwise the trimmed number is looked up
            // directly.
            string vip_no = this.txtVipNo.Text.Trim();
            if (string.IsNullOrWhiteSpace(vip_no))
            {
                FrmVipQuery frm = new FrmVipQuery(true);
                frm.EventResultVipInfo += new Action<string>(frm_EventResultVipInfo);
                frm.ShowDialog();

                RefreshExChangeData();
            }
            else
            {
                // Writing back the trimmed text fires TextChanged, and so clears the password,
                // only when the trim removed something.
                this.txtVipNo.Text = vip_no;
                // Member details are loaded before the gift list, because RefreshExChangeData
                // refuses to run without a member.
                RefreshVipInfo();
                RefreshExChangeData();

                Operchar = 'A';

            }

        }
        /// <summary>
        /// 会员信息查询事件
        /// </summary>
        /// <param name="vip_no"></param>
        private void frm_EventResultVipInfo(string vip_no)
        {
            // Callback from FrmVipQuery. It loads the member for the chosen number into the form.
            string txtvip_no = this.txtVipNo.Text;
            // Setting a different number also clears the password through txtVipNo_TextChanged.
            // Setting the same number raises no TextChanged, but RefreshVipInfo clears the
            // password anyway.
            if (txtvip_no != vip_no)
            {
                this.txtVipNo.Text = vip_no;
                RefreshVipInfo();
                Operchar = 'A';
            }
            else
            {
                this.txtVipNo.Text = vip_no;
                RefreshVipInfo();
            }

        }

        /// <summary>
        /// 改变某一项菜品balance is check Vip IntegralSum
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvExChangePosGift_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header clicks have a row index of -1 and are ignored.
            if (e.RowIndex == -1) { return; }
            if (dgvExChangePosGift.CurrentCell == null) { return; }
            if (e.RowIndex != -1)
            {

                #region 视图列 -dgvItems
                // Works on the bound page or filter list. A gift's row is found by item number, so
                // duplicate item numbers resolve to the first match.
                List<pos_giftParam> dataSurce = (List<pos_giftParam>)dgvExChangePosGift.DataSource;
                if (null == dataSurce) { return; }
                // Ticking needs a member, because each change is checked against that member's
                // balance.
                if (null == m_VipinfoParam) { MessageBoxEx.Show("请查询会员再继续操作！"); return; }
                // A click on any column other than Operation toggles the row's tick; a click on
                // Operation edits its portion count.
                string strColName = dgvExChangePosGift.Columns[e.ColumnIndex].Name;
                if (strColName != "Operation")
                {

                    //获取点击行的菜品编号和选中商品，dgvExChangePosGift
                    string item_subno = Convert.ToString(dgvExChangePosGift.Rows[e.RowIndex].Cells["item_subno"].Value);
                    // Holds the displayed tick state; the toggle below reads Checked from the gift
                    // object instead.
                    string @checked = Convert.ToString(dgvExChangePosGift.Rows[e.RowIndex].Cells["Checked"].Value);
                    //匹配菜品
                    pos_giftParam dr = dataSurce.Find(x => x.item_subno == item_subno);
                    // Checked is an int flag: 1 means exchange the row and 0 means skip it.
                    if (null != dr)
                    {
                        //改变选择状态 1-积分兑换菜品  0-不兑换
                        if (dr.Checked == 1) dr.Checked = 0;
                        else dr.Checked = 1;
                    }
                    // Redraws the grid so the new tick state shows before the balance check.
                    dgvExChangePosGift.Refresh();
                    //判断是否选中，如果选中验证是否够积分兑换，如果不够就重置为false
                    decimal integralSum = CheckIsEnoughIntegral();
                    // CheckIsEnoughIntegral sums the ticked rows of the full gift list, not only
                    // the rows on this page.
                    if (integralSum > Convert.ToDecimal(m_VipinfoParam.vip_integral))
                    {
                        MILELOR.Food.ControlEx.MessageBoxEx.Show("会员积分不足！");
                        // A tick that pushes the total over the balance is reverted, and the
                        // displayed total is left unchanged.
                        dr.Checked = 0;
                        return;
                    }

                    // The displayed total is updated only after the check has passed.
                    this.lblUseIntegral.Text = Convert.ToString(integralSum);


                }
                else if (strColName == "Operation")
                {
                    //获取点击行的菜品编号和选中商品，dgvExChangePosGift
                    string item_subno = Convert.ToString(dgvExChangePosGift.Rows[e.RowIndex].Cells["item_subno"].Value);
                    string @checked = Convert.ToString(dgvExChangePosGift.Rows[e.RowIndex].Cells["Checked"].Value);
                    // The qty cell's value becomes the starting count in the number dialog.
                    int current = Convert.ToInt32(dgvExChangePosGift.Rows[e.RowIndex].Cells["qty"].Value);

                    // The dialog returns Yes when the user confirms a new count.
                    FrmItemChangeNum frm = new FrmItemChangeNum("", current);
                    if (frm.ShowDialog() == DialogResult.Yes)
                    {
                        // Points for the row are recomputed as count × per-portion points. For
                        // example, 3 × 50 = 150.
                        decimal result = frm.Result;

                        //匹配菜品
                        pos_giftParam dr = dataSurce.Find(x => x.item_subno == item_subno);
                        //改变份数
                        dr.num = result * dr.gift_num;
                        // Both num and qty change together, so later totals and the saved order
                        // see the same count.
                        dr.qty = result;

                        // Redraws the grid so the new count and points show.
                        dgvExChangePosGift.Refresh();
                        //重新计算积分
                        decimal integralSum = CheckIsEnoughIntegral();
                        // Unlike a tick, a count that exceeds the balance is kept; only a message
                        // is shown and the total label is not updated.
                        if (integralSum > Convert.ToDecimal(m_VipinfoParam.vip_integral))
                        {
                            MILELOR.Food.ControlEx.MessageBoxEx.Show("会员积分不足！");
                            return;
                        }
                        this.lblUseIntegral.Text = Convert.ToString(integralSum);
                    }
                }




                #endregion
            }
        }


        /// <summary>
        /// 保存账款
        /// </summary>
        private bool Saverp_SettleMaster(MILELOR.Food.Model.VipDebt.rp_vip_settle_masterParam SaveModel)
        {
            MILELOR.Food.Model.BizResult result = new BizResult();
            MILELOR.Food.Model.VipDebt.rp_vip_settle_masterParam where = new MILELOR.Food.Model.VipDebt.rp_vip_settle_masterParam();

            where.vip_no = SaveModel.vip_no;
            where.approve_flag = "0";
            where.sheet_no = SaveModel.sheet_no;

            List<rp_vip_settle_masterParam> ListNewSaveModel = new List<rp_vip_settle_masterParam>();

            if (null != ListNewSaveModel && ListNewSaveModel.Count > 0)
            {
            }
            else
            {
            }
            if (!result.bResult)
            {
                MILELOR.Food.ControlEx.MessageBoxEx.Show(this, "保存失败！\n\t" + result.errMsg);
                Log.WriteLog(GetType(), result.errMsg);
            }
            else
            {
                MILELOR.Food.ControlEx.MessageBoxEx.Show(this, "保存成功！");
                Log.WriteLog(GetType(), result.errMsg);
            }
            return result.bResult;
        }
        /// <summary>
        /// 枚举界面里双击某桌台影响搜有关联实体，隐形代码风格
        /// </summary>
        /// <param name="Control">控件:panelEx</param>
        private bool EnumControl(System.Windows.Forms.Control Control)
        {
            // Looks for the table's tile inside a panel named "pnlDesk" and sends it to the desk
            // control. It returns true when the table was found.
            bool isOpenSearch = false;
            foreach (System.Windows.Forms.Control c in Control.Controls)
            {
                if (c is PanelEx && c.Name == "pnlDesk")
                {
                    foreach (System.Windows.Forms.Control item in c.Controls)
                    {
                        if (item is MILELOR.Food.ControlEx.UserItem)
                        {
                            // A tile matches when it carries desk info with the same table number
                            // as this form's table.
                            if (((MILELOR.Food.ControlEx.UserItem)item).DeskInfo != null && ((MILELOR.Food.ControlEx.UserItem)item).DeskInfo.dr_no == m_DeskInfo.dr_no)
                            {
                                // Only the first matching tile is passed to VipIntegralDeskClick,
                                // after which the search ends.
                                uCtrlDesk.VipIntegralDeskClick(item, null);
                                isOpenSearch = true;
                                return isOpenSearch;
                            }
                        }
                    }
                }
            }
            return isOpenSearch;
        }

        #endregion end事件

        #region 工具方法

        /// <summary>
        /// 清除屏幕上关于上一次查询结果返回数据
        /// </summary>
        private void ClearControlData()
        {
            // Drops the member, the sale and the gift list, so later lookups and checks start from
            // nothing. sheetNo and PageIndex are left as they are.
            m_VipinfoParam = null;
            m_posSale = null;
            m_Lstpos_gift = null;


            // Unbinding the grid also makes CheckRowsExChangeData and the tick handlers find no
            // rows.
            dgvExChangePosGift.DataSource = null;
            this.txtVipNo.Text = string.Empty;
            txtVipPwd.Text = string.Empty;
            this.lblVipName.Text = string.Empty;
            this.lblIntegralSum.Text = string.Empty;
            this.lblUseIntegral.Text = string.Empty;
            this.lblSheetNo.Text = string.Empty;
            // Placeholder text for the header labels until a sale is loaded.
            lbldr_no.Text = "空";
            lblDeskNo.Text = "空";
            lblOpenTime.Text = "空";
            lblSheetNo.Text = "空";
            lblSect.Text = "空";

        }
        /// <summary>
        /// 检查是否积分兑换
        /// </summary>
        private decimal CheckIsEnoughIntegral()
        {
            // Returns 0 when no gift list is loaded.
            decimal integralSum = 0.0M;
            if (m_Lstpos_gift != null && m_Lstpos_gift.Count > 0)
            {
                // Unticked rows add nothing. For example, ticked rows with num 100 and 50 give
                // 150.
                List<MILELOR.Food.Model.VipIntegralExChange.pos_giftParam> lstResult = m_Lstpos_gift.Where(x => x.Checked == 1).ToList();
                // The cast to decimal? makes Sum skip null values instead of failing.
                integralSum = Convert.ToDecimal(lstResult.Sum(x => (decimal?)x.num));
            }
            return integralSum;
        }

        /// <summary>
        /// 扫描读取卡号进行验证
        /// </summary>
        /// <param name="isScan"></param>
        /// <returns></returns>
        private string validate(bool isScan = false)
        {

            // Stays true only when the member has a stored password; without one the password box
            // is not checked at all.
            bool bPass = true;

            try
            {
                // Focus moves to the number box so the user can type the missing number.
                if (string.IsNullOrWhiteSpace(this.txtVipNo.Text))
                {
                    this.txtVipNo.Focus();
                    return "请输入会员号";

                }
                // The number was typed but never looked up, or the lookup found nothing.
                if (null == m_VipinfoParam)
                {
                    return "查询不到会员";
                }
                // A member that is not valid is refused before the password is checked.
                if (!m_VipinfoParam.is_valid) return "会员已过期";

                if (string.IsNullOrWhiteSpace(m_VipinfoParam.vip_pass))
                {
                    bPass = false;
                }
                if (bPass)
                {
                    // The password box text is used without trimming, so spaces count.
                    string vipPass = this.txtVipPwd.Text;
                    // The typed text is passed through HashEncode.DePwd, and the result must equal
                    // the stored vip_pass exactly.
                    vipPass = HashEncode.DePwd(vipPass);
                    if (vipPass != m_VipinfoParam.vip_pass)
                        return "会员密码不正确";
                }
                // An empty string means validation passed; any other string is shown to the user.
                return string.Empty;
            }
            catch (Exception ex)
            {

                // Any exception during validation is reported as a failed password check.
                Log.WriteLog(typeof(FrmCmpyVipDebt), ex);
                return "会员密码验证失败";
            }

        }

        /// <summary>
        /// 检查查询Grid中勾选兑换的数据是否有效
        /// </summary>
        /// <returns>错误信息，为空表示检查通过</returns>
        private string CheckRowsExChangeData()
        {
            // Returns the first failing condition, checked in order: no rows, no bound list,
            // nothing ticked, no member, a total of zero or less, then a total above the balance.
            string strResult;
            try
            {
                #region dgvExChangePosGift
                //检查dgvMain是否为空
                if (dgvExChangePosGift.Rows.Count <= 0)
                {
                    strResult = "没有菜品可兑换";
                    return strResult;
                }
                //检查DataSurce绑定数据是否为空
                List<pos_giftParam> dataSurce = (List<pos_giftParam>)dgvExChangePosGift.DataSource;
                // Rows can exist while the source is not a List<pos_giftParam>; the cast then
                // yields null and the method stops.
                if (null == dataSurce)
                {
                    strResult = "没有菜品可兑换";
                    return strResult;
                }
                //检查DataSurce中是否有被勾选
                List<pos_giftParam> isCheckeds = dataSurce.FindAll(x => x.Checked == 1);
                // Only the bound page or filter list is checked, so rows ticked on other pages are
                // not counted here.
                if (null == isCheckeds || isCheckeds.Count <= 0)
                {
                    strResult = "请勾选需要兑换的菜品";
                    return strResult;
                }

                //检查会员实体是否存在
                if (null == m_VipinfoParam)
                {
                    strResult = "会员信息为空";
                    return strResult;
                }
                //计算扣减所需积分
                decimal useIntegral = Convert.ToDecimal(isCheckeds.Sum(x => x.num));
                //检查扣减积分是否大于0
                if (useIntegral <= 0.00M)
                {
                    // Catches rows whose num is zero or negative, for example after a count of 0
                    // was set.
                    strResult = "兑换积分小于或等于0，请检查兑换菜品";
                    return strResult;
                }
                //检查用户积分是否足够
                if (useIntegral > m_VipinfoParam.vip_integral)
                {
                    // The message gives both the required points and the member's balance.
                    strResult = "会员积分不足， 兑换的菜品所需积分：" + useIntegral + "  会员积分：" + m_VipinfoParam.vip_integral;
                    return strResult;
                }
                #endregion
            }
            catch (Exception ex)
            {
                // An exception is logged, and the method still returns an empty string, which
                // callers treat as a pass.
                Log.WriteLog(typeof(FrmVipIntegralExChange), ex);
            }

            // Reached when every check passes.
            strResult = string.Empty;
            return strResult;
        }
        /// <summary>
        /// 积分兑换订单
        /// </summary>
        /// <returns></returns>
        private bool SaveExChangeOrder()
        {
            // Saves the table's sale order with the exchanged lines. It returns false when the
            // sheet is locked by another terminal, is already paid, or fails to save.
            try
            {
                //是否允许修改销售单 (加载了其他终端销售单不需要进入，手动输入销售单号就可以进入)
                if (IsOrderLock()) return false;
                // These flags are set before the paid check so SaveOrder passes IsSave on and
                // refreshes the cart's saved state. SaveOrder clears IsUpdateSave only after a
                // successful save.
                IsUpdateSave = IsSave = true;
                //检查该单据有没有已经落单
                if (CheckIsPay()) return false;
                // The outcome decides whether btnExChange_Click keeps the exchange or credits the
                // points back.
                bool bResult = SaveOrder();
                return bResult;
            }
            catch (Exception ex)
            {
                // An exception is logged and treated as a failed save, which triggers the points
                // restore in the caller.
                Log.WriteLog(typeof(FrmMain), ex);
                return false;
            }
        }
        /// <summary>
        /// 保存积分流水表-兑换积分记录日志
        /// </summary>
        /// <param name="VipInfo"> 传入会员实体</param>
        /// <param name="integral"> 传入会员积分</param>
        /// <returns></returns>
        private BizResult SaveVipExChangeVip_flow(vip_infoParam VipInfo, decimal integral)
        {
            // Writes one points flow record for the member. A negative amount is the deduction for
            // an exchange; a positive amount is the restore after a failure.
            string oper_txt = "";
            //保存积分兑换会计实体
            vip_flowParam flow = new vip_flowParam();
            // Software, branch, operator and terminal are taken from the global SysParam.
            flow.softid = SysParam.softId;
            flow.vip_no = VipInfo.vip_no;
            flow.branch_no = SysParam.BranchNo;
            flow.oper_id = SysParam.operId;
            flow.jh_no = SysParam.Jh;
            // oper_type is "10" for positive amounts and "20" otherwise; zero also gets "20".
            flow.oper_type = integral > 0.00M ? "10" : "20";
            flow.spare_cash = default(decimal);
            flow.give_cash = default(decimal);
            // Uses the exchange sheet number from btnExChange_Click, so it must be built before
            // this call.
            flow.sheet_no = m_SysSheetNo;
            // The signed amount is stored as given. For example, an exchange of 150 points is
            // recorded as -150.
            flow.vip_integral = integral;
            // The record text is chosen by the sign. Zero gets the restore text, but
            // btnExChange_Click never passes zero because it stops when integral1 <= 0.
            if (integral < 0.00M)
                oper_txt = string.Format("前台兑换积分：{0}", integral);
            else
                oper_txt = string.Format("前台兑换失败还原积分：{0}", integral);
            flow.oper_txt = oper_txt;

            // The insert result goes back to the caller, which decides whether to go on or roll
            // back.
            BizResult result = bizFlow.Insert(flow);
            if (result.bResult)
            {
                // The slip is printed only when configured. It receives the balance held in
                // VipInfo from the last lookup, plus the signed change and text.
                if (LocalConfig.IsPrintVIPIntegral)
                {
                    //积分小票
                    new BLL.BizPrint().PrintVIPIntegral(VipInfo.vip_no.ToStringEx(), VipInfo.vip_name.ToStringEx(), System.Convert.ToDecimal(VipInfo.vip_integral), integral, oper_txt);
                }
            }
            // A failed insert prints nothing; the caller shows errMsg.
            return result;

        }

        /// <summary>
        /// 保存积分兑换的订单-订单主表oo_master和订单明细表oo_detail
        /// </summary>
        /// <param name="lstChecked">勾选兑换的礼品数据</param>
        /// <param name="Lstbi_item">菜品返回数据</param>
        /// <returns></returns>
        private BizResult SaveVipoo_master(List<pos_giftParam> lstChecked, List<bi_itemParam> Lstbi_item)
        {
            // Written as the zk_rate of every detail line.
            int DistCount = 1;

            BizResult result = new BizResult();

            if (!(null != lstChecked && null != Lstbi_item && Lstbi_item.Count > 0))
            {
                result.bResult = false;
            }
            // The master memo holds the total points of the accepted lines. For example, lines of
            // 100 and 50 give "150".
            string msg = Lstbi_item.Sum(x => x.Integral).ToStringEx();

            //2.生成单据主表
            MILELOR.Food.Model.VipIntegralExChange.oo_masterParam master = new MILELOR.Food.Model.VipIntegralExChange.oo_masterParam();
            // Uses the same exchange sheet number as the points flow, and SysParam.StockNo as the
            // branch.
            master.softid = SysParam.softId;
            master.sheet_no = m_SysSheetNo;
            master.trans_no = "05";//业务单号 OO积分兑换 05
            master.inout_type = -1; //出入方向（1入、-1出）
            master.branch_no = SysParam.StockNo;// 仓库
            // The sheet amount is 0 because the exchanged items carry no price.
            master.sheet_amt = 0.00M;//总出入金额
            master.oper_id = SysParam.operId;
            master.deal_man = SysParam.operId;
            master.oper_date = DateTime.Now;
            master.approve_date = DateTime.Now;
            master.pay_date = DateTime.Now;
            // The master is written as already approved, with operator, approve and pay dates all
            // set to now.
            master.approve_flag = "1";
            master.m_memo = msg;


            // One detail line per accepted cart item that has a ticked gift with the same item id.
            List<oo_detailParam> listoo_detail = new List<oo_detailParam>();
            for (int i = 0; i < Lstbi_item.Count; i++)
            {
                // Gifts are matched by item id only, so two ticked gifts for the same item both
                // map to the first one found.
                pos_giftParam Givemodel = lstChecked.Find(x => x.item_id == Lstbi_item[i].item_id);
                // Skipped items leave gaps in sheet_sort, because the sort number comes from the
                // loop index.
                if (null == Givemodel) { continue; }
                oo_detailParam detail = new oo_detailParam();
                detail.softid = SysParam.softId;
                detail.sheet_no = m_SysSheetNo;//单据号
                // Numbered from 1 in the order of Lstbi_item. For example, the third item gets 3.
                detail.sheet_sort = (i + 1);//单据顺序(序号返回值)
                detail.item_id = Lstbi_item[i].item_id;// //商品编号
                detail.input_bar = "";//单据录入码
                detail.max_pack = (decimal)(0.00);
                detail.max_qty = (decimal)(0.00);
                detail.unit_no = "";//singlecode;
                // Both quantities hold the portion count, not portions × items per portion.
                detail.in_qty = Givemodel.qty;//兑换商品
                detail.sub_qty = Givemodel.qty;//用于出库 新增  出库商品
                detail.give_qty = (decimal)(0.00); // 赠送数量
                // These prices were zeroed in btnExChange_Click before the item went to the cart,
                // so they come through as 0.
                detail.org_prc = Lstbi_item[i].org_prc;//商品中库原始价格（单价）
                detail.real_prc = (decimal)(0.00);//单据用的真实价格（单价）
                detail.zk_rate = DistCount;//单据采购的折扣比
                detail.sub_amt = (decimal)(0.00);//软件换算价格(单据)
                detail.org_amt = Lstbi_item[i].org_prc;//原始成本价格(成本)
                detail.valid_date = DateTime.Now;
                // Each line's memo holds that line's points, so the master total can be traced per
                // line.
                detail.m_memo = Lstbi_item[i].Integral.ToStringEx();
                listoo_detail.Add(detail);
            }
            master.Listoo_detail = listoo_detail;
            // Master and details go in a single Insert call; its result replaces any earlier value
            // of result.
            result = bizOoMaster.Insert(master);//插入积分兑换订单主表(包含订单明细表的相关数据)
            return result;
        }

        /// <summary>
        /// 是否销售单被锁定
        /// </summary>
        /// <returns></returns>
        private bool IsOrderLock()
        {
            // Checks the lock on the table's sale sheet.
            BizResult result = bizSale.IsOrderLock(sheetNo);
            // A lock counts only when it is held by a terminal other than this one (SysParam.Jh).
            // A lock held by this terminal, or a failed check, allows the save.
            if (null != result && result.bResult && result.oResult.ToStringEx() != SysParam.Jh)
            {
                MILELOR.Food.ControlEx.MessageBoxEx.Show(result.errMsg);
                return true;
            }
            else
                return false;

        }

        /// <summary>
        /// 检查该单据有没有已经落单
        /// </summary>
        private bool CheckIsPay()
        {
            // An empty sheet number counts as not paid.
            bool pay = false;
            if (string.IsNullOrEmpty(sheetNo))
                return pay;
            // Delegates to FrmMainOpt.IsPay for the current sheet.
            if (frmItemOpt.IsPay(sheetNo))
            {
                pay = true;
            }
            return pay;
        }


        /// <summary>
        /// The last sale built by SaveOrder. The next save reuses its sign time and discount.
        /// </summary>
        PosSaleParam posSale = new PosSaleParam();
        /// <summary>
        /// Rebuilt by GetSaleMaster on every save.
        /// </summary>
        pos_master master = new pos_master();
        FrmMainOpt frmItemOpt = new FrmMainOpt();
        /// <summary>
        /// Sent as posSale.isNew on every save.
        /// </summary>
        bool isNewOrder = true;
        /// <summary>
        /// IsSave is passed into the saved sale. IsUpdateSave makes a successful save mark the cart
        /// lines as saved.
        /// </summary>
        bool IsSave = false;
        bool IsUpdateSave = false;
        /// <summary>
        /// 保存销售单
        /// </summary>
        /// <returns></returns>
        private bool SaveOrder()
        {
            try
            {
                // The wait cursor is reset in finally, so it is cleared on every exit path.
                System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;

                // Sign time and discount are captured before posSale is replaced below, and then
                // put back on the new master.
                string sign_time = string.Empty;
                decimal discount = 0.0M;
                if (null != posSale.master)
                {
                    sign_time = posSale.master.sign_time;
                    discount = posSale.master.discount;
                }

                // A new sale object is built each time, so nothing else from an earlier save
                // carries over.
                posSale = new PosSaleParam();
                posSale.master = GetSaleMaster();
                posSale.master.sign_time = sign_time;
                posSale.master.discount = discount;
                List<MILELOR.Food.Model.pos_detailtaste> posTaste = null;
                // The cart builds the detail lines, and the taste rows come back through posTaste.
                // Member and table go in as context.
                posSale.details = uCtrlShoppingCart.GetSaleDetail(sheetNo, m_DeskInfo.dr_no, m_VipinfoParam, null, ref posTaste,true);
                posSale.posTastes = posTaste;
                posSale.isNew = isNewOrder;
                posSale.softid = SysParam.softId;
                posSale.sheetNo = sheetNo;
                // Guest count and sign time come from the table status passed to the constructor.
                posSale.saleDesk = new pos_saledesk() { man_nums = m_DeskInfo.people_nums, sign_time = m_DeskInfo.sign_time };
                posSale.BranchNo = SysParam.BranchNo;
                posSale.IsSave = IsSave;

                BizSale biz = new BizSale();
                BizResult result = new BizResult();
                //查找出一份新的数据，用于套菜打印、估清用
                PosSaleParam postemp = posSale.CopyValue<PosSaleParam, PosSaleParam>();
                // The copy was taken before Save, so the print threads get their own object rather
                // than the one Save worked on.
                result = biz.Save(posSale);
                if (result.bResult)
                {
                    // Only lines still marked new are counted in the operation log.
                    List<pos_detail> listnew = posSale.details.FindAll(x => x.isNew);
                    if (null != listnew && listnew.Count > 0)
                    {
                        // The log records the line count and the table number under type 44.
                        MILELOR.Food.POS.BLL.BizLog.AddOperLog(new pos_log() { oper_type = Convert.ToString(44), sheet_no = sheetNo, oper_txt = "落单成功,菜品明细" + listnew.Count().ToString() + "条,桌号：" + m_DeskInfo.dr_no });
                    }
                    //需要更新uCtrlShoppingCart中的菜品保存状态
                    if (IsUpdateSave)
                    {
                        uCtrlShoppingCart.UpdateSaveOrder();
                    }
                    // Reset so a later save does not mark the cart lines again unless
                    // SaveExChangeOrder sets the flag.
                    IsUpdateSave = false;
                    //更新桌态到落单状态
                    uCtrlDesk.BindDeskRoom(posSale.master.dr_no);

                    // Releases the table lock with dr_lock "0" once the order is saved.
                    bizDesk.DeskLock(new bi_deskroom_statusParam { softid = SysParam.softId, branch_jg = SysParam.BranchNo, dr_no = m_DeskInfo.dr_no, dr_lock = "0" });

                    // 点餐打印如果开启了串口打印，在开启点餐打印
                    if (PosConfig.PosInstance.PrintSetup.PrintType != PrintMode.Com && PosConfig.PosInstance.PrintSetup.ISFindTableList && !string.IsNullOrEmpty(PosConfig.PosInstance.PrintSetup.TableList_Print_no))
                    {
                        // Table-list printing runs only for non-serial print modes with table-list
                        // search on and a printer number set; it is given the operator and
                        // section.
                        postemp.master.service_man = SysParam.operName;
                        postemp.master.sect_name = m_DeskInfo.sect_name;
                        // Printing runs on background threads so the form can close without
                        // waiting, and the threads do not keep the process alive.
                        System.Threading.Thread tableThread = new System.Threading.Thread(new System.Threading.ParameterizedThreadStart(new MILELOR.Food.POS.BLL.BizPrint().RunInThread));
                        tableThread.IsBackground = true;
                        tableThread.Start(postemp);
                    }

                    //标签打印
                    System.Threading.Thread labelThread = new System.Threading.Thread(new System.Threading.ParameterizedThreadStart(new MILELOR.Food.POS.BLL.BizPrintBarcode().RunIpLabelPrint));
                    labelThread.IsBackground = true;
                    labelThread.Start(postemp);



                }
                else
                {
                    // A failed save is logged and shown, and the false result makes the caller
                    // restore the points.
                    Log.WriteLog(typeof(FrmMain), "落单失败，失败原因：" + result.errMsg);
                    MILELOR.Food.ControlEx.MessageBoxEx.Show("落单失败，失败原因：" + result.errMsg);
                    return false;
                }
                // Called only after a successful save.
                uCtrlShoppingCart.IsNew();
                return true;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMain), ex);
                MILELOR.Food.ControlEx.MessageBoxEx.Show("落单失败，失败原因：" + ex.Message);
                return false;
            }
            finally
            {
                // Restores the cursor on success, on failure and on exception.
                System.Windows.Forms.Cursor.Current = Cursors.Default;
            }

        }
        /// <summary>
        /// 获取销售主表
        /// </summary>
        private pos_master GetSaleMaster()
        {
            // Builds a fresh master for the table with zero amounts and an empty member number. It
            // also stores the result in the master field.
            DateTime nowTime = DateTime.Now;

            master = new MILELOR.Food.Model.pos_master();
            master.appr_flag = "0";
            master.branch_jg = SysParam.BranchNo;
            master.cust_addr = string.Empty;
            master.cust_name = string.Empty;
            master.cust_tel = string.Empty;
            master.deal_no = string.Empty;
            master.dr_no = m_DeskInfo.dr_no;
            master.free_amt = default(decimal);
            master.jh_no = SysParam.Jh;
            master.ml_amt = default(decimal);
            master.oper_id = SysParam.operId;
            master.order_amt = default(decimal);
            master.order_no = string.Empty;
            master.org_amt = default(decimal);
            master.pay_amt = default(decimal);
            master.pay_status = "00";
            master.real_amt = default(decimal);
            master.ret_flag = string.Empty;
            master.sale_type = "00";
            master.sect_no = m_DeskInfo.sect_no;
            master.service_amt = default(decimal);
            // The service person is the table's operator.
            master.service_man = (m_DeskInfo != null ? m_DeskInfo.oper_id : string.Empty);
            master.sheet_no = sheetNo;
            master.sheet_type = "11";
            master.softid = SysParam.softId;
            master.vip_no = string.Empty;
            master.zk_man = string.Empty;
            master.pos_memo = "";
            master.pos_frm = "PC";
            master.pos_ver = 1;
            master.ret_memo = "";
            // posSale has just been replaced in SaveOrder, so these values come from the new
            // object; SaveOrder then sets the captured ones again.
            if (null != posSale.master)
            {
                master.sign_time = posSale.master.sign_time;
                master.discount = posSale.master.discount;
            }
            master.order_type = "0";

            return master;
        }
        #endregion

        #region 菜品
        /// <summary>
        /// 菜品接口
        /// </summary>
        /// <param name="itemInfo"></param>
        /// <param name="sale_prc"></param>
        /// <returns></returns>
        private bool uCtrlSale_EventItemInfoResult(bi_itemParam itemInfo, decimal sale_prc)
        {
            try
            {
                // A quantity of 0 is passed to the stock check; a refusal stops the line before
                // anything is added.
                if (!StaticDelegate._StaCheckItemNothing(itemInfo, 0))
                    return false;

                bool b = true;

                string msgsale_memo = "";
                // Builds one cart line from a copy of the catalogue item, so the flags changed
                // below stay off the object the caller holds.
                PosSaleItemParam Itemparam = new PosSaleItemParam();
                Itemparam.item = MILELOR.Utility.Utils.CopyValue<bi_itemParam, bi_itemParam>(itemInfo);
                Itemparam.item.is_integral = false;
                Itemparam.item.integral_rate = 0.00M;
                // The spec type "40" and the isNew flag are the marks RemoveuCtrl_Addbi_item uses
                // to find these lines again.
                Itemparam.spec_type = "40";
                Itemparam.salePrc = sale_prc;
                Itemparam.sheetNo = sheetNo;
                // Reads the member's type, so a member must be loaded before this method runs.
                Itemparam.vipType = m_VipinfoParam.viptype_no;
                Itemparam.unitType = itemInfo.unit_type;
                Itemparam.sellType = SellWay.PaidDish;
                Itemparam.retQty = 0;
                Itemparam.giveQty = 0;
                Itemparam.isClick = false;
                Itemparam.sPrimaryId = string.Empty;
                Itemparam.isNew = true;
                Itemparam.sheetSort = -1;
                Itemparam.retMemo = "";
                Itemparam.disMemo = "";
                Itemparam.giveMemo = "";
                Itemparam.tmpItemFlag = "";
                Itemparam.tmpItemName = "";
                // The memo carries the line's points, so the cart shows what the line cost. For
                // example, 100 points give a memo with -100.
                msgsale_memo = string.Format("积分：-{0}", itemInfo.Integral);
                Itemparam.saleMemo = msgsale_memo;
                Itemparam.item_size = itemInfo.item_size;
                // Always 1 here, so the child quantities below are the dialog quantities times the
                // parent quantity.
                int index = 1;
                if (null != m_DeskInfo)
                {
                    Itemparam.dr_type = m_DeskInfo.drtype_no;
                    //传入数量在此用于套菜加机
                    Itemparam.item_qty = itemInfo.item_qty > 1 ? itemInfo.item_qty : 1;
                    // Quantities below 1 are raised to 1, so a line with item_qty 0 still adds one
                    // item. This happens only when table info is present.
                    Itemparam.sjitem_qty = Itemparam.item_qty;
                }
                #region 判断是否加载套菜或是多规格主菜
                //判断是否加载套菜
                if (Itemparam.item.isPrimary = Itemparam.item.itemcs_flag == "1" && Itemparam.item.many_flag != "1")
                {
                    //查询套菜的主菜信息
                    MILELOR.Food.Model.bi_itemcsParam csparam = new bi_itemcsParam();
                    // A set meal is an item with itemcs_flag "1" and many_flag not "1"; the
                    // condition above also stores that result in isPrimary.
                    csparam.softid = SysParam.softId;
                    csparam.item_id = Itemparam.item.item_id;
                    csparam.main_name = Itemparam.item.item_name;

                    // The dialog's GetSaleLst callback fills itemInfos with the chosen sub-items,
                    // and the loops below read that field.
                    FrmItemDetailcs frmDetail = new FrmItemDetailcs(csparam);
                    frmDetail.GetSaleLst += new Action<bool, List<UserItemFood>>(frmDetail_GetSaleLst);
                    frmDetail.ShowDialog();
                    // Closing the dialog without OK refuses the whole line.
                    if (frmDetail.DialogResult == DialogResult.OK)
                    {
                        // The main item and all chosen sub-items must pass the stock check
                        // together before anything goes into the cart.
                        List<bi_itemParam> isnot = new List<bi_itemParam>();
                        foreach (UserItemFood item in itemInfos)
                        {
                            // Sub-item quantity is the dialog quantity times index, which is 1.
                            item.item_qty = item.itemInfo.item_qty * index;
                            isnot.Add(item.itemInfo);
                        }
                        //套菜 - 可使用 - 检查主菜和子菜是否可用
                        if (!StaticDelegate._StaTCCheckItemNothing(isnot)) { return false; }

                        // The dialog's primary id links the main line and its sub-lines in the
                        // cart.
                        Itemparam.sPrimaryId = frmDetail.sPrimaryId;
                        // The main line goes in first; if the cart refuses it, no sub-lines are
                        // added.
                        bool r = uCtrlShoppingCart.AddSaleItem(Itemparam);
                        if (!r)
                            return false;
                        // Sub-lines get sheetSort -2 and child numbers 1, 2, 3… in dialog order.
                        int sortc = 1;
                        foreach (UserItemFood item in itemInfos)
                        {
                            PosSaleItemParam param = new PosSaleItemParam();
                            param.item = item.itemInfo;
                            param.sPrimaryId = item.PrimaryId;
                            param.item.is_integral = false;
                            param.item.integral_rate = 0.00M;
                            param.spec_type = "40";
                            param.salePrc = sale_prc;
                            param.sheetNo = sheetNo;
                            param.vipType = m_VipinfoParam.viptype_no;
                            param.unitType = item.unit_type;
                            param.sellType = SellWay.PaidDish;
                            // A sub-item of quantity 1 under a main line of quantity 2 gives a
                            // sub-line of 2.
                            param.item_qty = item.item_qty * Itemparam.item_qty;
                            param.retQty = 0;
                            param.giveQty = 0;
                            param.isClick = false;
                            param.isNew = true;
                            param.sheetSort = -2;
                            param.sheetChildSort = sortc;
                            param.retMemo = "";
                            param.disMemo = "";
                            param.giveMemo = "";
                            msgsale_memo = string.Format("积分：-{0}", itemInfo.Integral);
                            param.saleMemo = msgsale_memo;
                            param.tmpItemFlag = "";
                            param.post_flag = "0";
                            param.item_size = item.itemInfo.item_size;
                            param.tmpItemName = "";
                            // A sub-item with a positive price is flagged with add_pri "1".
                            if (item.sale_prc > 0.00M)
                            {
                                item.itemInfo.add_pri = "1";
                            }
                            // The result is not checked, so a refused sub-line does not stop the
                            // others.
                            uCtrlShoppingCart.AddSaleItem(param);

                            sortc++;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
                else if (Itemparam.item.many_flag == "1" && Itemparam.item.itemcs_flag != "1")
                {

                    // An item with many_flag "1" that is not a set meal opens the spec dialog; it
                    // fills itemInfos the same way.
                    FrmItemMany itemMany = new FrmItemMany(Itemparam.item);
                    itemMany.GetSaleLst += new Action<bool, List<UserItemFood>, decimal>(frmMany_GetSaleLst);
                    itemMany.ShowDialog();
                    // Closing the spec dialog without OK refuses the whole line.
                    if (itemMany.DialogResult == DialogResult.OK)
                    {
                        //检查菜品是否显示沽清
                        List<bi_itemParam> isnot = new List<bi_itemParam>();
                        foreach (UserItemFood item in itemInfos)
                        {
                            isnot.Add(item.itemInfo);
                        }
                        // The chosen specs must all pass the stock check before the main line is
                        // added.
                        if (!StaticDelegate._StaTCCheckItemNothing(isnot)) { return false; }
                        Itemparam.sPrimaryId = itemMany.sPrimaryId;
                        Itemparam.item.isPrimary = true;
                        // The main line is marked primary before it is added, and its sub-lines
                        // follow with their own sort numbers.
                        bool r = uCtrlShoppingCart.AddSaleItem(Itemparam);
                        if (!r)
                            return false;
                        int sortc = 1;
                        foreach (UserItemFood item in itemInfos)
                        {
                            // Here the quantity is set inside the add loop rather than before the
                            // stock check.
                            item.item_qty = item.itemInfo.item_qty * index;

                            PosSaleItemParam param = new PosSaleItemParam();
                            param.item = item.itemInfo;
                            // Spec line quantity is the dialog quantity times the main line
                            // quantity.
                            param.item_qty = item.item_qty * Itemparam.item_qty;
                            param.sPrimaryId = item.PrimaryId;
                            param.item.is_integral = false;
                            param.item.integral_rate = 0.00M;
                            param.spec_type = "40";
                            param.salePrc = sale_prc;
                            param.sheetNo = sheetNo;
                            param.vipType = m_VipinfoParam.viptype_no;
                            param.unitType = item.unit_type;
                            param.sellType = SellWay.PaidDish;
                            param.retQty = 0;
                            param.giveQty = 0;
                            param.isClick = false;
                            param.isNew = true;
                            param.sheetSort = -2;
                            param.sheetChildSort = sortc;
                            param.retMemo = "";
                            param.disMemo = "";
                            param.giveMemo = "";
                            msgsale_memo = string.Format("积分：-{0}", itemInfo.Integral);
                            param.saleMemo = msgsale_memo;
                            param.tmpItemFlag = "";
                            param.tmpItemName = "";
                            if (item.sale_prc > 0.00M)
                            {
                                item.itemInfo.add_pri = "1";
                            }
                            uCtrlShoppingCart.AddSaleItem(param);

                            sortc++;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {

                    // A plain item becomes a single cart line.
                    bool r = uCtrlShoppingCart.AddSaleItem(Itemparam);
                    if (!r)
                        return false;
                }
                #endregion
                // b is never changed, so the totals are always recalculated after a successful
                // add.
                if (b)
                {
                    //这个统计方法保证金额的正确性，进去计算当前列表的金额
                    uCtrlShoppingCart.StatisTotal();
                    uCtrlShoppingCart.SelectItem();
                }
                // True means the item is in the cart; the caller then counts its points toward the
                // deduction.
                return true;
            }
            catch (Exception ex)
            {
                // An exception counts as a refusal, so the caller leaves this item out of the
                // deduction.
                Log.WriteLog(this.GetType(), ex);
                return false;
            }
        }
        /// <summary>
        /// Sub-items chosen in the set-meal or spec dialog; each new dialog result replaces the
        /// list.
        /// </summary>
        List<UserItemFood> itemInfos = new List<UserItemFood>();
        /// <summary>
        /// Stores the dialog's chosen items for the set-meal branch of
        /// uCtrlSale_EventItemInfoResult to read.
        /// </summary>
        private void frmDetail_GetSaleLst(bool isContainDetail, List<UserItemFood> itemInfos)
        {
            this.itemInfos = itemInfos;
        }
        /// <summary>
        /// Stores the spec dialog's chosen items; the quantity argument is not used.
        /// </summary>
        private void frmMany_GetSaleLst(bool isContainDetail, List<UserItemFood> itemInfos, decimal qty)
        {
            this.itemInfos = itemInfos;
        }


        /// <summary>
        /// 菜品库存 进入菜品时控制库存总量方法，当异常时检查每一项进入 - 出去 对应的数据是否一致避免出现库存不一致情况
        /// </summary>
        /// <param name="listitemInfo">菜品的数据实体</param>
        /// <returns>返回方法执行结果</returns>
        private bool CheckItemNothing(List<bi_itemParam> listitemInfo)
        {
            // First checks every item in the list and collects the stock updates. A refusal
            // returns before any count is changed.
            List<bi_itemnothingParam> list = new List<bi_itemnothingParam>();

            // Never changed, so the method returns false only from a refusal branch.
            bool isSale = true;
            try
            {
                // A null or empty list changes nothing and returns true.
                if (null != listitemInfo && listitemInfo.Count > 0)
                {
                    foreach (bi_itemParam itemInfo in listitemInfo)
                    {
                        decimal qty = 0;
                        // A negative quantity, as RemoveuCtrl_Addbi_item passes, skips the
                        // shortage check and returns stock.
                        qty = itemInfo.item_qty;
                        //获取估清库存返回值
                        decimal odd_qty = 0;
                        // Items without a stock record are neither checked nor updated.
                        if (CheckItemNothing(itemInfo.item_name, itemInfo.item_id, ref odd_qty))
                        {
                            // Only a positive quantity is compared with the remaining amount.
                            if (qty > 0)
                            {
                                //总数-销售总数如果小于剩余-提示
                                if (odd_qty <= 0 || qty > odd_qty)
                                {

                                    // The local setting chooses the outcome: one mode refuses with
                                    // a message, one asks and stops on Cancel, and any other value
                                    // lets the sale go ahead.
                                    string mode = LocalConfig.IsItemNothingSale;

                                    // The message shows the remaining amount when some is left,
                                    // and otherwise says the item is sold out.
                                    if (mode == "不允许销售")
                                    {
                                        if (qty != 0 && odd_qty > 0) MessageBoxEx.Show("[" + itemInfo.item_name + "] 今日剩余量为" + odd_qty + "，不允许再添加！");
                                        else MessageBoxEx.Show("[" + itemInfo.item_name + "] 今日已经沽清");
                                        return false;
                                    }
                                    else if (mode == "允许销售但提醒")
                                    {
                                        // Answering with anything other than Cancel continues.
                                        DialogResult dResult = System.Windows.Forms.DialogResult.None;
                                        if (qty != 0 && odd_qty > 0) dResult = MessageBoxEx.ShowQuestion("[" + itemInfo.item_name + "] 今日剩余数量为" + odd_qty + "，是否继续销售？");
                                        else dResult = MessageBoxEx.ShowQuestion("[" + itemInfo.item_name + "] 今日已经沽清，是否继续销售？");
                                        if (dResult == DialogResult.Cancel)
                                        {
                                            return false;
                                        }
                                    }
                                }
                            }
                            // Queues the amount to add to the item's used stock for the update
                            // loop below.
                            bi_itemnothingParam item = new bi_itemnothingParam();
                            item.softid = SysParam.softId;
                            item.branch_jg = SysParam.BranchNo;
                            item.item_id = itemInfo.item_id;
                            // For example, selling 2 writes use_qty 2, and returning 2 writes -2.
                            item.use_qty = qty;
                            list.Add(item);
                        }


                    }
                    // Updates run only after every item has passed. A failed update is logged but
                    // does not change the result.
                    foreach (bi_itemnothingParam dr in list)
                    {
                        // Each item gets its own call, so earlier updates stay applied when a
                        // later one fails.
                        BizResult result = new BizItemNothing().Update(dr);
                        if (!result.bResult)
                        {
                            Log.WriteLog(this.GetType(), "异常信息未知,更新沽清数量错误，商品id:" + dr.item_id + "  商品数量:" + dr.use_qty + "  " + result.errMsg + "  本地操作时间：" + DateTime.Now.ToString("yyyy-MM-dd") + "   操作员：" + SysParam.operId);
                        }
                        else
                        {
                            Log.OperLog("更新沽清数量成功，商品id:" + dr.item_id + "  商品数量:" + dr.use_qty + "  本地操作时间：" + DateTime.Now.ToString("yyyy-MM-dd") + "   操作员：" + SysParam.operId);
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                // An exception is logged, and the method still returns true.
                Log.WriteLog(this.GetType(), ex);
            }
            return isSale;
        }
        /// <summary>
        /// 菜品库存
        /// </summary>
        /// <param name="item_id">菜品id</param>
        /// <param name="item_name">菜品名称</param>
        /// <returns>是否存在沽清记录</returns>
        public bool CheckItemNothing(string item_name, int item_id, ref decimal odd_qty)
        {
            // Only item_id reaches the query; item_name is not used.
            Model.PageQueryResult<bi_itemnothingParam> itemInfo = new BLL.BizItemNothing().GetList(item_id);
            // True means a stock record exists, and odd_qty is then set from the first record.
            if (null != itemInfo && null != itemInfo.LstResult && itemInfo.LstResult.Count > 0)
            {
                // The remaining amount is converted to decimal before it is returned.
                odd_qty = itemInfo.LstResult[0].odd_qty.ToDecimal();
                return true;
            }
            return false;
        }

        /// <summary>
        /// 菜品库存控制方法
        /// </summary>
        /// <param name="itemInfo"></param>
        /// <returns></returns>
        private bool CheckItemNothing(bi_itemParam itemInfo, decimal Num = 0)
        {
            // Single-item version of the check above: it checks one quantity and updates the stock
            // count at once.
            decimal qty = 0;

            bool isSale = true;
            try
            {
                // A non-zero Num overrides the item's own quantity. For example, Num -3 returns 3
                // to stock; Num 0 uses item_qty.
                qty = Num == 0 ? itemInfo.item_qty : Num;
                //获取估清库存返回值
                decimal odd_qty = 0;
                // Items without a stock record pass without any update.
                if (CheckItemNothing(itemInfo.item_name, itemInfo.item_id, ref odd_qty))
                {
                    // A negative quantity skips the shortage check and goes straight to the
                    // update.
                    if (qty > 0)
                    {
                        //总数-销售总数如果小于剩余-提示
                        if (odd_qty <= 0 || qty > odd_qty)
                        {

                            // Uses the same configured modes as the list version.
                            string mode = LocalConfig.IsItemNothingSale;

                            if (mode == "不允许销售")
                            {
                                if (qty != 0 && odd_qty > 0) MessageBoxEx.Show("[" + itemInfo.item_name + "] 今日剩余量为" + odd_qty + "，不允许再添加！");
                                else MessageBoxEx.Show("[" + itemInfo.item_name + "] 今日已经沽清");
                                return false;
                            }
                            else if (mode == "允许销售但提醒")
                            {
                                DialogResult dResult = System.Windows.Forms.DialogResult.None;
                                if (qty != 0 && odd_qty > 0) dResult = MessageBoxEx.ShowQuestion("[" + itemInfo.item_name + "] 今日剩余数量为" + odd_qty + "，是否继续销售？");
                                else dResult = MessageBoxEx.ShowQuestion("[" + itemInfo.item_name + "] 今日已经沽清，是否继续销售？");
                                if (dResult == DialogResult.Cancel)
                                {
                                    return false;
                                }
                            }
                        }
                    }
                    // Reached when there is no shortage, or when the configured mode allows the
                    // sale.
                    bi_itemnothingParam item = new bi_itemnothingParam();
                    item.softid = SysParam.softId;
                    item.branch_jg = SysParam.BranchNo;
                    item.item_id = itemInfo.item_id;
                    item.use_qty = qty;
                    // A failed update is logged but does not change the result.
                    BizResult result = new BizItemNothing().Update(item);
                    if (!result.bResult)
                    {
                        Log.WriteLog(this.GetType(), "异常信息未知,更新沽清数量错误，商品id:" + itemInfo.item_id + "  商品数量:" + qty + "  " + result.errMsg + "  本地操作时间：" + DateTime.Now.ToString("yyyy-MM-dd") + "   操作员：" + SysParam.operId);
                    }
                    else
                    {
                        Log.OperLog("更新沽清数量成功，商品id:" + itemInfo.item_id + "  商品数量:" + qty + "  本地操作时间：" + DateTime.Now.ToString("yyyy-MM-dd") + "   操作员：" + SysParam.operId);
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception is logged and the method returns true.
                Log.WriteLog(this.GetType(), ex);
            }
            return isSale;
        }
        #endregion

        #region 虚拟键盘
        /// <summary>
        /// 会员卡号虚拟键盘
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonForImage1_Click(object sender, EventArgs e)
        {
            // The button toggles the numeric keyboard: a second press closes the open one.
            if (Application.OpenForms["FrmNumKeyBoard"] != null)
            {
                Application.OpenForms["FrmNumKeyBoard"].Close();
                return;
            }
            // Opens the numeric keyboard bound to the member number box.
            ShowKeyBorard.ShowNum(this, txtVipNo);
        }
        /// <summary>
        /// 密码虚拟键盘
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonForImage2_Click(object sender, EventArgs e)
        {
            // Pauses 300 ms on the UI thread before toggling the full keyboard.
            System.Threading.Thread.Sleep(300);
            // Closes an open keyboard and stops, so this button also works as a toggle.
            if (FrmKeyBorad()) return;
            ShowKeyBorard.ShowKeyborad(this, txtVipPwd);
        }

        public bool FrmKeyBorad()
        {
            // Returns true when a keyboard window was found and closed, and false when none was
            // open.
            if (Application.OpenForms["FrmKeyBorad"] != null)
            {
                Application.OpenForms["FrmKeyBorad"].Close();
                return true;
            }
            return false;
        }
        #endregion
        private void butPreviousPage_Click(object sender, EventArgs e)
        {
            // Going below page 1 puts the index back to 1 and shows a message without rebinding.
            PageIndex--;
            // PageIndex never stays below 1 after this check.
            if (PageIndex < 1)
            {
                PageIndex = 1;

                MILELOR.Food.ControlEx.MessageBoxEx.Show("当前已经是最小页！");
            }
            else
            {
                BindVipPosGiftData(PageIndex);
            }
        }

        private void ButNextPage_Click(object sender, EventArgs e)
        {
            // Going past the last page puts the index back to PageCount and shows a message
            // without rebinding.
            PageIndex++;
            // PageCount is set in BindVipPosGiftData; before any list is bound it is 1.
            if (PageIndex > PageCount)
            {
                PageIndex = PageCount;

                MILELOR.Food.ControlEx.MessageBoxEx.Show("当前已经是最大页！");
            }
            else
            {
                BindVipPosGiftData(PageIndex);
            }
        }
        /// <summary>
        /// 显示类别菜品数量页数的统计
        /// </summary>
        private void PageNumberShow()
        {
            // Writes "current/total" to the pager label and marshals to the label's thread when
            // called from elsewhere.
            try
            {
                // BindVipPosGiftData already runs this on the UI thread, so the direct branch is
                // the usual path.
                if (labelEx3.InvokeRequired)
                {
                    labelEx3.Invoke(new ThreadStart(delegate()
                    {
                        // A count of 0 shows "0/0"; otherwise the label shows, for example, "2/3".
                        if (PageCount == 0)
                        {
                            labelEx3.Text = 0.ToString() + "/" + PageCount.ToString();
                        }
                        else
                        {
                            labelEx3.Text = PageIndex.ToString() + "/" + PageCount.ToString();
                        }
                    }));

                }
                else
                {
                    if (PageCount == 0)
                    {
                        labelEx3.Text = 0.ToString() + "/" + PageCount.ToString();
                    }
                    else
                    {
                        labelEx3.Text = PageIndex.ToString() + "/" + PageCount.ToString();
                    }
                }

            }
            catch (Exception e)
            {
                Log.WriteLog(typeof(FrmLogin), e);
            }
        }

        /// <summary>
        /// DataGridView 编辑模式时调用外部录入控件处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvExChangePosGift_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {

            // Only text editing controls get the current value and the key handler; other editors
            // go straight to the keyboard toggle.
            TextBox tb = e.Control as TextBox;
            if (null != tb)
            {
                // Seeds the editing box with the cell's current value.
                tb.Text = Convert.ToString(dgvExChangePosGift.CurrentCell.Value);

                // The grid reuses editing controls, so removing the handler first stops it from
                // running twice per key.
                tb.KeyUp -= new KeyEventHandler(txtCurrentCell_KeyUp);
                tb.KeyUp += new KeyEventHandler(txtCurrentCell_KeyUp);
            }


            // As with the other keyboard buttons, an open numeric keyboard is closed instead of a
            // second one being opened.
            if (Application.OpenForms["FrmNumKeyBoard"] != null)
            {
                Application.OpenForms["FrmNumKeyBoard"].Close();
                return;
            }
            ShowKeyBorard.ShowNum(this, tb);
        }


        private void txtCurrentCell_KeyUp(object sender, KeyEventArgs e)
        {
            // Writes the edited text back to the current cell, then recalculates the selected
            // row's points in the full gift list.
            TextBox txt = sender as TextBox;
            string qty = txt.Text;
            // An empty box stores 0 in the cell.
            if (string.IsNullOrWhiteSpace(qty))
            {
                // qty is then read back from the cell, so the format check sees the stored value.
                this.dgvExChangePosGift.CurrentCell.Value = 0.00M;
                qty = Convert.ToString(this.dgvExChangePosGift.CurrentCell.Value);
            }
            else
                this.dgvExChangePosGift.CurrentCell.Value = txt.Text;
            //验证数值是否是数值格式
            bool is_num = Regex.IsMatch(Convert.ToString(qty), @"^[0-9]\d*|0$");
            if (!is_num)
            {
                MILELOR.Food.ControlEx.MessageBoxEx.Show(this, "输入兑换数量：" + qty + "格式不对，请重新输入！");
            }
            else
            {
                // Needs a selected row, because the values below are read from that row.
                if (dgvExChangePosGift.SelectedRows.Count <= 0) return;

                #region
                //获取点击行的菜品编号,兑换份数,选中商品，dgvExChangePosGift
                int item_id = Convert.ToInt32(dgvExChangePosGift.SelectedRows[0].Cells["item_id"].Value);
                // The row is identified by both item id and item number when it is matched in the
                // full list.
                string item_subno = Convert.ToString(dgvExChangePosGift.SelectedRows[0].Cells["item_subno"].Value);
                string @checked = Convert.ToString(dgvExChangePosGift.SelectedRows[0].Cells["Checked"].Value);
                decimal gift_num = Convert.ToDecimal(dgvExChangePosGift.SelectedRows[0].Cells["gift_num"].Value);
                // The count is read from the row's qty cell rather than from the typed text.
                decimal dc = Convert.ToDecimal(dgvExChangePosGift.SelectedRows[0].Cells["qty"].Value);

                //验证数值是否是数值格式
                bool is_int = Regex.IsMatch(Convert.ToString(gift_num), @"^\d+$");
                if (!is_int)
                {
                    MILELOR.Food.ControlEx.MessageBoxEx.Show(this, "输入兑换数量：" + qty + "格式不对，请重新输入！");
                }
                else
                {

                    // Updates every item in the full list that matches both id and item number.
                    foreach (var item in m_Lstpos_gift)
                    {
                        if (item.item_id == item_id && item.item_subno == item_subno)
                        {
                            // Points follow the count. For example, a count of 3 with 50 points
                            // each gives num 150.
                            item.qty = dc;
                            // num is recalculated from gift_num, so the points per portion stay
                            // fixed.
                            item.num = dc * gift_num;
                        }
                    }



                    dgvExChangePosGift.Refresh();

                    // This total sums num over the whole list, whether or not the row is ticked.
                    lblUseIntegral.Text = Convert.ToString(m_Lstpos_gift.Sum(x => (decimal?)x.num));

                }

                #endregion

            }
        }

        #region 关联情景
        /// <summary>
        /// 获取销售单主表，明细表
        /// </summary>
        /// <param name="Sheet_no"></param>
        /// <returns></returns>
        private PosSaleParam GetPosSaleBySheetNo(string Sheet_no)
        {
            try
            {
                // Reads the sale master and details for the given sheet number.
                PageQueryResult<PosSaleParam> temp = bizSale.GetSale(SysParam.softId, Sheet_no);
                // A failed or empty result gives null, which callers treat as no sale.
                if (null != temp && temp.bResult && temp.Result != null)
                {
                    return temp.Result;
                }
                return null;
            }
            catch (Exception)
            {

                // Exceptions are swallowed and also give null.
                return null;
            }
        }

        /// <summary>
        /// 通过会员号获取会员信息
        /// </summary>
        /// <param name="vip_no"></param>
        /// <returns></returns>
        private vip_infoParam GetVip_InfoParam(string vip_no)
        {
            // Returns null when no member matches or when the lookup throws, so callers only need
            // to check for null.
            vip_infoParam Param = new vip_infoParam();
            try
            {


                BizVipInfo bizVipInfo = new BizVipInfo();
                // Asks for an exact match on the number.
                Param.querType = "query";//精确查询
                Param.querValue = vip_no;
                Param.softid = SysParam.softId;
                // LstResult is used directly, so a null query result would throw and be caught
                // below.
                List<vip_infoParam> ListvipInfoParam = bizVipInfo.Select(Param).LstResult;
                if (null != ListvipInfoParam && ListvipInfoParam.Count > 0)
                {
                    // Only a member whose number equals the input exactly is returned.
                    vip_infoParam ss = ListvipInfoParam.Find(x => x.vip_no == vip_no);
                    if (null != ss)
                    {
                        return ss;
                    }
                    return null;
                }
                return null;
            }
            catch (Exception ex)
            {
                // Lookup errors are logged at debug level and the method returns null.
                Log.WriteDebug(typeof(FrmVipDebtSettle), ex);
                return null;
            }

        }
        /// <summary>
        /// 查询当前类别下积分礼品，菜品数据
        /// </summary>
        /// <returns></returns>
        private List<MILELOR.Food.Model.VipIntegralExChange.pos_giftParam> GetListVipPos_gift(pos_giftParam Param)
        {

            // Fills in the software id and a date range on the caller's parameter before the
            // query.
            Param.softid = SysParam.softId;
            // Both bounds are set to the current time.
            Param.date_start = DateTime.Now;
            Param.date_end = DateTime.Now;

            // This runs on the worker thread started in RefreshExChangeData.
            MILELOR.Food.Model.PageQueryResult<pos_giftParam> result = bizVipIntegral.GetListVipPos_gift(Param);
            // Returns the list on success. On failure a message is shown and null is returned, and
            // the caller then shows its own setup message.
            if (result.LstResult != null && result.bResult)
            {
                return result.LstResult;
            }
            else
            {
                MessageBoxEx.Show(this, "查询会员积分兑换礼品菜品失败！\n\t " + result.errMsg);
                return null;
            }
        }

        /// <summary>
        /// 重置窗体查询当前桌台数据
        /// </summary>
        private void LoadSaleData()
        {
            // Runs on load: starts from a clean form and then fills it from the table's sale
            // sheet.
            ClearControlData();
            // A table without a sheet number leaves the form blank and sheetNo empty.
            string sheet_no = m_DeskInfo.sheet_no;
            if (string.IsNullOrWhiteSpace(sheet_no)) return;
            // A null sale skips the header and member fields, and sheetNo then falls back to the
            // table's sheet number below.
            m_posSale = GetPosSaleBySheetNo(sheet_no);
            if (null != m_posSale)
            {
                // Only a non-null member number on the sale triggers a member lookup.
                if (null != m_posSale.master && null != m_posSale.master.vip_no)
                {
                    // A member that cannot be found leaves the number box empty for manual entry.
                    m_VipinfoParam = GetVip_InfoParam(m_posSale.master.vip_no);

                    if (null == m_VipinfoParam)
                    {
                        this.txtVipNo.Text = string.Empty;
                        this.lblVipName.Text = string.Empty;
                        this.lblIntegralSum.Text = "0";
                        this.lblUseIntegral.Text = "0";
                        txtVipPwd.Text = string.Empty;
                        txtVipNo.Focus();
                    }
                    else
                    {
                        // The member number is filled in here, which fires TextChanged and clears
                        // the password box.
                        this.txtVipNo.Text = m_VipinfoParam.vip_no;
                        this.lblVipName.Text = m_VipinfoParam.vip_name;
                        this.lblIntegralSum.Text = m_VipinfoParam.vip_integral.ToStringEx();
                        this.lblUseIntegral.Text = "0";
                        RefreshExChangeData();

                    }

                }
                // Header labels come from the table status passed to the constructor, not from the
                // sale's desk status.
                lblSect.Text = m_DeskInfo.sect_name;
                this.lbldr_no.Text = m_DeskInfo.dr_no;
                this.lblDeskNo.Text = m_DeskInfo.dr_no + string.Format("({0})", m_DeskInfo.dr_name);
                this.lblOpenTime.Text = Convert.ToDateTime(m_DeskInfo.open_time).ToString("MM月dd日HH:mm");
                this.lblSheetNo.Text = m_DeskInfo.sheet_no;


            }
            // Prefers the sale's own sheet number and uses the table's when there is no sale or
            // its sheet number is blank.
            sheetNo = (null == m_posSale || string.IsNullOrWhiteSpace(m_posSale.deskStatus.sheet_no)) ? m_DeskInfo.sheet_no : m_posSale.deskStatus.sheet_no;
        }
        /// <summary>
        /// 刷新获取会员信息
        /// </summary>
        private void RefreshVipInfo()
        {

            // Looks up the member typed in the box and updates the name, balance and used points.
            string vip_no = this.txtVipNo.Text.Trim();

            // A null result also clears the member, so later checks and ticks refuse to run.
            m_VipinfoParam = GetVip_InfoParam(vip_no);

            // No match clears the member labels and the password, and moves focus to the number
            // box.
            if (null == m_VipinfoParam)
            {
                this.lblVipName.Text = string.Empty;
                this.lblIntegralSum.Text = "0";
                this.lblUseIntegral.Text = "0";
                txtVipPwd.Text = string.Empty;
                txtVipNo.Focus();
            }
            else
            {
                this.lblVipName.Text = m_VipinfoParam.vip_name;
                this.lblIntegralSum.Text = m_VipinfoParam.vip_integral.ToStringEx();
                this.lblUseIntegral.Text = "0";
                txtVipPwd.Text = string.Empty;
            }
        }
        /// <summary>
        /// 刷新信息-获取最新的获取积分兑换的菜品
        /// </summary>
        private void RefreshExChangeData()
        {
            //判断是否已查询会员
            if (null == m_VipinfoParam) { MessageBoxEx.Show("请查询会员再继续操作！"); return; }

            // Loads the gift list on a background thread while a modal wait dialog blocks the
            // form. The thread closes the dialog before binding the grid.
            try
            {
                // A new wait dialog is made for each load; CloseWait reads this field from the
                // worker thread.
                frmwait = new MILELOR.Food.ControlEx.FrmWait("");
                // The query runs on the background thread so the wait dialog can paint while it
                // runs.
                Thread th = new Thread(new ThreadStart(() =>
                {

                    try
                    {
                        // An empty parameter is passed, so the query is limited only by software
                        // id and the current date.
                        MILELOR.Food.Model.VipIntegralExChange.pos_giftParam param = new MILELOR.Food.Model.VipIntegralExChange.pos_giftParam();
                        // The field is replaced by the new list; a null or empty result leaves the
                        // grid empty.
                        m_Lstpos_gift = GetListVipPos_gift(param);

                        // The message is shown and the method goes on, so the grid is still
                        // unbound below.
                        if (null == m_Lstpos_gift || m_Lstpos_gift.Count <= 0) { MessageBoxEx.Show(this, "请先到后台设置兑换的礼品！"); }
                        // Closes the dialog first so the modal ShowDialog below returns.
                        CloseWait();
                        // A reload always starts at page 1.
                        this.PageIndex = 1;
                        BindVipPosGiftData(1);


                    }
                    catch (Exception ex)
                    {
                        Log.WriteLog(this.GetType(), ex);
                        CloseWait();
                    }

                }));
                // A background thread does not keep the process alive if the form closes during
                // the load.
                th.IsBackground = true;
                th.Start();
                // Blocks the UI thread until the worker calls CloseWait.
                frmwait.ShowDialog();

            }
            catch (Exception ex)
            {

                Log.WriteLog(this.GetType(), ex);
            }

        }
        /// <summary>
        /// 绑定数据库返回数据
        /// </summary>
        private void BindVipPosGiftData(int PageIndex)
        {

            // The grid is bound through Invoke, so callers on the worker thread are safe to use
            // it; the form must already have a window handle.
            this.Invoke(new ThreadStart(() =>
            {
                // An empty or missing list unbinds the grid and leaves PageCount at its last
                // value.
                if (null != m_Lstpos_gift && m_Lstpos_gift.Count > 0)
                {
                    // For example, 23 gifts at 10 per page give ceil(2.3) = 3 pages.
                    PageCount = Convert.ToInt32(Math.Ceiling(m_Lstpos_gift.Count / Convert.ToDouble(PageSize)));
                    PageNumberShow();
                    // Gifts are sorted by points per portion, highest first, and then paged. Page
                    // 3 of 23 skips 20 and takes 3.
                    List<MILELOR.Food.Model.VipIntegralExChange.pos_giftParam> ListPar = m_Lstpos_gift.OrderByDescending(x => x.gift_num).Skip((PageIndex - 1) * PageSize).Take(PageSize).ToList();
                    // Setting the source to null first makes the grid rebuild its rows for the new
                    // list.
                    dgvExChangePosGift.DataSource = null;
                    dgvExChangePosGift.DataSource = ListPar;

                    // The image cells are unbound and empty after each rebinding, so the quantity
                    // icon is set again on every row.
                    foreach (DataGridViewRow dr in dgvExChangePosGift.Rows)
                    {
                        dr.Cells["Operation"].Value = Resources.数量;
                    }
                }
                else
                {
                    dgvExChangePosGift.DataSource = null;
                }
            }));
        }
        /// <summary>
        /// 筛选虚拟键盘
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonForImage3_Click(object sender, EventArgs e)
        {
            // Same 300 ms pause and toggle behaviour as the password keyboard button, for the
            // filter box.
            System.Threading.Thread.Sleep(300);
            if (FrmKeyBorad()) return;
            ShowKeyBorard.ShowKeyborad(this, txtFilter);
        }
        /// <summary>
        /// 全选
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chxAllelection_Click(object sender, EventArgs e)
        {
            // The checkbox label holds the mode: the first label ticks every row, the second
            // unticks every row, and each click swaps the label.
            if (chxAllelection.Text == "全选")
            {
                // Only the bound page or filter rows are changed; rows on other pages keep their
                // state.
                List<pos_giftParam> dataSurce = (List<pos_giftParam>)dgvExChangePosGift.DataSource;
                if (null == dataSurce) { return; }
                //设置选择状态
                foreach (var item in dataSurce)
                {
                    // Every bound row is ticked, with no per-row balance check.
                    item.Checked = 1;
                }
                dgvExChangePosGift.Refresh();
                //重新计算积分
                decimal integralSum = CheckIsEnoughIntegral();
                // The total covers ticked rows across the full list. When it is over the balance,
                // the rows stay ticked and only a message is shown.
                if (integralSum > Convert.ToDecimal(m_VipinfoParam.vip_integral))
                {
                    MILELOR.Food.ControlEx.MessageBoxEx.Show("会员积分不足！");
                }
                else
                {
                    this.lblUseIntegral.Text = Convert.ToString(integralSum);
                }

                // Switches the label so the next click unticks the rows.
                chxAllelection.Text = "反选";
            }
            else if (chxAllelection.Text == "反选")
            {
                // Unticks the bound rows in the same way.
                List<pos_giftParam> dataSurce = (List<pos_giftParam>)dgvExChangePosGift.DataSource;
                if (null == dataSurce) { return; }
                //设置选择状态
                foreach (var item in dataSurce)
                {
                    item.Checked = 0;
                }
                dgvExChangePosGift.Refresh();
                //重新计算积分
                decimal integralSum = CheckIsEnoughIntegral();
                if (integralSum > Convert.ToDecimal(m_VipinfoParam.vip_integral))
                {
                    MILELOR.Food.ControlEx.MessageBoxEx.Show("会员积分不足！");
                }
                else
                {
                    this.lblUseIntegral.Text = Convert.ToString(integralSum);
                }

                // Switches the label back so the next click ticks every row again.
                chxAllelection.Text = "全选";
            }
        }
        #endregion
        #region 方法
        /// <summary>
        /// 关闭窗体
        /// </summary>
        private void CloseWait()
        {

            // Does nothing when no wait dialog was created.
            if (frmwait != null)
            {
                // Called from the worker thread, so the close is marshalled to the dialog's thread
                // when needed.
                if (frmwait.InvokeRequired) frmwait.Invoke(new ThreadStart(() =>
                {
                    frmwait.Close();
                }));
                else frmwait.Close();
            }
        }
        #endregion
    }
}
