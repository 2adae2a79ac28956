/*
 * Builds parameterized insert commands for pos_saledesk table-order rows and reads those rows back
 * by store (softid) and sheet number. Add and Back do not touch the database; they return a
 * CommandInfo holding SQL text and parameters for a caller to execute. Add copies a model's fields
 * and takes the status as an argument, while Back writes a reversing copy of an existing row under
 * a return sheet number with its money fields negated. Exist and both Get overloads query directly
 * through a DbHelper created for the softid, putting the escaped sheet number into the SQL text,
 * and map results with the inherited ToModel.
 */
using MILELOR.DBUtility;
using MILELOR.Food.DAL.Interface;
using MILELOR.Food.Model;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;

namespace MILELOR.Food.DAL.ZalmeRia
{
    /// <summary>
    /// 餐台单据
    /// </summary>
    public class SaleDeskManager : PosSaleDeskCommon, ISaleDeskManager
    {
        /// <summary>
        /// Null stays null; otherwise the value is escaped before being put inside quotes in Exist
        /// and Get.
        /// </summary>
        private static string Escape(string value)
        {
            return value == null ? null : MySql.Data.MySqlClient.MySqlHelper.EscapeString(value);
        }
        /// <summary>
        /// 创建餐台单据
        /// </summary>
        /// <param name="param">餐位单据实体类</param>
        /// <param name="desk_status">餐台状态</param>
        /// <returns>CommandInfo</returns>
        public CommandInfo Add(pos_saledesk param, string desk_status = "FC")
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into pos_saledesk(");
            strSql.Append("softid,sheet_no,dr_no,man_nums,desk_status,cash_total,service_amt,\r\n                            mincons_amt,cover_amt,main_flag,olddr_no,tmpdr_name,desk_date,service_pirce,cover_pirce,overmoney_amt\r\n                            ,overmoney_org_amt,service_org_amt,mincons_org_amt,cover_org_amt)");
            strSql.Append(" values (");
            strSql.Append("@softid,@sheet_no,@dr_no,@man_nums,@desk_status,@cash_total,\r\n                            @service_amt,@mincons_amt,@cover_amt,@main_flag,@olddr_no,@tmpdr_name,@desk_date,\r\n                            @service_pirce,@cover_pirce,@overmoney_amt,@overmoney_org_amt,@service_org_amt,@mincons_org_amt,@cover_org_amt)");

            // Values are set below by array index, so parameters added, removed or reordered here
            // need matching changes to the parameters[n].Value lines.
            SqlParameter[] parameters = {
					new SqlParameter("@softid", SqlDbType.Int),
					new SqlParameter("@sheet_no", SqlDbType.VarChar,20),
					new SqlParameter("@dr_no", SqlDbType.VarChar,10),
					new SqlParameter("@man_nums", SqlDbType.Int),
					new SqlParameter("@desk_status", SqlDbType.VarChar,2),
					new SqlParameter("@cash_total", SqlDbType.Decimal,13),
					new SqlParameter("@service_amt", SqlDbType.Decimal,13),
					new SqlParameter("@mincons_amt", SqlDbType.Decimal,13),
					new SqlParameter("@cover_amt", SqlDbType.Decimal,13),
					new SqlParameter("@main_flag", SqlDbType.VarChar,1),
					new SqlParameter("@olddr_no", SqlDbType.VarChar,10),
					new SqlParameter("@tmpdr_name", SqlDbType.VarChar,50),
					new SqlParameter("@desk_date", SqlDbType.DateTime),
                    new SqlParameter("@service_pirce", SqlDbType.Decimal,13),
					new SqlParameter("@cover_pirce", SqlDbType.Decimal,13),
					new SqlParameter("@overmoney_amt", SqlDbType.Decimal,13),
                    new SqlParameter("@overmoney_org_amt", SqlDbType.Decimal,13),
                    new SqlParameter("@service_org_amt", SqlDbType.Decimal,13),
					new SqlParameter("@mincons_org_amt", SqlDbType.Decimal,13),
					new SqlParameter("@cover_org_amt", SqlDbType.Decimal,13)
            };
            parameters[0].Value = param.softid;
            parameters[1].Value = param.sheet_no;
            parameters[2].Value = param.dr_no;
            parameters[3].Value = param.man_nums;
            // Status comes from the desk_status argument (default "FC"), not from the model.
            parameters[4].Value = desk_status;
            parameters[5].Value = param.cash_total;
            parameters[6].Value = param.service_amt;
            parameters[7].Value = param.mincons_amt;
            parameters[8].Value = param.cover_amt;
            parameters[9].Value = param.main_flag;
            parameters[10].Value = param.olddr_no;
            parameters[11].Value = param.tmpdr_name;
            parameters[12].Value = param.desk_date;
            parameters[13].Value = param.service_pirce;
            parameters[14].Value = param.cover_pirce;
            parameters[15].Value = param.overmoney_amt;
            parameters[16].Value = param.overmoney_org_amt;
            parameters[17].Value = param.service_org_amt;
            parameters[18].Value = param.mincons_org_amt;
            parameters[19].Value = param.cover_org_amt;

            // Nothing runs here; the returned command carries the SQL and the filled parameters to
            // the caller.
            return new CommandInfo(strSql.ToString(), parameters);
        }

