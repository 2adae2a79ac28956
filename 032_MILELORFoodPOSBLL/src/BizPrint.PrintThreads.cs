/*
 * Turns a sale into print jobs. GetStrLine cuts a text into chunks no wider than the configured
 * page width. RunInThread, PrintPrePay and PrintPay1 each take the sale as an object. When TD
 * printing is on in PosConfig, each passes it to BizTDPrint with a bill, pre-settlement or
 * settlement print type. With TD printing off, only RunInThread prints: it fills in category
 * names, copies the detail lines, their tastes and child items into one print master that shares a
 * single print_id, and sends that master to the label or receipt printer path.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using NPOI.SS.Util;
using NPOI.XSSF.UserModel;
using NPOI.HPSF;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;

using MILELOR.Food.Model;

using MILELOR.SrvProxy;
using System.ServiceModel;
using MILELOR.Food.Model.PrintModel;
using MILELOR.Food.ControlEx;
using NPOI.SS.Formula.Functions;

using MILELOR.Utility;

namespace MILELOR.Food.POS.BLL
{
    public partial class BizPrint
    {
        /// <summary>
        /// 根据打印机类型获取每行打印的长度
        /// </summary>
        /// <param name="sPrintText"></param>
        /// <returns></returns>
        private string[] GetStrLine(string sPrintText)
        {
            List<string> colorConvert = new List<string>();
            // Six trailing spaces are appended before measuring, so they count toward the length.
            // A text that nearly fills one line can therefore spill into a second chunk.
            sPrintText = sPrintText + "      ";
            int iPgeNum = 1;

            // iwidthnum holds the length of the chunk being cut; it starts at the full page width
            // and changes only for the final, partial chunk.
            int iwidthnum = PosConfig.PosInstance.PrintStyle.PageWidth;
            if (MILELOR.Utility.Print.GetSubString(sPrintText) > PosConfig.PosInstance.PrintStyle.PageWidth)
            {
                // The chunk count is the measured length divided by the page width, rounded up:
                // width 32 and length 70 give 70/32+1 = 3 chunks, while length 64 gives exactly 2.
                if (Print.GetSubString(sPrintText) % PosConfig.PosInstance.PrintStyle.PageWidth == 0)
                {
                    iPgeNum = Print.GetSubString(sPrintText) / PosConfig.PosInstance.PrintStyle.PageWidth;
                }
                else
                {
                    iPgeNum = Print.GetSubString(sPrintText) / PosConfig.PosInstance.PrintStyle.PageWidth+1;
                }
               
                for (int i = 0; i < iPgeNum; i++)
                {

                    // Only the last chunk can run past the end, and it takes the remainder.
                    // Tracing width 32 and length 70: i=0 and i=1 take 32 each, then i=2 finds 96
                    // > 70 and takes 70 - 32*2 = 6, starting at offset 64.
                    if (iwidthnum * (1 + i) > Print.GetSubString(sPrintText))
                    {
                        iwidthnum = Print.GetSubString(sPrintText) - iwidthnum * i;
                    }
                    else
                    {
                        iwidthnum = PosConfig.PosInstance.PrintStyle.PageWidth;
                    }
                    colorConvert.Add(string.Format("{0}", Print.GetSubString(sPrintText, i * PosConfig.PosInstance.PrintStyle.PageWidth, iwidthnum)));
                }
            }
            else
            {
                // Text that fits on one line comes back as a single element that still carries the
                // padding.
                colorConvert.Add(string.Format("{0}", sPrintText));
            } 
            return colorConvert.ToArray();
        }

        /// <summary>
        /// 重构的打印程序
        /// </summary>
        /// <param name="obj"></param>
        public void RunInThread(object obj)
        {
            // The object parameter matches the shape of a parameterized thread start; an argument
            // of another type throws on this cast before either branch runs.
            var posSale = (PosSaleParam)obj;
            if (PosConfig.PosInstance.SetupTDPrintSet.IsTDPrint)
            {
                int softid = 0;
                string sheet_no = string.Empty;
                string errinfo = string.Empty;

                if (posSale == null)
                    return;

                if (posSale.deskStatus != null)
                {
                    softid = posSale.deskStatus.softid;
                    sheet_no = posSale.deskStatus.sheet_no;
                }
                // The sale key comes from the first source that gives a nonzero softid and a
                // non-blank sheet_no, checked in order: desk status, then sale master, then sale
                // desk.
                if (softid == 0 || string.IsNullOrEmpty(sheet_no) || sheet_no.Trim() == "")
                {
                    if (posSale.master != null)
                    {
                        softid = posSale.master.softid;
                        sheet_no = posSale.master.sheet_no;
                    }
                }
                if (softid == 0 || string.IsNullOrEmpty(sheet_no) || sheet_no.Trim() == "")
                {
                    if (posSale.saleDesk != null)
                    {
                        softid = posSale.saleDesk.softid;
                        sheet_no = posSale.saleDesk.sheet_no;
                    }
                }
                // The sale is reloaded by its key so the print uses the stored sale; if the lookup
                // fails, the object that was passed in is printed unchanged.
                PageQueryResult<PosSaleParam> posres = bizSale.GetSale(softid, sheet_no);
                if (posres.bResult)
                {
                    posSale = posres.Result;
                }
                BizTDPrint bizTDprint = new BizTDPrint();
                // Errors come back through errinfo rather than as an exception and are shown in a
                // message box.
                bizTDprint.RunInTread(posSale, PrintType.账单, ref errinfo);
                if (!string.IsNullOrEmpty(errinfo))
                    MessageBoxEx.Show(errinfo);

            }
            else
            {
                // Without TD printing, the bill is built here as one print master with its detail
                // lines and then sent to the local printer code.
                List<pos_printmasterParam> lstmaster = new List<pos_printmasterParam>();
                pos_printmasterParam master = new pos_printmasterParam();
                List<pos_detailtaste> lstTste = new List<pos_detailtaste>();
                string errinfo = string.Empty;

                //查询类别
                if (posSale != null && posSale.details != null)
                {
                    bi_clsParam query = new bi_clsParam();
                    query.softid = SysParam.softId;
                    query.bizType = BizType.POS菜单类别表;
                    PageQueryResult<bi_clsParam> posCls = null;
                    // In cloud mode, categories come from the cloud service filtered by branch;
                    // otherwise they come from the local POS service.
                    if (SysParam.IsCloudModel)
                    {
                        query.branch_no = SysParam.BranchNo;
                        posCls = AliSrvProxy.WebRequestQuery<bi_clsParam>(pubQueryModel.LihtQuery, query);
                    }
                    else
                    {
                        posCls = PosProxy.WebRequestQuery<bi_clsParam>(pubQueryModel.LihtQuery, query);
                    }
                    if (posCls != null && posCls.bResult)
                    {
                        if (posCls.LstResult != null && posCls.LstResult.Count > 0)
                        {
                            foreach (pos_detail item in posSale.details)
                            {
                                if (string.IsNullOrEmpty(item.cls_no))
                                    continue;
                                // Only the first two characters of the detail's category code are
                                // matched against the category list. Lines with no category code
                                // keep whatever name and sort they already had.
                                string clsno = item.cls_no.Substring(0, 2);
                                bi_clsParam cls = posCls.LstResult.Where(p => p.cls_no == clsno).FirstOrDefault();
                                if (cls != null)
                                {
                                    item.cls_name = cls.cls_name;
                                    // cls_sort is a nullable value, so the sort is copied only
                                    // when a matching category has a sort value.
                                    if (cls.cls_sort.HasValue)
                                        item.Cls_Sort = cls.cls_sort.Value;
                                }

                            }
                        }
                    }

                }


                master = new pos_printmasterParam();
                master.softid = posSale.master.softid;
                // print_id is the absolute value of a new GUID's hash code. Every detail and child
                // line below is stamped with it, which ties them to this master.
                master.print_id = Utils.ToStringEx(Math.Abs(Guid.NewGuid().GetHashCode()));
                master.sheet_no = posSale.master.sheet_no;
                master.dr_no = posSale.master.dr_no;
                master.sect_no = posSale.master.sect_no;
                master.sect_name = posSale.master.sect_name;
                master.service_man = posSale.master.service_man;
                master.print_flag = "0";
                // print_type stores PrintMode.库存单 as its integer value in text form.
                master.print_type = Utils.ToStringEx((int)PrintMode.库存单);
                master.PosSaleParam = posSale;


                List<pos_printdetailParam> lstdetail = new List<pos_printdetailParam>();

                pos_printdetailParam detail;
                for (int i = 0; i < posSale.details.Count; i++)
                {
                    // Unless the whole sheet is being printed, lines whose isNew flag is false are
                    // skipped, so only newly added lines go out.
                    if (!posSale.IsPrintSheet)
                    {
                        if (!posSale.details[i].isNew)
                            continue;
                    }

                    // Lines with a zero or negative quantity are never printed.
                    if (posSale.details[i].sub_qty <= 0)
                        continue;


                    detail = new pos_printdetailParam();
                    detail.softid = posSale.details[i].softid;
                    detail.sheet_no = posSale.details[i].sheet_no;
                    detail.sheet_sort = posSale.details[i].sheet_sort;
                    detail.print_id = master.print_id;
                    detail.item_id = posSale.details[i].item_id;

                    detail.sub_qty = posSale.details[i].sub_qty;
                    if (posSale.details[i] != null && posSale.details.Count > 0)
                    {
                        // item_flag decides which of unit and size is shown: "00" keeps the unit,
                        // while "04" and "12" keep the size. Any other flag leaves both at the
                        // detail object's defaults.
                        if (posSale.details[i].item_flag == "00")
                        {
                            detail.unit_no = posSale.details[i].unit_no;
                            detail.item_size = string.Empty;
                        }
                        else if (posSale.details[i].item_flag == "04")
                        {
                            detail.unit_no = string.Empty;
                            detail.item_size = posSale.details[i].item_size;
                        }
                        else if (posSale.details[i].item_flag == "12")
                        {
                            detail.unit_no = string.Empty;
                            detail.item_size = posSale.details[i].item_size;
                        }
                    }
                    else
                    {
                        detail.unit_no = posSale.details[i].unit_no;
                        detail.item_size = posSale.details[i].item_size;
                    }
                    detail.real_prc = posSale.details[i].real_prc;
                    detail.real_amt = Utils.ToDecimal(posSale.details[i].real_amt);
                    detail.is_itemcs = posSale.details[i].is_itemcs;
                    detail.ret_memo = posSale.details[i].ret_memo;
                    detail.cls_name = posSale.details[i].cls_name;
                    detail.cls_no = posSale.details[i].cls_no;
                    detail.cls_sort = posSale.details[i].Cls_Sort;
                    detail.is_itemcs = posSale.details[i].is_itemcs;
                    detail.create_date = Convert.ToDateTime(DateTimeEx.GetNowLongDate);
                    detail.print_date = null;
                    detail.oper_date = posSale.details[i].oper_date;
                    detail.print_memo = posSale.details[i].sale_memo;
                    detail.print_num = 0;
                    detail.print_flag = "0";
                    // A temporary item name, when one is set, replaces the regular item name.
                    if (!string.IsNullOrEmpty(posSale.details[i].tmpitem_name))
                    {
                        detail.item_name = posSale.details[i].tmpitem_name;
                    }
                    else
                    {
                        detail.item_name = posSale.details[i].item_name;
                    }
                    // The printer number and name come from the POS print setup, so every line
                    // goes to the same configured printer.
                    detail.print_no = PosConfig.PosInstance.PrintSetup.TableList_Print_no;
                    detail.print_name = PosConfig.PosInstance.PrintSetup.PrinterName;

                    // A taste belongs to a line when its sheet_sort equals the line's sheet_sort.
                    // Both taste_name and teste_txt receive the same text.
                    if (posSale.posTastes != null && posSale.posTastes.Count > 0)
                    {
                        detail.lstTaste = new List<pos_detailtaste>();
                        for (int k = 0; k < posSale.posTastes.Count; k++)
                        {
                            if (posSale.posTastes[k].sheet_sort == detail.sheet_sort)
                            {
                                pos_detailtaste taste = new pos_detailtaste();
                                taste.softid = posSale.posTastes[k].softid;
                                taste.sheet_no = posSale.posTastes[k].sheet_no;
                                taste.sheet_sort = posSale.posTastes[k].sheet_sort;
                                taste.taste_no = posSale.posTastes[k].taste_no;
                                taste.teste_txt = posSale.posTastes[k].teste_txt;
                                taste.taste_name = posSale.posTastes[k].teste_txt;
                                taste.add_range = posSale.posTastes[k].add_range;
                                taste.taste_type = posSale.posTastes[k].taste_type;
                                taste.qty_dou = posSale.posTastes[k].qty_dou;
                                taste.add_type = posSale.posTastes[k].add_type;
                                detail.lstTaste.Add(taste);
                            }
                        }
                    }



                    if (posSale.details[i].posDetails != null && posSale.details[i].posDetails.Count > 0)
                    {
                        detail.detailcs = new List<pos_printdetailParam>();
                        for (int j = 0; j < posSale.details[i].posDetails.Count; j++)
                        {
                            pos_printdetailParam cs = new pos_printdetailParam();
                            cs.softid = posSale.details[i].softid;
                            cs.sheet_no = posSale.details[i].sheet_no;
                            cs.sheet_sort = posSale.details[i].posDetails[j].child_sort;
                            cs.print_id = master.print_id;
                            cs.item_id = posSale.details[i].posDetails[j].child_id;
                            // A child's quantity is scaled by the parent's quantity: a child with
                            // cs_qty 2 under a line of 3 prints as 6.
                            cs.sub_qty = posSale.details[i].posDetails[j].cs_qty * posSale.details[i].sub_qty;

                            // The child's price starts from its add_range, with null taken as 0.
                            decimal real_price = posSale.details[i].posDetails[j].add_range == null ? 0 : (decimal)posSale.details[i].posDetails[j].add_range;


                            // When ShowcsPri is set, the parent has is_itemcs "1" and the add-on
                            // price is zero, the child's own sale price from the cached food list
                            // is shown instead. A child that is not found in that list stays at 0.
                            if (LocalConfig.ShowcsPri && posSale.details[i].is_itemcs == "1" && real_price == 0)
                            {
                                //去菜品对应的菜式的售价
                                var query = LastingData.AllFood.Find(p => p.item_id == posSale.details[i].posDetails[j].child_id);
                                if (query != null)
                                {
                                    real_price = (decimal)query.sale_prc;
                                }
                            }


                            cs.real_prc = real_price;
                            cs.is_itemcs = "0";
                            cs.ret_memo = "";
                            cs.create_date = Convert.ToDateTime(DateTimeEx.GetNowLongDate);
                            cs.isprimary = "0";
                            cs.print_date = null;
                            cs.print_memo = "";
                            cs.print_num = 0;
                            cs.print_flag = "0";


                            cs.cls_name = posSale.details[i].cls_name;
                            cs.cls_no = posSale.details[i].cls_no;
                            cs.cls_sort = posSale.details[i].Cls_Sort;

                            cs.item_name = posSale.details[i].posDetails[j].child_name;
                            cs.unit_no = "";
                            cs.item_size = "";

                            if (posSale.posTastes != null && posSale.posTastes.Count > 0)
                            {
                                cs.lstTaste = new List<pos_detailtaste>();
                                for (int k = 0; k < posSale.posTastes.Count; k++)
                                {
                                    // Child tastes are matched on the child's child_sort, not on
                                    // the parent's sheet_sort.
                                    if (posSale.posTastes[k].sheet_sort == posSale.details[i].posDetails[j].child_sort)
                                    {
                                        pos_detailtaste taste = new pos_detailtaste();
                                        taste.softid = posSale.posTastes[k].softid;
                                        taste.sheet_no = posSale.posTastes[k].sheet_no;
                                        taste.sheet_sort = posSale.posTastes[k].sheet_sort;
                                        taste.taste_no = posSale.posTastes[k].taste_no;
                                        taste.teste_txt = posSale.posTastes[k].teste_txt;
                                        taste.add_range = posSale.posTastes[k].add_range;
                                        taste.taste_type = posSale.posTastes[k].taste_type;
                                        taste.qty_dou = posSale.posTastes[k].qty_dou;
                                        taste.add_type = posSale.posTastes[k].add_type;
                                        taste.taste_name = posSale.posTastes[k].teste_txt;
                                        cs.lstTaste.Add(taste);
                                    }
                                }
                            }

                            detail.detailcs.Add(cs);
                        }
                    }
                    if (detail.detailcs != null && detail.detailcs.Count > 0)
                    {
                        foreach (var item in detail.detailcs)
                        {
                            // Children receive the master's section name in sect_no, along with
                            // its service man, in the same way the parent lines do below.
                            item.sect_no = master.sect_name;
                            item.service_man = master.service_man;
                        }
                    }

                    lstdetail.Add(detail);
                }

                if (lstdetail != null && lstdetail.Count > 0)
                {
                    foreach (var item in lstdetail)
                    {
                        item.sect_no = master.sect_name;
                        item.service_man = master.service_man;
                    }
                }

                // If every line was filtered out, nothing is printed.
                if (lstdetail == null || lstdetail.Count == 0)
                {
                    return;
                }

                master.details = lstdetail;

                lstmaster.Add(master);

                #region [判断打印机类型,获得每行打印的字符]

                #region 后台线程打印

                // The copy count is clamped to at least 1 in the shared configuration itself, so
                // the corrected value stays in place for later calls.
                if (PosConfig.PosInstance.PrintSetup.TDPrintNum <= 0)
                    PosConfig.PosInstance.PrintSetup.TDPrintNum = 1;


                for (int i = 0; i < PosConfig.PosInstance.PrintSetup.TDPrintNum; i++)
                {
                    // The label printer path returns after its first call, so it prints once
                    // regardless of TDPrintNum. The receipt path runs once per copy with the same
                    // master list and error string.
                    if (PosConfig.PosInstance.PrintSetup.PrintType.Equals(PrintMode.build))
                    {
                        RunLptPrint(lstmaster, 0, ref errinfo);//标签打印机
                        return;
                    }
                    else
                        printThread.RunInThread(lstmaster, ref errinfo, null, null);//小票
                }

                #endregion
                #endregion

            }
        }

        /// <summary>
        /// 这个是打印预结账
        /// </summary>
        /// <param name="obj"></param>
        public void PrintPrePay(object obj)
        {
            // A pre-settlement bill prints only through TD printing; with TD printing off, this
            // method does nothing.
            PosSaleParam master = (PosSaleParam)obj;
            if (PosConfig.PosInstance.SetupTDPrintSet.IsTDPrint)
            {
                string errinfo = string.Empty;
                BizTDPrint bizTDprint = new BizTDPrint();
                bizTDprint.RunInTread(master, PrintType.预结单, ref errinfo);
                if (!string.IsNullOrEmpty(errinfo))
                    MessageBoxEx.Show(errinfo);
            }
        }

        /// <summary>
        /// 点击[预结账打印TDPrint]按钮,打印预结账单
        /// </summary>
        public bool PrintPay1(object obj)
        {
            PosSaleParam posSale = (PosSaleParam)obj;
            // Returns the result of the TD settlement print, or false when TD printing is off.
            if (PosConfig.PosInstance.SetupTDPrintSet.IsTDPrint)
            {
                string errinfo = string.Empty;
                BizTDPrint bizTDprint = new BizTDPrint();
                return bizTDprint.RunInTread(posSale, PrintType.结算单, ref errinfo);
            }
            return false;
        }

        /// <summary>
        /// 结账单打印
        /// </summary>
        public void PrintPay(object obj) {
            // The success flag returned by PrintPay1 is discarded.
            PrintPay1(obj);
        }
    }
}
