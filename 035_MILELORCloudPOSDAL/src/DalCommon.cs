/*
 * Helpers for a POS client's two SQLite databases, chosen through DbOperate as Down or Up: a
 * lookup from price-type codes to display labels, row counts and table schemas, batch execution of
 * maintenance SQL, back-filling missing sheet numbers, and reads of permission, payment-method,
 * branch-price and field-description data. Each database method creates its own DbHelperSQLite in
 * a using block, so nothing is held open between calls and no state is shared except the SysPara
 * values read at call time. GetCountRows and UpDateDBSql turn the strings "down" and "up" into a
 * DbOperate before doing any work. The payCode, payWay and trade strings placed inside quoted SQL
 * literals go through EscapeSql first.
 */
using System.Data;
using MILELOR.DBUtility;
using MILELOR.Utility;
using System.Text;
using MILELOR.Cloud.POS.Model;
using System;
using System.Data.SQLite;

namespace MILELOR.Cloud.POS.DAL
{
    /// <summary>
    /// The class keeps no fields; GetTabFieldDesc and GetPayWayDis are the only instance methods,
    /// so only they need an instance, while every other member is called on the type.
    /// </summary>
    public class DalCommon
    {
        /// <summary>
        /// 价格类型
        /// </summary>
        /// <param name="value">类型值</param>
        /// <returns>说明</returns>
        public static string GetSpectype(string value)
        {
            // A code with no matching case, including null (a null string switch goes to default),
            // leaves this empty value, so callers get an empty label for any unknown code.
            string specName = string.Empty;
            // Matching is exact and case-sensitive: "a0" or "00 " match nothing and return an
            // empty string.
            switch (value)
            {
                case "00":
                    specName = "零售特价";
                    break;
                case "01":
                    specName = "零售折扣";
                    break;
                case "10":
                    specName = "会员特价";
                    break;
                case "11":
                    specName = "会员折扣";
                    break;
                case "20":
                    specName = "抹零";
                    break;
                case "30":
                    specName = "手动改价";
                    break;
                case "31":
                    specName = "手动折扣";
                    break;
                case "40":
                    specName = "零售特价打包促销";
                    break;
                case "50":
                    specName = "全场促销";
                    break;
                case "60":
                    specName = "满数促销";
                    break;
                case "70":
                    specName = "第二份半价";
                    break;
                case "80":
                    specName = "类别特价";
                    break;
                case "81":
                    specName = "类别折扣";
                    break;
                case "82":
                    specName = "类别零售折扣";
                    break;
                case "83":
                    specName = "类别会员折扣";
                    break;
                case "90":
                    specName = "品牌特价";
                    break;
                case "91":
                    specName = "品牌折扣";
                    break;
                case "92":
                    specName = "品牌零售折扣";
                    break;
                case "93":
                    specName = "品牌会员折扣";
                    break;
                case "H0":
                    specName = "货商特价";
                    break;
                case "H1":
                    specName = "货商折扣";
                    break;
                case "H2":
                    specName = "货商零售折扣";
                    break;
                case "H3":
                    specName = "货商会员折扣";
                    break;
                case "A0":
                    specName = "量大从优特价";
                    break;
                case "A1":
                    specName = "量大从优折扣";
                    break;
                case "A2":
                    specName = "量大从优零售折扣";
                    break;
                case "A3":
                    specName = "量大从优会员折扣";
                    break;
                case "A4":
                    specName = "量大从优会员2折扣";
                    break;
                case "A5":
                    specName = "量大从优会员3折扣";
                    break;
                case "B0":
                    specName = "买一送一(商品)";
                    break;
                case "B1":
                    specName = "买一送一(让利)";
                    break;
                case "C0":
                    specName = "买100 + 1 促销(赠送)";
                    break;
                case "C1":
                    specName = "买100 + 1 促销(让利)";
                    break;
                case "C2":
                    specName = "买100 + 1 促销(超额折扣)";
                    break;
                case "D0":
                    specName = "积分兑换";
                    break;

                // These three codes share the S prefix and differ only by whether the rule applies
                // per item, per category or per brand.
                case "SI":
                    specName = "时段_按商品";
                    break;
                case "SC":
                    specName = "时段_按类别";
                    break;
                case "SP":
                    specName = "时段_按品牌";
                    break;

                // The E group follows the same four-way pattern as A0 to A3, and F0 to F3 below do
                // the same again, with the rule applied by category for E and by brand for F.
                case "E0":
                    specName = "量大从优按类别特价促销";
                    break;
                case "E1":
                    specName = "量大从优按类别折扣促销";
                    break;
                case "E2":
                    specName = "量大从优按类别零售价折扣促销";
                    break;
                case "E3":
                    specName = "量大从优按类别会员价折扣促销";
                    break;

                case "F0":
                    specName = "量大从优按品牌特价促销";
                    break;
                case "F1":
                    specName = "量大从优按品牌折扣促销";
                    break;
                case "F2":
                    specName = "量大从优按品牌零售价折扣促销";
                    break;
                case "F3":
                    specName = "量大从优按品牌会员价折扣促销";
                    break;

                case "G0":
                    specName = "X元Y件按单品促销";
                    break;
                case "G1":
                    specName = "X元Y件按类别促销";
                    break;
                case "G2":
                    specName = "X元Y件按品牌促销";
                    break;

                //会员分类会员价
                case "V0":
                    specName = "会员分类折扣";
                    break;
                case "V1":
                    specName = "会员分类会员价";
                    break;
                case "V2":
                    specName = "会员分类二级会员价";
                    break;
                case "V3":
                    specName = "会员分类三级会员价";
                    break;
                //分散价
                case "AI":
                    specName = "分店进价";
                    break;
                case "AS":
                    specName = "分店售价";
                    break;
                case "AV":
                    specName = "分店会员价";
                    break;
                // AV2 and AV3 are three characters long, so codes are not fixed at two characters,
                // and callers must not trim or pad them.
                case "AV2":
                    specName = "分店会员价2";
                    break;
                case "AV3":
                    specName = "分店会员价3";
                    break;

                // The B codes repeat the A branch-price codes for the large-package unit; AI and
                // BI are also the prc_type values that GetInPriceOfBranch queries in bi_distprc.
                case "BI":
                    specName = "分店大包装进价";
                    break;
                case "BS":
                    specName = "分店大包装售价";
                    break;
                case "BV":
                    specName = "分店大包装会员价";
                    break;
                case "BV2":
                    specName = "分店大包装会员价2";
                    break;
                case "BV3":
                    specName = "分店大包装会员价3";
                    break;

                default:
                    break;
            }
            return specName;
        }

