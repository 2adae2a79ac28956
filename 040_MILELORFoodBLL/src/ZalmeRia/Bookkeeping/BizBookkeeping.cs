/*
 * Runs the business layer for bookkeeping (挂账) settlement sheets: approve, delete, insert, update
 * and two queries. Every method follows the same split. When StaticModel.ISaliSrv is set, the work
 * runs locally through Manager, and each successful write sends a socket notice to the POS app.
 * Otherwise the condition is forwarded unchanged to AliSrvProxy under the
 * POS_ZalmeRia_BizBookkeeping route, and whatever that returns becomes the result. Insert first
 * reserves a sheet number through GetMaxSys_sheet_flowParam and builds the sheet number from it.
 * Exceptions never escape; they are logged and copied into errMsg with bResult false.
 */
using System;
using System.Linq;
using MILELOR.Food.Model;
using MILELOR.Food.Model.Bookkeeping;
using MILELOR.Food.Model.Static;
using MILELOR.Food.DAL;
using MILELOR.Food.BLL.System;
using MILELOR.SrvProxy;
using MILELOR.Utility;

namespace MILELOR.Food.BLL.ZalmeRia.Bookkeeping
{
    /// <summary>
    /// 挂账结算业务逻辑层
    /// </summary>
    public class BizBookkeeping : IBase<BookkeepingParam, BizResult>
    {
        /// <summary>
        /// Unlike Insert and Update, nothing checks condition.master first. A null master raises
        /// inside the try and comes back as errMsg with bResult false.
        /// </summary>
        public override BizResult Approve(BookkeepingParam condition)
        {
            BizResult result = new BizResult();
            try
            {
                if (StaticModel.ISaliSrv)
                {
                    Manager.Bookkeeping.Approve(condition);
                    result.bResult = true;
                    // The socket notice is sent only after the manager call has returned without
                    // throwing. The notice text names the operation, and the master's softid is
                    // turned into a string by Utils.ToStringEx.
                    SendSocketMessage1("BizBookkeeping|Approve", Utils.ToStringEx(condition.master.softid), SocketAppKey.POS);
                }
                else
                {
                    result = AliSrvProxy.WebRequest(pubQueryModel.POS_ZalmeRia_BizBookkeeping, condition);
                }
            }
            catch (Exception e)
            {
                result.bResult = false;
                result.errMsg = e.Message;
                Log.WriteLog(this.GetType(), e);
            }
            return result;
        }

        /// <summary>
        /// Deletes a settlement sheet. sheet_no is the one required field, while master may be
        /// absent.
        /// </summary>
        public override BizResult Delete(BookkeepingParam condition)
        {
            BizResult result = new BizResult();
            try
            {
                if (StaticModel.ISaliSrv)
                {
                    // An empty or null sheet_no throws here, before anything is deleted, and the
                    // catch below turns it into errMsg.
                    if (string.IsNullOrEmpty(condition.sheet_no))
                    {
                        throw new Exception("请求参数错误！");
                    }
                    Manager.Bookkeeping.Delete(condition);
                    result.bResult = true;

                    // Without a master record the notice takes the softid the delete used.
                    SendSocketMessage1("BizBookkeeping|Delete", Utils.ToStringEx(condition.master != null ? condition.master.softid : condition.softid), SocketAppKey.POS);
                }
                else
                {
                    result = AliSrvProxy.WebRequest(pubQueryModel.POS_ZalmeRia_BizBookkeeping, condition);
                }
            }
            catch (Exception e)
            {
                result.bResult = false;
                result.errMsg = e.Message;
                Log.WriteLog(this.GetType(), e);
            }
            return result;
        }

        /// <summary>
        /// 挂账结算
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public override BizResult Insert(BookkeepingParam condition)
        {
            // Creates a settlement sheet and returns its new number in oResult. The sheet needs a
            // master and at least one detail row.
            BizResult result = new BizResult();
            try
            {
                if (StaticModel.ISaliSrv)
                {
                    // An empty details list is rejected in the same way as a missing one, so a
                    // sheet always carries at least one row.
                    if (condition.master == null ||
                        condition.details == null ||
                        condition.details.Count <= 0)
                    {
                        throw new Exception("请求参数错误！");
                    }

                    // Reserving the number advances the counter before the sheet is saved. If the
                    // insert below then fails, that number is not handed out again.
                    sys_sheet_flowParam param = GetMaxSys_sheet_flowParam(condition.master.softid);
                    if (param != null)
                    {
                        // Example: sheet_id "GZ", branch_no "0001", the six-digit yyMMdd date, and
                        // sheet_value 42 give "GZ0001" + date + "00042". PadLeft only adds zeros
                        // and never cuts, so a value of 123456 keeps all six digits.
                        string sheetno = param.sheet_id
                            + condition.master.branch_no
                            + param.sheet_date
                            + Convert.ToString(param.sheet_value).PadLeft(5, '0');

                        // The number is written onto the master before Manager.Bookkeeping.Insert
                        // runs, so the stored sheet carries it.
                        condition.master.sheet_no = sheetno;

                        Manager.Bookkeeping.Insert(condition);
                        result.bResult = true;
                        result.oResult = sheetno;

                        SendSocketMessage1("BizBookkeeping|Insert", Utils.ToStringEx(condition.master.softid), SocketAppKey.POS);
                    }
                    else
                    {
                        // A null from the counter lookup is reported as a failure without an
                        // exception, and nothing is inserted.
                        result.bResult = false;
                        result.errMsg = "获取结算单号失败！";
                        result.oResult = null;
                    }
                }
                else
                {
                    result = AliSrvProxy.WebRequest(pubQueryModel.POS_ZalmeRia_BizBookkeeping, condition);
                }
            }
            catch (Exception e)
            {
                result.bResult = false;
                result.errMsg = e.Message;
                Log.WriteLog(this.GetType(), e);
            }

            return result;
        }

