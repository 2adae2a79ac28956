/*
 * Links an item_id to a master_id, as two integer properties with no logic.
 */
using System.ComponentModel.DataAnnotations;




namespace MILELOR.Cloud.POS.Model
{
    public class ItemLevel
    {
       
        public int item_id { get; set; }
        
        public int master_id { get; set; }
        
    }
}
