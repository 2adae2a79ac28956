/*
 * Builds batches of SQL commands for POS sale sheets and the kitchen display: voiding a sheet,
 * delivery quick pay and settlement, kitchen-display queries, clearing old display rows, marking
 * dishes as served, and reshaping a PosSaleParam for printing. Most write methods collect
 * CommandInfo objects from the Manager helpers into one list in a set order and hand the whole
 * list to a single DbHelper transaction call. DeleteSheetNo and Sheet_NoHC return their commands
 * without running them, so the caller executes them. The paged queries build a derived-table
 * string for SrvCommand.GetPageData, and quoted text values go through EscapeSqlText. GetCDJQ and
 * GetReturnPrint change the caller's detail objects in place before they copy them.
 */
using MILELOR.DBUtility;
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
    /// <summary>
    /// 点菜相关的数据操作。
    /// </summary>
    public partial class DalPosSale : PosSaleCommon, Interface.IDalPosSale
    {
        /// <summary>
        /// 作废本单
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="sheetNo"></param>
        /// <returns></returns>
        public List<CommandInfo> DeleteSheetNo(PosSaleParam posSaleParam)
        {
            // A softid of 0 or an empty sheetNo falls back to the master's values, so master must
            // be non-null in those cases; for example softid 0 with master.softid 12 gives 12.
            int softid = posSaleParam.softid;
            string sheetNo = posSaleParam.sheetNo;
            if (posSaleParam.softid == 0)
            {
                softid = posSaleParam.master.softid;
            }
            if (string.IsNullOrEmpty(posSaleParam.sheetNo))
            {
                sheetNo = posSaleParam.master.sheet_no;
            }
            // The four deletes share one softid and sheet number and are only returned, not
            // executed, so the caller chooses the transaction that runs them.
            List<CommandInfo> cmdInfos = new List<CommandInfo>(){
                Manager.MasterManager.Delete(softid,sheetNo),
                Manager.DetailManager.Delete(softid,sheetNo) ,
                Manager.DetailcsManager.Delete(softid,sheetNo) ,
                Manager.DetailtasteManager.Delete(softid,sheetNo) ,
                };
            return cmdInfos;
        }

        /// <summary>
        /// 外卖点菜时快速结账，未区分送菜与否。
        /// </summary>
        /// <param name="strRecordInfo"></param>
        public void DeliveryQuickPay(MILELOR.Food.Model.PosSaleParam posSaleParam)
        {
            CommandInfo cmdInfo = null;

            // This starts as the normal sale print type. A single "B" line switches it to the
            // return type for the whole print batch, and nothing sets it back for later lines.
            PrintType prnttype = PrintType.SalePrintRecNew;

            // 1.INSERT,UPDATE,DELETE明细，如有赠菜先赠菜，再insert明细。
            List<CommandInfo> cmdInfos = new List<CommandInfo>();

            DalKitchenPrint dalKP = new DalKitchenPrint();


            // Insert, back and give commands apply only to details that are new while IsSave is
            // true. A new detail with IsSave false reaches the isEdit branch and is updated only
            // if isEdit is set.
            foreach (pos_detail posdetail in posSaleParam.details)
            {
                if (posdetail.isNew == true && posSaleParam.IsSave == true)
                {
                    switch (posdetail.sell_way)
                    {
                        case "B": // 退菜时不再插pos_detail，更新pos_detail；赠菜、退菜一起打印，减退菜在前面。
                            prnttype = PrintType.PrintSaleReturn;
                            // A return does not insert a row. It updates the existing detail found
                            // by org_sort and passes sub_qty as the quantity taken back.
                            cmdInfo = Manager.DetailManager.Back(posdetail.softid, posdetail.sheet_no, posdetail.sub_qty.ToDecimal(), posdetail.org_sort);
                            cmdInfos.Add(cmdInfo);
                            break;
                        case "C":
                            // A give line also updates the detail at org_sort, using give_qty
                            // rather than sub_qty.
                            cmdInfo = Manager.DetailManager.Give(posdetail.softid, posdetail.sheet_no, posdetail.give_qty, posdetail.org_sort);
                            cmdInfos.Add(cmdInfo);
                            break;
                        default:
                            // The parent detail is queued before its pos_detailcs children, so in
                            // the batch the children follow the row they belong to.
                            cmdInfo = Manager.DetailManager.Add(posdetail, posdetail.sheet_sort);
                            cmdInfos.Add(cmdInfo);
                            if (posdetail.posDetails != null && posdetail.posDetails.Count > 0)
                            {
                                foreach (pos_detailcs detailcs in posdetail.posDetails)
                                {
                                    cmdInfo = Manager.DetailcsManager.Add(detailcs);
                                    cmdInfos.Add(cmdInfo);
                                }
                            }
                            break;

                    }

                }
                else if (posdetail.isEdit) // 编辑的同时不打印退菜
                {
                    // Edited details that are not new-and-saved only get their back and give
                    // quantities updated here, with no return print type set.
                    cmdInfo = Manager.DetailManager.UpdateBackAndGive(posdetail);
                    cmdInfos.Add(cmdInfo);
                }
            }


            //UPDATE pos_master
            if (!Manager.MasterManager.Exist(posSaleParam.master.softid, posSaleParam.master.sheet_no))
            {
                // Exist is checked immediately, before the batch runs, and the answer decides
                // between inserting the master and updating its amounts.
                cmdInfo = Manager.MasterManager.Add(posSaleParam.master);
                cmdInfos.Add(cmdInfo);

            }
            else
            {

                cmdInfo = Manager.MasterManager.UpdateAmt(posSaleParam.master.softid, posSaleParam.master.sheet_no, posSaleParam.master);
                cmdInfos.Add(cmdInfo);

            }

            //DELETE 再INERT pos_detailtaste
            if (posSaleParam.posTastes != null && posSaleParam.posTastes.Count > 0)
            {
                // Tastes are replaced as a set: the sheet's rows are deleted and the supplied list
                // is inserted after them.
                cmdInfo = Manager.DetailtasteManager.Delete(posSaleParam.master.softid, posSaleParam.master.sheet_no);
                cmdInfos.Add(cmdInfo);
                foreach (pos_detailtaste detailtaste in posSaleParam.posTastes)
                {
                    cmdInfo = Manager.DetailtasteManager.Add(detailtaste);
                    cmdInfos.Add(cmdInfo);
                }
            }
            else
            {
                // With no tastes supplied, the delete still runs, so an empty or null posTastes
                // clears every taste on the sheet.
                cmdInfo = Manager.DetailtasteManager.Delete(posSaleParam.master.softid, posSaleParam.master.sheet_no);
                cmdInfos.Add(cmdInfo);
            }

            //下面处理新增的明细清库存

            ////清理库存，非0更新库存
            foreach (var detail in posSaleParam.details)
            {
                // Stock changes use the same new-and-saved filter as the detail loop, so edited
                // lines never touch stock here.
                if (detail.isNew == true && posSaleParam.IsSave == true)
                {
                    // sub_qty must have a value, otherwise reading Value throws. Normal lines send
                    // the absolute quantity, for example 3 gives 3. Returns send its negative, for
                    // example -2 or 2 both give -2.
                    decimal amt = Math.Abs(detail.sub_qty.Value);
                    if (detail.sell_way == "B")
                    {
                        amt = -Math.Abs(detail.sub_qty.Value);
                    }
                    cmdInfo = Manager.SellClearManager.ItemNothing(detail.softid, posSaleParam.master.branch_jg, detail.item_id, amt);
                    cmdInfos.Add(cmdInfo);

                }
            }



            // Print commands are added after all data changes, so they are part of the same batch.
            cmdInfos.AddRange(Manager.KitchenPrint.GetPrintLst(posSaleParam, prnttype)); // 打印

            // branch_jg must have at least four characters or Substring throws; for example
            // "00010203" yields "0001".
            cmdInfo = Manager.SheetNoManager.AddOrUpdate(posSaleParam.master.softid, posSaleParam.master.branch_jg.Substring(0, 4), posSaleParam.master.jh_no, posSaleParam.master.sheet_no, posSaleParam.master.oper_txt);
            cmdInfos.Add(cmdInfo);
            DbHelper dbHelper = new DbHelper(posSaleParam.master.softid);
            // Every queued command, including the print entries, goes to one ExecuteSqlTran call
            // on the connection chosen by the master's softid.
            dbHelper.ExecuteSqlTran(cmdInfos);

        }

        /// <summary>
        /// 外卖进行快餐结账
        /// </summary>
        /// <param name="paraMaster"></param>
        /// <returns></returns>
        public BizResult DeliveryRetSale(pos_master master)
        {
            BizResult result = new BizResult();
            try
            {
                // UpdateReturn's boolean becomes bResult. Any exception is logged and reported
                // through errMsg instead of being rethrown.
                result.bResult = Manager.MasterManager.UpdateReturn(master.softid, master.sheet_no, master.ret_flag);
            }
            catch (Exception exc)
            {
                result.bResult = false;
                result.errMsg = exc.Message;
                Log.WriteLog(typeof(DalPosSale), exc);
            }
            return result;
        }

        /// <summary>
        /// 外卖点菜时点击结算（不可以使用格式化文件）
        /// </summary>
        /// <param name="strRecordInfo"></param>
        public void DeliverySavaPay(PosSaleParam posSaleParam)
        {
            List<CommandInfo> cmdInfos = new List<CommandInfo>();

            // Master amounts are queued first, ahead of any payment rows.
            cmdInfos.Add(Manager.MasterManager.UpdateAmt(posSaleParam.master));

            foreach (pos_pay payinfo in posSaleParam.posPays)
            {
                // A payment is added only if it is flagged new and Exists finds no row with that
                // softid, sheet_no and sheet_sort. Exists runs right away, so submitting the same
                // payment again does not queue a duplicate.
                if (payinfo.isNew && !Manager.PosPayManager.Exists(payinfo.softid, payinfo.sheet_no, payinfo.sheet_sort))
                {
                    cmdInfos.Add(Manager.PosPayManager.Add(payinfo));
                }
            }


            // The master update and the new payments are passed together to one ExecuteSqlTran
            // call.
            new DbHelper(posSaleParam.master.softid).ExecuteSqlTran(cmdInfos);
        }


        #region ----添加厨显操作-----------------
        /// <summary>
        /// 根据时间查询厨显主表
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public DataTable GetHCDate(MILELOR.Food.Model.HCModel.pos_hcflow condition)
        {
            StringBuilder sbSql = new StringBuilder();
            // softid is joined in as a number, while branch_jg is a parameter; a null branch_jg is
            // sent as an empty string.
            sbSql.Append(" select * from bi_cbinfo where softid=" + condition.softid + " and branch_jg=@branch_jg and cb_type='2' ");

            DbHelper dbHelper = new DbHelper(condition.softid);
            return dbHelper.QueryTable(sbSql.ToStringEx(), new SqlParameter("@branch_jg", (object)condition.branch_jg ?? string.Empty));
        }

        /// <summary>
        /// 按出单时间显示(分出菜状态和已出菜状态)
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public PageQueryResult GetHCInfoDate(MILELOR.Food.Model.HCModel.pos_hcflow condition)
        {
            PageQueryParam param = new PageQueryParam();
            StringBuilder sbWhere = new StringBuilder();
            StringBuilder sbSql = new StringBuilder();
            // Page index and size pass straight through from the condition object to the paging
            // helper.
            param.iPageIndex = condition.iPageIndex;
            param.iPageSize = condition.iPageSize;
            param.sFiled = "*";

            //菜名查询条件
            string sqlItemName = string.Empty;
            if (!string.IsNullOrEmpty(condition.item_name))
            {
                // An item filter matches item_subno or barcode exactly, or item_name or py_code as
                // a substring. Single quotes are doubled first, so "Tom's" becomes "Tom''s" inside
                // the literal.
                sqlItemName = string.Format(" and (  b.item_subno ='{0}' or b.item_barcode ='{0}' or b.item_name  like'%{0}%' or b.py_code  like'%{0}%') ", EscapeSqlText(condition.item_name));
            }

            //方案TU01 TU05在同一个单 根据总厨档口查询需要显示同时显示此单两种档口的情况  根据时间倒序

            sbSql.Append("(select a.*,b.item_name,isnull(d.pos_memo,'') as pos_memo,datediff(n,po_time,getdate())as Min,");
            // Min is the minutes since po_time. addfood_flag is '1' when po_time is more than five
            // minutes after the master's oper_date: with oper_date at 12:00, po_time at 12:10 and
            // now 12:30, 30 - 20 = 10 > 5.
            sbSql.Append("case when (datediff(n,d.oper_date,getdate())- datediff(n,po_time,getdate()))>5 then '1' else '0' end as addfood_flag ");
            //菜品为总厨的套餐或份客
            sbSql.Append(" from ");
            // newdr_no is dr_no up to its first underscore, or all of dr_no when there is none;
            // for example "A01_2" gives "A01". HCList must contain at least one entry, because
            // index 0 is read.
            sbSql.Append("(select *, case charindex('_',dr_no) when '0' then dr_no else substring(dr_no,1,charindex('_',dr_no)-1) end as newdr_no from pos_hcflow  where " +
                "  cb_no = '" + EscapeSqlText(condition.HCList[0].cb_no) + "' " +
                " and softid ='" + condition.softid + "') as a ");
            sbSql.Append(" inner join  bi_item as b on a.item_id=b.item_id ");
            sbSql.Append("left JOIN pos_master AS d ON a.sheet_no = d.sheet_no ");
            // This filter compares the full dr_no, not newdr_no, against the requested sheet and
            // desk.
            sbSql.Append("where a.sheet_no='" + EscapeSqlText(condition.sheet_no) + "' and a.dr_no='" + EscapeSqlText(condition.dr_no) + "' and cb_no='" + EscapeSqlText(condition.HCList[0].cb_no) + "' and b.softid='" + condition.softid + "' " + sqlItemName + " ) as a ");






            // The whole derived query is passed as the table name, and sbWhere stays empty, so all
            // filtering happens inside it. The sort puts rows by hc_status, then cook_status
            // descending, then po_time.
            param.sTableName = sbSql.ToStringEx();
            param.sOverKey = " hc_status,cook_status desc,po_time";
            param.sWhere = sbWhere.ToStringEx();
            param.softid = condition.softid;
            return SrvCommand.GetPageData(param);

        }


        /// <summary>
        /// 按桌台分区显示(清台)
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public PageQueryResult Select_HCInfoDate(MILELOR.Food.Model.HCModel.pos_hcflow condition)
        {
            PageQueryParam param = new PageQueryParam();
            StringBuilder sbWhere = new StringBuilder();
            StringBuilder sbSql = new StringBuilder();
            param.iPageIndex = condition.iPageIndex;
            param.iPageSize = condition.iPageSize;
            param.sFiled = "*";

            //菜名查询条件
            string sqlItemName = string.Empty;
            if (!string.IsNullOrEmpty(condition.item_name))
            {
                sqlItemName = string.Format(" and (  b.item_subno ='{0}' or b.item_barcode ='{0}' or b.item_name  like'%{0}%' or b.py_code  like'%{0}%') ", EscapeSqlText(condition.item_name));
            }
            //查询已出菜与未出菜条件
            string sqlHcStatus = string.Empty;
            // A status of "0" sorts pending rows by status, cook state and order time. Any other
            // value, including null, sorts by hc_time with the newest first.
            if (condition.hc_status == "0")
            {
                sqlHcStatus = " hc_status,cook_status desc,po_time";
            }
            else
            {
                sqlHcStatus = " hc_time desc";
            }

            // Only "1" selects served rows. Every other value selects rows whose hc_status is not
            // '1'. In SQL that comparison also leaves out rows where hc_status is NULL.
            string hc_status = " hc_status!='1' ";
            //查询已出菜数据
            if (condition.hc_status == "1")
            {
                hc_status = " hc_status='1' ";
            }

            //方案TU03 TU001的A桌和TU001的B桌需要在总厨档口显示为同一桌。
            //方案TU04 TU001的A单和TU001的B单需要在总厨档口显示为同一单。
            //方案TU05 TU001的A桌和TU001的B桌需要在总厨档口在各自机器上显示为不同单但并不出菜时也需要并单。

            sbSql.Append("(select  a.*,c.dr_name,b.item_name,datediff(n,po_time,getdate())as Min,isnull(d.pos_memo,'') as pos_memo,");
            sbSql.Append("case when (datediff(n,d.oper_date,getdate())- datediff(n,po_time,getdate()))>5 then '1' else '0' end as addfood_flag ");
            //菜品为总厨的套餐或份客
            sbSql.Append("from (select *, case charindex('_',dr_no) when '0' then dr_no else substring(dr_no,1,charindex('_',dr_no)-1) end as newdr_no from pos_hcflow " +
                " where {3} and softid = {1} and cb_no='{0}') as a ");
            sbSql.Append(" inner join bi_item as b on a.item_id=b.item_id ");
            // The desk join accepts either the full dr_no or its prefix before the underscore, so
            // "A01_2" can show under desk "A01". Rows with no matching desk are dropped by the
            // inner join.
            sbSql.Append("inner join bi_deskroom as c on (a.dr_no=c.dr_no or a.newdr_no=c.dr_no) ");
            sbSql.Append("left JOIN pos_master AS d ON a.sheet_no = d.sheet_no ");
            sbSql.Append("where {3} and cb_no='{0}' and b.softid='{1}' {2} ) as a ");

            // cb_no is escaped before formatting. HCList[0] must exist here as well.
            param.sTableName = string.Format(sbSql.ToStringEx(), EscapeSqlText(condition.HCList[0].cb_no), condition.softid, sqlItemName, hc_status);
            param.sOverKey = sqlHcStatus;
            param.sWhere = sbWhere.ToStringEx();
            param.softid = condition.softid;
            return SrvCommand.GetPageData(param);

        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string EscapeSqlText(string value)
        {
            // Null stays null, and each single quote is doubled, so O'Neil becomes O''Neil.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 清除出菜记录,默认清除昨日前的资料
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public void DeleteHCInfo(MILELOR.Food.Model.HCModel.pos_hcflow condition)
        {
            // Convert(date, ...) cuts the cutoff back to midnight. With updatetime 1, rows older
            // than the start of yesterday are removed. A null updatetime makes the comparison
            // NULL, so no rows match and nothing is deleted.
            string sql = "delete from pos_hcflow where po_time< Convert(date,getdate()-CONVERT(float,@updatetime),120) and softid=@softid";

            SqlParameter[] parameters = new SqlParameter[] {
                            new SqlParameter("@updatetime", (object)condition.updatetime ?? DBNull.Value),
                            new SqlParameter("@softid",SqlDbType.Int)
                    };
            parameters[1].Value = condition.softid;

            DbHelper dbHelper = new DbHelper(condition.softid);
            // The single delete still goes through the batch method, wrapped in a one-item list.
            dbHelper.ExecuteSqlTran(new List<CommandInfo>() { new CommandInfo(sql, parameters) });



        }


        /// <summary>
        /// 单据全部出菜
        /// </summary>
        /// <param name="sheet_no">单据m_no</param>
        /// <param name="softid">单号softid</param>
        /// <param name="oper_id">出菜操作id</param>
        /// <returns></returns>
        public CommandInfo Sheet_NoHC(int softid, string sheet_no, string oper_id)
        {
            // An empty sheet number returns a CommandInfo with no SQL set, rather than null.
            if (string.IsNullOrEmpty(sheet_no))
            {
                return new CommandInfo();
            }

            StringBuilder sbSql = new StringBuilder();
            SqlParameter[] parameters = null;


            // Every row of the sheet is marked served, with hc_qty set to sub_qty and the current
            // time and operator recorded. Rows already served are included, so running it again
            // overwrites hc_time and hc_oper.
            sbSql.Append("update pos_hcflow set hc_qty=sub_qty,hc_status = 1,hc_time=getdate(),hc_oper=@hc_oper where sheet_no=@sheet_no  and softid=@softid");

            parameters = new SqlParameter[] {
					        new SqlParameter("@sheet_no",SqlDbType.VarChar,20),
                            new SqlParameter("@hc_oper",SqlDbType.VarChar,4),
                            new SqlParameter("@softid",SqlDbType.Int)

                    };

            parameters[0].Value = sheet_no;
            parameters[1].Value = oper_id;
            parameters[2].Value = softid;
            return new CommandInfo(sbSql.ToStringEx(), parameters);

        }


        /// <summary>
        /// 厨:起菜操作  [打印菜起] 按明细划菜,通过厨显主表 pos_hcflow 中的 sheet_no,sheet_sort 对应POS单据的sheet_no,sheet_sort进行划菜
        /// </summary>
        /// <param name="strRecordInfo"></param>
        public bool QJ(PosSaleParam posSaleParam)
        {
            //1、把起菜状态更新到出菜厨显
            //2、出菜状态更新到pos_detail

            DalKitchenPrint dalkp = new DalKitchenPrint();

            StringBuilder sbSql = new StringBuilder();
            SqlParameter[] parameters = null;
            CommandInfo cmdInfo = null;
            List<CommandInfo> cmdInfos = new List<CommandInfo>();
            // The connection is chosen by posSaleParam.softid itself, not by the master's softid.
            var db = new MILELOR.DBUtility.DbHelper(posSaleParam.softid);
            foreach (var detail in posSaleParam.details)
            {
                //方案HC10组合菜 可能存在子项不是同一档口，套餐明细同时更新套餐和子项的出菜厨显信息
                if (detail.is_itemcs == "1" && detail.csprn_flag == "0" || detail.is_itemcs == "2")
                {
                    // Because && binds before ||, this branch covers is_itemcs "1" with csprn_flag
                    // "0", and any is_itemcs "2". posDetails must be non-null, and only children
                    // flagged isHCEdit are written.
                    for (int i = 0; i < detail.posDetails.Count; i++)
                    {
                        if (detail.posDetails[i].isHCEdit)
                        {
                            //出菜厨显表
                            MILELOR.Food.Model.HCModel.pos_hcflow hcflow = new MILELOR.Food.Model.HCModel.pos_hcflow();
                            // The display row is matched by the parent's sheet_no and the child's
                            // child_sort. Only sheet_no, sheet_sort and cook_status are set on
                            // this hcflow object.
                            hcflow.sheet_no = detail.sheet_no;
                            hcflow.sheet_sort = detail.posDetails[i].child_sort;
                            hcflow.cook_status = detail.posDetails[i].post_flag;
                            cmdInfos.Add(Manager.HCManager.Update(hcflow, false));

                            //每一款菜的划菜更新到明细表pos_detailcs
                            sbSql = new StringBuilder();
                            // The child's post_flag is copied into its pos_detailcs row, keyed by
                            // softid, sheet number and child_sort.
                            sbSql.Append("update pos_detailcs set ");
                            sbSql.Append("post_flag=@post_flag");
                            sbSql.Append(" where softid=@softid and sheet_no=@sheet_no and child_sort=@child_sort ");
                            parameters = new SqlParameter[] {
                                    new SqlParameter("@softid",SqlDbType.Int),
	                                new SqlParameter("@sheet_no",SqlDbType.VarChar,20),
                                    new SqlParameter("@child_sort",SqlDbType.Int),
                                    new SqlParameter("@post_flag",SqlDbType.VarChar,1)
                            };
                            parameters[0].Value = detail.softid;
                            parameters[1].Value = detail.sheet_no;
                            parameters[2].Value = detail.posDetails[i].child_sort;
                            parameters[3].Value = detail.posDetails[i].post_flag;
                            cmdInfo = new CommandInfo(sbSql.ToStringEx(), parameters);
                            cmdInfos.Add(cmdInfo);

                        }

                    }

                }
                else
                {
                    //出菜厨显表
                    MILELOR.Food.Model.HCModel.pos_hcflow hcflow = new MILELOR.Food.Model.HCModel.pos_hcflow();
                    // For single items, the display row also carries softid and branch, and is
                    // keyed by the detail's own sheet_sort.
                    hcflow.softid = detail.softid;
                    hcflow.branch_jg = detail.branch_no;
                    hcflow.sheet_no = detail.sheet_no;
                    hcflow.sheet_sort = detail.sheet_sort;
                    hcflow.cook_status = detail.post_flag;
                    cmdInfos.Add(Manager.HCManager.Update(hcflow, false));

                    //每一款菜的划菜更新到明细表pos_detail
                    sbSql = new StringBuilder();
                    sbSql.Append("update pos_detail set ");
                    sbSql.Append("post_flag=@post_flag,sign_time=@Newsign_time");
                    // The sign_time in the WHERE clause means the row changes only if its stamp
                    // still equals the one the client read. If another update changed it first,
                    // zero rows match and post_flag stays as it was.
                    sbSql.Append(" where softid=@softid and sheet_no=@sheet_no and sheet_sort=@sheet_sort and sign_time=@sign_time ");
                    parameters = new SqlParameter[] {
                                    new SqlParameter("@softid",SqlDbType.Int),
	                                new SqlParameter("@sheet_no",SqlDbType.VarChar,20),
                                    new SqlParameter("@sheet_sort",SqlDbType.Int),
                                    new SqlParameter("@post_flag",SqlDbType.VarChar,1),
                                    new SqlParameter("@Newsign_time",SqlDbType.VarChar,13),
                                    new SqlParameter("@sign_time",SqlDbType.VarChar,13)
                        };
                    parameters[0].Value = detail.softid;
                    parameters[1].Value = detail.sheet_no;
                    parameters[2].Value = detail.sheet_sort;
                    parameters[3].Value = detail.post_flag;
                    // A fresh timestamp replaces sign_time, so the next update must present this
                    // new stamp.
                    parameters[4].Value = JsonHelp.GetTimeStamp();
                    parameters[5].Value = detail.sign_time;
                    cmdInfo = new CommandInfo(sbSql.ToStringEx(), parameters);
                    cmdInfos.Add(cmdInfo);
                }
            }

            //起菜打印
            cmdInfos.AddRange(Manager.KitchenPrint.GetPrintCook(posSaleParam, PrintType.PrintCook, false));


            //是否打印套菜部件单
            if (posSaleParam.QJPrintTotalOrder)
            {
                if (posSaleParam.details.Count > 0)
                {
                    // The first detail's desk is overwritten with the master's dr_no on the
                    // caller's own object before the total print is built. master must be
                    // non-null, and an empty details list skips the overwrite.
                    posSaleParam.details[0].dr_no = posSaleParam.master.dr_no;
                }

                cmdInfos.AddRange(Manager.KitchenPrint.GetPrintTotalCook(posSaleParam, PrintType.PrintTotalCook));
            }

            //插入数据入数据库
            bool result = db.NewExecuteSqlTran(cmdInfos);
            if (!result)
            {
                Log.WriteDebug(JsonHelp.ToString(cmdInfos));
            }
            return result;
        }

        /// <summary>
        /// 档口机器划菜
        /// </summary>
        /// <param name="posSaleParam"></param>
        /// <returns></returns>
        private List<PosSaleParam> GetCDJQ(PosSaleParam posSaleParam)
        {
            //分已起非起或已打印与未打印的
            List<PosSaleParam> result = new List<PosSaleParam>();
            PosSaleParam posSaleParam1 = new PosSaleParam();
            PosSaleParam posSaleParam2 = new PosSaleParam();

            List<pos_detail> details1 = new List<pos_detail>();
            List<pos_detail> details2 = new List<pos_detail>();

            // A null parameter gives an empty list. A non-null parameter must have non-null
            // details, because Count is read.
            if (posSaleParam != null && posSaleParam.details.Count > 0)
            {
                for (int i = 0; i < posSaleParam.details.Count; i++)
                {

                    // Group one, later tagged Ttype "0", takes whole details: plain items with
                    // post_flag "1", or is_itemcs "1" items with csprn_flag "1" and post_flag "1".
                    if ((posSaleParam.details[i].is_itemcs == "0" && posSaleParam.details[i].post_flag == "1") ||
                        (posSaleParam.details[i].is_itemcs == "1" && posSaleParam.details[i].csprn_flag == "1" && posSaleParam.details[i].post_flag == "1")
                        )
                    {
                        posSaleParam.details[i].softid = posSaleParam.master.softid;
                        details1.Add(posSaleParam.details[i]);
                    }
                    else
                    {
                        // Any other combination item is split by its children's post_flag. For
                        // example, children flagged 1, 0, 0 give one copy with one child in group
                        // one and another copy with two children in group two.
                        if (posSaleParam.details[i].is_itemcs != "0")
                        {
                            // Every child's softid is set from the master, which changes the
                            // caller's objects.
                            posSaleParam.details[i].posDetails.ForEach(p => { p.softid = posSaleParam.master.softid; });
                            //部件是否已分离，是则分出已起与未起再返昂
                            pos_detail detailss1 = new pos_detail();
                            List<pos_detailcs> posDetailcss1 = new List<pos_detailcs>();

                            pos_detail detailss2 = new pos_detail();
                            List<pos_detailcs> posDetailcss2 = new List<pos_detailcs>();

                            foreach (var detailcs1 in posSaleParam.details[i].posDetails)
                            {
                                if (detailcs1.post_flag == "1")
                                {
                                    posDetailcss1.Add(detailcs1);
                                }
                                else
                                {
                                    posDetailcss2.Add(detailcs1);
                                }
                            }
                            if (posDetailcss1.Count > 0)
                            {
                                // The parent's fields are copied, and the copy's posDetails is
                                // replaced by only the split children.
                                detailss1 = MILELOR.Utility.Utils.CopyValue<pos_detail, pos_detail>(posSaleParam.details[i]);
                                detailss1.posDetails = posDetailcss1;
                                details1.Add(detailss1);
                            }

                            if (posDetailcss2.Count > 0)
                            {
                                detailss2 = MILELOR.Utility.Utils.CopyValue<pos_detail, pos_detail>(posSaleParam.details[i]);
                                detailss2.posDetails = posDetailcss2;
                                details2.Add(detailss2);
                            }
                        }
                        else
                        {
                            // Plain items that fail the first test go into group two unchanged.
                            details2.Add(posSaleParam.details[i]);

                        }
                    }
                }
            }
            // Each non-empty group becomes a copy of the whole parameter holding that group's
            // details. The result has zero, one or two entries, and the "0" group comes first when
            // present.
            if (details1.Count > 0)
            {
                posSaleParam1 = MILELOR.Utility.Utils.CopyValue<PosSaleParam, PosSaleParam>(posSaleParam);
                posSaleParam1.details = details1;
                posSaleParam1.Ttype = "0";
                result.Add(posSaleParam1);
            }


            if (details2.Count > 0)
            {
                posSaleParam2 = MILELOR.Utility.Utils.CopyValue<PosSaleParam, PosSaleParam>(posSaleParam);
                posSaleParam2.details = details2;
                posSaleParam2.Ttype = "1";
                result.Add(posSaleParam2);
            }



            return result;

        }

        /// <summary>
        /// 退菜档口显示区分
        /// </summary>
        /// <param name="posSaleParam"></param>
        /// <param name="isRetDesk">退菜单-打印或洗档口操作，默认退款打印</param>
        /// <returns></returns>
        private PosSaleParam GetReturnPrint(PosSaleParam posSaleParam, bool isRetDesk = false)
        {
            PosSaleParam posSaleParam1 = new PosSaleParam();
            List<pos_detail> details1 = new List<pos_detail>();
            // details must be non-null whenever posSaleParam is non-null. Qualifying details are
            // changed in place before being collected.
            if (posSaleParam != null && posSaleParam.details.Count > 0)
            {
                for (int i = 0; i < posSaleParam.details.Count; i++)
                {
                    posSaleParam.details[i].softid = posSaleParam.master.softid;
                    decimal sub_qty = MILELOR.Utility.Utils.ToDecimal(posSaleParam.details[i].sub_qty);

                    if (isRetDesk)
                    {
                        //减去已退菜数量
                        decimal qty = sub_qty - posSaleParam.details[i].ret_qty;
                        if (qty > 0)
                        {
                            if (posSaleParam.details[i].posDetails != null && posSaleParam.details[i].posDetails.Count > 0)
                            {
                                foreach (var cs in posSaleParam.details[i].posDetails)
                                {
                                    cs.cs_qty = qty * cs.cs_qty.ToDecimal(); ;
                                }
                            }

                            // The detail is marked isEdit and its quantity becomes the remainder;
                            // details with nothing left are left out.
                            posSaleParam.details[i].sub_qty = qty;
                            posSaleParam.details[i].isEdit = true;
                            posSaleParam.details[i].softid = posSaleParam.master.softid;
                            details1.Add(posSaleParam.details[i]);
                        }
                    }
                    else
                    {
                        if (posSaleParam.details[i].isEdit)//退菜档口打单或洗档口只打印退菜减量的部分
                        {
                            // Only edited details with a positive ret_qty are kept. The returned
                            // amount replaces sub_qty, and children are scaled by it, so ret_qty 2
                            // with cs_qty 1 gives 2.
                            decimal ret_qty = posSaleParam.details[i].ret_qty;
                            if (ret_qty > 0)
                            {
                                if (posSaleParam.details[i].posDetails != null && posSaleParam.details[i].posDetails.Count > 0)
                                {
                                    foreach (var cs in posSaleParam.details[i].posDetails)
                                    {
                                        cs.cs_qty = ret_qty * cs.cs_qty.ToDecimal();
                                    }
                                }
                                posSaleParam.details[i].sub_qty = ret_qty;
                                posSaleParam.details[i].softid = posSaleParam.master.softid;
                                details1.Add(posSaleParam.details[i]);
                            }
                        }
                    }


                }
            }
            // When no detail qualifies, the method returns a new empty PosSaleParam, not null and
            // not a copy of the input.
            if (details1.Count > 0)
            {
                posSaleParam1 = MILELOR.Utility.Utils.CopyValue<PosSaleParam, PosSaleParam>(posSaleParam);
                posSaleParam1.details = details1;
            }
            return posSaleParam1;


        }
        #endregion
    }
}
