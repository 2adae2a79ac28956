using MILELOR.Cloud.POS.DAL;
using MILELOR.Cloud.POS.Model;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.Data;

namespace MILELOR.Cloud.POS.BLL
{
    /// <summary>
    /// 服装颜色尺码业务逻辑层
    /// </summary>
    public class BizClothColorCm
    {
        /// <summary>
        /// 获得颜色列表：modetype 1 不含 ids 中的颜色，2 只含 ids 中的颜色
        /// </summary>
        public List<bi_color> GetColorList(string ids, int modetype)
        {
            List<bi_color> lis = new List<bi_color>();
            try
            {
                DataTable dt = new DalColorCm().GetColorList(SysPara.softid, ids, modetype);
                if (dt?.Rows?.Count > 0)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        lis.Add(new bi_color()
                        {
                            softid = Utils.ToIntEx(dr["softid"]),
                            color_id = Utils.ToIntEx(dr["color_id"]),
                            color_no = Utils.ToStringEx(dr["color_no"]),
                            color_name = Utils.ToStringEx(dr["color_name"]),
                            color_sort = Utils.ToIntEx(dr["color_sort"])
                        });
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizClothColorCm), ex);
            }
            return lis;
        }

        /// <summary>
        /// 商品的颜色尺码 (the shown ones; a searchkey that is an attached bar code of the item narrows them to its colour and size)
        /// </summary>
        public DataTable SelectColorCm(int softid, int itemId, string searchkey = "")
        {
            return new DalColorCm().SelectColorCm(softid, itemId, searchkey);
        }

        /// <summary>
        /// 获得尺码列表：modetype 1 不含 ids 中的尺码，2 只含 ids 中的尺码
        /// </summary>
        public List<bi_cm> GetCmList(string ids, int modetype)
        {
            List<bi_cm> lis = new List<bi_cm>();
            try
            {
                DataTable dt = new DalColorCm().GetCmList(SysPara.softid, ids, modetype);
                if (dt?.Rows?.Count > 0)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        lis.Add(new bi_cm()
                        {
                            cm_id = Utils.ToIntEx(dr["cm_id"]),
                            cm_no = Utils.ToStringEx(dr["cm_no"]),
                            cm_name = Utils.ToStringEx(dr["cm_name"])
                        });
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizClothColorCm), ex);
            }
            return lis;
        }
    }
}
