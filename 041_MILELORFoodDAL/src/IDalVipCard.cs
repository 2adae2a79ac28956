using System.Data.SqlClient;
using MILELOR.DBUtility;
using MILELOR.Food.Model;


/********************
 * 对象：会员客户的类 
 * 功能：会员客户的类,主要对会员客户管理,如查询,修改,添加,删除
 */

namespace MILELOR.Food.DAL
{
    /// <summary>
    /// Each change to a card takes a flow_id string, so every change is tied to a flow record.
    /// </summary>
    public interface IDalVipCard
    {
        /// <summary>
        /// 获取单专用号
        /// </summary>
        /// <param name="softid"></param>
        /// <returns></returns>
        int GetMaxFlow(int softid);

        #region 检查存在, bool Exists(vip_info)
        /// <summary>
        /// 检查存在, bool Exists(vip_info)
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="card_no"></param>
        /// <returns></returns>
        bool Exists(int softid, string card_no);
        #endregion 检查存在, bool Exists(vip_info)

        //补卡
        bool Exists_MagCard(int? softid, string vip_no);

        //判断卡号在会员卡表存在
        bool ExistsVipCardNo(int? softid, string card_no);

        //判断电话、卡号在会员信息表存在
        bool ExistsVipInId(int? softid, string card_no);

        /// <summary>
        /// 补卡
        /// </summary>
        /// <param name="vip_card"></param>
        /// <returns></returns>
        BizResult SupplementMagVipCardNo(vip_cardParam vip_card, string flow_id);


        //挂失
        BizResult StopMagVipCardNo(vip_cardParam vip_card, string flow_id);

        #region 新增一条数据,  bool Add(vip_info model)
        /// <summary>
        /// 新增一条数据,  bool Add(vip_info model)
        /// </summary>
        /// <param name="model">实体</param>
        /// <returns></returns>
        BizResult Add(vip_cardParam model, string flow_id);
        #endregion 新增一条数据,  bool Add(vip_info model)

        #region 修改一条数据, bool Update(vip_info model)
        /// <summary>
        /// 修改一条数据, bool Update(vip_info model)
        /// </summary>
        /// <param name="model">实体</param>
        /// <returns></returns>
        BizResult Update(vip_cardParam model, string flow_id);
        #endregion 修改一条数据, bool Update(vip_info model)
    }
}
