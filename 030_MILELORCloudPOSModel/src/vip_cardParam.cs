/*
 * Carries parameters for a card operation: optional softid, card and original card numbers,
 * member, branch, jh_no, operator, operation type and text. All members are plain auto-properties
 * with no defaults, so unset strings are null and softid may be null.
 */
namespace MILELOR.Cloud.POS.Model
{
    public class vip_cardParam
    {
        public int? softid
        {
            get; set;
        }

        public string card_no
        {
            get; set;
        }

        public string orgcard_no
        {
            get; set;
        }

        public string vip_no
        {
            get; set;
        }

        public string branch_no
        {
            get; set;
        }

        public string jh_no
        {
            get; set;
        }

        public string oper_id
        {
            get; set;
        }

        public string oper_type
        {
            get; set;
        }

        public string oper_txt
        {
            get; set;
        }
    }
}
