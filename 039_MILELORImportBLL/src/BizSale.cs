/*
 * Saves sale tickets to the local database, uploads them through BizUpdata, and reads deal and
 * stock numbers. Add uses isSync to choose the order of those two steps. With false, the upload
 * runs first, and only its success leads to the local save and the backup copy. With true, the
 * local save runs first and the upload is left to a background task. GetStockNo prefers a system
 * parameter that matches the branch over the DalSale default.
 */
using System;
using System.Data;
using System.Collections.Generic;
using MILELOR.Utility;
using MILELOR.Import.Model;
using System.Threading.Tasks;
using MILELOR.Import.DAL;

namespace MILELOR.Import.BLL
{
    public class BizSale
    {
        DalSale sale = new DalSale();

        public Result Add(pos_master master, List<pos_detail> details, List<pos_pay> pays, List<pos_detailtaste> tastes = null, bool isSync = true)
        {
            Result result = new Result();
            try
            {
                //同步时直接调用webservice处理后台上传数据
                if (!isSync)
                {
                    // Nothing is written locally when this upload fails; Add then returns the
                    // server's Result with its message.
                    result = BizUpdata.Instance.UpdataSale(master, details, pays, tastes, isSync);

                    if (result.bResult)
                    {
                        DalUpdata dal = new DalUpdata();
                        //小票存到本地数据库
                        sale.Add(master, details, pays, tastes);

                        // The sheet number is wrapped in single quotes, the same form BizUpdata
                        // passes to CopyTobak.
                        dal.CopyTobak(UpInfo.Sale, master.softid.ToIntEx(), string.Format("'{0}'", master.sheet_no));
                    }
                }
                else
                {
                    //小票存到本地数据库
                    sale.Add(master, details, pays, tastes);

                    // The task's Result is discarded and its exceptions never reach the catch
                    // below, so Add reports success as soon as the local save returns. On a
                    // successful upload, UpdataSvr makes the backup copy itself because isSync is
                    // true.
                    Task task = new Task(() =>
                       {
                           BizUpdata.Instance.UpdataSale(master, details, pays, tastes, isSync);
                       });
                    task.Start();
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

        /// <summary>
        /// 获取交易单号
        /// </summary>
        /// <returns></returns>
        public string GetDealNo()
        {
            string sheetno = string.Empty;
            try
            {
                sheetno = Exists(SysPara.softid.ToStringEx(), SysPara.Jh, SysPara.BranchNo);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizSale), ex);
            }

            return sheetno;
        }

        public string Exists(string softid, string jh_no, string branch_no)
        {
            return sale.Exists(softid, jh_no, branch_no);
        }

        public string ExistSale(string softid, string item_id, DateTime oper_date, string vip_no)
        {
           return sale.ExistSale(softid, item_id, oper_date, vip_no);
        }

        /// <summary>
        /// 获取库存流水号
        /// </summary>
        /// <returns></returns>
        public string GetStockNo()
        {
            string stockno = string.Empty;
            // System parameter 1012 becomes the stock number only when its first three characters
            // equal SysPara.BranchNo, for example branch 001 with a value starting 001. The length
            // check keeps Substring from throwing on shorter values, and anything else falls back
            // to DalSale's default.
            string status = BizSysParam.GetValue(1012.ToStringEx());
            //库存锁
            if (!string.IsNullOrEmpty(status) && status.Length >= 3 && status.Substring(0, 3) == SysPara.BranchNo)
            {
                stockno = status;
            }
            else
            {
                stockno = sale.GetDefultStockNo(SysPara.softid, SysPara.BranchNo);
            }
            return stockno;
        }
    }
}
