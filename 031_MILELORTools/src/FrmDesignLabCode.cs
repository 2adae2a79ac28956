/*
 * Manages label print templates and the local print service they are designed through. Templates
 * are extension-less files under Print\PrintLabModel in the application folder, listed in two
 * drop-downs by GetLabPrintModel. Designing a template hides the form, starts or restarts the
 * bwWebDriveSrv process through StartPrint and RestartPrint, and posts a percent-encoded XML
 * command to it over HTTP on a background thread; the reply is written back into the template
 * file. The selection handlers write printer, template and port straight into the shared setupSet,
 * which btnClose_Click passes to GetSetupSet subscribers and FrmDesignLabCode_FormClosing saves to
 * Config.xml. Other buttons copy, delete, import and export template files, and F1, F2 and Esc
 * call the import, export and close handlers.
 */
using System;
using System.Data;
using System.Windows.Forms;
using MILELOR.Cloud.POS.Model;
using MILELOR.Utility;
using System.Net;
using System.IO;
using System.Text;
using System.Threading;
using System.Diagnostics;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Tools.BLL;
using System.Drawing.Printing;
using MILELOR.Tools.Model;
using PrintModel = MILELOR.Food.Tools.Model.PrintModel;
using MILELOR.Cloud.POS;
using MILELOR.Tools.HelperClass;
using SysPara = MILELOR.Tools.Model.SysPara;
using System.Text.RegularExpressions;

namespace MILELOR.Tools
{
    /// <summary>
    /// 标签设置
    /// </summary>
    public partial class FrmDesignLabCode : Form
    {
        /// <summary>
        /// 配置
        /// </summary>
        SetupSet setupSet = null;
        /// <summary>
        /// 初始打印端口
        /// </summary>
        private string tdPrintPort = string.Empty;

        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="setup_Set">配置</param>
        public FrmDesignLabCode(SetupSet setup_Set)
        {
            // Builds the controls and hooks the button, Load, FormClosing and KeyDown handlers;
            // the three selection-change handlers are attached later, in FrmDesignLabCode_Load.
            InitializeComponent();
            // This reference is kept only until the form loads: FrmDesignLabCode_Load replaces it
            // with the instance read from Config.xml, so settings passed in are not the ones
            // edited.
            setupSet = setup_Set;
        }

        /// <summary>
        /// 回传配置
        /// </summary>
        public event Action<SetupSet> GetSetupSet;

        /// <summary>
        /// 页面初始化
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmDesignLabCode_Load(object sender, EventArgs e)
        {
            // Reloads the settings from disk; a null result is handled below by falling back to a
            // fresh SetupSet.
            setupSet = Xml.LoadCoinfig<SetupSet>("Config.xml");
            if (setupSet == null)
            {
                setupSet = new SetupSet();
            }
            // After these two checks setupSet and setupSet.setupPrintSet are both non-null, which
            // every handler below relies on, since none of them checks again.
            if (setupSet.setupPrintSet == null)
            {
                setupSet.setupPrintSet = new SetupPrintSet();
            }
            // tdPrintPort becomes the baseline that RestartPrint compares against, so a port
            // edited on this form counts as changed until the service has been restarted with it.
            tdPrintPort = setupSet.setupPrintSet.LabPrintPort;
            txtLabPrintport.Text = tdPrintPort;
            // Printers are listed and the saved printer selected before any handler is attached,
            // so filling the list does not write back into setupPrintSet.
            GetLabPrint(setupSet.setupPrintSet.LabPrintName);
            GetLabPrintModel(setupSet.setupPrintSet.LabPrintModel);
            // Attached only after both lists are filled and their first selection made; later
            // reloads through GetLabPrintModel can fire this handler and so update LabPrintModel.
            cmbLabPrint.SelectedIndexChanged += new EventHandler(cmbLabPrint_SelectedIndexChanged);
            cmbLabPrintModel.SelectedIndexChanged += new EventHandler(cmbLabPrintModel_SelectedIndexChanged);
            // From here on each keystroke in the port box stores the trimmed text in LabPrintPort,
            // which RestartPrint reads when the design button is pressed.
            txtLabPrintport.TextChanged += new EventHandler(txtLabPrintport_TextChanged);
        }

