/*
 * Sets up a WinForms barcode-label printing form when it loads. It reads print settings from
 * Config.xml and uses them to choose between two template families: older templates under
 * PrintMold and newer ones under Print\PrintBarModel. It then fills the template combo box from
 * the file names in the chosen folder. The Load handler fixes the order of steps: trade-specific
 * column and toolbar visibility, the new-print flag, the supplier-column setting, weight and stock
 * parameters, template binding, then header styling. Fields such as setupSet, isNewPrint and
 * isCloth are set during load and read by the later steps.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Drawing;
using System.Drawing.Printing;
using System.Drawing.Imaging;
using ZXing;
using ZXing.Common;
using MILELOR.Tools.BLL;
using MILELOR.Tools.Model;
using MILELOR.Cloud.POS.Model;
using PrintModel = MILELOR.Food.Tools.Model.PrintModel;
using MILELOR.Cloud.POS;
using SysPara = MILELOR.Tools.Model.SysPara;
using MILELOR.Utility;
using MILELOR.Cloud.POS.Transfer;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Tools.Device;

namespace MILELOR.Tools
{
    public partial class FrmPrintBarCodeNew : FrmBase
    {
        public event Action<SetupSet> GetSetupSet;
        private bool _isVipSpecSheet = false;
        string operid = string.Empty;
        BizItemInfo bizIteminfo = new BizItemInfo();
        BizItemInfo bizInfo = new BizItemInfo();
        private string _SearchKey;
        /// <summary>
        /// Filled from Config.xml in the Load handler. A null result, or a null print section, is
        /// replaced with a fresh instance, so the steps after it can read setupPrintSet directly.
        /// </summary>
        SetupSet setupSet = null;
        /// <summary>
        /// Set true only when posTrade is "clothing", compared case-insensitively. RecheckDgvStyle
        /// reads it to show the clothing-only columns.
        /// </summary>
        private bool isCloth = false;
        /// <summary>
        /// Copied from setupPrintSet.IsBarPrint at load. True lists templates with BindNewBarModel;
        /// false lists them with BindLabModel.
        /// </summary>
        private bool isNewPrint = false;
        private bool isPrintStockNum = false;
        /// <summary>
        /// Initial checked state pushed into rdQueryType at the end of loading.
        /// </summary>
        private bool isQuery = true;
        private string searchNum = string.Empty;
        private BizSpec bizSpec = new BizSpec();
        private BizPr biz = new BizPr();
        private System.ComponentModel.IContainer components = null;

        private PanelLine panelLine1;
        private PanelLine panelLine3;
        private PanelLine panelLine4;
        private ToolStrip toolMain;
        private ToolStripButton toolSelItem;
        private ToolStripButton tsbImportInstore;
        private ToolStripButton toolStoreRequst;
        private ToolStripButton toolpfxs;
        private ToolStripButton toolDel;
        private ToolStripDropDownButton toolOldPrint;
        private ToolStripTextBox tooltxtPrint;
        private ToolStripTextBox tooltxtpreView;
        private ToolStripTextBox tooltxtDesign;
        private ToolStripDropDownButton toolNewPrint;
        private ToolStripTextBox tooltxtNewPrint;
        private ToolStripTextBox tooltxtNewpreView;
        private ToolStripTextBox toolNewDesign;
        private ToolStripButton toolimportBarCode;
        private ToolStripButton toolexportBarCode;
        private ToolStripButton toolDeMold;
        private ToolStripButton toolModify;
        private PanelLine panelLine5;
        public Label label28;
        private ComboBox cmbModel;
        private Label label1;
        private PanelLine panelLine6;
        private Bntex btnMin;
        private PanelLine panelLine7;
        private Bntex btnMax;
        private PanelLine panelLine8;
        private Bntex btnClose;
        private CheckBoxExNew chkIsBarPrint;
        private LabelEx labelEx1;
        private LabelEx lblTotalPrint;
        private PanelLine panelLine2;
        private PanelLine panelLine9;
        private PanelLine pnlWeight;
        private LabelEx labelEx2;
        private PanelLine pnlRight;
        private LabelEx lblMsg;
        private PanelLine pnlSearch;
        private TextBoxEx txtSechkey;
        private Button btnSech;
        private CheckBoxEx1New chkWeightS;
        private CheckBoxEx1New chkWeightV;
        private LabelEx labelEx5;
        private CheckBoxEx1New rdQueryType;
        private LabelEx labelEx7;
        private LabelEx labelEx6;
        private CheckBoxEx1New rdbGram;
        private CheckBoxEx1New rdbJin;
        private CheckBoxEx1New rdbNoHandle;
        private LabelEx labelEx10;
        private LabelEx labelEx9;
        private LabelEx labelEx8;
        private ToolStripLabel toolMoldTile;
        private ToolStripLabel toolMoldName;
        private ContextMenuStrip conMenu;
        private PanelLine panelLine10;
        private MILELOR.Tools.HelperClass.GridView DGItem;
        private CheckBox chkSelAll;
        private PanelLine pnlLeft;
        private LabelEx labelEx4;
        private LabelEx labelEx3;
        private CheckBoxEx1New rdbNo;
        private CheckBoxEx1New rdbYes;
        private Label label2;
        private ToolStripButton toolZPOrder;
        private PanelLine panelLine11;
        private Bntex btnNewPrintUp;
        private Bntex btnNewPrintDown;
        private Bntex btnPrint;
        private Bntex btnCloseNew;
        private ToolStripDropDownButton toolDStore;
        private ToolStripTextBox toolDInStore;
        private ToolStripTextBox toolDOutStore;
        private ToolStripDropDownButton toolSpecSheet;
        private ToolStripTextBox toolItemSpecSheet;
        private ToolStripTextBox toolVipSpecSheet;
        private ToolStripDropDownButton toolAdjust;
        private ToolStripTextBox toolAdjustPrice;
        private ToolStripTextBox toolAdjustPriceNew;
        private ToolStripButton toolLS;
        private DataGridViewTextBoxColumn Col_No;
        private DataGridViewTextBoxColumn sup_no;
        private DataGridViewCheckBoxColumn ColSeled;
        private DataGridViewTextBoxColumn ColprintNum;
        private DataGridViewTextBoxColumn item_id;
        private DataGridViewTextBoxColumn item_name;
        private DataGridViewTextBoxColumn item_alias;
        private DataGridViewTextBoxColumn item_barcode;
        private DataGridViewComboBoxColumn barAssist;
        private DataGridViewTextBoxColumn item_subno;
        private DataGridViewTextBoxColumn stock;
        private DataGridViewTextBoxColumn brand_no;
        private DataGridViewTextBoxColumn cls_no;
        private DataGridViewComboBoxColumn unit_no;
        private DataGridViewTextBoxColumn sale_prc;
        private DataGridViewTextBoxColumn vip_prc;
        private DataGridViewTextBoxColumn vip_prc2;
        private DataGridViewTextBoxColumn vip_prc3;
        private DataGridViewTextBoxColumn fabric;
        private DataGridViewTextBoxColumn base_fabric;
        private DataGridViewTextBoxColumn item_size;
        private DataGridViewTextBoxColumn valid_flag;
        private DataGridViewTextBoxColumn valid_days;
        private DataGridViewTextBoxColumn brand_name;
        private DataGridViewTextBoxColumn sup_name;
        private DataGridViewTextBoxColumn cust_no;
        private DataGridViewTextBoxColumn cust_name;
        private DataGridViewTextBoxColumn item_area;
        private DataGridViewTextBoxColumn ColQtys;
        private DataGridViewTextBoxColumn orgSalePrc;
        private DataGridViewTextBoxColumn orgUnit;
        private DataGridViewTextBoxColumn small_barcode;
        private DataGridViewTextBoxColumn bigUnit;
        private DataGridViewTextBoxColumn small_vipprc;
        private DataGridViewTextBoxColumn small_saleprc;
        private DataGridViewTextBoxColumn small_orgprc;
        private DataGridViewTextBoxColumn big_orgprc;
        private DataGridViewTextBoxColumn big_barcode;
        private DataGridViewTextBoxColumn big_vipprc;
        private DataGridViewTextBoxColumn big_saleprc;
        private DataGridViewTextBoxColumn small_vipprc2;
        private DataGridViewTextBoxColumn small_vipprc3;
        private DataGridViewTextBoxColumn big_vipprc2;
        private DataGridViewTextBoxColumn big_vipprc3;
        private DataGridViewTextBoxColumn bar_qty;
        private DataGridViewTextBoxColumn big_barqty;
        private DataGridViewTextBoxColumn col_itemyear;
        private DataGridViewTextBoxColumn col_itemsex;
        private DataGridViewTextBoxColumn col_itemseason;
        private DataGridViewTextBoxColumn item_memo;
        private DataGridViewTextBoxColumn str_memo1;
        private DataGridViewTextBoxColumn str_memo2;
        private DataGridViewTextBoxColumn str_memo3;
        private DataGridViewTextBoxColumn num_memo1;
        private DataGridViewTextBoxColumn num_memo2;
        private DataGridViewTextBoxColumn num_memo3;
        private DataGridViewTextBoxColumn sale_prcOld;
        private DataGridViewTextBoxColumn vip_prcOld;
        private DataGridViewTextBoxColumn start_date;
        private DataGridViewTextBoxColumn end_date;
        private DataGridViewTextBoxColumn in_prc;
        private DataGridViewTextBoxColumn spec_vipprc;
        private DataGridViewTextBoxColumn spec_vipprcOld;
        private DataGridViewTextBoxColumn col_sheet_memo;

        public FrmPrintBarCodeNew()
        {
            CheckForIllegalCrossThreadCalls = false;
            InitializeComponent();
        }
        /// <summary>
        /// Writes the caller's session values into the static SysPara before the controls are
        /// built. Every later SysPara read in this form (trade, operator, branch) therefore sees
        /// them. The parameterless constructor leaves SysPara unchanged.
        /// </summary>
        public FrmPrintBarCodeNew(int _softid, string _operid, string _branchno, string posTrade, string Key)
        {
            SysPara.softid = _softid;
            SysPara.operId = _operid;
            SysPara.BranchNo = _branchno;
            SysPara.Key = Key;
            SysPara.posTrade = posTrade;
            InitializeComponent();
        }

        private void FrmPrintbarCode_Load(object sender, EventArgs e)
        {
            try
            {
                // Food trade only: hides toolpfxs and the valid_flag and valid_days columns. A
                // blank or null posTrade skips this, and ToLower makes "Food" and "FOOD" match
                // too.
                if (!string.IsNullOrWhiteSpace(SysPara.posTrade) && SysPara.posTrade.ToLower() == "food")
                {
                    toolpfxs.Visible = false;
                    // Checked with Contains first, so a grid without these columns is left
                    // untouched instead of being indexed blindly.
                    if (DGItem.Columns.Contains("valid_flag"))
                    {
                        var c = DGItem.Columns["valid_flag"];
                        if (c != null)
                        {
                            c.Visible = false;
                        }
                    }
                    if (DGItem.Columns.Contains("valid_days"))
                    {
                        var c = DGItem.Columns["valid_days"];
                        if (c != null)
                        {
                            c.Visible = false;
                        }
                    }
                }
                // Reads through a relative file name. When nothing comes back, defaults take its
                // place, so the IsBarPrint read below always has an object to read from.
                setupSet = MILELOR.Utility.Xml.LoadCoinfig<SetupSet>("Config.xml");
                if (setupSet == null)
                {
                    setupSet = new SetupSet();
                }
                if (setupSet.setupPrintSet == null)
                {
                    setupSet.setupPrintSet = new SetupPrintSet();
                }
                #region 新标签打印处理
                // The stored flag decides which template folder is listed later in this handler,
                // and it is mirrored into the checkbox so the user sees the current mode.
                isNewPrint = setupSet.setupPrintSet.IsBarPrint;
                chkIsBarPrint.Checked = isNewPrint;
                #endregion
                // Runs before the trade branches and only toggles the supplier name column, based
                // on the operator's record.
                InitMain();
                // Three-way split on trade. Clothing hides the weight panel and the modify button
                // and loads no stock or weight parameters. Business and every other trade both
                // load stock, weight price and weight unit parameters. Those two branches differ
                // only in toolZPOrder, which is shown for business and hidden otherwise.
                if (!string.IsNullOrWhiteSpace(SysPara.posTrade) && (SysPara.posTrade.ToLower() == "clothing" || SysPara.posTrade.ToLower() == "business"))
                {
                    if (SysPara.posTrade.ToLower() == "clothing")
                    {
                        isCloth = true;
                        pnlRight.Visible = true;
                        toolModify.Visible = false;
                        toolZPOrder.Visible = true;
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
                // Template binding comes after the trade setup and reads isNewPrint, which was set
                // from Config.xml above.
                if (!isNewPrint)
                    BindLabModel();
                else
                {
                    BindNewBarModel();
                }

                toolMoldTile.ForeColor = Color.FromArgb(0, 145, 255);
                // The new-print menu entries are wired up here in code rather than in
                // InitializeComponent, so their clicks work only after Load has reached this
                // point.
                tooltxtNewPrint.Click += toolNewPrint_Click;
                tooltxtNewpreView.Click += toolView_Click;
                rdQueryType.Checked = isQuery;
                // Runs after isCloth has been decided above, because it uses that flag to choose
                // which clothing columns are visible.
                RecheckDgvStyle();
                // Screens 1024 pixels wide or narrower hide panelLine6, panelLine7 and panelLine8
                // and show btnCloseNew instead. A 1024x768 screen takes this branch; a 1280-wide
                // screen does not.
                var width = Screen.PrimaryScreen.Bounds.Width;
                if (width <= 1024)
                {
                    panelLine6.Visible = panelLine7.Visible = panelLine8.Visible = false;
                    btnCloseNew.Visible = true;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmPrintbarCode), ex);
            }
        }
        /// <summary>
        /// Aligns header text: price and numeric memo columns to the right, text columns to the
        /// left. It also sets the visibility of trade-specific columns. Columns are looked up by
        /// name, so every name used here must exist in DGItem.
        /// </summary>
        public void RecheckDgvStyle()
        {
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
            // Clothing shows year, sex, season and fabric columns and hides the shelf-life columns
            // that the food branch in Load also hides.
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
            // barAssist is shown for every trade except food, including when posTrade is blank.
            if (!string.IsNullOrWhiteSpace(SysPara.posTrade) && SysPara.posTrade.ToLower() == "food")
            {
                DGItem.Columns["barAssist"].Visible = false;
            }
            else
            {
                DGItem.Columns["barAssist"].Visible = true;
            }

        }

        /// <summary>
        /// Looks up the current operator's record. A value of "1" in notrptsup hides the supplier
        /// name column. Any other value, or a null record (the ?. turns that into null), shows it.
        /// </summary>
        private void InitMain()
        {
            string notrptsup = BLL.BizSysOper.GetSaleManInfo(SysPara.operId)?.notrptsup;
            if (notrptsup == "1")
            {
                DGItem.Columns["sup_name"].Visible = false;
            }
            else
            {
                DGItem.Columns["sup_name"].Visible = true;
            }
        }

        /// <summary>
        /// Rebuilds conMenu's template entries from the PrintMold folder. Each entry's name is the
        /// file name cut at its first dot, so "Label.A.frx" becomes "Label", and two files sharing
        /// that prefix produce two entries with the same text. The entry equal to selFileName gets
        /// a leading ".  " marker; with an empty selFileName no entry is marked.
        /// </summary>
        private void InitBarMold(string selFileName = "")
        {
            try
            {
                conMenu.Items.Clear();
                ToolStripMenuItem tool = null;
                string curPTMold = "PrintMold";
                // Missing folder: if PrintMold.zip exists it is extracted. Otherwise the user is
                // told, an empty folder is created and one fixed placeholder entry is added.
                if (!Directory.Exists(curPTMold))
                {
                    if (File.Exists("PrintMold.zip"))
                    {
                        ZipMold();
                    }
                    else
                    {
                        MessageBoxEx.Show("没有找到模板，请先设计好模板！");
                        Directory.CreateDirectory(curPTMold);
                        tool = new ToolStripMenuItem();
                        tool.Name = "默认模板";
                        tool.Text = "默认模板";
                        conMenu.Items.Add(tool);
                    }
                }
                // Checked again because the block above may have just created or extracted the
                // folder. An empty folder gets one extraction attempt followed by a single
                // re-read.
                if (Directory.Exists(curPTMold))
                {
                    var flistName = Directory.GetFiles(@"PrintMold");
                    if (flistName.Length == 0)
                    {
                        ZipMold();
                        flistName = Directory.GetFiles(@"PrintMold");
                    }
                    string str = string.Empty;
                    for (int i = 0; i < flistName.Length; i++)
                    {
                        str = Path.GetFileName(flistName[i]).Split(new char[] { '.' })[0].ToString();
                        tool = new ToolStripMenuItem();
                        if (!String.IsNullOrEmpty(selFileName))
                        {
                            if (selFileName == str)
                            {
                                tool.Name = str;
                                tool.Text = ".  " + str;
                            }
                            else
                            {
                                tool.Name = str;
                                tool.Text = str;
                            }

                            conMenu.Items.Add(tool);
                        }
                        else
                        {
                            tool.Name = str;
                            tool.Text = str;
                            conMenu.Items.Add(tool);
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
                Log.WriteLog(typeof(FrmPrintbarCode), ex);
            }

        }

        /// <summary>
        /// Lists the older templates in cmbModel as PrintModel items whose model_name and
        /// model_text both hold the file name up to its first dot. DataSource is cleared first so
        /// Items can be edited directly when no folder exists, and so a repeat call replaces the
        /// old list.
        /// </summary>
        private void BindLabModel(string selFileName = "")
        {
            PrintModel printmode = null;
            List<PrintModel> lstModel = new List<PrintModel>();
            try
            {
                this.cmbModel.DataSource = null;
                string curPTMold = "PrintMold";
                // Same recovery as in InitBarMold: extract from PrintMold.zip if it is present,
                // otherwise create the folder and add a placeholder item.
                if (!Directory.Exists(curPTMold))
                {
                    if (File.Exists("PrintMold.zip"))
                    {
                        ZipMold();
                    }
                    else
                    {
                        MessageBoxEx.Show("没有找到模板，请先设计好模板！");
                        Directory.CreateDirectory(curPTMold);
                        this.cmbModel.Items.Add("默认模板");
                    }
                }
                if (Directory.Exists(curPTMold))
                {
                    var flistName = Directory.GetFiles(@"PrintMold");
                    // An empty folder triggers one extraction and a re-read. If the folder is
                    // still empty, the combo box is bound to an empty list.
                    if (flistName.Length == 0)
                    {
                        ZipMold();
                        flistName = Directory.GetFiles(@"PrintMold");
                    }
                    string str = string.Empty;
                    for (int i = 0; i < flistName.Length; i++)
                    {
                        printmode = new PrintModel();
                        str = Path.GetFileName(flistName[i]).Split(new char[] { '.' })[0].ToString();
                        printmode.model_name = str;
                        printmode.model_text = str;
                        lstModel.Add(printmode);
                    }
                    // ValueMember and DisplayMember point at the PrintModel properties before the
                    // list is bound, so items show model_text and SelectedValue yields model_name.
                    // GetModelName runs only after the binding.
                    cmbModel.ValueMember = "model_name";
                    cmbModel.DisplayMember = "model_text";
                    cmbModel.DataSource = lstModel;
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
                Log.WriteLog(typeof(FrmPrintbarCode), ex);
            }

        }

        /// <summary>
        /// Lists the newer barcode templates the same way BindLabModel lists the older ones, but
        /// from Print\PrintBarModel under CurProc.AppDir. For example, an AppDir of C:\App gives
        /// C:\App\Print\PrintBarModel. There is no zip fallback: a missing folder is reported and
        /// created, and an empty folder leaves the combo box with an empty list.
        /// </summary>
        private void BindNewBarModel()
        {
            PrintModel printmode = null;
            List<PrintModel> lstModel = new List<PrintModel>();
            try
            {
                this.cmbModel.DataSource = null;
                string bwPrintModelDir = CurProc.AppDir;
                // Built from the application folder rather than a relative path, so the result
                // does not depend on the current directory.
                string bwPrintModel = Path.Combine(bwPrintModelDir, "Print", "PrintBarModel");
                if (!Directory.Exists(bwPrintModel))
                {
                    MessageBoxEx.Show("没有找到模板，请先设计好模板！");
                    Directory.CreateDirectory(bwPrintModel);
                    this.cmbModel.Items.Add("默认模板");

                }
                if (Directory.Exists(bwPrintModel))
                {
                    var flistName = Directory.GetFiles(Path.Combine(bwPrintModelDir, "Print", "PrintBarModel"));
                    if (flistName.Length == 0)
                    {
                        flistName = Directory.GetFiles(Path.Combine(bwPrintModelDir, "Print", "PrintBarModel"));
                    }
                    string str = string.Empty;
                    for (int i = 0; i < flistName.Length; i++)
                    {
                        printmode = new PrintModel();
                        str = Path.GetFileName(flistName[i]).Split(new char[] { '.' })[0].ToString();
                        printmode.model_name = str;
                        printmode.model_text = str;
                        lstModel.Add(printmode);
                    }
                    cmbModel.ValueMember = "model_name";
                    cmbModel.DisplayMember = "model_text";
                    cmbModel.DataSource = lstModel;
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
                Log.WriteLog(typeof(FrmPrintbarCode), ex);
            }

        }


        /// <summary>
        /// Extracts PrintMold.zip from the executable's folder into that same folder. The callers
        /// then look for a relative "PrintMold", which resolves against the current directory, so
        /// the two line up only when the current directory is the startup folder.
        /// </summary>
        private void ZipMold()
        {
            string path = Application.StartupPath;
            MILELOR.Utility.Zip.UnZip(Path.Combine(path, "PrintMold.zip"), path, path, "zip", "");
        }

        /// <summary>
        /// Pressing the mouse on the toolbar is forwarded to MoveForm, so the toolbar acts as a
        /// drag handle for the window.
        /// </summary>
        private void toolMain_MouseDown(object sender, MouseEventArgs e)
        {
            MoveForm(sender, e);
        }
    }
}
