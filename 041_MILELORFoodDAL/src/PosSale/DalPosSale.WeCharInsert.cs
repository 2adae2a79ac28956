/*
 * Builds the database commands that save one order's dish lines, cook-room flow rows, tastes,
 * order master, table status and kitchen prints, and queues pending payments. WeCharInsert runs
 * only reads and the sort-number procedure straight away; every write it builds is returned as a
 * CommandInfo for the caller to run. It first checks the table record (when isKC is false) and
 * that the order is not already at pay_status '02'. It then adds new lines or adjusts edited ones,
 * and after that writes tastes, the master, the table status and the prints. QuerySingle is the
 * shared first-cell reader that turns a missing row or DBNull into null. BarPay is different: it
 * builds temp-payment and deposit commands and runs them itself in one transaction.
 */
namespace MILELOR.Food.DAL.PosSale
{
    using MILELOR.DBUtility;
    using MILELOR.Food.DAL;
    using MILELOR.Food.DAL.Interface;
    using MILELOR.Food.DAL.ItemStock;
    using MILELOR.Food.Model;
    using MILELOR.Food.Model.PrintModel;
    using MILELOR.Food.Model.Static;
    using MILELOR.Food.Model.WeCharOrderModel;
    using MILELOR.Utility;
    using MySql.Data.MySqlClient;
    using global::System;
    using global::System.Collections.Generic;
    using global::System.Data;
    using global::System.Linq;
    using global::System.Text;

