using AutoMapper;
using MILELOR.Food.POS.ServiceModel.AutoMapperHelper;

namespace MILELOR.Food.POS.ServiceModel.AutoMapperHelper
{
    /// <summary>
    /// AutoMapper 类型映射管理类(类型映射：转换对象)
    /// </summary>
    public static class AutoMapperHelper
    {
        /// <summary>
        /// Built once on the first MapTo call and reused for every later call.
        /// </summary>
        private static MapperConfiguration config;

        #region 将二个类型之间转换，包含集合List的转换
        /// <summary>
        /// 类型Tfrom转类型Tto
        /// <example>
        /// //将biz_infoParam对象转换成BizRep对象
        /// biz_infoParam paramBizModel = .........;
        /// BizRep rep =paramBizModel.MapTo<biz_infoParam, BizRep>(); 
        /// //将List﹤biz_infoParam﹥对象转换成List﹤BizRep﹥对象
        /// List<biz_infoParam> ParamBizModel = .........;
        /// List<BizRep> biz_list = ParamBizModel.MapTo<List<biz_infoParam>, List<BizRep>>();
        /// </example>
        /// </summary>
        /// <typeparam name="Tfrom">转至类型</typeparam>
        /// <typeparam name="Tto">转后类型</typeparam>
        /// <param name="tfrom">类型Tfrom对象</param>
        /// <returns>类型Tto对象</returns>
        public static Tto MapTo<Tfrom, Tto>(this Tfrom tfrom) where Tfrom : class where Tto : class
        {
            // Builds the configuration on first use, loading only AutoMapperProfile. A mapping
            // missing from that profile fails when Map is called.
            if (config == null)
            {
                config = new MapperConfiguration(x =>
                {
                    x.AddProfile(new AutoMapperProfile());
                });
            }


            // A new mapper is created from the shared configuration on every call.
            IMapper mapper = config.CreateMapper();
            return mapper.Map<Tfrom, Tto>(tfrom);
        }
        #endregion
    }

}
