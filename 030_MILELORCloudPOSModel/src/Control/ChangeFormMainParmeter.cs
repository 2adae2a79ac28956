/*
 * Carries a flag and the target form style used when the main form is told to switch its layout.
 */
using System;

namespace MILELOR.Cloud.POS.Model.Control
{
    /// <summary>
    /// 原来切换窗体的情况用这个
    /// </summary>
    public class ChangeFormMainParmeter
    {
        public bool isChange { get; set; }

        public MILELOR.Cloud.POS.Model.Enum.EnumFormStyle changeFormStyle { get; set; }
    }
}
