/*
 * Reads and writes pos_check_local rows, each holding a checkcode for one sheet_no within a softid
 * and branch_no. Every method logs the softid first, builds parameterized SQL and runs it through
 * a DbHelper constructed from softid. Exists, Update, Delete and GetPosCheckBySheeNo match on all
 * three keys, while GetListPosCheck needs only softid and narrows by sheet_no and branch_no when
 * they are given. The write methods return the helper's bool. The two list methods wrap the mapped
 * rows in a PageQueryResult and turn SQL errors into an error code.
 */
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using MILELOR.Food.DAL;
using MILELOR.Utility;
namespace MILELOR.Food.DAL.ZalmeRia.PosSale
{
	/// <summary>
	/// 数据访问类:PosCheck
	/// </summary>
	public class DalPosCheck : PosCheckCommon,MILELOR.Food.DAL.Interface.IDalPosCheck
	{
		#region 方法实现

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		/// <returns></returns>
		public bool Exists(MILELOR.Food.Model.pos_checkParam model)
		{			
			// A null model throws a NullReferenceException here, before any SQL is built or sent.
			Log.WriteDebug(GetType(),"softid:" +model.softid.ToString());		
			StringBuilder strSql = new StringBuilder();
			strSql.Append("select count(1) from pos_check_local");
			strSql.Append(" where sheet_no=@sheet_no and softid=@softid and  branch_no = @branch_no ");
			// Parameters bind by @name, so their order only has to agree with the index
			// assignments below; the declared sizes are 20 for sheet_no and 6 for branch_no.
			SqlParameter[] parameters = {
					new SqlParameter("@sheet_no", SqlDbType.VarChar,20),
					new SqlParameter("@softid", SqlDbType.Int,4),
                    new SqlParameter("@branch_no" , SqlDbType.VarChar , 6)
			};
			parameters[0].Value = model.sheet_no;
			parameters[1].Value = model.softid;
            parameters[2].Value = model.branch_no;

			// The count query goes to DbHelper.Exists, and its bool is returned unchanged.
			return new DBUtility.DbHelper(model.softid).Exists(strSql.ToString(),parameters);
		}


		/// <summary>
		/// 增加一条数据
		/// </summary>
		public bool Insert(MILELOR.Food.Model.pos_checkParam model)
		{
			Log.WriteDebug(GetType(),"softid:" +model.softid.ToString());
			StringBuilder strSql=new StringBuilder();
			SqlParameter[] parameters=null;
			DBUtility.CommandInfo cmdInfo=null;
			List<DBUtility.CommandInfo> cmdList=new List<DBUtility.CommandInfo>();
			// The column list puts branch_no second but the parameter array puts it last; this
			// works because SqlClient matches parameters by @name, not by position.
			strSql.Append("insert into pos_check_local(softid, branch_no,");
			strSql.Append("sheet_no,checkcode ) ");
			strSql.Append(" values ( ");
			strSql.Append("@softid,@branch_no, @sheet_no,@checkcode ) ");
			parameters=new SqlParameter[]{						
					new SqlParameter("@softid",SqlDbType.Int),
					new SqlParameter("@sheet_no",SqlDbType.VarChar,20),
					new SqlParameter("@checkcode",SqlDbType.VarChar,6),
					new SqlParameter("@branch_no",SqlDbType.VarChar,6)};
			// Indices follow the array above (0 softid, 1 sheet_no, 2 checkcode, 3 branch_no);
			// reordering the array without changing these lines would bind values to the wrong
			// names.
			parameters[0].Value =model.softid;
			parameters[1].Value =model.sheet_no;
			parameters[2].Value =model.checkcode;
			parameters[3].Value =model.branch_no;
			// The single insert is wrapped in a one-element list because NewExecuteSqlTran takes a
			// list of CommandInfo, and its bool becomes this method's result.
			cmdInfo=new DBUtility.CommandInfo(strSql.ToStringEx(),parameters);
			cmdList.Add(cmdInfo);
			return new DBUtility.DbHelper(model.softid).NewExecuteSqlTran(cmdList);
		}

		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(MILELOR.Food.Model.pos_checkParam model)
		{
			Log.WriteDebug(GetType(),"softid:" +model.softid.ToString());
			StringBuilder strSql=new StringBuilder();
			SqlParameter[] parameters=null;
			DBUtility.CommandInfo cmdInfo=null;
			List<DBUtility.CommandInfo> cmdList=new List<DBUtility.CommandInfo>();
			// Only checkcode is changed; sheet_no, softid and branch_no appear only in the where
			// clause as the row key, so a row can't be moved to another sheet or branch through
			// this method.
			strSql.Append("update pos_check_local set  ");
			strSql.Append("checkcode=@checkcode  ");
			strSql.Append(" where  sheet_no =@sheet_no and softid=@softid and branch_no = @branch_no ");
			parameters = new SqlParameter[]{
					new SqlParameter("@softid", SqlDbType.Int),
					new SqlParameter("@sheet_no", SqlDbType.VarChar,20),
					new SqlParameter("@checkcode", SqlDbType.VarChar,6),
                    new SqlParameter("@branch_no" , SqlDbType.VarChar , 6)};
			parameters[0].Value = model.softid;			
			parameters[1].Value = model.sheet_no;
			parameters[2].Value = model.checkcode;
			parameters[3].Value = model.branch_no;			
			cmdInfo=new DBUtility.CommandInfo(strSql.ToStringEx(),parameters);
			cmdList.Add(cmdInfo);
			return new DBUtility.DbHelper(model.softid).NewExecuteSqlTran(cmdList);
		}


