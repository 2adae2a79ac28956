using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using MILELOR.Utility;
using MILELOR.DBUtility;
using MILELOR.Mobile.Model;

namespace MILELOR.Mobile.BLL
{
    /// <summary>
    /// 商品资料查询 (all editions)
    /// </summary>
    public class BizGoods : IGoods
    {
        /// <summary>
        /// 下载每页最大条数
        /// </summary>
        public static int getSqlCount = 5000;

        /// <summary>
        /// 获取商品资料
        /// </summary>
        public bi_t_item_infoResult GetInfo(string item_no)
        {
            string strSql = "select top 1 item_no,item_subno,barcode,item_name,item_subname,item_clsno,item_brand,item_brandname,unit_no,item_size,"
                + "price,base_price,sale_price,combine_sta,sup_no,allow_discount,change_price,item_flag,vip_price from bi_t_item_info where item_no=@item_no ";
            return QueryItem(strSql, item_no);
        }

        /// <summary>
        /// 获取商品状态(停用、管库存)
        /// </summary>
        public bi_t_item_infoResult GetItemOtherInfo(string item_no)
        {
            string strSql = "select top 1 item_no,item_subno,item_name,display_flag,have_stock from bi_t_item_info where item_no=@item_no ";
            return QueryItem(strSql, item_no);
        }

        /// <summary>
        /// 获取商品资料，PK码的item_no换成其主商品编码
        /// </summary>
        public bi_t_item_infoResult GetPKChangeInfo(string item_no)
        {
            bi_t_item_infoResult info = GetInfo(item_no);
            if (info != null && IsPK(item_no))
            {
                string master = UtilityHandler.ToStringEx(DbHelperSQL.GetSingle("select top 1 item_no from bi_t_item_unit where memo=@item_no ", new SqlParameter("@item_no", item_no)));
                if (!string.IsNullOrWhiteSpace(master))
                {
                    info.item_no = master;
                }
            }
            return info;
        }

        /// <summary>
        /// 获取商品库存编码：PK码返回其主商品编码(item_pk_no为PK码)，其他返回商品编码
        /// </summary>
        public List<itemStock> GetInfoPKIDList(string item_no)
        {
            List<itemStock> list = new List<itemStock>();
            if (string.IsNullOrWhiteSpace(item_no))
            {
                return list;
            }
            if (IsPK(item_no))
            {
                DataTable dt = DbHelperSQL.QueryTable("select item_no from bi_t_item_unit where memo=@item_no ", new SqlParameter("@item_no", item_no));
                if (dt != null && dt.Rows != null)
                {
                    foreach (DataRow row in dt.Rows)
                    {
                        list.Add(new itemStock() { item_no = UtilityHandler.ToStringEx(row["item_no"]), item_pk_no = item_no });
                    }
                }
                return list;
            }
            bi_t_item_infoResult info = GetInfo(item_no);
            if (info != null)
            {
                list.Add(new itemStock() { item_no = info.item_no, item_name = info.item_name });
            }
            return list;
        }

        /// <summary>
        /// PK码的单位系数，没有时为1
        /// </summary>
        public decimal GetItemUnit(string item_no)
        {
            object factor = DbHelperSQL.GetSingle("select top 1 unit_factor from bi_t_item_unit where memo=@item_no ", new SqlParameter("@item_no", item_no ?? ""));
            if (factor == null || factor is DBNull)
            {
                return 1;
            }
            return UtilityHandler.ToDecimalEx(factor);
        }

        /// <summary>
        /// 获取色码尺码条码(SM码)
        /// </summary>
        public string GetSMInfo(string item_no, string color_no, string cm_no)
        {
            SqlParameter[] parameters = {
                new SqlParameter("@item_no", SqlDbType.VarChar, 30),
                new SqlParameter("@color_no", SqlDbType.VarChar, 6),
                new SqlParameter("@cm_no", SqlDbType.VarChar, 6) };
            parameters[0].Value = (object)item_no ?? DBNull.Value;
            parameters[1].Value = (object)color_no ?? DBNull.Value;
            parameters[2].Value = (object)cm_no ?? DBNull.Value;
            return UtilityHandler.ToStringEx(DbHelperSQL.GetSingle("select top 1 barcode from bi_t_item_smbarcode where item_no=@item_no and color_no=@color_no and cm_no=@cm_no ", parameters));
        }

        private static bool IsPK(string item_no)
        {
            return item_no != null && item_no.Length >= 2 && item_no.Substring(0, 2) == "PK";
        }

        private bi_t_item_infoResult QueryItem(string strSql, string item_no)
        {
            if (string.IsNullOrWhiteSpace(item_no))
            {
                return null;
            }
            Log.WriteDebug(typeof(BizGoods), "查询商品:" + item_no);
            DataTable dt = DbHelperSQL.QueryTable(strSql, new SqlParameter("@item_no", item_no));
            List<bi_t_item_infoResult> list = JsonHelp.DataTableChangeList<bi_t_item_infoResult>(dt);
            return list.Count > 0 ? list[0] : null;
        }
    }
}
