/*
 * Builds lists of parameterized SQL insert commands that queue kitchen print jobs for a POS sale,
 * without running those inserts; the lookups that choose target cookrooms (cb_no) do run at once
 * through DbHelper. GetPrintLst, GetPrintTotalCook, GetPrintPrepareMeal and GetPrintCook each
 * filter the sale's detail lines and expand child items, either through GetPosDetail or by writing
 * children directly. They then emit one pos_printmaster insert followed by pos_printdetail and
 * pos_printdetailcs inserts, all sharing one random print_id. The master insert is added only when
 * at least one detail insert was produced. A system value read by GetSystemParam switches cookroom
 * routing and lets print style "25" skip the style check.
 */
using System;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Linq;

using MILELOR.Food.DAL.Interface.PosSale;

using MILELOR.Utility;
using MILELOR.Food.Model;
using MILELOR.DBUtility;
using MILELOR.Food.DAL.ZalmeRia.System;
using MILELOR.Food.DAL.Interface.System;

namespace MILELOR.Food.DAL.ZalmeRia.PosSale
{
    /// <summary>
    /// Stateless apart from the static flag below: every method builds fresh SqlParameter arrays
    /// and CommandInfo objects, so the returned lists can be concatenated by a caller and run
    /// together.
    /// </summary>
    public class DalKitchenPrint : IDalKitchenPrint

    {
        /// <summary>
        /// Static, so it is shared by every instance and thread; GetSystemParam overwrites it each
        /// time it succeeds, leaving the last value read for any softid.
        /// </summary>
        private static bool bNewCookPrint = false;
        /// <summary>
        /// Creates a new DalSystem on every access, so each GetSystemParam call works on its own
        /// instance.
        /// </summary>
        public IDalSystem DalSystem
        {
            get
            {
                return new DalSystem();
            }

        }

        public DalKitchenPrint()
        {

        }

        /// <summary>
        /// 影响单号
        /// </summary>
        /// <param name="softid"></param>
        /// <returns></returns>
        private bool GetSystemParam(int softid)
        {
            bool isSame = false;
            try
            {
                // The setting is looked up per softid under the key "GetAllocateCbNo"; only the
                // exact string "1" turns it on, so null, empty, "0" or any other text yield false.
                string value = DalSystem.GetValue(softid, "GetAllocateCbNo");
                isSame = (value == "1") ? true : false;
                // Stored before returning so the static flag mirrors the most recent successful
                // read.
                bNewCookPrint = isSame;
                return isSame;
            }
            catch (Exception)
            {

                // Any failure while reading the setting is treated as "off" and the static flag is
                // left as it was.
                return isSame;
            }

        }

       
        /// <summary>
        /// 获取打印队列，添加不同打印机同单的厨打
        /// </summary>
        /// <param name="posSaleParam"></param>
        /// <param name="printType">厨打类型</param>
        /// <returns></returns>
        public List<CommandInfo> GetPrintLst(PosSaleParam posSaleParam, PrintType printType)
        {
            // Returns an empty list rather than null when nothing is printable, so callers can
            // always AddRange the result.
            List<CommandInfo> cmdLst = new List<CommandInfo>();
            string printId = string.Empty;
            // The print id is the absolute value of a new GUID's hash code written as decimal
            // text, at most 10 digits (for example "2147483647"), which fits the VarChar(30/32)
            // print_id columns.
            printId = Utils.ToStringEx(Math.Abs(Guid.NewGuid().GetHashCode()));
            // GetDetail uses the same print id for every detail row it builds, which ties them to
            // the master row added next.
            List<CommandInfo> detailList = GetDetail(printType, posSaleParam, printId);
            if (detailList != null && detailList.Count > 0)
            {
                // Master first, then details: the master insert is only emitted when GetDetail
                // produced at least one row, so an order with nothing to print leaves no empty
                // job.
                cmdLst.Add(GetMaster(posSaleParam, printType, printId));
                cmdLst.AddRange(detailList);
            }

            return cmdLst;

        }

