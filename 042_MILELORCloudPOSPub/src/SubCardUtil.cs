using System;
using MILELOR.Cloud.POS.Model;
using MILELOR.Utility;

namespace MILELOR.Cloud.POS.Pub
{
    /// <summary>
    /// 功能描述：次卡单号
    /// Written for FrmCKChange and FrmCKRefund. The sheet number follows the one FrmTKAdd makes
    /// for a set card ("T" + branch + machine + date and time + one random digit); a count card
    /// ("C") adds the number of its SubCardAction, so each action has its own sequence.
    /// </summary>
    public static class SubCardUtil
    {
        private static readonly Random rd = new Random();

        /// <summary>
        /// 生成次卡单号
        /// </summary>
        public static string GetSheetNo(SubCardAction action)
        {
            int num = rd.Next(0, 9);
            return string.Format("{0}{1}{2}{3}{4}{5}",
                "C", (int)action, SysPara.BranchNo, SysPara.Jh, DateTimeEx.GetShortDate + DateTimeEx.GetNowTime, num);
        }
    }
}
