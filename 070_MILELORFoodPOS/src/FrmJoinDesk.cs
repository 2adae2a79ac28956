using System;
using System.Windows.Forms;
using MILELOR.Food.ControlEx;
using MILELOR.Food.Model;
using MILELOR.Food.POS.BLL;
using MILELOR.Utility;

namespace MILELOR.Food.POS
{
    /// <summary>
    /// 搭台：在已开台的桌台上另开一个搭台(台号为 主台号_序号，由服务端编号)，输入人数后以新单号开台。
    /// </summary>
    public partial class FrmJoinDesk : MILELOR.Food.POS.Base.FormBase
    {
        private bi_deskroom_statusParam deskInfo = null;
        private BizDesk bizDesk = new BizDesk();

        /// <summary>
        /// 授权人
        /// </summary>
        public string AuthUserId = string.Empty;

        public FrmJoinDesk(bi_deskroom_statusParam deskInfo)
        {
            InitializeComponent();
            this.deskInfo = deskInfo;
        }

        private void FrmJoinDesk_Load(object sender, EventArgs e)
        {
            lblTitle.Text = "搭台";
            lblDesk.Text = "主桌台：" + deskInfo.dr_name;
            txtNumber.Text = "1";
            txtNumber.SelectAll();
            txtNumber.Focus();
        }

        private void txtNumber_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter) btnOk_Click(sender, e);
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            int number = Utils.ToIntEx(txtNumber.Text.Trim());
            if (number <= 0)
            {
                MessageBoxEx.Show("人数不能小于或等于0");
                return;
            }
            bi_deskroom_statusParam param = new bi_deskroom_statusParam();
            param.softid = SysParam.softId;
            param.bizType = BizType.POS_APP_JoinDesk;
            param.branch_jg = SysParam.BranchNo;
            param.maindr_no = deskInfo.dr_no;
            param.dr_name = deskInfo.dr_name;
            param.sign_time = deskInfo.sign_time;
            param.sect_no = deskInfo.sect_no;
            param.desk_status = "BC";
            param.desk_date = DateTime.Now;
            param.people_nums = number;
            param.man_nums = number;
            param.dr_lock = "1";
            param.oper_id = string.IsNullOrEmpty(AuthUserId) ? SysParam.operId : AuthUserId;
            var sheetNoRes = BizCommon.GetSheetNo();
            if (sheetNoRes != null)
                param.sheet_no = sheetNoRes.sheetNo;
            BizResult result = bizDesk.JoinDesk(param);
            if (!result.bResult)
            {
                MessageBoxEx.Show("搭台失败：" + result.errMsg);
                return;
            }
            this.DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }
    }
}