        /// <summary>
        /// 获取厨打汇总打印队列，添加不同打印机同单的厨打
        /// </summary>
        /// <param name="posSaleParam"></param>
        /// <param name="printType">厨打类型</param>
        /// <returns></returns>
        public List<CommandInfo> GetPrintTotalCook(PosSaleParam posSaleParam, PrintType printType)
        {
            // Summary ("total") job: unlike GetPrintCook it does not expand children through
            // GetPosDetail; all new lines go to the printers configured for the table's sale area.
            List<CommandInfo> cmdLst = new List<CommandInfo>();
            //必须要永久给值
            List<pos_detail> details = new List<pos_detail>();
            string printStyle = Utils.ToStringEx((int)printType);

            // Only lines flagged isNew take part; each is stamped with the master's softid because
            // GetPrintTotalList reads softid from the first line for its lookups.
            if (posSaleParam != null && posSaleParam.details != null && posSaleParam.details.Count > 0)
            {
                foreach (pos_detail item in posSaleParam.details)
                {
                    if (item.isNew == true)
                    {
                        item.softid = posSaleParam.master.softid;
                        details.Add(item);
                    }
                }
            }

            // details is never null here; an order with no new lines returns an empty list.
            if (details != null && details.Count > 0)
            {
                string printId = string.Empty;
                printId = Utils.ToStringEx(Math.Abs(Guid.NewGuid().GetHashCode()));
               
                //添加总单
                List<CommandInfo> detailList = GetPrintTotalList( printId, details, printStyle);
                if (detailList != null && detailList.Count > 0)
                {
                    cmdLst.Add(GetMaster(posSaleParam, printType, printId));
                    cmdLst.AddRange(detailList);
                }
            }

            return cmdLst;

        }

        
        /// <summary>
        /// Precondition: details must be non-empty and details[0].branch_no at least 4 characters,
        /// because the sale-area lookup uses only the first line's softid, branch prefix and dr_no
        /// for all lines. Returns null when the area has no printers; otherwise one pos_printdetail
        /// insert per line per matching printer, each followed by its child inserts.
        /// </summary>
        public List<CommandInfo> GetPrintTotalList(string printId, List<pos_detail> details, string printType)
        {
            List<CommandInfo> cmdLst = new List<CommandInfo>();
            // Collects print_no1..print_no3 of the table's sale area; blanks are skipped but
            // duplicates are kept, so a printer listed twice receives each line twice.
            List<string> areaCbNoStyles = GetAreaCbList(details[0].softid, details[0].branch_no.Substring(0, 4), details[0].dr_no);
            if (areaCbNoStyles == null || areaCbNoStyles.Count <= 0)
            {
                return null;
            }
            foreach (string cbNo in areaCbNoStyles)
            {
                string Id = cbNo;
                // A printer from the area is used only when bi_cbstyle links that cb_no to the
                // requested print style; the check runs per printer, not per item, so every line
                // goes to each accepted printer.
                if (!CheckCbStyle(details[0].softid, Id, printType))
                {
                    continue;
                }
                foreach (pos_detail detail in details)
                {
                    StringBuilder strSql = new StringBuilder();
                    strSql.Append("insert into pos_printdetail(");
                    strSql.Append("softid,sheet_no,sheet_sort,print_id,cb_no,item_id,sub_qty,unit_no,real_prc,is_itemcs,ret_memo,create_date,print_date,print_memo,print_num,print_flag,item_size,item_name,sale_memo,oper_id)");
                    strSql.Append(" values (");
                    strSql.Append("@softid,@sheet_no,@sheet_sort,@print_id,@cb_no,@item_id,@sub_qty,@unit_no,@real_prc,@is_itemcs,@ret_memo,@create_date,@print_date,@print_memo,@print_num,@print_flag,@item_size,@item_name,@sale_memo,@oper_id)");
                    SqlParameter[] parameters = {
					        new SqlParameter("@softid", SqlDbType.Int),
					        new SqlParameter("@sheet_no", SqlDbType.VarChar,20),
					        new SqlParameter("@sheet_sort", SqlDbType.Int),
					        new SqlParameter("@print_id", SqlDbType.VarChar,32),
					        new SqlParameter("@cb_no", SqlDbType.VarChar,6),
					        new SqlParameter("@item_id", SqlDbType.Int),
					        new SqlParameter("@sub_qty", SqlDbType.Decimal,13),
					        new SqlParameter("@unit_no", SqlDbType.VarChar,30),
					        new SqlParameter("@real_prc", SqlDbType.Decimal,13),
					        new SqlParameter("@is_itemcs", SqlDbType.VarChar,1),
					        new SqlParameter("@ret_memo", SqlDbType.VarChar,255),
					        new SqlParameter("@create_date", SqlDbType.DateTime),
					        new SqlParameter("@print_date", SqlDbType.DateTime),
					        new SqlParameter("@print_memo", SqlDbType.VarChar,255),
					        new SqlParameter("@print_num", SqlDbType.Int),
					        new SqlParameter("@print_flag", SqlDbType.VarChar,1),
					        new SqlParameter("@item_size", SqlDbType.VarChar,30),
					        new SqlParameter("@item_name", SqlDbType.VarChar,100),
					        new SqlParameter("@sale_memo", SqlDbType.VarChar,200),
					        new SqlParameter("@oper_id", SqlDbType.VarChar,4)};
                    parameters[0].Value = detail.softid;
                    parameters[1].Value = detail.sheet_no;
                    parameters[2].Value = detail.sheet_sort;
                    parameters[3].Value = printId;
                    parameters[4].Value = Id;
                    parameters[5].Value = detail.item_id;
                    parameters[6].Value = detail.sub_qty;
                    parameters[7].Value = detail.unit_no;
                    parameters[8].Value = detail.real_prc;
                    // Any value other than "0", including null or "2", is written as "1"; only an
                    // explicit "0" passes through unchanged.
                    if (detail.is_itemcs != "0")
                    {
                        parameters[9].Value = "1"; //0不打单
                    }
                    else
                    {
                        parameters[9].Value = detail.is_itemcs;
                    }

                    parameters[10].Value = detail.ret_memo;
                    // create_date takes the line's oper_date; print_date is left null, print_memo
                    // empty and print_num 0 so the row starts out as not yet printed.
                    parameters[11].Value = detail.oper_date;
                    parameters[12].Value = null;
                    parameters[13].Value = String.Empty;
                    parameters[14].Value = 0;
                    parameters[15].Value = "0"; //未打印标志 print_flag=0
                    parameters[16].Value = detail.item_size;
                    // A non-blank temporary name (tmpitem_name) overrides the catalogue item_name
                    // on the printout.
                    if (!string.IsNullOrWhiteSpace(detail.tmpitem_name))
                    {
                        parameters[17].Value = detail.tmpitem_name;
                    }
                    else
                    {
                        parameters[17].Value = detail.item_name;
                    }
                    parameters[18].Value = detail.sale_memo;
                    //每张单据号操作1次
                    parameters[19].Value = detail.alone_man;

                    // The SQL text is rebuilt for each row, but the parameter array is new each
                    // time, so no SqlParameter is shared between commands.
                    cmdLst.Add(new CommandInfo(Utils.ToStringEx(strSql), parameters));

                    if (detail.posDetails != null && detail.posDetails.Count > 0)
                    {
                        // Children are stamped with the first line's softid before their rows are
                        // built; this writes into the caller's pos_detailcs objects.
                        detail.posDetails.ForEach(p => p.softid = details[0].softid);
                        foreach (pos_detailcs pdt in detail.posDetails)
                        {
                            strSql = new StringBuilder();
                            strSql.Append("insert into pos_printdetailcs(");
                            strSql.Append("softid,sheet_no,sheet_sort,child_sort,print_id,cb_no,child_id,cs_qty,add_range,create_date,print_date,print_memo,print_num,print_flag,child_name,child_size)");
                            strSql.Append(" values (");
                            strSql.Append("@softid,@sheet_no,@sheet_sort,@child_sort,@print_id,@cb_no,@child_id,@cs_qty,@add_range,@create_date,@print_date,@print_memo,@print_num,@print_flag,@child_name,@child_size)");
                            parameters = new SqlParameter[]{
					            new SqlParameter("@softid", SqlDbType.Int),
					            new SqlParameter("@sheet_no", SqlDbType.VarChar,20),
					            new SqlParameter("@sheet_sort", SqlDbType.Int),
					            new SqlParameter("@child_sort", SqlDbType.Int),
					            new SqlParameter("@print_id", SqlDbType.VarChar,32),
					            new SqlParameter("@cb_no", SqlDbType.VarChar,6),
					            new SqlParameter("@child_id", SqlDbType.Int),
					            new SqlParameter("@cs_qty", SqlDbType.Decimal,13),
					            new SqlParameter("@add_range", SqlDbType.Decimal,13),
					            new SqlParameter("@create_date", SqlDbType.DateTime),
					            new SqlParameter("@print_date", SqlDbType.DateTime),
					            new SqlParameter("@print_memo", SqlDbType.VarChar,255),
					            new SqlParameter("@print_num", SqlDbType.Int),
					            new SqlParameter("@print_flag", SqlDbType.VarChar,1),
                                new SqlParameter("@child_name", SqlDbType.VarChar,100),
					            new SqlParameter("@child_size", SqlDbType.VarChar,30)};
                            parameters[0].Value = detail.softid;
                            parameters[1].Value = detail.sheet_no;
                            parameters[2].Value = detail.sheet_sort;
                            parameters[3].Value = pdt.child_sort;
                            parameters[4].Value = printId;
                            parameters[5].Value = Id;
                            parameters[6].Value = pdt.child_id;
                            // Child quantity is per parent unit, so it is multiplied by the parent
                            // quantity: cs_qty 2 on a parent with sub_qty 3 is written as 6.
                            parameters[7].Value = pdt.cs_qty * detail.sub_qty;
                            parameters[8].Value = pdt.add_range;
                            parameters[9].Value = detail.oper_date;
                            parameters[10].Value = null;
                            parameters[11].Value = string.Empty;
                            parameters[12].Value = 0;
                            parameters[13].Value = "0";
                            parameters[14].Value = pdt.child_name;
                            parameters[15].Value = pdt.item_size;
                            cmdLst.Add(new CommandInfo(Utils.ToStringEx(strSql), parameters));
                        }
                    }
                }
            }
            return cmdLst;

        }

        /// <summary>
        /// 获取备餐打印队列
        /// </summary>
        /// <param name="posSaleParam"></param>
        /// <returns></returns>
        public List<CommandInfo> GetPrintPrepareMeal(PosSaleParam posSaleParam, bool isKCMode = false)
        {
            // Pre-meal (PrintType.出品部备餐单) job: new lines are expanded through GetPosDetail for
            // that style, and the job is only produced when master.order_type is "0". Unlike
            // GetPrintCook this method does not stamp item.softid from the master, so each line's
            // own softid is used for the style checks.
            List<CommandInfo> cmdLst = new List<CommandInfo>();
            List<pos_detail> details = new List<pos_detail>();
            string printStyle = Utils.ToStringEx((int)PrintType.出品部备餐单);
            if (posSaleParam != null && posSaleParam.details != null && posSaleParam.details.Count > 0)
            {
                foreach (pos_detail item in posSaleParam.details)
                {
                    if (item.isNew == true)
                    {
                        // GetPosDetail can return zero, one or several lines per input line: the
                        // line itself, or its children split into separate lines, depending on
                        // is_itemcs and the print flags.
                        details.AddRange(GetPosDetail(item, printStyle)); //如有子项选择区打印
                    }
                }
            }

            // The order_type test sits after the expansion, so the per-line style queries in
            // GetPosDetail still run for other order types even though nothing is emitted.
            if (details != null && details.Count > 0 && posSaleParam.master.order_type == "0")
            {
                string printId = string.Empty;
                printId = Utils.ToStringEx(Math.Abs(Guid.NewGuid().GetHashCode()));
                // Passing isKCMode true forces plain item-to-cookroom routing in
                // GetPrintDetailList instead of the area-intersected lookup.
                List<CommandInfo> detailList = GetPrintDetailList(printId, details, printStyle, posSaleParam, isKCMode);
                if (detailList != null && detailList.Count > 0)
                {
                    cmdLst.Add(GetMaster(posSaleParam, PrintType.出品部备餐单, printId));
                    cmdLst.AddRange(detailList);
                }
            }

            return cmdLst;

        }

