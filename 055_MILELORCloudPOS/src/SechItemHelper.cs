using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.Model;
using MILELOR.Utility;

namespace MILELOR.Cloud.POS
{
    /// <summary>
    /// The scale-label settings of the weighing edition's sale screens, written from its callers
    /// (055 FrmMain, FrmMain2): the weight and count label prefixes, the label format and the
    /// amount and quantity decimals, read from the settings the retail sale screen reads for the
    /// same labels (064 FrmMain2.SechItem: elescalageStart, default 22; elenumStart, 25; elebarCodeType,
    /// 02; elescalageAmt; elescalageQty). SechItemParam is the search parameter the screens fill
    /// with a key and search with; Reload reads the settings again (after each sale).
    /// </summary>
    public class SechItemHelper
    {
        private static SechItemHelper _instance;

        public static SechItemHelper Instance
        {
            get
            {
                if (_instance == null) _instance = new SechItemHelper();
                return _instance;
            }
        }

        public ScaleSet scaleSet { get; private set; }

        public bi_itemparam SechItemParam { get; private set; }

        private SechItemHelper()
        {
            Reload();
        }

        public void Reload()
        {
            ScaleSet set = new ScaleSet();
            set.weightStart = BizSystem.GetValue(SysIds.elescalageStart, false);
            set.numStart = BizSystem.GetValue(SysIds.elenumStart, false);
            set.barcodeType = BizSystem.GetValue(SysIds.elebarCodeType, false);
            set.amtPrecision = Utils.ToIntEx(BizSystem.GetValue(SysIds.elescalageAmt, false));
            set.qtyPrecision = Utils.ToIntEx(BizSystem.GetValue(SysIds.elescalageQty, false));
            if (string.IsNullOrEmpty(set.weightStart)) set.weightStart = "22";
            if (string.IsNullOrEmpty(set.numStart)) set.numStart = "25";
            if (string.IsNullOrEmpty(set.barcodeType)) set.barcodeType = "02";
            scaleSet = set;
            SechItemParam = new bi_itemparam
            {
                pageIndex = 1,
                weightStart = set.weightStart,
                numStart = set.numStart,
                barcodeType = set.barcodeType,
                amtPrecision = set.amtPrecision,
                qtyPrecision = set.qtyPrecision
            };
        }
    }
}
