/*
 * Records VIP member flow (ledger) rows in vip_flow, applies their integral and stored-value
 * effects to vip_info, and reads those rows back. Add builds a list of CommandInfo entries in a
 * fixed order and hands the whole list to ExecuteSqlTran in one call, so nothing is written until
 * every command is queued. Flow ids come from SrvCommand.GetAutoKey, and an UpdateFlowId command
 * is queued after each insert. isPay and GetVipIntegral query by sheet_no and jh_no.
 * GetVipFlowInfo maps rows to vip_flowParam objects through GetList and wraps the outcome in a
 * PageQueryResult.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using MILELOR.DBUtility;
using MILELOR.Food.Model;
using System.Collections.Generic;
using MILELOR.Utility;

namespace MILELOR.Food.DAL.VipInfo
{
    /// <summary>
    /// 数据访问类:DalVipFlow
    /// </summary>
    public class DalVipFlow : VipFlowCommon,IDalVipFlow
    {

        /// <summary>
        ///  得到最大ID
        /// </summary>
        public int GetMaxFlow(int softid)
        {
            // Returns one more than the largest flow_id for the softid. softid is an int, so the
            // concatenated text can only hold digits and a sign.
            string sql = "select max( isnull(flow_id,0))+1 from vip_flow where softid=" + softid;
            DbHelper dbHelper = new DbHelper(softid);
            return dbHelper.GetSingle(sql).ToIntEx();
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public void Add(vip_flowParam model)
        {
            StringBuilder sql = new StringBuilder();
            SqlParameter[] arParams = null;
            CommandInfo cmdInfo = null;
            List<CommandInfo> lstCmdInfo = new List<CommandInfo>();

            // The four amounts are set to 0 when null. From here on the comparisons and parameter
            // values never see null, and the caller's model is changed in place.
            model.vip_integral = model.vip_integral == null ? 0 : model.vip_integral;
            model.vip_amt = model.vip_amt == null ? 0 : model.vip_amt;
            model.give_cash = model.give_cash == null ? 0 : model.give_cash;
            model.spare_cash = model.spare_cash == null ? 0 : model.spare_cash;

            // One is subtracted here because every insert below uses ++maxId. The first row
            // therefore gets the exact key returned: if GetAutoKey returns 500, the rows get 500,
            // 501 and 502 in order.
            int maxId = SrvCommand.GetAutoKey(model.softid, "vip_flow")-1;

            sql.Append("insert into vip_flow(");
            sql.Append("softid,flow_id,vip_no,branch_no,jh_no,oper_date,oper_id,oper_type,vip_integral,vip_amt,spare_cash,sheet_no,oper_txt,pay_way,pub_banch)");
            sql.Append(" values (");
            sql.Append("@softid,@flow_id,@vip_no,@branch_no,@jh_no,@oper_date,@oper_id,@oper_type,@vip_integral,@vip_amt,@spare_cash,@sheet_no,@oper_txt,@pay_way,@pub_banch)");
            arParams = new[]{
					new SqlParameter("@softid", SqlDbType.Int,4),
					new SqlParameter("@flow_id", SqlDbType.Int,4),
					new SqlParameter("@vip_no", SqlDbType.VarChar,30),
					new SqlParameter("@branch_no", SqlDbType.VarChar,6),
					new SqlParameter("@jh_no", SqlDbType.VarChar,2),
					new SqlParameter("@oper_date", SqlDbType.DateTime),
					new SqlParameter("@oper_id", SqlDbType.VarChar,4),
					new SqlParameter("@oper_type", SqlDbType.VarChar,2),
					new SqlParameter("@vip_integral", SqlDbType.Decimal,13),
					new SqlParameter("@vip_amt", SqlDbType.Decimal,13),
					new SqlParameter("@spare_cash", SqlDbType.Decimal,13),
					new SqlParameter("@sheet_no", SqlDbType.VarChar,20),
					new SqlParameter("@oper_txt", SqlDbType.VarChar,200),
					new SqlParameter("@pay_way", SqlDbType.VarChar,3),    
                    new SqlParameter("@pub_banch", SqlDbType.VarChar,6) 
                                  
              };
            arParams[0].Value = model.softid;
			// Pre-increment gives this first row the value GetAutoKey returned.
			arParams[1].Value = ++maxId;
			arParams[2].Value = model.vip_no;
			arParams[3].Value = model.branch_no;
			arParams[4].Value = model.jh_no;
			// Each row stamps the application server's current time, not the database's, and each
			// insert reads the clock separately.
			arParams[5].Value = DateTime.Now;
			arParams[6].Value = model.oper_id;
			arParams[7].Value = model.oper_type;
			arParams[8].Value = model.vip_integral;
			arParams[9].Value = model.vip_amt;
			arParams[10].Value = model.spare_cash;
			arParams[11].Value = model.sheet_no;
			arParams[12].Value = model.oper_txt;
			arParams[13].Value = model.pay_way;
			arParams[14].Value = model.pub_banch;
           

            // This first row carries the caller's own oper_type and amounts. It omits give_cash,
            // so that column takes whatever the table supplies.
            cmdInfo = new CommandInfo(sql.ToStringEx(), arParams);
            lstCmdInfo.Add(cmdInfo);

            // The command from UpdateFlowId is queued right after the insert that used an id. Each
            // of the up to three inserts has its own such command.
            cmdInfo = new CommandInfo();//更新流水号
            cmdInfo = SrvCommand.UpdateFlowId(model.softid, "vip_flow");
            lstCmdInfo.Add(cmdInfo);


            sql = new StringBuilder();
			// The integral update is always queued, even when vip_integral is 0. isnull makes a
			// NULL balance act as 0 before adding.
			sql.Append("update vip_info set vip_integral=isnull(vip_integral,0)+@vip_integral");
			sql.Append(" where softid=@softid and vip_no=@vip_no");
			arParams = new[]{
					new SqlParameter("@softid", SqlDbType.Int,4), 
					new SqlParameter("@vip_no", SqlDbType.VarChar,30),
					new SqlParameter("@vip_integral", SqlDbType.Decimal)
              };
			arParams[0].Value = model.softid;
			arParams[1].Value = model.vip_no;
			arParams[2].Value = model.vip_integral;   
           
            cmdInfo = new CommandInfo(sql.ToStringEx(), arParams);
            lstCmdInfo.Add(cmdInfo);

            // Any nonzero stored-value field enters this block. With all three at 0, only the
            // first insert and the integral update are run.
            if (model.spare_cash != 0 || model.give_cash != 0 || model.vip_amt != 0)
            {
                // With oper_type "70" the two extra flow rows are skipped, but the spare_amt
                // update after this if still runs. For example, spare_cash -50 with type "70"
                // writes one flow row and lowers spare_amt by 50.
                if (model.oper_type != "70")//消费时不更新
                {
                   

                    sql = new StringBuilder();

                    sql.Append("insert into vip_flow(");
                    sql.Append("softid,flow_id,vip_no,branch_no,jh_no,oper_date,oper_id,oper_type,vip_integral,vip_amt,spare_cash,sheet_no,oper_txt,pay_way,pub_banch)");
                    sql.Append(" values (");
                    sql.Append("@softid,@flow_id,@vip_no,@branch_no,@jh_no,@oper_date,@oper_id,@oper_type,@vip_integral,@vip_amt,@spare_cash,@sheet_no,@oper_txt,@pay_way,@pub_banch)");
                    arParams = new[]{
					        new SqlParameter("@softid", SqlDbType.Int,4),
					        new SqlParameter("@flow_id", SqlDbType.Int,4),
					        new SqlParameter("@vip_no", SqlDbType.VarChar,30),
					        new SqlParameter("@branch_no", SqlDbType.VarChar,6),
					        new SqlParameter("@jh_no", SqlDbType.VarChar,2),
					        new SqlParameter("@oper_date", SqlDbType.DateTime),
					        new SqlParameter("@oper_id", SqlDbType.VarChar,4),
					        new SqlParameter("@oper_type", SqlDbType.VarChar,2),
					        new SqlParameter("@vip_integral", SqlDbType.Decimal,13),
					        new SqlParameter("@vip_amt", SqlDbType.Decimal,13),
					        new SqlParameter("@spare_cash", SqlDbType.Decimal,13),
					        new SqlParameter("@sheet_no", SqlDbType.VarChar,20),
					        new SqlParameter("@oper_txt", SqlDbType.VarChar,200),
					        new SqlParameter("@pay_way", SqlDbType.VarChar,3),     
                            new SqlParameter("@pub_banch", SqlDbType.VarChar,6)     

                  };
                    arParams[0].Value = model.softid;
                    arParams[1].Value = ++maxId;
                    arParams[2].Value = model.vip_no;
                    arParams[3].Value = model.branch_no;
                    arParams[4].Value = model.jh_no;
                    arParams[5].Value = DateTime.Now;
                    arParams[6].Value = model.oper_id;
                    // The second row records the stored-value part under its own fixed type "30",
                    // with integral and amount set to 0 and only spare_cash carried over.
                    arParams[7].Value = "30"; //充值 
                    arParams[8].Value = 0;
                    arParams[9].Value = 0;
                    arParams[10].Value = model.spare_cash;
                    arParams[11].Value = model.sheet_no;
                    arParams[12].Value = model.oper_txt;
                    arParams[13].Value = model.pay_way;
                    arParams[14].Value = model.pub_banch;
                    

                    cmdInfo = new CommandInfo(sql.ToStringEx(), arParams);
                    lstCmdInfo.Add(cmdInfo);

                    cmdInfo = new CommandInfo();//更新流水号
                    cmdInfo = SrvCommand.UpdateFlowId(model.softid, "vip_flow");
                    lstCmdInfo.Add(cmdInfo);

                    
                    // A third row is written only when give_cash is nonzero. For example,
                    // spare_cash 100 and give_cash 20 with type "10" produce rows of type "10",
                    // "30" and "80".
                    if (model.give_cash != null && model.give_cash != 0)
                    {

                        sql = new StringBuilder();

                        // The caller's model.oper_txt is overwritten here, so the text also stays
                        // on the model after Add returns.
                        model.oper_txt = string.Format("会员{0}储值加减{1},赠送{2}", model.vip_no, model.spare_cash, model.give_cash);
                        sql.Append("insert into vip_flow(");
                        sql.Append("softid,flow_id,vip_no,branch_no,jh_no,oper_date,oper_id,oper_type,vip_integral,vip_amt,spare_cash,sheet_no,oper_txt,pay_way,pub_banch,give_cash)");
                        sql.Append(" values (");
                        sql.Append("@softid,@flow_id,@vip_no,@branch_no,@jh_no,@oper_date,@oper_id,@oper_type,@vip_integral,@vip_amt,@spare_cash,@sheet_no,@oper_txt,@pay_way,@pub_banch,@give_cash)");
                        arParams = new[]{
					            new SqlParameter("@softid", SqlDbType.Int,4),
					            new SqlParameter("@flow_id", SqlDbType.Int,4),
					            new SqlParameter("@vip_no", SqlDbType.VarChar,30),
					            new SqlParameter("@branch_no", SqlDbType.VarChar,6),
					            new SqlParameter("@jh_no", SqlDbType.VarChar,2),
					            new SqlParameter("@oper_date", SqlDbType.DateTime),
					            new SqlParameter("@oper_id", SqlDbType.VarChar,4),
					            new SqlParameter("@oper_type", SqlDbType.VarChar,2),
					            new SqlParameter("@vip_integral", SqlDbType.Decimal,13),
					            new SqlParameter("@vip_amt", SqlDbType.Decimal,13),
					            new SqlParameter("@spare_cash", SqlDbType.Decimal,13),
					            new SqlParameter("@sheet_no", SqlDbType.VarChar,20),
					            new SqlParameter("@oper_txt", SqlDbType.VarChar,200),
					            new SqlParameter("@pay_way", SqlDbType.VarChar,3),     
                                new SqlParameter("@pub_banch", SqlDbType.VarChar,6),
                                new SqlParameter("@give_cash",SqlDbType.Decimal,13) 

                  };
                        arParams[0].Value = model.softid;
                        arParams[1].Value = ++maxId;
                        arParams[2].Value = model.vip_no;
                        arParams[3].Value = model.branch_no;
                        arParams[4].Value = model.jh_no;
                        arParams[5].Value = DateTime.Now;
                        arParams[6].Value = model.oper_id;
                        arParams[7].Value = "80"; //赠送 
                        arParams[8].Value = 0;
                        arParams[9].Value = 0;
                        // This row puts the gift amount into both spare_cash and give_cash, and
                        // its insert lists give_cash among its columns.
                        arParams[10].Value = model.give_cash;
                        arParams[11].Value = model.sheet_no;
                        arParams[12].Value = model.oper_txt;
                        arParams[13].Value = model.pay_way;
                        arParams[14].Value = model.pub_banch;
                        arParams[15].Value = model.give_cash;                    

                        cmdInfo = new CommandInfo(sql.ToStringEx(), arParams);
                        lstCmdInfo.Add(cmdInfo);

                        cmdInfo = new CommandInfo();//更新流水号
                        cmdInfo = SrvCommand.UpdateFlowId(model.softid, "vip_flow");
                        lstCmdInfo.Add(cmdInfo);

                    
                    }

                }

                sql = new StringBuilder();
                // Both amounts are added to the balance. For example, spare 100 plus give 20
                // raises spare_amt by 120, and a negative spare_cash lowers it.
                sql.Append("update vip_info set spare_amt=isnull(spare_amt,0)+@spare_cash +@give_cash ");
                sql.Append(" where softid=@softid and vip_no=@vip_no");
                arParams = new[]{
					    new SqlParameter("@softid", SqlDbType.Int,4), 
					    new SqlParameter("@vip_no", SqlDbType.VarChar,30),
					    new SqlParameter("@spare_cash", SqlDbType.Decimal),
                        new SqlParameter("@give_cash", SqlDbType.Decimal)
                        
                  };
                arParams[0].Value = model.softid;
                arParams[1].Value = model.vip_no;
                arParams[2].Value = model.spare_cash;
                arParams[3].Value = model.give_cash;
                cmdInfo = new CommandInfo(sql.ToStringEx(), arParams);
                lstCmdInfo.Add(cmdInfo);
            }

            // The list holds 3 to 9 commands by now and is sent in the order it was built, so each
            // id-update command follows its insert.
            DbHelper dbHelper = new DbHelper(model.softid);
            dbHelper.ExecuteSqlTran(lstCmdInfo);
        }
        //判断是否已经充值
        public bool isPay(int softid, string vipNo, string sheetNo,string operType,string jhNo,decimal spareCash)
        {
            // All six fields must match, spare_cash included. Callers must pass the same
            // oper_type, jh_no and amount used when the row was written.
            string sql = "select count(1) from vip_flow where softid=@softid and vip_no=@vip_no and sheet_no=@sheet_no and oper_type=@oper_type and jh_no=@jh_no  AND spare_cash=@spare_cash";
            SqlParameter[] parm = new SqlParameter[]
            {
                new SqlParameter("@softid",SqlDbType.Int,4),
                new SqlParameter("@vip_no",SqlDbType.VarChar,30),
                new SqlParameter("@sheet_no",SqlDbType.VarChar,20),
                new SqlParameter("@oper_type",SqlDbType.VarChar,2),
                new SqlParameter("@jh_no",SqlDbType.VarChar,2),
                new SqlParameter("@spare_cash",SqlDbType.Decimal)
            };

            parm[0].Value = softid;
            parm[1].Value = vipNo;
            parm[2].Value = sheetNo;
            parm[3].Value = operType;
            parm[4].Value = jhNo;
            parm[5].Value = spareCash;

            DbHelper db = new DbHelper(softid);
            // Any count above 0 gives true, so one matching row or several give the same answer.
            return db.GetSingle(sql, parm).ToIntEx() > 0;
        }

        


        /// <summary>
        /// 获取会员流水信息
        /// </summary>
        /// <returns></returns>
        public PageQueryResult<vip_flowParam> GetVipFlowInfo(int softid,string sheetNo,string operType)
        {

            // bResult stays false unless the query and the mapping both finish. On failure, errMsg
            // holds the numeric ErrorCode as text and LstResult is not set.
            PageQueryResult<vip_flowParam> result = new PageQueryResult<vip_flowParam>();
            result.bResult = false;
            ErrorCode errCode;
            try
            {
                StringBuilder strSql = new StringBuilder();
                DataTable dt;
                strSql.Append("select softid,flow_id,vip_no,branch_no,jh_no,oper_date,oper_id,oper_type,vip_integral,vip_amt,spare_cash,sheet_no,oper_txt,pay_way,pub_banch,give_cash from vip_flow ");
                // No vip_no filter is applied, so rows for every member on that sheet and
                // oper_type are returned.
                strSql.Append(" where softid = @softid and sheet_no = @sheet_no and oper_type = @oper_type;");
                SqlParameter[] parameters = {
                        new SqlParameter("@softid",SqlDbType.Int,11),
                        new SqlParameter("@sheet_no",SqlDbType.VarChar,30),
                        new SqlParameter("@oper_type",SqlDbType.VarChar,30)
			    };
                parameters[0].Value = softid;
                parameters[1].Value = sheetNo;
                parameters[2].Value = operType;
                DbHelper db = new DbHelper(softid);
                dt = db.QueryTable(strSql.ToString(), parameters);
                // GetList needs every column named in the select above; a missing column makes the
                // DataRow indexer throw, and that is caught as a general error.
                result.LstResult = GetList(dt);
                result.bResult = true;
                return result;
            }
            catch (SqlException se)
            {
                // SQL errors are logged and reported as DB_ERR_CONN whatever their actual cause.
                // Other exceptions fall through to SYS_ERR_OTHER below.
                Log.WriteLog(typeof(DalVipFlow), se);
                errCode = ErrorCode.DB_ERR_CONN;
                result.errMsg = ((int)errCode).ToString();
            }
            catch (Exception e)
            {
                Log.WriteLog(typeof(DalVipFlow), e);
                errCode = ErrorCode.SYS_ERR_OTHER;
                result.errMsg = ((int)errCode).ToString();
            }
            // Reached only after a caught exception, since the try block returns on success.
            return result;

        }


        /// <summary>
        /// 获取会员某单号某付款方式消费的积分
        /// </summary>
        /// <param name="vipNo"></param>
        /// <param name="sheetNo"></param>
        /// <param name="jhNo"></param>
        /// <returns></returns>
        public decimal GetVipIntegral(int softid, string vipNo, string sheetNo,string jhNo)
        {
            string sql;
            // The sum covers every oper_type for that member, sheet and jh_no, so type "30" and
            // "80" rows, which always carry 0 integral, do not change it.
            sql = "select Sum(vip_integral) from vip_flow where softid=@softid and vip_no=@vip_no and sheet_no=@sheet_no and jh_no=@jh_no  "; 

            SqlParameter[] param = 
            { 
                    new SqlParameter("@softid",SqlDbType.Int,4),
                    new SqlParameter("@vip_no",SqlDbType.VarChar,30),
                    new SqlParameter("@sheet_no",SqlDbType.VarChar,20),
                    new SqlParameter("@jh_no",SqlDbType.VarChar,2)
            };
            param[0].Value = softid;
            param[1].Value = vipNo;
            param[2].Value = sheetNo;
            param[3].Value = jhNo;

            DbHelper db = new DbHelper(softid);
            // With no matching rows, SUM gives NULL, and the value returned then depends on
            // ToDecimal.
            return db.GetSingle(sql, param).ToDecimal();
        }


        /// <summary>
        /// 对象实体绑定数据
        /// </summary>
        /// <returns></returns>
        public List<vip_flowParam> GetList(DataTable dt)
        {
            List<vip_flowParam> lstModel = new List<vip_flowParam>();

            // An empty table yields an empty list, never null.
            if (dt.Rows.Count > 0)
            {
                DataRow dr;
                for (int n = 0; n < dt.Rows.Count; n++)
                {
                    dr = dt.Rows[n];
                    vip_flowParam model = new vip_flowParam();
                    // softid and flow_id are assigned only when their text form is non-empty,
                    // otherwise they keep the model's default value.
                    if (dr["softid"] != null && dr["softid"].ToStringEx() != "")
                    {
                        model.softid = dr["softid"].ToIntEx();
                    }
                    if (dr["flow_id"] != null && dr["flow_id"].ToStringEx() != "")
                    {
                        model.flow_id = dr["flow_id"].ToIntEx();
                    }
                    if (dr["vip_no"] != null)
                    {
                        model.vip_no = dr["vip_no"].ToStringEx();
                    }
                    if (dr["branch_no"] != null)
                    {
                        model.branch_no = dr["branch_no"].ToStringEx();
                    }
                    if (dr["jh_no"] != null)
                    {
                        model.jh_no = dr["jh_no"].ToStringEx();
                    }
                    if (dr["oper_date"] != null)
                    {
                        model.oper_date = dr["oper_date"].ToDateTimeEx();
                    }
                    if (dr["oper_type"] != null)
                    {
                        model.oper_type = dr["oper_type"].ToStringEx();
                    }
                    if (dr["oper_id"] != null)
                    {
                        model.oper_id = dr["oper_id"].ToStringEx();
                    }
                    // Decimal columns are converted with ToDecimal, so NULL amounts become
                    // whatever that conversion yields.
                    if (dr["vip_integral"] != null)
                    {
                        model.vip_integral = dr["vip_integral"].ToDecimal();
                    }
                    if (dr["vip_amt"] != null)
                    {
                        model.vip_amt = dr["vip_amt"].ToDecimal();
                    }
                    if (dr["spare_cash"] != null)
                    {
                        model.spare_cash = dr["spare_cash"].ToDecimal();
                    }
                    if (dr["sheet_no"] != null)
                    {
                        model.sheet_no = dr["sheet_no"].ToStringEx();
                    }
                    if (dr["oper_txt"] != null)
                    {
                        model.oper_txt = dr["oper_txt"].ToStringEx();
                    }
                    if (dr["pay_way"] != null)
                    {
                        model.pay_way = dr["pay_way"].ToStringEx();
                    }
                    if (dr["pub_banch"] != null)
                    {
                        model.pub_banch = dr["pub_banch"].ToStringEx();
                    }
                    if (dr["give_cash"] != null)
                    {
                        model.give_cash = dr["give_cash"].ToDecimal();
                    }
                    // A model is added for every row, in the table's row order.
                    lstModel.Add(model);

                }
            }
            return lstModel;
        }
    }
}
