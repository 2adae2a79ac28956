/*
 * Push parameters extended with one tag string, held in _tag.
 */
namespace MILELOR.Mobile.Model.BaiDuModel
{
    public class PushTagParam : PushParam
    {
        private string _tag;
        
        public string tag
        {
            get { return _tag; }
            set { _tag = value; }
        }
    }
}
