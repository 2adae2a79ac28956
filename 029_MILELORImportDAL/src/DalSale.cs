/*
 * Writes imported sales into the down SQLite database and answers lookups the import needs. Add
 * inserts one master row, then each detail row and each pay row, inside a single transaction.
 * After the commit it records the sheet's flow number through DalSheetNo unless the sheet type is
 * 21 or 41. Exists and ExistSale query the down database for an open pos_deal record and for
 * earlier imported sales. SelectStock and GetDefultStockNo read branches from the up database.
 * Each method creates and disposes its own DbHelperSQLite, so no connection or transaction is
 * shared between calls.
 */
using MILELOR.DBUtility;
using MILELOR.Import.Model;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SQLite;
namespace MILELOR.Import.DAL
{
    public class DalSale
    {
        /// <summary>
        /// Writes the master, the details and the pays in that order under one transaction. Any
        /// exception before the commit rolls the whole sale back and is rethrown to the caller;
        /// this includes a null details or pays list reached by foreach. The softid and sheet_no on
        /// each detail and pay come from those objects, not from master, so the caller must set
        /// them to match the master.
        /// </summary>
        public void Add(pos_master master, List<pos_detail> details, List<pos_pay> pays, List<pos_detailtaste> tastes)
        {
            DalSheetNo dalSheetNo = new DalSheetNo();
            StringBuilder strSql = new StringBuilder();
            SQLiteParameter[] parameters = null;
            using (DbHelperSQLite db = new DbHelperSQLite(DbOperate.down))
            {
                try
                {
                    // The transaction is opened on the same helper that runs every insert through
                    // ExecuteSqlTran. The using block disposes that helper after the commit or the
                    // rollback.
                    db.BeginTransaction();
                    #region master
                    strSql = new StringBuilder();
                    strSql.Append("insert into pos_master(");
                    strSql.Append("softid,sheet_no,org_amt,real_amt,pay_amt,ml_amt,ret_flag,appr_flag,pos_memo,sheet_type,branch_no,oper_date,oper_txt,deal_no,oper_id,jh_no,vip_no,pos_frm,sect_no,desk_no,org_sheet)");
                    strSql.Append(" values (");
                    strSql.Append("@softid,@sheet_no,@org_amt,@real_amt,@pay_amt,@ml_amt,@ret_flag,@appr_flag,@pos_memo,@sheet_type,@branch_no,@oper_date,@oper_txt,@deal_no,@oper_id,@jh_no,@vip_no,@pos_frm,@sect_no,@desk_no,@org_sheet)");
                    // The column list, the values list, this array and the index assignments below
                    // all follow one order. A column added in one of them must be added at the
                    // same position in all four.
                    parameters = new SQLiteParameter[]{
					            new SQLiteParameter("@softid", DbType.String,30),
					            new SQLiteParameter("@sheet_no", DbType.String,20),
					            new SQLiteParameter("@org_amt", DbType.Decimal,8),
					            new SQLiteParameter("@real_amt", DbType.Decimal,8),
					            new SQLiteParameter("@pay_amt", DbType.Decimal,8),
					            new SQLiteParameter("@ml_amt", DbType.Decimal,8),
					            new SQLiteParameter("@ret_flag", DbType.String,1),
					            new SQLiteParameter("@appr_flag", DbType.String,1),
					            new SQLiteParameter("@pos_memo", DbType.String,100),
					            new SQLiteParameter("@sheet_type", DbType.String,2),
					            new SQLiteParameter("@branch_no", DbType.String,6),
					            new SQLiteParameter("@oper_date", DbType.DateTime),
					            new SQLiteParameter("@oper_txt", DbType.String,10),
					            new SQLiteParameter("@deal_no", DbType.String,20),
					            new SQLiteParameter("@oper_id", DbType.String,4),
					            new SQLiteParameter("@jh_no", DbType.String,2),
					            new SQLiteParameter("@vip_no", DbType.String,30),
					            new SQLiteParameter("@pos_frm", DbType.String,30),
					            new SQLiteParameter("@sect_no", DbType.String,2),
					            new SQLiteParameter("@desk_no", DbType.String,10),
					            new SQLiteParameter("@org_sheet", DbType.String,20)};
                    parameters[0].Value = master.softid;
                    parameters[1].Value = master.sheet_no;
                    parameters[2].Value = master.org_amt;
                    parameters[3].Value = master.real_amt;
                    parameters[4].Value = master.pay_amt;
                    parameters[5].Value = master.ml_amt;
                    parameters[6].Value = master.ret_flag;
                    parameters[7].Value = master.appr_flag;
                    parameters[8].Value = master.pos_memo;
                    parameters[9].Value = master.sheet_type;
                    parameters[10].Value = master.branch_no;
                    parameters[11].Value = master.oper_date;
                    parameters[12].Value = master.oper_txt;
                    parameters[13].Value = master.deal_no;
                    parameters[14].Value = master.oper_id;
                    parameters[15].Value = master.jh_no;
                    parameters[16].Value = master.vip_no;
                    // A null, empty or whitespace-only pos_frm is saved as "PC". ExistSale later
                    // looks for the value "Import" in this column.
                    if (string.IsNullOrWhiteSpace(master.pos_frm)) parameters[17].Value = "PC"; else parameters[17].Value = master.pos_frm;
                    parameters[18].Value = master.sect_no;
                    parameters[19].Value = master.desk_no;
                    parameters[20].Value = master.org_sheet;

                    // The master insert runs first; if it fails, no detail or pay insert is
                    // attempted.
                    db.ExecuteSqlTran(strSql.ToStringEx(), parameters);
                    #endregion

                    #region details
                    foreach (pos_detail det in details)
                    {
                        // Each detail gets a fresh builder and parameter array, so no value from
                        // one row carries over to the next.
                        strSql = new StringBuilder();
                        strSql.Append("insert into pos_detail(");
                        strSql.Append("softid,sheet_no,sub_qty,org_prc,real_prc,org_amt,real_amt,spec_type,spec_sheet,vip_integral,sale_man,ml_amt,sheet_sort,power_id,cost_prc,cost_amt,sale_memo,oper_date,item_id,input_bar,sell_way,unit_type,unit_no,unit_pack,item_name,item_subno,pack_no,item_size,is_itemcs,cls_no,color_id,cm_id,color_name,cm_name,is_print)");
                        strSql.Append(" values (");
                        strSql.Append("@softid,@sheet_no,@sub_qty,@org_prc,@real_prc,@org_amt,@real_amt,@spec_type,@spec_sheet,@vip_integral,@sale_man,@ml_amt,@sheet_sort,@power_id,@cost_prc,@cost_amt,@sale_memo,@oper_date,@item_id,@input_bar,@sell_way,@unit_type,@unit_no,@unit_pack,@item_name,@item_subno,@pack_no,@item_size,@is_itemcs,@cls_no,@color_id,@cm_id,@color_name,@cm_name,@is_print)");
                        parameters = new SQLiteParameter[]{
					            new SQLiteParameter("@softid", DbType.String,30),
					            new SQLiteParameter("@sheet_no", DbType.String,20),
					            new SQLiteParameter("@sub_qty", DbType.Decimal,8),
					            new SQLiteParameter("@org_prc", DbType.Decimal,8),
					            new SQLiteParameter("@real_prc", DbType.Decimal,8),
					            new SQLiteParameter("@org_amt", DbType.Decimal,8),
					            new SQLiteParameter("@real_amt", DbType.Decimal,8),
					            new SQLiteParameter("@spec_type", DbType.String,2),
					            new SQLiteParameter("@spec_sheet", DbType.String,20),
					            new SQLiteParameter("@vip_integral", DbType.Decimal,8),
					            new SQLiteParameter("@sale_man", DbType.String,4),
					            new SQLiteParameter("@ml_amt", DbType.Decimal,8),
					            new SQLiteParameter("@sheet_sort", DbType.Int32,4),
					            new SQLiteParameter("@power_id", DbType.String,4),
					            new SQLiteParameter("@cost_prc", DbType.Decimal,8),
					            new SQLiteParameter("@cost_amt", DbType.Decimal,8),
					            new SQLiteParameter("@sale_memo", DbType.String,100),
					            new SQLiteParameter("@oper_date", DbType.DateTime),
					            new SQLiteParameter("@item_id", DbType.Int32,4),
					            new SQLiteParameter("@input_bar", DbType.String,30),
					            new SQLiteParameter("@sell_way", DbType.String,2),
					            new SQLiteParameter("@unit_type", DbType.String,1),
					            new SQLiteParameter("@unit_no", DbType.String,30),
					            new SQLiteParameter("@unit_pack", DbType.Decimal,8),
					            new SQLiteParameter("@item_name", DbType.String,30),
					            new SQLiteParameter("@item_subno", DbType.String,30),
					            new SQLiteParameter("@pack_no", DbType.Int32),
					            new SQLiteParameter("@item_size", DbType.String,30),
					            new SQLiteParameter("@is_itemcs", DbType.String,30),
					            new SQLiteParameter("@cls_no", DbType.String,10),
					            new SQLiteParameter("@color_id", DbType.Int32),
					            new SQLiteParameter("@cm_id", DbType.Int32),
					            new SQLiteParameter("@color_name", DbType.String,30),
					            new SQLiteParameter("@cm_name", DbType.String,30),
					            new SQLiteParameter("@is_print", DbType.String,30)};
                        parameters[0].Value = det.softid;
                        parameters[1].Value = det.sheet_no;
                        parameters[2].Value = det.sub_qty;
                        parameters[3].Value = det.org_prc;
                        parameters[4].Value = det.real_prc;
                        parameters[5].Value = det.org_amt;
                        parameters[6].Value = det.real_amt;
                        parameters[7].Value = det.spec_type;
                        parameters[8].Value = det.spec_sheet;
                        parameters[9].Value = det.vip_integral;
                        parameters[10].Value = det.sale_man;
                        parameters[11].Value = det.ml_amt;
                        parameters[12].Value = det.sheet_sort;
                        parameters[13].Value = det.power_id;
                        parameters[14].Value = det.cost_prc;
                        parameters[15].Value = det.cost_amt;
                        parameters[16].Value = det.sale_memo;
                        // The detail's oper_date is taken from the master, so every detail row
                        // carries the sale's oper_date.
                        parameters[17].Value = master.oper_date;
                        parameters[18].Value = det.item_id;
                        parameters[19].Value = det.input_bar;
                        parameters[20].Value = det.sell_way;
                        parameters[21].Value = det.unit_type;
                        parameters[22].Value = det.unit_no;
                        parameters[23].Value = det.unit_pack;
                        parameters[24].Value = det.item_name;
                        parameters[25].Value = det.item_subno;
                        parameters[26].Value = det.pack_no;
                        parameters[27].Value = det.item_size;
                        parameters[28].Value = det.is_itemcs;
                        parameters[29].Value = det.cls_no;
                        parameters[30].Value = det.color_id;
                        parameters[31].Value = det.cm_id;
                        parameters[32].Value = det.color_name;
                        parameters[33].Value = det.cm_name;
                        parameters[34].Value = det.is_print;
                        db.ExecuteSqlTran(strSql.ToStringEx(), parameters);
                    }
                    #endregion
                    #region pay
                    // Pay rows keep the oper_date of each pay object, unlike details, and are
                    // inserted in list order. An empty list adds none and the sale still commits.
                    foreach (pos_pay pay in pays)
                    {
                        strSql = new StringBuilder();
                        strSql.Append("insert into pos_pay(");
                        strSql.Append("softid,sheet_no,sheet_sort,oper_date,pay_type,pay_way,card_no,pay_amt,pay_memo,trade_no)");
                        strSql.Append(" values (");
                        strSql.Append("@softid,@sheet_no,@sheet_sort,@oper_date,@pay_type,@pay_way,@card_no,@pay_amt,@pay_memo,@trade_no)");
                        parameters = new SQLiteParameter[]{
					            new SQLiteParameter("@softid", DbType.String,30),
					            new SQLiteParameter("@sheet_no", DbType.String,20),
					            new SQLiteParameter("@sheet_sort", DbType.Int32,4),
					            new SQLiteParameter("@oper_date", DbType.DateTime),
					            new SQLiteParameter("@pay_type", DbType.String,2),
					            new SQLiteParameter("@pay_way", DbType.String,3),
					            new SQLiteParameter("@card_no", DbType.String,100),
					            new SQLiteParameter("@pay_amt", DbType.Decimal,8),
					            new SQLiteParameter("@pay_memo", DbType.String,100),
                                new SQLiteParameter("@trade_no", DbType.String,50)
                                };
                        parameters[0].Value = pay.softid;
                        parameters[1].Value = pay.sheet_no;
                        parameters[2].Value = pay.sheet_sort;
                        parameters[3].Value = pay.oper_date;
                        parameters[4].Value = pay.pay_type;
                        parameters[5].Value = pay.pay_way;
                        parameters[6].Value = pay.card_no;
                        parameters[7].Value = pay.pay_amt;
                        parameters[8].Value = pay.pay_memo;
                        parameters[9].Value = pay.trade_no;

                        db.ExecuteSqlTran(strSql.ToStringEx(), parameters);
                    }
                    #endregion
                    // The commit comes before the sheet number is recorded, so a failure in
                    // UpdateSheetNo leaves the sale saved; that failure is logged and not rethrown.
                    db.CommitTransaction();

                    // Only sheet types other than "21" and "41" record a flow number. The
                    // comparison is exact, so a null sheet_type also records one.
                    if (master.sheet_type != "21" && master.sheet_type != "41" )
                    {
                        try
                        {
                            UpdateSheetNo(master.sheet_no);
                        }
                        catch (Exception exSheet)
                        {
                            Log.WriteLog(typeof(DalSale), exSheet);
                        }
                    }
                }
                catch (Exception ex)
                {
                    db.RollbackTransaction();
                    throw ex;
                }
            }
        }
        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="sheet_no"></param>
        /// <returns></returns>
        private bool UpdateSheetNo(string sheet_no)
        { 

            // Takes the last five characters of sheet_no as the flow number: a sheet_no ending in
            // "00042" gives the substring "00042", which ToIntEx converts. A sheet_no shorter than
            // five characters makes Substring throw ArgumentOutOfRangeException, and a null one
            // throws NullReferenceException; in Add both are logged. The new pos_t_sheetno row
            // takes softid, branch and jh_no from SysPara and its date from DateTimeEx.GetNowDate,
            // not from the sale.
            int flow_id = sheet_no.Substring(sheet_no.Length - 5, 5).ToIntEx();
            DalSheetNo dis = new DalSheetNo();
            pos_t_sheetno mos = new pos_t_sheetno();
            mos.softid = SysPara.softid;
            mos.branch_no = SysPara.BranchNo;
            mos.jh_no = SysPara.Jh;
            mos.oper_date = DateTimeEx.GetNowDate;
            mos.flow_id = flow_id;

            // A false result from DalSheetNo.Add becomes an exception, so the method only ever
            // returns true.
            if (!dis.Add(mos))
            {
                throw new Exception("单号生成失败,请重试!");
            }
            return true;
        }
        /// <summary>
        /// 查找交班是否未交班
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="jh_no"></param>
        /// <param name="branch_no"></param>
        /// <returns></returns>
        public string Exists(string softid, string jh_no, string branch_no)
        {
            // Returns the deal_no of a pos_deal row for this softid, jh_no and branch_no whose
            // end_date is empty or null, converted to text with ToStringEx. Rows that have any
            // end_date set are ignored.
            StringBuilder builder = new StringBuilder();
            using (DbHelperSQLite db = new DbHelperSQLite(DbOperate.down))
            {
               
                builder.Append("select deal_no from pos_deal");
                builder.Append(" where softid=@softid   and jh_no=@jh_no and branch_no=@branch_no  and (end_date='' or end_date is null) ");
                SQLiteParameter[] parameters ={ new SQLiteParameter("@softid", DbType.String,30),
                                            new SQLiteParameter("@jh_no", DbType.String,2),
                                            new SQLiteParameter("@branch_no", DbType.String,20),
                                      };
                parameters[0].Value = softid;
                parameters[1].Value = jh_no;
                parameters[2].Value = branch_no;
                return db.GetSingle(builder.ToString(), parameters).ToStringEx();

            }
        }
        /// <summary>
        /// Counts detail rows of imported sales, meaning pos_frm 'Import', that match the softid,
        /// the item, the exact oper_date and the vip_no. It joins the pos_v_master and pos_v_detail
        /// views on softid and sheet_no, so a sale with several matching detail lines counts once
        /// per line. The count comes back as text from ToStringEx.
        /// </summary>
        public string ExistSale(string softid,string item_id, DateTime oper_date, string vip_no)
        {
            StringBuilder builder = new StringBuilder();
            using (DbHelperSQLite db = new DbHelperSQLite(DbOperate.down))
            {
                builder.Append("select count(*) from pos_v_master a,pos_v_detail b where a.softid=b.softid and a.sheet_no=b.sheet_no ");
                builder.Append("and a.softid=@softid and b.item_id=@item_id and a.pos_frm='Import'");
                builder.Append(" and a.oper_date=@oper_date and vip_no=@vip_no");
                SQLiteParameter[] parameters ={ new SQLiteParameter("@softid", DbType.String,30),
                                            new SQLiteParameter("@item_id", DbType.String,30),
                                            new SQLiteParameter("@oper_date", DbType.DateTime),
                                            new SQLiteParameter("@vip_no", DbType.String,30)
                                      };
                parameters[0].Value = softid;

                parameters[1].Value = item_id;
                // The = comparison needs the stored oper_date to equal this value exactly.
                parameters[2].Value = oper_date;
                parameters[3].Value = vip_no;
                return db.GetSingle(builder.ToString(), parameters).ToStringEx();

            }
        }
       

