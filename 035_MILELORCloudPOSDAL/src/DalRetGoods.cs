/*
 * Records a retail return receipt in the local SQLite store and flags the receipt being returned.
 * ReturnGoods writes the master row, then each detail row with its distribution rows, then the
 * taste rows and the payment rows. It then makes an optional flow-number update and sets the
 * ret_flag mark on the old receipt, all between BeginTransaction and CommitTransaction on one
 * helper. Any exception rolls the whole set back and is rethrown. After the commit it calls
 * ReturnGoodOrgSheetFlag, which marks the receipt named in org_sheet through a separate helper and
 * only logs its own failures.
 */
using MILELOR.Cloud.POS.Model;
using MILELOR.DBUtility;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Text;
namespace MILELOR.Cloud.POS.DAL
{
    /// <summary>
    /// 零售退货
    /// </summary>
    public class DalRetGoods
    {
        /// <summary>
        /// 标签退货小票
        /// </summary>
        /// <param name="master"></param>
        public void ReturnGoodOrgSheetFlag(pos_master master)
        {
            try
            {
                // Runs only for sheet type "31" with a non-empty org_sheet; any other receipt
                // passes through without touching the database.
                if (master.sheet_type == "31" && master.org_sheet.ToStringEx(true) != "")
                {
                    string table = string.Empty;
                    // Single quotes are doubled because org_sheet is concatenated into the literal
                    // condition passed to GetCount; for example O'1 becomes O''1. The later update
                    // binds the unescaped value as a parameter instead.
                    string orgSheet = master.org_sheet.Replace("'", "''");
                    // The receipt is looked up in pos_master first; when no row matches there,
                    // pos_master_bak is used. If the receipt is in neither table, the update
                    // simply changes no rows.
                    if (DalCommon.GetCount(DbOperate.Default, "pos_master", "softid=" + master.softid + " and sheet_no='" + orgSheet + "'") > 0)
                    {
                        table = "pos_master";
                    }
                    else
                    {
                        table = "pos_master_bak";
                    }
                    // Only the table name is concatenated, and it can only be one of the two fixed
                    // names chosen above.
                    string sql = "update " + table + " set ret_flag='1' where softid=@softid and sheet_no=@sheet_no";
                    using (DbHelperSQLite helper = new DbHelperSQLite(DbOperate.Default))
                    {
                        // This helper is separate from the one in ReturnGoods. When called from
                        // there it runs after the commit, so its update is not part of that
                        // transaction.
                        helper.ExecuteNonQuery(sql, new SQLiteParameter[] { new SQLiteParameter("@softid", master.softid), new SQLiteParameter("@sheet_no", master.org_sheet) });
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception is logged and swallowed, so a failure to set the flag never
                // reaches the caller and never undoes a return already committed.
                Log.WriteLog(this.GetType(), ex);
                
                //IT即使报错依然不影响退货
            }
        }

        /// <summary>
        ///  退货
        /// </summary>
        /// <param name="model">小票主表</param>
        /// <param name="details">小票明细</param>
        /// <param name="pays">小票付款方式</param>
        /// <param name="tastes">口味记录</param>
        public void ReturnGoods(pos_master model, List<pos_detail> details, List<pos_pay> pays, List<pos_detailtaste> tastes,string oldSheet_no)
        {
            StringBuilder strSql = new StringBuilder();
            SQLiteParameter[] parameters = null;
            using (DbHelperSQLite dbHelper = new DbHelperSQLite(DbOperate.Default))
            {
                try
                {
                    //事务开始
                    dbHelper.BeginTransaction();
                    // The timestamp, formatted with milliseconds, is taken once so the master,
                    // every detail and every payment row carry the same oper_date.
                    string nowDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff");
                    // The column list and the value list must stay in the same order as the
                    // parameter array below, which is filled by index from 0 to 18.
                    strSql.Append("insert into pos_master(");
                    strSql.Append("softid,sheet_no,org_amt,real_amt,pay_amt,ml_amt,ret_flag,appr_flag,pos_memo,sheet_type,branch_no,oper_date,oper_txt,deal_no,oper_id,jh_no,vip_no,org_sheet,pos_frm)");
                    strSql.Append(" values (");
                    strSql.Append("@softid,@sheet_no,@org_amt,@real_amt,@pay_amt,@ml_amt,@ret_flag,@appr_flag,@pos_memo,@sheet_type,@branch_no,@oper_date,@oper_txt,@deal_no,@oper_id,@jh_no,@vip_no,@org_sheet,@pos_frm)");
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
							new SQLiteParameter("@org_sheet", DbType.String,20),
                            new SQLiteParameter("@pos_frm",DbType.String,50)
						};
                    parameters[0].Value = model.softid;
                    parameters[1].Value = model.sheet_no;
                    parameters[2].Value = model.org_amt;
                    parameters[3].Value = model.real_amt;
                    parameters[4].Value = model.pay_amt;
                    parameters[5].Value = model.ml_amt;
                    parameters[6].Value = model.ret_flag;
                    // appr_flag is forced to "0" for every new return receipt, whatever the model
                    // holds; the other columns copy the model field by field.
                    parameters[7].Value = "0";
                    parameters[8].Value = model.pos_memo;
                    parameters[9].Value = model.sheet_type;
                    parameters[10].Value = model.branch_no;
                    parameters[11].Value = nowDate;
                    parameters[12].Value = model.oper_txt;
                    parameters[13].Value = model.deal_no;
                    parameters[14].Value = model.oper_id;
                    parameters[15].Value = model.jh_no;//收银机号
                    parameters[16].Value = model.vip_no;
                    parameters[17].Value = model.org_sheet;
                    parameters[18].Value = model.pos_frm;
                    // The master row goes in first. The child rows below take softid and sheet_no
                    // from their own objects instead of copying them from the master.
                    dbHelper.ExecuteSqlTran(strSql.ToString(), parameters);
                    // A null details list throws here, which lands in the catch, rolls back the
                    // master insert and rethrows; an empty list just writes no detail rows.
                    foreach (pos_detail val in details)
                    {
                        //入库明细
                        strSql = new StringBuilder();
                        // The builder was replaced just above; appending to the previous one would
                        // chain this insert onto the prior statement's text.
                        strSql.Append("insert into pos_detail(");
                        strSql.Append("softid,sheet_no,sub_qty,org_prc,real_prc,org_amt,real_amt,spec_type,spec_sheet,vip_integral,sale_man,ml_amt,sheet_sort,power_id,cost_prc,cost_amt,sale_memo,oper_date,item_id,input_bar,sell_way,unit_type,unit_no,unit_pack,item_name,item_subno,cls_no,color_id,cm_id,color_name,cm_name ");
                        // The add_amt column and its placeholder are appended only for the
                        // Clothing and Cap trades. Both checks must stay identical or the column
                        // list and the value list fall out of step.
                        if (SysPara.Trade == PosTrade.Clothing || SysPara.Trade == PosTrade.Cap)
                        {
                            strSql.Append(" ,add_amt ");
                        }
                        strSql.Append(" ) values (");
                        strSql.Append("@softid,@sheet_no,@sub_qty,@org_prc,@real_prc,@org_amt,@real_amt,@spec_type,@spec_sheet,@vip_integral,@sale_man,@ml_amt,@sheet_sort,@power_id,@cost_prc,@cost_amt,@sale_memo,@oper_date,@item_id,@input_bar,@sell_way,@unit_type,@unit_no,@unit_pack,@item_name,@item_subno,@cls_no,@color_id,@cm_id,@color_name,@cm_name");
                        if (SysPara.Trade == PosTrade.Clothing || SysPara.Trade == PosTrade.Cap)
                        {
                            strSql.Append(" ,@add_amt ");
                        }
                        strSql.Append(" ) ");
                        // The array always holds 32 parameters, including @add_amt; the statement
                        // references that placeholder only when the trade check above added it.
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
							new SQLiteParameter("@cls_no", DbType.String,30),
							new SQLiteParameter("@color_id", DbType.Int32,4),
							new SQLiteParameter("@cm_id", DbType.Int32,4),
							new SQLiteParameter("@color_name", DbType.String,30),
							new SQLiteParameter("@cm_name", DbType.String,30),
							new SQLiteParameter("@add_amt", DbType.Decimal,8)
						};
                        parameters[0].Value = val.softid;
                        parameters[1].Value = val.sheet_no;
                        parameters[2].Value = val.sub_qty;
                        parameters[3].Value = val.org_prc;
                        parameters[4].Value = val.real_prc;
                        parameters[5].Value = val.org_amt;
                        parameters[6].Value = val.real_amt;
                        parameters[7].Value = val.spec_type;
                        parameters[8].Value = val.spec_sheet;
                        parameters[9].Value = val.vip_integral;
                        parameters[10].Value = val.sale_man;
                        parameters[11].Value = val.ml_amt;
                        parameters[12].Value = val.sheet_sort;
                        parameters[13].Value = val.power_id;
                        parameters[14].Value = val.cost_prc;
                        parameters[15].Value = val.cost_amt;
                        parameters[16].Value = val.sale_memo;
                        // Detail rows take the shared timestamp, not any date held on the detail
                        // object.
                        parameters[17].Value = nowDate;
                        parameters[18].Value = val.item_id;
                        parameters[19].Value = val.input_bar;
                        parameters[20].Value = val.sell_way;
                        parameters[21].Value = val.unit_type;
                        parameters[22].Value = val.unit_no;
                        parameters[23].Value = val.unit_pack;
                        parameters[24].Value = val.item_name;
                        parameters[25].Value = val.item_subno;
                        parameters[26].Value = val.cls_no;
                        parameters[27].Value = val.color_id;
                        parameters[28].Value = val.cm_id;
                        parameters[29].Value = val.color_name;
                        parameters[30].Value = val.cm_name;
                        parameters[31].Value = val.add_amt;
                        // Each detail is inserted before its own distribution rows, so detail and
                        // distribution inserts alternate line by line.
                        dbHelper.ExecuteSqlTran(strSql.ToString(), parameters);
                        //入库配送
                        List<pos_detailcs> cs = val.detailcss;
                        // Distribution rows are optional per detail; a null or empty detailcss
                        // list skips them.
                        if (cs != null && cs.Count > 0)
                        {
                            foreach (pos_detailcs item in val.detailcss)
                            {
                                strSql = new StringBuilder();
                                strSql.Append("insert into pos_detailcs(");
                                strSql.Append("softid,sheet_no,sheet_sort,child_id,cs_qty,cost_prc,add_range,item_name,item_subno)");
                                strSql.Append(" values (");
                                strSql.Append("@softid,@sheet_no,@sheet_sort,@child_id,@cs_qty,@cost_prc,@add_range,@item_name,@item_subno)");
                                parameters = new SQLiteParameter[]{
							        new SQLiteParameter("@softid", DbType.String,30),
							        new SQLiteParameter("@sheet_no", DbType.String,20),
							        new SQLiteParameter("@sheet_sort", DbType.Decimal,8),
							        new SQLiteParameter("@child_id", DbType.Int32,4),
							        new SQLiteParameter("@cs_qty", DbType.Decimal,8),
							        new SQLiteParameter("@cost_prc", DbType.Decimal,8),
							        new SQLiteParameter("@add_range", DbType.Decimal,8),
							        new SQLiteParameter("@item_name", DbType.String,30),
							        new SQLiteParameter("@item_subno", DbType.String,30)
						        };
                                // Distribution rows likewise take softid and sheet_no from their
                                // own objects, not from the detail or the master.
                                parameters[0].Value = item.softid;
                                parameters[1].Value = item.sheet_no;
                                // sheet_sort, which ties the row to a detail line, is copied from
                                // the distribution object itself, not taken from the detail being
                                // written.
                                parameters[2].Value = item.sheet_sort;
                                parameters[3].Value = item.child_id;
                                parameters[4].Value = item.cs_qty;
                                parameters[5].Value = item.cost_prc;
                                parameters[6].Value = item.add_range;
                                parameters[7].Value = item.item_name;
                                parameters[8].Value = item.item_subno;
                                dbHelper.ExecuteSqlTran(strSql.ToString(), parameters);
                            }
                        }
                    }
                    //入库口味
                    if (tastes != null && tastes.Count > 0)
                    {
                        // Taste rows are written after all details and are not grouped per detail;
                        // each carries its own sheet_sort and item_id. A null or empty tastes list
                        // is skipped by the guard above.
                        foreach (pos_detailtaste item in tastes)
                        {
                            strSql = new StringBuilder();
                            strSql.Append("insert into pos_detailtaste(");
                            strSql.Append("softid,sheet_no,sheet_sort,taste_no,add_range,item_id,taste_name,taste_type)");
                            strSql.Append(" values (");
                            strSql.Append("@softid,@sheet_no,@sheet_sort,@taste_no,@add_range,@item_id,@taste_name,@taste_type)");
                            parameters = new SQLiteParameter[]{
							new SQLiteParameter("@softid", DbType.Int32,4),
							new SQLiteParameter("@sheet_no", DbType.String,20),
							new SQLiteParameter("@sheet_sort", DbType.Int32,4),
							new SQLiteParameter("@taste_no", DbType.String,3),
							new SQLiteParameter("@add_range", DbType.Decimal,8),
							new SQLiteParameter("@item_id", DbType.Int32,4),
							new SQLiteParameter("@taste_name", DbType.String,50),
							new SQLiteParameter("@taste_type", DbType.String,10)			};
                            parameters[0].Value = item.softid;
                            parameters[1].Value = item.sheet_no;
                            parameters[2].Value = item.sheet_sort;
                            parameters[3].Value = item.taste_no;
                            parameters[4].Value = item.add_range;
                            parameters[5].Value = item.item_id;
                            parameters[6].Value = item.taste_name;
                            parameters[7].Value = item.taste_type;
                            dbHelper.ExecuteSqlTran(strSql.ToString(), parameters);
                        }
                    }
                    //入库支付
                    foreach (pos_pay item in pays)
                    {
                        // A null pays list throws at the foreach above, reaching the catch and
                        // rolling back every row written so far; an empty list writes no payment
                        // rows.
                        strSql = new StringBuilder();
                        strSql.Append("insert into pos_pay(");
                        strSql.Append("softid,sheet_no,sheet_sort,oper_date,pay_type,pay_way,card_no,pay_amt,pay_memo)");
                        strSql.Append(" values (");
                        strSql.Append("@softid,@sheet_no,@sheet_sort,@oper_date,@pay_type,@pay_way,@card_no,@pay_amt,@pay_memo)");
                        parameters = new SQLiteParameter[]{
							new SQLiteParameter("@softid", DbType.String,30),
							new SQLiteParameter("@sheet_no", DbType.String,20),
							new SQLiteParameter("@sheet_sort", DbType.Int32,4),
							new SQLiteParameter("@oper_date", DbType.DateTime),
							new SQLiteParameter("@pay_type", DbType.String,2),
							new SQLiteParameter("@pay_way", DbType.String,3),
							new SQLiteParameter("@card_no", DbType.String,100),
							new SQLiteParameter("@pay_amt", DbType.Decimal,8),
							new SQLiteParameter("@pay_memo", DbType.String,100)			};
                        parameters[0].Value = item.softid;
                        parameters[1].Value = item.sheet_no;
                        parameters[2].Value = item.sheet_sort;
                        // Payments take the same shared timestamp as the master and the details.
                        parameters[3].Value = nowDate;
                        parameters[4].Value = item.pay_type;
                        parameters[5].Value = item.pay_way;
                        parameters[6].Value = item.card_no;
                        parameters[7].Value = item.pay_amt;
                        parameters[8].Value = item.pay_memo;
                        dbHelper.ExecuteSqlTran(strSql.ToString(), parameters);
                    }
                    //如果流水号方式
                    if (SysPara.Instance.setupPrintPageSet.SheetType.ToUpper() == "FLOW")
                    {
                        //更新当前小票流水号
                        strSql = new StringBuilder();
                        // Runs only when the print setup's SheetType equals FLOW in any letter
                        // case. It stores this receipt's sequence in the pos_t_sheetno row for
                        // this branch, register number and date.
                        strSql.Append("update pos_t_sheetno set ");
                        strSql.Append("flow_id=@flow_id,");
                        strSql.Append("memo=@memo");
                        strSql.Append(" where branch_no=@branch_no and jh_no=@jh_no and oper_date=@oper_date ");
                        parameters = new SQLiteParameter[]{
							new SQLiteParameter("@flow_id", DbType.Int32,4),
							new SQLiteParameter("@memo", DbType.String,100),
							new SQLiteParameter("@branch_no", DbType.String,15),
							new SQLiteParameter("@jh_no", DbType.String,4),
							new SQLiteParameter("@oper_date", DbType.String,10)			};
                        // The counter is the last five characters of the sheet number read as an
                        // integer: a sheet_no ending in 00042 stores 42. A sheet number shorter
                        // than five characters makes Substring throw, which rolls the whole return
                        // back.
                        parameters[0].Value = model.sheet_no.Substring(model.sheet_no.Length - 5, 5).ToIntEx();
                        // memo is cleared to an empty string on every flow update.
                        parameters[1].Value = "";
                        parameters[2].Value = SysPara.BranchNo;
                        parameters[3].Value = model.jh_no;
                        // The row is matched on the current date from DateTimeEx.GetNowDate, not
                        // on the receipt's own date. When no row matches, the counter stays
                        // unchanged without error.
                        parameters[4].Value = DateTimeEx.GetNowDate;
                        dbHelper.ExecuteSqlTran(strSql.ToString(), parameters);

                    }
                    //将被退货小票打上退货标记
                    string table = string.Empty;
                    // A null oldSheet_no is treated as empty text, so the quote escaping below
                    // cannot fail on null.
                    string oldSheet = oldSheet_no ?? string.Empty;
                    // Uses the same table choice as ReturnGoodOrgSheetFlag, but matches on
                    // sheet_no alone without softid. GetCount is passed DbOperate.Default, not
                    // this helper.
                    if (DalCommon.GetCount(DbOperate.Default, "pos_master", "sheet_no='" + oldSheet.Replace("'", "''") + "'") > 0)
                    {
                        table = "pos_master";
                    }
                    else
                    {
                        table = "pos_master_bak";
                    }
                    // Every row with that sheet number in the chosen table gets ret_flag '1',
                    // whatever its softid. The update runs inside the transaction.
                    string sql = "update " + table + " set ret_flag='1' where sheet_no=@sheet_no";
                    dbHelper.ExecuteSqlTran(sql, new SQLiteParameter[] { new SQLiteParameter("@sheet_no", oldSheet) });
                    //事务结束
                    dbHelper.CommitTransaction();

                    //退货之后处理退货小票逻辑
                    ReturnGoodOrgSheetFlag(model);

                }
                catch (Exception ex)
                {
                    // Undoes every insert and update since BeginTransaction, then rethrows so the
                    // caller learns the return failed; ReturnGoodOrgSheetFlag does not run on this
                    // path.
                    dbHelper.RollbackTransaction();
                    throw ex;
                }
            }//Using
        }
    }
}
