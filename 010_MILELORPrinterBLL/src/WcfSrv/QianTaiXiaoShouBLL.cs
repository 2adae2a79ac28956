/*
 * Saves sale and return sheets into a local SQLite database and moves whole sheets between the
 * live pos_* tables and their matching _bak tables. Add turns each incoming saleUpdata (a master
 * row, its detail lines, each line's child rows, its payments and its taste rows) into
 * parameterized insert commands. It skips any sheet whose softid and sheet_no already exist in
 * pos_master or pos_master_bak, runs all collected commands in one writer transaction, then raises
 * the static AddGridView event. SaveDataTobak moves one sheet's rows from five live tables into
 * the _bak tables, and SaveDataTo moves them back after stamping a remark and resetting print
 * state. Each public method reports through a SaveReturnResult that starts as a failure and is
 * overwritten on success or in its catch blocks.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Data.SQLite;
using MILELOR.DBUtility;
using MILELOR.Printer.Model;
using MILELOR.Utility;

namespace MILELOR.Printer.BLL.WcfSrv
{
    /// <summary>
    /// Holds no database connection between calls; every method opens its own DbHelperSQLite
    /// writer. The only state kept across calls is errorEr and the static AddGridView event.
    /// </summary>
    public class QianTaiXiaoShouBLL
    {
        /// <summary>
        /// Last error code recorded by any of the three public methods on this instance. It is
        /// overwritten on each failure and never cleared on success, so it reflects only the most
        /// recent failure.
        /// </summary>
        private ErrorCode errorEr;
        /// <summary>
        /// 客户提供方法，使用此方法可以在WCF生成的通讯日志显示框上显示相应的数据
        /// </summary>
        public static event Action<List<saleUpdata>> AddGridView;
        /// <summary>
        /// Forwards the saved list to whoever subscribed to AddGridView. Add calls it once per
        /// batch, only after the transaction commits, so subscribers never see data that failed to
        /// save.
        /// </summary>
        private void doAddGridView(List<MILELOR.Printer.Model.saleUpdata> saleUp)
        {
            // With no subscriber the event field is null, and invoking it directly would throw
            // NullReferenceException. That exception would land in Add's generic catch and turn a
            // committed save into a reported failure.
            if (AddGridView != null)
            {
                AddGridView(saleUp);
            }
        }

        /// <summary>
        /// Saves a batch of sales in two phases. The loop only builds commands (one master insert,
        /// then per detail line its insert plus its child rows, then payments, then tastes), and
        /// nothing touches the tables until the loop ends. An empty input list leaves the result at
        /// its initial failure values.
        /// </summary>
        public SaveReturnResult Add(List<saleUpdata> saleUpdatas)
        {
            // The defaults describe a failure; boolReturn and message are switched to success only
            // on the two paths below.
            SaveReturnResult saveResult = new SaveReturnResult();
            saveResult.boolReturn = false;
            saveResult.errmessage = "";
            saveResult.message = "失败";
            // Holds the key of the sale currently being processed. The same sheetno is written
            // into the master, detail and payment rows of that sale.
            int? softid = 0;
            string sheetno = string.Empty;

            // Collects the commands for every sale in the batch, so one failing sale aborts the
            // whole batch rather than just itself.
            List<SQLiteCommandInfo> lstSQl = new List<SQLiteCommandInfo>();
            SQLiteCommandInfo sqlinfo = new SQLiteCommandInfo();

            StringBuilder strSql = new StringBuilder();
            pos_master master = new pos_master();

            try
            {
                // Each sale is checked and built independently. The duplicate check reads only
                // rows already stored, and nothing is written until after this loop. Two entries
                // in the same list with the same softid and sheet_no therefore both pass the
                // check.
                foreach (MILELOR.Printer.Model.saleUpdata saleup in saleUpdatas)
                {
                    softid = saleup.master.softid;
                    sheetno = saleup.master.sheet_no;

                    // Returns 1 when the sheet already exists in either pos_master or
                    // pos_master_bak, and 0 otherwise. Each call opens its own writer connection
                    // before the batch transaction starts.
                    int sign = ChkSheetNo(softid, sheetno);
                    // Only sheets not seen before produce commands; a known sheet falls through to
                    // the else branch further down.
                    if (sign == 0)
                    {                           
                        // The column list, the placeholder list and the P1 array must stay in the
                        // same order, because values are assigned below by array index rather than
                        // by name.
                        strSql = new StringBuilder();
                        strSql.Append("insert into pos_master(");
                        strSql.Append("softid,vip_no,org_amt,real_amt,pay_amt,ml_amt,ret_flag,appr_flag,pos_memo,sheet_no,sheet_type,branch_no,oper_date,oper_txt,deal_no,oper_id,jh_no,org_sheet,pos_frm,desk_no,order_state)");
                        strSql.Append(" values (");
                        strSql.Append("@softid,@vip_no,@org_amt,@real_amt,@pay_amt,@ml_amt,@ret_flag,@appr_flag,@pos_memo,@sheet_no,@sheet_type,@branch_no,@oper_date,@oper_txt,@deal_no,@oper_id,@jh_no,@org_sheet,@pos_frm,@desk_no,@order_state)");
                        // Indexes 0 to 20 of this array line up with the 21 columns above; adding
                        // a column means adding a parameter and shifting every index after it.
                        SQLiteParameter[] P1 = { 
					   	new SQLiteParameter("@softid", DbType.Int32,11),
						new SQLiteParameter("@vip_no", DbType.String,30),
						new SQLiteParameter("@org_amt", DbType.Decimal,24),
						new SQLiteParameter("@real_amt", DbType.Decimal,24),
						new SQLiteParameter("@pay_amt", DbType.Decimal,24),
						new SQLiteParameter("@ml_amt", DbType.Decimal,24),
						new SQLiteParameter("@ret_flag", DbType.String,1),
						new SQLiteParameter("@appr_flag", DbType.String,1),
						new SQLiteParameter("@pos_memo", DbType.String,100),
						new SQLiteParameter("@sheet_no", DbType.String,20),
						new SQLiteParameter("@sheet_type", DbType.String,2),
						new SQLiteParameter("@branch_no", DbType.String,6),
						new SQLiteParameter("@oper_date", DbType.DateTime),
						new SQLiteParameter("@oper_txt", DbType.String,10),
						new SQLiteParameter("@deal_no", DbType.String,20),
						new SQLiteParameter("@oper_id", DbType.String,4),
						new SQLiteParameter("@jh_no", DbType.String,2),
						new SQLiteParameter("@org_sheet", DbType.String,50),
						new SQLiteParameter("@pos_frm", DbType.String,50),
                        new SQLiteParameter("@desk_no", DbType.String,50),
						new SQLiteParameter("@order_state", DbType.String,1)
						 };


                        P1[0].Value = saleup.master.softid;
                        P1[1].Value = saleup.master.vip_no;
                        // Sheet type "11" is the sale case and every other value is the return
                        // case. The sign of the stored totals comes from this type, not from the
                        // incoming numbers. For example, org_amt -25.5 on a type "11" sheet is
                        // stored as 25.5.
                        if (saleup.master.sheet_type == "11")//为销售单
                        {
                            P1[2].Value = Math.Abs(saleup.master.org_amt.ToDecimal());
                            P1[3].Value = Math.Abs(saleup.master.real_amt.ToDecimal());
                            P1[4].Value = Math.Abs(saleup.master.pay_amt.ToDecimal());
                        }
                        else//为退货单
                        {
                            // In the return case the same 25.5, given as either 25.5 or -25.5, is
                            // stored as -25.5, so return totals are always negative or zero.
                            P1[2].Value = -(Math.Abs(saleup.master.org_amt.ToDecimal()));
                            P1[3].Value = -(Math.Abs(saleup.master.real_amt.ToDecimal()));
                            P1[4].Value = -(Math.Abs(saleup.master.pay_amt.ToDecimal()));
                        }
                        // Unlike the three totals above, ml_amt on the master row is stored
                        // exactly as received, with no sign adjustment.
                        P1[5].Value = saleup.master.ml_amt;
                        P1[6].Value = saleup.master.ret_flag;
                        P1[7].Value = saleup.master.appr_flag;
                        P1[8].Value = saleup.master.pos_memo;
                        // Uses the sheet number read at the top of the loop. It is the same value
                        // that ChkSheetNo just checked.
                        P1[9].Value = sheetno;
                        P1[10].Value = saleup.master.sheet_type;
                        P1[11].Value = saleup.master.branch_no;
                        P1[12].Value = saleup.master.oper_date;
                        P1[13].Value = saleup.master.oper_txt;
                        P1[14].Value = saleup.master.deal_no;
                        P1[15].Value = saleup.master.oper_id;
                        P1[16].Value = saleup.master.jh_no;
                        P1[17].Value = saleup.master.org_sheet;
                        P1[18].Value = saleup.master.pos_frm;
                        P1[19].Value = saleup.master.desk_no;
                        // A new master row always starts with order_state "0", whatever the
                        // incoming model carries.
                        P1[20].Value ="0";

                        // A fresh SQLiteCommandInfo is created for each command. Reusing one
                        // object would make every list entry point at the last SQL and parameters.
                        sqlinfo = new SQLiteCommandInfo();
                        sqlinfo.strSql = strSql.ToString();
                        sqlinfo.parameters = P1;
                        lstSQl.Add(sqlinfo);

                      // Detail lines use the @p2_ prefix for their parameters; each command
                      // carries its own parameter array, so the prefix only keeps the names
                      // readable.
                      foreach (MILELOR.Printer.Model.pos_detail detial in saleup.detail)
                      {
                          //退货单或销售单
                          strSql = new StringBuilder();
                          strSql.Append("insert into pos_detail(");
                          strSql.Append("softid,unit_pack,sub_qty,org_prc,real_prc,org_amt,real_amt,spec_type,spec_sheet,vip_integral,sale_man,sheet_no,ml_amt,power_id,cost_prc,cost_amt,sale_memo,sheet_sort,oper_date,item_id,input_bar,sell_way,unit_type,unit_no,order_state,order_msg,print_num,item_name,is_itemcs)");
                          strSql.Append(" values (");
                          strSql.Append("@p2_softid,@p2_unit_pack,@p2_sub_qty,@p2_org_prc,@p2_real_prc,@p2_org_amt,@p2_real_amt,@p2_spec_type,@p2_spec_sheet,@p2_vip_integral,@p2_sale_man,@p2_sheet_no,@p2_ml_amt,@p2_power_id,@p2_cost_prc,@p2_cost_amt,@p2_sale_memo,@p2_sheet_sort,@p2_oper_date,@p2_item_id,@p2_input_bar,@p2_sell_way,@p2_unit_type,@p2_unit_no,@p2_order_state,@p2_order_msg,@p2_print_num,@p2_item_name,@p2_is_itemcs)");
                          SQLiteParameter[] P2 = {
                            new SQLiteParameter("@p2_softid", DbType.Int32,11),
							new SQLiteParameter("@p2_unit_pack", DbType.Decimal,24),
							new SQLiteParameter("@p2_sub_qty", DbType.Decimal,24),
							new SQLiteParameter("@p2_org_prc", DbType.Decimal,24),
							new SQLiteParameter("@p2_real_prc", DbType.Decimal,24),
							new SQLiteParameter("@p2_org_amt", DbType.Decimal,24),
							new SQLiteParameter("@p2_real_amt", DbType.Decimal,24),
							new SQLiteParameter("@p2_spec_type", DbType.String,2),
							new SQLiteParameter("@p2_spec_sheet", DbType.String,20),
							new SQLiteParameter("@p2_vip_integral", DbType.Decimal,24),
							new SQLiteParameter("@p2_sale_man", DbType.String,4),
							new SQLiteParameter("@p2_sheet_no", DbType.String,20),
							new SQLiteParameter("@p2_ml_amt", DbType.Decimal,24),
							new SQLiteParameter("@p2_power_id", DbType.String,4),
							new SQLiteParameter("@p2_cost_prc", DbType.Decimal,24),
							new SQLiteParameter("@p2_cost_amt", DbType.Decimal,24),
							new SQLiteParameter("@p2_sale_memo", DbType.String,100),
							new SQLiteParameter("@p2_sheet_sort", DbType.Int32,11),
							new SQLiteParameter("@p2_oper_date", DbType.DateTime),
							new SQLiteParameter("@p2_item_id", DbType.Int32,11),
							new SQLiteParameter("@p2_input_bar", DbType.String,30),
							new SQLiteParameter("@p2_sell_way", DbType.String,2),
							new SQLiteParameter("@p2_unit_type", DbType.String,1),
							new SQLiteParameter("@p2_unit_no", DbType.String,30),
							new SQLiteParameter("@p2_order_state", DbType.String,1),
							new SQLiteParameter("@p2_order_msg", DbType.String,1000),
							new SQLiteParameter("@p2_print_num", DbType.Int32,10),
                            new SQLiteParameter("@p2_item_name",DbType.String,50),
                            new SQLiteParameter("@p2_is_itemcs",DbType.String,50)
							 };


                          // softid comes from the detail object itself, while sheet_no and
                          // oper_date below come from the master.
                          P2[0].Value = detial.softid;
                          P2[1].Value = detial.unit_pack;
                          // The quantity follows the same sign rule as the master totals. For
                          // example, sub_qty 2 on a return sheet is stored as -2.
                          if (saleup.master.sheet_type == "11")
                              P2[2].Value = Math.Abs(detial.sub_qty.ToDecimal());
                          else
                              P2[2].Value = -(Math.Abs(detial.sub_qty.ToDecimal()));

                          // Unit prices keep their incoming sign; only quantities and amounts are
                          // forced positive or negative by sheet type.
                          P2[3].Value = detial.org_prc;
                          P2[4].Value = detial.real_prc;
                          // Line amounts follow the master's sign rule, so on a return both
                          // org_amt and real_amt are stored as negatives.
                          if (saleup.master.sheet_type == "11")
                          {
                              P2[5].Value = Math.Abs(detial.org_amt.ToDecimal());
                              P2[6].Value = Math.Abs(detial.real_amt.ToDecimal());
                          }
                          else
                          {
                              P2[5].Value = -(Math.Abs(detial.org_amt.ToDecimal()));
                              P2[6].Value = -(Math.Abs(detial.real_amt.ToDecimal()));
                          }
                          P2[7].Value = detial.spec_type;
                          P2[8].Value = detial.spec_sheet;
                          P2[9].Value = detial.vip_integral;
                          P2[10].Value = detial.sale_man;

                          // The line is tied to the master's sheet number, not to any sheet number
                          // the detail object may carry.
                          P2[11].Value=sheetno;

                          // ml_amt on detail lines is sign-adjusted, unlike the master's ml_amt
                          // above.
                          if (saleup.master.sheet_type == "11")
                              P2[12].Value = Math.Abs(detial.ml_amt.ToDecimal());
                          else
                              P2[12].Value = -(Math.Abs(detial.ml_amt.ToDecimal()));
                          P2[13].Value = detial.power_id;
                          P2[14].Value = detial.cost_prc;
                          // cost_amt is sign-adjusted, while cost_prc on the previous line is
                          // stored as received.
                          if (saleup.master.sheet_type == "11")
                              P2[15].Value = Math.Abs(detial.cost_amt.ToDecimal());
                          else
                              P2[15].Value = -(Math.Abs(detial.cost_amt.ToDecimal()));
                          P2[16].Value = detial.sale_memo;
                          P2[17].Value =detial.sheet_sort;

                          // Every detail line takes the master's operation date, so all lines of
                          // one sheet share a timestamp.
                          P2[18].Value = saleup.master.oper_date;
                          P2[19].Value = detial.item_id;

                          P2[20].Value = detial.input_bar;
                          P2[21].Value = detial.sell_way;
                          P2[22].Value = detial.unit_type;
                          P2[23].Value = detial.unit_no;
                          // New lines start with order_state "-1", an empty order_msg and
                          // print_num 0, whatever the model holds. SaveDataTo sets the same -1
                          // state when it restores lines from the backup table.
                          P2[24].Value = "-1";
                          P2[25].Value = "";
                          P2[26].Value = 0;
                          P2[27].Value = detial.item_name;
                          P2[28].Value = detial.is_itemcs;

                          sqlinfo = new SQLiteCommandInfo();
                          sqlinfo.strSql = strSql.ToString();
                          sqlinfo.parameters = P2;
                          lstSQl.Add(sqlinfo);

                          //判断是否存在套餐子项细分，如果有则添加，没有则跳过
                          if (detial.detailcss != null && detial.detailcss.Count > 0)
                          {
                              // Child rows are written only when the line has a non-null,
                              // non-empty detailcss list, so a null list is treated the same as an
                              // empty one.
                              foreach (var detialcs in detial.detailcss)
                              {
                                  strSql = new StringBuilder();
                                  strSql.Append("insert into pos_detailcs(");
                                  strSql.Append("softid,sheet_no,sheet_sort,child_id,cs_qty,cost_prc,add_range,order_state,order_msg,print_num,item_name,unit_no)");
                                  strSql.Append(" values (");
                                  strSql.Append("@softid,@sheet_no,@sheet_sort,@child_id,@cs_qty,@cost_prc,@add_range,@order_state,@order_msg,@print_num,@item_name,@unit_no)");
                                  SQLiteParameter[] Pcs = {
								 new SQLiteParameter("@softid", DbType.Int32,4),
								 new SQLiteParameter("@sheet_no", DbType.String,20),
								 new SQLiteParameter("@sheet_sort", DbType.Int32,4),
								 new SQLiteParameter("@child_id", DbType.Int32,4),
                                 new SQLiteParameter("@cs_qty", DbType.Decimal,8),
								 new SQLiteParameter("@cost_prc", DbType.Decimal,8),
								 new SQLiteParameter("@add_range", DbType.Decimal,8),
								new SQLiteParameter("@order_state", DbType.String,1),
								new SQLiteParameter("@order_msg", DbType.String,1000),
							    new SQLiteParameter("@print_num", DbType.Int32,10),
                                new SQLiteParameter("@item_name",DbType.String,50),
                                new SQLiteParameter("@unit_no",DbType.String,30),
                                 };

                                  // Child rows take softid, sheet_no and sheet_sort from their own
                                  // objects rather than from the parent line or master. Their
                                  // quantities and prices are stored without any sign adjustment.
                                  Pcs[0].Value = detialcs.softid;
                                  Pcs[1].Value = detialcs.sheet_no;
                                  Pcs[2].Value = detialcs.sheet_sort;
                                  Pcs[3].Value = detialcs.child_id;
                                  Pcs[4].Value = detialcs.cs_qty;
                                  Pcs[5].Value = detialcs.cost_prc;
                                  Pcs[6].Value = detialcs.add_range;
                                  // Child rows get the same initial state as detail lines:
                                  // order_state "-1", an empty message and print count 0.
                                  Pcs[7].Value = "-1";
                                  Pcs[8].Value = "";
                                  Pcs[9].Value = 0;
                                  Pcs[10].Value = detialcs.item_name;
                                  Pcs[11].Value = detialcs.unit_no;

                                  sqlinfo = new SQLiteCommandInfo();
                                  sqlinfo.strSql = strSql.ToString();
                                  sqlinfo.parameters = Pcs;
                                  lstSQl.Add(sqlinfo);
                              }
                          }
                      }
                      // Payments are stored under the master's sheet number. pay_amt keeps
                      // whatever sign the caller sent, with no adjustment by sheet type.
                      foreach (MILELOR.Printer.Model.pos_pay pay in saleup.pay)
                      {
                          strSql = new StringBuilder();
                          strSql.Append("insert into pos_pay(");
                          strSql.Append("softid,sheet_no,sheet_sort,oper_date,pay_type,pay_way,card_no,pay_amt,pay_memo,trade_no)");
                          strSql.Append(" values (");
                          strSql.Append("@p3_softid,@p3_sheet_no,@p3_sheet_sort,@p3_oper_date,@p3_pay_type,@p3_pay_way,@p3_card_no,@p3_pay_amt,@p3_pay_memo,@trade_no)");
                          SQLiteParameter[] P3 = { 
							 new SQLiteParameter("@p3_softid", DbType.Int32,11),
							new SQLiteParameter("@p3_sheet_no", DbType.String,20),
							new SQLiteParameter("@p3_sheet_sort", DbType.Int32,11),
							new SQLiteParameter("@p3_oper_date", DbType.DateTime),
							new SQLiteParameter("@p3_pay_type", DbType.String,2),
							new SQLiteParameter("@p3_pay_way", DbType.String,3),
							new SQLiteParameter("@p3_card_no", DbType.String,100),
							new SQLiteParameter("@p3_pay_amt", DbType.Decimal,24),
							new SQLiteParameter("@p3_pay_memo", DbType.String,100),
                            new SQLiteParameter("@trade_no", DbType.String,50)
							 };

                          P3[0].Value = pay.softid;
                          P3[1].Value = sheetno;
                          // sheet_sort and oper_date come from each payment object, not from the
                          // master.
                          P3[2].Value = pay.sheet_sort;
                          P3[3].Value = pay.oper_date;
                          P3[4].Value = pay.pay_type;
                          P3[5].Value = pay.pay_way;
                          P3[6].Value = pay.card_no;
                          P3[7].Value = pay.pay_amt;
                          P3[8].Value = pay.pay_memo;
                          P3[9].Value = pay.trade_no;

                          sqlinfo = new SQLiteCommandInfo();
                          sqlinfo.strSql = strSql.ToString();
                          sqlinfo.parameters = P3;
                          lstSQl.Add(sqlinfo);
                      }

                      //判断退货单或销售单是否存在细分口味
                      if (saleup.tastes != null && saleup.tastes.Count > 0)
                      {
                          // Taste rows hang off the whole sale rather than a detail line, and are
                          // written only when the tastes list is non-null and non-empty. They take
                          // sheet_no from each taste object, not from the master.
                          foreach (var taste in saleup.tastes)
                          {
                              strSql = new StringBuilder();
                              strSql.Append("insert into pos_detailtaste(");
                              strSql.Append("softid,sheet_no,sheet_sort,taste_no,add_range,item_id,taste_name,taste_type)");
                              strSql.Append(" values (");
                              strSql.Append("@softid,@sheet_no,@sheet_sort,@taste_no,@add_range,@item_id,@taste_name,@taste_type)");
                              SQLiteParameter[] PTaste = {
								 new SQLiteParameter("@softid", DbType.Int32,4),
								 new SQLiteParameter("@sheet_no", DbType.String,20),
								 new SQLiteParameter("@sheet_sort", DbType.Int32,4),
								 new SQLiteParameter("@taste_no", DbType.String,3),
								 new SQLiteParameter("@add_range", DbType.Decimal,8),
								 new SQLiteParameter("@item_id", DbType.Int32,4),
                                 new SQLiteParameter("@taste_name", DbType.String,60),
                                 new SQLiteParameter("@taste_type", DbType.String,2)
								 };

                              PTaste[0].Value = taste.softid;
                              PTaste[1].Value = taste.sheet_no;
                              PTaste[2].Value = taste.sheet_sort;
                              PTaste[3].Value = taste.taste_no;
                              PTaste[4].Value = taste.add_range;
                              PTaste[5].Value = taste.item_id;
                              PTaste[6].Value = taste.taste_name;
                              PTaste[7].Value = taste.taste_type;

                              sqlinfo = new SQLiteCommandInfo();
                              sqlinfo.strSql = strSql.ToString();
                              sqlinfo.parameters = PTaste;
                              lstSQl.Add(sqlinfo);


                          }
                      }
                    }
                    else
                    {
                        // A sale already on file counts as saved, so resending a stored sheet
                        // returns success. If every sale in the batch is a duplicate, the result
                        // is success without any database write and without raising AddGridView.
                        saveResult.boolReturn = true;
                        saveResult.message = "成功";
                    }
                }

                // Nothing is executed when every sale was skipped as a duplicate, or when the
                // input was empty.
                if (lstSQl.Count > 0)
                {
                      // All statements run in one transaction on a writer connection. If any
                      // statement throws, CommitTransaction is never reached and control goes
                      // straight to the catch blocks.
                      using (DbHelperSQLite db = new DbHelperSQLite(DbOperate.Writer))
                      {
                          db.BeginTransaction();
                          foreach (SQLiteCommandInfo SQL in lstSQl)
                          {
                              // Statements run in the order they were collected: for each sale its
                              // master row, then each detail line followed by that line's child
                              // rows, then payments, then tastes.
                              db.ExecuteSqlTran(SQL.strSql, SQL.parameters);
                          }
                          db.CommitTransaction();
                      }

                          //客户提供方法，使用此方法可以在WCF生成的通讯日志显示框上显示相应的数据
                          doAddGridView(saleUpdatas);
                          // Success is set only after the commit and the event call both return.
                          // An exception thrown by a subscriber still lands in the generic catch
                          // and reports failure, even though the data is already committed.
                          saveResult.boolReturn = true;
                          saveResult.message = "成功";
                }
            }
            catch (SQLiteException ex)
            {
                // Database errors return the driver's message text, with the numeric DbError1 code
                // as a string in errmessage.
                saveResult.boolReturn = false;
                saveResult.message = ex.Message;

                errorEr = ErrorCode.DbError1;
                saveResult.errmessage = ((int)errorEr).ToStringEx();
            }
            catch (Exception e)
            {
                // Every other exception, including errors from the ToDecimal conversions or from a
                // null collection in the loop, is reported with the Error404 code.
                saveResult.boolReturn = false;
                saveResult.message = e.Message;;
                errorEr = ErrorCode.Error404;
                saveResult.errmessage = ((int)errorEr).ToStringEx();
            }
            // Callers must check boolReturn; this method reports problems only through the
            // returned object and never rethrows.
            return saveResult;
        }

        //判断是否重复单据号
        private int ChkSheetNo(int? softid, string sheetno)
        {
            // Returns 1 when the softid and sheet_no pair exists in either the live master table
            // or its _bak copy, and 0 otherwise. A sheet that was moved to backup by SaveDataTobak
            // is therefore still treated as existing.
            int sign = 0;
            StringBuilder strSql2 = new StringBuilder();
            strSql2.Append("select sheet_no from pos_master where softid=@softid and  sheet_no=@sheet_no");
            StringBuilder strSql3 = new StringBuilder();
            // Checking the _bak table too stops Add from re-inserting a sheet that has only been
            // moved aside and could later be restored by SaveDataTo.
            strSql3.Append("select sheet_no from pos_master_bak where softid=@softid and  sheet_no=@sheet_no");
            SQLiteParameter[] P2 = { 
                                            new SQLiteParameter("@softid", DbType.Int32),
                                            new SQLiteParameter("@sheet_no", DbType.String,30)
						                        };
            // Both queries use the same two parameter values. softid is a nullable int taken
            // straight from the incoming master.
            P2[0].Value = softid;
            P2[1].Value = sheetno;
            // Both reads run inside one transaction on the writer connection, so they see the same
            // database state.
            using (DbHelperSQLite db = new DbHelperSQLite(DbOperate.Writer))
            {

                db.BeginTransaction();
                int rows = db.ExecuteDataTable(strSql2.ToString(), P2).Rows.Count;
                int rows2 = db.ExecuteDataTable(strSql3.ToString(), P2).Rows.Count;
                // Only the presence of rows matters. Finding one match or several in either table
                // gives the same result.
                if (rows > 0 || rows2 > 0)
                {
                    sign = 1;
                }
                db.CommitTransaction();
            }

            return sign;
        }

        /// <summary>
        /// Moves every row of one sheet out of the five live tables into their _bak tables, all in
        /// one transaction. Each table is copied before it is deleted, so a failure part-way leaves
        /// no row that exists only in the deleted state.
        /// </summary>
        public SaveReturnResult SaveDataTobak(string softid, string sheetno)
        {
            SaveReturnResult saveResult = new SaveReturnResult();
            saveResult.boolReturn = false;
            saveResult.errmessage = "";
            saveResult.message = "失败";

            List<SQLiteCommandInfo> lstSQl = new List<SQLiteCommandInfo>();
            SQLiteCommandInfo sqlinfo = new SQLiteCommandInfo();

            StringBuilder strSql = new StringBuilder();

            try
            {
                // The insert uses select * with no column list, so each _bak table must have the
                // same columns, in the same order, as its live table.
                strSql = new StringBuilder();
                strSql.Append("insert into pos_master_bak");
                strSql.Append(" select * from pos_master");
                strSql.Append(" where softid=@softid and sheet_no=@sheet_no ");
                SQLiteParameter[] parameters = {
					new SQLiteParameter("@softid", DbType.Int32,4),
					new SQLiteParameter("@sheet_no", DbType.String,20)			};

                // The softid string is converted with ToIntEx and matched against an Int32
                // parameter, as in every other statement of this method.
                parameters[0].Value = softid.ToIntEx();
                parameters[1].Value = sheetno;
                sqlinfo = new SQLiteCommandInfo();
                sqlinfo.strSql = strSql.ToString();
                sqlinfo.parameters = parameters;
                lstSQl.Add(sqlinfo);

                strSql = new StringBuilder();
                // This delete must follow the copy above; in the reverse order the select would
                // find nothing and the sheet's master row would be lost.
                strSql.Append("delete from pos_master");
                strSql.Append(" where softid=@softid and sheet_no=@sheet_no ");
                parameters = new SQLiteParameter[]{
					new SQLiteParameter("@softid", DbType.Int32,4),
					new SQLiteParameter("@sheet_no", DbType.String,20)			};

                parameters[0].Value = softid.ToIntEx();
                parameters[1].Value = sheetno;
                sqlinfo = new SQLiteCommandInfo();
                sqlinfo.strSql = strSql.ToString();
                sqlinfo.parameters = parameters;
                lstSQl.Add(sqlinfo);

                strSql = new StringBuilder();
                // Detail lines are moved with the same copy-then-delete pair, keyed by softid and
                // sheet_no.
                strSql.Append("insert into pos_detail_bak");
                strSql.Append(" select * from pos_detail");
                strSql.Append(" where softid=@softid and sheet_no=@sheet_no ");
                parameters = new SQLiteParameter[]{
					new SQLiteParameter("@softid", DbType.Int32,4),
					new SQLiteParameter("@sheet_no", DbType.String,20)			};

                parameters[0].Value = softid.ToIntEx();
                parameters[1].Value = sheetno;
                sqlinfo = new SQLiteCommandInfo();
                sqlinfo.strSql = strSql.ToString();
                sqlinfo.parameters = parameters;
                lstSQl.Add(sqlinfo);

                strSql = new StringBuilder();
                strSql.Append("delete from pos_detail");
                strSql.Append(" where softid=@softid and sheet_no=@sheet_no ");
                parameters = new SQLiteParameter[]{
					new SQLiteParameter("@softid", DbType.Int32,4),
					new SQLiteParameter("@sheet_no", DbType.String,20)			};

                parameters[0].Value = softid.ToIntEx();
                parameters[1].Value = sheetno;
                sqlinfo = new SQLiteCommandInfo();
                sqlinfo.strSql = strSql.ToString();
                sqlinfo.parameters = parameters;
                lstSQl.Add(sqlinfo);


                strSql = new StringBuilder();
                // Child rows of the detail lines are moved the same way. This works because Add
                // stores them with a sheet_no column.
                strSql.Append("insert into pos_detailcs_bak");
                strSql.Append(" select * from pos_detailcs");
                strSql.Append(" where softid=@softid and sheet_no=@sheet_no ");
                parameters = new SQLiteParameter[]{
					new SQLiteParameter("@softid", DbType.Int32,4),
					new SQLiteParameter("@sheet_no", DbType.String,20)			};

                parameters[0].Value = softid.ToIntEx();
                parameters[1].Value = sheetno;
                sqlinfo = new SQLiteCommandInfo();
                sqlinfo.strSql = strSql.ToString();
                sqlinfo.parameters = parameters;
                lstSQl.Add(sqlinfo);

                strSql = new StringBuilder();
                strSql.Append("delete from pos_detailcs");
                strSql.Append(" where softid=@softid and sheet_no=@sheet_no ");
                parameters = new SQLiteParameter[]{
					new SQLiteParameter("@softid", DbType.Int32,4),
					new SQLiteParameter("@sheet_no", DbType.String,20)			};

                parameters[0].Value = softid.ToIntEx();
                parameters[1].Value = sheetno;
                sqlinfo = new SQLiteCommandInfo();
                sqlinfo.strSql = strSql.ToString();
                sqlinfo.parameters = parameters;
                lstSQl.Add(sqlinfo);

                strSql = new StringBuilder();
                // Payments are moved by the same key.
                strSql.Append("insert into pos_pay_bak");
                strSql.Append(" select * from pos_pay");
                strSql.Append(" where softid=@softid and sheet_no=@sheet_no ");
                parameters = new SQLiteParameter[]{
					new SQLiteParameter("@softid", DbType.Int32,4),
					new SQLiteParameter("@sheet_no", DbType.String,20)			};

                parameters[0].Value = softid.ToIntEx();
                parameters[1].Value = sheetno;
                sqlinfo = new SQLiteCommandInfo();
                sqlinfo.strSql = strSql.ToString();
                sqlinfo.parameters = parameters;
                lstSQl.Add(sqlinfo);

                strSql = new StringBuilder();
                strSql.Append("delete from pos_pay");
                strSql.Append(" where softid=@softid and sheet_no=@sheet_no ");
                parameters = new SQLiteParameter[]{
					new SQLiteParameter("@softid", DbType.Int32,4),
					new SQLiteParameter("@sheet_no", DbType.String,20)			};

                parameters[0].Value = softid.ToIntEx();
                parameters[1].Value = sheetno;
                sqlinfo = new SQLiteCommandInfo();
                sqlinfo.strSql = strSql.ToString();
                sqlinfo.parameters = parameters;
                lstSQl.Add(sqlinfo);

                strSql = new StringBuilder();
                // Taste rows are the last table handled, again copied and then deleted.
                strSql.Append("insert into pos_detailtaste_bak");
                strSql.Append(" select * from pos_detailtaste");
                strSql.Append(" where softid=@softid and sheet_no=@sheet_no ");
                parameters = new SQLiteParameter[]{
					new SQLiteParameter("@softid", DbType.Int32,4),
					new SQLiteParameter("@sheet_no", DbType.String,20)			};

                parameters[0].Value = softid.ToIntEx();
                parameters[1].Value = sheetno;
                sqlinfo = new SQLiteCommandInfo();
                sqlinfo.strSql = strSql.ToString();
                sqlinfo.parameters = parameters;
                lstSQl.Add(sqlinfo);

                strSql = new StringBuilder();
                strSql.Append("delete from pos_detailtaste");
                strSql.Append(" where softid=@softid and sheet_no=@sheet_no ");
                parameters = new SQLiteParameter[]{
					new SQLiteParameter("@softid", DbType.Int32,4),
					new SQLiteParameter("@sheet_no", DbType.String,20)			};

                parameters[0].Value = softid.ToIntEx();
                parameters[1].Value = sheetno;
                sqlinfo = new SQLiteCommandInfo();
                sqlinfo.strSql = strSql.ToString();
                sqlinfo.parameters = parameters;
                lstSQl.Add(sqlinfo);

                // The list always holds ten commands at this point, so this test always passes. A
                // sheet that does not exist makes every statement affect zero rows, and the method
                // still reports success.
                if (lstSQl.Count > 0)
                {
                    using (DbHelperSQLite db = new DbHelperSQLite(DbOperate.Writer))
                    {
                        // All ten statements commit together; if any one throws, the commit is
                        // skipped and the catch blocks report the error.
                        db.BeginTransaction();
                        foreach (SQLiteCommandInfo SQL in lstSQl)
                        {
                            db.ExecuteSqlTran(SQL.strSql, SQL.parameters);
                        }
                        db.CommitTransaction();
                    }


                    // Success here means the statements ran, not that any row was moved.
                    saveResult.boolReturn = true;
                    saveResult.message = "成功";
                }
            }
            catch (SQLiteException ex)
            {
                // Error reporting matches Add: the driver's message text with code DbError1 for
                // database errors, and Error404 for any other exception.
                saveResult.boolReturn = false;
                saveResult.message = ex.Message;

                errorEr = ErrorCode.DbError1;
                saveResult.errmessage = ((int)errorEr).ToStringEx();
            }
            catch (Exception e)
            {
                saveResult.boolReturn = false;
                saveResult.message = e.Message;;
                errorEr = ErrorCode.Error404;
                saveResult.errmessage = ((int)errorEr).ToStringEx();
            }
            return saveResult;
        }

        /// <summary>
        /// Reverses SaveDataTobak for one sheet, moving rows from the five _bak tables back into
        /// the live tables in one transaction. Before copying, it writes the given remark onto the
        /// backup master row and resets print state on the backup detail and child rows.
        /// </summary>
        public SaveReturnResult SaveDataTo(string softid, string sheetno,string remark)
        {
            SaveReturnResult saveResult = new SaveReturnResult();
            saveResult.boolReturn = false;
            saveResult.errmessage = "";
            saveResult.message = "失败";

            List<SQLiteCommandInfo> lstSQl = new List<SQLiteCommandInfo>();
            SQLiteCommandInfo sqlinfo = new SQLiteCommandInfo();

            StringBuilder strSql = new StringBuilder();
            try
            {
                //1临时表数据恢复
                strSql = new StringBuilder();
                // The remark is written into the backup row before the copy, so the restored
                // master row carries it. Doing this after the copy would change only the backup
                // row that is about to be deleted.
                strSql.Append("update pos_master_bak set remark=@remark");
                strSql.Append(" where softid=@softid and sheet_no=@sheet_no ");
                SQLiteParameter[] parameters = {
					new SQLiteParameter("@remark", DbType.String,100),
                    new SQLiteParameter("@softid", DbType.Int32,4),
					new SQLiteParameter("@sheet_no", DbType.String,20)			};

                parameters[0].Value = remark;
                parameters[1].Value = softid.ToIntEx();
                parameters[2].Value = sheetno;
                sqlinfo = new SQLiteCommandInfo();
                sqlinfo.strSql = strSql.ToString();
                sqlinfo.parameters = parameters;
                lstSQl.Add(sqlinfo);

                strSql = new StringBuilder();
                // Like the backup copy, this select * relies on pos_master and pos_master_bak
                // having the same column layout.
                strSql.Append("insert into pos_master");
                strSql.Append(" select * from pos_master_bak");
                strSql.Append(" where softid=@softid and sheet_no=@sheet_no ");
                parameters = new SQLiteParameter[]{
					new SQLiteParameter("@softid", DbType.Int32,4),
					new SQLiteParameter("@sheet_no", DbType.String,20)			};

                parameters[0].Value = softid.ToIntEx();
                parameters[1].Value = sheetno;
                sqlinfo = new SQLiteCommandInfo();
                sqlinfo.strSql = strSql.ToString();
                sqlinfo.parameters = parameters;
                lstSQl.Add(sqlinfo);

                strSql = new StringBuilder();
                // The backup master row is removed only after it has been copied back.
                strSql.Append("delete from pos_master_bak");
                strSql.Append(" where softid=@softid and sheet_no=@sheet_no ");
                parameters = new SQLiteParameter[]{
					new SQLiteParameter("@softid", DbType.Int32,4),
					new SQLiteParameter("@sheet_no", DbType.String,20)			};

                parameters[0].Value = softid.ToIntEx();
                parameters[1].Value = sheetno;
                sqlinfo = new SQLiteCommandInfo();
                sqlinfo.strSql = strSql.ToString();
                sqlinfo.parameters = parameters;
                lstSQl.Add(sqlinfo);

                strSql = new StringBuilder();
                // Resets print state on the backup rows before they are copied, so every restored
                // detail line comes back with order_state -1 and the fixed order_msg text. This is
                // the same -1 state Add gives new lines.
                strSql.Append("update pos_detail_bak set order_state=-1,order_msg='重打未打印'");
                strSql.Append(" where softid=@softid and sheet_no=@sheet_no ");
                parameters = new SQLiteParameter[]{
					new SQLiteParameter("@softid", DbType.Int32,4),
					new SQLiteParameter("@sheet_no", DbType.String,20)			};

                parameters[0].Value = softid.ToIntEx();
                parameters[1].Value = sheetno;
                sqlinfo = new SQLiteCommandInfo();
                sqlinfo.strSql = strSql.ToString();
                sqlinfo.parameters = parameters;
                lstSQl.Add(sqlinfo);

                strSql = new StringBuilder();
                // Copies the already-reset detail rows back into pos_detail.
                strSql.Append("insert into pos_detail");
                strSql.Append(" select * from pos_detail_bak");
                strSql.Append(" where softid=@softid and sheet_no=@sheet_no ");
                parameters = new SQLiteParameter[]{
					new SQLiteParameter("@softid", DbType.Int32,4),
					new SQLiteParameter("@sheet_no", DbType.String,20)			};

                parameters[0].Value = softid.ToIntEx();
                parameters[1].Value = sheetno;
                sqlinfo = new SQLiteCommandInfo();
                sqlinfo.strSql = strSql.ToString();
                sqlinfo.parameters = parameters;
                lstSQl.Add(sqlinfo);

                strSql = new StringBuilder();
                strSql.Append("delete from pos_detail_bak");
                strSql.Append(" where softid=@softid and sheet_no=@sheet_no ");
                parameters = new SQLiteParameter[]{
					new SQLiteParameter("@softid", DbType.Int32,4),
					new SQLiteParameter("@sheet_no", DbType.String,20)			};

                parameters[0].Value = softid.ToIntEx();
                parameters[1].Value = sheetno;
                sqlinfo = new SQLiteCommandInfo();
                sqlinfo.strSql = strSql.ToString();
                sqlinfo.parameters = parameters;
                lstSQl.Add(sqlinfo);


                strSql = new StringBuilder();
                // Child rows get the same print-state reset as detail lines before they are copied
                // back.
                strSql.Append("update pos_detailcs_bak set order_state=-1,order_msg='重打未打印'");
                strSql.Append(" where softid=@softid and sheet_no=@sheet_no ");
                parameters = new SQLiteParameter[]{
					new SQLiteParameter("@softid", DbType.Int32,4),
					new SQLiteParameter("@sheet_no", DbType.String,20)			};

                parameters[0].Value = softid.ToIntEx();
                parameters[1].Value = sheetno;
                sqlinfo = new SQLiteCommandInfo();
                sqlinfo.strSql = strSql.ToString();
                sqlinfo.parameters = parameters;
                lstSQl.Add(sqlinfo);

                strSql = new StringBuilder();
                strSql.Append("insert into pos_detailcs");
                strSql.Append(" select * from pos_detailcs_bak");
                strSql.Append(" where softid=@softid and sheet_no=@sheet_no ");
                parameters = new SQLiteParameter[]{
					new SQLiteParameter("@softid", DbType.Int32,4),
					new SQLiteParameter("@sheet_no", DbType.String,20)			};

                parameters[0].Value = softid.ToIntEx();
                parameters[1].Value = sheetno;
                sqlinfo = new SQLiteCommandInfo();
                sqlinfo.strSql = strSql.ToString();
                sqlinfo.parameters = parameters;
                lstSQl.Add(sqlinfo);

                strSql = new StringBuilder();
                strSql.Append("delete from pos_detailcs_bak");
                strSql.Append(" where softid=@softid and sheet_no=@sheet_no ");
                parameters = new SQLiteParameter[]{
					new SQLiteParameter("@softid", DbType.Int32,4),
					new SQLiteParameter("@sheet_no", DbType.String,20)			};

                parameters[0].Value = softid.ToIntEx();
                parameters[1].Value = sheetno;
                sqlinfo = new SQLiteCommandInfo();
                sqlinfo.strSql = strSql.ToString();
                sqlinfo.parameters = parameters;
                lstSQl.Add(sqlinfo);


                strSql = new StringBuilder();
                // Payments are copied back unchanged; no field is updated first.
                strSql.Append("insert into pos_pay");
                strSql.Append(" select * from pos_pay_bak");
                strSql.Append(" where softid=@softid and sheet_no=@sheet_no ");
                parameters = new SQLiteParameter[]{
					new SQLiteParameter("@softid", DbType.Int32,4),
					new SQLiteParameter("@sheet_no", DbType.String,20)			};

                parameters[0].Value = softid.ToIntEx();
                parameters[1].Value = sheetno;
                sqlinfo = new SQLiteCommandInfo();
                sqlinfo.strSql = strSql.ToString();
                sqlinfo.parameters = parameters;
                lstSQl.Add(sqlinfo);

                strSql = new StringBuilder();
                strSql.Append("delete from pos_pay_bak");
                strSql.Append(" where softid=@softid and sheet_no=@sheet_no ");
                parameters = new SQLiteParameter[]{
					new SQLiteParameter("@softid", DbType.Int32,4),
					new SQLiteParameter("@sheet_no", DbType.String,20)			};

                parameters[0].Value = softid.ToIntEx();
                parameters[1].Value = sheetno;
                sqlinfo = new SQLiteCommandInfo();
                sqlinfo.strSql = strSql.ToString();
                sqlinfo.parameters = parameters;
                lstSQl.Add(sqlinfo);

                strSql = new StringBuilder();
                // Taste rows are also restored unchanged, then removed from the backup table.
                strSql.Append("insert into pos_detailtaste");
                strSql.Append(" select * from pos_detailtaste_bak");
                strSql.Append(" where softid=@softid and sheet_no=@sheet_no ");
                parameters = new SQLiteParameter[]{
					new SQLiteParameter("@softid", DbType.Int32,4),
					new SQLiteParameter("@sheet_no", DbType.String,20)			};

                parameters[0].Value = softid.ToIntEx();
                parameters[1].Value = sheetno;
                sqlinfo = new SQLiteCommandInfo();
                sqlinfo.strSql = strSql.ToString();
                sqlinfo.parameters = parameters;
                lstSQl.Add(sqlinfo);

                strSql = new StringBuilder();
                strSql.Append("delete from pos_detailtaste_bak");
                strSql.Append(" where softid=@softid and sheet_no=@sheet_no ");
                parameters = new SQLiteParameter[]{
					new SQLiteParameter("@softid", DbType.Int32,4),
					new SQLiteParameter("@sheet_no", DbType.String,20)			};

                parameters[0].Value = softid.ToIntEx();
                parameters[1].Value = sheetno;
                sqlinfo = new SQLiteCommandInfo();
                sqlinfo.strSql = strSql.ToString();
                sqlinfo.parameters = parameters;
                lstSQl.Add(sqlinfo);

                // Fourteen commands are always queued, so this block always runs. A sheet missing
                // from the _bak tables leaves both table sets unchanged and still reports success.
                if (lstSQl.Count > 0)
                {
                    using (DbHelperSQLite db = new DbHelperSQLite(DbOperate.Writer))
                    {
                        // The update, copy and delete steps for all five tables commit as one
                        // unit, so a failure leaves the backup rows in place.
                        db.BeginTransaction();
                        foreach (SQLiteCommandInfo SQL in lstSQl)
                        {
                            db.ExecuteSqlTran(SQL.strSql, SQL.parameters);
                        }
                        db.CommitTransaction();
                    }

                    // As in SaveDataTobak, success means all statements ran without an exception,
                    // whether or not any row matched.
                    saveResult.boolReturn = true;
                    saveResult.message = "成功";
                }
            }
            catch (SQLiteException ex)
            {
                // Database errors set DbError1 and other exceptions set Error404, both in errorEr
                // and as a string in errmessage.
                saveResult.boolReturn = false;
                saveResult.message = ex.Message;

                errorEr = ErrorCode.DbError1;
                saveResult.errmessage = ((int)errorEr).ToStringEx();
            }
            catch (Exception e)
            {
                saveResult.boolReturn = false;
                saveResult.message = e.Message;;
                errorEr = ErrorCode.Error404;
                saveResult.errmessage = ((int)errorEr).ToStringEx();
            }
            // The result object is the only channel for reporting failure, because every exception
            // is caught above.
            return saveResult;
        }
    }
}
