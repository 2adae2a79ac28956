/*
 * Stores purchase sheets as one pi_master header row plus pi_detail line rows, keyed by softid and
 * sheet_no, and reads them back. Every write is built as a list of parameterized CommandInfo
 * statements. The whole list goes to DBHelperMySQL.ExecuteSqlTran in one call, so a header and its
 * lines are written or removed together. Saving over an existing sheet and deleting sheets both
 * check approve_flag, and rows under a header whose flag is '1' are left in place. Approve is the
 * member that sets that flag. Reads map the header through MasterToModel and the lines, joined to
 * bi_item, through DataToDetailModel.
 */
using System;
using System.Data;
using System.Collections.Generic;
using MySql.Data.MySqlClient;
using MILELOR.Food.Model;
using System.Text;
using MILELOR.DBUtility;
using MILELOR.Utility;

namespace MILELOR.Food.DAL.Purchase
{
    /// <summary>
    ///进货单主表
    /// </summary>
    public class DalPiMaster : MILELOR.Food.DAL.Interface.IDalPiMaster
    {
        #region  新增表头、明细

        /// <summary>
        /// Saves a whole sheet. When model.isNew is false, the old header and lines are queued for
        /// deletion first, so an edit replaces the stored rows instead of adding to them. The list
        /// order is: delete header, delete lines, insert header, then one insert per detail. Detail
        /// inserts take softid and sheet_no from each detail item, not from model, so callers must
        /// fill them in to match the header.
        /// </summary>
        public virtual void Add(pi_masterParam model, List<pi_detailParam> details)
        {
            StringBuilder strSql = new StringBuilder();
            CommandInfo cmd = null;
            // strSql and cmd are replaced for every statement, while lstCmd collects the
            // statements in the order they must run.
            List<CommandInfo> lstCmd = new List<CommandInfo>();

            if (model.isNew == false)
            {
                strSql = new StringBuilder();
                strSql.Append("delete from pi_master ");
                // The approve_flag<>'1' condition keeps approved headers. This delete must come
                // before the detail delete below, because that statement checks whether the header
                // still exists.
                strSql.Append(" where softid=@softid and  sheet_no=@sheet_no and approve_flag<>'1' ");

                MySqlParameter[] parameterM ={
					new MySqlParameter("@softid", MySqlDbType.Int32,4),
                    new MySqlParameter("@sheet_no", MySqlDbType.VarChar,20),
					};
                parameterM[0].Value = model.softid;
                parameterM[1].Value = model.sheet_no;

                cmd = new CommandInfo(parameterM, strSql.ToString());
                lstCmd.Add(cmd);

                //删除明细
                strSql = new StringBuilder();
                strSql.Append("delete from pi_detail ");
                strSql.Append(" where softid=@softid and sheet_no=@sheet_no ");
                // The statement runs after the header delete in the same list. If the header was
                // unapproved it is already gone, so not exists is true and its lines are removed.
                // If it was approved it still exists, so its lines are kept.
                strSql.Append(" and not exists (select 1 from pi_master where softid=@softid and sheet_no=@sheet_no and approve_flag='1') ");

                MySqlParameter[] parameterD ={
					    new MySqlParameter("@softid", MySqlDbType.Int32,4),
                        new MySqlParameter("@sheet_no", MySqlDbType.VarChar,20),
					};
                parameterD[0].Value = model.softid;
                parameterD[1].Value = model.sheet_no;

                cmd = new CommandInfo(parameterD, strSql.ToString());
                lstCmd.Add(cmd);
            }

            //master
            strSql = new StringBuilder();
            // The header insert is queued after both deletes, so for an edited unapproved sheet
            // the old header with the same softid and sheet_no is removed before the new one is
            // written.
            strSql.Append("insert into pi_master(");
            strSql.Append("softid,sheet_no,sup_no,branch_no,sheet_amt,oper_id,deal_man,oper_date,approve_date,pay_date,approve_flag,m_memo)");
            strSql.Append(" values (");
            strSql.Append("@softid,@sheet_no,@sup_no,@branch_no,@sheet_amt,@oper_id,@deal_man,@oper_date,@approve_date,@pay_date,@approve_flag,@m_memo)");
            MySqlParameter[] parametersM = {
					new MySqlParameter("@softid", MySqlDbType.Int32,4),
					new MySqlParameter("@sheet_no", MySqlDbType.VarChar,20),
					new MySqlParameter("@sup_no", MySqlDbType.VarChar,15),
					new MySqlParameter("@branch_no", MySqlDbType.VarChar,6),
					new MySqlParameter("@sheet_amt", MySqlDbType.Decimal,13),
					new MySqlParameter("@oper_id", MySqlDbType.VarChar,4),
					new MySqlParameter("@deal_man", MySqlDbType.VarChar,4),
					new MySqlParameter("@oper_date", MySqlDbType.DateTime),
					new MySqlParameter("@approve_date", MySqlDbType.DateTime),
					new MySqlParameter("@pay_date", MySqlDbType.DateTime),
					new MySqlParameter("@approve_flag", MySqlDbType.VarChar,2),
					new MySqlParameter("@m_memo", MySqlDbType.VarChar,200)};
            parametersM[0].Value = model.softid;
            parametersM[1].Value = model.sheet_no;
            parametersM[2].Value = model.sup_no;
            parametersM[3].Value = model.branch_no;
            parametersM[4].Value = model.sheet_amt;
            parametersM[5].Value = model.oper_id;
            parametersM[6].Value = model.deal_man;
            parametersM[7].Value = model.oper_date;
            parametersM[8].Value = model.approve_date;
            parametersM[9].Value = model.pay_date;
            parametersM[10].Value = model.approve_flag;
            parametersM[11].Value = model.m_memo;

            cmd = new CommandInfo(parametersM, strSql.ToString());
            lstCmd.Add(cmd);

            //detail
            foreach (pi_detailParam m in details)
            {
                strSql = new StringBuilder();
                strSql.Append("insert into pi_detail(");
                strSql.Append("softid,sheet_no,sheet_sort,item_id,input_bar,max_pack,max_qty,unit_no,in_qty,sub_qty,give_qty,org_prc,org_amt,real_prc,zk_rate,sub_amt,valid_date,m_memo)");
                strSql.Append(" values (");
                strSql.Append("@softid,@sheet_no,@sheet_sort,@item_id,@input_bar,@max_pack,@max_qty,@unit_no,@in_qty,@sub_qty,@give_qty,@org_prc,@org_amt,@real_prc,@zk_rate,@sub_amt,@valid_date,@m_memo)");
                MySqlParameter[] parametersD = {
					    new MySqlParameter("@softid", MySqlDbType.Int32,4),
					    new MySqlParameter("@sheet_no", MySqlDbType.VarChar,20),
					    new MySqlParameter("@sheet_sort", MySqlDbType.Int32,4),
					    new MySqlParameter("@item_id", MySqlDbType.Int32,4),
					    new MySqlParameter("@input_bar", MySqlDbType.VarChar,30),
					    new MySqlParameter("@max_pack", MySqlDbType.Decimal,13),
					    new MySqlParameter("@max_qty", MySqlDbType.Decimal,13),
					    new MySqlParameter("@unit_no", MySqlDbType.VarChar,30),
					    new MySqlParameter("@in_qty", MySqlDbType.Decimal,13),
					    new MySqlParameter("@sub_qty", MySqlDbType.Decimal,13),
					    new MySqlParameter("@give_qty", MySqlDbType.Decimal,13),
					    new MySqlParameter("@org_prc", MySqlDbType.Decimal,13),
					    new MySqlParameter("@org_amt", MySqlDbType.Decimal,13),
					    new MySqlParameter("@real_prc", MySqlDbType.Decimal,13),
					    new MySqlParameter("@zk_rate", MySqlDbType.Decimal,13),
					    new MySqlParameter("@sub_amt", MySqlDbType.Decimal,13),
					    new MySqlParameter("@valid_date", MySqlDbType.DateTime),
					    new MySqlParameter("@m_memo", MySqlDbType.VarChar,200)};

                parametersD[0].Value = m.softid;
                parametersD[1].Value = m.sheet_no;
                parametersD[2].Value = m.sheet_sort;
                parametersD[3].Value = m.item_id;
                parametersD[4].Value = m.input_bar;
                parametersD[5].Value = m.max_pack;
                parametersD[6].Value = m.max_qty;
                parametersD[7].Value = m.unit_no;
                parametersD[8].Value = m.in_qty;
                parametersD[9].Value = m.sub_qty;
                parametersD[10].Value = m.give_qty;
                parametersD[11].Value = m.org_prc;
                parametersD[12].Value = m.org_amt;
                parametersD[13].Value = m.real_prc;
                parametersD[14].Value = m.zk_rate;
                parametersD[15].Value = m.sub_amt;
                parametersD[16].Value = m.valid_date;
                parametersD[17].Value = m.m_memo;

                cmd = new CommandInfo(parametersD, strSql.ToString());
                lstCmd.Add(cmd);
            }

            // All queued statements are handed to ExecuteSqlTran in a single call, so the deletes,
            // the header insert and the line inserts are applied as one batch in list order.
            DBHelperMySQL.ExecuteSqlTran(lstCmd);
        }
        #endregion