        /// <summary>
        /// 获取满足条件的记录列表。
        /// </summary>
        public MILELOR.Food.Model.PageQueryResult<MILELOR.Food.Model.pos_checkParam> GetListPosCheck(MILELOR.Food.Model.pos_checkParam param)
        {
            Log.WriteDebug(GetType(), "softid:" + param.softid.ToString());
            MILELOR.Food.Model.PageQueryResult<MILELOR.Food.Model.pos_checkParam> result = new MILELOR.Food.Model.PageQueryResult<MILELOR.Food.Model.pos_checkParam>();
            // bResult starts false and is set true only after the rows are mapped, so the SQL
            // error path leaves it false.
            result.bResult = false;
            try
            {

                StringBuilder strWhere = new StringBuilder();            
                // Each optional filter starts with "and" so it can follow the fixed softid
                // condition. A null or whitespace sheet_no adds no filter, but branch_no is
                // skipped only when null or empty, so a branch_no of spaces still filters.
                if (!string.IsNullOrWhiteSpace(param.sheet_no))
                {
                    strWhere.Append("and  a.sheet_no = @sheet_no ");                    
                }
                if (!string.IsNullOrEmpty(param.branch_no))
                {
                    strWhere.Append("and  a.branch_no = @branch_no ");                    
                }
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select  a.sheet_no,a.checkcode,a.branch_no ");
                strSql.Append("from  pos_check_local a  ");                
                // Example: softid 7, sheet_no "S01" and branch_no null give "where
                // a.softid=@softid and a.sheet_no = @sheet_no"; @branch_no is still supplied below
                // but the text doesn't reference it.
                strSql.Append(" where  a.softid=@softid " + strWhere.ToString());                    
                SqlParameter[] parameters = {
					new SqlParameter("@softid", SqlDbType.Int,4),
					new SqlParameter("@sheet_no", SqlDbType.VarChar,20),
					new SqlParameter("@branch_no", SqlDbType.VarChar,6)};
                parameters[0].Value = param.softid;                
                parameters[1].Value = param.sheet_no;
                parameters[2].Value = param.branch_no;
                // The rows come back as a DataTable and JsonHelp.DataTableChangeList turns them
                // into pos_checkParam objects; only sheet_no, checkcode and branch_no are
                // selected, so those are the only columns available to map.
                result.LstResult = JsonHelp.DataTableChangeList<MILELOR.Food.Model.pos_checkParam>(new DBUtility.DbHelper(param.softid).QueryTable(strSql.ToString(), parameters));
                result.bResult = true;
            }
            catch (SqlException ex)
            {
                Log.WriteLog(typeof(DalPosCheck), ex);
                result.errMsg = ((int)MILELOR.Food.Model.ErrorCode.db).ToString();
                result.LstResult = null;
                result.bResult = false;
                return result;
            }
            return result;            
        }
        
