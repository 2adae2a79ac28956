using System.Collections.Generic;
using MILELOR.Mobile.Model;

namespace MILELOR.Mobile.BLL
{
    public abstract class IQianTaiPrint
    {
        public abstract Result YdkdPrintAdd(List<ydkdPrintUpdata> models);

        public abstract Result SetPrintReprint(ydkdPrintParam models);

        public abstract Result VipSaleMsg(VipSaleMsgParam param, string key);
    }
}
