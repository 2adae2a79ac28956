/*
 * Runs a calculator-style checkout screen. The keypad and keyboard feed amounts into txtNumValue,
 * plus and minus build a running total in Amt and a formula in txtOperation, and each step pushes
 * the total to the customer display. The settle and pay controls finish Amt through GetAmt and
 * then hand a numeric code to the shared StaticDelegate._VariedPay callback. After each payment,
 * and when the form loads, the grid is reloaded on a background thread with today's most recent
 * qualifying sales. The owner must assign _GetSheet_no and StaticDelegate._VariedPay before these
 * paths run, because only FormClosing checks _VariedPay for null.
 */
using MILELOR.Food.Model;
using MILELOR.Food.Model.Static;
using MILELOR.Food.POS.BLL;
using MILELOR.Food.POS.Device;
using MILELOR.Utility;
using MILELOR.Food.ControlEx;
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Threading;
using System.Collections.Generic;

namespace MILELOR.Food.POS
{
    public partial class FrmOptionalMode : MILELOR.Food.POS.Base.FormBase
    {
        public event Action ResetSale;

        public delegate string GetSheet_no();
        /// <summary>
        /// Supplies the sheet number passed to the refresh-display callback in Calculator. It is
        /// called without a null check whenever StaticDelegate._StaRefreshDisplay is set.
        /// </summary>
        public GetSheet_no _GetSheet_no;

        /// <summary>
        /// Holds the last operator chosen, "+" or "-". Calculator uses it both to update Amt and to
        /// build the formula text.
        /// </summary>
        string Operation = string.Empty;
        BizSale bizsale = new BizSale();

        /// <summary>
        /// Holds the running total in two-decimal form. Calculator and GetAmt change it, and
        /// AllClear resets it to 0.
        /// </summary>
        public decimal Amt = 0;

        /// <summary>
        /// 构造
        /// </summary>
        public FrmOptionalMode()
        {
            InitializeComponent();

            txtNumValue.Focus();

            //是否默认打印
            if (PosConfig.PosInstance.PrintSetup.IsNormalPrint)
            {
                // Starts the print toggle from the saved default. btnPrint_Click later flips and
                // saves this setting.
                btnPrint.Checked = true;
            }
            else
            {
                btnPrint.Checked = false;
            }

            //不显示腾讯云支付
            if (Utils.ToStringEx(BizSystem.GetValue("tx_pay", false)) != "1")
            {
                // Unless the "tx_pay" system value is "1", lblWxPay is hidden and lblVPay moves
                // into its slot so that no gap is left.
                lblWxPay.Visible = false;
                lblVPay.Location = lblWxPay.Location;
            }
        }

        /// <summary>
        /// 关闭事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// 退格键往光标输入框发送退格
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonEx13_Click(object sender, EventArgs e)
        {
            // Shared by the digit, decimal point and backspace keys. The button text is sent as
            // keystrokes to the focused control, which txtNumValue_Leave keeps as txtNumValue, so
            // the text still passes the KeyPress filter.
            string str = Utils.ToStringEx(((ButtonEx)sender).ButtonText);
            switch (str)
            {
                case "退格":
                    // The backspace key is sent as a key code, because sending the button caption
                    // would type the caption text itself.
                    SendKeys.Send("{BACKSPACE}");
                    break;
                default:
                    SendKeys.Send(str);// 当点击的是数字、小数点或者符号时将当前按键的内容发送到光标所在的输入框   
                    break;
            }
        }

        /// <summary>
        /// 清除按钮（清空所有的操作，直接回到初始状态）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void butClear_Click(object sender, EventArgs e)
        {
            AllClear();
        }

        /// <summary>
        /// 清空
        /// </summary>
        public void AllClear()
        {
            // Clears the formula, the entry box, the total and the label together, so that none of
            // them outlives the others.
            txtOperation.Text = string.Empty;
            txtNumValue.Text = string.Empty;
            Amt = 0;
            lblPayAmt.Text = "0.00";
        }

        /// <summary>
        /// 加法
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void butAddition_Click(object sender, EventArgs e)
        {
            try
            {
                // Only checks that the entry parses. A blank or invalid entry shows a message and
                // stops before Operation or Amt change.
                Convert.ToDecimal(txtNumValue.Text.Trim());
            }
            catch (Exception)
            {
                MessageBoxEx.Show("请输入正确的金额！");
                return;
            }

            // Operation must be set before Calculator runs, because Calculator reads it to choose
            // between adding and subtracting.
            Operation = "+";
            Calculator();
        }

        /// <summary>
        /// 减法
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void butSubtraction_Click(object sender, EventArgs e)
        {
            try
            {
                Convert.ToDecimal(txtNumValue.Text.Trim());
            }
            catch (Exception)
            {
                MessageBoxEx.Show("请输入正确的金额！");
                return;
            }

            Operation = "-";
            Calculator();
        }

