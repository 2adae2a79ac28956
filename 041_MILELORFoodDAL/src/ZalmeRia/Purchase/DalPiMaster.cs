/*
 * Stores and reads purchase sheets, each made of one pi_master row and its pi_detail rows,
 * overriding the base purchase DAL. Add and Delete queue parameterized commands in a list and run
 * them through one ExecuteSqlTran call, so a sheet is written or removed as a unit. Approve sets
 * approve_flag to '1'; after that, the deletes in Add and Delete leave that sheet's master and
 * details in place. GetMasterModel and QueryDetail read a sheet back, mapping rows with
 * MasterToModel and DataToDetailModel.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using MILELOR.Food.DAL.Interface;
using MILELOR.Food.Model;
using System.Data.Common;
using MILELOR.DBUtility;

namespace MILELOR.Food.DAL.ZalmeRia.Purchase
{
    /// <summary>
    /// Each override opens a DbHelper for the softid it is given, and nothing is kept between
    /// calls.
    /// </summary>
    public class DalPiMaster : DAL.Purchase.DalPiMaster, IDalPiMaster
    {
        #region  Method

        /// <summary>
    	/// 添加一条单据
    	/// </summary>
        public override void Add(pi_masterParam model, List<pi_detailParam> details)
        {
            StringBuilder strSql;
            CommandInfo cmdInfo = null;
            List<CommandInfo> sqls = new List<CommandInfo>();
            SqlParameter[] parameters = null;
            //修改补删除
            if (((IParam)model).isNew == false)
            {
                #region delete
                // When the sheet is not new, its old rows are queued for removal so the inserts
                // below replace them. When isNew is true, only inserts are queued.
                strSql = new StringBuilder();
                strSql.Append("delete from pi_master ");
                strSql.Append(" where softid=@softid and  sheet_no=@sheet_no and approve_flag<>'1' ");
                parameters = new SqlParameter[]{
					new SqlParameter("@softid", SqlDbType.Int),
                    new SqlParameter("@sheet_no", SqlDbType.VarChar,20)};
                parameters[0].Value = model.softid;
                parameters[1].Value = model.sheet_no;

                cmdInfo = new CommandInfo(strSql.ToString(), parameters);
                sqls.Add(cmdInfo);

                // Details of an approved sheet are kept, as its master is.
                strSql = new StringBuilder();
                strSql.Append("delete from pi_detail ");
                strSql.Append(" where  softid=@softid and sheet_no=@sheet_no ");
                // This runs after the master delete in the same transaction. For an unapproved
                // sheet the master is already gone, so the subquery finds nothing and every detail
                // row is deleted.
                strSql.Append(" and not exists (select 1 from pi_master where softid=@softid and sheet_no=@sheet_no and approve_flag='1') ");
                parameters = new SqlParameter[]{
					new SqlParameter("@softid", SqlDbType.Int),
                    new SqlParameter("@sheet_no", SqlDbType.VarChar,20)};
                parameters[0].Value = model.softid;
                parameters[1].Value = model.sheet_no;

                cmdInfo = new CommandInfo(strSql.ToString(), parameters);
                sqls.Add(cmdInfo);
                #endregion
            }

            // The master insert is queued after the deletes, so within the transaction the old
            // rows are removed before the new ones are written.
            strSql = new StringBuilder();
            strSql.Append("insert into pi_master(");
            strSql.Append("softid,sheet_no,sup_no,branch_no,sheet_amt,oper_id,deal_man,oper_date,approve_date,pay_date,approve_flag,m_memo)");
            strSql.Append(" values (");
            strSql.Append("@softid,@sheet_no,@sup_no,@branch_no,@sheet_amt,@oper_id,@deal_man,@oper_date,@approve_date,@pay_date,@approve_flag,@m_memo)");
            parameters = new SqlParameter[]{
					new SqlParameter("@softid", SqlDbType.Int,4),
					new SqlParameter("@sheet_no", SqlDbType.VarChar,20),
					new SqlParameter("@sup_no", SqlDbType.VarChar,15),
					new SqlParameter("@branch_no", SqlDbType.VarChar,6),
					new SqlParameter("@sheet_amt", SqlDbType.Decimal,13),
					new SqlParameter("@oper_id", SqlDbType.VarChar,4),
					new SqlParameter("@deal_man", SqlDbType.VarChar,4),
					new SqlParameter("@oper_date", SqlDbType.DateTime),
					new SqlParameter("@approve_date", SqlDbType.DateTime),
					new SqlParameter("@pay_date", SqlDbType.DateTime),
					new SqlParameter("@approve_flag", SqlDbType.VarChar,2),
					new SqlParameter("@m_memo", SqlDbType.VarChar,200)};
            parameters[0].Value = model.softid;
            parameters[1].Value = model.sheet_no;
            parameters[2].Value = model.sup_no;
            parameters[3].Value = model.branch_no;
            parameters[4].Value = model.sheet_amt;
            parameters[5].Value = model.oper_id;
            parameters[6].Value = model.deal_man;
            parameters[7].Value = model.oper_date;
            parameters[8].Value = model.approve_date;
            parameters[9].Value = model.pay_date;
            parameters[10].Value = model.approve_flag;
            parameters[11].Value = model.m_memo;
            cmdInfo = new CommandInfo(strSql.ToString(), parameters);
            sqls.Add(cmdInfo);

            // Each detail gets its own insert and its own parameter array. details must not be
            // null: a null list throws here before any command has run.
            foreach (pi_detailParam detail in details)
            {
                strSql = new StringBuilder();
                strSql.Append("insert into pi_detail(");
                strSql.Append("softid,sheet_no,sheet_sort,item_id,input_bar,max_pack,max_qty,unit_no,in_qty,sub_qty,give_qty,org_prc,org_amt,real_prc,zk_rate,sub_amt,valid_date,m_memo)");
                strSql.Append(" values (");
                strSql.Append("@softid,@sheet_no,@sheet_sort,@item_id,@input_bar,@max_pack,@max_qty,@unit_no,@in_qty,@sub_qty,@give_qty,@org_prc,@org_amt,@real_prc,@zk_rate,@sub_amt,@valid_date,@m_memo)");
                parameters = new SqlParameter[]{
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
					new SqlParameter("@org_amt", SqlDbType.Decimal,13),
					new SqlParameter("@real_prc", SqlDbType.Decimal,13),
					new SqlParameter("@zk_rate", SqlDbType.Decimal,13),
					new SqlParameter("@sub_amt", SqlDbType.Decimal,13),
					new SqlParameter("@valid_date", SqlDbType.DateTime),
					new SqlParameter("@m_memo", SqlDbType.VarChar,200)};
                // The values come from each detail row, including its own softid and sheet_no, not
                // from the master model.
                parameters[0].Value = detail.softid;
                parameters[1].Value = detail.sheet_no;
                parameters[2].Value = detail.sheet_sort;
                parameters[3].Value = detail.item_id;
                parameters[4].Value = detail.input_bar;
                parameters[5].Value = detail.max_pack;
                parameters[6].Value = detail.max_qty;
                parameters[7].Value = detail.unit_no;
                parameters[8].Value = detail.in_qty;
                parameters[9].Value = detail.sub_qty;
                parameters[10].Value = detail.give_qty;
                parameters[11].Value = detail.org_prc;
                parameters[12].Value = detail.org_amt;
                parameters[13].Value = detail.real_prc;
                parameters[14].Value = detail.zk_rate;
                parameters[15].Value = detail.sub_amt;
                parameters[16].Value = detail.valid_date;
                parameters[17].Value = detail.m_memo;

                cmdInfo = new CommandInfo(strSql.ToString(), parameters);
                sqls.Add(cmdInfo);
            }
            // Every queued command runs in one ExecuteSqlTran call on the master's softid.
            new DbHelper(model.softid).ExecuteSqlTran(sqls);
        }
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public override void Delete(int softId, params string[] sheetNos)
        {
            // Builds two commands per sheet number and runs the whole list in one ExecuteSqlTran
            // call; passing no sheet numbers gives an empty list.
            List<CommandInfo> sqls = new List<CommandInfo>();
            StringBuilder strSql = new StringBuilder();
            SqlParameter[] parameters = null;
            foreach (string sheetNo in sheetNos)
            {
                strSql = new StringBuilder();
                strSql.Append("delete from pi_master ");
                // Approved masters are kept, and so are their detail rows below.
                strSql.Append(" where softid=@softid and  sheet_no=@sheet_no and approve_flag<>'1' ");
                parameters = new SqlParameter[]{
					new SqlParameter("@softid", SqlDbType.Int),
					new SqlParameter("@sheet_no", SqlDbType.VarChar,20)
					};
                parameters[0].Value = softId;
                parameters[1].Value = sheetNo;
                CommandInfo cmdInfo = new CommandInfo(strSql.ToString(), parameters);
                sqls.Add(cmdInfo);

                strSql = new StringBuilder();
                strSql.Append("delete from pi_detail ");
                strSql.Append(" where  softid=@softid and sheet_no=@sheet_no ");
                // As in Add, the master delete is queued first, so the subquery blocks only
                // details whose master is approved.
                strSql.Append(" and not exists (select 1 from pi_master where softid=@softid and sheet_no=@sheet_no and approve_flag='1') ");
                parameters = new SqlParameter[]{
					new SqlParameter("@softid", SqlDbType.Int),
					new SqlParameter("@sheet_no", SqlDbType.VarChar,20)
					};
                parameters[0].Value = softId;
                parameters[1].Value = sheetNo;
                cmdInfo = new CommandInfo(strSql.ToString(), parameters);
                sqls.Add(cmdInfo);
            }
            new DbHelper(softId).ExecuteSqlTran(sqls);
        }

        /// <summary>
        /// 审核
        /// </summary>
        public override void Approve(int softId, string sheetNo)
        {
            // Only a sheet not yet approved is updated, so approving twice or an unknown sheet
            // number changes no row. This is a single statement run outside ExecuteSqlTran.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update pi_master  set approve_flag='1'");
            strSql.Append(" where softid=@softid and  sheet_no=@sheet_no and approve_flag<>'1' ");
            SqlParameter[] parameters = {
					new SqlParameter("@softid", SqlDbType.Int),
					new SqlParameter("@sheet_no", SqlDbType.VarChar,20)
					};
            parameters[0].Value = softId;
            parameters[1].Value = sheetNo;

            new DbHelper(softId).ExecuteSql(strSql.ToString(), parameters);
        }

        /// <summary>
        /// 获取单据
        /// </summary>
        public override pi_masterParam GetMasterModel(int softId, string sheetNo)
        {
            try
            {
                // Returns null when no row matches the softid and sheet number.
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select top 1 sheet_no,sup_no,branch_no,sheet_amt,oper_id,deal_man,oper_date,approve_date,pay_date,approve_flag,m_memo from pi_master ");
                strSql.Append(" where softid=@softid and  sheet_no=@sheet_no ");
                SqlParameter[] parameters = {
					new SqlParameter("@softid", SqlDbType.Int),
					new SqlParameter("@sheet_no", SqlDbType.VarChar,20)
					};
                parameters[0].Value = softId;
                parameters[1].Value = sheetNo;

                DataTable dt = new DbHelper(softId).QueryTable(strSql.ToString(), parameters);
                if (dt != null && dt.Rows.Count > 0)
                {
                    // Two ToFieldCHNName passes run over the table, first with the supplier query
                    // model and then with branch, before the first row is mapped.
                    dt = DalCommand.ToFieldCHNName(dt, softId, pubQueryModel.supplier);
                    dt = DalCommand.ToFieldCHNName(dt, softId, pubQueryModel.branch);
                    return MasterToModel(dt.Rows[0]);
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 查询明细记录
        /// </summary>
        public override List<pi_detailParam> QueryDetail(CriteriaParam param)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append(" select sheet_no,sheet_sort,a.item_id,input_bar,unit_no,unit_factory,in_qty,sub_qty,org_prc,org_amt,real_prc,");
                strSql.Append(" zk_rate,sub_amt,valid_date,m_memo,b.item_name,b.item_subno,b.item_barcode,b.item_size");
                strSql.Append("  from pi_detail  a,bi_item b");
                // The inner join with bi_item on softid and item_id drops detail rows whose item
                // has no bi_item row.
                strSql.Append("  where a.softid=b.softid and  a.item_id=b.item_id ");
                strSql.Append(" and a.softid=@softid ");
                strSql.Append(" and a.sheet_no=@sheet_no ");

                SqlParameter[] parameters = {
					new SqlParameter("@softid", SqlDbType.Int),
					new SqlParameter("@sheet_no", SqlDbType.VarChar,20)
					};
                parameters[0].Value = param.softid;
                parameters[1].Value = param.sheeNo;

                DataTable dt = new DbHelper(param.softid).QueryTable(strSql.ToString(), parameters);
                if (dt != null && dt.Rows.Count > 0)
                {
                    return DataToDetailModel(dt);
                }
                else
                {
                    // Returns an empty list, not null, when the sheet has no joined rows.
                    return new List<pi_detailParam>();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        #endregion
    }
}
