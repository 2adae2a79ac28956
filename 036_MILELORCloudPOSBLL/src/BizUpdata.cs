/*
 * Uploads locally stored POS data to the back-office server and moves the sheets it sent into
 * backup tables. Updata is the batch path. GetTransferUp describes the tables for one UpInfo kind,
 * GetUpdataList reads the pending sheet keys, and GetUpdataData loads each sheet, builds one JSON
 * payload and passes it to UpdataSvr or, for member sales, to UpdataVipSvr. The public Updata*
 * methods instead upload one sheet from objects the caller already holds. Most uploads wrap the
 * payload in a PosUpDataParam, transform it with IOEDString.Request using the first eight
 * characters of SysPara.Key, and send an MD5 of that text with it. A server reply that reports a
 * data clear sets SysPara.ServerDataClear, and from then on UpdataSvr and UpdataVipSvr stop
 * calling the server.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.DAL;
using MILELOR.Cloud.POS.Device;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Model.BrileNor;
using MILELOR.Cloud.POS.Pay;
using MILELOR.Utility;
namespace MILELOR.Cloud.POS.BLL
{
    /// <summary>
    /// Instances share the static lock upData and the static isWorking flag, while Instance hands
    /// out one lazily created object that UpdatePage uses for every upload kind.
    /// </summary>
    public class BizUpdata
    {
        /// <summary>
        /// Data access used for pending rows, row counts and moving sent sheets into the backup
        /// tables.
        /// </summary>
        DalUpdata dalUp = new DalUpdata();
        /// <summary>
        /// Lock taken by UpdatePage around its loop over the upload kinds.
        /// </summary>
        Object isWorkObj = new object();


        DalSheetNo dalSheetNo = new DalSheetNo();
        /// <summary>
        /// Retry counter for CopyTobak; it starts at 0 and is set back to 0 after a success or
        /// after the last retry.
        /// </summary>
        int isAddResultNum = 0;
        /// <summary>
        /// Used only by UpdataSale to load the vpay records of the sheet being sent.
        /// </summary>
        BizSale sale = new BizSale();



        /// <summary>
        /// Runs one batch upload for a single kind under the static upData lock, so batch uploads
        /// from any instance run one at a time.
        /// </summary>
        public void Updata(UpInfo upInfo)
        {
            bool isSync = false;
            try
            {
                //类实例锁
                Monitor.Enter(upData);
                #region 数据上传
                // 上传开始
                upTableDesc[] updataParams = GetTransferUp(upInfo);
                // Null means there is nothing pending, no master descriptor, or no descriptors at
                // all, since GetTransferUp returns null for kinds it has no case for; nothing is
                // then sent.
                string[] uplist = this.GetUpdataList(updataParams);
                // 如果有上传数据，则获取上传数据
                if (uplist != null)
                {
                    // Each key is quoted and comma-joined, e.g. keys A1 and B2 become 'A1','B2'
                    // once the trailing comma is removed below; GetUpdataData splits this string
                    // again, so every sheet number it handles keeps its quotes.
                    StringBuilder transNo = new StringBuilder();
                    foreach (string itm in uplist)
                    {
                        transNo.AppendFormat("'{0}',", itm);
                    }
                    if (transNo.Length > 0) transNo.Remove(transNo.Length - 1, 1);
                    // 获取上传数据 ,上传数据，并单据转移
                    GetUpdataData(upInfo, updataParams, transNo.ToStringEx());
                }
                #endregion
            }
            catch (Exception ex)
            {
                // Exceptions from any step are only logged, and Updata returns normally.
                Log.WriteLog(typeof(BizUpdata), ex);
            }

            finally
            {
                // Released in finally, so a throwing batch does not keep other uploads waiting.
                Monitor.Exit(upData);
            }
        }

        /// <summary>
        /// Backing field for Instance; it stays null until first access.
        /// </summary>
        static private BizUpdata bizUpdata;

        /// <summary>
        /// Static lock taken by Updata and shared by all instances.
        /// </summary>
        public static object upData = new object();


        /// <summary>
        /// Set while UpdatePage runs its loop; a caller that sees it set returns without uploading
        /// anything.
        /// </summary>
        static bool isWorking = false;
        /// <summary>
        /// Runs Updata for every UpInfo name that EnumHelper.GetNames returns, in that order,
        /// calling it through Instance rather than through this object.
        /// </summary>
        public void UpdatePage()
        {
            try
            {
                // The flag is read before the lock is taken, so a caller arriving mid-run either
                // returns at once or waits on isWorkObj and then runs the whole loop itself.
                if (!isWorking)
                {
                    lock (isWorkObj)
                    {
                        int warnningLen = EnumHelper.GetNames(typeof(UpInfo)).Length;
                        // 如果有上传类型
                        if (warnningLen > 0)
                        {
                            isWorking = true;
                            for (int i = 0; i < warnningLen; i++)
                            {
                                // The name at index 2 is never uploaded by this loop.
                                if (i == 2)// 可屏蔽
                                    continue;

                                // Each name is parsed back to its UpInfo value. Updata catches its
                                // own exceptions, so one failing kind does not stop the kinds
                                // after it.
                                Instance.Updata((UpInfo)Enum.Parse(typeof(UpInfo), EnumHelper.GetNames(typeof(UpInfo))[i]));
                            }
                        }
                        // Reset inside the lock once every kind has been tried.
                        isWorking = false;
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizUpdata), ex);
            }
        }
        /// <summary>
        /// Counts the pending rows of the first master descriptor for a kind, putting that
        /// descriptor's sWhere text after "where"; the count stays 0 when no descriptor is marked
        /// as master.
        /// </summary>
        public int GetUpdataSum(UpInfo uptype)
        {
            int sum = 0;
            upTableDesc[] updataParams = GetTransferUp(uptype);
            foreach (upTableDesc utpItem in updataParams)
            {
                if (utpItem.isMaster)
                {
                    sum = dalUp.GetUpdataSum("select count(0) from " + utpItem.TableName + " where " + utpItem.sWhere).ToIntEx();
                    break;
                }
            }

            return sum;
        }



        /// <summary>
        /// 获取上传数据
        /// </summary>
        /// <param name="updataParam"></param>
        private void GetUpdataData(UpInfo upInfo, upTableDesc[] updataParam, string sheetNos)
        {

            // Builds one payload for every sheet in the batch and then sends it. The DataTables
            // for each sheet are read by position in updataParam, so the order set in
            // GetTransferUp matters: for sales, 0 is master, 1 detail, 2 pay, 3 taste and 4
            // payment.
            DataSet uplist = new DataSet();
            // Each element keeps its quotes, such as 'A1', and is passed in that form to GetUpData
            // and later to the backup step.
            string[] arrSheetNos = sheetNos.Split(',');
            string updata = string.Empty;
            //获取上传数据
            List<saleUpdata> saleList = new List<saleUpdata>();
            // Sales that have a member number or a member-style payment; these go to the member
            // server instead of the main one.
            List<saleUpdata> sale2List = new List<saleUpdata>();
            // Quoted sheet numbers of the member sales; they split the backup step between the two
            // servers.
            List<string> vipSheetNos = new List<string>();
            List<pos_log> logList = new List<pos_log>();
            BizSale bll = new BizSale();
            BizSaleProduce produce = new BizSaleProduce();
            saleUpdata vsale = new saleUpdata();

            List<dealUpdata> deallis = new List<dealUpdata>();
            List<posYCData> ycDataList = new List<posYCData>();
            posYCData ycdata = new posYCData();
            List<pos_deal> dealInfo = new List<pos_deal>();
            List<pos_dealflow> dealflowInfo = new List<pos_dealflow>();
            foreach (string sheetno in arrSheetNos)
            {
                switch (upInfo)
                {
                    case UpInfo.SaleInfo:
                        // A fresh object for each sheet, because the previous one has already been
                        // added to a list.
                        vsale = new saleUpdata();
                        Log.WriteDebug("正在获取销售数据");
                        // Only the first master row is used. An empty result throws, which Updata
                        // logs, and then no payload for this batch is sent.
                        vsale.master = produce.MasterDtToList(dalUp.GetUpData(updataParam[0], SysPara.softid, sheetno))[0];
                        vsale.detail = produce.DetailToList(dalUp.GetUpData(updataParam[1], SysPara.softid, sheetno));

                        // For the medicine trade, package rows flagged IsTJDBOnlyShowMain are
                        // replaced by their component items, and every row is renumbered in
                        // sheet_sort starting from 1.
                        if (SysPara.Trade == PosTrade.Medic)
                        {
                            List<pos_detail> details = new List<pos_detail>();
                            if (vsale.detail?.Count > 0)
                            {
                                int rowno = 1;
                                BizSpecPackDetail bzpackdetail = new BizSpecPackDetail();
                                foreach (pos_detail detailInfo in vsale.detail)
                                {
                                    if (detailInfo.IsTJDBOnlyShowMain)//选择套装，只上传主商品 
                                    {
                                        // If the package has no components, the package row is
                                        // dropped and nothing replaces it.
                                        var lstItem = bzpackdetail.GetPackDetailModels(detailInfo.item_id.ToIntEx());
                                        if (lstItem?.Count > 0)
                                        {
                                            // Components are added once per package unit, so 2
                                            // packages of 3 components give 6 rows with
                                            // consecutive sheet_sort values.
                                            for (int i = 0; i < detailInfo.sub_qty; i++)//套装数量
                                            {
                                                foreach (bi_item itm in lstItem)
                                                {
                                                    // The component objects are changed in place to fill
                                                    // in defaults. A blank unit type becomes A, a zero
                                                    // unit factor becomes 1, and a zero bulk price
                                                    // becomes the unit price times the factor: sale_prc
                                                    // 5 with factor 6 gives big_saleprc 30, so a type B
                                                    // component with item_qty 2 gets real_prc 30 and
                                                    // real_amt 60.
                                                    if (itm.unit_type.ToStringEx(true) == "") itm.unit_type = "A";
                                                    itm.unit_factor = itm.unit_factor == 0 ? 1 : itm.unit_factor;
                                                    itm.big_saleprc = itm.big_saleprc == 0 ? itm.sale_prc * itm.unit_factor : itm.big_saleprc;
                                                    itm.big_vipprc = itm.big_vipprc == 0 ? itm.vip_prc * itm.unit_factor : itm.big_vipprc;
                                                    itm.big_vipprc2 = itm.big_vipprc2 == 0 ? itm.vip_prc2 * itm.unit_factor : itm.big_vipprc2;
                                                    itm.big_vipprc3 = itm.big_vipprc3 == 0 ? itm.vip_prc3 * itm.unit_factor : itm.big_vipprc3;

                                                    // Unit type "A" uses the unit price and other types
                                                    // use the bulk price. The price fields get this value
                                                    // and the amount fields get it times the component
                                                    // quantity.
                                                    var pmPrice = itm.unit_type == "A" ? itm.sale_prc : itm.big_saleprc;

                                                    // Component rows take the package's item_id as
                                                    // pack_no, use sell_way A and is_itemcs 2, and get
                                                    // the package name in brackets before their own
                                                    // name.
                                                    pos_detail packDetail = new pos_detail()
                                                    {
                                                        softid = SysPara.softid.ToStringEx(),
                                                        sheet_no = vsale.master.sheet_no,
                                                        sheet_sort = rowno,
                                                        pack_no = detailInfo.item_id.ToIntEx(),
                                                        item_id = itm.item_id,
                                                        oper_date = vsale.master.oper_date,
                                                        input_bar = itm.unit_type == "A" ? itm.item_barcode : itm.big_barcode,
                                                        sell_way = "A",
                                                        unit_type = itm.unit_type,
                                                        unit_no = itm.unit_type == "A" ? itm.unit_no : itm.maxunit_no,
                                                        unit_pack = itm.unit_factor,
                                                        sub_qty = itm.item_qty,
                                                        org_prc = pmPrice,
                                                        real_prc = pmPrice,
                                                        org_amt = pmPrice * itm.item_qty,
                                                        real_amt = pmPrice * itm.item_qty,
                                                        item_subno = itm.item_subno,
                                                        item_name = "[" + detailInfo.item_name + "]" + itm.item_name,
                                                        is_itemcs = "2",
                                                        item_size = itm.item_size,
                                                        cls_no = itm.cls_no,
                                                        item_barcode = itm.unit_type == "A" ? itm.item_barcode : itm.big_barcode
                                                    };
                                                    details.Add(packDetail);
                                                    rowno++;
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // Rows that are not packages go through Utils.CopyValue
                                        // and only get a new sheet_sort.
                                        pos_detail dtdetail = Utils.CopyValue<pos_detail, pos_detail>(detailInfo);
                                        dtdetail.sheet_sort = rowno;
                                        details.Add(dtdetail);
                                        rowno++;
                                    }
                                }
                            }
                            // The list is refilled rather than replaced, so vsale.detail stays the
                            // same list object.
                            vsale.detail.Clear();
                            vsale.detail.AddRange(details);
                        }
                        // Computed after the medicine expansion, so the discounts are read from
                        // the final rows.
                        vsale.zksales = GetZkSales(vsale.detail);
                        vsale.pay = produce.PayToList(dalUp.GetUpData(updataParam[2], SysPara.softid, sheetno));
                        // Taste rows are read only for catering; for other trades vsale.tastes is
                        // not set here.
                        if (SysPara.Trade == PosTrade.Catering)
                        {
                            vsale.tastes = produce.DetailTasteDtToLst(dalUp.GetUpData(updataParam[3], SysPara.softid, sheetno));
                        }

                        vsale.payment = bll.PayMentToList(dalUp.GetUpData(updataParam[4], SysPara.softid, sheetno));
                        vsale.vpay = bll.GetVPayInfo(SysPara.softid, sheetno, "11");
                        vsale.zkCodes = bll.GetZkbarcodes(SysPara.softid, sheetno);
                        vsale.DataClearVerion = SysPara.DataClearVerion;
                        bool isVipSale = false;
                        // A sale goes to the member server if its vip_no is not blank, or
                        // otherwise if any payment has pay_way 200, 101 or 102; unlike UpdataSale,
                        // card_no is not checked here.
                        if (!String.IsNullOrWhiteSpace(vsale.master.vip_no))
                        {
                            isVipSale = true;
                        }
                        else
                        {
                            isVipSale = vsale.pay.Any(item => item.pay_way == "200" || item.pay_way == "101" || item.pay_way == "102");
                        }
                        if (isVipSale)
                        {
                            sale2List.Add(vsale);
                            vipSheetNos.Add(sheetno);
                        }
                        else
                        {
                            saleList.Add(vsale);
                        }
                        break;
                    case UpInfo.OpLog:
                        Log.WriteDebug("正在操作日志");
                        DataTable dr = dalUp.GetUpData(updataParam[0], SysPara.softid, sheetno);
                        // Log sheets with no rows add nothing to the list.
                        if (dr != null && dr.Rows.Count > 0)
                            logList.Add(BizLog.GetModel(dr));
                        break;
                    case UpInfo.Deal:
                        Log.WriteDebug("正在当班信息");
                        BizDeal dt = new BizDeal();
                        // Deals and flows from all sheets build up in two lists, which are sent
                        // together as one dealUpdata.
                        dealInfo.AddRange(dt.GetDealModel(dalUp.GetUpData(updataParam[0], SysPara.softid, sheetno)));
                        dealflowInfo.AddRange(dt.GetDealFlow(dalUp.GetUpData(updataParam[1], SysPara.softid, sheetno)));
                        break;
                    case UpInfo.Abnormity:
                        Log.WriteDebug("正在获取销售异常数据");
                        ycdata = new posYCData();
                        DataTable dtycdata = dalUp.GetUpData(updataParam[0], SysPara.softid, sheetno);
                        if (dtycdata != null && dtycdata.Rows.Count > 0)
                        {
                            ycdata.ycDatas = bll.GetYCDataModel(dtycdata);
                            ycDataList.Add(ycdata);                           
                        }
                        break;
                    default:
                        break;
                }

            }
            // The second pass turns the collected lists into a single JSON string for the kind.
            switch (upInfo)
            {
                case UpInfo.SaleInfo:
                    // For SaleInfo this JSON holds only saleList, so member sales are not in the
                    // payload that UpdataSvr sends.
                    updata = JsonHelp.ToString(saleList);
                    Log.WriteDebug("上传销售数据" + updata);
                    break;

                case UpInfo.OpLog:
                    updata = JsonHelp.ToString(logList);
                    Log.WriteDebug("上传Log数据" + updata);
                    break;
                case UpInfo.Deal:
                    // With no deal rows, updata stays an empty string.
                    if (dealInfo.Count > 0)
                    {
                        deallis.Add(new dealUpdata() { deals = dealInfo, flows = dealflowInfo });
                    }
                    if (deallis.Count > 0)
                    {
                        updata = JsonHelp.ToString(deallis[0]);
                        Log.WriteDebug("上传Deal数据" + updata);
                    }
                    break;
                case UpInfo.Abnormity:
                    if (ycDataList.Count > 0)
                    {
                        updata = JsonHelp.ToString(ycDataList);
                        Log.WriteDebug("上传异常销售数据" + updata);
                    }
                    break;
                default:
                    break;
            }

            // This call gets only the sheets that did not go into sale2List, and the member call
            // below gets only the member sheets, so each backup covers only the sheets it sent.
            string normalSheetNos = string.Join(",", arrSheetNos.Except(vipSheetNos));
            // Except also removes duplicates. When every sheet was a member sale, the string is
            // empty and UpdataSvr is not called.
            if (normalSheetNos.Length > 0)
                UpdataSvr(upInfo, normalSheetNos, updata, true);
            if(sale2List.Count >0)
            {
                // The member payload replaces updata only after the normal upload has already been
                // sent.
                updata = JsonHelp.ToString(sale2List);
                Log.WriteDebug("上传会员销售数据" + updata);
                UpdataVipSvr(upInfo, string.Join(",", vipSheetNos), updata, true);
            }
        }
        /// <summary>
        /// 获取折扣
        /// </summary>
        /// <returns></returns>
        private List<pos_zksale> GetZkSales(List<pos_detail> details)
        {
            // Returns an empty list unless the food discount setting is on and the trade is
            // catering. In that case it returns one pos_zksale for each detail row whose org_amt
            // differs from its real_amt.
            List<pos_zksale> zkSales = new List<pos_zksale>();
            try
            {
                if (BizSystem.IsEnableFoodDis() == true && SysPara.Trade == PosTrade.Catering)//启用菜品折扣
                {
                    // zk_rate is real_amt over org_amt, rounded through a 0.00 string, so 8.5 over
                    // 10 gives 0.85. sub_qty is counted in base units, so 2 of pack 6 gives 12.
                    zkSales = details.Where(t => t.org_amt != t.real_amt).Select(j => new pos_zksale()
                    {
                        softid = j.softid.ToIntEx(),
                        sheet_no = j.sheet_no,
                        sheet_sort = j.sheet_sort,
                        item_id = j.item_id,
                        spec_type = j.spec_type,
                        spec_sheet = j.spec_sheet,
                        sub_qty = j.sub_qty * j.unit_pack,
                        zk_rate = (j.real_amt / j.org_amt).ToDecimal().ToString("0.00").ToDecimal(),
                        org_prc = j.org_prc,
                        real_prc = j.real_prc,
                        org_amt = j.org_amt,
                        real_amt = j.real_amt
                    }).ToList();
                }
            }
            catch (Exception ex)
            {
                // Any exception is logged by its message only, and the empty list is returned.
                Log.WriteLog(typeof(BizUpdata), ex.Message);
            }
            return zkSales;
        }



        public static DataClearResult IsDataClear()
        {
            // Asks the server whether this store's data was cleared, sending softid and the local
            // DataClearVerion in the usual encoded form. It returns null when WCFUPdate is off,
            // when the call fails or throws, or when oResult is empty; otherwise oResult is parsed
            // as a DataClearResult.
            DataClearResult Result = null;
            try
            {
                if (SysPara.WCFUPdate)
                {
                    DataClearParam datclearpara = new DataClearParam();
                    datclearpara.softid = SysPara.softid;
                    datclearpara.dataClearVerion = SysPara.DataClearVerion;
                    string updata = JsonHelp.ToString(datclearpara);
                    updata = IOEDString.Request(updata, SysPara.Key.Substring(0, 8));
                    string md5str = HashEncode.GetMD5(updata);
                    Result rt = PosProxy.IsDataClear(updata, md5str);
                    if (rt.bResult)
                    {
                        if (rt.oResult.ToStringEx(true) != "")
                        {
                            Result = JsonHelp.ToObject<DataClearResult>(rt.oResult.ToStringEx());
                        }
                    }
                    else
                    {
                        Log.WriteLog(typeof(BizUpdata), "识别前台是否需要开业清库" + rt.errMsg);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizUpdata), ex);
            }
            return Result;
          
        }
        /// <summary>
        /// 数据上传
        /// </summary>
        /// <param name="upInfo"></param>
        /// <param name="updata"></param>
        /// <returns></returns>
        private Result UpdataSvr(UpInfo upInfo, string sheetNo, string updata, bool isSync)
        {
            // Sends one payload to the main server. On success with isSync, it moves the listed
            // sheets to backup through CopyTobak, which retries. sheetNo is the quoted,
            // comma-joined list passed on to the DAL.
            string md5str = string.Empty;
            string sResult = string.Empty;
            Result rt = new Result();

            // 开业清库了
            if (SysPara.ServerDataClear)
            {
                // Once a data clear is known, the server is not called. The sheets go straight to
                // backup with a single DAL call, and rt reports IsDataClear while bResult keeps
                // the value new Result() gave it.
                rt.IsDataClear = true;
                rt.errMsg = SysPara.ServerDataClearMsg;
                dalUp.CopyTobak(upInfo, SysPara.softid, sheetNo);
                return rt;
            }

            // The envelope carries softid, the kind name, the operator id, the payload and the
            // clear version. It is serialized and transformed by IOEDString.Request, and the MD5
            // of the transformed text is sent with it.
            PosUpDataParam updataModel = new PosUpDataParam();
            updataModel.softId = SysPara.softid.ToStringEx();
            updataModel.upInfo = upInfo.ToStringEx();
            updataModel.userID = SysPara.operId;
            updataModel.updata = updata;
            updataModel.DataClearVerion = SysPara.DataClearVerion;

            sResult = JsonHelp.ToString(updataModel);
            sResult = IOEDString.Request(sResult, SysPara.Key.Substring(0, 8));
            md5str = HashEncode.GetMD5(sResult);
            Log.WriteDebug(typeof(BizUpdata), "上传开始");
            if (SysPara.WCFUPdate)
            {

                // UpdataNew is the only call in this method whose reply is checked for
                // IsDataClear.
                rt = PosProxy.UpdataNew(sResult, md5str);

                if (rt.bResult && isSync)
                {
                    Log.WriteDebug(typeof(BizUpdata), "上传结束");
                    bool b = CopyTobak(upInfo, SysPara.softid, sheetNo);
                }
                else if (rt.IsDataClear)
                {
                    // Setting the static flag makes later UpdataSvr and UpdataVipSvr calls take
                    // the early return at their top instead of calling the server.
                    SysPara.ServerDataClearMsg = rt.errMsg;
                    SysPara.ServerDataClear = true;
                    dalUp.CopyTobak(upInfo, SysPara.softid, sheetNo);
                    Log.WriteLog(typeof(BizUpdata), "上传失败：" + rt.errMsg + ",单号：" + sheetNo);
                }
                else
                {
                    Log.WriteLog(typeof(BizUpdata), "上传出错" + rt.errMsg);
                }

            }

            else
            {
                // The non-WCF call has no data-clear branch: any failure is only logged and
                // nothing is moved to backup.
                rt = PosProxy.Updata(sResult, md5str);
                if (rt.bResult && isSync)
                {
                    Log.WriteDebug(typeof(BizUpdata), "上传结束");
                    bool b = CopyTobak(upInfo, SysPara.softid, sheetNo);
                }
                else
                {
                    Log.WriteLog(typeof(BizUpdata), "上传出错" + rt.errMsg);
                }
            }
            return rt;

        }

        /// <summary>
        /// Calls itself again on failure, so one call makes at most 5 attempts: the first try plus
        /// retries while the counter goes from 0 to 4. The counter is an instance field shared by
        /// all calls and is reset by a success or when the retries are used up.
        /// </summary>
        private bool CopyTobak(UpInfo upInfo, int softid, string sheetNo)
        {
            bool flag = false;
            flag = dalUp.CopyTobak(upInfo, softid, sheetNo);
            if (flag)
            {
                isAddResultNum = 0;
            }
            else
            {
                if (isAddResultNum <= 3)
                {
                    isAddResultNum++;
                    // The recursion depth is bounded by the shared counter, not by a parameter.
                    flag = CopyTobak(upInfo, softid, sheetNo);
                }
                else
                {
                    isAddResultNum = 0;
                }
            }
            return flag;
        }


        private Result UpdataVipSvr(UpInfo upInfo, string sheetNo, string updata, bool isSync)
        {
            // Uses the same envelope and steps as UpdataSvr but sends to the member endpoints. Its
            // backup step is a single dalUp.CopyTobak call with no retry.
            string md5str = string.Empty;
            string sResult = string.Empty;
            Result rt = new Result();
            // 开业清库了
            if (SysPara.ServerDataClear)
            {
                // Here a known data clear reports bResult true, so callers treat the sheet as
                // handled; UpdataSvr does not set bResult in the same case.
                rt.bResult = true;
                rt.IsDataClear = true;
                rt.errMsg = SysPara.ServerDataClearMsg;
                dalUp.CopyTobak(upInfo, SysPara.softid, sheetNo);
                Log.WriteLog(typeof(BizUpdata), "上传失败：" + rt.errMsg + ",单号：" + sheetNo);
                return rt;
            }

            PosUpDataParam updataModel = new PosUpDataParam();
            updataModel.softId = SysPara.softid.ToStringEx();
            updataModel.upInfo = upInfo.ToStringEx();
            updataModel.userID = SysPara.operId;
            updataModel.updata = updata;
            updataModel.DataClearVerion = SysPara.DataClearVerion;
            sResult = JsonHelp.ToString(updataModel);
            sResult = IOEDString.Request(sResult, SysPara.Key.Substring(0, 8));
            md5str = HashEncode.GetMD5(sResult);

            if (SysPara.WCFUPdate)
            {

                rt = PosProxy.VipUpdataNew(sResult, md5str);

                if (rt.bResult && isSync)
                {
                    dalUp.CopyTobak(upInfo, SysPara.softid, sheetNo);
                }
                else if (rt.IsDataClear)
                {
                    SysPara.ServerDataClearMsg = rt.errMsg;
                    // The server's data-clear reply is also turned into success, after the sheets
                    // are moved to backup.
                    rt.bResult = true;
                    SysPara.ServerDataClear = true;
                    dalUp.CopyTobak(upInfo, SysPara.softid, sheetNo);
                    Log.WriteLog(typeof(BizUpdata), "上传失败：" + rt.errMsg + ",单号：" + sheetNo);
                }
                else
                {
                    Log.WriteLog(rt.errMsg);
                }

            }

            else
            {
                // The non-WCF member call has no data-clear branch and logs only the error
                // message.
                rt = PosProxy.VipUpdata(sResult, md5str);
                if (rt.bResult && isSync)
                {
                    dalUp.CopyTobak(upInfo, SysPara.softid, sheetNo);
                }
                else
                {
                    Log.WriteLog(rt.errMsg);
                }
            }
            return rt;
        }



        private upTableDesc[] GetTransferUp(UpInfo upInfo)
        {
            // Returns the table descriptors for a kind, or null for any kind without a case. The
            // array order is the order in which GetUpdataData reads the tables by index.
            upTableDesc[] uptd = null;

            string sWhere = string.Empty;
            try
            {
                switch (upInfo)
                {
                    case UpInfo.SaleInfo:
                        // Pending sales are sheet types 11 and 31 that have at least one
                        // pos_detail row. The left join keeps every detail row, so pos_pay does
                        // not narrow the set. At most 100 sheets go in one batch.
                        sWhere = " and  sheet_type in ('11', '31') and  sheet_no in(select  distinct b.sheet_no from pos_detail b left join pos_pay c on c.sheet_no=b.sheet_no  ) limit 0,100";
                        uptd = new upTableDesc[] {
                            new upTableDesc(){ TableName="pos_master",Fields="*",isMaster=true,sWhere=sWhere,FinishOper= FinishType.SheetNo},
                            new upTableDesc(){ TableName="pos_detail",Fields="*",isMaster=false,FinishOper= FinishType.SheetNo},
                            new upTableDesc(){ TableName="pos_pay",Fields="*",isMaster=false,FinishOper= FinishType.SheetNo},
                            new upTableDesc(){ TableName="pos_detailtaste",Fields="*",isMaster=false, FinishOper= FinishType.SheetNo},
                            new upTableDesc(){ TableName="pos_payment",Fields="*",isMaster=false, FinishOper= FinishType.SheetNo}

                        };
                        break;
                    case UpInfo.OpLog:
                        sWhere = "  and 1=1  limit 0,100";
                        // Log rows are keyed by flow_id, which GetUpdataList reads as the sheet
                        // key.
                        uptd = new upTableDesc[] {
                            new upTableDesc(){ TableName="pos_log",Fields="*",isMaster=true,PrimaryKey="flow_id",sWhere=string.Empty,FinishOper= FinishType.DateTime}
                        };
                        break;
                    case UpInfo.Deal:
                        // Only shifts with a non-empty end_date are sent, 10 per batch. pos_deal
                        // and pos_dealflow are both keyed by deal_no.
                        sWhere = " and ifnull(end_date,'')<>''   limit 0,10";
                        uptd = new upTableDesc[] {
                            new upTableDesc(){ TableName="pos_deal",Fields="*",isMaster=true,sWhere=sWhere,FinishOper= FinishType.DateTime,PrimaryKey="deal_no"},
                            new upTableDesc(){ TableName="pos_dealflow",Fields="*",isMaster=false,PrimaryKey="deal_no",FinishOper= FinishType.DateTime}
                        };
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizUpdata), ex);
            }

            return uptd;
        }








        public string[] GetUpdataList(upTableDesc[] tableDescs)
        {
            // Returns the values of the master's PrimaryKey column for the pending rows, as
            // strings. It returns null when there are no descriptors, no master or no rows, or
            // after an exception, which is logged.
            string[] strlist = null;
            try
            {
                if (tableDescs == null)
                {
                    return null;
                }
                // If several descriptors are marked as master, the first one is used.
                upTableDesc utdMaster = tableDescs.ToList().FirstOrDefault(x => x.isMaster == true);
                if (utdMaster == null)
                {
                    return null;
                }
                DataTable dtUplist = dalUp.GetUpdataKeyList(utdMaster, SysPara.softid);
                if (dtUplist == null || dtUplist.Rows.Count == 0)
                {
                    return null;
                }
                string priKey = (utdMaster).PrimaryKey;
                List<string> ulist = new List<string>();
                foreach (DataRow dr in dtUplist.Rows)
                {
                    ulist.Add(dr[priKey].ToStringEx());
                }
                strlist = ulist.ToArray();
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizUpdata), ex);
            }

            return strlist;
        }

        /// <summary>
        /// 挂单数据上传
        /// </summary>
        /// <param name="master"></param>
        /// <param name="details"></param>
        /// <param name="pays"></param>
        /// <param name="tastes"></param>
        /// <param name="isSync"></param>
        /// <returns></returns>
        public Result UpdataGuaDan(pos_master master, List<pos_detail> details, List<pos_pay> pays, List<pos_detailtaste> tastes, bool isSync, List<pos_payment> payments = null)
        {
            // Uploads one sheet as kind GuaSale through UpdataSvr and returns its result.
            // Exceptions are caught and returned in rt with bResult false.
            string updata = string.Empty;
            Result rt = new Result();
            try
            {
                try
                {
                    // Dates are rewritten as yyyy-MM-dd HH:mm:ss. A value Convert.ToDateTime
                    // cannot parse becomes null, while a null value becomes the text of
                    // DateTime.MinValue. The master, detail and pay rows are changed in place;
                    // payments are not.
                    master.oper_date = Convert.ToDateTime(master.oper_date).ToString("yyyy-MM-dd HH:mm:ss");
                }
                catch (Exception)
                {
                    master.oper_date = null;
                }


                foreach (pos_detail itm in details)
                {
                    try
                    {
                        itm.oper_date = Convert.ToDateTime(itm.oper_date).ToString("yyyy-MM-dd HH:mm:ss");
                    }
                    catch (Exception)
                    {
                        itm.oper_date = null;
                    }
                }
                foreach (pos_pay itm in pays)
                {
                    try
                    {
                        itm.oper_date = Convert.ToDateTime(itm.oper_date).ToString("yyyy-MM-dd HH:mm:ss");
                    }
                    catch (Exception)
                    {
                        itm.oper_date = null;
                    }
                }

                // Unlike UpdataSale, the payload here is a single saleUpdata object, not a list.
                saleUpdata vsale = new saleUpdata() { master = master, detail = details, pay = pays, tastes = tastes, payment = payments ,DataClearVerion= SysPara.DataClearVerion };

                updata = JsonHelp.ToString(vsale);
                // The sheet number is quoted to match the form the DAL gets from the batch path.
                rt = UpdataSvr(UpInfo.GuaSale, "'" + master.sheet_no + "'", updata, isSync);
            }
            catch (Exception ex)
            {
                rt.bResult = false;
                rt.errMsg = ex.Message;
                Log.WriteLog(typeof(BizUpdata), ex);
            }
            return rt;
        }

        /// <summary>
        /// 销售数据上传
        /// </summary>
        /// <param name="master"></param>
        /// <param name="details"></param>
        /// <param name="pays"></param>
        /// <param name="tastes"></param>
        /// <param name="isSync"></param>
        /// <returns></returns>
        public Result UpdataSale(pos_master master, List<pos_detail> details, List<pos_pay> pays, List<pos_detailtaste> tastes,
            bool isSync, List<pos_payment> payments = null, List<pos_zksale> zksales = null, List<pos_zkbarcode> zkCodes = null)
        {
            // Uploads one finished sale from objects in memory. Dates are normalized as in
            // UpdataGuaDan, vpay rows are loaded from the database, and the payload is a one-item
            // list, as in the batch path.
            string updata = string.Empty;
            Result rt = new Result();
            try
            {
                try
                {
                    master.oper_date = Convert.ToDateTime(master.oper_date).ToString("yyyy-MM-dd HH:mm:ss");
                }
                catch (Exception)
                {
                    master.oper_date = null;
                }


                foreach (pos_detail itm in details)
                {
                    try
                    {
                        itm.oper_date = Convert.ToDateTime(itm.oper_date).ToString("yyyy-MM-dd HH:mm:ss");
                    }
                    catch (Exception)
                    {
                        itm.oper_date = null;
                    }
                }
                foreach (pos_pay itm in pays)
                {
                    try
                    {
                        itm.oper_date = Convert.ToDateTime(itm.oper_date).ToString("yyyy-MM-dd HH:mm:ss");
                    }
                    catch (Exception)
                    {
                        itm.oper_date = null;
                    }
                }
                List<pos_t_vpay_sheet> vpay = sale.GetVPayInfo(SysPara.softid, master.sheet_no, "11");

                List<saleUpdata> lstSale = new List<saleUpdata>();
                lstSale.Add(new saleUpdata() { master = master, detail = details, pay = pays, tastes = tastes, payment = payments, zksales = zksales, vpay = vpay, zkCodes = zkCodes });

                updata = JsonHelp.ToString(lstSale);

                // A sale is routed to the member server if vip_no is not blank, or if a payment
                // has pay_way 101 or 102, or pay_way 200 with a card_no that does not start with
                // ZD. A null card_no on a 200 payment throws, and the error is returned in rt.
                bool isVipSale = false;
                if (!String.IsNullOrWhiteSpace(master.vip_no))
                {
                    isVipSale = true;
                }
                else
                {
                    foreach (pos_pay itm in pays)
                    {
                        if ((itm.pay_way == "200" && !itm.card_no.StartsWith("ZD")) || itm.pay_way == "101" || itm.pay_way == "102")
                        {
                            isVipSale = true;
                            break;
                        }
                    }
                }
                if (isVipSale)
                {
                    // Without the matching network flag, nothing is sent and rt carries only an
                    // error message.
                    if (SysPara.VipNet)
                        rt = UpdataVipSvr(UpInfo.SaleInfo, "'" + master.sheet_no + "'", updata, isSync);
                    else
                        rt.errMsg = "会员网络未连接，请勿使用会员相关操作！";
                }
                else
                {
                    if (SysPara.Net)
                        rt = UpdataSvr(UpInfo.SaleInfo, "'" + master.sheet_no + "'", updata, isSync);
                    else
                        rt.errMsg = "网络未连接！，请勿使用会员相关操作！";
                }
            }
            catch (Exception ex)
            {
                rt.bResult = false;
                rt.errMsg = ex.Message;
                Log.WriteLog(typeof(BizUpdata), ex);
            }
            return rt;
        }

        /// <param name="deal"></param>
        public void UpdataDeal(pos_deal deal, List<pos_dealflow> flows)
        {
            // Sends one deal with its flows only when SysPara.Net is set. isSync is always true,
            // so the deal is moved to backup on success; the result is not returned.
            string updata = string.Empty;
            string deal_no = 21.ToStringEx();

            if (SysPara.Net)
            {
                dealUpdata dealdata = new dealUpdata();
                dealdata.deals = new List<pos_deal>();
                dealdata.deals.Add(deal);
                dealdata.flows = flows;
                dealdata.DataClearVerion = SysPara.DataClearVerion;
                updata = JsonHelp.ToString(dealdata);
                UpdataSvr(UpInfo.Deal, "'" + deal.deal_no + "'", updata, true);
            }
        }

        public static BizUpdata Instance
        {
            // Created on first access without locking and reused afterwards.
            get
            {
                if (bizUpdata == null)
                    bizUpdata = new BizUpdata();
                return bizUpdata;
            }
        }

        #region 农贸



        /// <summary>
        /// 销售数据上传
        /// </summary>
        /// <param name="master"></param>
        /// <param name="details"></param>
        /// <param name="pays"></param>
        /// <param name="poison"></param>
        /// <param name="isSync"></param>
        /// <returns></returns>
        public Result UpdataSaleFarm(pos_master master, List<pos_detail> details, List<pos_pay> pays, pos_poison poison, bool isSync,
            List<pos_payment> payments = null, List<pos_zkbarcode> zkCodes = null)
        {
            // Uploads one sale together with its pos_poison record through UpdataSvr.
            string updata = string.Empty;
            Result rt = new Result();
            try
            {
                string deal_no = 21.ToStringEx();

                // Nothing is sent when SysPara.Net is off or sheet_type equals 21, and the
                // untouched new Result() is returned.
                if (SysPara.Net && master.sheet_type != deal_no)
                {
                    List<saleUpdata> lstSale = new List<saleUpdata>();

                    lstSale.Add(new saleUpdata() { master = master, detail = details, pay = pays, poison = poison, payment = payments, zkCodes = zkCodes, DataClearVerion = SysPara.DataClearVerion });

                    updata = JsonHelp.ToString(lstSale);
                    rt = UpdataSvr(UpInfo.SaleInfo, "'" + master.sheet_no + "'", updata, isSync);
                }
            }
            catch (Exception ex)
            {
                rt.bResult = false;
                rt.errMsg = ex.Message;
                Log.WriteLog(typeof(BizUpdata), ex);
            }
            return rt;
        }




        /// <summary>
        /// 销售销售图片
        /// </summary>
        public Result UpdataSalePicFarm()
        {
            // Zips every file in the IDPic folder for this softid and BranchNo and sends the zip
            // bytes in a DownDataReult through UpdataFarmPic; the zip file itself is deleted
            // either way. A missing or empty folder returns the new Result() unchanged.
            Result rt = new Result();
            try
            {
                // softid, operator id and the current UTC file time give each zip a unique name.
                string softidAndBranchNo = SysPara.softid.ToString()+SysPara.operId+DateTime.Now.ToFileTimeUtc(); ;
                string appPath = Application.StartupPath;
                string scrPath = string.Empty;              
                // The source folder lies under the startup path as
                // file/Images/softid/BranchNo/IDPic.
                scrPath = Path.Combine(appPath, "file", "Images", SysPara.softid.ToStringEx(), SysPara.BranchNo, "IDPic");
                if (Directory.Exists(scrPath))
                {
                    DirectoryInfo directorInfo = new System.IO.DirectoryInfo(scrPath);
                    FileInfo[] files = directorInfo.GetFiles();
                    if (files != null && files.Count() > 0)
                    {
                        string zipPath = Path.Combine(appPath, softidAndBranchNo + ".zip");
                        // The third argument is the bin folder next to the executable, passed
                        // through to Zip.CompressDirectory.
                        Zip.CompressDirectory(scrPath, zipPath, Path.Combine(appPath, "bin"), "ZIP_PASSWORD_PLACEHOLDER");
                        if (File.Exists(zipPath))
                        {
                            // FileToByte returns null on a read error, and that null is then
                            // serialized as bData.
                            byte[] Content = FileToByte(zipPath);                           
                            string md5str = string.Empty;
                            string sResult = string.Empty;
                            DownDataReult dataModel = new DownDataReult();
                            dataModel.bData = Content;
                            sResult = JsonHelp.ToString(dataModel);
                            sResult = IOEDString.Request(sResult, SysPara.Key.Substring(0, 8));
                            md5str = HashEncode.GetMD5(sResult);
                            rt = PosProxy.UpdataFarmPic(sResult, md5str);
                            // The photos are deleted only after the server accepts them. On
                            // failure the zip is removed and the photos stay to be sent next time.
                            if (rt.bResult)
                            {
                                File.Delete(zipPath);
                                // DeleFile rethrows, so a failed delete lands in the catch below
                                // and rt becomes a failure carrying the exception message.
                                DeleFile(scrPath);
                            }
                            else
                            {
                                File.Delete(zipPath);
                                Log.WriteDebug(rt.errMsg);
                            }
                            return rt;
                        }
                    }

                }


            }
            catch (Exception ex)
            {
                rt.bResult = false;
                rt.errMsg = ex.Message;
                Log.WriteLog(typeof(BizUpdata), ex);
            }
            return rt;
        }

        /// <summary>    
        /// 文件转换为字节   
        ///  </summary>   
        /// <param name="filePath">文件路径</param>
        /// <returns>字节流</returns>
        public static byte[] FileToByte(string filePath)
        {
            // Reads the whole file in one call and returns null, after logging, when the file
            // cannot be opened or read. FileShare.Read lets other readers open the file at the
            // same time.
            byte[] fileStream = null;
            try
            {
                using (FileStream fs = new FileStream(filePath, System.IO.FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    using (BinaryReader binaryReader = new BinaryReader(fs))
                    {
                        // The long length is cast to int, so a length over int.MaxValue turns into
                        // a negative count, ReadBytes throws, and null is returned.
                        byte[] by = binaryReader.ReadBytes((int)fs.Length);
                        binaryReader.Close();
                        fs.Close();
                        fileStream = by;
                        return fileStream;
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizUpdata), ex);
            }

            return fileStream;

        }

        /// <summary>    
        /// 删除指定目录及其子目录的所有文件   
        ///  </summary>   
        /// <param name="srcPath">指定目录的绝对路径</param>
        /// <returns></returns>
        private void DeleFile(string srcPath)
        {
            // Empties the folder: subfolders are deleted with all their contents and files are
            // deleted one by one, but srcPath itself remains.
            try
            {
                DirectoryInfo dir = new DirectoryInfo(srcPath);
                FileSystemInfo[] fileinfo = dir.GetFileSystemInfos();
                foreach (FileSystemInfo fsi in fileinfo)
                {
                    if (fsi is DirectoryInfo)                  
                    {
                        DirectoryInfo d = new DirectoryInfo(fsi.FullName);
                        d.Delete(true);
                    }                    
                    else 
                    {
                        File.Delete(fsi.FullName);
                    } 
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizUpdata), ex.Message);
                // The error is logged by its message and rethrown, so the caller decides what a
                // failed delete means.
                throw;
            }
        }

        #endregion

        /// <summary>
        /// 数据上传
        /// </summary>
        /// <param name="master"></param>
        /// <param name="details"></param>
        /// <param name="pays"></param>
        /// <returns></returns>
        public Result UpdataSaleOrder(pos_master_order master, List<pos_detail_order> details, List<pos_pay_order> pays)
        {
            // Uploads one order sheet as kind SaleOrder through UpdataPosSale. It builds its own
            // envelope without DataClearVerion, does not check ServerDataClear, and moves nothing
            // to backup.
            string updata = string.Empty;
            Result rt = new Result();
            try
            {
                string deal_no = 21.ToStringEx();

                // Nothing is sent when SysPara.Net is off or sheet_type equals 21, and the new
                // Result() is returned.
                if (SysPara.Net && master.sheet_type != deal_no)
                {
                    List<saleOrderUpdata> lstSale = new List<saleOrderUpdata>();

                    lstSale.Add(new saleOrderUpdata() { master = master, detail = details, pay = pays });
                    updata = JsonHelp.ToString(lstSale);
                    string md5str = string.Empty;
                    string sResult = string.Empty;

                    PosUpDataParam updataModel = new PosUpDataParam();
                    updataModel.softId = SysPara.softid.ToStringEx();
                    updataModel.upInfo = UpInfo.SaleOrder.ToStringEx();
                    updataModel.userID = SysPara.operId;
                    updataModel.updata = updata;
                    sResult = JsonHelp.ToString(updataModel);
                    sResult = IOEDString.Request(sResult, SysPara.Key.Substring(0, 8));
                    md5str = HashEncode.GetMD5(sResult);
                    rt = PosProxy.UpdataPosSale(sResult, md5str);
                    if (!rt.bResult)
                    {
                        Log.WriteDebug(rt.errMsg);
                    }

                    return rt;
                }
            }
            catch (Exception ex)
            {
                rt.bResult = false;
                rt.errMsg = ex.Message;
                Log.WriteLog(typeof(BizUpdata), ex);
            }
            return rt;
        }

        /// <summary>
        /// 数据上传
        /// </summary>
        /// <param name="ycdatas"></param>
        /// <param name="sheetNo"></param>
        /// <returns></returns>
        public Result UpdataYCData(List<pos_ycdata> ycdatas,string sheetNo)
        {
            // Sends pos_ycdata rows as kind Abnormity through PosProxy.Updata whatever WCFUPdate
            // says. On success it moves sheetNo to backup with one call on a new DalUpdata.
            string updata = string.Empty;
            Result rt = new Result();
            try
            {
                if (SysPara.Net)
                {
                    List<posYCData> lstSale = new List<posYCData>();

                    lstSale.Add(new posYCData() { ycDatas = ycdatas });
                    updata = JsonHelp.ToString(lstSale);
                    string md5str = string.Empty;
                    string sResult = string.Empty;
                    PosUpDataParam updataModel = new PosUpDataParam();
                    updataModel.softId = SysPara.softid.ToStringEx();
                    updataModel.upInfo = UpInfo.Abnormity.ToStringEx();
                    updataModel.userID = SysPara.operId;
                    updataModel.updata = updata;
                    sResult = JsonHelp.ToString(updataModel);
                    sResult = IOEDString.Request(sResult, SysPara.Key.Substring(0, 8));
                    md5str = HashEncode.GetMD5(sResult);
                    rt = PosProxy.Updata(sResult, md5str);
                    if (!rt.bResult)
                    {
                        Log.WriteDebug(rt.errMsg);
                    }
                    else
                    {
                        DalUpdata dalupdata = new DalUpdata();
                        // sheetNo is passed on as the caller gave it, without the quotes the other
                        // methods add.
                        dalupdata.CopyTobak(UpInfo.Abnormity,SysPara.softid,sheetNo);
                    }


                    return rt;
                }
            }
            catch (Exception ex)
            {
                rt.bResult = false;
                rt.errMsg = ex.Message;
                Log.WriteLog(typeof(BizUpdata), ex);
            }
            return rt;


         
        }

        /// <summary>
        /// 会员套卡销售上传: the sale, its count cards and payments go to the member server in one
        /// payload, as member sales do in UpdataSale.
        /// </summary>
        public Result UpdataTKSale(vip_tksale tksale, List<vip_tksale_ck> details, List<vip_tkpay> pays)
        {
            // isSync is false, so UpdataVipSvr does not move the sheet to backup after a
            // successful upload; only its data-clear branches do.
            Result rt = new Result();
            try
            {
                // An anonymous object is serialized, so its property names master, detail, pay and
                // DataClearVerion become the JSON keys.
                string updata = JsonHelp.ToString(new { master = tksale, detail = details, pay = pays, DataClearVerion = SysPara.DataClearVerion });
                if (SysPara.VipNet)
                    rt = UpdataVipSvr(UpInfo.VipTKSale, "'" + tksale.sheet_no + "'", updata, false);
                else
                    rt.errMsg = "会员网络未连接，请勿使用会员相关操作！";
            }
            catch (Exception ex)
            {
                rt.bResult = false;
                rt.errMsg = ex.Message;
                Log.WriteLog(typeof(BizUpdata), ex);
            }
            return rt;
        }

        /// <summary>
        /// 会员次卡销售上传: the sale and its payments go to the member server in one payload.
        /// </summary>
        public Result UpdataCKSale(vip_ck_sale cksale, List<vip_ck_pay> pays)
        {
            // As with the count-card sale, isSync is false and the sheet reaches backup only
            // through UpdataVipSvr's data-clear branches.
            Result rt = new Result();
            try
            {
                // The anonymous object's property names master, pay and DataClearVerion become the
                // JSON keys.
                string updata = JsonHelp.ToString(new { master = cksale, pay = pays, DataClearVerion = SysPara.DataClearVerion });
                if (SysPara.VipNet)
                    rt = UpdataVipSvr(UpInfo.VipCKSale, "'" + cksale.sheet_no + "'", updata, false);
                else
                    rt.errMsg = "会员网络未连接，请勿使用会员相关操作！";
            }
            catch (Exception ex)
            {
                rt.bResult = false;
                rt.errMsg = ex.Message;
                Log.WriteLog(typeof(BizUpdata), ex);
            }
            return rt;
        }
    }
}