        /// <summary>
        /// 打印预制菜
        /// </summary>
        /// <param name="posSaleParam"></param>
        /// <returns></returns>
        public List<CommandInfo> GetPrintCook(PosSaleParam posSaleParam, PrintType printType, bool isKCMode = false)
        {
            // Can emit two independent jobs, each with its own print id and master row: the
            // requested print type, and for dine-in orders (order_type "0") a second
            // PrintType.英语小吃 job built from the same lines.
            List<CommandInfo> cmdLst = new List<CommandInfo>();
            List<pos_detail> details = new List<pos_detail>();
            // Collects the lines for the PrintType.英语小吃 job, expanded separately because
            // GetPosDetail filters by print style.
            List<pos_detail> detail_S = new List<pos_detail>();
            if (posSaleParam != null && posSaleParam.details != null && posSaleParam.details.Count > 0)
            {
                foreach (pos_detail item in posSaleParam.details)
                {
                    // Line selection depends on the type: PrintType.预制菜 takes edited lines
                    // (isEdit), PrintType.估清冲减 takes every line, and all other types take only new
                    // lines (isNew).
                    if (printType == PrintType.预制菜)
                    {
                        if (item.isEdit == false)
                            continue;
                    }
                    else if (printType != PrintType.估清冲减)
                    {
                        if (item.isNew == false)
                            continue;
                    }
                    // Stamps the master's softid onto the caller's line; GetPosDetail and
                    // GetPrintDetailList use detail.softid for their lookups.
                    item.softid = posSaleParam.master.softid;
                    string printStyle = Utils.ToStringEx((int)printType);
                    // In GetPosDetail's non-split paths the same pos_detail object is returned, so
                    // its posDetails may be trimmed of non-printing children as a side effect.
                    details.AddRange(GetPosDetail(item, printStyle)); //如有子项选择区打印

                    //英文小吃打单
                    if (printType == PrintType.出品部 || printType == PrintType.估清冲减)
                    {
                        // The second job is built only for PrintType.出品部 and PrintType.估清冲减, and
                        // only when order_type is "0"; the same test is repeated below before
                        // emitting it.
                        if (posSaleParam.master.order_type == "0")//堂食的英语小吃单
                        {
                            printStyle = Utils.ToStringEx((int)PrintType.英语小吃);
                            detail_S.AddRange(GetPosDetail(item, printStyle)); //如有子项选择区打印
                        }

                    }
                }
            }

            // Each job's master is added only when its own detail list is non-empty, so one job
            // can appear without the other.
            if (details != null && details.Count > 0)
            {
                string printId = string.Empty;
                string printStyle = string.Empty;
                printStyle = Utils.ToStringEx((int)printType);

                // A fresh print id keeps this job's rows separate from the PrintType.英语小吃 job
                // below.
                printId = Utils.ToStringEx(Math.Abs(Guid.NewGuid().GetHashCode()));
            

                List<CommandInfo> detailList = GetPrintDetailList(printId, details, printStyle, posSaleParam, isKCMode);
                if (detailList != null && detailList.Count > 0)
                {
                    cmdLst.Add(GetMaster(posSaleParam, printType, printId));
                    cmdLst.AddRange(detailList);
                }

            }
            // The PrintType.英语小吃 job is appended after the main job, so callers receive the main
            // master and details first.
            if (detail_S != null && detail_S.Count > 0 && posSaleParam.master.order_type == "0")
            {
                string printId = string.Empty;
                string printStyle = string.Empty;
                printStyle = Utils.ToStringEx((int)PrintType.英语小吃);

                printId = Utils.ToStringEx(Math.Abs(Guid.NewGuid().GetHashCode()));

                
                List<CommandInfo> detailList = GetPrintDetailList(printId, detail_S, printStyle, posSaleParam, isKCMode);
                if (detailList != null && detailList.Count > 0)
                {
                    cmdLst.Add(GetMaster(posSaleParam, PrintType.英语小吃, printId));
                    cmdLst.AddRange(detailList);
                }
            }
            return cmdLst;

        }



        /// <summary>
        /// Expects details already filtered and expanded (as GetPosDetail returns them). For each
        /// line it resolves target cookrooms, then adds one pos_printdetail insert per cookroom
        /// followed by one pos_printdetailcs insert per remaining child. A missing posSaleParam,
        /// master or dr_no yields an empty list, because the area-based routing needs the table
        /// number.
        /// </summary>
        public List<CommandInfo> GetPrintDetailList(string printId, List<pos_detail> details, string printType, PosSaleParam posSaleParam = null, bool isKCMode = false)
        {
            List<CommandInfo> cmdLst = new List<CommandInfo>();
            // This guard runs before any lookup, so callers that omit the optional posSaleParam
            // always get an empty list.
            if (posSaleParam == null || posSaleParam.master == null || posSaleParam.master.dr_no == null) { return cmdLst; }
            // Reads the "GetAllocateCbNo" setting once per call; it applies to every line in this
            // batch.
            bool bPrintCbNoCheck = GetSystemParam(posSaleParam.master.softid);
            // KC mode always uses the plain item-to-cookroom lookup, whatever the setting says.
            if (isKCMode) { bPrintCbNoCheck = false; }

            foreach (pos_detail detail in details)
            {

                List<string> cbNos = new List<string>();
                if (bPrintCbNoCheck)
                {
                    // Area-intersected routing: only cookrooms that both make this item and serve
                    // the table's sale area with this print style are kept; for PrintType.英语小吃 the
                    // allocated cookroom is returned instead.
                    cbNos = GetNewPrintCbNosList(posSaleParam, Utils.ToIntEx(detail.item_id), detail.branch_no.Substring(0, 4), printType);
                    // The area query can return the same cookroom on several rows, so duplicates
                    // are removed to avoid printing a line twice on one printer.
                    cbNos = cbNos.Distinct().ToList();
                }
                else
                {
                    // Plain routing: every cookroom set up for the item at the 4-character branch
                    // prefix whose cookroom has this print style; no de-duplication is applied
                    // here.
                    cbNos = GetCbList(detail.softid, Utils.ToIntEx(detail.item_id), detail.branch_no.Substring(0, 4), printType);

                }
                if (cbNos != null && cbNos.Count > 0)
                {
                    foreach (string cbNo in cbNos)
                    {
                        StringBuilder strSql = new StringBuilder();
                        strSql.Append("insert into pos_printdetail(");
                        strSql.Append("softid,sheet_no,sheet_sort,print_id,cb_no,item_id,sub_qty,unit_no,real_prc,is_itemcs,ret_memo,create_date,print_date,print_memo,print_num,print_flag,item_size,item_name,sale_memo,post_time)");
                        strSql.Append(" values (");
                        strSql.Append("@softid,@sheet_no,@sheet_sort,@print_id,@cb_no,@item_id,@sub_qty,@unit_no,@real_prc,@is_itemcs,@ret_memo,@create_date,@print_date,@print_memo,@print_num,@print_flag,@item_size,@item_name,@sale_memo,@post_time)");
                        SqlParameter[] parameters = {
					        new SqlParameter("@softid", SqlDbType.Int),
					        new SqlParameter("@sheet_no", SqlDbType.VarChar,20),
					        new SqlParameter("@sheet_sort", SqlDbType.Int),
					        new SqlParameter("@print_id", SqlDbType.VarChar,32),
					        new SqlParameter("@cb_no", SqlDbType.VarChar,6),
					        new SqlParameter("@item_id", SqlDbType.Int),
					        new SqlParameter("@sub_qty", SqlDbType.Decimal,13),
					        new SqlParameter("@unit_no", SqlDbType.VarChar,30),
					        new SqlParameter("@real_prc", SqlDbType.Decimal,13),
					        new SqlParameter("@is_itemcs", SqlDbType.VarChar,1),
					        new SqlParameter("@ret_memo", SqlDbType.VarChar,255),
					        new SqlParameter("@create_date", SqlDbType.DateTime),
					        new SqlParameter("@print_date", SqlDbType.DateTime),
					        new SqlParameter("@print_memo", SqlDbType.VarChar,255),
					        new SqlParameter("@print_num", SqlDbType.Int),
					        new SqlParameter("@print_flag", SqlDbType.VarChar,1),
					        new SqlParameter("@item_size", SqlDbType.VarChar,30),
					        new SqlParameter("@item_name", SqlDbType.VarChar,100),
					        new SqlParameter("@sale_memo", SqlDbType.VarChar,200), //厨打加上备注
                            new SqlParameter("@post_time", SqlDbType.DateTime,8)};
                        parameters[0].Value = detail.softid;
                        parameters[1].Value = detail.sheet_no;
                        parameters[2].Value = detail.sheet_sort;
                        parameters[3].Value = printId;
                        // Each copy of the line carries the cookroom it is meant for, so a line
                        // routed to two cookrooms yields two rows with the same print id.
                        parameters[4].Value = cbNo;
                        parameters[5].Value = detail.item_id;
                        parameters[6].Value = detail.sub_qty;
                        parameters[7].Value = detail.unit_no;
                        parameters[8].Value = detail.real_prc;
                        // is_itemcs is written as it stands; lines that GetPosDetail split from
                        // children already carry "0".
                        parameters[9].Value = detail.is_itemcs;
                        parameters[10].Value = detail.ret_memo;
                        parameters[11].Value = detail.oper_date;
                        parameters[12].Value = null;
                        parameters[13].Value = String.Empty;
                        parameters[14].Value = 0;
                        parameters[15].Value = "0"; //未打印标志 print_flag=0
                        parameters[16].Value = detail.item_size;
                        if (!string.IsNullOrWhiteSpace(detail.tmpitem_name))
                        {
                            parameters[17].Value = detail.tmpitem_name;
                        }
                        else
                        {
                            parameters[17].Value = detail.item_name;
                        }
                        parameters[18].Value = detail.sale_memo;
                        // post_time is copied from the line (from the child for split lines);
                        // other builders in this class set post_time only in GetDetail.
                        parameters[19].Value = detail.post_time;

                        cmdLst.Add(new CommandInfo(Utils.ToStringEx(strSql), parameters));

                        // Children still attached here are those GetPosDetail left on a line it
                        // printed as a whole, with is_print "0" children already removed.
                        if (detail.posDetails != null && detail.posDetails.Count > 0)
                        {
                            foreach (pos_detailcs pdt in detail.posDetails)
                            {
                                strSql = new StringBuilder();
                                strSql.Append("insert into pos_printdetailcs(");
                                strSql.Append("softid,sheet_no,sheet_sort,child_sort,print_id,cb_no,child_id,cs_qty,add_range,create_date,print_date,print_memo,print_num,print_flag,child_name,child_size)");
                                strSql.Append(" values (");
                                strSql.Append("@softid,@sheet_no,@sheet_sort,@child_sort,@print_id,@cb_no,@child_id,@cs_qty,@add_range,@create_date,@print_date,@print_memo,@print_num,@print_flag,@child_name,@child_size)");
                                parameters = new SqlParameter[]{
					                new SqlParameter("@softid", SqlDbType.Int),
					                new SqlParameter("@sheet_no", SqlDbType.VarChar,20),
					                new SqlParameter("@sheet_sort", SqlDbType.Int),
					                new SqlParameter("@child_sort", SqlDbType.Int),
					                new SqlParameter("@print_id", SqlDbType.VarChar,32),
					                new SqlParameter("@cb_no", SqlDbType.VarChar,6),
					                new SqlParameter("@child_id", SqlDbType.Int),
					                new SqlParameter("@cs_qty", SqlDbType.Decimal,13),
					                new SqlParameter("@add_range", SqlDbType.Decimal,13),
					                new SqlParameter("@create_date", SqlDbType.DateTime),
					                new SqlParameter("@print_date", SqlDbType.DateTime),
					                new SqlParameter("@print_memo", SqlDbType.VarChar,255),
					                new SqlParameter("@print_num", SqlDbType.Int),
					                new SqlParameter("@print_flag", SqlDbType.VarChar,1),
                                    new SqlParameter("@child_name", SqlDbType.VarChar,100),
					                new SqlParameter("@child_size", SqlDbType.VarChar,30)};
                                parameters[0].Value = detail.softid;
                                parameters[1].Value = detail.sheet_no;
                                parameters[2].Value = detail.sheet_sort;
                                parameters[3].Value = pdt.child_sort;
                                parameters[4].Value = printId;
                                parameters[5].Value = cbNo;
                                parameters[6].Value = pdt.child_id;
                                // Child quantity scaled by the parent quantity, as in
                                // GetPrintTotalList: cs_qty 0.5 with sub_qty 4 is written as 2.
                                parameters[7].Value = pdt.cs_qty * detail.sub_qty;
                                parameters[8].Value = pdt.add_range;
                                parameters[9].Value = detail.oper_date;
                                parameters[10].Value = null;
                                parameters[11].Value = string.Empty;
                                parameters[12].Value = 0;
                                parameters[13].Value = "0";
                                parameters[14].Value = pdt.child_name;
                                parameters[15].Value = pdt.item_size;
                                cmdLst.Add(new CommandInfo(Utils.ToStringEx(strSql), parameters));
                            }
                        }
                    }
                }
            }

            return cmdLst;
        }

