/*
 * Looks up sale prices for a point-of-sale terminal from the local SQLite base database. The
 * sources are branch price overrides, member-type prices, single-item and member promotions,
 * category, brand and supplier promotions, whole-store discounts, quantity tiers, gift sheets and
 * several raw promotion tables. The GetViptype_Price overloads are the main entry: they check the
 * item's discount flags and a system setting, then may call GetProSale, which runs the
 * single-item, category/brand/supplier and store-discount lookups and keeps the cheapest positive
 * price. The member type's sale_way is then applied, through GetbranchPrice with fallbacks to the
 * item's own prices. Results travel in SalePriceRet, whose bResult marks whether any rule matched,
 * and many lookups write derived prices back into the bi_item they are given, so later calls on
 * the same item see those filled-in values. Most methods catch and log exceptions and return
 * whatever result they had built so far.
 */
using MILELOR.Cloud.POS.Model;
using MILELOR.DBUtility;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Linq;
using System.Text;

namespace MILELOR.Cloud.POS.DAL
{
    /// <summary>
    /// Query and QueryList come from BaseRepository and take an anonymous object for named
    /// parameters plus a database selector. The other methods instead open a DbHelperSQLite on
    /// DbOperate.BASE and bind SQLiteParameter arrays. This class declares no instance fields, so
    /// the extra DalSalePrice objects created inside the member-price methods behave like the
    /// current instance.
    /// </summary>
    public class DalSalePrice : MILELOR.DBUtility.DapperSqlite.BaseRepository
    {
        /// <summary>
        /// Shared DalItemInfo used only by Getfactor. Because the field is static, it is created on
        /// the first Getfactor call and then reused by every instance of this class.
        /// </summary>
        private static DalItemInfo dalItemInfo = null;

        #region 取价相关方法
        public SalePriceRet GetSalePrice(int softid, string branch_no, bi_item item, string viptype_no = "")
        {
            SalePriceRet ret = new SalePriceRet() { bResult = false };
            return ret;
        }

