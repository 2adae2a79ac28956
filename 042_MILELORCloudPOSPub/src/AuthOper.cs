/*
 * Decides whether the current operator may perform a tagged action: it grants the action outright,
 * refuses it, or shows the FrmAuthOper dialog and accepts only DialogResult.OK. Every public
 * method returns true when SysPara.operId is "1001". The plain overloads test whether the tag
 * occurs in SysPara.sGrant. The rate-based overloads instead parse a numeric limit for the tag out
 * of a grant-value string and compare it with the supplied rate or amount. That string is the
 * static GrantValue when AuthOperId is non-empty and SysPara.Instance.setupOpSet.IsAuths is false,
 * and SysPara.sGrantValue otherwise; CheckAuthorized takes it as an argument and never shows a
 * dialog.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using MILELOR.Cloud.POS.Model;
using MILELOR.Utility;

namespace MILELOR.Cloud.POS.Pub
{
    //授权认证

    public class AuthOper
    {
        /// <summary>
        /// A non-empty value, together with IsAuths being false, makes the rate-based Authorized
        /// overloads read limits from GrantValue instead of SysPara.sGrantValue; only emptiness is
        /// tested here.
        /// </summary>
        public static string AuthOperId = string.Empty;
        /// <summary>
        /// Grant-value string read in that case, parsed as entries such as "A7:80;AW:5", where the
        /// number after the colon and before any '|' is the limit for that tag.
        /// </summary>
        public static string GrantValue = string.Empty;//授权人整单权限
        /// <summary>
        /// Tags "ai", "bp" and "bq" (any case) pass without a prompt when they are absent from
        /// SysPara.sGrant, and every other tag passes without a prompt when present. Anything not
        /// passed is refused for "br" and otherwise decided by the dialog, which receives sheetNo
        /// and itemIds. E.g. sGrant containing "bp" with roleTag "BP": the tag is in the single set
        /// and found, so the dialog is shown.
        /// </summary>
        public static bool Authorized(string roleTag, List<string> itemIds, string sheetNo = "")
        {
            if (SysPara.operId == "1001")
            {
                return true;
            }

            // Lower-casing both sides makes the Contains tests case-insensitive; the match is a
            // plain substring search over the whole grant string.
            string grantStr = SysPara.sGrant.ToLower();
            #region 单品权限 
            string roleTagLower = roleTag.ToLower();
            string[] single = new[] { "ai", "bp", "bq" };
            bool bIsSingle = single.Contains(roleTagLower);
            bool flag = grantStr.Contains(roleTagLower);
            if (bIsSingle)
            {
                if (flag==false)
                {
                    return true;
                }
            }
            else
            {
                if (flag == true)
                {
                    return true;
                }
            }
            #endregion 单品权限

            // "br" is refused only after the grant test, so a grant string containing "br" still
            // returns true above.
            if (roleTagLower == "br")
            {
                return false;
            }

            // The using block disposes the dialog once ShowDialog returns; only OK counts as
            // approval, so closing or cancelling gives false.
            using (FrmAuthOper frmAuth = new FrmAuthOper(roleTag, sheetNo, itemIds, decimal.Zero, ""))
            {
                var result = frmAuth.ShowDialog();
                return result == DialogResult.OK;
            }
        }
        /// <summary>
        /// Unlike Authorized, every tag here passes without a prompt when absent from
        /// SysPara.sGrant and prompts when present, with no special tag set and no "br" refusal.
        /// E.g. sGrant "a7" with roleTag "A7" shows the dialog.
        /// </summary>
        public static bool AuthorizedNor(string roleTag, string sheetNo = "", string itemId = "")
        {
            if (SysPara.operId == "1001")
            {
                return true;
            }
            string grantStr = SysPara.sGrant.ToLower();
            if (!grantStr.Contains(roleTag.ToLower()))
            {
                return true;
            }
            FrmAuthOper frmAuth = new FrmAuthOper(roleTag, sheetNo, itemId, decimal.Zero, "");
            var result = frmAuth.ShowDialog();
            // Disposed by hand because a form shown with ShowDialog is not disposed when it
            // closes.
            frmAuth.Dispose();
            return result == DialogResult.OK;
        }
        /// <summary>
        /// Same rules as the item-list overload above, but the dialog receives a single itemId.
        /// </summary>
        public static bool Authorized(string roleTag, string sheetNo = "", string itemId = "")
        {
            if (SysPara.operId == "1001")
            {
                return true;
            }

            string grantStr = SysPara.sGrant.ToLower();
            #region 单品权限 
            string roleTagLower = roleTag.ToLower();
            string[] single = new[] { "ai", "bp", "bq" };
            bool bIsSingle = single.Contains(roleTagLower);
            bool flag = grantStr.Contains(roleTagLower);
            if (bIsSingle)
            {
                if (flag == false)
                {
                    return true;
                }
            }
            else
            {
                if (flag == true)
                {
                    return true;
                }
            }
            #endregion 单品权限

            if (roleTagLower == "br")
            {
                return false;
            }

            FrmAuthOper frmAuth = new FrmAuthOper(roleTag, sheetNo, itemId, decimal.Zero, "");
            var result = frmAuth.ShowDialog();
            frmAuth.Dispose();
            return result == DialogResult.OK;
        }
        /// <summary>
        /// roleTag and the limit come from the first element, so param must be non-empty:
        /// FirstOrDefault on an empty list yields null and the property read throws. A needed
        /// dialog receives the whole param list, not just the offending entries. A tag found in the
        /// grant string but other than A7, AA, AW or A9 leaves Flag false, so the method returns
        /// false without prompting.
        /// </summary>
        public static bool Authorized(List<MoreItemChgPri> param)
        {
            bool Flag = false;
            if (SysPara.operId == "1001")
            {
                return true;
            }
            // Picks GrantValue; the else branch repeats the same checks against
            // SysPara.sGrantValue, so a change to one branch has to be copied to the other.
            if (!string.IsNullOrEmpty(AuthOperId) && !SysPara.Instance.setupOpSet.IsAuths)
            {
                string roleTag = param.FirstOrDefault().roleTag;//权限
                string sheet_no = param.FirstOrDefault().sheet_no;
                // Only positive rates are compared: rates 0, 85 and 70 leave 85 and 70. If none
                // remain, or the grant string is empty or lacks the tag, the result is true
                // without a prompt.
                List<MoreItemChgPri> listChgPri = param.FindAll(p => p.disRate > 0);
                if (listChgPri?.Count > 0 && !string.IsNullOrWhiteSpace(GrantValue) && GrantValue.ToLower().IndexOf(roleTag.ToLower()) >= 0)
                {
                    // Takes the text from the first occurrence of roleTag to the end. A missing
                    // tag is caught by the check above and lets the action through.
                    var sGrantValueC = GrantValue.Substring(GrantValue.ToLower().IndexOf(roleTag.ToLower()), GrantValue.Length - GrantValue.ToLower().IndexOf(roleTag.ToLower()));//单交易权限值
                    // Worked example: GrantValue "A7:80|1;AW:5" with roleTag "A7" splits on ';' to
                    // "A7:80|1", on ':' to "80|1", and on '|' to "80", so drate is 80. Full-width
                    // separators are accepted too; the entry must contain a colon, or index [1]
                    // throws.
                    var drate = Utils.ToDecimal(sGrantValueC.Split(new[] { ';', '；' })[0].Split(new[] { ':', '：' })[1].Split('|')[0]);

                    if (roleTag == "A7" || roleTag == "AA")
                    {
                        //判断已选择的商品多项有单个折扣低于折扣权限设置折扣的,调出授权输入框
                        List<MoreItemChgPri> param2 = listChgPri.FindAll(p => p.disRate > drate);
                        // Passes only if every remaining rate is strictly above the limit, so a
                        // rate equal to the limit counts as too low. E.g. with limit 80 and rates
                        // 85 and 80, param2 holds one of two entries and the dialog is shown.
                        if (param2.Count == listChgPri.Count)
                        {
                            Flag = true;
                        }
                        else
                        {
                            // The limit is divided by 10 for display, so 80 appears as 8; the
                            // switch picks the A7 or AA wording.
                            var msg = "整单低于" + (drate / 10).ToString() + "折销售";
                            switch (roleTag)
                            {
                                case "A7":
                                    msg = "整单低于" + (drate / 10).ToString() + "折销售";
                                    break;
                                case "AA":
                                    msg = "单品低于" + (drate / 10).ToString() + "折销售";
                                    break;
                                default:
                                    break;
                            }
                            FrmAuthOper frmAuth = new FrmAuthOper(param, msg);
                            var result = frmAuth.ShowDialog();
                            frmAuth.Dispose();
                            if (result == DialogResult.OK)
                            {
                                Flag = true;
                            }
                        }
                    }
                    else if (roleTag == "AW")
                    {
                        // For rounding (AW), as in the single-value overload, approval is needed
                        // when any amount is above a positive limit.
                        List<MoreItemChgPri> param2 = listChgPri.FindAll(p => p.disRate > drate && drate > 0);
                        if (param2.Count == 0)
                        {
                            Flag = true;
                        }
                        else
                        {
                            var msg = "手动抹零金额大于" + drate.ToString();
                            switch (roleTag)
                            {
                                case "AW":
                                    msg = "手动抹零金额大于" + drate.ToString();
                                    break;
                                default:
                                    break;
                            }
                            FrmAuthOper frmAuth = new FrmAuthOper(param, msg);
                            var result = frmAuth.ShowDialog();
                            frmAuth.Dispose();
                            if (result == DialogResult.OK)
                            {
                                Flag = true;
                            }
                        }
                    }

                    else if (roleTag == "A9")//改价
                    {
                        //判断改价金额低于折扣
                        List<MoreItemChgPri> param2 = listChgPri.FindAll(p => p.disRate > drate);
                        // Same all-strictly-above rule as A7 and AA, with its own message.
                        if (param2.Count == listChgPri.Count)
                        {
                            Flag = true;
                        }
                        else
                        {
                            var msg = "改价金额低于" + (drate / 10).ToString() + "折销售";
                            FrmAuthOper frmAuth = new FrmAuthOper(param, msg);
                            var result = frmAuth.ShowDialog();
                            frmAuth.Dispose();
                            if (result == DialogResult.OK)
                            {
                                Flag = true;
                            }
                        }
                    }
                }
                else
                {
                    Flag = true;
                }
            }
            else
            {
                string roleTag = param.FirstOrDefault().roleTag;//权限
                string sheet_no = param.FirstOrDefault().sheet_no;
                List<MoreItemChgPri> listChgPri = param.FindAll(p => p.disRate > 0);
                if (listChgPri?.Count > 0 && !string.IsNullOrWhiteSpace(SysPara.sGrantValue) && SysPara.sGrantValue.ToLower().IndexOf(roleTag.ToLower()) >= 0)
                {
                    // Same parse as in the branch above, here reading SysPara.sGrantValue.
                    var sGrantValueC = SysPara.sGrantValue.Substring(SysPara.sGrantValue.ToLower().IndexOf(roleTag.ToLower()), SysPara.sGrantValue.Length - SysPara.sGrantValue.ToLower().IndexOf(roleTag.ToLower()));//单交易权限值
                    var drate = Utils.ToDecimal(sGrantValueC.Split(new[] { ';', '；' })[0].Split(new[] { ':', '：' })[1].Split('|')[0]);

                    if (roleTag == "A7" || roleTag == "AA")
                    {
                        //判断已选择的商品多项有单个折扣低于折扣权限设置折扣的,调出授权输入框
                        List<MoreItemChgPri> param2 = listChgPri.FindAll(p => p.disRate > drate);
                        if (param2.Count == listChgPri.Count)
                        {
                            Flag = true;
                        }
                        else
                        {
                            var msg = "整单低于" + (drate / 10).ToString() + "折销售";
                            switch (roleTag)
                            {
                                case "A7":
                                    msg = "整单低于" + (drate / 10).ToString() + "折销售";
                                    break;
                                case "AA":
                                    msg = "单品低于" + (drate / 10).ToString() + "折销售";
                                    break;
                                default:
                                    break;
                            }
                            FrmAuthOper frmAuth = new FrmAuthOper(param, msg);
                            var result = frmAuth.ShowDialog();
                            frmAuth.Dispose();
                            if (result == DialogResult.OK)
                            {
                                Flag = true;
                            }
                        }
                    }
                    else if (roleTag == "AW")
                    {
                        List<MoreItemChgPri> param2 = listChgPri.FindAll(p => p.disRate > drate && drate > 0);
                        if (param2.Count == 0)
                        {
                            Flag = true;
                        }
                        else
                        {
                            var msg = "手动抹零金额大于" + drate.ToString();
                            switch (roleTag)
                            {
                                case "AW":
                                    msg = "手动抹零金额大于" + drate.ToString();
                                    break;
                                default:
                                    break;
                            }
                            FrmAuthOper frmAuth = new FrmAuthOper(param, msg);
                            var result = frmAuth.ShowDialog();
                            frmAuth.Dispose();
                            if (result == DialogResult.OK)
                            {
                                Flag = true;
                            }
                        }
                    }

                    else if (roleTag == "A9")//改价
                    {
                        //判断改价金额低于折扣
                        List<MoreItemChgPri> param2 = listChgPri.FindAll(p => p.disRate > drate);
                        if (param2.Count == listChgPri.Count)
                        {
                            Flag = true;
                        }
                        else
                        {
                            var msg = "改价金额低于" + (drate / 10).ToString() + "折销售";
                            FrmAuthOper frmAuth = new FrmAuthOper(param, msg);
                            var result = frmAuth.ShowDialog();
                            frmAuth.Dispose();
                            if (result == DialogResult.OK)
                            {
                                Flag = true;
                            }
                        }
                    }
                }
                else
                {
                    Flag = true;
                }
            }
            return Flag;
        }
        /// <summary>
        /// Same choice of grant string as the list overload, but the check runs only when disRate
        /// is above zero, and the dialog receives roleTag, sheetNo, itemId and disRate. Here a rate
        /// equal to the limit passes for A7, AA and A9, and a limit of 0 turns the check off. Tags
        /// found in the grant string other than the four return false.
        /// </summary>
        public static bool Authorized(string roleTag, decimal disRate, string sheetNo = "", string itemId = "")
        {
            bool Flag = false;
            if (SysPara.operId == "1001")
            {
                Flag = true;
                return Flag;
            }
            
            if (!string.IsNullOrEmpty(AuthOperId) && !SysPara.Instance.setupOpSet.IsAuths)
            {
                if (!string.IsNullOrWhiteSpace(GrantValue) && GrantValue.ToLower().IndexOf(roleTag.ToLower()) >= 0 && disRate > 0)
                {
                    var sGrantValueC = GrantValue.Substring(GrantValue.ToLower().IndexOf(roleTag.ToLower()), GrantValue.Length - GrantValue.ToLower().IndexOf(roleTag.ToLower()));//单交易权限值
                    decimal drate = Utils.ToDecimal(sGrantValueC.Split(new[] { ';', '；' })[0].Split(new[] { ':', '：' })[1].Split('|')[0]);

                    if (roleTag == "A7" || roleTag == "AA")
                    {
                        // Prompts only below a non-zero limit: with limit 80, rate 75 prompts and
                        // rate 80 passes.
                        if (disRate < drate && drate != 0)
                        {
                            var msg = "整单低于" + (drate / 10).ToString() + "折销售";
                            switch (roleTag)
                            {
                                case "A7":
                                    msg = "整单低于" + (drate / 10).ToString() + "折销售";
                                    break;
                                case "AA":
                                    msg = "单品低于" + (drate / 10).ToString() + "折销售";
                                    break;
                                default:
                                    break;
                            }
                            FrmAuthOper frmAuth = new FrmAuthOper(roleTag, sheetNo, itemId, disRate, msg);
                            var result = frmAuth.ShowDialog();
                            frmAuth.Dispose();
                            if (result == DialogResult.OK)
                            {
                                Flag = true;
                            }
                        }
                        else
                        {
                            Flag = true;
                        }
                    }
                    else if (roleTag == "AW")
                    {
                        // With limit 5, amount 6 prompts and amount 5 passes; a limit of zero or
                        // below never prompts.
                        if (disRate > drate && drate > 0)
                        {
                            var msg = "手动抹零金额大于" + drate.ToString();
                            switch (roleTag)
                            {
                                case "AW":
                                    msg = "手动抹零金额大于" + drate.ToString();
                                    break;
                                default:
                                    break;
                            }
                            FrmAuthOper frmAuth = new FrmAuthOper(roleTag, sheetNo, itemId, disRate, msg);
                            var result = frmAuth.ShowDialog();
                            frmAuth.Dispose();
                            if (result == DialogResult.OK)
                            {
                                Flag = true;
                            }
                        }
                        else
                        {
                            Flag = true;
                        }
                    }

                    else if (roleTag == "A9")//改价
                    {
                        //判断改价金额低于折扣
                        string msg = "";
                        if (disRate < drate && drate != 0)
                        {
                            msg = "改价金额低于" + (drate / 10).ToString() + "折销售";
                            FrmAuthOper frmAuth = new FrmAuthOper(roleTag, sheetNo, itemId, disRate, msg);
                            var result = frmAuth.ShowDialog();
                            frmAuth.Dispose();
                            if (result == DialogResult.OK)
                            {
                                Flag = true;
                            }
                        }
                        else Flag = true;
                    }
                }
                else
                {
                    // Reached for an empty grant string, a missing tag, or a disRate of zero or
                    // below.
                    Flag = true;
                }
            }
            else
            {
                // Same checks against SysPara.sGrantValue; keep this branch in step with the one
                // above.
                if (!string.IsNullOrWhiteSpace(SysPara.sGrantValue) && SysPara.sGrantValue.ToLower().IndexOf(roleTag.ToLower()) >= 0 && disRate > 0)
                {
                    var sGrantValueC = SysPara.sGrantValue.Substring(SysPara.sGrantValue.ToLower().IndexOf(roleTag.ToLower()), SysPara.sGrantValue.Length - SysPara.sGrantValue.ToLower().IndexOf(roleTag.ToLower()));//单交易权限值
                    decimal drate = Utils.ToDecimal(sGrantValueC.Split(new[] { ';', '；' })[0].Split(new[] { ':', '：' })[1].Split('|')[0]);


                    if (roleTag == "A7" || roleTag == "AA")
                    {
                        if (disRate < drate && drate != 0)
                        {
                            var msg = "整单低于" + (drate / 10).ToString() + "折销售";
                            switch (roleTag)
                            {
                                case "A7":
                                    msg = "整单低于" + (drate / 10).ToString() + "折销售";
                                    break;
                                case "AA":
                                    msg = "单品低于" + (drate / 10).ToString() + "折销售";
                                    break;
                                default:
                                    break;
                            }
                            FrmAuthOper frmAuth = new FrmAuthOper(roleTag, sheetNo, itemId, disRate, msg);
                            var result = frmAuth.ShowDialog();
                            frmAuth.Dispose();
                            if (result == DialogResult.OK)
                            {
                                Flag = true;
                            }
                        }
                        else
                        {
                            Flag = true;
                        }
                    }
                    else if (roleTag == "AW")
                    {
                        if (disRate > drate && drate > 0)
                        {
                            var msg = "手动抹零金额大于" + drate.ToString();
                            switch (roleTag)
                            {
                                case "AW":
                                    msg = "手动抹零金额大于" + drate.ToString();
                                    break;
                                default:
                                    break;
                            }
                            FrmAuthOper frmAuth = new FrmAuthOper(roleTag, sheetNo, itemId, disRate, msg);
                            var result = frmAuth.ShowDialog();
                            frmAuth.Dispose();
                            if (result == DialogResult.OK)
                            {
                                Flag = true;
                            }
                        }
                        else
                        {
                            Flag = true;
                        }
                    }

                    else if (roleTag == "A9")//改价
                    {
                        //判断改价金额低于折扣
                        string msg = "";
                        if (disRate < drate && drate != 0)
                        {
                            msg = "改价金额低于" + (drate / 10).ToString() + "折销售";
                            FrmAuthOper frmAuth = new FrmAuthOper(roleTag, sheetNo, itemId, disRate, msg);
                            var result = frmAuth.ShowDialog();
                            frmAuth.Dispose();
                            if (result == DialogResult.OK)
                            {
                                Flag = true;
                            }
                        }
                        else Flag = true;
                    }
                }
                else
                {
                    Flag = true;
                }
            }
            return Flag;
        }
        /// <summary>
        /// 验证是否有操作权限
        /// </summary>
        /// <param name="roleTag"></param>
        /// <param name="disRate"></param>
        /// <returns></returns>
        public static bool CheckAuthorized(string grantValue, string roleTag, decimal disRate)
        {
            // Returns true straight away for a zero rate, for tags other than A7, AA, AW and A9,
            // and for operator "1001". An empty grantValue, or one lacking the tag, gives false,
            // the opposite of the Authorized overloads, where it passes. A negative disRate is not
            // caught by the zero test and is compared like any other value.
            var Flag = false;
            if (disRate == 0)
            {
                return Flag = true;
            }
            if (roleTag != "A7" && roleTag != "AA" && roleTag != "AW" && roleTag != "A9")
            {
                //只校验 (折扣 抹零 改价) 这几项功能
                return Flag = true;
            }
            if (SysPara.operId == "1001")
            {
                return Flag = true;
            }

            if (!string.IsNullOrWhiteSpace(grantValue) && grantValue.ToLower().IndexOf(roleTag.ToLower()) >= 0)
            {
                var sGrantValueC = grantValue.Substring(grantValue.ToLower().IndexOf(roleTag.ToLower()), grantValue.Length - grantValue.ToLower().IndexOf(roleTag.ToLower()));//单交易权限值
                decimal drate = Utils.ToDecimal(sGrantValueC.Split(new[] { ';', '；' })[0].Split(new[] { ':', '：' })[1].Split('|')[0]);
                // For A7, AA and A9 a rate below the limit fails and an equal rate passes:
                // grantValue "AA:85" gives false for rate 80 and true for rate 85.
                if (disRate < drate)
                {
                    Flag = false;
                }
                else
                {
                    Flag = true;
                }
                // For AW only an amount above a positive limit fails, e.g. limit 5 with amount 5
                // gives true.
                if (roleTag == "AW")//抹零特殊处理。上面默认处理 只有低于才需要授权。抹零 反之需要授权
                {
                    Flag = !(disRate > drate && drate > 0);
                }


            }
            else
            {
                Flag = false;
            }
            return Flag;
        }
    }
}