        /// <summary>
        /// Turns one order line into the lines to print for a print style. With is_itemcs "2", or
        /// "1" while csprn_flag is "0", each printable child becomes its own pos_detail. Otherwise
        /// the line itself is returned when is_print is "1" and the item has a cookroom of this
        /// style. In that case non-printing children are removed from the caller's posDetails list.
        /// Returns an empty list when nothing qualifies.
        /// </summary>
        private List<pos_detail> GetPosDetail(pos_detail model, string printStyle)
        {
            List<pos_detail> detailList = new List<pos_detail>();
            #region 自选子项
            // "1" children are split only while csprn_flag is "0"; after that the parent is
            // printed whole with its children as sub-rows.
            if (model.is_itemcs == "1")
            {
                //区分是否未点单首次打印 csprn_flag =0 才为未出单    
                if (model.csprn_flag == "0")
                {
                    // With no children the split path yields nothing, so the parent itself is not
                    // printed in this case.
                    if (model.posDetails != null && model.posDetails.Count > 0)
                    {
                        foreach (pos_detailcs pdt in model.posDetails)
                        {
                            // Children flagged is_print "0" are dropped from the split.
                            if (pdt.is_print == "0") { continue; }
                            // The style check uses the child's own item id, so a child is printed
                            // only if some cookroom for that child item has this print style.
                            if (!CheckCbStyle(model.softid, Utils.ToIntEx(pdt.child_id), model.branch_no.Substring(0, 4), printStyle))
                            {
                                continue;
                            }
                            // Example: child "Rice" with cs_qty 2 under parent "Set A" ordered 3
                            // times gives a line named "Rice(Set A)" with sub_qty 6. Its price is
                            // the child's add_range and its sort is the child's child_sort.
                            // is_itemcs "0" keeps it from being expanded again.
                            pos_detail detailcs = new pos_detail
                            {
                                softid = model.softid,
                                branch_no = model.branch_no,
                                sheet_no = model.sheet_no,
                                sheet_sort = pdt.child_sort,
                                oper_date = model.oper_date,
                                item_id = pdt.child_id,
                                sub_qty = pdt.cs_qty * model.sub_qty,
                                unit_no = pdt.unit_no,
                                real_prc = pdt.add_range,
                                is_itemcs = "0",
                                ret_memo = model.ret_memo,
                                sale_memo = model.sale_memo,
                                //子项厨打出子项尺寸名称
                                item_size = pdt.item_size,

                                item_name = string.Format("{0}({1})", pdt.child_name, model.item_name),
                                post_flag=pdt.post_flag,
                                post_time=pdt.post_time

                            };
                            detailList.Add(detailcs);
                        }
                    }

                }
                else
                {
                    //打印所有必点项  是否必点打印逻辑
                    if (model.is_print == "1")
                    {
                        // The parent's item id decides whether anything is printed; when it has no
                        // cookroom of this style the whole line, children included, is skipped.
                        if (!CheckCbStyle(model.softid, Utils.ToIntEx(model.item_id), model.branch_no.Substring(0, 4), printStyle))
                        {
                            return detailList;
                        }
                        if (model.posDetails != null && model.posDetails.Count > 0)
                        {
                            // foreach over the list being modified would throw, so the loop walks
                            // the result of Utils.CopyList while removing from model.posDetails
                            // itself.
                            foreach (pos_detailcs pdt in Utils.CopyList(model.posDetails))
                            {
                                if (pdt.is_print == "0")
                                {
                                    // This changes the caller's pos_detail, so later builders that
                                    // receive the same object no longer see these children.
                                    model.posDetails.Remove(pdt);
                                }
                            }
                        }


                        // The original object is returned, not a copy; the caller's print path and
                        // this list share it.
                        detailList.Add(model); //打印主菜
                    }
                }

            }
            #endregion
            else if (model.is_itemcs == "2")  //子项必选的要拆分打印
            {
                // Children are always split for "2", whatever csprn_flag holds; a line with no
                // children produces nothing.
                if (model.posDetails != null && model.posDetails.Count > 0)
                {
                    foreach (var pdt in model.posDetails)
                    {
                        // Same per-child filters as the "1" split: is_print "0" children and
                        // children without a cookroom of this style are skipped.
                        if (pdt.is_print == "0") { continue; }
                        if (!CheckCbStyle(model.softid, Utils.ToIntEx(pdt.child_id), model.branch_no.Substring(0, 4), printStyle))
                        {
                            continue;
                        }
                        pos_detail detailcs = new pos_detail
                        {
                            softid = model.softid,
                            branch_no = model.branch_no,
                            sheet_no = model.sheet_no,
                            sheet_sort = pdt.child_sort,
                            oper_date = model.oper_date,
                            item_id = pdt.child_id,
                            sub_qty = pdt.cs_qty * model.sub_qty,
                            unit_no = pdt.unit_no,
                            real_prc = pdt.add_range,
                            is_itemcs = "0",
                            ret_memo = model.ret_memo,
                            sale_memo = model.sale_memo,
                            //子项厨打出子项尺寸名称
                            item_size = pdt.item_size,
                            item_name = string.Format("{0}({1})", pdt.child_name, model.item_name),
                            post_flag=pdt.post_flag,
                            post_time=pdt.post_time
                        };
                        detailList.Add(detailcs);
                    }

                }


            }
            else
            {

                //主菜可出子项不可出单，将子项剔除出去 打印
                //打印主菜
                //打印所有必点项  是否必点打印逻辑
                if (model.is_print == "1")
                {
                    // Lines without children or with is_itemcs other than "1" and "2" land here;
                    // they print only when is_print is "1" and the item has a cookroom of this
                    // style.
                    if (!CheckCbStyle(model.softid, Utils.ToIntEx(model.item_id), model.branch_no.Substring(0, 4), printStyle))
                    {
                        return detailList;
                    }
                    if (model.posDetails != null && model.posDetails.Count > 0)
                    {
                        foreach (pos_detailcs pdt in Utils.CopyList(model.posDetails))
                        {
                            if (pdt.is_print == "0")
                            {
                                model.posDetails.Remove(pdt);
                            }
                        }
                    }


                    detailList.Add(model); //打印主菜
                }
            }

            // Empty when the line's print flags or the style checks excluded everything.
            return detailList;
        }

