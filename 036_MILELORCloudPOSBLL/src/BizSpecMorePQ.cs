using MILELOR.Cloud.POS.DAL;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Model.Promotion;
using MILELOR.Utility;
using System.Collections.Generic;
using System.Data;

namespace MILELOR.Cloud.POS.BLL
{
    /// <summary>
    /// N件促销 (PQ)
    /// </summary>
    public class BizSpecMorePQ
    {
        private DalSalePrice dal = new DalSalePrice();

        /// <summary>
        /// 取当前有效的N件促销
        /// </summary>
        public List<PosSpecMorePQ> GetSpecMorePQ()
        {
            List<PosSpecMorePQ> list = new List<PosSpecMorePQ>();
            DataTable dt = dal.GetSpecMorePQ(SysPara.softid, SysPara.BranchNo);
            if (dt != null && dt.Rows.Count > 0)
            {
                foreach (DataRow dr in dt.Rows)
                {
                    list.Add(new PosSpecMorePQ
                    {
                        sheet_no = Utils.ToStringEx(dr["sheet_no"], false),
                        sheet_sort = Utils.ToStringEx(dr["sheet_sort"], false),
                        vip_type = Utils.ToStringEx(dr["vip_type"], false),
                        clsbrand_flag = Utils.ToStringEx(dr["clsbrand_flag"], false),
                        clsbrand_no = Utils.ToStringEx(dr["clsbrand_no"], false),
                        prc_zk = Utils.ToStringEx(dr["prc_zk"], false),
                        prc_zkrate = Utils.ToDecimal(dr["prc_zkrate"]),
                        more_value = Utils.ToDecimal(dr["more_value"]),
                        is_integral = Utils.ToIntEx(dr["is_integral"]) == 1,
                    });
                }
            }
            return list;
        }
    }
}
