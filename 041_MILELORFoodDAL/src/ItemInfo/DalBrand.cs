/*
 * Reads and writes brand rows in table bi_brand, each addressed by store (softid) plus brand_no.
 * Existence checks and inserts are handed to Manager.BrandManager, while update, delete and the
 * paged list build their own SQL and run it through DBHelperMySQL. The paged list turns search
 * criteria into a WHERE fragment that DalCommand pages, then maps the returned table with ToModel.
 */
using System;
using System.Collections.Generic;
using System.Text;
using MySql.Data.MySqlClient;
using MILELOR.Utility;
using MILELOR.Food.Model;
using MILELOR.DBUtility;

namespace MILELOR.Food.DAL.ItemInfo
{
    public class DalBrand : BrandCommon, IDalBrand
    {
        public bool Exists(int softid, string brand_no)
        {
            return Manager.BrandManager.Exists(softid, brand_no);
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public bool Add(bi_brandParam model)
        {
            return Manager.BrandManager.Add(model);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(bi_brandParam model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update bi_brand set ");
            strSql.Append("brand_name=@brand_name,");
            strSql.Append("parent_no=@parent_no,");
            strSql.Append("pos_disp=@pos_disp,");
            strSql.Append("brand_sort=@brand_sort,");
            strSql.Append("last_date=@last_date,");
            strSql.Append("last_change=@last_change,");
            strSql.Append("brand_py=@brand_py");
            strSql.Append(" where softid=@softid and brand_no=@brand_no ");
            // Parameters bind by name, so the array order need not follow the SQL; @last_change
            // sits last in the array but earlier in the SET list.
            MySqlParameter[] parameters = {
					new MySqlParameter("@brand_name", MySqlDbType.VarChar,60),
					new MySqlParameter("@parent_no", MySqlDbType.VarChar,15),
					new MySqlParameter("@pos_disp", MySqlDbType.VarChar,2),
					new MySqlParameter("@brand_sort", MySqlDbType.Int32,4),
					new MySqlParameter("@last_date", MySqlDbType.DateTime),
					new MySqlParameter("@brand_py", MySqlDbType.VarChar,60),
					new MySqlParameter("@softid", MySqlDbType.Int32,4),
					new MySqlParameter("@brand_no", MySqlDbType.VarChar,15),
                new MySqlParameter("@last_change",MySqlDbType.Int32,4)};
            // Only brand_name and brand_py come from the model; parent_no, pos_disp and brand_sort
            // are reset to "0", "1" and 1 on every update, and last_date to the current time.
            parameters[0].Value = model.brand_name;
            parameters[1].Value = "0";
            parameters[2].Value = "1";
            parameters[3].Value = 1;
            parameters[4].Value = DateTimeEx.GetNowLongDate;
            parameters[5].Value = model.brand_py;
            parameters[6].Value = model.softid;
            parameters[7].Value = model.brand_no;
            // @last_change is filled from the change counter and written with the row.
            parameters[8].Value = DalCommand.GetLastChg(model.softid, "bi_brand");

            // True only when a row with this softid and brand_no was changed; a missing row gives
            // false rather than an error.
            if (DBHelperMySQL.ExecuteSql(strSql.ToString(), parameters) > 0)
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
        public bool Delete(int softid, string brand_no)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from bi_brand ");
            strSql.Append(" where softid=@softid and brand_no=@brand_no ");
            MySqlParameter[] parameters = {
					new MySqlParameter("@softid", MySqlDbType.Int32,4),new MySqlParameter("@brand_no", MySqlDbType.VarChar,15)			};
            parameters[0].Value = softid;
            parameters[1].Value = brand_no;
            // False means no row matched, so deleting an absent brand is not an error.
            if (DBHelperMySQL.ExecuteSql(strSql.ToString(), parameters) > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public List<bi_brandParam> GetPageLst(bi_brandParam criteria, out int iPageSize)
        {
            PageQueryParam ePageQuery = new PageQueryParam();
            StringBuilder strWhere = new StringBuilder();
            // Set first so the out parameter has a value on every path, including a null page
            // result.
            iPageSize = 0;
            ePageQuery.iPageIndex = criteria.iPageIndex;//开始行数
            ePageQuery.iPageSize = criteria.iPageSize;//结束行数
            ePageQuery.sFiled = "  brand_no,brand_name,brand_py "; ;//获取列
            ePageQuery.sTableName = "bi_brand";//查询表名;
            // Each clause starts with " and ", so clauses chain in any order; softid is an int, so
            // the quoted value is just its digits.
            strWhere.AppendFormat(" and softid='{0}'", criteria.softid);//店铺
            if (!String.IsNullOrWhiteSpace(criteria.brand_name))//品牌
            {
                // The name box matches either column anywhere in the text, e.g. "ab" gives
                // (brand_name like'%ab%' or brand_no like'%ab%'); EscapeString escapes quotes in
                // the input before it enters the literal.
                strWhere.AppendFormat(" and (brand_name like'%{0}%' or brand_no like'%{0}%') ", MySql.Data.MySqlClient.MySqlHelper.EscapeString(criteria.brand_name));
            }
            if (!string.IsNullOrWhiteSpace(criteria.brand_no))
            {
                // The number box is a prefix match: "01" finds 01, 012 and so on.
                strWhere.AppendFormat(" and brand_no like '{0}%' ", MySql.Data.MySqlClient.MySqlHelper.EscapeString(criteria.brand_no));
            }
            ePageQuery.sOverKey = "brand_no";//中止列
            ePageQuery.sOrderBy = "brand_no";//排序
            ePageQuery.softid = criteria.softid;//店铺编码
            ePageQuery.sWhere = strWhere.ToStringEx();//条件
            try
            {
                PageQueryResult ePageResult = DalCommand.MySqlGetPageData(ePageQuery, false);
                // A null page result yields null, not an empty list, and leaves the page count at
                // 0.
                if (ePageResult != null)
                {
                    iPageSize = ePageResult.iPageSize;
                    return ToModel(ePageResult.dts);
                }
                return null;
            }
            catch (Exception ex)
            {
                // The WHERE fragment is logged with the exception so the failing query can be
                // traced, then the exception goes back to the caller.
                Log.WriteLog(typeof(DalBrand), ex + ";sql=" + strWhere.ToStringEx());
                throw ex;
            }

        }
    }
}
