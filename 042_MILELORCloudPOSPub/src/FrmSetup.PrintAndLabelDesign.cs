/*
 * Handles the parts of the setup form that edit print, label and payment-type options, and keeps
 * every choice in the shared setupSet object that all the handlers here read and write. Checkbox
 * and number handlers copy control values into setupSet as they change. btnDownload_Click replaces
 * Config.xml with downloaded settings and then reloads setupSet and the screen from that file.
 * DesignLab builds an XML label-design command with sample data, posts it to a local HTTP endpoint
 * on a worker thread and saves the returned template text. Payment types move between two list
 * views whose items carry their PayTypeSetUpEx in Tag, and btnSavePayType turns the lists back
 * into an ordered collection.
 */
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Device;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Pay;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Cloud.POS.Transfer;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using System.Xml;

namespace MILELOR.Cloud.POS.Pub
{
    public partial class FrmSetup : FrmBase
    {
        /// <summary>
        /// Settings object shared by the handlers in this file. They write straight into it, and
        /// btnDownload_Click and frm_GetSetupSet replace it. It must be assigned before any handler
        /// runs, or member access on it throws.
        /// </summary>
        private SetupSet setupSet;
        /// <summary>
        /// Holds the option lists offered in selection dialogs. pnlIDCardReader_Click passes its
        /// IDCradReader list to FrmSelOption.
        /// </summary>
        private SelOption seloption;
        /// <summary>
        /// 保存前台参数设置
        /// </summary> 
        private void btnDownload_Click(object sender, EventArgs e)
        {
            try
            {
                // Stays empty unless the dialog closes with OK. An empty value after OK takes the
                // failure branch below.
                string setuptxt = "";
                FrmSelParamJH frmDate = new FrmSelParamJH();
                // The dialog is modal, so the code waits here until it closes and then reads its
                // result.
                frmDate.ShowDialog();
                if (frmDate.DialogResult == System.Windows.Forms.DialogResult.OK)
                {
                    setuptxt = frmDate.setuptxt;
                    XmlDocument doc = new XmlDocument();
                    // The config path is the running executable's directory plus Config.xml, found
                    // by cutting the module path at its last backslash. For example,
                    // D:\App\app.exe gives D:\App\Config.xml.
                    string appPath = Process.GetCurrentProcess().MainModule.FileName;
                    string path = appPath.Substring(0, appPath.LastIndexOf("\\"));
                    string xmlPath = Path.Combine(path, "Config.xml");
                    if (!string.IsNullOrEmpty(setuptxt))
                    {
                        // The downloaded text goes through IOEDString.DeCompressString to produce
                        // XML text. If that text is not well-formed, LoadXml throws and the catch
                        // logs it. The existing Config.xml is deleted only after parsing succeeds,
                        // so a download that fails to parse leaves the existing file in place.
                        string xmlstr = IOEDString.DeCompressString(setuptxt);

                        doc.LoadXml(xmlstr);
                        if (File.Exists(xmlPath))
                        {
                            File.Delete(xmlPath);
                        }
                        doc.Save(xmlPath);
                        MessageBoxEx.Show(this, "前台参数设置下载成功!", "", false);

                        //文件数据与界面值对应
                        setupSet = Xml.LoadCoinfig<SetupSet>("Config.xml");
                        // setupSet has just been reloaded from the file saved above, so the
                        // print-post selection and lock time now show the downloaded values rather
                        // than the previous in-memory ones.
                        SelPrintPost(setupSet.setupPrintSet.PrintType, setupSet.setupPrintSet.SelIndex);
                        pnlSetupOP.txtLockTime.Text = setupSet.setupOpSet.LockTime.ToStringEx(false);

                        // Unchecks every BtnState in panel5, so that only the default button
                        // checked next remains selected before the options page is shown again.
                        foreach (Control control in panel5.Controls)
                        {
                            if (control is BtnState && ((BtnState)control).Checked)
                            {
                                ((BtnState)control).Checked = false;
                            }
                        }
                        btnExcomm.Checked = true;  //缺省选中第一项



                        ShowSetOpPage();

                        // Rebuilds both payment-type lists from GetPayTypeList, which discards any
                        // moves made in the lists that were not saved.
                        GetGridStyle();



                        // AddButtonEvent runs on a thread-pool task that nothing waits for. This
                        // handler returns before that task finishes, and exceptions inside it are
                        // not caught by the surrounding try.
                        Task addButtonEvent = new Task(() => { AddButtonEvent(); });
                        addButtonEvent.Start();
                    }
                    else
                    {
                        // Reached when the dialog returned OK but supplied no settings text.
                        MessageBoxEx.Show(this, "前台参数设置下载失败!", "", false);
                    }
                }

            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmSetup), ex);
            }
            finally
            {
                // This runs in finally, so a download-config log entry is added on every click,
                // including a cancelled dialog or a parse failure.
                BizLog.AddLog(new pos_log() { oper_type = Utils.ToStringEx((int)CofigReference.CLog.下载配置) });
            }
        }

        private void pnlIDCardReader_Click(object sender, EventArgs e)
        {
            // The dialog reports the chosen reader through its BackSelValue event, which
            // SelIDCardReader handles. The handler is subscribed before the modal dialog opens, so
            // the choice reaches it.
            FrmSelOption frmselMode = new FrmSelOption(seloption.IDCradReader);
            frmselMode.BackSelValue += SelIDCardReader;
            frmselMode.ShowDialog();
        }

        private void SelIDCardReader(string value)
        {
            // Keeps the label and setupSet in step. Only the in-memory setting changes here; no
            // file is written.
            pnlSetupOP.lblSelIDCardReader.Text = value;
            setupSet.setupOpSet.IDCardReader = value;
        }

        #region----FrmSetup_PageSet页面设置显示----
        /// <summary>
        /// 印证折扣
        /// </summary> 
        public void cbxIsPrintOrgAmount_Click(object sender, EventArgs e)
        {
            // Each checkbox handler in this region copies its box's Checked state into the
            // matching setupSet flag. None of these handlers writes anything to disk.
            setupSet.setupPrintPageSet.IsPrintOrgAmount = pnlPageSet.cbIsPrintOrgAmount.Checked;
        }
        /// <summary>
        /// 最后一次消费
        /// </summary> 
        public void cbIsPrinWPrice_Click(object sender, EventArgs e)
        {
            setupSet.setupPrintPageSet.IsPrintWPrice = pnlPageSet.cbIsPrinWPrice.Checked;
        }
        /// <summary>
        /// 欠款
        /// </summary> 
        public void cbIsPrinWAmount_Click(object sender, EventArgs e)
        {
            setupSet.setupPrintPageSet.IsPrintWAmount = pnlPageSet.cbIsPrinWAmount.Checked;
        }


        /// <summary>
        /// 印服务员
        /// </summary> 
        public void cbxIsPrintSaleman_Click(object sender, EventArgs e)
        {
            setupSet.setupPrintPageSet.IsPrintSaleman = pnlPageSet.cbxIsPrintSaleman.Checked;
        }

        /// <summary>
        /// 印最抵价
        /// </summary> 
        public void chbIsPrintZRPrice_Click(object sender, EventArgs e)
        {
            setupSet.setupPrintPageSet.IsPrintZRPrice = pnlPageSet.chbIsPrintZRPrice.Checked;
        }
        /// <summary>
        /// 商品分类显示方式
        /// </summary> 
        private void chkgoodgroupprint_Click(object sender, EventArgs e)
        {
            setupSet.setupPrintPageSet.IsPrintGoodGroup = pnlPageSet.chkgoodgroupprint.Checked;
        }
        /// <summary>
        /// 印制加加
        /// </summary> 
        public void chkprintjiajia_Click(object sender, EventArgs e)
        {
            // Unlike its neighbours, this handler reads from pnlFoodSetup and writes to
            // setupFoodSet, not to the page-set section.
            setupSet.setupFoodSet.IsPrintJaiJia = pnlFoodSetup.chkprintjiajia.Checked;
        }

        /// <summary>
        /// 印制聚合支付
        /// </summary> 
        public void chkIsPrintBWPay_Click(object sender, EventArgs e)
        {
            setupSet.setupPrintPageSet.IsPrintBWPay = pnlPageSet.chkIsPrintBWPay.Checked;
        }

        /// <summary>
        /// 产品折扣打印
        /// </summary> 
        public void chkSpecresultDiscountRate_Click(object sender, EventArgs e)
        {
            setupSet.setupPrintPageSet.SpecresultDiscountRate = pnlPageSet.chkSpecresultDiscountRate.Checked;
        }

        private void ndExPageSet_colorWd_NumerClick()
        {
            // Clicking the number control stores its value the same way as leaving it, so both
            // paths update ColorWidth.
            ndExPageSet_colorWd_NumerLeave();
        }

        private void ndExPageSet_colorWd_NumerLeave()
        {
            try
            {
                // If reading the control throws, the exception is logged and ColorWidth keeps its
                // previous value.
                setupSet.setupPrintPageSet.ColorWidth = pnlPageSet.ndExPageSet_ColorWidth.Value;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmSetup), ex);
            }
        }

        private void ndExPageSet_cmWd_NumerClick()
        {
            // Mirrors the colour-width pair: clicking and leaving both store CMWidth.
            ndExPageSet_cmWd_NumerLeave();
        }

        private void ndExPageSet_cmWd_NumerLeave()
        {
            try
            {
                // On an exception the error is logged and CMWidth stays unchanged.
                setupSet.setupPrintPageSet.CMWidth = pnlPageSet.ndExPageSet_CMWidth.Value;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmSetup), ex);
            }
        }
        /// <summary>
        /// 删除正单模板(按钮事件)
        /// </summary> 
        private void btnDeleteTDModel_Click(object sender, EventArgs e)
        {
            try
            {
                string tdModelName = PnlPrintSet.cmbTDPrintModel.Text;
                // The template named default can never be deleted. A blank selection is refused
                // next, and a missing file after that, so only a named, existing file reaches
                // File.Delete.
                if (tdModelName == "default")
                {
                    MessageBoxEx.Show("默认模板样式(default)不能删除！", "", false);
                    return;
                }

                if (string.IsNullOrWhiteSpace(tdModelName))
                {
                    MessageBoxEx.Show("请选择您要删除的样式！", "", false);
                    return;
                }

                string appPath = Path.GetDirectoryName(Process.GetCurrentProcess().MainModule.FileName);
                // Receipt templates are stored one file per name in Print\PrintTDModel beside the
                // executable. The combo text is used directly as the file name.
                string tempPath = Path.Combine(appPath, "Print", "PrintTDModel");
                string tempPath1 = Path.Combine(tempPath, tdModelName);
                if (!File.Exists(tempPath1))
                {
                    MessageBoxEx.Show("您要删除的样式不存在,请确认！", "", false);
                    return;
                }
                File.Delete(tempPath1);
                // Refreshes the template choices after the deletion. This call receives the
                // trimmed combo text, while the path above was built from the untrimmed text.
                GetTDPrintModel(PnlPrintSet.cmbTDPrintModel.Text.Trim());
                MessageBoxEx.Show("删除" + tdModelName + "样式成功!", "", false);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmSetup), ex);
            }
        }

        /// <summary>
        /// 启用新版本条码打印
        /// </summary> 
        private void cbxIsNewPrintLabel_Click(object sender, EventArgs e)
        {
            setupSet.setupFoodSet.IsLabelNewPrint = pnlFoodSetup.cbxIsNewPrintLabel.Checked;
            // The port box and its label are visible only while new-style label printing is on.
            // LabelPrintPort keeps its stored value while they are hidden.
            if (pnlFoodSetup.cbxIsNewPrintLabel.Checked)
            {
                pnlFoodSetup.label33.Visible = pnlFoodSetup.txtBarPrintport.Visible = true;
            }
            else
            {
                pnlFoodSetup.label33.Visible = pnlFoodSetup.txtBarPrintport.Visible = false;
            }

            // Reloads the label template choices using the model name stored in setupSet.
            GetLabelPrintModel(setupSet.setupFoodSet.LabelPrintModelName);//加载配置文件标签打印模板
        }

        private void txtBarPrintport_TextChanged(object sender, EventArgs e)
        {
            // Stores the port text as typed, on every change, without any validation.
            setupSet.setupFoodSet.LabelPrintPort = pnlFoodSetup.txtBarPrintport.Text;
        }

        /// <summary>
        /// 设计新版本标签
        /// </summary>
        /// <param name="modelName"></param>
        /// <param name="port"></param>
        /// <param name="printName"></param>
        private void DesignLab(string modelName, string port, string printName)
        {
            try
            {
                // As with deletion, the default template is refused before any service call or
                // file access.
                if (modelName == "default")
                {
                    MessageBoxEx.Show("默认模板样式(default)不能设计！", "", false);
                    return;
                }
                StartPrint();   //启动webserver
                RestartPrint(); //浏览器启动

                string appPath = Path.GetDirectoryName(Process.GetCurrentProcess().MainModule.FileName);
                string printBarModelPath = Path.Combine(appPath, "Print", "PrintBarModel");
                // Creates the template folder on first use, so the reply can be written back into
                // it later.
                if (!Directory.Exists(printBarModelPath))
                {
                    Directory.CreateDirectory(printBarModelPath);
                }
                string modelContent = string.Empty;

                string tempPath = Path.Combine(printBarModelPath, modelName);
                if (File.Exists(tempPath))
                {
                    // Only the first line of the file is read. The reply is written back with
                    // WriteLine, so a template is kept as a single line. If the file is missing,
                    // modelContent stays empty and an empty template is sent.
                    StreamReader streamReader = File.OpenText(tempPath);
                    modelContent = streamReader.ReadLine();
                    streamReader.Close();
                }
                // The local service is addressed on the loopback interface at the given port, used
                // as text. For example, port "8080" gives the loopback root address on port 8080.
                string strUrl = "http://127.0.0.1:" + port + "/";

                StringBuilder printCmd = new StringBuilder();
                printCmd.Append("<?xml version=\"1.0\" encoding=\"UTF-8\"?>");
                printCmd.Append("<bwWebDriveSrv>");
                // SendDateTime is the local time in yyyy-MM-dd HH:mm:ss form. Note, FromUrl and
                // Guid are sent empty.
                printCmd.AppendFormat("<WebCommand SendDateTime=\"{0}\" Note=\"\" FromUrl=\"\" Guid=\"\">", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                //CmmdType=“21”时表示打印输出,PageNums=“1”表示打印的份数
                printCmd.Append("<CmmdInfo CmmdType=\"19\" PageNums=\"1\">");
                //解释打印命令:19--标签设计; 20--标签打印; 21--打印输出; 101--打印硬件指令      
                printCmd.Append("<CmmdTxt>");
                // The saved template text, or an empty string for a new name, is placed inside
                // CDATAText.
                printCmd.AppendFormat("<CDATAText>{0}</CDATAText>", modelContent);
                // The Printer attribute passes the selected printer name XML-escaped, and
                // PrintType is fixed at "2" for this design request.
                printCmd.AppendFormat("<Dataset PrintType='{0}' Printer='{1}'>", "2", System.Security.SecurityElement.Escape(printName));
                //构造参数
                BizCommon bizCommon = new BizCommon();
                // If building the field list throws, the error is logged and execution continues.
                // The closing Dataset and command tags below are still appended, and the request
                // is still sent.
                try
                {
                    #region 构造参数
                    // The PrintBar element wraps a Fields section, giving each column's English
                    // name, caption and data type, and a Records section holding one sample
                    // record.
                    string str_tableName = "PrintBar";//传递表名
                    printCmd.AppendFormat("<{0}>", str_tableName);
                    printCmd.Append("<Fields>");
                    //序列号
                    printCmd.Append("<Field>");
                    printCmd.AppendFormat("<EName>{0}</EName>", "order_num");
                    printCmd.AppendFormat("<CName>{0}</CName>", "序列号");
                    printCmd.AppendFormat("<DataType>{0}</DataType>", "string");
                    printCmd.Append("</Field>");
                    //条码数字
                    printCmd.Append("<Field>");
                    printCmd.AppendFormat("<EName>{0}</EName>", "item_barcode");
                    printCmd.AppendFormat("<CName>{0}</CName>", "条码数字");
                    printCmd.AppendFormat("<DataType>{0}</DataType>", "string");
                    printCmd.Append("</Field>");
                    //商品名字
                    printCmd.Append("<Field>");
                    printCmd.AppendFormat("<EName>{0}</EName>", "item_name");
                    printCmd.AppendFormat("<CName>{0}</CName>", "商品名字");
                    printCmd.AppendFormat("<DataType>{0}</DataType>", "string");
                    printCmd.Append("</Field>");
                    //货号
                    printCmd.Append("<Field>");
                    printCmd.AppendFormat("<EName>{0}</EName>", "item_subno");
                    printCmd.AppendFormat("<CName>{0}</CName>", "货号");
                    printCmd.AppendFormat("<DataType>{0}</DataType>", "string");
                    printCmd.Append("</Field>");
                    //品牌
                    printCmd.Append("<Field>");
                    printCmd.AppendFormat("<EName>{0}</EName>", "brand_no");
                    printCmd.AppendFormat("<CName>{0}</CName>", "品牌");
                    printCmd.AppendFormat("<DataType>{0}</DataType>", "string");
                    printCmd.Append("</Field>");
                    //单位
                    printCmd.Append("<Field>");
                    printCmd.AppendFormat("<EName>{0}</EName>", "unit_no");
                    printCmd.AppendFormat("<CName>{0}</CName>", "单位");
                    printCmd.AppendFormat("<DataType>{0}</DataType>", "string");
                    printCmd.Append("</Field>");
                    //规格
                    printCmd.Append("<Field>");
                    printCmd.AppendFormat("<EName>{0}</EName>", "item_size");
                    printCmd.AppendFormat("<CName>{0}</CName>", "规格");
                    printCmd.AppendFormat("<DataType>{0}</DataType>", "string");
                    printCmd.Append("</Field>");
                    //数量
                    printCmd.Append("<Field>");
                    printCmd.AppendFormat("<EName>{0}</EName>", "item_size");
                    printCmd.AppendFormat("<CName>{0}</CName>", "数量");
                    printCmd.AppendFormat("<DataType>{0}</DataType>", "string");
                    printCmd.Append("</Field>");

                    //总价
                    printCmd.Append("<Field>");
                    // Prices, the numeric memo fields, sheet_no and desk_no are declared decimal;
                    // every other field is declared string.
                    printCmd.AppendFormat("<EName>{0}</EName>", "total_prc");
                    printCmd.AppendFormat("<CName>{0}</CName>", "总价");
                    printCmd.AppendFormat("<DataType>{0}</DataType>", "decimal");
                    printCmd.Append("</Field>");

                    //售价
                    printCmd.Append("<Field>");
                    printCmd.AppendFormat("<EName>{0}</EName>", "sale_prc");
                    printCmd.AppendFormat("<CName>{0}</CName>", "售价");
                    printCmd.AppendFormat("<DataType>{0}</DataType>", "decimal");
                    printCmd.Append("</Field>");
                    //原价
                    printCmd.Append("<Field>");
                    printCmd.AppendFormat("<EName>{0}</EName>", "org_prc");
                    printCmd.AppendFormat("<CName>{0}</CName>", "原价");
                    printCmd.AppendFormat("<DataType>{0}</DataType>", "decimal");
                    printCmd.Append("</Field>");
                    //会员价
                    printCmd.Append("<Field>");
                    printCmd.AppendFormat("<EName>{0}</EName>", "vip_prc");
                    printCmd.AppendFormat("<CName>{0}</CName>", "会员价");
                    printCmd.AppendFormat("<DataType>{0}</DataType>", "decimal");
                    printCmd.Append("</Field>");

                    //供应商
                    printCmd.Append("<Field>");
                    printCmd.AppendFormat("<EName>{0}</EName>", "sup_name");
                    printCmd.AppendFormat("<CName>{0}</CName>", "供应商");
                    printCmd.AppendFormat("<DataType>{0}</DataType>", "string");
                    printCmd.Append("</Field>");
                    //时间
                    printCmd.Append("<Field>");
                    printCmd.AppendFormat("<EName>{0}</EName>", "oper_date");
                    printCmd.AppendFormat("<CName>{0}</CName>", "时间");
                    printCmd.AppendFormat("<DataType>{0}</DataType>", "string");
                    printCmd.Append("</Field>");
                    //产地
                    printCmd.Append("<Field>");
                    printCmd.AppendFormat("<EName>{0}</EName>", "item_area");
                    printCmd.AppendFormat("<CName>{0}</CName>", "产地");
                    printCmd.AppendFormat("<DataType>{0}</DataType>", "string");
                    printCmd.Append("</Field>");
                    //货商编号
                    printCmd.Append("<Field>");
                    printCmd.AppendFormat("<EName>{0}</EName>", "sup_no");
                    printCmd.AppendFormat("<CName>{0}</CName>", "货商编号");
                    printCmd.AppendFormat("<DataType>{0}</DataType>", "string");
                    printCmd.Append("</Field>");
                    //口味
                    printCmd.Append("<Field>");
                    printCmd.AppendFormat("<EName>{0}</EName>", "taste_no");
                    printCmd.AppendFormat("<CName>{0}</CName>", "口味做法");
                    printCmd.AppendFormat("<DataType>{0}</DataType>", "string");
                    printCmd.Append("</Field>");
                    //备注
                    printCmd.Append("<Field>");
                    printCmd.AppendFormat("<EName>{0}</EName>", "item_memo");
                    printCmd.AppendFormat("<CName>{0}</CName>", "备注");
                    printCmd.AppendFormat("<DataType>{0}</DataType>", "string");
                    printCmd.Append("</Field>");
                    //备注1
                    printCmd.Append("<Field>");
                    printCmd.AppendFormat("<EName>{0}</EName>", "str_memo1");
                    printCmd.AppendFormat("<CName>{0}</CName>", "备注1");
                    printCmd.AppendFormat("<DataType>{0}</DataType>", "string");
                    printCmd.Append("</Field>");
                    //备注2
                    printCmd.Append("<Field>");
                    printCmd.AppendFormat("<EName>{0}</EName>", "str_memo2");
                    printCmd.AppendFormat("<CName>{0}</CName>", "备注2");
                    printCmd.AppendFormat("<DataType>{0}</DataType>", "string");
                    printCmd.Append("</Field>");
                    //备注3
                    printCmd.Append("<Field>");
                    printCmd.AppendFormat("<EName>{0}</EName>", "str_memo3");
                    printCmd.AppendFormat("<CName>{0}</CName>", "备注3");
                    printCmd.AppendFormat("<DataType>{0}</DataType>", "string");
                    printCmd.Append("</Field>");

                    //数字备注1
                    printCmd.Append("<Field>");
                    printCmd.AppendFormat("<EName>{0}</EName>", "num_memo1");
                    printCmd.AppendFormat("<CName>{0}</CName>", "数字备注1");
                    printCmd.AppendFormat("<DataType>{0}</DataType>", "decimal");
                    printCmd.Append("</Field>");
                    //数字备注2
                    printCmd.Append("<Field>");
                    printCmd.AppendFormat("<EName>{0}</EName>", "num_memo2");
                    printCmd.AppendFormat("<CName>{0}</CName>", "数字备注2");
                    printCmd.AppendFormat("<DataType>{0}</DataType>", "decimal");
                    printCmd.Append("</Field>");
                    //数字备注3
                    printCmd.Append("<Field>");
                    printCmd.AppendFormat("<EName>{0}</EName>", "num_memo3");
                    printCmd.AppendFormat("<CName>{0}</CName>", "数字备注3");
                    printCmd.AppendFormat("<DataType>{0}</DataType>", "decimal");
                    printCmd.Append("</Field>");
                    //单号
                    printCmd.Append("<Field>");
                    printCmd.AppendFormat("<EName>{0}</EName>", "sheet_no");
                    printCmd.AppendFormat("<CName>{0}</CName>", "单号");
                    printCmd.AppendFormat("<DataType>{0}</DataType>", "decimal");
                    printCmd.Append("</Field>");
                    //餐牌号
                    printCmd.Append("<Field>");
                    printCmd.AppendFormat("<EName>{0}</EName>", "desk_no");
                    printCmd.AppendFormat("<CName>{0}</CName>", "餐牌号");
                    printCmd.AppendFormat("<DataType>{0}</DataType>", "decimal");
                    printCmd.Append("</Field>");

                    printCmd.Append("</Fields>");
                    // A single record of fixed placeholder values gives the designer data to show
                    // while fields are laid out. No value here comes from an actual sale.
                    printCmd.Append("<Records>");
                    printCmd.Append("<Record>");
                    printCmd.AppendFormat("<Value>{0}</Value>", "1/1");
                    printCmd.AppendFormat("<Value>{0}</Value>", "123456");
                    printCmd.AppendFormat("<Value>{0}</Value>", "小鱼仔");
                    printCmd.AppendFormat("<Value>{0}</Value>", "00001");
                    printCmd.AppendFormat("<Value>{0}</Value>", "天下湘军");
                    printCmd.AppendFormat("<Value>{0}</Value>", "包");
                    printCmd.AppendFormat("<Value>{0}</Value>", "500g");
                    printCmd.AppendFormat("<Value>{0}</Value>", "1");
                    printCmd.AppendFormat("<Value>{0}</Value>", 20);
                    // Numbers are formatted by AppendFormat with the current culture, so 18.5
                    // becomes "18.5" or "18,5" depending on the decimal separator.
                    printCmd.AppendFormat("<Value>{0}</Value>", 18.5);
                    printCmd.AppendFormat("<Value>{0}</Value>", 19);
                    printCmd.AppendFormat("<Value>{0}</Value>", "湖南益阳");
                    printCmd.AppendFormat("<Value>{0}</Value>", "2018-08-29");
                    printCmd.AppendFormat("<Value>{0}</Value>", "湘");
                    printCmd.AppendFormat("<Value>{0}</Value>", "00001");
                    printCmd.AppendFormat("<Value>{0}</Value>", "红烧");
                    printCmd.AppendFormat("<Value>{0}</Value>", "备注");

                    printCmd.AppendFormat("<Value>{0}</Value>", "字符串备注1");
                    printCmd.AppendFormat("<Value>{0}</Value>", "字符串备注2");
                    printCmd.AppendFormat("<Value>{0}</Value>", "字符串备注3");
                    printCmd.AppendFormat("<Value>{0}</Value>", "数字备注1");
                    printCmd.AppendFormat("<Value>{0}</Value>", "数字备注2");
                    printCmd.AppendFormat("<Value>{0}</Value>", "数字备注3");
                    printCmd.AppendFormat("<Value>{0}</Value>", "00000618112800001");
                    printCmd.AppendFormat("<Value>{0}</Value>", "01");
                    printCmd.Append("</Record>");
                    printCmd.Append("</Records>");
                    printCmd.AppendFormat("</{0}>", str_tableName);
                    #endregion
                }
                catch (Exception ex)
                {
                    Log.WriteLog(typeof(FrmSetup), ex);
                }

                printCmd.Append("</Dataset>");

                printCmd.Append("</CmmdTxt>");
                printCmd.Append("</CmmdInfo>");
                printCmd.Append("</WebCommand>");
                printCmd.Append("</bwWebDriveSrv>");

                StringBuilder sb = new StringBuilder();
                // Every UTF-8 byte of the command is percent-encoded as two lowercase hex digits,
                // ASCII included. For example, "<" becomes %3c and each Chinese character becomes
                // three escapes. The whole command then travels as the single value of param.
                byte[] Bytes = Encoding.UTF8.GetBytes(printCmd.ToString());
                for (int i = 0; i < Bytes.Length; i++)
                {
                    sb.Append("%" + Bytes[i].ToString("x2"));
                }

                // The request runs on its own thread, and the calling thread waits in Join until
                // the reply arrives or the request fails.
                Thread thrd = new Thread(() =>
                {
                    try
                    {
                    //执行--发起打印命令,发送打印命令到webserver节点,接收打印节点返回信息
                    string responJson = Sender(strUrl, "param=" + sb.ToString() + "&respon_type=json");
                    // When there is no reply or boolReturn is false, the template file is left
                    // as it is.
                    PrintModel printModel = JsonHelp.ToObject<PrintModel>(responJson);
                    bool bReturn = printModel != null && printModel.boolReturn;
                    string tempValue = string.Empty;
                    if (bReturn)
                    {
                        // On success the service's message text is taken as the new template
                        // content.
                        tempValue = printModel.message;
                    }
                    else
                    {
                        return;
                    }
                    if (Directory.Exists(tempPath))
                    {
                        File.Delete(tempPath);
                    }
                    // File.CreateText overwrites an existing file, so the returned template
                    // replaces the previous one with the same name.
                    StreamWriter streamWriter = File.CreateText(tempPath);
                    streamWriter.WriteLine(tempValue);
                    streamWriter.Close();
                    }
                    catch (Exception threadException)
                    {
                        Log.WriteLog(typeof(FrmSetup), threadException);
                    }
                });
                // The thread is marked as background so it does not keep the process alive at
                // exit. The STA apartment is set before Start, as SetApartmentState requires.
                thrd.IsBackground = true;
                thrd.SetApartmentState(ApartmentState.STA);
                // The form stays hidden while the designer request is pending. The finally block
                // calls Show on every exit path, including the early return for the default
                // template and any exception.
                this.Hide();
                thrd.Start();
                thrd.Join();
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmSetup), ex);
            }
            finally
            {
                this.Show();
            }
        }

        /// <summary>
        /// 下载数据(按钮事件)
        /// </summary>
        private void btnDownValidate_Click(object sender, EventArgs e)
        {


            // The remote and local file names are both built from SysPara.softid. The local name
            // has no directory, so it resolves against the process's current directory. DownFile's
            // result alone picks the message, so any false result is reported as nothing to
            // download.
            BizDownData bizDownData = new BizDownData();
            string remoteFile = string.Format("{0}{1}_grant.xml", "http://files.example/file/ValidateXML/", SysPara.softid);
            string localFile = (string.Format("{0}_grant.xml", SysPara.softid));
            bool success = bizDownData.DownFile(remoteFile, localFile);
            if (success)
            {
                MessageBoxEx.Show(this, "特殊授权文件下载成功!", "", false);
            }
            else
            {
                MessageBoxEx.Show(this, "没有特殊授权文件可以下载!", "", false);
            }
        }

        /// <summary>
        /// 接收参数设置
        /// </summary>
        /// <param name="setupSet"></param>
        private void frm_GetSetupSet(SetupSet setupSet)
        {
            // Replaces the form's setupSet reference with the object passed in. Later handlers
            // then write into that object.
            this.setupSet = setupSet;
        }

        #region 支付方式
        private void GetGridStyle()
        {
            // Both lists are cleared first, so repeated calls do not duplicate entries.
            pnlPayTypeSet.LstView.Items.Clear();
            pnlPayTypeSet.LstAll.Items.Clear();

            // Overwrites setupSet's payment-type list with GetPayTypeList's result before display.
            setupSet.PayTypeSetUp.PayTypeSetUpEx = GetPayTypeList();

            #region 加载支付方式
            if (setupSet.PayTypeSetUp.PayTypeSetUpEx != null && setupSet.PayTypeSetUp.PayTypeSetUpEx.Count > 0)
            {
                // OrderBy is stable, so entries with equal Sort values, such as several at 99,
                // keep their list order. Show decides which list receives each entry, and Tag
                // keeps the PayTypeSetUpEx for later moves and for saving.
                IOrderedEnumerable<PayTypeSetUpEx> orderTemp = setupSet.PayTypeSetUp.PayTypeSetUpEx.OrderBy(k => k.Sort);
                foreach (var item in orderTemp)
                {
                    if (item.Show)
                        pnlPayTypeSet.LstView.Items.Add(new ListViewItem() { Text = item.CardName, Tag = item });
                    else
                        pnlPayTypeSet.LstAll.Items.Add(new ListViewItem() { Text = item.CardName, Tag = item });
                }
            }

            #endregion
        }

        private void btnChangeOld_Click(object sender, EventArgs e)
        {
            pnlPayTypeSet.LstView.Items.Clear();
            pnlPayTypeSet.LstAll.Items.Clear();

            setupSet.PayTypeSetUp.PayTypeSetUpEx = GetPayTypeList();

            #region 加载支付方式
            if (setupSet.PayTypeSetUp.PayTypeSetUpEx != null && setupSet.PayTypeSetUp.PayTypeSetUpEx.Count > 0)
            {
                IOrderedEnumerable<PayTypeSetUpEx> orderTemp = setupSet.PayTypeSetUp.PayTypeSetUpEx.OrderBy(k => k.Sort);
                foreach (var item in orderTemp)
                {
                    // Restoring defaults ignores each entry's Show flag: only card numbers in
                    // DefaultShowPay become visible, in the same sort order as GetGridStyle. The
                    // change is on screen only until btnSavePayType writes the lists.
                    if (DefaultShowPay.Contains(item.CardNo))
                        pnlPayTypeSet.LstView.Items.Add(new ListViewItem() { Text = item.CardName, Tag = item });
                    else
                        pnlPayTypeSet.LstAll.Items.Add(new ListViewItem() { Text = item.CardName, Tag = item });
                }
            }
            // The success message is shown even when there were no payment types to load.
            MessageBoxEx.Show("还原默认设置成功！", "", false);

            #endregion
        }

        private void btnDelLstView_Click(object sender, EventArgs e)
        {
            if (pnlPayTypeSet.LstView.SelectedItems.Count > 0)
            {
                foreach (ListViewItem item in pnlPayTypeSet.LstView.SelectedItems)
                {
                    // A new ListViewItem is created because an item belongs to only one ListView
                    // at a time. Tag and Text carry over, but the checkbox state does not, and
                    // btnSavePayType reads that state as IsPay.
                    pnlPayTypeSet.LstAll.Items.Add(new ListViewItem() { Tag = item.Tag, Text = item.Text });
                    pnlPayTypeSet.LstView.Items.Remove(item);
                }
            }
        }

        private void btnDelAllLstView_Click(object sender, EventArgs e)
        {
            // Moves every visible entry back to the hidden list, carrying Tag and Text over the
            // same way as a single move.
            if (pnlPayTypeSet.LstView.Items.Count > 0)
            {
                string strIndex = string.Empty;
                foreach (ListViewItem item in pnlPayTypeSet.LstView.Items)
                {
                    pnlPayTypeSet.LstAll.Items.Add(new ListViewItem() { Tag = item.Tag, Text = item.Text });
                    pnlPayTypeSet.LstView.Items.Remove(item);
                }
            }
        }

        private void btnAddLstView_Click(object sender, EventArgs e)
        {
            if (pnlPayTypeSet.LstAll.SelectedItems.Count > 0)
            {
                // The visible list is capped at seven entries. For example, 5 visible plus 3
                // selected gives 8, so the warning shows and nothing moves; 5 plus 2 is allowed.
                if (pnlPayTypeSet.LstAll.SelectedItems.Count + pnlPayTypeSet.LstView.Items.Count > 7)
                {
                    MessageBoxEx.Show("只能选择七种付款方式为可见", "", false);
                }
                else
                {
                    foreach (ListViewItem item in pnlPayTypeSet.LstAll.SelectedItems)
                    {
                        PayTypeSetUpEx sel = (PayTypeSetUpEx)(item.Tag);
                        // Card numbers of 800 and above need a hot key before they can become
                        // visible. The first such entry without one stops the loop with a message,
                        // while entries before it in the selection have already moved.
                        if (string.IsNullOrEmpty(sel.HotKey) && Utils.ToIntEx(sel.CardNo) >= 800)
                        {
                            MessageBoxEx.Show("请先设置支付方式" + sel.CardName + "的快捷键", "", false);
                            break;
                        }
                        else
                        {
                            pnlPayTypeSet.LstView.Items.Add(new ListViewItem() { Tag = item.Tag, Text = item.Text });
                            pnlPayTypeSet.LstAll.Items.Remove(item);
                        }
                    }
                }

            }
        }

        private void btnAddAllLstView_Click(object sender, EventArgs e)
        {
            if (pnlPayTypeSet.LstAll.Items.Count > 0)
            {
                // Same seven-entry cap, but counted over every hidden entry rather than only the
                // selected ones.
                if (pnlPayTypeSet.LstAll.Items.Count + pnlPayTypeSet.LstView.Items.Count > 7)
                {
                    MessageBoxEx.Show("只能选择七种付款方式为可见", "", false);
                }
                else
                {
                    foreach (ListViewItem item in pnlPayTypeSet.LstAll.Items)
                    {
                        PayTypeSetUpEx sel = (PayTypeSetUpEx)(item.Tag);
                        // The same hot-key rule applies here: the loop stops at the first card
                        // number of 800 or above without one, after moving the entries before it.
                        if (string.IsNullOrEmpty(sel.HotKey) && Utils.ToIntEx(sel.CardNo) >= 800)
                        {
                            MessageBoxEx.Show("请先设置支付方式" + sel.CardName + "的快捷键", "", false);
                            break;
                        }
                        else
                        {
                            pnlPayTypeSet.LstView.Items.Add(new ListViewItem() { Tag = item.Tag, Text = item.Text });
                            pnlPayTypeSet.LstAll.Items.Remove(item);
                        }
                    }
                }

            }
        }

        private void btnSavePayType()
        {
            // Visible entries get Sort 1, 2, 3 and so on in their on-screen order, with IsPay
            // taken from each item's checkbox. Hidden entries all get Sort 99 and Show false.
            int iSort = 1;
            try
            {
                // The previous list is replaced, not merged, so the result holds exactly the
                // entries currently in the two list views.
                setupSet.PayTypeSetUp.PayTypeSetUpEx = new List<PayTypeSetUpEx>();
                foreach (ListViewItem item in pnlPayTypeSet.LstView.Items)
                {
                    PayTypeSetUpEx sel = (PayTypeSetUpEx)(item.Tag);
                    setupSet.PayTypeSetUp.PayTypeSetUpEx.Add(new PayTypeSetUpEx()
                    {
                        CardName = sel.CardName,
                        CardNo = sel.CardNo,
                        IsPay = item.Checked ? "1" : "0",
                        Show = true,
                        Sort = iSort,
                        Weight = sel.Weight,
                        HotKey = sel.HotKey,
                        IsSystem = sel.IsSystem
                    });
                    iSort++;
                }
                foreach (ListViewItem item in pnlPayTypeSet.LstAll.Items)
                {
                    PayTypeSetUpEx sel = (PayTypeSetUpEx)(item.Tag);
                    string cardName = sel.CardName;
                    // For hidden entries with card numbers of 800 and above, the name is cut at
                    // the first "(" when it appears after the first character, and the hot key is
                    // cleared. For example, "Gift(F8)" becomes "Gift", while a name starting with
                    // "(" is kept whole.
                    int leftIndex = cardName.IndexOf("(");
                    if (Utils.ToIntEx(sel.CardNo) >= 800 && leftIndex > 0)
                        cardName = sel.CardName.Substring(0, leftIndex);
                    string cardNo = sel.CardNo;

                    setupSet.PayTypeSetUp.PayTypeSetUpEx.Add(new PayTypeSetUpEx()
                    {
                        CardName = cardName,
                        CardNo = cardNo,
                        Show = false,
                        Sort = 99,
                        Weight = sel.Weight,
                        HotKey = Utils.ToIntEx(sel.CardNo) >= 800 ? string.Empty : sel.HotKey,
                        IsSystem = sel.IsSystem
                    });
                }
                // The rebuilt list, visible entries first, is passed to BizPay.UpdatePayType. Any
                // exception, including one from a Tag that is not a PayTypeSetUpEx, is only
                // logged.
                BizPay.UpdatePayType(setupSet.PayTypeSetUp.PayTypeSetUpEx);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmSetup), ex);
            }
        }
        private void btnPayTypeSet_Click(object sender, EventArgs e)
        {
            // HidePnlMain runs before the payment panel is docked to fill the form and made
            // visible.
            HidePnlMain();
            pnlPayTypeSet.Dock = DockStyle.Fill;
            pnlPayTypeSet.Visible = true;
        }
        #endregion
        #endregion
    }
}
