/*
 * Moves the rows of given sheets from live pos tables into their _bak tables, or deletes log or
 * deal rows, depending on UpInfo. CopyTobak parses the comma-separated sheetNo text with
 * SplitSheetNo and builds one named placeholder per value. It then composes the statements for the
 * chosen case and runs them in order inside one transaction. A parse failure is logged and nothing
 * runs. An execution failure is rolled back and logged, and the method returns normally in both
 * cases.
 */
using System;
using System.Text;
using System.Data.Common;
using System.Data.SQLite;
using MILELOR.Utility;
using MILELOR.Import.Model;
using MILELOR.DBUtility;
using System.Collections.Generic;

namespace MILELOR.Import.DAL
{
    public class DalUpdata
    {
        public void CopyTobak(UpInfo upInfo, int softid, string sheetNo)
        {
            List<string> lstSql = new List<string>();
            StringBuilder strSql;
            List<string> sheetValues = SplitSheetNo(sheetNo);
            if (sheetValues == null)
            {
                Log.WriteLog(typeof(DalUpdata), new ArgumentException("sheetNo"));
                return;
            }
            // Creates one placeholder per value: three values give
            // "@sheet_no0,@sheet_no1,@sheet_no2", and an empty list gives an empty string.
            StringBuilder inBuilder = new StringBuilder();
            for (int i = 0; i < sheetValues.Count; i++)
            {
                if (i > 0) inBuilder.Append(",");
                inBuilder.Append("@sheet_no").Append(i);
            }
            string inList = inBuilder.ToString();
            switch (upInfo)
            {
                // Master, detail and pay rows follow the same order: clear stale backup copies,
                // copy the selected rows into the _bak table, then delete them from the live
                // table. The copy must run before the delete, or the rows would be lost.
                case UpInfo.Sale:
                    //1:删除已存在bak数据
                    strSql = new StringBuilder();
                    // This cleanup removes every backup row whose sheet_no is still in the live
                    // table, not only the sheets passed in. The backup table then holds no older
                    // copy of a sheet that is about to be copied again.
                    strSql.AppendFormat("delete from  pos_master_bak where sheet_no in (select b.sheet_no from  pos_master a join pos_master_bak b where a.sheet_no=b.sheet_no)");
                    lstSql.Add(strSql.ToString());
                    strSql = new StringBuilder();
                    strSql.Append("  insert into pos_master_bak  (softid,sheet_no,sheet_type,branch_no,oper_date,oper_txt,deal_no, ");
                    strSql.Append(" oper_id,jh_no,vip_no,org_amt,real_amt,pay_amt,ml_amt,ret_flag,appr_flag,pos_memo,org_sheet,pos_frm,org_sheet,desk_no ) ");
                    strSql.Append(" select softid,sheet_no,sheet_type,branch_no,oper_date,oper_txt,deal_no, ");
                    strSql.Append(" oper_id,jh_no,vip_no,org_amt,real_amt,pay_amt,ml_amt,ret_flag,appr_flag,pos_memo,org_sheet,pos_frm,org_sheet,desk_no  ");
                    strSql.Append(" from pos_master");
                    strSql.AppendFormat(" where sheet_no in({0}) ", inList);
                    lstSql.Add(strSql.ToString());
                    lstSql.Add(string.Format(@"delete from  pos_master where sheet_no in({0}) ", inList));
                    //detail
                    strSql = new StringBuilder();
                    strSql.AppendFormat("delete from  pos_detail_bak where sheet_no in (select b.sheet_no from  pos_detail a join pos_detail_bak b where a.sheet_no=b.sheet_no)");
                    lstSql.Add(strSql.ToString());
                    strSql = new StringBuilder();
                    strSql.Append("  insert into pos_detail_bak (softid,sheet_no,sheet_sort,oper_date,item_id,input_bar,sell_way,unit_type,unit_no,unit_pack,sub_qty, ");
                    strSql.Append(" org_prc,real_prc,org_amt,real_amt,spec_type,spec_sheet,vip_integral,sale_man,ml_amt,power_id,cost_prc,cost_amt,sale_memo,item_subno,item_name,is_itemcs,item_size,is_itemcs,cls_no,color_id,cm_id,color_name,cm_name,is_print) ");
                    strSql.Append(" select softid,sheet_no,sheet_sort,oper_date,item_id,input_bar,sell_way,unit_type,unit_no,unit_pack,sub_qty,org_prc,real_prc, ");
                    strSql.Append(" org_amt,real_amt,spec_type,spec_sheet,vip_integral,sale_man,ml_amt,power_id,cost_prc,cost_amt,sale_memo,item_subno,item_name,is_itemcs,item_size,is_itemcs,cls_no,color_id,cm_id,color_name,cm_name,is_print from pos_detail ");
                    strSql.AppendFormat(" where sheet_no in({0}) ", inList);
                    lstSql.Add(strSql.ToString());
                    lstSql.Add(string.Format(@"delete from pos_detail where sheet_no in({0}) ", inList));
                    //pay
                    strSql = new StringBuilder();
                    strSql.AppendFormat("delete from  pos_pay_bak where sheet_no in (select b.sheet_no from  pos_pay a join pos_pay_bak b where a.sheet_no=b.sheet_no)");
                    lstSql.Add(strSql.ToString());
                    strSql = new StringBuilder();
                    strSql.Append(" insert into pos_pay_bak(softid ,sheet_no,sheet_sort,oper_date,pay_type,pay_way,card_no,pay_amt,pay_memo,trade_no)");
                    strSql.Append(" select softid ,sheet_no,sheet_sort,oper_date,pay_type,pay_way,card_no,pay_amt,pay_memo,trade_no from  ");
                    strSql.AppendFormat(" pos_pay ");
                    strSql.AppendFormat(" where sheet_no in({0}) ", inList);
                    lstSql.Add(strSql.ToString());
                    lstSql.Add(string.Format(@"delete from pos_pay where sheet_no in({0}) ", inList));
                    break;
                // Log entries are matched on flow_id, so here the parsed values are flow ids
                // rather than sheet numbers. They are only deleted, with no backup.
                case UpInfo.Log:
                    strSql = new StringBuilder();
                    strSql.AppendFormat("delete from pos_log where flow_id in({0}) ", inList);
                    lstSql.Add(strSql.ToStringEx());
                    break;
                // Both deal tables are cleared for the same deal numbers, again without any
                // backup.
                case UpInfo.Deal:
                    strSql = new StringBuilder();
                    strSql.AppendFormat(@"delete  from pos_deal where deal_no in({0}) ", inList);
                    lstSql.Add(strSql.ToStringEx());
                    strSql = new StringBuilder();
                    strSql.AppendFormat(@"delete  from pos_dealflow where deal_no in({0}) ", inList);
                    lstSql.Add(strSql.ToStringEx());
                    break;
            }
            using (DbHelperSQLite dbhelper = new DbHelperSQLite(DbOperate.Insert))
            {
                try
                {
                    // All statements share one transaction, so a sheet is either moved across all
                    // three table pairs or left as it was.
                    dbhelper.BeginTransaction();
                    foreach (var sql in lstSql)
                    {
                        // Statements that contain the placeholders get a new parameter array each
                        // time, while the backup cleanup deletes have no placeholders and run
                        // without parameters. With an empty value list no parameters are created,
                        // and each statement runs as written.
                        if (sheetValues.Count > 0 && sql.IndexOf("@sheet_no0", StringComparison.Ordinal) >= 0)
                        {
                            SQLiteParameter[] parameters = new SQLiteParameter[sheetValues.Count];
                            for (int i = 0; i < sheetValues.Count; i++)
                            {
                                parameters[i] = new SQLiteParameter("@sheet_no" + i, System.Data.DbType.String);
                                parameters[i].Value = sheetValues[i];
                            }
                            dbhelper.ExecuteNonQuery(sql, parameters);
                        }
                        else
                        {
                            dbhelper.ExecuteNonQuery(sql);
                        }
                    }
                    dbhelper.CommitTransaction();
                }
                catch (Exception ex)
                {
                    // The exception is not rethrown, so the caller can tell a rolled-back run from
                    // a committed one only through the log.
                    dbhelper.RollbackTransaction();
                    Log.WriteLog(typeof(DalUpdata), ex);
                }
            }
        }

