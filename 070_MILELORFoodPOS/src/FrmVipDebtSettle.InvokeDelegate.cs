/*
 * Declares a delegate type nested in the partial form class, for void methods taking one int page
 * index.
 */
using System.Windows.Forms;
using MILELOR.Food.Model;
using MILELOR.Food.POS.Base;
using MILELOR.Food.POS.BLL;
using MILELOR.Food.ControlEx;

namespace MILELOR.Food.POS
{
    /// <summary>
    /// 付款
    /// </summary>
    public partial class FrmVipDebtSettle : FormBase
    {
        /// <summary>
        /// Any void method with a single int parameter fits this delegate.
        /// </summary>
        public delegate void myInvoke(int PageIndex);
    }
}
