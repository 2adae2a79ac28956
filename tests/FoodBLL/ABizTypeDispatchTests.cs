using System;
using MILELOR.DBUtility;
using MILELOR.Food.Model;
using MILELOR.Food.Model.Static;
using MILELOR.Food.Srv.BLL;
using Xunit;

namespace BackEnd.Tests.FoodBLL
{
    /// <summary>
    /// The BizType names the Food clients (032) send reach the server case for the same operation
    /// in the Biz class their action picks, and get that case's answer, not the "方法未实现" default.
    /// </summary>
    [Collection("MySQL")]
    public class ABizTypeDispatchTests
    {
        public ABizTypeDispatchTests()
        {
            StaticModel.ISaliSrv = false;
            DBHelperMySQL.connectionString = "server=127.0.0.1;port=3306;database=bwtest;uid=bwtest;pwd=bwtest;charset=utf8mb4;SslMode=none";
        }

        public static TheoryData<pubQueryModel, IParam, Type> Requests => new TheoryData<pubQueryModel, IParam, Type>
        {
            // 032 BizDeal.QueryDealList -> BizPosDeal GetDealList
            { pubQueryModel.PosParam003, new pos_deal { softid = 1, bizType = BizType.Deal_List_Query }, typeof(PageQueryResult<pos_deal>) },
            // 032 BizSale.GetSale_Tmp -> BizPosSale GETSALE_TMP
            { pubQueryModel.Food_POS_Sale, new PosSaleParam { softid = 1, sheetNo = "T001", bizType = BizType.QueryTmp }, typeof(PageQueryResult<PosSaleParam>) },
            // 032 BizSale.GetMasterLst -> BizPosSale GetMasterLst
            { pubQueryModel.Food_POS_Sale, new PosSaleParam { softid = 1, bizType = BizType.DesKList }, typeof(PageQueryResult<pos_master>) },
            // 032 BizVipInfo.GetVipType -> BizVipInfo GetVipInfo
            { pubQueryModel.Method7, new vip_infoParam { softid = 1, bizType = BizType.Param20 }, typeof(PageQueryResult<vip_typeinfo>) },
        };

        [Theory]
        [MemberData(nameof(Requests))]
        public void ClientBizType_ReachesItsServerCase(pubQueryModel action, IParam param, Type expected)
        {
            IBizCommand biz = new SrvCommand().GetInstance(action);

            object result = biz.GetType().GetMethod("Comand", new[] { param.GetType() }).Invoke(biz, new object[] { param });

            Assert.IsType(expected, result);
        }
    }
}
