/*
 * Handles the SQLite side of syncing data between the till and the server. It reads table schemas
 * and sync markers from cm_trans, and it stages the order sheet numbers and log flow ids to upload
 * in the up_sheet_no and up_log tables. AddUpSheetNo must run before the GetPos* readers and
 * OrderTurnBak, because they all select through up_sheet_no. OrderTurnBak then moves the staged
 * orders into the *_bak tables and removes them from the live tables. Log rows follow the same
 * stage, read and delete order through AddUpLog, GetPosLog and DeleteLog. Finished deals are read
 * and deleted by explicit deal_no lists.
 */
using MILELOR.Cloud.ServiceModel.Business.ReceptionPosService.Order.Entity;
using MILELOR.Cloud.ServiceModel.Business.TransferPosService.Transfer.Entity;
using MILELOR.DBUtility;
using MILELOR.DBUtility.DapperSqlite;
using MILELOR.Utility;
using MILELOR.POS.Model.Business.ReceptionPosService.Deal.Entity;
using System;
using System.Collections.Generic;
using System.Text;

namespace MILELOR.Cloud.Repository.Transfer
{
    public class TransferRepository : BaseRepository
    {

        public Dictionary<string, int> TableColumsType(string TableName, ref List<string> ListKey)
        {
            Dictionary<string, int> TableColumType = new Dictionary<string, int>();
            var dtType = QueryToDataTable($"pragma table_info('{TableName?.Replace("'", "''")}')", TableName, DbOperate.SQLITE);

            for (int i = 0; i < dtType.Rows.Count; i++)
            {
                if (dtType.Rows[i]["pk"].ToStringEx() != "0")
                {
                    ListKey.Add(dtType.Rows[i]["name"].ToStringEx());
                }

                // The branches are checked in order, so a type matching an earlier test never
                // reaches a later one. For example, "INTEGER" stops at the first test and maps to
                // 2.
                if (dtType.Rows[i]["type"].ToStringEx().ToLower().StartsWith("i"))
                {
                    TableColumType.Add(dtType.Rows[i]["name"].ToStringEx(), 2);
                }
                else if (dtType.Rows[i]["type"].ToStringEx().ToLower().Contains("numeric"))
                {
                    TableColumType.Add(dtType.Rows[i]["name"].ToStringEx(), 3);
                }
                else if (dtType.Rows[i]["type"].ToStringEx().ToLower().Contains("datetime") ||
                    dtType.Rows[i]["type"].ToStringEx().ToLower().Contains("date")
                    )
                {
                    TableColumType.Add(dtType.Rows[i]["name"].ToStringEx(), 13);
                }


            }
            return TableColumType;
        }

        /// <summary>
        /// 获取表的字段
        /// </summary>
        /// <param name="table_name"></param>
        /// <returns></returns>
        public string GetTableColumns(string table_name)
        {
            // Builds a comma-separated column list in schema order. For example, columns a, b and
            // c give "a,b,c". A table with no reported columns gives an empty string.
            string result = string.Empty;
            var dtType = QueryToDataTable($"pragma table_info('{table_name?.Replace("'", "''")}')", table_name, DbOperate.SQLITE);
            for (int i = 0; i < dtType.Rows.Count; i++)
            {
                result = result + $"{dtType.Rows[i]["name"].ToStringEx()},";
            }
            //去掉最后一个逗号
            if (result.Length > 1)
            {
                result = result.Substring(0, result.Length-1);
            }
            

            return result;
        }

        /// <summary>
        /// Stores max_flow as the table's down_flag in cm_trans. It returns true only if at least
        /// one cm_trans row for that softid and table_id was updated.
        /// </summary>
        public bool Updatedown_flag(int max_flow,int softid,string TableName)
        {
            string saveSql = "update cm_trans set down_flag=@max_flow where softid=@softid and table_id=@table_id";
            return ExecuteCount(saveSql, new { max_flow, softid, table_id = TableName }, DbOperate.SQLITE) > 0;
        }

        public List<cm_trans> GetCmTranss(int softid)
        {
            StringBuilder sbSQL = new StringBuilder();
            sbSQL.Append($"select softid,branch_no,table_id,IsBranch,up_flag,down_flag,can_up,can_down from cm_trans");
            // Rows with softid 0 are returned alongside the caller's own rows, and only tables
            // marked can_down=1 are included.
            sbSQL.Append($" where (softid=@softid or softid=0) and can_down=1");
            sbSQL.Append($" and table_id!='bi_pic' and table_id!='add_meta'");
            return QueryList<cm_trans>(sbSQL.ToString(), new { softid }, DbOperate.SQLITE);
        }

