using MILELOR.Food.Model.PrintModel;
using System;
using System.Collections.Generic;

namespace MILELOR.Food.Model.HCModel
{
    /// <summary>
    /// 后厨流水表
    /// </summary>
    public class pos_hcflow : IParam
    {

        /// <summary>
        /// 系统ID
        /// </summary>
        public int softid { get; set; }
        /// <summary>
        /// 机构号
        /// </summary>
        public string branch_jg { get; set; }
        /// <summary>
        /// 流水单号
        /// </summary>
        public string hc_no { get; set; }
        /// <summary>
        /// 交易日历
        /// </summary>
        public DateTime? po_time { get; set; }
        /// <summary>
        /// 所花时间
        /// </summary>
        public long Min { get; set; }
        /// <summary>
        /// 交易序号
        /// </summary>
        public string jh_no { get; set; }
        /// <summary>
        /// 厨房序号
        /// </summary>
        public int? flow_id { get; set; }
        /// <summary>
        /// 厨房餐桌号
        /// </summary>
        public string cb_no { get; set; }
        /// <summary>
        /// 工单序号
        /// </summary>
        public string sheet_no { get; set; }
        /// <summary>
        /// 工单明细序号
        /// </summary>
        public int? sheet_sort { get; set; }
        /// <summary>
        /// 餐桌号
        /// </summary>
        public string dr_no { get; set; }
        /// <summary>
        /// 餐桌名称
        /// </summary>
        public string dr_Name { get; set; }

        /// <summary>
        /// 菜品ID
        /// </summary>
        public int? item_id { get; set; }
        /// <summary>
        /// 菜品名称
        /// </summary>
        public string item_name { get; set; }
        /// <summary>
        /// 菜品数量
        /// </summary> 
        public decimal? sub_qty { get; set; }
        /// <summary>
        /// 已上菜数量
        /// </summary>
        public decimal hc_qty { get; set; }
        /// <summary>
        /// 后厨不做菜品数量
        /// </summary>
        public decimal bc_qty { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string teste_txt { get; set; }
        /// <summary>
        /// 催单时间
        /// </summary>
        public DateTime? hasten_time { get; set; }
        /// <summary>
        ///催单次数
        /// </summary>
        public int? hasten_nums { get; set; }
        /// <summary>
        /// 回算时间
        /// </summary>
        public DateTime? hc_time { get; set; }
        /// <summary>
        /// 回算操作员
        /// </summary>
        public string hc_oper { get; set; }
        /// <summary>
        /// 后厨出菜状态 2，正常出菜 3，催菜 5，正在打印
        /// </summary>
        public string hc_status { get; set; }
        /// <summary>
        /// 烹制状态 0，为发送后厨 9，已发送后厨位 1，正在烹制 2，全部烹制完成 3，已出菜
        /// </summary>
        public string cook_status { get; set; }
        /// <summary>
        /// 餐位类型 编号
        /// </summary>
        public string drtype_no { get; set; }

        /// <summary>
        /// 前台显示餐桌列表
        /// </summary>
        public List<DeskModel> DeskList { get; set; }
        /// <summary>
        /// 后厨显示列表
        /// </summary>
        public List<MILELOR.Food.Model.PrintModel.bi_cookroomParam> HCList { get; set; }

        /// <summary>
        /// 下菜时间
        /// </summary>
        public string updatetime { get; set; }

        /// <summary>
        /// Target sheet and line for an order moved to another sheet; null when nothing is moved.
        /// </summary>
        public string newsheet_no { get; set; }
        public int? newsheet_sort { get; set; }
        /// <summary>
        /// Diner count, nullable so an unset value stays apart from zero.
        /// </summary>
        public int? man_nums { get; set; }

        /// <summary>
        /// 临时菜品名称
        /// </summary>
        public string tmpitem_name { get; set; }
        /// <summary>
        /// 餐位消费合计
        /// </summary>
        public string pos_memo { get; set; }

        /// <summary>
        /// 是否推送信息标记
        /// </summary>
        public string addfood_flag { get; set; }

        /// <summary>
        /// Search flag with no summary; defaults to false.
        /// </summary>
        public bool ISFind_No
        {
            get;
            set;
        }

        /// <summary>
        /// 菜品备注
        /// </summary>
        public string item_memo { get; set; }

        /// <summary>
        /// 菜品规格
        /// </summary>
        public string item_size { get; set; }
    }


}
