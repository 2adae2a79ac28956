/*
 * Declares an empty model class with no fields or behaviour.
 */
namespace MILELOR.Mobile.Model
{
    public class pos_detailcs
    {   
        
    }
}
