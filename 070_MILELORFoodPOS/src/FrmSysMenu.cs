/*
 * Lets the user pick function buttons from three groups held in peDesk, peSale and pePay, and
 * hands the checked ones to whoever subscribes to AddSysMenu. On load, code_type hides the other
 * groups' outer panels. Each inner panel is then filled with default buttons, and buttons already
 * saved for the current soft id, branch, terminal and code_type are checked. Confirming collects
 * the checked buttons of the visible groups into sys_menuCodeParam entries, raises AddSysMenu, and
 * closes with DialogResult.OK, so a subscriber must attach before the form is shown.
 */
using MILELOR.Food.ControlEx;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using MILELOR.Food.POS.BLL;
using MILELOR.Food.Model;
using MILELOR.Food.POS.Base;

namespace MILELOR.Food.POS
{
    /// <summary>
    /// 系统功能
    /// </summary>
    public partial class FrmSysMenu : FormBase
    {
        private BizSysMenu bizMenu = new BizSysMenu();
        /// <summary>
        /// An empty code_type matches no case in the Load switch, so all three groups stay visible.
        /// </summary>
        private string code_type = string.Empty;
        /// <summary>
        /// The parameterless constructor keeps "01", and that value is passed into every
        /// default-menu and saved-menu query.
        /// </summary>
        private string menu_type = "01";

        public FrmSysMenu() { InitializeComponent(); }

        public FrmSysMenu(string code_type, string menu_type)
        {
            // Both values are stored before InitializeComponent, and Load reads them later.
            this.code_type = code_type;
            this.menu_type = menu_type;
            
            InitializeComponent();
        }

        #region  事件 

        /// <summary>
        /// Raised only from btnSure_Click, and only with a non-empty list.
        /// </summary>
        public event Action<List<sys_menuCodeParam>> AddSysMenu;
        void DoAddSysMenu(List<sys_menuCodeParam> menuLst)
        {
            if (AddSysMenu != null)
                AddSysMenu(menuLst);
        }

        #endregion

        private void FrmSysMenu_Load(object sender, EventArgs e)
        {
            // Each of "10", "20" and "30" leaves exactly one group visible, and any other value
            // leaves all three. For example, "20" hides pnlPay and pnlDesk and leaves pnlSale.
            switch (this.code_type)
            {
                case "10":
                    pnlPay.Visible = false;
                    pnlSale.Visible = false;
                    break;
                case "20":
                    pnlPay.Visible = false;
                    pnlDesk.Visible = false;
                    break;
                case "30":
                    pnlDesk.Visible = false;
                    pnlSale.Visible = false;
                    break;
            }

            //默认菜单
            BindDefaultMenu();
            LoadMenu();
        }

        private void BindDefaultMenu()
        {
            // Defaults are bound with fixed softid 0, branch "0000" and terminal "00" rather than
            // SysParam values. Each panel gets its own code_type whatever this.code_type is, so
            // hidden panels are filled too.
            bizMenu.BindDefaultMenu(this.peDesk, new sys_menuCodeParam()
            {
                softid = 0,
                branch_no = "0000",
                jh_no = "00",
                code_type = "10",
                menu_type = this.menu_type
            });

            bizMenu.BindDefaultMenu(this.peSale, new sys_menuCodeParam()
            {
                softid = 0,
                branch_no = "0000",
                jh_no = "00",
                code_type = "20",
                menu_type = this.menu_type
            });

            bizMenu.BindDefaultMenu(this.pePay, new sys_menuCodeParam()
            {
                softid = 0,
                branch_no = "0000",
                jh_no = "00",
                code_type = "30",
                menu_type = this.menu_type
            });
        }