        /// <summary>
        /// 取会员专属价格详细信息
        /// 1、单品的指定折、特价、惠赠
        /// 2、单品会员价
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="sheetno"></param>
        /// <param name="item"></param>
        /// <param name="saletype"></param>
        /// <returns></returns>
        public SalePriceRet GetSaleDetail(int softid, string sheetno, bi_item item, SalePrice saletype)
        {
            // The prefix is "0" for SpecPrice and "1" for VipPrice. It is joined with the row's
            // prc_zk to form SaleType, so a member row with prc_zk "0" yields "10" and a
            // special-price row with prc_zk "1" yields "01".
            string specSaleType = string.Empty;
            // The result starts with bResult false and is returned unchanged when no detail row
            // matches the sheet and item.
            SalePriceRet ret = new SalePriceRet() { bResult = false };
            decimal? withOutPrice = 0;  //不参与的价格
            string sql = string.Empty;
            //专卖1，会员2,优惠券3，促销4，批发5
            if (saletype == SalePrice.SpecPrice)
            {
                // Only the table name differs between the two sale types. It is spliced into the
                // SQL text with AppendFormat because a table name cannot be bound as a parameter,
                // while softid, sheet number and item id stay parameterised.
                sql = "pos_salespec_detail";
                specSaleType = "0";
            }
            else if (saletype == SalePrice.VipPrice)
            {
                sql = "pos_vipspec_detail";
                specSaleType = "1";
            }

            StringBuilder strSql = new StringBuilder();
            // Each call opens its own helper on the BASE database, and the using block disposes it
            // before the method returns.
            using (DbHelperSQLite dbHelperSQL = new DbHelperSQLite(DbOperate.BASE))
            {
                var cur_time = DateTime.Now;
                strSql.AppendFormat("SELECT sheet_no,prc_zk,prc_zkrate,unit_type from {0}", sql);
                strSql.Append(" where softid=@softid and sheet_no=@sheet_no and item_id=@item_id");
                SQLiteParameter[] parameters = { new SQLiteParameter("@softid", DbType.String),
                                             new SQLiteParameter("@sheet_no", DbType.String),
                                             new SQLiteParameter("@item_id",DbType.Int32)};
                parameters[0].Value = softid;
                parameters[1].Value = sheetno;
                parameters[2].Value = item.item_id;
                // Only the first matching row is read; any further rows for the same sheet and
                // item are ignored.
                DataTable dt = dbHelperSQL.ExecuteDataTable(strSql.ToString(), parameters);

                if (dt != null && dt.Rows.Count > 0)
                {
                    string prc_zk = Utils.ToStringEx(dt.Rows[0]["prc_zk"]);     //折扣类型
                    string unit_type = Utils.ToStringEx(dt.Rows[0]["unit_type"]);//按单位类型
                    decimal prc_zkrate = dt.Rows[0]["prc_zkrate"] != null ? Utils.ToDecimal(dt.Rows[0]["prc_zkrate"]) : 0;//折扣率

                    // prc_zk "0" means prc_zkrate already holds the final price. Any other value
                    // treats it as a multiplier on sale_prc, so a rate of 0.85 on a sale_prc of 20
                    // gives 17.
                    if (prc_zk == "0")
                    {
                        withOutPrice = prc_zkrate;
                    }
                    else
                    {
                        withOutPrice = item.sale_prc * prc_zkrate;
                    }

                    ret.bResult = true;
                    ret.SaleType = specSaleType + prc_zk;
                    ret.Price = withOutPrice;

                    if (unit_type == "B" && prc_zk == "0")
                    {
                        // A unit_type of "B" with a fixed price means the row priced the big pack.
                        // The price is divided back to one small unit, e.g. 12 over a factor of 6
                        // gives 2. A factor of 0 or 1 leaves the price as it is. A rate already
                        // priced one small unit above.
                        int factor = Getfactor(Utils.ToStringEx(item.item_id));
                        if (factor > 1)
                        {
                            ret.Price = ret.Price / (decimal)factor;
                        }

                    }
                }
            }
            return ret;
        }
        /// <summary>
        /// 获取机构分店价 
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="branch_no"></param>
        /// <param name="item">分店商品</param>
        /// <param name="pri_type"></param>
        /// <returns></returns>
        public SalePriceRet GetbranchPrice(int softid, string branch_no, bi_item item, string pri_type)
        {
            // Returns a branch-level price for one price code. Items with a positive master_id
            // read spec_packdetail, whose column is chosen by pri_type. Other items read the
            // bi_distprc rows that match the branch or the '*' wildcard and carry exactly that
            // prc_type, and the lowest item_prc wins. The member-price methods call this with
            // codes built as unit type plus "V", "V2" or "V3", and treat bResult false as a signal
            // to fall back to the item's own price.
            SalePriceRet ret = new SalePriceRet() { bResult = false };
            // min holds the lowest bi_distprc price seen so far and tmp holds the row under test.
            // Both are nullable, so rows with no price can be passed over in the comparison.
            decimal? min = 0, tmp;
            try
            {
                // Branch "0000" and items whose item_flag is "03" get no branch price at all. The
                // caller receives bResult false and uses its own fallback.
                if (branch_no == "0000" || item.item_flag == "03")
                    return ret;
                StringBuilder strSql = new StringBuilder();

                // softid, master_id and item_id are numbers formatted straight into the SQL text
                // in this branch, unlike the parameterised query in the other branch.
                if (item.master_id > 0)
                {
                    strSql.Append(" select * from spec_packdetail ");
                    strSql.Append(string.Format(" where softid={0} ", softid));
                    strSql.Append(string.Format(" and master_id={0} ", item.master_id));
                    strSql.Append(string.Format(" and item_id={0} ", item.item_id));

                    using (DbHelperSQLite db = new DbHelperSQLite(DbOperate.BASE))
                    {
                        DataTable dt = db.ExecuteDataTable(Utils.ToStringEx(strSql));

                        if (dt?.Rows?.Count > 0)
                        {
                            // Each code names a column of the first pack row: "AS" is sale_prc,
                            // "AV" is vip_prc, "AV2" is vip_prc2 and "AV3" is vip_prc3. Any other
                            // code, including the big-unit codes such as "BV", reads sale_prc.
                            // SaleType echoes whatever code was passed.
                            if (pri_type == "AS")
                            {
                                ret.Price = Utils.ToDecimal(dt.Rows[0]["sale_prc"]);
                                ret.SaleType = pri_type;
                                ret.bResult = true;
                            }
                            else if (pri_type == "AV")
                            {
                                ret.Price = Utils.ToDecimal(dt.Rows[0]["vip_prc"]);
                                ret.SaleType = pri_type;
                                ret.bResult = true;
                            }
                            else if (pri_type == "AV2")
                            {
                                ret.Price = Utils.ToDecimal(dt.Rows[0]["vip_prc2"]);
                                ret.SaleType = pri_type;
                                ret.bResult = true;
                            }
                            else if (pri_type == "AV3")
                            {
                                ret.Price = Utils.ToDecimal(dt.Rows[0]["vip_prc3"]);
                                ret.SaleType = pri_type;
                                ret.bResult = true;
                            }
                            else
                            {
                                ret.Price = Utils.ToDecimal(dt.Rows[0]["sale_prc"]);
                                ret.SaleType = pri_type;
                                ret.bResult = true;
                            }
                        }
                        else
                        {
                            ret.bResult = false;
                        }
                    }
                }
                else
                {
                    var cur_time = DateTime.Now;
                    strSql.Append("select item_prc,prc_type from bi_distprc");
                    // Rows for this branch and rows for the '*' wildcard are both returned. A
                    // branch-specific price and a company-wide price therefore compete in the loop
                    // below rather than one overriding the other.
                    strSql.Append(" where softid=@softid and (branch_no=@branch_no or branch_no='*')");
                    strSql.Append(" and item_id=@item_id and prc_type=@prc_type");
                    List<bi_distprc> dt = QueryList<bi_distprc>(strSql.ToString(),
                        new
                        {
                            softid,
                            branch_no,
                            item_id = item.item_id,
                            prc_type = pri_type
                        }, DbOperate.BASE);
                    // When no row matches, bResult stays false and Price is left unset.
                    if (dt == null || !(dt.Count > 0))
                        ret.bResult = false;
                    else
                    {
                        // The first row seeds the result, and any later row with a strictly lower
                        // price replaces it. For example, a branch row at 12 and a wildcard row at
                        // 10 give 10. A null on either side skips the comparison, and bResult is
                        // set true even if every price was null.
                        min = Utils.ToDecimal(dt[0].item_prc);
                        ret.SaleType = Utils.ToStringEx(dt[0].prc_type);
                        ret.Price = min;
                        for (int i = 1; i < dt.Count; i++)
                        {
                            tmp = Utils.ToDecimal(dt[i].item_prc);
                            if (min > tmp && min != null && tmp != null)
                            {
                                min = tmp;
                                ret.Price = min;
                                ret.SaleType = Utils.ToStringEx(dt[0].prc_type);
                            }
                        }
                        ret.bResult = true;
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception is logged and the partly filled result is returned. bResult is true
                // only if it was set before the failure.
                Log.WriteLog(typeof(DalSalePrice), ex);
            }
            return ret;
        }

        /// <summary>
        /// 单品促销价格。
        /// 按优先级取最合算
        /// 1、促销价
        /// 2、会员促销价
        /// 3、分类、品牌、供应商促销价
        /// 4、自动折扣
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="item"></param>
        /// <param name="viptype_no"></param>
        /// <param name="unitType"></param>
        /// <returns></returns>
        public SalePriceRet GetProSale(int softid, bi_item item, string viptype_no, string unitType)
        {
            // Collects promotion prices for one item from four sources in a fixed order:
            // single-item sheets, member single-item sheets, category/brand/supplier sheets, then
            // the whole-store discount. It returns the candidate with the lowest positive price
            // together with that candidate's SaleType, sheet, limits and points flag. The winner
            // replaces ret as a whole, so fields from losing candidates do not mix in. The
            // member-price overloads call this only when isMoreDis is "0".
            SalePriceRet ret = new SalePriceRet() { bResult = false };
            // A Price of 0 doubles as "no candidate yet". Each later step accepts its candidate
            // when the current Price is zero or negative, or when the candidate is strictly lower,
            // so equal prices keep the earlier source. With a single-item price of 8 and a brand
            // price of 8, the single-item result stays.
            ret.Price = 0;
            string is_integral = "0";
            SalePriceRet specPrice;

            try
            {
                #region 单品促销价格
                // The softid argument reaches only the two single-item lookups. The
                // category/brand/supplier and store-discount steps use SysPara.softid, and every
                // step uses SysPara.BranchNo rather than a branch passed by the caller.
                specPrice = GetunTypePosSalePrice(softid, SysPara.BranchNo, item, unitType, "");
                if (specPrice.bResult)
                {
                    ret = specPrice;
                    is_integral = ret.Is_integral ? "1" : "0";
                }
                #endregion

                #region 单品会员促销价格
                // With a member type, the lookup switches to "PV" sheets whose vip_type is '%' or
                // this type. If viptype_no is empty, the call runs the same "PS" query again and
                // can only tie, which the strict comparison ignores.
                specPrice = GetunTypePosSalePrice(softid, SysPara.BranchNo, item, unitType, viptype_no);
                if (specPrice.bResult)
                {
                    if (ret.Price <= 0 || specPrice.Price < ret.Price)
                    {
                        ret = specPrice;
                        is_integral = ret.Is_integral ? "1" : "0";
                    }
                }
                #endregion

                #region 分类、品牌、供应商特价
                //分类
                specPrice = GetClssPecPosSalePrice(SysPara.softid, SysPara.BranchNo, item, unitType, "1", viptype_no);
                if (specPrice.bResult && item.zk_flag == "1")
                {
                    if (ret.Price <= 0 || specPrice.Price < ret.Price)
                    {
                        ret = specPrice;
                        is_integral = specPrice.Is_integral ? "1" : "0";
                    }
                }
                //品牌
                specPrice = GetClssPecPosSalePrice(SysPara.softid, SysPara.BranchNo, item, unitType, "2", viptype_no);
                if (specPrice.bResult && item.zk_flag == "1")
                {
                    if (ret.Price <= 0 || specPrice.Price < ret.Price)
                    {
                        ret = specPrice;
                        is_integral = specPrice.Is_integral ? "1" : "0";
                    }
                }
                //供应商
                specPrice = GetClssPecPosSalePrice(SysPara.softid, SysPara.BranchNo, item, unitType, "3", viptype_no);
                if (specPrice.bResult && item.zk_flag == "1")
                {
                    if (ret.Price <= 0 || specPrice.Price < ret.Price)
                    {
                        ret = specPrice;
                        is_integral = specPrice.Is_integral ? "1" : "0";
                    }
                }
                #endregion

                #region 自动折扣
                // Items listed in pos_nospec under trans_no "UQ" and sheet "UQ" plus the branch
                // number are kept out of the whole-store discount. A null list, or a list without
                // this item, lets the discount be looked up.
                List<pos_nospec> nospecs = GetNoSpecs(SysPara.softid, SysPara.BranchNo, "UQ", "UQ" + SysPara.BranchNo);
                if (nospecs == null ||
                    !(nospecs.FindAll(p => p.item_id == item.item_id).Count > 0))
                {
                    specPrice = GetAllZKPrice(SysPara.softid, SysPara.BranchNo, unitType, item);
                    // Items with itemcs_flag "1" are also kept out of the store discount, even
                    // when the lookup found one.
                    if (specPrice.bResult && item.itemcs_flag != "1")
                    {
                        if (ret.Price <= 0 || specPrice.Price < ret.Price)
                        {
                            ret = specPrice;
                            is_integral = specPrice.Is_integral ? "1" : "0";
                        }
                    }
                }
                #endregion
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(DalSalePrice), ex);
            }
            return ret;
        }

        /// <summary>
        /// 会员类型价格（指定折扣、会员价1/2/3）
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="item"></param>
        /// <param name="viptype_no"></param>
        /// <param name="unitType"></param>
        /// <returns></returns>
        public SalePriceRet GetViptype_Price(int softid, bi_item item, string viptype_no, string unitType)
        {
            // Prices an item for a member type without stacking on promotions. The vip_typeinfo
            // row's sale_way picks the rule: "00" applies the type's discount to the item's price.
            // "01", "02" and "03" take member price 1, 2 or 3 from the branch price table or from
            // the item, falling back to ordinary prices when none is positive. An unknown member
            // type or an unlisted sale_way leaves bResult false.
            SalePriceRet ret = new SalePriceRet() { bResult = false };
            StringBuilder strSql = new StringBuilder();
            string pri_type = string.Empty;

            // A second instance of this class serves the branch-price lookups. It shares the
            // static field and has no instance fields declared here.
            DalSalePrice _bllPrice = new DalSalePrice();
            try
            {
                using (DbHelperSQLite db = new DbHelperSQLite(DbOperate.BASE))
                {
                    strSql.Append("select Is_integral,sale_way,discount from vip_typeinfo");
                    strSql.Append(" where softid=@softid and viptype_no=@viptype_no");
                    SQLiteParameter[] parameters = { new SQLiteParameter("@softid",DbType.Int32),
                                                 new SQLiteParameter("@viptype_no", DbType.String)};
                    parameters[0].Value = softid;
                    parameters[1].Value = viptype_no;
                    DataTable dt = db.ExecuteDataTable(Utils.ToStringEx(strSql), parameters);
                    // Only the first vip_typeinfo row for this softid and type is read. No row at
                    // all returns the initial result with bResult false.
                    if (dt?.Rows?.Count > 0)
                    {
                        string sale_way = Utils.ToStringEx(dt.Rows[0]["sale_way"]);
                        string viptype_Isinteral = Utils.ToStringEx(dt.Rows[0]["Is_integral"]);

                        // Points are granted only when both the item and the member type allow
                        // them. When the item's flag is not "1", Is_integral keeps its initial
                        // value whatever the type says.
                        if (item.is_integral == "1")
                        {
                            ret.Is_integral = viptype_Isinteral == "1";
                        }

                        switch (sale_way)
                        {
                            case "00":
                                #region 指定折扣
                                // discount is a multiplier, so 0.9 on a sale_prc of 10 gives 9. A
                                // zero or negative discount leaves bResult false, so the caller
                                // sees no member price.
                                decimal discount = Utils.ToDecimal(dt.Rows[0]["discount"]);
                                if (discount > 0)
                                {
                                    if (unitType == "A")
                                    {
                                        ret.Price = discount * item.sale_prc;
                                        ret.SaleType = SpecCode.VIPTYPE00;
                                    }
                                    else if (unitType == "B")
                                    {
                                        // Big units use big_saleprc, or unit_factor times sale_prc
                                        // when no big price is set. A unit_factor of 0 is written
                                        // back to the item as 1 first. With sale_prc 10, factor 6
                                        // and discount 0.9, the big price is 60 and the result 54.
                                        decimal big_prc = item.big_saleprc;
                                        if (big_prc <= 0)
                                        {
                                            item.unit_factor = item.unit_factor == 0 ? 1 : item.unit_factor;
                                            big_prc = item.unit_factor * item.sale_prc;
                                        }
                                        ret.Price = discount * big_prc;
                                        ret.SaleType = SpecCode.VIPTYPE00;
                                    }
                                    ret.bResult = true;
                                }
                                #endregion
                                break;
                            case "01":
                                // The branch price code is the unit type plus "V", so "AV" or
                                // "BV"; GetbranchPrice maps these codes to its own columns and
                                // tables.
                                pri_type = unitType + "V";

                                SalePriceRet v1 = _bllPrice.GetbranchPrice(SysPara.softid, SysPara.BranchNo, item, pri_type);
                                if (v1.bResult)
                                {
                                    // For items with itemcs_flag "1", the branch price is scaled
                                    // by item_qty, so a branch member price of 5 with item_qty 3
                                    // gives 15. The item's own fallback prices below are not
                                    // scaled.
                                    if (item.itemcs_flag == "1")
                                    {
                                        ret.Price = v1.Price * item.item_qty;
                                    }
                                    else
                                    {
                                        ret.Price = v1.Price;
                                    }                                   
                                }
                                else
                                {
                                    // Without a branch price, the item's own member price for the
                                    // unit is taken. The positive check below decides whether it
                                    // stands.
                                    ret.Price = (unitType == "A" ? item.vip_prc : item.big_vipprc);
                                }

                                // When no member price above zero was found, small units fall back
                                // to sale_prc. Big packs fall back in order to big_saleprc, then
                                // vip_prc × unit_factor, then sale_prc × unit_factor.
                                if (ret.Price <= 0)
                                {
                                    decimal price = 0;
                                    if (unitType != "A")
                                    {
                                        price = item.big_saleprc;
                                        if (price <= 0)
                                        {
                                            item.unit_factor = item.unit_factor == 0 ? 1 : item.unit_factor;
                                            price = item.vip_prc * item.unit_factor;
                                            if (price <= 0)
                                            {
                                                price = item.sale_prc * item.unit_factor;
                                            }
                                        }
                                    }
                                    ret.Price = (unitType == "A" ? item.sale_prc : price);
                                }
                                // This sale_way reports success even when every fallback ended at
                                // the plain sale price. bResult true here does not by itself mean
                                // a member discount applied.
                                ret.SaleType = SpecCode.VIPTYPE01;
                                ret.bResult = true;
                                break;
                            case "02":
                                // Same flow for member price 2, using vip_prc2, big_vipprc2 and
                                // the "V2" codes. Here the fallback ladder is entered when the
                                // item's big_vipprc2 is not positive, whatever the unit type, and
                                // small units end at sale_prc. unit_factor is not raised from 0 in
                                // this case, so a zero factor makes both multiplied fallbacks 0.
                                pri_type = unitType + "V2";

                                SalePriceRet v2 = _bllPrice.GetbranchPrice(SysPara.softid, SysPara.BranchNo, item, pri_type);
                                if (v2.bResult)
                                {
                                    if (item.itemcs_flag == "1")
                                    {
                                        ret.Price = v2.Price * item.item_qty;
                                    }
                                    else
                                    {
                                        ret.Price = v2.Price;
                                    }                                   
                                }
                                else
                                {
                                    ret.Price = (unitType == "A" ? item.vip_prc2 : item.big_vipprc2);
                                }

                                if (ret.Price <= 0)
                                {
                                    decimal price = 0;
                                    if (item.big_vipprc2 <= 0)
                                    {
                                        price = item.big_saleprc;
                                        if (price <= 0)
                                        {
                                            price = item.vip_prc2 * item.unit_factor;
                                            if (price <= 0)
                                            {
                                                price = item.sale_prc * item.unit_factor;
                                            }
                                        }
                                    }
                                    ret.Price = (unitType == "A" ? item.sale_prc : price);
                                }
                                ret.bResult = true;
                                ret.SaleType = SpecCode.VIPTYPE02;
                                break;
                            case "03":
                                // Member price 3 follows the same rules as member price 2, using
                                // vip_prc3, big_vipprc3 and the "V3" codes.
                                pri_type = unitType + "V3";

                                SalePriceRet v3 = _bllPrice.GetbranchPrice(SysPara.softid, SysPara.BranchNo, item, pri_type);
                                if (v3.bResult)
                                {
                                    if (item.itemcs_flag == "1")
                                    {
                                        ret.Price = v3.Price * item.item_qty;
                                    }
                                    else
                                    {
                                        ret.Price = v3.Price;
                                    }
                                }
                                else
                                {
                                    ret.Price = (unitType == "A" ? item.vip_prc3 : item.big_vipprc3);
                                }

                                if (ret.Price <= 0)
                                {
                                    decimal price = 0;
                                    if (item.big_vipprc3 <= 0)
                                    {
                                        price = item.big_saleprc;
                                        if (price <= 0)
                                        {
                                            price = item.vip_prc3 * item.unit_factor;
                                            if (price <= 0)
                                            {
                                                price = item.sale_prc * item.unit_factor;
                                            }
                                        }
                                    }
                                    ret.Price = (unitType == "A" ? item.sale_prc : price);
                                }
                                ret.bResult = true;
                                ret.SaleType = SpecCode.VIPTYPE03;
                                break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(DalSalePrice), ex);
            }
            return ret;
        }
        /// <summary>
        /// Variant used when a promotion may stack with the member discount. isMoreDis "0" first
        /// fetches the best promotion through GetProSale, and a positive EditPrice can undercut
        /// that promotion price. Items that may not take discounts return their plain unit price
        /// with bResult true before any member rule is read.
        /// </summary>
        public SalePriceRet GetViptype_Price(int softid, string sheetNo, bi_item item, string viptype_no, string unitType, string isMoreDis = "1", decimal? EditPrice = 0)
        {
            SalePriceRet ret = new SalePriceRet() { bResult = false };
            SalePriceRet proPrice = null;
            StringBuilder strSql = new StringBuilder();
            string pri_type = string.Empty;
            DalSalePrice _bllPrice = null;

            bool isPro = true;
            string is_integral = string.Empty;

            try
            {
                decimal withOutPrice = 0;
                // Reads the system setting SpecPackItemNotVipSp for this softid. Its value "1"
                // keeps items flagged itemcs_flag "1" out of member pricing.
                string sql = "select sys_value from sys_system where softid=@softid and sys_id=@sysid limit 1";
                string SpecPackItemNotVipSp = Utils.ToStringEx(Query<string>(sql, new { softid, sysid = "SpecPackItemNotVipSp" }, DbOperate.BASE));//大包装规则时，不能参与商品自动折扣

                // Early exit for items with zk_flag "0" or, under that setting, itemcs_flag "1".
                // Small units get sale_prc, and big units get big_saleprc, or unit_factor times
                // sale_prc when no big price is set. A zero unit_factor is not replaced here, so a
                // big unit with neither price gets 0. Points follow the item's own flag.
                if (item.zk_flag == "0" ||
                    (item.itemcs_flag == "1" && SpecPackItemNotVipSp == "1"))
                {
                    if (unitType == "A")
                    {
                        ret.Price = item.sale_prc;
                    }
                    else if (unitType == "B")
                    {
                        withOutPrice = item.big_saleprc;
                        if (withOutPrice <= 0)
                        {
                            withOutPrice = item.unit_factor * item.sale_prc;
                        }
                        ret.Price = withOutPrice;
                    }
                    ret.Is_integral = item.is_integral == "1" ? true : false;
                    ret.bResult = true;
                    is_integral = ret.Is_integral ? "1" : "0";

                    return ret;
                }



                // proPrice1 holds the promotion or edited price that a stacked discount is applied
                // to. It stays 0 unless isMoreDis is "0".
                decimal? proPrice1 = 0;

                bool proprice = false;
                // Only isMoreDis "0" consults promotions. With any other value, proprice stays
                // false and the member rules below use the item's prices alone.
                if (isMoreDis == "0")
                {
                    proPrice = GetProSale(softid, item, viptype_no, unitType);

                    proprice = proPrice.bResult;
                    proPrice1 = proPrice.Price;
                    ret.SaleType = proPrice.SaleType;

                    // Points under a promotion follow the promotion's flag, and without one they
                    // follow the item's flag. isPro is used below only to switch points off, never
                    // on.
                    if (!proPrice.bResult)
                    {
                        isPro = item.is_integral == "1";
                    }
                    else
                    {
                        isPro = proPrice.Is_integral;
                    }
                    // A positive EditPrice marks a usable price even when no promotion matched. It
                    // replaces the promotion price when that price is not positive or is higher:
                    // promotion 8 and edit 7 give 7, while promotion 8 and edit 9 keep 8.
                    if (EditPrice > 0)
                    {
                        proprice = true;

                        if (proPrice1 <= 0 || ((EditPrice > 0) && (EditPrice < proPrice1)))
                            proPrice1 = EditPrice;

                        is_integral = isPro ? "1" : "0";
                    }


                }
                #region 会员折扣部分
                using (DbHelperSQLite db = new DbHelperSQLite(DbOperate.BASE))
                {
                    // Same member-type query as the non-stacking overload: only the first row is
                    // read, and no row leaves bResult false.
                    strSql.Append("select Is_integral,sale_way,discount from vip_typeinfo");
                    strSql.Append(" where softid=@softid and viptype_no=@viptype_no");
                    SQLiteParameter[] parameters = { new SQLiteParameter("@softid",DbType.Int32),
                                                     new SQLiteParameter("@viptype_no", DbType.String) };
                    parameters[0].Value = softid;
                    parameters[1].Value = viptype_no;
                    DataTable dt = db.ExecuteDataTable(Utils.ToStringEx(strSql), parameters);
                    if (dt?.Rows?.Count > 0)
                    {
                        string sale_way = Utils.ToStringEx(dt.Rows[0]["sale_way"]);

                        // Points start from the item's flag and may be switched off below by a
                        // promotion that withholds them.
                        ret.Is_integral = item.is_integral == "1";
                        is_integral = ret.Is_integral ? "1" : "0";

                        switch (sale_way)
                        {
                            case "00":
                                // In this overload, items with itemcs_flag "1" skip the type
                                // discount entirely, leaving bResult false.
                                if (item.itemcs_flag == "1")
                                {
                                    break;//会员类型为不允许参与商品自动折扣  则跳出
                                }
                                decimal discount = Utils.ToDecimal(dt.Rows[0]["discount"]);
                                if (discount > 0)
                                {
                                    if (unitType == "A")
                                    {
                                        // With a promotion present, the discount stacks on the
                                        // promotion price: 0.9 on a promotion price of 8 gives
                                        // 7.2. The limit fields, SaleType and sheet number are
                                        // copied from the promotion so its quantity limits still
                                        // apply.
                                        if (proprice)
                                        {
                                            if (isMoreDis == "0")
                                            {
                                                if (!isPro)
                                                {
                                                    ret.Is_integral = isPro;
                                                }

                                                // proPrice1 is nullable, so a null promotion price
                                                // makes the stacked price null as well.
                                                ret.Price = discount * proPrice1;
                                                ret.Limit_Type = proPrice.Limit_Type;
                                                ret.Limit_Qty = proPrice.Limit_Qty;
                                                ret.SaleType = proPrice.SaleType;
                                                ret.SaleSheet_no = proPrice.SaleSheet_no;
                                            }
                                            else
                                            {
                                                decimal temp = discount * (item.sale_prc);
                                                if (temp <= proPrice1)
                                                {
                                                    ret.Price = temp;
                                                    ret.SaleType = SpecCode.VIPTYPE00;//类型为整单折扣
                                                }
                                                else
                                                {
                                                    if (!isPro)
                                                    {
                                                        ret.Is_integral = isPro;
                                                    }
                                                    ret.Price = proPrice1;
                                                    ret.Limit_Type = proPrice.Limit_Type;
                                                    ret.Limit_Qty = proPrice.Limit_Qty;
                                                    ret.SaleType = proPrice.SaleType;
                                                    ret.SaleSheet_no = proPrice.SaleSheet_no;
                                                }
                                            }

                                        }
                                        else
                                        {
                                            // Without a promotion, the discount applies to
                                            // sale_prc and SaleType marks the member-type
                                            // discount.
                                            ret.Price = discount * (item.sale_prc);
                                            ret.SaleType = SpecCode.VIPTYPE00;//类型为整单折扣
                                        }

                                    }
                                    else if (unitType == "B")
                                    {
                                        // Big units do not stack on promotions in this overload.
                                        // The discount applies to the big price, with the same
                                        // fallback to unit_factor times sale_prc as the early exit
                                        // and no guard against a zero factor.
                                        decimal big_prc = item.big_saleprc;
                                        if (big_prc <= 0)
                                        {
                                            big_prc = item.unit_factor * item.sale_prc;
                                        }
                                        ret.Price = discount * (big_prc);
                                        ret.SaleType = SpecCode.VIPTYPE00;//类型为整单折扣

                                    }
                                    ret.bResult = true;

                                    is_integral = ret.Is_integral ? "1" : "0";

                                }
                                break;
                            case "01":
                                // Member price 1 in this overload uses the branch price as it is,
                                // without the item_qty scaling that the other two overloads apply
                                // to itemcs_flag "1" items.
                                pri_type = unitType + "V";
                                _bllPrice = new DalSalePrice();
                                SalePriceRet v1 = _bllPrice.GetbranchPrice(SysPara.softid, SysPara.BranchNo, item, pri_type);
                                if (v1.bResult)
                                {
                                    ret.Price = v1.Price;
                                }
                                else
                                {
                                    ret.Price = (unitType == "A" ? item.vip_prc : item.big_vipprc);
                                }
                                is_integral = ret.Is_integral ? "1" : "0";

                                if (ret.Price <= 0)
                                {
                                    decimal price = 0;
                                    if (unitType != "A")
                                    {
                                        price = item.big_saleprc;
                                        if (price <= 0)
                                        {
                                            price = item.vip_prc * item.unit_factor;
                                            if (price <= 0)
                                            {
                                                price = item.sale_prc * item.unit_factor;
                                            }
                                        }
                                    }
                                    ret.Price = (unitType == "A" ? item.sale_prc : price);
                                }
                                ret.SaleType = SpecCode.VIPTYPE01;
                                ret.bResult = true;
                                is_integral = ret.Is_integral ? "1" : "0";

                                break;
                            case "02":
                                // Member price 2 follows the non-stacking overload's ladder,
                                // guarded by big_vipprc2, again without item_qty scaling.
                                pri_type = unitType + "V2";
                                _bllPrice = new DalSalePrice();
                                SalePriceRet v2 = _bllPrice.GetbranchPrice(SysPara.softid, SysPara.BranchNo, item, pri_type);
                                if (v2.bResult)
                                {
                                    ret.Price = v2.Price;
                                }
                                else
                                {
                                    ret.Price = (unitType == "A" ? item.vip_prc2 : item.big_vipprc2);
                                }
                                is_integral = ret.Is_integral ? "1" : "0";

                                if (ret.Price <= 0)
                                {
                                    decimal price = 0;
                                    if (item.big_vipprc2 <= 0)
                                    {
                                        price = item.big_saleprc;
                                        if (price <= 0)
                                        {
                                            price = item.vip_prc2 * item.unit_factor;
                                            if (price <= 0)
                                            {
                                                price = item.sale_prc * item.unit_factor;
                                            }
                                        }
                                    }
                                    ret.Price = (unitType == "A" ? item.sale_prc : price);
                                }
                                ret.bResult = true;
                                ret.SaleType = SpecCode.VIPTYPE02;
                                is_integral = ret.Is_integral ? "1" : "0";

                                break;
                            case "03":
                                // Member price 3 mirrors member price 2 with the "V3" codes and
                                // the vip_prc3 fields.
                                pri_type = unitType + "V3";
                                _bllPrice = new DalSalePrice();
                                SalePriceRet v3 = _bllPrice.GetbranchPrice(SysPara.softid, SysPara.BranchNo, item, pri_type);
                                if (v3.bResult)
                                {
                                    ret.Price = v3.Price;
                                }
                                else
                                {
                                    ret.Price = (unitType == "A" ? item.vip_prc3 : item.big_vipprc3);

                                }
                                is_integral = ret.Is_integral ? "1" : "0";

                                if (ret.Price <= 0)
                                {
                                    decimal price = 0;
                                    if (item.big_vipprc3 <= 0)
                                    {
                                        price = item.big_saleprc;
                                        if (price <= 0)
                                        {
                                            price = item.vip_prc3 * item.unit_factor;
                                            if (price <= 0)
                                            {
                                                price = item.sale_prc * item.unit_factor;
                                            }
                                        }
                                    }
                                    ret.Price = (unitType == "A" ? item.sale_prc : price);
                                }
                                ret.bResult = true;
                                ret.SaleType = SpecCode.VIPTYPE03;
                                is_integral = ret.Is_integral ? "1" : "0";

                                break;
                        }
                    }
                }
                #endregion
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(DalSalePrice), ex);
            }
            return ret;
        }


        /// <summary>
        /// Same pricing as the stacking overload above, but it also returns pos_log entries and
        /// writes debug lines. logs is created before any work, so callers get an empty list rather
        /// than null when nothing is recorded. An entry is added only when a member discount stacks
        /// on a promotion price.
        /// </summary>
        public SalePriceRet GetViptype_Price(int softid, string sheetNo, bi_item item, string viptype_no, string unitType, out List<pos_log> logs, string isMoreDis = "1", decimal? EditPrice = 0)
        {

            logs = new List<pos_log>();
            SalePriceRet ret = new SalePriceRet() { bResult = false };
            SalePriceRet proPrice = null;
            StringBuilder strSql = new StringBuilder();
            string pri_type = string.Empty;
            DalSalePrice _bllPrice = null;

            bool isPro = true;

            try
            {
                decimal withOutPrice = 0;
                string sql = "select sys_value from sys_system where softid=@softid and sys_id=@sysid limit 1";
                string SpecPackItemNotVipSp = Utils.ToStringEx(Query<string>(sql, new { softid, sysid = "SpecPackItemNotVipSp" }, DbOperate.BASE));//大包装规则时，不能参与商品自动折扣

                if (item.zk_flag == "0" ||
                    (item.itemcs_flag == "1" && SpecPackItemNotVipSp == "1"))
                {
                    if (unitType == "A")
                    {
                        ret.Price = item.sale_prc;
                    }
                    else if (unitType == "B")
                    {
                        withOutPrice = item.big_saleprc;
                        if (withOutPrice <= 0)
                        {
                            withOutPrice = item.unit_factor * item.sale_prc;
                        }
                        ret.Price = withOutPrice;
                    }
                    ret.Is_integral = item.is_integral == "1" ? true : false;
                    ret.bResult = true;

                    return ret;
                }



                decimal? proPrice1 = 0;

                bool proprice = false;
                // The debug lines record isMoreDis, the promotion's points flag and the chosen
                // promotion price. For member prices they also record the price code, the branch
                // result serialised as JSON, and item_qty.
                Log.WriteDebug("会员档案价 isMoreDis:" + isMoreDis);
                if (isMoreDis == "0")
                {
                    proPrice = GetProSale(softid, item, viptype_no, unitType);

                    proprice = proPrice.bResult;
                    proPrice1 = proPrice.Price;
                    ret.SaleType = proPrice.SaleType;

                    if (!proPrice.bResult)
                    {
                        isPro = item.is_integral == "1";
                    }
                    else
                    {
                        isPro = proPrice.Is_integral;
                    }
                    Log.WriteDebug(string.Format("会员档案价 moreIntegral:{0}", isPro));
                    if (EditPrice > 0)
                    {
                        proprice = true;

                        // EditPrice takes over when it is lower than the promotion price or when
                        // no positive promotion price exists, the same rule as in the overload
                        // above.
                        if (proPrice1 <= 0 || ((EditPrice > 0) && (EditPrice < proPrice1)))
                            proPrice1 = EditPrice;
                    }
                    Log.WriteDebug(string.Format("会员档案价 MinPrice:{0}", proPrice1));

                }
                #region 会员折扣部分
                using (DbHelperSQLite db = new DbHelperSQLite(DbOperate.BASE))
                {
                    strSql.Append("select Is_integral,sale_way,discount from vip_typeinfo");
                    strSql.Append(" where softid=@softid and viptype_no=@viptype_no");
                    SQLiteParameter[] parameters = { new SQLiteParameter("@softid",DbType.Int32),
                                                     new SQLiteParameter("@viptype_no", DbType.String) };
                    parameters[0].Value = softid;
                    parameters[1].Value = viptype_no;
                    DataTable dt = db.ExecuteDataTable(Utils.ToStringEx(strSql), parameters);
                    if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
                    {
                        string sale_way = Utils.ToStringEx(dt.Rows[0]["sale_way"]);

                        ret.Is_integral = item.is_integral == "1";

                        switch (sale_way)
                        {
                            // This overload has no itemcs_flag check in the "00" case, so such
                            // items reach the discount whenever the system setting did not trigger
                            // the early exit.
                            case "00":
                                decimal discount = Utils.ToDecimal(dt.Rows[0]["discount"]);
                                if (discount > 0)
                                {
                                    if (unitType == "A")
                                    {
                                        if (proprice)
                                        {
                                            if (isMoreDis == "0")
                                            {
                                                if (!isPro)
                                                {
                                                    ret.Is_integral = isPro;
                                                }

                                                // The stacked price is the discount times the
                                                // promotion or edited price, e.g. 0.8 on 10 gives 8.
                                                // The promotion's limits, SaleType and sheet number
                                                // carry over to the result.
                                                ret.Price = discount * proPrice1;
                                                ret.Limit_Type = proPrice.Limit_Type;
                                                ret.Limit_Qty = proPrice.Limit_Qty;
                                                ret.SaleType = proPrice.SaleType;
                                                ret.SaleSheet_no = proPrice.SaleSheet_no;




                                                // The log entry ties the stacked price to this
                                                // terminal, sheet, item and operator. Its text names
                                                // the promotion type, the promotion price, the
                                                // member type's name and the discount; DalVipType is
                                                // queried for the name at this point.
                                                logs.Add(new pos_log()
                                                {
                                                    softid = softid,
                                                    jh_no = SysPara.Jh,
                                                    sheet_no = sheetNo,
                                                    item_id = item.item_id,
                                                    oper_id = SysPara.operId,
                                                    oper_type = Utils.ToStringEx((int)IPosLog.specialUse),
                                                    oper_date = DateTime.Now,
                                                    oper_txt = string.Format("折上折：{0}价格：{1}，会员分类{2}折扣：{3}", DalCommon.GetSpectype(proPrice.SaleType), proPrice1, new DalVipType().GetVipName(softid, viptype_no), discount),
                                                });

                                            }
                                            else
                                            {
                                                decimal temp = discount * (item.sale_prc);
                                                if (temp <= proPrice1)
                                                {
                                                    ret.Price = temp;
                                                    ret.SaleType = SpecCode.VIPTYPE00;//类型为整单折扣
                                                }
                                                else
                                                {
                                                    if (!isPro)
                                                    {
                                                        ret.Is_integral = isPro;
                                                    }
                                                    ret.Price = proPrice1;
                                                    ret.Limit_Type = proPrice.Limit_Type;
                                                    ret.Limit_Qty = proPrice.Limit_Qty;
                                                    ret.SaleType = proPrice.SaleType;
                                                    ret.SaleSheet_no = proPrice.SaleSheet_no;
                                                }
                                            }

                                        }
                                        else
                                        {
                                            // Without a promotion, the type discount applies to
                                            // sale_prc alone and no log entry is written.
                                            ret.Price = discount * (item.sale_prc);
                                            ret.SaleType = SpecCode.VIPTYPE00;//类型为整单折扣
                                        }

                                    }
                                    else if (unitType == "B")
                                    {
                                        decimal big_prc = item.big_saleprc;
                                        if (big_prc <= 0)
                                        {
                                            big_prc = item.unit_factor * item.sale_prc;
                                        }
                                        ret.Price = discount * (big_prc);
                                        ret.SaleType = SpecCode.VIPTYPE00;//类型为整单折扣

                                    }
                                    ret.bResult = true;

                                }
                                break;
                            case "01":
                                pri_type = unitType + "V";
                                _bllPrice = new DalSalePrice();
                                Log.WriteDebug($"会员档案价 分店价格 itemid:{item.item_id},pri_type:{pri_type}");
                                SalePriceRet v1 = _bllPrice.GetbranchPrice(SysPara.softid, SysPara.BranchNo, item, pri_type);
                                Log.WriteDebug($"会员档案价 sale_way:{sale_way},vipPrice:{JsonHelp.ToString(v1)},item_qty:{item.item_qty}");
                                if (v1.bResult)
                                {
                                    // As in the non-stacking overload, itemcs_flag "1" items
                                    // multiply the branch member price by item_qty, so 4 with a
                                    // quantity of 2 gives 8.
                                    if (item.itemcs_flag == "1")
                                    {
                                        ret.Price = v1.Price * item.item_qty;
                                    }
                                    else
                                    {
                                        ret.Price = v1.Price;
                                    }                                 
                                }
                                else
                                {
                                    ret.Price = (unitType == "A" ? item.vip_prc : item.big_vipprc);
                                }

                                if (ret.Price <= 0)
                                {
                                    decimal price = 0;
                                    if (unitType != "A")
                                    {
                                        price = item.big_saleprc;
                                        if (price <= 0)
                                        {
                                            price = item.vip_prc * item.unit_factor;
                                            if (price <= 0)
                                            {
                                                price = item.sale_prc * item.unit_factor;
                                            }
                                        }
                                    }
                                    ret.Price = (unitType == "A" ? item.sale_prc : price);
                                }
                                ret.SaleType = SpecCode.VIPTYPE01;
                                ret.bResult = true;

                                break;
                            case "02":
                                pri_type = unitType + "V2";
                                _bllPrice = new DalSalePrice();
                                Log.WriteDebug($"会员档案价 分店价格 itemid:{item.item_id},pri_type:{pri_type}");
                                SalePriceRet v2 = _bllPrice.GetbranchPrice(SysPara.softid, SysPara.BranchNo, item, pri_type);
                                Log.WriteDebug($"会员档案价 sale_way:{sale_way},vipPrice:{JsonHelp.ToString(v2)},item_qty:{item.item_qty}");
                                if (v2.bResult)
                                {
                                    if (item.itemcs_flag == "1")
                                    {
                                        ret.Price = v2.Price * item.item_qty;
                                    }
                                    else
                                    {
                                        ret.Price = v2.Price;
                                    }
                                 
                                }
                                else
                                {
                                    ret.Price = (unitType == "A" ? item.vip_prc2 : item.big_vipprc2);
                                }

                                if (ret.Price <= 0)
                                {
                                    decimal price = 0;
                                    if (item.big_vipprc2 <= 0)
                                    {
                                        price = item.big_saleprc;
                                        if (price <= 0)
                                        {
                                            price = item.vip_prc2 * item.unit_factor;
                                            if (price <= 0)
                                            {
                                                price = item.sale_prc * item.unit_factor;
                                            }
                                        }
                                    }
                                    ret.Price = (unitType == "A" ? item.sale_prc : price);
                                }
                                ret.bResult = true;
                                ret.SaleType = SpecCode.VIPTYPE02;

                                break;
                            case "03":
                                pri_type = unitType + "V3";
                                _bllPrice = new DalSalePrice();
                                Log.WriteDebug($"会员档案价 分店价格 itemid:{item.item_id},pri_type:{pri_type}");
                                SalePriceRet v3 = _bllPrice.GetbranchPrice(SysPara.softid, SysPara.BranchNo, item, pri_type);
                                Log.WriteDebug($"会员档案价 sale_way:{sale_way},vipPrice:{JsonHelp.ToString(v3)},item_qty:{item.item_qty}");
                                if (v3.bResult)
                                {
                                    if (item.itemcs_flag == "1")
                                    {
                                        ret.Price = v3.Price * item.item_qty;
                                    }
                                    else
                                    {
                                        ret.Price = v3.Price;
                                    }                                  
                                }
                                else
                                {
                                    ret.Price = (unitType == "A" ? item.vip_prc3 : item.big_vipprc3);

                                }

                                if (ret.Price <= 0)
                                {
                                    decimal price = 0;
                                    if (item.big_vipprc3 <= 0)
                                    {
                                        price = item.big_saleprc;
                                        if (price <= 0)
                                        {
                                            price = item.vip_prc3 * item.unit_factor;
                                            if (price <= 0)
                                            {
                                                price = item.sale_prc * item.unit_factor;
                                            }
                                        }
                                    }
                                    ret.Price = (unitType == "A" ? item.sale_prc : price);
                                }
                                ret.bResult = true;
                                ret.SaleType = SpecCode.VIPTYPE03;

                                break;
                        }
                    }
                }
                #endregion
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(DalSalePrice), ex);
            }
            return ret;
        }
        #endregion


        /// <summary>
        /// 获取factor
        /// </summary>
        /// <returns></returns>
        public static int Getfactor(string item_id)
        {
            // Returns the unit factor of an item for SysPara.softid, whatever softid the caller
            // works with. The value comes from DalItemInfo as it is, so 0 or 1 are possible and
            // callers decide how to treat them; GetSaleDetail divides only when the factor exceeds
            // 1.
            int factor = 0;
            if (dalItemInfo == null)
            {
                dalItemInfo = new DalItemInfo();
            }
            factor = dalItemInfo.GetUnit_factor(SysPara.softid, item_id);
            return factor;
        }

        /// <summary>
        /// Finds the cheapest active single-item promotion row in pos_specresult for one item and
        /// unit type. Rows are loaded into promotionModel objects, and the first row seeds the
        /// result. Later rows with a strictly lower computed price replace it, and at the end the
        /// result's Price is reset to the winning row's raw prc_zkrate. It is reached through
        /// GetPosSalePrice3.
        /// </summary>
        public SalePriceRet GetunTypePosSalePrice3(int softid, string branch_no, bi_item item, string unType, string viptype_no = "")
        {
            SalePriceRet ret = new SalePriceRet() { bResult = false };
            try
            {
                StringBuilder strSql = new StringBuilder();

                string sheet_no = string.Empty;
                string prc_zk = string.Empty;
                string unit_type = string.Empty;
                // SaleSheet_no here is a "0"/"1" switch between non-member and member sheets that
                // picks the LS or HY SaleType codes. The chosen sheet number goes to
                // ret.SaleSheet_no instead.
                string SaleSheet_no = "0";
                decimal prc_zkrate = 0;
                decimal min = 0;

                string sheet_type = "PS";

                using (DbHelperSQLite dbHelperSQL = new DbHelperSQLite(DbOperate.BASE))
                {
                    strSql.Append("select sheet_no,prc_zk,prc_zkrate,unit_type,is_integral,limit_type,limit_qty from pos_specresult");
                    strSql.Append(" where softid=@softid and (branch_no=@branch_no or branch_no='*')");
                    strSql.Append(" and unit_type=@unit_type");
                    strSql.Append(" and display_flag='1'");
                    strSql.Append(" and sheet_type=@sheet_type and item_id=@item_id");
                    // The date window requires start_date on or before today at midnight and
                    // end_date on or after it. The current time of day must also lie between
                    // start_time and end_time. Both comparisons are on strings in the formats
                    // DateTimeEx returns.
                    strSql.Append(" and start_date<=@start_date and @end_date<=end_date");
                    strSql.Append(" and start_time<=@start_time and @end_time<=end_time");
                    // week_str is a day mask read at GetDayOfWeek's position, 1 for Monday to 7
                    // for Sunday, so on a Wednesday the third character must be '1'; an empty or
                    // null mask allows every day. The month mask below works the same way on the
                    // day of the month, so the 15th character is checked on the 15th.
                    strSql.AppendFormat("  and (SUBSTR(week_str,{0}, 1) = '1' or LENGTH(IFNULL(week_str,''))=0)", GetDayOfWeek());
                    // A member type switches the search to "PV" sheets and admits rows for all
                    // member types ('%') or for this one. Without a member type, vip_type is not
                    // filtered and @vip_type is bound but not referenced.
                    if (!string.IsNullOrEmpty(viptype_no))
                    {
                        strSql.Append(" and (vip_type='%' or vip_type=@vip_type)");
                        SaleSheet_no = "1";
                        sheet_type = "PV";
                    }
                    strSql.AppendFormat(" and (LENGTH(IFNULL(month_str,''))=0 or SUBSTR(month_str,{0}, 1) = '1')", Utils.ToIntEx(DateTime.Now.Day));
                    SQLiteParameter[] parameters = { new SQLiteParameter("@softid",DbType.Int32),
                                             new SQLiteParameter("@branch_no", DbType.String),
                                             new SQLiteParameter("@item_id", DbType.String),
                                             new SQLiteParameter("@start_date", DbType.String),
                                             new SQLiteParameter("@end_date", DbType.String),
                                             new SQLiteParameter("@start_time", DbType.String),
                                             new SQLiteParameter("@end_time", DbType.String),
                                             new SQLiteParameter("@sheet_type", DbType.String),
                                             new SQLiteParameter("@unit_type", DbType.String),
                                             new SQLiteParameter("@vip_type", DbType.String)};
                    parameters[0].Value = softid;
                    parameters[1].Value = branch_no;
                    parameters[2].Value = item.item_id;
                    parameters[3].Value = DateTimeEx.GetNowDate2 + " 00:00:00.000";
                    parameters[4].Value = DateTimeEx.GetNowDate2 + " 00:00:00.000";
                    parameters[5].Value = DateTimeEx.GetNowLongTime;
                    parameters[6].Value = DateTimeEx.GetNowLongTime;
                    parameters[7].Value = sheet_type;
                    parameters[8].Value = unType;
                    parameters[9].Value = viptype_no ?? string.Empty;
                    // The query has no ORDER BY, so which row seeds the result depends on the
                    // order SQLite returns the rows.
                    DataTable dt = dbHelperSQL.ExecuteDataTable(strSql.ToString(), parameters);

                    List<promotionModel> promotionModels = new List<promotionModel>();

                    // bResult is set as soon as any row is found, before any price is computed.
                    if (dt?.Rows?.Count > 0)
                    {
                        ret.bResult = true;


                        foreach (DataRow dr in dt.Rows)
                        {
                            promotionModels.Add(new promotionModel()
                            {
                                sheet_no = Utils.ToStringEx(dr["sheet_no"]),
                                prc_zk = Utils.ToStringEx(dr["prc_zk"]),
                                prc_zkrate = Utils.ToDecimal(dr["prc_zkrate"]),
                                unit_type = Utils.ToStringEx(dr["unit_type"]),
                                is_integral = Utils.ToIntEx(dr["Is_integral"]) == 1,
                                Limit_Type = Utils.ToIntEx(dr["Limit_Type"]),
                                Limit_Qty = (decimal)Utils.ToIntEx(dr["Limit_Qty"]),
                            });

                        }

                    }

                    if (promotionModels.Count > 0)
                    {
                        min = 0;
                        promotionModel prm = promotionModels.FirstOrDefault();
                        // Missing prices are derived and written into the caller's item:
                        // unit_factor 0 becomes 1, big_saleprc becomes sale_prc × unit_factor,
                        // vip_prc becomes sale_prc, and big_vipprc becomes vip_prc × unit_factor.
                        // With sale_prc 10, factor 6 and no member prices, this gives big_saleprc
                        // 60, vip_prc 10 and big_vipprc 60.
                        if (item.unit_factor == 0) item.unit_factor = 1;
                        if (item.big_saleprc == 0)
                        {
                            item.big_saleprc = item.sale_prc * item.unit_factor;
                        }

                        if (item.vip_prc == 0)
                        {
                            item.vip_prc = item.sale_prc;
                        }
                        if (item.big_vipprc == 0)
                        {
                            item.big_vipprc = item.vip_prc * item.unit_factor;
                        }


                        ret.bResult = true;

                        prc_zkrate = prm.prc_zkrate;
                        prc_zk = prm.prc_zk;

                        // prc_zk selects how prc_zkrate is read. "0" is a fixed price and "1" a
                        // rate on the sale price of the unit. "6" is a rate on the member price
                        // when a member type is given and that price is positive, otherwise on the
                        // sale price. Other codes leave Price at its initial value.
                        if (prc_zk == "0")
                        {
                            ret.Price = prc_zkrate;
                        }
                        else if (prc_zk == "1")
                        {
                            ret.Price = unType == "A" ? item.sale_prc * prc_zkrate : item.big_saleprc * prc_zkrate;
                        }
                        else if (prc_zk == "6")
                        {

                            decimal p = unType == "A" ? item.vip_prc : item.big_vipprc;
                            if (!string.IsNullOrEmpty(viptype_no) && p > 0)
                            {
                                ret.Price = p * prc_zkrate;
                            }
                            else
                            {
                                ret.Price = unType == "A" ? item.sale_prc * prc_zkrate : item.big_saleprc * prc_zkrate;
                            }
                        }
                        ret.Is_integral = prm.is_integral;
                        ret.SaleSheet_no = prm.sheet_no;
                        ret.Limit_Type = prm.Limit_Type;
                        ret.Limit_Qty = prm.Limit_Qty;
                        if (SaleSheet_no == "0")
                        {
                            if (prc_zk == "0")
                            {
                                ret.SaleType = SpecCode.LSTJ;
                            }
                            else if (prc_zk == "1")
                            {
                                ret.SaleType = SpecCode.LSZK;
                            }
                            else if (prc_zk == "6")
                            {
                                ret.SaleType = SpecCode.LSHYZK;
                            }
                        }
                        else if (SaleSheet_no == "1")
                        {
                            if (prc_zk == "0")
                            {
                                ret.SaleType = SpecCode.HYTJ;
                            }
                            else if (prc_zk == "1")
                            {
                                ret.SaleType = SpecCode.HYZK;
                            }
                            else if (prc_zk == "6")
                            {
                                ret.SaleType = SpecCode.HYHYZK;
                            }
                        }
                        // Every row after the first is compared, except rows that share the first
                        // row's sheet number; those are skipped even if their price differs.
                        foreach (promotionModel p in promotionModels)
                        {
                            if (p.sheet_no == prm.sheet_no)
                            {
                                continue;
                            }
                            prc_zk = p.prc_zk;
                            unit_type = p.unit_type;
                            prc_zkrate = p.prc_zkrate;
                            sheet_no = p.sheet_no;


                            if (SaleSheet_no == "0")
                            {
                                if (prc_zk == "0")
                                {
                                    ret.SaleType = SpecCode.LSTJ;
                                }
                                else if (prc_zk == "1")
                                {
                                    ret.SaleType = SpecCode.LSZK;
                                }
                                else if (prc_zk == "6")
                                {
                                    ret.SaleType = SpecCode.LSHYZK;
                                }
                            }
                            else if (SaleSheet_no == "1")
                            {
                                if (prc_zk == "0")
                                {
                                    ret.SaleType = SpecCode.HYTJ;
                                }
                                else if (prc_zk == "1")
                                {
                                    ret.SaleType = SpecCode.HYZK;
                                }
                                else if (prc_zk == "6")
                                {
                                    ret.SaleType = SpecCode.HYHYZK;
                                }
                            }

                            if (prc_zk == "0")
                            {
                                min = prc_zkrate;
                            }
                            else if (prc_zk == "1")
                            {
                                min = unType == "A" ? item.sale_prc * prc_zkrate : item.big_saleprc * prc_zkrate;
                            }
                            else if (prc_zk == "6")
                            {
                                decimal vp = unType == "A" ? item.vip_prc : item.big_vipprc;
                                min = !string.IsNullOrEmpty(viptype_no) && vp > 0 ? vp * prc_zkrate : (unType == "A" ? item.sale_prc * prc_zkrate : item.big_saleprc * prc_zkrate);
                            }
                            // A later row replaces the result only when its computed price is
                            // strictly lower, together with the row's limit, sheet and points values.
                            if (min < ret.Price)
                            {
                                ret.Limit_Type = p.Limit_Type;
                                ret.Limit_Qty = p.Limit_Qty;
                                ret.Price = min;
                                ret.SaleSheet_no = sheet_no;
                                ret.Is_integral = p.is_integral;
                            }
                        }


                        // After the loop, Price is replaced by the winning row's prc_zkrate, and
                        // SaleType is reset from its prc_zk for codes "0" and "1". For a fixed
                        // price this changes nothing; for a rate row the caller receives the rate,
                        // e.g. 0.8 rather than 8, and applies it itself. Code "6" keeps the
                        // SaleType last assigned above.
                        promotionModel displaybak = promotionModels.Find(p => p.sheet_no == ret.SaleSheet_no);
                        if (displaybak != null)
                        {
                            ret.Price = displaybak.prc_zkrate;
                            if (SaleSheet_no == "0")
                            {
                                if (displaybak.prc_zk == "0")
                                {
                                    ret.SaleType = SpecCode.LSTJ;
                                }
                                else if (displaybak.prc_zk == "1")
                                {
                                    ret.SaleType = SpecCode.LSZK;
                                }
                            }
                            else if (SaleSheet_no == "1")
                            {
                                if (displaybak.prc_zk == "0")
                                {
                                    ret.SaleType = SpecCode.HYTJ;
                                }
                                else if (displaybak.prc_zk == "1")
                                {
                                    ret.SaleType = SpecCode.HYZK;
                                }
                            }
                        }

                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(DalSalePrice), ex);
            }
            return ret;
        }

        /// <summary>
        /// Same search as GetunTypePosSalePrice3, but it works on the DataTable directly and the
        /// result keeps the computed price rather than the raw rate. GetProSale and GetPosSalePrice
        /// use this version. Its SaleType, sheet, limits and points flag change only when a row
        /// actually wins.
        /// </summary>
        public SalePriceRet GetunTypePosSalePrice(int softid, string branch_no, bi_item item, string unType, string viptype_no = "")
        {
            SalePriceRet ret = new SalePriceRet() { bResult = false };
            try
            {
                StringBuilder strSql = new StringBuilder();

                string sheet_no = string.Empty;
                string prc_zk = string.Empty;
                string unit_type = string.Empty;
                string SaleSheet_no = "0";
                decimal prc_zkrate = 0;
                decimal min = 0;

                string sheet_type = "PS";

                using (DbHelperSQLite dbHelperSQL = new DbHelperSQLite(DbOperate.BASE))
                {
                    strSql.Append("select sheet_no,prc_zk,prc_zkrate,unit_type,is_integral,limit_type,limit_qty from pos_specresult");
                    strSql.Append(" where softid=@softid and (branch_no=@branch_no or branch_no='*')");
                    strSql.Append(" and unit_type=@unit_type");
                    strSql.Append(" and display_flag='1'");
                    strSql.Append(" and sheet_type=@sheet_type and item_id=@item_id");
                    strSql.Append(" and start_date<=@start_date and @end_date<=end_date");
                    strSql.Append(" and start_time<=@start_time and @end_time<=end_time");
                    strSql.AppendFormat("  and (SUBSTR(week_str,{0}, 1) = '1' or LENGTH(IFNULL(week_str,''))=0)", GetDayOfWeek());
                    // With a member type, the search is limited to "PV" member sheets for '%' or
                    // this type. Without one, "PS" sheets are searched and vip_type is not
                    // filtered.
                    if (!string.IsNullOrEmpty(viptype_no))
                    {
                        strSql.Append(" and (vip_type='%' or vip_type=@vip_type)");
                        SaleSheet_no = "1";
                        sheet_type = "PV";
                    }
                    strSql.AppendFormat(" and (LENGTH(IFNULL(month_str,''))=0 or SUBSTR(month_str,{0}, 1) = '1')", Utils.ToIntEx(DateTime.Now.Day));
                    SQLiteParameter[] parameters = { new SQLiteParameter("@softid",DbType.Int32),
                                             new SQLiteParameter("@branch_no", DbType.String),
                                             new SQLiteParameter("@item_id", DbType.String),
                                             new SQLiteParameter("@start_date", DbType.String),
                                             new SQLiteParameter("@end_date", DbType.String),
                                             new SQLiteParameter("@start_time", DbType.String),
                                             new SQLiteParameter("@end_time", DbType.String),
                                             new SQLiteParameter("@sheet_type", DbType.String),
                                             new SQLiteParameter("@unit_type", DbType.String),
                                             new SQLiteParameter("@vip_type", DbType.String)};
                    parameters[0].Value = softid;
                    parameters[1].Value = branch_no;
                    parameters[2].Value = item.item_id;
                    parameters[3].Value = DateTimeEx.GetNowDate2 + " 00:00:00.000";
                    parameters[4].Value = DateTimeEx.GetNowDate2 + " 00:00:00.000";
                    parameters[5].Value = DateTimeEx.GetNowLongTime;
                    parameters[6].Value = DateTimeEx.GetNowLongTime;
                    parameters[7].Value = sheet_type;
                    parameters[8].Value = unType;
                    parameters[9].Value = viptype_no ?? string.Empty;
                    DataTable dt = dbHelperSQL.ExecuteDataTable(strSql.ToString(), parameters);
                    // Nothing is derived into the item when no row matches, so a failed lookup
                    // leaves the caller's item untouched.
                    if (dt != null && dt.Rows.Count > 0)
                    {
                        // Zero and negative factors both become 1 here before the derived prices
                        // are written back into the item.
                        if (item.unit_factor <= 0)
                            item.unit_factor = 1;

                        if (item.big_saleprc == 0)
                        {
                            item.big_saleprc = item.sale_prc * item.unit_factor;
                        }

                        if (item.vip_prc == 0)
                        {
                            item.vip_prc = item.sale_prc;
                        }
                        if (item.big_vipprc == 0)
                        {
                            item.big_vipprc = item.vip_prc * item.unit_factor;
                        }
                        decimal vip_prc = 0;
                        ret.bResult = true;

                        // The first row seeds price, SaleType, sheet number, limits and points.
                        // For example, a row with prc_zk "1" and rate 0.8 on a big unit with
                        // big_saleprc 60 gives 48.
                        prc_zkrate = Utils.ToDecimal(dt.Rows[0]["prc_zkrate"]);
                        prc_zk = Utils.ToStringEx(dt.Rows[0]["prc_zk"]);

                        if (prc_zk == "0")
                        {
                            ret.Price = prc_zkrate;
                        }
                        else if (prc_zk == "1")
                        {
                            ret.Price = unType == "A" ? item.sale_prc * prc_zkrate : item.big_saleprc * prc_zkrate;
                        }
                        else if (prc_zk == "6")
                        {

                            vip_prc = unType == "A" ? item.vip_prc : item.big_vipprc;
                            if (!string.IsNullOrEmpty(viptype_no) && vip_prc > 0)
                            {
                                ret.Price = vip_prc * prc_zkrate;
                            }
                            else
                            {
                                ret.Price = unType == "A" ? item.sale_prc * prc_zkrate : item.big_saleprc * prc_zkrate;
                            }
                        }
                        ret.Is_integral = Utils.ToIntEx(dt.Rows[0]["Is_integral"]) == 1;
                        if (SaleSheet_no == "0")
                        {
                            if (prc_zk == "0")
                            {
                                ret.SaleType = SpecCode.LSTJ;
                            }
                            else if (prc_zk == "1")
                            {
                                ret.SaleType = SpecCode.LSZK;
                            }
                            else if (prc_zk == "6")
                            {
                                ret.SaleType = SpecCode.LSHYZK;
                            }
                        }
                        else if (SaleSheet_no == "1")
                        {
                            if (prc_zk == "0")
                            {
                                ret.SaleType = SpecCode.HYTJ;
                            }
                            else if (prc_zk == "1")
                            {
                                ret.SaleType = SpecCode.HYZK;
                            }
                            else if (prc_zk == "6")
                            {
                                ret.SaleType = SpecCode.HYHYZK;
                            }
                        }
                        ret.SaleSheet_no = Utils.ToStringEx(dt.Rows[0]["sheet_no"]);
                        ret.Limit_Type = Utils.ToIntEx(dt.Rows[0]["limit_type"]);
                        ret.Limit_Qty = Utils.ToDecimal(dt.Rows[0]["limit_qty"]);
                        // Later rows replace the result only when strictly cheaper, so ties keep
                        // the first row. A member row with prc_zk "6", member price 9 and rate 0.9
                        // gives 8.1 and beats a fixed 8.5.
                        for (int i = 1; i < dt.Rows.Count; i++)
                        {
                            prc_zk = Utils.ToStringEx(dt.Rows[i]["prc_zk"]);
                            unit_type = Utils.ToStringEx(dt.Rows[i]["unit_type"]);
                            prc_zkrate = Utils.ToDecimal(dt.Rows[i]["prc_zkrate"]);
                            sheet_no = Utils.ToStringEx(dt.Rows[i]["sheet_no"]);

                            if (prc_zk == "0")
                            {
                                min = prc_zkrate;
                            }
                            else if (prc_zk == "1")
                            {
                                min = unType == "A" ? item.sale_prc * prc_zkrate : item.big_saleprc * prc_zkrate;
                            }
                            else if (prc_zk == "6")
                            {
                                vip_prc = unType == "A" ? item.vip_prc : item.big_vipprc;
                                if (!string.IsNullOrEmpty(viptype_no) && vip_prc > 0)
                                {
                                    min = vip_prc * prc_zkrate;
                                }
                                else
                                {
                                    min = unType == "A" ? item.sale_prc * prc_zkrate : item.big_saleprc * prc_zkrate;
                                }
                            }

                            // A winning row brings its own limits, sheet number, SaleType and
                            // points flag, so the result always describes one row.
                            if (min < ret.Price)
                            {
                                ret.Limit_Type = Utils.ToIntEx(dt.Rows[i]["limit_type"]);
                                ret.Limit_Qty = Utils.ToDecimal(dt.Rows[i]["limit_qty"]);
                                ret.Price = min;
                                ret.SaleSheet_no = sheet_no;
                                if (SaleSheet_no == "0")
                                {
                                    if (prc_zk == "0")
                                    {
                                        ret.SaleType = SpecCode.LSTJ;
                                    }
                                    else if (prc_zk == "1")
                                    {
                                        ret.SaleType = SpecCode.LSZK;
                                    }
                                    else if (prc_zk == "6")
                                    {
                                        ret.SaleType = SpecCode.LSHYZK;
                                    }
                                }
                                else if (SaleSheet_no == "1")
                                {
                                    if (prc_zk == "0")
                                    {
                                        ret.SaleType = SpecCode.HYTJ;
                                    }
                                    else if (prc_zk == "1")
                                    {
                                        ret.SaleType = SpecCode.HYZK;
                                    }
                                    else if (prc_zk == "6")
                                    {
                                        ret.SaleType = SpecCode.HYHYZK;
                                    }
                                }
                                ret.Is_integral = Utils.ToIntEx(dt.Rows[i]["Is_integral"]) == 1;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(DalSalePrice), ex);
            }
            return ret;
        }

        /// <summary>
        /// 取POS门店价
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="branch_no"></param>
        /// <param name="item">当前选中商品</param>
        /// <param name="unType"></param>
        /// <param name="viptype_no">会员类型</param>
        /// <returns></returns>
        public SalePriceRet GetPosSalePrice3(int softid, string branch_no, bi_item item, string unType, string viptype_no = "")
        {
            // Picks the promotion price for a unit through GetunTypePosSalePrice3. Small units are
            // looked up directly. Big units try big-unit rows first and otherwise fall back to
            // small-unit rows, whose result is returned without scaling. A small-unit fallback
            // with limit_type 1 and a positive limit_qty is refused, so bResult stays false. Other
            // unit types return no price.
            SalePriceRet ret = new SalePriceRet() { bResult = false };

            try
            {
                if (unType == "A")
                {
                    ret = GetunTypePosSalePrice3(softid, branch_no, item, unType, viptype_no);
                }
                else if (unType == "B")
                {
                    SalePriceRet ret_bsale = GetunTypePosSalePrice3(softid, branch_no, item, unType, viptype_no);
                    if (ret_bsale?.bResult == true)
                    {
                        ret = ret_bsale;
                    }
                    else
                    {
                        SalePriceRet ret_asale = GetunTypePosSalePrice3(softid, branch_no, item, "A", viptype_no);
                        if (ret_asale?.bResult == true)
                        {
                            if (ret_asale.Limit_Type == 1 && ret_asale.Limit_Qty > 0)
                            {
                                return ret;
                            }
                            ret = ret_asale;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(DalSalePrice), ex);
            }
            return ret;
        }

        /// <summary>
        /// Same unit handling as GetPosSalePrice3, built on GetunTypePosSalePrice, except that a
        /// small-unit fallback price is scaled up to the big unit: a small-unit promotion of 8 with
        /// unit_factor 6 becomes 48. The limited-quantity refusal is checked before scaling, so
        /// such rows yield no big-unit price.
        /// </summary>
        public SalePriceRet GetPosSalePrice(int softid, string branch_no, bi_item item, string unType, string viptype_no = "")
        {
            SalePriceRet ret = new SalePriceRet() { bResult = false };
            List<pos_log> logs = new List<pos_log>();
            try
            {
                if (unType == "A")
                {
                    ret = GetunTypePosSalePrice(softid, branch_no, item, unType, viptype_no);
                }
                else if (unType == "B")
                {
                    SalePriceRet ret_bsale = GetunTypePosSalePrice(softid, branch_no, item, unType, viptype_no);
                    if (ret_bsale != null && ret_bsale.bResult == true)
                    {
                        ret = ret_bsale;
                    }
                    else
                    {
                        SalePriceRet ret_asale = GetunTypePosSalePrice(softid, branch_no, item, "A", viptype_no);
                        if (ret_asale != null && ret_asale.bResult == true)
                        {
                            if (ret_asale.Limit_Type == 1 && ret_asale.Limit_Qty > 0)
                            {
                                return ret;
                            }
                            // The scaling writes into the small-unit result before it becomes ret.
                            // When that lookup found rows, it has already turned a non-positive
                            // unit_factor on this item into 1.
                            ret_asale.Price = ret_asale.Price * item.unit_factor;
                            ret.Is_integral = ret_asale.Is_integral;

                            ret = ret_asale;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(DalSalePrice), ex);
            }
            return ret;
        }
        /// <summary>
        /// Reads the whole-store discount for this branch from pos_allzk and returns the lowest
        /// active zk_rate itself as Price, with SaleType "50". Unlike GetAllZKPrice, it does not
        /// apply the rate to the item's price. Only rows for this exact branch count; there is no
        /// '*' wildcard here.
        /// </summary>
        public SalePriceRet GetAllZKPrice3(int softid, string branch_no, string unType, bi_item item)
        {
            SalePriceRet ret = new SalePriceRet() { bResult = false };
            try
            {
                StringBuilder strSql = new StringBuilder();
                var curr_time = DateTime.Now;

                decimal zk_rate = 0;
                using (DbHelperSQLite dbHelperSQL = new DbHelperSQLite(DbOperate.BASE))
                {
                    // min() turns the query into an aggregate that returns a single row even when
                    // nothing matches. SQLite fills the bare columns is_integral, limit_qty and
                    // limit_type from the row that holds the minimum, so they belong to the
                    // cheapest discount.
                    strSql.Append("SELECT  min(zk_rate) as zk_rate,is_integral,limit_qty,limit_type  FROM  pos_allzk  ");
                    strSql.Append(" where softid=@softid and branch_no=@branch_no");
                    strSql.Append(" and display_flag='1'");
                    strSql.Append(" and start_date<=@start_date and @end_date<=end_date");
                    strSql.Append(" and start_time<=@start_time and @end_time<=end_time");
                    strSql.AppendFormat("  and (SUBSTR(week_str,{0}, 1) = '1' or LENGTH(IFNULL(week_str,''))=0)", GetDayOfWeek());
                    strSql.AppendFormat(" and (LENGTH(IFNULL(month_str,''))=0 or SUBSTR(month_str,{0}, 1) = '1')", Utils.ToIntEx(DateTime.Now.Day));
                    SQLiteParameter[] parameters = { new SQLiteParameter("@softid",DbType.Int32),
                                             new SQLiteParameter("@branch_no", DbType.String),
                                             new SQLiteParameter("@start_date", DbType.String),
                                             new SQLiteParameter("@end_date", DbType.String),
                                             new SQLiteParameter("@start_time", DbType.String),
                                             new SQLiteParameter("@end_time", DbType.String)};
                    parameters[0].Value = softid;
                    parameters[1].Value = branch_no;
                    parameters[2].Value = DateTimeEx.GetNowDate2 + " 00:00:00.000";
                    parameters[3].Value = DateTimeEx.GetNowDate2 + " 00:00:00.000";
                    parameters[4].Value = DateTimeEx.GetNowLongTime;
                    parameters[5].Value = DateTimeEx.GetNowLongTime;
                    DataTable dt = dbHelperSQL.ExecuteDataTable(strSql.ToString(), parameters);
                    if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
                    {
                        foreach (DataRow dr in dt.Rows)
                        {
                            zk_rate = Utils.ToDecimal(dr["zk_rate"]);
                            // A zero rate is skipped. This also covers the empty aggregate row if
                            // Utils.ToDecimal turns its NULL into 0, in which case bResult stays
                            // false.
                            if (zk_rate == 0)
                            {
                                continue;
                            }

                            decimal big_saleprc = item.big_saleprc;
                            if (big_saleprc == 0)
                            {
                                big_saleprc = item.sale_prc * item.unit_factor;
                            }

                            ret.bResult = true;
                            ret.SaleType = "50";
                            ret.Price = zk_rate;
                            ret.Is_integral = Utils.ToIntEx(dt.Rows[0]["Is_integral"]) == 1;
                            ret.Limit_Type = Utils.ToIntEx(dt.Rows[0]["limit_type"]);
                            ret.Limit_Qty = Utils.ToDecimal(dt.Rows[0]["limit_qty"]);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(DalSalePrice), ex);
            }
            return ret;
        }
        /// <summary>
        /// Applies the whole-store discount to the item. Small units get sale_prc × zk_rate and big
        /// units big_saleprc × zk_rate, so 20 × 0.95 gives 19. GetProSale takes this as its last
        /// candidate.
        /// </summary>
        public SalePriceRet GetAllZKPrice(int softid, string branch_no, string unType, bi_item item)
        {
            SalePriceRet ret = new SalePriceRet() { bResult = false };
            try
            {
                StringBuilder strSql = new StringBuilder();
                var curr_time = DateTime.Now;

                decimal zk_rate = 0;
                using (DbHelperSQLite dbHelperSQL = new DbHelperSQLite(DbOperate.BASE))
                {
                    strSql.Append("SELECT  min(zk_rate) as zk_rate,is_integral,limit_qty,limit_type  FROM  pos_allzk  ");
                    strSql.Append(" where softid=@softid and branch_no=@branch_no");
                    strSql.Append(" and display_flag='1'");
                    strSql.Append(" and start_date<=@start_date and @end_date<=end_date");
                    strSql.Append(" and start_time<=@start_time and @end_time<=end_time");
                    strSql.AppendFormat("  and (SUBSTR(week_str,{0}, 1) = '1' or LENGTH(IFNULL(week_str,''))=0)", GetDayOfWeek());
                    strSql.AppendFormat(" and (LENGTH(IFNULL(month_str,''))=0 or SUBSTR(month_str,{0}, 1) = '1')", Utils.ToIntEx(DateTime.Now.Day));
                    SQLiteParameter[] parameters = { new SQLiteParameter("@softid",DbType.Int32),
                                             new SQLiteParameter("@branch_no", DbType.String),
                                             new SQLiteParameter("@start_date", DbType.String),
                                             new SQLiteParameter("@end_date", DbType.String),
                                             new SQLiteParameter("@start_time", DbType.String),
                                             new SQLiteParameter("@end_time", DbType.String)};
                    parameters[0].Value = softid;
                    parameters[1].Value = branch_no;
                    parameters[2].Value = DateTimeEx.GetNowDate2 + " 00:00:00.000";
                    parameters[3].Value = DateTimeEx.GetNowDate2 + " 00:00:00.000";
                    parameters[4].Value = DateTimeEx.GetNowLongTime;
                    parameters[5].Value = DateTimeEx.GetNowLongTime;
                    DataTable dt = dbHelperSQL.ExecuteDataTable(strSql.ToString(), parameters);
                    if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
                    {
                        foreach (DataRow dr in dt.Rows)
                        {
                            zk_rate = Utils.ToDecimal(dr["zk_rate"]);
                            if (zk_rate == 0)
                            {
                                continue;
                            }

                            // The big-unit fallback of sale_prc × unit_factor is kept in a local
                            // and not written back into the item, unlike in the promotion lookups.
                            decimal big_saleprc = item.big_saleprc;
                            if (big_saleprc == 0)
                            {
                                big_saleprc = item.sale_prc * item.unit_factor;
                            }

                            // The aggregate yields at most one row, so points and limits read from
                            // the first row belong to the same discount as the rate.
                            ret.bResult = true;
                            ret.SaleType = "50";
                            ret.Price = unType == "A" ? item.sale_prc * zk_rate : big_saleprc * zk_rate;
                            ret.Is_integral = Utils.ToIntEx(dt.Rows[0]["Is_integral"]) == 1;
                            ret.Limit_Type = Utils.ToIntEx(dt.Rows[0]["limit_type"]);
                            ret.Limit_Qty = Utils.ToDecimal(dt.Rows[0]["limit_qty"]);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(DalSalePrice), ex);
            }
            return ret;
        }

        /// <summary>
        /// Loads quantity-level pricing for one item. The header, branch, quantity and item tables
        /// of pos_speclevel are joined on softid and sheet number, then filtered to this branch or
        /// '*', this item, today's date and today's weekday. There is no time-of-day or month
        /// filter. Every returned row becomes one SpecLevel with its sale_qty, zkprc_type and
        /// zk_prc.
        /// </summary>
        public SpecLevelResult GetSpecLevelPrice(int softid, string branch_no, bi_item item)
        {
            var result = new SpecLevelResult();

            try
            {
                StringBuilder noticesql = new StringBuilder();

                using (var db = new DbHelperSQLite(DbOperate.BASE))
                {
                    noticesql.Append("select a.sheet_no, d.item_id,c.sale_qty,c.zkprc_type,c.zk_prc from pos_speclevel a,pos_speclevel_branch b,pos_speclevel_qty c,pos_speclevel_iteminfo d");
                    noticesql.Append(" where a.softid=b.softid and a.softid=c.softid and a.sheet_no=b.sheet_no and a.sheet_no=c.sheet_no and a.softid=d.softid and a.sheet_no=d.sheet_no");
                    noticesql.Append(" and a.softid=@softid and (b.branch_jg=@branch_no or b.branch_jg='*')");
                    noticesql.Append(" and d.item_id=@item_id and display_flag='1'");
                    noticesql.Append(" and start_date<=@start_date and @end_date<=end_date");
                    noticesql.AppendFormat("  and (SUBSTR(week_str,{0}, 1) = '1' or LENGTH(IFNULL(week_str,''))=0)", GetDayOfWeek());

                    SQLiteParameter[] parameters = { new SQLiteParameter("@softid",DbType.Int32),
                                             new SQLiteParameter("@branch_no", DbType.String),
                                             new SQLiteParameter("@item_id", DbType.Int32),
                                             new SQLiteParameter("@start_date", DbType.String),
                                             new SQLiteParameter("@end_date", DbType.String)};
                    parameters[0].Value = softid;
                    parameters[1].Value = branch_no;
                    parameters[2].Value = item.item_id;
                    parameters[3].Value = DateTimeEx.GetNowDate2 + " 00:00:00.000";
                    parameters[4].Value = DateTimeEx.GetNowDate2 + " 00:00:00.000";
                    DataTable dt = db.ExecuteDataTable(noticesql.ToString(), parameters);
                    if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
                    {
                        // sheet_no and item_id come from the first row only. If several sheets
                        // match, their levels are merged into one list under that first sheet
                        // number. With no rows, the result keeps its initial fields and SpecLevels
                        // is not assigned.
                        result.sheet_no = Utils.ToStringEx(dt.Rows[0]["sheet_no"]);
                        result.item_id = Utils.ToIntEx(dt.Rows[0]["item_id"]);
                        List<SpecLevel> speclevelsList = new List<SpecLevel>();
                        SpecLevel model = null;
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            model = new SpecLevel();
                            model.sale_qty = Utils.ToDecimal(dt.Rows[i]["sale_qty"]);
                            model.zkprc_type = Utils.ToStringEx(dt.Rows[i]["zkprc_type"]);
                            model.zk_prc = Utils.ToDecimal(dt.Rows[i]["zk_prc"]);
                            speclevelsList.Add(model);
                        }
                        result.SpecLevels = speclevelsList;
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(DalSalePrice), ex);
            }

            return result;
        }

        /// <summary>
        /// Loads pos_evenzk discounts for one item that are switched on (use_flag '1') and current
        /// by date, for this branch or '*'. Each row's zk_rate is stored in the zk_prc field of an
        /// Evenzk together with the branch code it came from, so branch rows and wildcard rows stay
        /// apart. With no rows, EvevLevels is not assigned.
        /// </summary>
        public EvenzkResult GetEvenzkPrice(int softid, string branch_no, bi_item item)
        {
            var result = new EvenzkResult();

            try
            {
                StringBuilder noticesql = new StringBuilder();

                using (var db = new DbHelperSQLite(DbOperate.BASE))
                {
                    noticesql.Append(" select  item_id,zk_rate,branch_jg from pos_evenzk ");
                    noticesql.Append(" where softid=@softid  ");
                    noticesql.Append(" and (branch_jg=@branch_no or branch_jg='*')");
                    noticesql.Append(" and item_id=@item_id and use_flag='1'");
                    noticesql.Append(" and start_date<=@start_date and @end_date<=end_date");
                    SQLiteParameter[] parameters = { new SQLiteParameter("@softid",DbType.Int32),
                                             new SQLiteParameter("@branch_no", DbType.String),
                                             new SQLiteParameter("@item_id", DbType.Int32),
                                             new SQLiteParameter("@start_date", DbType.String),
                                             new SQLiteParameter("@end_date", DbType.String)};
                    parameters[0].Value = softid;
                    parameters[1].Value = branch_no;
                    parameters[2].Value = item.item_id;
                    parameters[3].Value = DateTimeEx.GetNowDate2 + " 00:00:00.000";
                    parameters[4].Value = DateTimeEx.GetNowDate2 + " 00:00:00.000";
                    DataTable dt = db.ExecuteDataTable(noticesql.ToString(), parameters);
                    if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
                    {
                        List<Evenzk> speclevelsList = new List<Evenzk>();
                        Evenzk model = null;
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            model = new Evenzk();
                            model.zk_prc = Utils.ToDecimal(dt.Rows[i]["zk_rate"]);
                            model.branch_jg = Utils.ToStringEx(dt.Rows[i]["branch_jg"]);
                            model.item_id = Utils.ToIntEx(dt.Rows[i]["item_id"]);
                            speclevelsList.Add(model);
                        }
                        result.EvevLevels = speclevelsList;
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(DalSalePrice), ex);
            }

            return result;
        }

        /// <summary>
        /// 获取分店价格
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="branch_no"></param>
        /// <returns></returns>
        public List<bi_distprc> GetbranchPrice1(int softid, string branch_no)
        {
            // Returns every bi_distprc row for this branch and '*' across all items. item_id is
            // not selected, so only item_prc and prc_type are filled in. On error the empty list
            // created at the start is returned.
            List<bi_distprc> lst = new List<bi_distprc>();
            StringBuilder strSql = new StringBuilder();
            try
            {
                strSql.Append("select item_prc,prc_type from bi_distprc");
                strSql.Append(" where softid=@softid and (branch_no=@branch_no or branch_no='*')");
                lst = QueryList<bi_distprc>(strSql.ToString(),
                    new
                    {
                        softid,
                        branch_no,
                    }, DbOperate.BASE);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(DalSalePrice), ex);
            }
            return lst;
        }

        /// <summary>
        /// 批量更新使用 
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="branch_no"></param>
        /// <param name="itemIds"></param>
        /// <returns></returns>
        public List<bi_distprc> GetBranchPriceByItemIds(int softid, string branch_no, List<int> itemIds)
        {
            // Batch variant that fetches item_id, item_prc and prc_type for a set of items in one
            // query. The ids are integers joined with commas into the IN list, so that text holds
            // only digits and commas. string.Join runs outside the try, so a null list throws to
            // the caller. On a query error, the SQL text is logged with the exception and an empty
            // list is returned.
            List<bi_distprc> lst = new List<bi_distprc>();

            string itemIdsStr = string.Join(",", itemIds);

            StringBuilder strSql = new StringBuilder();
            strSql.Append("select item_id,item_prc,prc_type from bi_distprc");
            strSql.Append(string.Format(" where softid={0} and (branch_no=@branch_no or branch_no='*')", softid));
            strSql.Append(" and item_id in (" + itemIdsStr + ")");

            string sql = strSql.ToString();

            try
            {
                lst = QueryList<bi_distprc>(sql, new { branch_no = branch_no ?? string.Empty }, DbOperate.BASE);
            }
            catch (Exception ex)
            {
                Log.Error("获取机构分店商品价格出错。\n" + sql, ex);
            }
            return lst;
        }

        /// <summary>
        /// 批量更新一条使用 
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="branch_no"></param>
        /// <param name="item"></param>
        /// <returns></returns>
        public bi_item GetBranchItemPrice(int softid, string branch_no, bi_item item)
        {
            // Overlays branch prices on the item the caller passed. itemModel is the same object,
            // so its fields change in place and the return value is that object. Branch "0000" and
            // items without rows come back unchanged. Each prc_type code maps to one field, with
            // "A" codes for small-unit and "B" codes for big-unit prices; unknown codes are
            // ignored.
            bi_item itemModel = item;

            StringBuilder strSql = new StringBuilder();
            strSql.Append("select item_prc,prc_type from bi_distprc");
            strSql.Append(string.Format(" where softid={0} and (branch_no=@branch_no or branch_no='*')", softid));
            strSql.Append(string.Format(" and item_id={0}", item.item_id));

            string sql = strSql.ToString();

            try            
            {
                if (branch_no == "0000")
                    return itemModel;

                List<bi_distprc> lst = QueryList<bi_distprc>(sql, new { branch_no = branch_no ?? string.Empty }, DbOperate.BASE);

                if (lst == null || !(lst.Count > 0))
                    return itemModel;

                // When a branch row and a '*' row share a type, the row read later wins. The query
                // has no ORDER BY, so that order is up to SQLite.
                for (int i = 0; i < lst.Count; i++)
                {
                    string type = Utils.ToStringEx(lst[i].prc_type);
                    decimal prc = Utils.ToDecimal(lst[i].item_prc);
                    switch (type)
                    {
                        case "AI":
                            itemModel.in_prc = prc;
                            break;
                        case "AS":
                            itemModel.sale_prc = prc;
                            break;
                        case "AV":
                            itemModel.vip_prc = prc;
                            break;
                        case "AV2":
                            itemModel.vip_prc2 = prc;
                            break;
                        case "AV3":
                            itemModel.vip_prc3 = prc;
                            break;
                        case "BI":
                            itemModel.big_inprc = prc;
                            break;
                        case "BS":
                            itemModel.big_saleprc = prc;
                            break;
                        case "BV":
                            itemModel.big_vipprc = prc;
                            break;
                        case "BV2":
                            itemModel.big_vipprc2 = prc;
                            break;
                        case "BV3":
                            itemModel.big_vipprc3 = prc;
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are logged with the SQL text, and the item is returned with whatever
                // fields were already overwritten.
                Log.Error("获取机构分店指定商品价格出错。\n" + sql, ex);
            }
            return itemModel;
        }
        /// <summary>
        /// Same overlay as GetBranchItemPrice, with softid, branch and item id all bound as
        /// parameters. The passed item is changed in place and returned, and branch "0000" or an
        /// item without rows leaves it as it was.
        /// </summary>
        public bi_item GetbranchPrice1(int softid, string branch_no, bi_item item)
        {
            bi_item ret = item;
            try
            {
                if (branch_no == "0000")
                    return ret;


                StringBuilder strSql = new StringBuilder();
                DateTime cur_time = DateTime.Now;

                strSql.Append("select item_prc,prc_type from bi_distprc");
                strSql.Append(" where softid=@softid and (branch_no=@branch_no or branch_no='*')");
                strSql.Append(" and item_id=@item_id");
                List<bi_distprc> dt = QueryList<bi_distprc>(strSql.ToString(),
                    new
                    {
                        softid,
                        branch_no,
                        item_id = item.item_id,
                    }, DbOperate.BASE);
                if (dt == null || !(dt.Count > 0))
                    return ret;
                for (int i = 0; i < dt.Count; i++)
                {
                    string type = Utils.ToStringEx(dt[i].prc_type);
                    decimal prc = Utils.ToDecimal(dt[i].item_prc);
                    switch (type)
                    {
                        case "AI":
                            ret.in_prc = prc;
                            break;
                        case "AS":
                            ret.sale_prc = prc;
                            break;
                        case "AV":
                            ret.vip_prc = prc;
                            break;
                        case "AV2":
                            ret.vip_prc2 = prc;
                            break;
                        case "AV3":
                            ret.vip_prc3 = prc;
                            break;
                        case "BI":
                            ret.big_inprc = prc;
                            break;
                        case "BS":
                            ret.big_saleprc = prc;
                            break;
                        case "BV":
                            ret.big_vipprc = prc;
                            break;
                        case "BV2":
                            ret.big_vipprc2 = prc;
                            break;
                        case "BV3":
                            ret.big_vipprc3 = prc;
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(DalSalePrice), ex);
            }
            return ret;
        }

        /// <summary>
        /// 分类、品牌、供应商促销价格
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="branch_no"></param>
        /// <param name="item"></param>
        /// <param name="unType"></param>
        /// <param name="clsbrand_flag">1分类 2品牌 3供应商</param>
        /// <param name="viptype_no"></param>
        /// <returns></returns>
        public SalePriceRet GetClssPecSalePrice3(int softid, string branch_no, bi_item item, string unType, string clsbrand_flag = "1", string viptype_no = "")
        {
            // Finds the cheapest active category, brand or supplier promotion ("PC" sheets) for an
            // item and unit type, loading the rows into promotionModel objects. SaleType "8", "9"
            // or "10" records which of the three was asked for and later selects the SpecCode
            // family. A winning row with prc_zk "1" comes back with its raw rate as Price.
            SalePriceRet ret = new SalePriceRet() { bResult = false };
            try
            {
                StringBuilder strSql = new StringBuilder();
                var curr_time = DateTime.Now;

                string sheet_no = string.Empty;
                string prc_zk = string.Empty;
                string unit_type = string.Empty;
                string SaleSheet_no = string.Empty;
                decimal prc_zkrate = 0;
                decimal min = 0;
                string sheet_type = "PC";
                string SaleType = "8";
                string clsbrand_no = string.Empty;
                string clsbrand_no2 = string.Empty;
                string clsbrand_no3 = string.Empty;
                using (DbHelperSQLite dbHelperSQL = new DbHelperSQLite(DbOperate.BASE))
                {
                    strSql.Append("select sheet_no,prc_zk,prc_zkrate,unit_type,is_integral,limit_type,limit_qty from pos_specresult");
                    strSql.Append(" where softid=@softid and (branch_no=@branch_no or branch_no='*')");
                    strSql.Append(" and unit_type=@unit_type");
                    strSql.Append(" and display_flag='1'");
                    strSql.Append(" and sheet_type=@sheet_type");
                    strSql.Append(" and start_date<=@start_date and @end_date<=end_date");
                    strSql.Append(" and start_time<=@start_time and @end_time<=end_time");
                    strSql.AppendFormat("  and (SUBSTR(week_str,{0}, 1) = '1' or LENGTH(IFNULL(week_str,''))=0)", GetDayOfWeek());
                    strSql.AppendFormat(" and (LENGTH(IFNULL(month_str,''))=0 or SUBSTR(month_str,{0}, 1) = '1')", Utils.ToIntEx(DateTime.Now.Day));
                    // Without a member type, only rows open to everyone (vip_type '*') qualify.
                    // With one, rows for all members ('%') and rows for this type are added.
                    if (string.IsNullOrEmpty(viptype_no))
                        strSql.AppendFormat(" and vip_type='*'", viptype_no);
                    else
                        strSql.Append(" and (vip_type='*' or vip_type='%' or vip_type=@vip_type)");
                    if (clsbrand_flag == "1")
                    {
                        SaleType = "8";
                        // A category promotion can sit on the item's own category or on a parent
                        // category. Codes of 6 or more characters also match their first 4 and
                        // first 2 characters; shorter codes match their first 2 characters and
                        // themselves. For "010203" that is "010203", "0102" and "01", and for
                        // "0102" it is "0102", "01" and "0102". A code shorter than 2 characters
                        // makes Substring throw, which is logged and yields no price.
                        string classno = item.cls_no.Length >= 6 ? item.cls_no.Substring(0, 4) : item.cls_no.Substring(0, 2);
                        string pecno = item.cls_no.Length >= 6 ? item.cls_no.Substring(0, 2) : item.cls_no;
                        strSql.Append(" and (clsbrand_no =@clsbrand_no or clsbrand_no =@clsbrand_no2 or clsbrand_no =@clsbrand_no3)  and clsbrand_flag ='1'");
                        clsbrand_no = item.cls_no;
                        clsbrand_no2 = classno;
                        clsbrand_no3 = pecno;
                    }
                    else if (clsbrand_flag == "2")
                    {
                        SaleType = "9";
                        strSql.Append(" and clsbrand_no =@clsbrand_no and clsbrand_flag ='2'");
                        clsbrand_no = item.brand_no;
                    }
                    else if (clsbrand_flag == "3")
                    {
                        SaleType = "10";
                        strSql.Append(" and clsbrand_no =@clsbrand_no and clsbrand_flag ='3'");
                        clsbrand_no = item.sup_no;
                    }
                    SQLiteParameter[] parameters = { new SQLiteParameter("@softid", DbType.Int32),
                                             new SQLiteParameter("@branch_no", DbType.String),
                                             new SQLiteParameter("@start_date", DbType.String),
                                             new SQLiteParameter("@end_date", DbType.String),
                                             new SQLiteParameter("@start_time", DbType.String),
                                             new SQLiteParameter("@end_time", DbType.String),
                                             new SQLiteParameter("@sheet_type", DbType.String),
                                             new SQLiteParameter("@unit_type", DbType.String),
                                             new SQLiteParameter("@vip_type", DbType.String),
                                             new SQLiteParameter("@clsbrand_no", DbType.String),
                                             new SQLiteParameter("@clsbrand_no2", DbType.String),
                                             new SQLiteParameter("@clsbrand_no3", DbType.String)};
                    parameters[0].Value = softid;
                    parameters[1].Value = branch_no;
                    parameters[2].Value = DateTimeEx.GetNowDate2 + " 00:00:00.000";
                    parameters[3].Value = DateTimeEx.GetNowDate2 + " 00:00:00.000";
                    parameters[4].Value = DateTimeEx.GetNowLongTime;
                    parameters[5].Value = DateTimeEx.GetNowLongTime;
                    parameters[6].Value = sheet_type;
                    parameters[7].Value = unType;
                    parameters[8].Value = viptype_no ?? string.Empty;
                    parameters[9].Value = clsbrand_no ?? string.Empty;
                    parameters[10].Value = clsbrand_no2 ?? string.Empty;
                    parameters[11].Value = clsbrand_no3 ?? string.Empty;
                    DataTable dt = dbHelperSQL.ExecuteDataTable(strSql.ToString(), parameters);

                    List<promotionModel> promotionModels = new List<promotionModel>();

                    if (dt?.Rows?.Count > 0)
                    {
                        foreach (DataRow dr in dt.Rows)
                        {
                            promotionModels.Add(new promotionModel()
                            {
                                sheet_no = Utils.ToStringEx(dr["sheet_no"]),
                                prc_zk = Utils.ToStringEx(dr["prc_zk"]),
                                prc_zkrate = Utils.ToDecimal(dr["prc_zkrate"]),
                                unit_type = Utils.ToStringEx(dr["unit_type"]),
                                is_integral = Utils.ToIntEx(dr["is_integral"]) == 1,
                                Limit_Type = Utils.ToIntEx(dr["limit_type"]),
                                Limit_Qty = Utils.ToDecimal(dr["limit_qty"]),
                            });
                        }
                    }

                    if (promotionModels.Count > 0)
                    {
                        // Missing prices are derived into the caller's item. Here big_vipprc is
                        // built from sale_prc rather than vip_prc, and unit_factor is not raised
                        // from 0, so a zero factor gives zero big prices.
                        if (item.big_saleprc == 0)
                        {
                            item.big_saleprc = item.sale_prc * item.unit_factor;
                        }
                        if (item.vip_prc == 0)
                        {
                            item.vip_prc = item.sale_prc;
                        }
                        if (item.big_vipprc == 0)
                        {
                            item.big_vipprc = item.sale_prc * item.unit_factor;
                        }

                        promotionModel prm = promotionModels.FirstOrDefault();

                        ret.bResult = true;

                        prc_zkrate = prm.prc_zkrate;
                        prc_zk = prm.prc_zk;

                        // "0" is a fixed price, "1" and "2" are rates on the sale price, and "3"
                        // is a rate on the member price. Other codes leave Price unset.
                        if (prc_zk == "0")
                        {
                            ret.Price = prc_zkrate;
                        }
                        else if (prc_zk == "1" || prc_zk == "2")
                        {
                            ret.Price = unType == "A" ? item.sale_prc * prc_zkrate : item.big_saleprc * prc_zkrate;
                        }
                        else if (prc_zk == "3")
                        {
                            ret.Price = unType == "A" ? item.vip_prc * prc_zkrate : item.big_vipprc * prc_zkrate;
                        }
                        ret.Is_integral = prm.is_integral;
                        ret.SaleSheet_no = prm.sheet_no;
                        ret.Limit_Type = prm.Limit_Type;
                        ret.Limit_Qty = prm.Limit_Qty;
                        foreach (promotionModel p in promotionModels)
                        {
                            if (prm.sheet_no == p.sheet_no)
                            {
                                continue;
                            }

                            prc_zk = p.prc_zk;
                            unit_type = p.unit_type;
                            prc_zkrate = p.prc_zkrate;
                            sheet_no = p.sheet_no;

                            // In this loop "3" is priced against the member price and every other
                            // prc_zk except "0" against sale_prc.
                            if (prc_zk == "0")
                            {
                                min = prc_zkrate;
                            }
                            else if (prc_zk == "3")
                            {
                                min = unType == "A" ? item.vip_prc * prc_zkrate : item.big_vipprc * prc_zkrate;
                            }
                            else
                            {
                                min = unType == "A" ? item.sale_prc * prc_zkrate : item.big_saleprc * prc_zkrate;
                            }
                            if (min < ret.Price)
                            {
                                ret.Price = min;
                                ret.SaleSheet_no = sheet_no;
                                ret.Is_integral = p.is_integral;
                                ret.Limit_Type = p.Limit_Type;
                                ret.Limit_Qty = p.Limit_Qty;
                            }
                        }

                        // The winning row's prc_zk sets SaleType. Only for "1" is Price replaced
                        // by the raw rate, e.g. 0.9 instead of 9, while "0", "2" and "3" keep the
                        // computed price.
                        promotionModel displaybak = promotionModels.Find(p => p.sheet_no == ret.SaleSheet_no);
                        if (displaybak != null)
                        {
                            if (SaleType == "8")
                            {
                                if (displaybak.prc_zk == "0")
                                {
                                    ret.SaleType = SpecCode.LPJGCX;
                                }
                                else if (displaybak.prc_zk == "1")
                                {
                                    ret.Price = displaybak.prc_zkrate;
                                    ret.SaleType = SpecCode.LPZKCX;
                                }
                                else if (displaybak.prc_zk == "2")
                                {
                                    ret.SaleType = SpecCode.LPLSJCX;
                                }
                                else if (displaybak.prc_zk == "3")
                                {
                                    ret.SaleType = SpecCode.LPHYJCX;
                                }
                            }
                            else if (SaleType == "9")
                            {
                                if (displaybak.prc_zk == "0")
                                {
                                    ret.SaleType = SpecCode.PPJGCX;
                                }
                                else if (displaybak.prc_zk == "1")
                                {
                                    ret.Price = displaybak.prc_zkrate;
                                    ret.SaleType = SpecCode.PPZKCX;
                                }
                                else if (displaybak.prc_zk == "2")
                                {
                                    ret.SaleType = SpecCode.PPLSJCX;
                                }
                                else if (displaybak.prc_zk == "3")
                                {
                                    ret.SaleType = SpecCode.PPHYJCX;
                                }
                            }
                            if (SaleType == "10")
                            {
                                if (displaybak.prc_zk == "0")
                                {
                                    ret.SaleType = SpecCode.HSJGCX;
                                }
                                else if (displaybak.prc_zk == "1")
                                {
                                    ret.Price = displaybak.prc_zkrate;
                                    ret.SaleType = SpecCode.HSZKCX;
                                }
                                else if (displaybak.prc_zk == "2")
                                {
                                    ret.SaleType = SpecCode.HSLSJCX;
                                }
                                else if (displaybak.prc_zk == "3")
                                {
                                    ret.SaleType = SpecCode.HSHYJCX;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(DalSalePrice), ex);
            }
            return ret;
        }
        /// <summary>
        /// DataTable version of the category, brand and supplier lookup, used by
        /// GetClssPecPosSalePrice and therefore by GetProSale. It keeps computed prices throughout
        /// and reselects SaleType, points and limits whenever a later row wins.
        /// </summary>
        public SalePriceRet GetClssPecSalePrice(int softid, string branch_no, bi_item item, string unType, string clsbrand_flag = "1", string viptype_no = "")
        {
            SalePriceRet ret = new SalePriceRet() { bResult = false };
            try
            {
                StringBuilder strSql = new StringBuilder();
                var curr_time = DateTime.Now;

                string sheet_no = string.Empty;
                string prc_zk = string.Empty;
                string unit_type = string.Empty;
                string SaleSheet_no = string.Empty;
                decimal prc_zkrate = 0;
                decimal min = 0;
                string sheet_type = "PC";
                string SaleType = "8";
                string clsbrand_no = string.Empty;
                string clsbrand_no2 = string.Empty;
                string clsbrand_no3 = string.Empty;
                using (DbHelperSQLite dbHelperSQL = new DbHelperSQLite(DbOperate.BASE))
                {
                    strSql.Append("select sheet_no,prc_zk,prc_zkrate,unit_type,is_integral,limit_type,limit_qty from pos_specresult");
                    strSql.Append(" where softid=@softid and (branch_no=@branch_no or branch_no='*')");
                    strSql.Append(" and unit_type=@unit_type");
                    strSql.Append(" and display_flag='1'");
                    strSql.Append(" and sheet_type=@sheet_type");
                    strSql.Append(" and start_date<=@start_date and @end_date<=end_date");
                    strSql.Append(" and start_time<=@start_time and @end_time<=end_time");
                    strSql.AppendFormat("  and (SUBSTR(week_str,{0}, 1) = '1' or LENGTH(IFNULL(week_str,''))=0)", GetDayOfWeek());
                    strSql.AppendFormat(" and (LENGTH(IFNULL(month_str,''))=0 or SUBSTR(month_str,{0}, 1) = '1')", Utils.ToIntEx(DateTime.Now.Day));
                    if (string.IsNullOrEmpty(viptype_no))
                        strSql.AppendFormat(" and vip_type='*'", viptype_no);
                    else
                        strSql.Append(" and (vip_type='*' or vip_type='%' or vip_type=@vip_type)");
                    if (clsbrand_flag == "1")
                    {
                        SaleType = "8";
                        string classno = item.cls_no.Length >= 6 ? item.cls_no.Substring(0, 4) : item.cls_no.Substring(0, 2);
                        string pecno = item.cls_no.Length >= 6 ? item.cls_no.Substring(0, 2) : item.cls_no;
                        strSql.Append(" and (clsbrand_no =@clsbrand_no or clsbrand_no =@clsbrand_no2 or clsbrand_no =@clsbrand_no3)  and clsbrand_flag ='1'");
                        clsbrand_no = item.cls_no;
                        clsbrand_no2 = classno;
                        clsbrand_no3 = pecno;
                    }
                    else if (clsbrand_flag == "2")
                    {
                        SaleType = "9";
                        strSql.Append(" and clsbrand_no =@clsbrand_no and clsbrand_flag ='2'");
                        clsbrand_no = item.brand_no;
                    }
                    else if (clsbrand_flag == "3")
                    {
                        SaleType = "10";
                        strSql.Append(" and clsbrand_no =@clsbrand_no and clsbrand_flag ='3'");
                        clsbrand_no = item.sup_no;
                    }
                    SQLiteParameter[] parameters = { new SQLiteParameter("@softid", DbType.Int32),
                                             new SQLiteParameter("@branch_no", DbType.String),
                                             new SQLiteParameter("@start_date", DbType.String),
                                             new SQLiteParameter("@end_date", DbType.String),
                                             new SQLiteParameter("@start_time", DbType.String),
                                             new SQLiteParameter("@end_time", DbType.String),
                                             new SQLiteParameter("@sheet_type", DbType.String),
                                             new SQLiteParameter("@unit_type", DbType.String),
                                             new SQLiteParameter("@vip_type", DbType.String),
                                             new SQLiteParameter("@clsbrand_no", DbType.String),
                                             new SQLiteParameter("@clsbrand_no2", DbType.String),
                                             new SQLiteParameter("@clsbrand_no3", DbType.String)};
                    parameters[0].Value = softid;
                    parameters[1].Value = branch_no;
                    parameters[2].Value = DateTimeEx.GetNowDate2 + " 00:00:00.000";
                    parameters[3].Value = DateTimeEx.GetNowDate2 + " 00:00:00.000";
                    parameters[4].Value = DateTimeEx.GetNowLongTime;
                    parameters[5].Value = DateTimeEx.GetNowLongTime;
                    parameters[6].Value = sheet_type;
                    parameters[7].Value = unType;
                    parameters[8].Value = viptype_no ?? string.Empty;
                    parameters[9].Value = clsbrand_no ?? string.Empty;
                    parameters[10].Value = clsbrand_no2 ?? string.Empty;
                    parameters[11].Value = clsbrand_no3 ?? string.Empty;
                    DataTable dt = dbHelperSQL.ExecuteDataTable(strSql.ToString(), parameters);

                    // When no row matches, nothing is derived into the item and bResult stays
                    // false.
                    if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
                    {
                        if (item.big_saleprc == 0)
                        {
                            item.big_saleprc = item.sale_prc * item.unit_factor;
                        }
                        if (item.vip_prc == 0)
                        {
                            item.vip_prc = item.sale_prc;
                        }
                        if (item.big_vipprc == 0)
                        {
                            item.big_vipprc = item.sale_prc * item.unit_factor;
                        }

                        ret.bResult = true;

                        prc_zkrate = Utils.ToDecimal(dt.Rows[0]["prc_zkrate"]);
                        prc_zk = Utils.ToStringEx(dt.Rows[0]["prc_zk"]);

                        if (prc_zk == "0")
                        {
                            ret.Price = prc_zkrate;
                        }
                        else if (prc_zk == "1" || prc_zk == "2")
                        {
                            ret.Price = unType == "A" ? item.sale_prc * prc_zkrate : item.big_saleprc * prc_zkrate;
                        }
                        else if (prc_zk == "6")
                        {

                            // Code "6" is priced from the first row only: on the sale price
                            // without a member type, on the member price with one. No SaleType
                            // code is assigned for "6", so SaleType keeps its initial value if the
                            // first row carries it.
                            if (Utils.ToStringEx(viptype_no, true) == "")
                            {
                                ret.Price = unType == "A" ? item.sale_prc * prc_zkrate : item.big_saleprc * prc_zkrate;
                            }
                            else
                            {
                                ret.Price = unType == "A" ? item.vip_prc * prc_zkrate : item.big_vipprc * prc_zkrate;
                            }
                        }
                        else if (prc_zk == "3")
                        {
                            ret.Price = unType == "A" ? item.vip_prc * prc_zkrate : item.big_vipprc * prc_zkrate;
                        }
                        ret.Is_integral = Utils.ToIntEx(dt.Rows[0]["Is_integral"]) == 1;
                        // The family chosen by SaleType "8", "9" or "10" maps prc_zk "0" to "3" to
                        // one SpecCode each. The same mapping is repeated below for a later
                        // winning row.
                        if (SaleType == "8")
                        {
                            if (prc_zk == "0")
                            {
                                ret.SaleType = SpecCode.LPJGCX;
                            }
                            else if (prc_zk == "1")
                            {
                                ret.SaleType = SpecCode.LPZKCX;
                            }
                            else if (prc_zk == "2")
                            {
                                ret.SaleType = SpecCode.LPLSJCX;
                            }
                            else if (prc_zk == "3")
                            {
                                ret.SaleType = SpecCode.LPHYJCX;
                            }
                        }
                        else if (SaleType == "9")
                        {
                            if (prc_zk == "0")
                            {
                                ret.SaleType = SpecCode.PPJGCX;
                            }
                            else if (prc_zk == "1")
                            {
                                ret.SaleType = SpecCode.PPZKCX;
                            }
                            else if (prc_zk == "2")
                            {
                                ret.SaleType = SpecCode.PPLSJCX;
                            }
                            else if (prc_zk == "3")
                            {
                                ret.SaleType = SpecCode.PPHYJCX;
                            }
                        }
                        if (SaleType == "10")
                        {
                            if (prc_zk == "0")
                            {
                                ret.SaleType = SpecCode.HSJGCX;
                            }
                            else if (prc_zk == "1")
                            {
                                ret.SaleType = SpecCode.HSZKCX;
                            }
                            else if (prc_zk == "2")
                            {
                                ret.SaleType = SpecCode.HSLSJCX;
                            }
                            else if (prc_zk == "3")
                            {
                                ret.SaleType = SpecCode.HSHYJCX;
                            }
                        }
                        ret.SaleSheet_no = Utils.ToStringEx(dt.Rows[0]["sheet_no"]);

                        ret.Limit_Type = Utils.ToIntEx(dt.Rows[0]["limit_type"]);
                        ret.Limit_Qty = Utils.ToDecimal(dt.Rows[0]["limit_qty"]);

                        for (int i = 1; i < dt.Rows.Count; i++)
                        {
                            prc_zk = Utils.ToStringEx(dt.Rows[i]["prc_zk"]);
                            unit_type = Utils.ToStringEx(dt.Rows[i]["unit_type"]);
                            prc_zkrate = dt.Rows[i]["prc_zkrate"] != null ? Utils.ToDecimal(dt.Rows[i]["prc_zkrate"]) : 0;
                            sheet_no = Utils.ToStringEx(dt.Rows[i]["sheet_no"]);

                            if (prc_zk == "0")
                            {
                                min = prc_zkrate;
                            }
                            else if (prc_zk == "3")
                            {
                                min = unType == "A" ? item.vip_prc * prc_zkrate : item.big_vipprc * prc_zkrate;
                            }
                            else
                            {
                                min = unType == "A" ? item.sale_prc * prc_zkrate : item.big_saleprc * prc_zkrate;
                            }
                            // A later row replaces the result only when it is strictly cheaper.
                            // Comparison rows price "3" against the member price and the others
                            // against sale_prc unless prc_zk is "0".
                            if (min < ret.Price)
                            {
                                ret.Price = min;
                                ret.SaleSheet_no = sheet_no;
                                if (SaleType == "8")
                                {
                                    if (prc_zk == "0")
                                    {
                                        ret.SaleType = SpecCode.LPJGCX;
                                    }
                                    else if (prc_zk == "1")
                                    {
                                        ret.SaleType = SpecCode.LPZKCX;
                                    }
                                    else if (prc_zk == "2")
                                    {
                                        ret.SaleType = SpecCode.LPLSJCX;
                                    }
                                    else if (prc_zk == "3")
                                    {
                                        ret.SaleType = SpecCode.LPHYJCX;
                                    }
                                }
                                else if (SaleType == "9")
                                {
                                    if (prc_zk == "0")
                                    {
                                        ret.SaleType = SpecCode.PPJGCX;
                                    }
                                    else if (prc_zk == "1")
                                    {
                                        ret.SaleType = SpecCode.PPZKCX;
                                    }
                                    else if (prc_zk == "2")
                                    {
                                        ret.SaleType = SpecCode.PPLSJCX;
                                    }
                                    else if (prc_zk == "3")
                                    {
                                        ret.SaleType = SpecCode.PPHYJCX;
                                    }
                                }
                                else if (SaleType == "10")
                                {
                                    if (prc_zk == "0")
                                    {
                                        ret.SaleType = SpecCode.HSJGCX;
                                    }
                                    else if (prc_zk == "1")
                                    {
                                        ret.SaleType = SpecCode.HSZKCX;
                                    }
                                    else if (prc_zk == "2")
                                    {
                                        ret.SaleType = SpecCode.HSLSJCX;
                                    }
                                    else if (prc_zk == "3")
                                    {
                                        ret.SaleType = SpecCode.HSHYJCX;
                                    }
                                }
                                ret.Is_integral = Utils.ToIntEx(dt.Rows[i]["Is_integral"]) == 1;
                                ret.Limit_Type = Utils.ToIntEx(dt.Rows[i]["limit_type"]);
                                ret.Limit_Qty = Utils.ToDecimal(dt.Rows[i]["limit_qty"]);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(DalSalePrice), ex);
            }
            return ret;
        }

        /// <summary>
        /// 读取分类、品牌、供应商促销价格
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="branch_no"></param>
        /// <param name="item"></param>
        /// <param name="unType">A小单位 B大单位</param>
        /// <param name="clsbrand_flag">1分类 2品牌 3供应商</param>
        /// <param name="viptype_no"></param>
        /// <returns></returns>
        public SalePriceRet GetClssPecPosSalePrice(int softid, string branch_no, bi_item item, string unType, string clsbrand_flag = "1", string viptype_no = "")
        {
            // Unit dispatcher for the category, brand and supplier lookup, with the same big-unit
            // rules as GetPosSalePrice. Big-unit rows are tried first, then small-unit rows scaled
            // by unit_factor; a small-unit fallback is refused when limit_type is 1 with a
            // positive limit_qty. unit_factor is not normalised beforehand here, so a zero factor
            // turns a small-unit fallback into 0.
            SalePriceRet ret = new SalePriceRet() { bResult = false };
            try
            {
                if (unType == "A")
                {
                    ret = GetClssPecSalePrice(softid, branch_no, item, unType, clsbrand_flag, viptype_no);
                }
                else if (unType == "B")
                {
                    SalePriceRet ret_bsale = GetClssPecSalePrice(softid, branch_no, item, unType, clsbrand_flag, viptype_no);
                    if (ret_bsale.bResult)
                    {
                        ret = ret_bsale;
                    }

                    else
                    {
                        SalePriceRet ret_asale = GetClssPecSalePrice(softid, branch_no, item, "A", clsbrand_flag, viptype_no);
                        if (ret_asale.bResult)
                        {
                            if (ret_asale.Limit_Type == 1 && ret_asale.Limit_Qty > 0)
                            {
                                return ret;
                            }
                            ret_asale.Price = ret_asale.Price * item.unit_factor;
                            ret = ret_asale;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(DalSalePrice), ex);
            }
            return ret;
        }
        /// <summary>
        /// Quantity-tier ("PE") price for a bought quantity. GetMoreNumSalePriceData returns the
        /// tiers whose threshold more_value is at most qtyValue, largest threshold first, and
        /// MoreNumSalePriceMethod3 prices the first of them. With tiers at 2 and 5 and a quantity
        /// of 4, only the 2 tier is returned; with 6, the 5 tier leads. LessPriceFlag is left
        /// false, so the other tiers are not compared.
        /// </summary>
        public SalePriceRet GetMoreNumSalePrice3(int softid, string branch_no, bi_item item, string unit, decimal qtyValue)
        {
            SalePriceRet ret = new SalePriceRet() { bResult = false };
            try
            {
                DataTable dt = GetMoreNumSalePriceData(qtyValue, softid, branch_no, item, unit);
                if (dt?.Rows?.Count > 0)
                {
                    MoreNumSalePriceMethod3(ret, dt, item, unit, "A0");
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(DalSalePrice), ex);
            }
            return ret;
        }
        /// <summary>
        /// Same as GetMoreNumSalePrice3, but priced by MoreNumSalePriceMethod, which reads the
        /// DataTable directly and does not swap in the raw rate.
        /// </summary>
        public SalePriceRet GetMoreNumSalePrice(int softid, string branch_no, bi_item item, string unit, decimal qtyValue)
        {
            SalePriceRet ret = new SalePriceRet() { bResult = false };
            try
            {
                DataTable dt = GetMoreNumSalePriceData(qtyValue, softid, branch_no, item, unit);
                if (dt?.Rows?.Count > 0)
                {
                    MoreNumSalePriceMethod(ret, dt, item, unit, "A0");
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(DalSalePrice), ex);
            }
            return ret;
        }

        /// <summary>
        /// 多件多折
        /// </summary>
        /// <param name="ret"></param>
        /// <param name="dt"></param>
        /// <param name="item"></param>
        /// <param name="unType"></param>
        /// <param name="spec_type"></param>
        /// <param name="LessPriceFlag"></param>
        public void MoreNumSalePriceMethod3(SalePriceRet ret, DataTable dt, bi_item item, string unType, string spec_type, bool LessPriceFlag = false)
        {

            // Prices a quantity tier into the caller's ret, where the first row (the highest
            // threshold reached) sets the price. prc_zk "0" is a fixed price, "1" and "2" are
            // rates on the sale price, and "3", "4" and "5" are rates on member price 1, 2 and 3.
            // With LessPriceFlag set, the remaining rows may undercut it.
            try
            {
                List<promotionModel> promotionModels = new List<promotionModel>();

                if (dt?.Rows?.Count > 0)
                {
                    // Only the big sale price and member price 1 with its big form are derived
                    // into the item. vip_prc2, vip_prc3 and their big forms are used as stored, so
                    // a zero member price 2 or 3 gives a price of 0.
                    if (item.big_saleprc == 0)
                    {
                        item.big_saleprc = item.sale_prc * item.unit_factor;
                    }
                    if (item.vip_prc == 0)
                    {
                        item.vip_prc = item.sale_prc;
                    }
                    if (item.big_vipprc == 0)
                    {
                        item.big_vipprc = item.sale_prc * item.unit_factor;
                    }

                    foreach (DataRow dr in dt.Rows)
                    {
                        promotionModels.Add(new promotionModel()
                        {
                            sheet_no = Utils.ToStringEx(dr["sheet_no"]),
                            prc_zk = Utils.ToStringEx(dr["prc_zk"]),
                            prc_zkrate = Utils.ToDecimal(dr["prc_zkrate"]),
                            unit_type = Utils.ToStringEx(dr["unit_type"]),
                            is_integral = Utils.ToIntEx(dr["is_integral"]) == 1,
                            more_value = Utils.ToDecimal(dr["more_value"])
                        });
                    }
                }

                if (promotionModels.Count > 0)
                {

                    promotionModel prm = promotionModels.FirstOrDefault();


                    // bResult becomes true once any tier row exists, even when its prc_zk is
                    // outside "0" to "5" and Price is left unset.
                    ret.bResult = true;

                    decimal prc_zkrate = prm.prc_zkrate;
                    string prc_zk = prm.prc_zk;
                    if (prc_zk == "0")
                    {
                        ret.Price = prc_zkrate;
                        ret.SaleType = SpecCode.LDCYTJ;
                    }
                    else if (prc_zk == "1" || prc_zk == "2")
                    {
                        ret.Price = unType == "A" ? item.sale_prc * prc_zkrate : item.big_saleprc * prc_zkrate;

                        if (prc_zk == "1")
                        {
                            ret.SaleType = SpecCode.LDCYZK;
                        }
                        else if (prc_zk == "2")
                        {
                            ret.SaleType = SpecCode.LDCYLSZK;
                        }

                    }
                    else if (prc_zk == "3")
                    {
                        ret.Price = unType == "A" ? item.vip_prc * prc_zkrate : item.big_vipprc * prc_zkrate;
                        ret.SaleType = SpecCode.LDCYHYZK;

                    }
                    else if (prc_zk == "4")
                    {
                        ret.Price = unType == "A" ? item.vip_prc2 * prc_zkrate : item.big_vipprc2 * prc_zkrate;
                        ret.SaleType = SpecCode.LDCYHY2ZK;

                    }
                    else if (prc_zk == "5")
                    {
                        ret.Price = unType == "A" ? item.vip_prc3 * prc_zkrate : item.big_vipprc3 * prc_zkrate;
                        ret.SaleType = SpecCode.LDCYHY3ZK;
                    }

                    ret.Is_integral = prm.is_integral;
                    ret.SaleSheet_no = prm.sheet_no;

                    #region 多件多折与整单比较：整合
                    if (LessPriceFlag)
                    {
                        string specSaleType2 = string.Empty;
                        string promotionUnitType = string.Empty;

                        decimal withOutPrice = 0;
                        // When comparing, every row other than "0" is priced as a rate on the sale
                        // price, whatever its code, and a row wins only if strictly cheaper; its
                        // SaleType and points flag come with it. With a "1" tier at 0.9 and a "0"
                        // tier at 8 on sale_prc 10, the fixed 8 beats 9.
                        foreach (promotionModel p in promotionModels)
                        {
                            if (p.sheet_no == ret.SaleSheet_no)
                            {
                                continue;
                            }

                            prc_zk = p.prc_zk;
                            promotionUnitType = p.unit_type;
                            prc_zkrate = p.prc_zkrate;
                            specSaleType2 = p.sheet_no;

                            if (prc_zk == "0")
                            {
                                withOutPrice = prc_zkrate;
                            }
                            else
                            {
                                withOutPrice = unType == "A" ? item.sale_prc * prc_zkrate : item.big_saleprc * prc_zkrate;
                            }
                            if (withOutPrice < ret.Price)
                            {
                                ret.Price = withOutPrice;
                                ret.SaleSheet_no = specSaleType2;
                                if (prc_zk == "0")
                                {
                                    ret.SaleType = SpecCode.LDCYTJ;
                                }
                                else if (prc_zk == "1")
                                {
                                    ret.SaleType = SpecCode.LDCYZK;
                                }
                                else if (prc_zk == "2")
                                {
                                    ret.SaleType = SpecCode.LDCYLSZK;
                                }
                                else if (prc_zk == "3")
                                {
                                    ret.SaleType = SpecCode.LDCYHYZK;
                                }
                                else if (prc_zk == "4")
                                {
                                    ret.SaleType = SpecCode.LDCYHY2ZK;
                                }
                                else if (prc_zk == "5")
                                {
                                    ret.SaleType = SpecCode.LDCYHY3ZK;
                                }
                                ret.Is_integral = p.is_integral;
                            }
                        }

                        // If the winner is a plain sale-price rate (LDCYZK), Price becomes that
                        // row's raw rate, e.g. 0.9 rather than 9.
                        promotionModel displaybak = promotionModels.Find(p => p.sheet_no == ret.SaleSheet_no);

                        if (displaybak != null)
                        {
                            if (ret.SaleType == SpecCode.LDCYZK)
                            {
                                ret.Price = displaybak.prc_zkrate;
                            }
                        }
                    }
                    #endregion
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(DalSalePrice), ex);
            }
        }

        /// <summary>
        /// DataTable version of MoreNumSalePriceMethod3 with the same codes and comparison. The
        /// winner keeps its computed price, sheet number and points flag. ret is filled in place,
        /// and the callers shown pass a fresh result with bResult false.
        /// </summary>
        public void MoreNumSalePriceMethod(SalePriceRet ret, DataTable dt, bi_item item, string unType, string spec_type, bool LessPriceFlag = false)
        {
            try
            {
                if (dt?.Rows?.Count > 0)
                {
                    if (item.big_saleprc == 0)
                    {
                        item.big_saleprc = item.sale_prc * item.unit_factor;
                    }
                    if (item.vip_prc == 0)
                    {
                        item.vip_prc = item.sale_prc;
                    }
                    if (item.big_vipprc == 0)
                    {
                        item.big_vipprc = item.sale_prc * item.unit_factor;
                    }

                    ret.bResult = true;

                    decimal prc_zkrate = Utils.ToDecimal(dt.Rows[0]["prc_zkrate"]);
                    string prc_zk = Utils.ToStringEx(dt.Rows[0]["prc_zk"]);
                    if (prc_zk == "0")
                    {
                        ret.Price = prc_zkrate;
                        ret.SaleType = SpecCode.LDCYTJ;
                    }
                    else if (prc_zk == "1" || prc_zk == "2")
                    {
                        ret.Price = unType == "A" ? item.sale_prc * prc_zkrate : item.big_saleprc * prc_zkrate;

                        if (prc_zk == "1")
                        {
                            ret.SaleType = SpecCode.LDCYZK;
                        }
                        else if (prc_zk == "2")
                        {
                            ret.SaleType = SpecCode.LDCYLSZK;
                        }

                    }
                    else if (prc_zk == "3")
                    {
                        ret.Price = unType == "A" ? item.vip_prc * prc_zkrate : item.big_vipprc * prc_zkrate;
                        ret.SaleType = SpecCode.LDCYHYZK;

                    }
                    else if (prc_zk == "4")
                    {
                        ret.Price = unType == "A" ? item.vip_prc2 * prc_zkrate : item.big_vipprc2 * prc_zkrate;
                        ret.SaleType = SpecCode.LDCYHY2ZK;

                    }
                    else if (prc_zk == "5")
                    {
                        ret.Price = unType == "A" ? item.vip_prc3 * prc_zkrate : item.big_vipprc3 * prc_zkrate;
                        ret.SaleType = SpecCode.LDCYHY3ZK;
                    }

                    ret.Is_integral = Utils.ToIntEx(dt.Rows[0]["Is_integral"]) == 1;
                    ret.SaleSheet_no = Utils.ToStringEx(dt.Rows[0]["sheet_no"]);

                    #region 多件多折与整单比较：整合
                    if (LessPriceFlag)
                    {
                        string specSaleType2 = string.Empty;
                        string promotionUnitType = string.Empty;

                        decimal withOutPrice = 0;
                        for (int i = 1; i < dt.Rows.Count; i++)
                        {
                            prc_zk = Utils.ToStringEx(dt.Rows[i]["prc_zk"]);
                            promotionUnitType = Utils.ToStringEx(dt.Rows[i]["unit_type"]);
                            prc_zkrate = dt.Rows[i]["prc_zkrate"] != null ? Utils.ToDecimal(dt.Rows[i]["prc_zkrate"]) : 0;
                            specSaleType2 = Utils.ToStringEx(dt.Rows[i]["sheet_no"]);

                            if (prc_zk == "0")
                            {
                                withOutPrice = prc_zkrate;
                            }
                            else
                            {
                                withOutPrice = unType == "A" ? item.sale_prc * prc_zkrate : item.big_saleprc * prc_zkrate;
                            }
                            if (withOutPrice < ret.Price)
                            {
                                ret.Price = withOutPrice;
                                ret.SaleSheet_no = specSaleType2;
                                if (prc_zk == "0")
                                {
                                    ret.SaleType = SpecCode.LDCYTJ;
                                }
                                else if (prc_zk == "1")
                                {
                                    ret.SaleType = SpecCode.LDCYZK;
                                }
                                else if (prc_zk == "2")
                                {
                                    ret.SaleType = SpecCode.LDCYLSZK;
                                }
                                else if (prc_zk == "3")
                                {
                                    ret.SaleType = SpecCode.LDCYHYZK;
                                }
                                else if (prc_zk == "4")
                                {
                                    ret.SaleType = SpecCode.LDCYHY2ZK;
                                }
                                else if (prc_zk == "5")
                                {
                                    ret.SaleType = SpecCode.LDCYHY3ZK;
                                }
                                ret.Is_integral = Utils.ToIntEx(dt.Rows[i]["Is_integral"]) == 1;
                            }
                        }
                    }
                    #endregion
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(DalSalePrice), ex);
            }
        }

        /// <summary>
        /// Builds the tier query for one item and unit: active "PE" rows for this branch or '*',
        /// current by date, time and day of month, with more_value not above the quantity, highest
        /// threshold first. There is no weekday or member-type filter. Errors are not caught here;
        /// the GetMoreNumSalePrice methods catch them.
        /// </summary>
        public DataTable GetMoreNumSalePriceData(decimal qtyValue, int softid, string branch_no, bi_item item, string unit)
        {
            using (DbHelperSQLite dbHelperSQL = new DbHelperSQLite(DbOperate.BASE))
            {
                StringBuilder strSql = new StringBuilder();
                string sheetType = "PE";
                strSql.Append("select sheet_no,prc_zk,prc_zkrate,unit_type,is_integral,more_value from pos_specresult");
                strSql.Append(" where softid=@softid and (branch_no=@branch_no or branch_no='*')");
                strSql.Append(" and sheet_type=@sheet_type");
                strSql.AppendFormat(" and start_date<=@start_date and @end_date<=end_date");
                strSql.AppendFormat(" and start_time<=@start_time and @end_time<=end_time");
                strSql.AppendFormat(" and display_flag='1'");
                strSql.AppendFormat(" and item_id = @item_id ", item.item_id);
                strSql.AppendFormat(" and unit_type=@unit_type");
                strSql.AppendFormat(" and more_value<=@item_num");
                strSql.AppendFormat(" and (LENGTH(IFNULL(month_str,''))=0 or SUBSTR(month_str,{0}, 1) = '1')", Utils.ToIntEx(DateTime.Now.Day));
                strSql.AppendFormat(" Order by more_value desc");
                SQLiteParameter[] parameters = { new SQLiteParameter("@softid",DbType.Int32),
                                             new SQLiteParameter("@branch_no",DbType.String),
                                             new SQLiteParameter("@start_date",DbType.String),
                                             new SQLiteParameter("@end_date",DbType.String),
                                             new SQLiteParameter("@start_time",DbType.String),
                                             new SQLiteParameter("@end_time",DbType.String),
                                             new SQLiteParameter("@sheet_type",DbType.String),
                                             new SQLiteParameter("@unit_type",DbType.String),
                                             new SQLiteParameter("@item_num",DbType.Decimal),
                                             new SQLiteParameter("@item_id",DbType.Int32)};
                parameters[0].Value = softid;
                parameters[1].Value = branch_no;
                parameters[2].Value = DateTimeEx.GetNowDate2 + " 00:00:00.000";
                parameters[3].Value = DateTimeEx.GetNowDate2 + " 00:00:00.000";
                parameters[4].Value = DateTimeEx.GetNowLongTime;
                parameters[5].Value = DateTimeEx.GetNowLongTime;
                parameters[6].Value = sheetType;
                parameters[7].Value = unit;
                parameters[8].Value = qtyValue;
                parameters[9].Value = item.item_id;
                return dbHelperSQL.ExecuteDataTable(strSql.ToString(), parameters);
            }
        }
        /// <summary>
        /// Returns the same rows as GetMoreNumSalePriceData without the quantity limit, so every
        /// current tier for the item and unit comes back, largest threshold first. Errors reach the
        /// caller.
        /// </summary>
        public DataTable GetIsExitMoreNumSalePrice(int softid, string branch_no, bi_item item, string unit)
        {
            using (DbHelperSQLite dbHelperSQL = new DbHelperSQLite(DbOperate.BASE))
            {
                StringBuilder strSql = new StringBuilder();
                string sheetType = "PE";
                strSql.Append("select sheet_no,prc_zk,prc_zkrate,unit_type,is_integral,more_value from pos_specresult");
                strSql.Append(" where softid=@softid and (branch_no=@branch_no or branch_no='*')");
                strSql.Append(" and sheet_type=@sheet_type");
                strSql.AppendFormat(" and start_date<=@start_date and @end_date<=end_date");
                strSql.AppendFormat(" and start_time<=@start_time and @end_time<=end_time");
                strSql.AppendFormat(" and display_flag='1'");
                strSql.AppendFormat(" and item_id = @item_id ", item.item_id);
                strSql.AppendFormat(" and unit_type=@unit_type");
                strSql.AppendFormat(" and (LENGTH(IFNULL(month_str,''))=0 or SUBSTR(month_str,{0}, 1) = '1')", Utils.ToIntEx(DateTime.Now.Day));
                strSql.AppendFormat(" Order by more_value desc");
                SQLiteParameter[] parameters = { new SQLiteParameter("@softid",DbType.Int32),
                                             new SQLiteParameter("@branch_no",DbType.String),
                                             new SQLiteParameter("@start_date",DbType.String),
                                             new SQLiteParameter("@end_date",DbType.String),
                                             new SQLiteParameter("@start_time",DbType.String),
                                             new SQLiteParameter("@end_time",DbType.String),
                                             new SQLiteParameter("@sheet_type",DbType.String),
                                             new SQLiteParameter("@unit_type",DbType.String),
                                             new SQLiteParameter("@item_id",DbType.Int32)};
                parameters[0].Value = softid;
                parameters[1].Value = branch_no;
                parameters[2].Value = DateTimeEx.GetNowDate2 + " 00:00:00.000";
                parameters[3].Value = DateTimeEx.GetNowDate2 + " 00:00:00.000";
                parameters[4].Value = DateTimeEx.GetNowLongTime;
                parameters[5].Value = DateTimeEx.GetNowLongTime;
                parameters[6].Value = sheetType;
                parameters[7].Value = unit;
                parameters[8].Value = item.item_id;
                return dbHelperSQL.ExecuteDataTable(strSql.ToString(), parameters);
            }
        }
        /// <summary>
        /// Gift lines of one promotion sheet: give type, item, added amount and gift amount or
        /// quantity, grouped by give_type and then in sheet_sort order. No date or branch filter
        /// applies; the sheet number alone selects them.
        /// </summary>
        public DataTable GetMoreAddGiveData(int softid, string sheetNo)
        {
            using (DbHelperSQLite dbHelperSQL = new DbHelperSQLite(DbOperate.BASE))
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select give_type,item_id,add_amt,give_amtqty from pos_specresult_give");
                strSql.Append(" where softid=@softid ");
                strSql.Append(" and sheet_no=@sheet_no ");
                strSql.Append(" Order by give_type,sheet_sort ");
                SQLiteParameter[] parameters = { new SQLiteParameter("@softid",DbType.Int32),
                                             new SQLiteParameter("@sheet_no", DbType.String)};
                parameters[0].Value = softid;
                parameters[1].Value = sheetNo;
                return dbHelperSQL.ExecuteDataTable(strSql.ToString(), parameters);
            }
        }
        /// <summary>
        /// Detail lines of one pos_moreadd sheet in sheet_sort order, each giving an item id or a
        /// category or brand code. Like the gift query, it is keyed by sheet number only.
        /// </summary>
        public DataTable GetMoreAddDetailData(int softid, string sheetNo)
        {
            using (DbHelperSQLite dbHelperSQL = new DbHelperSQLite(DbOperate.BASE))
            {
                StringBuilder strSql = new StringBuilder();

                strSql.Append("select sheet_sort,item_id,clsbrand_no from pos_moreadd_detail");
                strSql.Append(" where softid=@softid ");
                strSql.Append(" and sheet_no=@sheet_no ");
                strSql.Append(" Order by sheet_sort asc");
                SQLiteParameter[] parameters = { new SQLiteParameter("@softid", DbType.Int32),
                                             new SQLiteParameter("@sheet_no", DbType.String)};
                parameters[0].Value = softid;
                parameters[1].Value = sheetNo;
                return dbHelperSQL.ExecuteDataTable(strSql.ToString(), parameters);
            }
        }
        /// <summary>
        /// Active "PY" and "PX" sheets for this branch or '*', current by date, time, weekday and
        /// day of month and open to this member type, with the newest last_date first. Each row
        /// carries its selection quantity, threshold, rate and flags, and errors reach the caller.
        /// </summary>
        public DataTable GetMoreAddData(int softid, string branch_no, string viptype_no = "")
        {
            using (DbHelperSQLite dbHelperSQL = new DbHelperSQLite(DbOperate.BASE))
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select sheet_no,sheet_sort,sheet_type,prc_zkrate,unit_type,is_integral,clsbrand_flag,more_value,sel_qty,vip_type,dou_flag from pos_specresult");
                strSql.Append(" where softid=@softid and (branch_no=@branch_no or branch_no='*')");
                strSql.Append(" and (sheet_type='PY' or sheet_type='PX')");
                strSql.AppendFormat(" and start_date<=@start_date and @end_date<=end_date");
                strSql.AppendFormat(" and start_time<=@start_time and @end_time<=end_time");
                strSql.AppendFormat(" and display_flag='1'");
                if (string.IsNullOrEmpty(viptype_no))
                    strSql.AppendFormat(" and vip_type='*'", viptype_no);
                else
                    strSql.Append(" and (vip_type='*' or vip_type='%' or vip_type=@vip_type)");
                strSql.AppendFormat("  and (SUBSTR(week_str,{0}, 1) = '1' or LENGTH(IFNULL(week_str,''))=0)", GetDayOfWeek());
                strSql.AppendFormat(" and (LENGTH(IFNULL(month_str,''))=0 or SUBSTR(month_str,{0}, 1) = '1')", Utils.ToIntEx(DateTime.Now.Day));
                strSql.AppendFormat("Order by last_date desc");
                SQLiteParameter[] parameters = { new SQLiteParameter("@softid",DbType.Int32),
                                             new SQLiteParameter("@branch_no",DbType.String),
                                             new SQLiteParameter("@start_date",DbType.String),
                                             new SQLiteParameter("@end_date",DbType.String),
                                             new SQLiteParameter("@start_time",DbType.String),
                                             new SQLiteParameter("@end_time",DbType.String),
                                             new SQLiteParameter("@vip_type",DbType.String)};
                parameters[0].Value = softid;
                parameters[1].Value = branch_no;
                parameters[2].Value = DateTimeEx.GetNowDate2 + " 00:00:00.000";
                parameters[3].Value = DateTimeEx.GetNowDate2 + " 00:00:00.000";
                parameters[4].Value = DateTimeEx.GetNowLongTime;
                parameters[5].Value = DateTimeEx.GetNowLongTime;
                parameters[6].Value = viptype_no ?? string.Empty;

                return dbHelperSQL.ExecuteDataTable(strSql.ToString(), parameters);
            }
        }

        /// <summary>
        /// 买赠
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="branch_no"></param>
        /// <param name="viptype_no"></param>
        /// <returns></returns>
        public SpecGiveResult GetPosSaleSpecGive(int softid, string branch_no, string viptype_no = "")
        {
            // Loads all active buy-and-get ("PG") sheets for small units, newest first, and for
            // each one runs a second query for its gift lines. Every sheet becomes an EvenGive
            // with its threshold, target item or category/brand code and points flag. Sheets
            // without gift lines are still listed with an empty gList. bResult turns true only
            // when some sheet has at least one gift line.
            SpecGiveResult ret = new SpecGiveResult() { bResult = false };
            try
            {
                StringBuilder strSql = new StringBuilder();
                var curr_time = DateTime.Now;
                string sheet_no = string.Empty;
                string sheet_type = "PG";
                string clsbrand_flag = string.Empty;
                using (DbHelperSQLite dbHelperSQL = new DbHelperSQLite(DbOperate.BASE))
                {
                    strSql.Append("select sheet_no,prc_zk,prc_zkrate,unit_type,is_integral,clsbrand_flag,more_value,item_id,clsbrand_no from pos_specresult");
                    strSql.Append(" where softid=@softid and (branch_no=@branch_no or branch_no='*')");
                    strSql.Append(" and display_flag='1' and unit_type='A'");
                    strSql.Append(" and sheet_type=@sheet_type");
                    strSql.AppendFormat(" and start_date<=@start_date and @end_date<=end_date");
                    strSql.AppendFormat(" and start_time<=@start_time and @end_time<=end_time");
                    strSql.AppendFormat("  and (SUBSTR(week_str,{0}, 1) = '1' or LENGTH(IFNULL(week_str,''))=0)", GetDayOfWeek());
                    strSql.AppendFormat(" and (LENGTH(IFNULL(month_str,''))=0 or SUBSTR(month_str,{0}, 1) = '1')", Utils.ToIntEx(DateTime.Now.Day));
                    if (string.IsNullOrEmpty(viptype_no))
                        strSql.AppendFormat(" and vip_type='*'", viptype_no);
                    else
                        strSql.Append(" and (vip_type='*' or vip_type='%' or vip_type=@vip_type)");
                    strSql.AppendFormat("Order by last_date desc");
                    SQLiteParameter[] parameters = { new SQLiteParameter("@softid",DbType.Int32),
                                             new SQLiteParameter("@branch_no",DbType.String),
                                             new SQLiteParameter("@start_date",DbType.String),
                                             new SQLiteParameter("@end_date",DbType.String),
                                             new SQLiteParameter("@start_time",DbType.String),
                                             new SQLiteParameter("@end_time",DbType.String),
                                             new SQLiteParameter("@sheet_type", DbType.String),
                                             new SQLiteParameter("@vip_type", DbType.String)};
                    parameters[0].Value = softid;
                    parameters[1].Value = branch_no;
                    parameters[2].Value = DateTimeEx.GetNowDate2 + " 00:00:00.000";
                    parameters[3].Value = DateTimeEx.GetNowDate2 + " 00:00:00.000";
                    parameters[4].Value = DateTimeEx.GetNowLongTime;
                    parameters[5].Value = DateTimeEx.GetNowLongTime;
                    parameters[6].Value = sheet_type;
                    parameters[7].Value = viptype_no ?? string.Empty;
                    DataTable dt = dbHelperSQL.ExecuteDataTable(strSql.ToString(), parameters);
                    if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
                    {
                        List<EvenGive> list = new List<EvenGive>();
                        EvenGive model = null;
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            model = new EvenGive();
                            model.gList = new List<pos_specresult_give>();
                            clsbrand_flag = Utils.ToStringEx(dt.Rows[i]["clsbrand_flag"]);
                            string sheetNo = Utils.ToStringEx(dt.Rows[i]["sheet_no"]);
                            // Runs one extra query per sheet, reusing the open helper; the gift
                            // lines come back in sheet_sort order.
                            string giveStrSql = "select give_type,item_id,add_amt,give_amtqty from pos_specresult_give where sheet_no=@sheet_no and softid=@softid  ORDER BY sheet_sort asc ;";
                            SQLiteParameter[] giveParameters = { new SQLiteParameter("@sheet_no", DbType.String),
                                                     new SQLiteParameter("@softid", DbType.Int32)};
                            giveParameters[0].Value = sheetNo ?? string.Empty;
                            giveParameters[1].Value = softid;
                            DataTable dtGive = dbHelperSQL.ExecuteDataTable(giveStrSql, giveParameters);

                            model.sheet_no = sheetNo;
                            model.clsbrand_flag = clsbrand_flag;
                            model.moreValue = Utils.ToDecimal(dt.Rows[i]["more_value"]);
                            model.item_id = Utils.ToIntEx(dt.Rows[i]["item_id"]);
                            model.clsbrand_no = Utils.ToStringEx(dt.Rows[i]["clsbrand_no"]);
                            model.IsIntegral = Utils.ToIntEx(dt.Rows[i]["is_integral"]) == 1;
                            if (dtGive != null && dtGive.Rows != null && dtGive.Rows.Count > 0)
                            {
                                List<pos_specresult_give> list_give = new List<pos_specresult_give>();
                                ret.bResult = true;
                                for (int j = 0; j < dtGive.Rows.Count; j++)
                                {
                                    pos_specresult_give giveModel = new pos_specresult_give();
                                    giveModel.gGive_type = Utils.ToStringEx(dtGive.Rows[j]["give_type"]);
                                    giveModel.gGive_Itemid = Utils.ToIntEx(dtGive.Rows[j]["item_id"]);
                                    giveModel.gAddAmt = Utils.ToDecimal(dtGive.Rows[j]["add_amt"]);
                                    giveModel.gGive_amtqty = Utils.ToDecimal(dtGive.Rows[j]["give_amtqty"]);
                                    list_give.Add(giveModel);
                                }
                                model.gList.AddRange(list_give);
                            }
                            list.Add(model);
                        }
                        ret.EvevGiveList = list;
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(DalSalePrice), ex);
            }
            return ret;
        }

        /// <summary>
        /// A个商品买A个商品打折
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="branch_no"></param>
        /// <param name="viptype_no"></param>
        /// <returns></returns>
        public SpecGiveResult GetPosSaleSpecAGiveA(int softid, string branch_no, string viptype_no = "")
        {
            // Same shape as GetPosSaleSpecGive for "PH" sheets, except that each sheet's gift
            // lines are also filtered by the sheet row's item_id. Only discount lines for that
            // same item are attached.
            SpecGiveResult ret = new SpecGiveResult() { bResult = false };
            try
            {
                StringBuilder strSql = new StringBuilder();
                var curr_time = DateTime.Now;
                string sheet_no = string.Empty;
                string sheet_type = "PH";
                string clsbrand_flag = string.Empty;
                using (DbHelperSQLite dbHelperSQL = new DbHelperSQLite(DbOperate.BASE))
                {
                    strSql.Append("select sheet_no,prc_zk,prc_zkrate,unit_type,is_integral,clsbrand_flag,more_value,item_id,clsbrand_no from pos_specresult");
                    strSql.Append(" where softid=@softid and (branch_no=@branch_no or branch_no='*')");
                    strSql.Append(" and display_flag='1' and unit_type='A'");
                    strSql.Append(" and sheet_type=@sheet_type");
                    strSql.AppendFormat(" and start_date<=@start_date and @end_date<=end_date");
                    strSql.AppendFormat(" and start_time<=@start_time and @end_time<=end_time");
                    strSql.AppendFormat("  and (SUBSTR(week_str,{0}, 1) = '1' or LENGTH(IFNULL(week_str,''))=0)", GetDayOfWeek());
                    strSql.AppendFormat(" and (LENGTH(IFNULL(month_str,''))=0 or SUBSTR(month_str,{0}, 1) = '1')", Utils.ToIntEx(DateTime.Now.Day));
                    if (string.IsNullOrEmpty(viptype_no))
                        strSql.AppendFormat(" and vip_type='*'");
                    else
                        strSql.Append(" and (vip_type='*' or vip_type='%' or vip_type=@vip_type)");
                    strSql.AppendFormat("Order by last_date desc");
                    SQLiteParameter[] parameters = { new SQLiteParameter("@softid",DbType.Int32),
                                             new SQLiteParameter("@branch_no",DbType.String),
                                             new SQLiteParameter("@start_date",DbType.String),
                                             new SQLiteParameter("@end_date",DbType.String),
                                             new SQLiteParameter("@start_time",DbType.String),
                                             new SQLiteParameter("@end_time",DbType.String),
                                             new SQLiteParameter("@sheet_type", DbType.String),
                                             new SQLiteParameter("@vip_type", DbType.String)};
                    parameters[0].Value = softid;
                    parameters[1].Value = branch_no;
                    parameters[2].Value = DateTimeEx.GetNowDate2 + " 00:00:00.000";
                    parameters[3].Value = DateTimeEx.GetNowDate2 + " 00:00:00.000";
                    parameters[4].Value = DateTimeEx.GetNowLongTime;
                    parameters[5].Value = DateTimeEx.GetNowLongTime;
                    parameters[6].Value = sheet_type;
                    parameters[7].Value = viptype_no ?? string.Empty;
                    DataTable dt = dbHelperSQL.ExecuteDataTable(strSql.ToString(), parameters);
                    if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
                    {
                        List<EvenGive> list = new List<EvenGive>();
                        EvenGive model = null;
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            model = new EvenGive();
                            model.gList = new List<pos_specresult_give>();
                            clsbrand_flag = Utils.ToStringEx(dt.Rows[i]["clsbrand_flag"]);
                            string sheetNo = Utils.ToStringEx(dt.Rows[i]["sheet_no"]);
                            string itemId = Utils.ToStringEx(dt.Rows[i]["item_id"]);
                            string giveStrSql = "select give_type,item_id,add_amt,give_amtqty from pos_specresult_give where sheet_no=@sheet_no and softid=@softid AND item_id=@item_id  ORDER BY sheet_sort asc ;";
                            SQLiteParameter[] giveParameters = { new SQLiteParameter("@sheet_no", DbType.String),
                                                     new SQLiteParameter("@softid", DbType.Int32),
                                                     new SQLiteParameter("@item_id", DbType.Int32)};
                            giveParameters[0].Value = sheetNo ?? string.Empty;
                            giveParameters[1].Value = softid;
                            giveParameters[2].Value = Utils.ToIntEx(itemId);
                            DataTable dtGive = dbHelperSQL.ExecuteDataTable(giveStrSql, giveParameters);

                            model.sheet_no = sheetNo;
                            model.clsbrand_flag = clsbrand_flag;
                            model.moreValue = Utils.ToDecimal(dt.Rows[i]["more_value"]);
                            model.item_id = Utils.ToIntEx(dt.Rows[i]["item_id"]);
                            model.clsbrand_no = Utils.ToStringEx(dt.Rows[i]["clsbrand_no"]);
                            model.IsIntegral = Utils.ToIntEx(dt.Rows[i]["is_integral"]) == 1;
                            if (dtGive != null && dtGive.Rows != null && dtGive.Rows.Count > 0)
                            {
                                List<pos_specresult_give> list_give = new List<pos_specresult_give>();
                                ret.bResult = true;
                                for (int j = 0; j < dtGive.Rows.Count; j++)
                                {
                                    pos_specresult_give giveModel = new pos_specresult_give();
                                    giveModel.gGive_type = Utils.ToStringEx(dtGive.Rows[j]["give_type"]);
                                    giveModel.gGive_Itemid = Utils.ToIntEx(dtGive.Rows[j]["item_id"]);
                                    giveModel.gAddAmt = Utils.ToDecimal(dtGive.Rows[j]["add_amt"]);
                                    giveModel.gGive_amtqty = Utils.ToDecimal(dtGive.Rows[j]["give_amtqty"]);
                                    list_give.Add(giveModel);
                                }
                                model.gList.AddRange(list_give);
                            }
                            list.Add(model);
                        }
                        ret.EvevGiveList = list;
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(DalSalePrice), ex);
            }
            return ret;
        }

        /// <summary>
        /// 特殊处理 返回记录 xy
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="branch_no"></param>
        /// <param name="viptype_no"></param>
        /// <returns></returns>
        public DataTable GetSpecX_Y(int softid, string branch_no, string viptype_no = "")
        {
            // Active "XY" sheets for this branch or '*', filtered like GetMoreAddData by date,
            // time, weekday, day of month and member type, newest first. The raw rows go back to
            // the caller, and errors reach the caller.
            using (DbHelperSQLite dbHelperSQL = new DbHelperSQLite(DbOperate.BASE))
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select sheet_no,sheet_sort,sheet_type,prc_zkrate,unit_type,is_integral,clsbrand_flag,clsbrand_no,more_value,sel_qty,vip_type from pos_specresult");
                strSql.Append(" where softid=@softid and (branch_no=@branch_no or branch_no='*')");
                strSql.Append(" and sheet_type='XY'");
                strSql.AppendFormat(" and start_date<=@start_date and @end_date<=end_date");
                strSql.AppendFormat(" and start_time<=@start_time and @end_time<=end_time");
                strSql.AppendFormat(" and display_flag='1'");
                if (string.IsNullOrEmpty(viptype_no))
                    strSql.AppendFormat(" and vip_type='*'", viptype_no);
                else
                    strSql.Append(" and (vip_type='*' or vip_type='%' or vip_type=@vip_type)");
                strSql.AppendFormat("  and (SUBSTR(week_str,{0}, 1) = '1' or LENGTH(IFNULL(week_str,''))=0)", GetDayOfWeek());
                strSql.AppendFormat(" and (LENGTH(IFNULL(month_str,''))=0 or SUBSTR(month_str,{0}, 1) = '1')", Utils.ToIntEx(DateTime.Now.Day));
                strSql.AppendFormat("Order by last_date desc");
                SQLiteParameter[] parameters = { new SQLiteParameter("@softid",DbType.Int32),
                                             new SQLiteParameter("@branch_no",DbType.String),
                                             new SQLiteParameter("@start_date",DbType.String),
                                             new SQLiteParameter("@end_date",DbType.String),
                                             new SQLiteParameter("@start_time",DbType.String),
                                             new SQLiteParameter("@end_time",DbType.String),
                                             new SQLiteParameter("@vip_type",DbType.String)};
                parameters[0].Value = softid;
                parameters[1].Value = branch_no;
                parameters[2].Value = DateTimeEx.GetNowDate2 + " 00:00:00.000";
                parameters[3].Value = DateTimeEx.GetNowDate2 + " 00:00:00.000";
                parameters[4].Value = DateTimeEx.GetNowLongTime;
                parameters[5].Value = DateTimeEx.GetNowLongTime;
                parameters[6].Value = viptype_no ?? string.Empty;

                return dbHelperSQL.ExecuteDataTable(strSql.ToString(), parameters);
            }
        }

        /// <summary>
        /// Active "PQ" sheets, filtered by branch, date, time, weekday and day of month but not by
        /// member type, newest first. Unlike the "XY" query, the selection includes prc_zk.
        /// </summary>
        public DataTable GetSpecMorePQ(int softid, string branch_no)
        {
            using (DbHelperSQLite dbHelperSQL = new DbHelperSQLite(DbOperate.BASE))
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select sheet_no,sheet_sort,sheet_type,prc_zk,prc_zkrate,unit_type,is_integral,clsbrand_flag,clsbrand_no,more_value,sel_qty,vip_type from pos_specresult");
                strSql.Append(" where softid=@softid and (branch_no=@branch_no or branch_no='*')");
                strSql.Append(" and sheet_type='PQ'");
                strSql.AppendFormat(" and start_date<=@start_date and @end_date<=end_date");
                strSql.AppendFormat(" and start_time<=@start_time and @end_time<=end_time");
                strSql.AppendFormat(" and display_flag='1'");
                strSql.AppendFormat("  and (SUBSTR(week_str,{0}, 1) = '1' or LENGTH(IFNULL(week_str,''))=0)", GetDayOfWeek());
                strSql.AppendFormat(" and (LENGTH(IFNULL(month_str,''))=0 or SUBSTR(month_str,{0}, 1) = '1')", Utils.ToIntEx(DateTime.Now.Day));
                strSql.AppendFormat("Order by last_date desc");
                SQLiteParameter[] parameters = { new SQLiteParameter("@softid",DbType.Int32),
                                             new SQLiteParameter("@branch_no",DbType.String),
                                             new SQLiteParameter("@start_date",DbType.String),
                                             new SQLiteParameter("@end_date",DbType.String),
                                             new SQLiteParameter("@start_time",DbType.String),
                                             new SQLiteParameter("@end_time",DbType.String)};
                parameters[0].Value = softid;
                parameters[1].Value = branch_no;
                parameters[2].Value = DateTimeEx.GetNowDate2 + " 00:00:00.000";
                parameters[3].Value = DateTimeEx.GetNowDate2 + " 00:00:00.000";
                parameters[4].Value = DateTimeEx.GetNowLongTime;
                parameters[5].Value = DateTimeEx.GetNowLongTime;

                return dbHelperSQL.ExecuteDataTable(strSql.ToString(), parameters);
            }
        }

        /// <summary>
        /// Maps today to 1 for Monday through 7 for Sunday, the 1-based position that
        /// SUBSTR(week_str, n, 1) checks in the weekday mask. The match uses DayOfWeek's enum
        /// names, which do not depend on the current culture.
        /// </summary>
        public static int GetDayOfWeek()
        {
            int ret = 0;
            try
            {
                string dayOfWeek = Utils.ToStringEx(DateTime.Now.DayOfWeek);
                switch (dayOfWeek)
                {
                    case "Monday":
                        ret = 1;
                        break;
                    case "Tuesday":
                        ret = 2;
                        break;
                    case "Wednesday":
                        ret = 3;
                        break;
                    case "Thursday":
                        ret = 4;
                        break;
                    case "Friday":
                        ret = 5;
                        break;
                    case "Saturday":
                        ret = 6;
                        break;
                    case "Sunday":
                        ret = 7;
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(DalSalePrice), ex);
            }
            return ret;
        }

        /// <summary>
        /// 指定折、指定特价价格
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="branch_no"></param>
        /// <param name="item">传递进来的商品</param>
        /// <param name="unType"></param>
        /// <param name="viptype_no"></param>
        /// <returns></returns>
        private SalePriceRet GetTimePecSalePrice3(int softid, string branch_no, bi_item item, string unType, string viptype_no = "")
        {

            // Finds the cheapest current "SI", "SC" or "SP" row that targets this item by id, by
            // its category code or by its brand code, for the given unit and member type. SaleType
            // is the sheet type followed by prc_zk, so "SC" with "1" gives "SC1". A winning rate
            // row ("1" or "2") comes back with its raw rate as Price. Only the item's full
            // category code matches, and there is no weekday filter.
            SalePriceRet ret = new SalePriceRet() { bResult = false };
            try
            {
                StringBuilder strSql = new StringBuilder();
                var curr_time = DateTime.Now;

                string sheet_no_si = string.Empty;
                string prc_zk_si = string.Empty;
                string sheet_type_si = "SI";
                string unit_type_si = string.Empty;
                decimal prc_zkrate_si = 0;

                decimal min = 0;

                using (DbHelperSQLite dbHelperSQL = new DbHelperSQLite(DbOperate.BASE))
                {
                    string strclsno = item.cls_no;

                    strSql.Append("select sheet_no,prc_zk,prc_zkrate,unit_type,is_integral,sheet_type,limit_qty,limit_type from pos_specresult");
                    strSql.Append(" where softid=@softid and (branch_no=@branch_no or branch_no='*')");
                    strSql.Append(" and unit_type=@unit_type");
                    strSql.Append(" and display_flag='1'");
                    // The three sheet types are searched together and compete on price, so a
                    // category-wide row can beat an item row.
                    strSql.Append(" and sheet_type in ('SI','SC','SP')");
                    strSql.Append(" and start_date<=@start_date and @end_date<=end_date");
                    strSql.Append(" and start_time<=@start_time and @end_time<=end_time");
                    if (string.IsNullOrEmpty(viptype_no))
                        strSql.AppendFormat(" and vip_type='*'", viptype_no);
                    else
                        strSql.Append(" and (vip_type='*' or vip_type='%' or vip_type=@vip_type)");
                    //归属一定是类型 品牌 或者 商品
                    strSql.AppendFormat(" and (item_id ='{0}' or clsbrand_no=@cls_no or clsbrand_no=@brand_no)", item.item_id);
                    strSql.AppendFormat(" and (LENGTH(IFNULL(month_str,''))=0 or SUBSTR(month_str,{0}, 1) = '1')", Utils.ToIntEx(DateTime.Now.Day));
                    SQLiteParameter[] parameters = { new SQLiteParameter("@softid",DbType.Int32),
                                             new SQLiteParameter("@branch_no",DbType.String),
                                             new SQLiteParameter("@start_date",DbType.String),
                                             new SQLiteParameter("@end_date",DbType.String),
                                             new SQLiteParameter("@start_time",DbType.String),
                                             new SQLiteParameter("@end_time",DbType.String),
                                             new SQLiteParameter("@sheet_type",DbType.String),
                                             new SQLiteParameter("@unit_type",DbType.String),
                                             new SQLiteParameter("@vip_type",DbType.String),
                                             new SQLiteParameter("@cls_no",DbType.String),
                                             new SQLiteParameter("@brand_no",DbType.String)};
                    parameters[0].Value = softid;
                    parameters[1].Value = branch_no;
                    parameters[2].Value = DateTimeEx.GetNowDate2 + " 00:00:00.000";
                    parameters[3].Value = DateTimeEx.GetNowDate2 + " 00:00:00.000";
                    parameters[4].Value = DateTimeEx.GetNowLongTime;
                    parameters[5].Value = DateTimeEx.GetNowLongTime;
                    parameters[7].Value = unType;
                    parameters[8].Value = viptype_no ?? string.Empty;
                    parameters[9].Value = strclsno ?? string.Empty;
                    parameters[10].Value = item.brand_no ?? string.Empty;
                    DataTable dt = dbHelperSQL.ExecuteDataTable(strSql.ToString(), parameters);

                    List<promotionModel> promotionModels = new List<promotionModel>();

                    if (dt?.Rows?.Count > 0)
                    {
                        // Derived prices are again written into the caller's item, with big_vipprc
                        // taken from sale_prc and no guard on a zero unit_factor.
                        if (item.big_saleprc == 0)
                        {
                            item.big_saleprc = item.sale_prc * item.unit_factor;
                        }
                        if (item.vip_prc == 0)
                        {
                            item.vip_prc = item.sale_prc;
                        }
                        if (item.big_vipprc == 0)
                        {
                            item.big_vipprc = item.sale_prc * item.unit_factor;
                        }

                        foreach (DataRow dr in dt.Rows)
                        {
                            promotionModels.Add(new promotionModel()
                            {
                                sheet_no = Utils.ToStringEx(dr["sheet_no"]),
                                prc_zk = Utils.ToStringEx(dr["prc_zk"]),
                                prc_zkrate = Utils.ToDecimal(dr["prc_zkrate"]),
                                unit_type = Utils.ToStringEx(dr["unit_type"]),
                                is_integral = Utils.ToIntEx(dr["is_integral"]) == 1,
                                sheet_type = Utils.ToStringEx(dr["sheet_type"]),
                                Limit_Qty = Utils.ToDecimal(dr["limit_qty"]),
                                Limit_Type = Utils.ToIntEx(dr["limit_type"])
                            });
                        }
                    }

                    if (promotionModels.Count > 0)
                    {
                        // The first row seeds price, SaleType, sheet, points and limits; later
                        // rows win only when strictly cheaper.
                        promotionModel prm = promotionModels.FirstOrDefault();

                        ret.bResult = true;

                        prc_zkrate_si = prm.prc_zkrate;
                        prc_zk_si = prm.prc_zk;
                        sheet_type_si = prm.sheet_type;

                        if (prc_zk_si == "0")
                        {
                            ret.Price = prc_zkrate_si;
                        }
                        else if (prc_zk_si == "1" || prc_zk_si == "2")
                        {
                            ret.Price = unType == "A" ? item.sale_prc * prc_zkrate_si : item.big_saleprc * prc_zkrate_si;
                        }
                        else if (prc_zk_si == "3")
                        {
                            ret.Price = unType == "A" ? item.vip_prc * prc_zkrate_si : item.big_vipprc * prc_zkrate_si;
                        }
                        ret.Is_integral = prm.is_integral;
                        ret.SaleType = sheet_type_si + prc_zk_si;
                        ret.SaleSheet_no = prm.sheet_no;
                        ret.Limit_Type = prm.Limit_Type;
                        ret.Limit_Qty = prm.Limit_Qty;
                        foreach (promotionModel p in promotionModels)
                        {
                            if (p.sheet_no == prm.sheet_no)
                            {
                                continue;
                            }
                            prc_zkrate_si = p.prc_zkrate;
                            sheet_no_si = p.sheet_no;
                            sheet_type_si = p.sheet_type;
                            prc_zk_si = p.prc_zk;
                            if (prc_zk_si == "0")
                            {
                                min = prc_zkrate_si;
                            }
                            else if (prc_zk_si == "1" || prc_zk_si == "2")
                            {
                                min = unType == "A" ? item.sale_prc * prc_zkrate_si : item.big_saleprc * prc_zkrate_si;
                            }
                            else if (prc_zk_si == "3")
                            {
                                min = unType == "A" ? item.vip_prc * prc_zkrate_si : item.big_vipprc * prc_zkrate_si;
                            }
                            if (min < ret.Price)
                            {
                                ret.Price = min;
                                ret.SaleSheet_no = sheet_no_si;
                                ret.SaleType = sheet_type_si + prc_zk_si;
                                ret.Is_integral = p.is_integral;
                                ret.Limit_Type = p.Limit_Type;
                                ret.Limit_Qty = p.Limit_Qty;
                            }
                        }
                        promotionModel displaybak = promotionModels.Find(p => p.sheet_no == ret.SaleSheet_no);

                        if (displaybak != null)
                        {
                            if (displaybak.prc_zk == "1" || displaybak.prc_zk == "2")
                            {
                                ret.Price = displaybak.prc_zkrate;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(DalSalePrice), ex);
            }
            return ret;
        }

        /// <summary>
        /// 指定折、指定特价价格
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="branch_no"></param>
        /// <param name="item">传递进来的商品</param>
        /// <param name="unType"></param>
        /// <param name="viptype_no"></param>
        /// <returns></returns>
        private SalePriceRet GetTimePecSalePrice(int softid, string branch_no, bi_item item, string unType, string viptype_no = "")
        {
            // DataTable version of GetTimePecSalePrice3, with the same query and price codes,
            // keeping computed prices. The first row's SaleType is its sheet type alone, while a
            // later winning row gets sheet type plus prc_zk, e.g. "SI" versus "SI0".
            SalePriceRet ret = new SalePriceRet() { bResult = false };
            try
            {
                StringBuilder strSql = new StringBuilder();
                var curr_time = DateTime.Now;

                string sheet_no = string.Empty;
                string prc_zk = string.Empty;
                string sheet_type = "SI";
                string unit_type = string.Empty;
                decimal prc_zkrate = 0;
                decimal min = 0;
                using (DbHelperSQLite dbHelperSQL = new DbHelperSQLite(DbOperate.BASE))
                {
                    string strclsno = item.cls_no;

                    strSql.Append("select sheet_no,prc_zk,prc_zkrate,unit_type,is_integral,sheet_type,limit_qty,limit_type from pos_specresult");
                    strSql.Append(" where softid=@softid and (branch_no=@branch_no or branch_no='*')");
                    strSql.Append(" and unit_type=@unit_type");
                    strSql.Append(" and display_flag='1'");
                    strSql.Append(" and sheet_type in ('SI','SC','SP')");
                    strSql.Append(" and start_date<=@start_date and @end_date<=end_date");
                    strSql.Append(" and start_time<=@start_time and @end_time<=end_time");
                    if (string.IsNullOrEmpty(viptype_no))
                        strSql.AppendFormat(" and vip_type='*'", viptype_no);
                    else
                        strSql.Append(" and (vip_type='*' or vip_type='%' or vip_type=@vip_type)");
                    //归属一定是类型 品牌 或者 商品
                    strSql.AppendFormat(" and (item_id ='{0}' or clsbrand_no=@cls_no or clsbrand_no=@brand_no)", item.item_id);
                    strSql.AppendFormat(" and (LENGTH(IFNULL(month_str,''))=0 or SUBSTR(month_str,{0}, 1) = '1')", Utils.ToIntEx(DateTime.Now.Day));
                    SQLiteParameter[] parameters = { new SQLiteParameter("@softid",DbType.Int32),
                                             new SQLiteParameter("@branch_no",DbType.String),
                                             new SQLiteParameter("@start_date",DbType.String),
                                             new SQLiteParameter("@end_date",DbType.String),
                                             new SQLiteParameter("@start_time",DbType.String),
                                             new SQLiteParameter("@end_time",DbType.String),
                                             new SQLiteParameter("@sheet_type",DbType.String),
                                             new SQLiteParameter("@unit_type",DbType.String),
                                             new SQLiteParameter("@vip_type",DbType.String),
                                             new SQLiteParameter("@cls_no",DbType.String),
                                             new SQLiteParameter("@brand_no",DbType.String)};
                    parameters[0].Value = softid;
                    parameters[1].Value = branch_no;
                    parameters[2].Value = DateTimeEx.GetNowDate2 + " 00:00:00.000";
                    parameters[3].Value = DateTimeEx.GetNowDate2 + " 00:00:00.000";
                    parameters[4].Value = DateTimeEx.GetNowLongTime;
                    parameters[5].Value = DateTimeEx.GetNowLongTime;
                    parameters[7].Value = unType;
                    parameters[8].Value = viptype_no ?? string.Empty;
                    parameters[9].Value = strclsno ?? string.Empty;
                    parameters[10].Value = item.brand_no ?? string.Empty;
                    DataTable dt = dbHelperSQL.ExecuteDataTable(strSql.ToString(), parameters);
                    // When no row matches, the item is left untouched and bResult stays false.
                    if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
                    {
                        if (item.big_saleprc == 0)
                        {
                            item.big_saleprc = item.sale_prc * item.unit_factor;
                        }
                        if (item.vip_prc == 0)
                        {
                            item.vip_prc = item.sale_prc;
                        }
                        if (item.big_vipprc == 0)
                        {
                            item.big_vipprc = item.sale_prc * item.unit_factor;
                        }

                        ret.bResult = true;

                        prc_zkrate = Utils.ToDecimal(dt.Rows[0]["prc_zkrate"]);
                        prc_zk = Utils.ToStringEx(dt.Rows[0]["prc_zk"]);
                        sheet_type = Utils.ToStringEx(dt.Rows[0]["sheet_type"]);
                        if (prc_zk == "0")
                        {
                            ret.Price = prc_zkrate;
                        }
                        else if (prc_zk == "1" || prc_zk == "2")
                        {
                            ret.Price = unType == "A" ? item.sale_prc * prc_zkrate : item.big_saleprc * prc_zkrate;
                        }
                        else if (prc_zk == "3")
                        {
                            ret.Price = unType == "A" ? item.vip_prc * prc_zkrate : item.big_vipprc * prc_zkrate;
                        }
                        ret.Is_integral = Utils.ToIntEx(dt.Rows[0]["Is_integral"]) == 1;
                        ret.SaleType = sheet_type;
                        ret.SaleSheet_no = Utils.ToStringEx(dt.Rows[0]["sheet_no"]);
                        ret.Limit_Type = Utils.ToIntEx(dt.Rows[0]["limit_type"]);
                        ret.Limit_Qty = Utils.ToDecimal(dt.Rows[0]["limit_qty"]);
                        for (int i = 1; i < dt.Rows.Count; i++)
                        {
                            prc_zkrate = dt.Rows[i]["prc_zkrate"] != null ? Utils.ToDecimal(dt.Rows[i]["prc_zkrate"]) : 0;
                            sheet_no = Utils.ToStringEx(dt.Rows[i]["sheet_no"]);
                            sheet_type = Utils.ToStringEx(dt.Rows[i]["sheet_type"]);
                            prc_zk = Utils.ToStringEx(dt.Rows[i]["prc_zk"]);
                            if (prc_zk == "0")
                            {
                                min = prc_zkrate;
                            }
                            else if (prc_zk == "1" || prc_zk == "2")
                            {
                                min = unType == "A" ? item.sale_prc * prc_zkrate : item.big_saleprc * prc_zkrate;
                            }
                            else if (prc_zk == "3")
                            {
                                min = unType == "A" ? item.vip_prc * prc_zkrate : item.big_vipprc * prc_zkrate;
                            }
                            if (min < ret.Price)
                            {
                                ret.Price = min;
                                ret.SaleSheet_no = sheet_no;
                                ret.SaleType = sheet_type + prc_zk;
                                ret.Is_integral = Utils.ToIntEx(dt.Rows[i]["Is_integral"]) == 1;
                                ret.Limit_Type = Utils.ToIntEx(dt.Rows[i]["limit_type"]);
                                ret.Limit_Qty = Utils.ToDecimal(dt.Rows[i]["limit_qty"]);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(DalSalePrice), ex);
            }
            return ret;
        }

        /// <summary>
        /// 读取指定折、指定特价价格
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="branch_no"></param>
        /// <param name="item"></param>
        /// <param name="unType">A小单位 B大单位</param>
        /// <param name="viptype_no"></param>
        /// <returns></returns>
        public SalePriceRet GetTimePecPosSalePrice3(int softid, string branch_no, bi_item item, string unType, string viptype_no = "")
        {
            // Unit dispatcher over GetTimePecSalePrice3. Big-unit rows are tried first, then
            // small-unit rows used unscaled. A small-unit fallback is refused when it carries
            // limit_type 1 and a positive limit_qty.
            SalePriceRet ret = new SalePriceRet() { bResult = false };
            try
            {
                if (unType == "A")
                {
                    ret = GetTimePecSalePrice3(softid, branch_no, item, unType, viptype_no);
                }
                else if (unType == "B")
                {
                    SalePriceRet ret_bsale = GetTimePecSalePrice3(softid, branch_no, item, unType, viptype_no);
                    if (ret_bsale.bResult)
                    {
                        ret = ret_bsale;
                    }
                    else
                    {
                        SalePriceRet ret_asale = GetTimePecSalePrice3(softid, branch_no, item, "A", viptype_no);
                        if (ret_asale.bResult)
                        {
                            if (ret_asale.Limit_Type == 1 && ret_asale.Limit_Qty > 0)
                            {
                                return ret;
                            }
                            ret = ret_asale;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(DalSalePrice), ex);
            }
            return ret;
        }
        /// <summary>
        /// Same dispatcher over GetTimePecSalePrice, scaling a small-unit fallback by unit_factor,
        /// e.g. 4 × 12 gives 48 for a pack of twelve.
        /// </summary>
        public SalePriceRet GetTimePecPosSalePrice(int softid, string branch_no, bi_item item, string unType, string viptype_no = "")
        {
            SalePriceRet ret = new SalePriceRet() { bResult = false };
            try
            {
                if (unType == "A")
                {
                    ret = GetTimePecSalePrice(softid, branch_no, item, unType, viptype_no);
                }
                else if (unType == "B")
                {
                    SalePriceRet ret_bsale = GetTimePecSalePrice(softid, branch_no, item, unType, viptype_no);
                    if (ret_bsale.bResult)
                    {
                        ret = ret_bsale;
                    }
                    else
                    {
                        SalePriceRet ret_asale = GetTimePecSalePrice(softid, branch_no, item, "A", viptype_no);
                        if (ret_asale.bResult)
                        {
                            if (ret_asale.Limit_Type == 1 && ret_asale.Limit_Qty > 0)
                            {
                                return ret;
                            }
                            ret_asale.Price = ret_asale.Price * item.unit_factor;
                            ret = ret_asale;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(DalSalePrice), ex);
            }
            return ret;
        }

        /// <summary>
        /// 读取是否存在限量价格
        /// </summary>
        /// <returns></returns>
        public int GetIsExistLimitPrc()
        {
            // Counts current pos_specresult rows of any sheet type that carry a quantity limit
            // (limit_type not 0 and limit_qty above 0). It uses SysPara's softid and the first
            // four characters of SysPara.BranchNo. Any failure, including a branch number shorter
            // than four characters, is logged and gives 0.
            int ret = 0;
            try
            {
                StringBuilder strSql = new StringBuilder();
                using (DbHelperSQLite dbHelperSQL = new DbHelperSQLite(DbOperate.BASE))
                {
                    strSql.Append("select count(1) from pos_specresult");
                    strSql.Append(" where softid=@softid and (branch_no=@branch_no or branch_no='*')");
                    strSql.Append(" and display_flag='1' and limit_type!=0 and limit_qty>0");
                    strSql.Append(" and start_date<=@start_date and @end_date<=end_date");
                    strSql.Append(" and start_time<=@start_time and @end_time<=end_time");
                    strSql.AppendFormat("  and (SUBSTR(week_str,{0}, 1) = '1' or LENGTH(IFNULL(week_str,''))=0)", GetDayOfWeek());
                    strSql.AppendFormat(" and (LENGTH(IFNULL(month_str,''))=0 or SUBSTR(month_str,{0}, 1) = '1')", Utils.ToIntEx(DateTime.Now.Day));
                    SQLiteParameter[] parameters = { new SQLiteParameter("@softid",DbType.Int32),
                                             new SQLiteParameter("@branch_no",DbType.String),
                                             new SQLiteParameter("@start_date",DbType.String),
                                             new SQLiteParameter("@end_date",DbType.String),
                                             new SQLiteParameter("@start_time",DbType.String),
                                             new SQLiteParameter("@end_time",DbType.String)};
                    parameters[0].Value = SysPara.softid;
                    parameters[1].Value = SysPara.BranchNo;
                    parameters[2].Value = DateTimeEx.GetNowDate2 + " 00:00:00.000";
                    parameters[3].Value = DateTimeEx.GetNowDate2 + " 00:00:00.000";
                    parameters[4].Value = DateTimeEx.GetNowLongTime;
                    parameters[5].Value = DateTimeEx.GetNowLongTime;

                    ret = Query<int>(strSql.ToString(), new
                    {
                        softid = SysPara.softid,
                        branch_no = SysPara.BranchNo.Substring(0, 4),
                        start_date = DateTimeEx.GetNowDate2 + " 00:00:00.000",
                        end_date = DateTimeEx.GetNowDate2 + " 00:00:00.000",
                        start_time = DateTimeEx.GetNowLongTime,
                        end_time = DateTimeEx.GetNowLongTime
                    }, DbOperate.BASE);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(DalSalePrice), ex);
            }
            return ret;
        }

        /// <summary>
        /// Returns the distinct prc_zk and prc_zkrate pairs of one sheet for this branch or '*',
        /// with no date or activity filter. On error the result is null rather than an empty table.
        /// </summary>
        public DataTable GetPosSpec(int? softid, string branch_no, string sheetNo)
        {
            DataTable dt = null;
            try
            {
                StringBuilder strSql = new StringBuilder();
                using (DbHelperSQLite dbHelperSQL = new DbHelperSQLite(DbOperate.BASE))
                {
                    strSql.Append("select DISTINCT prc_zk,prc_zkrate from pos_specresult ");
                    strSql.Append(" where softid=@softid and (branch_no=@branch_no or branch_no='*') ");
                    strSql.Append(" and sheet_no=@sheet_no ");
                    SQLiteParameter[] parameters = { new SQLiteParameter("@softid",DbType.Int32),
                                             new SQLiteParameter("@branch_no",DbType.String),
                                             new SQLiteParameter("@sheet_no",DbType.String)};
                    parameters[0].Value = softid;
                    parameters[1].Value = branch_no;
                    parameters[2].Value = sheetNo;
                    dt = dbHelperSQL.ExecuteDataTable(strSql.ToString(), parameters);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(DalSalePrice), ex);
            }
            return dt;
        }

        /// <summary>
        /// 查询不参与促销的商品
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="branch_no"></param>
        /// <param name="trans_no"></param>
        /// <param name="sheetNo"></param>
        /// <returns></returns>
        public List<pos_nospec> GetNoSpecs(int softid, string branch_no, string trans_no, string sheetNo)
        {
            // Lists the items excluded from a promotion: the pos_nospec rows matching trans_no
            // (compared in upper case) and a sheet number. For trans_no "UQ" in any case, the
            // sheet number is rebuilt as "UQ" plus the branch, so the passed sheetNo is ignored. A
            // null trans_no throws inside the try and yields an empty list.
            List<pos_nospec> lst = new List<pos_nospec>();
            StringBuilder strSql = new StringBuilder();
            try
            {
                if (trans_no.ToUpper() == "UQ")
                    sheetNo = "UQ" + branch_no;

                strSql.Append(" select * from pos_nospec ");
                strSql.Append(string.Format(" where softid={0} ", softid));
                strSql.Append(" and trans_no=@trans_no ");
                strSql.Append(" and sheet_no=@sheet_no ");
                SQLiteParameter[] parameters = { new SQLiteParameter("@trans_no", DbType.String),
                                             new SQLiteParameter("@sheet_no", DbType.String)};
                parameters[0].Value = trans_no.ToUpper();
                parameters[1].Value = sheetNo ?? string.Empty;
                using (DbHelperSQLite db = new DbHelperSQLite(DbOperate.BASE))
                {
                    DataTable dt = db.ExecuteDataTable(Utils.ToStringEx(strSql), parameters);

                    if (dt?.Rows?.Count > 0)
                    {
                        foreach (DataRow a in dt.Rows)
                        {
                            lst.Add(new pos_nospec()
                            {
                                softid = Utils.ToIntEx(a["softid"]),
                                item_id = Utils.ToIntEx(a["item_id"]),
                                sheet_no = Utils.ToStringEx(a["sheet_no"]),
                                trans_no = Utils.ToStringEx(a["trans_no"]),
                            });
                        }
                    }
                }
            

            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
            return lst;
        }
    }
}