        /// <summary>
        /// 把本地订单主表需要上传的单号放进
        /// </summary>
        /// <returns></returns>
        public bool AddUpSheetNo()
        {
            try
            {
                //限制传500
                string sql = $"select sheet_no from pos_master  LIMIT 0,500";
                // At most 500 sheet numbers are staged per call, so a backlog larger than that
                // needs several upload rounds.
                List<string> listNo = this.QueryList<string>(sql);

                // When pos_master is empty, up_sheet_no is not cleared and the method still
                // returns true, so any numbers staged earlier stay in place. The method returns
                // false only when a statement throws.
                if (listNo != null && listNo.Count > 0)
                {
                    //清除临时存储单号表
                    Execute($"delete from up_sheet_no");
                    //添加数据
                    string strsql = string.Empty;
                    for (int i = 0; i < listNo.Count; i++)
                    {
                        // Builds one multi-row VALUES list with quotes doubled. For example, A1
                        // and B'2 become ('A1'),('B''2'), and the trailing comma is removed next.
                        strsql = strsql + $"('{listNo[i]?.Replace("'", "''")}'),";
                    }
                    strsql = strsql.Remove(strsql.Length - 1, 1);
                    Execute("insert into up_sheet_no (sheet_no) values " + strsql);
                    return true;
                }
                else
                {
                    return true;
                }


            }
            catch (Exception ex)
            {

                Log.WriteLog(this.GetType(), "插入上传临时存储单号表失败：" + ex);
                return false;
            }
        }

        public List<pos_master> GetPosMasters()
        {
            // This and the following readers return only rows whose sheet_no is currently staged
            // in up_sheet_no.
            string sql = $"select a.* from pos_master a,up_sheet_no b where a.sheet_no=b.sheet_no";
            return QueryList<pos_master>(sql);
        }
        public List<pos_detail> GetPosDetails()
        {
            string sql = $"select a.* from pos_detail a,up_sheet_no b where a.sheet_no=b.sheet_no";
            return QueryList<pos_detail>(sql);
        }

        public List<pos_detailcs> GetPosDetailcss()
        {
            string sql = $"select a.* from pos_detailcs a,up_sheet_no b where a.sheet_no=b.sheet_no";
            return QueryList<pos_detailcs>(sql);
        }
        public List<pos_detailtaste> GetPosDetailTastes()
        {
            string sql = $"select a.* from pos_detailtaste a,up_sheet_no b where a.sheet_no=b.sheet_no";
            return QueryList<pos_detailtaste>(sql);
        }

        public List<pos_pay> GetPosPays()
        {
            string sql = $"select a.* from pos_pay a,up_sheet_no b where a.sheet_no=b.sheet_no";
            return QueryList<pos_pay>(sql);
        }

        public List<pos_poison> GetPosPoisons()
        {
            string sql = $"select a.* from pos_poison a,up_sheet_no b where a.sheet_no=b.sheet_no";
            return QueryList<pos_poison>(sql);
        }



        /// <summary>
        /// 订单表转备份表
        /// </summary>
        public void OrderTurnBak()
        {
            // The batches are concatenated table by table, each as delete old backup, copy to
            // backup, then delete live. They are all handed to TransExecute in this order.
            var sqls = new List<string>();

            sqls.AddRange(GetMasterBakSqls());
            sqls.AddRange(GetDetailBakSqls());
            sqls.AddRange(GetDetailcsBakSqls());
            sqls.AddRange(GetDetailtasteBakSqls());
            sqls.AddRange(GetPayBakSqls());
            sqls.AddRange(GetPoisonBakSqls());

            TransExecute(sqls, default(DbOperate), 5);
        }

