/*
 * Collects the pic_path column of every picture row that DalOtherPic returns for the current
 * softid, picture type and data number.
 */
using MILELOR.Cloud.POS.DAL;
using MILELOR.Cloud.POS.Model;
using MILELOR.Utility;
using System.Collections.Generic;
using System.Data;

namespace MILELOR.Cloud.POS.BLL
{
    public class BizOtherPic
    {
        private DalOtherPic dalPic = new DalOtherPic();

        public List<string> GetOtherPicUrl(string picType, string dataNo)
        {
            List<string> lstUrl = new List<string>();
            DataTable dt = dalPic.GetOtherPicUrl(SysPara.softid, picType, dataNo);
            // A null table gives an empty list, so callers never receive null.
            if (dt != null)
            {
                foreach (DataRow Dr in dt.Rows)
                {
                    lstUrl.Add(Utils.ToStringEx(Dr["pic_path"]));
                }
            }
            return lstUrl;
        }
    }
}
