using System;
using System.Data;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.DAL;
using MILELOR.Utility;

namespace MILELOR.Cloud.POS.BLL
{
    public class BizSect
    {
        private DalSect dalSect = new DalSect();

        /// <summary>
        /// Walks the day parts in the order the data layer returns them, overwriting dto on each
        /// row. The loop stops after the first row whose start-time difference is positive in
        /// total minutes, and that row is returned. With no rows an empty bi_sect is returned.
        /// </summary>
        public bi_sect GetNowSect()
        {
            DataTable dt = dalSect.GetModel(SysPara.softid);
            DateTime now = DateTime.Now;
            bi_sect dto = new bi_sect();
            foreach (DataRow dr in dt.Rows)
            {
                dto.sect_no = Utils.ToStringEx(dr["sect_no"], false);
                dto.sect_name = Utils.ToStringEx(dr["sect_name"], false);
                TimeSpan dateDif = now - UtilityHandler.ToDateTime(dr["start_time"]).Value;
                if (dateDif.TotalMinutes > 0)
                {
                    break;
                }
            }
            return dto;
        }
    }
}
