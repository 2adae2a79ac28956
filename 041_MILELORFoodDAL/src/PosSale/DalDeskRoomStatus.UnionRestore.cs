/*
 * Splits merged tables and moves orders between them by building lists of SQL commands and running
 * them against MySQL. BackSale undoes a merge by replacing the live desk-status, order-header,
 * detail, side-dish, taste, reminder and kitchen-flow rows of two sheets with the rows kept in the
 * matching *_unionbak tables under one flowid. It also restores the WeChat order's desk and logs
 * the split, then runs the whole list in one ExeSqlTran call. GetNewDesk only returns the commands
 * that move dishes, payments and header totals onto a target sheet, and the caller runs them.
 * Every value that is pasted into SQL text passes through EscapeSqlText first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using MILELOR.DBUtility;
using MySql.Data.MySqlClient;
using MILELOR.Food.DAL.PosSale;
using MILELOR.Utility;
using MILELOR.Food.Model;

namespace MILELOR.Food.DAL.PosSale
{
    /// <summary>
	/// 数据访问类:DalDeskRoomStatus
	/// </summary>
    public partial class DalDeskRoomStatus : DeskRoomStatusCommon, IDalDeskRoomStatus
    {
        /// <summary>
        /// Returns null or empty input as is and otherwise runs it through
        /// MySqlHelper.EscapeString, which escapes quote and backslash characters. Each quoted
        /// value that this class pastes into SQL text goes through this method.
        /// </summary>
        private static string EscapeSqlText(string value)
        {
            return string.IsNullOrEmpty(value) ? value : MySqlHelper.EscapeString(value);
        }

        //拆分并桌，从备份表还原营业单并记录拆台操作
        private bool BackSale(int softid, string oper_id, string branch_jg, string sheet_no1, string sheetno2, int flowid, bool isJoinDesk = false)
        {
            // Commands are only queued here and run together at the end. The QueryTable and
            // GetSingle reads in between run at once, so they see the data before the restore,
            // with the backup rows still present. For each table the steps go: delete the live
            // rows of both sheets, copy that flowid's backup rows back, then delete those backup
            // rows. Deleting first keeps the copied rows from sitting beside live rows of the same
            // sheets. Copying before the backup delete is what keeps the data.
            List<CommandInfo> sqllist = new List<CommandInfo>();
            try
            {
                string safeBranch = EscapeSqlText(branch_jg);
                string safeSheet1 = EscapeSqlText(sheet_no1);
                string safeSheet2 = EscapeSqlText(sheetno2);

                StringBuilder sb = new StringBuilder();
                // Both sheet numbers are removed from live desk status so that the backup can
                // insert both again.
                sb.Append(string.Format(" delete from bi_deskroom_status where softid={0} and branch_jg='{1}' and (sheet_no='{2}' or sheet_no='{3}')", softid, safeBranch, safeSheet1, safeSheet2));
                sqllist.Add(new CommandInfo(null, sb.ToString()));
                // For a merge with isJoinDesk set, any status row still on the desk that
                // GetDrnoforSheetNo returns for sheet_no1 is also cleared. That desk could
                // otherwise stay occupied by a row under a third sheet number.
                if (isJoinDesk)
                {
                    string drno = GetDrnoforSheetNo(softid, branch_jg, sheet_no1, flowid);
                    sb = new StringBuilder();
                    sb.Append(string.Format(" delete from bi_deskroom_status where softid={0} and branch_jg='{1}' and dr_no='{2}'", softid, safeBranch, EscapeSqlText(drno)));
                    sqllist.Add(new CommandInfo(null, sb.ToString()));
                }
                // The insert copies the union columns (unionsheetno, uniondeskdeskdrno,
                // uniondeskdeskdrname) back from the backup, so the desks get back the values they
                // held before the merge, not cleared ones.
                sb = new StringBuilder();
                //旧营业单台面还原
                sb.Append(string.Format(" insert into bi_deskroom_status(softid,desk_date,branch_jg,sect_no,dr_no,desk_status,woman_nums,child_nums,man_nums,order_amt,oper_id,people_nums,open_time,come_time,dr_memo,sheet_no,maindr_no,dr_lock,main_flag,sign_time,earnest_amt,unionsheetno,uniondeskdeskdrno,uniondeskdeskdrname) select softid,desk_date,branch_jg,sect_no,dr_no,desk_status,woman_nums,child_nums,man_nums,order_amt,oper_id,people_nums,open_time,come_time,dr_memo,sheet_no,maindr_no,dr_lock,main_flag,sign_time,earnest_amt,unionsheetno,uniondeskdeskdrno,uniondeskdeskdrname from bi_deskroom_status_unionbak where " +
                    " softid={0} and branch_jg='{1}' and flowid={2} and (sheet_no='{3}' or sheet_no='{4}')", softid, safeBranch, flowid, safeSheet1, safeSheet2));
                sqllist.Add(new CommandInfo(null, sb.ToString()));

                sb = new StringBuilder();
                sb.Append(string.Format(" delete from bi_deskroom_status_unionbak where softid={0} and branch_jg='{1}' and flowid={2}  and (sheet_no='{3}' or sheet_no='{4}') ", softid, safeBranch, flowid, safeSheet1, safeSheet2));
                sqllist.Add(new CommandInfo(null, sb.ToString()));

                sb = new StringBuilder();
                sb.Append(string.Format(" delete from pos_master where  softid={0} and branch_jg='{1}'  and (sheet_no='{2}' or sheet_no='{3}')", softid, safeBranch, safeSheet1, safeSheet2));
                sqllist.Add(new CommandInfo(null, sb.ToString()));

                sb = new StringBuilder();
                sb.Append(string.Format(" insert into pos_master(softid,sheet_no,sheet_type,branch_jg,oper_date,oper_txt,deal_no,oper_id,jh_no,vip_no,org_amt,real_amt,pay_amt,ml_amt,ret_flag,appr_flag,pos_memo,dr_no,cust_name,cust_tel,cust_addr,sect_no,sale_type,pay_status,service_amt,service_man,zk_man,order_no,order_amt,free_amt,drsheet_no,pos_ver,ret_memo,pos_frm,jxc_date,jxc_time,sign_time,settle_date,discount,order_type,tablet_no,kc_dr_no,model) select softid,sheet_no,sheet_type,branch_jg,oper_date,oper_txt,deal_no,oper_id,jh_no,vip_no,org_amt,real_amt,pay_amt,ml_amt,ret_flag,appr_flag,pos_memo,dr_no,cust_name,cust_tel,cust_addr,sect_no,sale_type,pay_status,service_amt,service_man,zk_man,order_no,order_amt,free_amt,drsheet_no,pos_ver,ret_memo,pos_frm,jxc_date,jxc_time,sign_time,settle_date,discount,order_type,tablet_no,kc_dr_no,model from pos_master_unionbak  where  softid={0} and branch_jg='{1}' and flowid={2}  and (sheet_no='{3}' or sheet_no='{4}')", softid, safeBranch, flowid, safeSheet1, safeSheet2));
                sqllist.Add(new CommandInfo(null, sb.ToString()));

                sb = new StringBuilder();
                sb.Append(string.Format(" delete from pos_master_unionbak  where  softid={0} and branch_jg='{1}'  and flowid={2} and (sheet_no='{3}' or sheet_no='{4}')", softid, safeBranch, flowid, safeSheet1, safeSheet2));
                sqllist.Add(new CommandInfo(null, sb.ToString()));

                //delete pos_detail
                sb = new StringBuilder();
                // pos_detail, pos_detailcs, pos_detailtaste and pos_reminder_flow are matched by
                // softid and sheet number only, with no branch_jg. Their backups are matched by
                // softid, flowid and sheet number.
                sb.Append(string.Format(" delete from pos_detail where softid={0} and (sheet_no='{1}' or sheet_no='{2}') ", softid, safeSheet1, safeSheet2));
                sqllist.Add(new CommandInfo(null, sb.ToString()));

                sb = new StringBuilder();
                sb.Append(string.Format(" insert into pos_detail(softid,sheet_no,sheet_sort,oper_date,item_id,input_bar,sell_way,unit_type,unit_no,unit_pack,sub_qty,org_prc,real_prc,org_amt,real_amt,spec_type,spec_sheet,vip_integral,sale_man,ml_amt,power_id,cost_prc,cost_amt,sale_memo,is_itemcs,add_amt,dr_no,send_flag,send_time,send_man,cook_man,cookprn_flag,hasten_nums,hasten_time,post_flag,post_time,tmpitem_flag,tmpitem_name,give_qty,orgsale_qty,ret_qty,org_sort,item_size,give_memo,dis_memo,ret_memo,branch_no,xl_flag,give_flag,sign_time,order_man,selforder_flag,order_time,order_jh,discount) select softid,sheet_no,sheet_sort,oper_date,item_id,input_bar,sell_way,unit_type,unit_no,unit_pack,sub_qty,org_prc,real_prc,org_amt,real_amt,spec_type,spec_sheet,vip_integral,sale_man,ml_amt,power_id,cost_prc,cost_amt,sale_memo,is_itemcs,add_amt,dr_no,send_flag,send_time,send_man,cook_man,cookprn_flag,hasten_nums,hasten_time,post_flag,post_time,tmpitem_flag,tmpitem_name,give_qty,orgsale_qty,ret_qty,org_sort,item_size,give_memo,dis_memo,ret_memo,branch_no,xl_flag,give_flag,sign_time,order_man,selforder_flag,order_time,order_jh,discount from pos_detail_unionbak  where  softid={0}  and flowid={1} and (sheet_no='{2}' or sheet_no='{3}')", softid, flowid, safeSheet1, safeSheet2));
                sqllist.Add(new CommandInfo(null, sb.ToString()));

                sb = new StringBuilder();
                sb.Append(string.Format(" delete from pos_detail_unionbak  where softid={0} and flowid={1} and (sheet_no='{2}' or sheet_no='{3}')", softid, flowid, safeSheet1, safeSheet2));
                sqllist.Add(new CommandInfo(null, sb.ToString()));

                //delete cs
                sb = new StringBuilder();
                sb.Append(string.Format(" delete from pos_detailcs where softid={0}  and (sheet_no='{1}' or sheet_no='{2}') ", softid, safeSheet1, safeSheet2));
                sqllist.Add(new CommandInfo(null, sb.ToString()));

                sb = new StringBuilder();
                sb.Append(string.Format(" insert into pos_detailcs(softid,sheet_no,sheet_sort,child_id,cs_qty,cost_prc,add_range,child_sort,org_range,post_flag,post_time,diffPrc) select softid,sheet_no,sheet_sort,child_id,cs_qty,cost_prc,add_range,child_sort,org_range,post_flag,post_time,diffPrc from pos_detailcs_unionbak  where  softid={0}  and flowid={1} and (sheet_no='{2}' or sheet_no='{3}') ", softid, flowid, safeSheet1, safeSheet2));
                sqllist.Add(new CommandInfo(null, sb.ToString()));

                sb = new StringBuilder();
                sb.Append(string.Format(" delete from pos_detailcs_unionbak  where  softid={0}  and flowid={1} and (sheet_no='{2}' or sheet_no='{3}')", softid, flowid, safeSheet1, safeSheet2));
                sqllist.Add(new CommandInfo(null, sb.ToString()));

                //delete taste
                sb = new StringBuilder();
                sb.Append(string.Format(" delete from pos_detailtaste where softid={0} and (sheet_no='{1}' or sheet_no='{2}') ", softid, safeSheet1, safeSheet2));
                sqllist.Add(new CommandInfo(null, sb.ToString()));

                sb = new StringBuilder();
                sb.Append(string.Format(" insert into pos_detailtaste(softid,sheet_no,sheet_sort,taste_no,item_id,teste_txt,add_range,org_range,sign_time) select softid,sheet_no,sheet_sort,taste_no,item_id,teste_txt,add_range,org_range,sign_time from pos_detailtaste_unionbak  where  softid={0} and flowid={1} and (sheet_no='{2}' or sheet_no='{3}') ", softid, flowid, safeSheet1, safeSheet2));
                sqllist.Add(new CommandInfo(null, sb.ToString()));

                sb = new StringBuilder();
                sb.Append(string.Format(" delete from pos_detailtaste_unionbak  where  softid={0} and flowid={1}  and (sheet_no='{2}' or sheet_no='{3}')", softid, flowid, safeSheet1, safeSheet2));
                sqllist.Add(new CommandInfo(null, sb.ToString()));

                //pos_reminder_flow
                sb = new StringBuilder();
                sb.Append(string.Format(" delete from pos_reminder_flow where  softid={0} and (sheet_no='{1}' or sheet_no='{2}') ", softid, safeSheet1, safeSheet2));
                sqllist.Add(new CommandInfo(null, sb.ToString()));

                sb = new StringBuilder();
                sb.Append(string.Format(" insert into pos_reminder_flow(softid,flow_id,sheet_no,item_id,dr_no,branch_no,oper_type,oper_id,oper_date,sheet_sort) select softid,flow_id,sheet_no,item_id,dr_no,branch_no,oper_type,oper_id,oper_date,sheet_sort from pos_reminder_flow_unionbak  where   softid={0} and flowid={1} and (sheet_no='{2}' or sheet_no='{3}') ", softid, flowid, safeSheet1, safeSheet2));
                sqllist.Add(new CommandInfo(null, sb.ToString()));

                sb = new StringBuilder();
                sb.Append(string.Format(" delete from pos_reminder_flow_unionbak  where   softid={0} and flowid={1}  and (sheet_no='{2}' or sheet_no='{3}')", softid, flowid, safeSheet1, safeSheet2));
                sqllist.Add(new CommandInfo(null, sb.ToString()));
                
                //厨台
                sb = new StringBuilder();
                // Kitchen-flow rows are matched by sheet number alone, and their backup by sheet
                // number and flowid, with no softid or branch filter.
                sb.Append(" delete from pos_hcflow where (sheet_no='" + safeSheet1 + "' or sheet_no='" + safeSheet2 + "') ");
                sqllist.Add(new CommandInfo(null, sb.ToString()));

                sb = new StringBuilder();
                sb.Append(string.Format(" insert into pos_hcflow(cb_no,hc_no,po_time,jh_no,flow_id,sheet_no,sheet_sort,dr_no,item_id,sub_qty,teste_txt,hasten_time,hasten_nums,hc_time,hc_oper,hc_status,cook_status,man_nums,tmpitem_name,hc_qty,item_memo,item_size) select cb_no,hc_no,po_time,jh_no,flow_id,sheet_no,sheet_sort,dr_no,item_id,sub_qty,teste_txt,hasten_time,hasten_nums,hc_time,hc_oper,hc_status,cook_status,man_nums,tmpitem_name,hc_qty,item_memo,item_size from pos_hcflow_unionbak  where (sheet_no='{0}' or sheet_no='{1}')  and flowid={2} ", safeSheet1, safeSheet2, flowid));
                sqllist.Add(new CommandInfo(null, sb.ToString()));
                sb = new StringBuilder();
                sb.Append(string.Format(" delete from pos_hcflow_unionbak  where (sheet_no='{0}' or sheet_no='{1}')  and flowid={2} ", safeSheet1, safeSheet2, flowid));
                sqllist.Add(new CommandInfo(null, sb.ToString()));

                //微信桌占用  
                bi_deskroom_statusParam unionbi_deskroom_model = GetuniondeskDrInfo(softid, sheet_no1, flowid);
                // Each read takes the first backup desk-status row for that sheet and flowid. It
                // runs now, before the queued backup deletes. If a sheet has no backup row the
                // model is null, and the later dr_no reads throw a NullReferenceException, which
                // the catch rethrows.
                bi_deskroom_statusParam curbi_deskroom_model = GetuniondeskDrInfo(softid, sheetno2, flowid);                
                string order_no = this.GetWeCharOrderunionbak(sheet_no1, softid);
                // The desk of the WeChat order is only moved when sheet_no1 has a backed-up order
                // number and a matching wshop_t_order_unionbak row exists for that sheet and
                // flowid.
                if (!string.IsNullOrEmpty(order_no))
                {
                    //还原微信订单占用的桌台
                    sb = new StringBuilder();
                    sb.Append(string.Format("select * from wshop_t_order_unionbak where order_no='{0}' and sourcesheetno='{1}'  and flowid={2}", EscapeSqlText(order_no), safeSheet1, flowid));
                    DataTable dt = DBHelperMySQL.QueryTable(sb.ToString());
                    if (dt?.Rows?.Count > 0)
                    {
                        sb = new StringBuilder();
                        // Moves the order from the desk of sheetno2 back to the desk that
                        // sheet_no1 had before the merge. The desk_no=@old_dr_no condition leaves
                        // the order alone if it has already been put on some other desk.
                        sb.Append("update wshop_t_order set desk_no=@new_dr_no");
                        sb.Append(" where order_no=@order_no  and desk_no=@old_dr_no ");
                        MySqlParameter[] parameter = new MySqlParameter[]{
					        new MySqlParameter("@new_dr_no", MySqlDbType.VarChar,10),
                            new MySqlParameter("@old_dr_no", MySqlDbType.VarChar,10),
                            new MySqlParameter("@order_no", MySqlDbType.VarChar,20)};
                        parameter[0].Value = unionbi_deskroom_model.dr_no;
                        parameter[1].Value = curbi_deskroom_model.dr_no;
                        parameter[2].Value = order_no;
                        sqllist.Add(new CommandInfo(parameter, sb.ToString()));
                    }
                    
                }

                //删除并桌流水
                sqllist.Add(DeleteUnionFlow(sheetno2, flowid, "0"));
                //加入操作信息
                int new_flowid = Utils.ToIntEx(DBHelperMySQL.GetSingle("select max( ifnull(flow_id,0))+1 from pos_saledeskflow where softid=" + softid.ToString()));
                // The new_flowid read above is taken outside the transaction. The ifnull acts per
                // row, so with no rows for this softid, max gives NULL, and the id then depends on
                // how Utils.ToIntEx converts it.
                sb = new StringBuilder();
                sb.Append("insert into pos_saledeskflow(");
                sb.Append("softid,flow_id,sheet_no,oper_date,oper_id,dr_no,newdr_no,oper_txt)");
                sb.Append(" values (");
                sb.Append("@softid,@flow_id,@sheet_no,@oper_date,@oper_id,@dr_no,@newdr_no,@oper_txt)");
                sb.Append(";select @@IDENTITY");
                MySqlParameter[] parameters = {
					        new MySqlParameter("@softid", MySqlDbType.Int32,4),
                         new MySqlParameter("@flow_id", MySqlDbType.Int32,4),
				         new MySqlParameter("@sheet_no", MySqlDbType.VarChar,20),
					        new MySqlParameter("@oper_date", MySqlDbType.DateTime),
					        new MySqlParameter("@oper_id", MySqlDbType.VarChar,4),
					        new MySqlParameter("@dr_no", MySqlDbType.VarChar,10),
                            new MySqlParameter("@newdr_no", MySqlDbType.VarChar,10),
					        new MySqlParameter("@oper_txt", MySqlDbType.VarChar,200)};
                parameters[0].Value = softid;
                parameters[1].Value = new_flowid;
                parameters[2].Value = sheet_no1;
                parameters[3].Value = DateTimeEx.GetNowLongDate;
                parameters[4].Value = oper_id;
                // dr_no logs the desk of sheetno2 and newdr_no logs the desk of sheet_no1, both
                // read from the backup before it is deleted. The row is recorded under sheet_no1.
                parameters[5].Value = curbi_deskroom_model.dr_no;
                parameters[6].Value = unionbi_deskroom_model.dr_no;
                parameters[7].Value = string.Format("拆分桌台，{0}桌台拆分为{1}桌台和{2}桌台", curbi_deskroom_model.dr_no, curbi_deskroom_model.dr_no, unionbi_deskroom_model.dr_no);
                sqllist.Add(new CommandInfo(parameters, sb.ToString()));

                // True only when ExeSqlTran returns a value above zero. Exceptions from the reads
                // or from the run are rethrown to the caller.
                return DBHelperMySQL.ExeSqlTran(sqllist) > 0;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 获取并桌备份中该营业单的桌台信息
        /// </summary>
        private bi_deskroom_statusParam GetuniondeskDrInfo(int softid, string sheet_no, int flowid)
        {
            // ToModel maps the rows and FirstOrDefault keeps only the first. No row gives null,
            // and the query is not filtered by branch.
            string strsql = string.Format("select * from bi_deskroom_status_unionbak where  softid={0} and sheet_no='{1}' and flowid={2}", softid, EscapeSqlText(sheet_no), flowid);
            try
            {
                DataTable dt = DBHelperMySQL.QueryTable(strsql);
                return ToModel(dt).FirstOrDefault();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 获取并台还未拆分的桌台号
        /// </summary>
        private List<bi_deskroom_statusParam> GetBeforeDrNo(bi_deskroom_statusParam model)
        {
            string unionsheetno = string.Empty;

            try
            {
                // First finds the merge number of the given sheet. A null or blank value means the
                // sheet is not merged, and an empty list comes back.
                string sql = DBHelperMySQL.GetSingle(string.Format("select unionsheetno from bi_deskroom_status where softid={0} and sheet_no='{1}'", model.softid, EscapeSqlText(model.sheet_no))).ToStringEx();
                unionsheetno = string.IsNullOrEmpty(sql) ? "" : sql.Trim();
                if (unionsheetno == "")
                    return new List<bi_deskroom_statusParam>();
                // Returns every other sheet under the same merge number, with the desk name added.
                // For example, if sheets A, B and C share merge number U and the model is A, the
                // result is B and C. The inner join on softid, branch_jg and dr_no drops status
                // rows that have no matching bi_deskroom row.
                DataTable dt = DBHelperMySQL.QueryTable(string.Format("select bs.*,dr.dr_name from bi_deskroom_status bs join bi_deskroom dr on bs.softid=dr.softid and bs.branch_jg=dr.branch_jg and bs.dr_no=dr.dr_no  where bs.softid={0} and bs.unionsheetno='{1}' and bs.sheet_no<>'{2}'", model.softid, EscapeSqlText(unionsheetno), EscapeSqlText(model.sheet_no)));
                return ToModel(dt);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 移菜
        /// </summary>
        /// <param name="sheet_no">原单</param>
        /// <param name="dr_no">新餐台</param>
        private List<CommandInfo> GetNewDesk(int softid, PosSaleParam orgSheet, string sheet_no, string dr_no, out string ErrMsg)
        {
            // Builds the commands without running them: dishes from MoveVegetables, then payments,
            // then header changes, in that order. The caller must check ErrMsg, because a
            // non-empty ErrMsg comes with an empty list.
            ErrMsg = string.Empty;
            StringBuilder strSql = new StringBuilder();
            List<CommandInfo> Sqllist = new List<CommandInfo>();
            MySqlParameter[] parameters = null;
            DalPosSale dalPosSale = new DalPosSale();
            CommandInfo cmd = null;
            string safeSheetNo = EscapeSqlText(sheet_no);

            if (orgSheet.details != null && orgSheet.details.Count > 0)
            {
                // The current maximum sheet_sort in pos_detail and the maximum reminder flow_id of
                // the target sheet are read now, before any queued command runs. Only flow_id is
                // passed on to MoveVegetables.
                string strWhere = string.Format("select max(sheet_sort) from pos_detail where sheet_no='{0}'and softid={1}", safeSheetNo, softid);
                int sort = Utils.ToIntEx(DBHelperMySQL.GetSingle(strWhere));
                strWhere = string.Format("select max(flow_id) from pos_reminder_flow where sheet_no='{0}'and softid={1}", safeSheetNo, softid);
                int flow_id = Utils.ToIntEx(DBHelperMySQL.GetSingle(strWhere));

                foreach (var det in orgSheet.details)
                {
                    // ErrMsg is overwritten on each dish. The first dish that sets it stops the
                    // loop and throws away every command built so far, so nothing is moved in
                    // part.
                    List<CommandInfo> l_cmd = this.MoveVegetables(det, flow_id, det.softid, sheet_no, dr_no, det.sheet_no, out ErrMsg);
                    if (string.IsNullOrEmpty(ErrMsg))
                    {
                        Sqllist.AddRange(l_cmd);
                    }
                    else
                    {
                        Sqllist.Clear();
                        return Sqllist;
                    }
                }
            }

            if (orgSheet.posPays != null && orgSheet.posPays.Count > 0)
            {
                // Payment rows get numbers that follow the target sheet's current highest pos_pay
                // sheet_sort. With a maximum of 2, three moved payments get sorts 3, 4 and 5. Each
                // one keeps the oper_date it had on the original payment.
                int payNextSort = Utils.ToIntEx(DBHelperMySQL.GetSingle(string.Format("select max(sheet_sort) from pos_pay where sheet_no='{0}'and softid={1}", safeSheetNo, softid)));

                foreach (var pay in orgSheet.posPays)
                {
                    payNextSort++;

                    strSql = new StringBuilder();
                    strSql.Append("insert into pos_pay(");
                    strSql.Append("softid,sheet_no,sheet_sort,oper_date,pay_type,pay_way,card_no,pay_amt,pay_memo,trade_no,refund_flag)");
                    strSql.Append(" values (");
                    strSql.Append("@softid,@sheet_no,@sheet_sort,@oper_date,@pay_type,@pay_way,@card_no,@pay_amt,@pay_memo,@trade_no,@refund_flag)");
                    parameters = new MySqlParameter[]{
					        new MySqlParameter("@softid", MySqlDbType.Int32,4),
					        new MySqlParameter("@sheet_no", MySqlDbType.VarChar,20),
					        new MySqlParameter("@sheet_sort", MySqlDbType.Int32,4),
					        new MySqlParameter("@oper_date", MySqlDbType.DateTime),
					        new MySqlParameter("@pay_type", MySqlDbType.VarChar,2),
					        new MySqlParameter("@pay_way", MySqlDbType.VarChar,3),
					        new MySqlParameter("@card_no", MySqlDbType.VarChar,100),
					        new MySqlParameter("@pay_amt", MySqlDbType.Decimal,13),
					        new MySqlParameter("@pay_memo", MySqlDbType.VarChar,100),
					        new MySqlParameter("@trade_no", MySqlDbType.VarChar,50),
					        new MySqlParameter("@refund_flag", MySqlDbType.VarChar,10)};
                    parameters[0].Value = softid;
                    parameters[1].Value = sheet_no;
                    parameters[2].Value = payNextSort;
                    parameters[3].Value = pay.oper_date;
                    parameters[4].Value = pay.pay_type;
                    parameters[5].Value = pay.pay_way;
                    parameters[6].Value = pay.card_no;
                    parameters[7].Value = pay.pay_amt;
                    parameters[8].Value = pay.pay_memo;
                    parameters[9].Value = pay.trade_no;
                    parameters[10].Value = pay.refund_flag;
                    Sqllist.Add(new CommandInfo(parameters, strSql.ToString()));
                }
            }
            // The caller's master object is changed in place: it now belongs to the target sheet
            // and desk, and pos_frm falls back to "PC" when it is empty.
            if (orgSheet != null && orgSheet.master != null)
            {
                orgSheet.master.softid = softid;
                orgSheet.master.sheet_no = sheet_no;
                orgSheet.master.dr_no = dr_no;
                if (string.IsNullOrEmpty(orgSheet.master.pos_frm))
                {
                    orgSheet.master.pos_frm = "PC";
                }
                // If the target sheet has no header yet, the moved header is added as a new one
                // stamped with DateTime.Now. Otherwise the existing header is merged with it.
                if (Utils.ToIntEx(DBHelperMySQL.GetSingle(string.Format("select Count(1) from pos_master where softid={0} and sheet_no='{1}'", softid, safeSheetNo))) == 0)
                {
                    cmd = Manager.MasterManager.Add(orgSheet.master, DateTime.Now);
                    if (cmd != null)
                    {
                        Sqllist.Add(cmd);
                    }
                }
                else
                {
                    //修改master信息
                    orgSheet.master.vip_no = "-1";
                    orgSheet.master.pos_memo = "-1";
                    pos_master oldmaster = Manager.MasterManager.Get(softid, sheet_no);
                    if (oldmaster != null)
                    {
                        // The header keeps the higher of the old and the incoming discount.
                        if (oldmaster.discount > orgSheet.master.discount)
                        {
                            orgSheet.master.discount = oldmaster.discount;
                        }
                        strSql = new StringBuilder();
                        parameters = null;
                        strSql.Append("update pos_master set ");
                        strSql.Append(" free_amt=@free_amt, ");
                        strSql.Append(" order_amt=@order_amt ");
                        strSql.Append(" where softid=@softid and sheet_no=@sheet_no ");
                        parameters = new MySqlParameter[]{					   
					        new MySqlParameter("@softid", MySqlDbType.Int32,4),
					        new MySqlParameter("@sheet_no", MySqlDbType.VarChar,20),
					        new MySqlParameter("@free_amt", MySqlDbType.Decimal,13),
					        new MySqlParameter("@order_amt", MySqlDbType.Decimal,13)};
                        parameters[0].Value = oldmaster.softid;
                        parameters[1].Value = oldmaster.sheet_no;
                        // Free and order amounts are added together. An old free_amt of 10 plus a
                        // moved 5 is saved as 15. This update is queued before the
                        // MasterManager.Update command, so the two run in that order.
                        parameters[2].Value = Utils.ToDecimal(oldmaster.free_amt) + Utils.ToDecimal(orgSheet.master.free_amt);
                        parameters[3].Value = Utils.ToDecimal(oldmaster.order_amt) + Utils.ToDecimal(orgSheet.master.order_amt);
                        cmd = new CommandInfo(parameters, strSql.ToString());
                        if (cmd != null)
                        {
                            Sqllist.Add(cmd);
                        }
                    }
                    // The Update command is queued even when MasterManager.Get finds no header,
                    // and in that case the amount-summing update is skipped.
                    cmd = Manager.MasterManager.Update(orgSheet.master, false, false);
                    if (cmd != null)
                    {
                        Sqllist.Add(cmd);
                    }
                }
            }
            // Only returns commands. Nothing has been written to the database at this point.
            return Sqllist;
        }


        /// <summary>
		/// 拆桌：清除并桌关联，保留桌台
		/// </summary>
		public bool SplitRetainDesk(bi_deskroom_statusParam model, out string msg)
        {
            // Clears the three union columns and resets main_flag to '0' on every status row in
            // the branch that shares the merge number. Desks and sheets stay occupied and are not
            // restored from any backup.
            string strsql = Getunionsheetno(model);//获取并桌的关联单号
            int result = DBHelperMySQL.ExecuteSql(string.Format("update bi_deskroom_status set unionsheetno=null,uniondeskdeskdrno=null,uniondeskdeskdrname=null,main_flag='0'   where softid={0} and branch_jg='{1}' and unionsheetno='{2}'", model.softid, EscapeSqlText(model.branch_jg), EscapeSqlText(strsql)));
            // Success means at least one row was updated. Zero rows is reported as the desk not
            // being merged.
            if (result > 0)
            {
                msg = "拆桌成功！";
                return true;
            }
            else
            {
                msg = "桌台没有并桌，无法拆桌！";
                return false;
            }
        }
    }
}
