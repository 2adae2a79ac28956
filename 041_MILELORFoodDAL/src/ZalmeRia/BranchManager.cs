/*
 * Stores, changes, looks up and deletes rows of bi_branch, always limited to one softid, by
 * building parameterised SQL in a StringBuilder and running it through a DbHelper made for that
 * softid. Add collects one or two insert commands in a list and hands them over in one call, using
 * Exists to decide whether the second one is needed. Add and Update both stamp last_date with
 * DateTimeEx.GetNowLongDate. Update, Delete and Exists find a row by softid and branch_no
 * together, and Get filters by softid plus any optional fields that are filled in.
 */
namespace MILELOR.Food.DAL.ZalmeRia
{
    using MILELOR.DBUtility;
    using MILELOR.Food.Model;
    using MILELOR.Utility;
    using global::System;
    using global::System.Collections.Generic;
    using global::System.Data;
    using global::System.Data.SqlClient;
    using global::System.Text;

    /// <summary>
    /// Func:门店管理
    /// </summary>
    public class BranchManager : BranchCommon, IBranchManager
    {
        /// <summary>
        /// 增加门店
        /// </summary>
        public bool Add(bi_branchParam model)
        {
            // Stays empty unless the branch number has four characters, and then holds the number
            // of the matching warehouse row.
            string ware_no = String.Empty;
            // Every insert goes into this list so that all of them reach NewExecuteSqlTran in a
            // single call.
            List<CommandInfo> cmdList = new List<CommandInfo>();
            StringBuilder strSql = new StringBuilder();

            #region update-2014-03-08

            strSql.Append("insert into bi_branch(");
            strSql.Append(
                "softid,branch_no,branch_name,parent_no,branch_addr,branch_zip,branch_tel,branch_fax,branch_man,branch_email,branch_status,last_date,last_change,area_no)");
            strSql.Append(" values (");
            strSql.Append(
                "@softid,@branch_no,@branch_name,@parent_no,@branch_addr,@branch_zip,@branch_tel,@branch_fax,@branch_man,@branch_email,@branch_status,@last_date,@last_change,@area_no)");
            SqlParameter[] parameters =
                {
					new SqlParameter("@softid", SqlDbType.Int,4),
					new SqlParameter("@branch_no", SqlDbType.VarChar,6),
					new SqlParameter("@branch_name", SqlDbType.VarChar,100),
					new SqlParameter("@parent_no", SqlDbType.VarChar,6),
					new SqlParameter("@branch_addr", SqlDbType.VarChar,100),
					new SqlParameter("@branch_zip", SqlDbType.VarChar,10),
					new SqlParameter("@branch_tel", SqlDbType.VarChar,50),
					new SqlParameter("@branch_fax", SqlDbType.VarChar,50),
					new SqlParameter("@branch_man", SqlDbType.VarChar,4),
					new SqlParameter("@branch_email", SqlDbType.VarChar,50),
					new SqlParameter("@branch_status", SqlDbType.VarChar,2),
					new SqlParameter("@last_date", SqlDbType.DateTime),
					new SqlParameter("@last_change", SqlDbType.Int,4),
					new SqlParameter("@area_no", SqlDbType.VarChar,20)};
            // Parameters are bound by name, so the values must stay at the same array index as
            // their declarations, not in SQL order.
            parameters[0].Value = model.softid;
            parameters[1].Value = model.branch_no;
            parameters[2].Value = model.branch_name;
            parameters[3].Value = model.parent_no;
            parameters[4].Value = model.branch_addr;
            parameters[5].Value = model.branch_zip;
            parameters[6].Value = model.branch_tel;
            parameters[7].Value = model.branch_fax;
            parameters[8].Value = model.branch_man;
            parameters[9].Value = model.branch_email;
            parameters[10].Value = model.branch_status;
            parameters[11].Value = DateTimeEx.GetNowLongDate;
            // A new row starts with last_change set to 1, while Update takes its value from
            // SrvCommand.GetLastChg.
            parameters[12].Value = 1;
            parameters[13].Value = "0";
            cmdList.Add(new CommandInfo(strSql.ToString(), parameters));

            // A four-character branch number also gets a warehouse row whose number is the branch
            // number plus "01", for example "0101" becomes "010101". Six characters still fit the
            // VarChar(6) branch_no column.
            if (model.branch_no.Length == 4)
            {
                ware_no = model.branch_no + "01";
                // The check runs before the transaction and reads the database directly. If the
                // warehouse number already exists, only the branch row is inserted.
                if (!Exists(model.softid, ware_no))
                {
                    // A fresh builder is used because the first builder's text already belongs to
                    // the first CommandInfo.
                    strSql = new StringBuilder();
                    strSql.Append("insert into bi_branch(");
                    strSql.Append(
                        "softid,branch_no,branch_name,parent_no,branch_addr,branch_zip,branch_tel,branch_fax,branch_man,branch_email,branch_status,last_date,last_change,area_no)");
                    strSql.Append(" values (");
                    strSql.Append(
                                    "@softid,@branch_no,@branch_name,@parent_no,@branch_addr,@branch_zip,@branch_tel,@branch_fax,@branch_man,@branch_email,@branch_status,@last_date,@last_change,@area_no)");
                    // A new parameter array is needed because the first command still holds the
                    // first array.
                    parameters =
                            new[]
                                {
					                    new SqlParameter("@softid", SqlDbType.Int, 4),
					                    new SqlParameter("@branch_no", SqlDbType.VarChar, 6),
					                    new SqlParameter("@branch_name", SqlDbType.VarChar, 100),
					                    new SqlParameter("@parent_no", SqlDbType.VarChar, 6),
					                    new SqlParameter("@branch_addr", SqlDbType.VarChar, 100),
					                    new SqlParameter("@branch_zip", SqlDbType.VarChar, 10),
					                    new SqlParameter("@branch_tel", SqlDbType.VarChar, 50),
					                    new SqlParameter("@branch_fax", SqlDbType.VarChar, 50),
					                    new SqlParameter("@branch_man", SqlDbType.VarChar, 4),
					                    new SqlParameter("@branch_email", SqlDbType.VarChar, 50),
					                    new SqlParameter("@branch_status", SqlDbType.VarChar, 2),
					                    new SqlParameter("@last_date", SqlDbType.DateTime),
					                    new SqlParameter("@last_change", SqlDbType.Int, 4),
					                    new SqlParameter("@area_no", SqlDbType.VarChar, 20)
					                };
                    parameters[0].Value = model.softid;
                    parameters[1].Value = ware_no;
                    // The warehouse row copies every field of the branch except its number and its
                    // name, which gets "仓库" added to the end.
                    parameters[2].Value = model.branch_name + "仓库";
                    parameters[3].Value = model.parent_no;
                    parameters[4].Value = model.branch_addr;
                    parameters[5].Value = model.branch_zip;
                    parameters[6].Value = model.branch_tel;
                    parameters[7].Value = model.branch_fax;
                    parameters[8].Value = model.branch_man;
                    parameters[9].Value = model.branch_email;
                    parameters[10].Value = model.branch_status;
                    parameters[11].Value = DateTimeEx.GetNowLongDate;
                    parameters[12].Value = 1;
                    parameters[13].Value = "0";
                    cmdList.Add(new CommandInfo(strSql.ToString(), parameters));
                }
            }

            #endregion

            // Returns the bool result of NewExecuteSqlTran for the whole list of one or two
            // inserts.
            return new DbHelper(model.softid).NewExecuteSqlTran(cmdList);
        }

