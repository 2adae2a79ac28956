/*
 * Defines three nested data holders. FuncGrant carries the strings var_id, var_value and var_desc.
 * FGList wraps a list of FuncGrant, and FuncGrantList pairs an MD5 string with its own list of
 * FuncGrant. Every property only stores and returns its field, and every list starts null.
 */
using System.Collections.Generic;

namespace MILELOR.Mobile.Model
{
    public class FuncGrantList
    {
        private string _MD5;
        public string MD5
        {
            get
            {
                return _MD5;
            }
            set
            {
                _MD5 = value;
            }
        }

        /// <summary>
        /// Typed as List&lt;FuncGrant&gt; directly, not as the FGList class, so FuncGrantList holds
        /// its items one level less deeply nested than FGList does.
        /// </summary>
        private List<FuncGrant> _FGList;
        public List<FuncGrant> FGList
        {
            get
            {
                return _FGList;
            }
            set
            {
                _FGList = value;
            }
        }
    }

    public class FGList
    {
        private List<FuncGrant> _FuncGrant;
        public List<FuncGrant> FuncGrant
        {
            get
            {
                return _FuncGrant;
            }
            set
            {
                _FuncGrant = value;
            }
        }
    }

    public class FuncGrant
    {
        private string _var_id;
        public string var_id
        {
            get
            {
                return _var_id;
            }
            set
            {
                _var_id = value;
            }
        }

        private string _var_value;
        public string var_value
        {
            get
            {
                return _var_value;
            }
            set
            {
                _var_value = value;
            }
        }

        private string _var_desc;
        public string var_desc
        {
            get
            {
                return _var_desc;
            }
            set
            {
                _var_desc = value;
            }
        }
    }
}
