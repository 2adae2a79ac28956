using MILELOR.Cloud.POS.Model;
using MILELOR.Utility;
using System;
using System.Collections.Generic;

namespace MILELOR.Cloud.POS.BLL
{
    public partial class BizSale
    {
        /// <summary>
        /// 推荐搭配：取套装的子商品明细 (042 FrmOrderGoods, 064 FrmPayNew). One row for each item of
        /// the package definition of itemId, priced one unit each at the member type's price (as
        /// BizRetGoods rebuilds a package without a stored breakdown); rows of a return sale carry
        /// sell_way "B" and negative quantity and amounts. The callers repeat the set per unit of
        /// the package line and number the rows themselves.
        /// </summary>
        public List<pos_spec_detail> CreateSpecPagDetail(int itemId, string itemName, SellWay sellWay, string unitType,
            string sheetNo, string vipTypeNo, bool isInt, vip_infoResult vipInfo)
        {
            List<pos_spec_detail> lst = new List<pos_spec_detail>();
            try
            {
                List<bi_item> packModels = new BizSpecPackDetail().GetPackDetailModels(itemId);
                if (packModels == null || packModels.Count <= 0) return lst;
                vip_typeinfoResult vipType = null;
                if (vipInfo != null && !string.IsNullOrEmpty(vipTypeNo))
                {
                    vipType = new BizVipInfo().SelectVipTypeInfo(SysPara.softid, vipTypeNo);
                }
                bool isRet = sellWay == SellWay.ReturnGds;
                decimal sign = isRet ? -1 : 1;
                int sheetSort = 1;
                foreach (var pack in packModels)
                {
                    if (pack.unit_type.ToStringEx(true) == "") pack.unit_type = "A";
                    pack.unit_factor = pack.unit_factor == 0 ? 1 : pack.unit_factor;
                    pack.big_saleprc = pack.big_saleprc == 0 ? pack.sale_prc * pack.unit_factor : pack.big_saleprc;
                    pack.big_vipprc = pack.big_vipprc == 0 ? pack.vip_prc * pack.unit_factor : pack.big_vipprc;
                    pack.big_vipprc2 = pack.big_vipprc2 == 0 ? pack.vip_prc2 * pack.unit_factor : pack.big_vipprc2;
                    pack.big_vipprc3 = pack.big_vipprc3 == 0 ? pack.vip_prc3 * pack.unit_factor : pack.big_vipprc3;
                    // 按会员类型取价
                    decimal prc = pack.unit_type == "A" ? pack.sale_prc : pack.big_saleprc;
                    if (vipType?.sale_way == "01")
                    {
                        prc = pack.unit_type == "A" ? pack.vip_prc : pack.big_vipprc;
                    }
                    else if (vipType?.sale_way == "02")
                    {
                        prc = pack.unit_type == "A" ? pack.vip_prc2 : pack.big_vipprc2;
                    }
                    else if (vipType?.sale_way == "03")
                    {
                        prc = pack.unit_type == "A" ? pack.vip_prc3 : pack.big_vipprc3;
                    }
                    // Points only for a member who earns them, at the item's rate (amount ÷ rate).
                    decimal integral = 0;
                    if (isInt && pack.integral_rate > 0)
                    {
                        integral = Utils.ToDecimalRound(prc / pack.integral_rate, 2).Value;
                    }
                    lst.Add(new pos_spec_detail
                    {
                        softid = SysPara.softid,
                        sheet_no = sheetNo,
                        sheet_sort = sheetSort++,
                        oper_date = DateTimeEx.GetNowLongDate,
                        pack_no = itemId,
                        item_id = pack.item_id,
                        input_bar = pack.unit_type == "A" ? pack.item_barcode : pack.big_barcode,
                        sell_way = isRet ? "B" : "A",
                        unit_type = pack.unit_type,
                        unit_no = pack.unit_type == "A" ? pack.unit_no : pack.maxunit_no,
                        unit_pack = pack.unit_factor,
                        sub_qty = sign * pack.item_qty,
                        org_prc = prc,
                        real_prc = prc,
                        org_amt = sign * prc,
                        real_amt = sign * prc,
                        vip_integral = sign * integral,
                        item_subno = pack.item_subno,
                        item_name = "[" + itemName + "]" + pack.item_name,
                        is_itemcs = "2",
                        item_size = pack.item_size,
                        cls_no = pack.cls_no,
                        item_flag = pack.item_flag,
                        brand_no = pack.brand_no,
                        item_barcode = pack.unit_type == "A" ? pack.item_barcode : pack.big_barcode
                    });
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizSale), ex);
            }
            return lst;
        }
    }
}