        /// <summary>
        /// 设计标签样式
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDesignLabModel_Click(object sender, EventArgs e)
        {
            try
            {
                // The combo's text is the template's file name, as listed by GetLabPrintModel.
                string modelName = cmbLabPrintModel.Text;
                // This comparison is exact and case-sensitive, while btnDeleteStyle_Click
                // lowercases the name before its own default check.
                if (modelName == "default")
                {
                    MessageBoxEx.Show("默认模板样式(default)不能设计！", "");
                    return;
                }
                // A blank name is rejected only after the default check; with no templates listed
                // the text is empty and this message is shown.
                if (string.IsNullOrWhiteSpace(modelName))
                {
                    MessageBoxEx.Show("请选择样式！", "");
                    return;
                }

                // The form is hidden first, then StartPrint launches the service executable if it
                // exists, and RestartPrint kills and relaunches it only when the port differs from
                // tdPrintPort.
                this.Hide();
                StartPrint();
                RestartPrint();

                string curPath = MILELOR.Utility.CurProc.AppDir;
                // Same folder layout as GetLabPrintModel, created here too so the path below can
                // be built even on a fresh install.
                string labPath = Path.Combine(curPath, "Print", "PrintLabModel");
                if (!Directory.Exists(labPath))
                {
                    Directory.CreateDirectory(labPath);
                }
                string strXML = string.Empty;
                // Templates are stored as bare files named after the style, with no extension,
                // directly in the PrintLabModel folder.
                string tempPath = Path.Combine(labPath, modelName);
                StreamReader sr;
                // When no file exists strXML stays empty and the command carries an empty
                // CDATAText element.
                if (File.Exists(tempPath))
                {
                    sr = File.OpenText(tempPath);
                    // Only the first line of the template file is read and sent; the background
                    // thread below writes the reply back with a single WriteLine.
                    strXML = sr.ReadLine();
                    sr.Close();
                }

                string srvport = txtLabPrintport.Text.Trim();
                string strUrl = "http://127.0.0.1:" + srvport + "/";

                // The printer name comes from the combo text and may be empty when no printer is
                // installed or selected.
                string printname = cmbLabPrint.Text;
                StringBuilder strPrintXML = new StringBuilder();//打印XML
                strPrintXML.Append("<?xml version=\"1.0\" encoding=\"UTF-8\"?>");
                strPrintXML.Append("<bwWebDriveSrv>");
                // SendDateTime is the local time formatted as yyyy-MM-dd HH:mm:ss.
                strPrintXML.AppendFormat("<WebCommand SendDateTime=\"{0}\" Note=\"\" FromUrl=\"\" Guid=\"\">", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                strPrintXML.Append("<CmmdInfo CmmdType=\"19\" PageNums=\"1\">");
                strPrintXML.Append("<CmmdTxt>");
                // The stored template text is inserted as is, without escaping, between the
                // CDATAText tags.
                strPrintXML.AppendFormat("<CDATAText>{0}</CDATAText>", strXML);
                // printname is placed inside a single-quoted attribute, XML-escaped.
                strPrintXML.AppendFormat("<Dataset PrintType='{0}' Printer='{1}'>", "2", System.Security.SecurityElement.Escape(printname));

                BizCommon bll = new BizCommon();
                try
                {
                    // The same string names both the opening tag here and the closing tag appended
                    // after the records.
                    string value = "PrintLab";
                    strPrintXML.AppendFormat("<{0}>", value);

                    // Each Field declares one column: EName is its key, CName the displayed
                    // caption and DataType the value type; the Record entries below follow this
                    // order.
                    strPrintXML.Append("<Fields>");
                    strPrintXML.Append("<Field>");
                    strPrintXML.AppendFormat("<EName>{0}</EName>", "order_num");
                    strPrintXML.AppendFormat("<CName>{0}</CName>", "序列号");
                    strPrintXML.AppendFormat("<DataType>{0}</DataType>", "string");
                    strPrintXML.Append("</Field>");

                    strPrintXML.Append("<Field>");
                    strPrintXML.AppendFormat("<EName>{0}</EName>", "item_barcode");
                    strPrintXML.AppendFormat("<CName>{0}</CName>", "条码数字");
                    strPrintXML.AppendFormat("<DataType>{0}</DataType>", "string");
                    strPrintXML.Append("</Field>");
                    //饭食不需要辅助条码，百货才添加
                    if (!string.IsNullOrWhiteSpace(SysPara.posTrade) && SysPara.posTrade.ToLower() != "food")
                    {
                        BarCodeHelper.Instance.AddTemplateData(strPrintXML, "barAssist", "辅助条码", "string");
                    }
                    strPrintXML.Append("<Field>");
                    strPrintXML.AppendFormat("<EName>{0}</EName>", "item_name");
                    strPrintXML.AppendFormat("<CName>{0}</CName>", "商品名字");
                    strPrintXML.AppendFormat("<DataType>{0}</DataType>", "string");
                    strPrintXML.Append("</Field>");

                    strPrintXML.Append("<Field>");
                    strPrintXML.AppendFormat("<EName>{0}</EName>", "item_subno");
                    strPrintXML.AppendFormat("<CName>{0}</CName>", "货号");
                    strPrintXML.AppendFormat("<DataType>{0}</DataType>", "string");
                    strPrintXML.Append("</Field>");

                    strPrintXML.Append("<Field>");
                    strPrintXML.AppendFormat("<EName>{0}</EName>", "brand_no");
                    strPrintXML.AppendFormat("<CName>{0}</CName>", "品牌");
                    strPrintXML.AppendFormat("<DataType>{0}</DataType>", "string");
                    strPrintXML.Append("</Field>");

                    // Some columns go through BarCodeHelper.AddTemplateData with the same four
                    // pieces (builder, key, caption, type) instead of the inline Field block.
                    BarCodeHelper.Instance.AddTemplateData(strPrintXML, "cls_no", "类别", "string");
                    strPrintXML.Append("<Field>");
                    strPrintXML.AppendFormat("<EName>{0}</EName>", "unit_no");
                    strPrintXML.AppendFormat("<CName>{0}</CName>", "单位");
                    strPrintXML.AppendFormat("<DataType>{0}</DataType>", "string");
                    strPrintXML.Append("</Field>");

                    strPrintXML.Append("<Field>");
                    strPrintXML.AppendFormat("<EName>{0}</EName>", "item_size");
                    strPrintXML.AppendFormat("<CName>{0}</CName>", "规格");
                    strPrintXML.AppendFormat("<DataType>{0}</DataType>", "string");
                    strPrintXML.Append("</Field>");

                    strPrintXML.Append("<Field>");
                    strPrintXML.AppendFormat("<EName>{0}</EName>", "sale_prc");
                    strPrintXML.AppendFormat("<CName>{0}</CName>", "售价");
                    strPrintXML.AppendFormat("<DataType>{0}</DataType>", "decimal");
                    strPrintXML.Append("</Field>");

                    strPrintXML.Append("<Field>");
                    strPrintXML.AppendFormat("<EName>{0}</EName>", "org_prc");
                    strPrintXML.AppendFormat("<CName>{0}</CName>", "原价");
                    strPrintXML.AppendFormat("<DataType>{0}</DataType>", "decimal");
                    strPrintXML.Append("</Field>");

                    strPrintXML.Append("<Field>");
                    strPrintXML.AppendFormat("<EName>{0}</EName>", "vip_prc");
                    strPrintXML.AppendFormat("<CName>{0}</CName>", "会员价");
                    strPrintXML.AppendFormat("<DataType>{0}</DataType>", "decimal");
                    strPrintXML.Append("</Field>");
                    BarCodeHelper.Instance.AddTemplateData(strPrintXML, "vip_prc2", "二级会员价", "decimal");
                    BarCodeHelper.Instance.AddTemplateData(strPrintXML, "vip_prc3", "三级会员价", "decimal");

                    strPrintXML.Append("<Field>");
                    strPrintXML.AppendFormat("<EName>{0}</EName>", "sup_name");
                    strPrintXML.AppendFormat("<CName>{0}</CName>", "供应商");
                    strPrintXML.AppendFormat("<DataType>{0}</DataType>", "string");
                    strPrintXML.Append("</Field>");

                    strPrintXML.Append("<Field>");
                    strPrintXML.AppendFormat("<EName>{0}</EName>", "oper_date");
                    strPrintXML.AppendFormat("<CName>{0}</CName>", "时间");
                    strPrintXML.AppendFormat("<DataType>{0}</DataType>", "string");
                    strPrintXML.Append("</Field>");

                    strPrintXML.Append("<Field>");
                    strPrintXML.AppendFormat("<EName>{0}</EName>", "item_area");
                    strPrintXML.AppendFormat("<CName>{0}</CName>", "产地");
                    strPrintXML.AppendFormat("<DataType>{0}</DataType>", "string");
                    strPrintXML.Append("</Field>");

                    strPrintXML.Append("<Field>");
                    strPrintXML.AppendFormat("<EName>{0}</EName>", "sup_no");
                    strPrintXML.AppendFormat("<CName>{0}</CName>", "货商编号");
                    strPrintXML.AppendFormat("<DataType>{0}</DataType>", "string");
                    strPrintXML.Append("</Field>");

                    // Only the clothing trade gets the colour and size columns plus fabric and
                    // base_fabric; every other trade, including a blank posTrade, gets valid_days
                    // instead.
                    if (!string.IsNullOrWhiteSpace(SysPara.posTrade) && SysPara.posTrade.ToLower() == "clothing")
                    {
                        strPrintXML.Append("<Field>");
                        strPrintXML.AppendFormat("<EName>{0}</EName>", "colorcm_bar");
                        strPrintXML.AppendFormat("<CName>{0}</CName>", "色码");
                        strPrintXML.AppendFormat("<DataType>{0}</DataType>", "string");
                        strPrintXML.Append("</Field>");

                        strPrintXML.Append("<Field>");
                        strPrintXML.AppendFormat("<EName>{0}</EName>", "color_name");
                        strPrintXML.AppendFormat("<CName>{0}</CName>", "颜色");
                        strPrintXML.AppendFormat("<DataType>{0}</DataType>", "string");
                        strPrintXML.Append("</Field>");

                        strPrintXML.Append("<Field>");
                        strPrintXML.AppendFormat("<EName>{0}</EName>", "cm_name");
                        strPrintXML.AppendFormat("<CName>{0}</CName>", "尺码");
                        strPrintXML.AppendFormat("<DataType>{0}</DataType>", "string");
                        strPrintXML.Append("</Field>");
                        BarCodeHelper.Instance.AddTemplateData(strPrintXML, "fabric", "面料", "string");
                        BarCodeHelper.Instance.AddTemplateData(strPrintXML, "base_fabric", "底料", "string");
                    }
                    else
                    {
                        strPrintXML.Append("<Field>");
                        strPrintXML.AppendFormat("<EName>{0}</EName>", "valid_days");
                        strPrintXML.AppendFormat("<CName>{0}</CName>", "保质期(天)");
                        strPrintXML.AppendFormat("<DataType>{0}</DataType>", "string");
                        strPrintXML.Append("</Field>");
                    }
                    // The taste and order-note columns exist only when posTrade lowercases to
                    // exactly "food".
                    if (!string.IsNullOrWhiteSpace(SysPara.posTrade) && SysPara.posTrade.ToLower() == "food")
                    {
                        strPrintXML.Append("<Field>");
                        strPrintXML.AppendFormat("<EName>{0}</EName>", "taste_no");
                        strPrintXML.AppendFormat("<CName>{0}</CName>", "口味做法");
                        strPrintXML.AppendFormat("<DataType>{0}</DataType>", "string");
                        strPrintXML.Append("</Field>");
                        strPrintXML.Append("<Field>");
                        strPrintXML.AppendFormat("<EName>{0}</EName>", "sale_memo");
                        strPrintXML.AppendFormat("<CName>{0}</CName>", "单注");
                        strPrintXML.AppendFormat("<DataType>{0}</DataType>", "string");
                        strPrintXML.Append("</Field>");
                    }

                    strPrintXML.Append("<Field>");
                    strPrintXML.AppendFormat("<EName>{0}</EName>", "item_memo");
                    strPrintXML.AppendFormat("<CName>{0}</CName>", "备注");
                    strPrintXML.AppendFormat("<DataType>{0}</DataType>", "string");
                    strPrintXML.Append("</Field>");

                    strPrintXML.Append("<Field>");
                    strPrintXML.AppendFormat("<EName>{0}</EName>", "str_memo1");
                    strPrintXML.AppendFormat("<CName>{0}</CName>", "备注1");
                    strPrintXML.AppendFormat("<DataType>{0}</DataType>", "string");
                    strPrintXML.Append("</Field>");

                    strPrintXML.Append("<Field>");
                    strPrintXML.AppendFormat("<EName>{0}</EName>", "str_memo2");
                    strPrintXML.AppendFormat("<CName>{0}</CName>", "备注2");
                    strPrintXML.AppendFormat("<DataType>{0}</DataType>", "string");
                    strPrintXML.Append("</Field>");

                    strPrintXML.Append("<Field>");
                    strPrintXML.AppendFormat("<EName>{0}</EName>", "str_memo3");
                    strPrintXML.AppendFormat("<CName>{0}</CName>", "备注3");
                    strPrintXML.AppendFormat("<DataType>{0}</DataType>", "string");
                    strPrintXML.Append("</Field>");

                    strPrintXML.Append("<Field>");
                    strPrintXML.AppendFormat("<EName>{0}</EName>", "num_memo1");
                    strPrintXML.AppendFormat("<CName>{0}</CName>", "数字备注1");
                    strPrintXML.AppendFormat("<DataType>{0}</DataType>", "decimal");
                    strPrintXML.Append("</Field>");

                    strPrintXML.Append("<Field>");
                    strPrintXML.AppendFormat("<EName>{0}</EName>", "num_memo2");
                    strPrintXML.AppendFormat("<CName>{0}</CName>", "数字备注2");
                    strPrintXML.AppendFormat("<DataType>{0}</DataType>", "decimal");
                    strPrintXML.Append("</Field>");

                    strPrintXML.Append("<Field>");
                    strPrintXML.AppendFormat("<EName>{0}</EName>", "num_memo3");
                    strPrintXML.AppendFormat("<CName>{0}</CName>", "数字备注3");
                    strPrintXML.AppendFormat("<DataType>{0}</DataType>", "decimal");
                    strPrintXML.Append("</Field>");

                    strPrintXML.Append("<Field>");
                    strPrintXML.AppendFormat("<EName>{0}</EName>", "sheet_no");
                    strPrintXML.AppendFormat("<CName>{0}</CName>", "单号");
                    strPrintXML.AppendFormat("<DataType>{0}</DataType>", "decimal");
                    strPrintXML.Append("</Field>");

                    strPrintXML.Append("<Field>");
                    strPrintXML.AppendFormat("<EName>{0}</EName>", "start_date");
                    strPrintXML.AppendFormat("<CName>{0}</CName>", "开始时间");
                    strPrintXML.AppendFormat("<DataType>{0}</DataType>", "string");
                    strPrintXML.Append("</Field>");

                    strPrintXML.Append("<Field>");
                    strPrintXML.AppendFormat("<EName>{0}</EName>", "end_date");
                    strPrintXML.AppendFormat("<CName>{0}</CName>", "结束时间");
                    strPrintXML.AppendFormat("<DataType>{0}</DataType>", "string");
                    strPrintXML.Append("</Field>");

                    strPrintXML.Append("<Field>");
                    strPrintXML.AppendFormat("<EName>{0}</EName>", "item_alias");
                    strPrintXML.AppendFormat("<CName>{0}</CName>", "商品别名");
                    strPrintXML.AppendFormat("<DataType>{0}</DataType>", "string");
                    strPrintXML.Append("</Field>");

                    strPrintXML.Append("<Field>");
                    strPrintXML.AppendFormat("<EName>{0}</EName>", "spec_vipprc");
                    strPrintXML.AppendFormat("<CName>{0}</CName>", "会员特价");
                    strPrintXML.AppendFormat("<DataType>{0}</DataType>", "string");
                    strPrintXML.Append("</Field>");

                    strPrintXML.Append("<Field>");
                    strPrintXML.AppendFormat("<EName>{0}</EName>", "stocknum");
                    strPrintXML.AppendFormat("<CName>{0}</CName>", "库存数");
                    strPrintXML.AppendFormat("<DataType>{0}</DataType>", "string");
                    strPrintXML.Append("</Field>");

                    // The year, season and sex columns are added for any set trade other than
                    // food; a blank posTrade leaves them out as well.
                    if (!string.IsNullOrWhiteSpace(SysPara.posTrade) && SysPara.posTrade.ToLower() != "food")
                    {
                        strPrintXML.Append("<Field>");
                        strPrintXML.AppendFormat("<EName>{0}</EName>", "item_year");
                        strPrintXML.AppendFormat("<CName>{0}</CName>", "年份");
                        strPrintXML.AppendFormat("<DataType>{0}</DataType>", "string");
                        strPrintXML.Append("</Field>");

                        strPrintXML.Append("<Field>");
                        strPrintXML.AppendFormat("<EName>{0}</EName>", "item_season");
                        strPrintXML.AppendFormat("<CName>{0}</CName>", "季节");
                        strPrintXML.AppendFormat("<DataType>{0}</DataType>", "string");
                        strPrintXML.Append("</Field>");

                        strPrintXML.Append("<Field>");
                        strPrintXML.AppendFormat("<EName>{0}</EName>", "item_sex");
                        strPrintXML.AppendFormat("<CName>{0}</CName>", "性别");
                        strPrintXML.AppendFormat("<DataType>{0}</DataType>", "string");
                        strPrintXML.Append("</Field>");
                    }

                    strPrintXML.Append("<Field>");
                    strPrintXML.AppendFormat("<EName>{0}</EName>", "sale_memo");
                    strPrintXML.AppendFormat("<CName>{0}</CName>", "单据备注");
                    strPrintXML.AppendFormat("<DataType>{0}</DataType>", "string");
                    strPrintXML.Append("</Field>");
                    strPrintXML.Append("</Fields>");

                    // Three sample rows follow. Their Value entries carry no key and are matched
                    // to the Fields by position, so every conditional entry is guarded by the same
                    // trade test as its Field block.
                    strPrintXML.Append("<Records>");

                    strPrintXML.Append("<Record>");

                    // First sample row; any column added to or removed from the Fields above needs
                    // its value added or removed at the same position in all three rows.
                    strPrintXML.AppendFormat("<Value>{0}</Value>", "1");
                    strPrintXML.AppendFormat("<Value>{0}</Value>", "123456");
                    // Same test as the barAssist field, so this mock value appears exactly when
                    // that column was declared.
                    if (!string.IsNullOrWhiteSpace(SysPara.posTrade) && SysPara.posTrade.ToLower() != "food")
                    {
                        BarCodeHelper.Instance.AddMockTemplateData(strPrintXML, "654321");
                    }
                    strPrintXML.AppendFormat("<Value>{0}</Value>", "小鱼仔");
                    strPrintXML.AppendFormat("<Value>{0}</Value>", "00001");

                    strPrintXML.AppendFormat("<Value>{0}</Value>", "预置品牌");
                    BarCodeHelper.Instance.AddMockTemplateData(strPrintXML, "预置分类");
                    strPrintXML.AppendFormat("<Value>{0}</Value>", "包");
                    strPrintXML.AppendFormat("<Value>{0}</Value>", "500g");
                    // Numbers are formatted with the current culture, so 18.5 becomes "18,5" under
                    // a culture whose decimal separator is a comma.
                    strPrintXML.AppendFormat("<Value>{0}</Value>", 20);
                    strPrintXML.AppendFormat("<Value>{0}</Value>", 18.5);
                    strPrintXML.AppendFormat("<Value>{0}</Value>", 19);
                    BarCodeHelper.Instance.AddMockTemplateData(strPrintXML, 16.8);
                    BarCodeHelper.Instance.AddMockTemplateData(strPrintXML, 16.8);
                    strPrintXML.AppendFormat("<Value>{0}</Value>", "湖南益阳");
                    strPrintXML.AppendFormat("<Value>{0}</Value>", "2018-08-29");
                    strPrintXML.AppendFormat("<Value>{0}</Value>", "湘");
                    strPrintXML.AppendFormat("<Value>{0}</Value>", "0001");

                    // Mirrors the clothing test on the fields: the three values and two mock
                    // entries here, otherwise the single 10.
                    if (!string.IsNullOrWhiteSpace(SysPara.posTrade) && SysPara.posTrade.ToLower() == "clothing")
                    {
                        strPrintXML.AppendFormat("<Value>{0}</Value>", "012345678");
                        strPrintXML.AppendFormat("<Value>{0}</Value>", "白色");
                        strPrintXML.AppendFormat("<Value>{0}</Value>", "M");
                        BarCodeHelper.Instance.AddMockTemplateData(strPrintXML, "95%棉");
                        BarCodeHelper.Instance.AddMockTemplateData(strPrintXML, "纯棉");
                    }
                    else
                    {
                        strPrintXML.AppendFormat("<Value>{0}</Value>", 10);
                    }
                    strPrintXML.AppendFormat("<Value>{0}</Value>", "10.0");
                    // Mirrors the food-only taste and note columns.
                    if (!string.IsNullOrWhiteSpace(SysPara.posTrade) && SysPara.posTrade.ToLower() == "food")
                    {
                        strPrintXML.AppendFormat("<Value>{0}</Value>", "红烧");
                        strPrintXML.AppendFormat("<Value>{0}</Value>", "单注1");
                    }
                    strPrintXML.AppendFormat("<Value>{0}</Value>", "备注");
                    strPrintXML.AppendFormat("<Value>{0}</Value>", "字符串备注1");
                    strPrintXML.AppendFormat("<Value>{0}</Value>", "字符串备注2");
                    strPrintXML.AppendFormat("<Value>{0}</Value>", "字符串备注3");
                    strPrintXML.AppendFormat("<Value>{0}</Value>", "数字备注1");
                    strPrintXML.AppendFormat("<Value>{0}</Value>", "数字备注2");
                    strPrintXML.AppendFormat("<Value>{0}</Value>", "数字备注3");
                    strPrintXML.AppendFormat("<Value>{0}</Value>", "00000618112800001");
                    strPrintXML.AppendFormat("<Value>{0}</Value>", "2022-04-24 00:00:00");
                    strPrintXML.AppendFormat("<Value>{0}</Value>", "2022-04-24 23:59:59");
                    strPrintXML.AppendFormat("<Value>{0}</Value>", "别名");
                    strPrintXML.AppendFormat("<Value>{0}</Value>", "8.8");

                    // Mirrors the non-food year, season and sex columns; a blank posTrade skips
                    // them here too.
                    if (!string.IsNullOrWhiteSpace(SysPara.posTrade) && SysPara.posTrade.ToLower() != "food")
                    {
                        strPrintXML.AppendFormat("<Value>{0}</Value>", "2019");
                        strPrintXML.AppendFormat("<Value>{0}</Value>", "春");
                        strPrintXML.AppendFormat("<Value>{0}</Value>", "男");
                    }
                    strPrintXML.AppendFormat("<Value>{0}</Value>", "新料");

                    strPrintXML.Append("</Record>");

                    // Second sample row, with the same conditional layout as the first and
                    // different item values.
                    strPrintXML.Append("<Record>");

                    strPrintXML.AppendFormat("<Value>{0}</Value>", "1");
                    strPrintXML.AppendFormat("<Value>{0}</Value>", "456849713515");
                    if (!string.IsNullOrWhiteSpace(SysPara.posTrade) && SysPara.posTrade.ToLower() != "food")
                    {
                        BarCodeHelper.Instance.AddMockTemplateData(strPrintXML, "654321");
                    }
                    strPrintXML.AppendFormat("<Value>{0}</Value>", "椰树果汁");
                    strPrintXML.AppendFormat("<Value>{0}</Value>", "00001");

                    strPrintXML.AppendFormat("<Value>{0}</Value>", "预置品牌");
                    BarCodeHelper.Instance.AddMockTemplateData(strPrintXML, "饮料");
                    strPrintXML.AppendFormat("<Value>{0}</Value>", "罐");
                    strPrintXML.AppendFormat("<Value>{0}</Value>", "750ml");
                    strPrintXML.AppendFormat("<Value>{0}</Value>", 8);
                    strPrintXML.AppendFormat("<Value>{0}</Value>", 6);
                    strPrintXML.AppendFormat("<Value>{0}</Value>", 19);
                    BarCodeHelper.Instance.AddMockTemplateData(strPrintXML, 16.8);
                    BarCodeHelper.Instance.AddMockTemplateData(strPrintXML, 16.8);
                    strPrintXML.AppendFormat("<Value>{0}</Value>", "海南海口");
                    strPrintXML.AppendFormat("<Value>{0}</Value>", "2018-08-29");
                    strPrintXML.AppendFormat("<Value>{0}</Value>", "湘");
                    strPrintXML.AppendFormat("<Value>{0}</Value>", "0001");

                    if (!string.IsNullOrWhiteSpace(SysPara.posTrade) && SysPara.posTrade.ToLower() == "clothing")
                    {
                        strPrintXML.AppendFormat("<Value>{0}</Value>", "012345678");
                        strPrintXML.AppendFormat("<Value>{0}</Value>", "白色");
                        strPrintXML.AppendFormat("<Value>{0}</Value>", "M");
                        BarCodeHelper.Instance.AddMockTemplateData(strPrintXML, "95%棉");
                        BarCodeHelper.Instance.AddMockTemplateData(strPrintXML, "纯棉");
                    }
                    else
                    {
                        strPrintXML.AppendFormat("<Value>{0}</Value>", 10);
                    }

                    strPrintXML.AppendFormat("<Value>{0}</Value>", "110.0");
                    if (!string.IsNullOrWhiteSpace(SysPara.posTrade) && SysPara.posTrade.ToLower() == "food")
                    {
                        strPrintXML.AppendFormat("<Value>{0}</Value>", "红烧");
                        strPrintXML.AppendFormat("<Value>{0}</Value>", "单注1");
                    }
                    strPrintXML.AppendFormat("<Value>{0}</Value>", "备注");
                    strPrintXML.AppendFormat("<Value>{0}</Value>", "字符串备注1");
                    strPrintXML.AppendFormat("<Value>{0}</Value>", "字符串备注2");
                    strPrintXML.AppendFormat("<Value>{0}</Value>", "字符串备注3");
                    strPrintXML.AppendFormat("<Value>{0}</Value>", "数字备注1");
                    strPrintXML.AppendFormat("<Value>{0}</Value>", "数字备注2");
                    strPrintXML.AppendFormat("<Value>{0}</Value>", "数字备注3");
                    strPrintXML.AppendFormat("<Value>{0}</Value>", "00000618112800001");
                    strPrintXML.AppendFormat("<Value>{0}</Value>", "2022-04-24 00:00:00");
                    strPrintXML.AppendFormat("<Value>{0}</Value>", "2022-04-24 23:59:59");
                    strPrintXML.AppendFormat("<Value>{0}</Value>", "别名");
                    strPrintXML.AppendFormat("<Value>{0}</Value>", "8.8");

                    if (!string.IsNullOrWhiteSpace(SysPara.posTrade) && SysPara.posTrade.ToLower() != "food")
                    {
                        strPrintXML.AppendFormat("<Value>{0}</Value>", "2019");
                        strPrintXML.AppendFormat("<Value>{0}</Value>", "春");
                        strPrintXML.AppendFormat("<Value>{0}</Value>", "男");
                    }
                    strPrintXML.AppendFormat("<Value>{0}</Value>", "新料");

                    strPrintXML.Append("</Record>");

                    // Third sample row, laid out the same way.
                    strPrintXML.Append("<Record>");

                    strPrintXML.AppendFormat("<Value>{0}</Value>", "1");
                    strPrintXML.AppendFormat("<Value>{0}</Value>", "456849713515");
                    if (!string.IsNullOrWhiteSpace(SysPara.posTrade) && SysPara.posTrade.ToLower() != "food")
                    {
                        BarCodeHelper.Instance.AddMockTemplateData(strPrintXML, "654321");
                    }
                    strPrintXML.AppendFormat("<Value>{0}</Value>", "卫龙辣条");
                    strPrintXML.AppendFormat("<Value>{0}</Value>", "00001");

                    strPrintXML.AppendFormat("<Value>{0}</Value>", "预置品牌");
                    BarCodeHelper.Instance.AddMockTemplateData(strPrintXML, "零食");
                    strPrintXML.AppendFormat("<Value>{0}</Value>", "包");
                    strPrintXML.AppendFormat("<Value>{0}</Value>", "200g");
                    strPrintXML.AppendFormat("<Value>{0}</Value>", 4);
                    strPrintXML.AppendFormat("<Value>{0}</Value>", 3.5);
                    strPrintXML.AppendFormat("<Value>{0}</Value>", 19);
                    BarCodeHelper.Instance.AddMockTemplateData(strPrintXML, 16.8);
                    BarCodeHelper.Instance.AddMockTemplateData(strPrintXML, 16.8);
                    strPrintXML.AppendFormat("<Value>{0}</Value>", "四川");
                    strPrintXML.AppendFormat("<Value>{0}</Value>", "2018-08-29");
                    strPrintXML.AppendFormat("<Value>{0}</Value>", "湘");
                    strPrintXML.AppendFormat("<Value>{0}</Value>", "0001");

                    if (!string.IsNullOrWhiteSpace(SysPara.posTrade) && SysPara.posTrade.ToLower() == "clothing")
                    {
                        strPrintXML.AppendFormat("<Value>{0}</Value>", "012345678");
                        strPrintXML.AppendFormat("<Value>{0}</Value>", "白色");
                        strPrintXML.AppendFormat("<Value>{0}</Value>", "M");
                        BarCodeHelper.Instance.AddMockTemplateData(strPrintXML, "95%棉");
                        BarCodeHelper.Instance.AddMockTemplateData(strPrintXML, "纯棉");
                    }
                    else
                    {
                        strPrintXML.AppendFormat("<Value>{0}</Value>", 10);
                    }

                    strPrintXML.AppendFormat("<Value>{0}</Value>", "101.0");
                    if (!string.IsNullOrWhiteSpace(SysPara.posTrade) && SysPara.posTrade.ToLower() == "food")
                    {
                        strPrintXML.AppendFormat("<Value>{0}</Value>", "红烧");
                        strPrintXML.AppendFormat("<Value>{0}</Value>", "单注1");
                    }
                    strPrintXML.AppendFormat("<Value>{0}</Value>", "备注");
                    strPrintXML.AppendFormat("<Value>{0}</Value>", "字符串备注1");
                    strPrintXML.AppendFormat("<Value>{0}</Value>", "字符串备注2");
                    strPrintXML.AppendFormat("<Value>{0}</Value>", "字符串备注3");
                    strPrintXML.AppendFormat("<Value>{0}</Value>", "数字备注1");
                    strPrintXML.AppendFormat("<Value>{0}</Value>", "数字备注2");
                    strPrintXML.AppendFormat("<Value>{0}</Value>", "数字备注3");
                    strPrintXML.AppendFormat("<Value>{0}</Value>", "00000618112800001");
                    strPrintXML.AppendFormat("<Value>{0}</Value>", "2022-04-24 00:00:00");
                    strPrintXML.AppendFormat("<Value>{0}</Value>", "2022-04-24 23:59:59");
                    strPrintXML.AppendFormat("<Value>{0}</Value>", "别名");
                    strPrintXML.AppendFormat("<Value>{0}</Value>", "8.8");

                    if (!string.IsNullOrWhiteSpace(SysPara.posTrade) && SysPara.posTrade.ToLower() != "food")
                    {
                        strPrintXML.AppendFormat("<Value>{0}</Value>", "2019");
                        strPrintXML.AppendFormat("<Value>{0}</Value>", "春");
                        strPrintXML.AppendFormat("<Value>{0}</Value>", "男");
                    }
                    strPrintXML.AppendFormat("<Value>{0}</Value>", "新料");

                    strPrintXML.Append("</Record>");
                    strPrintXML.Append("</Records>");
                    // Closes the element opened with the value variable before the Fields list.
                    strPrintXML.AppendFormat("</{0}>", value);
                }
                catch (Exception exception)
                {
                    // A failure while building fields or rows is only logged; the closing tags
                    // below are still appended and the command is still sent.
                    Log.WriteLog(GetType(), exception);
                }
                // Closing tags are appended in the reverse order of the opening ones.
                strPrintXML.Append("</Dataset>");
                strPrintXML.Append("</CmmdTxt>");
                strPrintXML.Append("</CmmdInfo>");
                strPrintXML.Append("</WebCommand>");
                strPrintXML.Append("</bwWebDriveSrv>");

                StringBuilder strBuf = new StringBuilder();
                // Literal percent signs become the full-width ％ before encoding, so one reaches
                // the service as %ef%bc%85 (its three UTF-8 bytes) rather than as a raw %.
                byte[] buf2 = Encoding.UTF8.GetBytes(strPrintXML.Replace('%', '％').ToString());
                // Every byte is escaped, ASCII included, so "<?" becomes "%3c%3f" and the encoded
                // text is three characters per UTF-8 byte.
                for (int i = 0; i < buf2.Length; i++)
                {
                    strBuf.Append("%" + buf2[i].ToString("x2"));
                }
                // The request runs on its own thread because Sender waits without a practical
                // timeout for the service to reply.
                System.Threading.Thread thrdPrint = new System.Threading.Thread(delegate ()
                {
                    // Sender returns an empty string when the request fails; the check below then
                    // treats the reply as unsuccessful.
                    string resultStr = Sender(strUrl, "WebCommand=" + strBuf.ToString() + "&respon_type=json");
                    PrintModel result = JsonHelp.ToObject<PrintModel>(resultStr);
                    // Success needs both a parsed object and a true boolReturn; otherwise the
                    // thread returns and the stored template is left as it was.
                    bool isSuccess = result != null && result.boolReturn;
                    string strXmlTemp = string.Empty;
                    if (isSuccess)
                    {
                        // The reply's message text is what gets stored as the new template.
                        strXmlTemp = result.message;
                    }
                    else
                    {
                        return;
                    }
                    if (Directory.Exists(tempPath))
                    {
                        File.Delete(tempPath);
                    }
                    // File.CreateText creates the file or overwrites an existing one, so the reply
                    // replaces the stored template; WriteLine adds a line terminator after it.
                    StreamWriter sw = File.CreateText(tempPath);
                    sw.WriteLine(strXmlTemp);
                    sw.Close();
                });
                // As a background thread it does not keep the process alive; a pending request is
                // abandoned when the application exits.
                thrdPrint.IsBackground = true;
                // The apartment state has to be set before Start; setting it afterwards throws.
                thrdPrint.SetApartmentState(System.Threading.ApartmentState.STA);
                thrdPrint.Start();
            }
            catch (Exception ex)
            {
                Log.WriteLog(GetType(), ex);
            }
            finally
            {
                // Runs straight after the thread starts, so the form reappears without waiting for
                // the service's reply; on the early returns above it runs too, while the form is
                // still visible.
                this.Show();
            }
        }

        /// <summary>
        /// 发送
        /// </summary>
        /// <param name="url">请求Url</param>
        /// <param name="param">参数</param>
        /// <returns></returns>
        public static string Sender(string url, string param)
        {
            // Stays empty when any step fails, so callers get an empty string rather than an
            // exception.
            string strReturn = string.Empty;
            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                var encoding = Encoding.UTF8;
                // ContentLength is the UTF-8 byte count; after percent-encoding the body is pure
                // ASCII, so this equals its character count.
                byte[] bs = Encoding.UTF8.GetBytes(param);
                request.Method = "POST";
                request.ContentType = "application/x-www-form-urlencoded";
                request.ContentLength = bs.Length;
                // Int32.MaxValue milliseconds is about 24.8 days, so the call in practice waits
                // until the service answers or the connection drops.
                request.Timeout = Int32.MaxValue;
                using (Stream reqStream = request.GetRequestStream())
                {
                    reqStream.Write(bs, 0, bs.Length);
                    reqStream.Close();
                }
                // The reply is decoded as UTF-8 whatever the response headers say.
                using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                {
                    using (StreamReader sr = new StreamReader(response.GetResponseStream(), encoding))
                    {
                        strReturn = sr.ReadToEnd().ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                // The method is static, so the form's type is passed to the logger explicitly.
                Log.WriteLog(typeof(FrmDesignLabCode), ex);
            }
            return strReturn;
        }

        /// <summary>
        /// 启动打印服务
        /// </summary>
        private void StartPrint()
        {
            string fileName = string.Empty;
            try
            {
                // The service is looked up in the Print folder next to the executable; when the
                // file is missing nothing is started and no message is shown.
                fileName = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "Print", "bwWebDriveSrv.exe");
                // A new process is launched on each call, with no check for an instance that is
                // already running.
                if (File.Exists(fileName))
                    Process.Start(fileName);
            }
            catch (Exception ex)
            {
                Log.WriteLog(GetType(), ex);
            }
        }

        /// <summary>
        /// 重启打印服务
        /// </summary>
        private void RestartPrint()
        {
            // Compares the port setting, as edited on this form, with the one read at load or last
            // applied. The service is restarted only when they differ.
            string srvport = setupSet.setupPrintSet.LabPrintPort;
            try
            {
                // tdPrintPort holds the port read at load and is updated here after a restart, so
                // the service is restarted only when the port changes again.
                if (tdPrintPort != srvport)
                {
                    // Every running process with this name is stopped before the INI file is
                    // changed.
                    KillPro("bwWebDriveSrv");
                    // The new port is written as SrvPort under the Option section of the service's
                    // INI file, then the service is launched again.
                    IniFile ini = new IniFile(Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "Print", "bwWebDriveSrv.INI"));
                    ini.IniWriteValue("Option", "SrvPort", srvport);
                    StartPrint();
                    // Updated only when the kill, write and start above complete without throwing,
                    // so after a failure the next design click tries the restart again.
                    tdPrintPort = srvport;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(GetType(), ex);
            }
        }

        /// <summary>
        /// 杀死打印进程
        /// </summary>
        /// <param name="proname">进程名</param>
        private void KillPro(string proname)
        {
            try
            {
                Process[] arrPro = Process.GetProcesses();
                foreach (Process p in arrPro)
                {
                    // ProcessName carries no .exe suffix, and this comparison is exact and
                    // case-sensitive.
                    if (p.ProcessName == proname)
                    {
                        p.Kill();
                        // Waiting for each process to exit means the relaunch does not start while
                        // an old instance is still shutting down.
                        p.WaitForExit();
                    }
                }
                // The one-second pause happens after the loop even when no process matched, so
                // each successful call takes at least a second.
                Thread.Sleep(1000);
            }
            catch (Exception ex)
            {
                Log.WriteLog(GetType(), ex);
            }
        }

        /// <summary>
        /// 获取标签样式
        /// </summary>
        /// <param name="modelName"></param>
        private void GetLabPrintModel(string modelName)
        {
            string curPath = MILELOR.Utility.CurProc.AppDir;
            string labPath = Path.Combine(curPath, "Print", "PrintLabModel");
            if (!Directory.Exists(labPath))
            {
                Directory.CreateDirectory(labPath);
            }
            // The pattern has no wildcard, so this looks only for a file named exactly default in
            // the template folder.
            string[] files = Directory.GetFiles(labPath, "default");
            if (files == null || files.Length == 0)
            {
                string[] files2 = Directory.GetFiles(curPath, "default");
                // The default template is copied from the application folder only when exactly one
                // match exists there, overwriting any file of that name.
                if (files2 != null && files2.Length == 1)
                {
                    string defaultFile = Path.Combine(labPath, Path.GetFileName(files2[0]));
                    File.Copy(files2[0], defaultFile, true);
                }
            }
            // Every file in the folder becomes a template entry, in the order the file system
            // returns them.
            string[] arr = Directory.GetFiles(labPath);
            string tempStr = "default";
            // Both lists are cleared before refilling, so repeated calls after saving, deleting or
            // importing do not duplicate entries.
            cmbLabPrintModel.Items.Clear();
            cmbNewLabPrintModel.Items.Clear();

            foreach (string sPath in arr)
            {
                // The shown name is the last segment after the path separator, that is, the bare
                // file name. Layouts are stored as files without extension.
                string[] arrStr = sPath.Split(Path.DirectorySeparatorChar);
                string itemName = arrStr[arrStr.Length - 1];

                // Both combos get the same names, so a new style can be based on any existing
                // template, default included.
                cmbLabPrintModel.Items.Add(itemName);
                cmbNewLabPrintModel.Items.Add(itemName);
            }
            if (cmbLabPrintModel.Items.Count > 0)
            {
                // Default is selected first in both lists whenever any template exists.
                cmbLabPrintModel.Text = tempStr;
                cmbNewLabPrintModel.Text = tempStr;
            }
            if (!string.IsNullOrWhiteSpace(modelName))
            {
                // A requested name then overrides the main list's selection only; the list used by
                // the new-style panel stays on default. For example, after saving "A" the main
                // list shows A and the other shows default.
                cmbLabPrintModel.Text = modelName;
            }
        }

        /// <summary>
        /// 获取打印机
        /// </summary>
        /// <param name="printName">打印机名称</param>
        private void GetLabPrint(string printName)
        {
            cmbLabPrint.Items.Clear();
            // Lists the printers installed on this machine, by name.
            foreach (string sPath in PrinterSettings.InstalledPrinters)
            {
                this.cmbLabPrint.Items.Add(sPath);
            }
            // No selection is attempted when no printer is installed, so the combo text stays
            // empty.
            if (cmbLabPrint.Items.Count > 0)
            {
                if (string.IsNullOrEmpty(printName))
                {
                    this.cmbLabPrint.Text = printName;
                }
                else
                {
                    cmbLabPrint.Text = printName;
                }
            }
        }

        private void btnAddLabModel_Click(object sender, EventArgs e)
        {
            // The panel starts hidden and stays visible until a save succeeds.
            pnlAddLabModel.Visible = true;
            txtLabModelName.Focus();
        }

        private void cmbLabPrint_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Writes the printer choice straight into the shared settings; it is persisted when
            // the form closes.
            setupSet.setupPrintSet.LabPrintName = cmbLabPrint.Text;
        }

