using System;
using System.Collections.Generic;
using MILELOR.Mobile.Model;
using System.Data.SqlClient;
namespace MILELOR.Mobile.BLL
{
    public abstract class IAndroidGoods
    {
        /// <summary>
        /// 安卓创建商品资料
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public abstract Result NewItemInfo(bi_t_item_info param);

        /// <summary>
        /// 安卓创建大工序成品商品资料（对于store_app已经处理，废弃）
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public abstract Result NewBigItemInfo(bi_t_item_info param);
        /// <summary>
        /// 安卓修改商品资料
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public abstract Result UpdateItemInfo(List<bi_t_item_infoParam> param);
        /// <summary>
        /// 修改大工序成品原材料构成资料（对于store_app已经处理，废弃）
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public virtual Result UpdateBigItem(bi_t_item_infoParam param) { throw new NotImplementedException("不存在此接口"); }
        /// <summary>
        /// 生成子商品编码
        /// </summary>
        /// <returns></returns>
        public abstract Result GetItemSubNo(int softid, string itemClsNo,string supNo,string item_flag);
        /// <summary>
        /// 生成条码
        /// </summary>
        /// <returns></returns>
        public abstract Result GetItemBarcode(int softid, string itemSubNo, string item_flag);
        /// <summary>
        /// 删除商品颜色资料
        /// </summary>
        /// <returns></returns>
        public virtual Result DeleteItemColor(int softid, string itemNo, string colorNo) { throw new NotImplementedException("不存在此接口"); }
        /// <summary>
        /// 删除商品尺码资料和组别资料
        /// </summary>
        /// <returns></returns>
        public virtual Result DeleteItemCm(int softid, string itemNo, string cmNo, string grp_no_old, string grp_no_new) { throw new NotImplementedException("不存在此接口"); }
        /// <summary>
        /// 查询商品价格图片
        /// </summary>
        /// <returns></returns>
        public abstract Result SelectGoodInfo(int softid, string itemBarcode, string cityNo);
        /// <summary>
        /// 图片上传
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public abstract Result UploadPic(upImageParam param);

        public virtual Result InsColorGrp(int softid, List<string> bi_item_colorList) { throw new NotImplementedException("不存在此接口"); }
    }
}