        /// <summary>
        /// Builds the job header insert from the sale master: print_flag starts at "0" and
        /// print_type is the enum's integer value. Needs master.branch_jg to have at least 4
        /// characters, because only that prefix is stored.
        /// </summary>
        private CommandInfo GetMaster(PosSaleParam posSaleParam, PrintType printType, string printId)
        {
            StringBuilder strSql = new StringBuilder();
            SqlParameter[] parameters = null;

            strSql = new StringBuilder();
            CommandInfo cmdMaster = new CommandInfo();
            strSql = new StringBuilder();
            strSql.Append("insert into pos_printmaster(");
            strSql.Append("softid,sheet_no,print_id,print_flag,print_type,dr_no,sect_no,service_man,branch_jg,order_type,tablet_no)");
            strSql.Append(" values (");
            strSql.Append("@softid,@sheet_no,@print_id,@print_flag,@print_type,@dr_no,@sect_no,@service_man,@branch_jg,@order_type,@tablet_no)");
            parameters = new SqlParameter[]{
					new SqlParameter("@softid", SqlDbType.Int,4),
					new SqlParameter("@sheet_no", SqlDbType.VarChar,20),
					new SqlParameter("@print_id", SqlDbType.VarChar,30),
					new SqlParameter("@print_flag", SqlDbType.VarChar,1),
					new SqlParameter("@print_type", SqlDbType.VarChar,2),
					new SqlParameter("@dr_no", SqlDbType.VarChar,10),
					new SqlParameter("@sect_no", SqlDbType.VarChar,2),
					new SqlParameter("@service_man", SqlDbType.VarChar,4),
					new SqlParameter("@branch_jg", SqlDbType.VarChar,6),
					new SqlParameter("@order_type", SqlDbType.VarChar,1),
					new SqlParameter("@tablet_no", SqlDbType.VarChar,5)};
            // All header fields come from the master, not from individual lines, so every job of
            // one sale shares sheet, table, section and waiter.
            parameters[0].Value = posSaleParam.master.softid;
            parameters[1].Value = posSaleParam.master.sheet_no;
            parameters[2].Value = printId;
            parameters[3].Value = "0";
            // The enum is stored as its number in a VarChar(2) column, so its numeric value must
            // stay within two digits.
            parameters[4].Value = (int)printType;
            parameters[5].Value = posSaleParam.master.dr_no;
            parameters[6].Value = posSaleParam.master.sect_no;
            parameters[7].Value = posSaleParam.master.service_man;
            // Only the first 4 characters are stored, matching the branch prefix used in every
            // lookup in this class.
            parameters[8].Value = posSaleParam.master.branch_jg.Substring(0, 4);
            parameters[9].Value = posSaleParam.master.order_type;
            parameters[10].Value = posSaleParam.master.tablet_no;
            cmdMaster = new CommandInfo(Utils.ToStringEx(strSql), parameters);
            return cmdMaster;
        }

        /// <summary>
        /// Header insert for callers that assemble a job themselves, for example around
        /// GetNotifyPrintLst; it writes no order_type or tablet_no, and printType is passed as
        /// text.
        /// </summary>
        public CommandInfo GetMaster(int softid, string sheetNo, string drNo, string sectNo, string serviceMan, string branchJg, string printType, string printId)
        {
            StringBuilder strSql = new StringBuilder();
            SqlParameter[] parameters = null;

            strSql = new StringBuilder();
            CommandInfo cmdMaster = new CommandInfo();
            strSql = new StringBuilder();
            strSql.Append("insert into pos_printmaster(");
            strSql.Append("softid,sheet_no,print_id,print_flag,print_type,dr_no,sect_no,service_man,branch_jg)");
            strSql.Append(" values (");
            strSql.Append("@softid,@sheet_no,@print_id,@print_flag,@print_type,@dr_no,@sect_no,@service_man,@branch_jg)");
            parameters = new SqlParameter[]{
					new SqlParameter("@softid", SqlDbType.Int,4),
					new SqlParameter("@sheet_no", SqlDbType.VarChar,20),
					new SqlParameter("@print_id", SqlDbType.VarChar,30),
					new SqlParameter("@print_flag", SqlDbType.VarChar,1),
					new SqlParameter("@print_type", SqlDbType.VarChar,2),
					new SqlParameter("@dr_no", SqlDbType.VarChar,10),
					new SqlParameter("@sect_no", SqlDbType.VarChar,2),
					new SqlParameter("@service_man", SqlDbType.VarChar,4),
					new SqlParameter("@branch_jg", SqlDbType.VarChar,6)};
            parameters[0].Value = softid;
            parameters[1].Value = sheetNo;
            parameters[2].Value = printId;
            parameters[3].Value = "0";
            parameters[4].Value = printType;
            parameters[5].Value = drNo;
            parameters[6].Value = sectNo;
            parameters[7].Value = serviceMan;
            // Throws if branchJg is null or shorter than 4 characters.
            parameters[8].Value = branchJg.Substring(0, 4);

            cmdMaster = new CommandInfo(Utils.ToStringEx(strSql), parameters);
            return cmdMaster;
        }

