using MILELOR.Cloud.ServiceModel.BaseClass;
using MILELOR.Cloud.ServiceModel.Business.ReceptionPosService.System.DTO_System;
using MILELOR.Cloud.ServiceModel.Enum;

namespace MILELOR.Cloud.ServiceHttpPOS.ReceptionPosService.System
{
	public class SystemPos
	{
		/// <summary>
		/// 获取系统参数值
		/// </summary>
		/// <param name="valueDto"></param>
		/// <returns></returns>
		public BaseResponse<string> GetSystemValue(SystemValueDto valueDto)
		{
			BaseResponse<string> result = HttpPosService.ReceptionHttpWebRequest<string>("System/System/GetSystemValue", valueDto, 0, 1, Method.POST);
			return result;
		}
	}
}
