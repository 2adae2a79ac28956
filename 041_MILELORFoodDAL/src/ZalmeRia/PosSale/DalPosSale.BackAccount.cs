/*
 * Performs a whole-table refund of a POS sale and loads a sale's parts back by sheet number.
 * BackAccount collects every write as a CommandInfo in one list and passes the list to
 * dbHelper.NewExecuteSqlTran in a single call at the end. Before that call it queues the change of
 * the original sheet's type, plus refund copies under a "T"-prefixed sheet number of the master,
 * sale desk, details, child rows, tastes and pays. Unless the sale is a snack sale, it also
 * re-creates the order under posSaleParam.sheetNo: new sort numbers, HC flow updates, tastes,
 * master, desk status and deposits. Its count and deposit queries run immediately while the list
 * is built. GetSale fills a PosSaleParam from the various managers.
 */
using MILELOR.DBUtility;
using MILELOR.Food.DAL.Interface;
using MILELOR.Food.Model;
using MILELOR.Food.Model.HCModel;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;

namespace MILELOR.Food.DAL.ZalmeRia.PosSale
{
    public partial class DalPosSale : PosSaleCommon, IDalPosSale
    {
        #region 整台退
        /// <summary>
        /// 整台退
        /// </summary>
        public BizResult BackAccount(PosSaleParam posSaleParam)
        {
            Log.WriteDebug(GetType(), "softid:" + posSaleParam.master.softid);
            StringBuilder strSql = null;
            // Every write goes into sqllist and nothing is written until NewExecuteSqlTran runs
            // near the end, so an exception while building the list leaves the database untouched
            // by these writes.
            List<CommandInfo> sqllist = new List<CommandInfo>();
            CommandInfo cmdinfo = null;
            SqlParameter[] para = null;
            BizResult result = new BizResult();
            // The helper is bound to the master's softid, and all direct queries below (pos_master
            // count, deposit count and sums) go through it.
            DbHelper dbHelper = new DbHelper(posSaleParam.master.softid);
            // Captured once so the refund master, refund details, refund pays, new details and new
            // master share one operation time; the GetsheetSort date and the deposit rows use
            // DateTime.Now separately.
            DateTime operTime = DateTime.Now;
            try{

                string sheetno = string.Empty;

                //台头
                //修改台头单据类型为已整台退
                if (posSaleParam != null && posSaleParam.master != null)
                {
                    // Passes the literal sheet type "41" for the original sheet; the actual SQL
                    // comes from MasterManager.Update_sheetType.
                    sqllist.Add(Manager.MasterManager.Update_sheetType(posSaleParam.master.softid,posSaleParam.master.sheet_no,"41"));
                }


                //生产一条退单
                if (posSaleParam != null && posSaleParam.master != null)
                {
                    // The refund sheet number is the original number with a "T" prefix. If master
                    // is null, sheetno stays empty and the later refund rows use that empty value.
                    sheetno = "T" + posSaleParam.master.sheet_no;
                    sqllist.Add(Manager.MasterManager.Back(posSaleParam.master, sheetno, operTime));
                }
                //插入退单子单
                if(posSaleParam != null && posSaleParam.saleDesk !=null && !Manager.SaleDeskManager.Exist(posSaleParam.softid, sheetno))
                {
                    // Added only when SaleDeskManager.Exist reports no sale-desk row for the
                    // refund sheet yet, so the refund sale desk is not inserted twice for the same
                    // "T" sheet.
                    sqllist.Add(Manager.SaleDeskManager.Back(posSaleParam.saleDesk, sheetno));
                }
                if (posSaleParam != null && posSaleParam.details != null && posSaleParam.details.Count > 0)
                {
                    foreach (pos_detail detail in posSaleParam.details)
                    {
                        // Each detail gets a refund row under the "T" sheet with operTime,
                        // followed by refund rows for each of its child (detailcs) entries.
                        sqllist.Add(Manager.DetailManager.Back(detail, sheetno, operTime));
                        foreach (pos_detailcs pcs in detail.posDetails)
                        {
                            sqllist.Add(Manager.DetailcsManager.Back(pcs, sheetno));
                        }
                    }
                }
                //插入退菜口味
                if (posSaleParam.posTastes != null)
                foreach (pos_detailtaste taste in posSaleParam.posTastes)
                {
                    // Taste refunds are passed the master's softid and the refund sheet number,
                    // not values from the taste itself.
                    sqllist.Add(Manager.DetailtasteManager.Back(taste, posSaleParam.master.softid, sheetno));
                }
                //插入退菜付款方式
                if (posSaleParam != null && posSaleParam.posPays != null && posSaleParam.posPays.Count > 0)
                {
                    foreach (pos_pay pay in posSaleParam.posPays)
                    {
                        // Each pay record is copied to the refund sheet with the shared operTime.
                        sqllist.Add(Manager.PosPayManager.Back(pay, posSaleParam.master.softid, sheetno, operTime));
                    }
                }


                // Target sheet number for the re-created order, which is distinct from the
                // original master.sheet_no. It becomes the sheet_no of the new details, tastes,
                // master, desk status and copied deposits.
                string sheet_no = posSaleParam.sheetNo;

                // Snack sales stop after the refund rows. Only table sales re-create the order
                // under the new sheet and move desk and deposit data.
                if (!posSaleParam.IsSnack)
                {
                    // Table number written into the new details, HC flow records, new master and
                    // the desk-status update's where clause.
                    string drno = posSaleParam.deskNo;
                    //插入单据
                    List<pos_detailtaste> newDetailTastelList = new List<pos_detailtaste>();
                    foreach (pos_detail detail in posSaleParam.details)
                    {
                        // A new sort number is fetched for each detail from softid, branch and
                        // today's date. The detail, its children and its tastes all take this
                        // number.
                        int sheetSort = Manager.DetailManager.GetsheetSort(posSaleParam.softid, posSaleParam.BranchNo, DateTime.Now.ToString("yyyyMMdd"));
                        if (detail.posDetails != null && detail.posDetails.Count > 0)
                        {
                            foreach (pos_detailcs pcs in detail.posDetails)
                            {
                                string[] sort = null;
                                // child_sort is turned into text so its second segment can be
                                // extracted. A run of three zeros is replaced with "&" and the
                                // string is split on it. For example, child_sort 1000002 becomes
                                // "1&002", so sort[1] is "002".
                                string child_sort = Convert.ToString(pcs.child_sort);
                                if (!string.IsNullOrWhiteSpace(child_sort))
                                {
                                    child_sort = child_sort.Replace("000", "&");
                                    sort = child_sort.Split('&');
                                }

                                // The child row is added under the new sheet with the new
                                // sheetSort and the split segments. Both the split array and the
                                // rewritten child_sort text are passed.
                                sqllist.Add(Manager.DetailcsManager.Add(pcs, sheet_no, sheetSort, sort, child_sort));

                                if (posSaleParam.posTastes != null && posSaleParam.posTastes.Count > 0)
                                {
                                    foreach (pos_detailtaste detailtaste in posSaleParam.posTastes)
                                    {
                                        // A child's taste is matched on the original sheet number
                                        // and the child's child_sort, which the taste stores in
                                        // its sheet_sort.
                                        if (pcs.sheet_no == detailtaste.sheet_no && pcs.child_sort == detailtaste.sheet_sort)
                                        {
                                            pos_detailtaste dt = new pos_detailtaste();
                                            dt = detailtaste;
                                            dt.sheet_no = sheet_no;
                                            if (sort.Length > 1)
                                            {
                                                // The child taste's sort joins two strings:
                                                // sheetSort as text, then the second segment padded
                                                // to five digits. With sheetSort 5 and sort[1]
                                                // "002", the text "5" + "00002" becomes 500002.
                                                dt.sheet_sort = Convert.ToInt32(sheetSort + sort[1].PadLeft(5, '0'));
                                            }
                                            newDetailTastelList.Add(dt);
                                        }
                                    }
                                }
                                // Set only after the child's Add command has been built and its
                                // tastes matched, so both of those used the original values.
                                pcs.sheet_sort = sheetSort;
                            }
                        }

                        if (posSaleParam.posTastes != null && posSaleParam.posTastes.Count > 0)
                        {
                            foreach (pos_detailtaste detailtaste in posSaleParam.posTastes)
                            {
                                // Detail-level tastes are matched on the detail's original sheet
                                // number and sheet_sort. This loop must run before
                                // detail.sheet_sort is overwritten at the end of the iteration.
                                if (detail.sheet_no == detailtaste.sheet_no && detail.sheet_sort == detailtaste.sheet_sort)
                                {
                                    pos_detailtaste dt = new pos_detailtaste();
                                    dt = detailtaste;
                                    dt.sheet_no = sheet_no;
                                    dt.sheet_sort = sheetSort;
                                    newDetailTastelList.Add(dt);
                                }
                            }
                        }
                        // The new-sheet detail row is built from the detail plus the explicit new
                        // sheet number, sort, operation time and table number.
                        sqllist.Add(Manager.DetailManager.Add(detail, sheet_no, sheetSort, operTime, drno));
                        // For a detail whose is_itemcs is "0", one HC lookup is made on the
                        // detail's own original sheet and sort. Any other is_itemcs value also
                        // checks each child row by its child_sort.
                        if (detail.is_itemcs == "0" && Manager.HCManager.ISFindHCInfo(detail.softid, detail.sheet_no, detail.sheet_sort))
                        {
                            pos_hcflow model = new pos_hcflow()
                            {
                                newsheet_no = sheet_no,
                                newsheet_sort = sheetSort,
                                sheet_no = detail.sheet_no,
                                sheet_sort = detail.sheet_sort,
                                dr_no = drno,
                                softid = detail.softid
                            };

                            // deskHCUpdate may return null, and only non-null commands are queued.
                            // The model links the original sheet and sort to the new sheet and
                            // sort.
                            CommandInfo cmd = Manager.HCManager.deskHCUpdate(model);
                            if (cmd != null)
                            {
                                sqllist.Add(cmd);
                            }
                        }
                        else if (detail.is_itemcs != "0")
                        {

                            // Same HC move for the parent row of a detail that has child rows,
                            // keyed on the detail's original sort.
                            if (Manager.HCManager.ISFindHCInfo(detail.softid, detail.sheet_no, detail.sheet_sort))
                            {
                                pos_hcflow model = new pos_hcflow()
                                {
                                    newsheet_no = sheet_no,
                                    newsheet_sort = sheetSort,
                                    sheet_no = detail.sheet_no,
                                    sheet_sort = detail.sheet_sort,
                                    dr_no = drno,
                                    softid = detail.softid
                                };

                                CommandInfo cmd = Manager.HCManager.deskHCUpdate(model);
                                if (cmd != null)
                                {
                                    sqllist.Add(cmd);
                                }
                            }
                            if (detail.posDetails != null && detail.posDetails.Count > 0)
                            {
                                foreach (pos_detailcs pcs in detail.posDetails)
                                {
                                    string[] sort = null;
                                    string child_sort = Convert.ToString(pcs.child_sort);
                                    if (!string.IsNullOrWhiteSpace(child_sort))
                                    {
                                        child_sort = child_sort.Replace("000", "&");
                                        sort = child_sort.Split('&');
                                    }


                                    if (Manager.HCManager.ISFindHCInfo(detail.softid, detail.sheet_no, pcs.child_sort))
                                    {
                                        // The child's new HC sort defaults to the detail's
                                        // sheetSort. When child_sort has a second segment, it uses
                                        // the same concatenation as the child taste sort, so each
                                        // HC record lines up with its taste.
                                        int childSort = sheetSort;
                                        if (sort.Length > 1)
                                        {
                                            childSort = Convert.ToInt32(sheetSort + sort[1].PadLeft(5, '0'));
                                        }
                                        pos_hcflow model = new pos_hcflow()
                                        {
                                            newsheet_no = sheet_no,
                                            newsheet_sort = childSort,
                                            sheet_no = detail.sheet_no,
                                            sheet_sort = pcs.child_sort,
                                            dr_no = drno,
                                            softid = detail.softid
                                        };

                                        CommandInfo cmd = Manager.HCManager.deskHCUpdate(model);
                                        if (cmd != null)
                                        {
                                            sqllist.Add(cmd);
                                        }
                                    }
                                }
                            }

                        }

                        // Overwritten last because the HC lookups and models above must still see
                        // the original sheet_sort.
                        detail.sheet_sort = sheetSort;
                    }
                    if (newDetailTastelList != null && newDetailTastelList.Count > 0)
                    {
                        foreach (pos_detailtaste dt in newDetailTastelList)
                        {
                            // Each retargeted taste gets its own parameterized insert into
                            // pos_detailtaste, with values taken from the rewritten sheet_no and
                            // sheet_sort.
                            strSql = new StringBuilder();
                            strSql.Append("insert into pos_detailtaste(");
                            strSql.Append("softid,sheet_no,sheet_sort,taste_no,item_id,teste_txt,add_range,org_range)");
                            strSql.Append(" values (");
                            strSql.Append("@softid,@sheet_no,@sheet_sort,@taste_no,@item_id,@teste_txt,@add_range,@org_range)");
                            para = new SqlParameter[]{
					                new SqlParameter("@softid", SqlDbType.Int), 
                                    new SqlParameter("@sheet_no", SqlDbType.VarChar,20), 
                                    new SqlParameter("@sheet_sort", SqlDbType.Int), 
                                    new SqlParameter("@taste_no", SqlDbType.VarChar,3), 
                                    new SqlParameter("@item_id", SqlDbType.Int), 
                                    new SqlParameter("@teste_txt", SqlDbType.VarChar,100), 
                                    new SqlParameter("@add_range", SqlDbType.Decimal,13), 
                                    new SqlParameter("@org_range", SqlDbType.Decimal,13)};
                            para[0].Value = dt.softid;
                            para[1].Value = dt.sheet_no;
                            para[2].Value = dt.sheet_sort;
                            para[3].Value = dt.taste_no;
                            para[4].Value = dt.item_id;
                            para[5].Value = dt.teste_txt;
                            para[6].Value = dt.add_range;
                            para[7].Value = dt.org_range;
                            cmdinfo = new CommandInfo(strSql.ToStringEx(), para);

                            sqllist.Add(cmdinfo);
                        }
                    }
                    //插入master表
                    if (Utils.ToIntEx(dbHelper.GetSingle("select Count(1) from pos_master where softid=@softid and sheet_no=@sheet_no", new SqlParameter[] { new SqlParameter("@softid", posSaleParam.softid), new SqlParameter("@sheet_no", posSaleParam.sheetNo ?? string.Empty) })) == 0)
                    {
                        // Reached only when pos_master has no row yet for the new sheet number.
                        // org_amt comes from this subquery: org_amt summed over detail rows with
                        // sub_qty>0 and give_flag '0', plus taste surcharges, plus child org_range
                        // times sub_qty. A surcharge is multiplied by cs_qty (default 1) and
                        // sub_qty when the taste's qty_dou is '1'; otherwise it is counted once.
                        // The subqueries read the new sheet's details and tastes, which are queued
                        // earlier in sqllist.
                        string child_org_amt = " (select isnull(sum(org_amt),0)+(select isnull(sum(taste)+(SELECT sum(isnull(b.org_range,0)*a.sub_qty) as detailcs from pos_detail a\r\n                                                            left join pos_detailcs b\r\n                                                            on a.softid=b.softid and a.sheet_no=b.sheet_no and a.sheet_sort=b.sheet_sort where\r\n                                                            a.softid=@softid and a.sheet_no=@sheet_no ),0) from(\r\n                                                            select \r\n                                                            case\r\n                                                            when d.qty_dou='1'\r\n                                                            then isnull(c.org_range,0)*isnull(b.cs_qty,1)*a.sub_qty\r\n                                                            else isnull(c.org_range,0) end as taste, \r\n                                                            c.* \r\n                                                            from pos_detail a\r\n                                                            left join pos_detailcs b\r\n                                                            on a.softid=b.softid and a.sheet_no=b.sheet_no and a.sheet_sort=b.sheet_sort\r\n                                                            left join pos_detailtaste c\r\n                                                            on a.softid=c.softid and a.sheet_no=c.sheet_no and (a.sheet_sort=c.sheet_sort or b.child_sort=c.sheet_sort)\r\n                                                            left join bi_taste d \r\n                                                            on a.softid=d.softid and c.taste_no=d.taste_no\r\n                                                            where  a.softid=@softid and a.sheet_no=@sheet_no and a.sub_qty>0 and a.give_flag='0')a)  \r\n                    from pos_detail  where sheet_no=@sheet_no and softid=@softid and sub_qty>0 and give_flag='0')";
                        // real_amt is the sum of real_amt plus add_amt over the same qualifying
                        // detail rows. ml_amt below sums ml_amt over those rows.
                        string child_real_amt = " (select isnull(sum(real_amt),0)+isnull(sum(add_amt),0) \r\n                            from pos_detail where sheet_no=@sheet_no and softid=@softid and sub_qty>0 and give_flag='0')";
                        string child_ml_amt = " (select isnull(sum(ml_amt),0) \r\n                            from pos_detail where sheet_no=@sheet_no and softid=@softid and sub_qty>0 and give_flag='0')";
                        strSql = new StringBuilder();
                        strSql.Append("insert into pos_master(");
                        strSql.Append("softid,sheet_no,sheet_type,branch_jg,oper_date,oper_txt,deal_no,oper_id,\r\n                                            jh_no,vip_no,org_amt,real_amt,pay_amt,ml_amt,ret_flag,appr_flag,pos_memo,\r\n                                            dr_no,cust_name,cust_tel,cust_addr,sect_no,sale_type,pay_status,service_amt,\r\n                                            service_man,zk_man,order_no,order_amt,free_amt,pos_frm,jxc_date,jxc_time,sign_time,discount,order_type,tablet_no)");
                        strSql.Append(" select ");
                        // The insert uses INSERT … SELECT so the three amount columns can be
                        // computed by the subqueries while the other columns come from parameters.
                        strSql.Append("@softid,@sheet_no,@sheet_type,@branch_jg,@oper_date,@oper_txt,@deal_no,@oper_id,\r\n                                            @jh_no,@vip_no," + child_org_amt + "," + child_real_amt + ",@pay_amt," + child_ml_amt + ",@ret_flag,@appr_flag,@pos_memo,@dr_no,@cust_name,@cust_tel,@cust_addr,@sect_no,@sale_type,@pay_status,@service_amt,@service_man,@zk_man,@order_no,@order_amt,@free_amt,@pos_frm,@jxc_date,@jxc_time,@sign_time,@discount,@order_type,@tablet_no");
                        para = new SqlParameter[]{  
                                new SqlParameter("@softid",SqlDbType.Int),
                                new SqlParameter("@sheet_no",SqlDbType.VarChar,20),
                                new SqlParameter("@sheet_type",SqlDbType.VarChar,2),
                                new SqlParameter("@branch_jg",SqlDbType.VarChar,6),
                                new SqlParameter("@oper_date",SqlDbType.DateTime),
                                new SqlParameter("@oper_txt",SqlDbType.VarChar,10),
                                new SqlParameter("@deal_no",SqlDbType.VarChar,20),
                                new SqlParameter("@oper_id",SqlDbType.VarChar,4),
                                new SqlParameter("@jh_no",SqlDbType.VarChar,2),
                                new SqlParameter("@vip_no",SqlDbType.VarChar,30),
                                new SqlParameter("@org_amt",SqlDbType.Decimal,13),
                                new SqlParameter("@real_amt",SqlDbType.Decimal,13),
                                new SqlParameter("@pay_amt",SqlDbType.Decimal,13),
                                new SqlParameter("@ml_amt",SqlDbType.Decimal,13),
                                new SqlParameter("@ret_flag",SqlDbType.VarChar,1),
                                new SqlParameter("@appr_flag",SqlDbType.VarChar,1),
                                new SqlParameter("@pos_memo",SqlDbType.VarChar,100),
                                new SqlParameter("@dr_no",SqlDbType.VarChar,10),
                                new SqlParameter("@cust_name",SqlDbType.VarChar,100),
                                new SqlParameter("@cust_tel",SqlDbType.VarChar,100),
                                new SqlParameter("@cust_addr",SqlDbType.VarChar,100),
                                new SqlParameter("@sect_no",SqlDbType.VarChar,2),
                                new SqlParameter("@sale_type",SqlDbType.VarChar,2),
                                new SqlParameter("@pay_status",SqlDbType.VarChar,2),
                                new SqlParameter("@service_amt",SqlDbType.Decimal,13),
                                new SqlParameter("@service_man",SqlDbType.VarChar,4),
                                new SqlParameter("@zk_man",SqlDbType.VarChar,4),
                                new SqlParameter("@order_no",SqlDbType.VarChar,20),
                                new SqlParameter("@order_amt",SqlDbType.Decimal,13),
                                new SqlParameter("@free_amt",SqlDbType.Decimal,13),
                                new SqlParameter("@pos_frm",SqlDbType.VarChar,30),
                                new SqlParameter("@jxc_date",SqlDbType.DateTime),
                                new SqlParameter("@jxc_time",SqlDbType.VarChar,20),
                                new SqlParameter("@sign_time",SqlDbType.VarChar,13),
                                new SqlParameter("@discount",SqlDbType.Decimal,13),
                                new SqlParameter("@order_type",SqlDbType.VarChar,1),
                                new SqlParameter("@tablet_no", SqlDbType.VarChar,5) };

                        para[0].Value = posSaleParam.master.softid;
                        para[1].Value = sheet_no;
                        para[2].Value = posSaleParam.master.sheet_type;
                        para[3].Value = posSaleParam.master.branch_jg;
                        para[4].Value = operTime;
                        // oper_txt receives the operation date as yyyyMMdd text, separate from the
                        // DateTime in oper_date.
                        para[5].Value = operTime.ToString("yyyyMMdd");
                        para[6].Value = posSaleParam.master.deal_no;
                        para[7].Value = posSaleParam.master.oper_id;
                        para[8].Value = posSaleParam.master.jh_no;
                        para[9].Value = posSaleParam.master.vip_no;
                        para[10].Value = posSaleParam.master.org_amt;
                        para[11].Value = posSaleParam.master.real_amt;
                        // pay_amt is fixed at 0 on the new master. order_amt is also 0 and
                        // pay_status is "00" further down.
                        para[12].Value = 0;
                        para[13].Value = posSaleParam.master.ml_amt;
                        para[14].Value = posSaleParam.master.ret_flag;
                        para[15].Value = posSaleParam.master.appr_flag;
                        para[16].Value = posSaleParam.master.pos_memo;
                        para[17].Value = drno;
                        para[18].Value = posSaleParam.master.cust_name;
                        para[19].Value = posSaleParam.master.cust_tel;
                        para[20].Value = posSaleParam.master.cust_addr;
                        para[21].Value = posSaleParam.master.sect_no;
                        para[22].Value = posSaleParam.master.sale_type;
                        para[23].Value = "00";
                        para[24].Value = posSaleParam.master.service_amt;
                        para[25].Value = posSaleParam.master.service_man;
                        para[26].Value = posSaleParam.master.zk_man;
                        para[27].Value = posSaleParam.master.order_no;
                        para[28].Value = 0;
                        para[29].Value = posSaleParam.master.free_amt;
                        para[30].Value = posSaleParam.master.pos_frm;
                        // The formatted time is split at its single space. jxc_date gets the
                        // yyyy-MM-dd part and jxc_time gets the HH:mm:ss part.
                        para[31].Value = operTime.ToString("yyyy-MM-dd HH:mm:ss").Split(' ')[0];
                        para[32].Value = operTime.ToString("yyyy-MM-dd HH:mm:ss").Split(' ')[1];
                        para[33].Value = JsonHelp.GetTimeStamp();
                        para[34].Value = posSaleParam.master.discount;
                        para[35].Value = posSaleParam.master.order_type;
                        para[36].Value = posSaleParam.master.tablet_no;
                        cmdinfo = new CommandInfo(strSql.ToStringEx(), para);

                        sqllist.Add(cmdinfo);
                    }

                    #region 更新桌台状态
                    {
                        strSql = new StringBuilder();

                        // order_amt is recomputed by subquery from the new sheet's qualifying
                        // details, as real_amt plus add_amt, rather than taken from a parameter.
                        string order_amt = " (select isnull(sum(real_amt),0)+isnull(sum(add_amt),0)  from pos_detail where sheet_no=@sheet_no and softid=@softid and sub_qty>0 and give_flag='0') ";
                        // The table row identified by softid and dr_no is pointed at the new sheet
                        // with status "FC".
                        strSql.Append("update bi_deskroom_status set sheet_no=@sheet_no,desk_status=@desk_status,order_amt=" + order_amt + " where softid=@softid and dr_no=@dr_no ");
                        para = new SqlParameter[]{
                            new SqlParameter("@sheet_no",SqlDbType.VarChar,30),
                                new SqlParameter("@desk_status",SqlDbType.VarChar,2),
                                new SqlParameter("@order_amt",SqlDbType.Decimal,13),
                                new SqlParameter("@softid",SqlDbType.Int),
                                new SqlParameter("@dr_no",SqlDbType.VarChar,10)};

                        para[0].Value = sheet_no;
                        para[1].Value = "FC";
                        para[2].Value = posSaleParam.master.org_amt;
                        para[3].Value = posSaleParam.master.softid;
                        para[4].Value = drno;
                        cmdinfo = new CommandInfo(strSql.ToStringEx(), para);

                        sqllist.Add(cmdinfo);
                        //复制旧的pos_deposit

                        if (Utils.ToIntEx(dbHelper.GetSingle("select Count(1) from pos_deposit where softid=@softid and sheet_no=@sheet_no and (model is null or model='')", new SqlParameter[] { new SqlParameter("@softid", posSaleParam.master.softid), new SqlParameter("@sheet_no", posSaleParam.master.sheet_no ?? string.Empty) })) > 0)
                        {
                            // Runs only when the original sheet has deposit rows whose model is
                            // null or empty. Those rows are copied to the new sheet with
                            // rever_pay_flag set to "1". The INSERT has no column list, so the
                            // select list must match pos_deposit's column order exactly.
                            strSql = new StringBuilder();

                            strSql.Append("insert into pos_deposit select a.softid, a.dr_no,@sheetNoNew, a.sheet_sort, a.deposit_type, a.pay_way, a.deposit_amt, a.pay_sheet_no,\r\n                                                                                    a.oper_id,a.oper_date, a.print_time, a.approve_flag, a.approve_date,@rever_pay_flag,code_value,model\r\n                                                                                     From  pos_deposit a  where softid=@softid and sheet_no=@sheet_no and (model is null or model='')");

                            para = new SqlParameter[]{
                                new SqlParameter("@softid",SqlDbType.Int),
                                new SqlParameter("@sheet_no",SqlDbType.VarChar,30),
                                new SqlParameter("@sheetNoNew",SqlDbType.VarChar,30),
                                new SqlParameter("@rever_pay_flag",SqlDbType.VarChar,4)};

                            para[0].Value = posSaleParam.master.softid;
                            para[1].Value = posSaleParam.master.sheet_no;
                            para[2].Value = sheet_no;

                            para[3].Value = "1";
                            cmdinfo = new CommandInfo(strSql.ToStringEx(), para);
                            sqllist.Add(cmdinfo);
                        }
                    }
                    #endregion
                    #region 处理新订单押金
                    strSql = new StringBuilder();
                    // Sums the original sheet's deposits with model '1' directly, outside the
                    // queued transaction. A null sum goes through Utils.ToDecimal.
                    strSql.Append(" select sum(deposit_amt) as deposit_amt from pos_deposit  where softid=@softid and sheet_no=@sheet_no and model='1'");
                    decimal depositTotal = Utils.ToDecimal(dbHelper.GetSingle(strSql.ToStringEx(), new SqlParameter[] { new SqlParameter("@softid", posSaleParam.master.softid), new SqlParameter("@sheet_no", posSaleParam.master.sheet_no ?? string.Empty) }));
                    if (depositTotal > 0)
                    {
                        strSql = new StringBuilder();
                        strSql.Append(" select * from pos_deposit  where softid=@softid and sheet_no=@sheet_no and model='1'");
                        // Only the first row's dr_no and deposit_type are used below. The amount
                        // written is the summed total, not the first row's deposit_amt.
                        DataTable dt = dbHelper.QueryTable(strSql.ToStringEx(), new SqlParameter[] { new SqlParameter("@softid", posSaleParam.master.softid), new SqlParameter("@sheet_no", posSaleParam.master.sheet_no ?? string.Empty) });
                        if (dt != null && dt.Rows?.Count > 0)
                        {
                            // Two deposit rows are queued. A row in the temporary deposit table
                            // credits the total to the new sheet, and a negative row on the
                            // original sheet offsets it. With a total of 100, the new sheet gets
                            // +100 and the original sheet gets −100 with model "1". The original
                            // sheet's model '1' sum is then 0 once the transaction runs.
                            int softid = 0;
                            string dr_no = string.Empty;
                            string saleorderno = string.Empty;
                            string deposit_type = string.Empty;
                            decimal deposit_amt = 0;
                            string oper_id = string.Empty;
                            if (dt.Columns.Contains("softid"))
                                softid = Utils.ToIntEx(dt.Rows[0]["softid"]);
                            if (dt.Columns.Contains("dr_no"))
                                dr_no = Utils.ToStringEx(dt.Rows[0]["dr_no"]);
                            if (dt.Columns.Contains("sheet_no"))
                                saleorderno = Utils.ToStringEx(dt.Rows[0]["sheet_no"]);
                            if (dt.Columns.Contains("deposit_type"))
                                deposit_type = Utils.ToStringEx(dt.Rows[0]["deposit_type"]);
                            if (dt.Columns.Contains("deposit_amt"))
                                deposit_amt = depositTotal;
                            if (dt.Columns.Contains("oper_id"))
                                oper_id = Utils.ToStringEx(dt.Rows[0]["oper_id"]);

                            if (dt.Columns.Contains("oper_date"))
                                Utils.ToDateTimeEx(dt.Rows[0]["oper_date"]);

                            //标记桌台转换,加回原单订金
                            sqllist.Add(Manager.PosDepositTmp.InsertCommand(new pos_deposit()
                            {
                                softid = posSaleParam.master.softid,
                                dr_no = dr_no,
                                sheet_no = sheet_no,
                                deposit_type = deposit_type,
                                deposit_amt = deposit_amt,
                                oper_id = posSaleParam.master.oper_id,
                                oper_date = DateTime.Now
                            }));
                            //源单的押金(冲抵)
                            sqllist.Add(Manager.PosDeposit.InsertCommand(new pos_deposit()
                            {
                                softid = posSaleParam.master.softid,
                                sheet_no = posSaleParam.master.sheet_no,
                                deposit_type = "20",
                                deposit_amt = -deposit_amt,
                                rever_pay_flag = "1",
                                model = "1",

                                dr_no = dr_no,
                                oper_id = posSaleParam.master.oper_id,
                                oper_date = DateTime.Now
                            }));
                        }
                    }
                    #endregion
                }
                // All queued commands are handed to NewExecuteSqlTran in one call, and its return
                // value becomes the result flag.
                result.bResult = dbHelper.NewExecuteSqlTran(sqllist);
            }
            catch (Exception ex)
            {
                // Any exception, whether from the direct queries while building or from the
                // execution call, yields a false result carrying the exception message, and is
                // logged.
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(typeof(DalPosSale), ex);
            }
            return result;
        }
        #endregion


