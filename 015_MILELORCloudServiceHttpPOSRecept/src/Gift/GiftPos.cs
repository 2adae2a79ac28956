/*
 * Sends gift requests as POST calls under Gift/Gift through
 * HttpPosService.ReceptionHttpWebRequest: one returns a list of gift records, and the other two
 * return a bool result wrapped in BaseResponse.
 */
using System.Collections.Generic;
using MILELOR.Cloud.ServiceModel.BaseClass;
using MILELOR.Cloud.ServiceModel.Business.ReceptionPosService.Gift.DTO_Gift;
using MILELOR.Cloud.ServiceModel.Enum;


namespace MILELOR.Cloud.ServiceHttpPOS.ReceptionPosService.Gift
{
	public class GiftPos
	{

		public BaseResponse<List<GiftInfoRep>> GetGiftInfos(GiftDto giftDto)
		{
			BaseResponse<List<GiftInfoRep>> result = HttpPosService.ReceptionHttpWebRequest<List<GiftInfoRep>>("Gift/Gift/GetGiftInfos", giftDto, 0, 1, Method.POST);
			return result;
		}

		public BaseResponse<bool> GiftIssue(GiftIssueDto issueDto)
		{
			// The bool payload comes straight from the service reply, and this method adds no
			// checks around it.
			BaseResponse<bool> result = HttpPosService.ReceptionHttpWebRequest<bool>("Gift/Gift/GiftIssue", issueDto, 0, 1, Method.POST);
			return result;
		}

		public BaseResponse<bool> GiftSale(GiftSaleDto saleDto)
		{
			BaseResponse<bool> result = HttpPosService.ReceptionHttpWebRequest<bool>("Gift/Gift/GiftSale", saleDto, 0, 1, Method.POST);
			return result;
		}

	}
}
