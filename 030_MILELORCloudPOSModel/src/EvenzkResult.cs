/*
 * Holds a list of Evenzk entries, each pairing an integer item_id and branch_jg text with a zk_prc
 * decimal that stays null when no value is given.
 */
using System.Collections.Generic;

namespace MILELOR.Cloud.POS.Model
{
    public class EvenzkResult
    {
        public List<Evenzk> EvevLevels { get; set; }
    }

    public class Evenzk
    {
        public int item_id { get; set; }

        public string branch_jg { get; set; }

        public decimal? zk_prc { get; set; }
    }
}
