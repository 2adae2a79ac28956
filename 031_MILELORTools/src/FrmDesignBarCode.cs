using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Model;
using MILELOR.Tools.BLL;
using MILELOR.Tools.Model;
using PrintModel = MILELOR.Food.Tools.Model.PrintModel;
using MILELOR.Cloud.POS;
using MILELOR.Tools.HelperClass;
using SysPara = MILELOR.Tools.Model.SysPara;
using MILELOR.Utility;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;

namespace MILELOR.Tools
{
    public class FrmDesignBarCode : Form
    {
        public PanelLine pnlAddBarModel;
        public ComboBox cmbNewBarPrintModel;
        public Label label11;
        public Label label14;
        public Bntex btnSaveBarPrint;
        public TextBoxEx txtBarModelName;
        public PanelLine panelLine5;
        public Bntex btnAddBarModel;
        public Bntex btnDesignBarModel;
        public ComboBox cmbBarPrintModel;
        public Label label15;
        public PanelLine panelLine19;
        public TextBoxEx txtBarPrintport;
        public Label label33;
        public Label label34;
        public PanelLine panelLine7;
        public ComboBox cmbBarPrint;
        public Label label18;
        public PanelLine panelLine12;
        public Label label20;
        public Label label21;
        public PanelLine panelLine1;
        private Bntex btnClose;
        public Bntex btnDeleteStyle;
        private SaveFileDialog saveFileDia;
        private Bntex btnIn;
        private Bntex btnExprot;
        private OpenFileDialog openFileDia;
        /// <summary>
        /// Settings object shared by every handler. The constructor stores the caller's reference
        /// and Load replaces a null one. The change handlers mutate it in place, and closing passes
        /// it to GetSetupSet and then saves it.
        /// </summary>
        private SetupSet setupSet = null;
        /// <summary>
        /// Port the print service is taken to be using. It is set from the saved settings at load
        /// and updated by RestartPrint after each restart, so a restart happens only when the
        /// configured port differs from it.
        /// </summary>
        private string tdPrintPort = string.Empty;
        private IContainer components = null;
        /// <summary>
        /// A null argument is allowed because Load creates a fresh SetupSet in that case; a
        /// non-null one is edited in place, so the caller sees the changes even before the event
        /// fires.
        /// </summary>
        public FrmDesignBarCode(SetupSet setup_Set)
        {
            InitializeComponent();
            setupSet = setup_Set;
        }
        /// <summary>
        /// Raised by btnClose_Click with the edited settings, before FormClosing writes the same
        /// object to Config.xml.
        /// </summary>
        public event Action<SetupSet> GetSetupSet;

        /// <summary>
        /// Restores saved values into the controls first and only then attaches the change
        /// handlers. This order means filling the combo boxes and the port box cannot overwrite the
        /// stored printer, template or port with intermediate values.
        /// </summary>
        private void FrmDesignBarCode_Load(object sender, EventArgs e)
        {
            // Both null checks run before any settings property is read, because the handlers
            // below and RestartPrint dereference setupSet.setupPrintSet without checking it.
            if (setupSet == null)
            {
                setupSet = new SetupSet();
            }
            if (setupSet.setupPrintSet == null)
            {
                setupSet.setupPrintSet = new SetupPrintSet();
            }
            //数据还原
            tdPrintPort = setupSet.setupPrintSet.BarPrintPort;
            // No handler is attached yet, so this assignment writes nothing back. The designer
            // default of 7097 is replaced by the saved port, or by an empty box when no port is
            // saved.
            txtBarPrintport.Text = tdPrintPort;
            //主界面条码打印机
            GetBarPrint(setupSet.setupPrintSet.BarPrintName1);

            // 标签打印机
            GetBarPrintModel(setupSet.setupPrintSet.BarPrintModel);
            // From here on, every user change goes straight into setupSet.setupPrintSet. Later
            // calls to GetBarPrintModel from save, delete and import also fire the model handler
            // when they change the selection.
            cmbBarPrint.SelectedIndexChanged += new EventHandler(cmbLabPrint_SelectedIndexChanged);
            cmbBarPrintModel.SelectedIndexChanged += new EventHandler(cmbLabPrintModel_SelectedIndexChanged);
            txtBarPrintport.TextChanged += new EventHandler(txtLabPrintport_TextChanged);
        }

        /// <summary>
        /// Lists every installed printer and, when at least one exists, assigns the saved name as
        /// the box text. Both branches of the inner check assign the same value, so a blank name
        /// and a real name are handled alike.
        /// </summary>
        private void GetBarPrint(String printName)
        {
            cmbBarPrint.Items.Clear();
            // InstalledPrinters yields printer names as strings, which is why the loop variable
            // can be typed string.
            foreach (string item in System.Drawing.Printing.PrinterSettings.InstalledPrinters)
            {
                cmbBarPrint.Items.Add(item);
            }
            if (cmbBarPrint.Items.Count > 0)
            {
                if (string.IsNullOrEmpty(printName))
                {
                    cmbBarPrint.Text = printName;
                }
                else
                {
                    cmbBarPrint.Text = printName;
                }
            }
        }
        /// <summary>
        /// 获取打印样式模板名称
        /// </summary>
        private void GetBarPrintModel(string modelName)
        {
            // Rebuilds both template combo boxes from the files in the template folder. It first
            // makes sure the folder exists and holds a default template.
            string execPath = CurProc.AppDir;
            string path = Path.Combine(execPath, "Print", "PrintBarModel");
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
            #region 复制默认模板到条码模板文件夹中
            // A search pattern without wildcards matches only a file named exactly default, so
            // this tests whether the folder already has the default template. If it does not, the
            // default file in the application folder is copied in, but only when exactly one match
            // is found there.
            string[] filesname1 = Directory.GetFiles(path, "default");
            if (filesname1 == null || filesname1.Length == 0)
            {
                string[] filesname2 = Directory.GetFiles(execPath, "default");
                if (filesname2 != null && filesname2.Length == 1)
                {
                    string defaultFilePath = Path.Combine(path, Path.GetFileName(filesname2[0]));
                    // The overwrite flag is true, so the copy does not fail on a leftover file of
                    // the same name in the template folder.
                    File.Copy(filesname2[0], defaultFilePath, true);
                }
            }
            #endregion
            // Every file in the folder is listed, including default and any created or imported
            // template; subfolders are not included.
            string[] filename = Directory.GetFiles(path);
            string defaultModel = "default";

            cmbBarPrintModel.Items.Clear();
            cmbNewBarPrintModel.Items.Clear();
            foreach (var item in filename)
            {
                // The part after the last directory separator is the bare file name, e.g.
                // ...\Print\PrintBarModel\shelf gives shelf. Templates are listed by that name,
                // and every other handler combines it with the folder path again.
                string[] temp = item.Split(Path.DirectorySeparatorChar);

                string fileName = temp[temp.Length - 1];
                cmbBarPrintModel.Items.Add(fileName);
                cmbNewBarPrintModel.Items.Add(fileName);
            }
            // When the folder has any file, both boxes start on default. These are DropDownList
            // boxes, so setting Text selects the item with that text.
            if (cmbBarPrintModel.Items.Count > 0)
            {
                cmbBarPrintModel.Text = defaultModel;
                cmbNewBarPrintModel.Text = defaultModel;
            }
            //添加新模板后自动显示
            if (!string.IsNullOrWhiteSpace(modelName))
            {
                // A non-blank modelName, such as a template just saved or imported, then overrides
                // default in the main box only. The new-template box stays on default.
                cmbBarPrintModel.Text = modelName;
            }
        }

        private void cmbLabPrint_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Stores the printer name as shown. Design requests read cmbBarPrint directly, while
            // the stored name is what the next Load preselects.
            setupSet.setupPrintSet.BarPrintName1 = cmbBarPrint.Text;
        }

