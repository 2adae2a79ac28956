/*
 * Declares vip_trading_stamp voucher access: list by branch, card status, VIP number and card id,
 * and assign a VIP number on issue. It also pays with a voucher and reverses that payment, each
 * change returning a BizResult.
 */
using System.Collections.Generic;
using MILELOR.Food.Model;
using MILELOR.Food.Model.GiftVoucher;
namespace MILELOR.Food.DAL.Interface
{
    public interface IDalGiftVoucher
    {
        List<vip_trading_stampParam> GetGiftVoucherAll(int softid, string branch_jg, string card_status, string Vip_no, string card_id);

        BizResult UpdateIssueVip_no(vip_trading_stampParam condition);

        BizResult TradingPay(vip_trading_stampParam condition);

        BizResult ReverTradingPay(vip_trading_stampParam condition);

        List<vip_trading_stampParam> GetGiftNoVoucherList(vip_trading_stampParam condition);
    }
}
