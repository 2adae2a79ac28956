using MILELOR.Cloud.POS.DAL;
using MILELOR.Cloud.POS.Model;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace MILELOR.Cloud.POS.BLL
{
    /// <summary>
    /// 销售单保存：小票存到本地数据库（DalSale）并交 BizUpdata 上传到云端服务
    /// </summary>
    public partial class BizSale
    {
        /// <summary>
        /// 保存销售单。isSync 为 false 时先上传，服务端接受后才存本地；为 true 时先存本地，再在后台上传。
        /// </summary>
        public Result Add(pos_master master, List<pos_detail> details, List<pos_pay> pays, List<pos_detailtaste> tastes, bool isSync = true,
            List<pos_payment> payments = null, List<pos_zksale> zksales = null, List<pos_zkbarcode> zkCodes = null)
        {
            Result result = new Result();
            try
            {
                DalSale sale = new DalSale();
                //同步时直接调用webservice处理后台上传数据
                if (!isSync)
                {
                    result = BizUpdata.Instance.UpdataSale(master, details, pays, tastes, isSync, payments, zksales, zkCodes);
                    if (result.bResult)
                    {
                        //小票存到本地数据库
                        result.bResult = sale.Add(master, details, pays, tastes, payments, zksales, zkCodes);
                        if (result.bResult)
                            new DalUpdata().CopyTobak(UpInfo.SaleInfo, master.softid.ToIntEx(), string.Format("'{0}'", master.sheet_no));
                        else
                            result.errMsg = "小票保存失败！";
                    }
                }
                else
                {
                    //小票存到本地数据库
                    result.bResult = sale.Add(master, details, pays, tastes, payments, zksales, zkCodes);
                    if (result.bResult)
                    {
                        Task.Factory.StartNew(() =>
                        {
                            BizUpdata.Instance.UpdataSale(master, details, pays, tastes, isSync, payments, zksales, zkCodes);
                        });
                    }
                    else
                        result.errMsg = "小票保存失败！";
                }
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
        /// 保存销售单 with its lines' batch numbers (055's sale and pay screens hand them over from
        /// the lines that carry a pcNo): the local database holds no table for batch lines, so the
        /// sale is saved as Add saves it, without them.
        /// </summary>
        public Result Add(pos_master master, List<pos_detail> details, List<pos_pay> pays, List<pos_detail_pc> detailsPC, bool isSync, List<pos_payment> payments)
        {
            return Add(master, details, pays, (List<pos_detailtaste>)null, isSync, payments);
        }

        public Result Add(pos_master master, List<pos_detail> details, List<pos_pay> pays, List<pos_detail_pc> detailsPC, bool isSync)
        {
            return Add(master, details, pays, detailsPC, isSync, null);
        }

        public Result Add(pos_master master, List<pos_detail> details, List<pos_pay> pays, List<pos_detail_pc> detailsPC)
        {
            return Add(master, details, pays, detailsPC, true, null);
        }

        /// <summary>
        /// 查询销售明细批次 (055 FrmMain2's held sale taken back): the local database keeps no batch
        /// lines (see Add), so none is found: an empty one, whose empty pc_no the caller skips.
        /// </summary>
        public pos_detail_pc DetailPCQuery(pos_detail_pc param)
        {
            return new pos_detail_pc();
        }

        /// <summary>
        /// 保存挂单 (019's food sale screens, sheet type 21): the sheet is kept in the local database
        /// only, until it is taken back (FrmFetchSale) and deleted (Del).
        /// </summary>
        public Result AddLocal(pos_master master, List<pos_detail> details, List<pos_pay> pays, List<pos_detailtaste> tastes, bool isSync = true,
            List<pos_payment> payments = null)
        {
            Result result = new Result();
            try
            {
                result.bResult = new DalSale().Add(master, details, pays, tastes, payments);
                if (!result.bResult) result.errMsg = "挂单保存失败！";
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
        /// 删除本地单据（取回的挂单）
        /// </summary>
        public void Del(string sheetNo)
        {
            new DalSale().Del(new pos_masterParam() { softid = SysPara.softid, sheet_no = sheetNo });
        }

        /// <summary>
        /// 退出前整理销售备份 (the sale screens' exit): uploaded sheets are already copied to the
        /// backup tables as they go up; the backup older than the open shifts is cleared.
        /// </summary>
        public void BakSaleData()
        {
            DelSaleBak();
        }

        /// <summary>
        /// 保存销售单（农贸）without a set-meal split (075 FrmPay): the details are both the saved and the
        /// uploaded lines, and there are no set-meal display lines.
        /// </summary>
        public Result AddFarm(pos_master master, List<pos_detail> details, List<pos_pay> pays, pos_poison poison, bool isSync, List<pos_payment> payments)
        {
            return AddFarm(master, details, details, null, pays, poison, isSync, payments);
        }

        /// <summary>
        /// 保存销售单（农贸/餐饮：套餐展开后的明细 detailsDest 存本地并上传，specDetail 为套餐展示明细）。
        /// isSync 为 false 时先上传，服务端接受后才存本地；为 true 时先存本地，再在后台上传。
        /// </summary>
        public Result AddFarm(pos_master master, List<pos_detail> details, List<pos_detail> detailsDest, List<pos_spec_detail> specDetail, List<pos_pay> pays,
            pos_poison poison, bool isSync, List<pos_payment> payments, List<pos_zkbarcode> zkCodes = null)
        {
            Result result = new Result();
            try
            {
                DalSale sale = new DalSale();
                if (!isSync)
                {
                    result = BizUpdata.Instance.UpdataSaleFarm(master, detailsDest, pays, poison, isSync, payments, zkCodes);
                    if (result.bResult)
                    {
                        sale.AddFarm(master, detailsDest, specDetail, pays, poison, payments, zkCodes);
                        new DalUpdata().CopyTobak(UpInfo.SaleInfo, master.softid.ToIntEx(), string.Format("'{0}'", master.sheet_no));
                    }
                }
                else
                {
                    sale.AddFarm(master, detailsDest, specDetail, pays, poison, payments, zkCodes);
                    Task.Factory.StartNew(() =>
                    {
                        BizUpdata.Instance.UpdataSaleFarm(master, detailsDest, pays, poison, isSync, payments, zkCodes);
                    });
                    result.bResult = true;
                }
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(typeof(BizSale), ex);
            }
            return result;
        }
    }
}
