/*
 * Serializable order line with an item id, a quantity and a set of short string markers; it has no
 * logic.
 */
using System;

namespace MILELOR.Cloud.POS.Model
{
    [Serializable]
    public class dcb_order
    {
        /// <summary>
        /// number is an int and order_no a string, and neither is checked for uniqueness.
        /// </summary>
        public int number { get; set; }
        public string order_no { get; set; }
        public int itemId { get; set; }
        /// <summary>
        /// itemQty is an int, so fractional portions cannot be stored.
        /// </summary>
        public int itemQty { get; set; }     //条码商品份数
        public string zzff { get; set; }  //条码
        public string entreeId { get; set; } // 菜品归属父级菜品id

        public string djbj { get; set; }// 多价格标记

        public string sjc { get; set; }// 时价菜
        public string zs { get; set; }// 赠送菜
        ///退菜 和沽清叠菜
        public string cphh { get; set; } // 菜品唯一编号
        public string cpghbs { get; set; } // 菜品个数标识 0批量管理 1个体管理
        public int thcpdbh { get; set; }//退菜菜品的编号
        public string dwmc { get; set; }
        public string sn { get; set; }
    }
}
