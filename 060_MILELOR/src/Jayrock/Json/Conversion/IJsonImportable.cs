/*
 * Lets a type fill itself from JSON read from a JsonReader.
 */
namespace Jayrock.Json.Conversion
{
    public interface IJsonImportable
    {
        void Import(ImportContext context, JsonReader reader);
    }
}
