/*
 * Adds a list of BrileNor.pos_ycdata records to the DataClearVerion field inherited from updata.
 */
using System.Collections.Generic;

namespace MILELOR.Cloud.POS.Model
{
	public class posYCData : updata
	{
		public List<BrileNor.pos_ycdata> ycDatas { get; set; }
	}
}
