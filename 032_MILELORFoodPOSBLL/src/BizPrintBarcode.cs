/*
 * Builds label prints for a sale and sends them to the IP label printer. RunIpLabelPrint checks
 * the label settings, turns the sale into a print master with GetIpPrintInfo, attaches the
 * original sale to it and passes it to RunLabelPrint. RunLabelPrint reads the sale back from that
 * master and makes one LabelDetail per unit of each labelled row, repeated for each configured
 * copy. It then wraps the labels in LabelMasterData, serializes them to JSON and runs the
 * BWPrintEditorReport steps in order: init, ready, load, exec print, free. Errors come back
 * through errMsg and are shown in a message box.
 */
using System;
using MILELOR.Food.Model;
using System.Collections.Generic;
using System.Data;
using MILELOR.Utility;
using MILELOR.Food.ControlEx;
using System.Linq;
using MILELOR.SrvProxy;
using MILELOR.Food.Model.PrintModel;

namespace MILELOR.Food.POS.BLL
{
    /// <summary>
    /// Has no fields; each call works only with its argument and the shared PosConfig label
    /// settings.
    /// </summary>
    public  class BizPrintBarcode
    {
        public static bool Print(List<pos_detail> details, List<pos_detailtaste> tastes, ref string errMsg)
        {
            return false;
        }

        public static bool Print(pos_master master, List<pos_detail> details, List<pos_detailtaste> tastes, ref string errMsg)
        {
            return false;
        }

        /// <summary>
        /// 打印标签
        /// </summary>
        /// <param name="obj"></param>
        public void RunIpLabelPrint(object obj)
        {
            // The argument must be a PosSaleParam; any other type makes the cast below throw, and
            // the catch shows and logs the error.
            try
            {
                // Returns without a message unless the label print mode is Ip and label printing
                // is switched on.
                if (!PosConfig.PosInstance.LabelSet.PrintType.Equals(PrintMode.Ip))
                    return;

                bool IsLabelPrint = false;
                IsLabelPrint = PosConfig.PosInstance.LabelSet.IsLabelPrint;

                if (!IsLabelPrint)
                    return;

                PosSaleParam posSale = (PosSaleParam)obj;

                // Only one master is built, and RunLabelPrint reads only the first element of the
                // list.
                List<pos_printmasterParam> paramLstCopy = new List<pos_printmasterParam>();
                pos_printmasterParam testparam = new pos_printmasterParam();
                testparam.print_type = Utils.ToStringEx(PrintType.Label);
                // GetIpPrintInfo dereferences posSale.master and posSale.details, so a sale
                // missing either throws into the catch below.
                GetIpPrintInfo(testparam, posSale);
                paramLstCopy.Add(testparam);
                // RunLabelPrint builds labels from the original sale rows (item, tastes and
                // master), not from the print details, so the sale has to travel with the master.
                testparam.PosSaleParam = posSale;//临时将这个结构传送到打印处
                string errMsg = string.Empty;

                // A zero or negative copy count is raised to 1 in the shared settings themselves,
                // so the change stays for later calls and for the copy loop in RunLabelPrint.
                if (PosConfig.PosInstance.LabelSet.LabelPrintNum <= 0)
                { 
                    PosConfig.PosInstance.LabelSet.LabelPrintNum = 1;
                }

                // GetIpPrintInfo makes one print detail per sale detail and always assigns a list,
                // so a sale with no rows stops here.
                List<pos_printdetailParam> details = paramLstCopy[0].details;
                if (details == null || !(details.Count > 0))
                {
                    errMsg = "请点餐后再打标签！";
                    return;
                }

                if (PosConfig.PosInstance.LabelSet.PrintType.Equals(PrintMode.Ip))
                {
                    RunLabelPrint(paramLstCopy, ref errMsg);
                }

                // Any message left by RunLabelPrint is shown, including the text of an exception
                // it caught.
                if (!string.IsNullOrEmpty(errMsg))
                {
                    MessageBoxEx.Show("打印标签失败:" + errMsg);
                }
                
            }
            catch (Exception exx)
            {
                MessageBoxEx.Show("打印标签失败:" + exx.Message);
                Log.WriteLog(typeof(BizPrint), exx);
            }
        }