        /// <summary>
        /// 获得默认门店
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="branchNo"></param>
        /// <returns></returns>
        public string GetDefultStockNo(int? softid, string branchNo)
        {
            // Picks the first branch that SelectStock returns, which is the lowest branch_no
            // because of its ascending order. With no match, or when SelectStock logged an error
            // and returned an empty list, the result is an empty string.
            string branch_no = string.Empty;
            List<bi_branch> listStock = this.SelectStock(softid, branchNo);
            if (branch_no == null || listStock.Count <= 0)
            {

            }
            else
            {
                branch_no = listStock[0].branch_no;
            }
            return branch_no;
        }
        /// <summary>
        /// 查找相应门店
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="branchNo">门店编号</param>
        /// <returns></returns>
        public List<bi_branch> SelectStock(int? softid, string branchNo)
        {
            // Reads from the up database, unlike Add, Exists and ExistSale. branchNo is a prefix:
            // "01" becomes the LIKE pattern "01%", which matches "010203" but no branch number
            // whose length is not six. A null branchNo gives the pattern "%", so every
            // six-character branch for softid is returned, and any % or _ inside branchNo acts as
            // a LIKE wildcard. Errors are logged and swallowed, so the caller gets only the rows
            // added before the failure.
            List<bi_branch> tabList = new List<bi_branch>();
            try
            {
                bi_branch sA;
                DataTable dt = null;
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select branch_no,branch_name from bi_branch");
                strSql.Append(" where softid=@softid and branch_no like @branch_no and LENGTH(branch_no)=6");
                strSql.Append(" order by branch_no asc");
                SQLiteParameter[] parameters ={ new SQLiteParameter("@softid", DbType.Int32),
                                            new SQLiteParameter("@branch_no", DbType.String)
                                      };
                parameters[0].Value = softid;
                parameters[1].Value = branchNo + "%";
                
                using (DbHelperSQLite db = new DbHelperSQLite(DbOperate.up))
                {
                    dt = db.ExecuteDataTable(strSql.ToString(), parameters);
                    if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
                    {
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            // Each returned row is copied into a new bi_branch that holds only
                            // branch_no and branch_name.
                            sA = new bi_branch();
                            sA.branch_no = dt.Rows[i]["branch_no"].ToStringEx();
                            sA.branch_name = dt.Rows[i]["branch_name"].ToStringEx();
                            tabList.Add(sA);
                        }
                    }
                }


            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(DalSale), ex);
            }
            return tabList;
        }
     
    }
}
