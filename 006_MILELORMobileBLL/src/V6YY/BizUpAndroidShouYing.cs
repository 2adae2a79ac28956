using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Reflection;
using System.Text;
using MILELOR.DBUtility;
using MILELOR.Mobile.Model;
using MILELOR.Utility;

namespace MILELOR.Mobile.BLL.V6YY
{
    /// <summary>
    /// 前台的销售、退销业务处理 V4.0结构版 of the 药店云版: the offline (处方) sale upload of the Android till
    /// ("offsaleup" of CashierService). Written from its caller BLUpAndroidShouYing and the upload models:
    /// each list of the upload is stored row by row in the table its model is named after, in one
    /// transaction; a sale whose master flow number is already stored is refused as a repeat.
    /// </summary>
    public class BizUpAndroidShouYing : IUpAndroidShouYing
    {
        public override Result QTOffSaleAddByTY(QianTaiSaleUpParam models)
        {
            Result result = new Result();
            result.bResult = false;
            result.errMsg = "失败";
            if (models.softid != -32)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            if (models.saleflowMaster == null || models.saleflowMaster.Count <= 0 || models.detail == null || models.detail.Count <= 0)
            {
                result.errMsg = "数据不能为空";
                return result;
            }

            List<repeatSheetNo> repeats = new List<repeatSheetNo>();
            foreach (pos_t_saleflow_master master in models.saleflowMaster)
            {
                int count = UtilityHandler.ToIntEx(DbHelperSQL.GetSingle("select count(1) from pos_t_saleflow_master where flow_no=@flow_no",
                    new SqlParameter("@flow_no", master.flow_no ?? string.Empty)));
                if (count > 0)
                {
                    repeats.Add(new repeatSheetNo() { sheet_no = master.flow_no, err_code = UtilityHandler.ToStringEx((int)ErrorCode.sheetNo_Repeat) });
                    Log.WriteDebug(typeof(BizUpAndroidShouYing), "单据重复，请勿重复上传：" + master.flow_no);
                }
            }
            if (repeats.Count > 0)
            {
                result.errMsg = "单据重复，请勿重复上传";
                result.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.sheetNo_Repeat);
                result.key = JsonHelp.ToString(repeats);
                return result;
            }

            List<CommandInfo> cmds = new List<CommandInfo>();
            AddRows(cmds, models.saleflowMaster, "pos_t_saleflow_master");
            AddRows(cmds, models.detail, "pos_t_saleflow");
            AddRows(cmds, models.detail_org, "pos_t_saleflow_org");
            AddRows(cmds, models.pay, "pos_t_payflow");
            AddRows(cmds, models.bwpay, "pos_t_bwpayflow");
            AddRows(cmds, models.retflow, "pos_t_retflow");
            if (DbHelperSQL.ExecuteSqlTranByUp(cmds) > 0)
            {
                result.bResult = true;
                result.errMsg = "上传成功！";
            }
            else
            {
                result.errMsg = "上传失败！";
            }
            return result;
        }

        /// <summary>
        /// One insert a row: the columns are the model's properties that hold a value.
        /// </summary>
        private static void AddRows<T>(List<CommandInfo> cmds, List<T> rows, string tableName)
        {
            if (rows == null)
                return;
            foreach (T row in rows)
            {
                StringBuilder fields = new StringBuilder();
                StringBuilder values = new StringBuilder();
                List<SqlParameter> parameters = new List<SqlParameter>();
                foreach (PropertyInfo property in typeof(T).GetProperties())
                {
                    object value = property.GetValue(row, null);
                    if (value == null)
                        continue;
                    if (fields.Length > 0)
                    {
                        fields.Append(",");
                        values.Append(",");
                    }
                    fields.Append(property.Name);
                    values.Append("@" + property.Name);
                    parameters.Add(new SqlParameter("@" + property.Name, value));
                }
                string sql = string.Format("insert into {0}({1}) values({2})", tableName, fields, values);
                Log.WriteDebug(typeof(BizUpAndroidShouYing), tableName + "=" + sql);
                cmds.Add(new CommandInfo(sql, parameters.ToArray()));
            }
        }
    }
}
