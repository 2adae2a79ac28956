/*
 * Links a supplier to branches for a merchant: softid and sup_no name the supplier and branch_jg
 * holds the branches.
 */
namespace MILELOR.Cloud.POS.Model
{
    public partial class bi_sup_branch
    {
        #region  Set data

        private int _softid;
        /// <summary>
        /// 商户号
        /// </summary>
        public int softid
        {
            set { _softid = value; }
            get { return _softid; }
        }
        private string _sup_no;
        /// <summary>
        /// 供应商编号
        /// </summary>
        public string sup_no
        {
            set { _sup_no = value; }
            get { return _sup_no; }
        }
        /// <summary>
        /// One string holds a set of branch ids in braces, as in {1,2}; this class never parses or
        /// checks it.
        /// </summary>
        private string _branch_jg;
        /// <summary>
        /// 机构ID 示例（{1,2}）
        /// </summary>
        public string branch_jg
        {
            set { _branch_jg = value; }
            get { return _branch_jg; }
        }

        #endregion
    }
}
