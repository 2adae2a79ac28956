/*
 * Checks login input before sign-in. LoginCheck tests the company ID, the operator and the
 * password in that order, shows a message for the first problem it finds and returns false, or
 * returns true if all pass. Login ignores its arguments and returns true.
 */
using MILELOR.Food.Printer.BLL;
using MILELOR.Utility;
using MILELOR.Food.ControlEx;
using MILELOR.Food.Model;
using System.Text.RegularExpressions;

namespace MILELOR.Food.Printer
{
    public class LoginController
    {
        /// <summary>
        /// 用户登录验证
        /// </summary>
        /// <param name="softid">软件编号</param>
        /// <param name="operId">操作员ID</param>
        /// <returns></returns>
        public bool LoginCheck(string softid, string operId, string Pwd)
        {
            // softid must not be null, because Length is read before any other test. Length runs
            // first, so "ab12cd" passes it and is then rejected by the digits-only pattern.
            if (softid.Length != 6)
            {
                MessageBoxEx.Show(softid + "企业ID不等于6位,请传入正确的企业ID！"); return false;
            }
            else if (!Regex.IsMatch(softid, @"^([0-9]{1,})$"))
            {
                MessageBoxEx.Show(softid + "请传入正确数字的企业ID！"); return false;
            }
            else if (string.IsNullOrEmpty(operId))
            {
                MessageBoxEx.Show("请输入操作员！"); return false;
            }
            else if (string.IsNullOrEmpty(Pwd))
            {
                MessageBoxEx.Show("请输入操作员密码！"); return false;
            }
            return true;
        }
        public bool Login(string softid, string branchNo, string operId, string Pwd)
        {
            return true;
        }
    }
}
