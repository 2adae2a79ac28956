/*
 * Reads the latest spec row for an item via DalSpec, scoped by SysPara.softid and
 * SysPara.BranchNo, and maps its first row to a SpecBase holding the dates and, for "PV" sheets, a
 * member price; errors are logged, not thrown.
 */
namespace MILELOR.Tools.BLL
{
    using MILELOR.Tools.DAL;
    using MILELOR.Tools.Model;
    using MILELOR.Utility;
    using System;
    using System.Data;

    public class BizSpec
    {
        private DalSpec dalSpec = new DalSpec();

        public SpecBase GetLastSpec(int item_id, decimal salePri, string unitType)
        {
            SpecBase base2 = null;
            try
            {
                DataTable lastSpec = this.dalSpec.GetLastSpec(SysPara.softid, SysPara.BranchNo, item_id, unitType);
                if ((lastSpec != null) && (lastSpec.Rows.Count > 0))
                {
                    base2 = new SpecBase();
                    base2.StartDate = lastSpec.Rows[0]["start_date"].ToStringEx(false);
                    base2.EndDate = lastSpec.Rows[0]["end_date"].ToStringEx(false);
                    if (lastSpec.Rows[0]["sheet_type"].ToStringEx(false) == "PV")
                    {
                        // A prc_zk of "1" means prc_zkrate is a rate on the passed price, e.g.
                        // salePri 20 and rate 0.8 give vipPri 16.
                        if (lastSpec.Rows[0]["prc_zk"].ToStringEx(false) == "1")
                        {
                            decimal num = lastSpec.Rows[0]["prc_zkrate"].ToDecimal();
                            base2.vipPri = salePri * num;
                        }
                        else
                        {
                            // Otherwise prc_zkrate is itself the member price and salePri is
                            // unused.
                            base2.vipPri = lastSpec.Rows[0]["prc_zkrate"].ToDecimal();
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                // A failure after base2 was created returns it partly filled rather than null.
                Log.WriteLog(base.GetType(), exception);
            }
            return base2;
        }
    }
}
