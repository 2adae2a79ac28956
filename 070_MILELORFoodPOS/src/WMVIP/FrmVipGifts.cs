/*
 * Shows a caller-supplied list of member gift vouchers in a read-only grid and returns the one the
 * user picks. The caller must assign wMVipGifts before the form loads. Selecting a row copies its
 * voucher code into code, and the confirm button closes with DialogResult.OK only once code holds
 * a value.
 */
using MILELOR.Food.ControlEx;
using MILELOR.Food.POS.Base;
using MILELOR.Food.POS.ServiceModel.WMVIP;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace MILELOR.Food.POS.WMVIP
{
    public partial class FrmVipGifts : FormBase
    {
        /// <summary>
        /// Must be set before showing the form, since Load reads its Count.
        /// </summary>
        public List<WMGiftInfo> wMVipGifts;

        /// <summary>
        /// 选中的礼券编号
        /// </summary>
        public string code { get; set; }
        public FrmVipGifts()
        {
            InitializeComponent();
        }

        private void FrmVipGifts_Load(object sender, EventArgs e)
        {
            
            for (int i = 0; i < wMVipGifts.Count; i++)
            {
                // Only entries with status 0 become rows; every other entry is skipped.
                if (wMVipGifts[i].status == 0)
                    dataGridViewEx.Rows.Add(wMVipGifts[i].code, wMVipGifts[i].title, wMVipGifts[i].GetTypeName(), wMVipGifts[i].remark, wMVipGifts[i].beginDate, wMVipGifts[i].expiryDate);
            }
        }

        private void butSure_Click(object sender, EventArgs e)
        {
            // code stays empty until a row is selected, so an empty grid stops here.
            if (string.IsNullOrEmpty(code))
            {
                MessageBoxEx.Show("礼券编号为空，请选择一张礼券！");
                return;
            }

            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// 取消按钮 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCloseGitFrm_Click(object sender, EventArgs e)
        {
            // Closes without setting OK, so a modal caller sees Cancel.
            this.Close();
        }

        /// <summary>
        /// 选择行事件响应
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataGridViewEx_SelectionChanged(object sender, EventArgs e)
        {
            dataGridViewEx.EndEdit();
            if (dataGridViewEx.SelectedRows.Count > 0)
            {
                // Reads the current row's giftno cell; with single full-row selection this is the
                // selected row.
                code = dataGridViewEx.Rows[dataGridViewEx.CurrentRow.Index].Cells["giftno"].Value.ToString();

            }
        }
    }
}
