/*
 * Builds the end-of-deal statistics for one deal number from point-of-sale and member tables, and
 * writes the closing records for it. GetDealOff runs a series of parameterized SQL Server
 * aggregate queries keyed by softId, branch and deal number. Each query sits in a private method
 * that turns the returned DataTable into model lists or plain values. Depending on Find,
 * GetDealOff fills either the bill statistics or the member top-up statistics of one
 * pos_dealStaticParam. Insert takes such an object, stamps the end date on pos_deal and adds
 * pos_dealflow and pos_deal_item rows, collecting every statement into one list for
 * ExecuteSqlTran. The class keeps no state in fields, and every query creates its own DbHelper
 * from softId.
 */
using MILELOR.DBUtility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using MILELOR.Food.DAL.Interface;
using MILELOR.Food.Model;
using MILELOR.Utility;

namespace MILELOR.Food.DAL.ZalmeRia.PosSale
{
    /// <summary>
    /// Has no fields, so nothing carries over between GetDealOff and Insert except the
    /// pos_dealStaticParam the caller passes along. Several private readers come in pairs: a
    /// ...Table method returns the raw DataTable and a wrapper maps its rows into model objects.
    /// </summary>
    public class DalPosDealStatic : PosDealStaticCommon, IDalPosDealStatic
    {
        ///查询班次日结
        #region 查询班次日结

        #region 账单统计

        private DataTable GetDealOfItemTable(int softId, string branch_no, string jh_no, string operId, string dealNo)
        {
            DbHelper myDBHelper = new DbHelper(softId);
            StringBuilder strTemp = new StringBuilder();
            // The inner query totals per item. The outer select joins bi_item again only to add
            // item_name and unit_no, so the result has one row per item_id sold in the deal.
            strTemp.Append(" select bb.item_id,bb.item_name,bb.unit_no,aa.* from  (");
            strTemp.Append(" select  ");
            // give_qty adds only the quantity of lines with give_flag '1', while sub_qty and
            // real_amt include every line. For example, a line of 2 sold and a line of 1 given
            // give sub_qty 3 and give_qty 1, and real_amt adds the real amounts of both lines.
            strTemp.Append(" b.softid,b.item_id,sum(b.sub_qty)as sub_qty,sum(b.real_amt)as real_amt, sum(case b.give_flag when '1' then b.sub_qty else 0 end) give_qty ");
            strTemp.Append(" from pos_master a,pos_detail b ,bi_item c");
            strTemp.Append(" where a.softid=b.softid and a.sheet_no=b.sheet_no");
            // These are inner joins, so a detail line whose item has no bi_item row under the same
            // softid is left out of the item totals.
            strTemp.Append(" and b.softid=c.softid and b.item_id=c.item_id");
            // The same filter (softid, branch_jg, deal_no, sheet_type in the three codes,
            // pay_status '02') is repeated in the other sales queries of GetDealOff, so item,
            // class, payment and summary figures cover the same sheets. GetRetAmt narrows
            // sheet_type to '21'. Changing the filter in one query only would make the sections
            // disagree.
            strTemp.Append(" and a.softid=@softid and a.branch_jg=@branch_no and a.deal_no=@deal_no and a.sheet_type in('11','21','41') and a.pay_status='02' ");
            strTemp.Append(" group by   b.softid,b.item_id");
            strTemp.Append(" )aa,bi_item bb  where  aa.softid=bb.softid and aa.item_id=bb.item_id");

            SqlParameter[] parameters = {
					new SqlParameter("@softid",SqlDbType.Int),
					new SqlParameter("@branch_no",SqlDbType.VarChar,6),
					new SqlParameter("@deal_no",SqlDbType.VarChar,30)};
            parameters[0].Value = softId;
            parameters[1].Value = branch_no;
            parameters[2].Value = dealNo;
            // The wrapper below treats a null table as having no rows.
            return myDBHelper.QueryTable(strTemp.ToStringEx(), parameters);
        }

        //查询商品信息
        private List<dealNowOfItem> GetDealOfItem(int softId, string branch_no, string jh_no, string operId, string dealNo)
        {
            List<dealNowOfItem> lstItem = new List<dealNowOfItem>();
            dealNowOfItem item = null;
            // A null table gives an empty list, not an exception. Each row becomes one
            // dealNowOfItem in the order the query returns; the SQL has no ORDER BY, so that order
            // is not fixed.
            DataTable ItemTable = GetDealOfItemTable(softId, branch_no, jh_no, operId, dealNo);
            if (ItemTable != null)
            {
                foreach (DataRow row in ItemTable.Rows)
                {
                    item = new dealNowOfItem();
                    // The lookup keys must match the SQL aliases exactly. Renaming an alias such
                    // as sub_qty or give_qty in the query without changing these lookups breaks
                    // the mapping.
                    item.itemName = row["item_name"].ToStringEx();
                    item.itemNo = row["item_id"].ToIntEx();
                    item.saleQty = row["sub_qty"].ToDecimal();
                    item.saleAmt = row["real_amt"].ToDecimal();
                    item.giveQty = row["give_qty"].ToDecimal();
                    item.Unit_no = row["unit_no"].ToStringEx();
                    lstItem.Add(item);
                }
            }
            return lstItem;

        }

        #endregion

        #region 查询班次大类统计表

        //查询班次-大类统计表
        private DataTable GetDealOfClsTable(int softId, string branch_jg, string jh_no, string operId, string dealNo)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("   select bb.cls_name,aa.* from   ");
            sb.Append(" (");
            // The outer level regroups the inner result on the same softid and cls_no keys. It
            // therefore yields one row per class with the same sums. The class code here is the
            // full cls_no of the item in bi_item.
            sb.Append(" SELECT  G.softid,G.cls_no,sum(G.sub_qty)as sub_qty,sum(G.real_amt)as real_amt,sum(G.give_qty)as give_qty ");
            sb.Append(@"                            from 
			                            (
			                            select b.softid,c.cls_no,sum(b.sub_qty)as sub_qty,sum(b.real_amt)as real_amt, sum(case b.give_flag when '1' then b.sub_qty else 0 end) give_qty
				                            from pos_master a,pos_detail b ,bi_item c
                                        where a.softid=b.softid and a.sheet_no=b.sheet_no
                                                and b.softid=c.softid and b.item_id=c.item_id
                                                and a.softid=@softid and a.branch_jg=@branch_jg  and a.deal_no=@deal_no 
                                                and a.sheet_type in('11','21','41') and a.pay_status='02' group by   b.softid,c.cls_no 
			                            ) G group by G.softid,G.cls_no ");
            // Only classes whose bi_cls row has output_flag=1 appear. Sales of items in other
            // classes are missing from this list but still counted in the item list and the
            // summary amounts.
            sb.Append(" )aa,bi_cls bb  where  aa.softid=bb.softid and aa.cls_no=bb.cls_no and bb.output_flag=1");
            SqlParameter[] parameters = {
					new SqlParameter("@softid",SqlDbType.Int),
					new SqlParameter("@branch_jg",SqlDbType.VarChar,6),
			        new SqlParameter("@deal_no",SqlDbType.VarChar,30)};
            parameters[0].Value = softId;
            parameters[1].Value = branch_jg;
            parameters[2].Value = dealNo;

            DbHelper myDBHelper = new DbHelper(softId);
            return myDBHelper.QueryTable(sb.ToStringEx(), parameters);
        }

