/*
 * Wraps the storage-detail requests the POS sends through the Storage_detail query model, with one
 * more method that reads sales through Franchisee_Sale. Each method fills a request object with
 * the software id and branch from SysParam plus a bizType, then sends it. Most methods send
 * through AliSrvProxy when SysParam.IsCloudModel is set and through PosProxy otherwise.
 * Single-result calls return a BizResult and list calls return a PageQueryResult, and exceptions
 * come back to the caller as bResult false with the exception message. The class holds no fields,
 * so calls can be made in any order.
 */
namespace MILELOR.Food.POS.BLL
{
    using MILELOR.Food.Model;
    using MILELOR.Food.Model.Storage;
    using MILELOR.SrvProxy;
    using MILELOR.Utility;
    using System;

    public class BizStorage
    {
        /// <summary>
        /// Builds a request that carries only the software id, the branch and BizType.NoSale, with
        /// no sheet or vip fields, and returns whatever result the proxy produces.
        /// </summary>
        public BizResult GetSheetNo()
        {
            BizResult r = new BizResult();
            try
            {
                pos_storage_detail param = new pos_storage_detail {
                    bizType = BizType.NoSale,
                    softid = SysParam.softId,
                    branch_jg = SysParam.BranchNo
                };
                if (SysParam.IsCloudModel)
                {
                    r = AliSrvProxy.WebRequest(pubQueryModel.Storage_detail, param);
                }
                else
                {
                    r = PosProxy.WebRequest(pubQueryModel.Storage_detail, param);
                }
            }
            catch (Exception exception)
            {
                // When the proxy call throws, r is still the instance created at the top, so the
                // caller always gets a non-null result with bResult false and the exception
                // message.
                r.bResult = false;
                r.errMsg = exception.Message;
                Log.WriteLog(base.GetType(), exception);
            }
            return r;
        }

        public BizResult InsertStorage(pos_storage_detail param)
        {
            BizResult r = new BizResult();
            try
            {
                // These assignments overwrite any bizType, softid and branch_jg the caller set,
                // and they change the passed object in place; the branch always comes from
                // SysParam, and only the remaining fields come from the caller.
                param.bizType = BizType.Sale;
                param.softid = SysParam.softId;
                param.branch_jg = SysParam.BranchNo;
                if (SysParam.IsCloudModel)
                {
                    r = AliSrvProxy.WebRequest(pubQueryModel.Storage_detail, param);
                }
                else
                {
                    r = PosProxy.WebRequest(pubQueryModel.Storage_detail, param);
                }
            }
            catch (Exception exception)
            {
                r.bResult = false;
                r.errMsg = exception.Message;
                Log.WriteLog(base.GetType(), exception);
            }
            return r;
        }

        /// <summary>
        /// Has the same request shape as InsertStorage but uses BizType.GetVIPNO, and it goes
        /// through WebRequestObj&lt;BizResult&gt; rather than the WebRequest call the other
        /// single-result methods use.
        /// </summary>
        public BizResult GetVIPNOFromStorage(pos_storage_detail param)
        {
            BizResult r = new BizResult();
            try
            {
                param.bizType = BizType.GetVIPNO;
                param.softid = SysParam.softId;
                param.branch_jg = SysParam.BranchNo;
                if (SysParam.IsCloudModel)
                {
                    r = AliSrvProxy.WebRequestObj<BizResult>(pubQueryModel.Storage_detail, param);
                }
                else
                {
                    r = PosProxy.WebRequestObj<BizResult>(pubQueryModel.Storage_detail, param);
                }
            }
            catch (Exception exception)
            {
                r.bResult = false;
                r.errMsg = exception.Message;
                Log.WriteLog(base.GetType(), exception);
            }
            return r;
        }

        /// <summary>
        /// Sends vip_no and vip_pwd exactly as given, with BizType.DataTable, and returns the
        /// matching rows as a PageQueryResult. A failure is reported only through result.bResult
        /// and errMsg; nothing is written to the log here, unlike the BizResult methods.
        /// </summary>
        public PageQueryResult<pos_storage_detail> GetStorageInfo(string Vip_no, string Vip_Pwd)
        {
            PageQueryResult<pos_storage_detail> result = new PageQueryResult<pos_storage_detail>();
            string str = string.Empty;
            string str2 = string.Empty;
            pos_storage_detail param = new pos_storage_detail();
            try
            {
                param.softid = SysParam.softId;
                param.branch_jg = SysParam.BranchNo;
                param.vip_no = Vip_no;
                param.vip_pwd = Vip_Pwd;
                param.bizType = BizType.DataTable;
                if (SysParam.IsCloudModel)
                {
                    result = AliSrvProxy.WebRequestQuery<pos_storage_detail>(pubQueryModel.Storage_detail, param);
                }
                else
                {
                    result = PosProxy.WebRequestQuery<pos_storage_detail>(pubQueryModel.Storage_detail, param);
                }
            }
            catch (Exception exception)
            {
                result.bResult = false;
                result.errMsg = exception.Message;
            }
            return result;
        }

