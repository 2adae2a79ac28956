/*
 * Gathers sale-related records into one object: header records, lists of detail, payment and flow
 * records, member sale data and three flag strings. saleUpdata derives from the empty abstract
 * updata, so such payloads can be referred to through one base type. Each property is a get/set
 * over a private field, and no list is created here. Each collection stays null until assigned, so
 * readers must check before iterating or adding.
 */
using System.Collections.Generic;
using MILELOR.Mobile.Model.DBModel;

namespace MILELOR.Mobile.Model
{
    /// <summary>
    /// updata has no members and, being abstract, cannot be created directly. It contributes only a
    /// shared base type.
    /// </summary>
    public abstract class updata
    {

    }

    public class saleUpdata : updata
    {
        /// <summary>
        /// is_nopay, is_vippay and is_vip are strings, not bool, so null, empty or any text is
        /// accepted, and their meaning is left to the reader.
        /// </summary>
        private string is_nopay1;

        public string is_nopay
        {
            get { return is_nopay1; }
            set { is_nopay1 = value; }
        }
        private string is_vippay1;

        public string is_vippay
        {
            get { return is_vippay1; }
            set { is_vippay1 = value; }
        }
        private string is_vip1;

        public string is_vip
        {
            get { return is_vip1; }
            set { is_vip1 = value; }
        }

        /// <summary>
        /// vipSale and vipSaleList are independent. Setting one neither fills nor checks the other.
        /// </summary>
        private VipSaleParam vipSale1;

        public VipSaleParam vipSale
        {
            get { return vipSale1; }
            set { vipSale1 = value; }
        }
        private List<VipSaleParam> vipSaleList1;

        public List<VipSaleParam> vipSaleList
        {
            get { return vipSaleList1; }
            set { vipSaleList1 = value; }
        }
        /// <summary>
        /// master and sale_master are separate properties of different types, and nothing copies
        /// values between them.
        /// </summary>
        private pos_master master1;

        public pos_master master
        {
            get { return master1; }
            set { master1 = value; }
        }
        private List<pos_detail> detail1;

        public List<pos_detail> detail
        {
            get { return detail1; }
            set { detail1 = value; }
        }
        private List<pos_t_saleflow_orgParam> detail_org1;

        public List<pos_t_saleflow_orgParam> detail_org
        {
            get { return detail_org1; }
            set { detail_org1 = value; }
        }
        private List<pos_pay> pay1;

        public List<pos_pay> pay
        {
            get { return pay1; }
            set { pay1 = value; }
        }
        private List<pos_t_bwpayflowParam> bwpay1;

        public List<pos_t_bwpayflowParam> bwpay
        {
            get { return bwpay1; }
            set { bwpay1 = value; }
        }
        private List<pos_t_retflowParam> retflow1;

        public List<pos_t_retflowParam> retflow
        {
            get { return retflow1; }
            set { retflow1 = value; }
        }
        private string company1;

        public string company
        {
            get { return company1; }
            set { company1 = value; }
        }

        private List<pos_t_dgflowParam> dg_flow1;

        public List<pos_t_dgflowParam> dg_flow
        {
            get { return dg_flow1; }
            set { dg_flow1 = value; }
        }

        private List<pos_t_gtflowParam> gt_flow1;

        public List<pos_t_gtflowParam> gt_flow
        {
            get { return gt_flow1; }
            set { gt_flow1 = value; }
        }

        private pos_t_salemasterParam sale_master1;

        public pos_t_salemasterParam sale_master
        {
            get { return sale_master1; }
            set { sale_master1 = value; }
        }
    }
}
