using System;
using System.Collections.Generic;
using MILELOR.Cloud.ServiceModel.BaseClass;
using MILELOR.Cloud.ServiceModel.Business.TransferPosService.Transfer.DTO_Transfer;
using MILELOR.Cloud.ServiceModel.Enum;

namespace MILELOR.Cloud.ServiceHttpPOS.TransferPosService.Transfer
{
	/// <summary>
	/// 数据传输
	/// </summary>
	public class TransferPos
	{
		/// <summary>
		/// 获取传输档案标识
		/// </summary>
		public BaseResponse<List<sys_lastchgRep>> GetSysLastchgs(BaseRequestSoftid requestDto)
		{
			BaseResponse<List<sys_lastchgRep>> result = HttpPosService.ReceptionHttpWebRequest<List<sys_lastchgRep>>("Transfer/Transfer/GetSysLastchgs", requestDto, 0, 1, Method.POST);
			return result;
		}

		/// <summary>
		/// 下载单表数据
		/// </summary>
		public SingleTableRep DownSingleTable(SingleTableDto tableDto)
		{
			return GetData(HttpPosService.ReceptionHttpWebRequest<SingleTableRep>("Transfer/Transfer/DownSingleTable", tableDto, 0, 1, Method.POST));
		}

		/// <summary>
		/// 下载门店配送价商品
		/// </summary>
		public SingleTableRep GetDistprcItemIfno(DistprcItemIfnoDto itemDto)
		{
			return GetData(HttpPosService.ReceptionHttpWebRequest<SingleTableRep>("Transfer/Transfer/GetDistprcItemIfno", itemDto, 0, 1, Method.POST));
		}

		/// <summary>
		/// 上传订单
		/// </summary>
		public bool UpOrderInfos(OrderInfosDto orderDto)
		{
			return GetData(HttpPosService.ReceptionHttpWebRequest<bool>("Transfer/Transfer/UpOrderInfos", orderDto, 0, 1, Method.POST));
		}

		/// <summary>
		/// 上传日志
		/// </summary>
		public bool UpLogInfos(LogInfosDto logDto)
		{
			return GetData(HttpPosService.ReceptionHttpWebRequest<bool>("Transfer/Transfer/UpLogInfos", logDto, 0, 1, Method.POST));
		}

		/// <summary>
		/// 上传交班
		/// </summary>
		public bool UpDealInfos(DealInfosDto dealDto)
		{
			return GetData(HttpPosService.ReceptionHttpWebRequest<bool>("Transfer/Transfer/UpDealInfos", dealDto, 0, 1, Method.POST));
		}

		/// <summary>
		/// The callers use the data directly and clear the uploaded local rows afterwards, so a
		/// failed call throws with the service's message.
		/// </summary>
		private static T GetData<T>(BaseResponse<T> result)
		{
			if (result == null || !result.IsSuccess)
				throw new Exception(result?.ErrMsg);
			return result.Data;
		}
	}
}
