using System.Data.SqlClient;
using MILELOR.DBUtility;
using MILELOR.Food.Model;

namespace MILELOR.Food.DAL
{
    /// <summary>
    /// Member flow numbered for each tenant, as in GetMaxFlow.
    /// </summary>
    public interface IDalVipFlow
    {
        /// <summary>
        /// 获取单专用号
        /// </summary>
        /// <param name="softid"></param>
        /// <returns></returns>
        int GetMaxFlow(int softid);

        /// <summary>
        /// 新增一条数据,  bool Add(vip_flow model)
        /// </summary>
        /// <param name="model">实体</param>
        /// <returns></returns>
        void Add(vip_flowParam model);

        //判断是否支付
        bool isPay(int softid, string vipNo, string sheetNo, string operType, string jhNo, decimal spareCash);

        //会员充值记录
        PageQueryResult<vip_flowParam> GetVipFlowInfo(int softid, string sheetNo, string operType);

        //获取订单积分
        decimal GetVipIntegral(int softid,string vipNo, string sheetNo, string jhNo);
    }
}
