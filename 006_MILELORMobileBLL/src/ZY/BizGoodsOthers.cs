/*
 * Answers item lookups and handles item state adjustment sheets (the "TI" type) against the
 * database through DbHelperSQL, and wraps each outcome in a Result whose oResult holds JSON.
 * GetItemInfo searches bi_t_item_info and, when the match is exact or unique, calls GetGoodsOthers
 * to add branch prices and the unit to each row. TiAdd queues inserts for each uploaded sheet's
 * main row, detail rows, an operator log row and its branch rows, runs them in one transaction,
 * and then calls ApproveTi for sheets flagged for approval. SelectTiMaster and SelectTiDetail read
 * sheets back and map the rows through DataRowToTiModel and ToTiDetalModel. GetItemInfo, TiAdd,
 * SelectTiMaster and SelectTiDetail reject any request whose softid is not -7.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using MILELOR.DBUtility;
using MILELOR.Mobile.Model;
using MILELOR.Utility;

namespace MILELOR.Mobile.BLL.ZY
{
    public class BizGoodsOthers:IGoodsOthers
    {
        /// <summary>
        /// Used only by ApproveTi, which hands the final approval of a sheet to its CheckAllOrder
        /// method.
        /// </summary>
        BizQianTaiShangChuan qtup = new BizQianTaiShangChuan();

        /// <summary>
        /// Holds the ErrorCode a method has just chosen, right before it is turned into sErrCode;
        /// no method reads it later, so it carries nothing from one call to the next.
        /// </summary>
        ErrorCode errorEr;

        /// <summary>
        /// Doubles each single quote so the value can sit inside a '...' literal in SQL text built
        /// by string formatting; for example O'Neil becomes O''Neil. A null stays null, which
        /// String.Format writes as an empty string, so a null key ends up as ''. Percent and
        /// underscore are left as they are and still act as wildcards inside LIKE patterns.
        /// </summary>
        private static string SqlQuote(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        #region 商品基本资料查询（商品基本资料，商品品态调整单，进货单）
        public override Result GetItemInfo(GoodsOthersParam param)
        {
            // Starts as a failed Result carrying ErrorCode.other, so any early return reports
            // failure. A match and no match both end with bResult true; the two cases differ only
            // in sErrCode (success or noData) and the message.
            Result ret = new Result();
            ret.bResult = false;
            ret.errMsg = "新增档案失败";
            ret.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.other);

            // Only a softid of exactly -7 passes. A null softid already fails the first test,
            // because comparing a null nullable int with -7 gives not-equal.
            if (param.softid != -7 || !param.softid.HasValue)
            {
                ret.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return ret;
            }

            StringBuilder strSql = new StringBuilder();

            strSql.Append("select ");
            strSql.Append("item_no,item_subno,item_name,item_subname,item_clsno,item_brand,item_brandname,unit_no,item_size,product_area,price,");
            strSql.Append("base_price,sale_price,display_flag,sup_no,have_stock,allow_discount,change_price,item_flag,vip_price,");
            strSql.Append("integral_rate,barcode,valid_day,sale_no,ly_kl,cost_type,item_in_tax,item_out_tax,");
            strSql.Append("fb_quit_branch,display_col,weight,isfreedelivery,preferred,ps_dominate,ps_dominate_qty,");
            strSql.Append("combine_sta,data_lock,tip_day1,tip_day2,bottom_sale_price,item_useday,bottom_order_qty,item_rate,counter_code");
            strSql.Append(" from bi_t_item_info ");

            // A query of "1" selects a substring search and any other value an exact match. Both
            // compare sech_key with item_subno, barcode, item_name and item_subname, so one key
            // can hit a code, a barcode or a name.
            if (param.query == "1")
            {
                // The key is wrapped in % on both sides, so a key of "12" also matches an
                // item_subno of "A123".
                strSql.AppendFormat(" where  (item_subno like '%{0}%' or barcode like '%{0}%' or item_name like '%{0}%' or item_subname  like '%{0}%') ", SqlQuote(param.sech_key));
            }
            else
            {
                strSql.AppendFormat(" where  (item_subno = '{0}' or barcode='{0}' or item_name = '{0}' or item_subname = '{0}') ", SqlQuote(param.sech_key));

            }
            Log.WriteDebug(GetType(), "获取商品信息:" + strSql.ToString());
            DataTable dt = DbHelperSQL.QueryTable(strSql.ToString());            

            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                var list=JsonHelp.DataTableChangeList<itemInfoResult>(dt);                
                if (list != null && list.Count > 0)
                {

                    // Every row is enriched in exact mode, but in search mode only when exactly
                    // one row was found. For example, a fuzzy search for "milk" that matches three
                    // items returns them as stored, while one that matches a single item also gets
                    // its branch prices and unit. This way a broad search runs no extra queries
                    // per row.
                    if (param.query != "1" || list.Count==1)
                    {
                        var models = new List<itemInfoResult>();
                        // 如果返回一条记录则 读取该商品价格 以及最小计价单位
                        foreach (var item in list)
                        {
                            // GetGoodsOthers writes into the item it is given and returns that
                            // same object.
                            var uitem = GetGoodsOthers(param.type,param.branch_no,item.item_no,item);
                            models.Add(uitem);
                        }
                        ret.oResult = JsonHelp.ToString(list);
                    }
                    else
                    {
                        ret.oResult = JsonHelp.ToString(list);
                    }   
                }
                // Also reached when converting the table gives an empty list; success is then
                // reported without oResult being set.
                errorEr = ErrorCode.success;
                ret.sErrCode = ((int)errorEr).ToString();
                ret.errMsg = "数据正常";
                ret.bResult = true;

            }
            else
            {
                // Finding nothing still counts as a successful call; callers tell this case apart
                // only by the noData code.
                errorEr = ErrorCode.noData;
                ret.sErrCode = ((int)errorEr).ToString();
                ret.errMsg = "数据正常返回，但查无此数据";
                ret.bResult = true;
            }
            return ret;
        }

        /// <summary>
        /// 获取商品其他信息，品态，单位
        /// </summary>
        /// <param name="branch_no"></param>
        /// <param name="item_no"></param>
        /// <param name="ret"></param>
        /// <returns></returns>
        public itemInfoResult GetGoodsOthers(string type,string branch_no,string item_no, itemInfoResult ret)
        {
            // Runs up to two queries and fills ret in place: branch prices go into
            // bi_item_priceList, then unit_no and unit_factor come from the first unit row.
            StringBuilder strSql = new StringBuilder();
            // The price lookup needs a non-empty branch number other than "00" and a non-empty
            // item number; with branch "00", bi_item_priceList is left as it was.
            if (branch_no != "00" && !string.IsNullOrWhiteSpace(branch_no) && !string.IsNullOrWhiteSpace(item_no))
            {
                strSql.Append("select  branch_no,item_no,price_type,item_price ");
                strSql.AppendFormat(" from bi_t_item_price where branch_no ='{0}' and item_no='{1}' ", SqlQuote(branch_no), SqlQuote(item_no));

                Log.WriteDebug(GetType(), "查询分店机构:" + strSql.ToString());

                DataTable pritable = DbHelperSQL.QueryTable(strSql.ToString());

                if (pritable != null && pritable.Rows != null && pritable.Rows.Count > 0)
                {
                    // Every matching price row is kept, each with its own price_type.
                    List<bi_t_item_price> alll = JsonHelp.DataTableChangeList<bi_t_item_price>(pritable);
                    ret.bi_item_priceList = alll;
                }
            }

            // The unit lookup runs even when the price lookup was skipped. strSql is replaced here
            // so the price SQL is not carried into it.
            if (!string.IsNullOrWhiteSpace(item_no))
            {
                strSql = new StringBuilder();
                strSql.Append("select  item_no,unit,unit_factor,memo,is_defa_unit");//商品编码,单位,包装比例,备注,是否缺省单位
                // Item numbers starting with "PK" are looked up by a memo equal to the whole item
                // number, and other items by item_no with memo '基本单位'. For example, "PK0012"
                // searches memo='PK0012', while "600123" searches item_no='600123' with that memo.
                // The length check keeps Substring from throwing on one-character numbers.
                if (item_no.Length >= 2 && item_no.Substring(0, 2) == "PK")
                {
                    strSql.AppendFormat(" from bi_t_item_unit where memo='{0}' ", SqlQuote(item_no));
                }
                else
                {
                    strSql.AppendFormat(" from bi_t_item_unit where item_no='{0}'and memo='基本单位' ", SqlQuote(item_no));//查基本单位
                }

                Log.WriteDebug(GetType(), "查询单位:" + strSql.ToString());

                DataTable Utable = DbHelperSQL.QueryTable(strSql.ToString());

                if (Utable != null && Utable.Rows != null && Utable.Rows.Count > 0)
                {
                    List<bi_t_item_unit> marDat = JsonHelp.DataTableChangeList<bi_t_item_unit>(Utable);
                    // Only the first returned row is used. The query has no ORDER BY, so when
                    // several rows match, the database decides which comes first. With no rows,
                    // unit_no and unit_factor keep whatever they held before.
                    ret.unit_factor = marDat[0].unit_factor;
                    ret.unit_no = marDat[0].unit;
                }
            }
            return ret;
        }
        #endregion
        #region 商品品态调整单
        public override Result TiAdd(List<pmUpdata> models)
        {
            // Collects every insert for all sheets into listb and runs them only after the loop,
            // in one ExecuteSqlTranByUp call, so nothing is written if any sheet fails validation
            // and returns early. Approval runs afterwards, outside that transaction.
            Result ret = new Result();
            StringBuilder strSql = null;

            ret.bResult = false;            
            SqlParameter[] parameters = null;
            var listb = new List<CommandInfo>();
            // A null or empty upload returns failure before any database access.
            if (models == null || models.Count <= 0)
            {
                ret.errMsg = "商品品态调整单 上传数据为0";
                return ret;
            }

            foreach (var item in models)
            {
                // A missing master, or a softid other than -7, on any sheet aborts the whole
                // upload, including sheets already queued before it.
                if (item.master == null || item.master.softid != -7)
                {
                    ret.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return ret;
                }
                #region 主表
                Log.WriteDebug(typeof(BizStockUpload), "[pm_t_flow_main表] 企业ID：" + item.master.softid + ",单号：" + item.master.sheet_no);
                // A sheet number already in pm_t_flow_main is skipped silently along with all its
                // details, so uploading the same sheet again does not duplicate it. Two entries
                // with the same sheet number in one upload both pass this check, because neither
                // has been written yet.
                if (DbHelperSQL.GetCount("pm_t_flow_main", "  sheet_no='" + SqlQuote(item.master.sheet_no) + "'") > 0)
                {
                    continue;
                }

                string branchnoMost = item.master.branch_no;

                strSql = new StringBuilder();
                strSql.Append("INSERT INTO pm_t_flow_main(sheet_no,price_type,oper_date,oper_id,approve_flag,memo,deal_man,branch_no,approve_man,num1,num2,num3,valid_flag,valid_date,create_branch");
                strSql.Append(",start_date,end_date,other_no,other1,other2,other3,object_type  ");
                strSql.Append(")VALUES(@sheet_no,@price_type,@oper_date,@oper_id,@approve_flag,@memo,@deal_man,@branch_no,@approve_man,0,0,0,@valid_flag,@valid_date,@create_branch ");
                strSql.Append(",@start_date,@end_date,@other_no,@other1,@other2,@other3,@object_type)");

                parameters = new[] {new SqlParameter("@sheet_no",SqlDbType.VarChar,14),
                                    new SqlParameter("@price_type",SqlDbType.VarChar,1),
                                    new SqlParameter("@oper_date",SqlDbType.DateTime),
                                    new SqlParameter("@oper_id",SqlDbType.VarChar,4),
                                    new SqlParameter("@approve_flag",SqlDbType.VarChar,1),
                                    new SqlParameter("@memo",SqlDbType.VarChar,60),
                                    new SqlParameter("@deal_man",SqlDbType.VarChar,4),
                                    new SqlParameter("@branch_no",SqlDbType.VarChar,6),
                                    new SqlParameter("@approve_man",SqlDbType.VarChar,4),
                                    new SqlParameter("@valid_flag",SqlDbType.VarChar,1),
                                    new SqlParameter("@valid_date",SqlDbType.DateTime),
                                    new SqlParameter("@create_branch",SqlDbType.VarChar,6),
                                    new SqlParameter("@start_date",SqlDbType.DateTime),
                                    new SqlParameter("@end_date",SqlDbType.DateTime),
                                    new SqlParameter("@other_no",SqlDbType.VarChar,60),
                                    new SqlParameter("@other1",SqlDbType.VarChar,60),
                                    new SqlParameter("@other2",SqlDbType.VarChar,60),
                                    new SqlParameter("@other3",SqlDbType.VarChar,60),
                                    new SqlParameter("@object_type",SqlDbType.VarChar,1)};

                parameters[0].Value = item.master.sheet_no;
                parameters[1].Value = item.master.price_type;
                parameters[2].Value = item.master.oper_date;
                parameters[3].Value = item.master.oper_id;
                // Sheets are always inserted unapproved; they are approved only through ApproveTi
                // after the transaction.
                parameters[4].Value = "0";
                parameters[5].Value = item.master.memo;
                parameters[6].Value = item.master.deal_man;
                parameters[7].Value = branchnoMost;   
                // A blank approve_man, valid_flag or object_type is stored as "0" rather than as
                // an empty value.
                parameters[8].Value = string.IsNullOrWhiteSpace(item.master.approve_man) ? "0" : item.master.approve_man;
                parameters[9].Value = string.IsNullOrWhiteSpace(item.master.valid_flag) ? "0" : item.master.valid_flag;
                parameters[10].Value = item.master.valid_date;
                // create_branch is taken from cm_branch, not from branch_no.
                parameters[11].Value =item.master.cm_branch;
                parameters[12].Value = item.master.start_date;
                parameters[13].Value = item.master.end_date;
                parameters[14].Value = item.master.other_no;
                parameters[15].Value = item.master.other1;
                parameters[16].Value = item.master.other2;
                parameters[17].Value = item.master.other3;
                parameters[18].Value = string.IsNullOrWhiteSpace(item.master.object_type) ? "0" : item.master.object_type;

                // Each statement gets a fresh parameter array because the queued commands run
                // later, and a SqlParameter can belong to only one parameter collection.
                listb.Add(new CommandInfo(strSql.ToString(), parameters));

                Log.WriteDebug(typeof(BizStockUpload), "[pm_t_flow_main表]新增 参数：sheet_no " + parameters[0].Value + ",branch_no " + branchnoMost + " ；SQL语句：" + strSql.ToString());

                #endregion

                #region 明细

                // Each detail row takes its sheet_no, price_type, branch_no and object_type from
                // the detail itself, not from the master; zk_prc, limit_type and the numeric
                // counters are fixed at zero. item.detail must not be null, or this foreach
                // throws.
                foreach (var details in item.detail)
                {
                    strSql = new StringBuilder();
                    strSql.Append("INSERT INTO pm_t_price_flow_detial(sheet_no,item_no,price_type,old_price,new_price,other1,num1,num2,num3,");
                    strSql.Append("zk_prc,buy_qnty,discount,branch_no,limit_type,object_type");
                    strSql.Append(")VALUES(");
                    strSql.Append("@sheet_no,@item_no,@price_type,@old_price,@new_price,@other1,0,0,0,");
                    strSql.Append("'0',0,0,@branch_no,'0',@object_type)");

                    parameters = new[] {  new SqlParameter("@sheet_no", SqlDbType.VarChar, 14),
                                        new SqlParameter("@item_no", SqlDbType.VarChar, 13),
                                        new SqlParameter("@price_type", SqlDbType.VarChar, 1),
                                        new SqlParameter("@old_price", SqlDbType.Decimal, 9),
                                        new SqlParameter("@new_price", SqlDbType.Decimal, 9),
                                      
                                        new SqlParameter("@other1", SqlDbType.VarChar, 60),
                                        new SqlParameter("@branch_no", SqlDbType.VarChar, 6),
                                        new SqlParameter("@object_type", SqlDbType.VarChar, 1)};

                    parameters[0].Value = details.sheet_no;
                    parameters[1].Value = details.item_no;
                    parameters[2].Value = details.price_type;
                    parameters[3].Value = details.old_price;
                    parameters[4].Value = details.new_price;
                    parameters[5].Value = details.other1;
                    parameters[6].Value = details.branch_no;
                    parameters[7].Value = details.object_type;

                    listb.Add(new CommandInfo(strSql.ToString(), parameters));

                    Log.WriteDebug(typeof(BizStockUpload), "[pm_t_price_flow_detial表]新增 参数：sheet_no " + details.sheet_no + ",item_id " + details.item_no + " ；SQL语句：" + strSql.ToString());
                }
                #endregion

                #region 操作日志

                // Writes one operator log row per sheet with the operator, the host name and the
                // sheet number, stamped with the server's getdate().
                strSql = new StringBuilder();
                strSql.Append("insert into sys_t_operator_log(oper_date,oper_id,computer_name,module_name,[description],memo,branch_no) ");
                strSql.Append("values(getdate(),@oper_id,@computer_name,'',@description,@memo,@branch_no) ");

                parameters = new[] {new SqlParameter("@oper_id", SqlDbType.VarChar, 4),
                                    new SqlParameter("@computer_name", SqlDbType.VarChar, 20),
                                    new SqlParameter("@description", SqlDbType.Text),
                                    new SqlParameter("@memo", SqlDbType.VarChar, 60),
                                    new SqlParameter("@branch_no", SqlDbType.VarChar, 6)
                };


                parameters[0].Value = item.master.oper_id;
                // Dns.GetHostName returns the name of the machine running this service, not of the
                // mobile device.
                parameters[1].Value = System.Net.Dns.GetHostName();
                parameters[2].Value = "pm_t_flow_main sheet_no " + item.master.sheet_no;
                parameters[3].Value = "新增"; ;
                parameters[4].Value = item.master.branch_no;

                listb.Add(new CommandInfo(strSql.ToString(), parameters));

                Log.WriteDebug(typeof(BizStockUpload), "[sys_t_operator_log表]新增 参数 ");

                // A branch_no of "f", in either case, applies the sheet to the branches listed in
                // branch_nos, and each of them gets its own pm_t_sheet_branch row; any other value
                // gives one row for that branch. branch_no must not be null for ToLower, and with
                // "f", branch_nos must not be null either.
                if (item.master.branch_no.ToLower() == "f") //全部
                {
                    foreach (string str in item.master.branch_nos)
                    {
                        strSql = new StringBuilder();
                        strSql.Append("insert into pm_t_sheet_branch(sheet_no,branch_no)");
                        strSql.Append(" values (@sheet_no,@branch_no)");

                        parameters = new[] { new SqlParameter("@sheet_no",SqlDbType.VarChar,14),
                                             new SqlParameter("@branch_no",SqlDbType.VarChar,6),
                        };

                        parameters[0].Value = item.master.sheet_no;
                        parameters[1].Value = str;

                        listb.Add(new CommandInfo(strSql.ToString(), parameters));

                        Log.WriteDebug(typeof(BizStockUpload), "[pm_t_sheet_branch表]新增  ；SQL语句：" + strSql.ToString());
                    }
                }
                else
                {
                    strSql = new StringBuilder();
                    strSql.Append("insert into pm_t_sheet_branch(sheet_no,branch_no)");
                    strSql.Append(" values (@sheet_no,@branch_no)");

                    parameters = new[] { new SqlParameter("@sheet_no",SqlDbType.VarChar,14),
                                             new SqlParameter("@branch_no",SqlDbType.VarChar,6),
                        };

                    parameters[0].Value = item.master.sheet_no;
                    parameters[1].Value = item.master.branch_no;

                    listb.Add(new CommandInfo(strSql.ToString(), parameters));

                    Log.WriteDebug(typeof(BizStockUpload), "[pm_t_sheet_branch表]新增  ；SQL语句：" + strSql.ToString());
                }
                #endregion
            } // foreach
                            
            // All queued statements run as one transaction. The result is converted to an int, and
            // any positive value counts as success.
            int rows = UtilityHandler.ToIntEx(DbHelperSQL.ExecuteSqlTranByUp(listb));
            if (rows > 0)
            {
                    ret.errMsg = "上传成功！";
                    ret.bResult = true;

                    // The approval pass visits every uploaded model whose is_approve is "1",
                    // including sheets skipped above because they already existed. Each ApproveTi
                    // call stands alone, so a failed approval neither undoes the upload nor stops
                    // the others. When several fail, approveErr keeps only the last message.
                    foreach (var item in models)
                    {
                        if (item.is_approve == "1") // 是否审核
                        {
                            SaveReturnResult sr = ApproveTi(item.master.branch_no, item.master.sheet_no, item.master.oper_id);

                            if (!sr.boolReturn)
                            {
                                ret.approveErr = sr.errmessage;
                            }
                        }
                    }
            }
            else
            {
                ret.errMsg = "上传失败！";
            }

            return ret;
        }


        public SaveReturnResult ApproveTi(string branchNo, string sheetNo, string operId)
        {
            // Runs three checks in order, each with its own message: the sheet exists, it is not
            // yet approved, and it has detail rows. Only then does it pass the sheet to
            // CheckAllOrder with the "TI" type and the pm_t_flow_main table, and it returns that
            // result unchanged.
            SaveReturnResult ret = new SaveReturnResult();
            ret.boolReturn = false;
            ret.errmessage = "单据审核失败！";

            Log.WriteDebug(string.Format("审核商品品态调整单 branchNo：{0}，sheetNo{1}", branchNo, sheetNo));
            try
            {
                if (DbHelperSQL.GetCount("pm_t_flow_main", string.Format(" sheet_no='{0}'", SqlQuote(sheetNo))) <= 0)
                {
                    ret.errmessage = "要审核的单据[" + sheetNo + "]不存在!";
                    return ret;
                }

                // IsNull maps a null approve_flag to '', so a sheet counts as unapproved unless
                // its flag is exactly '1'.
                if (DbHelperSQL.GetCount("pm_t_flow_main", string.Format(" sheet_no='{0}' and IsNull(approve_flag,'') != '1'", SqlQuote(sheetNo))) <= 0)
                {
                    ret.errmessage = "单据[" + sheetNo + "]已审核过!";
                    return ret;
                }

                if (DbHelperSQL.GetCount("pm_t_price_flow_detial", string.Format(" sheet_no='{0}' ", SqlQuote(sheetNo))) <= 0)
                {
                    ret.errmessage = "单据[" + sheetNo + "]明细不存在!";
                    return ret;
                }

                ret = qtup.CheckAllOrder("TI", sheetNo, "pm_t_flow_main", branchNo, operId, "商品品态调整单");
            }
            catch (Exception ex)
            {
                // An exception from the checks or from CheckAllOrder is logged and its message
                // returned. boolReturn stays false, because ret had not yet been replaced.
                Log.WriteLog(typeof(BizStockUpload), ex);
                ret.errmessage = ex.Message;
            }
            return ret;
        }

        public override Result SelectTiMaster(PosOrderParam param)
        {
            // Lists sheets that match the optional filters, each with its branch list from
            // pm_t_sheet_branch. A query with no rows still ends with bResult true and the noData
            // code.
            Result ret = new Result();
            DataTable dt = new DataTable();

            ret.bResult = false;

            if (param == null || param.softid != -7 || !param.softid.HasValue)
            {
                ret.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return ret;
            }

            StringBuilder strSql = new StringBuilder();

            strSql.Append(" SELECT sheet_no,branch_no,price_type,oper_date,oper_id,approve_flag,memo,deal_man,approve_man, ");
            strSql.Append(" approve_date,valid_flag,valid_date,start_date,end_date,other_no,other1,other2,other3,object_type ");
            strSql.Append("  FROM pm_t_flow_main  T1 ");
            // Only sheets with price_type 'P' are returned, whatever the other filters say.
            strSql.Append(" WHERE    T1.price_type = 'P' ");

            if (!string.IsNullOrWhiteSpace(param.approve_flag))
            {
                // A null approve_flag counts as '0', so filtering on "0" also finds sheets whose
                // flag was never set.
                strSql.AppendFormat("  AND  ISNULL(T1.approve_flag,'0')='{0}'  ", SqlQuote(param.approve_flag));
            }
            if (!string.IsNullOrWhiteSpace(param.deal_man))
            {
                strSql.AppendFormat(" and T1.deal_man='{0}'", SqlQuote(param.deal_man));
            }
            if (!string.IsNullOrWhiteSpace(param.oper_id))
            {
                strSql.AppendFormat(" and T1.oper_id='{0}'", SqlQuote(param.oper_id));
            }
            if (!string.IsNullOrWhiteSpace(param.sheetNo))
            {
                strSql.AppendFormat(" and T1.sheet_no='{0}'", SqlQuote(param.sheetNo));
            }

            // endDate applies only together with beginDate; for example, an empty beginDate with
            // an endDate gives no date limit at all. The dates go into the SQL as text, so they
            // must be in a format SQL Server can convert.
            if (!string.IsNullOrEmpty(param.beginDate))
            {
                strSql.AppendFormat(" and T1.[oper_date] >= '{0}'", SqlQuote(param.beginDate));
                if (!string.IsNullOrEmpty(param.endDate))
                {
                    strSql.AppendFormat(" and T1.[oper_date] <= '{0}'", SqlQuote(param.endDate));
                }
            }

            Log.WriteDebug(typeof(BizStock), "综合调价单查询主表 参数sql： " + strSql.ToString());

            dt = DbHelperSQL.QueryTable(strSql.ToString());

            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                var list = DataRowToTiModel(dt);
                // Runs one extra query per sheet to read its branch rows; a sheet with none gets
                // an empty branch_nos list.
                foreach (var item in list)
                {
                    StringBuilder strBra = new StringBuilder();
                    strBra.AppendFormat(" select * from pm_t_sheet_branch where sheet_no='{0}'", SqlQuote(item.sheet_no));
                    DataTable dtb = DbHelperSQL.QueryTable(strBra.ToString());
                    List<string> listbranchs = new List<string>();
                    foreach (DataRow r in dtb.Rows)
                    {
                        string sheets = UtilityHandler.ToStringEx(r["branch_no"]);
                        listbranchs.Add(sheets);
                    }
                    item.branch_nos = listbranchs;
                }
                ret.oResult = JsonHelp.ToString(list);
                ret.errMsg = "查询成功！";
            }
            else
            {
                errorEr = ErrorCode.noData;
                ret.sErrCode = UtilityHandler.ToStringEx((int)errorEr);
            }
            ret.bResult = true;

            return ret;
        }

        public List<pm_t_flow_mainResult> DataRowToTiModel(DataTable dts)
        {
            // Builds one model per row by reading each column by name, so every listed column must
            // be present in the table passed in.
            var models = new List<pm_t_flow_mainResult>();
            pm_t_flow_mainResult model = null;
            foreach (DataRow row in dts.Rows)
            {
                model = new pm_t_flow_mainResult();

                // softid is set to -7 on every model rather than read from the row.
                model.softid = -7;
                model.sheet_no = UtilityHandler.ToStringEx(row["sheet_no"]);
                model.branch_no = UtilityHandler.ToStringEx(row["branch_no"]);
                model.oper_id = UtilityHandler.ToStringEx(row["oper_id"]);
                model.deal_man = UtilityHandler.ToStringEx(row["deal_man"]);
                // Each date column is parsed only when its text form is non-empty; otherwise the
                // model's date keeps its default. DateTime.Parse uses the current culture, so the
                // text must be readable in that culture.
                if (row["oper_date"] != null && UtilityHandler.ToStringEx(row["oper_date"]) != "")
                {
                    model.oper_date = DateTime.Parse(UtilityHandler.ToStringEx(row["oper_date"]));
                }
                if (row["approve_date"] != null && UtilityHandler.ToStringEx(row["approve_date"]) != "")
                {
                    model.approve_date = DateTime.Parse(UtilityHandler.ToStringEx(row["approve_date"]));
                }
                model.approve_flag = UtilityHandler.ToStringEx(row["approve_flag"]);
                model.price_type = UtilityHandler.ToStringEx(row["price_type"]);
                model.memo = UtilityHandler.ToStringEx(row["memo"]);
                model.approve_man = UtilityHandler.ToStringEx(row["approve_man"]);
                if (row["valid_date"] != null && UtilityHandler.ToStringEx(row["valid_date"]) != "")
                {
                    model.valid_date =DateTime.Parse(UtilityHandler.ToStringEx(row["valid_date"]));
                }
                model.valid_flag = UtilityHandler.ToStringEx(row["valid_flag"]);
                if (row["end_date"] != null && UtilityHandler.ToStringEx(row["end_date"]) != "")
                {
                    model.end_date = DateTime.Parse(UtilityHandler.ToStringEx(row["end_date"]));
                }
                if (row["start_date"] != null && UtilityHandler.ToStringEx(row["start_date"]) != "")
                {
                    model.start_date = DateTime.Parse(UtilityHandler.ToStringEx(row["start_date"]));
                }
                model.other_no = UtilityHandler.ToStringEx(row["other_no"]);
                model.other1 = UtilityHandler.ToStringEx(row["other1"]);
                model.other2 = UtilityHandler.ToStringEx(row["other2"]);
                model.other3 = UtilityHandler.ToStringEx(row["other3"]);
                model.object_type = UtilityHandler.ToStringEx(row["object_type"]);

                models.Add(model);
            }
            return models;
        }

        public override Result SelectTiDetail(PosOrderParam param)
        {
            // Returns the detail rows of one sheet, joined to view_item_info for item names, size,
            // unit and barcode.
            Result ret = new Result();
            DataTable dt = new DataTable();

            ret.bResult = false;

            if (param == null || param.softid != -7 || !param.softid.HasValue)
            {
                ret.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return ret;
            }

            StringBuilder strSql = new StringBuilder();

            strSql.Append(" select a.flow_id,a.sheet_no,a.item_no,a.price_type,a.old_price,a.new_price,a.zk_prc,a.buy_qnty,");
            strSql.Append(" a.num1,a.num2,a.num3,a.other1,a.discount,a.branch_no,a.limit_type,a.object_type,b.item_subno,b.item_name,");
            strSql.Append(" b.item_subname,b.item_unit_no,b.item_size,b.item_barcode ");
            // The comma join works as an inner join, so a detail row whose item_no is missing from
            // view_item_info is left out. sheetNo is not checked, and an empty one searches for
            // sheet_no ''.
            strSql.Append(" FROM pm_t_price_flow_detial a,view_item_info b ");
            strSql.AppendFormat(" WHERE a.item_no=b.item_no and a.sheet_no='{0}' ", SqlQuote(param.sheetNo));

            Log.WriteDebug(typeof(BizStock), "综合调价单查询明细表 参数sql： " + strSql.ToString());

            dt = DbHelperSQL.QueryTable(strSql.ToString());

            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                ret.oResult = JsonHelp.ToString(ToTiDetalModel(dt));
                ret.errMsg = "查询成功！";
            }
            else
            {
                errorEr = ErrorCode.noData;
                ret.sErrCode = UtilityHandler.ToStringEx((int)errorEr);
            }
            // bResult is true whether or not rows were found; an empty result is marked only by
            // the noData code.
            ret.bResult = true;

            return ret;
        }

        public List<pm_t_price_flow_detialResult> ToTiDetalModel(DataTable dts)
        {
            // Copies each joined row into a model with softid -7, using ToDecimalEx for the
            // numeric columns and ToStringEx for the rest.
            var models = new List<pm_t_price_flow_detialResult>();
            pm_t_price_flow_detialResult model = null;
            foreach (DataRow row in dts.Rows)
            {
                model = new pm_t_price_flow_detialResult();
                model.softid = -7;
                model.sheet_no = UtilityHandler.ToStringEx(row["sheet_no"]);
                model.item_unit_no = UtilityHandler.ToStringEx(row["item_unit_no"]);

                model.flow_id = UtilityHandler.ToDecimalEx(row["flow_id"]);
                model.sheet_no = UtilityHandler.ToStringEx(row["sheet_no"]);
                model.item_no = UtilityHandler.ToStringEx(row["item_no"]);
                model.price_type = UtilityHandler.ToStringEx(row["price_type"]);
                model.old_price = UtilityHandler.ToDecimalEx(row["old_price"]);
                model.new_price = UtilityHandler.ToDecimalEx(row["new_price"]);
                model.other1 = UtilityHandler.ToStringEx(row["other1"]);
                model.discount =UtilityHandler.ToDecimalEx(row["discount"]);
                model.branch_no = UtilityHandler.ToStringEx(row["branch_no"]);
                model.num1 = UtilityHandler.ToDecimalEx(row["num1"]);
                model.num2 = UtilityHandler.ToDecimalEx(row["num2"]);
                model.num3 = UtilityHandler.ToDecimalEx(row["num3"]); ;
                model.buy_qnty = UtilityHandler.ToDecimalEx(row["buy_qnty"]);
                model.item_subname = UtilityHandler.ToStringEx(row["item_subname"]);
                model.object_type = UtilityHandler.ToStringEx(row["object_type"]);
                model.item_name = UtilityHandler.ToStringEx(row["item_name"]);
                model.item_size = UtilityHandler.ToStringEx(row["item_size"]);
                model.item_subno = UtilityHandler.ToStringEx(row["item_subno"]);
                model.item_barcode = UtilityHandler.ToStringEx(row["item_barcode"]);

                models.Add(model);
            }
            return models;
        }
        #endregion
    }
}
