/*
 * Describes one gift item: its number and name, plus a decimal quantity, unit price, quantity
 * coefficient, selected count and discount amount. Each snake_case property is a plain get/set
 * over a camelCase private field, with no validation, rounding or derived values. Any relation
 * between the numbers, such as quantity times price, is left to the caller. The decimal fields
 * start at 0 and the strings at null.
 */
using MILELOR.DMSFrame.Entity;

namespace MILELOR.Mobile.Model
{
    public class GiveItemInfo
    {
        /// <summary>
        /// 商品编号
        /// </summary>
        private string itemNo;
        
        public string item_no
        {
            get
            {
                return this.itemNo;
            }
            set
            {
                this.itemNo = value;
            }
        }


        private string itemName;

        public string item_name
        {
            get
            {
                return this.itemName;
            }
            set
            {
                this.itemName = value;
            }
        }


        /// <summary>
        /// Because this is a decimal, fractional quantities such as 1.5 are kept exactly. Negative
        /// values are not rejected.
        /// </summary>
        private decimal giveQty;
        /// <summary>
        /// 赠品数量
        /// </summary>
        public decimal give_qty
        {
            get
            {
                return this.giveQty;
            }
            set
            {
                this.giveQty = value;
            }
        }


        private decimal givePrice;
        /// <summary>
        /// 赠品单价
        /// </summary>
        public decimal give_price
        {
            get
            {
                return this.givePrice;
            }
            set
            {
                this.givePrice = value;
            }
        }


        /// <summary>
        /// No code here applies this coefficient to give_qty, so the two values are stored
        /// independently.
        /// </summary>
        private decimal baseNum;
        /// <summary>
        /// 赠品数量系数
        /// </summary>
        public decimal base_num
        {
            get
            {
                return this.baseNum;
            }
            set
            {
                this.baseNum = value;
            }
        }
        private decimal selectNum;

        /// <summary>
        /// 选择商品数量
        /// </summary>
        public decimal select_num
        {
            get
            {
                return this.selectNum;
            }
            set
            {
                this.selectNum = value;
            }
        }


        /// <summary>
        /// The value is stored as given, and nothing here computes it from give_price or give_qty.
        /// </summary>
        private decimal detailAddoutAmt;

        /// <summary>
        /// 折扣金额
        /// </summary>
        public decimal detail_addout_amt
        {
            get
            {
                return this.detailAddoutAmt;
            }
            set
            {
                this.detailAddoutAmt = value;
            }
        }
    }
}
