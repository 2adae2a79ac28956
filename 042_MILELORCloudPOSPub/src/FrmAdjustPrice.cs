// FrmAdjustPrice (Cloud POS): 商品调价单, the sale-price change sheet that the sale screens open
// (064 FrmMain family and FrmMoreControll, ChildrenFrm.FrmChangePrice; 055, 003) while no sale is in
// progress. Written from its callers and 036 BizPmPrice, the price-sheet client that nothing else
// uses: the cashier adds items by barcode, code or name (their sale price as the old price) and
// types the new ones; saving sends the sheet to the central service (SavePmPriceMaster) and
// approves it (ApprovePmMaster), then downloads the approved prices (044 BizDownData); OK tells the
// caller to reload its item cache.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Model;
using MILELOR.Utility;

namespace MILELOR.Cloud.POS.Pub
{
    public class FrmAdjustPrice : FrmBase
    {
        private BizItemInfo bizItemInfo = new BizItemInfo();
        private BizPmPrice bizPmPrice = new BizPmPrice();
        private List<bi_item> items = new List<bi_item>();
        private TextBox txtKey;
        private DataGridView dgvItem;
        private Bntex btnSave;
        private Bntex btnCancel;

        public FrmAdjustPrice()
        {
            txtKey = new TextBox() { Location = new Point(90, 12), Size = new Size(400, 24) };
            txtKey.KeyDown += new KeyEventHandler(txtKey_KeyDown);
            dgvItem = new DataGridView() { Location = new Point(10, 48), Size = new Size(480, 232), AllowUserToAddRows = false, RowHeadersVisible = false };
            dgvItem.Columns.Add("item_subno", "货号");
            dgvItem.Columns.Add("item_name", "商品");
            dgvItem.Columns.Add("org_prc", "原售价");
            dgvItem.Columns.Add("real_prc", "新售价");
            for (int i = 0; i < 3; i++) dgvItem.Columns[i].ReadOnly = true;
            btnSave = new Bntex() { Name = "btnSave", ButtonText = "保存", Location = new Point(280, 290), Size = new Size(100, 40) };
            btnCancel = new Bntex() { Name = "btnCancel", ButtonText = "取消", Location = new Point(390, 290), Size = new Size(100, 40) };
            btnSave.Click += new EventHandler(btnSave_Click);
            btnCancel.Click += new EventHandler(btnCancel_Click);
            this.Controls.AddRange(new Control[] { new Label() { Text = "商品", Location = new Point(10, 14), Size = new Size(75, 24) }, txtKey, dgvItem, btnSave, btnCancel });
            this.ClientSize = new Size(500, 340);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Name = "FrmAdjustPrice";
            this.Text = "商品调价单";
        }

        private void txtKey_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Enter || txtKey.Text.Trim() == string.Empty) return;
            bi_item item = bizItemInfo.QueryItemInfoNew(txtKey.Text.Trim());
            if (item == null)
            {
                MessageBoxEx.Show(this, "未找到该商品！");
                return;
            }
            items.Add(item);
            dgvItem.Rows.Add(item.item_subno, item.item_name, Utils.ToDecimal(item.sale_prc).ToString("0.00"), Utils.ToDecimal(item.sale_prc).ToString("0.00"));
            txtKey.Text = string.Empty;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            dgvItem.EndEdit();
            if (items.Count == 0)
            {
                MessageBoxEx.Show(this, "请添加要调价的商品！");
                return;
            }
            List<pmDetail> details = new List<pmDetail>();
            for (int i = 0; i < items.Count; i++)
            {
                bi_item item = items[i];
                details.Add(new pmDetail()
                {
                    sheet_sort = i + 1,
                    item_id = item.item_id,
                    item_subno = item.item_subno,
                    item_barcode = item.item_barcode,
                    item_name = item.item_name,
                    item_size = item.item_size,
                    unit_no = item.unit_no,
                    org_prc = Utils.ToDecimal(item.sale_prc),
                    real_prc = Utils.ToDecimal(dgvItem.Rows[i].Cells["real_prc"].Value)
                });
            }
            pmMaster master = new pmMaster() { branch_no = SysPara.BranchNo, oper_id = SysPara.operId, oper_date = DateTime.Now, approve_flag = "0" };
            try
            {
                string sheetNo = bizPmPrice.SavePmPriceMaster(new pmPriceMasterParam() { pmMaster = master, pmDetails = details });
                if (string.IsNullOrEmpty(sheetNo))
                {
                    MessageBoxEx.Show(this, "调价单保存失败！");
                    return;
                }
                master.sheet_no = sheetNo;
                if (!bizPmPrice.ApprovePmMaster(master))
                {
                    MessageBoxEx.Show(this, "调价单" + sheetNo + "已保存，审核失败！");
                    return;
                }
                var down = new Transfer.BizDownData().GetData(null, SysPara.svrAddr, SysPara.Key, SysPara.softid.ToStringEx(), BizCommon.GetZipType());
                if (!down.bResult) MessageBoxEx.Show(this, "调价单" + sheetNo + "已审核，新价格下载失败：" + down.errMsg);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmAdjustPrice), ex);
                MessageBoxEx.Show(this, "调价单保存失败：" + ex.Message);
                return;
            }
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
