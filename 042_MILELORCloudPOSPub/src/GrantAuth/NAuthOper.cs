using MILELOR.Cloud.POS.Model.Enum;

namespace MILELOR.Cloud.POS.Pub.GrantAuth
{
    /// <summary>
    /// 按权限类型授权：把 AuthType 换成权限代码后交给 AuthOper。
    /// 权限代码按 AuthType 的顺序编号：A0..A9、AA..AZ，之后按 BizCommon.GetAuthOperName 的代码表：BA..BE、修改金额 BH。
    /// </summary>
    public class NAuthOper
    {
        /// <summary>
        /// 权限校验，无权限时弹出授权窗口
        /// </summary>
        public static bool Authorized(AuthType authType)
        {
            return AuthOper.Authorized(GetRoleTag(authType));
        }

        /// <summary>
        /// 带折扣率的权限校验（折扣、抹零）
        /// </summary>
        public static bool Authorized(AuthType authType, decimal disRate)
        {
            return AuthOper.Authorized(GetRoleTag(authType), disRate, string.Empty);
        }

        private static string GetRoleTag(AuthType authType)
        {
            const string digits = "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZ";
            int index = (int)authType;
            return index < digits.Length ? "A" + digits[index] : "B" + "ABCDEH"[index - digits.Length];
        }
    }
}
