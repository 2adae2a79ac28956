/*
 * Decides whether the logged-in operator may run a function or sell at a given discount rate. When
 * the operator may not, it can ask another operator to approve through a modal FrmAuthOper login.
 * A function tag is first mapped by GetCodeGrant to a menu row for the till's trade, and that
 * row's code_grant is searched for in SysParam.sGrant. Discount limits are read instead from rule
 * text in SysParam.sGrantValue, located with FindRuleIndex. Every check method returns true for
 * operator id "1001". The Check methods never show a dialog, while the Authorized overloads do.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using MILELOR.Food.Model;

namespace MILELOR.Food.POS
{
    /// <summary>
    /// 操作人名授权
    /// 操作+授权包括数量与折扣率（管理层权限）
    /// </summary>
    public class AuthOper
    {

        /// <summary>
        /// 检查权限
        /// </summary>
        /// <param name="roleTag">权限</param>
        /// <returns></returns>
        public static bool CheckAuthorized(string roleTag)
        {
            // Tests without prompting. The grant is the mapped code_grant, or roleTag itself when
            // there is no mapping row. It passes when that grant appears anywhere in
            // SysParam.sGrant, ignoring case. For example, a mapped grant "C9" with an sGrant that
            // contains "c9" gives true. An empty SysParam.sGrant gives false.
            string grant = string.Empty;
            string codeName = string.Empty;
            bool authFlag = false;
            if (SysParam.operId == "1001")
            {
                return authFlag = true;                
            }
            
            sys_menuCodeParam codeGrant = GetCodeGrant(roleTag);
            if (codeGrant != null)
            {
                grant = codeGrant.code_grant;
                codeName = codeGrant.code_name;
            }
            else
            {
                grant = roleTag;
            }

            if (!string.IsNullOrWhiteSpace(SysParam.sGrant) && SysParam.sGrant.ToLower().IndexOf(grant.ToLower()) >= 0 && !string.IsNullOrWhiteSpace(grant))
            {
                authFlag = true;
            }
            else
            {
                authFlag = false;
            }
            return authFlag;
        }

        /// <summary>
        /// 检查权限
        /// </summary>
        /// <param name="roleTag">权限</param>
        /// <returns></returns>
        public static bool Authorized(string roleTag, ref string AuthUserId)
        {
            // Runs the same test as CheckAuthorized(string), but on failure it shows FrmAuthOper
            // with the grant code and the menu name. Only an OK result returns true and copies the
            // approving operator's id into AuthUserId. Cancel, and the "1001" shortcut, leave
            // AuthUserId as the caller passed it.
            string grant=string.Empty;
            string codeName=string.Empty;
            bool authFlag = false;
            if (SysParam.operId == "1001")
            {
                return authFlag = true;
            }
            sys_menuCodeParam codeGrant = GetCodeGrant(roleTag);
            if (codeGrant != null)
            {
                grant = codeGrant.code_grant;
                codeName = codeGrant.code_name;
            }
            else 
            {
                grant = roleTag;
            }

            if (!string.IsNullOrWhiteSpace(SysParam.sGrant) && SysParam.sGrant.ToLower().IndexOf(grant.ToLower()) >= 0 && !string.IsNullOrWhiteSpace(grant))
            {
                authFlag = true;
            }
            else
            {
                FrmAuthOper frmAuthOper = new FrmAuthOper(grant, codeName);
                DialogResult dialogResult = frmAuthOper.ShowDialog();
                if (dialogResult == DialogResult.OK)
                {
                    // The id is read before Dispose below.
                    AuthUserId = frmAuthOper.AuthUserId;
                    authFlag = true;
                }
                // A form shown with ShowDialog is hidden rather than disposed when it closes, so
                // it is released here.
                frmAuthOper.Dispose();
            }
            return authFlag;
        }

        /// <summary>
        /// 根据代码的组装的字段到sys_menuCodeParam获取相关信息
        /// </summary>
        /// <param name="roleTag"></param>
        /// <returns></returns>
        public static sys_menuCodeParam GetCodeGrant(string roleTag)
        {
            // code_key carries the tag to look up; menu_type narrows the rows to the till's trade.
            sys_menuCodeParam model = new sys_menuCodeParam();
            model.code_key = roleTag;
            // menu_type is "01" for 快餐 and "02" for Restaurant, as BizSysMenu gives the till's menu; any
            // other trade leaves it unset, so the menu rows of every type are searched.
            if (SysParam.Trade == PosTrade.快餐)
            {
                model.menu_type = "01";
            }
            else if (SysParam.Trade == PosTrade.Restaurant)
            {
                model.menu_type = "02";
            }
            BLL.BizSysMenu bzSysMenu = new BLL.BizSysMenu();
            PageQueryResult<sys_menuCodeParam> result = bzSysMenu.GetSysMenu(model);
            // Only the first matching row is used. A failed query or an empty result returns null,
            // and callers then fall back to roleTag as the grant.
            if (result.bResult && result.LstResult != null && result.LstResult.Count > 0)
            {
                return result.LstResult[0];
            }
            return null;
        }

        /// <summary>
        /// 传入权限索引号获取
        /// </summary>
        /// <param name="roleTag">C9T</param>
        /// <returns></returns>
        public static string GetMenuGrant(string roleTag)
        {
            // Parses roleTag as a MenuGrant member name, ignoring case, and returns that member's
            // name as it is declared, so differently cased spellings of one member give the same
            // text. Input that cannot be parsed gives an empty string.
            MenuGrant menuOper ;
            string menuGrant = string.Empty;
            if (Enum.TryParse(roleTag, true,out menuOper))
            {
                menuGrant = menuOper.ToString();
            }
            return menuGrant;
        }

        /// <summary>
        /// 检查折扣率权限
        /// </summary>
        /// <param name="roleTag">权限</param>
        /// <returns></returns>
        public static bool Authorized(string roleTag, decimal disRate)
        {
            // Checks a discount rate against the limit stored for roleTag, prompting for approval
            // only when the rate is below that limit.
            bool authFlag = false;
            if (SysParam.operId == "1001")
            {
                return authFlag=true; 
            }
            string grant = string.Empty;
            string codeName = string.Empty;
            sys_menuCodeParam codeGrant = GetCodeGrant(roleTag);
            if (codeGrant != null)
            {
                grant = codeGrant.code_grant;
                codeName = codeGrant.code_name;
                // From here on, the rule search and the message switch use the mapped code instead
                // of the caller's tag.
                roleTag = grant;
            }
            // When there is no matching rule text, an empty sGrantValue or a disRate of zero or
            // less, the result is true with no limit applied.
            if (!string.IsNullOrWhiteSpace(SysParam.sGrantValue) && SysParam.sGrantValue.ToLower().IndexOf(roleTag.ToLower()) >= 0 && disRate > 0)
            {
                // Cuts sGrantValue from the rule whose tag equals roleTag (case-insensitive) to the
                // end. If no rule has exactly that tag, the first occurrence of roleTag is used.
                string controlStr = SysParam.sGrantValue.Substring(FindRuleIndex(SysParam.sGrantValue, roleTag));
                // For sGrantValue "C2:80|x;C3:90" and roleTag "C3", controlStr is "C3:90". Cutting
                // at the first ';', taking the part after the first ':', and keeping what comes
                // before any '|' leaves "90", so rate is 90.
                decimal rate = Utility.Utils.ToDecimal(controlStr.Split(new char[] { ';', '；' })[0].Split(new char[] { ':', '：' })[1].Split('|')[0]);
                // A rate equal to the limit is allowed; only a lower one needs approval.
                if (disRate < rate)
                {

                    // rate / 10 shows the limit in 折, so 90 gives "9". The switch picks the
                    // whole-order or single-item wording, and any other code keeps the whole-order
                    // text set here.
                    string strMsg = "整单低于" + (rate / 10).ToString() + "折销售";
                    switch (roleTag)
                    {
                        case "C3":
                            strMsg = "整单低于" + (rate / 10).ToString() + "折销售";
                            break;
                        case "C2":
                            strMsg = "单品低于" + (rate / 10).ToString() + "折销售";
                            break;
                    }
                    // disRate goes to the dialog as its rate, and the approver's login is checked
                    // with CheckAuthorized(grant, disRate). The approver's id is not returned by
                    // this overload.
                    FrmAuthOper frmAuthOper = new FrmAuthOper(grant, codeName,disRate,strMsg);
                    DialogResult dialogResult = frmAuthOper.ShowDialog();
                    if (dialogResult == DialogResult.OK)
                    {
                        authFlag = true;
                    }
                    frmAuthOper.Dispose();
                }
                else
                {
                    authFlag = true;
                }
            }
            else
            {
                authFlag = true;
            }
            return authFlag;
        }

        /// <summary>
        /// 检查权限不弹出授权
        /// </summary>
        /// <param name="roleTag">权限</param>
        /// <returns></returns>
        public static bool CheckAuthorized(string roleTag, decimal disRate)
        {
            // Checks without prompting, using roleTag exactly as given with no GetCodeGrant
            // mapping. A zero rate always passes. If no rule for the tag exists, the result is
            // false, whereas Authorized(roleTag, disRate) returns true in that case. FrmAuthOper
            // relies on the zero-rate pass when it is built without a rate.
            bool authFlag = false;
            if (disRate == 0)
            {
                return authFlag = true;
            }
            if (SysParam.operId == "1001")
            {
                return authFlag=true; 
            }
            if (!string.IsNullOrWhiteSpace(SysParam.sGrantValue) && SysParam.sGrantValue.ToLower().IndexOf(roleTag.ToLower()) >= 0)
            {
                string controlStr = SysParam.sGrantValue.Substring(FindRuleIndex(SysParam.sGrantValue, roleTag));
                decimal rate = Utility.Utils.ToDecimal(controlStr.Split(new char[] { ';', '；' })[0].Split(new char[] { ':', '：' })[1].Split('|')[0]);
                if (disRate < rate)
                {
                    authFlag = false;
                }
                else
                {
                    authFlag = true;
                }
            }
            else
            {
                authFlag = false;
            }
            return authFlag;
        }

        /// <summary>
        /// 得到授权控制的字符串
        /// </summary>
        /// <returns></returns>
        public static string GetGrant_Value(string roleTag)
        {
            // Returns the text after the first colon of the last ';'-separated segment that starts
            // with roleTag. The match here is case-sensitive. For example, "C3:90|5;C2:80" with
            // "C3" gives "90|5", and no matching segment gives an empty string.
            if (string.IsNullOrWhiteSpace(SysParam.sGrantValue))
                return string.Empty;
            string codeValue = string.Empty;
            if (SysParam.sGrantValue.Contains(roleTag))
            {
                string[] strArry = SysParam.sGrantValue.Split(new char[] { ';', '；' });
                if (strArry != null && strArry.Length > 0)
                {
                    for (int j = 0; j < strArry.Length; j++)
                    {
                        if (strArry[j].StartsWith(roleTag))
                        {
                            string[] arry = strArry[j].Split(new char[] { ':', '：' });
                            if (arry != null && arry.Length > 1)
                            {
                                codeValue = arry[1];
                            }
                        }
                    }
                }
            }
            return codeValue;
        }

        /// <summary>
        /// Finds where the rule for roleTag begins. The tag must sit at the start of the string or
        /// right after ';' or '；', and must be followed by ':' or '：'. For example, in
        /// "xc3:70;c3:90" with "c3", index 1 is skipped because 'x' comes before it, and 7 is
        /// returned. If no occurrence qualifies, the first plain occurrence is used, or -1 when the
        /// tag is absent.
        /// </summary>
        private static int FindRuleIndex(string grantValue, string roleTag)
        {
            string lower = grantValue.ToLower();
            string tag = roleTag.ToLower();
            int idx = lower.IndexOf(tag);
            while (idx >= 0 && idx < lower.Length)
            {
                int end = idx + tag.Length;
                bool startOk = idx == 0 || lower[idx - 1] == ';' || lower[idx - 1] == '；';
                bool endOk = end < lower.Length && (lower[end] == ':' || lower[end] == '：');
                if (startOk && endOk)
                {
                    return idx;
                }
                idx = lower.IndexOf(tag, idx + 1);
            }
            return lower.IndexOf(tag);
        }
    }
}
