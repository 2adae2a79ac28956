/*
 * Holds one cookroom row: identifying and sort fields, printer connection and command text,
 * several paired *_bak fields, and two behaviour flags that start false. softid and branch_jg are
 * copied from SysParam when each instance is constructed, so later changes to SysParam do not
 * reach existing objects. The numeric columns are nullable, so an unset value reads as null rather
 * than zero.
 */
using System;

namespace MILELOR.Food.Model.PrintModel
{
    /// <summary>
    /// 餐饮场地
    /// </summary>
    public class bi_cookroomParam : IParam
    {
        #region BaseCol

        public int? softid { get; set; } = SysParam.softId;

        public string branch_jg { get; set; } = SysParam.BranchNo;

        #endregion BaseCol

        #region NormalCol

        public string cb_no { get; set; }

        public int? cb_sort { get; set; }

        /// <summary>
        ///厨房区分（1-厨房，2-收款台,3-柜台)
        /// </summary>
        public string cb_type { get; set; }

        public string cb_name { get; set; }

        /// <summary>
        /// 打印编号，select在打印表中是主键
        /// </summary>
        public string print_no { get; set; }

        public string cookroom_rule { get; set; }

        public int? print_num { get; set; }

        public int? print_line { get; set; }

        public string print_type { get; set; }

        public string cut_cmd { get; set; }

        public string print_name { get; set; }

        public string print_id { get; set; }

        public string print_port { get; set; }

        /// <summary>
        /// baud_rate is text while databits and stopbits are nullable ints, so callers must parse
        /// baud_rate before using it as a number.
        /// </summary>
        public string baud_rate { get; set; }

        public string print_agreement { get; set; }

        public string other_agreement { get; set; }

        public int? databits { get; set; }

        public int? stopbits { get; set; }

        public DateTime? last_date { get; set; }

        public int? last_change { get; set; }

        public int? orderNum { get; set; }

        public string print_model { get; set; }

        public string print_style { get; set; }

        /// <summary>
        /// Each *_bak property matches a primary one by name and type: print_name, print_id,
        /// print_model and cut_cmd.
        /// </summary>
        public string print_name_bak { get; set; }

        public string print_id_bak { get; set; }

        public string print_model_bak { get; set; }

        public string cut_cmd_bak { get; set; }

        public string add_cmd { get; set; }
        #endregion NormalCol

        #region 厨打补充

        public bool moredeskmorebill { get; set; } = false;

        public bool ItemGroup { get; set; } = false;
        #endregion 厨打补充

        #region 对应『』sp_bi_cookroom

        public string style_name { get; set; }

        #endregion 对应『』sp_bi_cookroom
    }
}
