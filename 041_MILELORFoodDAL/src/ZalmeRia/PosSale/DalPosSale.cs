/*
 * Writes a restaurant order's changes to the database as one batch of commands. Insert first
 * checks the table and payment state of the order. It then walks the order lines: unsaved lines
 * become insert commands for details, child dishes, kitchen-flow rows and tastes, each with a
 * fresh sort number, while edited lines become return, gift or price-change commands. It then adds
 * commands for the order header, table status and kitchen printing and runs the whole list in one
 * transaction. GetSheetFlow numbers a settled order within its business day, GetPassTimeSheetNo
 * lists orders from a start time, and SavaPay and FootTheBill batch the payment and credit-state
 * updates for an order and its tables.
 */
namespace MILELOR.Food.DAL.ZalmeRia.PosSale
{
    #region 新增代码
    #region using 项
    using MILELOR.Food.DAL.Interface;
    using MILELOR.Food.Model;
    using MILELOR.DBUtility;
    using MILELOR.Utility;
    using global::System;
    using global::System.Collections.Generic;
    using global::System.Data;
    using global::System.Data.Common;
    using global::System.Text;
    using MILELOR.Food.Model.Static;
    using MILELOR.Food.Model.PrintModel;
    using MILELOR.Food.Model.HCModel;
    using MySql.Data.MySqlClient;
    #endregion

