/*
 * Splits one refund amount across the non-cash ways an order was paid and leaves whatever is not
 * assigned for the cash row. The constructor stores the refund total and the order's payment
 * records, then LoadData sums each pay_way code and shows a row only for codes with a positive
 * total. Each row's toggle handler moves money between the shared CashAmt balance and that row's
 * refund label, and records or drops an entry in Value keyed by the code. btnOK_Click adds any
 * unassigned rest under key 100 and closes with DialogResult.OK, so callers read Value only after
 * an OK result.
 */
using MILELOR.Food.Model;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using MILELOR.Food.POS.BLL;
using MILELOR.Food.POS.Pay;
using MILELOR.Food.POS.Base;
using MILELOR.Food.ControlEx;
using MILELOR.Pay;
using MILELOR.Food.POS.Device;
using MILELOR.Food.POS.ServiceModel;
using MILELOR.Food.POS.Service;

namespace MILELOR.Food.POS
{
    public partial class FrmBackMorePay : FormBase
    {
        /// <summary>
        /// Refund amount per pay_way code as an int; btnOK_Click adds key 100 for the remainder.
        /// Dictionary.Add throws if a key is already present, so each toggle relies on its uncheck
        /// branch removing the entry before it is checked again.
        /// </summary>
        public Dictionary<int, decimal> Value=new Dictionary<int, decimal>();
        /// <summary>
        /// Per-code totals paid on the order, filled by LoadData; they cap what each row can
        /// refund.
        /// </summary>
        private decimal VpayAmt = 0;
        private decimal YDAmt = 0;
        private decimal VipAmt = 0;
        private decimal ZDAmt = 0;
        private decimal WYAmt = 0;
        /// <summary>
        /// Refund still unassigned: starts at the full refund total, falls as rows are checked,
        /// rises as they are unchecked, and is shown in lblCashAmt.
        /// </summary>
        private decimal CashAmt = 0;

        private List<pos_pay> posPays;
        private decimal amt = 0;
        /// <summary>
        /// When true, LoadData sets every visible toggle to checked.
        /// </summary>
        private bool IsSimple = false;
        public FrmBackMorePay(List<pos_pay> _pos_pay, decimal _amt,bool _isSimple=false)
        {
            InitializeComponent();
            IsSimple = _isSimple;
            // amt keeps the fixed refund total; CashAmt starts equal to it and is then drawn down
            // by the toggles.
            CashAmt = amt = _amt;
            posPays = _pos_pay;
            lblBackAmt.Text = amt.ToString("0.00");
            lblCashAmt.Text=CashAmt.ToString("0.00");
            lblTitle.Text = "混合支付退款";

            LoadData();
        }

