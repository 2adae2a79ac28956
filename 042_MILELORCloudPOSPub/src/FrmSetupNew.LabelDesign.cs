/*
 * Runs two parts of the setup form: opening the label-template designer, and editing which quick
 * functions and payment types are shown. DesignLab reads the stored label template and wraps it in
 * an XML command with a sample data table. It sends the command to a local HTTP print service on a
 * worker thread while the form is hidden, and on success writes the returned text back as the
 * template. The list handlers move ListViewItem objects between a visible list (LstView) and an
 * available list (LstAll); each item's Tag holds the FunCSet or PayTypeSetUpEx entity. btnSaveFunC
 * later reads those Tags back, in on-screen order, into the shared setupSet field. The load and
 * reset methods clear both lists before refilling them, so calling them again does not add
 * duplicate rows.
 */
namespace MILELOR.Cloud.POS.Pub
{
    using MILELOR.Cloud.POS.BLL;
    using MILELOR.Cloud.POS.ControlEx;
    using MILELOR.Cloud.POS.DAL;
    using MILELOR.Cloud.POS.Device;
    using MILELOR.Cloud.POS.Model;
    using MILELOR.Cloud.POS.ResourcesEx;
    using MILELOR.Cloud.POS.Transfer;
    using MILELOR.Utility;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using System.Text;
    using System.Threading;
    using System.Windows.Forms;

