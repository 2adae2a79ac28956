/*
 * Merges one desk's open sale into another desk as a batch of SQL commands, after first copying
 * both sheets into the *_unionbak tables. UnionDesk drives the flow: BakSale copies and commits
 * the backup on its own, and GetOrgDesk queues deletes for the source desk and its sale master and
 * returns the loaded source sale. GetNewDesk turns that sale into commands for the target sheet.
 * The target status update, the wshop_t_order desk move and the pos_saledeskflow log entry are
 * then appended, and the whole list is submitted at the end. GetBakSaleParams supplies the shared
 * parameters to each backup statement.
 */
using System;
using System.Collections.Generic;
using System.Text;
using MySql.Data.MySqlClient;
using MILELOR.Utility;

namespace MILELOR.Food.DAL.PosSale
{
    public partial class DalDeskRoomStatus : DeskRoomStatusCommon, IDalDeskRoomStatus
    {
        #region 桌台管理

        /// <summary>
        /// 合并桌台
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public bool UnionDesk(Model.bi_deskroom_statusParam model, out string ErrMsg)
        {
            // Commands are collected in list and only reach the database in the single
            // NewExecuteSqlTran call at the end. The source side is maindr_no/mainsheet_no and the
            // target side is dr_no/sheet_no. When model.isNew is false nothing is queued, and the
            // empty list is what gets submitted.
            StringBuilder strSql = new StringBuilder();
            List<MILELOR.DBUtility.CommandInfo> list = new List<MILELOR.DBUtility.CommandInfo>();
            MySqlParameter[] param = null;
            // Filled by GetOrgDesk through ref with the sale loaded for the source sheet, or null
            // when none was found.
            Model.PosSaleParam oldposSale = null;
            MILELOR.DBUtility.CommandInfo info = null;
            decimal earnmoney = 0;

            // The deposit starts from the amount on the request and later adds the one read back
            // by GetDeskRoom_Status. Convert.ToDecimal turns a null amount into 0; for example,
            // request 50 plus stored 30 gives 80.
            earnmoney += Convert.ToDecimal(model.earnest_amt);

            // Assigned first because the out parameter must be set on every path, including the
            // one where isNew is false.
            ErrMsg = string.Empty;
            if (model.isNew)
            {
                // Backs up both sheets and commits that backup in its own transaction before any
                // merge command is queued. mainsheet_no is passed as the source sheet and sheet_no
                // as the destination. An exception thrown here leaves this method with nothing
                // submitted.
                BakSale(model.softid, model.branch_jg, model.maindr_no, model.dr_no, model.mainsheet_no, model.sheet_no);

                //合并被合并桌台的信息
                List<MILELOR.DBUtility.CommandInfo> listOldDesk = GetOrgDesk(model.softid, model.branch_jg, model.maindr_no, model.mainsheet_no, ref oldposSale);
                // A null result means no sale exists for the source sheet. In that case even the
                // desk-status delete that GetOrgDesk built is not queued, and GetNewDesk is
                // skipped.
                if (listOldDesk != null && listOldDesk.Count > 0)
                {
                    list.AddRange(listOldDesk);

                    // oldposSale cannot be null here, because GetOrgDesk returns a non-null list
                    // only after it has loaded a sale. The request's master sign_time is stamped
                    // onto the source master before GetNewDesk reads it.
                    if (oldposSale.master != null)
                    {
                        oldposSale.master.sign_time = model.master.sign_time;
                    }

                    // GetNewDesk reports failure through ErrMsg. A non-empty message returns false
                    // before anything in list runs, although the BakSale backup is already
                    // committed.
                    List<MILELOR.DBUtility.CommandInfo> listNewDesk = GetNewDesk(model.softid, oldposSale, model.sheet_no, model.dr_no, out ErrMsg);
                    if (!string.IsNullOrEmpty(ErrMsg)) return false;

                    if (listNewDesk != null && listNewDesk.Count > 0)
                    {
                        list.AddRange(listNewDesk);
                    }
                }

                // Status for the target desk: BB is kept when the source desk status was BB.
                // Otherwise it is FC when a source sale master exists, and BC in every other case,
                // including when no source sale was found.
                string deskstatus = "";
                if (oldposSale != null && oldposSale.deskStatus != null && oldposSale.deskStatus.desk_status == "BB") deskstatus = "BB";
                else if (oldposSale != null && oldposSale.master != null)
                    deskstatus = "FC";
                else
                    deskstatus = "BC";

                // Adds the earnest amount of the desk status returned for this request to the
                // running deposit.
                Model.bi_deskroom_statusParam deskStatus = GetDeskRoom_Status(model);
                if (deskStatus != null)
                {
                    earnmoney += Convert.ToDecimal(deskStatus.earnest_amt);
                }
                // Row handed to DeskRoomStatusManager.Update; the request's people_nums goes into
                // man_nums, and the summed deposit goes into earnest_amt.
                Model.pos_saledesk newdeskstatus = new Model.pos_saledesk
                {
                    sheet_no = model.sheet_no,
                    softid = model.softid,

                    dr_no = model.dr_no,
                    sign_time = model.sign_time,
                    man_nums = model.people_nums,
                    oper_id = model.oper_id,
                    desk_status = deskstatus,
                    earnest_amt = earnmoney
                };

                // Update returns a command instead of running it, so the status change joins the
                // same batch. A null result adds nothing.
                info = Manager.DeskRoomStatusManager.Update(newdeskstatus, true);
                if (info != null)
                {
                    list.Add(info);
                }

                // Looks up the order number tied to the source sheet. When one exists, its desk_no
                // is moved from the source desk to the target desk.
                string madr = GetWeCharOrder(model.mainsheet_no, model.softid);
                if (!string.IsNullOrEmpty(madr))
                {
                    strSql = new StringBuilder();
                    strSql.Append("update wshop_t_order set desk_no=@new_dr_no");
                    // The old desk condition leaves the order row untouched if its desk number no
                    // longer matches the source desk.
                    strSql.Append(" where order_no=@order_no  and desk_no=@old_dr_no ");

                    param = new MySqlParameter[] {
                    new MySqlParameter("@new_dr_no",MySqlDbType.VarChar,10),
                   new MySqlParameter("@old_dr_no",MySqlDbType.VarChar,10),
					new MySqlParameter("@order_no", MySqlDbType.VarChar,20)
                                    };

                    // New desk is the target, old desk is the source, and the order number is the
                    // one found for the source sheet.
                    param[0].Value = model.dr_no;
                    param[1].Value = model.maindr_no;
                    param[2].Value = madr;
                    list.Add(new MILELOR.DBUtility.CommandInfo(param, strSql.ToString()));
                }

                int flowId = Utils.ToIntEx(MILELOR.DBUtility.DBHelperMySQL.GetSingle("select max( ifnull(flow_id,0))+1 from pos_saledeskflow where softid=" + model.softid));

                // Logs the merge in pos_saledeskflow, one row per merge, as part of the same
                // batch.
                strSql = new StringBuilder();
                strSql.Append("insert into pos_saledeskflow(");
                strSql.Append("softid,flow_id,sheet_no,oper_date,oper_id,dr_no,newdr_no,oper_txt)");
                strSql.Append(" select ");
                // flow_id is computed inside this statement as the current maximum for the softid
                // plus one, with FOR UPDATE locking the rows it reads. For example, an existing
                // maximum of 7 gives 8; when the softid has no rows, MAX yields NULL and ifnull
                // stores 0.
                strSql.Append("@softid,ifnull(max(ifnull(flow_id,0))+1,0),@sheet_no,@oper_date,@oper_id,@dr_no,@newdr_no,@oper_txt from pos_saledeskflow where softid=@softid for update");
                strSql.Append(";select @@IDENTITY");

                param = new MySqlParameter[] {
					new MySqlParameter("@softid", MySqlDbType.Int32,4),
					new MySqlParameter("@flow_id", MySqlDbType.Int32,4),
					new MySqlParameter("@sheet_no", MySqlDbType.VarChar,20),
					new MySqlParameter("@oper_date", MySqlDbType.DateTime),
					new MySqlParameter("@oper_id", MySqlDbType.VarChar,4),
					new MySqlParameter("@dr_no", MySqlDbType.VarChar,10),
					new MySqlParameter("@newdr_no", MySqlDbType.VarChar,10),
					new MySqlParameter("@oper_txt", MySqlDbType.VarChar,200)};
                param[0].Value = model.softid;
                param[1].Value = flowId;
                param[2].Value = model.sheet_no;
                param[3].Value = DateTimeEx.GetNowLongDate;
                param[4].Value = model.oper_id;
                // dr_no holds the source desk and newdr_no the target desk, the same order used in
                // the text below.
                param[5].Value = model.maindr_no;
                param[6].Value = model.dr_no;
                // The message names the source desk first and the target desk second.
                param[7].Value = string.Format("桌台合并，{0}桌台合并到{1}桌台", model.maindr_no, model.dr_no);
                list.Add(new MILELOR.DBUtility.CommandInfo(param, strSql.ToString()));
            }

            // The batch result becomes the method's return value; ErrMsg stays empty on this path.
            return DBUtility.DBHelperMySQL.NewExecuteSqlTran(list);
        }