        /// <summary>
        /// 加减
        /// </summary>
        private void Calculator()
        {
            // Any other Operation value leaves Amt unchanged, but the entry is still appended to
            // the formula and cleared.
            switch (Operation)
            {
                case "+":
                    Amt += Utils.ToDecimal(txtNumValue.Text.Trim());
                    break;
                case "-":
                    Amt -= Utils.ToDecimal(txtNumValue.Text.Trim());
                    break;
            }

            // The first entry goes in without an operator, or with "-" when subtracted; later ones
            // append operator and value, e.g. "12", then "12+3.5", then "12+3.5-2".
            if (string.IsNullOrEmpty(txtOperation.Text))
            {
                txtOperation.Text = (Operation == "-" ? "-" : "") + txtNumValue.Text.Trim();
            }
            else
            {
                txtOperation.Text = txtOperation.Text + Operation + txtNumValue.Text.Trim();
            }

            // Clearing the entry makes each press of plus or minus take exactly one operand.
            txtNumValue.Text = string.Empty;

            // Rounds the total to two decimals by formatting and parsing it again. For example, 12
            // + 3.456 gives 15.456, which becomes 15.46.
            Amt = Utils.ToDecimal(Amt.ToString("0.00"));
            lblPayAmt.Text = Utils.ToStringEx(Amt);

            // The customer display is updated only when a display device is configured and it is
            // neither blank nor "none".
            string strDisDevice = string.IsNullOrEmpty(PosConfig.PosInstance.MoneyBox.SeledShowDevice) ? "" : PosConfig.PosInstance.MoneyBox.SeledShowDevice;
            if (strDisDevice.Trim() != "" && strDisDevice.ToLower().Trim() != "none")
            {
                display_info di = new display_info() { disCmd = DisCmd.GATHERING };
                di.disText = new string[] { lblPayAmt.Text };
                Display.SendDis(di);
            }
            if (StaticDelegate._StaRefreshDisplay != null)
            {
                PosSaleParam m = new PosSaleParam();
                m.master = new pos_master();
                // _GetSheet_no must be assigned here, because it is invoked without a null check.
                m.master.sheet_no = _GetSheet_no();
                m.master.dr_name = "快餐";
                StaticDelegate._StaRefreshDisplay(m, lblPayAmt.Text);
            }
        }

        /// <summary>
        /// 0.5按钮（默认为0.5，在输入金额大于0时，该按钮的功能为金额加0.5）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonEx12_Click(object sender, EventArgs e)
        {
            // An empty entry becomes 0.5. Otherwise 0.5 is added to the parsed entry, so 3 becomes
            // 3.5.
            if (string.IsNullOrEmpty(txtNumValue.Text.Trim()))
            {
                txtNumValue.Text = "0.5";
            }
            else
            {
                try
                {
                    Convert.ToDecimal(txtNumValue.Text.Trim());
                }
                catch (Exception)
                {
                    MessageBoxEx.Show("请输入正确的金额！");
                    return;
                }

                txtNumValue.Text = Utils.ToStringEx(Utils.ToDecimal(txtNumValue.Text.Trim()) + 0.5m);
            }

            // Moves the caret to the end so that later keypad input is appended rather than
            // inserted.
            this.txtNumValue.SelectionStart = this.txtNumValue.Text.Length;
            this.txtNumValue.SelectionLength = 0;
            this.txtNumValue.ScrollToCaret();
        }

        private void txtNumValue_Leave(object sender, EventArgs e)
        {
            // Pulls focus back to the entry box whenever it leaves, because the keypad sends
            // keystrokes to whatever control has focus.
            this.txtNumValue.Focus();
            this.txtNumValue.SelectionStart = this.txtNumValue.Text.Length;
            this.txtNumValue.SelectionLength = 0;
            this.txtNumValue.ScrollToCaret();
        }

        /// <summary>
        /// 结算按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void butAccount_Click(object sender, EventArgs e)
        {
            // The same sequence serves every payment control: fix the amount, invoke _VariedPay
            // with that control's code, then reload the grid.
            GetAmt();
            StaticDelegate._VariedPay(4, true);
            BanddataGridViewEx();
        }

        /// <summary>
        /// 微信支付
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lblWxPay_Click(object sender, EventArgs e)
        {
            GetAmt();
            StaticDelegate._VariedPay(1, true);
            BanddataGridViewEx();
        }

        /// <summary>
        /// 威支付
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lblVPay_Click(object sender, EventArgs e)
        {
            GetAmt();
            StaticDelegate._VariedPay(2, true);
            BanddataGridViewEx();
        }

        /// <summary>
        /// 会员卡支付
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lblVipPay_Click(object sender, EventArgs e)
        {
            GetAmt();
            StaticDelegate._VariedPay(3, true);
            BanddataGridViewEx();
        }

        /// <summary>
        /// 获取输入框里的值
        /// </summary>
        private void GetAmt()
        {
            // If no plus or minus has been pressed, so Amt is still 0, the typed entry becomes the
            // amount directly. For example, typing 25 and settling charges 25. Once Amt is
            // nonzero, any text left in the entry box is not included.
            if (Amt == 0 && !string.IsNullOrEmpty(txtNumValue.Text.Trim()))
            {
                try
                {
                    Amt = Convert.ToDecimal(txtNumValue.Text.Trim());
                }
                catch (Exception)
                {
                    MessageBoxEx.Show("请输入正确的金额！");
                    return;
                }
            }

            // Shown without the two-decimal formatting that Calculator applies.
            lblPayAmt.Text = Amt.ToString();
        }

