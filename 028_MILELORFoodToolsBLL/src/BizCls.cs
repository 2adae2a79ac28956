/*
 * Loads product category lists for a view: the top-level categories, and the sub-categories under
 * a given parent. Each method fills a bi_clsParam query with paging, soft id, branch and
 * output_flag "1", and picks the bizType from whether SysParam.NewPosMenu is set. It then sends
 * the query either to the in-process BizItemCls (cloud mode) or to PosProxy. Failures are logged
 * and reported as an empty list.
 */
using MILELOR.Food.Model;
using MILELOR.Food.BLL;
using MILELOR.SrvProxy;
using MILELOR.Utility;
using System;
using System.Collections.Generic;

namespace MILELOR.Food.Tools.BLL
{
    /// <summary>
    /// 加载 类别 列表VIEW
    /// </summary>
    public class BizCls
    {

        /// <summary>
        /// 类型列表绑定
        /// </summary>
        public List<bi_clsParam> BindBigItemCls(int pageIndex, int pageSize)
        {

            List<bi_clsParam> lstResult = new List<bi_clsParam>();
            bi_clsParam qry = new bi_clsParam();
            // With a POS menu configured, the query targets the menu's category view and carries
            // pos_menu; otherwise the plain category view is used.
            if (!string.IsNullOrEmpty(SysParam.NewPosMenu))
            {
                qry.bizType = Model.BizType.BICLSTOFATHERCLS;//类别视图
                qry.pos_menu = SysParam.NewPosMenu;
            }
            else
                qry.bizType = Model.BizType.BICLSSELECTSP;//类别视图
            int pagesize2 = pageSize;
            // This method uses parent "0" for the top-level categories, while BindItemCls passes
            // the chosen parent number instead.
            qry.parent_no = "0";
            qry.iPageIndex = pageIndex;
            qry.iPageSize = pagesize2;
            qry.softid = SysParam.softId;
            qry.branch_no = SysParam.BranchNo;
            qry.output_flag = "1";
            try
            {
                PageQueryResult<bi_clsParam> result = null;
                if (SysParam.IsCloudModel)
                {
                    if(!string.IsNullOrEmpty(SysParam.NewPosMenu))
                    {
                        result = new BizItemCls().GetPosMenuLst(qry);
                    }
                    else
                    result = new BizItemCls().GetPageLst(qry);
                }
                else
                {
                    result = PosProxy.WebRequestQuery<bi_clsParam>(Model.pubQueryModel.CMD_BI_CLS, qry);
                }
                // A null result object also fails on this access and ends in the catch, which
                // returns the empty list.
                if (result.LstResult == null) return lstResult;
                string defaultShow = BizSystem.GetLocalValue("btnDefultCls");
                // The preset category named 预置类 is hidden unless the local value btnDefultCls
                // parses as true. Convert.ToBoolean accepts only "True" or "False" in any letter
                // case, so a value like "1" throws FormatException and the method returns the
                // empty list.
                bool bol = !string.IsNullOrWhiteSpace(defaultShow) && Convert.ToBoolean(defaultShow);
                if (!bol)
                {
                    result.LstResult = result.LstResult?.FindAll(x => x.cls_name != "预置类");
                }
                return result.LstResult;
            }
            catch (Exception Ex)
            {

                Log.WriteLog(typeof(BizCls), Ex);
                return lstResult;
            }
        }
        /// <summary>
        /// 类型列表绑定
        /// </summary>
        public List<bi_clsParam> BindItemCls(int pageIndex, int pageSize, string bigClsNo)
        {
            List<bi_clsParam> lstResult = new List<bi_clsParam>();
            bi_clsParam qry = new bi_clsParam();
            if (!string.IsNullOrEmpty(SysParam.NewPosMenu))
            {
                qry.bizType = Model.BizType.BICLSTOFATHERCLS;//类别视图
                qry.pos_menu = SysParam.NewPosMenu;
            }
            else
                qry.bizType = Model.BizType.BICLSSELECTSP;//类别视图
            int pagesize2 = pageSize;
            qry.parent_no = bigClsNo;
            qry.iPageIndex = pageIndex;
            qry.iPageSize = pagesize2;
            qry.softid = SysParam.softId;

            qry.output_flag = "1";
            qry.branch_no = SysParam.BranchNo;
            try
            {
                PageQueryResult<bi_clsParam> result = null;
                if (SysParam.IsCloudModel)
                {
                    // In cloud mode, sub-categories always come from GetPageLst, including when a
                    // POS menu is set, and no preset-category filter is applied.
                    result = new BizItemCls().GetPageLst(qry);
                }
                else
                {
                    result = PosProxy.WebRequestQuery<bi_clsParam>(Model.pubQueryModel.CMD_BI_CLS, qry);
                }
                if (result.LstResult == null) return lstResult;
                return result.LstResult;
            }
            catch (Exception Ex)
            {

                Log.WriteLog(typeof(BizCls), Ex);
                return lstResult;
            }
        }

    }
}