        private List<dealNowOfCls> GetDealOfCls(int softId, string branch_no, string jh_no, string operId, string dealNo)
        {
            List<dealNowOfCls> lstCls = new List<dealNowOfCls>();
            // Unlike the other mappers, this one catches any exception, logs it and returns the
            // rows mapped so far. A failing class query therefore leaves dealClsLst empty or
            // partial instead of stopping GetDealOff.
            try
	        {
            dealNowOfCls cls = null;
            DataTable ClsTable = GetDealOfClsTable(softId, branch_no, jh_no, operId, dealNo);
            if (ClsTable != null)
            {
                foreach (DataRow row in ClsTable.Rows)
                {
                    cls = new dealNowOfCls();
                    cls.clsName = row["cls_name"].ToStringEx();
                    cls.clsNo = row["cls_no"].ToIntEx();
                    cls.saleQty = row["sub_qty"].ToDecimal();
                    cls.saleAmt = row["real_amt"].ToDecimal();
                    cls.giveQty = row["give_qty"].ToDecimal();
                    lstCls.Add(cls);
                }
            }
	        }
	        catch (Exception ex)
	        {
                Log.WriteLog(typeof(DalPosDealStatic),ex);
	        }
            return lstCls;
        }
        #endregion
        #region 查询班次-大类统计表

        private DataTable GetDealOfBigClsTable(int softId, string branch_jg, string jh_no, string operId, string dealNo)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("   select bb.cls_name,aa.* from   ");
            sb.Append(" (");
            sb.Append(" select  ");
            // Items are grouped by the first two characters of their cls_no, and that prefix is
            // then matched against bi_cls.cls_no. For example, items in classes '0103' and '0107'
            // both add to group '01'. That group shows only if bi_cls has a class '01' with
            // output_flag=1.
            sb.Append(" b.softid,substring(c.cls_no,1,2) as cls_no,sum(b.sub_qty)as sub_qty,sum(b.real_amt)as real_amt, sum(case b.give_flag when '1' then b.sub_qty else 0 end) give_qty ");
            sb.Append(" from pos_master a,pos_detail b ,bi_item c");
            sb.Append(" where ");
            sb.Append(" a.softid=b.softid and a.sheet_no=b.sheet_no");
            sb.Append(" and b.softid=c.softid and b.item_id=c.item_id");
            sb.Append(" and a.softid=@softid and a.branch_jg=@branch_jg and  a.deal_no=@deal_no and a.sheet_type in('11','21','41') and a.pay_status='02'  ");
            // The GROUP BY repeats the substring expression exactly, because SQL Server requires a
            // computed, non-aggregated select column to match a grouping expression.
            sb.Append(" group by   b.softid,substring(c.cls_no,1,2)");
            sb.Append(" )aa,bi_cls bb  where  aa.softid=bb.softid and aa.cls_no=bb.cls_no and bb.output_flag=1");
            SqlParameter[] parameters = {
					new SqlParameter("@softid",SqlDbType.Int),
					new SqlParameter("@branch_jg",SqlDbType.VarChar,6),
					new SqlParameter("@deal_no",SqlDbType.VarChar,30)};
            parameters[0].Value = softId;
            parameters[1].Value = branch_jg;
            parameters[2].Value = dealNo;

            DbHelper myDbHelper = new DbHelper(softId);
            return myDbHelper.QueryTable(sb.ToStringEx(), parameters);
        }

        /// <summary>
        /// Maps rows into dealNowOfCls the same way GetDealOfCls does, but without a try block, so
        /// an error in the prefix query reaches GetDealOff.
        /// </summary>
        private List<dealNowOfCls> GetDealOfBigCls(int softId, string branch_no, string jh_no, string operId, string dealNo)
        {
            List<dealNowOfCls> LstCls = new List<dealNowOfCls>();
            dealNowOfCls cls = null;
            DataTable clsTable = GetDealOfBigClsTable(softId, branch_no, jh_no, operId, dealNo);
            if (clsTable != null)
            {
                foreach (DataRow row in clsTable.Rows)
                {
                    cls = new dealNowOfCls();
                    cls.clsName = row["cls_name"].ToStringEx();
                    cls.clsNo = row["cls_no"].ToIntEx();
                    cls.saleQty = row["sub_qty"].ToDecimal();
                    cls.saleAmt = row["real_amt"].ToDecimal();
                    cls.giveQty = row["give_qty"].ToDecimal();
                    LstCls.Add(cls);
                }
            }
            return LstCls;

        }

        #endregion

        #region 查询班次-支付方式统计表

