/*
 * Reads and updates the bi_deskroom_status table, which holds the per-table state that ties a
 * dining table to its sheet_no, status code and main/sub-table links. It also assembles
 * kitchen-print commands and builds a paged listing that merges table definitions from bi_deskroom
 * with their status rows. Most methods build parameterized SQL, run it through DBHelperMySQL and
 * map the resulting DataTable into bi_deskroom_statusParam objects. The map is done by hand, by
 * DeskRoom_Status or DataRowToModel, or by JsonHelp. Error handling differs by method: some log
 * and return null or an empty string, some catch only MySqlException and flag bResult false, and
 * GetPageLst rethrows. GetPageLst splits its SQL across several PageQueryParam strings that
 * DalCommand.MySqlGetPageData combines, so those strings must be changed together.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using MySql.Data.MySqlClient;
using MILELOR.Utility;
using System.Data;
using MILELOR.DBUtility;
using MILELOR.Food.Model;

namespace MILELOR.Food.DAL.PosSale
{
    /// <summary>
    /// 	<para>DalDeskRoomStatus</para>
    /// 	<para>桌台业务 数据层</para>
    /// </summary>
    public partial class DalDeskRoomStatus : DeskRoomStatusCommon, IDalDeskRoomStatus
    {
        private DalPosSale dps = new DalPosSale();

        /// <summary>
        /// 更新桌台状态
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public bool UpdateDesk_Status(Model.bi_deskroom_statusParam model)
        {
            // Writes only desk_status. The row is found by the key softid + branch_jg + dr_no, so
            // other columns and other branches stay as they are.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update bi_deskroom_status set ");
            strSql.Append(" desk_status=@desk_status ");
            strSql.Append(" where softid=@softid and branch_jg=@branch_jg and dr_no=@dr_no ");
            // The declared sizes (desk_status 2, branch_jg 4, dr_no 10) bound the values sent. A
            // longer desk_status code would need a wider parameter here.
            MySqlParameter[] parameters = { new MySqlParameter("@desk_status", MySqlDbType.VarChar,2),
                                               new MySqlParameter("@softid", MySqlDbType.Int32,4),
                                               new MySqlParameter("@branch_jg",MySqlDbType.VarChar,4),
                                               new MySqlParameter("@dr_no",MySqlDbType.VarChar,10)};
            parameters[0].Value = model.desk_status;
            parameters[1].Value = model.softid;
            parameters[2].Value = model.branch_jg;
            parameters[3].Value = model.dr_no;
            // Returns true when ExecuteSql reports at least one affected row. Zero matches, for
            // example an unknown dr_no, give false.
            return MILELOR.Utility.Utils.ToIntEx(MILELOR.DBUtility.DBHelperMySQL.ExecuteSql(strSql.ToString(), parameters)) > 0;
        }

        /// <summary>
        /// 获取网络点餐的桌台状态
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public Model.bi_deskroom_statusParam GetDeskStatus(Model.bi_deskroom_statusParam model)
        {
            // Reads only the three columns that DeskroomDataRow maps. Adding a column here has no
            // effect unless that method reads it too.
            string strSql = "SELECT desk_status,maindr_no,main_flag FROM  bi_deskroom_status WHERE  1 = 1 AND softid = @softid AND branch_jg=@branch_jg AND dr_no=@dr_no";
            MySqlParameter[] parameters = { new MySqlParameter("@softid", model.softid),
                                               new MySqlParameter("@branch_jg", model.branch_jg),
                                               new MySqlParameter("@dr_no", model.dr_no)};
            // Only the SQL text with its @ placeholders is logged, not the parameter values.
            Log.WriteDebug(typeof(DalDeskRoomStatus), "查桌台状态sql：" + strSql);
            // Returns null when no status row exists for the table.
            return DeskroomDataRow(DBHelperMySQL.QueryTable(strSql, parameters));
        }

        /// <summary>
        /// 桌台数据行转换
        /// </summary>
        /// <param name="dataTable"></param>
        /// <returns></returns>
        public Model.bi_deskroom_statusParam DeskroomDataRow(DataTable dataTable)
        {
            // Stays null when the table is null or has no rows, so callers must check for null.
            Model.bi_deskroom_statusParam model = null;
            if (dataTable != null && dataTable.Rows != null && dataTable.Rows.Count > 0)
            {
                // A new model is created for each row, so with several rows the last row wins.
                // With the key used by GetDeskStatus at most one row is expected.
                foreach (DataRow info in dataTable.Rows)
                {
                    model = new Model.bi_deskroom_statusParam();
                    // Only desk_status, maindr_no and main_flag are filled. Every other property
                    // keeps its default.
                    model.desk_status = Utils.ToStringEx(info["desk_status"]);
                    model.maindr_no = Utils.ToStringEx(info["maindr_no"]);
                    model.main_flag = Utils.ToStringEx(info["main_flag"]);
                }
            }
            return model;
        }

        /// <summary>
        /// 判断VIP包房是否允许点菜
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public BizResult GetDeskQty(bi_deskroom_statusParam condition)
        {
            // Only oResult is set. The count itself is the answer and is left for the caller to
            // judge.
            BizResult result = new BizResult();
            // Counts the status rows that name this maindr_no as their main table and have
            // main_flag '3'. For example, two such sub-table rows give oResult 2, and no match
            // gives 0.
            string sql = @"select COUNT(1) from bi_deskroom_status where softid=@softid and branch_jg=@branch_jg and maindr_no=@maindr_no and  main_flag='3'";
            MySqlParameter[] parameters = { new MySqlParameter("@softid", condition.softid),
                                               new MySqlParameter("@branch_jg", condition.branch_jg),
                                               new MySqlParameter("@maindr_no", condition.maindr_no)};
            result.oResult = Utils.ToIntEx(DBHelperMySQL.GetSingle(sql, parameters));
            return result;
        }


        /// <summary>
        /// 获取厨打命令
        /// </summary>
        /// <param name="model">桌台状态</param>
        /// <param name="printType">打印类型</param>
        /// <returns>厨打命令列表</returns>
        private List<CommandInfo> GetPrint(Model.bi_deskroom_statusParam model, string printType)
        {
            // Used as sub_qty of the single detail line sent to the notify print.
            int setSend = 1;
            string msgKey = String.Empty;
            List<CommandInfo> printLst = new List<CommandInfo>();
            DalKitchenPrint dalKitchenPrint = new DalKitchenPrint();
            List<pos_detail> posDetails = new List<pos_detail>();
            // A random key shared by the master command and the notify commands, so the print side
            // can group them as one job.
            msgKey = Utils.ToStringEx(Math.Abs(Guid.NewGuid().GetHashCode()));
            // The master command is fetched first with the key. A null result is skipped, but the
            // notify commands are still built.
            CommandInfo printInfo = dalKitchenPrint.GetMaster(model.softid, model.sheet_no, model.dr_no, model.sect_no, model.oper_id, model.branch_jg, printType, msgKey);
            if (printInfo != null)
            {
                printLst.Add(printInfo);
            }
            // One detail line with item_id 0, sheet_sort 1 and isNew true carries the sheet,
            // branch and print flags to GetNotifyPrintLst. No real dish lines are loaded here.
            posDetails.Add(new pos_detail()
            {
                softid = model.softid,
                branch_no = model.branch_jg,
                item_id = 0,
                sheet_sort = 1,
                sub_qty = setSend,
                is_itemcs = "0",
                is_print = "1",
                isNew = true,
                sheet_no= model.sheet_no
            });
            // model.Man is passed through to the notify builder. A null or empty list adds
            // nothing, so the result may be empty.
            List<CommandInfo> lstPrint = dalKitchenPrint.GetNotifyPrintLst(msgKey, posDetails, printType, model.Man);
            if (lstPrint != null && lstPrint.Count > 0)
            {
                printLst.AddRange(lstPrint);
            }
           
            return printLst;
        }

        /// <summary>
        /// 获取美团点单流水号
        /// </summary>
        /// <param name="sheetNo"></param>
        /// <returns></returns>
        private string GetWeCharOrder(string sheetNo,int softId)
        {
            string wecharOrder = string.Empty;
            // Links the sale master to the table status through sheet_no, and both tables are
            // limited to the same softid. ifnull turns a null order_no into an empty string.
            string sql = @"select  ifnull(a.order_no,'') order_no from  pos_master a,bi_deskroom_status b  
                            where  a.sheet_no=b.sheet_no  and a.softid=@softid and b.softid=@softid and b.sheet_no=@sheet_no";
            MySqlParameter[] parameters = { new MySqlParameter("@sheet_no", sheetNo), new MySqlParameter("@softid", softId) };
            wecharOrder = Utils.ToStringEx(DBHelperMySQL.GetSingle(sql, parameters));
            return wecharOrder;
        }


        private bool GetFinddt_status(int softid, string drs)
        {
            List<string> names = new List<string>();
            List<MySqlParameter> parameters = new List<MySqlParameter>();
            // A null drs is treated as an empty string. Each comma-separated item becomes its own
            // parameter, @dr_no0, @dr_no1 and so on.
            string[] items = (drs ?? string.Empty).Split(',');
            for (int i = 0; i < items.Length; i++)
            {
                string name = "@dr_no" + i;
                names.Add(name);
                // Spaces, then single or double quotes, then spaces again are stripped. For
                // example, " 'A01' " becomes A01, so quoted lists and plain lists both work.
                parameters.Add(new MySqlParameter(name, items[i].Trim().Trim('\'', '"').Trim()));
            }
            // Returns true when at least one listed table of this softid has dr_status '00'.
            parameters.Add(new MySqlParameter("@softid", softid));
            // The IN list is built only from the generated parameter names, so item values never
            // enter the SQL text.
            DataTable ds = DBHelperMySQL.QueryTable("select * from bi_deskroom where softid=@softid and dr_no in (" + string.Join(",", names) + ") and dr_status ='00'", parameters.ToArray());
            if (ds != null && ds.Rows.Count > 0)
            {
                return true;

            }
            return false;
        }

        /// <summary>
        /// 根据台位号获取桌台号
        /// </summary>
        /// <returns></returns>
        public string Get_dr_no(string tf_no, int softid)
        {
            // Returned unchanged as an empty string when no bi_deskroom row has this tf_no or when
            // the query throws.
            string dr_no = string.Empty;
            try
            {
                MySqlParameter[] parameters = { new MySqlParameter("@tf_no", tf_no) };
                // softid is an int, so it is written into the text as a number. tf_no goes through
                // a parameter.
                DataTable dt = DBHelperMySQL.QueryTable("select dr_no from bi_deskroom where tf_no =@tf_no and softid=" + softid, parameters);
                if (dt?.Rows?.Count > 0)
                {
                    // Only the first row's dr_no is used if several tables share the tf_no.
                    dr_no = Utils.ToStringEx(dt.Rows[0][0]);
                }
            }
            catch (Exception ex)
            {
                // The exception is logged and swallowed, so the caller cannot tell a failure from
                // a missing table.
                MILELOR.Utility.Log.WriteLog(this.GetType(), ex);
            }
            return dr_no;
        }

        /// <summary>
        /// 根据餐台编号 SoftId获取桌台状态实体
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public bi_deskroom_statusParam GetDeskRoom_Status(Model.bi_deskroom_statusParam param)
        {
            // Stays null when the query fails, because the exception is logged and not rethrown.
            MILELOR.Food.Model.bi_deskroom_statusParam m = null;
            try
            {
                MySqlParameter[] parameters = { new MySqlParameter("@softid", param.softid),
                                               new MySqlParameter("@branch_jg", param.branch_jg),
                                               new MySqlParameter("@dr_no", param.dr_no)};
                // The left join adds drtype_no from bi_deskroom and keeps the status row even when
                // no bi_deskroom row matches. limit 1 keeps a single row.
                DataTable dt = DBHelperMySQL.QueryTable(@"select s.*,d.drtype_no from bi_deskroom_status s
                                                        left join bi_deskroom d on  s.softid = d.softid and s.dr_no = d.dr_no
                                                        where s.softid = @softid AND s.branch_jg=@branch_jg AND s.dr_no=@dr_no limit 1", parameters);
                m = DeskRoom_Status(dt);
            }
            catch (Exception err)
            {
                MILELOR.Utility.Log.WriteLog(this.GetType(), err);
            }
            return m;
        }

        /// <summary>
        /// 获取附属信息
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public PageQueryResult<bi_deskroom_statusParam> GetSlaveDeskRoom_Status(Model.bi_deskroom_statusParam param)
        {
            // bResult starts false and becomes true only after the query and list conversion
            // finish.
            PageQueryResult<Model.bi_deskroom_statusParam> result = new PageQueryResult<bi_deskroom_statusParam>();
            result.bResult = false;
            try
            {
                StringBuilder strSql = new StringBuilder();
                // The main_flag test sits in the ON clause, not in WHERE. Status rows with other
                // main_flag values are still returned, only with a null dr_name.
                strSql.Append("select  s.*,d.dr_name from  bi_deskroom_status s left join bi_deskroom d on  s.softid = d.softid and s.dr_no = d.dr_no and (s.main_flag='3' or s.main_flag='2') where  s.softid =@softid ");
                strSql.Append(" and  s.sheet_no = @sheet_no ");
                strSql.Append(" and s.branch_jg = @branch_jg  ");
                MySqlParameter[] parameters = { new MySqlParameter("@softid",MySqlDbType.Int32,11),
                                               new MySqlParameter("@sheet_no",MySqlDbType.VarChar,20),
                                               new MySqlParameter("@branch_jg",MySqlDbType.VarChar,10)};
                parameters[0].Value = param.softid;
                parameters[1].Value = param.sheet_no;
                parameters[2].Value = param.branch_jg;
                // JsonHelp.DataTableChangeList maps the s.* columns plus dr_name into the model
                // list.
                List<bi_deskroom_statusParam> list = JsonHelp.DataTableChangeList<bi_deskroom_statusParam>(DBHelperMySQL.QueryTable(strSql.ToString(), parameters));
                result.LstResult = list;
                result.bResult = true;
            }
            catch (MySqlException ex)
            {
                Log.WriteLog(typeof(DalDeskBooking), ex);
                result.LstResult = null;
                result.bResult = false;
            }
            return result;
        }

        /// <summary>
        /// 获取特殊桌台状态
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        /// <remarks>主要用特殊业务，如预约选择桌台，也不需要判断必须在营业时段内</remarks>
        public PageQueryResult<bi_deskroom_statusParam> GetListDeskRoom_Status(Model.bi_deskroom_statusParam param)
        {
            PageQueryResult<Model.bi_deskroom_statusParam> result = new PageQueryResult<bi_deskroom_statusParam>();
            result.bResult = false;
            try
            {
                // Each optional filter is added only when its value has text. Empty or whitespace
                // values widen the query instead of matching empty columns.
                StringBuilder strWhere = new StringBuilder();
                int softId = param.softid;
                if (!string.IsNullOrWhiteSpace(param.sheet_no))
                {
                    strWhere.Append("and  a.sheet_no = @sheet_no ");
                }
                if (!string.IsNullOrWhiteSpace(param.desk_status))
                {
                    strWhere.Append("and  a.desk_status = @desk_status ");
                }
                if (!string.IsNullOrWhiteSpace(param.branch_jg))
                {
                    strWhere.Append("and  a.branch_jg = @branch_jg ");
                }
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select  *  ");
                strSql.Append("from  bi_deskroom_status a  ");
                // softid is always required. With no other filters, every status row of that
                // softid is returned.
                strSql.Append("where  a.softid =@softid " + strWhere.ToString());
                // All four parameters are always passed. The SQL refers only to those whose
                // conditions were appended above.
                MySqlParameter[] parameters = { new MySqlParameter("@softid",MySqlDbType.Int32,11),
                                               new MySqlParameter("@sheet_no",MySqlDbType.VarChar,20),
                                               new MySqlParameter("@branch_jg",MySqlDbType.VarChar,10),
                                               new MySqlParameter("@desk_status",MySqlDbType.VarChar,10)};
                parameters[0].Value = softId;
                parameters[1].Value = param.sheet_no;
                parameters[2].Value = param.branch_jg;
                parameters[3].Value = param.desk_status;
                List<bi_deskroom_statusParam> list = JsonHelp.DataTableChangeList<bi_deskroom_statusParam>(DBHelperMySQL.QueryTable(strSql.ToString(), parameters));
                result.LstResult = list;
                result.bResult = true;
            }
            catch (MySqlException ex)
            {
                Log.WriteLog(typeof(DalDeskBooking), ex);
                result.LstResult = null;
                result.bResult = false;
            }
            return result;
        }



        /// <summary>
        /// 前台取桌台状态信息（网络点餐）
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public List<bi_deskroom_statusParam> GetPageLst(bi_deskroom_statusParam condition, out int iPageSize)
        {
            // Returned empty, not null, when the paging call gives no result.
            List<bi_deskroom_statusParam> lsModel = new List<bi_deskroom_statusParam>();
            // Stays -1 when MySqlGetPageData returns null. Otherwise it takes the value the paging
            // result reports.
            iPageSize = -1;
            PageQueryParam pgp = new PageQueryParam();
            StringBuilder strWherePre = new StringBuilder();
            try
            {
                // Column list shared by both halves of the outer union. The CASE expressions
                // prefer the status row's dr_no and the definition row's softid, and fill
                // whichever side is missing.
                string strField = @" CASE WHEN ifnull(a.softid, '') = '' THEN b.softid ELSE a.softid END AS softid, 
                                    CASE WHEN ifnull(b.dr_no, '') = '' THEN a.dr_no ELSE b.dr_no END AS dr_no,
                                    CASE WHEN instr(b.dr_no,'_')>1 THEN b.dr_memo ELSE a.dr_name END AS dr_name, 
                                    b.desk_date,a.branch_jg,b.sect_no,(SELECT sect_name FROM bi_sect bs WHERE  bs.softid=b.softid and  bs.sect_no=b.sect_no) sect_name,
                                    b.desk_status,b.woman_nums,b.child_nums,b.man_nums,b.order_amt,b.oper_id,
                                    b.people_nums,b.open_time,b.come_time,b.dr_memo,
                                    CASE WHEN ifnull(a.dr_sort, '') = '' THEN substring(b.dr_no,1,instr(b.dr_no,'_')-1) 
                                    ELSE a.dr_sort END AS dr_sort,
                                    b.sheet_no,b.dr_lock,b.main_flag,b.maindr_no,a.drtype_no,b.sign_time,a.tf_no,b.earnest_amt,a.dr_status,a.salearea_no,
                                    ifnull(b.unionsheetno,'') as unionsheetno,ifnull(b.uniondeskdeskdrno,'') as uniondeskdeskdrno,ifnull(b.uniondeskdeskdrname,'') as uniondeskdeskdrname ";


                pgp.iPageIndex = condition.iPageIndex;
                pgp.iPageSize = condition.iPageSize;
                pgp.sFiled = " * ";
                // The left and right joins are combined by UNION, which removes duplicates, so
                // both unmatched sides appear. A definition matches a status row on its own dr_no
                // or as that row's maindr_no. This string opens a parenthesis that both branches
                // of sUnion close with ")tt", so the two must be changed together.
                pgp.sTableName = String.Format(" (select * from (select {0} from  bi_deskroom a left JOIN bi_deskroom_status b ON    a.softid = b.softid and (a.dr_no=b.dr_no  OR a.dr_no=b.maindr_no) AND a.dr_name !=ifnull(b.dr_memo,'') UNION  select {0} from  bi_deskroom a right JOIN bi_deskroom_status b ON    a.softid = b.softid and (a.dr_no=b.dr_no  OR a.dr_no=b.maindr_no) AND a.dr_name !=ifnull(b.dr_memo,'')) a", strField);

                // Only tables with dr_status '01' are listed. Rows for the requested branch and
                // rows with branch_jg '*' both match.
                strWherePre.AppendFormat(" and softid={0} and dr_status='01' ", condition.softid);
                strWherePre.AppendFormat(" and (branch_jg='{0}' or branch_jg='*')", MySqlHelper.EscapeString(condition.branch_jg ?? string.Empty));
                if (!string.IsNullOrWhiteSpace(condition.maindr_no))
                {
                    // Returns the main table together with every table linked to it through
                    // maindr_no.
                    strWherePre.AppendFormat(" and (maindr_no='{0}' or dr_no='{0}')", MySqlHelper.EscapeString(condition.maindr_no));
                }
                //桌台编号和类型支持模糊查询
                if (condition.IsLike)
                {
                    // In like mode, salearea_no and drtype_no match as prefixes. For example, "01"
                    // also matches "0102".
                    if (!string.IsNullOrWhiteSpace(condition.salearea_no))
                    {
                        strWherePre.AppendFormat(" and salearea_no like'{0}%' ", MySqlHelper.EscapeString(condition.salearea_no));
                    }
                    if (!string.IsNullOrWhiteSpace(condition.drtype_no))
                    {
                        strWherePre.AppendFormat(" and drtype_no like'{0}%' ", MySqlHelper.EscapeString(condition.drtype_no));
                    }
                }
                else
                {
                    if (!string.IsNullOrWhiteSpace(condition.salearea_no))
                    {
                        strWherePre.AppendFormat(" and salearea_no ='{0}' ", MySqlHelper.EscapeString(condition.salearea_no));
                    }
                    if (!string.IsNullOrWhiteSpace(condition.drtype_no))
                    {
                        strWherePre.AppendFormat(" and drtype_no ='{0}' ", MySqlHelper.EscapeString(condition.drtype_no));
                    }
                }
                // desk_status "FC" selects rows with no status value.
                if (!string.IsNullOrWhiteSpace(condition.desk_status))
                {
                    if (condition.desk_status == "FC")
                    {
                        strWherePre.AppendFormat(" and (desk_status is NULL or desk_status='' )");
                    }
                    else
                    {
                        // Any other code returns rows with that status plus rows stored with 'FC'.
                        strWherePre.AppendFormat(" and desk_status in('FC','{0}') ", MySqlHelper.EscapeString(condition.desk_status));
                    }
                }
                // Only the value "5" adds a filter, and that filter removes rows whose main_flag
                // is '5'. Rows with a NULL main_flag also fail this comparison in SQL.
                if ((string.IsNullOrEmpty(condition.main_flag) ? "" : condition.main_flag.Trim()) == "5")
                {
                    strWherePre.AppendFormat(" and main_flag<>'{0}' ", MySqlHelper.EscapeString(condition.main_flag));
                }
                //如果桌台号不为空时，桌台号和桌台状态是充当查询条件，则不用台位状态做差集作为判断
                if (!string.IsNullOrWhiteSpace(condition.dr_no))
                {
                    // Limits the results to that table, on top of the other filters.
                    strWherePre.AppendFormat(" and  (dr_no='{0}')", MySqlHelper.EscapeString(condition.dr_no));
                }
                //查询下做模糊查询
                if (!string.IsNullOrWhiteSpace(condition.search))
                {
                    if (condition.IsLike)
                    {
                        // In like mode the search text matches anywhere in dr_no or dr_name.
                        // Otherwise it must equal one of them.
                        strWherePre.AppendFormat(" and  (dr_no like'%{0}%' or dr_name like'%{0}%')", MySqlHelper.EscapeString(condition.search));
                    }
                    else
                    {
                        strWherePre.AppendFormat(" and  (dr_no ='{0}' or dr_name ='{0}')", MySqlHelper.EscapeString(condition.search));
                    }
                }
                // Each table number is escaped and quoted, and the trailing comma is removed. For
                // example, A01 and A02 become 'A01','A02'.
                if (condition.dr_nos != null && condition.dr_nos.Count > 0)
                {
                    StringBuilder sbdr_nos = new StringBuilder();
                    foreach (string item in condition.dr_nos)
                    {
                        sbdr_nos.AppendFormat("'{0}',", MySqlHelper.EscapeString(item ?? string.Empty));
                    }
                    strWherePre.AppendFormat(" and  dr_no in ({0})", Utils.ToStringEx(sbdr_nos).TrimEnd(','));
                }

                StringBuilder strWhere = new StringBuilder();
                // When the page size is above 1, a second union branch adds main tables that have
                // a "_A" split row and no status row of their own for this branch. Their status
                // columns are null.
                if (pgp.iPageSize > 1)
                {
                    strWhere.Append(" union all ");
                    strWhere.Append(" select a.softid, a.dr_no,a.dr_name,null as desk_date,a.branch_jg,null as sect_no,null as sect_name, ");
                    strWhere.Append(" null as desk_status,null as woman_nums,null as child_nums,null as man_nums,null as order_amt,null as oper_id, ");
                    strWhere.Append(" null as people_nums,null as open_time,null as come_time,null as dr_memo,null as  dr_sort, ");
                    strWhere.Append(" null as sheet_no,null as dr_lock,null as main_flag,null as maindr_no,a.drtype_no,null as sign_time,a.tf_no,b.earnest_amt,a.dr_status,a.salearea_no,ifnull(b.unionsheetno,'') as unionsheetno,ifnull(b.uniondeskdeskdrno,'') as uniondeskdeskdrno,ifnull(b.uniondeskdeskdrname,'') as uniondeskdeskdrname ");
                    strWhere.Append(" from  bi_deskroom a inner JOIN bi_deskroom_status b ON a.softid = b.softid  ");
                    // Here the drtype_no filter is written into the ON clause of the inner join.
                    // It follows the same like-or-equal rule as above.
                    if (!string.IsNullOrWhiteSpace(condition.drtype_no))
                    {
                        if (condition.IsLike)
                        {
                            strWhere.AppendFormat(" and a.drtype_no like'{0}%' ", MySqlHelper.EscapeString(condition.drtype_no));
                        }
                        else
                        {
                            strWhere.AppendFormat(" and a.drtype_no ='{0}' ", MySqlHelper.EscapeString(condition.drtype_no));
                        }
                    }
                    strWhere.AppendFormat("  and a.dr_no=b.maindr_no and dr_status='01'  AND b.dr_no =a.dr_no+'_A' and a.dr_no not in (select dr_no from bi_deskroom_status where 1=1  and softid={0} and branch_jg='{1}') ", condition.softid, MySqlHelper.EscapeString(condition.branch_jg ?? string.Empty));
                    // This WHERE and the ")tt" after it close the derived table that sTableName
                    // opened.
                    strWhere.AppendFormat(" where 1=1  and a.softid={0} and (a.branch_jg='{1}' or a.branch_jg='*'  )  )tt", condition.softid, MySqlHelper.EscapeString(condition.branch_jg ?? string.Empty));
                }
                else
                {
                    // Without the extra branch, only the closing parenthesis and the tt alias are
                    // needed.
                    strWhere.Append("  )tt ");
                }
                // Sorting uses dr_sort, so the prefix fallback above places split tables next to
                // their base table.
                pgp.sOverKey = " dr_sort,dr_no";
                pgp.sOrderBy = "tt.dr_no,dr_sort";
                pgp.sWhere = Utils.ToStringEx(strWherePre);
                pgp.sUnion = Utils.ToStringEx(strWhere);
                pgp.softid = condition.softid;
                // Rows come back as the page's DataTable and are mapped by DataRowToModel.
                PageQueryResult pdrs = DalCommand.MySqlGetPageData(pgp, false);
                if (pdrs != null)
                {
                    iPageSize = pdrs.iPageSize;
                    lsModel = DataRowToModel(pdrs.dts);
                }
            }
            catch (Exception err)
            {
                // Any failure reaches the caller, unlike the logging-only methods above.
                throw err;
            }
            return lsModel;
        }
    }
}
