using System.Collections.Generic;

namespace MILELOR.Food.Model
{
    /// <summary>
    /// Table operation request. softid and branch_jg have no defaults here and must be set by the
    /// caller.
    /// </summary>
    public class DeskParam : IParam
    {
        public int softid { get; set; }
        public string branch_jg { get; set; }
        /// <summary>
        /// 点菜机号
        /// </summary>
        public string jh { get; set; }
        /// <summary>
        /// 由pos-client传过来的operdate，保证同一次点菜作业针对用单号sheet的唯一性。
        /// </summary>
        public string operDate { get; set; }
        /// <summary>
        /// 主台下的状态
        /// </summary>
        public bi_deskroom_statusParam maindr { get; set; } = new bi_deskroom_statusParam();         
        /// <summary>
        /// 从主台拆分出来的台号集合；如果不拆台，空集合
        /// </summary>
        public List<bi_deskroom_statusParam> targetdr { get; set; } = new List<bi_deskroom_statusParam>();
        /// <summary>
        /// 源台号集合 (union/copy source); BizDesk compares it with targetdr by reference.
        /// </summary>
        public List<bi_deskroom_statusParam> srcdr { get; set; }
        /// <summary>
        /// 复制方式: 1 copies the order, 0 does not (BizDesk retries a union with 0).
        /// </summary>
        public int copytype { get; set; }
        /// <summary>
        /// 点菜单号
        /// </summary>
        public string pos_no { get; set; }


        /// <summary>
        /// 是否已经通知结账服务器已经有人支付
        /// </summary>
        public bool IsPay { get; set; } = false;
    }
}
