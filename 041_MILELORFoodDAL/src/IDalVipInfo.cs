using MILELOR.Food.Model;
using System.Collections.Generic;

namespace MILELOR.Food.DAL
{
    /// <summary>
    /// 会员客户
    /// </summary>  
    public interface IDalVipInfo
    {
        /// <summary>
        /// Returns an int rather than a bool, so callers must check the count or code the
        /// implementation returns instead of treating it as true or false.
        /// </summary>
        int Exists(int softid, string vip_no);

        /// <summary>
        /// 新增
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        bool Add(vip_infoParam model);

        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        bool Update(vip_infoParam model);

        //修改密码
        BizResult UpdatePwd(vip_infoParam model);
        //会员资料
        PageQueryResult<vip_infoParam> Select(vip_infoParam param);
        //会员是否存在
        bool ExitVipCard(vip_infoParam model);
        //验证电话号码唯一性
        BizResult ExistsTELPhone(vip_infoParam param);
        //自动产生会员编码
        BizResult SelVipNo(int softid);
        //最大整理系数
        BizResult GetSortMax(int softid);

        //获取自动获取金额大总额
        List<Vip_IntegralRule> GetIntegralRule(vip_infoParam param);
        /// <summary>
        /// Takes the same parameter type as GetIntegralRule, so one filled vip_infoParam can drive
        /// both reads.
        /// </summary>
        List<vip_integraldou> GetIntegralDou(vip_infoParam param);

        //会员是否支付
        bool isPay(int softid, string vipNo, string sheetNo);

        /// <summary>
        /// 获取本机类型
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="branch_no"></param>
        /// <returns></returns>
        string GetBranch_Type(int softid, string branch_no);
    }
}
