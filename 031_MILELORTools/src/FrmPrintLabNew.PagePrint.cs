/*
 * Backs the label-printing page of the print form. It fills each grid row's auxiliary-barcode
 * cell, picks retail prices, sets up columns and panels on load by trade type, and lists template
 * files in a menu or combo box. The old print path runs like this: toolPrint_Click counts the
 * selected copies, loads the chosen XML template, derives pageSize and pageCount from its label
 * layout, and calls printDoc.Print. Each PrintPage event then builds one page through
 * Print(currentPageIndex), draws its text and barcodes, and moves the page index on. The handlers
 * share the fields ulistXML, pageSize, pageCount, currentPageIndex, printNum, isCloth and
 * isNewPrint, so the counts must be set before Print is called.
 */
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Transfer;
using MILELOR.Tools.BLL;
using MILELOR.Tools.Device;
using MILELOR.Tools.Model;
using PrintModel = MILELOR.Food.Tools.Model.PrintModel;
using MILELOR.Cloud.POS;
using sys_operResult = MILELOR.Tools.Model.sys_operResult;
using SysPara = MILELOR.Tools.Model.SysPara;
using SalePriceRet = MILELOR.Tools.Model.SalePriceRet;
using bi_item = MILELOR.Tools.Model.bi_item;
using MILELOR.Tools.UControlEx;
using MILELOR.Utility;
using NPOI.SS.UserModel;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace MILELOR.Tools
{
    public partial class FrmPrintLabNew : FrmBase
    {
        /// <summary>
        /// Rebuilds the barAssist cell of one row. In the clothing trade it is always an empty text
        /// cell. Otherwise a qty of 0 or less gives an empty text cell, and a qty of 1 gives a text
        /// cell holding the first barcode from bizInfo.GetItembarList(itemId, unit). A qty above 1
        /// with at least one barcode gives an editable combo listing every barcode, with the first
        /// one preselected.
        /// </summary>
        private void AddItemTuple(int index, int itemId, int qty, string unit = "A")
        {
            // Locks the existing cell first, so the row stays read-only even if the barcode lookup
            // below throws before any replacement.
            DGItem["barAssist", index].ReadOnly = true;

            // The trade is compared after ToLower, so "Clothing" and "CLOTHING" both match; a null
            // or blank trade falls to the barcode branch.
            if (!string.IsNullOrWhiteSpace(SysPara.posTrade) && SysPara.posTrade.ToLower() == "clothing")
            {
                DataGridViewTextBoxCell dataGridViewTextBoxCell = new DataGridViewTextBoxCell();
                // Assigning a new cell object replaces whatever cell type the row held, so a row
                // that was a combo turns back into a plain text cell.
                DGItem["barAssist", index] = dataGridViewTextBoxCell;
                DGItem["barAssist", index].Value = "";
            }
            else
            {
                try
                {
                    if (qty > 0)
                    {
                        if (qty == 1)
                        {
                            DataGridViewTextBoxCell dataGridViewTextBoxCell = new DataGridViewTextBoxCell();
                            DGItem["barAssist", index] = dataGridViewTextBoxCell;
                            // Count is checked before FirstOrDefault, so the .item_barcode access
                            // never sees a null element from an empty list.
                            var lst = bizInfo.GetItembarList(itemId, unit);
                            if (lst != null && lst.Count > 0)
                                DGItem["barAssist", index].Value = lst.FirstOrDefault().item_barcode;
                            else
                                DGItem["barAssist", index].Value = "";
                        }
                        else
                        {
                            var lst = bizInfo.GetItembarList(itemId, unit);
                            if (lst != null && lst.Count > 0)
                            {
                                // Items are filled before the Value is set, because a
                                // DataGridViewComboBoxCell whose value is not in its Items raises
                                // DataError when displayed.
                                DataGridViewComboBoxCell cmb = new DataGridViewComboBoxCell();
                                lst.ForEach(t =>
                                {
                                    cmb.Items.Add(t.item_barcode);
                                });
                                DGItem["barAssist", index] = cmb;
                                DGItem["barAssist", index].Value = lst.FirstOrDefault().item_barcode;
                                // This is the only place the cell is unlocked, so only a
                                // multi-barcode combo can be edited by the user.
                                DGItem["barAssist", index].ReadOnly = false;
                            }
                            else
                            {
                                DataGridViewTextBoxCell dataGridViewTextBoxCell = new DataGridViewTextBoxCell();
                                DGItem["barAssist", index] = dataGridViewTextBoxCell;
                                DGItem["barAssist", index].Value = "";
                            }

                        }
                    }
                    else
                    {
                        DataGridViewTextBoxCell dataGridViewTextBoxCell = new DataGridViewTextBoxCell();
                        DGItem["barAssist", index] = dataGridViewTextBoxCell;
                        DGItem["barAssist", index].Value = "";
                    }
                }
                catch (Exception ex)
                {
                    // The exception is logged and swallowed; the row keeps whichever cell was in
                    // place when the failure happened.
                    Log.WriteLog(typeof(FrmPrintbarCode), ex);
                }
            }
            // Re-locks every non-combo cell, including one left behind by an exception, because a
            // newly assigned cell does not carry the earlier ReadOnly setting.
            if (!(DGItem["barAssist", index] is DataGridViewComboBoxCell)) DGItem["barAssist", index].ReadOnly = true;
        }

        /// <summary>
        /// 获取零售价
        /// </summary>
        private decimal? GetSalePrice(bi_item item)
        {
            // Returns the lower of the unit "A" price from BizPrice and item.sale_prc. For
            // example, with sale_prc 10, a lookup of 8 gives 8, while a lookup of 12 or a failed
            // lookup gives 10. If sale_prc is null, the lifted < comparison is false, so null is
            // returned.
            decimal? salePrice = 0;
            SalePriceRet salePriceRet = BizPrice.GetSalePrice(item, "A");
            if (salePriceRet.bResult && salePriceRet.Price < item.sale_prc)
            {
                salePrice = salePriceRet.Price;
            }
            else
            {
                salePrice = item.sale_prc;
            }
            return salePrice;
        }

        /// <summary>
        /// When zk_flag is "0", big_saleprc is returned without any price lookup. Otherwise the
        /// same lower-of rule runs with unit "B": big_saleprc 50 and a lookup of 45 gives 45.
        /// </summary>
        private decimal? GetBigSalePrice(bi_item item)
        {
            decimal? bigSalePrice = 0;
            if (item.zk_flag == "0")
            {
                bigSalePrice = item.big_saleprc;
            }
            else
            {
                SalePriceRet salePriceRet = BizPrice.GetSalePrice(item, "B");
                if (salePriceRet.bResult && salePriceRet.Price < item.big_saleprc)
                {
                    bigSalePrice = salePriceRet.Price;
                }
                else
                {
                    bigSalePrice = item.big_saleprc;
                }
            }
            return bigSalePrice;
        }

        /// <summary>
        /// Adds up ColprintNum over every row, selected or not, and shows the total in
        /// lblTotalPrint. This differs from GetPrintCount, which counts only checked rows.
        /// </summary>
        private void TotalPrint()
        {
            int total = 0;
            for (int i = 0; i < DGItem.Rows.Count; i++)
            {
                total += DGItem["ColprintNum", i].Value.ToIntEx();
            }
            lblTotalPrint.Text = string.Format("{0}", total);
        }

        /// <summary>
        /// Scans the rows in order and returns the index of the first one whose item_id text equals
        /// itemid, or -1 if none does. Because both sides are compared as strings, a cell holding
        /// "007" does not match 7.
        /// </summary>
        private int IsExistDG(int itemid)
        {
            for (int i = 0; i < DGItem.Rows.Count; i++)
            {
                if (DGItem["item_id", i].Value.ToString() == itemid.ToString())
                    return i;
            }
            return -1;
        }

        private void FrmPrintLab_Load(object sender, EventArgs e)
        {
            // In the food trade, the prefix tool and the valid_flag and valid_days columns are
            // hidden. Contains is checked first, so a grid without those columns is left alone.
            if(!string.IsNullOrWhiteSpace(SysPara.posTrade)&& SysPara.posTrade.ToLower() == "food")
            {
                toolpfxs.Visible = false;
                if (DGItem.Columns.Contains("valid_flag"))
                {
                    DataGridViewColumn col = DGItem.Columns["valid_flag"];
                    if(col != null)
                    {
                        col.Visible = false;
                    }
                }
                if (DGItem.Columns.Contains("valid_days"))
                {
                    DataGridViewColumn col = DGItem.Columns["valid_days"];
                    if (col != null)
                    {
                        col.Visible = false;
                    }
                }
            }

            // A missing or unreadable Config.xml yields a default SetupSet, and setupPrintSet is
            // filled in too, so the IsLabPrint read below never dereferences null.
            setupSet = Xml.LoadCoinfig<SetupSet>("Config.xml");
            if (setupSet == null)
            {
                setupSet = new SetupSet();
            }
            if (setupSet.setupPrintSet == null)
            {
                setupSet.setupPrintSet = new SetupPrintSet();
            }

            // IsLabPrint sets both the isNewPrint field and the checkbox; toolPrint_Click later
            // refuses the old print path while the checkbox is ticked.
            isNewPrint = setupSet.setupPrintSet.IsLabPrint;
            chkIsBarPrint.Checked = isNewPrint;

            InitMain();

            // Clothing sets isCloth, hides the weight panel and the modify tool, and skips the
            // stock and weight lookups. Business and every other trade load the stock parameters,
            // weight prices and weight unit. Only clothing and business show toolZPOrder.
            if (!string.IsNullOrWhiteSpace(SysPara.posTrade) &&
                (SysPara.posTrade.ToLower() == "clothing" || SysPara.posTrade.ToLower() == "business"))
            {
                if (SysPara.posTrade.ToLower() == "clothing")
                {
                    isCloth = true;
                    toolZPOrder.Visible = true;
                    pnlRight.Visible = true;
                    toolModify.Visible = false;
                    pnlWeight.Visible = false;
                    pnlRight.Dock = DockStyle.Fill;
                }
                else
                {
                    toolZPOrder.Visible = true;
                    pnlRight.Dock = DockStyle.Fill;
                    GetStockParam();
                    GetWeightPrice();
                    GetWeightUnit();
                }
            }
            else
            {
                toolZPOrder.Visible = false;
                pnlRight.Dock = DockStyle.Fill;
                GetStockParam();
                GetWeightPrice();
                GetWeightUnit();
            }

            // Old mode fills cmbModel from the template folder, and new mode binds the new barcode
            // templates; the choice follows the config value read above.
            if (!isNewPrint)
                BindLabModel();
            else
                BindNewBarModel();
            toolMoldTile.ForeColor = Color.FromArgb(0, 145, 255);
            // Both new-mode buttons reuse the existing print and preview handlers. Load runs once
            // per form instance, so each handler is attached only once.
            tooltxtNewPrint.Click += tooltxtPrint_Click;
            tooltxtNewView.Click += toolNewPreView_Click;
            rdQueryType.Checked = isQuery;
            
            // Must run after the trade branch, because RecheckDgvStyle reads isCloth, which is set
            // only there.
            RecheckDgvStyle();
            // The primary screen's width is used, not the form's. At 1024 pixels or less, three
            // panel lines are hidden and a separate close button is shown.
            var totalwidth = Screen.PrimaryScreen.Bounds.Width;
            if(totalwidth <= 1024)
            {
                panelLine6.Visible = panelLine7.Visible = panelLine8.Visible = false;
                btnCloseNew.Visible = true;
            }
        }

        private void RecheckDgvStyle()
        {
            // Text columns get left-aligned headers, and price and numeric memo columns get
            // right-aligned headers.
            DGItem.Columns["barAssist"].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
            DGItem.Columns["sale_prc"].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
            DGItem.Columns["vip_prc"].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
            DGItem.Columns["vip_prc2"].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
            DGItem.Columns["vip_prc3"].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;

            DGItem.Columns["item_memo"].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
            DGItem.Columns["str_memo1"].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
            DGItem.Columns["str_memo2"].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
            DGItem.Columns["str_memo3"].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
            DGItem.Columns["num_memo1"].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
            DGItem.Columns["num_memo2"].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
            DGItem.Columns["num_memo3"].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;

            DGItem.Columns["fabric"].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
            DGItem.Columns["base_fabric"].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;

            // isCloth is true only after FrmPrintLab_Load took the clothing branch. That branch
            // shows the year, sex, season and fabric columns and hides the validity columns.
            if (isCloth)
            {
                DGItem.Columns["col_itemyear"].Visible = true;
                DGItem.Columns["col_itemsex"].Visible = true;
                DGItem.Columns["col_itemseason"].Visible = true;
                DGItem.Columns["fabric"].Visible = true;
                DGItem.Columns["base_fabric"].Visible = true;
                DGItem.Columns["valid_days"].Visible = false;
                DGItem.Columns["valid_flag"].Visible = false;
            }

            // The food trade hides barAssist entirely; every other trade shows it, whatever
            // AddItemTuple put in its cells.
            if (!string.IsNullOrWhiteSpace(SysPara.posTrade) && SysPara.posTrade.ToLower() == "food")
            {
                DGItem.Columns["barAssist"].Visible = false;
            }
            else
            {
                DGItem.Columns["barAssist"].Visible = true;
            }
        }

        private void FrmPrintLab_Resize(object sender, EventArgs e)
        {
            // Each resize re-runs InitMain, so the supplier column's visibility is queried again
            // from BizSysOper on every size change.
            InitMain();
        }

        /// <summary>
        /// 控制供应商列的显示
        /// </summary>
        private void InitMain()
        {

            // The sup_name column is hidden only when the operator's notrptsup is exactly "1". A
            // null operator makes ret null through ?., so the column is shown.
            sys_operResult saleMan = BizSysOper.GetSaleManInfo(SysPara.operId);
            string ret = saleMan?.notrptsup;
            if (ret == "1")
            {
                DGItem.Columns["sup_name"].Visible = false;
            }
            else
            {
                DGItem.Columns["sup_name"].Visible = true;
            }
        }

        /// <summary>
        /// 初始化打印模板
        /// </summary>
        private void InitLabMold(string selFileName = "")
        {
            // Rebuilds conMenu from the file names in the PrintLabMold folder. A missing folder is
            // extracted from the zip if one exists; otherwise a message is shown and an empty
            // folder is created. An empty folder triggers one ZipMold and a re-read.
            try
            {
                conMenu.Items.Clear();
                ToolStripMenuItem item;

                // This method uses paths under the startup path, where ZipMold extracts, while
                // BindLabModel combines them with CurProc.AppDir.
                string folder = Path.Combine(System.Windows.Forms.Application.StartupPath, "PrintLabMold");
                //判断模板目录是否存在，不存在则判断模板文件是否存在
                if (!Directory.Exists(folder))
                {
                    //文件存在，解压
                    if (File.Exists(Path.Combine(System.Windows.Forms.Application.StartupPath, "PrintLabMold.zip")))
                    {
                        //解压模板
                        ZipMold();
                    }
                    else
                    {
                        //提示没有模板
                        MessageBoxEx.Show("没有找到模板，请先设计好模板！");
                        // The folder is created here, so the scan below runs in the same call, and
                        // the default entry added next stays first in the menu.
                        Directory.CreateDirectory(folder);
                        item = new ToolStripMenuItem();
                        item.Name = "默认模板";
                        item.Text = "默认模板";
                        conMenu.Items.Add(item);
                    }
                }
                //模板文件夹存在
                if (Directory.Exists(folder))
                {
                    string[] files = Directory.GetFiles(folder);
                    if (files.Length == 0)
                    {
                        ZipMold();
                        files = Directory.GetFiles(folder);
                    }
                    string newName = string.Empty;
                    for (int i = 0; i < files.Length; i++)
                    {
                        // The name is the part before the first dot, so "shop.v2.xml" becomes
                        // "shop". Two files with the same stem, such as "lab.xml" and "lab.bak",
                        // produce two entries with the same name.
                        newName = Path.GetFileName(files[i]).Split('.')[0];
                        item = new ToolStripMenuItem();
                        // The selected template's text gets a ".  " prefix while its Name stays
                        // bare, so code that looks items up by Name still finds it.
                        if (!string.IsNullOrEmpty(selFileName))
                        {
                            if (selFileName == newName)
                            {
                                item.Name = newName;
                                item.Text = ".  " + newName;
                            }
                            else
                            {
                                item.Name = newName;
                                item.Text = newName;
                            }
                            conMenu.Items.Add(item);
                        }
                        else
                        {
                            item.Name = newName;
                            item.Text = newName;
                            conMenu.Items.Add(item);
                        }

                    }
                }
                else
                {
                    MessageBoxEx.Show("没有找到模板，请设计！");
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmPrintLabNew), ex);
            }
        }

        /// <summary>
        /// 绑定模板
        /// </summary>
        private void BindLabModel(string selFileName = "")
        {
            // Fills cmbModel with one PrintModel per template file, where model_name and
            // model_text are both the file stem. It then calls GetModelName once the data source
            // is bound.
            PrintModel model = null;
            List<PrintModel> lstModel = new List<PrintModel>();
            try
            {
                // The data source is cleared first, because ComboBox.Items cannot be changed while
                // DataSource is set; this lets the default entry be added below.
                cmbModel.DataSource = null;
                string dirPath = CurProc.AppDir;

                string folder = Path.Combine(dirPath, "PrintLabMold");
                //判断模板目录是否存在，不存在则判断模板文件是否存在
                if (!Directory.Exists(folder))
                {
                    //文件存在，解压
                    if (File.Exists(Path.Combine(dirPath, "PrintLabMold.zip")))
                    {
                        //解压模板
                        ZipMold();
                    }
                    else
                    {
                        //提示没有模板
                        MessageBoxEx.Show("没有找到模板，请先设计好模板！");
                        Directory.CreateDirectory(folder);
                        // Setting DataSource later in this method replaces this default entry with
                        // the bound file list.
                        cmbModel.Items.Add("默认模板");
                    }
                }
                //模板文件夹存在
                if (Directory.Exists(folder))
                {
                    string[] files = Directory.GetFiles(Path.Combine(dirPath, "PrintLabMold"));
                    if (files.Length == 0)
                    {
                        ZipMold();
                        files = Directory.GetFiles(Path.Combine(dirPath, "PrintLabMold"));
                    }
                    string newName = string.Empty;
                    for (int i = 0; i < files.Length; i++)
                    {
                        model = new PrintModel();
                        // Uses the same stem rule as InitLabMold, so "shop.v2.xml" is listed as
                        // "shop", and toolPrint_Click will then look for "shop.xml".
                        newName = Path.GetFileName(files[i]).Split('.')[0];
                        model.model_name = newName;
                        model.model_text = newName;
                        lstModel.Add(model);
                    }
                    // Value and display members are set before DataSource, so the list binds to
                    // the right properties the first time.
                    cmbModel.ValueMember = "model_name";
                    cmbModel.DisplayMember = "model_text";
                    cmbModel.DataSource = lstModel;
                    // DropDownList stops free typing, so cmbModel.Text in toolPrint_Click is
                    // either a bound stem or empty.
                    cmbModel.DropDownStyle = ComboBoxStyle.DropDownList;
                    GetModelName();
                }
                else
                {
                    MessageBoxEx.Show("没有找到模板，请设计！");
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmPrintLabNew), ex);
            }
        }

        /// <summary>
        /// 模板解压
        /// </summary>
        private void ZipMold()
        {
            // Extracts PrintLabMold.zip from the startup path into that same path, passing the
            // remaining arguments as given.
            var path = System.Windows.Forms.Application.StartupPath;
            Zip.UnZip(Path.Combine(path, "PrintLabMold.zip"), path, path, "zip");
        }

        private void toolPrint_Click(object sender, EventArgs e)
        {
            try
            {
                // The old GDI print path runs only while the new-print checkbox is off.
                if (!chkIsBarPrint.Checked)
                {
                    string dirPath = CurProc.AppDir;
                    // Counts the copies of checked rows; dtPrintData is taken before the zero
                    // check, so it is refreshed even when nothing is selected.
                    int printCount = GetPrintCount();
                    dtPrintData = GetDGData();

                    if (printCount == 0)
                    {
                        MessageBoxEx.Show("没有选择任何行");
                        return;
                    }

                    FrmPrintOption frmPrintOption = new FrmPrintOption(DesignType.LBarCode);
                    DialogResult result = frmPrintOption.ShowDialog();
                    frmPrintOption.Dispose();
                    if (result == DialogResult.OK)
                    {
                        string printName = frmPrintOption.printName;
                        printNum = frmPrintOption.printNum;
                        string modelName = cmbModel.Text;
                        if (string.IsNullOrEmpty(printName))
                        {
                            MessageBoxEx.Show("没有选择打印机");
                            return;
                        }
                        if (string.IsNullOrEmpty(modelName))
                        {
                            MessageBoxEx.Show("没有选择模版");
                            return;
                        }
                        // The relative path is kept at first, so the existence check and the later
                        // load both build the same file from AppDir.
                        xmlpath = Path.Combine("PrintLabMold", modelName + ".xml");
                        // The template's existence is checked under AppDir, the same path it is
                        // loaded from.
                        if (!File.Exists(Path.Combine(dirPath, xmlpath)))
                        {
                            MessageBoxEx.Show("模版文件没有找到！");
                            return;
                        }
                        // History is recorded before the template is loaded, so a later load or
                        // print failure still leaves the history entry.
                        AddHistory(dtPrintData);
                        xmlpath = Path.Combine(dirPath, xmlpath);
                        ulistXML = (UlistXml)Xml.Load(typeof(UlistXml), xmlpath);
                        // Computes label rows per page from the usable page height. Rows times
                        // LableNum gives labels per page. For example, (100 − 4) / 30 is 3 whole
                        // rows when the fields are integers, times 2 per row gives pageSize 6.
                        // Then 13 copies need Math.Ceiling(13 / 6.0) = 3 pages.
                        int lablecount = ((ulistXML.PageHeight - ulistXML.PageUpMargin) / ulistXML.LableHeight).ToIntEx();
                        pageSize = (lablecount * ulistXML.LableNum).ToIntEx();
                        pageCount = (Math.Ceiling((printCount * 1.0) / pageSize)).ToIntEx();
                        // printNum becomes the printer's copy count, so the whole set of pages
                        // repeats that many times, separate from each row's ColprintNum.
                        printDoc.PrinterSettings.Copies = (short)printNum;
                        printDoc.PrinterSettings.PrinterName = printName;
                        // Print raises PrintPage once per page, starting from currentPageIndex,
                        // which PrintPage sets back to 0 when a job ends.
                        printDoc.Print();
                    }
                }
                else
                {
                    MessageBoxEx.Show("开启新打印的模式下不能旧打印!");
                }
            }
            catch (Exception ex)
            {
                // Any failure in the handler is logged, and its message is shown to the user.
                Log.WriteLog(typeof(FrmPrintLabNew), ex);
                MessageBoxEx.Show("打印出错," + ex.Message);
            }
        }

        /// <summary>
        /// 获取总的打印数
        /// </summary>
        private int GetPrintCount()
        {
            // Sums ColprintNum over rows whose ColSeled is true; a null checkbox value counts as
            // unchecked. For example, two checked rows with counts 3 and 4 give 7.
            int printCount = 0;

            try
            {
                bool isChecked = false;
                int num = 1;
                // EndEdit commits a pending edit, so a box just ticked or a count just typed is
                // included.
                DGItem.EndEdit();
                for (int i = 0; i < DGItem.Rows.Count; i++)
                {
                    if (DGItem["ColSeled", i].Value == null)
                        isChecked = false;
                    else
                        isChecked = (bool)(DGItem["ColSeled", i].Value);
                    if (isChecked)
                    {
                        num = DGItem["ColprintNum", i].Value.ToIntEx();
                        printCount += num;
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmPrintLabNew), ex);
            }

            return printCount;
        }

        /// <summary>
        /// 分页获取每页打印的数据
        /// </summary>
        private PrintObj Print(int page)
        {
            // Passes the page index and pageSize to GetDGData, then turns that page of data into
            // label objects with the loaded ulistXML. On failure the error is shown and null is
            // returned, which ends the print job.
            PrintObj printObj = null;
            DataTable dt = GetDGData(page, pageSize);
            ResultT<PrintObj> ret = FrmDCommon.GetPrintLabelObj(ulistXML, dt);
            if (ret.bResult)
            {
                printObj = ret.oResult;
            }
            else
            {
                MessageBoxEx.Show(this, ret.errMsg);
            }
            return printObj;
        }

        /// <summary>
        /// Draws one page: each label's text fields and barcodes are placed at their template
        /// positions. The method then decides whether another page follows.
        /// </summary>
        private void printDoc_PrintPage(object sender, PrintPageEventArgs e)
        {
            Font ft;
            Brush bh = new SolidBrush(Color.Black);
            int height = 0, width = 0;
            string strcontent = string.Empty;
            string[] content;
            Image _image = null;
            PrintObj printObj = Print(currentPageIndex);
            // With no page data, the job stops and the index resets, so the next Print call starts
            // from page 0 again.
            if (printObj == null)
            {
                bh.Dispose();
                e.HasMorePages = false;
                currentPageIndex = 0;
                return;
            }
            foreach (var _label in printObj.ListPlabel)
            {
                foreach (var _obj in _label.ListPobj)
                {

                    if (_obj is PWinfont)
                    {
                        var font = (PWinfont)_obj;
                        // Half of fontheight is passed as the font's em size.
                        ft = new Font(font.szFaceName, font.fontheight / 2);
                        if (!string.IsNullOrEmpty(font.content))
                        {
                            content = font.content.Split(':');
                            Log.WritePrintLog(string.Format("content:{0}", font.content));
                            // Keeps everything after the first colon, so "Price:12:30" prints
                            // "12:30". Text with no colon prints an empty string; Split only tests
                            // whether a colon exists.
                            strcontent = content.Length > 1 ? font.content.Substring(font.content.IndexOf(':') + 1, font.content.Length - font.content.IndexOf(':') - 1) : "";
                            // Template X and Y go through mmtopix before drawing.
                            e.Graphics.DrawString(strcontent, ft, bh, mmtopix(font.X), mmtopix(font.Y));
                            Log.WritePrintLog(string.Format("strcontent:{0},x:{1},y:{2}", strcontent, font.X, font.Y));
                        }
                        ft.Dispose();
                    }
                    else if (_obj is PBarCode)
                    {
                        var barcode = (PBarCode)_obj;
                        if (barcode != null && barcode.code.Length > 0)
                        {
                            // The template height is halved and the width divided by 8 before
                            // rendering. For example, height 80 and width 16 become 40 and 2.
                            height = barcode.height / 2;
                            width = barcode.width / 8;
                            // The symbology is detected from the code text itself, then mapped to
                            // the renderer's code type.
                            EnumCode codetype = DeCommon.GetBarcodeType(barcode.code);
                            _image = FrmDCommon.DwCodeImg(FrmDCommon.GetCodeType(codetype), barcode.code, width, height);
                            Log.WritePrintLog(string.Format("{0},height:{1},width:{2},x:{3},y:{4}", barcode.code, height, width, barcode.X, barcode.Y));
                            if (_image != null)
                            {
                                e.Graphics.DrawImage(_image, mmtopix(barcode.X), mmtopix(barcode.Y));
                                // Each barcode image is disposed right after drawing, so images
                                // are not held across labels.
                                _image.Dispose();
                            }
                        }

                    }

                }
            }
            bh.Dispose();
            // With pageCount 3, pages 0, 1 and 2 are drawn. After the third, the index reaches 3,
            // HasMorePages is false and the index goes back to 0.
            currentPageIndex++;
            if (currentPageIndex < pageCount)
            {
                e.HasMorePages = true;
            }
            else
            {
                e.HasMorePages = false;
                currentPageIndex = 0;
            }
        }

        /// <summary>
        /// 保存打印配置
        /// </summary>
        private void SavePrintConfig(string printDivType, string printName)
        {
            // Loads config.xml, overwrites only PrintDivType and PrintName, and saves the whole
            // object back. The relative path is resolved against the process's current directory.
            Config config = (Config)Xml.Load(typeof(Config), "config.xml");
            config.PrintDivType = printDivType;
            config.PrintName = printName;
            Xml.Save(config, "config.xml");
        }
    }
}
