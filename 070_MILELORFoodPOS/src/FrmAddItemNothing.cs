/*
 * Lets the user pick an item to mark as sold out and enter its starting quantity. On load the grid
 * is filled from an item query filtered by the text box, and the on-screen keypad's buttons are
 * wired to type into that box. Enter on a filled box refreshes the list, while Enter on an empty
 * box or a double-click takes the selected row. The row is checked against existing sold-out
 * records, a quantity is asked for in FrmNumKeys, and the finished record goes to subscribers
 * through ResultItem. The form stays open afterwards, so several items can be added in one visit.
 */
using System;
using System.Windows.Forms;
using MILELOR.Food.Model;
using MILELOR.Food.POS.BLL;
using MILELOR.Food.ControlEx;
using MILELOR.Utility;

namespace MILELOR.Food.POS
{
    /// <summary>
    /// 新增品项沽清
    /// </summary>
    public partial class FrmAddItemNothing : MILELOR.Food.POS.Base.FormBase
    {

        /// <summary>
        /// Raised once for each confirmed selection, carrying the item's identifiers, its unit and
        /// the entered quantity; with no subscriber, a confirmed selection has no effect.
        /// </summary>
        public event Action<bi_itemnothingParam> ResultItem;
        /// <summary>
        /// 品项
        /// </summary>
        BizItem bizItem = new BizItem();
        /// <summary>
        ///  品项沽清
        /// </summary>
        BizItemNothing bizItemNothing = new BizItemNothing();

        public FrmAddItemNothing()
        {
            InitializeComponent();
        }

        private void FrmAddItemNothing_Load(object sender, EventArgs e)
        {
            // The grid is filled before the keypad is wired and bound to the text box.
            GetList();
            RegNumKey();
            pnlNumKey.ShowEx();
            pnlNumKey.SetTxtBox = txtItemNo;
        }

        /// <summary>
        /// 获取条件的列表
        /// </summary>
        private void GetList()
        {
            try
            {
                bi_itemParam item = new bi_itemParam();
                item.softid = SysParam.softId;
                // The box text is sent as the item-name filter, so an empty box asks for the
                // unfiltered list.
                item.item_name = txtItemNo.Text;
                var itemlist = bizItem.GetItemList(item, false);
                // Rows are cleared before the null check, so a null result leaves an empty grid
                // rather than the previous list.
                dgvList.Rows.Clear();
                if (itemlist == null)
                    return;
                int rowIndex = 0;
                foreach (var it in itemlist)
                {
                    rowIndex = dgvList.Rows.Add();
                    dgvList.Rows[rowIndex].Cells["col_id"].Value = it.item_id;
                    dgvList.Rows[rowIndex].Cells["col_no"].Value = it.item_subno;
                    dgvList.Rows[rowIndex].Cells["col_name"].Value = it.item_name;
                    dgvList.Rows[rowIndex].Cells["col_pycode"].Value = it.py_code;
                    dgvList.Rows[rowIndex].Cells["col_unit"].Value = it.unit_no;
                    dgvList.Rows[rowIndex].Cells["col_size"].Value = it.item_size;
                    // Prices are shown with two decimals, for example 12.5 becomes "12.50".
                    dgvList.Rows[rowIndex].Cells["col_prc"].Value = Utils.ToDecimal(it.sale_prc).ToString("0.00");
                }
            }
            catch (Exception e)
            {
                MILELOR.Utility.Log.WriteLog(this.GetType(), e);
            }
        }


        /// <summary>
        /// 为数字和操作键添加事件
        /// </summary>
        private void RegNumKey()
        {
            foreach (Control c in pnlNumKey.Controls)
            {
                if (c is ButtonEx)
                {
                    c.Click += new EventHandler(NumKey_Click);
                }
            }
        }

        /// <summary>
        /// 数字和操作键单击事件
        /// </summary>
        private void NumKey_Click(object sender, EventArgs e)
        {
            // The button's Tag chooses the action, and any tag not matched below is typed as
            // keystrokes into the focused control.
            string tag = Utils.ToStringEx(((MILELOR.Food.ControlEx.ButtonEx)sender).Tag);
            switch (tag)
            {
                case "cancel":
                    this.Close();
                    this.DialogResult = DialogResult.No;
                    break;
                case "del":
                    SendKeys.Send("{BACKSPACE}");
                    break;
                case "enter":
                    // Setting DialogResult ends a modal display of this form.
                    this.DialogResult = DialogResult.Yes;
                    break;
                default:
                    SendKeys.Send(tag);
                    break;
            }
        }

        private void btnCance_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void dgvList_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            dgvListClick();
        }

        /// <summary>
        /// 列表双击和回车选中
        /// </summary>
        private void dgvListClick()
        {
            // Nothing happens unless a row is selected.
            if (dgvList.SelectedRows.Count <= 0)
                return;

            bi_itemnothingParam info = new bi_itemnothingParam();
            info.softid = SysParam.softId;
            info.item_id = Utils.ToIntEx(dgvList.SelectedRows[0].Cells["col_id"].Value);
            info.branch_jg = SysParam.BranchNo;
            info.item_name = Utils.ToStringEx(dgvList.SelectedRows[0].Cells["col_name"].Value);
            // An item that already has a sold-out record for this branch is refused with a
            // message, so the same item is not added twice.
            IResult existresult = bizItemNothing.Exists(info);
            if (existresult.bResult)
            {
                MessageBoxEx.ShowConfirm("品项(" + info.item_name + ")已经存在！");
                return;
            }

            FrmNumKeys frmNumKeys = new FrmNumKeys(OperType.ItemNothing, null, "",0);
            frmNumKeys.ShowDialog();
            // A cancelled quantity entry drops the selection without raising ResultItem.
            if (frmNumKeys.DialogResult == DialogResult.Yes)
            {
                if (ResultItem != null)
                {
                    info.item_subno = Utils.ToStringEx(dgvList.SelectedRows[0].Cells["col_no"].Value);
                    info.item_size = Utils.ToStringEx(dgvList.SelectedRows[0].Cells["col_size"].Value);
                    info.unit_name = Utils.ToStringEx(dgvList.SelectedRows[0].Cells["col_unit"].Value);
                    // The entered quantity becomes both the starting and the remaining quantity,
                    // and the used quantity starts at zero, so a new record starts with nothing
                    // used.
                    info.kq_qty = frmNumKeys.Result;
                    info.use_qty = 0;
                    info.odd_qty = frmNumKeys.Result;
                    info.create_date = DateTime.Now;
                    ResultItem(info);
                }
            }
        }

        private void trmNum_Tick(object sender, EventArgs e)
        {
        }

        private void txtItemNo_TextChanged(object sender, EventArgs e)
        {
            GetList();
        }

        private void txtItemNo_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // Typing "rice" and pressing Enter filters the list and clears the box, and a
                // second Enter on the now empty box then takes the selected row.
                if (string.IsNullOrWhiteSpace(txtItemNo.Text))
                {
                    dgvListClick();
                }
                else
                {
                    GetList();
                    txtItemNo.Text = "";
                }
            }
        }

        private void FrmAddItemNothing_FormClosed(object sender, FormClosedEventArgs e)
        {
            ShowKeyBorard.KillHandInput();
        }
    }
}