    /// <summary>
    /// 点餐
    /// </summary>
    public partial class DalPosSale : PosSaleCommon, IDalPosSale
    {
        #region 落单
        /// <summary>
        /// 普通落单
        /// </summary>
        /// <param name="posSaleParam">当前参数</param>
        /// <returns></returns>
        public bool Insert(PosSaleParam posSaleParam)
        {
            // Insert returns true only when every guard passes and the final transaction succeeds.
            // Up to that last call, each step only adds a CommandInfo to list and runs no writes
            // itself.
            Log.WriteDebug(this.GetType(), "softid:" + posSaleParam.master.softid);

            StringBuilder stringBuilder = new StringBuilder();
            CommandInfo cmd = null;
            DbHelper db = new DbHelper(posSaleParam.master.softid);

            // This print type is used only for the Ttype "1" group in the kitchen-print section
            // near the end.
            PrintType printType = PrintType.FoodOrderingPrintReversal;

            List<CommandInfo> list = new List<CommandInfo>();
            // Stays true only while every line in details is either new or untouched. The first
            // edited line sets it to false, and that switches the print section at the end from
            // kitchen tickets to the return-print ticket.
            bool isnew = true;
            //同步语句时间
            DateTime newSynchDate = DateTime.Now;

            string sql = string.Empty;
            string sendResult;
            // The out message from the table-state check is not used. A failed check ends the save
            // before any command is built.
            if (!Manager.DeskRoomStatusManager.CheckDeskRoomState(posSaleParam.master.softid,posSaleParam.master.sheet_no,posSaleParam.master.dr_no,out sendResult))
            {
                return false;
            }
            // An order that this check reports as paid is refused. The SQL it returns is only
            // written to the log.
            if (Manager.MasterManager.IsPayup_paystatus(posSaleParam.master.softid, posSaleParam.master.sheet_no, out sql))
            {
                Log.WriteLog(typeof(DalPosSale), "SQL:" + sql);
                return false;
            }

            //原先桌台
            List<bi_deskroom_statusParam> arr = Manager.DeskRoomStatusManager.GetdrnoToModel(posSaleParam.softid, posSaleParam.BranchNo, posSaleParam.master.dr_no);
            //临时整单口味
            List<pos_detailtaste> tateLst = new List<pos_detailtaste>();
            #region 新增明细

            // Each line is stamped with the order's softid and the shared time first. Only lines
            // that are new and being saved, or lines flagged isEdit, produce commands. Any other
            // line is skipped.
            foreach (pos_detail item in posSaleParam.details)
            {
                item.softid = posSaleParam.master.softid;
                item.oper_date = newSynchDate;
                Log.WriteDebug(typeof(DalPosSale), " 落单-明细：" + item.isNew + "," + posSaleParam.IsSave + "," + item.sell_way);

                // 未入库明细 并且 保存
                if (item.isNew && posSaleParam.IsSave)
                {
                    #region 第一次点餐,保存当前系统时间
                    string operDate = "";
                    // Starts as today in yyyyMMdd form. GetOperDate may replace it and operDate by
                    // ref from the stored header, and that date then decides which day's sort
                    // sequence GetsheetSort draws from.
                    string settleDate = DateTime.Now.ToString("yyyyMMdd");
                    Manager.MasterManager.GetOperDate(posSaleParam.master.softid, posSaleParam.master.sheet_no, ref settleDate, ref operDate);
                    // Only on the first detail save does the line take the header's stored
                    // operation time instead of the shared timestamp.
                    if (posSaleParam.IsFirstSaveDetail && !string.IsNullOrWhiteSpace(operDate))
                    {
                        item.oper_date = Convert.ToDateTime(operDate);
                    }
                    #endregion
                    // 明细序次-递增
                    int newSheetSort = Manager.DetailManager.GetsheetSort(posSaleParam.softid, posSaleParam.BranchNo, settleDate);
                    #region 单品赠送参数组装
                    
                    // A sell_way "C" line sets give_flag to 1 and zeroes its price, amount,
                    // surcharge and give_qty. The add_range of its child dishes and of their
                    // tastes is cleared as well, so nothing on the line is charged.
                    if (item.sell_way == "C")
                    {
                        item.give_flag = 1;
                        item.real_prc = new decimal?(decimal.Zero);
                        item.real_amt = new decimal?(decimal.Zero);
                        item.add_amt = new decimal?(decimal.Zero);
                        item.give_qty = decimal.Zero;
                        //清空子菜的加价
                        if (item.posDetails != null && item.posDetails.Count > 0)
                        {
                            foreach (var itemcs in item.posDetails)
                            {
                                itemcs.add_range = new decimal?(decimal.Zero);
                                if (posSaleParam.posTastes != null && posSaleParam.posTastes.Count > 0)
                                {
                                    foreach (var taste in posSaleParam.posTastes)
                                    {
                                        // Tastes are matched here by the child's old child_sort.
                                        // This must run before the child numbers are rewritten
                                        // further down.
                                        if (itemcs.sheet_no == taste.sheet_no && itemcs.child_sort == taste.sheet_sort)
                                        {
                                            taste.add_range = new decimal?(decimal.Zero);
                                        }
                                    }
                                }
                            }
                        }
                        if (posSaleParam.posTastes != null && posSaleParam.posTastes.Count > 0)
                        {
                            foreach (var taste in posSaleParam.posTastes)
                            {
                                // Matches the main line's tastes by its incoming sheet_sort, which
                                // is only replaced with newSheetSort at the end of this branch.
                                if (item.sheet_no == taste.sheet_no && item.sheet_sort == taste.sheet_sort)
                                {
                                    taste.add_range = new decimal?(decimal.Zero);
                                }
                            }
                        }
                    
                    }
                    #endregion

                    //新增
                    cmd = Manager.DetailManager.Add(item, newSheetSort);
                    // A null command from a manager is dropped rather than queued. The same
                    // pattern recurs throughout.
                    if (cmd != null)
                    {
                        list.Add(cmd);
                    }

                    #region 套餐的子菜明细(如果item.haveCS成立,则数量条数应该跟posDetails一致)

                    if (item.posDetails != null && item.posDetails.Count > 0)
                    {
                        // Child sort numbers are built from the parent number times
                        // StaticModel.Sort plus a running index that starts at 1. For example,
                        // were Sort 100 and newSheetSort 7, the first three children would get
                        // 701, 702 and 703.
                        int csSheetSortAdd = 1;
                        Log.WriteDebug(typeof(DalPosSale), " 落单-明细-子菜：" + item.posDetails.Count);

                        foreach (var itemcs in item.posDetails)
                        {
                            itemcs.softid = posSaleParam.master.softid;

                            int csSheetSort = newSheetSort;
                            csSheetSort = csSheetSort * StaticModel.Sort + csSheetSortAdd;
                            csSheetSortAdd++;

                            cmd = Manager.DetailcsManager.Add(itemcs, newSheetSort, csSheetSort);
                            if (cmd != null)
                            {
                                list.Add(cmd);
                            }

                            #region 子菜是否需要打印
                             // Kitchen-flow rows are made only when the caller did not ask for
                             // IsPrint.
                             if (!posSaleParam.IsPrint)
                             {
                                 //改变---主菜不启用厨房菜品
                                 if ((item.csprn_flag == "0" && item.is_itemcs == "1") || item.is_itemcs == "2")
                                 {
                                     // One flow number and flowId is drawn per child and shared by
                                     // every cookroom row made for that child.
                                     List<bi_cookroomParam> cbNolist = Manager.CookroomSetupManager.GetCb_No(itemcs.softid, itemcs.child_id, posSaleParam.BranchNo);
                             
                                     int flowId = 1;
                                     string hc_number = Manager.HCManager.GetHC_Number(itemcs.softid, ref flowId);
                                     
                                     #region 增量
                                     // One kitchen-flow row is queued per cookroom returned for
                                     // the child. An empty cookroom list queues none.
                                     for (int j = 0; j < cbNolist.Count; j++)
                                     {
                                         pos_hcflow hcflow = new pos_hcflow();
                                         hcflow.HCList = new List<bi_cookroomParam>();
                                         hcflow.HCList.Add(new bi_cookroomParam { cb_no = cbNolist[j].cb_no, softid = cbNolist[j].softid });
                                         hcflow.softid = item.softid;
                                         hcflow.branch_jg = item.branch_no;
                                         hcflow.hc_no = hc_number;
                                         hcflow.jh_no = posSaleParam.master.jh_no;
                                         hcflow.flow_id = flowId;
                                         hcflow.sheet_no = itemcs.sheet_no;
                                         hcflow.dr_no = item.dr_no;

                                         hcflow.item_id = itemcs.child_id;
                                         // Child quantity scales with the parent. For example, 2
                                         // per set ordered 3 times gives sub_qty 6.
                                         hcflow.sub_qty = itemcs.cs_qty * item.sub_qty;
                                         hcflow.po_time = item.oper_date;

                                         // Uses the new child number so the flow row lines up with
                                         // the stored child detail, which is what later return
                                         // handling looks up through posDetails[i].child_sort.
                                         hcflow.sheet_sort = csSheetSort;
                                         hcflow.teste_txt = string.Empty;
                                         hcflow.man_nums = posSaleParam.saleDesk.man_nums;
                                         // As in the checks around it, a null posTastes is
                                         // skipped. Tastes are joined by the taste's item and
                                         // child_sort, and each one is followed by a comma.
                                         if (posSaleParam.posTastes != null)
                                         foreach (pos_detailtaste item3 in posSaleParam.posTastes)
                                         {
                                             int? itemid = hcflow.item_id; var intitem3 = item3.item_id;
                                             if (itemid == intitem3 && itemcs.child_sort == item3.sheet_sort)
                                             {
                                                 hcflow.teste_txt = hcflow.teste_txt + item3.teste_txt + ",";
                                             }

                                         }
                                         hcflow.hasten_nums = 0;
                                         hcflow.hc_status = "0";
                                         // A null post_flag is stored as cook status "0".
                                         hcflow.cook_status = itemcs.post_flag == null ? "0" : itemcs.post_flag;

                                         hcflow.item_memo = item.sale_memo;
                                         hcflow.item_size =item.item_size;
                                         list.Add(Manager.HCManager.Add(hcflow));
                                        
                                     }
                                     #endregion
                                    
                                 }
                             }
                           
                            #endregion

                            #region 新增当前子菜口味
                            // Taste rows for this child are collected into tateLst and given the
                            // child's new sort number. They are written only after all lines are
                            // handled.
                            if (posSaleParam.posTastes != null && posSaleParam.posTastes.Count > 0)
                            {
                                foreach (pos_detailtaste item2 in posSaleParam.posTastes)
                                {
                                    if (itemcs.sheet_no == item2.sheet_no && itemcs.child_sort == item2.sheet_sort)
                                    {
                                        pos_detailtaste tas = new pos_detailtaste();
                                        tas = item2;
                                        tas.softid = posSaleParam.master.softid;
                                        //修改成主菜序次
                                        tas.sheet_sort = csSheetSort;
                                        tateLst.Add(tas);
                                    }
                                }
                            }
                            #endregion

                            //因删减的时候需要同级的
                            itemcs.sheet_sort = newSheetSort;
                            itemcs.child_sort = csSheetSort;

                        }
                    }
                    #endregion

                    #region 主菜是否打印
                    if (!posSaleParam.IsPrint)
                    {
                        // This is the counterpart of the child test above, so a plain dish or a
                        // set printed as a whole gets a single kitchen row per cookroom.
                        if ((item.csprn_flag == "1" && item.is_itemcs == "1") || item.is_itemcs == "0")
                        {
                            int flowId = 1;
                            string hc_number = Manager.HCManager.GetHC_Number(item.softid, ref flowId);
                            List<bi_cookroomParam> cbNolist = Manager.CookroomSetupManager.GetCb_No(item.softid, item.item_id, posSaleParam.BranchNo);
                            #region 增量

                            for (int j = 0; j < cbNolist.Count; j++)
                            {
                                pos_hcflow hcflow = new pos_hcflow();
                                hcflow.HCList = new List<bi_cookroomParam>();
                                // Unlike the child rows, this cookroom entry also carries the
                                // request's branch number.
                                hcflow.HCList.Add(new bi_cookroomParam { cb_no = cbNolist[j].cb_no, softid =cbNolist[j]. softid,branch_jg = posSaleParam.BranchNo });

                                hcflow.hc_no = hc_number;
                                hcflow.jh_no = posSaleParam.master.jh_no;
                                hcflow.flow_id = flowId;
                                hcflow.sheet_no = item.sheet_no;
                                hcflow.dr_no = item.dr_no;

                                hcflow.item_id = item.item_id;
                                hcflow.sub_qty = item.sub_qty;

                                hcflow.po_time = item.oper_date;

                                hcflow.sheet_sort = newSheetSort;
                                hcflow.teste_txt = string.Empty;
                                hcflow.man_nums = posSaleParam.saleDesk.man_nums;
                                if (posSaleParam.posTastes != null)
                                foreach (pos_detailtaste item3 in posSaleParam.posTastes)
                                {
                                    int? itemid = hcflow.item_id; var intitem3 = item3.item_id;
                                    // Uses the main line's old sheet_sort, which is still in place
                                    // here because the reassignment to newSheetSort comes last.
                                    if (itemid == intitem3 && item.sheet_sort == item3.sheet_sort)
                                    {
                                        hcflow.teste_txt = hcflow.teste_txt + item3.teste_txt + ",";
                                    }

                                }
                                hcflow.hasten_nums = 0;
                                hcflow.hc_status = "0";

                                hcflow.tmpitem_name = item.tmpitem_name;
                                hcflow.cook_status = item.post_flag == null ? "0" : item.post_flag;


                                hcflow.item_memo=item.sale_memo;
                                hcflow.item_size =item.item_size;
                                hcflow.softid = item.softid;
                                hcflow.branch_jg = item.branch_no;
                                list.Add(Manager.HCManager.Add(hcflow));
                            }
                            #endregion
                        }
                    }

                    #endregion

                    #region 主菜口味
                    // Main-dish tastes are queued with newSheetSort so they join the newly
                    // inserted detail row.
                    if (posSaleParam.posTastes != null && posSaleParam.posTastes.Count > 0)
                    {
                        foreach (pos_detailtaste item2 in posSaleParam.posTastes)
                        {
                            if (item.sheet_no == item2.sheet_no && item.sheet_sort == item2.sheet_sort)
                            {
                                pos_detailtaste tas = new pos_detailtaste();
                                tas = item2;
                                //修改成主菜序次
                                tas.sheet_sort = newSheetSort;
                                tas.softid = posSaleParam.master.softid;
                                tateLst.Add(tas);
                            }
                        }
                    }
                    #endregion

                    // Set last so every taste and kitchen-flow match in this branch has used the
                    // original number. From here on the caller's item holds the stored sort
                    // number.
                    item.sheet_sort = newSheetSort;
                }
                //已入库明细
                else if (item.isEdit)
                {
                    //出单时如果有退项状态
                    isnew = false;
                    // For an edited line, a return (ret_qty above zero) takes priority over a gift
                    // quantity. Gift takes priority over a spec_type "10" price change, so only
                    // one of the three applies.
                    if (item.ret_qty > decimal.Zero)
                    {
                        cmd = Manager.DetailManager.Retire(item);
                        if (cmd != null)
                        {
                            list.Add(cmd);
                        }
                        //主菜是否厨房出菜
                        //改变---主菜不启用厨房菜品(不被改变,因为原始打印状态不等于改变后的打印状态,则退菜时,跟着删除)
                        if ((item.is_itemcs == "1" && item.csprn_flag == "0") || item.is_itemcs == "2")
                        {
                            //子菜退单
                            for (int i = 0; i < item.posDetails.Count; i++)
                            {
                                // sub_qty is read here as the quantity left after the return. Zero
                                // deletes the kitchen-flow row. Otherwise the row is updated to
                                // the scaled remaining quantity with cook status "4".
                                if (item.sub_qty == decimal.Zero)
                                {
                                    pos_hcflow hcflow = new pos_hcflow();
                                    hcflow.softid = item.softid;
                                    hcflow.sheet_no = item.sheet_no;
                                    hcflow.sheet_sort = item.posDetails[i].child_sort;
                                    hcflow.cook_status = "4";
                                    //删除此流水
                                    if (Manager.HCManager.Exist(posSaleParam.master.softid, hcflow.sheet_no, hcflow.sheet_sort))
                                    {
                                        list.Add(Manager.HCManager.Delete(hcflow));
                                    }
                                }
                                else
                                {
                                    pos_hcflow hcflow = new pos_hcflow();
                                    hcflow.softid = item.softid;
                                    hcflow.sheet_no = item.sheet_no;
                                    hcflow.sheet_sort = item.posDetails[i].child_sort;
                                    hcflow.sub_qty = item.sub_qty * item.posDetails[i].cs_qty;
                                    hcflow.cook_status = "4";
                                    if (Manager.HCManager.Exist(posSaleParam.master.softid, hcflow.sheet_no, hcflow.sheet_sort))
                                    {
                                        list.Add(Manager.HCManager.Update(hcflow, false));
                                    }
                                }
                            }
                        }
                        else
                        {
                            // At zero remaining quantity the main row is deleted. Unlike the child
                            // path, no cook status is set on the row passed to Delete.
                            if (item.sub_qty == decimal.Zero)
                            {
                                pos_hcflow hcflow = new pos_hcflow();
                                hcflow.softid = item.softid;
                                hcflow.sheet_no = item.sheet_no;
                                hcflow.sheet_sort = item.sheet_sort;
                                //删除此流水
                                if (Manager.HCManager.Exist(posSaleParam.master.softid, hcflow.sheet_no, hcflow.sheet_sort))
                                {
                                    list.Add(Manager.HCManager.Delete(hcflow));
                                }
                            }
                            else
                            {
                                pos_hcflow hcflow = new pos_hcflow();
                                hcflow.softid = item.softid;
                                hcflow.sheet_no = item.sheet_no;
                                hcflow.sheet_sort = item.sheet_sort;
                                hcflow.sub_qty = item.sub_qty;
                                hcflow.cook_status = "4";
                                if (Manager.HCManager.Exist(posSaleParam.master.softid, hcflow.sheet_no, hcflow.sheet_sort))
                                {
                                    list.Add(Manager.HCManager.Update(hcflow, false));
                                }
                            }
                        }
                    }
                    else if (item.give_qty != decimal.Zero)
                    {
                        //单品送菜
                        List<CommandInfo> cmds = Manager.DetailManager.GiveList(item);
                        list.AddRange(cmds);
                    }
                    else if (item.spec_type == "10")
                    {
                        //时价菜
                        CommandInfo cmdd = Manager.DetailManager.EditItemPrice(item);
                        if (cmdd != null)
                        {
                            list.Add(cmdd);
                        }
                    }
                }
            }

            #endregion

            #region 口味存储
            // Tastes are written after all detail commands so every taste carries a final sort
            // number.
            if (tateLst != null && tateLst.Count > 0)
            {
                foreach (var item in tateLst)
                {
                    cmd = Manager.DetailtasteManager.Add(item);
                    if (cmd != null)
                    {
                        list.Add(cmd);
                    }
                }
            }
            #endregion

            string temp = newSynchDate.ToString("yyyyMMdd");
            // oper_txt holds the save date in yyyyMMdd form.
            posSaleParam.master.oper_txt = temp;
            // The header is inserted once, on the first save, and updated on every later save. The
            // two false flags are passed through to MasterManager.Update as they stand.
            if (!Manager.MasterManager.Exist(posSaleParam.softid, posSaleParam.sheetNo))
            {
                cmd = Manager.MasterManager.Add(posSaleParam.master, newSynchDate);
                if (cmd != null)
                {
                    list.Add(cmd);
                }
            }
            else
            {
                cmd = Manager.MasterManager.Update(posSaleParam.master, false, false);
                if (cmd != null)
                {
                    list.Add(cmd);
                }
            }

            posSaleParam.saleDesk.sheet_no = posSaleParam.master.sheet_no;
            // The main table's status row is pointed at this sheet and set to "FC".
            posSaleParam.saleDesk.desk_status = "FC";
            posSaleParam.saleDesk.softid = posSaleParam.master.softid;


            cmd = Manager.DeskRoomStatusManager.Update(posSaleParam.saleDesk, false);
            if (cmd != null)
            {
                list.Add(cmd);
            }
            if (arr != null && arr.Count > 0)
            {

                #region  副台状态变校

                foreach (var item in arr)
                {
                    // Each linked table keeps its own sheet number and sign time. Only its status
                    // is set to "FC".
                    pos_saledesk model = new pos_saledesk() { sheet_no = item.sheet_no, desk_status = "FC", softid = item.softid, dr_no = item.dr_no, sign_time = item.sign_time };
                    cmd = Manager.DeskRoomStatusManager.Update(model, false);
                    if (cmd != null)
                    {
                        list.Add(cmd);
                    }
                }

                #endregion
            }

            #region 开厨打(类型:21->单独控制只打印一次叫起到厨)
            // Kitchen tickets are queued only for a save with no edited lines and no IsPrint
            // request. A save that has edited lines queues the return ticket instead. A save that
            // is all new but has IsPrint set queues no print commands.
            if (isnew && !posSaleParam.IsPrint)
            {
                //在加菜的打印前要先查询是否存在补打
                list.AddRange(Manager.KitchenPrint.GetPrintTotalCook(posSaleParam, PrintType.Kitchen));

                #region 不同类型菜品归类
                // GetCDJQ splits the order into groups by Ttype. Groups with a Ttype other than
                // "0" or "1" get no print commands.
                List<PosSaleParam> kichenwithList = GetCDJQ(posSaleParam);
                if (kichenwithList.Count > 0)
                {
                    //分类生成打印信息
                    for (int i = 0; i < kichenwithList.Count; i++)
                    {
                        if (kichenwithList[i].Ttype == "0")
                        {
                            if (posSaleParam.IsPrepareMeal)
                            {
                                // A meal-prep ticket is queued ahead of the kitchen ticket only
                                // when IsPrepareMeal is set.
                                list.AddRange(Manager.KitchenPrint.GetPrintPrepareMeal(kichenwithList[i], false));
                            }
                            list.AddRange(Manager.KitchenPrint.GetPrintCook(kichenwithList[i], PrintType.KitchenWithKitchen, false));
                        }
                        else if (kichenwithList[i].Ttype == "1")
                        {
                            // For Ttype "1", two tickets are queued for the same group: first with
                            // the reversal print type, then the bar-kitchen one.
                            list.AddRange(Manager.KitchenPrint.GetPrintCook(kichenwithList[i], printType, false));
                            //进入出品打印 -出品之后打印厨房
                            //单子在出品机已经打印,和是否出品无关
                           list.AddRange(Manager.KitchenPrint.GetPrintCook(kichenwithList[i], PrintType.BarKitchen, false));
                        }
                    }
                }

                #endregion

            }
            else if (!isnew)
            {
                // GetReturnPrint builds the parameter set for the edited lines. It is printed with
                // the single-print type.
                PosSaleParam tempParam = GetReturnPrint(posSaleParam, false);
                list.AddRange(Manager.KitchenPrint.GetPrintCook(tempParam, PrintType.experimentalSinglePrint, false));
            }
            #endregion

            // All queued commands for details, tastes, kitchen flow, header, tables and prints run
            // here in one transaction. Its result is Insert's return value.
            return db.NewExecuteSqlTran(list);
        }