        /// <summary>
        /// Update applies the same master and details checks as Insert but keeps the sheet_no
        /// already on the master; no new number is made.
        /// </summary>
        public override BizResult Update(BookkeepingParam condition)
        {
            BizResult result = new BizResult();
            try
            {
                if (StaticModel.ISaliSrv)
                {
                    if (condition.master == null ||
                        condition.details == null ||
                        condition.details.Count <= 0)
                    {
                        throw new Exception("请求参数错误！");
                    }

                    Manager.Bookkeeping.Update(condition);
                    result.bResult = true;

                    SendSocketMessage1("BizBookkeeping|Update", Utils.ToStringEx(condition.master.softid), SocketAppKey.POS);
                }
                else
                {
                    result = AliSrvProxy.WebRequest(pubQueryModel.POS_ZalmeRia_BizBookkeeping, condition);
                }
            }
            catch (Exception e)
            {
                result.bResult = false;
                result.errMsg = e.Message;
                Log.WriteLog(this.GetType(), e);
            }
            return result;
        }

        /// <summary>
        /// 根据条件查询挂账信息
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public PageQueryResult<pos_cmpy_flow> GetCmpyList(BookkeepingParam condition)
        {
            // Queries the bookkeeping flow rows. Locally they come from Manager.CmpyFlowManager
            // rather than Manager.Bookkeeping, and they are returned as a list in LstResult.
            PageQueryResult<pos_cmpy_flow> result = new PageQueryResult<pos_cmpy_flow>();
            try
            {
                if (StaticModel.ISaliSrv)
                {
                    result.LstResult = Manager.CmpyFlowManager.GetCmpyList(condition);
                    result.bResult = true;
                }
                else
                {
                    result = AliSrvProxy.WebRequestQuery<pos_cmpy_flow>(pubQueryModel.POS_ZalmeRia_BizBookkeeping, condition);
                }
            }
            catch (Exception e)
            {
                result.bResult = false;
                result.errMsg = e.Message;
                Log.WriteLog(this.GetType(), e);
            }
            return result;
        }

        #region 获取单据序号

        /// <summary>
        /// Moves the daily "GZ" counter forward for softid with Update, then reads the new maximum.
        /// It returns null when either step fails or an exception is thrown.
        /// </summary>
        private sys_sheet_flowParam GetMaxSys_sheet_flowParam(int softid)
        {
            // result only carries the Update outcome and the caught error for this method; the
            // caller sees nothing but the returned param or null.
            BizResult result = new BizResult();
            sys_sheet_flowParam param = new sys_sheet_flowParam();
            try
            {
                BizSys_Sheet_flow bll = new BizSys_Sheet_flow();
                sys_sheet_flowParam para = new sys_sheet_flowParam();
                para.softid = softid;
                // The date key comes from the local clock as yyMMdd. The same para object feeds
                // both the counter update and the maximum lookup, so both use identical softid,
                // date and sheet_id.
                para.sheet_date = DateTime.Now.ToString("yyMMdd");
                para.sheet_id = "GZ";
                // The update must run before the read. Otherwise the read would return the value
                // already handed out to the previous sheet.
                result = bll.Update(para);
                if (result.bResult)
                {
                    var r = bll.GetMaxSys_sheet_flowParam(para);
                    if (r != null && r.bResult && r.LstResult != null && r.LstResult.Count > 0)
                    {
                        // Only the first row of the lookup is used; any further rows are ignored.
                        param = r.LstResult[0];
                    }
                    else
                    {
                        return null;
                    }
                }
                else
                {
                    return null;
                }
            }
            catch (Exception e)
            {
                result.bResult = false;
                result.errMsg = e.Message;
                Log.WriteLog(this.GetType(), e);
                // Setting param to null makes a thrown error look the same to Insert as a failed
                // lookup.
                param = null;
            }
            return param;
        }

        /// <summary>
        /// 查询挂桌账款明细
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public PageQueryResult<CmpyaccOrder> GetCmpyaccOrder(BookkeepingParam condition)
        {
            PageQueryResult<CmpyaccOrder> result = new PageQueryResult<CmpyaccOrder>();
            try
            {
                if (StaticModel.ISaliSrv)
                {
                    // The order details come back as a single object in Result, not as a list in
                    // LstResult.
                    result.Result = Manager.Bookkeeping.GetCmpyaccOrder(condition);
                    result.bResult = true;
                }
                else
                {
                    result = AliSrvProxy.WebRequestQuery<CmpyaccOrder>(pubQueryModel.POS_ZalmeRia_BizBookkeeping, condition);
                }
            }
            catch (Exception e)
            {
                Log.WriteLog(this.GetType(), e);
                result.bResult = false;
                result.errMsg = e.Message;
            }
            return result;
        }
        #endregion

        /// <summary>
        /// Routes the extra bizType values to the two query methods. Any other bizType falls
        /// through to the base Comand.
        /// </summary>
        public override object Comand(BookkeepingParam condition)
        {
            switch (condition.bizType)
            {
                case BizType.DALGetCmpyList://根据条件查询挂账信息
                    return GetCmpyList(condition);
                case BizType.DALGetCmpyaccOrder:
                    return GetCmpyaccOrder(condition);
            }
            return base.Comand(condition);
        }
    }
}