		/// <summary>
		/// 删除一条数据
		/// </summary>
		public bool Delete(MILELOR.Food.Model.pos_checkParam model)
		{
            Log.WriteDebug(GetType(), "softid:" + model.softid.ToString());
			StringBuilder strSql=new StringBuilder();
			SqlParameter[] parameters=null;
			DBUtility.CommandInfo cmdInfo=null;
			List<DBUtility.CommandInfo> cmdList=new List<DBUtility.CommandInfo>();
			// Uses the same three-key match as Exists and Update, so only rows of one sheet in one
			// branch of one softid can be removed.
			strSql.Append("delete from pos_check_local ");
			strSql.Append(" where  sheet_no = @sheet_no and softid=@softid and branch_no = @branch_no ");
			parameters=new SqlParameter[]{
					new SqlParameter("@softid",SqlDbType.Int),
					new SqlParameter("@sheet_no",SqlDbType.VarChar,20),
					new SqlParameter("@branch_no",SqlDbType.VarChar,6)};
			parameters[0].Value =model.softid;
			parameters[1].Value =model.sheet_no;
			parameters[2].Value =model.branch_no;
			// As in Insert, the single command is passed to NewExecuteSqlTran as a one-element
			// list.
			cmdInfo=new DBUtility.CommandInfo(strSql.ToStringEx(),parameters);
			cmdList.Add(cmdInfo);
			return new DBUtility.DbHelper(model.softid).NewExecuteSqlTran(cmdList);
		}           

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public MILELOR.Food.Model.PageQueryResult<MILELOR.Food.Model.pos_checkParam> GetPosCheckBySheeNo(MILELOR.Food.Model.pos_checkParam param)
        {
            Log.WriteDebug(GetType(), "softid:" + param.softid.ToString());
            MILELOR.Food.Model.PageQueryResult<MILELOR.Food.Model.pos_checkParam> result = new MILELOR.Food.Model.PageQueryResult<MILELOR.Food.Model.pos_checkParam>();
            result.bResult = false;
            try
            {
                StringBuilder strSql = new StringBuilder();
                // Unlike GetListPosCheck, all three keys are always in the where clause and
                // branch_no isn't selected, so a blank sheet_no or branch_no is compared as given
                // instead of being dropped.
                strSql.Append("select  a.sheet_no,a.checkcode ");
                strSql.Append("from  pos_check_local a  ");
                strSql.Append("where  a.sheet_no = @sheet_no  and softid=@softid and branch_no = @branch_no");                
                SqlParameter[] parameters = {
					new SqlParameter("@softid", SqlDbType.Int,4),
					new SqlParameter("@sheet_no", SqlDbType.VarChar,20),
					new SqlParameter("@branch_no", SqlDbType.VarChar,6)};
                parameters[0].Value = param.softid;
                parameters[1].Value = param.sheet_no;
                parameters[2].Value = param.branch_no;
                result.LstResult = JsonHelp.DataTableChangeList<MILELOR.Food.Model.pos_checkParam>(new DBUtility.DbHelper(param.softid).QueryTable(strSql.ToString(), parameters));
                result.bResult = true;
            }
            catch (SqlException ex)
            {
                Log.WriteLog(typeof(DalPosCheck), ex);
                result.errMsg = ((int)MILELOR.Food.Model.ErrorCode.db).ToString();
                result.LstResult = null;
                result.bResult = false;
                return result;
            }
            return result;           
        }       

		#endregion  成员方法
	}
}
