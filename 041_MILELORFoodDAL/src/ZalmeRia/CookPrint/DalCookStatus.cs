/*
 * Reads and writes kitchen print-station settings and counts pending print jobs for a station.
 * Update and Add queue a delete of the station's style links and then new link rows. Update also
 * queues a settings update. Both send the whole command list to ExecuteSqlTran in one call and
 * report success when it returns a positive number. The count methods build SQL over
 * pos_printmaster and pos_printdetail, keep only rows whose print_flag is '0' in both tables, and
 * read the num column of the first result row. The list and page readers turn DataTables into
 * bi_cookroomParam objects through ToModels.
 */
using MILELOR.DBUtility;
using MILELOR.Food.DAL.Interface.CookPrint;
using MILELOR.Food.Model;
using MILELOR.Food.Model.PrintModel;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Linq;
using System.Text;

namespace MILELOR.Food.DAL.ZalmeRia.CookPrint
{
    public class DalCookStatus : CookRoomCommon, IDalCookStatus
    {

        /// <summary>
        /// 修改厨房出单
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public bool Update(bi_cookroomParam model)
        {
            // Commands are only collected here. Nothing reaches the database until ExecuteSqlTran
            // receives the full list below, so the delete, the update and the inserts go out in
            // the same call.
            List<CommandInfo> cmdlist = new List<CommandInfo>();
            try
            {
                //删除原先厨房单关联出品部门
                cmdlist.Add(Manager.CookStyleManager.Delete(model.softid, model.cb_no));
                //更新厨房设置
                cmdlist.Add(Manager.CbInfoManager.Update(model));

                // print_style holds comma-separated pairs of style and printer number joined by
                // '|'. For example, "01|P1,02|P2,03" queues two inserts, (01,P1) and (02,P2), and
                // skips "03" because it splits into only one part.
                if (!string.IsNullOrWhiteSpace(model.print_style))
                {
                    string[] printstyles = model.print_style.Split(',');
                    if (printstyles.Length > 0)
                    {
                        foreach (var item in printstyles)
                        {
                            var v = item.Split('|');
                            if (v.Length == 2)
                            {
                                cmdlist.Add(Manager.CookStyleManager.Add(model.softid, model.cb_no, v[0], v[1]));
                            }
                        }
                    }
                }
                // softid.Value throws InvalidOperationException when softid has no value, so
                // callers must set it. A return of zero or less from ExecuteSqlTran gives false.
                if (new DbHelper(model.softid.Value).ExecuteSqlTran(cmdlist) > 0)
                {
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// 获取出单记录数
        /// </summary>
        /// <param name="softId">数据源</param>
        /// <param name="cbNo">厨房单</param>
        /// <param name="printRule">出单规则 1按菜品出单 2按单张出单 3按台牌出单</param>
        /// <returns></returns>
        public int GetOrderCount(int softId, string cbNo, string printRule)
        {
            int rs = 0;
            StringBuilder strSql = new StringBuilder();
            // printRule is compared as a string. Any value other than "1", "2" or "3" leaves
            // strSql empty, so the query is skipped and the method returns 0.
            if (("1").Equals(printRule))
            {
                //按菜品出单 存在几个菜品打印几次  
                strSql.Append("select count(1) num from pos_printmaster a left join  pos_printdetail b on a.softid=b.softid and a.sheet_no=b.sheet_no  and a.print_id=b.print_id");
                // Rule 1 counts joined detail rows, so a pending job with three dishes routed to
                // this station adds 3. Rows without a matching bi_cookroom_setup entry drop out,
                // because c.cb_no must equal @cb_no.
                strSql.Append(" left join bi_cookroom_setup c on b.softid=c.softid and b.item_id=c.item_id and b.cb_no=c.cb_no ");
                strSql.Append(" where a.softid=@softid  and c.cb_no=@cb_no  and a.print_flag='0' and b.print_flag='0'");
            }
            else if (("2").Equals(printRule))
            {
                //按单张出单  所有菜品总和算作一个打印单仅打印单次 
                strSql.Append("select count(1) num from (select a.softid,a.print_id,c.cb_no,a.print_type,a.print_flag from pos_printmaster a left join  pos_printdetail b on a.softid=b.softid and a.sheet_no=b.sheet_no  and a.print_id=b.print_id");
                // Rule 2 groups by print_id and the other master columns, so the same three-dish
                // job counts once. The softid filter is applied in the outer query over the
                // grouped rows.
                strSql.Append(" left join bi_cookroom_setup c on b.softid=c.softid and b.item_id=c.item_id and b.cb_no=c.cb_no ");
                strSql.Append(" where c.cb_no=@cb_no and a.print_flag='0' and b.print_flag='0' group by a.softid,a.print_id,c.cb_no,a.print_type,a.print_flag");
                strSql.Append(" ) aa where aa.softid=@softid  and  aa.cb_no=@cb_no");
            }
            else if (("3").Equals(printRule))
            {
                //按台牌出单 同区域同台牌算作一张单
                strSql.Append("select count(1) num from (select a.softid,a.print_id,c.cb_no,a.print_type,a.print_flag,d.cls_no from pos_printmaster a left join  pos_printdetail b on a.softid=b.softid and a.sheet_no=b.sheet_no  and a.print_id=b.print_id");
                // Rule 3 also groups by the item's cls_no from bi_item. A job whose dishes fall
                // into two cls_no values therefore counts twice, and a job with a single cls_no
                // counts once.
                strSql.Append(" left join bi_cookroom_setup c on b.softid=c.softid and b.item_id=c.item_id and b.cb_no=c.cb_no left join bi_item d on c.softid=d.softid and c.item_id=d.item_id ");
                strSql.Append(" where c.cb_no=@cb_no and a.print_flag='0' and b.print_flag='0' group by a.softid,a.print_id,c.cb_no,a.print_type,a.print_flag,d.cls_no");
                strSql.Append(" ) aa where aa.softid=@softid  and  aa.cb_no=@cb_no");
            }
            // Every rule's SQL references both @softid and @cb_no, so both parameters are always
            // filled.
            SqlParameter[] parameters = {
                    new SqlParameter("@softid", SqlDbType.Int),
                    new SqlParameter("@cb_no", SqlDbType.VarChar,6)
            };
            parameters[0].Value = softId;
            parameters[1].Value = cbNo;
            if (!string.IsNullOrWhiteSpace(strSql.ToStringEx()))
            {
                DataTable dt = new DbHelper(softId).QueryTable(strSql.ToStringEx(), parameters);
                // An aggregate count returns a single row, and its num column becomes the result.
                if (dt != null && dt.Rows.Count > 0)
                {
                    rs = dt.Rows[0]["num"].ToIntEx();
                }
            }
            return rs;
        }
        /// <summary>
        /// 获取换台出单记录数
        /// </summary>
        /// <param name="softId">数据源</param>
        /// <param name="cbNo">厨房单</param>
        /// <returns></returns>
        public int GetChangeDeskOrderCount(int softId, string cbNo) {
            int rs = 0;
            StringBuilder strSql = new StringBuilder();
            // Counts detail rows for the station on masters whose print_type is 17. That test sits
            // in the inner join condition, so masters of any other type contribute no rows.
            strSql.Append("select COUNT(1) as num from pos_printmaster a inner join  pos_printdetail b on a.softid=b.softid ");
            strSql.Append(" and a.sheet_no=b.sheet_no  and a.print_id=b.print_id  and print_type=17");
            // Unlike GetOrderCount, the station filter here is applied directly on
            // pos_printdetail.cb_no, not through bi_cookroom_setup.
            strSql.Append(" where a.softid=@softid  and  a.print_flag='0' and b.print_flag='0' and b.cb_no=@cb_no");
            SqlParameter[] parameters = {
                    new SqlParameter("@softid", SqlDbType.Int),
                    new SqlParameter("@cb_no", SqlDbType.VarChar,6)
            };
            parameters[0].Value = softId;
            parameters[1].Value = cbNo;
         
            if (!string.IsNullOrWhiteSpace(strSql.ToStringEx()))
            {
                try
                {
                    DataTable dt = new DbHelper(softId).QueryTable(strSql.ToStringEx(), parameters);
                    if (dt?.Rows?.Count > 0)
                    {
                        rs = dt.Rows[0]["num"].ToIntEx();
                    }
                }
                catch (Exception ex) {
                    throw ex;
                }
            }
            return rs;
        }
        /// <summary>
        /// 获取厨房出单规则
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public List<bi_cookroomParam> GetCookroomLst(MILELOR.Food.Model.PrintModel.bi_cookroomParam model)
        {
            // Returns whatever ToModels produces for the filtered query. A null from ToModels is
            // passed on as null.
            DataTable dt = GetCookroomTable(model);

            List<bi_cookroomParam> list = ToModels(dt);
            if (list == null)
                return null;

            return list;
        }

        /// <summary>
        /// Joins bi_cbinfo, bi_cbstyle and bi_printinfo_mysql on softid, cb_no and print_no. softid
        /// and branch_jg are always required. The cb_no, print_style and print_no filters are added
        /// only when the value is non-blank.
        /// </summary>
        private DataTable GetCookroomTable(MILELOR.Food.Model.PrintModel.bi_cookroomParam model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select a.softid,a.cb_no,branch_jg,cb_sort,cb_type,cb_name,b.print_style,b.print_no,c.print_name as style_name,print_num ");
            // The printer-level cookroom_rule from c wins. When it is null or an empty string, the
            // station's own rule from a is used. So c null with a '2' gives '2', and c '1' gives
            // '1'.
            strSql.Append(",case when c.cookroom_rule is null then a.cookroom_rule when c.cookroom_rule='' then a.cookroom_rule else  c.cookroom_rule  end as cookroom_rule ");

            strSql.Append(" ,print_num,print_line,a.print_type,cut_cmd,a.print_name,print_id,print_port,baud_rate,print_agreement ");
            strSql.Append(" ,cut_cmd_bak,a.print_name_bak,print_id_bak,print_model_bak,add_cmd ");
            strSql.Append(" ,other_agreement,databits,stopbits,print_model,moredeskmorebill ");
            strSql.Append(" from bi_cbinfo a ,bi_cbstyle b,bi_printinfo_mysql c ");
            strSql.Append(" where a.softid=b.softid and a.cb_no=b.cb_no and a.softid=c.softid and b.print_no=c.print_no ");
            strSql.Append(" and a.softid=@softid and a.branch_jg=@branch_jg");
            if (!string.IsNullOrWhiteSpace(model.cb_no))
            {
                strSql.Append(" and a.cb_no=@cb_no ");
            }
            if (!string.IsNullOrWhiteSpace(model.print_style))
            {
                strSql.Append(" and b.print_style=@print_style ");
            }
            if (!string.IsNullOrWhiteSpace(model.print_no))
            {
                strSql.Append(" and b.print_no=@print_no ");
            }
            strSql.Append(" order by a.cb_no");
            // All five parameters are passed even when their filter was not appended. The SQL
            // simply does not reference the unused ones.
            SqlParameter[] parameters = {
                    new SqlParameter("@softid", SqlDbType.Int),
                    new SqlParameter("@branch_jg", SqlDbType.VarChar,6),
                    new SqlParameter("@cb_no", SqlDbType.VarChar,6),
                    new SqlParameter("@print_style", SqlDbType.VarChar,2),
                    new SqlParameter("@print_no", SqlDbType.VarChar,6)
                    };
            parameters[0].Value = model.softid;
            parameters[1].Value = model.branch_jg;
            parameters[2].Value = model.cb_no;
            parameters[3].Value = model.print_style;
            parameters[4].Value = model.print_no;
            DataTable dt = new DbHelper(model.softid.Value).QueryTable(strSql.ToStringEx(), parameters);
            return dt;
        }

        /// <summary>
        /// 新增厨房打印管理
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public bool Add(bi_cookroomParam model)
        {
            List<CommandInfo> cmdlist = new List<CommandInfo>();
            //删除原先厨房单关联出品部门
            cmdlist.Add(Manager.CookStyleManager.Delete(model.softid, model.cb_no));
            //插入厨房单关联出品部门

            if (!string.IsNullOrWhiteSpace(model.print_style))
            {
                // Unlike Update, print_style here is a '|'-separated list of styles that all share
                // model.print_no. For example, "01|02" with print_no "P1" queues (01,P1) and
                // (02,P1). A blank print_style leaves only the delete in the list.
                var st = model.print_style.Split('|');
                if (st.Length > 0)
                {
                    foreach (var item in st)
                    {
                        cmdlist.Add(Manager.CookStyleManager.Add(model.softid, model.cb_no, item, model.print_no));
                    }
                }
            }


            if (new DbHelper(model.softid.Value).ExecuteSqlTran(cmdlist) > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Loads stations for softid, branch_jg and cb_no through CbInfoManager and returns the
        /// first one. Returns null when the list is null or empty.
        /// </summary>
        public bi_cookroomParam GetCookroom(bi_cookroomParam model)
        {
            var list = Manager.CbInfoManager.Get(model.softid.Value, model.branch_jg, model.cb_no);
            if (list == null)
                return null;
            var firModel = list.FirstOrDefault();

            return firModel;
        }

        public List<bi_cookroomParam> GetPageLst(bi_cookroomParam condition, out PageQueryResult queryResult)
        {
            PageQueryParam CaCommPrint_diancai_01_qry = new PageQueryParam();
            StringBuilder StrWhere = new StringBuilder();
            CaCommPrint_diancai_01_qry.iPageIndex = condition.iPageIndex;
            CaCommPrint_diancai_01_qry.iPageSize = -1;
            CaCommPrint_diancai_01_qry.sFiled =
                    @" softid,cb_no,branch_jg,cb_sort,cb_type,cb_name,cookroom_rule,print_num
                                   ,print_line,print_type,cut_cmd,print_name,print_id,print_port,baud_rate,print_agreement     
                                   ,other_agreement,databits,stopbits,print_model";
            CaCommPrint_diancai_01_qry.sTableName = " bi_cbinfo ";

            // Values are written straight into the WHERE text. softid goes in as its formatted
            // number. branch_jg and cb_no go inside quotes with each ' doubled, so O'K becomes
            // 'O''K'. A null branch_jg becomes '' and matches only empty branch codes.
            StrWhere.AppendFormat(" and softid={0}", condition.softid);
            StrWhere.AppendFormat(" and branch_jg='{0}'", (condition.branch_jg ?? "").Replace("'", "''"));
            if (!string.IsNullOrWhiteSpace(condition.cb_no))
            {
                StrWhere.AppendFormat(" and cb_no ='{0}' ", condition.cb_no.Replace("'", "''"));
            }

            // sOverKey, sOrderBy and the WHERE text are handed to DalCommand.GetPageData, with
            // cb_sort given as the sort column.
            CaCommPrint_diancai_01_qry.sOverKey = " cb_sort,cb_no";
            //  数据排序
            CaCommPrint_diancai_01_qry.sOrderBy = "cb_sort";
            CaCommPrint_diancai_01_qry.sWhere = StrWhere.ToStringEx();
            CaCommPrint_diancai_01_qry.softid = condition.softid.ToIntEx();
            queryResult = DalCommand.GetPageData(CaCommPrint_diancai_01_qry, false);

            // queryResult also leaves through the out parameter, so callers get both the mapped
            // models and the paging result.
            return ToModels(queryResult.dts);
        }
    }
}
