using MILELOR.Food.Model;

namespace MILELOR.Food.POS.Device
{
    /// <summary>
    /// 会员卡读卡器操作：Connect 选定的读卡器型号决定之后所有操作交给哪个 ICard 实现
    /// </summary>
    public class CardOpt
    {
        private CardFlags _cardFlag;

        /// <summary>
        /// 卡类型(射频/刷卡)
        /// </summary>
        public CardFlags CardFlag
        {
            get { return _cardFlag; }
        }

        private ICard _card = null;

        /// <summary>
        /// 连接设备
        /// </summary>
        public BizResult Connect(CardMolds cardMold, CardPortType cardPortType, string cardCheckPwd, int rate = 9600, int comNum = 1)
        {
            BizResult rResult = new BizResult();
            rResult.errMsg = "连接失败";
            rResult.bResult = false;
            switch (cardMold)
            {
                case CardMolds.MHRF:
                    this._cardFlag = CardFlags.RF;
                    this._card = new CardMH();
                    break;
                case CardMolds.MHRD:
                    this._cardFlag = CardFlags.RD;
                    this._card = new CardMH();
                    break;
                case CardMolds.HCRF:
                    this._cardFlag = CardFlags.RF;
                    this._card = new CardHC();
                    break;
                case CardMolds.HCRD:
                    this._cardFlag = CardFlags.RD;
                    this._card = new CardHC();
                    break;
                case CardMolds.NEWHCRF:
                    this._cardFlag = CardFlags.RF;
                    this._card = new NewCardHC();
                    break;
                default:
                    return rResult;
            }
            return this._card.Connect(this._cardFlag, cardPortType, cardCheckPwd, rate, comNum);
        }

        /// <summary>
        /// 寻卡
        /// </summary>
        public bool FindCard()
        {
            return this._card != null && this._card.FindCard();
        }

        /// <summary>
        /// 读卡号
        /// </summary>
        public BizResult ReadData()
        {
            if (this._card != null) return this._card.ReadData();
            return new BizResult() { bResult = false, errMsg = "未连接读卡器" };
        }

        /// <summary>
        /// 写卡内码
        /// </summary>
        public BizResult WriteData(string data)
        {
            if (this._card != null) return this._card.WriteData(data);
            return new BizResult() { bResult = false, errMsg = "未连接读卡器" };
        }

        /// <summary>
        /// 中断寻卡
        /// </summary>
        public BizResult BreakCardOp()
        {
            if (this._card != null) return this._card.BreakCardOp();
            return new BizResult() { bResult = false, errMsg = "未连接读卡器" };
        }

        /// <summary>
        /// 断开设备
        /// </summary>
        public BizResult Exit()
        {
            if (this._card != null) return this._card.Exit();
            return new BizResult() { bResult = false, errMsg = "未连接读卡器" };
        }

        /// <summary>
        /// 设置中的读卡器(setupOpSet.CardMold，即设置界面读卡器下拉框的序号：0 无，1 明华澳汉 M1-U010，
        /// 2 明华澳汉 SRD-U100，3 MILELOR-230Y，4 GH-230NZ)对应的型号，端口都为 USB
        /// </summary>
        public static void GetMoldAndPortType(PosConfig setupSet, out CardMolds cardMold, out CardPortType cardPortType)
        {
            cardMold = CardMolds.MHRF;
            cardPortType = CardPortType.Usb;
            switch (setupSet.setupOpSet.CardMold)
            {
                case 1:
                    cardMold = CardMolds.MHRF;
                    break;
                case 2:
                    cardMold = CardMolds.MHRD;
                    break;
                case 3:
                    cardMold = CardMolds.HCRF;
                    break;
                case 4:
                    cardMold = CardMolds.NEWHCRF;
                    break;
            }
        }
    }
}
