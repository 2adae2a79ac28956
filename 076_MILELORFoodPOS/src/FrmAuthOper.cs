/*
 * Modal dialog in which a second operator enters an id and password to approve something the
 * current operator lacks. AuthOper builds it with the grant code, its display name, and an
 * optional rate and message, then reads AuthUserId once ShowDialog returns OK. The login goes
 * through BizSysOper.LocalLogin. A success is accepted for id "1001", or when the approver's grant
 * text holds roleTag and the rate check passes; otherwise the reason appears in lblmsg and the
 * dialog stays open. Enter moves from id to password, Enter in the password box or F10 submits,
 * and Esc closes. The image buttons toggle an on-screen numeric keyboard.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using MILELOR.Food.Model;
using MILELOR.Food.ControlEx;
using MILELOR.Utility;
using MILELOR.Food.POS.BLL;

namespace MILELOR.Food.POS
{
    public partial class FrmAuthOper : Base.FormBase
    {
        string roleTag = string.Empty;
        string codeName = string.Empty;
        /// <summary>
        /// The value 100 survives only with the parameterless constructor. The other constructor
        /// overwrites it with _rate, which defaults to 0.
        /// </summary>
        decimal rate = decimal.Parse("100");
        string msg = string.Empty;
        /// <summary>
        /// Set only just before DialogResult becomes OK, and read by AuthOper.Authorized.
        /// </summary>
        public string AuthUserId = string.Empty;
        public FrmAuthOper()
        {
            InitializeComponent();
        }
        /// <summary>
        /// The fields are set before InitializeComponent, and the Load handler reads them.
        /// </summary>
        public FrmAuthOper(string _roleTag, string _codeName,decimal _rate=0,string _msg="")
        {
            this.roleTag = _roleTag;
            this.codeName = _codeName;
            this.rate = _rate;
            this.msg = _msg;
            InitializeComponent();
        }
        private void FrmAuthOper_Load(object sender, EventArgs e)
        {
            lblmsg.Text = "";
            if (string.IsNullOrWhiteSpace(msg))
            {
                // A non-empty msg replaces the menu name in the prompt.
                this.lblstrrole.Text = string.Format(" [{0}] 权限，请授权", codeName);
            }
            else
            {
                this.lblstrrole.Text = string.Format(" [{0}] 权限，请授权 ", msg);
            }

            // lblstrrole is moved to the right edge of lblTile so the two auto-sized labels read
            // as one sentence whatever the prompt length.
            Point point = new Point(this.lblTile.Location.X + this.lblTile.Width, this.lblTile.Location.Y);
            this.lblstrrole.Location = point;
            txtOperId.Focus();
            txtOperId.SelectAll();   
        }

        private void btnLogin_Click(object sender, EventArgs e)
        {
            try
            {
                BizSysOper biz = new BizSysOper();
                LoginUserParam loginUserParam = new LoginUserParam();
                loginUserParam.iSoftid = SysParam.softId;
                loginUserParam.sBranch_no = SysParam.BranchNo;
                loginUserParam.sIsfast = "0";
                loginUserParam.sUserId = txtOperId.Text.Trim();
                loginUserParam.sUserPwd = HashEncode.DePwd(txtPwd.Text.Trim());
                LoginUserResult result = biz.LocalLogin(loginUserParam,loginUserParam.sUserId);
                if (result.bResult)
                {
                    if (loginUserParam.sUserId == "1001")
                    {
                        AuthUserId = loginUserParam.sUserId;
                        // Setting DialogResult on a modal form closes it, and ShowDialog then
                        // returns OK.
                        DialogResult = DialogResult.OK;
                    }
                    else if (result.sGrant.ToLower().Contains(roleTag.ToLower()) && AuthOper.CheckAuthorized(roleTag, rate) || txtOperId.Text.Trim() == "1001")
                    {
                        AuthUserId = loginUserParam.sUserId;
                        DialogResult = DialogResult.OK;
                    }
                    else
                    {
                        lblmsg.Text = "授权人没有此权限";
                    }
                }
                else
                {
                    // A failed login keeps the dialog open and shows the reason from the login
                    // result.
                    lblmsg.Text = result.errMsg;
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged. The dialog stays open and shows the error message.
                MILELOR.Utility.Log.WriteLog(typeof(FrmAuthOper), ex);
                lblmsg.Text = ex.Message;
            }
        }

        /// <summary>
        /// Remembers the id box if it has focus, and the password box otherwise.
        /// </summary>
        private void bntex1_Click(object sender, EventArgs e)
        {
            if (this.txtOperId.Focused)
            {
                this.txtbox = this.txtOperId;
            }
            else
            {
                this.txtbox = this.txtPwd;
            }
        }

        private void FrmAuthOper_Activated(object sender, EventArgs e)
        {
        }

        private void txtOperId_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                txtPwd.Focus();
            }
        }

        private void txtOperId_TextChanged(object sender, EventArgs e)
        {
            // Any edit clears the previous error message.
            lblmsg.Text = "";
        }

        private void txtPwd_TextChanged(object sender, EventArgs e)
        {
            lblmsg.Text = "";
        }

        private void txtPwd_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Enter in the password box submits, the same as the 授权 button.
                btnLogin_Click(sender, e);
            }
        }

        private void txtPwd_Click(object sender, EventArgs e)
        {
            // Selecting all lets the next keystrokes replace the old text.
            txtPwd.Focus();
            txtPwd.SelectAll();
        }

        private void txtOperId_Click(object sender, EventArgs e)
        {
            this.txtOperId.Focus();
            txtOperId.SelectAll();   
        }

        private void btnCloseFrm_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void FrmAuthOper_KeyDown(object sender, KeyEventArgs e)
        {
            // F10 and Escape mirror the captions on the two buttons.
            switch (e.KeyCode)
            {
                case Keys.F10:
                    btnLogin_Click(sender, e);
                    break;
                case Keys.Escape:
                    btnCloseFrm_Click(sender, e);
                    break;
                default:
                    break;
            }
        }
        Form frmKeyBrod = null;
        private void buttonForImage_Click(object sender, EventArgs e)
        {
            System.Threading.Thread.Sleep(200);
            // A click while the keyboard is open only closes it, so a second click on the same
            // button toggles it off.
            if(FrmNumKeyBoardClose())
            {
                return;
            }
            // The two image buttons are told apart by Name, and each opens the keyboard for the
            // box beside it.
            if ((sender as ButtonForImage).Name.Equals(btnfiOperId.Name))
            {
                ShowKeyBorard.ShowNum(this,txtOperId);
            }
            else if ((sender as ButtonForImage).Name.Equals(btnfiPwd.Name))
            {
                ShowKeyBorard.ShowNum(this,txtPwd);
            }
        }

        public bool FrmNumKeyBoardClose()
        {
            // Application.OpenForms is looked up by form name and gives null when no such form is
            // open.
            if (Application.OpenForms["FrmNumKeyBoard"] != null)
            {
                Application.OpenForms["FrmNumKeyBoard"].Close();
                return true;
            }
            return false;
        }
    }
}
