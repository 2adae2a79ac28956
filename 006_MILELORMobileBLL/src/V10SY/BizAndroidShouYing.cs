/*
 * Saves uploaded POS operator log entries and system operator log entries, and makes the other
 * IAndroidShouYing operations throw because they are not supported. Each log method checks every
 * entry and builds one parameterized INSERT per entry into a list of CommandInfo. It runs the
 * whole list in a single ExecuteSqlTran call only after every entry has passed the check. The
 * result reports success when that call returns a positive count. Otherwise it uses error code
 * A2003, which is also used when the list is empty.
 */
using System.Collections.Generic;
namespace MILELOR.Mobile.BLL.V10SY
{
    public class BizAndroidShouYing : IAndroidShouYing
    {
        /// <summary>
        /// Both log methods set this field just before casting it to int for sErrCode. Nothing
        /// reads it afterwards, so it carries no meaning between calls.
        /// </summary>
        private Model.ErrorCode errorEr;

        #region 实现

        /// <summary>
        /// 导入操作日志
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Model.Result AddOperatorLog(List<Model.pos_t_operator_logParam> param)
        {
            System.Text.StringBuilder strSql = null;
            Model.Result BResult = new Model.Result();
            BResult.bResult = false;
            System.Data.SqlClient.SqlParameter[] parameters = null;
            List<DBUtility.CommandInfo> sqllist = new List<DBUtility.CommandInfo>();
            // Entries are checked while the list is built, so a single null entry, or a softid
            // other than -2, rejects the whole batch before any SQL runs. A null list makes the
            // foreach throw NullReferenceException.
            foreach (Model.pos_t_operator_logParam model in param)
            {
                if (model == null || model.softid != -2)
                {
                    BResult.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return BResult;
                }

                // A new builder and a new parameter array are made for each entry, so each
                // CommandInfo keeps its own parameters rather than sharing one array that later
                // entries would overwrite.
                strSql = new System.Text.StringBuilder();
                strSql.Append("insert into pos_t_operator_log(");
                strSql.Append("casher_no,oper_date,power_man,oper_type,dj_no,jh,oper_text,other1,other2,other3,branch_no)");
                strSql.Append(" values (");
                strSql.Append("@casher_no,@oper_date,@power_man,@oper_type,@dj_no,@jh,@oper_text,@other1,@other2,@other3,@branch_no)");
                parameters = new System.Data.SqlClient.SqlParameter[]{					
					 new System.Data.SqlClient.SqlParameter("@casher_no",System.Data.SqlDbType.VarChar,4),
					 new System.Data.SqlClient.SqlParameter("@oper_date",System.Data.SqlDbType.DateTime),
					 new System.Data.SqlClient.SqlParameter("@power_man",System.Data.SqlDbType.VarChar,4),
					 new System.Data.SqlClient.SqlParameter("@oper_type",System.Data.SqlDbType.VarChar,2),
					 new System.Data.SqlClient.SqlParameter("@dj_no",System.Data.SqlDbType.VarChar,16),
					 new System.Data.SqlClient.SqlParameter("@jh",System.Data.SqlDbType.VarChar,6),
					 new System.Data.SqlClient.SqlParameter("@oper_text",System.Data.SqlDbType.VarChar,250),
					 new System.Data.SqlClient.SqlParameter("@other1",System.Data.SqlDbType.VarChar,250),
					 new System.Data.SqlClient.SqlParameter("@other2",System.Data.SqlDbType.VarChar,250),
					 new System.Data.SqlClient.SqlParameter("@other3",System.Data.SqlDbType.VarChar,250),
					 new System.Data.SqlClient.SqlParameter("@branch_no",System.Data.SqlDbType.VarChar,6)          
		 
                };
                // Values are assigned by index, so this order must stay in step with the parameter
                // array above. For example, index 5 is @jh and index 10 is @branch_no.
                parameters[0].Value = model.casher_no;
                parameters[1].Value = model.oper_date;
                parameters[2].Value = model.power_man;
                parameters[3].Value = model.oper_type;
                parameters[4].Value = model.dj_no;
                parameters[5].Value = model.jh;
                parameters[6].Value = model.oper_text;
                parameters[7].Value = model.other1;
                parameters[8].Value = model.other2;
                parameters[9].Value = model.other3;
                parameters[10].Value = model.branch_no;
                sqllist.Add(new DBUtility.CommandInfo(strSql.ToString(), parameters));

            }

            // An empty input list produces no commands and returns A2003 with the message that the
            // log was not uploaded.
            if (sqllist.Count <= 0)
            {
                BResult.errMsg = "操作日志未上传";
                errorEr = Model.ErrorCode.A2003;
                BResult.sErrCode = Utility.UtilityHandler.ToStringEx((int)errorEr);
                return BResult;
            }


            // All inserts run in one transaction call, and its returned count decides success. A
            // count of 0 or less is reported as an upload failure with A2003.
            int brnum = DBUtility.DbHelperSQL.ExecuteSqlTran(sqllist);
            if (brnum > 0)
            {
                BResult.bResult = true;
                BResult.errMsg = "成功";
            }
            else
            {
                BResult.errMsg = "操作日志上传失败";
                errorEr = Model.ErrorCode.A2003;
                BResult.sErrCode = Utility.UtilityHandler.ToStringEx((int)errorEr);
            }

            return BResult;
        }

