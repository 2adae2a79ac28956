using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Model;
using MILELOR.Utility;

namespace MILELOR.Cloud.POS.Pub
{
    /// <summary>
    /// 授权: the dialog AuthOper opens when the cashier lacks a right. An approver signs in with
    /// operator id and password (checked by BizSysOper.LocalLogin); OK follows when the approver
    /// is 1001, or holds the right (by the same sGrant rule as AuthOper, reversed for ai, bp and
    /// bq) and AuthOper.CheckAuthorized passes the approver's limit for every rate asked for.
    /// Without per-action approval (IsAuths off) the approver's id and limits are kept in
    /// AuthOper.AuthOperId and AuthOper.GrantValue for the checks that follow.
    /// </summary>
    public class FrmAuthOper : FrmBaseNew
    {
        private readonly string roleTag = string.Empty;
        private readonly List<decimal> rates = new List<decimal>();
        private readonly string msg = string.Empty;

        public string AuthUserId = string.Empty;

        private LabelEx lblRole;
        private LabelEx lblOperId;
        private LabelEx lblPwd;
        private TextBoxEx txtOperId;
        private TextBoxEx txtPwd;
        private LabelEx lblmsg;
        private Bntex btnLogin;

        public FrmAuthOper(string _roleTag, string _sheetNo = "", string _itemId = "", decimal _disRate = 0, string _msg = "")
        {
            this.roleTag = _roleTag ?? string.Empty;
            this.rates.Add(_disRate);
            this.msg = _msg;
            InitializeComponent();
        }

        public FrmAuthOper(string _roleTag, string _sheetNo, List<string> _itemIds, decimal _disRate, string _msg)
            : this(_roleTag, _sheetNo, string.Empty, _disRate, _msg)
        {
        }

        public FrmAuthOper(List<MoreItemChgPri> param, string _msg)
        {
            MoreItemChgPri first = param == null ? null : param.FirstOrDefault();
            this.roleTag = first == null ? string.Empty : first.roleTag ?? string.Empty;
            if (param != null)
                this.rates.AddRange(param.Where(p => p.disRate > 0).Select(p => p.disRate));
            this.msg = _msg;
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            Font font = new Font("微软雅黑", 12F);
            this.lblRole = new LabelEx();
            this.lblOperId = new LabelEx();
            this.lblPwd = new LabelEx();
            this.txtOperId = new TextBoxEx();
            this.txtPwd = new TextBoxEx();
            this.lblmsg = new LabelEx();
            this.btnLogin = new Bntex();
            this.SuspendLayout();

            this.lblRole.AutoSize = true;
            this.lblRole.Font = font;
            this.lblRole.Location = new Point(20, 60);
            this.lblRole.Text = string.IsNullOrWhiteSpace(this.msg)
                ? string.Format("缺少 [{0}] 权限，请授权", this.roleTag)
                : string.Format("[{0}] 权限，请授权", this.msg);

            this.lblOperId.AutoSize = true;
            this.lblOperId.Font = font;
            this.lblOperId.Location = new Point(20, 110);
            this.lblOperId.Text = "授权人";
            this.txtOperId.Font = font;
            this.txtOperId.Location = new Point(100, 106);
            this.txtOperId.Size = new Size(220, 30);
            this.txtOperId.KeyDown += (s, e) => { if (e.KeyCode == Keys.Return) this.txtPwd.Focus(); };
            this.txtOperId.TextChanged += (s, e) => this.lblmsg.Text = "";

            this.lblPwd.AutoSize = true;
            this.lblPwd.Font = font;
            this.lblPwd.Location = new Point(20, 160);
            this.lblPwd.Text = "密码";
            this.txtPwd.Font = font;
            this.txtPwd.Location = new Point(100, 156);
            this.txtPwd.Size = new Size(220, 30);
            this.txtPwd.PasswordChar = '*';
            this.txtPwd.TextChanged += (s, e) => this.lblmsg.Text = "";

            this.lblmsg.AutoSize = true;
            this.lblmsg.Font = font;
            this.lblmsg.ForeColor = Color.Red;
            this.lblmsg.Location = new Point(20, 205);

            this.btnLogin.ButtonText = "确定(F10)";
            this.btnLogin.Location = new Point(100, 240);
            this.btnLogin.Size = new Size(220, 44);
            this.btnLogin.Click += (s, e) => this.Login();

            this.ClientSize = new Size(353, 310);
            this.Controls.Add(this.lblRole);
            this.Controls.Add(this.lblOperId);
            this.Controls.Add(this.txtOperId);
            this.Controls.Add(this.lblPwd);
            this.Controls.Add(this.txtPwd);
            this.Controls.Add(this.lblmsg);
            this.Controls.Add(this.btnLogin);
            this.Name = "FrmAuthOper";
            this.Text = "授权";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Shown += (s, e) => this.txtOperId.Focus();
            this.ResumeLayout(false);
        }

        protected override void KeyF10()
        {
            this.Login();
        }

        protected override void KeyEnter()
        {
            if (this.txtPwd.Focused)
                this.Login();
        }

        private void Login()
        {
            try
            {
                UserInfo userInfo = new UserInfo();
                userInfo.iSoftid = SysPara.softid;
                userInfo.sBranch_no = SysPara.BranchNo;
                userInfo.sIsfast = "0";
                userInfo.sUserId = this.txtOperId.Text.Trim();
                userInfo.sUserPwd = this.txtPwd.Text.Trim();
                string operId = userInfo.sUserId;
                LoginUserResult result = new BizSysOper().LocalLogin(userInfo);
                if (!result.bResult)
                {
                    this.lblmsg.Text = result.errMsg;
                    return;
                }

                if (operId != "1001" && !HasRight(result))
                {
                    this.lblmsg.Text = "授权人没有此权限";
                    return;
                }

                this.AuthUserId = operId;
                if (!SysPara.Instance.setupOpSet.IsAuths)
                {
                    AuthOper.AuthOperId = operId;
                    AuthOper.GrantValue = result.sGrantValue;
                }
                this.DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmAuthOper), ex);
            }
        }

        private bool HasRight(LoginUserResult result)
        {
            string tag = this.roleTag.ToLower();
            bool listed = Utils.ToStringEx(result.sGrant).ToLower().Contains(tag);
            bool isSingle = new[] { "ai", "bp", "bq" }.Contains(tag);
            if (isSingle ? listed : !listed)
                return false;
            return this.rates.All(rate => AuthOper.CheckAuthorized(result.sGrantValue, this.roleTag, rate));
        }
    }
}