        #endregion

        #region 获取顺位号

        /// <summary>
        /// 获取结账单号顺位号
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="branchNo"></param>
        /// <param name="sheetNo"></param>
        /// <returns></returns>
        public int GetSheetFlow(int softid, string branchNo, string sheetNo)
        {
            // If no header row is found or any step throws, the number stays 1.
            int result = 1;//默认
            try
            {
                DbHelper dbHelper = new DbHelper(softid);
                string operTime = string.Empty;
                DateTime? oper_date, settle_date;
                StringBuilder builder = new StringBuilder();
                builder.Append("select oper_date,oper_txt,settle_date ");
                builder.Append("from pos_master ");
                // softid is put straight into the SQL as an int. The branch and sheet number go in
                // as parameters.
                builder.Append(string.Format("where softid={0} and branch_jg=@branch_jg and sheet_no=@sheet_no ", softid));
                DataTable tempDate = dbHelper.QueryTable(builder.ToString(), new DbParameter[]
                {
                    new MySqlParameter("@branch_jg", branchNo ?? string.Empty),
                    new MySqlParameter("@sheet_no", sheetNo ?? string.Empty)
                });
                if (tempDate != null && tempDate.Rows != null && tempDate.Rows.Count > 0)
                {
                    oper_date = Utils.ToDateTimeEx(tempDate.Rows[0]["oper_date"]);
                    operTime = Utils.ToStringEx(tempDate.Rows[0]["oper_txt"]);
                    settle_date = Utils.ToDateTimeEx(tempDate.Rows[0]["settle_date"]);

                    // An order with no settle date is counted as if it were settled now.
                    if (settle_date == null)
                    {
                        settle_date = DateTime.Now;
                    }
                    // The count window runs from midnight of the settle day up to, but not
                    // including, the settle time itself. For example, an order settled at 14:30
                    // with three earlier matching orders that day gets 1 + 3 = 4.
                    DateTime clacDate = Convert.ToDateTime(settle_date).Date;
                    //修改为营业顺位号
                    result = 1 + dbHelper.GetCount(softid,"pos_master",
                       string.Format("softid={0} and branch_jg='{1}' and settle_date>='{2}' and settle_date<'{3}' and sheet_type='11' and (ret_flag is null or ret_flag='')",
                       softid, MySqlHelper.EscapeString(branchNo ?? string.Empty), clacDate, settle_date));
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
            return result;
        }

        #endregion

        /// <summary>
        /// 获取交班前操作的单号
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="date"></param>
        /// <returns></returns>
        public List<string> GetPassTimeSheetNo(int softid, string date)
        {
            // The list is returned even on error, so a failed query gives an empty list, or a
            // partly filled one if the error comes while reading rows.
            List<string> sheetList = new List<string>();
            try
            {
                // The date string is bound as a parameter and compared with oper_date. A null date
                // is sent as an empty string.
                string sql = string.Format("select sheet_no from pos_master where softid={0} and oper_date>=@oper_date", softid);
                DbHelper dbHelper = new DbHelper(softid);
                DataTable table = dbHelper.QueryTable(sql, new DbParameter[] { new MySqlParameter("@oper_date", date ?? string.Empty) });
                if (table != null && table.Rows != null && table.Rows.Count > 0)
                {
                    foreach (DataRow row in table.Rows)
                    {
                        sheetList.Add(Utils.ToStringEx(row["sheet_no"]));
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
            return sheetList;
        }

        /// <summary>
      /// 结账
      /// </summary>
      /// <param name="posSaleParam"></param>
      public void SavaPay(PosSaleParam posSaleParam)
      {
          // Payment saving queues the header amounts and the table status update with real_amt and
          // "FD", then the new payments. All of these run in one transaction.
          Log.WriteDebug(this.GetType(), "softid:" + posSaleParam.master.softid);

          List<CommandInfo> list = new List<CommandInfo>();
          DbHelper db = new DbHelper(posSaleParam.master.softid);

          // Both commands are added without the null check used in Insert.
          list.Add(Manager.MasterManager.UpdateAmt(posSaleParam.master));
          list.Add(Manager.DeskRoomStatusManager.Update(posSaleParam.master.softid, posSaleParam.master.branch_jg, posSaleParam.master.dr_no, posSaleParam.master.real_amt, "FD"));

          foreach (pos_pay item in posSaleParam.posPays)
          {
              // Only payments marked isNew whose softid, sheet number and sort are not yet stored
              // get an insert, so a repeated call does not add the same payment twice.
              if (item.isNew)
              {
                  if (!Manager.PosPayManager.Exists(item.softid, item.sheet_no, item.sheet_sort))
                  {
                      list.Add(Manager.PosPayManager.Add(item));
                  }
              }
          }

          // The transaction's result is not passed back, since this method returns void.
          db.NewExecuteSqlTran(list);
      }

        /// <summary>
        /// 挂账
        /// </summary>
        /// <param name="posSaleParam"></param>
        public void FootTheBill(PosSaleParam posSaleParam)
      {
          // Putting an order on credit sets the sheet's pay state to "01" and its table to "FD".
          // When the table is the main table, the same is done for each linked table's own sheet.
          Log.WriteDebug(this.GetType(), "softid:" + posSaleParam.master.softid);

          DbHelper db = new DbHelper(posSaleParam.master.softid);
          List<CommandInfo> list = new List<CommandInfo>();
          list.Add(Manager.MasterManager.Update_PayState(posSaleParam.master.softid, posSaleParam.master.branch_jg, posSaleParam.master.sheet_no, "01"));
          list.Add(Manager.DeskRoomStatusManager.Update(posSaleParam.master.softid, posSaleParam.master.branch_jg, posSaleParam.master.sheet_no, posSaleParam.master.dr_no, "FD"));
          // The linked tables are processed only when this table counts as the main table for the
          // sheet.
          if (Manager.DeskRoomStatusManager.IsMainDesk(posSaleParam.master.softid, posSaleParam.master.branch_jg, posSaleParam.master.dr_no, posSaleParam.master.sheet_no))
          {
              List<bi_deskroom_statusParam> arr = Manager.DeskRoomStatusManager.GetdrnoToModel(posSaleParam.softid, posSaleParam.master.branch_jg, posSaleParam.master.dr_no);
              if (arr != null && arr.Count > 0)
              {
                  foreach (bi_deskroom_statusParam item in arr)
                  {
                      list.Add(Manager.MasterManager.Update_PayState(posSaleParam.master.softid, posSaleParam.master.branch_jg, item.sheet_no, "01"));
                      // The full branch code is passed here, as for the main table.
                      list.Add(Manager.DeskRoomStatusManager.Update(posSaleParam.master.softid, posSaleParam.master.branch_jg, item.sheet_no, item.dr_no, "FD"));
                  }
              }
          }
          // This runs through ExecuteSqlTran, unlike the other methods here, which use
          // NewExecuteSqlTran.
          db.ExecuteSqlTran(list);

      }


    }
}
#endregion