        /// <summary>
        /// 取得被合并的桌台
        /// </summary>
        /// <returns></returns>
        private List<MILELOR.DBUtility.CommandInfo> GetOrgDesk(Int32 softid, string branch_jg, string maindr_no, string sheet_no, ref Model.PosSaleParam posSale)
        {
            // Builds the commands that remove the source desk without running them: the
            // desk-status delete that DeskRoomStatusManager.Delete writes, and a pos_master
            // delete. The loaded source sale is handed back through posSale so the caller can
            // rebuild it on the target sheet.
            StringBuilder strSql = new StringBuilder();
            List<MILELOR.DBUtility.CommandInfo> infos = new List<DBUtility.CommandInfo>();
            MySqlParameter[] param = null;
            Model.bi_deskroom_statusParam deskInof = new Model.bi_deskroom_statusParam
            {
                softid = softid,
                branch_jg = branch_jg,
                dr_no = maindr_no
            };

            // Delete fills strSql and param by reference instead of executing. A null or empty
            // param means no command was produced, so nothing is added.
            Manager.DeskRoomStatusManager.Delete(deskInof, ref strSql, ref param);
            if (param != null && param.Length > 0) infos.Add(new MILELOR.DBUtility.CommandInfo(param, strSql.ToString()));

            // posSale is assigned before the null check, so the caller sees the lookup result even
            // when it is null.
            posSale = dps.GetSale(softid, sheet_no);

            // Returning null here discards the desk-status delete already in infos, so the caller
            // queues nothing from this method.
            if (posSale == null) 
                return null;
            // The master delete is keyed by softid and the source sheet number. It is queued only
            // when the loaded sale has a master.
            if (posSale.master != null)
            {
               strSql = new StringBuilder();
               strSql.Append("delete from pos_master ");
               strSql.Append(" where softid=@softid and sheet_no=@sheet_no ");
               param = new MySqlParameter[] {
					new MySqlParameter("@softid", MySqlDbType.Int32) ,
					new MySqlParameter("@sheet_no", MySqlDbType.VarChar,20)			};
               param[0].Value = softid;
               param[1].Value = sheet_no;

               infos.Add(new MILELOR.DBUtility.CommandInfo(param, strSql.ToString()));
            }
            return infos;
        }

