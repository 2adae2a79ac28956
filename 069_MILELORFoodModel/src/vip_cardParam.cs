/*
 * Member card request: card number, status, member number, original card, branch, station,
 * operator, and operation type and text. softid is taken from SysParam at construction.
 */
namespace MILELOR.Food.Model
{
    /// <summary>
    /// 会员卡信息
    /// </summary>	
    public class vip_cardParam:IParam
    {
        /// <summary>
        /// Taken from SysParam.softId when the object is constructed.
        /// </summary>
        private int _softid=SysParam.softId;
        public int softid
        {
            get { return _softid; }
            set { _softid = value; }
        }
        private string _card_no;
        public string card_no
        {
            get { return _card_no; }
            set { _card_no = value; }
        }
        /// <summary>
        /// New requests start with status "01" unless the caller sets another code.
        /// </summary>
        private string _card_status="01";
        public string card_status
        {
            get { return _card_status; }
            set { _card_status = value; }
        }
        /// <summary>
        /// 会员编号
        /// </summary>
        public string vip_no { get; set; }

        /// <summary>
        /// Defaults to the four-letter text "NULL", not a null reference, so a null check will not
        /// treat it as empty.
        /// </summary>
        private string _org_card="NULL";
        public string org_card
        {
            get { return _org_card; }
            set { _org_card = value; }
        }
        /// <summary>
        /// 分店号
        /// </summary>
        public string branch_no { get; set; }
        /// <summary>
        /// 操作机号
        /// </summary>
        public string jh_no { get; set; }
        /// <summary>
        /// 操作员
        /// </summary>
        public string oper_id { get; set; }
        /// <summary>
        /// 操作类型
        /// </summary>
        public string oper_type { get; set; }
        /// <summary>
        /// 操作描述
        /// </summary>
        public string oper_txt { get; set; }

    }
}
