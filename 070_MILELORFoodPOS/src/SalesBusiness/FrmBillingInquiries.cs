/*
 * Billing history inquiry window, sized by its caller. When the form loads, it copies any preset
 * sheet number into the search box, works out how many grid rows make up a page and sets the date
 * picker to now. It then runs the refresh handler directly and changes the action buttons to match
 * the configured trade type.
 */
using System;
using System.Windows.Forms;
using MILELOR.Food.Model;
using MILELOR.Food.POS.BLL;
using MILELOR.Food.POS.SalesBusiness;
using System.Threading;
using MILELOR.Food.POS.Base;
using MILELOR.Food.ControlEx;
using MILELOR.Food.POS.Payment;
namespace MILELOR.Food.POS.SalesBusiness
{
    /// <summary>
    /// 历史查询
    /// </summary>
    public partial class FrmBillingInquiries : Form
    {
        private PanelEx panelEx1;
        private PanelEx panelEx2;
        private PanelEx panelEx3;
        private PanelEx panPrint;
        private DataGridView dataGridViewEx;
        private LabelEx labelEx3;
        private ButtonEx ButNextPage;
        private ButtonEx butPreviousPage;
        private LabelEx lblRefresh;
        private DateTimePicker dateOperTime;
        private Label label1;
        private ButtonForImage buttonForImage2;
        private PanelEx panelEx4;
        private TextBoxEx txtSheet_no;
        private LabelEx labelEx1;
        private ButtonEx btnReverPay;
        private ButtonEx btnPrintCook;
        private ButtonEx btnPrintSale;
        private PanelEx panPrints;
        private TextBoxEx txtPageIndex;
        private ButtonEx butGo;
        private ButtonForImage butNUM;
        private ButtonEx btnLabelPrint;
        private CheckBox chkOnLine;
        private ButtonEx btnReDepositAmt;
        private DataGridViewTextBoxColumn sheet_no;
        private DataGridViewTextBoxColumn dr_name;
        private DataGridViewTextBoxColumn pay_amt;
        private DataGridViewTextBoxColumn depositamt;
        private DataGridViewTextBoxColumn oper_id;
        private DataGridViewTextBoxColumn settle_time;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Paging state: PageIndex is public and starts at page 1, while PageSize holds a default
        /// of 7 until the load handler recomputes it from the grid height.
        /// </summary>
        public int PageIndex = 1;
        private int PageCount = 1;
        private int PageSize = 7;
        private BizSale bizsale = new BizSale();
        private bool FindClose = false;
        private BizStorage bizStorage = new BizStorage();
        private BizDesk bizDesk = new BizDesk();
        private PosSaleAll sale = new PosSaleAll();
        private PosSaleParam possale = null;
        private FrmWait frmwait;
        public decimal zs_amt = 0;
        /// <summary>
        /// A caller can set this before the form is shown; a non-empty value fills the sheet number
        /// box before the first refresh runs.
        /// </summary>
        public string ZDsheet_no = string.Empty;
        private bool finish = false;
        private bool OnLine = false;
        private Thread th = null;
        /// <summary>
        /// The caller's width and height are applied after InitializeComponent so the designer's
        /// size doesn't replace them.
        /// </summary>
        public FrmBillingInquiries(int width, int height)
        {   
            InitializeComponent();
            this.Width = width;
            this.Height = height;
        }
        private Thread thdPrint;//打印线程
        private VPayController vPayController = new VPayController();
        #region FrmBillingInquiries_Load
        private void FrmBillingInquiries_Load(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(this.ZDsheet_no))
                this.txtSheet_no.Text = ZDsheet_no;
            // Integer division truncates, then one row is dropped: a grid 436 high gives
            // (436-36)/52 = 7, minus 1 = 6. Any height below 88 gives 0 or less.
            PageSize = Convert.ToInt32(this.dataGridViewEx.Height-36) / 52 - 1;
            dateOperTime.Value = DateTime.Now;
            // The click handler runs with null sender and args, after the sheet number and date
            // are in place.
            this.lblRefresh_Click(null, null);
            if (SysParam.Trade == PosTrade.Small_TORMENEX)
            {
                btnReverPay.Visible = true;
                btnLabelPrint.Visible = true;
                btnReDepositAmt.Visible = true;
            }
            // Here the deposit button is hidden, and the label print button takes its place on
            // screen.
            if (SysParam.Trade == PosTrade.SmallCity_TORMENEX)
            {
                btnReDepositAmt.Visible = false;
                btnLabelPrint.Location = btnReDepositAmt.Location;
                btnLabelPrint.Visible = true;
                btnReverPay.Visible = true;
                btnReverPay.ButtonText = "退单";
            }
        }
        #endregion
    }
}
