namespace MILELOR.Cloud.POS.Transfer
{
    /// <summary>
    /// 枚举值，对应上传信息的方法名。上传时使用的方法名
    /// </summary>
    public enum NetReqEnum
    {
        /// <summary>
        /// 需要下载的表
        /// </summary>
        [System.ComponentModel.Description("需要下载的表")]
        GetDownInfo,

        /// <summary>
        /// 删除图片文件
        /// </summary>
        [System.ComponentModel.Description("删除图片文件")]
        DeleteImages,

        /// <summary>
        /// 删除档案文件
        /// </summary>
        [System.ComponentModel.Description("删除档案文件")]
        DeleteItemFile,

        /// <summary>
        /// 下载
        /// </summary>
        [System.ComponentModel.Description("下载")]
        DownData,

        /// <summary>
        /// 下载图片
        /// </summary>
        [System.ComponentModel.Description("下载图片")]
        DownImgData,

        /// <summary>
        /// 下载档案新方法
        /// </summary>
        [System.ComponentModel.Description("下载档案新方法")]
        DownItemData,

        /// <summary>
        /// 获取商品大图
        /// </summary>
        [System.ComponentModel.Description("获取商品大图")]
        GetBigPic,

        /// <summary>
        /// 获取单号
        /// </summary>
        [System.ComponentModel.Description("获取单号")]
        GetFreeNo,

        /// <summary>
        /// 获取兑换礼品
        /// </summary>
        [System.ComponentModel.Description("获取兑换礼品")]
        GetGiftLst,

        /// <summary>
        /// 获取机号
        /// </summary>
        [System.ComponentModel.Description("获取机号")]
        GetJh,

        /// <summary>
        /// 获取最大单号
        /// </summary>
        [System.ComponentModel.Description("获取最大单号")]
        GetMaxSheetNo,

        /// <summary>
        /// 会员充值
        /// </summary>
        [System.ComponentModel.Description("会员充值")]
        GetPublicInfo,

        /// <summary>
        /// 是否需要下载
        /// </summary>
        [System.ComponentModel.Description("是否需要下载")]
        IsDownData,

        /// <summary>
        /// 登陆
        /// </summary>
        [System.ComponentModel.Description("登陆")]
        Login,

        /// <summary>
        /// 新建档案
        /// </summary>
        [System.ComponentModel.Description("新建档案")]
        NewItemInfo,

        /// <summary>
        /// 新增会员
        /// </summary>
        [System.ComponentModel.Description("新增会员")]
        NewVipInfo,

        /// <summary>
        /// 积分兑换
        /// </summary>
        [System.ComponentModel.Description("积分兑换")]
        SaveScoreExchange,

        /// <summary>
        /// 查询库存
        /// </summary>
        [System.ComponentModel.Description("查询库存")]
        SelectStock,

        /// <summary>
        /// 批量查询库存
        /// </summary>
        [System.ComponentModel.Description("批量查询库存")]
        SelectStockNumS,

        /// <summary>
        /// 查询
        /// </summary>
        [System.ComponentModel.Description("查询")]
        SelectVipInfo,

        /// <summary>
        /// 修改会员
        /// </summary>
        [System.ComponentModel.Description("修改会员")]
        UpdateVipInfo,

        /// <summary>
        /// 检查会员卡是否存在
        /// </summary>
        [System.ComponentModel.Description("检查会员卡是否存在")]
        VipExistCardNo,

        /// <summary>
        /// 会员积分加减
        /// </summary>
        [System.ComponentModel.Description("会员积分加减")]
        VipSoreExChange,

        /// <summary>
        /// 会员充值
        /// </summary>
        [System.ComponentModel.Description("会员充值")]
        VipRecharge,

        /// <summary>
        /// 查询库存数量
        /// </summary>
        [System.ComponentModel.Description("查询库存数量")]
        SelectStockNum,
        /// <summary>
        /// 识别是否有档案需要下载(大数据)
        /// </summary>
        [System.ComponentModel.Description("识别是否有档案需要下载(大数据)")]
        CheckBigDataDownLoad,
        /// <summary>
        /// 大数据档案下载
        /// </summary>
        [System.ComponentModel.Description("大数据档案下载")]
        BigDataDownLoad
    }
}