        /// <summary>
        /// 打印切换
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            PosConfig posconfig = PosConfig.PosInstance;

            // The new value is the opposite of IsNormalPrint, and IsPrint is set to match it.
            bool bprint = !posconfig.PrintSetup.IsNormalPrint;

            posconfig.PrintSetup.IsNormalPrint = posconfig.PrintSetup.IsPrint = bprint;

            // The toggle and message change only after the config file is saved.
            if (Xml.SaveConfig<PosConfig>(posconfig, "", "Config.xml"))
            {
                if (bprint)
                {
                    btnPrint.Checked = true;
                    MessageBoxEx.Show("开启打印！");
                }
                else
                {
                    btnPrint.Checked = false;
                    MessageBoxEx.Show("关闭打印！");
                }
            }
            else
            {
                // A failed save puts both flags back, so the in-memory config stays equal to the
                // file.
                posconfig.PrintSetup.IsNormalPrint = posconfig.PrintSetup.IsPrint = !bprint;
            }
        }

        private void txtNumValue_KeyPress(object sender, KeyPressEventArgs e)
        {
            // The key is compared as an ASCII code: 43 is '+', 45 is '-', 13 is Enter, 46 is '.',
            // 48 to 57 are digits and 8 is backspace.
            int keyValue = (int)e.KeyChar;

            switch (keyValue)
            {
                case 43: //(+)
                    butAddition_Click(null, null);
                    e.Handled = true;
                    break;
                case 45: //(-)
                    butSubtraction_Click(null, null);
                    e.Handled = true;
                    break;
                case 13: //(回车)
                    // Enter settles but is not marked handled, so the key still passes on to the
                    // text box.
                    butAccount_Click(null, null);
                    break;
                default:
                    // Blocks every character other than digits, '.' and backspace.
                    if ((keyValue != 46 && (keyValue < 48 || keyValue > 57)) && keyValue != 8)
                    {
                        e.Handled = true;
                    }
                    // Allows only one decimal point; a second '.' is swallowed.
                    if (keyValue == 46 && txtNumValue.Text.IndexOf(".") > -1)
                        e.Handled = true;
                    break;
            }

            base.OnKeyPress(e);
        }

        private void BanddataGridViewEx()
        {
            // Empties the grid at once, before the background load finishes.
            dataGridViewEx.Rows.Clear();

            // The sales query runs off the UI thread, so the form is not blocked while it waits.
            Thread thread = new Thread(new ThreadStart(RefreshData));
            thread.IsBackground = true;
            thread.Start();
        }

        private void RefreshData()
        {
            try
            {
                // The query date is today at midnight, made by formatting the current time to a
                // date and parsing it back.
                var postable = bizsale.GetSale(Convert.ToDateTime(DateTime.Now.ToString("yyyy-MM-dd")));
                if (postable.bResult && postable.Result != null)
                {
                    // Grid rows can only be changed on the UI thread, so the update is marshalled
                    // back with Invoke.
                    this.Invoke(new ThreadStart(() =>
                    {
                        if (postable.Result.Listmaster != null && postable.Result.Listmaster.Count > 0)
                        {
                            var listpos_master = new List<pos_master>();

                            // Rows are chosen only for the fast-food trade. For any other trade
                            // the list stays empty and the grid ends up cleared.
                            if (MILELOR.Food.Model.SysParam.Trade == PosTrade.FASTFOOD)
                            {
                                listpos_master = postable.Result.Listmaster.FindAll(x => x.settle_date != null && !x.sheet_no.Contains("T") && x.sheet_type == "11" && x.order_type == "1" && Convert.ToDateTime(x.settle_date).ToString("yyyyMMdd") == DateTime.Now.ToString("yyyyMMdd"));
                            }
                            // Keeps the 13 most recently settled sheets, newest first.
                            listpos_master = listpos_master.OrderByDescending(x => x.settle_date).Skip(0).Take(13).ToList();

                            this.dataGridViewEx.Rows.Clear();

                            foreach (var item in listpos_master)
                            {
                                dataGridViewEx.Rows.Add(new object[] { item.sheet_no, item.pay_amt, Convert.ToDateTime(item.settle_date).ToString(" HH:mm:ss") });
                            }
                        }
                    }));
                }
                else
                {
                    MessageBoxEx.Show("数据查询失败! 错误原因：" + postable.errMsg);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
                MessageBoxEx.Show("数据查询失败,错误原因：" + ex.Message);
            }
        }

        private void FrmOptionalMode_Load(object sender, EventArgs e)
        {
            // Fills the grid with today's sales as soon as the form loads.
            BanddataGridViewEx();
        }

        private void FrmOptionalMode_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Notifies the payment callback with code 99 and false. This is the only place that
            // checks the callback for null first.
            if (StaticDelegate._VariedPay != null) StaticDelegate._VariedPay(99, false);
        }
    }
}
