using MILELOR.Cloud.POS.DAL;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Model.BrileNor;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace MILELOR.Cloud.POS.BLL
{
    public partial class BizSale
    {
        /// <summary>
        /// 查询单据是否当天未交班 (042 FrmReturnGoodsSelf, 064 FrmNewSaleQuery): true when the sheet
        /// belongs to a shift of today.
        /// </summary>
        public bool IsTodayAndDeal(string sheet_no)
        {
            return new DalSale().IsTodayAndDeal(sheet_no) > 0;
        }

        /// <summary>
        /// 保存明经（异常）数据 (042 FrmReturnGoodsSelf, 064 FrmMain): the rows are kept in pos_ycdata,
        /// then sent to the server for the sheet in the background (BizUpdata.UpdataYCData, which
        /// only sends when the network is up).
        /// </summary>
        public void AddYCData(List<pos_ycdata> datas, string sheetNo)
        {
            if (datas == null || datas.Count <= 0) return;
            new DalSale().AddYCData(datas);
            Task.Factory.StartNew(() => new BizUpdata().UpdataYCData(datas, sheetNo));
        }
    }
}
