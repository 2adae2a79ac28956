/*
 * Wraps a list of PosSaleParam items for one batch call; Lst stays null until assigned.
 */
using System.Collections.Generic;

namespace MILELOR.Food.Model
{
    public class PosMoreSaleParam:IParam
    {
        #region+++++成员++++
        public int softid { get; set; }
        public string branch_jg { get; set; }
        public List<PosSaleParam> Lst { get; set; } 
        #endregion
    }
}