        #region  删除表头、明细

        /// <summary>
        /// Deletes any number of sheets for one softid. For each sheet number it queues the same
        /// header-then-lines delete pair used by Add, so approved sheets and their lines stay. With
        /// no sheetNos the list stays empty and ExecuteSqlTran receives no statements.
        /// </summary>
        public virtual void Delete(int softId, params string[] sheetNos)
        {
            List<CommandInfo> lstCmd = new List<CommandInfo>();

            StringBuilder strSql = new StringBuilder();
            foreach (var sheetNo in sheetNos)
            {
                strSql = new StringBuilder();
                strSql.Append("delete from pi_master ");
                strSql.Append(" where softid=@softid and  sheet_no=@sheet_no and approve_flag<>'1' ");

                MySqlParameter[] parameterM ={
					new MySqlParameter("@softid", MySqlDbType.Int32,4),
                    new MySqlParameter("@sheet_no", MySqlDbType.VarChar,20),
					};
                parameterM[0].Value = softId;
                parameterM[1].Value = sheetNo;

                CommandInfo cmd = new CommandInfo(parameterM, strSql.ToString());
                lstCmd.Add(cmd);

                //删除明细
                strSql = new StringBuilder();
                strSql.Append("delete from pi_detail ");
                strSql.Append(" where softid=@softid and sheet_no=@sheet_no ");
                // This works only because the header delete for the same sheet is queued just
                // before it. A removed header makes not exists true, while an approved header
                // blocks the line delete.
                strSql.Append(" and not exists (select 1 from pi_master where softid=@softid and sheet_no=@sheet_no and approve_flag='1') ");

                MySqlParameter[] parameterD ={
					   new MySqlParameter("@softid", MySqlDbType.Int32,4),
                       new MySqlParameter("@sheet_no", MySqlDbType.VarChar,20),
					};
                parameterD[0].Value = softId;
                parameterD[1].Value = sheetNo;

                cmd = new CommandInfo(parameterD, strSql.ToString());
                lstCmd.Add(cmd);
            }
            // One call covers every sheet number passed, so deletes for all sheets are submitted
            // together.
            DBHelperMySQL.ExecuteSqlTran(lstCmd);
        }
        #endregion

