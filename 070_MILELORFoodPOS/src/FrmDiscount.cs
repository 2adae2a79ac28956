/*
 * Collects a discount for one item or for the whole order and leaves the outcome in DialogResult
 * and the public fields disType and disValue. On Load the form sets its title and Tag from state,
 * focuses txtDisMoney and switches to rate mode, where BizDiscount fills pnlDisRate with preset
 * rates; pressing one of those closes the form at once with that rate. Otherwise the value is
 * typed into txtDisMoney, either from the keyboard or from the keypad, whose buttons replay their
 * Tag as keystrokes. OK then validates the number before closing. A 500 ms timer keeps pulling
 * focus back to the text box so those keystrokes land there.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using MILELOR.Food.ControlEx;
using MILELOR.Food.Model;
using MILELOR.Food.POS.Base;
using MILELOR.Food.POS.BLL;
using MILELOR.Food.POS.ResourcesEx.Properties;
using MILELOR.Utility;

namespace MILELOR.Food.POS
{
    /// <summary>
    /// 折扣窗口
    /// </summary>
    public partial class FrmDiscount : FormBase
    {
        #region ---构造函数---
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="state">弹出折扣窗口类型 如折扣窗口类型</param>
        public FrmDiscount(ShowWindow state)
        {
            // InitializeComponent must run first so the designer-built controls exist before any
            // field or text is touched.
            InitializeComponent();
            this.state = state;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public FrmDiscount(ShowWindow state, decimal discount)
        {
            InitializeComponent();
            this.state = state;
            // The caller's discount replaces the designer's "0.00" as the starting text.
            txtDisMoney.Text = discount.ToStringEx();
        }
        #endregion
        #region ---变量--
        /// <summary>
        /// 窗口状态
        /// </summary>
        public ShowWindow state = ShowWindow.SingleGoodsDiscount;

        /// <summary>
        /// 折扣业务类层
        /// </summary>
        BizDiscount bizDis = new BizDiscount();

        /// <summary>
        /// 折扣类型
        /// </summary>
        public MILELOR.Food.Model.DisType disType = MILELOR.Food.Model.DisType.DisRate;
        /// <summary>
        /// 折扣数值
        /// </summary>
        public decimal disValue = 0;
        #endregion
        #region --事件--
        /// <summary>
        /// Rate mode, also entered from Load; the preset-rate panel is shown in place of the digit
        /// keypad panel.
        /// </summary>
        private void btnProportion_Click(object sender, EventArgs e)
        {
            disType = MILELOR.Food.Model.DisType.DisRate;
            panelEx1.Visible=true;
            pnlDisRate.Visible = true;
            pnlDisAmt.Visible = false;
            labelEx1.Text = "请输入折扣百分比（%）：";
            BindDisRate();
        }
        /// <summary>
        /// btnMoney starts hidden in the designer, so amount mode is reached only once that button
        /// is made visible.
        /// </summary>
        private void btnMoney_Click(object sender, EventArgs e)
        {
            disType = MILELOR.Food.Model.DisType.DisAmt;
            panelEx1.Visible = true;
            pnlDisRate.Visible = false;
            pnlDisAmt.Visible = true;
            labelEx1.Text = "请输入要折扣到的金额：";
        }

        /// <summary>
        /// 绑定折扣比例集
        /// </summary>
        private void BindDisRate()
        {
            // The handler is removed before it is added, because this method runs on Load and on
            // every press of btnProportion.
            bizDis.MenuMouseDownClick -= new Action<object, MouseEventArgs>(bizMenu_MouseDownClick);
            bizDis.MenuMouseDownClick += new Action<object, MouseEventArgs>(bizMenu_MouseDownClick);
            bizDis.InitDiscount(pnlDisRate);  //初始化菜单面板
            bizDis.BindDisRate(pnlDisRate);   //填充菜单到菜单树面板
        }
        private void bizMenu_MouseDownClick(object sender, MouseEventArgs e)
        { 
            // The clicked entry's menuHotKey becomes disValue, and the form closes with OK without
            // the 1–99 check that btnexOk applies.
            disValue = Utils.ToDecimal(((UserMenu)sender).menuHotKey);
            this.DialogResult=System.Windows.Forms.DialogResult.OK;
            this.Close();
        }

        private void btnexEse_Click(object sender, EventArgs e)
        {
            // Cancel closes with DialogResult.No rather than Cancel.
            this.DialogResult=System.Windows.Forms.DialogResult.No;
            this.Close();
        }

        private void btnPreset_Click(object sender, EventArgs e)
        {
            try
            {
                FrmDiscountSet f = new FrmDiscountSet();
                f.TopMost = true;
                f.ShowDialog();
                // The preset rates are rebound only when the settings dialog returns OK;
                // exceptions are logged, not rethrown.
                if (f.DialogResult == DialogResult.OK)
                    RefreshDiscount();
                f.Dispose();
            }
            catch (Exception er)
            {
                Log.WriteLog(typeof(FrmDiscount), er);
            }

        }

        /// <summary>
        /// 刷新折扣模块
        /// </summary>
        public void RefreshDiscount()
        {
            bizDis.BindDisRate(pnlDisRate);
        }
        private void btnex7_Click(object sender, EventArgs e)
        {
            // Tags are a digit, ".", "00" or "del". SendKeys types into whichever control has
            // focus, so "00" produces two zeros in txtDisMoney.
            String number = ((ButtonEx)sender).Tag.ToString();

            if (number == "del")
            {
                SendKeys.Send("{BACKSPACE}");
            }
            else
            {
                SendKeys.Send(number);
            }
        }

        private void FrmDiscount_Load(object sender, EventArgs e)
        {
            if (state == ShowWindow.SingleGoodsDiscount)
            {
                this.lblTitle.Text = "单品折扣";
                // The form's Tag carries the state as a string.
                this.Tag = ShowWindow.SingleGoodsDiscount.ToStringEx();
            }
            else
            {
                this.lblTitle.Text = "整单折扣";
                this.Tag = ShowWindow.OrderDiscount.ToStringEx();
            }
            txtDisMoney.Focus();
            txtDisMoney.SelectAll();
            // Entering rate mode here binds the preset rates the first time the form is shown.
            btnProportion_Click(sender, e);
           
        }

        private void btnexClear_Click(object sender, EventArgs e)
        {
            txtDisMoney.Text = "";
        }

        private void trmNum_Tick(object sender, EventArgs e)
        {
            // Focus and selection are reset only after focus has been lost, so the next key typed
            // replaces the whole text.
            if (!txtDisMoney.Focused)
            {
                txtDisMoney.Focus();
                txtDisMoney.SelectAll();
            }
        }

        private void btnexOk_Click(object sender, EventArgs e)
        {
            // Amounts need only be above 0, while rates must lie between 1 and 99 inclusive: 0.5
            // fails the "<1" check, 100 fails the ">99" check and 85 closes with OK.
            disValue = Utils.ToDecimal(txtDisMoney.Text);
            if (disValue <= 0)
            {
                MessageBoxEx.Show("输入必须大于0");
            }
            else if (disType == MILELOR.Food.Model.DisType.DisRate && disValue < 1)
            {
                MessageBoxEx.Show("折扣率不能小于1");
                this.txtDisMoney.Select();
            }
            else if (disType == Model.DisType.DisRate && disValue > 99)
            {
                MessageBoxEx.Show("折扣率不能大于99");
                this.txtDisMoney.Select();
            }
            else
            {
                this.DialogResult = DialogResult.OK;
                this.Close();
            }


        }

        private void txtDisMoney_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only digits (48–57), backspace (8) and '.' (46) get through; any other character is
            // swallowed.
            Int32 keyValue = (char)e.KeyChar;
            if ((keyValue < 48 || keyValue > 57) && keyValue != 8 && keyValue != 46)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// 取消折扣
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCanceDisc_Click(object sender, EventArgs e)
        {
            // Clearing the discount returns OK with type DisZero and leaves disValue unchanged.
            disType = MILELOR.Food.Model.DisType.DisZero;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
        #endregion

        /// <summary>
        /// 判断数字键盘是否存在
        /// </summary>
        /// <returns></returns>
        public Boolean FrmNumKeyBoardClose()
        {
            // Finds an open form by the name "FrmNumKeyBoard", closes it and returns true;
            // otherwise returns false.
            if (Application.OpenForms["FrmNumKeyBoard"] != null)
            {
                Application.OpenForms["FrmNumKeyBoard"].Close();
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// 弹出数字键盘
        /// </summary>
        private void btnDisMoney_Click(object sender, EventArgs e)
        {
            // The button works as a toggle: after a 300 ms pause on the UI thread it closes an
            // open number keyboard, or else opens one bound to txtDisMoney.
            System.Threading.Thread.Sleep(300);
            if (FrmNumKeyBoardClose())
            {
            }
            else
                ShowKeyBorard.ShowNum(this, txtDisMoney);
        }
    }
}
