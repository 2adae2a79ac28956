/*
 * Saves an order placed from a phone or tablet and queues its kitchen tickets, and separately
 * rebuilds kitchen tickets for an order already stored. The insert method first refuses tables
 * whose state check fails or sheets already marked paid. It then walks each order row: new rows
 * get a sort number, child rows of sets, taste rows and kitchen flow rows for each cookroom, while
 * edited rows are retired and their flow rows are deleted or given the new quantity. Next it
 * upserts the order master, marks the table and its synced tables "FC", optionally checks
 * stock-limited items, adds print commands and runs every queued command in one transaction.
 * Results travel through the sErrCode out parameter and the returned shortage list.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using MILELOR.Food.DAL.ItemStock;
using MILELOR.Food.Model;
using MILELOR.Utility;
using MILELOR.DBUtility;
using MILELOR.Food.Model.PrintModel;
using MILELOR.Food.Model.HCModel;
using MySql.Data.MySqlClient;

namespace MILELOR.Food.DAL.ZalmeRia.PosSale
{
    public partial class DalPosSale : PosSaleCommon, Interface.IDalPosSale
    {
        /// <summary>
        /// Returns the items whose limited stock would be exceeded. An empty list does not by
        /// itself mean success, because the early refusals also return it empty, so callers must
        /// read sErrCode: 1003 for the table state, 1004 for an already paid sheet, 1001 for a
        /// stock shortage, 1002 for a failed transaction, otherwise the initial 1000. Find turns
        /// the stock check on or off. The commands built here run only in the final transaction, so
        /// every early return leaves them unexecuted.
        /// </summary>
        public List<bi_itemnothingParam> IOSAndroidInsert(Model.PosSaleParam posSaleParam, out string sErrCode, bool Find = true)
        {
            sErrCode = "1000";
            // The helper is bound to the master's softid and serves both the direct queries below
            // and the final transaction.
            DbHelper _dbHelper = new DbHelper(posSaleParam.master.softid);
            List<bi_itemnothingParam> _itemNothing = new List<bi_itemnothingParam>();
            MILELOR.Food.DAL.ItemStock.DalItemNothing _DalItemNothing = new MILELOR.Food.DAL.ItemStock.DalItemNothing();

            CommandInfo cmdSql = null;
            // This form type is used for the Ttype "1" print groups after the row loop.
            PrintType enmFormType = PrintType.IOS厨打;
            List<CommandInfo> cmdLstSql = new List<CommandInfo>();
            DalKitchenPrint dalKitchen = new DalKitchenPrint();

            //判断状态
            bool entFalg = true;
            // One timestamp serves the whole save: it is stamped on every row's oper_date, used as
            // po_time of the kitchen flows and formatted into master.oper_txt.
            DateTime operDate = DateTime.Now;
            // order_type is forced to "0" whatever the client sent.
            posSaleParam.master.order_type = "0";//手机下单只对外卖做处理 因为前台堂吃没有人数  IOS操作员没人员ID
            #region
            string errMsg = string.Empty;
            // A failed table-state check returns before any command is built, and errMsg is not
            // passed back to the caller.
            if (!Manager.DeskRoomStatusManager.CheckDeskRoomState(posSaleParam.master.softid, posSaleParam.master.sheet_no, posSaleParam.master.dr_no, out errMsg))
            {
                sErrCode = "1003";
                return _itemNothing;
            }
            // Any row of this sheet with pay_status '02' refuses the save with 1004.
            string payStatusSql = string.Format("select pay_status from pos_master where sheet_no=@sheet_no and pay_status='02' and softid={0}", posSaleParam.master.softid);
            DataTable entData = _dbHelper.QueryTable(payStatusSql, new DbParameter[] { new MySqlParameter("@sheet_no", posSaleParam.master.sheet_no) });
            if (entData != null && entData.Rows.Count > 0)
            {
                sErrCode = "1004";
                return _itemNothing;
            }
            #endregion

            //更换桌台
            List<bi_deskroom_statusParam> deskroom_statusPara = Manager.DeskRoomStatusManager.GetdrnoToModel(posSaleParam.softid, posSaleParam.BranchNo, posSaleParam.master.dr_no);

            // Holds the taste rows collected from both parent and child rows. They become commands
            // only after the row loop, once their sheet_sort has been moved to the server-assigned
            // numbers.
            List<pos_detailtaste> posTastesadd = new List<pos_detailtaste>();

            foreach (pos_detail model in posSaleParam.details)
            {
                model.oper_date = operDate;
                Log.WriteDebug(typeof(DalPosSale), " 落单-明细：" + model.isNew + "," + posSaleParam.IsSave + "," + model.sell_way);
                 #region 新增模式
                // A new row with IsSave false falls through without any command. The isEdit branch
                // below is tested only when isNew is false.
                if (model.isNew)
                {
                    if (posSaleParam.IsSave)
                    {
                        #region 新增

                        // Sell ways B and C are skipped, so those rows get no detail, child, taste
                        // or kitchen command of their own in this loop. Every other sell way is
                        // saved.
                        switch (model.sell_way)
                        {
                            case "B"://D-进货 B-部件 C-套餐
                            case "C":
                                break;
                            default:
                                DateTime day = DateTime.Now;
                                string strId = day.ToString("yyyyMMdd");
                                string errorMsg = string.Empty;
                                // strId starts as today's yyyyMMdd, and GetOperDate can replace it
                                // by ref with the sheet's operating date. The sort sequence is
                                // then taken for the branch and that date.
                                Manager.MasterManager.GetOperDate(posSaleParam.master.softid, posSaleParam.master.sheet_no, ref strId, ref errorMsg);
                                // sheetSort is fetched once per row, so each saved row gets its
                                // own number from the manager.
                                int sheetSort = Manager.DetailManager.GetsheetSort(posSaleParam.master.softid, posSaleParam.master.branch_jg, strId);
                                // The detail insert is queued before its children, tastes and
                                // flows, so the transaction writes the parent row first.
                                cmdSql = Manager.DetailManager.Add(model, sheetSort);
                                if (cmdSql != null)
                                    cmdLstSql.Add(cmdSql);
                                if (model.posDetails != null && model.posDetails.Count > 0)
                                {
                                    int i = 1;
                                    Log.WriteDebug(typeof(DalPosSale), " 落单-明细-子菜：" + model.posDetails.Count);
                                    foreach (pos_detailcs cs in model.posDetails)
                                    {
                                        int sort = sheetSort;
                                        // Child sort numbers derive from the parent's. With
                                        // StaticModel.Sort as S, the third child (i = 3) of parent
                                        // sort 5 gets 5*S+3, so each parent owns a block of
                                        // numbers that starts at sheetSort*S.
                                        sort = (sort * Model.Static.StaticModel.Sort) + i;
                                        i++;
                                        cmdSql = Manager.DetailcsManager.Add(cs, sheetSort, sort);
                                        if (cmdSql != null)
                                            cmdLstSql.Add(cmdSql);
                                        #region 出厨单
                                        if (!posSaleParam.IsPrint)
                                        {
                                            // Child-level kitchen tickets are made when the set
                                            // prints its children (csprn_flag "0" with is_itemcs
                                            // "1") or when is_itemcs is "2". The parent-level
                                            // check below uses csprn_flag "1", so a set with
                                            // is_itemcs "1" gets tickets at only one of the two
                                            // levels.
                                            if ((model.csprn_flag == "0" && model.is_itemcs == "1") || model.is_itemcs == "2")
                                            {
                                                int printID = 1;
                                                // One hc_no and flow_id are fetched per child and
                                                // shared by its flows for every cookroom it maps to.
                                                // A child mapped to no cookroom gets no flow row.
                                                string hc_no = Manager.HCManager.GetHC_Number(cs.softid, ref printID);
                                                List<bi_cookroomParam> bi_CookroomLst = Manager.CookroomSetupManager.GetCb_No(cs.softid, cs.child_id, posSaleParam.BranchNo);
                                                for (int j = 0; j < bi_CookroomLst.Count; j++)
                                                {

                                                    pos_hcflow hcflow = new pos_hcflow();
                                                    hcflow.HCList = new List<bi_cookroomParam>();
                                                    hcflow.HCList.Add(new bi_cookroomParam() { cb_no = bi_CookroomLst[j].cb_no, softid = posSaleParam.softid });
                                                    hcflow.hc_no = hc_no;
                                                    hcflow.jh_no = posSaleParam.master.jh_no;
                                                    hcflow.flow_id = printID;
                                                    hcflow.sheet_no = cs.sheet_no;
                                                    hcflow.dr_no = model.dr_no;
                                                    hcflow.item_id = cs.child_id;
                                                    // Quantity scales by the number of sets: 2 of a
                                                    // child per set and 3 sets give 6.
                                                    hcflow.sub_qty = cs.cs_qty * model.sub_qty;
                                                    hcflow.po_time = model.oper_date;
                                                    // The derived child sort lines this flow row up with
                                                    // the child detail row.
                                                    hcflow.sheet_sort = sort;
                                                    hcflow.teste_txt = string.Empty;
                                                    hcflow.man_nums = posSaleParam.saleDesk.man_nums;
                                                    #region 最新口味

                                                    // The taste match uses cs.child_sort as the client
                                                    // sent it. It is rewritten to the derived sort only
                                                    // at the end of this child's iteration, so this
                                                    // match and the taste copy below must stay before
                                                    // that rewrite.
                                                    if (posSaleParam.posTastes != null && posSaleParam.posTastes.Count > 0)
                                                    {
                                                        foreach (pos_detailtaste posTaste in posSaleParam.posTastes)
                                                        {
                                                            // The taste's item and the child_sort both filter
                                                            // here. Matching taste texts are joined with a
                                                            // trailing comma.
                                                            if (hcflow.item_id == posTaste.item_id && cs.child_sort == posTaste.sheet_sort)
                                                            {
                                                                hcflow.teste_txt = hcflow.teste_txt + posTaste.teste_txt + ",";
                                                            }
                                                        }
                                                    }

                                                    #endregion
                                                    hcflow.hasten_nums = 0;
                                                    hcflow.hc_status = "0";
                                                    // A null post_flag defaults to cook status "0".
                                                    hcflow.cook_status = cs.post_flag == null ? "0" : cs.post_flag;
                                                    hcflow.item_memo = model.sale_memo;
                                                    hcflow.item_size = model.item_size;
                                                    hcflow.softid = model.softid;
                                                    hcflow.branch_jg = model.branch_no;
                                                    cmdLstSql.Add(Manager.HCManager.Add(hcflow));
                                                }
                                            }
                                        }
                                        #endregion
                                        if (posSaleParam.posTastes != null && posSaleParam.posTastes.Count > 0)
                                        {
                                            foreach (pos_detailtaste posTaste in posSaleParam.posTastes)
                                            {
                                                // Tastes for this child are matched on sheet number
                                                // and the client's child_sort, then moved to the
                                                // derived sort so they stay attached after
                                                // renumbering.
                                                if (cs.sheet_no == posTaste.sheet_no && cs.child_sort == posTaste.sheet_sort)
                                                {
                                                    pos_detailtaste tastemodel = new pos_detailtaste();
                                                    // tastemodel refers to the same object as posTaste,
                                                    // so the softid and sheet_sort changes are made on
                                                    // the entries of posSaleParam.posTastes themselves,
                                                    // and later matches in this save see the new values.
                                                    tastemodel = posTaste;
                                                    tastemodel.softid = posSaleParam.softid;
                                                    tastemodel.sheet_sort = sort;
                                                    posTastesadd.Add(tastemodel);
                                                }
                                            }
                                        }
                                        // The child now carries the server numbers: the parent's
                                        // sheet_sort and its own derived child_sort.
                                        cs.sheet_sort = sheetSort;
                                        cs.child_sort = sort;
                                    }
                                }
                                #region 出厨单
                                if (!posSaleParam.IsPrint)
                                {
                                    // Parent-level tickets cover sets that print as a whole
                                    // (csprn_flag "1" with is_itemcs "1") and plain items
                                    // (is_itemcs "0").
                                    if ((model.csprn_flag == "1" && model.is_itemcs == "1") || model.is_itemcs == "0")
                                    {
                                        int printID = 1;
                                        string hc_no = Manager.HCManager.GetHC_Number(model.softid, ref printID);
                                        List<bi_cookroomParam> bi_CookroomLst = Manager.CookroomSetupManager.GetCb_No(model.softid, model.item_id, posSaleParam.BranchNo);
                                        for (int j = 0; j < bi_CookroomLst.Count; j++)
                                        {

                                            pos_hcflow hcflow = new pos_hcflow();
                                            hcflow.HCList = new List<bi_cookroomParam>();
                                            hcflow.HCList.Add(new bi_cookroomParam() { cb_no = bi_CookroomLst[j].cb_no, softid = posSaleParam.softid });
                                            hcflow.hc_no = hc_no;
                                            // Unlike child flows, softid and branch come from the
                                            // request rather than from the detail row.
                                            hcflow.softid = posSaleParam.softid;
                                            hcflow.branch_jg = posSaleParam.BranchNo;
                                            hcflow.jh_no = posSaleParam.master.jh_no;
                                            hcflow.flow_id = printID;
                                            hcflow.sheet_no = model.sheet_no;
                                            hcflow.dr_no = model.dr_no;
                                            hcflow.item_id = model.item_id;
                                            hcflow.sub_qty = model.sub_qty;
                                            hcflow.po_time = model.oper_date;
                                            hcflow.sheet_sort = sheetSort;
                                            hcflow.teste_txt = string.Empty;
                                            hcflow.man_nums = posSaleParam.saleDesk.man_nums;
                                            #region 最新口味

                                            if (posSaleParam.posTastes != null && posSaleParam.posTastes.Count > 0)
                                            {
                                                foreach (pos_detailtaste posTaste in posSaleParam.posTastes)
                                                {
                                                    // model.sheet_sort still holds the client's value
                                                    // here. It becomes sheetSort only at the end of this
                                                    // case.
                                                    if (hcflow.item_id == posTaste.item_id && model.sheet_sort == posTaste.sheet_sort)
                                                    {
                                                        hcflow.teste_txt = hcflow.teste_txt + posTaste.teste_txt + ",";
                                                    }
                                                }
                                            }

                                            #endregion
                                            hcflow.hasten_nums = 0;
                                            hcflow.hc_status = "0";
                                            hcflow.cook_status = model.post_flag == null ? "0" : model.post_flag;
                                            hcflow.item_memo = model.sale_memo;
                                            hcflow.item_size = model.item_size;
                                            cmdLstSql.Add(Manager.HCManager.Add(hcflow));
                                        }
                                    }
                                }
                                #endregion
                                if (posSaleParam.posTastes != null && posSaleParam.posTastes.Count > 0)
                                {
                                    foreach (pos_detailtaste posTaste in posSaleParam.posTastes)
                                    {
                                        // Parent tastes are matched on sheet number and the
                                        // client's sort, then moved to sheetSort.
                                        if (model.sheet_no == posTaste.sheet_no && model.sheet_sort == posTaste.sheet_sort)
                                        {
                                            pos_detailtaste tastemodel = new pos_detailtaste();
                                            tastemodel = posTaste;
                                            tastemodel.softid = posSaleParam.softid;
                                            tastemodel.sheet_sort = sheetSort;
                                            posTastesadd.Add(tastemodel);
                                        }
                                    }
                                }
                                // Rewriting sheet_sort last lets the earlier matches use the
                                // client's number. After this the row carries the server number.
                                model.sheet_sort = sheetSort;
                                break;
                        }
                        #endregion
                    }
                }
                #endregion
                else if (model.isEdit)
                {
                    // Any edited row turns off the normal kitchen print for the whole save and
                    // selects the return-ticket print after the loop.
                    entFalg = false;
                    // Retire builds the command for the edited row; the kitchen flows are then
                    // adjusted to the new quantity.
                    cmdSql = Manager.DetailManager.Retire(model);
                    if (cmdSql != null)
                        cmdLstSql.Add(cmdSql);
                    // This is the same child-level condition as for new rows, so flows are found
                    // per child by child_sort. posDetails must be non-null here, because its Count
                    // is read without a check.
                    if ((model.is_itemcs == "1" && model.csprn_flag == "0") || model.is_itemcs == "2")
                    {
                        for (int i = 0; i < model.posDetails.Count; i++)
                        {
                            
                            // A quantity of zero deletes the child's flow rows, but only after a
                            // count query confirms some exist. Any other quantity rewrites the
                            // flow with the scaled amount and cook status "4".
                            if (model.sub_qty == 0)
                            {
                                pos_hcflow hcflow = new pos_hcflow();
                                hcflow.softid = posSaleParam.master.softid;
                                hcflow.sheet_no = model.sheet_no;
                                hcflow.sheet_sort = model.posDetails[i].child_sort;
                                // This count query runs at once against the database, not inside
                                // the final transaction.
                                if (Utils.ToIntEx(_dbHelper.GetSingle(string.Format("select Count(1) from pos_hcflow where sheet_sort='{0}' and sheet_no=@sheet_no and softid={1}", hcflow.sheet_sort, hcflow.softid), new DbParameter[] { new MySqlParameter("@sheet_no", hcflow.sheet_no) })) > 0)
                                {
                                    cmdLstSql.Add(Manager.HCManager.Delete(hcflow));
                                }
                            }
                            else
                            {
                                pos_hcflow hcflow = new pos_hcflow();
                                hcflow.softid = posSaleParam.master.softid;
                                hcflow.sheet_no = model.sheet_no;
                                hcflow.sheet_sort = model.posDetails[i].child_sort;
                                // For example, sub_qty 2 with cs_qty 3 gives 6.
                                hcflow.sub_qty = model.sub_qty * model.posDetails[i].cs_qty;
                                hcflow.cook_status = "4";
                                cmdLstSql.Add(Manager.HCManager.Update(hcflow, false));
                            }
                        }
                    }
                    else
                    {
                        // Plain items and sets that print as a whole follow the same rule, keyed
                        // on the parent's sheet_sort.
                        if (model.sub_qty == 0)
                        {
                            pos_hcflow hcflow = new pos_hcflow();
                            hcflow.softid = posSaleParam.master.softid;
                            hcflow.sheet_no = model.sheet_no;
                            hcflow.sheet_sort = model.sheet_sort;
                            if (Utils.ToIntEx(_dbHelper.GetSingle(string.Format("select Count(1) from pos_hcflow where sheet_sort='{0}' and sheet_no=@sheet_no and softid={1}", hcflow.sheet_sort, hcflow.softid), new DbParameter[] { new MySqlParameter("@sheet_no", hcflow.sheet_no) })) > 0)
                            {
                                cmdLstSql.Add(Manager.HCManager.Delete(hcflow));
                            }
                        }
                        else
                        {
                            pos_hcflow hcflow = new pos_hcflow();
                            hcflow.softid = posSaleParam.master.softid;
                            hcflow.sheet_no = model.sheet_no;
                            hcflow.sheet_sort = model.sheet_sort;
                            hcflow.sub_qty = model.sub_qty;
                            hcflow.cook_status = "4";
                            cmdLstSql.Add(Manager.HCManager.Update(hcflow, false));
                        }
                    }
                }
            }

            // Taste commands are queued after all detail commands, in the order they were
            // collected.
            if(posTastesadd != null && posTastesadd.Count > 0)
            {
                foreach (pos_detailtaste posTaste in posTastesadd)
                {
                    cmdSql = Manager.DetailtasteManager.Add(posTaste);
                    if (cmdSql != null)
                        cmdLstSql.Add(cmdSql);

                }
            }

            // oper_txt is set from the save's timestamp before the master is inserted or updated.
            posSaleParam.master.oper_txt = operDate.ToString("yyyyMMdd");
            // The master is inserted with operDate when no row exists for the request's sheetNo;
            // otherwise it is updated.
            if (!Manager.MasterManager.Exist(posSaleParam.softid, posSaleParam.sheetNo))
            {
                cmdSql = Manager.MasterManager.Add(posSaleParam.master, operDate);
                if (cmdSql != null)
                    cmdLstSql.Add(cmdSql);
            }
            else
            {
                cmdSql = Manager.MasterManager.Update(posSaleParam.master, false, false);
                if (cmdSql != null)
                    cmdLstSql.Add(cmdSql);
            }

            // The sale's own table is set to "FC", with the master's sheet, table and softid
            // copied in, so those values override whatever saleDesk carried.
            posSaleParam.saleDesk.sheet_no = posSaleParam.master.sheet_no;
            posSaleParam.saleDesk.desk_status = "FC";
            posSaleParam.saleDesk.softid = posSaleParam.master.softid;
            posSaleParam.saleDesk.dr_no = posSaleParam.master.dr_no;
            cmdSql = Manager.DeskRoomStatusManager.Update(posSaleParam.saleDesk, false);
            if (cmdSql != null)
                cmdLstSql.Add(cmdSql);

            //同步更换桌台
            if (deskroom_statusPara != null && deskroom_statusPara.Count > 0)
            {
                // Tables read by GetdrnoToModel before the row loop are also set to "FC", each
                // keeping its own sheet, softid, table and sign_time.
                foreach (bi_deskroom_statusParam drsp in deskroom_statusPara)
                {
                    pos_saledesk pospara = new pos_saledesk { sheet_no = drsp.sheet_no, desk_status = "FC", softid = drsp.softid, dr_no = drsp.dr_no, sign_time = drsp.sign_time };
                    cmdSql = Manager.DeskRoomStatusManager.Update(pospara, false);
                    if (cmdSql != null)
                        cmdLstSql.Add(cmdSql);
                }
            }
            Manager.SaleDeskManager.Exist(posSaleParam.softid, posSaleParam.sheetNo);

            MILELOR.Food.DAL.System.DalSystem dalSystem = new MILELOR.Food.DAL.System.DalSystem();

            List<bi_itemnothingParam> itemNothingLst = new List<bi_itemnothingParam>();
            // The stock check runs only when Find is true. itemNothingLst stays empty unless the
            // cmbItemNothing setting equals the literal compared here; while it is empty no item
            // is found and no stock command is queued.
            if (Find)
            {
                if (Utils.ToStringEx(Manager.System.LocalGetModel(posSaleParam.softid, posSaleParam.BranchNo, "cmbItemNothing")) == "不允许销售")
                {
                    itemNothingLst = _DalItemNothing.GetAll(posSaleParam.softid);
                }
                // Only orders whose pos_frm is IOS, contains ANDROID (ignoring case) or is exactly
                // DCB are checked.
                if (posSaleParam.master.pos_frm.ToUpper() == "IOS" || posSaleParam.master.pos_frm.ToUpper().Contains("ANDROID") || posSaleParam.master.pos_frm == "DCB")
                {
                    foreach (pos_detail model in posSaleParam.details)
                    {
                        if (posSaleParam.IsSave)
                        {
                            // Usage is signed: new rows consume sub_qty and edited rows give back
                            // ret_qty as a negative amount. A row that is both takes the edit
                            // value, and a row that is neither uses 0.
                            decimal sub_qty = 0;
                            if (model.isNew)
                            {
                                sub_qty = Utils.ToDecimal(model.sub_qty);
                            }
                            if (model.isEdit)
                            {
                                sub_qty = -Utils.ToDecimal(model.ret_qty);
                            }

                            // Sets flagged with itemcs_flag "1" are checked per child item; all
                            // other rows are checked on their own item.
                            if (model.itemcs_flag == "1" && model.posDetails != null && model.posDetails.Count > 0)
                            {
                                for (int k = 0; k < model.posDetails.Count; k++)
                                {
                                    bi_itemnothingParam item = itemNothingLst.Find(p => p.item_id == Utils.ToIntEx(model.posDetails[k].child_id));
                                    if (item != null)
                                    {
                                        // Only positive usage is compared with odd_qty. Ordering 5
                                        // with odd_qty 3 records the item as short and queues no
                                        // update, while a return skips the comparison and its
                                        // negative use_qty is queued.
                                        if (itemNothingLst.Count > 0 && sub_qty > 0)
                                        {
                                            if (sub_qty > item.odd_qty)
                                            {
                                                sErrCode = "1001";
                                                _itemNothing.Add(item);
                                                // continue moves on to the next child, so the other
                                                // children of the same set are still checked.
                                                continue;
                                            }
                                        }
                                        bi_itemnothingParam itemModel = new bi_itemnothingParam { item_id = Utils.ToIntEx(model.posDetails[k].child_id), use_qty = sub_qty, softid = posSaleParam.softid,branch_jg = posSaleParam.BranchNo };
                                        cmdLstSql.Add(Manager.ItemNothing.StrUpdate(itemModel));
                                    }
                                }
                            }
                            else
                            {
                                bi_itemnothingParam item = itemNothingLst.Find(p => p.item_id == Utils.ToIntEx(model.item_id));
                                if (item != null)
                                {
                                    if (itemNothingLst.Count > 0 && sub_qty > 0)
                                    {
                                        if (sub_qty > item.odd_qty)
                                        {
                                            sErrCode = "1001";
                                            _itemNothing.Add(item);
                                            // continue here moves on to the next order row.
                                            continue;
                                        }
                                    }
                                    bi_itemnothingParam itemModel = new bi_itemnothingParam { item_id = Utils.ToIntEx(model.item_id), use_qty = sub_qty, softid = posSaleParam.softid, branch_jg = posSaleParam.BranchNo };
                                    cmdLstSql.Add(Manager.ItemNothing.StrUpdate(itemModel));
                                }
                            }
                        }
                    }
                }
            }

            // Any shortage returns before the transaction, so none of the queued commands run and
            // sErrCode stays 1001.
            if (_itemNothing.Count > 0)
            {
                return _itemNothing;
            }

            // Normal kitchen printing needs no edited rows and IsPrint false. A customer summary
            // comes first, then tickets for each group returned by GetCDJQ, chosen by Ttype.
            if (entFalg && !posSaleParam.IsPrint)
            {
                cmdLstSql.AddRange(Manager.KitchenPrint.GetPrintTotalCook(posSaleParam, PrintType.客户统计单));
                #region 厨打明细

                List<PosSaleParam> lstPosSale = GetCDJQ(posSaleParam);

                if (lstPosSale.Count > 0)
                {
                    for (int i = 0; i < lstPosSale.Count; i++)
                    {
                        // Ttype "0" groups print takeaway kitchen tickets, preceded by
                        // prepare-meal tickets when IsPrepareMeal is set. Ttype "1" groups print
                        // the form type chosen above plus a day-end count. Other Ttype values
                        // print nothing.
                        if (lstPosSale[i].Ttype == "0")
                        {
                            if (posSaleParam.IsPrepareMeal)
                            {
                                cmdLstSql.AddRange(Manager.KitchenPrint.GetPrintPrepareMeal(lstPosSale[i], false));
                            }

                            cmdLstSql.AddRange(Manager.KitchenPrint.GetPrintCook(lstPosSale[i], PrintType.外卖厨打, false));
                        }
                        else if (lstPosSale[i].Ttype == "1")
                        {
                            cmdLstSql.AddRange(Manager.KitchenPrint.GetPrintCook(lstPosSale[i], enmFormType, false));
                            cmdLstSql.AddRange(Manager.KitchenPrint.GetPrintCook(lstPosSale[i], PrintType.日结记数, false));
                        }

                    }
                }
                #endregion
            }
            else if (!entFalg)
            {
                // With edited rows, a return-ticket print built by GetReturnPrint is queued
                // instead, whatever IsPrint is.
                PosSaleParam model = GetReturnPrint(posSaleParam, false);
                cmdLstSql.AddRange(Manager.KitchenPrint.GetPrintCook(model, PrintType.退菜信息, false));
            }

            Log.WriteDebug(typeof(DalPosSale), " 保存数据");

            // All queued commands run in one transaction. On failure sErrCode becomes 1002 and the
            // empty shortage list is still returned.
            if (!_dbHelper.NewExecuteSqlTran(cmdLstSql))
            {
                sErrCode = "1002";
            }

            return _itemNothing;
        }
        /// <summary>
        /// IOS厨打
        /// </summary>
        /// <param name="posSaleParam"></param>
        /// <returns></returns>
        public BizResult O2O_CookPrint(Model.PosSaleParam posSaleParam)
        {
            // Rebuilds kitchen tickets for a stored sheet. It loads the sale with GetSale and
            // refuses when there are no details or when a print master for the sheet already
            // exists in the window from ten days ago to two days ahead. It then marks every detail
            // new and runs the print commands in one transaction. The BizResult carries bResult,
            // with 1001 for refusals and 1002 for a failed transaction.
            List<CommandInfo> cmdLstSql = new List<CommandInfo>();
            BizResult Result = new BizResult();
            DalKitchenPrint dalKitchen = new DalKitchenPrint();
            PrintType enmFormType = PrintType.IOS厨打;
            bool entFalg = true;
            PosSaleParam posSale = GetSale(posSaleParam.softid, posSaleParam.sheetNo);

            // A loaded sale with no softid takes the request's, so later lookups run under that
            // softid.
            if (posSale.softid <= 0)
            {
                posSale.softid = posSaleParam.softid;
            }
            if (posSale.details == null || posSale.details.Count <= 0)
            {
                ((IResult)Result).bResult = false;
                Result.sErrCode = "1001";
                Result.sErrMsg = "生成厨打数据失败，查询菜品明细为空";
                return Result;
            }
            if (posSale != null && posSale.master != null && posSale.details != null)
            {
                //存在IOS厨打打印主表
                List<pos_printmasterParam> Listpospmas = Manager.PrintMaster.GetPrintMasterLst(new pos_printmasterParam() { softid = posSale.softid, branch_jg = posSale.BranchNo, Query_dateStart = DateTime.Now.AddDays(-10), Query_dateEnd = DateTime.Now.AddDays(2) });
                // The window is relative to now, so a print master older than ten days does not
                // block a rebuild.
                if (Listpospmas != null && Listpospmas.Count > 0 && Listpospmas.Exists(p => p.sheet_no == posSale.sheetNo && p.softid == posSale.softid))
                {
                    ((IResult)Result).bResult = false;
                    Result.sErrCode = "1001";
                    Result.sErrMsg = "生成厨打数据失败，应存在单号：" + posSale.sheetNo + "厨打数据";
                    return Result;
                }
                foreach (Model.pos_detail model in posSale.details)
                {
                    model.isNew = true;
                }
                // IsPrint on the request, not on the stored sale, decides whether anything is
                // printed. When it is true the list stays empty and is still passed to the
                // transaction.
                if (entFalg && !posSaleParam.IsPrint)
                {
                    cmdLstSql.AddRange(Manager.KitchenPrint.GetPrintTotalCook(posSale, PrintType.客户统计单));
                    #region 厨打明细

                    List<PosSaleParam> lstPosSale = GetCDJQ(posSale);

                    if (lstPosSale.Count > 0)
                    {
                        for (int i = 0; i < lstPosSale.Count; i++)
                        {
                            // The grouping is the same as in the mobile insert, but without
                            // prepare-meal and day-end count tickets.
                            if (lstPosSale[i].Ttype == "0")
                            {
                                cmdLstSql.AddRange(Manager.KitchenPrint.GetPrintCook(lstPosSale[i], PrintType.外卖厨打, false));
                            }
                            else if (lstPosSale[i].Ttype == "1")
                            {
                                cmdLstSql.AddRange(Manager.KitchenPrint.GetPrintCook(lstPosSale[i], enmFormType, false));
                            }
                        }
                    }
                    #endregion
                }
                else if (!entFalg)
                {
                    PosSaleParam model = GetReturnPrint(posSale,false);
                    cmdLstSql.AddRange(Manager.KitchenPrint.GetPrintCook(model, PrintType.退菜信息, false));
                }
            }
            // A new helper for the request's softid runs the batch. Success sets bResult true with
            // no error code.
            if (!new DbHelper(posSaleParam.softid).NewExecuteSqlTran(cmdLstSql))
            {
                ((IResult)Result).bResult = false;
                Result.sErrCode = "1002";
                Result.sErrMsg = "生成厨打数据失败";
            }
            else
            {
                ((IResult)Result).bResult = true;
                Result.sErrMsg = "生成厨打数据成功";
            }
            return Result;
        }
    }
}
