/*
 * Saves an order sent from a mobile or ordering device and queues its kitchen-print work, all in
 * one MySQL transaction. IOSAndroidInsert first checks that the desk can take the order and that
 * the sheet is not paid. It then builds one list of commands: new dishes with their sub-dishes,
 * kitchen-flow rows and tastes, or return, gift and price edits on existing dishes, followed by
 * the sheet master, desk statuses, stock use and print jobs. Nothing is written until
 * NewExecuteSqlTran runs that list at the end, so an early return leaves the database untouched.
 * GetReturnPrint narrows a sale to returned quantities for a return slip, GetSQl renders commands
 * as log text, and O2O_CookPrint rebuilds kitchen prints for a sheet that is already saved.
 */
using System;
using System.Text;
using System.Data;
using System.Collections.Generic;
using MILELOR.Food.DAL.Interface;
using MILELOR.Food.DAL.ItemStock;
using MILELOR.Food.DAL.System;
using MILELOR.Food.Model;
using MILELOR.Food.Model.HCModel;
using MILELOR.Food.Model.PrintModel;
using MILELOR.Food.Model.Static;
using MILELOR.Utility;
using MILELOR.DBUtility;

namespace MILELOR.Food.DAL.PosSale
{
    /// <summary>
    /// 点菜落单逻辑层
    /// </summary>
    public partial class DalPosSale:PosSaleCommon, IDalPosSale
    {
        /// <summary>
        /// 获取打印数据
        /// </summary>
        /// <param name="posSaleParam"></param>
        /// <param name="isRetDesk">是否退整桌数据</param>
        /// <returns></returns>
        private PosSaleParam GetReturnPrint(PosSaleParam posSaleParam, bool isRetDesk = false)
        {
            // This stays an empty PosSaleParam unless at least one detail qualifies, so callers
            // get a param with no copied master when nothing was returned.
            PosSaleParam posPrint = new PosSaleParam();
            List<pos_detail> lstpos_detail = new List<pos_detail>();
            if (posSaleParam != null && posSaleParam.details.Count > 0)
            {
                for (int i = 0; i < posSaleParam.details.Count; i++)
                {
                    // sub_qty goes through Utils.ToDecimal, while ret_qty is already a decimal and
                    // is used as it is.
                    decimal cal = Utils.ToDecimal(posSaleParam.details[i].sub_qty);
                    // Whole-desk mode keeps what is still left of each dish. For sub_qty 3 and
                    // ret_qty 1, re_qty is 2, and a child with cs_qty 0.5 becomes 1.0.
                    if (isRetDesk)
                    {
                        decimal re_qty = cal - posSaleParam.details[i].ret_qty;
                        if (re_qty > 0)
                        {
                            if (posSaleParam.details[i].posDetails != null && posSaleParam.details[i].posDetails.Count > 0)
                            {
                                // Child quantities and the detail itself are changed in place on
                                // the caller's objects, so cs_qty turns from a per-unit amount
                                // into a total. A second call on the same param multiplies it
                                // again.
                                foreach (pos_detailcs pdc in posSaleParam.details[i].posDetails)
                                {
                                    pdc.cs_qty = re_qty * Utils.ToDecimal(pdc.cs_qty);
                                }
                            }
                            // sub_qty is overwritten with the remaining quantity, and the detail
                            // is flagged as edited so print builders treat it as a change.
                            posSaleParam.details[i].sub_qty = re_qty;
                            posSaleParam.details[i].isEdit = true;
                            lstpos_detail.Add(posSaleParam.details[i]);
                        }
                    }
                    else
                    {
                        // Otherwise only edited details that have something returned are kept, and
                        // their quantity becomes the returned quantity. ret_qty 2 with a child
                        // cs_qty of 0.5 gives sub_qty 2 and cs_qty 1.
                        if (posSaleParam.details[i].isEdit)
                        {
                            decimal renum = posSaleParam.details[i].ret_qty;//退数量
                            if (renum > 0)
                            {
                                if (posSaleParam.details[i].posDetails != null && posSaleParam.details[i].posDetails.Count > 0)
                                {
                                    foreach (pos_detailcs pdc in posSaleParam.details[i].posDetails)
                                    {
                                        pdc.cs_qty = renum * Utils.ToDecimal(pdc.cs_qty);
                                    }
                                }
                                posSaleParam.details[i].sub_qty = renum;
                                lstpos_detail.Add(posSaleParam.details[i]);
                            }
                        }
                    }
                }
            }
            if (lstpos_detail.Count > 0)
            {
                // The master and other fields come from Utils.CopyValue of the input, and the
                // detail list is then replaced by the filtered one, so the print sees only the
                // selected dishes.
                posPrint = Utils.CopyValue<PosSaleParam, PosSaleParam>(posSaleParam);
                posPrint.details = lstpos_detail;
            }

            return posPrint;
        }

