/*
 * Groups selection filters (branch, item, class, brand, operator, supplier, date range and others)
 * with paging values in one mutable object. Each property reads and writes its own private field
 * directly, with no validation, defaults or derived values, so whatever a caller assigns, null
 * included, comes back unchanged. Any meaning given to these values lives in the code that reads
 * the object.
 */
namespace MILELOR.Mobile.Model
{
    public class QianTaiSelParam
    {
        /// <summary>
        /// softid is the only nullable number in this class, while pageIndex and page_count are
        /// plain int, so an unset softid reads as null rather than 0.
        /// </summary>
        private int? softid1;

        public int? softid
        {
            get { return softid1; }
            set { softid1 = value; }
        }
        private string branch_type1;

        public string branch_type
        {
            get { return branch_type1; }
            set { branch_type1 = value; }
        }
        private string branch_no1;

        public string branch_no
        {
            get { return branch_no1; }
            set { branch_no1 = value; }
        }
        private string sech_key1;

        public string sech_key
        {
            get { return sech_key1; }
            set { sech_key1 = value; }
        }
        private string item_name1;

        public string item_name
        {
            get { return item_name1; }
            set { item_name1 = value; }
        }
        private string colorcm_barcode1;

        public string colorcm_barcode
        {
            get { return colorcm_barcode1; }
            set { colorcm_barcode1 = value; }
        }
        private string clsno_type1;

        public string clsno_type
        {
            get { return clsno_type1; }
            set { clsno_type1 = value; }
        }
        private string item_clsno1;

        public string item_clsno
        {
            get { return item_clsno1; }
            set { item_clsno1 = value; }
        }
        private string item_brand1;

        public string item_brand
        {
            get { return item_brand1; }
            set { item_brand1 = value; }
        }
        private string oper_id1;

        public string oper_id
        {
            get { return oper_id1; }
            set { oper_id1 = value; }
        }
        private string sale_man1;

        public string sale_man
        {
            get { return sale_man1; }
            set { sale_man1 = value; }
        }
        private string sup_no1;

        public string sup_no
        {
            get { return sup_no1; }
            set { sup_no1 = value; }
        }
        /// <summary>
        /// The date range is kept as text. Nothing here parses it, checks its format or checks that
        /// beginDate comes before endDate, so those rules are left to whoever consumes the object.
        /// </summary>
        private string beginDate1;

        public string beginDate
        {
            get { return beginDate1; }
            set { beginDate1 = value; }
        }
        private string endDate1;

        public string endDate
        {
            get { return endDate1; }
            set { endDate1 = value; }
        }
        private string sell_way1;

        public string sell_way
        {
            get { return sell_way1; }
            set { sell_way1 = value; }
        }
        private string pay_way1;

        public string pay_way
        {
            get { return pay_way1; }
            set { pay_way1 = value; }
        }
        private string work_group1;

        public string work_group
        {
            get { return work_group1; }
            set { work_group1 = value; }
        }
        private string jh1;

        public string jh
        {
            get { return jh1; }
            set { jh1 = value; }
        }
        private string flow_no1;

        public string flow_no
        {
            get { return flow_no1; }
            set { flow_no1 = value; }
        }
        private string deal_no1;

        public string deal_no
        {
            get { return deal_no1; }
            set { deal_no1 = value; }
        }
        /// <summary>
        /// approve_flag is a string rather than bool, so null, empty or any text is stored as
        /// given, and the reader must decide what each value means.
        /// </summary>
        private string approve_flag1;

        public string approve_flag
        {
            get { return approve_flag1; }
            set { approve_flag1 = value; }
        }
        /// <summary>
        /// pageIndex and page_count are non-nullable. An object built without setting them carries
        /// 0 for both, which cannot be told apart from an explicit 0. No check keeps pageIndex
        /// non-negative or within page_count.
        /// </summary>
        private int pageIndex1;

        public int pageIndex
        {
            get { return pageIndex1; }
            set { pageIndex1 = value; }
        }
        private int page_count1;

        public int page_count
        {
            get { return page_count1; }
            set { page_count1 = value; }
        }
        private string item_brandname1;

        public string item_brandname
        {
            get { return item_brandname1; }
            set { item_brandname1 = value; }
        }

        private string counter_type1;

        public string counter_type
        {
            get { return counter_type1; }
            set { counter_type1 = value; }
        }

        private string counter_no1;

        public string counter_no
        {
            get { return counter_no1; }
            set { counter_no1 = value; }
        }

        private string sale_no1;

        public string sale_no
        {
            get { return sale_no1; }
            set { sale_no1 = value; }
        }

        /// <summary>
        /// Every backing field takes its property name plus a trailing 1, which here gives other11
        /// for the property other1. Keep the pattern when adding fields.
        /// </summary>
        private string other11;

        public string other1
        {
            get { return other11; }
            set { other11 = value; }
        }

        private string item_product_area1;

        public string item_product_area
        {
            get { return item_product_area1; }
            set { item_product_area1 = value; }
        }

    }
}
