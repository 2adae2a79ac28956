using System;
using MILELOR.Food.BLL;
using MILELOR.Food.BLL.System;
using MILELOR.Food.BLL.ZalmeRia.Storage;
using MILELOR.Food.BLL.ZalmeRia.VipDebt;
using MILELOR.Food.Model;
using MILELOR.Food.Srv.BLL;
using Xunit;

namespace BackEnd.Tests.FoodBLL
{
    /// <summary>
    /// The requests that the Food server's handlers relay to the cloud service (059 AliSrvProxy), dispatched by
    /// 040 SrvCommand as 073's pubSrv hands them on, reach the handler of their meaning.
    /// </summary>
    public class ASrvCommandRelayTests
    {
        [Theory]
        [InlineData(pubQueryModel.pos_dealflow, typeof(BizDealFlow))]        // 交班查询 detail
        [InlineData(pubQueryModel.会员结算表, typeof(BizVipSettle))]         // 欠款结算
        [InlineData(pubQueryModel.用户会员挂账信息, typeof(BizVipDebt))]     // 会员挂账, 欠款结算
        [InlineData(pubQueryModel.POS_AliDbUI_BizStorage, typeof(BizStorage))] // 酒水暂存
        [InlineData(pubQueryModel.Bi_physicalStore_conf, typeof(RuKuYanShouDan))] // 入库验收单
        [InlineData(pubQueryModel.Config_System, typeof(BizConfig))]         // 参数设置's upload
        public void RelayedAction_ReachesTheHandlerOfItsMeaning(pubQueryModel action, Type expected)
        {
            Assert.IsType(expected, new SrvCommand().GetInstance(action));
        }
    }
}