        #region 修改签约门店信息  +Update(bi_branchParam model)

        /// <summary>
        /// 修改门店信息
        /// </summary>
        public bool Update(bi_branchParam model)
        {
            // Changes every column except the key, so branch_no and softid only pick the row and
            // are never changed.
            var strSql = new StringBuilder();
            strSql.Append("update bi_branch set ");
            strSql.Append("branch_name=@branch_name,");
            strSql.Append("parent_no=@parent_no,");
            strSql.Append("branch_addr=@branch_addr,");
            strSql.Append("branch_zip=@branch_zip,");
            strSql.Append("branch_tel=@branch_tel,");
            strSql.Append("branch_fax=@branch_fax,");
            strSql.Append("branch_man=@branch_man,");
            strSql.Append("branch_email=@branch_email,");
            strSql.Append("branch_status=@branch_status,");
            strSql.Append("last_date=@last_date, ");
            strSql.Append("last_change=@last_change, ");
            strSql.Append("area_no=@area_no ");
            strSql.Append(" where softid=@softid and branch_no=@branch_no ");
            SqlParameter[] parameters =
                {
					new SqlParameter("@branch_name", SqlDbType.VarChar,100),
					new SqlParameter("@parent_no", SqlDbType.VarChar,6),
					new SqlParameter("@branch_addr", SqlDbType.VarChar,100),
					new SqlParameter("@branch_zip", SqlDbType.VarChar,10),
					new SqlParameter("@branch_tel", SqlDbType.VarChar,50),
					new SqlParameter("@branch_fax", SqlDbType.VarChar,50),
					new SqlParameter("@branch_man", SqlDbType.VarChar,4),
					new SqlParameter("@branch_email", SqlDbType.VarChar,50),
					new SqlParameter("@branch_status", SqlDbType.VarChar,2),
					new SqlParameter("@last_date", SqlDbType.DateTime),
					new SqlParameter("@area_no", SqlDbType.VarChar,20),
					new SqlParameter("@softid", SqlDbType.Int,4),
					new SqlParameter("@branch_no", SqlDbType.VarChar,6),
					new SqlParameter("@last_change", SqlDbType.Int,4)};
            parameters[0].Value = model.branch_name;
            parameters[1].Value = model.parent_no;
            parameters[2].Value = model.branch_addr;
            parameters[3].Value = model.branch_zip;
            parameters[4].Value = model.branch_tel;
            parameters[5].Value = model.branch_fax;
            parameters[6].Value = model.branch_man;
            parameters[7].Value = model.branch_email;
            parameters[8].Value = model.branch_status;
            parameters[9].Value = DateTimeEx.GetNowLongDate;
            parameters[10].Value = model.area_no;

            parameters[11].Value = model.softid;
            parameters[12].Value = model.branch_no;
            // last_change comes from SrvCommand.GetLastChg for this softid and table, and is not
            // taken from the model.
            parameters[13].Value = SrvCommand.GetLastChg(model.softid, "bi_branch");
            // Returns true only when the value from ExecuteSql, converted by Utils.ToIntEx, is
            // above zero. If no row matches softid and branch_no, nothing changes.
            return Utils.ToIntEx(new DbHelper(model.softid).ExecuteSql(strSql.ToString(), parameters)) > 0;
        }
        #endregion

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists(int softid, string branch_no)
        {
            // Add calls this to decide whether to insert the warehouse row, so a change to its
            // filter changes what Add writes.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from bi_branch");
            strSql.Append(" where softid=@softid and branch_no=@branch_no ");
            SqlParameter[] parameters =
                    {
				        new SqlParameter("@softid", SqlDbType.Int,4),
				        new SqlParameter("@branch_no", SqlDbType.VarChar,6)			};
            parameters[0].Value = softid;
            parameters[1].Value = branch_no;
            Log.WriteDebug(this.GetType(), "softid:" + softid + " branch_no:" + branch_no);
            return new DbHelper(softid).Exists(strSql.ToString(), parameters);
        }