        private void cmbLabPrintModel_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Keeps LabPrintModel in step with the main list, including selections made by
            // GetLabPrintModel after a save, delete or import.
            setupSet.setupPrintSet.LabPrintModel = cmbLabPrintModel.Text;
        }

        private void txtLabPrintport_TextChanged(object sender, EventArgs e)
        {
            // The trimmed port is what RestartPrint compares with tdPrintPort and writes into the
            // service's INI file.
            setupSet.setupPrintSet.LabPrintPort = txtLabPrintport.Text.Trim();
        }



        private void btnSaveLabPrint_Click(object sender, EventArgs e)
        {
            try
            {
                string curPath = MILELOR.Utility.CurProc.AppDir;
                string labPath = Path.Combine(curPath, "Print", "PrintLabModel");
                if (!Directory.Exists(labPath))
                {
                    Directory.CreateDirectory(labPath);
                }
                string newFileName = txtLabModelName.Text.Trim();
                // The new style name is used directly as the file name inside the template folder.
                string newPath = Path.Combine(labPath, newFileName);//保存的文件路径

                string labMode = cmbNewLabPrintModel.Text;
                // The template chosen in the panel's list is the file copied to create the new
                // style.
                string oldPath = Path.Combine(labPath, labMode);

                // Checks run in order: non-blank name, name not already taken, no dot, no listed
                // special character, template chosen; the first failure shows its message and
                // stops.
                if (string.IsNullOrWhiteSpace(newFileName))
                {
                    MessageBoxEx.Show("请输入样式名称！", "");
                    txtLabModelName.Focus();
                    return;
                }
                if (File.Exists(newPath))
                {
                    MessageBoxEx.Show("样式名已存在，请重新输入！", "");
                    return;
                }
                // Any dot is rejected, which keeps style files extension-less, the same rule
                // btnIn_Click applies to imported files.
                if (newFileName.Contains("."))
                {
                    MessageBoxEx.Show("样式名不能包含.请重新确认", "");
                    return;
                }
                // The set holds ASCII and full-width punctuation; for example "Label A1" passes,
                // while "A#1" is rejected here.
                Regex reg = new Regex("[`~!@#$%^&()=+,./<>！@#￥%……&*（）｛｝【】《》？，。]");
                if (reg.IsMatch(newFileName))
                {
                    MessageBoxEx.Show("特殊字符无法保存，请重新输入！", "");
                    return;
                }
                if (string.IsNullOrWhiteSpace(cmbNewLabPrintModel.Text))
                {
                    MessageBoxEx.Show("请选择模板！", "");
                    cmbNewLabPrintModel.Focus();
                    return;
                }

                // The copy does not overwrite; if the target appears after the existence check the
                // exception is logged and the panel stays open.
                File.Copy(oldPath, newPath);
                // Reloads both lists and selects the new style in the main list, which through its
                // change handler also updates LabPrintModel.
                GetLabPrintModel(txtLabModelName.Text.Trim());
                txtLabModelName.Text = "";
                pnlAddLabModel.Visible = false;
            }
            catch (Exception ex)
            {
                Log.WriteLog(GetType(), ex);
            }
        }

