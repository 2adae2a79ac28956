/*
 * Builds, for a WeChat order on a new or existing bill, the list of SQL commands that record its
 * dishes, combo parts, tastes, kitchen-flow rows, bill header, table status and kitchen printouts,
 * and returns that list to the caller without applying it. For dine-in orders WeCharInsert first
 * reads the table-status row and checks that the table matches the bill. For every order it then
 * checks the bill's paid state through DbHelper, and it stops with an empty list and a message if
 * either check fails. It then walks the order lines once, giving new lines fresh sort numbers and
 * moving their tastes and combo parts onto those numbers, or turning edited lines into retire,
 * update or delete commands. The renumbered tastes replace posSaleParam.posTastes before the print
 * builders run, so the later steps see the new numbers. Getwshop_t_order_payment reads a payment
 * record for one order number into a model.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MILELOR.DBUtility;
using System.Data.Common;
using System.Data;
using MILELOR.Food.Model;
using MILELOR.Food.DAL.Interface;
using MILELOR.Food.Model.Static;
using MILELOR.Utility;
using MILELOR.Food.Model.PrintModel;
using MILELOR.Food.Model.HCModel;
using MILELOR.Food.Model.WeCharOrderModel;
using MySql.Data.MySqlClient;

namespace MILELOR.Food.DAL.ZalmeRia.PosSale
{
    /// <summary>
    /// 前台点菜--主拨类
    /// </summary>
    public partial class DalPosSale : PosSaleCommon, IDalPosSale
    {
        #region 微信点菜
        /// <summary>
        /// 微信点菜
        /// </summary>
        /// <param name="posSaleParam">点菜 数据集</param>
        /// <param name="isKC">是否快餐</param>
        /// <param name="msg"> 相应消息</param>
        /// <returns>SQL 集</returns>
        public List<CommandInfo>  WeCharInsert(PosSaleParam posSaleParam, bool isKC,out string msg)
        {
            Log.WriteDebug(this.GetType(), "softid:"+posSaleParam.master.softid);
            // This list is what every exit returns: the two checks below and the catch hand it
            // back empty with msg set, while a normal finish leaves msg empty.
            List<CommandInfo> listSql = new List<CommandInfo>();
            try
            {
                // Set at the top of the try so that every normal return carries an empty message;
                // the catch overwrites it with the exception text.
                msg = string.Empty;
              
                CommandInfo cmdInfo = null;               
                // Used only at the end, for the GetCDJQ groups whose Ttype is "1".
                PrintType printType = PrintType.DC_WeCharSingleItemADD;              
                // A single edited line anywhere in the batch turns this false, which switches the
                // final dine-in printing from the order total and per-group slips to one return
                // slip.
                Boolean flag = true;//标记是否新加明细还是修改明细
                // One timestamp shared by every line's oper_date, the master's oper_txt and
                // MasterManager.Add, so all rows from this submission carry the same time.
                DateTime dt = DateTime.Now;

                // Stamped onto the master here so that the Add or Update command built for it at
                // the end includes the order type.
                posSaleParam.master.order_type = isKC ? "1" : "0";
                string sqlwhere = string.Empty;
                string sign_time = string.Empty;

                //FR台房定金
                decimal earnest_amt=0m;
                // Holds the table-status row first and is then reused for the paid-state lookup.
                DataTable dt_deskroom = null;
                DbHelper dbh = new DbHelper(posSaleParam.master.softid);
                Log.WriteDebug("WeCharInsert 1");
                // Only dine-in orders have a table, so fast-food orders skip both the status read
                // and the table-to-bill match.
                if (!isKC)
                {
                    Log.WriteDebug("WeCharInsert 2");
                     sqlwhere = "  select * from bi_deskroom_status where sheet_no=@sheet_no"
                               + " and dr_no=@dr_no and branch_jg=@branch_jg"
                               + " and softid=" + posSaleParam.master.softid+"";
                    Log.WriteDebug("sql:"+sqlwhere);
                    dt_deskroom = dbh.QueryTable(sqlwhere, new DbParameter[] {
                        new MySqlParameter("@sheet_no", posSaleParam.master.sheet_no),
                        new MySqlParameter("@dr_no", posSaleParam.master.dr_no),
                        new MySqlParameter("@branch_jg", posSaleParam.master.branch_jg) });

                    Log.WriteDebug("WeCharInsert 3");
                    string msgCheckDeskRoom;
                    //检验台房是否和订单号匹配
                    if (!Manager.DeskRoomStatusManager.CheckDeskRoomState(posSaleParam.master.softid, posSaleParam.master.sheet_no, posSaleParam.master.dr_no, out msgCheckDeskRoom))
                    {
                        Log.WriteDebug("WeCharInsert 4");
                        msg = "检验台房是否和订单号匹配dt为空";
                        return listSql;
                    }
                    // Takes the first matching status row; if the query found none, Rows[0] throws
                    // and the catch returns an empty list with the exception text. sign_time is
                    // kept only as a fallback for the master and table-status updates below.
                    sign_time = Utils.ToStringEx(dt_deskroom.Rows[0]["sign_time"]);
                    earnest_amt = Convert.ToDecimal(dt_deskroom.Rows[0]["earnest_amt"]);
                    
                }
                    
                Log.WriteDebug("WeCharInsert 5");
                // This check runs for fast-food orders too; a match on pay_status '02' ends the
                // call before any command is collected.
                sqlwhere = "select pay_status from pos_master where sheet_no=@sheet_no and pay_status='02' and branch_jg=@branch_jg and softid=" + posSaleParam.master.softid+"";
                

                dt_deskroom = dbh.QueryTable(sqlwhere, new DbParameter[] {
                    new MySqlParameter("@sheet_no", posSaleParam.master.sheet_no),
                    new MySqlParameter("@branch_jg", posSaleParam.master.branch_jg) });
                Log.WriteDebug("WeCharInsert 6");
                //检查订单是否已经结账
                if (dt_deskroom != null && dt_deskroom.Rows.Count > 0)
                {
                    Log.WriteDebug("WeCharInsert 7");
                    msg = "检查订单是否已经结账dt为空";
                    return listSql;
                }

                // Collects the tastes of new lines and new combo parts under their new sort
                // numbers; they are turned into insert commands only after every line has been
                // handled.
                List<pos_detailtaste> listTaste = new List<pos_detailtaste>();
                foreach (pos_detail detail in posSaleParam.details)
                {
                    Log.WriteDebug("WeCharInsert 8");
                    // Every line gets the shared timestamp, including edited lines and lines that
                    // end up producing no command.
                    detail.oper_date = dt;
                    Log.WriteDebug(typeof(DalPosSale), " 落单-明细：" + detail.isNew + "," + posSaleParam.IsSave + "," + detail.sell_way);

                    // A line that fails this test reaches the edit branch whenever isEdit is set,
                    // so a new line with IsSave false but isEdit true is handled as an edit. A
                    // line with neither flag produces no command.
                    if (detail.isNew && posSaleParam.IsSave)
                    {
                        // New lines whose sell_way is "B" produce no command and keep their
                        // incoming sort numbers.
                        if (detail.sell_way != "B")
                        {
                            Log.WriteDebug("WeCharInsert 9");
                            // Default business-day key, used only when the bill has no stored
                            // oper_txt.
                            string oper_txt = DateTime.Now.ToString("yyyyMMdd");
                            string sqlOper = "  select oper_txt from pos_master where sheet_no=@sheet_no and branch_jg=@branch_jg and softid=" + posSaleParam.master.softid;
                            DataTable dtOper = dbh.QueryTable(sqlOper, new DbParameter[] {
                                new MySqlParameter("@sheet_no", posSaleParam.master.sheet_no),
                                new MySqlParameter("@branch_jg", posSaleParam.master.branch_jg) });
                            Log.WriteDebug("WeCharInsert 10");
                            // The stored value is used only when it is non-empty, so the sort
                            // number is requested under the bill's own business day whenever one
                            // has been recorded.
                            if (dtOper != null && dtOper.Rows.Count > 0 && !string.IsNullOrEmpty(Utils.ToStringEx(dtOper.Rows[0][0])))
                            {
                                oper_txt = Utils.ToStringEx(dtOper.Rows[0][0]);
                            }
                            Log.WriteDebug("WeCharInsert 11");
                            // Queried once per new line inside the loop, using posSaleParam.softid
                            // and BranchNo rather than the master's softid and branch_jg that the
                            // queries above use.
                            int detailSort = Manager.DetailManager.GetsheetSort(posSaleParam.softid, posSaleParam.BranchNo, oper_txt);
                            Log.WriteDebug("WeCharInsert 12");
                            Log.WriteDebug("WeCharInsert 13");
                            // The parent line's insert is queued before its parts, kitchen rows
                            // and tastes, so the commands come out in that order.
                            cmdInfo = Manager.DetailManager.Add(detail, detailSort);
                            listSql.Add(cmdInfo);
                            Log.WriteDebug("WeCharInsert 14");

                            if (detail.posDetails != null && detail.posDetails.Count > 0)
                            {
                                // Part numbering restarts at 1 for each parent line.
                                int childIndex = 1;
                                Log.WriteDebug(typeof(DalPosSale), " 落单-明细-子菜：" + detail.posDetails.Count);
                                foreach (pos_detailcs detailcs in detail.posDetails)
                                {
                                    // Example: with detailSort 3, the first part gets 3*Sort+1 and
                                    // the second gets 3*Sort+2, so each part's number is derived
                                    // from its parent's new number.
                                    int childSort = detailSort * StaticModel.Sort + childIndex;
                                    childIndex++;
                                    Log.WriteDebug("WeCharInsert 15");
                                    // The part insert receives both the parent's new detailSort
                                    // and the part's own childSort; a null result is skipped.
                                    cmdInfo = Manager.DetailcsManager.Add(detailcs, detailSort, childSort);
                                    Log.WriteDebug("WeCharInsert 16");
                                    if (cmdInfo != null)
                                    {
                                        listSql.Add(cmdInfo);
                                    }

                                    // Because && binds tighter than ||, this reads (csprn_flag "0"
                                    // and is_itemcs "1") or is_itemcs "2". In those cases each
                                    // part gets its own kitchen-flow rows, and the parent-row test
                                    // further down is false for the same combinations.
                                    if (detail.csprn_flag == "0" && detail.is_itemcs == "1" || detail.is_itemcs == "2")
                                    {
                                        int childFlowId = 1;
                                        Log.WriteDebug("WeCharInsert 17");
                                        // One kitchen number and flow id are fetched per part and
                                        // shared by every cook-room row built for that part.
                                        string child_hc_no = Manager.HCManager.GetHC_Number(detailcs.softid, ref childFlowId);
                                        Log.WriteDebug("WeCharInsert 18");
                                        // Returns one entry per cook room configured for the
                                        // part's item in this branch; an empty list means the part
                                        // gets no kitchen row.
                                        List<bi_cookroomParam> listChildCook = Manager.CookroomSetupManager.GetCb_No(detailcs.softid, detailcs.child_id, posSaleParam.BranchNo);
                                        Log.WriteDebug("WeCharInsert 19");
                                        for (int k = 0; k < listChildCook.Count; k++)
                                        {
                                            pos_hcflow hcflow = new pos_hcflow();
                                            hcflow.HCList = new List<bi_cookroomParam>();
                                            hcflow.HCList.Add(new bi_cookroomParam { cb_no = listChildCook[k].cb_no, softid = posSaleParam.softid });
                                            hcflow.hc_no = child_hc_no;
                                            hcflow.softid = posSaleParam.softid;
                                            hcflow.branch_jg = posSaleParam.BranchNo;
                                            hcflow.jh_no = posSaleParam.master.jh_no;
                                            hcflow.flow_id = childFlowId;
                                            hcflow.sheet_no = detailcs.sheet_no;
                                            hcflow.dr_no = detail.dr_no;
                                            hcflow.item_id = detailcs.child_id;
                                            // The part quantity is scaled by the parent's
                                            // quantity: a part of quantity 2 in a combo ordered 3
                                            // times gives 6.
                                            hcflow.sub_qty = detailcs.cs_qty * detail.sub_qty;
                                            hcflow.po_time = detail.oper_date;
                                            // The kitchen row uses the part's new number, not its
                                            // incoming child_sort.
                                            hcflow.sheet_sort = childSort;
                                            hcflow.teste_txt = string.Empty;
                                            hcflow.man_nums = posSaleParam.saleDesk.man_nums;
                                            if (posSaleParam.posTastes != null && posSaleParam.posTastes.Count > 0)
                                            {
                                                foreach (pos_detailtaste taste in posSaleParam.posTastes)
                                                {
                                                    // Matches on the part's child_sort as it was before
                                                    // it is renumbered below, and on the part's item with
                                                    // the taste's item.
                                                    if (hcflow.item_id == taste.item_id && detailcs.child_sort == taste.sheet_sort)
                                                    {
                                                        // Matching taste texts are joined with a trailing
                                                        // comma, so the tastes "A" and "B" give "A,B,".
                                                        hcflow.teste_txt = hcflow.teste_txt + taste.teste_txt + ",";
                                                    }
                                                }
                                            }
                                            hcflow.hasten_nums = 0;
                                            hcflow.hc_status = "0";
                                            // A part with no post_flag is queued with cook status
                                            // "0".
                                            hcflow.cook_status = detailcs.post_flag == null ? "0" : detailcs.post_flag;
                                            hcflow.item_memo = detail.sale_memo;
                                            hcflow.item_size = detail.item_size;
                                            // This replaces the posSaleParam.softid set earlier in
                                            // this block, so the row is written with the line's
                                            // own softid.
                                            hcflow.softid = detail.softid;
                                            listSql.Add(Manager.HCManager.Add(hcflow));
                                            Log.WriteDebug("WeCharInsert 20");
                                        }
                                    }

                                    // Taste rows for a part are matched on sheet_no and the
                                    // incoming child_sort, whereas the kitchen text above was
                                    // matched on item_id and child_sort.
                                    if (posSaleParam.posTastes != null && posSaleParam.posTastes.Count > 0)
                                    {
                                        foreach (pos_detailtaste taste in posSaleParam.posTastes)
                                        {
                                            if (detailcs.sheet_no == taste.sheet_no && detailcs.child_sort == taste.sheet_sort)
                                            {
                                                pos_detailtaste childTaste = taste;
                                                childTaste.softid = posSaleParam.softid;
                                                // The taste row is moved onto the part's new number
                                                // before being queued for insert.
                                                childTaste.sheet_sort = childSort;
                                                listTaste.Add(childTaste);
                                            }
                                        }
                                    }
                                    // The renumbering comes last in the loop body so that both
                                    // taste matches above still see the part's incoming
                                    // child_sort; doing it earlier would stop them from matching.
                                    detailcs.sheet_sort = detailSort;
                                    detailcs.child_sort = childSort;
                                }
                            }

                            // Reads (csprn_flag "1" and is_itemcs "1") or is_itemcs "0". So
                            // is_itemcs "1" with csprn_flag "0" and is_itemcs "2" print per part
                            // only, and any other is_itemcs value gets no parent kitchen row.
                            if (detail.csprn_flag == "1" && detail.is_itemcs == "1" || detail.is_itemcs == "0")
                            {
                                int sheetSort = 1;
                                Log.WriteDebug("WeCharInsert 21");
                                // sheetSort here receives the flow id through ref, starting from
                                // 1; it is not a line sort number.
                                string hc_no = Manager.HCManager.GetHC_Number(detail.softid, ref sheetSort);
                                Log.WriteDebug("WeCharInsert 22");
                                List<bi_cookroomParam> listCook = Manager.CookroomSetupManager.GetCb_No(detail.softid, detail.item_id, posSaleParam.BranchNo);
                                Log.WriteDebug("WeCharInsert 23");
                                for (int i = 0; i < listCook.Count; i++)
                                {
                                    pos_hcflow hcflow = new pos_hcflow();
                                    hcflow.HCList = new List<bi_cookroomParam>();
                                    hcflow.HCList.Add(new bi_cookroomParam { cb_no = listCook[i].cb_no, softid = posSaleParam.softid });
                                    hcflow.hc_no = hc_no;
                                    hcflow.softid = posSaleParam.softid;
                                    hcflow.branch_jg = posSaleParam.BranchNo;
                                    hcflow.jh_no = posSaleParam.master.jh_no;
                                    hcflow.flow_id = sheetSort;
                                    hcflow.sheet_no = detail.sheet_no;
                                    hcflow.dr_no = detail.dr_no;
                                    hcflow.item_id = detail.item_id;
                                    // The parent row carries the line quantity unscaled, unlike
                                    // the part rows above.
                                    hcflow.sub_qty = detail.sub_qty;
                                    hcflow.po_time = detail.oper_date;
                                    hcflow.sheet_sort = detailSort;
                                    hcflow.teste_txt = string.Empty;
                                    hcflow.man_nums = posSaleParam.saleDesk.man_nums;
                                    // Only null is checked here; an empty list simply loops zero
                                    // times.
                                    if (posSaleParam.posTastes != null)
                                    {
                                        foreach (pos_detailtaste taste in posSaleParam.posTastes)
                                        {
                                            // Matches on the line's incoming sheet_sort, which is
                                            // replaced only after the taste copies below.
                                            if (hcflow.item_id == taste.item_id && detail.sheet_sort == taste.sheet_sort)
                                            {
                                                hcflow.teste_txt = hcflow.teste_txt + taste.teste_txt + ",";
                                            }
                                        }
                                    }
                                    hcflow.hasten_nums = 0;
                                    hcflow.hc_status = "0";
                                    hcflow.cook_status = detail.post_flag == null ? "0" : detail.post_flag;
                                    hcflow.item_memo = detail.sale_memo;
                                    hcflow.item_size = detail.item_size;
                                    hcflow.softid = detail.softid;
                                    Log.WriteDebug("WeCharInsert 24");
                                    listSql.Add(Manager.HCManager.Add(hcflow));
                                    Log.WriteDebug("WeCharInsert 25");
                                }
                            }

                            if (posSaleParam.posTastes != null && posSaleParam.posTastes.Count > 0)
                            {
                                foreach (pos_detailtaste taste in posSaleParam.posTastes)
                                {
                                    if (detail.sheet_no == taste.sheet_no && detail.sheet_sort == taste.sheet_sort)
                                    {
                                        // The copy carries the new sort number and softid, while
                                        // the entry in posSaleParam.posTastes keeps its old
                                        // values.
                                        pos_detailtaste newTaste = Utils.CopyValue<pos_detailtaste, pos_detailtaste>(taste);
                                        newTaste.sheet_sort = detailSort;
                                        newTaste.softid = posSaleParam.softid;
                                        listTaste.Add(newTaste);
                                    }
                                }
                            }
                            // This has to stay after both taste matches above, because they
                            // compare against the incoming sort number.
                            detail.sheet_sort = detailSort;
                        }
                    }
                    else if (detail.isEdit)
                    {
                        flag = false;
                        Log.WriteDebug("WeCharInsert 26");
                        // The edited line is queued as a retire command; a null result is skipped.
                        cmdInfo = Manager.DetailManager.Retire(detail);
                        Log.WriteDebug("WeCharInsert 27");
                        if (cmdInfo != null)
                        {
                            listSql.Add(cmdInfo);
                        }

                        // Uses the same grouping as the new-line part test. Existing kitchen rows
                        // for each part are keyed by that part's child_sort.
                        if (detail.is_itemcs == "1" && detail.csprn_flag == "0" || detail.is_itemcs == "2")
                        {
                            for (int i = 0; i < detail.posDetails.Count; i++)
                            {
                                // A quantity of zero means the line was reduced to nothing. Its
                                // kitchen rows are deleted only if they exist, so a part that
                                // never reached the kitchen yields no command.
                                if (detail.sub_qty == 0m)
                                {
                                    pos_hcflow hcflow = new pos_hcflow();
                                    hcflow.softid = posSaleParam.softid;
                                    hcflow.branch_jg = posSaleParam.BranchNo;
                                    hcflow.sheet_no = detail.sheet_no;
                                    hcflow.sheet_sort = detail.posDetails[i].child_sort;
                                    Log.WriteDebug("WeCharInsert 28");
                                    if (Manager.HCManager.Exist(hcflow.softid, hcflow.sheet_no, hcflow.sheet_sort))
                                    {
                                        Log.WriteDebug("WeCharInsert 29");
                                        listSql.Add(Manager.HCManager.Delete(hcflow));
                                        Log.WriteDebug("WeCharInsert 30");
                                    }
                                }
                                else
                                {
                                    pos_hcflow hcflow = new pos_hcflow();
                                    hcflow.softid = posSaleParam.softid;
                                    hcflow.branch_jg = posSaleParam.BranchNo;
                                    hcflow.sheet_no = detail.sheet_no;
                                    hcflow.sheet_sort = detail.posDetails[i].child_sort;
                                    // Example: a line now ordered 2 times with a part quantity of
                                    // 3 updates the part's kitchen row to 6; cook_status is left
                                    // unset here.
                                    hcflow.sub_qty = detail.sub_qty * detail.posDetails[i].cs_qty;
                                    Log.WriteDebug("WeCharInsert 31");
                                    listSql.Add(Manager.HCManager.Update(hcflow, false));
                                    Log.WriteDebug("WeCharInsert 32");
                                }
                            }
                        }
                        else
                        {
                            // Without per-part printing, the line's single kitchen row is keyed by
                            // its own sheet_sort.
                            if (detail.sub_qty == 0m)
                            {
                                pos_hcflow hcflow = new pos_hcflow();
                                hcflow.softid = posSaleParam.softid;
                                hcflow.sheet_no = detail.sheet_no;
                                hcflow.branch_jg = posSaleParam.BranchNo;
                                hcflow.sheet_sort = detail.sheet_sort;
                                Log.WriteDebug("WeCharInsert 33");
                                if (Manager.HCManager.Exist(hcflow.softid, hcflow.sheet_no, hcflow.sheet_sort))
                                {
                                    Log.WriteDebug("WeCharInsert 34");
                                    listSql.Add(Manager.HCManager.Delete(hcflow));
                                    Log.WriteDebug("WeCharInsert 35");
                                }
                            }
                            else
                            {
                                pos_hcflow hcflow = new pos_hcflow();
                                hcflow.softid = posSaleParam.softid;
                                hcflow.branch_jg = posSaleParam.BranchNo;
                                hcflow.sheet_no = detail.sheet_no;
                                hcflow.sheet_sort = detail.sheet_sort;
                                hcflow.sub_qty = detail.sub_qty;
                                // Only this single-dish update sets cook_status to "4"; the
                                // per-part updates above leave it unset.
                                hcflow.cook_status = "4";
                                Log.WriteDebug("WeCharInsert 36");
                                listSql.Add(Manager.HCManager.Update(hcflow, false));
                                Log.WriteDebug("WeCharInsert 37");
                            }
                        }
                    }
                }

                // Fast-food kitchen print details are built here, and the dine-in printing at the
                // end is skipped for them.
                if (isKC)
                {
                    Log.WriteDebug("WeCharInsert 38");
                    // This fallback print number is the absolute value of a new Guid's hash code,
                    // and it is used only when the bill has no print details yet.
                    string sheet_no = Utils.ToStringEx(Math.Abs(Guid.NewGuid().GetHashCode()));
                    string sql = "select print_id from pos_printdetail where  sheet_no=@sheet_no and softid=" + posSaleParam.master.softid + " ";
                    object obj = dbh.GetSingle(sql, new DbParameter[] {
                        new MySqlParameter("@sheet_no", posSaleParam.master.sheet_no) });
                    Log.WriteDebug("WeCharInsert 39");
                    // An existing print_id is reused, so all submissions on one bill share a
                    // single print number.
                    if (obj != null && !string.IsNullOrEmpty(Utils.ToStringEx(obj)) && Utils.ToStringEx(obj).Trim() != "")
                    {
                        sheet_no = Utils.ToStringEx(obj);
                    }
                    Log.WriteDebug("开始写快餐厨打明细");
                    // Every line of this submission is passed, including edited ones; a null
                    // result adds nothing.
                    List<CommandInfo> temp_cmdInfo = Manager.KitchenPrint.GetPrintDetailList(sheet_no, posSaleParam.details, "22", posSaleParam, false);
                    if (temp_cmdInfo != null)
                    {
                        listSql.AddRange(temp_cmdInfo);
                        Log.WriteDebug("写快餐厨打明细完成" + JsonHelp.ToString(temp_cmdInfo));
                    }
                }

                // listTaste is created above and is never null, so only the count matters here.
                if (listTaste != null && listTaste.Count > 0)
                {
                    foreach (pos_detailtaste taste in listTaste)
                    {
                        cmdInfo = Manager.DetailtasteManager.Add(taste);
                        if (cmdInfo != null)
                        {
                            listSql.Add(cmdInfo);
                        }
                    }
                    // The list is replaced only when some taste was collected; otherwise
                    // posSaleParam.posTastes keeps its incoming entries for the print builders.
                    posSaleParam.posTastes = listTaste;
                }

                // Always set to today's date, even when a new line's sort number was requested
                // under the bill's stored oper_txt.
                posSaleParam.master.oper_txt = dt.ToString("yyyyMMdd");
                // The table deposit read earlier, or zero for fast-food orders.
                posSaleParam.master.order_amt = earnest_amt;


                // Existence is checked with posSaleParam.softid and sheetNo, not the master's own
                // fields, to choose between an insert and an update.
                if (!Manager.MasterManager.Exist(posSaleParam.softid,posSaleParam.sheetNo))
                {
                    cmdInfo = Manager.MasterManager.Add(posSaleParam.master, dt);
                    if (cmdInfo != null)
                    {
                        listSql.Add(cmdInfo);                       
                    }
                }
                else
                {
                    // A blank sign time is filled from the table-status row; for fast-food orders
                    // that fallback is an empty string.
                    if (string.IsNullOrEmpty(posSaleParam.master.sign_time))
                    {
                        posSaleParam.master.sign_time = sign_time;
                    }
                    cmdInfo = Manager.MasterManager.Update(posSaleParam.master, false,true);

                    if (cmdInfo != null)
                    {
                        listSql.Add(cmdInfo);
                    }
                } 

                // The table is marked "FC" and tied to this bill's sheet_no and dr_no.
                if (!isKC)
                {
                    posSaleParam.saleDesk.sheet_no = posSaleParam.master.sheet_no;
                    posSaleParam.saleDesk.desk_status = "FC";
                    posSaleParam.saleDesk.softid = posSaleParam.master.softid;
                    if (string.IsNullOrEmpty(posSaleParam.saleDesk.sign_time))
                    {
                        posSaleParam.saleDesk.sign_time = sign_time;
                    }
                    posSaleParam.saleDesk.dr_no = posSaleParam.master.dr_no;

                    cmdInfo = Manager.DeskRoomStatusManager.Update(posSaleParam.saleDesk, false);

                    if (cmdInfo != null)
                    {
                        listSql.Add(cmdInfo);                        
                    }
                }
                
                if (!isKC)
                {

                    if (flag)
                    {
                        // The order-total printout is queued first. Then each group from GetCDJQ
                        // adds a call-number slip for Ttype "0" or a single-item slip for Ttype
                        // "1"; any other Ttype adds nothing.
                        listSql.AddRange(Manager.KitchenPrint.GetPrintTotalCook(posSaleParam,
                                                             PrintType.DC_OrderTotalADD));                                                           
                        List<PosSaleParam> listCdjq = GetCDJQ(posSaleParam);
                        if (listCdjq.Count != 0)
                        {
                            for (int i = 0; i < listCdjq.Count; i++)
                            {
                                if (listCdjq[i].Ttype == "0")
                                {
                                    listSql.AddRange(Manager.KitchenPrint.GetPrintCook(listCdjq[i],
                                                  PrintType.DC_GetCallNumber, false));
                                }
                                else if (listCdjq[i].Ttype == "1")
                                {
                                    listSql.AddRange(Manager.KitchenPrint.GetPrintCook(listCdjq[i],
                                                   printType, false));
                                }

                            } 
                        }
                        
                    }
                    else
                    {
                        // After any edit, only the return slip built by GetReturnPrint is printed,
                        // and the total and group slips are skipped.
                        PosSaleParam pSaleParam = GetReturnPrint(posSaleParam, false);
                        listSql.AddRange(Manager.KitchenPrint.GetPrintCook(pSaleParam,
                                                    PrintType.DC_ItemReturnADD, false));
                    }
                }                

                return listSql;
            }
             catch(Exception e)
            {
                // Any exception discards every command collected so far, so the caller never
                // receives a partial set.
                msg = e.Message;
                listSql.Clear();
                return listSql;
            }
        }
        /// <summary>
        /// 网购支付中间表查询
        /// </summary>
        /// <param name="order_no">order_no</param>
        /// <returns></returns>
        private wshop_t_order_paymentParam Getwshop_t_order_payment(int softid, string order_no)
        {
            // The order number goes in as a parameter, and softid is formatted into the text.
            string sql = string.Format("select  * from  wshop_t_payment where order_no =@order_no and softid={0}", softid);
            DataTable dt = new DbHelper(softid).QueryTable(sql, new DbParameter[] { new MySqlParameter("@order_no", order_no) });
            // The model is created before the loop, so an order with no payment row returns an
            // empty model rather than null.
            wshop_t_order_paymentParam mod = new wshop_t_order_paymentParam();
            // Each row overwrites the same model, so when an order has several payment rows the
            // last row's values are the ones returned.
            foreach (DataRow dr in dt.Rows)
            {
                // Each column is read only if present; a missing column leaves that property at
                // its default.
                if (dr.Table.Columns.Contains("order_no")) { mod.order_no = Utils.ToStringEx(dr["order_no"]); }
                if (dr.Table.Columns.Contains("payment_no")) { mod.Payment_no = Utils.ToStringEx(dr["payment_no"]); }
                if (dr.Table.Columns.Contains("payment_amount")) { mod.Payment_amount = Utils.ToDecimal(dr["payment_amount"]); }
                if (dr.Table.Columns.Contains("payment_way")) { mod.payment_way = Utils.ToStringEx(dr["payment_way"]); }
                if (dr.Table.Columns.Contains("coin_no")) { mod.coin_no = Utils.ToStringEx(dr["coin_no"]); }
                if (dr.Table.Columns.Contains("coin_rate")) { mod.coin_rate = Utils.ToDecimal(dr["coin_rate"]); }
                if (dr.Table.Columns.Contains("payment_type")) { mod.Payment_type = Utils.ToStringEx(dr["payment_type"]); }
                if (dr.Table.Columns.Contains("transaction_id")) { mod.Transaction_id = Utils.ToStringEx(dr["transaction_id"]); }
                if (dr.Table.Columns.Contains("bank_type")) { mod.bank_type = Utils.ToStringEx(dr["bank_type"]); }
                if (dr.Table.Columns.Contains("payment_man")) { mod.payment_man = Utils.ToStringEx(dr["payment_man"]); }              
            }
            return mod;
        }


        #endregion
    }

}
