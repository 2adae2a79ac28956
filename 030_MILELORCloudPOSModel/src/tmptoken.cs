/*
 * Holds an amount, a lower amount, and a clsNo list that starts empty rather than null.
 */
using System.Collections.Generic;

namespace MILELOR.Cloud.POS.Model
{	
	/// <summary>
	/// tmptoken:实体类(属性说明自动提取数据库字段的描述信息)
	/// </summary>
	public partial class tmptoken
	{
        public decimal amt { get; set; }
        public decimal low_amt { get; set; }
        public List<string> clsNo { get; set; } = new List<string>();
    }
}
