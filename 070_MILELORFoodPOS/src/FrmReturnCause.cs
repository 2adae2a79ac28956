/*
 * Collects a quantity and a reason chosen from a grid of system codes, then reports them to the
 * caller through an event. The code type passed to the constructor picks the mode: "7" is a return
 * checked against qty, and "6" is a gift checked against qty, or against giveQty while the cancel
 * box is ticked. The on-screen keypad types into txtNum by sending keystrokes, and a timer keeps
 * focus on txtNum so those keystrokes land there. OK runs validate first, raises saleRetEvent or
 * saleGiveEvent, then closes the form.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using MILELOR.Food.ControlEx;
using MILELOR.Food.Model;
using MILELOR.Food.ControlEx;
using MILELOR.Food.POS.BLL;
using MILELOR.Food.POS.Base;
using MILELOR.Utility;

namespace MILELOR.Food.POS
{
    public partial class FrmReturnCause : FormBase
    {
        /// <summary>
        /// 退品事件
        /// </summary>
        public event Action<string, decimal, string> saleRetEvent;
        /// <summary>
        /// Raised on OK in code type "6" with the selected reason, the quantity and AuthUserId; the
        /// quantity is negated while chkCancle is checked.
        /// </summary>
        public event Action<string, decimal, string> saleGiveEvent;
        /// <summary>
        /// Upper limit for return and gift quantities, and the value txtNum starts with when the
        /// cancel box is not checked.
        /// </summary>
        private decimal qty =1;
        /// <summary>
        /// Upper limit while cancelling a gift; only the four-argument constructor sets it, so
        /// otherwise it stays 0.
        /// </summary>
        private decimal giveQty = 0;
        /// <summary>
        /// In gift mode, a value above 0 makes Load show and tick chkCancle.
        /// </summary>
        private int give_flag;
        
        private string codeType = null;
        /// <summary>
        /// Set by the caller before showing the form and passed unchanged as the third argument of
        /// both events.
        /// </summary>
        public string AuthUserId = string.Empty;
        public FrmReturnCause(decimal _qty, string _code_type)
        {
            qty = _qty;
            codeType = _code_type;
            InitializeComponent();
            this.txtNum.TextType = 9;
        }

        public FrmReturnCause(decimal _qty,decimal _giveQty, int _give_flag, string _code_type)
        {
            qty = _qty;
            give_flag = _give_flag;
            giveQty = _giveQty;
            codeType = _code_type;
            InitializeComponent();
            this.txtNum.TextType = 9;
        }

        private void btnexOk_Click(object sender, EventArgs e)
        {
            string strTipInfo = string.Empty;
            strTipInfo = validate();
          


            if(!string.IsNullOrWhiteSpace(strTipInfo))
            {
                MessageBoxEx.Show(strTipInfo);
            }
            else
            {
                lblMsg.Visible = false;
                // With no selected row the reason is an empty string, and the event is still
                // raised.
                string code_value = dgvReturnCause.SelectedRows.Count > 0 ? Utils.ToStringEx(dgvReturnCause.SelectedRows[0].Cells["col_code_value"].Value) : string.Empty;
                decimal num = Utils.ToDecimal(this.txtNum.Text);
                if (codeType == "7")
                {
                    if (saleRetEvent != null)
                    {
                        saleRetEvent(code_value, num,AuthUserId);
                    }
                }
                else if (codeType == "6")
                {
                    if (saleGiveEvent != null)
                    {
                        // A checked cancel box sends a negative quantity, e.g. 2 becomes -2, so
                        // one event serves both giving and cancelling.
                        if (this.chkCancle.Checked)
                            saleGiveEvent(code_value, -num, AuthUserId);
                        else
                            saleGiveEvent(code_value, num, AuthUserId);
                    }
                }
            
                // A code type other than "6" or "7" passes validation and closes without raising
                // any event.
                this.Close();
            }
        }

        /// <summary>
        /// 校验
        /// </summary>
        /// <returns></returns>
        private string validate()
        {
            // The checks run in sequence without returning early, so a later failing check
            // overwrites an earlier message and the last failure is the one shown.
            string strTipInfo = string.Empty;
            if(string.IsNullOrWhiteSpace(this.txtNum.Text))
            {
                strTipInfo = "请输入数量";
                this.txtNum.Focus();
                this.txtNum.SelectAll();
            }

            if (Utils.ToDecimal(this.txtNum.Text) <= 0)
            {
                strTipInfo = "数量必须大于0";
                this.txtNum.Focus();
                this.txtNum.SelectAll();
            }
            if (codeType == "6")
            {
                if (this.chkCancle.Checked)
                {
                    // Example: giveQty 2 with the box checked and txtNum "3" gives the message
                    // with limit 2.
                    if (Utils.ToDecimal(this.txtNum.Text) > giveQty)
                    {
                        strTipInfo = "取消赠送数量不能大于" + giveQty.ToString();
                        this.txtNum.SelectAll();
                        this.txtNum.Focus();
                    }
                }
                else
                {
                    if (Utils.ToDecimal(this.txtNum.Text) > qty)
                    {
                        strTipInfo = "赠送数量不能大于" + qty.ToString();
                        this.txtNum.SelectAll();
                        this.txtNum.Focus();
                    }
                }
            }
            else if (codeType == "7")
            {
                if (Utils.ToDecimal(this.txtNum.Text) > qty)
                {
                    strTipInfo = "退品数量不能大于" + qty.ToString();
                    this.txtNum.SelectAll();
                    this.txtNum.Focus();
                } 
            }
            return strTipInfo;
        }

        private void FrmReturnCause_Load(object sender, EventArgs e)
        {
            if (codeType == "7")
            {
                this.Text = this.lblTitle.Text = "退品原因";
                this.chkCancle.Visible = false;
            }
            else
            {
                lblZS.Visible = true;
                this.Text = this.lblTitle.Text = "赠送原因";
                // Setting Checked to true here raises chkCancle_CheckedChanged, which fills txtNum
                // with giveQty before the final step below runs.
                if (give_flag > 0)
                {
                    this.chkCancle.Visible = true;
                    this.chkCancle.Checked = true;
                }
                else
                {
                    this.chkCancle.Visible = false;
                }
            }


            //退菜/赠送
            PageQueryResult<MILELOR.Food.Model.sys_codeParam> pageResult
                     = BizSysCode.GetSysCodeValue(SysParam.softId, codeType, 1);
            // The grid is bound only when the result reports a page size above 0 and carries a
            // non-null list; otherwise it stays empty.
            if (pageResult.iPageSize > 0)
            {
                List<MILELOR.Food.Model.sys_codeParam> lstRetCode = pageResult.LstResult;
                if (lstRetCode != null)
                {
                    dgvReturnCause.DataSource = lstRetCode;
                }
            }
            // Called once here; each call adds another Click handler to every keypad button.
            RegNumKey();
            // When cancelling, txtNum already holds giveQty from the checkbox handler, so it is
            // not overwritten with qty.
            if (!this.chkCancle.Checked)
            {
                this.txtNum.Text = Utils.ToStringEx(qty);

                this.txtNum.Focus();
                this.txtNum.SelectAll();
            }
        }

        /// <summary>
        ///   将所有按钮事件注册成一个函数,通过按键tag参数判断是哪个
        /// </summary>
        private void RegNumKey()
        {
            foreach (Control ct in this.pnlNumKey.Controls)
            {
                if (ct is ButtonEx)
                {
                    ct.Click += new EventHandler(NumKey_Click);
                }
            }
        }

        /// <summary>
        /// 数字按键,小数点,删除按键处理函数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void NumKey_Click(object sender, EventArgs e)
        {
            // Each key's Tag carries its action: "del" or the character to type.
            string key = Utils.ToStringEx((sender as ButtonEx).Tag);
            switch (key)
            {
                case "del":
                    // SendKeys delivers keystrokes to whichever control has focus, so this relies
                    // on txtNum being focused.
                    SendKeys.Send("{BACKSPACE}");
                    break;
                default:
                    SendKeys.Send(key);
                    break;
            }
        }

        private void btnexEse_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void trmNum_Tick(object sender, EventArgs e)
        {
            // Runs every 500 ms while the form is open and pulls focus back to txtNum after a
            // keypad button takes it.
            if (!this.txtNum.Focused)
                this.txtNum.Focus();
        }

        private void chkCancle_CheckedChanged(object sender, EventArgs e)
        {
            // Switching modes reloads the matching limit into txtNum; in gift mode
            // txtNum_TextChanged then keeps it at that value.
            if (this.chkCancle.Checked)
            {
                this.txtNum.Text = Utils.ToStringEx(giveQty);                
            }
            else
            {
                this.txtNum.Text = Utils.ToStringEx(qty);
            }
        }

        /// <summary>
        /// For code type "6" any edit is put back to qty, or to giveQty while the cancel box is
        /// checked, so the gift quantity cannot be changed from the keypad. Resetting Text raises
        /// this handler again, but the second pass matches and stops.
        /// </summary>
        private void txtNum_TextChanged(object sender, EventArgs e)
        {
            if (codeType == "6" && this.txtNum.Text != Utils.ToStringEx(qty) && !this.chkCancle.Checked)
            {
                this.txtNum.Text = Utils.ToStringEx(qty);
            }
            else if (codeType == "6" && this.txtNum.Text != Utils.ToStringEx(giveQty) && this.chkCancle.Checked)
            {
                this.txtNum.Text = Utils.ToStringEx(giveQty);
            }
        }

        private void FrmReturnCause_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // The handlers ignore their EventArgs, so passing null is harmless.
                btnexOk_Click(sender, null);
            }

            if (e.KeyCode == Keys.Escape)
            {
                btnexEse_Click(sender, null);
            }


        }
    }
}
