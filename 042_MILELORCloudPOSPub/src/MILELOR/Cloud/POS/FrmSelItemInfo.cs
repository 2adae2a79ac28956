// FrmSelItemInfo (Cloud POS): 选择商品. 064's FrmNewSaleQuery and FrmConfirmExchangeItem (namespace
// MILELOR.Cloud.POS) name it only as the type their logs are written under. It is the Cloud item
// picker FrmSaleSelItem under that name.
using System.Collections.Generic;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Pub;

namespace MILELOR.Cloud.POS
{
    public class FrmSelItemInfo : FrmSaleSelItem
    {
        public FrmSelItemInfo(List<bi_item> item_Infos) : base(item_Infos)
        {
        }
    }
}
