/*
 * Tracks one real-time spend-threshold promotion during a sale. The caller sets the scope
 * (ItemType and CombineItem), the threshold BuyAmt and the gift details. It then feeds each sold
 * item to JudgeCondition_GetTotalMoney, which adds the sale amount when the item is in scope, and
 * TotalAmtAdd marks IsReach once the total reaches BuyAmt. JudgeType tests a single item's
 * eligibility, but for category scope it uses a two-character exact match where the accumulation
 * uses a prefix match. AddShopGoods loads the gift item named by SendDetail, and MoreAddDetail
 * holds one give rule.
 */
using MILELOR.Cloud.POS.DAL;
using MILELOR.Cloud.POS.Model;
using MILELOR.Utility;
using System.Collections.Generic;
using System.Linq;

namespace MILELOR.Cloud.POS.BLL
{
    /// <summary>
    /// 实时满减
    /// </summary>
    public class BizSaleMoreAdd
    {
        public string SheetNo { get; set; }

        /// <summary>
        /// 活动类型 '*'/'0'商品 '1' /2'商品系列 
        /// </summary>
        public string ItemType { get; set; }

        /// <summary>
        /// 单设或组合最低购买额
        /// </summary>
        public decimal BuyAmt { get; set; }

        /// <summary>
        /// 是否计算积分
        /// </summary>
        public bool IsIntegral { get; set; }

        public bool dou_flag { get; set; }

        /// <summary>
        /// 已挑选数量
        /// </summary>
        public int SelQty { get; set; }

        /// <summary>
        /// 活动赠品类型
        /// '01'-减少金额  '03'-折扣赠送 '04'-赠送商品
        /// </summary>
        public int GiveType { get; set; }

        /// <summary>
        /// 计算后折扣
        /// </summary>
        public decimal MoreZkRate { get; set; }
        /// <summary>
        /// 约束商品集
        /// </summary>
        public List<string> CombineItem { get; set; }

        /// <summary>
        /// 参与活动商品
        /// </summary>
        public MoreAddDetail SendDetail { get; set; }
        /// <summary>
        /// 赠送商品
        /// </summary>
        public List<MoreAddDetail> giftList { get; set; }

        /// <summary>
        /// 累计金额
        /// </summary>
        public decimal TotalAmt { get; set; }

        /// <summary>
        /// 是否满足活动条件
        /// </summary>
        public bool IsReach { get; set; }

        #region Construction +++++++++++++++++++++++++++++
        /// <summary>
        /// 构造函数
        /// </summary>
        public BizSaleMoreAdd()
        {
            // CombineItem is left null here; it must be set before items are checked under scopes
            // "0", "1" or "2", while "*" never reads it.
            TotalAmt = 0.00M;
            IsReach = false;
        }
        #endregion

        #region Public Method +++++++++++++++++++++++++++++
        /// <summary>
        /// 累计总额
        /// </summary>
        /// <param name="money"></param>
        public void TotalAmtAdd(decimal money)
        {
            TotalAmt += money;
            // IsReach latches: once true it is never cleared here, even if a later negative amount
            // brings the total back below BuyAmt. Example: with BuyAmt 100, adding 60 leaves it
            // false, and adding 40 more makes 100 >= 100 and sets it true.
            if (!this.IsReach)
            {
                if (TotalAmt >= this.BuyAmt)
                {
                    this.IsReach = true;
                }
            }
        }

        /// <summary>
        /// 判断是否满足条件，累加总金额
        /// </summary>
        /// <param name="item"></param>
        /// <param name="saleAmt"></param>
        public void JudgeCondition_GetTotalMoney(bi_item item, decimal saleAmt)
        {
            // An ItemType other than these four adds nothing to the total.
            switch (this.ItemType)
            {
                case "*":
                    this.TotalAmtAdd(saleAmt);
                    break;
                case "0":
                    // Item ids are stored as strings, so the numeric id is converted before the
                    // lookup.
                    if (this.CombineItem.Contains(item.item_id.ToStringEx()))
                    {
                        this.TotalAmtAdd(saleAmt);
                    }
                    break;
                case "1":
                    // The loop stops at the first matching prefix, so an item matching several
                    // prefixes is counted once.
                    foreach (string no in this.CombineItem)
                    {
                        // Items without a category are skipped, and a prefix match counts the
                        // whole category subtree.
                        if (item.cls_no != null && item.cls_no.StartsWith(no))
                        {
                            this.TotalAmtAdd(saleAmt);
                            break;
                        }
                    }
                    break;
                case "2":
                    // Brands must match exactly; a null brand_no matches only if the list holds a
                    // null entry.
                    if (this.CombineItem.Contains(item.brand_no))
                    {
                        this.TotalAmtAdd(saleAmt);
                    }
                    break;
            }
        }

        /// <summary>
        /// 判断该商品是否参加打折赠送活动
        /// </summary>
        /// <param name="item">判断的商品对象</param>
        /// <returns>true:&false</returns>
        public bool JudgeType(bi_item item)
        {
            bool flag = false;
            switch (this.ItemType)
            {
                case "*":
                    flag = true;
                    break;
                case "0":
                    if (this.CombineItem.Contains(item.item_id.ToStringEx()))
                        flag = true;
                    break;
                case "1":
                    // The category is trimmed for the length test, but the two characters are cut
                    // from the untrimmed value. For example "0312" is checked as "03", and a code
                    // of two characters or fewer is checked whole, as an exact member.
                    string clsno = string.IsNullOrEmpty(item.cls_no) ? "" : item.cls_no.Trim();
                    if (clsno.Length > 2)
                        clsno = item.cls_no.Substring(0, 2);       //只检测单品二级部类
                    if (this.CombineItem.Contains(clsno))
                        flag = true;
                    break;
                case "2":
                    if (this.CombineItem.Contains(item.brand_no))
                        flag = true;
                    break;
            }
            return flag;
        }

        /// <summary>
        /// 加赠商品处理
        /// </summary>
        public bi_item AddShopGoods(int softid)
        {
            // Without SendDetail there is no gift to load and null is returned; otherwise the
            // integer ItemId is looked up as a string for the given softid.
            if (this.SendDetail != null)
            {
                DalItemInfo di = new DalItemInfo();
                bi_item item = di.GetItemInfo(softid, this.SendDetail.ItemId.ToStringEx());
                return item;
            }
            return null;
        }
        #endregion
    }

    /// <summary>
    /// 实时满减条件Model
    /// </summary>
    public class MoreAddDetail
    {
        /// <summary>
        /// 活动赠品类型
        /// '01'-减少金额  '03'-折扣赠送 '04'-赠送商品
        /// </summary>
        public int GiveType { get; set; }

        /// <summary>
        /// 商品编码
        /// </summary>
        public int ItemId { get; set; }

        /// <summary>
        /// 活动减价金额
        /// </summary>
        public decimal AddAmt { get; set; }

        /// <summary>
        /// 活动数量
        /// </summary>
        public decimal GiveAmtqty { get; set; }
    }
}