        /// <summary>
        /// IOS和android通用落单
        /// </summary>
        /// <param name="posSaleParam"></param>
        /// <param name="sErrCode"></param>
        /// <param name="Find"></param>
        /// <returns></returns>
        public List<bi_itemnothingParam> IOSAndroidInsert(PosSaleParam posSaleParam, out string sErrCode, bool Find = true)
        {
            // "1000" stays the code on success. Later steps replace it with 1003 (desk check
            // failed), 1004 (the sheet has pay_status '02'), 1001 (stock short) or 1002
            // (transaction failed).
            sErrCode = "1000";
            List<bi_itemnothingParam> lstItenNothin = new List<bi_itemnothingParam>();
            DalItemNothing itemNothing = new DalItemNothing();
            StringBuilder sbSQL = new StringBuilder();
            CommandInfo comm = null;
            PrintType Ttype = PrintType.追加或退菜厨打;
            // Every insert, update and print command is appended to lstMode, and nothing runs
            // until the single transaction near the end, so the order of appends is the order of
            // execution.
            List<CommandInfo> lstMode = new List<CommandInfo>();
            DalKitchenPrint dbKitchen = new DalKitchenPrint();
            // IsPrintRefund starts true and turns false as soon as any detail takes the edit
            // branch. That switches the print step from the normal kitchen prints to a return
            // slip.
            bool IsPrintRefund = true;
            // One timestamp is shared by every detail's oper_date, the master insert and oper_txt,
            // so all rows from one call carry the same time.
            DateTime oper_dateBusi = DateTime.Now;//操作时间
            posSaleParam.master.order_type = "0";//订单类型：0 O2O订单；1主系统订单
            string tsec = string.Empty;//同桌AS键
            //校验是否能落单
            string errMsg;
            // This returns before anything is queued, so a failed desk check writes nothing.
            if (!Manager.DeskRoomStatusManager.CheckDeskRoomState(posSaleParam.master.softid, posSaleParam.master.sheet_no, posSaleParam.master.dr_no, out errMsg))
            {
                sErrCode = "1003";
                return lstItenNothin;
            }
            //单据付款状态判断
            DataTable dt = DBHelperMySQL.QueryTable("select pay_status from pos_master where sheet_no='" + MySql.Data.MySqlClient.MySqlHelper.EscapeString(posSaleParam.master.sheet_no ?? string.Empty) + "' and pay_status='02' ");
            if (dt != null && dt.Rows.Count > 0)
            {
                sErrCode = "1004";
                return lstItenNothin;
            }
            //查询同桌台
            List<bi_deskroom_statusParam> lstdr = Manager.DeskRoomStatusManager.GetdrnoToModel(posSaleParam.softid, posSaleParam.BranchNo, posSaleParam.master.dr_no);
            List<pos_detailtaste> lstpt = new List<pos_detailtaste>();//口味list

            foreach (pos_detail item in posSaleParam.details)
            {
                item.oper_date = oper_dateBusi;
                Log.WriteDebug(typeof(DalPosSale), " 落单-明细：" + item.isNew + "," + posSaleParam.IsSave + "," + item.sell_way);
                // Only new dishes on a save are inserted. A detail that is not new, or any detail
                // when IsSave is false, falls to the edit branch if isEdit is set and is otherwise
                // skipped.
                if (item.isNew && posSaleParam.IsSave)
                {
                    switch (item.sell_way)
                    {
                        // sell_way "B" queues nothing for the detail, while "C" and every other
                        // value take the insert path.
                        case "B":
                            break;
                        case "C":
                        default:
                            DateTime dtBusi = DateTime.Now;
                            string dtBusiyyyyMMdd = dtBusi.ToString("yyyyMMdd");
                            string strHHmmss = string.Empty;
                            // The date string starts as today and is passed by reference, so
                            // GetOperDate can replace it before it picks the day whose sheet sort
                            // sequence is used.
                            Manager.MasterManager.GetOperDate(posSaleParam.master.softid, posSaleParam.master.sheet_no, ref dtBusiyyyyMMdd, ref strHHmmss);
                            int sheetSort = Manager.DetailManager.GetsheetSort(posSaleParam.master.softid, posSaleParam.master.branch_jg, dtBusiyyyyMMdd);
                            // The detail is added with the new sheetSort before item.sheet_sort is
                            // overwritten at the end of this case, because the print and taste
                            // matching below still read the client's sort.
                            comm = Manager.DetailManager.Add(item, sheetSort);
                            if (comm != null)
                                lstMode.Add(comm);
                            if (item.posDetails != null && item.posDetails.Count > 0)
                            {
                                int j = 1;
                                Log.WriteDebug(typeof(DalPosSale), " 落单-明细-子菜：" + item.posDetails.Count);
                                foreach (pos_detailcs item1 in item.posDetails)
                                {
                                    int sheetSort1 = sheetSort;
                                    // Child sorts derive from the parent's: the first child gets
                                    // sheetSort times StaticModel.Sort plus 1, the next plus 2,
                                    // and so on, so the children of one dish sort together under
                                    // it.
                                    sheetSort1 = sheetSort1 * StaticModel.Sort + j;
                                    j++;
                                    // The child is stored with both the parent's sheetSort and its
                                    // own derived sort.
                                    comm = Manager.DetailcsManager.Add(item1, sheetSort, sheetSort1);
                                    if (comm != null)
                                        lstMode.Add(comm);
                                    #region 厨打
                                    if (!posSaleParam.IsPrint)
                                    {
                                        // && binds tighter than ||, so sub-dishes print when
                                        // csprn_flag is "0" and is_itemcs is "1", or whenever
                                        // is_itemcs is "2" whatever csprn_flag holds.
                                        if (item.csprn_flag == "0" && item.is_itemcs == "1" || item.is_itemcs == "2")
                                        {
                                            #region 子菜
                                            int _flow_id = 1;
                                            // One kitchen-flow number and flow id are taken per
                                            // child. They are shared by the rows for every cook
                                            // room the child maps to.
                                            string _hc_number = Manager.HCManager.GetHC_Number(posSaleParam.softid, ref _flow_id);
                                            List<bi_cookroomParam> lstbi_cookroomParamodel = Manager.CookroomSetupManager.GetCb_No(posSaleParam.softid, item1.child_id, posSaleParam.BranchNo);
                                            // One pos_hcflow row is queued per cook room returned
                                            // for the child, and an empty list queues none.
                                            for (int i = 0; i < lstbi_cookroomParamodel.Count; i++)
                                            {
                                                pos_hcflow pos_hcmodel = new pos_hcflow();
                                                pos_hcmodel.HCList = new List<bi_cookroomParam>();
                                                pos_hcmodel.HCList.Add(new bi_cookroomParam { cb_no = lstbi_cookroomParamodel[i].cb_no, softid = posSaleParam.softid });
                                                pos_hcmodel.hc_no = _hc_number;
                                                pos_hcmodel.jh_no = posSaleParam.master.jh_no;
                                                pos_hcmodel.flow_id = _flow_id;
                                                pos_hcmodel.sheet_no = item1.sheet_no;
                                                pos_hcmodel.dr_no = item.dr_no;
                                                pos_hcmodel.item_id = item1.child_id;
                                                // The printed quantity is the per-unit child
                                                // quantity times the dishes ordered: cs_qty 2 on a
                                                // dish ordered 3 times gives 6.
                                                pos_hcmodel.sub_qty = item1.cs_qty * item.sub_qty;
                                                pos_hcmodel.po_time = item.oper_date;
                                                pos_hcmodel.sheet_sort = sheetSort1;
                                                pos_hcmodel.teste_txt = string.Empty;
                                                pos_hcmodel.man_nums = posSaleParam.saleDesk.man_nums;
                                                if (posSaleParam.posTastes != null && posSaleParam.posTastes.Count > 0)
                                                {
                                                    foreach (pos_detailtaste ptst in posSaleParam.posTastes)
                                                    {
                                                        // The match is on the taste's item and on child_sort:
                                                        // the sub-dish's own client-side sort, before it is
                                                        // renumbered below.
                                                        if (pos_hcmodel.item_id == ptst.item_id && item1.child_sort == ptst.sheet_sort)
                                                        {
                                                            // Each matching taste text is appended with a
                                                            // trailing comma, so two tastes a and b give "a,b,".
                                                            pos_hcmodel.teste_txt += ptst.teste_txt + ",";
                                                        }
                                                    }
                                                }
                                                pos_hcmodel.hasten_nums = 0;
                                                pos_hcmodel.hc_status = "0";
                                                pos_hcmodel.cook_status = item1.post_flag == null ? "0" : item1.post_flag;//添加子菜的口味子菜0，非子菜用主菜1
                                                pos_hcmodel.item_memo = item.sale_memo;
                                                pos_hcmodel.item_size = item.item_size;
                                                lstMode.Add(Manager.HCManager.Add(pos_hcmodel));
                                            }
                                            #endregion
                                        }
                                    }
                                    #endregion
                                    #region 口味
                                    // Child tastes are matched on sheet_no and the client's
                                    // child_sort, then moved to the derived sort.
                                    if (posSaleParam.posTastes != null && posSaleParam.posTastes.Count > 0)
                                    {
                                        foreach (pos_detailtaste ptst in posSaleParam.posTastes)
                                        {
                                            if (item1.sheet_no == ptst.sheet_no && item1.child_sort == ptst.sheet_sort)
                                            {
                                                pos_detailtaste model = new pos_detailtaste();
                                                // model is the same object as the entry in
                                                // posTastes, so softid and sheet_sort are rewritten
                                                // on the input list itself, and the new
                                                // pos_detailtaste is discarded.
                                                model = ptst;
                                                model.softid = posSaleParam.softid;
                                                model.sheet_sort = sheetSort1;
                                                lstpt.Add(model);
                                            }
                                        }
                                    }
                                    #endregion
                                    // These are written only after this child's print and taste
                                    // matching, which rely on the old child_sort.
                                    item1.sheet_sort = sheetSort;
                                    item1.child_sort = sheetSort1;
                                }
                            }
                            #region 厨打
                            if (!posSaleParam.IsPrint)
                            {
                                // By the same precedence, the main dish prints when csprn_flag is
                                // "1" and is_itemcs is "1", or whenever is_itemcs is "0".
                                if (item.csprn_flag == "1" && item.is_itemcs == "1" || item.is_itemcs == "0")//子菜方式不打，打主菜
                                {
                                    #region 主菜
                                    int _flow_id = 1;
                                    string _hc_number = Manager.HCManager.GetHC_Number(item.softid, ref _flow_id);
                                    List<bi_cookroomParam> lstbi_cookroomParamodel = Manager.CookroomSetupManager.GetCb_No(posSaleParam.softid, item.item_id, posSaleParam.BranchNo);
                                    for (int i = 0; i < lstbi_cookroomParamodel.Count; i++)
                                    {
                                        pos_hcflow pos_hcmodel = new pos_hcflow();
                                        pos_hcmodel.HCList = new List<bi_cookroomParam>();
                                        pos_hcmodel.HCList.Add(new bi_cookroomParam { cb_no = lstbi_cookroomParamodel[i].cb_no, softid = posSaleParam.softid });
                                        pos_hcmodel.hc_no = _hc_number;
                                        pos_hcmodel.softid = posSaleParam.softid;
                                        pos_hcmodel.jh_no = posSaleParam.master.jh_no;
                                        pos_hcmodel.flow_id = _flow_id;
                                        pos_hcmodel.sheet_no = item.sheet_no;
                                        pos_hcmodel.dr_no = item.dr_no;
                                        pos_hcmodel.item_id = item.item_id;
                                        // The main dish prints its own sub_qty, with no child
                                        // scaling.
                                        pos_hcmodel.sub_qty = item.sub_qty;
                                        pos_hcmodel.po_time = item.oper_date;
                                        pos_hcmodel.sheet_sort = sheetSort;
                                        pos_hcmodel.teste_txt = string.Empty;
                                        pos_hcmodel.man_nums = posSaleParam.saleDesk.man_nums;
                                        // As in the sub-dish branch, posTastes is
                                        // null-checked here.
                                        if (posSaleParam.posTastes != null)
                                        foreach (pos_detailtaste ptst in posSaleParam.posTastes)
                                        {
                                            if (pos_hcmodel.item_id == ptst.item_id && item.sheet_sort == ptst.sheet_sort)
                                            {
                                                pos_hcmodel.teste_txt += ptst.teste_txt + ",";
                                            }
                                        }
                                        pos_hcmodel.hasten_nums = 0;
                                        pos_hcmodel.hc_status = "0";
                                        pos_hcmodel.cook_status = item.post_flag == null ? "0" : item.post_flag;//添加子菜的口味子菜0，非子菜用主菜1
                                        pos_hcmodel.item_memo = item.sale_memo;
                                        pos_hcmodel.item_size = item.item_size;
                                        lstMode.Add(Manager.HCManager.Add(pos_hcmodel));
                                    }
                                    #endregion
                                }
                            }
                            #endregion
                            #region 口味
                            // Main-dish tastes are matched on sheet_no and the old item.sheet_sort
                            // and moved to the new sheetSort. The entry in posTastes is modified
                            // in place, as in the child branch.
                            if (posSaleParam.posTastes != null && posSaleParam.posTastes.Count > 0)
                            {
                                foreach (pos_detailtaste ptst in posSaleParam.posTastes)
                                {
                                    if (item.sheet_no == ptst.sheet_no && item.sheet_sort == ptst.sheet_sort)
                                    {
                                        pos_detailtaste model = new pos_detailtaste();
                                        model = ptst;
                                        model.softid = posSaleParam.softid;
                                        model.sheet_sort = sheetSort;
                                        lstpt.Add(model);
                                    }
                                }
                            }
                            #endregion
                            // From here on the detail carries the server sheet sort.
                            item.sheet_sort = sheetSort;
                            break;
                    }
                }
                else if (item.isEdit)
                {
                    Log.WriteDebug("开始安卓落单后退菜赠送改价事件");
                    IsPrintRefund = false;
                    // Only one edit is applied per detail, tested in this order: a return when
                    // ret_qty is positive, else a gift when give_qty is non-zero, else a price
                    // edit when spec_type is "10".
                    if (item.ret_qty > 0)
                    {
                        comm = Manager.DetailManager.Retire(item);
                        if (comm != null)
                            lstMode.Add(comm);


                        #region 厨打后同步更新厨打流程表
                        // Kitchen-flow rows follow the dish's print mode, with the same precedence
                        // as the insert branch: one row per child in sub-dish mode, otherwise one
                        // row for the dish.
                        if (item.is_itemcs == "1" && item.csprn_flag == "0" || item.is_itemcs == "2")
                        {
                            for (int i = 0; i < item.posDetails.Count; i++)
                            {
                                // When the detail's sub_qty is 0, each child's flow row is
                                // deleted, but only if a count query finds one. Otherwise the row
                                // is updated to sub_qty times cs_qty (2 dishes with cs_qty 3 gives
                                // 6) and marked for re-print.
                                if (item.sub_qty == 0)
                                {
                                    pos_hcflow hcmode = new pos_hcflow();
                                    hcmode.softid = posSaleParam.master.softid;
                                    hcmode.sheet_no = item.sheet_no;
                                    hcmode.sheet_sort = item.posDetails[i].child_sort;

                                    string sqlCnt = string.Format("select Count(1) from pos_hcflow where sheet_sort='{0}' and sheet_no='{1}'", hcmode.sheet_sort, MySql.Data.MySqlClient.MySqlHelper.EscapeString(hcmode.sheet_no ?? string.Empty));
                                    if (Utils.ToIntEx(DBUtility.DBHelperMySQL.GetSingle(sqlCnt)) > 0)
                                    {
                                        lstMode.Add(Manager.HCManager.Delete(hcmode));
                                    }
                                }
                                else
                                {
                                    pos_hcflow hcmode = new pos_hcflow();
                                    hcmode.softid = posSaleParam.master.softid;
                                    hcmode.sheet_no = item.sheet_no;
                                    hcmode.sheet_sort = item.posDetails[i].child_sort;
                                    hcmode.sub_qty = item.sub_qty * item.posDetails[i].cs_qty;
                                    hcmode.cook_status = "4";//厨打状态为重新厨打
                                    lstMode.Add(Manager.HCManager.Update(hcmode, false));
                                }
                            }
                        }
                        else
                        {
                            // Same rule for the whole dish: delete its flow row when one exists
                            // and sub_qty is 0, else update it to sub_qty and mark it for
                            // re-print.
                            if (item.sub_qty == 0)
                            {
                                pos_hcflow hcmode = new pos_hcflow();
                                hcmode.softid = posSaleParam.master.softid;
                                hcmode.sheet_no = item.sheet_no;
                                hcmode.sheet_sort = item.sheet_sort;
                                string sqlCnt = string.Format("select Count(1) from pos_hcflow where sheet_sort='{0}' and sheet_no='{1}'", hcmode.sheet_sort, MySql.Data.MySqlClient.MySqlHelper.EscapeString(hcmode.sheet_no ?? string.Empty));
                                if (Utils.ToIntEx(DBUtility.DBHelperMySQL.GetSingle(sqlCnt)) > 0)
                                {
                                    lstMode.Add(Manager.HCManager.Delete(hcmode));
                                }
                            }
                            else
                            {
                                pos_hcflow hcmode = new pos_hcflow();
                                hcmode.softid = posSaleParam.master.softid;
                                hcmode.sheet_no = item.sheet_no;
                                hcmode.sheet_sort = item.sheet_sort;
                                hcmode.sub_qty = item.sub_qty;
                                hcmode.cook_status = "4";//厨打状态为重新厨打
                                lstMode.Add(Manager.HCManager.Update(hcmode, false));
                            }
                        }
                        #endregion
                        Log.WriteDebug("安卓落单后退菜");
                    }
                    else if (item.give_qty != 0)
                    {
                        Log.WriteDebug("安卓落单后赠送Model：" + JsonHelp.ToString(item));
                        // A gift can need several commands, and all are appended. Their SQL and
                        // parameters are logged through GetSQl.
                        List<CommandInfo> lisComm = Manager.DetailManager.GiveList(item);
                        lstMode.AddRange(lisComm);
                        Log.WriteDebug("安卓落单后赠送,赠送数据：" + GetSQl(lisComm));
                    }
                    else if (item.spec_type == "10")
                    {
                        comm = Manager.DetailManager.EditItemPrice(item);
                        if (comm != null)
                            lstMode.Add(comm);
                    }
                    Log.WriteDebug("结束安卓落单后退菜赠送改价事件");
                }
            }
            // Tastes collected from new dishes and their children are queued after all detail and
            // flow rows.
            if (lstpt != null && lstpt.Count > 0)
            {
                foreach (pos_detailtaste item in lstpt)
                {
                    comm = Manager.DetailtasteManager.Add(item);
                    if (comm != null)
                        lstMode.Add(comm);
                }
            }
            posSaleParam.master.oper_txt = oper_dateBusi.ToString("yyyyMMdd");
            // The master is inserted the first time this sheet is saved and updated on later
            // calls. The existence check uses posSaleParam.sheetNo, while the row carries
            // master.sheet_no.
            if (!Manager.MasterManager.Exist(posSaleParam.softid, posSaleParam.sheetNo))
            {
                comm = Manager.MasterManager.Add(posSaleParam.master, oper_dateBusi);
                if (comm != null)
                    lstMode.Add(comm);
            }
            else
            {
                comm = Manager.MasterManager.Update(posSaleParam.master, false, false);
                if (comm != null)
                    lstMode.Add(comm);
            }
            // The main desk status row is tied to this sheet and set to "FC".
            posSaleParam.saleDesk.sheet_no = posSaleParam.master.sheet_no;
            posSaleParam.saleDesk.desk_status = "FC";
            posSaleParam.saleDesk.softid = posSaleParam.master.softid;
            posSaleParam.saleDesk.dr_no = posSaleParam.master.dr_no;
            comm = Manager.DeskRoomStatusManager.Update(posSaleParam.saleDesk, false);
            if (comm != null)
                lstMode.Add(comm);

            if (lstdr != null && lstdr.Count > 0)
            {
                foreach (bi_deskroom_statusParam item in lstdr)
                {
                    // Each linked desk keeps its own sheet_no and sign_time and gets the same "FC"
                    // status.
                    pos_saledesk model = new pos_saledesk { sheet_no = item.sheet_no, desk_status = "FC", softid = item.softid, dr_no = item.dr_no, sign_time = item.sign_time };


                    comm = Manager.DeskRoomStatusManager.Update(model, false);
                    if (comm != null)
                        lstMode.Add(comm);
                }
            }

            DalSystem dbsystem = new DalSystem();
            List<bi_itemnothingParam> lstAllNothing = new List<bi_itemnothingParam>();
            // When Find is false, the whole stock step is skipped.
            if (Find)
            {
                // Item limits are loaded only when the cmbItemNothing setting equals "不允许销售".
                // Otherwise lstAllNothing stays empty, every Find below returns null, and no stock
                // command is queued.
                if (Utils.ToStringEx(Manager.System.LocalGetModel(posSaleParam.softid, posSaleParam.BranchNo, "cmbItemNothing")) == "不允许销售")
                {
                    lstAllNothing = itemNothing.GetAll(posSaleParam.softid);
                }
                // Only orders whose pos_frm is IOS, contains ANDROID (both compared upper-cased)
                // or is exactly "DCB" are stock-checked.
                if (posSaleParam.master.pos_frm.ToUpper() == "IOS" || posSaleParam.master.pos_frm.ToUpper().Contains("ANDROID")||(posSaleParam.master.pos_frm == "DCB"))
                {
                    foreach (pos_detail model in posSaleParam.details)
                    {
                        if (posSaleParam.IsSave)
                        {
                            // stockQty is the ordered quantity for a new dish and minus the
                            // returned quantity for an edited one. When both flags are set the
                            // edit wins, and with neither it stays 0.
                            decimal stockQty = 0;
                            if (model.isNew)
                            {
                                stockQty = Utils.ToDecimal(model.sub_qty);
                            }
                            if (model.isEdit)
                            {
                                stockQty = -Utils.ToDecimal(model.ret_qty);
                            }
                            // Dishes made of children are checked per child, and each child uses
                            // the dish's stockQty as it is, not scaled by cs_qty.
                            if (model.itemcs_flag == "1" && model.posDetails != null && model.posDetails.Count > 0)
                            {
                                for (int i = 0; i < model.posDetails.Count; i++)
                                {
                                    bi_itemnothingParam lstitem = lstAllNothing.Find(x => { return x.item_id == Utils.ToIntEx(model.posDetails[i].child_id); });
                                    if (lstitem != null)
                                    {
                                        // A positive quantity above odd_qty records the limit item
                                        // and sets 1001, so ordering 3 with odd_qty 2 fails.
                                        // Returns have a negative stockQty, always pass, and are
                                        // queued as negative use.
                                        if (lstAllNothing.Count > 0 && stockQty > 0 && stockQty > lstitem.odd_qty)
                                        {
                                            sErrCode = "1001";
                                            lstItenNothin.Add(lstitem);
                                            // This continue moves on to the next child only, so
                                            // the other children and dishes are still checked.
                                            continue;
                                        }
                                        bi_itemnothingParam lsitn = new bi_itemnothingParam { item_id = Utils.ToIntEx(model.posDetails[i].child_id), use_qty = stockQty, softid = posSaleParam.softid, branch_jg = posSaleParam.BranchNo };
                                        lstMode.Add(Manager.ItemNothing.StrUpdate(lsitn));
                                        continue;
                                    }
                                }
                            }
                            else
                            {
                                // Plain dishes are checked by their own item_id.
                                bi_itemnothingParam lstitem = lstAllNothing.Find(x => { return x.item_id == Utils.ToIntEx(model.item_id); });
                                if (lstitem != null)
                                {
                                    if (lstAllNothing.Count > 0 && stockQty > 0 && stockQty > lstitem.odd_qty)
                                    {
                                        sErrCode = "1001";
                                        lstItenNothin.Add(lstitem);
                                        continue;
                                    }
                                    bi_itemnothingParam lsitn = new bi_itemnothingParam { item_id = Utils.ToIntEx(model.item_id), use_qty = stockQty, softid = posSaleParam.softid, branch_jg = posSaleParam.BranchNo };
                                    lstMode.Add(Manager.ItemNothing.StrUpdate(lsitn));
                                    continue;
                                }

                            }
                        }
                    }
                }
            }
            // Any shortage returns the short items before the transaction, so none of the queued
            // detail, master, desk or stock commands run.
            if (lstItenNothin.Count > 0)
                return lstItenNothin;

            // The normal kitchen prints are built only when no detail was edited and IsPrint is
            // false.
            if (IsPrintRefund && !posSaleParam.IsPrint)
            {
                lstMode.AddRange(Manager.KitchenPrint.GetPrintTotalCook(posSaleParam, PrintType.合计厨打));

                #region 拆打厨打
                // GetCDJQ splits the sale into print groups. Ttype "0" groups get a prepare-meal
                // print (when IsPrepareMeal is set) and a 备菜单 print, and "1" groups get the Ttype
                // print plus a 提成厨打小票 print.
                List<PosSaleParam> lstPosCD = GetCDJQ(posSaleParam);
                if (lstPosCD.Count > 0)
                {
                    for (int i = 0; i < lstPosCD.Count; i++)
                    {
                        if (lstPosCD[i].Ttype == "0")
                        {
                            if (posSaleParam.IsPrepareMeal)
                            {
                                lstMode.AddRange(Manager.KitchenPrint.GetPrintPrepareMeal(lstPosCD[i]));
                            }
                            lstMode.AddRange(Manager.KitchenPrint.GetPrintCook(lstPosCD[i], PrintType.备菜单, false));
                        }
                        else if (lstPosCD[i].Ttype == "1")
                        {
                            lstMode.AddRange(Manager.KitchenPrint.GetPrintCook(lstPosCD[i], Ttype));
                            lstMode.AddRange(Manager.KitchenPrint.GetPrintCook(lstPosCD[i], PrintType.提成厨打小票, false));
                        }
                    }
                }
                #endregion
            }
            else if (!IsPrintRefund)
            {
                // Once any detail was edited, only a return slip is built. GetReturnPrint rewrites
                // quantities on posSaleParam's own details, after all the detail commands were
                // already queued.
                PosSaleParam posPrint = GetReturnPrint(posSaleParam, false);
                lstMode.AddRange(Manager.KitchenPrint.GetPrintCook(posPrint, PrintType.另起退菜单));
            }
            Log.WriteDebug(typeof(DalPosSale), " 保存数据");

            // Everything runs in one transaction. A failure only sets 1002, and the returned list
            // is still empty.
            if (!DBHelperMySQL.NewExecuteSqlTran(lstMode))
            {
                sErrCode = "1002";
            }
            // The Redis stock cache is reloaded whenever both flags are set, whether or not the
            // transaction succeeded.
            if (StaticModel.isRedis && StaticModel.IsLoadRedis)
            {
                redis.Load_Itemnothing(posSaleParam.softid, posSaleParam.BranchNo);
            }
            return lstItenNothin;
        }

