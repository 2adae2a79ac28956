/*
 * Wraps one card reader behind a single object: Connect picks a reader class from the requested
 * mold, records the mold and the RF or RD flag, and keeps the reader in _card. Every later
 * operation forwards to that reader and returns its Result unchanged. When no reader has been set,
 * each operation returns a failure Result with 未连接读卡器, and FindCard returns false.
 * GetMoldAndPortType turns the numeric card setting from SysPara into the mold and port type that
 * Connect expects.
 */
using System.IO.Ports;
using System.Security.Permissions;
using MILELOR.Utility;
using MILELOR.Cloud.POS.Model;

namespace MILELOR.Cloud.POS.Device
{
    public class CardOpt
    {

        /// <summary>
        /// Written only by Connect, to the mold it handled; before the first matching Connect it
        /// holds default(CardMolds).
        /// </summary>
        private CardMolds _cardMold;
        /// <summary>
        /// RF or RD, chosen by Connect to match the mold; it is the same flag handed to the
        /// reader's own Connect.
        /// </summary>
        private CardFlags _cardFlag;
        /// <summary>
        /// 会员卡模式
        /// </summary>
        public CardMolds CardMold
        {
            get
            {
                return _cardMold;
            }
        }
        /// <summary>
        /// Read-only view of the flag recorded by the last Connect that matched a mold.
        /// </summary>
        public CardFlags CardFlag
        {
            get
            {
                return _cardFlag;
            }
        }

        /// <summary>
        /// Null until Connect meets a mold it knows; it is assigned even when that reader's Connect
        /// then fails. The not-null test in each method below depends on this.
        /// </summary>
        private ICard _card = null;

        /// <summary>
        /// 连接设备
        /// </summary>
        /// <param name="cardMold">卡类型</param>
        /// /// <param name="cardPortType">端口类型</param>
        /// <param name="cardCheckPwd">卡密码</param>
        /// <param name="rate">端口速率</param>
        /// <param name="comNum">com 口号</param>
        /// <returns></returns>
        public Result Connect(CardMolds cardMold,CardPortType cardPortType,string cardCheckPwd, int rate = 9600, int comNum = 1)
        {

            // Starts as a failure, so a mold outside the switch returns 连接失败 and leaves any
            // earlier reader, mold and flag in place.
            Result rResult = new Result();

            rResult.errMsg = "连接失败";
            rResult.bResult = false;
            // Each case sets flag, mold and reader class, then passes the port type, password,
            // rate and COM number through unchanged. CardMH and CardHC each serve two molds, which
            // differ only in the RF or RD flag they pass.
            switch (cardMold)
            {
                case CardMolds.MHRF:
                    this._cardFlag = CardFlags.RF;
                    this._cardMold = CardMolds.MHRF;
                    this._card = new CardMH();
                    rResult = this._card.Connect(CardFlags.RF, cardPortType, cardCheckPwd, rate, comNum);
                    break;
                case CardMolds.MHRD:
                    this._cardFlag = CardFlags.RD;
                    this._cardMold = CardMolds.MHRD;
                    this._card = new CardMH();
                    rResult = this._card.Connect(CardFlags.RD, cardPortType, cardCheckPwd,  rate, comNum);
                    break;
                case CardMolds.HCRF:
                    this._cardFlag = CardFlags.RF;
                    this._cardMold = CardMolds.HCRF;
                    this._card = new CardHC();
                    rResult = this._card.Connect(CardFlags.RF, cardPortType, cardCheckPwd, rate, comNum);
                    break;
                case CardMolds.HCRD:
                    this._cardFlag = CardFlags.RD;
                    this._cardMold = CardMolds.HCRD;
                    this._card = new CardHC();
                    rResult = this._card.Connect(CardFlags.RD, cardPortType, cardCheckPwd, rate, comNum);
                    break;
                case CardMolds.BWRF:
                    this._cardFlag = CardFlags.RF;
                    this._cardMold = CardMolds.BWRF;
                    this._card = new CardBW230Y();
                    rResult = this._card.Connect(CardFlags.RF, cardPortType, cardCheckPwd, rate, comNum);
                    break;
                case CardMolds.BWRFNew:
                    this._cardFlag = CardFlags.RF;
                    // Here CardMold is recorded as BWRF, so the reader class CardBW230YNew is the
                    // only thing that separates this case from BWRF.
                    this._cardMold = CardMolds.BWRF;
                    this._card = new CardBW230YNew();
                    rResult = this._card.Connect(CardFlags.RF, cardPortType, cardCheckPwd, rate, comNum);
                    break;
                case CardMolds.MHURFR330:
                    this._cardFlag = CardFlags.RF;
                    this._cardMold = CardMolds.MHURFR330;
                    this._card = new CardMHURFR330();
                    rResult = this._card.Connect(CardFlags.RF, cardPortType, cardCheckPwd, rate, comNum);
                    break;
            }
            return rResult;
        }

        /// <summary>
        /// 寻卡
        /// </summary>
        /// <returns></returns>
        public bool FindCard()
        {
            bool bReturn = false;
            // Without a reader this returns false, the same value a search that finds no card
            // would give.
            if (this._card != null)
            {
                return this._card.FindCard();
            }
            return bReturn;
        }

