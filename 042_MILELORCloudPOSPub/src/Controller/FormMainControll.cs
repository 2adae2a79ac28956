using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Model.Item;
using MILELOR.Cloud.POS.Model.Static;
using System.Collections.Generic;

namespace MILELOR.Cloud.POS.Pub.Controller
{
    /// <summary>
    /// 主界面控制器。这里只有销售界面（UCtrlSale、UCtrlSaleNew）用到的输码检索。
    /// </summary>
    public class FormMainControll
    {
        /// <summary>
        /// 按输入的编码检索商品，结果交给销售界面（StaticDelegate._ShowItemInfos）显示或加入购物车
        /// </summary>
        /// <param name="Contition">条码、货号、名称或拼音码</param>
        /// <param name="IsItemNo">按货号检索</param>
        public static void AddSelectItem(string Contition, bool IsItemNo)
        {
            ItemQueryParam queryParam = new ItemQueryParam();
            queryParam.Contition = Contition;
            queryParam.IsItemNo = IsItemNo;
            queryParam.queryType = ItemController.queryType;
            queryParam.ShowMsg = StaticDelegate._SetLblMsg == null ? null : new System.Action<string>(StaticDelegate._SetLblMsg);

            bi_itemparam param = new bi_itemparam();
            param.softid = SysPara.softid;
            param.branchNo = SysPara.BranchNo;
            param.sechkey = Contition;
            param.queryType = ItemController.queryType;
            param.pageIndex = 1;
            param.pageSize = int.MaxValue;
            List<bi_item> items = new BizItemInfo().GetItemInfoList(param, true);
            StaticDelegate._ShowItemInfos?.Invoke(queryParam, items);
        }
    }
}
