/*
 * Serializable pairing of a VipNo with promotion results. ItemSpecResults starts as an empty list,
 * while GivesSpecResults stays null until something assigns it.
 */
using System;
using System.Collections.Generic;

namespace MILELOR.Cloud.POS.Model.Promotion
{
    [Serializable]
    public class AccordWithPromotion
    {
        public string VipNo { get; set; }

        public List<pos_specresult> ItemSpecResults { get; set; } = new List<pos_specresult>();

        /// <summary>
        /// 赠送记录
        /// </summary>
        public List<pos_specresult_give_DBModel> GivesSpecResults { get; set; }
    }
}
