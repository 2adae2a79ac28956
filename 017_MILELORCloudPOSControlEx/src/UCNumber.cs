/*
 * A quantity spinner: a text box between minus and plus buttons, holding a decimal from 0 up to
 * orgQty. Every text change, whether typed, stepped by a button or written by the OrgQty or Value
 * setters, goes through textBox1_TextChanged. That handler clamps the text and then passes the
 * resulting number to Changed. The buttons and the Value getter all parse the text the same way,
 * and text that ToStringEx(true) reduces to empty is parsed as 0.
 */
using System;
using System.Windows.Forms;
using MILELOR.Utility;

namespace MILELOR.Cloud.POS.ControlEx
{
    public partial class UCNumber : UserControl
    {
        /// <summary>
        /// Single callback slot, invoked after each text change with the clamped quantity; it is a
        /// public field, so assigning it with = replaces any earlier handler.
        /// </summary>
        public Action<decimal> Changed;
        /// <summary>
        /// Upper bound for the text box; it is 0 by default, so until OrgQty is set the
        /// text-changed handler clamps any positive entry down to 0.
        /// </summary>
        decimal orgQty = 0M;

        public UCNumber()
        {
            InitializeComponent();
        }

        [System.ComponentModel.Category("数量")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Description("原数量")]
        public decimal OrgQty
        {
            get { return orgQty; }
            // Writing the text here fires the text-changed handler, so the new bound and the
            // display take effect together and Changed receives the full quantity.
            set
            {
                orgQty = value;
                textBox1.Text = value.ToStringEx();
            }
        }

        [System.ComponentModel.Category("数量")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Description("现数量")]
        public decimal Value
        {
            get
            {
                decimal _qty = 0;
                string s =  textBox1.Text.ToStringEx(true) == "" ? "0" :  textBox1.Text;
                // If parsing fails, TryParse leaves _qty at 0, so unparsable text reads as 0.
                decimal.TryParse(s, out _qty);
                return _qty;
            }
            set
            {
                this.textBox1.Text = value.ToStringEx();
            }
        }

        private void butSub_Click(object sender, EventArgs e)
        {
            decimal _qty = 0;
            string s = textBox1.Text.ToStringEx(true) == "" ? "0" : textBox1.Text;
            if(decimal.TryParse(s, out _qty))
            {
                // Stepping down from 0.5 would give -0.5, so the text is floored at 0 instead.
                if (_qty - 1 >= 0)
                {
                    textBox1.Text = (_qty - 1).ToStringEx();
                }
                else
                {
                    textBox1.Text = "0";
                }
            }
            else
            {
                textBox1.Text = "0";
            }
        }

        private void butAdd_Click(object sender, EventArgs e)
        {
            decimal _qty = 0M;
            string s = textBox1.Text.ToStringEx(true) == "" ? "0" : textBox1.Text;
            if(decimal.TryParse(s,out _qty))
            {
                decimal cap = OrgQty == 0 ? decimal.MaxValue : OrgQty;//原数量为0时不限制上限
                // For example, with OrgQty 5 and text 5, the step to 6 exceeds the cap and the
                // text is reset to 5.
                if (_qty + 1 <= cap)
                {
                    textBox1.Text = (_qty + 1).ToStringEx();
                }
                else
                {
                    textBox1.Text = this.orgQty.ToStringEx();
                }
            }
            else
            {
                // Unparsable text jumps to orgQty here, while the minus button sends it to 0.
                textBox1.Text = this.orgQty.ToStringEx();
            }
        }

        private void textBox1_TextChanged(object sender, EventArgs e)
        {
            decimal _qty = 0;
            decimal qty = 0;
            string s =  textBox1.Text.ToStringEx(true) == "" ? "0" :  textBox1.Text;
            if(decimal.TryParse(s,out _qty))
            {
                // Both bounds are inclusive, so 0 and orgQty itself are kept as typed.
                if(_qty >= 0 && _qty <= this.orgQty)
                {
                    qty = _qty;
                }
                else if(_qty < 0)
                {
                    // Assigning the text re-enters this handler with the corrected value, which
                    // raises Changed itself before this outer call reaches the Changed call below.
                    textBox1.Text = "0";
                    qty = 0;
                }
                else if(_qty > this.orgQty)
                {
                    // For example, typing 8 with orgQty 3 rewrites the text to 3 and reports 3.
                    textBox1.Text = orgQty.ToStringEx();
                    qty = this.orgQty;
                }
            }
            else
            {
                // qty stays 0 here, so Changed reports 0 for unparsable text.
                textBox1.Text = "0";
            }
            if(Changed != null)
            {
                Changed(qty);
            }
        }
    }
}
