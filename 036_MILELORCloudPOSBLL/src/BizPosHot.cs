/*
 * Reads and writes hot-selling quantities per item through DalPosHot. Each instance owns one
 * DalPosHot, created with the object, and every method goes through it. Writes pass straight to
 * the DAL. The three window reads, GetQty(int), GetQty() and GetSaleItemDesc, first turn the
 * PYMHotCKDay setting into a firstDate/lastDate pair and then differ only in which DAL query they
 * run. Those three catch and log any exception and return zero or an empty collection in its
 * place. The other methods forward to the DAL without checks or exception handling.
 */
using MILELOR.Cloud.POS.DAL;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Model.Static;
using MILELOR.Cloud.POS.Transfer;
using MILELOR.Utility;
using System;
using System.Collections.Generic;

namespace MILELOR.Cloud.POS.BLL
{
    public class BizPosHot : BizBase
    {

        /// <summary>
        /// Created once per BizPosHot instance and shared by every method below.
        /// </summary>
        DalPosHot dalPosHot = new DalPosHot();

        #region 同步热销数据

        /// <summary>
        /// 同步热销数据
        /// </summary>
        /// <param name="dic"></param>
        public void AddOrUpdate(Dictionary<int, decimal> dic)
        {
            // A null or empty batch returns without touching the DAL, so callers can pass an empty
            // batch safely; the single-item overload below has no such guard.
            if (dic == null || dic.Count == 0) return;
            dalPosHot.AddOrUpdate(dic);
        }


        /// <summary>
        /// 添加或者是修改
        /// </summary>
        /// <param name="item_id"></param>
        /// <param name="qty"></param>
        public void AddOrUpdate(int item_id, decimal qty)
        {
            dalPosHot.AddOrUpdate(item_id, qty);
        }




        /// <summary>
        /// 获取所有时间计量
        /// </summary>
        /// <param name="item_id"></param>
        /// <returns></returns>
        public decimal GetAllQty(int item_id)
        {
            return dalPosHot.GetAllQty(item_id);
        }
        #endregion

        #region 根据参数设置中，热销参考日期天数计算的量获取
        public decimal GetQty(int item_id)
        {
            // Starts at zero and is what the catch returns, so a failed lookup reads the same as
            // no sales in the window.
            decimal qty = 0.0M;
            try
            {

                // Both bounds start at DateTimeEx.GetNowDate. Cases 1, 2 and the default move only
                // firstDate back, so lastDate keeps that value. Cases 3 to 5 also move lastDate to
                // yesterday.
                string firstDate = DateTimeEx.GetNowDate;
                string lastDate = DateTimeEx.GetNowDate;
                int type = SysPara.Instance.setupOpSet.PYMHotCKDay;//热销参考日期
                // Setting 1 starts four days back and 2 starts six days back, both ending at the
                // GetNowDate value. Setting 3 runs from three days back to yesterday, 4 from five
                // days back and 5 from seven days back. Setting 0 and any unlisted value start two
                // days back. Example: with setting 4, firstDate is five days before now and
                // lastDate is yesterday, both written as yyyyMMdd.
                switch (type)
                {
                    case 1:
                        firstDate = DateTime.Now.AddDays(-4).ToString("yyyyMMdd");
                        break;
                    case 2:
                        firstDate = DateTime.Now.AddDays(-6).ToString("yyyyMMdd");
                        break;
                    case 3:
                        lastDate = DateTime.Now.AddDays(-1).ToString("yyyyMMdd");
                        firstDate = DateTime.Now.AddDays(-3).ToString("yyyyMMdd");
                        break;
                    case 4:
                        lastDate = DateTime.Now.AddDays(-1).ToString("yyyyMMdd");
                        firstDate = DateTime.Now.AddDays(-5).ToString("yyyyMMdd");
                        break;
                    case 5:
                        lastDate = DateTime.Now.AddDays(-1).ToString("yyyyMMdd");
                        firstDate = DateTime.Now.AddDays(-7).ToString("yyyyMMdd");
                        break;
                    case 0:
                    default:
                        firstDate = DateTime.Now.AddDays(-2).ToString("yyyyMMdd");
                        break;
                }
                // The DAL receives both bounds as strings; any bound the switch moved is in
                // yyyyMMdd form.
                qty = dalPosHot.GetQty(item_id, firstDate, lastDate);
            }
            catch (Exception ex)
            {

                // The error is logged against the runtime type and swallowed, so the caller cannot
                // tell a failure from a zero quantity.
                Log.WriteLog(this.GetType(), ex);
                return qty;
            }
            return qty;
        }


