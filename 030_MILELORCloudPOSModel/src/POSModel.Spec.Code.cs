/*
 * Holds fixed short string codes as static properties, groups some of them into an allow-list, and
 * checks a sale type against that list. SpecCode's properties have private setters and are set
 * only by their initializers, so outside code can read them but not change them. AllowSpec builds
 * its array from those properties the first time it is used. IsSpecLmtSpareVipPrc normalizes a
 * sale type and then looks it up in that array. StaticGrant exposes three more readonly codes that
 * are separate from the allow-list.
 */
using System;
using System.Linq;

using MILELOR.Utility;

namespace MILELOR.Cloud.POS.Model
{
    /// <summary>
    /// Codes are grouped by their first character, and within most groups the second character
    /// counts up from 0. Values are compared as whole strings, so "AV" and "AV2" are different
    /// codes even though one is a prefix of the other.
    /// </summary>
    public static class SpecCode
    {
        public static string LSTJ { get; private set; } = "00";
        public static string LSZK { get; private set; } = "01";
        public static string LSHYZK { get; private set; } = "02";
        public static string HYTJ { get; private set; } = "10";
        public static string HYZK { get; private set; } = "11";
        public static string HYHYZK { get; private set; } = "12";
        public static string ML { get; private set; } = "20";//买满
        public static string SDGJ { get; private set; } = "30";
        public static string SDZK { get; private set; } = "31";
        public static string TJDBCS { get; private set; } = "40";
        public static string QQCX { get; private set; } = "50";//全券促销
        public static string MJCX { get; private set; } = "60";//满减金额
        public static string DEFBJ { get; private set; } = "70";
        public static string LPJGCX { get; private set; } = "80";
        public static string LPZKCX { get; private set; } = "81";
        public static string LPLSJCX { get; private set; } = "82";
        public static string LPHYJCX { get; private set; } = "83";
        public static string PPJGCX { get; private set; } = "90";//品牌固价
        public static string PPZKCX { get; private set; } = "91";//品牌折扣
        public static string PPLSJCX { get; private set; } = "92";//品牌零售折
        public static string PPHYJCX { get; private set; } = "93";//品牌会员折
        
        public static string HSJGCX { get; private set; } = "H0";
        public static string HSZKCX { get; private set; } = "H1";
        public static string HSLSJCX { get; private set; } = "H2";
        public static string HSHYJCX { get; private set; } = "H3";

        public static string LDCYTJ { get; private set; } = "A0";
        public static string LDCYZK { get; private set; } = "A1";
        public static string LDCYLSZK { get; private set; } = "A2";
        public static string LDCYHYZK { get; private set; } = "A3";
        public static string LDCYHY2ZK { get; private set; } = "A4";
        public static string LDCYHY3ZK { get; private set; } = "A5";

        public static string MYSYCXSP { get; private set; } = "B0";//买一送一
        public static string MYSYCXRL { get; private set; } = "B1";//买一送一送货

        public static string M100J1CXZS { get; private set; } = "C0";
        public static string M100J1CXRL { get; private set; } = "C1";
        public static string M100J1CXCEZK { get; private set; } = "C2";



        public static string JFDF { get; private set; } = "D0";//积分抵付

        public static string LDCYALPTJCX { get; private set; } = "E0";
        public static string LDCYALPZKCX { get; private set; } = "E1";
        public static string LDCYALPLSJZKCX { get; private set; } = "E2";
        public static string LDCYALPHYJZKCX { get; private set; } = "E3";


        public static string LDCYAPPTJCX { get; private set; } = "F0";
        public static string LDCYAPPZKCX { get; private set; } = "F1";
        public static string LDCYAPPLSJZKCX { get; private set; } = "F2";
        public static string LDCYAPPHYJZKCX { get; private set; } = "F3";


        public static string XYALPCX { get; private set; } = "G1";
        public static string XYAPPCX { get; private set; } = "G2";


        public static string SDASP { get; private set; } = "SI";
        public static string SDALB { get; private set; } = "SC";
        public static string SDAPP { get; private set; } = "SP";

        /// <summary>
        /// The four V codes and the ten FD-prefixed codes below are the only values AllowSpec
        /// accepts. Every other code in SpecCode, and each StaticGrant code, fails
        /// IsSpecLmtSpareVipPrc.
        /// </summary>
        public static string VIPTYPE00 { get; private set; } = "V0";
        public static string VIPTYPE01 { get; private set; } = "V1";
        public static string VIPTYPE02 { get; private set; } = "V2";
        public static string VIPTYPE03 { get; private set; } = "V3";

        public static string FDAI { get; private set; } = "AI";
        public static string FDAS { get; private set; } = "AS";
        public static string FDAV { get; private set; } = "AV";
        public static string FDAV2 { get; private set; } = "AV2";
        public static string FDAV3 { get; private set; } = "AV3";

        public static string FDBI { get; private set; } = "BI";
        public static string FDBS { get; private set; } = "BS";
        public static string FDBV { get; private set; } = "BV";
        public static string FDBV2 { get; private set; } = "BV2";
        public static string FDBV3 { get; private set; } = "BV3";

    }
    public static class AllowSpec
    {
        /// <summary>
        /// Holds fourteen entries: the four VIP type codes and five codes each from the A and B
        /// families. It is filled when AllowSpec is first touched, which runs SpecCode's
        /// initializers first, so no entry is null.
        /// </summary>
        public static string[] AllowSpecLmtSpareVipPrc = new string[]
        {
            SpecCode.VIPTYPE00,
            SpecCode.VIPTYPE01,
            SpecCode.VIPTYPE02,
            SpecCode.VIPTYPE03,

            SpecCode.FDAI,
            SpecCode.FDAS,
            SpecCode.FDAV,
            SpecCode.FDAV2,
            SpecCode.FDAV3,

            SpecCode.FDBI,
            SpecCode.FDBS,
            SpecCode.FDBV,
            SpecCode.FDBV2,
            SpecCode.FDBV3,
        };
        /// <summary>
        /// Returns true when the normalized sale type is empty or exactly equals an entry in
        /// AllowSpecLmtSpareVipPrc. LINQ Contains uses the default case-sensitive ordinal string
        /// equality here. For example, a value that normalizes to "BV3" passes, while one that
        /// normalizes to "10" does not.
        /// </summary>
        public static bool IsSpecLmtSpareVipPrc(string SaleType)
        {
            // The input is normalized first so that the empty test and the lookup both see the
            // same value. The raw parameter is overwritten and not used after this line.
            SaleType = Utils.ToStringEx(SaleType, true);
            // An empty sale type counts as allowed, so only a non-empty value that is missing from
            // the list is rejected.
            bool res = (SaleType == "") || AllowSpecLmtSpareVipPrc.Contains(SaleType);
            return res;

        }
    }
    /// <summary>
    /// These three codes are readonly fields rather than properties, and they are not part of
    /// AllowSpec's list.
    /// </summary>
    public static class StaticGrant
    {
        public static readonly string BQ = "BQ";
        public static readonly string A6 = "A6";
        public static readonly string RS = "RS";
    }
}