        /// <summary>
        /// Same request as GetStorageInfo, but keyed by vip_no alone with no password, and using
        /// BizType.SumSubtotal.
        /// </summary>
        public PageQueryResult<pos_storage_detail> GetStorage_detailLst(string Vip_no)
        {
            PageQueryResult<pos_storage_detail> result = new PageQueryResult<pos_storage_detail>();
            pos_storage_detail param = new pos_storage_detail();
            try
            {
                param.softid = SysParam.softId;
                param.branch_jg = SysParam.BranchNo;
                param.vip_no = Vip_no;
                param.bizType = BizType.SumSubtotal;
                if (SysParam.IsCloudModel)
                {
                    result = AliSrvProxy.WebRequestQuery<pos_storage_detail>(pubQueryModel.Storage_detail, param);
                }
                else
                {
                    result = PosProxy.WebRequestQuery<pos_storage_detail>(pubQueryModel.Storage_detail, param);
                }
            }
            catch (Exception exception)
            {
                result.bResult = false;
                result.errMsg = exception.Message;
            }
            return result;
        }

        /// <summary>
        /// Sends the caller's record with BizType.Update; as in InsertStorage, the bizType, softid
        /// and branch_jg on the passed object are overwritten first.
        /// </summary>
        public BizResult PickUpGoods(pos_storage_detail param)
        {
            BizResult r = new BizResult();
            try
            {
                param.bizType = BizType.Update;
                param.softid = SysParam.softId;
                param.branch_jg = SysParam.BranchNo;
                if (SysParam.IsCloudModel)
                {
                    r = AliSrvProxy.WebRequest(pubQueryModel.Storage_detail, param);
                }
                else
                {
                    r = PosProxy.WebRequest(pubQueryModel.Storage_detail, param);
                }
            }
            catch (Exception exception)
            {
                r.bResult = false;
                r.errMsg = exception.Message;
                Log.WriteLog(base.GetType(), exception);
            }
            return r;
        }

        /// <summary>
        /// Reads from Franchisee_Sale rather than Storage_detail, using a PosSaleParam that holds
        /// the SysParam software id, the branch and the given sheetNo. It calls AliSrvProxy
        /// whatever SysParam.IsCloudModel says, and the branch goes into BranchNo here rather than
        /// branch_jg.
        /// </summary>
        public PageQueryResult<PosSaleParam> GetSale(int softid, string sheetNo)
        {
            PageQueryResult<PosSaleParam> result = new PageQueryResult<PosSaleParam>();
            string str = string.Empty;
            string str2 = string.Empty;
            PosSaleParam param = new PosSaleParam();
            try
            {
                param.bizType = BizType.DataTable;
                param.softid = SysParam.softId;
                param.BranchNo = SysParam.BranchNo;
                param.sheetNo = sheetNo;
                result = AliSrvProxy.WebRequestQuery<PosSaleParam>(pubQueryModel.Franchisee_Sale, param);
            }
            catch (Exception exception)
            {
                result.bResult = false;
                result.errMsg = exception.Message;
            }
            return result;
        }

        /// <summary>
        /// Sends only sheet_no with BizType.Detail; the method does nothing with the reply beyond
        /// returning it.
        /// </summary>
        public BizResult IsFind(string sheet_no)
        {
            BizResult r = new BizResult();
            try
            {
                pos_storage_detail param = new pos_storage_detail {
                    sheet_no = sheet_no,
                    softid = SysParam.softId,
                    branch_jg = SysParam.BranchNo,
                    bizType = BizType.Detail
                };
                if (SysParam.IsCloudModel)
                {
                    r = AliSrvProxy.WebRequest(pubQueryModel.Storage_detail, param);
                }
                else
                {
                    r = PosProxy.WebRequest(pubQueryModel.Storage_detail, param);
                }
            }
            catch (Exception exception)
            {
                r.bResult = false;
                r.errMsg = exception.Message;
                Log.WriteLog(base.GetType(), exception);
            }
            return r;
        }
    }
}
