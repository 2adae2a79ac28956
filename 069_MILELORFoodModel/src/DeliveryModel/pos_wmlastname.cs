/*
 * Holds one delivery salutation entry with its pinyin and sort order; softid is read from
 * SysParam.softId when the object is created, and the entry keeps no branch field.
 */
using System;

namespace MILELOR.Food.Model.DeliveryModel
{
    public class pos_wmlastname : IParam
    {
        public int softid { set; get; } = SysParam.softId;  // productId
        public string last_name { set; get; }  // 称谓
        public string py_code { set; get; }  // 拼音
        public Nullable<int> sort_id { set; get; }  // 排序
        public Nullable<System.DateTime> last_date { set; get; }  // 更新时间
        public int last_change { set; get; }  // 最后一次变更的类型
    }
}