        /// <summary>
        /// Uses the same date window as GetQty(int) but asks the DAL for every item at once, keyed
        /// by item id.
        /// </summary>
        public Dictionary<int, decimal> GetQty()
        {
            // This empty dictionary is the fallback returned when the setting read or the DAL call
            // throws.
            Dictionary<int, decimal> dic = new Dictionary<int, decimal>();
            try
            {
                string firstDate = DateTimeEx.GetNowDate;
                string lastDate = DateTimeEx.GetNowDate;
                int type = SysPara.Instance.setupOpSet.PYMHotCKDay;//热销参考日期
                switch (type)
                {
                    case 1:
                        firstDate = DateTime.Now.AddDays(-4).ToString("yyyyMMdd");
                        break;
                    case 2:
                        firstDate = DateTime.Now.AddDays(-6).ToString("yyyyMMdd");
                        break;
                    case 3:
                        lastDate = DateTime.Now.AddDays(-1).ToString("yyyyMMdd");
                        firstDate = DateTime.Now.AddDays(-3).ToString("yyyyMMdd");
                        break;
                    case 4:
                        lastDate = DateTime.Now.AddDays(-1).ToString("yyyyMMdd");
                        firstDate = DateTime.Now.AddDays(-5).ToString("yyyyMMdd");
                        break;
                    case 5:
                        lastDate = DateTime.Now.AddDays(-1).ToString("yyyyMMdd");
                        firstDate = DateTime.Now.AddDays(-7).ToString("yyyyMMdd");
                        break;
                    case 0:
                    default:
                        firstDate = DateTime.Now.AddDays(-2).ToString("yyyyMMdd");
                        break;
                }
                dic = dalPosHot.GetQty(firstDate, lastDate);
            }
            catch (Exception ex)
            {

                Log.WriteLog(this.GetType(), ex);
                return dic;
            }
            return dic;
        }

        /// <summary>
        /// 获取最近营业额比较高的销售量
        /// </summary>
        /// <returns></returns>
        public List<int> GetSaleItemDesc()
        {
            // Despite the name, this is a list of item ids; it stays empty if anything throws.
            List<int> dic = new List<int>();
            try
            {
                string firstDate = DateTimeEx.GetNowDate;
                string lastDate = DateTimeEx.GetNowDate;
                int type = SysPara.Instance.setupOpSet.PYMHotCKDay;//热销参考日期
                switch (type)
                {
                    case 1:
                        firstDate = DateTime.Now.AddDays(-4).ToString("yyyyMMdd");
                        break;
                    case 2:
                        firstDate = DateTime.Now.AddDays(-6).ToString("yyyyMMdd");
                        break;
                    case 3:
                        lastDate = DateTime.Now.AddDays(-1).ToString("yyyyMMdd");
                        firstDate = DateTime.Now.AddDays(-3).ToString("yyyyMMdd");
                        break;
                    case 4:
                        lastDate = DateTime.Now.AddDays(-1).ToString("yyyyMMdd");
                        firstDate = DateTime.Now.AddDays(-5).ToString("yyyyMMdd");
                        break;
                    case 5:
                        lastDate = DateTime.Now.AddDays(-1).ToString("yyyyMMdd");
                        firstDate = DateTime.Now.AddDays(-7).ToString("yyyyMMdd");
                        break;
                    case 0:
                    default:
                        firstDate = DateTime.Now.AddDays(-2).ToString("yyyyMMdd");
                        break;
                }
                // The order of the returned ids is set by DalPosHot.GetSaleItemDesc; this method
                // only supplies the same window as GetQty.
                dic = dalPosHot.GetSaleItemDesc(firstDate, lastDate);
            }
            catch (Exception ex)
            {

                Log.WriteLog(this.GetType(), ex);
                return dic;
            }
            return dic;
        }


        #endregion
        #region 现有服务端需要接口
        /// <summary>
        /// 收银端调用服务端WCF接口
        /// </summary>
        /// <param name="item_id"></param>
        /// <param name="oper_date"></param>
        /// <returns></returns>
        public decimal GetQty(int item_id, string oper_date)
        {
            // Looks up a single date given by the caller, ignoring the PYMHotCKDay window. There
            // is no catch here, so DAL exceptions reach the caller.
            return dalPosHot.GetQty(item_id, oper_date);
        }


        #endregion
        /// <summary>
        /// 验证某个商品是否和存在
        /// </summary>
        /// <param name="item_id"></param>
        /// <returns></returns>
        public bool Exists(int item_id)
        {
            // Exists, Add and Update forward to the DAL with no validation and no exception
            // handling, so deciding between insert and update is left to the caller.
            return dalPosHot.Exists(item_id);
        }

        /// <summary>
        /// 添加商品
        /// </summary>
        /// <param name="item_id"></param>
        /// <returns></returns>
        public void Add(int item_id, decimal qty)
        {
            dalPosHot.Add(item_id, qty);

        }

        /// <summary>
        /// 修改热销商品数据、主要用在热销查询入库数据
        /// </summary>
        /// <param name="item_id"></param>
        /// <param name="qty"></param>
        public void Update(int item_id, decimal qty)
        {
            dalPosHot.Update(item_id, qty);
        }


    }
}
