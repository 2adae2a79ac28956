/*
 * Carries one company master record with its detail rows; softid defaults from SysParam.softId.
 */
using System.Collections.Generic;

namespace MILELOR.Food.Model
{
    public class CmpyParam : IParam
    {
        public int softid { get; set; } = SysParam.softId;
        public bi_cmpy_master master { get; set; }
        public List<bi_cmpy_detail> details { get; set; }
    }
}
