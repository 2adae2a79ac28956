/*
 * Loads a delimited text file or an .xls sheet into a preview grid and lets the user choose source
 * columns (named A1, A2, …) on the left and target fields on the right. Import then pairs the two
 * lists by position. Each preview row becomes a bi_item, and in "clothing" trade mode items are
 * looked up for an id and merged by name, barcode and sub-number. The resulting list is raised
 * through the Import event before the form closes. The order and checks of the target fields are
 * restored on load from SysPara.Instance and written back in FormClosing under modelName, so a
 * mapping persists between openings.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Tools.BLL;
using MILELOR.Tools.Model;
using MILELOR.Cloud.POS;
using MILELOR.Utility;

namespace MILELOR.Tools
{
    /// <summary>
    /// 选择导入
    /// </summary>
    public partial class FrmPrintIpBarCode : Form
    {


        #region 窗体事件
        /// <summary>
        /// 窗体加载事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmPrintIpBarCode_Load(object sender, EventArgs e)
        {
            // Binds the separator combo first; its default selection (tab) is in place before any
            // file is browsed.
            InitCmdSplit();
            // With no field list passed in, the target grid stays empty and Import can only
            // succeed if no source column is checked either.
            if (listPrintEX != null)
            {
                dgvDuiYingLie.EndEdit();
                // Reorders listPrintEX so the fields saved last time come first, checked, followed
                // by the rest unchecked; the loop below adds rows in exactly that order.
                LoadCheckColumns(); //将已选择的列码放到原来位置
                foreach (PrintEx printModel in listPrintEX)
                {
                    int index = dgvDuiYingLie.Rows.Add();
                    DataGridViewRow row = dgvDuiYingLie.Rows[index];
                    row.Cells["ColNum"].Value = index + 1;
                    row.Cells["ColSel"].Value = printModel.IsChecked;
                    // The Tag carries the field name read by btnIm_Click and FormClosing; Value is
                    // only what is displayed.
                    row.Cells["ColFiledValue"].Tag = printModel.FieldName;
                    row.Cells["ColFiledValue"].Value = printModel.FieldValue;
                    row.Cells["ColLen"].Value = printModel.Length;
                }
            }
        }

        /// <summary>
        /// 选中保存的码列放到开头
        /// </summary>
        private void LoadCheckColumns()
        {
            if (listPrintEX == null) return;
            // Collects the reordered list; it replaces listPrintEX at the end, holding the same
            // PrintEx objects.
            List<PrintEx> newAddritem = new List<PrintEx>();
            //把上次打开保存的字段放到开头
            if (toolSet.PrintInputConfig.ConfigLst.Count > 0)
            {
                // Only the first saved entry whose ModelName equals modelName is used.
                PrintInput item = toolSet.PrintInputConfig.ConfigLst.FirstOrDefault(p => p.ModelName == modelName);
                if (item != null && item.DestColumn.Any())
                {
                    foreach (string fieldName in item.DestColumn)
                    {
                        // Saved names with no matching field are skipped, so a removed field does
                        // not break the restore.
                        var find = listPrintEX.FirstOrDefault(x => x.FieldName == fieldName);
                        if (find != null)
                        {
                            find.IsChecked = true;
                            newAddritem.Add(find);
                        }
                    }
                    var leftItem = listPrintEX.Except(newAddritem).ToList();
                    // Example: saved [B, D] over fields [A, B, C, D] gives [B✓, D✓, A, C]; the
                    // leftovers are appended with IsChecked forced to false.
                    AddPrintColumns(newAddritem, leftItem);
                }
                else
                {
                    // With no usable saved entry for this model, every field is appended unchecked
                    // in its original order.
                    AddPrintColumns(newAddritem, listPrintEX);
                }
            }
            else
            {
                AddPrintColumns(newAddritem, listPrintEX);
            }
            listPrintEX = newAddritem;
        }

        /// <summary>
        /// Appends each source item to listData in order and overwrites its IsChecked with bChecked
        /// (false by default), changing the shared PrintEx objects themselves.
        /// </summary>
        private void AddPrintColumns(List<PrintEx> listData, List<PrintEx> listSource, bool bChecked = false)
        {
            foreach (var item in listSource)
            {
                item.IsChecked = bChecked;
                listData.Add(item);
            }
        }
        #endregion


        #region txt导入

        #region 忽略标题

        /// <summary>
        /// 忽略标题
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cbxTitle_CheckedChanged(object sender, EventArgs e)
        {
            // Re-reads the current file so the header choice applies; before any file is chosen
            // openFilename is empty and FileToDgv returns at once.
            FileToDgv(openFilename, strSplicChar);
        }
        #endregion

        #region 把文本导进表格
        /// <summary>
        /// 把文本导进表格
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        public DataTable FileToDgv(string filePath, char strSplicChar)
        {
            // Returns null without touching the grids when no file has been chosen.
            if (string.IsNullOrEmpty(filePath)) return null;

            DataTable data = new DataTable();
            try
            {
                // Both branches add one pick row per column, so the pick grid must be emptied
                // before reading.
                dgvDaoRuLie.Rows.Clear();
                txtFile.Text = "";

                // The extension is compared lower-cased, so ".TXT" and ".Xls" are accepted too.
                string type = Path.GetExtension(filePath);
                if (type.ToLower() == ".txt")
                {
                    // Reads the file as UTF-8, one line at a time.
                    System.IO.StreamReader sr = new System.IO.StreamReader(filePath, System.Text.Encoding.UTF8);
                    String input;
                    string strCol = "";
                    int iFirstLine = 0; //是否存储的内容的第一行
                    int iIndex = 0; //数据行的顺序
                    while ((input = sr.ReadLine()) != null)
                    {
                        // Blank lines are skipped and do not advance iIndex, so they neither count
                        // as the header nor get a sequence number.
                        if (string.IsNullOrEmpty(input)) continue;

                        // B0251©ACK446©51.00 兼容空行
                        string strLine = input;
                        if (string.IsNullOrEmpty(strLine))
                        {
                            continue;
                        }
                        string[] oneline = strLine.Split(strSplicChar);
                        // The column set is fixed by the first non-blank line: SeqNo plus A1..An,
                        // and one checked pick row per column whose Tag and Value are that A-name,
                        // which btnIm_Click and the check handlers use as the preview column name.
                        if (iFirstLine == 0)
                        {
                            data.Columns.Add("SeqNo");
                            for (int i = 0; i < oneline.Length; i++)
                            {
                                strCol = "A" + (i + 1);
                                data.Columns.Add(strCol);

                                int index = dgvDaoRuLie.Rows.Add();
                                DataGridViewRow row = dgvDaoRuLie.Rows[index];
                                row.Cells["ColNumer"].Value = i + 1;
                                row.Cells["ColSelect"].Value = true;
                                row.Cells["ColFiledValues"].Tag = strCol;
                                row.Cells["ColFiledValues"].Value = strCol;
                            }

                            iFirstLine = 1;
                        }
                        // With the title box checked the first non-blank line (iIndex 0) only
                        // defines the columns and is not added as data.
                        if ((cbxTitle.Checked && iIndex > 0) || !cbxTitle.Checked)
                        {
                            DataRow dr = data.NewRow();
                            // SeqNo is the running line count, so with the header skipped the
                            // first data row shows 1.
                            dr[0] = iIndex;
                            for (int n = 1; n <= data.Columns.Count - 1; n++)
                            {
                                // Shorter lines leave trailing cells null and extra fields in
                                // longer lines are dropped; e.g. with columns A1..A3, the line
                                // "x,y" gives A1=x, A2=y, A3=null.
                                if (n <= oneline.Length)
                                    dr[n] = oneline[n - 1];
                                else
                                    dr[n] = null;
                            }

                            data.Rows.Add(dr);
                        }

                        iIndex++;
                        // The path is shown only once at least one line has been read, so an empty
                        // file leaves the box blank.
                        txtFile.Text = filePath;

                    }
                    sr.Close();

                }
                else if (type.ToLower() == ".xls")
                {
                    // The Excel path builds its own pick rows and table in the same A1..An layout.
                    data = ImportFromExcel(filePath);
                }

                // The first bound column holds the sequence number; it is relabelled and made
                // read-only so only data cells can be edited.
                dgvList.DataSource = data;
                dgvList.Columns[0].HeaderText = "序号";
                dgvList.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.ColumnHeader;
                dgvList.Columns[0].ReadOnly = true;
            }
            catch (Exception ex)
            {
                // On failure the path and pick rows are cleared, the error is logged and shown,
                // and whatever table was built so far is returned.
                txtFile.Text = "";
                dgvDaoRuLie.Rows.Clear();
                MILELOR.Utility.Log.WriteLog("导入异常", ex);
                MessageBoxEx.Show("导入异常！");
            }
            return data;
        }
        #endregion

        #region  获取excel数据放到DateTable中
        /// <summary>
        /// Reads only the first sheet of a legacy binary .xls workbook with NPOI's HSSF reader.
        /// </summary>
        public DataTable ImportFromExcel(string strFileName)
        {
            // 读文件
            NPOI.HSSF.UserModel.HSSFWorkbook workbook;
            // The whole workbook is parsed inside the using block, so the file is released before
            // the rows are read.
            using (FileStream fs = new FileStream(strFileName, FileMode.Open, FileAccess.Read))
            {
                workbook = new NPOI.HSSF.UserModel.HSSFWorkbook(fs);
            }
            NPOI.SS.UserModel.ISheet sheet = workbook.GetSheetAt(0);
            System.Collections.IEnumerator rows = sheet.GetRowEnumerator();

            // 第1行为标题
            NPOI.SS.UserModel.IRow headerRow = sheet.GetRow(0);
            // LastCellNum is one past the last cell index, so it equals the column count taken
            // from sheet row 0.
            int cellCount = headerRow.LastCellNum;

            // 显示的行号和excel的行号一致
            DataTable dt = new DataTable();

            //序号列
            dt.Columns.Add("ColNumber");//序号
            string strCol = "";
            // 添加列
            for (int j = 0; j < cellCount; j++)
            {
                // Columns are named A1..An as in the text path, so the mapping in btnIm_Click
                // works the same for both file types.
                strCol = string.Format("A{0}", j + 1);

                int index = dgvDaoRuLie.Rows.Add();
                DataGridViewRow row = dgvDaoRuLie.Rows[index];
                row.Cells["ColNumer"].Value = j + 1;
                row.Cells["ColSelect"].Value = true;
                row.Cells["ColFiledValues"].Tag = strCol;
                row.Cells["ColFiledValues"].Value = strCol;

                dt.Columns.Add(strCol);

            }

            //标题处理
            int tabIndex = 0;
            if (cbxTitle.Checked)
            {
                // Skipping the title drops the first physical row of the sheet.
                tabIndex = sheet.FirstRowNum + 1;//如果忽略选择一行标题的话
            }
            else
            {
                tabIndex = sheet.FirstRowNum;
            }

            // LastRowNum is inclusive; rows that do not exist come back null and are skipped.
            for (int i = tabIndex; i <= sheet.LastRowNum; i++)
            {
                NPOI.SS.UserModel.IRow row = sheet.GetRow(i);
                if (row == null) continue;
                DataRow dr = dt.NewRow();


                // The sequence column holds the 0-based sheet row index, so with the title skipped
                // the first data row shows 1.
                dr[0] = i;
                // Sheet cell j goes to table column j+1 because column 0 is the sequence; cells at
                // or beyond cellCount are ignored and empty cells stay null.
                for (int j = row.FirstCellNum; j < cellCount; j++)
                {

                    if (row.GetCell(j) != null)
                        dr[j + 1] = Convert.ToString(row.GetCell(j)).ToString();
                }
                dt.Rows.Add(dr);
            }
            return dt;
        }
        #endregion

        #region 初始化分隔符下拉框
        /// <summary>
        /// 初始化分隔符下拉框
        /// </summary>
        private void InitCmdSplit()
        {
            // The values 0..2 match the SelectedIndex checks in btnOpen_Click, so the entries must
            // stay in this order.
            Dictionary<string, int> dic = new Dictionary<string, int>();
            dic.Add("逗号", 0);
            dic.Add("制作表符", 1);
            dic.Add("自定义", 2);

            BindingSource s = new BindingSource();
            s.DataSource = dic;

            cmbdivision.DataSource = s;
            cmbdivision.DisplayMember = "key";
            cmbdivision.ValueMember = "value";
            cmbdivision.SelectedValue = 1;
        }


        /// <summary>
        /// 分隔符下拉框切换
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbdivision_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 2 is the custom entry; the one-character text box is shown only for it.
            if (cmbdivision.SelectedIndex == 2)
            {
                txtSplicChar.Visible = true;
            }
            else
            {
                txtSplicChar.Visible = false;
            }
        }
        #endregion

        #region  全选栏位
        /// <summary>
        /// 全选导入字段
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkSelAll_CheckedChanged(object sender, EventArgs e)
        {
            bool bCheck = this.chkSelAll.Checked;
            // Sets the check on every target row, so all target fields take part in the positional
            // pairing.
            for (int i = 0; i < dgvDuiYingLie.Rows.Count; i++)
            {
                dgvDuiYingLie["ColSel", i].Value = bCheck;
            }
        }


        /// <summary>
        /// 全选导入栏位
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkSelAll2_CheckedChanged(object sender, EventArgs e)
        {
            // Pick rows exist only after a file has been loaded, so before that the loop does
            // nothing.
            bool bCheck = this.chkSelAll2.Checked;
            for (int i = 0; i < dgvDaoRuLie.Rows.Count; i++)
            {
                string fieldValues = Utils.ToStringEx(dgvDaoRuLie["ColFiledValues", i].Value);
                dgvDaoRuLie["ColSelect", i].Value = bCheck;
                // Also shows or hides the matching preview column, keeping the preview limited to
                // the columns that will be imported.
                dgvList.Columns[fieldValues].Visible = (bool)dgvDaoRuLie["ColSelect", i].Value;
            }
        }
        #endregion

        #region 浏览选择导入
        /// <summary>
        /// 浏览
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOpen_Click(object sender, EventArgs e)
        {
            // Reset before the dialog so that cancelling leaves no file, and a later title toggle
            // then reads nothing.
            openFilename = string.Empty;
            strSplicChar =',';
            openFileDia.Filter = "文本文件(*.txt)|*.txt|Excel文件(*.xls)|*.xls";
            openFileDia.FilterIndex =0;
            openFileDia.FileName =".txt";
            if (openFileDia.ShowDialog() == DialogResult.OK)
            {
                //新导入重置
                int iSelected = cmbdivision.SelectedIndex;
                if (iSelected == 0)
                {
                    strSplicChar = ',';
                }
                else if (iSelected == 1)
                {
                    strSplicChar = '\t';
                }
                else if (iSelected == 2)
                {
                    string splitText = Utils.ToStringEx(txtSplicChar.Text);
                    if (splitText.Length != 1)
                    {
                        MessageBoxEx.Show(this, "分隔符没有选择");
                        return;
                    }
                    // Convert.ToChar(string) accepts exactly one character, so longer text is
                    // refused above.
                    strSplicChar = Convert.ToChar(splitText);
                }

                if (strSplicChar.ToString().Length == 0)
                {
                    MessageBoxEx.Show(this, "分隔符没有选择");
                    return;
                }

                // Remembered so the title checkbox can re-read the same file with the same
                // separator.
                openFilename = openFileDia.FileName;
                DataTable dt = FileToDgv(openFilename, strSplicChar);
            }
        }
        #endregion
        #endregion

        #region 上移下移

        /// <summary>
        /// 复制实体
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="obj"></param>
        /// <returns></returns>
        private T CopyEntity<T>(T obj)
        {
            // Makes a deep copy by an XML serialize and deserialize round trip; T must be
            // XML-serializable, and any failure yields default(T) (null for reference types).
            try
            {
                using (MemoryStream stream = new MemoryStream())
                {
                    System.Xml.Serialization.XmlSerializer serializer = new System.Xml.Serialization.XmlSerializer(typeof(T));
                    serializer.Serialize(stream, obj);
                    stream.Seek(0, SeekOrigin.Begin);
                    return (T)serializer.Deserialize(stream);
                }
            }
            catch (Exception)
            {
            }
            return default(T);
        }

        private void btnUp_Click(object sender, EventArgs e)
        {
            // Order matters because btnIm_Click pairs the n-th checked target with the n-th
            // checked source.
            if (dgvDuiYingLie.SelectedRows.Count == 0) return;
            DataGridViewRow oldRow = dgvDuiYingLie.SelectedRows[0];
            int iupindex = oldRow.Index;
            if (iupindex < 1) return;
            iupindex--;
            DataGridViewRow selectedRow = oldRow;
            oldRow.Cells[0].Value = iupindex;
            // The same row object is removed and reinserted one place higher, then reselected so
            // repeated clicks keep moving it.
            dgvDuiYingLie.Rows.Remove(oldRow);
            dgvDuiYingLie.Rows.Insert(iupindex, selectedRow);
            dgvDuiYingLie.Rows[iupindex].Selected = true;
        }

        private void btnDown_Click(object sender, EventArgs e)
        {
            if (dgvDuiYingLie.SelectedRows.Count == 0) return;
            DataGridViewRow oldRow = dgvDuiYingLie.SelectedRows[0];
            int iupindex = oldRow.Index;
            // The last row cannot move down.
            if (iupindex + 1 >= dgvDuiYingLie.Rows.Count) return;
            iupindex++;
            DataGridViewRow selectedRow = oldRow;
            dgvDuiYingLie.Rows.Remove(oldRow);
            dgvDuiYingLie.Rows.Insert(iupindex, selectedRow);
            dgvDuiYingLie.Rows[iupindex].Selected = true;
        }

        /// <summary>
        /// 列名选中
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvDuiYingLie_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Flips the check of the selected row (the grid selects whole rows, one at a time);
            // the cast expects the cell to hold a bool.
            bool bCheck = (bool)dgvDuiYingLie.SelectedRows[0].Cells["ColSel"].Value;
            dgvDuiYingLie.SelectedRows[0].Cells["ColSel"].Value = !bCheck;
        }


        private void dgvDaoRuLie_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // The pick row's Value is the preview column name, so unchecking also hides that
            // column in the preview.
            string fieldValues = Utils.ToStringEx(dgvDaoRuLie["ColFiledValues", dgvDaoRuLie.SelectedRows[0].Index].Value);
            bool bCheck = (bool)dgvDaoRuLie.SelectedRows[0].Cells["ColSelect"].Value;
            dgvDaoRuLie.SelectedRows[0].Cells["ColSelect"].Value = !bCheck;

            dgvList.Columns[fieldValues].Visible = !bCheck;
        }
        #endregion


        #region 自定义的代码

        #region 属性声明
        /// <summary>
        /// 工具包菜单
        /// </summary>
        private ToolSetupSet toolSet
        {
            get
            {
                // Every access returns the shared settings object that SysPara.SaveSetupSet writes
                // out.
                return SysPara.Instance;
            }
        }
        /// <summary>
        /// Key under which the checked target fields are saved and restored.
        /// </summary>
        string modelName = string.Empty;
        ///打印扩展实体
        List<PrintEx> listPrintEX = null;

        /// <summary>
        /// Last file loaded, re-read when the title checkbox changes.
        /// </summary>
        string openFilename = string.Empty;
        /// <summary>
        /// 分隔符
        /// </summary>
        char strSplicChar = ',';

        /// <summary>
        /// Used once per preview row in clothing mode to look up the stored item.
        /// </summary>
        BizItemInfo bizIteminfo = new BizItemInfo();
        #endregion

        #region 构造方法
        /// <summary>
        /// 选择导入
        /// </summary>
        /// <param name="_listPrintEX"></param>
        /// <param name="_modelName"></param>
        public FrmPrintIpBarCode(List<PrintEx> _listPrintEX, string _modelName)
        {
            // Stored before InitializeComponent; they are first read in the Load handler.
            listPrintEX = _listPrintEX;
            modelName = _modelName;
            InitializeComponent();

            dgvDaoRuLie.AllowUserToResizeRows = false;
            dgvDuiYingLie.AllowUserToResizeRows = false;
            dgvList.AllowUserToResizeRows = false;
        }
        #endregion

        #region  选择导入的主方法
        /// <summary>
        /// 选择导入
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnIm_Click(object sender, EventArgs e)
        {

            try
            {
                //选择导入的列名
                List<string> strFieldName = new List<string>();
                //需要对应的字段
                List<string> strBasicFieldName = new List<string>();

                // Collects the A-names of the checked source columns in grid order.
                for (int i = 0; i < dgvDaoRuLie.Rows.Count; i++)
                {

                    if ((bool)dgvDaoRuLie["ColSelect", i].Value)
                    {
                        strFieldName.Add(Utils.ToStringEx(dgvDaoRuLie["ColFiledValues", i].Tag));
                    }
                }



                // Collects the field names of the checked targets in their current,
                // user-adjustable order.
                for (int i = 0; i < dgvDuiYingLie.Rows.Count; i++)
                {
                    if ((bool)dgvDuiYingLie["ColSel", i].Value)
                    {
                        strBasicFieldName.Add(Utils.ToStringEx(dgvDuiYingLie["ColFiledValue", i].Tag));
                    }
                }

                // Pairing is by position. E.g. sources [A1, A3] with targets [item_barcode,
                // colprintnum] take the barcode from A1 and the quantity from A3, so the counts
                // must match.
                if (strFieldName.Count != strBasicFieldName.Count)
                {
                    MessageBoxEx.Show("导入列与对应列数量不一致");
                    return;
                }
                List<bi_item> list1 = new List<bi_item>();
                // Every preview row becomes an item, including rows whose cells are all empty.
                for (int row = 0; row < dgvList.Rows.Count; row++)
                {
                    var bi_item = new bi_item();
                    bi_item.softid = SysPara.softid;

                    for (int i = 0; i < strBasicFieldName.Count; i++)
                    {
                        string basicFieldName = strBasicFieldName[i];
                        // A target row with no field name leaves its paired source column unused.
                        if (string.IsNullOrEmpty(basicFieldName)) continue;

                        string fieldName = strFieldName[i];
                        DataGridViewCell cell = dgvList[fieldName, row];
                        // Lower-cased, so target names match the cases below regardless of their
                        // case.
                        basicFieldName = basicFieldName.ToLower();
                        if (basicFieldName == "item_subno")
                        {
                            bi_item.item_subno = Utils.ToStringEx(cell.Value);
                        }
                        else if (basicFieldName == "item_barcode")
                        {
                            bi_item.item_barcode = Utils.ToStringEx(cell.Value);
                        }
                        else if (basicFieldName == "colprintnum")
                        {
                            // The print quantity is written to both item_qty and item_stock.
                            bi_item.item_stock = bi_item.item_qty = Utils.ToDecimal(cell.Value);
                        }
                        else if (basicFieldName == "sale_prc")
                        {
                            // The price is taken from the file only when the replace-price box is
                            // checked; otherwise sale_prc keeps its default.
                            if (cbxPrice.Checked)
                            {
                                bi_item.sale_prc = Utils.ToDecimal(cell.Value);
                            }
                        }

                        if (!string.IsNullOrWhiteSpace(SysPara.posTrade) && SysPara.posTrade.ToLower() == "clothing")
                        {
                            //新加入
                            if (basicFieldName == "color_name")
                            {
                                bi_item.color_name = Utils.ToStringEx(cell.Value);
                            }
                            else if (basicFieldName == "cm_name")
                            {
                                bi_item.cm_name = Utils.ToStringEx(cell.Value);
                            }
                            else if (basicFieldName == "colorcm_bar")
                            {
                                bi_item.colorcm_bar = Utils.ToStringEx(cell.Value);
                            }
                            else if (basicFieldName == "color_id")
                            {
                                bi_item.color_id = Utils.ToIntEx(cell.Value);
                            }
                            else if (basicFieldName == "cm_id")
                            {
                                bi_item.cm_id = Utils.ToIntEx(cell.Value);
                            }
                        }
                    }

                    if (!string.IsNullOrWhiteSpace(SysPara.posTrade) && SysPara.posTrade.ToLower() == "clothing")
                    {
                        // This lookup runs once per row, after every mapped field is set, and
                        // decides item_id. Colour and size from the lookup are filled in only
                        // when no positive id was mapped from the file.
                        var list = bizIteminfo.GetItemInfoList2(bi_item);
                        // A null or empty lookup result leaves item_id and the mapped colour and
                        // size unchanged.
                        if (list?.Count > 0)
                        {
                            bi_item item = list.FirstOrDefault();
                            if (item != null)
                            {
                                bi_item.item_id = item.item_id;
                                if (bi_item.color_id <= 0)
                                {
                                    bi_item.color_id = item.color_id;
                                    bi_item.color_name = item.color_name;
                                }

                                if (bi_item.cm_id <= 0)
                                {
                                    bi_item.cm_id = item.cm_id;
                                    bi_item.cm_name = item.cm_name;
                                }
                            }
                        }
                    }

                    list1.Add(bi_item);
                }
                List<bi_item> list2 = new List<bi_item>();
                if (!string.IsNullOrWhiteSpace(SysPara.posTrade) && SysPara.posTrade.ToLower() == "clothing")
                {
                    foreach (var item in list1)
                    {
                        var existnullitem = (bi_item)null;
                        // Items with blank name, barcode and sub-number are never merged; each one
                        // stays separate.
                        var temptaglst = string.IsNullOrWhiteSpace(item.item_name) && string.IsNullOrWhiteSpace(item.item_barcode) && string.IsNullOrWhiteSpace(item.item_subno);
                        if (!temptaglst)
                        {
                            // Merges into an earlier kept item with the same name, barcode and
                            // sub-number.
                            existnullitem = list2.FirstOrDefault(t => t.item_name == item.item_name && t.item_barcode == item.item_barcode && t.item_subno == item.item_subno);
                        }
                        // Example: item 12, colour 3, size 5, colour-size bar "X1", quantity 2
                        // with names red and M gives "12_3_5_X1:2|red|M"; the quantity passes
                        // through Utils.ToIntEx.
                        var itemqtys = $"{item.item_id}_{item.color_id}_{item.cm_id}_{item.colorcm_bar}:{Utils.ToIntEx(item.item_qty)}|{item.color_name}|{item.cm_name}";
                        if (existnullitem != null)
                        {
                            // E.g. rows with the same barcode and quantities 2 and 3 become one
                            // item with quantity 5 and stock 5, and their two segments joined by
                            // ";" in qtys.
                            existnullitem.item_qty += item.item_qty;
                            existnullitem.item_stock = existnullitem.item_qty;
                            existnullitem.qtys = existnullitem.qtys + ";" + itemqtys;
                        }
                        else
                        {
                            item.qtys = itemqtys;
                            list2.Add(item);
                        }
                    }
                }
                // list2 has items only in clothing mode with at least one row; otherwise the
                // unmerged list is raised.
                if (list2.Count > 0)
                {
                    Import(list2);
                }
                else
                {
                    Import(list1);
                }

                // Closing runs FormClosing, which saves the current target mapping.
                Close();
            }
            catch (Exception ex)
            {
                // On any error the form stays open so the user can adjust the mapping and retry.
                MILELOR.Utility.Log.WriteLog(this.GetType(), ex);
                MessageBoxEx.Show("导入异常！");
            }
        }

        #endregion


        #region 关闭窗口
        /// <summary>
        /// 取消导入
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void bntex2_Click(object sender, EventArgs e)
        {
            // Cancelling also goes through FormClosing, so the mapping is saved whether or not
            // anything was imported.
            this.Close();
        }
        #endregion

        #region 快捷键事件
        /// <summary>
        /// 快捷键 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmPrintIpBarCode_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is on, so the form sees Escape even while a grid or text box has focus.
            switch (e.KeyCode)
            {
                case Keys.Escape:
                    bntex2_Click(sender, e);
                    break;
                default:
                    break;
            }
        }
        #endregion

        #region 选择导入

        /// <summary>
        /// 选择导入
        /// </summary>
        public event Action<List<bi_item>> Import;

        private void FrmPrintIpBarCode_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Rebuilds this model's saved entry from the current target grid; the saved order is
            // the order LoadCheckColumns restores.
            try
            {
                // Creates the config containers on first use so the lookup and add below have
                // something to work on.
                if (toolSet.PrintInputConfig == null) toolSet.PrintInputConfig = new PrintInputConfig();
                if (toolSet.PrintInputConfig.ConfigLst == null) toolSet.PrintInputConfig.ConfigLst = new List<PrintInput>();
                PrintInput g = toolSet.PrintInputConfig.ConfigLst.Find(p => p.ModelName == modelName);
                if (g != null)
                {
                    // Only the first entry for this model is removed before the new one is added.
                    toolSet.PrintInputConfig.ConfigLst.Remove(g);
                }

                PrintInput updateItem = new PrintInput();
                updateItem.ModelName = modelName;
                updateItem.DestColumn = new List<string>();
                for (int i = 0; i < dgvDuiYingLie.Rows.Count; i++)
                {
                    // ToBoolEx is used here rather than a cast, so an unset check value is read
                    // without a cast.
                    if (Utils.ToBoolEx(dgvDuiYingLie["ColSel", i].Value))
                    {
                        string fieldName = Utils.ToStringEx(dgvDuiYingLie["ColFiledValue", i].Tag);
                        updateItem.DestColumn.Add(fieldName);
                    }
                }
                toolSet.PrintInputConfig.ConfigLst.Add(updateItem);
                // Writes the settings out; any failure is only logged, and the form still closes.
                SysPara.SaveSetupSet();
            }
            catch (Exception ex)
            {
                MILELOR.Utility.Log.WriteLog(this.GetType(), ex);
            }

        }
        #endregion

        #endregion
    }
}