        /// <summary>
        /// Parses a list such as "'A1', B2 ,'O''K'" into A1, B2 and O'K. Values are separated by
        /// commas and may be wrapped in single quotes, where '' stands for one quote; surrounding
        /// whitespace is ignored. Returns null on an unterminated quote or when something other
        /// than a comma follows a value, as in "'A' 'B'". Null or blank input gives an empty list.
        /// </summary>
        private static List<string> SplitSheetNo(string sheetNo)
        {
            List<string> values = new List<string>();
            string text = sheetNo ?? string.Empty;
            int i = 0;
            while (i < text.Length)
            {
                while (i < text.Length && char.IsWhiteSpace(text[i])) i++;
                if (i >= text.Length) break;
                StringBuilder value = new StringBuilder();
                if (text[i] == '\'')
                {
                    i++;
                    while (true)
                    {
                        if (i >= text.Length) return null;
                        if (text[i] == '\'')
                        {
                            if (i + 1 < text.Length && text[i + 1] == '\'')
                            {
                                value.Append('\'');
                                i += 2;
                                continue;
                            }
                            i++;
                            break;
                        }
                        value.Append(text[i++]);
                    }
                }
                else
                {
                    // An unquoted value stops at a comma or at whitespace, so "A,,B" yields A, an
                    // empty value and B.
                    while (i < text.Length && text[i] != ',' && !char.IsWhiteSpace(text[i]))
                    {
                        value.Append(text[i++]);
                    }
                }
                values.Add(value.ToString());
                while (i < text.Length && char.IsWhiteSpace(text[i])) i++;
                // A trailing comma is accepted: for "A," the comma is consumed, the loop ends, and
                // only A is returned.
                if (i < text.Length)
                {
                    if (text[i] != ',') return null;
                    i++;
                }
            }
            return values;
        }
    }
}
