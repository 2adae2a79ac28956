/*
 * Runs a two-step return of goods against one finished sale held in a posInfo. Step one lists the
 * sale's lines as UCReturnGoodItem rows where the user enters return quantities, and Changed keeps
 * lblRePayAmt at the sum of their return amounts. btnNext copies the rows with a nonzero quantity
 * into ReturnGoods, shows them read-only, and spreads the refund total over the sale's payments as
 * editable UCReturnPayItem rows. btnRetGoods checks the totals, the shift and member debt, builds
 * negated master, detail and pay records, and passes them to BizRetGoods.NewReturnGoods on a
 * background thread while a wait dialog is modal. Setting pageIndex is what switches pages, and
 * lblRePayAmt and lblReSaleSheetNo carry values between the steps.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using MILELOR.Utility;
using System.Threading;
using System.Threading.Tasks;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Device;
using MILELOR.Cloud.POS.Pub.Common;

namespace MILELOR.Cloud.POS.Pub
{
    /// <summary>
    /// Form with two pages; lblTitle, set in InitializeComponent, is not declared here and so comes
    /// from FrmBaseNew.
    /// </summary>
    public class FrmNewNextReturnGoods : FrmBaseNew
    {
        #region 页码控制
        /// <summary>
        /// Every assignment runs PageChanged, even when the value does not change, so it must
        /// happen on the UI thread because PageChanged touches controls.
        /// </summary>
        public int pageIndex
        {
            get
            {
                return _pageIndex;
            }
            set
            {
                _pageIndex = value;
                // Redraws the page for the new value; only 1 and 2 have a case, and any other
                // value changes only the panel positions and sizes.
                PageChanged();
            }
        }
        #endregion

        #region 锁
        /// <summary>
        /// Static, so a single lock object is shared by every open instance of this form; it guards
        /// the recount of the refund total in Changed.
        /// </summary>
        private static object LockObj = new object();
        #endregion

        #region 属性
        posInfo PosInfo = null;
        string retsys_val = "0";//"0"--同价  ，"1"--降率 ，"2"--差价       

        /// <summary>
        /// Public backing field; writing it directly skips PageChanged and leaves the panels as
        /// they were.
        /// </summary>
        public int _pageIndex = 1;

        /// <summary>
        /// Holds the rows picked on step one; GetReturnItem rebuilds it, and ShowReItem,
        /// ConvertMaster, ConvertDetail and the total check in btnRetGoods_Click read it.
        /// </summary>
        List<ReturnGoodItem> ReturnGoods = new List<ReturnGoodItem>();

        /// <summary>
        /// Both business objects are used only by ShowOneItem, to look up a pack's master item and
        /// its component items by pack_no.
        /// </summary>
        BizSpecPackMaster bizSpecPackMaster = new BizSpecPackMaster();
        BizSpecPackDetail bizSpecPackDetail = new BizSpecPackDetail();

        #endregion

        /// <summary>
        /// Needs a posInfo whose master, details and pays are filled, since master and pays are
        /// read later without null checks; the style flags turn on double-buffered user painting so
        /// the row lists redraw without flicker.
        /// </summary>
        public FrmNewNextReturnGoods(posInfo _posInfo, string _retsys_val)
        {
            InitializeComponent();
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.DoubleBuffer, true);
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this.SetStyle(ControlStyles.ResizeRedraw, true);
            this.SetStyle(ControlStyles.Selectable, true);
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            this.SetStyle(ControlStyles.UserPaint, true);
            // Applies the style bits set above to the window that already exists.
            this.UpdateStyles();

            PosInfo = _posInfo;
            retsys_val = _retsys_val;
        }

        /// <summary>
        /// Starts on page 1, fills the header from the sale and asks for the new return sheet
        /// number, then loads the sale's lines on a pool thread; ShowOneItem marshals back to the
        /// UI thread, so the rows appear after this handler returns.
        /// </summary>
        private void FrmNewNextReturnGoods_Shown(object sender, EventArgs e)
        {
            pageIndex = 1;
            lblSaleSheetNo.Text = PosInfo.master.sheet_no;
            lblPayAmt.Text = PosInfo.master.pay_amt.ToStringAmt(2).ToString();
            string _yscode = string.Empty;
            // The new sheet number is kept only in this label; btnRetGoods_Click reads it back as
            // sheetNo, so the label must not be changed between the steps.
            lblReSaleSheetNo.Text = BizCommon.GetSheetNo(out _yscode);

            Task.Factory.StartNew(() =>
            {
                ShowOneItem();
            });
        }

        #region PageChanged
        /// <summary>
        /// Shows one page panel and the buttons that go with it, then stacks both panels at the
        /// origin of pnlMain; in the layout pnlTwo starts off to the right, so this placement is
        /// what brings it into view.
        /// </summary>
        private void PageChanged()
        {
            switch (pageIndex)
            {
                case 1:
                    pnlOne.Visible = true;
                    pnlTwo.Visible = false;
                    btnPre.Visible = false;
                    btnNext.Visible = true;
                    btnRetGoods.Visible = false;
                    // Same effect as setting Visible to false, so the add-cash button never shows
                    // on page 1.
                    if (btnAddCash.Visible) btnAddCash.Visible = false;
                    break;
                case 2:
                    pnlTwo.Visible = true;
                    pnlOne.Visible = false;
                    btnPre.Visible = true;
                    btnNext.Visible = false;
                    btnRetGoods.Visible = true;
                    // The add-cash button is offered only when no payment of the sale already uses
                    // pay way "100", the pay way btnAddCash_Click creates.
                    btnAddCash.Visible = PosInfo.pays.Find(p => p.pay_way == "100") == null;
                    break;
            }
            // Re-applied on every page switch so both panels fill pnlMain at its current size
            // after the form has been resized.
            pnlOne.Location = new System.Drawing.Point(0, 0);
            pnlTwo.Location = new System.Drawing.Point(0, 0);
            pnlOne.Size = pnlMain.Size;
            pnlTwo.Size = pnlMain.Size;
        }
        #endregion

        /// <summary>
        /// Going back keeps the rows in pnlShowItem, so quantities already entered survive; the pay
        /// rows on page 2 are rebuilt the next time btnNext runs.
        /// </summary>
        private void btnPre_Click(object sender, EventArgs e)
        {
            btnAddCash.Visible = false;
            pageIndex = 1;
        }

        /// <summary>
        /// The order matters: GetReturnItem must refill ReturnGoods before ShowReItem draws it, and
        /// ShowRePayInfo reads the total that Changed has already written to lblRePayAmt.
        /// </summary>
        private void btnNext_Click(object sender, EventArgs e)
        {
            GetReturnItem();
            if (ReturnGoods.Count == 0)
            {
                // With nothing to return, the form stays on page 1 and pageIndex is set to 1
                // again.
                MessageBoxEx.Show(this, "没有选择退货商品？");
                pageIndex = 1;
            }
            else
            {
                // Set before the page switch; PageChanged then computes the same value again for
                // page 2.
                btnAddCash.Visible = PosInfo.pays.Find(p => p.pay_way == "100") == null;
                pageIndex = 2;
                ShowReItem();
                ShowRePayInfo();
            }
        }

        #region 第1步
        #region 获取选中的退货商品信息
        /// <summary>
        /// Reads the step-one rows back into ReturnGoods. Controls lists rows by child index, and
        /// ShowOneItem moves each new row to index 0, so ReturnGoods runs from the last sale row to
        /// the first. An exception is logged and leaves whatever rows were added before it.
        /// </summary>
        void GetReturnItem()
        {
            try
            {
                // Cleared first so pressing Next again after going back does not add the same rows
                // twice.
                ReturnGoods.Clear();
                var items = pnlShowItem.Controls.OfType<UCReturnGoodItem>();
                foreach (var item in items)
                {
                    // Only rows with a nonzero return quantity are taken; the others stay on
                    // screen but are ignored.
                    if (item.ReQty != 0)
                    {
                        // The row's Sort text is its displayed number with a dot, so "3." becomes
                        // 3.
                        int sort = item.Sort.Replace(".", "").ToIntEx();
                        decimal qty = item.Qty.ToDecimal();
                        decimal realAmt = item.RealAmt.ToDecimal();
                        decimal realPrc = item.RealPrc.ToDecimal();

                        decimal reQty = item.ReQty;
                        decimal reAmt = item.ReAmt;
                        ReturnGoods.Add(new ReturnGoodItem()
                        {
                            Detail = item.Detail,
                            IsTJDBOnlyShowMain = item.IsTJDBOnlyShowMain,
                            Master_id = item.masterId,
                            specPackDetails = item.specPackDetails,
                            specSaleDetail = item.specSaleDetail,
                            ItemName = item.ItemName,
                            Qty = qty,
                            RealAmt = realAmt,
                            RealPrc = realPrc,
                            ReAmt = reAmt,
                            ReQty = reQty,
                            Sort = sort
                        });
                    }
                }
            }
            catch (System.Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
        }
        #endregion
        #region 显示销售单商品信息
        /// <summary>
        /// Builds one row for each plain sale line and one row for each pack run, calling itself
        /// through Invoke when it runs off the UI thread. A pack run is a series of consecutive
        /// lines sharing a pack_no, and ycNos counts how many of that pack's lines have been seen.
        /// For lines A (pack 0), B and C (pack 5, two components) and D (pack 0), A gets row 1, B
        /// opens row 2 for pack 5 holding B and C, C only completes the count and resets it, and D
        /// gets row 3.
        /// </summary>
        void ShowOneItem()
        {
            try
            {               
                if (pnlShowItem.InvokeRequired)
                {
                    pnlShowItem.Invoke(new ThreadStart(delegate
                    {
                         ShowOneItem();
                    }));
                }
                else
                {
                    // No lines, or a null list, leaves the panel empty and Next later reports that
                    // nothing was chosen.
                    if ((PosInfo.details?.Count ?? 0) > 0)
                    {
                        int itemIndex = 1;
                        int index = 0;
                        int _ycMasterID = 0;
                        List<int> ycNos = new List<int>();

                        // Sorted by sheet_sort so that the lines of one pack sit next to each
                        // other; the Skip and Take below depend on that.
                        List<pos_detail> details = PosInfo.details.OrderBy(p => p.sheet_sort).ToList();
                        foreach (pos_detail detailItem in details)
                        {
                            // A positive pack_no marks a line that belongs to a pack, which is
                            // returned as one pack row rather than line by line.
                            if (detailItem.pack_no > 0)//加工单初始化信息加载
                            {
                                ycNos.Add(detailItem.pack_no);
                                // Called for every line of the pack, not only the first;
                                // list.Count is the number of component lines the run is expected
                                // to have.
                                List<bi_item> list = bizSpecPackDetail.GetPackDetailModels(detailItem.pack_no);
                                // Only the first line of a run creates the pack row; later lines
                                // with the same pack_no fall through to the count check below.
                                if (_ycMasterID != detailItem.pack_no)
                                {
                                    _ycMasterID = detailItem.pack_no;
                                    bi_item masterItem = bizSpecPackMaster.GetSpecPackMaster(_ycMasterID);
                                    // If the master item is missing or the pack has no components,
                                    // no row is shown for this run, but the lines are still
                                    // counted and skipped.
                                    if (masterItem != null && list?.Count > 0)
                                    {
                                        UCReturnGoodItem item = new UCReturnGoodItem();
                                        item.Dock = DockStyle.Top;
                                        item.Detail = null;
                                        item.masterId = _ycMasterID;
                                        item.IsTJDBOnlyShowMain = detailItem.IsTJDBOnlyShowMain;
                                        item.specPackDetails = list;
                                        // The pack row keeps the sold lines from this position on,
                                        // as many as the pack has components; for B at index 1 and
                                        // two components this is B and C.
                                        item.specSaleDetail = details.Skip(index).Take(list.Count).ToList();
                                        item.Changed += Changed;
                                        item.ItemName = masterItem.item_name;
                                        item.Sort = itemIndex.ToStringEx(false) + ".";
                                        item.RealPrc = masterItem.sale_prc.ToStringEx(false);
                                        // A pack row always offers a quantity of 1, priced from
                                        // the pack master rather than from the sold lines.
                                        item.Qty = 1.ToString();
                                        item.RealAmt = masterItem.saleAmt.ToStringEx(false);
                                        this.pnlShowItem.Controls.Add(item);
                                        // With Dock Top, the control at child index 0 is laid out
                                        // last, so moving each new row to index 0 keeps rows in
                                        // the order they are added, numbered from the top.
                                        this.pnlShowItem.Controls.SetChildIndex(item, 0);
                                        itemIndex++;
                                    }
                                }
                                // Once as many lines as the pack has components have been seen,
                                // the run ends, so a later run with the same pack_no opens a new
                                // row.
                                if (ycNos.Count == list?.Count)
                                {
                                    _ycMasterID = 0;
                                    ycNos.Clear();
                                }
                            }
                            else
                            {
                                // A plain line also ends any open pack run, even one that has not
                                // reached its component count.
                                ycNos.Clear();
                                _ycMasterID = 0;
                                UCReturnGoodItem item = new UCReturnGoodItem();
                                item.Dock = DockStyle.Top;
                                item.Detail = detailItem;
                                item.specPackDetails = null;
                                item.Changed += Changed;
                                item.ItemName = detailItem.item_name;
                                item.Sort = itemIndex.ToStringEx(false) + ".";
                                item.RealPrc = detailItem.real_prc.ToStringEx(false);
                                item.Qty = detailItem.sub_qty.ToStringEx(false);
                                item.RealAmt = detailItem.real_amt.ToStringEx(false);
                                this.pnlShowItem.Controls.Add(item);
                                this.pnlShowItem.Controls.SetChildIndex(item, 0);
                                itemIndex++;
                            }
                            index++;
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
        }
        #endregion
        #region 改变
        /// <summary>
        /// Runs whenever any step-one row raises Changed and recounts every row's ReAmt rather than
        /// adding the change, so the label always equals the current sum; rows of 10.00, 0 and 5.50
        /// give 15.50 formatted by ToStringAmt(2).
        /// </summary>
        void Changed(UCReturnGoodItem item)
        {
            try
            {
                // A row may raise the event off the UI thread, so the call is repeated through
                // Invoke before the label is touched.
                if (lblRePayAmt.InvokeRequired)
                {
                    lblRePayAmt.Invoke(new ThreadStart(delegate
                    {
                        Changed(item);
                    }));
                }
                else
                {
                    lock (LockObj)
                    {
                        decimal sumReAmt = 0;
                        var items = pnlShowItem.Controls.OfType<UCReturnGoodItem>();
                        foreach (var itemNow in items)
                        {
                            sumReAmt += itemNow.ReAmt;
                        }
                        lblRePayAmt.Text = sumReAmt.ToStringAmt(2);
                    }
                }               
            }
            catch (System.Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
        }
        #endregion
        #endregion

        #region 第2步
        #region 显示退货的商品
        /// <summary>
        /// Draws ReturnGoods on page 2 as disabled rows, rebuilding the panel each time. Rows are
        /// appended without moving their child index, so the last one added docks at the top.
        /// Counting Sort down from ReturnGoods.Count therefore numbers them 1, 2 and so on from the
        /// top, in the same order as page 1.
        /// </summary>
        void ShowReItem()
        {
            try
            {
                if (pnlShowTwoItem.InvokeRequired)
                {
                    pnlShowTwoItem.Invoke(new ThreadStart(delegate
                    {
                        ShowReItem();
                    }));
                }
                else
                {
                    // Cleared so that returning to page 1 and pressing Next again does not stack a
                    // second copy of the rows.
                    pnlShowTwoItem.Controls.Clear();
                    int itemIndex = ReturnGoods.Count;
                    foreach (var detailItem in ReturnGoods)
                    {
                        UCReturnGoodItem item = new UCReturnGoodItem();
                        item.Sort = (itemIndex.ToStringEx(false) + ".").ToStringEx(false);
                        item.ItemName = detailItem.ItemName;
                        item.Dock = DockStyle.Top;
                        item.Qty = detailItem.Qty.ToStringEx(false);
                        item.RealAmt = detailItem.RealAmt.ToStringEx(false);
                        item.RealPrc = detailItem.RealPrc.ToStringEx(false);
                        item.ReQty = detailItem.ReQty;
                        // Disabled so quantities can only be changed on page 1, and these rows are
                        // not hooked to Changed, so they never alter the total.
                        item.Enabled = false;
                        this.pnlShowTwoItem.Controls.Add(item);
                        itemIndex--;
                    }
                }
            }
            catch (System.Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
        }
        #endregion
        #region 显示退款的付款信息  
        /// <summary>
        /// Offers each payment with pay_type "01" or "06" as a refund row and fills the refund
        /// total into them in list order. For a total of 80 and payments of 50 and 100, the first
        /// row gets 50 and a maximum of 50, and the second gets the remaining 30 and a maximum of
        /// 80. Any further payment rows get 0.
        /// </summary>
        void ShowRePayInfo()
        {
            try
            {
                if (pnlPayInfo.InvokeRequired)
                {
                    pnlPayInfo.Invoke(new ThreadStart(delegate
                    {
                        ShowRePayInfo();
                    }));
                }
                else
                {
                    // Rebuilt from scratch each time Next is pressed, so refund amounts typed
                    // earlier and any added cash row are lost.
                    pnlPayInfo.Controls.Clear();
                    if ((PosInfo.pays?.Count ?? 0) > 0)
                    {
                        // Reads the total from the label rather than from ReturnGoods, so it
                        // relies on Changed having written it.
                        decimal totReAmt = lblRePayAmt.Text.ToDecimal();
                        decimal sumReAmt = totReAmt;
                        int itemIndex = 1;
                        foreach (var detailItem in PosInfo.pays.FindAll(p => (p.pay_type == "01" || p.pay_type == "06")))
                        {
                            UCReturnPayItem item = new UCReturnPayItem();
                            item.Dock = DockStyle.Top;
                            item.Sort = itemIndex.ToStringEx(false) + ".";
                            item.Pay = detailItem;
                            item.PayWay = detailItem.pay_way;
                            // Payments of type "06" are labelled with a prepayment prefix; both
                            // types are refunded the same way later.
                            if (detailItem.pay_type == "06")
                            {
                                item.PayName = "【预付款】" + BizPay.GetPayName(detailItem.pay_way);
                            }
                            else
                            {
                                item.PayName = BizPay.GetPayName(detailItem.pay_way);
                            }

                            item.PayAmt = detailItem.pay_amt.ToDecimal();
                            // The cap is the smaller of the payment and the whole refund total,
                            // not of what remains after earlier rows.
                            if (totReAmt > detailItem.pay_amt)
                            {
                                item.MaxValue = detailItem.pay_amt.ToDecimal();
                            }
                            else
                            {
                                item.MaxValue = totReAmt;
                            }
                            // While the remainder still covers this payment, the whole payment is
                            // refunded and taken off the remainder.
                            if ((sumReAmt - detailItem.pay_amt) >= 0)
                            {
                                item.ReAmt = detailItem.pay_amt.ToDecimal();
                                sumReAmt -= detailItem.pay_amt.ToDecimal();
                            }
                            else if ((sumReAmt - detailItem.pay_amt) < 0)
                            {
                                item.ReAmt = sumReAmt;
                                sumReAmt = 0;
                            }
                            this.pnlPayInfo.Controls.Add(item);
                            // Same child-index step as in ShowOneItem, so the rows read 1, 2 and
                            // so on from the top.
                            this.pnlPayInfo.Controls.SetChildIndex(item, 0);
                            itemIndex++;
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
        }
        #endregion
        #endregion

        #region 退货
        /// <summary>
        /// Confirms the return. The checks run in order, each stopping with a message: at least one
        /// return row, at least one nonzero refund row, an open shift, refund equal to goods
        /// amount, the user's Yes, and member debt when a "102" refund row exists. The records are
        /// then built and saved on a worker thread, and on success the form closes with
        /// DialogResult.OK.
        /// </summary>
        private void btnRetGoods_Click(object sender, EventArgs e)
        {
            try
            {
                if (!(ReturnGoods.Count > 0))
                {
                    MessageBoxEx.Show(this, "没有退货商品数量为0，请先设置退货数量");
                    return;
                }

                // Only refund rows with a nonzero amount are kept, so an all-zero set of rows
                // stops here.
                List<RePayItem> payItems = GetRePay();
                if (!(payItems.Count > 0))
                {
                    MessageBoxEx.Show(this, "请先设置各付款方式需要退的金额");
                    return;
                }

                // A cashier shift number in SysPara.DealNo is required; it is also written to the
                // master's deal_no.
                if (string.IsNullOrWhiteSpace(SysPara.DealNo))
                {
                    MessageBoxEx.Show(this, "还未当班，不能按单退货！");
                    return;
                }

                //判断退货商品金额与退款金额是否相等
                decimal returnGoodAmt = ReturnGoods.Sum(p => p.ReAmt);
                // The comparison is exact on decimals, so goods of 15.50 and refunds of 15.49 are
                // refused and must be matched by editing the refund rows.
                decimal repayAmt = payItems.Sum(p => p.ReAmt);
                if (returnGoodAmt != repayAmt)
                {
                    MessageBoxEx.Show(this, "退的商品金额不等于退款金额，无法退款，请查证！");
                    return;
                }
                else
                {
                    // No is the default button, so pressing Enter on the question cancels the
                    // return.
                    if (MessageBoxEx.ShowQuestion(this, "确认退货吗？", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
                        return;
                }
                string softid = SysPara.softid.ToStringEx(false);//软件序列号
                string sheetNo = lblReSaleSheetNo.Text;//退货单号
                // Local time as yyyy-MM-dd HH:mm:ss; the same string is stamped on the master,
                // every detail and every pay.
                string oper_date = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss ");//操作时间

                string userId = string.Empty;
                // A memo such as "U01&note" yields the user id "U01"; ConvertMaster writes it back
                // in front of the new memo, so the prefix carries over to the return.
                if (PosInfo.master?.pos_memo?.Contains("&") ?? false)
                {
                    string[] memos = PosInfo.master.pos_memo.Split('&');
                    userId = memos[0];
                }

                // Built before the debt check and the save; an exception in any Convert method is
                // rethrown to the catch at the end of this handler.
                pos_master master = ConvertMaster(softid, sheetNo, oper_date, userId, repayAmt);
                List<pos_detail> details = ConvertDetail(softid, sheetNo, oper_date);
                List<pos_pay> pays = ConvertPay(softid, sheetNo, oper_date, payItems);

                // Only refund rows using pay way "102" go through the member debt check below.
                List<pos_pay> pos_PayVips = pays?.FindAll(p => p.pay_way == "102");
                if (pos_PayVips?.Count > 0)
                {
                    // The member number comes from the first member-debt refund row, with trade_no
                    // as the fallback when card_no is empty.
                    string vipno = pos_PayVips.FirstOrDefault().card_no;
                    if (vipno.ToStringEx(true) == "") vipno = pos_PayVips.FirstOrDefault().trade_no;
                    rp_vipdebtParam infoParam = new rp_vipdebtParam()
                    {
                        softid = SysPara.softid,
                        vip_no = vipno,                        
                    };
                    // When the debt lookup fails, bResult is false and the return goes ahead
                    // without the check.
                    Result res = new BizVipInfo().SelectVipDebt(infoParam);
                    if (res.bResult)
                    {
                        decimal debtAmt = res.oResult.ToDecimal();
                        // Refund pays are negative, so the absolute total of the member-debt
                        // refund rows is compared with the member's remaining debt.
                        if (debtAmt < Math.Abs(pos_PayVips.Sum(p => p.pay_amt.ToDecimal())))
                        {
                            MessageBoxEx.Show(this, "会员已完成会员欠款结算操作，欠款金额不足以抵扣退货的金额，请选择其它支付方式部分退回");
                            return;
                        }
                    }
                }

                vip_infoResult vip_info = null;
                // Member details are loaded only when SysPara.VipNet is set and the sale has a
                // member number; the first match is passed on, otherwise vip_info stays null.
                if (SysPara.VipNet && !string.IsNullOrWhiteSpace(PosInfo.master.vip_no))
                {
                    BizVipInfo _bizVipInfo = new BizVipInfo();
                    List<vip_infoResult> vips = _bizVipInfo.GetVipInfos(PosInfo.master.vip_no);
                    if (vips != null && vips.Count > 0)
                    {
                        vip_info = vips[0];
                    }
                }

                // The wait dialog is shown modally on the UI thread while the worker saves; the
                // worker closes it through Invoke, which ends ShowDialog, and only then is ret
                // read.
                FrmWait frmWait = new FrmWait("正在处理退货中，请稍后！");
                Result ret = new Result();
                Thread thread = new Thread(delegate()
                {
                    // ret is replaced on the worker thread; it is read only after ShowDialog
                    // returns, which happens after this assignment.
                    ret = BizRetGoods.NewReturnGoods(sheetNo, PosInfo, master, details, pays, vip_info, userId);
                    this.Invoke(new ThreadStart(delegate
                    {
                        if (frmWait != null)
                        {
                            frmWait.Close();
                        }
                    }));
                });
                // A background thread does not keep the process alive if the application exits
                // while it runs.
                thread.IsBackground = true;
                thread.Start();
                if (frmWait != null)
                {
                    frmWait.ShowDialog();
                    frmWait.Dispose();
                }

                // On success the return is logged with oper_type 22 and the sheet number, a
                // customer display message is sent when enabled, and the form closes with
                // DialogResult.OK.
                if (ret.bResult)
                {
                    //写入日志
                    BizLog.AddLog(new pos_log
                    {
                        oper_type = 22.ToStringEx(false),
                        sheet_no = sheetNo,
                        oper_txt = "退货成功"
                    });

                    if (SysPara.Instance.setupVideoSet.IsVideo)
                    {
                        DJVideo video = new DJVideo();
                        string MSG1 = string.Format("按单退货,单号:{0}", sheetNo);
                        // The message is padded to 40 characters by DJVideo before it is sent.
                        MSG1 = video.PaddingCenter(MSG1, 40);
                        List<string> msg = new List<string>();
                        msg.Add(MSG1);
                        video.SendVideoMsg(22.ToStringEx(false), msg);
                    }

                    // A non-empty oResult is shown in FrmReturnDisplay; otherwise a plain success
                    // message is shown.
                    if (!string.IsNullOrWhiteSpace(ret.oResult.ToStringEx(false)))
                    {
                        FrmReturnDisplay frmReturnDisplay = new FrmReturnDisplay();
                        frmReturnDisplay.payInfo = ret.oResult.ToStringEx(false);
                        frmReturnDisplay.ShowDialog();
                    }
                    else
                    {
                        MessageBoxEx.Show(this, "退货成功！");
                    }

                    this.DialogResult = DialogResult.OK;
                    this.Close();
                }
                else
                {
                    // On failure the form stays open with its entries, so the cashier can change
                    // them and confirm again.
                    MessageBoxEx.Show(this, "退货失败，原因：" + ret.errMsg, MessageBoxButtons.OK, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                }
            }
            catch (System.Exception ex)
            {
                // Catches exceptions from GetRePay, the Convert methods and the lookups, logging
                // them and showing the message to the cashier.
                Log.WriteLog(this.GetType(), ex);
                MessageBoxEx.Show(this, ex.Message);
            }
        }
        #endregion

        #region 生成退货数据
        //生成pos_master
        pos_master ConvertMaster(string softid, string sheetNo, string oper_date, string userId, decimal payAmt)
        {
            // Builds the return header with amounts negated. org_amt takes ReQty times
            // Detail.org_prc for plain rows and ReQty times RealPrc for pack rows; real_amt does
            // the same with Detail.real_prc. For a plain row of 2 at 10.00 and a pack row of 1 at
            // 30.00, org_amt is -50.00. pay_amt is the negated refund total.
            pos_master info = null;
            try
            {
                info = new pos_master();
                info.softid = softid;
                info.sheet_no = sheetNo;
                info.sheet_type = 31.ToStringEx(false); //单据类型
                info.branch_no = SysPara.StockNo; //营业部
                info.oper_date = oper_date; //单据时间
                info.oper_txt = DateTimeEx.GetNowDate; //业务日期
                info.deal_no = SysPara.DealNo; //收银员
                info.oper_id = SysPara.operId;
                info.jh_no = SysPara.Jh; //机器号
                info.vip_no = PosInfo.master.vip_no; //会员号

                decimal? total2 = new decimal?(0m);
                // Only rows with Master_id 0 read Detail here, since pack rows have a null Detail;
                // pack rows are priced from RealPrc in the next step.
                total2 = ReturnGoods.FindAll(p => p.Master_id == 0).Sum(p => p.ReQty * p.Detail.org_prc);
                decimal? total = total2;
                decimal tmp = ReturnGoods.FindAll(p => p.Master_id > 0).Sum(p => (p.ReQty * p.RealPrc));
                total = (total + tmp);
                info.org_amt = Convert.ToDecimal((decimal)(-1) * total); //原价金额
                total2 = new decimal?(0m);
                total2 = ReturnGoods.FindAll(p => p.Master_id == 0).Sum(p => p.ReQty * p.Detail.real_prc);
                total = total2;
                tmp = ReturnGoods.FindAll(p => p.Master_id > 0).Sum(p => p.ReQty * p.RealPrc);
                total = total + tmp;
                info.real_amt = (decimal)(-1) * total; //实际成交金额
                // payAmt equals the goods total, since btnRetGoods_Click refuses to go on
                // otherwise, so this matches real_amt only when RealPrc and Detail.real_prc give
                // the same sum as ReAmt.
                info.pay_amt = new decimal?((decimal)(-1) * payAmt); //实收金额
                info.ml_amt = new decimal?(0m); //毛利额
                info.ret_flag = "0";//是否退货单1是退货单，0正常单
                info.appr_flag = "0";//审核标志:0--未审核，1--已审核,2--审核未通过
                // Without a user id the memo is just the return note; with one, the id comes
                // first, joined by "&", the same form btnRetGoods_Click splits on.
                if (userId.ToStringEx(true) == "")
                {
                    info.pos_memo = "按单退货!";//单据备注
                }
                else
                {
                    info.pos_memo = userId + "&按单退货!";
                }
                info.org_sheet = PosInfo.master.sheet_no;//单据原始单号
                // A sale whose pos_frm is "ZZ" keeps that value; any other sale's return is marked
                // "PC".
                if (PosInfo.master.pos_frm != "ZZ")
                {
                    info.pos_frm = "PC";//事物描述符ZZ--铸造ES--ERP审核写POS RE--退货POS 默认为PC
                }
                else
                {
                    info.pos_frm = PosInfo.master.pos_frm;
                }
                info.sect_no = PosInfo.master.sect_no;
                info.desk_no = PosInfo.master.desk_no;
                info.dalnenia_mobile = PosInfo.master.dalnenia_mobile;
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
            return info;
        }

        //生成pos_detail详细
        List<pos_detail> ConvertDetail(string softid, string sheetNo, string oper_date)
        {
            // Turns ReturnGoods into detail lines, numbering sheet_sort from 1 across all rows in
            // ReturnGoods order. Rows flagged IsTJDBOnlyShowMain take their items from the pack's
            // component list, other pack rows copy their sold lines, and plain rows use the
            // entered return quantity. Quantities and amounts are negated in every branch.
            List<pos_detail> details = new List<pos_detail>();
            pos_detail detail = null;
            try
            {
                var sheetSort = 1;
                foreach (ReturnGoodItem returnDetailItem in ReturnGoods)
                {
                    if (returnDetailItem.IsTJDBOnlyShowMain)
                    {
                        #region TJDB
                        // Both lists are needed; without them the row adds no detail lines.
                        if (returnDetailItem.specPackDetails?.Count > 0 && returnDetailItem.specSaleDetail?.Count > 0)
                        {
                            List<bi_item> bi_itemList = returnDetailItem.specPackDetails;
                            // Sold lines are taken in sheet_sort order, and for each one every
                            // component item whose master_id equals that line's pack_no adds a
                            // line.
                            foreach (pos_detail spec in returnDetailItem.specSaleDetail.OrderBy(p => p.sheet_sort))
                            {
                                foreach (bi_item os in bi_itemList.FindAll(p => p.master_id == spec.pack_no))
                                {
                                    detail = new pos_detail();
                                    detail.softid = softid;
                                    detail.sheet_no = sheetNo;
                                    detail.sheet_sort = sheetSort;
                                    detail.oper_date = oper_date;//单据日期

                                    detail.item_id = os.item_id;

                                    detail.input_bar = spec.input_bar;
                                    detail.sell_way = "B";//品种特征需要根据组成提取 1--普通销售 2--主力品种 3--批发1 4--抹零 5--换购
                                    detail.unit_type = os.unit_type;//使用单位类型
                                    detail.unit_no = os.unit_no; //使用单位代码
                                    detail.unit_pack = spec.unit_pack;//使用单位与最小单位的比例
                                    // The quantity comes from the sold line, negated, while item,
                                    // unit and price data come from the component item.
                                    detail.sub_qty = -spec.sub_qty; //实际销售数量
                                    detail.org_prc = os.sale_prc;//商品在销售时的原价需要处理成价格乘以占比
                                    detail.real_prc = os.sale_prc; //实际销售单价需要处理成价格乘以占比
                                    detail.org_amt = -os.sale_prc; //原价金额
                                    detail.real_amt = -os.sale_prc;//实际成交金额
                                    detail.spec_type = spec.spec_type;//特殊交易方式的分类 1--购物券 2--充值交易 3--优惠券(未使用) 4--会员卡消费 5--商品交易 6--商品退货 7--赠送积分 8--翻牌返点 9--翻牌计费
                                    detail.spec_sheet = spec.spec_sheet;//特殊交易方式的业务单号
                                    // Points are negated only when nonzero, so a zero stays a
                                    // plain zero.
                                    if (spec.vip_integral == 0) detail.vip_integral = 0; else detail.vip_integral = -spec.vip_integral; //获得积分数量
                                    detail.sale_man = SysPara.operId;//营业员
                                    detail.ml_amt = 0;//毛利额
                                  
                                    detail.power_id = "";//权限管理编码
                                    detail.cost_prc = os.in_prc; //成本价需要处理
                                    detail.cost_amt = os.in_prc; //成本金额需要处理
                                    detail.sale_memo = $"按单退货,单号:{spec.sheet_no}";//销售备注
                                    detail.item_subno = os.item_subno;//条码
                                    detail.item_name = os.item_name;//商品名称
                                    detail.is_itemcs = spec.is_itemcs;//是否赠品
                                    detail.is_print = os.is_print;//是否打印标签
                                    detail.item_size = os.item_size;//商品的规格描述
                                    detail.cls_no = os.cls_no;//商品类别
                                    detail.color_id = os.color_id;//色码
                                    detail.cm_id = os.cm_id;//尺码
                                    detail.color_name = os.color_name;//色码名称
                                    detail.cm_name = os.cm_name;//尺码名称
                                    detail.pack_no = spec.pack_no;//销售组显示行行号
                                    detail.round_amt = spec.round_amt;//凑整分摊金额
                                    detail.tmpitem_flag = spec.tmpitem_flag;//临时码商品标识，0--不是临时码， 1--临时码
                                    detail.tmpitem_name = spec.tmpitem_name;//临时商品名称
                                    detail.item_flag = os.item_flag;//0--为常规的的商品 1－－弹簧秤称重商品 2 －－电子秤称重商品（非弹簧秤称重） 3 －－临时称重
                                    detail.brand_no = os.brand_no;//品牌编码
                                    detail.oper_handle = spec.oper_handle;//是否需要强制营业员
                                    detail.vip_prc = os.vip_prc;//普通会员促销价格
                                    detail.item_barcode = os.item_barcode;//完整条码
                                    detail.detailcss = spec.detailcss;//加挂小结:1--加挂小结 

                                    details.Add(detail);
                                    sheetSort++;
                                }
                            }
                        }
                        #endregion
                    }
                    else if (returnDetailItem.Master_id > 0)
                    {
                        #region 加工单
                        // Pack rows copy each sold line of the pack in sheet_sort order, with
                        // quantities and amounts negated and unit prices kept positive.
                        if (returnDetailItem.specSaleDetail?.Count > 0)
                        {
                            foreach (pos_detail os in returnDetailItem.specSaleDetail.OrderBy(p => p.sheet_sort))
                            {
                                detail = new pos_detail();
                                detail.softid = softid;
                                detail.sheet_no = sheetNo;
                                detail.sheet_sort = sheetSort;
                                detail.oper_date = oper_date;//单据日期

                                detail.item_id = os.item_id;
                                detail.input_bar = os.input_bar;
                                detail.sell_way = "B";//品种特征需要根据组成提取 1--普通销售 2--主力品种 3--批发1 4--抹零 5--换购

                                detail.unit_type = os.unit_type;//使用单位类型
                                detail.unit_no = os.unit_no; //使用单位代码
                                detail.unit_pack = os.unit_pack;//使用单位与最小单位的比例
                                // The quantity is the sold quantity of the line, negated; the pack
                                // row's ReQty is not applied in this branch.
                                detail.sub_qty = -os.sub_qty; //实际销售数量
                                detail.org_prc = os.org_prc;//商品在销售时的原价需要处理成价格乘以占比
                                detail.real_prc = os.real_prc; //实际销售单价需要处理成价格乘以占比
                                detail.org_amt = -os.org_amt; //原价金额
                                detail.real_amt = -os.real_amt;//实际成交金额
                                detail.spec_type = os.spec_type;//特殊交易方式的分类 1--购物券 2--充值交易 3--优惠券(未使用) 4--会员卡消费 5--商品交易 6--商品退货 7--赠送积分 8--翻牌返点 9--翻牌计费
                                detail.spec_sheet = os.spec_sheet;//特殊交易方式的业务单号
                                if (os.vip_integral == 0) detail.vip_integral = 0; else detail.vip_integral = -os.vip_integral; //获得积分数量
                                detail.sale_man = SysPara.operId;//营业员
                                detail.ml_amt = 0;//毛利额
                                detail.power_id = "";//权限管理编码
                                detail.cost_prc = os.cost_prc; //成本价需要处理
                                detail.cost_amt = os.cost_amt; //成本金额需要处理
                                detail.sale_memo = $"按单退货,单号:{os.sheet_no}";//销售备注
                                detail.item_subno = os.item_subno;//条码
                                detail.item_name = os.item_name;//商品名称
                                detail.is_itemcs = os.is_itemcs;//是否赠品
                                detail.is_print = os.is_print;//是否打印标签
                                detail.item_size = os.item_size;//商品的规格描述
                                detail.cls_no = os.cls_no;//商品类别
                                detail.color_id = os.color_id;//色码
                                detail.cm_id = os.cm_id;//尺码
                                detail.color_name = os.color_name;//色码名称
                                detail.cm_name = os.cm_name;//尺码名称
                                detail.pack_no = os.pack_no;//销售组显示行行号
                                detail.round_amt = os.round_amt;//凑整分摊金额
                                detail.tmpitem_flag = os.tmpitem_flag;//临时码商品标识，0--不是临时码， 1--临时码
                                detail.tmpitem_name = os.tmpitem_name;//临时商品名称
                                detail.item_flag = os.item_flag;//0--为常规的的商品 1－－弹簧秤称重商品 2 －－电子秤称重商品（非弹簧秤称重） 3 －－临时称重
                                detail.brand_no = os.brand_no;//品牌编码
                                detail.oper_handle = os.oper_handle;//是否需要强制营业员
                                detail.vip_prc = os.vip_prc;//普通会员促销价格
                                detail.item_barcode = os.item_barcode;//完整条码
                                detail.detailcss = os.detailcss;//加挂小结:1--加挂小结 

                                details.Add(detail);
                                sheetSort++;
                            }
                        }
                        #endregion
                    }
                    else
                    {
                        // Plain rows give one line built from the original sale line and the
                        // entered return quantity.
                        detail = new pos_detail();
                        detail.softid = softid;
                        detail.sheet_no = sheetNo;
                        detail.sheet_sort = sheetSort;
                        detail.oper_date = oper_date;//单据日期

                        detail.item_id = returnDetailItem.Detail.item_id;

                        detail.input_bar = returnDetailItem.Detail.input_bar;
                        detail.sell_way = "B";//品种特征需要根据组成提取 1--普通销售 2--主力品种 3--批发1 4--抹零 5--换购
                        detail.unit_type = returnDetailItem.Detail.unit_type;//使用单位类型
                        detail.unit_no = returnDetailItem.Detail.unit_no; //使用单位代码
                        detail.unit_pack = returnDetailItem.Detail.unit_pack;//使用单位与最小单位的比例
                        // The entered quantity becomes negative here, and the amounts below are
                        // computed from it, so they come out negative too.
                        detail.sub_qty = -returnDetailItem.ReQty; //实际销售数量
                        detail.org_prc = returnDetailItem.Detail.org_prc;//商品在销售时的原价需要处理成价格乘以占比
                        detail.real_prc = returnDetailItem.Detail.real_prc; //实际销售单价需要处理成价格乘以占比
                        // For a return of 2 at an org_prc of 12.50 this is -2 × 12.50 = -25.00.
                        detail.org_amt = detail.sub_qty * detail.org_prc; //原价金额
                        detail.real_amt = detail.sub_qty * detail.real_prc;//实际成交金额
                        detail.spec_type = returnDetailItem.Detail.spec_type;//特殊交易方式的分类 1--购物券 2--充值交易 3--优惠券(未使用) 4--会员卡消费 5--商品交易 6--商品退货 7--赠送积分 8--翻牌返点 9--翻牌计费
                        detail.spec_sheet = returnDetailItem.Detail.spec_sheet;//特殊交易方式的业务单号
                        // Points are prorated by the share returned: a line sold as 4 with 20
                        // points and a return of 1 gives -20 / 4 × 1 = -5; a sold quantity of 0
                        // throws a divide-by-zero error, which reaches the catch in
                        // btnRetGoods_Click.
                        if (returnDetailItem.Detail.vip_integral == 0) detail.vip_integral = 0; else detail.vip_integral = (decimal)(-1) * returnDetailItem.Detail.vip_integral / returnDetailItem.Detail.sub_qty * returnDetailItem.ReQty; //获得积分数量
                        detail.sale_man = SysPara.operId;//营业员
                        detail.ml_amt = 0;//毛利额
                        detail.power_id = "";//权限管理编码
                        detail.cost_prc = returnDetailItem.Detail.cost_prc; //成本价需要处理
                        // The cost amount uses the negative quantity, like the other amounts.
                        detail.cost_amt = detail.sub_qty * detail.cost_prc; //成本金额需要处理
                        detail.sale_memo = $"按单退货,单号:{returnDetailItem.Detail.sheet_no}";//销售备注
                        detail.item_subno = returnDetailItem.Detail.item_subno;//条码
                        detail.item_name = returnDetailItem.Detail.item_name;//商品名称
                        detail.is_itemcs = returnDetailItem.Detail.is_itemcs;//是否赠品
                        detail.is_print = returnDetailItem.Detail.is_print;//是否打印标签
                        detail.item_size = returnDetailItem.Detail.item_size;//商品的规格描述
                        detail.cls_no = returnDetailItem.Detail.cls_no;//商品类别
                        detail.color_id = returnDetailItem.Detail.color_id;//色码
                        detail.cm_id = returnDetailItem.Detail.cm_id;//尺码
                        detail.color_name = returnDetailItem.Detail.color_name;//色码名称
                        detail.cm_name = returnDetailItem.Detail.cm_name;//尺码名称
                        detail.pack_no = returnDetailItem.Detail.pack_no;//销售组显示行行号
                        detail.round_amt = returnDetailItem.Detail.round_amt;//凑整分摊金额
                        detail.tmpitem_flag = returnDetailItem.Detail.tmpitem_flag;//临时码商品标识，0--不是临时码， 1--临时码
                        detail.tmpitem_name = returnDetailItem.Detail.tmpitem_name;//临时商品名称
                        detail.item_flag = returnDetailItem.Detail.item_flag;//0--为常规的的商品 1－－弹簧秤称重商品 2 －－电子秤称重商品（非弹簧秤称重） 3 －－临时称重
                        detail.brand_no = returnDetailItem.Detail.brand_no;//品牌编码
                        detail.oper_handle = returnDetailItem.Detail.oper_handle;//是否需要强制营业员
                        detail.vip_prc = returnDetailItem.Detail.vip_prc;//普通会员促销价格
                        detail.item_barcode = returnDetailItem.Detail.item_barcode;//完整条码
                        detail.detailcss = returnDetailItem.Detail.detailcss;//加挂小结:1--加挂小结 

                        details.Add(detail);
                        sheetSort++;
                    }
                }
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
            return details;
        }

        //生成pos_pay
        List<pos_pay> ConvertPay(string softid, string sheetNo, string oper_date, List<RePayItem> payItems)
        {
            // Makes one pay row for each refund row, numbered from 1, with the refund amount
            // negated; 30.00 becomes -30.00.
            List<pos_pay> pays = new List<pos_pay>();
            pos_pay pay = null;
            try
            {
                // A null or empty list gives an empty result; btnRetGoods_Click has already
                // required at least one row.
                if (payItems?.Count > 0)
                {
                    int payIndex = 1;
                    foreach (RePayItem rePay in payItems)
                    {
                        pay = new pos_pay();
                        pay.softid = softid;
                        pay.sheet_no = sheetNo;//单据号码
                        pay.sheet_sort = payIndex;
                        pay.oper_date = oper_date;//操作时间
                        // Every refund pay is written with pay_type "01", including refunds of
                        // "06" payments.
                        pay.pay_type = "01";
                        pay.pay_way = rePay.PayWay;
                        pay.card_no = rePay.Pay.card_no;
                        // card_no and trade_no come from the original payment; for an added cash
                        // row Pay is a new pos_pay, so they hold its default values.
                        pay.pay_amt = Convert.ToDecimal((decimal)(-1) * rePay.ReAmt);
                        pay.pay_memo = "";
                        pay.trade_no = rePay.Pay.trade_no;
                        pays.Add(pay);
                        payIndex++;
                    }
                }
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
            return pays;
        }
        #endregion

        #region 第二步，退付款信息操作
        #region 获取支付的实际信息
        List<RePayItem> GetRePay()
        {
            // Collects the pay rows with a nonzero refund amount, renumbering Sort from 1. The
            // rows come in Controls order, which is newest first because of SetChildIndex, so that
            // is the order of the pay rows.
            List<RePayItem> rePayItems = new List<RePayItem>();
            try
            {
                var items = pnlPayInfo.Controls.OfType<UCReturnPayItem>();
                int sort = 1;
                foreach (var item in items)
                {
                    // A row left at 0 is dropped, so a payment can be left out of the refund by
                    // setting its amount to zero.
                    if (item.ReAmt != 0)
                    {
                        RePayItem rePayItem = new RePayItem();
                        rePayItem.Sort = sort;
                        rePayItem.PayWay = item.PayWay;
                        rePayItem.PayName = item.PayName;
                        rePayItem.ReAmt = item.ReAmt;
                        rePayItem.Pay = item.Pay;
                        rePayItems.Add(rePayItem);
                        sort++;
                    }
                }
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
            return rePayItems;
        }
        #endregion
        #endregion

        #region 键盘事件                      
        /// <summary>
        /// F2 goes back and F3 goes forward from either page; from page 2, F3 rebuilds everything
        /// from the page 1 rows. F4 and F5 act only on page 2, matching where their buttons are
        /// visible.
        /// </summary>
        private void FrmNewNextReturnGoods_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.F2:
                    this.btnPre_Click(null, null);
                    break;
                case Keys.F3:
                    this.btnNext_Click(null, null);
                    break;
                case Keys.F4:
                    if (pageIndex == 2) this.btnRetGoods_Click(null, null);
                    break;
                case Keys.F5:
                    if (pageIndex == 2) btnAddCash_Click(null, null);
                    break;
            }
        }

        /// <summary>
        /// Adds one refund row for pay way "100" with an empty payment behind it; a second press
        /// does nothing once such a row exists. The new row starts at 0 and the other rows are not
        /// reallocated, so the amounts must be edited until the refund total equals the goods
        /// total.
        /// </summary>
        private void btnAddCash_Click(object sender, EventArgs e)
        {
            try
            {
                bool hasCash = false;
                hasCash = pnlPayInfo.Controls.OfType<UCReturnPayItem>()?.Where(p => p.PayWay == "100")?.Count() > 0;
                if (!hasCash)
                {
                    UCReturnPayItem item = new UCReturnPayItem();
                    item.Dock = DockStyle.Top;
                    // Numbered one past the current number of pay rows; moving it to child index 0
                    // then places it at the bottom of the list.
                    item.Sort = (pnlPayInfo.Controls.OfType<UCReturnPayItem>().Count() + 1).ToStringEx(false) + ".";
                    item.Pay = new pos_pay();
                    item.PayWay = "100";
                    item.PayName = BizPay.GetPayName("100");
                    item.PayAmt = 0;
                    // The cap is the whole refund total from the label, so cash alone can cover
                    // the full refund.
                    decimal maxValue = lblRePayAmt.Text.ToDecimal();
                    item.MaxValue = maxValue;
                    this.pnlPayInfo.Controls.Add(item);
                    this.pnlPayInfo.Controls.SetChildIndex(item, 0);
                }
            }
            catch (System.Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
        }
        #endregion

        #region 窗体设计器生成的代码
        /// <summary>
        /// Holds designer components and is disposed with the form in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label lblSaleSheetNoCaption;
        private System.Windows.Forms.Label lblReSaleSheetNoCaption;
        private System.Windows.Forms.Label lblReSaleSheetNo;
        private System.Windows.Forms.Label lblSaleSheetNo;
        private System.Windows.Forms.Label lblPayAmtCaption;
        private System.Windows.Forms.Label lblRePayAmtCaption;
        private System.Windows.Forms.Label lblRePayAmt;
        private System.Windows.Forms.Label lblPayAmt;
        private System.Windows.Forms.Panel panel2;
        private Bntex btnNext;
        private Bntex btnPre;
        private Bntex btnRetGoods;
        private System.Windows.Forms.Panel pnlMain;
        private System.Windows.Forms.Panel pnlTwo;
        private System.Windows.Forms.Panel pnlOne;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Label lblItemName;
        private System.Windows.Forms.Panel pnlShowItem;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Panel pnlShowTwoItem;
        private System.Windows.Forms.Panel pnlPayInfo;
        private System.Windows.Forms.Label label11;
        private Bntex btnAddCash;

        /// <summary>
        /// Disposes the components container when the form is disposed from code, then lets the
        /// base form release the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: a header panel at the top, a button bar at the bottom, and pnlMain
        /// filling the rest with pnlOne and pnlTwo. pnlTwo, btnPre, btnRetGoods and btnAddCash
        /// start hidden until PageChanged shows them. The sample sheet numbers and amounts in the
        /// header labels are replaced in the Shown handler. The Shown and KeyDown handlers and the
        /// button clicks are attached here.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.lblRePayAmt = new System.Windows.Forms.Label();
            this.lblPayAmt = new System.Windows.Forms.Label();
            this.lblRePayAmtCaption = new System.Windows.Forms.Label();
            this.lblPayAmtCaption = new System.Windows.Forms.Label();
            this.lblReSaleSheetNo = new System.Windows.Forms.Label();
            this.lblSaleSheetNo = new System.Windows.Forms.Label();
            this.lblReSaleSheetNoCaption = new System.Windows.Forms.Label();
            this.lblSaleSheetNoCaption = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.btnAddCash = new Bntex();
            this.btnPre = new Bntex();
            this.btnRetGoods = new Bntex();
            this.btnNext = new Bntex();
            this.pnlMain = new System.Windows.Forms.Panel();
            this.pnlTwo = new System.Windows.Forms.Panel();
            this.pnlPayInfo = new System.Windows.Forms.Panel();
            this.panel5 = new System.Windows.Forms.Panel();
            this.label11 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.pnlShowTwoItem = new System.Windows.Forms.Panel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.pnlOne = new System.Windows.Forms.Panel();
            this.pnlShowItem = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.lblItemName = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnAddCash)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnPre)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnRetGoods)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnNext)).BeginInit();
            this.pnlMain.SuspendLayout();
            this.pnlTwo.SuspendLayout();
            this.panel5.SuspendLayout();
            this.panel4.SuspendLayout();
            this.pnlOne.SuspendLayout();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.Size = new System.Drawing.Size(88, 25);
            this.lblTitle.Text = "退款退货";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.lblRePayAmt);
            this.panel1.Controls.Add(this.lblPayAmt);
            this.panel1.Controls.Add(this.lblRePayAmtCaption);
            this.panel1.Controls.Add(this.lblPayAmtCaption);
            this.panel1.Controls.Add(this.lblReSaleSheetNo);
            this.panel1.Controls.Add(this.lblSaleSheetNo);
            this.panel1.Controls.Add(this.lblReSaleSheetNoCaption);
            this.panel1.Controls.Add(this.lblSaleSheetNoCaption);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(2, 52);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(734, 80);
            this.panel1.TabIndex = 1;
            // 
            // lblRePayAmt
            // 
            this.lblRePayAmt.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.lblRePayAmt.Location = new System.Drawing.Point(607, 49);
            this.lblRePayAmt.Name = "lblRePayAmt";
            this.lblRePayAmt.Size = new System.Drawing.Size(102, 20);
            this.lblRePayAmt.TabIndex = 7;
            this.lblRePayAmt.Text = "0.00";
            this.lblRePayAmt.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblPayAmt
            // 
            this.lblPayAmt.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.lblPayAmt.Location = new System.Drawing.Point(607, 20);
            this.lblPayAmt.Name = "lblPayAmt";
            this.lblPayAmt.Size = new System.Drawing.Size(102, 20);
            this.lblPayAmt.TabIndex = 6;
            this.lblPayAmt.Text = "0.00";
            this.lblPayAmt.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblRePayAmtCaption
            // 
            this.lblRePayAmtCaption.AutoSize = true;
            this.lblRePayAmtCaption.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.lblRePayAmtCaption.Location = new System.Drawing.Point(531, 49);
            this.lblRePayAmtCaption.Name = "lblRePayAmtCaption";
            this.lblRePayAmtCaption.Size = new System.Drawing.Size(79, 20);
            this.lblRePayAmtCaption.TabIndex = 5;
            this.lblRePayAmtCaption.Text = "退款金额：";
            // 
            // lblPayAmtCaption
            // 
            this.lblPayAmtCaption.AutoSize = true;
            this.lblPayAmtCaption.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.lblPayAmtCaption.Location = new System.Drawing.Point(531, 18);
            this.lblPayAmtCaption.Name = "lblPayAmtCaption";
            this.lblPayAmtCaption.Size = new System.Drawing.Size(79, 20);
            this.lblPayAmtCaption.TabIndex = 4;
            this.lblPayAmtCaption.Text = "实收金额：";
            // 
            // lblReSaleSheetNo
            // 
            this.lblReSaleSheetNo.AutoSize = true;
            this.lblReSaleSheetNo.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.lblReSaleSheetNo.Location = new System.Drawing.Point(92, 49);
            this.lblReSaleSheetNo.Name = "lblReSaleSheetNo";
            this.lblReSaleSheetNo.Size = new System.Drawing.Size(145, 20);
            this.lblReSaleSheetNo.TabIndex = 3;
            this.lblReSaleSheetNo.Text = "00000125121200002";
            // 
            // lblSaleSheetNo
            // 
            this.lblSaleSheetNo.AutoSize = true;
            this.lblSaleSheetNo.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.lblSaleSheetNo.Location = new System.Drawing.Point(92, 18);
            this.lblSaleSheetNo.Name = "lblSaleSheetNo";
            this.lblSaleSheetNo.Size = new System.Drawing.Size(145, 20);
            this.lblSaleSheetNo.TabIndex = 2;
            this.lblSaleSheetNo.Text = "00000125121200001";
            // 
            // lblReSaleSheetNoCaption
            // 
            this.lblReSaleSheetNoCaption.AutoSize = true;
            this.lblReSaleSheetNoCaption.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.lblReSaleSheetNoCaption.Location = new System.Drawing.Point(19, 49);
            this.lblReSaleSheetNoCaption.Name = "lblReSaleSheetNoCaption";
            this.lblReSaleSheetNoCaption.Size = new System.Drawing.Size(79, 20);
            this.lblReSaleSheetNoCaption.TabIndex = 1;
            this.lblReSaleSheetNoCaption.Text = "退货单号：";
            // 
            // lblSaleSheetNoCaption
            // 
            this.lblSaleSheetNoCaption.AutoSize = true;
            this.lblSaleSheetNoCaption.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.lblSaleSheetNoCaption.Location = new System.Drawing.Point(19, 18);
            this.lblSaleSheetNoCaption.Name = "lblSaleSheetNoCaption";
            this.lblSaleSheetNoCaption.Size = new System.Drawing.Size(79, 20);
            this.lblSaleSheetNoCaption.TabIndex = 0;
            this.lblSaleSheetNoCaption.Text = "销售单号：";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.btnAddCash);
            this.panel2.Controls.Add(this.btnPre);
            this.panel2.Controls.Add(this.btnRetGoods);
            this.panel2.Controls.Add(this.btnNext);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(2, 680);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(734, 86);
            this.panel2.TabIndex = 2;
            // 
            // btnAddCash
            // 
            this.btnAddCash.BorderColor = System.Drawing.Color.Transparent;
            this.btnAddCash.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnAddCash.BtnStyle = Bntex.ButtonStyle.RoundRect;
            this.btnAddCash.ButtonGotColor = System.Drawing.Color.FromArgb(12, 138, 255);
            this.btnAddCash.ButtonLostColor = System.Drawing.Color.FromArgb(10, 148, 255);
            this.btnAddCash.ButtonText = "添加现金(F5)";
            this.btnAddCash.CardNo = null;
            this.btnAddCash.CornerRadius = 8;
            this.btnAddCash.EnterColor = System.Drawing.Color.Green;
            this.btnAddCash.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnAddCash.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnAddCash.ForeFont = new System.Drawing.Font("微软雅黑", 9F);
            this.btnAddCash.Grp = 2;
            this.btnAddCash.HotKey = "";
            this.btnAddCash.IsPay = "0";
            this.btnAddCash.Location = new System.Drawing.Point(460, 29);
            this.btnAddCash.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnAddCash.Name = "btnAddCash";
            this.btnAddCash.Size = new System.Drawing.Size(97, 35);
            this.btnAddCash.TabIndex = 9;
            this.btnAddCash.TabStop = false;
            this.btnAddCash.Text = "编辑(F2)";
            this.btnAddCash.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnAddCash.Visible = false;
            this.btnAddCash.Click += new System.EventHandler(this.btnAddCash_Click);
            // 
            // btnPre
            // 
            this.btnPre.BorderColor = System.Drawing.Color.Transparent;
            this.btnPre.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnPre.BtnStyle = Bntex.ButtonStyle.RoundRect;
            this.btnPre.ButtonGotColor = System.Drawing.Color.FromArgb(12, 138, 255);
            this.btnPre.ButtonLostColor = System.Drawing.Color.FromArgb(10, 148, 255);
            this.btnPre.ButtonText = "上一步(F2)";
            this.btnPre.CardNo = null;
            this.btnPre.CornerRadius = 8;
            this.btnPre.EnterColor = System.Drawing.Color.Green;
            this.btnPre.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnPre.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnPre.ForeFont = new System.Drawing.Font("微软雅黑", 9F);
            this.btnPre.Grp = 2;
            this.btnPre.HotKey = "";
            this.btnPre.IsPay = "0";
            this.btnPre.Location = new System.Drawing.Point(363, 29);
            this.btnPre.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnPre.Name = "btnPre";
            this.btnPre.Size = new System.Drawing.Size(82, 35);
            this.btnPre.TabIndex = 8;
            this.btnPre.TabStop = false;
            this.btnPre.Text = "编辑(F2)";
            this.btnPre.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnPre.Visible = false;
            this.btnPre.Click += new System.EventHandler(this.btnPre_Click);
            // 
            // btnRetGoods
            // 
            this.btnRetGoods.BorderColor = System.Drawing.Color.Transparent;
            this.btnRetGoods.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnRetGoods.BtnStyle = Bntex.ButtonStyle.RoundRect;
            this.btnRetGoods.ButtonGotColor = System.Drawing.Color.FromArgb(13, 202, 220);
            this.btnRetGoods.ButtonLostColor = System.Drawing.Color.FromArgb(21, 184, 199);
            this.btnRetGoods.ButtonText = "确定退货(F4)";
            this.btnRetGoods.CardNo = null;
            this.btnRetGoods.CornerRadius = 8;
            this.btnRetGoods.EnterColor = System.Drawing.Color.Green;
            this.btnRetGoods.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnRetGoods.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnRetGoods.ForeFont = new System.Drawing.Font("微软雅黑", 9F);
            this.btnRetGoods.Grp = 2;
            this.btnRetGoods.HotKey = "";
            this.btnRetGoods.IsPay = "0";
            this.btnRetGoods.Location = new System.Drawing.Point(571, 29);
            this.btnRetGoods.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnRetGoods.Name = "btnRetGoods";
            this.btnRetGoods.Size = new System.Drawing.Size(93, 35);
            this.btnRetGoods.TabIndex = 7;
            this.btnRetGoods.TabStop = false;
            this.btnRetGoods.Text = "新增(F4)";
            this.btnRetGoods.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnRetGoods.Visible = false;
            this.btnRetGoods.Click += new System.EventHandler(this.btnRetGoods_Click);
            // 
            // btnNext
            // 
            this.btnNext.BorderColor = System.Drawing.Color.Transparent;
            this.btnNext.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnNext.BtnStyle = Bntex.ButtonStyle.RoundRect;
            this.btnNext.ButtonGotColor = System.Drawing.Color.FromArgb(12, 138, 255);
            this.btnNext.ButtonLostColor = System.Drawing.Color.FromArgb(10, 148, 255);
            this.btnNext.ButtonText = "下一步(F3)";
            this.btnNext.CardNo = null;
            this.btnNext.CornerRadius = 8;
            this.btnNext.EnterColor = System.Drawing.Color.Green;
            this.btnNext.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnNext.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnNext.ForeFont = new System.Drawing.Font("微软雅黑", 9F);
            this.btnNext.Grp = 2;
            this.btnNext.HotKey = "";
            this.btnNext.IsPay = "0";
            this.btnNext.Location = new System.Drawing.Point(468, 29);
            this.btnNext.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(82, 35);
            this.btnNext.TabIndex = 6;
            this.btnNext.TabStop = false;
            this.btnNext.Text = "编辑(F2)";
            this.btnNext.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.pnlTwo);
            this.pnlMain.Controls.Add(this.pnlOne);
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.Location = new System.Drawing.Point(2, 132);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(734, 548);
            this.pnlMain.TabIndex = 3;
            // 
            // pnlTwo
            // 
            this.pnlTwo.BackColor = System.Drawing.Color.White;
            this.pnlTwo.Controls.Add(this.pnlPayInfo);
            this.pnlTwo.Controls.Add(this.panel5);
            this.pnlTwo.Controls.Add(this.pnlShowTwoItem);
            this.pnlTwo.Controls.Add(this.panel4);
            this.pnlTwo.Location = new System.Drawing.Point(754, 6);
            this.pnlTwo.Name = "pnlTwo";
            this.pnlTwo.Size = new System.Drawing.Size(728, 536);
            this.pnlTwo.TabIndex = 1;
            this.pnlTwo.Visible = false;
            // 
            // pnlPayInfo
            // 
            this.pnlPayInfo.AutoScroll = true;
            this.pnlPayInfo.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlPayInfo.Location = new System.Drawing.Point(0, 376);
            this.pnlPayInfo.Name = "pnlPayInfo";
            this.pnlPayInfo.Size = new System.Drawing.Size(728, 160);
            this.pnlPayInfo.TabIndex = 3;
            // 
            // panel5
            // 
            this.panel5.BackColor = System.Drawing.Color.FromArgb(243, 243, 243);
            this.panel5.Controls.Add(this.label11);
            this.panel5.Controls.Add(this.label10);
            this.panel5.Controls.Add(this.label13);
            this.panel5.Controls.Add(this.label14);
            this.panel5.Location = new System.Drawing.Point(1, 325);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(728, 47);
            this.panel5.TabIndex = 2;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(528, 15);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(56, 17);
            this.label11.TabIndex = 5;
            this.label11.Text = "退款金额";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(299, 15);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(56, 17);
            this.label10.TabIndex = 4;
            this.label10.Text = "付款金额";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(13, 15);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(32, 17);
            this.label13.TabIndex = 1;
            this.label13.Text = "序号";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(82, 15);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(56, 17);
            this.label14.TabIndex = 0;
            this.label14.Text = "付款方式";
            // 
            // pnlShowTwoItem
            // 
            this.pnlShowTwoItem.AutoScroll = true;
            this.pnlShowTwoItem.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlShowTwoItem.Location = new System.Drawing.Point(0, 47);
            this.pnlShowTwoItem.Name = "pnlShowTwoItem";
            this.pnlShowTwoItem.Size = new System.Drawing.Size(728, 272);
            this.pnlShowTwoItem.TabIndex = 2;
            // 
            // panel4
            // 
            this.panel4.BackColor = System.Drawing.Color.FromArgb(243, 243, 243);
            this.panel4.Controls.Add(this.label5);
            this.panel4.Controls.Add(this.label6);
            this.panel4.Controls.Add(this.label7);
            this.panel4.Controls.Add(this.label8);
            this.panel4.Controls.Add(this.label9);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel4.Location = new System.Drawing.Point(0, 0);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(728, 47);
            this.panel4.TabIndex = 1;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(618, 15);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(32, 17);
            this.label5.TabIndex = 4;
            this.label5.Text = "小计";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(500, 15);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(32, 17);
            this.label6.TabIndex = 3;
            this.label6.Text = "数量";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(376, 15);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(32, 17);
            this.label7.TabIndex = 2;
            this.label7.Text = "售价";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(13, 15);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(32, 17);
            this.label8.TabIndex = 1;
            this.label8.Text = "序号";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(51, 15);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(56, 17);
            this.label9.TabIndex = 0;
            this.label9.Text = "商品名称";
            // 
            // pnlOne
            // 
            this.pnlOne.BackColor = System.Drawing.Color.White;
            this.pnlOne.Controls.Add(this.pnlShowItem);
            this.pnlOne.Controls.Add(this.panel3);
            this.pnlOne.Location = new System.Drawing.Point(3, 6);
            this.pnlOne.Name = "pnlOne";
            this.pnlOne.Size = new System.Drawing.Size(728, 326);
            this.pnlOne.TabIndex = 0;
            // 
            // pnlShowItem
            // 
            this.pnlShowItem.AutoScroll = true;
            this.pnlShowItem.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlShowItem.Location = new System.Drawing.Point(0, 47);
            this.pnlShowItem.Name = "pnlShowItem";
            this.pnlShowItem.Size = new System.Drawing.Size(728, 279);
            this.pnlShowItem.TabIndex = 1;
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.FromArgb(243, 243, 243);
            this.panel3.Controls.Add(this.label4);
            this.panel3.Controls.Add(this.label3);
            this.panel3.Controls.Add(this.label2);
            this.panel3.Controls.Add(this.label1);
            this.panel3.Controls.Add(this.lblItemName);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel3.Location = new System.Drawing.Point(0, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(728, 47);
            this.panel3.TabIndex = 0;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(618, 15);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(32, 17);
            this.label4.TabIndex = 4;
            this.label4.Text = "小计";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(500, 15);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(32, 17);
            this.label3.TabIndex = 3;
            this.label3.Text = "数量";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(376, 15);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(32, 17);
            this.label2.TabIndex = 2;
            this.label2.Text = "售价";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(13, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(32, 17);
            this.label1.TabIndex = 1;
            this.label1.Text = "序号";
            // 
            // lblItemName
            // 
            this.lblItemName.AutoSize = true;
            this.lblItemName.Location = new System.Drawing.Point(51, 15);
            this.lblItemName.Name = "lblItemName";
            this.lblItemName.Size = new System.Drawing.Size(56, 17);
            this.lblItemName.TabIndex = 0;
            this.lblItemName.Text = "商品名称";
            // 
            // FrmNewNextReturnGoods
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(738, 768);
            this.Controls.Add(this.pnlMain);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Name = "FrmNewNextReturnGoods";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "退款退货";
            this.Shown += new System.EventHandler(this.FrmNewNextReturnGoods_Shown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmNewNextReturnGoods_KeyDown);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.Controls.SetChildIndex(this.panel2, 0);
            this.Controls.SetChildIndex(this.pnlMain, 0);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnAddCash)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnPre)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnRetGoods)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnNext)).EndInit();
            this.pnlMain.ResumeLayout(false);
            this.pnlTwo.ResumeLayout(false);
            this.panel5.ResumeLayout(false);
            this.panel5.PerformLayout();
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.pnlOne.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
