/*
 * Defines data holders for pack price rows and for signed request and response envelopes, plus a
 * static store of keyboard shortcuts. ShutData keeps its shortcuts in one shared static list
 * backed by a JSON file under the application path. LoadShut reads that file and falls back to
 * DefaultShut when the file is missing, parses to nothing, or cannot be read; it also appends
 * known entries that an older file lacks. SaveShut writes the list back. ReSource clears the list
 * and deletes the file before reloading, so the defaults come back. DefaultShut only appends, so
 * it expects to be given an empty list.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace MILELOR.Cloud.POS.Model
{
    #region 货品价格表

    /// <summary>
    /// One price row holding a sale price and three VIP price levels. Every price is a nullable
    /// decimal, so a price that was never set stays null instead of reading as zero.
    /// </summary>
    public class spec_packdetail
    {

        private int _softid;
        private int _master_id;
        private int _item_id;
        /// <summary>
        /// Defaults to 1 rather than null, so a row created without a quantity reads as quantity 1.
        /// Code that means "no quantity" has to assign null explicitly.
        /// </summary>
        private decimal? _item_qty = 1.00000000m;
        private decimal? _sale_prc;
        private decimal? _vip_prc;
        private decimal? _vip_prc2;
        private decimal? _vip_prc3;
        private DateTime? _last_date;
        private int? _last_change = 0;
        private int _sheet_sort;

        public int softid
        {
            get
            {
                return this._softid;
            }
            set
            {
                this._softid = value;
            }
        }
        public int master_id
        {
            get
            {
                return this._master_id;
            }
            set
            {
                this._master_id = value;
            }
        }
        public int item_id
        {
            get
            {
                return this._item_id;
            }
            set
            {
                this._item_id = value;
            }
        }
        public decimal? item_qty
        {
            get
            {
                return this._item_qty;
            }
            set
            {
                this._item_qty = value;
            }
        }
        public decimal? sale_prc
        {
            get
            {
                return this._sale_prc;
            }
            set
            {
                this._sale_prc = value;
            }
        }
        public decimal? vip_prc
        {
            get
            {
                return this._vip_prc;
            }
            set
            {
                this._vip_prc = value;
            }
        }
        public decimal? vip_prc2
        {
            get
            {
                return this._vip_prc2;
            }
            set
            {
                this._vip_prc2 = value;
            }
        }
        public decimal? vip_prc3
        {
            get
            {
                return this._vip_prc3;
            }
            set
            {
                this._vip_prc3 = value;
            }
        }
        public int sheet_sort
        {
            get
            {
                return this._sheet_sort;
            }
            set
            {
                this._sheet_sort = value;
            }
        }
    }
    #endregion

    #region 扫呗支付
    /// <summary>
    /// A pure property bag with no behavior. What the integer status values mean is decided by the
    /// code that fills it, not here.
    /// </summary>
    public class SQBQRStatus
    {
        public string external_user_id { get; set; }
        public int status { get; set; }
        public string cash_register_name { get; set; }
        public string fail_message { get; set; }
        public string terminal_key { get; set; }
        public string terminal_sn { get; set; }
        public string device_id { get; set; }
        public string store_name { get; set; }
        public string external_merchant_id { get; set; }
    }
    /// <summary>
    /// Outgoing envelope. biz_content is typed object so any payload type can be attached. sign,
    /// sign_type and timestamp sit beside the payload rather than inside it.
    /// </summary>
    public class SQBRequst
    {
        public string sign { get; set; }
        public string app_id { get; set; }
        public object biz_content { get; set; }
        public string sign_type { get; set; }
        public string timestamp { get; set; }
    }
    /// <summary>
    /// Outer reply layer: code and msg describe the call as a whole, and data holds the inner
    /// SQBResponse. That inner biz_response is also untyped, so callers must convert it to the
    /// shape they expect.
    /// </summary>
    public class SQBResponsePub
    {
        public string code { get; set; }
        public string msg { get; set; }
        public SQBResponse data { get; set; }
    }
    public class SQBResponse
    {
        public object biz_response { get; set; }
        public string sign { get; set; }
        public string sign_type { get; set; }
        public string timestamp { get; set; }
    }
    #endregion

    #region 快捷键

    /// <summary>
    /// All members are static, so the shortcut list is one process-wide instance that every caller
    /// shares and changes.
    /// </summary>
    public static class ShutData
    {
        /// <summary>
        /// Starts as an empty list rather than null. LoadShut replaces it wholesale after parsing,
        /// so a reference taken before a load keeps pointing at the old list.
        /// </summary>
        public static List<ShutItem> ShutLst { get; set; } = new List<ShutItem>();
        /// <summary>
        /// Recomputed on every access from Xml.AppPath, so reads and writes always target the path
        /// that property reports at that moment.
        /// </summary>
        public static string ShutFile
        {
            get
            {
                return System.IO.Path.Combine(MILELOR.Utility.Xml.AppPath, "shut.json");
            }
        }
        /// <summary>
        /// Missing file gives the defaults. A file that parses to null or to an empty list also
        /// gives the defaults. Otherwise the parsed list is kept and six known Use names are
        /// checked and appended if absent, so a file saved with fewer entries gains them.
        /// </summary>
        public static void LoadShut()
        {
            try
            {
                if (System.IO.File.Exists(ShutFile))
                {
                    ShutLst = MILELOR.Utility.JsonHelp.ToObject<List<ShutItem>>(System.IO.File.ReadAllText(ShutFile));
                    // If the parse yields null, replacing it with a new list keeps the Count check
                    // below from throwing.
                    if (ShutLst == null)
                        ShutLst = new List<ShutItem>();
                    if (ShutLst.Count == 0)
                    {
                        DefaultShut();
                    }
                    else
                    {
                        // Entries are matched by Use alone. An existing entry with the same Use
                        // but a different key is kept exactly as stored.
                        if (ShutLst.Find(p=>p.Use== "vipFice")==null)
                        {
                            // Each of these first three additions is saved straight away, so the
                            // file gains the entry during this load.
                            ShutLst.Add(new ShutItem() { Use = "vipFice", Descriotion = "刷脸会员", KeyValue = 0x55, KeyCode = "U", Ctrl = true });
                            SaveShut();
                        }
                        if (ShutLst.Find(p => p.Use == "BuyInbound") == null)
                        {
                            ShutLst.Add(new ShutItem() { Use = "BuyInbound", Descriotion = "采购入库", KeyValue = 0x45, KeyCode = "E", Ctrl = true });
                            SaveShut();
                        }
                        if (ShutLst.Find(p => p.Use == "BuyOutbound") == null)
                        {
                            ShutLst.Add(new ShutItem() { Use = "BuyOutbound", Descriotion = "采购退货", KeyValue = 0x46, KeyCode = "F", Ctrl = true });
                            SaveShut();
                        }
                        // These last three are appended only in memory. They reach the file on the
                        // next SaveShut call.
                        if (ShutLst.Find(p => p.Use == "VPayOrder") == null)
                        {
                            ShutLst.Add(new ShutItem() { Use = "VPayOrder", Descriotion = "威支付查询", KeyValue = 0x47, KeyCode = "G", Ctrl = true });
                        }
                        if (ShutLst.Find(p => p.Use == "PrintZKM") == null)
                        {
                            ShutLst.Add(new ShutItem() { Use = "PrintZKM", Descriotion = "折扣码打印", KeyValue = 0x48, KeyCode = "H", Ctrl = true });
                        }
                        if (ShutLst.Find(p => p.Use == "DayReport") == null)
                        {
                            ShutLst.Add(new ShutItem() { Use = "DayReport", Descriotion = "日报打印", KeyValue = 0x49, KeyCode = "I", Ctrl = true });
                        }


                    }
                }
                else
                {
                    // This branch does not save, so the defaults exist only in memory until
                    // SaveShut writes them.
                    DefaultShut();
                }
            }
            catch (Exception er)
            {
                // Any read or parse failure is logged and not rethrown. ShutLst keeps whatever it
                // held at the point of failure, or falls back to the defaults if that is empty.
                MILELOR.Utility.Log.WriteLog(typeof(ShutData), er);
                if (ShutLst == null || ShutLst.Count == 0)
                {
                    ShutLst = new List<ShutItem>();
                    DefaultShut();
                }
            }
        }

        /// <summary>
        /// Appends every default entry to the current list without clearing it first. Calling it on
        /// a list that already has entries would give two entries with the same Use, so it expects
        /// an empty list.
        /// </summary>
        public static void DefaultShut()
        {
            if (ShutLst == null)
                ShutLst = new List<ShutItem>();
            // Entries with neither Ctrl nor Alt set are plain keys. One action can have two keys:
            // DelItem and DelItem1 both delete. One label can come from two key values: SubNum
            // uses 109 and SubNum1 uses 189, and both show "-".
            ShutLst.Add(new ShutItem() { Use = "AddNum", Descriotion = "增加数量", KeyValue = 107, KeyCode = "+" });
            ShutLst.Add(new ShutItem() { Use = "SubNum", Descriotion = "减少数量", KeyValue = 109, KeyCode = "-" });
            ShutLst.Add(new ShutItem() { Use = "SubNum1", Descriotion = "减少数量", KeyValue = 189, KeyCode = "-" });
            ShutLst.Add(new ShutItem() { Use = "Helper", Descriotion = "帮助", KeyValue = 112, KeyCode = "F1" });
            ShutLst.Add(new ShutItem() { Use = "ChangeNum", Descriotion = "修改数量", KeyValue = 113, KeyCode = "F2" });
            ShutLst.Add(new ShutItem() { Use = "DelItem", Descriotion = "删除商品", KeyValue = 114, KeyCode = "F3" });
            ShutLst.Add(new ShutItem() { Use = "DelItem1", Descriotion = "删除商品", KeyValue = 0x2E, KeyCode = "Delete" });
            ShutLst.Add(new ShutItem() { Use = "Discount", Descriotion = "单品折扣", KeyValue = 115, KeyCode = "F4" });
            ShutLst.Add(new ShutItem() { Use = "ChangePrc", Descriotion = "商品改价", KeyValue = 116, KeyCode = "F5" });
            ShutLst.Add(new ShutItem() { Use = "SaveSale", Descriotion = "挂单取单", KeyValue = 117, KeyCode = "F6" });
            ShutLst.Add(new ShutItem() { Use = "Vip", Descriotion = "会员", KeyValue = 118, KeyCode = "F7" });
            ShutLst.Add(new ShutItem() { Use = "More", Descriotion = "更多", KeyValue = 119, KeyCode = "F8" });
            ShutLst.Add(new ShutItem() { Use = "Give", Descriotion = "赠送", KeyValue = 120, KeyCode = "F9" });
            ShutLst.Add(new ShutItem() { Use = "SaleMan", Descriotion = "营业员", KeyValue = 121, KeyCode = "F10" });
            ShutLst.Add(new ShutItem() { Use = "QueryType", Descriotion = "精准模糊查询切换", KeyValue = 122, KeyCode = "F11" });
            ShutLst.Add(new ShutItem() { Use = "IsPrint", Descriotion = "是否开启打印", KeyValue = 123, KeyCode = "F12" });
            ShutLst.Add(new ShutItem() { Use = "Up", Descriotion = "向上", KeyValue = 38, KeyCode = "Up" });
            ShutLst.Add(new ShutItem() { Use = "Down", Descriotion = "向下", KeyValue = 40, KeyCode = "Down" });
            ShutLst.Add(new ShutItem() { Use = "Tab", Descriotion = "Tab", KeyValue = 9, KeyCode = "Tab" });

            // The Alt letters A to Z run in order here. Each KeyValue is 0x41 plus the letter's
            // offset; for example, "E" is 0x41 + 4 = 0x45, and "Z" is 0x41 + 25 = 0x5A.
            ShutLst.Add(new ShutItem() { Use = "ChangeGoods", Descriotion = "换购商品", KeyValue = 0x41, KeyCode = "A", Alt = true });
            ShutLst.Add(new ShutItem() { Use = "VipStorOut", Descriotion = "商品取货", KeyValue = 0x42, KeyCode = "B", Alt = true });
            ShutLst.Add(new ShutItem() { Use = "PanDian", Descriotion = "盘点机上传或下发", KeyValue = 0x43, KeyCode = "C", Alt = true });
            ShutLst.Add(new ShutItem() { Use = "DownData", Descriotion = "下载数据", KeyValue = 0x44, KeyCode = "D", Alt = true });
            ShutLst.Add(new ShutItem() { Use = "Barcode", Descriotion = "条码设计打印", KeyValue = 0x45, KeyCode = "E", Alt = true });
            ShutLst.Add(new ShutItem() { Use = "LabelCode", Descriotion = "标签设计打印", KeyValue = 0x46, KeyCode = "F", Alt = true });
            ShutLst.Add(new ShutItem() { Use = "BarcodeScale", Descriotion = "条码标签秤设置", KeyValue = 0x47, KeyCode = "G", Alt = true });
            ShutLst.Add(new ShutItem() { Use = "Setup", Descriotion = "参数设置", KeyValue = 0x48, KeyCode = "H", Alt = true });
            ShutLst.Add(new ShutItem() { Use = "ItemInfo", Descriotion = "查看商品", KeyValue = 0x49, KeyCode = "I", Alt = true });
            ShutLst.Add(new ShutItem() { Use = "DealOff", Descriotion = "交班查询", KeyValue = 0x4A, KeyCode = "J", Alt = true });
            ShutLst.Add(new ShutItem() { Use = "ScoeExchange", Descriotion = "积分兑换", KeyValue = 0x4B, KeyCode = "K", Alt = true });
            ShutLst.Add(new ShutItem() { Use = "Lock", Descriotion = "锁屏", KeyValue = 0x4C, KeyCode = "L", Alt = true });
            ShutLst.Add(new ShutItem() { Use = "ReturnGoods", Descriotion = "按单退货", KeyValue = 0x4D, KeyCode = "M", Alt = true });
            ShutLst.Add(new ShutItem() { Use = "DealNow", Descriotion = "当班交班", KeyValue = 0x4E, KeyCode = "N", Alt = true });
            ShutLst.Add(new ShutItem() { Use = "VipStorIns", Descriotion = "商品暂存", KeyValue = 0x4F, KeyCode = "O", Alt = true });
            ShutLst.Add(new ShutItem() { Use = "OpenMgr", Descriotion = "进入后台", KeyValue = 0x50, KeyCode = "P", Alt = true });
            ShutLst.Add(new ShutItem() { Use = "Sale", Descriotion = "销售查询", KeyValue = 0x51, KeyCode = "Q", Alt = true });
            ShutLst.Add(new ShutItem() { Use = "ReSale", Descriotion = "重开单", KeyValue = 0x52, KeyCode = "R", Alt = true });
            ShutLst.Add(new ShutItem() { Use = "Return", Descriotion = "商品退货", KeyValue = 0x53, KeyCode = "S", Alt = true });
            ShutLst.Add(new ShutItem() { Use = "Stock", Descriotion = "库存查询", KeyValue = 0x54, KeyCode = "T", Alt = true });
            ShutLst.Add(new ShutItem() { Use = "UpData", Descriotion = "上传数据", KeyValue = 0x55, KeyCode = "U", Alt = true });
            ShutLst.Add(new ShutItem() { Use = "VipQuery", Descriotion = "会员查询", KeyValue = 0x56, KeyCode = "V", Alt = true });
            ShutLst.Add(new ShutItem() { Use = "ShopOrder", Descriotion = "商城订单", KeyValue = 0x57, KeyCode = "W", Alt = true });
            ShutLst.Add(new ShutItem() { Use = "OpenMoneyBox", Descriotion = "开钱箱", KeyValue = 0x58, KeyCode = "X", Alt = true });
            ShutLst.Add(new ShutItem() { Use = "SaleManY", Descriotion = "营业员", KeyValue = 0x59, KeyCode = "Y", Alt = true });
            ShutLst.Add(new ShutItem() { Use = "ItemDetail", Descriotion = "商品详情", KeyValue = 0x5A, KeyCode = "Z", Alt = true });
            ShutLst.Add(new ShutItem() { Use = "OrderGoods", Descriotion = "订货", KeyValue = 0x21, KeyCode = "PageUp", Alt = true });
            ShutLst.Add(new ShutItem() { Use = "PickUpGoods", Descriotion = "取货", KeyValue = 0x22, KeyCode = "PageDown", Alt = true });
            ShutLst.Add(new ShutItem() { Use = "ChangePrice", Descriotion = "商品调价", KeyValue = 191, KeyCode = "/", Alt = true });

            // Pay shares KeyValue 191 and the "/" label with ChangePrice above; only ChangePrice's
            // Alt flag tells them apart. DealDown below also shows "/", but with KeyValue 111 and
            // Ctrl.
            ShutLst.Add(new ShutItem() { Use = "Pay", Descriotion = "支付", KeyValue = 191, KeyCode = "/" });
            ShutLst.Add(new ShutItem() { Use = "Token", Descriotion = "礼券发行", KeyValue = 0x41, KeyCode = "A", Ctrl = true });
            ShutLst.Add(new ShutItem() { Use = "AddReMark", Descriotion = "整单备注", KeyValue = 77, KeyCode = "M", Ctrl = true });
            ShutLst.Add(new ShutItem() { Use = "NewGoods", Descriotion = "新建商品", KeyValue = 45, KeyCode = "Insert", Alt = true });
            ShutLst.Add(new ShutItem() { Use = "vipFice", Descriotion = "刷脸会员", KeyValue = 0x55, KeyCode = "U", Ctrl = true });
            ShutLst.Add(new ShutItem() { Use = "NetControl", Descriotion = "联断网模式", KeyValue = 78, KeyCode = "N", Ctrl = true });
            ShutLst.Add(new ShutItem() { Use = "AddItemReMark", Descriotion = "单品备注", KeyValue = 66, KeyCode = "B", Ctrl = true });
            ShutLst.Add(new ShutItem() { Use = "InputVipNo", Descriotion = "储值卡支付", KeyValue = 0x59, KeyCode = "Y", Ctrl = true });
            ShutLst.Add(new ShutItem() { Use = "Close", Descriotion = "返回", KeyValue = 27, KeyCode = "Esc" });
            ShutLst.Add(new ShutItem() { Use = "ZoreCodeItem", Descriotion = "无码商品", KeyValue = 0x4F, KeyCode = "O", Ctrl = true });
            ShutLst.Add(new ShutItem() { Use = "VipInfoDalneNia", Descriotion = "[我店]会员", KeyValue = 0x44, KeyCode = "D", Ctrl = true });
            ShutLst.Add(new ShutItem() { Use = "SFVip", Descriotion = "三方会员平台", KeyValue = 81, KeyCode = "Q", Ctrl = true });
            ShutLst.Add(new ShutItem() { Use = "BSFunc", Descriotion = "打开后台业务", KeyValue = 0x57, KeyCode = "W", Ctrl = true });
            ShutLst.Add(new ShutItem() { Use = "PrintInvoinceQrCode", Descriotion = "打印发票二维码", KeyValue = 82, KeyCode = "R", Ctrl = true });
            ShutLst.Add(new ShutItem() { Use = "ChangeWin", Descriotion = "改变窗口大小", KeyValue = 36, KeyCode = "Home", Ctrl = true });
            ShutLst.Add(new ShutItem() { Use = "PYM", Descriotion = "拼音码", KeyValue = 80, KeyCode = "P", Ctrl = true });
            ShutLst.Add(new ShutItem() { Use = "DealDown", Descriotion = "远程交班", KeyValue = 111, KeyCode = "/", Ctrl = true });

            // vipFice, BuyInbound, BuyOutbound, VPayOrder, PrintZKM and DayReport use the same
            // Use, key and Ctrl flag as the entries LoadShut appends to older files. A fresh
            // default list and an upgraded one therefore agree on these six.
            ShutLst.Add(new ShutItem() { Use = "BuyInbound", Descriotion = "采购入库", KeyValue = 0x45, KeyCode = "E", Ctrl = true });
            ShutLst.Add(new ShutItem() { Use = "BuyOutbound", Descriotion = "采购退货", KeyValue = 0x46, KeyCode = "F", Ctrl = true });

            ShutLst.Add(new ShutItem() { Use = "VPayOrder", Descriotion = "威支付查询", KeyValue = 0x47, KeyCode = "G", Ctrl = true });
            ShutLst.Add(new ShutItem() { Use = "PrintZKM", Descriotion = "折扣码打印", KeyValue = 0x48, KeyCode = "H", Ctrl = true });
            ShutLst.Add(new ShutItem() { Use = "DayReport", Descriotion = "日报打印", KeyValue = 0x49, KeyCode = "I", Ctrl = true });



        }

        /// <summary>
        /// Clears the shared list in place, so other holders of the same reference see it empty. It
        /// then deletes the file; File.Delete does not throw when the file is already absent, and
        /// other delete errors are ignored. With the file gone, LoadShut takes the missing-file
        /// branch and rebuilds the defaults. If the delete failed, LoadShut reads the old file
        /// again instead.
        /// </summary>
        public static void ReSource()//重置
        {
            if (ShutLst == null)
                ShutLst = new List<ShutItem>();
            ShutLst.Clear();
            try
            {
                System.IO.File.Delete(ShutFile);
            }
            catch { }
            LoadShut();
        }

        /// <summary>
        /// Serializes the whole list and overwrites the file. A null or empty list is first filled
        /// with the defaults, so this method never writes an empty list.
        /// </summary>
        public static void SaveShut()
        {
            try
            {
                if (ShutLst == null)
                    ShutLst = new List<ShutItem>();
                if (ShutLst.Count == 0)
                {
                    DefaultShut();
                }
                string jsonText = MILELOR.Utility.JsonHelp.ToString(ShutLst);
                System.IO.File.WriteAllText(ShutFile, jsonText);

            }
            catch (Exception er)
            {
                // Write errors are logged and not rethrown. The call returns normally either way,
                // and the in-memory list keeps its contents.
                MILELOR.Utility.Log.WriteLog(typeof(ShutData), er);
            }
        }
    }
    #endregion



}