        #region  审核进货单


        /// <summary>
        /// Marks one sheet as approved. The approve_flag&lt;&gt;'1' filter means a repeat call
        /// matches no rows. The count returned by ExecuteSql is discarded, so the caller cannot
        /// tell whether any row changed.
        /// </summary>
        public virtual void Approve(int softId, string sheetNo)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update pi_master  set approve_flag='1'");
            strSql.Append(" where softid=@softid and  sheet_no=@sheet_no and approve_flag<>'1' ");

            MySqlParameter[] parameterM ={
					new MySqlParameter("@softid", MySqlDbType.Int32),
                    new MySqlParameter("@sheet_no", MySqlDbType.VarChar,20),
					};
            parameterM[0].Value = softId;
            parameterM[1].Value = sheetNo;

            DBHelperMySQL.ExecuteSql(strSql.ToString(), parameterM);
        }

        #endregion


        #region  获取表头
        /// <summary>
        /// Returns the header of one sheet, or null when no row matches softid and sheet_no. LIMIT
        /// 1 keeps at most one row. The softid column is not selected, so softid on the returned
        /// model is not set from the database.
        /// </summary>
        public virtual pi_masterParam GetMasterModel(int softId, string sheetNo)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append(@"select sheet_no,sup_no,branch_no,sheet_amt,oper_id,deal_man,oper_date,approve_date,pay_date,approve_flag,m_memo from pi_master");
                strSql.Append(" where softid=@softid and  sheet_no=@sheet_no LIMIT 1");
                MySqlParameter[] param ={
					new MySqlParameter("@softid", MySqlDbType.Int32),
					new MySqlParameter("@sheet_no", MySqlDbType.VarChar,20)};

                param[0].Value = softId;
                param[1].Value = sheetNo;