        /// <summary>
        /// 获取指定表的表结构
        /// </summary>
        public static DataTable GetDBTabCol(string tabname)
        {
            // Always reads from the Down database, whatever table is named.
            using (DbHelperSQLite dbdown = new DbHelperSQLite(DbOperate.Down))
            {
                dbdown.OpenConnection();
                string sql = "pragma table_Info (" + tabname + ")";
                DataTable dt = dbdown.ExecuteDataTable(sql);
                // Returning inside the using block still disposes the helper; the DataTable holds
                // its rows in memory, so it stays usable after the connection goes away.
                return dt;
            }
        }

        /// <summary>
        /// 获取其行数
        /// </summary>
        /// <param name="dbType">指定数据库类型</param>
        /// <param name="tabName">表明</param>
        /// <param name="where">条件</param>
        /// <returns>行数</returns>
        public static int GetCount(DbOperate dbType, string tabName, string where = "")
        {
            int rowsCount = 0;
            using (var dbhelper = new DbHelperSQLite(dbType))
            {
                StringBuilder sql = new StringBuilder();
                dbhelper.OpenConnection();
                // A null or empty filter counts every row; otherwise the filter text is added word
                // for word after "where", e.g. tabName "pos_master" and where "softid=3" give
                // "select count(*) as rows from pos_master where softid=3".
                if (string.IsNullOrEmpty(where))
                {
                    sql.AppendFormat("select count(*) as rows from {0}", tabName);
                }
                else
                {
                    sql.AppendFormat("select count(*) as rows from {0} where {1}", tabName, where);
                }
                var dt = dbhelper.ExecuteDataTable(sql.ToStringEx());
                // If the query returns no table or no rows, the count stays 0.
                if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
                {
                    // The count column is aliased "rows" in both SQL forms, so it is read by that
                    // name.
                    rowsCount = dt.Rows[0]["rows"].ToIntEx();
                }
                return rowsCount;
            }
        }
        /// <summary>
        /// 获取其行数
        /// </summary>
        /// <param name="strdbtype">指定数据库类型</param>
        /// <param name="tabName">表明</param>
        /// <param name="where">条件</param>
        /// <returns>行数</returns>
        public static int GetCountRows(string strdbtype, string tabName, string where = "")
        {
            // Down is only a starting value: just the exact lowercase strings "down" and "up" are
            // accepted, and "Down" or "" throws.
            DbOperate dbType = DbOperate.Down;
            if (strdbtype == "down")
            {
                dbType = DbOperate.Down;
            }
            else if (strdbtype == "up")
            {
                dbType = DbOperate.Up;
            }
            else
            {
                throw new Exception("数据库类型错误");
            }
            int temp = GetCount( dbType,  tabName, where);
            return temp;
        }

