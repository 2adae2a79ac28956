/*
 * Holds process-wide static settings and lists that every caller shares, so a write from any part
 * of the program is seen by all readers. The lists start empty rather than null, and the one
 * method returns a fixed string.
 */
using System;
using System.Collections.Generic;

namespace MILELOR.Food.Model.Static
{
    public static class StaticModel
    {
        public static bool isRedis { get; set; } = true;
        public static bool IsLoadRedis { get; set; } = false;
        public static bool IsWMVip { get; set; } = false;
        public static bool IsSFZFVisible { get; set; } = false;
        public static bool IsZDVisible { get; set; } = false;
        public static bool IsBWCloudVIPVisible { get; set; } = false;
        public static string VersionNumber = string.Empty;
        public static string Type = string.Empty;
        public static string GetPayItemId()
        {
            return "38";
        }
        public static int ManagerCount { get; set; }

        public static bool FindDiscount = false;//是否整单优惠
        /// <summary>
        /// Starts as an empty list, so callers can add or enumerate without a null check; replacing
        /// it swaps the list for every reader.
        /// </summary>
        public static List<Discount> ListDiscount = new List<Discount>();

        /// <summary>
        /// Starts at 100000 and is a public mutable field shared by all code.
        /// </summary>
        public static int Sort = 100000;
        public static bool ISaliSrv = false;//是否开启支付宝

        public static List<vip_typeinfo> typeinfos = new List<vip_typeinfo>();//vip类型
    }
    public class Discount
    {
        /// <summary>
        /// 优惠类型
        /// </summary>
        public DisType disType { get; set; }
        /// <summary>
        /// 优惠
        /// </summary>
        public decimal disValue { get; set; }
        public int sheet_sort { get; set; }

        /// <summary>
        /// Separate from the static StaticModel.FindDiscount; this one is per instance and starts
        /// false, as sheet_sort starts at 0.
        /// </summary>
        public bool FindDiscount { get; set; }
    }
}
