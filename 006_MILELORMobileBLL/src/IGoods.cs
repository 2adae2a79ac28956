using System.Collections.Generic;
using MILELOR.Mobile.Model;

namespace MILELOR.Mobile.BLL
{
    /// <summary>
    /// 商品资料下载 (BLGoods). No edition in this project has a BizGoods class.
    /// </summary>
    public abstract class IGoods
    {
        public abstract List<NewDwTabDataInfo> NewDownloadTxtPage(LoginUserParam login, NewDownTabParam tabParam, ref string strRes, out List<string> sqlList);

        public abstract List<DwTabDataInfo> GetLastChange(LoginUserParam login, List<DownTabParam> tabParam, out List<string> sqlList);
    }
}
