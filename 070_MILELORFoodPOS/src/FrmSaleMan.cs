/*
 * Lets the user assign a salesperson to selected order lines. On load the grid is filled from the
 * pos_detail list, with each line's sale_man code resolved to a name, and a panel of buttons is
 * built, one for each operator whose is_yyy is "1". Clicking an operator button writes that
 * operator to the selected rows, to the matching pos_detail entries and, when food entries were
 * passed in, to the matching UserItemFood entries. Confirming either just closes the form, when
 * the first line is new, or saves the list through BizSale.Update and returns OK.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using MILELOR.Utility;
using MILELOR.Food.Model;
using MILELOR.Food.ControlEx;
using MILELOR.Food.POS.BLL;
using MILELOR.Food.POS.Base;

namespace MILELOR.Food.POS
{
    public partial class FrmSaleMan : FormBase
    {
        /// <summary>
        /// Order lines from the caller; btnSaleMan_Click sets sale_man on its entries and
        /// btnEnter_Click submits the whole list.
        /// </summary>
        List<pos_detail> list = null;
        /// <summary>
        /// Stays null when the one-argument constructor is used, and btnSaleMan_Click then skips
        /// all food-entry updates.
        /// </summary>
        List<UserItemFood> listFood = null;

        BizSysOper bizOper = new BizSysOper();
        BizSale bizSale = new BizSale();
        PosSaleParam param = new PosSaleParam();

        /// <summary>
        /// Copied from LocalConfig.IsUpdateSaleMan on load; when true, lines that were already
        /// ordered and have a salesperson may be reassigned too.
        /// </summary>
        bool bUpSaleMan = false;
        public FrmSaleMan(List<pos_detail> _list)
        {
            InitializeComponent();
            list = _list;
        }

        public FrmSaleMan(List<pos_detail> _list, List<UserItemFood> _listFood)
        {
            InitializeComponent();
            list = _list;
            listFood = _listFood;
        }
        /// <summary>
        /// The oper_id of the last operator button clicked, and saleManName its name; both are null
        /// until a button is clicked.
        /// </summary>
        public string saleMan { get; private set; }
        public string saleManName { get; private set; }

        private void FrmSaleMan_Load(object sender, EventArgs e)
        {
            LoaddgvPos_detail();
            // The button list is filtered with oper_status "01", while the name lookup in
            // LoaddgvPos_detail passes no status.
            LoadSaleManLst(new sys_operParam { softid = SysParam.softId, branch_no = SysParam.BranchNo ,oper_status="01"});

            bUpSaleMan = LocalConfig.IsUpdateSaleMan;
        }

        /// <summary>
        /// Adds one row per list entry; the hidden columns keep softid, sheet_no, item_id and the
        /// flags so btnSaleMan_Click can match each row back to its entry. A line with a blank
        /// sale_man gets an empty salesperson cell.
        /// </summary>
        private void LoaddgvPos_detail()
        {            
            sys_operParam userinfo = new sys_operParam
            {
                softid = SysParam.softId,
                branch_no = SysParam.BranchNo,
            };

            // Fetched once for all rows; a line falls back to a GetSaleManName call only when this
            // list is empty or has no match with both id and name set.
            List<sys_operParam> listSaleMan = bizOper.GetSaleManLst(userinfo);
            if (list != null && list.Count > 0)
            {
                foreach (pos_detail item in list)
                {
                    dgvDetail.Rows.Add();
                    dgvDetail["ColSoftid", dgvDetail.Rows.Count - 1].Value = item.softid;
                    dgvDetail["ColSheet_no", dgvDetail.Rows.Count - 1].Value = item.sheet_no;
                    dgvDetail["ColSheet_sort", dgvDetail.Rows.Count - 1].Value = item.sheet_sort;
                    dgvDetail["ColItemId", dgvDetail.Rows.Count - 1].Value = item.item_id;
                    dgvDetail["ColItemName", dgvDetail.Rows.Count - 1].Value = item.item_name;
                    dgvDetail["ColItemcs", dgvDetail.Rows.Count -1].Value = item.is_itemcs;
                    dgvDetail["ColIsNew", dgvDetail.Rows.Count -1].Value = item.isNew;
                    if (!string.IsNullOrWhiteSpace(item.sale_man))
                    {
                        if (null!=listSaleMan&&listSaleMan.Count > 0)
                        {
                           sys_operParam operparam = listSaleMan.Find(x => x.oper_id == item.sale_man);
                           if (operparam != null && operparam.oper_id != null
                                && operparam.oper_name != null)
                                dgvDetail["ColSaleMan", dgvDetail.Rows.Count - 1].Value = operparam.oper_name;
                           else
                               dgvDetail["ColSaleMan", dgvDetail.Rows.Count - 1].Value = bizOper.GetSaleManName(item.sale_man);
                        }
                        else
                        {                            
                            dgvDetail["ColSaleMan", dgvDetail.Rows.Count - 1].Value = bizOper.GetSaleManName(item.sale_man);
                        }
                    }
                }
            }
            if (dgvDetail.Rows.Count > 0)
            {
                for (int i = 0; i < dgvDetail.Rows.Count; i++)
                {
                    // ColIsNew holds a bool, which Convert.ToString renders as "True" or "False",
                    // so lines not yet ordered start selected and ordered ones start unselected.
                    if (Convert.ToString(dgvDetail.Rows[i].Cells["ColIsNew"].Value) == "True")
                        dgvDetail.Rows[i].Selected = true;
                    else
                        dgvDetail.Rows[i].Selected = false;
                }
            }
        }

        private void LoadSaleManLst(sys_operParam userInfo)
        {
            try
            {
                List<sys_operParam> listSaleMan = bizOper.GetSaleManLst(userInfo);
                int x = 10, y = 10;
                int j = 0;

                // Walks backwards because disposing a child removes it from the collection, which
                // would skip controls in a forward loop.
                for (int i = panelOper.Controls.Count - 1; i >= 0; i--)
                    panelOper.Controls[i].Dispose();
                panelOper.Controls.Clear();
                ButtonEx btn = null;
                if (listSaleMan != null && listSaleMan.Count > 0)
                {
                    foreach (sys_operParam item in listSaleMan)
                    {
                        // Skipped operators do not advance j, so the buttons leave no gaps in the
                        // layout.
                        if (item.is_yyy != "1") continue;

                        // Three buttons per row, 128 px apart, rows 73 px apart: the fourth kept
                        // operator (j = 3) starts the second row at x = 10, y = 83.
                        if (j != 0 && j % 3 == 0)
                        {
                            x = 10;
                            y += 73;
                        }
                        btn = new ButtonEx();
                        // btnSaleMan_Click reads the name back from Tag and the oper_id from Name.
                        btn.Tag = item.oper_name;
                        btn.Name = item.oper_id;
                        btn.ButtonText = string.Format("[{0}]{1}", item.oper_id, item.oper_name);
                        btn.Size = new Size(113, 60);
                        btn.ButtonLostColor = Color.FromArgb(25, 171, 224);
                        btn.BorderColor = Color.Transparent;
                        btn.Location = new Point(x, y);
                        btn.Click += new EventHandler(btnSaleMan_Click);
                        panelOper.Controls.Add(btn);
                        x = x + 128;
                        j++;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBoxEx.Show(ex.ToStringEx());
                Log.WriteLog(typeof(FrmSaleMan), ex);
            }
        }
        
        private void btnSaleMan_Click(object sender, EventArgs e)
        {
            bool isLockSaleMan = false;
            StringBuilder isLockName = new StringBuilder();
            saleMan = ((ButtonEx)sender).Name.ToStringEx();
            saleManName = ((ButtonEx)sender).Tag.ToStringEx();
            txtSaleMan.Text = saleManName;

            // Works only on the selected rows; with none selected it just shows the chosen name in
            // the text box.
            if (dgvDetail.SelectedRows != null && dgvDetail.SelectedRows.Count > 0)
            {
                for (int i = 0; i < dgvDetail.SelectedRows.Count; i++)
                {
                    string strIsNew = Convert.ToString(dgvDetail.SelectedRows[i].Cells["ColIsNew"].Value);
                    string strsale = Convert.ToString(dgvDetail.SelectedRows[i].Cells["ColSaleMan"].Value);

                    string strItemid = Convert.ToString(dgvDetail.SelectedRows[i].Cells["ColItemId"].Value);
                    int strSheet_sort = Convert.ToInt32(dgvDetail.SelectedRows[i].Cells["ColSheet_sort"].Value);

                    string strItemcs = Convert.ToString(dgvDetail.SelectedRows[i].Cells["ColItemcs"].Value);

                    // A row is locked when it was already ordered, reassignment is off, and it has
                    // a salesperson; such rows are left untouched and their names are collected
                    // for the warning.
                    if (strIsNew == "False" && !bUpSaleMan && !string.IsNullOrEmpty(strsale))
                    {
                        string strItemName = dgvDetail.SelectedRows[i].Cells["ColItemName"].Value.ToString();
                        isLockName.Append("，" + strItemName); 
                        isLockSaleMan = true;
                    }
                    else
                    {
                        dgvDetail.SelectedRows[i].Cells["ColSaleMan"].Value = saleManName;
                        // Matches the list entry by sheet_sort and item_id; only the first match
                        // is changed.
                        pos_detail post = (from x in list
                                           where x.sheet_sort == strSheet_sort && x.item_id == Convert.ToInt32(strItemid) 
                                           select x).FirstOrDefault();                       
                        if (post != null) post.sale_man = saleMan;
                        // Set-meal lines (flag "1" or "2") pass the salesperson to every food
                        // entry sharing the same sort, so each part of the set follows its parent
                        // line. Built without the food entries, only the grid and list change.
                        if (listFood == null) continue;
                        if (strItemcs == "1" || strItemcs == "2")//套菜
                        {
                            List<UserItemFood> listFd = listFood.FindAll(x => x.Sort == strSheet_sort);
                            if (listFd != null && listFd.Count > 0)
                            {
                                foreach (UserItemFood itemFd in listFd)
                                {
                                    itemFd.sale_man = saleMan;
                                }
                            }
                        }
                        else
                        {
                            // A line that is not a set meal updates only the single food entry
                            // with the same Sort and item id; entries without itemInfo are never
                            // matched.
                            UserItemFood itemFd = listFood.Find(x => x.Sort == strSheet_sort && 
                                x.itemInfo != null && x.itemInfo.item_id == Convert.ToInt32(strItemid) 
                                );
                            if (itemFd != null) itemFd.sale_man = saleMan;
                        }
                    }
                }
            }
            if (isLockSaleMan)
            {
                // Each name was appended after a full-width comma, so trimming the leading one
                // turns "，A，B" into "A，B".
                string str1 = isLockName.ToString().TrimStart().TrimStart('，');
                string str = string.Format("已落单并已有营业员的品项不可修改\n已排除以下：{0}", str1);
                MessageBoxEx.Show(str);
            }
        }
        private void btnEsc_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnEnter_Click(object sender, EventArgs e)
        {
            // Only the first line's isNew is checked; in that case the form closes without calling
            // Update and without setting DialogResult to OK, so the changes exist only in the
            // objects that were passed in.
            if (list != null && list.Count > 0 && list[0].isNew)
            {
                this.Close();
                return;
            }
            param.details = list;
            // On failure the form stays open and shows errMsg, so the user can retry or cancel.
            BizResult result = bizSale.Update(param);
            if (result.bResult)
            {
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            else
                MessageBoxEx.Show("错误：" + result.errMsg);
        }

        private void buttonEx1_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < dgvDetail.Rows.Count; i++)
            {
                dgvDetail.Rows[i].Selected = true;
            }
        }

        private void buttonEx2_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < dgvDetail.Rows.Count; i++)
            {
                // Flips each row's selection, so selected rows become unselected and the rest
                // become selected.
                dgvDetail.Rows[i].Selected = !dgvDetail.Rows[i].Selected;
            }
        }

        private void txtSaleMan_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Rebuilds the operator buttons with the text box contents passed as oper_id,
                // narrowing the list to that operator code.
                LoadSaleManLst(new sys_operParam { softid = SysParam.softId, branch_no = SysParam.BranchNo, oper_id = txtSaleMan.Text });
            }
        }

        /// <summary>
        /// 已经打开的虚拟键盘直接关闭
        /// </summary>
        public bool FrmKeyBorad()
        {
            // Returns true after closing an open form named "FrmKeyBorad", and false when none is
            // open, which lets btnSaleMan_Click_1 toggle the keyboard.
            if (System.Windows.Forms.Application.OpenForms["FrmKeyBorad"] != null)
            {
                System.Windows.Forms.Application.OpenForms["FrmKeyBorad"].Close();
                return true;
            }
            return false;
        }

        /// <summary>
        /// Blocks the UI thread for 300 ms, then closes the on-screen keyboard if it is open, or
        /// opens it for txtSaleMan otherwise.
        /// </summary>
        private void btnSaleMan_Click_1(object sender, EventArgs e)
        {
            System.Threading.Thread.Sleep(300);
            if (FrmKeyBorad())
            {
            }
            else
            {
                ShowKeyBorard.ShowKeyborad(this, txtSaleMan, 0, 0);
            }
        }

    }
}