        /// <summary>
        /// 正在处理时，原销售数据里小票号为null，则重新置一个当前小票号
        /// </summary>
        /// <param name="sheetNo"></param>
        public static void SetSheetnoEmpty(string sheetNo)
        {
            string sql = string.Empty;
            using (var dbhelper = new DbHelperSQLite(DbOperate.Up))
            {
                // All three updates run in one transaction, and the commit is reached only after
                // every update has run without throwing.
                dbhelper.BeginTransaction();

                // Matching both '' and NULL is needed because sheet_no='' is never true for a NULL
                // column. The update touches every master row that lacks a sheet number, not one
                // chosen sale.
                sql = "update  pos_master set sheet_no=@sheet_no where (sheet_no='' or sheet_no is null) ";
                // A null sheetNo is written as the empty string, so those rows still match the
                // empty-sheet filter on the next call.
                dbhelper.ExecuteSqlTran(sql, new SQLiteParameter[] { new SQLiteParameter("@sheet_no", sheetNo ?? string.Empty) });

                // Detail and payment rows are stamped with the same value as the master rows, so
                // lines that lack a sheet number share the number given to the headers.
                sql = "update  pos_detail set sheet_no=@sheet_no where (sheet_no='' or sheet_no is null) ";
                dbhelper.ExecuteSqlTran(sql, new SQLiteParameter[] { new SQLiteParameter("@sheet_no", sheetNo ?? string.Empty) });

                sql = "update  pos_pay set sheet_no=@sheet_no where (sheet_no='' or sheet_no is null) ";
                dbhelper.ExecuteSqlTran(sql, new SQLiteParameter[] { new SQLiteParameter("@sheet_no", sheetNo ?? string.Empty) });

                dbhelper.CommitTransaction();
            }
        }

        public static bool UpDateDBSql(string strdbType, string sql)
        {
            // Down is preassigned; the else branch below throws for any value other than down or
            // up.
            DbOperate dbType = DbOperate.Down;
            bool iResult = false;
            if (strdbType == "down")
            {
                dbType = DbOperate.Down;
            }
            else if (strdbType == "up")
            {
                dbType = DbOperate.Up;
            }
            else
            {
                throw new Exception("数据库类型不正确，必需是 down,up,此值为:" + strdbType);
            }
            try
            {
                // Splitting happens at every ';' character. For "alter table t add c int;update t
                // set c=1;" the pieces are the alter, the update and a trailing empty string; the
                // alter goes to AddTabColumn and "update t set c=1;;" is left for the batch below.
                string[] arrsql = sql.Split(';');
                StringBuilder sbsql = new StringBuilder();
                for (int i = 0; i < arrsql.Length; i++)
                {
                    // The check ignores case because of ToLower. Each alter table or insert into
                    // piece runs on its own through AddTabColumn, which catches its own errors,
                    // and its bool result is ignored here. So a failing piece, such as adding a
                    // column that already exists, does not stop the rest of the batch.
                    if (arrsql[i].ToLower().Contains("alter table") || arrsql[i].ToLower().Contains("insert into"))
                    {
                        AddTabColumn(dbType, arrsql[i]);

                    }
                    else
                    {
                        sbsql.Append(arrsql[i] + ";");
                    }
                }

                // All remaining statements run as one batch in a single transaction, and the
                // method returns true only when that commit is reached; pieces sent to
                // AddTabColumn do not affect the result.
                using (DbHelperSQLite dbdown = new DbHelperSQLite(dbType))
                {
                    dbdown.BeginTransaction();
                    dbdown.ExecuteSqlTran(sbsql.ToStringEx());
                    dbdown.CommitTransaction();
                    iResult = true;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(DalCommon), ex);
            }
            return iResult;
        }


        /// <summary>
        /// 添加字段（不支持日志表添加）
        /// </summary>
        public static bool AddTabColumn(DbOperate dbType, string sql)
        {
            // Each call opens its own helper and transaction on the chosen database, so several
            // calls from UpDateDBSql succeed or fail one by one.
            bool iResult = false;
            try
            {
                using (DbHelperSQLite dbdown = new DbHelperSQLite(dbType))
                {
                    dbdown.BeginTransaction();
                    dbdown.ExecuteSqlTran(sql);
                    dbdown.CommitTransaction();
                    iResult = true;
                }
            }
            catch (Exception)
            {

            }
            return iResult;
        }