        /// <summary>
        /// ip标签打印菜品标签信息
        /// </summary>
        /// <param name="paramLst"></param>
        /// <param name="errMsg"></param>
        private void RunLabelPrint(List<pos_printmasterParam> paramLst, ref string errMsg)
        {
            try
            {
                if (paramLst == null || !(paramLst.Count > 0))
                {
                    return;
                }
                
                // Only the first master is used; any further entries are ignored.
                pos_printmasterParam paramMaster = paramLst[0];
                // A null details list on the sale throws here and ends up in the catch below.
                if(paramMaster.PosSaleParam == null || paramMaster.PosSaleParam==null || paramMaster.PosSaleParam.details.Count <=0)
                {
                    return;
                }
                // tastes may be null or empty; the loop below then leaves both taste strings
                // empty.
                List<pos_detail> details = paramMaster.PosSaleParam.details;
                List<pos_detailtaste> tastes = paramMaster.PosSaleParam.posTastes;

                if (details == null || !(details.Count > 0))
                    {
                    return;
                }

                LabelMasterData LabelModel = new LabelMasterData();
                LabelDataset ds = new LabelDataset();
                List<LabelDetail> lblDetailLst = new List<LabelDetail>();

                // Only rows whose item is set and whose print_lable is "1" get labels; the rest of
                // the sale is dropped here.
                details = details.FindAll(x => x.item != null && x.item.print_lable == "1");



                // onlyAmt is the total quantity of the labelled rows and becomes the left part of
                // qtyshort. For example, rows with quantities 2 and 1 give 3, and with one copy
                // the labels read 3/1, 3/2, 3/3.
                decimal onlyAmt = Convert.ToDecimal(details.Sum(x => x.sub_qty));
                // Running label number across all rows; it starts at 1 and goes up by one per
                // label of the first copy.
                int onlyAmt_i = 1;

                foreach (pos_detail pNext in details)
                {
                    string dTaste = string.Empty;
                    string dCurTaste = string.Empty;

                    if (tastes != null && tastes.Count > 0)
                    {
                        // Tastes are matched to the row by both sheet_no and sheet_sort.
                        List<pos_detailtaste> listTaste = tastes.FindAll(x => x.sheet_no == pNext.sheet_no && x.sheet_sort == pNext.sheet_sort);
                        if (listTaste != null && listTaste.Count > 0)
                        {
                            foreach (var row in listTaste)
                            {
                                // Type "01" texts go into deal_taste and type "02" texts into
                                // taste; other types are ignored. Each text is followed by a
                                // space, so both strings end with one.
                                if (row.taste_type == "01")
                                {
                                    dCurTaste += row.teste_txt + " ";
                                }
                                else if (row.taste_type == "02")
                                {
                                    dTaste += row.teste_txt + " ";
                                }
                            }
                        }
                    }

                    LabelDetail lblDetail;

                    bi_itemParam Bi_item = pNext.item;
                    if (Bi_item != null && Bi_item.print_lable == "1")
                    {
                        //打印菜品标签的整套信息
                        int startIdx = onlyAmt_i;
                        // Repeats the row's whole set of labels once per configured copy.
                        // Resetting onlyAmt_i to startIdx gives every copy the same numbers. With
                        // two copies of a row of quantity 2 that starts at 1, the labels read 1,
                        // 2, 1, 2, and the next row starts at 3.
                        for (int i = PosConfig.PosInstance.LabelSet.LabelPrintNum, k = 0; k < i; k++)
                        {
                            onlyAmt_i = startIdx;
                            // One label per unit of quantity; a fractional quantity such as 1.5
                            // still gives two labels, for j = 0 and 1.
                            for (int j = 0; j < pNext.sub_qty; j++)
                            {
                                lblDetail = new LabelDetail();
                                // A new BizDesk is created for each label to look up the desk name
                                // from the master's dr_no.
                                lblDetail.dr_name = new BizDesk().GetDeskName(paramMaster.PosSaleParam.master?.dr_no);
                                // The sheet number is used both as the label's first title and as
                                // its sheet_no.
                                lblDetail.title1 = lblDetail.sheet_no = paramMaster.PosSaleParam.master.sheet_no;
                                lblDetail.item_barcode = Bi_item.item_barcode;

                                // A temporary dish, marked by tmpitem_flag "1", prints its own
                                // name instead of the item's name.
                                if (pNext.tmpitem_flag == "1")//是否临时菜
                                    lblDetail.item_name = pNext.tmpitem_name;
                                else
                                    lblDetail.item_name = Bi_item.item_name;


                                lblDetail.sale_prc = pNext.real_prc;
                                lblDetail.add_amt = pNext.add_amt;
                                lblDetail.vipdesk_prc = Bi_item.vipdesk_prc;
                                // The time is read for each label, so labels from one run can
                                // differ by a minute.
                                lblDetail.print_date = System.DateTime.Now.ToString("MM-dd HH:mm");
                                // Defaults to a single space, so the field is never empty when the
                                // master has no tablet number.
                                lblDetail.tablet_no = " ";
                                if (paramMaster.PosSaleParam.master != null && !string.IsNullOrWhiteSpace(paramMaster.PosSaleParam.master.tablet_no))
                                    lblDetail.tablet_no = paramMaster.PosSaleParam.master.tablet_no;

                                lblDetail.taste = dTaste;
                                lblDetail.deal_taste = dCurTaste;

                                lblDetail.qtyshort = onlyAmt.ToString() + "/" + onlyAmt_i.ToString();
                                // pos_memo stays null when the master's memo is blank.
                                if (paramMaster.PosSaleParam.master != null && !string.IsNullOrWhiteSpace(paramMaster.PosSaleParam.master.pos_memo))
                                    lblDetail.pos_memo = paramMaster.PosSaleParam.master.pos_memo;

                                onlyAmt_i++;
                                lblDetailLst.Add(lblDetail);
                            }
                        }
                    }
                }

                // Returns without starting the printer when no label was made, for example when
                // every row was filtered out; finally still calls BWPrintFree.
                if (lblDetailLst == null || !(lblDetailLst.Count > 0))
                    return;

                // The JSON given to BWPrintLoad has the shape Dataset.Name plus Dataset.Records,
                // one record per label.
                ds.Name = "Master";
                ds.Records = lblDetailLst;

                LabelModel.Dataset = ds;

                string strjson = JsonHelp.ToString(LabelModel);

                string LabelPrintName = PosConfig.PosInstance.LabelSet.LabelPrinterName.ToString();
                string LabelReportPath = PosConfig.PosInstance.LabelSet.LabelPrintReportPath.ToString();

                // Each step runs only if the step before it set bResult, and the message of the
                // first failing step goes into errMsg.
                PrintEditorResult result = BWPrintEditorReport.BWPrintInit();
                if (result.bResult)
                    result = BWPrintEditorReport.BWPrintReady(LabelReportPath, 0);

                if (result.bResult)
                {
                    result = BWPrintEditorReport.BWPrintLoad(strjson, 0);
                    if (result.bResult)
                    {
                        result = BWPrintEditorReport.BWPrintExecPrint(LabelPrintName, 0, 1, null);
                        if (!result.bResult)
                        {
                            errMsg = result.msg;
                            BWPrintEditorReport.BWPrintFree();
                        }
                        else
                        {
                            BWPrintEditorReport.BWPrintFree();
                        }
                    }
                    else
                    {
                        errMsg = result.msg;
                    }
                }
                else
                {
                    errMsg = result.msg;
                }
            }
            catch (Exception ex)
            {
                // The exception text replaces any earlier message, and the error is logged before
                // finally frees the print engine.
                errMsg = ex.Message;
                Log.WriteLog(typeof(BizPrint), ex);
            }
            finally
            {
                // Runs on every exit from the try, including the early returns that happen before
                // the engine was set up.
                BWPrintEditorReport.BWPrintFree();
            }
        }

