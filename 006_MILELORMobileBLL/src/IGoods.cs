using System;
using System.Collections.Generic;
using MILELOR.Mobile.Model;

namespace MILELOR.Mobile.BLL
{
    /// <summary>
    /// 商品资料下载 (BLGoods). No edition implements these.
    /// </summary>
    public abstract class IGoods
    {
        public virtual List<NewDwTabDataInfo> NewDownloadTxtPage(LoginUserParam login, NewDownTabParam tabParam, ref string strRes, out List<string> sqlList) { throw new NotImplementedException("不存在此接口"); }

        public virtual List<DwTabDataInfo> GetLastChange(LoginUserParam login, List<DownTabParam> tabParam, out List<string> sqlList) { throw new NotImplementedException("不存在此接口"); }
    }
}
