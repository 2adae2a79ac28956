/*
 * Stores goods from a member's earlier sale ticket into that member's stored-goods account, and
 * prints a receipt for each deposit. A search validates the ticket, either locally or through an
 * online request, and fills in its member number. QueryVipInfo then resolves the member, ShowData
 * lists the goods the member already has stored, and ShowInData loads the ticket's lines into the
 * editable grid. Depositing (F3) repeats that validation, checks quantities in VerifyNum, writes
 * one storage record per checked row, and then prints on a background thread while a watchdog
 * thread allows five seconds. Several fields carry state between these steps: isOnline is set in
 * IsValid and read in ShowInData, detailList is filled by ShowInData and summed by VerifyNum, and
 * viplist is filled by ShowData and read by Print.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Utility;
using MILELOR.Cloud.POS.Model;
using System.Drawing;
using MILELOR.Cloud.POS.DAL;
using System.Threading;
using MILELOR.Cloud.POS.Pub.Common;

namespace MILELOR.Cloud.POS.Pub
{
    public partial class FrmVipStorInsNew : FrmBaseNew
    {
        /// <summary>
        /// Member record chosen by QueryVipInfo, either the single match or the row picked in
        /// FrmSelVipNo; Print passes it to PrintInsData, and it stays null until a search has
        /// succeeded.
        /// </summary>
        private vip_infoResult objVipInfo;
        /// <summary>
        /// Number of receipt copies to print; the default of 1 is replaced on Load by VipInsPNum
        /// from Config.xml, and a value of 0 makes btnIns_Click skip printing entirely.
        /// </summary>
        int vipInsPrintNum = 1;
        /// <summary>
        /// 默认打印设置
        /// </summary>
        private SetupSet setupSet = null;
        /// <summary>
        /// 会员信息
        /// </summary>
        private BizVipInfo bizVipInfo = new BizVipInfo();

        /// <summary>
        /// Gives access to sale lookups (latest ticket, ticket master and detail, existence, member
        /// of a ticket) and to receipt printing.
        /// </summary>
        private BizSale bizSale = new BizSale();

        /// <summary>
        /// Goods the member already has in storage, reloaded by each ShowData call; Print looks up
        /// an item's existing surplus_qty here so the receipt can show the before and after totals.
        /// </summary>
        private List<vip_storlistResult> viplist = new List<vip_storlistResult>();

        /// <summary>
        /// Lines of the current ticket, rebuilt by every ShowInData call; VerifyNum sums these to
        /// find the most that may be stored for each item.
        /// </summary>
        List<pos_detail> detailList = new List<pos_detail>();
        public FrmVipStorInsNew()
        {
            InitializeComponent();
        }

        private void panelLine7_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Puts the most recent ticket number into the ticket box and checks that it exists locally
        /// before searching, so F2 alone loads a full ticket.
        /// </summary>
        private void btnGetMaxNo_Click(object sender, EventArgs e)
        {
            this.txtSaleOrder.Text = bizSale.GetMaxSheetNo(); //获取原销售小票单据号

            int softid = SysPara.softid;
            string sheet_no = this.txtSaleOrder.Text;
            DataTable dtp = bizSale.GetSaleMaster(softid, sheet_no);
            // A null or empty master table means the number is not in the local sales data, so the
            // search is skipped and the grids keep their previous contents.
            if (dtp == null || dtp.Rows.Count == 0)
            {
                MessageBoxEx.Show(this, "原销售小票号码输入有误,请确认！", "", false);
            }
            else
                btnSearch_Click(sender, e);
        }
        /// <summary>
        /// Sets up the warning label and the print-copy box from saved settings; it runs once when
        /// the form loads.
        /// </summary>
        private void FrmVipStorIns_Load(object sender, EventArgs e)
        {


            try
            {
                // The size/colour warning label is visible only when the trade mode is PtSingleEx.
                if (SysPara.Trade == PosTrade.PtSingleEx)
                {
                    lblWarning.Visible = true;
                }
                else
                    lblWarning.Visible = false;
                this.txtSaleOrder.Focus();
                // If the file cannot be read, or lacks the operation section, defaults are built
                // so that reading VipInsPNum below cannot hit a null and FormClosing has an object
                // to save.
                setupSet = Xml.LoadCoinfig<SetupSet>("Config.xml");
                if (setupSet == null)
                {
                    setupSet = new SetupSet();

                }
                if (setupSet.setupOpSet == null)
                {
                    setupSet.setupOpSet = new SetupOpSet();
                }
                vipInsPrintNum = setupSet.setupOpSet.VipInsPNum;
                ndExprintset_pagenum.Value = vipInsPrintNum;
                // Both the click event and the leave event of the number box go to the same
                // handler, so a value typed and then left behind is captured as well as one
                // changed by the arrows.
                ndExprintset_pagenum.NumerClick += ndExprintset_pagenum_NumerClick;
                ndExprintset_pagenum.NumerLeave += ndExprintset_pagenum_NumerClick; 
            }
            catch (Exception ex)
            {
                // Any error here is only logged; the form stays open with whatever values were set
                // before the failure.
                Log.WriteDebug(typeof(FrmVipStorIns), ex);
            }
        }
        /// <summary>
        /// Returns true only when the ticket number is present, the ticket is found, and it belongs
        /// to a member; on success txtVipNo is overwritten with that ticket's member number, and on
        /// every failure a message is shown except when an exception occurs.
        /// </summary>
        private bool IsValid()
        {
            try
            {
                if (string.IsNullOrWhiteSpace(this.txtSaleOrder.Text))
                {
                    MessageBoxEx.Show(this, "原销售小票号码不能为空！", "", false);
                    return false;
                }
                // The checkbox state is captured here and reused by ShowInData, so the detail
                // lines come from the same source, online or local, as the one this validation
                // used.
                isOnline = cbkIsOnlineQuery.Checked;
                string osheetno = this.txtSaleOrder.Text;

                if (isOnline)
                {
                    SaleMasterParam saleParam = new SaleMasterParam();
                    saleParam.softId = SysPara.softid;
                    saleParam.branchNo = SysPara.BranchNo;
                    saleParam.sheetNo = osheetno;
                    string sendMsg = JsonHelp.ToString(saleParam);
                    // The JSON request is passed through IOEDString.Request with the first eight
                    // characters of SysPara.Key, and the digest of that result is sent alongside
                    // it.
                    string sendMsgResult = IOEDString.Request(sendMsg, SysPara.Key.Substring(0, 8));
                    string ciphertext = HashEncode.GetMD5(sendMsgResult);
                    Result resBack = PosProxy.NetRequest(Condition.QuerySaleOrderNotExist, sendMsgResult, ciphertext, SysPara.Key);
                    // The reply's oResult holds the JSON of another Result, whose own oResult
                    // holds the pos_master JSON, which is why it is deserialised twice.
                    if (resBack.bResult)
                    {
                        resBack = JsonHelp.ToObject<Result>(Utils.ToStringEx(resBack.oResult));
                        var posmaster = JsonHelp.ToObject<pos_master>(Utils.ToStringEx(resBack.oResult));
                        // An empty vip_no on the ticket is treated as a non-member sale, and
                        // validation stops.
                        if (string.IsNullOrEmpty(posmaster.vip_no))
                        {
                            MessageBoxEx.Show(this, "当前订单不是会员销售,请确认！", "", false);
                            return false;
                        }
                        else
                        {
                            // The member number always comes from the ticket, replacing anything
                            // the user typed.
                            this.txtVipNo.Text = posmaster.vip_no;

                        }
                    }
                    else
                    {
                        // Any unsuccessful reply from NetRequest is reported as a connection
                        // failure, whatever the server's reason was.
                        MessageBoxEx.Show(this, "网络连接失败", "", false);
                        return false;
                    }

                }
                else
                {
                    // On the local path, existence is checked first and then the ticket's member
                    // number is read in a separate call.
                    bool exist = bizSale.Exists(osheetno);

                    if (!exist)
                    {
                        MessageBoxEx.Show(this, "原销售小票号码输入有误,请确认！", "", false);
                        return false;
                    }
                    string sheetNoVip = bizSale.GetSheetNoVipNo(osheetno);
                    if (string.IsNullOrEmpty(sheetNoVip))
                    {
                        MessageBoxEx.Show(this, "当前订单不是会员销售,请确认！", "", false);
                        return false;
                    }
                    else
                    {
                        this.txtVipNo.Text = sheetNoVip;
                    }
                }
                
            }
            catch (Exception ex)
            {
                // An exception is logged and counts as invalid, with no message to the user.
                Log.WriteLog(typeof(FrmVipStorIns), ex.Message);
                return false;
            }
            return true;
        }
        /// <summary>
        /// Deposits the checked ticket rows for the member, then prints, reloads the stored-goods
        /// list and reports the outcome; F3 also routes here.
        /// </summary>
        private void btnIns_Click(object sender, EventArgs e)
        {
            try
            {
                // Commits any quantity cell still being edited, so that dgvDetail_CellEndEdit
                // clamps it before the rows are read below.
                dgvDetail.EndEdit();
                // Validation and member lookup are run again, but the grids are not reloaded, so
                // the user's ticks and quantity edits are kept.
                if (!Search())
                    return;
                if (!(dgvDetail.Rows.Count > 0))
                {
                    MessageBoxEx.Show(this, "当前需要暂存货的数据为空,请确认！", "", false);
                    return;
                }

                if (!VerifyNum()) return;

                bool issuccess = false;
                // Rows that are unchecked or have a quantity of zero or less are skipped here,
                // exactly as in VerifyNum and Print, so all three work on the same set of rows.
                for (int i = 0; i < dgvDetail.Rows.Count; i++)
                {
                    if (!(bool)dgvDetail.Rows[i].Cells["is_checked"].Value || Utils.ToDecimal(dgvDetail.Rows[i].Cells["colItemQty"].Value) <= 0)
                        continue;

                    vip_storlistParam storlist = new vip_storlistParam();

                    storlist.softid = SysPara.softid;
                    storlist.vip_no = this.txtVipNo.Text;
                    storlist.itemId = Utils.ToIntEx(dgvDetail.Rows[i].Cells["itemid"].Value);
                    storlist.sheet_no = this.txtSaleOrder.Text;
                    // The timestamp is one second ahead of the current time and formatted to
                    // milliseconds.
                    storlist.oper_date = DateTime.Now.AddSeconds(1).ToString("yyyy-MM-dd HH:mm:ss.fff");//操作时间加一秒
                    storlist.branch_no = SysPara.StockNo;
                    storlist.qty = Utils.ToDecimal(dgvDetail.Rows[i].Cells["colItemQty"].Value);
                    //要区分条码单位
                    string unit_type = Utils.ToStringEx(dgvDetail.Rows[i].Cells["unit_type"].Value);
                    // Rows in "B" units are converted to base units; for example, 2 in the
                    // quantity column with unit_pack 12 is stored as 24.
                    if (unit_type.Equals("B"))
                    {
                        storlist.qty = Utils.ToDecimal(dgvDetail.Rows[i].Cells["colItemQty"].Value) 
                            * Utils.ToDecimal(dgvDetail.Rows[i].Cells["unit_pack"].Value);
                    }
                    storlist.memo = "";
                    storlist.operid = SysPara.operId;
                    storlist.sale_man = "";
                    // Each row is saved by its own call; the first failed row stops the loop, and
                    // rows already saved stay saved.
                    Result ret = bizVipInfo.VipStoreageInsAddSaleMan(storlist);

                    if (!ret.bResult)
                    {
                        issuccess = false;
                        break;
                    }
                    // issuccess reflects only the last attempted row, so a failure after earlier
                    // successes still produces the failure message below.
                    issuccess = true;
                    BizLog.AddLog(new pos_log
                    {
                        oper_type = Utils.ToStringEx(OperType.VipStTakeGood),
                        sheet_no = this.txtSaleOrder.Text,
                        item_id = storlist.itemId,
                        oper_txt = "暂存数量为：" + storlist.qty.ToString(),

                    });

                }
                if (!issuccess)
                {
                    MessageBoxEx.Show(this, this.txtVipNo.Text + " 会员暂存失败！", "", false);
                    return;
                }
                // Print reads the checked rows of dgvDetail, so it must run before the grid is
                // cleared below; NetResult blocks on its wait dialog until printing ends.
                if(vipInsPrintNum>0)
                NetResult();
                dgvDetail.Rows.Clear();
                // ShowData(true) reloads the member's stored goods and also clears dgvDetail, so
                // the ticket lines stay hidden until the next search.
                ShowData(true);


                MessageBoxEx.Show(this, this.txtVipNo.Text + "会员暂存成功！", "", false);

            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmVipStorInsNew), ex);
            }
        }

        /// <summary>
        /// 判断存货数量是否大于原单商品数量
        /// </summary>
        /// <returns></returns>
        private bool VerifyNum()
        {
            // Returns true only when at least one row is selected and, for every selected item,
            // the amount already stored plus the amount now entered does not exceed the ticket
            // quantity; the result stays false if the server query fails.
            bool bResult = false;
            try
            {
                vip_storlistParam param = new vip_storlistParam();
                param.sheet_no = this.txtSaleOrder.Text;
                param.vip_no = this.txtVipNo.Text;
                param.branch_no = SysPara.StockNo;
                param.operid = SysPara.operId;
                param.softid = SysPara.softid;

                // Asks for the records already stored against this ticket, member and branch;
                // oResult carries them as a JSON list.
                Result res = bizVipInfo.SelectVipInsNums(param);
                if (res == null)
                    return false;
                if (res.bResult)
                {
                    // Selected rows are merged by item_id in base units; for example, item 5
                    // entered as 3 pieces plus 1 box of 6 becomes a single entry of 9.
                    List<vip_storlistResult> listInfo = new List<vip_storlistResult>();//本次要存货商品列表
                    //遍历当前要存货的商品列表
                    for (int i = 0; i < dgvDetail.Rows.Count; i++)
                    {
                        if (!(bool)dgvDetail.Rows[i].Cells["is_checked"].Value || Utils.ToDecimal(dgvDetail.Rows[i].Cells["colItemQty"].Value) <= 0)
                            continue;
                        string unit_type = Utils.ToStringEx(dgvDetail.Rows[i].Cells["unit_type"].Value);
                        string itemName = Utils.ToStringEx(dgvDetail.Rows[i].Cells["colItemName"].Value);
                        decimal unit_pack = Utils.ToDecimal(dgvDetail.Rows[i].Cells["unit_pack"].Value);
                        decimal p_qty = Utils.ToDecimal(dgvDetail.Rows[i].Cells["colItemQty"].Value);
                        if (unit_type.Equals("B"))
                        {
                            p_qty = p_qty * unit_pack;
                        }


                        var listItemInfo2 = listInfo.Find(t => t.item_id == Utils.ToIntEx(dgvDetail.Rows[i].Cells["itemid"].Value));
                        if (listItemInfo2 != null)
                        {
                            listItemInfo2.qty+=p_qty;
                        }
                        else
                        {
                            vip_storlistResult newInfo = new vip_storlistResult();
                            newInfo.item_name = itemName;
                            newInfo.item_id = Utils.ToIntEx(dgvDetail.Rows[i].Cells["itemid"].Value);
                            newInfo.qty = p_qty;
                            listInfo.Add(newInfo);
                        }
                    }
                    if (listInfo?.Count > 0)
                    {
                        // An empty oResult means nothing has been stored yet for this ticket, so
                        // the check passes without comparing against the ticket totals.
                        if (!string.IsNullOrEmpty(Utils.ToStringEx(res.oResult)))
                        {
                            //已存货记录
                            var listOldInfo = JsonHelp.ToObject<List<vip_storlistResult>>(Utils.ToStringEx(res.oResult));

                            string errorMsg = string.Empty;//错误提醒
                            // For each item, maxqty sums the ticket lines with the same item_id (a
                            // "B" line counts unit_pack × sub_qty) plus that item's share of pack
                            // main lines through PackComponentQty; for example, 2 boxes of 12 plus
                            // one pack holding 3 of it gives 27.
                            foreach (var item in listInfo)//当前要存货的记录
                            {
                                //本单此商品的总数量（基本单位）
                                decimal maxqty = detailList.Sum(t => t.item_id == item.item_id
                                    ? (t.unit_type == "B" ? Utils.ToDecimal(t.unit_pack) * Utils.ToDecimal(t.sub_qty) : Utils.ToDecimal(t.sub_qty))
                                    : (t.IsTJDBOnlyShowMain ? PackComponentQty(t, item.item_id) : 0));
                                // If the item has no earlier storage record, its stored amount
                                // counts as 0.
                                var old = listOldInfo.Find(t => t.item_id == item.item_id);//已存货数量
                                decimal itemp_qty = old==null? 0:old.qty;//暂存表的数量

                                // Example: 10 already stored plus 20 entered is 30, which is more
                                // than 27, so an error line is added; every failing item is
                                // collected before one message is shown.
                                if ((item.qty+itemp_qty)>maxqty)
                                {
                                    errorMsg += item.item_name + "已存入数量："+ itemp_qty.ToString()+ "，+本次存入数量："+ item.qty.ToString() + "，大于原单数量："+ maxqty.ToString() + "。\n";
                                }
                                
                            }
                            if (!string.IsNullOrEmpty(errorMsg))
                            {
                                MessageBoxEx.Show(errorMsg + "请确认！", MessageBoxButtons.OK);
                                bResult= false;
                            }
                            else
                            {
                                bResult = true;
                            }
                        }
                        else
                        {
                            bResult = true;
                        }

                    }
                    else
                    {
                        // Reached when no checked row has a positive quantity.
                        bResult = false;
                        MessageBoxEx.Show(this, "请选择需要暂存的商品！", "", false);
                    }

                }
            }
            catch (Exception ex)
            {
                // An exception leaves bResult false, so the deposit is blocked.
                Log.WriteLog(typeof(FrmVipStorInsNew), ex);
            }
            return bResult;
        }

        /// <summary>
        /// Sums, in base units, how much of itemId the pack definition of main contains; a "B"
        /// component counts unit_factor × item_qty, and a null definition gives 0. The main line's
        /// own quantity is not used in this sum.
        /// </summary>
        private decimal PackComponentQty(pos_detail main, int itemId)
        {
            var parts = bizSpecPackDetail.GetPackDetailModels(Utils.ToIntEx(main.item_id));
            if (parts == null)
                return 0;
            return parts.Where(p => p.item_id == itemId)
                .Sum(p => p.unit_type == "B" ? p.unit_factor * p.item_qty : p.item_qty);
        }

        /// <summary>
        /// Enter in the member box runs the same search as F1.
        /// </summary>
        private void txtVipNo_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                btnSearch_Click(sender,e);
            }
        }

        /// <summary>
        /// Enter checks the ticket against the local master table, whatever the online checkbox
        /// says, copies vip_no from its first row, and then searches.
        /// </summary>
        private void txtSaleOrder_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                
                if (e.KeyCode == Keys.Return)
                {
                    if (string.IsNullOrWhiteSpace(this.txtSaleOrder.Text))
                    {
                        MessageBoxEx.Show(this, "原销售小票号码不能为空！", "", false);
                        return;
                    }
                    int softid = SysPara.softid;
                    string sheet_no = this.txtSaleOrder.Text;
                    DataTable dtp = bizSale.GetSaleMaster(softid, sheet_no);
                    if (dtp == null || dtp.Rows.Count == 0)
                    {
                        MessageBoxEx.Show(this, "原销售小票号码输入有误,请确认！", "", false);
                        return;
                    }
                    this.txtVipNo.Text = Utils.ToStringEx(dtp.Rows[0]["vip_no"]);
                   

                    btnSearch_Click(sender, e);
                }
            }
            catch (Exception ex)
            {
                Log.WriteDebug(typeof(FrmVipStorIns), ex);
            }
                
        }
        /// <summary>
        /// A full search needs VIP network mode and runs in this order: fill the ticket number from
        /// the member if needed, validate and resolve the member, list stored goods, then load the
        /// ticket lines.
        /// </summary>
        private void btnSearch_Click(object sender, EventArgs e)
        {
            try
            {

                if (!SysPara.VipNet)
                {
                    MessageBoxEx.Show(this, "VIP服务处于离线模式，无法操作", "", false);
                    return;
                }


                SearchSheetNoToVip();
                if (!Search())
                    return;
               
                // ShowData clears dgvDetail, so it must run before ShowInData fills that grid.
                ShowData();
                ShowInData();

            }
            catch (Exception ex)
            {
                Log.WriteDebug(typeof(FrmVipStorIns), ex);
            }
        }

        /// <summary>
        /// 当输入单号获取会员卡号
        /// </summary>
        private void SearchSheetNoToVip()
        {
            try
            {
                // Both inputs are trimmed, and a null or empty value becomes "" so the comparison
                // below works.
                string vipNo = string.IsNullOrEmpty(txtVipNo.Text) ? "" : txtVipNo.Text.Trim();
                string sheetNo = string.IsNullOrEmpty(txtSaleOrder.Text) ? "" : txtSaleOrder.Text.Trim();
                //当会员卡号输入，单据没有输入时，自动读取当前会员最近一次单据的单据号
                if (vipNo != "" && sheetNo == "")
                {
                    // Only when a member number is given and the ticket box is empty is the
                    // member's latest ticket number filled in; that value replaces the ticket
                    // text.
                    txtSaleOrder.Text = bizSale.GetVipMaxSheetNo(vipNo);
                }
            }
            catch (Exception ex)
            {
                Log.WriteDebug(typeof(FrmVipStorIns), ex);
            }
        }

        /// <summary>
        /// Validates the ticket first, because IsValid is what writes the member number that the
        /// vip_no query below reads.
        /// </summary>
        private bool Search()
        {
            if (!IsValid())
                return false;

            SechParam sechparam = new SechParam();
            sechparam.querType = "vip_no";
            sechparam.querValue = this.txtVipNo.Text.Trim();
            if (!QueryVipInfo(sechparam))
                return false;
            return true;
        }

        /// <summary>
        /// Fills the upper grid with the member's stored goods, numbering the rows from 1 and
        /// showing surplus_qty; isShow is true only after a deposit, to report that none are left.
        /// </summary>
        private void ShowData(bool isShow = false)
        {
            this.dataGridView1.Rows.Clear();//会员商品
            this.dgvDetail.Rows.Clear();//小票商品
            // Unticking the select-all box fires chkAll_CheckedChanged, which has no rows to
            // change at this point.
            chkAll.Checked = false;
            try
            {
                vip_storlistParam listParam = new vip_storlistParam();
                listParam.softid = SysPara.softid;
                listParam.vip_no = this.txtVipNo.Text.Trim();
                // An itemId of 0 is sent with the member number when requesting the stored-goods
                // list.
                listParam.itemId = 0;
                viplist = bizVipInfo.GetVipStorList(listParam);

                if (viplist != null && viplist.Count > 0)
                {
                    int i = 1;
                    foreach (var item in viplist)
                    {
                        int rowindex = dataGridView1.Rows.Add();
                        DataGridViewRow row = dataGridView1.Rows[rowindex];
                        row.Cells["rowId"].Value = i;
                        row.Cells["itemsubno"].Value = item.item_subno;
                        row.Cells["itemName"].Value = item.item_name;
                        row.Cells["insQty"].Value = BizCommon.FormatQty(Utils.ToDecimal(item.surplus_qty));
                        row.Cells["barCode"].Value = item.item_barcode;
                        i++;


                    }
                }
                else
                {
                    if (isShow)
                    {
                        MessageBoxEx.Show("不存在当前会员可取货数据,请确认!", "", false);

                    }
                    return;
                }
            }
            catch (Exception ex)
            {
                Log.WriteDebug(typeof(FrmVipStorIns), ex);
            }
        }

        private void ShowInData()
        {
            try
            {
                BizItemInfo itemInfo = new BizItemInfo();
                 // A fresh list is created on every call, so a failed load leaves VerifyNum with
                 // no ticket lines rather than those of an earlier ticket.
                 detailList = new List<pos_detail>();
                if (isOnline)
                {
                    SaleMasterParam saleParam = new SaleMasterParam();
                    saleParam.softId = SysPara.softid;
                    saleParam.sheetNo = this.txtSaleOrder.Text;
                    saleParam.branchNo = SysPara.BranchNo;
                    
                    string sendMsg = JsonHelp.ToString(saleParam);
                    string sendMsgResult = IOEDString.Request(sendMsg, SysPara.Key.Substring(0, 8));
                    string ciphertext = HashEncode.GetMD5(sendMsgResult);
                    // Uses the same request wrapping and two-level reply unpacking as the online
                    // check in IsValid.
                    Result resBack = PosProxy.NetRequest(Condition.GetSaleDetailItems, sendMsgResult, ciphertext, SysPara.Key);
                    if (resBack.bResult)
                    {
                        resBack = JsonHelp.ToObject<Result>(Utils.ToStringEx(resBack.oResult));
                        List<pos_detail> netList = JsonHelp.ToObject<List<pos_detail>>(Utils.ToStringEx(resBack.oResult));

                        // Fills in name, goods number, barcode and other display fields from local
                        // item data wherever the item exists locally.
                        GetLocalPosDetail(netList, itemInfo);
                        //过滤掉尺码颜色
                        netList.RemoveAll(t => t.color_id != 0 || t.cm_id != 0);
                        // After lines with a colour or size are removed, lines are merged per
                        // item_id and unit_type into the first such line; for example, two piece
                        // lines of item 9 with 1 and 2 become one line of 3.
                        foreach (var item in netList)
                        {
                            if (detailList.Find(t => t.item_id == item.item_id&&t.unit_type==item.unit_type)==null)
                            {
                                item.sub_qty = netList.Where(t => t.item_id == item.item_id&&t.unit_type==item.unit_type).Sum(j => j.sub_qty);
                                detailList.Add(item);
                            }
                        }

                    }
                    else
                    {
                        // On failure detailList stays empty, and this message is not displayed
                        // here.
                        resBack.errMsg = "网络连接失败！";
                    }
                }
                else
                {
                    pos_detailParam param = new pos_detailParam();
                    param.softid = SysPara.softid;
                    param.sheet_no = this.txtSaleOrder.Text;
                    // On the local path the lines are used as returned, without the colour/size
                    // filtering or merging done online.
                    detailList = bizSale.DetailQueryByCode(param);
                }
                if (detailList?.Count > 0)
                {
                    dgvDetail.Rows.Clear();
                    foreach (var item in detailList)
                    {
                        // Pack lines flagged to show only the main item are expanded into one row
                        // per component, with quantities taken from the pack definition.
                        if (item.IsTJDBOnlyShowMain)//只显示统计单笔的主商品
                        {
                            var List = bizSpecPackDetail.GetPackDetailModels(Utils.ToIntEx(item.item_id));//捆绑组合小单商品
                            if (List?.Count > 0)
                            {
                                foreach (var list in List)
                                {
                                    // A single row is appended and addressed as the last row, so
                                    // colRowNo receives the running count starting at 1.
                                    dgvDetail.Rows.Add(1);
                                    dgvDetail.Rows[dgvDetail.Rows.Count - 1].Cells["is_checked"].Value = false;
                                    dgvDetail.Rows[dgvDetail.Rows.Count - 1].Cells["colRowNo"].Value = dgvDetail.Rows.Count;
                                    dgvDetail.Rows[dgvDetail.Rows.Count - 1].Cells["colBarCode"].Value = list.item_barcode;
                                    dgvDetail.Rows[dgvDetail.Rows.Count - 1].Cells["colItemName"].Value = list.item_name;
                                    dgvDetail.Rows[dgvDetail.Rows.Count - 1].Cells["colItemQty"].Value = list.item_qty;
                                    // org_qty keeps the original quantity, which CellEndEdit uses
                                    // as the upper limit and as the reset value.
                                    dgvDetail.Rows[dgvDetail.Rows.Count - 1].Cells["org_qty"].Value = list.item_qty;
                                    dgvDetail.Rows[dgvDetail.Rows.Count - 1].Cells["colGoodsNo"].Value = list.item_subno;
                                    dgvDetail.Rows[dgvDetail.Rows.Count - 1].Cells["itemId"].Value = list.item_id;
                                    dgvDetail.Rows[dgvDetail.Rows.Count - 1].Cells["oper_date"].Value = list.item_id;

                                    dgvDetail.Rows[dgvDetail.Rows.Count - 1].Cells["unit_type"].Value = list.unit_type;
                                    // A component's unit_factor goes into unit_pack, so the "B"
                                    // conversion treats expanded rows the same way as normal ones.
                                    dgvDetail.Rows[dgvDetail.Rows.Count - 1].Cells["unit_pack"].Value = list.unit_factor;

                                }
                            }
                        }
                        else//正常赋值主商品或非捆绑套餐的大单
                        {
                            dgvDetail.Rows.Add(1);
                            dgvDetail.Rows[dgvDetail.Rows.Count - 1].Cells["is_checked"].Value = false;
                            dgvDetail.Rows[dgvDetail.Rows.Count - 1].Cells["colRowNo"].Value = dgvDetail.Rows.Count;
                            dgvDetail.Rows[dgvDetail.Rows.Count - 1].Cells["colBarCode"].Value = item.item_barcode;
                            dgvDetail.Rows[dgvDetail.Rows.Count - 1].Cells["colItemName"].Value = item.item_name;
                            dgvDetail.Rows[dgvDetail.Rows.Count - 1].Cells["colItemQty"].Value = item.sub_qty;
                            dgvDetail.Rows[dgvDetail.Rows.Count - 1].Cells["org_qty"].Value = item.sub_qty;
                            dgvDetail.Rows[dgvDetail.Rows.Count - 1].Cells["colGoodsNo"].Value = item.item_subno;
                            dgvDetail.Rows[dgvDetail.Rows.Count - 1].Cells["itemId"].Value = item.item_id;
                            dgvDetail.Rows[dgvDetail.Rows.Count - 1].Cells["oper_date"].Value = item.item_id;

                            dgvDetail.Rows[dgvDetail.Rows.Count - 1].Cells["unit_type"].Value = item.unit_type;
                            // unit_pack and unit_type travel in hidden columns so that the
                            // deposit, VerifyNum and Print can convert to base units.
                            dgvDetail.Rows[dgvDetail.Rows.Count - 1].Cells["unit_pack"].Value = item.unit_pack;

                        }

                    }
                }



            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmVipStorInsNew), ex);
            }
        }

        /// <summary>
        /// Resolves the member by vip_no; one match is taken directly, and several matches open a
        /// picker centred on this form; it returns false when the member is not found, the query
        /// fails, or the picker is cancelled.
        /// </summary>
        private bool QueryVipInfo(SechParam sechparam)
        {

            bool result = true;
            try
            {
                Result ret = bizVipInfo.Select(sechparam);
                // A successful query with a null payload is treated the same as finding no member.
                if (ret.bResult && ret.oResult != null)
                {

                    List<vip_infoResult> list = JsonHelp.ToObject<List<vip_infoResult>>(Utils.ToStringEx(ret.oResult));
                    if (list != null && list.Count > 0)
                    {
                        if (list.Count == 1)
                        {
                            objVipInfo = list[0];
                            this.txtVipNo.Text = objVipInfo.vip_no;
                        }
                        else if (list.Count > 1)
                        {
                            // When called off the UI thread the picker is shown through Invoke;
                            // cancelling in that branch also clears the member box, which the
                            // direct branch does not.
                            if (InvokeRequired)
                            {
                                Invoke(new ThreadStart(() =>
                                {
                                    FrmSelVipNo frm = new FrmSelVipNo(list);
                                    Point p = Location;
                                    // Centres the picker: with this form 699 wide and the picker
                                    // 300 wide, X moves right by 349 − 150 = 199.
                                    p.X += this.Width / 2 - frm.Width / 2;
                                    p.Y += this.Height / 2 - frm.Height / 2;
                                    frm.Location = p;
                                    frm.StartPosition = FormStartPosition.Manual;
                                    DialogResult dr = frm.ShowDialog();
                                    if (dr == DialogResult.OK)
                                    {
                                        objVipInfo = list[frm.selListIndex];
                                        this.txtVipNo.Text = objVipInfo.vip_no;
                                    }
                                    else
                                    {
                                        this.txtVipNo.Text = string.Empty;
                                        result = false;
                                    }
                                }));
                            }
                            else
                            {
                                FrmSelVipNo frm = new FrmSelVipNo(list);
                                Point p = Location;
                                p.X += this.Width / 2 - frm.Width / 2;
                                p.Y += this.Height / 2 - frm.Height / 2;
                                frm.Location = p;
                                frm.StartPosition = FormStartPosition.Manual;
                                DialogResult dr = frm.ShowDialog();
                                if (dr == DialogResult.OK)
                                {
                                    objVipInfo = list[frm.selListIndex];
                                    this.txtVipNo.Text = objVipInfo.vip_no;
                                }
                                else
                                    result = false;
                            }
                        }
                    }
                    else
                    {
                        MessageBoxEx.Show(this, "没有此会员信息", "", false);
                        this.txtVipNo.Text = string.Empty;
                        result = false;
                    }

                }
                else if (ret.bResult)
                {
                    MessageBoxEx.Show(this, "没有此会员信息", "", false);
                    this.txtVipNo.Text = string.Empty;
                    result = false;
                }
                else
                {

                    // The server's errMsg is passed as the message caption.
                    MessageBoxEx.Show(this, "查询会员失败,可能服务器查询失败！", "错误代码:" + ret.errMsg, false);
                    this.txtVipNo.Text = string.Empty;
                    result = false;
                }

            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmVipStorIns), ex);
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Maps F1, F2 and F3 to search, latest ticket and deposit, matching the button labels.
        /// </summary>
        private void FrmVipStorIns_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.F1:
                    btnSearch_Click(sender, e);
                    break;
                case Keys.F2:
                    btnGetMaxNo_Click(sender, e);
                    break;
                case Keys.F3:
                    btnIns_Click(sender, e);
                    break;
            }
        }


        /// <summary>
        /// Copies the chosen copy count into both the field and the settings object; the settings
        /// are written to Config.xml only when the form closes.
        /// </summary>
        private void ndExprintset_pagenum_NumerClick()
        {
            try
            {
                vipInsPrintNum = ndExprintset_pagenum.Value;
                setupSet.setupOpSet.VipInsPNum = vipInsPrintNum;
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
        }

        /// <summary>
        /// Set when printing ends; the deadline thread polls it to stop waiting.
        /// </summary>
        bool finish = false;
        /// <summary>
        /// Print thread, kept so that the timeout path can abort it.
        /// </summary>
        private Thread thdPrint;
        /// <summary>
        /// Modal wait dialog shown while printing; it is closed by Print's finally block or by the
        /// timeout.
        /// </summary>
        private FrmWait frmwait;
        /// <summary>
        /// Online or local source chosen at the last validation; ShowInData reads it.
        /// </summary>
        private bool isOnline = false;
        private BizSpecPackDetail bizSpecPackDetail = new BizSpecPackDetail();

        /// <summary>
        /// Builds one receipt entry per checked row and prints them with the chosen copy count; for
        /// items already in storage, the viplist record itself is reused and updated.
        /// </summary>
        private void Print()
        {
            string errMsg = string.Empty;
            StringBuilder prtText = new StringBuilder();
            try
            {
                List<vip_storlistResult> getStorageItems = new List<vip_storlistResult>();
                for (int i = 0; i < dgvDetail.Rows.Count; i++)
                {
                    if (!(bool)dgvDetail.Rows[i].Cells["is_checked"].Value || Utils.ToDecimal(dgvDetail.Rows[i].Cells["colItemQty"].Value) <= 0)
                        continue;

                    int itemId = Utils.ToIntEx(dgvDetail.Rows[i].Cells["itemid"].Value);
                    decimal nowqty = Utils.ToDecimal(dgvDetail.Rows[i].Cells["colItemQty"].Value);
                    string unit_type = Utils.ToStringEx(dgvDetail.Rows[i].Cells["unit_type"].Value);

                    //要区分条码单位
                    if (unit_type.Equals("B"))
                    {
                        // As with the deposit, "B" rows are converted to base units; 2 boxes of 12
                        // give a now_qty of 24.
                        nowqty = Utils.ToDecimal(dgvDetail.Rows[i].Cells["colItemQty"].Value)
                            * Utils.ToDecimal(dgvDetail.Rows[i].Cells["unit_pack"].Value);
                    }

                    vip_storlistResult storeItem = null;
                    if (viplist.Count > 0)
                        storeItem = viplist.FirstOrDefault(t => t.item_id == itemId);
                    if (storeItem == null)
                    {
                        storeItem = new vip_storlistResult();
                        storeItem.item_barcode = Utils.ToStringEx(dgvDetail.Rows[i].Cells["colBarCode"].Value);
                        storeItem.item_name = Utils.ToStringEx(dgvDetail.Rows[i].Cells["colItemName"].Value);
                        storeItem.item_subno = Utils.ToStringEx(dgvDetail.Rows[i].Cells["colGoodsNo"].Value);
                    }
                    // Example: 4 stored before and 6 now gives totalqty 4, now_qty 6 and all_qty
                    // 10; viplist comes from the last search, so surplus_qty is the amount before
                    // this deposit.
                    storeItem.totalqty = storeItem.surplus_qty;
                    storeItem.now_qty = nowqty;
                    storeItem.all_qty = storeItem.surplus_qty + nowqty;
                    getStorageItems.Add(storeItem);
                }

                if (!bizSale.PrintInsData("存货凭证", getStorageItems, objVipInfo, ref errMsg, vipInsPrintNum, PrintType.VipTakeGoods))
                {
                    MessageBoxEx.Show(this, "打印失败，失败原因：" + errMsg, "", false);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmVipStorIns), ex);
            }
            finally
            {
                // Runs on success, failure or exception, so the deadline thread exits and the wait
                // dialog closes in every case.
                finish = true;
                CloseWait(frmwait);
            }

        }
        /// <summary>
        /// Starts a deadline thread and a background print thread, then blocks on the wait dialog
        /// until one of them closes it.
        /// </summary>
        private void NetResult()
        {
            finish = false;
            frmwait = new FrmWait("正在打印小票...");
            Thread thdDeadline = new Thread(() =>
            {
                DateTime dtNow = DateTime.Now;
                while (true)
                {
                    if (finish)
                    {
                        CloseWait(frmwait);
                        break;
                    }
                    // After more than 5000 ms a timeout message is posted to the UI thread, which
                    // aborts the print thread and closes the wait dialog.
                    if ((DateTime.Now - dtNow).TotalMilliseconds > 5000)
                    {
                        try
                        {
                            BeginInvoke(new ThreadStart(() =>
                            {
                                MessageBoxEx.Show(this, "打印小票超时，请检查设置", "", false);
                                if (thdPrint != null)
                                {
                                    thdPrint.Abort();
                                }
                                finish = true;
                                CloseWait(frmwait);
                            }));
                        }
                        catch
                        {

                        }
                        // The loop ends after posting the timeout whether or not BeginInvoke
                        // succeeded; a failing BeginInvoke is ignored.
                        break;
                    }
                    // Polls once per second, so the deadline thread notices completion within
                    // about a second, and the timeout fires between 5 and 6 seconds.
                    Thread.Sleep(1000);
                }
            });
            thdDeadline.Start();
            thdPrint = new Thread(() =>
            {
                Print();
            });
            thdPrint.IsBackground = true;
            thdPrint.Start();
            // ShowDialog blocks btnIns_Click here until CloseWait closes the dialog, so the grid
            // is cleared only after printing ends or times out.
            frmwait.ShowDialog();

        }

        /// <summary>
        /// 关闭等待窗体
        /// </summary>
        /// <param name="frmwait"></param>
        public void CloseWait(FrmWait frmwait)
        {
            // Errors while closing, such as a dialog that is already closed, are ignored.
            try
            {
                if (frmwait != null)
                    UIHelper.FormClose(frmwait, true);
            }
            catch
            {

            }
        }

        private void FrmVipStorIns_FormClosing(object sender, FormClosingEventArgs e)
        {
            // setupSet is null only if Load failed before reading the config, in which case
            // nothing is saved.
            if (setupSet != null)
            {
                Xml.SaveConfig<SetupSet>(setupSet, "", "Config.xml");
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // Draws a one-pixel grey border around the whole form before the base painting runs.
            using (Pen pen = new Pen(Color.FromArgb(126, 126, 126), 1))
                e.Graphics.DrawRectangle(pen, 0, 0, this.Width - 1, this.Height - 1);
            base.OnPaint(e);
        }

        /// <summary>
        /// 获取原销售小票号码时是否在线条件改变时执行的事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cbkIsOnlineQuery_CheckedChanged(object sender, EventArgs e)
        {
            // In online mode the member box is read-only and cleared, because online validation
            // fills it from the server's ticket; any change immediately reruns the search.
            this.txtVipNo.ReadOnly = cbkIsOnlineQuery.Checked;
            if (cbkIsOnlineQuery.Checked)
            {
                this.txtVipNo.Text = "";
            }
            btnSearch_Click(null, null);
        }

        /// <summary>
        /// 补充商品货号和barcode等
        /// </summary>
        /// <param name="listRet"></param>
        /// <param name="itemInfo"></param>
        private void GetLocalPosDetail(List<pos_detail> listRet, BizItemInfo itemInfo)
        {
            // Items not found locally keep the values the server sent.
            if (listRet == null || itemInfo == null)
                return;
            foreach (var m in listRet)
            {

                var localItem = itemInfo.GetItemInfo2(Utils.ToStringEx(m.item_id));
                if (localItem == null)
                {
                    continue;
                }
                m.item_name = localItem.item_name;
                m.item_subno = localItem.item_subno;
                m.brand_no = localItem.brand_no;
                m.item_barcode = localItem.item_barcode;
                m.item_flag = localItem.item_flag;
                m.vip_prc = localItem.vip_prc;
            }


        }

     

        private void chkAll_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Sets every row's tick to match the select-all box; on an empty grid nothing
                // changes.
                if (dgvDetail.Rows.Count > 0)
                {
                    for (int i = 0; i < dgvDetail.Rows.Count; i++)
                    {
                        dgvDetail.Rows[i].Cells["is_checked"].Value = chkAll.Checked;
                    }
                }

            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// For the quantity column only, resets the cell to org_qty when the entered value is above
        /// it or is zero or below; for example, with org 5, entering 8 or 0 gives back 5.
        /// </summary>
        private void dgvDetail_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (e.RowIndex == -1)
                    return;
                // Edits in other columns are ignored; only the quantity column is editable among
                // the visible text columns.
                if (dgvDetail.Columns[e.ColumnIndex].Name!= "colItemQty")
                return;
                decimal orgQty  = Utils.ToDecimal(dgvDetail.Rows[e.RowIndex].Cells["org_qty"].Value);
                decimal nowQty=Utils.ToDecimal(dgvDetail.Rows[e.RowIndex].Cells["colItemQty"].Value);
                
                if(nowQty> orgQty)
                {
                    MessageBoxEx.Show(this, "请勿输入超过本单此商品的数量！","",false);
                    dgvDetail.Rows[e.RowIndex].Cells["colItemQty"].Value = orgQty;
                }
                else if (nowQty<=0)
                {
                    MessageBoxEx.Show(this, "请输入正确的暂存数量！", "", false);
                    dgvDetail.Rows[e.RowIndex].Cells["colItemQty"].Value = orgQty;
                }
            }
            catch (Exception)
            {

            }
        }
    }
}
