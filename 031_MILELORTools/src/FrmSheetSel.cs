using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using MILELOR.Cloud.POS;
using MILELOR.Tools.BLL;
using MILELOR.Tools.Model;
using MILELOR.Utility;

namespace MILELOR.Tools
{
    /// <summary>
    /// 单据选择 (common frame of the sheet pickers FrmInStore, FrmDInStore, FrmDOutStore,
    /// FrmStoreRequisition, FrmPFSale, FrmZPOrder, FrmSpecSheet, FrmVipSpecSheet, FrmPr and
    /// FrmSelectAdjustPrice): a sheet is searched by date and number, and its items go back to the
    /// print screens through SelItem.
    /// </summary>
    public class FrmSheetSel : Form
    {
        public event Action<List<bi_item>, string, bool> SelItem;
        /// <summary>The print screens re-read their stock option on it; these pickers take that option
        /// from the caller (isStock) and offer no switch of their own, so nothing raises it.</summary>
        public event Action GetParam;

        protected bool isStock;
        protected DateTimePicker dtpBegin;
        protected DateTimePicker dtpEnd;
        protected TextBox txtSheetNo;
        protected DataGridView dgvMaster;
        private Button btnQuery;
        private Button btnOk;
        private Button btnCancel;
        private BizItemInfo bizItemInfo = new BizItemInfo();

        public FrmSheetSel(bool isStock)
        {
            this.isStock = isStock;
            Text = "单据选择";
            Width = 760;
            Height = 480;
            StartPosition = FormStartPosition.CenterParent;
            var top = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 36 };
            dtpBegin = new DateTimePicker { Format = DateTimePickerFormat.Short, Width = 110, Value = DateTime.Today.AddDays(-7) };
            dtpEnd = new DateTimePicker { Format = DateTimePickerFormat.Short, Width = 110, Value = DateTime.Today };
            txtSheetNo = new TextBox { Width = 160 };
            btnQuery = new Button { Text = "查询" };
            btnOk = new Button { Text = "确定" };
            btnCancel = new Button { Text = "取消" };
            top.Controls.AddRange(new Control[] { new Label { Text = "日期", AutoSize = true }, dtpBegin, dtpEnd, new Label { Text = "单号", AutoSize = true }, txtSheetNo, btnQuery, btnOk, btnCancel });
            dgvMaster = new DataGridView { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect, MultiSelect = false };
            Controls.Add(dgvMaster);
            Controls.Add(top);
            btnQuery.Click += (s, e) => Query();
            btnOk.Click += (s, e) => Confirm();
            btnCancel.Click += (s, e) => Close();
            dgvMaster.CellDoubleClick += (s, e) => { if (e.RowIndex >= 0) Confirm(); };
            Load += (s, e) => Query();
        }

        /// <summary>Sheets of the picker's kind between the two dates (and of the number, if given).</summary>
        protected virtual IList QueryMasters(DateTime begin, DateTime end, string sheetNo) { return new List<object>(); }

        /// <summary>Items of the chosen sheet.</summary>
        protected virtual List<bi_item> QueryItems(object master) { return new List<bi_item>(); }

        /// <summary>Number of the chosen sheet (the memo handed on with the items).</summary>
        protected virtual string SheetNoOf(object master) { return string.Empty; }

        private void Query()
        {
            try
            {
                dgvMaster.DataSource = QueryMasters(dtpBegin.Value.Date, dtpEnd.Value.Date.AddDays(1).AddSeconds(-1), txtSheetNo.Text.Trim());
            }
            catch (Exception ex)
            {
                Log.WriteLog(GetType(), ex);
            }
        }

        private void Confirm()
        {
            try
            {
                if (dgvMaster.CurrentRow == null || dgvMaster.CurrentRow.DataBoundItem == null)
                {
                    MessageBoxEx.Show("请选择单据！", "", false);
                    return;
                }
                object master = dgvMaster.CurrentRow.DataBoundItem;
                List<bi_item> list = QueryItems(master);
                if (list.Count > 0)
                {
                    SelItem?.Invoke(list, SheetNoOf(master), false);
                    Close();
                }
                else
                {
                    MessageBoxEx.Show("没有选择任何商品！", "", false);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(GetType(), ex);
            }
        }

        /// <summary>The item of the local item table with the sheet's quantity, its 原价 (org_prc) its sale price as
        /// the print screens' own search gives it.</summary>
        protected List<bi_item> ToItems(IEnumerable<Tuple<int, decimal>> lines)
        {
            var list = new List<bi_item>();
            foreach (var line in lines)
            {
                bi_item item = bizItemInfo.GetItem(line.Item1);
                if (item == null) continue;
                item.item_qty = line.Item2;
                item.org_prc = item.sale_prc;
                list.Add(item);
            }
            return list;
        }
    }
}
