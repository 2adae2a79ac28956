/*
 * Carries the three login inputs for an operator as a plain mutable object. softid is a nullable
 * int and the two credentials are strings, all null until set.
 */
using System;

namespace MILELOR.Cloud.POS.Model.BrileNor
{
    /// <summary>
    /// 操作员登录参数类
    /// </summary>
    public class sys_operParam
    {
        private System.Nullable<int> _softid;
        private string _oper_id;
        /// <summary>
        /// oper_pw is held as an ordinary string, and the setter stores it exactly as given with no
        /// trimming or transformation, so whitespace and case reach the consumer unchanged.
        /// </summary>
        private string _oper_pw;

        #region 构造函数
        public sys_operParam()
        {
        }
        #endregion
        #region 属性

        /// <summary>
        /// softid
        /// </summary>
        public System.Nullable<int> softid
        {
            get
            {
                return this._softid;
            }
            set
            {
                this._softid = value;
            }
        }

        /// <summary>
        /// 操作员工号
        /// </summary>
        public string oper_id
        {
            get
            {
                return this._oper_id;
            }
            set
            {
                this._oper_id = value;
            }
        }

        /// <summary>
        /// 操作员密码
        /// </summary>
        public string oper_pw
        {
            get
            {
                return this._oper_pw;
            }
            set
            {
                this._oper_pw = value;
            }
        }
        #endregion
    }
}
