/*
 * Reads and writes taste rows in pos_detailtaste, keyed by softid, sheet number, sheet sort and
 * taste number. The two read paths join pos_detailtaste to bi_taste on softid and taste_no. They
 * run the query through a DbHelper built for the given softid and map the resulting DataTable to a
 * list of pos_detailtaste models. The write methods only build a parameterised SQL statement and
 * return it as a CommandInfo, so the caller decides when it runs. Nothing is kept between calls:
 * each method creates its own builder, parameters and helper.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using MILELOR.DBUtility;
using System.Data;
using MILELOR.Food.Model;
using System.Data.SqlClient;
using MILELOR.Utility;
using System.Data.Common;

namespace MILELOR.Food.DAL.ZalmeRia
{
    /// <summary>
    /// Has no fields, so one instance can serve any softid; every call passes the softid it works
    /// on.
    /// </summary>
    public class DetailtasteManager : Interface.IDetailtasteManager
    {
        #region 根据订单得到口味数据
        #region 获取指定订单的所有口味
        /// <summary>
        /// 获取指定订单的所有口味
        /// </summary>
        /// <param name="sheetNo">订单号</param>
        /// <returns></returns>
        private DataTable GetTastesTable(int softid, string sheetNo)
        {
            DbHelper helper = new DbHelper(softid);

            StringBuilder strSql = new StringBuilder();
            // Takes org_range and sign_time as stored on the detail row. Unqualified columns such
            // as sheet_no, taste_type and qty_dou must exist in only one of the two tables, or the
            // query becomes ambiguous.
            strSql.Append("select  a.softid,sheet_no,sheet_sort,a.taste_no, taste_type ,item_id,teste_txt,a.add_range,qty_dou,a.org_range,a.sign_time from pos_detailtaste a,bi_taste b ");

            // A null or empty sheetNo drops the sheet filter, so the query returns the tastes of
            // every order under this softid.
            if (string.IsNullOrEmpty(sheetNo))
            {
                strSql.Append(" where a.softid=b.softid and a.taste_no=b.taste_no and a.softid=@softid ");
            }
            else
            {
                strSql.Append(" where a.softid=b.softid and a.taste_no=b.taste_no and a.softid=@softid and sheet_no=@sheet_no ");
            }
            // Both parameters are always declared. In the unfiltered branch @sheet_no is not
            // referenced by the SQL, so its null or empty value has no effect.
            SqlParameter[] parameters = {
					new SqlParameter("@softid", SqlDbType.Int),
					new SqlParameter("@sheet_no", SqlDbType.VarChar,20)			};
            parameters[0].Value = softid;
            parameters[1].Value = sheetNo;

            return helper.QueryTable(strSql.ToString(), parameters);
        }

        /// <summary>
        /// 获取指定订单的所有口味
        /// </summary>
        /// <param name="sheetNo">订单号</param>
        /// <returns></returns>
        public List<pos_detailtaste> GetOrderTastes(int softid, string sheetNo)
        {
            DataTable dt = GetTastesTable(softid, sheetNo);

            // A null table from the helper is passed on as null instead of being converted, so
            // callers must check for null.
            if (dt == null)
            {
                return null;
            }

            return JsonHelp.DataTableChangeList<pos_detailtaste>(dt);
        }

        #endregion

        #region 获取指定订单指定明细的口味

        /// <summary>
        /// Unlike GetTastesTable, this requires sheet_sort, selects no sign_time, and reads
        /// org_range from bi_taste's current add_range rather than the value stored on the detail
        /// row.
        /// </summary>
        private DataTable GetDetailTastes(int softid, string sheet_no, int sheet_sort)
        {

            StringBuilder strSql = new StringBuilder();
            // The alias keeps the result column named org_range, matching the column name
            // GetTastesTable returns.
            strSql.Append(@" select a.softid,sheet_no,sheet_sort,a.taste_no, taste_type
                                        ,item_id,teste_txt,a.add_range,qty_dou,b.add_range as org_range
                                        from pos_detailtaste as a ,bi_taste as b ");

            strSql.Append(@" where a.softid=b.softid and a.taste_no=b.taste_no 
                                     and a.softid=@softid and a.sheet_no=@sheet_no and a.sheet_sort=@sheet_sort ");

            SqlParameter[] paras = {
					new SqlParameter("@softid", SqlDbType.Int),
					new SqlParameter("@sheet_no", SqlDbType.VarChar,20) ,
                    new SqlParameter("@sheet_sort", SqlDbType.Int) 
                                       
			};
            paras[0].Value = softid;
            paras[1].Value = sheet_no;
            paras[2].Value = sheet_sort;
            return new DbHelper(softid).QueryTable(strSql.ToString(), paras);
        }

        /// <summary>
        /// 获取指定订单指定明细的所有口味
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="sheetNo"></param>
        /// <param name="sheet_sort"></param>
        /// <returns></returns>
        public List<pos_detailtaste> GetOrderTastes(int softid, string sheet_no, int sheet_sort)
        {
            DataTable dt = GetDetailTastes(softid, sheet_no, sheet_sort);

            if (dt == null)
            {
                return null;
            }

            return JsonHelp.DataTableChangeList<pos_detailtaste>(dt);
        }
        #endregion
        #endregion

        #region 保存订单

        #region  订单保存信息构造

        /// <summary>
        /// 更新口味数量
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public CommandInfo Update(pos_detailtaste model)
        {
            // Changes only add_range and leaves sign_time untouched, unlike UpdateAmt. The row is
            // matched on all five of softid, sheet_no, sheet_sort, taste_no and item_id.
            StringBuilder strSql = new StringBuilder();
            SqlParameter[] parameters = null;

            strSql.Append("update pos_detailtaste set ");
            strSql.Append(" add_range=@add_range ");
            strSql.Append(@" where softid=@softid and sheet_no=@sheet_no and 
                                        sheet_sort=@sheet_sort and taste_no=@taste_no and item_id=@item_id ");

            parameters = new SqlParameter[]{
					new SqlParameter("@softid", SqlDbType.Int),
					new SqlParameter("@sheet_no", SqlDbType.VarChar,20),
					new SqlParameter("@sheet_sort", SqlDbType.Int),
					new SqlParameter("@add_range", SqlDbType.Decimal,13),
					new SqlParameter("@taste_no", SqlDbType.VarChar,3),
					new SqlParameter("@item_id", SqlDbType.Int)};

            // Parameters bind by name, so the array order only has to agree with these index
            // assignments, not with the SQL text. Reordering the array without updating the
            // indexes would put values into the wrong parameters.
            parameters[0].Value = model.softid;
            parameters[1].Value = model.sheet_no;
            parameters[2].Value = model.sheet_sort;
            parameters[3].Value = model.add_range;
            parameters[4].Value = model.taste_no;
            parameters[5].Value = model.item_id;

            return new CommandInfo(strSql.ToString(), parameters);
        }

        /// <summary>
        /// Same match as Update, but it also overwrites sign_time with a new timestamp, so the
        /// change is marked as recent.
        /// </summary>
        public CommandInfo UpdateAmt(pos_detailtaste itemTaste)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update pos_detailtaste set");
            strSql.Append(" add_range=@add_range,sign_time=@Newsign_time");
            strSql.Append(" where softid=@softid and sheet_no=@sheet_no and sheet_sort=@sheet_sort and taste_no=@taste_no and item_id=@item_id");

            SqlParameter[] parameters = {
					new SqlParameter("@softid", SqlDbType.Int),
					new SqlParameter("@add_range",SqlDbType.Decimal,13),
					new SqlParameter("@sheet_no", SqlDbType.VarChar,20),
					new SqlParameter("@sheet_sort", SqlDbType.Int),
					new SqlParameter("@taste_no",SqlDbType.VarChar,10),
					new SqlParameter("@item_id",SqlDbType.Int),
                    new SqlParameter("@Newsign_time",SqlDbType.VarChar,13)
					};
            parameters[0].Value = itemTaste.softid;
            parameters[1].Value = itemTaste.add_range;
            parameters[2].Value = itemTaste.sheet_no;
            parameters[3].Value = itemTaste.sheet_sort;
            parameters[4].Value = itemTaste.taste_no;
            parameters[5].Value = itemTaste.item_id;
            // The timestamp is taken when the command is built, not when the caller later executes
            // it.
            parameters[6].Value = JsonHelp.GetTimeStamp();

            return new CommandInfo(strSql.ToString(), parameters);
        }

        /// <summary>
        /// 保存口味信息
        /// </summary>
        /// <param name="modelTaste"></param>
        public CommandInfo Add(pos_detailtaste modelTaste)
        {
            // Writes only the listed columns, so taste_type and qty_dou are not stored by this
            // insert. Any sign_time already on the model is ignored in favour of a new timestamp.
            StringBuilder strSql = new StringBuilder();
            SqlParameter[] parameters = null;

            strSql.Append("insert into pos_detailtaste(");
            strSql.Append("softid,sheet_no,sheet_sort,taste_no,item_id,teste_txt,add_range,org_range,sign_time)");
            strSql.Append(" values (");
            strSql.Append("@softid,@sheet_no,@sheet_sort,@taste_no,@item_id,@teste_txt,@add_range,@org_range,@sign_time)");

            parameters = new SqlParameter[]{
					new SqlParameter("@softid", SqlDbType.Int),
					new SqlParameter("@sheet_no", SqlDbType.VarChar,20),
					new SqlParameter("@sheet_sort", SqlDbType.Int),
					new SqlParameter("@taste_no", SqlDbType.VarChar,3),
					new SqlParameter("@item_id", SqlDbType.Int),
					new SqlParameter("@teste_txt", SqlDbType.VarChar,100),
					new SqlParameter("@add_range", SqlDbType.Decimal,13),
					new SqlParameter("@org_range", SqlDbType.Decimal,13),
                    new SqlParameter("@sign_time", SqlDbType.VarChar,13)};

            // A duplicate of an existing key is not checked for here; whatever the table's keys
            // enforce decides the outcome.
            parameters[0].Value = modelTaste.softid;
            parameters[1].Value = modelTaste.sheet_no;
            parameters[2].Value = modelTaste.sheet_sort;
            parameters[3].Value = modelTaste.taste_no;
            parameters[4].Value = modelTaste.item_id;
            parameters[5].Value = modelTaste.teste_txt;
            parameters[6].Value = modelTaste.add_range;
            parameters[7].Value = modelTaste.org_range;
            parameters[8].Value = JsonHelp.GetTimeStamp();

            return new CommandInfo(strSql.ToString(), parameters);
        }

        /// <summary>
        /// 删除口味信息
        /// </summary>
        /// <param name="taste"></param>
        public CommandInfo Delete(pos_detailtaste taste)
        {
            // Matches without item_id, so every row with this taste on this order line is removed,
            // whatever its item_id. Update and UpdateAmt, by contrast, key on item_id as well.
            StringBuilder strSql = new StringBuilder();
            SqlParameter[] parameters = null;

            strSql.Append("delete from pos_detailtaste ");
            strSql.Append(" where softid=@softid and sheet_no=@sheet_no and sheet_sort=@sheet_sort and taste_no=@taste_no ");

            parameters = new SqlParameter[]{					
					new SqlParameter("@softid", SqlDbType.Int),
					new SqlParameter("@sheet_no", SqlDbType.VarChar,20),
				    new SqlParameter("@sheet_sort", SqlDbType.Int),
				    new SqlParameter("@taste_no", SqlDbType.VarChar,3)};

            parameters[0].Value = taste.softid;
            parameters[1].Value = taste.sheet_no;
            parameters[2].Value = taste.sheet_sort;
            parameters[3].Value = taste.taste_no;

            return new CommandInfo(strSql.ToString(), parameters);
        }

        /// <summary>
        /// 删除口味信息
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="sheetNo"></param>
        /// <returns></returns>
        public CommandInfo Delete(int softid, string sheetNo)
        {
            // Removes all taste rows of the whole order for this softid, across every sheet_sort.
            string sql = @"delete from pos_detailtaste where softid=@softid and sheet_no=@sheet_no";
            SqlParameter[] parameters = {
					new SqlParameter("@softid", SqlDbType.Int),
					new SqlParameter("@sheet_no", SqlDbType.VarChar,20)};
            parameters[0].Value = softid;
            // A null sheetNo becomes an empty string so the parameter always carries a value. The
            // delete then touches only rows whose sheet_no is empty.
            parameters[1].Value = sheetNo ?? string.Empty;

            return new CommandInfo(sql, parameters);
        }

        /// <summary>
        /// 口味退菜
        /// </summary>
        /// <param name="model"></param>
        /// <param name="softid"></param>
        /// <param name="sheetNoRet"></param>
        public CommandInfo Back(pos_detailtaste model, int softid, string sheetNoRet)
        {
            // Inserts a new row rather than changing the original. The row goes under the return
            // sheet number sheetNoRet, keeping the original sheet_sort, taste_no and item_id.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into pos_detailtaste(");
            // No sign_time column is written here, unlike Add.
            strSql.Append("softid,sheet_no,sheet_sort,taste_no,item_id,teste_txt,add_range,org_range)");
            strSql.Append(" values (");
            strSql.Append("@softid,@sheet_no,@sheet_sort,@taste_no,@item_id,@teste_txt,@add_range,@org_range)");


            SqlParameter[] parameters = {
					new SqlParameter("@softid", SqlDbType.Int),
					new SqlParameter("@sheet_no", SqlDbType.VarChar,20),
					new SqlParameter("@sheet_sort", SqlDbType.Int),
					new SqlParameter("@taste_no", SqlDbType.VarChar,3),
					new SqlParameter("@item_id", SqlDbType.Int),
					new SqlParameter("@teste_txt", SqlDbType.VarChar,100),
					new SqlParameter("@add_range", SqlDbType.Decimal,13),
					new SqlParameter("@org_range", SqlDbType.Decimal,13) };

            // softid and the sheet number come from the arguments, not from the model, so the
            // reversal can be filed under a different order than the source row.
            parameters[0].Value = softid;
            parameters[1].Value = sheetNoRet;
            parameters[2].Value = model.sheet_sort;
            parameters[3].Value = model.taste_no;
            parameters[4].Value = model.item_id;
            parameters[5].Value = model.teste_txt;
            // Both amounts are negated. For example, add_range 2.5 and org_range 3 become -2.5 and
            // -3, so the original row plus the return row give 0.
            parameters[6].Value = -model.add_range;
            parameters[7].Value = -model.org_range;

            return new CommandInfo(strSql.ToString(), parameters);
        }
        #endregion
        #endregion
    }
}
