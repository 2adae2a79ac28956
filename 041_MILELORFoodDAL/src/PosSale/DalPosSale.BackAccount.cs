/*
 * Reverses a settled POS sale and reopens it under a new sheet number. It builds one list of
 * database commands and runs them together at the end. The old sheet's master, desk, detail,
 * child, taste and payment rows go to the managers' Back commands under "T" plus the old number,
 * after the old master's sheet type is set to "41". For table-service sales (IsSnack false), each
 * detail line with its children, tastes and combo mappings is re-added under posSaleParam.sheetNo,
 * desk status is updated, and deposits are carried over and reversed. Lookups such as Exist,
 * GetsheetSort, ISFindHCInfo and the count and sum queries run while the list is built, so they
 * see the database before any queued statement runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using MySql.Data.MySqlClient;
using MILELOR.DBUtility;
using MILELOR.Food.Model;
using MILELOR.Food.Model.HCModel;
using MILELOR.Food.DAL.Interface;
using MILELOR.Utility;
using System.Data.Common;


namespace MILELOR.Food.DAL.PosSale
{
    public partial class DalPosSale : PosSaleCommon, IDalPosSale
    {
        /// <summary>
        /// 反结账
        /// </summary>
        /// <param name="posSaleParam"></param>
        /// <returns></returns>
        public BizResult BackAccount(PosSaleParam posSaleParam)
        {
            // strSql, commandInfo and parameters are reused for each hand-built statement; each
            // CommandInfo is given its own array, so assigning a new array to parameters later
            // does not alter a statement already queued.
            StringBuilder strSql = null;
            // Statements added to this list are only queued; they run when the list is passed to
            // NewExecuteSqlTran at the end, in the order they were added.
            List<CommandInfo> listCommandInfo = new List<CommandInfo>();
            CommandInfo commandInfo = null;
            MySqlParameter[] parameters = null;
            BizResult biz = new BizResult();
            // One timestamp is shared by the reversal rows, the re-added detail and pay rows and
            // the new master row; the two deposit rows further down use DateTime.Now instead, as
            // does the date handed to GetsheetSort.
            DateTime datetimeNow = DateTime.Now;
            try
            {
                // Stays empty when there is no master, and then the desk check and the detail,
                // taste and pay Back calls below receive an empty sheet number.
                string currentSheetNo = string.Empty;
                if (posSaleParam != null && posSaleParam.master != null)
                {
                    // Queued first, so the old sheet's type is set to "41" before the master Back
                    // command runs.
                    listCommandInfo.Add(Manager.MasterManager.Update_sheetType(posSaleParam.master.softid, posSaleParam.master.sheet_no, "41"));
                }
                if (posSaleParam != null && posSaleParam.master != null)
                {
                    // The reversal number is the old sheet number prefixed with "T"; for example
                    // old sheet 123 becomes T123, and every Back call below files its rows under
                    // it.
                    currentSheetNo = "T" + posSaleParam.master.sheet_no;
                    listCommandInfo.Add(Manager.MasterManager.Back(posSaleParam.master, currentSheetNo, datetimeNow));
                }
                // Exist is evaluated now rather than inside the transaction, so a desk row already
                // stored under the T number stops a second one from being queued; this check uses
                // posSaleParam.softid while the master commands use master.softid.
                if (posSaleParam != null && posSaleParam.saleDesk != null && (!Manager.SaleDeskManager.Exist(posSaleParam.softid, currentSheetNo)))
                {
                    listCommandInfo.Add(Manager.SaleDeskManager.Back(posSaleParam.saleDesk, currentSheetNo));
                }

                //写入到detail详细
                if (posSaleParam != null && posSaleParam.details != null && posSaleParam.details.Count > 0)
                {
                    // Each detail line is reversed and then each of its child items, all under the
                    // T number.
                    foreach (pos_detail item in posSaleParam.details)
                    {
                        listCommandInfo.Add(Manager.DetailManager.Back(item, currentSheetNo, datetimeNow));

                        foreach (pos_detailcs item2 in item.posDetails)
                        {
                            listCommandInfo.Add(Manager.DetailcsManager.Back(item2, currentSheetNo));
                        }
                    }
                }

                //写入明细口味
                if (posSaleParam.posTastes != null)
                foreach (pos_detailtaste item in posSaleParam.posTastes)
                {
                    // Tastes are reversed with the master's softid, so this step needs
                    // posSaleParam and its master to be non-null; a null there throws, and the
                    // catch returns false before anything is run.
                    listCommandInfo.Add(Manager.DetailtasteManager.Back(item, posSaleParam.master.softid, currentSheetNo));
                }

                //写入支付方式
                if (posSaleParam != null && posSaleParam.posPays != null && posSaleParam.posPays.Count > 0)
                {
                    foreach (pos_pay poSPay in posSaleParam.posPays)
                    {
                        // Each payment is reversed under the T number with the shared timestamp.
                        listCommandInfo.Add(Manager.PosPayManager.Back(poSPay, posSaleParam.master.softid, currentSheetNo, datetimeNow));
                    }
                }

                // sheetNoTmp is the sheet the sale is reopened under; every row re-added below is
                // filed under it, not under the T number.
                string sheetNoTmp = posSaleParam.sheetNo;
                // Only table-service sales are reopened, so a snack sale gets just the reversal
                // rows queued above. This block reads saleDesk.overmoney_amt.Value without a
                // check, so it needs saleDesk and that amount to be present.
                if (posSaleParam.IsSnack == false)
                {
                    // Queues an other-cost row of type "TI" on the new sheet carrying the desk's
                    // overmoney_amt.
                    listCommandInfo.Add(Manager.OtherCost.Insert(posSaleParam.master.softid, sheetNoTmp, posSaleParam.saleDesk.overmoney_amt.Value, "TI"));

                    // Every re-added line, combo mapping, master row and desk-room update below is
                    // tied to this desk number.
                    string deskNoTmp = posSaleParam.deskNo;
                    // Collects taste rows for the new sheet while the details are walked; they are
                    // inserted together after the loop, with sort numbers rewritten to match the
                    // new lines.
                    List<pos_detailtaste> listdtTaste = new List<pos_detailtaste>();

                    foreach (pos_detail detailrec in posSaleParam.details)
                    {
                        // A new sort number is drawn for each detail line from the branch and
                        // today's yyyyMMdd; it runs before any queued statement, and its value
                        // becomes the line's sheet_sort and the prefix of its children's taste and
                        // combo sort numbers.
                        int iSheetsortTmp = Manager.DetailManager.GetsheetSort(posSaleParam.softid, posSaleParam.BranchNo, DateTime.Now.ToString("yyyyMMdd"));


                        #region  处理有子项的情况

                        // Children are handled first; their tastes are matched on child_sort and
                        // mapped under the parent's new sort number.
                        if (detailrec.posDetails != null && detailrec.posDetails.Count > 0)
                        {
                            foreach (var item in detailrec.posDetails)
                            {
                                //判断前缀加子项级别
                                string[] childstr = null;
                                string hcChlid = Convert.ToString(item.child_sort);
                                if (!string.IsNullOrWhiteSpace(hcChlid))
                                {
                                    // child_sort holds a level part and a child index separated by
                                    // three zeros; each run of "000" becomes & and the string is
                                    // split on it. For example child_sort 10002 becomes "1&2", so
                                    // childstr is ["1","2"].
                                    hcChlid = hcChlid.Replace("000", "&");
                                    childstr = hcChlid.Split('&');
                                }
                                // The child is queued with the new sheet and sort plus both the
                                // split parts and the &-joined string; item.sheet_sort still holds
                                // its old value at this call.
                                listCommandInfo.Add(Manager.DetailcsManager.Add(item, sheetNoTmp, iSheetsortTmp, childstr,hcChlid));
                                //口味处理
                                if (posSaleParam.posTastes != null && posSaleParam.posTastes.Count > 0)
                                {
                                    foreach (var itemtaste in posSaleParam.posTastes)
                                    {
                                        // A child's tastes are those stored under the child's
                                        // sheet_no with sheet_sort equal to the child_sort, not
                                        // the parent's sort.
                                        if (item.sheet_no == itemtaste.sheet_no && item.child_sort == itemtaste.sheet_sort)
                                        {
                                            pos_detailtaste ListTasteRec = new pos_detailtaste();
                                            ListTasteRec = itemtaste;
                                            ListTasteRec.sheet_no = sheetNoTmp;
                                            // The child's taste sort is the parent's new sort
                                            // followed by the child index padded to five digits:
                                            // new sort 7 and childstr ["1","2"] give "7" + "00002"
                                            // = 700002. With one part only, the taste keeps its
                                            // old sheet_sort; Convert.ToInt32 throws if the joined
                                            // digits exceed int range, which ends in the catch.
                                            if (childstr.Length > 1)
                                            {
                                                ListTasteRec.sheet_sort = Convert.ToInt32(iSheetsortTmp.ToString() + childstr[1].PadLeft(5, '0'));
                                            }

                                            listdtTaste.Add(ListTasteRec);

                                        }
                                    }
                                }

                                // Overwritten only after the child Add call and taste matching
                                // above have used the old value.
                                item.sheet_sort = iSheetsortTmp;

                            }

                        }
                        #endregion


                        //口味处理
                        if (posSaleParam.posTastes != null && posSaleParam.posTastes.Count > 0)
                        {
                            foreach (var itemtaste in posSaleParam.posTastes)
                            {
                                // Parent tastes match on the line's original sheet_no and
                                // sheet_sort, which is why detailrec.sheet_sort is only reassigned
                                // at the end of the loop.
                                if (detailrec.sheet_no == itemtaste.sheet_no && detailrec.sheet_sort == itemtaste.sheet_sort)
                                {
                                    pos_detailtaste ListTasteRec = new pos_detailtaste();
                                    ListTasteRec = itemtaste;
                                    ListTasteRec.sheet_no = sheetNoTmp;
                                    // Parent tastes take the new line's sort number with no child
                                    // suffix.
                                    ListTasteRec.sheet_sort = iSheetsortTmp;
                                    listdtTaste.Add(ListTasteRec);
                                }
                            }
                        }



                        //写入pos_detail表，标记为已结账
                        listCommandInfo.Add(Manager.DetailManager.Add(detailrec, sheetNoTmp, iSheetsortTmp, datetimeNow, deskNoTmp));

                        //如果A品项没有子项时，判断是否有配套商品，如果有配套映射到B品项，返还配套商品
                        if (detailrec.is_itemcs == "0" && Manager.HCManager.ISFindHCInfo(posSaleParam.softid, detailrec.sheet_no, detailrec.sheet_sort))
                        {
                            // Maps the line's old sheet and sort to its new sheet, sort and desk;
                            // deskHCUpdate may return null, and then nothing is queued. This
                            // branch uses posSaleParam.softid for the lookup, the branch below
                            // uses detailrec.softid.
                            pos_hcflow item2 = new pos_hcflow()
                            {
                                newsheet_no = sheetNoTmp,
                                newsheet_sort = iSheetsortTmp,
                                sheet_no = detailrec.sheet_no,
                                sheet_sort = detailrec.sheet_sort,
                                dr_no = deskNoTmp
                            };
                            CommandInfo itemHC = Manager.HCManager.deskHCUpdate(item2);
                            if (itemHC != null)
                            {
                                listCommandInfo.Add(itemHC);
                            }
                        }
                        else if (detailrec.is_itemcs != "0")
                        {

                            //重新生成配套映射流水表（pos_Hcflow）
                            if (Manager.HCManager.ISFindHCInfo(detailrec.softid, detailrec.sheet_no, detailrec.sheet_sort))
                            {
                                // A line with children first repoints its own combo mapping, the
                                // same way as the branch above.
                                pos_hcflow item2 = new pos_hcflow()
                                {
                                    newsheet_no = sheetNoTmp,
                                    newsheet_sort = iSheetsortTmp,
                                    sheet_no = detailrec.sheet_no,
                                    sheet_sort = detailrec.sheet_sort,
                                    dr_no = deskNoTmp
                                };
                                CommandInfo itemHC = Manager.HCManager.deskHCUpdate(item2);
                                if (itemHC != null)
                                {
                                    listCommandInfo.Add(itemHC);
                                }
                            }

                            //重新生成子项的映射流水表

                            if (detailrec.posDetails != null && detailrec.posDetails.Count > 0)
                            {
                                // Each child's combo mapping is rebuilt from its child_sort, split
                                // exactly as in the first child loop.
                                foreach (var item in detailrec.posDetails)
                                {
                                    //判断前缀加子项级别
                                    string[] childstr = null;
                                    string hcChlid = Convert.ToString(item.child_sort);
                                    if (!string.IsNullOrWhiteSpace(hcChlid))
                                    {
                                        hcChlid = hcChlid.Replace("000", "&");
                                        childstr = hcChlid.Split('&');
                                    }

                                    //重新生成配套映射流水表（pos_Hcflow）
                                    if (Manager.HCManager.ISFindHCInfo(detailrec.softid, detailrec.sheet_no, item.child_sort))
                                    {
                                        // The new combo sort follows the child taste rule, e.g.
                                        // new sort 7 with child index 2 gives 700002, while the
                                        // mapping's source sort is the child_sort rather than the
                                        // parent's sheet_sort.
                                        int sheet_sort = iSheetsortTmp;
                                        if (childstr.Length > 1)
                                        {
                                            sheet_sort = Convert.ToInt32(iSheetsortTmp.ToString() + childstr[1].PadLeft(5, '0'));
                                        }
                                        pos_hcflow itemhc2 = new pos_hcflow()
                                        {
                                            newsheet_no = sheetNoTmp,
                                            newsheet_sort = sheet_sort,
                                            sheet_no = detailrec.sheet_no,
                                            sheet_sort = item.child_sort,
                                            dr_no = deskNoTmp
                                        };
                                        CommandInfo itemHC = Manager.HCManager.deskHCUpdate(itemhc2);
                                        if (itemHC != null)
                                        {
                                            listCommandInfo.Add(itemHC);
                                        }
                                    }
                                    //重建结束
                                }

                            }
                        }

                        // Reassigned last because the taste matching and combo lookups above key
                        // on the line's original sheet_sort.
                        detailrec.sheet_sort = iSheetsortTmp;
                    }

                    #region 写入pos_detailtaste
                    // Taste rows gathered from child and parent matches are inserted here, queued
                    // after every detail Add command, each with its own parameter array.
                    if (listdtTaste != null && listdtTaste.Count > 0)
                    {
                        strSql = new StringBuilder();
                        foreach (var itemda in listdtTaste)
                        {
                            strSql = new StringBuilder();
                            strSql.Append("insert into pos_detailtaste(");
                            strSql.Append("softid,sheet_no,sheet_sort,taste_no,item_id,teste_txt,add_range,org_range)");
                            strSql.Append(" values (");
                            strSql.Append("@softid,@sheet_no,@sheet_sort,@taste_no,@item_id,@teste_txt,@add_range,@org_range)");
                            parameters = new MySqlParameter[] {
                                new MySqlParameter("@softid", MySqlDbType.Int32,4),
                                new MySqlParameter("@sheet_no", MySqlDbType.VarChar,20),
                                new MySqlParameter("@sheet_sort", MySqlDbType.Int32,4),
                                new MySqlParameter("@taste_no", MySqlDbType.VarChar,3),
                                new MySqlParameter("@item_id", MySqlDbType.Int32,4),
                                new MySqlParameter("@teste_txt", MySqlDbType.VarChar,100),
                                new MySqlParameter("@add_range", MySqlDbType.Decimal,13),
                                new MySqlParameter("@org_range", MySqlDbType.Decimal,13)};
                            parameters[0].Value = itemda.softid;
                            parameters[1].Value = itemda.sheet_no;
                            parameters[2].Value = itemda.sheet_sort;
                            parameters[3].Value = itemda.taste_no;
                            parameters[4].Value = itemda.item_id;
                            parameters[5].Value = itemda.teste_txt;
                            parameters[6].Value = itemda.add_range;
                            parameters[7].Value = itemda.org_range;
                            commandInfo = new CommandInfo(parameters, strSql.ToStringEx());
                            listCommandInfo.Add(commandInfo);
                        }
                    }
                    #endregion

                    // Escaped with MySqlHelper.EscapeString because the sheet number is formatted
                    // into the SQL text instead of being passed as a parameter.
                    string sheetNoSafe = MySqlHelper.EscapeString(posSaleParam.sheetNo ?? string.Empty);
                    // The count runs now, before the queued statements; a master row is queued
                    // only when the new sheet has none, so reopening onto a sheet that already has
                    // a master adds no second one.
                    if (Utils.ToIntEx(DBHelperMySQL.GetSingle(string.Format(@"select Count(1) from pos_master where softid={0} and sheet_no='{1}'", posSaleParam.softid, sheetNoSafe))) == 0)
                    {
                        //增加消费单主表

                        #region 关于金额写Sql语句

                        string org_amt = @" (select ifnull(sum(org_amt),0)+(select ifnull(sum(taste)+(SELECT sum(ifnull(b.org_range,0)*a.sub_qty) as detailcs from pos_detail a
                                                    left join pos_detailcs b
                                                    on a.softid=b.softid and a.sheet_no=b.sheet_no and a.sheet_sort=b.sheet_sort where
                                                    a.softid=@softid and a.sheet_no=@sheet_no ),0) from(
                                                    select 
                                                    case
                                                    when d.qty_dou='1'
                                                    then ifnull(c.org_range,0)*ifnull(b.cs_qty,1)*a.sub_qty
                                                    else ifnull(c.org_range,0) end as taste, 
                                                    c.* 
                                                    from pos_detail a
                                                    left join pos_detailcs b
                                                    on a.softid=b.softid and a.sheet_no=b.sheet_no and a.sheet_sort=b.sheet_sort
                                                    left join pos_detailtaste c
                                                    on a.softid=c.softid and a.sheet_no=c.sheet_no and (a.sheet_sort=c.sheet_sort or b.child_sort=c.sheet_sort)
                                                    left join bi_taste d 
                                                    on a.softid=d.softid and c.taste_no=d.taste_no
                                                    where  a.softid=@softid and a.sheet_no=@sheet_no and a.sub_qty>0 and a.give_flag='0')a)  
            from pos_detail  where sheet_no=@sheet_no and softid=@softid and sub_qty>0 and give_flag='0')";

                        // The master's amounts are worked out by SQL when the insert runs, over
                        // pos_detail rows of @sheet_no with sub_qty above 0 and give_flag '0'.
                        // org_amt above adds the lines' org_amt, each taste's org_range (times
                        // cs_qty, default 1, and sub_qty when bi_taste.qty_dou is '1') and the
                        // child items' org_range times sub_qty; real_amt here is real_amt plus
                        // add_amt.
                        string real_amt = @" (select ifnull(sum(real_amt),0)+ifnull(sum(add_amt),0) 
                    from pos_detail where sheet_no=@sheet_no and softid=@softid and sub_qty>0 and give_flag='0')";

                        // ml_amt is summed over the same lines; because these are subqueries, all
                        // three values depend on the detail and taste rows queued ahead of this
                        // insert.
                        string ml_amt = @" (select ifnull(sum(ml_amt),0) 
                    from pos_detail where sheet_no=@sheet_no and softid=@softid and sub_qty>0 and give_flag='0')";

                        #endregion

                        // INSERT ... SELECT lets the three amount subqueries sit in the value list
                        // beside the ordinary parameters.
                        strSql = new StringBuilder();
                        strSql.Append("insert into pos_master(");
                        strSql.Append(@"softid,sheet_no,sheet_type,branch_jg,oper_date,oper_txt,deal_no,oper_id,
                                    jh_no,vip_no,org_amt,real_amt,pay_amt,ml_amt,ret_flag,appr_flag,pos_memo,
                                    dr_no,cust_name,cust_tel,cust_addr,sect_no,sale_type,pay_status,service_amt,
                                    service_man,zk_man,order_no,order_amt,free_amt,pos_frm,jxc_date,jxc_time,sign_time,discount,order_type,tablet_no)");
                        strSql.Append(" select ");
                        strSql.Append(@"@softid,@sheet_no,@sheet_type,@branch_jg,@oper_date,@oper_txt,@deal_no,@oper_id,
                                    @jh_no,@vip_no," + org_amt + "," + real_amt + ",@pay_amt," + ml_amt + ",@ret_flag,@appr_flag,@pos_memo,@dr_no,@cust_name,@cust_tel,@cust_addr,@sect_no,@sale_type,@pay_status,@service_amt,@service_man,@zk_man,@order_no,@order_amt,@free_amt,@pos_frm,@jxc_date,@jxc_time,@sign_time,@discount,@order_type,@tablet_no");
                        parameters = new MySqlParameter[] {
                             new MySqlParameter("@softid", MySqlDbType.Int32,4),
                             new MySqlParameter("@sheet_no", MySqlDbType.VarChar,20),
                             new MySqlParameter("@sheet_type", MySqlDbType.VarChar,2),
                             new MySqlParameter("@branch_jg", MySqlDbType.VarChar,6),
                             new MySqlParameter("@oper_date", MySqlDbType.DateTime),
                             new MySqlParameter("@oper_txt", MySqlDbType.VarChar,10),
                             new MySqlParameter("@deal_no", MySqlDbType.VarChar,20),
                             new MySqlParameter("@oper_id", MySqlDbType.VarChar,4),

                             new MySqlParameter("@jh_no", MySqlDbType.VarChar,2),
                             new MySqlParameter("@vip_no", MySqlDbType.VarChar,30),
                             new MySqlParameter("@org_amt", MySqlDbType.Decimal,13),
                             new MySqlParameter("@real_amt", MySqlDbType.Decimal,13),
                             new MySqlParameter("@pay_amt", MySqlDbType.Decimal,13),
                             new MySqlParameter("@ml_amt", MySqlDbType.Decimal,13),
                             new MySqlParameter("@ret_flag", MySqlDbType.VarChar,1),
                             new MySqlParameter("@appr_flag", MySqlDbType.VarChar,1),
                             new MySqlParameter("@pos_memo", MySqlDbType.VarChar,100),
                             new MySqlParameter("@dr_no", MySqlDbType.VarChar,10),

                             new MySqlParameter("@cust_name", MySqlDbType.VarChar,100),
                             new MySqlParameter("@cust_tel", MySqlDbType.VarChar,100),
                             new MySqlParameter("@cust_addr", MySqlDbType.VarChar,100),
                             new MySqlParameter("@sect_no", MySqlDbType.VarChar,2),
                             new MySqlParameter("@sale_type", MySqlDbType.VarChar,2),

                             new MySqlParameter("@pay_status", MySqlDbType.VarChar,2),
                             new MySqlParameter("@service_amt", MySqlDbType.Decimal,13),
                             new MySqlParameter("@service_man", MySqlDbType.VarChar,4),
                             new MySqlParameter("@zk_man", MySqlDbType.VarChar,4),
                             new MySqlParameter("@order_no", MySqlDbType.VarChar,20),
                             new MySqlParameter("@order_amt", MySqlDbType.Decimal,13),
                             new MySqlParameter("@free_amt", MySqlDbType.Decimal,13),
                             new MySqlParameter("@pos_frm", MySqlDbType.VarChar,30),
                             new MySqlParameter("@jxc_date", MySqlDbType.DateTime),
                             new MySqlParameter("@jxc_time", MySqlDbType.VarChar,20),

                             new MySqlParameter("@sign_time", MySqlDbType.VarChar,13),
                             new MySqlParameter("@discount", MySqlDbType.Decimal,13),
                             new MySqlParameter("@order_type", MySqlDbType.VarChar,1),
                             new MySqlParameter("@tablet_no", MySqlDbType.VarChar,5)};
                        parameters[0].Value = posSaleParam.master.softid;
                        parameters[1].Value = sheetNoTmp;
                        parameters[2].Value = posSaleParam.master.sheet_type;
                        parameters[3].Value = posSaleParam.master.branch_jg;
                        // oper_date is the shared timestamp and oper_txt its yyyyMMdd form.
                        parameters[4].Value = datetimeNow;
                        parameters[5].Value = datetimeNow.ToString("yyyyMMdd");
                        parameters[6].Value = posSaleParam.master.deal_no;
                        parameters[7].Value = posSaleParam.master.oper_id;

                        parameters[8].Value = posSaleParam.master.jh_no;
                        parameters[9].Value = posSaleParam.master.vip_no;
                        parameters[10].Value = posSaleParam.master.org_amt;
                        parameters[11].Value = posSaleParam.master.real_amt;
                        // pay_amt starts at 0 on the reopened sheet.
                        parameters[12].Value = 0;
                        parameters[13].Value = posSaleParam.master.ml_amt;
                        parameters[14].Value = posSaleParam.master.ret_flag;
                        parameters[15].Value = posSaleParam.master.appr_flag;
                        parameters[16].Value = posSaleParam.master.pos_memo;
                        // dr_no comes from posSaleParam.deskNo, not from the master record.
                        parameters[17].Value = deskNoTmp;

                        parameters[18].Value = posSaleParam.master.cust_name;
                        parameters[19].Value = posSaleParam.master.cust_tel;
                        parameters[20].Value = posSaleParam.master.cust_addr;
                        parameters[21].Value = posSaleParam.master.sect_no;
                        parameters[22].Value = posSaleParam.master.sale_type;

                        parameters[23].Value = "00";//小记类型为点单，即 00:未支付
                        parameters[24].Value = posSaleParam.master.service_amt;
                        parameters[25].Value = posSaleParam.master.service_man;
                        parameters[26].Value = posSaleParam.master.zk_man;
                        parameters[27].Value = posSaleParam.master.order_no;
                        parameters[28].Value = 0;//订单金额是H5留着用的字段，不用管接尾时候的合并订单金额
                        parameters[29].Value = posSaleParam.master.free_amt;
                        parameters[30].Value = posSaleParam.master.pos_frm;
                        // jxc_date and jxc_time are the date and time halves of the shared
                        // timestamp, split at the space in its yyyy-MM-dd HH:mm:ss form.
                        parameters[31].Value = datetimeNow.ToString("yyyy-MM-dd HH:mm:ss").Split(' ')[0];
                        parameters[32].Value = datetimeNow.ToString("yyyy-MM-dd HH:mm:ss").Split(' ')[1];

                        parameters[33].Value = JsonHelp.GetTimeStamp();
                        parameters[34].Value = posSaleParam.master.discount;
                        parameters[35].Value = posSaleParam.master.order_type;
                        parameters[36].Value = posSaleParam.master.tablet_no;

                        commandInfo = new CommandInfo(parameters, strSql.ToStringEx());
                        listCommandInfo.Add(commandInfo);
                    }

                    //更新包厢点单列表
                    strSql = new StringBuilder();
                    // The desk's order_amt is computed when the update runs, as real_amt plus
                    // add_amt over the new sheet's lines with sub_qty above 0 and give_flag '0'.
                    string order_amt = @" (select ifnull(sum(real_amt),0)+ifnull(sum(add_amt),0)  from pos_detail where sheet_no=@sheet_no and softid=@softid and sub_qty>0 and give_flag='0') ";
                    // Points the desk room named by deskNoTmp at the new sheet with status "FC";
                    // this is queued on every non-snack reopen, whether or not a master row was
                    // inserted.
                    strSql.Append("update bi_deskroom_status set sheet_no=@sheet_no,desk_status=@desk_status,order_amt=" + order_amt + " where softid=@softid and dr_no=@dr_no ");
                    parameters = new MySqlParameter[] {
                        new MySqlParameter("@sheet_no", MySqlDbType.VarChar,30),
                        new MySqlParameter("@desk_status", MySqlDbType.VarChar,2),
                        new MySqlParameter("@order_amt", MySqlDbType.Decimal,13),
                        new MySqlParameter("@softid", MySqlDbType.Int32),
                        new MySqlParameter("@dr_no", MySqlDbType.VarChar ,10)};
                    parameters[0].Value = sheetNoTmp;
                    parameters[1].Value = "FC";
                    parameters[2].Value = posSaleParam.master.org_amt;
                    parameters[3].Value = posSaleParam.master.softid;
                    parameters[4].Value = deskNoTmp;

                    commandInfo = new CommandInfo(parameters, strSql.ToStringEx());
                    listCommandInfo.Add(commandInfo);

                    //搬迁预结账缓存

                    string masterSheetNoSafe = MySqlHelper.EscapeString(posSaleParam.master.sheet_no ?? string.Empty);
                    // Deposits on the old sheet whose model is null or empty are copied onto the
                    // new sheet with rever_pay_flag "1"; the count runs now, the copy is queued,
                    // and no statement here removes the old rows.
                    if (Utils.ToIntEx(DBHelperMySQL.GetSingle(string.Format(@"select Count(1) from pos_deposit where softid={0} and sheet_no='{1}' and (model is null or model='')", posSaleParam.master.softid, masterSheetNoSafe))) > 0)
                    {
                        strSql = new StringBuilder();

                        strSql.Append(@"insert into pos_deposit select a.softid, a.dr_no,@sheetNoNew, a.sheet_sort, a.deposit_type, a.pay_way, a.deposit_amt, a.pay_sheet_no,
                                            a.oper_id,a.oper_date, a.print_time, a.approve_flag, a.approve_date,@rever_pay_flag,code_value,model
                                             From  pos_deposit a  where softid=@softid and sheet_no=@sheet_no and (model is null or model='')");

                        parameters = new MySqlParameter[] {
                               new MySqlParameter("@softid", MySqlDbType.Int32),
                               new MySqlParameter("@sheet_no", MySqlDbType.VarChar,30),
                               new MySqlParameter("@sheetNoNew", MySqlDbType.VarChar,30),
                               new MySqlParameter("@rever_pay_flag", MySqlDbType.VarChar,4) };
                        parameters[0].Value = posSaleParam.master.softid;
                        parameters[1].Value = posSaleParam.master.sheet_no;
                        parameters[2].Value = sheetNoTmp;
                        parameters[3].Value = "1";
                        commandInfo = new CommandInfo(parameters, strSql.ToStringEx());
                        listCommandInfo.Add(commandInfo);
                    }



                }


                // Deposits with model '1' are carried to the new sheet and reversed on the old
                // one.
                if (posSaleParam.IsSnack == false)
                {
                    //判断pos_deposit是否有这个账目

                    string depositSheetNoSafe = MySqlHelper.EscapeString(posSaleParam.master.sheet_no ?? string.Empty);
                    // The old sheet number is escaped because it is formatted straight into these
                    // queries.
                    strSql = new StringBuilder();
                    strSql.Append(string.Format(@" select sum(deposit_amt) as deposit_amt from pos_deposit  where softid={0} and sheet_no='{1}' and model='1'",
                       posSaleParam.master.softid, depositSheetNoSafe));
                    // pos_deposit is summed first; pos_deposit_bak is summed only when that result
                    // is 0, so the total never combines both tables.
                    decimal deposit_amt = Utils.ToDecimal(DBHelperMySQL.GetSingle(strSql.ToStringEx()));
                    //检查pos_deposit_bak表是否有资料
                    if (deposit_amt == 0)
                    {
                        strSql = new StringBuilder();
                        strSql.Append(string.Format(@" select sum(deposit_amt) as deposit_amt from pos_deposit_bak  where softid={0} and sheet_no='{1}' and model='1'",
                           posSaleParam.master.softid, depositSheetNoSafe));
                        deposit_amt = Utils.ToDecimal(DBHelperMySQL.GetSingle(strSql.ToStringEx()));
                    }

                    // Nothing is queued unless the total is positive. For example deposits of 50
                    // and 30 give 80: a temporary row of 80 for the new sheet, and a type "20" row
                    // of -80 with model '1' and rever_pay_flag "1" for the old sheet.
                    if (deposit_amt > 0)
                    {
                        strSql = new StringBuilder();
                        // Both tables are read with union, which drops identical rows; the query
                        // has no ORDER BY, so which row comes first is up to the server.
                        strSql.Append(string.Format(@" select * from pos_deposit  where softid={0} and sheet_no='{1}' and model='1'",
                           posSaleParam.master.softid, depositSheetNoSafe));
                        strSql.Append(" union ");
                        strSql.Append(string.Format(@" select * from pos_deposit_bak  where softid={0} and sheet_no='{1}' and model='1'",
                           posSaleParam.master.softid, depositSheetNoSafe));
                        DataTable dtTmp = DBHelperMySQL.QueryTable(strSql.ToStringEx());
                        if (dtTmp != null && dtTmp.Rows != null && dtTmp.Rows.Count > 0)
                        {
                            string softId = string.Empty;
                            string drNo = string.Empty;
                            string sheetNo = string.Empty;
                            string depositType = string.Empty;
                            decimal depositAmt = 0;
                            string operId = string.Empty;
                            DateTime? operTime;
                            // Only the first returned row is read for the other fields. The summed
                            // total is what gets carried and reversed.
                            if (dtTmp.Columns.Contains("softid"))
                            {
                                softId = Utils.ToIntEx(dtTmp.Rows[0]["softid"]).ToString();
                            }
                            if (dtTmp.Columns.Contains("dr_no"))
                            {
                                drNo = Utils.ToStringEx(dtTmp.Rows[0]["dr_no"]);
                            }
                            if (dtTmp.Columns.Contains("sheet_no"))
                            {
                                sheetNo = Utils.ToStringEx(dtTmp.Rows[0]["sheet_no"]);
                            }
                            if (dtTmp.Columns.Contains("deposit_type"))
                            {
                                depositType = Utils.ToStringEx(dtTmp.Rows[0]["deposit_type"]);
                            }
                            if (dtTmp.Columns.Contains("deposit_amt"))
                            {
                                // depositAmt takes the total from above, never a single row's
                                // deposit_amt.
                                depositAmt = deposit_amt;
                            }
                            if (dtTmp.Columns.Contains("oper_id"))
                            {
                                operId = Utils.ToStringEx(dtTmp.Rows[0]["oper_id"]);
                            }
                            if (dtTmp.Columns.Contains("oper_date"))
                            {
                                operTime = Utils.ToDateTimeEx(dtTmp.Rows[0]["oper_date"]);
                            }



                            //先增加临时资料，这里必须以sheetNo为条件，不然如果一个账单结两次账的话，deposit_amt不准
                            listCommandInfo.Add(Manager.PosDepositTmp.InsertCommand
                            (new pos_deposit()
                            {
                                softid = posSaleParam.master.softid,
                                dr_no = drNo,
                                sheet_no = sheetNoTmp,
                                deposit_type = depositType,
                                deposit_amt = depositAmt,
                                oper_id = posSaleParam.master.oper_id,
                                oper_date = DateTime.Now
                            }
                            ));

                            //新增预结账反向单，2先转入到pos_deposit然后在转到bak表
                            listCommandInfo.Add(Manager.PosDeposit.InsertCommand
                            (new pos_deposit()
                            {
                                softid = posSaleParam.master.softid,
                                sheet_no = posSaleParam.master.sheet_no,
                                deposit_type = "20",
                                deposit_amt = -depositAmt,
                                rever_pay_flag = "1",
                                model = "1",
                                dr_no = drNo,
                                oper_id = posSaleParam.master.oper_id,
                                oper_date = DateTime.Now
                            }
                            ));
                        }
                    }
                }
                // Runs every queued statement through NewExecuteSqlTran and stores its boolean in
                // bResult; the lookups made while building are outside that call, so data can
                // change between them and the writes.
                biz.bResult = DBHelperMySQL.NewExecuteSqlTran(listCommandInfo);
            }
            catch (Exception ex)
            {
                // Any exception, from a lookup, a conversion or the transaction call, sets bResult
                // to false with the message in errMsg; if it is thrown while the list is still
                // being built, none of the queued statements is run.
                biz.bResult = false;
                biz.errMsg = ex.Message;
                Log.WriteLog(typeof(DalPosSale), ex);
            }
            return biz;
        }
    }
}
