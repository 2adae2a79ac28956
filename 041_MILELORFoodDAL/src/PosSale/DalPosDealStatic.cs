/*
 * Gathers the figures needed to close a POS shift and writes the closing records. GetDealOff is
 * the public entry point. With Find true it runs the sales queries (items, small and big classes,
 * payments, counts, amounts, desk charges and saved print items); with Find false it runs only the
 * VIP top-up queries. Either way the results go into one pos_dealStaticParam. Most sales queries
 * run once against pos_master, pos_detail, pos_pay or pos_saledesk and once against their _bak
 * twins, and the two results are added, merged or unioned. Insert takes a filled
 * pos_dealStaticParam, queues an end-date update plus pos_dealflow and pos_deal_item inserts, and
 * passes them to DBHelperMySQL.ExecuteSqlTran in one call.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Text;
using MySql.Data.MySqlClient;

using MILELOR.Utility;
using MILELOR.DBUtility;
using MILELOR.Food.Model;
using MILELOR.Food.DAL.Interface;

namespace MILELOR.Food.DAL.PosSale
{
    /// <summary>
    /// 类名：DalPosDealStatic
    /// 功能：获取班结必要数据
    /// </summary>
    public class DalPosDealStatic : PosDealStaticCommon, IDalPosDealStatic
    {
        #region 商品销售信息
        /// <summary>
        /// 商品销售信息表
        /// </summary>
        private DataTable GetDealOfItemTable(int softId, string branch_no, string jh_no, string operId, string dealNo)
        {
            // The inner query totals detail lines per item for one deal. Sheets are limited by
            // softid, branch_jg and deal_no, to sheet_type 11, 21 or 41, and to pay_status 02. The
            // join to bi_item c keeps only lines whose item exists in bi_item, and the outer join
            // to bi_item bb adds item_name and unit_no. give_qty sums sub_qty only where give_flag
            // is '1', so a line with sub_qty 2 and give_flag '1' adds 2 to both sub_qty and
            // give_qty.
            StringBuilder strSql = new StringBuilder();

            strSql.Append(" select bb.item_id,bb.item_name,bb.unit_no,aa.* from  (");
            strSql.Append(" select  ");
            strSql.Append(" b.softid,b.item_id,sum(b.sub_qty)as sub_qty,sum(b.real_amt)as real_amt, sum(case b.give_flag when '1' then b.sub_qty else 0 end) give_qty ");
            strSql.Append(" from pos_master a,pos_detail b ,bi_item c");
            strSql.Append(" where a.softid=b.softid and a.sheet_no=b.sheet_no");
            strSql.Append(" and b.softid=c.softid and b.item_id=c.item_id");

            strSql.Append(" and a.softid=@softid and a.branch_jg=@branch_no and a.deal_no=@deal_no and a.sheet_type in('11','21','41') and a.pay_status='02' ");

            strSql.Append(" group by   b.softid,b.item_id");
            strSql.Append(" )aa,bi_item bb  where  aa.softid=bb.softid and aa.item_id=bb.item_id");

            // Parameters are tied to the SQL by name. The index assignments below must follow the
            // order of this array.
            MySqlParameter[] param =
            {
                new MySqlParameter("@softid",MySqlDbType.Int32,4),
                new MySqlParameter("@branch_no",MySqlDbType.VarChar,6),
                new MySqlParameter("@deal_no",MySqlDbType.VarChar,30)
            };
            param[0].Value  = softId;
            param[1].Value  = branch_no;
            param[2].Value  = dealNo;

            // Live-table totals, one row per item. This table is returned unchanged when the
            // backup query finds no rows.
            DataTable dt_pos_detail = DBHelperMySQL.QueryTable(strSql.ToString(), param);



            #region  dt_pos_detail_bak

            // The same query runs against pos_master_bak and pos_detail_bak, so sheets already
            // moved to the backup tables still count toward this deal.
            StringBuilder strSql_bak = new StringBuilder();

            strSql_bak.Append(" select bb.item_id,bb.item_name,bb.unit_no,aa.* from  (");
            strSql_bak.Append(" select  ");
            strSql_bak.Append(" b.softid,b.item_id,sum(b.sub_qty)as sub_qty,sum(b.real_amt)as real_amt, sum(case b.give_flag when '1' then b.sub_qty else 0 end) give_qty ");
            strSql_bak.Append(" from pos_master_bak a,pos_detail_bak b ,bi_item c");
            strSql_bak.Append(" where a.softid=b.softid and a.sheet_no=b.sheet_no");
            strSql_bak.Append(" and b.softid=c.softid and b.item_id=c.item_id");


            strSql_bak.Append(" and a.softid=@softid and a.branch_jg=@branch_no and a.deal_no=@deal_no and a.sheet_type in('11','21','41') and a.pay_status='02' ");


            strSql_bak.Append(" group by   b.softid,b.item_id");
            strSql_bak.Append(" )aa,bi_item bb  where  aa.softid=bb.softid and aa.item_id=bb.item_id");



            // The same parameter array is passed again, so the backup query binds the same softid,
            // branch and deal number as the live one.
            DataTable dt_pos_detail_bak = DBHelperMySQL.QueryTable(strSql_bak.ToString(), param); ;

            // When the backup table has rows it becomes the result. Live rows are folded into it,
            // and the live table itself is not returned.
            if (dt_pos_detail_bak != null && dt_pos_detail_bak.Rows.Count > 0)
            {
                // Live rows are matched to backup rows by item_id. An item sold in both
                // pos_detail and pos_detail_bak for this deal yields one row with summed totals.
                foreach (DataRow _drLive in dt_pos_detail.Rows)
                {
                    DataRow _drMatch = null;
                    // This is a linear search, so the fold costs live rows times backup rows.
                    // item_id is compared as text through Utils.ToStringEx on both sides.
                    foreach (DataRow _drBak in dt_pos_detail_bak.Rows)
                    {
                        if (Utils.ToStringEx(_drBak["item_id"]) == Utils.ToStringEx(_drLive["item_id"]))
                        {
                            _drMatch = _drBak;
                            break;
                        }
                    }
                    if (_drMatch == null)
                    {
                        // ImportRow copies a live row whose item has no backup row into the backup
                        // table. The columns line up because both queries select the same list.
                        dt_pos_detail_bak.ImportRow(_drLive);
                    }
                    else
                    {
                        // Worked case: a backup row with qty 1, amount 15 and give 0 plus a live
                        // row with qty 2, amount 30 and give 1 leaves 3, 45 and 1 in the backup
                        // row.
                        _drMatch["sub_qty"] = Utils.ToDecimal(_drMatch["sub_qty"]) + Utils.ToDecimal(_drLive["sub_qty"]);
                        _drMatch["real_amt"] = Utils.ToDecimal(_drMatch["real_amt"]) + Utils.ToDecimal(_drLive["real_amt"]);
                        _drMatch["give_qty"] = Utils.ToDecimal(_drMatch["give_qty"]) + Utils.ToDecimal(_drLive["give_qty"]);
                    }
                }

                return dt_pos_detail_bak;
            }
            #endregion

            // Reached only when the backup query gave null or no rows.
            return dt_pos_detail;
        }

        /// <summary>
        /// 商品销售信息
        /// </summary>
        private List<dealNowOfItem> GetDealOfItem(int softId, string branch_no, string jh_no, string operId, string dealNo)
        {
            // Each row of the combined table becomes one dealNowOfItem. A null table gives an
            // empty list rather than null, so callers can iterate without a check.
            List<dealNowOfItem> lstItem = new List<dealNowOfItem>();
            dealNowOfItem dealNowItem = null;

            DataTable dtDealOfItem = GetDealOfItemTable(softId, branch_no, jh_no, operId, dealNo);

            if (dtDealOfItem != null)
            {
                foreach (DataRow _drItem in dtDealOfItem.Rows)
                {
                    dealNowItem = new dealNowOfItem();
                    dealNowItem.itemName = Utils.ToStringEx(_drItem["item_name"]);
                    // item_id is read as an integer here, although the fold above matched it as
                    // text.
                    dealNowItem.itemNo = Utils.ToIntEx(_drItem["item_id"]);
                    dealNowItem.saleQty = Utils.ToDecimal(_drItem["sub_qty"]);
                    dealNowItem.saleAmt = Utils.ToDecimal(_drItem["real_amt"]);
                    dealNowItem.giveQty = Utils.ToDecimal(_drItem["give_qty"]);
                    dealNowItem.Unit_no = Utils.ToStringEx(_drItem["unit_no"]);
                    lstItem.Add(dealNowItem);
                }
            }
            return lstItem;
        }
        #endregion

        #region  小类别销售信息
        /// <summary>
        /// 小类别销售信息表
        /// </summary>
        private DataTable GetDealOfClsTable(int softId, string branch_jg, string jh_no, string operId, string dealNo)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("   select bb.cls_name,aa.* from   ");
            strSql.Append(" (");
            // Unlike the item and big-class queries, this one combines live and backup data inside
            // SQL. Each half groups by cls_no, UNION ALL stacks the halves, and the outer GROUP BY
            // adds them. So a class with qty 5 and amount 100 live plus qty 2 and amount 40 in
            // backup yields one row of 7 and 140.
            strSql.Append(" SELECT  G.softid,G.cls_no,sum(G.sub_qty)as sub_qty,sum(G.real_amt)as real_amt,sum(G.give_qty)as give_qty \r\n\t\t\t                            from \r\n\t\t\t                            (\r\n\t\t\t                            select b.softid,c.cls_no,sum(b.sub_qty)as sub_qty,sum(b.real_amt)as real_amt, sum(case b.give_flag when '1' then b.sub_qty else 0 end) give_qty\r\n\t\t\t\t                            from pos_master a,pos_detail b ,bi_item c\r\n                                        where a.softid=b.softid and a.sheet_no=b.sheet_no\r\n                                                and b.softid=c.softid and b.item_id=c.item_id\r\n                                                and a.softid=@softid and a.branch_jg=@branch_jg  and a.deal_no=@deal_no \r\n                                                and a.sheet_type in('11','21','41') and a.pay_status='02' group by   b.softid,c.cls_no \r\n\t\t\t                            union all \r\n                                        select b.softid,c.cls_no,sum(b.sub_qty)as sub_qty,sum(b.real_amt)as real_amt, sum(case b.give_flag when '1' then b.sub_qty else 0 end) give_qty\r\n\t\t\t\t                                from pos_master_bak a,pos_detail_bak b ,bi_item c\r\n                                        where a.softid=b.softid and a.sheet_no=b.sheet_no\r\n                                                and b.softid=c.softid and b.item_id=c.item_id\r\n                                                and a.softid=@softid and a.branch_jg=@branch_jg  and a.deal_no=@deal_no \r\n                                                and a.sheet_type in('11','21','41') and a.pay_status='02' group by   b.softid,c.cls_no \r\n\t\t\t                            ) G group by G.softid,G.cls_no ");

            // The join to bi_cls adds cls_name and drops any class whose bi_cls row lacks
            // output_flag 1 or that has no bi_cls row.
            strSql.Append(" )aa,bi_cls bb  where  aa.softid=bb.softid and aa.cls_no=bb.cls_no and bb.output_flag=1");

            // @branch_jg appears in both halves of the union, and one binding serves every
            // occurrence of the name.
            MySqlParameter[] param =
            {
                new MySqlParameter("@softid",MySqlDbType.Int32,4),
                new MySqlParameter("@branch_jg",MySqlDbType.VarChar,6),
                new MySqlParameter("@deal_no",MySqlDbType.VarChar,30)
            };
            param[0].Value  = softId;
            param[1].Value  = branch_jg;
            param[2].Value  = dealNo;

            // The result is returned directly. No C# merge step follows, because the union has
            // already combined both sources.
            return DBHelperMySQL.QueryTable(strSql.ToString(), param);
        }

        /// <summary>
        /// 小类别销售信息
        /// </summary>
        private List<dealNowOfCls> GetDealOfCls(int softId, string branch_no, string jh_no, string operId, string dealNo)
        {
            // Of the list builders, only this one catches exceptions itself. A failing query is
            // logged, and the list built so far (possibly empty) is returned, so GetDealOff never
            // receives that exception.
            List<dealNowOfCls> lstCls = new List<dealNowOfCls>();

            try
            {

                dealNowOfCls dealNowItem = null;

                DataTable dtDealOfCls = GetDealOfClsTable(softId, branch_no, jh_no, operId, dealNo);



                if (dtDealOfCls != null)
                {
                    foreach (DataRow _drItem in dtDealOfCls.Rows)
                    {
                        dealNowItem = new dealNowOfCls();
                        dealNowItem.clsName = Utils.ToStringEx(_drItem["cls_name"]);
                        // cls_no is the item's class from bi_item, carried through the inner
                        // select and converted to an integer for clsNo.
                        dealNowItem.clsNo = Utils.ToIntEx(_drItem["cls_no"]);
                        dealNowItem.saleQty = Utils.ToDecimal(_drItem["sub_qty"]);
                        dealNowItem.saleAmt = Utils.ToDecimal(_drItem["real_amt"]);
                        dealNowItem.giveQty = Utils.ToDecimal(_drItem["give_qty"]);
                        lstCls.Add(dealNowItem);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(DalPosDealStatic), ex);
            }


            return lstCls;
        }
        #endregion

        #region 大类别销售信息
        /// <summary>
        /// 大类别销售信息表
        /// </summary>
        private DataTable GetDealOfBigClsTable(int softId, string branch_jg, string jh_no, string operId, string dealNo)
        {
            // Totals are grouped by the first two characters of the item's cls_no (substring from
            // position 1, length 2), and that prefix is joined to bi_cls.cls_no. For example, an
            // item in class 0305 counts under 03, but only if bi_cls has a row 03 with output_flag
            // 1. Items whose prefix has no such row drop out.
            StringBuilder strSql = new StringBuilder();

            strSql.Append("   select bb.cls_name,aa.* from   ");
            strSql.Append(" (");
            strSql.Append(" select  ");
            strSql.Append(" b.softid,substring(c.cls_no,1,2) as cls_no,sum(b.sub_qty)as sub_qty,sum(b.real_amt)as real_amt, sum(case b.give_flag when '1' then b.sub_qty else 0 end) give_qty ");
            strSql.Append(" from pos_master a,pos_detail b ,bi_item c");
            strSql.Append(" where ");
            strSql.Append(" a.softid=b.softid and a.sheet_no=b.sheet_no");
            strSql.Append(" and b.softid=c.softid and b.item_id=c.item_id");

            strSql.Append(" and a.softid=@softid and a.branch_jg=@branch_jg and  a.deal_no=@deal_no and a.sheet_type in('11','21','41') and a.pay_status='02'  ");

            strSql.Append(" group by   b.softid,substring(c.cls_no,1,2)");
            strSql.Append(" )aa,bi_cls bb  where  aa.softid=bb.softid and aa.cls_no=bb.cls_no and bb.output_flag=1");


            MySqlParameter[] param =
            {
                new MySqlParameter("@softid",MySqlDbType.Int32,4),
                new MySqlParameter("@branch_jg",MySqlDbType.VarChar,6),
                new MySqlParameter("@deal_no",MySqlDbType.VarChar,30)
            };
            param[0].Value  = softId;
            param[1].Value  = branch_jg;
            param[2].Value  = dealNo;

            // Live big-class totals, one row per two-character prefix.
            DataTable _dt = DBHelperMySQL.QueryTable(strSql.ToString(), param);


            #region dt_pos_detail_bak
            // The same grouping runs against the backup tables.
            StringBuilder strSql_bak = new StringBuilder();

            strSql_bak.Append("   select bb.cls_name,aa.* from   ");
            strSql_bak.Append(" (");
            strSql_bak.Append(" select  ");
            strSql_bak.Append(" b.softid,substring(c.cls_no,1,2) as cls_no,sum(b.sub_qty)as sub_qty,sum(b.real_amt)as real_amt ,sum(case b.give_flag when '1' then b.sub_qty else 0 end) give_qty ");
            strSql_bak.Append(" from pos_master_bak a,pos_detail_bak b ,bi_item c");
            strSql_bak.Append(" where ");
            strSql_bak.Append(" a.softid=b.softid and a.sheet_no=b.sheet_no");
            strSql_bak.Append(" and b.softid=c.softid and b.item_id=c.item_id");

            strSql_bak.Append(" and a.softid=@softid and a.branch_jg=@branch_jg and  a.deal_no=@deal_no and a.sheet_type in('11','21','41') and a.pay_status='02'  ");

            strSql_bak.Append(" group by   b.softid,substring(c.cls_no,1,2)");
            strSql_bak.Append(" )aa,bi_cls bb  where  aa.softid=bb.softid and aa.cls_no=bb.cls_no and bb.output_flag=1");


            // The parameter array is reused, binding the same values as the live query.
            DataTable _dt_bak = DBHelperMySQL.QueryTable(strSql_bak.ToString(), param); ;

            // When the backup query has rows, the live rows are merged into the backup table and
            // that table is returned. Otherwise the live table alone is returned.
            if (_dt_bak != null && _dt_bak.Rows.Count > 0)
            {
                // DataTable.Merge pairs rows by primary key. Where the tables carry none, the live
                // rows are appended beside the backup rows rather than added to them.
                _dt_bak.Merge(_dt, false, MissingSchemaAction.AddWithKey);
                return _dt_bak;
            }
            #endregion

            return _dt;
        }

        /// <summary>
        /// 大类别销售信息
        /// </summary>
        private List<dealNowOfCls> GetDealOfBigCls(int softId, string branch_no, string jh_no, string operId, string dealNo)
        {
            // Each row of the returned table becomes its own dealNowOfCls. Rows are not combined
            // by cls_no here.
            List<dealNowOfCls> lstCls = new List<dealNowOfCls>();
            dealNowOfCls dealNowItem = null;

            DataTable dtDealOfCls = GetDealOfBigClsTable(softId, branch_no, jh_no, operId, dealNo);

            if (dtDealOfCls != null)
            {
                foreach (DataRow _drItem in dtDealOfCls.Rows)
                {
                    dealNowItem = new dealNowOfCls();
                    dealNowItem.clsName = Utils.ToStringEx(_drItem["cls_name"]);
                    dealNowItem.clsNo = Utils.ToIntEx(_drItem["cls_no"]);
                    dealNowItem.saleQty = Utils.ToDecimal(_drItem["sub_qty"]);
                    dealNowItem.saleAmt = Utils.ToDecimal(_drItem["real_amt"]);
                    dealNowItem.giveQty = Utils.ToDecimal(_drItem["give_qty"]);
                    lstCls.Add(dealNowItem);
                }
            }
            return lstCls;
        }
        #endregion


        #region 付款方式

        /// <summary>
        /// 付款方式信息表
        /// </summary>
        private DataTable GetDealOfPayTable(int softId, string branch_no, string jh_no, string operId, string dealNo)
        {
            DataTable dt = new DataTable();
            StringBuilder strSql = new StringBuilder();

            strSql.Append(" select aa.* from ( ");
            // The inner halves total pos_pay.pay_amt per pay_way over live and backup sheets with
            // pay_type 00, 01, 03 or 08, and the outer group adds the halves. For example, pay_way
            // 01 with 120 live and 30 backup gives 150. pay_name comes from bi_payinfo by pay_way,
            // matching either this softid or softid 0. Pay types 02, 04, 05, 06 and 07 are summed
            // separately by GetGiveAmt, so the two methods cover disjoint payments.
            strSql.Append(" select G.deal_no,G.softid,G.pay_way,(select pay_name from bi_payinfo where pay_way=G.pay_way and (softid=@softid or softid=0)) as pay_name,ifnull(sum(G.payamt),0) as payamt \r\n                                        from (\r\n\t\t\t                                        select   \r\n\t\t\t                                        a.softid,a.deal_no, b.pay_way ,(select pay_name from bi_payinfo where pay_way=b.pay_way and (softid=@softid or softid=0)) as pay_name,ifnull(sum(b.pay_amt),0) as payamt  \r\n\t\t\t                                        from pos_master a,pos_pay b \r\n\t\t\t                                        where a.softid=b.softid  \r\n\t\t\t                                        and a.sheet_no=b.sheet_no and a.sheet_type in('11','21','41') and a.pay_status='02' and b.pay_type in('00','01','03','08')\r\n\t\t\t                                        and a.softid=@softid and a.branch_jg=@branch_no and a.deal_no=@deal_no\r\n\t\t\t                                        group by  a.deal_no,a.softid,b.pay_way  \r\n\t\t\t                                    union all \r\n\t\t\t                                        select   \r\n\t\t\t                                        a.softid,a.deal_no, b.pay_way ,(select pay_name from bi_payinfo where pay_way=b.pay_way and (softid=@softid or softid=0)) as pay_name,ifnull(sum(b.pay_amt),0) as payamt  \r\n\t\t\t                                        from pos_master_bak a,pos_pay_bak b \r\n\t\t\t                                        where a.softid=b.softid  \r\n\t\t\t                                        and a.sheet_no=b.sheet_no and a.sheet_type in('11','21','41') and a.pay_status='02' and b.pay_type in('00','01','03','08')\r\n\t\t\t                                        and a.softid=@softid and a.branch_jg=@branch_no and a.deal_no=@deal_no\r\n\t\t\t                                        group by  a.deal_no,a.softid,b.pay_way \r\n                                        ) G group by G.deal_no,G.softid,G.pay_way   ");
            // The outer select aa.* only wraps the grouped union and adds no filter.
            strSql.Append(" )aa ");

            // A single binding of each name serves the live half, the backup half and every
            // pay_name subquery.
            MySqlParameter[] param =
            {
                new MySqlParameter("@softid",MySqlDbType.Int32,4),
                new MySqlParameter("@branch_no",MySqlDbType.VarChar,6),
                new MySqlParameter("@deal_no",MySqlDbType.VarChar,30)
            };
            param[0].Value  = softId;
            param[1].Value  = branch_no;
            param[2].Value  = dealNo;

            return DBHelperMySQL.QueryTable(strSql.ToString(), param);
        }

        /// <summary>
        /// 付款方式信息
        /// </summary>
        private List<dealNowOfPay> GetDealOfPay(int softId, string branch_no, string jh_no, string operId, string dealNo)
        {
            // A null table yields an empty list.
            List<dealNowOfPay> lstPay = new List<dealNowOfPay>();
            dealNowOfPay dealNowPay = null;

            DataTable dtDealOfPay = GetDealOfPayTable(softId, branch_no, jh_no, operId, dealNo);
            if (dtDealOfPay != null)
            {
                // The table passes through DalCommand.ToFieldCHNName before it is read. The loop
                // below still reads pay_way, pay_name and payamt by those names, so those columns
                // must survive that call.
                dtDealOfPay = DalCommand.ToFieldCHNName(dtDealOfPay, softId, pubQueryModel.S100108);
                foreach (DataRow _drPay in dtDealOfPay.Rows)
                {
                    dealNowPay = new dealNowOfPay();
                    dealNowPay.payWay = Utils.ToStringEx(_drPay["pay_way"]);
                    // payWayName carries the bi_payinfo text. Insert compares it to a fixed string
                    // to choose app_type 04, so its exact spelling matters there.
                    dealNowPay.payWayName = Utils.ToStringEx(_drPay["pay_name"]);
                    dealNowPay.payAmt = Utils.ToDecimal(_drPay["payamt"]);
                    lstPay.Add(dealNowPay);
                }
            }
            return lstPay;
        }
        #endregion

        #region 退货来客
        /// <summary>
        /// 退货来笔信息
        /// </summary>
        private int GetOrderCount(int softId, string branch_no, string jh_no, string operId, string dealNo)
        {
            // Counts sheets of types 11, 21 and 41 with pay_status 02 for this deal, live plus
            // backup. count(1) always returns one row, so 40 live and 12 backup give 52.
            int iNum = 0;
            DataTable dt = new DataTable();
            StringBuilder sb_pos_master = new StringBuilder();
            sb_pos_master.Append("select count(1) as total from  pos_master ");
            sb_pos_master.Append(" where  softid=@softid and branch_jg=@branch_no and  deal_no=@deal_no and sheet_type in('11','21','41') and pay_status='02'  ");
            MySqlParameter[] param =
            {
                new MySqlParameter("@softid",MySqlDbType.Int32,4),
                new MySqlParameter("@branch_no",MySqlDbType.VarChar,6),
                new MySqlParameter("@deal_no",MySqlDbType.VarChar,30)
            };
            param[0].Value  = softId;
            param[1].Value  = branch_no;
            param[2].Value  = dealNo;



            dt = DBHelperMySQL.QueryTable(sb_pos_master.ToString(), param);

            if (dt != null && dt.Rows.Count > 0)
            {
                // The single count row is read by the alias total.
                iNum = Utils.ToIntEx(dt.Rows[0]["total"]);
            }

            StringBuilder sb_pos_master_bak = new StringBuilder();
            // The same count runs against pos_master_bak.
            sb_pos_master_bak.Append("select count(1) as total from  pos_master_bak ");
            sb_pos_master_bak.Append(" where  softid=@softid and branch_jg=@branch_no and  deal_no=@deal_no and sheet_type in('11','21','41') and pay_status='02'  ");
            // The parameter array is reused, so both counts bind the same softid, branch and deal
            // number.
            DataTable dt_bak = DBHelperMySQL.QueryTable(sb_pos_master_bak.ToString(), param); ;

            if (dt_bak != null && dt_bak.Rows.Count > 0)
            {
                iNum += Utils.ToIntEx(dt_bak.Rows[0]["total"]);
            }
            return iNum;
        }
        #endregion

        #region 开始时间及营业金额
        /// <summary>
        /// 获取班结开始时间及营业金额
        /// </summary>
        private pos_deal GetPosDeal(int softId, string branch_no, string jh_no, string operId, string dealNo)
        {
            // Unlike the sheet queries, pos_deal is filtered on branch_no rather than branch_jg
            // and is read only from the live table. Of the selected columns, only start_date and
            // work_amt are copied. With no matching row, the freshly constructed pos_deal is
            // returned with whatever values it starts with.
            pos_deal _Model = new pos_deal();
            DataTable dt = new DataTable();
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select softid,deal_no,jh_no,branch_no,oper_id,start_date,work_amt,end_date,appr_flag,appr_date  from  pos_deal ");
            strSql.Append(" where  softid=@softid and branch_no=@branch_no and  deal_no=@deal_no ");
            MySqlParameter[] param =
            {
                new MySqlParameter("@softid",MySqlDbType.Int32,4),
                new MySqlParameter("@branch_no",MySqlDbType.VarChar,6),
                new MySqlParameter("@deal_no",MySqlDbType.VarChar,30)
            };
            param[0].Value  = softId;
            param[1].Value  = branch_no;
            param[2].Value  = dealNo;
            dt = DBHelperMySQL.QueryTable(strSql.ToString(), param);

            if (dt != null && dt.Rows.Count > 0)
            {

                // Only the first row is used if several match.
                _Model.start_date = Utils.ToDateTimeEx(dt.Rows[0]["start_date"]);
                _Model.work_amt = Utils.ToDecimal(dt.Rows[0]["work_amt"]);
            }
            return _Model;
        }
        #endregion

        #region 就餐人数
        //就餐人数
        private int GetPeopleCount(int softId, string branch_no, string jh_no, string operId, string dealNo)
        {
            // Adds pos_saledesk.man_nums over the deal's sheets, live first and then backup. SUM
            // over no matching rows gives NULL, and that value is passed through Utils.ToIntEx
            // like any other.
            int iNum = 0;
            DataTable dt = new DataTable();
            StringBuilder sb_pos_master = new StringBuilder();
            sb_pos_master.Append("select sum(man_nums) people_nums from pos_saledesk a , pos_master b ");
            sb_pos_master.Append(" where a.softid=b.softid and a.sheet_no=b.sheet_no ");
            sb_pos_master.Append(" and b.softid=@softid and b.branch_jg=@branch_no and  b.deal_no=@deal_no and b.sheet_type in('11','21','41') and b.pay_status='02' ");


            MySqlParameter[] param =
            {
                new MySqlParameter("@softid",MySqlDbType.Int32,4),
                new MySqlParameter("@branch_no",MySqlDbType.VarChar,6),
                new MySqlParameter("@deal_no",MySqlDbType.VarChar,30)
            };
            param[0].Value  = softId;
            param[1].Value  = branch_no;
            param[2].Value  = dealNo;



            dt = DBHelperMySQL.QueryTable(sb_pos_master.ToString(), param);

            if (dt != null && dt.Rows.Count > 0)
            {
                iNum = Utils.ToIntEx(dt.Rows[0]["people_nums"]);
            }

            StringBuilder sb_pos_master_bak = new StringBuilder();
            // The backup half joins pos_saledesk_bak to pos_master_bak with the same sheet
            // filters.
            sb_pos_master_bak.Append("select sum(man_nums) people_nums from pos_saledesk_bak a , pos_master_bak b ");
            sb_pos_master_bak.Append(" where a.softid=b.softid and a.sheet_no=b.sheet_no ");
            sb_pos_master_bak.Append(" and b.softid=@softid and b.branch_jg=@branch_no and  b.deal_no=@deal_no and b.sheet_type in('11','21','41') and b.pay_status='02' ");
            DataTable dt_bak = DBHelperMySQL.QueryTable(sb_pos_master_bak.ToString(), param);

            if (dt_bak != null && dt_bak.Rows.Count > 0)
            {
                iNum += Utils.ToIntEx(dt_bak.Rows[0]["people_nums"]);
            }
            return iNum;
        }
        #endregion

        #region 销售总额 销售赠送额
        //销售总额 销售赠送额
        private decimal GetSaleAmt(int softId, string branch_no, string jh_no, string operId, string dealNo, out decimal Give_Amt)
        {
            // Returns the deal's sheet-level real_amt total from pos_master plus pos_master_bak.
            // Through Give_Amt it passes out the org_amt of detail lines with give_flag '1', live
            // plus backup. Example: real_amt 800 live and 200 backup returns 1000, and given lines
            // with org_amt 30 live and 10 backup set Give_Amt to 40.
            decimal real_amt = 0;
            // Give_Amt starts at 0, so it stays 0 when neither give query yields a row.
            Give_Amt = 0;
            DataTable dt = new DataTable();
            StringBuilder sb_pos_master = new StringBuilder();
            sb_pos_master.Append("select sum(real_amt) real_amt from pos_master ");
            sb_pos_master.Append(" where softid=@softid and branch_jg=@branch_no and  deal_no=@deal_no and sheet_type in('11','21','41') and pay_status='02' ");
            MySqlParameter[] param =
            {
                new MySqlParameter("@softid",MySqlDbType.Int32,4),
                new MySqlParameter("@branch_no",MySqlDbType.VarChar,6),
                new MySqlParameter("@deal_no",MySqlDbType.VarChar,30)
            };
            param[0].Value  = softId;
            param[1].Value  = branch_no;
            param[2].Value  = dealNo;
            dt = DBHelperMySQL.QueryTable(sb_pos_master.ToString(), param);
            if (dt != null && dt.Rows.Count > 0)
            {
                real_amt = Utils.ToDecimal(dt.Rows[0]["real_amt"]);
            }

            StringBuilder sb_pos_master_bak = new StringBuilder();
            sb_pos_master_bak.Append("select sum(real_amt) real_amt from pos_master_bak ");
            sb_pos_master_bak.Append(" where softid=@softid and branch_jg=@branch_no and  deal_no=@deal_no and sheet_type in('11','21','41') and pay_status='02' ");
            DataTable dt_bak = DBHelperMySQL.QueryTable(sb_pos_master_bak.ToString(), param);
            if (dt_bak != null && dt_bak.Rows.Count > 0)
            {
                real_amt += Utils.ToDecimal(dt_bak.Rows[0]["real_amt"]);
            }

            #region  获取赠送额

            // Give amounts use the org_amt of the given detail lines, not the sheet totals used
            // above.
            sb_pos_master = new StringBuilder();
            sb_pos_master.Append("select sum(b.org_amt) org_amt from pos_master as a , pos_detail as b ");
            sb_pos_master.Append(" where a.softid=b.softid and a.sheet_no=b.sheet_no and  a.softid=@softid and a.branch_jg=@branch_no \r\n                                   and a.deal_no=@deal_no and a.sheet_type in('11','21','41') and a.pay_status='02' and b.give_flag='1' ");

            // A fresh parameter array with the same names and values is built for the give
            // queries, and the backup give query reuses it.
            param = new MySqlParameter[]{			
										new MySqlParameter("@softid",MySqlDbType.Int32,4),
                                        new MySqlParameter("@branch_no",MySqlDbType.VarChar,6),
                                        new MySqlParameter("@deal_no",MySqlDbType.VarChar,30)
									};
            
            param[0].Value  = softId;
            param[1].Value  = branch_no;
            param[2].Value  = dealNo;

            dt = null;
            dt = DBHelperMySQL.QueryTable(sb_pos_master.ToString(), param);
            if (dt != null && dt.Rows.Count > 0)
            {
                Give_Amt = Utils.ToDecimal(dt.Rows[0]["org_amt"]);
            }



            StringBuilder sb_pos_master_bak_1 = new StringBuilder();
            sb_pos_master_bak_1.Append("select sum(b.org_amt) org_amt from pos_master_bak as a , pos_detail_bak as b ");
            sb_pos_master_bak_1.Append(" where a.softid=b.softid and a.sheet_no=b.sheet_no and  a.softid=@softid and a.branch_jg=@branch_no \r\n                                   and a.deal_no=@deal_no and a.sheet_type in('11','21','41') and a.pay_status='02' and b.give_flag='1' ");

            DataTable dt_bak_1 = DBHelperMySQL.QueryTable(sb_pos_master_bak_1.ToString(), param); ;
            if (dt_bak_1 != null && dt_bak_1.Rows.Count > 0)
            {
                // The backup given total is added onto the live one.
                Give_Amt = Give_Amt + Utils.ToDecimal(dt_bak_1.Rows[0]["org_amt"]);
            }
            #endregion

            return real_amt;
        }
        #endregion

        #region 票面赠送额 整单抹零
        /// <summary>
        /// 获取票面赠送额 整单抹零,免单,临时指定赠送额
        /// </summary>
        private List<decimal> GetGiveAmt(int softId, string branch_no, string jh_no, string operId, string dealNo)
        {
            // Returns exactly four totals in a fixed order that GetDealOff reads by index. [0] is
            // pay_type 04 as ml_amt, [1] is pay_type 02 as free_amt, [2] is pay_type 05 as
            // spec_amtfree, and [3] is pay_type 06 or 07 as cp_value. Reordering the Add calls at
            // the end shifts every field GetDealOff fills from this list.
            List<decimal> list = new List<decimal>();
            decimal free_amt = 0;
            decimal ml_amt = 0;
            decimal spec_amtfree = 0;
            decimal cp_value = 0;
            DataTable dt = new DataTable();

            StringBuilder sb_pos_pay = new StringBuilder();

            #region 来笔 新语句
            // One pass over pos_pay uses conditional sums. Each payment adds its pay_amt to the
            // column for its pay_type and 0 to the others, so a type 06 payment of 20 adds 20 to
            // cp_value only. Payments of other types add to none of the four.
            sb_pos_pay.Append("select ");
            sb_pos_pay.Append("sum(case a.pay_type ");
            sb_pos_pay.Append("when '04' then a.pay_amt else 0 end) ml_amt");
            sb_pos_pay.Append(",sum(case a.pay_type ");
            sb_pos_pay.Append("when '02' then a.pay_amt else 0 end) free_amt,");
            sb_pos_pay.Append("sum(case a.pay_type ");
            sb_pos_pay.Append("when '05' then a.pay_amt else 0 end) spec_amtfree,");
            sb_pos_pay.Append("sum(case when a.pay_type ='06' or a.pay_type ='07' then a.pay_amt else 0 end) cp_value ");
            sb_pos_pay.Append(" from pos_pay a , pos_master b");
            sb_pos_pay.Append(" where a.softid=b.softid and  a.sheet_no=b.sheet_no");
            sb_pos_pay.Append(" and b.softid=@softid and b.branch_jg=@branch_no");
            sb_pos_pay.Append(" and  b.deal_no=@deal_no and sheet_type in('11','21','41') and pay_status='02' ");

            MySqlParameter[] param =
            {
                new MySqlParameter("@softid",MySqlDbType.Int32,4),
                new MySqlParameter("@branch_no",MySqlDbType.VarChar,6),
                new MySqlParameter("@deal_no",MySqlDbType.VarChar,30)
            };
            param[0].Value  = softId;
            param[1].Value  = branch_no;
            param[2].Value  = dealNo;

            dt = DBHelperMySQL.QueryTable(sb_pos_pay.ToString(), param);
            if (dt != null && dt.Rows.Count > 0)
            {
                ml_amt = Utils.ToDecimal(dt.Rows[0]["ml_amt"]);
                free_amt = Utils.ToDecimal(dt.Rows[0]["free_amt"]);
                spec_amtfree = Utils.ToDecimal(dt.Rows[0]["spec_amtfree"]);
                cp_value = Utils.ToDecimal(dt.Rows[0]["cp_value"]);
            }

            #endregion

            #region 往笔 历史数据
            // The same four conditional sums run over pos_pay_bak joined to pos_master_bak.
            StringBuilder pos_pay_bak = new StringBuilder();

            pos_pay_bak.Append("select ");
            pos_pay_bak.Append("sum(case a.pay_type ");
            pos_pay_bak.Append("when '04' then a.pay_amt else 0 end) ml_amt");
            pos_pay_bak.Append(",sum(case a.pay_type ");
            pos_pay_bak.Append("when '02' then a.pay_amt else 0 end) free_amt,");
            pos_pay_bak.Append("sum(case a.pay_type ");
            pos_pay_bak.Append("when '05' then a.pay_amt else 0 end) spec_amtfree,");
            pos_pay_bak.Append("sum(case when a.pay_type ='06' or a.pay_type ='07' then a.pay_amt else 0 end) cp_value ");
            pos_pay_bak.Append(" from pos_pay_bak a , pos_master_bak b");
            pos_pay_bak.Append(" where a.softid=b.softid and  a.sheet_no=b.sheet_no");
            pos_pay_bak.Append(" and b.softid=@softid and b.branch_jg=@branch_no");
            pos_pay_bak.Append(" and  b.deal_no=@deal_no and sheet_type in('11','21','41') and pay_status='02' ");

            DataTable dt_bak = DBHelperMySQL.QueryTable(pos_pay_bak.ToString(), param); ;
            if (dt_bak != null && dt_bak.Rows.Count > 0)
            {
                // Backup totals are added column by column onto the live ones.
                ml_amt += Utils.ToDecimal(dt_bak.Rows[0]["ml_amt"]);
                free_amt += Utils.ToDecimal(dt_bak.Rows[0]["free_amt"]);
                spec_amtfree += Utils.ToDecimal(dt_bak.Rows[0]["spec_amtfree"]);
                cp_value += Utils.ToDecimal(dt_bak.Rows[0]["cp_value"]);
            }
            #endregion

            // The Add order defines the index contract described above.
            list.Add(ml_amt);
            list.Add(free_amt);
            list.Add(spec_amtfree);
            list.Add(cp_value);
            return list;
        }
        #endregion

        #region  获取折扣额
        //获取折扣额
        private decimal GetDisAmt(int softId, string branch_no, string jh_no, string operId, string dealNo)
        {
            // The discount is taken per detail line as org_amt minus real_amt and summed, live
            // first and then backup. A line with org_amt 50 and real_amt 45 adds 5. There is no
            // give_flag filter, so given lines count with whatever difference they carry.
            decimal dis_amt = 0;
            DataTable dt = new DataTable();
            StringBuilder sb_pos_master = new StringBuilder();
            sb_pos_master.Append("select sum(a.org_amt-a.real_amt) dis_amt from pos_detail a , pos_master b");
            sb_pos_master.Append(" where a.softid=b.softid and  a.sheet_no=b.sheet_no");
            sb_pos_master.Append(" and b.softid=@softid and b.branch_jg=@branch_no and b.deal_no=@deal_no and b.sheet_type in('11','21','41') and b.pay_status='02' ");

            MySqlParameter[] param =
            {
                new MySqlParameter("@softid",MySqlDbType.Int32,4),
                new MySqlParameter("@branch_no",MySqlDbType.VarChar,6),
                new MySqlParameter("@deal_no",MySqlDbType.VarChar,30)
            };
            param[0].Value  = softId;
            param[1].Value  = branch_no;
            param[2].Value  = dealNo;


            dt = DBHelperMySQL.QueryTable(sb_pos_master.ToString(), param);
            if (dt != null && dt.Rows.Count > 0)
            {
                dis_amt = Utils.ToDecimal(dt.Rows[0]["dis_amt"]);
            }

            DataTable dt_bak = new DataTable();
            StringBuilder sb_pos_master_bak = new StringBuilder();
            sb_pos_master_bak.Append("select sum(a.org_amt-a.real_amt) dis_amt from pos_detail_bak a , pos_master_bak b");
            sb_pos_master_bak.Append(" where a.softid=b.softid and  a.sheet_no=b.sheet_no");
            sb_pos_master_bak.Append(" and b.softid=@softid and b.branch_jg=@branch_no and b.deal_no=@deal_no and b.sheet_type in('11','21','41') and b.pay_status='02' ");


            dt_bak = DBHelperMySQL.QueryTable(sb_pos_master_bak.ToString(), param); ;
            if (dt_bak != null && dt_bak.Rows.Count > 0)
            {
                // The backup discount is added onto the live one.
                dis_amt = dis_amt + Utils.ToDecimal(dt_bak.Rows[0]["dis_amt"]);
            }

            return dis_amt;
        }
        #endregion

        #region  获取退货额
        //获取退货额
        private decimal GetRetAmt(int softId, string branch_no, string jh_no, string operId, string dealNo)
        {
            // Limited to sheet_type 21 and to detail lines with sell_way 'B', summing real_amt as
            // stored, live first and then backup. The code applies no sign change.
            decimal ret_amt = 0;
            DataTable dt = new DataTable();
            StringBuilder sb_pos_master = new StringBuilder();
            sb_pos_master.Append("select sum(a.real_amt) ret_amt from pos_detail a , pos_master b");
            sb_pos_master.Append(" where a.softid=b.softid and  a.sheet_no=b.sheet_no and a.sell_way='B'");
            sb_pos_master.Append(" and b.softid=@softid and b.branch_jg=@branch_no and b.deal_no=@deal_no and b.sheet_type ='21' and b.pay_status='02' ");


            MySqlParameter[] param =
            {
                new MySqlParameter("@softid",MySqlDbType.Int32,4),
                new MySqlParameter("@branch_no",MySqlDbType.VarChar,6),
                new MySqlParameter("@deal_no",MySqlDbType.VarChar,30)
            };
            param[0].Value  = softId;
            param[1].Value  = branch_no;
            param[2].Value  = dealNo;


            dt = DBHelperMySQL.QueryTable(sb_pos_master.ToString(), param);
            if (dt != null && dt.Rows.Count > 0)
            {
                ret_amt = Utils.ToDecimal(dt.Rows[0]["ret_amt"]);
            }

            DataTable dt_bak = new DataTable();
            StringBuilder sb_pos_master_bak = new StringBuilder();
            sb_pos_master_bak.Append("select sum(a.real_amt) ret_amt from pos_detail_bak a , pos_master_bak b");
            sb_pos_master_bak.Append(" where a.softid=b.softid and  a.sheet_no=b.sheet_no and a.sell_way='B'");
            sb_pos_master_bak.Append(" and b.softid=@softid and b.branch_jg=@branch_no and b.deal_no=@deal_no and b.sheet_type ='21' and b.pay_status='02' ");

            dt_bak = DBHelperMySQL.QueryTable(sb_pos_master_bak.ToString(), param); ;
            if (dt_bak != null && dt_bak.Rows.Count > 0)
            {
                // The backup total is added onto the live one.
                ret_amt = ret_amt + Utils.ToDecimal(dt_bak.Rows[0]["ret_amt"]);
            }

            return ret_amt;
        }
        #endregion

        #region vip充值

        /// <summary>
        /// vip充值笔数
        /// </summary>
        private int GetVipPayCount(int softId, string branch_no, string jh_no, string oper_id, string dealNo)
        {
            // The VIP queries differ from the sales ones. They read vip_flow, also filter on jh_no
            // and oper_id, and match the deal number against vip_flow.sheet_no. This one counts
            // rows with oper_type 30 from the live table only, with no backup half.
            int iPayNum = 0;
            DataTable dt = new DataTable();
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) num from vip_flow a");
            strSql.Append(" where softid=@softid and branch_no=@branch_no and oper_id=@oper_id and jh_no=@jh_no ");
            strSql.Append(" and sheet_no=@deal_no and oper_type='30'");
            MySqlParameter[] param =
            {
                new MySqlParameter("@softid",MySqlDbType.Int32,4),
                new MySqlParameter("@branch_no",MySqlDbType.VarChar,6),
                new MySqlParameter("@jh_no",MySqlDbType.VarChar,2),
                new MySqlParameter("@oper_id",MySqlDbType.VarChar,4),
                new MySqlParameter("@deal_no",MySqlDbType.VarChar,30)
            };
            param[0].Value  = softId;
            param[1].Value  = branch_no;
            param[2].Value  = jh_no;
            param[3].Value  = oper_id;
            param[4].Value  = dealNo;
            dt = DBHelperMySQL.QueryTable(strSql.ToString(), param);

            if (dt != null && dt.Rows.Count > 0)
            {
                iPayNum = Utils.ToIntEx(dt.Rows[0]["num"]);
            }
            return iPayNum;
        }

        /// <summary>
        /// vip充值金额
        /// </summary>
        private List<decimal> GetVipPayAmt(int softId, string branch_no, string jh_no, string oper_id, string dealNo)
        {

            // One query returns both totals: spare_cash summed for oper_type 30 and for oper_type
            // 80, under the same filters as GetVipPayCount. The list always holds two entries, [0]
            // for type 30 and [1] for type 80, and GetDealOff reads them by those indexes.
            List<decimal> listAmt = new List<decimal>();
            decimal vipPayAmt = 0;
            decimal vipGiveAmt = 0;
            DataTable dt = new DataTable();
            StringBuilder strSql = new StringBuilder();

            strSql.Append(" SELECT  SUM(CASE  WHEN oper_type='30' THEN  spare_cash  ELSE  0 end  ) as spare_cash ,SUM(CASE  WHEN oper_type='80' THEN  spare_cash  ELSE  0 end ) as give_cash from vip_flow  ");
            strSql.Append(" where softid=@softid and branch_no=@branch_no and jh_no=@jh_no and oper_id=@oper_id and sheet_no=@deal_no");
            MySqlParameter[] param =
            {
                new MySqlParameter("@softid",MySqlDbType.Int32,4),
                new MySqlParameter("@branch_no",MySqlDbType.VarChar,6),
                new MySqlParameter("@jh_no",MySqlDbType.VarChar,2),
                new MySqlParameter("@oper_id",MySqlDbType.VarChar,4),
                new MySqlParameter("@deal_no",MySqlDbType.VarChar,30)
            };
            param[0].Value  = softId;
            param[1].Value  = branch_no;
            param[2].Value  = jh_no;
            param[3].Value  = oper_id;
            param[4].Value  = dealNo;
            dt = DBHelperMySQL.QueryTable(strSql.ToString(), param);
            if (dt != null && dt.Rows.Count > 0)
            {
                // The aliases spare_cash and give_cash carry the type 30 and type 80 sums.
                vipPayAmt = Utils.ToDecimal(dt.Rows[0]["spare_cash"]);
                vipGiveAmt = Utils.ToDecimal(dt.Rows[0]["give_cash"]);
            }

            listAmt.Add(vipPayAmt);
            listAmt.Add(vipGiveAmt);

            return listAmt;
        }


        /// <summary>
        /// vip充值信息表
        /// </summary>
        private DataTable GetDealOfVipTable(int softId, string branchNo, string jh, string operId, string dealNo)
        {
            // Groups type 30 vip_flow rows by pay_way, ordered by pay_way. For example, 100 and 50
            // under one pay_way and 80 under another give two rows: 150 and 80. Here oper_type is
            // bound as a parameter rather than written into the SQL.
            DataTable dt = new DataTable();
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" select pay_way,sum(spare_cash) spare_cash from vip_flow a");
            strSql.Append(" where softid=@softid and branch_no=@branch_no and oper_id=@oper_id and jh_no=@jh_no");
            strSql.Append(" and sheet_no=@sheet_no and oper_type=@oper_type GROUP BY pay_way  ORDER BY pay_way");
            // This array lists oper_id before jh_no, the reverse of GetVipPayCount, and the index
            // assignments below follow that order. The names, not the positions, tie them to the
            // SQL.
            MySqlParameter[] param =
            {
                new MySqlParameter("@softid",MySqlDbType.Int32,11),
                new MySqlParameter("@branch_no",MySqlDbType.VarChar,6),
                new MySqlParameter("@oper_id",MySqlDbType.VarChar,4),
                new MySqlParameter("@jh_no",MySqlDbType.VarChar,2),
                new MySqlParameter("@sheet_no",MySqlDbType.VarChar,20),
                new MySqlParameter("@oper_type",MySqlDbType.VarChar,20)
            };
            param[0].Value  = softId;
            param[1].Value  = branchNo;
            param[2].Value  = operId;
            param[3].Value  = jh;
            param[4].Value  = dealNo;
            param[5].Value  = "30";

            return DBHelperMySQL.QueryTable(strSql.ToString(), param);
        }

        /// <summary>
        /// vip充值信息
        /// </summary>
        private List<dealNowOfVip> GetDealOfVip(int softId, string branchNo, string jh, string operId, string dealNo)
        {
            // One dealNowOfVip per pay way. A null table gives an empty list, which Insert then
            // iterates without writing rows.
            List<dealNowOfVip> lstVip = new List<dealNowOfVip>();
            dealNowOfVip dealVipItem = null;

            DataTable dtDealOfVip = GetDealOfVipTable(softId, branchNo, jh, operId, dealNo);

            if (dtDealOfVip != null)
            {
                foreach (DataRow _drVip in dtDealOfVip.Rows)
                {
                    dealVipItem = new dealNowOfVip();
                    dealVipItem.payWay = Utils.ToStringEx(_drVip["pay_way"]);
                    dealVipItem.spareCash = Utils.ToDecimal(_drVip["spare_cash"]);
                    lstVip.Add(dealVipItem);
                }

            }
            return lstVip;
        }

        #endregion

        #region 餐台费用

        /// <summary>
        /// 餐台费用信息表   
        /// </summary>
        private DataTable GetDealOfDeskTable(int softId, string branchNo, string jh, string operId, string dealNo)
        {

            // Sums cash_total, service_amt, mincons_amt and cover_amt from pos_saledesk over the
            // deal's sheets, once live and once backup. Each query is an aggregate without GROUP
            // BY, so it yields one row even when no sheet matches.
            DataTable dt = new DataTable();
            StringBuilder sBFlow = new StringBuilder();
            sBFlow.Append(" select sum(a.cash_total) cash_total,sum(a.service_amt) service_amt,sum(a.mincons_amt) mincons_amt ,SUM(a.cover_amt) cover_amt from pos_saledesk a , pos_master b ");
            sBFlow.Append(" where a.softid=b.softid and  a.sheet_no=b.sheet_no ");
            sBFlow.Append(" and b.softid=@softid and b.branch_jg=@branch_no and  b.deal_no=@deal_no and b.sheet_type in('11','21','41') and b.pay_status='02' ");

            MySqlParameter[] arParms =
            {
                new MySqlParameter("@softid",MySqlDbType.Int32,4),
                new MySqlParameter("@branch_no",MySqlDbType.VarChar,6),
                new MySqlParameter("@deal_no",MySqlDbType.VarChar,30)
            };
            arParms[0].Value  = softId;
            arParms[1].Value  = branchNo;
            arParms[2].Value  = dealNo;


            dt = DBHelperMySQL.QueryTable(sBFlow.ToString(), arParms);

            StringBuilder sBFlow_bak = new StringBuilder();
            sBFlow_bak.Append(" select sum(a.cash_total) cash_total,sum(a.service_amt) service_amt,sum(a.mincons_amt) mincons_amt ,SUM(a.cover_amt) cover_amt from pos_saledesk_bak a , pos_master_bak b ");
            sBFlow_bak.Append(" where a.softid=b.softid and  a.sheet_no=b.sheet_no ");
            sBFlow_bak.Append(" and b.softid=@softid and b.branch_jg=@branch_no and  b.deal_no=@deal_no and b.sheet_type in('11','21','41') and b.pay_status='02' ");


            DataTable dt_bak = DBHelperMySQL.QueryTable(sBFlow_bak.ToString(), arParms); ;
            // The backup aggregate yields a row whenever its query runs, so this is the usual
            // path. The live row is merged into the backup table, and GetDealOfDesk adds up
            // however many rows result.
            if (dt_bak != null && dt_bak.Rows.Count > 0)
            {
                dt_bak.Merge(dt, false, MissingSchemaAction.AddWithKey);
                return dt_bak;
            }

            return dt;
        }

        /// <summary>
        /// 餐台费用信息
        /// </summary>
        private dealNowOfDesk GetDealOfDesk(int softId, string branchNo, string jh, string operId, string dealNo)
        {
            // Totals start from the values a new dealNowOfDesk holds, and each row is added on. So
            // live cash_total 200 and backup 50 give 250, and a null or empty table leaves the
            // starting values.
            dealNowOfDesk dealNowItem = new dealNowOfDesk();

            DataTable dtDealOfDesk = GetDealOfDeskTable(softId, branchNo, jh, operId, dealNo);

            if (dtDealOfDesk != null && dtDealOfDesk.Rows.Count > 0)
            {
                foreach (DataRow _drDesk in dtDealOfDesk.Rows)
                {
                    // Each column goes through Utils.ToDecimal, including the NULL sums produced
                    // when no desk rows match.
                    dealNowItem.cash_total += Utils.ToDecimal(_drDesk["cash_total"]);
                    dealNowItem.service_amt += Utils.ToDecimal(_drDesk["service_amt"]);
                    dealNowItem.mincons_amt += Utils.ToDecimal(_drDesk["mincons_amt"]);
                    dealNowItem.cover_amt += Utils.ToDecimal(_drDesk["cover_amt"]);
                }

            }
            return dealNowItem;

        }

        #endregion


        /// <summary>
        /// 获取班结印制来货单的商品集合
        /// </summary>
        private List<pos_deal_item> GetDealPrintitemList(int softId, string branch_no, string jh_no, string operId, string dealNo)
        {
            // Reads back the pos_deal_item rows saved for this deal and terminal. Insert writes to
            // the same table with the same softid, deal_no and jh_no.
            List<pos_deal_item> lstPrintitem = new List<pos_deal_item>();
            pos_deal_item dealItem = null;

            DataTable dtDealPrintitem = GetPrintItemTable(softId, branch_no, jh_no, operId, dealNo);

            if (dtDealPrintitem != null)
            {
                foreach (DataRow _drItem in dtDealPrintitem.Rows)
                {
                    dealItem = new pos_deal_item();
                    dealItem.softid = Utils.ToIntEx(_drItem["softid"]);
                    dealItem.deal_no = Utils.ToStringEx(_drItem["deal_no"]);
                    dealItem.jh_no = Utils.ToStringEx(_drItem["jh_no"]);
                    dealItem.item_id = Utils.ToIntEx(_drItem["item_id"]);
                    lstPrintitem.Add(dealItem);
                }
            }
            return lstPrintitem;
        }


        /// <summary>
        /// 获取班结印制来货单的商品的商品信息表
        /// </summary>
        private DataTable GetPrintItemTable(int softId, string branch_no, string jh_no, string operId, string dealNo)
        {
            StringBuilder strSql = new StringBuilder();

            // Filtered by softid, deal_no and jh_no only. Branch and operator are not part of this
            // lookup.
            strSql.Append(" select * from   pos_deal_item where  softid = @softid and deal_no = @deal_no and  jh_no =@jh_no ");
            MySqlParameter[] param =
            {
                new MySqlParameter("@softid",MySqlDbType.Int32,4),
                new MySqlParameter("@deal_no",MySqlDbType.VarChar,30),
                new MySqlParameter("@jh_no",MySqlDbType.VarChar,2)
            };
            param[0].Value  = softId;
            param[1].Value  = dealNo;
            param[2].Value  = jh_no;

            return DBHelperMySQL.QueryTable(strSql.ToString(), param);
        }

        #region
        /// <summary>
        /// 班结时查询数据
        /// </summary>
        public pos_dealStaticParam GetDealOff(bool Find, int softId, string branchNo, string jh, string operId, string dealNo)
        {
            // Find chooses which half is filled: true fills the sales figures, false only the VIP
            // figures, and the other half keeps the values of a new pos_dealStaticParam. Any
            // exception is logged and the partly filled object is returned. Fields set before the
            // failure keep their values, and later ones stay unset.
            pos_dealStaticParam dealParam = new pos_dealStaticParam();

            try
            {
                if (Find)
                {
                    // None of these calls uses another's result. Their order only decides which
                    // fields are already filled if a later call throws.
                    dealParam.dealClsLst = GetDealOfCls(softId, branchNo, jh, operId, dealNo);
                    dealParam.dealBigClsLst = GetDealOfBigCls(softId, branchNo, jh, operId, dealNo);
                    dealParam.dealItemLst = GetDealOfItem(softId, branchNo, jh, operId, dealNo);
                    dealParam.dealPayLst = GetDealOfPay(softId, branchNo, jh, operId, dealNo);
                    dealParam.orderQty = GetOrderCount(softId, branchNo, jh, operId, dealNo);
                    pos_deal _PoolDeal = GetPosDeal(softId, branchNo, jh, operId, dealNo);
                    // start_date comes from GetPosDeal's copy of the pos_deal row, or the new
                    // model's value when no row matched.
                    dealParam.dealBegin = Utils.ToDateTimeEx(_PoolDeal.start_date);
                    dealParam.workAmt = (decimal)_PoolDeal.work_amt;
                    dealParam.peopleNum = GetPeopleCount(softId, branchNo, jh, operId, dealNo);
                    decimal give_amt = 0;
                    // GetSaleAmt returns the sale total and hands the give total out through
                    // give_amt.
                    dealParam.saleAmt = GetSaleAmt(softId, branchNo, jh, operId, dealNo, out give_amt);
                    dealParam.saleGiveAmt = give_amt;
                    List<decimal> lstAmt = GetGiveAmt(softId, branchNo, jh, operId, dealNo);
                    // These indexes follow the Add order in GetGiveAmt.
                    dealParam.mlAmt = lstAmt[0];
                    dealParam.freeAmt = lstAmt[1];
                    dealParam.spec_amtfree = lstAmt[2];
                    dealParam.cp_value = lstAmt[3];
                    dealParam.disAmt = GetDisAmt(softId, branchNo, jh, operId, dealNo);
                    dealParam.retAmt = GetRetAmt(softId, branchNo, jh, operId, dealNo);
                    dealParam.dealDesk = GetDealOfDesk(softId, branchNo, jh, operId, dealNo);
                    dealParam.LstdealPrintItem = GetDealPrintitemList(softId, branchNo, jh, operId, dealNo);
                }
                else
                {
                    dealParam.vipPayQty = GetVipPayCount(softId, branchNo, jh, operId, dealNo);
                    // GetVipPayAmt is called once per index, so its query runs twice under the
                    // same filters.
                    dealParam.vipPayAmt = GetVipPayAmt(softId, branchNo, jh, operId, dealNo)[0];
                    dealParam.vipGiveAmt = GetVipPayAmt(softId, branchNo, jh, operId, dealNo)[1];
                    dealParam.dealVipLst = GetDealOfVip(softId, branchNo, jh, operId, dealNo);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(DalPosDealStatic), ex);
            }

            return dealParam;
        }
        #endregion

        #region  班结表更新
        /// <summary>
        /// 班结表更新
        /// </summary>
        /// <param name="condition"></param>
        public void Insert(pos_dealStaticParam condition)
        {
            // Queues every statement into listsql in a fixed order: the end-date update, the
            // payment flow rows, the VIP flow rows, the optional VIP give row, then the print
            // items. The whole list goes to DBHelperMySQL.ExecuteSqlTran at the end, and nothing
            // reaches the database before that call.
            StringBuilder strSql = new StringBuilder();
            MySqlParameter[] parameters = new MySqlParameter[] { };

            List<CommandInfo> listsql = new List<CommandInfo>();


            //更新pos_deal的结束时间
            strSql.Append("update pos_deal set ");
            strSql.Append("end_date=@end_date");
            // Only softid and deal_no select the row, so every pos_deal row with that pair
            // receives the end date, whatever its branch.
            strSql.Append(" where softid=@softid and deal_no=@deal_no ");
            parameters = new MySqlParameter[]{			
										new MySqlParameter("@end_date",MySqlDbType.DateTime),
			 			     		    new MySqlParameter("@softid",MySqlDbType.Int32,4),
			 			     		    new MySqlParameter("@branch_no",MySqlDbType.VarChar,6),
			 			     		    new MySqlParameter("@jh_no",MySqlDbType.VarChar,2),
			 			     		    new MySqlParameter("@oper_id",MySqlDbType.VarChar,4),
					                    new MySqlParameter("@deal_no",MySqlDbType.VarChar,20)
									};
            // end_date is bound through Utils.ToDateTimeEx, while the flow rows below bind
            // condition.endDate directly.
            parameters[0].Value = Utils.ToDateTimeEx(condition.endDate);
            parameters[1].Value = condition.softId;
            parameters[2].Value = condition.branchNo;
            parameters[3].Value = condition.jhNo;
            parameters[4].Value = condition.operId;
            parameters[5].Value = condition.dealNo;
            listsql.Add(new CommandInfo(parameters, Utils.ToStringEx(strSql)));

            // condition.dealPayLst is iterated without a null check, so a null list throws
            // NullReferenceException before anything runs. Callers must pass at least an empty
            // list. One pos_dealflow row is queued per payment entry.
            foreach (dealNowOfPay _payItem in condition.dealPayLst)
            {
                #region 写入班结流水表
                //添加pos_dealflow 班结流水
                string app_type = "01";
                // Payment rows default to app_type 01. The one whose pay name text equals 整单抹零 is
                // written as 04. The name comes from bi_payinfo through GetDealOfPay, so any other
                // spelling there keeps the row at 01.
                if (_payItem.payWayName == "整单抹零")
                {
                    app_type = "04";
                }

                strSql = new StringBuilder();
                strSql.Append("insert into pos_dealflow(");
                strSql.Append(" softid,deal_no,app_type,pay_way,branch_jg,jh,oper_id,start_time,end_time,fini_amt,up_amt,up_flag,jxc_date)");
                strSql.Append(" values (");
                strSql.Append(" @softid,@deal_no,@app_type,@pay_way,@branch_jg,@jh,@oper_id,@start_time,@end_time,@fini_amt,@up_amt,@up_flag,@jxc_date)");

                parameters = new MySqlParameter[]{			
										new MySqlParameter("@softid",MySqlDbType.Int32,4),
			 			     		    new MySqlParameter("@deal_no",MySqlDbType.VarChar,20),
				                        new MySqlParameter("@app_type",MySqlDbType.VarChar,2),
				                        new MySqlParameter("@pay_way",MySqlDbType.VarChar,3),
				                        new MySqlParameter("@branch_jg",MySqlDbType.VarChar,6),
				                        new MySqlParameter("@jh",MySqlDbType.VarChar,2),
                                        new MySqlParameter("@oper_id",MySqlDbType.VarChar,4),
				                        new MySqlParameter("@start_time",MySqlDbType.DateTime),
				                        new MySqlParameter("@end_time",MySqlDbType.DateTime),
				                        new MySqlParameter("@fini_amt",MySqlDbType.Decimal,13),
				                        new MySqlParameter("@up_amt",MySqlDbType.Decimal,13),
				                        new MySqlParameter("@up_flag",MySqlDbType.VarChar,1),
				                        new MySqlParameter("@jxc_date",MySqlDbType.DateTime)		
									};
                // fini_amt carries the payment total. up_amt 0 and up_flag '0' are fixed for every
                // new flow row in this method.
                parameters[0].Value = condition.softId;
                parameters[1].Value = condition.dealNo;
                parameters[2].Value = app_type;
                parameters[3].Value = _payItem.payWay;
                parameters[4].Value = condition.branchNo;
                parameters[5].Value = condition.jhNo;
                parameters[6].Value = condition.operId;
                // start_time is the shift start that GetPosDeal read into dealBegin, and end_time
                // is the closing time supplied by the caller.
                parameters[7].Value = condition.dealBegin;
                parameters[8].Value = condition.endDate;
                parameters[9].Value = _payItem.payAmt;
                parameters[10].Value = 0;
                parameters[11].Value = "0";
                // jxc_date is the text of endDate before its first space, bound to a DateTime
                // parameter. Its form therefore depends on how Utils.ToStringEx formats the value.
                parameters[12].Value = Utils.ToStringEx(condition.endDate).Split(' ')[0];
                listsql.Add(new CommandInfo(parameters, Utils.ToStringEx(strSql)));

                #endregion
            }

            #region 写vip充值信息进流水
            // One flow row per VIP pay way, with app_type 02 and fini_amt set to that pay way's
            // spare_cash total from GetDealOfVip. Like dealPayLst, dealVipLst must not be null.
            foreach (dealNowOfVip _payVip in condition.dealVipLst)
            {
                #region 付款方式
                //添加pos_dealflow 班结流水
                string app_type = "02";


                strSql = new StringBuilder();
                strSql.Append("insert into pos_dealflow(");
                strSql.Append(" softid,deal_no,app_type,pay_way,branch_jg,jh,oper_id,start_time,end_time,fini_amt,up_amt,up_flag,jxc_date)");
                strSql.Append(" values (");
                strSql.Append(" @softid,@deal_no,@app_type,@pay_way,@branch_jg,@jh,@oper_id,@start_time,@end_time,@fini_amt,@up_amt,@up_flag,@jxc_date)");

                parameters = new MySqlParameter[]{			
										new MySqlParameter("@softid",MySqlDbType.Int32,4),
			 			     		    new MySqlParameter("@deal_no",MySqlDbType.VarChar,20),
				                        new MySqlParameter("@app_type",MySqlDbType.VarChar,2),
				                        new MySqlParameter("@pay_way",MySqlDbType.VarChar,3),
				                        new MySqlParameter("@branch_jg",MySqlDbType.VarChar,6),
				                        new MySqlParameter("@jh",MySqlDbType.VarChar,2),
                                        new MySqlParameter("@oper_id",MySqlDbType.VarChar,4),
				                        new MySqlParameter("@start_time",MySqlDbType.DateTime),
				                        new MySqlParameter("@end_time",MySqlDbType.DateTime),
				                        new MySqlParameter("@fini_amt",MySqlDbType.Decimal,13),
				                        new MySqlParameter("@up_amt",MySqlDbType.Decimal,13),
				                        new MySqlParameter("@up_flag",MySqlDbType.VarChar,1),
				                        new MySqlParameter("@jxc_date",MySqlDbType.DateTime)		
									};
                parameters[0].Value = condition.softId;
                parameters[1].Value = condition.dealNo;
                parameters[2].Value = app_type;
                parameters[3].Value = _payVip.payWay;
                parameters[4].Value = condition.branchNo;
                parameters[5].Value = condition.jhNo;
                parameters[6].Value = condition.operId;
                parameters[7].Value = condition.dealBegin;
                parameters[8].Value = condition.endDate;
                parameters[9].Value = _payVip.spareCash;
                parameters[10].Value = 0;
                parameters[11].Value = "0";
                parameters[12].Value = Utils.ToStringEx(condition.endDate).Split(' ')[0];
                listsql.Add(new CommandInfo(parameters, Utils.ToStringEx(strSql)));

                #endregion
            }
                #region 赠送额
                //添加pos_dealflow 班结流水
                if (condition.vipGiveAmt > 0)
                {
                    // A single app_type 03 row with an empty pay_way records the VIP give total.
                    // It is queued only when vipGiveAmt is above zero, so zero or negative totals
                    // write nothing.
                    string app_type = "03";
                    strSql = new StringBuilder();
                    strSql.Append("insert into pos_dealflow(");
                    strSql.Append(" softid,deal_no,app_type,pay_way,branch_jg,jh,oper_id,start_time,end_time,fini_amt,up_amt,up_flag,jxc_date)");
                    strSql.Append(" values (");
                    strSql.Append(" @softid,@deal_no,@app_type,@pay_way,@branch_jg,@jh,@oper_id,@start_time,@end_time,@fini_amt,@up_amt,@up_flag,@jxc_date)");

                    parameters = new MySqlParameter[]{			
										new MySqlParameter("@softid",MySqlDbType.Int32,4),
			 			     		    new MySqlParameter("@deal_no",MySqlDbType.VarChar,20),
				                        new MySqlParameter("@app_type",MySqlDbType.VarChar,2),
				                        new MySqlParameter("@pay_way",MySqlDbType.VarChar,3),
				                        new MySqlParameter("@branch_jg",MySqlDbType.VarChar,6),
				                        new MySqlParameter("@jh",MySqlDbType.VarChar,2),
                                        new MySqlParameter("@oper_id",MySqlDbType.VarChar,4),
				                        new MySqlParameter("@start_time",MySqlDbType.DateTime),
				                        new MySqlParameter("@end_time",MySqlDbType.DateTime),
				                        new MySqlParameter("@fini_amt",MySqlDbType.Decimal,13),
				                        new MySqlParameter("@up_amt",MySqlDbType.Decimal,13),
				                        new MySqlParameter("@up_flag",MySqlDbType.VarChar,1),
				                        new MySqlParameter("@jxc_date",MySqlDbType.DateTime)		
									};
                    parameters[0].Value = condition.softId;
                    parameters[1].Value = condition.dealNo;
                    parameters[2].Value = app_type;
                    parameters[3].Value = "";
                    parameters[4].Value = condition.branchNo;
                    parameters[5].Value = condition.jhNo;
                    parameters[6].Value = condition.operId;
                    parameters[7].Value = condition.dealBegin;
                    parameters[8].Value = condition.endDate;
                    // fini_amt here is the type 80 total that GetDealOff read from GetVipPayAmt
                    // index 1.
                    parameters[9].Value = condition.vipGiveAmt;
                    parameters[10].Value = 0;
                    parameters[11].Value = "0";
                    parameters[12].Value = Utils.ToStringEx(condition.endDate).Split(' ')[0];
                    listsql.Add(new CommandInfo(parameters, Utils.ToStringEx(strSql)));
                }
                #endregion
            #endregion

            #region 写班结小票时选择的商品
            // Print items are optional: a null or empty list writes no pos_deal_item rows. Each
            // item is inserted with the deal's softid, deal_no and jh_no, the same keys
            // GetPrintItemTable reads.
            if (condition.LstdealPrintItem != null && condition.LstdealPrintItem.Count > 0)
            {
                foreach (pos_deal_item _PrintItem in condition.LstdealPrintItem)
                {
                    strSql = new StringBuilder();
                    strSql.Append("insert into pos_deal_item(");
                    strSql.Append(" softid,deal_no,jh_no,item_id)");
                    strSql.Append(" values (");
                    strSql.Append(" @softid,@deal_no,@jh_no,@item_id)");

                    parameters = new MySqlParameter[]{			
										new MySqlParameter("@softid",MySqlDbType.Int32,4),
			 			     		    new MySqlParameter("@deal_no",MySqlDbType.VarChar,20),
				                        new MySqlParameter("@jh_no",MySqlDbType.VarChar,2),
				                        new MySqlParameter("@item_id",MySqlDbType.Int32,4)
			                            };
                    parameters[0].Value = condition.softId;
                    parameters[1].Value = condition.dealNo;
                    parameters[2].Value = condition.jhNo;
                    parameters[3].Value = _PrintItem.item_id;

                    listsql.Add(new CommandInfo(parameters, Utils.ToStringEx(strSql)));

                }
            }
            #endregion

            // The statements are handed over in the order added: the pos_deal update first, then
            // the flow rows, then the print items.
            DBHelperMySQL.ExecuteSqlTran(listsql);
        }
        #endregion
    }
}
