/*
 * Base request parameter classes that every derived request inherits. IParam holds DBSoftid, a
 * VersionType and a version string. IParamPaging adds the page position, page size and whether to
 * count rows. IParamSoftid and IParamSoftidPaging add softid, branch_no and jh_no on top of those
 * two. IParamPagingRep stands apart and holds only the total row count for a reply. Members are
 * virtual so subclasses can override them.
 */
using MILELOR.Food.POS.ServiceModel.Enum;

namespace MILELOR.Food.POS.ServiceModel.BaseClass
{
    public class IParam
    {
        public virtual string DBSoftid { get; set; }
        public virtual VersionType VerType { get; set; }
        public virtual string VersionNumber { get; set; }
    }

    /// <summary>
    /// PageIndex and PageSize have no initializer, so both stay 0 unless set. IsDataCount starts
    /// true.
    /// </summary>
    public class IParamPaging : IParam
    {
        /// <summary>
        /// 当前页码
        /// </summary>
        public virtual int PageIndex { get; set; }

        /// <summary>
        /// 获取数据总笔数
        /// </summary>
        public virtual bool IsDataCount { get; set; } = true;

        /// <summary>
        /// 页面总笔数
        /// </summary>
        public virtual int PageSize { get; set; }

    }

    public class IParamPagingRep
    {

        /// <summary>
        /// 获取数据总笔数
        /// </summary>
        public int DataCount { get; set; }
    }

    public class IParamSoftid : IParam
    {
        /// <summary>
        /// softid
        /// </summary>
        public virtual int softid { get; set; }

        /// <summary>
        /// branch_no
        /// </summary>
        public virtual string branch_no { get; set; }

        /// <summary>
        /// jh_no
        /// </summary>
        public virtual string jh_no { get; set; }
    }
    
    /// <summary>
    /// Repeats IParamSoftid's three members because a C# class can derive from only one base, and
    /// this one derives from IParamPaging.
    /// </summary>
    public class IParamSoftidPaging : IParamPaging
    {
        /// <summary>
        /// softid
        /// </summary>
        public virtual int softid { get; set; }

        /// <summary>
        /// branch_no
        /// </summary>
        public virtual string branch_no { get; set; }

        /// <summary>
        /// jh_no
        /// </summary>
        public virtual string jh_no { get; set; }

    }
}
