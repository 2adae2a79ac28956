/*
 * Reads and writes POS payment data in two SQLite stores: the sale store (DbOperate.Sale) holds
 * each sheet's payment lines and the per-deal member payment totals, and the base store
 * (DbOperate.Base) holds the catalogue of settlement methods and their till settings. Each method
 * here that queries directly opens its own DbHelperSQLite in a using block, so no connection or
 * transaction outlives a call. Read methods turn DataTable rows into model objects, log any error
 * and return an empty list, null or an empty string instead. The write paths (UpdatePayType
 * through AddData, and both AddVipPay overloads) run as one transaction each, and on failure they
 * roll back, log and rethrow. Several catalogue lookups merge a softid's own rows with default
 * rows stored under softid 0.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SQLite;
using MILELOR.Cloud.POS.Model;
using MILELOR.DBUtility;
using MILELOR.Utility;

namespace MILELOR.Cloud.POS.DAL
{
    /// <summary>
    /// 数据访问类:pos_pay
    /// </summary>
    public class DalPosPay
    {

        //pos_pay
        #region pos_pay  结算方式表

        public List<pos_pay> Select(pos_payparam param)
        {
            // Lists the payment lines of one sheet for one softid. Because the list starts out
            // empty, any failure below, including a failed query, gives back an empty list rather
            // than null once the error is logged.
            List<pos_pay> retobj = new List<pos_pay>();
            try
            {
                // Payment lines live in the sale store; the catalogue methods further down use the
                // base store.
                using (DbHelperSQLite hel = new DbHelperSQLite(DbOperate.Sale))
                {
                    StringBuilder sbSql = new StringBuilder();
                    // The left join brings the pay_way of the matching pos_t_vpay_sheet row
                    // (flow_no equal to the sheet number) in as vpay_way. A sheet line with no
                    // such row still appears, with vpay_way NULL. oper_date goes through SQLite
                    // datetime(), so it comes back as text in 'YYYY-MM-DD HH:MM:SS' form.
                    sbSql.Append("select a.softid as softid,a.sheet_no as sheet_no,a.sheet_sort as sheet_sort,datetime(a.oper_date) as  oper_date,a.pay_type as pay_type,a.pay_way as pay_way,a.card_no as card_no,a.pay_amt as pay_amt,a.pay_memo as pay_memo,a.trade_no as trade_no, b.pay_way as vpay_way from pos_v_pay a left join pos_t_vpay_sheet b on  a.softid=b.softid and a.sheet_no=b.flow_no ");
                    // Grouping by sheet_no and sheet_sort keeps one row per payment line even when
                    // the join finds several vpay rows. SQLite then takes the ungrouped columns,
                    // vpay_way included, from one of those rows with no defined choice. Since the
                    // filter fixes sheet_no, the output has one row per sheet_sort.
                    sbSql.Append(" where a.softid=@softid and a.sheet_no=@sheet_no group by a.sheet_no,a.sheet_sort");

                    SQLiteParameter[] parameters = {
					new SQLiteParameter("@softid", System.Data.DbType.Int32,4) ,
					new SQLiteParameter("@sheet_no", System.Data.DbType.String,20)};

                    #region
                    parameters[0].Value = param.softid;
                    parameters[1].Value = param.sheet_no;
                    #endregion


                    pos_pay model = new pos_pay();
                    // Row mapping is left to DataRowToModel, which has its own catch, so a bad
                    // value in one column is logged there and does not reach the catch of this
                    // method.
                    DataTable ds = hel.ExecuteDataTable(sbSql.ToString(), parameters);
                    retobj = DataRowToModel(ds);
                }
            }
            catch (Exception ex)
            {
                Utility.Log.WriteLog(typeof(DalPosPay), ex);
            }
            
            return retobj;
        }


        /// <summary>
        /// Maps each row to a pos_pay, column by column. A SQL NULL arrives as DBNull.Value, whose
        /// ToString() is the empty string. Text columns therefore become "" for NULL, while the
        /// empty-string tests leave softid and the numeric fields at their defaults. A parse error
        /// or a missing column jumps to the catch, and the rows mapped before it are still
        /// returned. For example, a table whose third row has sheet_sort 'x' yields a two-item
        /// list.
        /// </summary>
        public List<pos_pay> DataRowToModel(DataTable dt)
        {
            List<pos_pay> retobj = new List<pos_pay>();
            try
            {
                
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    pos_pay model;
                    DataRow row = dt.Rows[i];
                    if (row != null)
                    {
                        model = new pos_pay();
                        if (row["softid"] != null && row["softid"].ToString() != "")
                        {
                            model.softid = row["softid"].ToString();
                        }
                        if (row["sheet_no"] != null)
                        {
                            model.sheet_no = row["sheet_no"].ToString();
                        }
                        if (row["sheet_sort"] != null && row["sheet_sort"].ToString() != "")
                        {
                            // int.Parse throws on any text that is not a whole number, such as
                            // '1.5', and that ends the loop at this row.
                            model.sheet_sort = int.Parse(row["sheet_sort"].ToString());
                        }
                        if (row["oper_date"] != null && row["oper_date"].ToString() != "")
                        {
                            model.oper_date = row["oper_date"].ToString();
                        }
                        if (row["pay_type"] != null)
                        {
                            model.pay_type = row["pay_type"].ToString();
                        }
                        if (row["pay_way"] != null)
                        {
                            model.pay_way = row["pay_way"].ToString();
                        }
                        if (row["card_no"] != null)
                        {
                            model.card_no = row["card_no"].ToString();
                        }
                        if (row["pay_amt"] != null && row["pay_amt"].ToString() != "")
                        {
                            // decimal.Parse reads the text with the current culture's number
                            // separators.
                            model.pay_amt = decimal.Parse(row["pay_amt"].ToString());
                        }
                        if (row["pay_memo"] != null)
                        {
                            // The same pay_memo text goes into both pay_memo and vipin_id, so the
                            // two fields always match after mapping.
                            model.pay_memo = model.vipin_id = row["pay_memo"].ToString();
                        }
                        if (row["trade_no"] != null)
                        {
                            model.trade_no = row["trade_no"].ToString();
                        }

                        if (row["vpay_way"] != null)
                        {
                            // The joined pos_t_vpay_sheet value goes into vpay_type, kept apart
                            // from the sheet line's own pay_way.
                            model.vpay_type = Utils.ToStringEx(row["vpay_way"],false);
                        }

                        retobj.Add(model);
                    }

                }

            }
            catch (Exception ex)
            {
                Utility.Log.WriteLog(typeof(DalPosPay), ex);
            }

            return retobj;
        }
        /// <summary>
        /// 获取银行卡
        /// </summary>
        /// <returns></returns>
        public List<PayCard> GetBankCar_bak(int? softid)
        {
            // Unlike Select, the result stays null unless the query returns rows. Callers get null
            // both when there are no cards and when the query fails.
            List<PayCard> retobj = null;
            try
            {
                using (DbHelperSQLite hel = new DbHelperSQLite(DbOperate.Base))
                {
                    StringBuilder sbSql = new StringBuilder();
                    sbSql.Append("select code_no,code_value from sys_code");
                    // Only the sys_code rows of this softid with code_type 2 and is_system '2'
                    // count; no softid-0 defaults are added.
                    sbSql.Append(" where softid=@softid and code_type=2 and is_system='2'");

                    SQLiteParameter[] parameters = {
					new SQLiteParameter("@softid", System.Data.DbType.Int32,4)
                    };

                    #region
                    parameters[0].Value = softid;

                    #endregion

                    DataTable dt = hel.ExecuteDataTable(sbSql.ToString(), parameters);
                    // Only a table that actually has rows creates the list; otherwise null is
                    // returned.
                    if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
                    {
                        retobj = new List<PayCard>();
                        PayCard m;
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            m = new PayCard();
                            // code_value becomes the display name and code_no the card code.
                            m.CardName = Utils.ToStringEx(dt.Rows[i]["code_value"], false);
                            m.CardNo = Utils.ToStringEx(dt.Rows[i]["code_no"], false);
                            retobj.Add(m);
                        }
                                              
                    }

                }
            }
            catch (Exception ex)
            {
                Utility.Log.WriteLog(typeof(DalPosPay), ex);
            }
            return retobj;
        }

        /// <summary>
        /// 获取银行卡
        /// </summary>
        /// <returns></returns>
        public List<PayCard> GetBankCar(int? softid)
        {
            // Gives the same null result on no rows or on error as GetBankCar_bak, but reads from
            // bi_payinfo.
            List<PayCard> retobj = null;
            try
            {
                using (DbHelperSQLite hel = new DbHelperSQLite(DbOperate.Base))
                {
                    StringBuilder sbSql = new StringBuilder();
                    // Aliasing pay_way as code_no and pay_name as code_value lets the mapping
                    // below use the same column names as the sys_code query. is_integral and
                    // coin_rate are read in addition.
                    sbSql.Append("select pay_way code_no, pay_name code_value , is_integral ,coin_rate from bi_payinfo");
                    // Only this softid's methods with is_system '2' and display_flag 1 are
                    // returned.
                    sbSql.Append(" where softid=@softid  and is_system='2' and display_flag=1");

                    SQLiteParameter[] parameters = {
					new SQLiteParameter("@softid", System.Data.DbType.Int32,4)
                    };

                    #region
                    parameters[0].Value = softid;

                    #endregion

                    DataTable dt = hel.ExecuteDataTable(sbSql.ToString(), parameters);
                    if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
                    {
                        retobj = new List<PayCard>();
                        PayCard m;
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            m = new PayCard();
                            m.CardName = Utils.ToStringEx(dt.Rows[i]["code_value"], false);
                            m.CardNo = Utils.ToStringEx(dt.Rows[i]["code_no"], false);
                            m.IsIntegral = Utils.ToStringEx(dt.Rows[i]["is_integral"], false);
                            // coin_rate is converted by Utils.ToDecimal, so that helper decides
                            // how an empty or odd value is read.
                            m.coin_rate = Utils.ToDecimal(dt.Rows[i]["coin_rate"]);
                            retobj.Add(m);
                        }

                    }

                }
            }
            catch (Exception ex)
            {
                Utility.Log.WriteLog(typeof(DalPosPay), ex);
            }
            return retobj;
        }

        public List<PayCard> GetPayCard(int? softid)
        {
            // Fills the same two fields as GetBankCar_bak, but the rows come from
            // DalSysCode.GetSysCodeValue with the code "2" passed as a string. A nullable softid
            // goes through Utils.ToIntEx first. The result is null when that call gives no rows or
            // anything throws.
            List<PayCard> retobj = null;
            try
            {
                DalSysCode dal = new DalSysCode();
                DataTable dt = dal.GetSysCodeValue(Utils.ToIntEx(softid), "2");
                if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
                {
                    retobj = new List<PayCard>();
                    PayCard m;
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        m = new PayCard();
                        m.CardName = Utils.ToStringEx(dt.Rows[i]["code_value"],false);
                        m.CardNo = Utils.ToStringEx(dt.Rows[i]["code_no"], false);
                        retobj.Add(m);
                    }
                                          
                }
            }
            catch (Exception ex)
            {
                Utility.Log.WriteLog(typeof(DalPosPay), ex);
            }
            return retobj;
        }

        /// <summary>
        /// 获取结算
        /// </summary>
        /// <param name="softid"></param>
        /// <returns></returns>
        public List<PayTypeSetUpEx> GetBankCarNew(int? softid, bool isAll = true,bool isSystem=false)
        {            
            // Builds the settlement-method list. A pay_way is returned only when it exists in
            // bi_payinfotmp with is_showflag 1 and also appears in the merged name list built
            // below. Null is returned when nothing matches or the query fails.
            List<PayTypeSetUpEx> retobj = null;
            try
            {
                using (DbHelperSQLite hel = new DbHelperSQLite(DbOperate.Base))
                {
                    StringBuilder sbSql = new StringBuilder();
                    sbSql.Append(" select pay_way,display_flag,hot_key,item_sort,code_value,is_system from bi_payinfotmp a");
                    sbSql.Append(" inner join  (select aa.code_no,code_value from");
                    // The first branch takes the default methods (softid 0, is_system '1',
                    // display_flag 1, the current item_ver) whose pay_way has no row at all for
                    // this softid. Any row for the softid, even one with display_flag 0, hides the
                    // default for that pay_way.
                    sbSql.Append(" (select pay_way code_no,pay_name code_value from  bi_payinfo where softid=0  and item_ver=@item_ver  and is_system='1'");
                    sbSql.Append(" and pay_way not in (select pay_way from  bi_payinfo where softid=@softid) and display_flag=1");
                    sbSql.Append(" union ");
                    // The second branch adds this softid's own visible methods, and UNION drops
                    // rows whose code_no and code_value both repeat. Example: a default 01 'Cash'
                    // plus store rows 01 (hidden) and 05 'Voucher' yields only 05. The hidden
                    // store row blocks the default and is itself filtered out.
                    sbSql.Append(" select pay_way code_no,pay_name code_value from  bi_payinfo where softid=@softid and display_flag=1 ");
                    sbSql.Append(")aa) b on  a.pay_way=b.code_no where a.is_showflag=1");
                    // With isAll true, hidden entries are returned too, so a settings screen can
                    // list them. With false, only rows whose bi_payinfotmp display_flag is 1 are
                    // kept.
                    if (!isAll)
                        sbSql.Append(" and a.display_flag=1");
                    // isSystem narrows the list to bi_payinfotmp rows marked is_system 1, and it
                    // also suppresses the hot-key suffix on the name below.
                    if (isSystem)
                        sbSql.Append(" and a.is_system=1");

                    SQLiteParameter[] parameters = {
					new SQLiteParameter("@softid", System.Data.DbType.Int32,4),
                    new SQLiteParameter("@item_ver", System.Data.DbType.Int32,4)
                    };

                    parameters[0].Value = softid;
                    // item_ver selects which softid-0 defaults apply. The brinoria and draviria
                    // trades share version 1, and any other trade uses its own enum value.
                    // GetBankCarFood does not apply this mapping.
                    parameters[1].Value = SysPara.Trade == PosTrade.brinoria || SysPara.Trade == PosTrade.draviria ? 1 : (int)SysPara.Trade; 

                    

                    DataTable dt = hel.ExecuteDataTable(sbSql.ToString(), parameters);
                    if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
                    {
                        retobj = new List<PayTypeSetUpEx>();
                        PayTypeSetUpEx m;
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            m = new PayTypeSetUpEx();
                            m.HotKey = Utils.ToStringEx(dt.Rows[i]["hot_key"], false);
                            // When there is a hot key and isSystem is false, the key is appended
                            // to the label. For example, name 'Cash' with hot key 'F2' becomes
                            // 'Cash(F2)'. An empty hot key leaves the plain name.
                            if (!string.IsNullOrEmpty(m.HotKey) && !isSystem)
                                m.CardName = Utils.ToStringEx(dt.Rows[i]["code_value"], false) + "(" + m.HotKey + ")";
                            else
                                m.CardName = Utils.ToStringEx(dt.Rows[i]["code_value"], false);
                            m.CardNo = Utils.ToStringEx(dt.Rows[i]["pay_way"], false);
                            // Sort comes from item_sort through Utils.ToIntEx, and UpdatePayType
                            // writes it back to the same column.
                            m.Sort= Utils.ToIntEx(dt.Rows[i]["item_sort"]);
                            m.Weight = 82;//暂时给定一个固定值
                            // Only the exact text "0" hides an entry; "1", an empty value or any
                            // other text shows it.
                            m.Show = Utils.ToStringEx(dt.Rows[i]["display_flag"], false) == "0" ? false : true;
                            m.IsSystem = Utils.ToStringEx(dt.Rows[i]["is_system"], false);
                            retobj.Add(m);
                        }
                       
                    }

                }
            }
        
            catch (Exception ex)
            {
                Utility.Log.WriteLog(typeof(DalPosPay), ex);
            }
            return retobj;
        }

        /// <summary>
        /// 保存结算方式设置
        /// </summary>
        /// <param name="listPayType"></param>
        public void UpdatePayType(List<PayTypeSetUpEx> listPayType)
        {
            // Writes each entry's edited show flag, hot key and sort order back to bi_payinfotmp
            // by pay_way. The updates go to AddData as one batch, so either all of them apply or
            // none do. AddData has already logged and rolled back by the time this catch logs and
            // rethrows, so a failure is logged twice.
            try
            {
                StringBuilder sbSql = new StringBuilder();
                List<string> list = new List<string>();
                foreach (PayTypeSetUpEx item in listPayType)
                {
                    sbSql = new StringBuilder();
                    sbSql.Append("update bi_payinfotmp set");
                    // Text values are written as literals with their single quotes doubled by
                    // EscapeSql, so hot key O'K becomes 'O''K'. A null HotKey formats as an empty
                    // string, which sets hot_key to ''. Sort is an int and goes in unquoted, and
                    // Show becomes '1' or '0'.
                    sbSql.AppendFormat(" display_flag='{0}',hot_key='{1}',item_sort={2} where pay_way='{3}'", item.Show?"1":"0", EscapeSql(item.HotKey), item.Sort, EscapeSql(item.CardNo));
                    // A null listPayType throws at the foreach and is handled by the catch. An
                    // empty one passes an empty batch, which commits nothing.
                    list.Add(Utils.ToStringEx(sbSql,false));
                }
                AddData(list);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(DalPosPay), ex);
                throw;
            }
        }

        private static string EscapeSql(string value)
        {
            // Doubling each single quote is how SQL writes a quote inside a string literal; null
            // is passed through unchanged.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 保存数据
        /// </summary>
        /// <param name="listsql"></param>
        public void AddData(List<string> listsql)
        {
            // Runs every statement in list order on one connection inside one transaction, and
            // commits only after the last one succeeds.
            using (DbHelperSQLite hel = new DbHelperSQLite(DbOperate.Base))
            {
                string sSql = string.Empty;
                try
                {
                    hel.BeginTransaction();
                    foreach (string s in listsql)
                    {
                        // The statement is recorded before it runs, so the log entry names the one
                        // that failed. A failure in BeginTransaction logs an empty SQL text.
                        sSql = s;
                        hel.ExecuteSqlTran(s);
                    }
                    hel.CommitTransaction();

                }
                catch (Exception ex)
                {
                    // Rollback undoes the statements of this batch that already ran, and the
                    // rethrow passes the error on to UpdatePayType and its callers.
                    hel.RollbackTransaction();
                    Log.WriteLog(typeof(DalPosPay), "事务批量执行SQL语句出错，SQL:" + sSql + ex.Message);
                    throw;
                }
            }
        }

        /// <summary>
        /// 获取快捷键
        /// </summary>
        /// <param name="pay_way"></param>
        /// <returns></returns>
        public string GetHostKey(string pay_way)
        {
            // Returns the hot key stored in bi_payinfotmp for the given pay_way, or an empty
            // string when the lookup throws. The code is bound as a parameter rather than built
            // into the SQL text.
            string strKey = string.Empty;
            try
            {
                using (DbHelperSQLite hel = new DbHelperSQLite(DbOperate.Base))
                {
                    string sSql = "select hot_key from bi_payinfotmp where pay_way=@pay_way";
                    SQLiteParameter[] parameters = {
                    new SQLiteParameter("@pay_way", System.Data.DbType.String)
                    };
                    parameters[0].Value = pay_way;
                    strKey = Utils.ToStringEx(hel.GetSingle(sSql, parameters));
                }   
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(DalPosPay), ex);
            }
            return strKey;
        }


        public List<PayTypeSetUpEx> GetBankCarFood(int? softid, bool isAll = true)
        {
            // Runs the same merged query as GetBankCarNew, plus a pay_way below 800 filter and
            // without the isSystem filter. Names here never get the hot-key suffix.
            List<PayTypeSetUpEx> retobj = null;
            try
            {
                using (DbHelperSQLite hel = new DbHelperSQLite(DbOperate.Base))
                {
                    StringBuilder sbSql = new StringBuilder();
                    sbSql.Append(" select pay_way,display_flag,hot_key,item_sort,code_value,is_system from bi_payinfotmp a");
                    sbSql.Append(" inner join  (select aa.code_no,code_value from");
                    sbSql.Append(" (select pay_way code_no,pay_name code_value from  bi_payinfo where softid=0  and item_ver=@item_ver  and is_system='1'");
                    sbSql.Append(" and pay_way not in (select pay_way from  bi_payinfo where softid=@softid) and display_flag=1");
                    sbSql.Append(" union ");
                    sbSql.Append(" select pay_way code_no,pay_name code_value from  bi_payinfo where softid=@softid and display_flag=1 ");
                    sbSql.Append(")aa) b on  a.pay_way=b.code_no where a.is_showflag=1  and  pay_way<800");
                    if (!isAll)
                        sbSql.Append(" and a.display_flag=1");

                    SQLiteParameter[] parameters = {
					new SQLiteParameter("@softid", System.Data.DbType.Int32,4),
                    new SQLiteParameter("@item_ver", System.Data.DbType.Int32,4)
                    };

                    #region
                    parameters[0].Value = softid;
                    // item_ver is the raw trade enum value here, so brinoria and draviria look up
                    // their own version rather than version 1.
                    parameters[1].Value = (int)SysPara.Trade;
                    #endregion

                    DataTable dt = hel.ExecuteDataTable(sbSql.ToString(), parameters);
                    if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
                    {
                        retobj = new List<PayTypeSetUpEx>();
                        PayTypeSetUpEx m;
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            m = new PayTypeSetUpEx();
                            m.HotKey = Utils.ToStringEx(dt.Rows[i]["hot_key"], false);
                            m.CardName = Utils.ToStringEx(dt.Rows[i]["code_value"], false);
                            m.CardNo = Utils.ToStringEx(dt.Rows[i]["pay_way"], false);
                            m.Sort = Utils.ToIntEx(dt.Rows[i]["item_sort"]);
                            m.Weight = 82;//暂时给定一个固定值
                            m.Show = Utils.ToStringEx(dt.Rows[i]["display_flag"], false) == "0" ? false : true;
                            m.IsSystem = Utils.ToStringEx(dt.Rows[i]["is_system"], false);
                            retobj.Add(m);
                        }

                        //是否强制显示SFZF支付
                        if (SysPara.IsVisibleSFZF)
                        {
                            var temp = retobj.Find(p => p.CardNo == "503");
                            if (temp != null)
                            {
                                temp.Show = true;
                            }
                        }

                        //是否显示钻点
                        if (SysPara.IsZDVisible)
                        {
                            // The same override is applied to the entry whose pay_way is ZDH,
                            // driven by SysPara.IsZDVisible.
                            var temp =retobj.Find(p=>p.CardNo == "ZDH");
                            if (temp!=null)
                            {
                                 temp.Show=true;
                            }
                        }

                    }

                }
            }

            catch (Exception ex)
            {
                Utility.Log.WriteLog(typeof(DalPosPay), ex);
            }
            return retobj;
        }
        #endregion


        //pos_vip_pay
        #region pos_vip_pay 会员交易支付表

        /// <summary>
        /// 新增会员支付表信息
        /// </summary>
        public void AddVipPay(Int32 softid, string deal_no, List<vip_pay> pays)
        {
            // Accumulates one deal's member payments into pos_t_vip_pay, one row per softid,
            // deal_no, pay_type and pay_way. A null pays list throws at the foreach, and like any
            // failure it is rolled back, logged and rethrown.
            StringBuilder strSql = new StringBuilder();
            SQLiteParameter[] parameters = null;
            using (DbHelperSQLite db = new DbHelperSQLite(DbOperate.Sale))
            {
                try
                {
                    db.BeginTransaction();
                    foreach (vip_pay p in pays)
                    {
                        //判断是否存在记录
                        if (Exists(softid, deal_no, p.pay_type, p.pay_way))
                        {

                            strSql = new StringBuilder();
                            strSql.Append("update pos_t_vip_pay ");
                            // An existing row adds the amount and increments the count. For
                            // example, pay_amt 20 with pay_count 1 plus a payment of 5 becomes 25
                            // with pay_count 2. pay_name keeps the value first stored.
                            strSql.Append("set pay_amt=pay_amt+@pay_amt,pay_count=pay_count+1  ");
                            strSql.Append("where softid=@softid and deal_no=@deal_no and pay_type=@pay_type and pay_way=@pay_way");
                            parameters = new SQLiteParameter[]{
				                    new SQLiteParameter("@softid", System.Data.DbType.Int32,4),
				                    new SQLiteParameter("@deal_no", System.Data.DbType.String,20),
				                    new SQLiteParameter("@pay_type", System.Data.DbType.String,2),
				                    new SQLiteParameter("@pay_way", System.Data.DbType.String,3),
				                    new SQLiteParameter("@pay_amt", System.Data.DbType.Decimal,8)
                        };

                            #region 赋值
                            parameters[0].Value = softid;
                            parameters[1].Value = deal_no;
                            parameters[2].Value = p.pay_type;
                            parameters[3].Value = p.pay_way;
                            parameters[4].Value = p.pay_amt;
                            #endregion
                        }
                        else
                        {

                            strSql = new StringBuilder();
                            strSql.Append("insert into pos_t_vip_pay(");
                            // The insert does not set pay_count, so the new row gets whatever
                            // default the table defines.
                            strSql.Append("softid,deal_no,pay_type,pay_way,pay_amt,pay_name)");
                            strSql.Append(" values (");
                            strSql.Append("@softid,@deal_no,@pay_type,@pay_way,@pay_amt,@pay_name)");
                           
                            parameters = new SQLiteParameter[]{
				                    new SQLiteParameter("@softid", System.Data.DbType.Int32,4),
				                    new SQLiteParameter("@deal_no", System.Data.DbType.String,20),
				                    new SQLiteParameter("@pay_type", System.Data.DbType.String,2),
				                    new SQLiteParameter("@pay_way", System.Data.DbType.String,3),
				                    new SQLiteParameter("@pay_amt", System.Data.DbType.Decimal,8),
				                    new SQLiteParameter("@pay_name", System.Data.DbType.String,60)
                        };
                            #region 赋值
                            parameters[0].Value = softid;
                            parameters[1].Value = deal_no;
                            parameters[2].Value = p.pay_type;
                            parameters[3].Value = p.pay_way;
                            parameters[4].Value = p.pay_amt;
                            parameters[5].Value = p.pay_name;
                            #endregion

                        }

                        // ExecuteSqlTran runs the statement inside the transaction begun before
                        // the loop.
                        db.ExecuteSqlTran(Utils.ToStringEx(strSql), parameters);

                    }
                    // The commit happens only after every payment in the list is written. Any
                    // failure rolls back the whole list, is logged and is passed to the caller.
                    db.CommitTransaction();
                }
                catch (Exception ex)
                {
                    db.RollbackTransaction();
                    Utility.Log.WriteLog(typeof(DalPosPay), ex);
                    throw;
                }
            }
        }

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        private bool Exists(int softid, string deal_no, string pay_type, string pay_way)
        {
            // Counts the matching pos_t_vip_pay rows and returns true when the count is above
            // zero. The GetSingle result is converted by UtilityHandler.TryInt. Any exception is
            // logged and becomes false.
            try
            {
                StringBuilder strSql = new StringBuilder();
                using (DbHelperSQLite db = new DbHelperSQLite(DbOperate.Sale))
                {
                    db.OpenConnection();
                    strSql.Append("select count(1) from pos_t_vip_pay");
                    strSql.Append(" where softid=@softid and deal_no=@deal_no and pay_type=@pay_type and pay_way=@pay_way ");
                    SQLiteParameter[] parameters = {
					new SQLiteParameter("@softid", System.Data.DbType.Int32,4),
					new SQLiteParameter("@deal_no", System.Data.DbType.String,20),
					new SQLiteParameter("@pay_type", System.Data.DbType.String,2),
					new SQLiteParameter("@pay_way", System.Data.DbType.String,3) };
                    #region 赋值
                    parameters[0].Value = softid;
                    parameters[1].Value = deal_no;
                    parameters[2].Value = pay_type;
                    parameters[3].Value = pay_way;
                    #endregion
                    // count(1) always returns one row, so GetSingle gets a number even when
                    // nothing matches.
                    return UtilityHandler.TryInt(db.GetSingle(strSql.ToString(), parameters)) > 0;
                }
            }
            catch (Exception ex)
            {
                Utility.Log.WriteLog(typeof(DalPosPay), ex);
                return false;
            }
        }

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        private bool Exists(int softid, string deal_no, string vipNo, string pay_type, string pay_way)
        {
            // This overload, chosen by its extra vipNo argument, checks pos_t_vip_repay and also
            // matches vip_no. Errors are likewise logged and read as false.
            try
            {
                StringBuilder strSql = new StringBuilder();
                using (DbHelperSQLite db = new DbHelperSQLite(DbOperate.Sale))
                {
                    db.OpenConnection();
                    strSql.Append("select count(1) from pos_t_vip_repay");
                    strSql.Append(" where softid=@softid and deal_no=@deal_no and pay_type=@pay_type and pay_way=@pay_way and vip_no=@vip_no ");
                    SQLiteParameter[] parameters = {
					new SQLiteParameter("@softid", System.Data.DbType.Int32,4),
					new SQLiteParameter("@deal_no", System.Data.DbType.String,20),
					new SQLiteParameter("@pay_type", System.Data.DbType.String,2),
					new SQLiteParameter("@pay_way", System.Data.DbType.String,3),
                    new SQLiteParameter("@vip_no", System.Data.DbType.String,30) };
                    #region 赋值
                    parameters[0].Value = softid;
                    parameters[1].Value = deal_no;
                    parameters[2].Value = pay_type;
                    parameters[3].Value = pay_way;
                    parameters[4].Value = vipNo;
                    #endregion
                    return UtilityHandler.TryInt(db.GetSingle(strSql.ToString(), parameters)) > 0;
                }
            }
            catch (Exception ex)
            {
                Utility.Log.WriteLog(typeof(DalPosPay), ex);
                return false;
            }
        }

        /// <summary>
        /// Does the same accumulate-or-insert pass as the other AddVipPay, but on pos_t_vip_repay
        /// with the member number as part of the key. The same deal, type and way under two vip_no
        /// values therefore gives two rows.
        /// </summary>
        public void AddVipPay(Int32 softid, string deal_no, string vipNo, List<vip_pay> pays)
        {
            StringBuilder strSql = new StringBuilder();
            SQLiteParameter[] parameters = null;
            using (DbHelperSQLite db = new DbHelperSQLite(DbOperate.Sale))
            {
                try
                {
                    db.BeginTransaction();
                    foreach (vip_pay p in pays)
                    {
                        //判断是否存在记录
                        if (Exists(softid, deal_no, vipNo, p.pay_type, p.pay_way))
                        {

                            strSql = new StringBuilder();
                            strSql.Append("update pos_t_vip_repay ");
                            strSql.Append("set pay_amt=pay_amt+@pay_amt,pay_count=pay_count+1  ");
                            // The vip_no condition matches the one in the five-argument Exists, so
                            // the update touches exactly the rows that check counted.
                            strSql.Append("where softid=@softid and deal_no=@deal_no and pay_type=@pay_type and pay_way=@pay_way and vip_no=@vip_no ");
                            parameters = new SQLiteParameter[]{
				                    new SQLiteParameter("@softid", System.Data.DbType.Int32,4),
				                    new SQLiteParameter("@deal_no", System.Data.DbType.String,20),
				                    new SQLiteParameter("@pay_type", System.Data.DbType.String,2),
				                    new SQLiteParameter("@pay_way", System.Data.DbType.String,3),
				                    new SQLiteParameter("@pay_amt", System.Data.DbType.Decimal,8),
				                    new SQLiteParameter("@vip_no", System.Data.DbType.String,30)
                        };

                            #region 赋值
                            parameters[0].Value = softid;
                            parameters[1].Value = deal_no;
                            parameters[2].Value = p.pay_type;
                            parameters[3].Value = p.pay_way;
                            parameters[4].Value = p.pay_amt;
                            parameters[5].Value = vipNo;
                            #endregion
                        }
                        else
                        {

                            strSql = new StringBuilder();
                            strSql.Append("insert into pos_t_vip_repay(");
                            strSql.Append("softid,deal_no,pay_type,pay_way,pay_amt,pay_name,vip_no)");
                            strSql.Append(" values (");
                            strSql.Append("@softid,@deal_no,@pay_type,@pay_way,@pay_amt,@pay_name,@vip_no)");

                            parameters = new SQLiteParameter[]{
				                    new SQLiteParameter("@softid", System.Data.DbType.Int32,4),
				                    new SQLiteParameter("@deal_no", System.Data.DbType.String,20),
				                    new SQLiteParameter("@pay_type", System.Data.DbType.String,2),
				                    new SQLiteParameter("@pay_way", System.Data.DbType.String,3),
				                    new SQLiteParameter("@pay_amt", System.Data.DbType.Decimal,8),
				                    new SQLiteParameter("@pay_name", System.Data.DbType.String,60),
				                    new SQLiteParameter("@vip_no", System.Data.DbType.String,30)
                        };
                            #region 赋值
                            parameters[0].Value = softid;
                            parameters[1].Value = deal_no;
                            parameters[2].Value = p.pay_type;
                            parameters[3].Value = p.pay_way;
                            parameters[4].Value = p.pay_amt;
                            parameters[5].Value = p.pay_name;
                            parameters[6].Value = vipNo;
                            #endregion

                        }

                        db.ExecuteSqlTran(Utils.ToStringEx(strSql), parameters);

                    }
                    db.CommitTransaction();
                }
                catch (Exception ex)
                {
                    db.RollbackTransaction();
                    Utility.Log.WriteLog(typeof(DalPosPay), ex);
                    throw;
                }
            }
        }




        #endregion

        /// <summary>
        /// 获取支付方式
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="payway"></param>
        /// <returns></returns>
        public string GetPayName(int softid, List<string> payway)
        {
            // Returns the distinct names of the given pay ways joined with '/'. It searches both
            // this softid's rows and the softid-0 defaults, and any error gives an empty string.
            string strRet = string.Empty;
            var tempList = new List<string>();
            StringBuilder sbSql = new StringBuilder();
            SQLiteParameter[] parameters = null;
            try
            {
                var paramNames = new List<string>();
                var paramList = new List<SQLiteParameter>();
                for (int i = 0; i < payway.Count; i++)
                {
                    // Each code gets its own numbered parameter; for ["01","05"] the IN list reads
                    // "@pay_way0,@pay_way1", and the values are bound rather than written into the
                    // SQL.
                    string name = "@pay_way" + i;
                    paramNames.Add(name);
                    SQLiteParameter para = new SQLiteParameter(name, System.Data.DbType.String);
                    para.Value = payway[i];
                    paramList.Add(para);
                }
                // An empty payway list becomes IN (''), which keeps the SQL valid and matches only
                // rows whose pay_way is the empty string. A null list throws at payway.Count and
                // ends in the empty-string result.
                string inList = paramNames.Count > 0 ? string.Join(",", paramNames) : "''";
                parameters = paramList.ToArray();

                sbSql.Append(" select DISTINCT pay_name from ( ");
                sbSql.Append(" select DISTINCT pay_name from bi_payinfo ");
                // softid is an int, so formatting it into the text can only produce digits and a
                // sign.
                sbSql.Append(string.Format(" where softid={0} ",softid));
                sbSql.Append(" and pay_way in (" + inList + ") ");
                // UNION and DISTINCT make a name shared by a store row and a default appear once,
                // while a code whose store and default names differ gives both names. There is no
                // ORDER BY, so the joined order is whatever SQLite returns.
                sbSql.Append(" union ");
                sbSql.Append(" select DISTINCT pay_name from bi_payinfo ");
                sbSql.Append(" where softid=0 ");
                sbSql.Append(" and pay_way in (" + inList + ") ");
                sbSql.Append(" )a ");

                using (DbHelperSQLite db = new DbHelperSQLite(DbOperate.Base))
                {
                    DataTable dt = db.ExecuteDataTable(sbSql.ToString(), parameters);

                    if (dt?.Rows?.Count > 0)
                    {
                        foreach (DataRow dr in dt.Rows)
                        {
                            tempList.Add(Utils.ToStringEx(dr["pay_name"]));
                        }
                    }
                }

                // For the names Cash and Card the result is 'Cash/Card'; with no rows it is the
                // empty string.
                strRet = string.Join("/", tempList);
                    

            }
            catch (Exception ex)
            {
                Utility.Log.WriteLog(typeof(DalPosPay), ex);
            }
            return strRet;
        }

        /// <summary>
        /// 获取支付方式
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="payway"></param>
        /// <returns></returns>
        public string GetPayName(int softid, string payway)
        {
            // Looks up the name of one pay way in this softid's rows and the softid-0 defaults and
            // returns the first name found. It returns an empty string when nothing matches or the
            // query fails. When the store and default names differ, both rows come back and only
            // the first is used.
            string strRet = string.Empty;
            StringBuilder sbSql = new StringBuilder();
            SQLiteParameter[] parameters = null;
            try
            {
                sbSql.Append(" select DISTINCT pay_name from ( ");
                sbSql.Append(" select DISTINCT pay_name from bi_payinfo ");
                sbSql.Append(string.Format(" where softid={0} ", softid));
                sbSql.Append(" and pay_way =@pay_way ");
                sbSql.Append(" union ");
                sbSql.Append(" select DISTINCT pay_name from bi_payinfo ");
                sbSql.Append(" where softid=0 ");
                sbSql.Append(" and pay_way =@pay_way ");
                sbSql.Append(" )a ");

                parameters = new SQLiteParameter[]{
                    new SQLiteParameter("@pay_way", System.Data.DbType.String)
                };
                parameters[0].Value = payway;

                using (DbHelperSQLite db = new DbHelperSQLite(DbOperate.Base))
                {
                    DataTable dt = db.ExecuteDataTable(sbSql.ToString(), parameters);

                    if (dt?.Rows?.Count > 0)
                    {
                        strRet = Utils.ToStringEx(dt.Rows[0]["pay_name"]);
                    }

                }
               
            }
            catch (Exception ex)
            {
                Utility.Log.WriteLog(typeof(DalPosPay), ex);
            }
            return strRet;
        }

        public List<bi_payinfo> GetPayName(int softid)
        {

            // Returns every pay_way and pay_name pair of this softid together with the softid-0
            // defaults. UNION removes only pairs that repeat exactly, so a pay_way renamed for the
            // store appears twice, once with each name. Errors give an empty list, never null.
            List<bi_payinfo> retList = new List<bi_payinfo>();
            StringBuilder sbSql = new StringBuilder();
            SQLiteParameter[] parameters = null;
            try
            {
                sbSql.Append(" select pay_way, pay_name from bi_payinfo ");
                sbSql.Append(string.Format(" where softid={0} ", softid));
                sbSql.Append(" union ");
                sbSql.Append(" select pay_way,pay_name from bi_payinfo ");
                sbSql.Append(" where softid=0 ");

                using (DbHelperSQLite db = new DbHelperSQLite(DbOperate.Base))
                {
                    // parameters stays null here, since softid is already written into the text as
                    // a number.
                    DataTable dt = db.ExecuteDataTable(sbSql.ToString(), parameters);

                    if (dt?.Rows?.Count > 0)
                    {
                        foreach (DataRow dr in dt.Rows)
                        {
                            retList.Add(new bi_payinfo()
                            {
                                pay_way = Utils.ToStringEx(dr["pay_way"]),
                                pay_name = Utils.ToStringEx(dr["pay_name"])
                            });
                        }
                    }

                }

            }
            catch (Exception ex)
            {
                Utility.Log.WriteLog(typeof(DalPosPay), ex);
            }
            return retList;
        }
    }
}
