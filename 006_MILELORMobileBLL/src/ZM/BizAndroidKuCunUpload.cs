/*
 * Accepts a batch of uploaded stocktake sheets, each a master record with detail lines, and turns
 * them into parameterised inserts for pda_t_upload_master and pda_t_upload_detail. Each sheet is
 * validated first: an enterprise id check, a duplicate check on check_no, and a lookup of each
 * detail item through BizGoods. Commands accumulate in one list and are sent together through
 * DbHelperSQL.ExecuteSqlTranByUp only after every sheet has passed, so an early return writes
 * nothing. A version query run once before the loop decides whether detail lines store the item
 * subcode with a unit-converted quantity or the raw client values.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using MILELOR.DBUtility;
using MILELOR.Mobile.Model;
using MILELOR.Utility;

namespace MILELOR.Mobile.BLL.ZM
{
    public class BizAndroidKuCunUpload : IAndroidKuCunUpload
    {
        /// <summary>
        /// Doubles every single quote so the value can sit inside a quoted SQL literal built by
        /// concatenation; null passes through as null.
        /// </summary>
        private static string SqlSafe(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        #region 盘点单上传

        /// <summary>
        /// Holds the error code of the latest duplicate rejection; it is set just before its
        /// integer value is copied into the result's sErrCode.
        /// </summary>
        private ErrorCode errorEr;
        /// <summary>
        /// bResult ends true only when the combined write returns more than zero, or when there was
        /// nothing to write; each validation failure returns at once with bResult false and an
        /// errMsg.
        /// </summary>
        public override Result NewPdAdd(List<pdaUpdata> models)
        {
            Result rs = new Result();
            StringBuilder strSql = null;
            rs.bResult = false;
            SqlParameter[] parameters = null;
            List<DBUtility.CommandInfo> cmdList = new List<DBUtility.CommandInfo>();
            strSql = new StringBuilder();
            // Returns a row when the stored Finally_UpTime value sorts at or below the fixed
            // version string, a string comparison rather than a numeric one; sur_check is then
            // non-empty and switches the detail lines to the converted form below.
            string sql1 = string.Format("select 1 from sys_t_system where sys_var_id='Finally_UpTime'  and sys_var_value<= 'Ver.240611.1900'");
            Utility.Log.WriteDebug(typeof(BizAndroidCashierLogin), "验证版本:select 1 from sys_t_system where sys_var_id='Finally_UpTime'  and sys_var_value<= 'Ver.240611.1900'");
            string sur_check = Utility.UtilityHandler.ToStringEx(DBUtility.DbHelperSQL.GetSingle(sql1));

            string enter_batch = System.DateTime.Now.ToString("yyyyMMddHHmmss");
            foreach (pdaUpdata model in models)
            {
                // A sheet without a master or with a softid other than -4 aborts the whole upload,
                // including sheets already validated earlier in the list.
                if (model.master == null||model.master.softid!=-4)
                {
                    rs.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return rs;
                }
       
                string row_no = model.master.check_no;
                // An existing check_no is always rejected; the second count only chooses the
                // error: same number and same branch means the sheet was already uploaded, same
                // number from another branch means the client must renumber.
                if (Utility.UtilityHandler.ToIntEx(DbHelperSQL.GetCount("pda_t_upload_master", " check_no='" + SqlSafe(row_no) + "' ")) > 0)
                {
                    int n = Utility.UtilityHandler.ToIntEx(DBUtility.DbHelperSQL.GetCount("pda_t_upload_master", " check_no='" + SqlSafe(row_no) + "' and branch_no='" + SqlSafe(model.master.branch_no) + "'"));
                    if (n > 0)
                    {
                        rs.bResult = false;
                        rs.errMsg = "单据重复，请勿重复上传";
                        this.errorEr = ErrorCode.getSaleSheetNoError;
                        rs.sErrCode = Utility.UtilityHandler.ToStringEx((int)this.errorEr);
                        Utility.Log.WriteDebug(typeof(BizQianTaiShangChuan), "单据重复，请勿重复上传：" + row_no);
                        return rs;
                    }
                    else
                    {
                        rs.bResult = false;
                        rs.errMsg = "单据重复,需要修改单号";
                        this.errorEr = ErrorCode.changeSaleSheetNoError;
                        rs.sErrCode = Utility.UtilityHandler.ToStringEx((int)this.errorEr);
                        Utility.Log.WriteDebug(typeof(BizQianTaiShangChuan), "单据重复,需要修改单号：" + row_no);
                        return rs;
                    }
                }

                strSql = new StringBuilder();
                strSql.Append("insert into pda_t_upload_master(");
                strSql.Append("[enter_batch],branch_no,[oper_id],[oper_date],use_flag,[check_no],[memo])");
                strSql.Append(" values (");
                strSql.Append("@enter_batch,@branch_no,@oper_id,@oper_date,@use_flag,@check_no,@memo)");
                parameters = new SqlParameter[]{
					new SqlParameter("@enter_batch", SqlDbType.VarChar,50),
                    new SqlParameter("@branch_no", SqlDbType.VarChar,6),
					new SqlParameter("@oper_id", SqlDbType.VarChar,4),
					new SqlParameter("@oper_date", SqlDbType.DateTime),
					new SqlParameter("@use_flag", SqlDbType.VarChar,1),
					new SqlParameter("@check_no", SqlDbType.VarChar,100),
					new SqlParameter("@memo", SqlDbType.VarChar,255)};
                // The master row's enter_batch comes from the client, and each detail row takes
                // its own from the detail, so the link between them rests on the values the client
                // sends.
                parameters[0].Value = model.master.enter_batch;
                parameters[1].Value = model.master.branch_no;
                parameters[2].Value = model.master.oper_id;
                parameters[3].Value = model.master.oper_date;
                parameters[4].Value = model.master.use_flag;
                parameters[5].Value = model.master.check_no;
                parameters[6].Value = model.master.memo;
                cmdList.Add(new DBUtility.CommandInfo(strSql.ToString(), parameters));
                MILELOR.Utility.Log.WriteDebug(typeof(BizQianTaiShangChuan), "[pd_master表] 企业ID：" + model.master.softid + ",enter_batch：" + model.master.enter_batch + ",单号：" + model.master.check_no);

                foreach (pda_t_upload_detail model2 in model.detail)
                {
                    // The item is looked up for every detail line whichever branch follows, so an
                    // unknown item or one without item_subno rejects the upload even when the raw
                    // item_no would be stored.
                    bi_t_item_infoResult item = new BizGoods().GetPKChangeInfo(model2.item_no);
                    if (item == null || item.item_subno == null)
                    {
                        rs.errMsg = "前台盘点单号[" + model.master.check_no + "] 与其关联的商品ID:[" + model2.item_no + "]名称[" + model2.item_name + "] 不存在!";
                        return rs;
                    }

                    // Converted form: item_subno replaces item_no and the quantity is scaled by
                    // unit_factor, e.g. item_qty 3 with unit_factor 12 stores 36.
                    if (!string.IsNullOrWhiteSpace(sur_check))
                    {
                        strSql = new StringBuilder();
                        strSql.Append("insert into pda_t_upload_detail(");
                        strSql.Append("[enter_batch],[flow_id],[item_no],[item_qty])");
                        strSql.Append(" values (");
                        strSql.Append("@enter_batch,@flow_id,@item_no,@item_qty)");

                        parameters = new SqlParameter[]{
					new SqlParameter("@enter_batch", SqlDbType.VarChar,50),
					new SqlParameter("@flow_id", SqlDbType.Int),
					new SqlParameter("@item_no", SqlDbType.VarChar,30),
					new SqlParameter("@item_qty", SqlDbType.Decimal,14)};
                        parameters[0].Value = model2.enter_batch;
                        parameters[1].Value = model2.flow_id;                                                
                        parameters[2].Value = item.item_subno;
                        parameters[3].Value = UtilityHandler.ToDecimalEx(model2.item_qty) * model2.unit_factor;

                        cmdList.Add(new DBUtility.CommandInfo(strSql.ToString(), parameters));
                    }
                    else
                    {
                        // Raw form: the client's item_no and item_qty are stored unchanged.
                        strSql = new StringBuilder();
                        strSql.Append("insert into pda_t_upload_detail(");
                        strSql.Append("[enter_batch],[flow_id],[item_no],[item_qty])");
                        strSql.Append(" values (");
                        strSql.Append("@enter_batch,@flow_id,@item_no,@item_qty)");
                        parameters = new SqlParameter[]{
					new SqlParameter("@enter_batch", SqlDbType.VarChar,50),
					new SqlParameter("@flow_id", SqlDbType.Int),
					new SqlParameter("@item_no", SqlDbType.VarChar,30),
					new SqlParameter("@item_qty", SqlDbType.Decimal,14)};
                        parameters[0].Value = model2.enter_batch;
                        parameters[1].Value = model2.flow_id;
                        parameters[2].Value = model2.item_no;
                        parameters[3].Value = model2.item_qty;
                        cmdList.Add(new DBUtility.CommandInfo(strSql.ToString(), parameters));
                    }
                }
            }


            // An empty models list yields no commands and is reported as a successful upload
            // without touching the database.
            if (cmdList != null && cmdList.Count > 0)
            {
                if (UtilityHandler.ToIntEx(DbHelperSQL.ExecuteSqlTranByUp(cmdList)) > 0)
                {
                    rs.errMsg = "上传成功！";
                    rs.bResult = true;
                }
                else
                {
                    rs.errMsg = "上传失败！";
                }
            }
            else
            {
                rs.errMsg = "上传成功！";
                rs.bResult = true;
            }

            return rs;
        }
        #endregion
    }
}