        /// <summary>
        /// Hides every payment row but cash, zeroes the refund labels, then shows each non-cash row
        /// whose code totals more than zero.
        /// </summary>
        private void LoadData()
        {
            pnlVpay.Visible = false;
            pnlYD.Visible = false;
            pnlVip.Visible = false;
            pnlZD.Visible = false;
            pnlWY.Visible = false;
            pnlCash.Visible = true ;
            lblVpayAmt.Text = "0.00";
            lblBackYDAmt.Text = "0.00";
            lblVipAmt.Text = "0.00";
            lblBackVpayAmt.Text = "0.00";
            lblBackVip.Text = "0.00";
            lblBackZDVip.Text = "0.00";
            lblBackWYVip.Text = "0.00";

            // A null or empty list skips all rows, leaving only the cash row with the whole
            // refund.
            if (posPays?.Count > 0)
            {
                // pay_way is compared as a string here, while the same codes are used as int keys
                // in Value.
                var vpay = posPays.FindAll(x => x.pay_way == "106");
                if (vpay != null)
                {
                    // Enumerable.Sum over nullable decimals skips nulls and returns 0 for an empty
                    // set, so .Value has a value and a code with no records just keeps its row
                    // hidden.
                    VpayAmt = vpay.Sum(p => p.pay_amt).Value;
                    if (VpayAmt > decimal.Zero)
                    {
                        pnlVpay.Visible = true;
                        lblVpayAmt.Text = VpayAmt.ToString("0.00");
                        // The rows are set in the order Vpay, YD, Vip, ZD, WY; each check takes
                        // from what is left, so in simple mode earlier rows get first claim on the
                        // refund.
                        if (IsSimple)
                        {
                            btnVpay.Checked = true;
                        }
                    }
                }
                var yd = posPays.FindAll(x => x.pay_way == "110");
                if (yd != null)
                {
                    YDAmt = yd.Sum(p => p.pay_amt).Value;
                    if (YDAmt > decimal.Zero)
                    {
                        pnlYD.Visible = true;
                        lblYDAmt.Text = YDAmt.ToString("0.00");
                        if (IsSimple)
                        {
                            btnYD.Checked = true;
                        }
                    }
                }
                var vip = posPays.FindAll(x => x.pay_way == "103");
                if (vip != null)
                {
                    VipAmt = vip.Sum(p => p.pay_amt).Value;
                    if (VipAmt > decimal.Zero)
                    {
                        pnlVip.Visible = true;
                        lblVipAmt.Text = VipAmt.ToString("0.00");
                        if (IsSimple)
                        {
                            btnVip.Checked = true;
                        }
                    }
                }
                var zd = posPays.FindAll(x => x.pay_way == "111");
                if (zd != null)
                {
                    ZDAmt = zd.Sum(p => p.pay_amt).Value;
                    if (ZDAmt > decimal.Zero)
                    {
                        pnlZD.Visible = true;
                        lblZDVipAmt.Text = ZDAmt.ToString("0.00");
                        if (IsSimple)
                        {
                            btnZDVIP.Checked = true;
                        }
                    }
                }
                var wy = posPays.FindAll(x => x.pay_way == "112");
                if (wy != null) 
                {
                    WYAmt = wy.Sum(p => p.pay_amt).Value;
                    if (WYAmt > decimal.Zero)
                    {
                        pnlWY.Visible = true;
                        lblWYVipAmt.Text = WYAmt.ToString("0.00");
                        if (IsSimple)
                        {
                            btnWY.Checked = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Checking assigns the smaller of this code's paid total and CashAmt; unchecking gives
        /// back the amount shown in the row's refund label. Example: refund 100, Vpay paid 60, Vip
        /// paid 70. Checking Vpay gives 60 and leaves CashAmt 40; checking Vip then gives only 40
        /// and CashAmt 0.
        /// </summary>
        private void btnVpay_CheckedChanged(object sender, CheckedEventArgs e)
        {
            var _post = 106;
            if (e.IsChecked)
            {
                // With nothing left to assign, the toggle is switched back off and no entry is
                // added.
                if (CashAmt == 0) { btnVpay.Checked = false; return; }
                if (VpayAmt > CashAmt)
                {
                    lblBackVpayAmt.Text = CashAmt.ToString("0.00");
                    Value.Add(_post,CashAmt);
                    CashAmt = 0;
                    lblCashAmt.Text = CashAmt.ToString("0.00");

                }
                else
                {
                    lblBackVpayAmt.Text = VpayAmt.ToString("0.00");
                    Value.Add(_post,VpayAmt);
                    CashAmt = CashAmt - VpayAmt;
                    lblCashAmt.Text = CashAmt.ToString("0.00");
                }
            }
            else
            {
                // The label, not VpayAmt, holds what this row actually took, which may have been
                // capped below the paid total.
                decimal lastamt = Convert.ToDecimal(lblBackVpayAmt.Text);
                lblBackVpayAmt.Text = "0.00";
                CashAmt =CashAmt+ lastamt;
                lblCashAmt.Text = CashAmt.ToString("0.00");
                // Dictionary.Remove returns false rather than throwing when the key is absent.
                Value.Remove(_post);
            }
        }

        /// <summary>
        /// Same allocation as the Vpay row, for code 110, its paid total YDAmt and its label
        /// lblBackYDAmt.
        /// </summary>
        private void btnYD_CheckedChanged(object sender, CheckedEventArgs e)
        {
            var _post = 110;
            if (e.IsChecked)
            {
                if (CashAmt == 0) { btnYD.Checked = false; return; }
                if (YDAmt > CashAmt)
                {
                    lblBackYDAmt.Text = CashAmt.ToString("0.00");
                    Value.Add(_post,CashAmt);
                    CashAmt = 0;
                    lblCashAmt.Text = CashAmt.ToString("0.00");
                }
                else
                {
                    lblBackYDAmt.Text = YDAmt.ToString("0.00");
                    Value.Add(_post,YDAmt);
                    CashAmt = CashAmt - YDAmt;
                    lblCashAmt.Text = CashAmt.ToString("0.00");
                }
            }
            else
            {
                decimal lastamt = Convert.ToDecimal(lblBackYDAmt.Text);
                lblBackYDAmt.Text = "0.00";
                CashAmt = CashAmt + lastamt;
                lblCashAmt.Text = CashAmt.ToString("0.00");
                Value.Remove(_post);
            }
        }

        /// <summary>
        /// Same allocation as the Vpay row, for code 103, using VipAmt and lblBackVip.
        /// </summary>
        private void btnVip_CheckedChanged(object sender, CheckedEventArgs e)
        {
            var _post = 103;
            if (e.IsChecked)
            {
                if (CashAmt == 0) { btnVip.Checked = false; return; }
                if (VipAmt > CashAmt)
                {
                    lblBackVip.Text = CashAmt.ToString("0.00");
                    Value.Add(_post,CashAmt);
                    CashAmt = 0;
                    lblCashAmt.Text = CashAmt.ToString("0.00");
                }
                else
                {
                    lblBackVip.Text = VipAmt.ToString("0.00");
                    Value.Add(_post,VipAmt);
                    CashAmt = CashAmt - VipAmt;
                    lblCashAmt.Text = CashAmt.ToString("0.00");
                }
            }
            else
            {
                decimal lastamt = Convert.ToDecimal(lblBackVip.Text);
                lblBackVip.Text = "0.00";
                CashAmt = CashAmt + lastamt;
                lblCashAmt.Text = CashAmt.ToString("0.00");
                Value.Remove(_post);
            }
        }
        /// <summary>
        /// Same allocation as the Vpay row, for code 111, using ZDAmt and lblBackZDVip.
        /// </summary>
        private void btnZDVIP_CheckedChanged(object sender, CheckedEventArgs e)
        {
            var _post = 111;
            if (e.IsChecked)
            {
                if (CashAmt == 0) { btnZDVIP.Checked = false; return; }
                if (ZDAmt > CashAmt)
                {
                    lblBackZDVip.Text = CashAmt.ToString("0.00");
                    Value.Add(_post,CashAmt);
                    CashAmt = 0;
                    lblCashAmt.Text = CashAmt.ToString("0.00");
                }
                else
                {
                    lblBackZDVip.Text = ZDAmt.ToString("0.00");
                    Value.Add(_post,ZDAmt);
                    CashAmt = CashAmt - ZDAmt;
                    lblCashAmt.Text = CashAmt.ToString("0.00");
                }
            }
            else
            {
                decimal lastamt = Convert.ToDecimal(lblBackZDVip.Text);
                lblBackZDVip.Text = "0.00";
                CashAmt = CashAmt + lastamt;
                lblCashAmt.Text = CashAmt.ToString("0.00");
                Value.Remove(_post);
            }
        }

        /// <summary>
        /// Same allocation as the Vpay row, for code 112, using WYAmt and lblBackWYVip.
        /// </summary>
        private void btnWY_CheckedChanged(object sender, CheckedEventArgs e)
        {
            var _post = 112;
            if (e.IsChecked)
            {
                if (CashAmt == 0) { btnWY.Checked = false; return; }
                if (WYAmt > CashAmt)
                {
                    lblBackWYVip.Text = CashAmt.ToString("0.00");
                    Value.Add(_post,CashAmt);
                    CashAmt = 0;
                    lblCashAmt.Text = CashAmt.ToString("0.00");
                }
                else
                {
                    lblBackWYVip.Text = WYAmt.ToString("0.00");
                    Value.Add(_post,WYAmt);
                    CashAmt = CashAmt - WYAmt;
                    lblCashAmt.Text = CashAmt.ToString("0.00");
                }
            }
            else
            {
                decimal lastamt = Convert.ToDecimal(lblBackWYVip.Text);
                lblBackWYVip.Text = "0.00";
                CashAmt = CashAmt + lastamt;
                lblCashAmt.Text = CashAmt.ToString("0.00");
                Value.Remove(_post);
            }
        }

        /// <summary>
        /// Closes without setting DialogResult.OK, so Value should not be treated as a result here.
        /// </summary>
        private void butCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Total already assigned to the non-cash codes through the toggles.
            var _amt= Value.Sum(p => p.Value);
            // Continuing the example, unchecking Vpay returns 60, leaving Value holding only
            // 103:40; here 100 - 40 = 60 goes to key 100. When the toggles cover the whole refund
            // the rest is 0 and no key 100 is added.
            var amt1 = amt - _amt;
            if(amt1 > 0) 
            {
                Value.Add(100, amt1);
            }
            // Setting DialogResult before Close lets a ShowDialog caller see OK and then read
            // Value.
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Click handlers wired by the designer to the refund-total labels; they have no body.
        /// </summary>
        private void label4_Click(object sender, EventArgs e)
        {

        }

        private void lblBackAmt_Click(object sender, EventArgs e)
        {

        }
    }
}
