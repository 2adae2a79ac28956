/*
 * A WinForms form for printing barcode labels for items, built on FrmBase. The five-argument
 * constructor copies the login context into the static SysPara, and Load then reads
 * SysPara.posTrade and SysPara.operId, so that context must be set before the form loads. Load
 * reads Config.xml, and its IsBarPrint flag chooses which template list to show. It then shows or
 * hides toolbar buttons, panels and grid columns for the clothing, business, food or other trade,
 * and finally fixes the grid header alignment. Template lists are built from the file names in a
 * PrintMold or Print\PrintBarModel folder, each name cut at its first dot.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using MILELOR.Tools.Model;
using PrintModel = MILELOR.Food.Tools.Model.PrintModel;
using MILELOR.Cloud.POS;
using sys_operResult = MILELOR.Tools.Model.sys_operResult;
using SysPara = MILELOR.Tools.Model.SysPara;
using PosTrade = MILELOR.Tools.Model.PosTrade;
using bi_item = MILELOR.Tools.Model.bi_item;
using MILELOR.Tools.BLL;
using System.Data.SqlClient;
using System.IO;
using System.Configuration;
using MILELOR.Cloud.POS.Transfer;
using MILELOR.Utility;
using MILELOR.Tools.UControlEx;
using MILELOR.Cloud.POS.Model;
using MILELOR.Tools.Device; //打印机 
using System.Xml;


namespace MILELOR.Tools
{
    public partial class FrmPrintbarCode : FrmBase
    {
        public event Action<SetupSet> GetSetupSet;
        private string operid = string.Empty;
        BizItemInfo bizIteminfo = new BizItemInfo();
        BizItemInfo bizInfo = new BizItemInfo();
        private SetupSet setupSet = null;
        /// <summary>
        /// Set only in Load when posTrade is "clothing"; RecheckDgvStyle reads it to show the
        /// clothing columns, so Load must set it before that call.
        /// </summary>
        private bool isCloth = false;
        /// <summary>
        /// Mirrors setupSet.setupPrintSet.IsBarPrint from Config.xml; true binds the
        /// Print\PrintBarModel templates, false binds the PrintMold templates.
        /// </summary>
        private bool isNewPrint = false;
        private bool isPrintStockNum = false;
        /// <summary>
        /// Copied into rdQueryType.Checked during Load; starts true, so the query radio button is
        /// checked on first show.
        /// </summary>
        bool isQuery = true;
        private string searchNum = string.Empty;
        private BizSpec bizSpec = new BizSpec();
        private BizPr biz = new BizPr();

        private string _SearchKey;

        // 当前是否为特价单商品界面
        private bool _isVipSpecSheet = false;

        /// <summary>
        /// This constructor leaves SysPara untouched, so Load and InitMain see whatever softid,
        /// operId, BranchNo and posTrade the process already holds.
        /// </summary>
        public FrmPrintbarCode()
        {
            //解决跨线程发生操作错误的问题
            //InvalidOperationException was unhandled
            //Cross-thread operation not valid: Control 'dataGridView' accessed from a thread other than the thread it was created on. Press Continue to ignore further cross-thread error messages.  
            System.Windows.Forms.Control.CheckForIllegalCrossThreadCalls = false;
            InitializeComponent();
        }

        /// <summary>
        /// All five arguments go into static SysPara members, so they are process-wide: any other
        /// form reading SysPara sees these values, and a later instance overwrites them.
        /// </summary>
        public FrmPrintbarCode(Int32 _softid, String _operid, String _branchno, string posTrade, string Key)
        {
            MILELOR.Tools.Model.SysPara.softid = _softid;
            MILELOR.Tools.Model.SysPara.operId = _operid;
            MILELOR.Tools.Model.SysPara.BranchNo = _branchno;
            MILELOR.Tools.Model.SysPara.Key = Key;
            MILELOR.Tools.Model.SysPara.posTrade = posTrade;
            // The trade string is compared with Utils.ToStringEx of PosTrade value 11. Only on a
            // match is the srvNzSour app setting decrypted into SysPara.srvNzSour; for any other
            // trade, srvNzSour keeps its previous value.
            if (MILELOR.Tools.Model.SysPara.posTrade == Utils.ToStringEx((PosTrade)11, false))
            {//如果是网赚，从配置文件中读取datasource
                MILELOR.Tools.Model.SysPara.srvNzSour = EncryptUtil.Decrypt(System.Configuration.ConfigurationManager.AppSettings["srvNzSour"]);
            }
            InitializeComponent();
        }

        /// <summary>
        /// The whole body runs inside one try, so an exception at any step is logged and every
        /// later step is skipped. For example, a failing template bind leaves the header alignment,
        /// the added click handlers and the small-screen layout unapplied.
        /// </summary>
        private void FrmPrintbarCode_Load(object sender, EventArgs e)
        {
            try
            {
                // For the food trade the toolpfxs button and both shelf-life columns are hidden;
                // Contains guards each lookup so a grid without those columns is passed over.
                if (!string.IsNullOrWhiteSpace(MILELOR.Tools.Model.SysPara.posTrade) && MILELOR.Tools.Model.SysPara.posTrade.ToLower() == "food")
                {
                    this.toolpfxs.Visible = false;
                    if (DGItem.Columns.Contains("valid_flag"))
                    {
                        DataGridViewColumn c = DGItem.Columns["valid_flag"];
                        if (c != null)
                        {
                            c.Visible = false;//保质期类型
                        }
                    }
                    if (DGItem.Columns.Contains("valid_days"))
                    {
                        DataGridViewColumn c = DGItem.Columns["valid_days"];
                        if (c != null)
                        {
                            c.Visible = false;//保质期天数
                        }
                    }
                }

                // A missing or unreadable Config.xml that yields null is replaced by a default
                // SetupSet, and a null setupPrintSet by a default one, so the IsBarPrint read
                // below always has an object to dereference.
                setupSet = MILELOR.Utility.Xml.LoadCoinfig<SetupSet>("Config.xml");
                if (setupSet == null)
                    setupSet = new SetupSet();

                if (setupSet.setupPrintSet == null)
                    setupSet.setupPrintSet = new SetupPrintSet();

                isNewPrint = setupSet.setupPrintSet.IsBarPrint;
                // The checkbox shows the loaded flag; changing it later does not rebind templates
                // through this line.
                chkIsBarPrint.Checked = isNewPrint;

                //初始化
                InitMain();
                // Three layouts follow. Clothing shows pnlRight and the ZP order button and hides
                // toolModify and the weight panel, with no stock or weight loading. Business shows
                // the ZP order button and loads stock, weight price and weight unit settings.
                // Every other trade, including food and an empty posTrade, hides the ZP order
                // button and does the same three loads.
                if (!string.IsNullOrWhiteSpace(SysPara.posTrade) && (SysPara.posTrade.ToLower() == "clothing" || SysPara.posTrade.ToLower() == "business"))
                {
                    if (SysPara.posTrade.ToLower() == "clothing")
                    {
                        isCloth = true;
                        pnlRight.Visible = true;
                        toolModify.Visible = false;
                        pnlWeight.Visible = false;
                        toolZPOrder.Visible = true;
                        pnlRight.Dock = DockStyle.Fill;
                    }
                    else if (SysPara.posTrade.ToLower() == "business")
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

                // The flag chosen from Config.xml decides the folder: BindLabModel reads
                // PrintMold, and BindNewBarModel reads Print\PrintBarModel.
                if (!isNewPrint)
                    BindLabModel();//绑定模板
                else
                    BindNewBarModel();

                // The hex strings parse to R=0, G=145, B=255, giving the template title its blue
                // text.
                toolMoldTile.ForeColor = Color.FromArgb(Convert.ToInt32("0", 16), Convert.ToInt32("91", 16), Convert.ToInt32("ff", 16));//模板图标颜色属性

                // These handlers are attached only when Load reaches this point without an
                // exception; the new-print menu item shares toolNewPrint_Click and the preview
                // item shares toolView_Click.
                this.tooltxtNewPrint.Click += toolNewPrint_Click;
                this.tooltxtNewpreView.Click += toolView_Click;

                rdQueryType.Checked = isQuery;

                // Called after isCloth is set above, so the clothing columns are shown on the
                // first layout.
                RecheckDgvStyle();

                //小平板调整页面布局（分辨率不超过1024）
                int screenWidth = Screen.PrimaryScreen.Bounds.Width;
                // On a primary screen at most 1024 pixels wide, pnlChg is hidden and btnCloseNew
                // is shown in its place; wider screens keep the designer layout.
                if (screenWidth <= 1024)
                {
                    pnlChg.Visible = false;
                    btnCloseNew.Visible = true;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmPrintbarCode), ex);
            }

        }

        /// <summary>
        /// 做 打印 或 其他动作 后，重新检测DataGridView的显示样式
        /// </summary>
        public void RecheckDgvStyle()
        {
            string[] leftAlign = new string[] { "barAssist","item_memo",
                "str_memo1", "str_memo2", "str_memo3",
                "fabric","base_fabric"};

            string[] rightAlign = new string[] { "sale_prc","vip_prc",
                "vip_prc2","vip_prc3",
                "num_memo1","num_memo2","num_memo3"};

            //设置左对齐
            foreach (var caption in leftAlign)
            {
                DGItem.Columns[caption].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
            }

            //设置右对齐
            foreach (var caption in rightAlign)
            {
                DGItem.Columns[caption].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
            }

            // Only the clothing trade changes these columns; for other trades this method leaves
            // their visibility as it already is rather than resetting it.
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

            // 食品行业隐藏辅助码
            var posTradeLower = SysPara.posTrade == null ? string.Empty : SysPara.posTrade.ToLower();
            // Only the food trade hides the assist-code column; every other value, including
            // empty, shows it.
            DGItem.Columns["barAssist"].Visible = posTradeLower == "food" ? false : true;
        }

        /// <summary>
        /// 初始化
        /// </summary>
        private void InitMain()
        {
            // The operator id comes from the static SysPara. A null result leaves notrptsup null,
            // so the supplier column stays visible; only the exact string "1" hides it.
            sys_operResult so = BizSysOper.GetSaleManInfo(MILELOR.Tools.Model.SysPara.operId);
            string notrptsup = so?.notrptsup;
            DGItem.Columns["sup_name"].Visible = notrptsup != "1";
        }

        /// <summary>
        /// 绑定模板信息
        /// </summary>
        private void InitBarMold(string selFileName = "")
        {
            try
            {
                conMenu.Items.Clear();
                ToolStripMenuItem tbs;

                string localPath = "PrintMold";
                // With no folder, the method unzips PrintMold.zip if it exists. Otherwise it
                // warns, creates an empty folder and adds a single default item, and the empty
                // folder then falls into the unzip-and-rescan step below.
                if (!System.IO.Directory.Exists(localPath))
                {
                    if (File.Exists("PrintMold.zip"))
                    {
                        //解压模板文件夹
                        ZipMold();
                    }
                    else
                    {
                        MessageBoxEx.Show("没有找到模板，请先设计好模板！", "", false);
                        System.IO.Directory.CreateDirectory(localPath);

                        //默认模板
                        tbs = new ToolStripMenuItem();
                        tbs.Name = "默认模板";
                        tbs.Text = "默认模板"; ;

                        conMenu.Items.Add(tbs);
                    }

                }
                if (System.IO.Directory.Exists(localPath))
                {
                    string[] tsname = System.IO.Directory.GetFiles("PrintMold");
                    // An empty folder triggers a fresh unzip and one rescan; if that still finds
                    // nothing, the menu gets no file items.
                    if (tsname.Length == 0)
                    {
                        ZipMold();
                        tsname = System.IO.Directory.GetFiles("PrintMold");
                    }
                    string text = string.Empty;
                    for (int i = 0; i < tsname.Length; i++)
                    {
                        // The name is the file name up to its first dot, so "Label.v2.xml" becomes
                        // "Label", and two files sharing that prefix produce two identically named
                        // items.
                        text = Path.GetFileName(tsname[i]).Split(new char[] { '.' })[0];
                        tbs = new ToolStripMenuItem();
                        if (!string.IsNullOrEmpty(selFileName))
                        {
                            // The selected template's Text gets a ".  " prefix as a marker while
                            // Name stays unprefixed, so lookups by Name still match the plain file
                            // name.
                            if (selFileName == text)
                            {
                                tbs.Name = text;

                                tbs.Text = ".  " + text; ;
                            }
                            else
                            {
                                tbs.Name = text;
                                tbs.Text = text; ;
                            }
                            // Items are only added here; no click handler is attached in this
                            // method.
                            conMenu.Items.Add(tbs);
                        }
                        else
                        {
                            tbs.Name = text;
                            tbs.Text = text; ;
                            conMenu.Items.Add(tbs);
                        }
                    }
                }
                else
                {
                    MessageBoxEx.Show("没有找到模板，请设计！", "", false);
                }


            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmPrintbarCode), ex);
            }
        }

        /// <summary>
        /// 旧打印模板绑定
        /// </summary>
        /// <param name="selFileName"></param>
        private void BindLabModel(string selFileName = "")
        {
            PrintModel model = null;
            List<PrintModel> list = new List<PrintModel>();
            try
            {
                // Clearing DataSource first is required, because WinForms refuses to modify Items
                // while a ComboBox is data-bound, and the Items.Add below would throw.
                cmbModel.DataSource = null;
                string dir = CurProc.AppDir;
                string printDir = System.IO.Path.Combine(dir, "PrintMold");

                if (!System.IO.Directory.Exists(printDir))
                {
                    if (File.Exists(System.IO.Path.Combine(dir, "PrintMold.zip")))
                    {
                        //解压模板文件夹
                        ZipMold();
                    }
                    else
                    {
                        MessageBoxEx.Show("没有找到模板，请先设计好模板！", "", false);
                        System.IO.Directory.CreateDirectory(printDir);
                        // This item goes into Items, but the DataSource assignment further down
                        // replaces the combo's contents with the bound list.
                        cmbModel.Items.Add("默认模板");
                    }
                }
                if (System.IO.Directory.Exists(printDir))
                {
                    string[] modelsPath = System.IO.Directory.GetFiles(System.IO.Path.Combine(dir, "PrintMold"));
                    if (modelsPath.Length == 0)
                    {
                        ZipMold();
                        modelsPath = System.IO.Directory.GetFiles(System.IO.Path.Combine(dir, "PrintMold"));
                    }
                    string text = string.Empty;

                    for (int i = 0; i < modelsPath.Length; i++)
                    {

                        model = new PrintModel();
                        // Each template is keyed and shown by its file name up to the first dot,
                        // exactly as in InitBarMold.
                        text = Path.GetFileName(modelsPath[i]).Split(new char[] { '.' })[0];
                        model.model_name = text;
                        model.model_text = text;
                        list.Add(model);
                    }
                    // ValueMember and DisplayMember are set before DataSource so the binding picks
                    // up both member names at once.
                    cmbModel.ValueMember = "model_name";
                    cmbModel.DisplayMember = "model_text";
                    cmbModel.DataSource = list;
                    cmbModel.DropDownStyle = ComboBoxStyle.DropDownList;
                    // Runs after binding, so it works against the freshly bound template list.
                    GetModelName();
                }
                else
                {
                    MessageBoxEx.Show("没有找到模板，请设计！", "", false);
                }


            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmPrintbarCode), ex);
            }
        }

        /// <summary>
        /// 新增打印模板绑定
        /// </summary>
        private void BindNewBarModel()
        {
            PrintModel model = null;
            List<PrintModel> list = new List<PrintModel>();
            try
            {
                cmbModel.DataSource = null;
                string dir = CurProc.AppDir;
                // Combine with three parts yields AppDir\Print\PrintBarModel.
                string printDir = System.IO.Path.Combine(dir, "Print", "PrintBarModel");

                if (!System.IO.Directory.Exists(printDir))
                {
                    MessageBoxEx.Show("没有找到模板，请先设计好模板！", "", false);
                    System.IO.Directory.CreateDirectory(printDir);
                    cmbModel.Items.Add("默认模板");
                }
                if (System.IO.Directory.Exists(printDir))
                {
                    string[] modelpath = System.IO.Directory.GetFiles(System.IO.Path.Combine(dir, "Print", "PrintBarModel"));
                    if (modelpath.Length == 0)
                    {
                        // The rescan on zero files reads the same folder again without any change
                        // in between, so the count stays what it was.
                        modelpath = System.IO.Directory.GetFiles(System.IO.Path.Combine(dir, "Print", "PrintBarModel"));
                    }
                    string text = string.Empty;
                    for (int i = 0; i < modelpath.Length; i++)
                    {
                        model = new PrintModel();
                        text = Path.GetFileName(modelpath[i]).Split(new char[] { '.' })[0];
                        model.model_name = text;
                        model.model_text = text;
                        list.Add(model);
                    }
                    cmbModel.ValueMember = "model_name";
                    cmbModel.DisplayMember = "model_text";
                    cmbModel.DataSource = list;
                    cmbModel.DropDownStyle = ComboBoxStyle.DropDownList;
                    GetModelName();
                }
                else
                {
                    MessageBoxEx.Show("没有找到模板，请设计！", "", false);
                }


            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmPrintbarCode), ex);
            }
        }


        /// <summary>
        /// 解压zip文件夹
        /// </summary>
        void ZipMold()
        {

            string startpath = System.Windows.Forms.Application.StartupPath;

            Zip.UnZip(Path.Combine(startpath, "PrintMold.zip"), startpath, startpath, "zip", "");
        }

        /// <summary>
        /// Mouse-down on the toolbar is passed to FrmBase.MoveForm together with the original event
        /// arguments.
        /// </summary>
        private void toolMain_MouseDown(object sender, MouseEventArgs e)
        {
            MoveForm(sender, e);
        }

        /// <summary>
        /// 添加DataGridView
        /// </summary>
        /// <param name="listBi_item"></param>
        /// <param name="sheet_memo"></param>
        private void AddItem(List<bi_item> listBi_item, string sheet_memo, bool isQuote = false)
        {
            AddItem(listBi_item, sheet_memo, isQuote, false);
        }

        /// <summary>
        /// Designer-created controls follow. Load, InitMain and RecheckDgvStyle look grid columns
        /// up by name string, so the Name values of these columns must stay in step with those
        /// strings.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel pnlTop;
        /// <summary>
        /// The item grid that every layout method reads; most columns below belong to it.
        /// </summary>
        private MILELOR.Tools.HelperClass.GridView DGItem;
        private System.Windows.Forms.ToolStrip toolMain;
        private System.Windows.Forms.ToolStripButton toolSelItem;
        private System.Windows.Forms.ToolStripButton toolDeMold;
        private System.Windows.Forms.ToolStripLabel toolMoldName;
        private System.Windows.Forms.ContextMenuStrip conMenu;
        private System.Windows.Forms.ToolStripLabel toolMoldTile;
        private System.Windows.Forms.ToolStripButton toolpfxs;
        private System.Windows.Forms.ToolStripButton toolDel;
        private System.Windows.Forms.Panel pnlChg;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnClose;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnMin;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnMax;
        private System.Windows.Forms.ToolStripButton toolexportBarCode;
        private System.Windows.Forms.ToolStripButton tsbImportInstore;
        private System.Windows.Forms.Label label1;
        /// <summary>
        /// The template picker, bound to a list of PrintModel objects with model_name as the value
        /// and model_text as the display, both holding the file-name prefix.
        /// </summary>
        private System.Windows.Forms.ComboBox cmbModel;
        private MILELOR.Cloud.POS.ControlEx.PanelLine panelLine1;
        private System.Windows.Forms.ToolStripButton toolimportBarCode;
        private System.Windows.Forms.ToolStripButton toolStoreRequst;
        private MILELOR.Cloud.POS.ControlEx.PanelLine panelLine3;
        private MILELOR.Cloud.POS.ControlEx.PanelLine panelLine4;
        private System.Windows.Forms.CheckBox chkSelAll;
        private MILELOR.Cloud.POS.ControlEx.PanelLine panelLine5;
        private MILELOR.Cloud.POS.ControlEx.LabelEx lblTotalPrint;
        private MILELOR.Cloud.POS.ControlEx.LabelEx labelEx1;
        private System.Windows.Forms.ToolStripButton toolModify;
        private MILELOR.Cloud.POS.ControlEx.PanelLine panelLine2;
        /// <summary>
        /// Docked Fill by every Load branch and made visible only for clothing.
        /// </summary>
        private MILELOR.Cloud.POS.ControlEx.PanelLine pnlRight;
        private MILELOR.Cloud.POS.ControlEx.LabelEx lblMsg;
        private MILELOR.Cloud.POS.ControlEx.PanelLine pnlSearch;
        private MILELOR.Cloud.POS.ControlEx.TextBoxEx txtSechkey;
        private System.Windows.Forms.Button btnSech;
        private MILELOR.Cloud.POS.ControlEx.PanelLine pnlLeft;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.RadioButton rdbNo;
        private System.Windows.Forms.RadioButton rdbYes;
        /// <summary>
        /// Hidden for clothing; shown for business and other trades, which also load weight price
        /// and unit settings.
        /// </summary>
        private MILELOR.Cloud.POS.ControlEx.PanelLine pnlWeight;
        private System.Windows.Forms.RadioButton rdbGram;
        private System.Windows.Forms.RadioButton rdbJin;
        private System.Windows.Forms.RadioButton rdbNoHandle;
        private MILELOR.Cloud.POS.ControlEx.LabelEx labelEx2;
        private System.Windows.Forms.CheckBox chkWeightS;
        private System.Windows.Forms.DataGridViewTextBoxColumn isWeight;
        private System.Windows.Forms.ToolStripDropDownButton toolOldPrint;
        private System.Windows.Forms.ToolStripTextBox tooltxtPrint;
        private System.Windows.Forms.ToolStripTextBox tooltxtpreView;
        private System.Windows.Forms.ToolStripTextBox tooltxtDesign;
        private System.Windows.Forms.ToolStripDropDownButton toolNewPrint;
        private System.Windows.Forms.ToolStripTextBox tooltxtNewPrint;
        private System.Windows.Forms.ToolStripTextBox tooltxtNewpreView;
        private System.Windows.Forms.ToolStripTextBox toolNewDesign;
        public System.Windows.Forms.Label label28;
        /// <summary>
        /// Public, so other code can read it; Load sets Checked from the IsBarPrint config flag.
        /// </summary>
        public MILELOR.Cloud.POS.ControlEx.CheckBoxEx chkIsBarPrint;
        private System.Windows.Forms.RadioButton rdQueryType;
        private System.Windows.Forms.CheckBox chkWeightV;
        private System.Windows.Forms.ToolStripButton toolZPOrder;
        private MILELOR.Cloud.POS.ControlEx.PanelLine panelLine6;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnNewPrintUp;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnNewPrintDown;
        private MILELOR.Cloud.POS.ControlEx.PanelLine panelLine8;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnPrint;
        /// <summary>
        /// Shown only on screens 1024 pixels wide or narrower, where pnlChg is hidden.
        /// </summary>
        private MILELOR.Cloud.POS.ControlEx.Bntex btnCloseNew;
        private System.Windows.Forms.ToolStripDropDownButton toolDStore;
        private System.Windows.Forms.ToolStripTextBox toolDInStore;
        private System.Windows.Forms.ToolStripTextBox toolDOutStore;
        private System.Windows.Forms.ToolStripDropDownButton toolSpecSheet;
        private System.Windows.Forms.ToolStripTextBox toolItemSpecSheet;
        private System.Windows.Forms.ToolStripTextBox toolVipSpecSheet;
        private System.Windows.Forms.ToolStripDropDownButton toolAdjust;
        private System.Windows.Forms.ToolStripTextBox toolAdjustPrice;
        private System.Windows.Forms.ToolStripTextBox toolAdjustPriceNew;
        private System.Windows.Forms.ToolStripButton toolLS;
        private System.Windows.Forms.DataGridViewTextBoxColumn Col_No;
        private System.Windows.Forms.DataGridViewTextBoxColumn sup_no;
        private System.Windows.Forms.DataGridViewCheckBoxColumn ColSeled;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColprintNum;
        private System.Windows.Forms.DataGridViewTextBoxColumn item_id;
        private System.Windows.Forms.DataGridViewTextBoxColumn item_name;
        private System.Windows.Forms.DataGridViewTextBoxColumn item_alias;
        private System.Windows.Forms.DataGridViewTextBoxColumn item_barcode;
        /// <summary>
        /// A combo column; RecheckDgvStyle left-aligns its header and hides it for the food trade.
        /// </summary>
        private System.Windows.Forms.DataGridViewComboBoxColumn barAssist;
        private System.Windows.Forms.DataGridViewTextBoxColumn item_subno;
        private System.Windows.Forms.DataGridViewTextBoxColumn stock;
        private System.Windows.Forms.DataGridViewTextBoxColumn brand_no;
        private System.Windows.Forms.DataGridViewTextBoxColumn cls_no;
        private System.Windows.Forms.DataGridViewComboBoxColumn unit_no;
        private System.Windows.Forms.DataGridViewTextBoxColumn sale_prc;
        private System.Windows.Forms.DataGridViewTextBoxColumn vip_prc;
        private System.Windows.Forms.DataGridViewTextBoxColumn vip_prc2;
        private System.Windows.Forms.DataGridViewTextBoxColumn vip_prc3;
        private System.Windows.Forms.DataGridViewTextBoxColumn fabric;
        private System.Windows.Forms.DataGridViewTextBoxColumn base_fabric;
        private System.Windows.Forms.DataGridViewTextBoxColumn item_size;
        /// <summary>
        /// Both shelf-life columns are hidden for the food and clothing trades.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn valid_flag;
        private System.Windows.Forms.DataGridViewTextBoxColumn valid_days;
        private System.Windows.Forms.DataGridViewTextBoxColumn brand_name;
        /// <summary>
        /// Hidden when the operator's notrptsup value is "1".
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn sup_name;
        private System.Windows.Forms.DataGridViewTextBoxColumn cust_no;
        private System.Windows.Forms.DataGridViewTextBoxColumn cust_name;
        private System.Windows.Forms.DataGridViewTextBoxColumn item_area;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColQtys;
        private System.Windows.Forms.DataGridViewTextBoxColumn orgSalePrc;
        private System.Windows.Forms.DataGridViewTextBoxColumn orgUnit;
        private System.Windows.Forms.DataGridViewTextBoxColumn small_barcode;
        private System.Windows.Forms.DataGridViewTextBoxColumn bigUnit;
        private System.Windows.Forms.DataGridViewTextBoxColumn small_vipprc;
        private System.Windows.Forms.DataGridViewTextBoxColumn small_saleprc;
        private System.Windows.Forms.DataGridViewTextBoxColumn small_orgprc;
        private System.Windows.Forms.DataGridViewTextBoxColumn big_orgprc;
        private System.Windows.Forms.DataGridViewTextBoxColumn big_barcode;
        private System.Windows.Forms.DataGridViewTextBoxColumn big_vipprc;
        private System.Windows.Forms.DataGridViewTextBoxColumn big_saleprc;
        private System.Windows.Forms.DataGridViewTextBoxColumn small_vipprc2;
        private System.Windows.Forms.DataGridViewTextBoxColumn small_vipprc3;
        private System.Windows.Forms.DataGridViewTextBoxColumn big_vipprc2;
        private System.Windows.Forms.DataGridViewTextBoxColumn big_vipprc3;
        private System.Windows.Forms.DataGridViewTextBoxColumn bar_qty;
        private System.Windows.Forms.DataGridViewTextBoxColumn big_barqty;
        /// <summary>
        /// With col_itemsex, col_itemseason, fabric and base_fabric, made visible only for the
        /// clothing trade.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn col_itemyear;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_itemsex;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_itemseason;
        private System.Windows.Forms.DataGridViewTextBoxColumn item_memo;
        private System.Windows.Forms.DataGridViewTextBoxColumn str_memo1;
        private System.Windows.Forms.DataGridViewTextBoxColumn str_memo2;
        private System.Windows.Forms.DataGridViewTextBoxColumn str_memo3;
        private System.Windows.Forms.DataGridViewTextBoxColumn num_memo1;
        private System.Windows.Forms.DataGridViewTextBoxColumn num_memo2;
        private System.Windows.Forms.DataGridViewTextBoxColumn num_memo3;
        private System.Windows.Forms.DataGridViewTextBoxColumn sale_prcOld;
        private System.Windows.Forms.DataGridViewTextBoxColumn vip_prcOld;
        private System.Windows.Forms.DataGridViewTextBoxColumn in_prc;
        private System.Windows.Forms.DataGridViewTextBoxColumn start_date;
        private System.Windows.Forms.DataGridViewTextBoxColumn end_date;
        private System.Windows.Forms.DataGridViewTextBoxColumn spec_vipprc;
        private System.Windows.Forms.DataGridViewTextBoxColumn spec_vipprcOld;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_sheet_memo;

    }

}
