namespace MILELOR.Mobile.Model
{
    using System;
    using System.Collections.Generic;
    public class CheckSclAppTransRespModel
	{
        /// <summary>
        /// Plain ints, so both start at 0 when unset.
        /// </summary>
        public int is_install {get; set;}
		public int is_start {get; set;}
    }
    public class CheckSclAppTransStartRespModel
	{
		public Nullable<DateTime> live_time {get; set;}
	}
	public class GetSclTransListRespModel
	{
        public string flow_no { get; set; }
		public string trans_source	{ get; set; }
		public string json_state { get; set; }
		public string json_result { get; set; }
        public string scl_no { get; set; }
        public int plu_count	{ get; set; }        
        public int trans_state { get; set; }
        public string trans_result { get; set; }

        /// <summary>
        /// Holds records of this same type, so results can nest; starts null.
        /// </summary>
        public List<GetSclTransListRespModel> list { get; set; }
	}
}
