/*
 * Stores and reads kitchen (cook room) settings and counts a kitchen's unprinted print work.
 * Update and Add each build a list of commands, first deleting the kitchen's existing output-style
 * rows and then re-adding them from a delimited string, and run the whole list as one transaction.
 * The two counting methods run parameterised MySQL queries over pos_printmaster and
 * pos_printdetail that keep only rows whose print_flag is '0' on both the master and the detail.
 * The read methods pass through to Manager.CbInfoManager or to the paged query helper, and
 * ToModels maps the result table to bi_cookroomParam objects.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using MILELOR.Food.DAL.Interface.CookPrint;
using MILELOR.Food.Model.PrintModel;
using MILELOR.Food.Model;
using MILELOR.DBUtility;
using MySql.Data.MySqlClient;
using MILELOR.Utility;
using System.Data;

namespace MILELOR.Food.DAL.CookPrint
{
    /// <summary>
    /// Manager's sub-managers build the individual CommandInfo objects; this class only decides
    /// which commands go together and runs them.
    /// </summary>
    public class DalCookStatus : CookRoomCommon,  IDalCookStatus
    {

        /// <summary>
        /// Replaces the kitchen record and its style rows in one transaction: delete all style rows
        /// for softid and cb_no, update the kitchen row, then add one style row per entry in
        /// print_style. Returns true only when ExecuteSqlTran reports a positive result.
        /// </summary>
        public Boolean Update(bi_cookroomParam model)
        {

            StringBuilder sql = new StringBuilder();

            List<CommandInfo> Sqllist = new List<CommandInfo>();

            // The delete comes first so the re-added rows never duplicate old ones. It is queued
            // even when print_style is blank, so a blank print_style leaves the kitchen with no
            // style rows at all.
            Sqllist.Add(Manager.CookStyleManager.Delete(model.softid, model.cb_no));

            Sqllist.Add(Manager.CbInfoManager.Update(model));
            if (!string.IsNullOrWhiteSpace(model.print_style))//出品方案不能为空
            {
                string[] printList = model.print_style.Split(',');
                if (printList.Length > 0)
                {
                    foreach (string item in printList)
                    {
                        // Entries are separated by ',' and each must be exactly 'style|printer'.
                        // For "A|01,B|02,C" only (A,01) and (B,02) are added, and "C" is skipped
                        // without an error.
                        string[] arr = item.Split('|');
                        if (arr.Length == 2)
                        {
                            Sqllist.Add(Manager.CookStyleManager.Add(model.softid, model.cb_no, arr[0], arr[1]));
                        }

                    }
                }
            }

            // All queued commands share one transaction, so a failing insert also undoes the
            // delete and the kitchen update.
            if (DBHelperMySQL.ExecuteSqlTran(Sqllist) > 0)
            {

                return true;
            }


            return false;

        }

        /// <summary>
        /// Counts unprinted work for one kitchen. The printRule string decides what is counted, and
        /// any value other than "1", "2" or "3" returns 0 without a query.
        /// </summary>
        public int GetOrderCount(int softId, string cbNo, string printRule)
        {
            int Num = 0;

            StringBuilder sb = new StringBuilder();
            // Rule 1 counts joined detail rows. Because the WHERE clause filters on c.cb_no,
            // detail rows with no matching bi_cookroom_setup row drop out despite the left join.
            if (printRule == "1")
            {
                sb.Append("select count(1) num from pos_printmaster a left join  pos_printdetail b on a.softid=b.softid and a.sheet_no=b.sheet_no  and a.print_id=b.print_id");
                sb.Append(" left join bi_cookroom_setup c on b.softid=c.softid and b.item_id=c.item_id and b.cb_no=c.cb_no ");//2014-03-15只对指定的单号对应的厨房显示 bi_cookroom_setup c
                sb.Append(" where a.softid=@softid  and c.cb_no=@cb_no  and a.print_flag='0' and b.print_flag='0' ");
            }
            else if (printRule == "2")
            {
                // Rule 2 groups by softid, print_id, cb_no, print_type and print_flag, so it
                // counts print jobs rather than lines. Three detail lines under one print_id count
                // as 1.
                sb.Append("select count(1) num from (select a.softid,a.print_id,c.cb_no,a.print_type,a.print_flag from pos_printmaster a left join  pos_printdetail b on a.softid=b.softid and a.sheet_no=b.sheet_no  and a.print_id=b.print_id");
                sb.Append(" left join bi_cookroom_setup c on b.softid=c.softid and b.item_id=c.item_id and b.cb_no=c.cb_no ");//2014-03-15只对指定的单号对应的厨房显示 bi_cookroom_setup c
                sb.Append(" where c.cb_no=@cb_no and a.print_flag='0' and b.print_flag='0' group by a.softid,a.print_id,c.cb_no,a.print_type,a.print_flag");
                sb.Append(" ) aa where aa.softid=@softid  and  aa.cb_no=@cb_no");
            }
            else if (printRule == "3")
            {
                // Rule 3 also groups by the item's cls_no from bi_item, so one print_id counts
                // once per item class. A job with items from two classes counts as 2.
                sb.Append("select count(1) num from (select a.softid,a.print_id,c.cb_no,a.print_type,a.print_flag,d.cls_no from pos_printmaster a left join  pos_printdetail b on a.softid=b.softid and a.sheet_no=b.sheet_no  and a.print_id=b.print_id");
                sb.Append(" left join bi_cookroom_setup c on b.softid=c.softid and b.item_id=c.item_id and b.cb_no=c.cb_no left join bi_item d on c.softid=d.softid and c.item_id=d.item_id ");//2014-03-15只对指定的单号对应的厨房显示 bi_cookroom_setup c
                sb.Append(" where c.cb_no=@cb_no and a.print_flag='0' and b.print_flag='0' group by a.softid,a.print_id,c.cb_no,a.print_type,a.print_flag,d.cls_no");
                sb.Append(" ) aa where aa.softid=@softid  and  aa.cb_no=@cb_no");
            }
            // Every rule uses the same two parameters; cb_no is declared as VarChar of length 6.
            MySqlParameter[] parameters ={
					    new MySqlParameter("@softid",MySqlDbType.Int32),
                        new MySqlParameter("@cb_no",MySqlDbType.VarChar,6)};
            parameters[0].Value = softId;
            parameters[1].Value = cbNo;

            // sb stays empty for an unrecognised rule, and this guard then skips the query so Num
            // stays 0.
            if (!string.IsNullOrWhiteSpace(sb.ToStringEx()))
            {
                DataTable dtResult = DBHelperMySQL.QueryTable(sb.ToStringEx(), parameters);
                if (dtResult != null && dtResult.Rows.Count > 0)
                {
                    Num = dtResult.Rows[0]["num"].ToIntEx();
                }
            }
            return Num;
        }

        /// <summary>
        /// Counts detail lines, not jobs, for one kitchen whose master has print_type 17 and both
        /// print flags '0'. Here the kitchen is matched on the detail's own cb_no, with no join to
        /// bi_cookroom_setup.
        /// </summary>
        public int GetChangeDeskOrderCount(int softId, string cbNo)
        {
            int Num = 0;

            StringBuilder sb = new StringBuilder();
            sb.Append("select COUNT(1) as num from pos_printmaster a inner join  pos_printdetail b on a.softid=b.softid ");
            sb.Append(" and a.sheet_no=b.sheet_no  and a.print_id=b.print_id  and print_type=17");
            sb.Append(" where a.softid=@softid  and  a.print_flag='0' and b.print_flag='0' and b.cb_no=@cb_no");
            MySqlParameter[] parameters ={
					    new MySqlParameter("@softid",MySqlDbType.Int32),
                        new MySqlParameter("@cb_no",MySqlDbType.VarChar,6)};
            parameters[0].Value = softId;
            parameters[1].Value = cbNo;

            if (!string.IsNullOrWhiteSpace(sb.ToStringEx()))
            {
                DataTable dtResult = DBHelperMySQL.QueryTable(sb.ToStringEx(), parameters);
                if (dtResult != null && dtResult.Rows.Count > 0)
                {
                    Num = dtResult.Rows[0]["num"].ToIntEx();
                }
            }
            return Num;
        }


        /// <summary>
        /// 获取厨房LIST
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public List<bi_cookroomParam> GetCookroomLst(bi_cookroomParam model)
        {
            // A null list from the manager is returned as null, and an empty list as empty.
            List<bi_cookroomParam> list = Manager.CbInfoManager.Get(model);

            if (list == null)
            {
                return null;
            }
            return list;  
        }

        /// <summary>
        /// Rewrites only the kitchen's style rows and does not touch the kitchen record. Like
        /// Update, it deletes first and runs everything in one transaction.
        /// </summary>
        public bool Add(MILELOR.Food.Model.PrintModel.bi_cookroomParam model)
        {
            List<CommandInfo> Sqllist = new List<CommandInfo>();

            Sqllist.Add(Manager.CookStyleManager.Delete(model.softid, model.cb_no));
            if (!string.IsNullOrWhiteSpace(model.print_style))//出品方案不能为空
            {
                // Unlike Update, entries are split on '|' and each one is paired with the single
                // model.print_no. For "A|B" with print_no "01" the rows added are (A,01) and
                // (B,01).
                string[] printList = model.print_style.Split('|');
                if (printList.Length > 0)
                {
                    foreach (string item in printList)
                    {                     
                        Sqllist.Add(Manager.CookStyleManager.Add(model.softid, model.cb_no, item, model.print_no));                 
                    }
                }
            }

            if (DBHelperMySQL.ExecuteSqlTran(Sqllist) > 0)
            {

                return true;
            }


            return false;
        }
        /// <summary>
        /// 获取厨房单条记录
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public bi_cookroomParam GetCookroom(bi_cookroomParam model)
        {
            // model.softid must have a value; reading .Value on an empty nullable throws
            // InvalidOperationException.
            List<bi_cookroomParam> list = Manager.CbInfoManager.Get(model.softid.Value, model.branch_jg, model.cb_no);

            if (list == null)
            {
                return null;
            }
            // Returns the first match, or null when the list is empty.
            return list.FirstOrDefault();   
        }


        /// <summary>
        /// 分页列表
        /// </summary>
        /// <returns></returns>
        public List<bi_cookroomParam> GetPageLst(bi_cookroomParam condition, out PageQueryResult queryResult)
        {
            // Pages over bi_cbinfo for one softid and branch, optionally narrowed to one cb_no.
            PageQueryParam pageQueryParam = new PageQueryParam();

            StringBuilder sb = new StringBuilder();

            pageQueryParam.iPageIndex = condition.iPageIndex;
            pageQueryParam.iPageSize = -1;

            pageQueryParam.sFiled = @" softid,cb_no,branch_jg,cb_sort,cb_type,cb_name,cookroom_rule,print_num
                                   ,print_line,print_type,cut_cmd,print_name,print_id,print_port,baud_rate,print_agreement     
                                   ,other_agreement,databits,stopbits,print_model";
            pageQueryParam.sTableName = " bi_cbinfo ";

            // Each WHERE fragment starts with " and ", so any number of fragments can be joined
            // one after another.
            sb.AppendFormat(" and softid={0}", condition.softid);
            // A null branch_jg becomes '', so the branch filter is always applied and then matches
            // only rows with an empty branch_jg.
            sb.AppendFormat(" and branch_jg='{0}'", MySql.Data.MySqlClient.MySqlHelper.EscapeString(condition.branch_jg ?? string.Empty));
            if (!string.IsNullOrWhiteSpace(condition.cb_no))
            {
                sb.AppendFormat(" and cb_no ='{0}' ", MySql.Data.MySqlClient.MySqlHelper.EscapeString(condition.cb_no));
            }

            // sOverKey and sOrderBy both lead with cb_sort, which orders kitchens by their sort
            // value.
            pageQueryParam.sOverKey = " cb_sort,cb_no";
            pageQueryParam.sOrderBy = "cb_sort";

            pageQueryParam.sWhere = sb.ToStringEx();
            pageQueryParam.softid = condition.softid.ToIntEx();


            queryResult = DalCommand.MySqlGetPageData(pageQueryParam, false);



            return ToModels(queryResult.dts);

        }

    }
}
