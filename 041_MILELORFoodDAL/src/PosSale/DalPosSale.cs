/*
 * Builds the database command batches that a POS ordering session writes when dishes are ordered,
 * returned, given away or repriced, when payments are recorded and when a bill is closed, and
 * computes a per-day sheet flow number. Insert walks every detail line of a PosSaleParam and
 * collects CommandInfo entries for detail rows, set-menu child rows, kitchen flow (pos_hcflow)
 * rows and taste rows. It then appends master, desk-status and print commands and runs the whole
 * list as one transaction. SavaPay and FootTheBill follow the same collect-then-execute pattern
 * for payments and checkout, and FootTheBill also closes desks merged into a main desk.
 * GetSheetFlow reads pos_master and pos_master_bak directly with escaped SQL.
 */
using MILELOR.Food.DAL.Interface;
using System;
using System.Collections.Generic;
using System.Text;
using MILELOR.Food.Model;
using MILELOR.DBUtility;
using MILELOR.Food.Model.Static;
using System.Data;
using MILELOR.Utility;

namespace MILELOR.Food.DAL.PosSale
{
    /// <summary>
    /// 默认为POS点菜服务的DAL实现
    /// </summary>
    public partial class DalPosSale : PosSaleCommon, IDalPosSale
    {
        /// <summary>
        /// 执行初出
        /// </summary>
        /// <param name="posSaleParam"></param>
        /// <returns></returns>
        public bool Insert(PosSaleParam posSaleParam)
        {
            // Every write is gathered into sqllist, and nothing runs until the final transaction
            // call. bSave stays true only while no detail takes the edit path, and it later
            // chooses between kitchen tickets and a return slip. dtNow is read once so the details
            // and the master share one timestamp.
            StringBuilder sb = new StringBuilder();
            CommandInfo sqlInfo = null;
            // Holds the whole-order return print type as an int; it is cast back to PrintType for
            // the first of the two return ticket batches built near the end.
            int printype = (int)PrintType.整单退菜;
            List<CommandInfo> sqllist = new List<CommandInfo>();
            bool bSave = true;
            DateTime dtNow = DateTime.Now;
            string strOutSql = string.Empty;

            //检测购物车
            string strSql = "";
            // The desk-state check comes first; on failure Insert returns false before any command
            // is built.
            if (!Manager.DeskRoomStatusManager.CheckDeskRoomState(posSaleParam.master.softid, posSaleParam.master.sheet_no, posSaleParam.master.dr_no, out strSql))
            {
                return false;
            }


            // A sheet whose pay status already counts as paid is refused: the check's SQL is
            // logged and false is returned, again before anything is queued.
            if (Manager.MasterManager.IsPayup_paystatus(posSaleParam.master.softid, posSaleParam.master.sheet_no, out strOutSql))
            {
                Log.WriteLog(typeof(DalPosSale), "SQL:" + strOutSql);
                return false;
            }
            //获取从台合并的台单
            List<bi_deskroom_statusParam> fromModel = Manager.DeskRoomStatusManager.GetdrnoToModel(posSaleParam.softid,posSaleParam.BranchNo, posSaleParam.master.dr_no);

            // Collects renumbered taste rows from both children and main dishes; they become
            // insert commands only after every detail has been processed.
            List<pos_detailtaste> tastes = new List<pos_detailtaste>();
            foreach (var pos_del in posSaleParam.details)
            {
                // Every detail, new or edited, gets the shared timestamp; on a first save a new
                // line's time may be replaced below by the master's stored operating date.
                pos_del.oper_date = dtNow;
                Log.WriteDebug(typeof(DalPosSale), " 落单-明细：" + pos_del.isNew + "," + posSaleParam.IsSave + "," + pos_del.sell_way);
                // A line is inserted only when it is new and IsSave is set; a new line with IsSave
                // false falls through to the isEdit test instead.
                if (pos_del.isNew && posSaleParam.IsSave)//是新菜 且需要点菜数据入库
                {
                    string outOperDate = "";
                    DateTime operDate = DateTime.Now;
                    string strOperDate = operDate.ToString("yyyyMMdd");
                    // strOperDate is seeded with today as yyyyMMdd, and GetOperDate may rewrite it
                    // and fill outOperDate through ref. The possibly rewritten strOperDate is what
                    // sheet numbering uses two lines down.
                    Manager.MasterManager.GetOperDate(posSaleParam.master.softid, posSaleParam.master.sheet_no, ref strOperDate, ref outOperDate);
                    // outOperDate replaces the detail time only on the first detail save and only
                    // when it is non-blank; Convert.ToDateTime throws if the text is not a
                    // parsable date.
                    if (posSaleParam.IsFirstSaveDetail && !string.IsNullOrWhiteSpace(outOperDate))
                    {
                        pos_del.oper_date = Convert.ToDateTime(outOperDate);
                    }
                    // sheet_sort is the new line number for this detail within the branch and
                    // operating date; child sorts and taste sorts below are derived from it.
                    int sheet_sort = Manager.DetailManager.GetsheetSort(posSaleParam.softid, posSaleParam.BranchNo, strOperDate);
                    // Only sell_way C changes the row here; B and any other value leave it as it
                    // came.
                    switch (pos_del.sell_way)
                    {
                        case "B":
                            break;
                        case "C":
                            {
                                // For a give-away line the give flag is set and the price, amount
                                // and add-on fields are zeroed, so the line carries no charge.
                                pos_del.give_flag = 1;
                                pos_del.real_prc = 0;
                                pos_del.real_amt = 0;
                                pos_del.add_amt = 0;

                                pos_del.give_qty = decimal.Zero;
                                if (pos_del.posDetails != null && pos_del.posDetails.Count > 0)
                                {
                                    foreach (pos_detailcs dr in pos_del.posDetails)
                                    {
                                        // Child add-on charges are cleared. Any taste whose
                                        // sheet_no and sheet_sort match the child's incoming
                                        // child_sort loses its surcharge too, because the child is
                                        // renumbered only further down.
                                        dr.add_range = 0;
                                        if (posSaleParam.posTastes != null && posSaleParam.posTastes.Count > 0)
                                        {
                                            foreach (pos_detailtaste dr_aux in posSaleParam.posTastes)
                                            {
                                                if (dr.sheet_no == dr_aux.sheet_no && dr.child_sort == dr_aux.sheet_sort)
                                                {
                                                    dr_aux.add_range = 0;
                                                }
                                            }
                                        }
                                    }
                                }

                                if (posSaleParam.posTastes != null && posSaleParam.posTastes.Count > 0)
                                {
                                    foreach (pos_detailtaste dr_aux in posSaleParam.posTastes)
                                    {
                                        // Tastes attached to the main line itself, matched on its
                                        // incoming sheet_sort, also lose their surcharge.
                                        if (pos_del.sheet_no == dr_aux.sheet_no && pos_del.sheet_sort == dr_aux.sheet_sort)
                                        {
                                            dr_aux.add_range = 0;
                                        }
                                    }
                                }
                                break;
                            }
                    }
                    // The main detail insert is queued ahead of its children's commands; a null
                    // command from the manager is skipped.
                    sqlInfo = Manager.DetailManager.Add(pos_del, sheet_sort);
                    if (sqlInfo != null)
                    {
                        sqllist.Add(sqlInfo);
                    }
                    //执行子菜
                    if (pos_del.posDetails != null && pos_del.posDetails.Count > 0)
                    {
                        // Counts children from 1 in list order and feeds the last part of each
                        // child's number.
                        int childSort = 1;
                        Log.WriteDebug(typeof(DalPosSale), " 落单-明细-子菜：" + pos_del.posDetails.Count);
                        foreach (pos_detailcs posDetailC in pos_del.posDetails)
                        {
                            posDetailC.softid = posSaleParam.master.softid;
                            int child_sort = sheet_sort;
                            child_sort = child_sort * MILELOR.Food.Model.Static.StaticModel.Sort + childSort;
                            childSort += 1;
                            // The child row is inserted with both the parent's sheet_sort and its
                            // own derived child_sort.
                            sqlInfo = Manager.DetailcsManager.Add(posDetailC, sheet_sort, child_sort);
                            if (sqlInfo != null)
                            {
                                sqllist.Add(sqlInfo);
                            }

                            #region 落单就已经出了单，不需要再出单
                            // Kitchen flow rows for children are built only when the order was not
                            // already printed at placement.
                            if (!posSaleParam.IsPrint)
                            {
                                // Children go to the kitchen one by one when the item is a set
                                // (is_itemcs 1) with csprn_flag 0, or when is_itemcs is 2. The
                                // main-dish block below takes the csprn_flag 1 case, so an
                                // is_itemcs 1 item never sends both its children and itself.
                                if ((pos_del.csprn_flag == "0" && pos_del.is_itemcs == "1") || pos_del.is_itemcs == "2")
                                {
                                    // One flow row is queued per cookroom returned for the child
                                    // item; an empty list queues nothing.
                                    List<Model.PrintModel.bi_cookroomParam> list = Manager.CookroomSetupManager.GetCb_No(posDetailC.softid, posDetailC.child_id, posSaleParam.BranchNo);
                                    //默认的流水
                                    int flow = 1;
                                    // One hc number and flow value are drawn per child and shared
                                    // by every cookroom row for it; flow starts at 1, and
                                    // GetHC_Number may change it through ref.
                                    string strHcNumber = Manager.HCManager.GetHC_Number(posSaleParam.softid, ref flow);
                                    for (int i = 0; i < list.Count; i++)
                                    {
                                        Model.HCModel.pos_hcflow model = new Model.HCModel.pos_hcflow();
                                        model.softid = posSaleParam.master.softid;
                                        model.HCList = new List<Model.PrintModel.bi_cookroomParam>();
                                        // Each flow row carries a one-entry HCList naming the
                                        // single cookroom it is routed to.
                                        model.HCList.Add(new Model.PrintModel.bi_cookroomParam { cb_no = list[i].cb_no });
                                        model.hc_no = strHcNumber;
                                        model.jh_no = posSaleParam.master.jh_no;
                                        model.flow_id = flow;
                                        model.sheet_no = posDetailC.sheet_no;
                                        model.dr_no = pos_del.dr_no;
                                        model.item_id = posDetailC.child_id;
                                        // The kitchen quantity is the per-set child quantity times
                                        // the portions ordered, e.g. cs_qty 2 and sub_qty 3 give
                                        // 6.
                                        model.sub_qty = posDetailC.cs_qty * pos_del.sub_qty;
                                        model.po_time = pos_del.oper_date;
                                        model.sheet_sort = child_sort;
                                        model.teste_txt = string.Empty;
                                        model.man_nums = posSaleParam.saleDesk.man_nums;
                                        // A null posTastes is skipped, as in the blocks around it.
                                        // Each matching taste is appended with a trailing comma.
                                        if (posSaleParam.posTastes != null)
                                        foreach (Model.pos_detailtaste dr_Taste in posSaleParam.posTastes)
                                        {
                                            // Matches on item id and the child's incoming
                                            // child_sort, which has not been renumbered yet. Two
                                            // matches A and B give the text "A,B,".
                                            if (model.item_id == dr_Taste.item_id && posDetailC.child_sort == dr_Taste.sheet_sort)
                                            {
                                                model.teste_txt = model.teste_txt + dr_Taste.teste_txt + ",";
                                            }
                                        }
                                        model.hasten_nums = 0;
                                        model.hc_status = "0";
                                        // A missing post_flag is sent as cook status 0.
                                        model.cook_status = posDetailC.post_flag == null ? "0" : posDetailC.post_flag;
                                        model.item_memo = pos_del.sale_memo;
                                        model.item_size = pos_del.item_size;
                                        sqllist.Add(Manager.HCManager.Add(model));
                                    }

                                }
                            }
                            #endregion
                            // Child tastes are matched on sheet_no and the incoming child_sort,
                            // then given the derived child_sort so they point at the new child
                            // row.
                            if (posSaleParam.posTastes != null && posSaleParam.posTastes.Count > 0)
                            {
                                foreach (Model.pos_detailtaste dr_Taste in posSaleParam.posTastes)
                                {
                                    if (posDetailC.sheet_no == dr_Taste.sheet_no && posDetailC.child_sort == dr_Taste.sheet_sort)
                                    {
                                        Model.pos_detailtaste dr1 = new Model.pos_detailtaste();
                                        dr1.softid = posSaleParam.master.softid;
                                        // After this assignment dr1 refers to the posTastes entry
                                        // itself, so the new sheet_sort is written onto that
                                        // shared object.
                                        dr1 = dr_Taste;
                                        dr1.sheet_sort = child_sort;
                                        tastes.Add(dr1);
                                    }
                                }
                            }
                            // The in-memory child now carries its assigned numbers. This must stay
                            // after the taste and kitchen matching above, which relies on the old
                            // child_sort.
                            posDetailC.sheet_sort = sheet_sort;
                            posDetailC.child_sort = child_sort;
                        }
                    }

                    #region 厨房 打印主菜

                    #region 落单就已经出了单，不需要再出单
                    // Main-dish kitchen rows follow the same placement-print rule as the children.
                    if (!posSaleParam.IsPrint)
                    {
                        if ((pos_del.csprn_flag == "1" && pos_del.is_itemcs == "1") || pos_del.is_itemcs == "0")
                        {
                            int flow = 1;
                            // Unlike the child path, the hc number is drawn before the cookroom
                            // lookup; one number is still shared by all cookroom rows of this
                            // dish.
                            string strHcNumber = Manager.HCManager.GetHC_Number(posSaleParam.softid, ref flow);
                            List<Model.PrintModel.bi_cookroomParam> list = Manager.CookroomSetupManager.GetCb_No(posSaleParam.softid, pos_del.item_id, posSaleParam.BranchNo);
                            for (int i = 0; i < list.Count; i++)
                            {
                                Model.HCModel.pos_hcflow model = new Model.HCModel.pos_hcflow();
                                model.HCList = new List<Model.PrintModel.bi_cookroomParam>();
                                // Here the cookroom's softid is copied into the HCList entry along
                                // with cb_no.
                                model.HCList.Add(new Model.PrintModel.bi_cookroomParam { cb_no = list[i].cb_no, softid = list[i].softid });
                                model.hc_no = strHcNumber;
                                model.jh_no = posSaleParam.master.jh_no;
                                model.flow_id = flow;
                                model.sheet_no = pos_del.sheet_no;
                                model.dr_no = pos_del.dr_no;
                                model.item_id = pos_del.item_id;
                                // The main dish sends its own portion count unscaled.
                                model.sub_qty = pos_del.sub_qty;
                                model.po_time = pos_del.oper_date;
                                model.sheet_sort = sheet_sort;
                                model.teste_txt = string.Empty;
                                model.man_nums = posSaleParam.saleDesk.man_nums;
                                if (posSaleParam.posTastes != null)
                                foreach (Model.pos_detailtaste dr_Taste in posSaleParam.posTastes)
                                {
                                    // Tastes match on item id and the dish's incoming sheet_sort,
                                    // which is replaced only at the end of this branch.
                                    if (model.item_id == dr_Taste.item_id && pos_del.sheet_sort == dr_Taste.sheet_sort)
                                    {
                                        model.teste_txt = model.teste_txt + dr_Taste.teste_txt + ",";
                                    }
                                }
                                model.hasten_nums = 0;
                                model.hc_status = "0";
                                model.tmpitem_name = pos_del.tmpitem_name;
                                model.cook_status = pos_del.post_flag == null ? "0" : pos_del.post_flag;
                                model.item_memo = pos_del.sale_memo;
                                model.item_size = pos_del.item_size;
                                sqllist.Add(Manager.HCManager.Add(model));
                            }
                        }
                    }
                    #endregion
                    // Main-dish tastes are renumbered to the new sheet_sort; as with child tastes,
                    // the change lands on the posTastes entry itself.
                    if (posSaleParam.posTastes != null && posSaleParam.posTastes.Count > 0)
                    {
                        foreach (Model.pos_detailtaste dr_Taste in posSaleParam.posTastes)
                        {
                            if (pos_del.sheet_no == dr_Taste.sheet_no && pos_del.sheet_sort == dr_Taste.sheet_sort)
                            {
                                Model.pos_detailtaste dr1 = new Model.pos_detailtaste();
                                dr1 = dr_Taste;
                                dr1.sheet_sort = sheet_sort;
                                tastes.Add(dr1);
                            }
                        }
                    }
                    // Assigning sheet_sort last keeps every match above on the number the line
                    // arrived with.
                    pos_del.sheet_sort = sheet_sort;
                    #endregion
                }
                else if (pos_del.isEdit) //是编辑保存 新菜修改了没有保存到数据 隐藏项目不入库
                {
                    // Any edited line marks the batch as not a plain save, which later switches
                    // printing from kitchen tickets to a return slip.
                    bSave = false;
                    // Only a positive returned quantity takes the return path; zero or negative
                    // goes on to the give and price edits.
                    if (pos_del.ret_qty > decimal.Zero)//编辑保存-退菜
                    {
                        // The detail return command is queued first; then the kitchen flow rows
                        // are removed or reduced.
                        sqlInfo = Manager.DetailManager.Retire(pos_del);
                        if (sqlInfo != null)
                        {
                            sqllist.Add(sqlInfo);
                        }
                        //点菜都是单份出的
                        #region  厨房退菜，
                        if ((pos_del.is_itemcs == "1" && pos_del.csprn_flag == "0") || pos_del.is_itemcs == "2")
                        {
                            for (int i = 0; i < pos_del.posDetails.Count; i++)
                            {
                                // A remaining sub_qty of 0 deletes the existing flow row. Any
                                // other value rewrites it with the remaining quantity and cook
                                // status 4. Rows that do not exist are left alone.
                                if (pos_del.sub_qty == 0) //减份退
                                {
                                    Model.HCModel.pos_hcflow model = new Model.HCModel.pos_hcflow();
                                    model.sheet_no = pos_del.sheet_no;
                                    model.sheet_sort = pos_del.posDetails[i].child_sort;
                                    model.cook_status = "4";
                                    //修改为大于0的时候正常出单退单出要打印出来
                                    if (Manager.HCManager.Exist(pos_del.softid, model.sheet_no, model.sheet_sort))
                                    {
                                        sqllist.Add(Manager.HCManager.Delete(model));
                                    }

                                }
                                else   //全退
                                {
                                    Model.HCModel.pos_hcflow model = new Model.HCModel.pos_hcflow();
                                    model.sheet_no = pos_del.sheet_no;
                                    model.sheet_sort = pos_del.posDetails[i].child_sort;
                                    // The remaining sets are scaled by the child quantity, e.g. 2
                                    // sets with cs_qty 3 write 6.
                                    model.sub_qty = pos_del.sub_qty * pos_del.posDetails[i].cs_qty;
                                    model.cook_status = "4";
                                    //修改为大于0的时候正常出单退单出要打印出来
                                    if (Manager.HCManager.Exist(pos_del.softid, model.sheet_no, model.sheet_sort))
                                    {
                                        sqllist.Add(Manager.HCManager.Update(model, false));
                                    }
                                }
                            }
                        }
                        else
                        {
                            // The same rule applies to the main dish: no remaining quantity
                            // deletes its flow row; otherwise sub_qty is written back unscaled
                            // with status 4.
                            if (pos_del.sub_qty == 0) //减份退
                            {
                                Model.HCModel.pos_hcflow model = new Model.HCModel.pos_hcflow();
                                model.sheet_no = pos_del.sheet_no;
                                model.sheet_sort = pos_del.sheet_sort;
                                //修改为大于0的时候正常出单退单出要打印出来
                                if (Manager.HCManager.Exist(posSaleParam.master.softid, model.sheet_no, model.sheet_sort))
                                {
                                    sqllist.Add(Manager.HCManager.Delete(model));
                                }

                            }
                            else //全退
                            {
                                Model.HCModel.pos_hcflow model = new Model.HCModel.pos_hcflow();
                                model.sheet_no = pos_del.sheet_no;
                                model.sheet_sort = pos_del.sheet_sort;
                                model.sub_qty = pos_del.sub_qty;
                                model.cook_status = "4";
                                //修改为大于0的时候正常出单退单出要打印出来
                                if (Manager.HCManager.Exist(posSaleParam.master.softid, model.sheet_no, model.sheet_sort))
                                {
                                    sqllist.Add(Manager.HCManager.Update(model, false));
                                }
                            }
                        }
                        #endregion
                    }
                    else //点菜后修改 新菜还没有暂存到数据库
                    {
                        // A non-zero give quantity takes precedence, and spec_type 10 is
                        // considered only when nothing is given, so one edit never yields both
                        // commands.
                        if (pos_del.give_qty != decimal.Zero)//增加赠送
                        {
                            List<CommandInfo> giveList = Manager.DetailManager.GiveList(pos_del);
                            sqllist.AddRange(giveList);
                        }
                        else if (pos_del.spec_type=="10")//增加价格变更
                        {
                            CommandInfo sql = Manager.DetailManager.EditItemPrice(pos_del);
                            if (sql != null)
                            {
                                sqllist.Add(sql);
                            }
                        }
                    }

                }
            }

            // Taste inserts are queued after all detail and child inserts and use the renumbered
            // sort values.
            if (tastes != null && tastes.Count > 0)
            {
                foreach (Model.pos_detailtaste detailTaste in tastes)
                {
                    sqlInfo = Manager.DetailtasteManager.Add(detailTaste);
                    if (sqlInfo != null)
                    {
                        sqllist.Add(sqlInfo);
                    }
                }
            }

            #region 增加资金记录 主台
            // oper_txt is set before the existence check so that both the add and the update carry
            // the save date as yyyyMMdd text.
            posSaleParam.master.oper_txt = dtNow.ToString("yyyyMMdd");
            // The master is added with dtNow when no row exists for the sheet; otherwise it is
            // updated with both flags false.
            if (!Manager.MasterManager.Exist(posSaleParam.softid, posSaleParam.sheetNo))
            {
                sqlInfo = Manager.MasterManager.Add(posSaleParam.master, dtNow);
                if (sqlInfo != null)
                {
                    sqllist.Add(sqlInfo);
                }
            }
            else
            {
                sqlInfo = Manager.MasterManager.Update(posSaleParam.master, false, false);
                if (sqlInfo != null)
                {
                    sqllist.Add(sqlInfo);
                }
            }
            #endregion

            #region 台位操作 开台或者改变台位
            // The ordering desk is pointed at this sheet and given status FC, whether it is being
            // opened or moved.
            posSaleParam.saleDesk.sheet_no = posSaleParam.master.sheet_no;
            posSaleParam.saleDesk.desk_status = "FC";
            posSaleParam.saleDesk.softid = posSaleParam.master.softid;
            sqlInfo = Manager.DeskRoomStatusManager.Update(posSaleParam.saleDesk, false);
            if (sqlInfo != null)
            {
                sqllist.Add(sqlInfo);
            }

            #endregion
            #region 处理合并台的状态 修改台的状态
            // Desks merged into this one, read before the detail loop, are each set to FC as well,
            // keeping their own sheet, desk number and sign time.
            if (fromModel != null && fromModel.Count > 0)
            {
                foreach (bi_deskroom_statusParam item in fromModel)
                {
                    pos_saledesk saleDesk = new pos_saledesk
                    {
                        sheet_no = item.sheet_no,
                        desk_status = "FC",
                        softid = item.softid,
                        dr_no = item.dr_no,
                        sign_time = item.sign_time
                    };
                    sqlInfo = Manager.DeskRoomStatusManager.Update(saleDesk, false);
                    if (sqlInfo != null)
                    {
                        sqllist.Add(sqlInfo);
                    }
                }
            }
            #endregion

            if (!Manager.SaleDeskManager.Exist(posSaleParam.softid, posSaleParam.sheetNo))
            {
            }

            #region 出单

            #region 打印该打印的
            // Kitchen tickets are queued only when no line was edited and the order was not
            // printed at placement. An edit batch gets a return slip even when IsPrint is set. A
            // plain save with IsPrint set queues no print commands.
            if (bSave && !posSaleParam.IsPrint)
            {
                // A total cook ticket is queued first; then GetCDJQ splits the order into batches
                // whose Ttype picks the ticket kind.
                sqllist.AddRange(Manager.KitchenPrint.GetPrintTotalCook(posSaleParam, PrintType.厨打));
                List<PosSaleParam> list = GetCDJQ(posSaleParam);//点菜机器
                if (list.Count > 0)
                {
                    for (int i = 0; i < list.Count; i++)
                    {
                        // Ttype 0 is added food: a prepare-meal ticket when IsPrepareMeal is set,
                        // then an add ticket. Ttype 1 queues two return tickets, one whole-order
                        // return and one plain return. Other Ttype values print nothing.
                        if (list[i].Ttype == "0")
                        {
                            //加菜
                            if (posSaleParam.IsPrepareMeal)//配菜入库
                            {
                                sqllist.AddRange(Manager.KitchenPrint.GetPrintPrepareMeal(list[i], false));
                            }
                            sqllist.AddRange(Manager.KitchenPrint.GetPrintCook(list[i], PrintType.加菜, false));
                        }
                        else if (list[i].Ttype == "1")
                        {
                            //退菜
                            sqllist.AddRange(Manager.KitchenPrint.GetPrintCook(list[i], (PrintType)printype, false));
                            sqllist.AddRange(Manager.KitchenPrint.GetPrintCook(list[i], PrintType.退菜, false));
                        }
                    }
                }
            }
            else if (!bSave)
            {
                // GetReturnPrint assembles the return data for the edited lines, which is printed
                // as a return sheet.
                PosSaleParam posSale = GetReturnPrint(posSaleParam, false);
                sqllist.AddRange(Manager.KitchenPrint.GetPrintCook(posSale, PrintType.退菜单, false));
            }

            #endregion
            #endregion
            // Nothing queued above runs until this call, which executes the whole list as one
            // transaction and returns its outcome as the result of Insert.
            return DBHelperMySQL.NewExecuteSqlTran(sqllist);
        }

