/*
 * Holds the header of a print job: sheet and printer identifiers, desk and section fields, and the
 * list of pos_printdetailParam lines to print. softid and branch_jg are copied from SysParam at
 * construction, while details starts null and must be assigned before it is walked. title1 is
 * computed from sheet_no, so the two can never disagree.
 */
using System;
using System.Collections.Generic;

namespace MILELOR.Food.Model.PrintModel
{
    public class pos_printmasterParam : IParam
    {
        #region BaseCol

        /// <summary>
        /// Read from SysParam once per instance, so later changes to SysParam do not alter an
        /// existing object.
        /// </summary>
        private int _softid = SysParam.softId;

        private string _branch_jg = SysParam.BranchNo;

        public int softid { get => _softid; set => _softid = value; }

        public string branch_jg { get => _branch_jg; set => _branch_jg = value; }

        #endregion BaseCol

        #region NormalCol

        /// <summary>
        /// 商户单号
        /// </summary>
        private string _sheet_no;

        /// <summary>
        /// 打印编号，select在打印表中是主键
        /// </summary>
        private string _print_id;

        /// <summary>
        /// 桌号
        /// </summary>
        private string _dr_no;

        /// <summary>
        /// 厨房编号
        /// </summary>
        private string _sect_no;

        /// <summary>
        /// 厨房名称
        /// </summary>
        private string _sect_name;

        /// <summary>
        /// 服务员号
        /// </summary>
        private string _service_man;

        /// <summary>
        /// 打印标志
        /// </summary>
        private string _print_flag;

        /// <summary>
        /// 打印打印类型(1-厨打，2-结账打印)
        /// </summary>
        private string _print_type;

        /// <summary>
        /// 厨打详细参数
        /// </summary>
        private List<pos_printdetailParam> _details;

        #endregion NormalCol

        #region 对应sp_pos_GetPos_PrintMaster
        public string sheet_no { get => _sheet_no; set => _sheet_no = value; }

        /// <summary>
        /// title1 has no setter and returns sheet_no on each read, so setting sheet_no to "A1"
        /// makes title1 "A1" as well; title1 itself cannot be assigned.
        /// </summary>
        public string title1 => sheet_no;

        public string print_id { get => _print_id; set => _print_id = value; }

        public string dr_no { get => _dr_no; set => _dr_no = value; }

        public string sect_no { get => _sect_no; set => _sect_no = value; }

        /// <summary>
        /// 无用
        /// </summary>
        public string sect_name { get => _sect_name; set => _sect_name = value; }

        public string service_man { get => _service_man; set => _service_man = value; }

        public string print_flag { get => _print_flag; set => _print_flag = value; }

        /// <summary>
        /// print_type is a string here but an int on pos_printdetailParam, so values must be
        /// converted when moving between the two.
        /// </summary>
        public string print_type { get => _print_type; set => _print_type = value; }

        /// <summary>
        /// 无用,类型：（0内部单号，1外部单）
        /// </summary>
        public string order_type { get; set; }

        /// <summary>
        /// 这个参数用于转台、消台的时候，结账使用，用于结账的单独出单，不走厨房出单
        /// </summary>
        public string tablet_no { get; set; }

        #endregion 对应sp_pos_GetPos_PrintMaster

        /// <summary>
        /// Null until assigned, since no constructor creates the list.
        /// </summary>
        public List<pos_printdetailParam> details { get => _details; set => _details = value; }

        public PosSaleParam PosSaleParam { set; get; }

        /// <summary>
        /// Both query dates are nullable, and nothing here checks one against the other.
        /// </summary>
        public DateTime? Query_dateStart { get; set; }

        public DateTime? Query_dateEnd { get; set; }
    }
}
