using System;
using System.Windows.Forms;
using MILELOR.Food.ControlEx;
using MILELOR.Food.Model;
using MILELOR.Utility;

namespace MILELOR.Food.POS
{
    /// <summary>
    /// 菜单设置：长按菜单按钮后，对该菜单做隐藏、上移、下移或修改名称/热键，结果经事件交回菜单控件。
    /// </summary>
    public partial class FrmMenuSet : MILELOR.Food.POS.Base.FormBase
    {
        private sys_menuCodeParam menuParam = null;

        /// <summary>
        /// 隐藏菜单
        /// </summary>
        public event Action<sys_menuCodeParam> SetSysMenu;
        /// <summary>
        /// 上移
        /// </summary>
        public event Action<sys_menuCodeParam> SetUpMenu;
        /// <summary>
        /// 下移
        /// </summary>
        public event Action<sys_menuCodeParam> SetDownMenu;
        /// <summary>
        /// 修改
        /// </summary>
        public event Action<sys_menuCodeParam> UpdateMenu;

        public FrmMenuSet(sys_menuCodeParam param)
        {
            InitializeComponent();
            menuParam = param;
        }

        private void FrmMenuSet_Load(object sender, EventArgs e)
        {
            if (menuParam == null) return;
            lblTitle.Text = "菜单设置";
            txtName.Text = menuParam.code_name;
            txtHotKey.Text = menuParam.code_hotkey;
        }

        private void btnHide_Click(object sender, EventArgs e)
        {
            if (MessageBoxEx.ShowQuestion("确定隐藏菜单[" + menuParam.code_name + "]吗？") != DialogResult.OK)
                return;
            if (SetSysMenu != null) SetSysMenu(menuParam);
            this.DialogResult = DialogResult.OK;
        }

        private void btnUp_Click(object sender, EventArgs e)
        {
            if (SetUpMenu != null) SetUpMenu(menuParam);
        }

        private void btnDown_Click(object sender, EventArgs e)
        {
            if (SetDownMenu != null) SetDownMenu(menuParam);
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(txtName.Text))
            {
                MessageBoxEx.Show("菜单名称不能为空");
                return;
            }
            menuParam.code_name = txtName.Text.Trim();
            menuParam.code_hotkey = txtHotKey.Text.Trim();
            if (UpdateMenu != null) UpdateMenu(menuParam);
            this.DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }
    }
}
