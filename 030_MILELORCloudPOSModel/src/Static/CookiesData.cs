/*
 * Process-wide lists of item and related records kept in memory, each starting as an empty list,
 * plus a flag that starts false. ClearCookies empties six of the lists and then sets those
 * properties to null. ItemStatus and Isbranch keep their contents through that call.
 */
using MILELOR.Cloud.POS.Model;
using System.Collections.Generic;

namespace MILELOR.Cloud.POS.Model.Static
{
    public static class CookiesData
    {
        /// <summary>
        /// 标识是否有员工门店数据
        /// </summary>
        public static bool Isbranch { get; set; } = false;

        /// <summary>
        /// 颜色尺码表
        /// </summary>
        public static List<bi_itemcolorcm> ItemColorCmLst { get; set; } = new List<bi_itemcolorcm>();
        /// <summary>
        /// 条码表
        /// </summary>
        public static List<bi_itembar> ItembarLst { get; set; } = new List<bi_itembar>();
        /// <summary>
        /// 商品表
        /// </summary>
        public static List<bi_item> ItemLst { get; set; } = new List<bi_item>();
        /// <summary>
        /// 商品促销状态
        /// </summary>
        public static List<bi_item_status> ItemStatus { get; set; } = new List<bi_item_status>();
        /// <summary>
        /// 商品加强价
        /// </summary>
        public static List<bi_distprc> DistprcLst { get; set; } = new List<bi_distprc>();
        /// <summary>
        /// 商品图片
        /// </summary>
        public static List<bi_picParam> PicLst { get; set; } = new List<bi_picParam>();
        /// <summary>
        /// 门店资料
        /// </summary>
        public static List<sys_branchdata> BranchdataLst { get; set; } = new List<sys_branchdata>();

        /// <summary>
        /// 清除缓存资料
        /// </summary>
        public static void ClearCookies()
        {
            // Clear runs before the null assignment, so any other code still holding the same list
            // object sees it emptied too. The ?. skips a list that is already null, as after an
            // earlier call.
            ItemColorCmLst?.Clear();
            // From here on the property is null rather than empty, so code that adds to it must
            // first assign a new list.
            ItemColorCmLst = null;
            ItembarLst?.Clear();
            ItembarLst = null;
            ItemLst?.Clear();
            ItemLst = null;
            DistprcLst?.Clear();
            DistprcLst = null;
            PicLst?.Clear();
            PicLst = null;
            BranchdataLst?.Clear();
            BranchdataLst = null;
        }
    }
}
