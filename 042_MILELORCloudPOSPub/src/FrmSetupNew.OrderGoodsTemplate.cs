using System;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using MILELOR.Cloud.POS.Pub;
using System.IO;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Utility;
using System.Diagnostics;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.Model;
using System.Security.Cryptography;

namespace MILELOR.Cloud.POS.Pub
{
    public partial class FrmSetupNew : FrmBase
    {
        #region 标牌模板

        /// <summary>
        /// 标牌模板
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDesignOrderDHTDModel_Click(object sender, EventArgs e)
        {
            // Any exception in the setup is logged rather than shown. The finally block shows the
            // form again whether the handler returns early, fails or starts the request.
            try
            {
                // The combo text is used both as the style name and as the file name inside the
                // template folder. The checks below reject it before anything is hidden, created
                // or sent.
                string printFormatName = PnlPrintSet.cmbOrderDHTDPrintModel.Text;//款式代码
                // The comparison is exact and case-sensitive, so a style typed as "Default" passes
                // this check and is sent like any other.
                if (printFormatName == "default")
                {
                    MessageBoxEx.Show("默认模板样式(default)不能设计！", "", false);
                    // Returning here still runs the finally block, which calls Show on a form that
                    // was never hidden, so nothing visible changes.
                    return;
                }
                if (string.IsNullOrWhiteSpace(printFormatName))
                {
                    MessageBoxEx.Show("请选择样式！", "", false);
                    return;
                }
                // TopMost is cleared and is not set back anywhere in this method. StartPrint and
                // then RestartPrint run before the form hides.
                this.TopMost = false;
                this.StartPrint();
                this.RestartPrint();
                this.Hide();
                // The folder comes from the running executable's path, not the working directory,
                // so the template location does not depend on how the program was started.
                string BaseDictoryPath = System.IO.Path.GetDirectoryName(Process.GetCurrentProcess().MainModule.FileName);
                string printTDGoodsDotNetPath = Path.Combine(BaseDictoryPath, "Print", "TDOrderGoods");
                // Creating the folder now lets the background thread's CreateText succeed the
                // first time a style is saved.
                if (!Directory.Exists(printTDGoodsDotNetPath))
                {
                    Directory.CreateDirectory(printTDGoodsDotNetPath);
                }
                // When no file exists yet for this style, the value stays empty and the command
                // carries an empty CDATAText element.
                string mytemplate = string.Empty;
                string tempPath = Path.Combine(printTDGoodsDotNetPath, printFormatName);
                if (File.Exists(tempPath))
                {
                    // Only the text before the first line break is read. A layout saved by the
                    // thread is written as one line followed by a line break, so it is read back
                    // whole unless the returned message itself contains line breaks.
                    StreamReader sr1 = File.OpenText(tempPath);
                    mytemplate = sr1.ReadLine();
                    sr1.Close();
                }

                string port2 = PnlPrintSet.txtTDPrintport.Text.Trim();
                string strUrl = "http://127.0.0.1:" + port2 + "/";
                string LabelPrinter = PnlPrintSet.cmbTDPrint.Text;
                // The builder collects the whole command in document order. Every element opened
                // here is closed after the inner try block, in reverse order.
                StringBuilder aa = new StringBuilder();
                aa.Append("<?xml version=\"1.0\" encoding=\"UTF-8\"?>");
                aa.Append("<bwWebDriveSrv>");
                // The send time uses the local clock in yyyy-MM-dd HH:mm:ss form. Note, FromUrl
                // and Guid are sent empty.
                aa.AppendFormat("<WebCommand SendDateTime=\"{0}\" Note=\"\" FromUrl=\"\" Guid=\"\">", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                aa.Append("<CmmdInfo CmmdType=\"19\" PageNums=\"1\">");
                aa.Append("<CmmdTxt>");
                // The layout read from the file is inserted as it stands, with no escaping.
                aa.AppendFormat("<CDATAText>{0}</CDATAText>", mytemplate);
                // The printer name is placed in a single-quoted attribute, with XML escaping.
                aa.AppendFormat("<Dataset PrintType='{0}' Printer='{1}'>", "2", System.Security.SecurityElement.Escape(LabelPrinter));

                // If building the three data sections throws, the error is logged and the closing
                // tags below are still appended. The command is then sent with whatever section
                // text was already written.
                try
                {
                    #region 主表单头
                    // Each section lists its Fields first and then Records. A record's Value
                    // elements are matched to fields by position. Here the 8 fields take the 8
                    // values in order, so the first value fills Title and the last fills sheet_no.
                    aa.Append("<pos_master>");
                    aa.Append("<Fields>");
                    aa.Append("<Field>");
                    aa.Append("<EName>Title</EName>");
                    aa.Append("<CName>小票标题</CName>");
                    aa.Append("<DataType>String</DataType>");
                    aa.Append("</Field>");

                    aa.Append("<Field>");
                    aa.Append("<EName>SubTitle</EName>");
                    aa.Append("<CName>小票小标题</CName>");
                    aa.Append("<DataType>String</DataType>");
                    aa.Append("</Field>");

                    aa.Append("<Field>");
                    aa.Append("<EName>oper_name</EName>");
                    aa.Append("<CName>收银员编号</CName>");
                    aa.Append("<DataType>String</DataType>");
                    aa.Append("</Field>");

                    aa.Append("<Field>");
                    aa.Append("<EName>oper_id</EName>");
                    aa.Append("<CName>收银员</CName>");
                    aa.Append("<DataType>String</DataType>");
                    aa.Append("</Field>");

                    aa.Append("<Field>");
                    aa.Append("<EName>jh_no</EName>");
                    aa.Append("<CName>机号</CName>");
                    aa.Append("<DataType>String</DataType>");
                    aa.Append("</Field>");


                    aa.Append("<Field>");
                    aa.Append("<EName>order_jg</EName>");
                    aa.Append("<CName>做单机构</CName>");
                    aa.Append("<DataType>String</DataType>");
                    aa.Append("</Field>");

                    aa.Append("<Field>");
                    aa.Append("<EName>branch_no</EName>");
                    aa.Append("<CName>提货仓库</CName>");
                    aa.Append("<DataType>String</DataType>");
                    aa.Append("</Field>");

                    aa.Append("<Field>");
                    aa.Append("<EName>sheet_no</EName>");
                    aa.Append("<CName>订货单号</CName>");
                    aa.Append("<DataType>String</DataType>");
                    aa.Append("</Field>");
                    aa.Append("</Fields>");
                    aa.Append("<Records>");
                    aa.Append("<Record>");
                    aa.Append("<Value>客户订货凭证</Value>");
                    aa.Append("<Value>我是小标题</Value>");
                    aa.Append("<Value>1001</Value>");
                    aa.Append("<Value>系统管理员</Value>");
                    aa.Append("<Value>01</Value>");
                    aa.Append("<Value>公司总部</Value>");
                    aa.Append("<Value>公司总部仓库</Value>");
                    aa.Append("<Value>D2025112411051498</Value>");
                    aa.Append("</Record>");
                    aa.Append("</Records>");
                    aa.Append("</pos_master>");
                    #endregion
                    #region 明细单身
                    // The detail section has 12 fields, or 14 when the trade is 服装. In that case
                    // color_name and cm_name are added after sale_manName.
                    aa.Append("<pos_detail>");
                    aa.Append("<Fields>");

                    aa.Append("<Field>");
                    aa.Append("<EName>OrderNo</EName>");
                    aa.Append("<CName>序号</CName>");
                    aa.Append("<DataType>String</DataType>");
                    aa.Append("</Field>");

                    aa.Append("<Field>");
                    aa.Append("<EName>itemName</EName>");
                    aa.Append("<CName>品名</CName>");
                    aa.Append("<DataType>String</DataType>");
                    aa.Append("</Field>");

                    aa.Append("<Field>");
                    aa.Append("<EName>item_subNo</EName>");
                    aa.Append("<CName>货号</CName>");
                    aa.Append("<DataType>String</DataType>");
                    aa.Append("</Field>");

                    aa.Append("<Field>");
                    aa.Append("<EName>item_barcode</EName>");
                    aa.Append("<CName>条码</CName>");
                    aa.Append("<DataType>String</DataType>");
                    aa.Append("</Field>");

                    aa.Append("<Field>");
                    aa.Append("<EName>item_size</EName>");
                    aa.Append("<CName>规格</CName>");
                    aa.Append("<DataType>String</DataType>");
                    aa.Append("</Field>");

                    aa.Append("<Field>");
                    aa.Append("<EName>unit_no</EName>");
                    aa.Append("<CName>单位</CName>");
                    aa.Append("<DataType>String</DataType>");
                    aa.Append("</Field>");

                    aa.Append("<Field>");
                    aa.Append("<EName>sub_qty</EName>");
                    aa.Append("<CName>数量</CName>");
                    aa.Append("<DataType>float</DataType>");
                    aa.Append("</Field>");

                    aa.Append("<Field>");
                    aa.Append("<EName>real_prc</EName>");
                    aa.Append("<CName>单价</CName>");
                    aa.Append("<DataType>float</DataType>");
                    aa.Append("</Field>");

                    aa.Append("<Field>");
                    aa.Append("<EName>org_prc</EName>");
                    aa.Append("<CName>原价</CName>");
                    aa.Append("<DataType>float</DataType>");
                    aa.Append("</Field>");

                    aa.Append("<Field>");
                    aa.Append("<EName>real_amt</EName>");
                    aa.Append("<CName>小计</CName>");
                    aa.Append("<DataType>float</DataType>");
                    aa.Append("</Field>");

                    aa.Append("<Field>");
                    aa.Append("<EName>sale_manId</EName>");
                    aa.Append("<CName>营业员编号</CName>");
                    aa.Append("<DataType>String</DataType>");
                    aa.Append("</Field>");

                    aa.Append("<Field>");
                    aa.Append("<EName>sale_manName</EName>");
                    aa.Append("<CName>营业员名称</CName>");
                    aa.Append("<DataType>String</DataType>");
                    aa.Append("</Field>");
                    // This trade check is repeated once for the field list and once for each
                    // record. All of them must agree so that each record carries exactly as many
                    // values as there are fields.
                    if (SysPara.Trade == PosTrade.服装)
                    {
                        aa.Append("<Field>");
                        aa.Append("<EName>color_name</EName>");
                        aa.Append("<CName>颜色</CName>");
                        aa.Append("<DataType>String</DataType>");
                        aa.Append("</Field>");

                        aa.Append("<Field>");
                        aa.Append("<EName>cm_name</EName>");
                        aa.Append("<CName>尺码</CName>");
                        aa.Append("<DataType>String</DataType>");
                        aa.Append("</Field>");
                    }
                    aa.Append("</Fields>");
                    aa.Append("<Records>");
                    aa.Append("<Record>");
                    if (SysPara.Trade == PosTrade.服装)
                    {
                        // The clothing record supplies 14 values. The last two, colour and size,
                        // line up with the two extra fields added above.
                        aa.Append("<Value>1.</Value>");
                        aa.Append("<Value>纯棉开襟男背心</Value>");
                        aa.Append("<Value>0023</Value>");
                        aa.Append("<Value>6921482334022</Value>");
                        aa.Append("<Value>件</Value>");
                        aa.Append("<Value>件</Value>");
                        aa.Append("<Value>1.00</Value>");
                        aa.Append("<Value>5.00</Value>");
                        aa.Append("<Value>6.00</Value>");
                        aa.Append("<Value>5.00</Value>");
                        aa.Append("<Value>1003</Value>");
                        aa.Append("<Value>张三</Value>");
                        aa.Append("<Value>白色</Value>");
                        aa.Append("<Value>L</Value>");
                    }
                    else
                    {
                        // This record supplies 12 values. The fifth fills item_size and the sixth
                        // fills unit_no.
                        aa.Append("<Value>1.</Value>");
                        aa.Append("<Value>旺旺泡芙60克牛奶味</Value>");
                        aa.Append("<Value>0023</Value>");
                        aa.Append("<Value>6921482334022</Value>");
                        aa.Append("<Value>60g</Value>");
                        aa.Append("<Value>包</Value>");
                        aa.Append("<Value>1.00</Value>");
                        aa.Append("<Value>5.00</Value>");
                        aa.Append("<Value>6.00</Value>");
                        aa.Append("<Value>5.00</Value>");
                        aa.Append("<Value>1003</Value>");
                        aa.Append("<Value>张三</Value>");
                    }
                    aa.Append("</Record>");

                    // The second record keeps the same value layout as the first. Its real_amt of
                    // 3.40 plus the first record's 5.00 gives the 8.40 total used in the payment
                    // section.
                    aa.Append("<Record>");
                    if (SysPara.Trade == PosTrade.服装)
                    {
                        aa.Append("<Value>2.</Value>");
                        aa.Append("<Value>舒棉女内衣</Value>");
                        aa.Append("<Value>0024</Value>");
                        aa.Append("<Value>6924743915114</Value>");
                        aa.Append("<Value>件</Value>");
                        aa.Append("<Value>件</Value>");
                        aa.Append("<Value>1.00</Value>");
                        aa.Append("<Value>3.40</Value>");
                        aa.Append("<Value>4.00</Value>");
                        aa.Append("<Value>3.40</Value>");
                        aa.Append("<Value>1003</Value>");
                        aa.Append("<Value>张三</Value>");
                        aa.Append("<Value>紫色</Value>");
                        aa.Append("<Value>S</Value>");
                    }
                    else
                    {
                        aa.Append("<Value>2.</Value>");
                        aa.Append("<Value>乐事飘香麻辣锅味40g</Value>");
                        aa.Append("<Value>0024</Value>");
                        aa.Append("<Value>6924743915114</Value>");
                        aa.Append("<Value>40g</Value>");
                        aa.Append("<Value>包</Value>");
                        aa.Append("<Value>1.00</Value>");
                        aa.Append("<Value>3.40</Value>");
                        aa.Append("<Value>4.00</Value>");
                        aa.Append("<Value>3.40</Value>");
                        aa.Append("<Value>1003</Value>");
                        aa.Append("<Value>张三</Value>");
                    }
                    aa.Append("</Record>");

                    aa.Append("</Records>");
                    aa.Append("</pos_detail>");
                    #endregion
                    #region 支付

                    // The payment section has one record against 23 fields. real_amt appears twice
                    // in the list, first as the order total and later as the amount received, and
                    // only position separates their values.
                    aa.Append("<pos_pay>");
                    aa.Append("<Fields>");
                    aa.Append("<Field>");
                    aa.Append("<EName>totalItemQty</EName>");
                    aa.Append("<CName>品种数量</CName>");
                    aa.Append("<DataType>float</DataType>");
                    aa.Append("</Field>");

                    aa.Append("<Field>");
                    aa.Append("<EName>totalQty</EName>");
                    aa.Append("<CName>总数量</CName>");
                    aa.Append("<DataType>float</DataType>");
                    aa.Append("</Field>");

                    aa.Append("<Field>");
                    aa.Append("<EName>real_amt</EName>");
                    aa.Append("<CName>订单总金额</CName>");
                    aa.Append("<DataType>float</DataType>");
                    aa.Append("</Field>");

                    aa.Append("<Field>");
                    aa.Append("<EName>order_amt</EName>");
                    aa.Append("<CName>预付金额</CName>");
                    aa.Append("<DataType>float</DataType>");
                    aa.Append("</Field>");

                    aa.Append("<Field>");
                    aa.Append("<EName>pay_amt</EName>");
                    aa.Append("<CName>支付金额</CName>");
                    aa.Append("<DataType>float</DataType>");
                    aa.Append("</Field>");

                    aa.Append("<Field>");
                    aa.Append("<EName>real_amt</EName>");
                    aa.Append("<CName>实收金额</CName>");
                    aa.Append("<DataType>float</DataType>");
                    aa.Append("</Field>");

                    aa.Append("<Field>");
                    aa.Append("<EName>ys_date</EName>");
                    aa.Append("<CName>预提货日期</CName>");
                    aa.Append("<DataType>String</DataType>");
                    aa.Append("</Field>");

                    aa.Append("<Field>");
                    aa.Append("<EName>order_date</EName>");
                    aa.Append("<CName>订货时间</CName>");
                    aa.Append("<DataType>String</DataType>");
                    aa.Append("</Field>");

                    aa.Append("<Field>");
                    aa.Append("<EName>cust_name</EName>");
                    aa.Append("<CName>客户名称</CName>");
                    aa.Append("<DataType>String</DataType>");
                    aa.Append("</Field>");

                    aa.Append("<Field>");
                    aa.Append("<EName>cust_tel</EName>");
                    aa.Append("<CName>客户电话</CName>");
                    aa.Append("<DataType>String</DataType>");
                    aa.Append("</Field>");

                    aa.Append("<Field>");
                    aa.Append("<EName>cust_addr</EName>");
                    aa.Append("<CName>客户地址</CName>");
                    aa.Append("<DataType>String</DataType>");
                    aa.Append("</Field>");

                    aa.Append("<Field>");
                    aa.Append("<EName>vip_integral</EName>");
                    aa.Append("<CName>会员积分</CName>");
                    aa.Append("<DataType>float</DataType>");
                    aa.Append("</Field>");

                    aa.Append("<Field>");
                    aa.Append("<EName>vip_addr</EName>");
                    aa.Append("<CName>会员地址</CName>");
                    aa.Append("<DataType>String</DataType>");
                    aa.Append("</Field>");


                    aa.Append("<Field>");
                    aa.Append("<EName>vip_name</EName>");
                    aa.Append("<CName>会员姓名</CName>");
                    aa.Append("<DataType>String</DataType>");
                    aa.Append("</Field>");

                    aa.Append("<Field>");
                    aa.Append("<EName>receiver_no</EName>");
                    aa.Append("<CName>收货人</CName>");
                    aa.Append("<DataType>String</DataType>");
                    aa.Append("</Field>");

                    aa.Append("<Field>");
                    aa.Append("<EName>pos_memo</EName>");
                    aa.Append("<CName>订单备注</CName>");
                    aa.Append("<DataType>String</DataType>");
                    aa.Append("</Field>");

                    aa.Append("<Field>");
                    aa.Append("<EName>B1002</EName>");
                    aa.Append("<CName>小票打印尾信息1</CName>");
                    aa.Append("<DataType>String</DataType>");
                    aa.Append("</Field>");

                    aa.Append("<Field>");
                    aa.Append("<EName>B1003</EName>");
                    aa.Append("<CName>小票打印尾信息2</CName>");
                    aa.Append("<DataType>String</DataType>");
                    aa.Append("</Field>");

                    aa.Append("<Field>");
                    aa.Append("<EName>B1004</EName>");
                    aa.Append("<CName>小票打印尾信息3</CName>");
                    aa.Append("<DataType>String</DataType>");
                    aa.Append("</Field>");

                    aa.Append("<Field>");
                    aa.Append("<EName>B1005</EName>");
                    aa.Append("<CName>小票打印尾信息4</CName>");
                    aa.Append("<DataType>String</DataType>");
                    aa.Append("</Field>");

                    aa.Append("<Field>");
                    aa.Append("<EName>PrintBottom5</EName>");
                    aa.Append("<CName>小票打印备注5</CName>");
                    aa.Append("<DataType>String</DataType>");
                    aa.Append("</Field>");

                    aa.Append("<Field>");
                    aa.Append("<EName>PrintBottom6</EName>");
                    aa.Append("<CName>小票打印备注6</CName>");
                    aa.Append("<DataType>String</DataType>");
                    aa.Append("</Field>");

                    aa.Append("<Field>");
                    aa.Append("<EName>debtAmt</EName>");
                    aa.Append("<CName>会员欠款</CName>");
                    aa.Append("<DataType>String</DataType>");
                    aa.Append("</Field>");


                    aa.Append("</Fields>");
                    aa.Append("<Records>");
                    aa.Append("<Record>");
                    // These values agree with the detail records. totalItemQty is 2 for the two
                    // records, totalQty is 1.00 + 1.00 = 2, and the order total is 5.00 + 3.40 =
                    // 8.40. The payment and received amounts are 5.00 each.
                    aa.Append("<Value>2</Value>");
                    aa.Append("<Value>2</Value>");
                    aa.Append("<Value>8.40</Value>");
                    aa.Append("<Value>5.00</Value>");
                    aa.Append("<Value>5.00</Value>");
                    aa.Append("<Value>5.00</Value>");
                    aa.Append("<Value>2025-11-24 15:04:22</Value>");
                    aa.Append("<Value>2025-11-24 09:04:22</Value>");
                    aa.Append("<Value>张三</Value>");
                    aa.Append("<Value>0000-00000000</Value>");
                    aa.Append("<Value>示例市示例区示例路</Value>");
                    aa.Append("<Value>100.00</Value>");
                    aa.Append("<Value>示例市示例区示例路示例大厦一号楼8层</Value>");
                    aa.Append("<Value>老六</Value>");
                    aa.Append("<Value>李四</Value>");
                    aa.Append("<Value>加快</Value>");
                    aa.Append("<Value>请保留小票以保障您的权益</Value>");
                    aa.Append("<Value>货物离柜概不退换</Value>");
                    aa.Append("<Value>谢谢惠顾，欢迎下次光临！</Value>");
                    aa.Append("<Value>联系电话:0000-00000000</Value>");
                    aa.Append("<Value>凭此票取货</Value>");
                    aa.Append("<Value>到货后货物最多保留三天</Value>");
                    aa.Append("<Value>0.00</Value>");
                    aa.Append("</Record>");

                    aa.Append("</Records>");
                    aa.Append("</pos_pay>");
                    #endregion
                }
                catch (Exception ex)
                {
                    // The error is only written to the log; no message is shown, and the method
                    // goes on to close the tags and send the command.
                    MILELOR.Utility.Log.WriteLog(typeof(FrmSetupNew), ex);
                }
                // These tags close Dataset, CmmdTxt, CmmdInfo, WebCommand and bwWebDriveSrv, the
                // reverse of the order in which they were opened.
                aa.Append("</Dataset>");
                aa.Append("</CmmdTxt>");
                aa.Append("</CmmdInfo>");
                aa.Append("</WebCommand>");                
                aa.Append("</bwWebDriveSrv>");
                StringBuilder sb = new StringBuilder();
                // Every UTF-8 byte, ASCII included, becomes "%" plus two lowercase hex digits. For
                // example, '<' (0x3C) becomes "%3c", and 小 (three bytes E5 B0 8F) becomes
                // "%e5%b0%8f". The encoded text therefore contains no raw '&' or '=' that could
                // split the request's name=value pairs.
                byte[] szUtf8 = Encoding.UTF8.GetBytes(aa.ToString());
                for (int mPos = 0; mPos < szUtf8.Length; mPos++)
                {
                    sb.Append("%" + szUtf8[mPos].ToString("x2"));
                }
                // The request runs off the UI thread, so the click handler finishes without
                // waiting for the service. The lambda captures strUrl, sb and tempPath, which are
                // not changed after this point.
                Thread th = new Thread(() =>
                {
                    // The catch is needed because an unhandled exception on a worker thread ends
                    // the whole .NET process. Here a failed send or a failed write is only logged.
                    try
                    {
                    // The body is two pairs: WebCommand carries the encoded XML, and
                    // respon_type=json asks for a JSON reply, which is parsed into PrintModel on
                    // the next line.
                    string strReturn = Sender(strUrl, "WebCommand=" + sb.ToString() + "&respon_type=json");
                    PrintModel printModel = JsonHelp.ToObject<PrintModel>(strReturn);
                    // An empty or unparseable reply gives a null model, which counts as failure
                    // just like boolReturn being false.
                    bool boolReturn = printModel != null && printModel.boolReturn;
                    string message = string.Empty;
                    // When there is no reply or boolReturn is false, the file below is left as it
                    // is, keeping any earlier layout for this style.
                    if (boolReturn)
                    {
                        // On success the message returned by the service becomes the new content
                        // of the style file.
                        message = printModel.message;
                    }
                    else
                    {
                        return;
                    }
                    if (Directory.Exists(tempPath))
                    {
                        File.Delete(tempPath);
                    }
                    // CreateText creates the file or overwrites an existing one; the folder was
                    // created before the thread started. WriteLine adds a line break after the
                    // message, which ReadLine stops at on the next click.
                    StreamWriter sw = File.CreateText(tempPath);
                    sw.WriteLine(message);
                    sw.Close();
                    }
                    catch (Exception threadException)
                    {
                        MILELOR.Utility.Log.WriteLog(typeof(FrmSetupNew), threadException);
                    }
                });
                // As a background thread it does not keep the process alive, so a request still in
                // progress when the application exits is abandoned without saving.
                th.IsBackground = true;
                // The apartment state must be set before Start, because setting it on a thread
                // that is already running throws.
                th.SetApartmentState(ApartmentState.STA);
                th.Start();
            }
            catch (Exception exception)
            {
                MILELOR.Utility.Log.WriteLog(typeof(FrmSetupNew), exception);
            }
            finally
            {
                // This runs as soon as the thread has started, not when the service replies. It
                // also runs after the early validation returns and after a logged error.
                this.Show();
            }
        }

        #endregion
    }
}
