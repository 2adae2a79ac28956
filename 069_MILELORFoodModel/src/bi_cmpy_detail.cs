/*
 * Holds one customer contact row: customer code, sort number, contact name, phone and memo. Every
 * property is a plain get/set over a private field with no validation. softid is copied from
 * SysParam.softId when the object is built, and sheet_sort defaults to 0.
 */
namespace MILELOR.Food.Model
{
    /// <summary>
    /// 客户联系人参数类
    /// </summary>
    public class bi_cmpy_detail:IParam
    {
        private int _softid = Model.SysParam.softId;

        /// <summary>
        /// 软件ID
        /// </summary>
        public int softid
        {
            get { return _softid; }
            set { _softid = value; }
        }
        private string _cmpy_no;

        /// <summary>
        /// 客户编码
        /// </summary>
        public string cmpy_no
        {
            get { return _cmpy_no; }
            set { _cmpy_no = value; }
        }
        /// <summary>
        /// Because this is an int, an unset value reads as 0, not null, so it cannot tell a value
        /// that was never given from a real 0.
        /// </summary>
        private int _sheet_sort;

        /// <summary>
        /// 序号
        /// </summary>
        public int sheet_sort
        {
            get { return _sheet_sort; }
            set { _sheet_sort = value; }
        }
        private string _cus_man;

        /// <summary>
        /// 联系人
        /// </summary>
        public string cus_man
        {
            get { return _cus_man; }
            set { _cus_man = value; }
        }
        private string _cus_tel;

        /// <summary>
        /// 联系电话
        /// </summary>
        public string cus_tel
        {
            get { return _cus_tel; }
            set { _cus_tel = value; }
        }
        private string _m_memo;

        /// <summary>
        /// 备注
        /// </summary>
        public string m_memo
        {
            get { return _m_memo; }
            set { _m_memo = value; }
        }
    }
}
