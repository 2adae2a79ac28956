/*
 * Reads and writes rows of the bi_taste table, each keyed by softid and taste_no. Add, Update,
 * Delete and GetTasteInfo run parameterised SQL through a DbHelper created for the given softid,
 * turning row counts into bools and tables into bi_tasteParam lists with ToModel. GetPageLst and
 * GetTasteList pass a PageQueryParam to SrvCommand.GetPageData and log then rethrow failures,
 * while GetAllTasteList queries directly without paging. Unlike the supplier class, last_date and
 * last_change are written exactly as the model supplies them.
 */
using System;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using MILELOR.Utility;
using MILELOR.Food.Model;
 

namespace MILELOR.Food.DAL.ZalmeRia.ItemInfo
{
	/// <summary>
	/// 做法要求信息数据类
	/// </summary>
	public class DalTaste : TasteCommon, MILELOR.Food.DAL.Interface.ItemInfo.IDalTaste
	{
		public DalTaste()
		{}
		#region  BasicMethod
 

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public bool Add(MILELOR.Food.Model.bi_tasteParam model)
		{
			// Inserts all twelve columns from the model and returns true when DbHelper reports at
			// least one affected row.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into bi_taste(");
			strSql.Append("softid,taste_no,taste_name,taste_type,qty_dou,add_type,add_range,taste_sort,addchg_flag,last_date,last_change,py_code)");
			strSql.Append(" values (");
			strSql.Append("@softid,@taste_no,@taste_name,@taste_type,@qty_dou,@add_type,@add_range,@taste_sort,@addchg_flag,@last_date,@last_change,@py_code)");
			SqlParameter[] parameters = {
					new SqlParameter("@softid", SqlDbType.Int),
					new SqlParameter("@taste_no", SqlDbType.VarChar,100),
					new SqlParameter("@taste_name", SqlDbType.VarChar,200),
					new SqlParameter("@taste_type", SqlDbType.VarChar,100),
					new SqlParameter("@qty_dou", SqlDbType.VarChar,100),
					new SqlParameter("@add_type", SqlDbType.VarChar,100),
					new SqlParameter("@add_range", SqlDbType.Decimal,13),
					new SqlParameter("@taste_sort", SqlDbType.Int),
					new SqlParameter("@addchg_flag", SqlDbType.VarChar,100),
					new SqlParameter("@last_date", SqlDbType.DateTime),
					new SqlParameter("@last_change", SqlDbType.Int),
					new SqlParameter("@py_code", SqlDbType.VarChar,200)};
			parameters[0].Value = model.softid;
			parameters[1].Value = model.taste_no;
			parameters[2].Value = model.taste_name;
			parameters[3].Value = model.taste_type;
			parameters[4].Value = model.qty_dou;
			parameters[5].Value = model.add_type;
			parameters[6].Value = model.add_range;
			parameters[7].Value = model.taste_sort;
			parameters[8].Value = model.addchg_flag;
			// last_date and last_change are taken from the model as they are, so the caller must
			// fill them before calling.
			parameters[9].Value = model.last_date;
			parameters[10].Value = model.last_change;
			parameters[11].Value = model.py_code;

            if (new MILELOR.DBUtility.DbHelper(model.softid).ExecuteSqlCount(strSql.ToString(), parameters) > 0)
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
		public bool Update(MILELOR.Food.Model.bi_tasteParam model)
		{
			// Overwrites the ten non-key columns of the row matched by softid and taste_no; false
			// means no such row exists.
			StringBuilder strSql=new StringBuilder();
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
			strSql.Append(" where softid=@softid and taste_no=@taste_no ");
			// Values are assigned by index below, so this order must match those assignments, with
			// the two key parameters last at indexes 10 and 11.
			SqlParameter[] parameters = {
					new SqlParameter("@taste_name", SqlDbType.VarChar,200),
					new SqlParameter("@taste_type", SqlDbType.VarChar,100),
					new SqlParameter("@qty_dou", SqlDbType.VarChar,100),
					new SqlParameter("@add_type", SqlDbType.VarChar,100),
					new SqlParameter("@add_range", SqlDbType.Decimal,13),
					new SqlParameter("@taste_sort", SqlDbType.Int),
					new SqlParameter("@addchg_flag", SqlDbType.VarChar,100),
					new SqlParameter("@last_date", SqlDbType.DateTime),
					new SqlParameter("@last_change", SqlDbType.Int),
					new SqlParameter("@py_code", SqlDbType.VarChar,200),
					new SqlParameter("@softid", SqlDbType.Int),
					new SqlParameter("@taste_no", SqlDbType.VarChar,100)};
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

            if (new MILELOR.DBUtility.DbHelper(model.softid).ExecuteSqlCount(strSql.ToString(), parameters) > 0)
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
		public bool Delete(int softid,string taste_no)
		{
			// Deletes the row for the key pair and returns false when nothing matched.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from bi_taste ");
			strSql.Append(" where softid=@softid and taste_no=@taste_no ");
			SqlParameter[] parameters = {
					new SqlParameter("@softid", SqlDbType.Int),
					new SqlParameter("@taste_no", SqlDbType.VarChar,100)			};
			parameters[0].Value = softid;
			parameters[1].Value = taste_no;

            if (new MILELOR.DBUtility.DbHelper(softid).ExecuteSqlCount(strSql.ToString(), parameters) > 0)
			{
				return true;
			}
			else
			{
				return false;
			}
		}

 
 
		/// <summary>
		/// 获得数据列表1
		/// </summary>
		public global::System.Collections.Generic.List<bi_tasteParam> GetTasteInfo(int softid, string taste_type)
        {
            // Returns every column of all rows for the softid whose taste_type equals the given
            // value exactly; an unknown type gives an empty table to ToModel.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select * from bi_taste where softid=@softid and taste_type=@taste_type");
			SqlParameter[] parameters = {
					new SqlParameter("@softid", SqlDbType.Int),
					new SqlParameter("@taste_type", SqlDbType.VarChar,100)			};
			parameters[0].Value = softid;
            parameters[1].Value = taste_type;

            global::System.Data.DataTable dt = new MILELOR.DBUtility.DbHelper(softid).QueryTable(strSql.ToStringEx(), parameters);
			return ToModel(dt);
        }


        /// <summary>
        /// 获得数据列表
        /// </summary>
        public global::System.Collections.Generic.List<bi_tasteParam> GetPageLst(bi_tasteParam criteria, out int iPageSize)
		{
			// Builds the paging request from the criteria's page index and size with a fixed
			// column list, paged and sorted on taste_no.
			PageQueryParam pageCriteria = new PageQueryParam();
			StringBuilder strSql = new StringBuilder();
            // Set first so the out value stays 0 if GetPageData returns null or throws.
            iPageSize = 0;

			pageCriteria.iPageIndex = criteria.iPageIndex;
			pageCriteria.iPageSize = criteria.iPageSize;

			pageCriteria.sFiled = @"  softid,taste_no,taste_name,taste_type,qty_dou,add_type,add_range,taste_sort,addchg_flag,last_date,last_change,py_code ";
			pageCriteria.sTableName = "bi_taste";

			strSql.AppendFormat(" and softid={0}", criteria.softid);
			// taste_no is compared with the number 0, so rows whose taste_no is 0 never appear in
			// these pages.
			strSql.Append(" and  taste_no > 0 "); //0原价
            // Both optional filters are exact matches with single quotes doubled; for softid 7,
            // taste_type "A" and taste_no "3" the where text is " and softid=7 and  taste_no > 0
            // and taste_type='A' and taste_no='3'".
            if (!String.IsNullOrWhiteSpace(criteria.taste_type))
            {
				strSql.AppendFormat(" and taste_type='{0}'",criteria.taste_type.Replace("'", "''"));
				
            }            
            if (!String.IsNullOrWhiteSpace(criteria.taste_no))
            {
				strSql.AppendFormat(" and taste_no='{0}'",criteria.taste_no.Replace("'", "''"));
				 
            }   
            pageCriteria.sOverKey = "taste_no";
            pageCriteria.sOrderBy = "taste_no";
            pageCriteria.softid = criteria.softid;
            pageCriteria.sWhere = strSql.ToStringEx();
            try
            {
                PageQueryResult pageResult = SrvCommand.GetPageData(pageCriteria);
                if (pageResult != null)
                {
                     // A non-null result supplies both the out value and the rows; a null result
                     // gives null, not an empty list.
                     iPageSize = pageResult.iPageSize;
                    return ToModel(pageResult.dts);
                }
                return null;
            }
            catch ( Exception  ex)
            {
                // The where fragment is logged with the exception before it is thrown again to the
                // caller.
                Log.WriteLog(typeof(DalTaste),ex+ ";sql=" + strSql.ToStringEx());
                throw ex;
            } 
		}

        /// <summary>
        ///返回全部数据 
        /// </summary>
        /// <param name="softid"></param>
        /// <returns></returns>
        public global::System.Collections.Generic.List<bi_tasteParam> GetAllTasteList(int softid)
        {
            // Loads every bi_taste row for the softid without paging and adds a column item_id
            // holding a single space to each row; softid is an int formatted straight into the
            // text, and this method neither catches nor logs exceptions.
            StringBuilder strSql = new StringBuilder();
            strSql.Append(@" select *,' ' as item_id  from bi_taste ");
            strSql.AppendFormat("where  softid={0}", softid);
            global::System.Data.DataTable dt = new MILELOR.DBUtility.DbHelper(softid).QueryTable(strSql.ToStringEx());
            return ToModel(dt);
        }

        /// <summary>
        /// 获取做法基础信息
        /// </summary>
        /// <param name="softid"></param>
        /// <returns></returns>
        public global::System.Collections.Generic.List<bi_tasteParam> GetTasteList(int softid, out int iPageSize)
        {
            // Requests five columns for one softid through GetPageData with the page size set to
            // -1; iPageIndex keeps its PageQueryParam default, and the out value reports the
            // result's iPageSize, or 0 when the result is null.
            PageQueryParam pageCriteria = new PageQueryParam();
            StringBuilder strSql = new StringBuilder();
            iPageSize = 0;

			pageCriteria.sFiled = @"softid,py_code,taste_name,taste_no,taste_type";
			pageCriteria.sTableName = "bi_taste";
			pageCriteria.sOverKey = "taste_no";
            pageCriteria.sOrderBy = "taste_no";
            pageCriteria.softid = softid;
            pageCriteria.iPageSize = -1;  //all
            strSql.AppendFormat(" and softid={0} ", softid);
			pageCriteria.sWhere = strSql.ToStringEx(); 
            try
            {
                PageQueryResult pageResult = SrvCommand.GetPageData(pageCriteria);
                if (pageResult != null)
                {
                    iPageSize = pageResult.iPageSize;
                    return ToModel(pageResult.dts);
                }
                return null;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(DalTaste), ex + ";sql=" + strSql.ToStringEx());
                throw ex;
            } 
            
        }


		#endregion  BasicMethod
		#region  tools
 
		#endregion
	}
}
