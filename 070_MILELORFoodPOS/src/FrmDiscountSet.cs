/*
 * Edits preset discount entries. On load, BizDiscount fills pnlDiscount with preset buttons, and
 * the first one, if it is a BtnStateEx, is checked and loaded into the name and rate boxes.
 * BizDiscount's MenuClick event loads the sender the same way and checks only it. Saving checks
 * the name, a 1–99 rate and that a preset is loaded, then writes them into the shared param and
 * hands it to UpdateDisSet. On success the dialog closes with DialogResult.OK. Image buttons open
 * or close on-screen keyboards for the two boxes.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using MILELOR.Food.ControlEx;
using MILELOR.Food.Model;
using MILELOR.Food.POS.BLL;
using MILELOR.Food.POS.Base;
using MILELOR.Utility;

namespace MILELOR.Food.POS
{
    public partial class FrmDiscountSet : FormBase
    {
        BizDiscount bizDis = new BizDiscount();
        /// <summary>
        /// Holds the fields of the selected preset; btnSave_Click refuses to save while its code_no
        /// is null or empty, that is, until LoadData has copied a button's menuCode into it.
        /// </summary>
        sys_menuCodeParam param = new sys_menuCodeParam();

        public FrmDiscountSet()
        {
            InitializeComponent();
        }

        private void FrmDiscountSet_Load(object sender, EventArgs e)
        {
            BindDisRate();
            if (pnlDiscount.Controls != null && pnlDiscount.Controls.Count > 0)
            {
                Control c = pnlDiscount.Controls[0];
                if (c is BtnStateEx)
                {
                    ((BtnStateEx)c).Checked = true;
                    LoadData((BtnStateEx)c);
                }
            }
        }

        private void LoadData(BtnStateEx ctrl)
        {
            txtName.Text = ctrl.ButtonText;
            // The rate box shows menuHotKey, and saving writes the rate back into code_hotkey, so
            // that field carries the discount rate.
            txtRate.Text = ctrl.menuHotKey;

            param.code_no = ctrl.menuCode;
            param.code_hotkey = ctrl.menuHotKey;
            param.code_key = ctrl.menuKey;
            param.code_name = ctrl.ButtonText;
            param.code_value = ctrl.menuValue;
            param.code_type = ctrl.menuType;
        }

        private void BindDisRate()
        {
            bizDis.MenuClick += bizMenu_Click;

            bizDis.InitDiscountSet(pnlDiscount);
            bizDis.BindDisRateSet(pnlDiscount);
        }

        private void bizMenu_Click(object sender, EventArgs e)
        {
            LoadData((BtnStateEx)sender);
            // Buttons are matched by menuCode, so every button sharing the sender's code is
            // checked and all others unchecked.
            foreach (Control c in pnlDiscount.Controls)
            {
                if (c is BtnStateEx)
                {
                    if (((BtnStateEx)c).menuCode == ((BtnStateEx)sender).menuCode)
                    {
                        ((BtnStateEx)c).Checked = true;
                    }
                    else
                    {
                        ((BtnStateEx)c).Checked = false;
                    }
                }
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(txtName.Text))
            {
                MessageBoxEx.Show("请输入预设的折扣名称！");
                return;
            }

            // For example, "85" gives 85 and passes, while "0" or "100" fails the range check
            // below.
            decimal rate = txtRate.Text.ToDecimal();
            if (rate < 1 || rate > 99)
            {
                MessageBoxEx.Show("请输入正确的折扣率范围(1-99)！");
                return;
            }

            if (string.IsNullOrEmpty(param.code_no))
            {
                MessageBoxEx.Show("当前未选定修改数据，请先选定修改数据！");
                return;
            }

            param.code_name = txtName.Text;
            // The rate goes back as its formatted string, replacing the hotkey value LoadData
            // copied in.
            param.code_hotkey = rate.ToStringEx();
            if (bizDis.UpdateDisSet(pnlDiscount,param).bResult)
            {
                this.DialogResult = System.Windows.Forms.DialogResult.OK;
                this.Close();
            }
            else
                MessageBoxEx.Show("修改失败！");
        }

        #region 键盘调用
        /// <summary>
        /// Returns true only when an open numeric keyboard form was found and closed.
        /// </summary>
        public bool FrmNumKeyBoardClose()
        {
            if (Application.OpenForms["FrmNumKeyBoard"] != null)
            {
                Application.OpenForms["FrmNumKeyBoard"].Close();
                return true;
            }
            return false;
        }

        public bool FrmKeyBorad()
        {
            if (Application.OpenForms["FrmKeyBorad"] != null)
            {
                Application.OpenForms["FrmKeyBorad"].Close();
                return true;
            }
            return false;
        }

        private void btnRate_Click(object sender, EventArgs e)
        {
            Thread.Sleep(300);
            // Acts as a toggle: if a numeric keyboard is already open this click only closes it,
            // otherwise it opens one bound to txtRate.
            if (FrmNumKeyBoardClose()) { }
            else
                ShowKeyBorard.ShowNum(this, txtRate);
        }

        private void btnName_Click(object sender, EventArgs e)
        {
            Thread.Sleep(300);
            // Same toggle as for the rate box, using the full keyboard bound to txtName.
            if (FrmKeyBorad()) { }
            else
                ShowKeyBorard.ShowKeyborad(this, txtName, 0, 0);
        }
        #endregion
    }
}
