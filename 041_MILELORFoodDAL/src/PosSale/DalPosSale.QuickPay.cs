/*
 * Builds and runs the database work for point-of-sale bills: saving and paying a dine-in bill,
 * saving, paying or returning a takeout bill, deleting a bill, querying and clearing kitchen flow
 * rows, and writing back serving status. Most writing methods gather CommandInfo objects from the
 * Manager components in a fixed order into one list and run that list through DBHelperMySQL as a
 * single transaction at the end. Existence checks such as MasterManager.Exist run immediately
 * while the list is built, so they see the database as it was before the transaction. The query
 * methods instead return tables or pages built from SQL text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using MILELOR.Food.Model;
using HCModel = MILELOR.Food.Model.HCModel;
using MySql.Data.MySqlClient;
using MILELOR.DBUtility;
using MILELOR.Food.DAL.Interface;
using MILELOR.Utility;
using MILELOR.Food.Model.Static;

namespace MILELOR.Food.DAL.PosSale
{
    public partial class DalPosSale : PosSaleCommon, IDalPosSale
    {
        /// <summary>
        /// 保存账单
        /// </summary>
        /// <param name="posSaleParam"></param>
        public bool QuickPay(PosSaleParam posSaleParam)
        {
            #region
            // strSql, cmdinfo and printDal are declared at the top; cmdinfo is reused for each
            // command before it is queued.
            StringBuilder strSql = new StringBuilder();
            CommandInfo cmdinfo = null;

            // printType is never reassigned in this method, so the per-kitchen print near the end
            // always uses DeliveryAdd.
            PrintType printType = PrintType.DeliveryAdd;
            List<CommandInfo> lstCmdinfo = new List<CommandInfo>();
            DalKitchenPrint printDal = new DalKitchenPrint();

            // One timestamp is taken once so that every detail, the master, the payments and the
            // desk row written here share the same time.
            DateTime post_time = DateTime.Now;
            // Collects the taste rows to insert once all details have been given their server sort
            // numbers, so each taste can be re-keyed to the new number before it is saved.
            List<pos_detailtaste> posTastesNew = new List<pos_detailtaste>();
            #endregion

            #region 落单
            foreach (pos_detail posDetail in posSaleParam.details)
            {
                // The time is stamped on every detail, including ones that are not new and are not
                // inserted below.
                posDetail.oper_date = post_time;
              
                Log.WriteDebug(typeof(DalPosSale), " 落单-明细：" + posDetail.isNew + "," + posSaleParam.IsSave + "," + posDetail.sell_way);

                // Only lines added in this session are inserted, and only when the caller asked to
                // save; other lines are left as stored.
                if (posDetail.isNew && posSaleParam.IsSave)
                {                   
                    string oper_date = DateTime.Now.ToString("yyyyMMdd");
                    string sheetoper_date = string.Empty;
                    // oper_date starts as today in yyyyMMdd form and is passed by reference, so
                    // GetOperDate can replace it with the bill's own business date before the sort
                    // number is taken.
                    Manager.MasterManager.GetOperDate(posSaleParam.master.softid, posSaleParam.master.sheet_no, ref oper_date, ref sheetoper_date);

                    // The sort number is fetched for the bill's branch and business date and
                    // becomes the detail's key within the sheet.
                    int sheet_sort = Manager.DetailManager.GetsheetSort(posSaleParam.master.softid, posSaleParam.master.branch_jg,oper_date);

                    // 添加单身
                    cmdinfo = Manager.DetailManager.Add(posDetail, sheet_sort);
                    if (cmdinfo != null)
                    {
                        lstCmdinfo.Add(cmdinfo);
                    }

                    #region 子菜
                    // Child items of a combo or set line get their own rows, numbered from the
                    // parent's new sort number.
                    if (posDetail.posDetails != null  &&  posDetail.posDetails.Count > 0)
                    {
                        int k = 1;
                        Log.WriteDebug(typeof(DalPosSale), " 落单-明细-子菜：" + posDetail.posDetails.Count);
                        foreach (pos_detailcs posCS in posDetail.posDetails)
                        {
                            int childsort = sheet_sort;
                            // Child keys nest under the parent: for parent sort 3 the first child
                            // gets 3 × StaticModel.Sort + 1 and the second 3 × StaticModel.Sort +
                            // 2, so k restarts at 1 for each parent.
                            childsort = childsort * StaticModel.Sort + k;
                            k++;
                            cmdinfo = Manager.DetailcsManager.Add(posCS, sheet_sort, childsort);
                            if (cmdinfo != null)
                            {
                                lstCmdinfo.Add(cmdinfo);
                            }

                            //子菜做法
                            if (posSaleParam.posTastes != null  &&  posSaleParam.posTastes.Count > 0)
                            {
                                foreach (pos_detailtaste item in posSaleParam.posTastes)
                                {
                                    // Tastes are matched on the child's client-side child_sort,
                                    // which is why the child's sort fields are overwritten only
                                    // after this loop.
                                    if (posCS.sheet_no == item.sheet_no   &&  posCS.child_sort == item.sheet_sort)
                                    {
                                        pos_detailtaste newtaste = new pos_detailtaste();
                                        newtaste = item;
                                        // The matched taste is re-keyed to the child's new nested
                                        // sort so it attaches to the stored child row.
                                        newtaste.sheet_sort = childsort;
                                        posTastesNew.Add(newtaste);
                                    }
                                }
                            }

                            // Only now are the child's keys replaced with the server values, after
                            // they were used for taste matching above.
                            posCS.sheet_sort = sheet_sort;
                            posCS.child_sort = childsort;
                        }
                    }
                    #endregion

                    #region 做法
                    // Tastes of the main line are matched on its old sheet_sort and moved to the
                    // new sort number.
                    if (posSaleParam.posTastes != null && posSaleParam.posTastes.Count > 0)
                    {
                        foreach (pos_detailtaste item in posSaleParam.posTastes)
                        {
                            if (posDetail.sheet_no == item.sheet_no && posDetail.sheet_sort == item.sheet_sort)
                            {
                                pos_detailtaste newtaste = new pos_detailtaste();
                                newtaste = item;
                                newtaste.sheet_sort = sheet_sort;
                                posTastesNew.Add(newtaste);
                            }
                        }
                    }
                    #endregion
                    // The detail's sort is replaced last, after both taste matches have used the
                    // old value.
                    posDetail.sheet_sort = sheet_sort;
                }
            }
            #endregion
           
            #region 保存做法
            // Tastes are queued after all detail inserts, in the order they were collected.
            if (posTastesNew != null  &&  posTastesNew.Count > 0)
            {
                foreach (pos_detailtaste item in posTastesNew)
                {
                    cmdinfo =  Manager.DetailtasteManager.Add(item);
                    if (cmdinfo != null)
                    {
                        lstCmdinfo.Add(cmdinfo);
                    }
                }
            }
            #endregion
            
            #region 主单信息        
            // oper_txt holds the save day as yyyyMMdd text.
            posSaleParam.master.oper_txt = post_time.ToString("yyyyMMdd");

            // A settle date is set only when the bill carries payments; a bill saved without
            // payments keeps whatever settle_date it had.
            if (posSaleParam.posPays != null  &&  posSaleParam.posPays.Count > 0)
            {
                posSaleParam.master.settle_date = post_time;
            }

            // An unknown sheet is inserted with the shared timestamp; a known one is updated
            // instead.
            if (!Manager.MasterManager.Exist(posSaleParam.master.softid, posSaleParam.master.sheet_no))
            {
                cmdinfo = Manager.MasterManager.Add(posSaleParam.master, post_time);
                if (cmdinfo != null)
                {
                    lstCmdinfo.Add(cmdinfo);
                }
            }
            else
            {
                cmdinfo = Manager.MasterManager.Update(posSaleParam.master,false,false);
                if (cmdinfo != null)
                {
                    lstCmdinfo.Add(cmdinfo);
                }
            }
            #endregion

            #region 保存付款方式

            if (posSaleParam.posPays != null  &&  posSaleParam.posPays.Count > 0)
            {
                foreach (var item in posSaleParam.posPays)
                {
                    // A payment is inserted only if it is flagged new and no row with the same
                    // softid, sheet number and sort already exists, so resending the same payment
                    // list does not duplicate rows.
                    if (item.isNew && !Manager.PosPayManager.Exists(item.softid, item.sheet_no, item.sheet_sort))
                    {
                        lstCmdinfo.Add(Manager.PosPayManager.Add(item, post_time));
                    }
                }
            }
            #endregion

            #region 台号
            // A desk record is created only when the sheet has none, with one guest, status FC and
            // every amount at zero.
            if (!Manager.SaleDeskManager.Exist(posSaleParam.master.softid, posSaleParam.master.sheet_no))
            {
                pos_saledesk saledsk = new pos_saledesk
                {
                    softid = posSaleParam.master.softid,
                    sheet_no = posSaleParam.master.sheet_no,
                    dr_no = posSaleParam.master.dr_no,
                    man_nums = 1,
                    desk_status = "FC",
                    cash_total = 0,
                    service_amt = 0,
                    mincons_amt = 0,
                    cover_amt = 0,
                    main_flag = "0",
                    olddr_no = string.Empty,
                    tmpdr_name = string.Empty,
                    desk_date = post_time,
                    service_pirce = 0,
                    cover_pirce = 0,
                    overmoney_amt = 0,
                    overmoney_org_amt = 0,
                    service_org_amt = 0,
                    mincons_org_amt = 0,
                    cover_org_amt = 0,
                };
                lstCmdinfo.Add(Manager.SaleDeskManager.Add(saledsk,"FC"));
            }
            #endregion

            #region 厨打

            // Kitchen printing is skipped entirely for sheet type "31".
            if (posSaleParam.master.sheet_type != "31") // 非外卖
            {
                // 总单
                lstCmdinfo.AddRange(Manager.KitchenPrint.GetPrintTotalCook(posSaleParam, PrintType.RestOrder));
                // GetCDJQ splits the bill into lines already posted and lines not yet posted; only
                // the not-yet-posted group, marked Ttype "1", is sent to the per-kitchen print,
                // while the total order above covers the whole bill.
                List<PosSaleParam> orderList = GetCDJQ(posSaleParam);
                if (orderList.Count > 0)
                {
                    for (int i = 0; i < orderList.Count; i++)
                    {
                        if (orderList[i].Ttype == "1")
                        {
                            lstCmdinfo.AddRange(Manager.KitchenPrint.GetPrintCook(orderList[i], printType, true));
                        }
                    }
                }
            }
            #endregion

            // Every queued insert, update and print command runs in one transaction, and its
            // outcome is the method's result.
            bool result = DBHelperMySQL.NewExecuteSqlTran(lstCmdinfo);

            return result;
        }

        public void Delete(PosSaleParam posSaleParam)
        {
            // Runs the delete commands for the sheet as one transaction and reports no result to
            // the caller.
            DBHelperMySQL.ExecuteSqlTran(DeleteSheetNo(posSaleParam));
        }

        public List<CommandInfo> DeleteSheetNo(PosSaleParam posSaleParam)
        {
            // The identifiers on the parameter object win; a softid of 0 or an empty sheetNo falls
            // back to the values on master, so master must be set when either is missing.
            int softid = posSaleParam.softid;
            string sheetno = posSaleParam.sheetNo;
            if (posSaleParam.softid == 0)
            {
                softid = posSaleParam.master.softid;
            }

            if (string.IsNullOrEmpty(posSaleParam.sheetNo))
            {
                sheetno = posSaleParam.master.sheet_no;
            }

            // Returns four delete commands, for the master, detail, child and taste rows of the
            // sheet, without running them, so callers can add them to a larger transaction.
            List<CommandInfo> lstCmdinfo = new List<CommandInfo>();
            // 删除主表数据
            lstCmdinfo.Add(Manager.MasterManager.Delete(softid, sheetno));
            // 删除单身数据
            lstCmdinfo.Add(Manager.DetailManager.Delete(softid, sheetno));
            // 删除单身子菜数据
            lstCmdinfo.Add(Manager.DetailcsManager.Delete(softid, sheetno));
            // 删除做法
            lstCmdinfo.Add(Manager.DetailtasteManager.Delete(softid, sheetno));

            return lstCmdinfo;
        }


        /// <summary>
        /// 外卖快结
        /// </summary>
        /// <param name="posSaleParam"></param>
        public void DeliveryQuickPay(PosSaleParam posSaleParam)
        {
            StringBuilder strSql = new StringBuilder(); 
            CommandInfo cmdinfo = null;

            // printType starts as DeliveryAdd and turns to Back once any new line is a return; it
            // then stays Back for the kitchen print of the whole bill.
            PrintType printType = PrintType.DeliveryAdd;
            List<CommandInfo> lstCmdinfo = new List<CommandInfo>();

            DalKitchenPrint printDal = new DalKitchenPrint();
            foreach (pos_detail posDetail in posSaleParam.details)
            {
                // New lines are dispatched on sell_way: "B" records a return against the original
                // line found by org_sort, "C" records a gift quantity, and anything else inserts
                // the line and its children.
                if (posDetail.isNew && posSaleParam.IsSave)
                {
                    string sell_way = posDetail.sell_way;
                    switch (sell_way)
                    {
                        case "B":
                            printType = PrintType.Back;
                            cmdinfo = Manager.DetailManager.Back(posDetail.softid, posDetail.sheet_no, Utils.ToDecimal( posDetail.sub_qty), posDetail.org_sort);
                            lstCmdinfo.Add(cmdinfo);
                            break;
                        case "C":
                            cmdinfo = Manager.DetailManager.Give(posDetail.softid, posDetail.sheet_no, posDetail.give_qty, posDetail.org_sort);
                            lstCmdinfo.Add(cmdinfo);
                            
                            break;
                        default:
                            // Unlike QuickPay, the line keeps the sheet_sort it arrived with and
                            // the children keep their own keys; no server numbering happens here.
                            cmdinfo = Manager.DetailManager.Add(posDetail, posDetail.sheet_sort);
                            lstCmdinfo.Add(cmdinfo);

                            if (posDetail.posDetails != null && posDetail.posDetails.Count > 0)
                            {
                                foreach (pos_detailcs posCS in posDetail.posDetails)
                                {
                                    cmdinfo = Manager.DetailcsManager.Add(posCS);
                                    lstCmdinfo.Add(cmdinfo);
                                }
                            }
                            break;
                    }
                }
                else if (posDetail.isEdit)
                {
                    cmdinfo = Manager.DetailManager.UpdateBackAndGive(posDetail);
                    lstCmdinfo.Add(cmdinfo);
                }              
            }

            if (!Manager.MasterManager.Exist(posSaleParam.master.softid, posSaleParam.master.sheet_no))
            {
                cmdinfo = Manager.MasterManager.Add(posSaleParam.master);
                lstCmdinfo.Add(cmdinfo);
            }
            else
            {
                // An existing master gets only its amounts updated.
                cmdinfo = Manager.MasterManager.UpdateAmt(posSaleParam.master.softid, posSaleParam.master.sheet_no, posSaleParam.master);
                lstCmdinfo.Add(cmdinfo);
            }

            #region 做法
            // Tastes are replaced as a set: all stored tastes of the sheet are deleted first, then
            // the incoming ones are inserted, so an empty or missing list clears every taste of
            // the sheet.
            if (posSaleParam.posTastes != null && posSaleParam.posTastes.Count > 0)
            {
                //先删除做法
                cmdinfo = Manager.DetailtasteManager.Delete(posSaleParam.master.softid, posSaleParam.master.sheet_no);
                lstCmdinfo.Add(cmdinfo);
                foreach (pos_detailtaste posTaste in posSaleParam.posTastes)
                {
                    cmdinfo = Manager.DetailtasteManager.Add(posTaste);
                    lstCmdinfo.Add(cmdinfo);
                }
            }
            else
            {
                cmdinfo = Manager.DetailtasteManager.Delete(posSaleParam.master.softid, posSaleParam.master.sheet_no);
                lstCmdinfo.Add(cmdinfo);
            }
            #endregion
            #region 递减沽清
            // Stock-out counts are adjusted per new line: sales pass the quantity as positive and
            // returns pass it as negative, so a return of 2 passes −2 while a sale of 2 passes 2.
            foreach (pos_detail posDetail in posSaleParam.details)
            {
                if (posDetail.isNew && posSaleParam.IsSave)
                {
                    // sub_qty is nullable and read with .Value, so any new line must carry a
                    // quantity or an InvalidOperationException is thrown before anything is saved.
                    decimal qty = Math.Abs(posDetail.sub_qty.Value);
                    if (posDetail.sell_way == "B")
                    {
                        qty = -Math.Abs(posDetail.sub_qty.Value);
                    }
                    cmdinfo = Manager.SellClearManager.ItemNothing(posDetail.softid, posSaleParam.master.branch_jg, posDetail.item_id, qty);
                    lstCmdinfo.Add(cmdinfo);
                }
            }
            #endregion
            #region 厨打
            lstCmdinfo.AddRange(Manager.KitchenPrint.GetPrintLst(posSaleParam, printType));
            #endregion
            // The sheet number record is keyed by the first four characters of branch_jg, so
            // branch_jg must be at least four characters long or Substring throws.
            cmdinfo = Manager.SheetNoManager.AddOrUpdate(posSaleParam.master.softid, posSaleParam.master.branch_jg.Substring(0, 4),
                        posSaleParam.master.jh_no, posSaleParam.master.sheet_no, posSaleParam.master.oper_txt);
            lstCmdinfo.Add(cmdinfo);

            // All commands run in one transaction and no result is returned.
            DBHelperMySQL.ExecuteSqlTran(lstCmdinfo);
        }

        /// <summary>
        /// 外卖退货
        /// </summary>
        /// <param name="master"></param>
        /// <returns></returns>
        public BizResult DeliveryRetSale(pos_master master)
        {
            StringBuilder strSql = new StringBuilder();
            BizResult result = new BizResult();
            string error = string.Empty;
            try
            {
                // Only the return flag of the master is changed; no detail, payment or stock rows
                // are touched.
                result.bResult = Manager.MasterManager.UpdateReturn(master.softid,master.sheet_no,master.ret_flag);
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(typeof(DalPosSale), ex);
            }

            return result;
        }

        /// <summary>
        /// 外卖挂账
        /// </summary>
        /// <param name="posSaleParam"></param>
        public void DeliverySavaPay(PosSaleParam posSaleParam)
        {
            StringBuilder strSql = new StringBuilder();
            List<CommandInfo> lstCmdinfo = new List<CommandInfo>();

            // The master amounts are updated first and then the payments are added, all in one
            // transaction.
            lstCmdinfo.Add(Manager.MasterManager.UpdateAmt(posSaleParam.master));

            // posPays is iterated without a null check, so callers must pass a list, even an empty
            // one.
            foreach (var item in posSaleParam.posPays)
            {
                // The same rule as in QuickPay applies: only new payments that are not yet stored
                // are inserted, here with no payment time.
                if (item.isNew && !Manager.PosPayManager.Exists(item.softid, item.sheet_no, item.sheet_sort))
                {
                    lstCmdinfo.Add(Manager.PosPayManager.Add(item, null));
                }
            }
            DBHelperMySQL.ExecuteSqlTran(lstCmdinfo);
        }
        #region 厨打异动信息
        public DataTable GetHCDate(HCModel.pos_hcflow condition)
        {
            StringBuilder strSql = new StringBuilder();
            // Returns every column of bi_cbinfo with cb_type '2' for the company and branch;
            // softid is inserted as a number and branch_jg goes through EscapeSql.
            strSql.Append(" select * from bi_cbinfo where softid=" + condition.softid + " and branch_jg='" + EscapeSql(condition.branch_jg) + "' and cb_type='2' ");
            return DBHelperMySQL.QueryTable(Utils.ToStringEx(strSql));
        }

        public PageQueryResult GetHCInfoDate(HCModel.pos_hcflow condition)
        {
            PageQueryParam pageParam = new PageQueryParam();
            StringBuilder strWhere = new StringBuilder();
            string getitemname = string.Empty;

            pageParam.iPageIndex = condition.iPageIndex;
            pageParam.iPageSize = condition.iPageSize;
            pageParam.sFiled = "*";

            // A search text matches sub-number or barcode exactly, and item name or py_code as a
            // substring.
            if (!string.IsNullOrEmpty(condition.item_name))
            {
                getitemname = string.Format(" and (  b.item_subno ='{0}' or b.item_barcode ='{0}' or b.item_name  like'%{0}%' or b.py_code  like'%{0}%') ", EscapeSql(condition.item_name));
            }

            // Min is the number of minutes since the flow row was posted. addfood_flag is '1' when
            // the row was posted more than 5 minutes after the bill was opened: a bill opened at
            // 12:00 with a row posted at 12:10, read at 12:30, gives 30 − 20 = 10, so '1'. When
            // the bill exists only in pos_master_bak, d.oper_date is null and the flag is '0'.
            // pos_memo is taken from the live master and falls back to the backup.
            string table = @"(select a.*,b.item_name,ifnull(d.pos_memo,ba.pos_memo) as pos_memo,TIMESTAMPDIFF(Minute,po_time,now())as `Min`
                                ,case when (TIMESTAMPDIFF(Minute,d.oper_date,now())- TIMESTAMPDIFF(Minute,po_time,now()))>5 then '1' else '0' end as addfood_flag
                                from pos_hcflow  as a 
                                inner join  bi_item as b on a.item_id=b.item_id 
                                left JOIN pos_master AS d ON a.sheet_no = d.sheet_no
                                left JOIN pos_master_bak AS ba ON a.sheet_no = ba.sheet_no
                                where a.sheet_no='" + EscapeSql(condition.sheet_no) + "' and a.dr_no='" + EscapeSql(condition.dr_no) + "' and cb_no='" + EscapeSql(condition.HCList[0].cb_no) + "' and b.softid='" + condition.softid + "' " + getitemname + " ) as a";
            pageParam.sTableName = table;
            // Rows are ordered by hc_status and then by cook_status descending and then by post
            // time, so unfinished rows come first.
            pageParam.sOverKey = " hc_status,cook_status desc,po_time";
            // strWhere is never filled, so all filtering sits inside the derived table and sWhere
            // is empty.
            pageParam.sWhere = Utils.ToStringEx(strWhere);

            return DalCommand.MySqlGetPageData(pageParam, false);
        }

        public PageQueryResult Select_HCInfoDate(HCModel.pos_hcflow condition)
        {
            PageQueryParam pageParam = new PageQueryParam();
            StringBuilder strWhere = new StringBuilder();
            string getitemname = string.Empty;

            pageParam.iPageIndex = condition.iPageIndex;
            pageParam.iPageSize = condition.iPageSize;
            pageParam.sFiled = "*";

            if (!string.IsNullOrEmpty(condition.item_name))
            {
                getitemname = string.Format(" and (  b.item_subno ='{0}' or b.item_barcode ='{0}' or b.item_name  like'%{0}%' or b.py_code  like'%{0}%') ", EscapeSql(condition.item_name));
            }
            string order = string.Empty;
            // For status "0" the order shows unfinished rows by cooking state and then by oldest
            // post; for any other status the rows are shown by finish time, newest first.
            if (condition.hc_status == "0")
            {
                order = " hc_status,cook_status desc,po_time";
            }
            else
            {
                order = " hc_time desc";
            }
            // Only status "1" selects finished rows; "0" and any other value select all rows whose
            // hc_status is not '1'.
            string status = " hc_status!='1' ";
            if (condition.hc_status == "1")
            {
                status = " hc_status='1' ";
            }
            // The desk join accepts either an exact dr_no or the part before the first underscore,
            // so "A01_2" matches desk "A01". The format slots are {0} the station code, {1}
            // softid, {2} the item filter and {3} the status condition, and the query covers all
            // sheets of that station, not one bill.
            string sql = string.Format(@"(select  a.*,c.dr_name,b.item_name,TIMESTAMPDIFF(Minute,po_time,now())as `Min`,ifnull(d.pos_memo,ba.pos_memo) as pos_memo,
                                                                        case when (TIMESTAMPDIFF(Minute,d.oper_date,now())- TIMESTAMPDIFF(Minute,po_time,now()))>5 then '1' else '0' end as addfood_flag
                                                                       from pos_hcflow  as a 
                                                                       inner join bi_item as b on a.item_id=b.item_id 
                                                                       inner join bi_deskroom as c on (a.dr_no=c.dr_no or substring(a.dr_no,1,instr(a.dr_no,'_')-1)=c.dr_no)
		                                                               left JOIN pos_master AS d ON a.sheet_no = d.sheet_no
		                                                               left JOIN pos_master_bak AS ba ON a.sheet_no = ba.sheet_no 
                                                                       where {3} 
                                                                       and cb_no='{0}' and b.softid='{1}' {2} ) as a  "
                                                                       , EscapeSql(condition.HCList[0].cb_no), condition.softid, getitemname, status);
            pageParam.sTableName = sql;
            pageParam.sOverKey = order;
            pageParam.sWhere = Utils.ToStringEx(strWhere);
            return DalCommand.MySqlGetPageData(pageParam, false);
        }
        public void DeleteHCInfo(HCModel.pos_hcflow condition)
        {
            List<CommandInfo> lstCmdinfo = new List<CommandInfo>();
            MySqlParameter[] parameters = {
                      new MySqlParameter("@updatetime", condition.updatetime),
             };
            // Deletes flow rows posted before midnight updatetime days ago: with 7, rows posted
            // earlier than the start of the day one week before today are removed.
            lstCmdinfo.Add(new CommandInfo(parameters, "delete from pos_hcflow where po_time<DATE_ADD(curdate(),INTERVAL -@updatetime day)"));
            DBHelperMySQL.ExecuteSqlTran(lstCmdinfo);

        }
        /// <summary>
        /// Builds a command, without running it, that marks every flow row of the sheet finished by
        /// setting hc_qty to sub_qty, status 1, the finish time and the operator.
        /// </summary>
        public CommandInfo Sheet_NoHC(int softid, string sheet_no, string oper_id)
        {
            // An empty sheet number returns a CommandInfo from the parameterless constructor
            // instead of the update.
            if (string.IsNullOrEmpty(sheet_no))
            {
                return new CommandInfo();
            }
            StringBuilder strSql = new StringBuilder();

            strSql.Append("update pos_hcflow set hc_qty=sub_qty,hc_status = 1,hc_time=now(),hc_oper=@hc_oper where sheet_no=@sheet_no ");
            MySqlParameter[] parameters = { 
                      new MySqlParameter("@sheet_no",MySqlDbType.VarChar,20),
                      new MySqlParameter("@hc_oper",MySqlDbType.VarChar,4),
             };

            parameters[0].Value = sheet_no;
            parameters[1].Value = oper_id;

            return new CommandInfo(parameters, Utils.ToStringEx(strSql));
        }
        #endregion

        /// <summary>
        /// 起菜回写状态
        /// </summary>
        /// <param name="posSaleParam"></param>
        /// <returns></returns>
        public bool QJ(PosSaleParam posSaleParam)
        {
            DalKitchenPrint printDal = new DalKitchenPrint();
            StringBuilder strSql = new StringBuilder();
            CommandInfo cmdinfo = null;
            List<CommandInfo> lstCmdinfo = new List<CommandInfo>();
            foreach (pos_detail posDetail in posSaleParam.details)
            {
                // Combo lines whose children print separately (is_itemcs "1" with csprn_flag "0")
                // and set lines (is_itemcs "2") are handled through their children; all other
                // lines are handled as a single row. posDetails must be non-null for the first
                // group.
                if ((posDetail.is_itemcs=="1"&&posDetail.csprn_flag=="0")||posDetail.is_itemcs=="2")
                {
                    #region 回写异动转态
                    for (int i = 0; i < posDetail.posDetails.Count; i++)
                    {
                        // Only children flagged isHCEdit are written; each update of the flow row
                        // and of pos_detailcs is keyed by child_sort and copies post_flag into the
                        // flow row's cook_status.
                        if (posDetail.posDetails[i].isHCEdit)
                        {
                            HCModel.pos_hcflow hcmodel = new HCModel.pos_hcflow();
                            hcmodel.sheet_no = posDetail.sheet_no;
                            hcmodel.sheet_sort = posDetail.posDetails[i].child_sort;
                            hcmodel.cook_status = posDetail.posDetails[i].post_flag;
                            lstCmdinfo.Add(Manager.HCManager.Update(hcmodel, false));
                            #region 回写单身转态
                            strSql = new StringBuilder();
                            strSql.Append("update pos_detailcs set ");
                            strSql.Append("post_flag=@post_flag");
                            strSql.Append(" where softid=@softid and sheet_no=@sheet_no and child_sort=@child_sort ");
                            MySqlParameter[] parameters = {
                                new MySqlParameter("@softid", MySqlDbType.Int32,4),
                                new MySqlParameter("@sheet_no", MySqlDbType.VarChar,20),
                                new MySqlParameter("@child_sort", MySqlDbType.Int32,10),
                                new MySqlParameter("@post_flag", MySqlDbType.VarChar,1)};
                            parameters[0].Value = posDetail.softid;
                            parameters[1].Value = posDetail.sheet_no;
                            parameters[2].Value = posDetail.posDetails[i].child_sort;
                            parameters[3].Value = posDetail.posDetails[i].post_flag;
                            cmdinfo = new CommandInfo(parameters, Utils.ToStringEx(strSql));
                            lstCmdinfo.Add(cmdinfo);
                            #endregion
                        }
                    }
                    #endregion

                }
                else
                {
                    #region 回写异动转态
                    // The flow row of a plain line is keyed by the line's sheet_sort.
                    HCModel.pos_hcflow model = new HCModel.pos_hcflow();
                    model.sheet_no = posDetail.sheet_no;
                    model.sheet_sort = posDetail.sheet_sort;
                    model.cook_status = posDetail.post_flag;
                    lstCmdinfo.Add(Manager.HCManager.Update(model, false));
                    #endregion


                    #region 回写单身转态
                    strSql = new StringBuilder();
                    strSql.Append("update pos_detail set ");
                    strSql.Append("post_flag=@post_flag,sign_time=@Newsign_time");
                    // The sign_time condition makes the update apply only if the stored stamp
                    // still equals the one the client read; the row then gets a fresh stamp, so a
                    // second writer holding the old stamp matches no row.
                    strSql.Append(" where softid=@softid and sheet_no=@sheet_no and sheet_sort=@sheet_sort and sign_time=@sign_time ");
                    MySqlParameter[] parameters = {
                    new MySqlParameter("@softid", MySqlDbType.Int32,4),
                    new MySqlParameter("@sheet_no", MySqlDbType.VarChar,20),
                    new MySqlParameter("@sheet_sort", MySqlDbType.Int32,10),
                    new MySqlParameter("@post_flag", MySqlDbType.VarChar,1),
                    new MySqlParameter("@Newsign_time", MySqlDbType.VarChar,13),
                    new MySqlParameter("@sign_time", MySqlDbType.VarChar,13)};
                    parameters[0].Value = posDetail.softid;
                    parameters[1].Value = posDetail.sheet_no;
                    parameters[2].Value = posDetail.sheet_sort;
                    parameters[3].Value = posDetail.post_flag;
                    parameters[4].Value = JsonHelp.GetTimeStamp();
                    parameters[5].Value = posDetail.sign_time;
                    cmdinfo = new CommandInfo(parameters, Utils.ToStringEx(strSql));
                    lstCmdinfo.Add(cmdinfo);
                    #endregion
                }
           }

            // Kitchen slips for the serving change are queued after all status updates.
            lstCmdinfo.AddRange(Manager.KitchenPrint.GetPrintCook(posSaleParam, PrintType.QJ, false));
            if (posSaleParam.QJPrintTotalOrder)
            {
                // The first line's dr_no is overwritten with the master's desk before the total
                // order is built; an empty detail list skips this.
                if (posSaleParam.details.Count>0)
                {
                    posSaleParam.details[0].dr_no = posSaleParam.master.dr_no;
                }
                lstCmdinfo.AddRange(Manager.KitchenPrint.GetPrintTotalCook(posSaleParam, PrintType.RestOrder));
            }

            // On failure the whole command list is logged as JSON before false is returned.
            bool iReault = DBHelperMySQL.NewExecuteSqlTran(lstCmdinfo);
            if (!iReault)
            {
                Log.WriteDebug(JsonHelp.ToString(lstCmdinfo));
            }
            return iReault;
        }

        /// <summary>
        /// 取过全做的厨打订单
        /// 根据厨打打印全部
        /// </summary>
        /// <param name="posSaleParam"></param>
        /// <returns></returns>
        private List<PosSaleParam> GetCDJQ(PosSaleParam posSaleParam)
        {
            List<PosSaleParam> lstPosSaleQJ = new List<PosSaleParam>();
            PosSaleParam posSaleParam1 = new PosSaleParam();
            PosSaleParam posSaleParam2 = new PosSaleParam();

            List<pos_detail> details = new List<pos_detail>();
            List<pos_detail> details1 = new List<pos_detail>();

            // Each detail goes to one of two groups: details holds lines already posted (post_flag
            // "1") and details1 holds lines still to post. posSaleParam.details must be non-null
            // when posSaleParam is not.
            if (posSaleParam != null && posSaleParam.details.Count > 0)
            {
                for (int i = 0; i < posSaleParam.details.Count; i++)
                {
                    //主菜并且是收单位
                    if ((posSaleParam.details[i].is_itemcs == "0" && posSaleParam.details[i].post_flag == "1")
                       || (posSaleParam.details[i].is_itemcs == "1" && posSaleParam.details[i].csprn_flag == "1" && posSaleParam.details[i].post_flag == "1"))
                    {
                        details.Add(posSaleParam.details[i]);
                        continue;
                    }
                    // Any other combo or set line is split by each child's post_flag: a set with
                    // children flagged "1", "0", "0" yields one value from Utils.CopyValue with
                    // one child in details and another with two children in details1.
                    if (posSaleParam.details[i].is_itemcs != "0")
                    {
                        pos_detail posdet = new pos_detail();
                        List<pos_detailcs> pc = new List<pos_detailcs>();

                        pos_detail posdet1 = new pos_detail();
                        List<pos_detailcs> pc1 = new List<pos_detailcs>();
                        foreach (var item in posSaleParam.details[i].posDetails)
                        {
                            if (item.post_flag == "1")
                            {
                                pc.Add(item);
                            }
                            else
                            {
                                pc1.Add(item);
                            }
                        }
                        if (pc.Count > 0)
                        {
                            // The value from Utils.CopyValue gets its own posDetails list, so each
                            // group carries only its children; a group that would have no children
                            // gets no entry.
                            posdet = Utils.CopyValue(posSaleParam.details[i]);
                            posdet.posDetails = pc;
                            details.Add(posdet);
                        }
                        if (pc1.Count > 0)
                        {
                            posdet1 = Utils.CopyValue(posSaleParam.details[i]);
                            posdet1.posDetails = pc1;
                            details1.Add(posdet1);
                        }
                        continue;
                    }
                    // Only plain items not yet posted reach this line.
                    details1.Add(posSaleParam.details[i]);
                }
            }
            // Each non-empty group becomes its own parameter object, Ttype "0" for posted and "1"
            // for not yet posted; the result holds zero, one or two entries in that order.
            if (details.Count > 0)
            {
                posSaleParam1 = Utils.CopyValue(posSaleParam);
                posSaleParam1.details = details;
                posSaleParam1.Ttype = "0";
                lstPosSaleQJ.Add(posSaleParam1);
            }
            if (details1.Count > 0)
            {
                posSaleParam2 = Utils.CopyValue(posSaleParam);
                posSaleParam2.details = details1;
                posSaleParam2.Ttype = "1";
                lstPosSaleQJ.Add(posSaleParam2);
            }
            return lstPosSaleQJ;
        }
    }
}
