/*
 * Wraps three clothing-stock queries as POST calls through HttpPosService.ReceptionHttpWebRequest,
 * each sending its DTO to a route under Item/ClothingStock and handing back the typed BaseResponse
 * it receives. The class holds no state, so the methods can be called in any order and on any
 * instance.
 */
using System.Collections.Generic;
using MILELOR.Cloud.ServiceModel.BaseClass;
using MILELOR.Cloud.ServiceModel.Business.ReceptionPosService.Clothing.Item.DTO_ClothingStock;
using MILELOR.Cloud.ServiceModel.Enum;

namespace MILELOR.Cloud.ServiceHttpPOS.ReceptionPosService.Clothing.Item
{
	public class ClothingStockPos
	{
		/// <summary>
		/// 02-03-011 获取服装商品数量
		/// </summary>
		/// <param name="stockQtyDto"></param>
		/// <returns></returns>
		public BaseResponse<decimal> GetItemStockQty(ClothingItemStockQtyDto stockQtyDto)
		{
			// The generic argument decimal sets how the response payload is typed, and the last
			// route segment matches the method name.
			BaseResponse<decimal> result = HttpPosService.ReceptionHttpWebRequest<decimal>("Item/ClothingStock/GetItemStockQty", stockQtyDto, 0, 1, Method.POST);
			return result;
		}

		/// <summary>
		/// 02-03-012 获取服装商品库存信息
		/// </summary>
		/// <param name="stockInfosDto"></param>
		/// <returns></returns>
		public BaseResponse<List<ClothingItemStockInfoRep>> GetItemStockInfos(ClothingItemStockInfosDto stockInfosDto)
		{
			BaseResponse<List<ClothingItemStockInfoRep>> result = HttpPosService.ReceptionHttpWebRequest<List<ClothingItemStockInfoRep>>("Item/ClothingStock/GetItemStockInfos", stockInfosDto, 0, 1, Method.POST);
			return result;
		}

		/// <summary>
		/// 02-03-013 获取服装商品数量
		/// </summary>
		/// <param name="complexDto"></param>
		/// <returns></returns>
		public BaseResponse<List<ClothingItemStockComplexRep>> GetItemStockComplexs(ClothingItemStockComplexDto complexDto)
		{
			// The response is returned untouched, so any error it carries is left for the caller
			// to check.
			BaseResponse<List<ClothingItemStockComplexRep>> result = HttpPosService.ReceptionHttpWebRequest<List<ClothingItemStockComplexRep>>("Item/ClothingStock/GetItemStockComplexs", complexDto, 0, 1, Method.POST);
			return result;
		}
	}
}
