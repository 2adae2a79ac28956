using System;
using System.Collections.Generic;
using System.Data;
using MILELOR.Cloud.POS.DAL;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Model.BrileNor;
using MILELOR.Utility;

namespace MILELOR.Cloud.POS.BLL
{
    /// <summary>
    /// 销售查询: local sale tables (through DalSale and BizSaleProduce's row mapping) and the
    /// server's copies of a sale (through PosProxy).
    /// </summary>
    public partial class BizSale
    {
        /// <summary>
        /// 销售单查询 (pos_v_master) of this terminal
        /// </summary>
        public List<pos_master> MasterQuery(pos_masterParam param, string otherWhere = "")
        {
            param.softid = SysPara.softid;
            return new BizSaleProduce().MasterDtToList(new DalSale().Select(param, "pos_v_master", otherWhere));
        }

        /// <summary>
        /// 销售总条数 (pos_v_master) of the query, for the pager of 055's FrmNewSaleQuery
        /// </summary>
        public int GetSaleTotal(pos_masterParam param)
        {
            param.softid = SysPara.softid;
            return new DalSale().GetSaleTotal(param, "pos_v_master");
        }

        /// <summary>
        /// 销售明细查询 (pos_v_detail) of one sheet of this terminal
        /// </summary>
        public List<pos_detail> DetailQuery(pos_detailParam param)
        {
            param.softid = SysPara.softid;
            return new BizSaleProduce().DetailToList(new DalSale().Select(param));
        }

        /// <summary>
        /// 未上传销售单 (pos_master, the sales not yet moved to the backup tables) of the query
        /// </summary>
        public List<pos_master> Pos_MasterQuery(pos_masterParam param, string otherWhere)
        {
            return new BizSaleProduce().MasterDtToList(new DalSale().Select(param, "pos_master", otherWhere));
        }

        /// <summary>
        /// 口味做法 of a whole sheet, mapped as the sale upload maps them
        /// </summary>
        public List<pos_detailtaste> TastesQuery(pos_detailtasteParam param)
        {
            return new BizSaleProduce().DetailTasteDtToLst(new DalSale().GetSaleDetailTaste(param.softid, param.sheet_no));
        }

        /// <summary>
        /// 未上传销售单数 (sales and returns) of this terminal
        /// </summary>
        public int GetNotUpload()
        {
            return new DalSale().GetNotUpload(SysPara.softid);
        }

        /// <summary>
        /// 挂单数 of the logged-in cashier; -1 when the count fails
        /// </summary>
        public int GetFetchCount()
        {
            return new DalSale().GetFetChCount(SysPara.softid, SysPara.operId);
        }

        /// <summary>
        /// 银联支付流水明细 of one sheet and sell way (sheet_type)
        /// </summary>
        public List<pos_payment> GetPayMentListInfo(int softid, string sheetNo, string sellWay)
        {
            return PayMentToList(new DalSale().GetPayMent(softid, sheetNo, sellWay));
        }

        /// <summary>
        /// Maps pos_payment rows; a column the table does not hold leaves the default.
        /// </summary>
        public List<pos_payment> PayMentToList(DataTable dts)
        {
            List<pos_payment> list = new List<pos_payment>();
            foreach (DataRow dr in dts.Rows)
            {
                pos_payment dto = new pos_payment();
                dto.softid = Utils.ToIntEx(dr["softid"]);
                dto.sheet_no = Utils.ToStringEx(dr["sheet_no"], false);
                dto.paysheet_no = Utils.ToStringEx(dr["paysheet_no"], false);
                dto.branch_no = Utils.ToStringEx(dr["branch_no"], false);
                dto.jh_no = Utils.ToStringEx(dr["jh_no"], false);
                dto.oper_date = Utils.ToDateTimeEx(dr["oper_date"]) ?? DateTime.MinValue;
                dto.tpc_no = Utils.ToStringEx(dr["tpc_no"], false);
                dto.pay_way = Utils.ToStringEx(dr["pay_way"], false);
                dto.oper_type = Utils.ToStringEx(dr["oper_type"], false);
                dto.sheet_type = Utils.ToStringEx(dr["sheet_type"], false);
                dto.pay_amt = Utils.ToDecimal(dr["pay_amt"]);
                dto.oper_id = Utils.ToStringEx(dr["oper_id"], false);
                if (dts.Columns.Contains("str_memo1")) dto.str_memo1 = Utils.ToStringEx(dr["str_memo1"], false);
                if (dts.Columns.Contains("str_memo2")) dto.str_memo2 = Utils.ToStringEx(dr["str_memo2"], false);
                if (dts.Columns.Contains("amt_memo1")) dto.amt_memo1 = Utils.ToDecimal(dr["amt_memo1"]);
                list.Add(dto);
            }
            return list;
        }

