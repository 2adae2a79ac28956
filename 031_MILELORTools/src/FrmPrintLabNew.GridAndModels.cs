/*
 * Turns the selected rows of the DGItem label grid into a flat print table, and drives preview,
 * template design, item search and package switching for the label printing form. GetDGData()
 * expands each selected grid row into one table row per label. The preview handler stores that
 * table in dtPrintData, loads the chosen XML template, sizes pages from it and shows printDoc, and
 * GetDGData(page, pageSize) slices dtPrintData one page at a time. The search, item picker and
 * stock-in dialogs all pass chosen items to AddItem; search first applies branch prices through
 * GetbranchPrice. Changing the unit combo cell swaps a row between its small and big package
 * barcodes and prices, and keeps the unhalved prices in vip_prcOld and sale_prcOld.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using MILELOR.Tools.BLL;
using MILELOR.Tools.Device;
using MILELOR.Tools.Model;
using MILELOR.Cloud.POS;
using MILELOR.Utility;

namespace MILELOR.Tools
{
    #region 网点价格设置
    public partial class FrmPrintLabNew : FrmBase
    {
        /// <summary>
        /// 绑定打印数据
        /// </summary>
        /// <returns></returns>
        private DataTable GetDGData()
        {
            // Builds the print table by walking every DGItem row. Only rows whose ColSeled cell
            // holds true are used, and each one is copied into as many table rows as it needs
            // labels, so the row count of the result equals the number of labels. Columns are
            // added without a type and therefore hold strings, so decimals such as halved prices
            // are stored as text. Any exception is logged, and the rows built up to that point are
            // returned, so a caller can receive a partial table.
            var GetDGData = new DataTable();
            bool bSeled = false;
            int barqty = 0;
            try
            {
                // Moves focus back to the search box before the table is built.
                this.txtSechkey.Focus();
                GetDGData.Columns.Add("order_num");
                GetDGData.Columns.Add("item_barcode");
                GetDGData.Columns.Add("item_subno");      //数据源货号
                GetDGData.Columns.Add("item_name");
                GetDGData.Columns.Add("cls_no");
                GetDGData.Columns.Add("brand_no");
                GetDGData.Columns.Add("sale_prc");
                GetDGData.Columns.Add("vip_prc");
                GetDGData.Columns.Add("in_prc");
                GetDGData.Columns.Add("item_size");
                GetDGData.Columns.Add("unit_no");
                GetDGData.Columns.Add("brand_name");
                GetDGData.Columns.Add("sup_name");
                GetDGData.Columns.Add("org_prc");
                GetDGData.Columns.Add("item_area");
                GetDGData.Columns.Add("sup_no");
                GetDGData.Columns.Add("cust_no");
                GetDGData.Columns.Add("cust_name");
                // The column set depends on isCloth. Clothing labels get colour, size and fabric
                // columns, and other labels get valid_days instead. Each of the two fill branches
                // below writes only the columns that exist in its own mode.
                if (isCloth == true)
                {
                    GetDGData.Columns.Add("color_name");
                    GetDGData.Columns.Add("cm_name");
                    GetDGData.Columns.Add("colorcm_bar");
                    GetDGData.Columns.Add("fabric");
                    GetDGData.Columns.Add("base_fabric");
                }
                else
                {
                    GetDGData.Columns.Add("valid_days");
                }
                GetDGData.Columns.Add("item_memo");
                GetDGData.Columns.Add("str_memo1");
                GetDGData.Columns.Add("str_memo2");
                GetDGData.Columns.Add("str_memo3");
                GetDGData.Columns.Add("num_memo1");
                GetDGData.Columns.Add("num_memo2");
                GetDGData.Columns.Add("num_memo3");
                GetDGData.Columns.Add("item_year");
                GetDGData.Columns.Add("item_season");
                GetDGData.Columns.Add("item_sex");
                GetDGData.Columns.Add("barAssist");
                GetDGData.Columns.Add("vip_prc2");
                GetDGData.Columns.Add("vip_prc3");
                GetDGData.Columns.Add("start_date");
                GetDGData.Columns.Add("end_date");
                GetDGData.Columns.Add("item_alias");
                GetDGData.Columns.Add("spec_vipprc");
                GetDGData.Columns.Add("stocknum");
                GetDGData.Columns.Add("item_id");
                GetDGData.Columns.Add("sale_memo");
                // Commits a pending cell edit so that a checkbox just ticked or a count just typed
                // is read with its new value.
                DGItem.EndEdit();
                // Both system parameters are read once per call. The value "1" turns on halving of
                // prices for items that IsWeight reports as weighed goods.
                string NewPrint = BizSysParam.GetValue(((int)SysParName.NewPrintOrgPirce).ToString());
                string WeightsPrice = BizSysParam.GetValue(((int)SysParName.WeightsPrice).ToString());  //不用单倍价
                //根据数量 进行打印数据表组装:逐条转换
                for (int i = 0; i < DGItem.RowCount; i++)
                {
                    // A null checkbox value counts as not selected.
                    if (DGItem["ColSeled", i].Value == null)
                        bSeled = false;
                    else
                        bSeled = (bool)DGItem["ColSeled", i].Value;
                    if (bSeled == true)
                    {
                        // Clothing rows expand by their colour and size entries, and other rows by
                        // a single label count.
                        if (isCloth == true)
                        {
                            // ColQtys holds entries separated by ';'. Each entry is four '_'
                            // separated fields, then a ':', then three '|' separated fields.
                            string xml = Utils.ToStringEx(DGItem["ColQtys", i].Value);
                            string[] xmllist = xml.Split(';');     //数组
                            int length = 0;
                            // An empty or whitespace ColQtys leaves length at zero, so that grid
                            // row adds no labels.
                            if (xmllist != null && xmllist.Length > 0 && !string.IsNullOrWhiteSpace(xml))
                            {
                                length = xmllist.Length;
                            }
                            for (int j = 0; j < length; j++)  //2013/8/28 给超宽模式的标签走，循环条数由颜色数改为按颜尺码的条数
                            {
                                // Blank entries, such as the one after a trailing ';', are
                                // skipped.
                                string strTmp = string.IsNullOrEmpty(xmllist[j]) ? "" : xmllist[j].Trim();
                                if (strTmp == "")
                                    continue;
                                // An entry whose first '_' field converts to zero is skipped. For
                                // example, 1_3_5_B01:2|Red|M gives colour-size barcode B01, two
                                // labels, colour name Red and size name M. An entry with fewer
                                // fields throws, and the outer catch then ends the whole build.
                                if (Utils.ToIntEx(xmllist[j].Split(':')[0].Split('_')[0]) == 0)
                                    continue;
                                int iColorID = Utils.ToIntEx(xmllist[j].Split(':')[0].Split('_')[1]);
                                int iCmID = Utils.ToIntEx(xmllist[j].Split(':')[0].Split('_')[2]);
                                string barcolorcm = Utils.ToStringEx(xmllist[j].Split(':')[0].Split('_')[3]);
                                // The count after ':' decides how many identical rows this colour
                                // and size adds. Zero or a negative count adds none.
                                int print = Utils.ToIntEx(xmllist[j].Split(':')[1].Split('|')[0]);      //张数
                                string colorname = Utils.ToStringEx(xmllist[j].Split(':')[1].Split('|')[1]);
                                string cmname = Utils.ToStringEx(xmllist[j].Split(':')[1].Split('|')[2]);
                                for (int k = 0; k < print; k++)         //打印张数
                                {
                                    DataRow dr = GetDGData.Rows.Add();

                                    dr["order_num"] = DGItem["Col_No", i].Value;                      //单号
                                    dr["item_barcode"] = DGItem["item_barcode", i].Value;             //定价条码
                                    dr["item_subno"] = DGItem["item_subno", i].Value;                 //货号
                                    dr["item_name"] = DGItem["item_name", i].Value;                   //商品名称
                                    dr["cls_no"] = DGItem["cls_no", i].Value;                         //门店类别
                                    dr["brand_no"] = DGItem["brand_no", i].Value;                     //门店品牌
                                    dr["sale_prc"] = DGItem["sale_prc", i].Value;                     //门店单价
                                    dr["vip_prc"] = DGItem["vip_prc", i].Value;                       //会员价
                                    // For weighed items with WeightsPrice on, the member price is
                                    // taken from vip_prcOld and halved, so 20 becomes 10.
                                    // ChangeClsNoIndex stores the unhalved value in that column.
                                    // Reading the Old column means a value already halved in the
                                    // grid is not halved a second time.
                                    if (WeightsPrice == "1" && IsWeight(Utils.ToIntEx(DGItem["item_id", i].Value)))      //参数为真，并且为称重商品
                                    {
                                        dr["vip_prc"] = Utils.ToDecimal(DGItem["vip_prcOld", i].Value) / 2;
                                        dr["spec_vipprc"] = Utils.ToDecimal(DGItem["spec_vipprcOld", i].Value) / 2;
                                    }
                                    dr["item_size"] = DGItem["item_size", i].Value;                   //商品规格
                                    dr["unit_no"] = DGItem["unit_no", i].Value;                       //商品单位
                                    dr["brand_name"] = DGItem["brand_name", i].Value;                 //门店品牌
                                    dr["sup_name"] = DGItem["sup_name", i].Value;                     //供应商名称             
                                    dr["cust_name"] = DGItem["cust_name", i].Value;                     //客户名称
                                    dr["cust_no"] = DGItem["cust_no", i].Value;                         //客户编码
                                    // The colour name, size name and colour-size barcode come from
                                    // the ColQtys entry rather than from grid columns, so each
                                    // colour and size prints its own values.
                                    dr["color_name"] = colorname;         //颜色名称---
                                    dr["cm_name"] = cmname;               //尺码名称
                                    dr["fabric"] = DGItem["fabric", i].Value;                         //面料
                                    dr["base_fabric"] = DGItem["base_fabric", i].Value;               //底料
                                    dr["colorcm_bar"] = barcolorcm;       //颜色和尺码条码
                                    dr["item_area"] = DGItem["item_area", i].Value;                   //产地栏位
                                    // Unlike the branch for other goods, this branch copies
                                    // orgSalePrc without halving and leaves barAssist, vip_prc2
                                    // and vip_prc3 unset.
                                    dr["org_prc"] = DGItem["orgSalePrc", i].Value;                    //原价栏位
                                    dr["sup_no"] = DGItem["sup_no", i].Value;                         //供应商代码
                                    dr["str_memo1"] = DGItem["str_memo1", i].Value;                   //扩展字符串
                                    dr["str_memo2"] = DGItem["str_memo2", i].Value;                   //扩展字符串
                                    dr["str_memo3"] = DGItem["str_memo3", i].Value;                   //扩展字符串
                                    dr["num_memo1"] = DGItem["num_memo1", i].Value;                   //扩展数值字段
                                    dr["num_memo2"] = DGItem["num_memo2", i].Value;                   //扩展数值字段
                                    dr["num_memo3"] = DGItem["num_memo3", i].Value;                   //扩展数值字段
                                    dr["item_memo"] = DGItem["item_memo", i].Value;                   //商品备注字段
                                    dr["item_year"] = DGItem["col_itemyear", i].Value;                  //年份
                                    dr["item_season"] = DGItem["col_itemseason", i].Value;              //季节
                                    dr["item_sex"] = DGItem["col_itemsex", i].Value;                    //性别

                                    dr["start_date"] = DGItem["start_date", i].Value;               //生产日期
                                    dr["end_date"] = DGItem["end_date", i].Value;                   //失效日期
                                    dr["item_alias"] = DGItem["item_alias", i].Value;               //商品名称
                                    // This assignment runs after the halving block, so it only
                                    // fills spec_vipprc when that block has not set it.
                                    if (dr["spec_vipprc"] == DBNull.Value)
                                        dr["spec_vipprc"] = DGItem["spec_vipprc", i].Value;
                                    dr["stocknum"] = Utils.ToDecimal(DGItem["stock", i].Value);      //新增该字段，供打印库存量
                                    dr["item_id"] = Utils.ToIntEx(DGItem["item_id", i].Value);
                                    // in_prc is written only when the grid cell is not null, so an
                                    // empty purchase price stays DBNull instead of going through
                                    // Utils.ToDecimal.
                                    if (DGItem["in_prc", i].Value != null)
                                        dr["in_prc"] = Utils.ToDecimal(DGItem["in_prc", i].Value);               //进价栏位
                                    dr["sale_memo"] = Utils.ToStringEx(DGItem["col_sheet_memo", i].Value);          //销售描述
                                }
                            }
                        }
                        else
                        {
                            // For goods other than clothing, the label count comes from
                            // ColprintNum. Zero or a negative count yields no rows.
                            barqty = Utils.ToIntEx(DGItem["ColprintNum", i].Value);
                            for (int j = 0; j < barqty; j++)             //打印的条数
                            {
                                DataRow dr = GetDGData.Rows.Add();

                                dr["order_num"] = DGItem["Col_No", i].Value;                      //单号
                                dr["item_barcode"] = DGItem["item_barcode", i].Value;             //定价条码
                                dr["item_subno"] = DGItem["item_subno", i].Value;                 //货号
                                dr["item_name"] = DGItem["item_name", i].Value;                   //商品名称
                                dr["cls_no"] = DGItem["cls_no", i].Value;                         //门店类别
                                dr["brand_no"] = DGItem["brand_no", i].Value;                     //门店品牌
                                dr["sale_prc"] = DGItem["sale_prc", i].Value;                     //门店单价
                                dr["vip_prc"] = DGItem["vip_prc", i].Value;                       //会员价
                                // This is the same halving as in the clothing branch: vip_prc and
                                // spec_vipprc are taken from their Old columns and halved.
                                if (WeightsPrice == "1" && IsWeight(Utils.ToIntEx(DGItem["item_id", i].Value)))      //参数为真，并且为称重商品
                                {
                                    dr["vip_prc"] = Utils.ToDecimal(DGItem["vip_prcOld", i].Value) / 2;
                                    dr["spec_vipprc"] = Utils.ToDecimal(DGItem["spec_vipprcOld", i].Value) / 2;

                                }

                                dr["item_id"] = Utils.ToIntEx(DGItem["item_id", i].Value);
                                if (DGItem["in_prc", i].Value != null)
                                    dr["in_prc"] = Utils.ToDecimal(DGItem["in_prc", i].Value);               //进价栏位

                                dr["item_size"] = DGItem["item_size", i].Value;                   //商品规格
                                dr["unit_no"] = DGItem["unit_no", i].Value;                       //商品单位
                                dr["brand_name"] = DGItem["brand_name", i].Value;                 //门店品牌
                                dr["sup_name"] = DGItem["sup_name", i].Value;                     //供应商名称
                                dr["cust_name"] = DGItem["cust_name", i].Value;                     //客户名称
                                dr["cust_no"] = DGItem["cust_no", i].Value;                         //客户编码
                                dr["item_area"] = DGItem["item_area", i].Value;                   //产地栏位
                                dr["org_prc"] = DGItem["orgSalePrc", i].Value;                    //原价栏位
                                // Only this branch halves the original price, and it is switched
                                // by NewPrint rather than WeightsPrice. For example, an orgSalePrc
                                // of 12 on a weighed item prints as 6.
                                if (NewPrint == "1" && IsWeight(Utils.ToIntEx(DGItem["item_id", i].Value)))      //参数为真，并且为称重商品
                                    dr["org_prc"] = Utils.ToDecimal(DGItem["orgSalePrc", i].Value) / 2;

                                dr["sup_no"] = DGItem["sup_no", i].Value;                         //供应商代码
                                dr["str_memo1"] = DGItem["str_memo1", i].Value;                   //扩展字符串
                                dr["str_memo2"] = DGItem["str_memo2", i].Value;                   //扩展字符串
                                dr["str_memo3"] = DGItem["str_memo3", i].Value;                   //扩展字符串
                                dr["num_memo1"] = DGItem["num_memo1", i].Value;                   //扩展数值字段
                                dr["num_memo2"] = DGItem["num_memo2", i].Value;                   //扩展数值字段
                                dr["num_memo3"] = DGItem["num_memo3", i].Value;                   //扩展数值字段
                                dr["item_memo"] = DGItem["item_memo", i].Value;                   //商品备注字段
                                dr["item_year"] = DGItem["col_itemyear", i].Value;                  //年份
                                dr["item_season"] = DGItem["col_itemseason", i].Value;              //季节
                                dr["item_sex"] = DGItem["col_itemsex", i].Value;                    //性别
                                dr["barAssist"] = DGItem["barAssist", i].Value;                     //辅助码
                                dr["vip_prc2"] = DGItem["vip_prc2", i].Value;                       //会员价
                                dr["vip_prc3"] = DGItem["vip_prc3", i].Value;                       //会员价
                                dr["start_date"] = DGItem["start_date", i].Value;               //生产日期
                                dr["end_date"] = DGItem["end_date", i].Value;                   //失效日期
                                // valid_days exists only in the table for non-clothing labels,
                                // which is why only this branch writes it.
                                dr["valid_days"] = DGItem["valid_days", i].Value;                   //有效期
                                dr["item_alias"] = DGItem["item_alias", i].Value;               //商品名称
                                // This also runs after the halving block above, so it only fills
                                // spec_vipprc when that block has not set it.
                                if (dr["spec_vipprc"] == DBNull.Value)
                                    dr["spec_vipprc"] = DGItem["spec_vipprc", i].Value;
                                dr["stocknum"] = Utils.ToDecimal(DGItem["stock", i].Value);      //新增该字段，供打印库存量
                                dr["sale_memo"] = Utils.ToStringEx(DGItem["col_sheet_memo", i].Value);          //销售描述
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmPrintLabNew), ex);
            }
            return GetDGData;
        }

        /// <summary>
        /// Returns one page of dtPrintData, with pages numbered from zero. Taking pageSize * (page
        /// + 1) rows and then skipping pageSize * page leaves exactly that page. For example, page
        /// 2 with pageSize 10 takes 30 rows and skips 20, giving rows 20 to 29. The last page holds
        /// whatever rows remain.
        /// </summary>
        private DataTable GetDGData(int page, int pageSize)
        {
            DataTable dtprintdata;
            dtprintdata = new DataTable();
            try
            {
                // When dtPrintData is null, an empty table without columns is returned.
                if (dtPrintData != null)
                {
                    // 先按相应的页码取出源数据中当页要显示的数据，对其进行绑定
                    var par = (from dtdata in dtPrintData.AsEnumerable()

                               select dtdata).Take(pageSize *(page+1)).Skip(pageSize * page);
                    // CopyToDataTable throws when the page has no rows, for instance a page past
                    // the end of the data. The exception is logged and the empty table is
                    // returned.
                    dtprintdata = par.CopyToDataTable();
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmPrintLabNew), ex);
            }
            return dtprintdata;
        }
        #region 事件
        /// <summary>
        /// 预览
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolpreview1_Click(object sender, EventArgs e)
        {
            // Counts the labels and rebuilds dtPrintData. It then checks the selection, the
            // template name and the template file, records history, and sizes pages from the
            // template. dtPrintData is rebuilt before the checks, so it reflects the current grid
            // even when the preview is refused.
            try
            {
                //根据不同的模板来赋值 
                int printcount = GetPrintCount();
                dtPrintData = GetDGData();     //绑定数据
                // A label count of zero or less stops the preview with a message.
                if (!(printcount > 0))
                {
                    MessageBoxEx.Show("没有选择任何行", "", false);
                    return;
                }
                string labmold = cmbModel.Text;        //标签名称
                if (string.IsNullOrEmpty(labmold))
                {
                    MessageBoxEx.Show("没有选择模版", "", false);
                    return;
                }
                xmlpath = Path.Combine(CurProc.AppDir, "PrintLabMold", labmold + ".xml");        //xml路径
                if (!File.Exists(xmlpath))
                {
                    MessageBoxEx.Show("模版文件没有找到！", "", false);
                    return;
                }
                // History is written once all checks pass and before the template is parsed, so a
                // template that then fails to load still leaves a history entry.
                AddHistory(dtPrintData);     //插入打印记录
                this.ulistXML = (UlistXml)Xml.Load(typeof(MILELOR.Tools.Model.UlistXml), xmlpath);
                // Label rows per page are the usable height (page height minus top margin) divided
                // by the label height. Labels per page multiply that by LableNum. With PageHeight
                // 300, PageUpMargin 20 and LableHeight 40 that gives 7 rows, and with LableNum 3
                // pageSize is 21.
                int hp = Utils.ToIntEx((ulistXML.PageHeight - ulistXML.PageUpMargin) / ulistXML.LableHeight); //打印纸页高

                pageSize = hp * Utils.ToIntEx(ulistXML.LableNum);                   //页大小PageSize
                // Dividing by 1.0 makes the division floating point, so Math.Ceiling can round a
                // partial page up. For example, 50 labels at pageSize 21 give 2.38, hence 3 pages.
                // Both results are kept in the form's pageSize and pageCount fields.
                pageCount = Utils.ToIntEx(Math.Ceiling(Utils.ToDecimal(printcount / 1.0 / pageSize)));  //  PageCount
                PrintPreviewDialog prvDlg = new PrintPreviewDialog();
                // The paper size is always named A4, but its width and height come from the
                // template, converted from millimetres by mmtopix.
                printDoc.DefaultPageSettings.PaperSize = new PaperSize("A4", mmtopix(Utils.ToIntEx(ulistXML.PageWidth)), mmtopix(Utils.ToIntEx(ulistXML.PageHeight)));    //A4纸张打印······;模版数据（水晶报表默认值为A4，XML转换为像素计算）
                ((Form)prvDlg).WindowState = FormWindowState.Maximized;
                prvDlg.Document = printDoc;
                prvDlg.ShowDialog((IWin32Window)this);
                prvDlg.Dispose();
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmPrintLabNew), ex);
                MessageBoxEx.Show("打印出错," + ex.Message, "", false);
            }
        }
        /// <summary>
        /// 键盘事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmPrintLab_KeyDown(object sender, KeyEventArgs e)
        {
            // Escape saves the template name through SaveModelName before closing, in the same
            // order as btnClose_Click.
            if (e.KeyCode == Keys.Escape)
            {
                SaveModelName();
                Close();
            }
        }
        /// <summary>
        /// 标签设计
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolDeMold_Click(object sender, EventArgs e)
        {
            try
            {
                // The designer opens only while chkIsBarPrint is unchecked. Otherwise the user is
                // shown a message.
                if (chkIsBarPrint.Checked == false)
                {
                    string labmold = this.cmbModel.Text;
                    // The built-in A4Default template cannot be edited. Answering Yes opens the
                    // designer and calls its toolNew_Click directly, so it starts on a new
                    // template.
                    if (labmold == "A4Default")
                    {
                        DialogResult result = MessageBoxEx.Show(this, "默认模板不能设计，您是否新建模板？", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                        if (result == DialogResult.Yes)
                        {
                            FrmBarCodeDe frmDe = new FrmBarCodeDe(DesignType.PrintNewLabel, labmold);
                            // ShowLabModel is the BindModel callback, so a template name passed
                            // back by the designer is rebound and shown here.
                            frmDe.BindModel += ShowLabModel;
                            frmDe.toolNew_Click(null, null);
                            frmDe.ShowDialog();
                            frmDe.Hide();
                            frmDe.Dispose();
                        }
                    }
                    else
                    {
                        // Any other template name is opened in the designer as it is.
                        FrmBarCodeDe frmDe = new FrmBarCodeDe(DesignType.PrintNewLabel, labmold);
                        frmDe.BindModel += ShowLabModel;
                        frmDe.ShowDialog();
                        frmDe.Dispose();
                    }
                }
                else
                    MessageBoxEx.Show("开启新打印的模式下不能旧打印设计!", "", false);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmPrintLabNew), ex);
            }
        }
        /// <summary>
        /// 显示具体的模版
        /// </summary>
        /// <param name="modelName"></param>
        private void ShowLabModel(string modelName)
        {
            // A null or blank name is ignored. Otherwise the template list is rebound first, and
            // then the name is set as the text of cmbModel.
            if (!string.IsNullOrWhiteSpace(modelName))
            {
                BindLabModel(modelName);
                cmbModel.Text = modelName;
            }
        }
        /// <summary>
        /// 另存为
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolDDB_Click(object sender, EventArgs e)
        {
        }

        private void toolDDB_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
        }
        /// <summary>
        /// 模板列表图标
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolMoldName_Click(object sender, EventArgs e)
        {
            // Places conMenu just below the toolbar. y adds the toolbar's top and height to the
            // form's screen position. x moves past the widths of toolInStore, toolMoldTile,
            // toolNewPrint, toolpfxs and toolDel.
            int y = this.Location.Y + toolMain.Location.Y + toolMain.Height;
            int x = this.Location.X + toolMain.Location.X + toolInStore.Width + toolMoldTile.Width + toolNewPrint.Width + toolpfxs.Width + toolDel.Width;

            System.Drawing.Point p = new System.Drawing.Point(x, y);
            conMenu.Show(p);
        }
        /// <summary>
        /// 选择添加商品
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolSelItem_Click(object sender, EventArgs e)
        {
            try
            {
                // The picker gets its parameters from GetStockParam and hands chosen items to
                // AddItem, the same entry point used by search and stock-in.
                FrmSelItemInfo frmsel = new FrmSelItemInfo();     //选择商品对话框
                frmsel.GetParam += GetStockParam;
                frmsel.SelItem += AddItem;             //绑定点击选中后委托的方法
                frmsel.ShowDialog();
                frmsel.Dispose();

            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmPrintLabNew), ex);
            }
        }
        #region 标签模板
        /// <summary>
        /// 主菜单项的点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void conMenu_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // The clicked menu item's Name, not its Text, is used as the template name. Items
            // without a Name are ignored.
            string moldName = e.ClickedItem.Name;
            if (!string.IsNullOrEmpty(moldName))
            {
                //选择了模板名称之后显示
                this.toolMoldName.Text = moldName;
                InitLabMold(moldName);     //给模板赋值
            }
        }
        #endregion
        /// <summary>
        /// 选择全部
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkSelAll_CheckedChanged(object sender, EventArgs e)
        {
            // Writes the check box state to the ColSeled cell of every grid row.
            bool bSel = this.chkSelAll.Checked;
            for (int i = 0; i < this.DGItem.Rows.Count; i++)
            {
                DGItem["ColSeled", i].Value = bSel;
            }
        }
        /// <summary>
        /// 删除当前选中行
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolDel_Click(object sender, EventArgs e)
        {
            try
            {
                // Commits a pending edit so that a checkbox ticked just before clicking delete is
                // seen.
                DGItem.EndEdit();
                // Rows are removed from the last to the first so that the remaining indices stay
                // valid. A row whose ColSeled is null counts as not selected.
                int iCount = this.DGItem.Rows.Count - 1;
                for (int i = iCount; i >= 0; i--)
                {
                    if (DGItem["ColSeled", i].Value is bool && (bool)DGItem["ColSeled", i].Value == true)
                    {
                        this.DGItem.Rows.Remove(DGItem.Rows[i]);
                    }
                }
                // TotalPrint runs once, after all removals.
                TotalPrint();
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmPrintLabNew), ex);
            }
        }
        /// <summary>
        /// 关闭界面
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnClose_Click(object sender, EventArgs e)
        {
            SaveModelName();
            Close();
        }
        /// <summary>
        /// 最小化
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnMin_Click(object sender, EventArgs e)
        {
            this.WindowState = FormWindowState.Minimized;
        }
        /// <summary>
        /// 最大化
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnMax_Click(object sender, EventArgs e)
        {
            // Any state other than Normal, including Minimized, switches back to Normal.
            if (this.WindowState == FormWindowState.Normal)
                this.WindowState = FormWindowState.Maximized;
            else
                this.WindowState = FormWindowState.Normal;
        }
        /// <summary>
        /// Double-clicking the toolbar toggles the window in the same way as btnMax_Click. Any
        /// exception from the state change is ignored.
        /// </summary>
        private void toolMain_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                if (this.WindowState == FormWindowState.Normal)
                {
                    this.WindowState = FormWindowState.Maximized;
                }
                else
                {
                    this.WindowState = FormWindowState.Normal;
                }
            }
            catch
            { }
        }
        /// <summary>
        /// 获取像素
        /// </summary>
        /// <param name="val"></param>
        /// <returns></returns>
        private int mmtopix(int val)
        {
            // Template sizes are whole millimetres. Multiplying by ten gives tenths of a
            // millimetre, which PrinterUnitConvert turns into display units of hundredths of an
            // inch. A width of 210 mm becomes 2100 tenths and about 827 display units.
            val = val * 10;
            return PrinterUnitConvert.Convert(val, PrinterUnit.TenthsOfAMillimeter, PrinterUnit.Display);
        }
        #region 查询
        /// <summary>
        /// 检索商品
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSech_Click(object sender, EventArgs e)
        {
            try
            {
                // The trimmed key is stored in _SearchKey. An empty key, or the placeholder hint
                // text, stops the search with a message.
                _SearchKey = this.txtSechkey.Text.Trim();
                if (string.IsNullOrWhiteSpace(_SearchKey) || this.txtSechkey.Text == "按条码、货号、拼音码、辅助码、品名检索")
                {
                    MessageBoxEx.Show(this, "检索关键字不能为空", "", false);
                    return;
                }
                // Only the first page of five matches is requested, and the key is read again from
                // the text box.
                bi_itemparam itemParam = new bi_itemparam();
                itemParam.sortid = SysPara.softid;
                itemParam.brand_no = SysPara.BranchNo;
                itemParam.sechkey = txtSechkey.Text.Trim();
                itemParam.pageIndex = 1;
                itemParam.pageSize = 5;
                itemParam.queryType = isQuery; //串码商品打印，打开而已
                var ls = new List<MILELOR.Tools.Model.bi_item>();
                // Regular items and special pack items are both collected. A null regular result
                // is replaced by an empty list before the pack items are appended.
                ls = bizIteminfo.GetItemInfoList(itemParam);     //商品档案-常规
                if (ls == null)
                    ls = new List<MILELOR.Tools.Model.bi_item>();
                ls.AddRange(bizIteminfo.GetSpcePackItem(itemParam));      //特种打包商品相关-由原来走供应商变为直接走商户,增加主条码
                //获取库存
                if (rdbYes.Checked == true)
                {
                    List<bi_item> itemList = new List<bi_item>();
                    if (ls != null && ls.Count > 0)
                    {
                        foreach (bi_item item in ls)
                        {
                            PosDownCheckParam posParam = new PosDownCheckParam();
                            posParam.softId = SysPara.softid;
                            posParam.branchNo = SysPara.BranchNo;
                            posParam.sechkey = Utils.ToStringEx(item.item_id);
                            posParam.IsCheck = false;
                            posParam.IsStock = true;
                            posParam.TableName = "jxc_stock";   //对标库存
                            // Clothing stock is read from jxc_stockmore instead of jxc_stock.
                            if (isCloth == true)
                                posParam.TableName = "jxc_stockmore";     //对标服装更多库存
                            posParam.queryType = this.isQuery;
                            BizCheckData bizCheckData = new BizCheckData();
                            List<CheckDown> cklist = new List<CheckDown>();
                            cklist = bizCheckData.GetCheckData(posParam);
                            if (cklist != null && cklist.Count > 0)
                            {
                                item.item_stock = cklist[0].stock;
                                itemList.Add(item);
                            }
                        }
                    }
                    // ls is replaced even when the filtered list is empty, so a search where no
                    // item has stock rows adds nothing.
                    ls = itemList;
                }

                // searchNum holds the typed text while AddItem runs and is reset afterwards. The
                // text box is cleared before prices are looked up.
                searchNum = txtSechkey.Text;
                txtSechkey.Text = "";
                List<MILELOR.Tools.Model.bi_item> itemlist = GetbranchPrice(ls);
                MILELOR.Tools.Model.bi_item resItem = null; ;
                // When nothing matches, no item is added.
                if (itemlist.Count > 0)
                {
                    if (itemlist.Count > 1)
                    {
                        // With several matches, the user picks one in FrmSelItem, and its
                        // iSelItemId is used as an index into itemlist. Cancelling disposes the
                        // dialog and returns before searchNum is reset.
                        FrmSelItem frm = new FrmSelItem(itemlist);
                        if (frm.ShowDialog() == DialogResult.OK)
                        {
                            resItem = itemlist[frm.iSelItemId];
                            frm.Dispose();
                        }
                        else
                        {
                            frm.Dispose();
                            return;
                        }
                    }
                    else if (itemlist.Count == 1)
                    {
                        resItem = itemlist[0];
                    }
                    List<bi_item> itemlistx = new List<bi_item>();
                    // The sale price set by GetbranchPrice is replaced with the value from
                    // GetSalePrice before the single chosen item is passed to AddItem.
                    resItem.sale_prc = Utils.ToDecimal(GetSalePrice(resItem).Value);
                    itemlistx.Add(resItem);
                    AddItem(itemlistx, string.Empty, false);
                    this.txtSechkey.Focus();
                }
                searchNum = "";
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmPrintLabNew), ex);
            }
        }

        /// <summary>
        /// Applies branch prices for eight price codes, four for the regular package and four for
        /// the big package. A price is overwritten only when its lookup reports bResult, so a
        /// failed lookup keeps the item's existing value. Items are changed in place and the same
        /// objects are returned. If a lookup throws, only the items finished before it are
        /// returned.
        /// </summary>
        private List<bi_item> GetbranchPrice(List<bi_item> listitem)
        {
            List<bi_item> rls = new List<bi_item>();
            try
            {
                foreach (bi_item item in listitem)
                {
                    SalePriceRet ret = BizPrice.GetbranchPrice(item, "AS");       //门店售价
                    if (ret.bResult)
                    {
                        item.sale_prc = ret.Price.Value;
                    }
                    ret = BizPrice.GetbranchPrice(item, "AV");             //门店会员价
                    if (ret.bResult)
                    {
                        item.vip_prc = ret.Price.Value;
                    }
                    ret = BizPrice.GetbranchPrice(item, "AV2");            //门店会员价2
                    if (ret.bResult)
                    {
                        item.vip_prc2 = ret.Price.Value;
                    }
                    ret = BizPrice.GetbranchPrice(item, "AV3");                //门店会员价3
                    if (ret.bResult)
                    {
                        item.vip_prc3 = ret.Price.Value;
                    }

                    ret = BizPrice.GetbranchPrice(item, "BS");       //大包装门店售价
                    if (ret.bResult)
                    {
                        item.big_saleprc = ret.Price.Value;
                    }
                    ret = BizPrice.GetbranchPrice(item, "BV");             //大包装门店会员价
                    if (ret.bResult)
                    {
                        item.big_vipprc = ret.Price.Value;
                    }
                    ret = BizPrice.GetbranchPrice(item, "BV2");            //大包装门店会员价2
                    if (ret.bResult)
                    {
                        item.big_vipprc2 = ret.Price.Value;
                    }
                    ret = BizPrice.GetbranchPrice(item, "BV3");                //大包装门店会员价3
                    if (ret.bResult)
                    {
                        item.big_vipprc3 = ret.Price.Value;
                    }
                    rls.Add(item);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmPrintLabNew), ex);
            }
            return rls;
        }
        /// <summary>
        /// 查询框下回车为单据搜索 2013-4-28
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtSechkey_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter in the search box runs the same search as the search button.
            if (e.KeyCode == Keys.Return)
            {
                this.btnSech_Click(sender, e);
            }
        }
        #endregion
        #region 进货入库 选择商品
        /// <summary>
        /// 进货入库窗口选择商品实现
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolInStore_Click(object sender, EventArgs e)
        {
            try
            {
                // The rdbYes state is passed to FrmInStore. That dialog uses the same
                // GetStockParam and AddItem hooks as the item picker.
                bool isVZero = rdbYes.Checked;
                FrmInStore frmsel = new FrmInStore(isVZero);     //给进货入库的模块传值
                frmsel.GetParam += GetStockParam;                 //委托  把商品选择框里面选择信息得到  
                frmsel.SelItem += AddItem;                  //绑定添加商品的方法,将进货入库的模块勾选的信息显示在这里的DataGridView显示
                frmsel.ShowDialog();
                frmsel.Dispose();
            }
            catch (Exception ex)
            {
                MILELOR.Utility.Log.WriteLog(typeof(FrmPrintLabNew), ex);
            }
        }
        #endregion
        #endregion

        private void toolSelItem_Click_1(object sender, EventArgs e)
        {
            // A second click handler that forwards to toolSelItem_Click.
            toolSelItem_Click(sender, e);
        }

        private void DGItem_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            try
            {
                // The handler is detached before it is attached, so a reused combo box carries
                // it only once.
                if (DGItem.CurrentCell.RowIndex != -1 && DGItem.CurrentCell.ColumnIndex == DGItem.Columns["unit_no"].Index)        //单位
                {
                    if (DGItem.CurrentCell.EditType.Name == "DataGridViewComboBoxEditingControl")
                    {
                        ((System.Windows.Forms.ComboBox)e.Control).SelectedIndexChanged -= new EventHandler(SelectedIndexChanged);
                        ((System.Windows.Forms.ComboBox)e.Control).SelectedIndexChanged += new EventHandler(SelectedIndexChanged);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmPrintLabNew), ex);
            }
        }

        private void SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                System.Windows.Forms.ComboBox cb = sender as ComboBox;
                // The row comes from the editing control's EditingControlRowIndex. The combo's
                // SelectedIndex picks the package: 0 for small, 1 for big.
                int Index = ((System.Windows.Forms.DataGridViewComboBoxEditingControl)sender).EditingControlRowIndex;      //要切换的值
                ChangeClsNoIndex(Index, cb.SelectedIndex);
                // The Leave handler is detached first so it is attached only once.
                cb.Leave -= new EventHandler(Combox_Leave);
                cb.Leave += new EventHandler(Combox_Leave);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmPrintLabNew), ex);
            }
        }

        /// <summary>
        /// Copies one package's barcode, prices and original price from its small_ or big_ columns
        /// into the shown columns of row m. num 0 selects the small package and 1 the big one; any
        /// other value changes nothing. Exceptions are swallowed without logging.
        /// </summary>
        private void ChangeClsNoIndex(int m, int num)
        {
            try
            {
                if (num == 0)                                    //如果选中的小包装
                {
                    decimal small_saleprc = Utils.ToDecimal(DGItem["small_saleprc", m].Value);
                    decimal small_vipprc = Utils.ToDecimal(DGItem["small_vipprc", m].Value);
                    int itemid = Utils.ToIntEx(DGItem["item_id", m].Value);
                    DGItem["item_barcode", m].Value = DGItem["small_barcode", m].Value;
                    DGItem["sale_prc", m].Value = DGItem["small_saleprc", m].Value;
                    DGItem["orgSalePrc", m].Value = DGItem["small_orgprc", m].Value;
                    // orgUnit takes the unit_no value the combo has just set.
                    DGItem["orgUnit", m].Value = DGItem["unit_no", m].Value;
                    DGItem["vip_prc", m].Value = DGItem["small_vipprc", m].Value;
                    // For weighed items the shown prices may be halved. NewPrint halves the sale
                    // price and WeightsPrice halves the member price, each independently. With a
                    // small sale price of 8 and NewPrint on, 4 is shown while sale_prcOld keeps 8.
                    if (IsWeight(itemid)) //称重商品单倍价问题；参数控制 start
                    {
                        string NewPrint = BizSysParam.GetValue(((int)SysParName.NewPrintOrgPirce).ToString());      //参数4001控制
                        string WeightsPrice = BizSysParam.GetValue(((int)SysParName.WeightsPrice).ToString());  //参数4002控制
                        if (NewPrint == "1")
                            DGItem["sale_prc", m].Value = small_saleprc / 2;          //不用单倍价的时候
                        if (WeightsPrice == "1")
                            DGItem["vip_prc", m].Value = small_vipprc / 2;          //不用单倍价的时候
                    }
                    //称重商品单倍价问题 end
                    DGItem["vip_prc2", m].Value = DGItem["small_vipprc2", m].Value;
                    DGItem["vip_prc3", m].Value = DGItem["small_vipprc3", m].Value;
                    // The Old columns get the unhalved values. GetDGData halves vip_prcOld for the
                    // printed member price.
                    DGItem["vip_prcOld", m].Value = small_vipprc;                   //记录原始会员价
                    DGItem["sale_prcOld", m].Value = small_saleprc;                  //记录原始售价
                    // AddItemTuple receives the row, the item id, the small package's bar_qty and
                    // the code A.
                    AddItemTuple(m, Utils.ToIntEx(DGItem["item_id", m].Value), Utils.ToIntEx(DGItem["bar_qty", m].Value), "A");
                }
                else if (num == 1)                              //如果选中的大包装
                {
                    decimal big_saleprc = Utils.ToDecimal(DGItem["big_saleprc", m].Value);
                    decimal big_vipprc = Utils.ToDecimal(DGItem["big_vipprc", m].Value);
                    int itemid = Utils.ToIntEx(DGItem["item_id", m].Value);
                    DGItem["item_barcode", m].Value = DGItem["big_barcode", m].Value;
                    DGItem["sale_prc", m].Value = DGItem["big_saleprc", m].Value;
                    DGItem["orgSalePrc", m].Value = DGItem["big_orgprc", m].Value;
                    DGItem["orgUnit", m].Value = DGItem["unit_no", m].Value;
                    DGItem["vip_prc", m].Value = DGItem["big_vipprc", m].Value;
                    if (IsWeight(itemid)) //称重商品单倍价问题；参数控制
                    {
                        // The big package follows the same halving rules as the small package,
                        // applied to big_saleprc and big_vipprc.
                        string NewPrint = BizSysParam.GetValue(((int)SysParName.NewPrintOrgPirce).ToString());      //参数4001控制
                        string WeightsPrice = BizSysParam.GetValue(((int)SysParName.WeightsPrice).ToString());  //参数4002控制
                        if (NewPrint == "1")
                            DGItem["sale_prc", m].Value = big_saleprc / 2;          //不用单倍价的时候
                        if (WeightsPrice == "1")
                            DGItem["vip_prc", m].Value = big_vipprc / 2;          //不用单倍价的时候
                    }

                    DGItem["vip_prc2", m].Value = DGItem["big_vipprc2", m].Value;
                    DGItem["vip_prc3", m].Value = DGItem["big_vipprc3", m].Value;
                    DGItem["vip_prcOld", m].Value = big_vipprc;                   //记录原始会员价
                    DGItem["sale_prcOld", m].Value = big_saleprc;                  //记录原始售价
                    // The big package passes big_barqty and the code B to AddItemTuple.
                    AddItemTuple(m, Utils.ToIntEx(DGItem["item_id", m].Value), Utils.ToIntEx(DGItem["big_barqty", m].Value), "B");
                }
            }
            catch (Exception)
            {
            }
        }
    }
    #endregion
}
