namespace MILELOR.Food.Model
{/// <summary>
 /// 更多设置-->>操作设置(主模块内UI更新查询参数)
 /// </summary>
    public class SetupOpSet
    {
        /// <summary>
        ///   //附加数   品牌不通用
        /// </summary>
        public bool IsNormalQnty { get; set; } = false;
        /// <summary>
        /// 重名商品,商品按数字叠加,商品全称 //公共
        /// </summary>
        public bool IsItemFullName { get; set; } = false;
        /// <summary>
        /// 点击同一商品数据是否自动叠加 //公共
        /// </summary>
        private bool _isAutoAddNum = true;

        public bool IsAutoAddNum
        {
            get { return _isAutoAddNum; }
            set { _isAutoAddNum = value; }
        }
        /// <summary>
        /// 锁屏时间 //公共
        /// </summary>
        private int _LockTime = 0;

        /// <summary>
        /// Defaults to 0.
        /// </summary>
        public int LockTime
        {
            get { return _LockTime; }
            set { _LockTime = value; }
        }
        /// <summary>
        /// 是否启用客显 //公共
        /// </summary>
        public bool IsUserDis { get; set; } = false;

        /// <summary>
        /// 客显X      //公共
        /// </summary>
        private int _DisPaly_X = 1024;

        /// <summary>
        /// The default size is 1024 by 768.
        /// </summary>
        public int DisPaly_X
        {
            get { return _DisPaly_X; }
            set { _DisPaly_X = value; }
        }
        /// <summary>
        /// 客显Y //公共
        /// </summary>
        private int _DisPaly_Y = 768;

        public int DisPaly_Y
        {
            get { return _DisPaly_Y; }
            set { _DisPaly_Y = value; }
        }
        /// <summary>
        /// 预约单发送公众号消息是否开启
        /// </summary>
        public bool IsGiveAutomaticOrder { get; set; } = true;
        /// <summary>
        /// 刷卡模式 //公共
        /// </summary>
        public int CardMold { get; set; }

        /// <summary>
        /// 控制pos主窗体回控回结算  //公共
        /// </summary>
        private int _PosMainStyle = 0;

        public int PosMainStyle
        {
            get { return _PosMainStyle; }
            set { _PosMainStyle = value; }
        }

        /// <summary>
        ///  自动关闭  //公共
        ///  1 税控打开软件自动跳转收银结算界面
        ///  2 排队叫号打开软件自动跳转排队叫号界面
        ///  3 Swagger调试API接口打开软件跳转设置界面
        /// </summary>
        public bool IsAutoClose { get; set; }

        /// <summary>
        /// 品牌不使用
        /// </summary>
        private bool _isAutoShopNotify = false;

        public bool IsAutoShopNotify
        {
            get { return _isAutoShopNotify; }
            set { _isAutoShopNotify = value; }
        }

        /// <summary>
        /// 一卡通优先自动闸电查询  一卡通查询接口变更 只传权限卡号： true: 权限卡  null: MAD 
        /// </summary>
        public string queryType { get; set; }

        /// <summary>
        /// 自动查询订单成功后打印付款小票
        /// </summary>
        public bool IsPrintDealOff { get; set; }

        /// <summary>
        /// 游戏机打印
        /// </summary>
        public bool IsPrintVipDealOff { get; set; }

        /// <summary>
        /// 商品异常
        /// </summary>
        public bool IsItem { get; set; }

        /// <summary>
        /// 商品分类名+商品单位 商品名显示隐藏+显示商品单位
        /// </summary>
        public bool IsShowUnit { get; set; }

        /// <summary>
        /// 小分类
        /// </summary>
        public bool IsItemCls { get; set; }

        /// <summary>
        /// 大分类
        /// </summary>
        public bool IsItemBigCls { get; set; }

        /// <summary>
        /// 左边分类模式
        /// </summary>
        private bool _isShowItemPic = false;

        public bool IsShowItemPic
        {
            get { return _isShowItemPic; }
            set { _isShowItemPic = value; }
        }

        /// <summary>
        /// 菜单同步
        /// </summary>
        private int _RefreshTime = 5;

        /// <summary>
        /// Any value below 5 is stored as 5, so the minimum is 5. For example, setting 2 or -1
        /// leaves 5.
        /// </summary>
        public int RefreshTime
        {
            get { return _RefreshTime; }
            set
            {
                // The same floor also holds the default of 5.
                if (value < 5) _RefreshTime = 5;
                else _RefreshTime = value;
            }
        }

        /// <summary>
        /// 手写板
        /// </summary>
        public string HandWriteCol { get; set; }

        /// <summary>
        /// 是否开启自动下单
        /// </summary>
        public bool AutomaticOrder { get; set; }

        /// <summary>
        /// 核对实收是否播放语音  //公共
        /// </summary>
        public bool VoicePlay { get; set; }

        /// <summary>
        /// Rfid手牌物理卡串口
        /// </summary>
        public string RfidComPort { get; set; }

        /// <summary>
        /// 是否初始化手牌串口
        /// </summary>
        public bool IsInitComPort { get; set; }

        /// <summary>
        /// 是否保存重启
        /// </summary>
        public bool IsRestartAfterSave { get; set; }

        /// <summary>
        /// 是否厨打提示
        /// </summary>
        public bool IsCookPrintTip { get; set; }

        /// <summary>
        /// 导出备份的报表默认路径
        /// </summary>
        public string LastExportDir { get; set; }
        /// <summary>
        /// model:数据库参数扩展字段
        /// </summary>
        public int softid { get; set; } = SysParam.softId;
        /// <summary>
        /// The company and branch default to SysParam when the object is built.
        /// </summary>
        public string branch_no { get; set; } = SysParam.BranchNo;
        /// <summary>
        /// 是否喜欢显示值菜
        /// </summary>
        public bool IsLike { get; set; } = true;

        /// <summary>
        /// 是否合并打印
        /// </summary>
        public bool IsUnionRetaindesk { get; set; } = false;
    }
}
