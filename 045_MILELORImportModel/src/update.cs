/*
 * Declares an empty class; with no access modifier, it is internal to this assembly.
 */
namespace MILELOR.Import.Model
{
    class update
    {
    }

}
