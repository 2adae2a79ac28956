/*
 * Pairs one ic_t_barcode_print_master record with its list of ic_t_branch_print_detail rows on the
 * upPosData base, so both travel as one object.
 */
using System.Collections.Generic;

namespace MILELOR.Mobile.Model
{
    /// <summary>
    /// 条码核销
    /// </summary>
    public class tmHXUpdata : upPosData
    {
        /// <summary>
        /// 条码打印主单
        /// </summary>
        private MILELOR.Mobile.Model.ic_t_barcode_print_master _master;
        /// <summary>
        /// 条码打印主单
        /// </summary>
        public MILELOR.Mobile.Model.ic_t_barcode_print_master master
        {
            get { return _master; }
            set { _master = value; }
        }

        /// <summary>
        /// 条码打印子单
        /// </summary>
        private List<MILELOR.Mobile.Model.ic_t_branch_print_detail> _detail;
        /// <summary>
        /// 条码打印子单
        /// </summary>
        public List<MILELOR.Mobile.Model.ic_t_branch_print_detail> detail
        {
            // detail is null until assigned, so a new instance carries no rows, and callers must
            // set a list before adding any.
            get { return _detail; }
            set { _detail = value; }
        }
    }
}
