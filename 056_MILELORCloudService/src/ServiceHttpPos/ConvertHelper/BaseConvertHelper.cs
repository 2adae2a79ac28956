namespace MILELOR.Cloud.Service.ServiceHttpPos.ConvertHelper
{
    /// <summary>
    /// Base of the front-desk request converters (FileConvertHelper, ReceptionConvertHelper). Its
    /// conversion methods (ConvertTM, ConvertResult, ConvertDResult, ...) are called only by
    /// ReceptionConvertHelper, which is left out of the build, so none is declared here.
    /// </summary>
    public class BaseConvertHelper
    {
    }
}