        /// <summary>
        /// Maps abnormal-sale rows (pos_ycdata) for upload.
        /// </summary>
        public List<pos_ycdata> GetYCDataModel(DataTable dts)
        {
            List<pos_ycdata> list = new List<pos_ycdata>();
            foreach (DataRow dr in dts.Rows)
            {
                pos_ycdata dto = new pos_ycdata();
                if (dts.Columns.Contains("flow_id")) dto.flow_id = Utils.ToStringEx(dr["flow_id"], false);
                dto.softid = Utils.ToIntEx(dr["softid"]);
                dto.oper_date = Utils.ToStringEx(dr["oper_date"], false);
                dto.yc_type = Utils.ToIntEx(dr["yc_type"]);
                dto.sheet_no = Utils.ToStringEx(dr["sheet_no"], false);
                dto.sheet_sort = Utils.ToIntEx(dr["sheet_sort"]);
                dto.jh_id = Utils.ToIntEx(dr["jh_id"]);
                dto.branch_jg = Utils.ToStringEx(dr["branch_jg"], false);
                dto.branch_no = Utils.ToStringEx(dr["branch_no"], false);
                dto.oper_id = Utils.ToStringEx(dr["oper_id"], false);
                dto.deal_no = Utils.ToStringEx(dr["deal_no"], false);
                dto.work_id = Utils.ToStringEx(dr["work_id"], false);
                dto.vip_id = Utils.ToStringEx(dr["vip_id"], false);
                dto.item_id = dr["item_id"] == DBNull.Value ? (int?)null : Utils.ToIntEx(dr["item_id"]);
                dto.unit_id = Utils.ToStringEx(dr["unit_id"], false);
                dto.unit_name = Utils.ToStringEx(dr["unit_name"], false);
                dto.unit_factor = dr["unit_factor"] == DBNull.Value ? (decimal?)null : Utils.ToDecimal(dr["unit_factor"]);
                dto.sale_qty = dr["sale_qty"] == DBNull.Value ? (decimal?)null : Utils.ToDecimal(dr["sale_qty"]);
                dto.org_prc = dr["org_prc"] == DBNull.Value ? (decimal?)null : Utils.ToDecimal(dr["org_prc"]);
                dto.org_amt = dr["org_amt"] == DBNull.Value ? (decimal?)null : Utils.ToDecimal(dr["org_amt"]);
                dto.real_prc = dr["real_prc"] == DBNull.Value ? (decimal?)null : Utils.ToDecimal(dr["real_prc"]);
                dto.real_amt = dr["real_amt"] == DBNull.Value ? (decimal?)null : Utils.ToDecimal(dr["real_amt"]);
                dto.zk_amt = dr["zk_amt"] == DBNull.Value ? (decimal?)null : Utils.ToDecimal(dr["zk_amt"]);
                dto.power_man = Utils.ToStringEx(dr["power_man"], false);
                dto.chg_stamp = Utils.ToStringEx(dr["chg_stamp"], false);
                list.Add(dto);
            }
            return list;
        }

