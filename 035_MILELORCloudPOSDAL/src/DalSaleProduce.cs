/*
 * Persists and removes point-of-sale sheets across the pos_master, pos_detail, pos_detailcs,
 * pos_detailtaste and pos_pay tables through DbHelperSQLite on the DbOperate.Bus target. AddSale
 * writes the header first, then each line followed at once by that line's combo components, then
 * the taste rows. All of it runs in one transaction that is committed at the end or rolled back
 * and rethrown. DelSaleOrder removes every row carrying a sheet number from all five tables in one
 * transaction, but it logs a failure and returns false instead of throwing. Both methods open and
 * dispose their own helper, so neither shares a connection or transaction with its caller.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Data.SQLite;
using MILELOR.DBUtility;
using MILELOR.Cloud.POS.Model;

namespace MILELOR.Cloud.POS.DAL
{
    /// <summary>
    /// Holds no fields, so each call works only on the arguments it receives and the helper it
    /// opens.
    /// </summary>
    public class DalSaleProduce
    {
        /// <summary>
        /// Removes a sale and everything keyed by its sheet number in one transaction, so either
        /// all five tables lose the sheet's rows or none do.
        /// </summary>
        public bool DelSaleOrder(string sheetNo)
        {
            // Stays false unless CommitTransaction returns without throwing, so true means all
            // five deletes were committed.
            bool isDel = false;
            using (DbHelperSQLite db = new DbHelperSQLite(DbOperate.Bus))
            {
                try
                {
                    // One parameter array serves all five deletes because every statement binds
                    // only @sheet_no.
                    SQLiteParameter[] parameters = {
                        new SQLiteParameter("@sheet_no", DbType.String,20)};
                    parameters[0].Value = sheetNo;
                    // The transaction must be open before the first ExecuteSqlTran so that the
                    // five deletes join it, and CommitTransaction then makes them permanent
                    // together.
                    db.BeginTransaction();
                    // The header goes first and the dependent tables follow; inside the
                    // transaction this order does not change the outcome, because all the deletes
                    // commit or none do.
                    db.ExecuteSqlTran("delete from pos_master where sheet_no=@sheet_no", parameters);
                    db.ExecuteSqlTran("delete from pos_detail where sheet_no=@sheet_no", parameters);
                    db.ExecuteSqlTran("delete from pos_pay where sheet_no=@sheet_no", parameters);
                    db.ExecuteSqlTran("delete from pos_detailtaste where sheet_no=@sheet_no", parameters);
                    db.ExecuteSqlTran("delete from pos_detailcs where sheet_no=@sheet_no", parameters);
                    db.CommitTransaction();
                    isDel = true;
                }
                catch (Exception ex)
                {
                    // Any failure lands here, including one in CommitTransaction: the error is
                    // logged, the work is rolled back and the caller sees only false, whereas
                    // AddSale rethrows.
                    isDel=false;
                    Utility.Log.WriteLog(typeof(DalSaleProduce), ex);
                    db.RollbackTransaction();
                }
            }
            return isDel;
        }
        /// <summary>
        /// Writes a sale header, its lines, any combo components and any tastes in one transaction;
        /// any failure rolls back everything and rethrows.
        /// </summary>
        public void AddSale(pos_master master, List<pos_detail> details, List<pos_detailtaste> tastes)
        {
            DalSheetNo dal = new DalSheetNo();
            StringBuilder strSql = new StringBuilder();
            // Reassigned before every insert because each table takes a different column set; no
            // array is reused across statements.
            SQLiteParameter[] parameters = null;
            using (DbHelperSQLite db = new DbHelperSQLite(DbOperate.Bus))
            {
                try
                {
                    // Opened before the header insert so that the header, lines, components and
                    // tastes either all commit or all roll back.
                    db.BeginTransaction();
                    
                    #region 处理pos_master
                    // Each statement gets a fresh builder because Append accumulates; reusing the
                    // old builder would glue the previous SQL onto the new text.
                    strSql = new StringBuilder();
                    strSql.Append("insert into pos_master(");
                    strSql.Append("softid,sheet_no,org_amt,real_amt,pay_amt,ml_amt,ret_flag,appr_flag,pos_memo,sheet_type,branch_no,oper_date,oper_txt,deal_no,oper_id,jh_no,vip_no,pos_frm)");
                    strSql.Append(" values (");
                    strSql.Append("@softid,@sheet_no,@org_amt,@real_amt,@pay_amt,@ml_amt,@ret_flag,@appr_flag,@pos_memo,@sheet_type,@branch_no,@oper_date,@oper_txt,@deal_no,@oper_id,@jh_no,@vip_no,@pos_frm)");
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
			        new SQLiteParameter("@pos_frm", DbType.String,30)};
                    // Values are matched to the array by position, so index n here must follow the
                    // nth parameter declared above. Adding a column means editing the column list,
                    // the placeholder list, the declarations and this index block together.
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
                    // A null, empty or blank pos_frm is stored as "PC"; for example "   " becomes
                    // "PC", while "APP" is kept as given.
                    if (string.IsNullOrWhiteSpace(master.pos_frm))
                    {
                        parameters[17].Value = "PC";
                    }else
                    {
                        parameters[17].Value = master.pos_frm;
                    }

                    db.ExecuteSqlTran(strSql.ToString(), parameters);
                    #endregion

                    #region 处理pos_detail
                    // details must not be null, because foreach on null throws inside the try; the
                    // header already written is then rolled back and the exception rethrown. An
                    // empty list writes a header with no lines.
                    foreach (pos_detail detail in details)
                    {
                        strSql = new StringBuilder();
                        strSql.Append("insert into pos_detail(");
                        strSql.Append("softid,sheet_no,sub_qty,org_prc,real_prc,org_amt,real_amt,spec_type,spec_sheet,vip_integral,sale_man,ml_amt,sheet_sort,power_id,cost_prc,cost_amt,sale_memo,oper_date,item_id,input_bar,sell_way,unit_type,unit_no,unit_pack,item_name,item_subno)");
                        strSql.Append(" values (");
                        strSql.Append("@softid,@sheet_no,@sub_qty,@org_prc,@real_prc,@org_amt,@real_amt,@spec_type,@spec_sheet,@vip_integral,@sale_man,@ml_amt,@sheet_sort,@power_id,@cost_prc,@cost_amt,@sale_memo,@oper_date,@item_id,@input_bar,@sell_way,@unit_type,@unit_no,@unit_pack,@item_name,@item_subno)");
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
						new SQLiteParameter("@item_subno", DbType.String,30)};
                        // sheet_no is read from each line, not from master, so the caller must set
                        // it on every detail to match the header.
                        parameters[0].Value = detail.softid;
                        parameters[1].Value = detail.sheet_no;
                        parameters[2].Value = detail.sub_qty;
                        parameters[3].Value = detail.org_prc;
                        parameters[4].Value = detail.real_prc;
                        parameters[5].Value = detail.org_amt;
                        parameters[6].Value = detail.real_amt;
                        parameters[7].Value = detail.spec_type;
                        parameters[8].Value = detail.spec_sheet;
                        parameters[9].Value = detail.vip_integral;
                        parameters[10].Value = detail.sale_man;
                        parameters[11].Value = detail.ml_amt;
                        parameters[12].Value = detail.sheet_sort;
                        parameters[13].Value = detail.power_id;
                        parameters[14].Value = detail.cost_prc;
                        parameters[15].Value = detail.cost_amt;
                        parameters[16].Value = detail.sale_memo;
                        // Every line is stamped with the header's oper_date, not a date of its
                        // own, so all rows of one sale share a single timestamp.
                        parameters[17].Value = master.oper_date;
                        parameters[18].Value = detail.item_id;
                        parameters[19].Value = detail.input_bar;
                        parameters[20].Value = detail.sell_way;
                        parameters[21].Value = detail.unit_type;
                        parameters[22].Value = detail.unit_no;
                        parameters[23].Value = detail.unit_pack;
                        parameters[24].Value = detail.item_name;
                        parameters[25].Value = detail.item_subno;
                        db.ExecuteSqlTran(strSql.ToString(), parameters);

                        // 套餐处理
                        if (detail.detailcss != null && detail.detailcss.Count > 0)
                        {
                            foreach (pos_detailcs item in detail.detailcss)
                            {
                                strSql = new StringBuilder();
                                strSql.Append("insert into pos_detailcs(");
                                strSql.Append("softid,sheet_no,sheet_sort,child_id,cs_qty,cost_prc,add_range)");
                                strSql.Append(" values (");
                                strSql.Append("@softid,@sheet_no,@sheet_sort,@child_id,@cs_qty,@cost_prc,@add_range)");
                                // The component's softid, sheet_no and sheet_sort come from the
                                // component object itself, not from the parent line or the header,
                                // so the caller must fill them to link each row to its line.
                                parameters = new SQLiteParameter[] { new SQLiteParameter("@softid", DbType.Int32, 4),
                                    new SQLiteParameter("@sheet_no", DbType.String, 20),
                                    new SQLiteParameter("@sheet_sort", DbType.Int32, 4),
                                    new SQLiteParameter("@child_id", DbType.Int32, 4),
                                    new SQLiteParameter("@cs_qty", DbType.Decimal, 8),
                                    new SQLiteParameter("@cost_prc", DbType.Decimal, 8),
                                    new SQLiteParameter("@add_range", DbType.Decimal, 8) };
                                parameters[0].Value = item.softid;
                                parameters[1].Value = item.sheet_no;
                                parameters[2].Value = item.sheet_sort;
                                parameters[3].Value = item.child_id;
                                parameters[4].Value = item.cs_qty;
                                parameters[5].Value = item.cost_prc;
                                parameters[6].Value = item.add_range;
                                db.ExecuteSqlTran(strSql.ToString(), parameters);
                            }
                        }
                    }
                    #endregion

                    #region 处理pos_detailtaste
                    // Tastes arrive as a separate list rather than under each line, and null or
                    // empty means no taste rows. Each row's sheet_sort is taken as given to tie it
                    // to a line.
                    if (tastes != null && tastes.Count > 0)
                    {
                        foreach (pos_detailtaste item in tastes)
                        {
                            strSql = new StringBuilder();
                            strSql.Append("insert into pos_detailtaste(");
                            strSql.Append("softid,sheet_no,sheet_sort,taste_no,add_range,item_id,taste_name,taste_type)");
                            strSql.Append(" values (");
                            strSql.Append("@softid,@sheet_no,@sheet_sort,@taste_no,@add_range,@item_id,@taste_name,@taste_type)");
                            parameters = new SQLiteParameter[] { new SQLiteParameter("@softid", DbType.Int32, 4),
                                new SQLiteParameter("@sheet_no", DbType.String, 20),
                                new SQLiteParameter("@sheet_sort", DbType.Int32, 4),
                                new SQLiteParameter("@taste_no", DbType.String, 3),
                                new SQLiteParameter("@add_range", DbType.Decimal, 8),
                                new SQLiteParameter("@item_id", DbType.Int32, 4),
                                new SQLiteParameter("@taste_name", DbType.String, 50),
                                new SQLiteParameter("@taste_type", DbType.String, 10) };
                            parameters[0].Value = item.softid;
                            parameters[1].Value = item.sheet_no;
                            parameters[2].Value = item.sheet_sort;
                            parameters[3].Value = item.taste_no;
                            parameters[4].Value = item.add_range;
                            parameters[5].Value = item.item_id;
                            parameters[6].Value = item.taste_name;
                            parameters[7].Value = item.taste_type;
                            db.ExecuteSqlTran(strSql.ToString(), parameters);
                        }
                    }
                    #endregion

                    // Reached only after every insert has succeeded; nothing becomes visible in
                    // the tables before this commit.
                    db.CommitTransaction();
                }
                catch (Exception ex)
                {
                    // Rolls back the header, lines, components and tastes together, then rethrows
                    // so the caller learns of the failure; nothing is logged here.
                    db.RollbackTransaction();
                    throw ex;
                }
            }
        }
    }
}
