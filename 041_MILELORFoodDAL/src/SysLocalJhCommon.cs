/*
 * Converts a DataTable into a list of sys_jhParam objects, one per row in table order, copying
 * softid as an integer and the other three fields as strings.
 */
using System.Collections.Generic;
using System.Data;
using MILELOR.Food.Model;
using MILELOR.Utility;

namespace MILELOR.Food.DAL
{
    public class SysLocalJhCommon : BaseCommon
    {
        protected virtual List<sys_jhParam> ToModels(DataTable dts)
        {
            List<sys_jhParam> Lstresult = new List<sys_jhParam>();
            sys_jhParam TmpModel = null;

            // A null table yields an empty list instead of an exception.
            if (dts != null)
            {
                // Each column is read without a presence check, so a table lacking softid,
                // branch_no, jh_no or jh_name throws when that column is indexed.
                foreach (DataRow Dr in dts.Rows)
                {
                    TmpModel = new sys_jhParam();
                    TmpModel.softid = Dr["softid"].ToIntEx();
                    TmpModel.branch_no = Dr["branch_no"].ToStringEx();
                    TmpModel.jh_no = Dr["jh_no"].ToStringEx();
                    TmpModel.jh_name = Dr["jh_name"].ToStringEx();

                    Lstresult.Add(TmpModel);
                }
            }
            return Lstresult;
        }

        public SysLocalJhCommon() : base() { }
    }
}