        private void cmbLabPrintModel_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The stored template name is what Load reselects on the next opening of the form.
            setupSet.setupPrintSet.BarPrintModel = cmbBarPrintModel.Text;
        }

        private void txtLabPrintport_TextChanged(object sender, EventArgs e)
        {
            // The trimmed port is what RestartPrint compares with tdPrintPort and writes into the
            // service's INI file. The design URL reads the same box, also trimmed.
            setupSet.setupPrintSet.BarPrintPort = txtBarPrintport.Text.Trim();
        }

        //保存样式
        private void btnSaveBarPrint_Click(object sender, EventArgs e)
        {
            try
            {
                // Creates a new template as a copy of the one picked in cmbNewBarPrintModel, named
                // by txtBarModelName, then refreshes the lists and hides the add panel.
                string pt = CurProc.AppDir;
                string p = Path.Combine(pt, "Print", "PrintBarModel");
                if (!Directory.Exists(p))
                {
                    Directory.CreateDirectory(p);
                }
                string name = txtBarModelName.Text.Trim();
                // Both paths are combined before any validation. If Path.Combine throws on an
                // invalid character, the catch below only logs it and no message is shown.
                string path = Path.Combine(p, name);
                string temName = cmbNewBarPrintModel.Text;
                string tempPath = Path.Combine(p, temName);
                // Checks run in this order, and each stops at the first failure with a message:
                // blank name, existing file, a dot, a listed special character, no template
                // chosen. For example, "shelf.v2" stops at the dot rule unless that file already
                // exists, and "shelf#" stops at the character class.
                if (string.IsNullOrWhiteSpace(name))
                {
                    MessageBoxEx.Show("请输入样式名称！", "", false);
                    txtBarModelName.Focus();
                    return;
                }
                if (File.Exists(path))
                {
                    MessageBoxEx.Show("样式名已存在，请重新输入！", "", false);
                    return;
                }
                // Template files carry no extension, matching the import rule that refuses file
                // names containing a dot.
                if (name.Contains("."))
                {
                    MessageBoxEx.Show("样式名不能包含.请重新确认", "", false);
                    return;
                }
                // The class mixes half-width and full-width punctuation, and a match anywhere in
                // the name refuses it.
                Regex r = new Regex("[`~!@#$%^&()=+,./<>！@#￥%……&*（）｛｝【】《》？，。]");
                if (r.IsMatch(name))
                {
                    MessageBoxEx.Show("特殊字符无法保存，请重新输入！", "", false);
                    return;
                }
                if (string.IsNullOrWhiteSpace(cmbNewBarPrintModel.Text))
                {
                    MessageBoxEx.Show("请选择模板！", "", false);
                    cmbNewBarPrintModel.Focus();
                    return;
                }
                // With no overwrite flag, File.Copy throws if the target exists, and it also
                // throws if the source is missing. Both cases end in the catch and are only
                // logged.
                File.Copy(tempPath, path);
                // Refreshing with the new name selects it in cmbBarPrintModel, which through the
                // change handler also stores it as the current template.
                GetBarPrintModel(txtBarModelName.Text.Trim());
                txtBarModelName.Text = "";
                pnlAddBarModel.Visible = false;
            }
            catch (Exception ex)
            {
                Log.WriteLog(GetType(), ex);
            }
        }
        /// <summary>
        /// 设计条码打印样式
        /// </summary>
        private void btnDesignBarModel_Click(object sender, EventArgs e)
        {
            try
            {
                // The default guard compares the text exactly and runs before the blank check. The
                // delete handler lowercases the name before the same comparison.
                string name = cmbBarPrintModel.Text;
                if (name == "default")
                {
                    MessageBoxEx.Show("默认模板样式(default)不能设计！", "", false);
                    return;
                }
                if (string.IsNullOrWhiteSpace(name))
                {
                    MessageBoxEx.Show("请选择样式！", "", false);
                    return;
                }
                // The form is hidden while the service is started and possibly restarted. The
                // finally block shows it again as soon as the request thread has been started, not
                // when the designer finishes.
                this.Hide();
                //开启加载项
                StartPrint();
                //重启打印服务
                RestartPrint();
                // The folder is recreated if it was removed while the form was open; the template
                // path is built from it below.
                string pt = CurProc.AppDir;
                string p = Path.Combine(pt, "Print", "PrintBarModel");
                if (!Directory.Exists(p))
                {
                    Directory.CreateDirectory(p);
                }

                string Xml = string.Empty;
                string tempPath = Path.Combine(p, name);
                // Only the first line of the template file is read, so templates are kept as one
                // line of text. A missing file leaves Xml empty, and an empty template is sent.
                if (File.Exists(tempPath))
                {
                    StreamReader sr = File.OpenText(tempPath);
                    Xml = sr.ReadLine();
                    sr.Close();
                }
                string tempPort = txtBarPrintport.Text.Trim();
                string strUrl = "http://127.0.0.1:" + tempPort + "/";
                string printer = cmbBarPrint.Text;
                // The envelope is a WebCommand stamped with the current local time, holding
                // command type 19, the template text inside CDATAText, and a Dataset with print
                // type 2 and the selected printer.
                StringBuilder cmd = new StringBuilder();
                cmd.Append("<?xml version=\"1.0\" encoding=\"UTF-8\"?>");
                cmd.Append("<bwWebDriveSrv>");
                cmd.AppendFormat("<WebCommand SendDateTime=\"{0}\" Note=\"\" FromUrl=\"\" Guid=\"\">", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                cmd.Append("<CmmdInfo CmmdType=\"19\" PageNums=\"1\">");
                cmd.Append("<CmmdTxt>");
                cmd.AppendFormat("<CDATAText>{0}</CDATAText>", Xml);
                // SecurityElement.Escape turns characters such as &, < and quotes into entities,
                // so the printer name stays inside its attribute.
                cmd.AppendFormat("<Dataset PrintType='{0}' Printer='{1}'>", "2", System.Security.SecurityElement.Escape(printer));
                BizCommon bll = new BizCommon();
                // The inner try logs any failure while fields and records are added and then
                // carries on, so the closing tags after it are still appended.
                try
                {
                    string table = "PrintBar";

                    // The PrintBar table lists its Fields first, then Records whose Value elements
                    // are matched to fields by position. Every record must add its values in the
                    // same order, and under the same posTrade tests, as the field list.
                    cmd.AppendFormat("<{0}>", table);
                    cmd.Append("<Fields>");
                    cmd.Append("<Field>");
                    cmd.AppendFormat("<EName>{0}</EName>", "order_num");
                    cmd.AppendFormat("<CName>{0}</CName>", "序列号");
                    cmd.AppendFormat("<DataType>{0}</DataType>", "string");
                    cmd.Append("</Field>");
                    cmd.Append("<Field>");
                    cmd.AppendFormat("<EName>{0}</EName>", "item_barcode");
                    cmd.AppendFormat("<CName>{0}</CName>", "条码数字");
                    cmd.AppendFormat("<DataType>{0}</DataType>", "string");
                    cmd.Append("</Field>");
                    // Every trade-specific test requires a non-blank posTrade, so a blank trade
                    // gets none of them: no barAssist, valid_days, clothing or food fields, and no
                    // year, season or sex. A trade of "Food" lowercases to food and gets
                    // valid_days plus the two food fields only.
                    if (!String.IsNullOrWhiteSpace(SysPara.posTrade) && SysPara.posTrade.ToLower() != "food")
                    {
                        // Each AddTemplateData call in the field list is matched by an
                        // AddMockTemplateData call at the same position in each record. This keeps
                        // the helper's entries aligned with the sample values.
                        BarCodeHelper.Instance.AddTemplateData(cmd, "barAssist", "辅助条码", "string");
                    }
                    cmd.Append("<Field>");
                    cmd.AppendFormat("<EName>{0}</EName>", "item_name");
                    cmd.AppendFormat("<CName>{0}</CName>", "商品名字");
                    cmd.AppendFormat("<DataType>{0}</DataType>", "string");
                    cmd.Append("</Field>");
                    cmd.Append("<Field>");
                    cmd.AppendFormat("<EName>{0}</EName>", "item_subno");
                    cmd.AppendFormat("<CName>{0}</CName>", "货号");
                    cmd.AppendFormat("<DataType>{0}</DataType>", "string");
                    cmd.Append("</Field>");
                    cmd.Append("<Field>");
                    cmd.AppendFormat("<EName>{0}</EName>", "brand_no");
                    cmd.AppendFormat("<CName>{0}</CName>", "品牌");
                    cmd.AppendFormat("<DataType>{0}</DataType>", "string");
                    cmd.Append("</Field>");
                    BarCodeHelper.Instance.AddTemplateData(cmd, "cls_no", "类别", "string");
                    cmd.Append("<Field>");
                    cmd.AppendFormat("<EName>{0}</EName>", "unit_no");
                    cmd.AppendFormat("<CName>{0}</CName>", "单位");
                    cmd.AppendFormat("<DataType>{0}</DataType>", "string");
                    cmd.Append("</Field>");
                    cmd.Append("<Field>");
                    cmd.AppendFormat("<EName>{0}</EName>", "item_size");
                    cmd.AppendFormat("<CName>{0}</CName>", "规格");
                    cmd.AppendFormat("<DataType>{0}</DataType>", "string");
                    cmd.Append("</Field>");
                    cmd.Append("<Field>");
                    cmd.AppendFormat("<EName>{0}</EName>", "sale_prc");
                    cmd.AppendFormat("<CName>{0}</CName>", "售价");
                    cmd.AppendFormat("<DataType>{0}</DataType>", "decimal");
                    cmd.Append("</Field>");
                    cmd.Append("<Field>");
                    cmd.AppendFormat("<EName>{0}</EName>", "org_prc");
                    cmd.AppendFormat("<CName>{0}</CName>", "原价");
                    cmd.AppendFormat("<DataType>{0}</DataType>", "decimal");
                    cmd.Append("</Field>");
                    cmd.Append("<Field>");
                    cmd.AppendFormat("<EName>{0}</EName>", "vip_prc");
                    cmd.AppendFormat("<CName>{0}</CName>", "会员价");
                    cmd.AppendFormat("<DataType>{0}</DataType>", "decimal");
                    cmd.Append("</Field>");
                    // These two price fields pair with the two AddMockTemplateData(cmd, 16.8)
                    // calls that follow vip_prc's value in each record.
                    BarCodeHelper.Instance.AddTemplateData(cmd, "vip_prc2", "二级会员价", "decimal");
                    BarCodeHelper.Instance.AddTemplateData(cmd, "vip_prc3", "三级会员价", "decimal");
                    // Shelf life is left out only for clothing, and each record applies the same
                    // test before adding its value 10.
                    if (!String.IsNullOrWhiteSpace(SysPara.posTrade) && SysPara.posTrade.ToLower() != "clothing")
                    {
                        cmd.Append("<Field>");
                        cmd.AppendFormat("<EName>{0}</EName>", "valid_days");
                        cmd.AppendFormat("<CName>{0}</CName>", "保质期(天)");
                        cmd.AppendFormat("<DataType>{0}</DataType>", "string");
                        cmd.Append("</Field>");
                    }
                    cmd.Append("<Field>");
                    cmd.AppendFormat("<EName>{0}</EName>", "sup_name");
                    cmd.AppendFormat("<CName>{0}</CName>", "供应商");
                    cmd.AppendFormat("<DataType>{0}</DataType>", "string");
                    cmd.Append("</Field>");
                    cmd.Append("<Field>");
                    cmd.AppendFormat("<EName>{0}</EName>", "oper_date");
                    cmd.AppendFormat("<CName>{0}</CName>", "时间");
                    cmd.AppendFormat("<DataType>{0}</DataType>", "string");
                    cmd.Append("</Field>");
                    cmd.Append("<Field>");
                    cmd.AppendFormat("<EName>{0}</EName>", "item_area");
                    cmd.AppendFormat("<CName>{0}</CName>", "产地");
                    cmd.AppendFormat("<DataType>{0}</DataType>", "string");
                    cmd.Append("</Field>");
                    cmd.Append("<Field>");
                    cmd.AppendFormat("<EName>{0}</EName>", "sup_no");
                    cmd.AppendFormat("<CName>{0}</CName>", "货商编号");
                    cmd.AppendFormat("<DataType>{0}</DataType>", "string");
                    cmd.Append("</Field>");
                    // Clothing adds colour code, colour and size plus two helper fields. Each
                    // record adds five values for them under the same test.
                    if (!String.IsNullOrWhiteSpace(SysPara.posTrade) && SysPara.posTrade.ToLower() == "clothing")
                    {
                        cmd.Append("<Field>");
                        cmd.AppendFormat("<EName>{0}</EName>", "colorcm_bar");
                        cmd.AppendFormat("<CName>{0}</CName>", "色码");
                        cmd.AppendFormat("<DataType>{0}</DataType>", "string");
                        cmd.Append("</Field>");
                        cmd.Append("<Field>");
                        cmd.AppendFormat("<EName>{0}</EName>", "color_name");
                        cmd.AppendFormat("<CName>{0}</CName>", "颜色");
                        cmd.AppendFormat("<DataType>{0}</DataType>", "string");
                        cmd.Append("</Field>");
                        cmd.Append("<Field>");
                        cmd.AppendFormat("<EName>{0}</EName>", "cm_name");
                        cmd.AppendFormat("<CName>{0}</CName>", "尺码");
                        cmd.AppendFormat("<DataType>{0}</DataType>", "string");
                        cmd.Append("</Field>");
                        BarCodeHelper.Instance.AddTemplateData(cmd, "fabric", "面料", "string");
                        BarCodeHelper.Instance.AddTemplateData(cmd, "base_fabric", "底料", "string");
                    }
                    // Food adds a taste field and a memo field, and each record adds its two food
                    // values at this same position.
                    if (!String.IsNullOrWhiteSpace(SysPara.posTrade) && SysPara.posTrade.ToLower() == "food")
                    {
                        cmd.Append("<Field>");
                        cmd.AppendFormat("<EName>{0}</EName>", "taste_no");
                        cmd.AppendFormat("<CName>{0}</CName>", "口味做法");
                        cmd.AppendFormat("<DataType>{0}</DataType>", "string");
                        cmd.Append("</Field>");
                        cmd.Append("<Field>");
                        cmd.AppendFormat("<EName>{0}</EName>", "sale_memo");
                        cmd.AppendFormat("<CName>{0}</CName>", "单注");
                        cmd.AppendFormat("<DataType>{0}</DataType>", "string");
                        cmd.Append("</Field>");
                    }
                    cmd.Append("<Field>");
                    cmd.AppendFormat("<EName>{0}</EName>", "item_memo");
                    cmd.AppendFormat("<CName>{0}</CName>", "备注");
                    cmd.AppendFormat("<DataType>{0}</DataType>", "string");
                    cmd.Append("</Field>");
                    cmd.Append("<Field>");
                    cmd.AppendFormat("<EName>{0}</EName>", "str_memo1");
                    cmd.AppendFormat("<CName>{0}</CName>", "备注1");
                    cmd.AppendFormat("<DataType>{0}</DataType>", "string");
                    cmd.Append("</Field>");
                    cmd.Append("<Field>");
                    cmd.AppendFormat("<EName>{0}</EName>", "str_memo2");
                    cmd.AppendFormat("<CName>{0}</CName>", "备注2");
                    cmd.AppendFormat("<DataType>{0}</DataType>", "string");
                    cmd.Append("</Field>");
                    cmd.Append("<Field>");
                    cmd.AppendFormat("<EName>{0}</EName>", "str_memo3");
                    cmd.AppendFormat("<CName>{0}</CName>", "备注3");
                    cmd.AppendFormat("<DataType>{0}</DataType>", "string");
                    cmd.Append("</Field>");
                    cmd.Append("<Field>");
                    cmd.AppendFormat("<EName>{0}</EName>", "num_memo1");
                    cmd.AppendFormat("<CName>{0}</CName>", "数字备注1");
                    cmd.AppendFormat("<DataType>{0}</DataType>", "decimal");
                    cmd.Append("</Field>");
                    cmd.Append("<Field>");
                    cmd.AppendFormat("<EName>{0}</EName>", "num_memo2");
                    cmd.AppendFormat("<CName>{0}</CName>", "数字备注2");
                    cmd.AppendFormat("<DataType>{0}</DataType>", "decimal");
                    cmd.Append("</Field>");
                    cmd.Append("<Field>");
                    cmd.AppendFormat("<EName>{0}</EName>", "num_memo3");
                    cmd.AppendFormat("<CName>{0}</CName>", "数字备注3");
                    cmd.AppendFormat("<DataType>{0}</DataType>", "decimal");
                    cmd.Append("</Field>");
                    cmd.Append("<Field>");
                    cmd.AppendFormat("<EName>{0}</EName>", "sheet_no");
                    cmd.AppendFormat("<CName>{0}</CName>", "单号");
                    cmd.AppendFormat("<DataType>{0}</DataType>", "decimal");
                    cmd.Append("</Field>");
                    cmd.Append("<Field>");
                    cmd.AppendFormat("<EName>{0}</EName>", "start_date");
                    cmd.AppendFormat("<CName>{0}</CName>", "开始时间");
                    cmd.AppendFormat("<DataType>{0}</DataType>", "string");
                    cmd.Append("</Field>");
                    cmd.Append("<Field>");
                    cmd.AppendFormat("<EName>{0}</EName>", "end_date");
                    cmd.AppendFormat("<CName>{0}</CName>", "结束时间");
                    cmd.AppendFormat("<DataType>{0}</DataType>", "string");
                    cmd.Append("</Field>");
                    cmd.Append("<Field>");
                    cmd.AppendFormat("<EName>{0}</EName>", "item_alias");
                    cmd.AppendFormat("<CName>{0}</CName>", "商品别名");
                    cmd.AppendFormat("<DataType>{0}</DataType>", "string");
                    cmd.Append("</Field>");
                    cmd.Append("<Field>");
                    cmd.AppendFormat("<EName>{0}</EName>", "spec_vipprc");
                    cmd.AppendFormat("<CName>{0}</CName>", "会员特价");
                    cmd.AppendFormat("<DataType>{0}</DataType>", "string");
                    cmd.Append("</Field>");
                    if (!String.IsNullOrWhiteSpace(SysPara.posTrade) && SysPara.posTrade.ToLower() != "food")
                    {
                        cmd.Append("<Field>");
                        cmd.AppendFormat("<EName>{0}</EName>", "item_year");
                        cmd.AppendFormat("<CName>{0}</CName>", "年份");
                        cmd.AppendFormat("<DataType>{0}</DataType>", "string");
                        cmd.Append("</Field>");
                        cmd.Append("<Field>");
                        cmd.AppendFormat("<EName>{0}</EName>", "item_season");
                        cmd.AppendFormat("<CName>{0}</CName>", "季节");
                        cmd.AppendFormat("<DataType>{0}</DataType>", "string");
                        cmd.Append("</Field>");
                        cmd.Append("<Field>");
                        cmd.AppendFormat("<EName>{0}</EName>", "item_sex");
                        cmd.AppendFormat("<CName>{0}</CName>", "性别");
                        cmd.AppendFormat("<DataType>{0}</DataType>", "string");
                        cmd.Append("</Field>");
                    }
                    // stocknum and the closing memo field end the list for every trade, so they
                    // take the last two values of each record.
                    cmd.Append("<Field>");
                    cmd.AppendFormat("<EName>{0}</EName>", "stocknum");
                    cmd.AppendFormat("<CName>{0}</CName>", "库存数");
                    cmd.AppendFormat("<DataType>{0}</DataType>", "string");
                    cmd.Append("</Field>");
                    cmd.Append("<Field>");
                    cmd.AppendFormat("<EName>{0}</EName>", "sale_memo");
                    cmd.AppendFormat("<CName>{0}</CName>", "单据备注");
                    cmd.AppendFormat("<DataType>{0}</DataType>", "string");
                    cmd.Append("</Field>");
                    cmd.Append("</Fields>");
                    cmd.Append("<Records>");
                    cmd.Append("<Record>");
                    // Three sample records give the designer data to preview. Numbers passed to
                    // AppendFormat, such as 18.5, are formatted with the current culture.
                    cmd.AppendFormat("<Value>{0}</Value>", "1");
                    cmd.AppendFormat("<Value>{0}</Value>", "123456");
                    if (!String.IsNullOrWhiteSpace(SysPara.posTrade) && SysPara.posTrade.ToLower() != "food")
                    {
                        BarCodeHelper.Instance.AddMockTemplateData(cmd, "654321");
                    }
                    cmd.AppendFormat("<Value>{0}</Value>", "小鱼仔");
                    cmd.AppendFormat("<Value>{0}</Value>", "00001");
                    cmd.AppendFormat("<Value>{0}</Value>", "预置品牌");
                    BarCodeHelper.Instance.AddMockTemplateData(cmd, "预置分类");
                    cmd.AppendFormat("<Value>{0}</Value>", "包");
                    cmd.AppendFormat("<Value>{0}</Value>", "500g");
                    // These three values fill sale_prc, org_prc and vip_prc in field order.
                    cmd.AppendFormat("<Value>{0}</Value>", 20);
                    cmd.AppendFormat("<Value>{0}</Value>", 18.5);
                    cmd.AppendFormat("<Value>{0}</Value>", 19);
                    BarCodeHelper.Instance.AddMockTemplateData(cmd, 16.8);
                    BarCodeHelper.Instance.AddMockTemplateData(cmd, 16.8);
                    if (!String.IsNullOrWhiteSpace(SysPara.posTrade) && SysPara.posTrade.ToLower() != "clothing")
                    {
                        cmd.AppendFormat("<Value>{0}</Value>", 10);
                    }
                    // These fill sup_name, oper_date, item_area and sup_no, in that order.
                    cmd.AppendFormat("<Value>{0}</Value>", "湖南益阳");
                    cmd.AppendFormat("<Value>{0}</Value>", "2018-08-29");
                    cmd.AppendFormat("<Value>{0}</Value>", "湘");
                    cmd.AppendFormat("<Value>{0}</Value>", "0001");
                    if (!String.IsNullOrWhiteSpace(SysPara.posTrade) && SysPara.posTrade.ToLower() == "clothing")
                    {
                        cmd.AppendFormat("<Value>{0}</Value>", "012345678");
                        cmd.AppendFormat("<Value>{0}</Value>", "白色");
                        cmd.AppendFormat("<Value>{0}</Value>", "M");
                        BarCodeHelper.Instance.AddMockTemplateData(cmd, "95%棉");
                        BarCodeHelper.Instance.AddMockTemplateData(cmd, "纯棉");
                    }
                    if (!String.IsNullOrWhiteSpace(SysPara.posTrade) && SysPara.posTrade.ToLower() == "food")
                    {
                        cmd.AppendFormat("<Value>{0}</Value>", "红烧");
                        cmd.AppendFormat("<Value>{0}</Value>", "单注1");
                    }
                    cmd.AppendFormat("<Value>{0}</Value>", "备注");
                    cmd.AppendFormat("<Value>{0}</Value>", "字符串备注1");
                    cmd.AppendFormat("<Value>{0}</Value>", "字符串备注2");
                    cmd.AppendFormat("<Value>{0}</Value>", "字符串备注3");
                    cmd.AppendFormat("<Value>{0}</Value>", "数字备注1");
                    cmd.AppendFormat("<Value>{0}</Value>", "数字备注2");
                    cmd.AppendFormat("<Value>{0}</Value>", "数字备注3");
                    cmd.AppendFormat("<Value>{0}</Value>", "00000618112800001");
                    cmd.AppendFormat("<Value>{0}</Value>", "2022-04-24 00:00:00");
                    cmd.AppendFormat("<Value>{0}</Value>", "2022-04-24 23:59:59");
                    cmd.AppendFormat("<Value>{0}</Value>", "别名");
                    cmd.AppendFormat("<Value>{0}</Value>", "8.8");
                    if (!String.IsNullOrWhiteSpace(SysPara.posTrade) && SysPara.posTrade.ToLower() != "food")
                    {
                        cmd.AppendFormat("<Value>{0}</Value>", "2019");
                        cmd.AppendFormat("<Value>{0}</Value>", "春");
                        cmd.AppendFormat("<Value>{0}</Value>", "男");
                    }
                    // The last two values go to stocknum and the closing memo field.
                    cmd.AppendFormat("<Value>{0}</Value>", "101.0");
                    cmd.AppendFormat("<Value>{0}</Value>", "爆炸辣");
                    cmd.Append("</Record>");
                    cmd.Append("<Record>");
                    // The second and third records repeat the first record's layout value for
                    // value with other sample data, so a field added to the list needs a value in
                    // all three.
                    cmd.AppendFormat("<Value>{0}</Value>", "1");
                    cmd.AppendFormat("<Value>{0}</Value>", "456849713515");
                    if (!String.IsNullOrWhiteSpace(SysPara.posTrade) && SysPara.posTrade.ToLower() != "food")
                    {
                        BarCodeHelper.Instance.AddMockTemplateData(cmd, "654321");
                    }
                    cmd.AppendFormat("<Value>{0}</Value>", "椰树果汁");
                    cmd.AppendFormat("<Value>{0}</Value>", "00001");
                    cmd.AppendFormat("<Value>{0}</Value>", "预置品牌");
                    BarCodeHelper.Instance.AddMockTemplateData(cmd, "饮料");
                    cmd.AppendFormat("<Value>{0}</Value>", "罐");
                    cmd.AppendFormat("<Value>{0}</Value>", "750ml");
                    // 8d is written as 8, while 18.5 in the first record keeps its decimal, since
                    // both use default number formatting.
                    cmd.AppendFormat("<Value>{0}</Value>", 8d);
                    cmd.AppendFormat("<Value>{0}</Value>", 6);
                    cmd.AppendFormat("<Value>{0}</Value>", 19);
                    BarCodeHelper.Instance.AddMockTemplateData(cmd, 16.8);
                    BarCodeHelper.Instance.AddMockTemplateData(cmd, 16.8);
                    if (!String.IsNullOrWhiteSpace(SysPara.posTrade) && SysPara.posTrade.ToLower() != "clothing")
                    {
                        cmd.AppendFormat("<Value>{0}</Value>", 10);
                    }
                    cmd.AppendFormat("<Value>{0}</Value>", "海南海口");
                    cmd.AppendFormat("<Value>{0}</Value>", "2018-08-29");
                    cmd.AppendFormat("<Value>{0}</Value>", "湘");
                    cmd.AppendFormat("<Value>{0}</Value>", "0001");
                    if (!String.IsNullOrWhiteSpace(SysPara.posTrade) && SysPara.posTrade.ToLower() == "clothing")
                    {
                        cmd.AppendFormat("<Value>{0}</Value>", "012345678");
                        cmd.AppendFormat("<Value>{0}</Value>", "白色");
                        cmd.AppendFormat("<Value>{0}</Value>", "M");
                        BarCodeHelper.Instance.AddMockTemplateData(cmd, "95%棉");
                        BarCodeHelper.Instance.AddMockTemplateData(cmd, "纯棉");
                    }
                    if (!String.IsNullOrWhiteSpace(SysPara.posTrade) && SysPara.posTrade.ToLower() == "food")
                    {
                        cmd.AppendFormat("<Value>{0}</Value>", "红烧");
                        cmd.AppendFormat("<Value>{0}</Value>", "单注1");
                    }
                    cmd.AppendFormat("<Value>{0}</Value>", "备注");
                    cmd.AppendFormat("<Value>{0}</Value>", "字符串备注1");
                    cmd.AppendFormat("<Value>{0}</Value>", "字符串备注2");
                    cmd.AppendFormat("<Value>{0}</Value>", "字符串备注3");
                    cmd.AppendFormat("<Value>{0}</Value>", "数字备注1");
                    cmd.AppendFormat("<Value>{0}</Value>", "数字备注2");
                    cmd.AppendFormat("<Value>{0}</Value>", "数字备注3");
                    cmd.AppendFormat("<Value>{0}</Value>", "00000618112800001");
                    cmd.AppendFormat("<Value>{0}</Value>", "2022-04-24 00:00:00");
                    cmd.AppendFormat("<Value>{0}</Value>", "2022-04-24 23:59:59");
                    cmd.AppendFormat("<Value>{0}</Value>", "别名");
                    cmd.AppendFormat("<Value>{0}</Value>", "8.8");
                    if (!String.IsNullOrWhiteSpace(SysPara.posTrade) && SysPara.posTrade.ToLower() != "food")
                    {
                        cmd.AppendFormat("<Value>{0}</Value>", "2019");
                        cmd.AppendFormat("<Value>{0}</Value>", "春");
                        cmd.AppendFormat("<Value>{0}</Value>", "男");
                    }
                    cmd.AppendFormat("<Value>{0}</Value>", "110.0");
                    cmd.AppendFormat("<Value>{0}</Value>", "新鲜");
                    cmd.Append("</Record>");
                    cmd.Append("<Record>");
                    cmd.AppendFormat("<Value>{0}</Value>", "1");
                    cmd.AppendFormat("<Value>{0}</Value>", "456849713515");
                    if (!String.IsNullOrWhiteSpace(SysPara.posTrade) && SysPara.posTrade.ToLower() != "food")
                    {
                        BarCodeHelper.Instance.AddMockTemplateData(cmd, "654321");
                    }
                    cmd.AppendFormat("<Value>{0}</Value>", "卫龙辣条");
                    cmd.AppendFormat("<Value>{0}</Value>", "00001");
                    cmd.AppendFormat("<Value>{0}</Value>", "预置品牌");
                    BarCodeHelper.Instance.AddMockTemplateData(cmd, "零食");
                    cmd.AppendFormat("<Value>{0}</Value>", "包");
                    cmd.AppendFormat("<Value>{0}</Value>", "200g");
                    cmd.AppendFormat("<Value>{0}</Value>", 4d);
                    cmd.AppendFormat("<Value>{0}</Value>", 3.5);
                    cmd.AppendFormat("<Value>{0}</Value>", 19);
                    BarCodeHelper.Instance.AddMockTemplateData(cmd, 16.8);
                    BarCodeHelper.Instance.AddMockTemplateData(cmd, 16.8);
                    if (!String.IsNullOrWhiteSpace(SysPara.posTrade) && SysPara.posTrade.ToLower() != "clothing")
                    {
                        cmd.AppendFormat("<Value>{0}</Value>", 10);
                    }
                    cmd.AppendFormat("<Value>{0}</Value>", "四川");
                    cmd.AppendFormat("<Value>{0}</Value>", "2018-08-29");
                    cmd.AppendFormat("<Value>{0}</Value>", "湘");
                    cmd.AppendFormat("<Value>{0}</Value>", "0001");
                    if (!String.IsNullOrWhiteSpace(SysPara.posTrade) && SysPara.posTrade.ToLower() == "clothing")
                    {
                        cmd.AppendFormat("<Value>{0}</Value>", "012345678");
                        cmd.AppendFormat("<Value>{0}</Value>", "白色");
                        cmd.AppendFormat("<Value>{0}</Value>", "M");
                        BarCodeHelper.Instance.AddMockTemplateData(cmd, "95%棉");
                        BarCodeHelper.Instance.AddMockTemplateData(cmd, "纯棉");
                    }
                    if (!String.IsNullOrWhiteSpace(SysPara.posTrade) && SysPara.posTrade.ToLower() == "food")
                    {
                        cmd.AppendFormat("<Value>{0}</Value>", "红烧");
                        cmd.AppendFormat("<Value>{0}</Value>", "单注1");
                    }
                    cmd.AppendFormat("<Value>{0}</Value>", "备注");
                    cmd.AppendFormat("<Value>{0}</Value>", "字符串备注1");
                    cmd.AppendFormat("<Value>{0}</Value>", "字符串备注2");
                    cmd.AppendFormat("<Value>{0}</Value>", "字符串备注3");
                    cmd.AppendFormat("<Value>{0}</Value>", "数字备注1");
                    cmd.AppendFormat("<Value>{0}</Value>", "数字备注2");
                    cmd.AppendFormat("<Value>{0}</Value>", "数字备注3");
                    cmd.AppendFormat("<Value>{0}</Value>", "00000618112800001");
                    cmd.AppendFormat("<Value>{0}</Value>", "2022-04-24 00:00:00");
                    cmd.AppendFormat("<Value>{0}</Value>", "2022-04-24 23:59:59");
                    cmd.AppendFormat("<Value>{0}</Value>", "别名");
                    cmd.AppendFormat("<Value>{0}</Value>", "8.8");
                    if (!String.IsNullOrWhiteSpace(SysPara.posTrade) && SysPara.posTrade.ToLower() != "food")
                    {
                        cmd.AppendFormat("<Value>{0}</Value>", "2019");
                        cmd.AppendFormat("<Value>{0}</Value>", "春");
                        cmd.AppendFormat("<Value>{0}</Value>", "男");
                    }
                    cmd.AppendFormat("<Value>{0}</Value>", "10.0");
                    cmd.AppendFormat("<Value>{0}</Value>", "新料");
                    cmd.Append("</Record>");
                    cmd.Append("</Records>");
                    cmd.AppendFormat("</{0}>", table);
                }
                catch (Exception ex)
                {
                    MILELOR.Utility.Log.WriteLog(GetType(), ex);
                }
                // These closing tags are appended outside the inner try, so the envelope is
                // complete even after a logged failure there.
                cmd.Append("</Dataset>");
                cmd.Append("</CmmdTxt>");
                cmd.Append("</CmmdInfo>");
                cmd.Append("</WebCommand>");
                cmd.Append("</bwWebDriveSrv>");
                #region 解决Post的数据格式造成xml读取错误
                // Every '%' in the XML is first swapped for a full-width ％, so 95%棉 goes out as
                // 95％棉. Each UTF-8 byte is then written as % and two lowercase hex digits: A
                // becomes %41 and 条 becomes %e6%9d%a1.
                StringBuilder sb = new StringBuilder();
                // 首先用 utf-8 进行编码
                byte[] data = Encoding.UTF8.GetBytes(cmd.Replace('%', '％').ToString());
                // 然后将其每个字节进行 C 风格字符串转换（其实就是两位小写的 16 进制数字）
                for (int i = 0; i < data.Length; i++)
                {
                    sb.Append("%" + data[i].ToString("x2"));
                }
                #endregion

                // The request runs on a worker thread so the UI thread is not blocked while the
                // service answers. The thread is marked as background, so it does not keep the
                // process alive on exit.
                Thread th = new Thread(() =>
                {
                    // Sender returns an empty string on any failure. The body pairs the encoded
                    // command with respon_type=json, and the reply is parsed into PrintModel.
                    string m_value = Sender(strUrl, "WebCommand=" + sb + "&respon_type=json");
                    PrintModel model = JsonHelp.ToObject<PrintModel>(m_value);
                    // A null model leaves the template file untouched, and the check below does
                    // the same for a false boolReturn.
                    if (model == null)
                    {
                        return;
                    }
                    bool flag = model.boolReturn;
                    string backXml = string.Empty;
                    // Only a boolReturn of true takes message as the new template text.
                    if (flag)
                    {
                        backXml = model.message;
                    }
                    else
                    {
                        return;
                    }
                    if (Directory.Exists(tempPath))
                    {
                        File.Delete(tempPath);
                    }
                    // 创建XML文本文件..
                    StreamWriter sw = File.CreateText(tempPath);
                    // File.CreateText truncates an existing file, so the template becomes the
                    // returned text followed by a line break. This write happens on the worker
                    // thread, after the form has already been shown again.
                    sw.WriteLine(backXml);
                    sw.Close();
                }
                );
                th.IsBackground = true;
                th.SetApartmentState(ApartmentState.STA);
                // Start returns at once, so the finally block below runs while the request is
                // still in progress.
                th.Start();
            }
            catch (Exception ex)
            {
                Log.WriteLog(GetType(), ex);
            }
            finally
            {
                this.Show();
            }
        }

        /// <summary>
        /// Posts param as a form-urlencoded UTF-8 body and returns the whole response read as
        /// UTF-8. Any exception is logged and yields an empty string. The timeout of int.MaxValue
        /// milliseconds lets a call wait effectively without a limit.
        /// </summary>
        public static string Sender(string url, string param)
        {
            string result = string.Empty;
            try
            {
                HttpWebRequest req = (HttpWebRequest)WebRequest.Create(url);
                Encoding encoding = Encoding.UTF8;
                byte[] bs = Encoding.UTF8.GetBytes(param);
                req.Method = "POST";
                req.ContentType = "application/x-www-form-urlencoded";
                // ContentLength counts bytes rather than characters, which is why it comes from
                // the encoded array.
                req.ContentLength = bs.Length;
                req.Timeout = int.MaxValue;
                using (Stream reqStream = req.GetRequestStream())
                {
                    reqStream.Write(bs, 0, bs.Length);
                    reqStream.Close();
                }
                using (HttpWebResponse response = (HttpWebResponse)req.GetResponse())
                {
                    using (StreamReader sr = new StreamReader(response.GetResponseStream(), encoding))
                    {
                        result = sr.ReadToEnd().ToString();
                    }
                }

            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmDesignBarCode), ex);
            }
            return result;
        }

        /// <summary>
        /// Launches the print-service executable from the Print folder beside the program when the
        /// file exists. It starts a new process on every call without checking whether one is
        /// running, and failures are only logged.
        /// </summary>
        private void StartPrint()
        {
            string printPath = string.Empty;
            try
            {
                printPath = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "Print", "bwWebDriveSrv.exe");
                if (File.Exists(printPath))
                    Process.Start(printPath);
            }
            catch (Exception ex)
            {
                Log.WriteLog(GetType(), ex);
            }

        }

        /// <summary>
        /// Restarts the local print service with the port from the settings when that port differs
        /// from the one at load or last applied.
        /// </summary>
        private void RestartPrint()
        {
            // Example: loaded with 7097 and the box changed to 8000, the ports differ. The service
            // is killed, SrvPort=8000 is written under Option in its INI file, it is started
            // again, and tdPrintPort becomes 8000. A second design with 8000 skips all of this.
            string tempPort = setupSet.setupPrintSet.BarPrintPort;
            try
            {
                // tdPrintPort holds the port read at load and is updated here after a restart, so
                // the service is restarted only when the port changes again.
                if (tdPrintPort != tempPort)
                {
                    //关闭进程
                    KillPro("bwWebDriveSrv");
                    // The INI file is written between killing the process and starting it again,
                    // so the new value is on disk before the next launch.
                    IniFile iniParms = new IniFile(Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "Print", "bwWebDriveSrv.INI"));
                    //保存
                    iniParms.IniWriteValue("Option", "SrvPort", tempPort);
                    StartPrint();
                    // tdPrintPort changes only after every earlier step has run. If the INI write
                    // throws, the next design click attempts the restart again.
                    tdPrintPort = tempPort;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(GetType(), ex);
            }
        }

        /// <summary>
        /// Kills every process whose name matches and waits for each to exit. ProcessName omits the
        /// .exe extension, so callers pass the bare name.
        /// </summary>
        private void KillPro(string proname)
        {
            try
            {
                Process[] myproc = Process.GetProcesses();
                foreach (Process item in myproc)
                {
                    if (item.ProcessName == proname)
                    {
                        item.Kill();
                        item.WaitForExit();
                    }
                }
                // The one-second pause runs even when no process matched, so every restart costs
                // at least a second.
                Thread.Sleep(1000);
            }
            catch (Exception ex)
            {
                Log.WriteLog(GetType(), ex);
            }
        }

        //关闭
        private void btnClose_Click(object sender, EventArgs e)
        {
            // Subscribers receive the settings before Close raises FormClosing, which then writes
            // the same object to Config.xml.
            DoSetSetupSet(setupSet);
            DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Runs on every close path, including Esc, which goes through btnClose_Click. A failed
        /// save is logged and does not cancel the close.
        /// </summary>
        private void FrmDesignBarCode_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                if (setupSet != null)
                {
                    Xml.SaveConfig<SetupSet>(setupSet, "", "Config.xml");
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(GetType(), ex);
            }
        }
        private void btnAddBarModel_Click(object sender, EventArgs e)
        {
            // Only shows the add panel; nothing is written until its save button passes
            // validation.
            pnlAddBarModel.Visible = true;
            txtBarModelName.Focus();
        }

        //将设置传回界面进行保存
        private void DoSetSetupSet(SetupSet set_up)
        {
            // The null check lets the form close normally when nothing has subscribed.
            if (GetSetupSet != null) GetSetupSet(set_up);
        }

        /// <summary>
        /// 删除模板
        /// </summary>
        private void btnDeleteStyle_Click(object sender, EventArgs e)
        {
            try
            {
                // Lowercasing means Default or DEFAULT is refused as well. The lowercased name is
                // also used for the file path and the success message.
                string name = cmbBarPrintModel.Text.ToLower();
                if (name == "default")
                {
                    MessageBoxEx.Show("默认模板样式(default)不能删除！", "", false);
                    return;
                }
                if (string.IsNullOrWhiteSpace(name))
                {
                    MessageBoxEx.Show("请选择您要删除的样式！", "", false);
                    return;
                }
                string execPath = CurProc.AppDir;
                string path = Path.Combine(execPath, "Print", "PrintBarModel");
                string pathFile = Path.Combine(path, name);
                if (!File.Exists(pathFile))
                {
                    MessageBoxEx.Show("您要删除的样式不存在,请确认！", "", false);
                    return;
                }
                File.Delete(pathFile);
                // The lists are rebuilt with default selected, which through the change handler
                // also stores default as the current template.
                GetBarPrintModel("default");
                MessageBoxEx.Show("删除" + name + "样式成功!", "", false);
            }
            catch (Exception ex)
            {
                Log.WriteLog(GetType(), ex);
            }
        }

        /// <summary>
        /// 导入模板
        /// </summary>
        private void btnIn_Click(object sender, EventArgs e)
        {
            if (openFileDia.ShowDialog() == DialogResult.OK)
            {
                // Copies a chosen file into the template folder under its own name. The folder
                // exists because GetBarPrintModel creates it during Load.
                string execPath = CurProc.AppDir;
                string path = Path.Combine(execPath, "Print", "PrintBarModel");
                string path2File = openFileDia.FileName;
                string desFile = Path.Combine(path, Path.GetFileName(path2File));
                // Only extensionless files are taken, matching how templates are saved; for
                // example shelf.xml is refused and shelf is accepted.
                if (openFileDia.SafeFileName.Contains("."))
                {
                    MessageBoxEx.Show("您选择的文件不符合要求，请选择文件类型的文件", "", false);
                }
                else
                {
                    // An existing template of the same name leads to a question before File.Copy,
                    // with overwrite set, replaces it.
                    if (File.Exists(desFile))
                    {
                        if (MessageBoxEx.Show(this, "模板文件名已存在，您是否覆盖以前的模板文件？", MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
                        {
                            return;
                        }
                    }
                    string strName = openFileDia.SafeFileName;
                    File.Copy(path2File, desFile, true);
                    // The refresh selects the imported template by its file name.
                    GetBarPrintModel(strName);
                    MessageBoxEx.Show("模版导入成功!", "", false);
                }
            }
        }
        /// <summary>
        /// 导出模板
        /// </summary>
        private void btnExprot_Click(object sender, EventArgs e)
        {
            try
            {
                string execPath = CurProc.AppDir;
                string path = Path.Combine(execPath, "Print", "PrintBarModel");
                // The suggested save name is the template name. File.Copy overwrites the chosen
                // target, and failures such as a missing source are logged.
                string path2File = Path.Combine(path, cmbBarPrintModel.Text);
                saveFileDia.FileName = cmbBarPrintModel.Text;
                if (saveFileDia.ShowDialog() == DialogResult.OK)
                {
                    string desFile = saveFileDia.FileName;
                    File.Copy(path2File, desFile, true);
                    MessageBoxEx.Show("模版导出成功!", "", false);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(GetType(), ex);
            }
        }

        private void FrmDesignBarCode_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is set in InitializeComponent, so these keys reach the form whichever
            // control has focus: F1 imports, F2 exports and Esc closes.
            if (e.KeyCode == Keys.F1)
                btnIn_Click(sender, e);
            else if (e.KeyCode == Keys.F2)
                btnExprot_Click(sender, e);
            else if (e.KeyCode == Keys.Escape)
                btnClose_Click(sender, e);
        }

        protected override void Dispose(bool disposing)
        {
            // components owns the PanelLine rows created with it in InitializeComponent, so
            // disposing it releases them with the form.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The top-docked rows are added in reverse of their on-screen order;
        /// their locations show the last added, the title label, at the top and the hidden add
        /// panel lowest, while the import, export and close buttons sit in a bar docked to the
        /// bottom.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pnlAddBarModel = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.cmbNewBarPrintModel = new System.Windows.Forms.ComboBox();
            this.label11 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.btnSaveBarPrint = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.txtBarModelName = new MILELOR.Cloud.POS.ControlEx.TextBoxEx();
            this.panelLine5 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.btnDeleteStyle = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnAddBarModel = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnDesignBarModel = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.cmbBarPrintModel = new System.Windows.Forms.ComboBox();
            this.label15 = new System.Windows.Forms.Label();
            this.panelLine19 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.txtBarPrintport = new MILELOR.Cloud.POS.ControlEx.TextBoxEx();
            this.label33 = new System.Windows.Forms.Label();
            this.label34 = new System.Windows.Forms.Label();
            this.panelLine7 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.cmbBarPrint = new System.Windows.Forms.ComboBox();
            this.label18 = new System.Windows.Forms.Label();
            this.panelLine12 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.label20 = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.panelLine1 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.btnIn = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnExprot = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnClose = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.saveFileDia = new System.Windows.Forms.SaveFileDialog();
            this.openFileDia = new System.Windows.Forms.OpenFileDialog();
            this.pnlAddBarModel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnSaveBarPrint)).BeginInit();
            this.panelLine5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnDeleteStyle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnAddBarModel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDesignBarModel)).BeginInit();
            this.panelLine19.SuspendLayout();
            this.panelLine7.SuspendLayout();
            this.panelLine12.SuspendLayout();
            this.panelLine1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnIn)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnExprot)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnClose)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlAddBarModel
            // 
            this.pnlAddBarModel.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(78)))), ((int)(((byte)(78)))), ((int)(((byte)(78)))));
            this.pnlAddBarModel.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.pnlAddBarModel.Controls.Add(this.cmbNewBarPrintModel);
            this.pnlAddBarModel.Controls.Add(this.label11);
            this.pnlAddBarModel.Controls.Add(this.label14);
            this.pnlAddBarModel.Controls.Add(this.btnSaveBarPrint);
            this.pnlAddBarModel.Controls.Add(this.txtBarModelName);
            this.pnlAddBarModel.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlAddBarModel.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.pnlAddBarModel.Grp = 5;
            this.pnlAddBarModel.Location = new System.Drawing.Point(0, 319);
            this.pnlAddBarModel.LostColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.pnlAddBarModel.Name = "pnlAddBarModel";
            this.pnlAddBarModel.Size = new System.Drawing.Size(674, 128);
            this.pnlAddBarModel.TabIndex = 63;
            this.pnlAddBarModel.Visible = false;
            // 
            // cmbNewBarPrintModel
            // 
            this.cmbNewBarPrintModel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbNewBarPrintModel.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.cmbNewBarPrintModel.FormattingEnabled = true;
            this.cmbNewBarPrintModel.Location = new System.Drawing.Point(130, 77);
            this.cmbNewBarPrintModel.Name = "cmbNewBarPrintModel";
            this.cmbNewBarPrintModel.Size = new System.Drawing.Size(165, 27);
            this.cmbNewBarPrintModel.TabIndex = 33;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label11.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.label11.Location = new System.Drawing.Point(40, 77);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(78, 21);
            this.label11.TabIndex = 32;
            this.label11.Text = "模板名称:";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label14.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.label14.Location = new System.Drawing.Point(40, 23);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(78, 21);
            this.label14.TabIndex = 31;
            this.label14.Text = "样式名称:";
            // 
            // btnSaveBarPrint
            // 
            this.btnSaveBarPrint.BorderColor = System.Drawing.Color.Transparent;
            this.btnSaveBarPrint.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnSaveBarPrint.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.LoseFocus;
            this.btnSaveBarPrint.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(147)))), ((int)(((byte)(145)))));
            this.btnSaveBarPrint.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(168)))), ((int)(((byte)(202)))), ((int)(((byte)(2)))));
            this.btnSaveBarPrint.ButtonText = "保存";
            this.btnSaveBarPrint.CornerRadius = 8;
            this.btnSaveBarPrint.EnterColor = System.Drawing.Color.Green;
            this.btnSaveBarPrint.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnSaveBarPrint.ForeFont = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnSaveBarPrint.Grp = 2;
            this.btnSaveBarPrint.HotKey = "";
            this.btnSaveBarPrint.IsPay = "0";
            this.btnSaveBarPrint.Location = new System.Drawing.Point(322, 68);
            this.btnSaveBarPrint.Name = "btnSaveBarPrint";
            this.btnSaveBarPrint.Size = new System.Drawing.Size(80, 36);
            this.btnSaveBarPrint.TabIndex = 4;
            this.btnSaveBarPrint.TabStop = false;
            this.btnSaveBarPrint.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnSaveBarPrint.Click += new System.EventHandler(this.btnSaveBarPrint_Click);
            // 
            // txtBarModelName
            // 
            this.txtBarModelName.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtBarModelName.HintText = "请输入新样式名称";
            this.txtBarModelName.Location = new System.Drawing.Point(130, 21);
            this.txtBarModelName.Name = "txtBarModelName";
            this.txtBarModelName.Size = new System.Drawing.Size(165, 26);
            this.txtBarModelName.TabIndex = 3;
            this.txtBarModelName.TextHeight = 0;
            // 
            // panelLine5
            // 
            this.panelLine5.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(78)))), ((int)(((byte)(78)))), ((int)(((byte)(78)))));
            this.panelLine5.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.panelLine5.Controls.Add(this.btnDeleteStyle);
            this.panelLine5.Controls.Add(this.btnAddBarModel);
            this.panelLine5.Controls.Add(this.btnDesignBarModel);
            this.panelLine5.Controls.Add(this.cmbBarPrintModel);
            this.panelLine5.Controls.Add(this.label15);
            this.panelLine5.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelLine5.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.panelLine5.Grp = 5;
            this.panelLine5.Location = new System.Drawing.Point(0, 241);
            this.panelLine5.LostColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.panelLine5.Name = "panelLine5";
            this.panelLine5.Size = new System.Drawing.Size(674, 78);
            this.panelLine5.TabIndex = 62;
            // 
            // btnDeleteStyle
            // 
            this.btnDeleteStyle.BorderColor = System.Drawing.Color.Transparent;
            this.btnDeleteStyle.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnDeleteStyle.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.LoseFocus;
            this.btnDeleteStyle.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(147)))), ((int)(((byte)(145)))));
            this.btnDeleteStyle.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(168)))), ((int)(((byte)(202)))), ((int)(((byte)(2)))));
            this.btnDeleteStyle.ButtonText = "删除样式";
            this.btnDeleteStyle.CornerRadius = 8;
            this.btnDeleteStyle.EnterColor = System.Drawing.Color.Green;
            this.btnDeleteStyle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnDeleteStyle.ForeFont = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnDeleteStyle.Grp = 2;
            this.btnDeleteStyle.HotKey = "";
            this.btnDeleteStyle.IsPay = "0";
            this.btnDeleteStyle.Location = new System.Drawing.Point(516, 10);
            this.btnDeleteStyle.Name = "btnDeleteStyle";
            this.btnDeleteStyle.Size = new System.Drawing.Size(80, 36);
            this.btnDeleteStyle.TabIndex = 34;
            this.btnDeleteStyle.TabStop = false;
            this.btnDeleteStyle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnDeleteStyle.Click += new System.EventHandler(this.btnDeleteStyle_Click);
            // 
            // btnAddBarModel
            // 
            this.btnAddBarModel.BorderColor = System.Drawing.Color.Transparent;
            this.btnAddBarModel.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnAddBarModel.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.LoseFocus;
            this.btnAddBarModel.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(147)))), ((int)(((byte)(145)))));
            this.btnAddBarModel.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(168)))), ((int)(((byte)(202)))), ((int)(((byte)(2)))));
            this.btnAddBarModel.ButtonText = "新建样式";
            this.btnAddBarModel.CornerRadius = 8;
            this.btnAddBarModel.EnterColor = System.Drawing.Color.Green;
            this.btnAddBarModel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnAddBarModel.ForeFont = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnAddBarModel.Grp = 2;
            this.btnAddBarModel.HotKey = "";
            this.btnAddBarModel.IsPay = "0";
            this.btnAddBarModel.Location = new System.Drawing.Point(419, 10);
            this.btnAddBarModel.Name = "btnAddBarModel";
            this.btnAddBarModel.Size = new System.Drawing.Size(80, 36);
            this.btnAddBarModel.TabIndex = 33;
            this.btnAddBarModel.TabStop = false;
            this.btnAddBarModel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnAddBarModel.Click += new System.EventHandler(this.btnAddBarModel_Click);
            // 
            // btnDesignBarModel
            // 
            this.btnDesignBarModel.BorderColor = System.Drawing.Color.Transparent;
            this.btnDesignBarModel.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnDesignBarModel.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.LoseFocus;
            this.btnDesignBarModel.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(147)))), ((int)(((byte)(145)))));
            this.btnDesignBarModel.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(168)))), ((int)(((byte)(202)))), ((int)(((byte)(2)))));
            this.btnDesignBarModel.ButtonText = "设计样式";
            this.btnDesignBarModel.CornerRadius = 8;
            this.btnDesignBarModel.EnterColor = System.Drawing.Color.Green;
            this.btnDesignBarModel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnDesignBarModel.ForeFont = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnDesignBarModel.Grp = 2;
            this.btnDesignBarModel.HotKey = "";
            this.btnDesignBarModel.IsPay = "0";
            this.btnDesignBarModel.Location = new System.Drawing.Point(322, 10);
            this.btnDesignBarModel.Name = "btnDesignBarModel";
            this.btnDesignBarModel.Size = new System.Drawing.Size(80, 36);
            this.btnDesignBarModel.TabIndex = 32;
            this.btnDesignBarModel.TabStop = false;
            this.btnDesignBarModel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnDesignBarModel.Click += new System.EventHandler(this.btnDesignBarModel_Click);
            // 
            // cmbBarPrintModel
            // 
            this.cmbBarPrintModel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBarPrintModel.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.cmbBarPrintModel.FormattingEnabled = true;
            this.cmbBarPrintModel.Location = new System.Drawing.Point(130, 19);
            this.cmbBarPrintModel.Name = "cmbBarPrintModel";
            this.cmbBarPrintModel.Size = new System.Drawing.Size(165, 27);
            this.cmbBarPrintModel.TabIndex = 31;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label15.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.label15.Location = new System.Drawing.Point(14, 18);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(74, 21);
            this.label15.TabIndex = 30;
            this.label15.Text = "样式名称";
            // 
            // panelLine19
            // 
            this.panelLine19.BorderColor = System.Drawing.Color.Transparent;
            this.panelLine19.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.panelLine19.Controls.Add(this.txtBarPrintport);
            this.panelLine19.Controls.Add(this.label33);
            this.panelLine19.Controls.Add(this.label34);
            this.panelLine19.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelLine19.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.panelLine19.Grp = 5;
            this.panelLine19.Location = new System.Drawing.Point(0, 172);
            this.panelLine19.LostColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.panelLine19.Name = "panelLine19";
            this.panelLine19.Size = new System.Drawing.Size(674, 69);
            this.panelLine19.TabIndex = 64;
            // 
            // txtBarPrintport
            // 
            this.txtBarPrintport.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtBarPrintport.HintText = "";
            this.txtBarPrintport.Location = new System.Drawing.Point(273, 15);
            this.txtBarPrintport.Name = "txtBarPrintport";
            this.txtBarPrintport.Size = new System.Drawing.Size(81, 26);
            this.txtBarPrintport.TabIndex = 6;
            this.txtBarPrintport.Text = "7097";
            this.txtBarPrintport.TextHeight = 0;
            // 
            // label33
            // 
            this.label33.AutoSize = true;
            this.label33.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label33.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.label33.Location = new System.Drawing.Point(173, 15);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(94, 21);
            this.label33.TabIndex = 5;
            this.label33.Text = "服务器端口:";
            // 
            // label34
            // 
            this.label34.AutoSize = true;
            this.label34.Font = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label34.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(168)))), ((int)(((byte)(202)))), ((int)(((byte)(2)))));
            this.label34.Location = new System.Drawing.Point(6, 14);
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(126, 26);
            this.label34.TabIndex = 0;
            this.label34.Text = "条码样式设置";
            // 
            // panelLine7
            // 
            this.panelLine7.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(78)))), ((int)(((byte)(78)))), ((int)(((byte)(78)))));
            this.panelLine7.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.panelLine7.Controls.Add(this.cmbBarPrint);
            this.panelLine7.Controls.Add(this.label18);
            this.panelLine7.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelLine7.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.panelLine7.Grp = 5;
            this.panelLine7.Location = new System.Drawing.Point(0, 94);
            this.panelLine7.LostColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.panelLine7.Name = "panelLine7";
            this.panelLine7.Size = new System.Drawing.Size(674, 78);
            this.panelLine7.TabIndex = 61;
            // 
            // cmbBarPrint
            // 
            this.cmbBarPrint.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBarPrint.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.cmbBarPrint.FormattingEnabled = true;
            this.cmbBarPrint.Location = new System.Drawing.Point(130, 19);
            this.cmbBarPrint.Name = "cmbBarPrint";
            this.cmbBarPrint.Size = new System.Drawing.Size(165, 27);
            this.cmbBarPrint.TabIndex = 31;
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label18.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.label18.Location = new System.Drawing.Point(14, 22);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(90, 21);
            this.label18.TabIndex = 30;
            this.label18.Text = "打印机名称";
            // 
            // panelLine12
            // 
            this.panelLine12.BorderColor = System.Drawing.Color.Transparent;
            this.panelLine12.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.panelLine12.Controls.Add(this.label20);
            this.panelLine12.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelLine12.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.panelLine12.Grp = 5;
            this.panelLine12.Location = new System.Drawing.Point(0, 46);
            this.panelLine12.LostColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.panelLine12.Name = "panelLine12";
            this.panelLine12.Size = new System.Drawing.Size(674, 48);
            this.panelLine12.TabIndex = 60;
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Font = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label20.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(168)))), ((int)(((byte)(202)))), ((int)(((byte)(2)))));
            this.label20.Location = new System.Drawing.Point(6, 9);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(145, 26);
            this.label20.TabIndex = 0;
            this.label20.Text = "选择条码打印机";
            // 
            // label21
            // 
            this.label21.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.label21.Dock = System.Windows.Forms.DockStyle.Top;
            this.label21.Font = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label21.ForeColor = System.Drawing.Color.White;
            this.label21.Location = new System.Drawing.Point(0, 0);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(674, 46);
            this.label21.TabIndex = 59;
            this.label21.Text = "条码设置";
            // 
            // panelLine1
            // 
            this.panelLine1.BorderColor = System.Drawing.Color.Transparent;
            this.panelLine1.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.panelLine1.Controls.Add(this.btnIn);
            this.panelLine1.Controls.Add(this.btnExprot);
            this.panelLine1.Controls.Add(this.btnClose);
            this.panelLine1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelLine1.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.panelLine1.Grp = 5;
            this.panelLine1.Location = new System.Drawing.Point(0, 448);
            this.panelLine1.LostColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.panelLine1.Name = "panelLine1";
            this.panelLine1.Size = new System.Drawing.Size(674, 62);
            this.panelLine1.TabIndex = 72;
            // 
            // btnIn
            // 
            this.btnIn.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(78)))), ((int)(((byte)(78)))), ((int)(((byte)(78)))));
            this.btnIn.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.btnIn.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.LoseFocus;
            this.btnIn.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(168)))), ((int)(((byte)(202)))), ((int)(((byte)(2)))));
            this.btnIn.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.btnIn.ButtonText = "导入(F1)";
            this.btnIn.CornerRadius = 8;
            this.btnIn.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnIn.EnterColor = System.Drawing.Color.Green;
            this.btnIn.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnIn.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnIn.ForeFont = new System.Drawing.Font("微软雅黑", 9F);
            this.btnIn.Grp = 2;
            this.btnIn.HotKey = "";
            this.btnIn.IsPay = "0";
            this.btnIn.Location = new System.Drawing.Point(326, 0);
            this.btnIn.Margin = new System.Windows.Forms.Padding(50);
            this.btnIn.Name = "btnIn";
            this.btnIn.Size = new System.Drawing.Size(116, 62);
            this.btnIn.TabIndex = 3;
            this.btnIn.TabStop = false;
            this.btnIn.Text = "返回(Esc)";
            this.btnIn.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnIn.Click += new System.EventHandler(this.btnIn_Click);
            // 
            // btnExprot
            // 
            this.btnExprot.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(78)))), ((int)(((byte)(78)))), ((int)(((byte)(78)))));
            this.btnExprot.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.btnExprot.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.LoseFocus;
            this.btnExprot.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(168)))), ((int)(((byte)(202)))), ((int)(((byte)(2)))));
            this.btnExprot.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.btnExprot.ButtonText = "导出(F2)";
            this.btnExprot.CornerRadius = 8;
            this.btnExprot.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnExprot.EnterColor = System.Drawing.Color.Green;
            this.btnExprot.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnExprot.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnExprot.ForeFont = new System.Drawing.Font("微软雅黑", 9F);
            this.btnExprot.Grp = 2;
            this.btnExprot.HotKey = "";
            this.btnExprot.IsPay = "0";
            this.btnExprot.Location = new System.Drawing.Point(442, 0);
            this.btnExprot.Margin = new System.Windows.Forms.Padding(50);
            this.btnExprot.Name = "btnExprot";
            this.btnExprot.Size = new System.Drawing.Size(116, 62);
            this.btnExprot.TabIndex = 2;
            this.btnExprot.TabStop = false;
            this.btnExprot.Text = "返回(Esc)";
            this.btnExprot.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnExprot.Click += new System.EventHandler(this.btnExprot_Click);
            // 
            // btnClose
            // 
            this.btnClose.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(78)))), ((int)(((byte)(78)))), ((int)(((byte)(78)))));
            this.btnClose.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.btnClose.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.LoseFocus;
            this.btnClose.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(168)))), ((int)(((byte)(202)))), ((int)(((byte)(2)))));
            this.btnClose.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.btnClose.ButtonText = "返回(Esc)";
            this.btnClose.CornerRadius = 8;
            this.btnClose.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnClose.EnterColor = System.Drawing.Color.Green;
            this.btnClose.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnClose.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnClose.ForeFont = new System.Drawing.Font("微软雅黑", 9F);
            this.btnClose.Grp = 2;
            this.btnClose.HotKey = "";
            this.btnClose.IsPay = "0";
            this.btnClose.Location = new System.Drawing.Point(558, 0);
            this.btnClose.Margin = new System.Windows.Forms.Padding(50);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(116, 62);
            this.btnClose.TabIndex = 1;
            this.btnClose.TabStop = false;
            this.btnClose.Text = "返回(Esc)";
            this.btnClose.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // saveFileDia
            // 
            this.saveFileDia.CheckPathExists = false;
            // 
            // FrmDesignBarCode
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.ClientSize = new System.Drawing.Size(674, 510);
            this.Controls.Add(this.panelLine1);
            this.Controls.Add(this.pnlAddBarModel);
            this.Controls.Add(this.panelLine5);
            this.Controls.Add(this.panelLine19);
            this.Controls.Add(this.panelLine7);
            this.Controls.Add(this.panelLine12);
            this.Controls.Add(this.label21);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.Name = "FrmDesignBarCode";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "条码设置";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmDesignBarCode_FormClosing);
            this.Load += new System.EventHandler(this.FrmDesignBarCode_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmDesignBarCode_KeyDown);
            this.pnlAddBarModel.ResumeLayout(false);
            this.pnlAddBarModel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnSaveBarPrint)).EndInit();
            this.panelLine5.ResumeLayout(false);
            this.panelLine5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnDeleteStyle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnAddBarModel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDesignBarModel)).EndInit();
            this.panelLine19.ResumeLayout(false);
            this.panelLine19.PerformLayout();
            this.panelLine7.ResumeLayout(false);
            this.panelLine7.PerformLayout();
            this.panelLine12.ResumeLayout(false);
            this.panelLine12.PerformLayout();
            this.panelLine1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnIn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnExprot)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnClose)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