        /// <summary>  
        /// 拼接Sql语句 
        /// </summary>  
        /// <param name="param"></param>  
        /// <returns></returns>  
        private string GetSQl(List<CommandInfo> param)
        {
            // Returns an empty string for a null or empty list. Otherwise it writes each command's
            // text on its own line, then each parameter's name and value on separate lines, then a
            // blank line after a command that has parameters.
            string strsql = string.Empty;
            if (param != null && param.Count > 0)
            {
                StringBuilder sb = new StringBuilder();
                foreach (CommandInfo m in param)
                {
                    sb.AppendLine(m.CommandText);
                    if (m.MyParameters != null && m.MyParameters.Length > 0)
                    {
                        foreach (var par in m.MyParameters)
                        {
                            sb.AppendLine(par.ParameterName);
                            sb.AppendLine(Utils.ToStringEx(par.Value));
                        }
                        sb.AppendLine("");
                    }
                }
                strsql = sb.ToString();
            }
            return strsql;
        }
        /// <summary>
        /// 生成厨打 
        /// </summary>
        /// <param name="posSaleParam"></param>
        /// <returns></returns>
        public BizResult O2O_CookPrint(PosSaleParam posSaleParam)
        {
            List<CommandInfo> comms = new List<CommandInfo>();
            BizResult result = new BizResult();
            DalKitchenPrint dbKitchen = new DalKitchenPrint();
            PrintType Ttype = PrintType.追加或退菜厨打;
            bool IsPrintRefund = true;
            // The print data comes from the stored sheet through GetSale. Only softid, sheetNo and
            // IsPrint are read from posSaleParam.
            PosSaleParam posSale = GetSale(posSaleParam.softid, posSaleParam.sheetNo);//查找数据库获取打印数据
            // softid is filled from the caller when the stored value is zero or less.
            if (posSale.softid <= 0)
                posSale.softid = posSaleParam.softid;
            // If the stored sheet has no details, the call fails with 1001 before any print master
            // is queried.
            if (posSale.details == null || posSale.details.Count <= 0)
            {
                ((IResult)result).bResult = false;
                result.sErrCode = "1001";
                result.sErrMsg = "生成厨打数据失败，查询菜品明细为空";
                return result;
            }
            if (posSale != null && posSale.master != null && posSale.details != null)
            {
                // This looks at print masters dated from ten days back to two days ahead. If any
                // already belongs to this sheet, the call fails with 1001, so the sheet is not
                // printed twice in that window.
                List<pos_printmasterParam> lstPrintMaster = Manager.PrintMaster.GetPrintMasterLst(new pos_printmasterParam { softid = posSale.softid, branch_jg = posSale.BranchNo, Query_dateStart = DateTime.Now.AddDays(-10), Query_dateEnd = DateTime.Now.AddDays(2) });
                if (lstPrintMaster != null && lstPrintMaster.Count > 0 && lstPrintMaster.Exists(x => { return x.sheet_no == posSale.sheetNo; }))
                {
                    ((IResult)result).bResult = false;
                    result.sErrCode = "1001";
                    result.sErrMsg = "生成厨打数据失败，应存在单号：" + posSale.sheetNo + "厨打数据";
                    return result;
                }
                foreach (pos_detail model in posSale.details)
                {
                    // Marking every stored detail as new makes the print builders treat the whole
                    // sheet as freshly ordered.
                    model.isNew = true;
                }
                // IsPrintRefund is never changed in this method, so the caller's IsPrint alone
                // decides whether prints are queued. When it is true, an empty command list goes
                // to the transaction.
                if (IsPrintRefund && !posSaleParam.IsPrint)
                {
                    comms.AddRange(Manager.KitchenPrint.GetPrintTotalCook(posSale, PrintType.合计厨打));

                    #region 拆打厨打
                    // Unlike the mobile insert, Ttype "0" groups get only the 备菜单 print and "1"
                    // groups only the Ttype print, with no GetPrintPrepareMeal or 提成厨打小票 print.
                    List<PosSaleParam> lstPosCD = GetCDJQ(posSale);
                    if (lstPosCD.Count > 0)
                    {
                        for (int i = 0; i < lstPosCD.Count; i++)
                        {
                            if (lstPosCD[i].Ttype == "0")
                            {
                                comms.AddRange(Manager.KitchenPrint.GetPrintCook(lstPosCD[i], PrintType.备菜单, false));
                            }
                            else if (lstPosCD[i].Ttype == "1")
                            {
                                comms.AddRange(Manager.KitchenPrint.GetPrintCook(lstPosCD[i], Ttype));
                            }
                        }
                    }
                    #endregion
                }
                else if (!IsPrintRefund)
                {
                    PosSaleParam posPrint = GetReturnPrint(posSale, false);
                    comms.AddRange(Manager.KitchenPrint.GetPrintCook(posPrint, PrintType.另起退菜单));
                }
            }
            // The result reports 1002 with a failure message if the transaction fails, and
            // otherwise success with no error code set.
            if (!DBHelperMySQL.NewExecuteSqlTran(comms))
            {
                ((IResult)result).bResult = false;
                result.sErrCode = "1002";
                result.sErrMsg = "生成厨打数据失败";
            }
            else
            {
                ((IResult)result).bResult = true;
                result.sErrMsg = "生成厨打数据成功";
            }
            return result;
        }
    }
}