        /// <summary>
        /// 导入操作日志
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Model.Result AddSysOperatorLog(List<Model.sys_t_operator_logParam> param)
        {
            System.Text.StringBuilder strSql = null;
            Model.Result BResult = new Model.Result();
            BResult.bResult = false;
            System.Data.SqlClient.SqlParameter[] parameters = null;
            List<DBUtility.CommandInfo> sqllist = new List<DBUtility.CommandInfo>();
            foreach (Model.sys_t_operator_logParam model in param)
            {
                // The rule is the same as for POS logs: any null entry, or a softid other than -2,
                // rejects the whole batch before any insert runs.
                if (model == null || model.softid != -2)
                {
                    BResult.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return BResult;
                }

                strSql = new System.Text.StringBuilder();
                strSql.Append("insert into sys_t_operator_log(oper_id,computer_name,[description],memo,branch_no,oper_date,module_name) ");
                strSql.Append("values(@oper_id,@computer_name,@description,@memo,@branch_no,@oper_date,@module_name) ");
                // @description is declared as Text with no length. The other string parameters
                // have fixed VarChar sizes.
                parameters = new System.Data.SqlClient.SqlParameter[]{					
					 new System.Data.SqlClient.SqlParameter("@oper_id",System.Data.SqlDbType.VarChar,4),
					 new System.Data.SqlClient.SqlParameter("@computer_name",System.Data.SqlDbType.VarChar,20),
					 new System.Data.SqlClient.SqlParameter("@description",System.Data.SqlDbType.Text),
					 new System.Data.SqlClient.SqlParameter("@memo",System.Data.SqlDbType.VarChar,60),
					 new System.Data.SqlClient.SqlParameter("@branch_no",System.Data.SqlDbType.VarChar,6),
					 new System.Data.SqlClient.SqlParameter("@oper_date",System.Data.SqlDbType.DateTime),
					 new System.Data.SqlClient.SqlParameter("@module_name",System.Data.SqlDbType.VarChar,20)
                };
                parameters[0].Value = model.oper_id;
                parameters[1].Value = model.computer_name;
                parameters[2].Value = model.description;
                parameters[3].Value = model.memo;
                parameters[4].Value = model.branch_no;
                parameters[5].Value = model.oper_date;
                parameters[6].Value = model.module_name;
                sqllist.Add(new DBUtility.CommandInfo(strSql.ToString(), parameters));

            }

            if (sqllist.Count <= 0)
            {
                BResult.errMsg = "操作日志未上传";
                errorEr = Model.ErrorCode.A2003;
                BResult.sErrCode = Utility.UtilityHandler.ToStringEx((int)errorEr);
                return BResult;
            }


            // The system log inserts also run in a single transaction call, with the same
            // positive-count test and the same A2003 failure code.
            int brnum = DBUtility.DbHelperSQL.ExecuteSqlTran(sqllist);
            if (brnum > 0)
            {
                BResult.bResult = true;
                BResult.errMsg = "成功";
            }
            else
            {
                BResult.errMsg = "操作日志上传失败";
                errorEr = Model.ErrorCode.A2003;
                BResult.sErrCode = Utility.UtilityHandler.ToStringEx((int)errorEr);
            }

            return BResult;
        }

        /// <summary>
        /// This override and the ones after it do no work. Calling any of them throws
        /// NotImplementedException with a message saying this version does not support the
        /// interface.
        /// </summary>
        public override Model.Result SelectSale(Model.biUpdata param)
        {
            throw new System.NotImplementedException("此版本不支持该接口");
        }

        public override Model.Result QianTaiSaleAdd(List<Model.QianTaiSaleParam> param, string key)
        {
            throw new System.NotImplementedException("此版本不支持该接口");
        }

        public override Model.Result DealAdd(List<Model.pos_t_deal_nowParam> param)
        {
            throw new System.NotImplementedException("此版本不支持该接口");
        }

        public override Model.SaveReturnResult PosAdd(List<Model.posUpdata> param)
        {
            throw new System.NotImplementedException("此版本不支持该接口");
        }

        public override Model.Result PdAdd(List<Model.pdUpdata> param)
        {
            throw new System.NotImplementedException("此版本不支持该接口");
        }

        public override Model.Result SelectPosMaxFlow(Model.jhParam param)
        {
            throw new System.NotImplementedException("此版本不支持该接口");
        }

        public override Model.Result QianTaiGuaDanSaleAdd(Model.QianTaiGuaDanSaleParam models)
        {
            throw new System.NotImplementedException("此版本不支持该接口");
        }

        public override Model.Result QianTaiGuaDanSaleUpdate(Model.QianTaiGuaDanSaleParam up)
        {
            throw new System.NotImplementedException("此版本不支持该接口");
        }

        public override Model.Result QianTaiVipSaleAdd(List<Model.QianTaiSaleParam> models)
        {
            throw new System.NotImplementedException("此版本不支持该接口");
        }

        public override Model.Result QianTaiSaleAddByTY(List<Model.QianTaiSaleParam> models, string key)
        {
            // Unlike the other unsupported overrides, this one throws NotImplementedException
            // without a message.
            throw new System.NotImplementedException();
        }

        #endregion


    }
}