        /// <summary>
        /// 读卡号
        /// </summary>
        /// <returns></returns>
        public Result ReadData()
        {
            Result rResult = new Result();
            rResult.bResult = false;
            rResult.errMsg = "读卡失败";
            // The reader's own Result is returned as is; the local one is used only to report
            // 未连接读卡器.
            if (this._card != null)
            {
                return this._card.ReadData();
            }
            else
            {
                rResult.errMsg = "未连接读卡器";
                return rResult;
            }
        }

        /// <summary>
        /// 写卡内码
        /// </summary>
        /// <param name="data">写入的内码</param>
        /// <returns></returns>
        public Result WriteData(string data)
        {
            Result rResult = new Result();
            rResult.bResult = false;
            rResult.errMsg = "写卡失败";
            if (this._card != null)
            {
                // data goes to the reader with no check of its content or length at this level.
                return this._card.WriteData(data);
            }
            else
            {
                rResult.errMsg = "未连接读卡器";
                return rResult;
            }
        }

        /// <summary>
        /// 中断寻卡
        /// </summary>
        /// <returns></returns>
        public Result BreakCardOp()
        {
            Result rResult = new Result();
            rResult.bResult = false;
            rResult.errMsg = "中断失败";
            if (this._card != null)
            {
                // Forwarded with no change to CardMold, CardFlag or _card.
                return this._card.BreakCardOp();
            }
            else
            {
                rResult.errMsg = "未连接读卡器";
                return rResult;
            }
        }

        /// <summary>
        /// 验证密码
        /// </summary>
        /// <param name="pwd"></param>
        /// <returns></returns>
        public Result CheckPwd(string pwd)
        {
            Result rResult = new Result();
            rResult.bResult = false;
            rResult.errMsg = "密码验证失败";
            if (this._card != null)
            {
                // pwd is forwarded on its own terms; it is a separate argument from the
                // cardCheckPwd given to Connect.
                return this._card.CheckPwd(pwd);
            }
            else
            {
                rResult.errMsg = "未连接读卡器";
                return rResult;
            }
        }

        /// <summary>
        /// 重置密码
        /// </summary>
        /// <param name="pwd"></param>
        /// <returns></returns>
        public Result ResetPwd(string pwd)
        {
            Result rResult = new Result();
            rResult.bResult = false;
            rResult.errMsg = "恢复初始密码失败";
            if (this._card != null)
            {
                // Forwarded to the reader with the given pwd; the outcome and message come from
                // the reader.
                return this._card.ResetPwd(pwd);
            }
            else
            {
                rResult.errMsg = "未连接读卡器";
                return rResult;
            }
        }

        /// <summary>
        /// 重启设备
        /// </summary>
        /// <returns></returns>
        public Result ReSet()
        {
            Result rResult = new Result();
            rResult.bResult = false;
            rResult.errMsg = "重置失败";
            if (this._card != null)
            {
                // Forwards to the reader; _card is kept, so later calls still reach the same
                // reader object.
                return this._card.ReSet();
            }
            else
            {
                rResult.errMsg = "未连接读卡器";
                return rResult;
            }
        }

        /// <summary>
        /// 断开设备
        /// </summary>
        /// <returns></returns>
        public Result Exit()
        {
            Result rResult = new Result();
            rResult.bResult = false;
            rResult.errMsg = "断开失败";
            if (this._card != null)
            {
                // Exit leaves _card, CardMold and CardFlag set, so calls after it still go to the
                // same reader object rather than to the 未连接读卡器 branch.
                return this._card.Exit();
            }
            else
            {
                rResult.errMsg = "未连接读卡器";
                return rResult;
            }
        }


        #region 静态方法


        /// <summary>
        /// Maps the integer setupOpSet.CardMold setting onto a mold for Connect: values 1 to 6 each
        /// pick one mold, and any other value falls back to MHRF. cardPortType comes out as Usb on
        /// every path; for example, setting 5 gives BWRFNew and Usb.
        /// </summary>
        public static void GetMoldAndPortType(SetupSet setupSet,out CardMolds cardMold,out CardPortType cardPortType)
        {
            // Both out values are set first because an out parameter must be assigned on every
            // path, including a setting outside 1 to 6.
            cardMold=CardMolds.MHRF;
            cardPortType = CardPortType.Usb;
            switch (setupSet.setupOpSet.CardMold)
            {
                case 1: //明华射频读卡
                    cardMold = CardMolds.MHRF;
                    
                    break;
                case 2: //明华刷卡读卡
                    cardMold = CardMolds.MHRD;
                    
                    break;
                case 3: //恒彩射频读卡
                    cardMold = CardMolds.HCRF;
                    cardPortType = CardPortType.Usb;
                   
                    break;
                case 4: //老型号射频读卡
                    cardMold = CardMolds.BWRF;
                    cardPortType = CardPortType.Usb;

                    break;
                   
                case 5: //新型号射频读卡
                    cardMold = CardMolds.BWRFNew;
                    cardPortType = CardPortType.Usb;

                    break;
                case 6: //明华射频读卡
                    cardMold = CardMolds.MHURFR330;
                    cardPortType = CardPortType.Usb;

                    break;
            }
        }

        #endregion
    }
}
