/*
 * Looks up and registers members (VIP) by openid through AliSrvProxy on the VIP query model. Each
 * request is stamped with the current soft id, branch and operator from SysParam. Exceptions
 * become a failed result carrying only the exception message.
 */
using System;
using MILELOR.Food.Model;
using MILELOR.Utility;
using MILELOR.SrvProxy;
namespace MILELOR.Food.POS.BLL
{
    public class BizVPayVipInfo
    {
        /// <summary>
        ///  获取条件数据
        /// </summary>
        /// <param name="openid"></param>
        public PageQueryResult<vip_infoParam> GetVipInfos(string openid)
        {
            // Sends the openid as querValue with bizType 按条件查询. If the call throws, the empty
            // result is returned with bResult false and the message.
            PageQueryResult<vip_infoParam> result = new PageQueryResult<vip_infoParam>();
            vip_infoParam para = new vip_infoParam();
            para.softid = SysParam.softId;
            para.querValue = openid;
            para.branch_no = SysParam.BranchNo;
            para.oper_id = SysParam.operId;
            para.bizType = BizType.按条件查询;
            try
            {
                result = AliSrvProxy.WebRequestQuery<vip_infoParam>(pubQueryModel.VIP, para);

            }
            catch (Exception exp)
            {
                result.bResult = false;
                result.errMsg = exp.Message;
            }
            return result;
        }

       /// <summary>
        /// 新增会员
       /// </summary>
       /// <param name="openid"></param>
       /// <returns></returns>
        public BizResult Add(string openid,String openid_type)
        {
            // When the proxy call returns, its result replaces this object entirely, so the
            // default errMsg 新增会员失败 remains only when an exception occurs.
            BizResult result = new BizResult();
            result.errMsg = "新增会员失败";
            result.bResult = false;
            try
            {
                vip_infoParam para = new vip_infoParam();
                para.softid = SysParam.softId;
                para.branch_no = SysParam.BranchNo;
                para.jh_no= SysParam.Jh;
                para.oper_id = SysParam.operId;
                para.wx_openid = openid;
                // Only "1" maps to WX; any other value, including null, registers the member as
                // Ali. Sex "1" and area "0" are fixed for every new member.
                para.openid_type = openid_type == "1" ? "WX" : "Ali";
                para.vip_sex = "1";
                para.viparea_no = "0";
                para.bizType = BizType.增加;

                result = AliSrvProxy.WebRequest(pubQueryModel.VIP, para); 

            }
            catch (Exception exp)
            {
                result.bResult = false;
                result.errMsg = exp.Message;
            }
            return result;
        }
        
    }
}
