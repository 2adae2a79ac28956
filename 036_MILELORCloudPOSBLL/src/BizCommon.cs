/*
 * Static helpers for a point-of-sale client that sit between the screens and the data layer. They
 * cover receipt and other sheet numbers, JSON-to-SQL conversion for downloaded tables, amount
 * rounding and number formatting, pay-way and permission labels, tiered and second-item prices, an
 * MD5 request signature, connectivity checks with address failover, and opening the back-office
 * site. Almost every method reads the global SysPara settings (softid, BranchNo, Jh, Trade and
 * others), and the failover methods also write SysPara.svrAddr or SysPara.vipAddr. Receipt
 * numbering runs from GetSheetNo through BizSheetNo to RocardExists and BizSale.Exists, recording
 * flow ids through DalSheetNo and recursing until a number is free. Config.xml is reloaded on
 * every call that needs it; nothing from it is cached.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Net.NetworkInformation;
using MILELOR.Cloud.POS.DAL;
using MILELOR.Cloud.POS.Model;
using MILELOR.Utility;
using System.Data;

using Newtonsoft.Json;
using MILELOR.Cloud.POS.Model.Static;
using Newtonsoft.Json.Linq;

namespace MILELOR.Cloud.POS.BLL
{
    /// <summary>
    /// 公共类
    /// </summary>
    public class BizCommon
    {
        /// <summary>
        /// 本地单号
        /// </summary>
        static DalSheetNo dalSheetNo = new DalSheetNo();

        /// <summary>
        /// 本地销售
        /// </summary>
        static BizSale bizSale = new BizSale();

        /// <summary>
        /// Number generator shared by GetSheetNo and GetGDSheetNo; each creates it on first use
        /// while it is still null, and both then reuse that one instance.
        /// </summary>
        static BizSheetNo _sheetNo;

        /// <summary>
        /// 获取远程id 当前时间 最后订单号
        /// </summary>
        /// <returns></returns>
        public static string GetRemoteMaxGDOrg_sheet()
        {
            // Queries the remote masters for this softid and branch through a fresh BizSale, then
            // takes the first record whose oper_date equals DateTimeEx.GetNowDate. The result is
            // that record's org_sheet, or an empty string when the list is null or empty, no
            // record matches, or the match has no org_sheet. The first match is taken in list
            // order; no ordering is applied here.
            pos_masterParam para = new pos_masterParam();
            para.softid = SysPara.softid;
            para.branch_no = SysPara.BranchNo;
            BizSale bizSale = new BizSale();
            List<pos_master> datalist = bizSale.RemoteMasterQuery(para);
            if (datalist != null && datalist.Count > 0)
            {
                pos_master group = datalist.FirstOrDefault(p => p.oper_date == DateTimeEx.GetNowDate);
                if (group == null || string.IsNullOrEmpty(group.org_sheet))
                {
                    return string.Empty;
                }
                return group.org_sheet;
            }
            return string.Empty;
        }

        /// <summary>
        /// 获取防重复小票号
        /// </summary>
        /// <returns></returns>
        public static string GetSheetNo(out string sLongSheetNo)
        {
            // A local DalSheetNo is created here, and both Add calls below use it.
            DalSheetNo dalSheetNo = new DalSheetNo();
            int flow_id = 0;
            if (_sheetNo == null)
            {
                _sheetNo = new BizSheetNo();
            }
            // flow_id starts at 0 and is filled by GetSaleSheetNo through ref; that value is what
            // gets recorded below or advanced by the loop. sLongSheetNo is only ever set by
            // GetSaleSheetNo, directly or through recursion, so it always pairs with the number
            // finally returned.
            string sheetNo = _sheetNo.GetSaleSheetNo(out sLongSheetNo, ref flow_id);
            if (RocardExists(sheetNo)&& SysPara.POSSheetEndSubRule!="1")
            {
                //拆单还没有生成成功的流水  ,流水没有加上
                string opdate = "20" + sheetNo.Substring(sheetNo.Length - 11, 6);
                if (!dalSheetNo.Add(new pos_t_sheetno() { softid = SysPara.softid, branch_no = SysPara.BranchNo, jh_no = SysPara.Jh, oper_date = opdate, flow_id = flow_id }))
                {
                    throw new Exception("单号生成失败,请重试!");
                }
                sheetNo = GetSheetNo(out sLongSheetNo);
            }

            // Second check, against local sales through the static bizSale; it also runs on a
            // number that came back from the recursion above.
            if (bizSale.Exists(sheetNo))
            {
                if (SysPara.POSSheetEndSubRule == "1")
                {
                    // With end-sub rule "1" the method waits one second before asking again, and
                    // keeps recursing while BizSale.Exists still finds the number.
                    Thread.Sleep(1000);
                    sheetNo = GetSheetNo(out sLongSheetNo);
                }
                else
                {
                    // Otherwise flow ids are tried upward from the current one until
                    // BizSale.Exists finds no sale. A candidate is branch + machine + today's
                    // yyMMdd + the flow id padded to five digits; for example, with BranchNo
                    // "001", Jh "02" and flow_id 40, the first candidate is "00102", then yyMMdd,
                    // then "00041".
                    while (true)
                    {
                        flow_id++;
                        string Code = Utils.ToStringEx(flow_id).PadLeft(5, '0');
                        sheetNo = string.Format("{0}{1}{2}{3}", SysPara.BranchNo, SysPara.Jh, DateTime.Now.ToString("yyMMdd"), Code);
                        if (!bizSale.Exists(sheetNo))
                        {
                            //重新插入流水
                            string opdate = "20" + sheetNo.Substring(sheetNo.Length - 11, 6);
                            // The free candidate is not returned directly. flow_id - 1 is recorded
                            // and GetSheetNo is called once more, so the returned value is
                            // whatever the generator produces after that record, and it goes
                            // through both existence checks again.
                            if (!dalSheetNo.Add(new pos_t_sheetno() { softid = SysPara.softid, branch_no = SysPara.BranchNo, jh_no = SysPara.Jh, oper_date = opdate, flow_id = flow_id - 1 }))
                            {
                                throw new Exception("单号生成失败,请重试!");
                            }
                            sheetNo = GetSheetNo(out sLongSheetNo);
                            break;
                        }
                    }
                }
            }
            return sheetNo;
        }

        public static string GetGDSheetNo()
        {
            // Takes the number from GetSaleSheetNoGD on the shared generator and discards the
            // filler_in and flow_id it reports. Unlike GetSheetNo, no existence check or flow-id
            // record is done.
            int flow_id = 0;
            string filler_in = string.Empty;
            if (_sheetNo == null)
            {
                _sheetNo = new BizSheetNo();
            }
            string sheetno = _sheetNo.GetSaleSheetNoGD(out filler_in, ref flow_id);
            return sheetno;
        }

        /// <summary>
        /// 生成取货单号
        /// </summary>
        /// <returns></returns>
        public static string GetFetchSheetNo()
        {
            // Builds "G" + the current UTC file time (100-nanosecond ticks) + one random digit.
            // Random.Next(0, 9) excludes its upper bound, so the digit is 0 to 8; a new Random is
            // created on each call.
            Random rdm = new Random();
            int value = rdm.Next(0, 9);
            string sheetNo = string.Empty;
            sheetNo = "G" + Utils.ToStringEx(DateTime.Now.ToFileTimeUtc(), false) + value;
            return sheetNo;
        }

        /// <summary>
        /// Maps each column name of the table to its type, read from the "name" and "type" columns
        /// that DalCommon.GetDBTabCol returns. A repeated name makes Dictionary.Add throw; the
        /// error is logged and the map built so far is returned. Any failure yields an empty or
        /// partial map, never an exception.
        /// </summary>
        public static Dictionary<string, string> GetDBTabCol(string tabname)
        {
            Dictionary<string, string> Columns = new Dictionary<string, string>();
            try
            {
                DataTable tablecolumns = DalCommon.GetDBTabCol(tabname);
                if (tablecolumns != null)
                {
                    for (int i = 0; i < tablecolumns.Rows.Count; i++)
                    {
                        Columns.Add(Utils.ToStringEx(tablecolumns.Rows[i]["name"], false), Utils.ToStringEx(tablecolumns.Rows[i]["type"], false));
                    }
                }
            }
            catch (Exception es)
            {
                Log.WriteDebug(typeof(BizCommon), es);
            }
            return Columns;
        }

        /// <summary>
        /// 返回insert语句
        /// </summary>
        /// <param name="tabName"></param>
        /// <param name="json"></param>
        /// <returns></returns>
        public static List<string> TOInsertSql(int? softid, string tabName, string json, int iMaxChange)
        {
            // Turns a JSON array of objects into one insert statement for each object whose
            // "softid" string equals the given softid, followed by a single update of
            // cm_trans.down_flag for the table. Only keys that exist as columns (from GetDBTabCol)
            // are kept, so extra JSON fields are dropped. An object without a "softid" key, a null
            // array or any other error is logged and ends the method, which then returns the
            // statements built so far without the update.
            List<string> list = new List<string>();
            try
            {
                int i = 0;
                List<Dictionary<string, string>> detail = JsonConvert.DeserializeObject<List<Dictionary<string, string>>>(json);
                System.Text.StringBuilder sb, sb2, sb3;
                Dictionary<string, string> Columns = GetDBTabCol(tabName); /*获取表字段*/
                foreach (Dictionary<string, string> dict in detail)
                {
                    if (dict["softid"] == Utils.ToStringEx(softid))
                    {
                        // The column list sb2 and the value list sb3 are filled in the same pass,
                        // so the i-th column always lines up with the i-th value. i counts only
                        // kept keys and decides where commas go.
                        i = 0;
                        sb3 = new System.Text.StringBuilder();
                        sb2 = new System.Text.StringBuilder();
                        foreach (string key in dict.Keys)
                        {
                            if (Columns.ContainsKey(key))
                            {
                                // Values are written as double-quoted literals, so embedded double
                                // quotes are doubled and null becomes empty. Example: with columns
                                // softid and name, the object
                                // {"softid":"5","name":"A\"B","memo":"x"} gives: insert into T
                                // (softid,name) values ("5","A""B").
                                string fieldValue = (dict[key] ?? string.Empty).Replace("\"", "\"\"");
                                if (i > 0)
                                {
                                    sb2.Append("," + key);
                                    sb3.Append(",\"" + fieldValue + "\"");
                                }
                                else
                                {
                                    sb2.Append(key);
                                    sb3.Append("\"" + fieldValue + "\"");
                                }
                                i++;
                            }
                        }
                        sb = new System.Text.StringBuilder();
                        sb.AppendFormat("insert into {0} ({1}) values ({2})", tabName, sb2, sb3);
                        list.Add(Utils.ToStringEx(sb));
                    }
                }
                // The update is appended even when no object matched softid, so down_flag is set
                // to iMaxChange whenever the parse and the loop succeed.
                list.Add("update cm_trans set down_flag=" + iMaxChange + " where softid=" + softid + " and table_id='" + tabName + "'");
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizCommon), ex);
            }
            return list;
        }

        public static string GetStockNo()
        {
            string StockNo = string.Empty;

            DalStock dalStock = new DalStock();
            // System parameter 1012 is used only when its first three characters equal BranchNo.
            // Exactly three characters are compared, so a BranchNo of any other length never
            // matches, and the branch default from DalStock is used instead.
            string value = BizSysParam.GetValue(Utils.ToStringEx(1012));
            if (!string.IsNullOrEmpty(value) && value.Length >= 3 && value.Substring(0, 3) == SysPara.BranchNo)
            {
                StockNo = value;
            }
            else
            {
                StockNo = dalStock.GetDefultStockNo(SysPara.softid, SysPara.BranchNo);
            }
            return StockNo;
        }
        public static List<bi_branch> SelStockList()
        {
            // Returns the stock list DalStock gives for the current softid and branch, unfiltered.
            DalStock dalStock = new DalStock();
            List<bi_branch> List = dalStock.SelectStock(SysPara.softid, SysPara.BranchNo);
            return List;
        }

        /// <summary>
        /// 获取支付方式名称
        /// </summary>
        /// <param name="pos_PayWay"></param>
        /// <returns></returns>
        public static string GetPos_PayWayName(string pos_PayWay, string vpayType = "")
        {
            string posPayName = string.Empty;
            // The actual pay type replaces the pay-way name only when vpayType is non-blank, the
            // print setting IsVpayPrintActualPayType is on, and the pay way is 502 or 503. Only
            // codes "0", "1", "2" and "6" have labels. Any other code leaves posPayName empty, so
            // the name from DalCommon.GetPayWay is used, as in every other case.
            if (!string.IsNullOrWhiteSpace(vpayType) && SysPara.Instance.setupPrintPageSet.IsVpayPrintActualPayType)
            {
                if (pos_PayWay == "502" || pos_PayWay == "503")
                {
                    switch (vpayType)
                    {
                        case "0":
                            posPayName = "刷卡";
                            break;
                        case "1":
                            posPayName = "微信";
                            break;
                        case "2":
                            posPayName = "支付宝";
                            break;
                        case "6":
                            posPayName = "云闪付";
                            break;
                    }
                    if (!string.IsNullOrWhiteSpace(posPayName))
                    {
                        return posPayName;
                    }
                }
            }
            posPayName = DalCommon.GetPayWay(SysPara.softid, pos_PayWay);
            return posPayName;
        }

        /// <summary>
        /// 获取支付方式是否积分
        /// </summary>
        /// <param name="pos_PayWay"></param>
        /// <returns></returns>
        public static string GetPosPayWayIsIntegral(string pos_PayWay)
        {
            // Returns the DalCommon value unchanged, as a string rather than a bool; callers
            // interpret it.
            string posPayName = DalCommon.GetPayWayIsIntegral(SysPara.softid, pos_PayWay);
            return posPayName;
        }


        /// <summary>
        /// 获取支付类型名称
        /// </summary>
        /// <param name="payType"></param>
        /// <returns></returns>
        public static string GetPayTypeName(string payType)
        {
            string payTypeName = string.Empty;
            // Code "03" and any code not listed give an empty string.
            switch (payType)
            {
                case "00":
                    payTypeName = "找零";
                    break;
                case "01":
                    payTypeName = "支付";
                    break;
                case "02":
                    payTypeName = "免单";
                    break;
                case "04":
                    payTypeName = "自动抹零";
                    break;
                case "05":
                    payTypeName = "手动抹零";
                    break;
                case "06":
                    payTypeName = "预付";
                    break;
            }
            return payTypeName;
        }

        /// <summary>
        /// 获取单据名称
        /// </summary>
        /// <param name="sheetType_no"></param>
        /// <returns></returns>
        public static string GetSheetDetailTyname(string sheetType_no)
        {
            string tyname = string.Empty;
            // The code is upper-cased first, so "a" and "A" map alike; a null code throws here.
            sheetType_no = sheetType_no.ToUpper();
            switch (sheetType_no)
            {
                case "A":
                    tyname = "销售";
                    break;
                case "D":
                    tyname = "挂单";
                    break;
                case "B":
                    tyname = "退货";
                    break;
                case "C":
                    tyname = "赠送";
                    break;
            }
            return tyname;
        }

        public static int GetLockTime()
        {
            // Reads LockTime from Config.xml on each call. A missing section or any load error
            // gives 0, and the error is logged.
            int lockTime = 0;
            try
            {
                SetupSet objSetupOpSet = Xml.LoadCoinfig<SetupSet>("Config.xml");
                if (objSetupOpSet != null && objSetupOpSet.setupOpSet != null)
                {
                    lockTime = objSetupOpSet.setupOpSet.LockTime;
                }
            }
            catch (Exception e)
            {
                Log.WriteLog(typeof(BizCommon), e);
            }
            return lockTime;
        }

        public static string GetSpectype(string value)
        {
            // Passes straight through to DalCommon.GetSpectype.
            return DalCommon.GetSpectype(value);
        }

        /// <summary>
        /// 查询主键重复否
        /// </summary>
        /// <returns></returns>
        public static bool RocardExists(string sheet_no)
        {
            // Counts pos_v_master rows for this softid whose sheet_no or org_sheet equals the
            // number. Single quotes are doubled because the value sits inside a quoted SQL
            // literal. When system value IsLockOrg_sheet is "0", rows of sheet_type 21 are left
            // out of the count.
            int softid = SysPara.softid;
            string safeSheetNo = (sheet_no ?? string.Empty).Replace("'", "''");
            StringBuilder strSql = new StringBuilder();
            strSql.AppendFormat("softid={0} and  (sheet_no='{1}' or org_sheet='{1}')", softid, safeSheetNo);
            if (BizSystem.GetValue(SysIds.IsLockOrg_sheet, false) == "0") strSql.AppendFormat(" and sheet_type!= '21'");
            // DalCommon.SetSheetnoEmpty runs with the number as passed on every check, before the
            // count and whatever its result.
            DalCommon.SetSheetnoEmpty(sheet_no);//将最后一个小票号替换为空
            int count = DalCommon.GetCountRows("up", "pos_v_master", Utils.ToStringEx(strSql));
            return count > 0;
        }

        public static bool RocardFlowIdExists(string oper_date)
        {
            // Tells whether a pos_t_sheetno row exists for this softid, branch, machine and
            // oper_date. Only the date is quoted and has its quotes doubled; branch and machine
            // numbers go into the condition as they are.
            int softid = SysPara.softid;
            string branch_no = SysPara.BranchNo;
            string jh_no = SysPara.Jh;
            string safeOperDate = (oper_date ?? string.Empty).Replace("'", "''");
            StringBuilder strSql = new StringBuilder();
            strSql.AppendFormat("softid={0} and branch_no={1} and jh_no={2} and oper_date='{3}'", softid, branch_no, jh_no, safeOperDate);
            int count = DalCommon.GetCountRows("up", "pos_t_sheetno", Utils.ToStringEx(strSql));
            return count > 0;
        }

        /// <summary>
        /// 按规则对金额取整
        /// </summary>
        /// <param name="v"></param>
        /// <param name="v2"></param>
        /// <param name="var"></param>
        public static decimal? GetPosRound(decimal? v, decimal? v2, int? var)
        {
            // A null amount is returned unchanged. Rule numbers from 10 to 100, and negative ones,
            // are reset to 1; for example 15 and -2 both become rule 1. Values above 100 are kept:
            // 101 to 103 reach their own cases, and any other such value, like 150, falls to
            // default and returns v unchanged. A null rule makes both comparisons false and also
            // ends at default.
            decimal? tv = v;
            if (!v.HasValue)
            {
                return tv;
            }
            if (var <= 100 && (var > 9 || var < 0))
            {
                var = 1;//如果其他异常处理一下
            }
            decimal? v_front = null;
            decimal? v_behind = null;
            switch (var)
            {
                case 0:
                    tv = UtilityHandler.ToDecimalCut(UtilityHandler.ToDecimalRound(v, 2), 2);
                    break;
                case 1:
                    tv = UtilityHandler.ToDecimalCut(UtilityHandler.ToDecimalRound(v, 1), 1);
                    break;
                case 2:
                    tv = UtilityHandler.ToDecimalCut(UtilityHandler.ToDecimalRound(v, 0), 0);
                    break;
                case 3:
                    tv = UtilityHandler.ToDecimalCut(v, 1);
                    break;
                case 4:
                    tv = UtilityHandler.ToDecimalCut(v, 0);
                    break;
                case 5:
                    // Rule 5 is the only one that uses v2: it rounds v minus v2 to two decimals,
                    // with a null v2 taken as 0.
                    tv = UtilityHandler.ToDecimalRound((v ?? 0) - (v2 ?? 0), 2);
                    break;
                case 6:
                    tv = UtilityHandler.ToDecimalIn(v, 2);
                    break;
                case 7:
                    // Rule 7 compares v cut to one decimal with v cut to zero decimals. When the
                    // first is larger, v goes through ToDecimalIn at one decimal; otherwise it is
                    // cut to a whole number. A null from either cut returns v unchanged.
                    v_front = UtilityHandler.ToDecimalCut(v, 1);
                    v_behind = UtilityHandler.ToDecimalCut(v, 0);
                    if (v_front == null || v_behind == null)
                    {
                        return tv;
                    }
                    if ((v_front - v_behind) > 0)
                    {
                        tv = UtilityHandler.ToDecimalIn(v, 1);
                    }
                    else
                    {
                        tv = UtilityHandler.ToDecimalCut(v, 0);
                    }
                    break;
                case 8:
                    // Rule 8 does the same test, comparing a two-decimal cut against a
                    // zero-decimal cut.
                    v_front = UtilityHandler.ToDecimalCut(v, 0);
                    v_behind = UtilityHandler.ToDecimalCut(v, 2);
                    if (v_front == null || v_behind == null)
                    {
                        return tv;
                    }
                    if ((v_behind - v_front) > 0)
                    {
                        tv = UtilityHandler.ToDecimalIn(v, 1);
                    }
                    else
                    {
                        tv = UtilityHandler.ToDecimalCut(v, 0);
                    }
                    break;
                case 9:
                    tv = v;
                    break;
                case 101:
                    // Rules 101 to 103 take their digit count from the system value moneyqty, as
                    // its length minus one; moneyqty "100", for example, gives 2.
                    var moneyqty = BizSystem.GetValue(SysIds.moneyqty, false);
                    tv = UtilityHandler.ToDecimalCut(UtilityHandler.ToNDigitsBeforeDecimalRound(v, moneyqty.Length - 1), 0);
                    break;
                case 102:
                    var moneyqty1 = BizSystem.GetValue(SysIds.moneyqty, false);
                    tv = UtilityHandler.ToNDigitsBeforeDecimalCut(v, moneyqty1.Length - 1);
                    break;
                case 103:
                    var moneyqty2 = BizSystem.GetValue(SysIds.moneyqty, false);
                    tv = UtilityHandler.ToNDigitsBeforeDecimalIn(v, moneyqty2.Length - 1);
                    break;
                default:
                    break;
            }
            return tv;
        }
        public static string GetAuthOperName(string key)
        {
            // The code-to-label table is rebuilt on every call, and the "AD" label depends on
            // whether Trade is HYNew. An unknown or null key makes the lookup throw inside the
            // try; the error is logged and an empty string is returned.
            string strResult = string.Empty;
            try
            {
                Dictionary<string, string> dict = new Dictionary<string, string>();
                dict.Add("A0", "修改数量");
                dict.Add("A1", "前台收银");
                dict.Add("A2", "重打小票");
                dict.Add("A3", "前台交班");
                dict.Add("A4", "参数设置");
                dict.Add("A5", "查询销售");
                dict.Add("A6", "会员消费");
                dict.Add("A7", "整单打折");
                dict.Add("A8", "选营业员");
                dict.Add("A9", "修改价格");
                dict.Add("AA", "单品打折");
                dict.Add("AB", "开钱箱");
                dict.Add("AC", "挂单,取单");
                if (SysPara.Trade == PosTrade.HYNew) dict.Add("AD", "退货");
                else dict.Add("AD", "商品退货");
                dict.Add("AE", "赠送");
                dict.Add("AF", "库存查询");
                dict.Add("AG", "清除数据");
                dict.Add("AH", "查看商品信息");
                dict.Add("AK", "会员积分加减");
                dict.Add("AL", "会员储值加");
                dict.Add("AN", "删除商品");
                dict.Add("AM", "重新开单");
                dict.Add("AP", "免单");
                dict.Add("AQ", "交班查询");
                dict.Add("AS", "删除挂单");
                dict.Add("AT", "修改会员");
                dict.Add("AU", "强制付款");
                dict.Add("AV", "新增会员");
                dict.Add("AX", "商品取货");
                dict.Add("AZ", "商品暂存");
                dict.Add("AY", "礼券发行");
                dict.Add("AI", "查看交班金额");
                dict.Add("AW", "手动抹零");
                dict.Add("BA", "按单退货");
                dict.Add("BB", "商品调价");
                dict.Add("BC", "客户订货");
                dict.Add("BD", "客户取货");
                dict.Add("BE", "客户换购");
                dict.Add("BF", "整单优惠金额");
                dict.Add("BH", "修改金额");
                dict.Add("BI", "修改会员类别");
                dict.Add("BJ", "新建商品");
                dict.Add("BK", "会员储值减");
                dict.Add("BL", "修改数量");
                dict.Add("BM", "更多操作");
                dict.Add("BN", "重打上单");
                dict.Add("BO", "退出程序");
                dict.Add("BP", "不允许最小化");
                dict.Add("BQ", "不允许退出系统");
                dict.Add("RS", "AI重新学习");
                dict.Add("RU", "结账界面禁止返回");
                strResult = Utils.ToStringEx(dict[key]);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizCommon), ex);
            }
            return strResult;
        }

        /// <summary>
        /// 检测有网/无网
        /// </summary>
        /// <returns></returns>
        public static bool NetTest()
        {
            bool result = false;
            try
            {
                // PosProxy.TestNet tests against the current SysPara.svrAddr; any exception counts
                // as no network.
                result = PosProxy.TestNet(); //测试服务器连接
            }
            catch
            {
            }
            return result;
        }

        /// <summary>
        /// 检测有网/无网
        /// </summary>
        /// <param name="host"></param>
        /// <returns></returns>
        public static bool NetPing(string host)
        {
            bool result = false;
            Ping pingSender = null;
            try
            {
                pingSender = new Ping();
                //创建Ping对象pingSender，该对象主要用于执行ping操作并返回ping操作的状态 
                Uri url = new Uri(host);
                String hostIp = url.Host;
                PingReply reply = pingSender.Send(hostIp);
                if (reply != null)
                {
                    if (reply.Status == IPStatus.Success)
                    {
                        result = true;
                    }
                }
            }
            catch
            {
            }
            finally
            {
                pingSender.Dispose();
            }
            return result;
        }

        public static decimal GetInPriceOfBranch(string unitType, int itemId, decimal inPrice)
        {
            // The branch price is used only when it is greater than zero; otherwise the price
            // passed in comes back.
            decimal _inPrice = DalCommon.GetInPriceOfBranch(unitType, itemId);
            if (_inPrice > 0m) inPrice = _inPrice;
            return inPrice;
        }

        public static string GetZipType()
        {
            // Falls back to "zip" when Config.xml has no setupOther section, has an empty ZipType,
            // or fails to load (the error is logged).
            string zipType = "zip";
            try
            {
                SetupSet objSetupOpSet = Xml.LoadCoinfig<SetupSet>("Config.xml");
                if (objSetupOpSet != null && objSetupOpSet.setupOther != null)
                {
                    zipType = objSetupOpSet.setupOther.ZipType;
                    if (string.IsNullOrEmpty(zipType))
                    {
                        zipType = "zip";
                    }
                }
                else
                {
                    zipType = "zip";
                }
            }
            catch (Exception e)
            {
                Log.WriteLog(typeof(BizCommon), e);
            }
            return zipType;
        }
        public static void SaveZipType(string zipType)
        {
            try
            {
                // A blank value is saved as "zip". The whole config is loaded, changed and written
                // back, and a missing setupOther section is created holding only ZipType.
                if (string.IsNullOrEmpty(zipType))
                {
                    zipType = "zip";
                }
                SetupSet objSetupOpSet = Xml.LoadCoinfig<SetupSet>("Config.xml");
                if (objSetupOpSet != null && objSetupOpSet.setupOther != null)
                {
                    objSetupOpSet.setupOther.ZipType = zipType;
                }
                else if (objSetupOpSet != null)
                {
                    SetupOther s = new SetupOther();
                    s.ZipType = zipType;
                    objSetupOpSet.setupOther = s;
                }
                Xml.SaveConfig<SetupSet>(objSetupOpSet, "", "Config.xml");
            }
            catch (Exception e)
            {
                Log.WriteLog(typeof(BizCommon), e);
            }
        }

        /// <summary>
        /// 获取MD5参数
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="param"></param>
        /// <returns></returns>
        public static string GetMd5<T>(T param)
        {
            //过滤条件：a. 为空不参加验签名；  b. 字段名区分大小写。
            string retVal = string.Empty;
            // Only properties with a value are signed. Null, DBNull, a property named "validation"
            // and boxed values equal to the int 0 are skipped. Equals(0) compares with an Int32,
            // so a decimal 0m or a long 0 is not equal and stays in; empty strings stay in too.
            // param must not be null.
            object Value = new object();
            //获取参数反射集合
            PropertyInfo[] propertyInfoCache = param.GetType().GetProperties();

            // SortedDictionary orders the keys with the default string comparer, so the joined
            // string has a fixed key order whatever order reflection returns. A name that appears
            // twice keeps its first value.
            SortedDictionary<string, object> dict = new SortedDictionary<string, object>();
            foreach (var propertyInfo in propertyInfoCache)
            {
                //获取参数实体的值
                Value = propertyInfo.GetValue(param, null);

                //排除不参加验签名的
                if (Value != null && !Value.Equals(null) && !Value.Equals(DBNull.Value) && propertyInfo.Name != "validation")
                {
                    if (Value.Equals(0))//去除默认值
                    {
                        continue;
                    }
                    if (!dict.ContainsKey(propertyInfo.Name)) dict.Add(propertyInfo.Name, Value);
                }
            }

            foreach (var item in dict)
            {
                // A List<string> is written as key=[a,b], and an empty list is left out; any other
                // value uses its ToString().
                if (item.Value is List<string>)
                {
                    if (((List<string>)item.Value).Count < 1)
                    {
                        continue;
                    }
                    retVal = retVal + item.Key + "=[";
                    foreach (var str in (List<string>)item.Value)
                    {
                        retVal = retVal + str + ",";
                    }
                    retVal = retVal.TrimEnd(',');
                    retVal += "]&";
                }
                else
                {
                    retVal = retVal + item.Key + "=" + item.Value.ToString() + "&";
                }
            }
            // Example: properties b = "x", a = 3, c = 0 and validation = "v" give "a=3&b=x", which
            // is upper-cased to "A=3&B=X" before DEncrypt.GetMD5 hashes it.
            retVal = retVal.TrimEnd('&');
            return DEncrypt.GetMD5(retVal.ToUpper());
        }

        public static string FormatQty(decimal value)
        {
            // Quantity digits come from the system value decimals_length and price digits from
            // price_length; both are printed through FormatNumber.
            string valuestr = BizSystem.GetValue(SysIds.decimals_length, false);
            return FormatNumber(value, valuestr);
        }
        public static string FormatPrice(decimal value)
        {
            string valuestr = BizSystem.GetValue(SysIds.price_length, false);
            return FormatNumber(value, valuestr);
        }
        public static string FormatAmt(decimal value)
        {
            // Rounds by rule 1 of GetPosRound and prints two decimals. The input is never null
            // here, so .Value is read directly.
            return GetPosRound(value, default(decimal?), 1).Value.ToString("F2");
        }
        public static string TrimZero(string value)
        {
            string result = string.Empty;
            try
            {
                // Trimming happens only when the IsTrimZero print setting is on. "0" is kept, and
                // strings accepted by either RegexUtilities check come back untouched. Any other
                // non-blank string loses trailing zeros and then a trailing point: "12.500"
                // becomes "12.5" and "3.00" becomes "3". A blank or null value gives an empty
                // string, and on an exception the original value is returned.
                if (SysPara.Instance.setupPrintPageSet.IsTrimZero)
                {
                    if (value == "0") return result = "0";
                    if (RegexUtilities.CkeckNumber(value)) return value;
                    if (RegexUtilities.CkeckNumberNew(value)) return value;
                    if (!string.IsNullOrWhiteSpace(value))
                        result = value.TrimEnd('0').TrimEnd('.');
                }
                else
                {
                    result =value;
                }
            }
            catch (Exception e)
            {
                Log.WriteLog(typeof(BizCommon), e);
                result = value;
            }
            return result;
        }
        public static string FormatNumber(decimal value, string digit)
        {
            string result = string.Empty;
            // Digit "2" has no case of its own; like any unknown or null setting, it falls to
            // default and prints two decimals.
            switch (digit)
            {
                case "0":
                    result = value.ToString("0");
                    break;
                case "1":
                    result = value.ToString("0.0");
                    break;
                case "3":
                    result = value.ToString("0.000");
                    break;
                case "4":
                    result = value.ToString("0.0000");
                    break;
                case "5":
                    result = value.ToString("0.00000");
                    break;
                default:
                    result = value.ToString("0.00");
                    break;
            }
            return result;
        }


        public DataTable GetTabFieldDesc(string trade)
        {
            // Unlike the rest of the class, this is an instance method; it creates a DalCommon and
            // returns its table as is.
            DalCommon dal = new DalCommon();
            return dal.GetTabFieldDesc(trade);
        }

        /// <summary>
        /// 配置特殊等级价格
        /// </summary>
        /// <param name="SpecLevels"></param>
        /// <param name="price"></param>
        /// <param name="qty"></param>
        /// <returns></returns>
        /// <summary>
        /// 配置特殊等级价格 on the price given (the sale screens of 055 and 003 pass no separate
        /// sale price: a discount tier applies to price either way).
        /// </summary>
        public static decimal GetSpecLevelPrice(List<SpecLevel> SpecLevels, decimal price, decimal qty)
        {
            return GetSpecLevelPrice(SpecLevels, price, qty, price);
        }

        public static decimal GetSpecLevelPrice(List<SpecLevel> SpecLevels, decimal price, decimal qty, decimal sale_prc)
        {
            // maxQty is the largest tier sale_qty; an empty list makes Max throw, and a tier
            // without sale_qty makes .Value throw. Above maxQty the quantity cycles through the
            // tiers: with maxQty 3, qty 5 gives (5 - 3) % 3 = 2, qty 6 gives 0 and so 3, and qty 7
            // gives 1. A qty at or below maxQty is looked up directly.
            decimal nPrice = price;
            decimal maxQty = SpecLevels.Select(p => p.sale_qty.Value).Max();//取最大购买数量
            decimal tmpQty = qty;
            if (tmpQty > maxQty && maxQty > 0)//如果购买数量大于设置的最大购买数量，则用循环的价格
            {
                tmpQty = (qty - maxQty) % maxQty;
                if (tmpQty == 0)
                {
                    tmpQty = maxQty;//购买数量整除最大购买数的时候，类似于为0，所以给最大购买数，为下面准备
                }
            }
            // A tier applies only when its sale_qty equals the cycled quantity exactly. A
            // fractional quantity such as 2.5, or one with no tier, leaves the price unchanged.
            SpecLevel zkprc = SpecLevels.Find(p => p.sale_qty.Value == tmpQty);//找到满足的购买数量的价格单位 zkprc_type：1为原售价的折扣t2为固定价 zk_prc：售价或者折扣百分比
            string ismoreDiscount = BizSystem.GetValue(SysIds.IsMoreDiscount, false);//启用叠加折扣规则
            if (zkprc != null)
            {
                string zkprc_type = zkprc.zkprc_type;//为原售价的折扣t2为固定价
                decimal zk_prc = Utils.ToDecimal(zkprc.zk_prc);//售价或者折扣百分比
                // Example with zk_prc 0.8, price 10 and sale_prc 12: type "1" gives 9.6 when
                // IsMoreDiscount is "1" and 8 otherwise, while any other type gives 0.8 as the
                // price. The three-argument overload passes price as sale_prc, so both type "1"
                // paths agree there.
                if (zkprc_type == "1")
                {
                    if (ismoreDiscount == "1")
                        nPrice = sale_prc * zk_prc;//nprice 商品的原售价以原售价基础 乘以阶梯折扣价
                    else
                        nPrice *= zk_prc;//nprice 商品的原售价以折后价基础 乘以阶梯折扣价
                }
                else
                {
                    nPrice = zk_prc;//商品的原售价以阶梯价为准，
                }

            }
            return nPrice;
        }

        /// <summary>
        /// 配置第二件半价
        /// </summary>
        /// <param name="EvenzkLevels"></param>
        /// <param name="price"></param>
        /// <param name="qty"></param>
        /// <returns></returns>
        public static decimal GetSpecLevelPrice(List<Evenzk> EvenzkLevels, decimal price, decimal qty)
        {
            decimal nPrice = price;
            // Quantities above 2 cycle with period 2: qty 3 gives 1, qty 4 gives 0 and so 2, and
            // qty 5 gives 1. Only quantities that end at exactly 2 (2, 4, 6 and so on) get the
            // rate, which then multiplies the whole price passed in.
            decimal tmpQty = qty;
            if (tmpQty > 2)//如果购买数量大于设置的最大购买数量，则用循环的价格
            {
                tmpQty = (qty - 2) % 2;
                if (tmpQty == 0)
                {
                    tmpQty = 2;//购买数量整除最大购买数的时候，类似于为0，所以给最大购买数，为下面准备
                }
            }
            //如果购买数量为2则为第二件半价   
            Evenzk zkprc = EvenzkLevels.Find(p => p.branch_jg == SysPara.BranchNo);
            // An entry for the current branch is preferred, then one with branch_jg "*". With
            // neither, the price is returned unchanged.
            if (zkprc == null)
            {
                zkprc = EvenzkLevels.Find(p => p.branch_jg == "*");
            }
            if (tmpQty.Equals(2m) && zkprc != null)
            {
                decimal zk_prc = Utils.ToDecimal(zkprc.zk_prc);//售价或者折扣百分比
                nPrice *= zk_prc;//nprice 商品的原售价以折后价基础 乘以阶梯折扣价
            }
            return nPrice;
        }

        /// <summary>
        /// 获取远程订单单号
        /// </summary>
        /// <returns></returns>
        public static string GetYDSheetNo()
        {
            // Builds "D" + local time to the second + a number from 10 to 98, since Random.Next
            // excludes 99.
            Random rdm = new Random();
            int value = rdm.Next(10, 99);
            string sheetNo = string.Empty;
            sheetNo = "D" + DateTime.Now.ToString("yyyyMMddHHmmss") + value;
            return sheetNo;
        }

        public static string FormatWeight(decimal value)
        {
            string result = string.Empty;
            // Digits come from the scale display setting WeightNum; anything other than "0" to "4"
            // prints three decimals.
            string valuestr = SysPara.Instance.SelScaleShow.WeightNum;
            switch (valuestr)
            {
                case "0":
                    result = value.ToString("0");
                    break;
                case "1":
                    result = value.ToString("0.0");
                    break;
                case "2":
                    result = value.ToString("0.00");
                    break;
                case "3":
                    result = value.ToString("0.000");
                    break;
                case "4":
                    result = value.ToString("0.0000");
                    break;
                default:
                    result = value.ToString("0.000");
                    break;
            }
            return result;
        }

        /// <summary>
        /// 测试两个网络
        /// </summary>
        /// <param name="Service2"></param>
        /// <param name="Service3"></param>
        /// <returns></returns>
        public static bool TestNet(string Service2, string Service3, string Service4)
        {
            // Expects that the first service has already failed. SysPara.svrAddr is overwritten
            // with service 2, then 3, then 4, stopping at the first that PosProxy.TestNet accepts.
            // On return svrAddr holds the last address tried, even when all three failed, and
            // later calls use it.
            Log.WriteLog(typeof(BizCommon), "POS服务1连接失败，尝试连接POS服务2!");
            SysPara.svrAddr = Service2;//测试服务器连接
            bool checkType = PosProxy.TestNet();
            if (!checkType)
            {
                Log.WriteLog(typeof(BizCommon), "POS服务2连接失败，尝试连接POS服务3!");
                SysPara.svrAddr = Service3;//测试服务器连接
                checkType = PosProxy.TestNet();
                if (!checkType)
                {
                    Log.WriteLog(typeof(BizCommon), "POS服务3连接失败，尝试连接POS服务4!");
                    SysPara.svrAddr = Service4;//测试服务器连接
                    checkType = PosProxy.TestNet();
                }
            }
            return checkType;
        }

        /// <summary>
        /// 测试两个网络MAIN
        /// </summary>
        /// <param name="Service2"></param>
        /// <param name="Service3"></param>
        /// <returns></returns>
        public static bool TestNetMain(string Service2, string Service3, string Service4)
        {
            // Same failover as TestNet, but each address is checked with PosProxy.TestNetMain.
            Log.WriteLog(typeof(BizCommon), "POS服务1连接失败，尝试连接POS服务2!");
            SysPara.svrAddr = Service2;//测试服务器连接
            bool checkType = PosProxy.TestNetMain();
            if (!checkType)
            {
                Log.WriteLog(typeof(BizCommon), "POS服务2连接失败，尝试连接POS服务3!");
                SysPara.svrAddr = Service3;//测试服务器连接
                checkType = PosProxy.TestNetMain();
                if (!checkType)
                {
                    Log.WriteLog(typeof(BizCommon), "POS服务3连接失败，尝试连接POS服务4!");
                    SysPara.svrAddr = Service4;//测试服务器连接
                    checkType = PosProxy.TestNetMain();
                }
            }
            return checkType;
        }

        /// <summary>
        /// 测试两个网络
        /// </summary>
        /// <param name="Service2"></param>
        /// <param name="Service3"></param>
        /// <returns></returns>
        public static bool TestVipNet(string VipService2, string VipService3, string VipService4)
        {
            // Same three-step failover for the member service: SysPara.vipAddr is left at the last
            // address tried, each checked with PosProxy.TestVipNet.
            Log.WriteLog(typeof(BizCommon), "VIP服务1连接失败，尝试连接VIP服务2!");
            SysPara.vipAddr = VipService2;//测试服务器连接
            bool checkvip = PosProxy.TestVipNet();
            if (!checkvip)
            {
                Log.WriteLog(typeof(BizCommon), "VIP服务2连接失败，尝试连接VIP服务3!");
                SysPara.vipAddr = VipService3;//测试服务器连接
                checkvip = PosProxy.TestVipNet();
                if (!checkvip)
                {
                    Log.WriteLog(typeof(BizCommon), "VIP服务3连接失败，尝试连接VIP服务4!");
                    SysPara.vipAddr = VipService4;//测试服务器连接
                    checkvip = PosProxy.TestVipNet();
                }
            }
            return checkvip;
        }

        /// <summary>
        /// 测试两个网络并且服务 
        /// </summary>
        /// <param name="Service2"></param>
        /// <param name="Service3"></param>
        /// <returns></returns>
        public static bool TestVipNetMain(string VipService2, string VipService3, string VipService4)
        {
            // Works like TestVipNet, with PosProxy.TestVipNetMain as the check.
            Log.WriteLog(typeof(BizCommon), "VIP服务1连接失败，尝试连接VIP服务2!");
            SysPara.vipAddr = VipService2;//测试服务器连接
            bool checkvip = PosProxy.TestVipNetMain();
            if (!checkvip)
            {
                Log.WriteLog(typeof(BizCommon), "VIP服务2连接失败，尝试连接VIP服务3!");
                SysPara.vipAddr = VipService3;//测试服务器连接
                checkvip = PosProxy.TestVipNetMain();
                if (!checkvip)
                {
                    Log.WriteLog(typeof(BizCommon), "VIP服务3连接失败，尝试连接VIP服务4!");
                    SysPara.vipAddr = VipService4;//测试服务器连接
                    checkvip = PosProxy.TestVipNetMain();
                }
            }
            return checkvip;
        }




        /// <summary>
        /// 获取支付方式是否启用
        /// </summary>
        /// <param name="pos_PayWay"></param>
        /// <returns></returns>
        public static bool GetPosPayWayIsUse(string pos_PayWay)
        {
            bool isPay = false;
            // True only when DalCommon returns exactly "1"; null, empty or any other value means
            // not enabled.
            string posPayName = DalCommon.GetPayWayIsUse(SysPara.softid, pos_PayWay);
            if (!string.IsNullOrEmpty(posPayName) && posPayName == "1")
            {
                isPay = true;
            }
            return isPay;
        }

        /// <summary>
        /// 获取分类名称
        /// </summary>
        /// <returns></returns>
        public static string GetClsName(string clsNo)
        {
            string clsName = string.Empty;
            try
            {
                // Errors are logged under BizItemCls with only the message, and an empty name is
                // returned.
                clsName = DalItemCls.GetClsName(SysPara.softid, clsNo);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizItemCls), ex.Message);
            }
            return clsName;
        }

        /// <summary>
        /// 获取出入库的单据编号
        /// </summary>
        /// <param name="prefix"></param>
        /// <returns></returns>
        public static string GetStockSheetNo(string prefix)
        {
            //出库SK+机号+2017
            //入库SR+机号+2017
            string SheetNo = prefix + SysPara.Jh + DateTime.Now.ToString("yyMMddHHmmss");

            // The number is prefix + machine number + local time to the second, so two calls with
            // the same prefix within one second give the same number.
            return SheetNo;
        }

        public static string FormatQtyNew(decimal value, string digit)
        {
            // Uses the same digits as FormatNumber except for the fallback: "2" has its own case,
            // and unknown settings print three decimals.
            string result = string.Empty;
            switch (digit)
            {
                case "0":
                    result = value.ToString("0");
                    break;
                case "1":
                    result = value.ToString("0.0");
                    break;
                case "2":
                    result = value.ToString("0.00");
                    break;
                case "3":
                    result = value.ToString("0.000");
                    break;
                case "4":
                    result = value.ToString("0.0000");
                    break;
                default:
                    result = value.ToString("0.000");
                    break;
            }
            return result;
        }

        public static decimal GetPayWayDis(string payWay, ref bool isDis)
        {
            // Only trade HYNew looks up pay-way discounts; other trades return 0. The rate is
            // returned and isDis set to true only when the first row has is_zk 1 and a zk_rate
            // that is neither 0 nor 1. isDis is never set to false here, so otherwise the caller's
            // value stays.
            decimal discount = 0;
            try
            {
                if (SysPara.Trade == PosTrade.HYNew)
                {
                    DataTable dt = new DalCommon().GetPayWayDis(payWay);
                    if (dt?.Rows?.Count > 0)
                    {
                        int disType = Utils.ToIntEx(dt.Rows[0]["is_zk"]);
                        decimal zk_rate = Utils.ToDecimal(dt.Rows[0]["zk_rate"]);
                        if (disType == 1 && zk_rate != 0 && zk_rate != 1)
                        {
                            isDis = true;
                            discount = zk_rate;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizCommon), ex);
            }
            return discount;
        }

        public static List<bi_payinfo> GetAllPayWayDis()
        {
            // Applies the same rule as GetPayWayDis to every pay way at once, passing an empty pay
            // way and filtering with DataTable.Select. Trades other than HYNew, or a null table,
            // give an empty list.
            List<bi_payinfo> list = new List<bi_payinfo>();
            try
            {
                if (SysPara.Trade == PosTrade.HYNew)
                {
                    DataTable dt = new DalCommon().GetPayWayDis("");
                    if (dt == null) return list;
                    DataRow[] listDR = dt.Select("is_zk='1' and zk_rate <> 0 and zk_rate <> 1");
                    foreach (DataRow item in listDR)
                    {
                        bi_payinfo model = new bi_payinfo();
                        model.pay_way = Utils.ToStringEx(item["pay_way"], false);
                        model.pay_name = Utils.ToStringEx(item["pay_name"], false);
                        model.is_zk = Utils.ToStringEx(item["is_zk"], false);
                        model.zk_rate = Utils.ToDecimal(item["zk_rate"]);
                        list.Add(model);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizCommon), ex);
            }
            return list;
        }
        /// <summary>
        /// 打开后台业务
        /// </summary>
        /// <returns></returns>
        public static string OpenBSFunc()
        {
            // Returns an empty string on success, and also when no operator is found or the key
            // request returns nothing; offline state and exceptions return a message instead. The
            // operator's password goes into the key request. The "key" field of the JSON reply is
            // stripped of quotes, and the login page carrying that key is opened through
            // Process.Start.
            string result = string.Empty;

            try
            {
                if (!SysPara.Net)
                {
                    result = "断网状态不允许打开后台业务！";
                    return result;
                }

                var operInfo = BizSysOper.GetSaleManInfo(SysPara.operId);
                if (!string.IsNullOrWhiteSpace(operInfo?.oper_id))
                {
                    string url = string.Format("http://www.backoffice.example/Services/OutLoginKeyNewApi.ashx?_softid={0}&_branch_no={1}&_oper_id={2}&_oper_pw={3}", SysPara.softid, SysPara.BranchNo, SysPara.operId, operInfo.oper_pw);
                    string str = Utils.Get(url);
                    if (!string.IsNullOrWhiteSpace(str))
                    {
                        JObject obj = JObject.Parse(str);
                        string key = Utils.ToStringEx(obj["key"]).Trim('"');
                        System.Diagnostics.Process.Start("http://www.backoffice.example/Login.aspx?_key=" + key);
                    }
                }
            }
            catch (Exception e)
            {
                Log.WriteLog(typeof(BizCommon), e.Message);
                result = e.Message;
            }
            return result;
        }
    }
}
