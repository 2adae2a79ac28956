/*
 * Prepares and reads the table records attached to a sale sheet in pos_saledesk. Add and Back do
 * not touch the database: each fills twenty positional parameters and returns a CommandInfo for
 * the caller to execute. Back writes a sign-reversed copy of an existing record under a refund
 * sheet number. Exist and the single-record Get consult both pos_saledesk and pos_saledesk_bak, so
 * a sheet found in either table is seen. The list Get reads pos_v_saledesk for one company code.
 * String arguments pass through Escape before being concatenated into SQL, while integer softid
 * values are inserted as plain numbers.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using MILELOR.DBUtility;
using MILELOR.Utility;
using MySql.Data.MySqlClient;
using MILELOR.Food.Model;
using MILELOR.Food.DAL.Interface;
using MILELOR.Food.DAL.ConvertToModel;
 

namespace MILELOR.Food.DAL.PosSale
{
    public class SaleDeskManager : PosSaleDeskCommon, ISaleDeskManager
    {
        #region 接口实现

        /// <summary>
        /// 添加餐台记录，默认状态 FC
        /// </summary>
        /// <returns></returns>
        public CommandInfo Add(pos_saledesk param, String desk_status="FC")
        {
            // The column list and the VALUES list must keep the same order and count as the
            // parameters array below; the \r\n and spaces inside these strings are only whitespace
            // in the SQL text.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into pos_saledesk(");
            strSql.Append("softid,sheet_no,dr_no,man_nums,desk_status,cash_total,service_amt,\r\n                    mincons_amt,cover_amt,main_flag,olddr_no,tmpdr_name,desk_date,service_pirce,cover_pirce,overmoney_amt\r\n                    ,overmoney_org_amt,service_org_amt,mincons_org_amt,cover_org_amt)");
            strSql.Append(" values (");
            strSql.Append("@softid,@sheet_no,@dr_no,@man_nums,@desk_status,@cash_total,\r\n                    @service_amt,@mincons_amt,@cover_amt,@main_flag,@olddr_no,@tmpdr_name,@desk_date,\r\n                    @service_pirce,@cover_pirce,@overmoney_amt,@overmoney_org_amt,@service_org_amt,@mincons_org_amt,@cover_org_amt)");
            // Values are assigned by array index below, so inserting an entry here shifts every
            // later parameters[i] assignment.
            MySqlParameter[] parameters = {
					new MySqlParameter("@softid", MySqlDbType.Int32,4),
					new MySqlParameter("@sheet_no", MySqlDbType.VarChar,20),
					new MySqlParameter("@dr_no", MySqlDbType.VarChar,10),
					new MySqlParameter("@man_nums", MySqlDbType.Int32,4),
					new MySqlParameter("@desk_status", MySqlDbType.VarChar,2),
					new MySqlParameter("@cash_total", MySqlDbType.Decimal,13),
					new MySqlParameter("@service_amt", MySqlDbType.Decimal,13),
					new MySqlParameter("@mincons_amt", MySqlDbType.Decimal,13),
					new MySqlParameter("@cover_amt", MySqlDbType.Decimal,13),
					new MySqlParameter("@main_flag", MySqlDbType.VarChar,1),
					new MySqlParameter("@olddr_no", MySqlDbType.VarChar,10),
					new MySqlParameter("@tmpdr_name", MySqlDbType.VarChar,50),
					new MySqlParameter("@desk_date", MySqlDbType.DateTime),
                    new MySqlParameter("@service_pirce", MySqlDbType.Decimal,13),
                    new MySqlParameter("@cover_pirce", MySqlDbType.Decimal,13),
                    new MySqlParameter("@overmoney_amt", MySqlDbType.Decimal,13),
                    new MySqlParameter("@overmoney_org_amt", MySqlDbType.Decimal,13),
                    new MySqlParameter("@service_org_amt", MySqlDbType.Decimal,13),
                    new MySqlParameter("@mincons_org_amt", MySqlDbType.Decimal,13),
                    new MySqlParameter("@cover_org_amt", MySqlDbType.Decimal,13)};

            parameters[0].Value = param.softid;
            parameters[1].Value = param.sheet_no;
            parameters[2].Value = param.dr_no;
            parameters[3].Value = param.man_nums;
            // desk_status comes from the argument, not from param, so any status already on the
            // model is ignored and "FC" is used unless the caller passes another.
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

            // The statement is only packaged here; nothing is inserted until the caller executes
            // the returned CommandInfo.
            return new CommandInfo(parameters, strSql.ToString());
        }
        /// <summary>
        /// 创建退单的餐台记录
        /// </summary>
        /// <param name="saleDesk"></param>
        /// <param name="sheetNoRet"></param>
        public CommandInfo Back(pos_saledesk saleDesk, string sheetNoRet)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into pos_saledesk(");
            strSql.Append("softid,sheet_no,dr_no,man_nums,desk_status,cash_total,service_amt,\r\n                                mincons_amt,cover_amt,main_flag,olddr_no,tmpdr_name,desk_date,service_pirce,cover_pirce,overmoney_amt\r\n                                ,overmoney_org_amt,service_org_amt,mincons_org_amt,cover_org_amt)");
            strSql.Append(" values (");
            strSql.Append("@softid,@sheet_no,@dr_no,@man_nums,@desk_status,@cash_total,@service_amt,\r\n                                @mincons_amt,@cover_amt,@main_flag,@olddr_no,@tmpdr_name,@desk_date,@service_pirce,@cover_pirce,\r\n                                @overmoney_amt,@overmoney_org_amt,@service_org_amt,@mincons_org_amt,@cover_org_amt)");
            MySqlParameter[] parameters = {
					new MySqlParameter("@softid", MySqlDbType.Int32,4),
					new MySqlParameter("@sheet_no", MySqlDbType.VarChar,20),
					new MySqlParameter("@dr_no", MySqlDbType.VarChar,10),
					new MySqlParameter("@man_nums", MySqlDbType.Int32,4),
					new MySqlParameter("@desk_status", MySqlDbType.VarChar,2),
					new MySqlParameter("@cash_total", MySqlDbType.Decimal,13),
					new MySqlParameter("@service_amt", MySqlDbType.Decimal,13),
					new MySqlParameter("@mincons_amt", MySqlDbType.Decimal,13),
					new MySqlParameter("@cover_amt", MySqlDbType.Decimal,13),
					new MySqlParameter("@main_flag", MySqlDbType.VarChar,1),
					new MySqlParameter("@olddr_no", MySqlDbType.VarChar,10),
					new MySqlParameter("@tmpdr_name", MySqlDbType.VarChar,50),
					new MySqlParameter("@desk_date", MySqlDbType.DateTime),
                                        new MySqlParameter("@service_pirce", MySqlDbType.Decimal,13),
                    new MySqlParameter("@cover_pirce", MySqlDbType.Decimal,13),
                    new MySqlParameter("@overmoney_amt", MySqlDbType.Decimal,13),
                    new MySqlParameter("@overmoney_org_amt", MySqlDbType.Decimal,13),
                    new MySqlParameter("@service_org_amt", MySqlDbType.Decimal,13),
                    new MySqlParameter("@mincons_org_amt", MySqlDbType.Decimal,13),
                    new MySqlParameter("@cover_org_amt", MySqlDbType.Decimal,13)};

            parameters[0].Value = saleDesk.softid;
            // The new record takes the refund sheet number but keeps the original's table number,
            // guest count, flags, names and date.
            parameters[1].Value = sheetNoRet;
            parameters[2].Value = saleDesk.dr_no;
            parameters[3].Value = saleDesk.man_nums;
            // The status is fixed to "FC" whatever the original record's status was.
            parameters[4].Value = "FC";
            // Every money field is negated so the refund record cancels the original when the two
            // are summed; for example, cash_total 120.50 and service_amt 12.00 become -120.50 and
            // -12.00. man_nums is copied unchanged.
            parameters[5].Value = -saleDesk.cash_total;
            parameters[6].Value = -saleDesk.service_amt;
            parameters[7].Value = -saleDesk.mincons_amt;
            parameters[8].Value = -saleDesk.cover_amt;
            parameters[9].Value = saleDesk.main_flag;
            parameters[10].Value = saleDesk.olddr_no;
            parameters[11].Value = saleDesk.tmpdr_name;
            parameters[12].Value = saleDesk.desk_date;
            parameters[13].Value = -saleDesk.service_pirce;
            parameters[14].Value = -saleDesk.cover_pirce;
            parameters[15].Value = -saleDesk.overmoney_amt;
            parameters[16].Value = -saleDesk.overmoney_org_amt;
            parameters[17].Value = -saleDesk.service_org_amt;
            parameters[18].Value = -saleDesk.mincons_org_amt;
            parameters[19].Value = -saleDesk.cover_org_amt;

            return new CommandInfo(parameters, strSql.ToString());

        }

        /// <summary>
        /// 判定指定餐台单号是否有效
        /// </summary>
        /// <param name="softid">公司代码</param>
        /// <param name="sheet_no">餐台单号</param>
        /// <returns></returns>
        public bool Exist(int? softid, String sheet_no)
        {
            bool isExist = false;
            // The Count(1) scalar is converted with Utils.ToIntEx and compared with 0, and the
            // _bak query below runs only when this one finds nothing.
            isExist = Utils.ToIntEx(DBHelperMySQL.GetSingle(
                    string.Format("select Count(1) from pos_saledesk where softid={0} and sheet_no='{1}'",
                    softid,Escape(sheet_no)))) > 0;

            //如果餐台数据不存在，查询历史表是否有数据
            if (!isExist)
            {
                isExist = Utils.ToIntEx(DBHelperMySQL.GetSingle(
                    string.Format("select Count(1) from pos_saledesk_bak where softid={0} and sheet_no='{1}'",
                    softid, Escape(sheet_no)))) > 0;
            }
            return isExist;
        }

        /// <summary>
        /// 按关键字获取餐台信息
        /// </summary>
        /// <param name="softid">公司代码</param>
        /// <param name="sheetNo">餐台单号</param>
        /// <returns></returns>
        public pos_saledesk Get(int softid, String sheetNo)
        {
            // This empty table is always replaced by one of the two query results below.
            DataTable dtDesk = new DataTable();
            string sql = "select * from pos_saledesk where  softid=" + softid.ToString() +
                "  and  sheet_no='" + Escape(sheetNo) + "'";
            // Both tables are always queried. The _bak rows replace the live rows whenever there
            // is at least one, even if pos_saledesk also holds rows for the sheet.
            DataTable dt = DBHelperMySQL.QueryTable(sql);

            string sqlBack = "select * from pos_saledesk_bak where  softid=" + softid.ToString() +
                "  and  sheet_no='" + Escape(sheetNo) + "'";
            DataTable dtBack = DBHelperMySQL.QueryTable(sqlBack);
            if (dtBack != null && dtBack.Rows.Count > 0)
            {
                dtDesk = dtBack;
            }
            else
            {
                dtDesk = dt;
            }
            //转换字段
            dtDesk = DalCommand.ToFieldCHNName(dtDesk, softid, pubQueryModel.ColumnNameSystem);
            // The last mapped row is returned, or null when neither table holds the sheet.
            return ToModel(dtDesk).LastOrDefault();

        }

        /// <summary>
        /// 获取指定公司的餐台列表
        /// </summary>
        /// <param name="softid">公司代码</param>
        /// <returns></returns>
        public List<pos_saledesk> Get(int softid)
        {
            // Unlike the single-record Get, this logs the company code at debug level, reads
            // pos_v_saledesk and does not consult the _bak table.
            Log.WriteDebug(GetType(), "softid:" + softid.ToString());
            string sql = "select * from pos_v_saledesk where  softid=" + softid.ToString();
            DataTable dt = DBHelperMySQL.QueryTable(sql);
            return ToModel(dt);
        }

        #endregion

        /// <summary>
        /// Null becomes an empty string before MySqlHelper.EscapeString escapes quotes and
        /// backslashes, keeping the value inside the quoted literal it is placed in.
        /// </summary>
        private static string Escape(string value)
        {
            return MySqlHelper.EscapeString(value ?? string.Empty);
        }
    }
}
