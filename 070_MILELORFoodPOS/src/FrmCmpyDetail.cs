/*
 * Edits a name, phone and memo, prefilled from the model passed in, and hands a new model back
 * through ResultDetail on save. Load copies the passed model into the text boxes. Save, by button
 * or Enter, requires name and phone, builds a fresh bi_cmpy_detail, raises the event and closes.
 * Each keyboard button closes an open on-screen keyboard or, if none is open, opens one for its
 * text box.
 */
using MILELOR.Food.ControlEx;
using MILELOR.Food.Model;
using System;
using System.Threading;
using System.Windows.Forms;

namespace MILELOR.Food.POS
{
    public partial class FrmCmpyDetail : MILELOR.Food.POS.Base.FormBase
    {
        

        /// <summary>
        /// Overwritten by the constructor argument, which may be null; null skips the Load prefill
        /// and makes the save flag false.
        /// </summary>
        bi_cmpy_detail bi_detail = new bi_cmpy_detail();

        public FrmCmpyDetail(bi_cmpy_detail model)
        {
            InitializeComponent();
            bi_detail = model;
           
        }

        /// <summary>
        /// Raised on save with a model built from the text boxes, plus true when the form was
        /// opened with a non-null model.
        /// </summary>
        public event Action<bi_cmpy_detail , bool > ResultDetail;

        private void btnSave_Click(object sender, EventArgs e)
        {

            if (string.IsNullOrWhiteSpace(txtCus_man.Text))
            {
                MessageBoxEx.Show("请输入可挂账人姓名");
                return;
            }

            if (string.IsNullOrWhiteSpace(txtCus_tel.Text))
            {
                MessageBoxEx.Show("请输入可挂账人联系电话");
                return;
            }
            // With no subscriber, nothing is raised and the form stays open.
            if (ResultDetail != null)
            {
                bi_cmpy_detail modle = new bi_cmpy_detail();
                modle.cus_man = txtCus_man.Text;
                modle.cus_tel = txtCus_tel.Text;
                modle.m_memo = txtC_memo.Text;
                // The flag depends only on whether a model was passed in, not on the entered
                // values.
                if (bi_detail != null )
                    ResultDetail(modle, true);
                else
                    ResultDetail(modle, false);

                this.Close();
            }
        }

        private void FrmCmpyDetail_Load(object sender, EventArgs e)
        {
            if (bi_detail != null)
            {
               
                txtCus_man.Text = bi_detail.cus_man;
                txtCus_tel.Text = bi_detail.cus_tel;
                txtC_memo.Text = bi_detail.m_memo;
            }


        }

        private void FrmCmpyDetail_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter runs the same checks and save as the button.
            if (e.KeyCode == Keys.Enter)
                btnSave_Click(sender, e);
        }

        #region 键盘的相关操作

        /// <summary>
        /// Looks up the open keyboard form by name; true means it was open and is now closed.
        /// </summary>
        public bool FrmNumKeyBoardClose()
        {
            if (Application.OpenForms["FrmNumKeyBoard"] != null)
            {
                Application.OpenForms["FrmNumKeyBoard"].Close();
                return true;
            }
            else return false;
        }

        public bool FrmKeyBorad()
        {
            if (Application.OpenForms["FrmKeyBorad"] != null)
            {
                Application.OpenForms["FrmKeyBorad"].Close();
                return true;
            }
            else return false;
        }

        private void btnCus_tel_Click(object sender, EventArgs e)
        {
            // Blocks the UI thread for 300 ms before checking for an open keyboard.
            Thread.Sleep(300);
            // A second click closes the keyboard instead of opening another.
            if (FrmNumKeyBoardClose())
                return;
            ShowKeyBorard.ShowNum(this, txtCus_tel);
        }

        private void btnC_memo_Click(object sender, EventArgs e)
        {
            Thread.Sleep(300);
            if (FrmKeyBorad())
                return;
            ShowKeyBorard.ShowKeyborad(this, txtC_memo, 0, 0);
        }

        private void btnCus_man_Click(object sender, EventArgs e)
        {
            Thread.Sleep(300);
            if (FrmKeyBorad())
                return;
            ShowKeyBorard.ShowKeyborad(this, txtCus_man, 0, 0);
        }

        #endregion
    }
}