        private DataTable GetDealOfPayTable(int softId, string branch_no, string jh_no, string operId, string dealNo)
        {
            DataTable payList = new DataTable();
            StringBuilder strTemp = new StringBuilder();
            // Only pos_pay rows with pay_type '00', '01', '03' or '08' count here. GetGiveAmt sums
            // pay types '02', '04', '05', '06' and '07' separately, so no payment row lands in
            // both. payamt is summed per deal_no, softid and pay_way, then summed again by the
            // outer group on the same keys, so each pay way appears once. isnull turns an empty
            // sum into 0.
            strTemp.Append(" select aa.* from ( ");
            // pay_name comes from bi_payinfo rows of this softid or of softid 0, so shared pay
            // ways defined under 0 get a name too; if both levels define the same pay_way the
            // subquery takes the name of this softid.
            strTemp.Append(@" select G.deal_no,G.softid,G.pay_way,(select top 1 pay_name from bi_payinfo where pay_way=G.pay_way and (softid=@softid or softid=0) order by softid desc) as pay_name,isnull(sum(G.payamt),0) as payamt 
                                        from (
			                                        select   
			                                        a.softid,a.deal_no, b.pay_way ,(select top 1 pay_name from bi_payinfo where pay_way=b.pay_way and (softid=@softid or softid=0) order by softid desc) as pay_name,isnull(sum(b.pay_amt),0) as payamt  
			                                        from pos_master a,pos_pay b 
			                                        where a.softid=b.softid  
			                                        and a.sheet_no=b.sheet_no and a.sheet_type in('11','21','41') and a.pay_status='02' and b.pay_type in('00','01','03','08')
			                                        and a.softid=@softid and a.branch_jg=@branch_no and a.deal_no=@deal_no
			                                        group by  a.deal_no,a.softid,b.pay_way  
                                        ) G group by G.deal_no,G.softid,G.pay_way   ");
            strTemp.Append(" )aa ");
            SqlParameter[] parameters = {
					new SqlParameter("@softid",SqlDbType.Int),
					new SqlParameter("@branch_no",SqlDbType.VarChar,6),
					new SqlParameter("@deal_no",SqlDbType.VarChar,30)};
            parameters[0].Value = softId;
            parameters[1].Value = branch_no;
            parameters[2].Value = dealNo;

            DbHelper mydbHelper = new DbHelper(softId);

            return mydbHelper.QueryTable(strTemp.ToStringEx(), parameters);
        }

        private List<dealNowOfPay> GetDealOfPay(int softId, string branch_no, string jh_no, string operId, string dealNo)
        {

            List<dealNowOfPay> lstPay = new List<dealNowOfPay>();
            dealNowOfPay pay = null;
            DataTable payTable = GetDealOfPayTable(softId, branch_no, jh_no, operId, dealNo);
            if (payTable != null)
            {
                // The table passes through DalCommand.ToFieldCHNName with pubQueryModel.toPayway
                // before mapping. The loop then reads pay_way, pay_name and payamt, so the table
                // that call returns must still carry those columns.
                payTable = DalCommand.ToFieldCHNName(payTable, softId, pubQueryModel.toPayway);
                foreach (DataRow row in payTable.Rows)
                {
                    pay = new dealNowOfPay();
                    pay.payWay = row["pay_way"].ToStringEx();
                    // payWayName is carried to Insert, which compares it with a fixed name to
                    // choose app_type '04' for that pay way.
                    pay.payWayName = row["pay_name"].ToStringEx();
                    pay.payAmt = row["payamt"].ToDecimal();
                    lstPay.Add(pay);
                }

            }
            return lstPay;
        }

        //获取班次订单数
        private int GetOrderCount(int softId, string branch_no, string jh_no, string operId, string dealNo)
        {
            int count = 0;
            DataTable dtOrder = new DataTable();
            StringBuilder strTemp = new StringBuilder();
            // count(1) without GROUP BY always returns exactly one row, holding 0 when no sheet
            // matches, so the Rows.Count check only matters for a null table.
            strTemp.Append("select count(1) as total from  pos_master ");
            strTemp.Append(" where  softid=@softid and branch_jg=@branch_no and  deal_no=@deal_no and sheet_type in('11','21','41') and pay_status='02'  ");

            SqlParameter[] parameters = {
					new SqlParameter("@softid",SqlDbType.Int),
					new SqlParameter("@branch_no",SqlDbType.VarChar,6),
					new SqlParameter("@deal_no",SqlDbType.VarChar,30)};
            parameters[0].Value = softId;
            parameters[1].Value = branch_no;
            parameters[2].Value = dealNo;

            DbHelper myDBHelper = new DbHelper(softId);

            dtOrder = myDBHelper.QueryTable(strTemp.ToStringEx(), parameters);
            if (dtOrder != null && dtOrder.Rows.Count > 0)
            {
                count = dtOrder.Rows[0]["total"].ToIntEx();

            }

            return count;

        }

        //获取班次起止时间
        private pos_deal GetPosDeal(int softId, string branch_no, string jh_no, string operId, string dealNo)
        {
            pos_deal deal = new pos_deal();

            DataTable dtDeal = new DataTable();
            StringBuilder strTemp = new StringBuilder();
            strTemp.Append("select softid,deal_no,jh_no,branch_no,oper_id,start_date,work_amt,end_date,appr_flag,appr_date  from  pos_deal ");
            // Unlike the sales queries, pos_deal is filtered on its own branch_no column and has
            // no sheet_type or pay_status filter. Only start_date and work_amt are copied into the
            // returned object.
            strTemp.Append(" where  softid=@softid and branch_no=@branch_no and  deal_no=@deal_no ");

            SqlParameter[] parameters = {
					new SqlParameter("@softid",SqlDbType.Int),
					new SqlParameter("@branch_no",SqlDbType.VarChar,6),
					new SqlParameter("@deal_no",SqlDbType.VarChar,30)};
            parameters[0].Value = softId;
            parameters[1].Value = branch_no;
            parameters[2].Value = dealNo;

            DbHelper myDBHelper = new DbHelper(softId);

            dtDeal = myDBHelper.QueryTable(strTemp.ToStringEx(), parameters);
            // With no matching pos_deal row the returned object keeps its defaults, and GetDealOff
            // then takes the work amount as 0.
            if (dtDeal != null && dtDeal.Rows.Count > 0)
            {
                // If several pos_deal rows share this key, the values come from the first row
                // returned.
                deal.start_date = dtDeal.Rows[0]["start_date"].ToDateTimeEx();
                deal.work_amt = dtDeal.Rows[0]["work_amt"].ToDecimal();
            }
            return deal;
        }

        //获取客单数1
        private int GetPeopleCount(int softId, string branch_no, string jh_no, string operId, string dealNo)
        {
            int count = 0;
            DataTable dttemp = new DataTable();
            StringBuilder strTemp = new StringBuilder();
            // man_nums comes from the pos_saledesk rows joined to the deal's paid sheets. A sheet
            // without a pos_saledesk row adds nothing, and a sheet with several adds each of them.
            // The aggregate always returns one row, holding NULL when nothing matches, and that
            // value then goes through ToIntEx.
            strTemp.Append("select sum(man_nums) people_nums from pos_saledesk a , pos_master b ");
            strTemp.Append(" where a.softid=b.softid and a.sheet_no=b.sheet_no ");
            strTemp.Append(" and b.softid=@softid and b.branch_jg=@branch_no and  b.deal_no=@deal_no and b.sheet_type in('11','21','41') and b.pay_status='02' ");
            SqlParameter[] parameters = {
					new SqlParameter("@softid",SqlDbType.Int),
					new SqlParameter("@branch_no",SqlDbType.VarChar,6),
					new SqlParameter("@deal_no",SqlDbType.VarChar,30)};
            parameters[0].Value = softId;
            parameters[1].Value = branch_no;
            parameters[2].Value = dealNo;

            DbHelper myDBHelper = new DbHelper(softId);

            dttemp = myDBHelper.QueryTable(strTemp.ToStringEx(), parameters);
            if (dttemp != null && dttemp.Rows.Count > 0)
            {
                count = dttemp.Rows[0]["people_nums"].ToIntEx();

            }

            return count;
        }

        //获取销售商品金额 赠送商品金额
        private decimal GetSaleAmt(int softId, string branch_no, string jh_no, string operId, string dealNo, out decimal Give_Amt)
        {

            decimal saleAmt = 0;
            Give_Amt = 0;

            DataTable dttemp = new DataTable();
            StringBuilder strTemp = new StringBuilder();
            // The sale amount is the header real_amt from pos_master, not a sum of pos_detail
            // lines, so it is computed independently of the item and class totals.
            strTemp.Append("select sum(real_amt) real_amt from pos_master ");
            strTemp.Append(" where softid=@softid and branch_jg=@branch_no and  deal_no=@deal_no and sheet_type in('11','21','41') and pay_status='02' ");

            SqlParameter[] parameters = {
					new SqlParameter("@softid",SqlDbType.Int),
					new SqlParameter("@branch_no",SqlDbType.VarChar,6),
					new SqlParameter("@deal_no",SqlDbType.VarChar,30)};
            parameters[0].Value = softId;
            parameters[1].Value = branch_no;
            parameters[2].Value = dealNo;

            DbHelper myDBHelper = new DbHelper(softId);

            dttemp = myDBHelper.QueryTable(strTemp.ToStringEx(), parameters);
            if (dttemp != null && dttemp.Rows.Count > 0)
            {
                saleAmt = dttemp.Rows[0]["real_amt"].ToDecimal();

            }

            // The second query gets a new StringBuilder and a new parameter array but runs through
            // the same DbHelper. Both results share the same sheet filter, so sale and give
            // amounts cover the same sheets.
            strTemp = new StringBuilder();
            // The give amount sums org_amt of lines with give_flag '1', so a given line counts at
            // its org_amt whatever its real_amt. For example, one given line with org_amt 38 adds
            // 38.
            strTemp.Append("select sum(b.org_amt) org_amt from pos_master as a , pos_detail as b ");
            strTemp.Append(" where a.softid=b.softid and a.sheet_no=b.sheet_no and  a.softid=@softid and a.branch_jg=@branch_no \r\n                                   and a.deal_no=@deal_no and a.sheet_type in('11','21','41') and a.pay_status='02' and b.give_flag='1' ");

            parameters = new SqlParameter[]{
					new SqlParameter("@softid",SqlDbType.Int),
					new SqlParameter("@branch_no",SqlDbType.VarChar,6),
					new SqlParameter("@deal_no",SqlDbType.VarChar,30)};
            parameters[0].Value = softId;
            parameters[1].Value = branch_no;
            parameters[2].Value = dealNo;

            dttemp = null;
            dttemp = myDBHelper.QueryTable(strTemp.ToStringEx(), parameters);
            if (dttemp != null && dttemp.Rows.Count > 0)
            {
                Give_Amt = dttemp.Rows[0]["org_amt"].ToDecimal();

            }

            return saleAmt;

        }

        //获取免单金额 免服务金额 赠送金额 抵用券金额
        private List<decimal> GetGiveAmt(int softId, string branch_no, string jh_no, string operId, string dealNo)
        {
            List<decimal> lstGiveAmt = new List<decimal>();
            decimal freeAmt = 0;
            decimal mlAmt = 0;
            decimal spec_amtfree = 0;
            decimal cp_value = 0;

            DataTable dttemp = new DataTable();
            StringBuilder strTemp = new StringBuilder();
            // One pass over pos_pay splits pay_amt by pay_type with CASE sums: '04' into ml_amt,
            // '02' into free_amt, '05' into spec_amtfree, and both '06' and '07' into cp_value.
            // Any other pay type adds 0 to each of the four.
            strTemp.Append(@"select sum(case a.pay_type when '04' then a.pay_amt else 0 end) ml_amt,sum(case a.pay_type when '02' then a.pay_amt else 0 end) free_amt,
                                                sum(case a.pay_type when '05' then a.pay_amt else 0 end) spec_amtfree,
                                                sum(case when a.pay_type ='06' or a.pay_type ='07' then a.pay_amt else 0 end) cp_value ");
            strTemp.Append(" from pos_pay a , pos_master b");
            strTemp.Append(" where a.softid=b.softid and  a.sheet_no=b.sheet_no");
            strTemp.Append(" and b.softid=@softid and b.branch_jg=@branch_no and  b.deal_no=@deal_no and sheet_type in('11','21','41') and pay_status='02' ");
            SqlParameter[] parameters = {
					new SqlParameter("@softid",SqlDbType.Int),
					new SqlParameter("@branch_no",SqlDbType.VarChar,6),
					new SqlParameter("@deal_no",SqlDbType.VarChar,30)};

            parameters[0].Value = softId;
            parameters[1].Value = branch_no;
            parameters[2].Value = dealNo;

            DbHelper myDBHelper = new DbHelper(softId);

            dttemp = myDBHelper.QueryTable(strTemp.ToStringEx(), parameters);
            if (dttemp != null && dttemp.Rows.Count > 0)
            {
                mlAmt = dttemp.Rows[0]["ml_amt"].ToDecimal();
                freeAmt = dttemp.Rows[0]["free_amt"].ToDecimal();
                spec_amtfree = dttemp.Rows[0]["spec_amtfree"].ToDecimal();
                cp_value = dttemp.Rows[0]["cp_value"].ToDecimal();
            }
            // The Add order (ml_amt, free_amt, spec_amtfree, cp_value) is what GetDealOff relies
            // on when it reads indexes 0 to 3, so reordering these lines would swap the fields it
            // fills. All four values are added even when no row comes back, so those indexes
            // always exist.
            lstGiveAmt.Add(mlAmt);
            lstGiveAmt.Add(freeAmt);
            lstGiveAmt.Add(spec_amtfree);
            lstGiveAmt.Add(cp_value);
            return lstGiveAmt;
        }

        //获取折扣优惠金额1=原价-实收
        private decimal GetDisAmt(int softId, string branch_no, string jh_no, string operId, string dealNo)
        {
            decimal disAmt = 0;
            DataTable dttemp = new DataTable();
            StringBuilder strTemp = new StringBuilder();
            strTemp.Append("select sum(a.org_amt-a.real_amt) dis_amt from pos_detail a , pos_master b");
            strTemp.Append(" where a.softid=b.softid and  a.sheet_no=b.sheet_no");
            strTemp.Append(" and b.softid=@softid and b.branch_jg=@branch_no and b.deal_no=@deal_no and b.sheet_type in('11','21','41') and b.pay_status='02' ");
            SqlParameter[] parameters = {
					new SqlParameter("@softid",SqlDbType.Int),
					new SqlParameter("@branch_no",SqlDbType.VarChar,6),
					new SqlParameter("@deal_no",SqlDbType.VarChar,30)};
            parameters[0].Value = softId;
            parameters[1].Value = branch_no;
            parameters[2].Value = dealNo;

            DbHelper myDBHelper = new DbHelper(softId);

            dttemp = myDBHelper.QueryTable(strTemp.ToStringEx(), parameters);
            if (dttemp != null && dttemp.Rows.Count > 0)
            {
                disAmt = dttemp.Rows[0]["dis_amt"].ToDecimal();
            }
            return disAmt;

        }

        //获取退货金额
        private decimal GetRetAmt(int softId, string branch_no, string jh_no, string operId, string dealNo)
        {
            decimal retAmt = 0;
            DataTable dttemp = new DataTable();
            StringBuilder strTemp = new StringBuilder();
            strTemp.Append("select sum(a.real_amt) ret_amt from pos_detail a , pos_master b");
            // Only lines with sell_way 'B' on sheets of type '21' count, summed by real_amt. The
            // result keeps whatever sign real_amt has on those lines.
            strTemp.Append(" where a.softid=b.softid and  a.sheet_no=b.sheet_no and a.sell_way='B'");
            strTemp.Append(" and b.softid=@softid and b.branch_jg=@branch_no and b.deal_no=@deal_no and b.sheet_type ='21' and b.pay_status='02' ");
            SqlParameter[] parameters = {
					new SqlParameter("@softid",SqlDbType.Int),
					new SqlParameter("@branch_no",SqlDbType.VarChar,6),
					new SqlParameter("@deal_no",SqlDbType.VarChar,30)};
            parameters[0].Value = softId;
            parameters[1].Value = branch_no;
            parameters[2].Value = dealNo;
            DbHelper myDBHelper = new DbHelper(softId);

            dttemp = myDBHelper.QueryTable(strTemp.ToStringEx(), parameters);
            if (dttemp != null && dttemp.Rows.Count > 0)
            {
                retAmt = dttemp.Rows[0]["ret_amt"].ToDecimal();
            }
            return retAmt;

        }


        //获取会员充值次数
        private int GetVipPayCount(int softId, string branch_no, string jh_no, string oper_id, string dealNo)
        {
            int num = 0;
            DataTable dttemp = new DataTable();
            StringBuilder strTemp = new StringBuilder();
            // Member rows are matched by branch_no, jh_no and oper_id, with vip_flow.sheet_no
            // equal to the deal number and oper_type '30'. Because jh_no and oper_id filter here,
            // a row under the same deal number with another operator or jh_no is not counted.
            strTemp.Append("select count(1) num from vip_flow a");
            strTemp.Append(" where softid=@softid and branch_no=@branch_no and oper_id=@oper_id and jh_no=@jh_no ");
            strTemp.Append(" and sheet_no=@deal_no and oper_type='30'");
            SqlParameter[] parameters = {
					new SqlParameter("@softid",       SqlDbType.Int),
					new SqlParameter("@branch_no",    SqlDbType.VarChar,6),
					new SqlParameter("@jh_no",        SqlDbType.VarChar,2),
					new SqlParameter("@oper_id",      SqlDbType.VarChar,4),
                    new SqlParameter("@deal_no",      SqlDbType.VarChar,30)};
            parameters[0].Value = softId;
            parameters[1].Value = branch_no;
            parameters[2].Value = jh_no;
            parameters[3].Value = oper_id;
            parameters[4].Value = dealNo;
            DbHelper myDBHelper = new DbHelper(softId);
            dttemp = myDBHelper.QueryTable(strTemp.ToStringEx(), parameters);
            if (dttemp != null && dttemp.Rows.Count > 0)
            {
                num = dttemp.Rows[0]["num"].ToIntEx();
            }
            return num;

        }

        //获取会员充值金额 消费赠送金额
        private List<decimal> GetVipPayAmt(int softId, string branch_no, string jh_no, string oper_id, string dealNo)
        {
            List<decimal> lstPayAmt = new List<decimal>();
            decimal payAmt = 0;
            decimal giveAmt = 0;
            DataTable dttemp = new DataTable();

            StringBuilder strTemp = new StringBuilder();
            // One query gives two sums over the same filtered rows. spare_cash of oper_type '30'
            // rows is returned as spare_cash, and spare_cash of oper_type '80' rows as give_cash.
            // The list holds them at index 0 and 1, the order GetDealOff reads.
            strTemp.Append(" SELECT  SUM(CASE  WHEN oper_type='30' THEN  spare_cash  ELSE  0 end  ) as spare_cash ,SUM(CASE  WHEN oper_type='80' THEN  spare_cash  ELSE  0 end ) as give_cash from vip_flow  ");
            strTemp.Append(" where softid=@softid and branch_no=@branch_no and jh_no=@jh_no and oper_id=@oper_id and sheet_no=@deal_no");
            SqlParameter[] parameters = {
					new SqlParameter("@softid",       SqlDbType.Int),
					new SqlParameter("@branch_no",    SqlDbType.VarChar,6),
					new SqlParameter("@jh_no",        SqlDbType.VarChar,2),
					new SqlParameter("@oper_id",      SqlDbType.VarChar,4),
                    new SqlParameter("@deal_no",      SqlDbType.VarChar,30)};
            parameters[0].Value = softId;
            parameters[1].Value = branch_no;
            parameters[2].Value = jh_no;
            parameters[3].Value = oper_id;
            parameters[4].Value = dealNo;
            DbHelper myDBHelper = new DbHelper(softId);
            dttemp = myDBHelper.QueryTable(strTemp.ToStringEx(), parameters);
            if (dttemp != null && dttemp.Rows.Count > 0)
            {
                payAmt = dttemp.Rows[0]["spare_cash"].ToDecimal();
                giveAmt = dttemp.Rows[0]["give_cash"].ToDecimal();
            }
            // Both values are added even without a result row, so indexes 0 and 1 always exist for
            // GetDealOff.
            lstPayAmt.Add(payAmt);
            lstPayAmt.Add(giveAmt);

            return lstPayAmt;

        }

        //获取会员充值List2
        private DataTable GetDealOfVipTable(int softId, string branchNo, string jh, string operId, string dealNo)
        {
            DataTable resultTable = new DataTable();
            StringBuilder strTemp = new StringBuilder();
            strTemp.Append(" select pay_way,sum(spare_cash) spare_cash from vip_flow a");
            strTemp.Append(" where softid=@softid and branch_no=@branch_no and oper_id=@oper_id and jh_no=@jh_no");
            // Grouping and ordering by pay_way gives one dealNowOfVip per pay way. Insert turns
            // each into one pos_dealflow row with app_type '02'.
            strTemp.Append(" and sheet_no=@sheet_no and oper_type=@oper_type GROUP BY pay_way  ORDER BY pay_way");

            SqlParameter[] parameters = {
					new SqlParameter("@softid",       SqlDbType.Int),
					new SqlParameter("@branch_no",    SqlDbType.VarChar,6),
					new SqlParameter("@oper_id",      SqlDbType.VarChar,4),
					new SqlParameter("@jh_no",        SqlDbType.VarChar,2),
                    new SqlParameter("@sheet_no",     SqlDbType.VarChar,20),
                    new SqlParameter("@oper_type",       SqlDbType.VarChar,20)};
            parameters[0].Value = softId;
            parameters[1].Value = branchNo;
            parameters[2].Value = operId;
            parameters[3].Value = jh;
            parameters[4].Value = dealNo;
            // oper_type is bound to '30', the type GetVipPayCount counts and GetVipPayAmt sums as
            // spare_cash, all under the same filters. The per-pay-way amounts therefore add up to
            // vipPayAmt.
            parameters[5].Value = "30";
            DbHelper myDBHelper = new DbHelper(softId);
            return myDBHelper.QueryTable(strTemp.ToStringEx(), parameters);
        }

        private List<dealNowOfVip> GetDealOfVip(int softId, string branchNo, string jh, string operId, string dealNo)
        {
            List<dealNowOfVip> lstVip = new List<dealNowOfVip>();
            dealNowOfVip vip = null;
            DataTable vipTable = GetDealOfVipTable(softId, branchNo, jh, operId, dealNo);
            if (vipTable != null)
            {
                foreach (DataRow row in vipTable.Rows)
                {
                    vip = new dealNowOfVip();
                    vip.payWay = row["pay_way"].ToStringEx();
                    vip.spareCash = row["spare_cash"].ToDecimal();
                    lstVip.Add(vip);
                }
            }
            return lstVip;
        }

        //获取客台信息3

        private DataTable GetDealOfDeskTable(int softId, string branchNo, string jh, string operId, string dealNo)
        {
            DataTable resultTemp = new DataTable();
            StringBuilder strTemp = new StringBuilder();
            // The query has aggregates and no GROUP BY, so it returns a single row whose sums are
            // NULL when nothing matches. The loop in GetDealOfDesk therefore runs once.
            strTemp.Append(" select sum(a.cash_total) cash_total,sum(a.service_amt) service_amt,sum(a.mincons_amt) mincons_amt ,SUM(a.cover_amt) cover_amt from pos_saledesk a , pos_master b ");
            strTemp.Append(" where a.softid=b.softid and  a.sheet_no=b.sheet_no ");
            strTemp.Append(" and b.softid=@softid and b.branch_jg=@branch_no and  b.deal_no=@deal_no and b.sheet_type in('11','21','41') and b.pay_status='02' ");
            SqlParameter[] parameters = {
					new SqlParameter("@softid",       SqlDbType.Int),
					new SqlParameter("@branch_no",    SqlDbType.VarChar,6),
					new SqlParameter("@deal_no",      SqlDbType.VarChar,30)};
            parameters[0].Value = softId;
            parameters[1].Value = branchNo;
            parameters[2].Value = dealNo;
            DbHelper myDBHelper = new DbHelper(softId);
            return myDBHelper.QueryTable(strTemp.ToStringEx(), parameters);

        }

        private dealNowOfDesk GetDealOfDesk(int softId, string branchNo, string jh, string operId, string dealNo)
        {
            dealNowOfDesk desk = new dealNowOfDesk();
            DataTable deskTable = GetDealOfDeskTable(softId, branchNo, jh, operId, dealNo);
            if (deskTable != null && deskTable.Rows.Count > 0)
            {
                // Values are added with += onto a fresh dealNowOfDesk, so the result is the single
                // row's sums. The same loop would also total several rows if the query ever
                // returned more than one.
                foreach (DataRow row in deskTable.Rows)
                {
                    desk.cash_total += row["cash_total"].ToDecimal();
                    desk.service_amt += row["service_amt"].ToDecimal();
                    desk.mincons_amt += row["mincons_amt"].ToDecimal();
                    desk.cover_amt += row["cover_amt"].ToDecimal();
                }
            }
            return desk;
        }

        private List<pos_deal_item> GetDealPrintitemList(int softId, string branch_no, string jh_no, string operId, string dealNo) 
        {
            List<pos_deal_item> Lstdealitem = new List<pos_deal_item>();
            pos_deal_item item = null;
            // Reads the stored pos_deal_item rows for this softid, deal and jh_no and copies
            // softid, deal_no, jh_no and item_id into models. Insert later writes one
            // pos_deal_item row for each entry in this list.
            DataTable ItemTable = GetPrintItemTable(softId, branch_no, jh_no, operId, dealNo);
            if (ItemTable != null)
            {
                foreach (DataRow row in ItemTable.Rows)
                {
                    item = new pos_deal_item();
                    item.softid = row["softid"].ToIntEx();
                    item.deal_no = row["deal_no"].ToStringEx();
                    item.jh_no = row["jh_no"].ToStringEx();
                    item.item_id = row["item_id"].ToIntEx();
                    Lstdealitem.Add(item);

                }
            }
            return Lstdealitem;
        }

        #endregion

        #region 查询班次统计表
        private DataTable GetPrintItemTable(int softId, string branch_no, string jh_no, string operId, string dealNo) 
        { 
            StringBuilder strTemp= new StringBuilder() ;
            // Filters on softid, deal_no and jh_no only; branch plays no part, unlike the sales
            // queries.
            strTemp.Append(" select * from   pos_deal_item where  softid = @softid and deal_no = @deal_no and  jh_no =@jh_no ");
            SqlParameter[] parameters = {
					new SqlParameter("@softid",SqlDbType.Int),
					new SqlParameter("@deal_no",SqlDbType.VarChar,30),
                    new SqlParameter("@jh_no",SqlDbType.VarChar,2)};
            parameters[0].Value = softId;
            parameters[1].Value = dealNo;
            parameters[2].Value = jh_no;
            DbHelper myDBHelper = new DbHelper(softId);
            return myDBHelper.QueryTable(strTemp.ToStringEx(), parameters);
        
        }
        #endregion

        #region 查询班次statiDeal
        /// <summary>
        /// 日结统计
        /// </summary>
        public pos_dealStaticParam GetDealOff(bool Find, int softId, string branchNo, string jh, string operId, string dealNo)
        {
            // Creates a new pos_dealStaticParam on each call, and Find decides which half gets
            // filled; the other half keeps the object's defaults. Insert reads dealPayLst,
            // dealBegin and LstdealPrintItem from the bill half, and dealVipLst and vipGiveAmt
            // from the member half.
            pos_dealStaticParam deal = new pos_dealStaticParam();
            // Any exception in the steps below is logged and then passed on to the caller.
            try
            {
                // The bill branch runs fourteen separate queries in a fixed order, each through
                // its own DbHelper. The member branch runs the vip_flow queries instead.
                if (Find)//显示账单
                {
                    //账单统计 的大类统计
                    deal.dealClsLst = GetDealOfCls(softId, branchNo, jh, operId, dealNo);

                    //账单统计 的大类统计
                    deal.dealBigClsLst = GetDealOfBigCls(softId, branchNo, jh, operId, dealNo);

                    //账单统计 的商品统计
                    deal.dealItemLst = GetDealOfItem(softId, branchNo, jh, operId, dealNo);

                    //账单统计 的 收银统计
                    deal.dealPayLst = GetDealOfPay(softId, branchNo, jh, operId, dealNo);

                    //客单统计 的 订单数
                    deal.orderQty = GetOrderCount(softId, branchNo, jh, operId, dealNo);

                    //statiDeal表获取班次起止时间
                    pos_deal posDeal = GetPosDeal(softId, branchNo, jh, operId, dealNo);

                    // dealBegin later becomes start_time on every pos_dealflow row that Insert
                    // writes.
                    deal.dealBegin = posDeal.start_date.ToDateTimeEx();

                    // A pos_deal row without a work amount, or no pos_deal row at all, gives a
                    // work amount of 0.
                    deal.workAmt = posDeal.work_amt.GetValueOrDefault();

                    //客单统计 的 1210人数(人数2)
                    deal.peopleNum = GetPeopleCount(softId, branchNo, jh, operId, dealNo);


                    // Give_amt receives the second result of GetSaleAmt through the out parameter:
                    // the org_amt sum of given lines.
                    decimal Give_amt;

                    //客单统计 的 12销售金额
                    deal.saleAmt = GetSaleAmt(softId, branchNo, jh, operId, dealNo, out Give_amt);

                    //客单统计 的 315赠送菜品价值
                    deal.saleGiveAmt = Give_amt;

                    //客单统计 明细 免单金额 免服务金额 赠送金额 消费赠送积分
                    List<decimal> LstGiveAmt = GetGiveAmt(softId, branchNo, jh, operId, dealNo);
                    // The indexes follow the Add order in GetGiveAmt.
                    deal.mlAmt = LstGiveAmt[0];
                    deal.freeAmt = LstGiveAmt[1];
                    deal.spec_amtfree = LstGiveAmt[2];
                    deal.cp_value = LstGiveAmt[3];

                    //客单统计 明细 折扣优惠金额
                    deal.disAmt = GetDisAmt(softId, branchNo, jh, operId, dealNo);

                    //客单统计 明细 退货金额
                    deal.retAmt = GetRetAmt(softId, branchNo, jh, operId, dealNo);

                    //客单统计 客台信息

                    deal.dealDesk = GetDealOfDesk(softId, branchNo, jh, operId, dealNo);

                    //获取并打印小票的印
                    deal.LstdealPrintItem = GetDealPrintitemList(softId, branchNo, jh, operId, dealNo);

                }
                else//隐藏账单
                {

                    //充值统计 会员充值次数
                    deal.vipPayQty = GetVipPayCount(softId, branchNo, jh, operId, dealNo);

                    //充值统计 会员充值金额
                    deal.vipPayAmt = GetVipPayAmt(softId, branchNo, jh, operId, dealNo)[0];

                    //充值统计 次消费赠送金额
                    deal.vipGiveAmt = GetVipPayAmt(softId, branchNo, jh, operId, dealNo)[1];

                    //充值统计 会员充值金额
                    deal.dealVipLst = GetDealOfVip(softId, branchNo, jh, operId, dealNo);

                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(DalPosDealStatic), ex);
                // The bare throw rethrows the caught exception with its original stack trace after
                // logging.
                throw;
            }
            return deal;

        }
        #endregion

        #endregion

        ///插入班次日结
        #region 插入班次日结

        /// <summary>
        /// 日结统计插入
        /// </summary>
        public void Insert(pos_dealStaticParam condition)
        {
            // Insert first builds every statement and then runs them all in one ExecuteSqlTran
            // call at the end. If building the batch throws, no statement has been handed over
            // yet. dealPayLst and dealVipLst are iterated with foreach, so both must be non-null;
            // a null list throws NullReferenceException.
            StringBuilder strTemp = new StringBuilder();
            SqlParameter[] parameters = null;

            List<CommandInfo> lstInfo = new List<CommandInfo>();
            #region 更新statiDeal
            strTemp.Append("update pos_deal set ");
            strTemp.Append("end_date=@end_date");
            // The update matches only softid and deal_no. Every pos_deal row with that deal number
            // under the softid gets the end date, whatever its branch_no.
            strTemp.Append(" where softid=@softid and deal_no=@deal_no ");
            parameters = new[]{
                new SqlParameter("@end_date", SqlDbType.DateTime),
                new SqlParameter("@softid", SqlDbType.Int),
                new SqlParameter("@branch_no", SqlDbType.VarChar,6),
                new SqlParameter("@jh_no", SqlDbType.VarChar,2),
                new SqlParameter("@oper_id", SqlDbType.VarChar,4),
                new SqlParameter("@deal_no", SqlDbType.VarChar,20)};
            // condition.endDate also fills end_time and jxc_date on every pos_dealflow row added
            // below.
            parameters[0].Value = condition.endDate.ToDateTimeEx();
            parameters[1].Value = condition.softId;
            parameters[2].Value = condition.branchNo;
            parameters[3].Value = condition.jhNo;
            parameters[4].Value = condition.operId;
            parameters[5].Value = condition.dealNo;
            lstInfo.Add(new CommandInfo(strTemp.ToStringEx(), parameters));
            #endregion

            // Adds one pos_dealflow row per payment entry, with fini_amt set to that pay way's
            // total from GetDealOfPay. An empty list adds no rows.
            foreach (dealNowOfPay pay in condition.dealPayLst)//插入pos_dealflow
            {
                string appType = "01";
                // app_type is '01' for ordinary pay ways and '04' only when payWayName equals this
                // exact literal. payWayName comes from the bi_payinfo lookup in GetDealOfPay, so a
                // pay way whose name differs from the literal gets '01'.
                if (pay.payWayName == "整单抹零") appType = "04";
                strTemp = new StringBuilder();
                strTemp.Append("insert into pos_dealflow(");
                strTemp.Append(" softid,deal_no,app_type,pay_way,branch_jg,jh,oper_id,start_time,end_time,fini_amt,up_amt,up_flag,jxc_date)");
                strTemp.Append(" values (");
                strTemp.Append(" @softid,@deal_no,@app_type,@pay_way,@branch_jg,@jh,@oper_id,@start_time,@end_time,@fini_amt,@up_amt,@up_flag,@jxc_date)");
                parameters = new[]{
                    new SqlParameter("@softid", SqlDbType.Int),
                    new SqlParameter("@deal_no", SqlDbType.VarChar,20),
                    new SqlParameter("@app_type", SqlDbType.VarChar,2),
                    new SqlParameter("@pay_way", SqlDbType.VarChar,3),
                    new SqlParameter("@branch_jg", SqlDbType.VarChar,6),
                    new SqlParameter("@jh", SqlDbType.VarChar,2),
                    new SqlParameter("@oper_id", SqlDbType.VarChar,4),
                    new SqlParameter("@start_time", SqlDbType.DateTime),
                    new SqlParameter("@end_time", SqlDbType.DateTime),
                    new SqlParameter("@fini_amt", SqlDbType.Decimal,13),
                    new SqlParameter("@up_amt", SqlDbType.Decimal,13),
                    new SqlParameter("@up_flag", SqlDbType.VarChar,1),
                    new SqlParameter("@jxc_date", SqlDbType.DateTime)};
                parameters[0].Value = condition.softId;
                parameters[1].Value = condition.dealNo;
                parameters[2].Value = appType;
                parameters[3].Value = pay.payWay;
                parameters[4].Value = condition.branchNo;
                parameters[5].Value = condition.jhNo;
                parameters[6].Value = condition.operId;
                parameters[7].Value = condition.dealBegin;
                parameters[8].Value = condition.endDate;
                parameters[9].Value = pay.payAmt;
                // up_amt is 0 and up_flag is "0" on every pos_dealflow row this method writes.
                parameters[10].Value = 0;
                parameters[11].Value = "0";
                // jxc_date takes the text before the first space in endDate's string form. Where
                // the format separates date and time with a space, that is the date part. A string
                // without a space passes through whole. The text is converted to DateTime for the
                // parameter when the command runs.
                parameters[12].Value = condition.endDate.ToStringEx().Split(' ')[0];
                lstInfo.Add(new CommandInfo(strTemp.ToStringEx(), parameters));
            }
            // Each dealNowOfVip from GetDealOfVip becomes one row with app_type '02', whose
            // fini_amt is that pay way's top-up total.
            foreach (dealNowOfVip vip in condition.dealVipLst)//插入充值
            {
                strTemp = new StringBuilder();
                strTemp.Append("insert into pos_dealflow(");
                strTemp.Append(" softid,deal_no,app_type,pay_way,branch_jg,jh,oper_id,start_time,end_time,fini_amt,up_amt,up_flag,jxc_date)");
                strTemp.Append(" values (");
                strTemp.Append(" @softid,@deal_no,@app_type,@pay_way,@branch_jg,@jh,@oper_id,@start_time,@end_time,@fini_amt,@up_amt,@up_flag,@jxc_date)");
                parameters = new[]{
                    new SqlParameter("@softid", SqlDbType.Int),
                    new SqlParameter("@deal_no", SqlDbType.VarChar,20),
                    new SqlParameter("@app_type", SqlDbType.VarChar,2),
                    new SqlParameter("@pay_way", SqlDbType.VarChar,3),
                    new SqlParameter("@branch_jg", SqlDbType.VarChar,6),
                    new SqlParameter("@jh", SqlDbType.VarChar,2),
                    new SqlParameter("@oper_id", SqlDbType.VarChar,4),
                    new SqlParameter("@start_time", SqlDbType.DateTime),
                    new SqlParameter("@end_time", SqlDbType.DateTime),
                    new SqlParameter("@fini_amt", SqlDbType.Decimal,13),
                    new SqlParameter("@up_amt", SqlDbType.Decimal,13),
                    new SqlParameter("@up_flag", SqlDbType.VarChar,1),
                    new SqlParameter("@jxc_date", SqlDbType.DateTime)};
                parameters[0].Value = condition.softId;
                parameters[1].Value = condition.dealNo;
                parameters[2].Value = "02";
                parameters[3].Value = vip.payWay;
                parameters[4].Value = condition.branchNo;
                parameters[5].Value = condition.jhNo;
                parameters[6].Value = condition.operId;
                parameters[7].Value = condition.dealBegin;
                parameters[8].Value = condition.endDate;
                parameters[9].Value = vip.spareCash;
                parameters[10].Value = 0;
                parameters[11].Value = "0";
                parameters[12].Value = condition.endDate.ToStringEx().Split(' ')[0];
                lstInfo.Add(new CommandInfo(strTemp.ToStringEx(), parameters));
            }
            // This row is written only when vipGiveAmt is positive, so zero or negative values add
            // nothing. It carries app_type '03' and an empty pay_way.
            if (condition.vipGiveAmt > 0)//插入vip消费赠送
            {
                strTemp = new StringBuilder();
                strTemp.Append("insert into pos_dealflow(");
                strTemp.Append(" softid,deal_no,app_type,pay_way,branch_jg,jh,oper_id,start_time,end_time,fini_amt,up_amt,up_flag,jxc_date)");
                strTemp.Append(" values (");
                strTemp.Append(" @softid,@deal_no,@app_type,@pay_way,@branch_jg,@jh,@oper_id,@start_time,@end_time,@fini_amt,@up_amt,@up_flag,@jxc_date)");
                parameters = new[]{
                    new SqlParameter("@softid", SqlDbType.Int),
                    new SqlParameter("@deal_no", SqlDbType.VarChar,20),
                    new SqlParameter("@app_type", SqlDbType.VarChar,2),
                    new SqlParameter("@pay_way", SqlDbType.VarChar,3),
                    new SqlParameter("@branch_jg", SqlDbType.VarChar,6),
                    new SqlParameter("@jh", SqlDbType.VarChar,2),
                    new SqlParameter("@oper_id", SqlDbType.VarChar,4),
                    new SqlParameter("@start_time", SqlDbType.DateTime),
                    new SqlParameter("@end_time", SqlDbType.DateTime),
                    new SqlParameter("@fini_amt", SqlDbType.Decimal,13),
                    new SqlParameter("@up_amt", SqlDbType.Decimal,13),
                    new SqlParameter("@up_flag", SqlDbType.VarChar,1),
                    new SqlParameter("@jxc_date", SqlDbType.DateTime)};
                parameters[0].Value = condition.softId;
                parameters[1].Value = condition.dealNo;
                parameters[2].Value = "03";
                parameters[3].Value = "";
                parameters[4].Value = condition.branchNo;
                parameters[5].Value = condition.jhNo;
                parameters[6].Value = condition.operId;
                parameters[7].Value = condition.dealBegin;
                parameters[8].Value = condition.endDate;
                parameters[9].Value = condition.vipGiveAmt;
                parameters[10].Value = 0;
                parameters[11].Value = "0";
                parameters[12].Value = condition.endDate.ToStringEx().Split(' ')[0];
                lstInfo.Add(new CommandInfo(strTemp.ToStringEx(), parameters));
            }

            //插入pos_dealItem
            if (condition.LstdealPrintItem != null && condition.LstdealPrintItem.Count > 0)
            {
                foreach (pos_deal_item dealItem in condition.LstdealPrintItem)
                {
                    strTemp = new StringBuilder();
                    strTemp.Append("insert into pos_deal_item(");
                    strTemp.Append(" softid,deal_no,jh_no,item_id)");
                    strTemp.Append(" values (");
                    strTemp.Append(" @softid,@deal_no,@jh_no,@item_id)");
                    parameters = new[]{
                    new SqlParameter("@softid", SqlDbType.Int),
                    new SqlParameter("@deal_no", SqlDbType.VarChar,20),
                    new SqlParameter("@jh_no", SqlDbType.VarChar,2),
                    new SqlParameter("@item_id", SqlDbType.Int)};
                    parameters[0].Value = condition.softId;
                    parameters[1].Value = condition.dealNo;
                    parameters[2].Value = condition.jhNo;
                    parameters[3].Value = dealItem.item_id;
                    lstInfo.Add(new CommandInfo(strTemp.ToStringEx(), parameters));
                }
            }
            DbHelper myDBHelper = new DbHelper(condition.softId);
            // Statements are passed in the order they were added: the pos_deal update, then the
            // pay rows, the top-up rows, the give row and finally the item rows.
            myDBHelper.ExecuteSqlTran(lstInfo);
        }

        #endregion
    }
}
