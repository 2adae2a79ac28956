using MILELOR.Food.Model;
using MILELOR.Food.Model.RowNumber;
using MILELOR.SrvProxy;

namespace MILELOR.Food.RowNumber.BLL
{
    /// <summary>
    /// 叫号类型与桌台：经POS服务（云端模式经云服务）查询与修改
    /// </summary>
    public class Sortcls_Manager
    {
        public PageQueryResult<pos_sortcls> GetPageLst(pos_sortcls query)
        {
            query.bizType = BizType.List;
            query.iPageSize = -1;
            if (SysParam.IsCloudModel)
                return AliSrvProxy.WebRequestQuery<pos_sortcls>(pubQueryModel.Sortcls, query);
            return PosProxy.WebRequestQuery<pos_sortcls>(pubQueryModel.Sortcls, query);
        }

        public BizResult Sortcls_Update(pos_sortcls data)
        {
            data.bizType = BizType.Update;
            if (SysParam.IsCloudModel)
                return AliSrvProxy.WebRequest(pubQueryModel.Sortcls, data);
            return PosProxy.WebRequest(pubQueryModel.Sortcls, data);
        }
    }
}
