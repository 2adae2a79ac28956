/*
 * Lets a type write itself as JSON using an export context.
 */
namespace Jayrock.Json.Conversion
{
    public interface IJsonExportable
    {
        void Export(ExportContext context, JsonWriter writer);
    }
}
