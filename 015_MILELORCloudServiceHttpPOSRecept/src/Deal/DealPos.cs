/*
 * Forwards three deal lookups to routes under Deal/Deal via HttpPosService.ReceptionHttpWebRequest
 * as POST requests: deal records, deal flows and per-order goods amounts. No fields are kept; each
 * call builds its request from the given DTO alone and passes back the typed BaseResponse.
 */
using System.Collections.Generic;
using MILELOR.Cloud.ServiceModel.BaseClass;
using MILELOR.Cloud.ServiceModel.Business.ReceptionPosService.Deal.DTO_Deal;
using MILELOR.Cloud.ServiceModel.Enum;

namespace MILELOR.Cloud.ServiceHttpPOS.ReceptionPosService.Deal
{
	public class DealPos
	{
		/// <summary>
		/// 01-01-011 查询满减组合信息
		/// </summary>
		/// <param name="dealDto"></param>
		/// <returns></returns>
		public BaseResponse<List<pos_dealRep>> GetDeals(DealDto dealDto)
		{
			BaseResponse<List<pos_dealRep>> result = HttpPosService.ReceptionHttpWebRequest<List<pos_dealRep>>("Deal/Deal/GetDeals", dealDto, 0, 1, Method.POST);
			return result;
		}

		/// <summary>
		/// 01-01-012 查询满减组合活动流
		/// </summary>
		/// <param name="flowDto"></param>
		/// <returns></returns>
		public BaseResponse<List<DealFlowsRep>> GetDealFlows(DealFlowDto flowDto)
		{
			// This call passes the same 0, 1 and POST arguments as the others here; only the
			// route, the DTO and the result type differ.
			BaseResponse<List<DealFlowsRep>> result = HttpPosService.ReceptionHttpWebRequest<List<DealFlowsRep>>("Deal/Deal/GetDealFlows", flowDto, 0, 1, Method.POST);
			return result;
		}

		/// <summary>
		/// 01-01-013 获取商品组合优惠金额
		/// </summary>
		/// <param name="amtDto"></param>
		/// <returns></returns>
		public BaseResponse<List<OrderGoodsAmtInfoRep>> GetOrderGoodsAmtInfos(OrderGoodsAmtDto amtDto)
		{
			BaseResponse<List<OrderGoodsAmtInfoRep>> result = HttpPosService.ReceptionHttpWebRequest<List<OrderGoodsAmtInfoRep>>("Deal/Deal/GetOrderGoodsAmtInfos", amtDto, 0, 1, Method.POST);
			return result;
		}
	}

}
