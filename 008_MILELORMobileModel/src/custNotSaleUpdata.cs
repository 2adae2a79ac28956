/*
 * Sends a list of bi_t_cust_not_sale rows as an updata upload together with an int softid. softid
 * starts at 0 and detail at null until set, and neither is checked here.
 */
using System.Collections.Generic;
using MILELOR.DMSFrame.Entity;

/*
—File:         　　　　custNotSaleUpdata.cs
—Create　Date：   　2019/7/24
—Description:      门店限购上传实体
*/


namespace MILELOR.Mobile.Model
{
    public class custNotSaleUpdata : updata
    {
        private int _softid;  // 软件编码（必填）

        /// <summary>
        /// 百货机号
        /// </summary>
        public int softid
        {
            get { return _softid; }
            set { _softid = value; }
        }

        private List<bi_t_cust_not_sale> _detail;

        /// <summary>
        /// 门店限购信息
        /// </summary>
        public List<bi_t_cust_not_sale> detail
        {
            get { return _detail; }
            set { _detail = value; }
        }
    }
}
