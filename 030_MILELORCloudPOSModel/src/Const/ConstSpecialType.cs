/*
 * Holds the two-character special-price type codes used on sale lines, plus static checks that
 * sort a code into groups. Each check compares the code with ==, which is an ordinal,
 * case-sensitive match, so "a0" does not match A0. The checks are independent of each other, and a
 * code can pass more than one of them. For example, "00" passes both GetBoolSpecialType and
 * IsTJItem.
 */
namespace MILELOR.Cloud.POS.Model.Const
{
    public static class ConstSpecialType
    {
        #region 返倒结算
        public const string FDGJLSJ = "AS";//返倒价
        public const string FDGJDDWLSJ = "BS";//返倒金
        #endregion 返倒结算
        #region 特价(88)
        public const string LSTJ = "00";
        public const string LSZK = "01";
        public const string HYTJ = "10";
        public const string HYZK = "11";
        public const string ML = "20";
        public const string SDGJ = "30";
        public const string SDZK = "31";
        public const string TJDBCX = "40";
        public const string QQCX = "50";
        public const string MSCX = "60";
        public const string DEFBJ = "70";
        public const string LBJGCX = "80";
        public const string LBZKCX = "81";
        public const string LBLSJCX = "82";
        public const string LBHYJCX = "83";
        public const string PPJGCX = "90";
        public const string PPZKCX = "91";
        public const string PPLSJCX = "92";
        public const string PPHYJCX = "93";
        public const string LDCYTJ = "A0";
        public const string LDCYZK = "A1";
        public const string LDCYLSZK = "A2";
        public const string LDCYHYZK = "A3";

        /// <summary>
        /// B0未使用积分耗尽促销（实物）
        /// </summary>
        public const string MYSYCX_SP = "B0";
        /// <summary>
        /// B1未使用积分耗尽促销（人为）
        /// </summary>
        public const string MYSYCX_RL = "B1";
        /// <summary>
        /// C0购满100积分促销赠送
        /// </summary>
        public const string M100CX_ZS = "C0";
        /// <summary>
        /// C1购满100积分促销（人为）
        /// </summary>
        public const string M100CX_RL = "C1";
        /// <summary>
        /// C2购满100积分促销（差额折扣）
        /// </summary>
        public const string M100CX_CEZK = "C2";
        /// <summary>
        /// D0积分兑换
        /// </summary>
        public const string JFDH = "D0";
        #endregion

        #region 上打
        public const string SDASP = "SI";
        public const string SDALB = "SC";
        public const string SDAPP = "SP";
        #endregion

        #region FDB,FDA等参数特价标识方法
        /// <summary>
        /// Returns true for any non-empty code that is not ML ("20"), either return-price code
        /// ("AS", "BS") or one of the listed SpecCode members. For example, "00" gives true, while
        /// "20", null and "" give false.
        /// </summary>
        public static bool GetBoolSpecialType(string _SpecialType)
        {
            if (!string.IsNullOrEmpty(_SpecialType)
                && _SpecialType != ML
                && _SpecialType != FDGJLSJ
                && _SpecialType != FDGJDDWLSJ
                && _SpecialType != SpecCode.VIPTYPE00
                && _SpecialType != SpecCode.VIPTYPE01
                && _SpecialType != SpecCode.VIPTYPE02
                && _SpecialType != SpecCode.VIPTYPE03
                && _SpecialType != SpecCode.FDAI
                && _SpecialType != SpecCode.FDAS
                && _SpecialType != SpecCode.FDAV
                && _SpecialType != SpecCode.FDAV2
                && _SpecialType != SpecCode.FDAV3
                && _SpecialType != SpecCode.FDBI
                && _SpecialType != SpecCode.FDBS
                && _SpecialType != SpecCode.FDBV
                && _SpecialType != SpecCode.FDBV2
                && _SpecialType != SpecCode.FDBV3
                )
                return true;
            else
                return false;
        }
        /// <summary>
        /// True only for the six codes 00, 01, 10, 11, 40 and 50. Null or any other code gives
        /// false.
        /// </summary>
        public static bool IsTJItem(string _SpecialType)
        {
            if (_SpecialType == LSTJ
               || _SpecialType == HYTJ
               || _SpecialType == TJDBCX
               || _SpecialType == QQCX
               || _SpecialType == LSZK
               || _SpecialType == HYZK
               )
                return true;
            else
                return false;
        }
        /// <summary>
        /// True only for "30" and "31".
        /// </summary>
        public static bool IsDZItem(string _SpecialType)
        {
            if (_SpecialType == SDGJ
                || _SpecialType == SDZK)
                return true;
            else
                return false;
        }
        #endregion

        #region 未使用积分完> 购满100积分赠送  >连带促销
        /// <summary>
        /// 未使用积分耗尽促销(未使用积分完) 购满100积分赠送 连带促销(卖邻送)特价结算方式标准
        /// </summary>
        /// <param name="_SpecialType"></param>
        /// <returns></returns>
        public static bool IsMYSY_LDCY_M100(string _SpecialType)
        {
            // Matches eight codes: B0, B1, A0 to A3, C0 and C1. C2 and D0 give false here.
            if (_SpecialType == MYSYCX_RL
                || _SpecialType == MYSYCX_SP
                || _SpecialType == LDCYHYZK
                || _SpecialType == LDCYLSZK
                || _SpecialType == LDCYTJ
                || _SpecialType == LDCYZK
                || _SpecialType == M100CX_RL
                || _SpecialType == M100CX_ZS
                )
                return true;
            else
                return false;
        }
        #endregion 
    }
}
