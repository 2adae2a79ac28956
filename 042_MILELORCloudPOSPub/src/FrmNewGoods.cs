// FrmNewGoods (Cloud POS): 新建商品, the new-item screen the sale screens open from their menu
// (064 FrmMain family, 055, 043, 003; right "BJ"). It is FrmNewItemInfo, which the sale screens
// open for a scanned code that finds no item, opened without a code.
namespace MILELOR.Cloud.POS.Pub
{
    public class FrmNewGoods : FrmNewItemInfo
    {
        public FrmNewGoods() : base(string.Empty)
        {
        }
    }
}