        /// <summary>
        /// 获取厨打明细
        /// </summary>
        /// <param name="posSaleParam"></param>
        /// <param name="printType"></param>
        /// <param name="printId"></param>
        /// <returns></returns>
        private List<CommandInfo> GetDetail(PrintType printType, PosSaleParam posSaleParam, string printId)
        {
            // Builds detail inserts for GetPrintLst without any print style: target cookrooms come
            // from GetCbNos, which only matches item and branch. Lines with is_print "0" are
            // skipped, and the isNew/isEdit selection is applied per cookroom as in GetPrintCook,
            // except that every type other than PrintType.预制菜 needs isNew.
            List<CommandInfo> cmdLst = new List<CommandInfo>();
            StringBuilder strSql = null;
            SqlParameter[] parameters = null;

            if (posSaleParam != null && posSaleParam.details != null && posSaleParam.details.Count > 0)
            {
                foreach (pos_detail detail in posSaleParam.details)
                {

                    // Skipping happens before the lookup, so non-printing lines cost no query.
                    if (detail.is_print == "0") { continue; }
                    // The branch is the first 4 characters of the line's branch_no; a shorter or
                    // null branch_no throws.
                    List<string> cbNos = GetCbNos(detail.softid, Utils.ToIntEx(detail.item_id), detail.branch_no.Substring(0, 4));
                    if (cbNos != null && cbNos.Count > 0)
                    {
                        //修改子项菜打印   BLL.cs 会给子项  详情节点里面增加子项数据  而POS 是增加子项(子项也放详情节点)    子项厨打是循环子项使用新菜主菜厨打单 眼子项无法打两张 
                        //只有出是子项方可出子项详情厨打
                        if (detail.is_itemcs == "1" && detail.csprn_flag == "0")
                        {
                            // Children of an unprinted "1" line are written as stand-alone
                            // pos_printdetail rows, one per child per cookroom, with no parent
                            // row.
                            foreach (string cbNo in cbNos)
                            {
                                // The check does not depend on the cookroom, so a line that fails
                                // it fails for every cookroom in the loop.
                                if (printType == PrintType.预制菜)
                                {
                                    if (detail.isEdit == false)
                                        continue;
                                }
                                else
                                {
                                    if (detail.isNew == false)
                                        continue;
                                }
                                // A null or empty child list writes nothing for this line.
                                if (detail.posDetails != null)
                                {
                                    foreach (pos_detailcs pdt in detail.posDetails)
                                    {
                                        strSql = new StringBuilder();
                                        strSql.Append("insert into pos_printdetail(");
                                        strSql.Append("softid,sheet_no,sheet_sort,print_id,cb_no,item_id,sub_qty,unit_no,real_prc,is_itemcs,ret_memo,create_date,print_date,print_memo,print_num,print_flag,item_size,item_name,post_time)");
                                        strSql.Append(" values (");
                                        strSql.Append("@softid,@sheet_no,@sheet_sort,@print_id,@cb_no,@item_id,@sub_qty,@unit_no,@real_prc,@is_itemcs,@ret_memo,@create_date,@print_date,@print_memo,@print_num,@print_flag,@item_size,@item_name,@post_time)");
                                        parameters = new SqlParameter[]{
					                    new SqlParameter("@softid", SqlDbType.Int,4),
					                    new SqlParameter("@sheet_no", SqlDbType.VarChar,20),
					                    new SqlParameter("@sheet_sort", SqlDbType.Int,4),
					                    new SqlParameter("@print_id", SqlDbType.VarChar,32),
					                    new SqlParameter("@cb_no", SqlDbType.VarChar,6),
					                    new SqlParameter("@item_id", SqlDbType.Int,4),
					                    new SqlParameter("@sub_qty", SqlDbType.Decimal,13),
					                    new SqlParameter("@unit_no", SqlDbType.VarChar,30),
					                    new SqlParameter("@real_prc", SqlDbType.Decimal,13),
					                    new SqlParameter("@is_itemcs", SqlDbType.VarChar,1),
					                    new SqlParameter("@ret_memo", SqlDbType.VarChar,255),
					                    new SqlParameter("@create_date", SqlDbType.DateTime),
					                    new SqlParameter("@print_date", SqlDbType.DateTime),
					                    new SqlParameter("@print_memo", SqlDbType.VarChar,255),
					                    new SqlParameter("@print_num", SqlDbType.Int,4),
					                    new SqlParameter("@print_flag", SqlDbType.VarChar,1),
					                    new SqlParameter("@item_size", SqlDbType.VarChar,30),
					                    new SqlParameter("@item_name", SqlDbType.VarChar,100),
                                        new SqlParameter("@post_time", SqlDbType.DateTime,8)};
                                        // These rows take softid and sheet_no from the child
                                        // object, and the child's child_sort as sheet_sort.
                                        parameters[0].Value = pdt.softid;
                                        parameters[1].Value = pdt.sheet_no;
                                        parameters[2].Value = pdt.child_sort;
                                        parameters[3].Value = printId;
                                        parameters[4].Value = cbNo;
                                        parameters[5].Value = pdt.child_id;
                                        // The child quantity is written as it stands, and unit_no
                                        // is left empty.
                                        parameters[6].Value = pdt.cs_qty;
                                        parameters[7].Value = String.Empty;
                                        parameters[8].Value = pdt.add_range;
                                        parameters[9].Value = "0";
                                        parameters[10].Value = detail.ret_memo;
                                        parameters[11].Value = detail.oper_date;
                                        parameters[12].Value = null;
                                        parameters[13].Value = detail.sale_memo;
                                        parameters[14].Value = 0;
                                        parameters[15].Value = "0"; //未打印标志 print_flag=0
                                        parameters[16].Value = pdt.item_size;
                                        // Names the row "child(parent)", in the same form
                                        // GetPosDetail builds for split lines.
                                        parameters[17].Value = pdt.child_name + "(" + detail.item_name + ")";
                                        parameters[18].Value = detail.post_time;
                                        cmdLst.Add(new CommandInfo(Utils.ToStringEx(strSql), parameters));

                                    }
                                }
                            }
                        }
                        else
                        {
                            // Any other line prints as one parent row per cookroom followed by its
                            // children as pos_printdetailcs rows.
                            foreach (string cbNo in cbNos)
                            {
                                if (printType == PrintType.预制菜)
                                {
                                    if (detail.isEdit == false)
                                        continue;
                                }
                                else
                                {
                                    if (detail.isNew == false)
                                        continue;
                                }
                                // Every child is written here; no is_print filter is applied to
                                // children in this method.
                                strSql = new StringBuilder();
                                strSql.Append("insert into pos_printdetail(");
                                strSql.Append("softid,sheet_no,sheet_sort,print_id,cb_no,item_id,sub_qty,unit_no,real_prc,is_itemcs,ret_memo,create_date,print_date,print_memo,print_num,print_flag,item_size,item_name,post_time)");
                                strSql.Append(" values (");
                                strSql.Append("@softid,@sheet_no,@sheet_sort,@print_id,@cb_no,@item_id,@sub_qty,@unit_no,@real_prc,@is_itemcs,@ret_memo,@create_date,@print_date,@print_memo,@print_num,@print_flag,@item_size,@item_name,@post_time)");
                                parameters = new SqlParameter[]{
					                new SqlParameter("@softid", SqlDbType.Int,4),
					                new SqlParameter("@sheet_no", SqlDbType.VarChar,20),
					                new SqlParameter("@sheet_sort", SqlDbType.Int,4),
					                new SqlParameter("@print_id", SqlDbType.VarChar,32),
					                new SqlParameter("@cb_no", SqlDbType.VarChar,6),
					                new SqlParameter("@item_id", SqlDbType.Int,4),
					                new SqlParameter("@sub_qty", SqlDbType.Decimal,13),
					                new SqlParameter("@unit_no", SqlDbType.VarChar,30),
					                new SqlParameter("@real_prc", SqlDbType.Decimal,13),
					                new SqlParameter("@is_itemcs", SqlDbType.VarChar,1),
					                new SqlParameter("@ret_memo", SqlDbType.VarChar,255),
					                new SqlParameter("@create_date", SqlDbType.DateTime),
					                new SqlParameter("@print_date", SqlDbType.DateTime),
					                new SqlParameter("@print_memo", SqlDbType.VarChar,255),
					                new SqlParameter("@print_num", SqlDbType.Int,4),
					                new SqlParameter("@print_flag", SqlDbType.VarChar,1),
					                new SqlParameter("@item_size", SqlDbType.VarChar,30),
					                new SqlParameter("@item_name", SqlDbType.VarChar,100),
                                    new SqlParameter("@post_time", SqlDbType.DateTime,8)};
                                parameters[0].Value = detail.softid;
                                parameters[1].Value = detail.sheet_no;
                                parameters[2].Value = detail.sheet_sort;
                                parameters[3].Value = printId;
                                parameters[4].Value = cbNo;
                                parameters[5].Value = detail.item_id;
                                parameters[6].Value = detail.sub_qty;
                                parameters[7].Value = detail.unit_no;
                                parameters[8].Value = detail.real_prc;
                                parameters[9].Value = detail.is_itemcs;
                                parameters[10].Value = detail.ret_memo;
                                parameters[11].Value = detail.oper_date;
                                parameters[12].Value = null;
                                // In this builder print_memo carries the line's sale_memo, since
                                // pos_printdetail's sale_memo column is not in this insert.
                                parameters[13].Value = detail.sale_memo;
                                parameters[14].Value = 0;
                                parameters[15].Value = "0"; //未打印标志 print_flag=0
                                parameters[16].Value = detail.item_size;
                                parameters[17].Value = detail.item_name;
                                parameters[18].Value = detail.post_time;
                                cmdLst.Add(new CommandInfo(Utils.ToStringEx(strSql), parameters));


                                // The children are repeated under each cookroom's copy of the
                                // parent row.
                                if (detail.posDetails != null)
                                {
                                    foreach (pos_detailcs pdt in detail.posDetails)
                                    {
                                        strSql = new StringBuilder();
                                        strSql.Append("insert into pos_printdetailcs(");
                                        strSql.Append("softid,sheet_no,sheet_sort,child_sort,print_id,cb_no,child_id,cs_qty,add_range,create_date,print_date,print_memo,print_num,print_flag,child_name,child_size)");
                                        strSql.Append(" values (");
                                        strSql.Append("@softid,@sheet_no,@sheet_sort,@child_sort,@print_id,@cb_no,@child_id,@cs_qty,@add_range,@create_date,@print_date,@print_memo,@print_num,@print_flag,@child_name,@child_size)");
                                        parameters = new SqlParameter[]{
					                    new SqlParameter("@softid", SqlDbType.Int,4),
					                    new SqlParameter("@sheet_no", SqlDbType.VarChar,20),
					                    new SqlParameter("@sheet_sort", SqlDbType.Int,4),
					                    new SqlParameter("@child_sort", SqlDbType.Int,4),
					                    new SqlParameter("@print_id", SqlDbType.VarChar,32),
					                    new SqlParameter("@cb_no", SqlDbType.VarChar,6),
					                    new SqlParameter("@child_id", SqlDbType.Int,4),
					                    new SqlParameter("@cs_qty", SqlDbType.Decimal,13),
					                    new SqlParameter("@add_range", SqlDbType.Decimal,13),
					                    new SqlParameter("@create_date", SqlDbType.DateTime),
					                    new SqlParameter("@print_date", SqlDbType.DateTime),
					                    new SqlParameter("@print_memo", SqlDbType.VarChar,255),
					                    new SqlParameter("@print_num", SqlDbType.Int,4),
					                    new SqlParameter("@print_flag", SqlDbType.VarChar,1),
                                        new SqlParameter("@child_name", SqlDbType.VarChar,100),
					                    new SqlParameter("@child_size", SqlDbType.VarChar,30)};
                                        parameters[0].Value = detail.softid;
                                        parameters[1].Value = detail.sheet_no;
                                        parameters[2].Value = detail.sheet_sort;
                                        parameters[3].Value = pdt.child_sort;
                                        parameters[4].Value = printId;
                                        parameters[5].Value = cbNo;
                                        parameters[6].Value = pdt.child_id;
                                        // cs_qty is written as it stands, not multiplied by the
                                        // parent quantity.
                                        parameters[7].Value = pdt.cs_qty;
                                        parameters[8].Value = pdt.add_range;
                                        parameters[9].Value = detail.oper_date;
                                        parameters[10].Value = null;
                                        parameters[11].Value = String.Empty;
                                        parameters[12].Value = 0;
                                        parameters[13].Value = "0";
                                        parameters[14].Value = pdt.child_name;
                                        parameters[15].Value = pdt.item_size;
                                        cmdLst.Add(new CommandInfo(Utils.ToStringEx(strSql), parameters));
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return cmdLst;
        }

        /// <summary>
        /// 根据制作间或者菜谱获取制作间id
        /// </summary>
        /// <param name="posSaleParam"></param>
        /// <param name="itemId"></param>
        /// <param name="branchJg"></param>
        /// <param name="printStyle"></param>
        /// <returns></returns>
        private List<string> GetNewPrintCbNosList(PosSaleParam posSaleParam, int itemId, string branchJg, string printStyle)
        {

            // Intersects two lookups: cookrooms set up for the item at the master's branch, and
            // cookrooms linked to the sale area of the master's table that have the requested
            // print style. The item lookup uses master.branch_jg, while the area query uses the
            // branchJg argument.
            StringBuilder strSql = new StringBuilder();
            List<string> returnList = new List<string>(); ;
            // With no cookroom for the item the area query is not run and an empty list is
            // returned.
            List<string> cbNoList = GetCbNos(posSaleParam.master.softid, Utils.ToIntEx(itemId), posSaleParam.master.branch_jg.Substring(0, 4));
            if (cbNoList == null || cbNoList.Count <= 0)
            {
                return returnList;
            }
            // PrintType.英语小吃 routes through bi_cbinfo: the style is checked on the allocated
            // cookroom, and the allocated number is what gets returned.
            if (printStyle == Utils.ToStringEx((int)PrintType.英语小吃))
            {
                // The WHERE filter on c.print_style discards rows with no bi_cbstyle match, so
                // these left joins act like inner joins for the result.
                strSql.Append(@" select   cb.allocate_cb_no, b.cb_no  from bi_deskroom  d 
						                                inner join bi_salearea_cls_cookroom b on d.softid = b.softid  and d.branch_jg=b.branch_jg and  d.salearea_no = b.salearea_no
						                                left join bi_cbinfo cb on b.cb_no = cb.cb_no and b.softid= cb.softid and b.branch_jg=cb.branch_jg
						                                left join bi_cbstyle c on b.softid = c.softid and cb.allocate_cb_no = c.cb_no   ");

                // The same table can appear in several area-to-cookroom rows, which is why
                // GetPrintDetailList removes duplicates afterwards.
                strSql.Append(" where d.softid =@softid  and d.branch_jg =@branch_jg and d.dr_no =@dr_no and  c.print_style =@print_style  ");
            }
            else
            {
                //cbNoList 中的menu_name 有可能重复
                strSql.Append(@"	select   b.cb_no from bi_deskroom  d 
								                inner join bi_salearea_cls_cookroom b on d.softid = b.softid and  d.branch_jg=b.branch_jg and d.salearea_no = b.salearea_no
                                                left join  bi_cbstyle c on b.softid = c.softid and b.cb_no = c.cb_no ");
                // A cookroom counts only when it serves the table's sale area and has the
                // requested print style.
                strSql.Append(" where d.softid =@softid  and d.branch_jg =@branch_jg and d.dr_no =@dr_no and  c.print_style =@print_style  ");

            }

            SqlParameter[] parameters = {
					  new SqlParameter("@softid", SqlDbType.Int,4),
					  new SqlParameter("@branch_jg", SqlDbType.VarChar,6),
                          new SqlParameter("@dr_no", SqlDbType.VarChar,10),
                         new SqlParameter("@print_style", SqlDbType.VarChar,6)};
            parameters[0].Value = posSaleParam.master.softid;
            parameters[1].Value = branchJg;
            parameters[2].Value = posSaleParam.master.dr_no;
            parameters[3].Value = printStyle;
            // The query runs at once against the softid's database, unlike the inserts, which are
            // only returned.
            DbHelper dbhelper = new DbHelper(posSaleParam.master.softid);
            var dt = dbhelper.QueryTable(Utils.ToStringEx(strSql), parameters);
            foreach (DataRow dr in dt.Rows)
            {
                // The item's cookroom list is matched against cb_no in both branches; only the
                // value added differs.
                if (printStyle == Utils.ToStringEx((int)PrintType.英语小吃))

                {
                    //根据当前菜肴cbno list（ softid, Utils.ToIntEx(itemId)查找）和 英语小吃类娘出单单 cb_no 交集
                    if (cbNoList.Contains(Utils.ToStringEx(dr["cb_no"])))
                    {
                        // Example: an item made in cookroom "A" and an area row with cb_no "A" and
                        // allocate_cb_no "B" add "B"; area rows whose cb_no the item does not use
                        // add nothing.
                        returnList.Add(Utils.ToStringEx(dr["allocate_cb_no"]));
                    }
                }
                else
                {

                    // Keeps the area's cookroom only when the item is also set up there; a
                    // cookroom can be added once per matching area row.
                    if (cbNoList.Contains(Utils.ToStringEx(dr["cb_no"])))
                    {
                        returnList.Add(Utils.ToStringEx(dr["cb_no"]));
                    }
                }

            }
            return returnList;

        }

        /// <summary>
        /// Every cookroom set up for the item at the branch, with no print-style filter; an empty
        /// list when none are set up.
        /// </summary>
        private List<string> GetCbNos(int softId, int itemId, string branchJg)
        {

            StringBuilder strSql = new StringBuilder();
            List<string> returnList = new List<string>();
            strSql.Append("select cb_no from bi_cookroom_setup");
            strSql.Append(" where softid=@softid and item_id=@item_id and branch_no=@branch_no  ");

            SqlParameter[] parameters = {
					  new SqlParameter("@softid", SqlDbType.Int,4),
					  new SqlParameter("@item_id", SqlDbType.Int,4),
					  new SqlParameter("@branch_no", SqlDbType.VarChar,6)};
            parameters[0].Value = softId;
            parameters[1].Value = itemId;
            parameters[2].Value = branchJg;
            DbHelper dbhelper = new DbHelper(softId);
            var dt = dbhelper.QueryTable(Utils.ToStringEx(strSql), parameters);
            foreach (DataRow dr in dt.Rows)
            {
                returnList.Add(Utils.ToStringEx(dr["cb_no"]));
            }
            return returnList;

        }

        /// <summary>
        /// Cookrooms set up for the item at the branch whose bi_cbstyle entry matches printStyle; a
        /// cookroom with several matching style rows appears once per row.
        /// </summary>
        private List<string> GetCbList(int softId, int itemId, string branchJg, string printStyle)
        {
            StringBuilder strSql = new StringBuilder();
            List<string> returnList = new List<string>(); ;

            strSql.Append("select a.cb_no from bi_cookroom_setup a,bi_cbstyle b ");
            strSql.Append(" where a.softid=b.softid and a.cb_no=b.cb_no   ");
            strSql.Append(" and a.softid=@softid and a.item_id=@item_id and a.branch_no=@branch_no and b.print_style=@print_style ");

            SqlParameter[] parameters = {
					        new SqlParameter("@softid", SqlDbType.Int),
					        new SqlParameter("@item_id", SqlDbType.Int),
					        new SqlParameter("@branch_no", SqlDbType.VarChar,6),
					        new SqlParameter("@print_style", SqlDbType.VarChar,2)
                        };
            parameters[0].Value = softId;
            parameters[1].Value = itemId;
            parameters[2].Value = branchJg;
            parameters[3].Value = printStyle;
            DbHelper dbhelper = new DbHelper(softId);
            var dt = dbhelper.QueryTable(Utils.ToStringEx(strSql), parameters);
            foreach (DataRow dr in dt.Rows)
            {
                returnList.Add(Utils.ToStringEx(dr["cb_no"]));
            }
            return returnList;



        }

        /// <summary>
        /// Every cookroom with the given print style, whatever the item; GetNotifyPrintLst uses it
        /// for lines whose item_id is 0.
        /// </summary>
        private List<string> GetCbList(int softId, string printStyle)
        {
            StringBuilder strSql = new StringBuilder();
            List<string> returnList = new List<string>(); ;

            strSql.Append("select cb_no from bi_cbstyle ");
            strSql.Append(" where softid=@softid and print_style=@print_style   ");

            SqlParameter[] parameters = {
					  new SqlParameter("@softid", SqlDbType.Int),
					  new SqlParameter("@print_style", SqlDbType.VarChar,2)};
            parameters[0].Value = softId;
            parameters[1].Value = printStyle;
            DbHelper dbhelper = new DbHelper(softId);
            var dt = dbhelper.QueryTable(Utils.ToStringEx(strSql), parameters);
            foreach (DataRow dr in dt.Rows)
            {
                returnList.Add(Utils.ToStringEx(dr["cb_no"]));
            }
            return returnList;



        }

        /// <summary>
        /// True when some cookroom set up for the item at the branch has the print style.
        /// </summary>
        private bool CheckCbStyle(int softId, int itemId, string branchJg, string printStyle)
        {

            //厨打（董事长要求厨打按客户来必须打印）
            if (printStyle == "25")
            {
                // With style "25" and the "GetAllocateCbNo" setting on, the check passes without a
                // query, so every item is treated as having a cookroom of that style. This call
                // also updates the static flag.
                bool isSame = GetSystemParam(softId);
                if (isSame == true)
                {
                    return true;
                }
            }


            StringBuilder strSql = new StringBuilder();
            List<string> returnList = new List<string>();

            // count(1) over the same join as GetCbList, so it is true exactly when that method
            // would return at least one cookroom.
            strSql.Append("select count(1) from bi_cookroom_setup a,bi_cbstyle b ");
            strSql.Append(" where a.softid=b.softid and a.cb_no=b.cb_no   ");
            strSql.Append(" and a.softid=@softid and a.item_id=@item_id and a.branch_no=@branch_no and b.print_style=@print_style ");

            SqlParameter[] parameters = {
					  new SqlParameter("@softid", SqlDbType.Int),
					  new SqlParameter("@item_id", SqlDbType.Int),
					  new SqlParameter("@branch_no", SqlDbType.VarChar,6),
					  new SqlParameter("@print_style", SqlDbType.VarChar,2)
                    };
            parameters[0].Value = softId;
            parameters[1].Value = itemId;
            parameters[2].Value = branchJg;
            parameters[3].Value = printStyle;
            DbHelper dbhelper = new DbHelper(softId);
            // A null or non-numeric scalar converts to a count that is not above zero, giving
            // false.
            return Utils.ToIntEx(dbhelper.GetSingle(Utils.ToStringEx(strSql), parameters)) > 0;

        }

        /// <summary>
        /// Reads the printer numbers print_no1, print_no2 and print_no3 of the sale area that table
        /// dr_no belongs to. Returns them in that order, skipping blank ones and keeping
        /// duplicates.
        /// </summary>
        private List<string> GetAreaCbList(int softId, string branchJg, string dr_no)
        {

            StringBuilder strSql = new StringBuilder();
            List<string> returnList = new List<string>(); ;
            strSql.Append("select a.print_no1,a.print_no2,a.print_no3 from bi_salearea a,bi_deskroom b  ");
            strSql.Append(" where a.softid=b.softid and a.branch_jg=b.branch_jg and a.salearea_no=b.salearea_no   ");
            strSql.Append(" and a.softid=@softid and a.branch_jg=@branch_jg and b.dr_no=@dr_no ");
            SqlParameter[] parameters = {
					        new SqlParameter("@softid", SqlDbType.Int),
					        new SqlParameter("@branch_jg", SqlDbType.VarChar,4),
					        new SqlParameter("@dr_no", SqlDbType.VarChar,6)
                        };
            parameters[0].Value = softId;
            parameters[1].Value = branchJg;
            parameters[2].Value = dr_no;
            DbHelper dbhelper = new DbHelper(softId);
            var dt = dbhelper.QueryTable(Utils.ToStringEx(strSql), parameters);
            // If the join matches several rows, each row's printers are appended in turn.
            foreach (DataRow dr in dt.Rows)
            {
                if (!string.IsNullOrWhiteSpace(Utils.ToStringEx(dr["print_no1"])))
                {
                    returnList.Add(Utils.ToStringEx(dr["print_no1"]));
                }
                if (!string.IsNullOrWhiteSpace(Utils.ToStringEx(dr["print_no2"])))
                {
                    returnList.Add(Utils.ToStringEx(dr["print_no2"]));
                }

                if (!string.IsNullOrWhiteSpace(Utils.ToStringEx(dr["print_no3"])))
                {
                    returnList.Add(Utils.ToStringEx(dr["print_no3"]));
                }
            }
            return returnList;



        }

        /// <summary>
        /// True when bi_cbstyle links this cookroom to the print style; no item or branch is
        /// involved.
        /// </summary>
        private bool CheckCbStyle(int softId, string cb_no, string printStyle)
        {

            StringBuilder strSql = new StringBuilder();
            List<string> returnList = new List<string>();

            strSql.Append("select count(1) from bi_cbstyle  ");
            strSql.Append(" where softid=@softid and cb_no=@cb_no and print_style=@print_style  ");

            SqlParameter[] parameters = {
					  new SqlParameter("@softid", SqlDbType.Int),
					  new SqlParameter("@cb_no", SqlDbType.VarChar,6),
					  new SqlParameter("@print_style", SqlDbType.VarChar,2)
                    };
            parameters[0].Value = softId;
            parameters[1].Value = cb_no;
            parameters[2].Value = printStyle;
            DbHelper dbhelper = new DbHelper(softId);
            return Utils.ToIntEx(dbhelper.GetSingle(Utils.ToStringEx(strSql), parameters)) > 0;

        }



        /// <summary>
        /// 2016-12-02 通知式厨打
        /// </summary>
        /// <param name="printId"></param>
        /// <param name="details"></param>
        /// <param name="printType"></param>
        /// <returns></returns>
        public List<CommandInfo> GetNotifyPrintLst(string printId, List<pos_detail> details, string printType, string oper_id = "")
        {

            // Builds only detail rows for the given print id and adds no pos_printmaster row; the
            // public GetMaster overload can build one with the same printId. Children are never
            // written.
            List<CommandInfo> cmdLst = new List<CommandInfo>();
            foreach (pos_detail detail in details)
            {

                // Lines flagged is_print "0" are skipped before any lookup.
                if (detail.is_print == "0") { continue; }
                List<string> cbNos = null;
                // A line with item_id 0 is sent to every cookroom of the print style, since no
                // item-specific setup can be matched.
                if (detail.item_id == 0)
                {
                    cbNos = GetCbList(detail.softid, printType);

                }
                else
                {
                    // Otherwise only the item's cookrooms at the 4-character branch prefix that
                    // have this style are used; a shorter or null branch_no throws.
                    cbNos = GetCbList(detail.softid, Utils.ToIntEx(detail.item_id), detail.branch_no.Substring(0, 4), printType);

                }
                if (cbNos != null && cbNos.Count > 0)
                {
                        // One row per cookroom; the name is always the catalogue item_name, with
                        // no tmpitem_name override.
                        foreach (string cbNo in cbNos)
                        {
                            StringBuilder strSql = new StringBuilder();
                            strSql.Append("insert into pos_printdetail(");
                            strSql.Append("softid,sheet_no,sheet_sort,print_id,cb_no,item_id,sub_qty,unit_no,real_prc,is_itemcs,ret_memo,create_date,print_date,print_memo,print_num,print_flag,item_size,item_name,oper_id)");
                            strSql.Append(" values (");
                            strSql.Append("@softid,@sheet_no,@sheet_sort,@print_id,@cb_no,@item_id,@sub_qty,@unit_no,@real_prc,@is_itemcs,@ret_memo,@create_date,@print_date,@print_memo,@print_num,@print_flag,@item_size,@item_name,@oper_id)");
                            SqlParameter[] parameters = {
					            new SqlParameter("@softid", SqlDbType.Int,4),
					            new SqlParameter("@sheet_no", SqlDbType.VarChar,20),
					            new SqlParameter("@sheet_sort", SqlDbType.Int,4),
					            new SqlParameter("@print_id", SqlDbType.VarChar,32),
					            new SqlParameter("@cb_no", SqlDbType.VarChar,6),
					            new SqlParameter("@item_id", SqlDbType.Int,4),
					            new SqlParameter("@sub_qty", SqlDbType.Decimal,13),
					            new SqlParameter("@unit_no", SqlDbType.VarChar,30),
					            new SqlParameter("@real_prc", SqlDbType.Decimal,13),
					            new SqlParameter("@is_itemcs", SqlDbType.VarChar,1),
					            new SqlParameter("@ret_memo", SqlDbType.VarChar,255),
					            new SqlParameter("@create_date", SqlDbType.DateTime),
					            new SqlParameter("@print_date", SqlDbType.DateTime),
					            new SqlParameter("@print_memo", SqlDbType.VarChar,255),
					            new SqlParameter("@print_num", SqlDbType.Int,4),
					            new SqlParameter("@print_flag", SqlDbType.VarChar,1),
					            new SqlParameter("@item_size", SqlDbType.VarChar,30),
					            new SqlParameter("@item_name", SqlDbType.VarChar,100),
                                new  SqlParameter("@oper_id", SqlDbType.VarChar,100)};
                            parameters[0].Value = detail.softid;
                            parameters[1].Value = detail.sheet_no;
                            parameters[2].Value = detail.sheet_sort;
                            parameters[3].Value = printId;
                            parameters[4].Value = cbNo;
                            parameters[5].Value = detail.item_id;
                            parameters[6].Value = detail.sub_qty;
                            parameters[7].Value = detail.unit_no;
                            parameters[8].Value = detail.real_prc;
                            parameters[9].Value = detail.is_itemcs;
                            parameters[10].Value = detail.ret_memo;
                            parameters[11].Value = detail.oper_date;
                            parameters[12].Value = null;
                            parameters[13].Value = detail.sale_memo;
                            parameters[14].Value = 0;
                            parameters[15].Value = "0"; //未打印标志 print_flag=0
                            parameters[16].Value = detail.item_size;
                            parameters[17].Value = detail.item_name;
                            // oper_id defaults to an empty string when the caller omits it.
                            parameters[18].Value = oper_id;
                            cmdLst.Add(new CommandInfo(Utils.ToStringEx(strSql), parameters));

                           
                        }
                }
            }

            // Empty when every line was skipped or no cookroom matched.
            return cmdLst;

        }
    }
}
