using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.ServiceModel.Business.ReceptionPosService.Gift.DTO_Gift;
using MILELOR.Cloud.ServiceModel.Business.ReceptionPosService.Item.DTO_Stock;
using MILELOR.Cloud.ServiceModel.Custom.AutoMapperHelper;
using Xunit;

namespace BackEnd.Tests.CloudModel
{
    /// <summary>The service model's AutoMapper profile turns quoted, comma-joined ids into lists.</summary>
    public class ServiceModelMapTests
    {
        [Fact]
        public void StockSearchKey_BecomesTheItemIdList()
        {
            var dto = new jxc_stockParam { softid = 7, branch_no = "01", sechKey = "'11','12'" }.MapTo<jxc_stockParam, ItemStockQtysDto>();
            Assert.Equal(new[] { 11, 12 }, dto.itemIds);
            Assert.Equal("01", dto.branch_no);
        }

        [Fact]
        public void GiftCardIdsAndStatus_AreUnquotedAndSplit()
        {
            var p = new vip_tokenParam { card_ids = "'A1','B2'", card_status = "'0','1'" };
            Assert.Equal(new[] { "A1", "B2" }, p.MapTo<vip_tokenParam, GiftIssueDto>().card_ids);
            Assert.Equal(new[] { "0", "1" }, p.MapTo<vip_tokenParam, GiftDto>().card_status);
        }
    }
}
