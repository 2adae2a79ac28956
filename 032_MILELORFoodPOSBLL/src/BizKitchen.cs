/*
 * Drives the kitchen print panel and the print queue records, sending every request to the cloud
 * or local service depending on SysParam.IsCloudModel. InitPrint lays out a fixed grid of hidden
 * UserItems, and BindCookPrint clears them and fills them with cook-room records. DoRefresh runs
 * under a static lock and updates only the order counts of rooms already shown, matched by cb_no.
 * The remaining methods write or read print master and detail records;
 * IsExistsOutTimePrinterDetail counts unprinted jobs that have waited too long.
 */
using MILELOR.Food.ControlEx;
using MILELOR.Food.Model;
using MILELOR.Food.Model.PrintModel;
using MILELOR.SrvProxy;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace MILELOR.Food.POS.BLL
{
    public class BizKitchen
    {
        /// <summary>
        /// Static, so DoRefresh calls from any BizKitchen instance wait for each other.
        /// </summary>
        public static object oRefresh = new object();
        /// <summary>
        /// Builds a five-row, three-column grid with one hidden cook-print item per point from
        /// GetCtrlPoint, each getting the same isMoreCheck; BindCookPrint later fills them in panel
        /// order.
        /// </summary>
        public void InitPrint(Panel panel, bool isMoreCheck = false)
        {
            int spacing = 5;//边框间距
            int rowNum = 5, colNum = 3;//固定格式五行三列
            // For example, a panel 305 wide gives (305 - 5) / 3 - 5 = 95 per column.
            int ctrlWidth = (panel.Width - spacing) / colNum - spacing;
            int ctrlHeigth = (panel.Height - spacing) / rowNum - spacing;
            BizControlEx bizControlEx = new BizControlEx(spacing, ctrlHeigth, ctrlWidth);
            List<PointEx> lstPoint = bizControlEx.GetCtrlPoint(panel.Width, panel.Height, rowNum, colNum);

            for (int i = 0; i < lstPoint.Count; i++)
            {
                UserItem userPrint = new UserItem(UserItem.Style.CookPrint);
                userPrint.isMoreCheck = isMoreCheck;
                userPrint.Visible = false;
                userPrint.Width = ctrlWidth;
                userPrint.Height = ctrlHeigth;
                userPrint.Location = new System.Drawing.Point(lstPoint[i].x, lstPoint[i].y);
                userPrint.BackColor = System.Drawing.Color.FromArgb(233, 233, 233);
                panel.Controls.Add(userPrint);
            }
        }

        /// <summary>
        /// Clears the panel, then queries the cook rooms for this branch and binds them only when
        /// the service reports a positive iPageSize; on an exception the error is logged and the
        /// panel stays cleared.
        /// </summary>
        public void BindCookPrint(Panel panel)
        {
            //厨打查询
            PageQueryResult<bi_cookroomParam> PageQueryResult = null;
            try
            {
                ClearPrint(panel);
                bi_cookroomParam bi_cookroomParam = new bi_cookroomParam();
                bi_cookroomParam.softid = SysParam.softId;
                bi_cookroomParam.branch_jg = SysParam.BranchNo;
                bi_cookroomParam.bizType = BizType.operat;
                if (SysParam.IsCloudModel)
                {
                    // 走阿里云
                    PageQueryResult = AliSrvProxy.WebRequestQuery<bi_cookroomParam>(pubQueryModel.bi_cookroom, bi_cookroomParam);
                }
                else
                {
                    PageQueryResult = PosProxy.WebRequestQuery<bi_cookroomParam>(pubQueryModel.bi_cookroom, bi_cookroomParam);
                }
                if (PageQueryResult.iPageSize > 0) BindPrint(panel, PageQueryResult.LstResult);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizKitchen), ex);
                return;
            }
        }
        /// <summary>
        /// Hides, unchecks and unbinds every UserItem, so items left over after BindPrint stay
        /// hidden.
        /// </summary>
        private void ClearPrint(Panel panel)
        {
            foreach (Control cltPrint in panel.Controls)
            {
                if (cltPrint is UserItem)
                {
                    cltPrint.Visible = false;
                    (cltPrint as UserItem).Checked = false;
                    (cltPrint as UserItem).CookRoom = null;
                }
            }
        }
        /// <summary>
        /// Records go to UserItems in panel control order, and records beyond the number of items
        /// are not shown; orderNum is converted with Utils.ToIntEx to give the displayed quantity.
        /// </summary>
        private void BindPrint(Panel panel, List<bi_cookroomParam> queryLst)
        {
            try
            {
                int index = 0;
                foreach (Control control in panel.Controls)
                {
                    if (control is UserItem)
                    {
                        if (index < queryLst.Count)
                        {
                            control.Visible = true;
                            (control as UserItem).CookRoom = queryLst[index];
                            (control as UserItem).order_qty = Utils.ToIntEx(queryLst[index].orderNum);
                            index++;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
                return;
            }
        }

        /// <summary>
        /// 刷新厨打数量
        /// </summary>
        public void DoRefresh(PanelEx pnlPrint)
        {
            try
            {
                // The lock is taken inside the try, and the finally releases it even on the early
                // return for a null panel.
                System.Threading.Monitor.Enter(oRefresh);
                if (pnlPrint == null) return;

                PageQueryResult<bi_cookroomParam> PageQueryResult = null; ;

                bi_cookroomParam queryParam = new bi_cookroomParam();
                queryParam.softid = SysParam.softId;
                queryParam.branch_jg = SysParam.BranchNo;
                queryParam.bizType = BizType.operat;
                if (SysParam.IsCloudModel)
                {
                    // 走阿里云
                    PageQueryResult = AliSrvProxy.WebRequestQuery<bi_cookroomParam>(pubQueryModel.bi_cookroom, queryParam);
                }
                else
                {
                    PageQueryResult = PosProxy.WebRequestQuery<bi_cookroomParam>(pubQueryModel.bi_cookroom, queryParam);
                }
                // Unlike BindCookPrint, there is no iPageSize check and no clearing; a null
                // LstResult throws inside RefreshPrint and ends in the catch, which writes to both
                // logs.
                RefreshPrint(pnlPrint, PageQueryResult.LstResult);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizKitchen), ex);
                BizLog.WriteLog(typeof(BizKitchen), ex, null);
                return;
            }
            finally
            {
                System.Threading.Monitor.Exit(oRefresh);
            }
        }

        /// <summary>
        /// Updates only items already bound to a cook room with the same cb_no, replacing the
        /// record and the quantity; cook rooms not yet shown are ignored, and shown rooms missing
        /// from the new list keep their old values. Every new record is checked against every
        /// control.
        /// </summary>
        private void RefreshPrint(PanelEx pnlPrint, List<bi_cookroomParam> PrintInfos)
        {
            bi_cookroomParam bi_cookroomParam = null;
            foreach (bi_cookroomParam newCook in PrintInfos)
            {
                foreach (Control control in pnlPrint.Controls)
                {
                    if (control is UserItem)
                    {
                        bi_cookroomParam = (control as UserItem).CookRoom;
                        if (bi_cookroomParam == null)
                        {
                            continue;
                        }
                        if (newCook.cb_no == bi_cookroomParam.cb_no)
                        {
                            (control as UserItem).CookRoom = newCook;
                            (control as UserItem).order_qty = Utils.ToIntEx(newCook.orderNum);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 更新打印主表
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public BizResult UpdateKitchenPrintMaster(pos_printmasterParam param)
        {
            BizResult bizResult = new BizResult();

            string retstr = string.Empty;

            // bizType and softid are written onto the caller's param before sending, so the
            // caller's object is changed; an exception becomes a failed BizResult carrying its
            // message rather than being thrown.
            try
            {
                param.bizType = BizType.CustomWhere;

                param.softid = SysParam.softId;
                if (MILELOR.Food.Model.SysParam.IsCloudModel)
                {
                    // 走阿里云
                    bizResult = AliSrvProxy.WebRequest(pubQueryModel.pos_printmaster, param);
                }
                else
                {
                    bizResult = PosProxy.WebRequest(pubQueryModel.pos_printmaster, param);
                }
            }
            catch (Exception ex)
            {
                bizResult.bResult = false;
                bizResult.errMsg = ex.Message;
            }
            return bizResult;
        }
        /// <summary>
        /// 更新打印明细
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public BizResult UpdateKitchenPrintDetail(pos_printdetailParam param)
        {
            BizResult bizResult = new BizResult();

            string retstr = string.Empty;

            // Follows the same pattern as UpdateKitchenPrintMaster, against pos_printdetail.
            try
            {
                param.bizType = BizType.CustomWhere;

                param.softid = SysParam.softId;
                if (MILELOR.Food.Model.SysParam.IsCloudModel)
                {
                    // 走阿里云
                    bizResult = AliSrvProxy.WebRequest(pubQueryModel.pos_printdetail, param);
                }
                else
                {
                    bizResult = PosProxy.WebRequest(pubQueryModel.pos_printdetail, param);
                }
            }
            catch (Exception ex)
            {
                bizResult.bResult = false;
                bizResult.errMsg = ex.Message;
            }
            return bizResult;
        }

        /// <summary>
        /// 判断打印队列是否存在超时状态单据
        /// </summary>
        /// <returns></returns>
        public Tuple<bool, int> IsExistsOutTimePrinterDetail()
        {
            try
            {
                // Fetches rows with print_flag "0", then counts as overdue those that have a
                // create_date, a blank ret_memo and an age over two minutes.
                pos_printdetailParam queryParam = new pos_printdetailParam();
                queryParam.softid = SysParam.softId;
                queryParam.print_flag = "0";
                queryParam.bizType = BizType.operat;
                List<pos_printdetailParam> queryResult = SelectPrintDetail(queryParam);
                if (!(queryResult == null || queryResult.Count <= 0))
                {
                    var TemptPrintResult = queryResult.FindAll(x => x.create_date.HasValue && string.IsNullOrWhiteSpace(x.ret_memo)
                     && (DateTime.Now - x.create_date.Value).TotalMinutes > 2);

                    // Overdue rows are grouped by sheet_no and cb_no, so the count is of distinct
                    // pairs; three overdue rows, two of which share both keys, give 2.
                    var sameCookbookSheetNo = from m in TemptPrintResult
                                              group m by new { m.sheet_no, m.cb_no } into G
                                              select new { G.Key };

                    var aa = sameCookbookSheetNo.ToList();

                    if (aa != null && aa.Count>0)
                    {
                        return new Tuple<bool, int>(true, aa.Count);
                    }
                    else
                    {
                        return new Tuple<bool, int>(false, 0);
                    }
                }
            }
            catch (Exception ex)
            {
            }
            // A null or empty query result, or any exception (which is swallowed), gives (false,
            // 0).
            return new Tuple<bool, int>(false, 0);
        }

        /// <summary>
        /// 查询打印主表
        /// </summary>
        /// <returns></returns>
        public static List<pos_printmasterParam> SelectPrintMaster(pos_printmasterParam param)
        {
            // softid is overwritten on the caller's param; an exception is logged and null is
            // returned, and a null LstResult from the service is passed through in the same way.
            PageQueryResult<pos_printmasterParam> PageQueryResult = null;
            List<pos_printmasterParam> printmasterList = null;

            try
            {
                param.softid = SysParam.softId;
                if (MILELOR.Food.Model.SysParam.IsCloudModel)
                {
                    // 走阿里云
                    PageQueryResult = AliSrvProxy.WebRequestQuery<pos_printmasterParam>(pubQueryModel.pos_printmaster, param);
                }
                else
                {
                    PageQueryResult = PosProxy.WebRequestQuery<pos_printmasterParam>(pubQueryModel.pos_printmaster, param);
                }
                printmasterList = PageQueryResult.LstResult;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizKitchen), ex);
            }

            return printmasterList;
        }

        /// <summary>
        /// 查询厨打印
        /// </summary>
        /// <returns></returns>
        public static List<pos_printdetailParam> SelectPrintDetail(pos_printdetailParam param)
        {
            // Works like SelectPrintMaster against pos_printdetail; IsExistsOutTimePrinterDetail
            // treats a null return as having no overdue jobs.
            PageQueryResult<pos_printdetailParam> PageQueryResult = null;
            List<pos_printdetailParam> printdetailList = null;

            try
            {
                param.softid = SysParam.softId;
                if (MILELOR.Food.Model.SysParam.IsCloudModel)
                {
                    // 走阿里云
                    PageQueryResult = AliSrvProxy.WebRequestQuery<pos_printdetailParam>(pubQueryModel.pos_printdetail, param);
                }
                else
                {
                    PageQueryResult = PosProxy.WebRequestQuery<pos_printdetailParam>(pubQueryModel.pos_printdetail, param);
                }
                printdetailList = PageQueryResult.LstResult;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizKitchen), ex);
            }

            return printdetailList;
        }
    }
}