        List<string> GetMasterBakSqls()
        {
            List<string> sqls = new List<string>();
            //删除备份表重复数据
            string strsql = "delete from  pos_master_bak where sheet_no in (select * from up_sheet_no)";
            sqls.Add(strsql);
            //插入备份表数据
            strsql = $"insert into pos_master_bak  (softid,sheet_no,sheet_type,branch_no,oper_date,oper_txt,deal_no, oper_id,jh_no,vip_no,org_amt,real_amt,pay_amt,ml_amt,ret_flag,appr_flag,pos_memo,org_sheet,pos_frm,org_sheet,desk_no)"
                + "select softid,a.sheet_no,sheet_type,branch_no,oper_date,oper_txt,deal_no,oper_id,jh_no,vip_no,org_amt,real_amt,pay_amt,ml_amt,ret_flag,appr_flag,pos_memo,org_sheet,pos_frm,org_sheet,desk_no from pos_master a,up_sheet_no b where a.sheet_no=b.sheet_no";
            sqls.Add(strsql);
            //删除主表数据
            strsql = "delete from  pos_master where sheet_no in (select * from up_sheet_no)";
            // Rows are deleted only for staged sheet numbers, so orders written after AddUpSheetNo
            // ran stay in pos_master for the next round.
            sqls.Add(strsql);
            return sqls;
        }
        List<string> GetDetailBakSqls()
        {
            List<string> sqls = new List<string>();
            //删除备份表重复数据
            string strsql = "delete from  pos_detail_bak where sheet_no in (select * from up_sheet_no)";
            sqls.Add(strsql);
            //插入备份表数据
            strsql = $"insert into pos_detail_bak  (softid,sheet_no,sheet_sort,oper_date,item_id,input_bar,sell_way,unit_type,unit_no,unit_pack,sub_qty,org_prc,real_prc,org_amt,real_amt,spec_type,spec_sheet,vip_integral,sale_man,ml_amt,power_id,cost_prc,cost_amt,sale_memo,item_subno,item_name,is_itemcs,item_size,is_itemcs,cls_no,color_id,cm_id,color_name,cm_name,is_print, round_amt,tmpitem_flag,tmpitem_name,item_flag,brand_no,pack_no,vip_prc,item_barcode)"
                + "select softid,a.sheet_no,sheet_sort,oper_date,item_id,input_bar,sell_way,unit_type,unit_no,unit_pack,sub_qty,org_prc,real_prc,org_amt,real_amt,spec_type,spec_sheet,vip_integral,sale_man,ml_amt,power_id,cost_prc,cost_amt,sale_memo,item_subno,item_name,is_itemcs,item_size,is_itemcs,cls_no,color_id,cm_id,color_name,cm_name,is_print, round_amt,tmpitem_flag,tmpitem_name,item_flag,brand_no,pack_no,vip_prc,item_barcode from pos_detail a,up_sheet_no b where a.sheet_no=b.sheet_no";
            sqls.Add(strsql);
            //删除主表数据
            strsql = "delete from  pos_detail where sheet_no in (select * from up_sheet_no)";
            sqls.Add(strsql);
            return sqls;
        }

        List<string> GetDetailcsBakSqls()
        {
            List<string> sqls = new List<string>();
            //删除备份表重复数据
            string strsql = "delete from  pos_detailcs_bak where sheet_no in (select * from up_sheet_no)";
            sqls.Add(strsql);
            //插入备份表数据
            strsql = $"insert into pos_detailcs_bak  (softid,sheet_no,sheet_sort,child_id,cs_qty,cost_prc,add_range,item_name,item_subno,chg_id)"
                + "select softid,a.sheet_no,sheet_sort,child_id,cs_qty,cost_prc,add_range,item_name,item_subno,chg_id from pos_detailcs a,up_sheet_no b where a.sheet_no=b.sheet_no";
            sqls.Add(strsql);
            //删除主表数据
            strsql = "delete from  pos_detailcs where sheet_no in (select * from up_sheet_no)";
            sqls.Add(strsql);
            return sqls;
        }

        List<string> GetDetailtasteBakSqls()
        {
            List<string> sqls = new List<string>();
            //删除备份表重复数据
            string strsql = "delete from  pos_detailtaste_bak where sheet_no in (select * from up_sheet_no)";
            sqls.Add(strsql);
            //插入备份表数据
            strsql = $"insert into pos_detailtaste_bak (softid,sheet_no,sheet_sort,taste_no,add_range,item_id,taste_name,taste_type)"
                + "select softid,a.sheet_no,sheet_sort,taste_no,add_range,item_id,taste_name,taste_type  from pos_detailtaste a,up_sheet_no b where a.sheet_no=b.sheet_no";
            sqls.Add(strsql);
            //删除主表数据
            strsql = "delete from  pos_detailtaste where sheet_no in (select * from up_sheet_no)";
            sqls.Add(strsql);
            return sqls;
        }

        List<string> GetPayBakSqls()
        {
            List<string> sqls = new List<string>();
            //删除备份表重复数据
            string strsql = "delete from  pos_pay_bak where sheet_no in (select * from up_sheet_no)";
            sqls.Add(strsql);
            //插入备份表数据
            strsql = $"insert into pos_pay_bak (softid ,sheet_no,sheet_sort,oper_date,pay_type,pay_way,card_no,pay_amt,pay_memo,trade_no)"
                + "select softid,a.sheet_no,sheet_sort,oper_date,pay_type,pay_way,card_no,pay_amt,pay_memo,trade_no from pos_pay a,up_sheet_no b where a.sheet_no=b.sheet_no";
            sqls.Add(strsql);
            //删除主表数据
            strsql = "delete from pos_pay where sheet_no in (select * from up_sheet_no)";
            sqls.Add(strsql);

            return sqls;
        }

