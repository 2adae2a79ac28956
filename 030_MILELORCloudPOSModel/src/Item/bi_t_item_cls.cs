using System;

namespace MILELOR.Cloud.POS.Model.Item
{
	/// <summary>
	/// bi_t_item_cls:实体类(属性说明自动提取数据库字段的描述信息)
	/// </summary>
	[Serializable]
	public class bi_t_item_cls
	{
		#region Model
		/// <summary>
		/// 类别编码
		/// </summary>
        public string item_clsno { get; set; }

		/// <summary>
		/// 商品性质
		/// </summary>
        public string item_flag { get; set; }

		/// <summary>
		/// 类别名
		/// </summary>
        public string item_clsname { get; set; }

		/// <summary>
		/// 是否显示
		/// </summary>
        public string display_flag { get; set; }

		/// <summary>
		/// 兼带类别数据
		/// </summary>
        public string cls_data { get; set; }

		/// <summary>
		/// 更新时间
		/// </summary>
        public DateTime? update_time { get; set; }

		/// <summary>
		/// 本类别是否用一个价格
		/// </summary>
        public string cls_price { get; set; }

		#endregion Model

	}
}
