/*
 * Declares a type with no members, so its instances carry no data.
 */
namespace MILELOR.Mobile.Model
{
    public class DogLicenseModel
    {
    }
}
