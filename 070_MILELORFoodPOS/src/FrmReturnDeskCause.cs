/*
 * Loads the cause list when the form opens and binds it to the grid. The list comes from
 * BizSysCode for the current softId, code type "7", page 1. On OK, the selected row's code_value
 * goes to the saleRetDeskEvent subscriber, and the dialog closes with DialogResult OK.
 */
using MILELOR.Food.ControlEx;
using MILELOR.Food.Model;
using MILELOR.Food.POS.BLL;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
namespace MILELOR.Food.POS
{
    /// <summary>
    /// 退台原因设置
    /// </summary>
    public partial class FrmReturnDeskCause : MILELOR.Food.POS.Base.FormBase
    {
        /// <summary>
        /// 退台原因信息
        /// </summary>
        public event Action<string> saleRetDeskEvent;

        public FrmReturnDeskCause()
        {
            InitializeComponent();
        }
        private void FrmReturnDeskCause_Load(object sender, EventArgs e)
        {
            //获取退台原因
            PageQueryResult<sys_codeParam> ret = BizSysCode.GetSysCodeValue(SysParam.softId, "7", 1);//"7"退台原因Type
            // The grid is bound only when iPageSize is positive and the list is non-null.
            // Otherwise it stays empty, so OK later shows the prompt and closes with Cancel.
            if (ret.iPageSize > 0)
            {
                List<sys_codeParam> lstResult = ret.LstResult;
                if (lstResult != null)
                    this.dgvReturnCause.DataSource = lstResult;
            }
        }

        private void btnexOk_Click(object sender, EventArgs e)
        {
            // With no subscriber, the dialog closes with Cancel and no selection check runs.
            if (saleRetDeskEvent != null)
            {
                if (dgvReturnCause != null && dgvReturnCause.Rows.Count > 0 && dgvReturnCause.SelectedRows.Count > 0)
                {
                    // Always reads the first selected row, which the check above ensures
                    // exists. Only code_value is passed back, through the event.
                    saleRetDeskEvent(Utils.ToStringEx(dgvReturnCause.SelectedRows[0].Cells["col_code_value"].Value));
                    this.DialogResult = DialogResult.OK;
                }
                else
                {
                    MessageBoxEx.Show(this, "请先设置退菜原因！");
                    this.DialogResult = DialogResult.Cancel;
                }
            }
            else
                this.DialogResult = DialogResult.Cancel;

            this.Close();
        }
        /// <summary>
        /// Closes without raising the event and without setting DialogResult here.
        /// </summary>
        private void btnexEse_Click(object sender, EventArgs e)
        {
            this.Close();
        }


    }
}