    public partial class FrmSetupNew : FrmBase
    {
        /// <summary>
        /// 条码标签模板设计
        /// </summary>
        /// <param name="modelName"></param>
        /// <param name="port"></param>
        /// <param name="printName"></param>
        private void DesignLab(string modelName, string port, string printName)
        {
            // The outer try/finally makes Show() run at the end, so the form hidden before the
            // worker thread starts comes back even if building or sending the request throws.
            // Exceptions are only logged; the caller gets no error.
            try
            {
                // The name "default" is refused before any print-service call or file access
                // happens.
                if (modelName == "default")
                {
                    MessageBoxEx.Show("默认模板样式(default)不能设计！");
                    return;
                }
                StartPrint();
                RestartPrint();
                //读取当前预览样式XML
                string filePath = System.IO.Path.GetDirectoryName(System.Diagnostics.Process.GetCurrentProcess().MainModule.FileName);
                //前台样式文件
                string xmlModelPath = System.IO.Path.Combine(filePath, "Print", "PrintBarModel");
                // Creates the template folder under the executable's folder if it is missing, so
                // the CreateText call on the success path has a directory to write into.
                if (!System.IO.Directory.Exists(xmlModelPath))
                {
                    System.IO.Directory.CreateDirectory(xmlModelPath);
                }
                string Source = string.Empty;
                string tempPath = System.IO.Path.Combine(xmlModelPath, modelName);
                // ReadLine keeps only the text up to the first line break. A missing file leaves
                // Source empty, and the designer is then sent an empty template.
                if (System.IO.File.Exists(tempPath))
                {
                    System.IO.StreamReader SourceFile = System.IO.File.OpenText(tempPath);
                    Source = SourceFile.ReadLine();
                    SourceFile.Close();
                }
                // The request goes to a local HTTP endpoint, with the port string used exactly as
                // given.
                string StrUrl = "http://127.0.0.1:" + port + "/";
                StringBuilder xml_string = new StringBuilder();
                xml_string.Append(@"<?xml version=""1.0"" encoding=""UTF-8""?>");
                xml_string.Append("<bwWebDriveSrv>");

                // The header carries the local send time in a fixed 24-hour format; Note, FromUrl
                // and Guid are sent empty.
                xml_string.AppendFormat(@"<WebCommand SendDateTime=""{0}"" Note="""" FromUrl="""" Guid="""">", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                // CmmdType 19 and PageNums 1 are sent as fixed values.
                xml_string.Append(string.Format(@"<CmmdInfo CmmdType=""{0}"" PageNums=""1"">", 19));
                xml_string.Append("<CmmdTxt>");
                // The template text read above is placed inside the CDATAText element exactly as
                // it was read.
                xml_string.Append(string.Format("<CDATAText>{0}</CDATAText>", Source));
                // SecurityElement.Escape turns XML-special characters in the printer name into
                // entities, so "A&B" is sent as "A&amp;B". PrintType is the fixed value "2".
                xml_string.Append(string.Format(@"<Dataset PrintType='{0}' Printer='{1}'>", "2", System.Security.SecurityElement.Escape(printName)));
                BizCommon bizCommon = new BizCommon();
                // The sample table is built in its own try block. If it throws, the exception is
                // logged and the closing Dataset, CmmdTxt, CmmdInfo, WebCommand and root tags
                // below are still appended.
                try
                {
                    #region 构建一个测试表
                    // The "PrintBar" element holds a Fields list describing the columns, then a
                    // Records list with one sample row. This gives the designer a column schema
                    // and example values.
                    string tableName = "PrintBar";
                    xml_string.Append(string.Format(@"<{0}>", tableName));
                    xml_string.Append("<Fields>");

                    // Every Field block has the same three children: EName (the English column
                    // name), CName (a Chinese caption) and DataType, which is either string or
                    // decimal.
                    xml_string.Append("<Field>");
                    xml_string.Append(string.Format("<EName>{0}</EName>", "order_num"));
                    xml_string.Append(string.Format("<CName>{0}</CName>", "序列号"));
                    xml_string.Append(string.Format("<DataType>{0}</DataType>", "string"));
                    xml_string.Append("</Field>");

                    xml_string.Append("<Field>");
                    xml_string.Append(string.Format("<EName>{0}</EName>", "item_barcode"));
                    xml_string.Append(string.Format("<CName>{0}</CName>", "条码数字"));
                    xml_string.Append(string.Format("<DataType>{0}</DataType>", "string"));
                    xml_string.Append("</Field>");

                    xml_string.Append("<Field>");
                    xml_string.Append(string.Format("<EName>{0}</EName>", "item_name"));
                    xml_string.Append(string.Format("<CName>{0}</CName>", "商品名字"));
                    xml_string.Append(string.Format("<DataType>{0}</DataType>", "string"));
                    xml_string.Append("</Field>");

                    xml_string.Append("<Field>");
                    xml_string.Append(string.Format("<EName>{0}</EName>", "item_subno"));
                    xml_string.Append(string.Format("<CName>{0}</CName>", "货号"));
                    xml_string.Append(string.Format("<DataType>{0}</DataType>", "string"));
                    xml_string.Append("</Field>");

                    xml_string.Append("<Field>");
                    xml_string.Append(string.Format("<EName>{0}</EName>", "brand_no"));
                    xml_string.Append(string.Format("<CName>{0}</CName>", "品牌"));
                    xml_string.Append(string.Format("<DataType>{0}</DataType>", "string"));
                    xml_string.Append("</Field>");

                    xml_string.Append("<Field>");
                    xml_string.Append(string.Format("<EName>{0}</EName>", "unit_no"));
                    xml_string.Append(string.Format("<CName>{0}</CName>", "单位"));
                    xml_string.Append(string.Format("<DataType>{0}</DataType>", "string"));
                    xml_string.Append("</Field>");

                    xml_string.Append("<Field>");
                    xml_string.Append(string.Format("<EName>{0}</EName>", "item_size"));
                    xml_string.Append(string.Format("<CName>{0}</CName>", "规格"));
                    xml_string.Append(string.Format("<DataType>{0}</DataType>", "string"));
                    xml_string.Append("</Field>");

                    xml_string.Append("<Field>");
                    xml_string.Append(string.Format("<EName>{0}</EName>", "item_size"));
                    xml_string.Append(string.Format("<CName>{0}</CName>", "数量"));
                    xml_string.Append(string.Format("<DataType>{0}</DataType>", "string"));
                    xml_string.Append("</Field>");

                    xml_string.Append("<Field>");
                    xml_string.Append(string.Format("<EName>{0}</EName>", "total_prc"));
                    xml_string.Append(string.Format("<CName>{0}</CName>", "总价"));
                    xml_string.Append(string.Format("<DataType>{0}</DataType>", "decimal"));
                    xml_string.Append("</Field>");

                    xml_string.Append("<Field>");
                    xml_string.Append(string.Format("<EName>{0}</EName>", "sale_prc"));
                    xml_string.Append(string.Format("<CName>{0}</CName>", "售价"));
                    xml_string.Append(string.Format("<DataType>{0}</DataType>", "decimal"));
                    xml_string.Append("</Field>");

                    xml_string.Append("<Field>");
                    xml_string.Append(string.Format("<EName>{0}</EName>", "org_prc"));
                    xml_string.Append(string.Format("<CName>{0}</CName>", "原价"));
                    xml_string.Append(string.Format("<DataType>{0}</DataType>", "decimal"));
                    xml_string.Append("</Field>");

                    xml_string.Append("<Field>");
                    xml_string.Append(string.Format("<EName>{0}</EName>", "vip_prc"));
                    xml_string.Append(string.Format("<CName>{0}</CName>", "会员价"));
                    xml_string.Append(string.Format("<DataType>{0}</DataType>", "decimal"));
                    xml_string.Append("</Field>");

                    xml_string.Append("<Field>");
                    xml_string.Append(string.Format("<EName>{0}</EName>", "sup_name"));
                    xml_string.Append(string.Format("<CName>{0}</CName>", "供应商"));
                    xml_string.Append(string.Format("<DataType>{0}</DataType>", "string"));
                    xml_string.Append("</Field>");

                    xml_string.Append("<Field>");
                    xml_string.Append(string.Format("<EName>{0}</EName>", "oper_date"));
                    xml_string.Append(string.Format("<CName>{0}</CName>", "时间"));
                    xml_string.Append(string.Format("<DataType>{0}</DataType>", "string"));
                    xml_string.Append("</Field>");

                    xml_string.Append("<Field>");
                    xml_string.Append(string.Format("<EName>{0}</EName>", "item_area"));
                    xml_string.Append(string.Format("<CName>{0}</CName>", "产地"));
                    xml_string.Append(string.Format("<DataType>{0}</DataType>", "string"));
                    xml_string.Append("</Field>");

                    xml_string.Append("<Field>");
                    xml_string.Append(string.Format("<EName>{0}</EName>", "sup_no"));
                    xml_string.Append(string.Format("<CName>{0}</CName>", "货商编号"));
                    xml_string.Append(string.Format("<DataType>{0}</DataType>", "string"));
                    xml_string.Append("</Field>");

                    xml_string.Append("<Field>");
                    xml_string.Append(string.Format("<EName>{0}</EName>", "taste_no"));
                    xml_string.Append(string.Format("<CName>{0}</CName>", "口味做法"));
                    xml_string.Append(string.Format("<DataType>{0}</DataType>", "string"));
                    xml_string.Append("</Field>");

                    xml_string.Append("<Field>");
                    xml_string.Append(string.Format("<EName>{0}</EName>", "sale_memo"));
                    xml_string.Append(string.Format("<CName>{0}</CName>", "单注"));
                    xml_string.Append(string.Format("<DataType>{0}</DataType>", "string"));
                    xml_string.Append("</Field>");

                    xml_string.Append("<Field>");
                    xml_string.Append(string.Format("<EName>{0}</EName>", "item_memo"));
                    xml_string.Append(string.Format("<CName>{0}</CName>", "备注"));
                    xml_string.Append(string.Format("<DataType>{0}</DataType>", "string"));
                    xml_string.Append("</Field>");

                    xml_string.Append("<Field>");
                    xml_string.Append(string.Format("<EName>{0}</EName>", "str_memo1"));
                    xml_string.Append(string.Format("<CName>{0}</CName>", "备注1"));
                    xml_string.Append(string.Format("<DataType>{0}</DataType>", "string"));
                    xml_string.Append("</Field>");

                    xml_string.Append("<Field>");
                    xml_string.Append(string.Format("<EName>{0}</EName>", "str_memo2"));
                    xml_string.Append(string.Format("<CName>{0}</CName>", "备注2"));
                    xml_string.Append(string.Format("<DataType>{0}</DataType>", "string"));
                    xml_string.Append("</Field>");

                    xml_string.Append("<Field>");
                    xml_string.Append(string.Format("<EName>{0}</EName>", "str_memo3"));
                    xml_string.Append(string.Format("<CName>{0}</CName>", "备注3"));
                    xml_string.Append(string.Format("<DataType>{0}</DataType>", "string"));
                    xml_string.Append("</Field>");

                    xml_string.Append("<Field>");
                    xml_string.Append(string.Format("<EName>{0}</EName>", "num_memo1"));
                    xml_string.Append(string.Format("<CName>{0}</CName>", "数字备注1"));
                    xml_string.Append(string.Format("<DataType>{0}</DataType>", "decimal"));
                    xml_string.Append("</Field>");

                    xml_string.Append("<Field>");
                    xml_string.Append(string.Format("<EName>{0}</EName>", "num_memo2"));
                    xml_string.Append(string.Format("<CName>{0}</CName>", "数字备注2"));
                    xml_string.Append(string.Format("<DataType>{0}</DataType>", "decimal"));
                    xml_string.Append("</Field>");

                    xml_string.Append("<Field>");
                    xml_string.Append(string.Format("<EName>{0}</EName>", "num_memo3"));
                    xml_string.Append(string.Format("<CName>{0}</CName>", "数字备注3"));
                    xml_string.Append(string.Format("<DataType>{0}</DataType>", "decimal"));
                    xml_string.Append("</Field>");

                    xml_string.Append("<Field>");
                    xml_string.Append(string.Format("<EName>{0}</EName>", "sheet_no"));
                    xml_string.Append(string.Format("<CName>{0}</CName>", "单号"));
                    xml_string.Append(string.Format("<DataType>{0}</DataType>", "decimal"));
                    xml_string.Append("</Field>");


                    xml_string.Append("<Field>");
                    xml_string.Append(string.Format("<EName>{0}</EName>", "desk_no"));
                    xml_string.Append(string.Format("<CName>{0}</CName>", "餐牌号"));
                    xml_string.Append(string.Format("<DataType>{0}</DataType>", "decimal"));
                    xml_string.Append("</Field>");

                    xml_string.Append("</Fields>");
                    xml_string.Append("<Records>");

                    // The Value elements carry no field names. There are 27 of them, the same as
                    // the Field blocks above, so each value pairs with a field by position. Adding
                    // or removing a field needs a matching value added or removed at the same
                    // position.
                    xml_string.Append("<Record>");
                    xml_string.Append(string.Format("<Value>{0}</Value>", "1/1"));
                    xml_string.Append(string.Format("<Value>{0}</Value>", "123456"));
                    xml_string.Append(string.Format("<Value>{0}</Value>", "小鱼仔"));
                    xml_string.Append(string.Format("<Value>{0}</Value>", "00001"));
                    xml_string.Append(string.Format("<Value>{0}</Value>", "天下湘军"));
                    xml_string.Append(string.Format("<Value>{0}</Value>", "包"));
                    xml_string.Append(string.Format("<Value>{0}</Value>", "500g"));
                    xml_string.Append(string.Format("<Value>{0}</Value>", "1"));
                    xml_string.Append(string.Format("<Value>{0}</Value>", "1"));
                    // Numbers go through string.Format with the current culture, so 18.5 is
                    // written as "18,5" under a culture that uses a comma as the decimal
                    // separator.
                    xml_string.Append(string.Format("<Value>{0}</Value>", 20));
                    xml_string.Append(string.Format("<Value>{0}</Value>", 18.5));
                    xml_string.Append(string.Format("<Value>{0}</Value>", 19));
                    xml_string.Append(string.Format("<Value>{0}</Value>", "湖南益阳"));
                    xml_string.Append(string.Format("<Value>{0}</Value>", "2018-08-29"));
                    xml_string.Append(string.Format("<Value>{0}</Value>", "湘"));
                    xml_string.Append(string.Format("<Value>{0}</Value>", "00001"));
                    xml_string.Append(string.Format("<Value>{0}</Value>", "红烧"));
                    xml_string.Append(string.Format("<Value>{0}</Value>", "单注1"));
                    xml_string.Append(string.Format("<Value>{0}</Value>", "备注"));
                    xml_string.Append(string.Format("<Value>{0}</Value>", "字符串备注1"));
                    xml_string.Append(string.Format("<Value>{0}</Value>", "字符串备注2"));
                    xml_string.Append(string.Format("<Value>{0}</Value>", "字符串备注3"));
                    xml_string.Append(string.Format("<Value>{0}</Value>", "数字备注1"));
                    xml_string.Append(string.Format("<Value>{0}</Value>", "数字备注2"));
                    xml_string.Append(string.Format("<Value>{0}</Value>", "数字备注3"));
                    xml_string.Append(string.Format("<Value>{0}</Value>", "00000618112800001"));
                    xml_string.Append(string.Format("<Value>{0}</Value>", "01"));
                    xml_string.Append("</Record>");
                    xml_string.Append("</Records>");
                    xml_string.Append(string.Format("</{0}>", tableName));

                    #endregion
                }
                catch (Exception ex)
                {
                    Log.WriteLog(typeof(FrmSetupNew), ex);
                }

                // Closes the elements in reverse order of opening, so the command stays
                // well-formed whether or not the sample table finished building.
                xml_string.Append("</Dataset>");
                xml_string.Append("</CmmdTxt>");
                xml_string.Append("</CmmdInfo>");
                xml_string.Append("</WebCommand>");
                xml_string.Append("</bwWebDriveSrv>");
                StringBuilder sb = new StringBuilder();

                // Each UTF-8 byte, ASCII included, becomes "%" plus two lowercase hex digits. For
                // example, "A" becomes "%41", "<" becomes "%3c", and a Chinese character (three
                // UTF-8 bytes) becomes three such triplets.
                byte[] sendData = Encoding.UTF8.GetBytes(xml_string.ToString());

                for (int i = 0; i < sendData.Length; i++)
                {
                    sb.Append("%" + sendData[i].ToString("x2"));
                }
                // The network round trip runs on a separate thread, which the UI thread waits for
                // with Join below.
                Thread threadSend = new Thread(new ThreadStart(delegate
                {
                    try
                    {
                    // Sender receives the URL and a form-style body whose param field holds the
                    // encoded XML, with respon_type asking for JSON. The reply is then parsed into
                    // PrintModel.
                    string response = Sender(StrUrl, "param=" + sb.ToString() + "&respon_type=json");
                    PrintModel obj = JsonHelp.ToObject<PrintModel>(response);
                    bool success = false;
                    // A blank response, or a reply with boolReturn false, ends the thread before
                    // the file write, so the existing template file is left as it was.
                    if (!string.IsNullOrWhiteSpace(response))
                    {
                        success = obj.boolReturn;
                    }
                    string message = string.Empty;
                    if (success)
                    {
                        message = obj.message;
                    }
                    else
                    {
                        return;
                    }
                    if (System.IO.Directory.Exists(tempPath))
                    { System.IO.File.Delete(tempPath); }
                    // CreateText creates the file, or truncates an existing one, and the service's
                    // message becomes the new template. The next DesignLab call reads this text
                    // back.
                    System.IO.StreamWriter SourceFile = System.IO.File.CreateText(tempPath);
                    SourceFile.WriteLine(message);
                    SourceFile.Close();
                    }
                    catch (Exception threadException)
                    {
                        // Exceptions on the worker thread are logged here. They never reach the
                        // outer catch, because Join does not rethrow them.
                        Log.WriteLog(typeof(FrmSetupNew), threadException);
                    }
                }));
                // Making it a background thread stops it from keeping the process alive. The STA
                // apartment has to be set before Start, because SetApartmentState throws once the
                // thread is running.
                threadSend.IsBackground = true;
                threadSend.SetApartmentState(ApartmentState.STA);
                // The form is hidden, then Join blocks this UI thread until the worker returns.
                // The form therefore stays hidden for the whole request and is shown again in
                // finally.
                Hide();
                threadSend.Start();
                threadSend.Join();
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmSetupNew), ex);
            }
            finally
            {
                Show();
            }
        }

        /// <summary>
        /// Downloads a grant file named "&lt;softid&gt;_grant.xml" from a fixed remote folder. The
        /// destination is just that file name, with no folder. The bool from DownFile decides which
        /// of the two messages is shown.
        /// </summary>
        private void btnDownValidate_Click(object sender, EventArgs e)
        {
            BizDownData bizData = new BizDownData();
            string strXmlPath = string.Format("{0}{1}_grant.xml", "http://license.example/file/ValidateXML/", SysPara.softid);
            string strDesPath = string.Format("{0}_grant.xml", SysPara.softid);
            bool result = bizData.DownFile(strXmlPath, strDesPath);
            if (result)
            {
                MessageBoxEx.Show(this, "特殊授权文件下载成功!");
            }
            else
            {
                MessageBoxEx.Show(this, "没有特殊授权文件可以下载!");
            }
        }

        /// <summary>
        /// Replaces the form's setupSet with the one supplied. The list loading and saving methods
        /// below all read and write through this field.
        /// </summary>
        private void frm_GetSetupSet(SetupSet setup_Set)
        {
            this.setupSet = setup_Set;
        }

        /// <summary>
        /// Fills the visible and available function lists. The saved MyFunCSet list comes first,
        /// then any default functions it lacks are appended. For example, defaults A, B, C with
        /// saved B, A give the order B, A, C, and C's isShow comes from its default entry.
        /// </summary>
        private void GetFunCGridStyle()
        {
            this.pnlNewMainSet.LstView.Items.Clear();
            this.pnlNewMainSet.LstAll.Items.Clear();
            List<FunCSet> lstFunCSet = new List<FunCSet>();
            lstFunCSet = MILELOR.Cloud.POS.BLL.BizFunC.GetFunCSet() as List<FunCSet>;
            if (lstFunCSet != null && lstFunCSet.Count > 0)
            {
                // When nothing is saved, the default list from GetFunCSet is used unchanged, in
                // its own order.
                if (setupSet.setupNewMainSet.MyFunCSet != null && setupSet.setupNewMainSet.MyFunCSet.Count > 0)
                {
                    //需要添加的列表
                    List<FunCSet> lstAddFunCSet = lstFunCSet.FindAll(t => setupSet.setupNewMainSet.MyFunCSet.Find(j => j.funCName == t.funCName) == null) as List<FunCSet>;
                    lstFunCSet = setupSet.setupNewMainSet.MyFunCSet as List<FunCSet>;
                    if (lstAddFunCSet != null && lstAddFunCSet.Count > 0)
                    {
                        lstFunCSet.AddRange(lstAddFunCSet);
                    }
                }
                // isShow alone decides which list an entry goes to; entries keep the merged order
                // within each list.
                foreach (FunCSet item in lstFunCSet)
                {
                    if (item.isShow)
                        pnlNewMainSet.LstView.Items.Add(new ListViewItem() { Text = item.funCName, Tag = item });
                    else
                        pnlNewMainSet.LstAll.Items.Add(new ListViewItem() { Text = item.funCName, Tag = item });
                }
            }
        }

        /// <summary>
        /// Resets to the default function list and writes it straight into
        /// setupSet.setupNewMainSet.MyFunCSet, unlike the add/remove buttons, which change only the
        /// list views. If GetFunCSet yields nothing, both lists stay empty, but the success message
        /// still appears.
        /// </summary>
        private void btnFunCChangeOld_Click(object sender, EventArgs e)
        {
            this.pnlNewMainSet.LstView.Items.Clear();
            this.pnlNewMainSet.LstAll.Items.Clear();
            List<FunCSet> lstFunCSet = new List<FunCSet>();
            lstFunCSet = MILELOR.Cloud.POS.BLL.BizFunC.GetFunCSet() as List<FunCSet>;
            if (lstFunCSet != null && lstFunCSet.Count > 0)
            {
                setupSet.setupNewMainSet.MyFunCSet = lstFunCSet;
                foreach (FunCSet item in lstFunCSet)
                {
                    if (item.isShow)
                        pnlNewMainSet.LstView.Items.Add(new ListViewItem() { Text = item.funCName, Tag = item });
                    else
                        pnlNewMainSet.LstAll.Items.Add(new ListViewItem() { Text = item.funCName, Tag = item });
                }
            }
            MessageBoxEx.Show("还原默认设置成功！");
        }

        private void btnAddFunCLstView_Click(object sender, EventArgs e)
        {
            if (this.pnlNewMainSet.LstAll.SelectedItems.Count > 0)
            {
                // At most 5 functions can be visible. With 3 visible and 3 selected, 3 + 3 = 6 >
                // 5, so the message is shown and nothing moves.
                if (this.pnlNewMainSet.LstAll.SelectedItems.Count + this.pnlNewMainSet.LstView.Items.Count > 5)
                {
                    MessageBoxEx.Show("只能设置5个功能");//规定只能有五个功能可见
                }
                else
                {
                    // Each moved row is a new ListViewItem that carries the same Tag, so the
                    // entity object itself changes lists and the original row is removed.
                    foreach (ListViewItem item in this.pnlNewMainSet.LstAll.SelectedItems)
                    {
                        FunCSet fun = (FunCSet)item.Tag;
                        pnlNewMainSet.LstView.Items.Add(new ListViewItem() { Tag = item.Tag, Text = item.Text });
                        pnlNewMainSet.LstAll.Items.Remove(item);
                    }
                }
            }
        }

        private void btnDelFunCLstView_Click(object sender, EventArgs e)
        {
            // Moves the selected visible functions back to the available list. This direction has
            // no count limit.
            if (this.pnlNewMainSet.LstView.SelectedItems.Count > 0)
            {
                foreach (ListViewItem item in this.pnlNewMainSet.LstView.SelectedItems)
                {
                    pnlNewMainSet.LstAll.Items.Add(new ListViewItem() { Tag = item.Tag, Text = item.Text });
                    pnlNewMainSet.LstView.Items.Remove(item);
                }
            }
        }

        private void btnDelAllFunCLstView_Click(object sender, EventArgs e)
        {
            // Moves every visible function to the available list. With none visible, btnSaveFunC
            // later falls back to the default function list, as the message says.
            if (this.pnlNewMainSet.LstView.Items.Count > 0)
            {
                string autoChangeID = string.Empty;
                foreach (ListViewItem item in this.pnlNewMainSet.LstView.Items)
                {
                    pnlNewMainSet.LstAll.Items.Add(new ListViewItem() { Tag = item.Tag, Text = item.Text });
                    pnlNewMainSet.LstView.Items.Remove(item);
                }
                MessageBoxEx.Show("移除全部功能则还原成默认！");
            }
        }

        private void btnFunCUp_Click(object sender, EventArgs e)
        {
            int index = 0;
            // Moves each selected row up one slot by removing it and reinserting it one index
            // higher. A row already at index 0 stays put. BeginUpdate/EndUpdate hold back
            // redrawing until all moves are done.
            if (pnlNewMainSet.LstView.SelectedItems.Count > 0)
            {
                pnlNewMainSet.LstView.BeginUpdate();
                foreach (ListViewItem item in pnlNewMainSet.LstView.SelectedItems)
                {
                    index = item.Index;
                    if (item.Index > 0)
                    {
                        index--;
                        ListViewItem movedItem = item;
                        pnlNewMainSet.LstView.Items.Remove(item);
                        pnlNewMainSet.LstView.Items.Insert(index, movedItem);

                    }
                }
                pnlNewMainSet.LstView.EndUpdate();
            }
        }

        private void btnFunCDown_Click(object sender, EventArgs e)
        {
            int index = 0;
            if (pnlNewMainSet.LstView.SelectedItems.Count > 0)
            {
                // Iterates over a reversed copy of the selection, so the lowest row moves first.
                // With rows 1 and 2 of 4 selected, row 2 moves to 3 and then row 1 moves to 2,
                // keeping their relative order. The ToList copy also keeps the sequence fixed
                // while rows are removed and reinserted.
                foreach (ListViewItem item in pnlNewMainSet.LstView.SelectedItems.Cast<ListViewItem>().Reverse().ToList())
                {
                    index = item.Index;
                    // The last row, at index Count - 1, cannot move further down and is skipped.
                    if (index < (pnlNewMainSet.LstView.Items.Count - 1))
                    {
                        index++;
                        ListViewItem movedItem = item;
                        pnlNewMainSet.LstView.Items.Remove(item);
                        pnlNewMainSet.LstView.Items.Insert(index, movedItem);
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds MyFunCSet from the two list views: visible rows first in their on-screen order,
        /// then available rows. The on-screen order becomes sortId. Exceptions are only logged,
        /// leaving whatever part of the list was already built.
        /// </summary>
        private void btnSaveFunC()
        {
            // A single counter runs through both loops. With 2 visible and 3 available rows, the
            // visible ones get sortId 1 and 2 and the available ones get 3, 4 and 5.
            int i = 1;
            try
            {
                if (setupSet.setupNewMainSet == null)
                    setupSet.setupNewMainSet = new SetupNewMainSet();
                setupSet.setupNewMainSet.MyFunCSet = new List<FunCSet>();
                #region "快捷功能"
                foreach (ListViewItem item in pnlNewMainSet.LstView.Items)
                {
                    FunCSet entity = (FunCSet)item.Tag;
                    // Only funCName and funCHotKey are taken from the Tag entity. sortId and
                    // isShow come from the row's list and position.
                    setupSet.setupNewMainSet.MyFunCSet.Add(new FunCSet()
                    {
                        funCName = entity.funCName,
                        funCHotKey = entity.funCHotKey,
                        sortId = i++,
                        isShow = true
                    });
                }
                foreach (ListViewItem item in pnlNewMainSet.LstAll.Items)
                {
                    FunCSet entity = (FunCSet)item.Tag;
                    setupSet.setupNewMainSet.MyFunCSet.Add(new FunCSet()
                    {
                        funCName = entity.funCName,
                        funCHotKey = entity.funCHotKey,
                        sortId = i++,
                        isShow = false
                    });
                }
                //如果没有任何可显示的则默认
                if (setupSet.setupNewMainSet.MyFunCSet.FindAll(t => t.isShow) == null || setupSet.setupNewMainSet.MyFunCSet.FindAll(t => t.isShow).Count == 0)
                {
                    List<FunCSet> lstFunCSet = MILELOR.Cloud.POS.BLL.BizFunC.GetFunCSet() as List<FunCSet>;
                    if (lstFunCSet != null && lstFunCSet.Count > 0)
                    {
                        setupSet.setupNewMainSet.MyFunCSet = lstFunCSet;
                    }
                }
                #endregion
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmSetupNew), ex);
            }
        }

        #region 支付方式
        /// <summary>
        /// Loads payment types into the two lists, ordered by their Sort value and split by their
        /// Show flag. Any exception is logged and the lists may be left partly filled.
        /// </summary>
        private void GetGridStyle()
        {
            try
            {
                this.pnlPayTypeSet.LstView.Items.Clear();
                this.pnlPayTypeSet.LstAll.Items.Clear();
                // Creates PayTypeSetUp when it is missing, so the assignment below has a target.
                if (setupSet.PayTypeSetUp == null)
                    setupSet.PayTypeSetUp = new PayTypeSetUp();
                // PayTypeSetUpEx is replaced on every load with a fresh list from GetPayTypeList,
                // leaving out the entry whose CardNo is "202".
                setupSet.PayTypeSetUp.PayTypeSetUpEx = GetPayTypeList().Where(t => t.CardNo != "202").ToList();
                if (setupSet.PayTypeSetUp.PayTypeSetUpEx != null && setupSet.PayTypeSetUp.PayTypeSetUpEx.Count > 0)
                {
                    // OrderBy is a stable sort, so entries with equal Sort values keep the order
                    // GetPayTypeList returned them in.
                    var sortpay = setupSet.PayTypeSetUp.PayTypeSetUpEx.OrderBy(k => k.Sort);
                    foreach (var item in sortpay)
                    {
                        if (item.Show)
                            pnlPayTypeSet.LstView.Items.Add(new ListViewItem() { Text = item.CardName, Tag = item });
                        else
                            pnlPayTypeSet.LstAll.Items.Add(new ListViewItem() { Text = item.CardName, Tag = item });
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmSetupNew), ex);
            }
        }

        /// <summary>
        /// Rebuilds the payment lists in their reset layout: card numbers listed in DefaultShowPay
        /// go to the visible list, and all others go to the available list.
        /// </summary>
        private void btnChangeOld_Click(object sender, EventArgs e)
        {
            this.pnlPayTypeSet.LstView.Items.Clear();
            this.pnlPayTypeSet.LstAll.Items.Clear();
            setupSet.PayTypeSetUp.PayTypeSetUpEx = GetPayTypeList().Where(t => t.CardNo != "202").ToList();
            if (setupSet.PayTypeSetUp.PayTypeSetUpEx != null && setupSet.PayTypeSetUp.PayTypeSetUpEx.Count > 0)
            {
                // CardNo is ordered as a string, not a number, so "100" comes before "20".
                var sortpay = setupSet.PayTypeSetUp.PayTypeSetUpEx.OrderBy(k => k.CardNo);//默认按照卡号
                foreach (var item in sortpay)
                {
                    if (DefaultShowPay.Contains(item.CardNo))
                        pnlPayTypeSet.LstView.Items.Add(new ListViewItem() { Text = item.CardName, Tag = item });
                    else
                    {
                        ListViewItem itmes = new ListViewItem();
                        // For hidden entries not in DefaultHotPay, the name is cut at the first
                        // "(" and written back into the entity, so "Card(A)" becomes "Card" in
                        // both the row text and item.CardName.
                        itmes.Text = item.CardName = item.CardName.Contains("(") && !DefaultHotPay.Contains(item.CardNo) ? item.CardName.Split('(')[0] : item.CardName;
                        // HotKey is cleared on the entity unless its CardNo is in DefaultHotPay.
                        item.HotKey = DefaultHotPay.Contains(item.CardNo) ? item.HotKey : "";
                        itmes.Tag = item;
                        pnlPayTypeSet.LstAll.Items.Add(itmes);
                    }
                }
            }
            MessageBoxEx.Show("还原默认设置成功！");
        }

        //移除全部可见支付方式
        private void btnDelAllLstView_Click(object sender, EventArgs e)
        {
            // Moves every visible payment type to the available list, then shows a notice about
            // what an empty visible list means.
            if (this.pnlPayTypeSet.LstView.Items.Count > 0)
            {
                string autoChangeID = string.Empty;
                foreach (ListViewItem item in this.pnlPayTypeSet.LstView.Items)
                {
                    pnlPayTypeSet.LstAll.Items.Add(new ListViewItem() { Tag = item.Tag, Text = item.Text });
                    pnlPayTypeSet.LstView.Items.Remove(item);

                }
                MessageBoxEx.Show("移除全部可见支付方式则默认为全部支付方式可见");
            }
        }

        //移除可见支付方式
        private void btnDelLstView_Click(object sender, EventArgs e)
        {
            // When exactly one payment type is visible, nothing is removed, whatever is selected.
            if (this.pnlPayTypeSet.LstView.Items.Count == 1)
            {
                MessageBoxEx.Show("必须保留至少一个可见支付方式");
            }
            else if (this.pnlPayTypeSet.LstView.SelectedItems.Count > 0)
            {
                foreach (ListViewItem item in this.pnlPayTypeSet.LstView.SelectedItems)
                {
                    pnlPayTypeSet.LstAll.Items.Add(new ListViewItem() { Tag = item.Tag, Text = item.Text });
                    pnlPayTypeSet.LstView.Items.Remove(item);
                }
            }
        }

        //添加一个可见支付方式
        private void btnAddLstView_Click(object sender, EventArgs e)
        {
            if (this.pnlPayTypeSet.LstAll.SelectedItems.Count > 0)
            {
                // At most 7 payment types can be visible. With 5 visible and 3 selected, 5 + 3 = 8
                // > 7, so nothing moves.
                if (this.pnlPayTypeSet.LstAll.SelectedItems.Count + this.pnlPayTypeSet.LstView.Items.Count > 7)
                {
                    MessageBoxEx.Show("只能选择七种付款方式为可见");//规定只能有七个支付方式可见
                }
                else
                {
                    foreach (ListViewItem item in this.pnlPayTypeSet.LstAll.SelectedItems)
                    {
                        PayTypeSetUpEx payType = (PayTypeSetUpEx)item.Tag;
                        #region 判断是否有快捷键
                        // An entry whose CardNo converts to 800 or more and whose HotKey is empty
                        // stops the loop. Rows moved before it stay moved. With selections A (has
                        // a hotkey), B (CardNo 801, no hotkey) and C, A moves, the message names
                        // B, and B and C stay in the available list.
                        if (string.IsNullOrEmpty(payType.HotKey) && Utils.ToIntEx(payType.CardNo) >= 800)
                        {
                            MessageBoxEx.Show("请先设置支付方式" + payType.CardName + "的快捷键");
                            break;
                        }
                        #endregion
                        pnlPayTypeSet.LstView.Items.Add(new ListViewItem() { Tag = item.Tag, Text = item.Text });
                        pnlPayTypeSet.LstAll.Items.Remove(item);
                    }
                }
            }
        }

        //添加所有可见支付方式
        private void btnAddAllLstView_Click(object sender, EventArgs e)
        {
            if (this.pnlPayTypeSet.LstAll.Items.Count > 0)
            {
                // Applies the same limit of 7 to the whole available list. With 4 available and 4
                // visible, 8 > 7, so none are added.
                if (this.pnlPayTypeSet.LstAll.Items.Count + this.pnlPayTypeSet.LstView.Items.Count > 7)
                {
                    MessageBoxEx.Show("只能选择七种付款方式为可见");//规定只能有七个支付方式可见
                }
                else
                {
                    foreach (ListViewItem item in this.pnlPayTypeSet.LstAll.Items)
                    {
                        PayTypeSetUpEx payType = (PayTypeSetUpEx)item.Tag;
                        #region 判断是否有快捷键

                        // Same hotkey rule as the single-add handler. The first entry that fails
                        // stops the loop, and entries before it have already moved.
                        if (string.IsNullOrEmpty(payType.HotKey) && Utils.ToIntEx(payType.CardNo) >= 800)
                        {
                            MessageBoxEx.Show("请先设置支付方式" + payType.CardName + "的快捷键");
                            break;
                        }
                        #endregion
                        pnlPayTypeSet.LstView.Items.Add(new ListViewItem() { Tag = item.Tag, Text = item.Text });
                        pnlPayTypeSet.LstAll.Items.Remove(item);
                    }
                }
            }
        }
        #endregion
    }
}
