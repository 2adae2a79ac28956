/*
 * Settles a group of joined desks in one go. Account turns each desk in the request into a list of
 * commands: one that releases the whole union group, then for each desk its payments, the removal
 * of its live status row, a finished sale-desk row, and a master-sheet insert or update with its
 * amounts. The list goes to DBHelperMySQL.NewExecuteSqlTran in the order it was built. Each
 * outcome, whether success, a false result or an exception, is reported through a BizResult rather
 * than thrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using MILELOR.Food.Model;
using MILELOR.Utility;
using MILELOR.DBUtility;
using MySql.Data.MySqlClient;

namespace MILELOR.Food.DAL
{
    public class DalPosMoreSale : BaseCommon, IDalPosMoreSale
    {
        /// <summary>
        /// On success bResult is true and oResult carries the settlement time used for every queued
        /// row. On failure errMsg is filled, either with the fixed message or with the exception
        /// text.
        /// </summary>
        public BizResult Account(PosMoreSaleParam param)
        {
            BizResult result = new BizResult();
            List<CommandInfo> cmdList = new List<CommandInfo>();
            CommandInfo cmd;
            MySqlParameter[] parameters;
            StringBuilder sb = new StringBuilder();
            PosSale.DalDeskRoomType _dalType = new PosSale.DalDeskRoomType();
            try
            {
                var softid = param.softid;
                var branchNo = param.branch_jg;
                var posItems = param.Lst;
                // The time is formatted to "yyyy-MM-dd HH:mm:ss" before being turned back into a
                // DateTime, so fractional seconds are dropped. A clock reading of 12:30:45.678
                // becomes 12:30:45. That one value is then shared by all pos_pay rows, by master
                // updates and by the result.
                var settleDate = Utils.ToDateTimeEx(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                // The union number comes from the first item only, so every item in Lst is
                // expected to belong to the same joined group.
                var unionDrNo = posItems.FirstOrDefault().deskStatus.uniondeskdeskdrno;
                // This first command resets main_flag and clears the union fields on every status
                // row in the group, by softid, branch and union number, before the per-desk
                // commands run.
                sb.Append("update bi_deskroom_status set main_flag='0',unionsheetno=null,uniondeskdeskdrno=null,uniondeskdeskdrname=null where softid=@softid and branch_jg=@branch_jg and uniondeskdeskdrno=@uniondeskdeskdrno");
                parameters = new MySqlParameter[]
				{
					new MySqlParameter("@uniondeskdeskdrno",MySqlDbType.VarChar,10),
					new MySqlParameter("@softid", MySqlDbType.Int32,4),
					new MySqlParameter("@branch_jg", MySqlDbType.VarChar,4)};
                parameters[0].Value = unionDrNo;
                parameters[1].Value = softid;
                parameters[2].Value = branchNo;
                cmdList.Add(new CommandInfo(parameters, sb.ToStringEx()));

                #region 主单据

                // Each desk adds, in order, one pos_pay insert per payment, a delete of its status
                // row, a pos_saledesk insert and, when it has a master, the master commands.
                foreach (var dr in posItems)
                {
                    foreach (var pay in dr.posPays)
                    {
                        // A fresh builder is needed for each statement; appending to the previous
                        // one would prepend SQL that an earlier CommandInfo has already captured.
                        sb = new StringBuilder();
                        sb.Append(" insert into pos_pay(softid,sheet_no,sheet_sort,oper_date,pay_type,pay_way,card_no,pay_amt,pay_memo,trade_no,refund_flag)");
                        sb.Append("values");
                        sb.Append("(@softid,@sheet_no,@sheet_sort,@oper_date,@pay_type,@pay_way,@card_no,@pay_amt,@pay_memo,@trade_no,@refund_flag);");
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
                                         new MySqlParameter("@refund_flag", MySqlDbType.VarChar,50)
                                        };
                        parameters[0].Value = pay.softid;
                        parameters[1].Value = pay.sheet_no;
                        parameters[2].Value = pay.sheet_sort;
                        // oper_date is the shared settlement time rather than a value from the
                        // payment, so all payments of one settlement carry the same timestamp.
                        parameters[3].Value = settleDate;
                        parameters[4].Value = pay.pay_type;
                        parameters[5].Value = pay.pay_way;
                        parameters[6].Value = pay.card_no;
                        parameters[7].Value = pay.pay_amt;
                        parameters[8].Value = pay.pay_memo;
                        parameters[9].Value = pay.trade_no;
                        parameters[10].Value = pay.refund_flag;
                        cmdList.Add(new CommandInfo(parameters, sb.ToStringEx()));
                    }
                    // The live status row of the desk is deleted by its softid, branch and dr_no,
                    // taken from deskStatus rather than from the request-level values.
                    sb = new StringBuilder();
                    sb.Append("delete from bi_deskroom_status where softid=@softid and branch_jg=@branch_jg and dr_no=@dr_no");
                    parameters = new MySqlParameter[]{
                        new MySqlParameter("@softid", MySqlDbType.Int32,4),
					    new MySqlParameter("@branch_jg", MySqlDbType.VarChar,4),
					     new MySqlParameter("@dr_no", MySqlDbType.VarChar,10)};
                    parameters[0].Value = dr.deskStatus.softid;
                    parameters[1].Value = dr.deskStatus.branch_jg;
                    parameters[2].Value = dr.deskStatus.dr_no;
                    cmdList.Add(new CommandInfo(parameters, sb.ToStringEx()));

                    sb = new StringBuilder();
                    sb.Append(" insert into pos_saledesk(softid,sheet_no,dr_no,man_nums,desk_status,cash_total,service_amt,mincons_amt,cover_amt,main_flag,olddr_no,tmpdr_name,desk_date,service_pirce,cover_pirce,overmoney_amt,overmoney_org_amt,service_org_amt,mincons_org_amt,cover_org_amt)");
                    sb.Append("values");
                    // desk_status is written as the literal 'FC' in the SQL, so it has no
                    // parameter, and the parameter array below has one entry fewer than the column
                    // list.
                    sb.Append("(@softid,@sheet_no,@dr_no,@man_nums,'FC',@cash_total,@service_amt,@mincons_amt,@cover_amt,@main_flag,@olddr_no,@tmpdr_name,@desk_date,@service_pirce,@cover_pirce,@overmoney_amt,@overmoney_org_amt,@service_org_amt,@mincons_org_amt,@cover_org_amt)");
                    parameters = new MySqlParameter[]{
					                     new MySqlParameter("@softid", MySqlDbType.Int32,4),
					                     new MySqlParameter("@sheet_no", MySqlDbType.VarChar,20),
					                     new MySqlParameter("@dr_no", MySqlDbType.VarChar,10),
					                     new MySqlParameter("@man_nums", MySqlDbType.Int32,4),					                    
					                     new MySqlParameter("@cash_total", MySqlDbType.Decimal,13),
					                     new MySqlParameter("@service_amt", MySqlDbType.Decimal,13),
					                     new MySqlParameter("@mincons_amt", MySqlDbType.Decimal,13),
					                     new MySqlParameter("@cover_amt", MySqlDbType.Decimal,13),					                    
					                     new MySqlParameter("@main_flag", MySqlDbType.VarChar,1),			                    
					                     new MySqlParameter("@olddr_no", MySqlDbType.VarChar,10),
					                     new MySqlParameter("@tmpdr_name", MySqlDbType.VarChar,50),
					                     new MySqlParameter("@desk_date", MySqlDbType.DateTime),
					                     new MySqlParameter("@service_pirce", MySqlDbType.Decimal,13),
					                     new MySqlParameter("@cover_pirce", MySqlDbType.Decimal,13),                          
                                         new MySqlParameter("@overmoney_amt", MySqlDbType.Decimal,13),                       
                                         new MySqlParameter("@overmoney_org_amt", MySqlDbType.Decimal,13),                       
                                         new MySqlParameter("@service_org_amt", MySqlDbType.Decimal,13),                  
                                         new MySqlParameter("@mincons_org_amt", MySqlDbType.Decimal,13),
                                         new MySqlParameter("@cover_org_amt", MySqlDbType.Decimal,13)};
                    parameters[0].Value = dr.saleDesk.softid;
                    parameters[1].Value = dr.saleDesk.sheet_no;
                    parameters[2].Value = dr.saleDesk.dr_no;
                    parameters[3].Value = dr.saleDesk.man_nums;                 
                    parameters[4].Value = dr.saleDesk.cash_total;
                    parameters[5].Value = dr.saleDesk.service_amt;
                    parameters[6].Value = dr.saleDesk.mincons_amt;
                    parameters[7].Value = dr.saleDesk.cover_amt;                
                    // main_flag is always written as an empty string, whatever the request's
                    // sale-desk data holds.
                    parameters[8].Value = string.Empty; 
                    parameters[9].Value = dr.saleDesk.olddr_no;
                    parameters[10].Value = dr.saleDesk.tmpdr_name;
                    parameters[11].Value = dr.saleDesk.desk_date;
                    parameters[12].Value = dr.saleDesk.service_pirce;
                    parameters[13].Value = dr.saleDesk.cover_pirce;                  
                    parameters[14].Value = dr.saleDesk.overmoney_amt;                   
                    parameters[15].Value = dr.saleDesk.overmoney_org_amt;                   
                    parameters[16].Value = dr.saleDesk.service_org_amt;                  
                    parameters[17].Value = dr.saleDesk.mincons_org_amt;
                    parameters[18].Value = dr.saleDesk.cover_org_amt;
                    cmdList.Add(new CommandInfo(parameters, sb.ToStringEx()));

                    // Desks without a master get only the payment, status and sale-desk commands,
                    // and no amount update.
                    if (dr.master != null)
                    {
                        // Exist is evaluated at once, while the list is being built. The Add or
                        // Update it picks only yields a command, which runs later with the rest. A
                        // null command is skipped.
                        if (!Manager.MasterManager.Exist(dr.master.softid, dr.master.sheet_no))
                        {
                            cmd = Manager.MasterManager.Add(dr.master, global::System.DateTime.Now);
                            if (null != cmd)
                            {
                                cmdList.Add(cmd);
                            }
                        }
                        else
                        {
                            // Only an existing master gets its settle_date set to the shared
                            // settlement time before the update command is built.
                            dr.master.settle_date = settleDate;
                            cmd = Manager.MasterManager.Update(dr.master, true, false);
                            if (null != cmd)
                            {
                                cmdList.Add(cmd);
                            }
                        }
                        // The charge is the sum of service, minimum-consumption and cover amounts
                        // plus the overmoney amount. For example, service 10, mincons 0, cover 5
                        // and overmoney 3 give 18. The same sum is built from the org fields.
                        var comsume = dr.saleDesk.service_amt + dr.saleDesk.mincons_amt + dr.saleDesk.cover_amt;
                        var overmoney = dr.saleDesk.overmoney_amt;
                        var comsume_org = dr.saleDesk.service_org_amt + dr.saleDesk.mincons_org_amt + dr.saleDesk.cover_org_amt;
                        var overmoney_org = dr.saleDesk.overmoney_org_amt;
                        // The org total is passed before the current total. With the figures above
                        // and matching org values, both arguments would be 18.
                        cmdList.Add(Manager.MasterManager.UpdateAmt(dr.master.softid, dr.master.sheet_no, comsume_org + overmoney_org, comsume + overmoney));
                    }
                }
                #endregion
                // All queued commands are handed over together. When the call returns false,
                // nothing is marked as successful and the user gets the retry message.
                if (MILELOR.DBUtility.DBHelperMySQL.NewExecuteSqlTran(cmdList))
                {
                    result.bResult = true;
                    result.oResult = settleDate;
                }
                else
                {
                    // The message tells the user that the data of the desks being settled has
                    // changed, that it will be refreshed, and asks them to settle again.
                    result.errMsg = "结账桌台数据已经发生变化，系统将自动刷新数据，请重新结账！";
                }

            }
            catch (Exception ex)
            {
                // Unlike DalOtherCost.GetMoney, the exception is logged and turned into errMsg
                // instead of being rethrown, so callers must check the result.
                Log.WriteLog(this.GetType(), ex);
                result.errMsg = ex.Message;
            }
            return result;
        }
    }
}
