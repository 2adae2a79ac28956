/*
 * Contract for reading JSON from a JsonReader into an OutputType object.
 */
using System;

namespace Jayrock.Json.Conversion
{
    public interface IImporter
    {
        Type OutputType { get; }
        object Import(ImportContext context, JsonReader reader);
    }
}
