/*
 * Turns a data table and a label template into printer-ready label objects, and turns grid rows
 * into the data table that this step consumes. GetPrintObj loads the template from an XML file,
 * while GetPrintLabelObj takes a template that is already loaded. Both give each data row one
 * label, resolve every template item's text through GetFieldValue, and place it as a text or
 * barcode object through GetBarLableObj or GetLabLableObj. Both wrap the result in a PrintObj
 * inside ResultT. The DataGridViewToDataTab overloads expand grid rows by print count or by
 * colour/size entries, and DwCodeImg with GetCodeType render barcode bitmaps through ZXing. The
 * class holds no fields, so its methods share no state and need no call order.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml;
using MILELOR.Tools.Device;
using MILELOR.Tools.Model;
using MILELOR.Tools.UControlEx;
using MILELOR.Utility;
using ZXing;
using ZXing.Common;

namespace MILELOR.Tools
{
    public class FrmDCommon
    {
        /// <summary>
        /// Lays labels out LableNum across, in row order, with positions converted by
        /// DeCommon.mmToPixels at the given Pixels resolution. On any exception the catch leaves
        /// bResult false and puts the message in errMsg.
        /// </summary>
        public static ResultT<PrintObj> GetPrintObj(string xmlpath, DataTable dt, int Pixels = 200)
        {
            // The result starts as a failure, so any path that reaches the catch reports failure
            // without further setup.
            ResultT<PrintObj> result = new ResultT<PrintObj>();
            result.bResult = false;
            result.errMsg = "获取失败";
            try
            {
                //定义临时字段值变量
                string fileValue = String.Empty;
                if (!System.IO.File.Exists(xmlpath))
                { 
                    result.errMsg = "模版文件没有找到！";
                }

                UlistXml ulistXML = (UlistXml)MILELOR.Utility.Xml.Load(typeof(UlistXml), xmlpath);

                List<PLabel> listPLab = new List<PLabel>();
                // Width and both margins are converted before layout, so every X/Y that
                // GetBarLableObj computes is already in printer units.
                int lablewidth = Utils.ToIntEx(DeCommon.mmToPixels(Pixels, ulistXML.LableWidth));//标签实际宽度
                int upMargin = Utils.ToIntEx(DeCommon.mmToPixels(Pixels, ulistXML.LableUpMargin));//标签的上边距,按打印机的分辨率
                int leftMargin = Utils.ToIntEx(DeCommon.mmToPixels(Pixels, ulistXML.LableLeftMargin));//标签的左边距
                // dtIndex counts the data rows used across both loops, while i only steps the
                // outer loop.
                int dtIndex = 0;
                // The outer loop advances by LableNum, so it runs once per printed row of labels.
                // For example, 5 data rows with LableNum 2 give i = 0, 2, 4 and consume rows 0 to
                // 4.
                for (int i = 0; i < dt.Rows.Count; i += Utils.ToIntEx(ulistXML.LableNum))
                {
                    //打印一行
                    for (int j = 0; j < ulistXML.LableNum; j++)
                    {
                        // Each pass of j is one label position across the row, and j is passed as
                        // the column index that offsets X.
                        PLabel pBarcodLabel = new PLabel();
                        pBarcodLabel.ListPobj = new List<object>();
                        //添加对象 条码或文本
                        foreach (var item in ulistXML.ListObj)
                        {
                            // Round and sheetLength are read by parsing XmlCon as ProItemName for
                            // every item, barcode items included, and then drive GetFieldValue's
                            // formatting.
                            ProItemName proName = JsonHelp.ToObject<ProItemName>(item.XmlCon);
                            fileValue = GetFieldValue(dt, item.CtrName, dtIndex, proName.Round, proName.sheetLength);
                            object pWinFont = GetBarLableObj(item, lablewidth, j, upMargin, leftMargin, fileValue);
                            // The builder returns null for an unrecognised TypeName or a failed
                            // parse, and that null is still added, so ListPobj can hold nulls.
                            pBarcodLabel.ListPobj.Add(pWinFont);

                        }
                        listPLab.Add(pBarcodLabel);
                        dtIndex++;
                        // Stops once the last data row has a label, so the final printed row can
                        // be partly filled. The outer condition then ends the loop as well.
                        if (dtIndex > dt.Rows.Count - 1)
                            break;
                    }
                }

                PrintObj obj = new PrintObj();
                // The page and label sizes are copied from the template through ToIntEx without
                // mmToPixels, unlike the coordinates inside each label object.
                obj.pageHeight = Utils.ToIntEx( ulistXML.PageHeight);
                obj.PageWidth = Utils.ToIntEx(ulistXML.PageWidth);
                obj.LableNum =Utils.ToIntEx( ulistXML.LableNum);
                obj.LableWidth = Utils.ToIntEx(ulistXML.LableWidth);
                obj.LableHeight = Utils.ToIntEx(ulistXML.LableHeight);
                obj.LableLeftMargin = Utils.ToIntEx(ulistXML.LableLeftMargin);
                obj.LableUpMargin =Utils.ToIntEx( ulistXML.LableUpMargin);
                obj.ListPlabel = listPLab;

                // Darkness and rotation are passed on only here; GetPrintLabelObj leaves them
                // unset.
                obj.iDarkness = ulistXML.iDarkness;
                obj.iRotation = ulistXML.iRotation;
                
                result.oResult = obj;
                result.bResult = true;
                result.errMsg = "成功";
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmDCommon), ex);
                result.errMsg = "获取模版异常！" + ex.Message;
            }
            return result;
        }

        /// <summary>
        /// 获取标签需要的对象
        /// </summary>
        /// <param name="obj">单个设计对象</param>
        /// <param name="lablewidth">标签实际宽度</param>
        /// <param name="i">第几个</param>
        /// <param name="upMargin">上边距</param>
        /// <param name="leftMargin">左边距</param>
        /// <param name="fileValue">值</param>
        /// <returns></returns>
        private static Object GetBarLableObj(Ulist obj, int lablewidth, int i, int upMargin, int leftMargin, string fileValue)
        {

            // Stays null when TypeName is neither ULableEx nor UImgEx, or when anything in the try
            // throws, because the empty catch swallows the error.
            object temobj=null;
            try
            {
                int maxlength = 0;
                if (obj.TypeName == "ULableEx")
                {
                    ProItemName proName = JsonHelp.ToObject<ProItemName>(obj.XmlCon);
                    PWinfont pWinFont = new PWinfont();

                    // maxLength caps the field value before the caption is prepended, so the
                    // caption does not count toward the limit.
                    maxlength = proName.maxLength;
                    // The left margin repeats before every label. With proName.X 10, leftMargin
                    // 16, lablewidth 400 and i = 2, X is 10 + 16 + 416 × 2 = 858.
                    pWinFont.X = proName.X + leftMargin + (lablewidth + leftMargin) * i;
                    pWinFont.Y = proName.Y + upMargin;
                    // Without a design font this falls back to "宋体" at height 20. Otherwise the
                    // height is twice the point size, so 9 pt gives 18.
                    pWinFont.szFaceName = proName.font == null ? "宋体" : proName.font.FontFamily.Name;
                    pWinFont.rotation = 0;
                    pWinFont.fontheight = proName.font == null ? 20 : Utils.ToIntEx(proName.font.Size)*2;
                    pWinFont.fontstyle = 0;
                    pWinFont.fontunderline = 0;
                    string ctrName = string.Empty;
                    // The caption is the text before the first ':' in CtrName, so "品名:[item_name]"
                    // gives "品名". A colon at index 0 fails the > 0 test and leaves the caption
                    // empty.
                    if (obj.CtrName != null && obj.CtrName.IndexOf(':') > 0)
                    {
                        ctrName = obj.CtrName.Split(':')[0];
                    }
                    //要把设计的值加上字段值
                    fileValue = fileValue.Length > maxlength ? fileValue.Substring(0, maxlength) : fileValue;
                    // The value prints alone when there is no caption, or when CtrName holds
                    // "[by_self]" after index 0. In that case GetFieldValue has already reduced
                    // the value to the text before the last colon, so adding the caption would
                    // repeat it.
                    if (string.IsNullOrEmpty(ctrName) || obj.CtrName.IndexOf("[by_self]") > 0)
                    {
                        pWinFont.content =  fileValue;
                    }
                    else
                    {
                        pWinFont.content = ctrName + ":" + fileValue;
                    }
                    temobj = pWinFont;

                }
                else if (obj.TypeName == "UImgEx")
                {
                    ProbarImg proName = JsonHelp.ToObject<ProbarImg>(obj.XmlCon);
                    PBarCode bar = new PBarCode();
                    bar.X = proName.X + leftMargin + (lablewidth + leftMargin) * i;
                    bar.Y = proName.Y + upMargin;
                    // Symbology, bar widths, readability and rotation are fixed here whatever the
                    // template says. Only position, height and content come from the design.
                    bar.type = "39";
                    bar.wide = 3;
                    bar.narrow = 2;
                    bar.readbale = 1;
                    bar.rotation = 0;
                    // The barcode takes the whole resolved value, with no caption and no maxLength
                    // cut.
                    bar.code = fileValue;
                    bar.height = proName.Height;
                    bar.CtrName = obj.CtrName;
                    temobj = bar;
                }
               
            }
            catch (Exception)
            {
            }

             return temobj;
        }

        /// <summary>
        /// 根据字段和行获取值
        /// </summary>
        /// <param name="dt">结果集</param>
        /// <param name="fieldName">固定字段名</param>
        /// <param name="i">第几行</param>
        /// <param name="round">数量精确位数</param>
        /// <param name="sheetLength">单号截取长度</param>
        /// <returns></returns>
        public static string GetFieldValue(DataTable dt, string fieldName, int i,int round=2, int sheetLength = 17)
        {
            // The field name itself is the fallback. Plain design text with no brackets prints as
            // typed, and any lookup that throws also returns the name unchanged.
            string fileValue = fieldName;
            // The lookbehind and lookahead capture everything between the first '[' and the last
            // ']', without the brackets. "单号:[sheet_no]" yields "sheet_no".
            string patter = @"(?i)(?<=\[)(.*)(?=\])";
            // A failed Match has an empty Captures collection, so text with no brackets skips all
            // lookups.
            Match m = Regex.Match(fieldName, patter);
            if (m.Captures.Count > 0)
            {
                string filed = m.Captures[0].Value;
                if (!string.IsNullOrEmpty(filed))
                {
                    try
                    {
                        // oper_date ignores the data row and prints the current date from
                        // DateTimeEx.
                        if (filed == "oper_date")
                        {
                            //开单日期特殊处理
                            fileValue = DateTimeEx.GetNowLongDate;
                        }
                        else if (filed == "by_self")
                        {
                            //自定义文本，取冒号前的内容
                            fileValue = fileValue.Substring(0,fileValue.LastIndexOf(":"));
                        }
                        else if (filed == "sale_prc" || filed == "real_prc" || filed == "org_prc" || filed == "vip_prc"
                            ||filed=="sub_qty" || filed=="real_amt")
                        {
                            //特殊处理格式化值
                            fileValue = Utils.ToStringEx(dt.Rows[i][filed], false);
                            // Rounding applies only for precision 0–4. Any other value keeps the
                            // column's plain string, while 1 turns 12.34 into "12.3".
                            if (round >= 0 && round <= 4)
                            {
                                fileValue = GetRound(Utils.ToDecimal(dt.Rows[i][filed]), round);
                            }
                        }
                        else if (filed == "sheet_no")
                        {
                            string sheet_no = Utils.ToStringEx(dt.Rows[i][filed], false);
                            // A trim happens only when sheetLength is 1–16 and the number is long
                            // enough; it keeps the last sheetLength characters. "AB1234567" with
                            // sheetLength 4 gives "4567", and anything else keeps the full number.
                            if (sheet_no.Length >= sheetLength && sheetLength > 0 && sheetLength < 17)
                            {
                                fileValue = sheet_no.Substring(sheet_no.Length - sheetLength, sheetLength);
                            }
                            else
                            {
                                fileValue = sheet_no;
                            }
                        }
                        else
                        {
                            // A column name missing from dt, or a row index past the end, throws
                            // here; the catch then leaves the field name as the result.
                            fileValue = Utils.ToStringEx(dt.Rows[i][filed], false);
                        }
                    }
                    catch { }
                }
            }
            return fileValue;
        }

        /// <summary>
        /// 根据精度获取值
        /// </summary>
        /// <param name="value">值</param>
        /// <param name="n">精度</param>
        /// <returns></returns>
        public static string GetRound(decimal value, int n)
        {
            string result = string.Empty;
            // Precision 2 and every value other than 0, 1, 3 and 4 fall to the default of two
            // decimals. The custom format rounds, so 3.456 becomes "3.46".
            switch (n)
            {
                case 0: result = value.ToString("0"); break;
                case 1: result = value.ToString("0.0"); break;
                case 3: result = value.ToString("0.000"); break;
                case 4: result = value.ToString("0.0000"); break;
                default:
                    result = value.ToString("0.00");
                    break;
            }
            return result;
        }

        /// <summary>
        /// 获取小票用的
        /// </summary>
        /// <param name="detail"></param>
        /// <param name="fieldName"></param>
        /// <returns></returns>
        public static string GetFieldValue(MILELOR.Cloud.POS.Model.pos_detail detail, string fieldName)
        {
            string value = string.Empty;
            Type oType = detail.GetType();
            // Scans the public properties for an exact, case-sensitive name match and stops at the
            // first one. An unknown name returns the empty string.
            foreach (PropertyInfo pi in oType.GetProperties())
            {
                if (pi.Name == fieldName)
                {
                    value = Utils.ToStringEx(pi.GetValue(detail, null), false);
                    break;
                }
            }
            return value;
        }

        /// <summary>
        /// 条码打印获取标签需要的参数
        /// </summary>
        /// <param name="ulistXML">模版对象</param>
        /// <param name="dt">数据源</param>
        /// <returns></returns>
        public static ResultT<PrintObj> GetPrintLabelObj(UlistXml ulistXML, DataTable dt)
        {
            // Fills a single page grid of rowNums rows by LableNum columns from an already loaded
            // template. At most rowNums × per_total_rcdnum labels are produced, whatever the row
            // count of dt.
            ResultT<PrintObj> result = new ResultT<PrintObj>();
            result.bResult = false;
            result.errMsg = "获取失败";
            try
            {
                //定义临时字段值变量
                string fileValue = String.Empty;
                List<PLabel> listPLab = new List<PLabel>();

                // These sizes and margins stay in template units; unlike GetPrintObj, nothing here
                // calls mmToPixels.
                Decimal labelWidth = ulistXML.LableWidth;//单个标签的纸张宽度
                Decimal labelheight = ulistXML.LableHeight;//单个标签的纸张高度
                int pageLeftMargin = Utils.ToIntEx(ulistXML.PageLeftMargin);//纸张左边距
                int pageUpMargin = Utils.ToIntEx(ulistXML.PageUpMargin);//纸张上边距
                int dtIndex = 0;//数据源的下标
                // Counts how many label heights fit below the top margin. With PageHeight 100,
                // PageUpMargin 4 and LableHeight 30 the quotient is 3.2 before ToIntEx.
                int rowNums = Utils.ToIntEx((ulistXML.PageHeight - ulistXML.PageUpMargin) / ulistXML.LableHeight);//可打印标签的行数
                int per_total_rcdnum = Utils.ToIntEx(ulistXML.LableNum); //可打印标签的列数
                int lableX = 0;
                int lableY = 0;
                for (int row = 0; row < rowNums; row++)
                {
                    // Row tops step by the label height from the page margin: pageUpMargin 4, row
                    // 2 and labelheight 30 give Y 64.
                    lableY = Utils.ToIntEx(pageUpMargin + row * labelheight);
                    //一行一行处理
                    for (int i = 0; i < per_total_rcdnum; i++)
                    {
                        // Columns step by the label width alone, with no per-label margin as
                        // GetPrintObj uses. With i = 1, width 40 and margin 2, X is 42.
                        lableX = Utils.ToIntEx((Decimal)(i * labelWidth + pageLeftMargin));
                        PLabel pBarcodLabel = new PLabel();
                        pBarcodLabel.ListPobj = new List<object>();
                        //添加对象 条码或文本
                        foreach (var item in ulistXML.ListObj)
                        {
                            ProItemName proName = JsonHelp.ToObject<ProItemName>(item.XmlCon);
                            fileValue = GetFieldValue(dt, item.CtrName, dtIndex,proName.Round,proName.sheetLength);
                            object pWinFont = GetLabLableObj(item, lableX, lableY, fileValue);
                            pBarcodLabel.ListPobj.Add(pWinFont);
                        }
                        listPLab.Add(pBarcodLabel);
                        dtIndex++;
                        // Exhausting the data ends the inner loop, and the check after it ends the
                        // row loop too, so no empty labels follow the last row.
                        if (dtIndex > dt.Rows.Count - 1)
                            break;
                    }
                    if (dtIndex > dt.Rows.Count - 1)
                        break;
                }
                // PrintObj gets the same copied sizes as in GetPrintObj, but iDarkness and
                // iRotation are not set here.
                PrintObj obj = new PrintObj();
                obj.pageHeight =  Utils.ToIntEx(ulistXML.PageHeight);
                obj.PageWidth = Utils.ToIntEx(ulistXML.PageWidth);
                obj.LableNum = Utils.ToIntEx(ulistXML.LableNum);
                obj.LableWidth = Utils.ToIntEx(ulistXML.LableWidth);
                obj.LableHeight = Utils.ToIntEx(ulistXML.LableHeight);
                obj.LableLeftMargin = Utils.ToIntEx(ulistXML.LableLeftMargin);
                obj.LableUpMargin = Utils.ToIntEx(ulistXML.LableUpMargin);
                obj.ListPlabel = listPLab;
                result.oResult = obj;
                result.bResult = true;
                result.errMsg = "成功";
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmDCommon), ex);
                result.errMsg = "获取模版异常！" + ex.Message;
            }
            return result;
        }

        /// <summary>
        /// 获取标签需要的对象
        /// </summary>
        /// <param name="obj">单个设计对象</param>
        /// <param name="lableX">标签横坐标</param>
        /// <param name="lableY">标签纵坐标</param>
        /// <param name="content">值</param>
        /// <returns></returns>
        private static Object GetLabLableObj(Ulist obj, int lableX, int lableY, string content)
        {

            // Null is returned for an unrecognised TypeName or when parsing or building throws.
            object temobj = null;
            try
            {
                int maxlength = 0;
                if (obj.TypeName == "ULableEx")
                {
                    ProItemName proName = JsonHelp.ToObject<ProItemName>(obj.XmlCon);
                    PWinfont pWinFont = new PWinfont();

                    maxlength = proName.maxLength;
                    //设计界面是按8比1显示的
                    pWinFont.X = lableX + proName.X / 8;
                    // Design coordinates are divided by 8 to match the 8:1 design view, so a
                    // design Y of 80 adds 10 to the label's top.
                    pWinFont.Y = lableY + proName.Y / 8;
                    pWinFont.szFaceName = proName.font == null ? "宋体" : proName.font.FontFamily.Name;
                    // Same font fallback as GetBarLableObj: "宋体" at 20, else twice the point size.
                    pWinFont.fontheight = proName.font == null ? 20 : Utils.ToIntEx(proName.font.Size)*2;
                    pWinFont.fontstyle = 0;
                    pWinFont.fontunderline = 0;
                    string ctrName = string.Empty;
                    if (obj.CtrName != null && obj.CtrName.IndexOf(':') > 0)
                    {
                        ctrName = obj.CtrName.Split(':')[0];
                    }
                    //要把设计的值加上字段值
                    content = content.Length > maxlength ? content.Substring(0, maxlength) : content;
                    // As in GetBarLableObj, the caption and ':' are added only when there is a
                    // caption and it is not a [by_self] field.
                    pWinFont.content = (string.IsNullOrEmpty(ctrName) || obj.CtrName.IndexOf("[by_self]") > 0) ? content : ctrName + ":" + content;
                    temobj = pWinFont;
                }
                else if (obj.TypeName == "UImgEx")
                {
                    ProbarImg proName = JsonHelp.ToObject<ProbarImg>(obj.XmlCon);
                    PBarCode bar = new PBarCode();
                    // Unlike GetBarLableObj, the barcode takes its width from the design and
                    // leaves wide, narrow, readable and rotation unset.
                    bar.X = lableX + proName.X / 8;
                    bar.Y = lableY + proName.Y / 8;
                    bar.type = "39";
                    bar.code = content;
                    bar.height = proName.Height;
                    bar.width = proName.Width;
                    bar.CtrName = obj.CtrName;
                    temobj = bar;
                }
            }
            catch (Exception)
            {
            }

            return temobj;
        }

        /// <summary>
        /// 获取生成条码的图片
        /// </summary>
        /// <param name="codeType">条码类型</param>
        /// <param name="codeValue">条码值</param>
        /// <param name="width">宽度</param>
        /// <param name="height">高度</param>
        /// <returns></returns>
        public static Bitmap DwCodeImg(BarcodeFormat codeType, string codeValue, int width, int height)
        {
            Bitmap result = null;
            try
            {
                // An empty value returns null before any writer is created.
                if (string.IsNullOrEmpty(codeValue)) return null;
                EncodingOptions options = null;
                BarcodeWriter barcodeWriter = null;
                //设置条码生成选项
                options = new EncodingOptions
                {
                    Width = width,
                    Height = height,
                    Margin = 20//边框大小
                };
                // ZXing's BarcodeWriter renders a Bitmap at the requested size in the chosen
                // format, with a margin of 20.
                barcodeWriter = new BarcodeWriter();
                barcodeWriter.Format = codeType;
                barcodeWriter.Options = options;
                // Values containing Chinese characters, as RegexUtilities.IsHasCHZN detects, yield
                // null instead of an image. Content the format rejects throws, is logged, and also
                // returns null.
                if(!RegexUtilities.IsHasCHZN(codeValue))
                    result = barcodeWriter.Write(codeValue);
                else
                    result =null;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmDCommon), ex);
            }
            return result;
        }

        /// <summary>
        /// 获取条码类型
        /// </summary>
        /// <param name="encodetype"></param>
        /// <returns></returns>
        public static BarcodeFormat GetCodeType(MILELOR.Tools.Model.EnumCode encodetype)
        {
            // CODE_39 is both the starting value and the result for any enum value without a case.
            BarcodeFormat codeType = BarcodeFormat.CODE_39;
            switch (encodetype)
            {
                case EnumCode.PDF417: codeType = BarcodeFormat.PDF_417; break;
                case EnumCode.EAN13: codeType = BarcodeFormat.EAN_13; break;
                case EnumCode.QR: codeType = BarcodeFormat.QR_CODE; break;
                case EnumCode.CODE39: codeType = BarcodeFormat.CODE_39; break;
                default:
                    break;
            }
            return codeType;
        }

        /// <summary>
        /// 关闭原来的进程，启动新的进程
        /// </summary>
        /// <param name="appPath">应用程序主目录</param>
        /// <param name="fileName">文件名</param>
        /// <param name="ver">启动程序后跳转的界面</param>
        public static void StartProcess(string appPath, string fileName, string ver)
        {
            // Nothing starts unless the file exists in appPath. The program runs with appPath as
            // its working directory and ver as its whole command line.
            if (File.Exists(Path.Combine(appPath, fileName)))
            {
                ProcessStartInfo st = new ProcessStartInfo();
                st.WorkingDirectory = appPath;
                string svrAdd = SysPara.svrAddr;
                st.Arguments = ver;
                st.FileName = fileName;
                Process.Start(st);
            }
        }

        /// <summary>
        /// 把Tab或者DgView转化成DataTable
        /// </summary>
        /// <param name="dgItem"></param>
        /// <param name="listObj">主要是打印的字段</param>
        /// <param name="colNamePrintNum">打印数量列名</param>
        /// <returns></returns>
        public static DataTable DataGridViewToDataTab(DataGridView dgItem, List<PrintEx> listObj, string colNamePrintNum="")
        {
            // An exception is logged and the table built so far is returned, so callers can get an
            // empty or partial table rather than an error.
            DataTable result = new DataTable();
            try
            {
                int printNum = 0;
                // Detail mode is chosen when a print-count column name is given; the summary
                // branch below is used otherwise.
                bool isDetail = (string.IsNullOrEmpty(colNamePrintNum)?0:1) != 0;
               
                foreach (PrintEx item in listObj)
                {
                    // Columns are named by FieldName, and every grid lookup below reads a grid
                    // column of that same name. A duplicate FieldName throws here and ends in the
                    // catch.
                    result.Columns.Add(item.FieldName);
                }

                if (isDetail)
                {
                    // Rows.Count includes the grid's new-row placeholder when adding rows is
                    // allowed, so that row is read too.
                    for (int i = 0; i < dgItem.Rows.Count; i++)
                    {

                        string qtys = Utils.ToStringEx(dgItem["ColQtys", i].Value,false);
                        if (!string.IsNullOrWhiteSpace(qtys))
                        {
                            // Each ';' entry has the form "x_12_3_BAR01:2|红|L". It parses to
                            // colorId 12, cmId 3, barCode BAR01, qty 2, colorName 红 and cmName L;
                            // the part before the first '_' is not used.
                            string[] itemArr = qtys.Split(';');
                            int len = 0;
                            if (itemArr != null && itemArr.Length > 0 && !string.IsNullOrWhiteSpace(qtys))
                                len = itemArr.Length;
                            for (int j = 0; j < len; j++)
                            {
                                // Empty entries, such as the one after a trailing ';', are
                                // skipped.
                                if (string.IsNullOrEmpty(itemArr[j]))
                                    continue;
                                int colorId = Utils.ToIntEx(itemArr[j].Split(':')[0].Split('_')[1]);
                                int cmId = Utils.ToIntEx(itemArr[j].Split(':')[0].Split('_')[2]);
                                string barCode = Utils.ToStringEx(itemArr[j].Split(':')[0].Split('_')[3],false);
                                int qty =Utils.ToIntEx( itemArr[j].Split(':')[1].Split('|')[0]);
                                string colorName = Utils.ToStringEx(itemArr[j].Split(':')[1].Split('|')[1],false);
                                string cmName = Utils.ToStringEx(itemArr[j].Split(':')[1].Split('|')[2],false);
                                // Detail mode adds qty identical rows per entry, one per label
                                // copy, so qty 2 gives two rows and qty 0 gives none.
                                for (int j1 = 0; j1 < qty; j1++)
                                {
                                    DataRow newRow = result.Rows.Add();
                                    foreach (PrintEx item in listObj)
                                    {
                                        if(item.FieldName=="color_name")
                                        {
                                            newRow[item.FieldName] =colorName;
                                        }
                                        else if (item.FieldName == "cm_name")
                                        {
                                            newRow[item.FieldName] = cmName;
                                        }
                                        else if (item.FieldName == "color_id")
                                        {
                                            newRow[item.FieldName] = colorId;
                                        }
                                        else if (item.FieldName == "cm_id")
                                        {
                                            newRow[item.FieldName] = cmId;
                                        }
                                        else if (item.FieldName == "colorcm_bar")
                                        {
                                            newRow[item.FieldName] = barCode;
                                        }
                                        else
                                        {
                                            // Fields that are not colour/size fields are copied
                                            // from the grid column of the same name on row i.
                                            newRow[item.FieldName] = Utils.ToStringEx(dgItem[item.FieldName, i].Value,false);
                                        }
                                    }
                                }
                            }
                            
                           
                        }
                        else
                        {
                            // The cast to int truncates toward zero, so 2.7 prints twice, and zero
                            // or a negative count adds no rows.
                            printNum =(int) Utils.ToDecimal(dgItem[colNamePrintNum, i].Value);
                            for (int j = 0; j < printNum; j++)
                            {
                                DataRow newRow = result.Rows.Add();
                                foreach (PrintEx item in listObj)
                                {
                                    newRow[item.FieldName] = Utils.ToStringEx(dgItem[item.FieldName, i].Value,false);
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Summary mode adds one row per colour/size entry and carries the quantity in
                    // a ColprintNum field instead of repeating rows.
                    for (int i = 0; i < dgItem.Rows.Count; i++)
                    {
                        string qtys = Utils.ToStringEx(dgItem["ColQtys", i].Value, false);
                        if (!string.IsNullOrWhiteSpace(qtys))
                        {
                            string itemQtys = qtys;
                            // Dropping a trailing ';' avoids an empty last entry, which the empty
                            // check below would skip anyway.
                            if (itemQtys.EndsWith(";"))
                            {
                                //去除最后的';'
                                itemQtys = itemQtys.Substring(0, itemQtys.Length - 1);
                            }
                            string[] itemArr = itemQtys.Split(';');
                            int len = 0;
                            if (itemArr != null && itemArr.Length > 0 && !string.IsNullOrWhiteSpace(qtys))
                                len = itemArr.Length;
                            for (int j = 0; j < len; j++)
                            {
                                if (string.IsNullOrEmpty(itemArr[j]))
                                    continue;
                                int colorId = Utils.ToIntEx(itemArr[j].Split(':')[0].Split('_')[1]);
                                int cmId = Utils.ToIntEx(itemArr[j].Split(':')[0].Split('_')[2]);
                                string barCode = Utils.ToStringEx(itemArr[j].Split(':')[0].Split('_')[3], false);
                                int qty = Utils.ToIntEx(itemArr[j].Split(':')[1].Split('|')[0]);
                                string colorName = Utils.ToStringEx(itemArr[j].Split(':')[1].Split('|')[1], false);
                                string cmName = Utils.ToStringEx(itemArr[j].Split(':')[1].Split('|')[2], false);
                                DataRow newRow = result.Rows.Add();
                                foreach (PrintEx item in listObj)
                                {
                                    string p_fiel = item.FieldName;
                                    if (p_fiel == "color_name")
                                    {
                                        newRow[p_fiel] = colorName;
                                    }
                                    else if (p_fiel == "cm_name")
                                    {
                                        newRow[p_fiel] = cmName;
                                    }
                                    else if (p_fiel == "color_id")
                                    {
                                        newRow[p_fiel] = colorId;
                                    }
                                    else if (p_fiel == "cm_id")
                                    {
                                        newRow[p_fiel] = cmId;
                                    }
                                    else if (p_fiel == "colorcm_bar")
                                    {
                                        newRow[p_fiel] = barCode;
                                    }
                                    else if (p_fiel == "ColprintNum")
                                    {
                                        // Only a ColprintNum field present in listObj receives the
                                        // entry's quantity; otherwise the quantity is not kept.
                                        newRow[p_fiel] =qty;
                                    }
                                    else
                                    {
                                        newRow[p_fiel] = Utils.ToStringEx(dgItem[p_fiel, i].Value,false);
                                    }
                                }
                            }
                           

                        }
                        else
                        {
                            // Without colour/size entries, the row is added once when ColprintNum
                            // is positive, and its count travels in the copied ColprintNum field
                            // if that field is listed.
                            int printNum1 = (int)Utils.ToDecimal(dgItem["ColprintNum", i].Value);
                            if (printNum1 > 0)
                            {
                                DataRow newRow = result.Rows.Add();
                                foreach (PrintEx item in listObj)
                                {
                                    newRow[item.FieldName] = Utils.ToStringEx(dgItem[item.FieldName, i].Value, false); ;
                                }
                            }
                        }

                    }
                }


            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmDCommon), ex);
            }
            return result;
        }


        /// <summary>
        /// 把DgView转化成DataTable
        /// </summary>
        /// <param name="dgItem"></param>
        /// <returns></returns>
        public static DataTable DataGridViewToDataTab(DataGridView dgItem)
        {
            // Copies every grid column by its Name as string values, one table row per grid row.
            // Any failure is logged and returns the table built so far.
            DataTable result = new DataTable();
            try
            {
                List<string> listColumn = new List<string>();
                foreach (DataGridViewColumn item in dgItem.Columns)
                {
                    result.Columns.Add(item.Name);
                    listColumn.Add(item.Name);
                }

                // Rows.Count includes the new-row placeholder when the grid allows adding rows, so
                // that row is copied as well.
                for (int j = 0; j < dgItem.Rows.Count; j++)
                {
                    DataRow newRow = result.Rows.Add();
                    foreach (string item in listColumn)
                    {
                        newRow[item] = Utils.ToStringEx(dgItem[item, j].Value,false);
                    }
                }


            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmDCommon), ex);
            }
            return result;
        }
    }
}
