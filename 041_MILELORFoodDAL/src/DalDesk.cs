using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using MILELOR.DBUtility;
using MILELOR.Food.Model;
using Model = MILELOR.Food.Model;
using MILELOR.Utility;
using MILELOR.Food.Model.Calculation;
using MILELOR.Food.Model.HCModel;
using MILELOR.Food.DAL;
using MILELOR.Food.DAL.PosSale;
using System.Linq;
using MySql.Data.MySqlClient;
namespace MILELOR.Food.DAL
{
    /// <summary>
    /// Data-access class for desk join, split, merge and order-lock work. Row mappers such as
    /// ToModel, MasterToModel, DetailToModel, PayToModel and DataRowToModel are called without
    /// qualification and are not declared here, so they come from DeskRoomStatusCommon or its
    /// ancestors. Most public methods catch exceptions, log them and return false or an empty
    /// result. The private loaders mostly rethrow, leaving the public caller to decide the result.
    /// </summary>
    public class DalDesk : DeskRoomStatusCommon, IDesk
    {
        /// <summary>
        /// Sale loader used by the merge methods to fetch a whole sale (status, master, details,
        /// tastes) for one sheet through GetSale. It is created once for each DalDesk instance and
        /// shared by every call on that instance.
        /// </summary>
        private PosSale.DalPosSale dps = new DalPosSale();
        /// <summary>
        /// 获取并桌桌台信息
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public List<bi_deskroom_statusParam> GetUnionDeskInfo(DeskParam condition)
        {
            // Starts as an empty list and is only replaced by a mapped result. The not-joined path
            // and the error path therefore return an empty list rather than null, and callers can
            // call Select on the result without a null check.
            List<bi_deskroom_statusParam> lst = new List<bi_deskroom_statusParam>();
            List<CommandInfo> mycomms = new List<CommandInfo>();
            StringBuilder sqldr = new StringBuilder();
            StringBuilder sql = new StringBuilder();
            StringBuilder sb = new StringBuilder();
            try
            {
                sb = new StringBuilder();
                // The first filter finds the single status row of the main desk by softid, branch
                // and desk number. softid is an int and is formatted in unquoted; the two strings
                // are escaped and quoted.
                sb.Append(string.Format("softid={0} ", condition.softid));
                sb.Append(" and branch_jg='" + EscapeSql(condition.branch_jg) + "' ");
                sb.Append(" and dr_no ='" + EscapeSql(condition.maindr.dr_no) + "' ");

                //先判断当前桌台是不是被并桌中，如果是返回关联的桌台
                StringBuilder sq1c = new StringBuilder();
                sq1c.Append(" select uniondeskdeskdrno from bi_deskroom_status where " + sb.ToStringEx());
                // Reads the group key of the main desk. If the desk has no status row or the
                // column is empty, the trim on the next line leaves "" and the method returns the
                // empty list. A desk that is not in a group cannot be told apart from a desk that
                // does not exist.
                string jointODdrNo = DBHelperMySQL.GetSingle(sq1c.ToStringEx()).ToStringEx();
                jointODdrNo = string.IsNullOrEmpty(jointODdrNo) ? "" : jointODdrNo.Trim();
                if (jointODdrNo == "")
                {
                    return lst;
                }

                sb = new StringBuilder();
                // This filter starts with " and " because it becomes sWhere for the paging helper,
                // which is the same form GetMasterLst uses. Its first filter is written without
                // the prefix because it is placed directly after "where".
                sb.Append(string.Format(" and softid={0} ", condition.softid));
                sb.Append(" and branch_jg='" + EscapeSql(condition.branch_jg) + "' ");
                // Matches every row that carries the same group key. UnionDesk writes the head
                // desk's own number into its own uniondeskdeskdrno, so the head desk is part of
                // the result. Example: A heads a group with B and C; a lookup that starts from C
                // reads key A and returns A, B and C.
                sb.Append(" and uniondeskdeskdrno ='" + EscapeSql(jointODdrNo) + "' ");
                PageQueryParam queryparam = new PageQueryParam();
                queryparam.iPageIndex = 0;
                queryparam.iPageSize = -1;
                queryparam.sFiled = " * ";
                queryparam.sTableName = "bi_deskroom_status";
                queryparam.sOverKey = "dr_no";
                // Rows come back ordered by branch and then desk number, with dr_no given as the
                // key to the paging helper.
                queryparam.sOrderBy = "branch_jg ,dr_no";
                queryparam.softid = condition.softid;
                queryparam.sWhere = sb.ToStringEx();
                queryparam.ToChinNameLst = new List<pubQueryModel>() { pubQueryModel.点菜_点菜列表信息 };
                //桌台
                PageQueryResult pageResult = DalCommand.MySqlGetPageData(queryparam);
                if (pageResult != null)
                {
                    lst = ToModel(pageResult.dts);
                    return lst;
                }
                else
                {
                    lst = new List<bi_deskroom_statusParam>();
                    return lst;
                }
            }
            catch (Exception ex)
            {
                // Errors are only logged. The caller receives the list as it stood, which is empty
                // because ToModel is the last step that can fill it.
                Log.WriteLog(GetType(), ex);
            }
            return lst;
        }
        /// <summary>
        /// 获取并桌桌台详细
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public List<PosSaleParam> GetUnionDeskSale(DeskParam condition)
        {
            List<PosSaleParam> lst = new List<PosSaleParam>();
            StringBuilder sqldr = new StringBuilder();
            try
            {
                // Every group member is loaded together. When the desk is not in a group, the list
                // is empty, the foreach below does not run, and the method returns an empty list.
                List<bi_deskroom_statusParam> desks = GetUnionDeskInfo(condition);
                // Builds the body of an IN list. Example: sheets S1 and S2 give "S1','S2", which
                // the loaders wrap as in('S1','S2'). Each value is escaped here, so the loaders
                // place the string into their SQL unchanged.
                string sheets = string.Join("','", desks.Select(p => EscapeSql(p.sheet_no)));
                // Five batched queries load masters, details, tastes, payments and sale-desk rows
                // for the whole group at once, and the loop splits them by sheet_no in memory.
                // These loaders rethrow their errors. A failure here reaches the outer catch
                // before any sale is added, so the method returns an empty list.
                List<pos_master> masters = GetMoreMaster(condition.softid, sheets);
                List<pos_detail> details = GetMoreDetail(condition.softid, sheets);
                List<pos_detailtaste> tastes = GetMoreTastes(condition.softid, sheets);
                List<pos_pay> payInfo = GetMorePayInfo(condition.softid, sheets);
                List<pos_saledesk> saledeskLst = GetMoresaledesk(condition.softid, sheets);
                foreach (bi_deskroom_statusParam desk in desks)
                {
                    // Find takes the first master whose sheet matches. It is null when the sheet
                    // has no master row, or when GetMoreMaster's join to bi_deskroom finds no
                    // matching desk row. In that case the deposit and payment lookups are skipped.
                    PosSaleParam posSale = new PosSaleParam()
                    {
                        deskStatus = desk,
                        master = masters.Find(p => p.sheet_no == desk.sheet_no),
                    };
                    if (posSale.master != null)
                    {
                        // Each deposit lookup has its own try block. An error, including an amount
                        // that is null, is logged and leaves that amount unset, and the rest of
                        // the sale is still built and added.
                        try
                        {
                            //押金获取
                            List<BaseAmt> deposits = Manager.PosDeposit.GetDepositAmt(condition.softid, desk.sheet_no);
                            if (deposits?.Count > 0)
                            {
                                foreach (var dep in deposits)
                                {
                                    posSale.master.depositamt = dep.amt.Value;
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            Log.WriteLog(GetType(), ex);
                        }
                        try
                        {
                            //旧押金数量
                            List<BaseAmt> olddeposits = Manager.PosDeposit.GetOldDepositAmt(condition.softid, desk.sheet_no);
                            if (olddeposits?.Count > 0)
                            {
                                foreach (var dep in olddeposits)
                                {
                                    posSale.master.olddepositamt = dep.amt.Value;
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            Log.WriteLog(GetType(), ex);
                        }
                    }
                    // FindAll gives empty lists, not null, for a sheet without details, tastes or
                    // payments. Find gives null saleDesk when no sale-desk row matches.
                    posSale.details = details.FindAll(p => p.sheet_no == desk.sheet_no);
                    posSale.posTastes = tastes.FindAll(p => p.sheet_no == desk.sheet_no);
                    posSale.posPays = payInfo.FindAll(p => p.sheet_no == desk.sheet_no);
                    posSale.saleDesk = saledeskLst.Find(p => p.sheet_no == desk.sheet_no);

                    // A payment record is fetched only when the master carries a non-blank
                    // order_no. Its sheet_no is overwritten with the desk's sheet so the record
                    // can be matched back to this sale.
                    if (posSale.master != null && !string.IsNullOrWhiteSpace(posSale.master.order_no))
                    {
                        //获取支付记录
                        posSale.order_payment = Manager.WXOrderManager.Getpayment(condition.softid, posSale.master.order_no);
                        if (posSale.order_payment != null)
                        {
                            posSale.order_payment.sheet_no = desk.sheet_no;
                        }
                    }
                    //服务费相关
                    DiscountParam serverFee = new DiscountParam();
                    //补单界面预览
                    serverFee.IsPosBar = false;
                    serverFee.softid = desk.softid;
                    serverFee.sheetNo = desk.sheet_no;
                    serverFee.PosSale = posSale;
                    BizResult result = Manager.Discount.DeskCost(serverFee);
                    if (result.bResult)
                    {
                        // A successful result is read as text split on '|', and the amounts are
                        // taken only when there are exactly four parts. Example: "12|50|8|0" gives
                        // service_amt 12, mincons_amt 50, cover_amt 8 and overmoney_amt 0. Any
                        // other count leaves these fields at their defaults.
                        string[] sereverArr = result.oResult.ToStringEx().Split('|');
                        if (sereverArr.Length == 4)
                        {
                            posSale.service_amt = sereverArr[0].ToDecimal();
                            posSale.cover_amt = sereverArr[2].ToDecimal();
                            posSale.mincons_amt = sereverArr[1].ToDecimal();
                            posSale.overmoney_amt = sereverArr[3].ToDecimal();
                            posSale.service_percent = sereverArr[3].ToDecimal();
                        }
                    }
                    else
                    {
                        // A failed calculation is logged with its error text. The sale is still
                        // added without fee amounts.
                        Log.WriteLog(GetType(), result.errMsg);
                    }
                    lst.Add(posSale);
                }
            }
            catch (Exception ex)
            {
                // An error inside the loop stops it. The sales already added are returned and the
                // rest are dropped.
                Log.WriteLog(GetType(), ex);
            }
            return lst;
        }
        /// <summary>
        /// 获取折扣信息
        /// </summary>
        private List<pos_saledesk> GetMoresaledesk(int softid, string sheets)
        {
            try
            {
                // sheets must already be escaped and joined with "','", as GetUnionDeskSale builds
                // it, because it is placed between the quotes of in('...') as it is. A null table
                // gives an empty list.
                DataTable dt = DBHelperMySQL.QueryTable(string.Format("select * from pos_saledesk where  softid={0}  and  sheet_no in('{1}')", softid, sheets));
                if (dt == null)
                {
                    return new List<pos_saledesk>();
                }
                return SaledeskToModel(dt);
            }
            catch (Exception ex)
            {
                // The exception is passed on to the caller. In GetUnionDeskSale that is the outer
                // catch, which logs it.
                throw ex;
            }
        }
        /// <summary>
        /// 获取付款信息
        /// </summary>
        private List<pos_pay> GetMorePayInfo(int softid, string sheets)
        {
            StringBuilder sql = new StringBuilder();
            try
            {
                // The three SELECTs that follow must keep the same column count and order for
                // UNION ALL. pos_pay and pos_pay_temp are read with identical column lists.
                sql.Append("select softid,sheet_no,sheet_sort,oper_date,pay_type,pay_way,card_no,pay_amt,pay_memo,trade_no,refund_flag from pos_pay");
                sql.Append(string.Format(" where softid={0} and sheet_no in('{1}')  ", softid, sheets));
                // UNION ALL keeps duplicates, so a payment that appears in both pos_pay and
                // pos_pay_temp is returned twice.
                sql.Append(" union all ");
                sql.Append("select softid,sheet_no,sheet_sort,oper_date,pay_type,pay_way,card_no,pay_amt,pay_memo,trade_no,refund_flag from pos_pay_temp");
                sql.Append(string.Format(" where softid={0} and sheet_no in('{1}')  ", softid, sheets));

                sql.Append(" union all ");
                // The third branch builds payment rows from web-shop orders that have a WeChat
                // scan payment. Its values are fixed: sheet_sort 1, pay_type '01', pay_way '104',
                // an empty card number, refund_flag '0' and a fixed memo text. The amount, time
                // and transaction id come from wshop_t_payment.
                sql.Append(@" select m.softid,m.sheet_no,1 as sheet_sort, p.payment_time as oper_date ,
				                                    '01' as pay_type,'104' as pay_way,'' as card_no,p.payment_amount as  pay_amt,'微信扫码自动结账' as pay_memo, p.transaction_id as trade_no ,'0' as refund_flag
                                    from pos_master m
                                    inner join wshop_t_order o on m.order_no = o.order_no
                                    inner join wshop_t_payment p on o.order_no = p.order_no ");
                sql.Append(String.Format(" where m.softid={0} and m.sheet_no in('{1}') ", softid, sheets));
                // Only orders with payment_status '2' and payments with payment_way 'D' and a
                // non-empty, non-null transaction_id are turned into payment rows.
                sql.Append(@"  and o.payment_status ='2' and (p.payment_way = 'D' and p.transaction_id <>'' and p.transaction_id  is not null) ");
                DataTable dt = DBHelperMySQL.QueryTable(sql.ToStringEx());
                if (dt == null)
                {
                    return new List<pos_pay>();
                }
                // PayToModel maps all three branches the same way. A row built from the web shop
                // cannot be told apart from a stored payment except by its memo and pay_way.
                return PayToModel(dt);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// 获取做法详细信息
        /// </summary>
        private List<pos_detailtaste> GetMoreTastes(int softid, string sheets)
        {
            StringBuilder sql = new StringBuilder();
            try
            {
                // Tastes are inner-joined to bi_taste on softid and taste_no, so a taste row whose
                // taste_no has no bi_taste entry is left out of the result.
                sql.Append("select  a.softid,sheet_no,sheet_sort,a.taste_no, taste_type ,item_id,teste_txt,a.add_range,qty_dou,a.org_range,a.sign_time from pos_detailtaste a,bi_taste b ");
                sql.Append(String.Format(" where a.softid=b.softid and a.taste_no=b.taste_no and a.softid={0} and sheet_no in ('{1}') ", softid, sheets));
                DataTable dt = DBHelperMySQL.QueryTable(sql.ToStringEx());
                if (dt == null)
                {
                    return new List<pos_detailtaste>();
                }
                // Rows are converted straight to pos_detailtaste through JsonHelp, without the
                // Chinese field-name pass that details and masters get.
                return JsonHelp.DataTableChangeList<pos_detailtaste>(dt);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// 获取详细信息
        /// </summary>
        private List<pos_detail> GetMoreDetail(int softid, string sheets)
        {
            StringBuilder sql = new StringBuilder();
            try
            {
                // The detail columns are listed one by one, in pieces, instead of using "*". Any
                // column added to pos_detail must be appended here to reach DetailToModel.
                sql.Append(@"select pd.softid,pd.sheet_no,pd.sheet_sort,pd.oper_date,pd.item_id,pd.input_bar,pd.sell_way,");
                sql.Append(@" pd.unit_type,pd.unit_no,pd.unit_pack,pd.sub_qty,pd.org_prc,pd.real_prc,pd.org_amt,pd.real_amt,pd.spec_type,");
                sql.Append(@" pd.spec_sheet,pd.vip_integral,pd.ml_amt,pd.power_id,pd.cost_prc,pd.cost_amt,");
                sql.Append(@" pd.sale_memo,pd.is_itemcs,pd.add_amt,pd.dr_no,pd.send_flag,pd.send_time,pd.cookprn_flag,pd.hasten_nums,pd.hasten_time,");
                sql.Append(@" pd.post_flag,pd.post_time,pd.tmpitem_flag,pd.tmpitem_name,pd.give_qty,pd.orgsale_qty,pd.ret_qty,pd.org_sort,pd.item_size,");
                sql.Append(@" pd.give_memo,pd.dis_memo, pd.ret_memo,pd.branch_no,pd.xl_flag,pd.give_flag,pd.sign_time,pd.selforder_flag,pd.order_time,pd.order_jh,pd.discount,");
                // These correlated subqueries replace the operator ids for order, cook, sale and
                // send with operator names from sys_oper. The model fields receive names, or NULL
                // when no operator matches the id.
                sql.Append(@"(select DISTINCT oper_name from sys_oper WHERE softid=pd.softid and oper_id=pd.order_man) as order_man,");
                sql.Append(@"(select DISTINCT oper_name from sys_oper WHERE softid=pd.softid and oper_id=pd.cook_man) as cook_man,");
                sql.Append(@"(select DISTINCT oper_name from sys_oper WHERE softid=pd.softid and oper_id=pd.sale_man) as sale_man,");
                sql.Append(@"(select DISTINCT oper_name from sys_oper WHERE softid=pd.softid and oper_id=pd.send_man) as send_man ");

                sql.Append(@"from pos_detail pd  ");
                sql.Append(String.Format(@"where pd.softid={0} and pd.sheet_no in('{1}') ", softid,sheets));
                DataTable dt = DBHelperMySQL.QueryTable(sql.ToStringEx());
                if (dt == null)
                {
                    return new List<pos_detail>();
                }
                // The field-name mapping runs before the model mapping. DetailToModel also
                // receives softid, which the other mappers do not.
                dt = DalCommand.ToFieldCHNName(dt, softid, pubQueryModel.点菜_点菜明细信息);
                return DetailToModel(dt, softid);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// 获取多个桌台主表信息
        /// </summary>
        /// <returns></returns>
        private List<pos_master> GetMoreMaster(int softid, string sheets)
        {
            StringBuilder sql = new StringBuilder();
            try
            {
                // The master columns are joined to bi_deskroom to add dr_name. sect_name comes
                // from a subquery on bi_sect and is NULL when no section matches.
                sql.Append(@"select a.softid,sheet_no,sheet_type,a.branch_jg,oper_date,oper_txt,deal_no,oper_id,jh_no,vip_no,org_amt,real_amt,pay_amt,
            ml_amt,ret_flag,appr_flag,pos_memo,a.dr_no,cust_name,cust_tel,cust_addr,sect_no,(select sect_name from bi_sect where softid=a.softid 
            and sect_no=a.sect_no) sect_name,sale_type,pay_status,service_amt,service_man,zk_man,order_no,order_amt,free_amt,drsheet_no,
            pos_frm,b.dr_name,a.sign_time,a.settle_date,a.discount,a.order_type,a.tablet_no,a.kc_dr_no,a.pos_memo ");
                sql.Append(" from pos_master a,bi_deskroom b ");
                // A desk row matches when its branch equals the first four characters of the
                // master's branch, or when its branch is '*'. A master that matches both a
                // specific desk row and a '*' row returns twice, and GetUnionDeskSale's Find then
                // uses the first.
                sql.Append(" where a.softid=b.softid and (LEFT(a.branch_jg,4)=b.branch_jg or b.branch_jg='*') ");
                // Also matches a master whose dr_no has a suffix after '_'. Example: a master
                // dr_no "A01_2" cuts at the underscore to "A01" and joins the desk row "A01".
                sql.Append(" and (a.dr_no=b.dr_no or SUBSTRING(a.dr_no,1,instr(a.dr_no,'_')-1)=b.dr_no)");
                sql.Append(string.Format(" and a.softid={0} and a.sheet_no in('{1}') ", softid, sheets));
                DataTable dt = DBHelperMySQL.QueryTable(sql.ToStringEx());
                if (dt == null)
                {
                    return new List<pos_master>();
                }
                // Two field-name passes are applied in order, first the order-list mapping and
                // then the preview mapping, before MasterToModel.
                dt = DalCommand.ToFieldCHNName(dt, softid, pubQueryModel.点菜_点菜列表信息);
                dt = DalCommand.ToFieldCHNName(dt, softid, pubQueryModel.预览界面);
                return MasterToModel(dt);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// 拆桌
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public bool SplitDesk(DeskParam condition, out string msg)
        {
            bool result = false;
            msg = string.Empty;
            List<CommandInfo> mycomms = new List<CommandInfo>();
            StringBuilder sqldr = new StringBuilder();
            StringBuilder sql = new StringBuilder();
            StringBuilder sb = new StringBuilder();
            try
            {
                // Uses the same lookup of the group key as GetUnionDeskInfo, starting from the
                // desk passed in as maindr.
                sb = new StringBuilder();
                sb.Append(string.Format("softid={0} ", condition.softid));
                sb.Append(" and branch_jg='" + EscapeSql(condition.branch_jg) + "' ");
                sb.Append(" and dr_no ='" + EscapeSql(condition.maindr.dr_no) + "' ");

                //先判断当前桌台是不是被并桌中，如果是返回关联的桌台
                StringBuilder sq1c = new StringBuilder();
                sq1c.Append(" select uniondeskdeskdrno from bi_deskroom_status where " + sb.ToStringEx());
                string jointODdrNo = DBHelperMySQL.GetSingle(sq1c.ToStringEx()).ToStringEx();
                jointODdrNo = string.IsNullOrEmpty(jointODdrNo) ? "" : jointODdrNo.Trim();
                // A desk with no group key fails with a message naming the desk, and nothing is
                // changed.
                if (jointODdrNo == "")
                {
                    msg = "桌台" + condition.maindr.dr_no + "不存在并桌,拆桌失败";
                    return false;
                }

                sb = new StringBuilder();
                sb.Append(string.Format("softid={0} ", condition.softid));
                sb.Append(" and branch_jg='" + EscapeSql(condition.branch_jg) + "' ");
                sb.Append(" and uniondeskdeskdrno ='" + EscapeSql(jointODdrNo) + "' ");
                StringBuilder sqlup = new StringBuilder();
                // Clears the three union columns and sets main_flag '0' on every row that carries
                // the key. Splitting from any member dissolves the whole group. Example: with a
                // group A (head), B and C, a split called on B reads key A and releases all three.
                sqlup.Append(" update bi_deskroom_status set unionsheetno=null, uniondeskdeskdrno=null,uniondeskdeskdrname=null,main_flag='0' where " + sb.ToStringEx());
                // Returns true when at least one row was updated. On an exception the result stays
                // false and msg stays empty, because the catch only logs.
                result = DBHelperMySQL.ExecuteSql(sqlup.ToStringEx()) > 0 ? true : false;
            }
            catch (Exception ex)
            {
                Log.WriteLog(GetType(), ex);
            }
            return result;
        }
        /// <summary>
        /// 并桌
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public bool UnionDesk(DeskParam condition, out string err)
        {
            bool result = false;
            err = string.Empty;
            List<CommandInfo> mycomms = new List<CommandInfo>();
            StringBuilder sql = new StringBuilder();
            StringBuilder sp = new StringBuilder();
            StringBuilder sq = new StringBuilder();
            try
            {
                // drs holds the main desk first and then every target desk. It is used to check
                // and update the status rows of all of them together.
                List<string> drs = new List<string>();
                drs.Add(condition.maindr.dr_no);
                drs.AddRange(condition.targetdr.Select(p => p.dr_no));

                //并桌押金检查
                List<string> sheetNos = new List<string>();
                sheetNos.Add(condition.maindr.sheet_no);
                sheetNos.AddRange(condition.targetdr.Select(p => p.sheet_no));
                // Any deposit row on any of the sheets blocks the join. This check filters by
                // softid and sheet only, not by branch.
                DataTable dt = DBHelperMySQL.QueryTable(string.Format("select dr_no,sheet_no from pos_deposit where sheet_no in('{0}') and softid={1}", string.Join("','", sheetNos.Select(p => EscapeSql(p))), condition.softid));
                if (dt != null)
                {
                    if (dt.Rows?.Count > 0)
                    {
                        List<string> diplayDrs = new List<string>();
                        string drdisplay = string.Empty;
                        foreach (DataRow dr in dt.Rows)
                        {
                            drdisplay = dr["dr_no"].ToStringEx() + "【" + dr["sheet_no"].ToStringEx() + "】";
                            diplayDrs.Add(drdisplay);
                        }
                        // Example message content: deposits on A01 (sheet S1) and B02 (sheet S2)
                        // list "A01【S1】,B02【S2】". Each deposit row adds one entry.
                        err = "并桌" + string.Join(",", diplayDrs) + "存在押金记录，无法并桌";
                        return false;
                    }
                }
                //并桌付款检查
                sql = new StringBuilder();
                // The payment check covers both pos_pay and pos_pay_temp. Any row in either table
                // blocks the join.
                sql.Append(string.Format("select sheet_no from pos_pay where softid={0} and sheet_no in('{1}')", condition.softid, string.Join("','", sheetNos.Select(p => EscapeSql(p)))));
                sql.Append(" union all ");
                sql.Append(string.Format("select sheet_no from pos_pay_temp where softid={0} and sheet_no in('{1}')", condition.softid, string.Join("','", sheetNos.Select(p => EscapeSql(p)))));
                dt = DBHelperMySQL.QueryTable(sql.ToStringEx());
                if (dt != null)
                {
                    if (dt.Rows?.Count > 0)
                    {
                        List<string> diplayDrs = new List<string>();
                        string drdisplay = string.Empty;
                        foreach (DataRow dr in dt.Rows)
                        {
                            string paySheet = dr["sheet_no"].ToStringEx();
                            // Each payment sheet is mapped back to its desk: the main desk when it
                            // is the main sheet, otherwise the target with that sheet. A sheet
                            // with several payment rows appears once per row.
                            drdisplay = (condition.maindr.sheet_no == paySheet ? condition.maindr.dr_no : condition.targetdr.Find(p => p.sheet_no == paySheet)?.dr_no) + "【" + paySheet + "】";
                            diplayDrs.Add(drdisplay);
                        }
                        err = "并桌" + string.Join(",", diplayDrs) + "存在付款记录，无法并桌";
                        return false;
                    }
                }
                sql = new StringBuilder();
                sp = new StringBuilder();
                sp.Append(string.Format("softid={0} ", condition.softid));
                sp.Append(" and branch_jg='" + EscapeSql(condition.branch_jg) + "' ");
                sp.Append(" and dr_no in('" + string.Join("','", drs.Select(p => EscapeSql(p))) + "') ");
                sp.Append(" and (uniondeskdeskdrno is not null and uniondeskdeskdrno<>'')");
                // Counts the desks among drs that already carry a non-empty group key. Zero means
                // a new group with the main desk as head. Otherwise the desks join the group that
                // already exists.
                if (DBHelperMySQL.GetCount("bi_deskroom_status", sp.ToStringEx()) <= 0)
                {
                    // The head's current sheet becomes unionsheetno for every member. GetSheetNo
                    // filters by softid and desk number only.
                    string sheetNo = GetSheetNo(condition.softid, condition.maindr.dr_no);
                    sq = new StringBuilder();
                    sq.Append(" unionsheetno='" + EscapeSql(sheetNo) + "',");
                    sq.Append(" uniondeskdeskdrno='" + EscapeSql(condition.maindr.dr_no) + "',");
                    sq.Append(" uniondeskdeskdrname='" + EscapeSql(condition.maindr.dr_name) + "',");
                    // The head desk gets main_flag '4' and each target below gets '5'. All of them
                    // store the head's number and name as the group key.
                    sq.Append(" main_flag='4'");

                    sp = new StringBuilder();
                    sp.Append(string.Format(" softid={0} ", condition.softid));
                    sp.Append(" and branch_jg='" + EscapeSql(condition.branch_jg) + "' ");
                    sp.Append(" and dr_no='" + EscapeSql(condition.maindr.dr_no) + "' ");
                    sql = new StringBuilder();
                    sql.Append("update bi_deskroom_status set " + sq.ToStringEx() + " where " + sp.ToStringEx());
                    // The commands are only queued here. They run together in one ExecuteSqlTran
                    // call after the loop over the targets.
                    mycomms.Add(new CommandInfo(null, sql.ToStringEx()));
                    foreach (bi_deskroom_statusParam targetdr in condition.targetdr)
                    {
                        sq = new StringBuilder();
                        sq.Append(" unionsheetno='" + EscapeSql(sheetNo) + "',");
                        sq.Append(" uniondeskdeskdrno='" + EscapeSql(condition.maindr.dr_no) + "',");
                        sq.Append(" uniondeskdeskdrname='" + EscapeSql(condition.maindr.dr_name) + "',");
                        sq.Append(" main_flag='5'");

                        sp = new StringBuilder();
                        sp.Append(string.Format(" softid={0} ", condition.softid));
                        sp.Append(" and branch_jg='" + EscapeSql(condition.branch_jg) + "' ");
                        sp.Append(" and dr_no='" + EscapeSql(targetdr.dr_no) + "' ");
                        sql = new StringBuilder();
                        sql.Append("update bi_deskroom_status set " + sq.ToStringEx() + " where " + sp.ToStringEx());
                        mycomms.Add(new CommandInfo(null, sql.ToStringEx()));
                    }
                    //更新桌台状态
                    result = DBHelperMySQL.ExecuteSqlTran(mycomms) > 0 ? true : false;
                }
                else
                {
                    sp = new StringBuilder();
                    sp.Append(string.Format("softid={0} ", condition.softid));
                    sp.Append(" and branch_jg='" + EscapeSql(condition.branch_jg) + "' ");
                    sp.Append(" and dr_no in('" + string.Join("','", drs.Select(p => EscapeSql(p))) + "') ");
                    sp.Append(" and (uniondeskdeskdrno is not null and uniondeskdeskdrno<>'')");
                    // GetSingle returns the key of the first matching row. If the desks already
                    // belong to different groups, only that first group is used, and the query
                    // sets no order to decide which comes first.
                    object maindr = DBHelperMySQL.GetSingle("select uniondeskdeskdrno from bi_deskroom_status where " + sp.ToStringEx());
                    string joinODdrNo = maindr.ToStringEx();//找到主桌台
                    // The group head's name is read from the desk master data, because the caller
                    // passes only desk numbers for an existing group.
                    string jointODdrName = Manager.DeskRoom.GetDeskName(new bi_deskroomParam { dr_no = joinODdrNo, softid = condition.softid, branch_jg = condition.branch_jg });
                    string ogSheetNo = GetSheetNo(condition.softid, joinODdrNo);
                    // Every desk except the existing head is pointed at the head with main_flag
                    // '5'. This includes the desk passed in as main. Example: with a group headed
                    // by A with B, a call with main C and target B updates C and B to point at A.
                    List<string> needUp = drs.FindAll(p => p != joinODdrNo);
                    foreach (string needDr in needUp)
                    {
                        sq = new StringBuilder();
                        sq.Append(" unionsheetno='" + EscapeSql(ogSheetNo) + "',");
                        sq.Append(" uniondeskdeskdrno='" + EscapeSql(joinODdrNo) + "',");
                        sq.Append(" uniondeskdeskdrname='" + EscapeSql(jointODdrName) + "',");
                        sq.Append(" main_flag='5'");

                        sp = new StringBuilder();
                        sp.Append(string.Format(" softid={0} ", condition.softid));
                        sp.Append(" and branch_jg='" + EscapeSql(condition.branch_jg) + "' ");
                        sp.Append(" and dr_no='" + EscapeSql(needDr) + "' ");
                        sql = new StringBuilder();
                        sql.Append("update bi_deskroom_status set " + sq.ToStringEx() + " where " + sp.ToStringEx());
                        mycomms.Add(new CommandInfo(null, sql.ToStringEx()));
                    }
                    //更新桌台状态
                    result = DBHelperMySQL.ExecuteSqlTran(mycomms) > 0 ? true : false;
                }
            }
            catch (Exception ex)
            {
                // An exception returns false with its message in err. Nothing is committed,
                // because the transaction call is the last step.
                err = ex.Message;
                Log.WriteLog(GetType(), ex);
            }
            return result;
        }
        /// <summary>
        /// Returns the sheet number on the status row of a desk number within softid, not filtered
        /// by branch. If several rows match, GetSingle takes the first. An exception is logged and
        /// the initial empty string is returned.
        /// </summary>
        private string GetSheetNo(int softid, string dr)
        {
            string result = string.Empty;
            try
            {
                result = DBHelperMySQL.GetSingle(string.Format("select sheet_no from bi_deskroom_status where softid={0} and dr_no='{1}'", softid, EscapeSql(dr))).ToStringEx();
            }
            catch (Exception ex)
            {
                Log.WriteLog(GetType(), ex);
            }
            return result;
        }
        /// <summary>
        /// 判断是否拥有点菜数据
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public bool IsTmpOrderDetail(DeskParam condition, out string drs)
        {
            bool result = false;
            drs = string.Empty;
            try
            {
                //桌台条件
                List<bi_deskroom_statusParam> desks = GetUnionDeskInfo(condition);
                string sheetNos = string.Join("','", desks.Select(p => EscapeSql(p.sheet_no)));
                // Looks for rows in pos_detail_temp for any group sheet. Any such row makes the
                // method return true.
                DataTable dt = DBHelperMySQL.QueryTable(string.Format("select sheet_no from pos_detail_temp where softid={0} and sheet_no in('{1}')", condition.softid, sheetNos));
                if (dt != null)
                {
                    if (dt.Rows?.Count > 0)
                    {
                        List<string> sheetnos = new List<string>();
                        foreach (DataRow dr in dt.Rows)
                        {
                            sheetnos.Add(dr["sheet_no"].ToStringEx());
                        }
                        // Maps the sheets with pending lines back to their desk numbers for the
                        // message. This query filters by sheet only, not by softid or branch.
                        DataTable dtdrs = DBHelperMySQL.QueryTable("select dr_no from bi_deskroom_status where sheet_no in ('" + string.Join("','", sheetnos.Select(p => EscapeSql(p))) + "')");
                        if (dtdrs != null)
                        {
                            if (dtdrs.Rows?.Count > 0)
                            {
                                List<string> drLst = new List<string>();
                                foreach (DataRow dr in dtdrs.Rows)
                                {
                                    drLst.Add(dr["dr_no"].ToStringEx());
                                }
                                // The desk numbers are joined with "、". Example: A01 and A02 give
                                // "A01、A02".
                                drs = string.Join("、", drLst);
                            }
                        }
                        // True is set even when the desk-number lookup finds nothing, so drs can
                        // be empty while the result is true.
                        result = true;
                    }
                    else
                        result = false;
                }
                else
                    result = false;
            }
            catch (Exception ex)
            {
                Log.WriteLog(GetType(), ex);
            }
            return result;
        }
        /// <summary>
        /// 锁定桌台
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public bool OrderLock(DeskParam condition, out string message)
        {
            bool result = false;
            message = string.Empty;
            List<CommandInfo> mycomms = new List<CommandInfo>();
            try
            {
                //桌台条件
                List<bi_deskroom_statusParam> desks = GetUnionDeskInfo(condition);
                string sheetNos = string.Join("','", desks.Select(p => EscapeSql(p.sheet_no)));

                // Checks all group sheets for locks with ismanual other than 1. Rows stored with
                // ismanual 1 are ignored by every lock method here.
                if (ExistOrderLock(sheetNos, out List<string> jhnos))
                {
                    // Only locks held by other terminals are named. If every existing lock carries
                    // condition.jh, message stays empty and the method still returns false without
                    // inserting anything.
                    List<string> diplayJhs = jhnos.FindAll(x => x != condition.jh);
                    if (diplayJhs.Count > 0)
                    {
                        message = "锁定失败，当前订单已经被" + string.Join(",", diplayJhs) + "机号锁定！";
                    }
                }
                else
                {
                    foreach (bi_deskroom_statusParam desk in desks)
                    {
                        // One lock row is written for each group sheet, with ismanual '0', so
                        // OrderLock_Del and the checks can see and remove it.
                        mycomms.Add(new CommandInfo() { MyParameters = null, CommandText = "insert into pos_orderlock(sheet_no,jh_no,ismanual)values('" + EscapeSql(desk.sheet_no) + "','" + EscapeSql(condition.jh) + "','0')" });
                    }
                    // Succeeds only when ExecuteSqlTran reports exactly one count per queued
                    // insert. Any other count returns false with a failure message.
                    if (DBHelperMySQL.ExecuteSqlTran(mycomms) == mycomms.Count)
                    {
                        return true;
                    }
                    message = "锁定失败,数据插入失败！";
                    return false;
                }
            }
            catch (Exception ex)
            {
                // An exception returns false with the exception text as the message.
                Log.WriteLog(GetType(), ex);
                message = ex.Message;
                return false;
            }
            return result;
        }
        /// <summary>
        /// 解除锁定
        /// </summary>
        public bool OrderLock_Del(DeskParam condition, out string message)
        {
            bool result = false;
            message = string.Empty;
            StringBuilder sql = new StringBuilder();
            try
            {
                //桌台条件
                List<bi_deskroom_statusParam> desks = GetUnionDeskInfo(condition);
                string sheetNos = string.Join("','", desks.Select(p => EscapeSql(p.sheet_no)));
                // Removes the non-manual locks on every group sheet, whichever terminal holds
                // them. Rows with ismanual 1 stay.
                sql.Append(" delete from pos_orderlock where sheet_no in('" + sheetNos + "')  and ismanual<>1");
                // Returns true only when at least one lock row was deleted. With no locks to
                // remove it returns false with an empty message.
                result = DBHelperMySQL.ExecuteSql(sql.ToStringEx()) > 0 ? true : false;
                if (result)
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
            return result;
        }
        /// <summary>
        /// 检查桌台是否被锁定
        /// </summary>
        /// <param name="condition"></param>
        /// <param name="message"></param>
        /// <returns></returns>
        public bool IsOrderLock(DeskParam condition, out string message)
        {
            bool result = false;
            message = string.Empty;
            StringBuilder sql = new StringBuilder();
            try
            {
                //桌台条件
                List<bi_deskroom_statusParam> desks = GetUnionDeskInfo(condition);
                string sheetNos = string.Join("','", desks.Select(p => EscapeSql(p.sheet_no)));
                // True whenever any non-manual lock exists, including one held by the caller's own
                // condition.jh. Callers check message to see whether another terminal holds the
                // lock.
                if (ExistOrderLock(sheetNos, out List<string> jhnos))
                {
                    result = true;
                    // Example: locks from terminals J1 and J2, checked with jh J1, give a message
                    // naming only J2. With only J1's lock, the result is true and the message is
                    // empty.
                    List<string> diplayJhs = jhnos.FindAll(x => x != condition.jh);
                    if (diplayJhs.Count > 0)
                    {
                        message = "当前订单已经被" + string.Join(",", diplayJhs) + "机号锁定，不允许其他机号进行操作!";
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(GetType(), ex);
                message = ex.Message;
                return false;
            }
            return result;
        }
        /// <summary>
        /// sheetNos must already be escaped and joined with "','" by the caller, because it is
        /// placed into the SQL unchanged. There is no softid filter. The out list gets one jh_no
        /// per lock row, so a terminal that locked two sheets is listed twice, and callers show it
        /// twice.
        /// </summary>
        private bool ExistOrderLock(string sheetNos, out List<string> message)
        {
            bool result = false;
            message = new List<string>();
            StringBuilder sql = new StringBuilder();
            try
            {
                sql.Append("select jh_no from pos_orderlock ");
                sql.Append(" where ");
                // Rows with ismanual 1 are left out, so manual locks never make this return true.
                sql.Append(" sheet_no in('" + sheetNos + "') and ismanual<>1");
                DataTable dt = DBHelperMySQL.QueryTable(sql.ToStringEx());
                if (dt?.Rows?.Count > 0)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        message.Add(dr["jh_no"].ToStringEx());
                    }
                    result = true;
                }
            }
            catch (Exception ex)
            {
                // Passed on to the public callers, whose catch logs it and returns false with its
                // message.
                throw ex;
            }
            return result;
        }
        /// <summary>
        /// 获取单据主表
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public List<pos_master> GetMasterLst(DeskParam condition, out int iPageSize)
        {
            // Stays -1 when the query returns no rows. It is replaced by the helper's page size
            // only when there are rows.
            iPageSize = -1;
            PageQueryParam queryparam = new PageQueryParam();
            StringBuilder sqlWhere = new StringBuilder();
            StringBuilder sqlField = new StringBuilder();
            // The sheets to list are taken only from condition.targetdr. The main desk's sheet is
            // queried only if the caller also puts it in targetdr.
            List<string> unionSheetNos = condition.targetdr.Select(p => p.sheet_no).ToList();
            try
            {
                queryparam.iPageIndex = condition.iPageIndex;
                queryparam.iPageSize = condition.iPageSize;
                sqlField.Append(" softid, sheet_no, sheet_type, branch_jg,");
                sqlField.Append(" oper_date, oper_txt, deal_no, oper_id,");
                sqlField.Append(" jh_no, vip_no, org_amt, real_amt,");
                sqlField.Append(" pay_amt, ml_amt, ret_flag, appr_flag, pos_memo,dr_no,");
                // Desk names are looked up with the first four characters of the master's dr_no.
                // Example: "0101_2" gives "0101". Masters whose desk number is longer than four
                // characters before any suffix get no name.
                sqlField.Append(" (select dr_name from bi_deskroom where softid=a.softid  and branch_jg = a.branch_jg and dr_no = substring(a.dr_no, 1, 4)) dr_name,");
                sqlField.Append(" cust_name, cust_tel, cust_addr, sect_no,");
                sqlField.Append("  (select sect_name from bi_sect where softid=a.softid and sect_no=a.sect_no) sect_name,");
                sqlField.Append(" sale_type, pay_status, service_amt, service_man, zk_man, ");
                sqlField.Append(" order_no, order_amt, free_amt, drsheet_no,pos_frm,a.sign_time,");
                sqlField.Append(" a.settle_date,a.discount,a.order_type,a.tablet_no ");
                queryparam.sFiled = sqlField.ToStringEx();
                queryparam.sTableName = "pos_master a";
                sqlWhere.AppendFormat(" and softid={0}", condition.softid);
                // Compares the first four characters of each master's branch with the branch
                // passed in. Example: a master branch "0001002" matches condition.branch_jg
                // "0001".
                sqlWhere.AppendFormat(" and LEFT(branch_jg,4)='{0}'", EscapeSql(condition.branch_jg));
                sqlWhere.AppendFormat(" and sheet_no in('{0}')", string.Join("','", unionSheetNos.Select(p => EscapeSql(p))));
                // Keeps only masters whose oper_txt equals operDate exactly. The merge stores
                // oper_txt as yyyyMMdd, so operDate must use that form to match those rows.
                sqlWhere.AppendFormat(" and (oper_txt='{0}')", EscapeSql(condition.operDate));
                queryparam.sOverKey = "sheet_no";
                queryparam.sOrderBy = "sheet_no";
                queryparam.softid = condition.softid;
                queryparam.sWhere = sqlWhere.ToStringEx();
                //桌台
                PageQueryResult pageResult = DalCommand.MySqlGetPageData(queryparam);
                // When there are rows, the two field-name passes run in the same order as in
                // GetMoreMaster before ToMasterModels maps them.
                if (pageResult?.dts?.Rows?.Count > 0)
                {
                    iPageSize = pageResult.iPageSize;
                    DataTable dt = pageResult.dts;
                    dt = DalCommand.ToFieldCHNName(dt, condition.softid, pubQueryModel.点菜_点菜列表信息);
                    dt = DalCommand.ToFieldCHNName(dt, condition.softid, pubQueryModel.预览界面);
                    return ToMasterModels(dt);
                }
                // Returns null, not an empty list, when nothing matches or the paging helper
                // returns nothing.
                return null;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// 并桌
        /// </summary>
        /// <param name="condition"></param>
        /// <param name="err"></param>
        /// <returns></returns>
        public bool UnionMoreDeskToOne(DeskParam condition, out string err)
        {
            bool result = false;
            err = string.Empty;
            int iPeopleNums;
            // earnest_amt sums the deposit amounts of the main desk and every target. amt sums
            // their order amounts.
            decimal earnest_amt = 0, amt;
            List<pos_detail> posDetails;
            List<pos_detailcs> posDetailcss;
            List<pos_detailtaste> posDetailtastes;
            List<pos_reminder_flowParam> posreminderflows;
            List<pos_hcflow> posHcFlows;
            // Next free line number on the main sheet. The target lines are renumbered from it, so
            // they follow the main sheet's own lines.
            int sheet_sort = 1;
            int flow_id;
            int softid;
            string branchJg;
            string mainSheetNo;
            decimal oldOrg_amt, oldReal_amt, oldpay_amt, oldml_amt, oldfree_amt;
            try
            {
                softid = condition.maindr.softid;
                branchJg = condition.maindr.branch_jg;
                mainSheetNo = condition.maindr.UniondeskSheetNo;
                //所有桌台
                List<bi_deskroom_statusParam> deskLst = new List<bi_deskroom_statusParam>();
                deskLst.Add(condition.maindr);
                deskLst.AddRange(condition.targetdr);//获得全部桌台不包含主桌台
                /*备份当前桌台以前并桌信息*/
                List<CommandInfo> cmdInfos = BackAndClear(softid, branchJg, condition.maindr, condition.targetdr);
                // Returns false with an empty err when the main sale cannot be loaded. The
                // old-backup deletes that BackAndClear ran directly have already taken effect by
                // then.
                PosSaleParam mainsale = dps.GetSale(condition.maindr.softid, condition.maindr.sheet_no);
                if (mainsale == null)
                {
                    return false;
                }
                //主桌台数据
                earnest_amt += Convert.ToDecimal(mainsale.deskStatus?.earnest_amt);

                // The main sheet's reminders are read only to find the next free flow_id.
                List<pos_reminder_flowParam> mainposreminderflows = Manager.ReminderFlow.GetLst(softid, branchJg, condition.maindr.sheet_no);
                PosSaleParam posSale = null;
                int desk_status = 0;
                // Value on a null people_nums or order_amt throws InvalidOperationException. The
                // catch turns that into false with the exception message, and nothing is executed.
                iPeopleNums = condition.maindr.people_nums.Value;
                amt = condition.maindr.order_amt.Value;
                oldOrg_amt = 0;
                oldReal_amt = 0;
                oldpay_amt = 0;
                oldml_amt = 0;
                oldfree_amt = 0;
                // The running totals start from the main master, or from zero when the main sheet
                // has no master yet, and each target master is added to them below.
                if (mainsale.master != null)
                {
                    oldOrg_amt = mainsale.master.org_amt.Value;
                    oldReal_amt = mainsale.master.real_amt.Value;
                    oldpay_amt = mainsale.master.pay_amt.Value;
                    oldml_amt = mainsale.master.ml_amt.Value;
                    oldfree_amt = mainsale.master.free_amt.Value;
                }
                posDetails = new List<pos_detail>();
                if (mainsale.details?.Count > 0)
                {
                    sheet_sort = (int)(mainsale.details.Max(p => p.sheet_sort)) + 1;
                }
                posDetailcss = new List<pos_detailcs>();
                posDetailtastes = new List<pos_detailtaste>();
                flow_id = 1;
                posreminderflows = new List<pos_reminder_flowParam>();
                if (mainposreminderflows?.Count > 0)
                {
                    // Example: main reminders with flow_id up to 7 make new reminders start at 8.
                    flow_id = (int)mainposreminderflows.Max(p => p.flow_id) + 1;
                }
                posHcFlows = new List<pos_hcflow>();

                // For each target, its sale, reminder rows and kitchen (hc) rows are loaded and
                // its deposit, people and order amount are added to the totals.
                foreach (bi_deskroom_statusParam desk in condition.targetdr)
                {
                    posSale = dps.GetSale(desk.softid, desk.sheet_no);
                    List<pos_reminder_flowParam> reminderflows = Manager.ReminderFlow.GetLst(softid, branchJg, desk.sheet_no);//提醒档条
                    List<pos_hcflow> hcflows = Manager.HCManager.GetLst(softid, desk.sheet_no);//划菜档条
                    earnest_amt += Convert.ToDecimal(desk.earnest_amt);
                    iPeopleNums = iPeopleNums + desk.people_nums.Value;
                    amt = amt + desk.order_amt.Value;

                    //主桌台点单
                    if (posSale?.deskStatus != null && posSale.deskStatus.desk_status == "BB")
                    {
                        if (desk_status == 0)
                            desk_status = 1;
                    }
                    else if (posSale?.master != null)
                    {
                        if (desk_status != 2)
                            desk_status = 2;
                    }

                    // Adds each target master's amounts into the totals. These totals replace the
                    // main master's amounts or fill a new master.
                    if (posSale?.master != null)
                    {
                        oldOrg_amt += posSale.master.org_amt.Value;
                        oldReal_amt += posSale.master.real_amt.Value;
                        oldpay_amt += posSale.master.pay_amt.Value;
                        oldml_amt += posSale.master.ml_amt.Value;
                        oldfree_amt += posSale.master.free_amt.Value;
                    }
                    if (posSale != null)
                    {
                        if (posSale.details?.Count > 0)
                        {
                            foreach (pos_detail detail in posSale.details)
                            {
                                detail.sheet_no = condition.maindr.sheet_no;
                                int oldsheet_sort = detail.sheet_sort;
                                detail.sheet_sort = sheet_sort;
                                if (posSale != null)
                                {
                                    if (posSale.posTastes?.Count > 0)
                                    {
                                        // Tastes for the line are found by its old number and item
                                        // id. They are renumbered in place and collected; their
                                        // sheet number is set when the inserts are queued.
                                        List<pos_detailtaste> newposDetailtastes = posSale.posTastes.FindAll(p => p.sheet_sort == oldsheet_sort && p.item_id == detail.item_id).ToList();
                                        if (newposDetailtastes?.Count > 0)
                                        {
                                            newposDetailtastes.ForEach(p =>
                                            {
                                                p.sheet_sort = sheet_sort;
                                            });
                                            posDetailtastes.AddRange(newposDetailtastes);
                                        }
                                    }
                                }
                                if (reminderflows?.Count > 0)
                                {
                                    // Reminders for the line take the new line number and the main
                                    // sheet. The flow_id counter advances once per reminder, so
                                    // later set-item reminders get numbers after these.
                                    List<pos_reminder_flowParam> newPosReminderFlows = reminderflows.FindAll(p => p.item_id == detail.item_id && p.sheet_sort == oldsheet_sort).ToList();
                                    if (newPosReminderFlows?.Count > 0)
                                    {
                                        foreach (pos_reminder_flowParam reminder in newPosReminderFlows)
                                        {
                                            reminder.sheet_sort = sheet_sort;
                                            reminder.sheet_no = condition.maindr.sheet_no;
                                            posreminderflows.Add(reminder);
                                            flow_id++;
                                        }
                                    }
                                }
                                if (hcflows?.Count > 0)
                                {
                                    // Kitchen rows are matched by source sheet, item id and old
                                    // line number, then moved to the new number and the main
                                    // sheet. Each keeps its own flow_id for the insert.
                                    List<pos_hcflow> newhcflows = hcflows.FindAll(p => p.sheet_no == desk.sheet_no && p.item_id == detail.item_id && p.sheet_sort == oldsheet_sort).ToList();
                                    if (newhcflows?.Count > 0)
                                    {
                                        foreach (pos_hcflow newhcflow in newhcflows)
                                        {
                                            newhcflow.sheet_sort = sheet_sort;
                                            newhcflow.sheet_no = condition.maindr.sheet_no;
                                            posHcFlows.Add(newhcflow);
                                        }
                                    }
                                }
                                if (detail.posDetails?.Count > 0)
                                {
                                    // Set-item child rows take the parent's new line number. Their
                                    // child_sort and child_id are unchanged, and the child tastes,
                                    // reminders and hc rows below are found by those two values.
                                    foreach (pos_detailcs detailcs in detail.posDetails)
                                    {
                                        detailcs.sheet_sort = sheet_sort;
                                        posDetailcss.Add(detailcs);
                                        if (posSale != null)
                                        {
                                            if (posSale.posTastes?.Count > 0)
                                            {
                                                //做法信息
                                                List<pos_detailtaste> posTastes = posSale.posTastes.FindAll(p => p.sheet_sort == detailcs.child_sort && p.item_id == detailcs.child_id);
                                                if (posTastes?.Count > 0)
                                                {
                                                    posDetailtastes.AddRange(posTastes);
                                                }
                                            }
                                        }
                                        if (reminderflows?.Count > 0)
                                        {
                                            List<pos_reminder_flowParam> newPosReminderFlows = reminderflows.FindAll(p => p.item_id == detailcs.child_id && p.sheet_sort == detailcs.child_sort).ToList();
                                            if (newPosReminderFlows?.Count > 0)
                                            {
                                                foreach (pos_reminder_flowParam reminder in newPosReminderFlows)
                                                {
                                                    // Child reminders get fresh numbers from the running
                                                    // flow_id counter and the main sheet number.
                                                    reminder.flow_id = flow_id;
                                                    reminder.sheet_no = condition.maindr.sheet_no;
                                                    posreminderflows.Add(reminder);
                                                    flow_id++;
                                                }
                                            }
                                        }
                                        //划菜
                                        if (hcflows?.Count > 0)
                                        {
                                            List<pos_hcflow> newhcflows = hcflows.FindAll(p => p.sheet_no == desk.sheet_no && p.item_id == detailcs.child_id && p.sheet_sort == detailcs.child_sort).ToList();
                                            if (newhcflows?.Count > 0)
                                            {
                                                foreach (pos_hcflow newhcflow in newhcflows)
                                                {
                                                    // Child kitchen rows change only their sheet number.
                                                    // Their line number and flow_id stay as loaded.
                                                    newhcflow.sheet_no = condition.maindr.sheet_no;
                                                    posHcFlows.Add(newhcflow);
                                                }
                                            }
                                        }
                                    }
                                }
                                // sheet_sort advances once for each parent line, not for each
                                // child row.
                                posDetails.Add(detail);
                                sheet_sort++;
                            }
                        }
                    }
                }
                // Maps the decided state to the status text: 0 gives "BC", 1 gives "BB", 2 gives
                // "FC".
                string status = "BC";
                if (desk_status == 1)
                {
                    status = "BB";
                }
                else if (desk_status == 2)
                {
                    //判断状态
                    status = "FC";
                }
                //修改主桌台状态
                bi_deskroom_statusParam needMainDr = new bi_deskroom_statusParam()
                {
                    sheet_no = condition.maindr.sheet_no,
                    softid = condition.maindr.softid,
                    dr_no = condition.maindr.dr_no,
                    sign_time = condition.maindr.sign_time,
                    man_nums = iPeopleNums,
                    oper_id = condition.maindr.oper_id,
                    desk_status = status,
                    order_amt = amt,
                    main_flag = "0",
                    earnest_amt = earnest_amt
                };
                // Update1 returns a command instead of running it. This and every Manager call
                // below only queue work into cmdInfos for the final transaction, and a null
                // command is skipped.
                CommandInfo command = Manager.DeskRoomStatusManager.Update1(needMainDr);
                if (command != null)
                {
                    cmdInfos.Add(command);
                }
                // With no master on the main sheet, a new one is built from the totals. It has
                // fixed codes sheet_type "11" and sale and pay status "00", and oper_txt is
                // formatted as yyyyMMdd.
                if (mainsale.master == null)
                {
                    DateTime dtnow = DateTime.Now;
                    mainsale.master = new pos_master()
                    {
                        softid = softid,
                        sheet_no = condition.maindr.sheet_no,
                        sheet_type = "11",
                        branch_jg = condition.maindr.branch_jg,
                        oper_date = dtnow,
                        oper_txt = dtnow.ToString("yyyyMMdd"),
                        oper_id = condition.maindr.oper_id,
                        jh_no = condition.maindr.jh_no,
                        org_amt = oldOrg_amt,
                        real_amt = oldReal_amt,
                        pay_amt = oldpay_amt,
                        ml_amt = oldml_amt,
                        free_amt = oldfree_amt,
                        dr_no = condition.maindr.dr_no,
                        appr_flag = "0",
                        pos_memo = "",
                        pos_frm = "PC",
                        jxc_date = GetJxcDate(softid, dtnow),
                        jxc_time = dtnow.ToString("yyyy-MM-dd HH:mm:ss").Split(' ')[1],
                        sign_time = JsonHelp.GetTimeStamp(),
                        sect_no = condition.maindr.sect_no,
                        sale_type = "00",
                        pay_status = "00",
                        service_amt = 0,
                        service_man = condition.maindr.oper_id,
                    };
                }
                else
                {
                    // An existing master keeps its other fields. Only the five totals are replaced
                    // by the summed values, and pos_memo is cleared.
                    mainsale.master.org_amt = oldOrg_amt;
                    mainsale.master.real_amt = oldReal_amt;
                    mainsale.master.pay_amt = oldpay_amt;
                    mainsale.master.ml_amt = oldml_amt;
                    mainsale.master.free_amt = oldfree_amt;
                    mainsale.master.pos_memo = "";
                }
                // The master command is queued after the status update and before the detail
                // inserts.
                command = Manager.MasterManager.AddOrUpdatePayDeskAmt(mainsale.master);
                if (command != null)
                {
                    cmdInfos.Add(command);
                }
                // Each moved line is inserted under the main sheet with its new number. Its old
                // copy was queued for deletion by BackAndClear earlier in the same list.
                if (posDetails.Count > 0)
                {
                    foreach (pos_detail detail in posDetails)
                    {
                        detail.sheet_no = condition.maindr.sheet_no;
                        command = Manager.DetailManager.Add(detail, detail.sheet_sort);
                        if (command != null)
                        {
                            cmdInfos.Add(command);
                        }
                    }
                }
                if (posDetailcss.Count > 0)
                {
                    foreach (pos_detailcs detailcs in posDetailcss)
                    {
                        detailcs.sheet_no = condition.maindr.sheet_no;
                        command = Manager.DetailcsManager.Add(detailcs);
                        if (command != null)
                        {
                            cmdInfos.Add(command);
                        }
                    }
                }
                if (posDetailtastes.Count > 0)
                {
                    foreach (pos_detailtaste detailtaste in posDetailtastes)
                    {
                        detailtaste.sheet_no = condition.maindr.sheet_no;
                        command = Manager.DetailtasteManager.Add(detailtaste);
                        if (command != null)
                        {
                            cmdInfos.Add(command);
                        }
                    }
                }
                if (posreminderflows.Count > 0)
                {
                    foreach (pos_reminder_flowParam reminder in posreminderflows)
                    {
                        // Each reminder is inserted with the flow_id it carries at this point.
                        command = Manager.ReminderFlow.Add(reminder, reminder.flow_id);
                        if (command != null)
                        {
                            cmdInfos.Add(command);
                        }
                    }
                }
                //划菜插入
                if (posHcFlows?.Count > 0)
                {
                    foreach (pos_hcflow hcflow in posHcFlows)
                    {
                        // flow_id.Value throws when a kitchen row has no flow_id. The catch then
                        // returns false and nothing is executed.
                        command = Manager.HCManager.Add(hcflow, hcflow.flow_id.Value);
                        if (command != null)
                        {
                            cmdInfos.Add(command);
                        }
                    }
                }
                // Runs the backups, deletes, status update, master and inserts in one transaction.
                // Returns true when ExecuteSqlTran reports a positive count.
                result = DBHelperMySQL.ExecuteSqlTran(cmdInfos) > 0 ? true : false;
            }
            catch (Exception ex)
            {
                // The exception message goes back to the caller in err, and the exception is
                // logged.
                err = ex.Message;
                Log.WriteLog(GetType(), ex);
            }
            return result;
        }
        /// <summary>
        /// Same merge as UnionMoreDeskToOne, but built around condition.maindr.UniondeskSheetNo.
        /// The main sale is loaded from that sheet and moved lines are written under it, while the
        /// status row and a newly built master still use maindr.sheet_no. Backups come from
        /// BackAndClear_bak over the main desk and the targets, flow_id always starts at 1, and the
        /// master is queued with MasterManager.Add1.
        /// </summary>
        public bool UnionMoreDeskToOne_Bak(DeskParam condition, out string err)
        {
            bool result = false;
            err = string.Empty;
            int iPeopleNums;
            decimal earnest_amt = 0, amt;
            List<pos_detail> posDetails;
            List<pos_detailcs> posDetailcss;
            List<pos_detailtaste> posDetailtastes;
            List<pos_reminder_flowParam> posreminderflows;
            List<pos_hcflow> posHcFlows;
            int sheet_sort = 1;
            int flow_id;
            int softid;
            string branchJg;
            string mainSheetNo;
            //变量存储合单后的值
            decimal oldOrg_amt, oldReal_amt, oldpay_amt, oldml_amt, oldfree_amt;
            try
            {
                softid = condition.maindr.softid;
                branchJg = condition.maindr.branch_jg;
                mainSheetNo = condition.maindr.UniondeskSheetNo;
                //所有桌台
                List<bi_deskroom_statusParam> deskLst = new List<bi_deskroom_statusParam>();
                deskLst.Add(condition.maindr);
                deskLst.AddRange(condition.targetdr);//获得全部桌台不包含主桌台
                /*备份当前桌台以前并桌信息*/
                List<CommandInfo> cmdInfos = BackAndClear_bak(softid, branchJg, deskLst, mainSheetNo);
                // The main sale is read from the group sheet rather than from maindr.sheet_no. A
                // null result ends the call with false and an empty err.
                PosSaleParam mainsale = dps.GetSale(condition.maindr.softid, mainSheetNo);
                if (mainsale == null)
                {
                    return false;
                }
                //主桌台数据
                earnest_amt += Convert.ToDecimal(mainsale.deskStatus?.earnest_amt);
                PosSaleParam posSale = null;
                int desk_status = 0;
                iPeopleNums = condition.maindr.people_nums.Value;
                amt = condition.maindr.order_amt.Value;
                oldOrg_amt = 0;
                oldReal_amt = 0;
                oldpay_amt = 0;
                oldml_amt = 0;
                oldfree_amt = 0;
                if (mainsale.master != null)
                {
                    oldOrg_amt = mainsale.master.org_amt.Value;
                    oldReal_amt = mainsale.master.real_amt.Value;
                    oldpay_amt = mainsale.master.pay_amt.Value;
                    oldml_amt = mainsale.master.ml_amt.Value;
                    oldfree_amt = mainsale.master.free_amt.Value;
                }
                posDetails = new List<pos_detail>();
                if (mainsale.details?.Count > 0)
                {
                    sheet_sort = (int)(mainsale.details.Max(p => p.sheet_sort)) + 1;
                }
                posDetailcss = new List<pos_detailcs>();
                posDetailtastes = new List<pos_detailtaste>();
                // No main-sheet reminders are read here, so child reminders are numbered from 1.
                flow_id = 1;
                posreminderflows = new List<pos_reminder_flowParam>();
                posHcFlows = new List<pos_hcflow>();
                foreach (bi_deskroom_statusParam desk in condition.targetdr)
                {
                    posSale = dps.GetSale(desk.softid, desk.sheet_no);
                    List<pos_reminder_flowParam> reminderflows = Manager.ReminderFlow.GetLst(softid, branchJg, desk.sheet_no);//提醒档条
                    List<pos_hcflow> hcflows = Manager.HCManager.GetLst(softid, desk.sheet_no);//划菜档条
                    earnest_amt += Convert.ToDecimal(desk.earnest_amt);
                    iPeopleNums = iPeopleNums + desk.people_nums.Value;
                    amt = amt + desk.order_amt.Value;
                    //主桌台点单
                    if (posSale?.deskStatus != null && posSale.deskStatus.desk_status == "BB")
                    {
                        if (desk_status == 0)
                            desk_status = 1;
                    }
                    else if (posSale?.master != null)
                    {
                        if (desk_status != 2)
                            desk_status = 2;
                    }
                    if (posSale?.master != null)
                    {
                        oldOrg_amt += posSale.master.org_amt.Value;
                        oldReal_amt += posSale.master.real_amt.Value;
                        oldpay_amt += posSale.master.pay_amt.Value;
                        oldml_amt += posSale.master.ml_amt.Value;
                        oldfree_amt += posSale.master.free_amt.Value;
                    }
                    if (posSale != null)
                    {
                        if (posSale.details?.Count > 0)
                        {
                            foreach (pos_detail detail in posSale.details)
                            {
                                // Target lines are moved under mainSheetNo, which is the sheet
                                // BackAndClear_bak leaves in place.
                                detail.sheet_no = mainSheetNo;
                                int oldsheet_sort = detail.sheet_sort;
                                detail.sheet_sort = sheet_sort;
                                if (posSale != null)
                                {
                                    if (posSale.posTastes?.Count > 0)
                                    {
                                        //做法方式
                                        List<pos_detailtaste> newposDetailtastes = posSale.posTastes.FindAll(p => p.sheet_sort == oldsheet_sort && p.item_id == detail.item_id).ToList();
                                        if (newposDetailtastes?.Count > 0)
                                        {
                                            newposDetailtastes.ForEach(p =>
                                            {
                                                p.sheet_sort = sheet_sort;
                                            });
                                            posDetailtastes.AddRange(newposDetailtastes);
                                        }
                                    }
                                }
                                if (reminderflows?.Count > 0)
                                {
                                    List<pos_reminder_flowParam> newPosReminderFlows = reminderflows.FindAll(p => p.item_id == detail.item_id && p.sheet_sort == oldsheet_sort).ToList();
                                    if (newPosReminderFlows?.Count > 0)
                                    {
                                        foreach (pos_reminder_flowParam reminder in newPosReminderFlows)
                                        {
                                            reminder.sheet_sort = sheet_sort;
                                            reminder.sheet_no = mainSheetNo;
                                            posreminderflows.Add(reminder);
                                            flow_id++;
                                        }
                                    }
                                }
                                if (hcflows?.Count > 0)
                                {
                                    List<pos_hcflow> newhcflows = hcflows.FindAll(p => p.sheet_no == desk.sheet_no && p.item_id == detail.item_id && p.sheet_sort == oldsheet_sort).ToList();
                                    if (newhcflows?.Count > 0)
                                    {
                                        foreach (pos_hcflow newhcflow in newhcflows)
                                        {
                                            newhcflow.sheet_sort = sheet_sort;
                                            newhcflow.sheet_no = mainSheetNo;
                                            posHcFlows.Add(newhcflow);
                                        }
                                    }
                                }
                                if (detail.posDetails?.Count > 0)
                                {
                                    foreach (pos_detailcs detailcs in detail.posDetails)
                                    {
                                        detailcs.sheet_sort = sheet_sort;
                                        posDetailcss.Add(detailcs);
                                        if (posSale != null)
                                        {
                                            if (posSale.posTastes?.Count > 0)
                                            {
                                                //做法信息
                                                List<pos_detailtaste> posTastes = posSale.posTastes.FindAll(p => p.sheet_sort == detailcs.child_sort && p.item_id == detailcs.child_id);
                                                if (posTastes?.Count > 0)
                                                {
                                                    posDetailtastes.AddRange(posTastes);
                                                }
                                            }
                                        }
                                        if (reminderflows?.Count > 0)
                                        {
                                            List<pos_reminder_flowParam> newPosReminderFlows = reminderflows.FindAll(p => p.item_id == detailcs.child_id && p.sheet_sort == detailcs.child_sort).ToList();
                                            if (newPosReminderFlows?.Count > 0)
                                            {
                                                foreach (pos_reminder_flowParam reminder in newPosReminderFlows)
                                                {
                                                    reminder.flow_id = flow_id;
                                                    reminder.sheet_no = mainSheetNo;
                                                    posreminderflows.Add(reminder);
                                                    flow_id++;
                                                }
                                            }
                                        }
                                        if (hcflows?.Count > 0)
                                        {
                                            List<pos_hcflow> newhcflows = hcflows.FindAll(p => p.sheet_no == desk.sheet_no && p.item_id == detailcs.child_id && p.sheet_sort == detailcs.child_sort).ToList();
                                            if (newhcflows?.Count > 0)
                                            {
                                                foreach (pos_hcflow newhcflow in newhcflows)
                                                {
                                                    newhcflow.sheet_no = mainSheetNo;
                                                    posHcFlows.Add(newhcflow);
                                                }
                                            }
                                        }
                                    }
                                }
                                posDetails.Add(detail);
                                sheet_sort++;
                            }
                        }
                    }
                }
                string status = "BC";
                if (desk_status == 1)
                {
                    status = "BB";
                }
                else if (desk_status == 2)
                {
                    //判断状态
                    status = "FC";
                }
                //修改主桌台状态
                bi_deskroom_statusParam needMainDr = new bi_deskroom_statusParam()
                {
                    sheet_no = condition.maindr.sheet_no,
                    softid = condition.maindr.softid,
                    dr_no = condition.maindr.dr_no,
                    sign_time = condition.maindr.sign_time,
                    man_nums = iPeopleNums,
                    oper_id = condition.maindr.oper_id,
                    desk_status = status,
                    order_amt = amt,
                    main_flag = "0",
                    earnest_amt = earnest_amt
                };
                CommandInfo command = Manager.DeskRoomStatusManager.Update1(needMainDr);
                if (command != null)
                {
                    cmdInfos.Add(command);
                }
                if (mainsale.master == null)
                {
                    DateTime dtnow = DateTime.Now;
                    mainsale.master = new pos_master()
                    {
                        softid = softid,
                        sheet_no = condition.maindr.sheet_no,
                        sheet_type = "11",
                        branch_jg = condition.maindr.branch_jg,
                        oper_date = dtnow,
                        oper_txt = dtnow.ToString("yyyyMMdd"),
                        oper_id = condition.maindr.oper_id,
                        jh_no = condition.maindr.jh_no,
                        org_amt = oldOrg_amt,
                        real_amt = oldReal_amt,
                        pay_amt = oldpay_amt,
                        ml_amt = oldml_amt,
                        free_amt = oldfree_amt,
                        dr_no = condition.maindr.dr_no,
                        appr_flag = "0",
                        pos_memo = "",
                        pos_frm = "PC",
                        jxc_date = GetJxcDate(softid, dtnow),
                        jxc_time = dtnow.ToString("yyyy-MM-dd HH:mm:ss").Split(' ')[1],
                        sign_time = JsonHelp.GetTimeStamp(),
                        sect_no = condition.maindr.sect_no,
                        sale_type = "00",
                        pay_status = "00",
                        service_amt = 0,
                        service_man = condition.maindr.oper_id,
                    };
                }
                else
                {
                    mainsale.master.org_amt = oldOrg_amt;
                    mainsale.master.real_amt = oldReal_amt;
                    mainsale.master.pay_amt = oldpay_amt;
                    mainsale.master.ml_amt = oldml_amt;
                    mainsale.master.free_amt = oldfree_amt;
                    mainsale.master.pos_memo = "";
                }
                // Add1 queues the master. BackAndClear_bak has already queued the deletion of
                // every desk's master row, including the dest sheet's.
                command = Manager.MasterManager.Add1(mainsale.master);
                if (command != null)
                {
                    cmdInfos.Add(command);
                }
                if (posDetails.Count > 0)
                {
                    foreach (pos_detail detail in posDetails)
                    {
                        // The moved lines are inserted under mainSheetNo, whose existing detail
                        // rows BackAndClear_bak did not delete.
                        detail.sheet_no = mainSheetNo;
                        command = Manager.DetailManager.Add(detail, detail.sheet_sort);
                        if (command != null)
                        {
                            cmdInfos.Add(command);
                        }
                    }
                }
                if (posDetailcss.Count > 0)
                {
                    foreach (pos_detailcs detailcs in posDetailcss)
                    {
                        detailcs.sheet_no = mainSheetNo;
                        command = Manager.DetailcsManager.Add(detailcs);
                        if (command != null)
                        {
                            cmdInfos.Add(command);
                        }
                    }
                }
                if (posDetailtastes.Count > 0)
                {
                    foreach (pos_detailtaste detailtaste in posDetailtastes)
                    {
                        detailtaste.sheet_no = mainSheetNo;
                        command = Manager.DetailtasteManager.Add(detailtaste);
                        if (command != null)
                        {
                            cmdInfos.Add(command);
                        }
                    }
                }
                if (posreminderflows.Count > 0)
                {
                    foreach (pos_reminder_flowParam reminder in posreminderflows)
                    {
                        command = Manager.ReminderFlow.Add(reminder, reminder.flow_id);
                        if (command != null)
                        {
                            cmdInfos.Add(command);
                        }
                    }
                }
                //划菜插入
                if (posHcFlows?.Count > 0)
                {
                    foreach (pos_hcflow hcflow in posHcFlows)
                    {
                        command = Manager.HCManager.Add(hcflow, hcflow.flow_id.Value);
                        if (command != null)
                        {
                            cmdInfos.Add(command);
                        }
                    }
                }
                result = DBHelperMySQL.ExecuteSqlTran(cmdInfos) > 0 ? true : false;
            }
            catch (Exception ex)
            {
                err = ex.Message;
                Log.WriteLog(GetType(), ex);
            }
            return result;
        }
        /// <summary>
        /// 获取营业日期打印处理后的营业日期
        /// </summary>
        public string GetJxcDate(int softid, DateTime time)
        {
            // Takes the clock part "HH:mm:ss" of the time so it can be compared, field by field,
            // with the cut-off time.
            string tnow = time.ToString("yyyy-MM-dd HH:mm:ss").Split(' ')[1];
            //是否需要进行日结时间的判定
            string sectTime = Manager.SectInfo.GetSectTime(softid);
            if (!string.IsNullOrWhiteSpace(sectTime))
            {
                string[] tnows = tnow.Split(':');
                string[] sectTimes = sectTime.Split(':');
                // Both strings need at least hours, minutes and seconds. If either has fewer
                // parts, the date is not shifted.
                if (tnows.Length >= 3 && sectTimes.Length >= 3)
                {
                    int h = tnows[0].ToIntEx();
                    int m = tnows[1].ToIntEx();
                    int s = tnows[2].ToIntEx();

                    int sh = sectTimes[0].ToIntEx();
                    int sm = sectTimes[1].ToIntEx();
                    int ss = sectTimes[2].ToIntEx();
                    // A time before the cut-off counts as the previous business day. Example: with
                    // a cut-off of 05:00:00, a time of 03:10:00 moves back one day, while 05:00:00
                    // exactly keeps its own day.
                    if (h < sh)
                    {
                        time = time.AddDays(-1);
                    }
                    else if (h == sh && m < sm)
                    {
                        time = time.AddDays(-1);
                    }
                    else if (h == sh && m == sm && s < ss)
                    {
                        time = time.AddDays(-1);
                    }
                }
            }
            // Returns only the "yyyy-MM-dd" part of the formatted, possibly shifted, time.
            return time.ToString("yyyy-MM-dd HH:mm:ss").Split(' ')[0];
        }
        /// <summary>
        /// 获取关联的桌台信息
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        private List<bi_deskroom_statusParam> GetBeforeDrNo(bi_deskroom_statusParam model)
        {
            string condition = string.Empty;

            try
            {
                // Desks are matched by their own number, so each status row appears once. The
                // whole group is selected by the shared unionsheetno.
                string sql = string.Format("select bs.*,dr.dr_name from bi_deskroom_status bs join bi_deskroom dr on bs.softid=dr.softid and bs.branch_jg=dr.branch_jg and bs.dr_no=dr.dr_no where bs.softid={0} and bs.unionsheetno='{1}' ", model.softid, EscapeSql(model.UniondeskSheetNo));
                DataTable dt = DBHelperMySQL.QueryTable(sql);
                // model.UniondeskSheetNo must be set, or no row matches. The inner join also drops
                // status rows that have no matching bi_deskroom row.
                return ToModel(dt);
            }
            catch (Exception ex)
            {
                // Passed on to BackAndClear, which logs it and passes it on again, so the merge
                // aborts before anything is queued for execution.
                throw ex;
            }
        }
        /// <summary>
        /// Finds the group from a sheet number instead of a stored group sheet. It reads
        /// unionsheetno from the status row of model.sheet_no and returns an empty list when that
        /// is blank. Otherwise it returns every status row, with desk name, that shares it. Errors
        /// are passed on to the caller.
        /// </summary>
        private List<bi_deskroom_statusParam> GetBeforeDrNo_bak(bi_deskroom_statusParam model)
        {
            string condition = string.Empty;

            try
            {
                // Filters by softid and sheet only, so the first status row with that sheet
                // decides the group.
                string sql = string.Format("select unionsheetno from bi_deskroom_status where softid={0} and sheet_no='{1}'", model.softid, EscapeSql(model.sheet_no));
                string strUniondeskSheetNo = DBHelperMySQL.GetSingle(sql).ToStringEx();
                strUniondeskSheetNo = string.IsNullOrEmpty(strUniondeskSheetNo) ? "" : strUniondeskSheetNo.Trim();
                if (strUniondeskSheetNo == "")
                {
                    return new List<bi_deskroom_statusParam>();
                }
                DataTable dt = DBHelperMySQL.QueryTable(string.Format("select bs.*,dr.dr_name from bi_deskroom_status bs join bi_deskroom dr on bs.softid=dr.softid and bs.branch_jg=dr.branch_jg and bs.dr_no=dr.dr_no  where bs.softid={0} and bs.unionsheetno='{1}' ", model.softid, EscapeSql(strUniondeskSheetNo)));
                return ToModel(dt);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// 单据数据备份+清空数据
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="branch_jg"></param>
        /// <param name="mainDr"></param>
        /// <param name="targetDr"></param>
        private List<CommandInfo> BackAndClear(int softid, string branch_jg, bi_deskroom_statusParam mainDr, List<bi_deskroom_statusParam> targetDr)
        {
            List<CommandInfo> cmdLst = new List<CommandInfo>();
            StringBuilder sql = new StringBuilder();
            // Tags each group member's backup and trail rows with its own number, counting 1, 2, 3
            // and so on in member order. ReUnionMoreDeskToOne later finds a sheet's backup rows
            // again through the flowid on its trail row.
            int flowid = 1;
            try
            {
                MySqlParameter[] myParaments = null;
                //先判断当前桌台是不是被并桌中，如果是返回关联的桌台
                List<bi_deskroom_statusParam> beforeMaindr = GetBeforeDrNo(mainDr);
                List<string> sheetNos = new List<string>();
                sheetNos.Add(mainDr.sheet_no);
                sheetNos.AddRange(targetDr.Select(p => p.sheet_no));
                string maindr = string.Empty, sheet_no = string.Empty;
                sql = new StringBuilder();
                // Queues the removal of the main sheet's old trail rows, so the trail written in
                // the loop is the only one left under the main sheet.
                sql.Append("delete from uniondeskflow where sheetno='" + EscapeSql(mainDr.sheet_no) + "' ");
                cmdLst.Add(new CommandInfo(null, sql.ToStringEx()));
                foreach (bi_deskroom_statusParam dr in beforeMaindr)
                {
                    maindr = dr.dr_no;
                    sheet_no = dr.sheet_no;
                    // A new parameter array is built for each member and shared by every queued
                    // command for that member. flowid reaches the SQL through string formatting.
                    myParaments = new MySqlParameter[4];
                    myParaments[0] = new MySqlParameter("@softid", MySqlDbType.Int32, 4);
                    myParaments[1] = new MySqlParameter("@branch_jg", MySqlDbType.VarChar, 4);
                    myParaments[2] = new MySqlParameter("@flowid", MySqlDbType.Int32, 4);
                    myParaments[3] = new MySqlParameter("@sheet_no", MySqlDbType.VarChar, 20);

                    myParaments[0].Value = softid;
                    myParaments[1].Value = branch_jg;
                    myParaments[2].Value = flowid;
                    myParaments[3].Value = sheet_no;
                    sql = new StringBuilder();
                    sql.Append("delete from bi_deskroom_status_unionbak where softid=@softid and branch_jg=@branch_jg and sheet_no=@sheet_no ");
                    // These deletes of old backup rows run at once, outside the transaction being
                    // built. Earlier backups of the sheet are gone even if the queued commands
                    // later fail.
                    DBHelperMySQL.ExecuteSql(sql.ToStringEx(), myParaments);
                    sql = new StringBuilder();
                    sql.Append("insert into bi_deskroom_status_unionbak ");
                    sql.Append("(flowid,softid,desk_date,branch_jg,sect_no,dr_no,desk_status,woman_nums,child_nums,man_nums,order_amt,oper_id,people_nums,open_time,come_time,dr_memo,sheet_no,maindr_no,dr_lock,main_flag,sign_time,earnest_amt,unionsheetno,uniondeskdeskdrno,uniondeskdeskdrname) ");
                    sql.Append(string.Format(" select {0} as flowid,softid,desk_date,branch_jg,sect_no,dr_no,desk_status,woman_nums,child_nums,man_nums,order_amt,oper_id,people_nums,open_time,come_time,dr_memo,sheet_no,maindr_no,dr_lock,main_flag,sign_time,earnest_amt,unionsheetno,uniondeskdeskdrno,uniondeskdeskdrname ", flowid));
                    sql.Append(" from bi_deskroom_status ");
                    sql.Append(" where softid=@softid and branch_jg=@branch_jg and sheet_no=@sheet_no");
                    cmdLst.Add(new CommandInfo(myParaments, sql.ToStringEx()));
                    // A member that is neither the main sheet nor a target is released with
                    // main_flag '0' but kept. Example: with an old group A, B and C, merging A
                    // with D resets B and C.
                    string needClear = sheetNos.Find(p => p == sheet_no);
                    needClear = string.IsNullOrEmpty(needClear) ? "" : needClear.Trim();
                    if (needClear == "")
                    {
                        sql = new StringBuilder();
                        sql.Append("update bi_deskroom_status set main_flag='0' where softid=@softid and branch_jg=@branch_jg and sheet_no=@sheet_no ");
                        cmdLst.Add(new CommandInfo(myParaments, sql.ToStringEx()));
                    }
                    sql = new StringBuilder();
                    // The same pattern repeats for each table: delete the old backup at once, then
                    // queue a copy of the current rows under this flowid.
                    sql.Append("delete from pos_master_unionbak where softid=@softid and sheet_no=@sheet_no ");
                    DBHelperMySQL.ExecuteSql(sql.ToStringEx(), myParaments);
                    sql = new StringBuilder();
                    sql.Append("insert into pos_master_unionbak ");
                    sql.Append("(flowid,softid,sheet_no,sheet_type,branch_jg,oper_date,oper_txt,deal_no,oper_id,jh_no,vip_no,org_amt,real_amt,pay_amt,ml_amt,ret_flag,appr_flag,pos_memo,dr_no,cust_name,cust_tel,cust_addr,sect_no,sale_type,pay_status,service_amt,service_man ,zk_man ,order_no,order_amt,free_amt,drsheet_no,pos_ver,ret_memo,pos_frm,jxc_date ,jxc_time ,settle_date,discount ,order_type,tablet_no,sign_time,kc_dr_no,model) ");
                    sql.Append(string.Format("select {0} as flowid,softid,sheet_no,sheet_type,branch_jg,oper_date,oper_txt,deal_no,oper_id,jh_no,vip_no,org_amt,real_amt,pay_amt,ml_amt,ret_flag,appr_flag,pos_memo,dr_no,cust_name,cust_tel,cust_addr,sect_no,sale_type,pay_status,service_amt,service_man ,zk_man ,order_no,order_amt,free_amt,drsheet_no,pos_ver,ret_memo,pos_frm,jxc_date ,jxc_time ,settle_date,discount ,order_type,tablet_no,sign_time,kc_dr_no,model ", flowid));
                    sql.Append(" from  pos_master ");
                    sql.Append(" where softid=@softid and sheet_no=@sheet_no");
                    cmdLst.Add(new CommandInfo(myParaments, sql.ToStringEx()));
                    sql = new StringBuilder();
                    sql.Append("delete from pos_detail_unionbak where softid=@softid and sheet_no=@sheet_no ");
                    DBHelperMySQL.ExecuteSql(sql.ToStringEx(), myParaments);
                    sql = new StringBuilder();
                    sql.Append("insert into pos_detail_unionbak ");
                    sql.Append("(flowid,softid,sheet_no,sheet_sort,oper_date ,item_id,input_bar ,sell_way,unit_type,unit_no,unit_pack,sub_qty,org_prc,real_prc,org_amt,real_amt,spec_type,spec_sheet,vip_integral,sale_man,ml_amt,power_id,cost_prc,cost_amt,sale_memo,is_itemcs ,add_amt,dr_no,send_flag,send_time,send_man,cook_man,cookprn_flag,hasten_nums,hasten_time ,post_flag,post_time,tmpitem_flag,tmpitem_name,give_qty,orgsale_qty,ret_qty,org_sort,item_size,give_memo,dis_memo,ret_memo,branch_no,give_flag,order_man,selforder_flag,order_time,order_jh,discount,xl_flag,sign_time) ");
                    sql.Append(string.Format("  select {0} as flowid,softid,sheet_no,sheet_sort,oper_date ,item_id,input_bar ,sell_way,unit_type,unit_no,unit_pack,sub_qty,org_prc,real_prc,org_amt,real_amt,spec_type,spec_sheet,vip_integral,sale_man,ml_amt,power_id,cost_prc,cost_amt,sale_memo,is_itemcs ,add_amt,dr_no,send_flag,send_time,send_man,cook_man,cookprn_flag,hasten_nums,hasten_time ,post_flag,post_time,tmpitem_flag,tmpitem_name,give_qty,orgsale_qty,ret_qty,org_sort,item_size,give_memo,dis_memo,ret_memo,branch_no,give_flag,order_man,selforder_flag,order_time,order_jh,discount,xl_flag,sign_time ", flowid));
                    sql.Append(" from  pos_detail ");
                    sql.Append(" where softid=@softid and sheet_no=@sheet_no ");
                    cmdLst.Add(new CommandInfo(myParaments, sql.ToStringEx()));
                    sql = new StringBuilder();
                    sql.Append("delete from pos_detailcs_unionbak where softid=@softid and sheet_no=@sheet_no ");
                    DBHelperMySQL.ExecuteSql(sql.ToStringEx(), myParaments);
                    sql = new StringBuilder();
                    sql.Append("insert into pos_detailcs_unionbak ");
                    sql.Append("(flowid,softid,sheet_no,sheet_sort,child_id,cs_qty,cost_prc,add_range ,child_sort,org_range,post_flag,post_time,diffPrc) ");
                    sql.Append(string.Format(" select {0} as flowid,softid,sheet_no,sheet_sort,child_id,cs_qty,cost_prc,add_range ,child_sort,org_range,post_flag,post_time,diffPrc ", flowid));
                    sql.Append(" from  pos_detailcs ");
                    sql.Append(" where softid=@softid and sheet_no=@sheet_no ");
                    cmdLst.Add(new CommandInfo(myParaments, sql.ToStringEx()));
                    sql = new StringBuilder();
                    sql.Append("delete from pos_detailtaste_unionbak where softid=@softid and sheet_no=@sheet_no ");
                    DBHelperMySQL.ExecuteSql(sql.ToStringEx(), myParaments);
                    sql = new StringBuilder();
                    sql.Append("insert into pos_detailtaste_unionbak ");
                    sql.Append("( flowid ,softid ,sheet_no,sheet_sort,taste_no,item_id,teste_txt,add_range,org_range,sign_time) ");
                    sql.Append(string.Format(" select {0} as flowid,softid ,sheet_no,sheet_sort,taste_no,item_id,teste_txt,add_range,org_range,sign_time ", flowid));
                    sql.Append(" from  pos_detailtaste ");
                    sql.Append(" where softid=@softid and sheet_no=@sheet_no ");
                    cmdLst.Add(new CommandInfo(myParaments, sql.ToStringEx()));
                    sql = new StringBuilder();
                    // Reminder backups are matched on branch_no, which is filled from the
                    // @branch_jg parameter.
                    sql.Append("delete from pos_reminder_flow_unionbak where softid=@softid and branch_no=@branch_jg and sheet_no=@sheet_no ");
                    DBHelperMySQL.ExecuteSql(sql.ToStringEx(), myParaments);
                    sql = new StringBuilder();
                    sql.Append("insert into pos_reminder_flow_unionbak ");
                    sql.Append("(flowid,softid,flow_id,sheet_no,item_id,dr_no,branch_no,oper_type,oper_id,oper_date,sheet_sort)");
                    sql.Append(string.Format("  select {0} as flowid,softid,flow_id,sheet_no,item_id,dr_no,branch_no,oper_type,oper_id,oper_date,sheet_sort", flowid));
                    sql.Append(" from  pos_reminder_flow ");
                    sql.Append(" where softid=@softid and branch_no=@branch_jg and sheet_no=@sheet_no ");
                    cmdLst.Add(new CommandInfo(myParaments, sql.ToStringEx()));
                    //划菜档条
                    sql = new StringBuilder();
                    // Kitchen-row backups and copies are matched by sheet number alone, with no
                    // softid or branch filter.
                    sql.Append("delete from pos_hcflow_unionbak where sheet_no=@sheet_no ");
                    DBHelperMySQL.ExecuteSql(sql.ToStringEx(), myParaments);
                    sql = new StringBuilder();
                    sql.Append("insert into pos_hcflow_unionbak ");
                    sql.Append("(flowid,cb_no ,hc_no,po_time,jh_no,flow_id ,sheet_no ,sheet_sort,dr_no,item_id ,sub_qty,teste_txt,hasten_time,hasten_nums,hc_time,hc_oper ,hc_status,cook_status,man_nums,tmpitem_name,hc_qty,item_memo,item_size)");
                    sql.Append(string.Format("select {0} as flowid,cb_no ,hc_no,po_time,jh_no,flow_id ,sheet_no ,sheet_sort,dr_no,item_id ,sub_qty,teste_txt,hasten_time,hasten_nums,hc_time,hc_oper ,hc_status,cook_status,man_nums,tmpitem_name,hc_qty,item_memo,item_size ", flowid));
                    sql.Append(" from  pos_hcflow ");
                    sql.Append("  where sheet_no=@sheet_no ");
                    cmdLst.Add(new CommandInfo(myParaments, sql.ToStringEx()));
                    //并桌轨迹流水记录
                    sql = new StringBuilder();
                    // Trail row: the member's sheet is the source, and the main sheet is written
                    // as both dest and owner. ReUnionMoreDeskToOne finds members through sheetno
                    // and sourcesheetno.
                    sql.Append("insert into uniondeskflow ");
                    sql.Append("(");
                    sql.Append("softid,branch_jg,flowid,sourcesheetno,destsheetno,sheetno,workdate");
                    sql.Append(")");
                    sql.Append(" values( ");
                    sql.Append(string.Format(" {0},'{1}',{2},'{3}','{4}','{5}',now() ", softid, EscapeSql(branch_jg), flowid, EscapeSql(sheet_no), EscapeSql(mainDr.sheet_no), EscapeSql(mainDr.sheet_no)));
                    sql.Append(" ) ");
                    cmdLst.Add(new CommandInfo(null, sql.ToStringEx()));
                    // Example: members A and B get flowid 1 and 2 on their backup rows and trail
                    // rows.
                    flowid++;
                }
                sql = new StringBuilder();
                // The main desk's status row is reset to main_flag '0' before the caller's Update1
                // rewrites it.
                sql.Append(string.Format("update bi_deskroom_status set main_flag='0' where softid={0} and branch_jg='{1}' and sheet_no='{2}' ", softid, EscapeSql(branch_jg), EscapeSql(mainDr.sheet_no)));
                cmdLst.Add(new CommandInfo(null, sql.ToStringEx()));
                // Every target's live rows are queued for deletion across all seven tables. The
                // caller re-inserts their lines under the main sheet later in the same list.
                foreach (bi_deskroom_statusParam dr in targetDr)
                {
                    sql = new StringBuilder();
                    sql.Append(string.Format("delete from bi_deskroom_status where softid={0} and branch_jg='{1}' and sheet_no='{2}' ", softid, EscapeSql(branch_jg), EscapeSql(dr.sheet_no)));
                    cmdLst.Add(new CommandInfo(null, sql.ToStringEx()));
                    sql = new StringBuilder();
                    sql.Append(string.Format("delete from pos_master where softid={0} and branch_jg='{1}' and sheet_no='{2}' ", softid, EscapeSql(branch_jg), EscapeSql(dr.sheet_no)));
                    cmdLst.Add(new CommandInfo(null, sql.ToStringEx()));
                    sql = new StringBuilder();
                    sql.Append(string.Format("delete from pos_detail where softid={0} and sheet_no='{1}' ", softid, EscapeSql(dr.sheet_no)));
                    cmdLst.Add(new CommandInfo(null, sql.ToStringEx()));
                    sql = new StringBuilder();
                    sql.Append(string.Format("delete from pos_detailcs where softid={0} and sheet_no='{1}' ", softid, EscapeSql(dr.sheet_no)));
                    cmdLst.Add(new CommandInfo(null, sql.ToStringEx()));
                    sql = new StringBuilder();
                    sql.Append(string.Format("delete from pos_detailtaste where softid={0}  and sheet_no='{1}' ", softid, EscapeSql(dr.sheet_no)));
                    cmdLst.Add(new CommandInfo(null, sql.ToStringEx()));
                    sql = new StringBuilder();
                    sql.Append("delete from pos_reminder_flow where sheet_no='" + EscapeSql(dr.sheet_no) + "' ");
                    cmdLst.Add(new CommandInfo(null, sql.ToStringEx()));
                    //删除划菜档条
                    sql = new StringBuilder();
                    sql.Append("delete from pos_hcflow where sheet_no='" + EscapeSql(dr.sheet_no) + "' ");
                    cmdLst.Add(new CommandInfo(null, sql.ToStringEx()));
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(GetType(), ex);
                // Logs and passes the exception on, so UnionMoreDeskToOne stops before running
                // anything.
                throw;
            }
            return cmdLst;
        }
        /// <summary>
        /// Backs up and clears the sheets for UnionMoreDeskToOne_Bak. Group members outside desks
        /// are backed up and reset to main_flag '0'. Then every desk in desks is backed up and its
        /// rows are queued for deletion, except those of destSheetNo. flowid stays 1 for every row
        /// here, and errors are only logged, so a partial command list can be returned.
        /// </summary>
        private List<CommandInfo> BackAndClear_bak(int softid, string branch_jg, List<bi_deskroom_statusParam> desks, string destSheetNo)
        {
            List<CommandInfo> cmdLst = new List<CommandInfo>();
            StringBuilder sql = new StringBuilder();
            int flowid = 1;
            try
            {
                MySqlParameter[] myParaments = null;
                //先判断当前桌台是不是被并桌中，如果是返回关联的桌台
                //删除当前主桌台
                List<bi_deskroom_statusParam> beforeMaindr = GetBeforeDrNo_bak(desks.FirstOrDefault());
                foreach (bi_deskroom_statusParam deskroom in beforeMaindr)
                {
                    // A member counts as one of the desks when both desk number and sheet match.
                    // Only members that do not are backed up and released.
                    if (desks.Find(p => p.dr_no == deskroom.dr_no && p.sheet_no == deskroom.sheet_no) == null)
                    {
                        //备份数据
                        myParaments = new MySqlParameter[4];
                        myParaments[0] = new MySqlParameter("@softid", MySqlDbType.Int32, 4);
                        myParaments[1] = new MySqlParameter("@branch_jg", MySqlDbType.VarChar, 4);
                        myParaments[2] = new MySqlParameter("@flowid", MySqlDbType.Int32, 4);
                        myParaments[3] = new MySqlParameter("@sheet_no", MySqlDbType.VarChar, 20);
                        myParaments[0].Value = softid;
                        myParaments[1].Value = branch_jg;
                        myParaments[2].Value = flowid;
                        myParaments[3].Value = deskroom.sheet_no;
                        sql = new StringBuilder();
                        sql.Append("delete from bi_deskroom_status_unionbak where softid=@softid and branch_jg=@branch_jg and sheet_no=@sheet_no ");
                        DBHelperMySQL.ExecuteSql(sql.ToStringEx(), myParaments);
                        sql = new StringBuilder();
                        sql.Append("insert into bi_deskroom_status_unionbak ");
                        sql.Append("(flowid,softid,desk_date,branch_jg,sect_no,dr_no,desk_status,woman_nums,child_nums,man_nums,order_amt,oper_id,people_nums,open_time,come_time,dr_memo,sheet_no,maindr_no,dr_lock,main_flag,sign_time,earnest_amt,unionsheetno,uniondeskdeskdrno,uniondeskdeskdrname) ");
                        sql.Append(string.Format(" select {0} as flowid,softid,desk_date,branch_jg,sect_no,dr_no,desk_status,woman_nums,child_nums,man_nums,order_amt,oper_id,people_nums,open_time,come_time,dr_memo,sheet_no,maindr_no,dr_lock,main_flag,sign_time,earnest_amt,unionsheetno,uniondeskdeskdrno,uniondeskdeskdrname ", flowid));
                        sql.Append(" from bi_deskroom_status ");
                        sql.Append(" where softid=@softid and branch_jg=@branch_jg and sheet_no=@sheet_no");
                        cmdLst.Add(new CommandInfo(myParaments, sql.ToStringEx()));

                        //更改桌台状态
                        sql = new StringBuilder();
                        // These outside members keep their rows and lose only their group flag.
                        sql.Append("update bi_deskroom_status set main_flag='0' where softid=@softid and branch_jg=@branch_jg and sheet_no=@sheet_no ");
                        cmdLst.Add(new CommandInfo(myParaments, sql.ToStringEx()));

                        //备份数据
                        sql = new StringBuilder();
                        sql.Append("delete from pos_master_unionbak where softid=@softid and sheet_no=@sheet_no ");
                        DBHelperMySQL.ExecuteSql(sql.ToStringEx(), myParaments);
                        sql = new StringBuilder();
                        sql.Append("insert into pos_master_unionbak ");
                        sql.Append("(flowid,softid,sheet_no,sheet_type,branch_jg,oper_date,oper_txt,deal_no,oper_id,jh_no,vip_no,org_amt,real_amt,pay_amt,ml_amt,ret_flag,appr_flag,pos_memo,dr_no,cust_name,cust_tel,cust_addr,sect_no,sale_type,pay_status,service_amt,service_man ,zk_man ,order_no,order_amt,free_amt,drsheet_no,pos_ver,ret_memo,pos_frm,jxc_date ,jxc_time ,settle_date,discount ,order_type,tablet_no,sign_time,kc_dr_no,model) ");
                        sql.Append(string.Format("select {0} as flowid,softid,sheet_no,sheet_type,branch_jg,oper_date,oper_txt,deal_no,oper_id,jh_no,vip_no,org_amt,real_amt,pay_amt,ml_amt,ret_flag,appr_flag,pos_memo,dr_no,cust_name,cust_tel,cust_addr,sect_no,sale_type,pay_status,service_amt,service_man ,zk_man ,order_no,order_amt,free_amt,drsheet_no,pos_ver,ret_memo,pos_frm,jxc_date ,jxc_time ,settle_date,discount ,order_type,tablet_no,sign_time,kc_dr_no,model ", flowid));
                        sql.Append(" from  pos_master ");
                        sql.Append(" where softid=@softid and sheet_no=@sheet_no");
                        cmdLst.Add(new CommandInfo(myParaments, sql.ToStringEx()));
                        sql = new StringBuilder();
                        sql.Append("delete from pos_detail_unionbak where softid=@softid and sheet_no=@sheet_no ");
                        DBHelperMySQL.ExecuteSql(sql.ToStringEx(), myParaments);
                        sql = new StringBuilder();
                        sql.Append("insert into pos_detail_unionbak ");
                        sql.Append("(flowid,softid,sheet_no,sheet_sort,oper_date ,item_id,input_bar ,sell_way,unit_type,unit_no,unit_pack,sub_qty,org_prc,real_prc,org_amt,real_amt,spec_type,spec_sheet,vip_integral,sale_man,ml_amt,power_id,cost_prc,cost_amt,sale_memo,is_itemcs ,add_amt,dr_no,send_flag,send_time,send_man,cook_man,cookprn_flag,hasten_nums,hasten_time ,post_flag,post_time,tmpitem_flag,tmpitem_name,give_qty,orgsale_qty,ret_qty,org_sort,item_size,give_memo,dis_memo,ret_memo,branch_no,give_flag,order_man,selforder_flag,order_time,order_jh,discount,xl_flag,sign_time) ");
                        sql.Append(string.Format("  select {0} as flowid,softid,sheet_no,sheet_sort,oper_date ,item_id,input_bar ,sell_way,unit_type,unit_no,unit_pack,sub_qty,org_prc,real_prc,org_amt,real_amt,spec_type,spec_sheet,vip_integral,sale_man,ml_amt,power_id,cost_prc,cost_amt,sale_memo,is_itemcs ,add_amt,dr_no,send_flag,send_time,send_man,cook_man,cookprn_flag,hasten_nums,hasten_time ,post_flag,post_time,tmpitem_flag,tmpitem_name,give_qty,orgsale_qty,ret_qty,org_sort,item_size,give_memo,dis_memo,ret_memo,branch_no,give_flag,order_man,selforder_flag,order_time,order_jh,discount,xl_flag,sign_time ", flowid));
                        sql.Append(" from  pos_detail ");
                        sql.Append(" where softid=@softid and sheet_no=@sheet_no ");
                        cmdLst.Add(new CommandInfo(myParaments, sql.ToStringEx()));
                        sql = new StringBuilder();
                        sql.Append("delete from pos_detailcs_unionbak where softid=@softid and sheet_no=@sheet_no ");
                        DBHelperMySQL.ExecuteSql(sql.ToStringEx(), myParaments);
                        sql = new StringBuilder();
                        sql.Append("insert into pos_detailcs_unionbak ");
                        sql.Append("(flowid,softid,sheet_no,sheet_sort,child_id,cs_qty,cost_prc,add_range ,child_sort,org_range,post_flag,post_time,diffPrc) ");
                        sql.Append(string.Format(" select {0} as flowid,softid,sheet_no,sheet_sort,child_id,cs_qty,cost_prc,add_range ,child_sort,org_range,post_flag,post_time,diffPrc ", flowid));
                        sql.Append(" from  pos_detailcs ");
                        sql.Append(" where softid=@softid and sheet_no=@sheet_no ");
                        cmdLst.Add(new CommandInfo(myParaments, sql.ToStringEx()));
                        sql = new StringBuilder();
                        sql.Append("delete from pos_detailtaste_unionbak where softid=@softid and sheet_no=@sheet_no ");
                        DBHelperMySQL.ExecuteSql(sql.ToStringEx(), myParaments);
                        sql = new StringBuilder();
                        sql.Append("insert into pos_detailtaste_unionbak ");
                        sql.Append("( flowid ,softid ,sheet_no,sheet_sort,taste_no,item_id,teste_txt,add_range,org_range,sign_time) ");
                        sql.Append(string.Format(" select {0} as flowid,softid ,sheet_no,sheet_sort,taste_no,item_id,teste_txt,add_range,org_range,sign_time ", flowid));
                        sql.Append(" from  pos_detailtaste ");
                        sql.Append(" where softid=@softid and sheet_no=@sheet_no ");
                        cmdLst.Add(new CommandInfo(myParaments, sql.ToStringEx()));
                        sql = new StringBuilder();
                        sql.Append("delete from pos_reminder_flow_unionbak where softid=@softid and branch_no=@branch_jg and sheet_no=@sheet_no ");
                        DBHelperMySQL.ExecuteSql(sql.ToStringEx(), myParaments);
                        sql = new StringBuilder();
                        sql.Append("insert into pos_reminder_flow_unionbak ");
                        sql.Append("(flowid,softid,flow_id,sheet_no,item_id,dr_no,branch_no,oper_type,oper_id,oper_date,sheet_sort)");
                        sql.Append(string.Format("  select {0} as flowid,softid,flow_id,sheet_no,item_id,dr_no,branch_no,oper_type,oper_id,oper_date,sheet_sort", flowid));
                        sql.Append(" from  pos_reminder_flow ");
                        sql.Append(" where softid=@softid and branch_no=@branch_jg and sheet_no=@sheet_no ");
                        cmdLst.Add(new CommandInfo(myParaments, sql.ToStringEx()));

                        //制作档条备份
                        sql = new StringBuilder();
                        sql.Append("delete from pos_hcflow_unionbak where sheet_no=@sheet_no ");
                        DBHelperMySQL.ExecuteSql(sql.ToStringEx(), myParaments);
                        sql = new StringBuilder();
                        sql.Append("insert into pos_hcflow_unionbak ");
                        sql.Append("(flowid,cb_no ,hc_no,po_time,jh_no,flow_id ,sheet_no ,sheet_sort,dr_no,item_id ,sub_qty,teste_txt,hasten_time,hasten_nums,hc_time,hc_oper ,hc_status,cook_status,man_nums,tmpitem_name,hc_qty,item_memo,item_size)");
                        sql.Append(string.Format("select {0} as flowid,cb_no ,hc_no,po_time,jh_no,flow_id ,sheet_no ,sheet_sort,dr_no,item_id ,sub_qty,teste_txt,hasten_time,hasten_nums,hc_time,hc_oper ,hc_status,cook_status,man_nums,tmpitem_name,hc_qty,item_memo,item_size ", flowid));
                        sql.Append(" from  pos_hcflow ");
                        sql.Append("  where sheet_no=@sheet_no ");
                        cmdLst.Add(new CommandInfo(myParaments, sql.ToStringEx()));
                    }
                }
                // Each desk gets a five-entry parameter array. @orgsheet_no carries the
                // destination sheet for the trail row.
                foreach (bi_deskroom_statusParam desk in desks)
                {
                    myParaments = new MySqlParameter[5];
                    myParaments[0] = new MySqlParameter("@softid", MySqlDbType.Int32, 4);
                    myParaments[1] = new MySqlParameter("@branch_jg", MySqlDbType.VarChar, 4);
                    myParaments[2] = new MySqlParameter("@flowid", MySqlDbType.Int32, 4);
                    myParaments[3] = new MySqlParameter("@sheet_no", MySqlDbType.VarChar, 20);
                    myParaments[4] = new MySqlParameter("@orgsheet_no", MySqlDbType.VarChar, 20);

                    myParaments[0].Value = softid;
                    myParaments[1].Value = branch_jg;
                    myParaments[2].Value = flowid;
                    myParaments[3].Value = desk.sheet_no;
                    myParaments[4].Value = destSheetNo;

                    sql = new StringBuilder();
                    sql.Append("delete from bi_deskroom_status_unionbak where softid=@softid and branch_jg=@branch_jg and sheet_no=@sheet_no ");
                    DBHelperMySQL.ExecuteSql(sql.ToStringEx(), myParaments);
                    sql = new StringBuilder();
                    sql.Append("insert into bi_deskroom_status_unionbak ");
                    sql.Append("(flowid,softid,desk_date,branch_jg,sect_no,dr_no,desk_status,woman_nums,child_nums,man_nums,order_amt,oper_id,people_nums,open_time,come_time,dr_memo,sheet_no,maindr_no,dr_lock,main_flag,sign_time,earnest_amt,unionsheetno,uniondeskdeskdrno,uniondeskdeskdrname) ");
                    sql.Append(string.Format(" select {0} as flowid,softid,desk_date,branch_jg,sect_no,dr_no,desk_status,woman_nums,child_nums,man_nums,order_amt,oper_id,people_nums,open_time,come_time,dr_memo,sheet_no,maindr_no,dr_lock,main_flag,sign_time,earnest_amt,unionsheetno,uniondeskdeskdrno,uniondeskdeskdrname ", flowid));
                    sql.Append(" from bi_deskroom_status ");
                    sql.Append(" where softid=@softid and branch_jg=@branch_jg and sheet_no=@sheet_no");
                    cmdLst.Add(new CommandInfo(myParaments, sql.ToStringEx()));
                    // The destination sheet's status row is backed up but kept, so the caller can
                    // update it.
                    if (desk.sheet_no != destSheetNo)
                    {
                        sql = new StringBuilder();
                        sql.Append("delete from bi_deskroom_status where softid=@softid and branch_jg=@branch_jg and sheet_no=@sheet_no ");
                        cmdLst.Add(new CommandInfo(myParaments, sql.ToStringEx()));
                    }
                    //备份数据
                    sql = new StringBuilder();
                    sql.Append("delete from pos_master_unionbak where softid=@softid and sheet_no=@sheet_no ");
                    DBHelperMySQL.ExecuteSql(sql.ToStringEx(), myParaments);
                    sql = new StringBuilder();
                    sql.Append("insert into pos_master_unionbak ");
                    sql.Append("(flowid,softid,sheet_no,sheet_type,branch_jg,oper_date,oper_txt,deal_no,oper_id,jh_no,vip_no,org_amt,real_amt,pay_amt,ml_amt,ret_flag,appr_flag,pos_memo,dr_no,cust_name,cust_tel,cust_addr,sect_no,sale_type,pay_status,service_amt,service_man ,zk_man ,order_no,order_amt,free_amt,drsheet_no,pos_ver,ret_memo,pos_frm,jxc_date ,jxc_time ,settle_date,discount ,order_type,tablet_no,sign_time,kc_dr_no,model) ");
                    sql.Append(string.Format("select {0} as flowid,softid,sheet_no,sheet_type,branch_jg,oper_date,oper_txt,deal_no,oper_id,jh_no,vip_no,org_amt,real_amt,pay_amt,ml_amt,ret_flag,appr_flag,pos_memo,dr_no,cust_name,cust_tel,cust_addr,sect_no,sale_type,pay_status,service_amt,service_man ,zk_man ,order_no,order_amt,free_amt,drsheet_no,pos_ver,ret_memo,pos_frm,jxc_date ,jxc_time ,settle_date,discount ,order_type,tablet_no,sign_time,kc_dr_no,model ", flowid));
                    sql.Append(" from  pos_master ");
                    sql.Append(" where softid=@softid and sheet_no=@sheet_no");
                    cmdLst.Add(new CommandInfo(myParaments, sql.ToStringEx()));
                    sql = new StringBuilder();
                    // Unlike the other tables, the master row is queued for deletion for every
                    // desk, the destination sheet included. The caller then queues a new master
                    // with Add1.
                    sql.Append("delete from pos_master where softid=@softid and sheet_no=@sheet_no ");
                    cmdLst.Add(new CommandInfo(myParaments, sql.ToStringEx()));
                    sql = new StringBuilder();
                    sql.Append("delete from pos_detail_unionbak where softid=@softid and sheet_no=@sheet_no ");
                    DBHelperMySQL.ExecuteSql(sql.ToStringEx(), myParaments);
                    sql = new StringBuilder();
                    sql.Append("insert into pos_detail_unionbak ");
                    sql.Append("(flowid,softid,sheet_no,sheet_sort,oper_date ,item_id,input_bar ,sell_way,unit_type,unit_no,unit_pack,sub_qty,org_prc,real_prc,org_amt,real_amt,spec_type,spec_sheet,vip_integral,sale_man,ml_amt,power_id,cost_prc,cost_amt,sale_memo,is_itemcs ,add_amt,dr_no,send_flag,send_time,send_man,cook_man,cookprn_flag,hasten_nums,hasten_time ,post_flag,post_time,tmpitem_flag,tmpitem_name,give_qty,orgsale_qty,ret_qty,org_sort,item_size,give_memo,dis_memo,ret_memo,branch_no,give_flag,order_man,selforder_flag,order_time,order_jh,discount,xl_flag,sign_time) ");
                    sql.Append(string.Format("  select {0} as flowid,softid,sheet_no,sheet_sort,oper_date ,item_id,input_bar ,sell_way,unit_type,unit_no,unit_pack,sub_qty,org_prc,real_prc,org_amt,real_amt,spec_type,spec_sheet,vip_integral,sale_man,ml_amt,power_id,cost_prc,cost_amt,sale_memo,is_itemcs ,add_amt,dr_no,send_flag,send_time,send_man,cook_man,cookprn_flag,hasten_nums,hasten_time ,post_flag,post_time,tmpitem_flag,tmpitem_name,give_qty,orgsale_qty,ret_qty,org_sort,item_size,give_memo,dis_memo,ret_memo,branch_no,give_flag,order_man,selforder_flag,order_time,order_jh,discount,xl_flag,sign_time ", flowid));
                    sql.Append(" from  pos_detail ");
                    sql.Append(" where softid=@softid and sheet_no=@sheet_no ");
                    cmdLst.Add(new CommandInfo(myParaments, sql.ToStringEx()));
                    if (desk.sheet_no != destSheetNo)
                    {
                        sql = new StringBuilder();
                        sql.Append("delete from pos_detail where softid=@softid and sheet_no=@sheet_no ");
                        cmdLst.Add(new CommandInfo(myParaments, sql.ToStringEx()));
                    }
                    sql = new StringBuilder();
                    sql.Append("delete from pos_detailcs_unionbak where softid=@softid and sheet_no=@sheet_no ");
                    DBHelperMySQL.ExecuteSql(sql.ToStringEx(), myParaments);
                    sql = new StringBuilder();
                    sql.Append("insert into pos_detailcs_unionbak ");
                    sql.Append("(flowid,softid,sheet_no,sheet_sort,child_id,cs_qty,cost_prc,add_range ,child_sort,org_range,post_flag,post_time,diffPrc) ");
                    sql.Append(string.Format(" select {0} as flowid,softid,sheet_no,sheet_sort,child_id,cs_qty,cost_prc,add_range ,child_sort,org_range,post_flag,post_time,diffPrc ", flowid));
                    sql.Append(" from  pos_detailcs ");
                    sql.Append(" where softid=@softid and sheet_no=@sheet_no ");
                    cmdLst.Add(new CommandInfo(myParaments, sql.ToStringEx()));
                    if (desk.sheet_no != destSheetNo)
                    {
                        sql = new StringBuilder();
                        sql.Append("delete from pos_detailcs where softid=@softid and sheet_no=@sheet_no ");
                        cmdLst.Add(new CommandInfo(myParaments, sql.ToStringEx()));
                    }
                    sql = new StringBuilder();
                    sql.Append("delete from pos_detailtaste_unionbak where softid=@softid and sheet_no=@sheet_no ");
                    DBHelperMySQL.ExecuteSql(sql.ToStringEx(), myParaments);
                    sql = new StringBuilder();
                    sql.Append("insert into pos_detailtaste_unionbak ");
                    sql.Append("( flowid ,softid ,sheet_no,sheet_sort,taste_no,item_id,teste_txt,add_range,org_range,sign_time) ");
                    sql.Append(string.Format(" select {0} as flowid,softid ,sheet_no,sheet_sort,taste_no,item_id,teste_txt,add_range,org_range,sign_time ", flowid));
                    sql.Append(" from  pos_detailtaste ");
                    sql.Append(" where softid=@softid and sheet_no=@sheet_no ");
                    cmdLst.Add(new CommandInfo(myParaments, sql.ToStringEx()));
                    if (desk.sheet_no != destSheetNo)
                    {
                        sql = new StringBuilder();
                        sql.Append("delete from pos_detailtaste where softid=@softid and sheet_no=@sheet_no ");
                        cmdLst.Add(new CommandInfo(myParaments, sql.ToStringEx()));
                    }
                    sql = new StringBuilder();
                    sql.Append("delete from pos_reminder_flow_unionbak where softid=@softid and branch_no=@branch_jg and sheet_no=@sheet_no ");
                    DBHelperMySQL.ExecuteSql(sql.ToStringEx(), myParaments);
                    sql = new StringBuilder();
                    sql.Append("insert into pos_reminder_flow_unionbak ");
                    sql.Append("(flowid,softid,flow_id,sheet_no,item_id,dr_no,branch_no,oper_type,oper_id,oper_date,sheet_sort)");
                    sql.Append(string.Format("  select {0} as flowid,softid,flow_id,sheet_no,item_id,dr_no,branch_no,oper_type,oper_id,oper_date,sheet_sort", flowid));
                    sql.Append(" from  pos_reminder_flow ");
                    sql.Append(" where softid=@softid and branch_no=@branch_jg and sheet_no=@sheet_no ");
                    cmdLst.Add(new CommandInfo(myParaments, sql.ToStringEx()));
                    if (desk.sheet_no != destSheetNo)
                    {
                        sql = new StringBuilder();
                        sql.Append("delete from pos_reminder_flow where softid=@softid and branch_no=@branch_jg and sheet_no=@sheet_no ");
                        cmdLst.Add(new CommandInfo(myParaments, sql.ToStringEx()));
                    }
                    //备份数据
                    sql = new StringBuilder();
                    sql.Append("delete from pos_hcflow_unionbak where sheet_no=@sheet_no ");
                    DBHelperMySQL.ExecuteSql(sql.ToStringEx(), myParaments);
                    sql = new StringBuilder();
                    sql.Append("insert into pos_hcflow_unionbak ");
                    sql.Append("(flowid,cb_no ,hc_no,po_time,jh_no,flow_id ,sheet_no ,sheet_sort,dr_no,item_id ,sub_qty,teste_txt,hasten_time,hasten_nums,hc_time,hc_oper ,hc_status,cook_status,man_nums,tmpitem_name,hc_qty,item_memo,item_size)");
                    sql.Append(string.Format("select {0} as flowid,cb_no ,hc_no,po_time,jh_no,flow_id ,sheet_no ,sheet_sort,dr_no,item_id ,sub_qty,teste_txt,hasten_time,hasten_nums,hc_time,hc_oper ,hc_status,cook_status,man_nums,tmpitem_name,hc_qty,item_memo,item_size ", flowid));
                    sql.Append(" from  pos_hcflow ");
                    sql.Append("  where sheet_no=@sheet_no ");
                    cmdLst.Add(new CommandInfo(myParaments, sql.ToStringEx()));
                    if (desk.sheet_no != destSheetNo)
                    {
                        sql = new StringBuilder();
                        sql.Append("delete from pos_hcflow where sheet_no=@sheet_no ");
                        cmdLst.Add(new CommandInfo(myParaments, sql.ToStringEx()));
                    }
                    //并桌轨迹流水记录
                    sql = new StringBuilder();
                    sql.Append("insert into uniondeskflow ");
                    sql.Append("(");
                    sql.Append("softid,branch_jg,flowid,sourcesheetno,destsheetno,sheetno,workdate");
                    sql.Append(")");
                    sql.Append(" values( ");
                    // The trail row names each desk's sheet as the source and the destination
                    // sheet as both dest and owner, all taken from the parameters.
                    sql.Append(" @softid,@branch_jg,@flowid,@sheet_no,@orgsheet_no,@orgsheet_no,now() ");
                    sql.Append(" ) ");
                    cmdLst.Add(new CommandInfo(myParaments, sql.ToStringEx()));
                }
            }
            catch (Exception ex)
            {
                // Only logged. The caller goes on with whatever commands were collected before the
                // error.
                Log.WriteLog(GetType(), ex);
            }
            return cmdLst;
        }
        /// <summary>
        /// 解除并桌
        /// </summary>
        /// <param name="condition">并桌条件</param>
        /// <param name="UnionSheetNo">并桌关联的单据号</param>
        /// <param name="err">接受反馈信息</param>
        /// <returns>bool</returns>
        public bool ReUnionMoreDeskToOne(DeskParam condition, out List<string> UnionSheetNo, out string err)
        {
            bool result = false;
            err = string.Empty;
            StringBuilder sql = new StringBuilder();
            List<CommandInfo> mycomms = new List<CommandInfo>();
            MySqlParameter[] myParaments = null;
            UnionSheetNo = new List<string>();
            try
            {
                bi_deskroom_statusParam deskRm = condition.maindr;
                int softid = deskRm.softid;
                string branch_jg = deskRm.branch_jg;
                string sheetNo = condition.maindr.sheet_no;
                // The main sheet is listed first, followed by every sheet recorded as a source in
                // its trail. The list is also handed back to the caller.
                UnionSheetNo = GetUnionSheetNo(softid, branch_jg, sheetNo);
                // For a paid merge, only the backup and trail rows of every listed sheet are
                // removed. The merged live data stays as it is.
                if (condition.IsPay)//已付款，只清除备份数据
                {
                    foreach (string uSheetNo in UnionSheetNo)
                    {
                        myParaments = new MySqlParameter[3];
                        myParaments[0] = new MySqlParameter("@softid", MySqlDbType.Int32, 4);
                        myParaments[1] = new MySqlParameter("@branch_jg", MySqlDbType.VarChar, 4);
                        myParaments[2] = new MySqlParameter("@sheet_no", MySqlDbType.VarChar, 20);
                        myParaments[0].Value = softid;
                        myParaments[1].Value = branch_jg;
                        myParaments[2].Value = uSheetNo;
                        sql = new StringBuilder();
                        sql.Append(" delete from bi_deskroom_status_unionbak ");
                        sql.Append(" where ");
                        sql.Append(" softid=@softid ");
                        sql.Append(" and branch_jg=@branch_jg ");
                        sql.Append(" and sheet_no=@sheet_no");
                        mycomms.Add(new CommandInfo(myParaments, sql.ToStringEx()));
                        sql = new StringBuilder();
                        sql.Append(" delete from pos_master_unionbak ");
                        sql.Append(" where ");
                        sql.Append(" softid=@softid ");
                        sql.Append(" and sheet_no=@sheet_no");
                        mycomms.Add(new CommandInfo(myParaments, sql.ToStringEx()));
                        sql = new StringBuilder();
                        sql.Append(" delete from pos_detail_unionbak ");
                        sql.Append(" where ");
                        sql.Append(" softid=@softid ");
                        sql.Append(" and sheet_no=@sheet_no");
                        mycomms.Add(new CommandInfo(myParaments, sql.ToStringEx()));
                        sql = new StringBuilder();
                        sql.Append(" delete from pos_detailcs_unionbak ");
                        sql.Append(" where ");
                        sql.Append(" softid=@softid ");
                        sql.Append(" and sheet_no=@sheet_no ");
                        mycomms.Add(new CommandInfo(myParaments, sql.ToStringEx()));
                        sql = new StringBuilder();
                        sql.Append(" delete from pos_detailtaste_unionbak ");
                        sql.Append(" where ");
                        sql.Append(" softid=@softid ");
                        sql.Append(" and sheet_no=@sheet_no ");
                        mycomms.Add(new CommandInfo(myParaments, sql.ToStringEx()));
                        sql = new StringBuilder();
                        sql.Append(" delete from pos_reminder_flow_unionbak ");
                        sql.Append(" where ");
                        sql.Append(" softid=@softid ");
                        sql.Append(" and branch_no=@branch_jg ");
                        sql.Append(" and sheet_no=@sheet_no ");
                        mycomms.Add(new CommandInfo(myParaments, sql.ToStringEx()));
                        sql = new StringBuilder();
                        sql.Append(" delete from pos_hcflow_unionbak ");
                        sql.Append(" where ");
                        sql.Append(" sheet_no=@sheet_no ");
                        mycomms.Add(new CommandInfo(myParaments, sql.ToStringEx()));
                        sql = new StringBuilder();
                        // Trail rows are removed by source sheet, so the main sheet's own trail
                        // row is also removed when it is listed as a source.
                        sql.Append(" delete from uniondeskflow ");
                        sql.Append(" where ");
                        sql.Append(" sourcesheetno=@sheet_no ");
                        sql.Append(" and softid=@softid ");
                        sql.Append(" and branch_jg=@branch_jg ");
                        mycomms.Add(new CommandInfo(myParaments, sql.ToStringEx()));
                    }
                }
                else//没有付款，并桌可以互转
                {
                    // For an unpaid merge, each listed sheet, the main sheet included, has its
                    // live rows replaced by its backup. Example: main A with B merged in gets A's
                    // merged lines replaced by its pre-merge lines, and B's rows come back from
                    // its backup.
                    foreach (string uSheetNo in UnionSheetNo)
                    {
                        myParaments = new MySqlParameter[4];
                        myParaments[0] = new MySqlParameter("@softid", MySqlDbType.Int32, 4);
                        myParaments[1] = new MySqlParameter("@branch_jg", MySqlDbType.VarChar, 4);
                        myParaments[2] = new MySqlParameter("@sheet_no", MySqlDbType.VarChar, 20);
                        myParaments[3] = new MySqlParameter("@flowid", MySqlDbType.Int32, 4);
                        myParaments[0].Value = softid;
                        myParaments[1].Value = branch_jg;
                        myParaments[2].Value = uSheetNo;
                        // Each sheet's backup rows are restored under the flowid its trail row recorded.
                        myParaments[3].Value = DBHelperMySQL.GetSingle(string.Format("select flowid from uniondeskflow where softid={0} and branch_jg='{1}' and sheetno='{2}' and sourcesheetno='{3}'", softid, EscapeSql(branch_jg), EscapeSql(sheetNo), EscapeSql(uSheetNo))).ToStringEx().ToIntEx();
                        sql = new StringBuilder();
                        // If the backup holds no row under this flowid, the following
                        // insert-select adds nothing, and the sheet is left without a status row
                        // after the transaction.
                        sql.Append(" delete from bi_deskroom_status ");
                        sql.Append(" where ");
                        sql.Append(" softid=@softid ");
                        sql.Append(" and branch_jg=@branch_jg ");
                        sql.Append(" and sheet_no=@sheet_no");
                        mycomms.Add(new CommandInfo(myParaments, sql.ToStringEx()));
                        sql = new StringBuilder();
                        // Restores the status row with its stored group columns, then queues the
                        // deletion of that backup row.
                        sql.Append(" insert into bi_deskroom_status ");
                        sql.Append(" ( ");
                        sql.Append(" softid,desk_date,branch_jg,sect_no,dr_no,desk_status,woman_nums,child_nums,man_nums, ");
                        sql.Append(" order_amt,oper_id,people_nums,open_time,come_time,dr_memo, ");
                        sql.Append(" sheet_no,maindr_no,dr_lock,main_flag,sign_time,earnest_amt, ");
                        sql.Append(" unionsheetno,uniondeskdeskdrno,uniondeskdeskdrname ");
                        sql.Append(" ) ");
                        sql.Append(" select ");
                        sql.Append(" softid,desk_date,branch_jg,sect_no,dr_no,desk_status,woman_nums,child_nums,man_nums, ");
                        sql.Append(" order_amt,oper_id,people_nums,open_time,come_time,dr_memo,");
                        sql.Append(" sheet_no,maindr_no,dr_lock,main_flag,sign_time,earnest_amt,");
                        sql.Append(" unionsheetno,uniondeskdeskdrno,uniondeskdeskdrname ");
                        sql.Append(" from bi_deskroom_status_unionbak ");
                        sql.Append(" where ");
                        sql.Append(" softid=@softid ");
                        sql.Append(" and branch_jg=@branch_jg ");
                        sql.Append(" and flowid=@flowid ");
                        sql.Append(" and sheet_no=@sheet_no ");
                        mycomms.Add(new CommandInfo(myParaments, sql.ToStringEx()));
                        sql = new StringBuilder();
                        sql.Append(" delete from bi_deskroom_status_unionbak ");
                        sql.Append(" where ");
                        sql.Append(" softid=@softid ");
                        sql.Append(" and branch_jg=@branch_jg ");
                        sql.Append(" and flowid=@flowid ");
                        sql.Append(" and sheet_no=@sheet_no ");
                        mycomms.Add(new CommandInfo(myParaments, sql.ToStringEx()));
                        sql = new StringBuilder();
                        // Masters are deleted and restored with a branch filter. The detail,
                        // child, taste and reminder steps below filter only by softid, flowid and
                        // sheet.
                        sql.Append(" delete from pos_master ");
                        sql.Append(" where ");
                        sql.Append(" softid=@softid ");
                        sql.Append(" and branch_jg=@branch_jg ");
                        sql.Append(" and sheet_no=@sheet_no ");
                        mycomms.Add(new CommandInfo(myParaments, sql.ToStringEx()));
                        sql = new StringBuilder();
                        sql.Append(" insert into pos_master ");
                        sql.Append(" ( ");
                        sql.Append(" softid,sheet_no,sheet_type,branch_jg,oper_date,oper_txt,deal_no,oper_id, ");
                        sql.Append(" jh_no,vip_no,org_amt,real_amt,pay_amt,ml_amt,ret_flag,appr_flag,pos_memo, ");
                        sql.Append(" dr_no,cust_name,cust_tel,cust_addr,sect_no,sale_type,pay_status, ");
                        sql.Append(" service_amt,service_man,zk_man,order_no,order_amt,free_amt,drsheet_no,pos_ver,ret_memo,pos_frm, ");
                        sql.Append(" jxc_date,jxc_time,sign_time,settle_date,discount,order_type,tablet_no,kc_dr_no,model ");
                        sql.Append(" ) ");
                        sql.Append(" select ");
                        sql.Append(" softid,sheet_no,sheet_type,branch_jg,oper_date,oper_txt,deal_no,oper_id, ");
                        sql.Append(" jh_no,vip_no,org_amt,real_amt,pay_amt,ml_amt,ret_flag,appr_flag,pos_memo, ");
                        sql.Append(" dr_no,cust_name,cust_tel,cust_addr,sect_no,sale_type,pay_status, ");
                        sql.Append(" service_amt,service_man,zk_man,order_no,order_amt,free_amt,drsheet_no,pos_ver,ret_memo,pos_frm, ");
                        sql.Append(" jxc_date,jxc_time,sign_time,settle_date,discount,order_type,tablet_no,kc_dr_no,model ");
                        sql.Append(" from pos_master_unionbak ");
                        sql.Append(" where ");
                        sql.Append(" softid=@softid ");
                        sql.Append(" and branch_jg=@branch_jg ");
                        sql.Append(" and flowid=@flowid ");
                        sql.Append(" and sheet_no=@sheet_no ");
                        mycomms.Add(new CommandInfo(myParaments, sql.ToStringEx()));
                        sql = new StringBuilder();
                        sql.Append(" delete from pos_master_unionbak ");
                        sql.Append(" where ");
                        sql.Append(" softid=@softid ");
                        sql.Append(" and branch_jg=@branch_jg ");
                        sql.Append(" and flowid=@flowid ");
                        sql.Append(" and sheet_no=@sheet_no ");
                        mycomms.Add(new CommandInfo(myParaments, sql.ToStringEx()));
                        sql = new StringBuilder();
                        sql.Append(" delete from pos_detail ");
                        sql.Append(" where ");
                        sql.Append(" softid=@softid and sheet_no=@sheet_no ");
                        mycomms.Add(new CommandInfo(myParaments, sql.ToStringEx()));
                        sql = new StringBuilder();
                        sql.Append(" insert into pos_detail ");
                        sql.Append(" ( ");
                        sql.Append(" softid,sheet_no,sheet_sort,oper_date,item_id,input_bar,sell_way, ");
                        sql.Append(" unit_type,unit_no,unit_pack,sub_qty,org_prc,real_prc,org_amt,real_amt, ");
                        sql.Append(" spec_type,spec_sheet,vip_integral,sale_man,ml_amt,power_id,cost_prc,cost_amt, ");
                        sql.Append(" sale_memo,is_itemcs,add_amt,dr_no,send_flag,send_time,send_man,cook_man,cookprn_flag,hasten_nums,hasten_time, ");
                        sql.Append(" post_flag,post_time,tmpitem_flag,tmpitem_name,give_qty,orgsale_qty,ret_qty,org_sort,item_size, ");
                        sql.Append(" give_memo,dis_memo,ret_memo,branch_no,xl_flag,give_flag,sign_time,order_man,selforder_flag,order_time,order_jh,discount ");
                        sql.Append(" ) ");
                        sql.Append(" select ");
                        sql.Append(" softid,sheet_no,sheet_sort,oper_date,item_id,input_bar,sell_way, ");
                        sql.Append(" unit_type,unit_no,unit_pack,sub_qty,org_prc,real_prc,org_amt,real_amt, ");
                        sql.Append(" spec_type,spec_sheet,vip_integral,sale_man,ml_amt,power_id,cost_prc,cost_amt, ");
                        sql.Append(" sale_memo,is_itemcs,add_amt,dr_no,send_flag,send_time,send_man,cook_man,cookprn_flag,hasten_nums,hasten_time, ");
                        sql.Append(" post_flag,post_time,tmpitem_flag,tmpitem_name,give_qty,orgsale_qty,ret_qty,org_sort,item_size, ");
                        sql.Append(" give_memo,dis_memo,ret_memo,branch_no,xl_flag,give_flag,sign_time,order_man,selforder_flag,order_time,order_jh,discount ");
                        sql.Append(" from pos_detail_unionbak ");
                        sql.Append(" where ");
                        sql.Append(" softid=@softid ");
                        sql.Append(" and flowid=@flowid ");
                        sql.Append(" and sheet_no=@sheet_no ");
                        mycomms.Add(new CommandInfo(myParaments, sql.ToStringEx()));
                        sql = new StringBuilder();
                        sql.Append(" delete from pos_detail_unionbak ");
                        sql.Append(" where ");
                        sql.Append(" softid=@softid ");
                        sql.Append(" and flowid=@flowid ");
                        sql.Append(" and sheet_no=@sheet_no ");
                        mycomms.Add(new CommandInfo(myParaments, sql.ToStringEx()));
                        sql = new StringBuilder();
                        sql.Append(" delete from pos_detailcs ");
                        sql.Append(" where ");
                        sql.Append(" softid=@softid ");
                        sql.Append(" and sheet_no=@sheet_no ");
                        mycomms.Add(new CommandInfo(myParaments, sql.ToStringEx()));
                        sql = new StringBuilder();
                        // Child rows are restored with the columns listed here. diffPrc is copied
                        // into the backup table but is not in this restore list.
                        sql.Append(" insert into pos_detailcs ");
                        sql.Append(" ( ");
                        sql.Append(" softid,sheet_no,sheet_sort,child_id,cs_qty,cost_prc,add_range,child_sort,org_range,post_flag,post_time ");
                        sql.Append(" ) ");
                        sql.Append(" select ");
                        sql.Append(" softid,sheet_no,sheet_sort,child_id,cs_qty,cost_prc,add_range,child_sort,org_range,post_flag,post_time ");
                        sql.Append(" from pos_detailcs_unionbak ");
                        sql.Append(" where ");
                        sql.Append(" softid=@softid and flowid=@flowid and sheet_no=@sheet_no");
                        mycomms.Add(new CommandInfo(myParaments, sql.ToStringEx()));
                        sql = new StringBuilder();
                        sql.Append(" delete from pos_detailcs_unionbak ");
                        sql.Append(" where ");
                        sql.Append(" softid=@softid ");
                        sql.Append(" and flowid=@flowid ");
                        sql.Append(" and sheet_no=@sheet_no ");
                        mycomms.Add(new CommandInfo(myParaments, sql.ToStringEx()));
                        sql = new StringBuilder();
                        sql.Append(" delete from pos_detailtaste ");
                        sql.Append(" where ");
                        sql.Append(" softid=@softid ");
                        sql.Append(" and sheet_no=@sheet_no ");
                        mycomms.Add(new CommandInfo(myParaments, sql.ToStringEx()));
                        sql = new StringBuilder();
                        sql.Append(" insert into pos_detailtaste ");
                        sql.Append(" ( ");
                        sql.Append(" softid,sheet_no,sheet_sort,taste_no,item_id,teste_txt,add_range,org_range,sign_time ");
                        sql.Append(" ) ");
                        sql.Append(" select ");
                        sql.Append(" softid,sheet_no,sheet_sort,taste_no,item_id,teste_txt,add_range,org_range,sign_time ");
                        sql.Append(" from pos_detailtaste_unionbak ");
                        sql.Append(" where ");
                        sql.Append(" softid=@softid ");
                        sql.Append(" and flowid=@flowid ");
                        sql.Append(" and sheet_no=@sheet_no ");
                        mycomms.Add(new CommandInfo(myParaments, sql.ToStringEx()));
                        sql = new StringBuilder();
                        sql.Append(" delete from pos_detailtaste_unionbak ");
                        sql.Append(" where ");
                        sql.Append(" softid=@softid ");
                        sql.Append(" and flowid=@flowid ");
                        sql.Append(" and sheet_no=@sheet_no ");
                        mycomms.Add(new CommandInfo(myParaments, sql.ToStringEx()));
                        sql = new StringBuilder();
                        // Reminders are cleared by softid and sheet, then restored from the backup
                        // rows under this flowid.
                        sql.Append(" delete from pos_reminder_flow ");
                        sql.Append(" where ");
                        sql.Append(" softid=@softid ");
                        sql.Append(" and sheet_no=@sheet_no ");
                        mycomms.Add(new CommandInfo(myParaments, sql.ToStringEx()));
                        sql = new StringBuilder();
                        sql.Append(" insert into pos_reminder_flow ");
                        sql.Append(" ( ");
                        sql.Append(" softid,flow_id,sheet_no,item_id,dr_no,branch_no,oper_type,oper_id,oper_date,sheet_sort ");
                        sql.Append(" ) ");
                        sql.Append(" select ");
                        sql.Append(" softid,flow_id,sheet_no,item_id,dr_no,branch_no,oper_type,oper_id,oper_date,sheet_sort ");
                        sql.Append(" from pos_reminder_flow_unionbak ");
                        sql.Append(" where ");
                        sql.Append(" softid=@softid and flowid=@flowid and sheet_no=@sheet_no ");
                        mycomms.Add(new CommandInfo(myParaments, sql.ToStringEx()));
                        sql = new StringBuilder();
                        sql.Append(" delete from pos_reminder_flow_unionbak ");
                        sql.Append(" where ");
                        sql.Append(" softid=@softid ");
                        sql.Append(" and flowid=@flowid ");
                        sql.Append(" and sheet_no=@sheet_no ");
                        mycomms.Add(new CommandInfo(myParaments, sql.ToStringEx()));
                        sql = new StringBuilder();
                        // Kitchen rows are cleared and restored by sheet and flowid only.
                        sql.Append(" delete from pos_hcflow ");
                        sql.Append(" where ");
                        sql.Append(" sheet_no=@sheet_no ");
                        mycomms.Add(new CommandInfo(myParaments, sql.ToStringEx()));
                        sql = new StringBuilder();
                        sql.Append(" insert into pos_hcflow ");
                        sql.Append(" ( ");
                        sql.Append(" cb_no,hc_no,po_time,jh_no,flow_id,sheet_no,sheet_sort,dr_no,item_id,sub_qty, ");
                        sql.Append(" teste_txt,hasten_time,hasten_nums,hc_time,hc_oper,hc_status, ");
                        sql.Append(" cook_status,man_nums,tmpitem_name,hc_qty,item_memo,item_size ");
                        sql.Append(" ) ");
                        sql.Append(" select ");
                        sql.Append(" cb_no,hc_no,po_time,jh_no,flow_id,sheet_no,sheet_sort,dr_no,item_id,sub_qty, ");
                        sql.Append(" teste_txt,hasten_time,hasten_nums,hc_time,hc_oper,hc_status, ");
                        sql.Append(" cook_status,man_nums,tmpitem_name,hc_qty,item_memo,item_size ");
                        sql.Append(" from pos_hcflow_unionbak ");
                        sql.Append(" where ");
                        sql.Append(" sheet_no=@sheet_no ");
                        sql.Append(" and flowid=@flowid ");
                        mycomms.Add(new CommandInfo(myParaments, sql.ToStringEx()));
                        sql = new StringBuilder();
                        sql.Append(" delete from pos_hcflow_unionbak ");
                        sql.Append(" where ");
                        sql.Append(" sheet_no=@sheet_no ");
                        sql.Append(" and flowid=@flowid ");
                        mycomms.Add(new CommandInfo(myParaments, sql.ToStringEx()));
                    }
                    // This runs once after the loop and takes softid and branch from the last
                    // sheet's parameters. It removes trail rows owned by the main sheet.
                    sql = new StringBuilder();
                    sql.Append(" delete from uniondeskflow ");
                    sql.Append(" where ");
                    // GetUnionSheetNo always lists the main sheet first, so the loop runs at least
                    // once and myParaments is set by the time this command is queued.
                    sql.Append(" sheetno='" + EscapeSql(sheetNo) + "' ");
                    sql.Append(" and softid=@softid ");
                    sql.Append(" and branch_jg=@branch_jg ");
                    mycomms.Add(new CommandInfo(myParaments, sql.ToStringEx()));
                }
                // The restore, or the cleanup, runs as one transaction. Returns true when
                // ExecuteSqlTran reports a positive count.
                result = DBHelperMySQL.ExecuteSqlTran(mycomms) > 0 ? true : false;
            }
            catch (Exception ex)
            {
                // Errors, including failures of the immediate flowid lookups, return false with
                // the message in err.
                err = ex.Message;
                Log.WriteLog(GetType(), ex);
            }
            return result;
        }

        /// <summary>
        /// 并桌后获取改单前的桌台信息
        /// </summary>
        /// <param name="softid"></param>
        /// <returns></returns>
        private List<bi_deskroom_statusParam> GetUnCheckedDesk(int softid, string branch_jg, string sheet_no, List<string> checkdesk)
        {
            // Returns the backed-up status rows of the group whose sheet is not in checkdesk.
            // Example: a backup group A, B and C with checkdesk A gives B and C. Errors are
            // logged, and the list built so far is returned.
            List<bi_deskroom_statusParam> lst = new List<bi_deskroom_statusParam>();
            try
            {
                foreach (bi_deskroom_statusParam desk in GetDeskStateBak(softid, branch_jg, sheet_no))
                {
                    // Find returns null for a sheet that is not in checkdesk. The normalisation
                    // turns that into "", and the desk is added.
                    string sheet = checkdesk.Find(p => p == desk.sheet_no);
                    sheet = string.IsNullOrEmpty(sheet) ? "" : sheet.Trim();
                    if (sheet == "")
                    {
                        lst.Add(desk);
                    }
                }
                return lst;
            }
            catch (Exception ex)
            {
                Log.WriteLog(GetType(), ex);
            }

            return lst;
        }
        /// <summary>
        /// Two steps: find this sheet's backup status row, then return every backup row in the
        /// branch that carries the same group sheet. The result is empty when the sheet has no
        /// backup, and errors are logged.
        /// </summary>
        private List<bi_deskroom_statusParam> GetDeskStateBak(int softid, string branch_jg, string sheetNo)
        {
            List<bi_deskroom_statusParam> lst = new List<bi_deskroom_statusParam>();
            List<bi_deskroom_statusParam> lstUnion = new List<bi_deskroom_statusParam>();
            StringBuilder sb = new StringBuilder();
            try
            {
                MySqlParameter[] myParaments = new MySqlParameter[3];
                myParaments[0] = new MySqlParameter("@softid", MySqlDbType.Int32, 4);
                myParaments[1] = new MySqlParameter("@branch_jg", MySqlDbType.VarChar, 4);
                myParaments[2] = new MySqlParameter("@sheet_no", MySqlDbType.VarChar, 20);

                myParaments[0].Value = softid;
                myParaments[1].Value = branch_jg;
                myParaments[2].Value = sheetNo;
                sb = new StringBuilder();
                sb.Append(" select * from bi_deskroom_status_unionbak ");
                sb.Append(" where softid=@softid and branch_jg=@branch_jg and sheet_no=@sheet_no ");
                // The first query is parameterised by softid, branch and sheet. Each sheet has a
                // single backup row, because BackAndClear deletes the old one before inserting.
                DataTable dt = DBHelperMySQL.QueryTable(sb.ToStringEx(), myParaments);

                if (dt != null)
                {
                    if (dt.Rows?.Count > 0)
                    {
                        lstUnion = DataRowToModel(dt);
                    }
                }
                if (lstUnion?.Count > 0)
                {
                    //桌台并桌菜品
                    string sheetNoUnion = lstUnion.FirstOrDefault().UniondeskSheetNo;
                    StringBuilder sql = new StringBuilder();
                    sql.Append(" select * from bi_deskroom_status_unionbak ");
                    // The second query covers the whole backed-up group in the same branch, the
                    // given sheet included.
                    sql.Append(string.Format(" where softid={0} and branch_jg='{1}' and unionsheetno='{2}' ", softid, EscapeSql(branch_jg), EscapeSql(sheetNoUnion)));
                    dt = DBHelperMySQL.QueryTable(sql.ToStringEx());
                    if (dt != null)
                    {
                        if (dt.Rows?.Count > 0)
                        {
                            lst = DataRowToModel(dt);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(GetType(), ex);
            }
            return lst;
        }
        /// <summary>
        /// 查询并桌单据列表
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="branch_jg"></param>
        /// <param name="sheetNo"></param>
        /// <returns></returns>
        private List<string> GetUnionSheetNo(int softid, string branch_jg, string sheetNo)
        {
            // The list always starts with the given sheet, even when the query fails. The distinct
            // source sheets from its trail follow, excluding itself.
            List<string> lst = new List<string>();
            MySqlParameter[] myParaments = null;
            StringBuilder sql = new StringBuilder();
            try
            {
                lst.Add(sheetNo);
                myParaments = new MySqlParameter[3];
                myParaments[0] = new MySqlParameter("@softid", MySqlDbType.Int32, 4);
                myParaments[1] = new MySqlParameter("@branch_jg", MySqlDbType.VarChar, 4);
                myParaments[2] = new MySqlParameter("@sheet_no", MySqlDbType.VarChar, 20);
                myParaments[0].Value = softid;
                myParaments[1].Value = branch_jg;
                myParaments[2].Value = sheetNo;
                // Trail rows are those owned by the given sheet (sheetno), limited to this softid
                // and branch.
                sql.Append(" select DISTINCT sourcesheetno from uniondeskflow ");
                sql.Append(" where ");
                sql.Append(" sheetno=@sheet_no ");
                sql.Append(" and sourcesheetno<>@sheet_no ");
                sql.Append(" and softid=@softid ");
                sql.Append(" and branch_jg=@branch_jg ");
                DataTable dt = DBHelperMySQL.QueryTable(sql.ToStringEx(), myParaments);
                if (dt?.Rows?.Count > 0)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        lst.Add(dr["sourcesheetno"].ToStringEx());
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are only logged, so the caller receives at least the given sheet.
                Log.WriteLog(GetType(), ex);
            }
            return lst;
        }
        /// <summary>
        /// 转义SQL字符串值
        /// </summary>
        private static string EscapeSql(string value)
        {
            // Null or empty input gives an empty string. Other values go through
            // MySqlHelper.EscapeString, which puts a backslash before quotes and backslashes; for
            // example, A'1 becomes A\'1. The escaped value is meant to go inside the quotes that
            // each caller writes around it.
            return string.IsNullOrEmpty(value) ? string.Empty : MySql.Data.MySqlClient.MySqlHelper.EscapeString(value);
        }
    }
}
