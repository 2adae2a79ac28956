/*
 * Maintains bi_payinfo payment-method rows keyed by softid and pay_way. Exists, Add, Update and
 * Delete run parameterized statements through a DbHelper for that softid and report whether a row
 * matched or was affected. Add and Update both stamp last_date with the current time and
 * last_change with SrvCommand.GetLastChg for bi_payinfo rather than taking them from the model.
 * GetPageLst pages rows with pay_status '01' through SrvCommand.GetPageData, optionally including
 * rows with softid 0.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using MILELOR.DBUtility;
using MILELOR.Utility;
using System.Collections.Generic;
using System.Data.Common;
using MILELOR.Food.Model;

namespace MILELOR.Food.DAL.ZalmeRia.ItemInfo
{
	/// <summary>
	/// 数据访问类:DalPayInfo
	/// </summary>
	public class DalPayInfo:PayInfoCommon, IDalPayInfo
	{

        #region 微服务databind程序调用

        #region 插入更新删除

        /// <summary>
        /// 是否存在
        /// </summary>
        /// <param name="pay_way"></param>
        /// <returns></returns>
        public bool Exists(int softid,string pay_way)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from bi_payinfo");
            strSql.Append(" where softid=@softid and pay_way=@pay_way ");
            SqlParameter[] parameters = {
					new SqlParameter("@softid", SqlDbType.Int),
                    new SqlParameter("@pay_way", SqlDbType.VarChar,3)			};
            parameters[0].Value = softid;
            parameters[1].Value = pay_way;

            DbHelper dbHelper = new DbHelper(softid);

            return dbHelper.Exists(strSql.ToString(), parameters);
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public bool Add(bi_payinfoParam model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into bi_payinfo(");
            // The column list and the values list below must keep the same order, and both must
            // line up with the parameter array indexes.
            strSql.Append("softid,pay_way,pay_name,pay_type,last_date,last_change,coin_no,coin_name,coin_rate,maxpay_amt,minpay_amt,maxchg_amt,minchg_amt,pay_status,pay_flag)");
            strSql.Append(" values (");
            strSql.Append("@softid,@pay_way,@pay_name,@pay_type,@last_date,@last_change,@coin_no,@coin_name,@coin_rate,@maxpay_amt,@minpay_amt,@maxchg_amt,@minchg_amt,@pay_status,@pay_flag)");
            SqlParameter[] parameters = {
					new SqlParameter("@softid", SqlDbType.Int),
					new SqlParameter("@pay_way", SqlDbType.VarChar,3),
					new SqlParameter("@pay_name", SqlDbType.VarChar,60),
					new SqlParameter("@pay_type", SqlDbType.VarChar,2),
					new SqlParameter("@last_date", SqlDbType.DateTime),
					new SqlParameter("@last_change", SqlDbType.Int),
					new SqlParameter("@coin_no", SqlDbType.VarChar,10),
					new SqlParameter("@coin_name", SqlDbType.VarChar,50),
					new SqlParameter("@coin_rate", SqlDbType.Decimal,13),
					new SqlParameter("@maxpay_amt", SqlDbType.Decimal,13),
					new SqlParameter("@minpay_amt", SqlDbType.Decimal,13),
					new SqlParameter("@maxchg_amt", SqlDbType.Decimal,13),
					new SqlParameter("@minchg_amt", SqlDbType.Decimal,13),
					new SqlParameter("@pay_status", SqlDbType.VarChar,2),
					new SqlParameter("@pay_flag", SqlDbType.VarChar,1)};
            parameters[0].Value = model.softid;
            parameters[1].Value = model.pay_way;
            parameters[2].Value = model.pay_name;
            parameters[3].Value = model.pay_type;
            // last_date is always the current time, whatever the model holds.
            parameters[4].Value = DateTimeEx.GetNowLongDate;
            // last_change comes from SrvCommand.GetLastChg for this softid and the table name,
            // fetched anew on each Add.
            parameters[5].Value = SrvCommand.GetLastChg(model.softid, "bi_payinfo");
            parameters[6].Value = model.coin_no;
            parameters[7].Value = model.coin_name;
            parameters[8].Value = model.coin_rate;
            parameters[9].Value = model.maxpay_amt;
            parameters[10].Value = model.minpay_amt;
            parameters[11].Value = model.maxchg_amt;
            parameters[12].Value = model.minchg_amt;
            // A new row is always stored with pay_status "01", whatever the model holds.
            parameters[13].Value = "01";
            // pay_flag is only written here; Update leaves it unchanged.
            parameters[14].Value = model.pay_flag;

            DbHelper dbHelper = new DbHelper(model.softid);

            // Returns true only when the insert reports an affected row.
            if (dbHelper.ExecuteSqlCount(strSql.ToString(), parameters) > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public bool Update(bi_payinfoParam model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update bi_payinfo set ");
            strSql.Append("pay_name=@pay_name,");
            strSql.Append("pay_type=@pay_type,");
            strSql.Append("last_date=@last_date,");
            strSql.Append("last_change=@last_change,");
            strSql.Append("coin_no=@coin_no,");
            strSql.Append("coin_name=@coin_name,");
            strSql.Append("coin_rate=@coin_rate,");
            strSql.Append("maxpay_amt=@maxpay_amt,");
            strSql.Append("minpay_amt=@minpay_amt,");
            strSql.Append("maxchg_amt=@maxchg_amt,");
            strSql.Append("minchg_amt=@minchg_amt,");
            // pay_status is taken from the model here, so an update that sets anything other than
            // '01' removes the row from GetPageLst results; pay_flag is not in the set list.
            strSql.Append("pay_status=@pay_status");
            strSql.Append(" where softid=@softid and pay_way=@pay_way ");
            // Unlike Add, softid and pay_way come last here, so indexes 12 and 13 below must stay
            // in line with this declaration order.
            SqlParameter[] parameters = {
					new SqlParameter("@pay_name", SqlDbType.VarChar,60),
					new SqlParameter("@pay_type", SqlDbType.VarChar,2),
					new SqlParameter("@last_date", SqlDbType.DateTime),
					new SqlParameter("@last_change", SqlDbType.Int),
					new SqlParameter("@coin_no", SqlDbType.VarChar,10),
					new SqlParameter("@coin_name", SqlDbType.VarChar,50),
					new SqlParameter("@coin_rate", SqlDbType.Decimal,13),
					new SqlParameter("@maxpay_amt", SqlDbType.Decimal,13),
					new SqlParameter("@minpay_amt", SqlDbType.Decimal,13),
					new SqlParameter("@maxchg_amt", SqlDbType.Decimal,13),
					new SqlParameter("@minchg_amt", SqlDbType.Decimal,13),
					new SqlParameter("@pay_status", SqlDbType.VarChar,2),
					new SqlParameter("@softid", SqlDbType.Int),
					new SqlParameter("@pay_way", SqlDbType.VarChar,3)};
            parameters[0].Value = model.pay_name;
            parameters[1].Value = model.pay_type;
            parameters[2].Value = DateTimeEx.GetNowLongDate;
            parameters[3].Value = SrvCommand.GetLastChg(model.softid, "bi_payinfo");
            parameters[4].Value = model.coin_no;
            parameters[5].Value = model.coin_name;
            parameters[6].Value = model.coin_rate;
            parameters[7].Value = model.maxpay_amt;
            parameters[8].Value = model.minpay_amt;
            parameters[9].Value = model.maxchg_amt;
            parameters[10].Value = model.minchg_amt;
            parameters[11].Value = model.pay_status;
            parameters[12].Value = model.softid;
            parameters[13].Value = model.pay_way;

            DbHelper dbHelper = new DbHelper(model.softid);

            // Returns false when no row matches both softid and pay_way.
            if (dbHelper.ExecuteSqlCount(strSql.ToString(), parameters) > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete(int softid, string pay_way)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from bi_payinfo ");
            strSql.Append(" where softid=@softid and pay_way=@pay_way ");
            SqlParameter[] parameters = {
					new SqlParameter("@softid", SqlDbType.Int),
                    new SqlParameter("@pay_way", SqlDbType.VarChar,3)			};
            parameters[0].Value = softid;
            parameters[1].Value = pay_way;

            DbHelper dbHelper = new DbHelper(softid);
            // Returns false when no row was deleted, e.g. when pay_way does not exist for this
            // softid.
            if (dbHelper.ExecuteSqlCount(strSql.ToString(), parameters) > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        #endregion

        #region 查询

        /// <summary>
        /// 查询支付方式（POS付款方式微服务）
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public List<bi_payinfoParam> GetPageLst(bi_payinfoParam condition, out int iPageSize)
        {
            #region 条件
            PageQueryParam param = new PageQueryParam();
            iPageSize = 0;
            StringBuilder strWhere = new StringBuilder();
            param.iPageIndex = condition.iPageIndex;
            param.iPageSize = condition.iPageSize;
            param.sFiled = "   pay_way, pay_name, pay_type,  coin_no, coin_name, coin_rate, maxpay_amt, minpay_amt, maxchg_amt, minchg_amt, pay_status,pay_flag  ";
            param.sTableName = "bi_payinfo";

            // With is_All the rows stored under softid 0 are listed too, e.g. softid 25 gives "
            // and softid in (0,25)".
            if (condition.is_All)
            {
                strWhere.AppendFormat(" and softid in (0,{0})", condition.softid);
            }
            else
            {
                strWhere.AppendFormat(" and softid={0}", condition.softid);
            }
            if (!string.IsNullOrWhiteSpace(condition.pay_way))
            {
                // pay_way must match exactly, as a quoted literal with single quotes doubled.
                strWhere.AppendFormat(" and pay_way='{0}' ", condition.pay_way.Replace("'", "''"));
            }
            // Only rows with pay_status '01' are listed, and Add stores "01". Rows added here are
            // listed unless pay_status is later updated.
            strWhere.Append(" and pay_status='01'");
            if (!string.IsNullOrWhiteSpace(condition.pay_name))
            {
                // The pay_name text is matched as a substring of either pay_name or pay_way, e.g.
                // "card" gives like'%card%' on both columns.
                strWhere.AppendFormat(" and (pay_name like'%{0}%' or pay_way like'%{0}%') ", condition.pay_name.Replace("'", "''"));
            }
            param.sOverKey = "pay_way";
            param.sOrderBy = "pay_way";
            param.sWhere = strWhere.ToStringEx();//平台自己会加where
            param.softid = condition.softid;
            param.ToChinNameLst = new List<pubQueryModel> { pubQueryModel.Pay_Type };
            #endregion

            try
            {
                PageQueryResult data = SrvCommand.GetPageData(param);
                if (data != null)
                {
                    // iPageSize is only updated when a result object came back; otherwise it stays
                    // 0.
                    iPageSize=data.iPageSize;
                    return ToModel(data.dts);
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                // Logs the exception together with the where fragment and then rethrows it to the
                // caller.
                Log.WriteLog(typeof(DalPayInfo), ex + ";sql=" + strWhere.ToStringEx());
                throw ex;
            }
           
        }

        #endregion
        #endregion
    }
}