        /// <summary>
        /// 创建退餐位单据
        /// </summary>
        /// <param name="saleDesk">返回数据saleDesk</param>
        /// <param name="sheetNoRet">退号</param>
        /// <returns>CommandInfo</returns>
        public CommandInfo Back(pos_saledesk saleDesk, string sheetNoRet)
        {
            //餐台信息
            StringBuilder strSql = new StringBuilder();
            // Same column list and placeholders as Add, so a return row has the same shape as the
            // original.
            strSql.Append("insert into pos_saledesk(");
            strSql.Append("softid,sheet_no,dr_no,man_nums,desk_status,cash_total,service_amt,\r\n                                mincons_amt,cover_amt,main_flag,olddr_no,tmpdr_name,desk_date,service_pirce,cover_pirce,overmoney_amt\r\n                                ,overmoney_org_amt,service_org_amt,mincons_org_amt,cover_org_amt)");
            strSql.Append(" values (");
            strSql.Append("@softid,@sheet_no,@dr_no,@man_nums,@desk_status,@cash_total,@service_amt,\r\n                                @mincons_amt,@cover_amt,@main_flag,@olddr_no,@tmpdr_name,@desk_date,@service_pirce,@cover_pirce,\r\n                                @overmoney_amt,@overmoney_org_amt,@service_org_amt,@mincons_org_amt,@cover_org_amt)");

            SqlParameter[] parameters = {
					new SqlParameter("@softid", SqlDbType.Int),
					new SqlParameter("@sheet_no", SqlDbType.VarChar,20),
					new SqlParameter("@dr_no", SqlDbType.VarChar,10),
					new SqlParameter("@man_nums", SqlDbType.Int),
					new SqlParameter("@desk_status", SqlDbType.VarChar,2),
					new SqlParameter("@cash_total", SqlDbType.Decimal,13),
					new SqlParameter("@service_amt", SqlDbType.Decimal,13),
					new SqlParameter("@mincons_amt", SqlDbType.Decimal,13),
					new SqlParameter("@cover_amt", SqlDbType.Decimal,13),
					new SqlParameter("@main_flag", SqlDbType.VarChar,1),
					new SqlParameter("@olddr_no", SqlDbType.VarChar,10),
					new SqlParameter("@tmpdr_name", SqlDbType.VarChar,50),
					new SqlParameter("@desk_date", SqlDbType.DateTime),
                    new SqlParameter("@service_pirce", SqlDbType.Decimal,13),
					new SqlParameter("@cover_pirce", SqlDbType.Decimal,13),
					new SqlParameter("@overmoney_amt", SqlDbType.Decimal,13),
                    new SqlParameter("@overmoney_org_amt", SqlDbType.Decimal,13),
                    new SqlParameter("@service_org_amt", SqlDbType.Decimal,13),
					new SqlParameter("@mincons_org_amt", SqlDbType.Decimal,13),
					new SqlParameter("@cover_org_amt", SqlDbType.Decimal,13)				
            };
            parameters[0].Value = saleDesk.softid;
            // The new row gets the return sheet number; store, table number, flags, names and date
            // are copied unchanged.
            parameters[1].Value = sheetNoRet;
            parameters[2].Value = saleDesk.dr_no;
            parameters[3].Value = saleDesk.man_nums;
            // Status is always "FC" for the return row, whatever the original row held.
            parameters[4].Value = "FC";
            // Each amount is negated so the original and return rows sum to zero: a cash_total of
            // 120.50 is written as -120.50.
            parameters[5].Value = -saleDesk.cash_total;
            parameters[6].Value = -saleDesk.service_amt;
            parameters[7].Value = -saleDesk.mincons_amt;
            parameters[8].Value = -saleDesk.cover_amt;
            parameters[9].Value = saleDesk.main_flag;
            parameters[10].Value = saleDesk.olddr_no;
            parameters[11].Value = saleDesk.tmpdr_name;
            parameters[12].Value = saleDesk.desk_date;
            // The service and cover price fields are negated too, while man_nums is copied as is.
            parameters[13].Value = -saleDesk.service_pirce;
            parameters[14].Value = -saleDesk.cover_pirce;
            parameters[15].Value = -saleDesk.overmoney_amt;
            parameters[16].Value = -saleDesk.overmoney_org_amt;
            parameters[17].Value = -saleDesk.service_org_amt;
            parameters[18].Value = -saleDesk.mincons_org_amt;
            parameters[19].Value = -saleDesk.cover_org_amt;

            return new CommandInfo(strSql.ToString(), parameters);

        }

