/*
 * Generic result shapes with no logic. One holds four slots of the same type for different
 * trailing periods, and the other holds a list plus a single item. T is unconstrained, so an unset
 * slot reads default(T): null for a class and zero for a numeric struct.
 */
using System.Collections.Generic;

namespace MILELOR.Mobile.Model {
    public class QianTaiXiaoShouSumResult<T> {
        /// <summary>
        /// 运营日昨日(ZRSYZB)
        /// </summary>
        private T _qianTaiSel1;
        
        /// <summary>
        /// Virtual, like every slot here, so a derived class can replace the getter and bypass the
        /// backing field.
        /// </summary>
        public virtual T qianTaiSel1
        {
            get { return _qianTaiSel1; }
            set { this._qianTaiSel1 = value; }
        }

        /// <summary>
        /// 近3天(JSTBZB)
        /// </summary>
        private T _qianTaiSel3;
        
        public virtual T qianTaiSel3
        {
            get { return this._qianTaiSel3; }
            set { this._qianTaiSel3 = value; }
        }
        /// <summary>
        /// 近7天(JQTBZB)
        /// </summary>
        private T _qianTaiSel7;
        
        public virtual T qianTaiSel7
        {
            get { return this._qianTaiSel7; }
            set { this._qianTaiSel7 = value; }
        }
        /// <summary>
        /// 近30天(JMTBZB)
        /// </summary>
        private T _qianTaiSel30;
        
        public virtual T qianTaiSel30
        {
            get { return this._qianTaiSel30; }
            set { this._qianTaiSel30 = value; }
        }
    }
    public class QianTaiSumResult<T> {
        /// <summary>
        /// 运营日昨日(ZRSYZB)
        /// </summary>
        private List<T> _qianTaiSelList;
        
        /// <summary>
        /// Null until assigned; the single qianTaiSel beside it is set separately and is never
        /// derived from this list.
        /// </summary>
        public virtual List<T> qianTaiSelList
        {
            get { return _qianTaiSelList; }
            set { this._qianTaiSelList = value; }
        }

        /// <summary>
        /// 运营日昨日(ZRSYZB)
        /// </summary>
        private T _qianTaiSel;
        
        public virtual T qianTaiSel
        {
            get { return _qianTaiSel; }
            set { this._qianTaiSel = value; }
        }
    }
}