        /// <summary>
        /// Fills param with header fields from posSale.master and one pos_printdetailParam per sale
        /// detail, with its tastes and child items; posSale.master and posSale.details must not be
        /// null.
        /// </summary>
        private void GetIpPrintInfo(pos_printmasterParam param, PosSaleParam posSale)
        {
            param.softid = posSale.master.softid;
            // One print_id, from the absolute value of a new GUID's hash code, is shared by the
            // header, every detail and every child item.
            param.print_id = Utils.ToStringEx(Math.Abs(Guid.NewGuid().GetHashCode()));
            param.sheet_no = posSale.master.sheet_no;
            param.dr_no = posSale.master.dr_no;
            param.sect_no = posSale.master.sect_no;
            param.sect_name = posSale.master.sect_name;
            param.service_man = posSale.master.service_man;
            param.print_flag = "0";
            param.tablet_no = posSale.master.tablet_no;
            List<pos_printdetailParam> printDetails = new List<pos_printdetailParam>();

            for (int k = 0; k < posSale.details.Count; k++)
            {
                // pr_qty is used only to price the child items below.
                decimal pr_qty = posSale.details[k].Actual_Qty();
                pos_printdetailParam pr_detail = new pos_printdetailParam();
                pr_detail.softid = posSale.details[k].softid;
                pr_detail.sheet_no = posSale.details[k].sheet_no;
                pr_detail.sheet_sort = posSale.details[k].sheet_sort;
                pr_detail.print_id = param.print_id;
                pr_detail.item_id = posSale.details[k].item_id;
                pr_detail.sub_qty = posSale.details[k].sub_qty;
                pr_detail.real_prc = posSale.details[k].real_prc;
                pr_detail.real_amt = Utils.ToDecimal(posSale.details[k].real_amt);
                pr_detail.is_itemcs = posSale.details[k].is_itemcs;
                pr_detail.xl_flag = posSale.details[k].xl_flag;
                pr_detail.ret_memo = posSale.details[k].ret_memo;
                pr_detail.create_date = Convert.ToDateTime(DateTimeEx.GetNowLongDate);
                pr_detail.print_date = null;
                pr_detail.print_memo = posSale.details[k].sale_memo;
                pr_detail.print_num = 0;
                pr_detail.print_flag = "0";
                // Here a non-empty tmpitem_name is enough to replace the item name, whereas
                // RunLabelPrint checks tmpitem_flag.
                if (!string.IsNullOrEmpty(posSale.details[k].tmpitem_name))
                {
                    pr_detail.item_name = posSale.details[k].tmpitem_name;
                }
                else
                {
                    pr_detail.item_name = posSale.details[k].item_name;
                }
                pr_detail.org_prc = posSale.details[k] == null ? Convert.ToDecimal(posSale.details[k].real_prc) : Convert.ToDecimal(posSale.details[k].org_prc);
                pr_detail.cookroom_rule = "2";
                pr_detail.desk_name = posSale.master.dr_name;
                pr_detail.jh_no = posSale.master.jh_no; //打印叫号号码
                pr_detail.sTitle = BizSystem.GetValue("1001", false);
                // With no saleDesk, the desk date, guest count and the four desk amounts stay
                // null.
                pr_detail.desk_date = posSale.saleDesk?.desk_date;
                pr_detail.man_nums = posSale.saleDesk?.man_nums;
                pr_detail.settle_date = posSale.master.settle_date;
                pr_detail.print_name = PosConfig.PosInstance.PrintSetup.PrinterName;
                pr_detail.service_amt = posSale.saleDesk?.service_amt;
                pr_detail.overmoney_amt = posSale.saleDesk?.overmoney_amt;
                pr_detail.cover_amt = posSale.saleDesk?.cover_amt;
                pr_detail.mincons_amt = posSale.saleDesk?.mincons_amt;

                // Tastes are matched to the detail only by sheet_sort. Each match is copied field
                // by field into a new object, with taste_name also taken from teste_txt.
                if (posSale.posTastes != null && posSale.posTastes.Count > 0)
                {
                    pr_detail.lstTaste = new List<pos_detailtaste>();
                    for (int h = 0; h < posSale.posTastes.Count; h++)
                    {
                        if (posSale.posTastes[h].sheet_sort == pr_detail.sheet_sort)
                        {
                            pos_detailtaste data = new pos_detailtaste();
                            data.softid = posSale.posTastes[h].softid;
                            data.sheet_no = posSale.posTastes[h].sheet_no;
                            data.sheet_sort = posSale.posTastes[h].sheet_sort;
                            data.taste_no = posSale.posTastes[h].taste_no;
                            data.teste_txt = posSale.posTastes[h].teste_txt;
                            data.taste_name = posSale.posTastes[h].teste_txt;
                            data.add_range = posSale.posTastes[h].add_range;
                            data.taste_type = posSale.posTastes[h].taste_type;
                            data.qty_dou = posSale.posTastes[h].qty_dou;
                            data.add_type = posSale.posTastes[h].add_type;
                            pr_detail.lstTaste.Add(data);
                        }
                    }
                }

                //子项
                if (posSale.details[k].posDetails != null && posSale.details[k].posDetails.Count > 0)
                {
                    pr_detail.detailcs = new List<pos_printdetailParam>();
                    for (int m = 0; m < posSale.details[k].posDetails.Count; m++)
                    {
                        pos_printdetailParam data = new pos_printdetailParam();
                        data.softid = posSale.details[k].softid;
                        data.sheet_no = posSale.details[k].sheet_no;
                        data.sheet_sort = posSale.details[k].posDetails[m].child_sort; //小项使用自己的sheet_sort
                        data.print_id = param.print_id;
                        data.item_id = posSale.details[k].posDetails[m].child_id;
                        // For example, 2 of a child per set on a row of 3 sets gives a quantity of
                        // 6.
                        data.sub_qty = posSale.details[k].posDetails[m].cs_qty * posSale.details[k].sub_qty; //数量 = 小单数量 * 大单数量
                        data.unit_no = "";
                        data.org_prc = Utils.ToDecimal(posSale.details[k].posDetails[m].add_range); //加价范围
                        data.real_prc = posSale.details[k].posDetails[m].add_range;
                        data.is_itemcs = "0";
                        // Priced from the parent's actual quantity: an add_range of 1.5 on a
                        // quantity of 4 gives 6, and a null in either gives 0.
                        data.real_amt = (posSale.details[k].posDetails[m].add_range * pr_qty).HasValue ? Utils.ToDecimal(posSale.details[k].posDetails[m].add_range * pr_qty) : 0; //实价 = 加价范围 * 数量
                        data.ret_memo = "";
                        data.create_date = Convert.ToDateTime(DateTimeEx.GetNowLongDate);
                        data.isprimary = "0";
                        data.print_date = null;
                        data.print_memo = "";
                        data.print_num = 0;
                        data.print_flag = "0";
                        data.item_name = posSale.details[k].posDetails[m].child_name;
                        data.item_size = "";

                        if (posSale.posTastes != null && posSale.posTastes.Count > 0)
                        {
                            data.lstTaste = new List<pos_detailtaste>();
                            for (int j = 0; j < posSale.posTastes.Count; j++)
                            {
                                // Child tastes are matched by the child's own child_sort, not the
                                // parent's sort number.
                                if (posSale.posTastes[j].sheet_sort == posSale.details[k].posDetails[m].child_sort) //小项使用自己的sheet_sort
                                {
                                    pos_detailtaste childTaste = new pos_detailtaste();
                                    childTaste.softid = posSale.posTastes[j].softid;
                                    childTaste.sheet_no = posSale.posTastes[j].sheet_no;
                                    childTaste.sheet_sort = posSale.posTastes[j].sheet_sort;
                                    childTaste.taste_no = posSale.posTastes[j].taste_no;
                                    childTaste.teste_txt = posSale.posTastes[j].teste_txt;
                                    childTaste.add_range = posSale.posTastes[j].add_range;
                                    childTaste.taste_type = posSale.posTastes[j].taste_type;
                                    childTaste.qty_dou = posSale.posTastes[j].qty_dou;
                                    childTaste.add_type = posSale.posTastes[j].add_type;
                                    childTaste.taste_name = posSale.posTastes[j].teste_txt;
                                    data.lstTaste.Add(childTaste);
                                }
                            }
                        }

                        pr_detail.detailcs.Add(data);
                    }

                }

                // Child items take sect_no and service_man from the header fields.
                if (pr_detail.detailcs != null && pr_detail.detailcs.Count > 0)
                {
                    foreach (var items in pr_detail.detailcs)
                    {
                        items.sect_no = param.sect_name;
                        items.service_man = param.service_man;
                    }
                }
                printDetails.Add(pr_detail);
            }

            if (printDetails != null && printDetails.Count > 0)
            {
                // Rows with xl_flag "1" come before "0", and rows with a null flag come last. The
                // sort is stable, so the sale order is kept within each group.
                printDetails = printDetails.OrderByDescending(x => x.xl_flag).ToList();

                // yxj_amt adds real_amt and add_amt of every sale row flagged "1", and the same
                // total goes on every print detail. For example, rows of 20 plus 2 and 10 plus 0
                // give 32.
                decimal yxj_amt = 0;

                foreach (var item in posSale.details)
                {
                    if (item .xl_flag =="1")
                    { 
                        yxj_amt += Utils.ToDecimal(item.real_amt) +  Utils.ToDecimal(item.add_amt);
                    }
                }

                foreach (var items in printDetails)
                {
                    items.sect_no = param.sect_name;
                    items.service_man = param.service_man;
                    items.yxj_amt = yxj_amt;
                }
            }

            // Always assigns a list; an empty sale gives an empty list, not null.
            param.details = printDetails;
        }
    }
}
