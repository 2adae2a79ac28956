/*
 * Builds and runs the data-access SQL for paged list queries, stored-procedure lookups, max-ID
 * reads and the adding of display-name columns. StaticModel.ISaliSrv chooses the path. When it is
 * set, queries go through DbHelper or DbHelperSQL with exec and len() syntax. When it is clear,
 * they go through DBHelperMySQL with call, CHAR_LENGTH and LIMIT syntax. Each query method puts
 * its rows into a PageQueryResult and then passes them to AddChinaName. AddChinaName calls
 * ToFieldCHNName once per requested lookup kind, and ToFieldCHNName gets its lookup rows from
 * GetCHNTable.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;

using MILELOR.Food.Model;
using MILELOR.DBUtility;
using MILELOR.Utility;
using System.Data.Common;
using MILELOR.Food.Model.Static;

namespace MILELOR.Food.DAL
{
    /// <summary>
    /// 各表格数据连接
    /// </summary>
    public static class DalCommand
    {
        /// <summary>
        /// 执行查询，返回分页数据
        /// </summary>
        /// <param name="param">查询参数</param>
        /// <param name="FindFY">是否先统计总数再分页查询</param>
        /// <returns></returns>
        public static PageQueryResult GetPageData(PageQueryParam param, bool FindFY = false)
        {
            // bResult starts true and only the stored-procedure method sets it to false. In this
            // method iPageSize holds the total record count in counting mode and the returned row
            // count otherwise.
            PageQueryResult pqr = new PageQueryResult();
            StringBuilder sbSql = new StringBuilder();
            DataTable dt = null;
            pqr.bResult = true;
            if (FindFY)
            {
                // The count uses only sTableName and sWhere, so rows that sUnion adds are not
                // counted. sWhere is raw SQL placed after "where 1=1", so it must begin with a
                // connector such as "and".
                sbSql.AppendFormat("select count(1) from {0} where 1=1 {1} ", param.sTableName, param.sWhere);
                pqr.iPageSize = (new DbHelper(param.softid)).GetSingle(sbSql.ToString()).ToIntEx();

                //总记录数大于0，才执行查询
                if (pqr.iPageSize > 0)
                {
                    // The builder is replaced so the count text does not stay in front of the page
                    // query.
                    sbSql = new StringBuilder();
                    //在SQL里计算好ROWNUM 传到客户端显示
                    sbSql.Append("  select * from  ");
                    sbSql.Append("    ( ");
                    // sOverKey decides the row order that the page numbers follow. sFiled is
                    // appended directly after the rownum column and its comma, so it must be a
                    // non-empty field list.
                    sbSql.AppendFormat("    select ROW_NUMBER() over(order by {0}) as rownum,   ", param.sOverKey);
                    sbSql.Append(param.sFiled);
                    sbSql.AppendFormat("    from  {0}  where 1=1 ", param.sTableName);
                    sbSql.Append(param.sWhere);
                    if (!string.IsNullOrWhiteSpace(param.sUnion))
                    {
                        // sUnion is appended verbatim after the where text, inside the derived
                        // table tt, so its rows take part in the rownum filter.
                        sbSql.Append(param.sUnion);
                    }
                    // A page size of -1 returns every row but still carries the rownum column.
                    if (param.iPageSize == -1)
                    {
                        sbSql.AppendFormat("   )tt");
                    }
                    else
                    {
                        // Rownum is 1-based and the range is inclusive. For example, page 3 with
                        // size 20 gives rownum between 41 and 60.
                        sbSql.AppendFormat("   )tt where rownum between {0} and {1}", (param.iPageIndex - 1) * param.iPageSize + 1, param.iPageIndex * param.iPageSize);
                    }

                    if (!string.IsNullOrWhiteSpace(param.sOrderBy))
                    {
                        // This order by sits outside tt, so it only reorders the rows already
                        // chosen for the page. The page contents themselves follow sOverKey.
                        sbSql.AppendFormat("  order by {0}", param.sOrderBy);
                    }

                    Log.WriteDebug(typeof(DalCommand), sbSql.ToStringEx());

                    dt = (new DbHelper(param.softid)).QueryTable(sbSql.ToString());


                    if (!param.isNumb && dt != null)
                    {
                        // The rownum column is always present in this query, so removing it cannot
                        // miss. It is kept only when the caller asks for row numbers through
                        // isNumb.
                        dt.Columns.Remove("rownum");
                    }
                    pqr.dts = AddChinaName(param, dt);
                }

            }
            else
            {
                // Without counting there is no rownum column and no paging, so the whole filtered
                // set is returned.
                sbSql.Append("  select * from  ");
                sbSql.Append("    ( ");
                sbSql.AppendFormat("    select   ", param.sOverKey);
                sbSql.Append(param.sFiled);
                sbSql.AppendFormat("    from  {0}  where 1=1 ", param.sTableName);
                sbSql.Append(param.sWhere);
                if (!string.IsNullOrWhiteSpace(param.sUnion))
                {
                    sbSql.Append(param.sUnion);
                }
                sbSql.AppendFormat("   )tt");

                if (!string.IsNullOrWhiteSpace(param.sOrderBy))
                {
                    sbSql.AppendFormat("  order by {0}", param.sOrderBy);
                }

                Log.WriteDebug(typeof(DalCommand), sbSql.ToStringEx());

                dt = (new DbHelper(param.softid)).QueryTable(sbSql.ToString());

                // If the result is null or empty, dts and iPageSize are left as constructed.
                if (dt != null && dt.Rows.Count > 0)
                {
                    pqr.dts = AddChinaName(param, dt);
                    // In this mode iPageSize is the number of rows returned, not a total count.
                    pqr.iPageSize = dt.Rows.Count;
                }

            }

            return pqr;

        }
        /// <summary>
        /// 执行查询(MySQL)，返回分页数据
        /// </summary>
        /// <param name="param">查询参数</param>
        /// <param name="FindFY">是否先统计总数再分页查询</param>
        /// <returns></returns>
        public static PageQueryResult MySqlGetPageData(PageQueryParam param, bool FindFY = false)
        {
            // This is the MySQL counterpart of GetPageData. It pages with LIMIT instead of
            // ROW_NUMBER, so no rownum column is produced and isNumb has no effect.
            PageQueryResult pqr = new PageQueryResult();
            StringBuilder sbSql = new StringBuilder();
            DataTable dt = null;
            pqr.bResult = true;
            if (FindFY)
            {
                sbSql.AppendFormat("select count(1) from {0} where 1=1 {1} ", param.sTableName, param.sWhere);
                pqr.iPageSize = DBHelperMySQL.GetSingle(sbSql.ToString()).ToIntEx();

                //总记录数大于0，才执行查询
                if (pqr.iPageSize > 0)
                {
                    sbSql = new StringBuilder();

                    // sFiled follows "select" directly and must be a non-empty field list.
                    sbSql.AppendFormat("    select ", param.sOverKey);
                    sbSql.Append(param.sFiled);
                    sbSql.AppendFormat("    from  {0}  where 1=1 ", param.sTableName);
                    sbSql.Append(param.sWhere);
                    if (!string.IsNullOrWhiteSpace(param.sUnion))
                    {
                        sbSql.Append(param.sUnion);
                    }

                    if (!string.IsNullOrWhiteSpace(param.sOrderBy))
                    {
                        // Here order by comes before LIMIT, so sOrderBy decides which rows land on
                        // each page, unlike the outer ordering in GetPageData.
                        sbSql.AppendFormat("  order by {0}", param.sOrderBy);
                    }

                    if (param.iPageSize != -1)
                    {
                        // LIMIT takes a 0-based offset and a count. For example, page 3 with size
                        // 20 gives LIMIT 40,20.
                        sbSql.AppendFormat(" LIMIT {0},{1}", (param.iPageIndex - 1) * param.iPageSize, param.iPageSize);
                    }

                    Log.WriteDebug(typeof(DalCommand), sbSql.ToStringEx());

                    dt = DBHelperMySQL.QueryTable(sbSql.ToString());

                    // There is no null check here because AddChinaName returns a null or empty
                    // table unchanged.
                    pqr.dts = AddChinaName(param, dt);
                }

            }
            else
            {

                sbSql.AppendFormat("    select   ", param.sOverKey);
                sbSql.Append(param.sFiled);
                sbSql.AppendFormat("    from  {0}  where 1=1 ", param.sTableName);
                sbSql.Append(param.sWhere);
                if (!string.IsNullOrWhiteSpace(param.sUnion))
                {
                    sbSql.Append(param.sUnion);
                }

                if (!string.IsNullOrWhiteSpace(param.sOrderBy))
                {
                    sbSql.AppendFormat("  order by {0}", param.sOrderBy);
                }

                Log.WriteDebug(typeof(DalCommand), sbSql.ToStringEx());

                dt = DBHelperMySQL.QueryTable(sbSql.ToString());

                if (dt != null && dt.Rows.Count > 0)
                {
                    pqr.dts = AddChinaName(param, dt);
                    pqr.iPageSize = dt.Rows.Count;
                }
                else
                {
                    // Unlike GetPageData, an empty or null table is still placed in dts.
                    pqr.dts = dt;
                }

            }

            return pqr;

        }
        /// <summary>
        /// 调用执行存储过程，返回数据
        /// </summary>
        /// <param name="param">存储过程参数</param>
        /// <returns></returns>
        public static PageQueryResult GetPageDataByProc(PageQueryParam param)
        {
            // This method runs pr_ctx_get_order_master with three string arguments taken from
            // param.sWhere.
            PageQueryResult pqr = new PageQueryResult();
            StringBuilder sbSql = new StringBuilder();
            DataTable dt = null;
            pqr.bResult = true;



            // sWhere must hold at least three comma-separated values. With fewer, indexing throws
            // here, before the try block below, so the error is not turned into an errMsg.
            string[] paralst = param.sWhere.Split(',');
            Log.WriteDebug(typeof(DalCommand), "扫码调用查询条件：" + param.sWhere);
            if (StaticModel.ISaliSrv)
            {
                // Each value is escaped by SqlValue and placed inside single quotes. The call
                // syntax differs by path: exec with bare arguments, or call with parentheses.
                sbSql.Append(" exec  pr_ctx_get_order_master '" + SqlValue(paralst[0]) + "','" + SqlValue(paralst[1]) + "','" + SqlValue(paralst[2]) + "'");

            }
            else
            {
                sbSql.Append(" call  pr_ctx_get_order_master ('" + SqlValue(paralst[0]) + "','" + SqlValue(paralst[1]) + "','" + SqlValue(paralst[2]) + "')");


            }
            Log.WriteDebug(typeof(DalCommand), "扫码调用存储过程：" + sbSql.ToStringEx());
            try
            {
                if (StaticModel.ISaliSrv)
                {
                    // On this path the second value is parsed as the soft id that chooses the
                    // DbHelper connection.
                    dt = (new DbHelper(paralst[1].ToIntEx())).QueryTable(sbSql.ToString());
                }
                else
                {
                    dt = DBHelperMySQL.QueryTable(sbSql.ToString());
                }
                if (dt != null && dt.Rows.Count > 0)
                {
                    pqr.iPageSize = dt.Rows.Count.ToIntEx();
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(DalCommand), "扫码调用存储过程：" + sbSql.ToStringEx() + "出错：" + ex.Message);
                // A failed query is reported through bResult and errMsg instead of throwing. dt
                // then stays null.
                pqr.bResult = false;
                pqr.errMsg = ex.Message;
            }

            // This runs even after a failure, and AddChinaName returns a null table as null.
            pqr.dts = AddChinaName(param, dt);

            return pqr;

        }

        /// <summary>
        /// 转义SQL字符串中的值
        /// </summary>
        private static string SqlValue(string value)
        {
            // A null value becomes an empty string, so the call still gets three quoted arguments.
            if (value == null)
            {
                return string.Empty;
            }
            if (!StaticModel.ISaliSrv)
            {
                // On the MySQL path backslashes are doubled first, so "a\b" becomes "a\\b". The
                // next line doubles single quotes on both paths, so "O'Neil" becomes "O''Neil".
                value = value.Replace("\\", "\\\\");
            }
            return value.Replace("'", "''");
        }

        /// <summary>
        /// This applies each lookup in ToChinNameLst to the same table in list order. It does
        /// nothing when the table is null or empty, or when the list is null.
        /// </summary>
        private static DataTable AddChinaName(PageQueryParam param, DataTable dts)
        {

            if (dts != null && dts.Rows.Count > 0 && param.ToChinNameLst != null)
            {
                foreach (pubQueryModel m in param.ToChinNameLst)
                {
                    dts = ToFieldCHNName(dts, param.softid, m);
                }

            }
            return dts;
        }

        /// <summary>
        /// 获取数据表中的最大ID,需保证ID是自动增加的
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="sTableName"></param>
        /// <param name="sFiled">指定的字段，用于获取哪个字段的最大值</param>
        /// <returns></returns>
        public static int GetTableMax(int softid, string sTableName, string sFiled)
        {
            // Only the helper class differs between the two paths. The field and table names are
            // passed through unchanged.
            if (StaticModel.ISaliSrv)
            {
                return DbHelperSQL.GetMaxID(softid, sFiled, sTableName);
            }
            else
            {
                return DBHelperMySQL.GetMaxID(softid, sFiled, sTableName);
            }

        }

        /// <summary>
        /// 获取新单号
        /// </summary>
        /// <param name="sTableId"></param>
        /// <returns></returns>
        public static string GetNewSheetNo(string sTableId)
        {

            // The new number is the table prefix followed by the date text and then the time text,
            // exactly as DateTimeEx formats them. Two calls within the same time unit give the
            // same number.
            string nowDate = DateTimeEx.GetShortDate;
            string nowTimems = DateTimeEx.GetNowTime;

            string sNo = sTableId + nowDate + nowTimems;
            return sNo;

        }

        /// <summary>
        /// 给DATATABLE增加辅助显示字段
        /// 对于需要增加辅助字段的传入必要的参数
        /// </summary>
        /// <param name="dtFrom">需要添加辅助字段的DATATABLE</param>
        /// <param name="softId">softid</param>
        /// <param name="queryModel">辅助查询类型</param>
        /// <returns></returns>
        public static DataTable ToFieldCHNName(this DataTable dtFrom, int softId, pubQueryModel queryModel)
        {
            // This is an extension method. It changes dtFrom in place, adding a name column filled
            // from a lookup table, and returns the same table.
            string glfield = string.Empty;//关联字段
            string newfield = string.Empty;//新增字段
            if (dtFrom == null)
            {
                return dtFrom;
            }
            if (dtFrom.Rows.Count <= 0)
            {
                return dtFrom;
            }

            // GetCHNTable handles the same pubQueryModel values as the switch below. For any other
            // value it returns null, so the table is returned untouched.
            DataTable dtBack = GetCHNTable(softId, queryModel);
            if (dtBack != null)
            {

                switch (queryModel)
                {
                    case pubQueryModel.bi_cls:
                        // Each case names the key column that links the two tables and the name
                        // column to copy. GetCHNTable aliases its columns to these same names, for
                        // example branch_jg, pay_type and pay_typeName.
                        glfield = "cls_no";
                        newfield = "cls_name";
                        break;
                    case pubQueryModel.bi_sup:
                        glfield = "sup_no";
                        newfield = "sup_name";
                        break;
                    case pubQueryModel.bi_branch:
                        glfield = "branch_no";
                        newfield = "branch_name";
                        break;
                    case pubQueryModel.code_type2:
                        glfield = "pay_type";
                        newfield = "pay_typeName";

                        break;
                    case pubQueryModel.bi_sect:
                        glfield = "sect_no";
                        newfield = "sect_name";
                        break;

                    case pubQueryModel.bi_branch_20:
                        glfield = "branch_jg";
                        newfield = "branch_name";
                        break;
                    case pubQueryModel.bi_salearea:
                        glfield = "salearea_no";
                        newfield = "salearea_name";
                        break;
                    case pubQueryModel.bi_deskroom_type:
                        glfield = "drtype_no";
                        newfield = "drtype_name";
                        break;
                    case pubQueryModel.bi_item:
                        glfield = "item_id";
                        newfield = "item_name";
                        break;

                    case pubQueryModel.bi_deskroom:
                        glfield = "dr_no";
                        newfield = "dr_name";
                        break;
                    case pubQueryModel.sys_oper:
                        glfield = "oper_id";
                        newfield = "oper_name";
                        break;
                    default:
                        break;

                }
                // An existing column of that name is reused. Rows with no match then keep their
                // current value, and in a newly added column they stay DBNull.
                if (!dtFrom.Columns.Contains(newfield))//增加字段
                {
                    dtFrom.Columns.Add(newfield, typeof(string));

                }
                // This is a linear scan of the lookup rows for each data row, and the first match
                // wins. Keys are compared as text after ToStringEx.
                for (int i = 0; i < dtFrom.Rows.Count; i++)
                {
                    // Desk-room numbers get special handling. The number is trimmed, and if it
                    // contains an underscore, only the part before the first underscore is
                    // matched.
                    if (glfield == "dr_no")
                    {
                        foreach (DataRow dr in dtBack.Rows)
                        {
                            string no_No = dtFrom.Rows[i][glfield].ToStringEx();
                            no_No = string.IsNullOrEmpty(no_No) ? "" : no_No.Trim();
                            if (no_No.IndexOf("_") == -1)
                            {
                                if (dr[glfield].ToStringEx() == no_No)
                                {
                                    dtFrom.Rows[i][newfield] = dr[newfield];
                                    break;
                                }
                            }
                            else
                            {
                                // For example, "A01_2" is matched against the lookup key "A01".
                                // Lookup keys are not trimmed, only the data row's value.
                                if (dr[glfield].ToStringEx() == no_No.Split('_').FirstOrDefault())
                                {
                                    dtFrom.Rows[i][newfield] = dr[newfield];
                                    break;
                                }
                            }
                        }
                    }
                    else
                    {
                        foreach (DataRow dr in dtBack.Rows)
                        {
                            // Other lookups compare the untrimmed text of both key values for
                            // exact equality.
                            if (dr[glfield].ToStringEx() == dtFrom.Rows[i][glfield].ToStringEx())
                            {
                                dtFrom.Rows[i][newfield] = dr[newfield];
                                break;
                            }
                        }


                    }
                }

            }

            return dtFrom;

        }

        /// <summary>
        /// This returns the key and name rows for one lookup kind, filtered by softId, or null for
        /// an unhandled kind.
        /// </summary>
        private static DataTable GetCHNTable(int softId, pubQueryModel queryModel)
        {
            string sql = string.Empty;

            switch (queryModel)
            {
                case pubQueryModel.bi_branch:
                    sql = "select branch_no,branch_name  from bi_branch where softid=" + softId;
                    break;
                case pubQueryModel.bi_branch_20:
                    if (StaticModel.ISaliSrv)
                    {
                        // Only branches whose number has exactly four characters are returned.
                        // branch_no is renamed to branch_jg so it matches the key used in
                        // ToFieldCHNName.
                        sql = "select branch_no as branch_jg ,branch_name  from bi_branch   where len(branch_no)=4 and softid=" + softId;
                    }
                    else
                    {
                        sql = "select branch_no as branch_jg ,branch_name  from bi_branch   where CHAR_LENGTH(branch_no)=4 and softid=" + softId;
                    }
                    break;
                case pubQueryModel.bi_sup:
                    sql = " select sup_no,sup_name from bi_sup where softid=" + softId;
                    break;
                case pubQueryModel.bi_cls:
                    sql = " select cls_no,cls_name from bi_cls where softid=" + softId;
                    break;
                case pubQueryModel.bi_deskroom_type:
                    sql = "select drtype_no,drtype_name from bi_deskroom_type where softid=" + softId;
                    break;
                case pubQueryModel.bi_salearea:
                    sql = " select   salearea_no,salearea_name  from  bi_salearea where softid=" + softId;
                    break;
                case pubQueryModel.code_type2:
                    // Payment type names come from sys_code rows with code_type '2'. They are
                    // aliased to pay_type and pay_typeName.
                    sql = " select code_no as pay_type,code_value as pay_typeName from sys_code where code_type='2' and softid=" + softId;
                    break;
                case pubQueryModel.bi_item:
                    sql = " select  item_id,item_name  from  bi_item where softid=" + softId;
                    break;

                case pubQueryModel.bi_deskroom:
                    sql = " select  dr_no,dr_name from bi_deskroom where softid=" + softId;
                    break;
                case pubQueryModel.sys_oper:
                    sql = " select  oper_id,oper_name from sys_oper where softid=" + softId;
                    break;
                case pubQueryModel.bi_sect:
                    sql = "select sect_no,sect_name from bi_sect where softid=" + softId;
                    break;
                default:
                    break;

            }
            if (string.IsNullOrEmpty(sql))
                return null;

            if (StaticModel.ISaliSrv)
            {
                // On this path softId also chooses the connection, in addition to filtering in the
                // where clause. The MySQL helper call takes only the SQL text.
                return (new DbHelper(softId)).QueryTable(sql);
            }
            else
            {
                return DBHelperMySQL.QueryTable(sql);
            }



        }

        /// <summary>
        /// 固定返回1
        /// </summary>
        /// <param name="softId"></param>
        /// <param name="sTableName"></param>
        /// <returns></returns>
        public static int GetLastChg(int softId, string sTableName)
        {

            // The arguments are ignored and the result is always 1.
            return 1;

        }


    }
}
