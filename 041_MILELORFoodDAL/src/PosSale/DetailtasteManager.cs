/*
 * Reads and builds SQL for the per-line taste rows of orders in pos_detailtaste. Reads run at once
 * through DBHelperMySQL and join each taste row to bi_taste on store id and taste number, so only
 * tastes that have a bi_taste row in the same store come back. The order-wide read also queries
 * pos_detailtaste_bak and merges those rows with the live ones. The write methods execute nothing:
 * each fills a parameter array from a pos_detailtaste model and returns it with its SQL as a
 * CommandInfo for the caller to run.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using MILELOR.DBUtility;
using MySql.Data.MySqlClient;
using MILELOR.Food.Model;
using MILELOR.Utility;
using MILELOR.Food.DAL.Interface;

namespace MILELOR.Food.DAL.PosSale
{
    /// <summary>
    /// 数据访问类:pos_detailtaste
    /// </summary>
    public class DetailtasteManager : IDetailtasteManager
    {
        /// <summary>
        /// 获取订单口味
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="sheetNo"></param>
        /// <returns></returns>
        private DataTable GetTastesTable(int softid, string sheetNo)
        {
            StringBuilder strSql = new StringBuilder();
            // The inner join drops any taste row whose taste_no has no bi_taste entry for the same
            // softid; org_range and sign_time here come from the detail row itself.
            strSql.Append("select  a.softid,sheet_no,sheet_sort,a.taste_no, taste_type ,item_id,teste_txt,a.add_range,qty_dou,a.org_range,a.sign_time from pos_detailtaste a,bi_taste b ");
            // With an empty or null order number every taste row of the store is returned;
            // @sheet_no is still bound but not referenced by the SQL.
            if (string.IsNullOrEmpty(sheetNo))
                strSql.Append(" where a.softid=b.softid and a.taste_no=b.taste_no and a.softid=@softid ");
            else
                strSql.Append(" where a.softid=b.softid and a.taste_no=b.taste_no and a.softid=@softid and sheet_no=@sheet_no ");

            MySqlParameter[] parameters = 
			{
				new MySqlParameter("@softid",MySqlDbType.Int32,4),
				new MySqlParameter("@sheet_no",MySqlDbType.VarChar,20),
			};
            parameters[0].Value = softid;
            parameters[1].Value = sheetNo;
            DataTable TasteTableMe = DBHelperMySQL.QueryTable(strSql.ToStringEx(), parameters);


            StringBuilder strSql1 = new StringBuilder();
            // The same query runs against pos_detailtaste_bak so that tastes held in that table
            // are found too; the same parameter array is passed to both queries.
            strSql1.Append("select  a.softid,sheet_no,sheet_sort,a.taste_no, taste_type ,item_id,teste_txt,a.add_range,qty_dou,a.org_range,a.sign_time from pos_detailtaste_bak a,bi_taste b ");
            if (string.IsNullOrEmpty(sheetNo))
                strSql1.Append(" where a.softid=b.softid and a.taste_no=b.taste_no and a.softid=@softid ");
            else
                strSql1.Append(" where a.softid=b.softid and a.taste_no=b.taste_no and a.softid=@softid and sheet_no=@sheet_no ");
            DataTable TasteTableAPI = DBHelperMySQL.QueryTable(strSql1.ToStringEx(), parameters);
            // Backup rows, when present, become the result table and the live rows are merged into
            // it; preserveChanges false and AddWithKey let the merge add any live columns or key
            // information missing from the backup table's schema.
            if (TasteTableAPI != null && TasteTableAPI.Rows.Count > 0)
            {
                TasteTableAPI.Merge(TasteTableMe, false, global::System.Data.MissingSchemaAction.AddWithKey);
                return TasteTableAPI;
            }
            else
            {
                // Also reached when the backup query returns null, so a null result here can only
                // come from the live query.
                return TasteTableMe;
            }


        }

        /// <summary>
        /// 获取订单口味
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="sheetNo"></param>
        /// <returns></returns>
        public List<pos_detailtaste> GetOrderTastes(int softid, string sheetNo)
        {
            DataTable dt = GetTastesTable(softid, sheetNo);
            // A null table is passed on as null rather than as an empty list, so callers must
            // check for null.
            if (dt == null)
            {
                return null;
            }
            return dt.DataTableChangeList<pos_detailtaste>();
        }


        /// <summary>
        /// 获取某菜品口味
        /// </summary>
        /// <param name="softid">门店ID</param>
        /// <param name="sheet_no">订单编号</param>
        /// <param name="sheet_sort">菜品行号</param>
        /// <returns></returns>
        private DataTable GetDetailTastes(int softid, string sheet_no, int sheet_sort)
        {
            StringBuilder strSql = new StringBuilder();
            // Unlike GetTastesTable, org_range is taken from bi_taste's add_range rather than the
            // stored org_range, sign_time is not selected, and the backup table is not read.
            strSql.Append(@" select a.softid,sheet_no,sheet_sort,a.taste_no, taste_type
                                        ,item_id,teste_txt,a.add_range,qty_dou,b.add_range as org_range
                                        from pos_detailtaste as a ,bi_taste as b ");
            strSql.Append(@" where a.softid=b.softid and a.taste_no=b.taste_no 
                                     and a.softid=@softid and a.sheet_no=@sheet_no and a.sheet_sort=@sheet_sort ");
            MySqlParameter[] parameters = 
			{
				new MySqlParameter("@softid",MySqlDbType.Int32),
				new MySqlParameter("@sheet_no",MySqlDbType.VarChar,20),
				new MySqlParameter("@sheet_sort",MySqlDbType.Int32)
			};
            parameters[0].Value = softid;
            parameters[1].Value = sheet_no;
            parameters[2].Value = sheet_sort;
            // The extra sheet_sort filter narrows the rows to one order line; a null result is
            // handled by the public overload.
            return DBHelperMySQL.QueryTable(strSql.ToStringEx(), parameters);
        }

        /// <summary>
        /// 获取某菜品口味
        /// </summary>
        /// <param name="softid">门店ID</param>
        /// <param name="sheet_no">订单编号</param>
        /// <param name="sheet_sort">订单行号</param>
        /// <returns></returns>
        public List<pos_detailtaste> GetOrderTastes(int softid, string sheet_no, int sheet_sort)
        {
            DataTable dt = GetDetailTastes(softid, sheet_no, sheet_sort);
            if (dt == null)
            {
                return null;
            }
            return dt.DataTableChangeList<pos_detailtaste>();
        }

        /// <summary>
        ///修改 
        /// </summary>
        /// <returns></returns>
        public CommandInfo Update(pos_detailtaste model)
        {
            // Only add_range changes, and all five key columns must match, so a model with a
            // different item_id updates no row; sign_time keeps its old value, unlike UpdateAmt.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update pos_detailtaste set ");
            strSql.Append(" add_range=@add_range ");
            strSql.Append(" where softid=@softid and sheet_no=@sheet_no and " +
                "sheet_sort=@sheet_sort and taste_no=@taste_no and item_id=@item_id ");

            MySqlParameter[] parameters = {
					new MySqlParameter("@softid",MySqlDbType.Int32,4),
					new MySqlParameter("@sheet_no",MySqlDbType.VarChar,20),
					new MySqlParameter("@sheet_sort",MySqlDbType.Int32,4),
					new MySqlParameter("@add_range",MySqlDbType.Decimal,13),
					new MySqlParameter("@taste_no",MySqlDbType.VarChar,3),
                    new MySqlParameter("@item_id",MySqlDbType.Int32)};
            parameters[0].Value = model.softid;
            parameters[1].Value = model.sheet_no;
            parameters[2].Value = model.sheet_sort;
            parameters[3].Value = model.add_range;
            parameters[4].Value = model.taste_no;
            parameters[5].Value = model.item_id;

            return new CommandInfo(parameters, strSql.ToStringEx());

        }


        /// <summary>
        /// 修改口味价格
        /// </summary>
        /// <param name="itemTaste">订单菜品口味</param>
        /// <returns></returns>
        public CommandInfo UpdateAmt(pos_detailtaste itemTaste)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update pos_detailtaste set");
            strSql.Append(" add_range=@add_range,sign_time=@Newsign_time");
            // Like Update, softid is part of the filter, so only rows with the same order number,
            // line, taste and item in the same store are repriced together.
            strSql.Append(" where softid=@softid and sheet_no=@sheet_no and sheet_sort=@sheet_sort and taste_no=@taste_no and item_id=@item_id");

            // Parameters bind by name, so their order in this array need not follow the SQL text,
            // but each index assigned below must match its position here.
            MySqlParameter[] parameters = {
					new MySqlParameter("@add_range",MySqlDbType.Decimal,13),
					new MySqlParameter("@sheet_no",MySqlDbType.VarChar,20),
					new MySqlParameter("@sheet_sort",MySqlDbType.Int32,4),
					new MySqlParameter("@taste_no",MySqlDbType.VarChar,10),
                    new MySqlParameter("@item_id",MySqlDbType.Int32),
                    new MySqlParameter("@Newsign_time",MySqlDbType.VarChar,13),
                    new MySqlParameter("@softid",MySqlDbType.Int32,4)
            };
            parameters[0].Value = itemTaste.add_range;
            parameters[1].Value = itemTaste.sheet_no;
            parameters[2].Value = itemTaste.sheet_sort;
            parameters[3].Value = itemTaste.taste_no;
            parameters[4].Value = itemTaste.item_id;
            // Every reprice writes a fresh time stamp to sign_time; the sign_time held in the
            // model is ignored.
            parameters[5].Value = JsonHelp.GetTimeStamp();
            parameters[6].Value = itemTaste.softid;
            return new CommandInfo(parameters, strSql.ToStringEx());

        }

        /// <summary>
        /// 新增
        /// </summary>
        /// <returns></returns>
        public CommandInfo Add(pos_detailtaste modelTaste)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into pos_detailtaste(");
            // taste_type is not a column of this table; queries read it from bi_taste.
            strSql.Append("softid,sheet_no,sheet_sort,taste_no,item_id,teste_txt,add_range,org_range,sign_time)");
            strSql.Append(" values (");
            strSql.Append("@softid,@sheet_no,@sheet_sort,@taste_no,@item_id,@teste_txt,@add_range,@org_range,@sign_time)");

            MySqlParameter[] parameters = {  
					new MySqlParameter("@softid",MySqlDbType.Int32,4),
					new MySqlParameter("@sheet_no",MySqlDbType.VarChar,20),
					new MySqlParameter("@sheet_sort",MySqlDbType.Int32,4),
					new MySqlParameter("@taste_no",MySqlDbType.VarChar,3),
					new MySqlParameter("@item_id",MySqlDbType.Int32,4),
					new MySqlParameter("@teste_txt",MySqlDbType.VarChar,100),
					new MySqlParameter("@add_range",MySqlDbType.Decimal,13),
					new MySqlParameter("@org_range",MySqlDbType.Decimal,13),
                    new MySqlParameter("@sign_time",MySqlDbType.VarChar,13)};
            parameters[0].Value = modelTaste.softid;
            parameters[1].Value = modelTaste.sheet_no;
            parameters[2].Value = modelTaste.sheet_sort;
            parameters[3].Value = modelTaste.taste_no;
            parameters[4].Value = modelTaste.item_id;
            parameters[5].Value = modelTaste.teste_txt;
            parameters[6].Value = modelTaste.add_range;
            parameters[7].Value = modelTaste.org_range;
            // sign_time always gets the current time stamp, even when the model already carries a
            // value.
            parameters[8].Value = JsonHelp.GetTimeStamp();

            return new CommandInfo(parameters, strSql.ToStringEx());

        }


        /// <summary>
        /// 删除订单菜品口味
        /// </summary>
        /// <param name="taste">订单菜品口味</param>
        /// <returns></returns>
        public CommandInfo Delete(pos_detailtaste taste)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from pos_detailtaste ");
            // item_id is not part of this filter, so every row for this taste on the order line is
            // deleted, whatever its item_id.
            strSql.Append(" where softid=@softid and sheet_no=@sheet_no and sheet_sort=@sheet_sort and taste_no=@taste_no ");
            MySqlParameter[] parameters = {
					new MySqlParameter("@softid",MySqlDbType.Int32,4),
					new MySqlParameter("@sheet_no",MySqlDbType.VarChar,20),
					new MySqlParameter("@sheet_sort",MySqlDbType.Int32,4),
					new MySqlParameter("@taste_no",MySqlDbType.VarChar,3)};
            parameters[0].Value = taste.softid;
            parameters[1].Value = taste.sheet_no;
            parameters[2].Value = taste.sheet_sort;
            parameters[3].Value = taste.taste_no;
            return new CommandInfo(parameters, strSql.ToString());
        }

        /// <summary>
        /// 删除订单菜品口味
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="sheetNo"></param>
        /// <returns></returns>
        public CommandInfo Delete(int softid, string sheetNo)
        {
            string strSql = "delete from pos_detailtaste where softid=@softid and sheet_no=@sheet_no";
            MySqlParameter[] parameters = {
					new MySqlParameter("@softid",MySqlDbType.Int32,4),
					new MySqlParameter("@sheet_no",MySqlDbType.VarChar,20)};
            parameters[0].Value = softid;
            // A null order number is bound as an empty string, so the delete then matches only
            // rows whose sheet_no is empty, not every row of the store.
            parameters[1].Value = sheetNo ?? string.Empty;
            return new CommandInfo(parameters, strSql);
        }

        /// <summary>
        /// Builds an insert that copies a taste row into order sheetNoRet under the given softid,
        /// keeping its line, taste number, item and text but with both prices negated, so the copy
        /// cancels out the original's amounts. Unlike Add, no sign_time is supplied.
        /// </summary>
        public CommandInfo Back(pos_detailtaste model, int softid, string sheetNoRet)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into pos_detailtaste(");
            strSql.Append("softid,sheet_no,sheet_sort,taste_no,item_id,teste_txt,add_range,org_range)");
            strSql.Append(" values (");
            strSql.Append("@softid,@sheet_no,@sheet_sort,@taste_no,@item_id,@teste_txt,@add_range,@org_range)");

            MySqlParameter[] parameters = {
					new MySqlParameter("@softid",MySqlDbType.Int32,4),
					new MySqlParameter("@sheet_no",MySqlDbType.VarChar,20),
					new MySqlParameter("@sheet_sort",MySqlDbType.Int32,4),
					new MySqlParameter("@taste_no",MySqlDbType.VarChar,3),
					new MySqlParameter("@item_id",MySqlDbType.Int32,4),
					new MySqlParameter("@teste_txt",MySqlDbType.VarChar,100),
					new MySqlParameter("@add_range",MySqlDbType.Decimal,13),
					new MySqlParameter("@org_range",MySqlDbType.Decimal,13)};
            parameters[0].Value = softid;
            parameters[1].Value = sheetNoRet;
            parameters[2].Value = model.sheet_sort;
            parameters[3].Value = model.taste_no;
            parameters[4].Value = model.item_id;
            parameters[5].Value = model.teste_txt;
            // A null add_range stays null instead of becoming zero; any other value has its sign
            // flipped, e.g. 3.50 becomes -3.50.
            parameters[6].Value = model.add_range == null ? null : (object)-model.add_range.GetValueOrDefault();
            // org_range is negated in the same way, e.g. 5.00 is written as -5.00.
            parameters[7].Value = -model.org_range;

            return new CommandInfo(parameters, strSql.ToStringEx());
        }



    }
}
