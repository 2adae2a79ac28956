using MILELOR.Cloud.POS.DAL;
using MILELOR.Cloud.POS.Model;
using MILELOR.Utility;
using System;
using System.Collections.Generic;

namespace MILELOR.Cloud.POS.BLL
{
    /// <summary>
    /// 销售单 as 064's sale screens FrmMain and FrmMainAI use it: the member-pay (五月付) records of a
    /// sheet, a held sheet's discount codes, held sheets kept on the central service, and the count
    /// of orders waiting to be picked up.
    /// </summary>
    public partial class BizSale
    {
        /// <summary>
        /// 该支付单号已在某张已结账的销售单上（sheetNo 为那张单）
        /// </summary>
        public bool ExistsVPay(out string sheetNo, string orderNo, decimal payAmt)
        {
            return new DalSale().ExistsVPay(out sheetNo, SysPara.softid, orderNo, payAmt);
        }

        /// <summary>
        /// 该支付单号已记在某张未结账的销售单上（sheetNo 为那张单）
        /// </summary>
        public bool ExistsVPaySheet(out string sheetNo, string orderNo, decimal payAmt)
        {
            return new DalSale().ExistsVPaySheet(out sheetNo, SysPara.softid, orderNo, payAmt);
        }

        /// <summary>
        /// 支付记录改记到当前销售单
        /// </summary>
        public void UpdateVpaySheet(string sheetNo, string orderNo)
        {
            new DalSale().UpdateVpaySheet(sheetNo, SysPara.softid, orderNo);
        }

        /// <summary>
        /// 删除单据的折扣码
        /// </summary>
        public void DeleteZkbarcodes(int softid, string sheet_no)
        {
            new DalSale().DeleteZkbarcodes(softid, sheet_no);
        }

        /// <summary>
        /// 远程挂单：挂单交云端服务保存（与销售单一样上传），本地不留
        /// </summary>
        public Result AddRemote(pos_master master, List<pos_detail> details, List<pos_pay> pays, List<pos_detailtaste> tastes, bool isSync = true)
        {
            Result result = new Result();
            try
            {
                result = BizUpdata.Instance.UpdataSale(master, details, pays, tastes, false, null, null, null);
                if (!result.bResult && string.IsNullOrEmpty(result.errMsg)) result.errMsg = "远程挂单保存失败！";
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(typeof(BizSale), ex);
            }
            return result;
        }

        /// <summary>
        /// 删除云端的挂单（取回的远程挂单）
        /// </summary>
        public void DelSale(string sheetNo)
        {
            try
            {
                string json = JsonHelp.ToString(new pos_masterParam() { softid = SysPara.softid, sheet_no = sheetNo });
                json = IOEDString.Request(json, SysPara.Key.Substring(0, 8));
                PosProxy.NetRequest(Condition.删除挂单, json, HashEncode.GetMD5(json), SysPara.Key);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizSale), ex);
            }
        }

        /// <summary>
        /// 该销售单已退货：本地有以它为原单（org_sheet）的退货单，联网时中心服务有别的收银机上传的这种退货单
        /// </summary>
        public bool GetIsRetSheet(string sheetNo)
        {
            pos_masterParam param = new pos_masterParam();
            param.softid = SysPara.softid;
            param.sheet_type = ((int)Model.Static.SheetType.SalesSub).ToString();
            param.org_sheet = sheetNo;
            param.pageIndex = 1;
            param.pageSize = 1;
            param.orderby = "oper_date desc";
            List<pos_master> masters = MasterQuery(param);
            if (masters != null && masters.Count > 0) return true;
            List<pos_master> returns = OnLineQuery<pos_master>(Condition.GetIsRetSheet, sheetNo).Lst;
            return returns != null && returns.Count > 0;
        }

        /// <summary>
        /// 本店未取货的订单数
        /// </summary>
        public int GetOrderCount()
        {
            Result result = new BizSaleOrder().Select(new PosOrderParam { branchNo = SysPara.BranchNo, orderflag = "0", PageIndex = 1, PageSize = 1000 });
            if (!result.bResult) return 0;
            selectPosMasterOrderResult ret = JsonHelp.ToObject<selectPosMasterOrderResult>(Utils.ToStringEx(result.oResult));
            return ret?.pos_orderDetailList?.Count ?? 0;
        }
    }
}
