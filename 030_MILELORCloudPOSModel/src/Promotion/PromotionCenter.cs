/*
 * Groups the inputs and outputs of one promotion operation: the operation type, candidate
 * order-line groups, the line being processed, and lists of matched promotion results and gift
 * records. No list is initialized, so each reads null until a caller assigns it.
 */
using MILELOR.Cloud.POS.Model.Enum;
using MILELOR.Cloud.POS.Model.Item;
using MILELOR.Cloud.POS.Model.Promotion;
using System.Collections.Generic;

namespace MILELOR.Cloud.POS.Model.Promotion
{
	/// <summary>
	/// 促销中心
	/// </summary>
	public class PromotionCenter
	{
		/// <summary>
		/// 促销操作类型
		/// </summary>
		public EnumPromotionOperType PromotionOperType { get; set; }
		/// <summary>
		/// 优先级组分
		/// </summary>
		public List<OrderItemControl> PrimaryData { get; set; }
		/// <summary>
		/// 拆分组
		/// </summary>
		public List<OrderItemControl> AutoSplitData { get; set; }
		/// <summary>
		/// 回传的最新数据组(最多的那组)
		/// </summary>
		public List<OrderItemControl> ReturnData { get; set; }

		/// <summary>
		/// OrderItem is a single line, separate from the three line lists above.
		/// </summary>
		public OrderItemControl OrderItem { get; set; }

		public List<pos_specresult> SpecialResults { get; set; }

		public List<pos_specresult_give_DBModel> GiveSpecialResults { get; set; }
	}
}