        /// <summary>
        /// Finds the highest branch_no among the children of parent_no for one softid and converts
        /// it with Utils.ToIntEx. MAX on a varchar column compares the values as text, not as
        /// numbers.
        /// </summary>
        public int GetMaxClsNo(int softId, string parent_no)
        {
            StringBuilder strSql = new StringBuilder();
            SqlParameter[] parameters = null;
            strSql.Append("select max(branch_no) from bi_branch");
            strSql.Append(" where  softid=@softid ");
            strSql.Append(" and  parent_no=@parent_no ");
            parameters =
                new[]
					    {
				            new SqlParameter("@softid", SqlDbType.Int,4),
				            new SqlParameter("@parent_no", SqlDbType.VarChar,6)			
						};
            parameters[0].Value = softId;
            parameters[1].Value = parent_no;
            Log.WriteDebug(GetType(), "softid:" + softId + " branch_no:" + parent_no);
            return Utils.ToIntEx(new DbHelper(softId).GetSingle(strSql.ToString(), parameters));
        }

        #region 删除门店信息   +Delete(int softId, string branch_no)
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete(int softId, string branch_no)
        {
            // Removes only the row whose branch_no matches exactly. A warehouse row that Add
            // created under the branch number plus "01" is left in place.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from bi_branch ");
            strSql.Append(" where softid=@softid and branch_no=@branch_no ");
            SqlParameter[] parameters =
                    {
				                new SqlParameter("@softid", SqlDbType.Int,4),
				                new SqlParameter("@branch_no", SqlDbType.VarChar,6)			
				            };
            parameters[0].Value = softId;
            parameters[1].Value = branch_no;

            // True when ExecuteSqlCount reports at least one row removed, and false when no row
            // matched.
            return new DbHelper(softId).ExecuteSqlCount(strSql.ToString(), parameters) > 0;
        }
        #endregion

        /// <summary>
        /// Every filter except softid is optional. A filter that is null, empty or only white space
        /// adds no condition, so a model with only softid set returns all of that softid's
        /// branches.
        /// </summary>
        public List<bi_branchParam> Get(bi_branchParam param)
        {
            StringBuilder strSql = new StringBuilder();
            List<SqlParameter> parameters = new List<SqlParameter>();
            strSql.Append(" select branch_no,branch_name,parent_no,branch_addr,branch_zip,branch_tel,branch_fax,branch_man,branch_email,branch_status,last_date,menu_no,is_cloud from bi_branch ");
            // softid is an int, so it is written straight into the SQL text, while the string
            // filters below are passed as parameters.
            strSql.AppendFormat(" where softid={0}", param.softid);
            if (!string.IsNullOrWhiteSpace(param.branch_no))
            {
                strSql.Append(" and branch_no =@branch_no");
                parameters.Add(new SqlParameter("@branch_no", param.branch_no));
            }
            if (!string.IsNullOrWhiteSpace(param.branch_name))
            {
                // One text is matched against both the number and the name. For example, "01"
                // becomes "%01%" and finds "0102" as well as any name that contains "01".
                strSql.Append(" and (branch_no like @branch_name or branch_name like @branch_name)");
                parameters.Add(new SqlParameter("@branch_name", "%" + param.branch_name + "%"));
            }
            if (!string.IsNullOrWhiteSpace(param.parent_no))
            {
                strSql.Append(" and parent_no=@parent_no");
                parameters.Add(new SqlParameter("@parent_no", param.parent_no));
            }
            // The rows are read into a DataTable, and the inherited ToModel turns that table into
            // the returned list.
            DataTable dtResult = new DbHelper(param.softid).QueryTable(Utils.ToStringEx(strSql), parameters.ToArray());
            return ToModel(dtResult);
        }

    }
}
