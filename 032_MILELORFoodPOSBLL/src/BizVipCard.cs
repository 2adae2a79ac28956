/*
 * Sends membership card operations to the cloud service. Every method fills a vip_cardParam, sets
 * a bizType that selects the operation, and posts it through AliSrvProxy.WebRequest under the
 * VipCardUpdate model. None of the methods catch exceptions, so proxy failures reach the caller.
 * The physical-card and plain-card versions of supplement and stop differ only in the bizType they
 * send.
 */
using MILELOR.Food.Model;
using MILELOR.SrvProxy;
namespace MILELOR.Food.POS.BLL
{
    /// <summary>
    /// 业务层：会员卡信息
    /// </summary>
    public class BizVipCard
    {
        #region 对象操作方法

        /// <summary>
        /// 补发会员实体卡
        /// </summary>
        /// <param name="param">会员卡参数模型</param>
        public BizResult SupplementMagVipCardNo(vip_cardParam param)
        {
            BizResult rtn = new BizResult();
            // Overwrites bizType and softid on the caller's own param object, so that instance
            // still carries these values afterwards; SupplementVipCardNo and Exists do the same.
            param.bizType = BizType.补发实体会员卡;
            param.softid = SysParam.softId;
            rtn = AliSrvProxy.WebRequest(pubQueryModel.VipCardUpdate, param);
            return rtn;
        }

        /// <summary>
        /// 暂停会员实体卡
        /// </summary>
        /// <param name="card_no">卡号</param>
        /// <param name="vip_no">会员号</param>
        public BizResult StopMagCard(string card_no, string vip_no)
        {
            BizResult rtn = new BizResult();
            vip_cardParam param = new vip_cardParam();
            param.softid = SysParam.softId;
            param.card_no = card_no;
            param.vip_no = vip_no;
            param.jh_no = SysParam.Jh;
            param.branch_no = SysParam.BranchNo;
            param.oper_id = SysParam.operId;
            // StopMagCard and StopCard fill the same fields, including this operation type and the
            // terminal, branch and operator taken from SysParam; only bizType differs between
            // them.
            param.oper_type = "85";
            param.bizType = BizType.暂停实体卡;
            rtn = AliSrvProxy.WebRequest(pubQueryModel.VipCardUpdate, param);
            return rtn;
        }


        /// <summary>
        /// 补发会员卡
        /// </summary>
        /// <param name="param">会员卡参数模型</param>
        public BizResult SupplementVipCardNo(vip_cardParam param)
        {
            BizResult rtn = new BizResult();
            param.bizType = BizType.插入数据;
            param.softid = SysParam.softId;
            rtn = AliSrvProxy.WebRequest(pubQueryModel.VipCardUpdate, param);
            return rtn;
        }

        /// <summary>
        /// 暂停会员卡
        /// </summary>
        /// <param name="card_no">卡号</param>
        /// <param name="vip_no">会员号</param>
        public BizResult StopCard(string card_no, string vip_no)
        {
            BizResult rtn = new BizResult();
            vip_cardParam param = new vip_cardParam();
            param.softid = SysParam.softId;
            param.card_no = card_no;
            param.vip_no = vip_no;
            param.jh_no = SysParam.Jh;
            param.branch_no = SysParam.BranchNo;
            param.oper_id = SysParam.operId;
            param.oper_type = "85";
            param.bizType = BizType.更新数据;
            rtn = AliSrvProxy.WebRequest(pubQueryModel.VipCardUpdate, param);
            return rtn;
        }

        /// <summary>
        /// 验证存在模型
        /// </summary>
        /// <param name="param">实体参数模型</param>
        public BizResult Exists(vip_cardParam param)
        {
            BizResult rtn = new BizResult();
            // Existence is checked by sending a conditional-query bizType through the same
            // VipCardUpdate model, and the service's BizResult is returned as is.
            param.bizType = BizType.按条件查询;
            param.softid = SysParam.softId;
            rtn = AliSrvProxy.WebRequest(pubQueryModel.VipCardUpdate, param);
            return rtn;
        }
        #endregion

    }
}
