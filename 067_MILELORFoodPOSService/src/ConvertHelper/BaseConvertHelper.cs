/*
 * Converts BizResult<M> objects from the service model into result types from MILELOR.Food.Model,
 * copying the success flag, error message and error code each time. Three converters run the
 * payload through AutoMapperHelper.MapTo: one stores a single mapped object in Result, one wraps
 * that object in a list, and one maps straight into a list. ConvertResult copies the payload
 * without any mapping.
 */
using System.Collections.Generic;
using System.Linq.Expressions;
using MILELOR.Food.Model;
using MILELOR.Food.POS.ServiceModel.BaseClass;
using MILELOR.Food.POS.ServiceModel.AutoMapperHelper;

namespace MILELOR.Food.POS.Service.ConvertHelper
{
    public class BaseConvertHelper
    {

        /// <summary>
        /// Keeps the mapped payload as a single object in Result; LstResult is not set by this
        /// converter.
        /// </summary>
        public static PageQueryResult<T> ConvertPageQueryResult<T, M>(POS.ServiceModel.BaseClass.BizResult<M> bizResult)
            where T : class
            where M : class
        {
            PageQueryResult<T> data = new PageQueryResult<T>();
            data.bResult = bizResult.bResult;
            // errMsg and sErrMsg both receive the same sErrMsg text, so readers of either field
            // see the same message.
            data.errMsg = bizResult.sErrMsg;

            data.sErrMsg = bizResult.sErrMsg;
            data.sErrCode = bizResult.sErrCode;
            T resultData = POS.ServiceModel.AutoMapperHelper.AutoMapperHelper.MapTo<M, T>(bizResult.Data);
            data.Result = resultData;

            return data;
        }

        /// <summary>
        /// Wraps the one mapped object in a list, so callers that read LstResult get a list with
        /// zero or one item.
        /// </summary>
        public static Model.PageQueryResult<T> ConvertPageQueryResults<T, M>(BizResult<M> bizResult)
            where T : class
            where M : class
        {
            Model.PageQueryResult<T> data = new PageQueryResult<T>();
            data.bResult = bizResult.bResult;
            data.errMsg = bizResult.sErrMsg;

            data.sErrMsg = bizResult.sErrMsg;
            data.sErrCode = bizResult.sErrCode;
            T resultData = POS.ServiceModel.AutoMapperHelper.AutoMapperHelper.MapTo<M, T>(bizResult.Data);

            List<T> result = new List<T>();
            // If MapTo returns null, the list stays empty instead of holding a null entry.
            if (resultData != null)
            {
                result.Add(resultData);
            }
            data.LstResult = result;
            return data;
        }

        /// <summary>
        /// Maps Data straight into List&lt;T&gt; and stores the list from MapTo in LstResult as is,
        /// without the null check that ConvertPageQueryResults makes.
        /// </summary>
        public static Model.PageQueryResult<T> ConvertPageQueryResultList<T, M>(
            BizResult<M> bizResult)
            where T : class
            where M : class
        {

            Model.PageQueryResult<T> data = new PageQueryResult<T>();
            data.bResult = bizResult.bResult;
            data.errMsg = bizResult.sErrMsg;

            data.sErrMsg = bizResult.sErrMsg;
            data.sErrCode = bizResult.sErrCode;

            List<T> resultData = POS.ServiceModel.AutoMapperHelper.AutoMapperHelper.MapTo<M, List<T>>(bizResult.Data);
            data.LstResult = resultData;
            return data;
        }

        /// <summary>
        /// Builds the non-generic Model.BizResult without mapping, so oResult holds the same Data
        /// reference the caller passed in.
        /// </summary>
        public static Model.BizResult ConvertResult<T>(
            BizResult<T> bizResult)
            where T : class
        {

            Model.BizResult data = new Model.BizResult();
            data.bResult = bizResult.bResult;
            data.errMsg = bizResult.sErrMsg;

            data.sErrMsg = bizResult.sErrMsg;
            data.sErrCode = bizResult.sErrCode;
            data.oResult = bizResult.Data;
            return data;
        }
    }
}
