// FrmReturnGoods (Cloud POS): 按单退货, the return-by-receipt screen the sale screens open (064
// FrmMain family, FormMain's FrmMoreControll, 055, 043, 003). It is FrmReturnGoodsSelf (whose
// designer half names the form FrmReturnGoods and which holds the AddRetItem, isNoPayRet and
// orgSheetNo its callers read) under the name those callers give it.
namespace MILELOR.Cloud.POS.Pub
{
    public class FrmReturnGoods : FrmReturnGoodsSelf
    {
        public FrmReturnGoods()
        {
        }

        public FrmReturnGoods(string retsys_val) : base(retsys_val)
        {
        }
    }
}