        /// <summary>
        /// 关闭窗口
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnClose_Click(object sender, EventArgs e)
        {
            // Subscribers receive the same setupSet instance this form edits, before the form
            // closes and saves it.
            DoSetSetupSet(setupSet);
            // Setting DialogResult tells a modal caller the form ended with OK; Close then raises
            // FormClosing, which saves the settings.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// 关闭窗口
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmDesignLabCode_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // Runs however the form is closed, so changes made through the handlers are saved
                // even without the close button.
                if (setupSet != null)
                {
                    Xml.SaveConfig<SetupSet>(setupSet, string.Empty, "Config.xml");
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(GetType(), ex);
            }
        }

        /// <summary>
        /// 回传配置
        /// </summary>
        /// <param name="set_up"></param>
        private void DoSetSetupSet(SetupSet set_up)
        {
            // The null check skips the call when nobody subscribed to GetSetupSet.
            if (GetSetupSet != null)
                GetSetupSet(set_up);
        }

        /// <summary>
        /// 删除样式
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDeleteStyle_Click(object sender, EventArgs e)
        {
            try
            {
                // Lowercasing makes the default check case-insensitive, so "Default" is refused
                // too; the lowercased name is also used for the path and the message.
                string labMode = cmbLabPrintModel.Text.ToLower();
                if (labMode == "default")
                {
                    MessageBoxEx.Show("默认模板样式(default)不能删除！", "");
                    return;
                }
                // A blank name is checked only after the default test; an empty text cannot match
                // "default".
                if (string.IsNullOrWhiteSpace(labMode))
                {
                    MessageBoxEx.Show("请选择您要删除的样式！", "");
                    return;
                }
                string curPath = MILELOR.Utility.CurProc.AppDir;
                string labPath = Path.Combine(curPath, "Print", "PrintLabModel");
                string delPath = Path.Combine(labPath, labMode);
                // The file is checked first, so a name without a file only shows a message instead
                // of attempting a delete.
                if(!File.Exists(delPath))
                {
                    MessageBoxEx.Show("您要删除的样式不存在,请确认！", "");
                    return;
                }
                File.Delete(delPath);
                // The lists are rebuilt with default selected, which also updates LabPrintModel
                // through the change handler.
                GetLabPrintModel("default");
                MessageBoxEx.Show("删除"+ labMode + "样式成功!", "");
            }
            catch (Exception ex)
            {
                Log.WriteLog(GetType(), ex);
            }
        }

