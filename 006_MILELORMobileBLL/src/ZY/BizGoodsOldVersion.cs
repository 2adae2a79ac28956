using MILELOR.Mobile.BLL;
using MILELOR.Mobile.Model;
using MILELOR.Utility;
using MILELOR.DBUtility;
using MILELOR.Mobile.BLL.ZY;
namespace MILELOR.Mobile.BLL.ZY
{
    /// <summary>
    /// 上传文件和查询文件列表接口升级前
    /// </summary>
    public class BizGoodsOldVersion
    {
    }
}
