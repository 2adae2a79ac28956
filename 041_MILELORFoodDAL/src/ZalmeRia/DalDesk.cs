/*
 * Reads and changes groups of joined restaurant desks in bi_deskroom_status, where desks of one
 * group share a uniondeskdeskdrno key and a unionsheetno column. GetUnionDeskInfo resolves the
 * group from the main desk, and the sale, lock and temp-order methods turn the group's sheet
 * numbers into one quoted IN list. UnionDesk and SplitDesk only set or clear the group columns.
 * UnionMoreDeskToOne moves every joined desk's bill onto the main desk's sheet after BackAndClear
 * copies the rows into *_unionbak tables, and ReUnionMoreDeskToOne later either drops those copies
 * or restores them. Writes are collected as CommandInfo lists and run in one transaction, with
 * string values passed through SqlEscape.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using System.Data.SqlClient;
using MILELOR.Food.Model;
using System.Collections.Generic;
using MILELOR.DBUtility;
using MILELOR.Food.DAL.ZalmeRia.PosSale;
using MILELOR.Utility;
using MILELOR.Food.Model.Calculation;

namespace MILELOR.Food.DAL.ZalmeRia
{
    /// <summary>
    /// 数据访问类:DalDesk
    /// </summary>
    public class DalDesk : DeskRoomStatusCommon,  IDesk
    {
        #region IDesk 成员

        /// <summary>
        /// Finds every desk joined with condition.maindr in its branch. Step one reads the main
        /// desk's uniondeskdeskdrno, and step two pages all status rows that carry that same key.
        /// The main desk is part of the result because it carries the key itself. OrderLock,
        /// OrderLock_Del, IsOrderLock, IsTmpOrderDetail and GetUnionDeskSale build their IN filters
        /// from this list. An empty result therefore turns their filter into in(''), which matches
        /// only an empty sheet number.
        /// </summary>
        public List<bi_deskroom_statusParam> GetUnionDeskInfo(DeskParam condition)
        {
            List<bi_deskroom_statusParam> models = new List<bi_deskroom_statusParam>();
            List<CommandInfo> sqllist = new List<CommandInfo>();
            StringBuilder strsql = new StringBuilder();
            StringBuilder strParam = new StringBuilder();
            StringBuilder strWhere = new StringBuilder();
            // One DbHelper bound to condition.softid serves the key lookup, while the group query
            // goes through DalCommand.GetPageData instead.
            DbHelper dbHelper = new DbHelper(condition.softid);
            try
            {
                strWhere = new StringBuilder();
                // This first filter is placed after a literal 'where', so it starts without 'and'.
                // The group filter built below starts with ' and ' and is passed as sWhere.
                strWhere.Append(string.Format("softid={0} ", condition.softid));
                strWhere.Append(" and branch_jg='" + SqlEscape(condition.branch_jg) + "' ");
                strWhere.Append(" and dr_no ='" + SqlEscape(condition.maindr.dr_no) + "' ");
                strsql = new StringBuilder();
                strsql.Append(" select uniondeskdeskdrno from bi_deskroom_status where " + strWhere);
                string uniondeskdeskdrno = dbHelper.GetSingle(strsql.ToString()).ToStringEx();
                // A null or blank union key becomes "", and such a desk has no group, so an empty
                // list is returned.
                uniondeskdeskdrno = string.IsNullOrEmpty(uniondeskdeskdrno) ? "" : uniondeskdeskdrno.Trim();
                if (uniondeskdeskdrno == "")
                {
                    return models;
                }
                //查询并台桌  
                strWhere = new StringBuilder();
                strWhere.Append(string.Format(" and softid={0} ", condition.softid));
                strWhere.Append(" and branch_jg='" + SqlEscape(condition.branch_jg) + "' ");
                strWhere.Append(" and uniondeskdeskdrno ='" + SqlEscape(uniondeskdeskdrno) + "' ");

                PageQueryParam pageQuery = new PageQueryParam();
                pageQuery.iPageIndex = 0; pageQuery.iPageSize = -1;
                // sOverKey dr_no and the order branch_jg, dr_no fix the row order, so the group
                // comes back sorted by branch and then by desk number.
                pageQuery.sFiled = " * "; pageQuery.sTableName = "bi_deskroom_status"; pageQuery.sOverKey = "dr_no"; pageQuery.sOrderBy = "branch_jg ,dr_no"; pageQuery.softid = condition.softid; pageQuery.sWhere = strWhere.ToString();
                // This is the same pubQueryModel value that GetMoreMaster and GetMasterLst pass to
                // DalCommand.ToFieldCHNName for their master rows.
                pageQuery.ToChinNameLst = new List<pubQueryModel> { pubQueryModel.订单查询 };
                var ds = DalCommand.GetPageData(pageQuery);
                // A null page result yields a fresh empty list. Otherwise ToModel converts the
                // rows held in ds.dts.
                if (ds != null)
                {
                    return ToModel(ds.dts);
                }
                return new List<bi_deskroom_statusParam>();
            }
            catch (Exception ex)
            {
                // A failure in either lookup is logged and swallowed, and the empty models list is
                // returned. Callers therefore cannot tell an error apart from a desk that has no
                // group.
                Log.WriteLog(GetType(), ex);
            }

            return models;
        }

        /// <summary>
        /// Assembles one PosSaleParam for each joined desk. The group comes from GetUnionDeskInfo.
        /// Masters, details, tastes, pays and sale-desk rows are each read once with a single IN
        /// list of all group sheets, and the rows are then matched to desks in memory by sheet_no.
        /// Deposits, the online-order payment and the desk cost split are added per desk.
        /// Exceptions are logged, and the models built up to that point are returned.
        /// </summary>
        public List<PosSaleParam> GetUnionDeskSale(DeskParam condition)
        {
            List<PosSaleParam> models = new List<PosSaleParam>();
            try
            {
                List<bi_deskroom_statusParam> deskStatus = GetUnionDeskInfo(condition);
                // Each sheet number is escaped and joined with ',' so that, inside the quotes of
                // in('{1}'), it becomes one SQL list. For example, sheets S1 and S2 give S1','S2
                // and then in('S1','S2'). The Get* helpers below insert this text unchanged. With
                // no joined desks the text is empty.
                string deskSheetNos = string.Join("','", deskStatus.Select(p => SqlEscape(p.sheet_no)));
                List<pos_master> master = GetMoreMaster(condition.softid, deskSheetNos);
                List<pos_detail> details = GetMoreDetail(condition.softid, deskSheetNos);
                List<pos_detailtaste> tastes = GetMoreTastes(condition.softid, deskSheetNos);
                List<pos_pay> posPays = GetMorePayInfo(condition.softid, deskSheetNos);
                List<pos_saledesk> saledesk = GetMoresaledesk(condition.softid, deskSheetNos);

                foreach (bi_deskroom_statusParam desk in deskStatus)
                {
                    PosSaleParam model = new PosSaleParam();
                    model.deskStatus = desk;
                    // Find returns the first master for the desk's sheet, or null. Deposit amounts
                    // are only read when a master exists, because they are written onto that
                    // master.
                    model.master = master.Find(p => p.sheet_no == desk.sheet_no);
                    if (model.master != null)
                    {
                        try
                        {
                            // Each deposit lookup has its own try block. A failure, including a
                            // null amt whose .Value throws, is logged and the desk still stays in
                            // the result.
                            List<BaseAmt> baseamtDeposit = Manager.PosDeposit.GetDepositAmt(condition.softid, desk.sheet_no);
                            if (baseamtDeposit != null && baseamtDeposit.Count > 0)
                            {//预付
                                foreach (var pay in baseamtDeposit)
                                {
                                    model.master.depositamt = pay.amt.Value;
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            Log.WriteLog(GetType(), ex);
                        }
                        try
                        {
                            List<BaseAmt> oldDepositAmt = Manager.PosDeposit.GetOldDepositAmt(condition.softid, desk.sheet_no);
                            if (oldDepositAmt != null && oldDepositAmt.Count > 0)
                            {//历史预付
                                foreach (var pay in oldDepositAmt)
                                {
                                    model.master.olddepositamt = pay.amt.Value;
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            Log.WriteLog(GetType(), ex);
                        }
                    }
                    // FindAll returns an empty list rather than null, so details, posTastes and
                    // posPays are never null on the model. saleDesk uses Find and can be null.
                    model.details = details.FindAll(p => p.sheet_no == desk.sheet_no);
                    model.posTastes = tastes.FindAll(p => p.sheet_no == desk.sheet_no);
                    model.posPays = posPays.FindAll(p => p.sheet_no == desk.sheet_no);
                    model.saleDesk = saledesk.Find(p => p.sheet_no == desk.sheet_no);

                    // The online-order payment is only fetched when the master has a non-blank
                    // order_no. The desk's sheet_no is stamped onto it so the payment can be tied
                    // back to this desk.
                    if (model.master != null && !string.IsNullOrWhiteSpace(model.master.order_no))
                    {
                        model.order_payment = Manager.WXOrderManager.Getpayment(condition.softid, model.master.order_no);

                        if (model.order_payment != null)
                        {
                            model.order_payment.sheet_no = desk.sheet_no;
                        }
                    }

                    #region 获取分摊金额
                    // DeskCost receives the partly built model, so its calculation sees this
                    // desk's master, details, tastes, pays and sale-desk row as gathered above.
                    DiscountParam dp = new DiscountParam();
                    dp.IsPosBar = false;
                    dp.softid = desk.softid;
                    dp.sheetNo = desk.sheet_no;
                    dp.PosSale = model;
                    var result = Manager.Discount.DeskCost(dp);
                    if (result.bResult)
                    {
                        // oResult is read as four '|'-separated numbers, and the assignments below
                        // use them by index. For example, 10|200|5|0 gives service_amt 10,
                        // mincons_amt 200, cover_amt 5 and overmoney_amt 0. Any other number of
                        // parts leaves all these amounts at their defaults.
                        var tempArray = result.oResult.ToStringEx().Split('|');
                        if (tempArray.Length == 4)
                        {
                            model.service_amt = tempArray[0].ToDecimal();//服务费
                            model.cover_amt = tempArray[2].ToDecimal();//通道费
                            model.mincons_amt = tempArray[1].ToDecimal(); //最低消费
                            model.overmoney_amt = tempArray[3].ToDecimal(); //超限消费
                            model.service_percent = tempArray[3].ToDecimal(); //服务费百分比
                        }
                    }
                    else
                    {
                        // A failed cost calculation is only logged, and the desk is still added
                        // with its cost amounts unset.
                        Log.WriteLog(GetType(), result.errMsg);
                    }


                    #endregion

                    models.Add(model);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(GetType(), ex);
            }
            return models;
        }

        /// <summary>
        /// Reads the pos_saledesk rows for the given sheets. sheets is the pre-escaped, pre-joined
        /// list from GetUnionDeskSale and is placed inside the quotes unchanged, so every caller
        /// must escape each item first. A null table becomes an empty list, and exceptions go back
        /// to the caller.
        /// </summary>
        private List<pos_saledesk> GetMoresaledesk(int softid, string sheets)
        {
            string strSql = string.Format(@"select * from pos_saledesk where  softid={0}  and  sheet_no in('{1}')", softid, sheets);
            DbHelper dbHelper = new DbHelper(softid);
            try
            {
                DataTable dt = dbHelper.QueryTable(strSql);
                if (dt == null)
                {
                    return new List<pos_saledesk>();
                }
                return SaledeskToModel(dt);
            }
            catch (Exception err)
            {
                throw err;
            }
        }



        /// <summary>
        /// Builds one result from three selects joined by union all: settled payments in pos_pay,
        /// pending ones in pos_pay_temp, and rows made up from online orders. The three column
        /// lists must keep the same count and order, because union all lines columns up by position
        /// and PayToModel reads the combined table. A null table becomes an empty list, and
        /// exceptions are rethrown.
        /// </summary>
        private List<pos_pay> GetMorePayInfo(int softid, string sheets)
        {
            StringBuilder strSql = new StringBuilder();
            try
            {
                strSql.Append(@"select softid,sheet_no,sheet_sort,oper_date,pay_type,pay_way,card_no,pay_amt,pay_memo,trade_no,refund_flag from pos_pay");
                strSql.Append(string.Format(" where softid={0} and sheet_no in('{1}')  ", softid, sheets));
                strSql.Append(" union all ");
                strSql.Append(@"select softid,sheet_no,sheet_sort,oper_date,pay_type,pay_way,card_no,pay_amt,pay_memo,trade_no,refund_flag from pos_pay_temp");
                strSql.Append(string.Format(" where softid={0} and sheet_no in('{1}')  ", softid, sheets));
                strSql.Append(@" union all ");
                // Online-order rows join master to order to payment on order_no. Each such row is
                // given fixed values: sheet_sort 1, pay_type '01', pay_way '104', an empty
                // card_no, refund_flag '0' and the memo text. It also takes the payment's time,
                // amount and transaction id.
                strSql.Append(@" select m.softid,m.sheet_no,1 as sheet_sort, p.payment_time as oper_date ,
				                                    '01' as pay_type,'104' as pay_way,'' as card_no,p.payment_amount as  pay_amt,'微信扫码自动结账' as pay_memo, p.transaction_id as trade_no ,'0' as refund_flag
                                    from pos_master m
                                    inner join wshop_t_order o on m.order_no = o.order_no
                                    inner join wshop_t_payment p on o.order_no = p.order_no ");
                strSql.Append(string.Format(" where m.softid={0} and m.sheet_no in('{1}') ", softid, sheets));
                // Only orders with payment_status '2', paid with payment_way 'D' and carrying a
                // non-empty transaction id, produce such a row.
                strSql.Append(@"  and o.payment_status ='2' and (p.payment_way = 'D' and p.transaction_id <>'' and p.transaction_id  is not null) ");


                DbHelper dbHelper = new DbHelper(softid);
                DataTable dt = dbHelper.QueryTable(strSql.ToString());
                if (dt == null)
                {
                    return new List<pos_pay>();
                }

                return PayToModel(dt);
            }
            catch (Exception err)
            {
                throw err;
            }
        }

        /// <summary>
        /// Reads the tastes of the given sheets joined to bi_taste on softid and taste_no, so a
        /// taste with no bi_taste row is left out. Columns without a prefix come from whichever of
        /// the two tables holds them. The a.-prefixed columns are taken from pos_detailtaste. The
        /// rows are mapped by JsonHelp.DataTableChangeList, and exceptions are rethrown.
        /// </summary>
        private List<pos_detailtaste> GetMoreTastes(int softid, string sheets)
        {
            StringBuilder strSql = new StringBuilder();
            try
            {
                strSql.Append(@"select  a.softid,sheet_no,sheet_sort,a.taste_no, taste_type ,item_id,teste_txt,a.add_range,qty_dou,a.org_range,a.sign_time from pos_detailtaste a,bi_taste b ");
                strSql.Append(string.Format(" where a.softid=b.softid and a.taste_no=b.taste_no and a.softid={0} and sheet_no in ('{1}') ", softid, sheets));
                DbHelper dbHelper = new DbHelper(softid);
                DataTable dt = dbHelper.QueryTable(strSql.ToString());
                if (dt == null)
                {
                    return new List<pos_detailtaste>();
                }
                return JsonHelp.DataTableChangeList<pos_detailtaste>(dt);
            }
            catch (Exception err)
            {
                throw err;
            }
        }

        /// <summary>
        /// Reads the detail lines of the given sheets. Four correlated subqueries on sys_oper put
        /// operator names in place of the order_man, cook_man, sale_man and send_man ids, under the
        /// same column names. A missing operator yields null in that column. The table then passes
        /// through ToFieldCHNName with 订货查询 and is mapped by DetailToModel, which also receives
        /// softid.
        /// </summary>
        private List<pos_detail> GetMoreDetail(int softid, string sheets)
        {
            StringBuilder strSql = new StringBuilder();
            try
            {
                strSql.Append(@"select pd.softid,pd.sheet_no,pd.sheet_sort,pd.oper_date,pd.item_id,pd.input_bar,pd.sell_way,");
                strSql.Append(@" pd.unit_type,pd.unit_no,pd.unit_pack,pd.sub_qty,pd.org_prc,pd.real_prc,pd.org_amt,pd.real_amt,pd.spec_type,");
                strSql.Append(@" pd.spec_sheet,pd.vip_integral,pd.ml_amt,pd.power_id,pd.cost_prc,pd.cost_amt,");
                strSql.Append(@" pd.sale_memo,pd.is_itemcs,pd.add_amt,pd.dr_no,pd.send_flag,pd.send_time,pd.cookprn_flag,pd.hasten_nums,pd.hasten_time,");
                strSql.Append(@" pd.post_flag,pd.post_time,pd.tmpitem_flag,pd.tmpitem_name,pd.give_qty,pd.orgsale_qty,pd.ret_qty,pd.org_sort,pd.item_size,");
                strSql.Append(@" pd.give_memo,pd.dis_memo, pd.ret_memo,pd.branch_no,pd.xl_flag,pd.give_flag,pd.sign_time,pd.selforder_flag,pd.order_time,pd.order_jh,pd.discount,");
                strSql.Append(@"(select DISTINCT oper_name from sys_oper WHERE softid=pd.softid and oper_id=pd.order_man) as order_man,");
                strSql.Append(@"(select DISTINCT oper_name from sys_oper WHERE softid=pd.softid and oper_id=pd.cook_man) as cook_man,");
                strSql.Append(@"(select DISTINCT oper_name from sys_oper WHERE softid=pd.softid and oper_id=pd.sale_man) as sale_man,");
                strSql.Append(@"(select DISTINCT oper_name from sys_oper WHERE softid=pd.softid and oper_id=pd.send_man) as send_man ");
                strSql.Append(@"from pos_detail pd  ");
                strSql.Append(string.Format(@"where pd.softid={0} and pd.sheet_no in('{1}') ", softid, sheets));
                DbHelper dbHelper = new DbHelper(softid);
                DataTable dt = dbHelper.QueryTable(strSql.ToString());
                if (dt == null)
                {
                    return new List<pos_detail>();
                }
                dt = DalCommand.ToFieldCHNName(dt, softid, pubQueryModel.订货查询);
                return DetailToModel(dt, softid);
            }
            catch (Exception err)
            {
                throw err;
            }
        }

        /// <summary>
        /// Reads the masters of the given sheets together with the desk name from bi_deskroom and
        /// the section name from bi_sect. The comma join with its where clause acts as an inner
        /// join, so a master that finds no bi_deskroom row is not returned. The table passes
        /// through ToFieldCHNName twice, with 订单查询 and 桌台查询, before MasterToModel.
        /// </summary>
        private List<pos_master> GetMoreMaster(int softid, string sheets)
        {
            StringBuilder strSql = new StringBuilder();
            try
            {
                strSql.Append(@"select a.softid,sheet_no,sheet_type,a.branch_jg,oper_date,oper_txt,deal_no,oper_id,jh_no,vip_no,org_amt,real_amt,pay_amt,
            ml_amt,ret_flag,appr_flag,pos_memo,a.dr_no,cust_name,cust_tel,cust_addr,sect_no,(select sect_name from bi_sect where softid=a.softid 
            and sect_no=a.sect_no) sect_name,sale_type,pay_status,service_amt,service_man,zk_man,order_no,order_amt,free_amt,drsheet_no,
            pos_frm,b.dr_name,a.sign_time,a.settle_date,a.discount,a.order_type,a.tablet_no,a.kc_dr_no,a.pos_memo ");
                strSql.Append(" from pos_master a,bi_deskroom b ");
                // A desk row matches on the first four characters of the master's branch_jg, or
                // when the desk row's branch_jg is '*'.
                strSql.Append(" where a.softid=b.softid and (LEFT(a.branch_jg,4)=b.branch_jg or b.branch_jg='*') ");
                // dr_no matches either exactly or on the part before the first underscore. instr
                // gives the position of '_', so for A01_2 the position is 4, and
                // SUBSTRING(dr_no,1,3) yields A01.
                strSql.Append(" and (a.dr_no=b.dr_no or SUBSTRING(a.dr_no,1,instr(a.dr_no,'_')-1)=b.dr_no)");
                strSql.Append(string.Format(" and a.softid={0} and a.sheet_no in('{1}') ", softid, sheets));

                DbHelper dbHelper = new DbHelper(softid);
                DataTable dt = dbHelper.QueryTable(strSql.ToString());
                if (dt == null)
                {
                    return new List<pos_master>();
                }
                dt = DalCommand.ToFieldCHNName(dt, softid, pubQueryModel.订单查询);
                dt = DalCommand.ToFieldCHNName(dt, softid, pubQueryModel.桌台查询);
                return MasterToModel(dt);
            }
            catch (Exception err)
            {
                throw err;
            }
        }

        /// <summary>
        /// Splits a group. It reads the main desk's uniondeskdeskdrno, then in one update it clears
        /// uniondeskdeskdrno and uniondeskdeskdrname and sets main_flag '0' on every status row in
        /// the branch with that key, the main desk included. unionsheetno is not changed, and that
        /// column is the one GetBeforeDrNo follows. The result is ExecuteSql's answer. An exception
        /// is logged and gives false with msg still empty.
        /// </summary>
        public bool SplitDesk(DeskParam condition, out string msg)
        {
            bool ret = false;
            msg = string.Empty;
            List<CommandInfo> sqllist = new List<CommandInfo>();
            StringBuilder strSql = new StringBuilder();
            StringBuilder strParam = new StringBuilder();
            StringBuilder strWhere = new StringBuilder();
            DbHelper dbHelper = new DbHelper(condition.softid);
            try
            {
                #region
                strWhere = new StringBuilder();
                strWhere.Append(string.Format("softid={0} ", condition.softid));
                strWhere.Append(" and branch_jg='" + SqlEscape(condition.branch_jg) + "' ");
                strWhere.Append(" and dr_no ='" + SqlEscape(condition.maindr.dr_no) + "' ");
                strSql = new StringBuilder();
                strSql.Append(" select uniondeskdeskdrno from bi_deskroom_status where " + strWhere);
                string uniondeskdeskdrno = dbHelper.GetSingle(strSql.ToString()).ToStringEx();
                uniondeskdeskdrno = string.IsNullOrEmpty(uniondeskdeskdrno) ? "" : uniondeskdeskdrno.Trim();
                if (uniondeskdeskdrno == "")
                {
                    // msg names the main desk and states that it has no joined desks, so the split
                    // fails.
                    msg = "桌台" + condition.maindr.dr_no + "不存在并桌,拆桌失败";
                    return false;
                }
                //查询并台桌  
                strWhere = new StringBuilder();
                strWhere.Append(string.Format("softid={0} ", condition.softid));
                strWhere.Append(" and branch_jg='" + SqlEscape(condition.branch_jg) + "' ");
                strWhere.Append(" and uniondeskdeskdrno ='" + SqlEscape(uniondeskdeskdrno) + "' ");

                strSql = new StringBuilder();
                // The update matches by the shared key rather than by desk number, so it releases
                // every member at once. condition.targetdr is not used here.
                strSql.Append(" update bi_deskroom_status set uniondeskdeskdrno=null,uniondeskdeskdrname=null,main_flag='0' where " + strWhere);
                ret = dbHelper.ExecuteSql(strSql.ToString(), null);
                #endregion
            }
            catch (Exception err)
            {
                Log.WriteLog(GetType(), err);
            }
            return ret;
        }

        /// <summary>
        /// Joins condition.targetdr to condition.maindr after three checks, in this order: no
        /// deposit row for any involved sheet, no payment row in pos_pay or pos_pay_temp, and then
        /// whether any involved desk already has a union key. With no key found, a new group is
        /// keyed by the main desk. Otherwise the desks join the group that was found. The updates
        /// run in one transaction, and true means at least one row changed. An exception is logged
        /// and gives false with err empty.
        /// </summary>
        public bool UnionDesk(DeskParam condition, out string err)
        {
            bool ret = false; err = string.Empty;
            List<CommandInfo> sqllist = new List<CommandInfo>();
            StringBuilder strSql = new StringBuilder();
            StringBuilder strParam = new StringBuilder();
            StringBuilder strWhere = new StringBuilder();
            DbHelper dbHelper = new DbHelper(condition.softid);
            SqlParameter[] parameters = null;

            try
            {
                #region
                // deskDrNos and deskSheetNo list the main desk first, then every target in request
                // order.
                List<string> deskDrNos = new List<string>();//所有并台桌台号
                deskDrNos.Add(condition.maindr.dr_no);
                deskDrNos.AddRange(condition.targetdr.Select(p => p.dr_no));
                List<string> deskSheetNo = new List<string>();////所有并台单号
                deskSheetNo.Add(condition.maindr.sheet_no);
                deskSheetNo.AddRange(condition.targetdr.Select(p => p.sheet_no));
                // Any pos_deposit row for one of these sheets stops the join. err then lists each
                // one as the desk number followed by the sheet in 【】, for example A01【S001】.
                string deposit = string.Format("select dr_no,sheet_no from pos_deposit where sheet_no in('{0}') and softid={1}", string.Join("','", deskSheetNo.Select(p => SqlEscape(p))), condition.softid);

                DataTable dsdesposit = dbHelper.QueryTable(deposit);
                if (dsdesposit != null && dsdesposit.Rows?.Count > 0)
                {//判断是否有押金
                    List<string> drs = new List<string>();
                    string temp = string.Empty;
                    foreach (DataRow dr in dsdesposit.Rows)
                    {
                        // 桌台号（单号）
                        temp = dr["dr_no"].ToStringEx() + "【" + dr["sheet_no"].ToStringEx() + "】";
                        drs.Add(temp);
                    }
                    err = "并桌" + string.Join(",", drs) + "存在押金记录，无法并桌";
                    return false;
                }
                //查询付款情况
                strSql = new StringBuilder();
                // Both the settled and the pending payment tables are checked, and one row in
                // either blocks the join.
                strSql.Append(string.Format("select sheet_no from pos_pay where softid={0} and sheet_no in('{1}')", condition.softid, string.Join("','", deskSheetNo.Select(p => SqlEscape(p)))));
                strSql.Append(" union all ");
                strSql.Append(string.Format("select sheet_no from pos_pay_temp where softid={0} and sheet_no in('{1}')", condition.softid, string.Join("','", deskSheetNo.Select(p => SqlEscape(p)))));
                DataTable dtpayinfo = dbHelper.QueryTable(strSql.ToString());
                if (dtpayinfo != null && dtpayinfo.Rows?.Count > 0)
                {
                    //对已经有结账或预授信状态单号判断
                    List<string> drs = new List<string>();
                    string temp = string.Empty;
                    foreach (DataRow dr in dtpayinfo.Rows)
                    {
                        // 桌台号（单号）
                        string paySheetNo = dr["sheet_no"].ToStringEx();
                        // Each pay row's sheet is mapped back to its desk, checking the main desk
                        // first. A sheet not found among the targets is shown with an empty desk
                        // number. A sheet with several pay rows appears several times in err.
                        bi_deskroom_statusParam payDesk = condition.maindr.sheet_no == paySheetNo ? condition.maindr : condition.targetdr.Find(p => p.sheet_no == paySheetNo);
                        temp = (payDesk == null ? "" : payDesk.dr_no) + "【" + paySheetNo + "】";
                        drs.Add(temp);
                    }
                    err = "并桌" + string.Join(",", drs) + "存在付款记录，无法并桌";
                    return false;
                }//判断付款情况
                 //反复判断该桌台是否已经有并台
                strSql = new StringBuilder();
                strWhere = new StringBuilder();
                strWhere.Append(string.Format("softid={0} ", condition.softid));
                strWhere.Append(" and branch_jg='" + SqlEscape(condition.branch_jg) + "' ");
                strWhere.Append(" and dr_no in('" + string.Join("','", deskDrNos.Select(p => SqlEscape(p))) + "') ");
                // A row counts as already joined only when uniondeskdeskdrno is neither null nor
                // empty.
                strWhere.Append(" and (uniondeskdeskdrno is not null and uniondeskdeskdrno<>'')");
                int cnt = dbHelper.GetCount(condition.softid, "bi_deskroom_status", strWhere.ToString());

                if (cnt <= 0)
                {
                    //获取可用的并桌单号 
                    string unionsheetno = GetSheetNo(condition.softid, condition.maindr.dr_no);

                    //修改主桌台
                    strSql = new StringBuilder();
                    strSql.Append(" unionsheetno='" + SqlEscape(unionsheetno) + "',");
                    strSql.Append(" uniondeskdeskdrno='" + SqlEscape(condition.maindr.dr_no) + "',");
                    strSql.Append(" uniondeskdeskdrname='" + SqlEscape(condition.maindr.dr_name) + "',");
                    // The main desk row gets main_flag '4' and each joined desk row gets '5'.
                    // SplitDesk and BackAndClear write '0' back.
                    strSql.Append(" main_flag='4'");

                    strWhere = new StringBuilder();
                    strWhere.Append(string.Format(" softid={0} ", condition.softid));
                    strWhere.Append(" and branch_jg='" + SqlEscape(condition.branch_jg) + "' ");
                    strWhere.Append(" and dr_no='" + SqlEscape(condition.maindr.dr_no) + "' ");
                    strParam = new StringBuilder();
                    strParam.Append("update bi_deskroom_status set " + strSql + " where " + strWhere);
                    // parameters is null, so every command here carries its values inline in the
                    // SQL text.
                    sqllist.Add(new CommandInfo(strParam.ToString(), parameters));

                    //修改并台的桌台信息
                    foreach (bi_deskroom_statusParam dr in condition.targetdr)
                    {
                        strSql = new StringBuilder();
                        strSql.Append(" uniondeskdeskdrno='" + SqlEscape(condition.maindr.dr_no) + "',");
                        strSql.Append(" uniondeskdeskdrname='" + SqlEscape(condition.maindr.dr_name) + "',");
                        strSql.Append(" main_flag='5'");

                        strWhere = new StringBuilder();
                        strWhere.Append(string.Format(" softid={0} ", condition.softid));
                        strWhere.Append(" and branch_jg='" + SqlEscape(condition.branch_jg) + "' ");
                        strWhere.Append(" and dr_no='" + SqlEscape(dr.dr_no) + "' ");
                        strParam = new StringBuilder();
                        strParam.Append("update bi_deskroom_status set " + strSql + " where " + strWhere);
                        sqllist.Add(new CommandInfo(strParam.ToString(), parameters));
                    }

                    ret = dbHelper.ExecuteSqlTran(sqllist) > 0;
                }
                else
                {
                    // In the existing-group branch, unionsheetno is again read from
                    // condition.maindr's own sheet. It is then written to every desk updated in
                    // the loop below.
                    string unionsheetno = GetSheetNo(condition.softid, condition.maindr.dr_no);
                    strWhere = new StringBuilder();
                    strWhere.Append(string.Format("softid={0} ", condition.softid));
                    strWhere.Append(" and branch_jg='" + SqlEscape(condition.branch_jg) + "' ");
                    strWhere.Append(" and dr_no in('" + string.Join("','", deskDrNos.Select(p => SqlEscape(p))) + "') ");
                    strWhere.Append(" and (uniondeskdeskdrno is not null and uniondeskdeskdrno<>'')");
                    // The key is taken from the first joined row returned. The name stored in
                    // uniondeskdeskdrname is looked up for that key desk through
                    // DeskRoom.GetDeskName.
                    object objuniondeskdeskdrno = dbHelper.GetSingle("select uniondeskdeskdrno from bi_deskroom_status where " + strWhere);
                    string maindr = objuniondeskdeskdrno.ToStringEx();
                    string deskname = Manager.DeskRoom.GetDeskName(new bi_deskroomParam
                    {
                        dr_no = maindr,
                        softid = condition.softid,
                        branch_jg = condition.branch_jg,
                    });
                    // Every listed desk except the one whose dr_no equals the key is updated with
                    // main_flag '5'. For example, take a group keyed A01 and a request with main
                    // A03 and target A04: A03 and A04 are made to point at A01. If A01 itself is
                    // in the request, it is left unchanged.
                    foreach (string dr in deskDrNos.FindAll(p => p != maindr))
                    {
                        strSql = new StringBuilder();
                        strSql.Append(" unionsheetno='" + SqlEscape(unionsheetno) + "',");
                        strSql.Append(" uniondeskdeskdrno='" + SqlEscape(maindr) + "',");
                        strSql.Append(" uniondeskdeskdrname='" + SqlEscape(deskname) + "',");
                        strSql.Append(" main_flag='5'");

                        strWhere = new StringBuilder();
                        strWhere.Append(string.Format(" softid={0} ", condition.softid));
                        strWhere.Append(" and branch_jg='" + SqlEscape(condition.branch_jg) + "' ");
                        strWhere.Append(" and dr_no='" + SqlEscape(dr) + "' ");
                        strParam = new StringBuilder();
                        strParam.Append("update bi_deskroom_status set " + strSql + " where " + strWhere);
                        sqllist.Add(new CommandInfo(strParam.ToString(), parameters));
                    }

                    ret = dbHelper.ExecuteSqlTran(sqllist) > 0;
                }
                #endregion
            }
            catch (Exception ex)
            {
                Log.WriteLog(GetType(), ex);
            }
            return ret;
        }

        /// <summary>
        /// Returns the sheet_no of the status row for a desk number, filtered by softid but not by
        /// branch. An error is logged and gives an empty string, which is then stored as
        /// unionsheetno.
        /// </summary>
        private string GetSheetNo(int softid, string dr)
        {
            string unionsheetno = string.Empty;
            try
            {
                string strSql = string.Format("select sheet_no from bi_deskroom_status where softid={0} and dr_no='{1}'", softid, SqlEscape(dr));
                DbHelper dbHelper = new DbHelper(softid);
                unionsheetno = dbHelper.GetSingle(strSql).ToStringEx();
            }
            catch (Exception ex)
            {
                Log.WriteLog(GetType(), ex);
            }
            return unionsheetno;
        }

        /// <summary>
        /// Reports whether any sheet in the main desk's group has rows in pos_detail_temp. When it
        /// has, the result is true and drs lists the desk numbers of those sheets, joined by 、. drs
        /// stays empty while the result is still true if no status row matches those sheets. An
        /// exception is logged and gives false.
        /// </summary>
        public bool IsTmpOrderDetail(DeskParam condition, out string drs)
        {
            bool ret = false; drs = string.Empty;
            StringBuilder strSql = new StringBuilder();
            DbHelper dbHelper = new DbHelper(condition.softid);

            try
            {
                List<bi_deskroom_statusParam> deskStatus = GetUnionDeskInfo(condition);
                string unionSheetnos = string.Join("','", deskStatus.Select(p => SqlEscape(p.sheet_no)));
                string tempDetail = string.Format("select sheet_no from pos_detail_temp where softid={0} and sheet_no in('{1}')", condition.softid, unionSheetnos);
                DataTable dt = dbHelper.QueryTable(tempDetail);
                if (dt != null && dt.Rows?.Count > 0)
                {
                    List<string> sheets = new List<string>();
                    foreach (DataRow dr in dt.Rows)
                    {
                        sheets.Add(dr["sheet_no"].ToStringEx());
                    }

                    // Sheets found in pos_detail_temp are mapped back to desk numbers through
                    // bi_deskroom_status, filtered by softid and sheet only.
                    string deskrom = string.Format("select dr_no from bi_deskroom_status where sheet_no in ('{0}') and  softid={1}", string.Join("','", sheets.Select(p => SqlEscape(p))), condition.softid);
                    DataTable deskroms = dbHelper.QueryTable(deskrom);
                    if (deskroms != null && deskroms.Rows?.Count > 0)
                    {
                        List<string> till = new List<string>();
                        foreach (DataRow dr in deskroms.Rows)
                        {
                            till.Add(dr["dr_no"].ToStringEx());
                        }
                        drs = string.Join("、", till);////桌台中存在暂存订单
                    }
                    return true;
                }

                return false;
            }
            catch (Exception ex)
            {
                Log.WriteLog(GetType(), ex);
            }

            return ret;
        }

        /// <summary>
        /// Locks every sheet in the group for terminal condition.jh. If any non-manual lock already
        /// exists, nothing is inserted, the result is false, and message names the other terminals.
        /// For example, if terminal 01 holds the only locks and 01 asks again, lstjh is empty, so
        /// message stays empty and the result is still false. Otherwise one pos_orderlock row per
        /// group sheet is inserted.
        /// </summary>
        public bool OrderLock(DeskParam condition, out string message)
        {
            bool ret = false; message = string.Empty;
            try
            {
                List<bi_deskroom_statusParam> deskStatus = GetUnionDeskInfo(condition);
                string unionSheetnos = string.Join("','", deskStatus.Select(p => SqlEscape(p.sheet_no)));
                List<string> jh;
                if (ExistOrderLock(condition.softid, condition.branch_jg, unionSheetnos, out jh))
                {
                    List<string> lstjh = jh.FindAll(x => x != condition.jh);
                    if (lstjh.Count > 0)
                    {
                        message = "锁定失败，当前订单已经被" + string.Join(",", lstjh) + "机号锁定！";
                    }
                }
                else
                {
                    List<CommandInfo> sqllist = new List<CommandInfo>();
                    foreach (bi_deskroom_statusParam dr in deskStatus)
                    {
                        // Rows inserted here carry ismanual '0'. ExistOrderLock and OrderLock_Del
                        // only look at rows whose ismanual is not 1.
                        sqllist.Add(new CommandInfo() { Parameters = null, CommandText = string.Format("insert into pos_orderlock(softid,branchNo,sheet_no,jh_no,ismanual)values({0},'{1}','{2}','{3}','0')", condition.softid, SqlEscape(condition.branch_jg), SqlEscape(dr.sheet_no), SqlEscape(condition.jh)) });
                    }
                    DbHelper dbHelper = new DbHelper(condition.softid);
                    // The lock counts as taken only when the transaction reports as many affected
                    // rows as there are insert commands, which is one per group sheet.
                    if (dbHelper.ExecuteSqlTran(sqllist) == sqllist.Count)
                    {
                        return true;
                    }
                    message = "锁定失败,数据插入失败！";
                    return false;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(GetType(), ex);
                // On an exception the message carries the exception text, and the result is false.
                message = ex.Message;
                return false;
            }

            return ret;
        }

        /// <summary>
        /// Releases the group's locks by deleting its pos_orderlock rows whose ismanual is not 1,
        /// whichever terminal inserted them. Rows with ismanual 1 stay. message is set only when
        /// ExecuteSql returns true. An exception puts its text in message and returns false.
        /// </summary>
        public bool OrderLock_Del(DeskParam condition, out string message)
        {
            bool ret = false; message = string.Empty;
            StringBuilder strSql = new StringBuilder();
            try
            {
                List<bi_deskroom_statusParam> deskStatus = GetUnionDeskInfo(condition);
                string unionSheetnos = string.Join("','", deskStatus.Select(p => SqlEscape(p.sheet_no)));
                strSql.Append(string.Format(" delete from pos_orderlock where softid={0} and branchNo='{1}' and sheet_no in('{2}')  and ismanual<>1", condition.softid, SqlEscape(condition.branch_jg), unionSheetnos));
                DbHelper dbHelper = new DbHelper(condition.softid);
                ret = dbHelper.ExecuteSql(strSql.ToString());
                if (ret)
                {
                    message = "解锁成功！";
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(GetType(), ex);
                message = ex.Message;
                return false;
            }

            return ret;
        }

        /// <summary>
        /// Returns true whenever any non-manual lock exists on a group sheet, including a lock held
        /// by the caller's own terminal. message is filled only when another terminal holds a lock.
        /// Callers that must block other terminals therefore need to read message as well as the
        /// result.
        /// </summary>
        public bool IsOrderLock(DeskParam condition, out string message)
        {
            bool ret = false; message = string.Empty;
            StringBuilder strSql = new StringBuilder();
            try
            {
                List<bi_deskroom_statusParam> deskStatus = GetUnionDeskInfo(condition);
                string unionSheetnos = string.Join("','", deskStatus.Select(p => SqlEscape(p.sheet_no)));

                List<string> message1;
                if (this.ExistOrderLock(condition.softid, condition.branch_jg, unionSheetnos, out message1))
                {
                    ret = true;
                    List<string> jh = message1.FindAll(x => x != condition.jh);
                    if (jh.Count > 0)
                    {
                        message = "当前订单已经被" + string.Join(",", jh) + "机号锁定，不允许其他机号进行操作!";
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(GetType(), ex);
                message = ex.Message;
                return false;
            }

            return ret;
        }

        /// <summary>
        /// Shared by OrderLock and IsOrderLock. It collects the jh_no of every lock row on the
        /// given sheets in the branch whose ismanual is not 1, one entry per row, so a terminal
        /// holding several sheets appears several times. sheetNos is the pre-escaped joined list
        /// and is inserted as it is. Exceptions are rethrown to the caller's own catch.
        /// </summary>
        private bool ExistOrderLock(int softid, string branch_jg, string sheetNos, out List<string> message)
        {
            bool ret = false; message = new List<string>();
            StringBuilder strSql = new StringBuilder();
            try
            {
                strSql.Append("select jh_no from pos_orderlock ");
                strSql.Append(" where ");
                strSql.Append(string.Format(" softid={0} and branchNo='{1}' and sheet_no in('{2}') and ismanual<>1", softid, SqlEscape(branch_jg), sheetNos));
                DbHelper dbHelper = new DbHelper(softid);
                DataTable dt = dbHelper.QueryTable(strSql.ToString());
                if (dt?.Rows?.Count > 0)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        message.Add(dr["jh_no"].ToStringEx());
                    }
                    ret = true;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return ret;
        }

        /// <summary>
        /// Pages pos_master rows for the target desks' sheets. The filter is softid, the first four
        /// characters of branch_jg equal to condition.branch_jg, and oper_txt equal to
        /// condition.operDate. Only condition.targetdr is used, not maindr. When rows come back,
        /// iPageSize is copied from the page result, and the rows go through the same two
        /// ToFieldCHNName passes as in GetMoreMaster before ToMasterModels. With no rows the result
        /// is null and iPageSize stays -1.
        /// </summary>
        public List<pos_master> GetMasterLst(DeskParam condition, out int iPageSize)
        {
            iPageSize = -1;
            PageQueryParam pageQuery = new PageQueryParam();
            StringBuilder strWhere = new StringBuilder();
            StringBuilder strSql = new StringBuilder();
            // This line runs before the try block, so a null targetdr throws straight to the
            // caller.
            List<string> sheetnos = condition.targetdr.Select(p => p.sheet_no).ToList();
            try
            {
                pageQuery.iPageIndex = condition.iPageIndex;
                pageQuery.iPageSize = condition.iPageSize;
                strSql.Append(" softid, sheet_no, sheet_type, branch_jg,");
                strSql.Append(" oper_date, oper_txt, deal_no, oper_id,");
                strSql.Append(" jh_no, vip_no, org_amt, real_amt,");
                strSql.Append(" pay_amt, ml_amt, ret_flag, appr_flag, pos_memo,dr_no,");
                // The desk-name subquery compares bi_deskroom.dr_no with the first four characters
                // of the master's dr_no. A number such as A001_2 is therefore looked up as A001.
                strSql.Append(" (select dr_name from bi_deskroom where softid=a.softid  and branch_jg = a.branch_jg and dr_no = substring(a.dr_no, 1, 4)) dr_name,");
                strSql.Append(" cust_name, cust_tel, cust_addr, sect_no,");
                strSql.Append("  (select sect_name from bi_sect where softid=a.softid and sect_no=a.sect_no) sect_name,");
                strSql.Append(" sale_type, pay_status, service_amt, service_man, zk_man, ");
                strSql.Append(" order_no, order_amt, free_amt, drsheet_no,pos_frm,a.sign_time,");
                strSql.Append(@" a.settle_date,a.discount,a.order_type,a.tablet_no ");
                pageQuery.sFiled = strSql.ToString();
                pageQuery.sTableName = "pos_master a";
                strWhere.AppendFormat(" and softid={0}", condition.softid);
                strWhere.AppendFormat(" and LEFT(branch_jg,4)='{0}'", SqlEscape(condition.branch_jg));
                strWhere.AppendFormat(" and sheet_no in('{0}')", string.Join("','", sheetnos.Select(p => SqlEscape(p))));
                strWhere.AppendFormat(" and (oper_txt='{0}')", SqlEscape(condition.operDate));
                pageQuery.sOverKey = "sheet_no";
                pageQuery.sOrderBy = "sheet_no";
                pageQuery.softid = condition.softid;
                pageQuery.sWhere = strWhere.ToString();
                PageQueryResult dt = DalCommand.GetPageData(pageQuery);
                if (dt?.dts?.Rows?.Count > 0)
                {
                    iPageSize = dt.iPageSize;
                    DataTable dts = dt.dts;
                    dts = DalCommand.ToFieldCHNName(dts, condition.softid, pubQueryModel.订单查询);
                    dts = DalCommand.ToFieldCHNName(dts, condition.softid, pubQueryModel.桌台查询);
                    return ToMasterModels(dts);
                }
            }
            catch (Exception err)
            {
                // Exceptions are rethrown here rather than logged.
                throw err;
            }

            return null;
        }
        /// <summary>
        /// 所有并台桌 并台到一桌 如果没有并台先并台
        /// </summary>
        /// <param name="condition"></param>
        /// <param name="err"></param>
        /// <returns></returns>
        public bool UnionMoreDeskToOne(DeskParam condition, out string err)
        {
            // Merges every target desk's bill into the main desk's sheet in one transaction, and
            // the order of steps matters. BackAndClear only returns its backup and delete
            // commands, so GetSale below still reads the original rows. The target lines are then
            // renumbered onto the main sheet. The status, master, detail, child, taste, reminder
            // and kitchen commands are appended after the backup commands, so the deletes run
            // before the inserts. An exception is logged, and err gets its message.
            bool ret = false; err = string.Empty;
            // earnestAmt adds the main desk's stored earnest_amt and each target's earnest_amt
            // from the request.
            decimal earnestAmt = 0;
            try
            {
                int softid = condition.maindr.softid;
                // The main desk's sheet_no is the destination. Every moved row is rewritten to it.
                // BackAndClear keeps this sheet's live status, detail and flow rows while deleting
                // those of the other desks.
                string unionSheetNo = condition.maindr.sheet_no;
                string branch_jg = condition.maindr.branch_jg;
                List<bi_deskroom_statusParam> desks = new List<bi_deskroom_statusParam>();
                desks.Add(condition.maindr); //all desks
                desks.AddRange(condition.targetdr);
                //获得特殊需求的待执行sql
                List<CommandInfo> cmds = this.BackAndClear(softid, branch_jg, desks, unionSheetNo);
                //获取原桌台单据
                PosSaleParam oldDesk = dps.GetSale(condition.maindr.softid, unionSheetNo);
                // Without a stored sale for the main sheet, the merge stops with false and err
                // empty.
                if (oldDesk == null)
                {
                    return false;
                }
                earnestAmt += Convert.ToDecimal(oldDesk.deskStatus?.earnest_amt);
                #region 主桌台单据拆分
                PosSaleParam posSale = null;
                string deskStatus = "BC";//桌台变量状态,默认就餐
                // peoples starts from the main desk's people_nums in the request and adds each
                // target's count below. It becomes man_nums on the main desk.
                int peoples = condition.maindr.people_nums ?? 0;
                // The five amounts start from the main master, or from 0 when there is none, and
                // each target master's values are added to them.
                decimal org_amt = 0, real_amt = 0, pay_amt = 0, ml_amt = 0, free_amt = 0;
                if (oldDesk.master != null)
                {
                    org_amt = oldDesk.master.org_amt ?? 0;
                    real_amt = oldDesk.master.real_amt ?? 0;
                    pay_amt = oldDesk.master.pay_amt ?? 0;
                    ml_amt = oldDesk.master.ml_amt ?? 0;
                    free_amt = oldDesk.master.free_amt ?? 0;
                }
                //判断主桌是否有单据，如果没有，那么则，创建一个新单据

                List<pos_detail> details = new List<pos_detail>();
                int sheet_sort = 1;
                if (oldDesk.details?.Count > 0)
                {
                    sheet_sort = oldDesk.details.Max(p => p.sheet_sort);
                    sheet_sort++;
                }
                List<pos_detailcs> detailcss = new List<pos_detailcs>();
                List<pos_detailtaste> detailTastes = new List<pos_detailtaste>();

                if (oldDesk != null)
                {
                    if (oldDesk.posTastes?.Count > 0)
                    {
                        // The main sheet's existing tastes are carried into the list that is
                        // written back at the end.
                        detailTastes.AddRange(oldDesk.posTastes);
                    }
                }
                List<pos_reminder_flowParam> hurryups = new List<pos_reminder_flowParam>();
                int HurryUpFlowID = 1;//催菜流水号
                // Reminder flows moved from targets get new flow_id values after the main sheet's
                // highest one. A main maximum of 7 makes the first moved flow 8, the next 9, and
                // so on.
                List<pos_reminder_flowParam> mainHurryUp = Manager.ReminderFlow.GetLst(softid, branch_jg, unionSheetNo);
                if (mainHurryUp?.Count > 0)
                {
                    HurryUpFlowID = Convert.ToInt32(mainHurryUp.Max(p => p.flow_id)) + 1;
                }
                List<Model.HCModel.pos_hcflow> cooks = new List<Model.HCModel.pos_hcflow>();
                #endregion

                foreach (var desk in condition.targetdr)
                {
                    #region  订单以及桌台信息
                    peoples += desk.people_nums ?? 0;
                    earnestAmt += Convert.ToDecimal(desk.earnest_amt);
                    posSale = dps.GetSale(desk.softid, desk.sheet_no);
                    // Status is combined over the targets only. It starts at BC. A target in BB
                    // moves it to BB only while it is still BC. A target not in BB that has a
                    // master moves it to FC, and nothing moves it back. For example, targets in BB
                    // and then billed go BC, BB, FC, while the reverse order gives FC and stays
                    // FC.
                    if (posSale != null && posSale.deskStatus != null && posSale.deskStatus.desk_status == "BB")
                    {
                        if (deskStatus == "BC")
                        {
                            deskStatus = "BB";
                        }
                    }
                    else if (posSale != null && posSale.master != null)
                    {
                        if (deskStatus != "FC")
                        {
                            deskStatus = "FC";
                        }
                    }
                    // Reminder flows and kitchen flows are loaded for each target's own sheet,
                    // then filtered per line below.
                    List<pos_reminder_flowParam> tempHurryUp = Manager.ReminderFlow.GetLst(softid, branch_jg, desk.sheet_no);
                    List<Model.HCModel.pos_hcflow> tempCooks = Manager.HCManager.GetLst(softid, desk.sheet_no);
                    if (posSale?.master != null)
                    {//所有订单汇总
                        org_amt += posSale.master.org_amt ?? 0;
                        real_amt += posSale.master.real_amt ?? 0;
                        pay_amt += posSale.master.pay_amt ?? 0;
                        ml_amt += posSale.master.ml_amt ?? 0;
                        free_amt += posSale.master.free_amt ?? 0;
                    }
                    if (posSale != null)
                    {//单据明细处理
                        if (posSale.details?.Count > 0)
                        {
                            foreach (var detail in posSale.details)
                            {
                                // The line moves to the destination sheet and takes the next sort
                                // number. oldsheet_sort keeps its former number so that its
                                // tastes, reminders and kitchen rows can still be found.
                                detail.sheet_no = unionSheetNo;
                                int oldsheet_sort = detail.sheet_sort;
                                detail.sheet_sort = sheet_sort;
                                if (posSale != null)
                                {
                                    if (posSale.posTastes?.Count > 0)
                                    {
                                        // A taste belongs to this line when it has the old sort
                                        // number and the same item_id. Matched tastes get the new
                                        // sort number before they are collected.
                                        List<pos_detailtaste> oldtaste = posSale.posTastes.FindAll(p => { return p.sheet_sort == oldsheet_sort && p.item_id == detail.item_id; });
                                        if (oldtaste?.Count > 0)
                                        {
                                            oldtaste.ForEach(p =>
                                            {
                                                p.sheet_sort = sheet_sort;
                                            });
                                            detailTastes.AddRange(oldtaste);
                                        }
                                    }
                                }
                                if (tempHurryUp?.Count > 0)
                                {
                                    // Matching reminder flows take the running flow id, the new
                                    // sort number and the destination sheet.
                                    List<pos_reminder_flowParam> oldHurryUp = tempHurryUp.FindAll(p => p.item_id == detail.item_id && p.sheet_sort == oldsheet_sort);
                                    if (oldHurryUp?.Count > 0)
                                    {
                                        foreach (var flow in oldHurryUp)
                                        {
                                            flow.flow_id = HurryUpFlowID;
                                            flow.sheet_sort = sheet_sort;
                                            flow.sheet_no = unionSheetNo;
                                            hurryups.Add(flow);// 主单据重新编号
                                            HurryUpFlowID++;
                                        }
                                    }
                                }
                                if (tempCooks?.Count > 0)
                                {
                                    // Kitchen flows are matched on the target's sheet as well.
                                    // They keep their own flow_id and only get the new sort number
                                    // and sheet.
                                    List<Model.HCModel.pos_hcflow> oldCook = tempCooks.FindAll(p => p.sheet_no == desk.sheet_no && p.item_id == detail.item_id && p.sheet_sort == oldsheet_sort);
                                    if (oldCook?.Count > 0)
                                    {
                                        foreach (var cook in oldCook)
                                        {
                                            cook.sheet_sort = sheet_sort;
                                            cook.sheet_no = unionSheetNo;
                                            cooks.Add(cook);// 主单据重新编号
                                        }
                                    }
                                }
                                if (detail.posDetails?.Count > 0)
                                {
                                    // Child lines in posDetails take the parent's new sheet_sort
                                    // and keep their child_sort. Their tastes, reminders and
                                    // kitchen rows are found by child_sort and child_id. Those
                                    // tastes are collected as they are. The reminders get new flow
                                    // ids and the destination sheet. The kitchen rows get only the
                                    // destination sheet.
                                    foreach (var detailcs in detail.posDetails)
                                    {
                                        detailcs.sheet_sort = sheet_sort;
                                        detailcss.Add(detailcs);
                                        if (posSale != null)
                                        {
                                            if (posSale.posTastes?.Count > 0)
                                            {
                                                List<pos_detailtaste> oldtaste = posSale.posTastes.FindAll(p => p.sheet_sort == detailcs.child_sort && p.item_id == detailcs.child_id);
                                                if (oldtaste?.Count > 0)
                                                {
                                                    detailTastes.AddRange(oldtaste);
                                                }
                                            }
                                        }
                                        if (tempHurryUp?.Count > 0)
                                        {
                                            List<pos_reminder_flowParam> oldHurryUp = tempHurryUp.FindAll(p => p.item_id == detailcs.child_id && p.sheet_sort == detailcs.child_sort);
                                            if (oldHurryUp?.Count > 0)
                                            {
                                                foreach (var flow in oldHurryUp)
                                                {
                                                    flow.flow_id = HurryUpFlowID;
                                                    flow.sheet_no = unionSheetNo;
                                                    hurryups.Add(flow);// 主单据重新编号
                                                    HurryUpFlowID++;
                                                }
                                            }
                                        }
                                        if (tempCooks?.Count > 0)
                                        {
                                            List<Model.HCModel.pos_hcflow> oldCook = tempCooks.FindAll(p => p.sheet_no == desk.sheet_no && p.item_id == detailcs.child_id && p.sheet_sort == detailcs.child_sort);
                                            if (oldCook?.Count > 0)
                                            {
                                                foreach (var cook in oldCook)
                                                {
                                                    cook.sheet_no = unionSheetNo;
                                                    cooks.Add(cook);// 主单据重新编号
                                                }
                                            }
                                        }
                                    }
                                }
                                details.Add(detail);
                                // The counter advances once per parent line, so a child line never
                                // uses up a sort number of its own.
                                sheet_sort++;
                            }

                        }
                    }

                    #endregion

                }
                //说有桌台都为同一状态OK，否则就是就餐状态
                string desk_status = "BC";//就餐
                // Only the BB and FC outcomes change the status written to the main desk.
                // Otherwise it stays BC.
                if (deskStatus == "BB")
                {//所有桌台已经点菜
                    desk_status = "BB";
                }
                if (deskStatus == "FC")
                {//已经买单
                    desk_status = "FC";
                }

                // The main desk's status row is rewritten with the combined people count, the
                // combined status, org_amt as order_amt and the summed earnest amount.
                bi_deskroom_statusParam deskroom = new bi_deskroom_statusParam()
                {
                    sheet_no = condition.maindr.sheet_no,
                    softid = condition.maindr.softid,
                    dr_no = condition.maindr.dr_no,
                    sign_time = condition.maindr.sign_time,
                    man_nums = peoples,
                    oper_id = condition.maindr.oper_id,
                    desk_status = desk_status,
                    order_amt = org_amt,
                    earnest_amt = earnestAmt,

                };
                // The Manager helpers return a CommandInfo or null, and a null command is simply
                // not added.
                CommandInfo mastercmds = Manager.DeskRoomStatusManager.Update1(deskroom);
                if (mastercmds != null)
                {
                    cmds.Add(mastercmds);
                }
                #region 保存转台后的结果单据
                // BackAndClear deletes pos_master for every desk, the main one included, so a
                // master is queued again through MasterManager.Add1. It is a new master when the
                // main sheet had none, or otherwise the old one carrying the summed totals.
                if (oldDesk.master == null)
                {
                    DateTime now = DateTime.Now;
                    // A new master gets sheet_type 11, oper_txt in yyyyMMdd form, the business
                    // date from GetJxcDate, the time part of now as jxc_time, and sale_type and
                    // pay_status 00.
                    pos_master master = new pos_master()
                    {
                        softid = softid,
                        sheet_no = condition.maindr.sheet_no,
                        sheet_type = "11",
                        branch_jg = condition.maindr.branch_jg,
                        oper_date = now,
                        oper_txt = now.ToString("yyyyMMdd"),
                        oper_id = condition.maindr.oper_id,
                        jh_no = condition.maindr.jh_no,
                        org_amt = org_amt,
                        real_amt = real_amt,
                        pay_amt = pay_amt,
                        ml_amt = ml_amt,
                        free_amt = free_amt,
                        dr_no = condition.maindr.dr_no,
                        appr_flag = "0",
                        pos_memo = "多桌台一起结账",
                        pos_frm = "PC",
                        jxc_date = GetJxcDate(softid, now),
                        jxc_time = now.ToString("yyyy-MM-dd HH:mm:ss").Split(' ')[1],
                        sign_time = JsonHelp.GetTimeStamp(),
                        sect_no = condition.maindr.sect_no,
                        sale_type = "00",
                        pay_status = "00",
                        service_amt = 0,

                        service_man = condition.maindr.oper_id
                    };
                    oldDesk.master = master;
                }
                else
                {
                    // For an existing master only the five amounts and pos_memo are replaced. Its
                    // other fields, jxc_date included, are kept.
                    oldDesk.master.org_amt = org_amt;
                    oldDesk.master.real_amt = real_amt;
                    oldDesk.master.pay_amt = pay_amt;
                    oldDesk.master.ml_amt = ml_amt;
                    oldDesk.master.free_amt = free_amt;
                    oldDesk.master.pos_memo = "多桌台一起结账";
                }
                var mastercmd = Manager.MasterManager.Add1(oldDesk.master);
                if (mastercmd != null)
                {
                    cmds.Add(mastercmd);
                }
                if (details.Count > 0)
                {
                    foreach (var detail in details)
                    {
                        detail.sheet_no = unionSheetNo;
                        // Each detail is added with its own sheet_sort, which now runs on after
                        // the main sheet's lines.
                        CommandInfo detailcmd = Manager.DetailManager.Add(detail, detail.sheet_sort);
                        if (detailcmd != null)
                        {
                            cmds.Add(detailcmd);
                        }
                    }
                }
                if (detailcss.Count > 0)
                {
                    foreach (var detailcs in detailcss)
                    {
                        detailcs.sheet_no = unionSheetNo;
                        CommandInfo detailcmd = Manager.DetailcsManager.Add(detailcs);
                        if (detailcmd != null)
                        {
                            cmds.Add(detailcmd);
                        }
                    }
                }
                if (detailTastes.Count > 0)
                {
                    foreach (var detailTaste in detailTastes)
                    {
                        detailTaste.sheet_no = unionSheetNo;
                        CommandInfo detailcmd = Manager.DetailtasteManager.Add(detailTaste);
                        if (detailcmd != null)
                        {
                            cmds.Add(detailcmd);
                        }
                    }
                }
                if (hurryups.Count > 0)
                {
                    foreach (var hurryup in hurryups)
                    {
                        // Reminder flows are added with the flow_id assigned during renumbering.
                        CommandInfo detailcmd = Manager.ReminderFlow.Add(hurryup, hurryup.flow_id);
                        if (detailcmd != null)
                        {
                            cmds.Add(detailcmd);
                        }
                    }

                }
                if (cooks?.Count > 0)
                {//处理厨打批头
                    foreach (var cook in cooks)
                    {
                        // flow_id.Value throws when a kitchen flow has no flow_id. The outer catch
                        // then returns false before the final transaction runs.
                        var detailcmd = Manager.HCManager.Add(cook, cook.flow_id.Value);
                        if (detailcmd != null)
                        {
                            cmds.Add(detailcmd);
                        }
                    }
                }
                #endregion
                // All queued commands run in one transaction through the static DBHelperMySQL
                // rather than a DbHelper built for softid. true means at least one row was
                // affected.
                ret = DBHelperMySQL.ExecuteSqlTran(cmds) > 0;
            }
            catch (Exception ex)
            {
                err = ex.Message;
                Log.WriteLog(GetType(), ex);
            }
            return ret;
        }

        /// <summary>
        /// Works out the business date for a time. If the time of day is earlier than the shift
        /// time from SectInfo.GetSectTime, the previous day's date is used. For example, 03:15:00
        /// with a shift time of 05:00:00 gives the previous day, while exactly 05:00:00 gives the
        /// same day. A blank shift time, or one without three ':'-separated parts, leaves the date
        /// unchanged. The result is only the yyyy-MM-dd part.
        /// </summary>
        public string GetJxcDate(int softid, DateTime time)
        {
            // Formatting as yyyy-MM-dd HH:mm:ss and taking the part after the space gives the time
            // of day as HH:mm:ss, with 24-hour hours.
            string ctime = time.ToString("yyyy-MM-dd HH:mm:ss").Split(' ')[1];
            string sectTime = Manager.SectInfo.GetSectTime(softid);
            if (!string.IsNullOrWhiteSpace(sectTime))
            {
                string[] ctimeArr = ctime.Split(':');
                string[] sectTimeArr = sectTime.Split(':');
                if (ctimeArr.Length >= 3 && sectTimeArr.Length >= 3)
                {
                    //当前时间的小时、分钟、秒 
                    int cTimeH = ctimeArr[0].ToIntEx();
                    int cTimeM = ctimeArr[1].ToIntEx();
                    int cTimeS = ctimeArr[2].ToIntEx();
                    //交接班时间的小时、分钟、秒 
                    int sTimeH = sectTimeArr[0].ToIntEx();
                    int sTimeM = sectTimeArr[1].ToIntEx();
                    int sTimeS = sectTimeArr[2].ToIntEx();

                    // Hours, then minutes, then seconds are compared in turn, which makes this a
                    // plain earlier-than test on the time of day.
                    if (cTimeH < sTimeH)
                    {
                        time = time.AddDays(-1);
                    }
                    else if (cTimeH == sTimeH && cTimeM < sTimeM)
                    {
                        time = time.AddDays(-1);
                    }
                    else if (cTimeH == sTimeH && cTimeM == sTimeM && cTimeS < sTimeS)
                    {
                        time = time.AddDays(-1);
                    }
                }
            }
            return time.ToString("yyyy-MM-dd HH:mm:ss").Split(' ')[0];
        }
        /// <summary>
        ///获得拆桌之前并台的桌台信息
        /// </summary>
        private List<bi_deskroom_statusParam> GetBeforeDrNo(bi_deskroom_statusParam model)
        {
            // Finds the desks of the group the given sheet belonged to. It first reads that
            // sheet's unionsheetno, then every status row with that unionsheetno, joined to
            // bi_deskroom for dr_name. A blank unionsheetno gives an empty list. Both queries
            // filter by softid but not by branch. Exceptions are rethrown.
            string strSql = string.Empty;
            try
            {
                strSql = string.Format("select unionsheetno from bi_deskroom_status where softid={0} and sheet_no='{1}'", model.softid, SqlEscape(model.sheet_no));
                DbHelper dbHelper = new DbHelper(model.softid);
                string unionsheetno = dbHelper.GetSingle(strSql).ToStringEx().Trim();
                if (unionsheetno == "")
                {
                    return new List<bi_deskroom_statusParam>();
                }
                strSql = string.Format("select bs.*,dr.dr_name from bi_deskroom_status bs join bi_deskroom dr on bs.softid=dr.softid and bs.branch_jg=dr.branch_jg and bs.dr_no=dr.dr_no  where bs.softid={0} and bs.unionsheetno='{1}' ", model.softid, SqlEscape(unionsheetno));
                DataTable dt = dbHelper.QueryTable(strSql);

                return ToModel(dt);
            }
            catch (Exception err)
            {
                throw err;
            }
        }


        /// <summary>
        /// 备份多桌台的订单，为转台或者取消并台用
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="branch_jg"></param>
        /// <param name="desks"></param>
        /// <returns></returns>
        private List<CommandInfo> BackAndClear(int softid, string branch_jg, List<bi_deskroom_statusParam> desks, string destSheetNo)
        {
            // Builds the commands that back up each desk's status, master, details, child lines,
            // tastes, reminder flows and kitchen flows into the matching *_unionbak tables, and
            // that clear the live rows. The deletes on the backup tables run at once with
            // ExecuteSql, outside the returned commands. The inserts and the live deletes are only
            // returned, for the caller's transaction. Errors are logged and rethrown.
            List<CommandInfo> sqllist = new List<CommandInfo>();
            StringBuilder strSql = new StringBuilder();

            //flowid
            int flowid = 1;
            try
            {// 备份数据
                SqlParameter[] parameters = null;
                DbHelper dbHelper = new DbHelper(softid);
                //先清除原单号的备份记录
                List<bi_deskroom_statusParam> drooms = GetBeforeDrNo(desks.FirstOrDefault());
                foreach (var deskroom in drooms)
                {
                    //源记录不在此并台中仅作备份处理
                    if (desks.Find(p => p.dr_no == deskroom.dr_no && p.sheet_no == deskroom.sheet_no) == null)
                    {
                        parameters = new SqlParameter[]{
                    new SqlParameter("@softid",SqlDbType.Int),
                    new SqlParameter("@branch_jg",SqlDbType.VarChar, 4),
                    new SqlParameter("@flowid",SqlDbType.Int),
                    new SqlParameter("@sheet_no",SqlDbType.VarChar,20)};
                        parameters[0].Value = softid;
                        parameters[1].Value = branch_jg;
                        parameters[2].Value = flowid;
                        parameters[3].Value = deskroom.sheet_no;

                        strSql = new StringBuilder();
                        // Clearing the old backup for this sheet first leaves one backup set per
                        // sheet. The insert that follows copies the live row with flowid 1.
                        strSql.Append(@"delete from bi_deskroom_status_unionbak where softid=@softid and branch_jg=@branch_jg and sheet_no=@sheet_no ");
                        dbHelper.ExecuteSql(strSql.ToString(), parameters);

                        strSql = new StringBuilder();
                        strSql.Append(@"insert into bi_deskroom_status_unionbak ");
                        strSql.Append(@"(flowid,softid,desk_date,branch_jg,sect_no,dr_no,desk_status,woman_nums,child_nums,man_nums,order_amt,oper_id,people_nums,open_time,come_time,dr_memo,sheet_no,maindr_no,dr_lock,main_flag,sign_time,earnest_amt,unionsheetno,uniondeskdeskdrno,uniondeskdeskdrname) ");
                        strSql.Append(string.Format(@" select {0} as flowid,softid,desk_date,branch_jg,sect_no,dr_no,desk_status,woman_nums,child_nums,man_nums,order_amt,oper_id,people_nums,open_time,come_time,dr_memo,sheet_no,maindr_no,dr_lock,main_flag,sign_time,earnest_amt,unionsheetno,uniondeskdeskdrno,uniondeskdeskdrname ", flowid));
                        strSql.Append(@" from bi_deskroom_status ");
                        strSql.Append(@" where softid=@softid and branch_jg=@branch_jg and sheet_no=@sheet_no");
                        sqllist.Add(new CommandInfo(strSql.ToString(), parameters));

                        //设置
                        strSql = new StringBuilder();
                        // Setting main_flag to '0' takes the main-desk marking off this former
                        // member while its rows remain.
                        strSql.Append(@"update bi_deskroom_status set main_flag='0' where softid=@softid and branch_jg=@branch_jg and sheet_no=@sheet_no ");
                        sqllist.Add(new CommandInfo(strSql.ToString(), parameters));

                        strSql = new StringBuilder();
                        strSql.Append(@"delete from pos_master_unionbak where softid=@softid and sheet_no=@sheet_no ");
                        dbHelper.ExecuteSql(strSql.ToString(), parameters);

                        strSql = new StringBuilder();
                        strSql.Append(@"insert into pos_master_unionbak ");
                        strSql.Append(@"(flowid,softid,sheet_no,sheet_type,branch_jg,oper_date,oper_txt,deal_no,oper_id,jh_no,vip_no,org_amt,real_amt,pay_amt,ml_amt,ret_flag,appr_flag,pos_memo,dr_no,cust_name,cust_tel,cust_addr,sect_no,sale_type,pay_status,service_amt,service_man ,zk_man ,order_no,order_amt,free_amt,drsheet_no,pos_ver,ret_memo,pos_frm,jxc_date ,jxc_time ,settle_date,discount ,order_type,tablet_no,sign_time,kc_dr_no,model) ");
                        strSql.Append(string.Format(@"select {0} as flowid,softid,sheet_no,sheet_type,branch_jg,oper_date,oper_txt,deal_no,oper_id,jh_no,vip_no,org_amt,real_amt,pay_amt,ml_amt,ret_flag,appr_flag,pos_memo,dr_no,cust_name,cust_tel,cust_addr,sect_no,sale_type,pay_status,service_amt,service_man ,zk_man ,order_no,order_amt,free_amt,drsheet_no,pos_ver,ret_memo,pos_frm,jxc_date ,jxc_time ,settle_date,discount ,order_type,tablet_no,sign_time,kc_dr_no,model ", flowid));
                        strSql.Append(@" from  pos_master ");
                        strSql.Append(@" where softid=@softid and sheet_no=@sheet_no");
                        sqllist.Add(new CommandInfo(strSql.ToString(), parameters));

                        strSql = new StringBuilder();
                        strSql.Append(@"delete from pos_detail_unionbak where softid=@softid and sheet_no=@sheet_no ");
                        dbHelper.ExecuteSql(strSql.ToString(), parameters);

                        strSql = new StringBuilder();
                        strSql.Append(@"insert into pos_detail_unionbak ");
                        strSql.Append(@"(flowid,softid,sheet_no,sheet_sort,oper_date ,item_id,input_bar ,sell_way,unit_type,unit_no,unit_pack,sub_qty,org_prc,real_prc,org_amt,real_amt,spec_type,spec_sheet,vip_integral,sale_man,ml_amt,power_id,cost_prc,cost_amt,sale_memo,is_itemcs ,add_amt,dr_no,send_flag,send_time,send_man,cook_man,cookprn_flag,hasten_nums,hasten_time ,post_flag,post_time,tmpitem_flag,tmpitem_name,give_qty,orgsale_qty,ret_qty,org_sort,item_size,give_memo,dis_memo,ret_memo,branch_no,give_flag,order_man,selforder_flag,order_time,order_jh,discount,xl_flag,sign_time) ");
                        strSql.Append(string.Format(@"  select {0} as flowid,softid,sheet_no,sheet_sort,oper_date ,item_id,input_bar ,sell_way,unit_type,unit_no,unit_pack,sub_qty,org_prc,real_prc,org_amt,real_amt,spec_type,spec_sheet,vip_integral,sale_man,ml_amt,power_id,cost_prc,cost_amt,sale_memo,is_itemcs ,add_amt,dr_no,send_flag,send_time,send_man,cook_man,cookprn_flag,hasten_nums,hasten_time ,post_flag,post_time,tmpitem_flag,tmpitem_name,give_qty,orgsale_qty,ret_qty,org_sort,item_size,give_memo,dis_memo,ret_memo,branch_no,give_flag,order_man,selforder_flag,order_time,order_jh,discount,xl_flag,sign_time ", flowid));
                        strSql.Append(@" from  pos_detail ");
                        strSql.Append(@" where softid=@softid and sheet_no=@sheet_no ");
                        sqllist.Add(new CommandInfo(strSql.ToString(), parameters));

                        strSql = new StringBuilder();
                        strSql.Append(@"delete from pos_detailcs_unionbak where softid=@softid and sheet_no=@sheet_no ");
                        dbHelper.ExecuteSql(strSql.ToString(), parameters);

                        strSql = new StringBuilder();
                        strSql.Append(@"insert into pos_detailcs_unionbak ");
                        strSql.Append(@"(flowid,softid,sheet_no,sheet_sort,child_id,cs_qty,cost_prc,add_range ,child_sort,org_range,post_flag,post_time) ");
                        strSql.Append(string.Format(@" select {0} as flowid,softid,sheet_no,sheet_sort,child_id,cs_qty,cost_prc,add_range ,child_sort,org_range,post_flag,post_time ", flowid));
                        strSql.Append(@" from  pos_detailcs  ");
                        strSql.Append(@" where softid=@softid and sheet_no=@sheet_no ");
                        sqllist.Add(new CommandInfo(strSql.ToString(), parameters));

                        strSql = new StringBuilder();
                        strSql.Append(@"delete from pos_detailtaste_unionbak where softid=@softid and sheet_no=@sheet_no ");
                        dbHelper.ExecuteSql(strSql.ToString(), parameters);

                        strSql = new StringBuilder();
                        strSql.Append(@"insert into pos_detailtaste_unionbak ");
                        strSql.Append(@"( flowid ,softid ,sheet_no,sheet_sort,taste_no,item_id,teste_txt,add_range,org_range,sign_time) ");
                        strSql.Append(string.Format(@" select {0} as flowid,softid ,sheet_no,sheet_sort,taste_no,item_id,teste_txt,add_range,org_range,sign_time ", flowid));
                        strSql.Append(@" from  pos_detailtaste  ");
                        strSql.Append(@" where softid=@softid and sheet_no=@sheet_no ");
                        sqllist.Add(new CommandInfo(strSql.ToString(), parameters));

                        strSql = new StringBuilder();
                        strSql.Append(@"delete from pos_reminder_flow_unionbak where softid=@softid and branch_no=@branch_jg and sheet_no=@sheet_no ");
                        dbHelper.ExecuteSql(strSql.ToString(), parameters);

                        strSql = new StringBuilder();
                        strSql.Append(@"insert into pos_reminder_flow_unionbak ");
                        strSql.Append(@"(flowid,softid,flow_id,sheet_no,item_id,dr_no,branch_no,oper_type,oper_id,oper_date,sheet_sort)");
                        strSql.Append(string.Format(@"  select {0} as flowid,softid,flow_id,sheet_no,item_id,dr_no,branch_no,oper_type,oper_id,oper_date,sheet_sort", flowid));
                        strSql.Append(@" from  pos_reminder_flow ");
                        strSql.Append(@" where softid=@softid and branch_no=@branch_jg and sheet_no=@sheet_no ");
                        sqllist.Add(new CommandInfo(strSql.ToString(), parameters));

                        strSql = new StringBuilder();
                        strSql.Append(@"delete from pos_hcflow_unionbak where softid=@softid and branch_no=@branch_jg and sheet_no=@sheet_no ");
                        dbHelper.ExecuteSql(strSql.ToString(), parameters);

                        strSql = new StringBuilder();
                        strSql.Append("insert into pos_hcflow_unionbak ");
                        strSql.Append(
                            "(flowid,cb_no ,hc_no,po_time,jh_no,flow_id ,sheet_no ,sheet_sort,dr_no,item_id ,sub_qty,teste_txt,hasten_time,hasten_nums,hc_time,hc_oper ,hc_status,cook_status,man_nums,tmpitem_name,hc_qty,item_memo,item_size)");
                        strSql.Append(string.Format(
                            "select {0} as flowid,cb_no ,hc_no,po_time,jh_no,flow_id ,sheet_no ,sheet_sort,dr_no,item_id ,sub_qty,teste_txt,hasten_time,hasten_nums,hc_time,hc_oper ,hc_status,cook_status,man_nums,tmpitem_name,hc_qty,item_memo,item_size ",
                            flowid));
                        strSql.Append(" from  pos_hcflow ");
                        strSql.Append(@"  where  softid=@softid and branch_no=@branch_jg and sheet_no=@sheet_no ");
                        sqllist.Add(new CommandInfo(strSql.ToString(), parameters));
                    }
                }

                //开始备份目前并台状态的桌态数据
                foreach (var dr in desks)
                {
                    // The current desks also get @orgsheet_no, the destination sheet, which is
                    // used for the uniondeskflow log row.
                    parameters = new SqlParameter[]{
                    new SqlParameter("@softid",SqlDbType.Int),
                    new SqlParameter("@branch_jg",SqlDbType.VarChar, 4),
                    new SqlParameter("@flowid",SqlDbType.Int),
                    new SqlParameter("@sheet_no",SqlDbType.VarChar,20),
                    new SqlParameter("@orgsheet_no",SqlDbType.VarChar,20)
                         };
                    parameters[0].Value = softid;
                    parameters[1].Value = branch_jg;
                    parameters[2].Value = flowid;
                    parameters[3].Value = dr.sheet_no;
                    parameters[4].Value = destSheetNo;
                    strSql = new StringBuilder();
                    strSql.Append(@"delete from bi_deskroom_status_unionbak where softid=@softid and branch_jg=@branch_jg and sheet_no=@sheet_no ");
                    dbHelper.ExecuteSql(strSql.ToString(), parameters);

                    strSql = new StringBuilder();
                    strSql.Append(@"insert into bi_deskroom_status_unionbak ");
                    strSql.Append(@"(flowid,softid,desk_date,branch_jg,sect_no ,dr_no,desk_status,woman_nums,child_nums,man_nums,order_amt,oper_id,people_nums,open_time,come_time,dr_memo,sheet_no,maindr_no,dr_lock,main_flag,sign_time,earnest_amt,unionsheetno,uniondeskdeskdrno,uniondeskdeskdrname) ");
                    strSql.Append(string.Format(@" select {0} as flowid,softid,desk_date,branch_jg,sect_no ,dr_no,desk_status,woman_nums,child_nums,man_nums,order_amt,oper_id,people_nums,open_time,come_time,dr_memo,sheet_no,maindr_no,dr_lock,main_flag,sign_time,earnest_amt,unionsheetno,uniondeskdeskdrno,uniondeskdeskdrname ", flowid));
                    strSql.Append(@" from bi_deskroom_status ");
                    strSql.Append(@" where softid=@softid and branch_jg=@branch_jg and sheet_no=@sheet_no");
                    sqllist.Add(new CommandInfo(strSql.ToString(), parameters));

                    // The destination's status row is kept for the status command the caller adds.
                    // The other desks' status rows are deleted.
                    if (dr.sheet_no != destSheetNo)
                    {//不是转台的源单(清空桌台使用)
                        strSql = new StringBuilder();
                        strSql.Append(@"delete from bi_deskroom_status where softid=@softid and branch_jg=@branch_jg and sheet_no=@sheet_no ");
                        sqllist.Add(new CommandInfo(strSql.ToString(), parameters));
                    }

                    strSql = new StringBuilder();
                    strSql.Append(@"delete from pos_master_unionbak where softid=@softid and sheet_no=@sheet_no ");
                    dbHelper.ExecuteSql(strSql.ToString(), parameters);

                    strSql = new StringBuilder();
                    strSql.Append(@"insert into pos_master_unionbak ");
                    strSql.Append(@"(flowid,softid,sheet_no,sheet_type,branch_jg,oper_date,oper_txt,deal_no,oper_id,jh_no,vip_no,org_amt,real_amt,pay_amt,ml_amt,ret_flag,appr_flag,pos_memo,dr_no,cust_name,cust_tel,cust_addr,sect_no,sale_type,pay_status,service_amt,service_man ,zk_man ,order_no,order_amt,free_amt,drsheet_no,pos_ver,ret_memo,pos_frm,jxc_date ,jxc_time ,settle_date,discount ,order_type,tablet_no,sign_time,kc_dr_no,model) ");
                    strSql.Append(string.Format(@"select {0} as flowid,softid,sheet_no,sheet_type,branch_jg,oper_date,oper_txt,deal_no,oper_id,jh_no,vip_no,org_amt,real_amt,pay_amt,ml_amt,ret_flag,appr_flag,pos_memo,dr_no,cust_name,cust_tel,cust_addr,sect_no,sale_type,pay_status,service_amt,service_man ,zk_man ,order_no,order_amt,free_amt,drsheet_no,pos_ver,ret_memo,pos_frm,jxc_date ,jxc_time ,settle_date,discount ,order_type,tablet_no,sign_time,kc_dr_no,model ", flowid));
                    strSql.Append(@" from  pos_master ");
                    strSql.Append(@" where softid=@softid and sheet_no=@sheet_no");
                    sqllist.Add(new CommandInfo(strSql.ToString(), parameters));

                    strSql = new StringBuilder();
                    // pos_master is deleted for every desk, the destination included, and the
                    // caller adds the merged master back in the same transaction.
                    strSql.Append(@"delete from pos_master where softid=@softid and sheet_no=@sheet_no ");
                    sqllist.Add(new CommandInfo(strSql.ToString(), parameters));

                    strSql = new StringBuilder();
                    strSql.Append(@"delete from pos_detail_unionbak where softid=@softid and sheet_no=@sheet_no ");
                    dbHelper.ExecuteSql(strSql.ToString(), parameters);

                    strSql = new StringBuilder();
                    strSql.Append(@"insert into pos_detail_unionbak ");
                    strSql.Append(@"(flowid,softid,sheet_no,sheet_sort,oper_date ,item_id,input_bar ,sell_way,unit_type,unit_no,unit_pack,sub_qty,org_prc,real_prc,org_amt,real_amt,spec_type,spec_sheet,vip_integral,sale_man,ml_amt,power_id,cost_prc,cost_amt,sale_memo,is_itemcs ,add_amt,dr_no,send_flag,send_time,send_man,cook_man,cookprn_flag,hasten_nums,hasten_time ,post_flag,post_time,tmpitem_flag,tmpitem_name,give_qty,orgsale_qty,ret_qty,org_sort,item_size,give_memo,dis_memo,ret_memo,branch_no,give_flag,order_man,selforder_flag,order_time,order_jh,discount,xl_flag,sign_time) ");
                    strSql.Append(string.Format(@"  select {0} as flowid,softid,sheet_no,sheet_sort,oper_date ,item_id,input_bar ,sell_way,unit_type,unit_no,unit_pack,sub_qty,org_prc,real_prc,org_amt,real_amt,spec_type,spec_sheet,vip_integral,sale_man,ml_amt,power_id,cost_prc,cost_amt,sale_memo,is_itemcs ,add_amt,dr_no,send_flag,send_time,send_man,cook_man,cookprn_flag,hasten_nums,hasten_time ,post_flag,post_time,tmpitem_flag,tmpitem_name,give_qty,orgsale_qty,ret_qty,org_sort,item_size,give_memo,dis_memo,ret_memo,branch_no,give_flag,order_man,selforder_flag,order_time,order_jh,discount,xl_flag,sign_time ", flowid));
                    strSql.Append(@" from  pos_detail ");
                    strSql.Append(@" where softid=@softid and sheet_no=@sheet_no ");
                    sqllist.Add(new CommandInfo(strSql.ToString(), parameters));

                    // Detail, child, taste, reminder and kitchen rows are deleted only for
                    // non-destination desks. The destination's own lines stay on its sheet, and
                    // only the moved lines are added to it.
                    if (dr.sheet_no != destSheetNo)
                    {
                        strSql = new StringBuilder();
                        strSql.Append(@"delete from pos_detail where softid=@softid and sheet_no=@sheet_no ");
                        sqllist.Add(new CommandInfo(strSql.ToString(), parameters));
                    }

                    strSql = new StringBuilder();
                    strSql.Append(@"delete from pos_detailcs_unionbak where softid=@softid and sheet_no=@sheet_no ");
                    dbHelper.ExecuteSql(strSql.ToString(), parameters);

                    strSql = new StringBuilder();
                    strSql.Append(@"insert into pos_detailcs_unionbak ");
                    strSql.Append(@"(flowid,softid,sheet_no,sheet_sort,child_id,cs_qty,cost_prc,add_range ,child_sort,org_range,post_flag,post_time) ");
                    strSql.Append(string.Format(@" select {0} as flowid,softid,sheet_no,sheet_sort,child_id,cs_qty,cost_prc,add_range ,child_sort,org_range,post_flag,post_time ", flowid));
                    strSql.Append(@" from  pos_detailcs  ");
                    strSql.Append(@" where softid=@softid and sheet_no=@sheet_no ");
                    sqllist.Add(new CommandInfo(strSql.ToString(), parameters));

                    if (dr.sheet_no != destSheetNo)
                    {
                        strSql = new StringBuilder();
                        strSql.Append(@"delete from pos_detailcs where softid=@softid and sheet_no=@sheet_no ");
                        sqllist.Add(new CommandInfo(strSql.ToString(), parameters));
                    }

                    strSql = new StringBuilder();
                    strSql.Append(@"delete from pos_detailtaste_unionbak where softid=@softid and sheet_no=@sheet_no ");
                    dbHelper.ExecuteSql(strSql.ToString(), parameters);

                    strSql = new StringBuilder();
                    strSql.Append(@"insert into pos_detailtaste_unionbak ");
                    strSql.Append(@"( flowid ,softid ,sheet_no,sheet_sort,taste_no,item_id,teste_txt,add_range,org_range,sign_time) ");
                    strSql.Append(string.Format(@" select {0} as flowid,softid ,sheet_no,sheet_sort,taste_no,item_id,teste_txt,add_range,org_range,sign_time ", flowid));
                    strSql.Append(@" from  pos_detailtaste  ");
                    strSql.Append(@" where softid=@softid and sheet_no=@sheet_no ");
                    sqllist.Add(new CommandInfo(strSql.ToString(), parameters));

                    if (dr.sheet_no != destSheetNo)
                    {
                        strSql = new StringBuilder();
                        strSql.Append(@"delete from pos_detailtaste where softid=@softid and sheet_no=@sheet_no ");
                        sqllist.Add(new CommandInfo(strSql.ToString(), parameters));
                    }

                    strSql = new StringBuilder();
                    strSql.Append(@"delete from pos_reminder_flow_unionbak where softid=@softid and branch_no=@branch_jg and sheet_no=@sheet_no ");
                    dbHelper.ExecuteSql(strSql.ToString(), parameters);

                    strSql = new StringBuilder();
                    strSql.Append(@"insert into pos_reminder_flow_unionbak ");
                    strSql.Append(@"(flowid,softid,flow_id,sheet_no,item_id,dr_no,branch_no,oper_type,oper_id,oper_date,sheet_sort)");
                    strSql.Append(string.Format(@"  select {0} as flowid,softid,flow_id,sheet_no,item_id,dr_no,branch_no,oper_type,oper_id,oper_date,sheet_sort", flowid));
                    strSql.Append(@" from  pos_reminder_flow ");
                    strSql.Append(@" where softid=@softid and branch_no=@branch_jg and sheet_no=@sheet_no ");
                    sqllist.Add(new CommandInfo(strSql.ToString(), parameters));

                    if (dr.sheet_no != destSheetNo)
                    {
                        strSql = new StringBuilder();
                        strSql.Append(@"delete from pos_reminder_flow where softid=@softid and branch_no=@branch_jg and sheet_no=@sheet_no ");
                        sqllist.Add(new CommandInfo(strSql.ToString(), parameters));
                    }

                    strSql = new StringBuilder();
                    strSql.Append(@"delete from pos_hcflow_unionbak where softid=@softid and branch_no=@branch_jg and sheet_no=@sheet_no ");
                    dbHelper.ExecuteSql(strSql.ToString(), parameters);
                    strSql = new StringBuilder();
                    strSql.Append("insert into pos_hcflow_unionbak ");
                    strSql.Append(
                        "(flowid,cb_no ,hc_no,po_time,jh_no,flow_id ,sheet_no ,sheet_sort,dr_no,item_id ,sub_qty,teste_txt,hasten_time,hasten_nums,hc_time,hc_oper ,hc_status,cook_status,man_nums,tmpitem_name,hc_qty,item_memo,item_size)");
                    strSql.Append(string.Format(
                        "select {0} as flowid,cb_no ,hc_no,po_time,jh_no,flow_id ,sheet_no ,sheet_sort,dr_no,item_id ,sub_qty,teste_txt,hasten_time,hasten_nums,hc_time,hc_oper ,hc_status,cook_status,man_nums,tmpitem_name,hc_qty,item_memo,item_size ",
                        flowid));
                    strSql.Append(" from  pos_hcflow ");
                    strSql.Append(@"  where  softid=@softid and branch_no=@branch_jg and sheet_no=@sheet_no ");
                    sqllist.Add(new CommandInfo(strSql.ToString(), parameters));

                    if (dr.sheet_no != destSheetNo)
                    {
                        strSql = new StringBuilder();
                        strSql.Append("delete from pos_hcflow  where  softid=@softid and branch_no=@branch_jg and sheet_no=@sheet_no");
                        sqllist.Add(new CommandInfo(strSql.ToString(), parameters));
                    }

                    strSql = new StringBuilder();
                    strSql.Append(@"insert into uniondeskflow ");
                    strSql.Append(@"(");
                    strSql.Append(@"softid,branch_jg,flowid,sourcesheetno,destsheetno,sheetno,workdate");
                    strSql.Append(@")");
                    strSql.Append(@" values( ");
                    // The log row records the desk's own sheet as sourcesheetno and the
                    // destination as both destsheetno and sheetno. The destination is logged as
                    // its own source too, and GetUnionSheetNo reads these rows back by sheetno.
                    strSql.Append(@" @softid,@branch_jg,@flowid,@sheet_no,@orgsheet_no,@orgsheet_no,now() ");
                    strSql.Append(@" ) ");
                    sqllist.Add(new CommandInfo(strSql.ToString(), parameters));
                }

            }
            catch (Exception ex)
            {
                Log.WriteLog(GetType(), ex);
                // A bare throw passes the original exception on to UnionMoreDeskToOne's catch.
                throw;
            }
            return sqllist;
        }

        public bool ReUnionMoreDeskToOne(DeskParam condition, out List<string> UnionSheetNo, out string err)
        {
            // Ends a merge for the destination sheet of condition.maindr. With IsPay set, the
            // backups and log rows are deleted and the merged bill stays. Otherwise every
            // backed-up desk of the group has its live status, master, detail, child, taste,
            // reminder and kitchen rows replaced from the flowid 1 backup, the backup is removed,
            // and the log rows are deleted. All commands run in one transaction. An exception sets
            // err and returns false.
            bool ret = false; err = string.Empty;
            StringBuilder strSql = new StringBuilder();
            List<CommandInfo> sqllist = new List<CommandInfo>();
            SqlParameter[] parameters = null;
            UnionSheetNo = new List<string>();

            try
            {
                bi_deskroom_statusParam dr = condition.maindr;
                int softid = dr.softid;
                string branch_jg = dr.branch_jg;
                string sheetNo = dr.sheet_no;
                // The merged sheet list is computed before the branch, so the caller receives it
                // in both paths.
                UnionSheetNo = GetUnionSheetNo(softid, branch_jg, sheetNo);
                if (condition.IsPay)
                {
                    parameters = new SqlParameter[]{
                        new SqlParameter("@softid",SqlDbType.Int),
                        new SqlParameter("@branch_jg",SqlDbType.VarChar, 4),
                        new SqlParameter("@sheet_no",SqlDbType.VarChar,20)
                    };
                    parameters[0].Value = softid;
                    parameters[1].Value = branch_jg;
                    parameters[2].Value = sheetNo;

                    strSql = new StringBuilder();
                    strSql.Append(" delete from bi_deskroom_status_unionbak ");
                    strSql.Append(" where ");
                    strSql.Append(" softid=@softid ");
                    strSql.Append(" and branch_jg=@branch_jg ");
                    // Status backups are removed for the whole group by unionsheetno. The other
                    // backups below are removed per sheet number.
                    strSql.Append(" and unionsheetno=@sheet_no");
                    sqllist.Add(new CommandInfo(strSql.ToString(), parameters));

                    foreach (string d in UnionSheetNo)
                    {
                        parameters = new SqlParameter[]{
                            new SqlParameter("@softid",SqlDbType.Int),
                            new SqlParameter("@branch_jg",SqlDbType.VarChar, 4),
                            new SqlParameter("@sheet_no",SqlDbType.VarChar,20)
                        };
                        parameters[0].Value = softid;
                        parameters[1].Value = branch_jg;
                        parameters[2].Value = d;

                        strSql = new StringBuilder();
                        strSql.Append(" delete from pos_master_unionbak ");
                        strSql.Append(" where ");
                        strSql.Append(" softid=@softid ");
                        strSql.Append(" and sheet_no=@sheet_no");
                        sqllist.Add(new CommandInfo(strSql.ToString(), parameters));

                        strSql = new StringBuilder();
                        strSql.Append(" delete from pos_detail_unionbak ");
                        strSql.Append(" where ");
                        strSql.Append(" softid=@softid ");
                        strSql.Append(" and sheet_no=@sheet_no");
                        sqllist.Add(new CommandInfo(strSql.ToString(), parameters));

                        strSql = new StringBuilder();
                        strSql.Append(" delete from pos_detailcs_unionbak ");
                        strSql.Append(" where ");
                        strSql.Append(" softid=@softid ");
                        strSql.Append(" and sheet_no=@sheet_no ");
                        sqllist.Add(new CommandInfo(strSql.ToString(), parameters));

                        strSql = new StringBuilder();
                        strSql.Append(" delete from pos_detailtaste_unionbak ");
                        strSql.Append(" where ");
                        strSql.Append(" softid=@softid ");
                        strSql.Append(" and sheet_no=@sheet_no ");
                        sqllist.Add(new CommandInfo(strSql.ToString(), parameters));

                        strSql = new StringBuilder();
                        strSql.Append(" delete from pos_reminder_flow_unionbak ");
                        strSql.Append(" where ");
                        strSql.Append(" softid=@softid ");
                        strSql.Append(" and branch_no=@branch_jg ");
                        strSql.Append(" and sheet_no=@sheet_no ");
                        sqllist.Add(new CommandInfo(strSql.ToString(), parameters));

                        strSql = new StringBuilder();
                        strSql.Append(" delete from pos_hcflow_unionbak ");
                        strSql.Append(" where ");
                        strSql.Append(" softid=@softid ");
                        strSql.Append(" and branch_jg=@branch_jg ");
                        strSql.Append(" and sheet_no=@sheet_no ");
                        sqllist.Add(new CommandInfo(strSql.ToString(), parameters));
                    }

                    parameters = new SqlParameter[]{
                        new SqlParameter("@softid",SqlDbType.Int),
                        new SqlParameter("@branch_jg",SqlDbType.VarChar, 4),
                        new SqlParameter("@sheet_no",SqlDbType.VarChar,20)
                    };
                    parameters[0].Value = softid;
                    parameters[1].Value = branch_jg;
                    parameters[2].Value = sheetNo;

                    strSql = new StringBuilder();
                    strSql.Append(" delete from uniondeskflow ");
                    strSql.Append(" where ");
                    strSql.Append(" sheetno=@sheet_no ");
                    strSql.Append(" and softid=@softid ");
                    strSql.Append(" and branch_jg=@branch_jg ");
                    // The log rows for this destination go last, after which GetUnionSheetNo no
                    // longer finds the merge.
                    sqllist.Add(new CommandInfo(strSql.ToString(), parameters));
                }
                else
                {
                    // GetDeskStateBak returns every backup status row sharing the unionsheetno of
                    // this sheet's backup. With no backup, the loop does nothing and only the log
                    // delete is queued.
                    foreach (bi_deskroom_statusParam dr_sub in GetDeskStateBak(softid, branch_jg, sheetNo))
                    {
                        parameters = new SqlParameter[]{
                            new SqlParameter("@softid",SqlDbType.Int),
                            new SqlParameter("@branch_jg",SqlDbType.VarChar, 4),
                            new SqlParameter("@sheet_no",SqlDbType.VarChar,20),
                            new SqlParameter("@flowid",SqlDbType.Int)
                        };
                        parameters[0].Value = softid;
                        parameters[1].Value = branch_jg;
                        parameters[2].Value = dr_sub.sheet_no;
                        // 1 is the flowid that BackAndClear writes on every backup row.
                        parameters[3].Value = 1;

                        // Each table is restored in three steps: delete the live rows, copy the
                        // backup rows back, then delete the backup. For the destination sheet this
                        // drops the merged lines and brings back the lines it had before the
                        // merge.
                        strSql = new StringBuilder();
                        strSql.Append(" delete from bi_deskroom_status ");
                        strSql.Append(" where ");
                        strSql.Append(" softid=@softid ");
                        strSql.Append(" and branch_jg=@branch_jg ");
                        strSql.Append(" and sheet_no=@sheet_no");
                        sqllist.Add(new CommandInfo(strSql.ToString(), parameters));

                        strSql = new StringBuilder();
                        strSql.Append(" insert into bi_deskroom_status ");
                        strSql.Append(" ( ");
                        strSql.Append(" softid,desk_date,branch_jg,sect_no,dr_no,desk_status,woman_nums,child_nums,man_nums, ");
                        strSql.Append(" order_amt,oper_id,people_nums,open_time,come_time,dr_memo, ");
                        strSql.Append(" sheet_no,maindr_no,dr_lock,main_flag,sign_time,earnest_amt, ");
                        strSql.Append(" unionsheetno,uniondeskdeskdrno,uniondeskdeskdrname ");
                        strSql.Append(" ) ");
                        strSql.Append(" select ");
                        strSql.Append(" softid,desk_date,branch_jg,sect_no,dr_no,desk_status,woman_nums,child_nums,man_nums, ");
                        strSql.Append(" order_amt,oper_id,people_nums,open_time,come_time,dr_memo,");
                        strSql.Append(" sheet_no,maindr_no,dr_lock,main_flag,sign_time,earnest_amt,");
                        strSql.Append(" unionsheetno,uniondeskdeskdrno,uniondeskdeskdrname ");
                        strSql.Append(" from bi_deskroom_status_unionbak ");
                        strSql.Append(" where ");
                        strSql.Append(" softid=@softid ");
                        strSql.Append(" and branch_jg=@branch_jg ");
                        strSql.Append(" and flowid=@flowid ");
                        strSql.Append(" and sheet_no=@sheet_no ");
                        sqllist.Add(new CommandInfo(strSql.ToString(), parameters));

                        strSql = new StringBuilder();
                        strSql.Append(" delete from bi_deskroom_status_unionbak ");
                        strSql.Append(" where ");
                        strSql.Append(" softid=@softid ");
                        strSql.Append(" and branch_jg=@branch_jg ");
                        strSql.Append(" and flowid=@flowid ");
                        strSql.Append(" and sheet_no=@sheet_no ");
                        sqllist.Add(new CommandInfo(strSql.ToString(), parameters));

                        strSql = new StringBuilder();
                        strSql.Append(" delete from pos_master ");
                        strSql.Append(" where ");
                        strSql.Append(" softid=@softid ");
                        strSql.Append(" and branch_jg=@branch_jg ");
                        strSql.Append(" and sheet_no=@sheet_no ");
                        sqllist.Add(new CommandInfo(strSql.ToString(), parameters));

                        strSql = new StringBuilder();
                        strSql.Append(" insert into pos_master ");
                        strSql.Append(" ( ");
                        strSql.Append(" softid,sheet_no,sheet_type,branch_jg,oper_date,oper_txt,deal_no,oper_id,");
                        strSql.Append(" jh_no,vip_no,org_amt,real_amt,pay_amt,ml_amt,ret_flag,appr_flag,pos_memo,");
                        strSql.Append(" dr_no,cust_name,cust_tel,cust_addr,sect_no,sale_type,pay_status,");
                        strSql.Append(" service_amt,service_man,zk_man,order_no,order_amt,free_amt,drsheet_no,pos_ver,ret_memo,pos_frm,");
                        strSql.Append(" jxc_date,jxc_time,sign_time,settle_date,discount,order_type,tablet_no,kc_dr_no,model");
                        strSql.Append(" ) ");
                        strSql.Append(" select ");
                        strSql.Append(" softid,sheet_no,sheet_type,branch_jg,oper_date,oper_txt,deal_no,oper_id,");
                        strSql.Append(" jh_no,vip_no,org_amt,real_amt,pay_amt,ml_amt,ret_flag,appr_flag,pos_memo,");
                        strSql.Append(" dr_no,cust_name,cust_tel,cust_addr,sect_no,sale_type,pay_status,");
                        strSql.Append(" service_amt,service_man,zk_man,order_no,order_amt,free_amt,drsheet_no,pos_ver,ret_memo,pos_frm,");
                        strSql.Append(" jxc_date,jxc_time,sign_time,settle_date,discount,order_type,tablet_no,kc_dr_no,model");
                        strSql.Append(" from pos_master_unionbak ");
                        strSql.Append(" where ");
                        strSql.Append(" softid=@softid ");
                        strSql.Append(" and branch_jg=@branch_jg ");
                        strSql.Append(" and flowid=@flowid ");
                        strSql.Append(" and sheet_no=@sheet_no ");
                        sqllist.Add(new CommandInfo(strSql.ToString(), parameters));

                        strSql = new StringBuilder();
                        strSql.Append(" delete from pos_master_unionbak ");
                        strSql.Append(" where ");
                        strSql.Append(" softid=@softid ");
                        strSql.Append(" and branch_jg=@branch_jg ");
                        strSql.Append(" and flowid=@flowid ");
                        strSql.Append(" and sheet_no=@sheet_no ");
                        sqllist.Add(new CommandInfo(strSql.ToString(), parameters));

                        strSql = new StringBuilder();
                        strSql.Append(" delete from pos_detail ");
                        strSql.Append(" where ");
                        strSql.Append(" softid=@softid and sheet_no=@sheet_no ");
                        sqllist.Add(new CommandInfo(strSql.ToString(), parameters));

                        strSql = new StringBuilder();
                        strSql.Append(" insert into pos_detail ");
                        strSql.Append(" ( ");
                        strSql.Append(" softid,sheet_no,sheet_sort,oper_date,item_id,input_bar,sell_way,");
                        strSql.Append(" unit_type,unit_no,unit_pack,sub_qty,org_prc,real_prc,org_amt,real_amt,");
                        strSql.Append(" spec_type,spec_sheet,vip_integral,sale_man,ml_amt,power_id,cost_prc,cost_amt,");
                        strSql.Append(" sale_memo,is_itemcs,add_amt,dr_no,send_flag,send_time,send_man,cook_man,cookprn_flag,hasten_nums,hasten_time,");
                        strSql.Append(" post_flag,post_time,tmpitem_flag,tmpitem_name,give_qty,orgsale_qty,ret_qty,org_sort,item_size,");
                        strSql.Append(" give_memo,dis_memo,ret_memo,branch_no,xl_flag,give_flag,sign_time,order_man,selforder_flag,order_time,order_jh,discount");
                        strSql.Append(" ) ");
                        strSql.Append(" select ");
                        strSql.Append(" softid,sheet_no,sheet_sort,oper_date,item_id,input_bar,sell_way,");
                        strSql.Append(" unit_type,unit_no,unit_pack,sub_qty,org_prc,real_prc,org_amt,real_amt,");
                        strSql.Append(" spec_type,spec_sheet,vip_integral,sale_man,ml_amt,power_id,cost_prc,cost_amt,");
                        strSql.Append(" sale_memo,is_itemcs,add_amt,dr_no,send_flag,send_time,send_man,cook_man,cookprn_flag,hasten_nums,hasten_time,");
                        strSql.Append(" post_flag,post_time,tmpitem_flag,tmpitem_name,give_qty,orgsale_qty,ret_qty,org_sort,item_size,");
                        strSql.Append(" give_memo,dis_memo,ret_memo,branch_no,xl_flag,give_flag,sign_time,order_man,selforder_flag,order_time,order_jh,discount");
                        strSql.Append(" from pos_detail_unionbak ");
                        strSql.Append(" where ");
                        strSql.Append(" softid=@softid ");
                        strSql.Append(" and flowid=@flowid ");
                        strSql.Append(" and sheet_no=@sheet_no ");
                        sqllist.Add(new CommandInfo(strSql.ToString(), parameters));

                        strSql = new StringBuilder();
                        strSql.Append(" delete from pos_detail_unionbak ");
                        strSql.Append(" where ");
                        strSql.Append(" softid=@softid ");
                        strSql.Append(" and flowid=@flowid ");
                        strSql.Append(" and sheet_no=@sheet_no ");
                        sqllist.Add(new CommandInfo(strSql.ToString(), parameters));

                        strSql = new StringBuilder();
                        strSql.Append(" delete from pos_detailcs ");
                        strSql.Append(" where ");
                        strSql.Append(" softid=@softid ");
                        strSql.Append(" and sheet_no=@sheet_no ");
                        sqllist.Add(new CommandInfo(strSql.ToString(), parameters));

                        strSql = new StringBuilder();
                        strSql.Append(" insert into pos_detailcs ");
                        strSql.Append(" ( ");
                        strSql.Append(" softid,sheet_no,sheet_sort,child_id,cs_qty,cost_prc,add_range,child_sort,org_range,post_flag,post_time ");
                        strSql.Append(" ) ");
                        strSql.Append(" select ");
                        strSql.Append(" softid,sheet_no,sheet_sort,child_id,cs_qty,cost_prc,add_range,child_sort,org_range,post_flag,post_time ");
                        strSql.Append(" from pos_detailcs_unionbak ");
                        strSql.Append(" where ");
                        strSql.Append(" softid=@softid and flowid=@flowid and sheet_no=@sheet_no");
                        sqllist.Add(new CommandInfo(strSql.ToString(), parameters));

                        strSql = new StringBuilder();
                        strSql.Append(" delete from pos_detailcs_unionbak ");
                        strSql.Append(" where ");
                        strSql.Append(" softid=@softid ");
                        strSql.Append(" and flowid=@flowid ");
                        strSql.Append(" and sheet_no=@sheet_no ");
                        sqllist.Add(new CommandInfo(strSql.ToString(), parameters));

                        strSql = new StringBuilder();
                        strSql.Append(" delete from pos_detailtaste ");
                        strSql.Append(" where ");
                        strSql.Append(" softid=@softid ");
                        strSql.Append(" and sheet_no=@sheet_no ");
                        sqllist.Add(new CommandInfo(strSql.ToString(), parameters));

                        strSql = new StringBuilder();
                        strSql.Append(" insert into pos_detailtaste ");
                        strSql.Append(" ( ");
                        strSql.Append(" softid,sheet_no,sheet_sort,taste_no,item_id,teste_txt,add_range,org_range,sign_time ");
                        strSql.Append(" ) ");
                        strSql.Append(" select ");
                        strSql.Append(" softid,sheet_no,sheet_sort,taste_no,item_id,teste_txt,add_range,org_range,sign_time ");
                        strSql.Append(" from pos_detailtaste_unionbak ");
                        strSql.Append(" where ");
                        strSql.Append(" softid=@softid ");
                        strSql.Append(" and flowid=@flowid ");
                        strSql.Append(" and sheet_no=@sheet_no ");
                        sqllist.Add(new CommandInfo(strSql.ToString(), parameters));

                        strSql = new StringBuilder();
                        strSql.Append(" delete from pos_detailtaste_unionbak ");
                        strSql.Append(" where ");
                        strSql.Append(" softid=@softid ");
                        strSql.Append(" and flowid=@flowid ");
                        strSql.Append(" and sheet_no=@sheet_no ");
                        sqllist.Add(new CommandInfo(strSql.ToString(), parameters));

                        strSql = new StringBuilder();
                        strSql.Append(" delete from pos_reminder_flow ");
                        strSql.Append(" where ");
                        strSql.Append(" softid=@softid ");
                        strSql.Append(" and sheet_no=@sheet_no ");
                        sqllist.Add(new CommandInfo(strSql.ToString(), parameters));

                        strSql = new StringBuilder();
                        strSql.Append(" insert into pos_reminder_flow ");
                        strSql.Append(" ( ");
                        strSql.Append(" softid,flow_id,sheet_no,item_id,dr_no,branch_no,oper_type,oper_id,oper_date,sheet_sort ");
                        strSql.Append(" ) ");
                        strSql.Append(" select ");
                        strSql.Append(" softid,flow_id,sheet_no,item_id,dr_no,branch_no,oper_type,oper_id,oper_date,sheet_sort ");
                        strSql.Append(" from pos_reminder_flow_unionbak ");
                        strSql.Append(" where ");
                        strSql.Append(" softid=@softid and flowid=@flowid and sheet_no=@sheet_no ");
                        sqllist.Add(new CommandInfo(strSql.ToString(), parameters));

                        strSql = new StringBuilder();
                        strSql.Append(" delete from pos_reminder_flow_unionbak ");
                        strSql.Append(" where ");
                        strSql.Append(" softid=@softid ");
                        strSql.Append(" and flowid=@flowid ");
                        strSql.Append(" and sheet_no=@sheet_no ");
                        sqllist.Add(new CommandInfo(strSql.ToString(), parameters));

                        strSql = new StringBuilder();
                        strSql.Append(" delete from pos_hcflow ");
                        strSql.Append(" where ");
                        strSql.Append(" softid=@softid ");
                        strSql.Append(" and branch_jg=@branch_jg ");
                        strSql.Append(" and sheet_no=@sheet_no ");
                        sqllist.Add(new CommandInfo(strSql.ToString(), parameters));

                        strSql = new StringBuilder();
                        strSql.Append(" insert into pos_hcflow ");
                        strSql.Append(" ( ");
                        strSql.Append(" softid,branch_jg,cb_no,hc_no,po_time,jh_no,flow_id,sheet_no,sheet_sort,dr_no, ");
                        strSql.Append(" item_id,sub_qty,teste_txt,hasten_time,hasten_nums,hc_time,hc_oper,hc_status, ");
                        strSql.Append(" cook_status,man_nums,tmpitem_name,hc_qty,item_memo,item_size ");
                        strSql.Append(" ) ");
                        strSql.Append(" select ");
                        strSql.Append(" softid,branch_jg,cb_no,hc_no,po_time,jh_no,flow_id,sheet_no,sheet_sort,dr_no, ");
                        strSql.Append(" item_id,sub_qty,teste_txt,hasten_time,hasten_nums,hc_time,hc_oper,hc_status, ");
                        strSql.Append(" cook_status,man_nums,tmpitem_name,hc_qty,item_memo,item_size ");
                        strSql.Append(" from pos_hcflow_unionbak ");
                        strSql.Append(" where ");
                        strSql.Append(" softid=@softid ");
                        strSql.Append(" and branch_jg=@branch_jg ");
                        strSql.Append(" and sheet_no=@sheet_no ");
                        strSql.Append(" and flowid=@flowid ");
                        sqllist.Add(new CommandInfo(strSql.ToString(), parameters));

                        strSql = new StringBuilder();
                        strSql.Append(" delete from pos_hcflow_unionbak ");
                        strSql.Append(" where ");
                        strSql.Append(" softid=@softid ");
                        strSql.Append(" and branch_jg=@branch_jg");
                        strSql.Append(" and sheet_no=@sheet_no ");
                        strSql.Append(" and flowid=@flowid ");
                        sqllist.Add(new CommandInfo(strSql.ToString(), parameters));
                    }
                    parameters = new SqlParameter[]{
                        new SqlParameter("@softid",SqlDbType.Int),
                        new SqlParameter("@branch_jg",SqlDbType.VarChar, 4),
                        new SqlParameter("@sheet_no",SqlDbType.VarChar,20)
                    };
                    parameters[0].Value = softid;
                    parameters[1].Value = branch_jg;
                    parameters[2].Value = sheetNo;

                    strSql = new StringBuilder();
                    strSql.Append(" delete from uniondeskflow ");
                    strSql.Append(" where ");
                    strSql.Append(" sheetno=@sheet_no ");
                    strSql.Append(" and softid=@softid ");
                    strSql.Append(" and branch_jg=@branch_jg ");
                    sqllist.Add(new CommandInfo(strSql.ToString(), parameters));
                }

                // true means the transaction affected at least one row.
                ret = new DbHelper(softid).ExecuteSqlTran(sqllist) > 0;

            }
            catch (Exception ex)
            {
                err = ex.Message;
                Log.WriteLog(GetType(), ex);
            }
            return ret;
        }

        private List<bi_deskroom_statusParam> GetUnCheckedDesk(int softid, string branch_jg, string sheet_no, List<string> checkdesk)
        {
            // Returns the backup group's desks whose sheet_no is not in checkdesk. Find gives null
            // for a missing sheet, and the trim step turns that into an empty string, so the desk
            // counts as unchecked. Errors are logged, and the desks collected so far are returned.
            List<bi_deskroom_statusParam> desks = new List<bi_deskroom_statusParam>();
            try
            {
                List<bi_deskroom_statusParam> forreUnionDesk = GetDeskStateBak(softid, branch_jg, sheet_no);
                foreach (var desk in forreUnionDesk)
                {
                    string temp = checkdesk.Find(p => p == desk.sheet_no);
                    temp = string.IsNullOrEmpty(temp) ? "" : temp.Trim();
                    if (temp == "")
                    {
                        desks.Add(desk);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(GetType(), ex);
            }

            return desks;
        }

        private List<bi_deskroom_statusParam> GetDeskStateBak(int softid, string branch_jg, string sheetNo)
        {
            // Finds the backed-up group of a sheet in two reads. The backup status row of sheetNo
            // supplies UniondeskSheetNo, and then every backup row in the branch with that value
            // as unionsheetno is returned, the sheet itself included. No backup row, or an error,
            // gives an empty list.
            List<bi_deskroom_statusParam> dr_list = new List<bi_deskroom_statusParam>();
            List<bi_deskroom_statusParam> dr_status = new List<bi_deskroom_statusParam>();
            StringBuilder strSql = new StringBuilder();
            DbHelper dbHelper = new DbHelper(softid);
            try
            {
                SqlParameter[] parameters = new SqlParameter[]{
                    new SqlParameter("@softid",SqlDbType.Int),
                    new SqlParameter("@branch_jg",SqlDbType.VarChar, 4),
                    new SqlParameter("@sheet_no",SqlDbType.VarChar,20)
                };
                parameters[0].Value = softid;
                parameters[1].Value = branch_jg;
                parameters[2].Value = sheetNo;

                strSql.Append(" select * from bi_deskroom_status_unionbak ");
                strSql.Append(" where ");
                strSql.Append(" softid=@softid ");
                strSql.Append(" and branch_jg=@branch_jg ");
                strSql.Append(" and sheet_no=@sheet_no ");
                DataTable dr_table = dbHelper.QueryTable(strSql.ToString(), parameters);
                if (dr_table != null && dr_table.Rows?.Count > 0)
                {
                    dr_status = DataRowToModel(dr_table);
                }
                if (dr_status?.Count > 0)
                {
                    // Only the first backup row's value is used. BackAndClear keeps one backup
                    // status row per sheet by deleting the old one first.
                    string unionsheetno = dr_status.FirstOrDefault().UniondeskSheetNo;

                    strSql = new StringBuilder();
                    strSql.Append(" select * from bi_deskroom_status_unionbak ");
                    strSql.Append($" where softid={softid} and branch_jg='{SqlEscape(branch_jg)}' and unionsheetno='{SqlEscape(unionsheetno)}' ");
                    DataTable dr_tableconn = dbHelper.QueryTable(strSql.ToString());
                    if (dr_tableconn != null && dr_tableconn.Rows?.Count > 0)
                    {
                        dr_list = DataRowToModel(dr_tableconn);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(GetType(), ex);
            }

            return dr_list;
        }

        /// <summary>
        /// 通过备份表获取并台历史单号
        /// </summary>
        private List<string> GetUnionSheetNo(int softid, string branch_jg, string sheetNo)
        {
            // Lists the destination sheet first, then every sourcesheetno logged in uniondeskflow
            // against it, skipping the row where the sheet is its own source. For example, S1
            // merged with S2 and S3 logs (S1,S1), (S2,S1) and (S3,S1), which gives S1, S2, S3. On
            // an error the list holds what was read so far, which is at least sheetNo.
            List<string> UnionSheetNo = new List<string>();
            StringBuilder strSql = new StringBuilder();
            try
            {
                UnionSheetNo.Add(sheetNo);
                SqlParameter[] parameters = new SqlParameter[]{
                    new SqlParameter("@softid",SqlDbType.Int),
                    new SqlParameter("@branch_jg",SqlDbType.VarChar, 4),
                    new SqlParameter("@sheet_no",SqlDbType.VarChar,20)
                };
                parameters[0].Value = softid;
                parameters[1].Value = branch_jg;
                parameters[2].Value = sheetNo;

                strSql.Append(" select sourcesheetno from uniondeskflow ");
                strSql.Append(" where ");
                strSql.Append(" sheetno=@sheet_no ");
                strSql.Append(" and sourcesheetno<>@sheet_no ");
                strSql.Append(" and softid=@softid ");
                strSql.Append(" and branch_jg=@branch_jg ");
                DbHelper dbHelper = new DbHelper(softid);
                DataTable oldsheetno = dbHelper.QueryTable(strSql.ToString(), parameters);
                if (oldsheetno?.Rows?.Count > 0)
                {
                    foreach (DataRow dr in oldsheetno.Rows)
                    {
                        UnionSheetNo.Add(dr["sourcesheetno"].ToStringEx());
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(GetType(), ex);
            }

            return UnionSheetNo;
        }

        /// <summary>
        /// 转义拼入SQL字符串常量的值
        /// </summary>
        private static string SqlEscape(object value)
        {
            // Null becomes an empty string. Backslashes and single quotes are both doubled, so
            // it's becomes it''s and a\b becomes a\\b, for values placed between single quotes in
            // SQL text. MySQL reads a backslash inside such a literal as an escape character.
            string text = value == null ? string.Empty : value.ToString();
            return text.Replace("\\", "\\\\").Replace("'", "''");
        }
        #endregion
        /// <summary>
        /// There is one DalPosSale per DalDesk instance, and UnionMoreDeskToOne uses it to load
        /// each desk's full sale.
        /// </summary>
        private DalPosSale dps = new ZalmeRia.PosSale.DalPosSale();
    }
}
