/*
 * Serializable holder of three string codes: lqat_no, cls_no and is_cy. It has an empty public
 * constructor, and each property starts null and returns whatever was stored, unchanged.
 */
using System;

namespace MILELOR.Mobile.Model
{
    /// <summary>
    /// 限制类别表
    /// </summary>
    [Serializable] 
    public class lq_limitcls 
    {

        private string _lqat_no; 
        private string _cls_no; 
        private string _is_cy; 

        public lq_limitcls()
        {} 

        public string lqat_no 
        { 
            get{ return _lqat_no; } 
            set{ _lqat_no = value; } 
        } 
        public string cls_no 
        { 
            get{ return _cls_no; } 
            set{ _cls_no = value; } 
        } 
        public string is_cy 
        { 
            get{ return _is_cy; } 
            set{ _is_cy = value; } 
        } 

    }
}
