/*
 * Declares VIP debt access over three kinds of record: per-sheet debt rows, a per-VIP debt total,
 * and settlement masters with their details. Debt writes come in two forms: bool methods such as
 * Add, AddVipDebtTot and Delete, and InsertVipDebt, UpVipdebtTot and InsertVipDebtTot, which
 * return CommandInfo objects instead of a result flag. Every debt write takes a Needpay_amt
 * alongside the model. Settlement masters go through insert, update, approve and delete, and
 * DeleteVipSettleDetail also returns a CommandInfo.
 */
using System;
using System.Collections.Generic;
using MILELOR.Food.Model;
using MILELOR.Food.Model.VipDebt;
using MILELOR.Utility;
using MILELOR.DBUtility;
namespace MILELOR.Food.DAL
{
    public interface IVipdebt
    {
        PageQueryResult<rp_vipdebt_totParam> GetVipDebt_tot(int softid, string vip_no);

        /// <summary>
        /// Exists returns an int rather than a bool, so callers compare the number instead of
        /// testing a flag.
        /// </summary>
        int Exists(int softid, string vip_no, string sheet_no);

        bool Add(rp_vipdebtParam model, decimal Needpay_amt);

        List<CommandInfo> InsertVipDebt(rp_vipdebtParam model, decimal Needpay_amt);

        CommandInfo UpVipdebtTot(rp_vipdebtParam model, decimal Needpay_amt);

        CommandInfo InsertVipDebtTot(rp_vipdebtParam model, decimal Needpay_amt);

        bool AddVipDebtTot(rp_vipdebtParam model, decimal Needpay_amt);

        bool Delete(rp_vipdebtParam model, decimal Needpay_amt);

        PageQueryResult<rp_vipdebtParam> Select(rp_vipdebtParam param);

        PageQueryResult<rp_vipdebtParam> GetEditListVipDebt(rp_vipdebtParam param);

        PageQueryResult<rp_vipdebtParam> GetVipDebtBySheetNo(rp_vipdebtParam param);

        /// <summary>
        /// DateTime is a value type, so this result can never be null, even for a VIP with no
        /// settlement.
        /// </summary>
        DateTime GetLastSettleDateTime(int softid, string vip_no);

        PageQueryResult<rp_vip_settle_masterParam> GetUnCheckSettleMaster(rp_vip_settle_masterParam param);

        bool InsertVipSettleMaster(rp_vip_settle_masterParam model);

        bool UpdateVipSettleMaster(rp_vip_settle_masterParam model);

        bool ApproveVipSettleMaster(rp_vip_settle_masterParam model);

        PageQueryResult<rp_vip_settle_masterParam> GetListvip_settle_master(rp_vip_settle_masterParam param);

        PageQueryResult<rp_vip_settle_detailParam> GetListvip_settle_Detail(rp_vip_settle_masterParam param);

        bool DeleteVipSettle(rp_vip_settle_masterParam model);

        CommandInfo DeleteVipSettleDetail(rp_vip_settle_masterParam model);
    }
}
