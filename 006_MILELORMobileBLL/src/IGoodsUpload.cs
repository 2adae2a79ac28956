/*
 * Declares, as an abstract base class, the item-data operations a PDA upload client provides:
 * creating and updating item info, fetching item sub numbers and barcodes, looking up goods info,
 * uploading pictures and files, and checking whether an item exists. Every member returns a
 * Model.Result. Nine members are abstract, so every concrete subclass must implement them. The
 * five virtual members throw NotImplementedException with the message "不存在此接口" unless a subclass
 * overrides them, so callers need a concrete implementation that supports the operation.
 */
using System;
using System.Collections.Generic;

namespace MILELOR.Mobile.BLL
{
    /// <summary>
    /// HttpClient操作PDA上传数据
    /// </summary>
    public abstract class IGoodsUpload
    {
        #region 款信息表操作

        /// <summary>
        /// 新增款信息
        /// </summary>
        public abstract MILELOR.Mobile.Model.Result NewBiItemInfo(MILELOR.Mobile.Model.bi_t_item_info param);

        /// <summary>
        ///  修改款信息
        /// </summary>
        public abstract MILELOR.Mobile.Model.Result UpdateBiItemInfo(MILELOR.Mobile.Model.bi_t_item_info param);

        /// <summary>
        ///  获取商品货号--资料上传
        /// </summary>
        /// <param name="itemClsNo">小类编码</param>
        /// <param name="supNo">负责人</param>
        /// <param name="softid">窗体ID</param>
        public abstract MILELOR.Mobile.Model.Result GetItemSubNo(int softid, string itemClsNo, string supNo, string item_flag);

        /// <summary>
        /// 获取条码
        /// </summary>
        public abstract MILELOR.Mobile.Model.Result GetItemBarcode(int softid, string itemSubNo, string item_flag);

        /// <summary>
        /// 删除款颜色
        /// </summary>
        public virtual MILELOR.Mobile.Model.Result DeleteItemColor(int softid, string itemNo, string colorNo) { throw new NotImplementedException("不存在此接口"); }

        /// <summary>
        /// 款指定颜色，删除款颜色尺码信息
        /// </summary>
        public virtual MILELOR.Mobile.Model.Result DeleteItemCm(int softid, string itemNo, string cmNo, string grp_no_old, string grp_no_new) { throw new NotImplementedException("不存在此接口"); }

        /// <summary>
        /// 删除款颜色尺码条码
        /// </summary>
        public virtual MILELOR.Mobile.Model.Result DelBiItemBarcode(MILELOR.Mobile.Model.DelItemBarParam param) { throw new NotImplementedException("不存在此接口"); }

        /// <summary>
        /// 获取款指定颜色尺码信息
        /// </summary>
        public abstract MILELOR.Mobile.Model.Result SelectGoodInfo(int softid, string itemBarcode, string cityNo);

        /// <summary>
        /// 上传款图片用
        /// </summary>
        public abstract MILELOR.Mobile.Model.Result UploadPic(MILELOR.Mobile.Model.upImageParam param);

        /// <summary>
        /// 订单 上传图片用
        /// </summary>
        public abstract MILELOR.Mobile.Model.Result UploadOrderPic(MILELOR.Mobile.Model.upImageParam param);
        /// <summary>
        /// 插入款颜色组
        /// </summary>
        public virtual MILELOR.Mobile.Model.Result InsColorGrp(int softid, List<string> bi_item_colorList) { throw new NotImplementedException("不存在此接口"); }


        #endregion

        #region 文件上传
        /// <summary>
        /// Abstract, so every concrete subclass must supply file upload. It takes the same
        /// UploadParam type that GetCustomSetup uses.
        /// </summary>
        public abstract MILELOR.Mobile.Model.Result UploadFile(MILELOR.Mobile.Model.UploadParam param);
        #endregion

        /// <summary>
        /// The argument order here is barcode then softid, the reverse of the other methods, which
        /// take softid first, so positional calls must follow this order.
        /// </summary>
        public abstract MILELOR.Mobile.Model.Result ExistItemInfo(string barcode, int softid);
        /// <summary>
        /// The base version throws NotImplementedException, so a subclass that does not override it
        /// fails when it is called, not when it is compiled.
        /// </summary>
        public virtual MILELOR.Mobile.Model.Result GetCustomSetup(MILELOR.Mobile.Model.UploadParam param) { throw new NotImplementedException("不存在此接口"); }
    }
}