                DataTable dt = DBHelperMySQL.QueryTable(strSql.ToString(), param);
                if (dt != null && dt.Rows.Count > 0)
                {
                    //以中文方式返回将编号转换为名称
                    dt = DalCommand.ToFieldCHNName(dt, softId, pubQueryModel.供应商);
                    dt = DalCommand.ToFieldCHNName(dt, softId, pubQueryModel.机构);
                    // The select list has no sup_name or branch_name column, so MasterToModel
                    // relies on the table returned by the two ToFieldCHNName calls to carry them.
                    // Only the first row is mapped.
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
        /// Maps one header row, converting each column through the Utils helpers. The row must
        /// contain sup_name and branch_name as well as the selected columns, because the DataRow
        /// indexer throws for a column that is not present.
        /// </summary>
        protected pi_masterParam MasterToModel(DataRow row)
        {
            return new pi_masterParam 
            {
              sheet_no= Utils.ToStringEx(row["sheet_no"]),
              sup_no= Utils.ToStringEx(row["sup_no"]),
              sup_name= Utils.ToStringEx(row["sup_name"]),
              branch_no= Utils.ToStringEx(row["branch_no"]),
              branch_name= Utils.ToStringEx(row["branch_name"]),
              sheet_amt= Utils.ToDecimal(row["sheet_amt"]),
              oper_id= Utils.ToStringEx(row["oper_id"]),
              deal_man= Utils.ToStringEx(row["deal_man"]),
              oper_date= Utils.ToDateTime(row["oper_date"]),
              approve_date= Utils.ToDateTime(row["approve_date"]),
              pay_date= Utils.ToDateTime(row["pay_date"]),
              approve_flag= Utils.ToStringEx(row["approve_flag"]),
              m_memo= Utils.ToStringEx( row["m_memo"])

            };
        }
        #endregion

        #region  查询进货明细
        /// <summary>
        /// 查询进货明细
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public virtual List<pi_detailParam> QueryDetail(CriteriaParam param)
        {
            try
            {
                // The inner join to bi_item on softid and item_id means a line whose item_id has
                // no bi_item row for the same softid is left out of the result. The item name,
                // subno, barcode and size come from bi_item.
                StringBuilder strSql = new StringBuilder();
                strSql.Append(@" select sheet_no,sheet_sort,a.item_id,input_bar,unit_no,unit_factory,in_qty,sub_qty,org_prc,org_amt,real_prc,");
                strSql.Append(@" zk_rate,sub_amt,valid_date,m_memo,b.item_name,b.item_subno,b.item_barcode,b.item_size");
                strSql.Append("  from pi_detail  a,bi_item b");
                strSql.Append("  where a.softid=b.softid and  a.item_id=b.item_id ");
                strSql.Append(" and a.softid=@softid ");
                strSql.Append(" and a.sheet_no=@sheet_no ");

                MySqlParameter[] param1 ={
					new MySqlParameter("@softid", MySqlDbType.Int32),
					new MySqlParameter("@sheet_no", MySqlDbType.VarChar,20)};

                // The sheet number comes from param.sheeNo, and softid limits both tables through
                // the join condition.
                param1[0].Value = param.softid;
                param1[1].Value = param.sheeNo;

                DataTable dt = DBHelperMySQL.QueryTable(strSql.ToString(), param1);
                // An empty or null table gives an empty list rather than null, unlike
                // GetMasterModel, so callers can iterate the result without a null check.
                if (dt != null && dt.Rows.Count > 0)
                {
                    return DataToDetailModel(dt);
                }
                else
                {
                    return new List<pi_detailParam>();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// Converts each row of the joined detail query into a pi_detailParam, in table order.
        /// Values that query does not return (softid, max_pack, max_qty, give_qty) are not assigned
        /// here.
        /// </summary>
        protected List<pi_detailParam> DataToDetailModel(global::System.Data.DataTable dts)
        {
            List<pi_detailParam> lst = new List<pi_detailParam>();
            pi_detailParam model = null;

            foreach (DataRow dr in dts.Rows)
            {
                model = new pi_detailParam();
                model.sheet_no = Utils.ToStringEx(dr["sheet_no"]);
                model.sheet_sort = Utils.ToIntEx(dr["sheet_sort"]);
                model.item_id = Utils.ToIntEx(dr["item_id"]);
                model.input_bar = Utils.ToStringEx(dr["input_bar"]);

                model.unit_no = Utils.ToStringEx(dr["unit_no"]);
                model.unit_factory = Utils.ToDecimal(dr["unit_factory"]);
                model.in_qty = Utils.ToDecimal(dr["in_qty"]);
                model.sub_qty = Utils.ToDecimal(dr["sub_qty"]);
                model.org_prc = Utils.ToDecimal(dr["org_prc"]);
                model.org_amt = Utils.ToDecimal(dr["org_amt"]);
                model.real_prc = Utils.ToDecimal(dr["real_prc"]);
                model.zk_rate = Utils.ToDecimal(dr["zk_rate"]);
                model.sub_amt = Utils.ToDecimal(dr["sub_amt"]);

                model.valid_date = Utils.ToDateTime(dr["valid_date"]);
                model.m_memo = Utils.ToStringEx(dr["m_memo"]);

                model.item_name = Utils.ToStringEx(dr["item_name"]);
                model.item_subno = Utils.ToStringEx(dr["item_subno"]);
                model.item_barcode = Utils.ToStringEx(dr["item_barcode"]);
                model.item_size = Utils.ToStringEx(dr["item_size"]);

                lst.Add(model);
            }

            return lst;
        }
        #endregion
    }
}