        /// <summary>
        /// 获取默认功能权限
        /// </summary>
        public static string GetDefaultGrant()
        {
            string sGrant = string.Empty;
            using (DbHelperSQLite dbdown = new DbHelperSQLite(DbOperate.Down))
            {
                dbdown.OpenConnection();
                // Uses the shared role row with softid 0, not a row for the current machine.
                string sql = "select pos_grant from sys_role where softid=0";
                DataTable dt = dbdown.ExecuteDataTable(sql);
                // Needs the query to return at least one row; if several softid=0 rows exist, only
                // the first one is used.
                sGrant = dt.Rows[0]["pos_grant"].ToStringEx();
            }
            return sGrant;
        }

        /// <summary>
        /// 根据交易类型取得名称
        /// </summary>
        /// <param name="softId">机号</param>
        /// <param name="payCode">支付方式（现金、信用卡）</param>
        public static string GetPayWay_bak(int softId, string payCode)
        {
            StringBuilder sbSql = new StringBuilder();
            string ret = string.Empty;
            // softid in (0, softId) matches both shared rows and rows for this machine, and
            // code_type '2' limits the lookup to that code group in sys_code.
            sbSql.AppendFormat(" select code_value from sys_code where softid in(0,{0}) and code_type='2' and code_no='{1}' ", softId, EscapeSql(payCode));
            using (DbHelperSQLite dbdown = new DbHelperSQLite(DbOperate.Down))
            {
                dbdown.OpenConnection();
                ret = dbdown.GetSingle(sbSql.ToStringEx()).ToStringEx();
            }
            return ret;
        }
        /// <summary>
        /// 根据交易类型取得名称
        /// </summary>
        /// <param name="softId">机号</param>
        /// <param name="payCode">支付方式（现金、信用卡）</param>
        public static string GetPayWay(int softId, string payCode)
        {
            StringBuilder sbSql = new StringBuilder();
            string ret = string.Empty;
            // The union takes the shared softid=0 rows for the trade version whose pay_way this
            // machine does not define, plus this machine's own rows. Both sides need
            // display_flag=1, so a machine row replaces a shared row with the same pay_way.
            // Because the inner subquery does not check display_flag, a hidden machine row also
            // hides the shared row. Machine rows are not filtered by item_ver.
            sbSql.AppendFormat(@" select pay_name from 
                                    (select pay_way ,pay_name ,is_integral from  bi_payinfo where softid=0  and item_ver={2}  and display_flag=1
                                    and pay_way not in (select pay_way from  bi_payinfo where softid={0})
                                    union 
                                    select pay_way ,pay_name ,is_integral from  bi_payinfo where softid={0} and display_flag=1 
                                    )aa  where pay_way='{1}' ", softId, EscapeSql(payCode),(SysPara.Trade==PosTrade.HuaKe || SysPara.Trade==PosTrade.WmsXin )?1:(int)SysPara.Trade);
            using (DbHelperSQLite dbdown = new DbHelperSQLite(DbOperate.Down))
            {
                dbdown.OpenConnection();
                ret = dbdown.GetSingle(sbSql.ToStringEx()).ToStringEx();
            }
            return ret;
        }
        /// <summary>
        /// 根据交易类型取得是否积分
        /// </summary>
        /// <param name="payCode">支付方式（现金、信用卡）</param>
        public static string GetPayWayIsIntegral(int softId, string payCode)
        {
            StringBuilder sbsql = new StringBuilder();
            string ret = string.Empty;
            // Uses the same shared-versus-machine union as GetPayWay but returns is_integral, and
            // passes (int)SysPara.Trade as item_ver with no HuaKe or WmsXin mapping.
            sbsql.AppendFormat(@" select is_integral from 
                                    (select pay_way ,pay_name ,is_integral from  bi_payinfo where softid=0  and item_ver={2}  and display_flag=1
                                    and pay_way not in (select pay_way from  bi_payinfo where softid={0})
                                    union 
                                    select pay_way ,pay_name ,is_integral from  bi_payinfo where softid={0} and display_flag=1 
                                    )aa  where pay_way='{1}' ", softId, EscapeSql(payCode), (int)SysPara.Trade);
            using (DbHelperSQLite dbdown = new DbHelperSQLite(DbOperate.Down))
            {
                dbdown.OpenConnection();
                ret = dbdown.GetSingle(sbsql.ToStringEx()).ToStringEx();
            }
            return ret;
        }
        /// <summary>
        /// 根据交易类型 是否使用判断
        /// </summary>
        /// <param name="payCode">支付方式（现金、信用卡）</param>
        public static string GetPayWayIsUse(int softId, string payCode)
        {
            StringBuilder sbsql = new StringBuilder();
            string ret = string.Empty;
            int payType = (int)SysPara.Trade;
            // The trade value 6 is queried as item_ver 1; any other trade value is used as it is.
            if (payType == 6) payType = 1;
            // Both sides of the union need display_flag=1, so any row found has display_flag 1;
            // the result mostly shows whether a visible matching payment row exists for this
            // machine.
            sbsql.AppendFormat(@" select display_flag from 
                                    (select pay_way ,pay_name ,display_flag from  bi_payinfo where softid=0  and item_ver={2}  and display_flag=1
                                    and pay_way not in (select pay_way from  bi_payinfo where softid={0})
                                    union 
                                    select pay_way ,pay_name ,display_flag from  bi_payinfo where softid={0} and display_flag=1 
                                    )aa  where pay_way='{1}' ", softId, EscapeSql(payCode), payType);
            using (DbHelperSQLite dbdown = new DbHelperSQLite(DbOperate.Down))
            {
                dbdown.OpenConnection();
                ret = dbdown.GetSingle(sbsql.ToStringEx()).ToStringEx();
            }
            return ret;
        }

        /// <summary>
        /// 取分散价
        /// </summary>
        /// <param name="unitType">B取BI，否则取AI</param>
        /// <param name="itemId"></param>
        /// <returns></returns>
        public static decimal GetInPriceOfBranch(string unitType, int itemId)
        {
            string sql = string.Empty;
            string prcType = string.Empty;
            try
            {
                // softid and branch come from SysPara, and the integer itemId is written inside
                // quotes to match item_id as a text literal; the price-type filter is added just
                // before execution.
                sql = string.Format("select item_prc from bi_distprc where softid={0} and item_id='{1}' and branch_no='{2}'", SysPara.softid, itemId, SysPara.BranchNo);
                // Only the exact string "B" selects the large-package price BI; any other value,
                // including null or "b", falls to AI.
                switch (unitType)
                {
                    case "B":
                        prcType = " and prc_type='BI' ";
                        break;
                    default:
                        prcType = " and prc_type='AI' ";
                        break;
                }
                using (DbHelperSQLite dbdown = new DbHelperSQLite(DbOperate.Down))
                {
                    dbdown.OpenConnection();
                    // The prc_type filter is joined onto the where clause here, e.g. unitType "B"
                    // adds " and prc_type='BI' ".
                    return Utils.ToDecimal(dbdown.GetSingle(sql + prcType));
                }
            }
            catch (Exception ex)
            {
                // The catch adds no handling of its own; callers see the same exception as if
                // there were no try.
                throw ex;
            }
        }
        /// <summary>
        /// 获取对象表的字典
        /// </summary>
        public DataTable GetTabFieldDesc(string trade)
        {
            DataTable dt = null;
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select table_name,field_name,field_desc,display_flag,field_order,log_flag,pos_trade,data_type ");
            strSql.Append("from bw_tab_fielddesc ");
            // Returns the field descriptions for the given trade together with rows tagged 'All',
            // which apply to every trade.
            strSql.AppendFormat(" where pos_trade='{0}' or pos_trade='All'", EscapeSql(trade));
            using (DbHelperSQLite dbdown = new DbHelperSQLite(DbOperate.Down))
            {
                dt = dbdown.ExecuteDataTable(strSql.ToString());
            }
            return dt;
        }

        /// <summary>
        /// 支付方式折扣设定
        /// </summary>
        public DataTable GetPayWayDis(string payWay = "")
        {
            DataTable dt = null;
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select pay_way,pay_name,is_zk,zk_rate ");
            strSql.Append("from bi_payinfo ");
            // Unlike GetPayWay, only the current machine's rows are read, with no fallback to
            // softid 0 rows.
            strSql.AppendFormat("where softid={0} ", SysPara.softid);
            // A null, empty or whitespace-only payWay returns every payment row for this machine.
            if (!string.IsNullOrWhiteSpace(payWay))
            {
                strSql.AppendFormat(" and pay_way='{0}' ", EscapeSql(payWay));
            }
            using (DbHelperSQLite dbdown = new DbHelperSQLite(DbOperate.Down))
            {
                dt = dbdown.ExecuteDataTable(strSql.ToString());
            }
            return dt;
        }

        private static string EscapeSql(string value)
        {
            // Doubles each single quote so the value stays inside its SQL literal, e.g. O'Neil
            // becomes O''Neil. A null value stays null, and AppendFormat writes a null argument as
            // nothing, so '{1}' becomes ''.
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
