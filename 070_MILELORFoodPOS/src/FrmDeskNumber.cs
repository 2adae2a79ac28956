/*
 * Edits a desk's people count through an on-screen keypad. The constructor fills the text box from
 * the desk record passed in, and Load attaches NumKey_Click to every keypad button, which acts on
 * the button's Tag. Digit keys are typed into the text box with SendKeys, so they land only while
 * it has focus; the load-time Focus call and the one-second timer pull focus back to it. On
 * confirm, the count is checked, sent to BizDesk.UpdateDeskNum, and copied into the caller's
 * record only if the update succeeds.
 */
using System;
using System.Windows.Forms;
using MILELOR.Food.ControlEx;
using MILELOR.Food.Model;
using MILELOR.Utility;

namespace MILELOR.Food.POS
{
    public partial class FrmDeskNumber : MILELOR.Food.POS.Base.FormBase
    {
        public decimal dtmpQty = 0m;
        private bi_deskroom_statusParam deskInfo = null;
        public FrmDeskNumber(bi_deskroom_statusParam deskinfo)
        {
            InitializeComponent();
            deskInfo = deskinfo;
            this.txtNumber.Text = deskinfo.people_nums.ToStringEx();
        }

        private void FrmDealNow_Load(object sender, EventArgs e)
        {
            RegNumKey();
            txtNumber.SelectAll();
            txtNumber.Focus();
        }

        /// <summary>
        /// Walks only the form's direct children, so buttons nested in other containers are not
        /// wired. Load calls it once; a second call would attach the handler again and each press
        /// would act twice.
        /// </summary>
        private void RegNumKey()
        {
            foreach (Control cl in this.Controls)
            {
                if (cl is ButtonEx)
                {
                    cl.Click += new EventHandler(NumKey_Click);
                }
            }
        }

        private void NumKey_Click(object sender, EventArgs e)
        {
            string strBtnValue = ((ButtonEx)sender).Tag.ToStringEx();

            switch (strBtnValue)
            {
                case "cancel":
                    this.Close();
                    this.DialogResult = DialogResult.Cancel;
                    break;

                // Backspace goes to whichever control has focus, like the digit keys below.
                case "del":
                    SendKeys.Send("{BACKSPACE}");
                    break;

                case "clear":
                    txtNumber.Text = "";
                    break;

                case "enter":
                    // The count must be positive and its integer conversion must equal its decimal
                    // value: "3" passes, while "0" is rejected here.
                    if (txtNumber.Text.ToDecimal() <= 0)
                    {
                        MessageBoxEx.Show("人数不能小于或等于0");
                        return;
                    }
                    else if (Utils.ToIntEx(this.txtNumber.Text.Trim()) != txtNumber.Text.ToDecimal())
                    {
                        MessageBoxEx.Show("人数必须为整数");
                        return;
                    }
                    else if (string.IsNullOrWhiteSpace(txtNumber.Text))
                    {
                        MessageBoxEx.Show("请输入人数");
                        return;
                    }
                    else
                    {
                        MILELOR.Food.POS.BLL.BizDesk bzDesk = new MILELOR.Food.POS.BLL.BizDesk();
                        // Builds a fresh parameter object so deskInfo stays unchanged when the
                        // update fails.
                        bi_deskroom_statusParam bParam = new bi_deskroom_statusParam();
                        bParam.softid = SysParam.softId;
                        bParam.dr_no = this.deskInfo.dr_no;
                        bParam.people_nums = Utils.ToIntEx(this.txtNumber.Text.Trim());
                        bParam.man_nums = Utils.ToIntEx(this.txtNumber.Text.Trim());
                        bParam.branch_jg = SysParam.BranchNo;
                        bParam.bizType = BizType.BZT_EDITDESKNUM;
                        bParam.sheet_no = this.deskInfo.sheet_no;
                        bParam.sign_time = this.deskInfo.sign_time;
                        BizResult br = bzDesk.UpdateDeskNum(bParam);
                        if (br.bResult)
                        {
                            // Both counts get the same value, mirroring what was sent.
                            this.deskInfo.people_nums = Utils.ToIntEx(this.txtNumber.Text.Trim());
                            this.deskInfo.man_nums = Utils.ToIntEx(this.txtNumber.Text.Trim());
                            MessageBoxEx.Show("修改人数成功");
                            this.DialogResult = DialogResult.OK;
                            this.Close();
                        }
                        else
                        {
                            MessageBoxEx.Show("修改人数失败，失败原因：" + br.errMsg);
                        }
                    }
                    break;

                default:
                    SendKeys.Send(strBtnValue);
                    break;
            }
        }

        private void txtMoney_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Lets through only digits 0–9, backspace (8) and the decimal point (46).
            if ((e.KeyChar < 48 || e.KeyChar > 57) && (e.KeyChar != 8) && (e.KeyChar != 46))
            {
                e.Handled = true;
            }
        }

        private void trmFocus_Tick(object sender, EventArgs e)
        {
            txtNumber.Focus();
        }
    }
}
