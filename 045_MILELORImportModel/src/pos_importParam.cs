/*
 * Bundles the parameters for a POS upload: a nullable software ID and string values for the
 * operator, till, cashier, VIP type, the two branch codes and the deal number. Each property only
 * reads or writes its private field, with no checks or conversion.
 */
namespace MILELOR.Import.Model
{
    /// <summary>
    /// Each member has a v_ prefix. Only v_softid is nullable int; the other seven are strings that
    /// stay null until they are set.
    /// </summary>
    public class pos_importParam
    {
        /// <summary>
        /// 软件加密ID
        /// </summary>
        private int? _v_softid;
        public int? v_softid
        {
            get { return _v_softid; }
            set { _v_softid = value; }
        }
        /// <summary>
        /// 营业员
        /// </summary>
        private string _v_oper;
        public string v_oper
        {
            get { return _v_oper; }
            set { _v_oper = value; }
        }
        /// <summary>
        /// 款台号
        /// </summary>
        private string _v_jh;
        public string v_jh
        {
            get { return _v_jh; }
            set { _v_jh = value; }
        }
        /// <summary>
        /// 收款员
        /// </summary>
        private string _v_pay;
        public string v_pay
        {
            get { return _v_pay; }
            set { _v_pay = value; }
        }
        /// <summary>
        /// VIP类型
        /// </summary>
        private string _v_viptype;
        public string v_viptype
        {
            get { return _v_viptype; }
            set { _v_viptype = value; }
        }
        /// <summary>
        /// 直属机构
        /// </summary>
        private string _v_branchjg;
        public string v_branchjg
        {
            get { return _v_branchjg; }
            set { _v_branchjg = value; }
        }
        /// <summary>
        /// 营业机构
        /// </summary>
        private string _v_branchno;
        public string v_branchno
        {
            get { return _v_branchno; }
            set { _v_branchno = value; }
        }
        /// <summary>
        /// 交易序号
        /// </summary>
        private string _v_dealno;
        /// <summary>
        /// The deal number is kept as a string, so it is never parsed as a number and keeps its
        /// exact text.
        /// </summary>
        public string v_dealno
        {
            get { return _v_dealno; }
            set { _v_dealno = value; }
        }
    }
}
