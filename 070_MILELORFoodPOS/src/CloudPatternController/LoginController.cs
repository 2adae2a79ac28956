/*
 * Validates login form input before a login attempt, showing a message box for the first rule that
 * fails and returning false, or returning true when every rule passes. Both LoginCheck overloads
 * run the same checks in the same order, and the second adds a four-digit branch number between
 * the enterprise ID and operator checks.
 */
using MILELOR.Food.ControlEx;
using System.Text.RegularExpressions;


namespace MILELOR.Food.POS.CloudPatternController
{
    public class LoginController
    {
        public bool LoginCheck(string softid, string operId, string Pwd)
        {
            // softid must be non-null. The length test runs before the digit test, so "1234567"
            // gets the length message, while "12ab56" passes it and gets the digit message.
            if (softid.Length != 6)
            {
                MessageBoxEx.Show(softid + "企业ID不等于6位,请传入正确的企业ID！");
                return false;
            }
            if (!Regex.IsMatch(softid, "^([0-9]{1,})$"))
            {
                MessageBoxEx.Show(softid + "请传入正确数字的企业ID！");
                return false;
            }
            // Only emptiness is checked here, so a single space passes.
            if (string.IsNullOrEmpty(operId))
            {
                MessageBoxEx.Show("请输入操作员！");
                return false;
            }
            if (string.IsNullOrEmpty(Pwd))
            {
                MessageBoxEx.Show("请输入操作员密码！");
                return false;
            }
            return true;
        }
        public bool LoginCheck(string softid, string branchNo, string operId, string Pwd)
        {
            if (softid.Length != 6)
            {
                MessageBoxEx.Show(softid + "企业ID不等于6位,请传入正确的企业ID！");
                return false;
            }
            if (!Regex.IsMatch(softid, "^([0-9]{1,})$"))
            {
                MessageBoxEx.Show(softid + "请传入正确数字的企业ID！");
                return false;
            }
            // branchNo must be non-null too, and "012A" fails only the digit test below.
            if (branchNo.Length != 4)
            {
                MessageBoxEx.Show(branchNo + "机构号不等于4位,请传入正确的机构号！");
                return false;
            }
            if (!Regex.IsMatch(branchNo, "^([0-9]{1,})$"))
            {
                MessageBoxEx.Show(branchNo + "请传入正确数字的机构号！");
                return false;
            }
            if (string.IsNullOrEmpty(operId))
            {
                MessageBoxEx.Show("请输入操作员！");
                return false;
            }
            if (string.IsNullOrEmpty(Pwd))
            {
                MessageBoxEx.Show("请输入操作员密码！");
                return false;
            }
            return true;
        }

        public bool Login(string softid, string branchNo, string operId, string Pwd)
        {
            return true;
        }
    }
}
