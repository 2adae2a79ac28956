// FrmColorCmNew2 (Cloud POS): 选择颜色尺码, the pick of one colour/size of a sale line that the second
// sale screen opens (064 FrmMain2.SetItemColorCm) with the item's combinations (BizClothColorCm.
// SelectColorCm: color_id, cm_id, colorcm_bar, color_no/name, cm_no/name). Written from its caller:
// the cashier picks one row; OK hands it back in colorcm.
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Model;
using MILELOR.Utility;

namespace MILELOR.Cloud.POS.Pub
{
    public class FrmColorCmNew2 : FrmBase
    {
        /// <summary>选中的颜色尺码</summary>
        public bi_itemcolorcm colorcm = null;

        private DataTable dt;
        private int itemId;
        private DataGridView dgvColorCm;
        private Bntex btnOk;
        private Bntex btnCancel;

        public FrmColorCmNew2(DataTable dt, int itemId)
        {
            this.dt = dt;
            this.itemId = itemId;
            dgvColorCm = new DataGridView() { Location = new Point(10, 10), Size = new Size(360, 240), ReadOnly = true, AllowUserToAddRows = false, RowHeadersVisible = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect, MultiSelect = false };
            dgvColorCm.Columns.Add("color_name", "颜色");
            dgvColorCm.Columns.Add("cm_name", "尺码");
            dgvColorCm.Columns.Add("colorcm_bar", "色码条码");
            dgvColorCm.CellDoubleClick += new DataGridViewCellEventHandler(dgvColorCm_CellDoubleClick);
            btnOk = new Bntex() { Name = "btnOk", ButtonText = "确定", Location = new Point(160, 260), Size = new Size(100, 40) };
            btnCancel = new Bntex() { Name = "btnCancel", ButtonText = "取消", Location = new Point(270, 260), Size = new Size(100, 40) };
            btnOk.Click += new EventHandler(btnOk_Click);
            btnCancel.Click += new EventHandler(btnCancel_Click);
            this.Controls.AddRange(new Control[] { dgvColorCm, btnOk, btnCancel });
            this.ClientSize = new Size(380, 310);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Name = "FrmColorCmNew2";
            this.Text = "选择颜色尺码";
            this.Load += new EventHandler(FrmColorCmNew2_Load);
        }

        private void FrmColorCmNew2_Load(object sender, EventArgs e)
        {
            foreach (DataRow r in dt.Rows)
            {
                dgvColorCm.Rows.Add(Utils.ToStringEx(r["color_name"]), Utils.ToStringEx(r["cm_name"]), Utils.ToStringEx(r["colorcm_bar"]));
            }
        }

        private void dgvColorCm_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0) btnOk_Click(sender, e);
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            if (dgvColorCm.CurrentRow == null)
            {
                MessageBoxEx.Show(this, "请选择颜色尺码！");
                return;
            }
            DataRow r = dt.Rows[dgvColorCm.CurrentRow.Index];
            colorcm = new bi_itemcolorcm()
            {
                softid = SysPara.softid,
                item_id = itemId,
                color_id = Utils.ToIntEx(r["color_id"]),
                cm_id = Utils.ToIntEx(r["cm_id"]),
                color_no = Utils.ToStringEx(r["color_no"]),
                color_name = Utils.ToStringEx(r["color_name"]),
                cm_no = Utils.ToStringEx(r["cm_no"]),
                cm_name = Utils.ToStringEx(r["cm_name"]),
                colorcm_bar = Utils.ToStringEx(r["colorcm_bar"])
            };
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            KeyEsc();
        }

        protected override void KeyEsc()
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }
    }
}
