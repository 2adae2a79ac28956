/*
 * Lists print templates in a grid with a checkbox column and either uploads or deletes the checked
 * ones, depending on the transaction type passed to the constructor. In upload mode, Load fills
 * the grid from dic. In delete mode, Load asks the server, through BizNewPrintDownUp, for the
 * templates of the given mode type. The OK button turns the checked rows into sys_posprint_file
 * records and hands them to ModelUp or ModelDel, and a successful delete reloads the grid. The
 * caller must fill dic before the form loads, because it is read only once, in Load.
 */
using MILELOR.Tools.BLL;
using MILELOR.Tools.Model;
using MILELOR.Cloud.POS;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace MILELOR.Tools
{
    public partial class FrmLabNewPrint : Form
    {
        /// <summary>
        /// Keys are file paths; only their file-name part reaches the grid. Values are the template
        /// contents, kept in the hidden model_file column.
        /// </summary>
        public Dictionary<string, string> dic = new Dictionary<string, string>();
        /// <summary>
        /// Sent as the filter for the server query, and written as mode_type onto every uploaded
        /// record.
        /// </summary>
        string modeType = string.Empty;
        /// <summary>
        /// "0" means upload and "1" means delete; any other value leaves the grid empty and makes
        /// the OK button do nothing.
        /// </summary>
        string transType = "0";

        BizNewPrintDownUp bizNewPrint = new BizNewPrintDownUp();

        public FrmLabNewPrint(string _transType, string _modeType)
        {
            InitializeComponent();
            transType = _transType;
            modeType = _modeType;
        }

        private void FrmLabNewPrint_Load(object sender, EventArgs e)
        {        
            // The mode decides both how the grid is filled and which action the OK button later
            // runs, so Load and btnOk_Click branch on the same values.
            if (transType == "0")
            {
                this.btnOk.ButtonText = "上传";
                LoadModel();
            }
            else if (transType == "1")
            {
                this.lblTips.Text = "删除已上传模板数据";
                this.btnOk.ButtonText = "删除";
                QueryModel();
            }
        }

        void LoadModel()
        {
            try
            {
                // A null dic gives null?.Count, and null > 0 is false, so no rows are added.
                if (dic?.Count > 0)
                {
                    foreach (string key in dic.Keys)
                    {
                        // A key of "labels\tag1.txt" becomes "tag1.txt", which is used as both the
                        // shown name and the id.
                        string model_name = Path.GetFileName(key);

                        int row = this.dgvItemlist.Rows.Add();
                        DataGridViewRow dr = this.dgvItemlist.Rows[row];
                        dr.Cells["ColSeleded"].Value = true;
                        dr.Cells["model_name"].Value = model_name;
                        dr.Cells["model_id"].Value = model_name;
                        // Every row from a local file carries the currently signed-in operator.
                        dr.Cells["oper_id"].Value = SysPara.operId;
                        dr.Cells["model_file"].Value = dic[key];                       
                    }
                }
            }
            catch (Exception e)
            {
            }
        }

        void QueryModel()
        {
            try
            {
                // Clearing first keeps the reload after a delete from adding rows a second time.
                this.dgvItemlist.Rows.Clear();
                // oResult holds JSON text. It is parsed into a list only when the call succeeded
                // and the text is not blank; otherwise the grid stays empty.
                Result res = bizNewPrint.QueryModelList(modeType);
                if (res!=null && res.bResult && !string.IsNullOrWhiteSpace(res.oResult.ToStringEx()))
                {
                    List<sys_posprint_file> data = res.oResult.ToStringEx().ToObject<List<sys_posprint_file>>();
                    foreach (sys_posprint_file item in data)
                    {
                        int row = this.dgvItemlist.Rows.Add();
                        DataGridViewRow dr = this.dgvItemlist.Rows[row];
                        dr.Cells["ColSeleded"].Value = true;
                        dr.Cells["model_name"].Value = item.mode_name;
                        dr.Cells["model_id"].Value = item.mode_id;
                        dr.Cells["oper_id"].Value = item.oper_id;
                        dr.Cells["model_file"].Value = item.mode_file;
                        // model_type is filled only here. The delete path reads it back from the
                        // row, while the upload path uses modeType instead.
                        dr.Cells["model_type"].Value = item.mode_type;
                    }
                }
            }
            catch (Exception e)
            {
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            try
            {
                if (transType == "0")
                {
                    LabNewPirntUp();
                }
                else if(transType == "1")
                {
                    LabNewPirntDel();
                }            
            }
            catch (Exception ex)
            {
            }
        }

        void LabNewPirntUp()
        {
            try
            {
                // Commits a checkbox that is still being edited, so the loop reads its new value.
                dgvItemlist.EndEdit();
                List<sys_posprint_file> dataSave = new List<sys_posprint_file>();
                for (int row = 0; row < dgvItemlist.RowCount; row++)
                {
                    // Both loaders set this cell to true when a row is added, so it holds a bool.
                    if ((bool)dgvItemlist.Rows[row].Cells["ColSeleded"].Value)
                    {
                        sys_posprint_file saveData = new sys_posprint_file();
                        saveData.softid = SysPara.softid;
                        saveData.mode_id = dgvItemlist.Rows[row].Cells["model_id"].Value.ToStringEx();
                        saveData.mode_name = dgvItemlist.Rows[row].Cells["model_name"].Value.ToStringEx();
                        saveData.mode_file = dgvItemlist.Rows[row].Cells["model_file"].Value.ToStringEx();
                        saveData.oper_id = dgvItemlist.Rows[row].Cells["oper_id"].Value.ToStringEx();
                        saveData.mode_type = modeType;
                        dataSave.Add(saveData);
                    }
                }
                // When no row is checked, there is no server call and no message.
                if (dataSave?.Count > 0)
                {
                    Result result = bizNewPrint.ModelUp(dataSave);
                    // Success depends on oResult converting to true, not on bResult. If result is
                    // null, the failure message has an empty reason.
                    if (result!=null && result.oResult.ToBoolEx())
                    {
                        MessageBoxEx.Show("模板上传成功！");                        
                    }
                    else
                    {
                        MessageBoxEx.Show("模板上传失败：" + result?.errMsg);
                    }
                }
            }
            catch (Exception e)
            {
            }
        }

        void LabNewPirntDel()
        {
            try
            {
                dgvItemlist.EndEdit();
                List<sys_posprint_file> dataSave = new List<sys_posprint_file>();
                for (int row = 0; row < dgvItemlist.RowCount; row++)
                {
                    if ((bool)dgvItemlist.Rows[row].Cells["ColSeleded"].Value)
                    {
                        sys_posprint_file saveData = new sys_posprint_file();
                        saveData.softid = SysPara.softid;
                        saveData.mode_id = dgvItemlist.Rows[row].Cells["model_id"].Value.ToStringEx();
                        saveData.mode_name = dgvItemlist.Rows[row].Cells["model_name"].Value.ToStringEx();
                        saveData.mode_file = dgvItemlist.Rows[row].Cells["model_file"].Value.ToStringEx();
                        saveData.mode_type = dgvItemlist.Rows[row].Cells["model_type"].Value.ToStringEx();
                        saveData.oper_id = dgvItemlist.Rows[row].Cells["oper_id"].Value.ToStringEx();
                        dataSave.Add(saveData);
                    }
                }

                if (dataSave?.Count > 0)
                {
                    Result result = bizNewPrint.ModelDel(dataSave);
                    if (result!=null && result.oResult.ToBoolEx())
                    {
                        MessageBoxEx.Show("模板删除成功！");
                        // Queries the server again so the deleted templates leave the grid.
                        QueryModel();
                    }
                    else
                    {
                        MessageBoxEx.Show("模板删除失败：" + result?.errMsg);
                    }
                }
            }
            catch (Exception e)
            {
            }
        }


        //取消
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // On a form shown modally, setting DialogResult closes it.
            this.DialogResult = DialogResult.Cancel;
        }

        private void FrmLabNewPrint_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is on, so the form sees Escape even while the grid has focus.
            if (e.KeyCode == Keys.Escape)
            {
                this.DialogResult = DialogResult.Cancel;
            }
        }

        private void chkSelAll_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // The header checkbox starts checked, like every new row. This handler runs only
                // when its state changes, and it then copies the new state to all rows.
                bool selected = this.chkSelAll.Checked;
                for (int i = 0; i < this.dgvItemlist.Rows.Count; i++)
                {
                    this.dgvItemlist["ColSeleded", i].Value = selected;
                }
            }
            catch (Exception ex)
            {
            }
        }
    }
}