        /// <summary>
        /// 获取唯一的流水号
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="branchNo"></param>
        /// <param name="sheetNo"></param>
        /// <returns></returns>
        public int GetSheetFlow(int softid, string branchNo, string sheetNo)
        {
            // Defaults to 1, which is returned when the sheet is in neither table or when any step
            // throws (the exception is logged).
            int result = 1;
            try
            {
                string date = string.Empty;
                // Branch and sheet numbers are escaped before being formatted into the SQL text;
                // softid is an int and goes in directly.
                string safeBranchNo = EscapeSql(branchNo);
                string safeSheetNo = EscapeSql(sheetNo);
                StringBuilder sb = new StringBuilder();
                sb.Append("select oper_date,oper_txt,settle_date ");
                sb.Append("from pos_master ");
                sb.Append(string.Format("where softid={0} and branch_jg='{1}' and sheet_no='{2}' ", softid, safeBranchNo, safeSheetNo));
                DataTable posDtMaster = DBHelperMySQL.QueryTable(Utils.ToStringEx(sb));

                // A sheet missing from pos_master is looked up again in pos_master_bak with the
                // same filter.
                if (posDtMaster == null || posDtMaster.Rows.Count <= 0)
                {
                    sb = new StringBuilder();
                    sb.Append("select oper_date,oper_txt,settle_date ");
                    sb.Append("from pos_master_bak ");
                    sb.Append(string.Format("where softid={0} and branch_jg='{1}' and sheet_no='{2}' ", softid, safeBranchNo, safeSheetNo));
                    posDtMaster = DBHelperMySQL.QueryTable(Utils.ToStringEx(sb));
                }
                if (posDtMaster != null && posDtMaster.Rows.Count > 0)
                {
                    DateTime? operDate = Utils.ToDateTimeEx(posDtMaster.Rows[0]["oper_date"]);//开台的业务时间
                    string operTxt = Utils.ToStringEx(posDtMaster.Rows[0]["oper_txt"]);//开台的业务文本
                    DateTime? settletime = Utils.ToDateTimeEx(posDtMaster.Rows[0]["settle_date"]);//点菜时间
                    // A sheet with no settle_date counts up to the current moment.
                    if (settletime == null)
                    {
                        settletime = DateTime.Now;
                    }
                    // The window runs from midnight of the settle day up to, but not including,
                    // the settle time. The flow is 1 plus the unreturned type-11 sheets in the
                    // branch settled in that window, counted in both tables; e.g. 2 live and 1
                    // backup give 4.
                    DateTime datetime = settletime.Value.Date;
                    //剔除今天开台不算
                    result = 1 + DBHelperMySQL.GetCount("pos_master", string.Format("softid={0} and branch_jg='{1}' and settle_date>='{2}' and settle_date<'{3}' and sheet_type='11' and (ret_flag is null or ret_flag='')", softid, safeBranchNo, datetime, settletime)) + DBHelperMySQL.GetCount("pos_master_bak", string.Format("softid={0} and branch_jg='{1}' and settle_date>='{2}' and settle_date<'{3}' and sheet_type='11' and (ret_flag is null or ret_flag='')", softid, safeBranchNo, datetime, settletime));
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
            return result;
        }

        /// <summary>
        /// Passes null through unchanged; string.Format later renders a null as an empty string
        /// inside the quotes.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : MySql.Data.MySqlClient.MySqlHelper.EscapeString(value);
        }

        /// <summary>
        /// 获取预定开台信息
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="date"></param>
        /// <returns></returns>
        public List<string> GetPassTimeSheetNo(int softid, string date)
        {
            return new List<string>();
        }

        #region 点菜机付款保存方法
        /// <summary>
        /// 供点菜机付款保存使用方法
        /// </summary>
        /// <param name="posSaleParam"></param>
        public void SavaPay(PosSaleParam posSaleParam)
        {
            // The master amounts and the desk status FD are queued first, followed by any new
            // payment lines.
            StringBuilder sb = new StringBuilder();
            List<CommandInfo> sqllist = new List<CommandInfo>();
            //增加/修改资金记录 主台
            sqllist.Add(Manager.MasterManager.UpdateAmt(posSaleParam.master));

            // The desk update uses the master's branch, desk number and real_amt together with
            // status FD.
            sqllist.Add(Manager.DeskRoomStatusManager.Update(posSaleParam.master.softid, posSaleParam.master.branch_jg, posSaleParam.master.dr_no, posSaleParam.master.real_amt,"FD"));

            #region 增加资金明细
            foreach (pos_pay dr in posSaleParam.posPays)
            {
                // A payment is added only when IParam marks it new and no row with the same
                // softid, sheet_no and sheet_sort exists, so repeated saves do not duplicate it.
                if (((IParam)dr).isNew && !Manager.PosPayManager.Exists(dr.softid, dr.sheet_no, dr.sheet_sort))
                {
                    sqllist.Add(Manager.PosPayManager.Add(dr));
                }
            }
            #endregion
            // All payment commands run together in one transaction.
            DBHelperMySQL.NewExecuteSqlTran(sqllist);
        }
        #endregion
        #region 结账
        /// <summary>
        /// 结账，只是更改台位状态，结算方法除外（供点菜机付款保存使用方法）
        /// </summary>
        /// <param name="posSaleParam"></param>
        public void FootTheBill(PosSaleParam posSaleParam)
        {
            // Sets the sheet's pay state to 01 and its desk to FD.
            StringBuilder sb = new StringBuilder();
            List<CommandInfo> list = new List<CommandInfo>();
            list.Add(Manager.MasterManager.Update_PayState(posSaleParam.master.softid, posSaleParam.master.branch_jg, posSaleParam.master.sheet_no, "01"));
            list.Add(Manager.DeskRoomStatusManager.Update(posSaleParam.master.softid, posSaleParam.master.branch_jg, posSaleParam.master.sheet_no, posSaleParam.master.dr_no, "FD"));
            // Only the main desk of a merge also closes its merged desks, each by its own sheet
            // number with the same 01 and FD values.
            if (Manager.DeskRoomStatusManager.IsMainDesk(posSaleParam.master.softid, posSaleParam.master.branch_jg, posSaleParam.master.dr_no, posSaleParam.master.sheet_no))
            {
                List<bi_deskroom_statusParam> fromModel = Manager.DeskRoomStatusManager.GetdrnoToModel(posSaleParam.softid, posSaleParam.master.branch_jg, posSaleParam.master.dr_no);
                if (fromModel != null && fromModel.Count > 0)
                {
                    foreach (bi_deskroom_statusParam item in fromModel)
                    {
                        list.Add(Manager.MasterManager.Update_PayState(posSaleParam.master.softid, posSaleParam.master.branch_jg, item.sheet_no, "01"));
                        list.Add(Manager.DeskRoomStatusManager.Update(posSaleParam.master.softid, posSaleParam.master.branch_jg, item.sheet_no,item.dr_no,"FD"));
                    }
                }
            }
            // Checkout runs through ExecuteSqlTran rather than the NewExecuteSqlTran used by
            // Insert and SavaPay.
            DBHelperMySQL.ExecuteSqlTran(list);
        }
        #endregion
    }
}
