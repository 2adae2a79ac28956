/*
 * Handles the save and clear buttons of the setup form's third-party section. Both save handlers
 * run SetValues and confirm only when it returns true; btnSave_Click also writes the parameters
 * through WriteParameterToDbFile before confirming.
 */
using System;
using System.Windows.Forms;
using MILELOR.Food.ControlEx;
using MILELOR.Food.Model;
using MILELOR.Food.POS.Device;
using MILELOR.Food.POS.Pay;
using MILELOR.Utility;
using MILELOR.Food.POS.BLL;

namespace MILELOR.Food.POS.Base
{
    public partial class FrmSetupNew : FormBase
    {
        private void btnSave0_Click_1(object sender, EventArgs e)
        {
            bool blnret = SetValues();
            if (blnret)
            {
                MessageBoxEx.ShowOK("保存成功");
            }
        }

        /// <summary>
        /// 数据提交
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            // An empty secret only triggers a warning, and the save still goes ahead.
            if (edt_app_secret.Text == "")
            {
                MessageBoxEx.ShowWarning("您还没有授权登录第三方平台，无法从第三方平台自动调取验证码");
            }
            //数据校验
            bool blnret = SetValues();
            if (blnret)
            {

                //配置文件写入数据库
                bool WriteFlag = WriteParameterToDbFile(); 
                if (!WriteFlag)
                {
                    MessageBoxEx.ShowWarning("保存失败");
                    // Returning here keeps the success message from appearing after a failed
                    // write.
                    return;
                }
                
                MessageBoxEx.ShowOK("保存成功");
            }
        }

        /// <summary>
        /// 第三方认证信息
        /// </summary>
        private void btnClear_Click(object sender, EventArgs e)
        {
            edt_app_secret.Text = string.Empty;

        }
    }
}
