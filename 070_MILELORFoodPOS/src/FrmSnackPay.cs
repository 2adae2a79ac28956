/*
 * Hosts the payment control for a snack order in a dialog. Callers fill the public amount, sheet
 * number, rounding, relief, discount and voucher fields before showing the form. On Load these
 * values are handed to a new UCtrlPay through SnackOnPay. When the control reports a non-empty
 * result, the form sets DialogResult to OK, copies the payment rows into posList and closes.
 */
using System; 
using System.Collections.Generic; 
using System.Drawing; 
using System.Windows.Forms; 

using MILELOR.Food.Model; 
using MILELOR.Food.POS.BLL; 
using MILELOR.Food.POS.Base; 

namespace MILELOR.Food.POS 
{ 
    public partial class FrmSnackPay : FormBase 
    { 
        /// <summary>
        /// Both voucher dictionaries are passed to SnackOnPay as they are.
        /// </summary>
        public Dictionary<string, decimal> dicGiftVoucherPay = new Dictionary<string, decimal>(); 
        public Dictionary<string, decimal> dicGiftVoucherPayNoNum = new Dictionary<string, decimal>(); 
        public decimal amt; 
        public List<pos_pay> posList; 
        private UCtrlPay uCtrlPay; 
        public string sheet_no; 
        public decimal ml_amt;    // 抹零金额 

        public decimal freeAmt;   //费用减免 

        public decimal spec_amtfree;  //优惠金额  特殊减免 

        public decimal GiftPay; 

        #region Form事件 
        public FrmSnackPay() 
        { 
            InitializeComponent(); 
        } 

        private void uCtrlPay_EventResult(string obj) 
        {
            // A null or empty result closes the form without OK, and posList is left as it was.
            if (!String.IsNullOrEmpty(obj)) 
            { 
                this.DialogResult = DialogResult.OK; 
                posList = uCtrlPay.GetPos_Pay(); 
            } 
            this.Close(); 
        } 

        private void FrmSnackPay_Load(object sender, EventArgs e) 
        {
            uCtrlPay = new UCtrlPay(); 
            panelEx1.Controls.Add(uCtrlPay); 
            uCtrlPay.Width = 618; 
            uCtrlPay.Height = 683; 
            uCtrlPay.btnBuffetAmt.Visible = false; 
            uCtrlPay.Location = new Point(5, -320); 
            uCtrlPay.Name = "uCtrlPay"; 
            uCtrlPay.EventResult += uCtrlPay_EventResult; 
            uCtrlPay.SnackOnPay(amt, sheet_no, ml_amt, freeAmt, spec_amtfree, GiftPay, dicGiftVoucherPay, dicGiftVoucherPayNoNum); 
        } 
 
        #endregion

        private void btnClose_Click(object sender, EventArgs e) 
        { 
            // posList is filled here too, but DialogResult is not OK, so only the result shows a
            // finished payment.
            posList = uCtrlPay.GetPos_Pay(); 
            this.Close(); 
        }
    } 
} 
