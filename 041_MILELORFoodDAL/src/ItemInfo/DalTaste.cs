/*
 * Stores and queries rows of bi_taste for each shop, keyed by softid and taste_no. Add, Update,
 * Delete and GetTasteInfo bind their values as MySqlParameters and run through DBHelperMySQL.
 * GetPageLst and GetTasteList instead build a text filter and page through
 * DalCommand.MySqlGetPageData, while GetAllTasteList runs one unpaged query. Text criteria reach
 * the paged filter through ToSqlValue, which leaves numbers bare and quotes everything else.
 * Unlike the payment-method code, last_date and last_change are copied from the model, so callers
 * must fill them.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Globalization;
using System.Text;
using MILELOR.Food.DAL.Interface.ItemInfo;
using MILELOR.Food.Model;
using MILELOR.Utility;
using MILELOR.DBUtility;
using MySql.Data.MySqlClient;
namespace MILELOR.Food.DAL.ItemInfo
{
    /// <summary>
    /// 数据访问类:菜品属性
    /// </summary>
    public class DalTaste : TasteCommon,IDalTaste
    {
        /// <summary>
        /// Every column, including softid, taste_no and the audit fields, comes straight from the
        /// model; the result is true when at least one row was inserted.
        /// </summary>
        public bool Add(bi_tasteParam model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into bi_taste(");
            strSql.Append("softid,taste_no,taste_name,taste_type,qty_dou,add_type,add_range,taste_sort,addchg_flag,last_date,last_change,py_code)");
            strSql.Append(" values (");
            strSql.Append("@softid,@taste_no,@taste_name,@taste_type,@qty_dou,@add_type,@add_range,@taste_sort,@addchg_flag,@last_date,@last_change,@py_code)");
            MySqlParameter[] parameters = {
					new MySqlParameter("@softid", MySqlDbType.Int32,4),
					new MySqlParameter("@taste_no", MySqlDbType.VarChar,100),
					new MySqlParameter("@taste_name", MySqlDbType.VarChar,200),
					new MySqlParameter("@taste_type", MySqlDbType.VarChar,100),
					new MySqlParameter("@qty_dou", MySqlDbType.VarChar,100),
					new MySqlParameter("@add_type", MySqlDbType.VarChar,100),
					new MySqlParameter("@add_range", MySqlDbType.Decimal,13),
					new MySqlParameter("@taste_sort", MySqlDbType.Int32,4),
					new MySqlParameter("@addchg_flag", MySqlDbType.VarChar,100),
					new MySqlParameter("@last_date", MySqlDbType.DateTime),
					new MySqlParameter("@last_change", MySqlDbType.Int32,4),
					new MySqlParameter("@py_code", MySqlDbType.VarChar,200)			};
            // Indexes must follow the parameter array order above; a new column needs an entry in
            // the column list, the VALUES list, the array and here.
            parameters[0].Value = model.softid;
            parameters[1].Value = model.taste_no;
            parameters[2].Value = model.taste_name;
            parameters[3].Value = model.taste_type;
            parameters[4].Value = model.qty_dou;
            parameters[5].Value = model.add_type;
            parameters[6].Value = model.add_range;
            parameters[7].Value = model.taste_sort;
            parameters[8].Value = model.addchg_flag;
            parameters[9].Value = model.last_date;
            parameters[10].Value = model.last_change;
            parameters[11].Value = model.py_code;
            int rows = DBHelperMySQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0)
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
        public bool Update(bi_tasteParam model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update bi_taste set ");
            strSql.Append("taste_name=@taste_name,");
            strSql.Append("taste_type=@taste_type,");
            strSql.Append("qty_dou=@qty_dou,");
            strSql.Append("add_type=@add_type,");
            strSql.Append("add_range=@add_range,");
            strSql.Append("taste_sort=@taste_sort,");
            strSql.Append("addchg_flag=@addchg_flag,");
            strSql.Append("last_date=@last_date,");
            strSql.Append("last_change=@last_change,");
            strSql.Append("py_code=@py_code");
            // The key pair softid and taste_no only picks the row and is never changed by this
            // statement.
            strSql.Append(" where softid=@softid and taste_no=@taste_no ");
            MySqlParameter[] parameters = {
					new MySqlParameter("@taste_name", MySqlDbType.VarChar,200),
					new MySqlParameter("@taste_type", MySqlDbType.VarChar,100),
					new MySqlParameter("@qty_dou", MySqlDbType.VarChar,100),
					new MySqlParameter("@add_type", MySqlDbType.VarChar,100),
					new MySqlParameter("@add_range", MySqlDbType.Decimal,13),
					new MySqlParameter("@taste_sort", MySqlDbType.Int32,4),
					new MySqlParameter("@addchg_flag", MySqlDbType.VarChar,100),
					new MySqlParameter("@last_date", MySqlDbType.DateTime),
					new MySqlParameter("@last_change", MySqlDbType.Int32,4),
					new MySqlParameter("@py_code", MySqlDbType.VarChar,200),
					new MySqlParameter("@softid", MySqlDbType.Int32,4),
					new MySqlParameter("@taste_no", MySqlDbType.VarChar,100)			};
            parameters[0].Value = model.taste_name;
            parameters[1].Value = model.taste_type;
            parameters[2].Value = model.qty_dou;
            parameters[3].Value = model.add_type;
            parameters[4].Value = model.add_range;
            parameters[5].Value = model.taste_sort;
            parameters[6].Value = model.addchg_flag;
            parameters[7].Value = model.last_date;
            parameters[8].Value = model.last_change;
            parameters[9].Value = model.py_code;
            parameters[10].Value = model.softid;
            parameters[11].Value = model.taste_no; 

            // False when no row has this softid and taste_no.
            int rows = DBHelperMySQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0)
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
        public bool Delete(int softid, string taste_no)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from bi_taste ");
            strSql.Append(" where softid=@softid and taste_no=@taste_no ");
            MySqlParameter[] parameters = {
					new MySqlParameter("@softid", MySqlDbType.Int32,4),
					new MySqlParameter("@taste_no", MySqlDbType.VarChar,100)			};
            parameters[0].Value = softid;
            parameters[1].Value = taste_no;
            // Removing a missing taste raises no error and returns false.
            int rows = DBHelperMySQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Returns the shop's tastes of one type.
        /// </summary>
        public List<bi_tasteParam> GetTasteInfo(int softid, string taste_type)
        {
            // The type is bound as given, so an empty string matches only rows whose type is
            // empty, and a null never matches because a comparison with NULL is never true in SQL.
            var sb = new StringBuilder();
            sb.Append("select * from bi_taste where softid=@softid and taste_type=@taste_type");
            var para = new MySqlParameter[]{
                new MySqlParameter("@softid",MySqlDbType.Int32,4),
                new MySqlParameter("@taste_type",MySqlDbType.VarChar,100)                
            };
            para[0].Value = softid;
            para[1].Value = taste_type;
            // The whole result is mapped through the inherited ToModel with no paging.
            return ToModel(DBHelperMySQL.QueryTable(sb.ToStringEx(), para));
        }

        public List<bi_tasteParam> GetPageLst(bi_tasteParam criteria, out int iPageSize)
        {
            PageQueryParam page = new PageQueryParam();
            StringBuilder where = new StringBuilder();
            iPageSize = 0;
            page.iPageIndex = criteria.iPageIndex;
            page.iPageSize = criteria.iPageSize;
            page.sFiled = "  softid,taste_no,taste_name,taste_type,qty_dou,add_type,add_range,taste_sort,addchg_flag,last_date,last_change,py_code ";
            page.sTableName = "bi_taste";
            where.AppendFormat(" and softid={0}", criteria.softid);
            where.Append(" and  taste_no > 0 ");
            // This filter is added only when the criteria carry non-blank text, and ToSqlValue
            // decides the quoting. "hot" gives " and taste_type='hot'", while "2" gives " and
            // taste_type=2", which MySQL compares numerically, so stored values "2" and "02" both
            // match.
            if (!string.IsNullOrWhiteSpace(criteria.taste_type))
                where.AppendFormat(" and taste_type={0}", ToSqlValue(criteria.taste_type));
            // The same rule applies to taste_no: a numeric taste_no such as "5" is written bare
            // and compared as a number.
            if (!string.IsNullOrWhiteSpace(criteria.taste_no))
            {
                where.AppendFormat(" and taste_no={0}", ToSqlValue(criteria.taste_no));
            }

            page.sOverKey = "taste_no";
            page.sOrderBy = "taste_no";
            page.softid = criteria.softid;
            page.sWhere = where.ToStringEx();
            try
            {
                // A null result returns null with iPageSize left at 0.
                PageQueryResult data = DalCommand.MySqlGetPageData(page,false);
                if (null != data)
                {
                    iPageSize = data.iPageSize;
                    return ToModel(data.dts);
                }
                return null;
            }
            catch (Exception ex)
            {
                // The filter text is logged with the exception before rethrowing, so the caller
                // still sees the error.
                MILELOR.Utility.Log.WriteLog(typeof(DalTaste), ex.ToString() + ";sql=" + where.ToStringEx());
                throw ex;
            }
        }

        /// <summary>
        /// Returns every taste of the shop without paging, and each row gets an extra item_id
        /// column holding a single space. softid is an int, so it is formatted straight into the
        /// SQL as digits.
        /// </summary>
        public List<bi_tasteParam> GetAllTasteList(int softid)
        {
            StringBuilder sql = new StringBuilder();
            sql.Append(" select *,' ' as item_id  from bi_taste ");
            sql.AppendFormat("where  softid={0}", softid);
            return ToModel(DBHelperMySQL.QueryTable(sql.ToStringEx()));
        }

        /// <summary>
        /// Reads five columns of all the shop's tastes, ordered by taste_no, without the taste_no
        /// &gt; 0 filter that GetPageLst applies. It sets a page size of -1 and no page index; how
        /// -1 is handled is left to MySqlGetPageData.
        /// </summary>
        public List<bi_tasteParam> GetTasteList(int softid, out int iPageSize)
        {
            PageQueryParam page = new PageQueryParam();
            StringBuilder where = new StringBuilder();
            iPageSize = 0;
            page.sFiled = "softid,py_code,taste_name,taste_no,taste_type";
            page.sTableName = "bi_taste";
            page.sOverKey = "taste_no";
            page.sOrderBy = "taste_no";
            page.softid = softid;
            page.iPageSize = -1;
            where.AppendFormat(" and softid={0} ", softid);
            page.sWhere = where.ToStringEx();
            try
            {
                PageQueryResult data = DalCommand.MySqlGetPageData(page,false);
                if (null != data)
                {
                    iPageSize = data.iPageSize;
                    return ToModel(data.dts);
                }
                return null;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(DalTaste), ex.ToString() + ";sql=" + where.ToStringEx());
                throw ex;
            }
        }

        /// <summary>
        /// Text that decimal.TryParse accepts with NumberStyles.Float in the invariant culture is
        /// returned unchanged as a bare number, so "12", "-3.5" and "1e2" stay bare. Anything else,
        /// such as "1,000" (thousands separators are not allowed) or "hot", has backslashes and
        /// quotes doubled and is wrapped in single quotes, so a'b becomes 'a''b'.
        /// </summary>
        private static string ToSqlValue(string value)
        {
            decimal number;
            // Float allows surrounding whitespace, a sign, a decimal point and an exponent. The
            // original text, not the parsed number, is returned, so " 12 " keeps its spaces.
            if (decimal.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out number))
            {
                return value;
            }
            return "'" + value.Replace("\\", "\\\\").Replace("'", "''") + "'";
        }
    }
}
