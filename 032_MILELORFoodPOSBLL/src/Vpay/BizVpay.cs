/*
 * Reads, adds and deletes Vpay sheet records through the POS_COMM_MASTER service, and asks the
 * BwPay payment component for the card platform. The query builds a fresh pos_t_vpay_sheetParam
 * carrying only flow_no and order_no. Insert and delete stamp bizType and softid onto the caller's
 * object and send it whole. Each service call goes through AliSrvProxy or PosProxy according to
 * SysParam.IsCloudModel, and an exception becomes bResult false plus two log entries.
 */
#region

using System;
using MILELOR.Food.Model;
using MILELOR.Food.Model.Vpay;
using MILELOR.SrvProxy;
using MILELOR.Utility;

#endregion

namespace MILELOR.Food.POS.BLL.Vpay
{
    public class BizVpay
    {
        #region 获取Vpay账户________procedure[p_pos_q_vpay_sheet]
        /// <summary>
        /// 获取Vpay账户
        /// </summary>
        /// <param name="QueryParam">查询参数</param>
        /// <returns></returns>
        public PageQueryResult<pos_t_vpay_sheetParam> GetVpay_sheet(pos_t_vpay_sheetParam QueryParam)
        {
            PageQueryResult<pos_t_vpay_sheetParam> QueryResult = new PageQueryResult<pos_t_vpay_sheetParam>();
            var procedureName = string.Empty;
            string errorMsg = string.Empty;
            try
            {
                // Because a new param is built, only flow_no and order_no filter the lookup. Other
                // fields the caller set are dropped, and QueryParam stays untouched.
                pos_t_vpay_sheetParam Param = new pos_t_vpay_sheetParam();
                Param.bizType = BizType.SELECT_KSDDXX_BYKEY;
                Param.softid = SysParam.softId;//触发调用云上的软件ID
                Param.iPageSize = -1;//查询参数
                Param.flow_no = QueryParam.flow_no;
                Param.order_no = QueryParam.order_no;
                if (SysParam.IsCloudModel)
                {
                    QueryResult = AliSrvProxy.WebRequestQuery<pos_t_vpay_sheetParam>(pubQueryModel.POS_COMM_MASTER, Param);
                }
                else
                {
                    QueryResult = PosProxy.WebRequestQuery<pos_t_vpay_sheetParam>(pubQueryModel.POS_COMM_MASTER, Param);
                }
                    
            }
            catch (Exception ex)
            {
                QueryResult.bResult = false;
                QueryResult.errMsg = ex.Message;
                Log.WriteLog(typeof(BizVpay), ex);

                BizLog.WriteLog(typeof(BizVpay), ex);
            }
            return QueryResult;
        }
        #endregion

        /// <summary>
        /// 新增一条Vpay账号
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public BizResult InsertVpay_sheet(pos_t_vpay_sheetParam param)
        {
            BizResult br = new BizResult();
            try
            {
                param.bizType = BizType.INSERT;
                param.softid = SysParam.softId;//触发调用云上的软件ID
                if (SysParam.IsCloudModel)
                {
                    br = AliSrvProxy.WebRequest(pubQueryModel.POS_COMM_MASTER, param);
                }
                else
                {
                    br = PosProxy.WebRequest(pubQueryModel.POS_COMM_MASTER, param);
                }

            }
            catch (Exception ex)
            {
                br.bResult = false;
                br.errMsg = ex.Message;
                Log.WriteLog(typeof(BizVpay), ex);
                // The extra log argument joins flow_no and order_no with no separator. For
                // example, flow F01 and order O9 are logged as F01O9, which ties the failure to
                // the sheet.
                BizLog.WriteLog(typeof(BizVpay), ex, param.flow_no + param.order_no);
            }
            return br;
        }


        /// <summary>
        /// 删除VPAY账户
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public BizResult DeleteVpay_sheet(pos_t_vpay_sheetParam param)
        {
            BizResult br = new BizResult();
            try
            {
                // Insert and delete share the POS_COMM_MASTER key, and bizType alone separates
                // them. The record removed is chosen by the keys left in the caller's param.
                param.bizType = BizType.DELETE_KSDDXX_BYKEY;
                param.softid = SysParam.softId;//触发调用云上的软件ID
                if (SysParam.IsCloudModel)
                {
                    br = AliSrvProxy.WebRequest(pubQueryModel.POS_COMM_MASTER, param);
                }
                else
                {
                    br = PosProxy.WebRequest(pubQueryModel.POS_COMM_MASTER, param);
                }

            }
            catch (Exception ex)
            {
                br.bResult = false;
                br.errMsg = ex.Message;
                Log.WriteLog(typeof(BizVpay), ex);
                BizLog.WriteLog(typeof(BizVpay), ex, param.flow_no + param.order_no);
            }
            return br;
        }

        /// <summary>
        /// Creates a new BwPay on every call and returns its answer, so the starting value 1 is
        /// replaced whenever BwPay returns. Unlike the service methods above, exceptions from BwPay
        /// are not caught here and reach the caller.
        /// </summary>
        public int VpayGetPlatID()
        {
            int iplat_id = 1;//1国内卡 2国外卡
            MILELOR.Food.POS.Pay.WPay.BwPay bwpay = new Pay.WPay.BwPay();
            iplat_id = bwpay.VpayGetPlatID();//1国内卡 2国外卡
            return iplat_id;
        }
    }
}