        /// <summary>
        /// 威支付付款信息 of a sheet: from the server when isOnLine, else from the local table and,
        /// when that has none, from the backup files of the sale date (InOperDate).
        /// </summary>
        public List<pos_t_vpay_sheet> GetVPayLst(string sheetNo, string InOperDate, bool isOnLine)
        {
            if (isOnLine)
            {
                BizResultPlus<pos_t_vpay_sheet> ret = OnLineQuery<pos_t_vpay_sheet>(Condition.GetVpaySheet, sheetNo);
                return ret.Lst ?? new List<pos_t_vpay_sheet>();
            }
            List<pos_t_vpay_sheet> lst = new List<pos_t_vpay_sheet>();
            try
            {
                DalSale dal = new DalSale();
                DataTable dt = dal.GetVPayInfo(SysPara.softid, sheetNo);
                if (dt == null || dt.Rows.Count == 0)
                {
                    dt = dal.GetBakVPayInfo(SysPara.softid, InOperDate, sheetNo);
                }
                foreach (DataRow row in dt.Rows)
                {
                    pos_t_vpay_sheet vpay = new pos_t_vpay_sheet();
                    vpay.softid = Utils.ToIntEx(row["softid"]);
                    vpay.flow_no = Utils.ToStringEx(row["flow_no"], false);
                    vpay.order_no = Utils.ToStringEx(row["order_no"], false);
                    vpay.platorderno = Utils.ToStringEx(row["platorderno"], false);
                    vpay.other1 = Utils.ToStringEx(row["other1"], false);
                    vpay.status_flag = Utils.ToStringEx(row["status_flag"], false);
                    vpay.pay_amt = Utils.ToDecimal(row["pay_amt"]);
                    vpay.oper_date = Utils.ToStringEx(row["oper_date"], false);
                    vpay.pay_way = Utils.ToStringEx(row["pay_way"], false);
                    vpay.tpc_no = Utils.ToStringEx(row["pay_type"], false);
                    vpay.transaction_id = Utils.ToStringEx(row["transaction_id"], false);
                    vpay.card_no = Utils.ToStringEx(row["card_no"], false);
                    vpay.settle_amt = Utils.ToDecimal(row["settle_amt"]);
                    vpay.pay_name = Utils.ToStringEx(row["pay_name"], false);
                    lst.Add(vpay);
                }
            }
            catch (Exception ext)
            {
                Log.WriteLog(typeof(BizSale), ext);
            }
            return lst;
        }

        /// <summary>
        /// 线上销售单 (the server's copy of a sheet)
        /// </summary>
        public BizResultPlus<pos_master> GetOnLineposMaster(string sheetNo)
        {
            return OnLineQuery<pos_master>(Condition.销售单查询, sheetNo);
        }

        /// <summary>
        /// 线上销售单明细
        /// </summary>
        public BizResultPlus<pos_detail> GetOnLineposDetail(string sheetNo)
        {
            return OnLineQuery<pos_detail>(Condition.销售单明细, sheetNo);
        }

        /// <summary>
        /// 远程挂单 of this branch, kept at the service (036 BizSale.AddRemote)
        /// </summary>
        public BizResultPlus<pos_master> GetGuaDanMasterList()
        {
            return OnLineQuery<pos_master>(Condition.获取挂单列表, null);
        }

        /// <summary>
        /// 远程挂单明细
        /// </summary>
        public BizResultPlus<pos_detail> GetGuaDanDetailLst(string sheetNo)
        {
            return OnLineQuery<pos_detail>(Condition.获取挂单详情, sheetNo);
        }

        /// <summary>
        /// 线上销售付款明细
        /// </summary>
        public BizResultPlus<pos_pay> GetOnLinepospay(string sheetNo)
        {
            return OnLineQuery<pos_pay>(Condition.销售付款明细, sheetNo);
        }

