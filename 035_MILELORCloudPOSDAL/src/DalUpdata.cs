/*
 * Moves locally recorded POS data toward upload and archives or removes it afterwards, working on
 * the POS SQLite database. GetUpdataKeyList finds the key values of rows to upload for a table
 * described by upTableDesc. GetUpData fetches the full rows for a comma-separated key list, and
 * GetUpdataSum runs a scalar query supplied by the caller. CopyTobak then, depending on the UpInfo
 * kind and the SysPara.Trade setting, copies the given sheets into _bak tables and deletes them
 * from the live tables, or deletes them outright. All statements are built by string formatting
 * with the values inserted directly, and CopyTobak runs its statements inside one transaction.
 */
using System;
using System.Data;
using System.Text;
using MILELOR.DBUtility;
using MILELOR.Cloud.POS.Model;
using MILELOR.Utility;
using System.Collections.Generic;
namespace MILELOR.Cloud.POS.DAL
{
    /// <summary>
    /// 数据上传类
    /// </summary>
    public class DalUpdata
    {
        #region 获取所有的上传的条件
        /// <summary>
        /// 获取所有的上传的条件
        /// </summary>
        /// <param name="param"></param>
        /// <param name="softId"></param>
        /// <returns></returns>
        public DataTable GetUpdataKeyList(upTableDesc param,int softId)
        {
            DataTable data = null;
            using (DbHelperSQLite dh = new DbHelperSQLite(type: DbOperate.POS))
            {
                // sWhere is appended verbatim after the softid condition, so it must be empty or
                // begin with a connective such as "and". For example, PrimaryKey sheet_no,
                // TableName pos_master and softId 5 give "select sheet_no from pos_master where
                // softid='5' " followed by sWhere.
                string sql = string.Format("select {0}  from {1} where softid='{2}'   {3} ", param.PrimaryKey, param.TableName, softId, param.sWhere);
                data = dh.ExecuteDataTable(sql);
            }
            return data;
        }
        /// <summary>
        /// 获取总数
        /// </summary>
        /// <param name="sqlstr"></param>
        /// <returns></returns>
        public object GetUpdataSum(string sqlstr)
        {
            using (DbHelperSQLite dh = new DbHelperSQLite(type: DbOperate.POS))
            {
                // The scalar is returned as an untyped object, so converting it, and handling a
                // null result, is left to the caller.
                return dh.GetSingle(sqlstr);
            }
        }
        #endregion
        #region 获取表数据
        /// <summary>
        /// 获取表数据
        /// </summary>
        /// <param name="param"></param>
        /// <param name="softid"></param>
        /// <param name="sheetNo"></param>
        /// <returns></returns>
        public DataTable GetUpData(upTableDesc param,int softid,string sheetNo)
        {
            DataTable data = null;
            using (DbHelperSQLite dh = new DbHelperSQLite(type: DbOperate.POS))
            {
                // sheetNo is inserted inside in(...) as a ready-made list, so text keys must
                // already be quoted and separated by commas. For example, "'S1','S2'" produces
                // "sheet_no in('S1','S2')".
                string sql = string.Format("select {0}  from {1} where softid='{2}' and {3} in({4})", param.Fields, param.TableName, softid, param.PrimaryKey, sheetNo);
                data = dh.ExecuteDataTable(sql);
                // Stamps the source table name on the result so the table identifies where its
                // rows came from.
                data.TableName = param.TableName;
            }
            return data;
        }
        #endregion
        #region 修改备份表
        /// <summary>
        /// 修改备份表
        /// </summary>
        /// <param name="upInfo"></param>
        /// <param name="sheetNo"></param>
        /// <returns></returns>
        public bool CopyTobak(UpInfo upInfo,int softid, string sheetNo)
        {
            // flag stays false unless every statement runs and the commit succeeds.
            bool flag = false;
            // All statements are collected first and executed later as one batch, so either the
            // whole archive step applies or none of it does.
            List<string> sqlstr = new List<string>();
            StringBuilder strSql;
            // The switch has no default branch, so an UpInfo value outside these four cases leaves
            // the list empty. An empty transaction is then committed and the method returns true.
            switch (upInfo)
            {
                case UpInfo.SaleMaster:
                    //pos_master
                    strSql = new StringBuilder();
                    // Each table goes through three steps. First, backup rows are removed when
                    // their sheet_no still exists in the live table for this softid, so that
                    // reinserting does not duplicate them. Next, the requested sheets are copied
                    // into the backup table. Finally, they are deleted from the live table. The
                    // delete must come after the insert, or the insert would find no rows to copy.
                    strSql.AppendFormat("delete from  pos_master_bak where softid={0} and sheet_no in (select b.sheet_no from  pos_master a join pos_master_bak b where a.sheet_no=b.sheet_no and a.softid=b.softid)", softid);
                    sqlstr.Add(strSql.ToString());
                    strSql = new StringBuilder();
                    strSql.Append("  insert into pos_master_bak  (softid,sheet_no,sheet_type,branch_no,oper_date,oper_txt,deal_no, ");
                    strSql.Append(" oper_id,jh_no,vip_no,org_amt,real_amt,pay_amt,ml_amt,ret_flag,appr_flag,pos_memo,org_sheet,pos_frm,org_sheet,desk_no ) ");
                    strSql.Append(" select softid,sheet_no,sheet_type,branch_no,oper_date,oper_txt,deal_no, ");
                    strSql.Append(" oper_id,jh_no,vip_no,org_amt,real_amt,pay_amt,ml_amt,ret_flag,appr_flag,pos_memo,org_sheet,pos_frm,org_sheet,desk_no  ");
                    strSql.Append(" from pos_master");
                    // The format placeholders are reversed here, with {1} as softid and {0} as the
                    // sheetNo list.
                    strSql.AppendFormat(" where softid={1} and sheet_no in({0}) ", sheetNo,softid);
                    sqlstr.Add(strSql.ToString());
                    sqlstr.Add(string.Format("delete from  pos_master where softid={1} and sheet_no in({0}) ", sheetNo,softid));
                    //pos_detail
                    strSql = new StringBuilder();
                    strSql.AppendFormat("delete from  pos_detail_bak where softid={0} and sheet_no in (select b.sheet_no from  pos_detail a join pos_detail_bak b where a.sheet_no=b.sheet_no and a.softid=b.softid)", softid);
                    sqlstr.Add(strSql.ToString());
                    strSql = new StringBuilder();
                    strSql.Append("  insert into pos_detail_bak (softid,sheet_no,sheet_sort,oper_date,item_id,input_bar,sell_way,unit_type,unit_no,unit_pack,sub_qty, ");
                    strSql.Append(" org_prc,real_prc,org_amt,real_amt,spec_type,spec_sheet,vip_integral,sale_man,ml_amt,power_id,cost_prc,cost_amt,sale_memo,item_subno,item_name,is_itemcs,item_size,is_itemcs,cls_no,color_id,cm_id,color_name,cm_name,is_print,round_amt,tmpitem_flag,tmpitem_name,item_flag,brand_no,pack_no,vip_prc,item_barcode,add_amt ");

                    // The ispack column is added to both the column list and the select list under
                    // the same condition. The two checks must stay paired, or the number of
                    // inserted columns would not match the number of selected values.
                    if (SysPara.Trade == PosTrade.MedicineBZ)
                    {
                        strSql.Append(",ispack ");
                    }
                    strSql.Append(") ");
                    strSql.Append(" select softid,sheet_no,sheet_sort,oper_date,item_id,input_bar,sell_way,unit_type,unit_no,unit_pack,sub_qty,org_prc,real_prc, ");
                    strSql.Append(" org_amt,real_amt,spec_type,spec_sheet,vip_integral,sale_man,ml_amt,power_id,cost_prc,cost_amt,sale_memo,item_subno,item_name,is_itemcs,item_size,is_itemcs,cls_no,color_id,cm_id,color_name,cm_name,is_print,round_amt,tmpitem_flag,tmpitem_name,item_flag,brand_no,pack_no ,vip_prc,item_barcode,add_amt ");
                    if (SysPara.Trade == PosTrade.MedicineBZ)
                    {
                        strSql.Append(",ispack ");
                    }
                    strSql.Append(" from pos_detail ");
                    strSql.AppendFormat(" where softid={1} and sheet_no in({0}) ", sheetNo,softid);
                    sqlstr.Add(strSql.ToString());
                    sqlstr.Add(string.Format("delete from pos_detail where softid={1} and sheet_no in({0}) ", sheetNo,softid));
                    //pos_pay
                    strSql = new StringBuilder();
                    // As with master and detail, this cleanup subquery matches on sheet_no and
                    // softid.
                    strSql.AppendFormat("delete from  pos_pay_bak where softid={0} and sheet_no in (select b.sheet_no from  pos_pay a join pos_pay_bak b where a.sheet_no=b.sheet_no and a.softid=b.softid)", softid);
                    sqlstr.Add(strSql.ToString());
                    strSql = new StringBuilder();
                    strSql.Append(" insert into pos_pay_bak(softid ,sheet_no,sheet_sort,oper_date,pay_type,pay_way,card_no,pay_amt,pay_memo,trade_no)");
                    strSql.Append(" select softid ,sheet_no,sheet_sort,oper_date,pay_type,pay_way,card_no,pay_amt,pay_memo,trade_no from  ");
                    strSql.AppendFormat(" pos_pay ");
                    strSql.AppendFormat(" where softid={1} and sheet_no in({0}) ", sheetNo,softid);
                    sqlstr.Add(strSql.ToString());
                    sqlstr.Add(string.Format("delete from pos_pay where softid={1} and sheet_no in({0}) ", sheetNo,softid));
                    //pos_payment
                    strSql = new StringBuilder();
                    strSql.AppendFormat("delete from  pos_payment_bak where softid={0} and sheet_no in (select b.sheet_no from  pos_payment a join pos_payment_bak b where a.sheet_no=b.sheet_no and a.softid=b.softid)", softid);
                    sqlstr.Add(strSql.ToString());
                    strSql = new StringBuilder();
                    strSql.Append(" insert into pos_payment_bak(softid,sheet_no,paysheet_no, branch_no,jh_no,pay_amt,oper_date,pay_way,oper_type,tpc_no,sheet_type,oper_id,str_memo1,amt_memo1,str_memo2)");
                    strSql.Append(" select softid,sheet_no,paysheet_no, branch_no,jh_no,pay_amt,oper_date,pay_way,oper_type,tpc_no,sheet_type,oper_id,str_memo1,amt_memo1,str_memo2 from  ");
                    strSql.AppendFormat(" pos_payment ");
                    strSql.AppendFormat(" where softid={1} and sheet_no in({0}) ", sheetNo,softid);
                    sqlstr.Add(strSql.ToString());
                    sqlstr.Add(string.Format("delete from pos_payment where softid={1} and sheet_no in({0}) ", sheetNo,softid));

                    // pos_detailcs and pos_detailtaste exist only for the Restaurant trade, so
                    // they are archived only then.
                    if (SysPara.Trade == PosTrade.Restaurant)
                    {
                        //pos_detailcs
                        strSql = new StringBuilder();
                        strSql.AppendFormat("delete from  pos_detailcs_bak where softid={0} and sheet_no in (select b.sheet_no from  pos_detailcs a join pos_detailcs_bak b where a.sheet_no=b.sheet_no and a.softid=b.softid)", softid);
                        sqlstr.Add(strSql.ToString());
                        strSql = new StringBuilder();
                        strSql.Append("  insert into pos_detailcs_bak (softid,sheet_no,sheet_sort,child_id,cs_qty,cost_prc,add_range,item_name,item_subno,chg_id) ");
                        strSql.Append(" select softid,sheet_no,sheet_sort,child_id,cs_qty,cost_prc,add_range,item_name,item_subno,chg_id from pos_detailcs ");
                        strSql.AppendFormat(" where softid={1} and sheet_no in({0}) ", sheetNo,softid);
                        sqlstr.Add(strSql.ToString());
                        sqlstr.Add(string.Format("delete from pos_detailcs where softid={1} and sheet_no in({0}) ", sheetNo,softid));
                        //pos_detailtaste
                        strSql = new StringBuilder();
                        strSql.AppendFormat("delete from  pos_detailtaste_bak where softid={0} and sheet_no in (select b.sheet_no from  pos_detailtaste a join pos_detailtaste_bak b where a.sheet_no=b.sheet_no and a.softid=b.softid)", softid);
                        sqlstr.Add(strSql.ToString());
                        strSql = new StringBuilder();
                        strSql.Append("  insert into pos_detailtaste_bak (softid,sheet_no,sheet_sort,taste_no,add_range,item_id,taste_name,taste_type) ");
                        strSql.Append(" select softid,sheet_no,sheet_sort,taste_no,add_range,item_id,taste_name,taste_type from pos_detailtaste ");
                        strSql.AppendFormat(" where softid={1} and sheet_no in({0}) ", sheetNo,softid);
                        sqlstr.Add(strSql.ToString());
                        sqlstr.Add(string.Format("delete from pos_detailtaste where softid={1} and sheet_no in({0}) ", sheetNo,softid));
                    }
                    // For the MedicineBZ trade, pos_poison is archived the same way as the other
                    // tables.
                    if (SysPara.Trade == PosTrade.MedicineBZ)
                    {
                        //pos_poison
                        strSql = new StringBuilder();
                        strSql.AppendFormat("delete from  pos_poison_bak where softid={0} and  sheet_no in (select b.sheet_no from  pos_poison a join pos_poison_bak b where a.sheet_no=b.sheet_no and a.softid=b.softid)", softid);
                        sqlstr.Add(strSql.ToString());
                        strSql = new StringBuilder();
                        strSql.Append(" insert into pos_poison_bak(softid,sheet_no,id_card,sale_date,cust_name,cust_addr,sex,nation,birth_date,dept_name,start_date,end_date,pic_addr1,pic_addr2,memo1,memo2,memo3,memo4,memo5)");
                        strSql.Append(" select softid,sheet_no,id_card,sale_date,cust_name,cust_addr,sex,nation,birth_date,dept_name,start_date,end_date,pic_addr1,pic_addr2,memo1,memo2,memo3,memo4,memo5 from  ");
                        strSql.AppendFormat(" pos_poison ");
                        strSql.AppendFormat(" where softid={1} and sheet_no in({0}) ", sheetNo,softid);
                        sqlstr.Add(strSql.ToString());
                        sqlstr.Add(string.Format("delete from pos_poison where softid={1} and sheet_no in({0}) ", sheetNo,softid));
                    }
                    if (SysPara.Trade == PosTrade.Restaurant)
                    {
                        // pos_zksale rows are deleted with no backup copy.
                        sqlstr.Add(string.Format("delete from pos_zksale where softid={1} and sheet_no in({0}) ", sheetNo,softid));
                    }

                    // pos_spec_detail is archived only for the MedicineBZ trade, after the other
                    // tables in the list.
                    if (SysPara.Trade == PosTrade.MedicineBZ)
                    {
                        // spec_detail
                        strSql = new StringBuilder();
                        strSql.AppendFormat("delete from  pos_spec_detail_bak where softid={0} and sheet_no in (select b.sheet_no from  pos_spec_detail a join pos_spec_detail_bak b where a.sheet_no=b.sheet_no and a.softid=b.softid)", softid);
                        sqlstr.Add(strSql.ToString());
                        strSql = new StringBuilder();
                        strSql.Append(" insert into pos_spec_detail_bak (softid, sheet_no, oper_date, sheet_sort, item_id, input_bar, sell_way, unit_type, unit_no, unit_pack, sub_qty, org_prc, real_prc, org_amt, real_amt, spec_type, spec_sheet, vip_integral, sale_man, ml_amt, power_id, cost_prc, cost_amt, sale_memo, item_subno, item_name, is_itemcs, is_print, item_size, cls_no, color_id, cm_id, color_name, cm_name, pack_no, round_amt, tmpitem_flag, tmpitem_name, item_flag, brand_no, oper_handle, vip_prc, item_barcode, add_amt)");
                        strSql.Append("select softid, sheet_no, oper_date, sheet_sort, item_id, input_bar, sell_way, unit_type, unit_no, unit_pack, sub_qty, org_prc, real_prc, org_amt, real_amt, spec_type, spec_sheet, vip_integral, sale_man, ml_amt, power_id, cost_prc, cost_amt, sale_memo, item_subno, item_name, is_itemcs, is_print, item_size, cls_no, color_id, cm_id, color_name, cm_name, pack_no, round_amt, tmpitem_flag, tmpitem_name, item_flag, brand_no, oper_handle, vip_prc, item_barcode, add_amt from pos_spec_detail ");
                        strSql.AppendFormat(" where softid={1} and sheet_no in({0}) ", sheetNo,softid);
                        sqlstr.Add(strSql.ToString());
                        sqlstr.Add(string.Format("delete from pos_spec_detail where softid={1} and sheet_no in({0}) ", sheetNo,softid));
                    }
                    break;
                // For Oplog, the sheetNo argument holds flow_id values, and the matching pos_log
                // rows are deleted without any backup.
                case UpInfo.Oplog:
                    strSql = new StringBuilder();
                    strSql.AppendFormat("delete from pos_log where softid={1} and  flow_id in({0}) ", sheetNo,softid);
                    sqlstr.Add(strSql.ToString());
                    break;
                // For SaleWastrel, the list holds deal_no values, and rows are deleted from both
                // pos_deal and pos_dealflow without a backup.
                case UpInfo.SaleWastrel:
                    strSql = new StringBuilder();
                    strSql.AppendFormat("delete  from pos_deal where softid={1} and  deal_no in({0}) ", sheetNo,softid);
                    sqlstr.Add(strSql.ToString());
                    strSql = new StringBuilder();
                    strSql.AppendFormat("delete  from pos_dealflow where softid={1} and  deal_no in({0}) ", sheetNo,softid);
                    sqlstr.Add(strSql.ToString());
                    break;
                case UpInfo.YCData:
                      strSql = new StringBuilder();
                      // This delete is filtered by softid, so only this softid's matching sheet
                      // numbers are removed.
                      sqlstr.Add(string.Format("delete from  pos_ycdata where softid={1} and sheet_no in({0}) ", sheetNo,softid));
                    break;
            }
            // One connection runs every statement in a single transaction. If, for example, the
            // pos_pay insert fails, the earlier master and detail moves are undone as well.
            using (DbHelperSQLite dh = new DbHelperSQLite(type: DbOperate.POS))
            {
                try
                {
                    dh.BeginTransaction();
                    foreach (string item in sqlstr)
                    {
                        dh.ExecuteNonQuery(item);
                    }
                    dh.CommitTransaction();
                    flag = true;
                }
                catch (Exception ex)
                {
                    // The error is rolled back and logged but not rethrown, so the caller learns
                    // of the failure only from the false return value.
                    dh.RollbackTransaction();
                    Log.WriteLog(typeof(DalUpdata), ex);
                }
            }
            return flag;
        }
        #endregion
    }
}