        List<string> GetPoisonBakSqls()
        {
            List<string> sqls = new List<string>();
            //删除备份表重复数据
            string strsql = "delete from  pos_poison_bak where sheet_no in (select * from up_sheet_no)";
            sqls.Add(strsql);
            //插入备份表数据
            strsql = $"insert into pos_poison_bak (softid,sheet_no,id_card,sale_date,cust_name,cust_addr,sex,nation,birth_date,dept_name,start_date,end_date,pic_addr1,pic_addr2,memo1,memo2,memo3,memo4,memo5)"
                + "select softid,a.sheet_no,id_card,sale_date,cust_name,cust_addr,sex,nation,birth_date,dept_name,start_date,end_date,pic_addr1,pic_addr2,memo1,memo2,memo3,memo4,memo5 from pos_poison a,up_sheet_no b where a.sheet_no=b.sheet_no";
            sqls.Add(strsql);
            //删除主表数据
            strsql = "delete from pos_poison where sheet_no in (select * from up_sheet_no)";
            sqls.Add(strsql);
            return sqls;
        }

        #region Log表
        /// <summary>
        /// Stages up to 1000 pos_log flow ids in up_log, using the same clear-then-insert pattern
        /// as AddUpSheetNo. An empty pos_log leaves up_log as it was and returns true. Only an
        /// exception returns false.
        /// </summary>
        public bool AddUpLog()
        {
            try
            {
                //限制传1000
                string sql = $"select flow_id from pos_log  LIMIT 0,1000";
                List<string> listNo = this.QueryList<string>(sql);

                if (listNo != null && listNo.Count > 0)
                {
                    //清除临时存储单号表
                    Execute($"delete from up_log");
                    //添加数据
                    string strsql = string.Empty;
                    for (int i = 0; i < listNo.Count; i++)
                    {
                        strsql = strsql + $"('{listNo[i]?.Replace("'", "''")}'),";
                    }
                    strsql = strsql.Remove(strsql.Length - 1, 1);
                    Execute("insert into up_log (flow_id) values " + strsql);
                    return true;
                }
                else
                {
                    return true;
                }


            }
            catch (Exception ex)
            {

                Log.WriteLog(this.GetType(), "插入上传临时存储日志流水表失败：" + ex);
                return false;
            }
        }

        /// <summary>
        /// 获取log日志
        /// </summary>
        /// <returns></returns>
        public List<pos_log> GetPosLog()
        {
            // Returns only the log rows whose flow_id is staged in up_log, so AddUpLog must run
            // first.
            string sql = $"select a.* from pos_log a,up_log b where a.flow_id=b.flow_id";
            return QueryList<pos_log>(sql);
        }

        /// <summary>
        /// 删除log
        /// </summary>
        public void DeleteLog()
        {
            // Removes only the staged log rows. Rows logged after staging survive until the next
            // round.
            string strsql = "delete from  pos_log where flow_id in (select * from up_log)";
            Execute(strsql);
        }
        #endregion


        public List<pos_deal> GetPosDeals()
        {
            // ifnull turns a null end_date into an empty string, so only deals with a non-empty
            // end_date are returned, at most 100 per call.
            string strSql = $" select * from pos_deal where ifnull(end_date,'')<>''   limit 0,100";
            return this.QueryList<pos_deal>(strSql);
        }


        public List<pos_dealflow> GetPosDealFlows(List<string> deals)
        {
            // Dapper expands deal_no into an IN list. The deals list must not be null, because
            // ToArray is called on it.
            string strSql = $" select * from pos_dealflow where deal_no in @deal_no";
            return QueryList<pos_dealflow>(strSql, new
            {
                deal_no = deals.ToArray()
            });
        }


        public void DeleteDeal(List<string> deals)
        {
            // Each SQL text is a dictionary key, so both delete statements must stay distinct
            // strings or Add will throw. Both use the same deal_no array and are passed together
            // to ExecuteSqlsTran_ExecBool.
            Dictionary<string, object> sqls = new Dictionary<string, object>();
            string strsql = "delete from  pos_deal where deal_no  in @deal_no";
            sqls.Add(strsql, new
            {
                deal_no = deals.ToArray()
            });
            strsql = "delete from  pos_dealflow where deal_no  in @deal_no";
            sqls.Add(strsql, new
            {
                deal_no = deals.ToArray()
            });
            ExecuteSqlsTran_ExecBool(sqls);
        }
    }
}