        /// <summary>
        /// 远程销售单 of this terminal (the server's latest held-order numbers per day)
        /// </summary>
        public List<pos_master> RemoteMasterQuery(pos_masterParam param)
        {
            List<pos_master> lst = new List<pos_master>();
            try
            {
                string json = IOEDString.Request(JsonHelp.ToString(param), SysPara.Key.Substring(0, 8));
                Result rs = PosProxy.NetRequest(Condition.获取某个流水号的SaleMaster表信息, json, HashEncode.GetMD5(json), SysPara.Key);
                if (rs.bResult)
                {
                    rs = JsonHelp.ToObject<Result>(rs.oResult.ToStringEx());
                    if (rs != null && rs.bResult)
                    {
                        lst = JsonHelp.ToObject<List<pos_master>>(rs.oResult.ToStringEx()) ?? lst;
                    }
                }
            }
            catch (Exception ext)
            {
                Log.WriteLog(typeof(BizSale), ext);
            }
            return lst;
        }

        /// <summary>
        /// 威支付付款信息 of a sheet from the server
        /// </summary>
        public BizResultPlus<pos_t_vpay_sheet> GetOnLineVpaySheet(string sheetNo)
        {
            return OnLineQuery<pos_t_vpay_sheet>(Condition.GetVpaySheet, sheetNo);
        }

        /// <summary>
        /// 威支付付款信息 of a sheet from the local table (the first record; an empty one when there is none)
        /// </summary>
        public pos_t_vpay_sheet GetVPayInfo(int softid, string sheetNo)
        {
            return new BizSaleOrder().GetVPayInfo(softid, sheetNo);
        }

        /// <summary>
        /// 上传威支付付款信息 to the server (the local copy is saved by AddVPayInfo)
        /// </summary>
        public Result AddOnLineVpaySheet(pos_t_vpay_sheet vpay)
        {
            Result rs = new Result();
            try
            {
                string json = IOEDString.Request(JsonHelp.ToString(vpay), SysPara.Key.Substring(0, 8));
                rs = PosProxy.NetRequest(Condition.AddVpaySheet, json, HashEncode.GetMD5(json), SysPara.Key);
                if (rs.bResult)
                {
                    rs = JsonHelp.ToObject<Result>(rs.oResult.ToStringEx()) ?? new Result();
                }
                if (!rs.bResult)
                {
                    Log.WriteDebug(typeof(BizSale), "威支付付款信息上传失败：" + rs.errMsg + ",单号：" + vpay.flow_no);
                }
            }
            catch (Exception ext)
            {
                rs.bResult = false;
                rs.errMsg = ext.Message;
                Log.WriteLog(typeof(BizSale), ext);
            }
            return rs;
        }

        /// <summary>
        /// 删除网速通订单: asks the server to drop the 威支付 pay records that company softid
        /// uploaded (AddOnLineVpaySheet), as DelSaleBak drops the local ones; run by the login.
        /// </summary>
        public Result DeleteRomateVpaySheet(int softid)
        {
            Result rs = new Result();
            try
            {
                string json = IOEDString.Request(JsonHelp.ToString(new pos_t_vpay_sheet { softid = softid }), SysPara.Key.Substring(0, 8));
                rs = PosProxy.NetRequest(Condition.DelVpaySheet, json, HashEncode.GetMD5(json), SysPara.Key);
                if (rs.bResult)
                {
                    rs = JsonHelp.ToObject<Result>(rs.oResult.ToStringEx()) ?? new Result();
                }
                if (!rs.bResult)
                {
                    Log.WriteDebug(typeof(BizSale), "删除网速通订单失败：" + rs.errMsg);
                }
            }
            catch (Exception ext)
            {
                rs.bResult = false;
                rs.errMsg = ext.Message;
                Log.WriteLog(typeof(BizSale), ext);
            }
            return rs;
        }

