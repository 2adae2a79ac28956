/*
 * Reservation dialog that collects a guest's name, phone, deposit, party size, holding time in
 * minutes, table and notes in designer-built text boxes. Each keyboard button toggles a shared
 * on-screen keyboard: if one is already open, the click closes it; otherwise it opens the full or
 * numeric keyboard bound to that row's text box. Table choice goes through a modal FrmChangeDesk
 * dialog whose list is read only when it returns OK.
 */
using System;
using System.Windows.Forms;
using MILELOR.Food.Model;
using MILELOR.Food.POS.BLL;
using MILELOR.Food.POS.Base;
using MILELOR.Food.ControlEx;

namespace MILELOR.Food.POS
{
    public partial class FrmReservedDesk : FormBase
    {
        public FrmReservedDesk()
            : base()
        {
            InitializeComponent();
        }

        #region  按钮代码
        
        /// <summary>
        /// Lets through only digits and backspace (char code 8); any other key is marked handled,
        /// so the text box drops it. The phone, deposit and party-size boxes share this handler.
        /// </summary>
        private void txtNumber_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar != 8 && !Char.IsDigit(e.KeyChar))
            {
                e.Handled = true;
            }
        }
        /// <summary>
        /// The 200 ms sleep runs before the check; if the full keyboard is already open, this click
        /// only closes it and txtVipName gets no new keyboard.
        /// </summary>
        private void btnKeyVipNo_Click(object sender, EventArgs e)
        {
            System.Threading.Thread.Sleep(200);

            if (FrmKeyBorad())
            {
                return;
            }

            ShowKeyBorard.ShowKeyborad(this, txtVipName, 0, 0);
        }

        private void btnKeyVipName_Click(object sender, EventArgs e)
        {
            System.Threading.Thread.Sleep(200);
            // The same toggle for the numeric pad: an open pad is closed, and only a second click
            // opens one for txtUserMobile.
            if (FrmNumKeyBoardClose())
            {
                return;
            }
            MILELOR.Food.ControlEx.ShowKeyBorard.ShowNum(this, txtUserMobile);
        }

        private void buttonForImage1_Click(object sender, EventArgs e)
        {
            System.Threading.Thread.Sleep(200);
            if (FrmNumKeyBoardClose())
            {
                return;
            }
            MILELOR.Food.ControlEx.ShowKeyBorard.ShowNum(this, txtReservedPrc);
        }

        private void buttonForImage3_Click(object sender, EventArgs e)
        {
            System.Threading.Thread.Sleep(200);
            if (FrmNumKeyBoardClose())
            {
                return;
            }
            MILELOR.Food.ControlEx.ShowKeyBorard.ShowNum(this, txtPeopleNums);
        }

        private void buttonForImage2_Click(object sender, EventArgs e)
        {
            System.Threading.Thread.Sleep(200);
            if (FrmNumKeyBoardClose())
            {
                return;
            }
            MILELOR.Food.ControlEx.ShowKeyBorard.ShowNum(this, txtArriveDateTime);
        }

        private void btnKeyVipMemo_Click(object sender, EventArgs e)
        {
            System.Threading.Thread.Sleep(200);

            if (FrmKeyBorad())
            {
                return;
            }

            ShowKeyBorard.ShowKeyborad(this, txtVipMemo, 0, 0);
        }
        /// <summary>
        /// 数字面板关闭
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

        /// <summary>
        /// 键盘关闭
        /// </summary>
        public bool FrmKeyBorad()
        {
            if (Application.OpenForms["FrmKeyBorad"] != null)
            {
                Application.OpenForms["FrmKeyBorad"].Close();
                return true;
            }
            return false;
        }

        private void btnCloseFrm_Click(object sender, EventArgs e)
        {
            this.Close();
        }
       

        private void btnSelDr_Click(object sender, EventArgs e)
        {
            // Opens the table picker with a null first argument, mode "add" and true, then blocks
            // until it closes.
            FrmChangeDesk frm = new FrmChangeDesk(null, "add",true);
            frm.ShowDialog();
            if (frm.DialogResult == DialogResult.OK)
            {
                if (frm.list != null && frm.list.Count > 0)
                {
                    foreach (bi_deskroom_statusParam item in frm.list)
                    {
                       
                    }
                }
            }
            // Disposed by hand because a form shown with ShowDialog is not disposed when it
            // closes.
            frm.Dispose();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {

        }
     
        #endregion
    }
}