        /// <summary>
        /// 合并桌台获取唯一ID
        /// </summary>
        /// <returns></returns>
        private int GetUnionDeskBakFlowId()
        {
            // Next backup id: the largest flowid in uniondeskflow across every softid plus one, or
            // 1 when the table is empty. It is read outside any transaction.
            return Utils.ToIntEx(MILELOR.DBUtility.DBHelperMySQL.GetSingle("select IFNULL(max(flowid),0) as flowid from uniondeskflow")) + 1;
        }

        /// <summary>
        /// 合并桌台备份格口
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="branch_jg"></param>
        /// <param name="maindr_no"></param>
        /// <param name="dr_no"></param>
        /// <param name="sheet_no"></param>
        /// <param name="destsheetNo"></param>
        public void BakSale(Int32 softid, string branch_jg, string maindr_no, string dr_no, string sheet_no, string destsheetNo)
        {
            // Copies every row belonging to either sheet from the live tables into the matching
            // *_unionbak tables, each stamped with one shared flowid. It then records the sheet
            // pair in uniondeskflow and commits everything in one ExecuteSqlTran call.
            List<MILELOR.DBUtility.CommandInfo> infos = new List<DBUtility.CommandInfo>();
            string sql = string.Empty;
            StringBuilder strSql = new StringBuilder();

            try
            {
                // The same id goes on every backup row of this merge and on the uniondeskflow
                // entry, which lets them be matched later. It is formatted into the SQL text as an
                // integer rather than bound as a parameter.
                int flowId = GetUnionDeskBakFlowId();

                #region 主桌台状态
                strSql.Append("insert into bi_deskroom_status_unionbak ");
                strSql.Append("(flowid,softid,desk_date,branch_jg,sect_no ,dr_no,desk_status,woman_nums,child_nums,man_nums,order_amt,oper_id,people_nums,open_time,come_time,dr_memo,sheet_no,maindr_no,dr_lock,main_flag,sign_time,earnest_amt,unionsheetno,uniondeskdeskdrno,uniondeskdeskdrname) ");
                strSql.Append(string.Format(" select {0} as flowid,pm.softid,pm.desk_date,pm.branch_jg,pm.sect_no ,pm.dr_no,pm.desk_status,pm.woman_nums,pm.child_nums,pm.man_nums,pm.order_amt,pm.oper_id,pm.people_nums,pm.open_time,pm.come_time,pm.dr_memo,pm.sheet_no,pm.maindr_no,pm.dr_lock,pm.main_flag,pm.sign_time,pm.earnest_amt,pm.unionsheetno,pm.uniondeskdeskdrno,pm.uniondeskdeskdrname ", flowId));
                strSql.Append(" from bi_deskroom_status pm ");
                // Desk status rows are matched by softid, branch and either sheet number.
                strSql.Append(" where pm.softid=@softid and pm.branch_jg=@branch_jg and (pm.sheet_no=@sheet_no or pm.sheet_no=@destsheet_no)");
                // Each statement gets a fresh parameter array from GetBakSaleParams, so no
                // MySqlParameter instance is shared between commands.
                infos.Add(new MILELOR.DBUtility.CommandInfo(GetBakSaleParams(softid, branch_jg, sheet_no, destsheetNo), strSql.ToString()));
                #endregion

                #region 主消费单
                strSql = new StringBuilder();
                strSql.Append("insert into pos_master_unionbak ");
                strSql.Append("(flowid,softid,sheet_no,sheet_type,branch_jg,oper_date,oper_txt,deal_no,oper_id,jh_no,vip_no,org_amt,real_amt,pay_amt,ml_amt,ret_flag,appr_flag,pos_memo,dr_no,cust_name,cust_tel,cust_addr,sect_no,sale_type,pay_status,service_amt,service_man ,zk_man ,order_no,order_amt,free_amt,drsheet_no,pos_ver,ret_memo,pos_frm,jxc_date ,jxc_time ,settle_date,discount ,order_type,tablet_no,sign_time,kc_dr_no,model) ");
                strSql.Append(string.Format("select {0} as flowid,pm.softid,pm.sheet_no,pm.sheet_type,pm.branch_jg,pm.oper_date,pm.oper_txt,pm.deal_no,pm.oper_id,pm.jh_no,pm.vip_no,pm.org_amt,pm.real_amt,pm.pay_amt,pm.ml_amt,pm.ret_flag,pm.appr_flag,pm.pos_memo,pm.dr_no,pm.cust_name,pm.cust_tel,pm.cust_addr,pm.sect_no,pm.sale_type,pm.pay_status,pm.service_amt,pm.service_man ,pm.zk_man ,pm.order_no,pm.order_amt,pm.free_amt,pm.drsheet_no,pm.pos_ver,pm.ret_memo,pm.pos_frm,pm.jxc_date ,pm.jxc_time ,pm.settle_date,pm.discount ,pm.order_type,pm.tablet_no,pm.sign_time,pm.kc_dr_no,pm.model ", flowId));
                strSql.Append(" from  pos_master pm ");
                // Master rows are matched by softid and sheet number only, with no branch
                // condition; the detail, add-on and taste copies below use the same filter.
                strSql.Append(" where pm.softid=@softid and (pm.sheet_no=@sheet_no or pm.sheet_no=@destsheet_no) ");
                infos.Add(new MILELOR.DBUtility.CommandInfo(GetBakSaleParams(softid, branch_jg, sheet_no, destsheetNo), strSql.ToString()));
                #endregion

                #region 消费明细
                strSql = new StringBuilder();
                strSql.Append("insert into pos_detail_unionbak ");
                strSql.Append("(flowid,softid,sheet_no,sheet_sort,oper_date ,item_id,input_bar ,sell_way,unit_type,unit_no,unit_pack,sub_qty,org_prc,real_prc,org_amt,real_amt,spec_type,spec_sheet,vip_integral,sale_man,ml_amt,power_id,cost_prc,cost_amt,sale_memo,is_itemcs ,add_amt,dr_no,send_flag,send_time,send_man,cook_man,cookprn_flag,hasten_nums,hasten_time ,post_flag,post_time,tmpitem_flag,tmpitem_name,give_qty,orgsale_qty,ret_qty,org_sort,item_size,give_memo,dis_memo,ret_memo,branch_no,give_flag,order_man,selforder_flag,order_time,order_jh,discount,xl_flag,sign_time) ");
                strSql.Append(string.Format("  select {0} as flowid,pm.softid,pm.sheet_no,pm.sheet_sort,pm.oper_date ,pm.item_id,pm.input_bar ,pm.sell_way,pm.unit_type,pm.unit_no,pm.unit_pack,pm.sub_qty,pm.org_prc,pm.real_prc,pm.org_amt,pm.real_amt,pm.spec_type,pm.spec_sheet,pm.vip_integral,pm.sale_man,pm.ml_amt,pm.power_id,pm.cost_prc,pm.cost_amt,pm.sale_memo,pm.is_itemcs ,pm.add_amt,pm.dr_no,pm.send_flag,pm.send_time,pm.send_man,pm.cook_man,pm.cookprn_flag,pm.hasten_nums,pm.hasten_time ,pm.post_flag,pm.post_time,pm.tmpitem_flag,pm.tmpitem_name,pm.give_qty,pm.orgsale_qty,pm.ret_qty,pm.org_sort,pm.item_size,pm.give_memo,pm.dis_memo,pm.ret_memo,pm.branch_no,pm.give_flag,pm.order_man,pm.selforder_flag,pm.order_time,pm.order_jh,pm.discount,pm.xl_flag,pm.sign_time ", flowId));
                strSql.Append(" from  pos_detail pm ");
                strSql.Append(" where pm.softid=@softid and (pm.sheet_no=@sheet_no or pm.sheet_no=@destsheet_no) ");
                infos.Add(new MILELOR.DBUtility.CommandInfo(GetBakSaleParams(softid, branch_jg, sheet_no, destsheetNo), strSql.ToString()));
                #endregion

                #region 加料备份
                strSql = new StringBuilder();
                strSql.Append("insert into pos_detailcs_unionbak ");
                strSql.Append("(flowid,softid,sheet_no,sheet_sort,child_id,cs_qty,cost_prc,add_range ,child_sort,org_range,post_flag,post_time,diffPrc) ");
                strSql.Append(string.Format(" select {0} as flowid,pm.softid,pm.sheet_no,pm.sheet_sort,pm.child_id,pm.cs_qty,pm.cost_prc,pm.add_range ,pm.child_sort,pm.org_range,pm.post_flag,pm.post_time,pm.diffPrc ", flowId));
                strSql.Append(" from  pos_detailcs pm ");
                strSql.Append(" where pm.softid=@softid and (pm.sheet_no=@sheet_no or pm.sheet_no=@destsheet_no) ");
                infos.Add(new MILELOR.DBUtility.CommandInfo(GetBakSaleParams(softid, branch_jg, sheet_no, destsheetNo), strSql.ToString()));
                #endregion

                #region 口味备份
                strSql = new StringBuilder();
                strSql.Append("insert into pos_detailtaste_unionbak ");
                strSql.Append("( flowid ,softid ,sheet_no,sheet_sort,taste_no,item_id,teste_txt,add_range,org_range,sign_time) ");
                strSql.Append(string.Format(" select {0} as flowid,pm.softid ,pm.sheet_no,pm.sheet_sort,pm.taste_no,pm.item_id,pm.teste_txt,pm.add_range,pm.org_range,pm.sign_time ", flowId));
                strSql.Append(" from  pos_detailtaste pm ");
                strSql.Append(" where pm.softid=@softid and (pm.sheet_no=@sheet_no or pm.sheet_no=@destsheet_no) ");
                infos.Add(new MILELOR.DBUtility.CommandInfo(GetBakSaleParams(softid, branch_jg, sheet_no, destsheetNo), strSql.ToString()));
                #endregion

                #region 并台流水备份
                strSql = new StringBuilder();
                strSql.Append("insert into pos_reminder_flow_unionbak ");
                strSql.Append("(flowid,softid,flow_id,sheet_no,item_id,dr_no,branch_no,oper_type,oper_id,oper_date,sheet_sort)");
                strSql.Append(string.Format("  select {0} as flowid,pm.softid,pm.flow_id,pm.sheet_no,pm.item_id,pm.dr_no,pm.branch_no,pm.oper_type,pm.oper_id,pm.oper_date,pm.sheet_sort", flowId));
                strSql.Append(" from  pos_reminder_flow pm ");
                // Reminder flow rows match the branch through their branch_no column.
                strSql.Append(" where pm.softid=@softid and pm.branch_no=@branch_jg and (pm.sheet_no=@sheet_no or pm.sheet_no=@destsheet_no)");
                infos.Add(new MILELOR.DBUtility.CommandInfo(GetBakSaleParams(softid, branch_jg, sheet_no, destsheetNo), strSql.ToString()));
                #endregion

                #region 厨房称号备份
                strSql = new StringBuilder();
                strSql.Append("insert into pos_hcflow_unionbak ");
                strSql.Append("(flowid,cb_no ,hc_no,po_time,jh_no,flow_id ,sheet_no ,sheet_sort,dr_no,item_id ,sub_qty,teste_txt,hasten_time,hasten_nums,hc_time,hc_oper ,hc_status,cook_status,man_nums,tmpitem_name,hc_qty,item_memo,item_size)");
                strSql.Append(string.Format("select {0} as flowid,pm.cb_no ,pm.hc_no,pm.po_time,pm.jh_no,pm.flow_id ,pm.sheet_no ,pm.sheet_sort,pm.dr_no,pm.item_id ,pm.sub_qty,pm.teste_txt,pm.hasten_time,pm.hasten_nums,pm.hc_time,pm.hc_oper ,pm.hc_status,pm.cook_status,pm.man_nums,pm.tmpitem_name,pm.hc_qty,pm.item_memo,pm.item_size ", flowId));
                strSql.Append(" from  pos_hcflow pm ");
                // Rows from pos_hcflow are matched by sheet number alone, with no softid or branch
                // condition.
                strSql.Append("  where (pm.sheet_no=@sheet_no or pm.sheet_no=@destsheet_no)");
                infos.Add(new MILELOR.DBUtility.CommandInfo(GetBakSaleParams(softid, branch_jg, sheet_no, destsheetNo), strSql.ToString()));
                #endregion

                #region 并台流水记录
                // The destination sheet is stored in both destsheetno and sheetno, and workdate
                // takes the local DateTime.Now.
                sql = "insert into uniondeskflow(softid,branch_jg,flowid,sourcesheetno,destsheetno,sheetno,workdate)values(@softid,@branch_jg,@flowid,@sheet_no,@destsheet_no,@destsheet_no,@workdate)";
                MySqlParameter[] flowParam = new MySqlParameter[] {
                    new MySqlParameter("@softid", MySqlDbType.Int32),
                    new MySqlParameter("@branch_jg", MySqlDbType.VarChar),
                    new MySqlParameter("@flowid", MySqlDbType.Int32),
                    new MySqlParameter("@sheet_no", MySqlDbType.VarChar),
                    new MySqlParameter("@destsheet_no", MySqlDbType.VarChar),
                    new MySqlParameter("@workdate", MySqlDbType.DateTime)};
                flowParam[0].Value = softid;
                flowParam[1].Value = branch_jg;
                flowParam[2].Value = flowId;
                flowParam[3].Value = sheet_no;
                flowParam[4].Value = destsheetNo;
                flowParam[5].Value = DateTime.Now;
                infos.Add(new MILELOR.DBUtility.CommandInfo(flowParam, sql));
                #endregion

                #region 微信订单备份
                // Only an order linked to the source sheet is backed up, with sourcesheetno set to
                // that sheet number.
                string orderNo = GetWeCharOrder(sheet_no, softid);
                if (!string.IsNullOrEmpty(orderNo))
                {
                    strSql = new StringBuilder();
                    strSql.Append("insert into wshop_t_order_unionbak ");
                    strSql.Append("(sourcesheetno,flowid,id,order_no,openid,nickname,headimgurl,add_time,confirm_time,complete_time,payable_amount,real_amount,order_amount ,order_status,payment_status,express_status,delivery_man,express_time,express_no,express_id,express_fee,point,message,remark,sell_way,org_order_no,fare_num1,fare_num2,fare_num3,addressid,deliverytype ,delivery_cust,delivery_time,delivery_desc ,receive_addr,receive_man,receive_mobile,order_ver,branch_no,depot_no,assess_status,dinnerway,desk_no,userpoint ,pushstatus ,pushorder,ret_oper_id,ret_oper_date,baling_charges,delivery_charges,cancel_time,abolish_time,refund_time,refundend_time,payment_way,refund_reason,refuse_reason,paybill_status,paybill_openid,group_num ,peoplenum,kc_dr_no,kc_tablet_no,isPrintPay)");
                    // The unqualified id column copies the order row's own id.
                    strSql.Append(string.Format("  select @sheet_no as sourcesheetno,{0} as flowid,id,pm.order_no,pm.openid,pm.nickname,pm.headimgurl,pm.add_time,pm.confirm_time,pm.complete_time,pm.payable_amount,pm.real_amount,pm.order_amount ,pm.order_status,pm.payment_status,pm.express_status,pm.delivery_man,pm.express_time,pm.express_no,pm.express_id,pm.express_fee,pm.point,pm.message,pm.remark,pm.sell_way,pm.org_order_no,pm.fare_num1,pm.fare_num2,pm.fare_num3,pm.addressid,pm.deliverytype ,pm.delivery_cust,pm.delivery_time,pm.delivery_desc ,pm.receive_addr,pm.receive_man,pm.receive_mobile,pm.order_ver,pm.branch_no,pm.depot_no,pm.assess_status,pm.dinnerway,pm.desk_no,pm.userpoint ,pm.pushstatus ,pm.pushorder,pm.ret_oper_id,pm.ret_oper_date,pm.baling_charges,pm.delivery_charges,pm.cancel_time,pm.abolish_time,pm.refund_time,pm.refundend_time,pm.payment_way,pm.refund_reason,pm.refuse_reason,pm.paybill_status,pm.paybill_openid,pm.group_num ,pm.peoplenum,pm.kc_dr_no,pm.kc_tablet_no,pm.isPrintPay ", flowId));
                    strSql.Append(" from  wshop_t_order pm ");
                    strSql.Append(" where order_no=@order_no");
                    MySqlParameter[] orderParam = new MySqlParameter[] {
                        new MySqlParameter("@sheet_no", MySqlDbType.VarChar),
                        new MySqlParameter("@order_no", MySqlDbType.VarChar)};
                    orderParam[0].Value = sheet_no;
                    orderParam[1].Value = orderNo;
                    infos.Add(new MILELOR.DBUtility.CommandInfo(orderParam, strSql.ToString()));
                }
                #endregion

                // Runs the backup immediately as its own transaction, separate from the batch
                // UnionDesk submits later.
                DBUtility.DBHelperMySQL.ExecuteSqlTran(infos);
            }
            catch (Exception ex)
            {
                // Any failure is rethrown to UnionDesk, which then submits nothing.
                throw ex;
            }
        }

