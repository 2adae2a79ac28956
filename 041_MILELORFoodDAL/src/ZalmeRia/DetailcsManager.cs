/*
 * Builds parameterized SQL commands for the pos_detailcs table, whose rows are the component lines
 * under one order line and are keyed by softid, sheet_no, sheet_sort, child_id and child_sort. The
 * insert, update and delete methods do not touch the database; each returns a CommandInfo holding
 * the SQL text and parameters, and the caller executes it. The read methods, Get and
 * GetMaxChildSort, run their query at once through DbHelper. Back and the five-argument Add write
 * a line under a different sheet number: Back negates the amounts, and that Add can rebuild
 * child_sort. Get loads the lines joined with item and reminder data, then turns the table into
 * models with ToModel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using MILELOR.Food.Model;
using MILELOR.DBUtility;
using System.Data.SqlClient;
using System.Data;
using MILELOR.Utility;
using System.Data.Common;
using MILELOR.Food.DAL.Interface;
using MILELOR.Food.DAL.ConvertToModel;
namespace MILELOR.Food.DAL.ZalmeRia
{
    /// <summary>
    /// 数据访问类:cd4_detailcs
    /// </summary>
    public class DetailcsManager : Pos_detailcsCommon, IDetailcsManager
    {


        #region  ExtensionMethod

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public CommandInfo Add(pos_detailcs modelcs, int sheetSort, int DetailsSort)
        {
            // Reading modelcs.softid here throws NullReferenceException when modelcs is null,
            // before any SQL is built.
            Utility.Log.WriteDebug(GetType(), "softid:" + modelcs.softid.ToString());
            StringBuilder strSql = new StringBuilder();

            SqlParameter[] parameters = null;

            // The column list, the VALUES list and the parameter array are separate, so a column
            // added to one must be added to all three. The values are assigned by array index
            // below, so array positions must stay in step with those assignments. The "\r\n" and
            // spaces inside the string are only whitespace in the SQL text.
            strSql.Append("insert into pos_detailcs(");
            strSql.Append("softid,sheet_no,sheet_sort,child_id,cs_qty,cost_prc,add_range,\r\n                                       child_sort,org_range,post_flag,post_time,diffPrc)");
            strSql.Append(" values (");
            strSql.Append("@softid,@sheet_no,@sheet_sort,@child_id,@cs_qty,@cost_prc,@add_range,\r\n                                       @child_sort,@org_range,@post_flag,@post_time,@diffPrc)");
            parameters = new SqlParameter[]{
					new SqlParameter("@softid", SqlDbType.Int,4),
					new SqlParameter("@sheet_no", SqlDbType.VarChar,20),
					new SqlParameter("@sheet_sort", SqlDbType.Int,4),
					new SqlParameter("@child_id", SqlDbType.Int,4),
					new SqlParameter("@cs_qty", SqlDbType.Decimal,13),
					new SqlParameter("@cost_prc", SqlDbType.Decimal,13),
					new SqlParameter("@add_range", SqlDbType.Decimal,13),
					new SqlParameter("@child_sort", SqlDbType.Int,4),
					new SqlParameter("@org_range", SqlDbType.Decimal,13),
					new SqlParameter("@post_flag", SqlDbType.VarChar,1),				
                    new SqlParameter("@post_time", SqlDbType.DateTime),
					new SqlParameter("@diffPrc", SqlDbType.Decimal,13)};     

        
            // sheet_sort and child_sort come from the arguments, not from the model, so the caller
            // sets the numbering. For example, Add(m, 3, 2) writes sheet_sort 3 and child_sort 2
            // whatever m.sheet_sort and m.child_sort hold.
            parameters[0].Value = modelcs.softid;
            parameters[1].Value = modelcs.sheet_no;
            parameters[2].Value = sheetSort;
            parameters[3].Value = modelcs.child_id;
            parameters[4].Value = modelcs.cs_qty;
            parameters[5].Value = modelcs.cost_prc;
            parameters[6].Value = modelcs.add_range;
            parameters[7].Value = DetailsSort;
            parameters[8].Value = modelcs.org_range;
            // A null post_flag is written as "0", so this method never passes null for that
            // column. post_time is passed exactly as the model holds it.
            parameters[9].Value = modelcs.post_flag == null ? "0" : modelcs.post_flag;
            parameters[10].Value = modelcs.post_time;
            parameters[11].Value = modelcs.diffprc;

            // The command is only built here and not executed, so nothing reaches the database
            // until the caller runs the returned CommandInfo.
            return new CommandInfo(strSql.ToStringEx(), parameters);
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public CommandInfo Add(pos_detailcs modelcs)
        {
            // This overload leaves post_flag and post_time out of the column list, so the inserted
            // row gets whatever the table gives those columns when no value is supplied.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into pos_detailcs(");
            strSql.Append("softid,sheet_no,sheet_sort,child_id,cs_qty,cost_prc,add_range,child_sort,org_range,diffPrc)");
            strSql.Append(" values (");
            strSql.Append("@softid,@sheet_no,@sheet_sort,@child_id,@cs_qty,@cost_prc,@add_range,@child_sort,@org_range,@diffPrc)");
            SqlParameter[] parameters = {
					new SqlParameter("@softid", SqlDbType.Int,4),
					new SqlParameter("@sheet_no", SqlDbType.VarChar,20),
					new SqlParameter("@sheet_sort", SqlDbType.Int,4),
					new SqlParameter("@child_id", SqlDbType.Int,4),
					new SqlParameter("@cs_qty", SqlDbType.Decimal,13),
					new SqlParameter("@cost_prc", SqlDbType.Decimal,13),
					new SqlParameter("@add_range", SqlDbType.Decimal,13),
					new SqlParameter("@child_sort", SqlDbType.Int,4),
                    new SqlParameter("@org_range", SqlDbType.Decimal,13),
					new SqlParameter("@diffPrc", SqlDbType.Decimal,13)
};
            // Unlike the first overload, both sort numbers are read from the model itself.
            parameters[0].Value = modelcs.softid;
            parameters[1].Value = modelcs.sheet_no;
            parameters[2].Value = modelcs.sheet_sort;
            parameters[3].Value = modelcs.child_id;
            parameters[4].Value = modelcs.cs_qty;
            parameters[5].Value = modelcs.cost_prc;
            parameters[6].Value = modelcs.add_range;
            parameters[7].Value = modelcs.child_sort;
            parameters[8].Value = modelcs.org_range;
            parameters[9].Value = modelcs.diffprc;

            return new CommandInfo(strSql.ToStringEx(), parameters);
        }

        /// <summary>
        /// 增加一条数据Back
        /// </summary>
        public CommandInfo Add(pos_detailcs modelcs, string sheetNoNew, int sheetSort, string[] ChildArray, string Child_sort)
        {
            // This overload writes the line under sheetNoNew instead of modelcs.sheet_no, and
            // takes sheet_sort from sheetSort.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into pos_detailcs(");
            strSql.Append("softid,sheet_no,sheet_sort,child_id,cs_qty,cost_prc,add_range,child_sort,org_range,post_flag,post_time,diffPrc)");
            strSql.Append(" values (");
            strSql.Append("@softid,@sheet_no,@sheet_sort,@child_id,@cs_qty,@cost_prc,@add_range,@child_sort,@org_range,@post_flag,@post_time,@diffPrc)");
            SqlParameter[] parameters = {
					    new SqlParameter("@softid", SqlDbType.Int,4),
					    new SqlParameter("@sheet_no", SqlDbType.VarChar,20),
					    new SqlParameter("@sheet_sort", SqlDbType.Int,4),
					    new SqlParameter("@child_id", SqlDbType.Int,4),
					    new SqlParameter("@cs_qty", SqlDbType.Decimal,13),
					    new SqlParameter("@cost_prc", SqlDbType.Decimal,13),
					    new SqlParameter("@add_range", SqlDbType.Decimal,13),
					    new SqlParameter("@child_sort", SqlDbType.Int,4),
					    new SqlParameter("@org_range", SqlDbType.Decimal,13),
					    new SqlParameter("@post_flag", SqlDbType.VarChar,1),				
					    new SqlParameter("@post_time", SqlDbType.DateTime),
					    new SqlParameter("@diffPrc", SqlDbType.Decimal,13)
};
            parameters[0].Value = modelcs.softid;
            parameters[1].Value = sheetNoNew;
            parameters[2].Value = sheetSort;
            parameters[3].Value = modelcs.child_id;
            parameters[4].Value = modelcs.cs_qty;
            parameters[5].Value = modelcs.cost_prc;
            parameters[6].Value = modelcs.add_range;
            // When ChildArray has at least two elements, child_sort is built as text: sheetSort
            // followed by ChildArray[1] left-padded with zeros to five characters. For example,
            // sheetSort 3 and ChildArray[1] "12" give "300012", which the Int-typed parameter
            // carries as 300012. Otherwise the Child_sort string is used as given.
            if (ChildArray != null && ChildArray.Length > 1)
            {
                parameters[7].Value = sheetSort + ChildArray[1].PadLeft(5, '0');
            }
            else
            {
                parameters[7].Value = Child_sort;
            }
            parameters[8].Value = modelcs.org_range;
            // A null post_flag becomes "0" here too, matching the first Add overload.
            parameters[9].Value = modelcs.post_flag == null ? "0" : modelcs.post_flag;
            parameters[10].Value = modelcs.post_time;
            parameters[11].Value = modelcs.diffprc;

            return new CommandInfo(strSql.ToStringEx(), parameters);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public CommandInfo Update(pos_detailcs model)
        {
            // Only add_range is changed. The model's other fields serve only to locate the row
            // through the five-column key.
            Utility.Log.WriteDebug(GetType(), "softid:" + model.softid.ToString());
            StringBuilder strSql = new StringBuilder();

            SqlParameter[] parameters = null;

            strSql.Append("update pos_detailcs set ");
            strSql.Append(" add_range=@add_range ");
            // This is the same five-column key used by the single-line Delete, so Update and
            // Delete address the same row for a given model.
            strSql.Append(" where softid=@softid and sheet_no=@sheet_no and sheet_sort=@sheet_sort \r\n                                        and child_id=@child_id and child_sort=@child_sort  ");
            parameters = new SqlParameter[]{
					new SqlParameter("@softid", SqlDbType.Int,4),
					new SqlParameter("@sheet_no", SqlDbType.VarChar,20),
					new SqlParameter("@sheet_sort", SqlDbType.Int,4),
					new SqlParameter("@add_range", SqlDbType.Decimal,13),
                    new SqlParameter("@child_id", SqlDbType.Int,4),
					new SqlParameter("@child_sort", SqlDbType.Int,4)
};
            // In the array, @add_range sits between the key parameters. SqlClient binds by name,
            // so this order only has to match the index assignments below, not the order of the
            // SQL text.
            parameters[0].Value = model.softid;
            parameters[1].Value = model.sheet_no;
            parameters[2].Value = model.sheet_sort;
            parameters[3].Value = model.add_range;
            parameters[4].Value = model.child_id;
            parameters[5].Value = model.child_sort;

            return new CommandInfo(strSql.ToString(), parameters);
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public CommandInfo Delete(pos_detailcs modelcs)
        {
            Utility.Log.WriteDebug(GetType(), "softid:" + modelcs.softid.ToString());
            StringBuilder strSql = new StringBuilder();

            SqlParameter[] parameters = null;

            strSql.Append("delete from pos_detailcs ");
            // The key includes child_sort, so only one component line is deleted even when the
            // same item appears more than once under the order line.
            strSql.Append(" where softid=@softid and sheet_no=@sheet_no and sheet_sort=@sheet_sort and child_id=@child_id and child_sort=@child_sort ");
            parameters = new SqlParameter[]{
					new SqlParameter("@softid", SqlDbType.Int,4),
					new SqlParameter("@sheet_no", SqlDbType.VarChar,20),
					new SqlParameter("@sheet_sort", SqlDbType.Int,4),
					new SqlParameter("@child_id", SqlDbType.Int,4),
					new SqlParameter("@child_sort", SqlDbType.Int,4)
};
            parameters[0].Value = modelcs.softid;
            parameters[1].Value = modelcs.sheet_no;
            parameters[2].Value = modelcs.sheet_sort;
            parameters[3].Value = modelcs.child_id;
            parameters[4].Value = modelcs.child_sort;

            return new CommandInfo(strSql.ToString(), parameters);
        }

        /// <summary>
        /// 删除pos_detaics中softid, sheet_no的数据
        /// </summary>
        public CommandInfo Delete(int softid, string sheetNo)
        {
            // Unlike the model-based Delete, this removes every component line of the sheet for
            // that softid, across all sheet_sort values.
            SqlParameter[] parameters = {
					new SqlParameter("@softid", SqlDbType.Int,4),
					new SqlParameter("@sheet_no", SqlDbType.VarChar,20)};
            parameters[0].Value = softid;
            // A null sheetNo is sent as DBNull. Under the default ANSI_NULLS setting, "sheet_no =
            // NULL" is never true, so that call deletes no rows.
            parameters[1].Value = (object)sheetNo ?? DBNull.Value;
            return new CommandInfo("delete from pos_detailcs where softid=@softid and sheet_no=@sheet_no", parameters);
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public CommandInfo Back(pos_detailcs detailcs, string sheetNoRet)
        {
            // Back inserts a copy of the line under sheetNoRet with cs_qty, cost_prc, add_range
            // and org_range negated, so the new row offsets the original. For example, cs_qty 2.5
            // is written as -2.5. diffprc, both sort numbers and post_time are copied unchanged.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into pos_detailcs(");
            strSql.Append("softid,sheet_no,sheet_sort,child_id,cs_qty,cost_prc,add_range,child_sort,org_range,post_flag,post_time,diffPrc)");
            strSql.Append(" values (");
            strSql.Append("@softid,@sheet_no,@sheet_sort,@child_id,@cs_qty,@cost_prc,@add_range,@child_sort,@org_range,@post_flag,@post_time,@diffPrc)");
            SqlParameter[] parameters = {
					new SqlParameter("@softid", SqlDbType.Int,4),
					new SqlParameter("@sheet_no", SqlDbType.VarChar,20),
					new SqlParameter("@sheet_sort", SqlDbType.Int,4),
					new SqlParameter("@child_id", SqlDbType.Int,4),					
					new SqlParameter("@cs_qty", SqlDbType.Decimal,13),
					new SqlParameter("@cost_prc", SqlDbType.Decimal,13),
					new SqlParameter("@add_range", SqlDbType.Decimal,13),
					new SqlParameter("@child_sort", SqlDbType.Int,4),
                    new SqlParameter("@org_range", SqlDbType.Decimal,13),
					new SqlParameter("@post_flag", SqlDbType.VarChar,1),				
					new SqlParameter("@post_time", SqlDbType.DateTime),
					new SqlParameter("@diffPrc", SqlDbType.Decimal,13)
};
            parameters[0].Value = detailcs.softid;
            parameters[1].Value = sheetNoRet;
            parameters[2].Value = detailcs.sheet_sort;
            parameters[3].Value = detailcs.child_id;

            // The (decimal?) cast gives both branches of the conditional one type. A null amount
            // stays null instead of being negated.
            parameters[4].Value = detailcs.cs_qty == null ? (decimal?)null : -detailcs.cs_qty;
            parameters[5].Value = detailcs.cost_prc == null ? (decimal?)null : -detailcs.cost_prc;
            parameters[6].Value = detailcs.add_range == null ? (decimal?)null : -detailcs.add_range;
            parameters[7].Value = detailcs.child_sort;
            parameters[8].Value = detailcs.org_range == null ? (decimal?)null : -detailcs.org_range;
            // A null post_flag again becomes "0".
            parameters[9].Value = detailcs.post_flag == null ? "0" : detailcs.post_flag;
            parameters[10].Value = detailcs.post_time;
            parameters[11].Value = detailcs.diffprc;

            return new CommandInfo(strSql.ToStringEx(), parameters);
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        private DataTable GetDetailcssTable(int softid, string sheetNo, int sheet_sort)
        {
            // This helper is built from softid alone, while GetMaxChildSort also passes
            // UserClass.BillConnStr, so the two reads may use different connections.
            DbHelper db = new DbHelper(softid);
            StringBuilder strSql = new StringBuilder();
            // The inner join to bi_item drops any line whose child_id has no item row for the same
            // softid. The left join keeps only pos_reminder_flow rows with oper_type '01'.
            // Grouping them gives one row per sheet_no and sheet_sort, so the join cannot
            // duplicate a line. Item_Type is '01' when a matching flow row exists and null
            // otherwise. The flow's sheet_sort is matched against the line's child_sort, not
            // against its sheet_sort.
            strSql.Append("select b.print_flag,a.softid,a.sheet_no,a.sheet_sort,a.child_id,a.cs_qty,a.cost_prc,a.add_range,a.child_sort,a.diffPrc,b.item_name,b.item_barcode,b.unit_no,a.post_flag\r\n                                                ,a.post_time,c.oper_type as Item_Type ,a.org_range\r\n                                                from pos_detailcs a\r\n                                                inner join bi_item b on\r\n                                                a.softid=b.softid and a.child_id=b.item_id \r\n                                                left join (select sheet_no,sheet_sort,oper_type from pos_reminder_flow\r\n                                                where oper_type='01' group by sheet_no,sheet_sort,oper_type)  as c on\r\n                                                a.sheet_no=c.sheet_no\r\n                                                and a.child_sort=c.sheet_sort ");
            // Only lines of one order line are returned, sorted by child_sort so they come back in
            // their stored sequence.
            strSql.Append(" where a.softid=@softid and a.sheet_no=@sheet_no  and a.sheet_sort=@sheet_sort  order by child_sort");
            SqlParameter[] parameters = {
					new SqlParameter("@softid", SqlDbType.Int,4),
					new SqlParameter("@sheet_no", SqlDbType.VarChar,20),
					new SqlParameter("@sheet_sort", SqlDbType.Int,4)			};
            parameters[0].Value = softid;
            parameters[1].Value = sheetNo;
            parameters[2].Value = sheet_sort;
            return db.QueryTable(strSql.ToStringEx(), parameters);
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public List<pos_detailcs> Get(int softid, string sheetNo, int sheet_sort)
        {
            // null is returned only when the helper yields no table. An empty table still goes
            // through ToModel.
            DataTable dt = GetDetailcssTable(softid, sheetNo, sheet_sort);
            if (dt == null)
            {
                return null;
            }
            return ToModel(dt);
        }

        ///<summary>
        ///获取明细行的最大序号
        ///</summary>
        public int GetMaxChildSort(int softid, string sheetNo, int sheetSort)
        {
            // The maximum is taken over the component lines of one order line only. When none
            // match, MAX produces NULL, and that value reaches Utils.ToIntEx through GetSingle.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select max(child_sort) from pos_detailcs ");
            strSql.Append(" where softid=@softid and sheet_no=@sheet_no and sheet_sort=@sheet_sort ");
            SqlParameter[] parameters = {
					new SqlParameter("@softid", SqlDbType.Int,4),
					new SqlParameter("@sheet_no", SqlDbType.VarChar,20),
					new SqlParameter("@sheet_sort", SqlDbType.Int,4)			};
            parameters[0].Value = softid;
            parameters[1].Value = sheetNo;
            parameters[2].Value = sheetSort;
            // This read runs immediately, unlike the insert, update and delete methods, which only
            // return commands.
            DbHelper db = new DbHelper(softid, UserClass.BillConnStr);
            return Utils.ToIntEx(db.GetSingle(strSql.ToStringEx(), parameters));
        }

        #endregion  ExtensionMethod
    }
}
