/*
 * Collects goods items into a grid and prints labels for the checked rows through a print service
 * on the local machine. Rows come either from the select-items dialog or from a keyword search run
 * on a worker thread behind a wait dialog; both paths go through AddItem, which skips items
 * already listed. Each row keeps its small-unit and large-unit prices and barcodes in hidden
 * columns, and picking a unit in the unit combo copies one set into the visible columns. Print and
 * preview check the selection, printer and template, build a DataTable from the checked rows, and
 * NewPrintPrintData restarts the print service, posts the rows as an encoded XML command and reads
 * a JSON reply. The template combo is filled from the files of a template folder, and the
 * configured template name is preselected when present.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using MILELOR.Food.ControlEx;
using MILELOR.Food.Model;
using MILELOR.Food.Tools.BLL;
using MILELOR.Food.Tools.Model;
using MILELOR.Utility;

namespace MILELOR.Food.Tools
{
    public partial class FrmPrintbarCode : Form
    {
        #region 构造函数

        /// <summary>
        /// Lets worker threads reach controls without WinForms raising a cross-thread exception (the
        /// search in btnSech_Click fills the grid through Invoke; the select-items dialog's search
        /// still sets its page control from its thread). It must be set before any control is created.
        /// </summary>
        public FrmPrintbarCode()
        {  
            Control.CheckForIllegalCrossThreadCalls = false;
            InitializeComponent();
        }
        
        #endregion


        #region 系统主要的相关操作
        private void label2_Click(object sender, EventArgs e)
        {
            // The large "X" label on the orange toolbar is this borderless form's only close
            // control.
            this.Close();
        }

        private void toolSelItem_Click(object sender, EventArgs e)
        {
            try
            {
                // The dialog raises SelItem with the chosen items, and AddItem appends them to the
                // grid while the dialog is still open; ShowDialog returns only when the user
                // closes it.
                FrmSelItemInfo frmS = new FrmSelItemInfo();
                frmS.SelItem += AddItem;
                frmS.ShowDialog();
            }
            catch (Exception ex)
            {
                // Any failure while opening the dialog or adding items is only logged; the grid
                // keeps whatever rows were added before the exception.
                Log.WriteLog(typeof(FrmPrintbarCode), ex);
            }
        }
        #endregion


        #region 检索商品数据
        /// <summary>
        /// Shared between btnSech_Click and the worker: each search creates a new thread and a new
        /// wait dialog, and CloseWait closes the dialog held here.
        /// </summary>
        Thread thread;//档案检索线程
        FrmWait frmWait;//等待提示
        private bool selectType = false;
        /// <summary>
        /// 新增品种
        /// </summary>
        /// <param name="listBi_item"></param>
        /// <param name="isQuote"></param>
        private void AddItem(List<bi_itemParam> listBi_item, bool isQuote = false)
        {
            try
            {
                // A null or empty list adds nothing.
                if (listBi_item != null && listBi_item.Count > 0)
                {
                    foreach (bi_itemParam bi in listBi_item)
                    {
                        // Items are matched by item_id, so choosing an item already in the grid,
                        // from either the dialog or a search, leaves its existing row and edits
                        // unchanged.
                        if (IsExistDG(bi.item_id))
                        {
                            continue;
                        }
                        #region 添加DataGridView
                        // Every value below goes to the last row, the one just added, through
                        // index Rows.Count - 1.
                        DGItem.Rows.Add();
                        // The row number is the row count after the add, so it is 1-based: the
                        // first row shows 1 and the fifth shows 5.
                        DGItem["Col_No", DGItem.Rows.Count - 1].Value = DGItem.Rows.Count;
                        // The first row's 序号 became the current cell, and began its edit, while empty. Mono's EndEdit
                        // commits an unchanged cell (.NET's leaves it) and failed on the empty one: the edit now holds the number.
                        if (DGItem.Rows.Count == 1) DGItem.RefreshEdit();
                        // New rows start checked, matching the select-all box, which also starts
                        // checked, so they are printed unless the user unticks them.
                        DGItem["ColSeled", DGItem.Rows.Count - 1].Value = true;
                        DGItem["item_id", DGItem.Rows.Count - 1].Value = bi.item_id;
                        DGItem["sup_name", DGItem.Rows.Count - 1].Value = bi.sup_name == null ? "" : bi.sup_name;
                        DGItem["sup_name", DGItem.Rows.Count - 1].ToolTipText = bi.sup_name;
                        DGItem["sup_no", DGItem.Rows.Count - 1].Value = bi.sup_no;
                        DGItem["item_name", DGItem.Rows.Count - 1].Value = bi.item_name;
                        DGItem["item_barcode", DGItem.Rows.Count - 1].Value = bi.item_barcode;
                        DGItem["item_subno", DGItem.Rows.Count - 1].Value = bi.item_subno;
                        // Prices are stored as strings with two decimals, "0.00" when missing;
                        // these strings are what GetDGData copies and what is written into the
                        // print XML.
                        DGItem["sale_prc", DGItem.Rows.Count - 1].Value = bi.sale_prc == null ? "0.00" : bi.sale_prc.Value.ToString("0.00");
                        //判断是否有大单位
                        if (!string.IsNullOrWhiteSpace(bi.unit_no) && !string.IsNullOrWhiteSpace(bi.maxunit_no))
                        {
                            // Both units known: the unit cell becomes a drop-down with the small
                            // unit first and the large unit second, and V_SelectedIndexChanged
                            // swaps the visible prices when the user changes it.
                            DataGridViewComboBoxCell combox = new DataGridViewComboBoxCell();
                            combox.Items.Add(bi.unit_no); combox.Items.Add(bi.maxunit_no);
                            DGItem["unit_no", DGItem.Rows.Count - 1] = combox;
                            // Mono inserts a cell set here beside the old one (.NET replaces it): the old one is dropped.
                            if (DGItem.Rows[DGItem.Rows.Count - 1].Cells.Count > DGItem.Columns.Count) DGItem.Rows[DGItem.Rows.Count - 1].Cells.RemoveAt(DGItem.Columns["unit_no"].Index + 1);
                            DGItem["unit_no", DGItem.Rows.Count - 1].Value = bi.unit_no;
                            DGItem["orgUnit", DGItem.Rows.Count - 1].Value = bi.unit_no;
                            // bigUnit is filled only in this branch; V_SelectedIndexChanged
                            // compares the chosen unit against it to decide which price set to
                            // show.
                            DGItem["bigUnit", DGItem.Rows.Count - 1].Value = bi.maxunit_no;
                        }
                        else if (!string.IsNullOrWhiteSpace(bi.unit_no) && string.IsNullOrWhiteSpace(bi.maxunit_no))
                        {
                            // Only the small unit known: the cell stays a plain text cell holding
                            // that unit, with no unit switching.
                            DataGridViewTextBoxCell txtBox = new DataGridViewTextBoxCell();
                            DGItem["unit_no", DGItem.Rows.Count - 1] = txtBox;
                            if (DGItem.Rows[DGItem.Rows.Count - 1].Cells.Count > DGItem.Columns.Count) DGItem.Rows[DGItem.Rows.Count - 1].Cells.RemoveAt(DGItem.Columns["unit_no"].Index + 1);
                            DGItem["unit_no", DGItem.Rows.Count - 1].Value = bi.unit_no;
                            DGItem["orgUnit", DGItem.Rows.Count - 1].Value = bi.unit_no;
                        }
                        else if (string.IsNullOrWhiteSpace(bi.unit_no) && !string.IsNullOrWhiteSpace(bi.maxunit_no))
                        {
                            // Only the large unit known: the row shows the large unit and
                            // large-unit prices, each price multiplied by unit_factor, e.g. a sale
                            // price of 12.50 with a factor of 6 gives "75.00". The big
                            // distribution price is taken as stored, not multiplied.
                            DataGridViewTextBoxCell txtBox = new DataGridViewTextBoxCell();
                            DGItem["unit_no", DGItem.Rows.Count - 1] = txtBox;
                            if (DGItem.Rows[DGItem.Rows.Count - 1].Cells.Count > DGItem.Columns.Count) DGItem.Rows[DGItem.Rows.Count - 1].Cells.RemoveAt(DGItem.Columns["unit_no"].Index + 1);
                            DGItem["unit_no", DGItem.Rows.Count - 1].Value = bi.maxunit_no;
                            // sale_prc, unit_factor and the other prices here are read with
                            // .Value, so a null one throws; the outer catch logs it and the rest
                            // of the list is not added, leaving this row partly filled.
                            DGItem["sale_prc", DGItem.Rows.Count - 1].Value = (bi.sale_prc.Value * bi.unit_factor.Value).ToString("0.00");
                            DGItem["vipdesk_prc", DGItem.Rows.Count - 1].Value = (bi.vipdesk_prc.Value * bi.unit_factor.Value).ToString("0.00");
                            DGItem["house_prc", DGItem.Rows.Count - 1].Value = (bi.house_prc.Value * bi.unit_factor.Value).ToString("0.00");
                            DGItem["viphouse_prc", DGItem.Rows.Count - 1].Value = (bi.viphouse_prc.Value * bi.unit_factor.Value).ToString("0.00");
                            DGItem["distprc", DGItem.Rows.Count - 1].Value = bi.big_distprc == null ? "0.00" : bi.big_distprc.Value.ToString("0.00");
                            DGItem["togo_prc", DGItem.Rows.Count - 1].Value = (bi.togo_prc.Value * bi.unit_factor.Value).ToString("0.00");
                            DGItem["item_barcode", DGItem.Rows.Count - 1].Value = bi.big_barcode;

                            DGItem["orgSalePrc", DGItem.Rows.Count - 1].Value = (bi.sale_prc.Value * bi.unit_factor.Value).ToString("0.00");
                            DGItem["orgUnit", DGItem.Rows.Count - 1].Value = bi.maxunit_no;
                        }
                        else
                        {

                            // Neither unit known: the unit cell is a read-only text cell.
                            DataGridViewTextBoxCell txtBox = new DataGridViewTextBoxCell();
                            DGItem["unit_no", DGItem.Rows.Count - 1] = txtBox;
                            if (DGItem.Rows[DGItem.Rows.Count - 1].Cells.Count > DGItem.Columns.Count) DGItem.Rows[DGItem.Rows.Count - 1].Cells.RemoveAt(DGItem.Columns["unit_no"].Index + 1);
                            DGItem["unit_no", DGItem.Rows.Count - 1].ReadOnly = true;
                        }
                        // These assignments run after every branch, so for each column they set,
                        // their value is the one the row keeps.
                        DGItem["cls_no", DGItem.Rows.Count - 1].Value = bi.cls_no == null ? "" : bi.cls_no;
                        DGItem["in_prc", DGItem.Rows.Count - 1].Value = bi.in_prc == null ? "0.00" : bi.in_prc.Value.ToString("0.00");
                        DGItem["vipdesk_prc", DGItem.Rows.Count - 1].Value = bi.vipdesk_prc == null ? "0.00" : bi.vipdesk_prc.Value.ToString("0.00");
                        DGItem["house_prc", DGItem.Rows.Count - 1].Value = bi.house_prc == null ? "0.00" : bi.house_prc.Value.ToString("0.00");
                        DGItem["viphouse_prc", DGItem.Rows.Count - 1].Value = bi.viphouse_prc == null ? "0.00" : bi.viphouse_prc.Value.ToString("0.00");
                        DGItem["distprc", DGItem.Rows.Count - 1].Value = bi.dist_prc == null ? "0.00" : bi.dist_prc.Value.ToString("0.00");
                        DGItem["togo_prc", DGItem.Rows.Count - 1].Value = bi.togo_prc == null ? "0.00" : bi.togo_prc.Value.ToString("0.00");
                        DGItem["item_size", DGItem.Rows.Count - 1].Value = bi.item_size == null ? "" : bi.item_size;

                        DGItem["unit_no", DGItem.Rows.Count - 1].Value = bi.unit_no;
                        // sale_prcOld keeps the price as first loaded, separate from sale_prc,
                        // which a unit change in the combo can overwrite.
                        DGItem["sale_prcOld", DGItem.Rows.Count - 1].Value = bi.sale_prc == null ? "0.00" : bi.sale_prc.Value.ToString("0.00");//销售价
                        DGItem["orgSalePrc", DGItem.Rows.Count - 1].Value = bi.org_prc == null ? "0.00" : bi.org_prc.Value.ToString("0.00");//原价

                        DGItem["orgUnit", DGItem.Rows.Count - 1].Value = bi.unit_no;

                        // The small_* columns hold the small-unit values that
                        // V_SelectedIndexChanged copies back when the user returns to the small
                        // unit.
                        DGItem["small_saleprc", DGItem.Rows.Count - 1].Value = bi.sale_prc == null ? "0.00" : bi.sale_prc.Value.ToString("0.00");
                        DGItem["small_vipdesk_prc", DGItem.Rows.Count - 1].Value = bi.vipdesk_prc == null ? "0.00" : bi.vipdesk_prc.Value.ToString("0.00");
                        DGItem["small_house_prc", DGItem.Rows.Count - 1].Value = bi.house_prc == null ? "0.00" : bi.house_prc.Value.ToString("0.00");
                        DGItem["small_viphouse_prc", DGItem.Rows.Count - 1].Value = bi.viphouse_prc == null ? "0.00" : bi.viphouse_prc.Value.ToString("0.00");
                        DGItem["small_dist_prc", DGItem.Rows.Count - 1].Value = bi.dist_prc == null ? "0.00" : bi.dist_prc.Value.ToString("0.00");
                        DGItem["small_togo_prc", DGItem.Rows.Count - 1].Value = bi.togo_prc == null ? "0.00" : bi.togo_prc.Value.ToString("0.00");
                        DGItem["small_barcode", DGItem.Rows.Count - 1].Value = bi.item_barcode;

                        // The factor is shown with two decimals, e.g. 6 becomes "6.00", and is
                        // "0.00" when missing.
                        DGItem["unit_sactor", DGItem.Rows.Count - 1].Value = bi.unit_factor == null ? "0.00" : bi.unit_factor.Value.ToString("0.00");
                        // Large-unit prices are the small-unit price times unit_factor, computed
                        // here for every row; a null price or factor throws at this point and ends
                        // the whole batch through the outer catch.
                        DGItem["big_saleprc", DGItem.Rows.Count - 1].Value = (bi.sale_prc.Value * bi.unit_factor.Value).ToString("0.00");
                        DGItem["big_vipdesk_prc", DGItem.Rows.Count - 1].Value = (bi.vipdesk_prc.Value * bi.unit_factor.Value).ToString("0.00");
                        DGItem["big_house_prc", DGItem.Rows.Count - 1].Value = (bi.house_prc.Value * bi.unit_factor.Value).ToString("0.00");
                        DGItem["big_viphouse_prc", DGItem.Rows.Count - 1].Value = (bi.viphouse_prc.Value * bi.unit_factor.Value).ToString("0.00");
                        DGItem["big_distprc", DGItem.Rows.Count - 1].Value = bi.big_distprc == null ? "0.00" : bi.big_distprc.Value.ToString("0.00");
                        DGItem["big_togo_prc", DGItem.Rows.Count - 1].Value = (bi.togo_prc.Value * bi.unit_factor.Value).ToString("0.00");
                        DGItem["big_barcode", DGItem.Rows.Count - 1].Value = bi.big_barcode;
                        #endregion

                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmPrintbarCode), ex);
            }
        }

        /// <summary>
        /// 是否存在当前DataGridView
        /// </summary>
        /// <returns></returns>
        private bool IsExistDG(int itemid)
        {
            // Scans rows from the top and returns true on the first row whose item_id text equals
            // the given id.
            bool objreturn = false;
            for (int i = 0; i < DGItem.Rows.Count; i++)
            {
                // A row with no item_id ends the scan with false, so any rows below it are never
                // compared.
                if (this.DGItem["item_id", i].Value == null)
                {
                    return objreturn;
                }
                // Compared as text, so the cell value and the int id must format the same, e.g.
                // 1024 and "1024".
                if (DGItem["item_id", i].Value.ToString() == itemid.ToString())
                {
                    objreturn = true;
                    break;
                }
            }
            return objreturn;
        }
        #endregion

        #region 模板操作

        /// <summary>
        /// 绑定标签模板
        /// </summary>
        private void BindLabModel(string modelName = "")
        {
            PrintModel model = null;
            List<PrintModel> list = new List<PrintModel>();
            try
            {
                //清空绑定
                this.cmbModel.DataSource = null;
                //报表所在的目录
                string path = Path.Combine("Print", "PrintLabModel");
                if (!Directory.Exists(path))
                {
                    // When the folder is missing, templates are first extracted from
                    // PrintLabModel.zip if that archive is present; otherwise the user is told to
                    // design one and an empty folder is created.
                    if (File.Exists("PrintLabModel.zip"))
                    {
                        ZipMold();
                    }
                    else
                    {
                        MessageBoxEx.Show("没有找到模板，请先设计好模板！");
                        Directory.CreateDirectory(path);
                        this.cmbModel.Items.Add("默认模板");
                    }
                }
                //判断模板目录是否存在
                if (Directory.Exists(path))
                {
                    // Each file in the folder becomes one template entry; subfolders are not
                    // searched.
                    string[] printModelArr = Directory.GetFiles(path);

                    if (printModelArr.Length == 0)
                    {
                        printModelArr = Directory.GetFiles(path);
                    }
                    string tempPrintModel = string.Empty;
                    for (int i = 0; i < printModelArr.Length; i++)
                    {
                        model = new PrintModel();

                        //获得当前文件的文件名
                        tempPrintModel = Path.GetFileName(printModelArr[i]).Split('.')[0];
                        // The name kept is the text before the first dot, e.g. "shelf.lab" shows
                        // as "shelf", and both the value and the display text of the entry use it.
                        model.model_name = tempPrintModel;
                        model.model_text = tempPrintModel;
                        list.Add(model);
                    }
                    this.cmbModel.ValueMember = "model_name";
                    this.cmbModel.DisplayMember = "model_text";
                    // DataSource is set after ValueMember and DisplayMember so that the list binds
                    // using the model fields for display.
                    this.cmbModel.DataSource = list;
                    cmbModel.DropDownStyle = ComboBoxStyle.DropDownList;
                    // Runs after binding, so the combo items are the PrintModel objects just
                    // bound, which GetModelName casts.
                    GetModelName();

                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmPrintbarCode), ex);
            }
        }

        /// <summary>
        /// 解压缩
        /// </summary>
        private void ZipMold()
        {

            // The archive is taken from the application startup directory and passed to Zip.UnZip
            // together with that same directory.
            string dir = Application.StartupPath;
            Zip.UnZip(Path.Combine(dir, "PrintLabModel.zip"), dir, dir, "zip", "");
        }

        /// <summary>
        /// 获得模版名字
        /// </summary>
        private void GetModelName()
        {
            try
            {
                bool nameIsExit = false;
                // The preferred template comes from the label settings of the shared
                // configuration.
                string name = PosConfig.PosInstance.LabelSet.BatLabelPrintReportName;

                if (this.cmbModel.Items != null && this.cmbModel.Items.Count > 0)
                {
                    for (int i = 0; i < this.cmbModel.Items.Count; i++)
                    {
                        // Compared with the display text of each entry, i.e. the file name before
                        // its first dot.
                        if (((PrintModel)this.cmbModel.Items[i]).model_text == name)
                        {
                            this.cmbModel.Text = name;
                            nameIsExit = true;
                            break;
                        }
                    }
                    // When the configured name is not in the list, the first template is selected,
                    // so a non-empty combo always has a selection.
                    if (!nameIsExit)
                    {
                        this.cmbModel.SelectedIndex = 0;
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmPrintbarCode), ex);
            }
        }

        /// <summary>
        /// 保存打印模板
        /// </summary>
        private void SaveModelName()
        {
            try
            {
                // The current combo text becomes the configured template name, which GetModelName
                // preselects the next time the list is bound.
                PosConfig.PosInstance.LabelSet.BatLabelPrintReportName = this.cmbModel.Text;
                // The configuration is reloaded only when Config.xml was written successfully.
                if (Xml.SaveConfig<PosConfig>(PosConfig.PosInstance, "", "Config.xml"))
                {
                    //刷新系统配置参数
                    PosConfig.Refresh();
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmPrintbarCode), ex);
            }
        }
        #endregion

        //检索
        private void btnSech_Click(object sender, EventArgs e)
        {
            try
            {
                // An empty or blank keyword stops the search before the button is disabled or any
                // thread starts.
                if (this.txtSechKey.Text.Trim() == "")
                {
                    MessageBoxEx.Show("请先输入检索关键词！");
                    this.txtSechKey.Focus();
                    return;
                }
                // The button stays disabled until ShowItemInfo re-enables it in its finally block,
                // which keeps a second search from starting while one runs.
                btnSech.Enabled = false;
                bi_itemParam param = new bi_itemParam();

                if (!string.IsNullOrWhiteSpace(this.txtSechKey.Text.Trim()))
                {
                    // The untrimmed text is passed as the search value; trimming is used only for
                    // the emptiness checks.
                    param.SelectValue = this.txtSechKey.Text;
                }
                // A checked box means exact search, so isLike is true only when it is unticked.
                param.isLike = !rdQueryType.Checked;
                //参数赋值分页索引不需要
                param.iPageIndex = -1;
                // The worker is started once the wait dialog is shown. ShowDialog blocks here
                // until CloseWait closes the dialog from the worker.
                this.thread = new Thread(new ThreadStart(() =>
                {
                    this.ShowItemInfo(param);
                }));
                // A background thread does not keep the process running if the form closes during
                // a search.
                this.thread.IsBackground = true;
                //显示等待窗体 
                this.frmWait = new FrmWait("正在加载中，请稍等...");
                //启动线程 
                this.frmWait.Shown += (s, ev) => { this.thread.Start(); };
                this.frmWait.ShowDialog();

            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmPrintbarCode), ex);
            }
        }

        /// <summary>
        ///等待提示委托
        /// </summary>
        /// <param name="param"></param>
        private void ShowItemInfo(bi_itemParam param)
        {
            // Runs on the worker thread started by btnSech_Click; only the data fetch happens on
            // this thread.
            BizBiItem bll = new BizBiItem();
            List<bi_itemParam> listTable = new List<bi_itemParam>();
            try
            {
                #region 获取商品数据
                
                // Items already in the grid are skipped by AddItem, so repeating a search adds
                // only the new matches.
                listTable = bll.GetItem(param);
                    // On the UI thread: under Mono a grid filled here while the UI thread draws it loses rows or ends the process.
                    this.Invoke(new Action(() => AddItem(listTable, false)));
                
                #endregion
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmPrintbarCode), ex);
            }
            finally
            {
                // Runs whether the search succeeds or fails, so the wait dialog always closes and
                // ShowDialog in btnSech_Click returns.
                this.CloseWait();
                //UI线程释放
                if (this.btnSech.InvokeRequired)
                {
                    this.Invoke((System.Delegate)new ThreadStart(delegate()
                    {
                        this.btnSech.Enabled = true;
                    }));
                }
                else
                {
                    btnSech.Enabled = true;
                }
            }
        }

        public void CloseWait()
        {
            {
                try
                {
                    // frmWait belongs to the UI thread, so from the worker the close is marshalled
                    // through the form's Invoke; on the UI thread it is closed directly.
                    if (this.frmWait.InvokeRequired)
                    {
                        this.Invoke((System.Delegate)new ThreadStart(delegate()
                        {
                            if (this.frmWait != null)
                            {
                                this.frmWait.Close();
                            }
                        }));
                    }
                    else
                    {
                        if (this.frmWait != null) this.frmWait.Close();
                    }
                }
                catch
                { }
            }
        }

        private void rdQueryType_Click(object sender, EventArgs e)
        {
            // Only the caption changes here; the box's checked state is read again when the next
            // search builds its parameters.
            if (this.rdQueryType.Checked)
                this.rdQueryType.Text = "精确查询";
            else
                this.rdQueryType.Text = "模糊查询";

            selectType = rdQueryType.Checked;
        }

        //全选
        private void chkSelAll_Click(object sender, EventArgs e)
        {
            // Applies the box's new state to every row, overriding any individual ticks.
            bool check = chkSelAll.Checked;
            for (int i = 0; i < DGItem.Rows.Count; i++)
            {
                DGItem["ColSeled", i].Value = check;
            }
        }
        //删除
        private void toolDel_Click(object sender, EventArgs e)
        {
            try
            {
                // Commits a checkbox edit still in progress, so a tick just clicked counts as
                // selected.
                DGItem.EndEdit();
                // Walks from the last row up, so removing a row does not shift the indices of rows
                // still to be visited.
                for (int i = DGItem.Rows.Count - 1; i >= 0; i--)
                {
                    // A row whose check cell is null throws on this cast; the catch logs it and
                    // stops deleting, leaving the rows above it in place.
                    if ((bool)(DGItem["ColSeled", i].Value))
                    {
                        DGItem.Rows.Remove(DGItem.Rows[i]);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmPrintbarCode), ex);
            }
        }

        //加载
        private void FrmPrintbarCode_Load(object sender, EventArgs e)
        {
            // Fills the template list when the form first loads.
            BindLabModel();
        }

        //设计模板
        private void toolNewDesign_Click(object sender, EventArgs e)
        {
            try
            {
                // TopMost is cleared so the designer dialog can appear above this form.
                this.TopMost = false;
                FrmDesignLabCode frmLab = new FrmDesignLabCode();
                if (frmLab.ShowDialog() == DialogResult.OK)
                {
                    this.TopMost = true;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmPrintbarCode), ex);
            }
            finally
            {
                // Afterwards the form is shown again and the template list is rebound, so a
                // template saved in the designer appears in the combo.
                this.Show();
                this.BindLabModel(PosConfig.PosInstance.LabelSet.BatLabelPrintReportName);
            }
        }

        //打印预览
        private void tooltxtNewpreView_Click(object sender, EventArgs e)
        {
            try
            {
                // Closes the print drop-down before any message box or the hidden-form print step.
                toolNewPrint.HideDropDown();
                // Checks run in this order: at least one checked row, a configured printer, a
                // chosen template, then the template file on disk.
                int selcount = GetPrintCount();
                if (selcount == 0)//没有选择任何行
                {
                    MessageBoxEx.Show("没有选择任何行");
                    return;
                }
                //打印机名称
                string printname = PosConfig.PosInstance.LabelSet.LabPrintName;
                //模版名称
                string modelname = this.cmbModel.Text;

                if (string.IsNullOrEmpty(printname))
                {
                    MessageBoxEx.Show("没有选择打印机");
                    return;
                }
                if (string.IsNullOrEmpty(modelname))
                {
                    MessageBoxEx.Show("没有选择模版");
                    return;
                }

                //获得应用程序的路径
                string PreModelPath = AppDomain.CurrentDomain.BaseDirectory;
                // The combo text is used as the file name as it is, with no extension added.
                string PreTemplatePath = Path.Combine(PreModelPath, "Print", "PrintLabModel", modelname);

                if (!File.Exists(PreTemplatePath))
                {
                    MessageBoxEx.Show("模版文件没有找到！");
                    return;
                }
                // Only checked rows are copied into the table that is sent.
                DataTable dt = GetDGData();
                string errmsg = string.Empty;
                // The form is hidden while the request runs and shown again in finally, including
                // after the early returns.
                this.Hide();
                // Print type "1" is passed for preview; the print button passes "0".
                bool isSuccess = NewPrintPrintData(dt, "1", ref errmsg);
                // A returned error text counts as failure even when the call returned true.
                if (!string.IsNullOrEmpty(errmsg) || !isSuccess)
                {
                    MessageBoxEx.Show("新打印预览失败:" + errmsg);
                    //打印失败返回
                    return;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmPrintbarCode), ex);
            }
            finally
            {
                this.Show();
            }
        }

        /// <summary>
        /// 重新启动bwWebDriveSrv
        /// </summary>
        private void RestartPrint()
        {
            // The port is read from the label settings before the old service is stopped.
            string strport = PosConfig.PosInstance.LabelSet.LabPrintPort;
            try
            {
                // Stops every running copy of the service, then writes the configured port into
                // its INI file, so the started copy reads the new port.
                KillPro("bwWebDriveSrv");
                MILELOR.Utility.IniFile iniport = new MILELOR.Utility.IniFile(Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "Print", "bwWebDriveSrv.INI"));
                iniport.IniWriteValue("Option", "SrvPort", strport);
                StartPrint();
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmPrintbarCode), ex);
            }
        }

        //启动
        private void StartPrint()
        {
            //启动新后台打印应用程序
            string filePath = string.Empty;
            try
            {
                // Starts the service only when no process of that name is running, and only if its
                // executable is in the Print folder.
                if (IsRunPro("bwWebDriveSrv") == false)
                {
                    filePath = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "Print", "bwWebDriveSrv.exe");
                    if (File.Exists(filePath)) System.Diagnostics.Process.Start(filePath);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmPrintbarCode), ex);
            }
        }
        //判断进程是否存在
        private bool IsRunPro(string proname)
        {
            // By name: under Mono the name of a process that ended after GetProcesses can't be read (.NET reads them with the list).
            bool retunv = System.Diagnostics.Process.GetProcessesByName(proname).Length > 0;
            return retunv;
        }
        //关闭进程
        private void KillPro(string proname)
        {
            try
            {
                // Every process with exactly this name is killed and waited for.
                System.Diagnostics.Process[] pros = System.Diagnostics.Process.GetProcesses();
                for (int i = 0; i < pros.Length; i++)
                {
                    if (pros[i].ProcessName == proname)
                    {
                        pros[i].Kill();
                        pros[i].WaitForExit();
                    }
                }

                // The one-second pause after the kills happens before the INI file is written and
                // the service is started again.
                System.Threading.Thread.Sleep(1000);
            }
            catch (Exception ex)
            {
                // An exception while killing one process ends the loop, so any later matching
                // processes are left running.
                Log.WriteLog(typeof(FrmDesignLabCode), ex);
            }
        }
        /// <summary>
        /// 新打印
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="PrintType"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public bool NewPrintPrintData(DataTable dt, string PrintType, ref string errMsg)
        {
            StringBuilder sbData = new StringBuilder();
            bool ret = false;

            try
            {
                //获得应用程序的路径
                string PreModelPath = AppDomain.CurrentDomain.BaseDirectory;
                string PreTemplatePath = Path.Combine(PreModelPath, "Print", "PrintLabModel");
                //报表所在的目录
                if (!Directory.Exists(PreTemplatePath))
                {
                    Directory.CreateDirectory(PreTemplatePath);
                }

                //模版名称
                string modelname = this.cmbModel.Text;
                string strContent = string.Empty;
                // A blank template name returns false with no error text; the callers reject a
                // blank name before calling.
                if (string.IsNullOrWhiteSpace(modelname))
                    return ret;

                // StartPrint makes sure a copy is running, then RestartPrint replaces it with one
                // started on the configured port.
                StartPrint();
                RestartPrint();
                // The five-second pause gives the newly started service time before the request is
                // posted.
                System.Threading.Thread.Sleep(5000);

                //得到标签模板内容
                if (File.Exists(Path.Combine(PreTemplatePath, modelname)))
                {
                    // Only the first line of the template file is read, and it is placed unescaped
                    // inside the CDATAText element.
                    StreamReader sr = File.OpenText(Path.Combine(PreTemplatePath, modelname));
                    strContent = sr.ReadLine();
                    sr.Close();
                }
                string strport, strurl;
                strport = PosConfig.PosInstance.LabelSet.LabPrintPort;
                strurl = "http://127.0.0.1:" + strport + "/";

                //打印机名称
                string printname = PosConfig.PosInstance.LabelSet.LabPrintName;

                StringBuilder sb = new StringBuilder();
                sb.Append("<?xml version=\"1.0\" encoding=\"UTF-8\"?>");
                sb.Append("<bwWebDriveSrv>");
                sb.AppendFormat("<WebCommand SendDateTime=\"{0}\" Note=\"\" FromUrl=\"\" Guid=\"\">", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                sb.Append("<CmmdInfo CmmdType=\"19\" PageNums=\"1\">");
                sb.Append("<CmmdTxt>");
                sb.AppendFormat("<CDATAText>{0}</CDATAText>", strContent);
                // The printer name is escaped for XML; the print type and title are written as
                // they are.
                sb.AppendFormat("<Dataset PrintType='{0}' Printer='{1}' Title='条码' >", PrintType, System.Security.SecurityElement.Escape(printname));
                try
                {
                    // Fields and each record's values are both written by enumerating this same
                    // dictionary, so the nth Value in a record belongs to the nth Field.
                    Dictionary<string, string> keyValue = GetNewPrintKeyValue();
                    sb.AppendFormat("<{0}>", "PrintLab");
                    sb.Append("<Fields>");
                    foreach (var kv in keyValue)
                    {
                        sb.Append("<Field>");
                        string fieldName = kv.Value;
                        string cName = kv.Key;
                        string dataType = "string";
                        // The six price columns are declared decimal and every other field string.
                        if (fieldName == "sale_prc"
                            || fieldName == "vipdesk_prc"
                            || fieldName == "house_prc"
                            || fieldName == "viphouse_prc"
                            || fieldName == "distprc"
                            || fieldName == "togo_prc")
                            dataType = "decimal";
                        sb.AppendFormat("<EName>{0}</EName>", fieldName);
                        sb.AppendFormat("<CName>{0}</CName>", cName);
                        sb.AppendFormat("<DataType>{0}</DataType>", dataType);
                        sb.Append("</Field>");
                    }
                    sb.Append("</Fields>");
                    sb.Append("<Records>");
                    foreach (DataRow dr in dt.Rows)
                    {
                        sb.Append("<Record>");
                        foreach (var kv in keyValue)
                        {
                            // For each record a value is looked up by column name, so each
                            // dictionary value must be a column of the DataTable from GetDGData.
                            if (kv.Value == "oper_date")
                                sb.AppendFormat("<Value>{0}</Value>", DateTimeEx.GetNowLongDate);
                            else
                                sb.AppendFormat("<Value>{0}</Value>", Utils.ToStringEx(dr[kv.Value]).Replace("&", "&amp;").Replace("'", "&apos;").Replace("\"", "&quot;").Replace(">", "&gt;").Replace("<", "&lt;").Replace("%", "&#37;"));
                        }
                        sb.Append("</Record>");
                    }
                    sb.Append("</Records>");
                    sb.AppendFormat("</{0}>", "PrintLab");
                }
                catch (Exception ex)
                {
                    // A failure while building the records returns false with its message, before
                    // anything is sent.
                    Log.WriteLog(typeof(FrmPrintbarCode), ex);
                    errMsg = ex.Message;
                    return false;
                }

                sb.Append("</Dataset>");
                sb.Append("</CmmdTxt>");
                sb.Append("</CmmdInfo>");
                sb.Append("</WebCommand>");
                sb.Append("</bwWebDriveSrv>");


                StringBuilder sbData1 = new StringBuilder();
                // The whole XML is UTF-8 encoded and every byte written as "%" plus two lowercase
                // hex digits, e.g. "<" becomes "%3c", so it can travel as a single form field.
                byte[] ba = Encoding.UTF8.GetBytes(sb.ToString());
                for (int i = 0; i <= ba.Length - 1; i++)
                {
                    sbData1.Append("%" + ba[i].ToString("x2"));
                }
                //获得返回值
                string respon = MILELOR.Utility.Post.Sender(strurl, "WebCommand=" + sbData1.ToString() + "&respon_type=json");

                // An empty or blank reply counts as failure with its own message.
                if (string.IsNullOrWhiteSpace(respon))
                {
                    ret = false;
                    errMsg = "套打服务器无返回信息";
                    return ret;
                }
                // The JSON reply is read into a PrintModel and its boolReturn is the result.
                PrintModel pm = JsonHelp.ToObject<PrintModel>(respon);
                ret = pm.boolReturn;
            }
            catch (WebException)
            {
                // A WebException is reported as a connection problem with the print service port,
                // without logging.
                ret = false;
                errMsg = "无法连接套打服务器，请检查服务端口配置是否正确";
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmPrintbarCode), ex);
                errMsg = ex.Message;
                ret = false;
            }
            return ret;
        }

        /// <summary>
        /// 新打印 中文模板名称与表字段转化
        /// </summary>
        /// <returns></returns>
        public Dictionary<string, string> GetNewPrintKeyValue()
        {
            // Maps each label caption used by the templates to the grid column that supplies it.
            Dictionary<string, string> dicKeyValue = new Dictionary<string, string>();
            dicKeyValue.Add("名称", "item_name");
            dicKeyValue.Add("条码", "item_barcode");
            dicKeyValue.Add("货号", "item_subno");
            dicKeyValue.Add("货商", "sup_name");
            dicKeyValue.Add("单位", "unit_no");
            dicKeyValue.Add("售价", "sale_prc");
            dicKeyValue.Add("散台价", "vipdesk_prc");
            dicKeyValue.Add("包房价", "house_prc");
            dicKeyValue.Add("会员包房价", "viphouse_prc");
            dicKeyValue.Add("配送价", "distprc");
            dicKeyValue.Add("外卖价", "togo_prc");
            return dicKeyValue;
        }
        /// <summary>
        /// 得到打印数据
        /// </summary>
        /// <returns></returns>
        private DataTable GetDGData()
        {
            DataTable dt = new DataTable();
            bool is_ck = false;
            try
            {
                // Holds the same eleven columns as GetNewPrintKeyValue, all untyped, so the cell
                // values are stored as given.
                dt.Columns.Add("item_name");
                dt.Columns.Add("item_barcode");
                dt.Columns.Add("item_subno");
                dt.Columns.Add("sup_name");
                dt.Columns.Add("unit_no");
                dt.Columns.Add("sale_prc");
                dt.Columns.Add("vipdesk_prc");
                dt.Columns.Add("house_prc");
                dt.Columns.Add("viphouse_prc");
                dt.Columns.Add("distprc");
                dt.Columns.Add("togo_prc");

                // Commits a checkbox edit in progress so its latest state decides which rows are
                // copied.
                DGItem.EndEdit();
                for (int i = 0; i < DGItem.Rows.Count; i++)
                {
                    // A null check cell counts as unticked.
                    if (this.DGItem["ColSeled", i].Value == null)
                    {
                        is_ck = false;
                    }
                    else
                    {
                        is_ck = (bool)(this.DGItem["ColSeled", i].Value);
                    }
                    if (is_ck)
                    {
                        dt.Rows.Add();
                        dt.Rows[dt.Rows.Count - 1]["item_name"] = DGItem["item_name", i].Value;
                        dt.Rows[dt.Rows.Count - 1]["item_subno"] = DGItem["item_subno", i].Value;
                        dt.Rows[dt.Rows.Count - 1]["sup_name"] = DGItem["sup_name", i].Value;
                        dt.Rows[dt.Rows.Count - 1]["item_barcode"] = DGItem["item_barcode", i].Value;
                        // The unit and prices are copied as currently shown, so a unit picked in
                        // the combo carries the matching large-unit or small-unit values into the
                        // print.
                        dt.Rows[dt.Rows.Count - 1]["unit_no"] = DGItem["unit_no", i].Value;
                        dt.Rows[dt.Rows.Count - 1]["sale_prc"] = DGItem["sale_prc", i].Value;
                        dt.Rows[dt.Rows.Count - 1]["vipdesk_prc"] = DGItem["vipdesk_prc", i].Value;
                        dt.Rows[dt.Rows.Count - 1]["house_prc"] = DGItem["house_prc", i].Value;
                        dt.Rows[dt.Rows.Count - 1]["viphouse_prc"] = DGItem["viphouse_prc", i].Value;
                        dt.Rows[dt.Rows.Count - 1]["distprc"] = DGItem["distprc", i].Value;
                        dt.Rows[dt.Rows.Count - 1]["togo_prc"] = DGItem["togo_prc", i].Value;
                    }
                }
            }
            catch (Exception ex)
            {
                // On failure the table is returned with the rows copied so far.
                Log.WriteLog(typeof(FrmPrintbarCode), ex);
            }
            return dt;
        }

        /// <summary>
        /// 得到当前DataGridView所打印的数据
        /// </summary>
        /// <returns></returns>
        int GetPrintCount()
        {
            int result = 0;
            try
            {
                bool is_ck;
                // Each checked row adds 1, so the result is the number of checked rows, e.g. 3
                // ticks out of 5 rows gives 3.
                int ck_Rows = 1;
                // Commits a pending checkbox edit so the count matches what the user sees.
                DGItem.EndEdit();
                for (int i = 0; i < DGItem.Rows.Count; i++)
                {
                    if (this.DGItem["ColSeled", i].Value == null)
                    {
                        is_ck = false;
                    }
                    else
                    {
                        is_ck = (bool)(this.DGItem["ColSeled", i].Value);
                    }
                    if (is_ck)
                    {
                        result += ck_Rows;
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmPrintbarCode), ex);
            }
            return result;
        }

        //打印
        private void tooltxtNewPrint_Click(object sender, EventArgs e)
        {
            try
            {
                toolNewPrint.HideDropDown();
                // Same checks and steps as preview, but with print type "0" and a message on
                // success.
                int selcount = GetPrintCount();

                if (selcount == 0)//没有选择任何行
                {
                    MessageBoxEx.Show("没有选择任何行");
                    return;
                }
                //打印机名称
                string printname = PosConfig.PosInstance.LabelSet.LabPrintName;
                //模版名称
                string modelname = this.cmbModel.Text;

                if (string.IsNullOrEmpty(printname))
                {
                    MessageBoxEx.Show("没有选择打印机");
                    return;
                }
                if (string.IsNullOrEmpty(modelname))
                {
                    MessageBoxEx.Show("没有选择模版");
                    return;
                }

                //获得应用程序的路径
                string PreModelPath = AppDomain.CurrentDomain.BaseDirectory;
                string PreTemplatePath = Path.Combine(PreModelPath, "Print", "PrintLabModel", modelname);

                if (!File.Exists(PreTemplatePath))
                {
                    MessageBoxEx.Show("模版文件没有找到！");
                    return;
                }
                DataTable dt = GetDGData();
                string errmsg = string.Empty;
                this.Hide();
                bool isSuccess = NewPrintPrintData(dt, "0", ref errmsg);
                // A returned error text counts as failure even when the call returned true.
                if (!string.IsNullOrEmpty(errmsg) || !isSuccess)
                {
                    MessageBoxEx.Show("新打印打印失败:" + errmsg);
                    //打印失败返回
                    return;
                }
                else
                {
                    MessageBoxEx.Show("新打印打印成功");
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmPrintbarCode), ex);
            }
            finally
            {
                this.Show();
            }
        }

        private void DGItem_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        private void DGItem_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            // Column index 10 is the unit_no column in the designer's column order, so only the
            // unit cell's drop-down gets the handler.
            if (this.DGItem.CurrentCell.ColumnIndex == 10 && this.DGItem.CurrentCell.RowIndex != -1)
            {
                // Only combo-box cells give a ComboBox editor, so text unit cells get no handler.
                ComboBox comboBox = e.Control as ComboBox;
                if (comboBox != null)
                {
                    comboBox.SelectedIndexChanged += new EventHandler(V_SelectedIndexChanged);
                }
            }
        }

        private void V_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                ComboBox combox = sender as ComboBox;
                string v = combox.Text;
                // Prices are read and written on the current cell's row, the row whose unit is
                // being changed.
                string srcUnit = Utils.ToStringEx(this.DGItem["unit_no", this.DGItem.CurrentCell.RowIndex].Value);
                string destUnit = Utils.ToStringEx(this.DGItem["bigUnit", this.DGItem.CurrentCell.RowIndex].Value);
                srcUnit = string.IsNullOrEmpty(srcUnit) ? "" : srcUnit.Trim();
                destUnit = string.IsNullOrEmpty(destUnit) ? "" : destUnit.Trim();
                // Choosing the large unit, recorded in bigUnit, copies the big_* columns into the
                // visible price and barcode columns, e.g. 12.50 with factor 6 shows 75.00.
                if (v == destUnit && destUnit != "")
                {
                    this.DGItem["sale_prc", this.DGItem.CurrentCell.RowIndex].Value = this.DGItem["big_saleprc", this.DGItem.CurrentCell.RowIndex].Value;
                    this.DGItem["vipdesk_prc", this.DGItem.CurrentCell.RowIndex].Value = this.DGItem["big_vipdesk_prc", this.DGItem.CurrentCell.RowIndex].Value;
                    this.DGItem["house_prc", this.DGItem.CurrentCell.RowIndex].Value = this.DGItem["big_house_prc", this.DGItem.CurrentCell.RowIndex].Value;
                    this.DGItem["viphouse_prc", this.DGItem.CurrentCell.RowIndex].Value = this.DGItem["big_viphouse_prc", this.DGItem.CurrentCell.RowIndex].Value;
                    this.DGItem["distprc", this.DGItem.CurrentCell.RowIndex].Value = this.DGItem["big_distprc", this.DGItem.CurrentCell.RowIndex].Value;
                    this.DGItem["togo_prc", this.DGItem.CurrentCell.RowIndex].Value = this.DGItem["big_togo_prc", this.DGItem.CurrentCell.RowIndex].Value;
                    this.DGItem["item_barcode", this.DGItem.CurrentCell.RowIndex].Value = this.DGItem["big_barcode", this.DGItem.CurrentCell.RowIndex].Value;
                }
                else
                {
                    this.DGItem["sale_prc", this.DGItem.CurrentCell.RowIndex].Value = this.DGItem["small_saleprc", this.DGItem.CurrentCell.RowIndex].Value;
                    this.DGItem["vipdesk_prc", this.DGItem.CurrentCell.RowIndex].Value = this.DGItem["small_vipdesk_prc", this.DGItem.CurrentCell.RowIndex].Value;
                    this.DGItem["house_prc", this.DGItem.CurrentCell.RowIndex].Value = this.DGItem["small_house_prc", this.DGItem.CurrentCell.RowIndex].Value;
                    this.DGItem["viphouse_prc", this.DGItem.CurrentCell.RowIndex].Value = this.DGItem["small_viphouse_prc", this.DGItem.CurrentCell.RowIndex].Value;
                    this.DGItem["distprc", this.DGItem.CurrentCell.RowIndex].Value = this.DGItem["small_dist_prc", this.DGItem.CurrentCell.RowIndex].Value;
                    this.DGItem["togo_prc", this.DGItem.CurrentCell.RowIndex].Value = this.DGItem["small_togo_prc", this.DGItem.CurrentCell.RowIndex].Value;
                    this.DGItem["item_barcode", this.DGItem.CurrentCell.RowIndex].Value = this.DGItem["small_barcode", this.DGItem.CurrentCell.RowIndex].Value;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
        }



    }
}