    public partial class DalPosSale : PosSaleCommon, IDalPosSale
    {
        /// <summary>
        /// Returns the command list and sets msg. Each early exit sets msg and returns the list
        /// while it is still empty. Any exception sets msg to the exception text and returns a
        /// cleared list. So an empty list with a non-empty msg means nothing should be run. On
        /// success msg is empty.
        /// </summary>
        public List<CommandInfo> WeCharInsert(PosSaleParam posSaleParam, bool isKC, out string msg)
        {
            // This one list is both the result and what the catch block clears, so commands are
            // never partly returned.
            List<CommandInfo> list = new List<CommandInfo>();
            try
            {
                msg = string.Empty;
                DalItemNothing nothing = new DalItemNothing();
                StringBuilder builder = new StringBuilder();
                CommandInfo info = null;
                PrintType hot = PrintType.Hot;
                DalKitchenPrint kitchenPrint = new DalKitchenPrint();
                // Any edited detail sets this to false. At the end it decides between full kitchen
                // printing and a return print.
                bool isNew = true;
                // One timestamp is shared by every detail's oper_date, the master's oper_txt and
                // the master Add, so all rows from one call agree.
                DateTime now = DateTime.Now;
                // order_type is "1" when isKC is true and "0" otherwise.
                posSaleParam.master.order_type = isKC ? "1" : "0";
                string signTime = string.Empty;
                decimal earnestAmt = 0M;
                DataTable dt = null;
                // When isKC is false, a bi_deskroom_status row must match both sheet_no and dr_no.
                // Its sign_time and earnest_amt feed the master and table updates below. When isKC
                // is true, signTime stays empty and earnestAmt stays 0.
                if (!isKC)
                {
                    dt = DBHelperMySQL.QueryTable("  select * from bi_deskroom_status where sheet_no=@sheet_no and dr_no=@dr_no", new MySqlParameter[] { new MySqlParameter("@sheet_no", posSaleParam.master.sheet_no), new MySqlParameter("@dr_no", posSaleParam.master.dr_no) });
                    if ((dt == null) || (dt.Rows.Count <= 0))
                    {
                        msg = "检验台房是否和订单号匹配dt为空";
                        return list;
                    }
                    signTime = Utils.ToStringEx(dt.Rows[0]["sign_time"]);
                    // A table opened without a deposit holds NULL, read as 0 as the other readers of earnest_amt do.
                    earnestAmt = dt.Rows[0]["earnest_amt"].ToDecimal();
                }
                // Rows come back only when this order already has pay_status '02'. Finding one
                // aborts with an empty list.
                dt = DBHelperMySQL.QueryTable("select pay_status from pos_master where sheet_no=@sheet_no and pay_status='02' ", new MySqlParameter[] { new MySqlParameter("@sheet_no", posSaleParam.master.sheet_no) });
                if ((dt != null) && (dt.Rows.Count > 0))
                {
                    msg = "检查订单是否已经结账dt为空";
                    return list;
                }
                // Collects taste rows re-keyed to the new sort numbers. They are written only
                // after every detail has been handled.
                List<pos_detailtaste> posTastes = new List<pos_detailtaste>();
                foreach (pos_detail detail in posSaleParam.details)
                {
                    // Every detail gets oper_date, whether or not it leads to a command.
                    detail.oper_date = new DateTime?(now);
                    Log.WriteDebug(typeof(DalPosSale), " 落单-明细：" + detail.isNew + "," + posSaleParam.IsSave + "," + detail.sell_way);
                    // New lines are added only when IsSave is true. Such a line always reaches the
                    // continue below, so it never enters the edit branch even if isEdit is also
                    // set.
                    if (detail.isNew && posSaleParam.IsSave)
                    {
                        string sell_way = detail.sell_way;
                        // A new line with sell_way "B" gets no command at all, and its sheet_sort
                        // stays unchanged.
                        if (!(sell_way == "B"))
                        {
                            DateTime today = DateTime.Now;
                            // The sort counter is keyed by a yyyyMMdd text. It is today's date
                            // unless the master row already stores an oper_txt, in which case that
                            // stored text is used.
                            string oper_txt = today.ToString("yyyyMMdd");
                            DataTable operTable = DBHelperMySQL.QueryTable("  select oper_txt from pos_master where sheet_no=@sheet_no", new MySqlParameter[] { new MySqlParameter("@sheet_no", posSaleParam.master.sheet_no) });
                            if (((operTable != null) && (operTable.Rows.Count > 0)) && !string.IsNullOrEmpty(Utils.ToStringEx(operTable.Rows[0][0])))
                            {
                                oper_txt = Utils.ToStringEx(operTable.Rows[0][0]);
                            }
                            // Runs pr_get_sheetsort_maxflow right away and reads back its
                            // @max_value. The result becomes this line's new sheet_sort and the
                            // base for its child keys.
                            int maxflow = Utils.ToIntEx(QuerySingle(" set @max_value=0;\r\n                                                                        call pr_get_sheetsort_maxflow(@p_softid,@p_branch_no,@p_oper_txt,@max_value);\r\n                                                                        SELECT @max_value; ", new MySqlParameter("@p_softid", posSaleParam.softid), new MySqlParameter("@p_branch_no", posSaleParam.BranchNo), new MySqlParameter("@p_oper_txt", oper_txt)));
                            info = Manager.DetailManager.Add(detail, maxflow);
                            list.Add(info);
                            if ((detail.posDetails != null) && (detail.posDetails.Count > 0))
                            {
                                int m = 1;
                                Log.WriteDebug(typeof(DalPosSale), " 落单-明细-子菜：" + detail.posDetails.Count);
                                foreach (pos_detailcs detailcs in detail.posDetails)
                                {
                                    int child_sort = maxflow;
                                    // Child keys are maxflow × StaticModel.Sort + m, with m
                                    // counting from 1. For example, with maxflow 7 and Sort 100
                                    // the children get 701, 702 and so on.
                                    child_sort = (child_sort * StaticModel.Sort) + m;
                                    m++;
                                    // Gets both the parent sort and the child key. A null result
                                    // is skipped.
                                    info = Manager.DetailcsManager.Add(detailcs, maxflow, child_sort);
                                    if (info != null)
                                    {
                                        list.Add(info);
                                    }
                                    // Each child gets its own cook flows when is_itemcs is "1"
                                    // with csprn_flag "0", or when is_itemcs is "2". The parent
                                    // flow at the next branch covers csprn_flag "1" and is_itemcs
                                    // "0". Any other pair of values writes no flow.
                                    if (((detail.csprn_flag == "0") && (detail.is_itemcs == "1")) || (detail.is_itemcs == "2"))
                                    {
                                        int hc_N_flowForCS = 1;
                                        // hc_N_flowForCS goes in as 1 by ref. Whatever
                                        // GetHC_Number leaves in it becomes flow_id for every
                                        // cookroom row of this child.
                                        string hC_Number = Manager.HCManager.GetHC_Number(posSaleParam.softid, ref hc_N_flowForCS);
                                        // One flow is built per cookroom returned for the child
                                        // item. An empty list writes no flow.
                                        List<bi_cookroomParam> cb_No = Manager.CookroomSetupManager.GetCb_No(new int?(posSaleParam.softid), new int?(detailcs.child_id), posSaleParam.BranchNo);
                                        for (int n = 0; n < cb_No.Count; n++)
                                        {
                                            // The flow's sheet_sort is the new child_sort, and its
                                            // sub_qty is per-set quantity × sets ordered. For
                                            // example, cs_qty 2 and sub_qty 3 give 6.
                                            Model.HCModel.pos_hcflow flow = new Model.HCModel.pos_hcflow
                                            {
                                                HCList = new List<bi_cookroomParam> { 
                                                    new bi_cookroomParam {
                                                        cb_no = cb_No[n].cb_no
                                                    }
                                                },
                                                hc_no = hC_Number,
                                                jh_no = posSaleParam.master.jh_no,
                                                flow_id = new int?(hc_N_flowForCS),
                                                sheet_no = detailcs.sheet_no,
                                                dr_no = detail.dr_no,
                                                item_id = new int?(detailcs.child_id),
                                                sub_qty = detailcs.cs_qty * detail.sub_qty,
                                                po_time = detail.oper_date,
                                                sheet_sort = new int?(child_sort),
                                                teste_txt = string.Empty,
                                                man_nums = posSaleParam.saleDesk.man_nums
                                            };
                                            // Tastes are matched against detailcs.child_sort while
                                            // it still holds the incoming key, because the new key
                                            // is only assigned at the end of this loop.
                                            if ((posSaleParam.posTastes != null) && (posSaleParam.posTastes.Count > 0))
                                            {
                                                foreach (pos_detailtaste taste in posSaleParam.posTastes)
                                                {
                                                    int? flowItemId = flow.item_id;
                                                    int child_id = taste.item_id;
                                                    // A taste is taken when its item matches the child
                                                    // and its sheet_sort matches the child's sort key.
                                                    if (((flowItemId.GetValueOrDefault() == child_id) && (flowItemId != null)) && (detailcs.child_sort == taste.sheet_sort))
                                                    {
                                                        flow.teste_txt = flow.teste_txt + taste.teste_txt + ",";
                                                    }
                                                }
                                            }
                                            flow.hasten_nums = 0;
                                            flow.hc_status = "0";
                                            // A null post_flag becomes cook_status "0".
                                            flow.cook_status = (detailcs.post_flag == null) ? "0" : detailcs.post_flag;
                                            flow.item_memo = detail.sale_memo;
                                            flow.item_size = detail.item_size;
                                            list.Add(Manager.HCManager.Add(flow));
                                        }
                                    }
                                    // Child tastes are picked by sheet_no and the incoming
                                    // child_sort, then re-keyed to the new child_sort before they
                                    // are queued.
                                    if (posSaleParam.posTastes != null && posSaleParam.posTastes.Count > 0)
                                    {
                                        foreach (pos_detailtaste childTaste in posSaleParam.posTastes)
                                        {
                                            if ((detailcs.sheet_no == childTaste.sheet_no) && (detailcs.child_sort == childTaste.sheet_sort))
                                            {
                                                pos_detailtaste item = new pos_detailtaste();
                                                item = childTaste;
                                                item.sheet_sort = child_sort;
                                                posTastes.Add(item);
                                            }
                                        }
                                    }
                                    // These keys are reassigned only after every lookup above has
                                    // used the old values.
                                    detailcs.sheet_sort = maxflow;
                                    detailcs.child_sort = child_sort;
                                }
                            }
                            // The parent line gets its own cook flows when csprn_flag is "1" with
                            // is_itemcs "1", or when is_itemcs is "0".
                            if (((detail.csprn_flag == "1") && (detail.is_itemcs == "1")) || (detail.is_itemcs == "0"))
                            {
                                int hcFlowId = 1;
                                string hcNumber = Manager.HCManager.GetHC_Number(posSaleParam.softid, ref hcFlowId);
                                List<bi_cookroomParam> cookrooms = Manager.CookroomSetupManager.GetCb_No(new int?(posSaleParam.softid), detail.item_id, posSaleParam.BranchNo);
                                for (int i = 0; i < cookrooms.Count; i++)
                                {
                                    // The parent flow's sheet_sort is maxflow, so later edits can
                                    // find it by the line's new sheet_sort.
                                    Model.HCModel.pos_hcflow itemFlow = new Model.HCModel.pos_hcflow
                                    {
                                        HCList = new List<bi_cookroomParam> { 
                                            new bi_cookroomParam {
                                                cb_no = cookrooms[i].cb_no
                                            }
                                        },
                                        hc_no = hcNumber,
                                        jh_no = posSaleParam.master.jh_no,
                                        flow_id = new int?(hcFlowId),
                                        sheet_no = detail.sheet_no,
                                        dr_no = detail.dr_no,
                                        item_id = detail.item_id,
                                        sub_qty = detail.sub_qty,
                                        po_time = detail.oper_date,
                                        sheet_sort = new int?(maxflow),
                                        teste_txt = string.Empty,
                                        man_nums = posSaleParam.saleDesk.man_nums
                                    };
                                    // A null posTastes is treated as empty. Taste text is appended
                                    // with a trailing comma per match, for example
                                    // "less salt,no onion,".
                                    foreach (pos_detailtaste itemTaste in posSaleParam.posTastes ?? new List<pos_detailtaste>())
                                    {
                                        int? itemFlowId = itemFlow.item_id;
                                        int tasteItemId = itemTaste.item_id;
                                        if (((itemFlowId.GetValueOrDefault() == tasteItemId) && (itemFlowId != null)) && (detail.sheet_sort == itemTaste.sheet_sort))
                                        {
                                            itemFlow.teste_txt = itemFlow.teste_txt + itemTaste.teste_txt + ",";
                                        }
                                    }
                                    itemFlow.hasten_nums = 0;
                                    itemFlow.hc_status = "0";
                                    itemFlow.cook_status = (detail.post_flag == null) ? "0" : detail.post_flag;
                                    itemFlow.item_memo = detail.sale_memo;
                                    itemFlow.item_size = detail.item_size;
                                    list.Add(Manager.HCManager.Add(itemFlow));
                                }
                            }
                            // Parent tastes are copied with CopyValue and then re-keyed to
                            // maxflow. The matching uses detail.sheet_sort before it is
                            // overwritten below.
                            if (posSaleParam.posTastes != null && posSaleParam.posTastes.Count > 0)
                            {
                                foreach (pos_detailtaste detailTaste in posSaleParam.posTastes)
                                {
                                    if ((detail.sheet_no == detailTaste.sheet_no) && (detail.sheet_sort == detailTaste.sheet_sort))
                                    {
                                        pos_detailtaste item = new pos_detailtaste();
                                        item = Utils.CopyValue<pos_detailtaste, pos_detailtaste>(detailTaste);
                                        item.sheet_sort = maxflow;
                                        posTastes.Add(item);
                                    }
                                }
                            }
                            // The new sort is assigned last, because both the taste and flow
                            // matching above depend on the old value.
                            detail.sheet_sort = maxflow;
                        }
                        continue;
                    }
                    // An edited line turns isNew off, queues a Retire command and then adjusts the
                    // existing cook flows instead of adding new ones.
                    if (detail.isEdit)
                    {
                        isNew = false;
                        info = Manager.DetailManager.Retire(detail);
                        if (info != null)
                        {
                            list.Add(info);
                        }
                        // && binds tighter than ||, so this is the same child-flow condition as in
                        // the add path. It walks posDetails, so an edited set line needs that
                        // list.
                        if (detail.is_itemcs == "1" && detail.csprn_flag == "0" || detail.is_itemcs == "2")
                        {
                            for (int j = 0; j < detail.posDetails.Count; j++)
                            {
                                // A zero quantity deletes the child's flow row, keyed by its
                                // child_sort. Any other quantity updates that row to sub_qty ×
                                // cs_qty.
                                if ((detail.sub_qty == 0M))
                                {
                                    Model.HCModel.pos_hcflow deleteCsFlow = new Model.HCModel.pos_hcflow();
                                    deleteCsFlow.sheet_no = detail.sheet_no;
                                    deleteCsFlow.sheet_sort = new int?(detail.posDetails[j].child_sort);
                                    // The existence check runs now, so a delete is queued only for
                                    // a flow row that is already stored.
                                    if (Utils.ToIntEx(QuerySingle("select Count(1) from pos_hcflow where sheet_sort=@sheet_sort and sheet_no=@sheet_no", new MySqlParameter("@sheet_sort", deleteCsFlow.sheet_sort), new MySqlParameter("@sheet_no", deleteCsFlow.sheet_no))) > 0)
                                    {
                                        list.Add(Manager.HCManager.Delete(deleteCsFlow));
                                    }
                                }
                                else
                                {
                                    Model.HCModel.pos_hcflow updateCsFlow = new Model.HCModel.pos_hcflow();
                                    updateCsFlow.sheet_no = detail.sheet_no;
                                    updateCsFlow.sheet_sort = new int?(detail.posDetails[j].child_sort);
                                    updateCsFlow.sub_qty = detail.sub_qty * detail.posDetails[j].cs_qty;
                                    list.Add(Manager.HCManager.Update(updateCsFlow, false));
                                }
                            }
                        }
                        else
                        {
                            // For the parent row, a zero quantity deletes its flow by sheet_sort.
                            // Any other quantity updates sub_qty and sets cook_status "4".
                            if (detail.sub_qty == 0M)
                            {
                                Model.HCModel.pos_hcflow deleteFlow = new Model.HCModel.pos_hcflow();
                                deleteFlow.sheet_no = detail.sheet_no;
                                deleteFlow.sheet_sort = new int?(detail.sheet_sort);
                                if (Utils.ToIntEx(QuerySingle("select Count(1) from pos_hcflow where sheet_sort=@sheet_sort and sheet_no=@sheet_no", new MySqlParameter("@sheet_sort", deleteFlow.sheet_sort), new MySqlParameter("@sheet_no", deleteFlow.sheet_no))) > 0)
                                {
                                    list.Add(Manager.HCManager.Delete(deleteFlow));
                                }
                            }
                            else
                            {
                                Model.HCModel.pos_hcflow updateFlow = new Model.HCModel.pos_hcflow();
                                updateFlow.sheet_no = detail.sheet_no;
                                updateFlow.sheet_sort = new int?(detail.sheet_sort);
                                updateFlow.sub_qty = detail.sub_qty;
                                updateFlow.cook_status = "4";
                                list.Add(Manager.HCManager.Update(updateFlow, false));
                            }
                        }
                    }
                }
                // When isKC is true, the print id is the order's existing pos_printdetail print_id
                // if there is one. Otherwise it is the absolute value of a new Guid's hash code.
                if (isKC)
                {
                    string print_id = Utils.ToStringEx(Math.Abs(Guid.NewGuid().GetHashCode()));
                    object printIdValue = QuerySingle("select print_id from pos_printdetail where  sheet_no=@sheet_no", new MySqlParameter("@sheet_no", posSaleParam.master.sheet_no));
                    // A null, empty or whitespace-only print_id all fall back to the generated id.
                    if (((printIdValue != null) && !string.IsNullOrEmpty(Utils.ToStringEx(printIdValue))) && (Utils.ToStringEx(printIdValue).Trim() != ""))
                    {
                        print_id = Utils.ToStringEx(printIdValue);
                    }
                    Log.WriteDebug("开始写快餐厨打明细");
                    // The full detail list goes to GetPrintDetailList with the code "22". A null
                    // result adds nothing.
                    List<CommandInfo> printDetailList = Manager.KitchenPrint.GetPrintDetailList(print_id, posSaleParam.details, "22", posSaleParam, false);
                    if (printDetailList != null)
                    {
                        list.AddRange(printDetailList);
                        Log.WriteDebug("写快餐厨打明细完成" + JsonHelp.ToString<List<CommandInfo>>(printDetailList));
                    }
                }
                // Tastes are queued after all detail commands. posSaleParam.posTastes is replaced
                // only when something was collected, so the caller then sees the re-keyed list.
                if ((posTastes != null) && (posTastes.Count > 0))
                {
                    foreach (pos_detailtaste taste in posTastes)
                    {
                        info = Manager.DetailtasteManager.Add(taste);
                        if (info != null)
                        {
                            list.Add(info);
                        }
                    }
                    posSaleParam.posTastes = posTastes;
                }
                // The master's oper_txt is always reset to today's text from the shared timestamp.
                // order_amt takes the table's earnest amount, which is 0 when isKC is true.
                posSaleParam.master.oper_txt = now.ToString("yyyyMMdd");
                posSaleParam.master.order_amt = new decimal?(earnestAmt);
                // The master row is added when softid plus sheetNo is not found, and updated when
                // it is.
                if (!Manager.MasterManager.Exist(new int?(posSaleParam.softid), posSaleParam.sheetNo))
                {
                    info = Manager.MasterManager.Add(posSaleParam.master, now);
                    if (info != null)
                    {
                        list.Add(info);
                    }
                }
                else
                {
                    // An empty sign_time is filled from the table row when isKC is false, or from
                    // the stored master when isKC is true. A non-empty value is kept.
                    if (string.IsNullOrEmpty(posSaleParam.master.sign_time))
                    {
                        if (!isKC)
                        {
                            posSaleParam.master.sign_time = signTime;
                        }
                        else
                        {
                            object signTimeValue = QuerySingle("select sign_time from pos_master where softid=@softid and sheet_no=@sheet_no", new MySqlParameter("@softid", posSaleParam.softid), new MySqlParameter("@sheet_no", posSaleParam.sheetNo));
                            posSaleParam.master.sign_time = Utils.ToStringEx(signTimeValue);
                        }
                    }
                    info = Manager.MasterManager.Update(posSaleParam.master, false, true);
                    if (info != null)
                    {
                        list.Add(info);
                    }
                }
                // When isKC is false, the table status row is pointed at this sheet and dr_no, and
                // desk_status is set to "FC". An empty sign_time is filled from the table row.
                if (!isKC)
                {
                    posSaleParam.saleDesk.sheet_no = posSaleParam.master.sheet_no;
                    posSaleParam.saleDesk.desk_status = "FC";
                    posSaleParam.saleDesk.softid = posSaleParam.master.softid;
                    if (string.IsNullOrEmpty(posSaleParam.saleDesk.sign_time))
                    {
                        posSaleParam.saleDesk.sign_time = signTime;
                    }
                    posSaleParam.saleDesk.dr_no = posSaleParam.master.dr_no;
                    info = Manager.DeskRoomStatusManager.Update(posSaleParam.saleDesk, false);
                    if (info != null)
                    {
                        list.Add(info);
                    }
                }
                if (!Manager.SaleDeskManager.Exist(new int?(posSaleParam.softid), posSaleParam.sheetNo))
                {
                    builder.Clear();
                }
                if (!isKC)
                {
                    // With no edited lines, a HotPay total print is queued, then one print per
                    // group from GetCDJQ. If any line was edited, only a return print is built.
                    if (isNew)
                    {
                        list.AddRange(Manager.KitchenPrint.GetPrintTotalCook(posSaleParam, PrintType.HotPay));
                        // Groups with Ttype "0" print as COOK and "1" as Hot. Groups with any
                        // other Ttype print nothing.
                        List<PosSaleParam> cDJQ = GetCDJQ(posSaleParam);
                        if (cDJQ.Count > 0)
                        {
                            for (int k = 0; k < cDJQ.Count; k++)
                            {
                                if (cDJQ[k].Ttype == "0")
                                {
                                    list.AddRange(Manager.KitchenPrint.GetPrintCook(cDJQ[k], PrintType.COOK, false));
                                }
                                else if (cDJQ[k].Ttype == "1")
                                {
                                    list.AddRange(Manager.KitchenPrint.GetPrintCook(cDJQ[k], hot, false));
                                }
                            }
                        }
                    }
                    else
                    {
                        PosSaleParam returnPrint = GetReturnPrint(posSaleParam, false);
                        list.AddRange(Manager.KitchenPrint.GetPrintCook(returnPrint, PrintType.Return, false));
                    }
                }
                return list;
            }
            catch (Exception ex)
            {
                // Commands built before the failure are discarded, so the caller never runs a
                // partial set.
                msg = ex.Message;
                list.Clear();
                return list;
            }
        }


