/*
 * One row of a refund-by-payment list: the payment's number, name and paid amount sit in labels,
 * and a UCNumber takes the amount to refund. MaxValue becomes the UCNumber's cap, and ReAmt reads
 * and writes the UCNumber's value. A refund entered above MaxValue is therefore clamped to it by
 * the UCNumber's text-changed handler. PayWay and Pay are only held for callers and are not shown.
 */
using System.Windows.Forms;
using MILELOR.Cloud.POS.Model;
using MILELOR.Utility;

namespace MILELOR.Cloud.POS.ControlEx
{
    public partial class UCReturnPayItem : UserControl
    {
        /// <summary>
        /// Payment way code kept for callers; no label displays it.
        /// </summary>
        string payWay = string.Empty;
        decimal maxValue = 0;

        public UCReturnPayItem()
        {
            InitializeComponent();
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.DoubleBuffer, true);
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this.SetStyle(ControlStyles.ResizeRedraw, true);
            this.SetStyle(ControlStyles.Selectable, true);
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            this.SetStyle(ControlStyles.UserPaint, true);
            this.UpdateStyles();
        }
        private pos_pay _pay;

        public pos_pay Pay
        {
            get { return _pay; }
            set { _pay = value; }
        }

        [System.ComponentModel.Category("pos_pay")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Description("序号")]
        public string Sort
        {
            get { return this.lblNo.Text; }
            set { lblNo.Text = value; }
        }

        [System.ComponentModel.Category("pos_pay")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Description("付款方式")]
        public string PayWay
        {
            get { return payWay; }
            set { payWay = value; }
        }

        [System.ComponentModel.Category("pos_pay")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Description("付款方式名称")]
        public string PayName
        {
            get { return this.lblPayName.Text; }
            set
            {
                this.lblPayName.Text = value;
            }
        }

        public decimal PayAmt
        {
            get 
            {
                // Parses the label text that the setter wrote, so the value has made a round trip
                // through ToStringEx.
                return this.lblPayAmt.Text.ToDecimal();
            }
            set
            {
                this.lblPayAmt.Text =  value.ToStringEx();
            }
        }

        public decimal MaxValue
        {
            get { return maxValue; }
            set
            {
                // Setting the cap also writes MaxValue into the box, so ReAmt reads the full
                // amount until it is set; set MaxValue before ReAmt. For example, MaxValue 50
                // followed by ReAmt 80 leaves 50.
                maxValue = value;
                this.ucNumber1.OrgQty = value;
            }
        }

        public decimal ReAmt
        {
            // Blank or unparsable text reads as 0.
            get { return ucNumber1.Value; }
            set { ucNumber1.Value = value; }
        }
    }
}
