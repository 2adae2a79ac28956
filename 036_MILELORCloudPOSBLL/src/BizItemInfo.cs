using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;
using MILELOR.Cloud.POS.DAL;
using MILELOR.Cloud.POS.Model;
using MILELOR.Utility;

namespace MILELOR.Cloud.POS.BLL
{
    /// <summary>
    /// 商品信息
    /// </summary>
    public class BizItemInfo
    {
        private DalItemInfo dalItemInfo = new DalItemInfo();

        /// <summary>
        /// 查询商品列表
        /// </summary>
        public List<bi_item> GetItemInfoList(bi_itemparam param, bool isMainSearch = false, bool isPYMSearch = false, bool isPYMAllNum = false, bool isAiSearch = false)
        {
            List<bi_item> list = new List<bi_item>();
            try
            {
                list = dalItemInfo.GetItemInfo(param, isMainSearch, isPYMSearch, isPYMAllNum, isAiSearch) ?? new List<bi_item>();
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizItemInfo), ex);
            }
            return list;
        }

        /// <summary>
        /// 按商品ID取商品信息
        /// </summary>
        public bi_item GetItemInfo(string item_id)
        {
            return dalItemInfo.GetItemInfo(SysPara.softid, item_id);
        }

        /// <summary>
        /// 按商品ID取商品表信息
        /// </summary>
        public bi_item GetItemInfoItemId(string item_id)
        {
            return dalItemInfo.GetItemInfoItemId(SysPara.softid, item_id);
        }

        /// <summary>
        /// 按条码（主条码、大包装条码、附加条码）取商品
        /// </summary>
        public bi_item QueryItemInfo(string item_barcode)
        {
            List<bi_item> list = dalItemInfo.QueryItemInfo(SysPara.softid, item_barcode).DataTableChangeList<bi_item>();
            return list.Count > 0 ? list[0] : null;
        }

        /// <summary>
        /// 按条码、货号、名称或拼音码取商品
        /// </summary>
        public bi_item QueryItemInfoNew(string item_barcode)
        {
            List<bi_item> list = dalItemInfo.QueryItemInfoNew(SysPara.softid, item_barcode).DataTableChangeList<bi_item>();
            return list.Count > 0 ? list[0] : null;
        }

        /// <summary>
        /// 导出称重商品列表到当前目录的weighItemList.txt（每行：四位商品ID,商品名称），供AI导入
        /// </summary>
        public bool GetWeighItemList()
        {
            try
            {
                DataTable dt = dalItemInfo.GetWeighItemList();
                if (dt == null)
                    return false;
                StringBuilder sb = new StringBuilder();
                foreach (DataRow row in dt.Rows)
                {
                    sb.AppendLine(Utils.ToStringEx(row["item_id"]).PadLeft(4, '0') + "," + Utils.ToStringEx(row["item_name"]));
                }
                File.WriteAllText(Path.Combine(Environment.CurrentDirectory, "weighItemList.txt"), sb.ToString(), Encoding.UTF8);
                return true;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizItemInfo), ex);
            }
            return false;
        }
    }
}
