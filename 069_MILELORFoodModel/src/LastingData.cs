/*
 * Static lists shared by the whole process for member, food, menu food and ZDVipInfo records. Each
 * starts empty rather than null, but any caller may replace or change it.
 */
using MILELOR.Food.Model.ShopMall;
using System.Collections.Generic;

namespace MILELOR.Food.Model
{
    public static class LastingData
    {
        public static List<vip_infoParam> AllVIPINFO { get; set; } = new List<vip_infoParam>();

        public static List<bi_itemParam> AllFood { get; set; } = new List<bi_itemParam>();

        public static List<bi_itemParam> AllMenuFood { get; set; } = new List<bi_itemParam>();

        public static List<ZDVipInfo> AllZDVIPINFO { get; set; } = new List<ZDVipInfo>();
    }
}
