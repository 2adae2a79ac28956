/*
 * FuncGrantList pairs an MD5 string with a list of FuncGrant entries, and each entry is a var_id
 * and var_value string pair.
 */
using System.Collections.Generic;

namespace MILELOR.Cloud.POS.Model
{
    /// <summary>
    /// 授权功能列表
    /// </summary>
    public class FuncGrantList
    {
        /// <summary>
        /// Backing field only; the MD5 property stores and returns it unchanged and computes
        /// nothing.
        /// </summary>
        private string _MD5;
        /// <summary>
        /// 校验码
        /// </summary>
        public string MD5
        {
            get { return _MD5; }
            set { _MD5 = value; }
        }

        /// <summary>
        /// 功能列表
        /// </summary>
        public List<FuncGrant> FGList { get; set; }
    }



    /// <summary>
    /// 授权信息
    /// </summary>
    public class FuncGrant
    {
        /// <summary>
        /// Neither field is checked, so a list may hold duplicate or null var_id values.
        /// </summary>
        private string _var_id;
        private string _var_value;

        /// <summary>
        /// 授权ID
        /// </summary>
        public string var_id
        {
            get { return _var_id; }
            set { _var_id = value; }
        }


        /// <summary>
        /// 授权值
        /// </summary>
        public string var_value
        {
            get { return _var_value; }
            set { _var_value = value; }
        }
    }
}
