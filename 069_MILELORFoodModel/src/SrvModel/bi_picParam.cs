/*
 * Links a dish id and picture sort index to the path used to show it.
 */
using System;

namespace MILELOR.Food.Model.SrvModel
{
    public class bi_picParam:IParam
    {
        public Nullable<int> item_id { set; get; }  // 菜品编号
        public Nullable<int> pic_sort { set; get; }  // 菜品序号
        public string pic_path { set; get; }  // 菜品界面显示路径
        /// <summary>
        /// SysParam.softId is an int and is wrapped into the nullable type on assignment.
        /// </summary>
        public Nullable<int> softid { set; get; } = SysParam.softId;
    }
}