        /// <summary>
        /// 获取开票信息: the e-invoice QR link of a sheet (oResult) from the server.
        /// </summary>
        public Result GetInvoiceLoginInfo(string sheetNo, bool isRet = false)
        {
            Result rs = new Result();
            try
            {
                GetInvoiceLoginInfoParam param = new GetInvoiceLoginInfoParam
                {
                    is_sales_return = isRet,
                    sheetNo = sheetNo,
                    softid = SysPara.softid,
                    branch_no = SysPara.BranchNo,
                    ver = SysPara.AppVersion,
                    oper_id = SysPara.operId,
                    oper_name = SysPara.operName
                };
                string json = IOEDString.Request(JsonHelp.ToString(param), SysPara.Key.Substring(0, 8));
                rs = PosProxy.NetRequest(Condition.获取开票信息, json, HashEncode.GetMD5(json), SysPara.Key);
                if (rs.bResult)
                {
                    rs = JsonHelp.ToObject<Result>(rs.oResult.ToStringEx()) ?? new Result();
                }
            }
            catch (Exception ext)
            {
                rs.bResult = false;
                rs.errMsg = ext.Message;
                Log.WriteLog(typeof(BizSale), ext);
            }
            return rs;
        }

        /// <summary>
        /// One sheet's rows of the given request from the server; the reply is a Result whose
        /// oResult holds the rows as JSON.
        /// </summary>
        /// <summary>
        /// 线下获取缴款单数据 (the server's day payment report of the chosen branches and dates)
        /// </summary>
        public BizResultPlus<rpt_dayPayResult> GetDayPay(rpt_dayPayParam param)
        {
            BizResultPlus<rpt_dayPayResult> ret = new BizResultPlus<rpt_dayPayResult>();
            try
            {
                string json = IOEDString.Request(JsonHelp.ToString(param), SysPara.Key.Substring(0, 8));
                Result rs = PosProxy.NetRequest(Condition.线下获取缴款单数据, json, HashEncode.GetMD5(json), SysPara.Key);
                if (rs.bResult)
                {
                    rs = JsonHelp.ToObject<Result>(rs.oResult.ToStringEx()) ?? new Result();
                    ret.bResult = rs.bResult;
                    ret.errMsg = rs.errMsg;
                    if (rs.bResult)
                    {
                        ret.Lst = JsonHelp.ToObject<List<rpt_dayPayResult>>(rs.oResult.ToStringEx()) ?? new List<rpt_dayPayResult>();
                    }
                }
                else
                {
                    ret.errMsg = "网络连接失败！";
                }
            }
            catch (Exception ext)
            {
                ret.bResult = false;
                ret.errMsg = ext.Message;
                Log.WriteLog(typeof(BizSale), ext);
            }
            return ret;
        }

        private BizResultPlus<T> OnLineQuery<T>(Condition action, string sheetNo) where T : class, new()
        {
            BizResultPlus<T> ret = new BizResultPlus<T>();
            try
            {
                SaleMasterParam param = new SaleMasterParam { softId = SysPara.softid, branchNo = SysPara.BranchNo, sheetNo = sheetNo };
                string json = IOEDString.Request(JsonHelp.ToString(param), SysPara.Key.Substring(0, 8));
                Result rs = PosProxy.NetRequest(action, json, HashEncode.GetMD5(json), SysPara.Key);
                if (rs.bResult)
                {
                    rs = JsonHelp.ToObject<Result>(rs.oResult.ToStringEx()) ?? new Result();
                    ret.bResult = rs.bResult;
                    ret.errMsg = rs.errMsg;
                    if (rs.bResult)
                    {
                        ret.Lst = JsonHelp.ToObject<List<T>>(rs.oResult.ToStringEx()) ?? new List<T>();
                    }
                }
                else
                {
                    ret.errMsg = "网络连接失败！";
                }
            }
            catch (Exception ext)
            {
                ret.bResult = false;
                ret.errMsg = ext.Message;
                Log.WriteLog(typeof(BizSale), ext);
            }
            return ret;
        }
    }
}