        /// <summary>
        /// Returns the first column of the first row. It returns null when the table is null, has
        /// no rows or has no columns, or when the cell is DBNull, so callers can pass the result
        /// straight to the Utils converters.
        /// </summary>
        private static object QuerySingle(string sql, params MySqlParameter[] parms)
        {
            DataTable table = DBHelperMySQL.QueryTable(sql, parms);
            if ((table == null) || (table.Rows.Count == 0) || (table.Columns.Count == 0))
            {
                return null;
            }
            object value = table.Rows[0][0];
            return (value == DBNull.Value) ? null : value;
        }

        /// <summary>
        /// Every row writes into the same object, so the last row's values win. A column that is
        /// absent keeps its default, and an empty result gives an object with all defaults.
        /// </summary>
        private wshop_t_order_paymentParam Getwshop_t_order_payment(int softid, string order_no)
        {
            DataTable dt = DBHelperMySQL.QueryTable("select  * from  wshop_t_payment where order_no =@order_no", new MySqlParameter[] { new MySqlParameter("@order_no", order_no) });
            wshop_t_order_paymentParam param = new wshop_t_order_paymentParam();
            foreach (DataRow row in dt.Rows)
            {
                if (row.Table.Columns.Contains("order_no"))
                {
                    param.order_no = Utils.ToStringEx(row["order_no"]);
                }
                if (row.Table.Columns.Contains("payment_no"))
                {
                    param.Payment_no = Utils.ToStringEx(row["payment_no"]);
                }
                if (row.Table.Columns.Contains("payment_amount"))
                {
                    // payment_amount is wrapped as a nullable decimal once the column is present.
                    param.Payment_amount = new decimal?(Utils.ToDecimal(row["payment_amount"]));
                }
                if (row.Table.Columns.Contains("payment_way"))
                {
                    param.payment_way = Utils.ToStringEx(row["payment_way"]);
                }
                if (row.Table.Columns.Contains("coin_no"))
                {
                    param.coin_no = Utils.ToStringEx(row["coin_no"]);
                }
                if (row.Table.Columns.Contains("coin_rate"))
                {
                    param.coin_rate = Utils.ToDecimal(row["coin_rate"]);
                }
                if (row.Table.Columns.Contains("payment_type"))
                {
                    param.Payment_type = Utils.ToStringEx(row["payment_type"]);
                }
                if (row.Table.Columns.Contains("transaction_id"))
                {
                    param.Transaction_id = Utils.ToStringEx(row["transaction_id"]);
                }
                if (row.Table.Columns.Contains("bank_type"))
                {
                    param.bank_type = Utils.ToStringEx(row["bank_type"]);
                }
                if (row.Table.Columns.Contains("payment_man"))
                {
                    param.payment_man = Utils.ToStringEx(row["payment_man"]);
                }
            }
            return param;
        }

