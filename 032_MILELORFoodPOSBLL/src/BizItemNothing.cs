/*
 * Sends existence checks, adds, deletes, updates and list queries for bi_itemnothing records, all
 * to the POSBiItemnothingOpr endpoint, with bizType alone telling them apart. On each call,
 * SysParam.IsCloudModel picks the cloud proxy or the local proxy, and softid is taken from
 * SysParam. Exceptions are caught and returned as a result with bResult false and errMsg set, so
 * callers read the result rather than catch.
 */
using System;
using MILELOR.Food.Model;
using MILELOR.SrvProxy;


namespace MILELOR.Food.POS.BLL
{
    /// <summary>
    /// 不起眼的菜品表
    /// </summary>
    public class BizItemNothing
    {
        /// <summary>
        /// The caller's param is sent with bizType and softid overwritten, and the proxy's
        /// BizResult is returned as it comes.
        /// </summary>
        public BizResult Exists(bi_itemnothingParam param)
        {
            BizResult result = new BizResult();
            try
            {
                param.bizType = BizType.Bi_itemnothing_Ext;
                param.softid = SysParam.softId;
                if (SysParam.IsCloudModel)
                {
                    result = AliSrvProxy.WebRequest(pubQueryModel.POSBiItemnothingOpr, param);
                }
                else
                {
                    result = PosProxy.WebRequest(pubQueryModel.POSBiItemnothingOpr, param);
                }
            }

            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                MILELOR.Utility.Log.WriteLog(typeof(BizItemNothing), ex);
            }
            return result;
        }

        /// <summary>
        /// 点击即划菜功能，无需打印
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public BizResult Add(bi_itemnothingParam param)
        {
            BizResult result = new BizResult();
            try
            {
                param.bizType = BizType.Bi_itemnothing_Add;
                // branch_jg is the first four characters of SysParam.BranchNo; a shorter BranchNo
                // makes Substring throw, which comes back as a failed result.
                param.branch_jg = SysParam.BranchNo.Substring(0, 4);
                param.softid = SysParam.softId;
                if (SysParam.IsCloudModel)
                {
                    result = AliSrvProxy.WebRequest(pubQueryModel.POSBiItemnothingOpr, param);
                }
                else
                {
                    result = PosProxy.WebRequest(pubQueryModel.POSBiItemnothingOpr, param);
                }
            }

            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                MILELOR.Utility.Log.WriteLog(typeof(BizItemNothing), ex);
            }
            return result;
        }

        /// <summary>
        /// Same pattern as Exists with the delete bizType; branch_jg is left as the caller set it.
        /// </summary>
        public BizResult Delete(bi_itemnothingParam param)
        {
            BizResult result = new BizResult();
            try
            {
                param.bizType = BizType.Bi_itemnothing_Del;
                param.softid = SysParam.softId;
                if (SysParam.IsCloudModel)
                {
                    result = AliSrvProxy.WebRequest(pubQueryModel.POSBiItemnothingOpr, param);
                }
                else
                {
                    result = PosProxy.WebRequest(pubQueryModel.POSBiItemnothingOpr, param);
                }
            }

            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                MILELOR.Utility.Log.WriteLog(typeof(BizItemNothing), ex);
            }
            return result;
        }

        /// <summary>
        /// Same pattern again with the update bizType; only Add and GetList set branch_jg.
        /// </summary>
        public BizResult Update(bi_itemnothingParam param)
        {
            BizResult result = new BizResult();
            try
            {
                param.bizType = BizType.Bi_itemnothing_Upd;
                param.softid = SysParam.softId;
                if (SysParam.IsCloudModel)
                {
                    result = AliSrvProxy.WebRequest(pubQueryModel.POSBiItemnothingOpr, param);
                }
                else
                {
                    result = PosProxy.WebRequest(pubQueryModel.POSBiItemnothingOpr, param);
                }
            }

            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                MILELOR.Utility.Log.WriteLog(typeof(BizItemNothing), ex);
            }
            return result;
        }


        /// <summary>
        /// data get 
        /// </summary>
        /// <param name="item_id"></param>
        /// <returns></returns>
        public PageQueryResult<bi_itemnothingParam> GetList(int item_id = 0)
        {
            // The result is created up front, so a failed request still returns an object carrying
            // bResult false and errMsg.
            PageQueryResult<bi_itemnothingParam> result = new PageQueryResult<bi_itemnothingParam>();
            string noInfo = string.Empty;
            string noDetail = string.Empty;
            bi_itemnothingParam param = new bi_itemnothingParam();

            try
            {
                param.bizType = BizType.Bi_itemnothing_Get;
                param.softid = SysParam.softId;
                // Unlike Add, the whole BranchNo is sent; item_id defaults to 0 when none is
                // given.
                param.branch_jg = SysParam.BranchNo;
                param.item_id = item_id;
                if (SysParam.IsCloudModel)
                {
                    result = AliSrvProxy.WebRequestQuery<bi_itemnothingParam>(pubQueryModel.POSBiItemnothingOpr, param);
                }
                else
                {
                    result = PosProxy.WebRequestQuery<bi_itemnothingParam>(pubQueryModel.POSBiItemnothingOpr, param);
                }
            }
            catch (Exception ex)
            {
                // Unlike the other methods, the error is not written to the log here.
                result.bResult = false;
                result.errMsg = ex.Message;
            }
            return result;
        }
    }
}