        private MySqlParameter[] GetBakSaleParams(Int32 softid, string branch_jg, string sheet_no, string destsheetNo)
        {
            // Binds all four names the backup statements use; statements that reference fewer of
            // them still receive all four. sheet_no is the source sheet and destsheet_no the
            // destination.
            MySqlParameter[] param = new MySqlParameter[] {
                new MySqlParameter("@softid", MySqlDbType.Int32),
                new MySqlParameter("@branch_jg", MySqlDbType.VarChar),
                new MySqlParameter("@sheet_no", MySqlDbType.VarChar),
                new MySqlParameter("@destsheet_no", MySqlDbType.VarChar)};
            param[0].Value = softid;
            param[1].Value = branch_jg;
            param[2].Value = sheet_no;
            param[3].Value = destsheetNo;
            return param;
        }

        /// <summary>
        /// 获取微信点餐订单备份查询
        /// </summary>
        /// <param name="sheetNo"></param>
        /// <returns></returns>
        private string GetWeCharOrderunionbak(string sheetNo, int softId)
        {
            // Reads the backup tables rather than the live ones. Master and desk-status backups
            // are joined on sheet number, both restricted to the softid.
            string orderNo = string.Empty;
            MySqlParameter[] param = new MySqlParameter[] {
                new MySqlParameter("@softid", MySqlDbType.Int32),
                new MySqlParameter("@sheet_no", MySqlDbType.VarChar)};
            param[0].Value = softId;
            param[1].Value = sheetNo;
            // GetSingle yields the order_no of the first joined row, and ifnull returns an empty
            // string when that row's order number is null.
            object o = MILELOR.DBUtility.DBHelperMySQL.GetSingle(@"select  ifnull(a.order_no,'') order_no from  pos_master_unionbak a,bi_deskroom_status_unionbak b  
                            where  a.sheet_no=b.sheet_no  and a.softid=@softid and b.softid=@softid and b.sheet_no=@sheet_no", param);
            return Utils.ToStringEx(o);
        }

        #endregion
    }
}