        /// <summary>
        /// Queues a delete of this sheet's pos_pay_temp rows when any exist, then inserts for the
        /// new pays, then deposit commands. It runs them all in one transaction, and bResult
        /// reports whether that transaction succeeded.
        /// </summary>
        public BizResult BarPay(PosSaleParam posSaleParam)
        {
            List<CommandInfo> cmdList = new List<CommandInfo>();
            BizResult result = new BizResult();
            MySqlParameter[] cmdParms = null;
            StringBuilder strSql = new StringBuilder();
            // Formatting and parsing the time drops it to whole seconds. That one value is the
            // oper_date of every inserted pay row.
            DateTime? nullable = Utils.ToDateTimeEx(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
            strSql.Append("select * from pos_pay_temp where sheet_no=@sheet_no");
            // This parameter array stays with the delete command. Each insert builds a fresh
            // array, so no two queued commands share parameters.
            cmdParms = new MySqlParameter[] { new MySqlParameter("@sheet_no", MySqlDbType.VarChar, 20) };
            cmdParms[0].Value = posSaleParam.master.sheet_no;
            DataTable payTemp = DBHelperMySQL.QueryTable(Utils.ToStringEx(strSql), cmdParms);
            // The delete is queued only when the read finds rows. It comes before the inserts, so
            // the new rows are not removed in the same transaction.
            if ((payTemp != null) && (payTemp.Rows.Count > 0))
            {
                strSql.Clear();
                strSql.Append("DELETE from pos_pay_temp where sheet_no=@sheet_no");
                cmdList.Add(new CommandInfo(cmdParms, Utils.ToStringEx(strSql)));
            }
            foreach (pos_pay pay in posSaleParam.posPays)
            {
                // Only pays flagged isNew get an insert.
                if (pay.isNew)
                {
                    strSql.Clear();
                    strSql.Append("insert into pos_pay_temp(");
                    strSql.Append("softid,sheet_no,sheet_sort,oper_date,pay_type,pay_way,card_no,pay_amt,pay_memo,trade_no,oper_id)");
                    strSql.Append(" values (");
                    strSql.Append("@softid,@sheet_no,@sheet_sort,@oper_date,@pay_type,@pay_way,@card_no,@pay_amt,@pay_memo,@trade_no,@oper_id)");
                    // The parameter sizes follow the column widths, for example 20 characters for
                    // sheet_no and 4 for oper_id.
                    cmdParms = new MySqlParameter[] { new MySqlParameter("@softid", MySqlDbType.Int32, 4), new MySqlParameter("@sheet_no", MySqlDbType.VarChar, 20), new MySqlParameter("@sheet_sort", MySqlDbType.Int32, 4), new MySqlParameter("@oper_date", MySqlDbType.DateTime), new MySqlParameter("@pay_type", MySqlDbType.VarChar, 2), new MySqlParameter("@pay_way", MySqlDbType.VarChar, 3), new MySqlParameter("@card_no", MySqlDbType.VarChar, 100), new MySqlParameter("@pay_amt", MySqlDbType.Decimal, 13), new MySqlParameter("@pay_memo", MySqlDbType.VarChar, 100), new MySqlParameter("@trade_no", MySqlDbType.VarChar, 50), new MySqlParameter("@oper_id", MySqlDbType.VarChar, 4) };
                    cmdParms[0].Value = pay.softid;
                    cmdParms[1].Value = pay.sheet_no;
                    cmdParms[2].Value = pay.sheet_sort;
                    cmdParms[3].Value = nullable;
                    cmdParms[4].Value = pay.pay_type;
                    cmdParms[5].Value = pay.pay_way;
                    cmdParms[6].Value = pay.card_no;
                    cmdParms[7].Value = pay.pay_amt;
                    cmdParms[8].Value = pay.pay_memo;
                    cmdParms[9].Value = pay.trade_no;
                    cmdParms[10].Value = pay.oper_id;
                    cmdList.Add(new CommandInfo(cmdParms, Utils.ToStringEx(strSql)));
                }
            }
            if ((posSaleParam != null) && (posSaleParam.master != null))
            {
                // pay_way is "100" when there are no pays. Otherwise it is the first pay's
                // pay_way.
                string pay_way = "100";
                if ((posSaleParam.posPays?.Count ?? 0) > 0)
                {
                    pay_way = posSaleParam.posPays?.FirstOrDefault<pos_pay>()?.pay_way;
                }
                // The deposit goes in with print_time 0 and empty pay_sheet_no and code_value. Its
                // commands join the same transaction as the payments.
                cmdList.AddRange(Manager.PosDepositTmp.ToDeposit(new pos_deposit { softid = posSaleParam.softid, sheet_no = posSaleParam.master.sheet_no, pay_way = pay_way, print_time = 0, pay_sheet_no = string.Empty, code_value = string.Empty }));
            }
            // If the transaction fails, bResult is false, and no message is set.
            if (!DBHelperMySQL.NewExecuteSqlTran(cmdList))
            {
                result.bResult = false;
                return result;
            }
            result.bResult = true;
            return result;
        }
    }
}
