namespace MILELOR.Food.POS
{
    /// <summary>
    /// 操作类型：数字键盘(FrmNumKeys/FrmItemEdit)的输入方式，也作操作日志(pos_log.oper_type)的类型
    /// </summary>
    public enum OperType
    {
        Qnty,//修改数量
        Price,//修改价格
        inPrice,//输入价格
        RetQnty,//退菜数量
        DeskNo,//输入餐牌号
        ItemNothing,//输入沽清数量
        GiveQnty,//输入赠送数量
        ManualML,//输入抹零金额
        Buffet,//输入押金金额
        OrderSave,//订货保存
        RETURN,//退货
        FETCH,//取货
        RECEIVE,//收货
        Give,//赠送
        Delete,//删除
        Weight,//称重
        Preferential,//优惠
        Disc,//单品折扣
        Disc1,//整单折扣
        Ret,//退菜
        ShanChu,//删除单品
        打开钱箱,
        结算,
        按单合并
    }
}