        /// <summary>
        /// 验证餐台单据是否已存在
        /// </summary>
        /// <param name="softid">店内码</param>
        /// <param name="sheet_no">单号</param>
        /// <returns>true 存在</returns>
        public bool Exist(int? softid, string sheet_no)
        {
            // The log call runs before softid.Value, which throws InvalidOperationException when
            // softid is null.
            Log.WriteDebug(this.GetType(), "softid:" + softid);
            // Counts matching rows, converts the scalar with Utils.ToIntEx and reports true for
            // any count above zero.
            return Utils.ToIntEx(new MILELOR.DBUtility.DbHelper(softid.Value).GetSingle(string.Format("select Count(1) from pos_saledesk where softid={0} and sheet_no='{1}'", softid, Escape(sheet_no)))) > 0;
        }

        public pos_saledesk Get(int softid, string sheetNo)
        {
            Log.WriteDebug(this.GetType(), "softid:" + softid);
            // This empty table is replaced by the query result on the next lines.
            DataTable dt = new DataTable();
            MILELOR.DBUtility.DbHelper db = new MILELOR.DBUtility.DbHelper(softid);
            string sql = "select * from pos_saledesk where  softid=" + softid + "  and  sheet_no='" + Escape(sheetNo) + "'";
            dt = db.QueryTable(sql);
            // Field names are converted with DalCommand.ToFieldCHNName before mapping, using the
            // posSaleDesk query model.
            dt = MILELOR.Food.DAL.DalCommand.ToFieldCHNName(dt, softid, MILELOR.Food.Model.pubQueryModel.posSaleDesk);
            // With several rows for the sheet, the last mapped one is returned; with none the
            // result is null.
            var model = ToModel(dt).LastOrDefault();
            return model;
        }

        /// <summary>
        /// 查询账单list
        /// </summary>
        /// <param name="softid">店内码</param>
        /// <returns>账单list</returns>
        public List<pos_saledesk> Get(int softid)
        {
            Log.WriteDebug(this.GetType(), "softid:" + softid);
            // Returns every pos_saledesk row of the store, with no filter on sheet or status.
            string sql = "select * from pos_saledesk where  softid=" + softid;
            DataTable dt = new MILELOR.DBUtility.DbHelper(softid).QueryTable(sql);
            return ToModel(dt);
        }
    }
}
