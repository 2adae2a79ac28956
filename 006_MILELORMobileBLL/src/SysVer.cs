namespace MILELOR.Mobile.BLL
{
    /// <summary>
    /// 系统版本. BizCommand.Create uses the member name as the namespace of the edition's classes,
    /// so each name is the folder/namespace of that edition.
    /// </summary>
    public enum SysVer
    {
        /// <summary>标准版_10014 (bw9ksyv10_)</summary>
        V10SY,
        /// <summary>连锁版_商行V9 (bwshop_)</summary>
        ZM,
        /// <summary>连锁版_威特 (bwposwit_)</summary>
        ZY,
        /// <summary>服装连锁版_商行V9 (bwshopfz_)</summary>
        ELNELIX,
        /// <summary>零售宠物轻巧版 (bw9kbzpro_)</summary>
        BRATERA,
        /// <summary>服装云升级版 (bw9kfzpro_)</summary>
        SOLNERIA,
        /// <summary>药店云版 (bw9kyypro_)</summary>
        V6YY,
        /// <summary>连锁商城定制版_百武 (bwshopmall_)</summary>
        ZD,
        /// <summary>进销存版 (bwerp_); no classes of this edition are in this project.</summary>
        ERP
    }
}