        #region 获取账单信息
        /// <summary>
        /// Loads the master first and then, independently, the details, tastes, pays, sale desk and
        /// desk status for the same softid and sheet number. Each part is left as the manager
        /// returns it, including when master is null.
        /// </summary>
        public PosSaleParam GetSale(int softid, string sheetNo)
        {
            PosSaleParam posSaleParam = new PosSaleParam();
            posSaleParam.master = Manager.MasterManager.Get(softid, sheetNo);
            //获取订金从市场单获取
            if (posSaleParam.master != null)
            {
                try
                {
                    // When several deposit amounts come back, each overwrites depositamt, so the
                    // last element wins. For example, a list of 30 then 50 leaves 50.
                    List<BaseAmt> list = Manager.PosDeposit.GetDepositAmt(softid, posSaleParam.master.sheet_no);
                    if (list?.Count > 0)
                    {
                        foreach (BaseAmt op in list)
                        {
                            posSaleParam.master.depositamt = op.amt.Value;
                        }
                    }
                }
                catch (Exception ex)
                {
                    // A failure reading the deposit is logged and swallowed, so depositamt keeps
                    // its prior value and loading continues.
                    Log.WriteLog(GetType(), ex);
                }

                #region 取上一张单的订金
                try
                {
                    // Uses the same last-element-wins loop for the previous sheet's deposit. It is
                    // wrapped in its own try so a failure here does not undo depositamt.
                    List<BaseAmt> list2 = Manager.PosDeposit.GetOldDepositAmt(softid, posSaleParam.master.sheet_no);
                    if (list2?.Count > 0)
                    {
                        foreach (BaseAmt op in list2)
                        {
                            posSaleParam.master.olddepositamt = op.amt.Value;
                        }
                    }
                }
                catch (Exception ex)
                {
                    Log.WriteLog(GetType(), ex);
                }
                #endregion
            }
            // These lookups are outside any try, so an exception from them propagates to the
            // caller.
            posSaleParam.details = Manager.DetailManager.Get(softid, sheetNo);
            posSaleParam.posTastes = Manager.DetailtasteManager.GetOrderTastes(softid, sheetNo);
            posSaleParam.posPays = Manager.PosPayManager.GetPayInfo(softid, sheetNo);
            posSaleParam.saleDesk = Manager.SaleDeskManager.Get(softid, sheetNo);
            posSaleParam.deskStatus = Manager.DeskRoomStatusManager.GetDeskRoomState(softid, sheetNo);
            if (posSaleParam.master != null && !string.IsNullOrWhiteSpace(posSaleParam.master.order_no))
            {
                // Payment info is fetched only when the master has a non-blank order_no. Its
                // sheet_no is then set to the requested sheet number so it refers to this sale.
                posSaleParam.order_payment = Manager.WXOrderManager.Getpayment(softid, posSaleParam.master.order_no);
                if (posSaleParam.order_payment != null)
                {
                    posSaleParam.order_payment.sheet_no = sheetNo;
                }
            }
            return posSaleParam;
        }
        #endregion
    }
}