        private void LoadMenu()
        {
            // The saved selection is looked up with the live SysParam soft id, branch and terminal
            // together with the form's own code_type.
            List<sys_menuCodeParam> menuLst = bizMenu.LoadDefaultMenu(new sys_menuCodeParam()
            {
                softid = SysParam.softId,
                branch_no = SysParam.BranchNo,
                jh_no = SysParam.Jh,
                code_type = code_type,
                menu_type = this.menu_type
            });

            if (menuLst != null && menuLst.Count > 0)
            {
                // For each saved entry, every button in all three panels whose menuKey equals
                // code_key is checked. The cast requires every child control to be a BtnStateEx,
                // or an InvalidCastException is thrown. Checks made in hidden panels are later
                // ignored by btnSure_Click.
                foreach (var p in menuLst)
                {
                    foreach (var ctl in this.peDesk.Controls)
                    {
                        if (((BtnStateEx)ctl).menuKey == p.code_key)
                        {
                            ((BtnStateEx)ctl).Checked = true;
                        }
                    }

                    foreach (var ctl in this.peSale.Controls)
                    {
                        if (((BtnStateEx)ctl).menuKey == p.code_key)
                        {
                            ((BtnStateEx)ctl).Checked = true;
                        }
                    }

                    foreach (var ctl in this.pePay.Controls)
                    {
                        if (((BtnStateEx)ctl).menuKey == p.code_key)
                        {
                            ((BtnStateEx)ctl).Checked = true;
                        }
                    }
                }
            }
        }

        private void btnSure_Click(object sender, EventArgs e)
        {
            List<sys_menuCodeParam> lst = new List<sys_menuCodeParam>();
            // Only visible groups contribute, so a check left in a hidden panel never reaches the
            // list.
            if (pnlDesk.Visible)
            {
                foreach (var ctl in this.peDesk.Controls)
                {
                    if (((BtnStateEx)ctl).Checked)
                    {
                        // code_type comes from the button's own menuType, not from the form's
                        // code_type.
                        sys_menuCodeParam param = new sys_menuCodeParam()
                        {
                            code_type = ((BtnStateEx)ctl).menuType,
                            code_no = ((BtnStateEx)ctl).menuCode,
                            code_key = ((BtnStateEx)ctl).menuKey,
                            code_name = ((BtnStateEx)ctl).ButtonText,
                            code_grant = ((BtnStateEx)ctl).menuGrant
                        };
                        lst.Add(param);
                    }
                }
            }
            if (pnlSale.Visible)
            {
                foreach (var ctl in this.peSale.Controls)
                {
                    if (((BtnStateEx)ctl).Checked)
                    {
                        sys_menuCodeParam param = new sys_menuCodeParam()
                        {
                            code_type = ((BtnStateEx)ctl).menuType,
                            code_no = ((BtnStateEx)ctl).menuCode,
                            code_key = ((BtnStateEx)ctl).menuKey,
                            code_name = ((BtnStateEx)ctl).ButtonText,
                            code_grant = ((BtnStateEx)ctl).menuGrant
                        };
                        lst.Add(param);
                    }
                }
            }
            if (pnlPay.Visible)
            {
                foreach (var ctl in this.pePay.Controls)
                {
                    if (((BtnStateEx)ctl).Checked)
                    {
                        sys_menuCodeParam param = new sys_menuCodeParam()
                        {
                            code_type = ((BtnStateEx)ctl).menuType,
                            code_no = ((BtnStateEx)ctl).menuCode,
                            code_key = ((BtnStateEx)ctl).menuKey,
                            code_name = ((BtnStateEx)ctl).ButtonText,
                            code_grant = ((BtnStateEx)ctl).menuGrant
                        };
                        lst.Add(param);
                    }
                }
            }

            // lst is never null at this point. An empty list shows a prompt and leaves the form
            // open for another try.
            if (lst != null && lst.Count > 0)
            {
                // Subscribers run while the form is still open, before DialogResult is set and
                // Close is called.
                DoAddSysMenu(lst);
                this.DialogResult = System.Windows.Forms.DialogResult.OK;
                this.Close();
            }
            else
            {
                MessageBoxEx.Show("请选择要添加的项");
            }
        }

        /// <summary>
        /// Closes without raising AddSysMenu, so no selection is passed on.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e) { this.Close(); }
    }
}