        /// <summary>
        /// 导入模板
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnIn_Click(object sender, EventArgs e)
        {
            if (openFileDia.ShowDialog() == DialogResult.OK)
            {
                string curPath = MILELOR.Utility.CurProc.AppDir;
                string tempPath = Path.Combine(curPath, "Print", "PrintLabModel");
                string fileName = openFileDia.FileName;
                // The imported file keeps its own name inside the template folder.
                string impPath = Path.Combine(tempPath, Path.GetFileName(fileName));
                // Files with a dot in their name are refused, so only extension-less files like
                // those the form creates can be imported.
                if (openFileDia.SafeFileName.Contains("."))
                {
                    MessageBoxEx.Show("您选择的文件不符合要求，请选择文件类型的文件", "");
                    return;
                }
                // An existing template with the same name triggers a confirmation before anything
                // is copied.
                if (File.Exists(impPath))
                {
                    DialogResult confirm = MessageBoxEx.Show(this, "模板文件名已存在，您是否覆盖以前的模板文件？", MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                    if (confirm != DialogResult.Yes)
                    {
                        return;
                    }
                }
                string tempName = openFileDia.SafeFileName;
                // The copy overwrites, since replacing an existing template is handled by the
                // confirmation above.
                File.Copy(fileName, impPath, true);
                // The imported template becomes the selection in the main list.
                GetLabPrintModel(tempName);
                MessageBoxEx.Show("模版导入成功!", "");
            }
        }

        /// <summary>
        /// 导出模板
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnExprot_Click(object sender, EventArgs e)
        {
            try
            {
                string curPath = MILELOR.Utility.CurProc.AppDir;
                string tempPath = Path.Combine(curPath, "Print", "PrintLabModel");
                // The currently selected template is the file exported; it is copied as is,
                // overwriting the chosen target.
                string exPath = Path.Combine(tempPath, cmbLabPrintModel.Text);

                if (saveFileDia.ShowDialog() == DialogResult.OK)
                {
                    string fileName = saveFileDia.FileName;
                    File.Copy(exPath, fileName, true);
                    MessageBoxEx.Show("模版导出成功!", "");
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
        }

        private void FrmDesignLabCode_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is set on the form, so these keys reach it before the focused control;
            // the three buttons themselves are not tab stops.
            if (e.KeyCode == Keys.F1)
                btnIn_Click(sender, e);
            else if (e.KeyCode == Keys.F2)
                btnExprot_Click(sender, e);
            else if (e.KeyCode == Keys.Escape)
                btnClose_Click(sender, e);
        }
    }
}
