using MILELOR.Food.Model;
using MILELOR.Food.Model.RowNumber;
using MILELOR.SrvProxy;

namespace MILELOR.Food.RowNumber.BLL
{
    /// <summary>
    /// 排队取号数据：经POS服务（云端模式经云服务）新增、修改、查询本机构的排队号
    /// </summary>
    public class SortData_Local_Manager
    {
        /// <summary>
        /// 取号；成功时 oResult 为"类型|号码|排队信息"
        /// </summary>
        public BizResult SortData_Local_Insert(pos_sortdata_local data)
        {
            data.bizType = BizType.Insert;
            return Request(data);
        }

        public BizResult SortData_Local_Update(pos_sortdata_local data)
        {
            data.bizType = BizType.Update;
            return Request(data);
        }

        /// <summary>
        /// 当前机构的排队号列表
        /// </summary>
        public PageQueryResult<pos_sortdata_local> GetPageLst()
        {
            pos_sortdata_local query = new pos_sortdata_local();
            query.softid = SysParam.softId;
            query.branch_jg = SysParam.BranchNo;
            query.bizType = BizType.List;
            query.iPageSize = -1;
            if (SysParam.IsCloudModel)
                return AliSrvProxy.WebRequestQuery<pos_sortdata_local>(pubQueryModel.UpDataCloudflow, query);
            return PosProxy.WebRequestQuery<pos_sortdata_local>(pubQueryModel.UpDataCloudflow, query);
        }

        private BizResult Request(pos_sortdata_local data)
        {
            if (SysParam.IsCloudModel)
                return AliSrvProxy.WebRequest(pubQueryModel.UpDataCloudflow, data);
            return PosProxy.WebRequest(pubQueryModel.UpDataCloudflow, data);
        }
    }
}
