/*
 * Saves and reads receiving sheets made of one pi_master row and its pi_detail lines. When the
 * static ISaliSrv flag is set, work is done locally: SavePi checks the header, builds the SQL and
 * runs it in one transaction, and GetMaster and GetDetail query through the shared Manager. When
 * the flag is clear, each call is forwarded to the remote proxy with the Bi_physicalStore_conf
 * setting. Insert maps SavePi's SaveReturnResult onto a BizResult. Comand routes by bizType:
 * Pi_physicalStore_master goes to GetMaster, Bi_barcodeprint goes to GetDetail, and anything else
 * goes to the base.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using MILELOR.DBUtility;
using MILELOR.Food.BLL.ZalmeRia.System;
using MILELOR.Food.Model;
using MILELOR.Food.Model.Static;
using MILELOR.Utility;

namespace MILELOR.Food.BLL.System
{
    public class RuKuYanShouDan : IBase<pi_masterParam, BizResult>
    {
        /// <summary>
        /// Holds the code SavePi last wrote into message2. It is instance state, so it reflects the
        /// most recent save made on this object.
        /// </summary>
        private ErrorCode errorEr;
        public override BizResult Insert(pi_masterParam condition)
        {
            BizResult result = new BizResult();
            // These defaults remain only if an exception is thrown before result is replaced. The
            // catch then keeps bResult false and overwrites the code and message.
            result.bResult = false;
            result.errMsg = "获取失败";
            try
            {
               if(StaticModel.ISaliSrv)
               {
                   // SavePi reports its status code as a string in message2, which becomes
                   // sErrCode here. The two branches below differ only in the value of bResult.
                   SaveReturnResult returnresult = SavePi(condition);
                   if (returnresult.boolReturn)
                   {
                       result.bResult = true;
                       result.errMsg = returnresult.message;
                       result.sErrCode = returnresult.message2;
                   }
                   else
                   {
                       result.bResult = false;
                       result.errMsg = returnresult.message;
                       result.sErrCode = returnresult.message2;
                   } 
               }
               else{
                   // The remote BizResult replaces the local one whole, so none of the defaults
                   // set above carry over.
                   result =MILELOR.SrvProxy.AliSrvProxy.WebRequest(pubQueryModel.Bi_physicalStore_conf, condition);
               }
            }
            catch (Exception ex)
            {
                MILELOR.Utility.Log.WriteLog(typeof(RuKuYanShouDan), ex);
                // Any exception, including one from the remote proxy, is reported as code 4004
                // with the exception's message.
                result.sErrCode = 4004.ToStringEx();
                result.errMsg = ex.Message;

            }
            return result;

        }

        public override BizResult Delete(pi_masterParam condition)
        {
            throw new NotImplementedException();
        }

        public override BizResult Update(pi_masterParam condition)
        {
            throw new NotImplementedException();
        }

        public override BizResult Approve(pi_masterParam condition)
        {
            throw new NotImplementedException();
        }

        public override PageQueryResult<pi_masterParam> GetPageLst(pi_masterParam condition)
        {
            throw new NotImplementedException();
        }

        public PageQueryResult<pi_masterParam> GetMaster(pi_masterParam paramm)
        {
            PageQueryResult<pi_masterParam> result = new PageQueryResult<pi_masterParam>();
            // -1 is only a start value; the out argument of the Manager call overwrites it.
            int totalcount = -1;
            result.bResult = false;
            try
            {
                if (Model.Static.StaticModel.ISaliSrv)
                {
                    // bResult is set to true once the list loads.
                    List<pi_masterParam> list = IBase<pi_masterParam, BizResult>.Manager.RuKuYanShouDan.GetMaster(paramm, out totalcount);
                    // The total count is passed back in iPageSize, so callers read the total from
                    // there and not a page size.
                    result.iPageSize = totalcount;
                    result.LstResult = list;
                    result.bResult = true;
                }
                else
                {
                    // In remote mode the proxy's result is returned as it is, including its own
                    // bResult.
                    result = MILELOR.SrvProxy.AliSrvProxy.WebRequestQuery<pi_masterParam>(pubQueryModel.Bi_physicalStore_conf, paramm);
                }
            }
            catch (Exception err)
            {
                // On failure LstResult is set to null, and sErrCode gets POSBLLDbException as a
                // string.
                result.LstResult = null;
                result.bResult = false;
                result.sErrCode = Utils.ToStringEx(ErrorCode.POSBLLDbException);
                result.errMsg = err.Message;
                Log.WriteLog(typeof(RuKuYanShouDan), err);
            }
            return result;
        }

        public PageQueryResult<pi_detailParam> GetDetail(pi_detailParam paramm)
        {
            // Mirrors GetMaster but reads sheet lines, still through the RuKuYanShouDan member of
            // the Manager exposed on IBase<pi_masterParam, BizResult>.
            PageQueryResult<pi_detailParam> result = new PageQueryResult<pi_detailParam>();
            result.bResult = false;
            int totalcount = -1;
            try
            {
                if (Model.Static.StaticModel.ISaliSrv)
                {
                List<pi_detailParam> list = IBase<pi_masterParam, BizResult>.Manager.RuKuYanShouDan.GetDetail(paramm, out totalcount);
                // Here too the total count travels in iPageSize.
                result.iPageSize = totalcount;
                result.LstResult = list;
                // As in GetMaster, this branch marks a successful local load as true.
                result.bResult = true;
                }
                else
                {
                    result = MILELOR.SrvProxy.AliSrvProxy.WebRequestQuery<pi_detailParam>(pubQueryModel.Bi_physicalStore_conf, paramm);
                }
            }
            catch (Exception err)
            {
                
                result.LstResult = null;
                result.bResult = false;
                result.sErrCode = Utils.ToStringEx(ErrorCode.POSBLLDbException);
                result.errMsg = err.Message;
                Log.WriteLog(typeof(RuKuYanShouDan),  err);
            }
            return result;
        }

        public SaveReturnResult SavePi(pi_masterParam param)
        {
            // k is the fallback curr_pack written for any detail line whose own value is not above
            // zero.
            int k = 1;
            // Only the new-sheet branch uses this service: it supplies the sheet number, the sheet
            // date and the flow-update SQL.
            BLL.ZalmeRia.System.BizYunSheetNo yunsheetno = new BizYunSheetNo();
            SaveReturnResult result = new SaveReturnResult();
            result.boolReturn = false;
            List<MILELOR.DBUtility.CommandInfo> list = new List<CommandInfo>();
            StringBuilder strSql;
            try
            {
                strSql = new StringBuilder();
                // The header checks run in this order and stop at the first gap: softid, sup_no,
                // oper_date, branch_no, deal_man, pay_date. Each early return leaves boolReturn
                // false and message2 unset, and nothing is written to the database.
                if (param.softid==0)
                {
                    result.message = "企业账号为空！";
                    return result;
                }
                if (string.IsNullOrEmpty(param.sup_no))
                {
                    result.message = "供应商 不能为空!";
                    return result;
                }
                if (!param.oper_date.HasValue)
                {
                    result.message = "操作日期 不能为空!";
                    return result;
                }
                if (string.IsNullOrEmpty(param.branch_no))
                {
                    result.message = "仓库 不能为空!";
                    return result;
                }
                if (string.IsNullOrEmpty(param.deal_man))
                {
                    result.message = "营业员 不能为空!";
                    return result;
                }
                if (!param.pay_date.HasValue)
                {
                    result.message = "限付款日 不能为空!";
                    return result;
                }
                int flag = 0;
                // An empty sheet_no marks a new sheet, which is numbered and inserted. A filled
                // one marks an existing sheet, whose header is updated and whose lines are
                // replaced.
                if (string.IsNullOrEmpty(param.sheet_no))
                {
                    // The number is requested for sheet type "PI" under this softid and current
                    // branch.
                    sys_sheet_noParam paraSheetNo = new sys_sheet_noParam();
                    paraSheetNo.sheet_id = "PI";
                    paraSheetNo.item_ver = "4";
                    paraSheetNo.softid = param.softid;
                    paraSheetNo.current_branch_no = param.current_branch_no;
                    sys_sheet_noResult sheet = yunsheetno.GetNewSheetNo(paraSheetNo);
                    // If the service returns no number, the save stops here before any SQL runs.
                    if (string.IsNullOrEmpty(sheet.new_sheet_no))
                    {
                        result.message = "获取入库验收单号失败!";
                        return result;
                    }
                    else
                    {
                        // The new number is written back into param before the transaction runs.
                        // Even if the save then fails, a second call with the same param takes the
                        // update branch.
                        param.sheet_no = sheet.new_sheet_no;
                    }
                    // The flow-update SQL is placed first in the statement list, so the numbering
                    // advance commits or rolls back together with the master and line inserts.
                    string sheetdate = yunsheetno.GetSheetDate_sys(param.softid, "PI"); ;
                    string strsql_updatasheetflow = BizYunSheetNo.GetSql_sys_sheet_flow_Updata(param.softid, "PI", sheetdate);
                    strSql.Append("INSERT INTO pi_master(");
                    strSql.Append("softid,");
                    strSql.Append("sheet_no,");
                    strSql.Append("sup_no,");
                    strSql.Append("branch_no,");
                    strSql.Append("sheet_amt,");
                    strSql.Append("oper_id,");
                    strSql.Append("deal_man,");
                    strSql.Append("oper_date,");
                    strSql.Append("approve_date,");
                    strSql.Append("pay_date,");
                    strSql.Append("voucher_no,");
                    strSql.Append("approve_flag,");
                    strSql.Append("m_memo");
                    strSql.Append(") VALUES ( ");
                    // Every value is rendered into the SQL text by GetSQLValue, and no command
                    // parameters are used.
                    strSql.AppendFormat("{0},", UtilityHandler.GetSQLValue(param.softid));
                    strSql.AppendFormat("{0},", UtilityHandler.GetSQLValue(param.sheet_no));
                    strSql.AppendFormat("{0},", UtilityHandler.GetSQLValue(param.sup_no));
                    strSql.AppendFormat("{0},", UtilityHandler.GetSQLValue(param.branch_no));
                    strSql.AppendFormat("{0},", UtilityHandler.GetSQLValue(param.sheet_amt));
                    // A null or empty oper_id is written as an empty string.
                    strSql.AppendFormat("{0},", UtilityHandler.GetSQLValue(string.IsNullOrEmpty(param.oper_id) ? "" : param.oper_id));
                    strSql.AppendFormat("{0},", UtilityHandler.GetSQLValue(param.deal_man));
                    strSql.AppendFormat("{0},", UtilityHandler.GetSQLValue(param.oper_date));
                    // approve_date comes from the database clock at insert time, and approve_flag
                    // starts at '0'.
                    strSql.AppendFormat("{0},", "getdate()");
                    strSql.AppendFormat("{0},", UtilityHandler.GetSQLValue(param.pay_date));
                    strSql.AppendFormat("{0},", UtilityHandler.GetSQLValue(param.voucher_no));
                    strSql.AppendFormat("{0},", "'0'");
                    strSql.AppendFormat("{0}", UtilityHandler.GetSQLValue(param.m_memo));
                    strSql.Append(")");
                    string strsql_insert = strSql.ToString();
                    List<string> sqllist = new List<string>();
                    sqllist.Add(strsql_updatasheetflow);
                    sqllist.Add(strsql_insert);
                    // One insert per line follows the master insert. An empty LstDetail saves a
                    // header with no lines, and a null one throws and ends in the catch.
                    foreach (pi_detailParam item in param.LstDetail)
                    {
                        strSql = new StringBuilder();
                        strSql.AppendFormat("insert into pi_detail(");
                        strSql.Append("softid,");
                        strSql.Append("sheet_no,");
                        strSql.Append("sheet_sort,");
                        strSql.Append("item_id,");
                        strSql.Append("input_bar,");
                        strSql.Append("max_pack,");
                        strSql.Append("max_qty,");
                        strSql.Append("unit_no,");
                        strSql.Append("in_qty,");
                        strSql.Append("sub_qty,");
                        strSql.Append("give_qty,");
                        strSql.Append("org_prc,");
                        strSql.Append("real_prc,");
                        strSql.Append("zk_rate,");
                        strSql.Append("org_amt,");
                        strSql.Append("sub_amt,");
                        strSql.Append("valid_date,");
                        strSql.Append("m_memo,");
                        strSql.Append("curr_pack ) values(");
                        // Each line takes softid and sheet_no from the header rather than from the
                        // item, so all lines share the header's key.
                        strSql.AppendFormat("{0},", UtilityHandler.GetSQLValue(param.softid));
                        strSql.AppendFormat("{0},", UtilityHandler.GetSQLValue(param.sheet_no));
                        strSql.AppendFormat("{0},", UtilityHandler.GetSQLValue(item.sheet_sort));
                        strSql.AppendFormat("{0},", UtilityHandler.GetSQLValue(item.item_id));
                        strSql.AppendFormat("{0},", UtilityHandler.GetSQLValue(item.input_bar));
                        strSql.AppendFormat("{0},", UtilityHandler.GetSQLValue(item.max_pack));
                        strSql.AppendFormat("{0},", UtilityHandler.GetSQLValue(item.max_qty, 0));
                        strSql.AppendFormat("{0},", UtilityHandler.GetSQLValue(item.unit_no));
                        strSql.AppendFormat("{0},", UtilityHandler.GetSQLValue(item.in_qty, 0));
                        strSql.AppendFormat("{0},", UtilityHandler.GetSQLValue(item.sub_qty, 0));
                        strSql.AppendFormat("{0},", UtilityHandler.GetSQLValue(item.give_qty, 0));
                        strSql.AppendFormat("{0},", UtilityHandler.GetSQLValue(item.org_prc));
                        strSql.AppendFormat("{0},", UtilityHandler.GetSQLValue(item.real_prc));
                        strSql.AppendFormat("{0},", UtilityHandler.GetSQLValue(item.zk_rate));
                        strSql.AppendFormat("{0},", UtilityHandler.GetSQLValue(item.org_amt));
                        strSql.AppendFormat("{0},", UtilityHandler.GetSQLValue(item.sub_amt));
                        strSql.AppendFormat("{0},", UtilityHandler.GetSQLValue(item.valid_date));
                        strSql.AppendFormat("{0},", UtilityHandler.GetSQLValue(item.m_memo));
                        // A curr_pack above zero is kept, otherwise k is used: 12 stays 12, and 0
                        // or -3 becomes 1. Convert.ToDecimal must accept the value, or the whole
                        // save ends in the catch.
                        strSql.AppendFormat("{0})", UtilityHandler.GetSQLValue(Convert.ToDecimal(item.curr_pack) > 0 ? item.curr_pack : k));
                        string detaillistsql = strSql.ToString();
                        sqllist.Add(detaillistsql);
                    }

                    // All statements run through ExecuteSqlTran on a DbHelper for this softid. A
                    // result above zero counts as success below.
                    flag = (new DbHelper(param.softid)).ExecuteSqlTran(sqllist);

                }
                else
                {
                    // Every header column is reassigned, with softid and sheet_no set to the same
                    // values the WHERE clause matches. approve_date is reset to the current
                    // database time, while approve_flag is left as it was.
                    strSql.Append("UPDATE pi_master set ");
                    strSql.AppendFormat("softid={0},", UtilityHandler.GetSQLValue(param.softid));
                    strSql.AppendFormat("sheet_no={0},", UtilityHandler.GetSQLValue(param.sheet_no));
                    strSql.AppendFormat("sup_no={0},", UtilityHandler.GetSQLValue(param.sup_no));
                    strSql.AppendFormat("branch_no={0},", UtilityHandler.GetSQLValue(param.branch_no));
                    strSql.AppendFormat("sheet_amt={0},", UtilityHandler.GetSQLValue(param.sheet_amt));
                    strSql.AppendFormat("oper_id={0},", UtilityHandler.GetSQLValue(string.IsNullOrEmpty(param.oper_id) ? "" : param.oper_id));
                    strSql.AppendFormat("deal_man={0},", UtilityHandler.GetSQLValue(param.deal_man));
                    strSql.AppendFormat("oper_date={0},", UtilityHandler.GetSQLValue(param.oper_date));
                    strSql.AppendFormat("approve_date={0},", "getdate()");
                    strSql.AppendFormat("voucher_no={0},", UtilityHandler.GetSQLValue(param.voucher_no));
                    strSql.AppendFormat("pay_date={0},", UtilityHandler.GetSQLValue(param.pay_date));
                    strSql.AppendFormat("m_memo={0}", UtilityHandler.GetSQLValue(param.m_memo));
                    // softid goes into the WHERE clause as its plain formatted value, not through
                    // GetSQLValue.
                    strSql.AppendFormat(" WHERE softid={0} and sheet_no = {1}", param.softid, UtilityHandler.GetSQLValue(param.sheet_no));

                    string strsql_update = strSql.ToString();
                    List<string> sqllist = new List<string>();
                    sqllist.Add(strsql_update);
                    // All existing lines of the sheet are deleted and then reinserted from
                    // LstDetail in the same transaction, so the list must hold every line. An
                    // empty list leaves the sheet with none.
                    string strdetail_delete = string.Format("delete from  pi_detail  where  softid = {0} and sheet_no = {1} ", param.softid, UtilityHandler.GetSQLValue(param.sheet_no));
                    sqllist.Add(strdetail_delete);
                    foreach (pi_detailParam item in param.LstDetail)
                    {
                        strSql = new StringBuilder();
                        strSql.AppendFormat("insert into pi_detail(");
                        strSql.Append("softid,");
                        strSql.Append("sheet_no,");
                        strSql.Append("sheet_sort,");
                        strSql.Append("item_id,");
                        strSql.Append("input_bar,");
                        strSql.Append("max_pack,");
                        strSql.Append("max_qty,");
                        strSql.Append("unit_no,");
                        strSql.Append("in_qty,");
                        strSql.Append("sub_qty,");
                        strSql.Append("give_qty,");
                        strSql.Append("org_prc,");
                        strSql.Append("real_prc,");
                        strSql.Append("zk_rate,");
                        strSql.Append("org_amt,");
                        strSql.Append("sub_amt,");
                        strSql.Append("valid_date,");
                        strSql.Append("m_memo,");
                        strSql.Append("curr_pack ) values(");
                        strSql.AppendFormat("{0},", UtilityHandler.GetSQLValue(param.softid));
                        strSql.AppendFormat("{0},", UtilityHandler.GetSQLValue(param.sheet_no));
                        strSql.AppendFormat("{0},", UtilityHandler.GetSQLValue(item.sheet_sort));
                        strSql.AppendFormat("{0},", UtilityHandler.GetSQLValue(item.item_id));
                        strSql.AppendFormat("{0},", UtilityHandler.GetSQLValue(item.input_bar));
                        strSql.AppendFormat("{0},", UtilityHandler.GetSQLValue(item.max_pack));
                        strSql.AppendFormat("{0},", UtilityHandler.GetSQLValue(item.max_qty, 0));
                        strSql.AppendFormat("{0},", UtilityHandler.GetSQLValue(item.unit_no));
                        strSql.AppendFormat("{0},", UtilityHandler.GetSQLValue(item.in_qty, 0));
                        strSql.AppendFormat("{0},", UtilityHandler.GetSQLValue(item.sub_qty, 0));
                        strSql.AppendFormat("{0},", UtilityHandler.GetSQLValue(item.give_qty, 0));
                        strSql.AppendFormat("{0},", UtilityHandler.GetSQLValue(item.org_prc));
                        strSql.AppendFormat("{0},", UtilityHandler.GetSQLValue(item.real_prc));
                        strSql.AppendFormat("{0},", UtilityHandler.GetSQLValue(item.zk_rate));
                        strSql.AppendFormat("{0},", UtilityHandler.GetSQLValue(item.org_amt));
                        strSql.AppendFormat("{0},", UtilityHandler.GetSQLValue(item.sub_amt));
                        strSql.AppendFormat("{0},", UtilityHandler.GetSQLValue(item.valid_date));
                        strSql.AppendFormat("{0},", UtilityHandler.GetSQLValue(item.m_memo));
                        // Same curr_pack rule as in the insert branch: values not above zero
                        // become 1.
                        strSql.AppendFormat("{0})", UtilityHandler.GetSQLValue((Convert.ToDecimal(item.curr_pack) > 0 ? item.curr_pack : k)));
                        string detaillistsql = strSql.ToString();
                        sqllist.Add(detaillistsql);
                    }

                    flag = (new DbHelper(param.softid)).ExecuteSqlTran(sqllist);
                }


                // A flag above zero gives "保存成功" with ErrorCode.Success. Zero or below gives
                // "保存失败" with POSBLLDbException. Both codes are stored as integer strings in
                // message2.
                if (flag > 0)
                {
                    result.boolReturn = true;

                    result.message = "保存成功";
                    errorEr = ErrorCode.Success;
                    result.message2 = ((int)errorEr).ToStringEx();
                }
                else
                {
                    result.boolReturn = false;
                    result.message = "保存失败";
                    errorEr = ErrorCode.POSBLLDbException;
                    result.message2 = ((int)errorEr).ToStringEx();
                }
            }
            catch (Exception err)
            {
                // An exception leaves boolReturn false, its message replaces the text, and the
                // code is set to POSBLLDbException.
                result.message = err.Message;
                errorEr = ErrorCode.POSBLLDbException;
                result.message2 = ((int)errorEr).ToStringEx();
            }
            return result;

        }
        public override object Comand(pi_masterParam condition)
        {
            // Both query results are returned as object, so callers must cast to the matching
            // PageQueryResult type.
            BizType bizType = condition.bizType;
            if (bizType != BizType.Bi_barcodeprint)
            {
                if (bizType == BizType.Pi_physicalStore_master)
                {
                    return GetMaster(condition);
                }
                else
                {
                    return base.Comand(condition);
                }
            }
            else
            {
                // Only bizType, sheet_no, softid and the two paging values carry over, so other
                // master fields do not reach the detail query.
                pi_detailParam paramm = new pi_detailParam
                {
                    bizType = BizType.Bi_barcodeprint,
                    sheet_no = condition.sheet_no,
                    softid = condition.softid,
                    iPageIndex = condition.iPageIndex,
                    iPageSize = condition.iPageSize
                };
                return GetDetail(paramm);


            }

        }
    }
}
