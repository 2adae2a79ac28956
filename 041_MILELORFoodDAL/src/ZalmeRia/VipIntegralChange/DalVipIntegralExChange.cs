/*
 * Reads the gift items a member can redeem with points, and records a redemption as an order sheet
 * with its lines. GetListVipPos_gift builds one select over pos_gift joined with bi_item. It
 * narrows that select either by a menu number or, when none is given, by the branch's item
 * categories, and returns the rows as a list inside a PageQueryResult. InsertOo_Master queues one
 * insert for the oo_master header and one per oo_detail line, all sharing the header's sheet
 * number, and passes the whole list to NewExecuteSqlTran. Both methods choose their database
 * through a DbHelper built from the softid.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using System.Collections.Generic;
using MILELOR.Food.DAL.Interface;
using MILELOR.Utility;
using MILELOR.Food.Model;
using MILELOR.DBUtility;
using MILELOR.Food.Model.VipIntegralExChange;

namespace MILELOR.Food.DAL.ZalmeRia.VipIntegralChange
{

    public class DalVipIntegralExChange : VipIntegralExChangeCommon, IVipIntegralExChange
    {
        /// <summary>
        /// Returns active gifts (gift_status '1') whose items are active (item_status '01') and
        /// whose validity window spans the requested dates. A gift is kept only when its date_start
        /// is before param.date_start and its date_end is after param.date_end. Each row reports
        /// qty as 1, and repeats the stored qty and num as gift_qty and gift_num. bResult stays
        /// false until the list has been built.
        /// </summary>
        public PageQueryResult<MILELOR.Food.Model.VipIntegralExChange.pos_giftParam> GetListVipPos_gift(MILELOR.Food.Model.VipIntegralExChange.pos_giftParam param)
        {
            var result = new PageQueryResult<MILELOR.Food.Model.VipIntegralExChange.pos_giftParam> { bResult = false };
            ErrorCode errorcode;
            try
            {
                // Only SqlException is caught below, so a softid or integral_Sum that cannot be
                // converted throws out of this method.
                int softid = Convert.ToInt32(param.softid);
                decimal jf = Convert.ToDecimal(param.integral_Sum);
                DataTable dt; //不传菜谱编号代表全部

                StringBuilder strSql = new StringBuilder();
                // Parameters for the optional menu or branch filter are collected here and
                // appended after the four fixed ones, so each @name in the final text is supplied
                // once.
                List<SqlParameter> extraParameters = new List<SqlParameter>();
                strSql.Append(@"    select a.softid,a.item_id, 1 as qty, a.num   ,a.qty as gift_qty ,a.num as gift_num ,a.date_start,a.date_end,
                a.last_date,a.last_change,a.gift_id,a.gift_status,b.item_subno,b.item_name   
    from pos_gift a
        inner join bi_item b  on (a.item_id = b.item_id and a.softid  =  b.softid) 
        where  a.softid =@softid  and (a.date_start < @date_start and  a.date_end > @date_end )   and a.gift_status = '1'   and  b.item_status = '01' ");
                // A whitespace-only menu number is skipped here, and the branch check below then
                // applies instead.
                if (!string.IsNullOrWhiteSpace(param.pos_menu))
                {
                    // The menu filter keeps only items listed in pos_menu_item for this softid and
                    // menu number.
                    strSql.AppendFormat(" and b.item_id in (  select item_id from pos_menu_item where softid={0} and menu_no=@pos_menu )", softid);
                    extraParameters.Add(new SqlParameter("@pos_menu", SqlDbType.VarChar) { Value = param.pos_menu });
                }
                // The branch check runs only when the menu number is null, empty or whitespace; a
                // menu limit and a category limit never apply together.
                if (string.IsNullOrWhiteSpace(param.pos_menu)) //没有菜谱,使用门店分类限制
                {
                    // First checks whether the branch has any category rows of proj_type '01'. A
                    // null branch_no is sent as an empty string, both here and in the filter
                    // below.
                    string strSql2 = "select * from sys_branchdata where  softid=" + softid + " and branch_no=@branch_no and proj_type='01'";
                    SqlParameter[] branchParameters = { new SqlParameter("@branch_no", SqlDbType.VarChar, 6) };
                    branchParameters[0].Value = (object)param.branch_no ?? string.Empty;

                    dt = new DbHelper(softid).QueryTable(strSql2, branchParameters);
                    // The category filter is appended only when such rows exist, so a branch with
                    // no configured categories gets every matching gift rather than none.
                    if (dt != null && dt.Rows.Count > 0)
                    {
                        strSql.AppendFormat(@" and b.cls_no in(select data_no from sys_branchdata  where  softid={0} 
                                                                  and branch_no=@branch_no and proj_type='01') ", softid);
                        extraParameters.Add(new SqlParameter("@branch_no", SqlDbType.VarChar, 6) { Value = (object)param.branch_no ?? string.Empty });
                    }
                }
                SqlParameter[] parameters =
									{ 
					new SqlParameter("@softid", SqlDbType.Int,11),
                    new SqlParameter("@num", SqlDbType.Decimal,13),//兑换商品金额
                    new SqlParameter("@date_start", SqlDbType.DateTime),//有效日期_开始
                    new SqlParameter("@date_end", SqlDbType.DateTime)};//有效日期_截至
                // @num is set from the converted integral_Sum, and the dates are passed as given
                // in param.
                parameters[0].Value = softid;
                parameters[1].Value = jf;
                parameters[2].Value = param.date_start;
                parameters[3].Value = param.date_end;
                List<SqlParameter> lstParameter = new List<SqlParameter>(parameters);
                lstParameter.AddRange(extraParameters);

                // dt is reused here, so the branch lookup table is replaced by the gift rows.
                dt = new DbHelper(softid).QueryTable(strSql.ToString(), lstParameter.ToArray());

                // JsonHelp.DataTableChangeList maps each row onto a pos_giftParam.
                result.LstResult = JsonHelp.DataTableChangeList<MILELOR.Food.Model.VipIntegralExChange.pos_giftParam>(dt);
                result.bResult = true;
            }
            catch (SqlException exp)
            {
                // On a database error the exception is logged, and errMsg carries the numeric
                // value of GET_THREE_INTEGRATION_INFO_ERROR as text, with LstResult null and
                // bResult false.
                Log.WriteLog(typeof(DalVipIntegralExChange), exp);
                errorcode = ErrorCode.GET_THREE_INTEGRATION_INFO_ERROR;  //查询数据库发生异常
                result.errMsg = ((int)errorcode).ToString();
                result.LstResult = null;
                result.bResult = false;
                return result;
            }
            return result;
        }

        /// <summary>
        /// 添加oo_master表记录及oo_detail明细记录
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public bool InsertOo_Master(MILELOR.Food.Model.VipIntegralExChange.oo_masterParam model)
        {
            // The commands are queued in order, header first and then one insert per detail line.
            // Nothing runs until NewExecuteSqlTran receives the full list, and its bool is
            // returned as is.
            StringBuilder strSql = new StringBuilder();

            SqlParameter[] parameters = null;
            CommandInfo cmdInfo;
            List<CommandInfo> lstSql = new List<CommandInfo>();
            //先往oo_master里面插入商品批发主表信息
            strSql.Append("insert into oo_master( ");
            strSql.Append("softid,sheet_no,trans_no,inout_type,branch_no,sheet_amt,oper_id,deal_man,oper_date,approve_date,pay_date,approve_flag,m_memo) ");
            strSql.Append(" values ( ");
            // oper_date, approve_date and pay_date take the server's getdate() value in the
            // statement text, not the model's dates.
            strSql.Append("@softid,@sheet_no,@trans_no,@inout_type,@branch_no,@sheet_amt,@oper_id,@deal_man,getdate() ,getdate() ,getdate(),@approve_flag,@m_memo) ");

            parameters = new[]{
					new SqlParameter("@softid", SqlDbType.Int,4),
					new SqlParameter("@sheet_no", SqlDbType.VarChar,20),
					new SqlParameter("@trans_no", SqlDbType.VarChar,2),
					new SqlParameter("@inout_type", SqlDbType.Int,4),
					new SqlParameter("@branch_no", SqlDbType.VarChar,6),
					new SqlParameter("@sheet_amt", SqlDbType.Decimal,13),
					new SqlParameter("@oper_id", SqlDbType.VarChar,4),
					new SqlParameter("@deal_man", SqlDbType.VarChar,4),
					new SqlParameter("@oper_date", SqlDbType.DateTime),
					new SqlParameter("@approve_date", SqlDbType.DateTime),
					new SqlParameter("@pay_date", SqlDbType.DateTime),
					new SqlParameter("@approve_flag", SqlDbType.VarChar,2),
					new SqlParameter("@m_memo",SqlDbType.VarChar,200)};
            parameters[0].Value = model.softid;
            parameters[1].Value = model.sheet_no;
            parameters[2].Value = model.trans_no;
            parameters[3].Value = model.inout_type;
            parameters[4].Value = model.branch_no;
            parameters[5].Value = model.sheet_amt;
            parameters[6].Value = model.oper_id;
            parameters[7].Value = model.deal_man;
            parameters[8].Value = model.oper_date;
            parameters[9].Value = model.approve_date;
            parameters[10].Value = model.pay_date;
            parameters[11].Value = model.approve_flag;
            parameters[12].Value = model.m_memo;
            cmdInfo = new CommandInfo(Utils.ToStringEx(strSql), parameters);
            lstSql.Add(cmdInfo);

            //添加商品批发详细信息
            foreach (var item in model.Listoo_detail)
            {
                //商品批发详细信息
                strSql = new StringBuilder();
                // With an empty Listoo_detail only the header is queued. A null list throws before
                // anything is executed.
                strSql.Append("insert into oo_detail(");
                strSql.Append("softid,sheet_no,sheet_sort,item_id,input_bar,max_pack,max_qty,unit_no,in_qty,sub_qty,give_qty,org_prc,real_prc,zk_rate,sub_amt,org_amt,valid_date,m_memo,curr_pack)");
                strSql.Append(" values (");
                strSql.Append("@softid,@sheet_no,@sheet_sort,@item_id,@input_bar,@max_pack,@max_qty,@unit_no,@in_qty,@sub_qty,@give_qty,@org_prc,@real_prc,@zk_rate,@sub_amt,@org_amt,@valid_date,@m_memo,@curr_pack)");
                // A fresh parameter array is built for every line, so no two queued commands share
                // an array.
                parameters = new[]{
					new SqlParameter("@softid", SqlDbType.Int,4),
					new SqlParameter("@sheet_no", SqlDbType.VarChar,20),
					new SqlParameter("@sheet_sort", SqlDbType.Int,4),
					new SqlParameter("@item_id", SqlDbType.Int,4),
					new SqlParameter("@input_bar", SqlDbType.VarChar,30),
					new SqlParameter("@max_pack", SqlDbType.Decimal,13),
					new SqlParameter("@max_qty", SqlDbType.Decimal,13),
					new SqlParameter("@unit_no", SqlDbType.VarChar,30),
					new SqlParameter("@in_qty", SqlDbType.Decimal,13),
					new SqlParameter("@sub_qty", SqlDbType.Decimal,13),
                    new SqlParameter("@give_qty", SqlDbType.Decimal,13),
					new SqlParameter("@org_prc", SqlDbType.Decimal,13),
					new SqlParameter("@real_prc", SqlDbType.Decimal,13),
					new SqlParameter("@zk_rate", SqlDbType.Decimal,13),
					new SqlParameter("@sub_amt", SqlDbType.Decimal,13),
					new SqlParameter("@org_amt", SqlDbType.Decimal,13),
					new SqlParameter("@valid_date", SqlDbType.DateTime),
					new SqlParameter("@m_memo", SqlDbType.VarChar,200),
					new SqlParameter("@curr_pack", SqlDbType.Decimal,13)};
                parameters[0].Value = item.softid;
                // Every detail row takes sheet_no from the header, so all lines attach to the same
                // sheet, while softid comes from the line itself.
                parameters[1].Value = model.sheet_no;
                parameters[2].Value = item.sheet_sort;
                parameters[3].Value = item.item_id;
                parameters[4].Value = item.input_bar;
                // A null max_pack, max_qty, org_prc, real_prc, zk_rate or curr_pack is sent as 0.
                // The other fields, such as the quantities, amounts and valid_date, are passed
                // through unchanged.
                parameters[5].Value = item.max_pack == null ? 0 : item.max_pack;
                parameters[6].Value = item.max_qty == null ? 0 : item.max_qty;
                parameters[7].Value = item.unit_no;
                parameters[8].Value = item.in_qty;
                parameters[9].Value = item.sub_qty;
                parameters[10].Value = item.give_qty;
                parameters[11].Value = item.org_prc == null ? 0 : item.org_prc;
                parameters[12].Value = item.real_prc == null ? 0 : item.real_prc;
                parameters[13].Value = item.zk_rate == null ? 0 : item.zk_rate;
                parameters[14].Value = item.sub_amt;
                parameters[15].Value = item.org_amt;
                parameters[16].Value = item.valid_date;
                parameters[17].Value = item.m_memo;
                parameters[18].Value = item.curr_pack == null ? 0 : item.curr_pack;
                cmdInfo = new CommandInfo(Utils.ToStringEx(strSql), parameters);
                lstSql.Add(cmdInfo);
            }
            // The database is chosen from the header's softid, even though each line carries its
            // own.
            int softid = Convert.ToInt32(model.softid);
            return new DbHelper(softid).NewExecuteSqlTran(lstSql);
        }
    }
}
