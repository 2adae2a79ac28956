/*
 * Collects an opening shift cash amount from an on-screen keypad and opens the shift through
 * BizDeal. On load, every ButtonEx directly on the form is wired to NumKey_Click, which acts on
 * the button's Tag string. Digit, "." and "00" tags are typed as keystrokes into the focused
 * control. A one-second timer keeps pulling focus back to txtMoney. On a successful open, the
 * returned deal number goes into SysParam.DealNo and the dialog ends with OK.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using MILELOR.Food.POS.BLL;
using MILELOR.Food.Model;
using MILELOR.Food.ControlEx;
using MILELOR.Utility;
using MILELOR.Food.POS.Base;

namespace MILELOR.Food.POS
{
    /// <summary>
    /// 当班编辑界面
    /// </summary>
    public partial class FrmDealNow : FormBase
    {

        public Decimal dtmpQty = 0;
        public FrmDealNow()
        {
            InitializeComponent();
        }

        private void FrmDealNow_Load(object sender, EventArgs e)
        {
            // Handlers are attached here rather than in the designer, so calling RegNumKey again
            // would attach NumKey_Click twice and each press would act twice.
            RegNumKey();
            txtMoney.SelectAll();
            txtMoney.Focus();
        }

        /// <summary>
        /// 绑定事件
        /// </summary>
        private void RegNumKey()
        {
            // Only direct children are scanned. That covers the keypad because the designer adds
            // every keypad button straight to this.Controls.
            foreach (Control c in this.Controls)
            {
                if (c is ButtonEx)
                {
                    c.Click += new EventHandler(NumKey_Click);
                }
            }
        }


        private void NumKey_Click(object sender, EventArgs e)
        {
            ButtonEx btnTmp = (ButtonEx)sender;
            // The designer gives each button a Tag: digits, ".", "00", "del", "clear", "cancel" or
            // "enter". Any Tag not matched below falls through to default.
            string strTag = Utils.ToStringEx(btnTmp.Tag);
            switch (strTag)
            {
                case "cancel":
                    this.Close();
                    // Hands Cancel back to a ShowDialog caller without opening a shift.
                    this.DialogResult = DialogResult.Cancel;
                    break;
                case "del":
                    // SendKeys goes to whatever control has focus. This edits txtMoney only while
                    // trmFocus_Tick keeps focus there.
                    System.Windows.Forms.SendKeys.Send("{BACKSPACE}");
                    break;
                case "clear":
                    txtMoney.Text = "";
                    break;
                case "enter":
                    // Checks run in order: negative, then above 100000000, then blank. For
                    // example, 100000000 passes the upper check because it uses strict
                    // greater-than, while 100000000.01 is rejected.
                    if (Utils.ToDecimal(txtMoney.Text) < 0)
                    {
                        MessageBoxEx.Show("当班金额不能小于0");
                        break;
                    }
                    if (Utils.ToDecimal(txtMoney.Text) > 100000000)
                    {
                        MessageBoxEx.Show("当班金额过大，请重新输入");
                        break;
                    }
                    if (string.IsNullOrWhiteSpace(txtMoney.Text))
                    {
                        MessageBoxEx.Show("请输入当班金额");
                        break;
                    }
                    else
                    {
                        BizDeal th = new BizDeal();
                        string strDealNo = string.Empty;
                        BizResult brTmp = th.GetNewDeal_No();
                        if (!brTmp.bResult)
                        {
                            // The local number joins the branch number, SysParam.Jh, the short
                            // date and the current time as one string.
                            strDealNo = SysParam.BranchNo + SysParam.Jh + DateTimeEx.GetShortDate + DateTimeEx.GetNowTime;
                        }
                        else
                        {
                            strDealNo = Convert.ToString(brTmp.oResult);
                        }

                        // The amount is parsed again from the text box, so it reflects the text at
                        // the moment Enter was pressed.
                        BizResult br = th.DealOn(Utils.ToDecimal(txtMoney.Text), strDealNo);
                        // If DealOn fails, the dialog stays open with a message, and each further
                        // Enter fetches a new number.
                        if (br.bResult)
                        {
                            // The deal number kept for later use is the one DealOn returns, not
                            // necessarily strDealNo.
                            SysParam.DealNo = Utils.ToStringEx(br.oResult);
                            MessageBoxEx.Show("当班成功");
                            this.DialogResult = DialogResult.OK;
                            this.Close();
                        }
                        else
                        {
                            MessageBoxEx.Show("当班失败");
                        }
                    }
                    break;
                default:
                    // The Tag text is sent as literal keystrokes, so "00" types two zeros and "."
                    // types a point. txtMoney's MaxLength of 16 caps the total length.
                    System.Windows.Forms.SendKeys.Send(strTag);
                    break;
            }
        }

        private void txtMoney_KeyPress(object sender, KeyPressEventArgs e)
        {
            if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != '\b' && e.KeyChar != '.')//仅允许输入数字、小数点和Backspace键
            {
                e.Handled = true;
            }
        }

        private void btnex0_Click(object sender, EventArgs e)
        {
            ButtonEx btnTmp = (ButtonEx)sender;
            string strTag = Utils.ToStringEx(btnTmp.Tag);

            if (strTag == "." && string.IsNullOrWhiteSpace(txtMoney.Text)) //如果第一个键态是[小数点], 则直接返回
                return;

            //输入
            if (strTag == "del")
            {
                //退格
                if (!string.IsNullOrWhiteSpace(txtMoney.Text))
                    txtMoney.Text = txtMoney.Text.Remove(txtMoney.TextLength - 1);
            }
            else if (strTag == "clear")
            {
                //清空
                txtMoney.Text = "";
            }
            else if (strTag == "cancel")
            {
                trmFocus.Enabled = false;
                this.Close();
            }
            else if (strTag == "enter")
            {
                if (Utils.ToDecimal(txtMoney.Text) < 0) 
                {
                    MessageBoxEx.Show("交班借零金额不能小于0");
                    return;
                }
                if (Utils.ToDecimal(txtMoney.Text) > 100000000)
                {
                    MessageBoxEx.Show("当班金额过大，请重新输入");
                    return;
                }
                if (string.IsNullOrWhiteSpace(txtMoney.Text))
                {
                    MessageBoxEx.Show("请输入交班借零金额");
                    return;
                }
                else
                {
                    BizDeal th = new BizDeal();
                    string strDealNo = string.Empty;
                    BizResult brTmp = th.GetNewDeal_No();
                    if (!brTmp.bResult)
                    {
                        strDealNo = SysParam.BranchNo + SysParam.Jh + DateTimeEx.GetShortDate + DateTimeEx.GetNowTime;
                    }
                    else
                        strDealNo = Convert.ToString(brTmp.oResult);

                    BizResult br = th.DealOn(Utils.ToDecimal(txtMoney.Text), strDealNo);
                    if (br.bResult)
                    {
                        this.DialogResult = DialogResult.OK;
                        SysParam.DealNo = Utils.ToStringEx(br.oResult);
                        MessageBoxEx.Show("当班成功");
                        trmFocus.Enabled = false;
                        this.Close();
                    }
                }
            }
            else
            {
                txtMoney.Text += strTag;
            }
        }

        /// <summary>
        /// Fires every 1000 ms from the designer's settings and refocuses txtMoney, so keypad input
        /// lands there even after a button click moves focus.
        /// </summary>
        private void trmFocus_Tick(object sender, EventArgs e)
        {
            //借零框无绝对焦点
            txtMoney.Focus();
        }
    }

}
