/*
 * Contract for bi_payinfotmpParam payment-way entries, keyed by softid and pay_way. Each method
 * that changes data has two forms: one returns bool, and its ...AndReurn twin returns
 * List<bi_payinfotmpParam>. SetDisplay and SetHidden are also overloaded on softid alone, next to
 * their per-pay_way forms. IsSystem and Exists are checks with no list form.
 */
using System.Collections.Generic;
using System.Data.SqlClient;
using MILELOR.DBUtility;
using MILELOR.Food.Model;

namespace MILELOR.Food.DAL
{
    public interface IDalPayTmpInfo
    {
        List<bi_payinfotmpParam> GetAllPay(bi_payinfotmpParam param);

        List<bi_payinfotmpParam> GetPay(bi_payinfotmpParam param);

        bool Insert(bi_payinfotmpParam param);

        List<bi_payinfotmpParam> InsertAndReurn(bi_payinfotmpParam param);

        bool Update(bi_payinfotmpParam param);

        List<bi_payinfotmpParam> UpdateAndReurn(bi_payinfotmpParam param);

        bool AddOrUpdate(bi_payinfotmpParam param);

        List<bi_payinfotmpParam> AddOrUpdateAndReurn(bi_payinfotmpParam param);

        bool Delete(int softid, string pay_way);

        List<bi_payinfotmpParam> DeleteAndReurn(int softid, string pay_way);

        /// <summary>
        /// RestoreDefault takes only softid, so it works on everything under a softid rather than
        /// on one pay_way.
        /// </summary>
        bool RestoreDefault(int softid);

        List<bi_payinfotmpParam> RestoreDefaultAndReurn(int softid);

        bool SetHotKey(bi_payinfotmpParam param);

        List<bi_payinfotmpParam> SetHotKeyAndReurn(bi_payinfotmpParam param);

        /// <summary>
        /// MoveUp and MoveDown name an entry only by softid and pay_way and take no target
        /// position.
        /// </summary>
        bool MoveUp(int softid, string pay_way);

        List<bi_payinfotmpParam> MoveUpAndReurn(int softid, string pay_way);

        bool MoveDown(int softid, string pay_way);

        List<bi_payinfotmpParam> MoveDownAndReurn(int softid, string pay_way);

        bool IsSystem(int softid, string pay_way);

        bool SetDisplay(int softid, string pay_way);

        List<bi_payinfotmpParam> SetDisplayAndReurn(int softid, string pay_way);

        bool SetDisplay(int softid);

        List<bi_payinfotmpParam> SetDisplayAndReurn(int softid);

        bool SetHidden(int softid, string pay_way);

        List<bi_payinfotmpParam> SetHiddenAndReurn(int softid, string pay_way);

        bool SetHidden(int softid);

        List<bi_payinfotmpParam> SetHiddenAndReurn(int softid);

        bool Exists(int softid, string pay_way);
    }
}
