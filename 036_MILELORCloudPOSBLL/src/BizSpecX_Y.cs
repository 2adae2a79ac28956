using MILELOR.Cloud.POS.DAL;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Model.Promotion;
using MILELOR.Utility;
using System.Collections.Generic;
using System.Data;

namespace MILELOR.Cloud.POS.BLL
{
    /// <summary>
    /// X,Y 促销 (Y件X元)
    /// </summary>
    public class BizSpecX_Y
    {
        private DalSalePrice dal = new DalSalePrice();

        /// <summary>
        /// 取当前有效的X,Y促销
        /// </summary>
        public List<PosSpecX_Y> GetSpecXY(string viptype_no = "")
        {
            List<PosSpecX_Y> list = new List<PosSpecX_Y>();
            DataTable dt = dal.GetSpecX_Y(SysPara.softid, SysPara.BranchNo, viptype_no);
            if (dt != null && dt.Rows.Count > 0)
            {
                foreach (DataRow dr in dt.Rows)
                {
                    list.Add(new PosSpecX_Y
                    {
                        sheet_no = Utils.ToStringEx(dr["sheet_no"], false),
                        sheet_sort = Utils.ToStringEx(dr["sheet_sort"], false),
                        vip_type = Utils.ToStringEx(dr["vip_type"], false),
                        clsbrand_flag = Utils.ToStringEx(dr["clsbrand_flag"], false),
                        clsbrand_no = Utils.ToStringEx(dr["clsbrand_no"], false),
                        x_amt = Utils.ToDecimal(dr["more_value"]),
                        y_qty = Utils.ToDecimal(dr["sel_qty"]),
                        is_integral = Utils.ToIntEx(dr["is_integral"]) == 1,
                    });
                }
            }
            return list;
        }
    }
}
