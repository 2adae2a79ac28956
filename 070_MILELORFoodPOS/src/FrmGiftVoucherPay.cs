/*
 * Lets the cashier choose gift vouchers to settle an order, in two modes on tab pages whose
 * headers are shrunk away: vouchers with numbers, fetched for the member number and the typed
 * voucher number through BizGiftVoucher.GetSale, and number-less vouchers fetched through
 * GetListNoNumTrading. Each fetch runs on a background thread, keeps the whole result in a field,
 * and binds one page at a time, sorted by end date, through Invoke onto the UI thread, leaving out
 * entries already present in the dictionaries given to the constructor. Clicking a row or the
 * select-all box flips the row's checkbox in column 0 and recomputes the selected face-value total
 * against the amount due. Confirm builds a dictionary keyed by card id or by voucher type and
 * passes it to a StaticDelegate handler before closing; the 取消礼券 buttons pass an empty dictionary
 * instead.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using MILELOR.Food.ControlEx;
using MILELOR.Food.Model;
using MILELOR.Food.Model.GiftVoucher;
using MILELOR.Food.Model.Static;
using MILELOR.Food.POS.Base;
using MILELOR.Food.POS.BLL;
using MILELOR.Utility;
using MILELOR.Utility.Tools;

namespace MILELOR.Food.POS
{
    public partial class FrmGiftVoucherPay : FormBase
    {
        /// <summary>
        /// Order_prc is the amount due. Diction holds card ids and DictionNoNum holds voucher types
        /// already applied to the order; both are read only while binding, to hide those vouchers
        /// from the grids.
        /// </summary>
        public FrmGiftVoucherPay(decimal Order_prc, Dictionary<string, decimal> Diction, Dictionary<string, decimal> DictionNoNum)
        {
            InitializeComponent();
            this.Order_prc = Order_prc;
            yydic = Diction;
            m_yydic = DictionNoNum;
        }
        decimal Order_prc = 0;
        #region GiftVoucherPay
       

        private void FrmGiftVoucherPay_Load(object sender, EventArgs e)
        {
            // A fixed tab size with an item height of 1 and flat buttons leaves no usable tab
            // strip, so pages change only through btnChangeNoNum and btnChange.
            tabGiftVoucherPay.SizeMode = TabSizeMode.Fixed;
            tabGiftVoucherPay.ItemSize = new Size(0, 1);
            tabGiftVoucherPay.Appearance = TabAppearance.FlatButtons;
            // Rows are added by hand in BindNoNumData, so no columns may be generated from a data
            // source.
            dgvNoNumGift.AutoGenerateColumns = false;
            txt_NoNumAmt.Text = Utils.ToStringEx(Order_prc);
            txt_Amt.Text = Utils.ToStringEx(Order_prc);
            // The numbered list loads automatically only when the caller set Vip_no before the
            // form was shown; otherwise the grid stays empty until a query.
            if (!string.IsNullOrEmpty(Vip_no))
            {
                PageIndex = 1;
                GetTradingList();
            }
            txt_NoNumAmt.Text = Utils.ToStringEx(Order_prc);
        }
        int PageIndex = 1;
        int PageCount = 1;
        /// <summary>
        /// This starting value is replaced in GetDate by the number of rows the grid can show.
        /// </summary>
        int PageSize = 6;
        /// <summary>
        /// Public so the caller can fill it before showing the form; a non-empty value also allows
        /// a query with both input boxes empty.
        /// </summary>
        public string Vip_no = string.Empty;
        /// <summary>
        /// Filled by butSure_Click with card id → face value for the checked vouchers; public so
        /// the caller can read it.
        /// </summary>
        public Dictionary<string, decimal> dic = new Dictionary<string, decimal>();
        Dictionary<string, decimal> yydic = new Dictionary<string, decimal>();



        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void butQuery_Click(object sender, EventArgs e)
        {
            // The query is refused only when the member number, the voucher number and the barcode
            // are all empty.
            if (string.IsNullOrEmpty(Vip_no)&& string.IsNullOrEmpty(txtInput.Text.Trim()) && string.IsNullOrEmpty(txtcp_barcode.Text.Trim()))
            {
                MessageBoxEx.Show("请输入券号或礼券条码，再查询！");
                return;
            }
            // A new query always starts again from the first page.
            PageIndex = 1;
            GetTradingList();
        }

        /// <summary>
        /// 上一页
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void butPreviousPage_Click(object sender, EventArgs e)
        {
            // Decrement first, then clamp: on page 1 the index returns to 1, a message is shown
            // and the grid is not rebound.
            PageIndex--;
            if (PageIndex < 1)
            {
                PageIndex = 1;
                MessageBoxEx.Show("当前已经是最小页！");
            }
            else
                BandDdataGridView(PageIndex);
        }

        /// <summary>
        /// 下一页
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ButNextPage_Click(object sender, EventArgs e)
        {
            // When nothing was loaded PageCount is 0, so the index is clamped to 0 here and the
            // grid is left as it is.
            PageIndex++;
            if (PageIndex > PageCount)
            {
                PageIndex = PageCount;
                MessageBoxEx.Show("当前已经是最大页！");
            }
            else
                BandDdataGridView(PageIndex);
        }

        /// <summary>
        /// Records which tab page was active when a confirm or cancel button was pressed; every
        /// such handler overwrites the literal it assigns with SelectedTab.Name. Public for the
        /// caller to read.
        /// </summary>
        public string strTab = " ";
        /// <summary>
        /// 确定
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void butSure_Click(object sender, EventArgs e)
        {
            strTab = "tabPageGift";
            strTab = tabGiftVoucherPay.SelectedTab.Name.ToString();
            // Commits any pending cell edit so the checkbox values read below are current.
            dataGridViewEx.EndEdit();
            bool flag = false;
            for (int i = 0; i < this.dataGridViewEx.Rows.Count; i++)
            {
                if (Convert.ToBoolean(this.dataGridViewEx.Rows[i].Cells[0].Value))
                {
                    flag = true;

                    // low_amt is a hidden column holding the voucher's threshold; 0 or less means
                    // no threshold. With a threshold of 100 and an order of 80 a message is shown
                    // and this voucher is skipped, while the other checked vouchers are still
                    // added.
                    var t = Convert.ToDecimal(dataGridViewEx.Rows[i].Cells["low_amt"].Value);
                    if (t > 0 && Order_prc < t)
                    {
                        MessageBoxEx.Show("此次消费：" + Order_prc.ToString() + "\r\n 未达到使用礼券的门槛金额：" + t.ToString());

                    }
                    else
                        dic.Add(Utils.ToStringEx(this.dataGridViewEx.Rows[i].Cells["card_id"].Value), Utils.ToDecimal(this.dataGridViewEx.Rows[i].Cells["cp_value"].Value));

                }
            }

            // If checked vouchers exist but all fail the threshold, flag is true and dic is empty,
            // so the form stays open without the "select first" message.
            if (dic.Count > 0)
            {
                // Hands the selection to the handler registered in StaticDelegate._GiftVoucherPay
                // before the form closes.
                StaticDelegate._GiftVoucherPay.Invoke(dic);
                this.Close();
            }
            else if (!flag)
            {
                MessageBoxEx.Show("请先选中需要使用的礼券");

            }

        }

        /// <summary>
        /// The box works through its text rather than its Checked state: 全选 checks every row on the
        /// page and switches the text to 反选, and 反选 inverts every row and switches back. With all
        /// rows checked, an inversion clears them all.
        /// </summary>
        private void chxAllelection_Click(object sender, EventArgs e)
        {
            if (this.chxAllelection.Text == "全选")
            {
                dataGridViewEx.EndEdit();
                for (int i = 0; i < this.dataGridViewEx.Rows.Count; i++)
                {
                    this.dataGridViewEx.Rows[i].Cells[0].Value = true;
                }
                this.chxAllelection.Text = "反选";
            }
            else if (this.chxAllelection.Text == "反选")
            {
                dataGridViewEx.EndEdit();
                for (int i = 0; i < this.dataGridViewEx.Rows.Count; i++)
                {
                    this.dataGridViewEx.Rows[i].Cells[0].Value = !Convert.ToBoolean(this.dataGridViewEx.Rows[i].Cells[0].Value);
                }
                this.chxAllelection.Text = "全选";
            }
            OptPrc();
        }

        /// <summary>
        /// A click on any cell of a row flips that row's checkbox, because the grid is read-only;
        /// header clicks have RowIndex −1 and are ignored.
        /// </summary>
        private void dataGridViewEx_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            dataGridViewEx.EndEdit();
            if (e.RowIndex < 0)
            {
                return;
            }

            this.dataGridViewEx.Rows[e.RowIndex].Cells[0].Value = !Convert.ToBoolean(this.dataGridViewEx.Rows[e.RowIndex].Cells[0].Value);
            OptPrc();
        }


        /// <summary>
        /// Refreshes both pager labels as "index/count", showing "0/0" when the count is 0. It is
        /// called from the background fetch threads, so each label is updated through Invoke.
        /// </summary>
        private void PageNumberShow()
        {

            this.labelEx9.Invoke(new ThreadStart(delegate ()
            {
                if (PageCount == 0)
                {
                    labelEx9.Text = 0.ToString() + "/" + PageCount.ToString();
                }
                else
                    labelEx9.Text = PageIndex.ToString() + "/" + PageCount.ToString();
            }));

            this.labelEx1.Invoke(new ThreadStart(delegate ()
            {
                if (NoPageCount == 0)
                {
                    labelEx1.Text = 0.ToString() + "/" + NoPageCount.ToString();
                }
                else
                    labelEx1.Text = NoPageIndex.ToString() + "/" + NoPageCount.ToString();
            }));
        }


        /// <summary>
        /// Returns at once; the fetch and binding happen on a background thread that receives the
        /// current PageIndex boxed as an object.
        /// </summary>
        public void GetTradingList()
        {
            Thread thread = new Thread(GetDate);
            thread.IsBackground = true;
            thread.Start(PageIndex);
        }
        /// <summary>
        /// The whole result of the last numbered fetch, after barcode filtering; paging slices this
        /// list without fetching again.
        /// </summary>
        List<vip_trading_stampParam> TradingList = new List<vip_trading_stampParam>();
        /// <summary>
        /// 礼券结算
        /// </summary>
        BizGiftVoucher bizGiftVoucher = new BizGiftVoucher();
        /// <summary>
        /// The parameter hides the PageIndex field and is the page handed on to BandDdataGridView.
        /// </summary>
        void GetDate(object PageIndex)
        {
            try
            {
               
                // The page size follows the number of rows that fit in the grid, so resizing the
                // grid changes how many vouchers each page holds.
                PageSize = ToolsDgv.GetGridRowsNum(dataGridViewEx);
               
                string Text = string.Empty;
                string txtbarcode = string.Empty;

                // Clearing the grid and reading the text boxes must happen on the UI thread;
                // Invoke waits until the delegate has run, so both strings are filled before the
                // service call below.
                this.dataGridViewEx.Invoke(new ThreadStart(delegate ()
                {
                    this.dataGridViewEx.Rows.Clear();
                    Text = txtInput.Text.Trim();
                    txtbarcode = txtcp_barcode.Text.Trim();
                }));
                // Only the member number and the voucher number text are sent; the barcode is
                // applied afterwards to the returned list.
                var Results= bizGiftVoucher.GetSale("4",Vip_no, Text);
                if (Results.bResult)
                {
                    if (Results.LstResult != null)
                    {
                        if (Results.LstResult != null && Results.LstResult.Count > 0)
                        {
                            TradingList = Results.LstResult;
                            // The barcode filter is an exact string match and can leave the list
                            // empty, giving zero pages and an empty grid with no message.
                            if (!string.IsNullOrWhiteSpace(txtbarcode))
                            {
                                TradingList = TradingList.FindAll(x => x.cp_barcode == txtbarcode);
                            }
                        }
                        else
                        {
                            // With no data the grid was already cleared in the Invoke above, so
                            // this shows a total of 0 before the message.
                            OptPrc();
                            MessageBoxEx.Show("未查询到任何数据！");
                            TradingList = new List<vip_trading_stampParam>();
                        }

                        // Ceiling of count ÷ page size: 13 vouchers with 6 rows per page give 13/6
                        // ≈ 2.17, so 3 pages, and 0 vouchers give 0 pages. A page size of 0 would
                        // throw DivideByZeroException, which the catch below reports.
                        this.PageCount = Convert.ToInt32(Math.Ceiling(Utils.ToDecimal(this.TradingList.Count) / PageSize));
                        BandDdataGridView(Utils.ToIntEx(PageIndex));
                    }

                }
                else
                {
                    // The service reported failure; the current total is recomputed and errMsg is
                    // shown.
                    OptPrc();
                    MessageBoxEx.Show("获取礼券数据失败，错误原因：" + Results.errMsg);
                }

            }
            catch (Exception ex)
            {
                OptPrc();
                Log.WriteLog(GetType(), ex);
                MessageBoxEx.Show("获取礼券数据失败,错误原因：" + ex.Message);
            }
        }


        /// <summary>
        /// Sorts by end date, earliest first, then skips (pageIndex − 1) × PageSize items and takes
        /// PageSize, so page 2 with 6 rows shows items 7 to 12. Rows already applied are dropped
        /// after slicing, so a page may hold fewer rows than PageSize.
        /// </summary>
        private void BandDdataGridView(int pageIndex)
        {
            try
            {
                List<vip_trading_stampParam> list = new List<vip_trading_stampParam>();

                list = TradingList.OrderBy(x => x.end_date).Skip((pageIndex - 1) * PageSize).Take(PageSize).ToList();
                this.dataGridViewEx.Invoke(new ThreadStart(delegate ()
                {
                    this.dataGridViewEx.Rows.Clear();
                    if (list != null && list.Count > 0)
                    {

                        for (int i = 0; i < list.Count; i++)
                        {
                            // Card ids already applied to the order, from the constructor's
                            // Diction, are not shown again.
                            if (yydic != null && yydic.Count > 0 && yydic.ContainsKey(list[i].card_id))
                            { }
                            else
                                this.dataGridViewEx.Rows.Add(false, list[i].card_id, list[i].cp_name, list[i].cp_value, list[i].cp_barcode, list[i].end_date.ToString("yyyy-MM-dd HH:mm:ss"), list[i].low_amt);
                        }

                    }
                    // When the whole result is a single voucher and it is shown, it is checked
                    // automatically.
                    if (dataGridViewEx.Rows.Count == 1 && TradingList.Count == 1)
                    {
                        dataGridViewEx.Rows[0].Cells[0].Value = true;
                    }
                    // This already runs on the UI thread, so OptPrc's own Invoke runs its delegate
                    // inline here.
                    OptPrc();
                    // Each rebind leaves rows unchecked apart from the single-voucher case, so the
                    // select-all box returns to its starting state.
                    this.chxAllelection.Text = "全选";
                    chxAllelection.Checked = false;
                }));
                PageNumberShow();
            }
            catch (Exception eul)
            {
                Log.WriteLog(GetType(), eul);
            }
        }



        /// <summary>
        /// Enter confirms when any row in the numbered grid is checked and queries otherwise. Only
        /// the numbered grid is inspected, whichever tab is showing.
        /// </summary>
        private void FrmGiftVoucherPay_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                dataGridViewEx.EndEdit();
                for (int i = 0; i < this.dataGridViewEx.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(this.dataGridViewEx.Rows[i].Cells[0].Value))
                    {
                        butSure_Click(null, null);
                        return;
                    }
                }
                butQuery_Click(null, null);
            }
        }



        /// <summary>
        /// Sums the face values of the checked rows into txtPic. If the sum exceeds the amount due
        /// it turns red and warns without blocking: with 50 due and two checked vouchers of 30, the
        /// total is 60 and the warning appears.
        /// </summary>
        private void OptPrc()
        {
            dataGridViewEx.Invoke(new ThreadStart(delegate ()
            {
                dataGridViewEx.EndEdit();
                decimal amt = 0;
                for (int i = 0; i < this.dataGridViewEx.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(this.dataGridViewEx.Rows[i].Cells[0].Value))
                    {
                        amt += Utils.ToDecimal(this.dataGridViewEx.Rows[i].Cells["cp_value"].Value);
                    }
                }
                this.txtPic.Text = Utils.ToStringEx(amt);
                if (Utils.ToDecimal(txt_Amt.Text) < amt)
                {
                    this.txtPic.ForeColor = Color.Red;
                    MessageBoxEx.Show("注意：当前礼券金额大于应收金额！");
                }
                else
                {
                    this.txtPic.ForeColor = Color.Black;
                }

            }));


        }

        /// <summary>
        /// 无券号结算
        /// </summary>
        private void GetListNoNumtTrading()
        {
            // Same pattern as GetTradingList for the number-less list, starting from NoPageIndex.
            Thread thread = new Thread(GetListNoNumDate);
            thread.IsBackground = true;
            thread.Start(NoPageIndex);
        }

        /// <summary>
        /// 获取无券号结算数据
        /// </summary>
        /// <param name="PageIndex"></param>
        void GetListNoNumDate(object PageIndex)
        {
            try
            {
             
                // As in GetDate, the page size follows the rows visible in the number-less grid.
                NoPageSize = ToolsDgv.GetGridRowsNum(dgvNoNumGift);               
           
                vip_trading_stampParam request = new vip_trading_stampParam()
                {

                    cp_name = "",
                };
              

                var Results = bizGiftVoucher.GetListNoNumTrading(request);
                if (Results.bResult)
                {
                    if (Results.LstResult != null)
                    {             

                        if (Results.LstResult != null && Results.LstResult.Count > 0)
                        {
                            m_ListTrad_stamp = Results.LstResult;
                        }
                        else
                        {
                            CalculatePrc();
                            MessageBoxEx.Show("未查询到任何数据！");
                            m_ListTrad_stamp = new List<vip_trading_stampParam>();
                        }     
                        
                        // Same ceiling division as the numbered list, using the number-less page
                        // size.
                        this.NoPageCount = Convert.ToInt32(Math.Ceiling(Utils.ToDecimal(this.m_ListTrad_stamp.Count) / NoPageSize));
                        // BindNoNumData reads the NoPageIndex field itself, so the value passed
                        // here matters only as a match for it.
                        BindNoNumData(Utils.ToIntEx(NoPageIndex));
                    }

                }
                else
                {

                    // On this failure path the total is not recomputed before the message.
                    MessageBoxEx.Show("获取礼券数据失败，错误原因：" + Results.errMsg);
                }

            }
            catch (Exception ex)
            {
                CalculatePrc();
                Log.WriteLog(GetType(), ex);
                MessageBoxEx.Show("获取礼券数据失败,错误原因：" + ex.Message);
            }
        }



        /// <summary>
        /// Pages the number-less list exactly as BandDdataGridView does, but always by the
        /// NoPageIndex field rather than its parameter. Voucher types already applied, from
        /// m_yydic, are hidden. Five values are added per row, so the last column stays empty.
        /// </summary>
        private void BindNoNumData(int PageIndex)
        {
            try
            {
                List<vip_trading_stampParam> list = new List<vip_trading_stampParam>();
                list = this.m_ListTrad_stamp.OrderBy(x => x.end_date).Skip((NoPageIndex - 1) * NoPageSize).Take(NoPageSize).ToList();
                this.dgvNoNumGift.Invoke(new ThreadStart(delegate ()
                {
                    this.dgvNoNumGift.Rows.Clear();
                    if (list != null && list.Count > 0)
                    {

                        for (int i = 0; i < list.Count; i++)
                        {
                            if (m_yydic != null && m_yydic.Count > 0 && m_yydic.ContainsKey(list[i].cp_type))
                            { }
                            else this.dgvNoNumGift.Rows.Add(false, list[i].cp_type, list[i].cp_name, list[i].cp_value, list[i].end_date.ToString("yyyy-MM-dd HH:mm:ss"));
                        }

                    }
                    // A lone voucher is checked automatically, as in the numbered grid.
                    if (dgvNoNumGift.Rows.Count == 1 && m_ListTrad_stamp.Count == 1)
                    {
                        dgvNoNumGift.Rows[0].Cells[0].Value = true;
                    }
                    CalculatePrc();


                    this.chkAllNoNum.Text = "全选";
                    chkAllNoNum.Checked = false;
                }));
                PageNumberShow();
            }
            catch (Exception eul)
            {
                Log.WriteLog(GetType(), eul);
            }
        }

        /// <summary> 计算金额</summary>
        private void CalculatePrc()
        {
            // Mirrors OptPrc for the number-less grid, comparing the sum with txt_NoNumAmt and
            // writing it to txtNoNumPic.
            dgvNoNumGift.Invoke(new ThreadStart(delegate ()
            {
                dgvNoNumGift.EndEdit();
                decimal amt = 0;
                for (int i = 0; i < this.dgvNoNumGift.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(this.dgvNoNumGift.Rows[i].Cells[0].Value))
                    {
                        amt += Utils.ToDecimal(this.dgvNoNumGift.Rows[i].Cells["NoNumcp_value"].Value);
                    }
                }
                this.txtNoNumPic.Text = Utils.ToStringEx(amt);
                if (Utils.ToDecimal(txt_NoNumAmt.Text) < amt)
                {
                    this.txtNoNumPic.ForeColor = Color.Red;
                    MessageBoxEx.Show("注意：当前礼券金额大于应收金额！");
                }
                else
                {
                    this.txtNoNumPic.ForeColor = Color.Black;
                }

            }));


        }
        /// <summary>
        /// Clears the numbered selection and sends an empty dictionary to the handler, so the
        /// caller is told that no numbered vouchers are to be used, then closes.
        /// </summary>
        private void butCancel_Click(object sender, EventArgs e)
        {
            dic.Clear();
            strTab = "tabPageGift";
            strTab = tabGiftVoucherPay.SelectedTab.Name.ToString();

            StaticDelegate._GiftVoucherPay.Invoke(new Dictionary<string, decimal>());
            this.Close();
        }

        #region NoNumPay
        /// <summary>
        /// The number-less page has its own paging state, so moving through one list leaves the
        /// other list's page untouched.
        /// </summary>
        private int NoPageIndex = 1;
        private int NoPageCount = 1;
        private int NoPageSize = 6;
        List<vip_trading_stampParam> m_ListTrad_stamp = new List<vip_trading_stampParam>();
        /// <summary>
        /// Filled by btnEnterUser_Click with voucher type → face value for the checked rows.
        /// </summary>
        public Dictionary<string, decimal> dicNoNum = new Dictionary<string, decimal>();
        Dictionary<string, decimal> m_yydic = new Dictionary<string, decimal>();


        /// <summary>
        /// 有券号结算切换到无券号结算
        /// </summary>
        private void btnChangeNoNum_Click(object sender, EventArgs e)
        {
            // Switching to the number-less page clears both grids, resets the amount boxes and
            // reloads that list from page 1.
            tabGiftVoucherPay.SelectedTab = tabPageNoNumGift;

            RefreshConrolData();
            NoPageIndex = 1;
            GetListNoNumtTrading();
            strTab = "tabPageNoNumGift";
            strTab = tabGiftVoucherPay.SelectedTab.Name.ToString();
        }



        /// <summary>
        /// 无券号结算切换到有券号结算
        /// </summary>
        private void btnChange_Click(object sender, EventArgs e)
        {
            tabGiftVoucherPay.SelectedTab = tabPageGift;
            RefreshConrolData();
            // The numbered list is reloaded only when a member number is known; otherwise the grid
            // stays empty until a query.
            if (!string.IsNullOrEmpty(Vip_no))
            {
                PageIndex = 1;
                GetTradingList();
            }
            strTab = "tabPageGift";
            strTab = tabGiftVoucherPay.SelectedTab.Name.ToString();
        }


        /// <summary>
        /// Clears the rows of both grids, detaches any data source and shows the order amount again
        /// in both amount boxes. It touches controls directly, so it is only called from click
        /// handlers on the UI thread.
        /// </summary>
        private void RefreshConrolData()
        {
            this.dataGridViewEx.Rows.Clear();
            this.dataGridViewEx.DataSource = null;
            this.dgvNoNumGift.Rows.Clear();
            this.dgvNoNumGift.DataSource = null;
            this.txt_Amt.Text = Utils.ToStringEx(Order_prc);
            this.txt_NoNumAmt.Text = Utils.ToStringEx(Order_prc);
        }

        /// <summary>
        /// 确定
        /// </summary>
        private void btnEnterUser_Click(object sender, EventArgs e)
        {

            // Keys are voucher types from the NoNumcp_type column. No threshold is checked on this
            // path; every checked row is added.
            for (int i = 0; i < this.dgvNoNumGift.Rows.Count; i++)
            {
                if (Convert.ToBoolean(this.dgvNoNumGift.Rows[i].Cells[0].Value))
                {
                    dicNoNum.Add(Convert.ToString(this.dgvNoNumGift.Rows[i].Cells["NoNumcp_type"].Value), Utils.ToDecimal(this.dgvNoNumGift.Rows[i].Cells["NoNumcp_value"].Value));
                }
            }
            if (dicNoNum.Count > 0)
            {

                // The handler is called only if one is registered, but the form closes either way.
                if (StaticDelegate._NoNumGiftVoucherPay != null)
                    StaticDelegate._NoNumGiftVoucherPay.Invoke(dicNoNum);
                this.Close();
            }
            else
            {
                MessageBoxEx.Show("请先选中需要使用的礼券");

            }
            // These lines run in both branches, also after Close has been called.
            strTab = "tabPageNoNumGift";
            strTab = tabGiftVoucherPay.SelectedTab.Name.ToString();
        }

        /// <summary>
        /// 取消
        /// </summary>
        private void btnCancelUser_Click(object sender, EventArgs e)
        {
            strTab = "tabPageNoNumGift";
            strTab = tabGiftVoucherPay.SelectedTab.Name.ToString();
            dicNoNum.Clear();
            // As with the numbered cancel, an empty dictionary tells the handler that no
            // number-less vouchers are to be used.
            if (StaticDelegate._NoNumGiftVoucherPay != null)
                StaticDelegate._NoNumGiftVoucherPay.Invoke(new Dictionary<string, decimal>());
            this.Close();
        }



        /// <summary>
        /// 全选
        /// </summary>
        private void chkAllNoNum_Click(object sender, EventArgs e)
        {
            // Same 全选/反选 cycle as chxAllelection, applied to the number-less grid.
            if (this.chkAllNoNum.Text == "全选")
            {
                this.dgvNoNumGift.EndEdit();
                for (int i = 0; i < this.dgvNoNumGift.Rows.Count; i++)
                {
                    this.dgvNoNumGift.Rows[i].Cells[0].Value = true;
                }
                this.chkAllNoNum.Text = "反选";
            }
            else if (this.chkAllNoNum.Text == "反选")
            {
                dgvNoNumGift.EndEdit();
                for (int i = 0; i < this.dgvNoNumGift.Rows.Count; i++)
                {
                    this.dgvNoNumGift.Rows[i].Cells[0].Value = !Convert.ToBoolean(this.dgvNoNumGift.Rows[i].Cells[0].Value);
                }
                this.chkAllNoNum.Text = "全选";
            }
            CalculatePrc();
        }

        /// <summary>
        /// 无券号结算查询
        /// </summary>
        private void butQueryNoNum_Click(object sender, EventArgs e)
        {
            // RefreshConrolData clears the numbered grid too, before the number-less list is
            // fetched again from page 1.
            RefreshConrolData();
            NoPageIndex = 1;
            GetListNoNumtTrading();
        }

        /// <summary>
        /// Same row toggle as dataGridViewEx_CellClick, recomputing the number-less total.
        /// </summary>
        private void dgvNoNumGift_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            dgvNoNumGift.EndEdit();
            if (e.RowIndex < 0)
            {
                return;
            }

            this.dgvNoNumGift.Rows[e.RowIndex].Cells[0].Value = !Convert.ToBoolean(this.dgvNoNumGift.Rows[e.RowIndex].Cells[0].Value);
            CalculatePrc();
        }

        private void btnLast_Click(object sender, EventArgs e)
        {
            // Same clamp-and-message pattern as butPreviousPage_Click, using the number-less page
            // index.
            NoPageIndex--;
            if (NoPageIndex < 1)
            {
                NoPageIndex = 1;
                MessageBoxEx.Show("当前已经是最小页！");
            }
            else
                BindNoNumData(NoPageIndex);
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            NoPageIndex++;
            // With no number-less data NoPageCount is 0, so the index is clamped to 0 and nothing
            // is rebound.
            if (NoPageIndex > NoPageCount)
            {
                NoPageIndex = NoPageCount;
                MessageBoxEx.Show("当前已经是最大页！");
            }
            else
                BindNoNumData(NoPageIndex);

        }

        #endregion

        /// <summary>
        /// Both 取消 buttons, btnCloseGitFrm and buttonEx1, are wired here. They close the form
        /// without calling either StaticDelegate handler, so no dictionary is sent.
        /// </summary>
        private void btnCloseGitFrm_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        #endregion




    }

}
