/*
 * Works out sale prices for an item from a local SQLite database. It covers per-branch typed
 * prices, member-type prices, promotion sheet details, and active single-item, category and brand
 * promotions, and it also lists promotion rows over a date range. Each lookup opens its own
 * QUERY-mode DbHelperSQLite, binds SQLite parameters and fills a SalePriceRet whose bResult flag
 * tells the caller whether a price was found. Where several rows match, the lowest price wins.
 * GetPosSalePrice and GetClssPecPosSalePrice wrap the single-unit queries and fall back from the B
 * unit to the A price times unit_factor. Most methods log exceptions rather than throw them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using MILELOR.DBUtility;
using MILELOR.Tools.Model;
using MILELOR.Utility;

namespace MILELOR.Tools.DAL
{
    /// <summary>
    /// 取定价
    /// </summary>
    public class DalSalePrice
    {
        /// <summary>
        /// Shared by every instance; Getfactor creates it on first use and then reuses it for all
        /// unit-factor lookups.
        /// </summary>
        static DalItemInfo dalItemInfo = null;
        /// <summary>
        /// 取各定价类型价格
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="branch_no"></param>
        /// <param name="item"></param>
        /// <param name="pri_type"></param>
        /// <returns></returns>
        public SalePriceRet GetbranchPrice(int softid, string branch_no, bi_item item, string pri_type)
        {
            // Starts as a failed result, so the early return for branch "0000", an empty query or
            // a logged exception all hand back bResult false.
            SalePriceRet salePriceRet = new SalePriceRet();
            salePriceRet.bResult = false;
            decimal? tmprice = 0;
            decimal? itemprice = 0;
            try
            { 
                // Branch "0000" never gets a branch price: the method returns before touching the
                // database, so GetViptype_Price then falls back to the item's own member prices.
                if (branch_no == "0000") return salePriceRet;
                StringBuilder builder = new StringBuilder();
                using (DbHelperSQLite dbHelper = new DbHelperSQLite(DbOperate.QUERY))
                {
                    DateTime dt = DateTime.Now;
                    builder.Append("select item_prc,prc_type from bi_distprc");
                    // Rows stored for branch '*' apply to every branch, so the given branch's rows
                    // and the wildcard rows both come back and compete below.
                    builder.Append(" where softid=@softid and (branch_no=@branch_no or branch_no='*')");
                    builder.Append(" and item_id=@item_id and prc_type=@prc_type");
                    System.Data.SQLite.SQLiteParameter[] para ={ new System.Data.SQLite.SQLiteParameter("@softid",DbType.String)
                                                     ,new System.Data.SQLite.SQLiteParameter("@branch_no",DbType.String)
                                                     ,new System.Data.SQLite.SQLiteParameter("@item_id",DbType.Int32)
                                                     ,new System.Data.SQLite.SQLiteParameter("@prc_type",DbType.String)
                    };
                    para[0].Value = softid;
                    para[1].Value = branch_no;
                    para[2].Value = item.item_id;
                    para[3].Value = pri_type;
                    DataTable tab = dbHelper.ExecuteDataTable(builder.ToString(), para);
                    if (tab != null && tab.Rows.Count > 0)
                    {
                        // The first row seeds the result and later rows replace it only when
                        // cheaper; for example, rows priced 12.5 and 11 leave Price at 11.
                        itemprice = tab.Rows[0]["item_prc"].ToDecimal();
                        salePriceRet.SaleType = tab.Rows[0]["prc_type"].ToStringEx();
                        salePriceRet.Price = itemprice;
                        
                        //处理多价类型取低值
                        for (int i = 1; i < tab.Rows.Count; i++)
                        {
                            tmprice = tab.Rows[i]["item_prc"].ToDecimal();
                            // Both values must be non-null for the swap; on equal prices the
                            // earlier row is kept.
                            if (itemprice > tmprice && (itemprice != null && tmprice != null))
                            {
                                itemprice = tmprice;
                                salePriceRet.Price = itemprice;
                                salePriceRet.SaleType = tab.Rows[0]["prc_type"].ToStringEx();
                            }

                        }
                        // Success is reported whenever at least one row matched, even if its
                        // item_prc is zero.
                        salePriceRet.bResult = true;
                    }
                    else
                    {
                        salePriceRet.bResult = false;
                    }

                    

                }
            }
            catch (Exception ex)
            {
                // Errors are only logged; the caller gets the result as it stood before the
                // failure, normally with bResult false.
                Log.WriteLog(typeof(DalSalePrice), ex);
            }
            return salePriceRet;
        }
        /// <summary>
        /// 获取当前会员的价格
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="item"></param>
        /// <param name="viptype_no"></param>
        /// <param name="unitType"></param>
        /// <returns></returns>
        public SalePriceRet GetViptype_Price(int softid, bi_item item, string viptype_no, string unitType)
        {
            // Begins as not found; bResult turns true only through the discount branch with a
            // positive rate or through the member-price branch.
            SalePriceRet salePriceRet = new SalePriceRet();
            salePriceRet.bResult = false;
            try
            {
                decimal big_saleprc; 
                big_saleprc = 0;
                StringBuilder builder = new StringBuilder();
                using (DbHelperSQLite dbHelper = new DbHelperSQLite(DbOperate.QUERY))
                {
                    // One member-type row decides the pricing rule: sale_way picks discount or
                    // member price, discount holds the rate, and Is_integral holds the points
                    // flag.
                    builder.Append("select Is_integral,sale_way,discount from vip_typeinfo");
                    builder.Append(" where softid=@softid and viptype_no=@viptype_no");
                    System.Data.SQLite.SQLiteParameter[] para ={ new System.Data.SQLite.SQLiteParameter("@softid",DbType.Int32)
                                                     ,new System.Data.SQLite.SQLiteParameter("@viptype_no",DbType.String)
                    };
                    para[0].Value = softid;
                    para[1].Value = viptype_no;
                    DataTable tab = dbHelper.ExecuteDataTable(builder.ToStringEx(), para);
                    if (tab != null && tab.Rows != null && tab.Rows.Count > 0)
                    {
                        string sale_way = tab.Rows[0]["sale_way"].ToStringEx();//00:折扣；01：会员价
                        string Is_integral = tab.Rows[0]["Is_integral"].ToStringEx();
                        // Discount mode multiplies the retail price by the stored rate; a rate of
                        // zero or less leaves bResult false, so the caller keeps its own price.
                        if (sale_way == "00")
                        {
                            decimal discount = tab.Rows[0]["discount"].ToDecimal();//折扣率
                            if (discount > 0)
                            {
                                if (unitType == "A")
                                {
                                    // Example: discount 0.9 with sale_prc 10 gives a member price
                                    // of 9.
                                    salePriceRet.Price = discount * item.sale_prc;
                                }
                                else if (unitType == "B")
                                {
                                    //中包价格，如果没有定义，则计算
                                    big_saleprc = item.big_saleprc;
                                    // When the item has no B-unit retail price, it is derived from
                                    // the A price: sale_prc 10 with unit_factor 6 gives 60, and a
                                    // discount of 0.9 then gives a B price of 54.
                                    if (big_saleprc <= 0)
                                    {
                                        big_saleprc = item.unit_factor * item.sale_prc;
                                    }
                                    salePriceRet.Price = discount * big_saleprc;
                                }
                                salePriceRet.bResult = true;
                            }
                        }
                        else if (sale_way == "01")
                        {//会员价
                            // The member branch price type is the unit letter plus V, such as "AV"
                            // or "BV", and is looked up in bi_distprc through GetbranchPrice.
                            string unitVip = unitType+"V";
                            DalSalePrice dalSalePrice = new DalSalePrice();
                            // This call uses SysPara.softid and SysPara.BranchNo rather than the
                            // softid argument, so the branch lookup follows the system settings.
                            SalePriceRet prcRet = dalSalePrice.GetbranchPrice(SysPara.softid, SysPara.BranchNo, item, unitVip);
                           
                            if (prcRet.bResult)//门店定义了会员零价
                            {
                                salePriceRet.Price = prcRet.Price;
                            }
                            else
                            {
                                // Without a branch member price, the item's own member price for
                                // the unit is used; any unit other than A takes big_vipprc.
                                salePriceRet.Price = unitType == "A" ? item.vip_prc : item.big_vipprc;
                            }
                            //如果会员价是0，则取零售价
                            if (salePriceRet.Price <= 0)
                            {
                                //零售价
                                //中包价格，如果没有定义，则计算
                                if (unitType != "A")
                                {
                                    // A member price of zero or less falls back to retail. For
                                    // non-A units, the B retail price is built from sale_prc times
                                    // unit_factor when big_saleprc is not set.
                                    big_saleprc = item.big_saleprc;
                                    if (big_saleprc <= 0)
                                    {
                                        big_saleprc = item.sale_prc * item.unit_factor;
                                    }
                                }
                                // Example: vip_prc 0 and sale_prc 10 for unit A give Price 10; in
                                // this member-price branch bResult is set true whatever price
                                // results.
                                salePriceRet.Price = unitType == "A" ? item.sale_prc : big_saleprc;
                            }
                            salePriceRet.bResult = true;
                        }
                    }
                    // Is_integral follows the member type's flag, and is true when no member type
                    // was found.
                    salePriceRet.Is_integral = (tab != null && tab.Rows != null && tab.Rows.Count > 0) ? (tab.Rows[0]["Is_integral"].ToIntEx() == 1) : true;
                }
            }
            catch (Exception ex)
            {
                // Logged only; the result is returned as built so far.
                Log.WriteLog(typeof(DalSalePrice), ex);
            }
            return salePriceRet;
        }
        /// <summary>
        /// 取特价促销
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="branch_no"></param>
        /// <param name="item"></param>
        /// <param name="viptype_no"></param>
        /// <returns></returns>
        public SalePriceRet GetSalePrice(int softid, string branch_no, bi_item item, string  viptype_no="")
        {
            SalePriceRet salePriceRet = new SalePriceRet();
            salePriceRet.bResult = false;
            SalePriceRet postPrice;
            string SaleSheet_no = string.Empty;
            decimal? Price = null;
            string SaleType = string.Empty;
            try
            {
                

            }
            catch (Exception ex)
            {
                throw ex;
            }
            return salePriceRet;
        }
        /// <summary>
        /// 取促销单详细
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="sheetno"></param>
        /// <param name="item"></param>
        /// <returns></returns>
        public SalePriceRet GetSaleDetail(int softid, string sheetno, bi_item item, SalePrice saletype)
        {
            string SaleType = string.Empty;
            SalePriceRet salePriceRet = new SalePriceRet();
            salePriceRet.bResult = false;
            decimal? Price = null;
            string SaleSheet_no = string.Empty;
            string table = string.Empty;
            // The sale type picks the detail table and the first character of SaleType: Special
            // reads pos_salespec_detail with "0", and VipSpec reads pos_vipspec_detail with "1".
            switch (saletype)
            {
                case SalePrice.Special:
                    table = "pos_salespec_detail";
                    SaleType = "0";//0：特价，1：会员价，*：零售价
                    break;
                case SalePrice.VipSpec:
                    table = "pos_vipspec_detail";
                    SaleType = "1";
                    break;
            }
            StringBuilder builder = new StringBuilder();
            // There is no try block here, so database errors reach the caller.
            using (DbHelperSQLite dbHelper = new DbHelperSQLite(DbOperate.QUERY))
            {
                DateTime dt = DateTime.Now;
                builder.AppendFormat("SELECT sheet_no,prc_zk,prc_zkrate,unit_type");
                // The table name goes into the SQL text because SQLite parameters cannot stand for
                // table names; table is set only in the switch above.
                builder.AppendFormat(" from {0}", table);
                builder.Append(" where softid=@softid and sheet_no=@sheet_no and item_id=@item_id");
                System.Data.SQLite.SQLiteParameter[] para ={ new System.Data.SQLite.SQLiteParameter("@softid",DbType.String)
                                                     ,new System.Data.SQLite.SQLiteParameter("@sheet_no",DbType.String)
                                                     ,new System.Data.SQLite.SQLiteParameter("@item_id",DbType.Int32)
                };
                para[0].Value = softid;
                para[1].Value = sheetno;
                para[2].Value = item.item_id;
                DataTable tab = dbHelper.ExecuteDataTable(builder.ToString(), para);
                if (tab != null && tab.Rows.Count > 0)
                {//取特价价格，促销或会员价
                    // Only the first matching row is used.
                    string pri_zk = tab.Rows[0]["prc_zk"].ToStringEx();
                    string unit_type = tab.Rows[0]["unit_type"].ToStringEx();
                    decimal pri_zkrate = tab.Rows[0]["prc_zkrate"] != null ? tab.Rows[0]["prc_zkrate"].ToDecimal() : 0;

                    if (pri_zk == "0")//0固定特价；其它折扣
                    {
                        // In fixed mode, prc_zkrate is the price itself; otherwise it is a rate on
                        // sale_prc, so 0.8 on a price of 10 gives 8.
                        Price = pri_zkrate;
                    }
                    else
                    {
                        Price = item.sale_prc * pri_zkrate;
                    }
                    salePriceRet.bResult = true;
                    // SaleType joins the sheet kind and the price mode, such as "00" for a fixed
                    // special price or "11" for a member discount.
                    salePriceRet.SaleType = SaleType + pri_zk;
                    salePriceRet.Price = Price;
                    //计算中包特价
                    if (unit_type == "B" && pri_zk == "0")
                    {
                        // A fixed price entered for the B pack becomes a per-unit price by
                        // dividing it by the unit factor from DalItemInfo, so 60 for a pack of 6
                        // becomes 10. A factor of 0 or 1 leaves the price alone, which also avoids
                        // dividing by zero.
                        int factor = Getfactor(item.item_id.ToStringEx());
                        if (factor > 1)
                        {
                            salePriceRet.Price = salePriceRet.Price / factor;
                        }
                    }

                }
            }
            return salePriceRet;
        }
        /// <summary>
        /// 取单品特价促销价格（多单取最低价）
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="branch_no"></param>
        /// <param name="item"></param>
        /// <param name="unType"></param>
        /// <param name="viptype_no"></param>
        /// <returns></returns>
        public SalePriceRet GetunTypePosSalePrice(int softid, string branch_no, bi_item item, string unType, string viptype_no = "")
        {
            SalePriceRet salePriceRet = new SalePriceRet();
            salePriceRet.bResult = false;
            try
            {
                StringBuilder builder = new StringBuilder();
                DateTime dt = DateTime.Now;
                //pri_zk:0固定价格；其它折扣
                string pri_zk = string.Empty;
                string unit_type = string.Empty;
                string SaleSheet_no = string.Empty;
                // SaleType "0" and sheet type "PS" mark ordinary specials; a member type switches
                // them to "1" and "PV" below.
                string SaleType = "0";
                decimal discount = 0;//促销折扣
                decimal curPrice = 0;
                string pri_label_type = "PS";//传给打印的促销类型
                List<System.Data.SQLite.SQLiteParameter> extPara = new List<System.Data.SQLite.SQLiteParameter>();
                using (DbHelperSQLite dbHelper = new DbHelperSQLite(DbOperate.QUERY))
                {
                    // Reads precomputed promotion rows from pos_specresult. The rows are limited
                    // to this item, this unit, this branch or '*', display_flag 1, and the current
                    // date and time window.
                    builder.Append("select sheet_no,prc_zk,prc_zkrate,unit_type,is_integral from pos_specresult");
                    builder.Append(" where softid=@softid and (branch_no=@branch_no or branch_no='*')");
                    builder.Append(" and unit_type=@unit_type");
                    builder.Append(" and display_flag=1");
                    builder.Append(" and sheet_type=@sheet_type and item_id=@item_id");
                    // Both date parameters get today at midnight, so a row must have started on or
                    // before today and end on or after today; the time pair checks that the
                    // current time lies inside the row's daily window.
                    builder.Append(" and start_date<=@start_date and @end_date<=end_date");
                    builder.Append(" and start_time<=@start_time and @end_time<=end_time");
                    // An empty member type keeps ordinary specials. "*" selects member specials
                    // with no vip_type filter, while a concrete type admits rows stored with that
                    // type or with vip_type '%'.
                    if (!String.IsNullOrEmpty(viptype_no))
                    {
                        if (viptype_no != "*")
                        {
                            builder.Append(" and (vip_type='%' or vip_type=@vip_type)");
                            extPara.Add(new System.Data.SQLite.SQLiteParameter("@vip_type", viptype_no));
                        }
                        SaleType = "1";
                        pri_label_type = "PV";
                    }
                    System.Data.SQLite.SQLiteParameter[] para ={ new System.Data.SQLite.SQLiteParameter("@softid",DbType.Int32)
                                                     ,new System.Data.SQLite.SQLiteParameter("@branch_no",DbType.String)
                                                     ,new System.Data.SQLite.SQLiteParameter("@item_id",DbType.String)
                                                     ,new System.Data.SQLite.SQLiteParameter("@start_date",DbType.String)
                                                     ,new System.Data.SQLite.SQLiteParameter("@end_date",DbType.String)
                                                     ,new System.Data.SQLite.SQLiteParameter("@start_time",DbType.String)
                                                     ,new System.Data.SQLite.SQLiteParameter("@end_time",DbType.String)
                                                     ,new System.Data.SQLite.SQLiteParameter("@sheet_type",DbType.String)
                                                     ,new System.Data.SQLite.SQLiteParameter("@unit_type",DbType.String)
                    };
                    para[0].Value = softid;
                    para[1].Value = branch_no;
                    para[2].Value = item.item_id;
                    para[3].Value = DateTimeEx.GetNowDate2 + " 00:00:00.000";
                    para[4].Value = DateTimeEx.GetNowDate2 + " 00:00:00.000";
                    para[5].Value = DateTimeEx.GetNowLongTime;
                    para[6].Value = DateTimeEx.GetNowLongTime;
                    para[7].Value = pri_label_type;
                    para[8].Value = unType;
                    // The optional vip_type parameter is appended after the fixed ones; parameters
                    // bind by name, not by position.
                    DataTable tab = dbHelper.ExecuteDataTable(builder.ToString(), para.Concat(extPara).ToArray());
                    if (tab != null && tab.Rows != null && tab.Rows.Count > 0)
                    {
                        //中包价格，如果没有定义，则计算
                        if (item.big_saleprc == 0)
                        {
                            // Fills a missing B-unit retail price on the item before discounting,
                            // so B discounts have a base: sale_prc 10 and unit_factor 6 give 60.
                            item.big_saleprc = item.sale_prc * item.unit_factor;
                        }
                        salePriceRet.bResult = true;
                        discount = tab.Rows[0]["prc_zkrate"].ToDecimal();

                        pri_zk = tab.Rows[0]["prc_zk"].ToStringEx();
                        // prc_zk "0" means prc_zkrate is the final price. Any other mode
                        // multiplies the unit's retail price, so a rate of 0.8 on a B price of 60
                        // gives 48.
                        if (pri_zk == "0")
                        {
                            salePriceRet.Price = discount;
                        }
                        else
                        {
                            salePriceRet.Price = (unType == "A" ? item.sale_prc * discount : item.big_saleprc * discount);
                        }
                        // The points flag, sheet number and sale type always come from the row
                        // whose price is kept.
                        salePriceRet.Is_integral = (tab.Rows[0]["Is_integral"].ToIntEx() == 1);
                        salePriceRet.SaleType = SaleType + pri_zk;
                        salePriceRet.SaleSheet_no = tab.Rows[0]["sheet_no"].ToStringEx();

                        for (int i = 1; i < tab.Rows.Count; i++)//取特价促销最低价
                        {
                            pri_zk = tab.Rows[i]["prc_zk"].ToStringEx();
                            unit_type = tab.Rows[i]["unit_type"].ToStringEx();
                            discount = tab.Rows[i]["prc_zkrate"] != null ? tab.Rows[i]["prc_zkrate"].ToDecimal() : 0;
                            SaleSheet_no = tab.Rows[i]["sheet_no"].ToStringEx();

                            if (pri_zk == "0")
                            {
                                curPrice = discount;
                            }
                            else
                            {
                                curPrice = (unType == "A" ? item.sale_prc * discount : item.big_saleprc * discount);
                            }
                            // Only a strictly lower price replaces the current one, so among equal
                            // prices the first row's sheet wins.
                            if (curPrice < salePriceRet.Price && salePriceRet.Price != null)
                            {
                                salePriceRet.Price = curPrice;
                                salePriceRet.SaleSheet_no = SaleSheet_no;
                                salePriceRet.SaleType = SaleType + pri_zk;
                                salePriceRet.Is_integral = (tab.Rows[i]["Is_integral"].ToIntEx() == 1);
                            }
                        }

                    }
                }
            }
            catch (Exception ex)
            {
                // Logged only; a failure after the first row was read still returns bResult true
                // with the lowest price found so far.
                Log.WriteLog(typeof(DalSalePrice), ex);
            }
            return salePriceRet;
        }
        /// <summary>
        /// 取对应包装的包装量
        /// </summary>
        /// <param name="item_id"></param>
        /// <returns></returns>
        public static int Getfactor( string item_id)
        {
            // Returns whatever DalItemInfo reports for the item, always queried under
            // SysPara.softid; the shared DalItemInfo is created once and reused.
            int factor = 0;
            if (dalItemInfo == null)
            {
                dalItemInfo = new DalItemInfo();
            }
            factor = dalItemInfo.GetUnit_factor(SysPara.softid, item_id);
            return factor;
        }
        /// <summary>
        /// 取包装价
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="branch_no"></param>
        /// <param name="item"></param>
        /// <param name="unType"></param>
        /// <param name="viptype_no"></param>
        /// <returns></returns>
        public SalePriceRet GetPosSalePrice(int softid, string branch_no, bi_item item, string unType, string viptype_no = "")
        {
            SalePriceRet salePriceRet = new SalePriceRet();
            salePriceRet.bResult = false;
            try
            {
                // Unit A is priced directly; any unit other than A or B returns the not-found
                // result.
                if (unType == "A")
                {
                    salePriceRet = GetunTypePosSalePrice(softid, branch_no, item, unType, viptype_no);
                }
                else if (unType == "B")
                {
                    //先取b单位的，如果没有，用A单位的*包装量
                    SalePriceRet secPriceRet = GetunTypePosSalePrice(softid, branch_no, item, unType, viptype_no);
                    // A promotion set up for the B unit wins; only without one is the A promotion
                    // scaled up.
                    if (secPriceRet != null && secPriceRet.bResult)
                    {
                        salePriceRet = secPriceRet;
                    }
                    else
                    {
                        SalePriceRet firPriceRet = GetunTypePosSalePrice(softid, branch_no, item, "A", viptype_no);
                        if (firPriceRet != null && firPriceRet.bResult)
                        {
                            // Example: an A promotion price of 8 with unit_factor 6 gives a B
                            // price of 48, while the A row's sheet number, sale type and points
                            // flag are kept.
                            firPriceRet.Price = firPriceRet.Price * item.unit_factor;
                            salePriceRet = firPriceRet;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Logged only; the caller sees the result assigned before the failure.
                Log.WriteLog(typeof(DalSalePrice), ex);
            }
            return salePriceRet;
        }

        /// <summary>
        /// 获取分类精确等级的取价结果
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="branch_no"></param>
        /// <param name="item"></param>
        /// <param name="unType"></param>
        /// <param name="viptype_no"></param>
        /// <param name="clsbrand_flag">1：分类；2：品牌</param>
        /// <returns></returns>
        public SalePriceRet GetClssPecSalePrice(int softid, string branch_no, bi_item item, string unType, string clsbrand_flag = "1", string viptype_no = "")
        {
            SalePriceRet salePriceRet = new SalePriceRet();
            salePriceRet.bResult = false;
            try
            {
                StringBuilder builder = new StringBuilder();
                DateTime dt = DateTime.Now;
                //pri_zk:0固定价格；1：售价折扣；2：零价折扣；3：会员价折扣
                string pri_zk = string.Empty;
                string unit_type = string.Empty;
                string SaleSheet_no = string.Empty;
                // SaleType starts as "8"; the category branch keeps it and the brand branch
                // changes it to "9", so results read like "81" or "93".
                string SaleType = "8";
                decimal discount = 0;//促销折扣
                decimal curPrice = 0;
                // Category and brand promotions are stored under sheet type "PC".
                string pri_label_type = "PC";//传给打印的促销类型
                List<System.Data.SQLite.SQLiteParameter> extPara = new List<System.Data.SQLite.SQLiteParameter>();
                using (DbHelperSQLite dbHelper = new DbHelperSQLite(DbOperate.QUERY))
                {
                    builder.Append("select sheet_no,prc_zk,prc_zkrate,unit_type,is_integral from pos_specresult");
                    builder.Append(" where softid=@softid and (branch_no=@branch_no or branch_no='*')");
                    builder.Append(" and unit_type=@unit_type");
                    builder.Append(" and display_flag='1'");
                    builder.Append(" and sheet_type=@sheet_type");
                    builder.Append(" and start_date<=@start_date and @end_date<=end_date");
                    builder.Append(" and start_time<=@start_time and @end_time<=end_time");
                    // week_str holds one character per weekday, Monday first. A row applies when
                    // today's position is '1' or when week_str is null or empty; for example
                    // "1111100" is active Monday to Friday only.
                    builder.AppendFormat("  and (SUBSTR(week_str,{0}, 1) = '1' or LENGTH(IFNULL(week_str,''))=0)", GetDayOfWeek());
                    // Without a member type, only rows with vip_type '*' match; with one, rows
                    // marked '*', '%' or that exact type match.
                    if (String.IsNullOrEmpty(viptype_no))
                        builder.AppendFormat(" and vip_type='*'", viptype_no);
                    else
                    {
                        builder.Append(" and (vip_type='*' or vip_type='%' or vip_type=@vip_type)");
                        extPara.Add(new System.Data.SQLite.SQLiteParameter("@vip_type", viptype_no));
                    }

                    if (clsbrand_flag == "1")
                    {
                        SaleType = "8";
                        // Category rows may name the full class number or its leading part: four
                        // characters when cls_no is six or longer, otherwise two. So "010203" also
                        // matches "0102", and "0102" also matches "01". A cls_no shorter than two
                        // characters makes Substring throw, which is logged and returns no price.
                        string cls_no = (item.cls_no.Length >= 6 ? item.cls_no.Substring(0, 4) : item.cls_no.Substring(0, 2));
                        builder.Append(" and (clsbrand_no =@clsbrand_no or clsbrand_no =@clsbrand_no2)"
                            + "  and clsbrand_flag ='1'");
                        extPara.Add(new System.Data.SQLite.SQLiteParameter("@clsbrand_no", item.cls_no));
                        extPara.Add(new System.Data.SQLite.SQLiteParameter("@clsbrand_no2", cls_no));

                    }
                    else
                    {
                        SaleType = "9";
                        builder.Append(" and clsbrand_no =@clsbrand_no and clsbrand_flag ='2'");
                        // Brand rows match the item's brand_no; a null brand is sent as an empty
                        // string.
                        extPara.Add(new System.Data.SQLite.SQLiteParameter("@clsbrand_no", item.brand_no ?? string.Empty));
                    }
                    System.Data.SQLite.SQLiteParameter[] para ={ new System.Data.SQLite.SQLiteParameter("@softid",DbType.Int32)
                                                     ,new System.Data.SQLite.SQLiteParameter("@branch_no",DbType.String)
                                                     ,new System.Data.SQLite.SQLiteParameter("@start_date",DbType.String)
                                                     ,new System.Data.SQLite.SQLiteParameter("@end_date",DbType.String)
                                                     ,new System.Data.SQLite.SQLiteParameter("@start_time",DbType.String)
                                                     ,new System.Data.SQLite.SQLiteParameter("@end_time",DbType.String)
                                                     ,new System.Data.SQLite.SQLiteParameter("@sheet_type",DbType.String)
                                                     ,new System.Data.SQLite.SQLiteParameter("@unit_type",DbType.String)
                    };
                    para[0].Value = softid;
                    para[1].Value = branch_no;
                    para[2].Value = DateTimeEx.GetNowDate2 + " 00:00:00.000";
                    para[3].Value = DateTimeEx.GetNowDate2 + " 00:00:00.000";
                    para[4].Value = DateTimeEx.GetNowLongTime;
                    para[5].Value = DateTimeEx.GetNowLongTime;
                    para[6].Value = pri_label_type;
                    para[7].Value = unType;
                    DataTable tab = dbHelper.ExecuteDataTable(builder.ToString(), para.Concat(extPara).ToArray());
                    if (tab != null && tab.Rows != null && tab.Rows.Count > 0)
                    {
                        //中包价格，如果没有定义，则计算
                        if (item.big_saleprc == 0)
                        {
                            // Missing prices are filled on the item before discounting:
                            // big_saleprc and big_vipprc both become sale_prc times unit_factor,
                            // and vip_prc becomes sale_prc.
                            item.big_saleprc = item.sale_prc * item.unit_factor;
                        }
                        if (item.vip_prc == 0)
                        {
                            item.vip_prc = item.sale_prc;
                        }
                        //中包价格会员价，如果没有定义，则计算
                        if (item.big_vipprc == 0)
                        {
                            item.big_vipprc = item.sale_prc * item.unit_factor;
                        }
                        salePriceRet.bResult = true;
                        discount = tab.Rows[0]["prc_zkrate"].ToDecimal();

                        pri_zk = tab.Rows[0]["prc_zk"].ToStringEx();
                        // prc_zk 0 is a fixed price, 1 or 2 discount the retail price, and 3
                        // discounts the member price. For example, a rate of 0.9 with vip_prc 9
                        // for unit A gives 8.1.
                        if (pri_zk == "0")
                        {
                            salePriceRet.Price = discount;
                        }
                        else if (pri_zk == "1" || pri_zk == "2")
                        {
                            salePriceRet.Price = (unType == "A" ? item.sale_prc * discount : item.big_saleprc * discount);
                        }
                        else if (pri_zk == "3")
                        {
                            salePriceRet.Price = (unType == "A" ? item.vip_prc * discount : item.big_vipprc * discount);
                        }
                        // The points flag, sheet number and sale type follow whichever row ends up
                        // supplying the price.
                        salePriceRet.Is_integral = (tab.Rows[0]["Is_integral"].ToIntEx() == 1);
                        salePriceRet.SaleType = SaleType + pri_zk;
                        salePriceRet.SaleSheet_no = tab.Rows[0]["sheet_no"].ToStringEx();

                        for (int i = 1; i < tab.Rows.Count; i++)//取特价促销最低价
                        {
                            pri_zk = tab.Rows[i]["prc_zk"].ToStringEx();
                            unit_type = tab.Rows[i]["unit_type"].ToStringEx();
                            discount = tab.Rows[i]["prc_zkrate"] != null ? tab.Rows[i]["prc_zkrate"].ToDecimal() : 0;
                            SaleSheet_no = tab.Rows[i]["sheet_no"].ToStringEx();

                            if (pri_zk == "0")
                            {
                                curPrice = discount;
                            }
                            else if (pri_zk == "3")
                            {
                                curPrice = (unType == "A" ? item.vip_prc * discount : item.big_vipprc * discount);
                            }
                            else
                            {
                                // Later rows with any other prc_zk discount the retail price.
                                curPrice = (unType == "A" ? item.sale_prc * discount : item.big_saleprc * discount);
                            }
                            // Ties keep the earlier row; only a strictly cheaper row replaces the
                            // sheet number, sale type and points flag.
                            if (curPrice < salePriceRet.Price && (curPrice != null && salePriceRet.Price != null))
                            {
                                salePriceRet.Price = curPrice;
                                salePriceRet.SaleSheet_no = SaleSheet_no;
                                salePriceRet.SaleType = SaleType + pri_zk;
                                salePriceRet.Is_integral = (tab.Rows[i]["Is_integral"].ToIntEx() == 1);
                            }
                        }

                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(DalSalePrice), ex);
            }
            return salePriceRet;
        }
        /// <summary>
        /// 分类特价取价（1：分类；2：品牌）
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="branch_no"></param>
        /// <param name="item"></param>
        /// <returns></returns>
        public SalePriceRet GetClssPecPosSalePrice(int softid, string branch_no, bi_item item, string unType, string clsbrand_flag = "1", string viptype_no = "")
        {
            SalePriceRet salePriceRet = new SalePriceRet();
            salePriceRet.bResult = false;
            try
            {

                //先取b单位的，如果没有，用A单位的*包装量
                if (unType == "A")
                {
                    // Uses the same unit fallback as GetPosSalePrice: the B promotion first,
                    // otherwise the A promotion times unit_factor, such as 8 × 6 = 48. Other unit
                    // types return not found.
                    salePriceRet = GetClssPecSalePrice(softid, branch_no, item, unType, clsbrand_flag, viptype_no);
                }
                else if (unType == "B")
                {
                    //先取b单位的，如果没有，用A单位的*包装量
                    SalePriceRet secPriceRet = GetClssPecSalePrice(softid, branch_no, item, unType, clsbrand_flag, viptype_no);
                    // Both lookups use the same category or brand flag and member type, so the
                    // fallback never switches between category and brand.
                    if (secPriceRet.bResult)
                    {
                        salePriceRet = secPriceRet;
                    }
                    else
                    {
                        SalePriceRet firPriceRet = GetClssPecSalePrice(softid, branch_no, item, "A", clsbrand_flag, viptype_no);
                        if (firPriceRet.bResult)
                        {
                            firPriceRet.Price = firPriceRet.Price * item.unit_factor;
                            salePriceRet = firPriceRet;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(DalSalePrice), ex);
            }
            return salePriceRet;
        }
        /// <summary>
        /// 取星期
        /// </summary>
        /// <returns></returns>
        public static int GetDayOfWeek()
        {
            int Week_No = 0;
            try
            {
                // Maps the weekday name to 1 through 7, with Monday as 1 and Sunday as 7, matching
                // the character positions read from week_str; if no name matches, 0 is returned.
                string dayOfWeek = DateTime.Now.DayOfWeek.ToStringEx();
                switch (dayOfWeek)
                {
                    case "Monday":
                        Week_No = 1;
                        break;
                    case "Tuesday":
                        Week_No = 2;
                        break;
                    case "Wednesday":
                        Week_No = 3;
                        break;
                    case "Thursday":
                        Week_No = 4;
                        break;
                    case "Friday":
                        Week_No = 5;
                        break;
                    case "Saturday":
                        Week_No = 6;
                        break;
                    case "Sunday":
                        Week_No = 7;
                        break;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(DalSalePrice), ex);
            }
            return Week_No;
        }
        /// <summary>
        /// 查询已存在的促销活动
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="start_date"></param>
        /// <param name="end_date"></param>
        /// <param name="branch_no"></param>
        /// <param name="sheetNo"></param>
        /// <param name="viptype_no"></param>
        /// <param name="approve_flag">1：只查审核的，2：全部</param>
        /// <returns></returns>
        public DataTable GetSpecPosSaleSheet(int softid, string start_date, string end_date, string branch_no, string sheetNo = "", string viptype_no = "", string approve_flag = "")
        {
            // Starts as an empty table, which callers get back if the query fails before a result
            // is assigned.
            DataTable tab = new DataTable();
            try
            {
                StringBuilder builder = new StringBuilder();
                DateTime dt = DateTime.Now;
                string pri_zk = string.Empty;
                string unit_type = string.Empty;
                string SaleSheet_no = string.Empty;
                string SaleType = "0";
                string pri_label_type = "PS";//传给打印的促销类型
                List<System.Data.SQLite.SQLiteParameter> extPara = new List<System.Data.SQLite.SQLiteParameter>();

                using (DbHelperSQLite dbHelper = new DbHelperSQLite(DbOperate.QUERY))
                {
                    // An empty approve_flag becomes "1", so by default only rows with display_flag
                    // 1 are listed; "2" drops the display_flag filter, and any other value filters
                    // on that value.
                    approve_flag = (approve_flag.ToStringEx(true) == "" ? "1" : approve_flag.ToStringEx(true));//默认允许所有在查询窗口查询已审核的单据
                    builder.Append("select sheet_no,prc_zk,branch_no,item_id,start_date,end_date,prc_zkrate,unit_type,is_integral,limit_type,limit_qty,last_date from pos_specresult");
                    builder.Append(" where softid=@softid and (branch_no=@branch_no or branch_no='*')");
                    if (approve_flag != "2")//2：全部单据
                    {
                        builder.Append(" and  display_flag=@display_flag ");
                        extPara.Add(new System.Data.SQLite.SQLiteParameter("@display_flag", approve_flag));
                    }
                    builder.Append(" and sheet_type=@sheet_type");
                    // Selects promotions whose period overlaps the requested range: a sheet
                    // running from day 4 to day 10 matches a query for days 1 to 5, but not one
                    // ending on day 3.
                    builder.Append(" and (@start_date<=end_date");
                    builder.Append(" and @end_date>=start_date)");
                    // Member type handling matches GetunTypePosSalePrice: an empty type lists "PS"
                    // sheets, "*" lists "PV" sheets with no vip_type filter, and a concrete type
                    // lists "PV" sheets for that type or '%'.
                    if (!String.IsNullOrEmpty(viptype_no))
                    {
                        if (viptype_no != "*")
                        {
                            builder.Append(" and (vip_type='%' or vip_type=@vip_type)");
                            extPara.Add(new System.Data.SQLite.SQLiteParameter("@vip_type", viptype_no));
                        }
                        SaleType = "1";
                        pri_label_type = "PV";
                    }
                    // An optional sheet number narrows the list to that sheet's rows.
                    if (!String.IsNullOrEmpty(sheetNo))
                    {
                        builder.Append(" and sheet_no=@sheet_no");
                        extPara.Add(new System.Data.SQLite.SQLiteParameter("@sheet_no", sheetNo));
                    }
                    System.Data.SQLite.SQLiteParameter[] para ={ new System.Data.SQLite.SQLiteParameter("@softid",DbType.Int32)
                                                     ,new System.Data.SQLite.SQLiteParameter("@branch_no",DbType.String)
                                                     ,new System.Data.SQLite.SQLiteParameter("@start_date",DbType.String)
                                                     ,new System.Data.SQLite.SQLiteParameter("@end_date",DbType.String)
                                                     ,new System.Data.SQLite.SQLiteParameter("@sheet_type",DbType.String)
                    };
                    para[0].Value = softid;
                    para[1].Value = branch_no;
                    // Both ends of the range are sent as midnight timestamps on the given dates.
                    para[2].Value = start_date + " 00:00:00.000";
                    para[3].Value = end_date + " 00:00:00.000";
                    para[4].Value = pri_label_type;
                    tab = dbHelper.ExecuteDataTable(builder.ToString(), para.Concat(extPara).ToArray());
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(DalSalePrice), ex);
            }
            return tab;
        }
    }
}
